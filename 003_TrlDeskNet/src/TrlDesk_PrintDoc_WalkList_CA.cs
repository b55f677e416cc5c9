/*
 * Builds a printable walking list of voters, grouped by street and then by household, and shows it
 * in a print preview. Launch shows an options dialog, copies the choices into a new document's
 * public fields and calls Run. Run picks the font, has GetVoterData make sure the voter query
 * selects the needed columns, adds a header, then passes each street group to Run_PrintStreet and
 * Run_PrintStreet_PrintHousehold, which append one print object per voter. The sqlvoter table is
 * shared state: each household step loads a row into it with GetData before PrintVoter reads its
 * fields, so that order must hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Printing;
using System.Windows.Forms;



using ExtCore;
using ExtDeskNet;
using TrlCore;

using System.Drawing;

namespace TrlDeskNet
{
    /// <summary>
    /// The public fields are filled in by Launch from the dialog, and Run reads them, so they must
    /// be set before Run is called.
    /// </summary>
    public class TrlDesk_PrintDoc_WalkList_CA : TrlDesk_PrintDocument
    {
        public bool flgExtraLine = false;
        /// <summary>
        /// Passed to Household_DESCstreet2, which decides how the street groups are ordered.
        /// </summary>
        public bool OddEvenOrder = false;
        public bool PrintGridLines;
        /// <summary>
        /// When set, a household is left out if none of its voters has a non-empty PhoneHome.
        /// </summary>
        public bool SkipHouseholdWhenPhoneNumbersMissing = false;
        /// <summary>
        /// Only has an effect together with BreakPageOnStreetChange, where it selects the
        /// "pagebreakodd" style.
        /// </summary>
        public bool StartStreetOnOddPage = false;
        /// <summary>
        /// Filled in Run from sqlvoter; each entry is cast to TrlCore_StreetGroup.
        /// </summary>
        private ExtCore_ArrayList StreetGroupArray;
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItemHeader;
        /// <summary>
        /// Set by Launch from the voter list; Run and every helper use it without a null check.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }
        public bool BreakPageOnStreetChange = true;
        /// <summary>
        /// Holds the id from the font-size control: 46365 selects Arial 10, 46366 selects Arial 12,
        /// and any other value, including the default 0, selects Arial 8.
        /// </summary>
        public int FontSize = 0;

        public TrlDesk_PrintDoc_WalkList_CA(TrlCore_Context context)
            : base(context)
		{
            // ReportId and ReportPreferenceVersion are set before ProcessPreferences, so
            // preferences are processed for this report.
            ReportId = 53229;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }
        /// <summary>
        /// Run calls this before adding any body objects, so the header is the first print object
        /// in the document.
        /// </summary>
        public void DefineHeader()
        {
            TrlDesk_PrintObj_WalkingList tobj;
            tobj = new TrlDesk_PrintObj_WalkingList(context);
            tobj.bodystyle = "staticheaderca";
            tobj.flgPrintGridlines = PrintGridLines;
            tobj.TextItem1 = PrintItemHeader;
            base.AddPrintObjects(tobj);
        }
        /// <summary>
        /// Returns true when the user cancelled data loading, and false once the view is ready; the
        /// column requests sit between EnsureDataPresentOpen and EnsureDataPresentClose.
        /// </summary>
        public bool GetVoterData()
        {
            sqlvoter.EnsureDataPresentOpen();
            GetVoterData_Select();
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.AddressId);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.County);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetNumber);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetFraction);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.IsStreetOdd);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.BlockNumber);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.User001);
            sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);

            sqlvoter.EnsureDataPresentClose();
            // On cancel, Run stops before any print object is added.
            if (sqlvoter.EnsureDataPresentCancelled) return true; 

            sqlvoter.EnsureViewPresent();
            return false;
        }
        /// <summary>
        /// Requests the base name, address, party, date and phone columns; GetVoterData adds the
        /// remaining address and email columns around this call.
        /// </summary>
        public void GetVoterData_Select()
        {
                sqlvoter.EnsureSelected(sqlvoter.ContactId);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
                sqlvoter.EnsureSelected(sqlvoter.LastName);
                sqlvoter.EnsureSelected(sqlvoter.Party);
                sqlvoter.EnsureSelected(sqlvoter.Sex);
                sqlvoter.EnsureSelected(sqlvoter.BirthDate);
                sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);
                sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
                sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);
                sqlvoter.EnsureSelected(sqlvoter.Notes);
            
 
        }

        /// <summary>
        /// Used as an event handler; sender must be a TrlDesk_List_Voter, or the cast below throws
        /// InvalidCastException.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            TrlDesk_PrintDoc_WalkList_CA doc = new TrlDesk_PrintDoc_WalkList_CA(context);
            doc.IsReport = true;
            doc.isStaticHeader = true;

            TrlDesk_List_Voter list = (TrlDesk_List_Voter)sender;
            doc.frmParent = list.formContainer;

            doc.sqlvoter = list.sqlvoter;

            TrlDesk_Compact_Print_WalkingList_Simple_CA dia = new TrlDesk_Compact_Print_WalkingList_Simple_CA(context, doc.frmParent);
            dia.LaunchAsModalDialog();
            // The finally block frees the dialog's resources on every path: cancel, an exception,
            // or a normal run.
            try
            {
                if (dia.DialogResult == DialogResult.Cancel) return;

                doc.Title = dia.ctlTitle.Text;
                doc.OddEvenOrder = dia.ctlOddEvenOrder.Checked;
                doc.BreakPageOnStreetChange = dia.ctlNewPageOnStreetChange.Checked;
                doc.StartStreetOnOddPage = dia.ctlStartStreetOnOddPage.Checked;
                doc.SkipHouseholdWhenPhoneNumbersMissing=dia.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                doc.PrintGridLines = dia.ctlPrintGridLines.Checked;
                doc.PrintItem1String = dia.ctlPrintItem1.Text;
                doc.PrintItem2String = dia.ctlPrintItem2.Text;
                doc.PrintItem3String = dia.ctlPrintItem3.Text;
                doc.PrintItemHeader = dia.ctlPrintItemHeader.Text;
                doc.flgExtraLine = dia.ctlExtraLine.Checked;
                doc.FontSize = dia.ctlFontSize.GetId();
                // True means data loading was cancelled, so no preview is shown.
                if (doc.Run()) return;
            }
            finally
            {
                dia.FreeResources();
            }

            ExtDesk_Card_PrintPreview preview = new ExtDesk_Card_PrintPreview(context, doc.frmParent, "");
			preview.ctlPrintPreview.Document = doc;
			doc.frmParent.CallDialogDepending(preview);
        }
         /// <summary>
         /// Returns the width of strText in PrintFont, measured on the parent form's graphics and
         /// converted to int, so the result depends on the font Run has chosen.
         /// </summary>
         public int MeasureString(string strText)
		{
			Graphics graph;
			int intCounSize;
			graph = frmParent.CreateGraphics();
			SizeF countSize = graph.MeasureString(strText, PrintFont);
			intCounSize = Convert.ToInt32(countSize.Width);
			return intCounSize;
		}
        /// <summary>
        /// Reads whatever row sqlvoter currently holds, so the caller must call GetData first.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print PrintVoter()
        {
            TrlCore_Cache_Voter_List_Print ArrayItem;
            int intAge;
            DateTime dt = DateTime.Now;
            int currentYear = dt.Year;

            ArrayItem = new TrlCore_Cache_Voter_List_Print(context);
            // Middle name is not trimmed, so an empty middle name leaves two spaces: "Ann", "",
            // "Lee" with id 42 gives "Ann  Lee [42]".
            ArrayItem.name = sqlvoter.FirstName.Text.Trim() + " " + sqlvoter.MiddleName.Text  + " " + sqlvoter.LastName.Text.Trim()
                + " [" + sqlvoter.ContactId.Data.ToString() + "]";
            ArrayItem.party = sqlvoter.Party.Text.Trim();
            ArrayItem.gender = sqlvoter.Sex.Text.Trim();
            if (sqlvoter.BirthDate.NullValue)
            {
                ArrayItem.BirthDateMissing = true;
                ArrayItem.age = "";
            }
            else
            {
                ArrayItem.birthdate = sqlvoter.BirthDate.Data;
                // Age is the difference in years only, so a voter whose birthday has not yet come
                // this year is shown one year older.
                intAge = currentYear - ArrayItem.birthdate.Year;
                ArrayItem.age = intAge.ToString();
            }
            ArrayItem.Regdate = sqlvoter.RegistrationDate.Data;
            ArrayItem.phoneNumber = sqlvoter.PhoneHome.Text.Trim();
            // For example, a value of 75 becomes "75%".
            ArrayItem.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";
            ArrayItem.emailPrimary=sqlvoter.EmailAddress.Text;
            ArrayItem.emailAlt=sqlvoter.AltEmailAddress.Text;
            return ArrayItem;
        }
        /// <summary>
        /// Returns true only when GetVoterData reports a cancel; cancelling the progress dialog
        /// just ends the loop and returns false, so a partial list is still previewed.
        /// </summary>
        public bool Run()
        {
            //decide here on the fontsize value from the form
            switch (FontSize)
            {
                case 46365:
                    PrintFont = PrintFont_Arial10;
                    break;
                case 46366:
                    PrintFont = PrintFont_Arial12;
                    break;
                default:
                    PrintFont = PrintFont_Arial8;
                    break;
            }


            TrlCore_StreetGroup streetgroup;
            // Must come before DefineHeader and Household_DESCstreet2, which depend on the loaded
            // data.
            bool blnStop = GetVoterData();
            if (blnStop) return true;

            DefineHeader();

            StreetGroupArray = sqlvoter.Household_DESCstreet2(OddEvenOrder);
            int ctr;

            // The progress maximum equals the street count, and each loop pass advances it by one
            // step.
            ExtDesk_Compact_Progress progress = new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
            progress.Launch();

            progress.SetText("Preparing Walk List...");
            try
            {
                ctr = 0;
                for (ctr = 0; ctr < StreetGroupArray.Count; ctr++)
                {
                    progress.Step();
                    // The counter is shown before the street is processed, so the first message
                    // reads "0 of N".
                    progress.SetText(ctr + " of " + StreetGroupArray.Count + " streets processed.");
                    // Cancel is checked after stepping, so the street at ctr is not printed.
                    if (progress.Cancel)
                    {
                        break;
                    }

                    streetgroup = (TrlCore_StreetGroup)StreetGroupArray[ctr];

                    Run_PrintStreet(streetgroup, ctr, StreetGroupArray.Count);
                }
            }
            finally
            {
                progress.Close();
            }
            return false;
        }
        /// <summary>
        /// intNumber and intCount are used only to suppress the page break after the last street.
        /// </summary>
        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
        {
            TrlCore_HouseholdGroup householdgroup;
            TrlDesk_PrintObj_WalkingList tobj;

            for (int ct = 0; ct < streetgroup.Households.Count; ct++)
            {
                householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[ct];
               Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
            }
            //Page Break on street change
            if (BreakPageOnStreetChange)
            {
                // Don't print a page break at the end of the last street
                if (intNumber + 1 < intCount)
                {
                    tobj = new TrlDesk_PrintObj_WalkingList(context);
                    if (StartStreetOnOddPage)
                        tobj.bodystyle = "pagebreakodd";
                    else
                        tobj.bodystyle = "pagebreak";
                    tobj.flgPrintGridlines = PrintGridLines;
                    base.AddPrintObjects(tobj);
                }
            }
        }

        /// <summary>
        /// Adds one print object per voter. Only the first carries the address, fonts and the three
        /// text items; later rows have a null address, so the address is printed once per
        /// household.
        /// </summary>
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
        {
            TrlDesk_PrintObj_WalkingList tobj;
            TrlCore_Cache_Voter_List_Print voter;
            DataRow dr;
            string Street = "";
            int intValue;

            // The scan stops at the first voter with a phone number; whitespace-only text still
            // counts as present because the comparison is against "".
            if (SkipHouseholdWhenPhoneNumbersMissing)
            {
                intValue = 0;
                for (int count = 0; count < householdgroup.Voters.Count; count++)
                {
                    dr = (DataRow)householdgroup.Voters[count];
                    sqlvoter.GetData(dr);
                    if (sqlvoter.PhoneHome.Text != "")
                    {
                        intValue++;
                        break;
                    }
                }
                if (intValue == 0) return;
            }

            // Reloads the first voter, because the phone scan may have left sqlvoter on another
            // row.
            dr = (DataRow)householdgroup.Voters[0];
            sqlvoter.GetData(dr);

            tobj = new TrlDesk_PrintObj_WalkingList(context);

            tobj.bodystyle = "bodyCA";
            tobj.flgPrintGridlines = PrintGridLines;

			// Mirrors the font choice in Run, adding the bold variant for this print object.
			switch (FontSize)
            {
                case 46365:
                    tobj.FontNormal = PrintFont_Arial10;
                    tobj.FontBold = PrintFont_Arial10Bold;
                    break;
                case 46366:
                    tobj.FontNormal = PrintFont_Arial12;
                    tobj.FontBold = PrintFont_Arial12Bold;
                    break;
                default:
                    tobj.FontNormal = PrintFont_Arial8;
                    tobj.FontBold = PrintFont_Arial8Bold;
                    break;
            }
            // Four columns of width 187 each; the later voter rows set the same layout.
            tobj.ColumnCount = 4;
            tobj.ColumnWidth = 187;

            Street = "";
            // Street2 comes first, followed by four spaces: "Apt 4" and "12 Main St" give "Apt 4
            // 12 Main St"; when Street2 is empty, only Street is used.
            if (sqlvoter.sqladdressHome.Street2.Text != "") Street = sqlvoter.sqladdressHome.Street2.Text
                    + "    ";
            Street += sqlvoter.sqladdressHome.Street.Text.Trim();
            tobj.strAddress = Street.Trim();

            tobj.TextItem1 = this.PrintItem1String;
            tobj.TextItem2 = this.PrintItem2String;
            tobj.TextItem3 = this.PrintItem3String;
            tobj.flgExtraLine = flgExtraLine;

            voter = PrintVoter();
            tobj.VoterArry.Add(voter);
            base.AddPrintObjects(tobj);

            // Starts at 1 because the first voter was printed above with the address.
            for (int count = 1; count < householdgroup.Voters.Count; count++)
            {
                dr = (DataRow)householdgroup.Voters[count];
                sqlvoter.GetData(dr);
                voter = PrintVoter();

                tobj = new TrlDesk_PrintObj_WalkingList(context);
                tobj.bodystyle = "bodyCA";
                tobj.flgPrintGridlines = PrintGridLines;


                tobj.flgExtraLine = flgExtraLine;

                tobj.ColumnCount = 4;
                tobj.ColumnWidth = 187;

                // A null address keeps the household address from repeating on later voter rows.
                tobj.strAddress = null;
                tobj.VoterArry.Add(voter);
                base.AddPrintObjects(tobj);
            }
        }
    }
}
