/*
 * Bare card shell with window id 51982 whose layout is a single empty column. It binds no table or
 * fields, hides the Save button and skips parameter verification.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Candidate_Compact : TrlDesk_Panel_Card
    {
        public TrlDesk_Card_Candidate_Compact(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51982;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            // The open and close calls are kept so the layout is still valid when it contains no
            // controls.
            layout.OpenColumn();
            layout.CloseColumn();
        }

        public override void VerifyParameters()
        {
            //Do not verify parameters.
        }
    }
}
