/*
 * Runs a one-shot deferred task on a Windows Forms timer. StartTimer registers OnTick, sets the
 * interval and starts the timer. Each Tick goes through WrapOnTick, which calls the registered
 * handlers unless the context reports a shutdown. OnTick stops the timer, calls TaskToStart with
 * the main form as sender, and disposes the timer, whose Dispose override clears the handlers.
 * TaskToStart must be assigned before the timer fires, and the context passed to the constructor
 * must supply GlobalDesk().
 */
namespace ExtDeskNet
{
	using System;
	using ExtCore;


	public	class ExtDesk_Forms_Timer	:	System.Windows.Forms.Timer 
	{
		////////////////////////////////////////////////////////////////
		/// <summary>
		/// embedded or externally provided ExtCore_Context
		/// </summary>
		////////////////////////////////////////////////////////////////
		public ExtCore_Context context {get; set;}


		////////////////////////////////////////////////////////////////
		/// <summary>
		/// Global Desk
		/// </summary>
		////////////////////////////////////////////////////////////////
		public	ExtDesk_Global globalDesk {get; set;} 


		////////////////////////////////////////////////////////////////
		private	bool						HandlerActive_Tick = false;
		/// <summary>
		/// Multicast delegate of the handlers added through RegisterTick; WrapOnTick is the one
		/// handler attached to Tick, and it forwards each tick to these.
		/// </summary>
		private	EventHandler				EventHandler_Tick;
		public	EventHandler				TaskToStart;
		////////////////////////////////////////////////////////////////


		////////////////////////////////////////////////////////////////
		public ExtDesk_Forms_Timer
		(
			ExtCore_Context					context
		)
		////////////////////////////////////////////////////////////////
		{
			this.context						=		context;
			this.globalDesk						=		context.GlobalDesk();
		}


		////////////////////////////////////////////////////////////////
		protected override void Dispose
		(
			bool							disposing
		)
		////////////////////////////////////////////////////////////////
		{
			if (disposing)
			{
				EventHandler_Tick				=	null;
				if (HandlerActive_Tick)
				{
					// A new delegate on the same instance and method compares equal to the one
					// added in RegisterTick, so this removes that single WrapOnTick subscription.
					this.Tick					-=	(new System.EventHandler(WrapOnTick));
					HandlerActive_Tick			=	false;
				}
				TaskToStart						=	null;
			}
			base.Dispose(disposing);
		}
		////////////////////////////////////////////////////////////////


		////////////////////////////////////////////////////////////////
		public void OnTick
		(
			object							objWork,
			EventArgs						eventargs
		)
		////////////////////////////////////////////////////////////////
		{
			// Stopping first keeps the timer from firing again while TaskToStart runs;
			// Component.Dispose() then calls Dispose(true), so the handlers are released after
			// this single run.
			this.Stop();
			TaskToStart(globalDesk.formMain, null);
			base.Dispose();
		}
		////////////////////////////////////////////////////////////////


		////////////////////////////////////////////////////////////////
		public void RegisterTick
		(
			System.EventHandler				eventhandler
		)
		////////////////////////////////////////////////////////////////
		{
			EventHandler_Tick				+=	eventhandler;
			// The flag ensures WrapOnTick is subscribed once, however many handlers are
			// registered.
			if (!HandlerActive_Tick)
			{
				this.Tick					+=	(new System.EventHandler(WrapOnTick));
				HandlerActive_Tick			=	true;
			}
		}
		////////////////////////////////////////////////////////////////


		////////////////////////////////////////////////////////////////
		public	void StartTimer
		(
			int								intMilliseconds
		)
		////////////////////////////////////////////////////////////////
		{
			RegisterTick(new EventHandler(OnTick));
			this.Interval					=	intMilliseconds;
			Start();
		}
		////////////////////////////////////////////////////////////////
	
	

		////////////////////////////////////////////////////////////////
		public void WrapOnTick
		(
			object							sender,
			EventArgs						eventargs
		)
		////////////////////////////////////////////////////////////////
		{
			if (context.global.ShutdownRequested)
			{
				return;
			}
			try 
			{
				EventHandler_Tick(sender,eventargs);
			}
			catch (Exception e)
			{
				////	Don't create any user interface in response to this error ...
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					// During a shutdown that cannot reconnect, the exception propagates instead of
					// being processed.
					throw;
				}
				ExtCore_Util.ProcessException_Core(context,e);
			}
		}
	}	
}
