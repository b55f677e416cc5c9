/*
 * Builds Schedule C loan rows for a disclosure report from the loans loaded in FECData.
 * Create_Report runs Get_Loans, which walks every loan row and skips loans with nothing to report,
 * loans paid off before the period and loans dated after it. For each loan it keeps, it sets
 * per-loan fields (form type, entity type, lender names, city, state) and calls base.ActionNew.
 * ActionNew_SqlTable copies those fields, plus values read straight from FECData.sqlloan's current
 * row, into sqlschc. FECData, formDisclosure and sqldisclosurereport (through
 * SpecifyAdditionalTables) must be set, and PrepareTable must have run, before Create_Report.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_C : TrlDesk_GridPanel_Fec
    {
        //Local Data
        decimal decLoanBalance = 0.00M;

        decimal decLoanPayments = 0.00M;
        /// <summary>
        /// Set per loan in Get_Loans from the lender's creditor type to CAN, ORG or IND.
        /// ActionNew_SqlTable reads it to choose between the lender filer id and the candidate
        /// block.
        /// </summary>
        string FECEntityType;
        /// <summary>
        /// "SC/10" or "SC/9" for the loan being added; written to the row's FormType.
        /// </summary>
        string formType = "";

        /// <summary>
        /// Source of loans, elections and the reporting period. The caller must assign it before
        /// Create_Report, because nothing here checks it for null.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        /// <summary>
        /// Receives progress steps and warnings while loans are processed.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleC sqlschc;

        /// <summary>
        /// City, state and lender name parts are picked in Get_Loans for the current loan and
        /// copied by ActionNew_SqlTable; each loan overwrites them.
        /// </summary>
        string strCity;
        string strLenderFirstName;
        string strLenderLastName;
        string strLenderOrgName;
        string strState;
        /// <summary>
        /// True when the current loan is dated before the period and had a zero balance at period
        /// start; Get_Loans skips such loans.
        /// </summary>
        bool flgPaidBeforePeriod = false;
        /// <summary>
        /// New and Delete are hidden, so rows come only from Get_Loans. Later methods read
        /// context.global.sqlcommitteeMaster for the filer id and the candidate data.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3x_Sch_C(TrlCore_Context context)
            : base(context)
        {
            base.DeleteMessage = "No message should show up";
            base.ShowSummaryGrid = true;
            base.ShowIncludeColumn = true; //allow user to choose this column for report generation
            base.ShowButtonNew = false;
            base.ShowButtonDelete = false;  //deletion of detail records is not allowed!
            context.global.GetLogonCommittee();
        }

        /// <summary>
        /// No edit step: returns 0 and leaves the row as ActionNew_SqlTable filled it.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int intReturn = 0;

            return intReturn;
        }

        public override void ActionNew_Panel()
        {
        }

        /// <summary>
        /// Fills one Schedule C row from the loan at FECData.sqlloan's current position and from
        /// the per-loan fields Get_Loans set just before base.ActionNew. If the loan table points
        /// at another row, that row's data is written.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            sqlschc.Include.Data = true; //don't want to build report w/o user validation first; would prefer to use triggers and triggered actions but I don't want to have to assign column to a program id.
            sqlschc.SC_RptId.Data = sqldisclosurereport.RecordID;
            sqlschc.FormType.Text = formType;
            sqlschc.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlschc.EntityType.Text = FECEntityType;
            sqlschc.LenderOrganizationName.Assign_Truncate(strLenderOrgName);
            sqlschc.LenderFirstName.Assign_Truncate(strLenderFirstName);
            sqlschc.LenderLastName.Assign_Truncate(strLenderLastName);
            sqlschc.LenderStreet.Text = FECData.sqlloan.sqllender.Street.Text;
            sqlschc.LenderStreet2.Text = FECData.sqlloan.sqllender.Street2.Text;
            sqlschc.LenderCity.Assign_Truncate(strCity);
            sqlschc.LenderState.Assign_Truncate(strState);
            // The zip is cut to its first five characters, so "12345-6789" becomes "12345";
            // shorter or empty text is kept as it is.
            string strZipText = "";
            if (FECData.sqlloan.sqllender.ZipCode.Text.Length > 5)
            {
                strZipText = FECData.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                strZipText = FECData.sqlloan.sqllender.ZipCode.Text;
            }
            sqlschc.LenderZipCode.Text = strZipText;
            TrlCore_SqlTable_Lender sqllender = null;
            string strCreditorTypeCode = "";
            string strElectionCode = "";
            bool flgISC = false;


            // The election description is filled only for codes starting with "S"; any other code
            // gets an empty description.
            strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
            sqlschc.ElectionCode.Text = strElectionCode;
            sqlschc.ElectionDescription.Text = "";
            if (strElectionCode.StartsWith("S"))
            {
                sqlschc.ElectionDescription.Text = FECData.sqlloan.sqlelection.ElectionName.Text;
            }          
            sqlschc.LoanAmount.Data = FECData.sqlloan.Amount.Data;
            // Memo loans report zero payments and zero balance. Otherwise payments are amount
            // minus balance: an amount of 1000.00 with a balance of 400.00 gives payments of
            // 600.00 and a balance of 400.00.
            if (FECData.sqlloan.FECMemoFlag.Data == true)
            {
                sqlschc.LoanPayments.Data = 0.00M;
                sqlschc.LoanBalance.Data = 0.00M;
            }
            else
            {
                sqlschc.LoanPayments.Data = FECData.sqlloan.Amount.Data - FECData.sqlloan.Balance.Data;
                sqlschc.LoanBalance.Data = FECData.sqlloan.Balance.Data;
            }
            // The loan date is stored as a yyyyMMdd integer; the due date is kept as text in the
            // same format.
            if (FECData.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
            {
                sqlschc.LoanDate.Data = Int32.Parse(FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));
            }
            sqlschc.LoanDueDate.Text = FECData.sqlloan.DateDue.Data.ToString("yyyyMMdd");
            sqlschc.LoanInterestRate.Text = FECData.sqlloan.InterestRate.Data.ToString();
            // Secured is "Y" when any one of the three collateral flags is set, and "N" only when
            // none is.
            if (FECData.sqlloan.LoanCollateralTraditional.Data == true)
            {
                sqlschc.Secured.Text = "Y";
            }
            else if (FECData.sqlloan.LoanCollateralFutureReceipts.Data == true)
            {
                sqlschc.Secured.Text = "Y";
            }
            else if (FECData.sqlloan.LoanCollateralOther.Data == true)
            {
                sqlschc.Secured.Text = "Y";
            }
            else
            {
                sqlschc.Secured.Text = "N";
            }

            // The creditor type is looked up again by LenderId through a new lender table; CAN,
            // EMP and OTH mark the loan as personal funds.
            sqllender = new TrlCore_SqlTable_Lender(context, true);
            strCreditorTypeCode = sqllender.GetCreditorTypeCode(FECData.sqlloan.LenderId.Data);
            if (strCreditorTypeCode == "CAN" || strCreditorTypeCode == "EMP" || strCreditorTypeCode == "OTH")
            {
                sqlschc.PersonalFunds.Text = "Y";
            }
            else
            {
                sqlschc.PersonalFunds.Text = "N";
            }
            // A lender that is not a candidate gets its own filer id. A CAN lender instead gets
            // the committee's candidate id and the name from the voter record matched on
            // CandidateContactId.
            if (FECEntityType != "CAN")
            {
                sqlschc.LenderFecCommitteeId.Text = FECData.sqlloan.sqllender.EntityFilerId.Text;
            }
            else
            {
                sqlschc.LenderCandidateFecId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
                sqlvoter.SelectColumn(sqlvoter.FirstName);
                sqlvoter.SelectColumn(sqlvoter.LastName);
                sqlvoter.SelectColumn(sqlvoter.MiddleName);
                sqlvoter.SelectColumn(sqlvoter.Title);
                sqlvoter.SelectColumn(sqlvoter.Suffix);
                sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data; //get from voter file rather than commitee master because this will be used for electronic filing
                sqlvoter.Conditional = true;
                // A return of 0 is taken as a found voter row. Any other result falls back to
                // splitting the committee's CandidateName into parts, each truncated to fit.
                int intReturn = sqlvoter.SqlRead();
                if (intReturn == 0)
                {
                    sqlschc.LenderCandidateLastName.Text = sqlvoter.LastName.Text;
                    sqlschc.LenderCandidateFirstName.Text = sqlvoter.FirstName.Text;
                    sqlschc.LenderCandidateMiddleName.Text = sqlvoter.MiddleName.Text;
                    sqlschc.LenderCandidatePrefix.Text = sqlvoter.Title.Text;
                    sqlschc.LenderCandidateSuffix.Text = sqlvoter.Suffix.Text;
                }
                else
                {
                    string strPrefix = "";
                    string strFirstname = "";
                    string strMiddlename = "";
                    string strLastname = "";
                    string strSuffix = "";
                    ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref strPrefix, ref strFirstname, ref strMiddlename, ref strLastname, ref strSuffix);
                    sqlschc.LenderCandidateLastName.Assign_Truncate(strLastname);
                    sqlschc.LenderCandidateFirstName.Assign_Truncate(strFirstname);
                    sqlschc.LenderCandidateMiddleName.Assign_Truncate(strMiddlename);
                    sqlschc.LenderCandidatePrefix.Assign_Truncate(strPrefix);
                    sqlschc.LenderCandidateSuffix.Assign_Truncate(strSuffix);
                }
                
                // Maps OfficeSought to a one-letter office code; any value not listed leaves the
                // office empty.
                switch(context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526:
                        sqlschc.LenderCandidateOffice.Text = "P";
                        break;
                    case 10519:
                        sqlschc.LenderCandidateOffice.Text = "H";
                        break;
                    case 10518:
                        sqlschc.LenderCandidateOffice.Text = "S";
                        break;
                    default:
                        sqlschc.LenderCandidateOffice.Text = "";
                        break;
                }
                sqlschc.LenderCandidateState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                // The district is parsed only when JurisdictionCD has text; Int32.Parse throws if
                // that text is not a whole number.
                if(context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length>0)
                    sqlschc.LenderCandidateDistrict.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }

            // The transaction id is "SC10-LN" plus the loan id, so loan 42 gives "SC10-LN42".
            // Schedule C1 rows search for this exact text to set their back reference.
            sqlschc.TransactionId.Text = "SC10-LN" + FECData.sqlloan.LoanId.Data.ToString();
            // MemoCode is set to "X" only for memo loans; other rows leave it as it was.
            if (FECData.sqlloan.FECMemoFlag.Data == true)
            {

                sqlschc.MemoCode.Text = "X";
            }
            sqlschc.MemoText.Assign_Truncate(FECData.sqlloan.MemoText.Text);

        }

        /// <summary>
        /// Totals are calculated after all rows are added, so the summary grid covers every loan
        /// Get_Loans kept.
        /// </summary>
        public void Create_Report()
        {
            Get_Loans();
            //pre-calculate total
            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// Payments and balance are taken as of period end. The flag is reset first, so a value
        /// from the previous loan never carries over. For example, a loan dated before
        /// dtBeginPeriod with a BalanceAtPeriodStart of 0.00 sets the flag.
        /// </summary>
        public void Get_LoanBalance()
        {
            flgPaidBeforePeriod = false;
            if (FECData.sqlloan.Date.Data < FECData.dtBeginPeriod)
            {
                if (FECData.sqlloan.BalanceAtPeriodStart.Data == 0.00M) flgPaidBeforePeriod = true;
            }

            decLoanPayments = FECData.sqlloan.PrincipalPaidThruPeriodEnd.Data;
            decLoanBalance = FECData.sqlloan.BalanceAtPeriodEnd.Data;
        }

        /// <summary>
        /// Walks every loaded loan and advances progress once per row. GetData(x) positions sqlloan
        /// so that Get_LoanBalance and ActionNew_SqlTable read that loan.
        /// </summary>
        public void Get_Loans()
        {
            if (FECData.sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("New Loans", FECData.sqlloan.dtable.Rows.Count);
                for(int x = 0; x < FECData.sqlloan.dtable.Rows.Count;x++)
                {
                    formDisclosure.GetProgress_Current();
                    FECData.sqlloan.GetData(x);
                    //if loan has no amount, balance or payments in this reporting period, skip this record
                    Get_LoanBalance();
                    // Amount, balance and payments all zero means there is nothing to report for
                    // this loan.
                    if ((FECData.sqlloan.Amount.Data == 0.00M) && (decLoanBalance == 0.00M) && (decLoanPayments == 0.00M))
                    {
                        continue;
                    }
                    if (flgPaidBeforePeriod == true)
                    {
                        continue;
                    }

                    //Ending the loop earlier looks weirder than having an if statement and a droopy curly bracket
                    if (FECData.sqlloan.Date.Data <= FECData.dtEndingPeriod)
                    {

                        // Reached only for loans dated on or before dtEndingPeriod; a later loan
                        // adds no row.
                        formType = "SC/10";
                        bool flgISC = false;
                        strCity = FECData.sqlloan.sqllender.City.Text;
                        strState = FECData.sqlloan.sqllender.State.Text;
                        // The creditor type picks the entity. CAN keeps the first and last name.
                        // ICV and UCV become ORG, using the company name, or "First Last" when it
                        // is empty. OTH and EMP become IND with the first and last name. An
                        // unknown code adds a warning, and the row is still added.
                        switch (FECData.sqlloan.sqllender.CreditorTypeCode.Text)
                        {
                            case "CAN":
                                FECEntityType = "CAN";
                                strLenderOrgName = "";
                                strLenderFirstName = FECData.sqlloan.sqllender.FirstName.Text;
                                strLenderLastName = FECData.sqlloan.sqllender.LastName.Text;
                                break;
                            case "ICV":
                            case "UCV":
                                FECEntityType = "ORG";
                                strLenderOrgName = FECData.sqlloan.sqllender.CompanyName.Text;
                                if (strLenderOrgName.Length < 1)
                                    strLenderOrgName = FECData.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloan.sqllender.LastName.Text;
                                strLenderFirstName = "";
                                strLenderLastName = "";
                                break;
                            case "OTH":
                            case "EMP":
                                FECEntityType = "IND";
                                strLenderOrgName = "";
                                strLenderFirstName = FECData.sqlloan.sqllender.FirstName.Text;
                                strLenderLastName = FECData.sqlloan.sqllender.LastName.Text;
                                if (strLenderOrgName.Length > 1)
                                {
                                    strLenderOrgName = FECData.sqlloan.sqllender.CompanyName.Text;
                                    strLenderFirstName = "";
                                    strLenderLastName = "";
                                }

                                break;
                            default:
                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor Type Code not set. Please verify lender", FECData.sqlloan.sqllender);
                                break;
                        }

                        // A negative ending balance files the loan as SC/9 instead of SC/10:
                        // -50.00 gives SC/9 and 0.00 gives SC/10.
                        if (decLoanBalance < 0.00M)
                        {
                            formType = "SC/9"; //negative SC/10
                            
                        }
                        else
                        {
                            formType = "SC/10";
                        }
                        // Called last, so every per-loan field above already holds this loan's
                        // values when the new row is built.
                        base.ActionNew();
                        
                    }

                }
            }
        }

        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_C(sqlschc);
        }

        public override void PreparePanel()
        {

            ExtDesk_Layout layout = this.Layout_Ext_GridPanel;
            // The text panel is bound to the row's FormType and TransactionId.
            TrlDesk_Panel_Fec_FormText_New txtNew = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschc.FormType, sqlschc.TransactionId);
            layout.CtrlsCurrent.Add(txtNew);
            base.SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            // sqltable must be a Schedule C table, or the cast throws; sqlschc is null until this
            // runs.
            sqlschc = (TrlCore_SqlTable_FEC_ScheduleC)sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Supplies the report whose RecordID is stamped on every row as SC_RptId, so call it
            // before rows are created.
            sqldisclosurereport = sqlfecdisclosurereport;
        }


    }
}
