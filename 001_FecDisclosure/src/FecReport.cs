/*
 * Holds the shared state for building one FEC disclosure report: pass-through accessors to the
 * form and schedule tables in FecData, source tables the caller assigns, progress controls and
 * output settings. ClearTables removes rows already stored for the current report, the
 * Create*DataViews methods index the loaded contributions, and the Calculate*Aggregates methods
 * write running totals back into those rows. CreatePage_Reports_PAC picks a form from the report
 * type code, builds it around this object, runs Generate, and keeps the result in FecForm.
 * ActionNew appends rows to whichever table sqltable points at, and AddWarning adds rows to
 * SqlWarnings with a rising AutoId.
 */
using ExtCore;
using System;
using System.Data;
using System.IO;
using TrlCore;
using System.Reflection;

namespace FecDisclosure
{
    #region class FecReport
    public partial class FecReport
    {
        /// <summary>
        /// Passed to every form this class builds. The constructor calls GetLogonCommittee on it,
        /// so it must not be null.
        /// </summary>
        public TrlCore_Context context { get; set; }
        /// <summary>
        /// Read-only. Every Sql* form, schedule and warning property below forwards to this object,
        /// so they always show the tables it currently holds.
        /// </summary>
        public FecData FecData { get; }
        /// <summary>
        /// Set by each CreatePage method to the form it generated. For the 24- and 48-hour reports
        /// it is assigned only after Schedule E has also been generated.
        /// </summary>
        public FecForm FecForm { get; set; }
        /// <summary>
        /// When true, CalculateContributionAggregates keeps separate cycle and post-election
        /// totals, split at GeneralElectionDate.
        /// </summary>
        public bool PostElectionAggregateRequired { get; set; }

        public int ErrCount { get; set; }
        public int intTempID { get; set; }
        /// <summary>
        /// Incremented before each warning is built, so starting from the default 0 the first
        /// warning gets AutoId 1.
        /// </summary>
        public int intwarningId { get; set; }

        /// <summary>
        /// Public backing field. Reading through ctlProgressCurrent never yields null, because a
        /// null here is replaced with a no-op control on the next read.
        /// </summary>
        public ExtCore_IProgressBarControlSet _ctlProgressCurrent;
        public ExtCore_IProgressBarControlSet ctlProgressCurrent { 
            get
            {
                // Lazily substitutes a control that does nothing, so report code can set progress
                // values without checking whether a UI is attached.
                if (_ctlProgressCurrent == null)
                {
                    _ctlProgressCurrent = new ExtCore_IProgressBarControlSetNoOpInstance();
                }
                return _ctlProgressCurrent;
            }
            set
            {
                _ctlProgressCurrent = value;
            }
        }

        /// <summary>
        /// Public backing field with the same null-to-no-op behaviour as _ctlProgressCurrent.
        /// </summary>
        public ExtCore_IProgressBarControlSet _ctlProgressOverAll;
        public ExtCore_IProgressBarControlSet ctlProgressOverAll
        {
            get
            {
                if (_ctlProgressOverAll == null)
                {
                    // Same substitution as the current-progress control. Each CreatePage method
                    // writes its Minimum, Maximum, Value and Step through this property.
                    _ctlProgressOverAll = new ExtCore_IProgressBarControlSetNoOpInstance();
                }
                return _ctlProgressOverAll;
            }
            set
            {
                _ctlProgressOverAll = value;
            }
        }
        public TextWriter writer { get; set; }
        public string strFECInMemory { get; set; }
        public string strFilePathLongFec { get; set; }
        public string strFilePathShortFec { get; set; }
        public string strFilePathShortMsg { get; set; }
        public string strFilePathShortPDF { get; set; }
        public string strReportType { get; set; }
        /// <summary>
        /// Alias of ctlProgressCurrent, so it is also never null.
        /// </summary>
        public ExtCore_IProgressBarControlSet frmProgress => ctlProgressCurrent;

        /// <summary>
        /// Compared with the date part of each contribution. Contributions made on the election day
        /// itself still count toward the cycle total.
        /// </summary>
        public DateTime GeneralElectionDate { get; set; }
        /// <summary>
        /// This view and the four below stay null until CreateContributionRefundDataViews or
        /// CreateContributionDataViews is called.
        /// </summary>
        public DataView ContributionRefundsByContactId { get; set; }
        public DataView ContributionsById { get; set; }
        public DataView ContributionsByPartnerCtrId { get; set; }
        public DataView ContributionsByContactId { get; set; }
        public DataView ContributionsByTransferInId { get; set; }

