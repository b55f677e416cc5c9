/*
 * Builds FEC Form 24 Schedule E rows from a committee's expenditure records. Get_Expenditures
 * walks the rows of FECData.sqlexpenditure and keeps a running per-payee total through
 * FindAggregateAmount. For each 24A or 24E item dated inside the period whose running total has
 * reached 1000, it sets the entity type, payee name (from BuildName) and transaction id, then
 * calls base.ActionNew. ActionNew_SqlTable_Expenditures reads those per-row fields together with
 * the current expenditure row to fill sqlsche. Because of this, PrepareTable and
 * SpecifyAdditionalTables must have set sqlsche and sqldisclosurereport, and FECData and
 * formDisclosure must be assigned, before Create_Report runs.
 */
using System;
using System.Linq;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// The New and Delete buttons are hidden, so rows reach this grid through Create_Report.
    /// </summary>
    public class TrlDesk_GridPanel_Fec_FM24_24_Sch_E : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// True until the first qualifying row of a run is found, so the notary dialog opens at
        /// most once per Get_Expenditures call.
        /// </summary>
        private bool flgFirstTimeThrough;
        /// <summary>
        /// Running total for the current payee. It is reset when the payee changes and is written
        /// to CalendarYtdExpenditures.
        /// </summary>
        private decimal decAggregateAmount;
        /// <summary>
        /// Payee id of the previous counted row. It starts at 0 and keeps its value between runs.
        /// </summary>
        private int lastPayeeId;
        /// <summary>
        /// Per-row values set by Get_Expenditures just before base.ActionNew and read by
        /// ActionNew_SqlTable_Expenditures. strZipCode is used only inside that method.
        /// </summary>
        private string strEntityType, strExpenditureType, strPayeeName, strTranID, strZipCode;
        public TrlCore.TrlCore_SqlTable_FEC_ScheduleE sqlsche;
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC_F24_Notary formNotary;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlDesk_GridPanel_Fec_FM24_24_Sch_E(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "No message should show up";
            ShowButtonNew = false;
            ShowButtonDelete = false;
            context.global.GetLogonCommittee();
        }
        /// <summary>
        /// Always returns 0, so no edit-time check ever blocks a new row.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int error_number = 0;
            return error_number;
        }
        public override void ActionNew_Panel()
        {
        }
        public override void ActionNew_SqlTable()
        {
            ActionNew_SqlTable_Expenditures(); 
        }
        /// <summary>
        /// Copies the currently loaded expenditure row (payee memo, invoice candidate, category),
        /// the committee master and the per-row fields into sqlsche. It depends on
        /// FECData.sqlexpenditure.GetData having loaded the row.
        /// </summary>
        public void ActionNew_SqlTable_Expenditures()
        {
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "where am i?  ", ExtCore_Debug.GetSourceLoc()); 
            string strlastname = "";
            string strfirstname = "";
            string strmiddlename = "";
            string strprefix = "";
            string strsuffix = "";
            string strPayeeOrganizationName;
            //The report id to tie this schedule is the disclosure id

            sqlsche.SE_RptId.Data = sqldisclosurereport.RecordID;
            sqlsche.FormType.Text = "SE";
            sqlsche.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlsche.EntityType.Text = strEntityType;
            sqlsche.PayeeOrganizationName.Text = strPayeeName;
            sqlsche.PayeeStreet1.Text = FECData.sqlexpenditure.sqlpayeeMemo.Street.Text;
            sqlsche.PayeeStreet2.Text = FECData.sqlexpenditure.sqlpayeeMemo.Street2.Text;
            sqlsche.PayeeCity.Text = FECData.sqlexpenditure.sqlpayeeMemo.City.Text;
            sqlsche.PayeeState.Text = FECData.sqlexpenditure.sqlpayeeMemo.State.Text;
            // Keeps only the five-digit part, so "12345-6789" becomes "12345". Shorter values pass
            // through unchanged.
            if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                strZipCode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
            else
                strZipCode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text;
            sqlsche.PayeeZipCode.Text = strZipCode;
            // Despite the variable name, this holds the expenditure description, cut to at most 40
            // characters for ExpenditurePurpose.
            strPayeeOrganizationName = FECData.sqlexpenditure.Description.Text;
            if (strPayeeOrganizationName.Length > 40) strPayeeOrganizationName = strPayeeOrganizationName.Substring(0, 40);
            sqlsche.ExpenditurePurpose.Text = strPayeeOrganizationName;
            // The date becomes an eight-digit year-month-day integer, so numeric order matches
            // date order.
            sqlsche.DisbursementDate.Data = Int32.Parse(FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            sqlsche.ExpenditureAmount.Data = FECData.sqlexpenditure.Amount.Data;
            // For rows coming from Get_Expenditures, anything other than 24E is 24A and is coded
            // "O".
            if (strExpenditureType == "24E")
                sqlsche.SupportOposeCode.Text = "S";
            else
                sqlsche.SupportOposeCode.Text = "O";
            sqlsche.CandidateFecNumber.Text = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
            sqlsche.CandidateLastName.Text = ExtCore_String.Assign_Truncate(context, FECData.sqlexpenditure.sqlinvoice.sqlcandidate.LastName.Text);
            sqlsche.CandidateFirstName.Text = ExtCore_String.Assign_Truncate(context, FECData.sqlexpenditure.sqlinvoice.sqlcandidate.FirstName.Text);
            sqlsche.CandidateMiddleName.Text = ExtCore_String.Assign_Truncate(context, FECData.sqlexpenditure.sqlinvoice.sqlcandidate.MiddleName.Text);
            sqlsche.CandidatePrefix.Text = ExtCore_String.Assign_Truncate(context, FECData.sqlexpenditure.sqlinvoice.sqlcandidate.Suffix.Text);
            sqlsche.CandidateOffice.Text = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text;
            sqlsche.CandidateState.Text = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState.Text;
            sqlsche.CandidateDistrict.Text = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict.Text;
            // The treasurer's full name is split into parts for the completing-person fields.
            ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strprefix, ref strfirstname, ref strmiddlename, ref strlastname, ref strsuffix);
            sqlsche.CompletingLastName.Text = ExtCore_String.Assign_Truncate(context, strlastname);
            sqlsche.CompletingFirstName.Text = ExtCore_String.Assign_Truncate(context, strfirstname);
            sqlsche.CompletingMiddleName.Text = ExtCore_String.Assign_Truncate(context, strmiddlename);
            sqlsche.CompletingPrefix.Text = ExtCore_String.Assign_Truncate(context, strprefix);
            sqlsche.CompletingSuffix.Text = ExtCore_String.Assign_Truncate(context, strsuffix);
            // The committee's own FEC number goes here. The individual payee name fields are left
            // blank because the name travels in PayeeOrganizationName.
            sqlsche.PayeeCommitteeFecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlsche.PayeeLastName.Text = "";
            sqlsche.PayeeFirstName.Text = "";
            sqlsche.PayeeMiddleName.Text = "";
            sqlsche.PayeePrefix.Text = "";
            sqlsche.PayeeSuffix.Text = "";
            // The signed date comes from the local clock at row creation, in the same eight-digit
            // form.
            sqlsche.DateSigned.Data = Int32.Parse(DateTime.Now.ToString("yyyyMMdd")); ;
            sqlsche.TransactionId.Text = strTranID;
            sqlsche.MemoCode.Text = "";
            sqlsche.MemoText.Text = "";
            sqlsche.BackReferenceTransactionId.Text = "";
            sqlsche.BackReferenceScheduleName.Text = "";
            // The election code is looked up from the invoice's ElectionId.
            sqlsche.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
            sqlsche.ElectionOtherDescription.Text = "";
            sqlsche.CategoryCode.Text = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
            // This is the payee's running total at this row, which includes earlier rows dated
            // before the period.
            sqlsche.CalendarYtdExpenditures.Data = decAggregateAmount;
        }
        /// <summary>
        /// Builds the payee display name from the payee memo according to CreditorTypeCode. CAN,
        /// OTH and EMP use last then first name, falling back to company name when both are empty.
        /// ICV uses the company name only. UCV prefers the company name and otherwise uses last
        /// then first. Any other code adds a warning and returns an empty string.
        /// </summary>
        public string BuildName()
        {
            TrlDesk_Card_Disclosure_Line formDepositor = new TrlDesk_Card_Disclosure_Line(context);
            switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "CAN":
                    formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                    formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    if (formDepositor.ToString()=="")
                        formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    break;
                case "OTH":
                case "EMP":
                    formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                    formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    if (formDepositor.ToString() == "")
                        formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    break;
                case "ICV":
                    formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    break;
                case "UCV":
                    if (FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text.Length > 0)
                    {
                        formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text, true);
                    }
                    else
                    {
                        formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, true);
                        formDepositor.Append_Name(FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text, true);
                    }
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM24 Sch_E", "Error: Payee type ID not set. Please verify payee id. " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(), FECData.sqlexpenditure.sqlpayeeMemo);
                    break;
            }
            // The result can be empty, for example an ICV payee with no company name.
            return formDepositor.ToString();
        }
        /// <summary>
        /// Entry point for filling the schedule. It simply runs the expenditure scan.
        /// </summary>
        public void Create_Report()
        {
            Get_Expenditures();
        }
        /// <summary>
        /// The total is correct only if rows arrive grouped by PayeeId. For example, payee 7 with
        /// 600 then 500 gives 600, then 1100. A following payee 9 with 300 restarts the total at
        /// 300.
        /// </summary>
        public void FindAggregateAmount()
        {
            //Calculates aggregate amount by checking the payeeId.  
            //Because we sort the data by this field, we can assume this amount is the year-to-date total
            if (lastPayeeId == FECData.sqlexpenditure.PayeeId.Data)
                decAggregateAmount += FECData.sqlexpenditure.Amount.Data;
            else
                decAggregateAmount = FECData.sqlexpenditure.Amount.Data;
            // This is recorded after the comparison so the next row compares against this row's
            // payee.
            lastPayeeId = FECData.sqlexpenditure.PayeeId.Data;
        }

        public void Get_Expenditures()
        {
            if (FECData.sqlexpenditure.dtable.Rows.Count > 0)
            {
                // Reset on each run so the notary dialog is shown again for a new report.
                flgFirstTimeThrough = true;
                formDisclosure.SetProgress_Current("Expenditures Totals", FECData.sqlexpenditure.dtable.Rows.Count);
                for (int slot = 0; slot < FECData.sqlexpenditure.dtable.Rows.Count; slot++)
                {
                    
                    formDisclosure.GetProgress_Current();
                    // Loads row slot into the expenditure fields and the related payee, invoice
                    // and candidate tables that the later steps read.
                    FECData.sqlexpenditure.GetData(slot);
                    // Rows after the ending date are skipped entirely and do not add to any
                    // payee's total.
                    if (FECData.sqlexpenditure.ExpenditureDate.Data> FECData.dtEndingPeriod)
                    {

                    }
                    else
                    {
                        strExpenditureType = FECData.sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                        if ((strExpenditureType == "24A") || (strExpenditureType == "24E"))
                            //Only consider the types: independent expenditure pro - and anti - candidate
                            {
                            FindAggregateAmount();  //I know we are checking the date twice.  This is done to keep aggregate data intact
                            // Rows before the period still count toward the total but produce no
                            // line. If a payee has 800 before the period and 300 inside it, the
                            // in-period row is reported with a total of 1100.
                            if (FECData.sqlexpenditure.ExpenditureDate.Data >= FECData.dtBeginPeriod)
                                {
                                // The threshold is inclusive. Once a payee's total reaches 1000,
                                // every later in-period row for that payee also qualifies because
                                // the total only grows.
                                if (decAggregateAmount >= 1000)
                                {
                                    if (flgFirstTimeThrough)
                                        {
                                        // Opened modally before the first row is created, so a run
                                        // waits for the dialog to close.
                                        formNotary = new TrlDesk_Compact_Disclosure_FEC_F24_Notary(context, this);
                                        formNotary.LaunchAsModalDialog();

                                    }
                                    flgFirstTimeThrough = false;
                                    SetCandidateOffice();
                                    // Maps the creditor type to the schedule entity type. The
                                    // transaction id is "SE24-EXP" plus the expenditure id, so
                                    // expenditure 512 gives "SE24-EXP512".
                                    switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                                    {
                                        case "CAN":
                                            strEntityType = "CAN";
                                            strPayeeName = BuildName();
                                            strTranID = "SE24-EXP" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                            base.ActionNew();
                                            break;
                                        case "ICV":
                                        case "UCV":
                                            strEntityType = "ORG";
                                            strPayeeName = BuildName();
                                            strTranID = "SE24-EXP" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                            base.ActionNew();
                                            break;
                                        case "OTH":
                                        case "EMP":
                                            strEntityType = "IND";
                                            strPayeeName = BuildName();
                                            strTranID = "SE24-EXP" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                            base.ActionNew();
                                            break;
                                        default:
                                            // An unknown creditor type only adds a warning, and no
                                            // row is created for that expenditure.
                                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM24 Sch_E", "Error: Creditor Type Code not set. Please verify Payee id. " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString(), FECData.sqlexpenditure.sqlinvoice.sqlpayee);
                            break;
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }

        public override void PrepareGrid()
        {
            // Lays out the grid columns from the Schedule E table.
            PrepareGrid_Schedule_E(sqlsche);
        }
        public override void PreparePanel()
        {
        }
        public override void PrepareTable()
        {
            // Casts the base table to the Schedule E type. It must run before
            // ActionNew_SqlTable_Expenditures uses sqlsche.
            sqlsche = (TrlCore.TrlCore_SqlTable_FEC_ScheduleE)sqltable;   
        }
        public void SetCandidateOffice()
        {
        }
        /// <summary>
        /// Stores the disclosure report whose RecordID becomes SE_RptId on each new row. Call this
        /// before Create_Report.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
