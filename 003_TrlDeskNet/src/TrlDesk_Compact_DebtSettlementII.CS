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

    public class TrlDesk_Compact_DebtSettlementII : TrlDesk_Panel_Process
    {               
        public TrlDesk_Compact_DebtSettlementII(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
        {
            this.sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            this.WindowId = 51617;
            this.WindowPreferenceVersion = 1;
            
        }       

        public ExtDesk_Button ctlOK;
        public ExtDesk_CheckBox ctlAmended;
        public ExtDesk_CheckBox ctlCompareCollection;
        public ExtDesk_CheckBox ctlCompareTerms;
        public ExtDesk_CheckBox ctlOtherCommittees;
        public ExtDesk_CheckBox ctlSufficientFunds;
        public ExtDesk_DateTimePicker ctlDateIncurred;
        public ExtDesk_DateTimePicker ctlSignatureDate;
        public ExtDesk_DateTimePicker ctlTerminationDate;
        ExtDesk_GroupBox ctlGpDebtNegotiation;
        ExtDesk_GroupBox ctlGpInvoice;
        public ExtDesk_RichTextBox ctlCollection;
        public ExtDesk_RichTextBox ctlCollectionDifferences;
        public ExtDesk_RichTextBox ctlDebtDetails;
        public ExtDesk_RichTextBox ctlPaymentPlan;
        public ExtDesk_RichTextBox ctlTermDifferences;
        public ExtDesk_TextBox ctlAmountOwed;
        public ExtDesk_TextBox ctlcity;
        public ExtDesk_TextBox ctlCreditorSignatureFirstName;
        public ExtDesk_TextBox ctlCreditorSignatureLastName;
        public ExtDesk_TextBox ctlCreditorSignatureMiddleName;
        public ExtDesk_TextBox ctlLiquidatedAssets;
        public ExtDesk_TextBox ctlName;
        public ExtDesk_TextBox ctlNameFirst;
        public ExtDesk_TextBox ctlNameLast;
        public ExtDesk_TextBox ctlNameMiddle;
        public ExtDesk_TextBox ctlNamePrefix;
        public ExtDesk_TextBox ctlNameSuffix;
        
        public ExtDesk_TextBox ctlstate;
        public ExtDesk_TextBox ctlStreet;
        public ExtDesk_TextBox ctlStreet2;
        public ExtDesk_TextBox ctlzip;
        public ExtDesk_DecimalBox ctlAmountOffered;

        private TrlCore_SqlTable_ZipCode sqlzipcode;
        public TrlCore_F8Desc F8Desc;       
               
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            

         if (ctlAmountOffered.Text == "")
            {
                MessageBox.Show("Amount Offered needs to be filled in");
                return DialogResult.Abort;
             }            
            else
            {
                return DialogResult.OK;
            }
        }            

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
        
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlGpInvoice = layout.OpenGroup();
            layout.OpenColumn();
            ctlName = layout.CreateTextBox("Creditor Name", 198, 100);
            ctlNameLast = layout.CreateTextBox("Name Last", 198, 100);
            ctlNameFirst = layout.CreateTextBox("Name First", 198, 100);
            ctlNameMiddle = layout.CreateTextBox("Name Middle", 198, 100);
            ctlNamePrefix = layout.CreateTextBox("Name Prefix", 198, 100);
            ctlNameSuffix = layout.CreateTextBox("Name Suffix", 198, 100);
            ctlStreet = layout.CreateTextBox("Street", 198, 100);
            ctlStreet2 = layout.CreateTextBox("", 198, 100);
            ctlcity = layout.CreateTextBox("City/State/Zip", 100, 68, false);
            ctlstate = layout.CreateTextBox(null, 30, 68, false);
            ctlzip = layout.CreateTextBox(null, 68, 68);           
            layout.CloseColumn();
            
            layout.x += 12;
            
            layout.OpenColumn();            
            ctlAmountOwed = layout.CreateTextBox("Amount Owed", 100, 100);
            ctlAmountOffered = layout.CreateDecimalBox("Amount Offered", 100, 100);            
            ctlDateIncurred = layout.CreateDateTimePicker("Date Incurred", 100, 100);
            layout.CloseColumn();           
            layout.CloseGroup();            
            
            layout.x += 5;
                                    

            ctlGpDebtNegotiation = layout.OpenGroup();
            
            layout.CreateLabel("Terms of the initial extension of credit and nature of the debt.", 350, true);
            layout.y += 3;
            ctlDebtDetails = layout.CreateRichTextBox(525, 35, true);
            ctlDebtDetails.MaxLength = 100;
            
            layout.CreateLabel("Efforts made by the committee to pay the debt", 350, true);
            layout.y += 3;
            ctlPaymentPlan = layout.CreateRichTextBox(525, 35, true);
            ctlPaymentPlan.MaxLength = 100;
            layout.CreateLabel("Steps taken by the creditor to collect the debt", 350, true);
            layout.y += 3;
            ctlCollection = layout.CreateRichTextBox(525, 35, true);
            ctlCollection.MaxLength = 100;
            
            layout.CreateLabel("Was the effort made by the creditor to collect the debt similar to other debt collection efforts against nonpolitical debtors?", 650, true);
            ctlCompareCollection = layout.CreateCheckBox("Yes", 50);

            layout.CreateLabel("If no, please explain", 300, true);
            layout.y += 3;
            ctlCollectionDifferences = layout.CreateRichTextBox(525, 35, true);
            ctlCollectionDifferences.MaxLength = 100;

            layout.CreateLabel("Are the terms of the debt settlement comparable to other settlements made by the creditor with other nonpolitical debtors?", 650, true);
            ctlCompareTerms = layout.CreateCheckBox("Yes", 50);

            layout.CreateLabel("If no, please explain", 300, true);
            layout.y += 3;
            ctlTermDifferences = layout.CreateRichTextBox(525, 35, true);
            ctlTermDifferences.MaxLength = 100;

            layout.CreateLabel("Name of creditor:", 170, true);
            ctlCreditorSignatureFirstName = layout.CreateTextBox("First", 90, 90, false);
            ctlCreditorSignatureMiddleName = layout.CreateTextBox("Middle", 50, 50, false);
            ctlCreditorSignatureLastName = layout.CreateTextBox("Last", 90, 90);

            layout.CreateLabel("Date signed", 170, false);
            ctlSignatureDate = layout.CreateDateTimePicker(null, 100, 100);
           
             layout.CloseGroup();        
           
            layout.SyncWidths(ctlGpInvoice, ctlGpDebtNegotiation);
            PrepareControls_Set();

        }
        
        public void PrepareControls_Set()
        {            
            ctlName.Text = F8Desc.strCompanyName;
            ctlNameLast.Text = F8Desc.strLastName;
            ctlNameFirst.Text = F8Desc.strFirstName;
            ctlStreet.Text = F8Desc.strStreet;
            ctlStreet2.Text = F8Desc.strStreet2;
            ctlcity.Text = F8Desc.strCity;
            ctlstate.Text = F8Desc.strState;
            ctlzip.Text = F8Desc.strZip;
            ctlAmountOwed.Text = F8Desc.decAmountOwed.ToString("c");
            ctlDateIncurred.Value = F8Desc.dtDateIncurred;
            ctlName.ReadOnly = true;
            ctlStreet.ReadOnly = true;
            ctlStreet2.ReadOnly = true;
            ctlcity.ReadOnly = true;
            ctlstate.ReadOnly = true;
            ctlzip.ReadOnly = true;
            ctlAmountOwed.ReadOnly = true;
            ctlDateIncurred.ReadOnly = true;
        }

        public override void VerifyParameters()
        {
            if (this.F8Desc == null) { ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "F8Desc"); }
        }
    }
}
