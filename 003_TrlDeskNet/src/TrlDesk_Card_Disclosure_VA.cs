using ExtCore;
using ExtDeskNet;
using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using TrlCore;
namespace TrlDeskNet
{
    /// <summary>
    /// The report form. Its fields hold the controls built in PrepareControls, the table objects
    /// taken from DiscData, and decimal totals that pass results from one schedule method to the
    /// next. Because the schedules talk to each other only through these fields, the order of calls
    /// in Create_XML_Report is part of the contract.
    /// </summary>
    public class TrlDesk_Card_Disclosure_VA : TrlDesk_Panel_Form
    {
        //Controls
        private ExtDeskNet.ExtDesk_LinkLabel ctlLinkLabel;
        /// <summary>
        /// SaveReport sets this label to "Report Passed" or "Report Failed". Create_XML_Report
        /// compares its text to the exact string "Report Failed" to decide whether to build the
        /// line-numbered XML, so changing the wording here breaks that check.
        /// </summary>
        private ExtDeskNet.ExtDesk_Label ctlPassFailLabel;
        /// <summary>
        /// Text of the Schedule G tab. Populate_ScheduleGTab appends to it with += and never clears
        /// it, so each run on the same form adds another block below the previous one.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlScheduleG;
        /// <summary>
        /// Text of the Schedule H tab. Like the Schedule G box, Populate_ScheduleHTab only appends
        /// to it.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlScheduleH;
        /// <summary>
        /// SaveReport fills this box with the full path of the saved file. OnClick_OpenInExcel
        /// reads it back as a path, so the box must hold nothing but that path.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlFileLocation;
        public ExtDeskNet.ExtDesk_TabControl ctltabControl;
        public ExtDeskNet.ExtDesk_WebBrowser ctlWebbrowser;
        /// <summary>
        /// Raw XML tab. It is written twice per run: SaveReport sets it from strFileToUpload, and
        /// Create_XML_Report then overwrites it with the writer's text.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlXMLFileOutput;
        /// <summary>
        /// Shows either the XML with each line prefixed by its number, or a short note when
        /// validation passed.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlXMLWithLineNumbers;
        /// <summary>
        /// Receives the text returned by XSD validation in SaveReport, where an empty result counts
        /// as a pass and is then replaced by a pass message.
        /// </summary>
        private ExtDeskNet.ExtDesk_RichTextBox ctlXSDNotes;
        private ExtDeskNet.ExtDesk_Button ctlOpenFileLocationButton { get; set; }
        private ExtDeskNet.ExtDesk_Button ctlOpenInExcel { get; set; }
        //Variables
        private decimal decAggregateAmount_Contribution_Cycle;
        /// <summary>
        /// Running per-payee cycle total kept by Find_Aggregate_ExpenditureAmount. It restarts at
        /// the current amount whenever the payee id changes.
        /// </summary>
        private decimal decAggregateAmount_Expenditure_Cycle { get; set; }
        /// <summary>
        /// Running per-payee total of expenditures dated on or after the period start.
        /// Summary_Totals_Exp_Expenditures compares it with the itemization threshold.
        /// </summary>
        private decimal decAggregateAmount_Expenditure_Period;
        /// <summary>
        /// Sum of amounts owed at period end. Schedule F adds invoice and loan balances into it.
        /// GetLoanReconciliation, called at the start of Schedule G, then zeroes it and refills it
        /// from loan balances alone, and that second value is what Schedules G and H show.
        /// </summary>
        private decimal decAggregateAmount_LoanBalance_Period;
        private decimal decAggregateAmount_LoanBalance_Period_Start;
        /// <summary>
        /// Cycle total of the contributions that pass every filter in
        /// Summary_Totals_Receipt_Contribution. It is only added to and is not zeroed by that
        /// method.
        /// </summary>
        private decimal decCycleTotalContrib;
        /// <summary>
        /// Cycle totals from Summary_Find_ContributionItemized: every counted contribution, then
        /// split into the itemized (INDi) and unitemized (INDun) parts against the fixed threshold
        /// used there.
        /// </summary>
        private decimal decCycleTotalContribIND { get; set; }
        private decimal decCycleTotalContribINDi { get; set; }
        private decimal decCycleTotalContribINDun { get; set; }
        private decimal decCycleTotalExpendituresItem { get; set; }
        private decimal decCycleTotalExpendituresNotItem { get; set; }
        private decimal decCycleTotalExpLoanPayment { get; set; }
        private decimal decCycleTotalExpRefunds { get; set; }
        private decimal decCycleTotalRLoans { get; set; }
        private decimal decCycleTotalRLoansCAN { get; set; }
        private decimal decCycleTotalRLoansOTH { get; set; }
        /// <summary>
        /// Principal still owed on the loan row currently loaded in sqlloan, computed by
        /// Find_Balance_Loan as amount minus PrincipalPaid.
        /// </summary>
        private decimal decLoanBalance;
        /// <summary>
        /// Principal paid on the current loan row, copied from PrincipalPaid by Find_Balance_Loan.
        /// </summary>
        private decimal decLoanPayments;
        /// <summary>
        /// Zeroed in Create_XML_Report_ScheduleE_Loans. Schedule G adds it into decTotal3 and
        /// passes it on to Populate_ScheduleGTab.
        /// </summary>
        private decimal decPeriodEndLoanBalance_Total;
        /// <summary>
        /// Zeroed at the start of Create_XML_Report_ScheduleE_LoanPayments.
        /// </summary>
        private decimal decPeriodLoanPaymentAccumulator { get; set; }
        /// <summary>
        /// Total of counted contributions whose deposit date falls on or after the period start.
        /// </summary>
        private decimal decPeriodTotal_Contrib;
        /// <summary>
        /// Period contribution totals split by itemization and by payment method: rows with method
        /// id 4 go to the nonmoney buckets, all others to the money buckets.
        /// </summary>
        private decimal decPeriodTotal_Contrib_money_INDi { get; set; }
        private decimal decPeriodTotal_Contrib_money_INDun { get; set; }
        private decimal decPeriodTotal_Contrib_nonmoney_INDi { get; set; }
        private decimal decPeriodTotal_Contrib_nonmoney_INDun { get; set; }
        private decimal decPeriodTotal_ContribIND { get; set; }
        private decimal decPeriodTotalExpendituresItem;
        /// <summary>
        /// Total of expenditures dated in the period whose payee's period aggregate stayed at or
        /// below the threshold. It is added to the itemized figure everywhere an expenditure total
        /// is shown.
        /// </summary>
        private decimal decPeriodTotalExpendituresNotItem;
        private decimal decPeriodTotalExpLoanPayment;
        private decimal decPeriodTotalExpRefunds;
        private decimal decPeriodTotalRLoans;
        private decimal decPeriodTotalRLoansCAN { get; set; }
        private decimal decPeriodTotalRLoansOTH { get; set; }
        /// <summary>
        /// Count of itemized Schedule A rows written in this run.
        /// </summary>
        private decimal decQtyScheduleA;
        /// <summary>
        /// Count of itemized Schedule B rows. Together with decTotalScheduleB it is only added to
        /// in the Schedule B method.
        /// </summary>
        private decimal decQtyScheduleB;
        private decimal decReportEndingBalance;
        /// <summary>
        /// Set by Populate_ScheduleGTab to Schedule B plus Schedule D plus unitemized in-kind.
        /// </summary>
        private decimal decSchedHLine28 { get; set; }
        private decimal decSchedHLine29 { get; set; }
        private decimal decSchedHLine18a;
        /// <summary>
        /// Amount of the itemized monetary contributions written to Schedule A.
        /// </summary>
        private decimal decTotalScheduleA;
        private decimal decTotalScheduleB;
        /// <summary>
        /// Count of in-period monetary contributions whose cycle aggregate did not exceed the
        /// itemized level, so they were tallied instead of written.
        /// </summary>
        private decimal decUnItemizedQtyScheduleA;
        private decimal decUnItemizedQtyScheduleB;
        private decimal decUnItemizedTotalScheduleA;
        /// <summary>
        /// Amount of unitemized in-kind contributions. It is added on the receipt side and
        /// subtracted on the payment side, so in-kind value does not change the cash balance.
        /// </summary>
        private decimal decUnItemizedTotalScheduleB;
        /// <summary>
        /// Data-state object built in Create_Reports. It carries the period and cycle dates and the
        /// tables that every schedule and summary method reads.
        /// </summary>
        private TrlDesk_Card_Disclosure_Data_State DiscData;
        private bool flgCashOutOfBalance;
        /// <summary>
        /// Set by Find_Balance_Loan when the principal paid in earlier periods equals the loan
        /// amount. Schedule F skips such loans.
        /// </summary>
        private bool flgPaidBeforePeriod;
        private TrlDesk_Card_Disclosure_Line lineRptSum { get; set; }
        /// <summary>
        /// Parameter form that supplies the report type, amendment details, dates, cash figures and
        /// large-contribution minimum. It is public and must be assigned before Create_Reports,
        /// which reads its date pickers right away.
        /// </summary>
        public TrlDesk_Compact_Disclosure_State_VA formVA;
        /// <summary>
        /// Progress window shared by the Summary_ methods. Each method creates a new one sized to
        /// its row count and closes it after its loop.
        /// </summary>
        private ExtDeskNet.ExtDesk_Compact_Progress frmProgress;
        /// <summary>
        /// Payee id of the previous expenditure row. Find_Aggregate_ExpenditureAmount restarts its
        /// totals when the next row's id differs.
        /// </summary>
        private int intLastPayeeID;
        /// <summary>
        /// Contact id of the previous contribution row, used the same way by
        /// Find_Aggregate_ContributionAmount.
        /// </summary>
        private int intLastVoterID;
        /// <summary>
        /// Set true in the constructor, so SaveReport writes a .xml file from the XML writer,
        /// validates it, and copies the XSD beside it.
        /// </summary>
        private bool isRunningXML;
        private TrlCore.TrlCore_SqlTable_Committee sqlcommittee { get; set; }
        private TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
        private TrlCore.TrlCore_SqlTable_ContributionRefund sqlcontributionrefund { get; set; }
        public TrlCore.TrlCore_SqlTable_Election sqlelection;
        private TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure;
        private TrlCore.TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
        private TrlCore.TrlCore_SqlTable_Loan sqlloan;
        private TrlCore.TrlCore_SqlTable_LoanGuarantee sqlloanguarantee { get; set; }
        private TrlCore.TrlCore_SqlTable_LoanPayment sqlloanpayment;
        private TrlCore.TrlCore_SqlTable_Receipt sqlreceipt;
        /// <summary>
        /// In-memory debt table. CreateVADebtsTable loads it, InsertDebt adds rows to it, and
        /// Schedule F writes it out in start-date order.
        /// </summary>
        private TrlCore.TrlCore_SqlTable_VirtualVADebts sqlvadebts;
        /// <summary>
        /// Messages about missing employer or occupation, appended by Schedule A for non-exempt
        /// contributors whose cycle aggregate is at least 100.
        /// </summary>
        private string strContributionErrorMessage = "";
        /// <summary>
        /// Folder recorded at the end of SaveReport and opened by OnClick_OpenFolder. Until a
        /// report has been saved, it holds no path.
        /// </summary>
        private string strFileFolderLocation;
        /// <summary>
        /// XML text of the finished run, assigned in Create_XML_Report after SaveReport.
        /// CreateXMLWithLineNumbers reads it, so it has to be assigned before that call.
        /// </summary>
        private string strFileToUpload = "";
        /// <summary>
        /// Printable, tab-separated copy of the report. The cover page and each schedule append to
        /// it, with marker lines between sections, and SaveReport hands the whole text to the print
        /// view. It is created once with the form and only appended to.
        /// </summary>
        private System.Text.StringBuilder strForReportHardCopy = new System.Text.StringBuilder();
        private string strLenderName { get; set; }
        private string strPayeeName { get; set; }
        private string strPDSfile { get; set; }
        private string strSchedHLine16 { get; set; }
        private string strSchedHLine18c { get; set; }
        private string strSchedHLine21 { get; set; }
        private string strSchedHLine22 { get; set; }
        private string strSchedHLine26 { get; set; }
        private string strValidationErrorMessage { get; set; } = "";
        private string strVoterName { get; set; }
        /// <summary>
        /// Numbered copy of the XML, built up by CreateXMLWithLineNumbers through string appends.
        /// </summary>
        private string strXMLWithLineNumbers;
        private string XMLFilePath { get; set; } = "";
        /// <summary>
        /// File writer reused by SaveReport for each file it writes, and closed after each one.
        /// </summary>
        private System.IO.TextWriter writer;
        /// <summary>
        /// XML writer created fresh in Create_XML_Report. Every schedule method writes into it, so
        /// it must exist before any of them is called.
        /// </summary>
        private TrlCore.TrlCore_XmlTextWriter xmlwritertrl;

