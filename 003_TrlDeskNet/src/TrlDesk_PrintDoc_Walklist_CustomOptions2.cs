/*

PrintOption:
    Print Gridlines
    Skip Household

PrintSteet:
    Main - New Street On New Page, Start Street On Odd Page
    Options - Skip Household When Phone Number Missing, Print Grid Lines

 */

namespace TrlDeskNet {
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;


    //======================================================================================================================================
    //
    //  TrlDesk_PrintDoc_Walklist_CustomOptions2
    //
    //======================================================================================================================================

    public class TrlDesk_PrintDoc_Walklist_CustomOptions2 : TrlDesk_PrintDocument {
        #region instance variables


        public bool PrintGridLines;
        public bool SkipHouseholdWhenPhoneNumbersMissing;
        public bool StartStreetOnOddPage;
        ExtCore_ArrayList StreetGroupArray;

        public int Print_Size_Item1;
        public int Print_Size_Item2;
        public int Print_Size_Item3;
        public int Print_Size_Item4;
        public int Print_Size_Item5;
        public int Print_Size_Item6;
        public int Print_Size_Name;

        public int WalkOrderType;


        #endregion

        #region properties

        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItem4String;
        public string PrintItem5String;
        public string PrintItem6String;

        public TrlCore_Context context {
            get { return base.context; }
        }

        public TrlCore_SqlTable_Voter sqlvoter;

        #endregion

        #region methods
        public bool BreakPagefor2PersonWalkLast = false;

        public bool BreakPageOnStreetChange = true;

        //
        // Constructor
        //
        public TrlDesk_PrintDoc_Walklist_CustomOptions2(TrlCore_Context context)
            : base(context) {
            ReportId = 53232;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        //
        // DefineHeader
        //
        public void DefineHeader() {
            TrlDesk_PrintObj_CustomWalkList printobj = new TrlDesk_PrintObj_CustomWalkList(context);
            // The static header object carries the column headings and widths. It must be added
            // before any body objects so that it comes first in the print object list.
            printobj.bodystyle = "staticheadersimple5";
            printobj.flgPrintGridlines = PrintGridLines;
            printobj.Text_Item1 = PrintItem1String;
            printobj.Text_Item2 = PrintItem2String;
            printobj.Text_Item3 = PrintItem3String;
            printobj.Text_Item4 = PrintItem4String;
            printobj.Text_Item5 = PrintItem5String;
            printobj.Text_Item6 = PrintItem6String;
            printobj.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
            AddPrintObjects(printobj);
        }

        //
        // GetVoterData
        //
        public bool GetVoterData() {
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
            // EnsureDataPresentClose must come after every EnsureSelected call so that all the
            // selected columns are loaded together. GetVoterData_Select runs first and adds the
            // base columns.
            sqlvoter.EnsureDataPresentClose();
            // GetVoterData returns true when loading was cancelled. Run passes that value on as
            // its own cancel result, and Launch then stops without showing a preview.
            if (sqlvoter.EnsureDataPresentCancelled) return true;
            sqlvoter.EnsureViewPresent();
            return false;
        }
        public void GetVoterData_Select() {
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
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);
            sqlvoter.EnsureSelected(sqlvoter.Notes);
        }

