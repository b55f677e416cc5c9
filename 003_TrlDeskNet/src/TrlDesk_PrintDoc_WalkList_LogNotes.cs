/*
 * Builds a printable note list for the voters shown in a voter list. Launch shows a filter dialog,
 * LoadList makes sure the list's voter table carries the needed columns, and Run walks that
 * table's view. For each run of consecutive voters sharing a street, second street line and ZIP
 * code, Run adds one address header, then for each voter a details line, their filtered log
 * entries and their free-text note. Every piece of output is a print object appended through
 * AddPrintObjects, so the order of the Add calls is the page layout. Run needs frmParent,
 * ctlLogNote_Type and flgLogNote_Private set first, and it creates sqllogtype, which AddLogs then
 * reads.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_PrintDoc_WalkList_LogNotes : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Set by Launch from the filter dialog; AddLogs prints only log entries whose type ID is
        /// checked here, so it must be assigned before Run.
        /// </summary>
        private ExtDesk_CheckedListPanel ctlLogNote_Type;
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }
        /// <summary>
        /// When true, AddLogs leaves out entries whose log type is marked private.
        /// </summary>
        private bool flgLogNote_Private;
        /// <summary>
        /// Filled per voter only by AddContribution.
        /// </summary>
        private TrlCore_SqlTable_Contribution sqlcontribution;
        /// <summary>
        /// Refilled for each voter in Run through a group read keyed by the voter's ContactId, then
        /// consumed by AddLogs.
        /// </summary>
        private TrlCore_SqlTable_Log sqllog;
        /// <summary>
        /// Created and loaded at the start of Run; AddLogs uses it to turn a log type ID into its
        /// name and private flag.
        /// </summary>
        private TrlCore_SqlTable_LogType sqllogtype;
        /// <summary>
        /// Voter table of the list the report was launched from; LoadList makes sqlVoterPrint refer
        /// to this same object.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterOriginal;
        /// <summary>
        /// The table Run iterates. Its current row is the voter that AddNote and AddContribution
        /// read.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlVoterPrint;
        private TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign;

        public TrlDesk_PrintDoc_WalkList_LogNotes(TrlCore_Context context)
            : base(context)
        {
            this.sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
            this.sqllog = new TrlCore_SqlTable_Log(context, true);
            this.sqlvoterOriginal = new TrlCore_SqlTable_Voter(context);
            this.sqlVoterPrint = new TrlCore_SqlTable_Voter(context);
            this.sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context, true);
            // Report ID and preference version are set before ProcessPreferences runs, since that
            // call follows them.
            base.ReportId = 53234;
            base.ReportPreferenceVersion = 1;
            base.ProcessPreferences();
            // Joins the home address so the street, city, state, ZIP and street-number columns
            // below can be selected.
            this.sqlVoterPrint.JoinOuter_HomeAddress();
            this.sqlVoterPrint.SelectAll();
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.Street);
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.Street2);
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.City);
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.State);
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.ZipCode);
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.StreetName);
            this.sqlVoterPrint.SelectColumn(this.sqlVoterPrint.sqladdressHome.StreetNumber);
        }

        /// <summary>
        /// Appends one line per contribution of the current sqlVoterPrint row, formatted as
        /// "[MM/dd/yyyy] amount description". The amount uses the current culture's currency
        /// format, and the non-monetary description is trimmed, so it may end up empty.
        /// </summary>
        public void AddContribution(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
            // Cleared first so rows from a previous voter never carry over into this voter's list.
            this.sqlcontribution.Clear();
            this.sqlcontribution.LoadRowsForVoter(this.sqlVoterPrint.ContactId.Data);
            if (this.sqlcontribution.dtable.Rows.Count != 0)
            {
                for (int i = 0; i < this.sqlcontribution.dtable.Rows.Count; i++)
                {
                    this.sqlcontribution.GetData(i);
                    cachevoterlistprint.aryContributions.Add("[" + this.sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + "] " + this.sqlcontribution.Amount.Data.ToString("C") + " " + this.sqlcontribution.NonMonetaryDescription.Text.Trim());
                }
            }
        }

        public void AddGroupsIssues(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
        }

        /// <summary>
        /// Prints the log entries loaded into sqllog for the current voter. Entries are dropped
        /// when their type is unchecked in the dialog, or when they are private and private entries
        /// are excluded. Each entry kept is word wrapped into one print object per line.
        /// </summary>
        public void AddLogs()
        {
            // With no log rows at all, neither the label nor any lines are added. With rows that
            // are all filtered out, the label is still printed alone.
            if (this.sqllog.dtable.Rows.Count != 0)
            {
                string s = "";
                ExtCore_ArrayList fsArrayList;
                Font objFont;
                Graphics objGraphics;
                TrlDesk_PrintObj_WalkingList obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                obj3.bodystyle = "labelLogNotes";
                base.AddPrintObjects(obj3);
                int num = 0;
                for (int i = 0; i < this.sqllog.dtable.Rows.Count; i++)
                {
                    this.sqllog.GetData(i);
                    // The type filter is checked before the type lookup, so unchecked types skip
                    // the lookup entirely.
                    if (!this.ctlLogNote_Type.GetIDChecked(this.sqllog.LogTypeId.Data))
                    {
                        continue;
                    }
                    // The privacy test on the next line reads sqllogtype right after this lookup,
                    // so the two lines must stay in this order.
                    s = this.sqllogtype.FindbyTypeID(this.sqllog.LogTypeId.Data);
                    if (this.flgLogNote_Private && this.sqllogtype.LogTypeIsPrivate.Data)
                    {
                        continue;
                    }
                    string sTextSource = "[" + this.sqllog.DateTimeCreated.Data.ToString("MM/dd/yyyy") + "], " + s + ": " + this.sqllog.Content.Text;
                    objFont = ExtDesk_Font.Arial_12pt_Regular;
                    objGraphics = this.frmParent.CreateGraphics();
                    // Wraps at a width of 0x2d5 (725) with Arial 12 pt, so each returned string
                    // becomes one printed line.
                    fsArrayList = ExtDesk_Graphics.GetWordWrappedLines(this.context, objGraphics, objFont, 0x2d5, sTextSource);
                    // num counts only entries that were actually printed, so a blank separator
                    // line goes between printed entries. No separator is added before the first
                    // one or for skipped entries.
                    if (num > 0)
                    {
                        obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                        obj3.bodystyle = "bodyLogLineNotes";
                        obj3.strLogLine = "";
                        base.AddPrintObjects(obj3);
                    }
                    foreach (string str2 in fsArrayList)
                    {
                        obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                        obj3.bodystyle = "bodyLogLineNotes";
                        obj3.strLogLine = str2;
                        base.AddPrintObjects(obj3);
                    }
                    num++;
                }
            }
        }

        /// <summary>
        /// Always adds the notes label. Only a note that is non-empty after trimming is wrapped at
        /// width 650 and printed, followed by one blank line.
        /// </summary>
        public void AddNote()
        {
            ExtCore_ArrayList fsArrayList;
            Font objFont;
            Graphics objGraphics;
            TrlDesk_PrintObj_WalkingList obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
            obj3.bodystyle = "labelNoteNotes";
            base.AddPrintObjects(obj3);
            if (this.sqlVoterPrint.Notes.Text.Trim() != "")
            {
                string sTextSource = this.sqlVoterPrint.Notes.Text.Trim();
                objFont = ExtDesk_Font.Arial_12pt_Regular;
                objGraphics = this.frmParent.CreateGraphics();
                fsArrayList = ExtDesk_Graphics.GetWordWrappedLines(this.context, objGraphics, objFont, 650, sTextSource);
                foreach (string str2 in fsArrayList)
                {
                    obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                    obj3.bodystyle = "bodyLogLineNotes";
                    obj3.strLogLine = str2;
                    base.AddPrintObjects(obj3);
                }
                obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                obj3.bodystyle = "bodyLogLineNotes";
                obj3.strLogLine = "";
                base.AddPrintObjects(obj3);
            }
        }

        public void AddSupport(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
        }

        public void AddVolunteer(ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
        {
        }

        /// <summary>
        /// Entry point for the voter list. The sender must be a TrlDesk_List_Voter, since its form
        /// and voter table are cast out of it. Order: show the dialog, stop on Cancel, LoadList,
        /// copy the filters, Run. The preview opens only when Run returns false.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_WalkList_LogNotes notes = new TrlDesk_PrintDoc_WalkList_LogNotes(context);
            notes.IsReport = true;
            notes.isStaticHeader = true;
            TrlDesk_List_Voter voter = (TrlDesk_List_Voter)sender;
            notes.frmParent = voter.formContainer;
            notes.sqlvoterOriginal = voter.sqlvoter;
            TrlDesk_Compact_Print_NoteList list = new TrlDesk_Compact_Print_NoteList(context, notes.frmParent);
            list.LaunchAsModalDialog();
            try
            {
                if (list.DialogResult == DialogResult.Cancel)
                {
                    // Returning inside the try still runs the finally, so the dialog is freed on
                    // Cancel too.
                    return;
                }
                notes.LoadList();
                // The filters are copied after LoadList and before Run, because AddLogs, called
                // from Run, reads both fields.
                notes.ctlLogNote_Type = list.ctlLogNote_Type;
                notes.flgLogNote_Private = list.ctlLogNote_Private.Checked;
                if (notes.Run())
                {
                    return;
                }
            }
            finally
            {
                // The dialog is freed before the preview is built, and the filter control is still
                // referenced through ctlLogNote_Type.
                list.FreeResources();
            }
            ExtDesk_Card_PrintPreview preview = new ExtDesk_Card_PrintPreview(context, notes.frmParent, "");
            preview.ctlPrintPreview.Document = notes;
            notes.frmParent.CallDialogDepending(preview);
        }

        /// <summary>
        /// Points sqlVoterPrint at the launching list's table, replacing the one the constructor
        /// set up. It then makes sure every column that Run, AddNote and the print objects read is
        /// selected, between the EnsureDataPresentOpen and EnsureDataPresentClose calls.
        /// </summary>
        public void LoadList()
        {
            this.sqlVoterPrint = this.sqlvoterOriginal;
            this.sqlVoterPrint.EnsureDataPresentOpen();
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.Party);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.RegistrationDate);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.BirthDate);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.PhoneHome);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.VoteHistoryPercent);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.Notes);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.AddressId);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.Street);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.Street2);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.City);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.State);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.ZipCode);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.StreetName);
            this.sqlVoterPrint.EnsureSelected(this.sqlVoterPrint.sqladdressHome.StreetNumber);
            this.sqlVoterPrint.EnsureDataPresentClose();
        }

        /// <summary>
        /// Returns the width of strText in PrintFont on the parent form's graphics, with the float
        /// width converted to the nearest int by Convert.ToInt32.
        /// </summary>
        public int MeasureString(string strText)
        {
            Graphics graphics = this.frmParent.CreateGraphics();
            Font fontPrintFont = base.PrintFont;
            SizeF ef = graphics.MeasureString(strText, fontPrintFont);
            return Convert.ToInt32(ef.Width);
        }

        /// <summary>
        /// Loads log types, adds the static header and the "Note list" title, then fills the
        /// document voter by voter under a progress window. It returns false on every path through
        /// this code.
        /// </summary>
        public bool Run()
        {
            this.sqllogtype = new TrlCore_SqlTable_LogType(this.context, this.context.global.sqldatabasePrimary, true);
            this.sqllogtype.SqlLoad();
            TrlDesk_PrintObj_WalkingList obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
            string str = "";
            int num = 0;
            DateTime now = DateTime.Now;
            int year = now.Year;
            obj3.bodystyle = "staticheader";
            base.AddPrintObjects(obj3);
            obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
            obj3.bodystyle = "headernew";
            obj3.headertext = "Note list";
            base.AddPrintObjects(obj3);
            ExtDesk_Compact_Progress progress = new ExtDesk_Compact_Progress(this.context, this.frmParent, this.sqlVoterPrint.dtable.Rows.Count);
            progress.Launch();
            try
            {
                int i = 0;
                // The outer loop iterates the dataview, so rows follow the view's order. The
                // progress maximum is the underlying table's row count.
                while (i < this.sqlVoterPrint.dataview.Count)
                {
                    if (progress.Cancel)
                    {
                        break;
                    }
                    this.sqlVoterPrint.GetDataThruView(i);
                    // A row that is not included is skipped before any address header is printed
                    // for it.
                    if (!this.sqlVoterPrint.RowIncluded)
                    {
                        i++;
                        continue;
                    }
                    obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                    obj3.bodystyle = "addressforNotes";
                    // The grouping key is street, second street line and ZIP, each trimmed and
                    // joined by spaces. For example, "12 Oak St", "" and "55555" give "12 Oak St
                    // 55555", and the trimmed form is what gets printed.
                    str = this.sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + this.sqlVoterPrint.sqladdressHome.Street2.Text.Trim() + " " + this.sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();
                    obj3.strAddress = str.Trim();
                    base.AddPrintObjects(obj3);
                    progress.SetText(i.ToString() + " of " + this.sqlVoterPrint.dtable.Rows.Count.ToString() + " records processed.");
                    // str keeps the untrimmed key, so this stays true while following rows have
                    // the same address. Only adjacent rows are grouped; a later row at the same
                    // address starts a new header.
                    while (str == (this.sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + this.sqlVoterPrint.sqladdressHome.Street2.Text.Trim() + " " + this.sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim()))
                    {
                        progress.SetText(i.ToString() + " of " + this.sqlVoterPrint.dtable.Rows.Count.ToString() + " records processed.");
                        TrlCore_Cache_Voter_List_Print cachevoterlistprint = new TrlCore_Cache_Voter_List_Print(this.context);
                        obj3 = new TrlDesk_PrintObj_WalkingList(this.context);
                        obj3.bodystyle = "bodyNotes";
                        cachevoterlistprint.name = this.sqlVoterPrint.FirstName.Text.Trim() + " " + this.sqlVoterPrint.LastName.Text.Trim();
                        cachevoterlistprint.party = this.sqlVoterPrint.Party.Text.Trim();
                        cachevoterlistprint.birthdate = this.sqlVoterPrint.BirthDate.Data;
                        // Age is the current year minus the birth year, so a birthday still to
                        // come this year is counted as if it had passed.
                        num = year - cachevoterlistprint.birthdate.Year;
                        cachevoterlistprint.age = num.ToString();
                        cachevoterlistprint.Regdate = this.sqlVoterPrint.RegistrationDate.Data;
                        cachevoterlistprint.phoneNumber = this.sqlVoterPrint.PhoneHome.Text.Trim();
                        cachevoterlistprint.votepercent = this.sqlVoterPrint.VoteHistoryPercent.Data.ToString() + "%";
                        obj3.cachevoterlistprintNote = cachevoterlistprint;
                        base.AddPrintObjects(obj3);
                        ExtCore_SqlGroupRead read = new ExtCore_SqlGroupRead(this.context);
                        ExtCore_SqlParm parm = read.AddParm_Integer(this.sqlVoterPrint.ContactId.Data);
                        // Loads this voter's log rows into sqllog before AddLogs prints them.
                        read.Read(this.sqllog, this.sqllog.SelectRowsForVoter(parm));
                        read.Send();
                        this.AddLogs();
                        this.AddNote();
                        i++;
                        // Reaching the end of the view leaves both loops, because the outer
                        // condition fails as well.
                        if (i >= this.sqlVoterPrint.dataview.Count)
                        {
                            break;
                        }
                        // Loads the next row so the while condition compares that voter's address
                        // with str.
                        this.sqlVoterPrint.GetDataThruView(i);
                        progress.Step();
                    }
                }
            }
            finally
            {
                // The progress window closes even when building the document throws.
                progress.Close();
            }
            return false;
        }

        /// <summary>
        /// Adds one TrlDesk_PrintObj_PrintVoterNotes object with the given style name as its body
        /// style.
        /// </summary>
        public void Run_Font(string strfont)
        {
            TrlDesk_PrintObj_PrintVoterNotes obj3 = new TrlDesk_PrintObj_PrintVoterNotes(this.context);
            obj3.bodystyle = strfont;
            base.AddPrintObjects(obj3);
        }
    }
}