        //CONSTRUCTOR
        public TrlDesk_Card_Disclosure_VA(TrlCore.TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {

            // Hard-copy line helper, created with the shared context like the per-schedule
            // helpers.
            lineRptSum = new TrlDesk_Card_Disclosure_Line(context);
            sqlcommittee = new TrlCore_SqlTable_Committee(context);
            // Election table that PrepareControls loads. Summary_Totals_Reciept_Loan later looks
            // up election names in it.
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            // Debt table object that Schedule F fills through CreateVADebtsTable and InsertDebt.
            sqlvadebts = new TrlCore.TrlCore_SqlTable_VirtualVADebts(context);

            // Identifies this window and its stored preferences to the base panel form.
            this.WindowId = 52008;
            this.WindowPreferenceVersion = 1;
            this.ShowToolStrip = true;

            // Selects XML output for SaveReport; the .TXT branches there run only when this is
            // false.
            isRunningXML = true;
        }

        //Methods 
        public string Create_Report(TrlDesk_Card_Disclosure_Data_State DiscData)
        {

            //State xml report
            Create_XML_Report(DiscData);

            // Always returns an empty string. Results reach the user through the controls and
            // saved files, not through this value.
            return "";
        }

        /// <summary>
        /// Entry point for one report run. It creates the data state from the global election's
        /// cycle start date and the two date pickers on formVA, lets it prepare its state-specific
        /// data, copies its tables into fields, and starts the XML build.
        /// </summary>
        public void Create_Reports()
        {

            string strErrorMessage = "";

            // The cycle start comes from the global election record. The period begin and end come
            // from formVA, so formVA must be set first.
            DiscData = new TrlDesk_Card_Disclosure_Data_State(this.context, context.global.sqlelection.CycleStartDate.Data, formVA.ctlBeginTime.Value,formVA.ctlEndTime.Value);

            // Called before any table reference is copied below, so the fields point at whatever
            // State_VA left in the data state.
            DiscData.State_VA();

            // The schedule methods read these fields rather than DiscData, so the fields must be
            // assigned before Create_Report runs.
            sqlcontribution = DiscData.sqlcontribution;
            sqlcontributionrefund = DiscData.sqlcontributionrefund;
            sqlexpenditure = DiscData.sqlexpenditure;
            sqlexpenditurerefund = DiscData.sqlexpenditurerefund;
            sqlreceipt = DiscData.sqlreceipt;
            sqlloan = DiscData.sqlloan;
            sqlloanguarantee = DiscData.sqlloanguarantee;
            sqlloanpayment = DiscData.sqlloanpayment;

            // The value is stored but not shown; Create_Report always returns an empty string.
            strErrorMessage = Create_Report(DiscData);
        }

        public void Create_XML_Report(TrlDesk_Card_Disclosure_Data_State DiscData)
        {
            //Calculate some stuff...
            Summary_GetTotals();
            
            // Root element name and report family. It is decided only from the radio buttons on
            // formVA.
            string strReportType;
            // Minimum amount for rows in a large-contribution report; it is passed only to
            // Schedules A and B.
            decimal decLargeContributionMinimum;
            try
            {
                // Parsed with the current culture. For example, "500.00" gives 500. Text such as
                // "abc" throws, is logged below, and leaves the minimum at 0, so every
                // contribution then passes the minimum test.
                decLargeContributionMinimum = decimal.Parse(formVA.ctlLargeContributionMinimum.Text);
            }
            catch (Exception ex)
            {
                ExtCore_Console.WriteLine(context, ex.ToString());
                // A fallback of zero means the large-contribution filter keeps every row.
                decLargeContributionMinimum = decimal.Parse("0.00");
            }

            strReportType = "Report";
            // The root element is named "FinalReport", "LargeContributionReport" or "Report". The
            // header's FilingType uses spaced wording instead.
            if (formVA.ctlReportType_Final.Checked) { strReportType = "FinalReport"; }
            else if (formVA.ctlReportType_LargeContribution.Checked) { strReportType = "LargeContributionReport"; }
            else { strReportType = "Report"; }


            // A new writer per run, so XML from a previous run on the same form is not carried
            // over.
            xmlwritertrl = new TrlCore_XmlTextWriter(context, true);
            // Namespace and schema-location attributes go on the root before any child element is
            // written.
            xmlwritertrl.WriteStartDocument();
            xmlwritertrl.WriteStartElement(strReportType, true);
            xmlwritertrl.WriteAttributeString("xsi:schemaLocation", "http://www.sbe.virginia.gov ContributionReport.xsd");
            xmlwritertrl.WriteAttributeString("xmlns", "http://www.sbe.virginia.gov");
            xmlwritertrl.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            if ((strReportType == "Report") || (strReportType == "FinalReport"))
            {
                // The header must come first inside the root element.
                Create_XML_Report_Header();

                // Section title line in the printable text, written before the cover block.
                strForReportHardCopy.Append("Cover Page\n");
                // The cover block reads the report type, amendment flag, dates and prior-report
                // figures directly from formVA.
                SaveReport_CoverPage();

                // Trace marks bracket each schedule so the time spent in each can be seen in the
                // console output.
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "A Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                strForReportHardCopy.Append("Schedule A Items\n");
                // When the schedule method returns zero, a marker line is added so the printable
                // text records that the schedule was empty.
                if (Create_XML_Report_ScheduleA_Contribs(0, false) == 0) { strForReportHardCopy.Append("0schedulea\n"); }
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "A End  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "B Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                strForReportHardCopy.Append("Schedule B Items\n");
                // Arguments 0 and false turn the large-contribution filter off for the regular
                // report.
                if (this.Create_XML_Report_ScheduleB_ContribsInKind(0, false) == 0) { strForReportHardCopy.Append("0scheduleb\n"); }
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "B End  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "C Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                strForReportHardCopy.Append("Schedule C Items\n");
                // Schedule C lists expenditure refunds and then other receipts.
                if (this.Create_XML_Report_ScheduleC_ExpenditureRefunds() == 0) { strForReportHardCopy.Append("0schedulec\n"); }
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "C End  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "D Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                strForReportHardCopy.Append("Schedule D Items\n");
                if (this.Create_XML_Report_ScheduleD_Expenditures() == 0) { strForReportHardCopy.Append("0scheduled\n"); }
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "D End  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "E Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                strForReportHardCopy.Append("Schedule E Items\n");
                // Writes loans received and then loan payments, all inside one ScheduleE element.
                if (this.Create_XML_Report_ScheduleE_Loans() == 0) { strForReportHardCopy.Append("0schedulee\n"); }
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "E End  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "F Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                strForReportHardCopy.Append("Schedule F Items\n");
                // Also fills decAggregateAmount_LoanBalance_Period, which Schedule G's loan
                // reconciliation resets and refills.
                if (Create_XML_Report_ScheduleF_Debts() == 0) { strForReportHardCopy.Append("0schedulef\n"); }
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "F End  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "G Start  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                // This order is required. G calls GetLoanReconciliation and sets decSchedHLine18a.
                // GetEndingCashBalance needs the A–D totals and sets decReportEndingBalance. H
                // reads both values.
                Create_XML_Report_ScheduleG_StatementOfFunds();
                GetEndingCashBalance();
                Create_XML_Report_ScheduleH_DisbReceiptsSummary();
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "G End  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                if (strReportType == "FinalReport") { Create_XML_Report_ScheduleI_SurplusFundsPaid(); }
            }

            // The large-contribution report has no cover page and no C, D, F, G or H schedules.
            if (strReportType == "LargeContributionReport")
            {
                Create_XML_Report_Header();
                // The minimum and the large flag make A and B skip rows below
                // decLargeContributionMinimum.
                Create_XML_Report_ScheduleA_Contribs(decLargeContributionMinimum, true);
                Create_XML_Report_ScheduleB_ContribsInKind(decLargeContributionMinimum, true);
                // Loans are listed in full, with no minimum applied.
                Create_XML_Report_ScheduleE_Loans();
            }

            // Closes the root element opened above, so every schedule must leave its own elements
            // balanced.
            xmlwritertrl.WriteEndElement(true);
            xmlwritertrl.WriteEndDocument();

            //SaveReport
            SaveReport();
            // Replaces the text that SaveReport put in the box, so the tab shows the XML just
            // written.
            ctlXMLFileOutput.Text = xmlwritertrl.UTF8ToText();
            // Must be assigned before CreateXMLWithLineNumbers, which reads this field.
            strFileToUpload = ctlXMLFileOutput.Text;

            // SaveReport has already set this label from the validation result, so the
            // line-numbered view is built only for a failed report.
            if (ctlPassFailLabel.Text == "Report Failed")
            {
                CreateXMLWithLineNumbers();
                ctlXMLWithLineNumbers.Text = strXMLWithLineNumbers;
            }
            else { ctlXMLWithLineNumbers.Text = "Report Passed. No line number version needed."; }

            if (flgCashOutOfBalance) { MessageBox.Show("Lines 19 and 29 are out of balance on Schedule H", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        } //End Create_XML_Report

        /// <summary>
        /// Writes the ReportHeader element: committee identity and address from the global
        /// committee master, filing and period dates, report type, final and amendment flags, and a
        /// few constant values. It always returns true.
        /// </summary>
        public bool Create_XML_Report_Header()
        {

            string strFinal = "false";
            string strReportType = "Report";

            // The FilingType text uses spaced names. IsFinalReport is "true" only when the final
            // option is checked.
            if (this.formVA.ctlReportType_Final.Checked) { strReportType = "Final Report"; strFinal = "true"; }
            else if (this.formVA.ctlReportType_LargeContribution.Checked) { strReportType = "Large Contribution Report"; }
            else { strReportType = "Report"; }

            string strAmendmentFlag = "false";

            // IsAmendment is written as the strings "true" or "false", not as a boolean.
            if (formVA.ctlAmendment.Checked) { strAmendmentFlag = "true"; }




            xmlwritertrl.WriteStartElement("ReportHeader", true);
            xmlwritertrl.WriteElementString("CommitteeCode", context.global.sqlcommitteeMaster.ElectronicFilingUserId.Text, true);
            xmlwritertrl.WriteElementString("CommitteeName", context.global.sqlcommitteeMaster.CommitteeName.Text, true);
            // The year of the period end date, written as four digits.
            xmlwritertrl.WriteElementString("ReportYear", DiscData.dtEndingPeriod.Year.ToString("####"), true);
            xmlwritertrl.WriteStartElement("Address", true);
            xmlwritertrl.WriteElementString("Line1", context.global.sqlcommitteeMaster.Address1.Text, true);
            xmlwritertrl.WriteElementString("Line2", context.global.sqlcommitteeMaster.Address2.Text, true);
            xmlwritertrl.WriteElementString("Line3", "");
            xmlwritertrl.WriteElementString("City", context.global.sqlcommitteeMaster.City.Text, true);
            xmlwritertrl.WriteElementString("State", context.global.sqlcommitteeMaster.State.Text, true);
            xmlwritertrl.WriteElementString("ZipCode", context.global.sqlcommitteeMaster.ZipCode.Text, true);
            xmlwritertrl.WriteEndElement(true);

            // The filing date comes from the system clock at run time, not from the report period.
            xmlwritertrl.WriteElementString("FilingDate", DateTime.Now.ToString(("yyyy-MM-dd")), true);
            // Both period dates use the yyyy-MM-dd form that the other XML dates in this file also
            // use.
            xmlwritertrl.WriteElementString("StartDate", DiscData.dtBeginPeriod.ToString(("yyyy-MM-dd")), true);
            xmlwritertrl.WriteElementString("EndDate", DiscData.dtEndingPeriod.ToString(("yyyy-MM-dd")), true);
            // Submitter phone and email are always written as empty elements.
            xmlwritertrl.WriteElementString("SubmitterPhone", "", true);
            xmlwritertrl.WriteElementString("SubmitterEmail", "", true);

            xmlwritertrl.WriteElementString("FilingType", strReportType, true);

            xmlwritertrl.WriteElementString("IsFinalReport", strFinal, true);

            xmlwritertrl.WriteElementString("IsAmendment", strAmendmentFlag, true);
            // AmendedReportNumber is written only for amendments, taken as typed in the amendment
            // count box on formVA.
            if (strAmendmentFlag == "true") { xmlwritertrl.WriteElementString("AmendedReportNumber", formVA.ctlAmendmentCount.Text, true); }

            xmlwritertrl.WriteElementString("NoActivity", "false", true);

            // These three elements always carry the constant text "0.00".
            xmlwritertrl.WriteElementString("BalanceLastReportingPeriod", "0.00", true);
            xmlwritertrl.WriteElementString("ElectionCycle", "0.00", true);
            xmlwritertrl.WriteElementString("OfficeSought", "0.00", true);
            // District comes from the committee master's local jurisdiction district field.
            xmlwritertrl.WriteElementString("District", context.global.sqlcommitteeMaster.JurisdictionLocalDistrict.Text, true);

            xmlwritertrl.WriteEndElement(true);




            return true;
        }

        /// <summary>
        /// Writes Schedule A, the itemized monetary contributions dated on or after the period
        /// start. Rows whose contributor's cycle aggregate does not exceed the committee's itemized
        /// level are only counted and summed as unitemized. For a large-contribution report, rows
        /// below decMinimum are skipped first. Each written row also goes to the hard copy, and the
        /// run totals are left in fields for Schedule G.
        /// </summary>
        public decimal Create_XML_Report_ScheduleA_Contribs(decimal decMinimum, bool flgLargeContributionReport)
        {
            string strDate;
            decimal decContribsItemizedLevel = 0;
            // The itemization cutoff comes from the committee master. An aggregate strictly above
            // it is itemized; equal to it is not.
            decContribsItemizedLevel = context.global.sqlcommitteeMaster.FECContributionItemizedLevel.Data;
            // Resets the Schedule A tallies so they reflect only this run.
            decAggregateAmount_Contribution_Cycle = 0;
            decimal decCountScheduleA = 0;
            decUnItemizedTotalScheduleA = 0;
            decUnItemizedQtyScheduleA = 0;
            decTotalScheduleA = 0;
            decQtyScheduleA = 0;
            // A shortcut to the contact attached to sqlcontribution. It shows whichever row
            // GetData last loaded, so it must be read only after GetData(i).
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;
            TrlDesk_Card_Disclosure_Line lineSchedA = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedA.flgVirginia = true;

            string strContributorName = "";
            bool flgSchedA = false;
            //Find if we are doing any work for SCHED A...
            flgSchedA = false;
            // Presence check: looks for any monetary contribution dated on or after the period
            // start. Without one, an empty ScheduleA element is written and nothing is tallied.
            for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
            {
                sqlcontribution.GetData(i);
                if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary) { continue; }
                if (sqlcontribution.ContributionDate.Data.Date >= DiscData.dtBeginPeriod)
                {
                    flgSchedA = true;
                    break;
                }
            }
            //
            if (flgSchedA == false)
            {
                // An empty ScheduleA element is still written, so the schedule is present in the
                // XML even when it has no rows.
                xmlwritertrl.WriteStartElement("ScheduleA", true);
                xmlwritertrl.WriteEndElement(true);
                return decCountScheduleA;
            }

            //Check for emptiness...
            if (sqlcontribution.dtable.Rows.Count < 1) { return decCountScheduleA; }
            else //Not Empty
            {
                xmlwritertrl.WriteStartElement("ScheduleA", true);
                // Main pass. Each row goes through the large-report minimum, the in-kind
                // exclusion, the period-start test, and the aggregate test, in that order.
                for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
                {

                    sqlcontribution.GetData(i);

                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "contribid  " + sqlcontribution.ContributionId.Data.ToString(), ExtCore.ExtCore_Debug.GetSourceLoc());

                    // In a large-contribution report, rows below the minimum are dropped before
                    // any other test. They are not counted as unitemized either.
                    if (flgLargeContributionReport)
                    {
                        if (sqlcontribution.Amount.Data < decMinimum)
                        {
                            continue;
                        }
                    }

                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "after large report check  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                    bool flgExempt = false;
                    // Contributor types 1, 5 and 6 are subject to the employer and occupation
                    // check further down; every other type is exempt from it. This set differs
                    // from GetContributorType, which also treats type 9 as individual.
                    switch (sqlcontribution.sqlvoter.ContributorTypeId.Data)
                    {
                        case 1:
                        case 5:
                        case 6:
                            {
                                flgExempt = false;
                                break;
                            }
                        default:
                            {
                                flgExempt = true;
                                break;
                            }
                    }


                    //Exclude the inkinds...
                    if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary) { continue; }
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "after inkind checkk  ", ExtCore.ExtCore_Debug.GetSourceLoc());


                    //Important, do not enter Schedule A items that were entered before the period start date, these are for a different report, not this one
                    if (sqlcontribution.ContributionDate.Data.Date < DiscData.dtBeginPeriod) { continue; }
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "after check if current trx in the current reporting period ", ExtCore.ExtCore_Debug.GetSourceLoc());

                    // ********
                    // Itemized contributions are those whose cycle aggregate exceeds the committee's itemized level.
                    // All others are considered "unitemized".
                    // ********


                    //Calculate Aggregate for this Contribution
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "before aggregate calc  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                    // Sets decAggregateAmount_Contribution_Cycle to the contact's total from cycle
                    // start through this row's date. Example with an itemized level of 100: 60
                    // given earlier plus 50 now gives 110, which is above 100, so the row is
                    // itemized with TotalToDate 110. With only 40 given earlier, the total is 90,
                    // and the row is tallied as unitemized.
                    Find_Aggregate_ContributionAmount_Ver2(sqlcontribution.ContactId.Data, sqlcontribution.ContributionDate.Data);
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "after aggregate calc  ", ExtCore.ExtCore_Debug.GetSourceLoc());

                    //if aggregate is not above the itemized level...
                    if (decAggregateAmount_Contribution_Cycle > decContribsItemizedLevel)
                    {
                        //leave it and continue

                    }
                    else
                    {
                        //We have an unitmeized contribution, because the aggregate is not above the itemized level.
                        decUnItemizedTotalScheduleA += sqlcontribution.Amount.Data;
                        decUnItemizedQtyScheduleA += 1;
                        continue;
                    }

                    //Produce Schedule A - itemized
                    xmlwritertrl.WriteStartElement("LiA", true);
                    xmlwritertrl.WriteStartElement("Contributor", true);

                    // Individuals get first, middle and last name elements. Other contributors get
                    // a single LastName element.
                    bool flgIndi = GetContributorType();
                    if (flgIndi) { xmlwritertrl.WriteAttributeString("IsIndividual", "true"); }
                    else { xmlwritertrl.WriteAttributeString("IsIndividual", "false"); }

                    // A refunded amount is taken off the to-date total before that total is
                    // written to TotalToDate and to the hard copy.
                    if (sqlcontribution.Refunded.Data > 0) { decAggregateAmount_Contribution_Cycle -= sqlcontribution.Refunded.Data; }

                    if (flgIndi)
                    {
                        xmlwritertrl.WriteElementString("FirstName", sqlvoter.FirstName.Text, true);
                        xmlwritertrl.WriteElementString("MiddleName", sqlvoter.MiddleName.Text, true);
                        xmlwritertrl.WriteElementString("LastName", sqlvoter.LastName.Text, true);
                    }
                    else
                    {
                        xmlwritertrl.WriteElementString("LastName", sqlvoter.FirstName.Text, true);
                    }

                    xmlwritertrl.WriteStartElement("Address", true);
                    xmlwritertrl.WriteElementString("Line1", sqlvoter.sqladdressDefaultDisplay.Street.Text, true);
                    // Line2 is written only when the second street line is not empty. Line1, City
                    // and ZipCode are always written.
                    if (sqlvoter.sqladdressDefaultDisplay.Street2.Text != "")
                    {
                        xmlwritertrl.WriteElementString("Line2", sqlvoter.sqladdressDefaultDisplay.Street2.Text, true);
                    }
                    xmlwritertrl.WriteElementString("City", sqlvoter.sqladdressDefaultDisplay.City.Text, true);
                    // A stored "N/" is widened to "N/A", and an empty state is written as "N/A",
                    // so State is never empty in Schedule A.
                    if (sqlvoter.sqladdressDefaultDisplay.State.Text != "")
                    {
                        string sqlvoterLocalState;
                        sqlvoterLocalState = sqlvoter.sqladdressDefaultDisplay.State.Text;
                        if (sqlvoterLocalState == "N/") { sqlvoterLocalState = "N/A"; }
                        xmlwritertrl.WriteElementString("State", sqlvoterLocalState, true);
                    }
                    else
                    {
                        xmlwritertrl.WriteElementString("State", "N/A", true);
                    }

                    xmlwritertrl.WriteElementString("ZipCode", sqlvoter.sqladdressDefaultDisplay.ZipCode.Text, true);
                    xmlwritertrl.WriteEndElement(true);

                    xmlwritertrl.WriteElementString("NameOfEmployer", sqlvoter.Employer.Text, true);
                    xmlwritertrl.WriteElementString("OccupationOrTypeOfBusiness", sqlvoter.Occupation.Text, true);

                    // strDate is reused here to hold the work address as "City, ST" for the
                    // employment element.
                    strDate = sqlvoter.sqladdressWork.City.Text + ", " + sqlvoter.sqladdressWork.State.Text;
                    xmlwritertrl.WriteElementString("PrimaryCityAndStateOfEmploymentOrBusiness", strDate, true);
                    strDate = "";
                    xmlwritertrl.WriteEndElement(true);

                    // TransactionDate is the contribution date, not the deposit date that the
                    // summary totals use.
                    xmlwritertrl.WriteElementString("TransactionDate", sqlcontribution.ContributionDate.Data.ToString("yyyy-MM-dd"), true);

                    xmlwritertrl.WriteElementString("Amount", sqlcontribution.Amount.Data.ToString("F"), true);
                    // TotalToDate is the refund-adjusted cycle aggregate for this contributor.
                    xmlwritertrl.WriteElementString("TotalToDate", decAggregateAmount_Contribution_Cycle.ToString("F"), true);

                    //Build a name to be placed in the report (hardcopy) that should look like the other entities names
                    strContributorName = sqlvoter.LastName.Text + " " + sqlvoter.FirstName.Text;

                    //Build Forwart Late Report hardcopy...
                    strForReportHardCopy.Append(strContributorName.Trim());
                    // Hard-copy layout for each row: name, employer, date, amount and to-date
                    // total on one tab-separated line; then street and occupation; then city,
                    // state and zip with the work city and state; then a blank line.
                    strForReportHardCopy.Append("\t");
                    strForReportHardCopy.Append(sqlvoter.Employer.Text + "\t");
                    strForReportHardCopy.Append(sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + "\t");
                    strForReportHardCopy.Append(sqlcontribution.Amount.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\t");
                    strForReportHardCopy.Append(decAggregateAmount_Contribution_Cycle.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n");
                    strForReportHardCopy.Append(sqlvoter.sqladdressDefaultDisplay.Street.Text + " " + sqlvoter.sqladdressDefaultDisplay.Street2.Text + "\t");
                    strForReportHardCopy.Append(sqlvoter.Occupation.Text + "\n");
                    strForReportHardCopy.Append(sqlvoter.sqladdressDefaultDisplay.City.Text + " " + sqlvoter.sqladdressDefaultDisplay.State.Text + " " + sqlvoter.sqladdressDefaultDisplay.ZipCode.Text + "\t");
                    strForReportHardCopy.Append(sqlvoter.sqladdressWork.City.Text + " " + sqlvoter.sqladdressWork.State.Text + "\n");
                    strForReportHardCopy.Append("\n");


                    decTotalScheduleA += sqlcontribution.Amount.Data;
                    decQtyScheduleA += 1;

                    if (flgExempt == false)
                    {
                        // The employer and occupation requirement applies once the cycle aggregate
                        // is 100 or more. For example, 99.99 is not checked and 100.00 is.
                        if (decAggregateAmount_Contribution_Cycle >= 100)
                        {
                            if (sqlvoter.Employer.Text == "")
                            {
                                strContributionErrorMessage = strContributionErrorMessage + "Missing required Employer for:" + sqlvoter.Employer.Text + "\n";
                            }
                            // The occupation test uses the state occupation code, not the
                            // free-text occupation that was written to the XML.
                            if (sqlvoter.sqlstateoccupationtype.OccupationCode.Text == "")
                            {
                                strContributionErrorMessage = strContributionErrorMessage + "Missing required Occupation Code for: " + sqlcontribution.sqlvoter.GetDescription() + "\n";
                            }
                        }
                    }

                    // The next row's aggregate is recomputed by
                    // Find_Aggregate_ContributionAmount_Ver2, so this adjustment does not carry
                    // into later rows.
                    if (sqlcontribution.Refunded.Data > 0)
                    {
                        decAggregateAmount_Contribution_Cycle -= sqlcontribution.Refunded.Data;
                    }

                    // Closes LiA. Contributor was closed earlier, after the employment element.
                    xmlwritertrl.WriteEndElement(true);

                } //End for

                decCountScheduleA = decCountScheduleA + 1;

                // Closes ScheduleA after all rows, whether or not any itemized row was written.
                xmlwritertrl.WriteEndElement(true);
                if (decCountScheduleA < 1) { return decCountScheduleA; }

                // The hard-copy total covers itemized rows only.
                strForReportHardCopy.Append("Total Schedule A\t" + decTotalScheduleA.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n\n");



                return decCountScheduleA;

            } //End if we have data
        } //End Create_XML_Report_ScheduleA_Contribs

        /// <summary>
        /// Writes Schedule B, the itemized in-kind (non-monetary) contributions dated on or after
        /// the period start, with the same itemization and large-report rules as Schedule A. It
        /// adds a valuation basis taken from the item description. Unitemized in-kind rows are
        /// counted and summed for Schedule G.
        /// </summary>
        public decimal Create_XML_Report_ScheduleB_ContribsInKind(decimal decMinimum, bool flgLargeContributionReport)
        {

            string strContributorName = "";
            string strDate = "";
            bool flgIndi;
            decimal decContribsItemizedLevel = 0;

            strDate = "";
            // Clears the aggregate and the unitemized in-kind tallies for this run.
            decAggregateAmount_Contribution_Cycle = 0;
            decUnItemizedQtyScheduleB = 0;
            decUnItemizedTotalScheduleB = 0;
            decContribsItemizedLevel = context.global.sqlcommitteeMaster.FECContributionItemizedLevel.Data;

            decimal decCountScheduleB = 0;
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;
            TrlDesk_Card_Disclosure_Line lineSchedB = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedB.flgVirginia = true;
            //Find if we are doing any work for SCHED B...  Pretty much need a trx, that is current, and in kind to merit an output into a schedb.
            //This will avoid empty records being spit out.
            bool flgSchedB = false;
            // Presence check: finds any in-kind contribution dated on or after the period start;
            // otherwise an empty ScheduleB element is written and the method returns 0.
            for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
            {
                sqlcontribution.GetData(i);
                if (sqlcontribution.ContributionDate.Data.Date < DiscData.dtBeginPeriod) { continue; }
                if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary)
                {
                    flgSchedB = true;
                    break;
                }
            }
            //
            if (flgSchedB == false)
            {
                // The empty element keeps ScheduleB present in the XML even when there are no
                // rows.
                xmlwritertrl.WriteStartElement("ScheduleB", true);
                xmlwritertrl.WriteEndElement(true);
                return decCountScheduleB;
            }


            //Not Empty
            xmlwritertrl.WriteStartElement("ScheduleB", true);
            // Main pass over every contribution row. Monetary rows are rejected only after the
            // aggregate call below.
            for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
            {
                strContributorName = "";
                sqlcontribution.GetData(i);
                // In a large-contribution report, rows below the minimum are skipped before any
                // other test.
                if (flgLargeContributionReport)
                {
                    if (sqlcontribution.Amount.Data < decMinimum)
                    {
                        continue;
                    }
                }

                //Important, do not enter Schedule B items that were entered before the period start date, these are for a different report, not this one
                if (DiscData.sqlcontribution.ContributionDate.Data.Date < DiscData.dtBeginPeriod) { continue; }

                //Okay its current, now figure out if we need it in schedule B output or schedule A(unitemized, aggrgage for cycle < level in commitee master setting)
                flgIndi = GetContributorType();

                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "Call to aggregate from Schedule B InKind  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                // The aggregate query has no payment-method filter, so the contact's monetary and
                // in-kind gifts both count toward the in-kind itemization test. For example, 80 in
                // cash plus 40 in kind against a level of 100 gives 120, so the in-kind row is
                // itemized.
                Find_Aggregate_ContributionAmount_Ver2(sqlcontribution.ContactId.Data, sqlcontribution.ContributionDate.Data);

                // Only non-monetary rows continue past this point.
                if (sqlcontribution.PaymentMethodId.Data != (int)TrlCore_Enum_PaymentMethod.NonMonetary) { continue; }

                strContributorName = sqlcontribution.NonMonetaryDescription.Text;

                // An aggregate strictly above the committee level is itemized; anything at or
                // below it is tallied into the unitemized in-kind figures and not written.
                if (decAggregateAmount_Contribution_Cycle > decContribsItemizedLevel)
                {
                }
                else
                {
                    //We have an inkind Unitemized contribution...

                    decUnItemizedQtyScheduleB += 1;
                    decUnItemizedTotalScheduleB += sqlcontribution.Amount.Data;

                    continue;
                }

                //building xml element for Schedule B
                xmlwritertrl.WriteStartElement("LiB", true);
                xmlwritertrl.WriteStartElement("Contributor", true);

                flgIndi = GetContributorType();
                if (flgIndi)
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "true");