        //
        // Launch
        //
        public static void Launch(object sender, EventArgs eventargs) {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Walklist_CustomOptions2 printdoc;
            printdoc = new TrlDesk_PrintDoc_Walklist_CustomOptions2(context);
            printdoc.IsReport = true;
            printdoc.isStaticHeader = true;

            TrlDesk_List_Voter voterlist;
            voterlist = (TrlDesk_List_Voter)sender;
            printdoc.frmParent = voterlist.formContainer;
            printdoc.sqlvoter = voterlist.sqlvoter;

            TrlDesk_Compact_WalkingList_Custom compactwalklistcustom;  // Options Dialog window for Walk list Voter Table
            compactwalklistcustom = new TrlDesk_Compact_WalkingList_Custom(context, printdoc.frmParent);
            compactwalklistcustom.LaunchAsModalDialog();
            try {
                // When the dialog is cancelled, the method returns before any option is copied.
                // The finally block still frees the dialog.
                if (compactwalklistcustom.DialogResult == DialogResult.Cancel) return;
                printdoc.Title = compactwalklistcustom.ctlTitle.Text;
                printdoc.WalkOrderType = compactwalklistcustom.ctlPrintWalkOrder.GetId();
                printdoc.BreakPageOnStreetChange = compactwalklistcustom.ctlNewPageOnStreetChange.Checked;
                printdoc.StartStreetOnOddPage = compactwalklistcustom.ctlStartStreetOnOddPage.Checked;
                printdoc.SkipHouseholdWhenPhoneNumbersMissing = compactwalklistcustom.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                printdoc.PrintGridLines = compactwalklistcustom.ctlPrintGridLines.Checked;
                printdoc.PrintItem1String = compactwalklistcustom.ctlPrintItem1.Text;
                printdoc.PrintItem2String = compactwalklistcustom.ctlPrintItem2.Text;
                printdoc.PrintItem3String = compactwalklistcustom.ctlPrintItem3.Text;
                printdoc.PrintItem4String = compactwalklistcustom.ctlPrintItem4.Text;
                printdoc.PrintItem5String = compactwalklistcustom.ctlPrintItem5.Text;
                printdoc.PrintItem6String = compactwalklistcustom.ctlPrintItem6.Text;
                // The size controls' Data values are cast directly to int. These sizes are passed
                // to every print object through SetSize.
                printdoc.Print_Size_Item1 = ((int)compactwalklistcustom.ctlPrint_Size_Item1.Data);
                printdoc.Print_Size_Item2 = ((int)compactwalklistcustom.ctlPrint_Size_Item2.Data);
                printdoc.Print_Size_Item3 = ((int)compactwalklistcustom.ctlPrint_Size_Item3.Data);
                printdoc.Print_Size_Item4 = ((int)compactwalklistcustom.ctlPrint_Size_Item4.Data);
                printdoc.Print_Size_Item5 = ((int)compactwalklistcustom.ctlPrint_Size_Item5.Data);
                printdoc.Print_Size_Item6 = ((int)compactwalklistcustom.ctlPrint_Size_Item6.Data);
                printdoc.Print_Size_Name = ((int)compactwalklistcustom.ctlPrint_Size_Name.Data);
                // Run returns true on cancel, and in that case no preview is shown. The finally
                // block still releases the dialog resources whether the method returns early or
                // continues.
                if (printdoc.Run()) return;
            }
            finally {
                compactwalklistcustom.FreeResources();
            }
            ExtDesk_Card_PrintPreview cardpreview;
            cardpreview = new ExtDesk_Card_PrintPreview(context, printdoc.frmParent, "");
            cardpreview.ctlPrintPreview.Document = printdoc;
            printdoc.frmParent.CallDialogDepending(cardpreview);
        }

        //
        //Measure String
        //
        public int MeasureString(string strText) {
            // This measures with screen graphics from the parent form, not the printer, so the
            // width is approximate. Convert.ToInt32 rounds the float width.
            Graphics graph = frmParent.CreateGraphics();
            SizeF stringsize = graph.MeasureString(strText, PrintFont);
            int intTemp = Convert.ToInt32(stringsize.Width);
            return intTemp;
        }

        //
        //Print voter - no spaces in the data because of columns with fixed widths
        //
        public TrlCore_Cache_Voter_List_Print PrintVoter() {
            DateTime datetoday = DateTime.Now;
            int intYearToday = datetoday.Year;
            TrlCore_Cache_Voter_List_Print voterprint = new TrlCore_Cache_Voter_List_Print(context);

            // MiddleName is not trimmed, while the first and last names are. The ContactId is
            // added in brackets after the name.
            voterprint.name = sqlvoter.FirstName.Text.Trim() + " " + sqlvoter.MiddleName.Text + " " + sqlvoter.LastName.Text.Trim() + " [" + sqlvoter.ContactId.Data.ToString() + "]";
            voterprint.party = sqlvoter.Party.Text.Trim();

            // Age - used for interested youth
            if (sqlvoter.BirthDate.NullValue) {
                voterprint.BirthDateMissing = true;
                voterprint.age = "";
            }
            else {
                voterprint.birthdate = sqlvoter.BirthDate.Data;
                // The age uses the year difference only, ignoring month and day. For example,
                // someone born in December 2000 shows 24 throughout 2024, even before their
                // birthday.
                int intAge = intYearToday - voterprint.birthdate.Year;
                voterprint.age = intAge.ToString();
            }

            voterprint.Regdate = sqlvoter.RegistrationDate.Data;
            voterprint.phoneNumber = sqlvoter.PhoneHome.Text.Trim();
            // This produces a value like "75%", built from the raw percent data.
            voterprint.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";
            voterprint.emailPrimary = sqlvoter.EmailAddress.Text;
            voterprint.emailAlt = sqlvoter.AltEmailAddress.Text;

            return voterprint;
        }

