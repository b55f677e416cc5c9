/*
 * Asks for a single decimal amount, prefilled with a given value. The constructor keeps the label
 * and the starting value, and puts that value in the window title. PrepareControls creates the
 * decimal box and loads it. Validate accepts any entry, and the caller reads ctlDollarAmount.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_DollarAmount : TrlDesk_Panel_Info
    {
        /// <summary>
        /// The starting amount, shown in the title and loaded into the box.
        /// </summary>
        private decimal DecValue;
        public ExtDesk_DecimalBox ctlDollarAmount;
        private string StrLabel;

        public TrlDesk_Compact_Report_DollarAmount(TrlCore_Context context, Control controlOwner, String str, decimal DecValue) : base(context, controlOwner)
        {
            WindowId = 51834;
            WindowPreferenceVersion = 1;
            this.DecValue = DecValue;
            StrLabel = str;
            // The title shows the starting value with the default decimal ToString, so the user
            // can compare it with what they type.
            this.Text = str + " Org Value =" + DecValue.ToString();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlDollarAmount = layout.CreateDecimalBox(StrLabel, 100, 2);
            // The box starts at the given value instead of empty.
            ctlDollarAmount.Data = DecValue;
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