        public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc => FecData.SqlDisc;
        public TrlCore_SqlTable_FEC_Form1 SqlForm1 => FecData.SqlForm1;
        public TrlCore_SqlTable_FEC_Form1S SqlForm1S => FecData.SqlForm1S;
        public TrlCore_SqlTable_FEC_Form2 SqlForm2 => FecData.SqlForm2;
        public TrlCore_SqlTable_FEC_Form24 SqlForm24 => FecData.SqlForm24;
        public TrlCore_SqlTable_FEC_Form2S SqlForm2S => FecData.SqlForm2S;
        public TrlCore_SqlTable_FEC_Form3 SqlForm3 => FecData.SqlForm3;
        public TrlCore_SqlTable_FEC_Form3L SqlForm3L => FecData.SqlForm3L;
        public TrlCore_SqlTable_FEC_Form3S SqlForm3S => FecData.SqlForm3S;
        public TrlCore_SqlTable_FEC_Form3X SqlForm3X => FecData.SqlForm3X;
        public TrlCore_SqlTable_FEC_Form6 SqlForm6 => FecData.SqlForm6;
        public TrlCore_SqlTable_FEC_Form65 SqlForm65 => FecData.SqlForm65;
        public TrlCore_SqlTable_FEC_Form99 SqlForm99 => FecData.SqlForm99;
        public TrlCore_SqlTable_FEC_FormHdr SqlFormHdr => FecData.SqlFormHdr;
        public TrlCore_SqlTable_FEC_FormText SqlFormText => FecData.SqlFormText;
        public TrlCore_SqlTable_FEC_ScheduleA SqlScheduleA => FecData.SqlScheduleA;
        public TrlCore_SqlTable_FEC_ScheduleB SqlScheduleB => FecData.SqlScheduleB;
        public TrlCore_SqlTable_FEC_ScheduleC SqlScheduleC => FecData.SqlScheduleC;
        public TrlCore_SqlTable_FEC_ScheduleC1 SqlScheduleC1 => FecData.SqlScheduleC1;
        public TrlCore_SqlTable_FEC_ScheduleC2 SqlScheduleC2 => FecData.SqlScheduleC2;
        public TrlCore_SqlTable_FEC_ScheduleD SqlScheduleD => FecData.SqlScheduleD;
        public TrlCore_SqlTable_FEC_ScheduleE SqlScheduleE => FecData.SqlScheduleE;
        public TrlCore_SqlTable_FEC_ScheduleH1 SqlScheduleH1 => FecData.SqlScheduleH1;
        public TrlCore_SqlTable_FEC_ScheduleH4 SqlScheduleH4 => FecData.SqlScheduleH4;
        public TrlCore_SqlTable_FecErrorLog SqlFecErrorLog => FecData.SqlFecErrorLog;
        public TrlCore_SqlTable_VirtualError SqlWarnings => FecData.SqlWarnings;

        /// <summary>
        /// Source tables are assigned by the caller rather than taken from FecData. SqlContribution
        /// and SqlContributionRefund must be loaded before the aggregate and data-view methods run.
        /// </summary>
        public TrlCore_SqlTable_Account SqlAccount { get; set; }
        public TrlCore_SqlTable_AccountTransfer SqlAccountTransfer { get; set; }
        public TrlCore_SqlTable_Candidate SqlCandidate { get; set; }
        public TrlCore_SqlTable_CommitteeRelated SqlCommitteeRelated { get; set; }
        public TrlCore_SqlTable_Contribution SqlContribution { get; set; }
        /// <summary>
        /// A second, separate table object of the same type as SqlContribution. SqlElection_Load
        /// and SqlExpenditure_ForInvoice are paired with their base tables in the same way.
        /// </summary>
        public TrlCore_SqlTable_Contribution SqlContribution_NonMon { get; set; }
        public TrlCore_SqlTable_ContributionRefund SqlContributionRefund { get; set; }
        public TrlCore_SqlTable_Election SqlElection { get; set; }
        public TrlCore_SqlTable_Election SqlElection_Load { get; set; }
        public TrlCore_SqlTable_Expenditure SqlExpenditure { get; set; }
        public TrlCore_SqlTable_Expenditure SqlExpenditure_ForInvoice { get; set; }
        public TrlCore_SqlTable_ExpenditureRefund SqlExpenditureRefund { get; set; }
        public TrlCore_SqlTable_Invoice SqlInvoice { get; set; }

