/*
 * Extends MonthCalendar so that base.Tag holds a control extension object, while the public Tag
 * reads and writes a separate slot inside that extension. A single DateChanged handler can be
 * registered. It is called through Wrap_DateChanged, which skips the call when the extension asks
 * to skip events, during shutdown, on re-entry, or while the shared global Processing lock is
 * held. Dispose removes the handler.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using System.Windows.Forms.DataVisualization.Charting;
namespace ExtDeskNet
{
	public class ExtDesk_MonthCalendar : MonthCalendar
	{
		public ExtCore.ExtCore_Context context { get; set; }
		public DateRangeEventHandler EventHandler_DateChanged { get; set; } = null;
		public bool HandlerActive_DateChanged { get; set; } = false;
		public ExtDesk_MonthCalendar ( ExtCore.ExtCore_Context context ) : base ()
		{
			this.context = context;
			// Extension and Tag both cast base.Tag, so the extension must be stored here before
			// either is used.
			base.Tag = new ExtDesk_Control_Extension ( context, this );
		}
		public ExtDesk_Control_Extension Extension				//  warning CS0109: The member ExtDesk_MonthCalendar.Extension does not hide an accessible member. 
		{
			get 
			{ 
				return (ExtDesk_Control_Extension) base.Tag; 
			}	
		}
		public new object Tag
		{
			get 
			{ 
				return Extension.Tag; 
			}
			set 
			{ 
				Extension.Tag = value; 
			}
		}
		protected override void Dispose ( bool disposing )
		{
			// A second Dispose returns early.
			if ( this.IsDisposed )
				return;
			if ( disposing )
			{
				Extension.Deregister ();
				#region EventHandlers
				if ( HandlerActive_DateChanged ) 
				{
					// Removing the delegate from itself leaves the field null.
					EventHandler_DateChanged = (DateRangeEventHandler) Delegate.Remove
					( 
						EventHandler_DateChanged, EventHandler_DateChanged 
					);
					base.DateChanged -= Wrap_DateChanged;
					HandlerActive_DateChanged = false;
				}
			}
			base.Dispose ( disposing ); 
			#endregion			
		}
		public void RegisterDateChanged ( DateRangeEventHandler daterangeeventhandler )
		{
			// A second registration throws, so at most one handler chain is active.
			if ( HandlerActive_DateChanged ) 
				throw new ExtCore_Exception();
			EventHandler_DateChanged = (DateRangeEventHandler) Delegate.Combine 
				( EventHandler_DateChanged, daterangeeventhandler );
			this.DateChanged += Wrap_DateChanged;
			HandlerActive_DateChanged = true;
		}
		public void Wrap_DateChanged ( object sender, DateRangeEventArgs daterangeeventargs )
		{
			if ( Extension.SkipEventProcessing )
				return;		// rarely used; fast return
			if ( context.global.ShutdownRequested_UnableToReconnect )
				return;
			if ( Extension.Processing )
				return;
			// When the extension opts into locking, the global Processing flag blocks events while
			// any other locked control is running its handler.
			if ( Extension.PerformLockProcessing && context.global.Processing )
				return;
			try 
			{
				Extension.Processing = true;
				if ( Extension.PerformLockProcessing )
					context.global.Processing = true;
				if ( context.global.Developer && context.global.FlgAutoClear )
					ExtCore.ExtCore_Console.Clear ( context );
				EventHandler_DateChanged ( sender, daterangeeventargs );
			}
			catch ( Exception e )
			{
				// After a failed reconnect, any handler exception triggers a full shutdown instead
				// of normal processing.
				if ( context.global.ShutdownRequested_UnableToReconnect )
					context.global.ShutDown ();
				else 
					ExtCore.ExtCore_Util.ProcessException_Core
						( context, e );	//  just because we need to make sure it's processed
			}
			finally 
			{ 
				// Flags are reset even when the handler throws, so later events are not blocked.
				Extension.Processing = false;
				if ( Extension.PerformLockProcessing )
					context.global.Processing = false;
			}
		}
	}
}
