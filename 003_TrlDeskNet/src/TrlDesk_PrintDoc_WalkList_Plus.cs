/*
 * Builds and previews a printable walk list for the voters currently shown in a voter list window.
 * Launch creates the document, copies the list's voter table into it, and calls LoadList, which
 * reloads those voters sorted by street name and number and tags each row with its house number
 * and whether that number is odd. Run then makes two passes over the rows: first odd-numbered
 * addresses, then even or unknown ones. It emits one print object per address, holding a cache
 * entry per resident with that voter's logs, wrapped note, lawn signs and contributions. The
 * finished document is handed to a print preview card.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using TrlCore;
using TrlDeskNet;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
    /// <summary>
    /// Print document for a walk list that adds each voter's history beside the address. It shares
    /// the rows of sqlVoterPrint between Run and the Add methods, so those methods read whatever
    /// row Run last loaded.
    /// </summary>
    public class TrlDesk_PrintDoc_WalkList_Plus : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Per-voter detail tables. Run refills them for each voter through a group read before the
        /// Add methods format their rows.
        /// </summary>
        TrlCore_SqlTable_Contribution sqlcontribution;
        TrlCore_SqlTable_Log sqllog;
        /// <summary>
        /// The voter table of the list that launched the report. LoadList copies its alias and
        /// where clause, and sqlVoterPrint holds the reloaded, sorted rows that are actually
        /// printed.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterOriginal;
        public TrlCore_SqlTable_Voter sqlVoterPrint;
        TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign;

        /// <summary>
        /// Exposes the base class context publicly, for example to code that only has the document.
        /// </summary>
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Creates the detail tables and sets the report preferences. It also prepares the outer
        /// joins so that address columns come back with each row.
        /// </summary>
        public TrlDesk_PrintDoc_WalkList_Plus(TrlCore_Context context)
            : base(context)
        {
            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);

            sqllog = new TrlCore_SqlTable_Log(context, true);

            sqlvoterOriginal = new TrlCore_SqlTable_Voter(context);
            sqlVoterPrint = new TrlCore_SqlTable_Voter(context);



            // Set before ProcessPreferences so that call runs with this report id and layout
            // version.
            ReportId = 53237;
            ReportPreferenceVersion = 1; // bump this to a high number if you have a different print video layout/look for each version of a report
            ProcessPreferences();
            // BUILD QUERY


            sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
            // Outer join, so lawn signs without an address row are still returned. The selected
            // address columns feed the line built in AddLawnSign.
            sqlvoterlawnsign.JoinOuter_Address();
            ((ExtCore_SqlTable)sqlvoterlawnsign).SelectAll();
            ((ExtCore_SqlTable)sqlvoterlawnsign).SelectColumn(sqlvoterlawnsign.sqladdress.Street);
            ((ExtCore_SqlTable)sqlvoterlawnsign).SelectColumn(sqlvoterlawnsign.sqladdress.Street2);
            ((ExtCore_SqlTable)sqlvoterlawnsign).SelectColumn(sqlvoterlawnsign.sqladdress.City);
            ((ExtCore_SqlTable)sqlvoterlawnsign).SelectColumn(sqlvoterlawnsign.sqladdress.PrecinctCode);
            ((ExtCore_SqlTable)sqlvoterlawnsign).SelectColumn(sqlvoterlawnsign.sqladdress.PrecinctName);

            // This query setup is superseded once LoadList assigns a fresh sqlVoterPrint.
            sqlVoterPrint.JoinOuter_HomeAddress();
            ((ExtCore_SqlTable)sqlVoterPrint).SelectAll();
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.Street);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.City);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.State);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.StreetName);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.StreetNumber);



        }
        /// <summary>
        /// Appends one line per contribution row loaded for the current voter. With no rows,
        /// nothing is added.
        /// </summary>
        public void AddContribution(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
            if (sqlcontribution.dtable.Rows.Count != 0)
            {
                for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
                {
                    // for each voter, get the giving history and print it
                    sqlcontribution.GetData(i);
                    // Produces "[MM/dd/yyyy] amount description". The amount is formatted as
                    // currency in the current culture, and the description is trimmed, so it may
                    // end with a trailing space when empty.
                    string stradd = "[" + sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + "] " + sqlcontribution.Amount.Data.ToString("C")
                 + " " + sqlcontribution.NonMonetaryDescription.Text.Trim();

                    cachevoterlistprint.aryContributions.Add(stradd);
                }
            }
        }
        public void AddGroupsIssues(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
        }
        /// <summary>
        /// Appends one line per lawn sign row. The name comes from the row currently loaded in
        /// sqlVoterPrint, so Run must have loaded the matching voter first.
        /// </summary>
        public void AddLawnSign(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
            if (sqlvoterlawnsign.dtable.Rows.Count != 0)
            {
                for (int i = 0; i < sqlvoterlawnsign.dtable.Rows.Count; i++)
                {
                    // for each voter, get the lawn signs and print them
                    sqlvoterlawnsign.GetData(i);
                    string stradd = "";
                    // Joins the voter name, the installed flag, the precinct code and name, and
                    // the street of the sign's address, with single spaces between them.
                    stradd = sqlVoterPrint.GetLastFirstMiddle().Trim() + " Installed:" + sqlvoterlawnsign.InstalledFlag.Data.ToString() +
                        " " + sqlvoterlawnsign.sqladdress.PrecinctCode.Text.Trim() + " " + sqlvoterlawnsign.sqladdress.PrecinctName.Text.Trim() + " "
                        + sqlvoterlawnsign.sqladdress.Street.Text.Trim();
                    cachevoterlistprint.aryLawnSign.Add(stradd);
                }
            }
        }
        /// <summary>
        /// Appends each log row for the current voter as "[MM/dd/yyyy] content", with the content
        /// kept untrimmed.
        /// </summary>
        public void AddLogs(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
            if (sqllog.dtable.Rows.Count != 0)
            {
                for (int i = 0; i < sqllog.dtable.Rows.Count; i++)
                {
                    // for each voter, get the logs and print them
                    sqllog.GetData(i);
                    cachevoterlistprint.aryLogs.Add("[" + sqllog.DateTimeCreated.Data.ToString("MM/dd/yyyy") + "] " + sqllog.Content.Text);
                }
            }
        }
        /// <summary>
        /// Wraps the note into lines whose measured width stays under 725. It grows a candidate
        /// substring one character at a time, keeping start + len - 1 equal to i, so the candidate
        /// always ends at character i.
        /// </summary>
        public void AddNote(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint, string strNote)
        {
            // Newlines become spaces because each wrapped line is measured and printed as a single
            // line.
            strNote = strNote.Replace('\n', ' ');
            int start = 0;
            int len = 1;
            string targetstr = "";
            string targetprev = "";

            for (int i = 0; i < strNote.Length; i++)
            {
                targetprev = targetstr;
                // Candidate line from start through character i. The previous candidate is kept as
                // the last text known to fit.
                targetstr = strNote.Substring(start, len);
                int extra = this.MeasureString(targetstr);

                // When the candidate reaches 725, the previous candidate is emitted and a new line
                // starts at character i. Breaks fall at any character, not at word boundaries.
                // Example: if "abcde" measures 725 or more, "abcd" is added and the next line
                // starts with "e".
                if (extra >= 725)
                {
                    cachevoterlistprint.aryNote.Add(targetprev);
                    targetprev = "";
                    // Moves start to i, the character that overflowed, so that character begins
                    // the next line and is not lost.
                    start = start + len - 1;
                    len = 1;
                    targetstr = strNote.Substring(start, len);
                }
                // On the last character, whatever is in the candidate is flushed as the final
                // line. That line is at most one character past a width that fit.
                if (i + 1 == strNote.Length) //hit end of string
                {
                    cachevoterlistprint.aryNote.Add(targetstr);
                    targetstr = "";
                    targetprev = "";
                    len = 0;
                }
                len++;
            }
        }
        public void AddSupport(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
        }
        public void AddVolunteer(ref TrlCore.TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
        }
        /// <summary>
        /// Menu or event handler. The sender must be a TrlDesk_List_Voter, because the cast below
        /// throws otherwise.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);

            TrlDesk_PrintDoc_WalkList_Plus doc = new TrlDesk_PrintDoc_WalkList_Plus(context);
            doc.IsReport = true;
            doc.isStaticHeader = true; // draw the header onetime at top of document

            // The list's form becomes the parent for progress and preview dialogs and the Graphics
            // used by MeasureString.
            TrlDesk_List_Voter voterlist = (TrlDesk_List_Voter)sender;

            doc.frmParent = voterlist.formContainer;
            // Must be set before LoadList, which reads its table alias and where clause.
            doc.sqlvoterOriginal = voterlist.sqlvoter;
            doc.LoadList();

            // Run returns false whenever it completes, so the preview is shown unless an exception
            // escapes. A cancelled run still previews the pages built so far.
            if (doc.Run())
                return;

            ExtDesk_Card_PrintPreview card;
            card = new ExtDesk_Card_PrintPreview(context, doc.frmParent, "");
            card.ctlPrintPreview.Document = (PrintDocument)doc;
            doc.frmParent.CallDialogDepending(card);
        }
        /// <summary>
        /// Rebuilds sqlVoterPrint from the original list's filter and adds the computed Number,
        /// Odd, Block and Printed columns that Run reads.
        /// </summary>
        public void LoadList()
        {
            sqlVoterPrint = new TrlCore_SqlTable_Voter(context);
            // Keeps the original table alias so that the where clause copied below refers to the
            // same name.
            sqlVoterPrint.TableNameAs = sqlvoterOriginal.TableNameAs;

            sqlVoterPrint.JoinOuter_HomeAddress();
            ((ExtCore_SqlTable)sqlVoterPrint).SelectAll();
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.AddressId);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.Street);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.City);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.State);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.StreetName);
            ((ExtCore_SqlTable)sqlVoterPrint).SelectColumn(sqlVoterPrint.sqladdressHome.StreetNumber);

            int isOddorEven, intOddorEven;
            // Sorts by street name, then street number. Run depends on this, because voters at one
            // address must be adjacent and each street change starts a new page.
            sqlVoterPrint.strOrder = sqlVoterPrint.sqladdressHome.StreetName.SqlColName + "," + sqlVoterPrint.sqladdressHome.StreetNumber.SqlColName;
            sqlVoterPrint.strWhere = sqlvoterOriginal.strWhere;

            sqlVoterPrint.ShowProgressBarDuringLoad = true;
            sqlVoterPrint.SqlLoad((ExtCore_SqlConn)null);

            // These columns are added after loading and exist only in the in-memory table, so they
            // must be filled row by row below.
            sqlVoterPrint.dtable.CreateColumn("Number", typeof(int));
            sqlVoterPrint.dtable.CreateColumn("Odd", typeof(bool));
            sqlVoterPrint.dtable.CreateColumn("Block", typeof(int));
            sqlVoterPrint.dtable.CreateColumn("Printed", typeof(bool));

            for (int i = 0; i < sqlVoterPrint.dtable.Rows.Count; i++)
            {
                sqlVoterPrint.GetData(i);
                isOddorEven = sqlVoterPrint.GetStreetNumberEvenOddStatus(out intOddorEven);
                // Status 1 marks the row odd. Status 2 and any other status are stored as not odd,
                // so rows with an unknown number print in the even pass.
                switch (isOddorEven)
                {
                    case (1):
                        sqlVoterPrint.drow["Odd"] = true;
                        break;
                    case (2):
                        sqlVoterPrint.drow["Odd"] = false;
                        break;
                    default:
                        sqlVoterPrint.drow["Odd"] = false;
                        break;
                }
                sqlVoterPrint.drow["Number"] = intOddorEven;
                // Hundred block of the house number, by integer division. For example, 1234 gives
                // 12 and 56 gives 0.
                sqlVoterPrint.drow["Block"] = intOddorEven / 100;
            }
        }
        /// <summary>
        /// Returns the width of the text in PrintFont, measured on the parent form's screen
        /// Graphics and rounded to the nearest integer. AddNote compares this width against 725.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics g = frmParent.CreateGraphics();
            SizeF size = g.MeasureString(strText, PrintFont);
            int width = System.Convert.ToInt32(size.Width);
            return width;
        }
        /// <summary>
        /// Fills the document's print objects in order: the static header, the odd header, the
        /// odd-side addresses, a page break, the even header, then the even-side addresses. blnOdd
        /// selects the pass, and i restarts at 0 when the odd pass ends.
        /// </summary>
        public bool Run()
        {
            bool blnOdd = true;
            bool blnrepeat = true;
            TrlDesk_PrintObj_WalkingList printobj = new TrlDesk_PrintObj_WalkingList(context);

            string strfulladdress = "";
            int age;
            System.DateTime now = System.DateTime.Now;
            int currentyear = now.Year;
            string strStreetName = "";
            // The bodystyle string picks how each print object is drawn. Header objects carry no
            // voter data.
            printobj.bodystyle = "staticheader";
            this.AddPrintObjects(printobj);

            printobj = new TrlDesk_PrintObj_WalkingList(context);
            printobj.bodystyle = "headerodd";
            this.AddPrintObjects(printobj);
            // The progress dialog counts one pass of rows, and the text shows which side is being
            // processed.
            ExtDesk_Compact_Progress frmprog = new ExtDesk_Compact_Progress(context, frmParent, sqlVoterPrint.dtable.Rows.Count);
            frmprog.Launch();
            try
            {
                int i = 0;
                while (i < sqlVoterPrint.dtable.Rows.Count)
                {
                    if (frmprog.Cancel)
                    {
                        break;
                    }
                    string strOddorEven = "";
                    if (blnOdd)
                        strOddorEven = "Odd Streets,";
                    else
                        strOddorEven = "Even Streets,";
                    frmprog.SetText(strOddorEven + " " + i.ToString() + " of " + sqlVoterPrint.dtable.Rows.Count.ToString() + " records processed.");
                    sqlVoterPrint.GetData(i);
                    // Rows that the list marks as not included are skipped in both passes.
                    if (sqlVoterPrint.RowIncluded == false)
                    {
                        i++;
                        continue;
                    }
                    // Rows of the other parity are skipped. When the skip reaches the end of the
                    // rows during the odd pass, the even pass begins with a page break and an even
                    // header.
                    if ((bool)sqlVoterPrint.drow["Odd"] != blnOdd)
                    {
                        i++;
                        if (i > sqlVoterPrint.dtable.Rows.Count)
                        {
                            blnOdd = false;
                            i = 0;
                            printobj = new TrlDesk_PrintObj_WalkingList(context);
                            printobj.bodystyle = "pagebreak";
                            this.AddPrintObjects(printobj);
                            printobj = new TrlDesk_PrintObj_WalkingList(context);
                            printobj.bodystyle = "headereven";
                            this.AddPrintObjects(printobj);
                            strStreetName = "";
                            strfulladdress = "";
                            continue;
                        }
                        // i has just passed the last row. Switching sides also clears the current
                        // street, so the first even street does not trigger an extra page break.
                        if (i == sqlVoterPrint.dtable.Rows.Count)
                        {
                            if (blnOdd)
                            {
                                blnOdd = false;
                                i = 0;
                                printobj = new TrlDesk_PrintObj_WalkingList(context);
                                printobj.bodystyle = "pagebreak";
                                this.AddPrintObjects(printobj);
                                printobj = new TrlDesk_PrintObj_WalkingList(context);
                                printobj.bodystyle = "headereven";
                                this.AddPrintObjects(printobj);
                                strStreetName = "";
                                strfulladdress = "";
                                continue;
                            }
                        }
                        else
                            continue;
                    }
                    // Each new street starts on a new page. No break is added before the first
                    // street of a pass, because strStreetName is empty then.
                    if (strStreetName != sqlVoterPrint.sqladdressHome.StreetName.Text.Trim())
                    {
                        if (strStreetName != "")
                        {
                            printobj = new TrlDesk_PrintObj_WalkingList(context);
                            printobj.bodystyle = "pagebreak";
                            this.AddPrintObjects(printobj);
                        }

                        strStreetName = sqlVoterPrint.sqladdressHome.StreetName.Text.Trim();
                    }
                    // One bodyPlus object collects every consecutive voter sharing the same
                    // street, second street line and zip.
                    printobj = new TrlDesk_PrintObj_WalkingList(context);
                    printobj.bodystyle = "bodyPlus";
                    strfulladdress = sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim() +
                        " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();
                    printobj.strAddress = strfulladdress.Trim();

                    // The condition compares against the row loaded at the end of the previous
                    // iteration. The loop therefore stops at the first row whose combined address
                    // differs, leaving i on that row for the outer loop.
                    while (strfulladdress == sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim() +
                        " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim())
                    {
                        TrlCore_Cache_Voter_List_Print cachevoterlistprint = new TrlCore_Cache_Voter_List_Print(context);
                        cachevoterlistprint.name = sqlVoterPrint.FirstName.Text.Trim() + " " + sqlVoterPrint.LastName.Text.Trim();
                        cachevoterlistprint.party = sqlVoterPrint.Party.Text.Trim();
                        cachevoterlistprint.birthdate = sqlVoterPrint.BirthDate.Data;
                        // Age is the difference of calendar years only, so it ignores whether the
                        // birthday has passed this year.
                        age = currentyear - cachevoterlistprint.birthdate.Year;
                        cachevoterlistprint.age = age.ToString();
                        cachevoterlistprint.Regdate = sqlVoterPrint.RegistrationDate.Data;
                        cachevoterlistprint.phoneNumber = sqlVoterPrint.PhoneHome.Text.Trim();
                        cachevoterlistprint.votepercent = sqlVoterPrint.VoteHistoryPercent.Data.ToString() + "%";

                        // Batches the three per-voter queries on one ContactId parameter. Send
                        // must run before the Add methods read the tables.
                        ExtCore_SqlGroupRead group = new ExtCore_SqlGroupRead(context);
                        ExtCore_SqlParm parm1 = group.AddParm_Integer(sqlVoterPrint.ContactId.Data);
                        group.Read(sqllog, sqllog.SelectRowsForVoter(parm1));
                        group.Read(sqlvoterlawnsign, sqlvoterlawnsign.SelectRowsForVoter(parm1));
                        group.Read(sqlcontribution, sqlcontribution.SelectRowsForVoter(parm1));
                        group.Send();

                        // The order of these calls sets the order of the data within the cache
                        // entry. The note is wrapped only when it is non-empty.
                        AddLogs(ref cachevoterlistprint);
                        if(sqlVoterPrint.Notes.Text.Trim() != "")
                            AddNote(ref cachevoterlistprint, sqlVoterPrint.Notes.Text.Trim());
                        AddLawnSign(ref cachevoterlistprint);
                        AddContribution(ref cachevoterlistprint);

                        printobj.VoterArry.Add(cachevoterlistprint);
                        i++;

                        // Loads the next row so the while condition can test whether it shares the
                        // address.
                        if (i < sqlVoterPrint.dtable.Rows.Count)
                        {
                            sqlVoterPrint.GetData(i);
                            frmprog.Step();
                            blnrepeat = true;
                        }
                        else
                        {
                            // At the end of the odd pass, the current address object is added
                            // first, then the even pass begins from row 0. The outer loop resumes
                            // with blnOdd false.
                            if (blnOdd)
                            {
                                this.AddPrintObjects(printobj);
                                blnOdd = false;
                                i = 0;
                                printobj = new TrlDesk_PrintObj_WalkingList(context);
                                printobj.bodystyle = "pagebreak";
                                this.AddPrintObjects(printobj);
                                printobj = new TrlDesk_PrintObj_WalkingList(context);
                                printobj.bodystyle = "headereven";
                                this.AddPrintObjects(printobj);
                                strStreetName = "";
                                blnrepeat = false;

                                break;
                            }
                            else
                            {
                                blnrepeat = false;
                                break;
                            }
                        }
                    }
                    // blnrepeat is false only when the inner loop stopped at the end of the rows.
                    // In the odd pass the object was already added, so this keeps it from being
                    // added twice.
                    if (blnrepeat)
                        this.AddPrintObjects(printobj);
                    blnrepeat = true;
                }
            }
            finally
            {
                // Closes the progress dialog even if building the pages throws.
                frmprog.Close();
            }
            return false;
        }
    }
}