        //
        // Run
        //
        public bool Run() {
            // The font is set before any measuring or adding of print objects, because
            // MeasureString uses PrintFont.
            PrintFont = PrintFont_Arial8;
            TrlCore_StreetGroup streetgroup;
            TrlCore_HouseholdGroup householdgroup;
            bool boolCancel = GetVoterData();
            if (boolCancel) return true;
            DefineHeader();
            // Each entry in StreetGroupArray is a TrlCore_StreetGroup holding households, and each
            // household holds voter DataRows. Its Count sets how many steps the progress bar has.
            StreetGroupArray = sqlvoter.Household_GetStreetGroups(WalkOrderType, true);

            //Generate progress bar
            ExtDesk_Compact_Progress progress = new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
            progress.Launch();
            progress.SetText("Preparing Walk List...");
            int intNumber;

            try {
                for (intNumber = 0; intNumber < StreetGroupArray.Count; intNumber++) {
                    //handle processing progress bar
                    progress.Step();
                    // intNumber is counted before the current street is processed. The text
                    // therefore shows "0 of N" for the first street.
                    progress.SetText(intNumber.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");
                    // Cancelling from the progress bar stops adding streets. Run still returns
                    // false, so a preview of the streets already added is shown.
                    if (progress.Cancel) {
                        break;
                    }

                    streetgroup = (TrlCore_StreetGroup)StreetGroupArray[intNumber];

                    if (WalkOrderType == 46673) {
                        if (intNumber == 0) {
                            householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[0];
                            // The side tracker starts from the first household of the first
                            // street, so no page break goes in before the first household printed.
                            // If that street had no households, indexing [0] would throw.
                            BreakPagefor2PersonWalkLast = householdgroup.OddHouseNumber;
                        }
                    }

                    Run_PrintStreet(streetgroup, intNumber, StreetGroupArray.Count);
                }

            }
            finally {
                progress.Close();
            }

            return false;
        }

        //
        // PrintStreet 
        //
        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount) {
            bool flgHouse = true;
            TrlCore_HouseholdGroup householdgroup;
            TrlDesk_PrintObj_CustomWalkList printobj;

            for (int intPosition = 0; intPosition < streetgroup.Households.Count; intPosition++) {
                householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[intPosition];

                if (WalkOrderType == 46673) {
                    // When WalkOrderType is 46673, a page break goes in each time the house-number
                    // side (odd or even) changes from the previous household. Without the break,
                    // the two sides of a street would run together on one page.
                    if (householdgroup.OddHouseNumber != BreakPagefor2PersonWalkLast) {
                        BreakPagefor2PersonWalkLast = householdgroup.OddHouseNumber;
                        printobj = new TrlDesk_PrintObj_CustomWalkList(context);
                        printobj.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
                        // With "pagebreakodd", the next section starts on an odd page, which is
                        // useful for duplex printing.
                        if (StartStreetOnOddPage) printobj.bodystyle = "pagebreakodd";
                        else printobj.bodystyle = "pagebreak";

                        printobj.flgPrintGridlines = PrintGridLines;
                        AddPrintObjects(printobj);
                        // Once a side-change break has been added for this street, the
                        // street-change break at the end is skipped. This keeps two breaks from
                        // landing back to back. The flag stays false for the rest of the street,
                        // even after later side changes.
                        flgHouse = false;
                    }
                }

                Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
            }

            if (flgHouse) {
                //Generate a page break. 
                if (BreakPageOnStreetChange) {
                    // No break goes in after the last street, so the document does not end on a
                    // blank page. For example, with 5 streets only the streets at indexes 0
                    // through 3 add a break.
                    if (intNumber + 1 < intCount) {
                        printobj = new TrlDesk_PrintObj_CustomWalkList(context);
                        printobj.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
                        if (StartStreetOnOddPage) printobj.bodystyle = "pagebreakodd";
                        else printobj.bodystyle = "pagebreak";

                        printobj.flgPrintGridlines = PrintGridLines;
                        AddPrintObjects(printobj);
                    }
                }
            }
        }

