#region Header
/*
TrlDesk_Compact_ReconcileDate.cs - A form which prompts the operator to select a reconcile date, for re-cleared items
*/
#endregion
using System;
using System.Drawing;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

using System.Data.SqlTypes;
using System.Windows.Forms;

namespace TrlDeskNet
{
    /// <summary>
    /// Warns that a transaction being cleared was already cleared on a different date, and lets the
    /// user choose the statement date or the earlier cleared date.
    /// </summary>
    public class TrlDesk_Compact_ReconcileDate : TrlDesk_Panel_Form
    {
        private ExtDesk_Button ctlOK;
        public ExtDesk_RadioButton ctlStatementDate;
        public ExtDesk_RadioButton ctlPreviousClearedDate;
        private DateTime DtCurrent, DtPrevious;
        private decimal DecAmount;
        private ExtDesk_RichTextBox ctlDescription;

        /// <summary>
        /// Stores both dates and the amount so that PrepareControls can build the message from
        /// them.
        /// </summary>
        public TrlDesk_Compact_ReconcileDate(TrlCore_Context context, Control controlOwner, DateTime DtCurrent, DateTime DtPrevious, decimal dec1) : base(context, controlOwner)
        {
            WindowId = 51822;
            WindowPreferenceVersion = 1;
            this.DtCurrent = DtCurrent;
            this.DtPrevious = DtPrevious;
            this.DecAmount = dec1;
        }

        /// <summary>
        /// Does no work and always returns OK. The choice is held in the radio buttons.
        /// </summary>
        public DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        /// <summary>
        /// Closes with OK. The public radio buttons carry which date was chosen.
        /// </summary>
        public void OnClickOK(Object sender, EventArgs evArgs)
        {
            ReturnToParentForm(DialogResult.OK);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Both dates use a fixed month/day/year pattern with two-digit month and day.
            string str1 = DtCurrent.ToString("MM/dd/yyyy");
            string str2 = DtPrevious.ToString("MM/dd/yyyy");
            Text = "Warning - Transaction previously cleared";

            layout.x += 5;
            layout.y += 5;
            layout.OpenColumn();
            ctlDescription = layout.CreateRichTextBox(250, 100, true);
            // "c" formats the amount as currency in the current culture.
            ctlDescription.Text = "The transaction of " + this.DecAmount.ToString("c") + " was previously cleared on " + str2;
            ctlDescription.Text += ". This is different than the bank statement date of " + str1;
            ctlDescription.Text += ".\n\nPlease select which date you wish to associate with this re-cleared transaction.";
            ctlDescription.ReadOnly = true;

            // Both buttons sit in one group, so only one can be checked. The statement date starts
            // selected, so pressing OK without a change picks it.
            layout.OpenGroup();
            ctlStatementDate = layout.CreateRadioButton(str1 + " (statement date)", 233, true);
            ctlStatementDate.Checked = true;
            layout.y += 6;
            ctlPreviousClearedDate = layout.CreateRadioButton(str2 + " (previously cleared date)", 233, true);
            ctlPreviousClearedDate.Checked = false;
            layout.CloseGroup();

            layout.CloseColumn();

            ctlOK = CreateControlButton("OK", new EventHandler(OnClickOK));
            ctlOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Performs no checks, since one of the two buttons is always checked.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