        public TrlCore_SqlTable_Lender SqlLender { get; set; }

        public TrlCore_SqlTable_Loan SqlLoan { get; set; }
        public TrlCore_SqlTable_LoanGuarantee SqlLoanGuarantee { get; set; }

        public TrlCore_SqlTable_LoanPayment SqlLoanPayment { get; set; }

        public TrlCore_SqlTable_Receipt SqlReceipt { get; set; }
        public TrlCore_SqlTable_TransferIn SqlTransferIn { get; set; }
        public TrlCore_SqlTable_TransferOut SqlTransferOut { get; set; }








        public FecFormatEnum FecFormat { get; set; } = FecFormatEnum.Version_8_5;
        public Assembly Assembly { get; set; } = Assembly.GetCallingAssembly();
        public string strFileNameFEC { get; set; } = "";
        public string strFileNamePDF { get; set; } = "";
        public bool PerformanceMode { get; set; } = true;

        /// <summary>
        /// Starts at -1 and only decreases. The first ActionNew gives identity -1, the second -2,
        /// and so on.
        /// </summary>
        public int NextRowId { get; set; } = -1;
        public ExtCore_DescInteger DescintegerOwnerKey { get; set; }
        public int OwnerKey { get; set; }

        /// <summary>
        /// Stores the context and the data holder, then asks the context for the logged-on
        /// committee before any report work begins.
        /// </summary>
        public FecReport(TrlCore_Context context, FecData fecData)
        {
            this.context = context;
            this.FecData = fecData;
            context.global.GetLogonCommittee();
        }

        /// <summary>
        /// The target table for ActionNew. It must be set before either overload is called.
        /// </summary>
        public TrlCore_SqlTable sqltable { get; set; }

        /// <summary>
        /// Initializes the table buffer, assigns the next negative identity, creates the row, runs
        /// the subclass hook, then calls SetData. Because the hook runs after the row exists and
        /// before SetData, values it sets are stored together with the identity.
        /// </summary>
        public void ActionNew()
        {
            sqltable.SqlInitialize();
            // by specifying negative values for Int32(not using 0), we ensure we don't collide with any rows already in the table/being loaded
            sqltable.descintegerIdentity.Data = NextRowId;
            // Decremented at once so the next new row gets a different identity even if this row
            // is later discarded.
            NextRowId -= 1;
            sqltable.CreateDataRow();
            ActionNew_SqlTable();
            sqltable.SetData();
        }

        /// <summary>
        /// Same sequence as ActionNew(), except that the position is passed to CreateDataRow
        /// instead of using its default placement.
        /// </summary>
        public void ActionNew(int intRowInsert)
        {
            sqltable.SqlInitialize();
            // by specifying negative values for Int32(not using 0), we ensure we don't collide with any rows already in the table/being loaded
            sqltable.descintegerIdentity.Data = NextRowId;
            NextRowId -= 1;
            sqltable.CreateDataRow(intRowInsert);
            ActionNew_SqlTable();
            sqltable.SetData();
        }

        /// <summary>
        /// Empty by default. Subclasses override it to fill fields of the new row before SetData
        /// runs.
        /// </summary>
        public virtual void ActionNew_SqlTable()
        {

        }

