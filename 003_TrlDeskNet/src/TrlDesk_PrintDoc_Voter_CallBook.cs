/*
 * Builds a printable call book from a list of voters, one card of sections per included voter with
 * page breaks between voters. Launch checks the voter list and the logged-on committee's election
 * ids and special dates, shows the call book options dialog, copies its choices into this document
 * and calls Run. Run makes sure the voter columns the sections read are loaded, prepares the
 * contribution and relation queries, then walks the voter rows and calls Run_Individual for each
 * one. Run_Individual queues print objects section by section in a fixed order, and reloads the
 * shared per-voter tables for the voter at the current row of sqlvoterPrint. A false result from
 * Run means content was queued, so Launch previews or prints it; true means the user cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Keeps one table object per data source as a field. Each Run_Individual_* method clears and
    /// reloads the table it needs for the voter at the current row of sqlvoterPrint, so sections
    /// only make sense after that row has been read by Run.
    /// </summary>
    public class TrlDesk_PrintDoc_Voter_CallBook : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Set by Launch from the dialog's private checkbox; when true, Run_Individual_Detail_Log
        /// skips log entries whose log type is flagged private.
        /// </summary>
        bool flgLogNote_Private = false;
        /// <summary>
        /// Either this flag or any checked item in ctlLogNote_Type makes Run_Individual queue the
        /// log section.
        /// </summary>
        bool flgLogNote_Note
        {
            get;
            set;
        }
        /// <summary>
        /// Launch copies the contribution checkbox here, but Run_Individual reads the checkbox on
        /// compactprintcallbook directly when deciding whether to print contributions.
        /// </summary>
        bool flgPrintContribution
        {
            get;
            set;
        }
        /// <summary>
        /// Gates the election history section in Run_Individual.
        /// </summary>
        bool flgPrintElection
        {
            get;
            set;
        }
        /// <summary>
        /// Copied from the lawn sign checkbox by Launch; gates the lawn sign section.
        /// </summary>
        bool flgPrintLawnSign = false;
        /// <summary>
        /// Copied from the note checkbox by Launch; gates the free-text notes section.
        /// </summary>
        bool flgPrintNote = false;
        /// <summary>
        /// When true, Run prints only the voter at table row 0 instead of looping over the data
        /// view.
        /// </summary>
        bool flgSingle = false;
        /// <summary>
        /// Log-type checklist taken from the options dialog. Run_Individual_Detail_Log keeps only
        /// entries whose LogTypeId maps to a checked item, and Run_Individual dereferences it, so
        /// Launch must assign it before Run.
        /// </summary>
        ExtDesk_CheckedListPanel ctlLogNote_Type = null;
        /// <summary>
        /// The options dialog, kept after it closes. GetSelectedColumns and most sections read its
        /// checkboxes and text boxes while printing, so it must be assigned before Run is called.
        /// </summary>
        TrlDesk_Compact_Print_CallBook compactprintcallbook = null;
        /// <summary>
        /// Taken from the primary database's shared attribute table through GetReference; used to
        /// find attribute names and the group heading printed above attribute checkboxes.
        /// </summary>
        TrlCore_SqlTable_VoterAttribute sqlvoterAttribute { get; set; }
        TrlCore_SqlTable_Contribution sqlcontribution;
        TrlCore_SqlTable_Log sqllog;
        /// <summary>
        /// The voters being printed. Launch replaces the instance made in the constructor with the
        /// caller's list, and every section reads the current row of this table.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterPrint;
        /// <summary>
        /// Holds the current voter's attribute assignments; reloaded for each voter so the
        /// attribute checkboxes can be marked.
        /// </summary>
        TrlCore_SqlTable_VoterAttributeAssignment sqlvoterAttributeAssignment;
        /// <summary>
        /// Election table joined to sqlvtrelection in Launch; Run_Individual_Detail_Election reads
        /// ElectionName from it after each history row is read.
        /// </summary>
        TrlCore_SqlTable_VoterElection sqlelection;
        /// <summary>
        /// Voter election history, reloaded per voter in Run_Individual_Detail_Election.
        /// </summary>
        TrlCore_SqlTable_VoterHistory sqlvtrelection;
        /// <summary>
        /// Lawn sign rows with their address and voter, configured in the constructor and reloaded
        /// per voter.
        /// </summary>
        TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign;
        /// <summary>
        /// Relations of the current voter; joins and columns are added in Run, and rows are
        /// reloaded per voter in Run_Individual_Detail_Relationship.
        /// </summary>
        TrlCore_SqlTable_VoterRelation sqlvoterrelation;
        /// <summary>
        /// Chooses descending DateTimeCreated order for the log section when true, ascending
        /// otherwise.
        /// </summary>
        bool PrintMostRecentLogNotesFirst;

        /// <summary>
        /// Hides the inherited context member with a read-only property that returns the base
        /// class's value.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        //
        //  constructors
        //

        public TrlDesk_PrintDoc_Voter_CallBook(TrlCore_Context context)
            : base(context)
        {
            // Contribution and relation tables are only created here; their joins and columns are
            // added in Run. The lawn sign and log tables are fully configured below.
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlvoterPrint = new TrlCore_SqlTable_Voter(context);
            sqlvoterAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment(context, true);
            sqlelection = new TrlCore_SqlTable_VoterElection(context);
            sqlvtrelection = new TrlCore_SqlTable_VoterHistory(context);
            sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);

            // Attribute definitions come from the global database object rather than a new table.
            sqlvoterAttribute = context.global.sqldatabasePrimary.sqlvoterattribute.GetReference();

            // ReportId and ReportPreferenceVersion are assigned before ProcessPreferences is
            // called, so the preference processing sees these values.
            ReportId = 53223;
            ReportPreferenceVersion = 1;
            ProcessPreferences();

            sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
            // Outer joins keep lawn sign rows even when no address or voter row matches. The name
            // and address columns selected here are read when each lawn sign line is built.
            sqlvoterlawnsign.JoinOuter_Address();
            sqlvoterlawnsign.JoinOuter_Voter();
            sqlvoterlawnsign.SelectAll();
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqlvoter.LastName);
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqlvoter.FirstName);
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqlvoter.MiddleName);
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.Street);
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.Street2);
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.City);
            sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.State);

            sqllog = new TrlCore_SqlTable_Log(context);
            // The log is outer-joined to its reminder, and the reminder to the voter it is
            // assigned to, so log rows without a reminder still load. These columns feed the log
            // lines and the reminder block printed under an open reminder.
            sqllog.JoinOuter_Reminder();
            sqllog.sqlreminder.JoinOuter_Voter_AssignedToUser();
            sqllog.SelectColumn(sqllog.DateTimeCreated);
            sqllog.SelectColumn(sqllog.DateTimeUpdated);
            sqllog.SelectColumn(sqllog.Description);
            sqllog.SelectColumn(sqllog.LogdateDay);
            sqllog.SelectColumn(sqllog.LogdateMonth);
            sqllog.SelectColumn(sqllog.LogdateYear);
            sqllog.SelectColumn(sqllog.LogId);
            sqllog.SelectColumn(sqllog.LogTypeId);
            sqllog.SelectColumn(sqllog.OwnerId);
            sqllog.SelectColumn(sqllog.OwnerType);
            sqllog.SelectColumn(sqllog.Content);
            sqllog.SelectColumn(sqllog.UserDecimal001);
            sqllog.SelectColumn(sqllog.sqlreminder.ReminderId);
            sqllog.SelectColumn(sqllog.sqlreminder.AssignedTo);
            sqllog.SelectColumn(sqllog.sqlreminder.Completed);
            sqllog.SelectColumn(sqllog.sqlreminder.Description);
            sqllog.SelectColumn(sqllog.sqlreminder.ReminderDate);
            sqllog.SelectColumn(sqllog.sqlreminder.Subject);
            sqllog.SelectColumn(sqllog.sqlreminder.sqlvoter_AssignedToUser.LastName);
            sqllog.SelectColumn(sqllog.sqlreminder.sqlvoter_AssignedToUser.FirstName);
            sqllog.SelectColumn(sqllog.sqlreminder.sqlvoter_AssignedToUser.MiddleName);
        }


        /// <summary>
        /// Makes sure every voter column the sections read is present in sqlvoterPrint. A fixed set
        /// covers name, phones, email, profile, employer and default address columns; the
        /// EnsureSelected_Checkbox calls tie household, contribution summary, user text, user date
        /// and user decimal columns to the dialog checkboxes that govern them. Returns Cancel when
        /// EnsureDataPresentCancelled is set after closing, which Run treats as a cancelled print,
        /// and OK otherwise.
        /// </summary>
        public DialogResult GetSelectedColumns()
        {
            // Writes the where clause used for the load before the column checks, so it can be
            // compared with the values logged after them.
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - strwhereUserForLoad = \"" + sqlvoterPrint.strWhereUsedForLoad + "\"");

            // Open must come before all EnsureSelected calls and Close after them; the cancel
            // status is only read once Close has run.
            sqlvoterPrint.EnsureDataPresentOpen();


            sqlvoterPrint.EnsureSelected(sqlvoterPrint.ContactId);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Title);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.FirstName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.MiddleName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.LastName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Suffix);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.NickName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Notes);

            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneHome);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneHomeExt);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneCell);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneCellExt);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneAlt);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneAltExt);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneBus);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneBusExt);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneBusFax);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneBusFaxExt);

            sqlvoterPrint.EnsureSelected(sqlvoterPrint.EmailListFlag);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.AltEmailListFlag);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.EmailAddress);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.AltEmailAddress);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.EmailNote);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.AltEmailNote);

            sqlvoterPrint.EnsureSelected(sqlvoterPrint.BirthDate);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.RegistrationDate);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Sex);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.FamilySize);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Family);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.VoteHistoryPercent);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Party);

            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Employer);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Occupation);

            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.Street);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.Street2);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.Street3);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.City);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.State);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.ZipCode);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.County);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.LD);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.CD);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.PrecinctName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.PrecinctCode);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressDefaultDisplay.VoterWardCode);

            // compactprintcallbook is dereferenced from here on, which is why Launch assigns it
            // before Run calls this method.
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.HouseholdId, compactprintcallbook.ctlPrintHousehold);

            // All four counts and all four totals are tied to the single summary checkbox,
            // matching the eight values Run_Individual_Detail_ContributionSummary reads.
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionCountCurrentElection,     compactprintcallbook.ctlPrintContributionSummary);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionCountDateRange,           compactprintcallbook.ctlPrintContributionSummary);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionCountNextElection,        compactprintcallbook.ctlPrintContributionSummary);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionCountPreviousElection,    compactprintcallbook.ctlPrintContributionSummary);

            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionTotalCurrentElection,     compactprintcallbook.ctlPrintContributionSummary);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionTotalDateRange,           compactprintcallbook.ctlPrintContributionSummary);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionTotalNextElection,        compactprintcallbook.ctlPrintContributionSummary);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.ContributionTotalPreviousElection,    compactprintcallbook.ctlPrintContributionSummary);

            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User001, compactprintcallbook.ctlPrintUserStr01);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User002, compactprintcallbook.ctlPrintUserStr02);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User003, compactprintcallbook.ctlPrintUserStr03);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User004, compactprintcallbook.ctlPrintUserStr04);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User005, compactprintcallbook.ctlPrintUserStr05);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User006, compactprintcallbook.ctlPrintUserStr06);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User007, compactprintcallbook.ctlPrintUserStr07);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User008, compactprintcallbook.ctlPrintUserStr08);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User009, compactprintcallbook.ctlPrintUserStr09);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User010, compactprintcallbook.ctlPrintUserStr10);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User011, compactprintcallbook.ctlPrintUserStr11);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.User012, compactprintcallbook.ctlPrintUserStr12);

            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.UserDate1, compactprintcallbook.ctlPrintUserDate01);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.UserDate2, compactprintcallbook.ctlPrintUserDate02);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.UserDate3, compactprintcallbook.ctlPrintUserDate03);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.UserDecimal01, compactprintcallbook.ctlPrintUserDec01);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.UserDecimal02, compactprintcallbook.ctlPrintUserDec02);
            ExtDesk_SqlTable.EnsureSelected_Checkbox(sqlvoterPrint, sqlvoterPrint.UserDecimal03, compactprintcallbook.ctlPrintUserDec03);

            // Logs both the where clause used for the load and the current where clause after the
            // columns are ensured.
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - strwhereUserForLoad = \"" + sqlvoterPrint.strWhereUsedForLoad + "\"");
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - strwhere = \"" + sqlvoterPrint.strWhere + "\"");

            sqlvoterPrint.EnsureDataPresentClose();
            // Close runs first in every case; only the cancel flag it leaves decides between
            // Cancel and OK.
            if (sqlvoterPrint.EnsureDataPresentCancelled) return DialogResult.Cancel; else return DialogResult.OK;
        }


        //
        //  public access method - use to launch the report from i_TrlDesk_Form_Context
        //

        public static void Launch(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter 
            , ExtDesk_Form formParent
            , bool flgPreviewBeforePrinting
            , bool flgSingle
            )
        {
            // Entry point for the report. The row count is written to the console only when the
            // developer flag is on.
            if (context.global.Developer) System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - voter row count = " + sqlvoter.dtable.Rows.Count.ToString());
            // An empty voter list stops here with an error naming the configured voter title,
            // before any dialog is shown.
            if (sqlvoter.dtable.Rows.Count <= 0)
            {
                string stringError = "";
                stringError = "This function will not work without " + context.global.VoterTitle + " list set.";
                ExtDesk_Util.DisplayError(stringError);
                return;
            }

            // These labels are only used to build the two error messages below.
            string stringLoggedInCommittee = context.global.GetCommitteeLabel();
            string stringCommitteesElections = context.global.GetElectionLabel();

            // All three election ids on the logged-on committee must be non-zero; any single zero
            // shows the error and returns.
            if (context.global.sqlcommitteeLogon.ElectionId.Data == 0 || context.global.sqlcommitteeLogon.ElectionNextId.Data == 0 || context.global.sqlcommitteeLogon.ElectionPrevGenId.Data == 0)
            {
                string stringError = "";
                stringError = "This function will not work without the " + stringLoggedInCommittee + "'s Dates and " + stringCommitteesElections + "s set.";
                ExtDesk_Util.DisplayError(stringError);
                return;
            }

            // The special start and end dates must both be non-null; this check shows the same
            // message as the election id check.
            if (context.global.sqlcommitteeLogon.Date_Special_Start.NullValue || context.global.sqlcommitteeLogon.Date_Special_End.NullValue)
            {
                string stringError = "";
                stringError = "This function will not work without the " + stringLoggedInCommittee + "'s Dates and " + stringCommitteesElections + "s set.";
                ExtDesk_Util.DisplayError(stringError);
                return;
            }

            // A new document is built for every launch, so the query setup done in Run starts from
            // fresh table objects each time.
            TrlDesk_PrintDoc_Voter_CallBook printdocvtr_walklist = new TrlDesk_PrintDoc_Voter_CallBook(context);
            // The caller's voter list replaces the instance created in the constructor; all later
            // reads use this table.
            printdocvtr_walklist.sqlvoterPrint = sqlvoter;
            // The options dialog is built over the same voter list and shown modally; its
            // DialogResult and controls are read after it closes.
            TrlDesk_Compact_Print_CallBook printoptions = new TrlDesk_Compact_Print_CallBook(context, formParent, sqlvoter);
            printoptions.LaunchAsModalDialog();

            // The finally block frees the dialog's resources on every path after it was shown,
            // including the cancel return and any exception from Run, preview or printing. The
            // dialog is still read while Run builds the cards, so it is freed only after printing
            // or preview returns.
            try
            {
                // A cancelled dialog ends the launch without running or printing anything.
                if (printoptions.DialogResult == DialogResult.Cancel) return;
                printdocvtr_walklist.IsReport = false;
                printdocvtr_walklist.isStaticHeader = true;
                printdocvtr_walklist.frmParent = formParent;
                // The dialog choices are copied or referenced here before Run, which reads all of
                // them; ctlLogNote_Type keeps a reference to the control itself, so its checked
                // items are read at print time.
                printdocvtr_walklist.flgPrintContribution = printoptions.ctlPrintContribution.Checked;
                printdocvtr_walklist.compactprintcallbook = printoptions;
                printdocvtr_walklist.flgPrintLawnSign = printoptions.ctlPrintLawnSign.Checked;
                printdocvtr_walklist.flgPrintNote = printoptions.ctlPrintNote.Checked;
                printdocvtr_walklist.ctlLogNote_Type = printoptions.ctlLogNote_Type;
                printdocvtr_walklist.PrintMostRecentLogNotesFirst = printoptions.ctlLogNote_MostRecentFirst.Checked;
                printdocvtr_walklist.flgLogNote_Private = printoptions.ctlLogNote_Private.Checked;
                // Joins election history to the election table so that
                // Run_Individual_Detail_Election can read ElectionName after each history row is
                // read.
                printdocvtr_walklist.sqlvtrelection.Join(printdocvtr_walklist.sqlelection, "CL042785", "CL009805");
                printdocvtr_walklist.sqlvtrelection.SelectColumn(9813);

                // Chooses between the single-voter path and the loop in Run.
                printdocvtr_walklist.flgSingle = flgSingle;

                // Run returns true when the user cancelled column loading or the progress dialog;
                // only a false result goes on to preview or print.
                if (printdocvtr_walklist.Run())
                {
                }
                else
                {
                    if (flgPreviewBeforePrinting)
                    {
                        // The preview card is given this document and shown through the parent
                        // form, so printing from the preview uses the same queued print objects.
                        ExtDesk_Card_PrintPreview testpreview = new ExtDesk_Card_PrintPreview(context, printdocvtr_walklist.frmParent, "");
                        testpreview.ctlPrintPreview.Document = printdocvtr_walklist;
                        printdocvtr_walklist.frmParent.CallDialogDepending(testpreview);
                    }
                    else
                    {
                        // Without preview the queued objects go straight to the printer.
                        printdocvtr_walklist.Print();
                    }
                }
            }
            finally
            {
                printoptions.FreeResources();
            }
        }

        /// <summary>
        /// Measures with the 12pt regular Arial font; the election section uses this to keep each
        /// line under its width limit.
        /// </summary>
        public int MeasureString(string strText)
        {
            return MeasureString(strText, ExtDesk_Font.Arial_12pt_Regular);
        }

        public int MeasureString(string strText, Font TestFont)
        {
            // Needs frmParent, which Launch sets before Run. The float width from
            // Graphics.MeasureString is rounded by Convert.ToInt32 to the nearest integer with
            // ties to even, so 724.5 gives 724 and 725.5 gives 726.
            Graphics g = frmParent.CreateGraphics();

            SizeF stringSize = g.MeasureString(strText, TestFont);

            int intLength = System.Convert.ToInt32(stringSize.Width);

            return intLength;
        }

        //
        //  public access method
        //

        public bool Run()
        {
            // The progress dialog around column loading is shown only for fewer than 500 rows: 499
            // rows show it, 500 rows do not. The same test closes it afterwards.
            if (sqlvoterPrint.dtable.Rows.Count < 500)
            {
                ProgressOpen(1);
                ProgressMessage("Retrieve additional data");
            }

            // A cancelled column load returns true, which tells Launch not to preview or print.
            if (GetSelectedColumns() == DialogResult.Cancel) return true; // cancelled


            if (sqlvoterPrint.dtable.Rows.Count < 500) ProgressClose();

            //
            //  setup the contribution object depending on which filter is indicated
            //

            if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) sqlcontribution.JoinOuter_Committee();
            // The committee join and committee name column are added only when the database has
            // multiple non-affiliated committees; GetContributionLine tests the same flag to
            // choose between the committee name and the event or fund names.
            sqlcontribution.JoinOuter_Event();
            sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.CtrRedesignationDate);
            sqlcontribution.SelectColumn(sqlcontribution.CtrRefundDate);
            sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.DepositId);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutPassThroughFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.ExemptLegalServiceFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundleFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundlerID_ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.ForeignContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ForeignDatabaseId);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryDescription);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryItemQuantity);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryRelationId);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrId);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrPercentage);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionContribId);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignatedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignationContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Refunded);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheck);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckTransactionId);
            sqlcontribution.SelectColumn(sqlcontribution.SourceContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.SupportOpposeFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ThankYouLetterSent);
            sqlcontribution.SelectColumn(sqlcontribution.TransferInId);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.AllocationCount);
            if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees)
                sqlcontribution.SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);


            //
            //  the relation query
            //

            sqlvoterrelation.Join_VoterSubject();
            // The relation row is joined to the related voter and to the relation definition,
            // which is outer-joined to another relation; that nested Description is used as the
            // relationship label on each printed relative.
            sqlvoterrelation.Join_Relation();
            sqlvoterrelation.sqlrelation.JoinOuter_Relation();
            sqlvoterrelation.SelectColumn(sqlvoterrelation.RelationKey);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.ContactId);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.Title);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.FirstName);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.MiddleName);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.LastName);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.Suffix);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.NickName);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneHome);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneHomeExt);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneCell);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneCellExt);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneAlt);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneAltExt);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneBus);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneBusExt);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneBusFax);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.PhoneBusFaxExt);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.EmailListFlag);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.AltEmailListFlag);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.EmailAddress);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.AltEmailAddress);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.EmailNote);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.AltEmailNote);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.Employer);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.Occupation);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlrelation.Description);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlrelation.sqlrelation.Description);



            //
            //  prepare for a printing run
            //

            ProgressOpen(sqlvoterPrint.dtable.Rows.Count);

            //
            //  is this a single print or multiple
            //
            if (flgSingle)
            {
                // The single path reads row 0 of the table directly and passes index 0, so the
                // static header is queued for this voter.
                sqlvoterPrint.GetData(0);
                Run_Individual(0);
            }
            else
            {
                // Tracks whether a card was already queued, so a page break goes before every
                // included voter except the first. With view rows 0, 1 and 2 where row 1 is
                // excluded, the queue is card 0, a break, then card 2.
                bool flgAddedPageBreak = false;

                // Iterates the data view rather than the table, so rows are read in view order
                // through GetDataThruView; the progress text still reports against the table row
                // count.
                for (int intRow = 0; intRow < sqlvoterPrint.dataview.Count; intRow++)
                {

                    // Cancelling the progress dialog closes it and returns true, so the objects
                    // queued so far are not printed.
                    if (ProgressCancel)
                    {
                        ProgressClose();
                        return true; 
                    }

                    ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - intRow = " + intRow.ToString());

                    sqlvoterPrint.GetDataThruView(intRow); // gets the voter data

                    ProgressStep(sqlvoterPrint.GetFullName() + " " + (intRow + 1).ToString()  + " of " + sqlvoterPrint.dtable.Rows.Count.ToString());

                    // Rows with RowIncluded off are only counted in progress; no page break or
                    // card is queued for them.
                    if (!sqlvoterPrint.RowIncluded)
                    {
                        // next row
                    }
                    else
                    {
                        ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - row included");

                        if (flgAddedPageBreak) AddPrintObject_PageBreak();

                        // The view index is passed on, and Run_Individual queues the static header
                        // only for index 0, so in this loop the header comes with the first view
                        // row only when that row is included.
                        Run_Individual(intRow); // sets up and prints one new row each time the loop cycles

                        flgAddedPageBreak = true;

                        ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - after Run/Individual");
                    } // end include row

                } // end for introw
            }

            // A finished loop closes progress and returns false, which lets Launch preview or
            // print.
            ProgressClose();

            return false;
        }

        /// <summary>
        /// Queues a print object whose bodystyle is the given font name; sections call it just
        /// before the content objects meant to use that font, and the queue order follows the
        /// AddPrintObjects calls.
        /// </summary>
        public void Run_Font(string strfont)
        {
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = strfont;
            AddPrintObjects(printJanus);
        }

        /// <summary>
        /// Queues one voter's card in a fixed order: name, address, contact, employer and
        /// occupation, user text, relationships, optional household, profile, note and contribution
        /// sections, attributes, election, lawn sign, log and footer. Sections whose checkboxes are
        /// clear either are not called or return early without queuing anything. Always returns
        /// false.
        /// </summary>
        public bool Run_Individual(int intRow)
        {
            // The static header belongs only to index 0, whether called from the single path or
            // the loop.
            if (intRow == 0) Run_Individual_StaticHeader();
            Run_Individual_LabelNameBook();
            Run_Individual_Body_Address();
            Run_Individual_LabelContact();
            Run_Individual_Body_Contact();
            Run_Individual_Body_EmployerOccupation();
            Run_Individual_Body_UserText();
            Run_Individual_Detail_Relationship();
            if (compactprintcallbook.ctlPrintHousehold.Checked) Run_Individual_Detail_Household();
            // The profile heading is queued once when either profile is chosen, followed by
            // profile 1 and then profile 2 if both are checked.
            if (compactprintcallbook.ctlPrintProfile1.Checked || compactprintcallbook.ctlPrintProfile2.Checked) Run_Individual_LabelProfile();
            if (compactprintcallbook.ctlPrintProfile1.Checked) Run_Individual_Body_Profile_1();
            if (compactprintcallbook.ctlPrintProfile2.Checked) Run_Individual_Body_Profile_2();
            if (flgPrintNote) Run_Individual_Body_Note();

            // One contribution heading covers both parts; the summary is queued before the
            // individual contribution lines.
            if (compactprintcallbook.ctlPrintContribution.Checked || compactprintcallbook.ctlPrintContributionSummary.Checked)
            {
                Run_Individual_Detail_ContributionLabel();

                if (compactprintcallbook.ctlPrintContributionSummary.Checked) Run_Individual_Detail_ContributionSummary();
                if (compactprintcallbook.ctlPrintContribution.Checked) Run_Individual_Detail_Contribution();
            }

            Run_Individual_Attribute_Attribute();

            if (flgPrintElection) Run_Individual_Detail_Election();
            if (flgPrintLawnSign) Run_Individual_Detail_LawnSign();

            // Dereferences ctlLogNote_Type, so it must have been set by Launch.
            if (flgLogNote_Note || ctlLogNote_Type.IfAnyChecked()) Run_Individual_Detail_Log();

            // The footer is added only when its text box holds more than whitespace.
            if (compactprintcallbook.ctlTextboxPrintLabel_Footer.Text.Trim() != "") Run_Individual_End();
            return false;
        }

        /// <summary>
        /// Prints checked attributes as checkboxes marked for the current voter. Returns when
        /// nothing in the attribute tree is checked; otherwise reloads the voter's assignments and
        /// walks the tree from its root nodes, with the more flag and the current print object
        /// shared by reference across the recursion.
        /// </summary>
        public void Run_Individual_Attribute_Attribute()
        {
            TrlDesk_PrintObj_Callbook printobjcallbook = null;

            if (!compactprintcallbook.Treegridunitattributeprint.IfAnyChecked()) return;

            //
            //  setup the attribby attachment object
            //

            if (compactprintcallbook.Treegridunitattributeprint.IfAnyChecked())
            {
                // Clear comes before the load so assignments of the previous voter cannot mark
                // this voter's checkboxes.
                sqlvoterAttributeAssignment.Clear();
                sqlvoterAttributeAssignment.LoadRowsForVoter(null, sqlvoterPrint.ContactId.Data);
                bool flgmore = false;
                Run_Individual_Attribute_Attribute_Detail(compactprintcallbook.Treegridunitattributeprint.treegridview.Nodes
                    , ref flgmore
                    , ref printobjcallbook
                );
            }
        }

        /// <summary>
        /// Handles one level of the attribute tree. A first pass counts checked leaf nodes; if any,
        /// it queues a heading and then rows of up to three checkboxes, each marked when the voter
        /// has an assignment for that attribute. Sub-folders are processed afterwards through
        /// recursive calls, so each folder's group prints after its parent's leaves.
        /// </summary>
        public void Run_Individual_Attribute_Attribute_Detail(ExtDesk_TreeGridNodeCollection treegridnodecollection
            , ref bool flgmore
            , ref TrlDesk_PrintObj_Callbook printobjcallbook
            )
        {
            bool flgdone;
            int intAttributeId;
            bool stateboo;
            string stringname = "";
            ExtDesk_TreeGridNode treenode;
            ExtDesk_DataGridViewCheckBoxCell cell;

            int intcontextcounter = 0;

            int i;
            int intAssignmentRow;

            int intrealcount = 0;

            string stringparent = "";

            // Counting pass: folders are skipped and only leaves whose include cell is true are
            // counted. Unboxing a null cell value or a non-int Tag throws here.
            for (i = 0; i < treegridnodecollection.Count; i++)
            {
                treenode = (ExtDesk_TreeGridNode)treegridnodecollection[i];
                if (treenode.IsFolder) continue;
                cell = treenode.GetIncludeCell();
                stateboo = (bool)cell.Value;
                if (!stateboo) continue;
                intAttributeId = (int)treenode.Tag;
                // FindRow is called for each checked leaf, so the last call is for the last
                // checked leaf at this level before GetParentNameForPrint is read.
                sqlvoterAttribute.FindRow(intAttributeId);
                intrealcount++;
            }

            if (intrealcount > 0)
            {
                // The heading text comes from the attribute table after the counting pass.
                stringparent = sqlvoterAttribute.GetParentNameForPrint();

                // Run_Font is called after this object is created but before it is added, so the
                // font object lands in the queue ahead of the heading.
                printobjcallbook = new TrlDesk_PrintObj_Callbook(context);
                printobjcallbook.bodystyle = "labelattribute";
                printobjcallbook.labelattributetextvalue = stringparent;
                Run_Font("fontarial14bold");
                AddPrintObjects(printobjcallbook);

                // Starts the first row object of three checkbox slots for this level.
                printobjcallbook = new TrlDesk_PrintObj_Callbook(context);
                printobjcallbook.bodystyle = "bodyattribute/group3";

                for (i = 0; i < treegridnodecollection.Count; i++)
                {
                    treenode = (ExtDesk_TreeGridNode)treegridnodecollection[i];

                    if (treenode.IsFolder)
                    {
                        continue;
                        // recursive call will be made later
                    }
                    cell = treenode.GetIncludeCell();

                    stateboo = (bool)cell.Value;

                    if (!stateboo) continue;

                    intAttributeId = (int)treenode.Tag;

                    flgmore = true;

                    flgdone = false;

                    // Linear scan of the voter's assignments; flgdone becomes true at the first
                    // assignment whose AttributeId equals this attribute, otherwise stays false
                    // and the checkbox prints unmarked.
                    for (intAssignmentRow = 0; intAssignmentRow < sqlvoterAttributeAssignment.dtable.Rows.Count; intAssignmentRow++)
                    {
                        sqlvoterAttributeAssignment.GetData(intAssignmentRow);

                        if (intAttributeId == sqlvoterAttributeAssignment.AttributeId.Data)
                        {
                            flgdone = true;
                            break;
                        }

                    }

                    // Looks up the attribute again to get its display name for the checkbox.
                    sqlvoterAttribute.FindRow(intAttributeId);
                    stringname = sqlvoterAttribute.AttributeName.Text;
                    


                    // intcontextcounter picks the slot. With seven checked leaves the level queues
                    // rows of 3, 3 and 1 entries: after every third entry the row is queued and a
                    // fresh one started.
                    switch (intcontextcounter)
                    {
                        case 0:
                            printobjcallbook.checkboxtextvalue1 = stringname;
                            printobjcallbook.checkboxflagvalue1 = flgdone;
                            break;
                        case 1:
                            printobjcallbook.checkboxtextvalue2 = stringname;
                            printobjcallbook.checkboxflagvalue2 = flgdone;
                            break;
                        case 2:
                            printobjcallbook.checkboxtextvalue3 = stringname;
                            printobjcallbook.checkboxflagvalue3 = flgdone;
                            break;
                    }
                    intcontextcounter++;
                    // Resetting flgmore after a full row means only a partly filled row is left
                    // for the check below.
                    if (intcontextcounter == 3)
                    {
                        AddPrintObjects(printobjcallbook);
                        printobjcallbook = new TrlDesk_PrintObj_Callbook(context);
                        printobjcallbook.bodystyle = "bodyattribute/group3";
                        intcontextcounter = 0;
                        flgmore = false;
                    }
                }

                // Queues the last row when it holds one or two entries; a full final row was
                // already queued above.
                if (flgmore)
                {
                    AddPrintObjects(printobjcallbook);
                }
            }

            // Recursion covers every folder node at this level, whether or not the level itself
            // had checked leaves; each call starts its own slot counter at zero.
            for (i = 0; i < treegridnodecollection.Count; i++)
            {

                treenode = (ExtDesk_TreeGridNode)treegridnodecollection[i];

                if (treenode.IsFolder)
                {
                    Run_Individual_Attribute_Attribute_Detail(treenode.Nodes,
                        ref flgmore,
                        ref printobjcallbook
                    );
                }
            }
        }

        /// <summary>
        /// Address text is Street and Street2 joined by one space, each trimmed, so an empty
        /// Street2 leaves a trailing space. The second line is City, a comma and space, State, a
        /// space and ZipCode. No font object is queued before this section.
        /// </summary>
        public void Run_Individual_Body_Address()
        {
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.strNickname = sqlvoterPrint.NickName.Text;
            printJanus.strAddress = sqlvoterPrint.sqladdressDefaultDisplay.Street.Text.Trim() + " " + sqlvoterPrint.sqladdressDefaultDisplay.Street2.Text.Trim();
            printJanus.strCityStZip = sqlvoterPrint.sqladdressDefaultDisplay.City.Text.Trim() + ", " + sqlvoterPrint.sqladdressDefaultDisplay.State.Text.Trim() + " " + sqlvoterPrint.sqladdressDefaultDisplay.ZipCode.Text.Trim();
            printJanus.bodystyle = "bodyAddress";
            AddPrintObjects(printJanus);
        }

        /// <summary>
        /// Copies the voter's phones with extensions, email addresses, email flags and notes into
        /// the contact print object. Email addresses are trimmed and a blank address becomes an
        /// empty string.
        /// </summary>
        public void Run_Individual_Body_Contact()
        {
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.strEmployer = sqlvoterPrint.Employer.Text;
            printJanus.strOccupation = sqlvoterPrint.Occupation.Text;

            printJanus.strHomePhone = sqlvoterPrint.PhoneHome.Text;
            printJanus.strHomePhoneExt = sqlvoterPrint.PhoneHomeExt.Text;
            printJanus.strCellPhone = sqlvoterPrint.PhoneCell.Text;
            printJanus.strCellPhoneExt = sqlvoterPrint.PhoneCellExt.Text;
            printJanus.strAltPhone = sqlvoterPrint.PhoneAlt.Text;
            printJanus.strAltPhoneExt = sqlvoterPrint.PhoneAltExt.Text;
            printJanus.strBusPhone = sqlvoterPrint.PhoneBus.Text;
            printJanus.strBusPhoneExt = sqlvoterPrint.PhoneBusExt.Text;
            printJanus.strBusFaxPhone = sqlvoterPrint.PhoneBusFax.Text;
            printJanus.strBusFaxPhoneExt = sqlvoterPrint.PhoneBusFaxExt.Text;

            // The email list flags are passed as the string form of their data values.
            printJanus.strEmailListFlag = sqlvoterPrint.EmailListFlag.Data.ToString();
            printJanus.strAltEmailListFlag = sqlvoterPrint.AltEmailListFlag.Data.ToString();
            if (sqlvoterPrint.EmailAddress.Text.Trim() != "") printJanus.strEmail = sqlvoterPrint.EmailAddress.Text.Trim(); else printJanus.strEmail = "";
            if (sqlvoterPrint.AltEmailAddress.Text.Trim() != "") printJanus.strAltEmail = sqlvoterPrint.AltEmailAddress.Text.Trim(); else printJanus.strAltEmail = "";
            printJanus.strEmailNote = sqlvoterPrint.EmailNote.Text;
            printJanus.strAltEmailNote = sqlvoterPrint.AltEmailNote.Text;

            printJanus.bodystyle = "bodyContact";
            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }

        /// <summary>
        /// Employer and occupation get their own print object with the 12pt font, although the
        /// contact object above also carries them.
        /// </summary>
        public void Run_Individual_Body_EmployerOccupation()
        {
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.strEmployer = sqlvoterPrint.Employer.Text;
            printJanus.strOccupation = sqlvoterPrint.Occupation.Text;

            printJanus.bodystyle = "bodyEmployerOccupation";
            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }


        /// <summary>
        /// The note heading is always queued once this section runs, even when the voter's notes
        /// are blank. Non-blank notes are trimmed, word-wrapped and queued one print object per
        /// wrapped line, each preceded by a 12pt font object.
        /// </summary>
        public void Run_Individual_Body_Note()
        {
            ExtCore.ExtCore_ArrayList aryNote;

            System.Drawing.Font ft;
            System.Drawing.Graphics g;

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            Run_Font("fontarial14bold");

            printJanus.bodystyle = "labelNote";
            AddPrintObjects(printJanus);

            if (sqlvoterPrint.Notes.Text.Trim() != "")
            {

                string Str = sqlvoterPrint.Notes.Text.Trim();

                ft = ExtDesk_Font.Arial_12pt_Regular;

                // Needs frmParent for a Graphics object to measure text while wrapping.
                g = frmParent.CreateGraphics();

                // Notes wrap at width 650 in 12pt regular Arial, narrower than the 725 used for
                // log and reminder lines.
                aryNote = ExtDesk_Graphics.GetWordWrappedLines(context, g, ft, 650, Str);

                foreach (string Line in aryNote)
                {
                    printJanus = new TrlDesk_PrintObj_Callbook(context);

                    printJanus.bodystyle = "bodyNote2";
                    printJanus.strLine = Line;
                    Run_Font("fontarial12");
                    AddPrintObjects(printJanus);
                }

            }
        }

        /// <summary>
        /// Fills profile 1 from the voter row and its default display address. Age is the current
        /// year minus the birth year, with month and day not considered: a birth year 30 below the
        /// current year gives 30. Both dates are formatted MM/dd/yyyy.
        /// </summary>
        public void Run_Individual_Body_Profile_1()
        {
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            int intYear = System.DateTime.Now.Year;
            int intAge = intYear - sqlvoterPrint.BirthDate.Data.Year;

            printJanus.strLD = sqlvoterPrint.sqladdressDefaultDisplay.LD.Text;
            printJanus.strRegDate = sqlvoterPrint.RegistrationDate.Data.ToString("MM/dd/yyyy");
            printJanus.strCD = sqlvoterPrint.sqladdressDefaultDisplay.CD.Text;
            printJanus.strSex = sqlvoterPrint.Sex.Text;
            printJanus.strState = sqlvoterPrint.sqladdressDefaultDisplay.State.Text;
            printJanus.strBirthDate = sqlvoterPrint.BirthDate.Data.ToString("MM/dd/yyyy");
            printJanus.strPrecinctCode = sqlvoterPrint.sqladdressDefaultDisplay.PrecinctCode.Text;
            printJanus.strAge = intAge.ToString();
            printJanus.strWard = sqlvoterPrint.sqladdressDefaultDisplay.VoterWardCode.Text;
            printJanus.strPrecinctName = sqlvoterPrint.sqladdressDefaultDisplay.PrecinctName.Text;
            printJanus.strCounty = sqlvoterPrint.sqladdressDefaultDisplay.County.Text;
            // Family size and vote history percent are passed as the plain string form of their
            // data values.
            printJanus.strFamilySize = sqlvoterPrint.FamilySize.Data.ToString();
            printJanus.strFamilyNotes = sqlvoterPrint.Family.Text;
            printJanus.strVote = sqlvoterPrint.VoteHistoryPercent.Data.ToString();
            printJanus.strParty = sqlvoterPrint.Party.Text;
            printJanus.bodystyle = "bodyProfile1";
            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }

        /// <summary>
        /// Carries the same fields as profile 1 with the same age rule, but uses the bodyProfile2
        /// style and appends a percent sign to the vote history value, so 75 becomes "75%".
        /// </summary>
        public void Run_Individual_Body_Profile_2()
        {
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            int intYear = System.DateTime.Now.Year;
            int intAge = intYear - sqlvoterPrint.BirthDate.Data.Year;


            printJanus.strLD = sqlvoterPrint.sqladdressDefaultDisplay.LD.Text;
            printJanus.strRegDate = sqlvoterPrint.RegistrationDate.Data.ToString("MM/dd/yyyy");
            printJanus.strCD = sqlvoterPrint.sqladdressDefaultDisplay.CD.Text;
            printJanus.strSex = sqlvoterPrint.Sex.Text;
            printJanus.strState = sqlvoterPrint.sqladdressDefaultDisplay.State.Text;
            printJanus.strBirthDate = sqlvoterPrint.BirthDate.Data.ToString("MM/dd/yyyy");
            printJanus.strPrecinctCode = sqlvoterPrint.sqladdressDefaultDisplay.PrecinctCode.Text;
            printJanus.strAge = intAge.ToString();
            printJanus.strWard = sqlvoterPrint.sqladdressDefaultDisplay.VoterWardCode.Text;
            printJanus.strPrecinctName = sqlvoterPrint.sqladdressDefaultDisplay.PrecinctName.Text;
            printJanus.strCounty = sqlvoterPrint.sqladdressDefaultDisplay.County.Text;

            printJanus.strFamilySize = sqlvoterPrint.FamilySize.Data.ToString();
            printJanus.strFamilyNotes = sqlvoterPrint.Family.Text;
            printJanus.strVote = sqlvoterPrint.VoteHistoryPercent.Data.ToString() + "%";
            printJanus.strParty = sqlvoterPrint.Party.Text;
            printJanus.bodystyle = "bodyProfile2";
            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }


        /// <summary>
        /// Prints the chosen user text fields as label and value pairs, two per row. Returns
        /// without queuing anything when none of the twelve checkboxes is checked; otherwise queues
        /// a 14pt bold font object and a heading taken from the label text box.
        /// </summary>
        public void Run_Individual_Body_UserText()
        {
            if (!compactprintcallbook.ctlPrintUserStr01.Checked
                && !compactprintcallbook.ctlPrintUserStr02.Checked
                && !compactprintcallbook.ctlPrintUserStr03.Checked
                && !compactprintcallbook.ctlPrintUserStr04.Checked
                && !compactprintcallbook.ctlPrintUserStr05.Checked
                && !compactprintcallbook.ctlPrintUserStr06.Checked
                && !compactprintcallbook.ctlPrintUserStr07.Checked
                && !compactprintcallbook.ctlPrintUserStr08.Checked
                && !compactprintcallbook.ctlPrintUserStr09.Checked
                && !compactprintcallbook.ctlPrintUserStr10.Checked
                && !compactprintcallbook.ctlPrintUserStr11.Checked
                && !compactprintcallbook.ctlPrintUserStr12.Checked
                ) return;
            AddPrintObject_FontArial14Bold();

            // Print Label
            TrlDesk_PrintObj_Callbook_BodyUser2 printobjuser2;
            TrlDesk_PrintObj_Callbook_BodyUserLabel printobjlabel = new TrlDesk_PrintObj_Callbook_BodyUserLabel(context);
            printobjlabel.labelattributetextvalue = compactprintcallbook.ctlPrintUserLabel_Str.Text.Trim();
            AddPrintObjects(printobjlabel);

            // Each tuple holds the checkbox text as String1, which becomes the label, and the
            // trimmed voter value as String2.
            ExtCore.ExtCore_ArrayList aryRows = new ExtCore.ExtCore_ArrayList(context);

            if (compactprintcallbook.ctlPrintUserStr01.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr01.Text, sqlvoterPrint.User001.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr02.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr02.Text, sqlvoterPrint.User002.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr03.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr03.Text, sqlvoterPrint.User003.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr04.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr04.Text, sqlvoterPrint.User004.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr05.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr05.Text, sqlvoterPrint.User005.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr06.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr06.Text, sqlvoterPrint.User006.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr07.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr07.Text, sqlvoterPrint.User007.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr08.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr08.Text, sqlvoterPrint.User008.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr09.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr09.Text, sqlvoterPrint.User009.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr10.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr10.Text, sqlvoterPrint.User010.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr11.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr11.Text, sqlvoterPrint.User011.Text.Trim());
            if (compactprintcallbook.ctlPrintUserStr12.Checked) aryRows.AddTuple(compactprintcallbook.ctlPrintUserStr12.Text, sqlvoterPrint.User012.Text.Trim());
            
            int intcount = 0;
            printobjuser2 = new TrlDesk_PrintObj_Callbook_BodyUser2(context);

            bool flgmore = false;

            // Fills two slots per row object. With five checked fields the rows hold fields 1 and
            // 2, 3 and 4, then 5 alone.
            foreach (ExtCore.ExtCore_Tuple tup in aryRows)
            {
                flgmore = true;

                switch (intcount)
                {
                    case 0:
                        printobjuser2.UserTextValue1 = tup.String2;
                        printobjuser2.UserLabelValue1 = tup.String1;
                        break;
                    case 1:
                        printobjuser2.UserTextValue2 = tup.String2;
                        printobjuser2.UserLabelValue2 = tup.String1;
                        break;
                }
                intcount++;
                // A full row is queued after a 12pt font object and a fresh object started;
                // clearing flgmore marks that nothing is pending.
                if (intcount == 2)
                {
                    AddPrintObject_FontArial12();
                    AddPrintObjects(printobjuser2);
                    printobjuser2 = new TrlDesk_PrintObj_Callbook_BodyUser2(context);
                    intcount = 0;
                    flgmore = false;
                }
            }
            // Queues the half-filled last row left by an odd number of fields.
            if (flgmore)
            {
                AddPrintObject_FontArial12();
                AddPrintObjects(printobjuser2);
            }
        }
        //
        //  generate the data for the contribution table
        //

        public void Run_Individual_Detail_Contribution()
        {
            // Reloads the current voter's contributions and prints two per row object. With no
            // rows a single row reads "NO Contribution Records".
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            //
            //  load the voter's contribution rows
            //

            sqlcontribution.Clear();

            sqlcontribution.LoadRowsForVoter(sqlvoterPrint.ContactId.Data)   ;

            // Clear before loading keeps the previous voter's contributions out of this card.
            if (sqlcontribution.dtable.Rows.Count == 0)
            {
                printJanus = new TrlDesk_PrintObj_Callbook(context);
                printJanus.bodystyle = "bodyContribution";
                printJanus.strTextContribution1 = "NO Contribution Records";
                printJanus.strTextContribution2 = "";
                Run_Font("fontlucida10");
                AddPrintObjects(printJanus);
            }
            else if (sqlcontribution.dtable.Rows.Count != 0)
            {
                // The loop variable is also advanced inside the body to consume a second row. With
                // five rows the objects hold rows 0 and 1, 2 and 3, then 4 with an empty second
                // line.
                for (int intRow = 0; intRow < sqlcontribution.dtable.Rows.Count; intRow++)
                {
                    Run_Font("fontlucida10");
                    printJanus = new TrlDesk_PrintObj_Callbook(context);
                    printJanus.bodystyle = "bodyContribution";


                    sqlcontribution.GetData(intRow);
                    printJanus.strTextContribution1 = GetContributionLine();
                    // The last row, reached only with an odd count, is queued alone with an empty
                    // second column.
                    if (intRow == sqlcontribution.dtable.Rows.Count - 1)
                    {
                        printJanus.strTextContribution2 = "";
                        AddPrintObjects(printJanus);
                    }
                    else
                    {
                        // Moves to the next contribution for the second column; the for
                        // statement's own increment then moves past it. A second 10pt Lucida font
                        // object is queued before this row object.
                        intRow++;
                        sqlcontribution.GetData(intRow);
                        Run_Font("fontlucida10");
                        printJanus.strTextContribution2 = GetContributionLine();
                        AddPrintObjects(printJanus);
                    }
                }
            }
        }
        //
        //  generate the data for the contribution table
        //

        public void Run_Individual_Detail_ContributionLabel()
        {
            // The contribution heading, queued once before the summary and detail parts.
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "labelContribution";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);
        }

        //
        //  generate the data for the contribution table
        //

        public void Run_Individual_Detail_ContributionSummary()
        {
            // Contribution counts use the plain string form of their values; totals use the "c"
            // format, which renders currency in the current culture.
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.strContributionCountCurrentElection = sqlvoterPrint.ContributionCountCurrentElection.Data.ToString();
            printJanus.strContributionCountDateRange = sqlvoterPrint.ContributionCountDateRange.Data.ToString();
            printJanus.strContributionCountNextElection = sqlvoterPrint.ContributionCountNextElection.Data.ToString();
            printJanus.strContributionCountPreviousElection = sqlvoterPrint.ContributionCountPreviousElection.Data.ToString();

            printJanus.strContributionTotalCurrentElection = sqlvoterPrint.ContributionTotalCurrentElection.Data.ToString("c");
            printJanus.strContributionTotalDateRange = sqlvoterPrint.ContributionTotalDateRange.Data.ToString("c");
            printJanus.strContributionTotalNextElection = sqlvoterPrint.ContributionTotalNextElection.Data.ToString("c");
            printJanus.strContributionTotalPreviousElection = sqlvoterPrint.ContributionTotalPreviousElection.Data.ToString("c");

            printJanus.bodystyle = "bodyContributionSummary";
            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }

        //
        //  generate the data for the election table
        //

        public void Run_Individual_Detail_Election()
        {
            // Builds the voter's "Voted in:" lines into the cache's election list. Names are
            // joined with " || ", and a new line starts whenever the measured width reaches 725.
            TrlCore_Cache_Voter_Card_Print votercache = new TrlCore_Cache_Voter_Card_Print(context);

            string stringOld = "";
            string stringtitle;

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.bodystyle = "labelElection";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);

            printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.bodystyle = "bodyElection";
            printJanus.VoterCache = votercache;

            sqlvtrelection.Clear();
            // Clear then load for this voter; the election join added in Launch supplies
            // ElectionName for each history row.
            sqlvtrelection.LoadRowsForVoter_JoinedToVoterElection(null, sqlvoterPrint.ContactId.Data);

            stringtitle = "Voted in: ";
            stringOld = "";

            // Trace with elections A, B and C: after A the text is "Voted in: A || "; if adding B
            // makes it too wide, "Voted in: A || " is stored and the text restarts as "Voted in: B
            // || ". The last name gets no separator and its line is stored on the final row. With
            // no history rows no line is stored.
            for (int intRow = 0; intRow < sqlvtrelection.dtable.Rows.Count; intRow++)
            {
                sqlvtrelection.GetData(intRow);
                stringOld = stringtitle;
                stringtitle += sqlelection.ElectionName.Text;
                if ((intRow + 1) != sqlvtrelection.dtable.Rows.Count) stringtitle += " || ";

                // stringOld holds the text before this election was added, so the stored line
                // stays under the limit unless a single name already exceeds it.
                if (MeasureString(stringtitle) >= 725)
                {
                    printJanus.VoterCache.aryElections.Add(stringOld);
                    stringtitle = "Voted in: " + sqlelection.ElectionName.Text;
                    if ((intRow + 1) != sqlvtrelection.dtable.Rows.Count) stringtitle += " || ";
                    stringOld = "";
                }
                if ((intRow + 1) == sqlvtrelection.dtable.Rows.Count)
                {
                    printJanus.VoterCache.aryElections.Add(stringtitle);
                    stringtitle = "";
                    stringOld = "";
                };
            }

            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }

        public void Run_Individual_Detail_Household()
        {
            // Lists the other members of the voter's household by name under a "Household members"
            // heading.
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "labelattribute";
            printJanus.labelattributetextvalue = "Household members";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);

            // A new voter table is built on each call, selecting only the name parts used below.
            TrlCore_SqlTable_Voter sqlLocal = new TrlCore_SqlTable_Voter(context);  

            sqlLocal.SelectColumn(sqlLocal.Title);
            sqlLocal.SelectColumn(sqlLocal.MiddleName);
            sqlLocal.SelectColumn(sqlLocal.Suffix);
            sqlLocal.SelectColumn(sqlLocal.FirstName);
            sqlLocal.SelectColumn(sqlLocal.LastName);

            // Members share the voter's HouseholdId but have a different ContactId, so the voter
            // being printed is excluded.
            sqlLocal.AltWhere(sqlLocal.HouseholdId, "=", sqlvoterPrint.HouseholdId.Data);
            sqlLocal.AltWhereAnd(sqlLocal.ContactId, "<>", sqlvoterPrint.ContactId.Data);
            sqlLocal.SqlLoad(null, true);

            // With no other members, one "None" line is queued and the method returns.
            if (sqlLocal.dtable.Rows.Count <= 0)
            {
                Run_Font("fontarial10bold");
                printJanus = new TrlDesk_PrintObj_Callbook(context);
                printJanus.bodystyle = "bodyrelation/name";
                printJanus.stringlabelnamebook = "None";
                AddPrintObjects(printJanus);
                return;
            }

            else if (sqlLocal.dtable.Rows.Count > 0)
            {
                bool flgnotdone = false;
                // Each member gets its own 10pt bold name line, formatted as in
                // Run_Individual_LabelNameBook.
                for (int intRow = 0; intRow < sqlLocal.dtable.Rows.Count; intRow++)
                {
                    sqlLocal.GetData(intRow);
                    flgnotdone = true;
                    Run_Font("fontarial10bold");
                    printJanus = new TrlDesk_PrintObj_Callbook(context);
                    printJanus.bodystyle = "bodyrelation/name";
                    string stringTitle = "";
                    if (sqlLocal.Title.Text.Trim() != "") stringTitle = sqlLocal.Title.Text.Trim() + " ";
                    string stringMiddleName = "";
                    if (sqlLocal.MiddleName.Text.Trim() != "") stringMiddleName = sqlLocal.MiddleName.Text.Trim() + " ";
                    string stringSuffix = "";
                    if (sqlLocal.Suffix.Text.Trim() != "") stringSuffix = " " + sqlLocal.Suffix.Text;
                    printJanus.stringlabelnamebook = stringTitle + sqlLocal.FirstName.Text.Trim() + " " + stringMiddleName + sqlLocal.LastName.Text + stringSuffix;
                    AddPrintObjects(printJanus);
                }

                if (!flgnotdone)
                {
                    Run_Font("fontarial10bold");
                    printJanus = new TrlDesk_PrintObj_Callbook(context);
                    printJanus.bodystyle = "bodyrelation/name";
                    printJanus.stringlabelnamebook = "None, matching - call Trail Blazer";
                    AddPrintObjects(printJanus);
                    return;
                }
            }
        }

        //
        //  generate the data for the lawn sign table
        //

        public void Run_Individual_Detail_LawnSign()
        {
            // Lists the voter's lawn signs as text lines in the cache's lawn sign list and queues
            // them in one object after the heading. With no rows the object is still queued with
            // an empty list.
            TrlCore_Cache_Voter_Card_Print votercache = new TrlCore_Cache_Voter_Card_Print(context);

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.bodystyle = "labelLawnSign";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);

            printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "bodyLawnSign";
            printJanus.VoterCache = votercache;

            sqlvoterlawnsign.Clear();
            // Clear then load for this voter, using the joins set up in the constructor.
            sqlvoterlawnsign.LoadRowsforVoter(null, sqlvoterPrint.ContactId.Data);
            if (sqlvoterlawnsign.dtable.Rows.Count != 0)                            
            {
                for (int intRow = 0; intRow < sqlvoterlawnsign.dtable.Rows.Count; intRow++)
                {
                    sqlvoterlawnsign.GetData(intRow);
                    // Each line is the voter name in last, first, middle order, then "Installed:"
                    // followed by the string form of the installed flag, the trimmed precinct
                    // code, precinct name and street, separated by single spaces.
                    string Str = sqlvoterlawnsign.sqlvoter.GetLastFirstMiddle() + " Installed:" + sqlvoterlawnsign.InstalledFlag.Data.ToString() + " " + sqlvoterlawnsign.sqladdress.PrecinctCode.Text.Trim() + " " + sqlvoterlawnsign.sqladdress.PrecinctName.Text.Trim() + " " + sqlvoterlawnsign.sqladdress.Street.Text.Trim();
                    printJanus.VoterCache.aryLawnSign.Add(Str);
                }
            }
            Run_Font("fontarial12");
            AddPrintObjects(printJanus);
        }

        //
        //  generate the data for the notes table
        //

        public void Run_Individual_Detail_Log()
        {
            // Prints the voter's log entries of the checked types, each as a dated, word-wrapped
            // line, with a blank line between entries and open reminders printed under their
            // entry.
            ExtCore.ExtCore_ArrayList aryWrapLine;

            System.Drawing.Font ft;
            System.Drawing.Graphics g;

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.bodystyle = "labelLog";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);

            sqllog.Clear();
            // Order is set before the load so the DateTimeCreated sort applies to it.
            if (PrintMostRecentLogNotesFirst)
                sqllog.SetOrder(sqllog.DateTimeCreated, (int)ExtCore_Enum_SortOrder.Desc);
            else
                sqllog.SetOrder(sqllog.DateTimeCreated);

            sqllog.LoadRowsForVoter(null, sqlvoterPrint.ContactId.Data);

            // Log types are reloaded on every call, so each voter's card does its own log type
            // query.
            TrlCore_SqlTable_LogType sqllogtype = new TrlCore_SqlTable_LogType(context, context.global.sqldatabasePrimary, true);
            sqllogtype.SqlLoad();


            if (sqllog.dtable.Rows.Count != 0)
            {

                string stringLogType;

                int intcount = 0;

                for (int intRow = 0; intRow < sqllog.dtable.Rows.Count; intRow++)
                {
                    sqllog.GetData(intRow);

                    // Entries whose type has no item in the checklist are skipped, as are entries
                    // whose item is unchecked.
                    ExtDesk_ListBoxItem itemlogtype = ctlLogNote_Type.FindItem(sqllog.LogTypeId.Data);

                    if (itemlogtype == null) continue;

                    if (!itemlogtype.Checked) continue; // move on to the next record

                    stringLogType = sqllogtype.FindbyTypeID(sqllog.LogTypeId.Data);

                    // The private check reads LogTypeIsPrivate right after FindbyTypeID for this
                    // entry's type; it applies only when the private option was chosen.
                    if (flgLogNote_Private && sqllogtype.LogTypeIsPrivate.Data) continue; // move on to rhe next record

                    // Line format is the creation date in brackets as MM/dd/yyyy, a comma, the log
                    // type name, a colon and the content.
                    string stringLogLine = "[" + sqllog.DateTimeCreated.Data.ToString("MM/dd/yyyy") + "], " + stringLogType + ": " + sqllog.Content.Text;

                    ft = ExtDesk_Font.Arial_12pt_Regular;

                    g = frmParent.CreateGraphics();

                    // Wraps at width 725 in 12pt regular Arial, measured on a Graphics object from
                    // frmParent.
                    aryWrapLine = ExtDesk_Graphics.GetWordWrappedLines(context, g, ft, 725, stringLogLine);

                    // intcount counts printed entries, so the blank separator line goes before
                    // every printed entry except the first; skipped entries do not count.
                    if (intcount > 0)
                    {
                        printJanus = new TrlDesk_PrintObj_Callbook(context);

                        printJanus.bodystyle = "bodyLogLine";
                        printJanus.strLogLine = "";
                        Run_Font("fontarial12");
                        AddPrintObjects(printJanus);
                    }


                    foreach (string Line in aryWrapLine)
                    {
                        printJanus = new TrlDesk_PrintObj_Callbook(context);

                        printJanus.bodystyle = "bodyLogLine";
                        printJanus.strLogLine = Line;
                        Run_Font("fontarial12");
                        AddPrintObjects(printJanus);
                    }


                    // The reminder block is printed only when a reminder id is present and the
                    // reminder is not completed.
                    if (sqllog.sqlreminder.ReminderId.Data != 0)
                    {
                        if (!sqllog.sqlreminder.Completed.Data) Run_Individual_Detail_Log_Reminder();
                    }
                    
                    intcount++; // used to determine whether the next is the first the delimited entry
                    
                } // end for

            } // end if
            
        }

        public void Run_Individual_Detail_Log_Reminder()
        {
            // Reads the reminder columns from the log's joined reminder at the current log row.
            TrlCore_SqlTable_Reminder sqlreminder = sqllog.sqlreminder;

            string Str = "Reminder Subject:  " + sqlreminder.Subject.Text + "\n";
            Str = "Reminder Subject:  " + sqlreminder.Subject.Text + "\n";
            // The block lists subject, action date as MM/dd/yyyy, assignee name in last, first,
            // middle order, and the description, separated by newlines.
            Str = Str + "Reminder Action Date:  " + sqlreminder.ReminderDate.Data.ToString("MM/dd/yyyy") + "\n";
            Str = Str + "Reminder Assigned To:  " + sqlreminder.sqlvoter_AssignedToUser.GetLastFirstMiddle() + "\n";
            Str = Str + "Reminder Description:" + "\n";
            Str = Str + sqlreminder.Description.Text + "\n";

            ExtCore.ExtCore_ArrayList aryWrapLine;

            System.Drawing.Font ft = ExtDesk_Font.Arial_12pt_Regular;

            System.Drawing.Graphics g = frmParent.CreateGraphics();

            // Wrapped at width 725 like the log lines, then queued after a blank line with each
            // wrapped line indented by two spaces.
            aryWrapLine = ExtDesk_Graphics.GetWordWrappedLines(context, g, ft, 725, Str);

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

                printJanus.bodystyle = "bodyLogLine";
                printJanus.strLogLine = "";
                Run_Font("fontarial12");
                AddPrintObjects(printJanus);
        

            foreach (string Line in aryWrapLine)
            {
                printJanus = new TrlDesk_PrintObj_Callbook(context);

                printJanus.bodystyle = "bodyLogLine";
                printJanus.strLogLine = "  " + Line;
                Run_Font("fontarial12");
                AddPrintObjects(printJanus);
            }


        }


        public void Run_Individual_Detail_Relationship()
        {
            // Prints the voter's relatives for the relation types checked in the dialog. The cache
            // object is created and given the voter before the checks and is attached to each
            // relative's detail object.
            TrlCore_Cache_Voter_Card_Print votercache = new TrlCore_Cache_Voter_Card_Print(context);
            votercache.sqlvoter = sqlvoterPrint;

            // Nothing, not even the heading, is printed when no relation type is checked.
            if (!compactprintcallbook.ctlListPanelRelation.IfAnyChecked()) return;

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);

            printJanus.bodystyle = "labelattribute";
            printJanus.labelattributetextvalue = "Relationships";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);


            sqlvoterrelation.Clear();
            // Loads relation rows whose ObjectVoterKey is the current voter, ordered by
            // RelationKey.
            sqlvoterrelation.AltWhere(sqlvoterrelation.ObjectVoterKey, "=", sqlvoterPrint.ContactId.Data);
            sqlvoterrelation.strOrder = sqlvoterrelation.RelationKey.SqlColName;
            sqlvoterrelation.SqlLoad(null, true);
            // With no relation rows at all, one "None" line is queued under the heading.
            if (sqlvoterrelation.dtable.Rows.Count <= 0)
            {
                Run_Font("fontarial10bold");
                printJanus = new TrlDesk_PrintObj_Callbook(context);
                printJanus.bodystyle = "bodyrelation/name";
                printJanus.stringlabelnamebook = "None";
                AddPrintObjects(printJanus);
                return;
            }

            else if  (compactprintcallbook.ctlListPanelRelation.IfAnyChecked())  
            {
                bool flgnotdone = false;
                // Walks checked relation types in the order of the dialog's full list, so the
                // output follows that list, not the query order.
                foreach (ExtDesk_ListBoxItem item in compactprintcallbook.ctlListPanelRelation.FullList)
                {
                    if (!item.Checked) continue;


                        // Scans the loaded rows for the first one whose RelationKey equals the
                        // item ID; the break after printing means at most one relative per checked
                        // type is printed.
                        for (int intRow = 0; intRow < sqlvoterrelation.dtable.Rows.Count; intRow++)
                    {
                        sqlvoterrelation.GetData(intRow);
                        
                        if (item.ID == sqlvoterrelation.RelationKey.Data)
                        {
                            flgnotdone = true;
                            Run_Font("fontarial10bold");
                            printJanus = new TrlDesk_PrintObj_Callbook(context);
                            printJanus.bodystyle = "bodyrelation/name";
                            string stringTitle = "";
                            if (sqlvoterrelation.sqlvoterSubject.Title.Text.Trim() != "") stringTitle = sqlvoterrelation.sqlvoterSubject.Title.Text.Trim() + " ";
                            string stringMiddleName = "";
                            if (sqlvoterrelation.sqlvoterSubject.MiddleName.Text.Trim() != "") stringMiddleName = sqlvoterrelation.sqlvoterSubject.MiddleName.Text.Trim() + " ";
                            string stringSuffix = "";
                            if (sqlvoterrelation.sqlvoterSubject.Suffix.Text.Trim() != "") stringSuffix = " " + sqlvoterrelation.sqlvoterSubject.Suffix.Text;
                            // The name line starts with the nested relation description and a
                            // colon, followed by the relative's name formatted as in
                            // Run_Individual_LabelNameBook.
                            printJanus.stringlabelnamebook = sqlvoterrelation.sqlrelation.sqlrelation.Description.Text + ": " + stringTitle + sqlvoterrelation.sqlvoterSubject.FirstName.Text.Trim() + " " + stringMiddleName + sqlvoterrelation.sqlvoterSubject.LastName.Text + stringSuffix;
                            AddPrintObjects(printJanus);

                            // The relative's employer, occupation, phones and email follow in an
                            // 8pt detail object, with emails trimmed as in
                            // Run_Individual_Body_Contact.
                            Run_Font("fontarial8");
                            printJanus = new TrlDesk_PrintObj_Callbook(context);
                            printJanus.bodystyle = "bodyrelation/detail";
                            printJanus.VoterCache = votercache;

                            printJanus.strEmployer = sqlvoterrelation.sqlvoterSubject.Employer.Text;
                            printJanus.strOccupation = sqlvoterrelation.sqlvoterSubject.Occupation.Text;

                            printJanus.strHomePhone = sqlvoterrelation.sqlvoterSubject.PhoneHome.Text;
                            printJanus.strHomePhoneExt = sqlvoterrelation.sqlvoterSubject.PhoneHomeExt.Text;
                            printJanus.strCellPhone = sqlvoterrelation.sqlvoterSubject.PhoneCell.Text;
                            printJanus.strCellPhoneExt = sqlvoterrelation.sqlvoterSubject.PhoneCellExt.Text;
                            printJanus.strAltPhone = sqlvoterrelation.sqlvoterSubject.PhoneAlt.Text;
                            printJanus.strAltPhoneExt = sqlvoterrelation.sqlvoterSubject.PhoneAltExt.Text;
                            printJanus.strBusPhone = sqlvoterrelation.sqlvoterSubject.PhoneBus.Text;
                            printJanus.strBusPhoneExt = sqlvoterrelation.sqlvoterSubject.PhoneBusExt.Text;
                            printJanus.strBusFaxPhone = sqlvoterrelation.sqlvoterSubject.PhoneBusFax.Text;
                            printJanus.strBusFaxPhoneExt = sqlvoterrelation.sqlvoterSubject.PhoneBusFaxExt.Text;

                            printJanus.strEmailListFlag = sqlvoterrelation.sqlvoterSubject.EmailListFlag.Data.ToString();
                            printJanus.strAltEmailListFlag = sqlvoterrelation.sqlvoterSubject.AltEmailListFlag.Data.ToString();
                            if (sqlvoterrelation.sqlvoterSubject.EmailAddress.Text.Trim() != "") printJanus.strEmail = sqlvoterrelation.sqlvoterSubject.EmailAddress.Text.Trim(); else printJanus.strEmail = "";
                            if (sqlvoterrelation.sqlvoterSubject.AltEmailAddress.Text.Trim() != "") printJanus.strAltEmail = sqlvoterrelation.sqlvoterSubject.AltEmailAddress.Text.Trim(); else printJanus.strAltEmail = "";
                            printJanus.strEmailNote = sqlvoterrelation.sqlvoterSubject.EmailNote.Text;
                            printJanus.strAltEmailNote = sqlvoterrelation.sqlvoterSubject.AltEmailNote.Text;

                            AddPrintObjects(printJanus);
                            break; // move to the next item
                        }
                    }                    
                }

                // When rows exist but none matches a checked type, "None, matching" is queued
                // instead.
                if (!flgnotdone)  
                {
                    Run_Font("fontarial10bold");
                    printJanus = new TrlDesk_PrintObj_Callbook(context);
                    printJanus.bodystyle = "bodyrelation/name";
                    printJanus.stringlabelnamebook = "None, matching";
                    AddPrintObjects(printJanus);
                    return;
                }
            }  // end else
          
        }

        public void Run_Individual_End()
        {

            // The footer is queued in 8pt with the text box value as entered, untrimmed;
            // Run_Individual calls this only when the trimmed text is non-blank.
            Run_Font("fontarial8");

            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "labelStringLine";
            printJanus.stringline = compactprintcallbook.ctlTextboxPrintLabel_Footer.Text;

            AddPrintObjects(printJanus);
            
        }


        public void Run_Individual_LabelContact()
        {
            // Queues the contact heading in 14pt bold ahead of the contact details.
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "labelContact";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);
        }

        public void Run_Individual_LabelNameBook()
        {
            // The name line has no font object of its own. Title, middle name and suffix add their
            // own spacing only when present: title T, first F, middle M, last L and suffix S give
            // "T F M L S", while only first and last give "F L".
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "labelNameBook";
            string stringTitle = "";

            if (sqlvoterPrint.Title.Text.Trim() != "") stringTitle = sqlvoterPrint.Title.Text.Trim() + " ";
            string stringMiddleName = "";
            if (sqlvoterPrint.MiddleName.Text.Trim() != "") stringMiddleName = sqlvoterPrint.MiddleName.Text.Trim() + " ";
            string stringSuffix = "";
            if (sqlvoterPrint.Suffix.Text.Trim() != "") stringSuffix = " " + sqlvoterPrint.Suffix.Text;
            printJanus.stringlabelnamebook = stringTitle + sqlvoterPrint.FirstName.Text.Trim() + " " + stringMiddleName + sqlvoterPrint.LastName.Text + stringSuffix;


            AddPrintObjects(printJanus);
        }

        public void Run_Individual_LabelProfile()
        {
            // Queues the profile heading in 14pt bold; Run_Individual calls it once when either
            // profile is chosen.
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "labelProfile";
            Run_Font("fontarial14bold");
            AddPrintObjects(printJanus);
        }

        public void Run_Individual_StaticHeader()
        {
            // Queued only for index 0 by Run_Individual, before that voter's name line.
            TrlDesk_PrintObj_Callbook printJanus = new TrlDesk_PrintObj_Callbook(context);
            printJanus.bodystyle = "staticheader";

            AddPrintObjects(printJanus);
        }

        // other internal methods
        private string GetContributionLine()
        {

            // Builds one contribution line from the current contribution row: date as MM/dd/yyyy,
            // " - ", the amount in currency format padded on the left to at least 8 characters,
            // then a source name and the non-monetary description. PadLeft never shortens, so
            // "$5.00" becomes "   $5.00" while "$1,250.00" stays as it is.
            string stringLine = sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + " - ";

            stringLine = stringLine + sqlcontribution.Amount.Data.ToString("C").PadLeft(8, ' ');
            // With multiple non-affiliated committees the committee name is used; otherwise the
            // event name, or when that is empty the fund names of the contribution's allocations.
            if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees)
                stringLine = stringLine + " " + sqlcontribution.sqlcommittee.CommitteeName.Text.Trim();
            else
            {
                if (sqlcontribution.sqlevent.EventName.Text != "") stringLine = stringLine + " " + sqlcontribution.sqlevent.EventName.Text.Trim();
                else
                {
                    // Allocations are queried only when AllocationCount is non-zero; fund names
                    // are joined with commas and no spaces, and the query runs once per
                    // contribution printed.
                    if (sqlcontribution.AllocationCount.Data != 0)
                    {
                        TrlCore_SqlTable_ContributionAllocation sqlallocation = new TrlCore_SqlTable_ContributionAllocation(context);
                        sqlallocation.Join_Fund();
                        sqlallocation.SelectColumn(sqlallocation.sqlfund.FundName);
                        sqlallocation.LoadRowsForContribution(null, sqlcontribution.ContributionId.Data);
                        string stringFunds = "";
                        for (int intallocationrow = 0; intallocationrow < sqlallocation.dtable.Rows.Count; intallocationrow++)
                        {
                            sqlallocation.GetData(intallocationrow);
                            if (stringFunds.Length != 0) stringFunds += ",";
                            stringFunds += sqlallocation.sqlfund.FundName.Text;
                        }
                        stringLine = stringLine + " " + stringFunds;
                    }
                }
            }
            // The description is always appended after a space, so an empty description leaves a
            // trailing space.
            stringLine = stringLine + " " + sqlcontribution.NonMonetaryDescription.Text.Trim();
            return stringLine;
        }
    }
}
