/*
 * Builds a printable walk list of voters grouped by street and household, with each voter's log
 * entries and wrapped notes. Launch is the entry point. It takes the voter list that raised the
 * event and copies its filter into LoadList. LoadList reloads the voters sorted by street name and
 * number and tags each row with odd/even, number and block-of-100 columns. Run then walks those
 * rows twice, first for odd-numbered addresses and then for even ones, queuing header, page-break
 * and household print objects through AddPrintObjects; Launch opens a print preview once Run
 * returns false.
 */
using TrlCore;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_WalkList_Plus_Issue_Support: TrlDesk_PrintDocument
    {
        // class to print walk list
        private TrlCore_SqlTable_Contribution sqlcontribution;
        /// <summary>
        /// Holds the log rows for one voter at a time; Run refills it through a group read before
        /// each AddLogs call.
        /// </summary>
        private TrlCore_SqlTable_Log sqllog;
        /// <summary>
        /// LoadList copies this table's WHERE clause and table alias, so the printout covers the
        /// same voters the list uses; Launch replaces the instance created in the constructor with
        /// the list's own table.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterOriginal; // in cases where voter sqltable already exists
        public TrlCore_SqlTable_Voter sqlVoterPrint; // where loading data to print
        private TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign;


        public TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_WalkList_Plus_Issue_Support(TrlCore_Context context) : base(context)
        {
            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
            sqllog = new TrlCore_SqlTable_Log(context, true);
            sqlvoterOriginal = new TrlCore_SqlTable_Voter(context);
            sqlVoterPrint = new TrlCore_SqlTable_Voter(context);
            sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context, true);

            ReportId = 53238;
            ReportPreferenceVersion = 1;

            base.ProcessPreferences();

            // LoadList replaces sqlVoterPrint with a new table, so this join and column setup only
            // holds until LoadList runs.
            sqlVoterPrint.JoinOuter_HomeAddress();
            sqlVoterPrint.SelectAll();
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.City);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.State);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetName);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetNumber);
        }

        /// <summary>
        /// Loads the contributions of the voter whose row is currently loaded in sqlVoterPrint,
        /// clearing earlier rows first so one voter's list does not carry into the next. It adds
        /// one line per contribution: the date as [MM/dd/yyyy], the amount in the current culture's
        /// currency format, then the trimmed non-monetary description. Nothing is added when the
        /// voter has none.
        /// </summary>
        public void AddContribution(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
            sqlcontribution.Clear();

            sqlcontribution.LoadRowsForVoter(sqlVoterPrint.ContactId.Data);

            if (sqlcontribution.dtable.Rows.Count != 0)
                for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
                {
                    sqlcontribution.GetData(i);
                    cachevoterlistprint.aryContributions.Add("[" + sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + "] " + sqlcontribution.Amount.Data.ToString("C") + " " + sqlcontribution.NonMonetaryDescription.Text.Trim());
                }
        }

        /// <summary>
        /// Adds one "[MM/dd/yyyy] content" line per row already held in sqllog; it loads nothing
        /// itself, so the caller must fill sqllog for the voter first, as Run does with a group
        /// read.
        /// </summary>
        public void AddLogs(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
            if (sqllog.dtable.Rows.Count != 0)
                for (int i = 0; i < sqllog.dtable.Rows.Count; i++)
                {
                    sqllog.GetData(i);
                    cachevoterlistprint.aryLogs.Add("[" + sqllog.DateTimeCreated.Data.ToString("MM/dd/yyyy") + "] " + sqllog.Content.Text);
                }
        }


        /// <summary>
        /// Wraps a note into lines narrower than 725 units as measured by MeasureString, growing a
        /// substring one character at a time. The loop keeps start + step - 1 equal to i, so temp
        /// always ends at the current character and temp2 is the last piece that fitted. Lines
        /// break at any character, not at word boundaries.
        /// </summary>
        public void AddNote(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint, string strNote)
        {   // take note and format it to fit print page
            // Newlines become spaces so the note is wrapped only by width.
            strNote = strNote.Replace('\n', ' ');
            int start = 0;
            int step = 1;
            string temp = "";
            string temp2 = "";

            for (int i = 0; i < strNote.Length; i++)
            {
                temp2 = temp;
                temp = strNote.Substring(start, step);
                // Example: if characters 0 to 79 fit and adding character 80 reaches 725, temp2
                // (characters 0 to 79) becomes a line, start moves to 80 and the next line begins
                // with that character.
                if (MeasureString(temp) >= 725)
                {
                    cachevoterlistprint.aryNote.Add(temp2);
                    temp2 = "";
                    start = start + step - 1;
                    step = 1;
                    temp = strNote.Substring(start, step);
                }
                // The final piece is added whether or not it reached the limit; an empty note
                // never enters the loop and adds nothing.
                if (i + 1 == strNote.Length)  // on the last loop
                {
                    cachevoterlistprint.aryNote.Add(temp);
                    temp = "";
                    temp2 = "";
                    step = 0;
                }
                step++;
            }
        }
        /// <summary>
        /// Event handler for a voter list: the sender is cast to TrlDesk_List_Voter to get the
        /// parent form and the voter table whose filter is printed, so it must be that type.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_WalkList_Plus_Issue_Support printdoc = new TrlDesk_PrintDoc_WalkList_Plus_Issue_Support(context);

            // set isReport and isStaticHeader
            printdoc.IsReport = true;
            printdoc.isStaticHeader = true;

            TrlDesk_List_Voter from_List_Voter = ((TrlDesk_List_Voter)sender);

            // set parent
            printdoc.frmParent = from_List_Voter.formContainer;

            // grab sqlvoter from desk list
            printdoc.sqlvoterOriginal = from_List_Voter.sqlvoter;

            // load data to print
            printdoc.LoadList();

            // run preview
            if (printdoc.Run()) return;

            // The print document itself becomes the preview control's document, and the dialog is
            // opened from the list's parent form.
            ExtDesk_Card_PrintPreview cardpreview = new ExtDesk_Card_PrintPreview((ExtCore_Context)context, printdoc.frmParent, "");
            cardpreview.ctlPrintPreview.Document = (PrintDocument)printdoc;
            printdoc.frmParent.CallDialogDepending((object)cardpreview);
        }
        /// <summary>
        /// Builds a fresh voter table with the same alias and WHERE clause as sqlvoterOriginal,
        /// joined to the home address and ordered by street name then street number. It loads the
        /// table with a progress bar, then adds four computed columns.
        /// </summary>
        public void LoadList()
        {
            sqlVoterPrint = new TrlCore_SqlTable_Voter((TrlCore_Context)context); //Load Voter to Print
            sqlVoterPrint.TableNameAs = sqlvoterOriginal.TableNameAs;
            sqlVoterPrint.JoinOuter_HomeAddress();                                             //Setting Joins / WHERE / Col
            sqlVoterPrint.SelectAll();
            //select specific columns
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.AddressId);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.City);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.State);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetName);
            sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetNumber);
            int oddNumber;
            int lastStreetNumber = 0;
            // This order puts each street's rows together and rows with the same street number
            // next to each other, which Run relies on to break pages per street and to group
            // households.
            sqlVoterPrint.strOrder = sqlVoterPrint.sqladdressHome.StreetName.SqlColName + ","//Sorts by Streetname,Streetnumber
                                   + sqlVoterPrint.sqladdressHome.StreetNumber.SqlColName;
            sqlVoterPrint.strWhere = sqlvoterOriginal.strWhere;

            sqlVoterPrint.ShowProgressBarDuringLoad = true;
            sqlVoterPrint.SqlLoad(null);

            // The added columns are filled per row in the loop below; Printed is created but not
            // set here.
            sqlVoterPrint.dtable.CreateColumn("Number", typeof(int));//Add new column "Number" fills as INT
            sqlVoterPrint.dtable.CreateColumn("Odd", typeof(bool));//Add new column "Odd or Even" fills as BOOL
            sqlVoterPrint.dtable.CreateColumn("Block", typeof(int));//Add new column "Block" fills as INT
            sqlVoterPrint.dtable.CreateColumn("Printed", typeof(bool));//Add new column "Printed" fills as BOOL

            for (int i = 0; i < sqlVoterPrint.dtable.Rows.Count; i++)                          //Parses Rows
            {
                sqlVoterPrint.GetData(i);
                // The returned status picks the Odd value: 1 gives true, while 2 and any other
                // value give false, so rows with any other status print in the even pass. The
                // street number written to the out parameter goes into Number.
                oddNumber = sqlVoterPrint.GetStreetNumberEvenOddStatus(out lastStreetNumber);  //Calculates Odd Or Even
                switch (oddNumber)                                                             //Fills column ODD (T/F)
                {
                    case 1:
                        sqlVoterPrint.drow["Odd"] = true;
                        break;
                    case 2:
                        sqlVoterPrint.drow["Odd"] = false;
                        break;
                    default:
                        sqlVoterPrint.drow["Odd"] = false;
                        break;
                }
                sqlVoterPrint.drow["Number"] = lastStreetNumber;// fills StreetNum in "Number Collumn"
                // Integer division puts each number in a block of 100, e.g. 1234 gives 12 and 99
                // gives 0.
                sqlVoterPrint.drow["Block"] = (lastStreetNumber / 100);// fils where this guy lies in a block of 100 linear ascending "integerly" 
            }
        }
        /// <summary>
        /// Measures text width in PrintFont on a Graphics created from the parent form, so
        /// frmParent must be set first (Launch does this). Convert.ToInt32 rounds the float width
        /// to the nearest integer.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics g = frmParent.CreateGraphics();
            SizeF size = g.MeasureString(strText, PrintFont);
            int width = System.Convert.ToInt32(size.Width);

            return width;
        }

        /// <summary>
        /// Builds the print objects in two passes over the sorted rows: odd_or_even is true first
        /// for odd addresses, then false for even ones, with i restarting at 0 between passes. Each
        /// row that passes the RowIncluded and Odd checks starts a bodyPlus object that collects it
        /// and the following rows of the same address. Returns false whenever it completes, which
        /// lets Launch show the preview.
        /// </summary>
        public bool Run()
        {
            ExtCore_SqlParm parm;
            ExtCore_SqlGroupRead read;

            bool odd_or_even = true;
            bool voter_txt_set = true;
            TrlDesk_PrintObj_WalkingList walkPrx;

            string strOldAddress = "";
            string strVoterAddress = "";
            int voterAge;
            DateTime now = DateTime.Now;
            int nowYear = now.Year;
            string strVoterStreetName = "";

            // The static header and the odd-pass header are queued before any rows.
            walkPrx = new TrlDesk_PrintObj_WalkingList(context);
            walkPrx.bodystyle = "staticheader";
            AddPrintObjects(walkPrx);

            walkPrx = new TrlDesk_PrintObj_WalkingList(context);
            walkPrx.bodystyle = "headerodd";
            AddPrintObjects(walkPrx);

            // The dialog is closed in the finally block even if a log read throws; pressing cancel
            // stops the loop and keeps whatever print objects were already queued.
            ExtDesk_Compact_Progress pdlgProgress = new ExtDesk_Compact_Progress(context, frmParent, sqlVoterPrint.dtable.Rows.Count);
            pdlgProgress.Launch();

            try
            {
                int i = 0;
                while (i < sqlVoterPrint.dtable.Rows.Count)
                {
                    if (pdlgProgress.Cancel)
                        break;

                    string oddEven = "";
                    if (odd_or_even)
                        oddEven = "Odd Streets,";
                    else
                        oddEven = "Even Streets,";

                    // E.g. "Odd Streets, 12 of 300 records processed."
                    pdlgProgress.SetText(oddEven + " " + i.ToString() + " of " + sqlVoterPrint.dtable.Rows.Count.ToString() + " records processed.");

                    sqlVoterPrint.GetData(i);

                    if (!sqlVoterPrint.RowIncluded)
                    {
                        i++;
                        continue;
                    }

                    // Rows belonging to the other pass are skipped. When skipping brings i to the
                    // end of the table during the odd pass, the even pass begins. A page break and
                    // the even header are queued, and the street and address trackers are reset so
                    // the first even street gets no extra page break.
                    if (!(((bool)sqlVoterPrint.drow["Odd"]) == odd_or_even))
                    {
                        i++;
                        if (i > sqlVoterPrint.dtable.Rows.Count)
                        {
                            odd_or_even = false;
                            i = 0;

                            walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                            walkPrx.bodystyle = "pagebreak";
                            AddPrintObjects(walkPrx);


                            walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                            walkPrx.bodystyle = "headereven";
                            AddPrintObjects(walkPrx);

                            strVoterStreetName = "";
                            strOldAddress = "";

                            continue;
                        }
                        else if (i == sqlVoterPrint.dtable.Rows.Count)
                        {
                            if (odd_or_even == true)//boolean: true false
                            {
                                odd_or_even = false;
                                i = 0;

                                walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                                walkPrx.bodystyle = "pagebreak";
                                AddPrintObjects(walkPrx);

                                walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                                walkPrx.bodystyle = "headereven";
                                AddPrintObjects(walkPrx);

                                strVoterStreetName = "";
                                strOldAddress = "";

                                continue;
                            }
                        }
                        else
                            continue;
                    }

                    // A new street name starts a new page, except for the first street of a pass,
                    // where strVoterStreetName is still empty.
                    if (strVoterStreetName != sqlVoterPrint.sqladdressHome.StreetName.Text.Trim())
                    {
                        if (strVoterStreetName != "")
                        {
                            walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                            walkPrx.bodystyle = "pagebreak";
                            AddPrintObjects(walkPrx);
                        }

                        strVoterStreetName = sqlVoterPrint.sqladdressHome.StreetName.Text.Trim();
                    }

                    walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                    walkPrx.bodystyle = "bodyPlus";

                    // The household key is trimmed Street, Street2 and ZipCode joined with spaces;
                    // the while loop below keeps adding voters while the loaded row has the same
                    // key.
                    strOldAddress = sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();

                    walkPrx.strAddress = strOldAddress.Trim();

                    while (strOldAddress == sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim())
                    {

                        TrlCore_Cache_Voter_List_Print voterCache = new TrlCore_Cache_Voter_List_Print(context);

                        voterCache.name = sqlVoterPrint.FirstName.Text.Trim() + " " + sqlVoterPrint.LastName.Text.Trim();
                        voterCache.party = sqlVoterPrint.Party.Text.Trim();
                        voterCache.birthdate = sqlVoterPrint.BirthDate.Data;
                        // Age is the difference of calendar years only; the month and day of birth
                        // are not considered.
                        voterAge = nowYear - voterCache.birthdate.Year;
                        voterCache.age = voterAge.ToString();
                        voterCache.Regdate = sqlVoterPrint.RegistrationDate.Data;
                        voterCache.phoneNumber = sqlVoterPrint.PhoneHome.Text.Trim();
                        voterCache.votepercent = sqlVoterPrint.VoteHistoryPercent.Data.ToString() + "%";

                        // Each voter's logs are fetched with a group read keyed by ContactId,
                        // filling sqllog before AddLogs reads it.
                        read = new ExtCore_SqlGroupRead(context);
                        parm = read.AddParm_Integer(sqlVoterPrint.ContactId.Data);
                        read.Read(sqllog, sqllog.SelectRowsForVoter(parm));

                        read.Send();

                        AddLogs(ref voterCache);
                        if (sqlVoterPrint.Notes.Text.Trim() != "")
                            AddNote(ref voterCache, sqlVoterPrint.Notes.Text.Trim());

                        walkPrx.VoterArry.Add(voterCache);

                        i++;

                        // Loading the next row here is what the while condition tests; when its
                        // key differs, the loop exits with voter_txt_set still true and the
                        // household object is queued below.
                        if (i < sqlVoterPrint.dtable.Rows.Count)
                        {
                            sqlVoterPrint.GetData(i);
                            pdlgProgress.Step();
                            voter_txt_set = true;
                        }
                        else
                            if (odd_or_even)
                            {
                                // End of table during the odd pass: the current household is
                                // queued here before the even pass starts, and voter_txt_set is
                                // cleared so it is not queued a second time below.
                                AddPrintObjects(walkPrx);

                                odd_or_even = false;
                                i = 0;

                                walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                                walkPrx.bodystyle = "pagebreak";
                                AddPrintObjects(walkPrx);


                                walkPrx = new TrlDesk_PrintObj_WalkingList(context);
                                walkPrx.bodystyle = "headereven";
                                AddPrintObjects(walkPrx);

                                strVoterStreetName = "";
                                voter_txt_set = false;
                                break;
                            }
                            else
                            {
                                voter_txt_set = false;
                                break;
                            }
                    }
                    if (voter_txt_set)
                        AddPrintObjects(walkPrx);

                    // Reset so the next household is queued unless an end-of-table branch clears
                    // it again.
                    voter_txt_set = true;
                }
            }

            finally
            {
                pdlgProgress.Close();
            }
            return false;
        }
    }
}
