namespace TrlDeskNet
{
using System;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using ExtCore;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms.DataVisualization.Charting;

using TrlCore;
using ExtDeskNet;
using System.Net.Http.Headers;
using System.Web;
using System.Diagnostics.Eventing.Reader;
using Microsoft.Web.WebView2.WinForms;
using System.Security.Policy;
using System.Net.Http;
using Microsoft.Web.WebView2.Core;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic.ApplicationServices;
using Janus.Windows.CalendarCombo;
using System.Xml.Schema;

    public class TrlDesk_Compact_DebtSettlement : TrlDesk_Panel_Form
    {
        public TrlDesk_Compact_DebtSettlement(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
        {
            this.WindowId = 51616;
            this.WindowPreferenceVersion = 1;
            sqlcommittee = this.context.global.sqlcommitteeLogon.GetReference();
        }

        decimal TotalAssets;

        public ExtDesk_Button ctlOK;
        public ExtDesk_CheckBox ctlAmended;
        public ExtDesk_CheckBox ctlOtherCommittees;
        public ExtDesk_CheckBox ctlResidualFunds;
        public ExtDesk_CheckBox ctlSufficientFunds;
        public ExtDesk_CheckBox ctlSufficientFundsPart3;
        public ExtDesk_DateTimePicker ctlDateSigned;
        public ExtDesk_DateTimePicker ctlEndingDate;
        public ExtDesk_DateTimePicker ctlTerminationDate;
        ExtDesk_GroupBox ctlGpDetails;
        ExtDesk_GroupBox ctlGpSummary;
        public ExtDesk_RichTextBox ctlCommitteeDetails;
        public ExtDesk_RichTextBox ctlDisbursement;
        public ExtDesk_RichTextBox ctlPaymentPlan;
        public ExtDesk_RichTextBox ctlPaymentPlanPart3;
        public ExtDesk_TextBox ctlCreditorsOwedInPartII;
        public ExtDesk_TextBox ctlCreditorsPaidInPartII;
        public ExtDesk_TextBox ctlDebts;
        public ExtDesk_TextBox ctlDisbursements;
        public ExtDesk_TextBox ctlEndingBalance;
        public ExtDesk_TextBox ctlLiquidatedAssets;
        public ExtDesk_TextBox ctlNumberOfCreditors;
        public ExtDesk_TextBox ctlNumberOfCreditorsPartII;
        public ExtDesk_TextBox ctlReceipts;
        public ExtDesk_TextBox ctlTotalAssets;        
        public ExtDesk_TextBox ctlTreasurerSignature;

        public TrlDesk_Compact_Disclosure_FEC FormCompact;
        public TrlCore_F8Desc F8Desc;
        private TrlCore_SqlTable_Committee sqlcommittee;

        public static void Main_Orig(TrlCore_Context context)
        {   
            try
            {
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) { throw; }
                TrlCore_Util.ProcessException_Core(context, e);
            }
        }

