/*
 * Builds a printable walking list of voters grouped by street and then by household. Launch shows
 * a parameter dialog, copies its choices onto a new report, and calls Run. Run loads the voter
 * columns, adds a static header object, then walks the street groups behind a cancellable progress
 * form, appending one print object per voter. The shared sqlvoter cursor is moved with GetData
 * before each PrintVoter call, because PrintVoter reads whatever row was loaded last. When Run is
 * not cancelled, Launch opens a print preview with the finished report as its document.
 */
using System;
using System.Data;


using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Printing;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_WalkList_Simple5Check : TrlDesk_PrintDocument
    {
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Defaults only; Launch overwrites all five options from the dialog checkboxes.
        /// OddEvenOrder is passed to Household_GetStreetGroups when the street groups are built.
        /// </summary>
        public bool OddEvenOrder = false;
        public bool BreakPageOnStreetChange = true;
        public bool PrintGridLines = false;
        /// <summary>
        /// When true, a household is printed only if at least one of its voters has a non-empty
        /// home phone text.
        /// </summary>
        public bool SkipHouseholdWhenPhoneNumbersMissing = false;
        /// <summary>
        /// Only consulted when BreakPageOnStreetChange is true; it switches the break object's
        /// style from "pagebreak" to "pagebreakodd".
        /// </summary>
        public bool StartStreetOnOddPage = false;

        /// <summary>
        /// Filled by Run from sqlvoter; each element is cast to TrlCore_StreetGroup.
        /// </summary>
        ExtCore_ArrayList StreetGroupArray;

        /// <summary>
        /// Free text from the six dialog boxes, passed unchanged to the header object's TextItem1
        /// to TextItem6.
        /// </summary>
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItem4String;
        public string PrintItem5String;
        public string PrintItem6String;

        public TrlDesk_PrintDoc_WalkList_Simple5Check(TrlCore.TrlCore_Context context)
            : base(context)
        {
            // Both values are assigned before ProcessPreferences runs, so that call sees this
            // report's id and version.
            this.ReportId = 53241;
            this.ReportPreferenceVersion = 1;
            this.ProcessPreferences();
        }

        /// <summary>
        /// Adds a single header object with style "staticheadersimple5" carrying the gridline flag
        /// and the six texts. Run calls it after the data load and before any street, so it is
        /// added before every body object.
        /// </summary>
        public void DefineHeader()
        {
            TrlDesk_PrintObj_WalkingList po;

            po = new TrlDesk_PrintObj_WalkingList(this.context);
            po.bodystyle = "staticheadersimple5";

            po.flgPrintGridlines = this.PrintGridLines;

            po.TextItem1 = this.PrintItem1String;
            po.TextItem2 = this.PrintItem2String;
            po.TextItem3 = this.PrintItem3String;
            po.TextItem4 = this.PrintItem4String;
            po.TextItem5 = this.PrintItem5String;
            po.TextItem6 = this.PrintItem6String;

            this.AddPrintObjects(po);
        }
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// Returns true when the data load was cancelled and false otherwise; Run treats true as a
        /// cancel. Every EnsureSelected call sits between EnsureDataPresentOpen and
        /// EnsureDataPresentClose.
        /// </summary>
        public bool GetVoterData()
        {
            sqlvoter.EnsureDataPresentOpen();
            //-------------------------------------
            GetVoterData_Select();
            //------------------------------------------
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

            //------------------------------------------
            sqlvoter.EnsureDataPresentClose();
            //-------------------------------------
            if (sqlvoter.EnsureDataPresentCancelled == true) return true;
            // Reached only when the load was not cancelled.
            sqlvoter.EnsureViewPresent();
            return false;
        }
        /// <summary>
        /// Selects the columns that PrintVoter and the household address line read. It is called
        /// inside GetVoterData's open/close bracket.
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
        /// Event handler: sender is cast to TrlDesk_List_Voter, so any other sender type fails at
        /// that cast.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;

            context = (TrlCore_Context)sender.GetContext();

            //Report
            //-------------
            TrlDesk_PrintDoc_WalkList_Simple5Check report;
            //-------------
            report = new TrlDesk_PrintDoc_WalkList_Simple5Check(context);
            //-------------
            report.IsReport = true;
            report.isStaticHeader = true;
            //-------------
            TrlDesk_List_Voter Voters = (TrlDesk_List_Voter)sender;

            // The report shares the list's form and its sqlvoter, so it reads the same table
            // object the list uses.
            report.frmParent = Voters.formContainer;
            report.sqlvoter = Voters.sqlvoter;
            //-------------
            TrlDesk_Compact_Print_WalkingList_Simple5 pnlPrintParms;
            //-------------
            pnlPrintParms = new TrlDesk_Compact_Print_WalkingList_Simple5(context, report.frmParent);
            //-------------
            pnlPrintParms.LaunchAsModalDialog();
            try
            {
                // A cancelled dialog returns before any option is copied or any data is loaded.
                if (pnlPrintParms.DialogResult == DialogResult.Cancel)
                    return;
                //-------------
                report.Title = pnlPrintParms.ctlTitle.Text;
                report.OddEvenOrder = pnlPrintParms.ctlOddEvenOrder.Checked;
                report.BreakPageOnStreetChange = pnlPrintParms.ctlNewPageOnStreetChange.Checked;
                report.StartStreetOnOddPage = pnlPrintParms.ctlStartStreetOnOddPage.Checked;
                report.SkipHouseholdWhenPhoneNumbersMissing = pnlPrintParms.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                report.PrintGridLines = pnlPrintParms.ctlPrintGridLines.Checked;

                report.PrintItem1String = pnlPrintParms.ctlPrintItem1.Text;
                report.PrintItem2String = pnlPrintParms.ctlPrintItem2.Text;
                report.PrintItem3String = pnlPrintParms.ctlPrintItem3.Text;
                report.PrintItem4String = pnlPrintParms.ctlPrintItem4.Text;
                report.PrintItem5String = pnlPrintParms.ctlPrintItem5.Text;
                report.PrintItem6String = pnlPrintParms.ctlPrintItem6.Text;
                
                //-------------
                if (report.Run() == true)
                    return;
            }
            finally
            {
                // Runs on every exit from the try, including both early returns and exceptions, so
                // the dialog is released before any preview is built.
                pnlPrintParms.FreeResources();
            }
            //-------------
            ExtDesk_Card_PrintPreview frm;
            //-------------
            frm = new ExtDesk_Card_PrintPreview(context, report.frmParent, "");
            // Run has already added all print objects, so the preview receives the complete
            // report.
            frm.ctlPrintPreview.Document = report;
            report.frmParent.CallDialogDepending(frm);
        }
        /// <summary>
        /// Measures text with PrintFont on a Graphics from the parent form; Convert.ToInt32 rounds
        /// the float width to the nearest integer, with ties going to the even value.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics graph;
            graph = this.frmParent.CreateGraphics();

            SizeF stringSize;
            stringSize = graph.MeasureString(strText, this.PrintFont);

            int intMeasuredWidth;
            intMeasuredWidth = Convert.ToInt32(stringSize.Width);

            return intMeasuredWidth;
        }

        /// <summary>
        /// Reads the row last loaded into sqlvoter, so callers must call GetData first. The name is
        /// "First Middle Last [ContactId]"; the middle name is not trimmed.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print PrintVoter()
        {
            //---------------
            TrlCore_Cache_Voter_List_Print voter;
            //---------------
            int age;
            DateTime thisdate = DateTime.Now;
            int thisyear = thisdate.Year;
            //---------------
            voter = new TrlCore.TrlCore_Cache_Voter_List_Print(this.context);

            voter.name = sqlvoter.FirstName.Text.Trim() 
                + " " + sqlvoter.MiddleName.Text
                + " " + sqlvoter.LastName.Text.Trim() 
                + " [" + sqlvoter.ContactId.Data.ToString() + "]";
            voter.party = sqlvoter.Party.Text.Trim();

            // A null birth date sets the missing flag and an empty age, and voter.birthdate is
            // left unassigned.
            if (sqlvoter.BirthDate.NullValue == true)
            {
                voter.BirthDateMissing = true;
                voter.age = "";
            }
            else
            {
                voter.birthdate = sqlvoter.BirthDate.Data;

                // Age is the difference in years only: birth year Y printed in year Y+40 gives
                // "40", even before that year's birthday.
                age = thisyear - voter.birthdate.Year;
                voter.age = age.ToString();
            }
            voter.Regdate = sqlvoter.RegistrationDate.Data;
            voter.phoneNumber = sqlvoter.PhoneHome.Text.Trim();
            // The percentage value gets a literal suffix, so 75 prints as "75%".
            voter.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";

            voter.emailPrimary = sqlvoter.EmailAddress.Text;
            voter.emailAlt = sqlvoter.AltEmailAddress.Text;

            return voter;
        }
        /// <summary>
        /// Returns true only when GetVoterData was cancelled. A cancel on the progress form just
        /// stops the loop and still returns false, so Launch previews the streets finished so far.
        /// </summary>
        public bool Run()
        {
            this.PrintFont = this.PrintFont_Arial8;

            //---------------------
            TrlCore_StreetGroup streetgroup;
            //---------------------
            bool cancel;

            cancel = this.GetVoterData();
            if (cancel == true)
                return true;
            //------------------
            this.DefineHeader();
            //----------------
            StreetGroupArray
                = sqlvoter.Household_GetStreetGroups(this.OddEvenOrder, true);
            //------------------
            int intNumber;
            //-----------------
            ExtDesk_Compact_Progress frmProgress;
            //-----------------
            frmProgress
                = new ExtDesk_Compact_Progress(this.context, this.frmParent, this.StreetGroupArray.Count);
            // The progress form is sized to the street count, and each street advances it by one
            // step.
            frmProgress.Launch();
            frmProgress.SetText("Preparing Walk List...");
            //-----------------
            try
            {
                for (intNumber = 0; intNumber < this.StreetGroupArray.Count; intNumber++)
                {
                    frmProgress.Step();
                    // The count is read before the current street is printed, so the first street
                    // shows "0 of N".
                    frmProgress.SetText(intNumber.ToString()
                        + " of " + this.StreetGroupArray.Count.ToString()
                        + " streets processed.");
                    // Cancel is checked after Step but before printing, so the current street is
                    // skipped.
                    if (frmProgress.Cancel)
                    {
                        break;
                    }
                    //--------------------
                    streetgroup = (TrlCore_StreetGroup)this.StreetGroupArray[intNumber];
                    //--------------------
                    this.Run_PrintStreet(streetgroup, intNumber, this.StreetGroupArray.Count);
                }
            }
            finally
            {
                // Closed in finally so the form goes away on cancel or on an exception.
                frmProgress.Close();
            }

            return false;
        }


        /// <summary>
        /// Prints every household of one street, then optionally a page break. With 3 streets,
        /// indexes 0 and 1 get a break and index 2 does not, so no break follows the last street.
        /// </summary>
        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
        {
            //----------------
            TrlCore_HouseholdGroup hholdgroup;
            //------------------
            int intNumber2;
            for (intNumber2 = 0; intNumber2 < streetgroup.Households.Count; intNumber2++)
            {
                hholdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[intNumber2];
                //----------------
                this.Run_PrintStreet_PrintHousehold(streetgroup, hholdgroup);
            }
            //----------------
            if (this.BreakPageOnStreetChange == true)
            {
                if ((intNumber + 1) < intCount)
                {
                    TrlDesk_PrintObj_WalkingList po;

                    po = new TrlDesk_PrintObj_WalkingList(this.context);
                    if (StartStreetOnOddPage == true)
                        po.bodystyle = "pagebreakodd";
                    else
                        po.bodystyle = "pagebreak";
                    po.flgPrintGridlines = this.PrintGridLines;

                    this.AddPrintObjects(po);
                }
            }
        }
        /// <summary>
        /// Adds one object per voter. The first carries the full address line and the bold/normal
        /// fonts, and later voters get objects with a null address. The household must contain at
        /// least one voter row, because Voters[0] is read unconditionally.
        /// </summary>
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
        {
            //------------------
            TrlDesk_PrintObj_WalkingList po;
            //------------------
            TrlCore_Cache_Voter_List_Print voter;
            //------------------
            DataRow rowSqltable;
            //------------------
            string strAddress = "";
            //------------------------
            int intNumber, intCount;
            //------------------
            if (this.SkipHouseholdWhenPhoneNumbersMissing == true)
            {
                // The scan stops at the first voter with a home phone, so intCount ends as 0 or 1;
                // 0 drops the whole household.
                intCount = 0;
                for (intNumber = 0; intNumber < householdgroup.Voters.Count; intNumber++)
                {
                    rowSqltable = (DataRow)householdgroup.Voters[intNumber];
                    sqlvoter.GetData(rowSqltable);

                    // The text is compared untrimmed, so a phone value made only of spaces counts
                    // as present.
                    if (sqlvoter.PhoneHome.Text != "")
                    {
                        intCount++;
                        break;
                    }
                }
                if (intCount == 0)
                    return;
            }
            //-----
            rowSqltable = (DataRow)householdgroup.Voters[0];
            // Reloads the first row, since the phone scan may have left sqlvoter on a later voter.
            sqlvoter.GetData(rowSqltable);

            //------------------
            po = new TrlDesk_PrintObj_WalkingList(this.context);

            po.bodystyle = "bodySimple5";
            po.flgPrintGridlines = this.PrintGridLines;

            po.FontNormal = PrintFont_Arial8;
            po.FontBold = PrintFont_Arial8Bold;

            // Four columns of 187 each, 748 in total; continuation objects repeat these values.
            po.ColumnCount = 4;
            po.ColumnWidth = 187;

            // Format: Street, then ", Street2" when present, then ", City, State", two spaces and
            // the trimmed zip. The precinct bracket comes from the street group, not from the
            // voter row.
            strAddress = sqlvoter.sqladdressHome.Street.Text.Trim();
            //----------------
            if (sqlvoter.sqladdressHome.Street2.Text != "")
                strAddress = strAddress + ", " + sqlvoter.sqladdressHome.Street2.Text;
            //-------------
            strAddress = strAddress
                + ", " + sqlvoter.sqladdressHome.City.Text
                + ", " + sqlvoter.sqladdressHome.State.Text
                + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();
            //---------------------
            strAddress = strAddress + "  ["
                + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", "
                + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";
            //---------------------
            po.strAddress = strAddress.Trim();
            //------------------
            voter = PrintVoter();
            //-------------
            po.VoterArry.Add(voter);
            //-------------
            this.AddPrintObjects(po);
            //-----------
            for (intNumber = 1; intNumber < householdgroup.Voters.Count; intNumber++)
            {
                // Each later voter moves the shared cursor before PrintVoter reads it.
                rowSqltable = (DataRow)householdgroup.Voters[intNumber];
                sqlvoter.GetData(rowSqltable);

                voter = PrintVoter();

                po = new TrlDesk_PrintObj_WalkingList(this.context);

                po.bodystyle = "bodySimple5";
                po.flgPrintGridlines = this.PrintGridLines;

                po.ColumnCount = 4;
                po.ColumnWidth = 187;

                // A null address marks this object as a continuation line of the household above.
                po.strAddress = null;
                po.VoterArry.Add(voter);

                this.AddPrintObjects(po);
            }
        }
    }
}