        /// <summary>
        /// Each public overload passes the key identity column of the given record, so the warning
        /// can refer back to that row.
        /// </summary>
        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Voter sqlvoter)
        {
            AddWarning(strSource, strCode, strMessage, sqlvoter.ContactId);
        }

        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Lender sqllender)
        {
            AddWarning(strSource, strCode, strMessage, sqllender.LenderId);
        }

        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Payee sqlpayee)
        {
            AddWarning(strSource, strCode, strMessage, sqlpayee.PayeeId);
        }

        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Payer sqlpayer)
        {
            AddWarning(strSource, strCode, strMessage, sqlpayer.PayerId);
        }
        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Transferee sqlTransferee)
        {
            AddWarning(strSource, strCode, strMessage, sqlTransferee.TransfereeId);
        }
        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Committee sqlcommittee)
        {
            AddWarning(strSource, strCode, strMessage, sqlcommittee.CommitteeId);
        }
        public void AddWarning(String strSource, String strCode, String strMessage, TrlCore_SqlTable_Candidate sqlcandidate)
        {
            AddWarning(strSource, strCode, strMessage, sqlcandidate.CandidateXId);
        }
        /// <summary>
        /// With no record, null is passed, and the warning is stored without a back reference.
        /// </summary>
        public void AddWarning(String strSource, String strCode, String strMessage)
        {
            AddWarning(strSource, strCode, strMessage, (ExtCore_DescInteger)null);
        }
        /// <summary>
        /// The column must be an identity column, otherwise an ExtCore_Exception is thrown. Its
        /// owner table id and current value become the back reference.
        /// </summary>
        private void AddWarning(String strSource, String strCode, String strMessage, ExtCore_DescInteger descint)
        {
            int tableId = 0;
            int identityValue = 0;

            if (descint != null)
            {
                if (!descint.Identity)
                {
                    throw new ExtCore_Exception(null);
                }
                tableId = descint.OwnerTable.TableId;
                identityValue = descint.Data;
            }

            intwarningId++;
            SqlWarnings.SqlInitialize();
            // An identity of 0 leaves the back-reference fields unset. The negative ids from
            // ActionNew are non-zero, so warnings on newly added rows keep their reference.
            if (identityValue != 0)
            {
                SqlWarnings.IdentityValue.Data = identityValue;
                SqlWarnings.BackReferenceTableId.Data = tableId;
            }
            SqlWarnings.AutoId.Data = intwarningId;
            SqlWarnings.SourceLocation.Text = strSource;
            SqlWarnings.DescriptionCode.Text = strCode;
            SqlWarnings.DescriptionFull.Text = strMessage;
            // Appends the warning row to SqlWarnings. Warnings only accumulate here; ClearTables
            // deletes stored ones per report.
            SqlWarnings.CreateDataRow();

        }

        /// <summary>
        /// Writes a running total per contact into each contribution row. Totals reset only when
        /// ContactId differs from the previous row, so rows must be grouped by contact. For
        /// example, contact 5 with 100 then 50, followed by contact 7 with 20, gives 100, 150, 20;
        /// if contact 5 appears again later, its total restarts at 0.
        /// </summary>
        public void CalculateContributionAggregates()
        {
            Decimal decAmountCycle=0;
            Decimal decAmountPostElection=0;
            // Starts at 0, so a first row with ContactId 0 does not trigger a reset, but the
            // totals are already 0 at that point.
            int intContactId_last=0;
            DataRow dr;

            // The local function reads the captured dr. Rows flagged as exempt legal services add
            // nothing, but they still receive the unchanged running total.
            Decimal IncludeInAggregateDepending(Decimal amount)
            {
                if (SqlContribution.ExemptLegalServiceFlag.GetData(dr))
                {
                    return amount;
                }
                else
                {
                    amount += SqlContribution.Amount.GetData(dr);
                    return amount;
                }
            }

            for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
            {
                dr = SqlContribution.dtable.Rows[i];
                int intContactId = SqlContribution.ContactId.GetData(dr);
                if (intContactId != intContactId_last)
                {
                    decAmountCycle = 0;
                    decAmountPostElection = 0;
                    intContactId_last = intContactId;
                }

                if (PostElectionAggregateRequired)
                {
                    // Only rows dated strictly after the general election go into the
                    // post-election total. Each row updates and stores just one of the two totals.
                    if (SqlContribution.ContributionDate.GetData(dr).Date > GeneralElectionDate)
                    {
                        decAmountPostElection = IncludeInAggregateDepending(decAmountPostElection);
                        SqlContribution.Disclosure_PostElectionAggregate.SetData(dr, decAmountPostElection);
                    }
                    else
                    {
                        decAmountCycle = IncludeInAggregateDepending(decAmountCycle);
                        SqlContribution.Disclosure_CycleAggregate.SetData(dr, decAmountCycle);
                    }
                }
                else
                {
                    decAmountCycle = IncludeInAggregateDepending(decAmountCycle);
                    SqlContribution.Disclosure_CycleAggregate.SetData(dr, decAmountCycle);
                }
            }
        }

        /// <summary>
        /// Same running-total pattern as for contributions, keyed on VoterId, with no exemption and
        /// no post-election split. Rows must be grouped by VoterId.
        /// </summary>
        public void CalculateContributionRefundAggregates()
        {
            DataRow dr;
            Decimal Amount = 0;
            int VoterId_last = 0;

            for (int irows = 0; irows < SqlContributionRefund.dtable.Rows.Count; irows++)
            {
                dr = SqlContributionRefund.dtable.Rows[irows];
                int intVoterId = SqlContributionRefund.VoterId.GetData(dr);
                if (intVoterId != VoterId_last)
                {
                    Amount = 0;
                    VoterId_last = intVoterId;
                }
                Amount += SqlContributionRefund.Amount.GetData(dr);
                SqlContributionRefund.Disclosure_CycleAggregate.SetData(dr, Amount);
            }
        }

        /// <summary>
        /// Opens its own transaction through BeginTran on a null connection. Inside it, deletes the
        /// rows of every form table, schedule table and the warning table for the current
        /// DisclosureReportId, then commits. SqlDisc must be positioned on the report being
        /// rebuilt.
        /// </summary>
        public void ClearTables(ExtCore_SqlConn sqlconnxx)
        {
            ExtCore_SqlConn conn = null;
            SqlDisc.BeginTran(ref conn);


            // Form1 and Form1S delete through their instance tables; the other tables use static
            // methods that also take the context.
            SqlForm1.DeleteRowsForReport(conn, SqlDisc.DisclosureReportId.Data);
            SqlForm1S.DeleteRowsForReport(conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form2.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form24.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form2S.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form3.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form3L.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form3S.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form3X.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form6.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form65.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_Form99.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_FormHdr.DeleteRowsForReport(context,conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_FormText.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleA.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleB.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleC.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleC1.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleC2.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleD.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleE.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleH1.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_FEC_ScheduleH4.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);
            TrlCore_SqlTable_VirtualError.DeleteRowsForReport(context, conn, SqlDisc.DisclosureReportId.Data);

            SqlDisc.CommitTran(ref conn);

        }
        /// <summary>
        /// Builds live views over SqlContribution.dtable using grid column names.
        /// DataViewRowState.CurrentRows leaves out deleted rows. Rows added or changed later are
        /// reflected in the views without rebuilding them.
        /// </summary>
        public void CreateContributionDataViews()
        {
            String strSort;
            string strFilter;
            strSort = SqlContribution.ContributionId.SqlGridColName;
            ContributionsById = new DataView(SqlContribution.dtable, "", strSort, DataViewRowState.CurrentRows);

            strSort = SqlContribution.PartnerCtrId.SqlGridColName;
            // Only contributions that have a PartnerCtrId appear in this view, sorted by that id.
            strFilter = SqlContribution.PartnerCtrId.SqlGridColName + " IS NOT NULL";
            ContributionsByPartnerCtrId = new DataView(SqlContribution.dtable, strFilter, strSort, DataViewRowState.CurrentRows);

            strSort = SqlContribution.ContactId.SqlGridColName;
            ContributionsByContactId = new DataView(SqlContribution.dtable, "", strSort, DataViewRowState.CurrentRows);

            strSort = SqlContribution.TransferInId.SqlGridColName;
            // Gives a filter of the form "<TransferIn column> IS NOT NULL AND <PaymentMethod
            // column> = n", where n is the integer value of the TransferIn payment method.
            strFilter = SqlContribution.TransferInId.SqlGridColName + " IS NOT NULL" + string.Format(" AND {0} = {1}", SqlContribution.PaymentMethodId.SqlGridColName, (int)TrlCore_Enum_PaymentMethod.TransferIn);
            ContributionsByTransferInId = new DataView(SqlContribution.dtable, strFilter, strSort, DataViewRowState.CurrentRows);


        }
        public void CreateContributionRefundDataViews()
        {
            String strSort;
            strSort = SqlContributionRefund.VoterId.SqlGridColName;
            ContributionRefundsByContactId = new DataView(SqlContributionRefund.dtable, "", strSort, DataViewRowState.CurrentRows);
        }
        /// <summary>
        /// Each CreatePage method resets the overall progress to the range 0 to 8 with step 1. It
        /// then builds its form around this report object and calls Generate.
        /// </summary>
        public void CreatePage_FecReports_F1()
        {
            ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;

            FecForm = new FecForm1(this.context, this);
            FecForm.Generate();
        }
        public void CreatePage_FecReports_F2()
        {
            ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;
            FecForm = new FecForm2(this.context, this);
            FecForm.Generate();

        }
        public void CreatePage_FecReports_F24_24()
        {
            ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;

            // The form is generated first because the Schedule E builder is constructed from the
            // form object rather than from the report.
            FecForm24 iroc = new FecForm24(this.context, this);
            iroc.Generate();

            FecScheduleE_F24_24 ire1 = new FecScheduleE_F24_24(this.context, iroc);
            ire1.Generate();
            // The form is published only after Schedule E has been generated.
            this.FecForm = iroc;
        }
        public void CreatePage_FecReports_F24_48()
        {   
            ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;

            FecForm24 iroc = new FecForm24(this.context, this);
            iroc.Generate();

            FecScheduleE_F24_48 ire2 = new FecScheduleE_F24_48(this.context, iroc);
            ire2.Generate();
            this.FecForm = iroc;
        }
        public void CreatePage_FecReports_F3()
        {
            ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;
            FecForm = new FecForm3(this.context, this);
            FecForm.Generate();
        }
        public void CreatePage_FecReports_F3L()
        {
	        ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;
            FecForm = new FecForm3L(this.context, this);
            FecForm.Generate();
        }
        public void CreatePage_FecReports_F3S()
        {
	        ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;
            FecForm = new FecForm3S_F3(this.context, this);
            FecForm.Generate();
        }
        /// <summary>
        /// The result feeds blnValid in CreatePage_Reports_PAC. As written it always returns true.
        /// </summary>
        public Boolean CreatePage_FecReports_F3X()
        {
	        ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;

            FecForm = new FecForm3X(this.context, this);
            FecForm.Generate();
            return true;
        }
        public void CreatePage_FecReports_F6()
        {
       
	        ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;

            FecForm = new FecForm6(this.context, this);
            FecForm.Generate();
            
        }
        public void CreatePage_FecReports_F99()
        {
	        ctlProgressOverAll.Minimum = 0;
            ctlProgressOverAll.Maximum = 8;
            ctlProgressOverAll.Value = 0;
            ctlProgressOverAll.Step = 1;
            FecForm = new FecForm99(this.context, this);
            FecForm.Generate();
        }
        /// <summary>
        /// Chooses the form from the report's type code. All periodic codes in the first group go
        /// to Form 3X. F8 throws, and any code not listed matches no case and returns without doing
        /// anything or raising an error.
        /// </summary>
        public void CreatePage_Reports_PAC()
        {
            bool blnValid = true;
            strReportType = SqlDisc.ReportTypeCode.Text;
	
	        switch(strReportType)
	        {
	        case "12C":
	        case "12G":
	        case "30G":
	        case "12P":
	        case "12R":
	        case "30R":
	        case "TER":
	        case "12S":
	        case "30S":
	        case "60D":
	        case "M10":
	        case "M11":
	        case "M12":
	        case "MYE":
	        case "M2":
	        case "Q2":
	        case "M3":
	        case "Q3":
	        case "M4":
	        case "M5":
	        case "M6":
	        case "M7":
	        case "M8":
	        case "M9":
	        case "MY":
	        case "Q1":
	        case "YE":
	            blnValid = CreatePage_FecReports_F3X();
                break;
	        case "F2":
		        CreatePage_FecReports_F2();
		        break;
	        case "F8":
                throw new ExtCore_Exception("Form F8 is no longer supported for electronic filing by FEC");
	        case "24":
		        CreatePage_FecReports_F24_24();
		        break;
	        case "48":
		        CreatePage_FecReports_F24_48();
		        break;
            case "F99":
                CreatePage_FecReports_F99();
                break;
	        }
	        // Raises the build error only when the Form 3X path reports failure.
	        if (blnValid == false)
	        {
                throw new ExtCore_Exception("An Error was found while attempting to build report.  Please correct and try to build report again.");
            }
        }
        /// <summary>
        /// Always throws, so presidential reports cannot be built through this class.
        /// </summary>
        public void CreatePage_Reports_President()
        {
            throw new ExtCore_Exception("FEC code to process presidential campaign not present");
        }
    }
    #endregion
}
