using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_E : TrlDesk_GridPanel_Fec
    {
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC_F24_Notary formNotary;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleE sqlsche;

        private decimal decAggregateAmount;
        private int lastPayeeId;

        private string strCanOffice;
        private string strEntityType;
        private string strExpenditureType;

        private string strName { get; set; }
        private string strTranID;
        private string strZipCode;    // pass this to next line

        public TrlDesk_GridPanel_Fec_FM3x_Sch_E(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "No message should show up";
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
            context.global.GetLogonCommittee();
        }

        public override int ActionNew_Edit()
        {
            int intError = 0;

            return intError;
        }

        public override void ActionNew_Panel()
        {
        }

        public override void ActionNew_SqlTable()
        {
            ActionNew_SqlTable_Expenditures();
        }

        public void ActionNew_SqlTable_Expenditures()
        {
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "where am I?  ", ExtCore_Debug.GetSourceLoc());
            string strFECForm;

            // FEC specific
            strFECForm = "SE" + strExpenditureType;
            sqlsche.Include.Data = true;
            sqlsche.SE_RptId.Data = sqldisclosurereport.RecordID;
            sqlsche.FormType.Text = "SE";
            sqlsche.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlsche.EntityType.Text = strEntityType;
            sqlsche.PayeeStreet1.Text = this.FECData.sqlexpenditure.sqlpayeeMemo.Street.Text;
            sqlsche.PayeeStreet2.Text = this.FECData.sqlexpenditure.sqlpayeeMemo.Street2.Text;
            sqlsche.PayeeCity.Text = this.FECData.sqlexpenditure.sqlpayeeMemo.City.Text;
            sqlsche.PayeeState.Text = this.FECData.sqlexpenditure.sqlpayeeMemo.State.Text;
            if (strEntityType != "IND" && strEntityType != "CAN")
            {
                sqlsche.PayeeOrganizationName.Assign_Truncate(this.FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text);
            }
            else
            {
                sqlsche.PayeeLastName.Assign_Truncate(this.FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text);
                sqlsche.PayeeFirstName.Assign_Truncate(this.FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text);
                sqlsche.PayeeMiddleName.Assign_Truncate("");
                sqlsche.PayeePrefix.Assign_Truncate("");
                sqlsche.PayeeSuffix.Assign_Truncate("");
            }
            if(this.FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                strZipCode = this.FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
            else
                strZipCode = this.FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text;
            sqlsche.PayeeZipCode.Text = strZipCode;

            string strText = this.FECData.sqlexpenditure.Description.Text;
            if (strText.Length > 40)
                strText = strText.Substring(0, 40);
            sqlsche.ExpenditurePurpose.Text = strText;
            if (sqlsche.ExpenditurePurpose.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
                strFECForm, "Missing Required Transaction {Purpose} Description", this.FECData.sqlexpenditure.sqlpayeeMemo);

            sqlsche.DisseminationDate.Data = int.Parse(this.FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            sqlsche.ExpenditureAmount.Data = this.FECData.sqlexpenditure.Amount.Data;
            sqlsche.DisbursementDate.Data = int.Parse(this.FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            if (strExpenditureType == "24E")
                sqlsche.SupportOposeCode.Text = "S";
            else
                sqlsche.SupportOposeCode.Text = "O";

            //start of candidate attributes
            sqlsche.CandidateFecNumber.Text = this.FECData.sqlcandidate.CandidateFilerId.Text;
            sqlsche.CandidateLastName.Assign_Truncate(this.FECData.sqlcandidate.LastName.Text);
            sqlsche.CandidateFirstName.Assign_Truncate(this.FECData.sqlcandidate.FirstName.Text);
            sqlsche.CandidateMiddleName.Assign_Truncate(this.FECData.sqlcandidate.MiddleName.Text);
            sqlsche.CandidatePrefix.Assign_Truncate(this.FECData.sqlcandidate.Title.Text);
            sqlsche.CandidateSuffix.Assign_Truncate(this.FECData.sqlcandidate.Suffix.Text);
            sqlsche.CandidateOffice.Text = this.FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
            sqlsche.CandidateState.Text = this.FECData.sqlcandidate.CandidateOfficeState.Text;
            sqlsche.CandidateDistrict.Text = this.FECData.sqlcandidate.CandidateOfficeDistrict.Text;
            sqlsche.PayeeCommitteeFecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            sqlsche.DateSigned.Data = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            sqlsche.CompletingLastName.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.LastName.Text);
            sqlsche.CompletingFirstName.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.FirstName.Text);
            sqlsche.CompletingMiddleName.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.MiddleName.Text);
            sqlsche.CompletingPrefix.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.Title.Text);
            sqlsche.CompletingSuffix.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.Suffix.Text);

            sqlsche.TransactionId.Text = strTranID;
            sqlsche.MemoCode.Text = "";
            sqlsche.MemoText.Text = "";
            sqlsche.BackReferenceTransactionId.Text = "";
            sqlsche.BackReferenceScheduleName.Text = "";

            sqlsche.ElectionCode.Text = this.FECData.sqlelection.GetElectionCode(
                FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
            sqlsche.ElectionOtherDescription.Text = "";
            sqlsche.CategoryCode.Text = this.FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
            sqlsche.CalendarYtdExpenditures.Data = decAggregateAmount;
        }

        public string BuildName()
        {
            TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(this.context);
            switch (this.FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "OTH":
                    line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                    line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    if (line.ToString() == "")
                        line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    break;
                case "CAN":
                case "EMP":
                    line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                    line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    if (line.ToString() == "")
                        line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    break;
                case "ICV":
                    line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    break;
                case "UCV":
                    if (this.FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text.Length > 0)
                    {
                        line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    }
                    else
                    {
                        line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                        line.Append_Name(this.FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    }
                    break;

                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "",
                    "Error: Payee type ID not set\nPlease verify payee id. " + this.FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                    break;
            }
            return line.ToString();
        }

        public void Create_Report()
        {
            Get_Expenditures();
            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        public void FindAggregateAmount()
        {
            if (this.lastPayeeId == this.FECData.sqlexpenditure.PayeeId.Data)
                decAggregateAmount += this.FECData.sqlexpenditure.Amount.Data;
            else
                decAggregateAmount = this.FECData.sqlexpenditure.Amount.Data;
            lastPayeeId = this.FECData.sqlexpenditure.PayeeId.Data;
        }

        public void Get_Expenditures()
        {
            if (this.FECData.sqlexpenditure.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Schedule E Totals", this.FECData.sqlexpenditure.dtable.Rows.Count);
                for (int row = 0; row < this.FECData.sqlexpenditure.dtable.Rows.Count; row++)
                {
                    formDisclosure.GetProgress_Current();
                    this.FECData.sqlexpenditure.GetData(row);
                    if (this.FECData.sqlexpenditure.ExpenditureDate.Data > this.FECData.dtEndingPeriod)
                        continue;
                    this.strExpenditureType = this.FECData.sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;

                    if (!(this.strExpenditureType == "24A" || this.strExpenditureType == "24E"))
                        continue;

                    if (this.strExpenditureType == "24A" || this.strExpenditureType == "24E")
                    {
                        FindAggregateAmount();
                        if (this.FECData.sqlexpenditure.ExpenditureDate.Data >= this.FECData.dtBeginPeriod)
                        {
                            if (this.decAggregateAmount > 200)
                            {
                                this.FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(
                                     this.FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data);
                                SetCandidateOffice();
                                switch (this.FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                                {
                                    case "CAN":
                                        strEntityType = "CAN";
                                        strName = BuildName();
                                        strTranID = "SE24-EXP" + this.FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                        base.ActionNew();
                                        break;
                                    case "ICV":
                                    case "UCV":
                                        strEntityType = "ORG";
                                        strName = BuildName();
                                        strTranID = "SE24-EXP" + this.FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                        base.ActionNew();
                                        break;
                                    case "OTH":
                                    case "EMP":
                                        strEntityType = "IND";
                                        strName = BuildName();
                                        strTranID = "SE24-EXP" + this.FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                        base.ActionNew();
                                        break;
                                    default:
                                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "",
                                        "Error: Creditor Type Code not set\nPlease verify Payee id. " + this.FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_E(sqlsche);
        }

        public override void PreparePanel()
        {
            SetPanelWidth(1);
        }

        public override void PrepareTable()
        {
            sqlsche = (TrlCore_SqlTable_FEC_ScheduleE)this.sqltable;
        }

        public void SetCandidateOffice()
        {
            strCanOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
            switch (strCanOffice)
            {
                case "H":
                    strCanOffice = "House";
                    break;
                case "S":
                    strCanOffice = "Senate";
                    break;
                case "P":
                    strCanOffice = "President";
                    break;
                case "C":
                    strCanOffice = "Committee";
                    break;
                default:
                    strCanOffice = "";
                    break;
            }
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
