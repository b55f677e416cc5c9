/*
 * An abstract base for one form of a report, giving each subclass shared access to the report's
 * SQL tables. The constructor stores the context and report and reads FecData from the report
 * once. After that, each table property reads through either the report or that FecData. The
 * source-data tables (accounts, contributions, loans and the rest) get and set on the FecReport,
 * so assigning one on a form changes it for the report and for every form built on that report.
 * The form, schedule, error-log and warning tables are read-only views of FecData.
 */
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public abstract class FecForm
    {
        public TrlCore_Context context { get; }

        /// <summary>
        /// Read once in the constructor. The report-backed table properties below instead go to
        /// FecReport on every access.
        /// </summary>
        public FecData FecData { get; }

        public FecReport FecReport { get; }

        /// <summary>
        /// FormHeader and FecFormText have no initializer here, so they stay null until a caller or
        /// subclass assigns them.
        /// </summary>
        public FecFormHeader FormHeader { get; set; }

        public FecFormText FecFormText { get; set; }

        public ExtCore_DescInteger DescintegerOwnerKey { get; set; }

        /// <summary>
        /// OwnerKey and DescintegerOwnerKey are independent settable properties, and nothing in
        /// this class keeps them in step.
        /// </summary>
        public int OwnerKey { get; set; }
        /// <summary>
        /// The single table a subclass works against. It is null until assigned, since no default
        /// is given.
        /// </summary>
        public TrlCore_SqlTable sqltable { get; set; }

        /// <summary>
        /// Starts at -1, and nothing in this class changes it, so any row numbering must be set by
        /// a caller or subclass.
        /// </summary>
        public int NextRowId { get; set; } = -1;

        /// <summary>
        /// The report must not be null, because its FecData is read here and member access on a
        /// null reference throws NullReferenceException.
        /// </summary>
        public FecForm (TrlCore_Context context, FecReport fecreport)
        {
            this.context = context;
            this.FecReport = fecreport;
            FecData = fecreport.FecData;
        }

        /// <summary>
        /// Pass-through to the shared report. Setting this replaces the table the report and every
        /// other form on that report see.
        /// </summary>
        public TrlCore_SqlTable_Account SqlAccount { get => FecReport.SqlAccount; set => FecReport.SqlAccount = value; }

        public TrlCore_SqlTable_AccountTransfer SqlAccountTransfer { get => FecReport.SqlAccountTransfer; set => FecReport.SqlAccountTransfer = value; }

        public TrlCore_SqlTable_Candidate SqlCandidate { get => FecReport.SqlCandidate; set => FecReport.SqlCandidate = value; }

        public TrlCore_SqlTable_CommitteeRelated SqlCommitteeRelated { get => FecReport.SqlCommitteeRelated; set => FecReport.SqlCommitteeRelated = value; }
        public TrlCore_SqlTable_Contribution SqlContribution { get => FecReport.SqlContribution; set => FecReport.SqlContribution = value; }

        public TrlCore_SqlTable_Contribution SqlContribution_NonMon { get => FecReport.SqlContribution_NonMon; set => FecReport.SqlContribution_NonMon = value; }

        public TrlCore_SqlTable_ContributionRefund SqlContributionRefund { get => FecReport.SqlContributionRefund; set => FecReport.SqlContributionRefund = value; }

        public TrlCore_SqlTable_Election SqlElection { get => FecReport.SqlElection; set => FecReport.SqlElection = value; }

        public TrlCore_SqlTable_Election SqlElection_Load { get => FecReport.SqlElection_Load; set => FecReport.SqlElection_Load = value; }

        public TrlCore_SqlTable_Expenditure SqlExpenditure { get => FecReport.SqlExpenditure; set => FecReport.SqlExpenditure = value; }

        public TrlCore_SqlTable_Expenditure SqlExpenditure_ForInvoice { get => FecReport.SqlExpenditure_ForInvoice; set => FecReport.SqlExpenditure_ForInvoice = value; }

        public TrlCore_SqlTable_ExpenditureRefund SqlExpenditureRefund { get => FecReport.SqlExpenditureRefund; set => FecReport.SqlExpenditureRefund = value; }

        public TrlCore_SqlTable_Invoice SqlInvoice { get => FecReport.SqlInvoice; set => FecReport.SqlInvoice = value; }

        public TrlCore_SqlTable_Lender SqlLender { get => FecReport.SqlLender; set => FecReport.SqlLender = value; }

        public TrlCore_SqlTable_Loan SqlLoan { get => FecReport.SqlLoan; set => FecReport.SqlLoan = value; }

        public TrlCore_SqlTable_LoanGuarantee SqlLoanGuarantee { get => FecReport.SqlLoanGuarantee; set => FecReport.SqlLoanGuarantee = value; }

        public TrlCore_SqlTable_LoanPayment SqlLoanPayment { get => FecReport.SqlLoanPayment; set => FecReport.SqlLoanPayment = value; }

        public TrlCore_SqlTable_Receipt SqlReceipt { get => FecReport.SqlReceipt; set => FecReport.SqlReceipt = value; }

        public TrlCore_SqlTable_TransferIn SqlTransferIn { get => FecReport.SqlTransferIn; set => FecReport.SqlTransferIn = value; }

        public TrlCore_SqlTable_TransferOut SqlTransferOut { get => FecReport.SqlTransferOut; set => FecReport.SqlTransferOut = value; }



        /// <summary>
        /// Read-only, and unlike the form tables below it comes from the report rather than from
        /// FecData.
        /// </summary>
        public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get => FecReport.SqlDisc; }


        /// <summary>
        /// Each form and schedule table is a getter over the FecData captured at construction, with
        /// no setter, so a form cannot swap these tables.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form1 SqlForm1 { get => FecData.SqlForm1; }

        public TrlCore_SqlTable_FEC_Form1S SqlForm1S { get => FecData.SqlForm1S; }

        public TrlCore_SqlTable_FEC_Form2 SqlForm2 { get => FecData.SqlForm2; }

        public TrlCore_SqlTable_FEC_Form24 SqlForm24 { get => FecData.SqlForm24; }

        public TrlCore_SqlTable_FEC_Form2S SqlForm2S { get => FecData.SqlForm2S; }

        public TrlCore_SqlTable_FEC_Form3 SqlForm3 { get => FecData.SqlForm3; }

        public TrlCore_SqlTable_FEC_Form3L SqlForm3L { get => FecData.SqlForm3L; }

        public TrlCore_SqlTable_FEC_Form3S SqlForm3S { get => FecData.SqlForm3S; }

        public TrlCore_SqlTable_FEC_Form3X SqlForm3X { get => FecData.SqlForm3X; }

        public TrlCore_SqlTable_FEC_Form6 SqlForm6 { get => FecData.SqlForm6; }

        public TrlCore_SqlTable_FEC_Form65 SqlForm65 { get => FecData.SqlForm65; }

        public TrlCore_SqlTable_FEC_Form99 SqlForm99 { get => FecData.SqlForm99; }

        public TrlCore_SqlTable_FEC_FormHdr SqlFormHdr { get => FecData.SqlFormHdr; }

        public TrlCore_SqlTable_FEC_FormText SqlFormText { get => FecData.SqlFormText; }

        public TrlCore_SqlTable_FEC_ScheduleA SqlScheduleA { get => FecData.SqlScheduleA; }

        public TrlCore_SqlTable_FEC_ScheduleB SqlScheduleB { get => FecData.SqlScheduleB; }

        public TrlCore_SqlTable_FEC_ScheduleC SqlScheduleC { get => FecData.SqlScheduleC; }

        public TrlCore_SqlTable_FEC_ScheduleC1 SqlScheduleC1 { get => FecData.SqlScheduleC1; }

        public TrlCore_SqlTable_FEC_ScheduleC2 SqlScheduleC2 { get => FecData.SqlScheduleC2; }

        public TrlCore_SqlTable_FEC_ScheduleD SqlScheduleD { get => FecData.SqlScheduleD; }

        public TrlCore_SqlTable_FEC_ScheduleE SqlScheduleE { get => FecData.SqlScheduleE; }

        public TrlCore_SqlTable_FEC_ScheduleH1 SqlScheduleH1 { get => FecData.SqlScheduleH1; }

        public TrlCore_SqlTable_FEC_ScheduleH4 SqlScheduleH4 { get => FecData.SqlScheduleH4; }

        /// <summary>
        /// Error-log and warning tables also come from FecData, so forms sharing that FecData write
        /// to the same logs.
        /// </summary>
        public TrlCore_SqlTable_FecErrorLog SqlFecErrorLog {
            get => FecData.SqlFecErrorLog;
        }

        public TrlCore_SqlTable_VirtualError SqlWarnings {
            get => FecData.SqlWarnings;
        }


        /// <summary>
        /// Each concrete form supplies its own generation step. The base class defines no order
        /// between this and GetFecText.
        /// </summary>
        public abstract void Generate();

        /// <summary>
        /// Returns the form's text output, which each subclass produces in its own way.
        /// </summary>
        public abstract string GetFecText();
    }
}
