/*
 * Builds a printable walk list of voters, grouped by street and then by household, with five
 * yes/no marks per voter taken from up to five attributes the user picks. Launch runs two modal
 * dialogs, copies their choices into a new report and calls Run. If Run is not cancelled, Launch
 * hands the report to a print preview card. Run loads voter columns through the shared sqlvoter
 * table, with GetVoterData adding five derived count columns built by
 * CreateDerivationforAttribute. It then adds a header object and walks street groups and
 * households, appending one walking-list print object per voter and optional page breaks between
 * streets. PrintVoter reads whichever row sqlvoter last loaded, so each call must follow a GetData
 * for the wanted row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_WalkList_Attribute5Check : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Starts as true, but Launch always overwrites it from the new-page-on-street-change
        /// checkbox before Run.
        /// </summary>
        public bool BreakPageOnStreetChange = true;
        public bool OddEvenOrder;
        public bool PrintGridLines;
        public bool SkipHouseholdWhenPhoneNumbersMissing;
        public bool StartStreetOnOddPage;

        /// <summary>
        /// Holds ExtCore_Tuple entries from the attribute dialog. Entry index 0 to 4 feeds
        /// BoolForWalkList01 to 05 through its Int1 value, and missing entries become the constant
        /// derivation "(0)".
        /// </summary>
        public ExtCore_ArrayList arrayListAttributesChecked;
        /// <summary>
        /// Filled by Run with TrlCore_StreetGroup items, each carrying precinct data and its
        /// households.
        /// </summary>
        private ExtCore_ArrayList StreetGroupArray;

        /// <summary>
        /// The six header texts from the print-controls dialog; DefineHeader copies them in order
        /// to TextItem1 to TextItem6.
        /// </summary>
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItem4String;
        public string PrintItem5String;
        public string PrintItem6String;

        /// <summary>
        /// Launch assigns the voter list's own table object here, so columns added and rows loaded
        /// by this report act on that same object.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_PrintDoc_WalkList_Attribute5Check(TrlCore_Context context) : base(context)
        {
            // Both values are in place before ProcessPreferences is called.
            ReportId = 53228;  // REPORTDOCID
            ReportPreferenceVersion = 1;   // REPORTPREFERID
            ProcessPreferences();
        }

        /// <summary>
        /// Returns base.context under the TrlCore_Context type, so members such as globalLabel can
        /// be reached here.
        /// </summary>
        new public TrlCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Returns SQL text for a correlated subquery that counts matching rows for the attribute
        /// at intItem, with column names resolved through ExtCore_SqlTable.GetName and the tuple's
        /// Int1 written in as a literal number. When the list has fewer entries than intItem + 1 it
        /// returns "(0)". For example, with three attributes checked, items 3 and 4 yield "(0)", so
        /// those marks print as unset for every voter.
        /// </summary>
        public string CreateDerivationforAttribute(int intItem)
        {
            Console.WriteLine("attribute count=" + arrayListAttributesChecked.Count.ToString());
            if (arrayListAttributesChecked.Count <= intItem) return "(0)";
            var tuple = (ExtCore_Tuple) arrayListAttributesChecked[intItem];
            var intSBI = tuple.Int1;
            var x = "( SELECT COUNT (*) FROM TB043304 WHERE " +
                    ExtCore_SqlTable.GetName(context, "CL043305") + " = " + intSBI.ToString() + " AND " +
                    ExtCore_SqlTable.GetName(context, "CL043307") + " = " +
                    ExtCore_SqlTable.GetName(context, "CL005500") + " )";
            return x;
        }

        /// <summary>
        /// Adds one header print object styled "staticheadersimple5", carrying the gridline choice
        /// and the six user-entered column texts.
        /// </summary>
        public void DefineHeader()
        {
            var headeradd = new TrlDesk_PrintObj_WalkingList(context);
            headeradd.bodystyle = "staticheadersimple5";
            headeradd.flgPrintGridlines = PrintGridLines;
            headeradd.TextItem1 = PrintItem1String;
            headeradd.TextItem2 = PrintItem2String;
            headeradd.TextItem3 = PrintItem3String;
            headeradd.TextItem4 = PrintItem4String;
            headeradd.TextItem5 = PrintItem5String;
            headeradd.TextItem6 = PrintItem6String;
            AddPrintObjects(headeradd);
        }

        /// <summary>
        /// Returns true when loading was cancelled and false once data and view are present. The
        /// five derived columns are created only when BoolForWalkList01 is still null, so all five
        /// are treated as created together. On later runs over the same table object, each existing
        /// column is given the new derivation, which can change when a different set of attributes
        /// is checked.
        /// </summary>
        public bool GetVoterData()
        {
            if (sqlvoter.BoolForWalkList01 == null)
            {
                sqlvoter.BoolForWalkList01 = sqlvoter.CreateDescInteger_TemporaryUse(46347, "CL046347",
                    "BoolForWalkList01", CreateDerivationforAttribute(0));
                sqlvoter.BoolForWalkList02 = sqlvoter.CreateDescInteger_TemporaryUse(46348, "CL046348",
                    "BoolForWalkList02", CreateDerivationforAttribute(1));
                sqlvoter.BoolForWalkList03 = sqlvoter.CreateDescInteger_TemporaryUse(46349, "CL046349",
                    "BoolForWalkList03", CreateDerivationforAttribute(2));
                sqlvoter.BoolForWalkList04 = sqlvoter.CreateDescInteger_TemporaryUse(46350, "CL046350",
                    "BoolForWalkList04", CreateDerivationforAttribute(3));
                sqlvoter.BoolForWalkList05 = sqlvoter.CreateDescInteger_TemporaryUse(46351, "CL046351",
                    "BoolForWalkList05", CreateDerivationforAttribute(4));
            }
            else
            {
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList01,
                    CreateDerivationforAttribute(0));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList02,
                    CreateDerivationforAttribute(1));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList03,
                    CreateDerivationforAttribute(2));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList04,
                    CreateDerivationforAttribute(3));
                sqlvoter.DeselectColumn_IfDerivationDifferent(sqlvoter.BoolForWalkList05,
                    CreateDerivationforAttribute(4));
            }

            // The EnsureSelected calls are made between EnsureDataPresentOpen and
            // EnsureDataPresentClose, and cancellation is read only after the close.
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

            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList01);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList02);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList03);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList04);
            sqlvoter.EnsureSelected(sqlvoter.BoolForWalkList05);
            sqlvoter.EnsureDataPresentClose();
            // On cancel, EnsureViewPresent is skipped and true tells Run to stop before building
            // any page content.
            if (sqlvoter.EnsureDataPresentCancelled) return true;
            sqlvoter.EnsureViewPresent();
            return false;
        }

        /// <summary>
        /// Selects the columns that PrintVoter and the household address line read, plus a few
        /// more, such as Notes.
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

        /// <summary>
        /// Expects sender to be a TrlDesk_List_Voter, since it is cast to one for its form
        /// container and voter table. Cancelling either dialog returns without running the report,
        /// and the nested finally blocks free each dialog on every exit path.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            var context = (TrlCore_Context) sender.GetContext();
            var report = new TrlDesk_PrintDoc_WalkList_Attribute5Check(context);
            report.IsReport = true;
            report.isStaticHeader = true;

            var voterList = (TrlDesk_List_Voter) sender;
            report.frmParent = voterList.formContainer;
            report.sqlvoter = voterList.sqlvoter;

            var formSelectAttribute = new TrlDesk_Compact_Print_Attribute5Checked(context, report.frmParent);
            formSelectAttribute.LaunchAsModalDialog();
            try
            {
                if (formSelectAttribute.DialogResult == DialogResult.Cancel) return;

                // The five names chosen in the first dialog are passed to the second, which
                // supplies the layout choices.
                var formWalkListPrintControls = new TrlDesk_Compact_Print_WalkingList_Attribute5(context, report.frmParent,
                    formSelectAttribute.StrName1, formSelectAttribute.StrName2, formSelectAttribute.StrName3,
                    formSelectAttribute.StrName4, formSelectAttribute.StrName5);
                formWalkListPrintControls.LaunchAsModalDialog();
                try
                {
                    if (formWalkListPrintControls.DialogResult == DialogResult.Cancel) return;
                    report.Title = formWalkListPrintControls.ctlTitle.Text;
                    report.OddEvenOrder = formWalkListPrintControls.ctlOddEvenOrder.Checked;
                    report.BreakPageOnStreetChange = formWalkListPrintControls.ctlNewPageOnStreetChange.Checked;

                    // The checked attributes come from the first dialog, while every other setting
                    // here comes from the second.
                    report.arrayListAttributesChecked = formSelectAttribute.ArrayListAttributesChecked;
                    report.StartStreetOnOddPage = formWalkListPrintControls.ctlStartStreetOnOddPage.Checked;
                    report.SkipHouseholdWhenPhoneNumbersMissing = formWalkListPrintControls.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                    report.PrintGridLines = formWalkListPrintControls.ctlPrintGridLines.Checked;
                    report.PrintItem1String = formWalkListPrintControls.ctlPrintItem1.Text;
                    report.PrintItem2String = formWalkListPrintControls.ctlPrintItem2.Text;
                    report.PrintItem3String = formWalkListPrintControls.ctlPrintItem3.Text;
                    report.PrintItem4String = formWalkListPrintControls.ctlPrintItem4.Text;
                    report.PrintItem5String = formWalkListPrintControls.ctlPrintItem5.Text;
                    report.PrintItem6String = formWalkListPrintControls.ctlPrintItem6.Text;
                }
                finally
                {
                    formWalkListPrintControls.FreeResources();
                }

                // A true result means data loading was cancelled, so the preview is skipped. The
                // outer finally still frees the attribute dialog.
                var retbool = report.Run();
                if (retbool == true) return;
            }
            finally
            {
                formSelectAttribute.FreeResources();
            }

            // Reached only after a completed Run. The preview card is given the report as its
            // document and shown from the parent form.
            var cardPreview = new ExtDesk_Card_PrintPreview(context, report.frmParent, "");
            cardPreview.ctlPrintPreview.Document = report;
            report.frmParent.CallDialogDepending(cardPreview);
        }

        /// <summary>
        /// Returns the width of strText in PrintFont, measured with a Graphics object from the
        /// parent form. Convert.ToInt32 rounds half to even, so 12.5 becomes 12 and 13.5 becomes
        /// 14.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics g = frmParent.CreateGraphics();
            SizeF size = g.MeasureString(strText, PrintFont);
            var i = Convert.ToInt32(size.Width);
            return i;
        }

        /// <summary>
        /// Builds one print record from the row currently loaded in sqlvoter. The name is first,
        /// middle and last name followed by the contact id in brackets.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print PrintVoter()
        {
            var now = DateTime.Now; // Get current date
            var currentYear = now.Year; // Extract the year from the current date

            var voterprint = new TrlCore_Cache_Voter_List_Print(context);

            voterprint.name = sqlvoter.FirstName.Text.Trim() + " " + sqlvoter.MiddleName.Text + " " +
                              sqlvoter.LastName.Text.Trim() + " [" + sqlvoter.ContactId.Data.ToString() + "]";
            voterprint.party = sqlvoter.Party.Text.Trim();
            if (sqlvoter.BirthDate.NullValue)
            {
                voterprint.BirthDateMissing = true;
                voterprint.age = "";
            }
            else
            {
                voterprint.birthdate = sqlvoter.BirthDate.Data;
                // Age is the year difference only, so someone whose birth year is 40 years back
                // prints as 40 even if their birthday has not yet come this year.
                var age = currentYear - voterprint.birthdate.Year;
                voterprint.age = age.ToString();
            }

            voterprint.Regdate = sqlvoter.RegistrationDate.Data;
            voterprint.phoneNumber = sqlvoter.PhoneHome.Text.Trim();
            voterprint.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";
            voterprint.emailPrimary = sqlvoter.EmailAddress.Text;
            voterprint.emailAlt = sqlvoter.AltEmailAddress.Text;
            // A mark is set only when the derived count is above zero; otherwise it keeps the
            // print object's default.
            if (sqlvoter.BoolForWalkList01.Data > 0) voterprint.bool01 = true;
            if (sqlvoter.BoolForWalkList02.Data > 0) voterprint.bool02 = true;
            if (sqlvoter.BoolForWalkList03.Data > 0) voterprint.bool03 = true;
            if (sqlvoter.BoolForWalkList04.Data > 0) voterprint.bool04 = true;
            if (sqlvoter.BoolForWalkList05.Data > 0) voterprint.bool05 = true;
            return voterprint;
        }

        /// <summary>
        /// Returns true only when data loading is cancelled. Cancelling the progress dialog just
        /// stops the street loop and still returns false, so the streets added so far are
        /// previewed.
        /// </summary>
        public bool Run()
        {
            // The font is set first because print objects and MeasureString read PrintFont.
            PrintFont = PrintFont_Arial8;

            var boolbackup = GetVoterData();

            if (boolbackup == true) return true;

            DefineHeader();

            // The street grouping depends on OddEvenOrder, and its count sizes the progress
            // dialog.
            StreetGroupArray = sqlvoter.Household_GetStreetGroups(OddEvenOrder, true);

            var progress = new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
            progress.Launch();
            progress.SetText("Preparing Walk List...");
            try
            {
                for (var x = 0; x < StreetGroupArray.Count; x++)
                {
                    progress.Step();
                    // The text is set before street x is printed, so the first step reads "0 of N
                    // streets processed."
                    progress.SetText(x + " of " + StreetGroupArray.Count + " streets processed.");

                    if (progress.Cancel)
                    {
                        break;
                    }

                    var streetgroup = (TrlCore_StreetGroup) StreetGroupArray[x];
                    Run_PrintStreet(streetgroup, x, StreetGroupArray.Count);
                }
            }
            finally
            {
                progress.Close();
            }

            return false;
        }

        /// <summary>
        /// Prints every household of one street, then optionally adds a page break. The check
        /// intNumber + 1 &lt; intCount keeps a break off the last street: with 3 streets, breaks
        /// follow streets 0 and 1 only.
        /// </summary>
        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
        {
            for (var n = 0; n < streetgroup.Households.Count; n++)
            {
                var householdgroup = (TrlCore_HouseholdGroup) streetgroup.Households[n];

                Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
            }

            if (BreakPageOnStreetChange)
            {
                if (intNumber + 1 < intCount)
                {
                    var objectPB = new TrlDesk_PrintObj_WalkingList(context);
                    // The "pagebreakodd" style is chosen when each street should begin on an odd
                    // page; otherwise a plain "pagebreak" is used.
                    if (StartStreetOnOddPage)
                        objectPB.bodystyle = "pagebreakodd";
                    else
                        objectPB.bodystyle = "pagebreak";
                    objectPB.flgPrintGridlines = PrintGridLines;
                    AddPrintObjects(objectPB);
                }
            }
        }

        /// <summary>
        /// Emits one print object per voter in the household. Only the first object carries the
        /// address line and fonts, and later ones have a null address.
        /// </summary>
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup,
            TrlCore_HouseholdGroup householdgroup)
        {
            var strWorking = "";

            // The household is kept if any voter has a non-empty PhoneHome. The text is compared
            // untrimmed, so a value of only spaces counts as present, and the scan stops at the
            // first match.
            if (SkipHouseholdWhenPhoneNumbersMissing)
            {
                var ctrPhoneNoPresent = 0;
                for (var y = 0; y < householdgroup.Voters.Count; y++)
                {
                    var rowb = (DataRow) householdgroup.Voters[y];
                    sqlvoter.GetData(rowb);
                    if (sqlvoter.PhoneHome.Text != "")
                    {
                        ctrPhoneNoPresent += 1;
                        break;
                    }
                }

                if (ctrPhoneNoPresent == 0) return;
            }

            // Voter 0 is loaded again because the phone scan may have left sqlvoter on a later
            // row. Voters[0] requires the household to hold at least one voter.
            var row = (DataRow) householdgroup.Voters[0];
            sqlvoter.GetData(row);

            var objectWL = new TrlDesk_PrintObj_WalkingList(context);
            objectWL.bodystyle = "bodyAttribute5";
            objectWL.flgPrintGridlines = PrintGridLines;
            objectWL.FontNormal = PrintFont_Arial8;
            objectWL.FontBold = PrintFont_Arial8Bold;
            objectWL.ColumnCount = 4;
            objectWL.ColumnWidth = 187;
            // Produces text of the form "street, street2, city, state  zip  [precinct code
            // label=code, precinct name label=name]", leaving out street2 when it is empty.
            strWorking = sqlvoter.sqladdressHome.Street.Text.Trim();
            if (sqlvoter.sqladdressHome.Street2.Text != "")
                strWorking = strWorking + ", " + sqlvoter.sqladdressHome.Street2.Text;
            strWorking = strWorking + ", " + sqlvoter.sqladdressHome.City.Text + ", " +
                         sqlvoter.sqladdressHome.State.Text
                         + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();
            // Precinct code and name come from the street group, not from the voter row.
            strWorking = strWorking + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" +
                         streetgroup.PrecinctCode + ", "
                         + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";
            objectWL.strAddress = strWorking.Trim();

            var voterprint = PrintVoter();
            objectWL.VoterArry.Add(voterprint);
            AddPrintObjects(objectWL);

            // Now add the rest of the voters
            for (var y = 1; y < householdgroup.Voters.Count; y++)
            {
                var rowb = (DataRow) householdgroup.Voters[y];
                sqlvoter.GetData(rowb);
                var voterprint2 = PrintVoter();
                // Each further voter gets a fresh object with no address and no fonts set, so the
                // household's address appears only once, above its first voter.
                objectWL = new TrlDesk_PrintObj_WalkingList(context);
                objectWL.bodystyle = "bodyAttribute5";
                objectWL.flgPrintGridlines = PrintGridLines;
                objectWL.ColumnCount = 4;
                objectWL.ColumnWidth = 187;
                objectWL.strAddress = null;
                objectWL.VoterArry.Add(voterprint2);
                AddPrintObjects(objectWL);
            }
        }
    }
}
