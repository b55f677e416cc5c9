/*
 * Prints a single check for one expenditure id. Launch calls Run_NonOverride, which shows the
 * check-print dialog and stops if it is cancelled. Otherwise it calls Read to load the expenditure
 * joined to its payee, the paying bank account, and the committee record. If any of those three
 * tables comes back empty, it shows a message, sets Cancel and stops. If all three are present, it
 * builds one check item from registry preferences and the loaded values and adds it as a single
 * "body" print object. Launch then shows a modal preview, but only when Run_NonOverride returns
 * false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SqlClient;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Invoice_Checks : TrlDesk_PrintDocument
    {
        public ExtCore_DescString descCity;
        public ExtCore_DescString descFirstName;
        public ExtCore_DescString descLastName;
        public ExtCore_DescString descState;
        public ExtCore_DescString descStreet;
        public ExtCore_DescString descStreet2;
        public ExtCore_DescString descStreet3;
        public ExtCore_DescString descZipCode;
        /// <summary>
        /// Set only by the three-argument constructor; the one-argument constructor leaves it null.
        /// </summary>
        public ExtCore_SqlTable sqlgeneric;

        /// <summary>
        /// Both constructors create these four tables. Read fills them, and Run_NonOverride takes
        /// the check values from their current fields.
        /// </summary>
        private TrlCore_SqlTable_Account sqlAccount;
        private TrlCore_SqlTable_Committee sqlCommittee;
        private TrlCore_SqlTable_Expenditure sqlexpenditure;
        private TrlCore_SqlTable_Payee sqlpayee;

        /// <summary>
        /// Hides the inherited context member with one typed as TrlCore_Context. It returns the
        /// same base.context object.
        /// </summary>
        public new TrlCore_Context context => base.context;

        //--------------------------------
        //Constructors
        //--------------------------------
        public TrlDesk_PrintDoc_Invoice_Checks(TrlCore_Context context)
            : base(context)
        {
            // This constructor creates the tables but sets no ReportId, preference version or
            // margins.
            sqlAccount = new TrlCore_SqlTable_Account(context);
            sqlCommittee = new TrlCore_SqlTable_Committee(context, true);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
        }

        /// <summary>
        /// Sets report id 53196, version 1, and quarter-inch margins (25 hundredths of an inch on
        /// each side) before ProcessPreferences.
        /// </summary>
        public TrlDesk_PrintDoc_Invoice_Checks(TrlCore_Context context, ExtDesk_Form formParent, ExtCore_SqlTable sqlgeneric)
            : base(context)
        {
            sqlAccount = new TrlCore_SqlTable_Account(context);
            sqlCommittee = new TrlCore_SqlTable_Committee(context, true);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);

            this.sqlgeneric = sqlgeneric;

            //setup preference information
            IsReport = false;
            ReportId = 53196;
            ReportPreferenceVersion = 1;

            //set margins of export to printer
            ProcessPreferences(new Margins(25, 25, 25, 25));
        }

        public void Launch(ExtDesk_Form formParent, int intId)
        {
            // Run_NonOverride returns true when the dialog was cancelled or data was missing; in
            // that case no preview window is opened.
            IsReport = false;

            //fill in query and build the check
            if (Run_NonOverride(formParent, intId)) return;

            //--------------------------------
            // setup print and preview 
            //--------------------------------
            ExtDesk_Card_PrintPreview cardprntprev = new ExtDesk_Card_PrintPreview(context, formParent, "");
            // The preview cannot be minimized and opens as a normal window at (100,100), 800 by
            // 600, under window id 51545. It is shown modally, so Launch returns only after the
            // preview is closed.
            cardprntprev.ctlPrintPreview.Document = this;
            cardprntprev.MinimizeBox = false;
            cardprntprev.DefaultWindowState = FormWindowState.Normal;
            cardprntprev.DefaultBounds = new Rectangle(100, 100, 800, 600);
            cardprntprev.WindowId = 51545;
            formParent.CallDialogModal(cardprntprev);

        }

        //--------------------------------
        //Read information from main to use
        //--------------------------------
        public void Read(int intId)
        {
            // Joining on PayeeId lets a single expenditure load bring back the payee name and
            // address columns in the same rows. The payee columns below are selected through
            // sqlexpenditure for that reason.
            sqlexpenditure.Join(sqlpayee, sqlexpenditure.PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);

            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(sqlexpenditure.PaymentAccountId);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.Description);

            sqlexpenditure.SelectColumn(sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlpayee.CreditorTypeCode);
            sqlexpenditure.SelectColumn(sqlpayee.FirstName);
            sqlexpenditure.SelectColumn(sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlpayee.Street);
            sqlexpenditure.SelectColumn(sqlpayee.Street2);
            sqlexpenditure.SelectColumn(sqlpayee.ZipCode);
            sqlexpenditure.SelectColumn(sqlpayee.City);
            sqlexpenditure.SelectColumn(sqlpayee.State);

            // Filters on ExpenditureId = intId and orders by expenditure date.
            string strwhere = ExtCore_SqlTable.StringFromRelation(context, sqlexpenditure.ExpenditureId.SqlColName, "=", intId);
            sqlexpenditure.strWhere = strwhere; 
            sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName;
            sqlexpenditure.SqlLoad();

            //-----------------------------------------------
            //Load in accounts tables
            sqlAccount.SelectColumn(11351);
            // Account columns are chosen by numeric column id; these are the fields later read as
            // bank name, street, city, state and zip.
            sqlAccount.SelectColumn(11336);
            sqlAccount.SelectColumn(11333);
            sqlAccount.SelectColumn(11337);
            sqlAccount.SelectColumn(11350);

            sqlAccount.SelectColumn(43475);
            sqlAccount.SelectColumn(43476);
            // The account filter uses PaymentAccountId from the expenditure just loaded, so this
            // step must run after sqlexpenditure.SqlLoad.
            strwhere = "CL01135  = " + sqlexpenditure.PaymentAccountId.Data.ToString();
            sqlAccount.strWhere = strwhere;
            sqlAccount.SqlLoad();

            // ------------------------------------------------
            //Load in Committee tables
            sqlCommittee = new TrlCore_SqlTable_Committee(context, true);
            // Each call replaces the committee table created in the constructor with a fresh
            // instance before calling SqlRead(null, 1).
            sqlCommittee.SqlRead(null, 1);
        }

        /// <summary>
        /// Returns true to stop, which happens on cancel or when any required table is empty, and
        /// sets Cancel each time. Returns false after one check object has been added. FormCheck is
        /// freed in the finally block on every path.
        /// </summary>
        public bool Run_NonOverride(ExtDesk_Form formParent, int intId)
        {
            TrlDesk_Compact_PrintCheck FormCheck = new TrlDesk_Compact_PrintCheck(context, formParent);
            FormCheck.LaunchAsModalDialog();

            try
            {
                //--------------------------
                // was the cancel button chosen or x
                //--------------------------
                if (FormCheck.DialogResult == DialogResult.Cancel)
                {
                    Cancel = true;
                    return true;
                }

                // Data is read only after the dialog is accepted, so a cancel never touches the
                // database.
                Read(intId);
                // The three checks run in order: expenditure, then bank account, then committee.
                // The first empty table shows its own message and ends the method.
                if(sqlexpenditure.dtable.Rows.Count == 0)
                {
                    MessageBox.Show($"Missing expenditure data to print check.\nPlease verify Payee and Payment information where completed including zip codes.");
                    Cancel = true;
                    return true;
                }
                if (sqlAccount.dtable.Rows.Count == 0)
                {
                    MessageBox.Show($"Missing bank account data to print check.\nPlease verify invoice bank was selected,\nand a zip code was added in the 'bank account'.");
                    Cancel = true;
                    return true;
                }

                if (sqlCommittee.dtable.Rows.Count == 0)
                {
                    MessageBox.Show($"Missing committee data to print check.\nPlease verify your committee was setup correctly.");
                    Cancel = true;
                    return true;
                }

                //-----Load in checkitem
                ExtDesk_i_Draw_CheckItem CheckItem = new ExtDesk_i_Draw_CheckItem(context);

                //---Print Needed Check
                TrlDesk_PrintObj_Checks PrintObj = new TrlDesk_PrintObj_Checks(context);

                // "body" is the style the check print object draws as a check; there is exactly
                // one in this document.
                PrintObj.bodystyle = "body";

                //---Load print settings into checkitem
                CheckItem = new ExtDesk_i_Draw_CheckItem(context);

                //-----------------------------------------------------------
                // Setup Check Information
                //-----------------------------------------------------------
                //-----Load print settings into checkitem
                CheckItem.Format = context.global.GetSqlRegistryInt(null, 21484, 21486);
                // Format, offsets and Show flags are read from the same registry group as the
                // batch printer, so single and batch checks share one layout.
                CheckItem.Y = context.global.GetSqlRegistryInt(null, 21484, 21500);
                CheckItem.X = context.global.GetSqlRegistryInt(null, 21484, 21501);
                CheckItem.ShowPayerName = context.global.GetSqlRegistryBool(null, 21484, 21493);
                CheckItem.ShowBankName = context.global.GetSqlRegistryBool(null, 21484, 21494);
                CheckItem.ShowCheckNumber = context.global.GetSqlRegistryBool(null, 21484, 21495);
                CheckItem.ShowPayeeAddress = context.global.GetSqlRegistryBool(null, 21484, 21496);
                CheckItem.ShowAccountNumber = context.global.GetSqlRegistryBool(null, 21484, 21497);
                CheckItem.ShowCheckMemo = context.global.GetSqlRegistryBool(null, 21484, 21498);

                //-----Populate Need Check Information
                CheckItem.BankName = sqlAccount.BankName.Text;
                CheckItem.BankAddress = sqlAccount.BankStreet.Text;
                // The bank line is "City State, Zip", while the payee line below is "City, State
                // Zip". For example: "Austin TX, 78701" versus "Austin, TX 78701".
                CheckItem.BankCityStateZip = sqlAccount.BankCity.Text + " " + sqlAccount.BankState.Text + ", " + sqlAccount.BankZipCode.Text;
                CheckItem.PayerName = sqlCommittee.CommitteeName.Text;
                CheckItem.PayerStreet1 = sqlCommittee.Address1.Text;
                CheckItem.PayerStreet2 = sqlCommittee.Address2.Text;
                CheckItem.PayerStreet3 = "PayerStreet3     ";
                CheckItem.PayerCityStateZip = sqlCommittee.City.Text + " " + sqlCommittee.State.Text + ", " + sqlCommittee.ZipCode.Text;
                string strName = "";
                // Creditor type "ICV" or "UCV" prints the company name. Any other type prints
                // "First Last". The match is case-sensitive.
                if (sqlpayee.CreditorTypeCode.Text.Equals("ICV") || sqlpayee.CreditorTypeCode.Text.Equals("UCV"))
                    strName = sqlpayee.CompanyName.Text;
                else
                    strName = sqlpayee.FirstName.Text + " " + sqlpayee.LastName.Text;
                CheckItem.CheckNameOnCheck = strName;
                CheckItem.CheckNumber = sqlexpenditure.CheckNumber.Text;
                CheckItem.CheckAmount = sqlexpenditure.Amount.Data;
                CheckItem.CheckDate = sqlexpenditure.ExpenditureDate.Data;
                CheckItem.CheckMemo = sqlexpenditure.Memo.Text;
                CheckItem.PayeeName = strName;
                CheckItem.PayeeStreet1 = sqlpayee.Street.Text;
                CheckItem.PayeeStreet2 = sqlpayee.Street2.Text;
                CheckItem.PayeeCityStateZip = sqlpayee.City.Text + ", " + sqlpayee.State.Text + " " + sqlpayee.ZipCode.Text;
                // The check item reaches the document only through this print object; nothing else
                // is added.
                PrintObj.CheckItem = CheckItem;

                //------Add page object
                AddPrintObjects(PrintObj);
            }
            finally
            {
                // Runs on cancel, on the missing-data returns and on success alike.
                FormCheck.FreeResources();
            }

            return false;
        }
    }
}
