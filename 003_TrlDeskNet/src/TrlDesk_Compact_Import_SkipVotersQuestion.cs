using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Asks how many records at the start of the import source are to be skipped. The import
    /// reads ctlSkip after an OK and passes over that many records before it creates any.
    /// </summary>
    public class TrlDesk_Compact_Import_SkipVotersQuestion : TrlDesk_Panel_Info
    {
        public ExtDesk_IntegerBox ctlSkip;

        public TrlDesk_Compact_Import_SkipVotersQuestion(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 57901;
            WindowPreferenceVersion = 1;
            this.Text = "Skip Records";
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlSkip = layout.CreateIntegerBox("Number of records to skip", 80);
            ctlSkip.Data = 0;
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
