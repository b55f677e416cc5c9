/*
 * Builds Schedule C1 rows, one for each non-memo loan dated inside the reporting period, each
 * linked to the Schedule C row for the same loan. Create_Report runs Get_Loans, which positions
 * Data.sqlloan on each loan, sets the lender name, city, state and form type, and calls
 * base.ActionNew. ActionNew_SqlTable then reads those fields and the current loan, bank account,
 * voter and committee records to fill sqlschc1. The back reference is found by searching
 * formDisclosure.sqlschc, so the link is set only when the Schedule C rows are already there.
 * Data, formDisclosure and sqldisclosurereport must be assigned before Create_Report.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;

using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_C1 : TrlDesk_GridPanel_Fec
    {
        public ExtDesk_Layout layout;
        //Local data
        string BackRefTranID = "";

        string EntityType { get; set; }
        /// <summary>
        /// Becomes "SC1/10" once Get_Loans reaches a loan. The warnings in ActionNew_SqlTable use
        /// it as their form label.
        /// </summary>
        string formType = "";

        /// <summary>
        /// Holds the loans, bank accounts and reporting period; it must be assigned before
        /// Create_Report.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC Data;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleC1 sqlschc1;
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// City, state and lender name are chosen by Get_Loans for the current loan. zipcode is
        /// reused for both the lender zip and the bank-account zip within one row.
        /// </summary>
        string strCity;
        string strName;
        string strState;
        string zipcode;

        /// <summary>
        /// New and Delete are hidden, so rows come only from Get_Loans. Later methods read
        /// context.global.sqlcommitteeMaster for the filer id, the treasurer and the office.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3x_Sch_C1(TrlCore_Context context)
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
        /// Returns 0; no edit step follows a new row.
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
        /// Fills one Schedule C1 row from Data.sqlloan's current row and the per-loan fields.
        /// Missing required values add warnings rather than stopping, except a missing collateral
        /// account, which throws.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            int intReturn = 0;

            sqlschc1.Include.Data = true; //don't want to build report w/o user validation first; would prefer to use triggers and triggered actions but I don't want to have to assign column to a program id.
            sqlschc1.SC1_RptId.Data = sqldisclosurereport.RecordID;
            sqlschc1.FormType.Text = formType;
            sqlschc1.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // An empty committee FEC number only raises a warning; the row is still filled.
            if (sqlschc1.FecNumber.Text == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

            // Rebuilds the Schedule C transaction id for this loan: loan 42 gives "SC10-LN42" and
            // the row id "SC10-LN42-001". When no Schedule C row has that id, the back reference
            // is empty and the row id is just "-001".
            BackRefTranID = "SC10-LN" + Data.sqlloan.LoanId.Data;
            //For Loan SchC1 needs to reference the LoanId of it 'parent'.

            if (!FindBackReferenceID(BackRefTranID))
            {
                BackRefTranID = "";
            }
            sqlschc1.TransactionId.Text = BackRefTranID +"-001";
            sqlschc1.BackReferenceTransactionId.Text = BackRefTranID;

            sqlschc1.LenderOrganizationName.Assign_Truncate(strName);


            sqlschc1.LenderStreet1.Text = Data.sqlloan.sqllender.Street.Text;
            sqlschc1.LenderStreet2.Text = Data.sqlloan.sqllender.Street2.Text;
            sqlschc1.LenderCity.Assign_Truncate(strCity);
            sqlschc1.LenderState.Text = strState;

            // The lender zip keeps its first five characters, so "12345-6789" becomes "12345".
            if (Data.sqlloan.sqllender.ZipCode.Text.Length > 5)
            {
                zipcode = Data.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = Data.sqlloan.sqllender.ZipCode.Text;
            }
            sqlschc1.LenderZipCode.Text = zipcode;

            sqlschc1.LoanAmount.Data = Data.sqlloan.Amount.Data;
            sqlschc1.LoanInterestRatePercent.Text = Data.sqlloan.InterestRate.Data.ToString();
            // The loan date appears in yyyyMMdd integer form as the incurred date, the
            // original-loan date and, further down, both signature dates.
            if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
            {
                sqlschc1.LoanIncurredDate.Data = Int32.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
            }
            if (Data.sqlloan.DateDue.Data.ToString("yyyyMMdd") != "")
            {
                sqlschc1.LoanDueDate.Text = Data.sqlloan.DateDue.Data.ToString("yyyyMMdd");
            }
            if (Data.sqlloan.Restructured.Data == true)
            {
                sqlschc1.LoanRestructured.Text = "Y";
            }
            else
            {
                sqlschc1.LoanRestructured.Text = "N";
            }
            if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
            {
                sqlschc1.DateOfOriginalLoan.Data = Int32.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
            }
            // The credit drawn this time is always zero; the total balance is the loan's current
            // Balance.
            sqlschc1.CreditAmountThisDraw.Data = Decimal.Parse("0.00");
            sqlschc1.TotalBalance.Data = Data.sqlloan.Balance.Data;
            if (Data.sqlloan.Guarantors.Data == true)
            {
                sqlschc1.OthersLiable.Text = "Y";
            }
            else
            {
                sqlschc1.OthersLiable.Text = "N";
            }
            // Description, value and the perfected-interest flag are filled only for traditional
            // collateral; otherwise only CollateralProvided "N" is written.
            if (Data.sqlloan.LoanCollateralTraditional.Data == true)
            {
                sqlschc1.CollateralProvided.Text = "Y";
                sqlschc1.CollateralDescription.Text = Data.sqlloan.LoanCollateralTraditionalDescr.Text;
                sqlschc1.CollateralValue.Data = Data.sqlloan.LoanCollateralTraditionalValue.Data;
                if (Data.sqlloan.LoanCollateralPerfectedInterest.Data == true)
                {
                    sqlschc1.PerfectedInterest.Text = "Y";
                }
                else
                {
                    sqlschc1.PerfectedInterest.Text = "N";
                }
            }
            else
            {
                sqlschc1.CollateralProvided.Text = "N";
            }
            // Future-receipts collateral needs its bank account. FindBankAccount checks that
            // LoanCollateralAccountId exists in Data.sqlaccount and leaves that table on the
            // matching row, which the account lines below read. A result of 0 throws
            // ExtCore_Exception.
            if (Data.sqlloan.LoanCollateralFutureReceipts.Data == true)
            {
                sqlschc1.FutureIncome.Text = "Y";
                sqlschc1.FutureIncomeDescription.Text = Data.sqlloan.LoanCollateralFutureReceiptsDescr.Text;
                sqlschc1.EstimatedValue.Data = Data.sqlloan.LoanCollateralFutureReceiptsValue.Data;
                intReturn = FindBankAccount(Data.sqlloan.LoanCollateralAccountId.Data);
                if (intReturn == 0) throw new ExtCore_Exception("Resource Mismatch");
                if (Data.sqlaccount.StartingBalanceDate.Data.ToString("yyyyMMdd") != "")
                {
                    sqlschc1.DateAccountEstablished.Data = Int32.Parse(Data.sqlaccount.StartingBalanceDate.Data.ToString("yyyyMMdd"));
                }
                sqlschc1.AccountName.Assign_Truncate(Data.sqlaccount.BankName.Text);
                sqlschc1.AccountStreet1.Text = Data.sqlaccount.AccountStreet.Text;               
                
                // The account zip is cut to five characters; the account city and state come from
                // the account's zip code record.
                if (Data.sqlaccount.AccountZipCode.Text.Length > 5)
                {
                    zipcode = Data.sqlaccount.AccountZipCode.Text.Substring(0, 5);
                }
                else
                {
                    zipcode = Data.sqlaccount.AccountZipCode.Text;
                }
                sqlschc1.AccountCity.Assign_Truncate(Data.sqlaccount.sqlzipcode_Account.City.Text);
                sqlschc1.AccountState.Text = Data.sqlaccount.sqlzipcode_Account.State.Text;
                sqlschc1.AccountZipCode.Text = zipcode;
                // The authorization date is written only for the OfficeSought value that Schedule
                // C maps to office code "P".
                if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10526)
                {
                    if (Data.sqlaccount.PresidentialAuthDate.Data.ToString("yyyyMMdd") != "")
                    {
                        sqlschc1.AccountAuthorizationDate.Data = Int32.Parse(Data.sqlaccount.PresidentialAuthDate.Data.ToString("yyyyMMdd"));
                    }
                }


            }
            else
            {
                sqlschc1.FutureIncome.Text = "N";
            }
            sqlschc1.BasisOfLoanDescription.Text = Data.sqlloan.Description.Text;
            // Treasurer names come from the voter record matched on TreasurerContactId; a return
            // of 0 from SqlRead counts as found.
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data; //get from voter file rather than commitee master because this will be used for electronic filing
            sqlvoter.Conditional = true;
            intReturn = sqlvoter.SqlRead();
            if (intReturn == 0)
            {
                // An empty first or last name adds a warning. The authorized signer gets the same
                // names and the title "Treasurer".
                sqlschc1.TreasurerLastName.Text = sqlvoter.LastName.Text;
                if (sqlschc1.TreasurerLastName.Text == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasurer Last Name.", sqlvoter);
                sqlschc1.TreasurerFirstName.Text = sqlvoter.FirstName.Text;
                if (sqlschc1.TreasurerFirstName.Text == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasurer First Name.", sqlvoter);
                sqlschc1.TreasurerMiddleName.Text = sqlvoter.MiddleName.Text;
                sqlschc1.TreasurerPrefix.Text = sqlvoter.Title.Text;
                sqlschc1.TreasurerSuffix.Text = sqlvoter.Suffix.Text;
                sqlschc1.AuthorizedLastName.Assign_Truncate(sqlvoter.LastName.Text);
                sqlschc1.AuthorizedFirstName.Assign_Truncate(sqlvoter.FirstName.Text);
                sqlschc1.AuthorizedMiddleName.Assign_Truncate(sqlvoter.MiddleName.Text);
                sqlschc1.AuthorizedPrefix.Assign_Truncate(sqlvoter.Title.Text);
                sqlschc1.AuthorizedSuffix.Assign_Truncate(sqlvoter.Suffix.Text);
                sqlschc1.AuthorizedTitle.Text = "Treasurer";
            }
            else
            {
                // Used when no voter row is read: the committee's TreasurerName is split into
                // parts, each truncated to fit, and used for both the treasurer and the authorized
                // signer.
                string strPrefix = "";
                string strFirstname = "";
                string strMiddlename = "";
                string strLastname = "";
                string strSuffix = "";
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirstname, ref strMiddlename, ref strLastname, ref strSuffix);
                sqlschc1.TreasurerLastName.Assign_Truncate(strLastname);
                if (sqlschc1.TreasurerLastName.Text == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasure Last Name.", context.global.sqlcommitteeMaster);
                sqlschc1.TreasurerFirstName.Assign_Truncate(strFirstname);
                if (sqlschc1.TreasurerFirstName.Text == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasure First Name.", context.global.sqlcommitteeMaster);
                sqlschc1.TreasurerMiddleName.Assign_Truncate(strMiddlename);
                sqlschc1.TreasurerPrefix.Assign_Truncate(strPrefix);
                sqlschc1.TreasurerSuffix.Assign_Truncate(strSuffix);
                sqlschc1.AuthorizedLastName.Assign_Truncate(strLastname);
                sqlschc1.AuthorizedFirstName.Assign_Truncate(strFirstname);
                sqlschc1.AuthorizedMiddleName.Assign_Truncate(strMiddlename);
                sqlschc1.AuthorizedPrefix.Assign_Truncate(strPrefix);
                sqlschc1.AuthorizedSuffix.Assign_Truncate(strSuffix);
                sqlschc1.AuthorizedTitle.Text = "Treasurer";
            }
            // Both signature dates are set to the loan date.
            if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
            {
                sqlschc1.DateSignedByTreasurer.Data = Int32.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
            }
            if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
            {
                sqlschc1.DateSignedByAuthorized.Data = Int32.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
            }
        }

        /// <summary>
        /// Totals are computed only after Get_Loans has added every row.
        /// </summary>
        public void Create_Report()
        {
            Get_Loans();
            //pre-calculate total
            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// Returns true when any Schedule C row's TransactionId equals str exactly, and false for
        /// an empty table. It checks every row without stopping, so formDisclosure.sqlschc is left
        /// on its last row.
        /// </summary>
        public bool FindBackReferenceID(string str)
        {
            bool flgReturn = false;
            for (int x = 0; x < formDisclosure.sqlschc.dtable.Rows.Count; x++)
            {
                formDisclosure.sqlschc.GetData(x);
                if (formDisclosure.sqlschc.TransactionId.Text == str)
                {
                    flgReturn = true;
                }
            }
            return flgReturn;
        }

        /// <summary>
        /// Returns the matched AccountId and leaves Data.sqlaccount on that row; returns 0 when no
        /// account matches or the table is empty.
        /// </summary>
        public int FindBankAccount(int intId)
        {
            for (int x = 0; x < Data.sqlaccount.dtable.Rows.Count; x++)
            {
                Data.sqlaccount.GetData(x);
                if (intId == Data.sqlaccount.AccountId.Data) return Data.sqlaccount.AccountId.Data;
            }
            return 0;
        }

        /// <summary>
        /// Walks every loaded loan with one progress step each; memo loans never get a C1 row.
        /// </summary>
        public void Get_Loans()
        {
            if (Data.sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("New Loans", Data.sqlloan.dtable.Rows.Count);
                for (int x = 0; x < Data.sqlloan.dtable.Rows.Count; x++)
                {
                    formDisclosure.GetProgress_Current();
                    Data.sqlloan.GetData(x);

                    if (Data.sqlloan.FECMemoFlag.Data == true)
                    {
                        continue;
                    }
                    else
                    {
                        string strCreditorTypeCode = "FECPacLoanIssue";
                        //only include loans made within this time period

                        if (Data.sqlloan.Date.Data >= Data.dtBeginPeriod && Data.sqlloan.Date.Data <= Data.dtEndingPeriod)
                            {
                            // Only loans dated from dtBeginPeriod through dtEndingPeriod, both
                            // ends included, reach this block.
                            formType = "SC1/10";
                            // City and state come from the lender's zip code record, not from the
                            // lender's own City and State fields.
                            strCity = Data.sqlloan.sqllender.sqlzipcode.City.Text;
                            strState = Data.sqlloan.sqllender.sqlzipcode.State.Text;

                            // Lender name: CAN, OTH and EMP use "First Last"; ICV and UCV use the
                            // company name, or "First Last" when it is empty. An unknown creditor
                            // type adds a warning naming the LenderId, and the row is still added.
                            switch (Data.sqlloan.sqllender.CreditorTypeCode.Text)
                                {
                                    case "CAN":
                                        EntityType = "CAN";
                                        strName = Data.sqlloan.sqllender.FirstName.Text + " " + Data.sqlloan.sqllender.LastName.Text;
                                        break;
                                    case "ICV":
                                    case "UCV":
                                    EntityType = "ORG";
                                        strName = Data.sqlloan.sqllender.CompanyName.Text;
                                        if (strName.Length < 1) strName= Data.sqlloan.sqllender.FirstName.Text + " " + Data.sqlloan.sqllender.LastName.Text;
                                        break;
                                    case "OTH":
                                    case "EMP":
                                        EntityType = "IND";
                                    strName = Data.sqlloan.sqllender.FirstName.Text + " " + Data.sqlloan.sqllender.LastName.Text;
                                    if (strName.Length < 1) strName = Data.sqlloan.sqllender.CompanyName.Text;
                                    break;
                                default:
                                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set\nPlease verify lender id. " + Data.sqlloan.sqllender.LenderId.Data);
                                        break;
                                }



                                // Called after strName, strCity, strState and formType hold this
                                // loan's values.
                                base.ActionNew();
                            }
                    }

                }
            }
        }

        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_C1(sqlschc1);
        }

        public override void PreparePanel()
        {

            layout = this.Layout_Ext_GridPanel;
            // The text panel is bound to FormType and BackReferenceTransactionId, where the
            // Schedule C panel binds TransactionId.
            TrlDesk_Panel_Fec_FormText_New txtNew = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschc1.FormType, sqlschc1.BackReferenceTransactionId);
            layout.CtrlsCurrent.Add(txtNew);
            base.SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            // The cast needs a Schedule C1 table; sqlschc1 stays null until this runs.
            sqlschc1 = (TrlCore_SqlTable_FEC_ScheduleC1)sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Its RecordID is written to each row as SC1_RptId, so call this before rows are
            // created.
            sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
