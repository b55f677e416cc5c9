/*
 * Extends NumericUpDown with the same extension object in base.Tag, and keeps the caller's own Tag
 * inside that extension. The value can be checkpointed and restored. In developer mode a context
 * menu opens a property grid for the control. An associated label's font follows focus.
 * OnTextChanged_Layout marks the owning panel form, or else the top-level form, as having updated
 * controls. ValueChanged handlers run through Wrap_ValueChanged, which guards against re-entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;		//  Not really needed, but useful for ArrayList.

namespace ExtDeskNet
{
	public class ExtDesk_NumericUpDown : NumericUpDown
	{
		public ExtCore.ExtCore_Context context { get; set; }
		/// <summary>
		/// Written by Checkpoint and read back by Restore.
		/// </summary>
		public decimal Checkpoint_Value { get; set; }
		public ExtDesk_Label ctlLabel { get; set; }
		public ExtCore.ExtCore_DescObj dobj { get; set; }
		public EventHandler EventHandler_ValueChanged { get; set; } = null;
		public bool HandlerActive_ValueChanged { get; set; } = false;
        public ExtCore.ExtCore_Delegate_StringUpdate ReplaceDelegatexxx { get; set; }
        public string UndoTextxxx { get; set; }
		public ExtDesk_NumericUpDown ( ExtCore.ExtCore_Context context ) : base()
		{
			this.context = context;
			base.Tag = new ExtDesk_Control_Extension ( context, this );
            this.dobj = null;
            // SetupContextMenu can store a menu item on Extension, so base.Tag must already hold
            // the extension here.
            this.SetupContextMenu ();
		}
		public ExtDesk_NumericUpDown ( ExtCore.ExtCore_Context context, 
			ExtCore.ExtCore_DescObj dobj ) : base ()
		{
			this.context = context;
			base.Tag = new ExtDesk_Control_Extension ( context, this );
            this.dobj = dobj;
            this.SetupContextMenu ();
		}
		public ExtDesk_Control_Extension Extension
		{
			get 
			{ 
				return (ExtDesk_Control_Extension) base.Tag; 
			}	
		}
		//  warning CS0108: 'ExtDesk_NumericUpDown.Tag' hides inherited members without using a new keyword...
		//  So, we tell us that we really mean this...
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
		/// <summary>
		/// Reading truncates toward zero (2.7 gives 2) and throws OverflowException outside the int
		/// range. Writing goes through Value, which rejects numbers outside Minimum and Maximum.
		/// </summary>
		public int Data
		{
			get 
			{ 
				return (int) Value; 
			}
			set 
			{ 
				Value = (decimal) value; 
			}
		}
		public void Checkpoint ()
		{
			Checkpoint_Value = Value;
		}
		/// <summary>
		/// Does nothing when textbox is null; this does not touch the NumericUpDown itself.
		/// </summary>
		public static void Clear ( ExtDesk_TextBox textbox )
		{
			if ( textbox != null )
				textbox.Text = "";
		}
		/// <summary>
		/// Outside developer mode the strip is returned with no items.
		/// </summary>
		public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip ()
		{
			ExtDesk_ContextMenuStrip ctxmenustrip = new ExtDesk_ContextMenuStrip ( context );
			if ( context.global.Developer )
			{
				Extension.menuitemProperties = ctxmenustrip.CreateMenuItem ( "[Internal] NumericUpDown Properties...", 
					null, OnControlProperties );
				Extension.menuitemProperties.Image = ExtDesk_Icon.properties16;
			}
			return ctxmenustrip;
		}
		/// <summary>
		/// Guarded against a repeated Dispose; the handler chain is set to null and the wrapper
		/// unsubscribed only if a handler was registered.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( this.IsDisposed )
				return;
			if ( disposing )
			{
				Extension.Deregister ();
				#region EventHandlers
				if ( HandlerActive_ValueChanged ) 
				{
					EventHandler_ValueChanged = (EventHandler) Delegate.Remove
					( 
						EventHandler_ValueChanged, EventHandler_ValueChanged 
					);
					base.ValueChanged -= Wrap_ValueChanged;
					HandlerActive_ValueChanged = false;
				}
			}
			base.Dispose(disposing); 
			#endregion			
		}
		public ExtDesk_Form GetTopLevelForm ()
		{
			return ExtDesk_Control.GetTopLevelForm ( this );
		}
		public ExtDesk_Panel_Form GetTopLevelPanel ()
		{
			return ExtDesk_Control.GetTopLevelPanel ( this );
		}
		public void HandlePhone ( object sender, EventArgs eventargs )
		{
        }
        /// <summary>
        /// Assumes the top-level control is an ExtDesk_Form; the grid's resources are freed once
        /// the modal dialog closes.
        /// </summary>
        public void OnControlProperties ( object sender, EventArgs eventargs )
		{
			ExtDesk_Compact_PropertyGrid form = 
				new ExtDesk_Compact_PropertyGrid ( context, (ExtDesk_Form) TopLevelControl, this );
			form.LaunchAsModalDialog ();
			form.FreeResources ();
		}
		/// <summary>
		/// base runs first so focus handling completes before the label's font changes.
		/// </summary>
		protected override void OnEnter ( EventArgs eventargs )
		{
			base.OnEnter ( eventargs );
			if ( ctlLabel != null )
				ctlLabel.UpdateFontOnEnter ();
		}
		protected override void OnLeave ( EventArgs eventargs )
		{
			base.OnLeave ( eventargs );
			if ( ctlLabel != null )
				ctlLabel.UpdateFontOnLeave ();
		}
		/// <summary>
		/// A panel form takes precedence; the top-level form is used only when there is none.
		/// Nothing is marked while the chosen form is still initializing. A bound control, one with
		/// a non-null dobj, also sets BoundControlsUpdated and calls BoundControlTextChanged.
		/// </summary>
		public void OnTextChanged_Layout ( object sender, EventArgs evArgs )
		{
			ExtDesk_Panel_Form panelform = GetTopLevelPanel ();
			if ( panelform == null )
			{
				ExtDesk_Form extform = GetTopLevelForm ();
				if ( extform == null )
					return;
				if ( extform.Initializing )
					return;
				extform.ControlsUpdated = true;
				if ( dobj != null )
				{
					extform.BoundControlsUpdated = true;
					extform.BoundControlTextChanged ();			//  Full call, this time
				}
			}
			else
			{
				if ( panelform.Initializing )
					return;
				panelform.ControlsUpdated = true;
				if ( dobj != null )
				{
					panelform.BoundControlsUpdated = true;
					panelform.BoundControlTextChanged ();		//  Full call, this time
				}
			}
		}
		/// <summary>
		/// Each call adds the handler to the chain and subscribes the wrapper again.
		/// </summary>
		public void RegisterValueChanged ( EventHandler eventhandler )
		{
			EventHandler_ValueChanged = (EventHandler) Delegate.Combine 
				( EventHandler_ValueChanged, eventhandler );
			this.ValueChanged += Wrap_ValueChanged;
			HandlerActive_ValueChanged = true;
		}
		/// <summary>
		/// Assigns only when the current value differs from the checkpoint.
		/// </summary>
		public void Restore ()
		{
			if ( Value != Checkpoint_Value )
				Value = Checkpoint_Value;
		}
		public void SaveUndoText ()
		{
		}
		/// <summary>
		/// Outside developer mode no context menu strip is attached.
		/// </summary>
		public void SetupContextMenu ()
        {
			if ( context.global.Developer )
				this.SetContextMenuStrip ( CreateContextMenuStrip () );
        }
		public void Undo ()
		{
		}
		/// <summary>
		/// Only the per-control Processing flag is checked here. After a failed reconnect the
		/// exception is rethrown to the caller rather than processed.
		/// </summary>
		public void Wrap_ValueChanged ( object sender, EventArgs eventargs )
		{
			if ( Extension.Processing )
				return;
			try 
			{
				Extension.Processing = true;
				EventHandler_ValueChanged ( sender, eventargs );
			}
			catch ( Exception e )
			{
				if ( context.global.ShutdownRequested_UnableToReconnect )
					throw;
				else
					ExtCore.ExtCore_Util.ProcessException_Core
						( context, e );	//  just because we need to make sure it's processed
			}
			finally 
			{ 
				// Reset in finally so a throwing handler does not block later value changes.
				Extension.Processing = false;
			}
		}
	}
}
