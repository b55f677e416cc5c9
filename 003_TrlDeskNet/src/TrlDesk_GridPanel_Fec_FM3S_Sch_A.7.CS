using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using TrailBlazer;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        public string BuildName_OriginalMemo(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_OriginalMemo"), formType,
                    strColumnName + " for " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too long.",
                    sqlcontribution_OriginalRE.sqlvoter);
            }
            if (str.Length == 0 && (sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Length == 0 || sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Length == 0))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_OriginalMemo"), formType,
                    strColumnName + " for voter " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too short.",
                    sqlcontribution_OriginalRE.sqlvoter);
            return str;
        }

        public string BuildName_Partnership()
        {
            TrlDesk_Card_Disclosure_Line formDisclosureLine = new TrlDesk_Card_Disclosure_Line(context);
            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.LastName.Text, true);
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.MiddleName.Text, false);
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.Title.Text, true);
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.Suffix.Text, true);
                    break;
                case 2:
                case 3:
                case 8:
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    break;
                case 4:
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    break;
                case 7:
                    formDisclosureLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Partnership"), formType, "Error: Contributor type (" + sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data + ") not set\n" +
                        "Please verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data + " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text, sqlcontribution_Partnership.sqlvoter);
                    break;
            }
            return formDisclosureLine.ToString();

        }
        public string BuildName_Partnership(string str)
        {
            string lastname = "";
            string firstname = "";
            string middlename = "";
            string title = "";
            string suffix = "";
            ExtCore_Util.ExtractNameParts(context, str, ref lastname, ref firstname, ref middlename, ref title, ref suffix);
            TrlDesk_Card_Disclosure_Line formDisclosureLine = new TrlDesk_Card_Disclosure_Line(context);
            formDisclosureLine.Append_Name(title, true);
            formDisclosureLine.Append_Name(firstname, true);
            formDisclosureLine.Append_Name(middlename, false);
            formDisclosureLine.Append_Name(lastname, true);
            formDisclosureLine.Append_Name(suffix, true);
            return formDisclosureLine.ToString();
        }
        public string BuildName_Partnership(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Partnership"), formType,
                    strColumnName + " for " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text + " is too long.",
                    sqlcontribution_Partnership.sqlvoter);
            }
            if (str.Length == 0 && (sqlcontribution_Partnership.sqlvoter.FirstName.Text.Length == 0 || sqlcontribution_Partnership.sqlvoter.LastName.Text.Length == 0))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Partnership"), formType,
                    strColumnName + " for voter " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text + " is too short.",
                    sqlcontribution_Partnership.sqlvoter);
            return str;
        }

        public string BuildName_Transferer()
        {
            TrlDesk_Card_Disclosure_Line formDisclosureLine = new TrlDesk_Card_Disclosure_Line(context);
            if (FECData.sqltransferin.sqltransferer.CommitteeName.Text != "")
            {
                formDisclosureLine.Append_Name(FECData.sqltransferin.sqltransferer.CommitteeName.Text, true);
            }
            else
            {
                formDisclosureLine.Append_Name(FECData.sqltransferin.sqltransferer.LastName.Text, true);
                formDisclosureLine.Append_Name(FECData.sqltransferin.sqltransferer.FirstName.Text, true);
            }
            return formDisclosureLine.ToString();
        }
        public string BuildReceiptsName()
        {
            TrlDesk_Card_Disclosure_Line formDisclosureLine = new TrlDesk_Card_Disclosure_Line(context);
            if (FECData.sqlreceipt.sqlpayer.CompanyName.Text != "")
            {
                EntityType = "ORG";
                formDisclosureLine.Append_Name(FECData.sqlreceipt.sqlpayer.CompanyName.Text, true);
            }
            else
            {
                EntityType = "IND";
                formDisclosureLine.Append_Name(FECData.sqlreceipt.sqlpayer.LastName.Text, true);
                formDisclosureLine.Append_Name(FECData.sqlreceipt.sqlpayer.FirstName.Text, true);
            }
            return formDisclosureLine.ToString();
        }
        public string BuildReceiptsName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildReceiptsName"), formType,
                    strColumnName + " for " + FECData.sqlreceipt.sqlpayer.CompanyName.Text + " " + FECData.sqlreceipt.sqlpayer.FirstName.Text + " " + FECData.sqlreceipt.sqlpayer.LastName.Text + " Id=" + FECData.sqlreceipt.sqlpayer.PayerId.Data.ToString() + " is too long.",
                    FECData.sqlreceipt.sqlpayer);
            }
            if (str.Length == 0 &&
                (FECData.sqlreceipt.sqlpayer.CompanyName.Text.Length == 0 || FECData.sqlreceipt.sqlpayer.FirstName.Text.Length == 0 || FECData.sqlreceipt.sqlpayer.LastName.Text.Length == 0))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildReceiptsName"), formType,
                    strColumnName + " for payer " + FECData.sqlreceipt.sqlpayer.CompanyName.Text + " " + FECData.sqlreceipt.sqlpayer.FirstName.Text + " " + FECData.sqlreceipt.sqlpayer.LastName.Text + " Id=" + FECData.sqlreceipt.sqlpayer.PayerId.Data.ToString() + " is too short.",
                    FECData.sqlreceipt.sqlpayer);

            return str;

        }
        public string BuildRefundName()
        {
            TrlDesk_Card_Disclosure_Line formDisclosureLine = new TrlDesk_Card_Disclosure_Line(context);
            if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text != "")
            {
                formDisclosureLine.Append_Name(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text, true);
            }
            else
            {
                formDisclosureLine.Append_Name(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text, true);
                formDisclosureLine.Append_Name(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text, true);
            }
            return formDisclosureLine.ToString();
        }
        public string BuildRefundName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildRefundName"), formType,
                    strColumnName + " for " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text + " Id=" + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too long.",
                    FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
            }
            if (str.Length == 0 &&
                (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0 || FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text.Length == 0 || FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text.Length == 0))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildRefundName"), formType,
                    strColumnName + " for payee " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text + " Id=" + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too short.",
                    FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
            return str;

        }
        public void Create_Report()
        {
            dtBeginning = DateTime.Parse(formCompact.ctlBeginPeriod.Value.ToString("MM/dd/yyyy 00:00:00"));
            dtElection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, formCompact.ctlElection.GetId());
            dtElection = dtElection.Date;

            Get_Contributions();
            Get_Loans();
            Get_TransfersFromOtherCommittees();
            Get_Other();
            Get_Offsets();

            if (FECData.PerformanceMode)
            {
                for (int i = 0; i < sqlscha.dtable.Rows.Count; i++)
                {
                    DataRow row = sqlscha.dtable.Rows[i];
                    sqlscha.SAIdentity.SetData(row, -(i+1));
                }
                SyncWithTable();
            }

        }

        public void FindAggregate()
        {
            if (LastvoterId == FECData.sqlcontribution.ContactId.Data)
            {
                if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data) return;

                if (FECData.sqlcontribution.ContributionDate.Data.Date <= dtElection)
                {
                    PreAggregateAmount = PreAggregateAmount + FECData.sqlcontribution.Amount.Data;
                    AggregateAmount = AggregateAmount + FECData.sqlcontribution.Amount.Data;
                }
                else if (FECData.sqlcontribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount = PostAggregateAmount + FECData.sqlcontribution.Amount.Data;
                    AggregateAmount = AggregateAmount + FECData.sqlcontribution.Amount.Data;
                }
            }
            else
            {
                if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                {
                    PreAggregateAmount = 0;
                    AggregateAmount = 0;
                    PostAggregateAmount = 0;
                }
                else
                {
                    if (FECData.sqlcontribution.ContributionDate.Data.Date <= dtElection)
                    {
                        PreAggregateAmount = FECData.sqlcontribution.Amount.Data;
                        AggregateAmount = FECData.sqlcontribution.Amount.Data;
                        PostAggregateAmount = 0;
                    }
                    else if (FECData.sqlcontribution.ContributionDate.Data.Date > dtElection)
                    {
                        PostAggregateAmount = FECData.sqlcontribution.Amount.Data;
                        AggregateAmount = FECData.sqlcontribution.Amount.Data;
                        PreAggregateAmount = 0;
                    }
                }
            }
            LastvoterId = FECData.sqlcontribution.ContactId.Data;
        }

        public void FindAggregate_OriginalRE()
        {
            if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data) return;

            AggregateAmountOriginalRe = sqlcontribution_OriginalRE.Amount.Data;
        }

        public void FindAggregate_Partnership()
        {
            Partnership_AggregateAmount = 0;
            Partnership_PreAggregateAmount = 0;
            Partnership_PostAggregateAmount = 0;

            TrlCore_SqlTable_Contribution tmpcontribs = new TrlCore_SqlTable_Contribution(context);
            tmpcontribs.SelectColumn(tmpcontribs.Amount);
            tmpcontribs.SelectColumn(tmpcontribs.ContributionDate);
            if (FECData.PerformanceMode)
            {
                // The find command was already executed on the contribution table and the results saved in the ContributionsByContactId view.
                tmpcontribs.CreateDataTable();
                DataView searchView = FECData.ContributionsByContactId;
                DataRowView[] FoundRows = searchView.FindRows(sqlcontribution_Partnership.ContactId.Data);
                foreach (DataRowView drowSearchView in FoundRows)
                {
                    DataRow tmpcontrib = drowSearchView.Row;
                    if (FECData.sqlcontribution.CommitteeId.GetData(tmpcontrib) > 1)
                    {
                        continue;
                    }
                    DateTime dt = FECData.sqlcontribution.ContributionDate.GetData(tmpcontrib).Date;
                    if (dt < FECData.dtBeginCycle)
                    {
                        continue;
                    }
                    if (dt > sqlcontribution_Partnership.ContributionDate.Data)
                    {
                        continue;
                    }
                    decimal amt = FECData.sqlcontribution.Amount.GetData(tmpcontrib);
                    if (dt <= dtElection.Date)
                        Partnership_PreAggregateAmount += amt;
                    else if (dt > dtElection.Date)
                        Partnership_PostAggregateAmount += amt;
                }
            }
            else
            {
                tmpcontribs.strWhere = "CL010568>=" + tmpcontribs.WrapDate(FECData.dtBeginCycle.ToString("MM/dd/yyyy") + " 00:00:00")
                    + " AND CL010568<=" + tmpcontribs.WrapDate(sqlcontribution_Partnership.ContributionDate.Data.ToString("G"))
                    + " AND CL010595 = " + sqlcontribution_Partnership.ContactId.Data.ToString();
                tmpcontribs.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, tmpcontribs.strWhere, tmpcontribs.CommitteeId, "<=", 1);
                tmpcontribs.strOrder = "CL010595,CL010568";
                tmpcontribs.SqlLoad();
                for (int i = 0; i < tmpcontribs.dtable.Rows.Count; i++)
                {
                    tmpcontribs.GetData(i);
                    if (tmpcontribs.ContributionDate.Data.Date <= dtElection.Date)
                        Partnership_PreAggregateAmount += tmpcontribs.Amount.Data;
                    else if (tmpcontribs.ContributionDate.Data.Date > dtElection.Date)
                        Partnership_PostAggregateAmount += tmpcontribs.Amount.Data;
                }
            }
        }

        public void Get_Contributions()
        {
            //Calculate aggregate amounts while we're writing contributions
            AggregateAmount = 0;
            formType = "";
            LastvoterId = 0;

            if (FECData.sqlcontribution.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Contribution Totals", FECData.sqlcontribution.dtable.Rows.Count);

                for (int i = 0; i < FECData.sqlcontribution.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();

                    FECData.sqlcontribution.GetData(i);
                    if (FECData.sqlcontribution.PaymentMethodId.Data != (int)TrlCore_Enum_PaymentMethod.Partnership)
                    // do not report redesignation or reattribution of contribution amounts on FEC form 3
                    { EntityType = "";
                        //Find the aggregate of everything but offsets to legal fund.  Must be performed before exit conditions so it maintains the 
                        //aggregate even when schedule types are skipped.
                        FindAggregate();

                        if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.TransferIn)
                            continue;
                        if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginning)
                        {
                            if (FECData.sqlcontribution.ContributionDate.Data.Date <= dtElection)
                            {
                                Get_Contributions_Pre();
                            }
                            else if (FECData.sqlcontribution.ContributionDate.Data.Date > dtElection)
                            {
                                Get_Contributions_Post();
                            }
                        }
                    }
                }
            }
        }

        public void Get_Contributions_ActionNew()
        {
            if (FECData.sqlcontribution.Reattributed.Data || FECData.sqlcontribution.Redesignated.Data)
            {
                // This contribution record has reattributions or redesignations, so report the original RE now.
                string TranIDSaved = TranID;
                formTypeSaved = formType;
                Get_Contributions_OriginalRE();
                formType = formTypeSaved;
                TranID = TranIDSaved;
            }


            if (FECData.PerformanceMode) Get_Contributions_CreateRecord();
            else ActionNew();

        }
        public void Get_Contributions_CreateRecord()
        {
            if (FECData.PerformanceMode)
            {
                sqlscha.SqlInitialize();
                ActionNew_SqlTable();
                sqlscha.CreateDataRow();
                return;
            }
            ActionNew();
        }
    }
}
