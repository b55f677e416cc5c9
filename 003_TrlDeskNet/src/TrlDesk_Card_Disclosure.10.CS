using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
    {
        public void GetSqlLoansF103()
        {
            if (StateID != 18) //if not LA
            {
                MessageBox.Show("This state does not need the LA state F103 Loan information.\n" + ExtCore_Debug.GetSourceLoc());
                return;
            }

            //this gets called many times, and the value of the form controls can change from call to call, so recreate the objects each time
            frmProgressxx.SetText(@"Loading Loan information");
            sqlloanxx = new TrlCore_SqlTable_Loan(context);
            sqlloanxx.Join_Lender();

            sqlloanguaranteexx = new TrlCore_SqlTable_LoanGuarantee(context, true);
            sqlloanguaranteexx.Join_Voter();
            sqlloanguaranteexx.sqlvoter.JoinOuter_HomeAddress_IfNormalized();

            sqlloanxx.SelectAll();
            sqlloanxx.SelectColumn(sqlloanxx.TotalPayments);
            sqlloanxx.SelectColumn(sqlloanxx.TotalBeginPeriodPrincipalPayments);
            sqlloanxx.SelectColumn(sqlloanxx.TotalBeginPeriodInterestPayments);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.CompanyName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.FirstName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LastName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.Street);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.Street2);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.ZipCode);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.EntityTypeCode);

            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.FirstName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.LastName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.MiddleName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Suffix);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Title);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.Street);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.Street2);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.City);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.State);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.ZipCode);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.ContributorTypeId);

            sqlloanxx.AltWhereIn(sqlloanxx.ElectionId, intElectionPrimary, intElectionGeneral);
            sqlloanxx.AltWhereDateRangeAnd(sqlloanxx.Date, dtBeginPeriod, dtEndingPeriod);

            sqlloanxx.strOrder = @"CL011624";
            sqlloanxx.SqlLoad();
            sqlloanguaranteexx.SqlLoad();
            frmProgressxx.Step();
        }

        public void GetSqlReceipts()
        {
            frmProgressxx.SetText(@"Loading Receipts information");
            sqlreceipt = new TrlCore_SqlTable_Receipt(context);
            sqlreceipt.Join_Payer();
            sqlreceipt.Join_DepositAccount();
            sqlreceipt.Join_ReceiptType();

            sqlreceipt.SelectAllIncludingVirtual();
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.CompanyName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.FirstName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.LastName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street2);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ZipCode);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.City);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.State);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.NationCode);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Phone);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ReceiptsBeforePeriod);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ReceiptsThisPeriod);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ReceiptsThruPeriodEnd);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.EntityType);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.StateRelationId);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.RelatedCommitteeId);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.CorporationTypeId);

            sqlreceipt.SelectColumn(sqlreceipt.sqlaccount.AccountName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlaccount.BankName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlreceipttype.ReceiptType);

            GetSqlReceipts_SetWhere();
            GetSqlReceipts_SetOrder();

            sqlreceipt.SqlLoad();
            frmProgressxx.Step();
        }

        public virtual void GetSqlReceipts_SetOrder()
        {
            sqlreceipt.SetOrder(sqlreceipt.sqlpayer.CompanyName, sqlreceipt.sqlpayer.LastName, sqlreceipt.sqlpayer.FirstName, sqlreceipt.PayerId);
        }

        public virtual void GetSqlReceipts_SetWhere()
        {
            string strWhere;
            string sParam;
            string sTemp;

            if (sqldisclosurespec.UseDepositDate.Data) sTemp = ExtCore_SqlTable.StringFromDateRange(context, sqlreceipt.DepositDate, dtBeginCycle, dtEndingPeriod);
            else sTemp = ExtCore_SqlTable.StringFromDateRange(context, sqlreceipt.Date, dtBeginPeriod, dtEndingPeriod);

            if (sqldisclosurespec.LimitAggregateToElection.Data)
            {
                strWhere = sqlreceipt.ElectionId.SqlColName + @" IN (" + intElectionPrimary.ToString() + @"," + intElectionGeneral.ToString() + @")";
                sTemp = ExtCore_SqlTable.StringFromAnd(context, sTemp, strWhere);
            }

            sParam = ExtCore_SqlTable.StringFromRelation(context, sqlreceipt.Amount, @"<>", 0.00M);
            sTemp = ExtCore_SqlTable.StringFromAnd(context, sTemp, sParam);

            sqlreceipt.strWhere = sTemp;
        }

        /// <summary>
        /// Loads every bank account with its account type, for the account lines.
        /// </summary>
        public void GetSqlBankAccounts()
        {
            frmProgressxx.SetText(@"Loading Bank information");
            sqlaccountxx = new TrlCore_SqlTable_Account(context);
            sqlaccountxx.SelectAll();
            sqlaccountxx.Join_AccountType();
            sqlaccountxx.SelectColumn(sqlaccountxx.sqlAccountType.AccountTypeId);
            sqlaccountxx.SelectColumn(sqlaccountxx.sqlAccountType.AccountType);
            sqlaccountxx.SqlLoad();
            frmProgressxx.Step();
        }

        /// <summary>
        /// Loads the filing committee (intCommitteeID) and makes its row current.
        /// </summary>
        public void GetSqlCommittee()
        {
            frmProgressxx.SetText(@"Loading Committee information");
            sqlcommittee = new TrlCore_SqlTable_Committee(context, true);
            sqlcommittee.AltWhere(sqlcommittee.CommitteeId, "=", intCommitteeID);
            sqlcommittee.SqlLoad();
            if (sqlcommittee.dtable.Rows.Count > 0) sqlcommittee.GetData(0);
            frmProgressxx.Step();
        }

        /// <summary>
        /// Loads the transfers between the committee's accounts dated in the period, with the bank
        /// names of both accounts, in date order.
        /// </summary>
        public void GetSqlAccountTransfers()
        {
            frmProgressxx.SetText(@"Loading Account Transfer information");
            sqlaccounttransfer = new TrlCore_SqlTable_AccountTransfer(context, true);
            sqlaccounttransfer.JoinOuter_DepositAccount();
            sqlaccounttransfer.JoinOuter_PaymentAccount();
            sqlaccounttransfer.SelectColumn(sqlaccounttransfer.sqlaccountDeposit.BankName);
            sqlaccounttransfer.SelectColumn(sqlaccounttransfer.sqlaccountPayment.BankName);
            sqlaccounttransfer.AltWhereDateRange(sqlaccounttransfer.Date, dtBeginPeriod, dtEndingPeriod);
            sqlaccounttransfer.SetOrder(sqlaccounttransfer.Date, sqlaccounttransfer.AccountTransferId);
            sqlaccounttransfer.SqlLoad();
            frmProgressxx.Step();
        }

        public void GetSqlVtrRelations()
        {
            frmProgressxx.SetText(@"Loading Relation information");
            sqlVtrRelation = new TrlCore_SqlTable_VoterRelation(context);
            sqlVtrRelation.Join_Relation();
            sqlVtrRelation.SelectColumn(sqlVtrRelation.ObjectVoterKey);
            sqlVtrRelation.SelectColumn(sqlVtrRelation.RelationKey);
            sqlVtrRelation.SelectColumn(sqlVtrRelation.SubjectVoterKey);
            sqlVtrRelation.SelectColumn(sqlVtrRelation.sqlrelation.Description);
            sqlVtrRelation.SelectColumn(sqlVtrRelation.DateStarted);
            sqlVtrRelation.SelectColumn(sqlVtrRelation.DateEnded);

            GetSqlVtrRelations_SetWhere();
            sqlVtrRelation.SetOrder(sqlVtrRelation.DateStarted, sqlVtrRelation.DateEnded);
            sqlVtrRelation.SqlLoad();
            frmProgressxx.Step();
        }

        public virtual void GetSqlVtrRelations_SetWhere()
        {
            string strWhere = sqlcommittee.CandidateContactId.Data.ToString() + @" > 0 ";
            string strTemp;

            strTemp = sqlVtrRelation.SubjectVoterKey.SqlColName + @" = " + sqlcommittee.CandidateContactId.Data.ToString();
            strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strTemp);
            sqlVtrRelation.strWhere = strWhere;
        }

        public void Initialize()
        {
            decPeriodItemizedContributions = 0.00M;
            decPeriodNonItemizedContributions = 0.00M;

            decPeriodExpenditureRefunds = 0.00M;

            decPeriodItemizedExpenditures = 0.00M;
            decPeriodNonItemizedExpenditures = 0.00M;

            decPeriodExpenditures = 0.00M;
            decPeriodTotalExpenditures = 0.00M;

            sqldisclosurecontributionxx.SqlClear();
            sqldisclosure_ctr_refund.SqlClear();
            sqldisclosureexpenditurexx.SqlClear();
            sqldisclosureexpenditurerefund.SqlClear();
            return;
        }

        public virtual bool IsContributionItemized()
        {
            bool bVal;
            bVal = false;

            if (sqldisclosurecontributionxx.CycleAggregateRunning.Data >= sqldisclosurespec.ContributionItemizationTh.Data) bVal = true;

            return bVal;
        }

        public virtual bool IsContributionMonetary()
        {
            bool bVal = true;

            if (sqldisclosurecontributionxx.PaymentMethodId.Data == 4) bVal = false;

            return bVal;
        }

        public virtual bool IsContributorACommittee(TrlCore_SqlTable_Voter sqlvoter)
        {
            bool bVal;
            switch (sqlvoter.ContributorTypeId.Data)
            {
                case 4:
                case 8:
                case 20:
                    bVal = true;
                    break;
                default:
                    bVal = false;
                    break;
            }
            return bVal;
        }

        public virtual bool IsContributorAnOrganization(TrlCore_SqlTable_Voter sqlvoter)
        {
            bool bVal;
            switch (sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    bVal = false;
                    break;
                default:
                    bVal = true;
                    break;
            }
            return bVal;
        }

        public virtual bool IsCoordinatedContribution()
        {
            bool bVal = false;

            switch (sqlcontributionxx.sqlvoter.ContributorTypeId.Data)
            {
                case 100:
                case 101:
                    bVal = true;
                    break;
                default:
                    bVal = false;
                    break;
            }
            return bVal;
        }

        public virtual bool IsEmployerRequired()
        {
            bool bVal = false;

            if (sqldisclosurecontributionxx.CycleAggregateRunning.Data >= sqldisclosurespec.EmployerRequiredThreshold.Data) bVal = true;

            return bVal;
        }

        public virtual bool IsExpenditureItemized()
        {
            bool bVal = false;
            if (decAggregateAmount_Expenditure_Period >= sqldisclosurespec.ExpenditureItemizationTh.Data) bVal = true;
            return bVal;
        }

        public virtual bool IsFirstField()
        {
            if (sbLine.Length == 0) return true;
            else return false;
        }

        public virtual bool IsPayeeAnOrganization(TrlCore_SqlTable_Payee sqlpayee)
        {
            bool bVal = true;

            if (sqlpayee.EntityTypeCode.Text == @"IND" || sqlpayee.EntityTypeCode.Text == @"CAN")
                bVal = false;

            return bVal;
        }

        public void LoadCommitteeControl()
        {
            TrlCore_SqlTable_Committee sqlcommittee;
            int iRow;

            context.global.GetCommitteeFull();
            sqlcommittee = context.global.sqlcommitteeFull;

            ctlCommittee.BeginUpdate();

            for (iRow = 0; iRow < sqlcommittee.dtable.Rows.Count; iRow++)
            {
                sqlcommittee.GetData(iRow);
                ctlCommittee.Add(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
            }

            ctlCommittee.EndUpdate();
            return;
        }

        public void LoadElectionCycleControl()
        {
            int iRow;

            for (iRow = 0; iRow < context.global.sqlelection.dtable.Rows.Count; iRow++)
            {
                context.global.sqlelection.GetData(iRow);
                ctlElectionCycle.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
            }
            return;
        }

        public void LoadOriginalReportControl(int intCommitteeID)
        {
            if (ctlOriginalReport == null) return;
            ctlOriginalReport.Items.Clear();
            TrlCore_SqlTable_DisclosureReport sqldisclosurereport = new TrlCore_SqlTable_DisclosureReport(context);
            sqldisclosurereport.JoinOuter_DisclosureReportType();
            sqldisclosurereport.SelectColumn(sqldisclosurereport.DisclosureReportId);
            sqldisclosurereport.SelectColumn(sqldisclosurereport.ReportTypeId);
            sqldisclosurereport.SelectColumn(sqldisclosurereport.PeriodStartDate);
            sqldisclosurereport.SelectColumn(sqldisclosurereport.PeriodEndDate);
            sqldisclosurereport.SelectColumn(sqldisclosurereport.sqldisclosurereporttype.DisclosureReportTypeId);
            sqldisclosurereport.SelectColumn(sqldisclosurereport.sqldisclosurereporttype.ReportTypeName);
            sqldisclosurereport.SetOrder(sqldisclosurereport.PeriodStartDate);
            sqldisclosurereport.AltWhere(sqldisclosurereport.CommitteeId, @"=", intCommitteeID);
            sqldisclosurereport.AltWhereAnd(sqldisclosurereport.AmendedReport, @"=", false);
            sqldisclosurereport.WhereAndNotNull(sqldisclosurereport.DateFiled); //only reports filed are candidates for an amendment

            sqldisclosurereport.SqlLoad();
            for (int i = 0; i < sqldisclosurereport.dtable.Rows.Count; i++)
            {
                sqldisclosurereport.GetData(i);
                if (sqldisclosurereport.DisclosureReportId.Data == this.sqldisclosurereport.DisclosureReportId.Data) continue; //skip this reoprt, to prevent a circular amendment

                string strWork = sqldisclosurereport.sqldisclosurereporttype.ReportTypeName.Text + @", " + sqldisclosurereport.PeriodStartDate.Data.ToString(@"MM/dd/yyyy") + @"-" + sqldisclosurereport.PeriodEndDate.Data.ToString(@"MM/dd/yyyy");
                ctlOriginalReport.Add(strWork, sqldisclosurereport.DisclosureReportId.Data);
            }
            return;
        }

        public void LoadReportTypeControl()
        {
            if (!ShowReportType) return;
            sqldisclosurereporttypeLoad = new TrlCore_SqlTable_DisclosureReportType(context);

            sqldisclosurereporttypeLoad.SelectColumn(sqldisclosurereporttypeLoad.DisclosureReportTypeId);
            sqldisclosurereporttypeLoad.SelectColumn(sqldisclosurereporttypeLoad.DisclosureSpecId);
            sqldisclosurereporttypeLoad.SelectColumn(sqldisclosurereporttypeLoad.ReportTypeCode);
            sqldisclosurereporttypeLoad.SelectColumn(sqldisclosurereporttypeLoad.ReportTypeName);

            sqldisclosurereporttypeLoad.LoadRowsForDisclosureSpec(null, sqldisclosurespec.DisclosureSpecId.Data);
            ctlReportType.LoadSqlTable_Code_Tag(sqldisclosurereporttypeLoad, sqldisclosurereporttypeLoad.ReportTypeName, sqldisclosurereporttypeLoad.DisclosureReportTypeId, sqldisclosurereporttypeLoad.ReportTypeCode);
        }

        public void OnCheckedChanged_Amend(object sender, EventArgs eventargs)
        {
            if (!ctlAmend.Checked)
            {
                ctlOriginalReport.SelectedIndex = -1;
                ctlAmendmentNumber.ModifyData(0);
            }
            SetEnabledState_Parameters();
        }

        private void OnClick_OpenKB57(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            ActionOpenKB57(sender, evLinkArgs);
        }
        public virtual void OnClick_OpenSOSLogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            ActionOpenSOSLogin(sender, evLinkArgs);
        }
    }

}
