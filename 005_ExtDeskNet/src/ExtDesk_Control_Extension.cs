/*
 * Pairs one Windows Forms control with a stored handler for each event, and wraps each handler in
 * a Wrap_ method that filters the event, guards it and reports errors before calling the handler.
 * Every wrapper first honours SkipEventProcessing. Most wrappers then refuse to run while this
 * object's Processing flag is set. The click-style wrappers also take context.global.Processing as
 * a lock, so only one such handler runs at a time across the application. Exceptions go to
 * ExtCore_Util.ProcessException_Core unless the global failed-reconnect shutdown flag is set.
 * Deregister detaches the wrappers whose HandlerActive flags are set and releases the tooltip, the
 * context menu and the drag-source reference, while SetToolTip lazily builds the one tooltip that
 * Deregister disposes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ExtCore;


namespace ExtDeskNet
{
	/// <summary>
	/// Holds the per-control state shared by all wrappers: a stored handler and a HandlerActive
	/// flag for each event, plus the Processing, Skip and lock switches the wrappers consult. One
	/// instance serves one control, and the wrappers and Deregister all act on that same control.
	/// </summary>
	public class ExtDesk_Control_Extension
	{
		/// <summary>
		/// Source of the application-wide state in context.global, which the wrappers read for the
		/// shutdown, developer and processing-lock flags. The same context is passed to the tooltip
		/// and to exception reporting.
		/// </summary>
		public             ExtCore_Context context     { get; set; }
		/// <summary>
		/// Resolved once from context.GlobalDesk() in the constructor; Deregister uses it to drop a
		/// drag-source reference to this control.
		/// </summary>
		public             ExtDesk_Global globalDesk                  { get; set; }
		/// <summary>
		/// The single control that every wrapper and Deregister act on; the events, the tooltip and
		/// the context menu all belong to it.
		/// </summary>
		public             Control                 control                 { get; set; }
		public             ExtDesk_ControlInfo controlinfo               { get; set; }
		/// <summary>
		/// Awaited by Wrap_AsyncClick; Deregister passes it to DeregisterAsyncClick when click
		/// handling is active.
		/// </summary>
		public             AsyncEventHandler       AsyncEventHandler_Click { get; set; }
		public             AsyncEventHandler       AsyncEventHandler_Leave { get; set; }
		/// <summary>
		/// Each EventHandler_ property holds the handler that the matching Wrap_ method invokes,
		/// with no null check. If the property is null, the invocation throws and the wrapper's
		/// catch handles the exception like any handler failure.
		/// </summary>
		public             EventHandler            EventHandler_Click      { get; set; }
		public             EventHandler            EventHandler_Disposed   { get; set; }
		public             EventHandler            EventHandler_DoubleClick     { get; set; }
		public             DragEventHandler     EventHandler_DragDrop   { get; set; }
		public             DragEventHandler     EventHandler_DragEnter  { get; set; }
		public             DragEventHandler     EventHandler_DragOver   { get; set; }
		public             EventHandler            EventHandler_Enter          { get; set; }
		public             EventHandler            EventHandler_FontChanged    { get; set; }
		public             EventHandler            EventHandler_GotFocus       { get; set; }
		public             KeyEventHandler      EventHandler_KeyDown    { get; set; }
		public             KeyPressEventHandler EventHandler_KeyPress   { get; set; }
		public             KeyEventHandler      EventHandler_KeyUp      { get; set; }
		public             EventHandler            EventHandler_Leave          { get; set; }
		public             EventHandler            EventHandler_LostFocus      { get; set; }
		public             MouseEventHandler    EventHandler_MouseClick       { get; set; }
		public             MouseEventHandler      EventHandler_MouseDoubleClick    { get; set; }
		public             MouseEventHandler    EventHandler_MouseDown         { get; set; }
		public             EventHandler            EventHandler_MouseEnter       { get; set; }
		public             EventHandler            EventHandler_MouseHover       { get; set; }
		public             EventHandler            EventHandler_MouseLeave       { get; set; }
		public             MouseEventHandler    EventHandler_MouseMove        { get; set; }
		public             MouseEventHandler    EventHandler_MouseUp            { get; set; }
		public             PaintEventHandler    EventHandler_Paint              { get; set; }
		public             EventHandler            EventHandler_Resize         { get; set; }
		public             EventHandler            EventHandler_SizeChanged    { get; set; }
		public             EventHandler            EventHandler_SystemColorsChanged    { get; set; }
		public             EventHandler            EventHandler_TextChanged            { get; set; }
		public             CancelEventHandler      EventHandler_Validating             { get; set; }
		public             EventHandler            EventHandler_VisibleChanged         { get; set; }
		/// <summary>
		/// Each HandlerActive_ flag tells Deregister whether the matching wrapper is attached. For
		/// the events it unhooks inline, Deregister clears the flag afterwards, so a second call
		/// skips those blocks.
		/// </summary>
		public             bool                    HandlerActive_Click          { get; set; } = false;
		public             bool                    HandlerActive_Disposed       { get; set; } = false;
		public             bool                    HandlerActive_DoubleClick        { get; set; } = false;
		public             bool                    HandlerActive_DragDrop         { get; set; } = false;
		public             bool                    HandlerActive_DragEnter        { get; set; } = false;
		public             bool                    HandlerActive_DragOver       { get; set; } = false;
		public             bool                    HandlerActive_Enter       { get; set; } = false;
		public             bool                    HandlerActive_FontChanged        { get; set; } = false;
		public             bool                    HandlerActive_GotFocus       { get; set; } = false;
		public             bool                    HandlerActive_KeyDown       { get; set; } = false;
		public             bool                    HandlerActive_KeyPress      { get; set; } = false;
		public             bool                    HandlerActive_KeyUp        { get; set; } = false;
		public             bool                    HandlerActive_Leave          { get; set; } = false;
		public             bool                    HandlerActive_LostFocus        { get; set; } = false;
		public             bool                    HandlerActive_MouseClick           { get; set; } = false;
		public             bool                    HandlerActive_MouseDoubleClick        { get; set; } = false;
		public             bool                    HandlerActive_MouseDown               { get; set; } = false;
		public             bool                    HandlerActive_MouseEnter              { get; set; } = false;
		public             bool                    HandlerActive_MouseHover              { get; set; } = false;
		public             bool                    HandlerActive_MouseLeave              { get; set; } = false;
		public             bool                    HandlerActive_MouseMove           { get; set; } = false;
		public             bool                    HandlerActive_MouseUp              { get; set; } = false;
		public             bool                    HandlerActive_Paint              { get; set; } = false;
		public             bool                    HandlerActive_Resize            { get; set; } = false;
		public             bool                    HandlerActive_SizeChanged          { get; set; } = false;
		public             bool                    HandlerActive_SystemColorsChanged           { get; set; } = false;
		public             bool                    HandlerActive_TextChanged                 { get; set; } = false;
		public             bool                    HandlerActive_Validating                 { get; set; } = false;
		public             bool                    HandlerActive_VisibleChanged            { get; set; } = false;
		/// <summary>
		/// When true (the default), Click, DoubleClick and AsyncClick claim
		/// context.global.Processing. While one of them runs, those wrappers on any other extension
		/// with this flag set return without acting; an extension with the flag false ignores the
		/// lock.
		/// </summary>
		public             bool                    PerformLockProcessing                     { get; set; } = true;
		public             ToolStripMenuItem    menuitemProperties              { get; set; }
		/// <summary>
		/// Reentrancy guard shared by all of this control's guarded wrappers. It is set for the
		/// duration of a handler and cleared in finally. An event raised on this control from
		/// inside a handler is dropped rather than nested; for example, a KeyDown handler that sets
		/// Text does not run the TextChanged handler.
		/// </summary>
		public             bool                    Processing                 { get; set; } = false;
		public             string                  CreateSourceLoc         { get; set; }
		public             string                  SerializationName       { get; set; }
		/// <summary>
		/// Checked first by every wrapper. While true, all wrapped events on this control are
		/// ignored, including Paint and the drag events that bypass the other guards.
		/// </summary>
		public             bool                    SkipEventProcessing                    { get; set; } = false;
		/// <summary>
		/// Read only by Wrap_SizeChanged, so size changes can be suppressed while other events
		/// still run.
		/// </summary>
		public             bool                    SkipSizeChangedEvent                    { get; set; } = false;
		public object                Tag                           { get; set; }
		/// <summary>
		/// Created by the first SetToolTip call and shared by all three overloads; Deregister
		/// disposes it and sets it back to null.
		/// </summary>
		public             ExtDesk_ToolTip               ToolTip                 { get; set; }
		public             List<Control>                UnattachedControls               { get; set; }

		/// <summary>
		/// Stores the context and the control and resolves globalDesk at once, so context must
		/// already answer GlobalDesk(). No handlers are attached here.
		/// </summary>
		public ExtDesk_Control_Extension(ExtCore_Context context, Control control)
		{ this.context = context; this.control = control; this.globalDesk = context.GlobalDesk(); }

		/// <summary>
		/// Detaches the wrappers whose HandlerActive flags are set, then releases the tooltip, the
		/// control's context menu and the global drag-source reference. Click, the drag events,
		/// MouseDown, MouseMove, MouseUp and SizeChanged go through the
		/// ExtDesk_Control_ExtensionMethods helpers. The other events are unhooked inline in three
		/// steps: empty the stored handler, unsubscribe the wrapper, clear the flag.
		/// </summary>
		public void Deregister()
		{
			if (HandlerActive_Click)
			{
				// The sync and async click handlers are detached independently, so a control that
				// has both loses both, and either one may be null.
				if (EventHandler_Click != null)
				{ ExtDesk_Control_ExtensionMethods.DeregisterClick(control, EventHandler_Click); }

				if (AsyncEventHandler_Click != null)
				{ ExtDesk_Control_ExtensionMethods.DeregisterAsyncClick(control, AsyncEventHandler_Click); }
			}

			if (HandlerActive_Disposed)
			{
				// Removing a delegate from itself yields null, so this empties the stored handler
				// whatever its invocation list holds.
				EventHandler_Disposed         = (EventHandler)Delegate.Remove(EventHandler_Disposed, EventHandler_Disposed);
				// A new delegate for the same method on this same instance compares equal to the
				// one that was subscribed, so -= removes that subscription. Removing a delegate
				// that is not attached does nothing.
				control.Disposed            -= new EventHandler (this.Wrap_Disposed);
				HandlerActive_Disposed          = false;
			}

			if (HandlerActive_DoubleClick)
			{
				EventHandler_DoubleClick     = (EventHandler)Delegate.Remove(EventHandler_DoubleClick, EventHandler_DoubleClick);
				control.DoubleClick             -= new EventHandler (this.Wrap_DoubleClick);
				HandlerActive_DoubleClick         = false;
			}

			if (HandlerActive_DragDrop)
			{ ExtDesk_Control_ExtensionMethods.DeregisterDragDrop(control, EventHandler_DragDrop); }

			if (HandlerActive_DragEnter)
			{ ExtDesk_Control_ExtensionMethods.DeregisterDragEnter(control, EventHandler_DragEnter); }

			if (HandlerActive_DragOver)
			{ ExtDesk_Control_ExtensionMethods.DeregisterDragOver(control, EventHandler_DragOver); }

			if (HandlerActive_Enter)
			{
				EventHandler_Enter          = (EventHandler)Delegate.Remove(EventHandler_Enter, EventHandler_Enter);
				control.Enter              -= new EventHandler (this.Wrap_Enter);
				HandlerActive_Enter            = false;
			}

			if (HandlerActive_FontChanged)
			{
				EventHandler_FontChanged     = (EventHandler)Delegate.Remove(EventHandler_FontChanged, EventHandler_FontChanged);
				control.FontChanged             -= new EventHandler (this.Wrap_FontChanged);
				HandlerActive_FontChanged         = false;
			}

			if (HandlerActive_GotFocus)
			{
				EventHandler_GotFocus     = (EventHandler)Delegate.Remove(EventHandler_GotFocus, EventHandler_GotFocus);
				control.GotFocus             -= new EventHandler (this.Wrap_GotFocus);
				HandlerActive_GotFocus         = false;
			}

			if (HandlerActive_KeyDown)
			{
				EventHandler_KeyDown         = (KeyEventHandler)Delegate.Remove(EventHandler_KeyDown, EventHandler_KeyDown);
				control.KeyDown             -= new KeyEventHandler (this.Wrap_KeyDown);
				HandlerActive_KeyDown             = false;
			}

			if (HandlerActive_KeyUp)
			{
				EventHandler_KeyUp             = (KeyEventHandler)Delegate.Remove(EventHandler_KeyUp, EventHandler_KeyUp);
				control.KeyUp                 -= new KeyEventHandler (this.Wrap_KeyUp);
				HandlerActive_KeyUp               = false;
			}

			if (HandlerActive_KeyPress)
			{
				EventHandler_KeyPress        = (KeyPressEventHandler)Delegate.Remove(EventHandler_KeyPress, EventHandler_KeyPress);
				control.KeyPress            -= new KeyPressEventHandler (this.Wrap_KeyPress);
				HandlerActive_KeyPress            = false;
			}

			if (HandlerActive_Leave)
			{
				EventHandler_Leave          = (EventHandler)Delegate.Remove(EventHandler_Leave, EventHandler_Leave);
				control.Leave              -= new EventHandler (this.Wrap_Leave);
				HandlerActive_Leave            = false;
			}

			if (HandlerActive_LostFocus)
			{
				EventHandler_LostFocus     = (EventHandler)Delegate.Remove(EventHandler_LostFocus, EventHandler_LostFocus);
				control.LostFocus             -= new EventHandler (this.Wrap_LostFocus);
				HandlerActive_LostFocus         = false;
			}

			if (HandlerActive_MouseClick)
			{
				EventHandler_MouseClick      = (MouseEventHandler)Delegate.Remove(EventHandler_MouseClick, EventHandler_MouseClick);
				control.MouseClick          -= new MouseEventHandler (this.Wrap_MouseClick);
				HandlerActive_MouseClick          = false;
			}

			if (HandlerActive_MouseDoubleClick)
			{
				EventHandler_MouseDoubleClick     = (MouseEventHandler)Delegate.Remove(EventHandler_MouseDoubleClick, EventHandler_MouseDoubleClick);
				control.MouseDoubleClick         -= new MouseEventHandler (this.Wrap_MouseDoubleClick);
				HandlerActive_MouseDoubleClick         = false;
			}

			if (HandlerActive_MouseDown)
			{ ExtDesk_Control_ExtensionMethods.DeregisterMouseDown(control, EventHandler_MouseDown); }

			if (HandlerActive_MouseEnter)
			{
				// MouseEnter, MouseLeave and TextChanged are emptied one invocation entry at a
				// time, which ends with the same null handler as the single Remove used elsewhere.
				// GetInvocationList needs a non-null handler, so these flags may only be set once
				// a handler is stored.
				foreach (EventHandler x in EventHandler_MouseEnter.GetInvocationList())
				{ EventHandler_MouseEnter = (EventHandler)Delegate.Remove (EventHandler_MouseEnter,       x); }
				control.MouseEnter          -= new EventHandler (this.Wrap_MouseEnter);
				HandlerActive_MouseEnter        = false;
			}

			if (HandlerActive_MouseHover)
			{
				EventHandler_MouseHover      = (EventHandler)Delegate.Remove(EventHandler_MouseHover, EventHandler_MouseHover);
				control.MouseHover          -= new EventHandler (this.Wrap_MouseHover);
				HandlerActive_MouseHover        = false;
			}

			if (HandlerActive_MouseLeave)
			{
				foreach (EventHandler y in EventHandler_MouseLeave.GetInvocationList())
				{ EventHandler_MouseLeave = (EventHandler)Delegate.Remove(EventHandler_MouseLeave, y); }
				control.MouseLeave          -= new EventHandler (this.Wrap_MouseLeave);
				HandlerActive_MouseLeave        = false;
			}

			if (HandlerActive_MouseMove)
			{ ExtDesk_Control_ExtensionMethods.DeregisterMouseMove(control, EventHandler_MouseMove); }

			if (HandlerActive_MouseUp)
			{ ExtDesk_Control_ExtensionMethods.DeregisterMouseUp(control, EventHandler_MouseUp); }

			if (HandlerActive_Paint)
			{
				EventHandler_Paint           = (PaintEventHandler)Delegate.Remove(EventHandler_Paint, EventHandler_Paint);
				control.Paint               -= new PaintEventHandler (this.Wrap_Paint);
				HandlerActive_Paint           = false;
			}

			if (HandlerActive_Resize)
			{
				EventHandler_Resize     = (EventHandler)Delegate.Remove(EventHandler_Resize, EventHandler_Resize);
				control.Resize             -= new EventHandler (this.Wrap_Resize);
				HandlerActive_Resize         = false;
			}

			if (HandlerActive_SizeChanged)
			{ ExtDesk_Control_ExtensionMethods.DeregisterSizeChanged(control, EventHandler_SizeChanged);}

			if (HandlerActive_SystemColorsChanged)
			{
				EventHandler_SystemColorsChanged         = (EventHandler)Delegate.Remove(EventHandler_SystemColorsChanged, EventHandler_SystemColorsChanged);
				control.SystemColorsChanged                 -= new EventHandler (this.Wrap_SystemColorsChanged);
				HandlerActive_SystemColorsChanged             = false;
			}

			if (HandlerActive_TextChanged)
			{
				foreach (EventHandler s in EventHandler_TextChanged.GetInvocationList())
				{ EventHandler_TextChanged  = (EventHandler)Delegate.Remove (EventHandler_TextChanged,    s); }
				control.TextChanged        -= new EventHandler (this.Wrap_TextChanged);
				HandlerActive_TextChanged     = false;
			}

			if (HandlerActive_Validating)
			{
				EventHandler_Validating     = (CancelEventHandler)Delegate.Remove(EventHandler_Validating, EventHandler_Validating);
				control.Validating         -= new CancelEventHandler (this.Wrap_Validating);
				HandlerActive_Validating      = false;
			}

			if (HandlerActive_VisibleChanged)
			{
				EventHandler_VisibleChanged = (EventHandler)Delegate.Remove(EventHandler_VisibleChanged, EventHandler_VisibleChanged);
				control.VisibleChanged     -= new EventHandler (this.Wrap_VisibleChanged);
				HandlerActive_VisibleChanged  = false;
			}

			// The tooltip text is cleared for this control before disposal. The reference is then
			// nulled, so a later SetToolTip call builds a fresh tooltip.
			if (ToolTip != null)
			{
				ToolTip.SetToolTip (control, null);
				ToolTip.Dispose    ();
				ToolTip              = null;
			}

			// The control's context menu strip is disposed and detached along with the extension's
			// other resources.
			if (control.ContextMenuStrip != null)
			{
				control.ContextMenuStrip.Dispose    ();
				control.ContextMenuStrip              = null;
			}

			// Drops the global drag source if it still points at this control, so the desk state
			// no longer refers to it.
			if (globalDesk.DragSourceObject == control)
			{ globalDesk.DragSourceObject = null; }

			if (UnattachedControls != null)
			{ foreach (Control ch in UnattachedControls)
			  {  } }
  			
		}

		/// <summary>
		/// Lazily creates the one tooltip this extension owns and shows strMessage as a balloon
		/// with the given icon and title. Because that tooltip is reused, settings made here stay
		/// in force: after this overload sets title "A", a later SetToolTip("msg") still shows a
		/// balloon titled "A".
		/// </summary>
		public ExtDesk_ToolTip SetToolTip (string strTitle, string strMessage, ToolTipIcon tooltipicon)
		{
			if (ToolTip == null) { ToolTip = new ExtDesk_ToolTip (context); }
			ToolTip.IsBalloon       = true;
			ToolTip.ToolTipIcon         = tooltipicon;
			ToolTip.ToolTipTitle        = strTitle;
			// Reapplied on every call, so a delay changed directly on the returned tooltip is
			// reset by the next SetToolTip.
			ToolTip.AutomaticDelay      = 750;
			ToolTip.SetToolTip         (control, strMessage); 
			
			return ToolTip;
		}

		/// <summary>
		/// Same as the three-argument form, but leaves IsBalloon and ToolTipTitle as they were on
		/// the shared tooltip.
		/// </summary>
		public ExtDesk_ToolTip SetToolTip (string strMessage, ToolTipIcon tooltipicon)
		{
			if (ToolTip == null) { ToolTip = new ExtDesk_ToolTip (context); }
			ToolTip.ToolTipIcon        = tooltipicon;
			ToolTip.AutomaticDelay     = 750;
			ToolTip.SetToolTip         (control, strMessage); 
			
			return ToolTip;
		}

		/// <summary>
		/// Sets only the message and the delay; the icon, title and balloon style keep whatever
		/// earlier calls set.
		/// </summary>
		public ExtDesk_ToolTip SetToolTip (string strMessage)
		{
			if (ToolTip == null) { ToolTip = new ExtDesk_ToolTip (context); }
			ToolTip.AutomaticDelay     = 750;
			ToolTip.SetToolTip         (control, strMessage); 
			
			return ToolTip;
		}

		/// <summary>
		/// Click wrapper for an async handler; async void lets it subscribe to an ordinary event.
		/// Control returns to the message loop at the first await, but Processing and any global
		/// lock stay set until the awaited task finishes. So clicks during that time are dropped:
		/// two quick clicks while the handler awaits a long operation run the handler once.
		/// </summary>
		public async void Wrap_AsyncClick (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			// Once the application has flagged that it cannot reconnect, clicks are ignored
			// entirely.
			if (context.global.ShutdownRequested_UnableToReconnect)
				return;
						
			if (Processing
			    )
			{ return; }

			// Another lock-taking handler is already running somewhere in the application, so this
			// click is discarded, not queued.
			if (PerformLockProcessing
			    && context.global.Processing)
			{ return; }

			
			try
			{
				// Both flags are set inside try, so the finally clears them even if clearing the
				// console or the handler throws.
				Processing = true;

				if (PerformLockProcessing)
				{ context.global.Processing = true; }

				// When both developer flags are on, the console is emptied before each click
				// handler runs, so the handler's output stands alone.
				if (context.global.Developer == true
				    && context.global.FlgAutoClear == true)
				{ ExtCore_Console.Clear(context); }
				
				// Because the await is inside the try, an exception from the awaited task surfaces
				// here and reaches the catch below.
				await AsyncEventHandler_Click(sender, eventargs);
			}
			catch (Exception exception)
			{
				// If the shutdown flag is set by the time the handler fails, the failure is not
				// reported and the application is shut down instead. The finally block still runs
				// after this return.
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					context.global.ShutDown    ();
					return;					
				}

				ExtCore_Util.ProcessException_Core(context, exception);
			}
			finally
			{
				Processing = false;

				if (PerformLockProcessing)
				{ context.global.Processing = false; }
			}
		}

		/// <summary>
		/// Synchronous counterpart of Wrap_AsyncClick, with the same guards, lock, console clearing
		/// and shutdown handling; the lock is released as soon as the handler returns.
		/// </summary>
		public void Wrap_Click (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (context.global.ShutdownRequested_UnableToReconnect)
				return;
						
			if (Processing
			    )
			{ return; }

			if (PerformLockProcessing
			    && context.global.Processing)
			{ return; }

			try
			{
				Processing = true;
				
				if (PerformLockProcessing)
				{ context.global.Processing = true; }

				if (context.global.Developer == true
				    && context.global.FlgAutoClear == true)
				{ ExtCore_Console.Clear(context); }
				
				EventHandler_Click (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					context.global.ShutDown    ();
					return;					
				}

				ExtCore_Util.ProcessException_Core(context, e); 
			}
			finally
			{
				Processing = false;
				
				if (PerformLockProcessing)
				{ context.global.Processing = false; }
			}

		}
		
		/// <summary>
		/// Guarded only by SkipEventProcessing and Processing. It does not check the shutdown flag
		/// beforehand or take the global lock, so it runs while lock-taking handlers elsewhere are
		/// busy.
		/// </summary>
		public void Wrap_Disposed (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing )
			{ return; }

			try
			{
				Processing = true;							
				EventHandler_Disposed (sender, eventargs);
			}
			catch (Exception e) 
			{
				// Unlike the click wrappers, the other wrappers rethrow during a failed-reconnect
				// shutdown instead of reporting. The exception passes back to whatever raised the
				// event.
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally
			{
				Processing = false;
			}
		}

		/// <summary>
		/// Mirrors Wrap_Click, including the global lock, so a double click is ignored while any
		/// lock-taking handler is running.
		/// </summary>
		public void Wrap_DoubleClick (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (context.global.ShutdownRequested_UnableToReconnect)
			{return;}

			if (Processing
			    )
			{ return; }

			if (PerformLockProcessing
			    && context.global.Processing)
			{ return; }

			try
			{
				Processing = true;
				
				if (PerformLockProcessing)
				{ context.global.Processing = true; }

				if (context.global.Developer == true
				    && context.global.FlgAutoClear == true)
				{ ExtCore_Console.Clear(context); }
				
				EventHandler_DoubleClick (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					context.global.ShutDown    ();
					return;					
				}
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{
				Processing = false;
				
				if (PerformLockProcessing)
				{ context.global.Processing = false; }
			}

		}
		
		/// <summary>
		/// Drag wrappers check only SkipEventProcessing; they neither read nor set Processing, so
		/// they run even while another handler of this control is in progress. The handler is
		/// called synchronously and finishes before this method returns.
		/// </summary>
		public async void Wrap_DragDrop (Object sender, DragEventArgs drageventargs)
		{
			if (SkipEventProcessing)
				return;
			try
			{
				EventHandler_DragDrop (sender, drageventargs);
			}
			catch (Exception e) 
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
		}

		/// <summary>
		/// Same pattern as Wrap_DragDrop. Any Effect the handler sets on drageventargs is seen by
		/// the caller after this returns.
		/// </summary>
		public void Wrap_DragEnter (Object sender, DragEventArgs drageventargs)
		{
			if (SkipEventProcessing)
				return;
			try
			{
				EventHandler_DragEnter (sender, drageventargs);
			}
			catch (Exception e) 
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
		}

		public void Wrap_DragOver (Object sender, DragEventArgs drageventargs)
		{
			if (SkipEventProcessing)
				return;
			try
			{
				EventHandler_DragOver (sender, drageventargs);
			}
			catch (Exception e) 
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
		}

		/// <summary>
		/// The focus, key, mouse and layout wrappers share one pattern: skip flag, the per-control
		/// Processing guard, then the handler, with no global lock. An Enter raised while another
		/// handler of this control is running is silently dropped.
		/// </summary>
		public void Wrap_Enter (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_Enter (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}
	
		/// <summary>
		/// A handler that changes this control's font raises FontChanged again; the Processing
		/// guard turns that nested event into a no-op.
		/// </summary>
		public void Wrap_FontChanged (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_FontChanged (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
	
		/// <summary>
		/// GotFocus and LostFocus are guarded like Enter and Leave, so a handler that moves focus
		/// does not trigger this control's nested focus handlers.
		/// </summary>
		public void Wrap_GotFocus (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_GotFocus (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
	
		/// <summary>
		/// keyeventargs is passed through unchanged, so Handled or SuppressKeyPress set by the
		/// handler are seen by the control after the wrapper returns.
		/// </summary>
		public void Wrap_KeyDown (Object sender, KeyEventArgs keyeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_KeyDown (sender, keyeventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
	
		/// <summary>
		/// A key event raised synchronously from inside another of this control's handlers is
		/// skipped by the shared Processing guard.
		/// </summary>
		public void Wrap_KeyPress (Object sender, KeyPressEventArgs keypresseventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_KeyPress (sender, keypresseventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
	
		public void Wrap_KeyUp (Object sender, KeyEventArgs keyeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_KeyUp (sender, keyeventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
	
		public void Wrap_Leave (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_Leave (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}
	
		/// <summary>
		/// Async form of Wrap_Leave. Processing stays true across the await, so every guarded event
		/// of this control is ignored until the awaited task completes, and failures inside the
		/// task reach the catch below.
		/// </summary>
		public async void Wrap_LeaveAsync (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing)
			{ return; }

			try
			{
				Processing = true;
				
				await AsyncEventHandler_Leave (sender, eventargs);
			}
			catch (Exception exception)
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, exception);
			}
			finally
			{
				Processing = false;
			}
		}

		public void Wrap_LostFocus (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_LostFocus (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}

		/// <summary>
		/// MouseClick and MouseDoubleClick are events separate from Click and DoubleClick; only the
		/// latter two take the global lock.
		/// </summary>
		public void Wrap_MouseClick (Object sender, MouseEventArgs mouseeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseClick (sender, mouseeventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		public void Wrap_MouseDoubleClick (Object sender, MouseEventArgs mouseeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseDoubleClick (sender, mouseeventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
		
		public void Wrap_MouseDown (Object sender, MouseEventArgs mouseeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseDown (sender, mouseeventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}
	
		public void Wrap_MouseEnter (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseEnter (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		public void Wrap_MouseHover (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseHover (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		public void Wrap_MouseLeave (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseLeave (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		/// <summary>
		/// MouseMove fires repeatedly, and each occurrence is dropped while a guarded handler of
		/// this control runs, so intermediate moves are lost rather than queued.
		/// </summary>
		public void Wrap_MouseMove (Object sender, MouseEventArgs mouseeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseMove (sender, mouseeventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}

		public void Wrap_MouseUp (Object sender, MouseEventArgs mouseeventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_MouseUp (sender, mouseeventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}

		/// <summary>
		/// Paint skips the Processing check, so it runs even during another handler of this
		/// control. It still sets Processing for its own duration, so events raised inside the
		/// paint handler are dropped.
		/// </summary>
		public void Wrap_Paint (Object sender, PaintEventArgs painteventargs)
		{
			if (SkipEventProcessing)
				return;
			
			try
			{
				Processing = true;
				EventHandler_Paint (sender, painteventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		/// <summary>
		/// Resize and SizeChanged are separate events; SkipSizeChangedEvent affects only
		/// SizeChanged.
		/// </summary>
		public void Wrap_Resize (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_Resize (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		/// <summary>
		/// Both skip flags are checked before the Processing guard, so with SkipSizeChangedEvent
		/// set the event is ignored even when no handler is running.
		/// </summary>
		public void Wrap_SizeChanged (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (SkipSizeChangedEvent)
				return;
			
			if (Processing
			    )
			{ return; }


			try
			{
				Processing = true;
				EventHandler_SizeChanged (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}

		public void Wrap_SystemColorsChanged (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_SystemColorsChanged (sender, eventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		/// <summary>
		/// A handler that writes the control's Text raises TextChanged again; the Processing guard
		/// makes that nested call a no-op instead of recursing.
		/// </summary>
		public void Wrap_TextChanged (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_TextChanged (sender, eventargs);
			}
			catch (Exception e) 
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}

		/// <summary>
		/// The handler can set canceleventargs.Cancel to keep focus. If the wrapper skips the
		/// handler because Processing is set, Cancel keeps its incoming value.
		/// </summary>
		public void Wrap_Validating (Object sender, CancelEventArgs canceleventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_Validating (sender, canceleventargs);
			}
			catch (Exception e)
			{ 
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ Processing = false; }
		}

		/// <summary>
		/// Follows the same skip, Processing and shutdown rules as Wrap_Enter, so a visibility
		/// change made from inside another handler of this control is not handled.
		/// </summary>
		public void Wrap_VisibleChanged (Object sender, EventArgs eventargs)
		{
			if (SkipEventProcessing)
				return;
			
			if (Processing
			    )
			{ return; }

			try
			{
				Processing = true;
				EventHandler_VisibleChanged (sender, eventargs);
			}
			catch (Exception e) 
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
				{ throw; }
				
				ExtCore_Util.ProcessException_Core(context, e); 
			} 
			finally 
			{ 
				Processing = false; 
			}
		}
	}
}
