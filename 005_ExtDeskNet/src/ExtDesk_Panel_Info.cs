/*
 * Defines an abstract dialog panel whose OK button outcome depends on a subclass's Validate
 * result. The constructor marks it as a top-level panel form and sets a class-label width of 100.
 * PrepareControlButtons creates only Cancel and OK buttons. OnClickOK maps Validate's result to
 * how the form finishes. Validate_Public runs the same check for outside callers.
 */
using System;
using System.Windows.Forms;

using ExtCore;

///////////////////////////////////////////////////////////////////////////////
namespace ExtDeskNet
{
    public abstract class ExtDesk_Panel_Info : ExtDesk_Panel_Form
    {
        public ExtDesk_Panel_Info(ExtCore_Context context, Object objOwner)
                      : base(context, objOwner)
        {
            TopLevelPanelForm = true;
            MaxClassLabelWidth = 100;
        }
        ////////////////////////////////////////////////////////////////////////
        protected sealed override void OnClickOK(Object sender, System.EventArgs evArgs)
        {
            switch(Validate(sender, evArgs))
            {
                case DialogResult.OK: ReturnToParentForm(DialogResult.OK);         return;
                case DialogResult.Cancel: ReturnToParentForm(DialogResult.Cancel);     return;
                // Abort is recorded on this form's own DialogResult rather than passed to
                // ReturnToParentForm.
                case DialogResult.Abort: DialogResult = DialogResult.Abort;         return;
            }
            // Reached when Validate returns any result other than OK, Cancel or Abort, such as Yes
            // or None.
            throw new ExtCore_Exception((string)null, "Source\\ExtDesk_Panel\\ExtDesk_Panel_Info.CS", "OnClickOK", 35);
        }
        ////////////////////////////////////////////////////////////////////////
        // Used for the OK and Cancel buttons ALONE
        public sealed override void PrepareControlButtons()
        {
            CreateControlButton_Cancel();
            CreateControlButton_OK();
            if(AutoAccept == true) AcceptButton = Button_OK;
            if(AutoCancel == true) CancelButton = Button_Cancel;
        }
        ////////////////////////////////////////////////////////////////////////
        public DialogResult Validate_Public(Object sender, EventArgs evArgs) { return Validate(sender, evArgs); }
        ////////////////////////////////////////////////////////////////////////
        protected abstract DialogResult Validate(Object sender, EventArgs evArgs);
    }
}
///////////////////////////////////////////////////////////////////////////////