        //
        // PrintHousehold
        //
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup) {
            TrlDesk_PrintObj_CustomWalkList printobj;
            TrlCore_Cache_Voter_List_Print printvoterobj;
            DataRow dr;
            string strAddress;
            strAddress = "";
            int intPosition;
            if (SkipHouseholdWhenPhoneNumbersMissing) {
                int intphonenumbercount;
                intphonenumbercount = 0;
                for (intPosition = 0; intPosition < householdgroup.Voters.Count; intPosition++) {
                    dr = (DataRow)householdgroup.Voters[intPosition];
                    sqlvoter.GetData(dr);
                    // GetData loads the row into sqlvoter, and PhoneHome is read from there. The
                    // later GetData calls reload each row before any voter is printed, so this
                    // loop leaves no stale state behind.
                    if (sqlvoter.PhoneHome.Text != "") {
                        ++intphonenumbercount;
                        break;
                    }
                }
                // The household is skipped only when every voter in it has an empty PhoneHome. One
                // voter with a phone is enough to print the whole household, so the loop stops at
                // the first match.
                if (intphonenumbercount == 0) return;
            }

            // Only the first voter's row supplies the household address line. The other voters in
            // the household are printed without an address.
            dr = (DataRow)householdgroup.Voters[0];
            sqlvoter.GetData(dr);
            printobj = new TrlDesk_PrintObj_CustomWalkList(context);

            printobj.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
            printobj.bodystyle = "bodySimple5";

            printobj.flgPrintGridlines = PrintGridLines;
            // Only the first object in each household gets the explicit normal and bold fonts. The
            // rows for the other voters rely on the object's own default fonts.
            printobj.FontNormal = PrintFont_Arial8;
            printobj.FontBold = PrintFont_Arial8Bold;
            printobj.ColumnCount = 4;
            printobj.ColumnWidth = 187;
            strAddress = sqlvoter.sqladdressHome.Street.Text.Trim();
            if (sqlvoter.sqladdressHome.Street2.Text != "") strAddress = strAddress + ", " + sqlvoter.sqladdressHome.Street2.Text;
            strAddress = strAddress + ", " + sqlvoter.sqladdressHome.City.Text + ", " + sqlvoter.sqladdressHome.State.Text + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();
            // The precinct code and name come from the street group, not the voter row. Their
            // labels are taken from the context's global labels.
            strAddress = strAddress + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", " + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";
            printobj.strAddress = strAddress.Trim();

            printvoterobj = PrintVoter();
            printobj.VoterArry.Add(printvoterobj);

            AddPrintObjects(printobj);

            // The loop starts at 1 because voter 0 was already added with the address. Each later
            // voter becomes its own print object with strAddress set to null, which keeps the
            // address from printing again.
            for (intPosition = 1; intPosition < householdgroup.Voters.Count; intPosition++) {
                dr = (DataRow)householdgroup.Voters[intPosition];
                sqlvoter.GetData(dr);
                printvoterobj = PrintVoter();
                printobj = new TrlDesk_PrintObj_CustomWalkList(context);
                printobj.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
                printobj.bodystyle = "bodySimple5";
                printobj.flgPrintGridlines = PrintGridLines;
                printobj.ColumnCount = 4;
                printobj.ColumnWidth = 187;
                printobj.strAddress = null;
                printobj.VoterArry.Add(printvoterobj);
                AddPrintObjects(printobj);
            }
        }

        #endregion
    }
}
