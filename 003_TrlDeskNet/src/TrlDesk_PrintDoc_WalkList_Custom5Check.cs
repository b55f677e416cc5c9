/*
 * Builds a printable walk list of voters, grouped by street and then by household, after the user
 * picks options in a modal dialog. Launch copies the dialog's choices onto a new document and
 * calls Run. Run loads the voter columns, adds one static header object, then walks every street
 * group through Run_PrintStreet and Run_PrintStreet_PrintHousehold. Those append body and
 * page-break print objects in order to the base document's print object list. The shared sqlvoter
 * field object is refilled by GetData for each row before PrintVoter reads it, so each read must
 * follow its own GetData call. If neither step is cancelled, the finished document is shown in a
 * print preview card.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_WalkList_Custom5Check : TrlDesk_PrintDocument
	{
        /// <summary>
        /// Holds whether the most recently handled household had an odd house number; it is read
        /// and updated only when WalkOrderType is 46673, and it carries over from one street to the
        /// next.
        /// </summary>
        public bool BreakPagefor2PersonWalkLast = false;
        public bool BreakPageOnStreetChange = true;
        /// <summary>
        /// Printed-column labels and widths set by Launch from the dialog; the same seven widths
        /// are passed to SetSize on the header and on every body and page-break object.
        /// </summary>
        public bool PrintGridLines;
        public bool SkipHouseholdWhenPhoneNumbersMissing;
        public bool StartStreetOnOddPage;
        /// <summary>
        /// Street groups returned by Household_GetStreetGroups in Run; each element is cast to
        /// TrlCore_StreetGroup.
        /// </summary>
        ExtCore_ArrayList StreetGroupArray;
        public int Print_Size_Item1;
        public int Print_Size_Item2;
        public int Print_Size_Item3;
        public int Print_Size_Item4;
        public int Print_Size_Item5;
        public int Print_Size_Item6;
        public int Print_Size_Name;
        public int WalkOrderType;
        /// <summary>
        /// Dialog id for the body font size; 0, or any id other than 46365 and 46366, falls to the
        /// Arial 8 branch in Run_PrintStreet_PrintHousehold.
        /// </summary>
        public int FontSize = 0;
        public string PrintItem1String;
        public string PrintItem2String;
        public string PrintItem3String;
        public string PrintItem4String;
        public string PrintItem5String;
        public string PrintItem6String;
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// Hides the base member so callers get the base context typed as TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }

        public TrlDesk_PrintDoc_WalkList_Custom5Check(TrlCore_Context context) : base(context)
        {
            // Both values are assigned first so they are already in place when ProcessPreferences
            // runs.
            ReportId = 53230;
            ReportPreferenceVersion = 1;
            
            ProcessPreferences();
        }

        #region the Print objects defintions
        /// <summary>
        /// Adds a single header object carrying the six column labels, the grid-line flag and the
        /// column widths; Run calls it before any body object is added, so it is first in the print
        /// object list.
        /// </summary>
        public void DefineHeader()
        {
          TrlDesk_PrintObj_CustomWalkList p;

          p = new TrlDesk_PrintObj_CustomWalkList(context);

          p.bodystyle = "staticheadersimple5";
          p.flgPrintGridlines = PrintGridLines;
          p.Text_Item1 = PrintItem1String;
          p.Text_Item2 = PrintItem2String;
          p.Text_Item3 = PrintItem3String;
          p.Text_Item4 = PrintItem4String;
          p.Text_Item5 = PrintItem5String;
          p.Text_Item6 = PrintItem6String;
          p.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);

          AddPrintObjects(p);
        }
        #endregion

        #region supporting voter and report functions
        /// <summary>
        /// Selects the voter and home address columns, loads the data and returns true when the
        /// load was cancelled, false otherwise; Run treats true as a cancel and stops. The
        /// EnsureSelected calls sit between EnsureDataPresentOpen and EnsureDataPresentClose, and
        /// EnsureViewPresent runs only on the non-cancelled path.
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
          if (sqlvoter.EnsureDataPresentCancelled) return true;

          sqlvoter.EnsureViewPresent();
          return false;
        }

        /// <summary>
        /// Adds the core columns that PrintVoter and the household address line read: contact id,
        /// home address parts, name parts, party, dates, phone, vote percent and notes.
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
		#endregion

        #region launch screen functions
        /// <summary>
        /// Entry point for the report: takes the context and voter list from the sender, which must
        /// be a TrlDesk_List_Voter, shows the options dialog, then runs the report and previews it.
        /// </summary>
        public static void Launch(object sender, System.EventArgs eventargs)
		{
			TrlCore_Context context;
            TrlDesk_PrintDoc_WalkList_Custom5Check printdocument;

            context = (TrlCore_Context)sender.GetContext();

            printdocument = new TrlDesk_PrintDoc_WalkList_Custom5Check(context);
            printdocument.IsReport = true;
            printdocument.isStaticHeader = true;

            // The cast throws if the sender is not a TrlDesk_List_Voter; the document reuses that
            // list's sqlvoter, so the report covers the list's voters.
            TrlDesk_List_Voter obj = (TrlDesk_List_Voter)sender;

            printdocument.frmParent = obj.formContainer;
            printdocument.sqlvoter = obj.sqlvoter;

            TrlDesk_Compact_WalkingList_Custom screen;
            screen = new TrlDesk_Compact_WalkingList_Custom(context, printdocument.frmParent);
            screen.LaunchAsModalDialog();
            try
            {
              // Cancelling the dialog returns here, but the finally block still frees the dialog's
              // resources.
              if (screen.DialogResult == DialogResult.Cancel) return;

              printdocument.Title = screen.ctlTitle.Text;
              printdocument.WalkOrderType = screen.ctlPrintWalkOrder.GetId();
              printdocument.BreakPageOnStreetChange = screen.ctlNewPageOnStreetChange.Checked;
              printdocument.StartStreetOnOddPage = screen.ctlStartStreetOnOddPage.Checked;
              printdocument.SkipHouseholdWhenPhoneNumbersMissing = screen.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
              printdocument.PrintGridLines = screen.ctlPrintGridLines.Checked;
              printdocument.PrintItem1String = screen.ctlPrintItem1.Text;
              printdocument.PrintItem2String = screen.ctlPrintItem2.Text;
              printdocument.PrintItem3String = screen.ctlPrintItem3.Text;
              printdocument.PrintItem4String = screen.ctlPrintItem4.Text;
              printdocument.PrintItem5String = screen.ctlPrintItem5.Text;
              printdocument.PrintItem6String = screen.ctlPrintItem6.Text;
              // The Data values are cast straight to int, so each size control must hold an
              // integer.
              printdocument.Print_Size_Item1 = (int)screen.ctlPrint_Size_Item1.Data;
              printdocument.Print_Size_Item2 = (int)screen.ctlPrint_Size_Item2.Data;
              printdocument.Print_Size_Item3 = (int)screen.ctlPrint_Size_Item3.Data;
              printdocument.Print_Size_Item4 = (int)screen.ctlPrint_Size_Item4.Data;
              printdocument.Print_Size_Item5 = (int)screen.ctlPrint_Size_Item5.Data;
              printdocument.Print_Size_Item6 = (int)screen.ctlPrint_Size_Item6.Data;
              printdocument.Print_Size_Name = (int)screen.ctlPrint_Size_Name.Data; 
              printdocument.FontSize = (int)screen.ctlFontSize.GetId();

              // A true result means the data load was cancelled, so no preview is shown.
              if (printdocument.Run()) return;
            }
            finally
            {
              screen.FreeResources();
            }

            ExtDesk_Card_PrintPreview card;

            // Reached only when the dialog was confirmed and Run returned false; the preview card
            // is bound to this document.
            card = new ExtDesk_Card_PrintPreview(context, printdocument.frmParent, "");
            card.ctlPrintPreview.Document = printdocument;
            
            printdocument.frmParent.CallDialogDepending(card);
        }
		#endregion

        /// <summary>
        /// Measures text width in pixels using the current PrintFont on a Graphics object from the
        /// parent form. Convert.ToInt32 rounds to the nearest whole number, with halves going to
        /// the even value, so 10.5 gives 10 and 11.5 gives 12.
        /// </summary>
        public int MeasureString(string strText)
        {
          Graphics g = frmParent.CreateGraphics();

          SizeF stringSize = g.MeasureString(strText, PrintFont);

          int strLengthInPixels = Convert.ToInt32(stringSize.Width);

          return strLengthInPixels;
        }

        /// <summary>
        /// Copies the row currently loaded into sqlvoter into a new print cache entry, so GetData
        /// must be called for the wanted row first.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print PrintVoter()
          {
            TrlCore_Cache_Voter_List_Print voter;
            int age;

            int currentyear = DateTime.Now.Year;

            voter = new TrlCore_Cache_Voter_List_Print(context);

            // First and last names are trimmed and the middle name is not; first "A", empty
            // middle, last "B" and contact id 7 give "A  B [7]", with two spaces.
            voter.name = sqlvoter.FirstName.Text.Trim() + " " + sqlvoter.MiddleName.Text + " " + sqlvoter.LastName.Text.Trim() + " [" + sqlvoter.ContactId.Data.ToString() + "]";
            voter.party = sqlvoter.Party.Text.Trim();

            // A null birth date sets the missing flag and an empty age string instead of computing
            // an age.
            if (sqlvoter.BirthDate.NullValue)
            {
              voter.BirthDateMissing = true;
              voter.age = "";
            }
            else
            {
              voter.birthdate = sqlvoter.BirthDate.Data;
              // Age is the difference of calendar years only, so months and days of the birth date
              // have no effect on it.
              age = currentyear - voter.birthdate.Year;
              voter.age = age.ToString();
            }

            voter.Regdate = sqlvoter.RegistrationDate.Data;

            voter.phoneNumber = sqlvoter.PhoneHome.Text.Trim();

            // The percent value is printed as stored with a "%" suffix, so 75 becomes "75%".
            voter.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";

            voter.emailPrimary = sqlvoter.EmailAddress.Text;
            voter.emailAlt = sqlvoter.AltEmailAddress.Text;

            return voter;
          }



        #region the print,printpage and endprint steps

        /// <summary>
        /// Builds the whole print object list and returns true only if the data load was cancelled.
        /// Cancelling the progress screen stops adding streets but still returns false, so Launch
        /// opens a preview of the streets already added.
        /// </summary>
        public bool Run()
        {

            // PrintFont is set before anything else, since MeasureString measures with it.
            PrintFont = PrintFont_Arial8;
            TrlCore_StreetGroup streetgroup;
            TrlCore_HouseholdGroup householdgroup;

            bool flgCancelled = GetVoterData();
            if (flgCancelled) return true;

            DefineHeader();

            StreetGroupArray = sqlvoter.Household_GetStreetGroups(WalkOrderType, true);

            // The progress screen is sized to the street count and closed in the finally block,
            // even if an exception occurs while adding objects.
            ExtDesk_Compact_Progress screen = new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
            screen.Launch();
            screen.SetText("Preparing Walk List...");
            try
            {
             
              for (int i = 0; i < StreetGroupArray.Count; i++)
              {
                screen.Step();

                // The text shows the index before the current street is added, so the first street
                // reads "0 of N streets processed."
                screen.SetText(i.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");

                if (screen.Cancel)
                {
                  break;
                }

                //Print the current street page
                streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];

                // For this walk order, the odd-number flag is seeded from the first household of
                // the first street so that household does not trigger a page break; this reads
                // Households[0], so the first street must have at least one household.
                if(WalkOrderType == 46673)
                    {
                    if (i == 0)
                        {
                        householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[0];
                        BreakPagefor2PersonWalkLast = householdgroup.OddHouseNumber;
                        }
                    }


                Run_PrintStreet(streetgroup,i,StreetGroupArray.Count);
              }
            }
            finally
            {
              screen.Close();
            }


            return false;
        }

        /// <summary>
        /// Adds all households of one street, with page breaks. For walk order 46673, a break
        /// object is added before each household whose odd or even house number differs from the
        /// previous one. If any such break was added on this street, the end-of-street break is
        /// skipped. Otherwise, when BreakPageOnStreetChange is set, a break is added after every
        /// street except the last: with 3 streets, intNumber 2 gives 3 &lt; 3, so none.
        /// </summary>
        public void Run_PrintStreet(TrlCore_StreetGroup streetgroup,int intNumber,int intCount)
            {
            // Cleared once an odd/even break has been added on this street, which suppresses the
            // end-of-street break below.
            bool printpagebreaktemp = true;

            TrlCore_HouseholdGroup householdgroup;

            for (int k = 0; k < streetgroup.Households.Count; k++)
                {
                householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[k];


                if (WalkOrderType == 46673)
                    {
                    if (householdgroup.OddHouseNumber != BreakPagefor2PersonWalkLast)
                        {
                        BreakPagefor2PersonWalkLast = householdgroup.OddHouseNumber;
                        TrlDesk_PrintObj_CustomWalkList pbodystreetpagebreak;
                        pbodystreetpagebreak = new TrlDesk_PrintObj_CustomWalkList(context);
                        pbodystreetpagebreak.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);

                        // StartStreetOnOddPage only picks the break style here; "pagebreakodd"
                        // versus "pagebreak" is the sole difference between the two branches.
                        if (StartStreetOnOddPage)
                            pbodystreetpagebreak.bodystyle = "pagebreakodd";
                        else
                            pbodystreetpagebreak.bodystyle = "pagebreak";

                        pbodystreetpagebreak.flgPrintGridlines = PrintGridLines;

                        AddPrintObjects(pbodystreetpagebreak);

                        printpagebreaktemp = false;
                        }
                    }


                Run_PrintStreet_PrintHousehold(streetgroup,householdgroup);
                }

            if (printpagebreaktemp == true)
                {
                if (BreakPageOnStreetChange == true)
                    {
                    if (intNumber + 1 < intCount)
                        {
                       
                        TrlDesk_PrintObj_CustomWalkList pbodystreetpagebreak;
                        pbodystreetpagebreak = new TrlDesk_PrintObj_CustomWalkList(context);
                        pbodystreetpagebreak.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
                       
                        if (StartStreetOnOddPage)
                            pbodystreetpagebreak.bodystyle = "pagebreakodd";
                        else
                            pbodystreetpagebreak.bodystyle = "pagebreak";

                        pbodystreetpagebreak.flgPrintGridlines = PrintGridLines;

                        AddPrintObjects(pbodystreetpagebreak);
                        }
                    }
                }

            }

        /// <summary>
        /// Adds one body object per voter in the household; only the first carries the address line
        /// and the font choice. When SkipHouseholdWhenPhoneNumbersMissing is set, the household is
        /// dropped unless at least one voter has a non-empty home phone. Voters[0] is read without
        /// a count check, so every household passed in needs at least one voter.
        /// </summary>
        public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
            {
              TrlDesk_PrintObj_CustomWalkList pbodyhousehold;

              TrlCore_Cache_Voter_List_Print voter;
              DataRow row;
              String strAddress = "";
              int intvoterprinted;

              if(SkipHouseholdWhenPhoneNumbersMissing)
                {

                    intvoterprinted = 0; 
                    // Stops at the first voter with a phone, so the counter is at most 1; it only
                    // tells whether any was found.
                    for (int m = 0; m < householdgroup.Voters.Count; m++)
                        {
                        row = (DataRow)householdgroup.Voters[m];
                        sqlvoter.GetData(row);

                        if (sqlvoter.PhoneHome.Text != "")
                            {
                            intvoterprinted++;
                            break;
                            }
                        }
                    if (intvoterprinted == 0)
                        return;
                }
              
              // The phone check above changed the row loaded in sqlvoter, so the first voter is
              // loaded again before it is read.
              row = (DataRow)householdgroup.Voters[0];
              sqlvoter.GetData(row);

              pbodyhousehold = new TrlDesk_PrintObj_CustomWalkList(context);
              pbodyhousehold.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
              pbodyhousehold.bodystyle = "bodySimple5";
              pbodyhousehold.flgPrintGridlines = PrintGridLines;

              // FontSize holds the dialog id: 46365 picks Arial 10, 46366 picks Arial 12, and
              // every other value, including the default 0, picks Arial 8.
              switch(FontSize)
              {
                case 46365:
                  pbodyhousehold.FontNormal = PrintFont_Arial10;
                  pbodyhousehold.FontBold = PrintFont_Arial10Bold;
                  break;
                case 46366:
                  pbodyhousehold.FontNormal = PrintFont_Arial12;
                  pbodyhousehold.FontBold = PrintFont_Arial12Bold;
                  break;
                default:
                  pbodyhousehold.FontNormal = PrintFont_Arial8;
                  pbodyhousehold.FontBold = PrintFont_Arial8Bold;
                  break;
              }
            
              pbodyhousehold.ColumnCount = 4;
              pbodyhousehold.ColumnWidth = 187;

              // The address reads Street, then Street2 only when non-empty, then city, state and
              // zip. Street S, empty Street2, city C, state T and zip Z give "S, C, T  Z  [...]",
              // with the precinct labels and values from the street group inside the brackets.
              strAddress = sqlvoter.sqladdressHome.Street.Text.Trim();

              if (sqlvoter.sqladdressHome.Street2.Text != "")
                strAddress = strAddress + ", " + sqlvoter.sqladdressHome.Street2.Text;

              strAddress = strAddress + ", " + sqlvoter.sqladdressHome.City.Text + ", " + sqlvoter.sqladdressHome.State.Text + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();

              strAddress = strAddress + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", " + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";
              
              pbodyhousehold.strAddress = strAddress.Trim();

              voter = PrintVoter();
              pbodyhousehold.VoterArry.Add(voter);

              AddPrintObjects(pbodyhousehold);

              //just the rest of the household
              for (int m = 1; m < householdgroup.Voters.Count; m++)
                  {

                  row = (DataRow)householdgroup.Voters[m];
                  sqlvoter.GetData(row);

                  voter = PrintVoter();

                  // The remaining voters each get their own object with a null address, so only
                  // the household's first row carries the assembled address.
                  pbodyhousehold = new TrlDesk_PrintObj_CustomWalkList(context);
                  pbodyhousehold.SetSize(Print_Size_Item1, Print_Size_Item2, Print_Size_Item3, Print_Size_Item4, Print_Size_Item5, Print_Size_Item6, Print_Size_Name);
                  pbodyhousehold.bodystyle = "bodySimple5";
                  pbodyhousehold.flgPrintGridlines = PrintGridLines;
                  pbodyhousehold.ColumnCount = 4;
                  pbodyhousehold.ColumnWidth = 187;
                  pbodyhousehold.strAddress = null;

                  pbodyhousehold.VoterArry.Add(voter);

                  AddPrintObjects(pbodyhousehold);
                  }
            }

       #endregion
    }
}
