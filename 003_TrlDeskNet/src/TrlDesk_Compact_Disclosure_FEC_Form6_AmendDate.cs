/*
 * Holds a single date picker, in a group titled Original filed on, for the filing date of the
 * first Form 6 being amended, as the window title instructs. Validate accepts any date.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate : TrlDesk_Panel_Info
    {
        public ExtDesk_DateTimePicker ctlDate;

        public TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51630;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Form 6 Amendment - Use the Posted filed on Date of Original (1st) F6 being amended. ";

            layout.OpenGroup("Original filed on");

            // The picker gets no starting value here.
            ctlDate = layout.CreateDateTimePicker("Date", 100);

            layout.CloseGroup();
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
