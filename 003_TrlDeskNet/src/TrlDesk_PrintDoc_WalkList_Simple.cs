/*
 * Builds a printable walking list from the voters in a voter list screen. Launch shows an options
 * dialog and copies the chosen settings into a new document. It then calls Run, which loads the
 * voter columns, adds a header object and groups households by street. For each street, Run adds
 * one print object per voter and, if that option is set, a page break. Launch then shows a print
 * preview unless the user cancelled. All the steps share sqlvoter's current row: GetData loads a
 * row and PrintVoter reads it, so GetData must always come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

// Note: Deals with Simple Walkbooks

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_WalkList_Simple : TrlDesk_PrintDocument
    {
        // Options
        public new TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// Passed to Household_GetStreetGroups in Run. Launch overwrites this default and the
        /// option defaults below with the dialog's choices.
        /// </summary>
        public bool OddEvenOrder = false;
        /// <summary>
        /// When true, a page break object is added after every street except the last.
        /// </summary>
        public bool BreakPageOnStreetChange = true;
        public bool PrintGridLines = false;
        /// <summary>
        /// When true, a household is printed only if at least one of its voters has a non-empty
        /// PhoneHome.
        /// </summary>
        public bool SkipHouseholdWhenPhoneNumbersMissing = false;
        public bool StartStreetOnOddPage = false;

        /// <summary>
        /// Filled by Run, and each element is cast to TrlCore_StreetGroup.
        /// </summary>
        private ExtCore_ArrayList StreetGroupArray;

        /// <summary>
        /// These three strings are copied into the header object's TextItem1 to TextItem3 by
        /// DefineHeader.
        /// </summary>
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;

        /// <summary>
        /// Set by Launch from the parent list. It must be assigned before Run, because
        /// GetVoterData, PrintVoter and the household loops all read it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_PrintDoc_WalkList_Simple(TrlCore_Context context) : base(context)
        {
            // The report id and preference version are set before the base class
            // ProcessPreferences call.
            ReportId = 53240;
            ReportPreferenceVersion = 1;
            ProcessPreferences();   // in base class
        }

        /// <summary>
        /// Adds a single header object using style "staticheaderwithemailsimple". Run calls this
        /// after the data is loaded, so the header comes before any street objects that Run adds.
        /// </summary>
        public void DefineHeader()
        {
            TrlDesk_PrintObj_WalkingList obj = new TrlDesk_PrintObj_WalkingList(context);

            obj.bodystyle = "staticheaderwithemailsimple";
            obj.flgPrintGridlines = PrintGridLines;

            obj.TextItem1 = PrintItem1String;
            obj.TextItem2 = PrintItem2String;
            obj.TextItem3 = PrintItem3String;
            
            AddPrintObjects(obj);
        }
        
        /// <summary>
        /// Requests the needed columns between EnsureDataPresentOpen and EnsureDataPresentClose. It
        /// returns true only when that step was cancelled, and Run passes that value on so Launch
        /// skips the preview. The email columns requested here are read later by PrintVoter.
        /// </summary>
        public bool  GetVoterData()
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
                // On cancel it returns before EnsureViewPresent is called.
                if (sqlvoter.EnsureDataPresentCancelled) return true;
                sqlvoter.EnsureViewPresent();
                return false;
        }
        /// <summary>
        /// Requests the columns used by the household address line and by PrintVoter.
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
        /// The sender must be a TrlDesk_List_Voter, because the cast below supplies both the parent
        /// form and the voter table.
        /// </summary>
        public static new void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_WalkList_Simple doc = new TrlDesk_PrintDoc_WalkList_Simple(context);
            doc.IsReport = true;
            doc.isStaticHeader = true;

            TrlDesk_List_Voter parent = (TrlDesk_List_Voter)sender;
            doc.frmParent = parent.formContainer;
            doc.sqlvoter = parent.sqlvoter;

            TrlDesk_Compact_Print_WalkingList_Simple display = new TrlDesk_Compact_Print_WalkingList_Simple(context, doc.frmParent);
            display.LaunchAsModalDialog();
            // The finally block frees the dialog's resources on every exit: a dialog cancel, a
            // cancelled data load, or normal completion.
            try
            {
                if (display.DialogResult == DialogResult.Cancel) return;
                doc.Title = display.ctlTitle.Text;
                doc.OddEvenOrder = display.ctlOddEvenOrder.Checked;
                doc.BreakPageOnStreetChange = display.ctlNewPageOnStreetChange.Checked;
                doc.StartStreetOnOddPage = display.ctlStartStreetOnOddPage.Checked;
                doc.SkipHouseholdWhenPhoneNumbersMissing = display.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
                doc.PrintGridLines = display.ctlPrintGridLines.Checked;
                doc.PrintItem1String = display.ctlPrintItem1.Text;
                doc.PrintItem2String = display.ctlPrintItem2.Text;
                doc.PrintItem3String = display.ctlPrintItem3.Text;
                // Done with display.
                bool bln = doc.Run();
                // True means loading the voter data was cancelled, so no preview is shown.
                if (bln) return;
            }
            finally
            {
                display.FreeResources();
            }
            // Preview

            ExtDesk_Card_PrintPreview edpp = new ExtDesk_Card_PrintPreview((ExtCore_Context)context, doc.frmParent, "");
            edpp.ctlPrintPreview.Document = doc;
            doc.frmParent.CallDialogDepending(edpp);
        }

        /// <summary>
        /// Measures the text width with PrintFont on a Graphics created from frmParent.
        /// Convert.ToInt32 rounds the float width to the nearest integer, sending halves to the
        /// even number.
        /// </summary>
        public int MeasureString (string strText)
        {
            Graphics newGraphics = frmParent.CreateGraphics();
            SizeF stringsize = newGraphics.MeasureString(strText, PrintFont);
            int intlength = System.Convert.ToInt32(stringsize.Width);
            return intlength;
        }

        /// <summary>
        /// Copies the current sqlvoter row into a print record, so the caller must call GetData
        /// first. The name is first, middle and last plus the contact id in brackets. The middle
        /// name is not trimmed, so an empty middle name leaves two spaces between first and last.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print PrintVoter ()
        {
            DateTime now = DateTime.Now;
            int intnow = now.Year;
            TrlCore_Cache_Voter_List_Print voterprint = new TrlCore_Cache_Voter_List_Print(context);
            voterprint.name = sqlvoter.FirstName.Text.Trim() + " " + sqlvoter.MiddleName.Text + " " + sqlvoter.LastName.Text.Trim() + " [" + sqlvoter.ContactId.Data.ToString() + "]";
            voterprint.party = sqlvoter.Party.Text.Trim();
            // A null birth date sets the missing flag and leaves the age as an empty string.
            if (sqlvoter.BirthDate.NullValue)
            {
                voterprint.BirthDateMissing = true;
                voterprint.age = "";
            }
            else
            {
                voterprint.birthdate = sqlvoter.BirthDate.Data;
                // The age is the difference of calendar years only, with the month and day
                // ignored.
                int intage = intnow - voterprint.birthdate.Year;
                voterprint.age = intage.ToString();
            }
            voterprint.Regdate = sqlvoter.RegistrationDate.Data;
            voterprint.phoneNumber = sqlvoter.PhoneHome.Text.Trim();
            // A percentage of 75 becomes "75%".
            voterprint.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";

            voterprint.emailPrimary = sqlvoter.EmailAddress.Text;
            voterprint.emailAlt = sqlvoter.AltEmailAddress.Text;

            return voterprint;
        }

        public bool Run()
        {
            // PrintFont is also the font that MeasureString uses.
            PrintFont = PrintFont_Arial8;
            TrlCore_StreetGroup streetgroup;
            // Initialize data
            bool bln = GetVoterData();
            if (bln) return true;
            DefineHeader();
            StreetGroupArray = sqlvoter.Household_GetStreetGroups(OddEvenOrder, true);
            // Print walking list
            ExtDesk_Compact_Progress printVoterData = new ExtDesk_Compact_Progress((ExtCore_Context)context, frmParent, StreetGroupArray.Count);
            printVoterData.Launch();
            printVoterData.SetText("Preparing Walk List...");

            try
            {
                for (int i = 0; i < StreetGroupArray.Count; i++)
                {
                    printVoterData.Step();
                    // The text is set before street i is processed, so the first pass with 5
                    // streets reads "0 of 5 streets processed.".
                    printVoterData.SetText(i.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");
                    if (printVoterData.Cancel)
                    {
                        // Breaking keeps the objects already added, and Run still returns false,
                        // so Launch shows a preview of the partial list.
                        break;
                    }
                    streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];
                    Run_PrintStreet(streetgroup, i, StreetGroupArray.Count);
                }
            }
            finally
            {
                // The progress dialog is closed even if printing a street throws.
                printVoterData.Close();
            }

            return false;
        }

        /// <summary>
        /// Adds the objects for each household in the street, then an optional page break.
        /// </summary>
        public void Run_PrintStreet (TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
        {
            TrlCore_HouseholdGroup householdgroup;
            TrlDesk_PrintObj_WalkingList obj;

            for (int i = 0; i < streetgroup.Households.Count; i++)
            {
                householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[i];
                Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
            }

            // Page break
            if (BreakPageOnStreetChange)
            {
                // No break follows the last street: with 5 streets, intNumber 0 to 3 get a break
                // and 4 does not.
                if (intNumber + 1 < intCount)
                {
                    obj = new TrlDesk_PrintObj_WalkingList(context);
                    // With the odd-page option the break uses style "pagebreakodd", otherwise
                    // plain "pagebreak".
                    if (StartStreetOnOddPage) obj.bodystyle = "pagebreakodd";
                    else obj.bodystyle = "pagebreak";
                    obj.flgPrintGridlines = PrintGridLines;
                    AddPrintObjects(obj);
                }
            }
        }

        /// <summary>
        /// Adds one object for the household's first voter that also carries the address line. Each
        /// further voter gets its own object without an address.
        /// </summary>
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
        {
            TrlDesk_PrintObj_WalkingList obj = null;
            TrlCore_Cache_Voter_List_Print voterprint;
            DataRow voterrow;
            string strCitySt = "";
            int intcount, i;

            if (SkipHouseholdWhenPhoneNumbersMissing)
            {
                intcount = 0;
                i = 0;
                // Stops at the first voter with a non-empty phone, so intcount ends as 0 or 1.
                // PhoneHome is not trimmed here, so a phone made only of spaces counts as present.
                for (; i < householdgroup.Voters.Count; i++)
                {
                    voterrow = (DataRow)householdgroup.Voters[i];
                    sqlvoter.GetData(voterrow);
                    if (sqlvoter.PhoneHome.Text != "")
                    {
                        intcount++;
                        break;
                    }
                }
                if (intcount == 0) return;
            }


                // The voter at index 0 is reloaded because the phone scan may have left sqlvoter
                // on another row. The household is expected to have at least one voter.
                voterrow = (DataRow)householdgroup.Voters[0];
                sqlvoter.GetData(voterrow);

                // Set up Printing for Unit / Address
                obj = new TrlDesk_PrintObj_WalkingList(context);
                obj.bodystyle = "bodySimple";
                obj.flgPrintGridlines = PrintGridLines;
                obj.FontNormal = PrintFont_Arial8;
                obj.FontBold = PrintFont_Arial8Bold;
                obj.ColumnCount = 4;
                obj.ColumnWidth = 187;

                //  Record first voter
                strCitySt = sqlvoter.sqladdressHome.Street.Text.Trim();
                if (sqlvoter.sqladdressHome.Street2.Text != "") strCitySt = strCitySt + ", " + sqlvoter.sqladdressHome.Street2.Text;
                // The format is Street, then ", Street2" only when Street2 is non-empty, then ",
                // City, State", two spaces and the trimmed zip code.
                strCitySt = strCitySt + ", " + sqlvoter.sqladdressHome.City.Text + ", " + sqlvoter.sqladdressHome.State.Text + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();
                // The precinct code and name come from the street group, not the voter row, and
                // each is shown after its global label text.
                strCitySt = strCitySt + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", " + context.globalLabel.Address_PrecinctName.Label  + "=" + streetgroup.PrecinctName + "]";

                obj.strAddress = strCitySt.Trim();

                voterprint = PrintVoter();
                obj.VoterArry.Add(voterprint);

                AddPrintObjects(obj);

                //  Record all other voters in the household
                for (i = 1; i < householdgroup.Voters.Count; i++)
                {
                    voterrow = (DataRow)householdgroup.Voters[i];
                    sqlvoter.GetData(voterrow);
                    voterprint = PrintVoter();

                    obj = new TrlDesk_PrintObj_WalkingList(context);
                    obj.bodystyle = "bodySimple";
                    obj.flgPrintGridlines = PrintGridLines;
                    obj.ColumnCount = 4;
                    obj.ColumnWidth = 187;

                    // A null address marks this object as a follow-on voter row in the same
                    // household.
                    obj.strAddress = null;
                    obj.VoterArry.Add(voterprint);

                    AddPrintObjects(obj);
                }
        }
    }
}
