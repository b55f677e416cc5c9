/*
 * Collects an invoice id and an optional signed memo amount from the user; Validate keeps the
 * dialog open while the invoice id is zero.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_GetInvoiceID : TrlDesk_Panel_Info
    {
        public ExtDesk_IntegerBox ctlInvoiceId;
        public ExtDesk_DecimalBox ctlAdjustment;

        public TrlDesk_Compact_GetInvoiceID(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51698;
            WindowPreferenceVersion = 1;

        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            this.Text = "Get Invoice ID";

            layout.OpenColumn(150);

            ctlInvoiceId = layout.CreateIntegerBox("Invoice ID", 80);

            // Two decimal places; negatives are allowed, so the amount can reduce as well as add.
            ctlAdjustment = layout.CreateDecimalBox("Additional Memo Amount", 80, 2);
            ctlAdjustment.AllowNegative = true;

            layout.CloseColumn();

        }


        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Zero counts as not entered; Abort keeps the dialog open until an id is given.
            if (ctlInvoiceId.Data == 0)
            {
                ExtDesk_Util.DisplayError("Please enger invoice id");
                return DialogResult.Abort;
            }

            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {

        }


    }
}
