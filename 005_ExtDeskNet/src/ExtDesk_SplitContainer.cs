/*
 * Split container that keeps its extension object in the base Tag and exposes the caller's own tag
 * through Extension.Tag instead. It accepts one SplitterMoved handler, which runs behind a
 * wrapper. The wrapper skips the call during shutdown, while the control is already processing, or
 * while the global lock is held. Dispose deregisters the extension and detaches the wrapper.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
	{
	public class ExtDesk_SplitContainer : SplitContainer
		{
		public ExtCore_Context context { get; set; }
		public SplitterEventHandler EventHandler_SplitterMoved { get; set; }
		public bool HandlerActive_SplitterMoved { get; set; }

		public ExtDesk_SplitContainer(ExtCore_Context context)
			{
			this.context = context;
			// The extension must be set here, before anything reads Extension or Tag, because both
			// cast base.Tag.
			base.Tag = new ExtDesk_Control_Extension(context, this);
			}

		public ExtDesk_Control_Extension Extension
			{
			get
				{
				return (ExtDesk_Control_Extension)base.Tag;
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

		protected override void Dispose(bool disposing)
			{
			if (this.IsDisposed) { return; }
			if (disposing)
				{
				Extension.Deregister();
				if (HandlerActive_SplitterMoved)
					{
					// Removing the delegate from itself leaves null, which drops the stored
					// handler.
					EventHandler_SplitterMoved = (SplitterEventHandler)Delegate.Remove
						(EventHandler_SplitterMoved, EventHandler_SplitterMoved);
					this.SplitterMoved -= new SplitterEventHandler(WrapSplitterMoved);
					HandlerActive_SplitterMoved = false;
					}
				}
			base.Dispose(disposing);
			}

		// There should be only one SplitterMoved event.  
		public void RegisterSplitterMoved(SplitterEventHandler splittereventhandler)
			{
			// A second registration throws, so only one handler is ever stored and the wrapper is
			// attached only once.
			if (HandlerActive_SplitterMoved)
				{
				throw new ExtCore_Exception((string)null);
				}
			EventHandler_SplitterMoved = (SplitterEventHandler)Delegate.Combine(EventHandler_SplitterMoved,
					splittereventhandler);
			if (!HandlerActive_SplitterMoved)
				{
				this.SplitterMoved += new SplitterEventHandler(this.WrapSplitterMoved);
				HandlerActive_SplitterMoved = true;
				}
			}

		// WrapSplitterMoved.  See WrapClick for notes.  Very similar.
		public void WrapSplitterMoved(object sender, SplitterEventArgs splittereventargs)
			{
			if (Extension.SkipEventProcessing) { return; }
			if (context.global.ShutdownRequested_UnableToReconnect)
				{
				return;
				}
			if (Extension.Processing) { return; }

			// When lock processing is on, a busy global flag suppresses this event, keeping it
			// from running beside other locked work.
			if (Extension.PerformLockProcessing && context.global.Processing) { return; }

			try
				{
				// These flags are set inside try so that finally always clears them, even when the
				// handler throws.
				Extension.Processing = true;
				if (Extension.PerformLockProcessing) { context.global.Processing = true; }

				if ((context.global.Developer) && (context.global.FlgAutoClear))
					{
					ExtCore_Console.Clear(context);
					}

				EventHandler_SplitterMoved(sender, splittereventargs);
				}
			catch (System.Exception e)
				{
				// When shutdown has been requested, an exception shuts the application down
				// instead of being reported.
				if (context.global.ShutdownRequested_UnableToReconnect)
					{
					context.global.ShutDown();
					return;
					}
				ExtCore_Util.ProcessException_Core(context, e);
				}
			finally
				{
				Extension.Processing = false;
				if (Extension.PerformLockProcessing) { context.global.Processing = false; }
				}
			}
		}
	}
