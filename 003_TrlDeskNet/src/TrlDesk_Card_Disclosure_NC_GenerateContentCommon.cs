/*
 * Builds a North Carolina campaign-finance disclosure as quoted, CSV-style text, section by
 * section, in the base class's content buffer, and saves it to a .cfd file. The constructor ties
 * the card to NC and sets the disclosure spec to a CSV upload of transactions with full
 * aggregation counted from the cycle start. ActionGenerate loads the election-cycle dates, the
 * committee and the lookup data, then writes the sections in a fixed order, skipping several for
 * 48-hour or federal reports, before it names and saves the file. A section writer, shown here for
 * accounts, writes a bracketed category header with a row count, a quoted column header line and
 * one detail line per row. When the amendment box is checked, the writer also rewrites that count
 * in place. The protected totals, flags and form controls are state shared across the class's
 * section writers.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;
using System.Drawing.Printing;
using System.Web.UI.WebControls;
using System.CodeDom;
using System.Web.UI;

using File = System.IO.File;
#endregion imports

namespace TrlDeskNet
   {
   public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
		{
      /// <summary>
      /// Jurisdiction and report-kind flags, all false on construction. ActionGenerate reads
      /// is48HourReport and isFederal to decide which sections to write, and does so only after
      /// SetJurisdictionLevels and the report type lookups have run.
      /// </summary>
      protected bool isFederal = false;
      protected bool isState = false;
      protected bool isCounty = false;
      protected bool isMunicipal = false;
      protected bool isJudicial = false;
      protected bool isInKind = false;
      protected bool isGift = false;
      protected bool isElectioneeringReport = false;
      protected bool isIndependentExpenditureReport = false;
      protected bool isSpecialReport = false;
      protected bool is48HourReport = false;
      protected bool isExpenditureTypeID = false;
      protected bool isExistingReport = false;

      /// <summary>
      /// Money totals kept as decimal, each starting at zero. Names ending in Period and Cycle hold
      /// the same measure for the reporting period and for the whole election cycle.
      /// </summary>
      protected decimal decTotalAccountBeginBalancePeriod = 0;
      protected decimal decTotalAccountEndingBalancePeriod = 0;
      protected decimal decSumAccountTransferPeriod = 0;
      protected decimal decSumAccountTransferCycle = 0;
      protected decimal decSumBankChargesPeriod = 0;
      protected decimal decSumBankChargesCycle = 0;
      protected decimal decSumCtr48HourNoticePeriod = 0;
      protected decimal decSumCtr48HourNoticeCycle = 0;
      protected decimal decSumCtrAllCycle = 0;
      protected decimal decSumCtrFromIndividualCycle = 0;
      protected decimal decSumCtrFromIndividualPeriod = 0;
      protected decimal decSumCtrFromNotForProfitCycle = 0;
      protected decimal decSumCtrFromNotForProfitPeriod = 0;
      protected decimal decSumCtrFromOtherCommitteeCycle = 0;
      protected decimal decSumCtrFromOtherCommitteePeriod = 0;
      protected decimal decSumCtrFromOutsideCycle = 0;
      protected decimal decSumCtrFromOutsidePeriod = 0;
      protected decimal decSumCtrFromPoliticalPartyCycle = 0;
      protected decimal decSumCtrFromPoliticalPartyPeriod = 0;
      protected decimal decSumCtrInKindAmountCycle = 0;
      protected decimal decSumCtrInKindAmountPeriod = 0;
      protected decimal decSumCtrRefundedCycle = 0;
      protected decimal decSumCtrToBeRefundedCycle = 0;
      protected decimal decSumCtrToBeRefundedPeriod = 0;
      protected decimal decSumDebtOwedToCmmtCycle = 0;
      protected decimal decSumDebtOwedToCmmtPeriod = 0;
      protected decimal decSumExpCoordinatedPartyCycle = 0;
      protected decimal decSumExpCoordinatedPartyPeriod = 0;
      protected decimal decSumExpInKindAmountCycle = 0;
      protected decimal decSumExpInKindAmountPeriod = 0;
      protected decimal decSumExpMediaCycle = 0;
      protected decimal decSumExpNonMediaCycle = 0;
      protected decimal decSumExpNonMediaPeriod = 0;
      protected decimal decSumExpOperatingAmountCycle = 0;
      protected decimal decSumExpOperatingAmountPeriod = 0;
      protected decimal decSumExpOtherCommitteesCycle = 0;
      protected decimal decSumExpOtherCommitteesPeriod = 0;
      protected decimal decSumForgivenLoanAmountCycle = 0;
      protected decimal decSumForgivenLoanAmountPeriod = 0;
      protected decimal decSumInterestEarnedCycle = 0;
      protected decimal decSumInterestEarnedPeriod = 0;
      protected decimal decSumInterestPaidCycle = 0;
      protected decimal decSumInterestPaidPeriod = 0;
      protected decimal decSumInvOwedCycle = 0;
      protected decimal decSumInvOwedPeriod = 0;
      protected decimal decSumLoanBalanceAtPeriodEnd = 0;
      protected decimal decSumLoanPaymentsCycle = 0;
      protected decimal decSumLoanPaymentsPeriod = 0;
      protected decimal decSumLoanProceedsCycle = 0;
      protected decimal decSumLoanProceedsPeriod = 0;
      protected decimal decSumReceiptRefundsCycle = 0;
      protected decimal decSumReceiptOtherCycle = 0;
      protected decimal decSumReceiptTotalCycle = 0;
      protected decimal decSumRefundsToCommitteeCycle = 0;
      protected decimal decSumRefundsToCommitteePeriod = 0;
      protected decimal decTotalReceiptsPeriod = 0;
      protected decimal decTotalExpPeriod = 0;
      protected decimal decTotalExpCycle = 0;
      protected decimal decTotalAccountEndingBalanceCycle = 0;

      /// <summary>
      /// Twelve slots, one for each report section numbered 1 to 12 by the intStartPosOrd constants
      /// below.
      /// </summary>
      private int[] intSectionStartPosition = new int[12];
      /// <summary>
      /// Amendment row count for the current section. ActionGenerate_Account sets it to zero before
      /// writing rows, then writes whatever value it has reached in place of the section's row
      /// count.
      /// </summary>
      private int intAmendmentSectionCount = 0;

      private Dictionary<string, TrlDesk_Disclosure_NC_Name> dictionaryName = new Dictionary<string, TrlDesk_Disclosure_NC_Name>();
      private Dictionary<int, decimal> dictionaryPayeeCycleAmount = new Dictionary<int, decimal>();
      private Dictionary<int, TrlDesk_Disclosure_NC_AccountBalance> dictionaryAccountBalance = new Dictionary<int, TrlDesk_Disclosure_NC_AccountBalance>();
      private Dictionary<string, string> dictionaryProcessedRowIDs = new Dictionary<string, string>();

      /// <summary>
      /// ActionGenerate checks this list right after ActionGenerate_Debt returns. Only IDs present
      /// by then cause the debt item section to be written.
      /// </summary>
      private List<int> listInvoiceIDs = new List<int>();
      /// <summary>
      /// Set by ActionGenerate just before SaveFullReport is called with it.
      /// </summary>
      string strFileName = "";
      string strReportPath = "";

      protected ExtCore_ArrayList listLoanIDs;
      /// <summary>
      /// Created in the constructor, so this list exists as soon as the card does. listLoanIDs is
      /// not created there.
      /// </summary>
      protected ExtCore_ArrayList listAmendmentRowIDs;

      #region NC Report Generation Constants

         /// <summary>
         /// Ordinals for the twelve sections. They follow the order in which ActionGenerate writes
         /// sections when none is skipped: header, cover, officer, account, debt, debt item,
         /// expenditure, receipt, loan item, transfer, name, summary. The admin support section,
         /// which has no ordinal here, may come right after account.
         /// </summary>
         private const int intStartPosOrd_01_FILEHEADER = 1;
         private const int intStartPosOrd_02_COVER = 2;
         private const int intStartPosOrd_03_OFFICER = 3;
         private const int intStartPosOrd_04_ACCOUNT = 4;
         private const int intStartPosOrd_05_DEBT = 5;
         private const int intStartPosOrd_06_DEBT_ITEM = 6;
         private const int intStartPosOrd_07_EXPENDITURE = 7;
         private const int intStartPosOrd_08_RECEIPT = 8;
         private const int intStartPosOrd_09_LOAN_ITEM = 9;
         private const int intStartPosOrd_10_TRANSFER = 10;
         private const int intStartPosOrd_11_NAME = 11;
         private const int intStartPosOrd_12_SUMMARY = 12;

         protected const string strAccountIDBalanceDelimiter = "=";
         protected const string strAccountObjectDelimiter = "|";

         // Payment Codes
         protected const string strPaymentCode_Cash = "CSH";
         protected const string strPaymentCode_Check = "CHK";
         protected const string strPaymentCode_CreditCard = "CCD";
         protected const string strPaymentCode_DebitCard = "DBC";
         protected const string strPaymentCode_Draft = "DFT";
         protected const string strPaymentCode_InKind = "KND";
         protected const string strPaymentCode_MoneyOrder = "MRD";
         protected const string strPaymentCode_ElectronicFundsTransfer = "EFT";

         // Officer Codes
         protected const string strOfficerCode_AssisantTreasurer = "AST";
         protected const string strOfficerCode_Candidate = "CND";
         protected const string strOfficerCode_ControllingEntity = "CEN";
         protected const string strOfficerCode_Committee = "COM";
         protected const string strOfficerCode_CustodianOfBooks = "CST";
         protected const string strOfficerCode_Treasurer = "TRS";

         // Summary types
         protected const string strSummaryType_ReportingPeriod = "RP";
         protected const string strSummaryType_ElectionCycle = "EC";

         // Expenditure type codes
         protected const string strExpenditureTypeCode_ContributeCandOrComm = "CCPC";
         protected const string strExpenditureTypeCode_CoordPartyExpenditure = "CPE";
         protected const string strExpenditureTypeCode_DebtPayment = "DEBT";
         protected const string strExpenditureTypeCode_IndependentExpenditure = "IEXP";
         protected const string strExpenditureTypeCode_LoanRepayment = "LNRP";
         protected const string strExpenditureTypeCode_NonMonetaryGift = "NMG";
         protected const string strExpenditureTypeCode_OperatingExpense = "OPER";
         protected const string strExpenditureTypeCode_RefundOrReimbursement = "RFND";

         // ID prefixes
         protected const string strIDPrefix_Committee = "COM";
         protected const string strIDPrefix_Committee2 = "COMM"; // Three chars didn't give us a big enough ID
         protected const string strIDPrefix_Treasurer = "TRS";
         protected const string strIDPrefix_AsstTreasurer = "AST";
         protected const string strIDPrefix_RecordsCustodian = "CST";
         protected const string strIDPrefix_Candidate = "CND";
         protected const string strIDPrefix_Account = "AC";
         protected const string strIDPrefix_Account_Name = "ACNM";
         protected const string strIDPrefix_Account_Transfer = "AXFR";
         protected const string strIDPrefix_Debt_Invoice = "INV";
         protected const string strIDPrefix_DebtItem_Invoice = "DBITEMINV";
         protected const string strIDPrefix_Payee = "PYEE";
         protected const string strIDPrefix_Payor = "PYR";
         protected const string strIDPrefix_Payment = "PYMT";
         protected const string strIdPrefix_Payment_Refund = "PYMTREF";
         protected const string strIdPrefix_Voter = "VTR";
         protected const string strIdPrefix_Contribution = "CTR";
         protected const string strIdPrefix_Contribution_Refund = "CTRREF";
         protected const string strIdPrefix_Receipt = "RCPT";
         protected const string strIdPrefix_Lender = "LNDR";
         protected const string strIdPrefix_Loan = "LN";
         protected const string strIdPrefix_Loan_Item = "LNITEM";
         protected const string strIdPrefix_LoanPayment_Principal = "LNPPRNC";
         protected const string strIdPrefix_LoanPayment_Interest = "LNPINT";
         protected const string strIdPrefix_LoanPayment_Forgiven = "LNP4GIV";

         /// <summary>
         /// Every section tag starts with '['. ActionGenerate_Account's backward search looks for
         /// that character to find where the account category begins in the buffer.
         /// </summary>
         protected const string strSection__01_FileHeader = "[FILE_HEADER]";
         protected const string strSection__02_Cover = "[COVER]";
         protected const string strSection__03_Officer = "[OFFICER]";
         protected const string strSection__04_Account = "[ACCOUNT]";
         protected const string strSection__05_Debt = "[DEBT]";
         protected const string strSection__06_DebtItem = "[DEBT_ITEM]";
         protected const string strSection__07_Expenditure = "[EXPENDITURE]";
         protected const string strSection__08_Receipt = "[RECEIPT]";
         protected const string strSection__09_LoanItem = "[LOAN_ITEM]";
         protected const string strSection__10_Transfer = "[TRANSFER]";
         protected const string strSection__11_Name = "[NAME]";
         protected const string strSection__12_Summary = "[SUMMARY]";

         // Constants for Loans from Bank
         protected const string strReceiptsSourceExplanation_BusinessEntity = "BUS";
         protected const string strReceiptsSourceExplanation_Corporation = "CORP";
         protected const string strReceiptsSourceExplanation_InsuranceCompany = "INS";
         protected const string strReceiptsSourceExplanation_LaborUnion = "LAB";
         protected const string strReceiptsSourceExplanation_ProfAssoc = "PROF";

      // The Individual here refers more to a foreign donor
      protected const string strReceiptsSourceExplanation_Individual = "IND";
      protected const string strReceiptsSourceExplanation_PoliticalCommittee = "POL";
      #endregion
      protected const string strFieldType_String = "String";
      protected const string strFieldType_Currency = "Currency";
      protected const string strFieldType_Date = "Date";
      protected const string strFieldType_Number = "Number";
      protected const string strFieldType_Boolean = "Boolean";
      /// <summary>
      /// When checked, ActionGenerate loads the prior disclosure first. Section writers such as
      /// ActionGenerate_Account then record the category start, call ActionGenerate_Amend_Delete
      /// and rewrite the category's row count.
      /// </summary>
      protected ExtDesk_CheckBox ctlAmendNcReport;
      protected ExtDesk_CheckBox ctlUserSegregatedAccount;
      protected ExtDesk_CheckBox ctlBestEffortsData;
      /// <summary>
      /// The text of this combo box is the second part of the output file name built in
      /// ActionGenerate.
      /// </summary>
      protected ExtDesk_ComboBox ctlReportYear;
      protected ExtDesk_DataGridUnit ctlExpensesLoanPayments;
      protected ExtDesk_DataGridUnit ctlExpensesInvoices;
      protected ExtDesk_DataGridUnit ctlLoans;
      protected ExtDesk_DataGridUnit ctlAccounts;
      protected ExtDesk_DataGridUnit ctlAccountTransfers;
      protected ExtDesk_DataGridUnit ctlReceiptsOther;
      protected ExtDesk_DecimalBox ctlPeriodBeginningBalance;
      protected ExtDesk_DecimalBox ctlCycleBeginningBalance;
      protected ExtDesk_DecimalBox decboxAggregatedContributionsPeriod;
      protected ExtDesk_DecimalBox decboxAggregatedContributionsCycle;
      protected ExtDesk_DecimalBox decboxCtrFromIndividualPeriod;
      protected ExtDesk_DecimalBox decboxCtrFromIndividualCycle;
      protected ExtDesk_DecimalBox decboxOperatingExpCycle;
      protected ExtDesk_DecimalBox decboxOperatingExpPeriod;
      protected ExtDesk_DecimalBox decboxCtrFromPoliticalPartyPeriod;
      protected ExtDesk_DecimalBox decboxCtrFromPoliticalPartyCycle;
      protected ExtDesk_DecimalBox decboxCtrFromOtherCommitteePeriod;
      protected ExtDesk_DecimalBox decboxCtrFromOtherCommitteeCycle;
      protected ExtDesk_DecimalBox decboxLoanProceedsPeriod;
      protected ExtDesk_DecimalBox decboxLoanProceedsCycle;
      protected ExtDesk_DecimalBox decboxCtrFromNotForProfitPeriod;
      protected ExtDesk_DecimalBox decboxCtrFromNotForProfitCycle;
      protected ExtDesk_DecimalBox decboxRefundsToCommitteePeriod;
      protected ExtDesk_DecimalBox decboxRefundsToCommitteeCycle;
      protected ExtDesk_DecimalBox decboxInterestEarnedPeriod;
      protected ExtDesk_DecimalBox decboxInterestEarnedCycle;
      protected ExtDesk_DecimalBox decboxCtrFromOutsidePeriod;
      protected ExtDesk_DecimalBox decboxCtrFromOutsideCycle;
      protected ExtDesk_DecimalBox decboxCtrGnSPeriod;
      protected ExtDesk_DecimalBox decboxCtrGnSCycle;
      protected ExtDesk_DecimalBox decboxExpOtherCommitteesPeriod;
      protected ExtDesk_DecimalBox decboxExpOtherCommitteesCycle;
      protected ExtDesk_DecimalBox decboxExpCoordinatedPartyPeriod;
      protected ExtDesk_DecimalBox decboxExpCoordinatedPartyCycle;
      protected ExtDesk_DecimalBox decboxLoanPaymentsPeriod;
      protected ExtDesk_DecimalBox decboxLoanPaymentsCycle;
      protected ExtDesk_DecimalBox decboxCtrRefundedPeriod;
      protected ExtDesk_DecimalBox decboxCtrRefundedCycle;
      protected ExtDesk_DecimalBox decboxCtrInKindAmountPeriod;
      protected ExtDesk_DecimalBox decboxCtrInKindAmountCycle;
      protected ExtDesk_DecimalBox decboxTotalReceiptsPeriod;
      protected ExtDesk_DecimalBox decboxTotalReceiptsCycle;
      protected ExtDesk_DecimalBox decboxTotalExpPeriod;
      protected ExtDesk_DecimalBox decboxTotalExpCycle;
      protected ExtDesk_DecimalBox decboxExpInKindPeriod;
      protected ExtDesk_DecimalBox decboxExpInKindCycle;
      protected ExtDesk_DecimalBox decboxBeginBalancePeriod;
      protected ExtDesk_DecimalBox decboxBeginBalanceCycle;
      protected ExtDesk_DecimalBox decboxTotalReceiptsPeriod2;
      protected ExtDesk_DecimalBox decboxTotalReceiptsCycle2;
      protected ExtDesk_DecimalBox decboxTotalExpPeriod2;
      protected ExtDesk_DecimalBox decboxTotalExpCycle2;
      protected ExtDesk_DecimalBox decboxEndBalancePeriod;
      protected ExtDesk_DecimalBox decboxEndBalanceCycle;
      protected ExtDesk_DecimalBox decboxLoanBalancePeriod;
      protected ExtDesk_DecimalBox decboxLoanBalanceCycle;
      protected ExtDesk_DecimalBox decboxDebtsOwedByCommitteePeriod;
      protected ExtDesk_DecimalBox decboxDebtsOwedByCommitteeCycle;
      protected ExtDesk_DecimalBox decboxDebtsOwedToCommitteePeriod;
      protected ExtDesk_DecimalBox decboxDebtsOwedToCommitteeCycle;
      protected ExtDesk_DecimalBox decboxAccountTransfersPeriod;
      protected ExtDesk_DecimalBox decboxAccountTransfersCycle;
      protected ExtDesk_DecimalBox decboxAdminSupportPeriod;
      protected ExtDesk_DecimalBox decboxAdminSupportCycle;
      protected ExtDesk_DecimalBox decboxForgivenLoansPeriod;
      protected ExtDesk_DecimalBox decboxForgivenLoansCycle;
      protected ExtDesk_DecimalBox decboxNoticesSumPeriod;
      protected ExtDesk_DecimalBox decboxNoticesSumCycle;
      protected ExtDesk_DecimalBox decboxIndCtrTotalPeriod;
      protected ExtDesk_DecimalBox decboxIndCtrTotalCycle;
      protected ExtDesk_DecimalBox decboxTotalCtrPeriod;
      protected ExtDesk_DecimalBox decboxTotalCtrCycle;
      protected ExtDesk_DecimalBox decBoxInterestPaidPeriod;
      protected ExtDesk_DecimalBox decBoxInterestPaidCycle;

      protected ExtDesk_IntegerBox intboxTotalQualifyCtrPeriod;
      protected ExtDesk_IntegerBox intboxTotalQualifyCtrCycle;
      protected int intTotalQualifyCtrCycle;
      protected int intTotalQualifyCtrPeriod;
      protected ExtDesk_DecimalBox decboxSumCtrToBeRefundedPeriod;
      protected ExtDesk_DecimalBox decboxSumCtrToBeRefundedCycle;
      protected ExtDesk_DecimalBox decboxAggregatedNonMediaExpPeriod;
      protected ExtDesk_DecimalBox decboxAggregatedNonMediaExpCycle;
      protected ExtDesk_DecimalBox decboxTotalLegalExpenseFundPeriod;
      protected ExtDesk_DecimalBox decboxTotalLegalExpenseFundCycle;
      protected ExtDesk_DecimalBox decboxTotalExemptSalesPeriod;
      protected ExtDesk_DecimalBox decboxTotalExemptSalesCycle;
      protected ExtDesk_IntegerBox ctlNumberFundraisers;
      /// <summary>
      /// The text of this box is the fourth part of the output file name built in ActionGenerate.
      /// </summary>
      protected ExtDesk_IntegerBox ctlAmendmentSequence;
      protected ExtDesk_RichTextBox ctlUploadDisclaimer;
      protected ExtDesk_RichTextBox ctlNcSboeMailingAddress;
      protected ExtDesk_RichTextBox ctlBestEffortsDisclaimer;
      protected ExtDesk_RadioButton ctlReportVersionCodeINF;
      protected ExtDesk_RadioButton ctlReportVersionCodeDIS;

      protected ExtDesk_TabPage tabpageLoans;
      protected ExtDesk_TabPage tabpageExpensesLoanPayments;
      protected ExtDesk_TabPage tabpageInvoices;
      protected ExtDesk_TabPage tabpageOtherGroup;
      protected ExtDesk_TabPage tabpageOfficers;
      protected ExtDesk_TabPage tabpageAccounts;
      protected ExtDesk_TabPage tabpageAccountTransfers;
      protected ExtDesk_TabPage tabpageReceiptsOther;

      protected ExtDesk_TabControl tabcontrolOther;

      protected ExtDesk_TextBox ctlSpecialReportName;
      #region Other variables
      /// <summary>
      /// Stamped with the local time at the start of each ActionGenerate.
      /// </summary>
      private DateTime dtNcReportGenerated;
      /// <summary>
      /// Both cycle dates are filled as out parameters by FindElectionDates for the election cycle
      /// selected in ctlElectionCycle.
      /// </summary>
      private DateTime dtCycleStart;
      private DateTime dtCycleEnd;
      public StringBuilder sbFullReport;
      string strEntityTypeCode = "";
      string strNcReportGroupCode = "";
      string strNcReportType = "";
      string strReportRowID = "";

      #endregion
      #region SQL table definitions
      TrlDesk_Disclosure_NC_Name aName;
      private bool flgDebugNC { get; set; }= false;
      TrlCore_SqlTable_DisclosureReport sqlPriorDisclosureInPeriod;
		TrlCore_SqlTable_DisclosureReport sqlPriorToAmendment;
		TrlCore_SqlTable_Account sqlAccountsForBalance;
		TrlCore_SqlTable_AccountTransfer sqlAccountTransferForReportCycle;
		TrlCore_SqlTable_Committee sqlCommittee;
		TrlCore_SqlTable_Contribution sqlContributionForReportSummary;
		TrlCore_SqlTable_ContributionRefund sqlContributionRefundForReportCycle;
		TrlCore_SqlTable_Expenditure sqlExpenditureForReportCycle;
		TrlCore_SqlTable_Expenditure sqlExpenditureForRefundData;
		TrlCore_SqlTable_ExpenditureRefund sqlExpRefundForReportSummary;
		TrlCore_SqlTable_Invoice sqlInvoiceCandidate;
		TrlCore_SqlTable_Loan sqlLoanForReportSummary;
		TrlCore_SqlTable_LoanPayment sqlLoanPaymentsForReportCycle;
		TrlCore_SqlTable_Payee sqlPayee;
		TrlCore_SqlTable_Receipt sqlReceiptForReportSummary;
		TrlCore_SqlTable_Transaction sqlTransaction;
		TrlCore_SqlTable_TransactionType sqlTransactionType;
		TrlCore_SqlTable_Voter sqlCommitteeVoter;
		#endregion
		#region Constructor
		/// <summary>
		/// Gives the card its window id and preference version, puts it in generate mode, and fixes
		/// the state to North Carolina. It hides the save buttons and the XSD, validator and upload
		/// pages. It then sets the NC disclosure spec: CSV format, upload of transactions, no
		/// deposit date, full rather than running aggregation, aggregation started at the cycle and
		/// not limited to one election, all transactions reported, and contribution refunds not
		/// subtracted. Finally it clears strReportRowID and creates the amendment row ID list.
		/// </summary>
		public TrlDesk_Card_Disclosure_NC
        (
          TrlCore_Context context,
          object objCreator
        )
			: base(context, objCreator)
        {
            WindowId = (int)TrlCore_Enum_CardWin.Disclosure_NC;
            WindowPreferenceVersion = 1;
            Mode = (int)ExtCore_Data.ModeId.generate;

            // Set disclosure spec defaults
            StateID = (int)TrlCore_Data.DataId.stateNorthCarolina;
            StateCode = "NC";
            ShowSaveButton = false;
            ShowSaveAndCloseButton = false;

            ShowPage_XSDResponse = false;
            ShowPage_ValidatorResponse = false;
            ShowPage_Upload = false;

            #region Disclosure Spec NC-specific
            sqldisclosurespec.DisclosureSpecId.Data = (int)TrlCore_Data.DataId.stateNorthCarolina;
            sqldisclosurespec.Format.Data = (int)TrlCore_Enum_DisclosureFormat.CSV;
            sqldisclosurespec.SubmissionType.Data = (int)TrlCore_Enum_SubmissionType.UploadTransactions;
            sqldisclosurespec.UseDepositDate.Data = false;
            sqldisclosurespec.UseRunningAggregate.Data = false;
            sqldisclosurespec.UseFullAggregate.Data = true;
            sqldisclosurespec.LimitAggregateToElection.Data = false;
            sqldisclosurespec.AggregateStartType.Data = (int)TrlCore_Enum_AggregateStartType.Cycle;
            sqldisclosurespec.ReportAllTransactions.Data = true;
            sqldisclosurespec.ContributionItemizationTh.Data = -100000; // NC doesn't have a dollar value for itemization.
            sqldisclosurespec.EmployerRequiredThreshold.Data = 25000000M;
            sqldisclosurespec.ExpenditureItemizationTh.Data = -100000; // NC doesn't have a dollar value for itemization.
            sqldisclosurespec.SubtractContributionRefunds.Data = false;

            #endregion

            TreeNodeImage = ExtDesk_Icon.balance16;

            strReportRowID = "";
            listAmendmentRowIDs = new ExtCore_ArrayList(context);
        }
        #endregion
        #region Generate
        /// <summary>
        /// Runs one full generation and stores the result as a .cfd file. The election dates and
        /// the committee are loaded first. The prior disclosure is loaded only when amending,
        /// before the report group, row ID and type lookups. The transaction, type, voter and
        /// relation lookups, along with SetJurisdictionLevels, all run before any section is
        /// written, because the flags it sets decide which sections appear. Each section is
        /// appended in a fixed order, so moving a call changes the file layout. After saving, the
        /// button states are swapped and the parameters stored.
        /// </summary>
        override
        public void ActionGenerate()
      {
         dtNcReportGenerated = DateTime.Now;
         // The cycle start and end are filled from the selected election cycle. The string that
         // FindElectionDates returns is kept in strOutput.
         string strOutput = context.global.FindElectionDates(ctlElectionCycle.GetId(), out dtCycleStart, out dtCycleEnd);
         sqlCommittee = context.global.GetCommitteeFull();
			sqlCommittee.EnsureViewPresent();

			// Set Amendment Flag
			if (ctlAmendNcReport.Checked) GetSqlPriorDisclosureToAmendment();

			GetNcReportGroupCode();
			GetNcReportRowId();
			GetNcReportType();
         GetCmmtEntityTypeCode();
         GetSqlTransaction();
         sqlTransactionType = context.global.GetTransactionTypes();
         // Runs after the report type and committee entity code are known and before any section
         // is written. The isFederal and is48HourReport checks below depend on the state in place
         // by then.
         SetJurisdictionLevels();
			GetSqlCommitteeVoters();
			GetSqlVtrRelations();
			ActionGenerate_Header();
			ActionGenerate_Cover();
			ActionGenerate_Officer();
			ActionGenerate_Account();
			// The admin support section is written only in campaign-finance application mode and
			// only for non-federal committees.
			if (context.global.ApplMode == (int)ExtCore_Data.Data_ApplicationMode.CAMPAIGN_FINANCE && !isFederal) ActionGenerate_AdminSupport();

			// A 48-hour report keeps only header, cover, officer, account (plus admin support when
			// it applies), name and summary. Federal committees skip debt, debt items,
			// expenditure, receipt, loan item and transfer in all cases.
			if (!is48HourReport)
			{
				if(!isFederal)
				{
					ActionGenerate_Debt();
					// The debt item section is left out entirely when no invoice IDs are listed
					// once the debt section has been written.
					if (listInvoiceIDs.Count > 0) ActionGenerate_DebtItems();
					ActionGenerate_Expenditure();
				}

				if (!isFederal)
				{
					ActionGenerate_Receipt();


					if (!is48HourReport)
					{
						ActionGenerate_LoanItem();
					}

					ActionGenerate_Transfer();
				}
			}

			// Name and summary are written for every report kind, after all transaction sections.
			ActionGenerate_Name();
			ActionGenerate_Summary();
            string strStateCommitteeNumber2 = sqlcommittee.StateCommitteeNumber.Text;
			// Joins committee number, report year, report type, amendment sequence and period end
			// date (MMddyyyy) with underscores. For example, committee "123", year "2024", type
			// "Q2", sequence "1" and an end date of June 30, 2024 give
			// "123_2024_Q2_1_06302024.cfd".
			strFileName = strStateCommitteeNumber2 + "_" + ctlReportYear.GetText() + "_" + strNcReportType + "_" + ctlAmendmentSequence.Text + "_" + ctlDateEnd.Value.ToString("MMddyyyy") + ".cfd";
			SaveFullReport(strFileName);
			// Disable Generate and enable SaveReport Button
			ctlGenerate.Enabled = false;
			ctlSaveReport.Enabled = true;
			SaveParms();
		}
        /// <summary>
        /// Writes the [ACCOUNT] category. It opens the category with the disclosure account row
        /// count, writes a quoted header line of seventeen column names, writes one detail line per
        /// row through ActionGenerate_Account_Detail, and closes the category. Under an amendment
        /// it first finds where the category starts in sbContent, resets the amendment count, calls
        /// ActionGenerate_Amend_Delete after the rows, and writes the amendment count over the row
        /// count.
        /// </summary>
        public void ActionGenerate_Account()
        {
            // Row count of the disclosure account table, passed to WriteCategoryBegin as the count
            // shown in the category header.
            int k = ((DataTable)((ExtCore.ExtCore_SqlTable)sqldisclosureaccountxx).dtable).Rows.Count;
            TrlCore.TrlCore_SqlTable_DisclosureAccount sqlDisclosureAccount = this.sqldisclosureaccountxx;
            int intPosFileInfoCategory = 0;

            this.WriteCategoryBegin(strSection__04_Account, k);
            if (ctlAmendNcReport.Checked == true)
            {
               // Starts at the last character of the buffer and steps back to the '[' that opens
               // the category just begun. The do-while moves back before it tests, so the search
               // needs a '[' somewhere before the final character of sbContent.
               intPosFileInfoCategory = this.sbContent.Length - 1;

               //                              Find start of the current category
               char chrNewlineTwo = this.sbContent[intPosFileInfoCategory];
               do
               {
                  intPosFileInfoCategory--;
                  chrNewlineTwo = this.sbContent[intPosFileInfoCategory];
               }
               while (!chrNewlineTwo.Equals('['));
               // Reset before any detail line is written, so the count covers only this category.
               this.intAmendmentSectionCount = 0;
            }
            base.StartLine();
            base.AppendTextQuoted("Row ID");
            base.AppendTextQuoted("Report Row ID");
            base.AppendTextQuoted("Name");
            base.AppendTextQuoted("Name Row ID");
            base.AppendTextQuoted("Account Code");
            base.AppendTextQuoted("Purpose");
            base.AppendTextQuoted("Begin Balance");
            base.AppendTextQuoted("End Balance");
            base.AppendTextQuoted("Open Date");
            base.AppendTextQuoted("Close Date");
            base.AppendTextQuoted("Amendment Row ID");
            base.AppendTextQuoted("Amendment Code");
            base.AppendTextQuoted("External ID");
            base.AppendTextQuoted("External Status");
            base.AppendTextQuoted("Account Type");
            base.AppendTextQuoted("Comment");
            base.AppendTextQuoted("Current Page");
            base.FlushLine();

            for (int i = 0; i < ((DataTable)((ExtCore.ExtCore_SqlTable)sqlDisclosureAccount).dtable).Rows.Count; i++)
            {
               ((ExtCore.ExtCore_SqlTable)sqlDisclosureAccount).GetData(i);
               ActionGenerate_Account_Detail(sqlDisclosureAccount);
            }

            if(flgErrWarnMsgMade == true) base.AddErrWarnMsg("", false);
            #region Start Amendment
            if (ctlAmendNcReport.Checked==true)
            {
               ActionGenerate_Amend_Delete(strSection__04_Account);
               // Replaces the table's row count text with the amendment count, but only within the
               // 20 characters starting at the category's '['. For example, if the category began
               // with 5 rows and the amendment count is 2, each "5" in that window becomes "2".
               this.sbContent.Replace(((DataTable)((ExtCore.ExtCore_SqlTable)sqlDisclosureAccount).dtable).Rows.Count.ToString(), intAmendmentSectionCount.ToString(), intPosFileInfoCategory, 20);
            }
            #endregion
            // Called after the amendment edits, so the row count has already been rewritten when
            // the category is closed.
            WriteCategoryEnd();
         }

   }
	#endregion
}
