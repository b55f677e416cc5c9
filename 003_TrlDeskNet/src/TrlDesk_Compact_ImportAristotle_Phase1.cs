/*
 * Copies a set of legacy .DBF tables into the application's SQL database through a modal panel,
 * then marks the logged-on committee as converted. ActionProcess opens one shared OLE connection
 * to the directory the user typed, then calls GetFile_Detail once per table in a fixed order. Each
 * call drops its progress into the shared overall and phase bars and honours the base panel's
 * CancelFlag. Launch refuses to reopen the panel once the committee's conversion flag is set, and
 * that flag is written only after every table has been copied.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ImportAristotle_Phase1 : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Holds the .DBF directory path; it is created in PrepareControls and read in
        /// ActionProcess, so PrepareControls must run first.
        /// </summary>
        private ExtDesk_TextBox  ctlDirectory;
        /// <summary>
        /// Shared source database for every table copy; ActionProcess assigns it before any
        /// GetFile_Detail call, which points each source table at it.
        /// </summary>
        private TrlCore_SqlDatabase  sqldatabasedbf;

        public TrlDesk_Compact_ImportAristotle_Phase1(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51713;
            WindowPreferenceVersion = 1;
        }

        public override System.Windows.Forms.DialogResult ActionProcess(Object sender, EventArgs eventargs)
        {
            TrlCore_SqlTable_Committee sqlcommittee;
            ExtCore_SqlConn sqlconn = null;   		// Database connection

            // A blank directory aborts before any connection is opened or any table is touched.
            if (ctlDirectory.Text == "")
            {
                ExtDesk_Util.DisplayError(this, "Please supply directory name of .DBF files");
                return DialogResult.Abort;
            }

            // Each of the sixteen GetFile_Detail calls below advances this bar by one step.
            ProgressBar_Overall.Maximum = 17;                                           // Always ~15 tables for Aristotle
            sqldatabasedbf = new TrlDesk_SqlDatabase(context, "Aristotle", ExtCore_SqlTypes.SqlTypes_DBF, ctlDirectory.Text, 0, "Aristotle");
            sqldatabasedbf.OpenConnectionOLE();

            try
            {
                // In each pair, the first instance (false) is the SQL destination and the second
                // (true) is the .DBF source.
                GetFile_Detail(new TrlCore_SqlTable_AriBill(context, false), new TrlCore_SqlTable_AriBill(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriCase(context, false), new TrlCore_SqlTable_AriCase(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriComm(context, false), new TrlCore_SqlTable_AriComm(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriCommVote(context, false), new TrlCore_SqlTable_AriCommVote(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriDossier(context, false), new TrlCore_SqlTable_AriDossier(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriTikl(context, false), new TrlCore_SqlTable_AriTikl(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriVOL(context, false), new TrlCore_SqlTable_AriVOL(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriBatch(context, false), new TrlCore_SqlTable_AriBatch(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriAddr(context, false), new TrlCore_SqlTable_AriAddr(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriHousehld(context, false), new TrlCore_SqlTable_AriHousehld(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriVIP(context, false), new TrlCore_SqlTable_AriVIP(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriExp(context, false), new TrlCore_SqlTable_AriExp(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriIss(context, false), new TrlCore_SqlTable_AriIss(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriNote(context, false), new TrlCore_SqlTable_AriNote(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriCont(context, false), new TrlCore_SqlTable_AriCont(context, true));
                GetFile_Detail(new TrlCore_SqlTable_AriMaster(context, false), new TrlCore_SqlTable_AriMaster(context, true));
                DefineConstraints();

                // Reached only when every table copied without cancelling, so a cancelled run
                // leaves the flag unset and Launch will allow another attempt.
                sqlcommittee = new TrlCore_SqlTable_Committee(context);
                sqlcommittee.SelectColumn(sqlcommittee.AristotleConversion);
                // The flag update runs inside an audit transaction, so the change is recorded with
                // this description and committed in one step.
                sqlcommittee.BeginAuditTran(ref sqlconn, sqlcommittee.TableId, 1, "Aristotle import tables created");
                sqlcommittee.AristotleConversion.Data = true;
                sqlcommittee.SqlUpdate(sqlconn);
                sqlcommittee.CommitAuditTran(ref sqlconn);
            }
            catch (ExtCore_CancelException)
            {
                ExtCore_Util.DisplayWarning(context, this, "Operation cancelled by user -- Aristotle import tables partially created.");
                return DialogResult.Cancel;
            }

            ExtCore_Util.DisplayResult(context, this, "Operation complete -- Aristotle import tables created.");
            return DialogResult.OK;
        }

        public void DefineConstraints()
        {
        }

        // Read from a Dbase file, copy to a .NET database
        public void   GetFile_Detail(TrlCore_SqlTable_AriImport  sqlariDest, TrlCore_SqlTable_AriImport  sqlariSource)
        {
            ExtCore_SqlConn sqlconn = null;   		// Database connection

            ProgressBar_Overall.PerformStep();
            Label_Overall.Text = "Processing \"" + sqlariDest.DisplayName + "\" table...";
            // Retargets the source table at the .DBF database and at its import file name, so the
            // same table class can read the legacy file.
            sqlariSource.sqldatabase = sqldatabasedbf;                  // Update database reference in table structure
            sqlariSource.TableName = sqlariSource.ImportName;
            sqlariSource.UsingFoxproDriver = true;
            sqlariSource.SelectAristotleColumns();
            sqlariDest.SelectAristotleColumns();


            // The phase bar's maximum comes from the source row count, so it reaches its end when
            // every row has been read.
            ProgressBar_Phase.Maximum = sqlariSource.GetCountOLE();
            ProgressBar_Phase.Value = 0;
            sqlariSource.OpenReaderOLE();       // opens connection in OLE (read-only, no transactions)
            // The destination table is created and filled in one transaction on sqlconn.
            sqlariDest.BeginTran(500, ref sqlconn);
            Label_Phase.Text = "Creating table...";
            sqlariDest.SqlCreate(sqlconn);

            Label_Phase.Text = "Loading data...";

            try
            {
                while (sqlariSource.ReadNext())               // processing for each record in the database
                {
                    // Checked before each row. The exception still passes through the finally
                    // block, which commits the rows inserted so far and closes the reader.
                    if (CancelFlag == true)
                        throw new ExtCore_CancelException(context, "User cancelled operation");

                    ProgressBar_Phase.PerformStep();
                    // Pumps UI events so the cancel button can be clicked during a long load.
                    ExtCore_Application.DoEvents(context);
                    // Resets the destination columns before copying, so values from the previous
                    // row cannot carry over.
                    sqlariDest.SqlInitialize();
                    sqlariDest.CopySelected(sqlariSource);
                    sqlariDest.SqlInsert(sqlconn);
                }
            }
            finally
            {
                sqlariDest.CommitTran(ref sqlconn);
                sqlariSource.CloseReaderOLE();
            }

            // Create indexes


            sqlariDest.LockPrimaryConnection(ref sqlconn);

            try
            {
                // Constraints, indexes and triggers are added only after all rows are in, under a
                // locked primary connection that is always released.
                sqlariDest.CreateConstraints(sqlconn, false);
                sqlariDest.CreateIndexes(sqlconn, false);
                sqlariDest.CreateTriggers(sqlconn);
            }
            finally
            {
                sqlariDest.UnlockPrimaryConnection(ref sqlconn);
            }
        }

        public   static  void Launch(Object sender, EventArgs evArgs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_Form frm;

            context = (TrlCore_Context)sender.GetContext();
            // Before the fixed cutoff the flag is ignored and the panel always opens; after it, a
            // committee already marked as converted is stopped here.
            if (DateTime.Now > DateTime.Parse("12/22/2012", CultureInfo.InvariantCulture))
            {
                if (context.global.sqlcommitteeLogon.AristotleConversion.Data == true)
                {
                    ExtDesk_Util.DisplayError("Aristotle import phase 1 has already been completed.");
                    return;
                }
            }
            frm = new TrlDesk_Compact_ImportAristotle_Phase1(context, null);
            frm.LaunchAsModalDialog();
            // Resources are freed only after the modal dialog returns.
            frm.FreeResources();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Import Aristotle, Phase 1 (Load .DBF into SQL database)";
            layout.OpenSection();
            layout.OpenColumn();
            ctlDirectory = layout.CreateTextBox("DBF Directory", 330, 255);

            ctlDirectory.Text = @"C:\Users\Public\Documents\Custdata\";
            // The default path depends on the logged-on user name, compared in lower case.
            if (context.global.User.ToLower() == "internal/devuser")
                ctlDirectory.Text = @"C:\Users\DevUser\Documents\CustData\SampleClient 20110817";
            else
                ctlDirectory.Text = @"C:\Users\Public\Documents\Custdata\";

            layout.CloseColumn();
            layout.CloseSection();

            // Show progress bars

            IncludeProgressBar = true;
            // Both bars are required, because ActionProcess and GetFile_Detail drive the overall
            // and phase bars directly.
            IncludePhaseProgressBar = true;
            ProgressBarWidth = 420;
        }


    }
}
