/*
 * Builds a delimited disclosure report for a committee and holds the state for that work:
 * on-screen controls, running period and cycle totals, SQL table objects and two text buffers. The
 * constructor makes the disclosure report table the card's main table and prepares tables for
 * disclosure accounts, contributions, contribution refunds, expenditures and expenditure refunds,
 * each tied back to this panel. Output is built one record at a time. The Append methods format a
 * value and add it as a field to sbLine, placing strFieldDelimiter between fields, and
 * AppendLineToContent adds whole lines to sbContent. Subclasses override the empty virtual actions
 * and must supply the abstract code lookups that differ between implementations.
 */
using ExtCore;
using ExtDeskNet;
using Janus.Windows.CalendarCombo;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{    
    #region Class Definition

	public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
	{
        // AIMS data elements and their quurent data
        public bool    flgItemized;
        public bool    flgOrganization;
        public bool    flgPaidBeforePeriod;
        public decimal decLoanBalance;
        public decimal decLoanPayments;

        /// <summary>
        /// The constructor creates none of these controls. Each control field therefore stays null
        /// until something assigns it, and code that reads one must run after that assignment.
        /// </summary>
        public ExtDeskNet.ExtDesk_Button     ctlGenerate;
        public ExtDeskNet.ExtDesk_Button     ctlSaveReport;
        public ExtDeskNet.ExtDesk_CheckBox               ctlAmend;
        public ExtDeskNet.ExtDesk_CheckBox               ctlElectioneering;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadCandidates;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadContributionRefunds;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadContributions;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadExpenditureRefunds;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadExpenditures;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadLoanGuarantors;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadLoanPayments;
        public ExtDeskNet.ExtDesk_CheckBox               ctlUploadLoans;
        public ExtDeskNet.ExtDesk_ComboBox               ctlCommittee;
        public ExtDeskNet.ExtDesk_ComboBox               ctlElectionCycle;
        public ExtDeskNet.ExtDesk_ComboBox               ctlOriginalReport;
        public ExtDeskNet.ExtDesk_ComboBox               ctlReportType;
        public ExtDeskNet.ExtDesk_DataGridUnit           ctlContributionRefunds;
        public ExtDeskNet.ExtDesk_DataGridUnit           ctlContributions;
        public ExtDeskNet.ExtDesk_DataGridUnit           ctlExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DataGridUnit           ctlExpenditures;
        public ExtDeskNet.ExtDesk_DateTimePicker         ctlDateBegin;
        public ExtDeskNet.ExtDesk_DateTimePicker         ctlDateDue;
        public ExtDeskNet.ExtDesk_DateTimePicker         ctlDateEnd;
        public ExtDeskNet.ExtDesk_DateTimePicker         ctlDateFiled;
                                            
        /// <summary>
        /// The period decimal boxes come in three blocks of ten. Each block has the same ten names,
        /// first as overall figures, then with a Monetary infix, then with a NonMonetary infix. The
        /// cycle boxes below follow a smaller version of the same pattern.
        /// </summary>
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodContributionRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodItemizedContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodItemizedExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonItemizedContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonItemizedExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodTotalContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodTotalExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodTotalReceipts;
                                            
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryContributionRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryItemizedContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryItemizedExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryNonItemizedContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryNonItemizedExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryTotalContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryTotalExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodMonetaryTotalReceipts;
                                            
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryContributionRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryItemizedContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryItemizedExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryNonItemizedContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryNonItemizedExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryTotalContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryTotalExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxPeriodNonMonetaryTotalReceipts;
                                            
        /// <summary>
        /// The cycle boxes have three refund and expenditure boxes, six Monetary boxes and six
        /// NonMonetary boxes, then three overall totals. Unlike the period blocks, they have no
        /// itemized or non-itemized split.
        /// </summary>
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleContributionRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleExpenditures;
                                            
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleMonetaryContributionRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleMonetaryExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleMonetaryExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleMonetaryTotalContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleMonetaryTotalExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleMonetaryTotalReceipts;
                                            
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleNonMonetaryContributionRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleNonMonetaryExpenditureRefunds;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleNonMonetaryExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleNonMonetaryTotalContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleNonMonetaryTotalExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleNonMonetaryTotalReceipts;

        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleTotalContributions;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleTotalExpenditures;
        public ExtDeskNet.ExtDesk_DecimalBox             decboxCycleTotalReceipts;

        public ExtDeskNet.ExtDesk_GroupBox               groupbox1;
        public ExtDeskNet.ExtDesk_GroupBox               groupbox2;
        public ExtDeskNet.ExtDesk_IntegerBox             ctlAmendmentNumber;
        public ExtDeskNet.ExtDesk_LinkLabel              ctlLinkLabel;
        public ExtDeskNet.ExtDesk_RichTextBox            ctlContent;
        public ExtDeskNet.ExtDesk_RichTextBox            ctlFileLocation;
        public ExtDeskNet.ExtDesk_RichTextBox            ctlMsgNotes;
        public ExtDeskNet.ExtDesk_RichTextBox            ctlValidateNotes;
        public ExtDeskNet.ExtDesk_RichTextBox            ctlXSDNotes;
        public ExtDeskNet.ExtDesk_TabControl             tabcontrolExpenditures;
        public ExtDeskNet.ExtDesk_TabControl             tabcontrolReceipts;
        public ExtDeskNet.ExtDesk_TabPage                tabpageContributionRefunds;
        public ExtDeskNet.ExtDesk_TabPage                tabpageContributions;
        public ExtDeskNet.ExtDesk_TabPage                tabpageExpenditureRefunds;
        public ExtDeskNet.ExtDesk_TabPage                tabpageExpenditures;
        public ExtDeskNet.ExtDesk_TabPage                tabpageExpendituresGroup;
        public ExtDeskNet.ExtDesk_TabPage                tabpageParameters;
        public ExtDeskNet.ExtDesk_TabPage                tabpageReceipts;
        public ExtDeskNet.ExtDesk_TabPage                tabpageSummary;
        public ExtDeskNet.ExtDesk_ToolStrip              ctlToolStripHtml1;
        public ExtDeskNet.ExtDesk_WebBrowser             ctlWebbrowser;
        /// <summary>
        /// These integer fields start at zero, and neither the constructor nor any method in this
        /// file assigns them.
        /// </summary>
        public int     intElectionGeneral;
        public int     intElectionPrimary;
        public int     intLastPayeeID;
        public int     intLastVoterID;
        public int     Mode;
        public System.DateTime    dtBeginCycle;
        public System.DateTime    dtBeginPeriod;
        public System.DateTime    dtEndingPeriod;
        /// <summary>
        /// sbLine collects the fields of one record through the Append methods, and sbContent
        /// collects finished lines through AppendLineToContent. Neither buffer is created here, so
        /// both must be assigned before any Append method runs, or that call throws a
        /// NullReferenceException.
        /// </summary>
        public System.Text.StringBuilder sbContent;
        public System.Text.StringBuilder sbLine;
        public string  StateCode;
        public string  strExpenditureDisbursementType;
        public string  strExpenditurePaymentType;
        public string  strPayeeType;
        public string  strReportContent;
        /// <summary>
        /// Of the SQL table fields, the constructor builds only these: sqldisclosurereport,
        /// sqldisclosurespec, sqldisclosureaccountxx, sqldisclosurecontributionxx,
        /// sqldisclosure_ctr_refund, sqldisclosureexpenditurexx and sqldisclosureexpenditurerefund.
        /// Every other table field and xmlwritertrl stays null until something assigns it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Account               sqlaccountxx;
        public TrlCore.TrlCore_SqlTable_AccountTransfer       sqlaccounttransfer;
        public TrlCore.TrlCore_SqlTable_Committee             sqlcommittee;        
        public TrlCore.TrlCore_SqlTable_CommitteeRelated      sqlcommitteerelated;        
        public TrlCore.TrlCore_SqlTable_CommitteeType         sqlcommitteetype;        
        public TrlCore.TrlCore_SqlTable_Contribution          sqlcontributionxx;
        public TrlCore.TrlCore_SqlTable_ContributionRefund    sqlcontributionrefund;
                                         
        public TrlCore.TrlCore_SqlTable_DisclosureAccount           sqldisclosureaccountxx;
        public TrlCore.TrlCore_SqlTable_DisclosureContribution      sqldisclosurecontributionxx;
        public TrlCore.TrlCore_SqlTable_DisclosureContributionRefund sqldisclosure_ctr_refund;
        public TrlCore.TrlCore_SqlTable_DisclosureExpenditure       sqldisclosureexpenditurexx;
        public TrlCore.TrlCore_SqlTable_DisclosureExpenditureRefund sqldisclosureexpenditurerefund;
        public TrlCore.TrlCore_SqlTable_DisclosureReport            sqldisclosurereport;
        public TrlCore.TrlCore_SqlTable_DisclosureReportType        sqldisclosurereporttypeLoad;
        public TrlCore.TrlCore_SqlTable_DisclosureSpec              sqldisclosurespec;
                                         
        public TrlCore.TrlCore_SqlTable_ElectionDayWorker     sqlelectiondayworker;
        public TrlCore.TrlCore_SqlTable_Expenditure           sqlexpenditure;
        public TrlCore.TrlCore_SqlTable_ExpenditureRefund     sqlexpenditurerefundxx;
        public TrlCore.TrlCore_SqlTable_Invoice               sqlinvoicexx;
        public TrlCore.TrlCore_SqlTable_Loan                  sqlloanxx;
        public TrlCore.TrlCore_SqlTable_LoanGuarantee         sqlloanguaranteexx;
        public TrlCore.TrlCore_SqlTable_LoanOut               sqlloanout;
        public TrlCore.TrlCore_SqlTable_LoanPayment           sqlloanpaymentxx;
        public TrlCore.TrlCore_SqlTable_LoanReceipt           sqlloanreceipt;
        public TrlCore.TrlCore_SqlTable_Receipt               sqlreceipt;
        public TrlCore.TrlCore_SqlTable_VoterRelation         sqlVtrRelation;
        public TrlCore.TrlCore_XmlTextWriter                  xmlwritertrl;

        /// <summary>
        /// Both AddErrWarnMsg overloads write this flag. The one-argument overload always sets it
        /// to true, and the two-argument overload sets whatever value it is given.
        /// </summary>
        public bool    flgErrWarnMsgMade = false;
        /// <summary>
        /// Starts false, and no method in this file changes it.
        /// </summary>
        public bool    flgAbortGeneration = false;
        /// <summary>
        /// These visibility switches all default to true, and nothing in this file reads or changes
        /// them.
        /// </summary>
        public bool    ShowPage_Upload = true;
        public bool    ShowPage_ValidatorResponse = true;
        public bool    ShowPage_XSDResponse = true;
        public bool    ShowReportType = true;
        /// <summary>
        /// Running accumulators all start at zero. The Cycle and Period names, the Full suffix and
        /// the Mon and NonMon infixes mark separate totals. Nothing here resets them, so code that
        /// fills them more than once must clear them itself.
        /// </summary>
        public decimal decAggregateAmount_Contribution_Cycle = 0;
        public decimal decAggregateAmount_Contribution_Period = 0;
        public decimal decAggregateAmount_Contribution_CycleFull = 0;
        public decimal decAggregateAmount_Contribution_PeriodFull = 0;
        public decimal decAggregateAmount_MonContribution_Cycle = 0;
        public decimal decAggregateAmount_MonContribution_CycleFull = 0;
        public decimal decAggregateAmount_MonContribution_Period = 0;
        public decimal decAggregateAmount_MonContribution_PeriodFull = 0;
        public decimal decAggregateAmount_NonMonContribution_Cycle = 0;
        public decimal decAggregateAmount_NonMonContribution_CycleFull = 0;
        public decimal decAggregateAmount_NonMonContribution_Period = 0;
        public decimal decAggregateAmount_NonMonContribution_PeriodFull = 0;
        public decimal decAggregateAmount_Expenditure_Cycle = 0;
        public decimal decAggregateAmount_Expenditure_Period = 0;
        public decimal decContributionRefunds = 0;
        public decimal decCycleExpenditures = 0;
        public decimal decPeriodExpenditureRefunds = 0;
        public decimal decPeriodExpenditures = 0;
        public decimal decPeriodMonetaryExpenditureRefunds = 0;
        public decimal decPeriodNonMonetaryExpenditureRefunds = 0;
        public decimal decCycleExpenditureRefunds = 0;
        public decimal decPeriodItemizedContributions = 0;
        public decimal decPeriodMonItemizedContributions = 0;
        public decimal decPeriodNonMonItemizedContributions = 0;
        public decimal decPeriodItemizedExpenditures = 0;
        public decimal decPeriodNonItemizedContributions = 0;
        public decimal decPeriodMonNonItemizedContributions = 0;
        public decimal decPeriodNonMonNonItemizedContributions = 0;
        public decimal decPeriodNonItemizedExpenditures = 0;
        public decimal decPeriodTotal_Contrib_nonmoney_Coordinatedi = 0;
        public decimal decPeriodTotalContributions = 0;
        public decimal decPeriodTotalMonContributions = 0;
        public decimal decPeriodTotalNonMonContributions = 0;
        public decimal decPeriodTotalExpenditures = 0;
        public decimal decPeriodTotalReceipts = 0;
        public decimal decCycleTotalContributions = 0;
        public decimal decCycleTotalMonContributions = 0;
        public decimal decCycleTotalNonMonContributions = 0;
        public decimal decCycleTotalExpenditures = 0;
        public decimal decCycleTotalReceipts = 0;
        /// <summary>
        /// Starts as null, and the constructor does not create it.
        /// </summary>
        public ExtDesk_Compact_Progress frmProgressxx = null;

        /// <summary>
        /// The committee id defaults to 1 and StateID to 0. Both are protected, so subclasses can
        /// change them.
        /// </summary>
        protected int intCommitteeID = 1;
        protected int StateID = 0;
        /// <summary>
        /// Accumulates every message passed to AddErrWarnMsg, each followed by "\n". It grows
        /// across calls and is never cleared in this file.
        /// </summary>
        public string strContributionErrorMessage = "";
        public string XMLFilePath = "";
        /// <summary>
        /// AppendText and AppendTextQuoted place this separator between fields. It is protected, so
        /// a subclass can swap the comma for another delimiter before it builds any records.
        /// </summary>
        protected string strFieldDelimiter = ",";

        #region Constructor

        /// <summary>
        /// Configures the SQL table objects this card reads. Every table's joins and column choices
        /// are set here, before any data is loaded. The controls, buffers and totals are left at
        /// their field defaults.
        /// </summary>
        public TrlDesk_Card_Disclosure(TrlCore_Context context, Object objCreator)
            : base(context, objCreator)
        {
            this.WindowId = 51995;
            this.WindowPreferenceVersion = 1;

            // These are base-panel options that this card turns on: it asks for a tab control and
            // a delete button.
            this.IncludeTabControl = true;
            this.ShowDeleteButton = true;

            // The report table is linked to its report type, its election and, through the
            // election, the state election type. The columns from those linked tables are then
            // selected next to the report's own columns.
            this.sqldisclosurereport = new TrlCore_SqlTable_DisclosureReport(context);
            this.sqldisclosurereport.JoinOuter_DisclosureReportType();
            this.sqldisclosurereport.Join_Election();
            this.sqldisclosurereport.sqlelection.JoinOuter_StateElectionType();
            // SelectAll picks the report's own columns. The explicit SelectColumn calls that
            // follow add AmendmentCount and the chosen fields of the joined report type, election
            // and state election type tables.
            this.sqldisclosurereport.SelectAll();
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.AmendmentCount);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqldisclosurereporttype.DisclosureReportTypeId);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqldisclosurereporttype.ReportTypeName);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqldisclosurereporttype.ReportTypeCode);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.ElectionId);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.ElectionName);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.ElectionDate);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.ElectionTypeId);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.StateElectionTypeId);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.sqlstateelectiontype.StateElectionTypeId);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.sqlstateelectiontype.ElectionTypeName);
            this.sqldisclosurereport.SelectColumn(this.sqldisclosurereport.sqlelection.sqlstateelectiontype.ElectionTypeCode);
            // Assigning the report table to the inherited sqltable makes disclosure reports the
            // records this card edits. The child tables below are set up separately.
            this.sqltable = this.sqldisclosurereport;

            // The spec table gets all its columns selected but, unlike the tables below, no data
            // table and no owner panel.
            this.sqldisclosurespec = new TrlCore_SqlTable_DisclosureSpec(context);
            this.sqldisclosurespec.SelectAll();

            // The account table follows the same pattern the four disclosure tables below repeat.
            // It joins and selects its columns, then calls CreateDataTable, then points
            // panelformOwner_Actual at this card.
            this.sqldisclosureaccountxx = new TrlCore_SqlTable_DisclosureAccount(context);
            this.sqldisclosureaccountxx.Join_AccountType();
            this.sqldisclosureaccountxx.SelectAll();
            this.sqldisclosureaccountxx.SelectColumn(this.sqldisclosureaccountxx.Include);
            this.sqldisclosureaccountxx.SelectColumn(this.sqldisclosureaccountxx.sqlAccountType.AccountType);
            // Keep CreateDataTable after every join and SelectColumn for this table, as it is in
            // each block here.
            this.sqldisclosureaccountxx.CreateDataTable();
            this.sqldisclosureaccountxx.panelformOwner_Actual = this;

            // Contribution rows are joined to the contribution, the election and the voter. From
            // those joins the code adds the contribution's memo text, the election's id and name,
            // and the voter's contact id, name parts, contributor type and corporation type.
            this.sqldisclosurecontributionxx = new TrlCore_SqlTable_DisclosureContribution(context);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.Include);
            this.sqldisclosurecontributionxx.SelectAll();
            this.sqldisclosurecontributionxx.Join_Contribution();
            this.sqldisclosurecontributionxx.Join_Election();
            this.sqldisclosurecontributionxx.Join_Voter();
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlcontribution.MemoText);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlelection.ElectionId);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlelection.ElectionName);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.ContactId);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.LastName);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.FirstName);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.MiddleName);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.Suffix);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.ContributorTypeId);
            this.sqldisclosurecontributionxx.SelectColumn(this.sqldisclosurecontributionxx.sqlvoter.CorporationTypeId);
            this.sqldisclosurecontributionxx.CreateDataTable();
            this.sqldisclosurecontributionxx.panelformOwner_Actual = this;

            // Contribution refunds are joined to the refund and the voter but not to an election.
            // From the voter they take only the contact id and the last, first and middle names.
            this.sqldisclosure_ctr_refund = new TrlCore_SqlTable_DisclosureContributionRefund(context);            
            this.sqldisclosure_ctr_refund.Join_ContributionRefund();
            this.sqldisclosure_ctr_refund.Join_Voter();
            this.sqldisclosure_ctr_refund.SelectColumn(this.sqldisclosure_ctr_refund.Include);
            this.sqldisclosure_ctr_refund.SelectAll();
            this.sqldisclosure_ctr_refund.SelectColumn(this.sqldisclosure_ctr_refund.sqlvoter.ContactId);
            this.sqldisclosure_ctr_refund.SelectColumn(this.sqldisclosure_ctr_refund.sqlvoter.LastName);
            this.sqldisclosure_ctr_refund.SelectColumn(this.sqldisclosure_ctr_refund.sqlvoter.FirstName);
            this.sqldisclosure_ctr_refund.SelectColumn(this.sqldisclosure_ctr_refund.sqlvoter.MiddleName);
            this.sqldisclosure_ctr_refund.CreateDataTable();
            this.sqldisclosure_ctr_refund.panelformOwner_Actual = this;

            // Expenditures are joined to a payee instead of a voter. They take the payee id,
            // company name and personal name, plus the election id and name.
            this.sqldisclosureexpenditurexx = new TrlCore_SqlTable_DisclosureExpenditure(context);
            this.sqldisclosureexpenditurexx.Join_Expenditure();
            this.sqldisclosureexpenditurexx.Join_Election();
            this.sqldisclosureexpenditurexx.Join_Payee();
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.Include);
            this.sqldisclosureexpenditurexx.SelectAll();
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.sqlelection.ElectionId);
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.sqlelection.ElectionName);
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.sqlpayee.PayeeId);
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.sqlpayee.CompanyName);
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.sqlpayee.LastName);
            this.sqldisclosureexpenditurexx.SelectColumn(this.sqldisclosureexpenditurexx.sqlpayee.FirstName);
            this.sqldisclosureexpenditurexx.CreateDataTable();
            this.sqldisclosureexpenditurexx.panelformOwner_Actual = this;

            // Expenditure refunds take the same payee columns as expenditures but have no election
            // join.
            this.sqldisclosureexpenditurerefund = new TrlCore_SqlTable_DisclosureExpenditureRefund(context);
            this.sqldisclosureexpenditurerefund.Join_ExpenditureRefund();
            this.sqldisclosureexpenditurerefund.Join_Payee();
            this.sqldisclosureexpenditurerefund.SelectColumn(this.sqldisclosureexpenditurerefund.Include);
            this.sqldisclosureexpenditurerefund.SelectAll();
            this.sqldisclosureexpenditurerefund.SelectColumn(this.sqldisclosureexpenditurerefund.sqlpayee.PayeeId);
            this.sqldisclosureexpenditurerefund.SelectColumn(this.sqldisclosureexpenditurerefund.sqlpayee.CompanyName);
            this.sqldisclosureexpenditurerefund.SelectColumn(this.sqldisclosureexpenditurerefund.sqlpayee.LastName);
            this.sqldisclosureexpenditurerefund.SelectColumn(this.sqldisclosureexpenditurerefund.sqlpayee.FirstName);
            this.sqldisclosureexpenditurerefund.CreateDataTable();
            this.sqldisclosureexpenditurerefund.panelformOwner_Actual = this;
        }

        #endregion

        #region Generate Disclosure Report File

        //
        // Convert screen data for the report to a format that it can be ported to AIMS.
        // 
        public virtual void ActionGenerate()
        {
        }

        /// <summary>
        /// This is an empty link-click handler with the LinkLabel event signature, so a subclass
        /// can override it and attach it to a link label.
        /// </summary>
        public virtual void ActionOpenKB57(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {
        }
        //
        // log in needed for updating AIMS
        //
        public virtual void ActionOpenSOSLogin(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs evLinkArgs)
        {
        }
        /// <summary>
        /// Appends the message and a newline to strContributionErrorMessage and marks that a
        /// message exists. Calling it twice with "A" and "B" leaves "A\nB\n".
        /// </summary>
        public virtual void AddErrWarnMsg(string strMsg)
        {
            strContributionErrorMessage += strMsg + "\n";
            flgErrWarnMsgMade = true;
        }

        /// <summary>
        /// Appends the message in the same way, but sets the flag to flgValue instead of forcing it
        /// to true. Passing false therefore keeps the text while clearing the flag, so the flag
        /// alone cannot show whether any message was recorded.
        /// </summary>
        public virtual void AddErrWarnMsg(string strMsg, bool flgValue)
        {
            strContributionErrorMessage += strMsg + "\n";
            this.flgErrWarnMsgMade = flgValue;
        }

        /// <summary>
        /// Writes the date as an unquoted field, with month and day padded to two digits and a
        /// four-digit year. In a .NET custom format the "/" stands for the current culture's date
        /// separator, so the separator follows the thread culture.
        /// </summary>
        public virtual void AppendDate(System.DateTime datetime)
        {
            string strDate = datetime.ToString("MM/dd/yyyy");
            AppendText(strDate);
        }
        /// <summary>
        /// When flgQuote is true, the same formatted date goes through AppendTextQuoted. Otherwise
        /// this overload falls back to the unquoted one, so the date text is identical either way.
        /// </summary>
        public virtual void AppendDate(System.DateTime datetime, bool flgQuote)
        {
            if (flgQuote)
            {
                string strDate = datetime.ToString("MM/dd/yyyy");
                AppendTextQuoted(strDate);
            }
            else
            {
                AppendDate(datetime);
            }
        }

        /// <summary>
        /// Uses the decimal's default ToString, which keeps the value's stored scale, so 1.50m is
        /// written as "1.50". The decimal separator comes from the current culture.
        /// </summary>
        public virtual void AppendDecimal(decimal decValue)
        {
            string strDecimal = decValue.ToString();
            AppendText(strDecimal);
        }

        /// <summary>
        /// Writes the value with exactly intDecPos digits after the point, rounding as needed. For
        /// example, 3.14159m with 2 gives "3.14" and with 3 gives "3.142".
        /// </summary>
        public virtual void AppendDecimal(decimal decValue, int intDecPos)
        {
            int intIndx;
            string strDecimal = "";
            string strFormat = "";

            // Each string is a .NET custom numeric format. The leading "0" forces at least one
            // integer digit, and each "0" after the point fixes one decimal digit.
            string strFormat00000 = "0.";
            string strFormat00010 = "0.0";
            string strFormat00100 = "0.00";
            string strFormat01000 = "0.000";
            string strFormat10000 = "0.0000";
            string strFormat11111 = "0.00000";

            switch (intDecPos)
            {
            // "0." has no digit placeholders after the point, so the value is rounded to a whole
            // number.
            case 0:
                strFormat = strFormat00000;
                break;
            case 1:
                strFormat = strFormat00010;
                break;
            case 2:
                strFormat = strFormat00100;
                break;
            case 3:
                strFormat = strFormat01000;
                break;
            case 4:
                strFormat = strFormat10000;
                break;
            case 5:
                strFormat = strFormat11111;
                break;
            // Cases 0 to 5 are handled above, so only negative counts and counts above 5 reach
            // this branch. A negative count goes to the abend helper together with the source
            // location.
            default:
                if (intDecPos < 1)
                {
                    ExtCore_Util.Abend_InvalidValue_Parse(context, ExtCore_Debug.GetSourceLoc("AppendDecimal", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Disclosure.CS", 481), "" + intDecPos.ToString());
                }
                else
                {
                    // For counts above 5, the format is built from "0." plus one "0" per decimal
                    // place. For example, 7 builds "0.0000000", which gives seven decimal digits.
                    strFormat = strFormat00000;
                    for (intIndx = 1; intIndx <= intDecPos; intIndx++)
                    {
                        strFormat += "0";
                    }
                }
                break;
            }
            strDecimal = decValue.ToString(strFormat);
            AppendText(strDecimal);
        }
        /// <summary>
        /// Writes the integer with its default ToString as an unquoted field.
        /// </summary>
        public virtual void AppendInteger(int intValue)
        {
            string strInteger = intValue.ToString();
            AppendText(strInteger);
        }
        /// <summary>
        /// Adds a complete line to sbContent, ending it with Environment.NewLine. It does not read
        /// or clear sbLine, so moving a finished record across and resetting sbLine is up to the
        /// caller.
        /// </summary>
        public virtual void AppendLineToContent(string strLine)
        {
            sbContent.AppendLine(strLine);
        }
        
        /// <summary>
        /// Adds one unquoted field to the current record.
        /// </summary>
        public virtual void AppendText(string strText)
        {
            // The delimiter goes before every field except the first one, as judged by
            // IsFirstField. Three calls with "A", "B" and "C" therefore build "A,B,C" with the
            // default comma. A null strText adds only the delimiter, because StringBuilder.Append
            // ignores null strings.
            if (IsFirstField() == false)
            {
                sbLine.Append(strFieldDelimiter);
            }
            sbLine.Append(strText);
        }

        /// <summary>
        /// Adds one field trimmed and wrapped in double quotes, using the same delimiter rule as
        /// AppendText. For example, "  Smith " becomes "Smith" in quotes.
        /// </summary>
        public virtual void AppendTextQuoted(string strText)
        {
            if (IsFirstField() == false)
            {
                sbLine.Append(strFieldDelimiter);
            }
            sbLine.Append('\"');
            // Trim is called on strText, so strText must not be null, or this line throws a
            // NullReferenceException.
            sbLine.Append(strText.Trim());
            sbLine.Append('\"');
        }

        /// <summary>
        /// This overload hands the text and length to the four-argument overload, passing fixed
        /// values for its last two arguments.
        /// </summary>
        public virtual void AppendTextQuoted(string strText, int intLength)
        {
            AppendTextQuoted(strText, intLength, true, "");
        }

        #endregion

        #region abstract methods for specific implementations

        /// <summary>
        /// Each implementation must supply these lookups, which return the codes used for
        /// contributions, contributors, expenditures, payees and refunds. GetPayeeType is the only
        /// one that takes an argument, a payee table.
        /// </summary>
        public abstract string GetContributionPaymentMethod();
        public abstract string GetContributionType();
        public abstract string GetContributorType();
        public abstract string GetExpenditureDisbursementType();
        public abstract string GetExpenditureIDForRefund();
        public abstract string GetExpenditurePaymentType();
        public abstract string GetPayeeType(TrlCore_SqlTable_Payee sqlpayee);

        #endregion abstract methods for specific implementations
    }

    #endregion Class Definition
}
