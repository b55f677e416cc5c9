/*
 * Defines the abstract base for one schedule of a form. It binds a context and a FecForm, derives
 * FecReport and FecData from that form, and exposes their tables under short names. The first
 * block of table properties forwards both get and set to FecReport, so every holder of the same
 * FecReport sees a table set through any schedule. The second block is read-only and reads FecData
 * on each access. Subclasses must supply Generate, GetFecText and Save, and they carry their own
 * sqltable, owner keys and NextRowId.
 */
using ExtCore;
using TrlCore;
namespace FecDisclosure
{
    public abstract class FecSchedule
    {
        /// <summary>
        /// context, FecData, fecform and FecReport are get-only and assigned only in the
        /// constructor, so a schedule stays bound to one form and report for its whole lifetime.
        /// </summary>
        public TrlCore_Context context { get; }
        public FecData FecData { get; }
        public FecForm fecform { get; }
        /// <summary>
        /// Generate, GetFecText and Save are abstract, and nothing in this class calls them, so
        /// their call order is set by whatever code drives the subclasses.
        /// </summary>
        public abstract void Generate();
        public abstract string GetFecText();
        public FecReport FecReport { get; }
        public ExtCore_DescInteger DescintegerOwnerKey { get; set; }
        /// <summary>
        /// Starts at -1 until something assigns it; no code here reads or changes it.
        /// </summary>
        public int NextRowId { get; set; } = -1;
        public int OwnerKey { get; set; }
        public TrlCore_SqlTable sqltable { get; set; }

