/*
 * Builds Schedule C loan rows for a committee's disclosure report. Get_Loans walks every loan in
 * SqlLoan and drops memo loans from before the period, loans paid off before it, all-zero loans
 * and loans dated after the period end. For each remaining loan it picks the form type and lender
 * identity, then calls GenerateDetail, which turns the current loan plus those private fields into
 * one row in SqlScheduleC. The private fields are shared state between the two methods and carry
 * over from loan to loan. The constructors load the logon committee whose master record
 * GenerateDetail reads.
 */
using System;
using System.Data;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public class FecScheduleC_F3 : FecScheduleC_Base
    {

        /// <summary>
        /// Set by Get_LoanBalance: true only when the loan predates the period start and had a zero
        /// balance at that start.
        /// </summary>
        private bool flgPaidBeforePeriod {get; set;}
        /// <summary>
        /// Period-end balance and principal paid through period end, copied from the loan by
        /// Get_LoanBalance; GenerateDetail writes them unless the loan is a memo.
        /// </summary>
        private decimal decLoanBalance {get; set;}
        private decimal decLoanPayments {get; set;}
        private string FECEntityType {get; set;}
        private string formType {get; set;}
        private string strCity {get; set;}
        private string strLenderFirstName {get; set;}
        private string strLenderLastName {get; set;}
        private string strLenderOrgName {get; set;}
        private string strState {get; set;}

        /// <summary>
        /// Loading the logon committee here makes sqlcommitteeMaster available before
        /// GenerateDetail reads its FEC number, candidate and jurisdiction fields.
        /// </summary>
        public FecScheduleC_F3(TrlCore_Context context, FecForm3 fecform3) : base(context, fecform3)
        {
            context.global.GetLogonCommittee();
        }

        public FecScheduleC_F3(TrlCore_Context context, FecForm3S_F3 fecform3s) : base(context, fecform3s)
        {
            context.global.GetLogonCommittee();
        }

        public override void Generate()
        {
            Get_Loans();
        }

        public void GenerateDetail()
        {

            // A separate lender table, used only to look up the creditor type code for
            // PersonalFunds by lender id.
            TrlCore_SqlTable_Lender SqlLender = new TrlCore_SqlTable_Lender(context, true);

            SqlScheduleC.SqlInitialize();
            SqlScheduleC.Include.Data = true;
            SqlScheduleC.FormType.Text = formType;
            SqlScheduleC.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleC.EntityType.Text = FECEntityType;
            // Lender name fields come from the creditor type switch in Get_Loans. Organizations
            // fill only the organization name, while individuals and candidates fill only first
            // and last names. Middle name, prefix and suffix are always blank.
            SqlScheduleC.LenderOrganizationName.Assign_Truncate(strLenderOrgName);
            SqlScheduleC.LenderLastName.Text = strLenderLastName;
            SqlScheduleC.LenderFirstName.Text = strLenderFirstName;
            SqlScheduleC.LenderMiddleName.Text = "";
            SqlScheduleC.LenderPrefix.Text = "";
            SqlScheduleC.LenderSuffix.Text = "";
            SqlScheduleC.LenderStreet.Text = SqlLoan.sqllender.Street.Text;
            SqlScheduleC.LenderStreet2.Text = SqlLoan.sqllender.Street2.Text;

            SqlScheduleC.LenderCity.Assign_Truncate(strCity);
            SqlScheduleC.LenderState.Text = strState;

            string zipcode;
            if (SqlLoan.sqllender.ZipCode.Text.Length > 5)
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text;
            }

            SqlScheduleC.LenderZipCode.Text = zipcode;

            string electioncode = SqlElection.GetElectionCode(SqlLoan.ElectionId.Data);
            SqlScheduleC.ElectionCode.Text = electioncode;
            SqlScheduleC.ElectionDescription.Text = "";
            // The election description is filled only for election codes beginning with "S"; for
            // any other code it stays empty.
            if (electioncode.StartsWith("S"))
            {
                SqlScheduleC.ElectionDescription.Text = SqlLoan.sqlelection.ElectionName.Text;
            }

            SqlScheduleC.LoanAmount.Data = SqlLoan.Amount.Data;

            // Memo loans report zero payments and zero balance here, and get their memo code
            // further down.
            if (SqlLoan.FECMemoFlag.Data)
            {
                SqlScheduleC.LoanPayments.Data = 0;
                SqlScheduleC.LoanBalance.Data = 0;
            }
            else
            {
                SqlScheduleC.LoanPayments.Data = decLoanPayments;
                SqlScheduleC.LoanBalance.Data = decLoanBalance;
            }


            if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "") SqlScheduleC.LoanDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            SqlScheduleC.LoanDueDate.Text = SqlLoan.DateDue.Data.ToString("yyyyMMdd");
            SqlScheduleC.LoanInterestRate.Text = SqlLoan.InterestRate.Data.ToString();

            // The loan counts as secured if any one of the three collateral flags is set; with
            // none set, Secured is "N".
            if (SqlLoan.LoanCollateralTraditional.Data)
            {
                SqlScheduleC.Secured.Text = "Y";
            }
            else if (SqlLoan.LoanCollateralFutureReceipts.Data)
            {
                SqlScheduleC.Secured.Text = "Y";
            }
            else if (SqlLoan.LoanCollateralOther.Data)
            {
                SqlScheduleC.Secured.Text = "Y";
            }
            else
            {
                SqlScheduleC.Secured.Text = "N";
            }

            string creditorTypeCode;

            // PersonalFunds is "Y" for creditor types CAN, EMP and OTH and "N" for every other
            // code, including an empty one.
            creditorTypeCode = SqlLender.GetCreditorTypeCode(SqlLoan.LenderId.Data);
            if (creditorTypeCode == "CAN" || creditorTypeCode == "EMP" || creditorTypeCode == "OTH")
            {
                SqlScheduleC.PersonalFunds.Text = "Y";
            }
            else
            {
                SqlScheduleC.PersonalFunds.Text = "N";
            }

            // Non-candidate lenders get the lender's filer id. Candidate lenders instead get the
            // committee's candidate FEC id plus the candidate's name, office, state and district.
            if (FECEntityType != "CAN")
            {
                SqlScheduleC.LenderFecCommitteeId.Text = SqlLoan.sqllender.EntityFilerId.Text;
            }
            else
            {
                SqlScheduleC.LenderCandidateFecId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                TrlCore_SqlTable_Voter v = new TrlCore_SqlTable_Voter(context);
                v.SelectColumn(v.FirstName);
                v.SelectColumn(v.LastName);
                v.SelectColumn(v.MiddleName);
                v.SelectColumn(v.Title);
                v.SelectColumn(v.Suffix);
                v.strWhere = v.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data.ToString();
                v.Conditional = true;

                // A zero return from SqlRead is treated as a found candidate contact. On any other
                // return, the name is split from the committee's CandidateName text, and the five
                // parts are assigned as prefix, first, middle, last and suffix in that order.
                if (v.SqlRead() == 0)
                {
                    SqlScheduleC.LenderCandidateLastName.Text = v.LastName.Text;
                    SqlScheduleC.LenderCandidateFirstName.Text = v.FirstName.Text;
                    SqlScheduleC.LenderCandidateMiddleName.Text = v.MiddleName.Text;
                    SqlScheduleC.LenderCandidatePrefix.Text = v.Title.Text;
                    SqlScheduleC.LenderCandidateSuffix.Text = v.Suffix.Text;

                }
                else
                {
                    string j = "";
                    string k = "";
                    string l = "";
                    string m = "";
                    string n = "";
                    ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref j, ref k, ref l, ref m, ref n);

                    SqlScheduleC.LenderCandidateLastName.Assign_Truncate(m);
                    SqlScheduleC.LenderCandidateFirstName.Assign_Truncate(k);
                    SqlScheduleC.LenderCandidateMiddleName.Assign_Truncate(l);
                    SqlScheduleC.LenderCandidatePrefix.Assign_Truncate(j);
                    SqlScheduleC.LenderCandidateSuffix.Assign_Truncate(n);
                }
                // Three office codes map to "H", "S" and "P"; any other value leaves the office
                // empty.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10519:
                        SqlScheduleC.LenderCandidateOffice.Text = "H";
                        break;
                    case 10518:
                        SqlScheduleC.LenderCandidateOffice.Text = "S";
                        break;
                    case 10526:
                        SqlScheduleC.LenderCandidateOffice.Text = "P";
                        break;
                    default:
                        SqlScheduleC.LenderCandidateOffice.Text = "";
                        break;
                }
                SqlScheduleC.LenderCandidateState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                // An empty district leaves the column unset; a non-numeric one makes int.Parse
                // throw FormatException.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleC.LenderCandidateDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }

            // Same "SC10-LN" plus loan id format that Schedule C2 guarantor rows search for as
            // their back reference.
            SqlScheduleC.TransactionId.Text = "SC10-LN" + SqlLoan.LoanId.Data;

            // The receipt line number is set only for SC/10 and SC/12 rows, so SC/9 rows keep
            // their initialized value. The default is 13B, which becomes 13A when the lender is
            // the candidate, or when the loan has guarantors and FindifCandidateGuaranteed reports
            // the candidate among them. That lookup runs only if the Guarantors flag is true.
            if (formType == "SC/10" || formType == "SC/12")
            {
                SqlScheduleC.ReceiptLineNumber.Text = "13B";

                
                if (FECEntityType == "CAN")
                {
                    SqlScheduleC.ReceiptLineNumber.Text = "13A";
                }

                else if (SqlLoan.Guarantors.Data == true && SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoan.LoanId.Data))
                {
                    SqlScheduleC.ReceiptLineNumber.Text = "13A";
                }

                
            }

            // Only memo loans get memo code "X", while the memo text is copied for every loan.
            if (SqlLoan.FECMemoFlag.Data) SqlScheduleC.MemoCode.Text = "X";
            SqlScheduleC.MemoText.Assign_Truncate(SqlLoan.MemoText.Text);
            SqlScheduleC.CreateDataRow();
        }

        /// <summary>
        /// A loan dated before the period start with a start balance of 0 sets the flag, and
        /// Get_Loans skips it. A loan with a nonzero start balance, or one dated on or after the
        /// start, is kept.
        /// </summary>
        public void Get_LoanBalance()
        {
            flgPaidBeforePeriod = false;

            if ((SqlLoan.Date.Data < SqlDisc.PeriodStartDate.Data) && (SqlLoan.BalanceAtPeriodStart.Data == 0))
            {
                flgPaidBeforePeriod = true;
            }
            decLoanPayments = SqlLoan.PrincipalPaidThruPeriodEnd.Data;
            decLoanBalance = SqlLoan.BalanceAtPeriodEnd.Data;
        }

        public void Get_Loans()
        {
            if (SqlLoan.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("New Loans", SqlLoan.dtable.Rows.Count);
                for (int i = 0; i < SqlLoan.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    SqlLoan.GetData(i);

                    // Memo loans dated before the period start are skipped before any balance is
                    // computed.
                    if ((SqlLoan.FECMemoFlag.Data == true) && (SqlLoan.Date.Data < SqlDisc.PeriodStartDate.Data)) continue;

                    Get_LoanBalance();
                    if (flgPaidBeforePeriod)
                    {
                        continue;
                    }

                    // A loan with zero amount, zero period-end balance and zero payments is
                    // skipped.
                    if (((SqlLoan.Amount.Data == 0) &&
                        (decLoanBalance == 0) &&
                        (decLoanPayments == 0)))
                    {
                        continue;
                    }
                    // Loans dated after the period end produce no row.
                    if (SqlLoan.Date.Data <= SqlDisc.PeriodEndDate.Data)
                    {
                        strCity = SqlLoan.sqllender.City.Text;
                        strState = SqlLoan.sqllender.State.Text;

                        // A negative period-end balance selects SC/9; a zero or positive balance
                        // selects SC/10.
                        if (decLoanBalance < 0)
                        {
                            formType = "SC/9";
                        }
                        else
                        {
                            formType = "SC/10";
                        }
                        // The lender's creditor type chooses the entity type and which name fields
                        // get filled. An ICV or UCV lender with no company name falls back to
                        // "first last".
                        switch (SqlLoan.sqllender.CreditorTypeCode.Text)
                        {
                            case "CAN":
                                FECEntityType = "CAN";
                                strLenderOrgName = "";
                                strLenderFirstName = SqlLoan.sqllender.FirstName.Text;
                                strLenderLastName = SqlLoan.sqllender.LastName.Text;
                                break;
                            case "ICV":
                            case "UCV":
                                FECEntityType = "ORG";
                                strLenderOrgName = SqlLoan.sqllender.CompanyName.Text;
                                if (strLenderOrgName.Length < 1) strLenderOrgName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
                                strLenderFirstName = "";
                                strLenderLastName = "";
                                break;
                            case "OTH":
                            case "EMP":
                                FECEntityType = "IND";
                                strLenderOrgName = "";
                                strLenderFirstName = SqlLoan.sqllender.FirstName.Text;
                                strLenderLastName = SqlLoan.sqllender.LastName.Text;
                                if (strLenderOrgName.Length > 1)
                                {
                                    strLenderOrgName = SqlLoan.sqllender.CompanyName.Text;
                                    strLenderFirstName = "";
                                    strLenderLastName = "";
                                }
                                break;
                            // An unrecognized code adds a warning but still generates the row.
                            // Entity type and lender names stay as the previous loan set them, or
                            // null for the first loan processed.
                            default:
                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor Type Code not set. Please verify lender", SqlLoan.sqllender);
                                break;
                        }
                        GenerateDetail();
                    }
                }
            }
        }
    }
}
