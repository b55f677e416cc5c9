/*
 * Builds a print document of checks for a batch of expenditure rows. Launch walks the expenditure
 * view and skips rows that are not included. For each included row it creates a check item and
 * passes it to AddCheck, which fills it from registry preferences, the row's bank account and
 * payee, and the logged-on committee, then queues it as a "body" print object. Formats 7 and 8
 * stack three checks per page, with a "newpage" object between pages; every other format gets a
 * new page after each check. Once the loop ends, the document is attached to a print preview card
 * and shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_Invoice_BatchChecks : TrlDesk_PrintDocument
	{
	    /// <summary>
	    /// Margins are in hundredths of an inch, so each side is a quarter inch; the three-argument
	    /// constructor hands them to ProcessPreferences.
	    /// </summary>
	    private Margins margins = new Margins(25, 25, 25, 25);
	    public ExtCore_DescString descCity;
	    public ExtCore_DescString descFirstName;
	    public ExtCore_DescString descLastName;
	    public ExtCore_DescString descState;
	    public ExtCore_DescString descStreet;
	    public ExtCore_DescString descStreet2;
	    public ExtCore_DescString descStreet3;
	    public ExtCore_DescString descZipCode;
	    /// <summary>
	    /// Set only by the three-argument constructor. The one-argument constructor leaves it null
	    /// and sets no report id or preferences.
	    /// </summary>
	    public ExtCore_SqlTable sqlgeneric;

	    public TrlDesk_PrintDoc_Invoice_BatchChecks(TrlCore_Context context)
				: base(context)
		{
		}

	    /// <summary>
	    /// IsReport, ReportId and ReportPreferenceVersion are assigned before ProcessPreferences
	    /// runs, so that call sees this document's id and version.
	    /// </summary>
	    public TrlDesk_PrintDoc_Invoice_BatchChecks(TrlCore_Context context, ExtDesk_Form formParent, ExtCore_SqlTable sqlgeneric)
				: base(context)
		{
			this.sqlgeneric = sqlgeneric;
			//setup preference information
			IsReport = false;
            ReportId = 53195;
            ReportPreferenceVersion = 1;

			//set margins of export to printer
			ProcessPreferences(margins);
		}

        /// <summary>
        /// Expects the caller to have already loaded the current row through GetDataThruView,
        /// because every value is read from the tables' current field values. It overwrites the
        /// position and visibility settings on CheckItem, leaving only Format as the caller set it.
        /// It then wraps the item in a "body" print object and appends it to the document. The
        /// method returns false in every case.
        /// </summary>
        public bool AddCheck(ExtDesk_Form formParent, TrlCore_SqlTable_Expenditure sqlexpenditure, ExtDesk_i_Draw_CheckItem CheckItem)
        {

            TrlDesk_PrintObj_Checks PrintObj = new TrlDesk_PrintObj_Checks(context);

            PrintObj.bodystyle = "body";

            // Get Checkstocks Preference.
            CheckItem.Y = context.global.GetSqlRegistryInt(null, 21484, 21500);
            // Y and X offsets and the six Show flags all come from the same registry group, so one
            // preference change moves or hides fields on every check in the batch.
            CheckItem.X = context.global.GetSqlRegistryInt(null, 21484, 21501);
            CheckItem.ShowPayerName = context.global.GetSqlRegistryBool(null, 21484, 21493);
            CheckItem.ShowBankName = context.global.GetSqlRegistryBool(null, 21484, 21494);
            CheckItem.ShowCheckNumber = context.global.GetSqlRegistryBool(null, 21484, 21495);
            CheckItem.ShowPayeeAddress = context.global.GetSqlRegistryBool(null, 21484, 21496);
            CheckItem.ShowAccountNumber = context.global.GetSqlRegistryBool(null, 21484, 21497);
            CheckItem.ShowCheckMemo = context.global.GetSqlRegistryBool(null, 21484, 21498);

            // Populate Need Check Information.
            CheckItem.BankName = sqlexpenditure.sqlAccount.BankName.Text;
            CheckItem.BankAddress = sqlexpenditure.sqlAccount.BankStreet.Text;
            // The bank line is built as "City State, Zip", e.g. "Austin TX, 78701". The payee line
            // further down uses "City, State Zip" instead, e.g. "Austin, TX 78701".
            CheckItem.BankCityStateZip = sqlexpenditure.sqlAccount.BankCity.Text + " " + sqlexpenditure.sqlAccount.BankState.Text + ", " + sqlexpenditure.sqlAccount.BankZipCode.Text;
            CheckItem.PayerName = context.global.sqlcommitteeLogon.CommitteeName.Text;
            CheckItem.PayerStreet1 = context.global.sqlcommitteeLogon.Address1.Text;
            CheckItem.PayerStreet2 = context.global.sqlcommitteeLogon.Address2.Text;
            CheckItem.PayerStreet3 = "PayerStreet3     ";
            CheckItem.PayerCityStateZip = context.global.sqlcommitteeLogon.City.Text + " " + context.global.sqlcommitteeLogon.State.Text + ", " + context.global.sqlcommitteeLogon.ZipCode.Text;
            string strName = "";
            // Creditor type codes "ICV" and "UCV" print the company name. Any other code prints
            // first and last name joined by one space. The comparison is case-sensitive.
            if (sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text.Equals("ICV") || sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text.Equals("UCV"))
                strName = sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
            else
                strName = sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlexpenditure.sqlpayeeMemo.LastName.Text;
            CheckItem.CheckNameOnCheck = strName;
            CheckItem.CheckNumber = sqlexpenditure.CheckNumber.Text;
            CheckItem.CheckAmount = sqlexpenditure.Amount.Data;
            CheckItem.CheckDate = sqlexpenditure.ExpenditureDate.Data;
            CheckItem.CheckMemo = sqlexpenditure.Memo.Text;
            // The same name string is used both on the pay-to line and in the payee address block.
            CheckItem.PayeeName = strName;
            CheckItem.PayeeStreet1 = sqlexpenditure.sqlpayeeMemo.Street.Text;
            CheckItem.PayeeStreet2 = sqlexpenditure.sqlpayeeMemo.Street2.Text;
            CheckItem.PayeeCityStateZip = sqlexpenditure.sqlpayeeMemo.City.Text + ", " + sqlexpenditure.sqlpayeeMemo.State.Text + " " + sqlexpenditure.sqlpayeeMemo.ZipCode.Text;
            PrintObj.CheckItem = CheckItem;

            //------Add page object
            AddPrintObjects(PrintObj);

            return false;
        }

        /// <summary>
        /// Appends a print object with style "newpage" and no check item; Launch uses it to
        /// separate pages.
        /// </summary>
        public void AddNewPage()
        {
            TrlDesk_PrintObj_Checks PrintObj = new TrlDesk_PrintObj_Checks(context);
            PrintObj.bodystyle = "newpage";

            //Add page object
            AddPrintObjects(PrintObj);
        }

        public void Launch(ExtDesk_Form formParent, TrlCore_SqlTable_Expenditure sqlexpenditure, TrlDesk_Compact_PrintCheck FormCheck)
        {
            IsReport = false;

			//Invoke Print Preview
			ExtDesk_Card_PrintPreview cardprntprev;
			int format;
            // row is the check's slot (1 to 3) on the current page. batch counts the included
            // checks placed so far in formats 7 and 8.
            int row = 1;
            int batch = 1;

            //Get & Loop through the printable records
            format = context.global.GetSqlRegistryInt(null, 21484, 21486);

            // The progress bar is sized to every view row, including rows that are skipped later,
            // because it steps once per row before the included test.
            formParent.ProgressOpen(sqlexpenditure.ViewRowCount);

            try
            {
                //---Print Needed Check & Set Position.
                for (int viewindex = 0; viewindex < sqlexpenditure.ViewRowCount; viewindex++)
                {
                    //-----Get data via viewrow
                    sqlexpenditure.GetDataThruView(viewindex);
                    formParent.ProgressStep();
                    // Cancelling returns before the preview is shown. The finally block still
                    // closes the progress window, and checks already queued remain in this
                    // document.
                    if(formParent.FrmProgress.Cancel)
                    {
                        MessageBox.Show("Batch Check Printing was Canceled.");
                        return;
                    }

                    //-----Skip any non-included records
                    if (!sqlexpenditure.RowIncluded)
                    {
                        // Skipped rows advance neither row nor batch, so page slots are filled
                        // only by printed checks.
                        continue;
                    }

                    //-----Load in checkitem
                    ExtDesk_i_Draw_CheckItem CheckItem = new ExtDesk_i_Draw_CheckItem(context);

                    //-----Load print settings into checkitem
                    CheckItem.Format = format;

                    //-----According to the check formate -----
                    if (format == 7 || format == 8) // Quick Books
                    {
                        //-------Get Check position (Format=7)----------
                        if (row == 1)
                            CheckItem.FormatCheckPosition = 1;
                        else if (row == 2)
                            CheckItem.FormatCheckPosition = 2;
                        else if (row == 3)
                            CheckItem.FormatCheckPosition = 3;
                        else
                            throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_PrintDoc\\TrlDesk_PrintDoc_Invoice_BatchChecks.CS", "Launch", 164);

                        //-------Add check to print preview
                        AddCheck(formParent, sqlexpenditure, CheckItem);

                        // Add new page when there are 3 rows and if more rows need to be printed.
                        if (row % 3 == 0)
                        {
                            // On every third check, a page break is added only while batch is
                            // below FormCheck.BatchCount, so no empty page follows the last sheet.
                            // Example with BatchCount 6: at batch 3 the test 3 < 6 adds a page; at
                            // batch 6 the test 6 < 6 fails and no page is added.
                            if (batch < FormCheck.BatchCount)
                                AddNewPage();
                            
                            // Resetting row to 1 makes the next check start in the first slot of
                            // the new page.
                            row = 1;
                        }
                        else
                            ++row;

                        // batch is incremented after the page-break test, so at that test it
                        // equals the 1-based count of stacked checks placed so far.
                        ++batch;
                    }
                    else
                    {
                        //-------Add check to print preview
                        AddCheck(formParent, sqlexpenditure, CheckItem);

                        // Outside formats 7 and 8, each check gets its own page, and a "newpage"
                        // follows every check, including the last one.
                        AddNewPage();
                    }

                }//-End for loop
            }
            finally
            {
                // Runs whether the loop finishes, returns on cancel, or throws.
                formParent.ProgressClose();
            }

            // The preview is built only after the loop finishes, with this document and all of its
            // queued check objects attached.
            cardprntprev = new ExtDesk_Card_PrintPreview(context, formParent, "");
            cardprntprev.ctlPrintPreview.Document = this;
            formParent.CallDialogDepending(cardprntprev);

        }
    }
}
