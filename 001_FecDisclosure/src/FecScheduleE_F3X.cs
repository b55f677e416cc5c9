/*
 * Turns a committee's expenditure rows into Schedule E detail rows for an F3X filing, keeping only
 * rows whose itemized transaction code is 24A or 24E. Get_Expenditures walks the loaded
 * expenditure table in order and keeps a running per-payee total. For each qualifying row in the
 * reporting period it looks up the candidate and picks an entity type and transaction id.
 * GenerateExpenditures then copies payee, candidate, treasurer and amount data into one Schedule E
 * row. The instance fields hold per-row state that must be set before GenerateExpenditures reads
 * it.
 */
using System;
using System.Data;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    /// <summary>
    /// Schedule E generator for Form 3X; Generate is the entry point and the other public methods
    /// expect the current expenditure row to be loaded first.
    /// </summary>
    public class FecScheduleE_F3X : FecScheduleE_Base
    {
        public TrlDesk_Compact_Disclosure_FEC_F24_Notary formNotary;
        /// <summary>
        /// Running total for the current payee, carried across rows; it is written into
        /// CalendarYtdExpenditures and compared against 200 to decide whether a row is reported.
        /// </summary>
        decimal decAggregateAmount { get; set; }
        /// <summary>
        /// Payee id of the previous 24A/24E row processed; starts at 0, and FindAggregateAmount
        /// compares against it to decide whether to keep adding or restart the total.
        /// </summary>
        int lastPayeeId { get; set; }
        string strCanOffice { get; set; }
        string strEntityType { get; set; }
        /// <summary>
        /// Itemized transaction code of the current row ("24A" or "24E" when a detail row is
        /// generated); it picks the support/oppose code and forms the procedure name in warnings.
        /// </summary>
        string strExpenditureType { get; set; }
        string strName { get; set; }
        /// <summary>
        /// Transaction id for the current row, set by Get_Expenditures just before each
        /// GenerateDetail call.
        /// </summary>
        string strTranID { get; set; }
        string strZipCode { get; set; }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FecScheduleE_F3X"/> class.
        /// </summary>
        public FecScheduleE_F3X(TrlCore_Context context, FecForm3X fecform3x) : base(context, fecform3x)
        {
            context.global.GetLogonCommittee();
        }
        #endregion




        #region Generation

        /// <summary>
        /// Generates the schedule E records from the expenditures.
        /// </summary>
        public override void Generate()
        {
            Get_Expenditures();
        }

        /// <summary>
        /// Generates the detail.
        /// </summary>
        public void GenerateDetail()
        {
            // Thin wrapper so the entry loop and any other caller share one row-building path.
            GenerateExpenditures();
        }

        /// <summary>
        /// Generates the expenditures.
        /// </summary>
        public void GenerateExpenditures()
        {
            // Procedure name used only as the label in the missing-purpose warning, e.g. "SE24E".
            string strProcName = "SE" + strExpenditureType;
            string strPurpose;

            TrlCore_SqlTable_Committee sqlCommittee = this.context.global.sqlcommitteeMaster;
            // Resets the Schedule E record before filling it, so values from the previously
            // generated row do not carry into this one.
            this.SqlScheduleE.SqlInitialize();
            this.SqlScheduleE.Include.Data = true;

            SqlScheduleE.FormType.Text = "SE";
            SqlScheduleE.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleE.EntityType.Text = strEntityType;

            SqlScheduleE.PayeeStreet1.Text = SqlExpenditure.sqlpayeeMemo.Street.Text;
            SqlScheduleE.PayeeStreet2.Text = SqlExpenditure.sqlpayeeMemo.Street2.Text;
            SqlScheduleE.PayeeCity.Text = SqlExpenditure.sqlpayeeMemo.City.Text;
            SqlScheduleE.PayeeState.Text = SqlExpenditure.sqlpayeeMemo.State.Text;

            // Only IND and CAN entity types get the person-name fields; ORG payees get the
            // organization name instead, and the middle name, prefix and suffix are always blanked
            // for persons.
            if ((strEntityType != "IND") && (strEntityType != "CAN"))
            {
                SqlScheduleE.PayeeOrganizationName.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.CompanyName.Text);
            }
            else
            {
                SqlScheduleE.PayeeLastName.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.LastName.Text);
                SqlScheduleE.PayeeFirstName.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.FirstName.Text);
                SqlScheduleE.PayeeMiddleName.Assign_Truncate("");
                SqlScheduleE.PayeePrefix.Assign_Truncate("");
                SqlScheduleE.PayeeSuffix.Assign_Truncate("");
            }

            // A ZIP longer than five characters keeps only its first five, so "12345-6789" becomes
            // "12345"; shorter values pass through unchanged.
            if (SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
            {
                strZipCode = SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                strZipCode = SqlExpenditure.sqlpayeeMemo.ZipCode.Text;
            }

            SqlScheduleE.PayeeZipCode.Text = strZipCode;

            strPurpose = SqlExpenditure.Description.Text;
            // The purpose description is cut to 40 characters; an empty result still produces a
            // row but logs a warning against the payee.
            if (strPurpose.Length > 40)
            {
                strPurpose = strPurpose.Substring(0, 40);
            }

            SqlScheduleE.ExpenditurePurpose.Text = strPurpose;

            if (SqlScheduleE.ExpenditurePurpose.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateExpenditures"), strProcName, "Missing Required Transaction {Purpose} Description", SqlExpenditure.sqlpayeeMemo);
            }

            // The date is stored as an eight-digit integer in year, month, day order, and the same
            // value fills both dissemination and disbursement dates.
            SqlScheduleE.DisseminationDate.Data = int.Parse(SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            SqlScheduleE.ExpenditureAmount.Data = SqlExpenditure.Amount.Data;
            SqlScheduleE.DisbursementDate.Data = int.Parse(SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));

            // 24E rows are marked "S" and every other code, which here means 24A, is marked "O".
            if (strExpenditureType == "24E")
            {
                SqlScheduleE.SupportOposeCode.Text = "S";
            }
            else
            {
                SqlScheduleE.SupportOposeCode.Text = "O";
            }

            SqlScheduleE.CandidateFecNumber.Text = SqlCandidate.CandidateFilerId.Text;
            SqlScheduleE.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
            SqlScheduleE.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
            SqlScheduleE.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
            SqlScheduleE.CandidatePrefix.Assign_Truncate(SqlCandidate.Title.Text);
            SqlScheduleE.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);

            SqlScheduleE.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
            SqlScheduleE.CandidateDistrict.Text = SqlCandidate.CandidateOfficeDistrict.Text;
            SqlScheduleE.CandidateState.Text = SqlCandidate.CandidateOfficeState.Text;
            SqlScheduleE.PayeeCommitteeFecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // The signed date is the current clock date at generation time, not a date from the
            // expenditure.
            SqlScheduleE.DateSigned.Data = int.Parse( DateTime.Now.ToString("yyyyMMdd"));

            // The completing person's name fields come from the committee treasurer record, not
            // from the payee.
            SqlScheduleE.CompletingLastName.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.LastName.Text);
            SqlScheduleE.CompletingFirstName.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.FirstName.Text);
            SqlScheduleE.CompletingMiddleName.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.MiddleName.Text);
            SqlScheduleE.CompletingPrefix.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.Title.Text);
            SqlScheduleE.CompletingSuffix.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.Suffix.Text);

            SqlScheduleE.TransactionId.Text = strTranID;

            SqlScheduleE.MemoCode.Text = "";
            SqlScheduleE.MemoText.Text = "";
            SqlScheduleE.BackReferenceTransactionId.Text = "";
            SqlScheduleE.BackReferenceScheduleName.Text = "";
            SqlScheduleE.ElectionCode.Text = SqlElection.GetElectionCode(SqlExpenditure.sqlinvoice.ElectionId.Data);
            SqlScheduleE.ElectionOtherDescription.Text = "";

            SqlScheduleE.CategoryCode.Text = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
            // Uses the aggregate computed by FindAggregateAmount for this row, so it includes
            // earlier rows for the same payee, including rows dated before the period start.
            SqlScheduleE.CalendarYtdExpenditures.Data = decAggregateAmount;

            // Commits the filled record as a new row; each call adds exactly one Schedule E row.
            this.SqlScheduleE.CreateDataRow();
        }

        /// <summary>
        /// Builds the name
        /// </summary>
        /// <returns></returns>
        public string BuildName()
        {
            // Builds a display name from the payee memo according to its creditor type code and
            // returns an empty string if the type is not recognised.
            FecLine fecline = new FecLine(this.context);

            switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "CAN":
                case "OTH":
                case "EMP":
                    fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.LastName.Text);
                    fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.FirstName.Text);

                    // For CAN, OTH and EMP payees the company name is a fallback used only when
                    // both last and first names produce nothing.
                    if (fecline.ToString() == "")
                        fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.CompanyName.Text);

                    break;

                case "ICV":
                    fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.CompanyName.Text);
                    break;

                // UCV payees prefer the company name and fall back to last and first names only
                // when the company name is empty.
                case "UCV":
                    if (SqlExpenditure.sqlpayeeMemo.CompanyName.Text.Length > 0)
                        fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.CompanyName.Text);
                    else
                    {
                        fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.LastName.Text);
                        fecline.Append_Name(SqlExpenditure.sqlpayeeMemo.FirstName.Text);
                    }
                    break;

                default:
                    // Unknown type codes add a warning naming the payee id and leave the name
                    // empty.
                    this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName"), "",
                        "Error: Payee type ID not set\n" +
                        "Please verify payee id. " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                    break;
            }

            return fecline.ToString();
        }

        /// <summary>
        /// Finds the aggregate amount.
        /// </summary>
        public void FindAggregateAmount()
        {
            // The total resets whenever the payee id differs from the previous qualifying row, so
            // it only accumulates across consecutive rows of one payee; with rows ordered payee 7
            // for 150 then payee 7 for 100, the second row sees 250, but a different payee between
            // them would restart it at 100.
            if (lastPayeeId == SqlExpenditure.PayeeId.Data)
            {
                decAggregateAmount += SqlExpenditure.Amount.Data;
            }
            else
            {
                decAggregateAmount = SqlExpenditure.Amount.Data;
            }
            this.lastPayeeId = SqlExpenditure.PayeeId.Data;
        }

        /// <summary>
        /// Get_s the expenditures.
        /// </summary>
        public void Get_Expenditures()
        {
            // The loop is skipped entirely when no expenditures are loaded, so no progress entry
            // is set.
            if (SqlExpenditure.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Schedule E Totals", SqlExpenditure.dtable.Rows.Count);

                for (int iRow = 0; iRow < SqlExpenditure.dtable.Rows.Count; iRow++)
                {
                    FecReport.GetProgress_Current();
                    // Loads row iRow into the SqlExpenditure fields that every other method in the
                    // class reads.
                    SqlExpenditure.GetData(iRow);

                    // Rows dated after the period end are ignored completely and do not affect the
                    // running total.
                    if (SqlExpenditure.ExpenditureDate.Data <= SqlDisc.PeriodEndDate.Data)
                    {
                        strExpenditureType = SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                        if (strExpenditureType == "24A" || strExpenditureType == "24E")
                        {
                            // The aggregate is updated before the period-start check, so in-year
                            // spending before the period still counts toward the 200 threshold.
                            FindAggregateAmount();

                            if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                // Only strictly more than 200 qualifies: a payee total of exactly
                                // 200 generates nothing, while 150 followed by 60 makes the second
                                // row qualify at 210.
                                if (decAggregateAmount > 200)
                                {
                                    // The candidate is looked up from the invoice's candidate id
                                    // before building the row, because GenerateExpenditures copies
                                    // candidate name, office, district and state from
                                    // SqlCandidate.
                                    SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlExpenditure.sqlinvoice.CandidateXId.Data);
                                    SetCandidateOffice();

                                    // The creditor type picks the entity type: CAN stays CAN, ICV
                                    // and UCV become ORG, and OTH and EMP become IND; any other
                                    // code only logs a warning and skips the row.
                                    switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                                    {
                                        case "CAN":
                                            strEntityType = "CAN";
                                            strName = this.BuildName();
                                            // The transaction id is "SE24-EXP" followed by the
                                            // expenditure id, e.g. expenditure 512 gives
                                            // "SE24-EXP512".
                                            strTranID = "SE24-EXP" + SqlExpenditure.ExpenditureId.Data.ToString();
                                            this.GenerateDetail();
                                            break;
                                        case "ICV":
                                        case "UCV":
                                            strEntityType = "ORG";
                                            strName = this.BuildName();
                                            strTranID = "SE24-EXP" + SqlExpenditure.ExpenditureId.Data.ToString();
                                            this.GenerateDetail();
                                            break;
                                        case "OTH":
                                        case "EMP":
                                            strEntityType = "IND";
                                            strName = this.BuildName();
                                            strTranID = "SE24-EXP" + SqlExpenditure.ExpenditureId.Data.ToString();
                                            this.GenerateDetail();
                                            break;

                                        default:
                                            this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("Get_Expenditures"), "",
                                                "Error: Creditor Type Code not set\n" +
                                                "Please verify Payee id. " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sets the candidate office
        /// </summary>
        public void SetCandidateOffice()
        {
            // Translates the candidate's one-letter office code into a word (H, S, P and C) and
            // leaves an empty string for any other code, including an empty one.
            strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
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
        #endregion
    }
}
