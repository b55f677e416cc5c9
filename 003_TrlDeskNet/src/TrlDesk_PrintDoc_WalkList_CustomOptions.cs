/*
 * Builds a printable walk list of voters grouped by street and household, using options the user
 * picks in a modal dialog. Launch copies the dialog's choices into a new document. Run then loads
 * the voter query, adds a static header object, and walks each street group: Run_PrintStreet adds
 * page-break objects and Run_PrintStreet_PrintHousehold adds one print object per voter. Each
 * voter row is loaded into the shared sqlvoter table object with GetData before PrintVoter reads
 * its fields into a cache record, so those two calls must stay in that order. Column widths, fonts
 * and labels are copied onto each print object by Run_Size and a FontSize switch, and the finished
 * document opens in a print preview card unless the data load was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using System.Data;
using System.Drawing.Printing;
using FecDisclosure;

namespace TrlDeskNet
{

    /// <summary>
    /// Print document for the custom-options walk list. Its public fields hold the dialog choices
    /// and are read by the Run methods, so they must be filled before Run is called.
    /// </summary>
    public class TrlDesk_PrintDoc_WalkList_CustomOptions : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Hides the inherited context member and returns base.context typed as TrlCore_Context, so
        /// members such as globalLabel are reachable without a cast.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }

        public TrlDesk_PrintDoc_WalkList_CustomOptions(TrlCore_Context context) : base(context)
        {
            // The report id and preference version are assigned before ProcessPreferences runs, so
            // that call already sees this report's values.
            this.ReportId = 53231;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }
        /// <summary>
        /// Holds the OddHouseNumber of the household last compared when WalkOrderType is 46673. Run
        /// seeds it from the first household of the first street, and Run_PrintStreet compares each
        /// household against it to place page-break objects, carrying the value from one street to
        /// the next.
        /// </summary>
        public bool BreakPagefor2PersonWalkLast = false;
        /// <summary>
        /// Launch overwrites this default with the dialog checkbox. When true, Run_PrintStreet adds
        /// a break after every street except the last, unless a parity break was already added
        /// inside that street.
        /// </summary>
        public bool BreakPageOnStreetChange = true;

        /// <summary>
        /// Returns the SQL expression for one derived attribute column. For the ids 9901 to 9905 it
        /// is the constant 0, so the matching flag in PrintVoter stays false. Any other id yields a
        /// correlated COUNT subquery, and PrintVoter treats a count above zero as true.
        /// </summary>
        public string CreateDerivationforAttribute(int intItem)
        {
            string derivation = "";
            switch (intItem)
            {
                case 9901:
                case 9902:
                case 9903:
                case 9904:
                case 9905:
                    derivation = "0";
                    break;
                default:
                    // Column names are resolved through ExtCore_SqlTable.GetName against the
                    // context. The item id is an int written with ToString, so it adds only digits
                    // and an optional minus sign. For id 123 the filter reads '<resolved CL043305>
                    // = 123 AND <resolved CL043307> = <resolved CL005500>'.
                    derivation = "( SELECT COUNT (*) FROM TB043304 WHERE " + ExtCore_SqlTable.GetName(context, "CL043305") + " = " + intItem.ToString() + " AND " + ExtCore_SqlTable.GetName(context, "CL043307") + " = " + ExtCore_SqlTable.GetName(context, "CL005500") + " )";
                    break;
            }
            return derivation;
        }

        /// <summary>
        /// Adds the header print object. Run calls it once, before any household objects are added,
        /// so the header comes first in the print object list. Unlike the body objects, the header
        /// also receives the user field labels and the item captions through Run_Label.
        /// </summary>
        public void DefineHeader()
        {
            TrlDesk_PrintObj_CustomWalkList customwalklistobj = new TrlDesk_PrintObj_CustomWalkList(context);
            customwalklistobj.bodystyle = "staticheaderCustomOptions";
            customwalklistobj.flgPrintGridlines = this.PrintGridLines;
            Run_Size(ref customwalklistobj);
            Run_Label(ref customwalklistobj);
            // FontSize holds the id chosen in the dialog. 46365 selects the Arial 10 pair, 46366
            // the Arial 12 pair, and any other value, including the field's initial 0, falls back
            // to Arial 8. The same switch is repeated for every print object built in this class,
            // so a new size has to be added to each copy.
            switch(FontSize)
            {
                case 46365:
                    customwalklistobj.FontNormal = this.PrintFont_Arial10;
                    customwalklistobj.FontBold = this.PrintFont_Arial10Bold;
                    break;
                case 46366:
                    customwalklistobj.FontNormal = this.PrintFont_Arial12;
                    customwalklistobj.FontBold = this.PrintFont_Arial12Bold;
                    break;
                default:
                    customwalklistobj.FontNormal = this.PrintFont_Arial8;
                    customwalklistobj.FontBold = this.PrintFont_Arial8Bold;
                    break;
            }
            this.AddPrintObjects(customwalklistobj);
        }

        /// <summary>
        /// Prepares the query on the shared sqlvoter. It returns true only when the user cancelled
        /// the data load; a false return means EnsureViewPresent has run and the data is ready for
        /// Household_GetStreetGroups.
        /// </summary>
        public bool GetVoterData()
        {
            // derive columns
            if (sqlvoter.BoolForWalkList01 == null)
            {
                // Only BoolForWalkList01 is tested, so all five derived columns are created
                // together the first time this sqlvoter instance is used. Launch hands over the
                // voter list's own sqlvoter, which is why a later print run from the same list
                // takes the else branch.
                sqlvoter.BoolForWalkList01 = sqlvoter.CreateDescInteger_TemporaryUse(46347, "CL046347", "BoolForWalkList01", CreateDerivationforAttribute(this.Print_ID_Item1));
                sqlvoter.BoolForWalkList02 = sqlvoter.CreateDescInteger_TemporaryUse(46348, "CL046348", "BoolForWalkList02", CreateDerivationforAttribute(this.Print_ID_Item2));
                sqlvoter.BoolForWalkList03 = sqlvoter.CreateDescInteger_TemporaryUse(46349, "CL046349", "BoolForWalkList03", CreateDerivationforAttribute(this.Print_ID_Item3));
                sqlvoter.BoolForWalkList04 = sqlvoter.CreateDescInteger_TemporaryUse(46350, "CL046350", "BoolForWalkList04", CreateDerivationforAttribute(this.Print_ID_Item4));
                sqlvoter.BoolForWalkList05 = sqlvoter.CreateDescInteger_TemporaryUse(46351, "CL046351", "BoolForWalkList05", CreateDerivationforAttribute(this.Print_ID_Item5));
            }
            else
            {
                // On later runs the existing columns are kept, and each is passed to
                // DeselectColumn_IfDerivationDifferent with the derivation built from the current
                // Print_ID_Item values, since the user may have picked other attributes this time.
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList01, CreateDerivationforAttribute(this.Print_ID_Item1));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList02, CreateDerivationforAttribute(this.Print_ID_Item2));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList03, CreateDerivationforAttribute(this.Print_ID_Item3));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList04, CreateDerivationforAttribute(this.Print_ID_Item4));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList05, CreateDerivationforAttribute(this.Print_ID_Item5));
            }
            // The EnsureSelected calls sit between EnsureDataPresentOpen and
            // EnsureDataPresentClose, and the cancel flag is read only after Close, so any new
            // selection belongs between these two calls.
            sqlvoter.EnsureDataPresentOpen();
            // GetVoterData_Select supplies the name, contact, address and user fields; the calls
            // after it add precinct, street parts, voter numbers, email and the five derived
            // flags. Some fields are requested in both places.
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
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureSelected(sqlvoter.AffidavitNumber);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList01);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList02);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList03);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList04);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList05);
            sqlvoter.EnsureDataPresentClose();
            // When the data load was cancelled, the method returns true before EnsureViewPresent,
            // and Run stops without adding any print objects.
            if (sqlvoter.EnsureDataPresentCancelled)
                return true;
            sqlvoter.EnsureViewPresent();
            return false;
        }


        /// <summary>
        /// Marks the columns read by PrintVoter and Run_PrintStreet_PrintHousehold. A field newly
        /// read from sqlvoter by either method is added here or in GetVoterData, next to the
        /// others.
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
            sqlvoter.EnsureSelected(sqlvoter.Title);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.Party);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);
            sqlvoter.EnsureSelected(sqlvoter.Notes);
            sqlvoter.EnsureSelected(sqlvoter.User001);
            sqlvoter.EnsureSelected(sqlvoter.User002);
            sqlvoter.EnsureSelected(sqlvoter.User003);
            sqlvoter.EnsureSelected(sqlvoter.User004);
            sqlvoter.EnsureSelected(sqlvoter.User005);
            sqlvoter.EnsureSelected(sqlvoter.User006);
            sqlvoter.EnsureSelected(sqlvoter.User007);
            sqlvoter.EnsureSelected(sqlvoter.User008);
            sqlvoter.EnsureSelected(sqlvoter.User009);
            sqlvoter.EnsureSelected(sqlvoter.User010);
            sqlvoter.EnsureSelected(sqlvoter.User011);
            sqlvoter.EnsureSelected(sqlvoter.User012);
            sqlvoter.EnsureSelected(sqlvoter.UserDate1);
            sqlvoter.EnsureSelected(sqlvoter.UserDate2);
            sqlvoter.EnsureSelected(sqlvoter.UserDate3);
            sqlvoter.EnsureSelected(sqlvoter.UserDecimal01);
            sqlvoter.EnsureSelected(sqlvoter.UserDecimal02);
            sqlvoter.EnsureSelected(sqlvoter.UserDecimal03);
        }


        /// <summary>
        /// Font id from the dialog, read by every FontSize switch; left at 0 it selects the Arial 8
        /// fonts.
        /// </summary>
        public int FontSize = 0;
        public bool NameIncludeMiddle;
        public bool NameIncludePrefix;
        public bool NameIncludeSuffix;
        public bool NameOrderFirstLast;
        public bool NameUseMiddleInitial;
        public bool PhoneIncludeBrackets;
        public bool PrintGridLines;
        /// <summary>
        /// When true, Run_PrintStreet_PrintHousehold drops any household in which no voter has
        /// non-empty home phone text.
        /// </summary>
        public bool SkipHouseholdWhenPhoneNumbersMissing;
        /// <summary>
        /// Chooses the 'pagebreakodd' body style instead of 'pagebreak' for every page-break object
        /// Run_PrintStreet adds.
        /// </summary>
        public bool StartStreetOnOddPage;
        public ExtCore_ArrayList arrayListAttributesChecked;

        /// <summary>
        /// Street groups for the current Run. Each element is a TrlCore_StreetGroup whose
        /// Households hold TrlCore_HouseholdGroup items, and those hold the voter DataRows.
        /// </summary>
        private ExtCore_ArrayList StreetGroupArray;
        /// <summary>
        /// Attribute ids chosen for the five item columns. CreateDerivationforAttribute turns each
        /// one into the derived column behind BoolForWalkList01 to 05.
        /// </summary>
        public int Print_ID_Item1;
        public int Print_ID_Item2;
        public int Print_ID_Item3;
        public int Print_ID_Item4;
        public int Print_ID_Item5;
        /// <summary>
        /// Column widths from the dialog, copied onto every print object by Run_Size.
        /// Print_Size_CommentNotes is filled from the sixth item's size control.
        /// </summary>
        public int Print_Size_AffidavitNumber;
        public int Print_Size_Age;
        public int Print_Size_CommentNotes;
        public int Print_Size_ID;
        public int Print_Size_Item1;
        public int Print_Size_Item2;
        public int Print_Size_Item3;
        public int Print_Size_Item4;
        public int Print_Size_Item5;
        public int Print_Size_Name;
        public int Print_Size_Party;
        public int Print_Size_Phone;
        public int Print_Size_RegDate;
        public int Print_Size_UserDate01;
        public int Print_Size_UserDate02;
        public int Print_Size_UserDate03;
        public int Print_Size_UserDecimal01;
        public int Print_Size_UserDecimal02;
        public int Print_Size_UserDecimal03;
        public int Print_Size_UserText01;
        public int Print_Size_UserText02;
        public int Print_Size_UserText03;
        public int Print_Size_UserText04;
        public int Print_Size_UserText05;
        public int Print_Size_UserText06;
        public int Print_Size_UserText07;
        public int Print_Size_UserText08;
        public int Print_Size_UserText09;
        public int Print_Size_UserText10;
        public int Print_Size_UserText11;
        public int Print_Size_UserText12;
        public int Print_Size_VoterNumber;
        /// <summary>
        /// Walk order id from the dialog, passed to Household_GetStreetGroups. The value 46673 also
        /// enables the page breaks between odd and even house numbers.
        /// </summary>
        public int WalkOrderType;
        /// <summary>
        /// Captions for the six item columns. They reach only the header object, through Run_Label.
        /// </summary>
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItem4String;
        public string PrintItem5String;
        public string PrintItem6String;
        /// <summary>
        /// The voter list's own table object, set by Launch. GetData loads one row at a time into
        /// its fields, and PrintVoter then reads them.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// Menu handler that expects sender to be a TrlDesk_List_Voter. It builds the document,
        /// shows the options dialog modally, copies every control value into the document, runs it,
        /// and opens the print preview.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            // Both the context and the list come from sender, so this handler works only when it
            // is raised by a voter list.
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_WalkList_CustomOptions printdocument =
                new TrlDesk_PrintDoc_WalkList_CustomOptions(context)
                {
                    IsReport = true,
                    isStaticHeader = true
                };
            TrlDesk_List_Voter listvoter = (TrlDesk_List_Voter)sender;
            printdocument.frmParent = listvoter.formContainer;
            // The document uses the same sqlvoter instance as the list, so columns derived in
            // GetVoterData remain on that object after this print run.
            printdocument.sqlvoter = listvoter.sqlvoter;
            TrlDesk_Compact_WalkingList_CustomOptions dialog = new TrlDesk_Compact_WalkingList_CustomOptions(context, printdocument.frmParent);
            dialog.LaunchAsModalDialog();
            // The finally block frees the dialog on every exit, including the cancel return and
            // the return taken when Run reports a cancelled data load.
            try
            {
                // A cancelled dialog leaves the document unused, and no preview is shown.
                if (dialog.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    return;
                printdocument.Title = dialog.ctlTitle.Text;
                printdocument.WalkOrderType = dialog.ctlPrintWalkOrder.GetId();
                printdocument.BreakPageOnStreetChange = dialog.ctlNewPageOnStreetChange.Checked;
                printdocument.StartStreetOnOddPage = dialog.ctlStartStreetOnOddPage.Checked;
                printdocument.SkipHouseholdWhenPhoneNumbersMissing = dialog.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                printdocument.PrintGridLines = dialog.ctlPrintGridLines.Checked;
                printdocument.PrintItem1String = dialog.ctlPrintItem1.Text;
                printdocument.PrintItem2String = dialog.ctlPrintItem2.Text;
                printdocument.PrintItem3String = dialog.ctlPrintItem3.Text;
                printdocument.PrintItem4String = dialog.ctlPrintItem4.Text;
                printdocument.PrintItem5String = dialog.ctlPrintItem5.Text;
                printdocument.PrintItem6String = dialog.ctlPrintItem6.Text;
                // The size controls' Data values are cast to int. The sixth item's size goes to
                // Print_Size_CommentNotes, since there is no Item6 size field.
                printdocument.Print_Size_Item1 = (int)dialog.ctlPrint_Size_Item1.Data;
                printdocument.Print_Size_Item2 = (int)dialog.ctlPrint_Size_Item2.Data;
                printdocument.Print_Size_Item3 = (int)dialog.ctlPrint_Size_Item3.Data;
                printdocument.Print_Size_Item4 = (int)dialog.ctlPrint_Size_Item4.Data;
                printdocument.Print_Size_Item5 = (int)dialog.ctlPrint_Size_Item5.Data;
                printdocument.Print_Size_CommentNotes = (int)dialog.ctlPrint_Size_Item6.Data;
                printdocument.Print_ID_Item1 = dialog.ctlSelectSourcePrintItem1.GetId();
                printdocument.Print_ID_Item2 = dialog.ctlSelectSourcePrintItem2.GetId();
                printdocument.Print_ID_Item3 = dialog.ctlSelectSourcePrintItem3.GetId();
                printdocument.Print_ID_Item4 = dialog.ctlSelectSourcePrintItem4.GetId();
                printdocument.Print_ID_Item5 = dialog.ctlSelectSourcePrintItem5.GetId();
                printdocument.NameOrderFirstLast = dialog.ctlNameOrderFirstLast.Checked;
                printdocument.NameIncludeMiddle = dialog.ctlNameIncludeMiddle.Checked;
                printdocument.NameUseMiddleInitial = dialog.ctlNameUseMiddleInitial.Checked;
                printdocument.NameIncludePrefix = dialog.ctlNameIncludePrefix.Checked;
                printdocument.NameIncludeSuffix = dialog.ctlNameIncludeSuffix.Checked;
                printdocument.PhoneIncludeBrackets = dialog.ctlPhoneIncludeBrackets.Checked;
                printdocument.Print_Size_Age = (int)dialog.ctlPrint_Size_Age.Data;
                printdocument.Print_Size_ID = (int)dialog.ctlPrint_Size_ID.Data;
                printdocument.Print_Size_Party = (int)dialog.ctlPrint_Size_Party.Data;
                printdocument.Print_Size_Phone = (int)dialog.ctlPrint_Size_Phone.Data;
                printdocument.Print_Size_RegDate = (int)dialog.ctlPrint_Size_RegDate.Data;
                printdocument.Print_Size_AffidavitNumber = (int)dialog.ctlPrint_Size_AffidavitNumber.Data;
                printdocument.Print_Size_VoterNumber = (int)dialog.ctlPrint_Size_VoterNumber.Data;
                printdocument.Print_Size_UserText01 = (int)dialog.ctlPrint_Size_UserText01.Data;
                printdocument.Print_Size_UserText02 = (int)dialog.ctlPrint_Size_UserText02.Data;
                printdocument.Print_Size_UserText03 = (int)dialog.ctlPrint_Size_UserText03.Data;
                printdocument.Print_Size_UserText04 = (int)dialog.ctlPrint_Size_UserText04.Data;
                printdocument.Print_Size_UserText05 = (int)dialog.ctlPrint_Size_UserText05.Data;
                printdocument.Print_Size_UserText06 = (int)dialog.ctlPrint_Size_UserText06.Data;
                printdocument.Print_Size_UserText07 = (int)dialog.ctlPrint_Size_UserText07.Data;
                printdocument.Print_Size_UserText08 = (int)dialog.ctlPrint_Size_UserText08.Data;
                printdocument.Print_Size_UserText09 = (int)dialog.ctlPrint_Size_UserText09.Data;
                printdocument.Print_Size_UserText10 = (int)dialog.ctlPrint_Size_UserText10.Data;
                printdocument.Print_Size_UserText11 = (int)dialog.ctlPrint_Size_UserText11.Data;
                printdocument.Print_Size_UserText12 = (int)dialog.ctlPrint_Size_UserText12.Data;
                printdocument.Print_Size_UserDate01 = (int)dialog.ctlPrint_Size_UserDate01.Data;
                printdocument.Print_Size_UserDate02 = (int)dialog.ctlPrint_Size_UserDate02.Data;
                printdocument.Print_Size_UserDate03 = (int)dialog.ctlPrint_Size_UserDate03.Data;
                printdocument.Print_Size_UserDecimal01 = (int)dialog.ctlPrint_Size_UserDecimal01.Data;
                printdocument.Print_Size_UserDecimal02 = (int)dialog.ctlPrint_Size_UserDecimal02.Data;
                printdocument.Print_Size_UserDecimal03 = (int)dialog.ctlPrint_Size_UserDecimal03.Data;
                printdocument.Print_Size_Name = (int)dialog.ctlPrint_Size_Name.Data;
                printdocument.FontSize = dialog.ctlFontSize.GetId();
                // Landscape is only switched on here, never off, so the page keeps its default
                // orientation unless the landscape option is checked.
                if (dialog.ctlPrintLayout_Landscape.Checked) printdocument.DefaultPageSettings.Landscape = true;
                // Run returns true when the data load was cancelled; the method then leaves before
                // any preview card is created.
                if (printdocument.Run())
                    return;
            }
            finally
            {
                dialog.FreeResources();
            }
            // Reached only when Run returned false. The document with its queued print objects
            // becomes the preview's document, and the card is shown through the parent form.
            ExtDesk_Card_PrintPreview card = new ExtDesk_Card_PrintPreview(context, printdocument.frmParent, "");
            card.ctlPrintPreview.Document = printdocument;

            if (dialog.ctlPrintLayout_Landscape.Checked) printdocument.DefaultPageSettings.Landscape = true;

            printdocument.frmParent.CallDialogDepending(card);
        }

        /// <summary>
        /// Returns the width of strText in the current PrintFont, measured with a Graphics object
        /// created from the parent form, so frmParent must be set. Convert.ToInt32 rounds a tie to
        /// the nearest even integer: a width of 12.5 gives 12 and 13.5 gives 14.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics defaultgraphics = frmParent.CreateGraphics();
            SizeF stringsize = defaultgraphics.MeasureString(strText, PrintFont);
            int intWidth = System.Convert.ToInt32(stringsize.Width);
            return intWidth;
        }

        /// <summary>
        /// Builds a print cache record from the row currently loaded in sqlvoter, so callers load
        /// that row with GetData first. The name follows the dialog's name options, and most text
        /// fields are trimmed.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print PrintVoter()
        {
            DateTime thisDay = System.DateTime.Now;
            int intCurrentYear = thisDay.Year;
            string voterfullname = "";
            TrlCore_Cache_Voter_List_Print cache_voter = new TrlCore_Cache_Voter_List_Print(context);
            // First-last order builds 'Title First Middle Last Suffix', each present part followed
            // by a space. A part whose trimmed text is empty is skipped, and the final Trim
            // removes the trailing space.
            if (this.NameOrderFirstLast)
            {
                if (this.NameIncludePrefix)
                {
                    if (sqlvoter.Title.Text.Trim() != "")
                        voterfullname = voterfullname + sqlvoter.Title.Text.Trim() + " ";
                }
                if (sqlvoter.FirstName.Text.Trim() != "")
                    voterfullname = voterfullname + sqlvoter.FirstName.Text.Trim() + " ";

                if (this.NameIncludeMiddle)
                {
                    if (sqlvoter.MiddleName.Text.Trim() != "")
                    {
                        if (this.NameUseMiddleInitial)
                            voterfullname = voterfullname + sqlvoter.MiddleName.Text.Substring(0, 1) + " ";
                        else
                            voterfullname = voterfullname + sqlvoter.MiddleName.Text.Trim() + " ";
                    }
                }
                if (sqlvoter.LastName.Text.Trim() != "")
                    voterfullname = voterfullname + sqlvoter.LastName.Text.Trim() + " ";
                if (this.NameIncludeSuffix)
                {
                    if (sqlvoter.Suffix.Text.Trim() != "")
                        voterfullname += sqlvoter.Suffix.Text.Trim();
                }
            }
            else
            {
                // Last-first order builds 'Last, Title First Middle Suffix'. The comma is added
                // only when a last name is present.
                if (sqlvoter.LastName.Text.Trim() != "")
                    voterfullname = voterfullname + sqlvoter.LastName.Text.Trim() + ", ";
                if (this.NameIncludePrefix)
                {
                    if (sqlvoter.Title.Text.Trim() != "")
                        voterfullname = voterfullname + sqlvoter.Title.Text.Trim() + " ";
                }
                if (sqlvoter.FirstName.Text.Trim() != "")
                    voterfullname = voterfullname + sqlvoter.FirstName.Text.Trim() + " ";

                if (this.NameIncludeMiddle)
                {
                    if (sqlvoter.MiddleName.Text.Trim() != "")
                    {
                        if (this.NameUseMiddleInitial)
                            voterfullname = voterfullname + sqlvoter.MiddleName.Text.Substring(0, 1) + " ";
                        else
                            voterfullname = voterfullname + sqlvoter.MiddleName.Text.Trim() + " ";
                    }
                }
                if (this.NameIncludeSuffix)
                {
                    if (sqlvoter.Suffix.Text.Trim() != "")
                        voterfullname += sqlvoter.Suffix.Text.Trim();
                }
                // When only the last name was added, the text equals the last name plus ', ' and
                // is cut back to the bare last name, so such a voter prints without a trailing
                // comma.
                if (voterfullname == (sqlvoter.LastName.Text.Trim() + ", "))
                    voterfullname = sqlvoter.LastName.Text.Trim();
            }
            voterfullname = voterfullname.Trim();

            cache_voter.name = voterfullname;
            cache_voter.party = sqlvoter.Party.Text.Trim();
            // The contact id is wrapped with a leading space and brackets, so id 42 becomes '
            // [42]'.
            cache_voter.voterid = " [" + sqlvoter.ContactId.Data.ToString() + "]";
            // A null birth date sets BirthDateMissing and an empty age. Otherwise the age is the
            // current year minus the birth year, whatever the month, so a birth year ten below the
            // current one gives '10'.
            if (sqlvoter.BirthDate.NullValue)
            {
                cache_voter.BirthDateMissing = true;
                cache_voter.age = "";
            }
            else
            {
                cache_voter.birthdate = sqlvoter.BirthDate.Data;
                int intAge = intCurrentYear - cache_voter.birthdate.Year;
                cache_voter.age = intAge.ToString();
            }
            cache_voter.Regdate = sqlvoter.RegistrationDate.Data;
            // With PhoneIncludeBrackets, the trimmed phone text is reformatted by
            // ExtCore_Phone.EditPhoneNumber; otherwise the trimmed text is kept as stored.
            if(this.PhoneIncludeBrackets)
                cache_voter.phoneNumber = ExtCore_Phone.EditPhoneNumber(sqlvoter.PhoneHome.Text.Trim());
            else
                cache_voter.phoneNumber = sqlvoter.PhoneHome.Text.Trim();

            // The vote history value gets a '%' appended, so 75 becomes '75%'.
            cache_voter.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";
            cache_voter.affidavitnumber = sqlvoter.AffidavitNumber.Text.Trim();
            cache_voter.voternumber = sqlvoter.VoterNumber.Text.Trim();
            cache_voter.UserText01 = sqlvoter.User001.Text.Trim();
            cache_voter.UserText02 = sqlvoter.User002.Text.Trim();
            cache_voter.UserText03 = sqlvoter.User003.Text.Trim();
            cache_voter.UserText04 = sqlvoter.User004.Text.Trim();
            cache_voter.UserText05 = sqlvoter.User005.Text.Trim();
            cache_voter.UserText06 = sqlvoter.User006.Text.Trim();
            cache_voter.UserText07 = sqlvoter.User007.Text.Trim();
            cache_voter.UserText08 = sqlvoter.User008.Text.Trim();
            cache_voter.UserText09 = sqlvoter.User009.Text.Trim();
            cache_voter.UserText10 = sqlvoter.User010.Text.Trim();
            cache_voter.UserText11 = sqlvoter.User011.Text.Trim();
            cache_voter.UserText12 = sqlvoter.User012.Text.Trim();
            // User dates are formatted as eight digits, year then month then day, with no
            // separators.
            cache_voter.UserDate01 = sqlvoter.UserDate1.Data.ToString("yyyyMMdd");
            cache_voter.UserDate02 = sqlvoter.UserDate2.Data.ToString("yyyyMMdd");
            cache_voter.UserDate03 = sqlvoter.UserDate3.Data.ToString("yyyyMMdd");
            cache_voter.UserDecimal01 = sqlvoter.UserDecimal01.Data.ToString();
            cache_voter.UserDecimal02 = sqlvoter.UserDecimal02.Data.ToString();
            cache_voter.UserDecimal03 = sqlvoter.UserDecimal03.Data.ToString();
            cache_voter.emailPrimary = sqlvoter.EmailAddress.Text;
            cache_voter.emailAlt = sqlvoter.AltEmailAddress.Text;
            // Each flag is set when its COUNT column is above zero. Flags whose item id was 9901
            // to 9905 are never set here, because their derivation is the constant 0.
            if (sqlvoter.BoolForWalkList01.Data > 0) cache_voter.bool01 = true;
            if (sqlvoter.BoolForWalkList02.Data > 0) cache_voter.bool02 = true;
            if (sqlvoter.BoolForWalkList03.Data > 0) cache_voter.bool03 = true;
            if (sqlvoter.BoolForWalkList04.Data > 0) cache_voter.bool04 = true;
            if (sqlvoter.BoolForWalkList05.Data > 0) cache_voter.bool05 = true;
            return cache_voter;
        }

        /// <summary>
        /// Produces the print objects for the whole walk list. It returns true only when the data
        /// load was cancelled. It also returns false when the user cancels the progress dialog, so
        /// Launch then previews whatever was added up to that point.
        /// </summary>
        public bool Run()
        {
            // PrintFont is the font MeasureString uses; the print objects take their fonts from
            // the FontSize switch instead.
            this.PrintFont = this.PrintFont_Arial8;
            bool empty = GetVoterData();
            if (empty) return true;

            DefineHeader();
            // The street groups are fetched after DefineHeader, so the header object comes before
            // all household objects.
            StreetGroupArray = sqlvoter.Household_GetStreetGroups(WalkOrderType, true);
            // The progress dialog is sized to the street count and is closed in the finally block,
            // even if printing a street throws.
            ExtDesk_Compact_Progress dialogprogress = new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
            dialogprogress.Launch();
            dialogprogress.SetText("Preparing Walk List...");
            try
            {
                for (int i = 0; i < StreetGroupArray.Count; i++)
                {
                    dialogprogress.Step();
                    // The counter text is set before the street is printed, so the first street
                    // shows '0 of N streets processed.'. A cancel request ends the loop before the
                    // current street is printed.
                    dialogprogress.SetText(i.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");
                    if (dialogprogress.Cancel)
                    {
                        break;
                    }
                    TrlCore_StreetGroup streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];
                    // For walk order 46673, the parity tracker is seeded from the first household
                    // of the first street, so that household does not trigger a page break itself.
                    if (this.WalkOrderType == 46673)
                    {
                        if (i == 0)
                        {
                            TrlCore_HouseholdGroup householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[0];
                            this.BreakPagefor2PersonWalkLast = householdgroup.OddHouseNumber;
                        }
                    }
                    Run_PrintStreet(streetgroup, i, StreetGroupArray.Count);
                }
            }
            finally
            {
                dialogprogress.Close();
            }
            return false;
        }

        /// <summary>
        /// Copies the user field labels from context.globalLabel and the six item captions onto the
        /// given object. In this class only the header object is passed here.
        /// </summary>
        public void Run_Label(ref TrlDesk_PrintObj_CustomWalkList printobjcustomwalklist)
        {
            printobjcustomwalklist.Label_UserDate01 = context.globalLabel.General_UserFieldDate1.Label;
            printobjcustomwalklist.Label_UserDate02 = context.globalLabel.General_UserFieldDate2.Label;
            printobjcustomwalklist.Label_UserDate03 = context.globalLabel.General_UserFieldDate3.Label;
            printobjcustomwalklist.Label_UserDecimal01 = context.globalLabel.General_UserDecimal01.Label;
            printobjcustomwalklist.Label_UserDecimal02 = context.globalLabel.General_UserDecimal02.Label;
            printobjcustomwalklist.Label_UserDecimal03 = context.globalLabel.General_UserDecimal03.Label;
            printobjcustomwalklist.Label_UserText01 = context.globalLabel.Voter_UserField01.Label;
            printobjcustomwalklist.Label_UserText02 = context.globalLabel.Voter_UserField02.Label;
            printobjcustomwalklist.Label_UserText03 = context.globalLabel.Voter_UserField03.Label;
            printobjcustomwalklist.Label_UserText04 = context.globalLabel.Voter_UserField04.Label;
            printobjcustomwalklist.Label_UserText05 = context.globalLabel.Voter_UserField05.Label;
            printobjcustomwalklist.Label_UserText06 = context.globalLabel.Voter_UserField06.Label;
            printobjcustomwalklist.Label_UserText07 = context.globalLabel.Voter_UserField07.Label;
            printobjcustomwalklist.Label_UserText08 = context.globalLabel.Voter_UserField08.Label;
            printobjcustomwalklist.Label_UserText09 = context.globalLabel.Voter_UserField09.Label;
            printobjcustomwalklist.Label_UserText10 = context.globalLabel.Voter_UserField10.Label;
            printobjcustomwalklist.Label_UserText11 = context.globalLabel.Voter_UserField11.Label;
            printobjcustomwalklist.Label_UserText12 = context.globalLabel.Voter_UserField12.Label;
            printobjcustomwalklist.Text_Item1 = this.PrintItem1String;
            printobjcustomwalklist.Text_Item2 = this.PrintItem2String;
            printobjcustomwalklist.Text_Item3 = this.PrintItem3String;
            printobjcustomwalklist.Text_Item4 = this.PrintItem4String;
            printobjcustomwalklist.Text_Item5 = this.PrintItem5String;
            printobjcustomwalklist.Text_Item6 = this.PrintItem6String;
        }

        /// <summary>
        /// Prints every household of one street and decides which page-break objects to add.
        /// intNumber is the street's zero-based index and intCount the number of streets.
        /// </summary>
        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
        {
            bool flagPrint = true;
            for (int intHouseholdCount = 0; intHouseholdCount < streetgroup.Households.Count; intHouseholdCount++)
            {
                TrlCore_HouseholdGroup householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[intHouseholdCount];
                // In walk order 46673, a page-break object is added before any household whose
                // OddHouseNumber differs from the tracked value, and the tracker is updated. A new
                // page therefore starts each time the house number switches between odd and even,
                // even within one street.
                if (this.WalkOrderType == 46673)
                {
                    if (!(householdgroup.OddHouseNumber == this.BreakPagefor2PersonWalkLast))
                    {
                        this.BreakPagefor2PersonWalkLast = householdgroup.OddHouseNumber;
                        TrlDesk_PrintObj_CustomWalkList printobjcustomwalklist = new TrlDesk_PrintObj_CustomWalkList(context);
                        Run_Size(ref printobjcustomwalklist);
                        switch (FontSize)
                        {
                            case 46365:
                                printobjcustomwalklist.FontNormal = this.PrintFont_Arial10;
                                printobjcustomwalklist.FontBold = this.PrintFont_Arial10Bold;
                                break;
                            case 46366:
                                printobjcustomwalklist.FontNormal = this.PrintFont_Arial12;
                                printobjcustomwalklist.FontBold = this.PrintFont_Arial12Bold;
                                break;
                            default:
                                printobjcustomwalklist.FontNormal = this.PrintFont_Arial8;
                                printobjcustomwalklist.FontBold = this.PrintFont_Arial8Bold;
                                break;
                        }
                        if (this.StartStreetOnOddPage)
                            printobjcustomwalklist.bodystyle = "pagebreakodd";
                        else
                            printobjcustomwalklist.bodystyle = "pagebreak";
                        printobjcustomwalklist.flgPrintGridlines = this.PrintGridLines;
                        this.AddPrintObjects(printobjcustomwalklist);
                        // Once a parity break has been added inside this street, the street-change
                        // break below is skipped for this street.
                        flagPrint = false;
                    }
                }
                Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
            }
            if (flagPrint)
            {
                if (this.BreakPageOnStreetChange)
                {
                    // The last street gets no trailing break. With 3 streets, breaks follow
                    // indexes 0 and 1 but not 2.
                    if (intNumber + 1 < intCount)
                    {
                        TrlDesk_PrintObj_CustomWalkList printobjcustomwalklist = new TrlDesk_PrintObj_CustomWalkList(context);
                        Run_Size(ref printobjcustomwalklist);
                        switch (FontSize)
                        {
                            case 46365:
                                printobjcustomwalklist.FontNormal = this.PrintFont_Arial10;
                                printobjcustomwalklist.FontBold = this.PrintFont_Arial10Bold;
                                break;
                            case 46366:
                                printobjcustomwalklist.FontNormal = this.PrintFont_Arial12;
                                printobjcustomwalklist.FontBold = this.PrintFont_Arial12Bold;
                                break;
                            default:
                                printobjcustomwalklist.FontNormal = this.PrintFont_Arial8;
                                printobjcustomwalklist.FontBold = this.PrintFont_Arial8Bold;
                                break;
                        }
                        if (this.StartStreetOnOddPage)
                            printobjcustomwalklist.bodystyle = "pagebreakodd";
                        else
                            printobjcustomwalklist.bodystyle = "pagebreak";
                        printobjcustomwalklist.flgPrintGridlines = this.PrintGridLines;
                        this.AddPrintObjects(printobjcustomwalklist);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one print object per voter of a household. The first carries the full address line
        /// and the rest have strAddress set to null. Each voter row is loaded into sqlvoter with
        /// GetData before PrintVoter reads it.
        /// </summary>
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
        {
            TrlDesk_PrintObj_CustomWalkList printobjcustomwalklist;
            TrlCore_Cache_Voter_List_Print cache_voter;
            DataRow datarow;
            string strFullAddress = "";
            // The scan stops at the first voter whose home phone text is not empty. If no voter
            // has one, the method returns and the household is not printed at all.
            if (this.SkipHouseholdWhenPhoneNumbersMissing)
            {
                int intPhone = 0;
                for (int intVoterCount = 0; intVoterCount < householdgroup.Voters.Count; intVoterCount++)
                {
                    datarow = (DataRow)householdgroup.Voters[intVoterCount];
                    sqlvoter.GetData(datarow);
                    if (sqlvoter.PhoneHome.Text != "")
                    {
                        intPhone++;
                        break;
                    }
                }
                if (intPhone == 0)
                    return;
            }
            // The first voter is loaded again because the phone scan may have left sqlvoter on a
            // later row.
            datarow = (DataRow)householdgroup.Voters[0];
            sqlvoter.GetData(datarow);
            printobjcustomwalklist = new TrlDesk_PrintObj_CustomWalkList(context);
            Run_Size(ref printobjcustomwalklist);
            printobjcustomwalklist.bodystyle = "householddetailCustomOptions";
            printobjcustomwalklist.flgPrintGridlines = this.PrintGridLines;
            switch (FontSize)
            {
                case 46365:
                    printobjcustomwalklist.FontNormal = this.PrintFont_Arial10;
                    printobjcustomwalklist.FontBold = this.PrintFont_Arial10Bold;
                    break;
                case 46366:
                    printobjcustomwalklist.FontNormal = this.PrintFont_Arial12;
                    printobjcustomwalklist.FontBold = this.PrintFont_Arial12Bold;
                    break;
                default:
                    printobjcustomwalklist.FontNormal = this.PrintFont_Arial8;
                    printobjcustomwalklist.FontBold = this.PrintFont_Arial8Bold;
                    break;
            }
            // Each household object gets four columns of width 187 here; Run_Size does not set
            // these values.
            printobjcustomwalklist.ColumnCount = 4;
            printobjcustomwalklist.ColumnWidth = 187;

            strFullAddress = sqlvoter.sqladdressHome.Street.Text.Trim();
            if(sqlvoter.sqladdressHome.Street2.Text != "")
                strFullAddress = strFullAddress + ", " + sqlvoter.sqladdressHome.Street2.Text;
            // The address reads 'Street, Street2, City, State  Zip' and then the precinct code and
            // name in brackets, each after its global label. ', Street2' is left out when Street2
            // is empty. The precinct values come from the street group, not from the voter row.
            strFullAddress = strFullAddress + ", " + sqlvoter.sqladdressHome.City.Text + ", " 
            + sqlvoter.sqladdressHome.State.Text + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();
            strFullAddress = strFullAddress + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", "
                + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";

            printobjcustomwalklist.strAddress = strFullAddress.Trim();
            cache_voter = PrintVoter();
            printobjcustomwalklist.VoterArry.Add(cache_voter);
            this.AddPrintObjects(printobjcustomwalklist);
            // The remaining voters start at index 1. Each goes into its own object with a null
            // address, so only the household's first row shows the address.
            for (int intVoterCount = 1; intVoterCount < householdgroup.Voters.Count; intVoterCount++)
            {
                datarow = (DataRow)householdgroup.Voters[intVoterCount];
                sqlvoter.GetData(datarow);
                cache_voter = PrintVoter();

                printobjcustomwalklist = new TrlDesk_PrintObj_CustomWalkList(context);
                Run_Size(ref printobjcustomwalklist);
                printobjcustomwalklist.bodystyle = "householddetailCustomOptions";
                switch (FontSize)
                {
                    case 46365:
                        printobjcustomwalklist.FontNormal = this.PrintFont_Arial10;
                        printobjcustomwalklist.FontBold = this.PrintFont_Arial10Bold;
                        break;
                    case 46366:
                        printobjcustomwalklist.FontNormal = this.PrintFont_Arial12;
                        printobjcustomwalklist.FontBold = this.PrintFont_Arial12Bold;
                        break;
                    default:
                        printobjcustomwalklist.FontNormal = this.PrintFont_Arial8;
                        printobjcustomwalklist.FontBold = this.PrintFont_Arial8Bold;
                        break;
                }
                printobjcustomwalklist.flgPrintGridlines = this.PrintGridLines;
                printobjcustomwalklist.ColumnCount = 4;
                printobjcustomwalklist.ColumnWidth = 187;
                printobjcustomwalklist.strAddress = null;
                printobjcustomwalklist.VoterArry.Add(cache_voter);
                this.AddPrintObjects(printobjcustomwalklist);
            }
        }

        /// <summary>
        /// Copies every column width from the document fields onto the given print object. The five
        /// item widths, the comment notes width and the name width go through SetSize; the rest are
        /// assigned directly. The header and body objects all get the same widths.
        /// </summary>
        public void Run_Size(ref TrlDesk_PrintObj_CustomWalkList printobjcustomwalklist)
        {
            printobjcustomwalklist.SetSize(
                Print_Size_Item1,
                Print_Size_Item2,
                Print_Size_Item3,
                Print_Size_Item4,
                Print_Size_Item5,
                Print_Size_CommentNotes,
                Print_Size_Name
                );
            printobjcustomwalklist.Size_Age = Print_Size_Age;
            printobjcustomwalklist.Size_RegDate = Print_Size_RegDate;
            printobjcustomwalklist.Size_Phone = Print_Size_Phone;
            printobjcustomwalklist.Size_Party = Print_Size_Party;
            printobjcustomwalklist.Size_TBID = Print_Size_ID;
            printobjcustomwalklist.Size_AffidavitNumber = Print_Size_AffidavitNumber;
            printobjcustomwalklist.Size_VoterNumber = Print_Size_VoterNumber;
            printobjcustomwalklist.Size_UserText01 = Print_Size_UserText01;
            printobjcustomwalklist.Size_UserText02 = Print_Size_UserText02;
            printobjcustomwalklist.Size_UserText03 = Print_Size_UserText03;
            printobjcustomwalklist.Size_UserText04 = Print_Size_UserText04;
            printobjcustomwalklist.Size_UserText05 = Print_Size_UserText05;
            printobjcustomwalklist.Size_UserText06 = Print_Size_UserText06;
            printobjcustomwalklist.Size_UserText07 = Print_Size_UserText07;
            printobjcustomwalklist.Size_UserText08 = Print_Size_UserText08;
            printobjcustomwalklist.Size_UserText09 = Print_Size_UserText09;
            printobjcustomwalklist.Size_UserText10 = Print_Size_UserText10;
            printobjcustomwalklist.Size_UserText11 = Print_Size_UserText11;
            printobjcustomwalklist.Size_UserText12 = Print_Size_UserText12;
            printobjcustomwalklist.Size_UserDate01 = Print_Size_UserDate01;
            printobjcustomwalklist.Size_UserDate02 = Print_Size_UserDate02;
            printobjcustomwalklist.Size_UserDate03 = Print_Size_UserDate03;
            printobjcustomwalklist.Size_UserDecimal01 = Print_Size_UserDecimal01;
            printobjcustomwalklist.Size_UserDecimal02 = Print_Size_UserDecimal02;
            printobjcustomwalklist.Size_UserDecimal03 = Print_Size_UserDecimal03;
        }
    }
}
