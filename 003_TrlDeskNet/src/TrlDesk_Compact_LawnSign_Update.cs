using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Asks for the date a lawn sign status ("Requested", "Installed", "Checked", "Removed") is to
    /// be set to. The lawn sign list writes ctlSetUpdateTime into the matching date column of each
    /// sign in view only when ctlUpdateTime is ticked.
    /// </summary>
    public class TrlDesk_Compact_LawnSign_Update : TrlDesk_Panel_Info
    {
        private string StrStatus;

        public ExtDesk_CheckBox ctlUpdateTime;
        public ExtDesk_DateTimePicker ctlSetUpdateTime;

        public TrlDesk_Compact_LawnSign_Update(TrlCore_Context context, Object controlOwner, string strStatus) : base(context, controlOwner)
        {
            WindowId = 57906;
            WindowPreferenceVersion = 1;
            StrStatus = strStatus;
            this.Text = "Lawn Signs " + strStatus;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlUpdateTime = layout.CreateCheckBox("Set the date " + StrStatus.ToLower(), 250, true);
            ctlSetUpdateTime = layout.CreateDateTimePicker("Date " + StrStatus.ToLower(), 120, true);
            ctlSetUpdateTime.Value = DateTime.Today;
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }
    }
}