        public void OnClickOK(Object sender, EventArgs evArgs)
        {
            this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        public void OnLeaveEndingBalance(Object sender, EventArgs evArgs)
        {
            char[] charsToTrim = { '*', ';', '|', '@', '$', ',' };

            ctlEndingBalance.Text = ctlEndingBalance.Text.Trim(charsToTrim);
            ctlEndingBalance.Text = ctlEndingBalance.Text.Trim();
            ctlLiquidatedAssets.Text = ctlLiquidatedAssets.Text.Trim(charsToTrim);
            ctlLiquidatedAssets.Text = ctlLiquidatedAssets.Text.Trim();
            decimal endingBalance, liquidatedAssets;
            if (!decimal.TryParse(ctlEndingBalance.Text, out endingBalance) || !decimal.TryParse(ctlLiquidatedAssets.Text, out liquidatedAssets)) { return; }
            TotalAssets = endingBalance + liquidatedAssets;
            ctlTotalAssets.Text = TotalAssets.ToString("c");
        }

        public void OnLeaveLiquidation(Object sender, EventArgs evArgs)
        {
            char[] charsToTrim = { '*', ';', '|', '@', '$', ',' };

            ctlEndingBalance.Text = ctlEndingBalance.Text.Trim(charsToTrim);
            ctlEndingBalance.Text = ctlEndingBalance.Text.Trim();
            ctlLiquidatedAssets.Text = ctlLiquidatedAssets.Text.Trim(charsToTrim);
            ctlLiquidatedAssets.Text = ctlLiquidatedAssets.Text.Trim();
            decimal endingBalance, liquidatedAssets;
            if (!decimal.TryParse(ctlEndingBalance.Text, out endingBalance) || !decimal.TryParse(ctlLiquidatedAssets.Text, out liquidatedAssets)) { return; }
            TotalAssets = endingBalance + liquidatedAssets;
            ctlTotalAssets.Text = TotalAssets.ToString("c");
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn();
            layout.CreateLabel("Ending Cash", 85);
            ctlEndingBalance = layout.CreateTextBox(null, 100, 100, false);
            ctlEndingBalance.RegisterLeave(OnLeaveEndingBalance);

            layout.CreateLabel("on", 25);
            ctlEndingDate = layout.CreateDateTimePicker(null, 100, 100);
            layout.x += 5;

            ctlGpSummary = layout.OpenGroup();
            layout.OpenColumn();
            layout.CreateLabel("Value of Assets to be liquadated", 170);
            ctlLiquidatedAssets = layout.CreateTextBox(null, 100, 100);
            ctlLiquidatedAssets.RegisterLeave(OnLeaveLiquidation);

            layout.CreateLabel("Total Assets", 170);
            ctlTotalAssets = layout.CreateTextBox(null, 100, 100);
            
            layout.CreateLabel("Total Debts", 170);            
            ctlDebts = layout.CreateTextBox(null, 100, 100);

            layout.CreateLabel("Number of Total Creditors", 170);
            ctlNumberOfCreditors = layout.CreateTextBox(null, 100, 100);

            layout.CreateLabel("Year to date receipts", 170);
            ctlReceipts = layout.CreateTextBox(null, 100, 100);
            layout.CloseColumn();
            layout.OpenColumn();
            layout.CreateLabel("Year to date disbursements", 265);
            ctlDisbursements = layout.CreateTextBox(null, 100, 100);

            layout.CreateLabel("Number of Creditors in part two of plan", 265);
            ctlNumberOfCreditorsPartII = layout.CreateTextBox(null, 100, 100);

            layout.CreateLabel("Amount owed to creditors in part two of plan", 265);
            ctlCreditorsOwedInPartII = layout.CreateTextBox(null, 100, 100);

            layout.CreateLabel("Amount to be paid to creditors in part two of plan", 265);
            ctlCreditorsPaidInPartII = layout.CreateTextBox(null, 100, 100);

            layout.CreateLabel("Date planned for Termination", 265, false);
            ctlTerminationDate = layout.CreateDateTimePicker(null, 100, 100);

            layout.CloseColumn();

            layout.CloseGroup();

            layout.x += 5;

            ctlGpDetails = layout.OpenGroup();
           
            layout.CreateLabel("Has the committee filed previous debt settlement plans?", 300);
            ctlAmended = layout.CreateCheckBox("Yes", 50, true);

            layout.CreateLabel("If this is an authorized committee, does the candidate have other authorized committees?", 525);
            ctlOtherCommittees = layout.CreateCheckBox("Yes", 50);

            layout.CreateLabel("If yes, list the committees' names and Ids.", 300);
            layout.y += 3;
            ctlCommitteeDetails = layout.CreateRichTextBox(525, 35);
            ctlCommitteeDetails.MaxLength = 300;

            layout.CreateLabel("Are there sufficient funds to pay amount owed Creditors in part 2 of plan(debts negotiated with creditors)?", 575);
            ctlSufficientFunds = layout.CreateCheckBox("Yes", 50);

            layout.CreateLabel("If no, what steps will be taken to obtain the funds?", 300);
            layout.y += 3;
            ctlPaymentPlan = layout.CreateRichTextBox(525, 35);
            ctlPaymentPlan.MaxLength = 100;

            layout.CreateLabel("Are there sufficient funds to pay total amount owed Creditors in Part 3 of plan(debts not negotiated with creditors)?", 575);
            ctlSufficientFundsPart3 = layout.CreateCheckBox("Yes", 50);

            layout.CreateLabel("If no, what steps will be taken to obtain the funds?", 300);
            layout.y += 3;
            ctlPaymentPlanPart3 = layout.CreateRichTextBox(525, 35);
            ctlPaymentPlanPart3.MaxLength = 100;

           
            layout.CreateLabel("Afer the Debts and obligations are settled will there be any residual funds?", 525);
            ctlResidualFunds = layout.CreateCheckBox("Yes", 50);

            layout.CreateLabel("If yes, how will they be disbursed?", 300);
            layout.y += 3;
            ctlDisbursement = layout.CreateRichTextBox(525, 35);
            ctlDisbursement.MaxLength = 100;

            layout.CreateLabel("Name of treasurer as signed", 150, false);
            ctlTreasurerSignature = layout.CreateTextBox(null, 100, 100, false);
            ctlTreasurerSignature.ReadOnly = true;
            layout.x += 25;
            layout.CreateLabel("Date signed", 85, false);
            ctlDateSigned = layout.CreateDateTimePicker(null, 100, 100);

            layout.CloseGroup();
            layout.CloseColumn();

            ctlOK = this.CreateControlButton("OK", this.OnClickOK);

            layout.SyncWidths(ctlGpSummary, ctlGpDetails);

            PrepareControls_Set();
        }

        public void PrepareControls_Set()
        {
            ctlEndingBalance.Text = FormCompact.ctlEndingCash.Data.ToString();
            ctlEndingDate.Value = FormCompact.ctlEndPeriod.Value;
            ctlReceipts.Text = F8Desc.decReceiptTotal.ToString("c");
            ctlDisbursements.Text = F8Desc.decDisbursementTotal.ToString("c");
            ctlDebts.Text = F8Desc.decDebtTotal.ToString("c");
            ctlNumberOfCreditors.Text = F8Desc.intCreditorCount.ToString();
            ctlNumberOfCreditorsPartII.Text = F8Desc.intCreditorCountPart2.ToString();
            ctlCreditorsOwedInPartII.Text = F8Desc.decDebtPart2Total.ToString("c");
            ctlCreditorsPaidInPartII.Text = F8Desc.decPaymentPart2Total.ToString("c");
            ctlTreasurerSignature.Text = this.sqlcommittee.TreasurerName.Text;
            ctlDateSigned.Value = DateTime.Now;
            ctlLiquidatedAssets.Text = "$0.00";
            ctlTotalAssets.Text = FormCompact.ctlEndingCash.Data.ToString();
            ctlDebts.ReadOnly = true;
            ctlNumberOfCreditors.ReadOnly = true;
            ctlNumberOfCreditorsPartII.ReadOnly = true;
            ctlCreditorsOwedInPartII.ReadOnly = true;
            ctlCreditorsPaidInPartII.ReadOnly = true;
            ctlTotalAssets.ReadOnly = true;
            
        }

        public override void VerifyParameters()
        {
            if (this.F8Desc == null) { ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "F8Desc"); }
            if (this.FormCompact == null) { ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "formCompact"); }
        }
    }
}