                    xmlwritertrl.WriteElementString("FirstName", sqlvoter.FirstName.Text, true);
                    xmlwritertrl.WriteElementString("MiddleName", sqlvoter.MiddleName.Text, true);
                    xmlwritertrl.WriteElementString("LastName", sqlvoter.LastName.Text, true);

                }
                else
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                    xmlwritertrl.WriteElementString("LastName", sqlvoter.FirstName.Text, true);
                }

                xmlwritertrl.WriteStartElement("Address", true);
                xmlwritertrl.WriteElementString("Line1", sqlvoter.sqladdressDefaultDisplay.Street.Text, true);
                xmlwritertrl.WriteElementString("Line2", sqlvoter.sqladdressDefaultDisplay.Street2.Text, true);
                // Line3 is written only when the third street line has text.
                if (sqlvoter.sqladdressDefaultDisplay.Street3.Text != "") xmlwritertrl.WriteElementString("Line3", sqlvoter.sqladdressDefaultDisplay.Street3.Text, true);
                xmlwritertrl.WriteElementString("City", sqlvoter.sqladdressDefaultDisplay.City.Text, true);
                // A stored "N/" is widened to "N/A". Unlike Schedule A, an empty state is written
                // as it is.
                string sqlvoterLocalState = sqlvoter.sqladdressDefaultDisplay.State.Text;
                if (sqlvoterLocalState == "N/") { sqlvoterLocalState = "N/A"; }
                xmlwritertrl.WriteElementString("State", sqlvoterLocalState, true);
                xmlwritertrl.WriteElementString("ZipCode", sqlvoter.sqladdressDefaultDisplay.ZipCode.Text, true);
                xmlwritertrl.WriteEndElement(true);

                xmlwritertrl.WriteElementString("NameOfEmployer", sqlvoter.Employer.Text, true);
                xmlwritertrl.WriteElementString("OccupationOrTypeOfBusiness", sqlvoter.Occupation.Text, true);

                strDate = sqlvoter.sqladdressWork.City.Text + ", " + sqlvoter.sqladdressWork.State.Text;
                xmlwritertrl.WriteElementString("PrimaryCityAndStateOfEmploymentOrBusiness", strDate, true);
                strDate = "";
                xmlwritertrl.WriteEndElement(true);

                xmlwritertrl.WriteElementString("TransactionDate", sqlcontribution.ContributionDate.Data.ToString("yyyy-MM-dd"), true);

                xmlwritertrl.WriteElementString("Amount", sqlcontribution.Amount.Data.ToString("F"), true);
                xmlwritertrl.WriteElementString("TotalToDate", decAggregateAmount_Contribution_Cycle.ToString("F"), true);

                string strValueBasis;
                strValueBasis = "actual";
                strValueBasis = sqlcontribution.NonMonetaryDescription.Text.ToLower();
                // The basis is chosen by searching the lowercased description for "actual". For
                // example, "Printing at actual cost" gives "Actual Cost", and "Donated office
                // chairs" gives "Fair Market Value".
                if (strValueBasis.IndexOf("actual") > -1)
                {
                    xmlwritertrl.WriteElementString("ValuationBasis", "Actual Cost", true);
                }
                else
                {
                    xmlwritertrl.WriteElementString("ValuationBasis", "Fair Market Value", true);
                }

                // The full description also goes out as ProductOrService.
                xmlwritertrl.WriteElementString("ProductOrService", sqlcontribution.NonMonetaryDescription.Text, true);

                // Hard-copy layout: name, employer, date, amount, to-date total and street on the
                // first line; city, state, zip and occupation on the next; the item description
                // below that.
                strContributorName = sqlvoter.LastName.Text + " " + sqlvoter.FirstName.Text;

                strForReportHardCopy.Append(strContributorName.Trim());
                strForReportHardCopy.Append("\t");
                strForReportHardCopy.Append(sqlvoter.Employer.Text + "\t");
                strForReportHardCopy.Append(sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + "\t");
                strForReportHardCopy.Append(sqlcontribution.Amount.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\t");
                strForReportHardCopy.Append(decAggregateAmount_Contribution_Cycle.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\t");
                strForReportHardCopy.Append(sqlvoter.sqladdressDefaultDisplay.Street.Text + " " + sqlvoter.sqladdressDefaultDisplay.Street2.Text + "\n");
                strForReportHardCopy.Append(sqlvoter.sqladdressDefaultDisplay.City.Text + " " + sqlvoter.sqladdressDefaultDisplay.State.Text + " " + sqlvoter.sqladdressDefaultDisplay.ZipCode.Text + "\t");
                strForReportHardCopy.Append(sqlvoter.Occupation.Text + "\n");
                strForReportHardCopy.Append(sqlcontribution.NonMonetaryDescription.Text + "\n");
                strForReportHardCopy.Append("\n");




                // Running totals of itemized in-kind rows, read by Schedule G and
                // GetEndingCashBalance.
                decTotalScheduleB += sqlcontribution.Amount.Data;
                decQtyScheduleB += 1;

                // The return value counts written LiB rows, so the caller's zero check reflects
                // real itemized output.
                decCountScheduleB = decCountScheduleB + 1;


                xmlwritertrl.WriteEndElement(true);



            } //End for


            // Closes ScheduleB after all LiB rows.
            xmlwritertrl.WriteEndElement(true);

            // Adds the itemized in-kind total to the hard copy.
            strForReportHardCopy.Append("Total Schedule B\t" + decTotalScheduleB.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n\n");



            return decCountScheduleB;

        } //End Create_XML_Report_ScheduleB_ContribsInKind

        /// <summary>
        /// Writes Schedule C: first each expenditure refund, then each other receipt, dated on or
        /// after the period start. The payer is shown as an individual or an organisation. The hard
        /// copy gets a matching entry and the period total from the summary step.
        /// </summary>
        public decimal Create_XML_Report_ScheduleC_ExpenditureRefunds()
        {

            string strRecipientName = "";
            // A per-call helper flagged for this state, like the other schedules' helpers.
            TrlDesk_Card_Disclosure_Line lineSchedC = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedC.flgVirginia = true;
            decimal decCountSchedC = 0;

            bool hadInputForSchedC = false;
            // Presence check over expenditure refunds only. This test compares the full DateTime
            // with the period start, not just the date part as Schedule A does.
            for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
            {
                sqlexpenditurerefund.GetData(i);
                if (sqlexpenditurerefund.Date.Data < DiscData.dtBeginPeriod) { continue; }
                hadInputForSchedC = true;
                break;
            }
            if (hadInputForSchedC == false)
            {
                // An empty ScheduleC element is written before returning.
                xmlwritertrl.WriteStartElement("ScheduleC", true);
                xmlwritertrl.WriteEndElement(true);
                return decCountSchedC;
            }


            xmlwritertrl.WriteStartElement("ScheduleC", true);
            for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
            {

                sqlexpenditurerefund.GetData(i);
                //Important, do not enter Schedule C items that were entered before the period start date, these are for a different report, not this one
                if (sqlexpenditurerefund.Date.Data < DiscData.dtBeginPeriod) { continue; }

                // Each refund becomes an LiC with a Payer element holding the name, an address and
                // the IsIndividual attribute.
                xmlwritertrl.WriteStartElement("LiC", true);
                xmlwritertrl.WriteStartElement("Payer", true);
                // Any argument other than "expenditure" makes IsPayerIndividual test the refund
                // payee's entity type code against "IND".
                if (IsPayerIndividual("notExpenditure"))
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "true");
                    xmlwritertrl.WriteElementString("FirstName", sqlexpenditurerefund.sqlPayee.FirstName.Text, true);
                    xmlwritertrl.WriteElementString("MiddleName", "", true);
                    xmlwritertrl.WriteElementString("LastName", sqlexpenditurerefund.sqlPayee.LastName.Text, true);
                }
                else
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                    xmlwritertrl.WriteElementString("LastName", sqlexpenditurerefund.sqlPayee.CompanyName.Text, true);
                }

                xmlwritertrl.WriteStartElement("Address", true);
                xmlwritertrl.WriteElementString("Line1", sqlexpenditurerefund.sqlPayee.Street.Text, true);
                xmlwritertrl.WriteElementString("Line2", sqlexpenditurerefund.sqlPayee.Street2.Text, true);
                xmlwritertrl.WriteElementString("City", sqlexpenditurerefund.sqlPayee.City.Text, true);
                // A stored "N/" is widened to "N/A". The same adjusted value is reused in the
                // hard-copy address line.
                string strState = sqlexpenditurerefund.sqlPayee.State.Text;
                if (strState == "N/") { strState = "N/A"; }
                xmlwritertrl.WriteElementString("State", strState, true);
                xmlwritertrl.WriteElementString("ZipCode", sqlexpenditurerefund.sqlPayee.ZipCode.Text, true);
                xmlwritertrl.WriteEndElement(true);
                xmlwritertrl.WriteEndElement(true);

                xmlwritertrl.WriteElementString("TransactionDate", sqlexpenditurerefund.Date.Data.ToString("yyyy-MM-dd"), true);

                xmlwritertrl.WriteElementString("Amount", sqlexpenditurerefund.Amount.Data.ToString("F"), true);
                // ReceiptType is filled from the refund's free-text description.
                xmlwritertrl.WriteElementString("ReceiptType", sqlexpenditurerefund.Description.Text, true);

                xmlwritertrl.WriteEndElement(true);

                //Create a Name for the EXP-RFNDs that looks like other entities in the report...

                strRecipientName = sqlexpenditurerefund.sqlPayee.CompanyName.Text + " " + sqlexpenditurerefund.sqlPayee.FirstName.Text + " " +
                                    sqlexpenditurerefund.sqlPayee.LastName.Text;

                // The hard-copy name joins company, first and last name; the trim removes the
                // blanks left by empty parts.
                strForReportHardCopy.Append(strRecipientName.Trim());
                strForReportHardCopy.Append("\t\t");
                strForReportHardCopy.Append(sqlexpenditurerefund.Date.Data.ToString("MM/dd/yyyy") + "\t");
                strForReportHardCopy.Append(sqlexpenditurerefund.Amount.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n");
                strForReportHardCopy.Append(sqlexpenditurerefund.sqlPayee.Street.Text + " " + sqlexpenditurerefund.sqlPayee.Street2.Text + "\t");
                strForReportHardCopy.Append(sqlexpenditurerefund.Description.Text + "\n");
                strForReportHardCopy.Append(sqlexpenditurerefund.sqlPayee.City.Text + " " + strState + " " + sqlexpenditurerefund.sqlPayee.ZipCode.Text + "\t");
                strForReportHardCopy.Append("\n");
            } //End for Expenditure Refunds.

            //Grab the receipts table that contains bank interest and put this on schedule c. as well.
            for (int i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
            {

                // Receipts use the same period-start test as refunds and are written in the same
                // LiC shape.
                sqlreceipt.GetData(i);
                //Important, do not enter Schedule C items that were entered before the period start date, these are for a different report, not this one
                if (sqlreceipt.Date.Data < DiscData.dtBeginPeriod) { continue; }

                xmlwritertrl.WriteStartElement("LiC", true);
                xmlwritertrl.WriteStartElement("Payer", true);
                if (IsPayerIndividual("notExpenditure"))
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "true");
                    xmlwritertrl.WriteElementString("FirstName", sqlreceipt.sqlpayer.FirstName.Text, true);
                    xmlwritertrl.WriteElementString("MiddleName", "", true);
                    xmlwritertrl.WriteElementString("LastName", sqlreceipt.sqlpayer.LastName.Text, true);
                }
                else
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                    xmlwritertrl.WriteElementString("LastName", sqlreceipt.sqlpayer.CompanyName.Text, true);
                }

                xmlwritertrl.WriteStartElement("Address", true);
                xmlwritertrl.WriteElementString("Line1", sqlreceipt.sqlpayer.Street.Text, true);
                xmlwritertrl.WriteElementString("Line2", sqlreceipt.sqlpayer.Street2.Text, true);
                xmlwritertrl.WriteElementString("City", sqlreceipt.sqlpayer.City.Text, true);
                string strState = sqlreceipt.sqlpayer.State.Text;
                if (strState == "N/") { strState = "N/A"; }
                xmlwritertrl.WriteElementString("State", strState, true);
                xmlwritertrl.WriteElementString("ZipCode", sqlreceipt.sqlpayer.ZipCode.Text, true);
                xmlwritertrl.WriteEndElement(true);
                xmlwritertrl.WriteEndElement(true);

                xmlwritertrl.WriteElementString("TransactionDate", sqlreceipt.Date.Data.ToString("yyyy-MM-dd"), true);

                xmlwritertrl.WriteElementString("Amount", sqlreceipt.Amount.Data.ToString("F"), true);
                xmlwritertrl.WriteElementString("ReceiptType", sqlreceipt.Description.Text, true);


                // The count increases only for receipt rows.
                decCountSchedC = decCountSchedC + 1;

                xmlwritertrl.WriteEndElement(true);

                //Crest a full Name for Bank/Receipt Account that looks like other entities in the report...

                strRecipientName = sqlreceipt.sqlpayer.CompanyName.Text + " " + sqlreceipt.sqlpayer.FirstName.Text + " " +
                                    sqlreceipt.sqlpayer.LastName.Text;

                strForReportHardCopy.Append(strRecipientName.Trim());
                strForReportHardCopy.Append("\t\t");
                strForReportHardCopy.Append(sqlreceipt.Date.Data.ToString("MM/dd/yyyy") + "\t");
                strForReportHardCopy.Append(sqlreceipt.Amount.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n");
                strForReportHardCopy.Append(sqlreceipt.sqlpayer.Street.Text + " " + sqlreceipt.sqlpayer.Street2.Text + "\t");
                strForReportHardCopy.Append(sqlreceipt.Description.Text + "\n");
                strForReportHardCopy.Append(sqlreceipt.sqlpayer.City.Text + " " + strState + " " + sqlreceipt.sqlpayer.ZipCode.Text + "\n");
                strForReportHardCopy.Append("\n");
            } //End for Receipts 

            // Closes ScheduleC after both loops.
            xmlwritertrl.WriteEndElement(true);
            // The hard-copy total is decPeriodTotalExpRefunds from
            // Summary_Totals_Receipt_Repayments_Expenditures, which sums in-period refunds and
            // receipts rather than the rows written here.
            strForReportHardCopy.Append("Total Schedule C\t" + decPeriodTotalExpRefunds.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n\n");



            return decCountSchedC;
        } //End Create_XML_Report_ScheduleC_ExpenditureRefunds

        /// <summary>
        /// Writes Schedule D, each expenditure dated on or after the period start, with payee,
        /// address, amount, the committee treasurer as authorizing name, and the description. The
        /// hard copy gets each row and the period itemized expenditure total.
        /// </summary>
        public decimal Create_XML_Report_ScheduleD_Expenditures()
        {

            string strPayeeName = "";
            TrlDesk_Card_Disclosure_Line lineSchedD = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedD.flgVirginia = true;
            decimal decCountSchedD = 0;

            var flgSchedD = false;
            // Presence check: any expenditure dated on or after the period start. Otherwise an
            // empty ScheduleD element is written and 0 is returned.
            for (int i = 0; i < sqlexpenditure.dtable.Rows.Count; i++)
            {
                sqlexpenditure.GetData(i);
                if (sqlexpenditure.ExpenditureDate.Data < DiscData.dtBeginPeriod) { continue; }
                flgSchedD = true;
                break;
            }
            if (flgSchedD == false)
            {
                xmlwritertrl.WriteStartElement("ScheduleD", true);
                xmlwritertrl.WriteEndElement(true);
                return decCountSchedD;
            }


            xmlwritertrl.WriteStartElement("ScheduleD", true);
            for (int i = 0; i < sqlexpenditure.dtable.Rows.Count; i++)
            {

                sqlexpenditure.GetData(i);
                //Important, do not enter Schedule D items that were entered before the period start date, these are for a different report, not this one
                if (sqlexpenditure.ExpenditureDate.Data < DiscData.dtBeginPeriod) { continue; }

                // Each expenditure becomes an LiD with a Payee element; the payee data comes from
                // the expenditure's payee memo record.
                xmlwritertrl.WriteStartElement("LiD", true);
                xmlwritertrl.WriteStartElement("Payee", true);
                // "expenditure" makes IsPayerIndividual test the expenditure payee memo's entity
                // type code against "IND".
                if (IsPayerIndividual("expenditure"))
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "true");
                    xmlwritertrl.WriteElementString("FirstName", sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    xmlwritertrl.WriteElementString("MiddleName", "", true);
                    xmlwritertrl.WriteElementString("LastName", sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                }
                else
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                    xmlwritertrl.WriteElementString("LastName", sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                }

                xmlwritertrl.WriteStartElement("Address", true);
                xmlwritertrl.WriteElementString("Line1", sqlexpenditure.sqlpayeeMemo.Street.Text, true);
                xmlwritertrl.WriteElementString("Line2", sqlexpenditure.sqlpayeeMemo.Street2.Text, true);
                xmlwritertrl.WriteElementString("City", sqlexpenditure.sqlpayeeMemo.City.Text, true);
                // A stored "N/" is written as "N/A", both here and in the hard-copy city line.
                string strState = sqlexpenditure.sqlpayeeMemo.State.Text;
                if (strState == "N/") { strState = "N/A"; }
                xmlwritertrl.WriteElementString("State", strState, true);
                xmlwritertrl.WriteElementString("ZipCode", sqlexpenditure.sqlpayeeMemo.ZipCode.Text, true);
                xmlwritertrl.WriteEndElement(true);

                xmlwritertrl.WriteEndElement(true);

                xmlwritertrl.WriteElementString("TransactionDate", sqlexpenditure.ExpenditureDate.Data.ToString("yyyy-MM-dd"), true);

                xmlwritertrl.WriteElementString("Amount", sqlexpenditure.Amount.Data.ToString("F"), true);

                // AuthorizingName is the committee treasurer on every row, not a value stored with
                // the expenditure.
                xmlwritertrl.WriteElementString("AuthorizingName", context.global.sqlcommitteeMaster.TreasurerName.Text, true);
                xmlwritertrl.WriteElementString("ItemOrService", sqlexpenditure.Description.Text, true);

                // Counts the LiD rows written, for the caller's empty-schedule marker.
                decCountSchedD = decCountSchedD + 1;

                xmlwritertrl.WriteEndElement(true);

                strPayeeName = sqlexpenditure.sqlpayeeMemo.CompanyName.Text + " " + sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " +
                                    sqlexpenditure.sqlpayeeMemo.LastName.Text;

                // The hard-copy name is company, first and last name joined and trimmed.
                strForReportHardCopy.Append(strPayeeName.Trim());
                strForReportHardCopy.Append("\t");

                // The hard-copy description is limited to 50 characters. An empty description
                // stays empty, 1 to 49 characters are kept whole, and a 72-character description
                // keeps its first 50.
                string strTestItemOrService = sqlexpenditure.Description.Text;
                int intTestLength = strTestItemOrService.Length;

                if ((intTestLength > 0) && (intTestLength < 50))
                {
                    strTestItemOrService = strTestItemOrService.Substring(0, intTestLength);
                }
                else if (!(intTestLength < 50))
                {
                    strTestItemOrService = strTestItemOrService.Substring(0, 50);
                }
                strForReportHardCopy.Append(strTestItemOrService + "\t");

                strForReportHardCopy.Append(sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy") + "\t");
                strForReportHardCopy.Append(sqlexpenditure.Amount.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n");
                strForReportHardCopy.Append(sqlexpenditure.sqlpayeeMemo.Street.Text + " " + sqlexpenditure.sqlpayeeMemo.Street2.Text + "\n");
                strForReportHardCopy.Append(sqlexpenditure.sqlpayeeMemo.City.Text + " " + strState + " " + sqlexpenditure.sqlpayeeMemo.ZipCode.Text + "\n");
                strForReportHardCopy.Append("\n");
            } //End for

            xmlwritertrl.WriteEndElement(true);

            // The hard-copy total is the period itemized expenditure total from the summary step,
            // not a sum of the rows above.
            strForReportHardCopy.Append("Total Schedule D\t" + decPeriodTotalExpendituresItem.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n\n");



            return decCountSchedD;
        } //End Create_XML_Report_ScheduleD_Expenditures

        /// <summary>
        /// Writes an LiE for each loan payment dated within the period (both ends inclusive), with
        /// transaction type "P" and the principal amount. intCount continues the numbering from the
        /// loan rows written first. Lender details come from the loan linked to each payment, and
        /// the hard copy gets a line per payment plus the period total.
        /// </summary>
        public decimal Create_XML_Report_ScheduleE_LoanPayments(int intCount)
        {

            string strLenderName = "";
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;
            TrlDesk_Card_Disclosure_Line lineSchedE = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedE.flgVirginia = true;
            int intCountSchedE;
            // Starts from the number of loan rows already written by
            // Create_XML_Report_ScheduleE_Loans.
            intCountSchedE = intCount;
            bool flgIndividualLender = true;
            decAggregateAmount_Contribution_Cycle = 0;

            // Clears the payment accumulator and loan balance before the loop.
            decPeriodLoanPaymentAccumulator = 0;
            decLoanBalance = 0;
            for (int i = 0; i < sqlloanpayment.dtable.Rows.Count; i++)
            {

                sqlloanpayment.GetData(i);
                //Important, do not enter Schedule E items dated before the period start or after the period end, these are for a different report, not this one

                if ((sqlloanpayment.Date.Data >= DiscData.dtBeginPeriod) && (sqlloanpayment.Date.Data <= DiscData.dtEndingPeriod))
                {
                    // Payment rows use the same LiE shape as loans, so they must be written inside
                    // the ScheduleE element that the caller opened.
                    xmlwritertrl.WriteStartElement("LiE", true);
                    xmlwritertrl.WriteStartElement("Lender", true);
                    if (sqlloan.sqllender.CompanyName.Text != "") { flgIndividualLender = false; }
                    if (flgIndividualLender)
                    {
                        xmlwritertrl.WriteAttributeString("IsIndividual", "true");
                        xmlwritertrl.WriteElementString("FirstName", sqlloanpayment.sqlloan.sqllender.FirstName.Text, true);
                        xmlwritertrl.WriteElementString("MiddleName", "", true);
                        xmlwritertrl.WriteElementString("LastName", sqlloanpayment.sqlloan.sqllender.LastName.Text, true);
                    }
                    else
                    {
                        xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                        xmlwritertrl.WriteElementString("LastName", sqlloanpayment.sqlloan.sqllender.CompanyName.Text, true);
                    }

                    xmlwritertrl.WriteStartElement("Address", true);
                    xmlwritertrl.WriteElementString("Line1", sqlloanpayment.sqlloan.sqllender.Street.Text, true);
                    xmlwritertrl.WriteElementString("Line2", sqlloanpayment.sqlloan.sqllender.Street2.Text, true);
                    // City and state come from the lender's zip-code record, while ZipCode comes
                    // from the lender's own field.
                    xmlwritertrl.WriteElementString("City", sqlloanpayment.sqlloan.sqllender.sqlzipcode.City.Text, true);
                    xmlwritertrl.WriteElementString("State", sqlloanpayment.sqlloan.sqllender.sqlzipcode.State.Text, true);
                    xmlwritertrl.WriteElementString("ZipCode", sqlloanpayment.sqlloan.sqllender.ZipCode.Text, true);
                    // Incremented for each payment written and returned to the caller.
                    intCountSchedE = intCountSchedE + 1;
                    xmlwritertrl.WriteEndElement(true);
                    xmlwritertrl.WriteEndElement(true);

                    xmlwritertrl.WriteElementString("TransactionDate", sqlloanpayment.Date.Data.ToString("yyyy-MM-dd"), true);

                    // Only principal is reported here, while the period loan-payment total in the
                    // hard copy and Schedule G includes interest.
                    xmlwritertrl.WriteElementString("Amount", sqlloanpayment.AmountPrincipal.Data.ToString("F"), true);
                    // LoanBalance is the linked loan's balance at period end, not the balance just
                    // after this payment.
                    xmlwritertrl.WriteElementString("LoanBalance", DiscData.sqlloanpayment.sqlloan.BalanceAtPeriodEnd.Data.ToString("F"), true);
                    // "P" marks a payment; the loan rows use "R".
                    xmlwritertrl.WriteElementString("TransactionType", "P", true);

                    xmlwritertrl.WriteEndElement(true);

                    // Hard-copy layout: lender name, date, principal and period-end balance on one
                    // line, followed by the lender's street and the city, state and zip line.
                    strLenderName = sqlloan.sqllender.CompanyName.Text + " " + sqlloan.sqllender.FirstName.Text + " " +
                                        sqlloan.sqllender.LastName.Text;
                    strForReportHardCopy.Append(strLenderName.Trim());
                    strForReportHardCopy.Append("\t\t");
                    strForReportHardCopy.Append(sqlloanpayment.Date.Data.ToString("MM/dd/yyyy") + "\t");
                    strForReportHardCopy.Append(sqlloanpayment.AmountPrincipal.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\t");
                    strForReportHardCopy.Append(sqlloanpayment.sqlloan.BalanceAtPeriodEnd.Data.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n");
                    strForReportHardCopy.Append(sqlloan.sqllender.Street.Text + " " + sqlloan.sqllender.Street2.Text + "\n");
                    strForReportHardCopy.Append(sqlloan.sqllender.sqlzipcode.City.Text + " " + sqlloan.sqllender.sqlzipcode.State.Text + " " + sqlloan.sqllender.sqlzipcode.ZipCode.Text + "\n");
                    strForReportHardCopy.Append("\n");
                }

            } //End for LoanPayments

            // The hard-copy total is decPeriodTotalExpLoanPayment, interest included.
            strForReportHardCopy.Append("Total Schedule E\t" + decPeriodTotalExpLoanPayment.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n\n");

            return intCountSchedE;
        } //End Create_XML_Report_ScheduleE_LoanPayments

        /// <summary>
        /// Writes Schedule E. It checks whether any loan or loan payment falls within the period,
        /// writes an LiE with type "R" for each loan received in the period, adds every loan to the
        /// hard copy, and then calls the payment writer to append payment rows before closing the
        /// element.
        /// </summary>
        public decimal Create_XML_Report_ScheduleE_Loans()
        {

            int intCountSchedE = 0;
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;
            TrlDesk_Card_Disclosure_Line lineSchedE = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedE.flgVirginia = true;
            bool hadSomething;
            bool flgIndividualLender = true;
            decAggregateAmount_Contribution_Cycle = 0;
            // Clears the period-end loan balance total that Schedule G later adds into decTotal3.
            decPeriodEndLoanBalance_Total = 0;


            //Check to see if any work is necessary for this section which includes payments that were made as well as loans that were created
            hadSomething = false;
            // The schedule has content when either a loan or a payment is dated within the period,
            // both ends inclusive.
            for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
            {
                sqlloan.GetData(i);
                if ((sqlloan.Date.Data >= DiscData.dtBeginPeriod) && (sqlloan.Date.Data <= DiscData.dtEndingPeriod))
                {
                    hadSomething = true;
                    break;
                }
            }

            for (int i = 0; i < sqlloanpayment.dtable.Rows.Count; i++)
            {
                sqlloanpayment.GetData(i);
                if ((sqlloanpayment.Date.Data >= DiscData.dtBeginPeriod) && (sqlloanpayment.Date.Data <= DiscData.dtEndingPeriod))
                {
                    hadSomething = true;
                    break;
                }
            }

            //Build Empty, indicating no trx'es for this section and return.
            if (hadSomething == false)
            {
                // With neither loans nor payments in the period, an empty ScheduleE element is
                // written and 0 is returned.
                xmlwritertrl.WriteStartElement("ScheduleE", true);
                xmlwritertrl.WriteEndElement(true);
                return intCountSchedE;
            }

            //Looks like we have somethign to display, so let's build it.

            xmlwritertrl.WriteStartElement("ScheduleE", true);
            // Loan rows come first, then payment rows from
            // Create_XML_Report_ScheduleE_LoanPayments.
            for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
            {

                sqlloan.GetData(i);
                //Important, do not enter Schedule E items dated before the period start or after the period end, these are for a different report, not this one
                if ((sqlloan.Date.Data >= DiscData.dtBeginPeriod) && (sqlloan.Date.Data <= DiscData.dtEndingPeriod))
                {
                    // Each in-period loan becomes an LiE with a Lender element: an individual gets
                    // first and last name, a lender with a company name gets LastName only.
                    xmlwritertrl.WriteStartElement("LiE", true);
                    xmlwritertrl.WriteStartElement("Lender", true);
                    if (sqlloan.sqllender.CompanyName.Text != "") { flgIndividualLender = false; }
                    if (flgIndividualLender)
                    {
                        xmlwritertrl.WriteAttributeString("IsIndividual", "true");
                        xmlwritertrl.WriteElementString("FirstName", sqlloan.sqllender.FirstName.Text, true);
                        xmlwritertrl.WriteElementString("MiddleName", "", true);
                        xmlwritertrl.WriteElementString("LastName", sqlloan.sqllender.LastName.Text, true);
                    }
                    else
                    {
                        xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                        xmlwritertrl.WriteElementString("LastName", sqlloan.sqllender.CompanyName.Text, true);
                    }

                    xmlwritertrl.WriteStartElement("Address", true);
                    xmlwritertrl.WriteElementString("Line1", sqlloan.sqllender.Street.Text, true);
                    xmlwritertrl.WriteElementString("Line2", sqlloan.sqllender.Street2.Text, true);
                    // City and state come from the lender's zip-code record, and ZipCode from the
                    // lender's own field.
                    xmlwritertrl.WriteElementString("City", sqlloan.sqllender.sqlzipcode.City.Text, true);
                    xmlwritertrl.WriteElementString("State", sqlloan.sqllender.sqlzipcode.State.Text, true);
                    xmlwritertrl.WriteElementString("ZipCode", sqlloan.sqllender.ZipCode.Text, true);
                    xmlwritertrl.WriteEndElement(true);
                    xmlwritertrl.WriteEndElement(true);

                    xmlwritertrl.WriteElementString("TransactionDate", sqlloan.Date.Data.ToString("yyyy-MM-dd"), true);

                    // Amount is the original loan amount.
                    xmlwritertrl.WriteElementString("Amount", sqlloan.Amount.Data.ToString("F"), true);
                    // LoanBalance is the loan's balance at period end.
                    xmlwritertrl.WriteElementString("LoanBalance", DiscData.sqlloan.BalanceAtPeriodEnd.Data.ToString("F"), true);
                    // "R" marks a loan received.
                    xmlwritertrl.WriteElementString("TransactionType", "R", true);

                    // Counts loan rows only. The total is passed on so payment rows continue the
                    // count.
                    intCountSchedE = intCountSchedE + 1;
                    xmlwritertrl.WriteEndElement(true);
                } //End Sqlloan=Date.Data>DiscData.dtBeginPeriod

                String strTotalAggregateLoan = "";
                // Company and first name are joined with no space between them, then trimmed. For
                // example, an empty company with "Ann" and "Lee" gives "Ann Lee".
                strTotalAggregateLoan = sqlloan.sqllender.CompanyName.Text + sqlloan.sqllender.FirstName.Text + " " + sqlloan.sqllender.LastName.Text;
                strTotalAggregateLoan = strTotalAggregateLoan.Trim();

                //Build loan portion of the forward late report hardcopy...
                strForReportHardCopy.Append(strTotalAggregateLoan);
                strForReportHardCopy.Append("\t\t");
                // The hard-copy date here uses yyyy-MM-dd, and the amount uses "F", unlike the
                // MM/dd/yyyy and currency formats in Schedules A–D.
                strForReportHardCopy.Append(sqlloan.Date.Data.ToString("yyyy-MM-dd"));
                strForReportHardCopy.Append("\t" + sqlloan.Amount.Data.ToString("F"));
                // "C" without a culture argument formats with the current culture.
                strForReportHardCopy.Append("\t" + DiscData.sqlloan.BalanceAtPeriodEnd.Data.ToString("C"));
                strForReportHardCopy.Append("\n");
                strForReportHardCopy.Append(sqlloan.sqllender.Street.Text + sqlloan.sqllender.Street2.Text);
                strForReportHardCopy.Append("\n");
                strForReportHardCopy.Append(sqlloan.sqllender.sqlzipcode.City.Text + " " + sqlloan.sqllender.sqlzipcode.State.Text + " " + sqlloan.sqllender.sqlzipcode.ZipCode.Text + "\n\n");
            } //End For Loan

            strForReportHardCopy.Append("\n");
            // Separator marker placed in the printable text between the loan rows and the payment
            // rows.
            strForReportHardCopy.Append("horizline");
            strForReportHardCopy.Append("\n");
            //Create Loan Payments on schedule E.  I am passing a parameter, because we need to produce a continual count of the LoanID's to be displayed, and thus the call needs to know 
            //the previous counting from the first call to this function.
            Create_XML_Report_ScheduleE_LoanPayments(intCountSchedE);

            // Closes ScheduleE only after the payment rows, so loans and payments share one
            // element.
            xmlwritertrl.WriteEndElement(true);

            // Returns the number of loan rows written. Create_XML_Report adds the empty-schedule
            // marker when this is zero.
            return intCountSchedE;
        } //End Create_XML_Report_ScheduleE_Loans

        /// <summary>
        /// Writes Schedule F, the debts still owed at period end. It reloads the in-memory debt
        /// table, checks whether any invoice or loan is open, then copies each open invoice and
        /// each qualifying loan into that table. The table is sorted by start date and written as
        /// LiF elements and hard-copy lines, and the summed balances go to
        /// decAggregateAmount_LoanBalance_Period.
        /// </summary>
        public decimal Create_XML_Report_ScheduleF_Debts()
        {
            //This method finds all subcontracts with remaining balances, and creates them on Schedule F					
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;
            TrlDesk_Card_Disclosure_Line lineSchedF = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedF.flgVirginia = true;
            string strTotalAggregateDebt = "";
            decimal decCountSchedF = 0;
            bool flgFoundOpenDebt;
            bool flgIndividualLender = false;

            // Reloads sqlvadebts before any InsertDebt call, so the rows added below go into a
            // freshly built table.
            CreateVADebtsTable();

            //Check if we have anything to build...
            flgFoundOpenDebt = false;
            // An invoice counts as open when it is dated on or before the period end and its
            // balance at period end is above zero.
            for (int i = 0; i < DiscData.sqlinvoice.dtable.Rows.Count; i++)
            {

                DiscData.sqlinvoice.GetData(i);
                //skip trx that are for different reporting periods...
                if (DiscData.sqlinvoice.InvoiceDate.Data > DiscData.dtEndingPeriod) { continue; }

                //we have a balance of stuff owed from vendors, staff, etc
                if (DiscData.sqlinvoice.BalanceAtPeriodEnd.Data > 0)
                {
                    flgFoundOpenDebt = true;
                    break;
                }
            } //End For

            // A loan counts as open when it was not fully paid in earlier periods, has any
            // non-zero amount, balance or payment, and is dated on or before the period end.
            for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
            {
                // Find_Balance_Loan reads the row that GetData just loaded, so the two calls must
                // stay in this order.
                sqlloan.GetData(i);

                //Find Loan Balance Here
                Find_Balance_Loan();

                //Skip if paid before the reporting period...
                if (flgPaidBeforePeriod) { continue; }

                //We have a loan, which there is a balance
                if ((sqlloan.Amount.Data != 0) || (decLoanBalance != 0) || (decLoanPayments != 0))
                {
                    if (sqlloan.Date.Data <= DiscData.dtEndingPeriod)
                    {
                        //This is if the loan is still active/
                        flgFoundOpenDebt = true;
                        break;
                    } //End: lt period end
                } //End If we have a candidate
            } //End For

            //Okay, we have no open debt to speak of, so let's produce an empty schedule F...
            if (!flgFoundOpenDebt)
            {
                // With nothing open, an empty ScheduleF element is written and 0 is returned.
                xmlwritertrl.WriteStartElement("ScheduleF", true);
                xmlwritertrl.WriteEndElement(true);
                return decCountSchedF;
            }

            //parse invoices
            for (int i = 0; i < DiscData.sqlinvoice.dtable.Rows.Count; i++)
            {

                //get the first row in the dtable...
                DiscData.sqlinvoice.GetData(i);
                //skip trx that are for different reporting periods...
                if (DiscData.sqlinvoice.InvoiceDate.Data > DiscData.dtEndingPeriod) { continue; }

                //we have a balance of stuff owed from vendors, staff, etc
                if (DiscData.sqlinvoice.BalanceAtPeriodEnd.Data > 0)
                {

                    string strCompany, strLastName, strFirstName;
                    strCompany = DiscData.sqlinvoice.sqlpayee.CompanyName.Text + " " + DiscData.sqlinvoice.sqlpayee.FirstName.Text + " " + DiscData.sqlinvoice.sqlpayee.LastName.Text;
                    strLastName = DiscData.sqlinvoice.sqlpayee.LastName.Text;
                    strFirstName = DiscData.sqlinvoice.sqlpayee.FirstName.Text;
                    strCompany = DiscData.sqlinvoice.sqlpayee.CompanyName.Text;

                    // Invoice balances are added to the running debt total. GetLoanReconciliation
                    // later resets this field before Schedules G and H read it.
                    decAggregateAmount_LoanBalance_Period += DiscData.sqlinvoice.BalanceAtPeriodEnd.Data;

                    // The invoice address is street and street2 joined with a space. InvoiceDate
                    // becomes the debt's start date, and BalanceAtPeriodEnd becomes the amount.
                    InsertDebt(strCompany, strLastName, strFirstName, DiscData.sqlinvoice.sqlpayee.Street.Text + " " + DiscData.sqlinvoice.sqlpayee.Street2.Text, DiscData.sqlinvoice.sqlpayee.City.Text, DiscData.sqlinvoice.sqlpayee.State.Text, DiscData.sqlinvoice.sqlpayee.ZipCode.Text, DiscData.sqlinvoice.Description.Text, DiscData.sqlinvoice.InvoiceDate.Data, DiscData.sqlinvoice.BalanceAtPeriodEnd.Data);
                    // Counts debts added to the table, invoices and loans together.
                    decCountSchedF = decCountSchedF + 1;
                } //End if we have balance from invoices
            } //End For parse invoices


            //parse loans
            for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
            {

                // The second pass over loans repeats the open-loan test from the presence check.
                sqlloan.GetData(i);

                //Find Loan Balance Here
                Find_Balance_Loan();

                //Skip if paid before the reporting period...
                if (flgPaidBeforePeriod) { continue; }

                //We have a loan, which there is a balance
                if ((sqlloan.Amount.Data != 0) || (decLoanBalance != 0) || (decLoanPayments != 0))
                {
                    flgIndividualLender = false;
                    // Loans dated after the period end are skipped here as well.
                    if (sqlloan.Date.Data > DiscData.dtEndingPeriod) { continue; }


                    string strLastName, strFirstName, strCompany;
                    strLastName = sqlloan.sqllender.LastName.Text;
                    strFirstName = sqlloan.sqllender.FirstName.Text;
                    strCompany = sqlloan.sqllender.CompanyName.Text;

                    // Loan debts take the city and state from the lender's zip-code record and use
                    // the loan's date and period-end balance.
                    InsertDebt(strCompany, strLastName, strFirstName, DiscData.sqlloan.sqllender.Street.Text + " " + DiscData.sqlloan.sqllender.Street2.Text, DiscData.sqlloan.sqllender.sqlzipcode.City.Text, DiscData.sqlloan.sqllender.sqlzipcode.State.Text, DiscData.sqlloan.sqllender.ZipCode.Text, DiscData.sqlloan.Description.Text, DiscData.sqlloan.Date.Data, DiscData.sqlloan.BalanceAtPeriodEnd.Data);
                    decCountSchedF = decCountSchedF + 1;
                    // Loan balances are added to the same total as invoice balances.
                    decAggregateAmount_LoanBalance_Period += DiscData.sqlloan.BalanceAtPeriodEnd.Data;
                } //End if we have a candidate in loans...
            } //End parse loans

            // The sort column is named by its grid name or its SQL name depending on context.UseQ.
            // Either way the rows come out in start-date order.
            if (context.UseQ)
            {
                sqlvadebts.dataview = sqlvadebts.CreateDataView("", sqlvadebts.StartDate.GridColName);
            }
            else
            {
                sqlvadebts.dataview = sqlvadebts.CreateDataView("", sqlvadebts.StartDate.SqlColName);
            }

            xmlwritertrl.WriteStartElement("ScheduleF", true);

            // The loop bound is the table's row count, and the rows are read through the sorted
            // view.
            for (int i = 0; i < sqlvadebts.dtable.Rows.Count; i++)
            {

                sqlvadebts.GetDataThruView(i);

                xmlwritertrl.WriteStartElement("LiF", true);
                xmlwritertrl.WriteStartElement("Creditor", true);
                if (sqlvadebts.Name.Text == "") { flgIndividualLender = false; }
                if (flgIndividualLender)
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "true");
                    xmlwritertrl.WriteElementString("FirstName", sqlvadebts.FirstName.Text, true);
                    xmlwritertrl.WriteElementString("MiddleName", "", true);
                    xmlwritertrl.WriteElementString("LastName", sqlvadebts.LastName.Text, true);
                }
                else
                {
                    xmlwritertrl.WriteAttributeString("IsIndividual", "false");
                    xmlwritertrl.WriteElementString("LastName", sqlvadebts.Name.Text, true);
                }

                xmlwritertrl.WriteStartElement("Address", true);
                // Address already holds "street street2" from InsertDebt, so Line2 is written
                // empty.
                xmlwritertrl.WriteElementString("Line1", sqlvadebts.Address.Text, true);
                xmlwritertrl.WriteElementString("Line2", "", true);
                xmlwritertrl.WriteElementString("City", sqlvadebts.City.Text, true);
                // A stored "N/" is widened to "N/A" in the XML. The hard-copy line below uses the
                // stored state unchanged.
                string sqlloanlenderLocalState = sqlvadebts.State.Text;
                if (sqlloanlenderLocalState == "N/") { sqlloanlenderLocalState = "N/A"; }
                xmlwritertrl.WriteElementString("State", sqlloanlenderLocalState, true);
                xmlwritertrl.WriteElementString("ZipCode", sqlvadebts.Zip.Text, true);
                xmlwritertrl.WriteEndElement(true);
                xmlwritertrl.WriteEndElement(true);

                // These three elements are written without the extra true argument that the other
                // elements in this file pass.
                xmlwritertrl.WriteElementString("TransactionDate", sqlvadebts.StartDate.Data.ToString("yyyy-MM-dd"));
                xmlwritertrl.WriteElementString("Amount", sqlvadebts.Balance.Data.ToString("F"));
                xmlwritertrl.WriteElementString("PurposeOfObligation", sqlvadebts.Purpose.Text);

                xmlwritertrl.WriteEndElement(true);

                // The hard-copy name joins Name and FirstName with no space, then the last name,
                // and trims the result.
                strTotalAggregateDebt = sqlvadebts.Name.Text + sqlvadebts.FirstName.Text + " " + sqlvadebts.LastName.Text;
                strTotalAggregateDebt = strTotalAggregateDebt.Trim();

                //Build Debt hardcopy portion of the forward late report hardcopy...
                strForReportHardCopy.Append(strTotalAggregateDebt);
                strForReportHardCopy.Append("\t");
                strForReportHardCopy.Append(sqlvadebts.StartDate.Data.ToString("yyyy-MM-dd"));
                strForReportHardCopy.Append("\t" + sqlvadebts.Balance.Data.ToString("C"));
                strForReportHardCopy.Append("\t" + sqlvadebts.Purpose.Text);
                strForReportHardCopy.Append("\n");
                strForReportHardCopy.Append(sqlvadebts.Address.Text);
                strForReportHardCopy.Append("\n");
                strForReportHardCopy.Append(sqlvadebts.City.Text + " " + sqlvadebts.State.Text + " " + sqlvadebts.Zip.Text + "\n\n");
            } //End For XML Output of the Debts Memory Table

            xmlwritertrl.WriteEndElement(true);
            // The hard-copy total is the running debt total built above, invoices and loans
            // included.
            strForReportHardCopy.Append("Total Schedule F\t" + decAggregateAmount_LoanBalance_Period.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + "\n\n");

            return decCountSchedF;
        } //End Create_XML_Report_ScheduleF_Debts

        /// <summary>
        /// Writes Schedule G, the statement of funds. It first recomputes the loan start and end
        /// balances, then derives the contribution, expenditure and loan-account totals from fields
        /// set by earlier steps. It writes them to XML, leaves decSchedHLine18a for Schedule H,
        /// fills the Schedule G tab and appends the numbered lines to the hard copy.
        /// </summary>
        public void Create_XML_Report_ScheduleG_StatementOfFunds()
        {
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;
            TrlDesk_Card_Disclosure_Line lineSchedG = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedG.flgVirginia = true;

            // Must run first: it sets the period start and end loan balances used below, replacing
            // the debt total that Schedule F left in decAggregateAmount_LoanBalance_Period.
            GetLoanReconciliation();

            //create section with totals
            decimal decTotal1 = decQtyScheduleA + decQtyScheduleB + decUnItemizedQtyScheduleA + decUnItemizedQtyScheduleB;
            decimal decTotal2 = decTotalScheduleA + decTotalScheduleB + decUnItemizedTotalScheduleA + decUnItemizedTotalScheduleB;
            // Loan-related total: period-end loan balance total plus loan payments minus loans
            // received.
            decimal decTotal3 = decPeriodEndLoanBalance_Total + decPeriodTotalExpLoanPayment - decPeriodTotalRLoans;
            // Period expenditures, itemized plus unitemized. For example, 300 and 40 give 340.
            decimal decTotal4 = decPeriodTotalExpendituresItem + decPeriodTotalExpendituresNotItem;
            decimal decTotal4a = decTotal4 + decTotalScheduleB + decUnItemizedTotalScheduleB;
            decimal decTotal5 = decTotal3 + decPeriodTotalRLoans;

            // ScheduleG holds only totals, no line items.
            xmlwritertrl.WriteStartElement("ScheduleG", true);
            xmlwritertrl.WriteElementString("ScheduleACount", decQtyScheduleA.ToString(), true);
            xmlwritertrl.WriteElementString("ScheduleATotal", decTotalScheduleA.ToString("F"), true);
            xmlwritertrl.WriteElementString("ScheduleBCount", decQtyScheduleB.ToString(), true);
            xmlwritertrl.WriteElementString("ScheduleBTotal", decTotalScheduleB.ToString("F"), true);
            xmlwritertrl.WriteElementString("UnItemizedCount", decUnItemizedQtyScheduleA.ToString(), true);
            xmlwritertrl.WriteElementString("UnItemizedTotal", decUnItemizedTotalScheduleA.ToString(), true); //NonItemized_AggLevel
            xmlwritertrl.WriteElementString("UnItemizedInKindCount", decUnItemizedQtyScheduleB.ToString(), true); //UnItemized_AggLevel
            xmlwritertrl.WriteElementString("UnItemizedInKindTotal", decUnItemizedTotalScheduleB.ToString("F"), true); //UnItemized_AggLevel
            xmlwritertrl.WriteElementString("AllContributionsCount", decTotal1.ToString(), true);
            xmlwritertrl.WriteElementString("AllContributionsTotal", decTotal2.ToString("F"), true);
            xmlwritertrl.WriteElementString("ScheduleCTotal", decPeriodTotalExpRefunds.ToString("F"), true);
            // In-kind totals are repeated on the expenditure side of the statement.
            xmlwritertrl.WriteElementString("ScheduleBTotalRepeated", decTotalScheduleB.ToString("F"), true);
            xmlwritertrl.WriteElementString("UnItemizedInKindTotalRepeated", decUnItemizedTotalScheduleB.ToString("F"), true);
            xmlwritertrl.WriteElementString("ScheduleDTotal", decTotal4, true);
            xmlwritertrl.WriteElementString("TotalInKindAndExpenditures", decTotal4a, true);
            // Loan reconciliation: the beginning balance plus loans received gives the subtotal,
            // and the balance after repayments is NewLoanBalance.
            xmlwritertrl.WriteElementString("BeginningLoanBalance", decAggregateAmount_LoanBalance_Period_Start, true);
            xmlwritertrl.WriteElementString("LoansReceivedTotal", decPeriodTotalRLoans.ToString("F"), true);
            xmlwritertrl.WriteElementString("LoansReceivedAndExistingTotal", decAggregateAmount_LoanBalance_Period_Start + decPeriodTotalRLoans, true);
            xmlwritertrl.WriteElementString("LoansPaidTotal", decPeriodTotalExpLoanPayment.ToString("F"), true);
            xmlwritertrl.WriteElementString("NewLoanBalance", decAggregateAmount_LoanBalance_Period.ToString("F"), true);
            xmlwritertrl.WriteEndElement(true);

            decSchedHLine18a = decTotalScheduleB + decUnItemizedTotalScheduleB + decPeriodTotalExpendituresItem + decPeriodTotalExpendituresNotItem;

            // The tab is filled from the same figures just written to XML, except the loan lines,
            // which the method reads from fields directly.
            Populate_ScheduleGTab(decQtyScheduleA, decTotalScheduleA, decQtyScheduleB, decUnItemizedQtyScheduleA, decUnItemizedTotalScheduleA, decUnItemizedQtyScheduleB, decUnItemizedTotalScheduleB, decTotal1, decTotal2, decPeriodTotalExpRefunds, decTotalScheduleB, decTotal4, decTotal3, decPeriodTotalRLoans, decPeriodTotalExpLoanPayment, decPeriodEndLoanBalance_Total);


            //Forward Late Report
            strForReportHardCopy.Append("1. Schedule A [Over $100]\t" + decQtyScheduleA.ToString() + "\t" + decTotalScheduleA.ToString());
            strForReportHardCopy.Append("\n");
            // Hard-copy lines are numbered 1 to 15 to match the schedule's printed lines; the
            // amounts use the default decimal formatting.
            strForReportHardCopy.Append("2. Schedule B [Over $100]\t" + decQtyScheduleB.ToString() + "\t" + decTotalScheduleB.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("3. Un-itemized Cash [under $100]\t" + decUnItemizedQtyScheduleA.ToString() + "\t" + decUnItemizedTotalScheduleA.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("4 .Un-itemized In-kind [under $100]\t" + decUnItemizedQtyScheduleB.ToString() + "\t" + decUnItemizedTotalScheduleB.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("5. Total\t" + decTotal1.ToString() + "\t\t" + decTotal2.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("6. Schedule C\t\t\t" + decPeriodTotalExpRefunds.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("7. Schedule B\t\t" + decTotalScheduleB.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("8. Un-itemized In-Kind\t\t" + decUnItemizedTotalScheduleB.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("9. Schedule D [Expenditures]\t\t" + decTotal4.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("10. Total\t\t\t" + decTotal4a.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("11. Beginning loan balance\t\t" + decAggregateAmount_LoanBalance_Period_Start.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("12. Loans received this period\t\t" + decPeriodTotalRLoans.ToString());
            strForReportHardCopy.Append("\n");
            decimal strEx12 = decAggregateAmount_LoanBalance_Period_Start + decPeriodTotalRLoans;
            strForReportHardCopy.Append("13. Subtotal\t\t\t" + strEx12.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("14. Substract loans repaid this period\t\t" + decPeriodTotalExpLoanPayment.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("15. Ending loan balance\t\t\t" + decAggregateAmount_LoanBalance_Period.ToString());
            strForReportHardCopy.Append("\n");
            // Marker that ends the Schedule G block in the printable text.
            strForReportHardCopy.Append("EndScheduleG");
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("\n");

        } //End Create_XML_Report_ScheduleG_StatementOfFunds

        public void Create_XML_Report_ScheduleH_DisbReceiptsSummary()
        {

            TrlDesk_Card_Disclosure_Line lineSchedH = new TrlDesk_Card_Disclosure_Line(context);
            lineSchedH.flgVirginia = true;

            string strForwardLateErrorString = "";
            decimal decDifference;

            decimal decLine16Begin = 0;
            decimal decLine17a = 0;
            decimal decLine17b = 0;
            decimal decLine17c = 0;
            decimal decLine17d = 0;
            decimal decLine17e = 0;
            decimal decLine18aExpenditures = 0;
            decimal decLine18bLoans = 0;
            decimal decLine18cOtherPaid = 0;
            decimal decLine18d = 0;
            decimal decLine19Ending = 0;
            decimal decLine20 = 0;
            decimal decLine21 = 0;
            decimal decLine22 = 0;
            decimal decLine23 = 0;
            decimal decLine24Receipts = 0;
            decimal decLine25Funds = 0;
            decimal decLine26 = 0;
            decimal decLine27 = 0;
            decimal decLine28 = 0;
            decimal decLine29 = 0;

            // Each line value is computed just before its element is written, so the XML order
            // follows the line order.
            xmlwritertrl.WriteStartElement("ScheduleH", true);

            decLine16Begin = decimal.Parse(formVA.ctlBeginningCash.Text);
            xmlwritertrl.WriteElementString("BeginningBalance", decLine16Begin.ToString("F"), true);
            decLine17a = (decTotalScheduleA + decTotalScheduleB + decUnItemizedTotalScheduleA + decUnItemizedTotalScheduleB);
            xmlwritertrl.WriteElementString("ContributionsReceived", decLine17a.ToString("F"), true);
            decLine17b = decPeriodTotalExpRefunds;
            xmlwritertrl.WriteElementString("ScheduleCTotal", decLine17b.ToString("F"), true);
            decLine17c = decPeriodTotalRLoans;
            xmlwritertrl.WriteElementString("LoansReceivedTotal", decLine17c.ToString("F"), true);
            decLine17d = decLine17a + decLine17b + decLine17c;
            xmlwritertrl.WriteElementString("ContributionsAndReceiptsReceived", decLine17d, true);
            decLine17e = decLine16Begin + decLine17d;
            xmlwritertrl.WriteElementString("TotalExpendableFunds", decLine17e, true);

            decLine18aExpenditures = decSchedHLine18a;
            xmlwritertrl.WriteElementString("TotalInKindAndExpenditures", decLine18aExpenditures.ToString("F"), true);

            decLine18bLoans = decPeriodTotalExpLoanPayment;
            xmlwritertrl.WriteElementString("LoansPaidTotal", decLine18bLoans.ToString("F"), true);

            xmlwritertrl.WriteElementString("ScheduleITotal", decLine18cOtherPaid, true);

            decLine18d = decLine18aExpenditures + decLine18bLoans + decLine18cOtherPaid;
            xmlwritertrl.WriteElementString("TotalPaymentsMade", decLine18d.ToString("F"), true);

            decLine19Ending = decReportEndingBalance;
            xmlwritertrl.WriteElementString("ExpendableFundsBalance", decLine19Ending.ToString("F"), true);

            decLine20 = decAggregateAmount_LoanBalance_Period;
            xmlwritertrl.WriteElementString("TotalUnPaidDebts", decLine20.ToString("F"), true);

            decLine21 = decimal.Parse(formVA.ctlJanuary1Cash.Text);
            xmlwritertrl.WriteElementString("BalanceAtStartOfElectionCycle", decLine21.ToString("F"), true);

            decLine22 = decimal.Parse(formVA.ctlLine24PriorReport.Text);
            xmlwritertrl.WriteElementString("PreviousReceipts", decLine22, true);

            decLine23 = decLine17d;
            xmlwritertrl.WriteElementString("CurrentReceipts", decLine23, true);

            decLine24Receipts = decLine22 + decLine23;
            xmlwritertrl.WriteElementString("TotalReceiptsThisElectionCycle", decLine24Receipts.ToString("F"), true);

            decLine25Funds = decLine21 + decLine24Receipts;
            xmlwritertrl.WriteElementString("TotalFundsAvailable", decLine25Funds, true);

            decLine26 = decimal.Parse(formVA.ctlLine28PriorReport.Text);
            xmlwritertrl.WriteElementString("PreviousDisbursements", decLine26, true);

            decLine27 = decLine18d;
            xmlwritertrl.WriteElementString("CurrentDisbursements", decLine27.ToString("F"), true);

            decLine28 = decLine26 + decLine27;
            xmlwritertrl.WriteElementString("TotalDisbursements", decLine28.ToString("F"), true);

            decLine29 = decLine25Funds - decLine28;
            xmlwritertrl.WriteElementString("EndingBalance", decLine29.ToString("F"), true);

            xmlwritertrl.WriteEndElement(true);


            // The absolute difference is compared with 0.01. A difference of 0.01 or less, such as
            // 0.005, passes; 0.02 sets the out-of-balance flag.
            decDifference = decLine19Ending - decLine29;
            decDifference = Math.Abs(decDifference);
            if (decDifference > System.Convert.ToDecimal(".01"))
            {
                // The flag is only ever set here; Create_XML_Report reads it to show the warning.
                flgCashOutOfBalance = true;

                // Builds a console trace showing both lines and their difference.
                strForwardLateErrorString = "dec/VA/Sched/H/Line/19:  " + decLine19Ending.ToString();
                strForwardLateErrorString += "\n";
                strForwardLateErrorString += "dec/VA/Sched/H/Line/29:  " + decLine29.ToString();
                strForwardLateErrorString += "\n";
                strForwardLateErrorString += "dec1:                 " + decDifference.ToString();
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "flgCashOutOfBalance: " + flgCashOutOfBalance.ToString() + "\n" + strForwardLateErrorString, ExtCore.ExtCore_Debug.GetSourceLoc());
            }



            Populate_ScheduleHTab(decLine16Begin, decLine17a, decLine17b, decLine17c, decLine17e, decLine18aExpenditures, decLine18bLoans, decLine18cOtherPaid, decLine19Ending, decLine20, decLine21, decLine22, decLine23, decLine24Receipts, decLine25Funds, decLine26, decLine27, decLine28, decLine29);


            strForReportHardCopy.Append("16. Beginning Balance (line 19 of last report)\t\t" + decLine16Begin.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("17. Receipts for Current Reporting Period");
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("a. Contributions received this period (line 5 of Sch G)\t" + decLine17a.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("b. Bank interest, refunded expenditures and rebates (Line 6 of Schedule G)\t" + decLine17b.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("c. Loans received this period (Line 12 of Schedule G)\t" + decLine17c.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("d. Subtotal: Contributions and Receipts received this period\t\t" + decLine17d.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("e. Total Expendable Funds (Add Linds 16 and 17d)\t\t\t" + decLine17e.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("18. Disbursements for Current Reporting Period");
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("a. Expenditures made this reporting period (Line 10 of Sch G)\t" + decLine18aExpenditures.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("b. Loans repaid this reporting period (Line 14 of Schedule G)\t\t" + decLine18bLoans.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("c. Other surplus funds paid out (from Schedule I)\t\t" + decLine18cOtherPaid.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("d. Total Payments Made [Add lines 18a,18b, and 18c]\t\t\t" + decLine18d.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("19. Ending Balance (Subtract Line 18b from Line 17e)\t\t\t" + decLine19Ending.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("20. Total Unpaid Debts (from Schedule F of this report)\t" + decLine20.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("Committee's Receipts and Disbursements - Election Cycle");
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("21. Balance at Start of Election Cycle\t\t" + decLine21.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("22. Previous Receipts (Line 24 from last report)\t" + decLine22.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("23. Receipts from Current Reporting Previous (Line 17d above)\t" + decLine23.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("24. Total Receipts this Election Cycle (Add lines 22 and 23)\t\t" + decLine24Receipts.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("25. Total Funds Available (Add lines 21 and 24)\t\t\t" + decLine25Funds.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("26. Previous Disbursements (Line 28 from last report)\t" + decLine26.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("27. Disbursements from Current Reporting Period (Line 18d)\t" + decLine27.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("28. Total Disbursements this Election Cycle\t\t\t" + decLine28.ToString());
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("29. Ending Balance\t\t\t" + decLine29.ToString());
        } //End Create_XML_Report_ScheduleH_DisbReceiptsSummary

        public void Create_XML_Report_ScheduleI_SurplusFundsPaid()
        {
            xmlwritertrl.WriteStartElement("ScheduleI", true);
            xmlwritertrl.WriteEndElement(true);
        } //End Create_XML_Report_ScheduleI_SurplusFundsPaid

        /// <summary>
        /// Loads the debt table object and builds its in-memory data table, which InsertDebt then
        /// adds rows to.
        /// </summary>
        public void CreateVADebtsTable()
        {
            sqlvadebts.SelectAll();
            sqlvadebts.CreateDataTable();
        }

        /// <summary>
        /// Builds strXMLWithLineNumbers by reading strFileToUpload one line at a time and prefixing
        /// each line with its 1-based number and a tab. For example, "&lt;Report&gt;" on the first
        /// line becomes "1\t&lt;Report&gt;\n". The loop ends when ReadLine returns null.
        /// </summary>
        public void CreateXMLWithLineNumbers()
        {
            int lineCounter = 0;
            StringReader reader = new StringReader(strFileToUpload);
            string line;
            while (true)
            {
                line = reader.ReadLine();
                if (line == null) { break; }
                lineCounter++;
                strXMLWithLineNumbers = strXMLWithLineNumbers + lineCounter.ToString() + "\t" + line + "\n";

            }

        }

        /// <summary>
        /// A running per-contact aggregate: consecutive rows with the same contact id add to the
        /// total, and a new id restarts it at the current amount. For example, contact 7 giving 50
        /// then 30 gives 80; a following row for contact 9 with 20 resets the total to 20. Only
        /// adjacent rows of the same contact are summed.
        /// </summary>
        public void Find_Aggregate_ContributionAmount()
        {
            if (intLastVoterID == DiscData.sqlcontribution.ContactId.Data)
            {
                decAggregateAmount_Contribution_Cycle = decAggregateAmount_Contribution_Cycle + DiscData.sqlcontribution.Amount.Data;
            }
            else { decAggregateAmount_Contribution_Cycle = DiscData.sqlcontribution.Amount.Data; }
            intLastVoterID = DiscData.sqlcontribution.ContactId.Data;

            // Developer-only diagnostic append to a console file. It runs only before a fixed
            // cutoff date and only when the folder already exists.
            if (context.global.Developer)
            {
                if (DateTime.Now < DateTime.Parse("12/31/2017"))
                {
                    StreamWriter sw;
                    string strFolderPath = @"c:\temp\TBZConsole";
                    if (Directory.Exists(strFolderPath))
                    {
                        sw = new StreamWriter(strFolderPath + @"\console.txt", true);

                        sw.WriteLine("Trl/Card/Disclosure/VA.Find/Aggregate/Contribution/Amount");
                        sw.WriteLine("VoterID =     " + DiscData.sqlcontribution.ContactId.Data.ToString());
                        sw.WriteLine("ContribID =   " + DiscData.sqlcontribution.ContributionId.Data.ToString());
                        sw.WriteLine("ContribDate = " + DiscData.sqlcontribution.ContributionDate.Data.ToString());
                        sw.WriteLine("ContribAmt  = " + DiscData.sqlcontribution.Amount.Data.ToString());
                        sw.WriteLine("AggCycle =    " + decAggregateAmount_Contribution_Cycle.ToString());
                        sw.WriteLine(" ");
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
        } //End Find_Aggregate_ContributionAmount

        /// <summary>
        /// Sets decAggregateAmount_Contribution_Cycle to a database sum of Amount for one contact,
        /// over contribution dates from the cycle start through dtCurrent. It uses a fresh
        /// contribution table object on each call, so it does not disturb the row loaded in
        /// sqlcontribution.
        /// </summary>
        public void Find_Aggregate_ContributionAmount_Ver2(int intVoterId, DateTime dtCurrent)
        {
            string strWhere = "";

            StreamWriter sw;

            ExtCore_SqlConn conn = null;
            TrlCore_SqlTable_Contribution table = new TrlCore_SqlTable_Contribution(context);


            // Only the three columns the filter and sum need are selected.
            table.SelectColumn(table.ContactId);
            table.SelectColumn(table.Amount);
            table.SelectColumn(table.ContributionDate);

            // The range runs from DiscData's cycle start to the current row's date, so other gifts
            // dated the same day or earlier are included.
            strWhere = ExtCore_SqlTable.StringFromDateRange(context, table.ContributionDate, DiscData.dtBeginCycle, dtCurrent);

            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, table.ContactId, "=", intVoterId);
            // The filter is completed with the contact id and a CommitteeId of at most 1, joined
            // with AND.
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, table.CommitteeId, "<=", 1);

            table.strWhere = strWhere;
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWhere  " + strWhere, ExtCore.ExtCore_Debug.GetSourceLoc());

            // The sum replaces the shared aggregate rather than adding to it.
            decAggregateAmount_Contribution_Cycle = table.GetSumDecimal(conn, "CL010557");

            // Developer-only diagnostic log, gated by a cutoff date and by the folder already
            // existing.
            if (context.global.Developer)
            {
                if (DateTime.Now < DateTime.Parse("12/31/2017"))
                {
                    string strFolderPath = @"c:\temp\TBZConsole";
                    if (Directory.Exists(strFolderPath))
                    {
                        sw = new StreamWriter(strFolderPath + @"\console.txt", true);

                        sw.WriteLine("Trl/Card/Disclosure/VA.Find/Aggregate/Contribution/Amount");
                        sw.WriteLine("VoterID =             " + DiscData.sqlcontribution.ContactId.Data.ToString());
                        sw.WriteLine("ContribID =           " + DiscData.sqlcontribution.ContributionId.Data.ToString());
                        sw.WriteLine("ContribDate =         " + DiscData.sqlcontribution.ContributionDate.Data.ToString());
                        sw.WriteLine("ContribAmt  =         " + DiscData.sqlcontribution.Amount.Data.ToString());
                        sw.WriteLine("AggCycle =            " + decAggregateAmount_Contribution_Cycle.ToString());
                        sw.WriteLine("Cycle Begin Date =    " + DiscData.dtBeginCycle.ToString());
                        sw.WriteLine("Date thru this Trx =  " + dtCurrent.ToString());
                        sw.WriteLine(" ");
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
        } //Find_Aggregate_ContributionAmount_Ver2

        /// <summary>
        /// Keeps two running totals per payee over consecutive expenditure rows: one for the cycle
        /// and one for rows dated on or after the period start. For example, payee 4 paid 10 before
        /// the period and then 15 within it gives a cycle total of 25 and a period total of 15. A
        /// new payee id restarts both totals from its own row.
        /// </summary>
        public void Find_Aggregate_ExpenditureAmount()
        {
            if (intLastPayeeID == DiscData.sqlexpenditure.PayeeId.Data)
            {
                decAggregateAmount_Expenditure_Cycle += DiscData.sqlexpenditure.Amount.Data;
                if (DiscData.sqlexpenditure.ExpenditureDate.Data >= DiscData.dtBeginPeriod)
                    decAggregateAmount_Expenditure_Period = decAggregateAmount_Expenditure_Period + DiscData.sqlexpenditure.Amount.Data;
            }
            else
            {
                decAggregateAmount_Expenditure_Cycle = DiscData.sqlexpenditure.Amount.Data;
                decAggregateAmount_Expenditure_Period = 0;
                if (DiscData.sqlexpenditure.ExpenditureDate.Data >= DiscData.dtBeginPeriod)
                    decAggregateAmount_Expenditure_Period = decAggregateAmount_Expenditure_Period + DiscData.sqlexpenditure.Amount.Data;
            }
            intLastPayeeID = DiscData.sqlexpenditure.PayeeId.Data;

        }

        /// <summary>
        /// Prepares the loan loaded in sqlloan for the debt and reconciliation steps. It clears the
        /// outputs, writes trace lines, flags a loan whose earlier-period principal payments equal
        /// its amount, and derives the payments and balance. For example, an amount of 5000 with
        /// 1200 principal paid gives a balance of 3800, and 5000 already paid before the period
        /// sets flgPaidBeforePeriod.
        /// </summary>
        public void Find_Balance_Loan()
        {
            decLoanBalance = 0;
            decLoanPayments = 0;
            flgPaidBeforePeriod = false;

            string try_aggregate_cylce_deb;
            try_aggregate_cylce_deb = "";
            // Trace text only; it has no effect on the computed values.
            try_aggregate_cylce_deb = try_aggregate_cylce_deb + "loanID " + sqlloan.LoanId.Data.ToString() + "\n";
            try_aggregate_cylce_deb = try_aggregate_cylce_deb + " - loan amount = " + DiscData.sqlloan.Amount.Data.ToString() + "\n";
            try_aggregate_cylce_deb = try_aggregate_cylce_deb + " - pmts made prior periods = " + DiscData.sqlloan.TotalBeginPeriodPrincipalPayments.Data.ToString() + "\n";
            try_aggregate_cylce_deb = try_aggregate_cylce_deb + " - pmts this period        = " + DiscData.sqlloan.PrincipalPaid.Data.ToString() + "\n";
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - LOAN - " + try_aggregate_cylce_deb);
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - LOAN - " + sqlloan.sqllender.FirstName.Text + " " + sqlloan.sqllender.LastName.Text);

            // An exact equality test, so a loan overpaid in earlier periods is not flagged as paid
            // before the period.
            if (DiscData.sqlloan.TotalBeginPeriodPrincipalPayments.Data == DiscData.sqlloan.Amount.Data)
                flgPaidBeforePeriod = true;
            decLoanPayments = DiscData.sqlloan.PrincipalPaid.Data;

            // decLoanBalance can go negative if PrincipalPaid exceeds the loan amount.
            decLoanBalance = DiscData.sqlloan.Amount.Data - decLoanPayments;
        } //End: Find_Balance_Loan

        /// <summary>
        /// Treats contributor types 1, 5, 6 and 9 as individuals and every other type as a
        /// non-individual. It reads the contact currently attached to sqlcontribution, so it must
        /// be called after GetData.
        /// </summary>
        public bool GetContributorType()
        {
            bool flgIndividual;

            int intContributorTypeCode;
            intContributorTypeCode = sqlcontribution.sqlvoter.ContributorTypeId.Data;
            switch (intContributorTypeCode)
            {
                case 1:
                case 5:
                case 6:
                case 9:
                    {
                        flgIndividual = true;
                        break;
                    }
                default:
                    {
                        flgIndividual = false;
                        break;
                    }
            }

            return flgIndividual;
        } //End GetContributorType

        /// <summary>
        /// Cash on hand at period end: beginning cash plus all contributions, refunds, receipts and
        /// loans received, minus expenditures, in-kind value and loan payments. In-kind value is
        /// both added and subtracted, so it nets to zero. For example, beginning cash of 1000, A
        /// 500, B 200, unitemized A 50, unitemized B 30, refunds 10, expenditures 300 and 40, and
        /// loan payments of 100 give 1120.
        /// </summary>
        public void GetEndingCashBalance()
        {
            decReportEndingBalance = decimal.Parse(formVA.ctlBeginningCash.Text) +
                                        decTotalScheduleA + decTotalScheduleB +
                                        decUnItemizedTotalScheduleA + decUnItemizedTotalScheduleB + decPeriodTotalExpRefunds + decPeriodTotalRLoans -
                                        decPeriodTotalExpendituresItem - decPeriodTotalExpendituresNotItem - decTotalScheduleB -
                                        decUnItemizedTotalScheduleB - decPeriodTotalExpLoanPayment;

            // Developer-only log for one user name, gated by a fixed cutoff date.
            if (context.global.Developer)
            {

                if (DateTime.Now < DateTime.Parse("7/13/2011"))
                {
                    if (context.global.User.ToLower() == "internal/devuser")
                    {
                        System.IO.StreamWriter sw = new System.IO.StreamWriter("c:\\temp\\scheduleG.txt", true);

                        sw.WriteLine("formVA.ctlBeginningCash.Text         = " + formVA.ctlBeginningCash.Text);
                        sw.WriteLine("decTotalScheduleA                    = " + decTotalScheduleA.ToString());
                        sw.WriteLine("decTotalScheduleB                    = " + decTotalScheduleB.ToString());
                        sw.WriteLine("decUnItemizedTotalScheduleA          = " + decUnItemizedTotalScheduleA.ToString());
                        sw.WriteLine("decUnItemizedTotalScheduleB          = " + decUnItemizedTotalScheduleB.ToString());
                        sw.WriteLine("decPeriodTotalExpRefunds             = " + decPeriodTotalExpRefunds.ToString());
                        sw.WriteLine("decPeriodTotalRLoans                 = " + decPeriodTotalRLoans.ToString());
                        sw.WriteLine("'- decPeriodTotalExpendituresItem    = " + decPeriodTotalExpendituresItem.ToString());
                        sw.WriteLine("'- decPeriodTotalExpendituresNotItem = " + decPeriodTotalExpendituresNotItem.ToString());
                        sw.WriteLine("'- decTotalScheduleB                 = " + decTotalScheduleB.ToString());
                        sw.WriteLine("'- decPeriodTotalExpLoanPayment      = " + decPeriodTotalExpLoanPayment.ToString());
                        sw.WriteLine("'- decUnItemizedTotalScheduleB       = " + decUnItemizedTotalScheduleB.ToString());
                        sw.WriteLine("decReportEndingBalance               = " + decReportEndingBalance.ToString());
                        sw.WriteLine("");
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
        } //End GetEndingCashBalance

        /// <summary>
        /// Recomputes the loan account totals by summing, over every loan row, the balance at
        /// period start and the balance at period end. It resets both sums first, so any value
        /// Schedule F left in the end-balance field is replaced.
        /// </summary>
        public void GetLoanReconciliation()
        {
            decAggregateAmount_LoanBalance_Period_Start = 0;
            decAggregateAmount_LoanBalance_Period = 0;

            for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
            {

                sqlloan.GetData(i);

                // Run for each row so the balance fields reflect the row loaded just above.
                Find_Balance_Loan();

                //To the start balance...
                decAggregateAmount_LoanBalance_Period_Start += DiscData.sqlloan.BalanceAtPeriodStart.Data;
                //To the Ending balance...
                decAggregateAmount_LoanBalance_Period += DiscData.sqlloan.BalanceAtPeriodEnd.Data;

                // Pauses at each loan row only when a debugger is attached; otherwise it does
                // nothing.
                if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }

            } //End For

        } //End GetLoanReconciliation

        /// <summary>
        /// Adds one row to the in-memory debt table: it prepares the table's row buffer, fills
        /// every field from the arguments, and adds the row with CreateDataRow. Schedule F later
        /// reads these rows through a view sorted by StartDate.
        /// </summary>
        public void InsertDebt(string Name, string LastName, string FirstName, string strAddress, string strCity, string strState, string strZipCode, string reason, DateTime dtStart, decimal decBalance)
        {

            sqlvadebts.SqlInitialize();
            sqlvadebts.Name.Text = Name;
            sqlvadebts.LastName.Text = LastName;
            sqlvadebts.FirstName.Text = FirstName;
            sqlvadebts.Address.Text = strAddress;
            sqlvadebts.City.Text = strCity;
            sqlvadebts.State.Text = strState;
            sqlvadebts.Zip.Text = strZipCode;
            sqlvadebts.Purpose.Text = reason;
            sqlvadebts.StartDate.Data = dtStart;
            sqlvadebts.Balance.Data = decBalance;
            sqlvadebts.CreateDataRow();

        }	//End: InsertDebt

        /// <summary>
        /// "expenditure" selects the current expenditure's payee memo; any other string selects the
        /// current expenditure refund's payee. It returns true only when that payee's entity type
        /// code is exactly "IND".
        /// </summary>
        public bool IsPayerIndividual(string strTypeSource)
        {
            if (strTypeSource == "expenditure")
            {
                switch (sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text)
                {
                    case ("IND"): { return true; }
                    default: { return false; }
                }
            }
            else
            {
                switch (sqlexpenditurerefund.sqlPayee.EntityTypeCode.Text)
                {
                    case ("IND"): { return true; }
                    default: { return false; }
                }
            }
        } //End IsPayerIndividual

        /// <summary>
        /// Opens the folder that SaveReport last recorded.
        /// </summary>
        public void OnClick_OpenFolder(object sender, EventArgs evArgs)
        {
            System.Diagnostics.Process.Start("explorer.exe", strFileFolderLocation);
        } //OnClick_OpenFolder

        /// <summary>
        /// Converts the saved file's path from ctlFileLocation to its short form and passes it, in
        /// quotes, to the spreadsheet program. Any failure to start the process shows an error box
        /// instead of throwing.
        /// </summary>
        public void OnClick_OpenInExcel(object sender, EventArgs evArgs)
        {
            string strFilename;
            strFilename = context.global.Win32.GetShortPathName(ctlFileLocation.Text);
            System.IO.FileInfo fi = new System.IO.FileInfo(strFilename);

            try
            {
                System.Diagnostics.Process.Start("excel.exe", "\"" + fi + "\"");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Unable to open Excel", "ERROR");
            }

        }

        /// <summary>
        /// Opens the state upload site's login page using the system's default handler for web
        /// addresses.
        /// </summary>
        private void OnClick_OpenVirginiaSOSLogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            string strTargetProcess = "https://cf.elections.virginia.gov/Account/LogOn";

            System.Diagnostics.Process.Start(strTargetProcess);
        }

        /// <summary>
        /// Appends the Schedule G lines to the tab. Each amount is formatted with "N2" and
        /// left-padded with spaces to 12 characters, so 1234.5 becomes "    1,234.50" in a culture
        /// that uses a comma as group separator. The parameters share names with fields and hide
        /// them; the loan lines read the loan balance fields directly.
        /// </summary>
        public void Populate_ScheduleGTab(decimal decQtyScheduleA, decimal decTotalScheduleA, decimal decQtyScheduleB, decimal decUnItemizedQtyScheduleA, decimal decUnItemizedTotalScheduleA, decimal decUnItemizedQtyScheduleB, decimal decUnItemizedTotalScheduleB,
                                        decimal decTotal1, decimal decTotal2, decimal decPeriodTotalExpRefunds, decimal decTotalScheduleB, decimal decTotal4, decimal decTotal3, decimal decPeriodTotalRLoans, decimal decPeriodTotalExpLoanPayment, decimal decPeriodEndLoanBalance_Total)
        {

            decimal decVal;
            decVal = 0;
            string strVal;
            char chrFill = ' ';


            ctlScheduleG.Text += "Contributions received this period\n";
            ctlScheduleG.Text += "\t\t\t\t#\t\t\t    Amount\n";
            strVal = decTotalScheduleA.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "1. Schedule A \t\t" + decQtyScheduleA.ToString() + "\t\t\t" + strVal + "\n";
            strVal = decTotalScheduleB.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "2. Schedule B\t\t" + decQtyScheduleB.ToString() + "\t\t\t" + strVal + "\n";
            strVal = decUnItemizedTotalScheduleA.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "3. Unitemized Cash\t" + decUnItemizedQtyScheduleA.ToString() + "\t\t\t" + strVal + "\n";
            strVal = decUnItemizedTotalScheduleB.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "4. Unitemized InKind\t" + decUnItemizedQtyScheduleB.ToString() + "\t\t\t" + strVal + "\n";
            strVal = decTotal2.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "5. Total\t\t\t" + decTotal1.ToString() + "\t\t\t\t\t" + strVal + "\n\n";

            ctlScheduleG.Text += "Bank Interest, Refunded, Expenditures Rebates\n";
            strVal = decPeriodTotalExpRefunds.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "6. Schedule C\t\t\t\t\t" + strVal + "\n\n";

            ctlScheduleG.Text += "Expenditures made this period\n";
            strVal = decTotalScheduleB.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "7. Schedule B\t\t\t\t\t" + strVal + "\n";
            strVal = decUnItemizedTotalScheduleB.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "8. Un-Itemized In-Kind Contributions\t" + strVal + "\n";
            strVal = decTotal4.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "9. Schedule D [Expenditures]\t\t\t" + strVal + "\n";
            decVal = decTotalScheduleB + decTotal4 + decUnItemizedTotalScheduleB;
            // Stores that total in decSchedHLine28.
            decSchedHLine28 = decVal;
            strVal = decVal.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "10. Total\t\t\t\t\t\t\t\t" + strVal + "\n\n";
            ctlScheduleG.Text += "Reconcilation of Loan Account\n";
            strVal = decAggregateAmount_LoanBalance_Period_Start.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "11. Beginning Loan Balance\t\t\t" + strVal + "\n";
            strVal = decPeriodTotalRLoans.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "12. loans received this period\t\t" + strVal + "\n";
            decVal = decAggregateAmount_LoanBalance_Period_Start + decPeriodTotalRLoans;
            strVal = decVal.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "13. Subtotal\t\t\t\t\t" + strVal + "\n";
            strVal = decPeriodTotalExpLoanPayment.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "14. Subtract loans paid this period\t\t" + strVal + "\n";
            strVal = decAggregateAmount_LoanBalance_Period.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleG.Text += "15. Ending Loand Balance\t\t\t" + strVal;

        } //End Populate_ScheduleGTab

        /// <summary>
        /// Appends the Schedule H lines to the tab with the same 12-character "N2" alignment.
        /// Subtotals 17d, 18d, 27 and 28 are recomputed here from their parts rather than taken
        /// from parameters, so they match the XML only while the formulas agree.
        /// </summary>
        public void Populate_ScheduleHTab(decimal dec_VA_Sched_H_Line_16, decimal decSchedHLine17a, decimal decSchedHLine17b, decimal decSchedHLine17c, decimal decSchedHLine17e,
                                        decimal decSchedHLine18a, decimal decSchedHLine18b, decimal dec_VA_Sched_H_Line_18c, decimal decSchedHLine19, decimal decSchedHLine20,
                                        decimal dec_VA_Sched_H_Line_21, decimal dec_VA_Sched_H_Line_22, decimal decSchedHLine23, decimal decSchedHLine24, decimal decSchedHLine25, decimal dec_VA_Sched_H_Line_26, decimal decSchedHLine27, decimal decSchedHLine28, decimal decSchedHLine29)
        {

            decimal decVal;
            decVal = 0;
            string strVal;
            char chrFill = ' ';


            ctlScheduleH.Text += "Receipts and Disbursements\n";
            ctlScheduleH.Text += "\t\t\t\t\t\t\t\t\t\tAmount\n";
            strVal = dec_VA_Sched_H_Line_16.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "16. Beginning Balance\t\t\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine17a.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "17. Receipts for current period\n";
            ctlScheduleH.Text += "   a. Contributions received this period\t\t\t" + strVal + "\n";
            strVal = decSchedHLine17b.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   b. Bank interst, refunds and rebates\t\t\t" + strVal + "\n";
            strVal = decSchedHLine17c.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   c. Loans received this period\t\t\t\t" + strVal + "\n";
            decVal = decSchedHLine17a + decSchedHLine17b + decSchedHLine17c;
            strVal = decVal.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   d. Subtotal\t\t\t\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine17e.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   e. Total Expendable Funds\t\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine18a.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "18. Disbursements for current period\n";
            ctlScheduleH.Text += "   a. Expenditures this period\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine18b.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   b. Loans repaid this period\t\t\t\t" + strVal + "\n";
            strVal = dec_VA_Sched_H_Line_18c.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   c. Other surplus funds paid out\t\t\t\t" + strVal + "\n";
            decVal = decSchedHLine18a + decSchedHLine18b + dec_VA_Sched_H_Line_18c;
            strVal = decVal.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "   d. Total Payments Made\t\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine19.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "19. Ending Balance\t\t\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine20.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "20. Total Unpaid Debts\t\t\t\t\t\t" + strVal + "\n\n";
            ctlScheduleH.Text += "Receipts and Disbursements Election Cycle Totals\n";
            strVal = dec_VA_Sched_H_Line_21.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "21. Balance at start of cycle\t\t\t\t\t" + strVal + "\n";
            strVal = dec_VA_Sched_H_Line_22.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "22. Previous receipts (line 24 of last report\t\t" + strVal + "\n";
            strVal = decSchedHLine23.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "23. Receipts from current period\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine24.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "24. Total receipts this cycle\t\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine25.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "25. Total funds available\t\t\t\t\t" + strVal + "\n";
            strVal = dec_VA_Sched_H_Line_26.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "26. Previous disbursements (line 28 of last report)\t" + strVal + "\n";
            decVal = decSchedHLine18a + decSchedHLine18b + dec_VA_Sched_H_Line_18c;
            strVal = decVal.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "27. Disbursements from current period\t\t\t" + strVal + "\n";
            decVal = dec_VA_Sched_H_Line_26 + decSchedHLine18a + decSchedHLine18b + dec_VA_Sched_H_Line_18c;
            strVal = decVal.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "28. Total Disbursements this cycle\t\t\t\t" + strVal + "\n";
            strVal = decSchedHLine29.ToString("N2");
            strVal = strVal.PadLeft(12, chrFill);
            ctlScheduleH.Text += "29. Ending Balance\t\t\t\t\t\t" + strVal + "\n";

        } //End Populate_ScheduleHTab

        /// <summary>
        /// Builds the form: an information group with the upload-site link, the read-only committee
        /// code and security code, the folder and spreadsheet buttons, the pass/fail label and the
        /// file path box. Below it, a tab control holds the Schedule G, Schedule H, raw XML,
        /// validation and line-numbered XML pages. Report building happens later in Create_Reports.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            //Basic Dialog Info
            Text = "Virginia Disclosure Report";

            // Loads the election table that Summary_Totals_Reciept_Loan uses for election name
            // lookups.
            sqlelection.SqlLoad(null);

            layout.y += 8;

            layout.OpenSection();

            layout.OpenColumn();
            layout.OpenGroup("Additional Information Needed to Complete the Filing:");
            layout.NewLine();
            layout.NewLine();
            ctlLinkLabel = layout.CreateLinkLabel("Click here to Log into Virginia upload area", 350);
            ctlLinkLabel.RegisterLinkClicked(new LinkLabelLinkClickedEventHandler(OnClick_OpenVirginiaSOSLogin));
            layout.NewLine();
            layout.NewLine();
            // Both filing credentials are shown read-only from the committee master.
            ExtDesk_TextBox txtBox = layout.CreateTextBox("Committee Code", 100, 100, true);
            txtBox.Text = context.global.sqlcommitteeMaster.ElectronicFilingUserId.Text;
            txtBox.ReadOnly = true;

            layout.NewLine();
            txtBox = layout.CreateTextBox("Security Code", 100, 100, true);
            txtBox.Text = context.global.sqlcommitteeMaster.ElectronicFilingPassword.Text;
            txtBox.ReadOnly = true;

            layout.NewLine();
            layout.CreateLabel("File to upload is located at: ", 200);
            ctlOpenFileLocationButton = layout.CreateButton("Open Folder", 100, new EventHandler(OnClick_OpenFolder));
            ctlOpenInExcel = layout.CreateButton("Open In Excel", 100, new EventHandler(OnClick_OpenInExcel));
            // Starts with empty text; SaveReport sets its text and colors after validation.
            ctlPassFailLabel = layout.CreateLabel("", 80);
            layout.y += 5;
            layout.NewLine();
            // Read-only and word-wrapped so a long path stays visible.
            ctlFileLocation = layout.CreateRichTextBox(400, 50, true);
            ctlFileLocation.ReadOnly = true;
            ctlFileLocation.WordWrap = true;

            layout.y += 3;

            layout.CloseGroup();
            layout.CloseColumn();
            layout.CloseSection();

            layout.OpenSection();
            // The tab control is held in a local variable and anchored on all sides, so it resizes
            // with the form.
            ExtDesk_TabControl ctlltabControl = layout.CreateTabControl(800, 400);
            layout.CloseSection();

            ctlltabControl.AnchorAllSides();

            // Tab order: Schedule G, Schedule H, raw XML, validation errors, XML with line
            // numbers. Each helper creates the text box field that the report methods later fill.
            ExtDesk_TabPage tabpageSchedG = ctlltabControl.CreateTabPage("Schedule G");
            PrepareControls_CreateTabPage_ScheduleG(tabpageSchedG);

            ExtDesk_TabPage tabpageSchedH = ctlltabControl.CreateTabPage("Schedule H");
            PrepareControls_CreateTabPage_ScheduleH(tabpageSchedH);

            ExtDesk_TabPage tabpage = ctlltabControl.CreateTabPage("Raw XML Data");
            PrepareControls_CreateTabPage_XML(tabpage);

            ExtDesk_TabPage tabpageXSD = ctlltabControl.CreateTabPage("Errors (xsd validation)");
            PrepareControls_CreateTabPage_XSD(tabpageXSD);

            ExtDesk_TabPage tabpageXMLline = ctlltabControl.CreateTabPage("XML with Line Numbers)");
            PrepareControls_CreateTabPage_XMLlines(tabpageXMLline);

            //Create control button for cancel/close
            CreateControlButton_Cancel();
        } // End PrepareControls

        /// <summary>
        /// Creates the Schedule G box: filling its page, not wrapping, read-only, and in a
        /// monospaced font so the padded columns line up.
        /// </summary>
        public void PrepareControls_CreateTabPage_ScheduleG(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.OpenColumn();
            ctlScheduleG = layout.CreateRichTextBox(this.Width - 25, 210, false);
            ctlScheduleG.Dock = DockStyle.Fill;
            ctlScheduleG.WordWrap = false;
            ctlScheduleG.ReadOnly = true;
            ctlScheduleG.Font = ExtDesk_Font.LucidaConsole_10pt_Regular;
            layout.CloseColumn();
            tabpage.CloseLayout();
        } //End PrepareControls_CreateTabPage_ScheduleG

        /// <summary>
        /// Same layout as the Schedule G page, for the Schedule H text.
        /// </summary>
        public void PrepareControls_CreateTabPage_ScheduleH(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.OpenColumn();
            ctlScheduleH = layout.CreateRichTextBox(this.Width - 25, 210, false);
            ctlScheduleH.Dock = DockStyle.Fill;
            ctlScheduleH.WordWrap = false;
            ctlScheduleH.ReadOnly = true;
            ctlScheduleH.Font = ExtDesk_Font.LucidaConsole_10pt_Regular;
            layout.CloseColumn();
            tabpage.CloseLayout();
        } //End PrepareControls_CreateTabPage_ScheduleH

        /// <summary>
        /// Same layout, for the raw XML that SaveReport and Create_XML_Report write.
        /// </summary>
        public void PrepareControls_CreateTabPage_XML(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.OpenColumn();
            ctlXMLFileOutput = layout.CreateRichTextBox(this.Width - 25, 210, false);
            ctlXMLFileOutput.Dock = DockStyle.Fill;
            ctlXMLFileOutput.WordWrap = false;
            ctlXMLFileOutput.ReadOnly = true;
            ctlXMLFileOutput.Font = ExtDesk_Font.LucidaConsole_10pt_Regular;
            layout.CloseColumn();
            tabpage.CloseLayout();
        } //End PrepareControls_CreateTabPage_XML

        /// <summary>
        /// Same layout, for the numbered XML shown when validation fails.
        /// </summary>
        public void PrepareControls_CreateTabPage_XMLlines(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.OpenColumn();
            ctlXMLWithLineNumbers = layout.CreateRichTextBox(this.Width - 25, 210, false);
            ctlXMLWithLineNumbers.Dock = DockStyle.Fill;
            ctlXMLWithLineNumbers.WordWrap = false;
            ctlXMLWithLineNumbers.ReadOnly = true;
            ctlXMLWithLineNumbers.Font = ExtDesk_Font.LucidaConsole_10pt_Regular;
            layout.CloseColumn();
            tabpage.CloseLayout();
        } //End PrepareControls_CreateTabPage_XMLlines

        /// <summary>
        /// This box is neither set read-only nor given the monospaced font, unlike the other tabs.
        /// </summary>
        public void PrepareControls_CreateTabPage_XSD(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.OpenColumn();
            ctlXSDNotes = layout.CreateRichTextBox(this.Width - 25, 210, false);
            ctlXSDNotes.Dock = DockStyle.Fill;
            ctlXSDNotes.WordWrap = false;
            layout.CloseColumn();
            tabpage.CloseLayout();
        } //End PrepareControls_CreateTabPage_XSD

        /// <summary>
        /// The toolstrip shows only a bold title label.
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            ExtDesk_ToolStripLabel toolLabel = toolstrip.AddLabel("Virginia Disclosure Report", null);
            toolLabel.SetFontBold();
        }	//End: PrepareToolStrip

        /// <summary>
        /// Writes the report to a dated file in a reports folder under the user's Documents folder,
        /// trying serial numbers 00 to 99 until a name is free. For XML it validates the file
        /// against the bundled XSD, copies the XSD beside it and sets the pass/fail label. It then
        /// offers a save dialog in one case, writes a developer-only copy, launches the print view
        /// or an information message, and records the path and folder.
        /// </summary>
        public void SaveReport()
        {
            string DirectoryString;
            string ShortFilename;
            string filename;
            string DateString, FileString;
            string strFileOutputString;
            System.IO.FileInfo txtFile;
            string ext;

            // isRunningXML is set in the constructor, so the .xml branches are the ones that run.
            if (isRunningXML)
                ext = ".xml";
            else
                ext = ".TXT";

            System.DateTime DateTimeNow = System.DateTime.Now;

            //Build the Current Directory Name...
            DirectoryString = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Drops a trailing backslash so the subfolder can be appended with a leading
            // backslash.
            if (DirectoryString.Substring(DirectoryString.Length - 1, 1) == "\\")
            { DirectoryString = DirectoryString.Substring(0, DirectoryString.Length - 1); }
            DirectoryString += "\\Trail Blazer\\StateRpts";
            // Creating a folder that already exists is not an error, so this also covers later
            // runs.
            System.IO.Directory.CreateDirectory(DirectoryString);

            // The short path form is used for the files; the long DirectoryString is what the user
            // sees in ctlFileLocation.
            ShortFilename = context.global.Win32.GetShortPathName(DirectoryString);

            // File names are the date as yyMMdd plus a two-digit serial. For example, with files
            // 00 and 01 already present for that day, the third save uses serial 02 and the .xml
            // extension.
            DateString = "\\" + DateTimeNow.ToString("yyMMdd");
            for (int SerNo = 0; SerNo < 100; SerNo++)
            {
                if (!System.IO.File.Exists(ShortFilename + DateString + SerNo.ToString("00") + ext))
                {
                    DateString = DateString + SerNo.ToString("00") + ext;
                    txtFile = new FileInfo(ShortFilename + DateString);
                    // Writes the whole text in one call and closes the writer before validation
                    // reads the file.
                    writer = txtFile.CreateText();
                    if (!isRunningXML)
                        writer.WriteLine(strFileToUpload);
                    else
                    {
                        // The XML file content is taken from the writer, not from strFileToUpload.
                        strFileOutputString = xmlwritertrl.UTF8ToText();
                        writer.WriteLine(strFileOutputString);

                    }
                    writer.Close();
                    // Validation runs on the file just written, against the XSD in the
                    // application's VA folder. That XSD is then copied beside the output,
                    // overwriting any earlier copy.
                    if (isRunningXML)
                    {
                        //xsd validation
                        ctlXSDNotes.Text = ExtCore_XmlReaderSettings.ValidateXsd(context, txtFile.FullName, context.global.Application.StartupPath + "\\VA\\contributionreport.xsd");

                        //copy xsd to the directory
                        System.IO.File.Copy(context.global.Application.StartupPath + "\\VA\\contributionreport.xsd", ShortFilename + "\\contributionreport.xsd", true);

                        // An empty validation result means a pass: green label with white text.
                        // Any text means failure: red label.
                        if (ctlXSDNotes.Text == "")
                        {
                            ctlXSDNotes.Text = "Report passed. No errors.";
                            ctlPassFailLabel.Text = "Report Passed";
                            ctlPassFailLabel.BackColor = System.Drawing.Color.Green;
                            ctlPassFailLabel.ForeColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            ctlPassFailLabel.Text = "Report Failed";
                            ctlPassFailLabel.BackColor = System.Drawing.Color.Red;
                        }
                    }
                    // Stops at the first free serial, so at most one file is written per run.
                    break;
                } //End if file not exists
            } //End For Directory Manager

            // This check looks for a file named with the date, serial 99 and a .TXT extension.
            // When it exists, the user is asked for a file name instead.
            if (System.IO.File.Exists(ShortFilename + DateString + "99.TXT"))
            {
                // The save dialog starts in the reports folder with a suggested name; cancelling
                // returns before the path fields at the end are updated.
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                dialog.Filter = "TXT File (*.TXT)|*.TXT|text files (*.txt)|*.txt*|All files (*.*)|*.*";
                dialog.Title = "VA Disclosure Report - Save As";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.InitialDirectory = DirectoryString;
                dialog.FileName = "VA" + System.DateTime.Now.ToString("MMddyy");
                DialogResult ReportResults = dialog.ShowDialog();
                if (ReportResults != DialogResult.OK)
                { return; }

                DateString = "\\" + System.IO.Path.GetFileName(dialog.FileName);
                filename = dialog.FileName;
                FileInfo fileToSaveTo = new FileInfo(filename);
                txtFile = fileToSaveTo;
                writer = fileToSaveTo.CreateText();
                // The chosen file receives strFileToUpload.
                writer.WriteLine(strFileToUpload);
                writer.Close();

            } //If too many files...

            //save off a file that is readable in excel...
            if (context.global.Developer)
            {
                // Developer-only copy of the tab-separated printable text, saved beside the report
                // with an extra suffix for opening in a spreadsheet.
                FileInfo fileToSaveTo = new FileInfo(ShortFilename + DateString + ".dragThisIntoExcel.txt");
                writer = fileToSaveTo.CreateText();
                writer.WriteLine(strForReportHardCopy);
                writer.Close();
            }

            //Final File Layout of CRL output....
            if (DateTime.Now > DateTime.Parse("7/25/2017"))
            {
                // Writes the full printable text to the console trace after a fixed cutoff date.
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strForReport:  \n" + strForReportHardCopy?.ToString(), ExtCore.ExtCore_Debug.GetSourceLoc());
            }
            // Only the regular report type launches the printable view. Any other type shows the
            // information message instead.
            if (formVA.ctlReportType_Report.Checked)
            {
                TrlDesk_PrintDoc_FinanceReport_VA.Launch(formContainer, strForReportHardCopy.ToString());
            }
            else //Large contribution report layout output
            {
                string strMsg;
                strMsg = "The large contribution report does not produce a printable view like the regular report.\r\n\r\n";
                strMsg = strMsg + "Please see the Raw XML Data tab or click the Open In Excel button to see details of the report.";
                ExtCore_Util.DisplayInformation(context, strMsg);
            }

            // The path shown is the long folder name plus the file name chosen above.
            // OnClick_OpenInExcel shortens it again when it opens the file.
            ctlFileLocation.Text = DirectoryString + DateString;
            ctlXMLFileOutput.Text = strFileToUpload;

            // Stored for the open-folder button.
            strFileFolderLocation = DirectoryString;

        } //End SaveReport

        /// <summary>
        /// Appends the cover-page block to the hard copy: the report type, amendment flag, period
        /// dates, and the cycle-start and prior-report cash figures from formVA, between the
        /// "coverpage" and "coverpageend" markers.
        /// </summary>
        public void SaveReport_CoverPage()
        {
            strForReportHardCopy.Append("coverpage\n");
            // When none of the three report-type options is checked, the type line is left out but
            // its line break is still added.
            if (formVA.ctlReportType_Final.Checked)
            {
                strForReportHardCopy.Append("Report Type: \tFinal");
            }
            else if (formVA.ctlReportType_LargeContribution.Checked)
            {
                strForReportHardCopy.Append("Report Type: \tLarge Contribution");
            }
            else if (formVA.ctlReportType_Report.Checked)
            {
                strForReportHardCopy.Append("Report Type: \tRegular Report");
            }
            strForReportHardCopy.Append("\n");

            if (formVA.ctlAmendment.Checked)
            {
                strForReportHardCopy.Append("Amendment: \tYes");
            }
            else
            {
                strForReportHardCopy.Append("Amendment: \tNo");
            }
            strForReportHardCopy.Append("\n");

            strForReportHardCopy.Append("Start Date\t");
            // "d" is the current culture's short date pattern.
            strForReportHardCopy.Append(formVA.ctlBeginTime.Value.ToString("d"));
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("Thru Date\t");
            strForReportHardCopy.Append(formVA.ctlEndTime.Value.ToString("d"));
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("Cycle Starting Cash\t");
            // These figures use the controls' numeric Data values formatted as currency, while
            // Schedule H parses the same boxes' Text.
            strForReportHardCopy.Append(this.formVA.ctlJanuary1Cash.Data.ToString("C"));
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("Line 19 from prior report (period beginning cash\t");
            strForReportHardCopy.Append(this.formVA.ctlBeginningCash.Data.ToString("C"));
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("Line 24 from prior report\t");
            strForReportHardCopy.Append(this.formVA.ctlLine24PriorReport.Data.ToString("C"));
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("Line 28 from prior report\t");
            strForReportHardCopy.Append(this.formVA.ctlLine28PriorReport.Data.ToString("C"));
            strForReportHardCopy.Append("\n");
            strForReportHardCopy.Append("coverpageend");
            strForReportHardCopy.Append("\n");
        }

        /// <summary>
        /// Classifies the contribution loaded in DiscData into itemized or unitemized totals for
        /// the cycle and, if deposited on or after the period start, for the period. It relies on
        /// the aggregate left by the preceding Find_Aggregate_ContributionAmount_Ver2 call. The
        /// threshold is new decimal(1999, 0, 0, false, 2), which equals 19.99.
        /// </summary>
        public void Summary_Find_ContributionItemized()
        {
            decCycleTotalContribIND += DiscData.sqlcontribution.Amount.Data;
            // An aggregate above 19.99 makes the row itemized. A negative amount is then judged by
            // the aggregate before it: for example, an aggregate of 15 with an amount of -10 gives
            // 25, which is above 19.99, so the refund reduces the itemized total.
            if (decAggregateAmount_Contribution_Cycle > new decimal(1999, 0, 0, false, 2))
            { decCycleTotalContribINDi = decCycleTotalContribINDi + DiscData.sqlcontribution.Amount.Data; }
            else if (DiscData.sqlcontribution.Amount.Data < 0)
            {
                if ((decAggregateAmount_Contribution_Cycle + -DiscData.sqlcontribution.Amount.Data) > new decimal(1999, 0, 0, false, 2))
                { decCycleTotalContribINDi = decCycleTotalContribINDi + DiscData.sqlcontribution.Amount.Data; }
                else
                { decCycleTotalContribINDun = decCycleTotalContribINDun + DiscData.sqlcontribution.Amount.Data; }
            }
            else
            { decCycleTotalContribINDun = decCycleTotalContribINDun + DiscData.sqlcontribution.Amount.Data; }

            // Period membership here follows the deposit date, while the schedules filter on the
            // contribution date.
            if (DiscData.sqlcontribution.DepositDate.Data >= DiscData.dtBeginPeriod)
            {
                decPeriodTotal_ContribIND += DiscData.sqlcontribution.Amount.Data;
                if (decAggregateAmount_Contribution_Cycle > new decimal(1999, 0, 0, false, 2))
                {
                    // Payment method id 4 goes to the nonmoney period totals; every other method
                    // goes to the money totals.
                    if (DiscData.sqlcontribution.PaymentMethodId.Data != 4)
                    { decPeriodTotal_Contrib_money_INDi = decPeriodTotal_Contrib_money_INDi + DiscData.sqlcontribution.Amount.Data; }
                    else
                    { decPeriodTotal_Contrib_nonmoney_INDi = decPeriodTotal_Contrib_nonmoney_INDi + DiscData.sqlcontribution.Amount.Data; }
                }
                else if (DiscData.sqlcontribution.Amount.Data < 0)
                {
                    if ((decAggregateAmount_Contribution_Cycle + -DiscData.sqlcontribution.Amount.Data) > new decimal(1999, 0, 0, false, 2))
                    {
                        if (DiscData.sqlcontribution.PaymentMethodId.Data != 4)
                        { decPeriodTotal_Contrib_money_INDi = decPeriodTotal_Contrib_money_INDi + DiscData.sqlcontribution.Amount.Data; }
                        else
                        { decPeriodTotal_Contrib_nonmoney_INDi = decPeriodTotal_Contrib_nonmoney_INDi + DiscData.sqlcontribution.Amount.Data; }
                    }
                    else
                    {
                        if (DiscData.sqlcontribution.PaymentMethodId.Data != 4)
                        { decPeriodTotal_Contrib_money_INDun = decPeriodTotal_Contrib_money_INDun + DiscData.sqlcontribution.Amount.Data; }
                        else
                        { decPeriodTotal_Contrib_nonmoney_INDun = decPeriodTotal_Contrib_nonmoney_INDun + DiscData.sqlcontribution.Amount.Data; }
                    }
                }
                else
                {
                    if (DiscData.sqlcontribution.PaymentMethodId.Data != 4)
                    { decPeriodTotal_Contrib_money_INDun = decPeriodTotal_Contrib_money_INDun + DiscData.sqlcontribution.Amount.Data; }
                    else
                    { decPeriodTotal_Contrib_nonmoney_INDun = decPeriodTotal_Contrib_nonmoney_INDun + DiscData.sqlcontribution.Amount.Data; }
                }
            } //End: DepositDate>=DT before

        } //End: Summary_Find_ContributionItemized

        /// <summary>
        /// Runs the five summary passes in order: contributions, expenditures, refunds and
        /// receipts, loans received, loan payments. Each pass zeroes and fills its own totals,
        /// except the contribution pass, which only adds to its fields. Create_XML_Report calls
        /// this before any schedule, because Schedules C, D, E, G and H and the cash balance read
        /// these totals.
        /// </summary>
        public void Summary_GetTotals()
        {
            Summary_Totals_Receipt_Contribution();
            Summary_Totals_Exp_Expenditures();
            Summary_Totals_Receipt_Repayments_Expenditures();
            Summary_Totals_Reciept_Loan();
            Summary_Totals_Exp_Repayments_Loan();
        } //End Summary_GetTotals

        /// <summary>
        /// Splits expenditures into itemized and unitemized totals for the cycle and the period. An
        /// expenditure is itemized when its payee's running period aggregate exceeds 19.99.
        /// Credit-card expenditures are skipped. Because the running aggregate follows consecutive
        /// rows, the result depends on the rows being grouped by payee.
        /// </summary>
        public void Summary_Totals_Exp_Expenditures()
        {
            // Resetting the last payee id makes the first row start a fresh aggregate.
            intLastPayeeID = 0;
            decAggregateAmount_Expenditure_Period = 0;
            decCycleTotalExpendituresItem = 0;
            decPeriodTotalExpendituresItem = 0;
            decCycleTotalExpendituresNotItem = 0;
            decPeriodTotalExpendituresNotItem = 0;

            if (DiscData.sqlexpenditure.dtable.Rows.Count > 0)
            {
                // A progress window is shown only when there are rows, and it steps once per row.
                frmProgress = new ExtDesk_Compact_Progress(context, this, DiscData.sqlexpenditure.dtable.Rows.Count);
                frmProgress.Launch();
                frmProgress.SetText("Beginning Expenditure Summary");
                for (int i = 0; i < DiscData.sqlexpenditure.dtable.Rows.Count; i++)
                {

                    frmProgress.Step();
                    ExtCore_Application.DoEvents(context);
                    frmProgress.Refresh();

                    DiscData.sqlexpenditure.GetData(i);

                    // Credit-card expenditures are left out of every total here.
                    if (DiscData.sqlexpenditure.CreditCardExpenditure.Data) { continue; }

                    Find_Aggregate_ExpenditureAmount();

                    // The test uses the running period aggregate. For example, a payee's rows of
                    // 10 then 15 in the period give aggregates of 10 and then 25: the first row
                    // counts as unitemized and the second as itemized.
                    if (decAggregateAmount_Expenditure_Period > new decimal(1999, 0, 0, false, 2))
                    {
                        decCycleTotalExpendituresItem += DiscData.sqlexpenditure.Amount.Data;
                        if (DiscData.sqlexpenditure.ExpenditureDate.Data >= DiscData.dtBeginPeriod)
                        { decPeriodTotalExpendituresItem = decPeriodTotalExpendituresItem + DiscData.sqlexpenditure.Amount.Data; }
                    }
                    else
                    {
                        decCycleTotalExpendituresNotItem = decCycleTotalExpendituresNotItem + DiscData.sqlexpenditure.Amount.Data;
                        if (DiscData.sqlexpenditure.ExpenditureDate.Data >= DiscData.dtBeginPeriod)
                        { decPeriodTotalExpendituresNotItem = decPeriodTotalExpendituresNotItem + DiscData.sqlexpenditure.Amount.Data; }
                    }
                } //End For Expenditures
                frmProgress.Close();
            } //End if we have some data to work with
        } //End Summary_Totals_Exp_Expenditures

        /// <summary>
        /// Sums interest plus principal of loan payments: from the cycle start into the cycle
        /// total, and from the period start into the period total.
        /// </summary>
        public void Summary_Totals_Exp_Repayments_Loan()
        {
            decCycleTotalExpLoanPayment = 0;
            decPeriodTotalExpLoanPayment = 0;

            if (DiscData.sqlloanpayment.dtable.Rows.Count > 0)
            {
                frmProgress = new ExtDesk_Compact_Progress(context, this, DiscData.sqlloanpayment.dtable.Rows.Count);
                frmProgress.Launch();
                frmProgress.SetText("Beginning Loan Payment Summary");
                for (int i = 0; i < DiscData.sqlloanpayment.dtable.Rows.Count; i++)
                {
                    frmProgress.Step();
                    ExtCore_Application.DoEvents(context);
                    frmProgress.Refresh();
                    DiscData.sqlloanpayment.GetData(i);
                    // Payments dated before the cycle start are ignored in both totals.
                    if (DiscData.sqlloanpayment.Date.Data >= DiscData.dtBeginCycle)
                    {
                        // Both interest and principal are added. For example, a payment of 20
                        // interest and 180 principal adds 200.
                        decCycleTotalExpLoanPayment = decCycleTotalExpLoanPayment + DiscData.sqlloanpayment.AmountInterest.Data;
                        decCycleTotalExpLoanPayment = decCycleTotalExpLoanPayment + DiscData.sqlloanpayment.AmountPrincipal.Data;
                        if (DiscData.sqlloanpayment.Date.Data >= DiscData.dtBeginPeriod)
                        {
                            decPeriodTotalExpLoanPayment = decPeriodTotalExpLoanPayment + DiscData.sqlloanpayment.AmountInterest.Data;
                            decPeriodTotalExpLoanPayment = decPeriodTotalExpLoanPayment + DiscData.sqlloanpayment.AmountPrincipal.Data;
                        }
                    } //End: DepositDate>=DT before
                } //End For LoanPayment
                frmProgress.Close();
            }
        } //End Summary_Totals_Exp_Repayments_Loan

        /// <summary>
        /// Adds up contributions for the cycle and the period and then classifies each into
        /// itemized totals. Undeposited monetary gifts, method 9 and exempt legal services are
        /// dropped before the aggregate query. Method 10, earmark pass-throughs and redesignated or
        /// reattributed rows are dropped after it. The period test uses the deposit date.
        /// </summary>
        public void Summary_Totals_Receipt_Contribution()
        {
            // Clears the last contact id used by the older running aggregate.
            intLastVoterID = 0;

            if (DiscData.sqlcontribution.dtable.Rows.Count > 0)
            {
                frmProgress = new ExtDesk_Compact_Progress(context, this, DiscData.sqlcontribution.dtable.Rows.Count);
                frmProgress.Launch();
                frmProgress.SetText("Beginning Contribution Summary");
                for (int i = 0; i < DiscData.sqlcontribution.dtable.Rows.Count; i++)
                {
                    frmProgress.Step();
                    ExtCore_Application.DoEvents(context);
                    frmProgress.Refresh();

                    DiscData.sqlcontribution.GetData(i);
                    // In-kind gifts are kept even when not marked deposited; monetary gifts must
                    // be deposited.
                    if ((DiscData.sqlcontribution.PaymentMethodId.Data != (int)TrlCore_Enum_PaymentMethod.NonMonetary) && (DiscData.sqlcontribution.Deposited.Data == false))
                    {
                        continue;
                    }

                    if (DiscData.sqlcontribution.PaymentMethodId.Data == 9) { continue; }
                    if (DiscData.sqlcontribution.ExemptLegalServiceFlag.Data) { continue; }


                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "Call to aggregate from Total/Receipts/Contribution  ", ExtCore.ExtCore_Debug.GetSourceLoc());
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "B4    Summary Totals Call to Find/Agg:  " + decCycleTotalContrib.ToString(), ExtCore.ExtCore_Debug.GetSourceLoc());
                    // The aggregate is queried for this row's contact and date and left in
                    // decAggregateAmount_Contribution_Cycle for Summary_Find_ContributionItemized
                    // at the end of the loop.
                    Find_Aggregate_ContributionAmount_Ver2(this.sqlcontribution.ContactId.Data, sqlcontribution.ContributionDate.Data);

                    // These rows are dropped only after the aggregate query, so they are not added
                    // to either total.
                    if (DiscData.sqlcontribution.PaymentMethodId.Data == 10) { continue; }
                    if (DiscData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data) { continue; }
                    if (DiscData.sqlcontribution.Redesignation.Data) { continue; }
                    if (DiscData.sqlcontribution.Reattribution.Data) { continue; }
                    if (DiscData.sqlcontribution.Reattributed.Data) { continue; }
                    if (DiscData.sqlcontribution.Redesignated.Data) { continue; }

                    decCycleTotalContrib += DiscData.sqlcontribution.Amount.Data;
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "AFTER Summary Totals Call to Find/Agg:  " + decCycleTotalContrib.ToString(), ExtCore.ExtCore_Debug.GetSourceLoc());

                    // Period membership follows the deposit date.
                    if (DiscData.sqlcontribution.DepositDate.Data >= DiscData.dtBeginPeriod)
                    {
                        decPeriodTotal_Contrib += DiscData.sqlcontribution.Amount.Data;

                        // Developer-only log gated by a fixed cutoff date that has already passed.
                        if (context.global.Developer)
                        {

                            if (DateTime.Now < DateTime.Parse("1/1/2011"))
                            {
                                StreamWriter sw;
                                string strFolderPath = @"c:\temp\TBZConsole";
                                if (Directory.Exists(strFolderPath))
                                {
                                    sw = new StreamWriter(strFolderPath + @"\console.txt", true);

                                    sw.WriteLine("Trl/Card/Disclosure/VA.Find/Aggregate/Contribution/Amount");
                                    sw.WriteLine("VoterID =   " + DiscData.sqlcontribution.ContactId.Data.ToString());
                                    sw.WriteLine("Last  =     " + DiscData.sqlcontribution.sqlvoter.LastName.Text);
                                    sw.WriteLine("First  =     " + DiscData.sqlcontribution.sqlvoter.FirstName.Text);
                                    sw.WriteLine("ContribID = " + DiscData.sqlcontribution.ContributionId.Data.ToString());
                                    sw.WriteLine("Amount   =  " + DiscData.sqlcontribution.Amount.Data.ToString());
                                    sw.WriteLine("Cummul   = " + decPeriodTotal_Contrib.ToString());
                                    sw.Flush();
                                    sw.Close();
                                }
                            }
                        }
                    } //End: DepositDate>=DT before
                    // Called last for each row that passed every filter, so the itemized split
                    // uses this row's aggregate.
                    Summary_Find_ContributionItemized();
                } //End For Contributions
                frmProgress.Close();
            }

        } //End Summary_Totals_Receipt_Contribution

        public void Summary_Totals_Receipt_Repayments_Expenditures()
        {
            decCycleTotalExpRefunds = 0;
            decPeriodTotalExpRefunds = 0;

            //First Run through all the expenditure refunds to sum up the totals for display on schedule G and this forecast...
            if (DiscData.sqlexpenditurerefund.dtable.Rows.Count > 0)
            {
                frmProgress = new ExtDesk_Compact_Progress(context, this, DiscData.sqlexpenditurerefund.dtable.Rows.Count);
                frmProgress.Launch();
                frmProgress.SetText("Beginning Expenditure Refunds Summary");
                for (int i = 0; i < DiscData.sqlexpenditurerefund.dtable.Rows.Count; i++)
                {
                    frmProgress.Step();
                    ExtCore_Application.DoEvents(context);
                    frmProgress.Refresh();

                    DiscData.sqlexpenditurerefund.GetData(i);
                    // Rows dated before the cycle start are ignored; rows on or after the period
                    // start also count toward the period.
                    if (DiscData.sqlexpenditurerefund.Date.Data >= DiscData.dtBeginCycle)
                    {
                        decCycleTotalExpRefunds = decCycleTotalExpRefunds + DiscData.sqlexpenditurerefund.Amount.Data;
                        if (DiscData.sqlexpenditurerefund.Date.Data >= DiscData.dtBeginPeriod)
                        { decPeriodTotalExpRefunds = decPeriodTotalExpRefunds + DiscData.sqlexpenditurerefund.Amount.Data; }
                    }
                } //End For ExpenditureRefund
                frmProgress.Close();
            }

            //Try to accumulate any payee receipts for refunds of expenses we have made for the candidate...
            if (DiscData.sqlreceipt.dtable.Rows.Count > 0)
            {
                // Receipts go into the same refund totals, matching Schedule C, which lists both
                // kinds.
                frmProgress = new ExtDesk_Compact_Progress(context, this, DiscData.sqlreceipt.dtable.Rows.Count);
                frmProgress.Launch();
                frmProgress.SetText("Beginning Expenditure Refunds Summary");
                for (int i = 0; i < DiscData.sqlreceipt.dtable.Rows.Count; i++)
                {
                    frmProgress.Step();
                    ExtCore_Application.DoEvents(context);
                    frmProgress.Refresh();


                    DiscData.sqlreceipt.GetData(i);
                    if (DiscData.sqlreceipt.Date.Data >= DiscData.dtBeginCycle)
                    {
                        decCycleTotalExpRefunds = decCycleTotalExpRefunds + DiscData.sqlreceipt.Amount.Data;
                        if (DiscData.sqlreceipt.Date.Data >= DiscData.dtBeginPeriod)
                        { decPeriodTotalExpRefunds = decPeriodTotalExpRefunds + DiscData.sqlreceipt.Amount.Data; }
                    }
                } //End For Receipts
                frmProgress.Close();
            }

        } //End Summary_Totals_Receipt_Repayments_Expenditures

        /// <summary>
        /// Sums loans dated within the period into cycle and period totals. Each total is split
        /// into candidate loans (lender type "CAN", or guaranteed by the candidate) and other
        /// loans.
        /// </summary>
        public void Summary_Totals_Reciept_Loan()
        {
            decCycleTotalRLoans = 0;
            decPeriodTotalRLoans = 0;
            decCycleTotalRLoansCAN = 0;
            decPeriodTotalRLoansCAN = 0;
            decCycleTotalRLoansOTH = 0;
            decPeriodTotalRLoansOTH = 0;
            string strElectionType = "";

            if (DiscData.sqlloan.dtable.Rows.Count > 0)
            {
                frmProgress = new ExtDesk_Compact_Progress(context, this, DiscData.sqlloan.dtable.Rows.Count);
                frmProgress.Launch();
                frmProgress.SetText("Beginning Loan Summary");
                for (int i = 0; i < DiscData.sqlloan.dtable.Rows.Count; i++)
                {
                    frmProgress.Step();
                    ExtCore_Application.DoEvents(context);
                    frmProgress.Refresh();

                    DiscData.sqlloan.GetData(i);

                    // Looks up the election name for each loan in the election table loaded by
                    // PrepareControls.
                    strElectionType = sqlelection.GetElectionName(DiscData.sqlloan.ElectionId.Data);

                    // The window includes the period start and excludes the period end. For
                    // example, a loan dated exactly at dtEndingPeriod is left out here, although
                    // Schedule E's inclusive test lists it.
                    if ((DiscData.sqlloan.Date.Data >= DiscData.dtBeginPeriod) && (DiscData.sqlloan.Date.Data < DiscData.dtEndingPeriod))
                    {
                        decCycleTotalRLoans = decCycleTotalRLoans + DiscData.sqlloan.Amount.Data;
                        bool candidateGuaranteed = false;
                        // The guarantee lookup runs only for loans flagged as having guarantors.
                        if (DiscData.sqlloan.Guarantors.Data) candidateGuaranteed = DiscData.sqlloanguarantee.FindifCandidateGuaranteed(DiscData.sqlloan.LoanId.Data);
                        // A lender typed "CAN" counts as a candidate loan, and so does a loan the
                        // candidate guaranteed; everything else is counted as other.
                        if (DiscData.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                        { decCycleTotalRLoansCAN = decCycleTotalRLoansCAN + DiscData.sqlloan.Amount.Data; }
                        else
                        {
                            if (candidateGuaranteed)
                            { decCycleTotalRLoansCAN = decCycleTotalRLoansCAN + DiscData.sqlloan.Amount.Data; }
                            else
                            { decCycleTotalRLoansOTH = decCycleTotalRLoansOTH + DiscData.sqlloan.Amount.Data; }
                        }

                        // This repeats the outer start-date test, so every loan counted above is
                        // also counted in the period totals.
                        if (DiscData.sqlloan.Date.Data >= DiscData.dtBeginPeriod)
                        {
                            decPeriodTotalRLoans = decPeriodTotalRLoans + DiscData.sqlloan.Amount.Data;
                            if (DiscData.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                            { decPeriodTotalRLoansCAN = decPeriodTotalRLoansCAN + DiscData.sqlloan.Amount.Data; }
                            else
                            {
                                if (candidateGuaranteed)
                                { decPeriodTotalRLoansCAN = decPeriodTotalRLoansCAN + DiscData.sqlloan.Amount.Data; }
                                else
                                { decPeriodTotalRLoansOTH = decPeriodTotalRLoansOTH + DiscData.sqlloan.Amount.Data; }
                            }
                        }

                    } //End: DepositDate>=DT before
                } //End For Loan
                frmProgress.Close();
            }
        } //End Summary_Totals_Reciept_Loan
    } //End TrlDesk_Card_Disclosure_VA Class
} //End Namespace TrlDeskNet
