/*
 * Wraps a WinForms radio button so it carries a control extension in base.Tag, a checkpointed
 * Checked value and one guarded CheckedChanged dispatch. Handlers added through
 * RegisterCheckedChanged are combined into one delegate, which the control calls through
 * Wrap_CheckedChanged, so their exceptions reach the core exception handler. Checkpoint and
 * Restore work as a pair to put back a checked state, and Dispose undoes the extension
 * registration and the handler hookup.
 */
using System;
using System.Windows.Forms;
using ExtCore;


namespace ExtDeskNet
{
    public class ExtDesk_RadioButton : RadioButton
    {
        public ExtCore_Context  context { get; set; }

        public Boolean          Checkpoint_Checked { get; set; }
        public ExtCore_DescObj  dobj { get; set; }

        private EventHandler    EventHandler_CheckedChanged { get; set; }

        private Boolean         HandlerActive_CheckedChanged { get; set; }

        /// <summary>
        /// The extension must be stored in base.Tag before SetupContextMenu runs, because the menu
        /// code writes Extension.menuitemProperties.
        /// </summary>
        public ExtDesk_RadioButton(ExtCore_Context context)
        {
            this.context          = context;
            base.Tag              = new ExtDesk_Control_Extension(context, this);
            this.FlatStyle        = FlatStyle.System;
            this.Font             = ExtDesk_Font.MicrosoftSansSerif_8pt_Regular;
            SetupContextMenu();
        }

        public ExtDesk_Control_Extension Extension { get { return (ExtDesk_Control_Extension)base.Tag; } }
        /// <summary>
        /// Hides Control.Tag: base.Tag is occupied by the extension itself, so callers' Tag values
        /// are kept on the extension instead.
        /// </summary>
        public new object Tag { get { return Extension.Tag; } set { Extension.Tag = value; } }

        /// <summary>
        /// Records the current Checked value for a later Restore.
        /// </summary>
        public void Checkpoint()
        {
            Checkpoint_Checked = this.Checked;
        }

        /// <summary>
        /// Raises Extension.SkipEventProcessing around the assignment so that code reading that
        /// flag can tell the change came from here. Unlike SetCheckedWithoutFiringEvents, it does
        /// not check whether the flag was already raised, and it always lowers the flag afterwards.
        /// </summary>
        public void AssignWithoutFiringEvents(Boolean flgValue)
        {
            Extension.SkipEventProcessing = true;
            this.Checked = flgValue;
            Extension.SkipEventProcessing = false;
        }

        /// <summary>
        /// Always returns a menu, but the menu has the properties item only when
        /// context.global.Developer is set; that item is also stored on
        /// Extension.menuitemProperties.
        /// </summary>
        public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            ExtDesk_ContextMenuStrip            menustrip;

            menustrip                           = new ExtDesk_ContextMenuStrip(context);
            if (context.global.Developer)
            {
                Extension.menuitemProperties            = menustrip.CreateMenuItem("[Internal] RadioButton Properties...", null, new EventHandler(this.OnControlProperties));
                Extension.menuitemProperties.Image      = ExtDesk_Icon.properties16;
            }

            return (menustrip);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // When the wrapper was attached, the combined handler is cleared and the wrapper
                // is unhooked from CheckedChanged, after the extension is deregistered.
                this.Extension.Deregister();
                if (HandlerActive_CheckedChanged == true)
                {
                    EventHandler_CheckedChanged -= this.EventHandler_CheckedChanged;
                    CheckedChanged -= Wrap_CheckedChanged;
                    HandlerActive_CheckedChanged = false;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens the compact property grid for this button as a modal dialog and frees its
        /// resources once the dialog closes. The top-level control must be an ExtDesk_Form, or the
        /// cast throws.
        /// </summary>
        public void OnControlProperties(Object sender, EventArgs eventargs)
        {
            ExtDesk_Compact_PropertyGrid  pdform;

            pdform = new ExtDesk_Compact_PropertyGrid(this.context, (ExtDesk_Form)this.TopLevelControl, this);
            pdform.LaunchAsModalDialog();
            pdform.FreeResources();
        }

        /// <summary>
        /// Every call adds the handler to the combined delegate, but the wrapper is attached to
        /// CheckedChanged only on the first call. Each event therefore runs each registration once,
        /// so a handler registered twice runs twice.
        /// </summary>
        public void RegisterCheckedChanged(EventHandler eventhandler)
        {
            EventHandler_CheckedChanged += eventhandler;
            if (HandlerActive_CheckedChanged == false)
            {
                CheckedChanged += Wrap_CheckedChanged;
                HandlerActive_CheckedChanged = true;
            }
        }

        public void Restore()
        {
            // Only a saved checked state is put back. If the checkpoint was true and the button is
            // now unchecked, it is rechecked and the extension's click handler, if set, is called
            // with null arguments. A checkpoint of false changes nothing.
            if (Checkpoint_Checked && (Checked == false))
            {
                Checked = Checkpoint_Checked;
                if (Extension.EventHandler_Click != null)
                {
                    Extension.EventHandler_Click(null, null);
                }
            }
        }

        public void SetCheckedWithoutFiringEvents(Boolean flgChecked)
        {
            // Nested use is refused: if the flag is already raised, an exception is thrown before
            // Checked is touched.
            if (Extension.SkipEventProcessing)
            {
                throw new ExtCore_Exception();
            }

            Extension.SkipEventProcessing       = true;
            this.Checked                        = flgChecked;
            Extension.SkipEventProcessing       = false;
        }

        public void SetupContextMenu()
        {
            // Non-developers get no context menu from this method.
            if (context.global.Developer)
            {
                this.SetContextMenuStrip(this.CreateContextMenuStrip());
            }
        }

        public void Wrap_CheckedChanged(Object sender, EventArgs eventargs)
        {
            try
            {
                // Calls each registered handler in registration order; an exception from one of
                // them stops the ones after it.
                EventHandler_CheckedChanged(sender, eventargs);
            }
            catch (Exception exception)
            {
                // After a shutdown request caused by a failed reconnect, the exception is
                // rethrown. Otherwise it is passed to ProcessException_Core and the event ends
                // normally.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }
    }

}
