/*
 * Prints a landscape walk list of a voter list's voters, grouped by street and household, with
 * five yes/no columns for attributes chosen in a dialog. Launch is wired as an event handler on
 * the voter list. It runs the attribute dialog and then the options dialog, copies their choices
 * into the public fields, calls Run, and hands the document to a print preview unless Run reports
 * a cancel. Run picks the font and has GetVoterData add five derived count columns to the shared
 * sqlvoter table and load the data. It then adds the header, walks the street groups and
 * households, and adds one print object per voter. Each voter row is loaded into sqlvoter with
 * GetData before PrintVoter reads its fields, so those calls must stay in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_WalkList_WideAttribute5Check : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Starts true, but Launch always overwrites it from the options dialog; when true,
        /// Run_PrintStreet adds a page break after every street except the last.
        /// </summary>
        public bool BreakPageOnStreetChange = true;
        public bool OddEvenOrder;
        public bool PrintGridLines;
        /// <summary>
        /// When true, a household with no voter whose PhoneHome text is non-empty is left out
        /// entirely.
        /// </summary>
        public bool SkipHouseholdWhenPhoneNumbersMissing;
        /// <summary>
        /// Only matters when BreakPageOnStreetChange is true; it picks the "pagebreakodd" style
        /// instead of "pagebreak" for the break object.
        /// </summary>
        public bool StartStreetOnOddPage;

        /// <summary>
        /// Holds the id returned by the font-size control; Run and Run_PrintStreet_PrintHousehold
        /// map 46365 to 10pt and 46366 to 12pt, and anything else, including this 0 default, to
        /// 8pt.
        /// </summary>
        public int FontSize = 0;

        /// <summary>
        /// Entries are ExtCore_Tuple values whose Int1 is an attribute id, and positions 0 to 4
        /// feed BoolForWalkList01 to 05. It must be set before GetVoterData, because
        /// CreateDerivationforAttribute reads its Count.
        /// </summary>
        public ExtCore_ArrayList arrayListAttributesChecked;
        /// <summary>
        /// Filled by Run from sqlvoter's street grouping; each entry is a TrlCore_StreetGroup.
        /// </summary>
        private ExtCore_ArrayList StreetGroupArray;
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItem4String;
        public string PrintItem5String;
        public string PrintItem6String;

        /// <summary>
        /// Launch assigns the voter list's own table object, so the BoolForWalkList columns made
        /// here can already be set from an earlier run on the same list.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        //=================================================================

        public TrlDesk_PrintDoc_WalkList_WideAttribute5Check(TrlCore_Context context) : base(context)
        {
            ReportId = 53244;
            ReportPreferenceVersion = 1;

            ProcessPreferences();
        }


        /// <summary>
        /// Returns SQL text for one derived column: a subquery counting TB043304 rows whose
        /// CL043305 equals the attribute id and whose CL043307 equals CL005500, with column names
        /// resolved through ExtCore_SqlTable.GetName. If fewer than intItem + 1 attributes were
        /// checked, it returns "(0)"; with three attributes checked, items 3 and 4 always count
        /// zero and print as unchecked.
        /// </summary>
        public string CreateDerivationforAttribute(int intItem)
        {
            Console.WriteLine("attribute count=" + arrayListAttributesChecked.Count.ToString());
            if (arrayListAttributesChecked.Count > intItem)
            {
                // The cast expects every entry to be an ExtCore_Tuple; Int1 is placed into the SQL
                // text as an integer literal.
                ExtCore_Tuple tuple = (ExtCore_Tuple) arrayListAttributesChecked[intItem];
                int intAttribute = tuple.Int1;
                string stringReport =
                        "( SELECT COUNT (*) FROM TB043304 WHERE " +
                        ExtCore_SqlTable.GetName(context, "CL043305") + " = " + intAttribute + " AND " +
                        ExtCore_SqlTable.GetName(context, "CL043307") + " = " +
                        ExtCore_SqlTable.GetName(context, "CL005500") + " )";

                return stringReport;
               
            }

            else
                return "(0)";
        }

        //=================================

        public void DefineHeader()
        {
            // The header object is built from the six caption strings and the gridline flag. Run
            // calls this after the data load and before adding any street or household object.
            TrlDesk_PrintObj_WalkingList_Wide printObj = new TrlDesk_PrintObj_WalkingList_Wide(context)
                {
                    bodystyle = "staticheadersimple5",
                    flgPrintGridlines = PrintGridLines,
                    TextItem1 = PrintItem1String,
                    TextItem2 = PrintItem2String,
                    TextItem3 = PrintItem3String,
                    TextItem4 = PrintItem4String,
                    TextItem5 = PrintItem5String,
                    TextItem6 = PrintItem6String
                };


            AddPrintObjects(printObj);
        }

        // ===========================

        public bool GetVoterData()
        {

            // Only BoolForWalkList01 is tested because the five columns are created together here,
            // so a null first column means none exist yet on this table object.
            if ( sqlvoter.BoolForWalkList01 == null)
            {
                // Each column gets the derivation for its position, so column 01 counts attribute
                // 0 and column 05 counts attribute 4.
                sqlvoter.BoolForWalkList01 =
                     sqlvoter.CreateDescInteger_TemporaryUse( 46347,
                     "CL046347",
                     "BoolForWalkList01",
                      CreateDerivationforAttribute(0));
                sqlvoter.BoolForWalkList02 =
                     sqlvoter.CreateDescInteger_TemporaryUse( 46348,
                     "CL046348",
                     "BoolForWalkList02",
                      CreateDerivationforAttribute(1));
                sqlvoter.BoolForWalkList03 =
                     sqlvoter.CreateDescInteger_TemporaryUse( 46349,
                     "CL046349",
                     "BoolForWalkList03",
                     CreateDerivationforAttribute(2));
                sqlvoter.BoolForWalkList04 =
                     sqlvoter.CreateDescInteger_TemporaryUse( 46350,
                     "CL046350",
                     "BoolForWalkList04",
                     CreateDerivationforAttribute(3));
                sqlvoter.BoolForWalkList05 =
                     sqlvoter.CreateDescInteger_TemporaryUse( 46351,
                     "CL046351",
                     "BoolForWalkList05",
                     CreateDerivationforAttribute(4));


            }
            else
            {
                // The columns already exist from an earlier run. Each is passed the derivation for
                // the current checked list, so a column whose derivation differs from the new one
                // is deselected.
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList01, CreateDerivationforAttribute(0));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList02, CreateDerivationforAttribute(1));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList03, CreateDerivationforAttribute(2));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList04, CreateDerivationforAttribute(3));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList05, CreateDerivationforAttribute(4));
            }
            // Every EnsureSelected call must sit between EnsureDataPresentOpen and
            // EnsureDataPresentClose. The five BoolForWalkList columns are selected here because
            // PrintVoter reads all five.
            sqlvoter.EnsureDataPresentOpen();
            // Adds the name, address, party, date, phone, vote-history and notes columns that the
            // household address line and PrintVoter read.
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

            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList01);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList02);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList03);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList04);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList05);

            sqlvoter.EnsureDataPresentClose();
            // Returns true when the data load was cancelled; Run passes that straight up and
            // Launch then skips the preview.
            if (sqlvoter.EnsureDataPresentCancelled)

                return true;

            sqlvoter.EnsureViewPresent();

            return false;
        }

        /// <summary>
        /// Selects the columns read by PrintVoter and by the address line built in
        /// Run_PrintStreet_PrintHousehold; it must be called inside the open/close pair in
        /// GetVoterData.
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
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);

            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);

            sqlvoter.EnsureSelected(sqlvoter.Notes);
        }

        //=======================
        public static void Launch(object sender, EventArgs eventargs)
        {
            // sender must be a TrlDesk_List_Voter: it supplies the context here and is cast below
            // for its form container and sqlvoter.
            TrlCore_Context context = (TrlCore_Context)(object)sender.GetContext();

            TrlDesk_PrintDoc_WalkList_WideAttribute5Check printer = new TrlDesk_PrintDoc_WalkList_WideAttribute5Check(context);
            printer.IsReport = true;
            printer.isStaticHeader = true;

            TrlDesk_List_Voter list = (TrlDesk_List_Voter)sender;

            printer.frmParent = list.formContainer;

            printer.sqlvoter = list.sqlvoter;

            // The attribute dialog runs first; its five StrName values label the options dialog,
            // and its checked list drives the five derived columns.
            TrlDesk_Compact_Print_Attribute5Checked attributeDialog = new TrlDesk_Compact_Print_Attribute5Checked(context, printer.frmParent);
            attributeDialog.LaunchAsModalDialog();
            try
            {
                // Cancelling either dialog returns before Run, and the finally blocks still free
                // both dialogs.
                if (attributeDialog.DialogResult == DialogResult.Cancel)
                    return;

                TrlDesk_Compact_Print_WalkingList_Attribute5 options = new TrlDesk_Compact_Print_WalkingList_Attribute5(context, printer.frmParent,
                    attributeDialog.StrName1, 
                    attributeDialog.StrName2, 
                    attributeDialog.StrName3,
                    attributeDialog.StrName4,
                    attributeDialog.StrName5);
                // Set before the options dialog opens; the same flag decides below whether
                // FontSize is read from ctlFontSize, otherwise FontSize stays 0 and Run uses 8pt.
                options.FlgFontOpt = true;
                options.LaunchAsModalDialog();
                try
                {
                    if (options.DialogResult == DialogResult.Cancel)
                        return;

                    printer.Title = options.ctlTitle.Text;

                    printer.OddEvenOrder = options.ctlOddEvenOrder.Checked;
                    printer.BreakPageOnStreetChange = options.ctlNewPageOnStreetChange.Checked;
                    // The list is read during Run, which completes before FreeResources runs on
                    // the attribute dialog.
                    printer.arrayListAttributesChecked = attributeDialog.ArrayListAttributesChecked;
                    printer.StartStreetOnOddPage = options.ctlStartStreetOnOddPage.Checked;
                    printer.SkipHouseholdWhenPhoneNumbersMissing = options.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                    printer.PrintGridLines = options.ctlPrintGridLines.Checked;
                    printer.PrintItem1String = options.ctlPrintItem1.Text;
                    printer.PrintItem2String = options.ctlPrintItem2.Text;
                    printer.PrintItem3String = options.ctlPrintItem3.Text;
                    printer.PrintItem4String = options.ctlPrintItem4.Text;
                    printer.PrintItem5String = options.ctlPrintItem5.Text;
                    printer.PrintItem6String = options.ctlPrintItem6.Text;

                    // Landscape is set before Run adds any print objects.
                    printer.DefaultPageSettings.Landscape = true;

                    if (options.FlgFontOpt)
                        printer.FontSize = options.ctlFontSize.GetId();

                    // Run returns true only when the data load was cancelled, and then nothing is
                    // previewed. A cancel from the progress dialog still returns false, so the
                    // preview shows the streets done so far.
                    if (printer.Run())
                        return;
                }
                finally
                {
                    // Frees the options dialog before the outer finally frees the attribute
                    // dialog, on every exit path including the cancel returns.
                    options.FreeResources();
                }
            }
            finally
            {
                attributeDialog.FreeResources();
            }

            // Reached only when both dialogs were accepted and the data load was not cancelled;
            // the preview control is given this document to render.
            ExtDesk_Card_PrintPreview preview =
              new ExtDesk_Card_PrintPreview(context, printer.frmParent, "");
            preview.ctlPrintPreview.Document = printer;
            printer.frmParent.CallDialogDepending(preview);


        }

        /// <summary>
        /// Returns the width of strText in PrintFont, measured on the parent form's Graphics and
        /// rounded by Convert.ToInt32, which rounds halves to even: 10.5 gives 10 and 11.5 gives
        /// 12.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics grphx = frmParent.CreateGraphics();

            SizeF T = grphx.MeasureString((string)strText, PrintFont);

            int w = Convert.ToInt32(T.Width);

            return w;
        }

        //=========================================

        public TrlCore_Cache_Voter_List_Print PrintVoter()
        {

            // Builds one voter's entry from whatever row GetData last loaded into sqlvoter, so
            // callers must load the row first.
            TrlCore_Cache_Voter_List_Print printObj = new TrlCore_Cache_Voter_List_Print(context);

            // First and last names are trimmed but the middle name is not, so an empty middle name
            // leaves two spaces, as in "A  B [12]".
            printObj.name = sqlvoter.FirstName.Text.Trim() + " " 	+ sqlvoter.MiddleName.Text + " " + 
                sqlvoter.LastName.Text.Trim() + " [" + sqlvoter.ContactId.Data + "]";

            printObj.party = sqlvoter.Party.Text.Trim();

            // A null birth date sets the missing flag and an empty age, and birthdate is not
            // assigned.
            if (sqlvoter.BirthDate.NullValue)
            {
                printObj.BirthDateMissing = true;
                printObj.age = "";
            }
            else
            {
                printObj.birthdate = sqlvoter.BirthDate.Data;
                DateTime dt = DateTime.Now;
                    int int_currentYear = dt.Year;
                    int voterYear = printObj.birthdate.Year;
                    // Age is current year minus birth year; month and day are not used.
                    int intAge = int_currentYear - voterYear;
                printObj.age = intAge.ToString();
            }

            printObj.Regdate = sqlvoter.RegistrationDate.Data;

            printObj.phoneNumber = sqlvoter.PhoneHome.Text.Trim();

            // Appends a percent sign to the value, so 75 prints as "75%".
            printObj.votepercent = sqlvoter.VoteHistoryPercent.Data + "%";

            printObj.emailPrimary = sqlvoter.EmailAddress.Text;
            printObj.emailAlt = sqlvoter.AltEmailAddress.Text;

            // A derived count above zero marks the attribute as present. Zero, including the "(0)"
            // columns for unchecked positions, leaves the flag as the constructor left it.
            if (sqlvoter.BoolForWalkList01.Data >0 ) 
                printObj.bool01 = true;

            if (sqlvoter.BoolForWalkList02.Data > 0)
                printObj.bool02 = true;

            if (sqlvoter.BoolForWalkList03.Data > 0)
                printObj.bool03 = true;

            if (sqlvoter.BoolForWalkList04.Data > 0)
                printObj.bool04 = true;

            if (sqlvoter.BoolForWalkList05.Data > 0)
                printObj.bool05 = true;

            return printObj;
        }

        //=============================================

        public bool Run()
        {

            // Sets the document font for the whole run from FontSize;
            // Run_PrintStreet_PrintHousehold repeats the same mapping for each household's first
            // print object.
            switch (FontSize)
            {
                case 46365:  // tiny - 10pt
                    PrintFont = PrintFont_Arial10;
                    break;
                case 46366: // normal  12pt
                    PrintFont = PrintFont_Arial12;
                    break;
                default:  // small - 8pt
                    PrintFont = PrintFont_Arial8;
                    break;
            }

            // True means the load was cancelled, and then no header or street objects are added.
            bool boolCancel = GetVoterData();
            if (boolCancel)
                return true;

            DefineHeader();

            // Groups households by street; each group carries its households and the precinct code
            // and name printed on each address line.
            StreetGroupArray = sqlvoter.Household_GetStreetGroups(OddEvenOrder, true);


            TrlCore_StreetGroup streetgroup;


            // The progress maximum is the street count, and each loop pass steps once before its
            // street is printed.
            ExtDesk_Compact_Progress progress =
                new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
             progress.Launch();
             progress.SetText("Preparing Walk List...");
          
            try
            {

                for (int i = 0; i < StreetGroupArray.Count; i++)
                {
                    progress.Step();
                    // The counter shows the streets finished before this one, so the first pass
                    // reads "0 of N".
                    progress.SetText(i + " of " + StreetGroupArray.Count + " streets processed.");
                    // A cancel stops adding streets but keeps what was already added.
                    if (progress.Cancel)
                    {
                        break;
                    }

                    streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];

                    Run_PrintStreet(streetgroup, i, StreetGroupArray.Count);
                }
            }
            finally
            {
                // Closes the progress dialog even if printing a street throws.
                progress.Close();
            }
           

            return false;
        }

        //=============

        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
        { 

            TrlCore_HouseholdGroup householdgroup;
            // Households print in the order stored in the street group; intNumber and intCount
            // only decide the trailing page break.
            for (int i = 0; i < streetgroup.Households.Count; i++)
            {
                householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[i];

                Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
            }

            //=======================================================

            if (BreakPageOnStreetChange && (intNumber + 1) < intCount)
            {
                // No break is added after the last street (intNumber + 1 == intCount), so with
                // three streets, breaks follow streets 0 and 1 only.
                TrlDesk_PrintObj_WalkingList_Wide printObjAveryPageBreak = 
                    new TrlDesk_PrintObj_WalkingList_Wide(context);

                if ( StartStreetOnOddPage)
                    printObjAveryPageBreak.bodystyle = "pagebreakodd";
                else
                    printObjAveryPageBreak.bodystyle = "pagebreak";
                printObjAveryPageBreak.flgPrintGridlines = PrintGridLines;

                AddPrintObjects(printObjAveryPageBreak);

          
            }
          

       } //end of PrintStreet

        //==============

        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
        {

            TrlDesk_PrintObj_WalkingList_Wide printObj;

            System.Data.DataRow row;

            string stringAddress = "";


            // Ignore household if no phone numbers are present in the household
            if(SkipHouseholdWhenPhoneNumbersMissing)
            {
                // Loads each voter row in turn and stops at the first with non-empty PhoneHome
                // text. counter is then 1; otherwise it stays 0 and the household adds nothing.
                int counter = 0;
                for (int i = 0; i < householdgroup.Voters.Count; i++)
                {
                    row = (System.Data.DataRow)householdgroup.Voters[i];
                    sqlvoter.GetData(row);
                    if(sqlvoter.PhoneHome.Text != "")
                    {
                        counter++;
                        break;
                    }
                }

                if (counter == 0)
                    return; // get out
            }

            // Reloads the first voter even after the phone check, because that loop may have left
            // sqlvoter on a later row. The household needs at least one voter here.
            row = (System.Data.DataRow)householdgroup.Voters[0];
            sqlvoter.GetData(row);

            // The first voter's object carries the household address and the explicit fonts; later
            // voters get their own objects without them.
            printObj = new TrlDesk_PrintObj_WalkingList_Wide(context)
            {
                bodystyle = "bodyAttribute5",
                flgPrintGridlines = PrintGridLines
            };

            switch (FontSize)
            {
                case 46365: // tiny - 10pt
                    printObj.FontNormal = PrintFont_Arial10;
                    printObj.FontBold = PrintFont_Arial10Bold;
                    break;
                case 46366: // normal - 12pt
                    printObj.FontNormal = PrintFont_Arial12;
                    printObj.FontBold = PrintFont_Arial12Bold;
                    break;
                default: // small - 8pt
                    printObj.FontNormal = PrintFont_Arial8;
                    printObj.FontBold = PrintFont_Arial8Bold;
                    break;
            }

            // Four columns of 187 each are set on every voter object in the household.
            printObj.ColumnCount = 4;
            printObj.ColumnWidth = 187;

            // The line is street, optional Street2, city, state and zip, then the precinct in
            // brackets, giving "S, C, ST  Z  [code label=P, name label=N]" when Street2 is empty.
            stringAddress = sqlvoter.sqladdressHome.Street.Text.Trim();

            if (sqlvoter.sqladdressHome.Street2.Text != "")
                stringAddress = stringAddress + ", " + sqlvoter.sqladdressHome.Street2.Text;

            stringAddress = stringAddress
                + ", " + sqlvoter.sqladdressHome.City.Text
                + ", " + sqlvoter.sqladdressHome.State.Text
                + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();

               // The precinct code and name come from the street group, not the voter row, and
               // their captions come from the global labels.
               stringAddress = stringAddress
               + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", "
                    + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName  + "]";

            printObj.strAddress = stringAddress.Trim();

            // PrintVoter must follow the GetData for Voters[0] above, because it reads sqlvoter's
            // current row.
            TrlCore_Cache_Voter_List_Print printObject = PrintVoter();

            printObj.VoterArry.Add(printObject);

            AddPrintObjects(printObj);

            // Starts at 1 because the first voter was already added with the address.
            for (int i = 1; i < householdgroup.Voters.Count; i++)
            {
                row = (System.Data.DataRow)householdgroup.Voters[i];
                sqlvoter.GetData(row);

                printObject = PrintVoter();

                printObj = new TrlDesk_PrintObj_WalkingList_Wide(context)
                {
                    bodystyle = "bodyAttribute5",
                    flgPrintGridlines = PrintGridLines
                };

                printObj.ColumnCount = 4;
                printObj.ColumnWidth = 187;

          
                // A null address marks a continuation row of the same household; fonts are not set
                // on these objects.
                printObj.strAddress = null;

                printObj.VoterArry.Add(printObject);

                AddPrintObjects(printObj);
            }
        } //end of PrintHousehold


    }
    
}