        /// <summary>
        /// The schedule holds no copy of this table: a get returns FecReport.SqlAccount at the
        /// moment of the call, and a set is forwarded to it. Every property down to SqlTransferOut
        /// follows the same pattern.
        /// </summary>
        public TrlCore_SqlTable_Account SqlAccount
        {
            get
            {
                return FecReport.SqlAccount;
            }
            set
            {
                FecReport.SqlAccount = value;
            }
        }
        public TrlCore_SqlTable_AccountTransfer SqlAccountTransfer
        {
            get
            {
                return FecReport.SqlAccountTransfer;
            }
            set
            {
                FecReport.SqlAccountTransfer = value;
            }
        }
        public TrlCore_SqlTable_Candidate SqlCandidate
        {
            get
            {
                return FecReport.SqlCandidate;
            }
            set
            {
                FecReport.SqlCandidate = value;
            }
        }
        public TrlCore_SqlTable_CommitteeRelated SqlCommitteeRelated
        {
            get
            {
                return FecReport.SqlCommitteeRelated;
            }
            set
            {
                FecReport.SqlCommitteeRelated = value;
            }
        }
        public TrlCore_SqlTable_Contribution SqlContribution
        {
            get
            {
                return FecReport.SqlContribution;
            }
            set
            {
                FecReport.SqlContribution = value;
            }
        }
        /// <summary>
        /// Shares the TrlCore_SqlTable_Contribution type with SqlContribution but forwards to a
        /// separate report property. SqlElection_Load and SqlExpenditure_ForInvoice pair with their
        /// namesakes in the same way.
        /// </summary>
        public TrlCore_SqlTable_Contribution SqlContribution_NonMon
        {
            get
            {
                return FecReport.SqlContribution_NonMon;
            }
            set
            {
                FecReport.SqlContribution_NonMon = value;
            }
        }
        public TrlCore_SqlTable_ContributionRefund SqlContributionRefund
        {
            get
            {
                return FecReport.SqlContributionRefund;
            }
            set
            {
                FecReport.SqlContributionRefund = value;
            }
        }
        public TrlCore_SqlTable_Election SqlElection
        {
            get
            {
                return FecReport.SqlElection;
            }
            set
            {
                FecReport.SqlElection = value;
            }
        }
        public TrlCore_SqlTable_Election SqlElection_Load
        {
            get
            {
                return FecReport.SqlElection_Load;
            }
            set
            {
                FecReport.SqlElection_Load = value;
            }
        }
        public TrlCore_SqlTable_Expenditure SqlExpenditure
        {
            get
            {
                return FecReport.SqlExpenditure;
            }
            set
            {
                FecReport.SqlExpenditure = value;
            }
        }
        public TrlCore_SqlTable_Expenditure SqlExpenditure_ForInvoice
        {
            get
            {
                return FecReport.SqlExpenditure_ForInvoice;
            }
            set
            {
                FecReport.SqlExpenditure_ForInvoice = value;
            }
        }
        public TrlCore_SqlTable_ExpenditureRefund SqlExpenditureRefund
        {
            get
            {
                return FecReport.SqlExpenditureRefund;
            }
            set
            {
                FecReport.SqlExpenditureRefund = value;
            }
        }
        public TrlCore_SqlTable_Invoice SqlInvoice
        {
            get
            {
                return FecReport.SqlInvoice;
            }
            set
            {
                FecReport.SqlInvoice = value;
            }
        }
        public TrlCore_SqlTable_Lender SqlLender
        {
            get
            {
                return FecReport.SqlLender;
            }
            set
            {
                FecReport.SqlLender = value;
            }
        }
        public TrlCore_SqlTable_Loan SqlLoan
        {
            get
            {
                return FecReport.SqlLoan;
            }
            set
            {
                FecReport.SqlLoan = value;
            }
        }
        public TrlCore_SqlTable_LoanGuarantee SqlLoanGuarantee
        {
            get
            {
                return FecReport.SqlLoanGuarantee;
            }
            set
            {
                FecReport.SqlLoanGuarantee = value;
            }
        }
        public TrlCore_SqlTable_LoanPayment SqlLoanPayment
        {
            get
            {
                return FecReport.SqlLoanPayment;
            }
            set
            {
                FecReport.SqlLoanPayment = value;
            }
        }
        public TrlCore_SqlTable_Receipt SqlReceipt
        {
            get
            {
                return FecReport.SqlReceipt;
            }
            set
            {
                FecReport.SqlReceipt = value;
            }
        }
        public TrlCore_SqlTable_TransferIn SqlTransferIn
        {
            get
            {
                return FecReport.SqlTransferIn;
            }
            set
            {
                FecReport.SqlTransferIn = value;
            }
        }
        public TrlCore_SqlTable_TransferOut SqlTransferOut
        {
            get
            {
                return FecReport.SqlTransferOut;
            }
            set
            {
                FecReport.SqlTransferOut = value;
            }
        }
        /// <summary>
        /// These properties have no setter, so a schedule cannot swap these tables through them.
        /// Each get reads FecData afresh, and because FecData is fixed at construction, they always
        /// read from the same FecData object.
        /// </summary>
        public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get { return FecData.SqlDisc; } }
        public TrlCore_SqlTable_FEC_Form1 SqlForm1 { get { return FecData.SqlForm1; } }
        public TrlCore_SqlTable_FEC_Form1S SqlForm1S { get { return FecData.SqlForm1S; } }
        public TrlCore_SqlTable_FEC_Form2 SqlForm2 { get { return FecData.SqlForm2; } }
        public TrlCore_SqlTable_FEC_Form24 SqlForm24 { get { return FecData.SqlForm24; } }
        public TrlCore_SqlTable_FEC_Form2S SqlForm2S { get { return FecData.SqlForm2S; } }
        public TrlCore_SqlTable_FEC_Form3 SqlForm3 { get { return FecData.SqlForm3; } }
        public TrlCore_SqlTable_FEC_Form3L SqlForm3L { get { return FecData.SqlForm3L; } }
        public TrlCore_SqlTable_FEC_Form3S SqlForm3S { get { return FecData.SqlForm3S; } }
        public TrlCore_SqlTable_FEC_Form3X SqlForm3X { get { return FecData.SqlForm3X; } }
        public TrlCore_SqlTable_FEC_Form6 SqlForm6 { get { return FecData.SqlForm6; } }
        public TrlCore_SqlTable_FEC_Form65 SqlForm65 { get { return FecData.SqlForm65; } }
        public TrlCore_SqlTable_FEC_Form99 SqlForm99 { get { return FecData.SqlForm99; } }
        public TrlCore_SqlTable_FEC_FormHdr SqlFormHdr { get { return FecData.SqlFormHdr; } }
        public TrlCore_SqlTable_FEC_FormText SqlFormText { get { return FecData.SqlFormText; } }
        public TrlCore_SqlTable_FEC_ScheduleA SqlScheduleA { get { return FecData.SqlScheduleA; } }
        public TrlCore_SqlTable_FEC_ScheduleB SqlScheduleB { get { return FecData.SqlScheduleB; } }
        public TrlCore_SqlTable_FEC_ScheduleC SqlScheduleC { get { return FecData.SqlScheduleC; } }
        public TrlCore_SqlTable_FEC_ScheduleC1 SqlScheduleC1 { get { return FecData.SqlScheduleC1; } }
        public TrlCore_SqlTable_FEC_ScheduleC2 SqlScheduleC2 { get { return FecData.SqlScheduleC2; } }
        public TrlCore_SqlTable_FEC_ScheduleD SqlScheduleD { get { return FecData.SqlScheduleD; } }
        public TrlCore_SqlTable_FEC_ScheduleE SqlScheduleE { get { return FecData.SqlScheduleE; } }
        public TrlCore_SqlTable_FEC_ScheduleH1 SqlScheduleH1 { get { return FecData.SqlScheduleH1; } }
        public TrlCore_SqlTable_FEC_ScheduleH4 SqlScheduleH4 { get { return FecData.SqlScheduleH4; } }
        public TrlCore_SqlTable_FecErrorLog SqlFecErrorLog { get { return FecData.SqlFecErrorLog; } }
        public TrlCore_SqlTable_VirtualError SqlWarnings { get { return FecData.SqlWarnings; } }
        /// <summary>
        /// The caller supplies the connection, and this class opens none itself.
        /// </summary>
        public abstract void Save(ExtCore_SqlConn sqlconn);
        /// <summary>
        /// A null fecform throws NullReferenceException when fecform.FecReport is read. In that
        /// case the constructor fails and no schedule is returned.
        /// </summary>
        public FecSchedule(TrlCore_Context context, FecForm fecform)
        {
            this.context = context;
            this.fecform = fecform;
            // Must come before the next line, because FecData is read through this FecReport.
            // Swapping the two lines would dereference a still-null FecReport.
            FecReport = fecform.FecReport;
            FecData = FecReport.FecData;
        }
    }
}
