/*
 * Generates voter history rows for every voter from election data stored in text fields of the
 * voter record, through a modal panel whose checked list offers three import formats. Each list
 * item carries three delegates (column selection, validation, update), and ActionProcess_Update
 * calls them in that order. Select adds the needed columns; Validate reads every voter once and
 * runs each checked validator; only if ErrorCount stays zero does a second read run each checked
 * updater inside one audit transaction. The updaters look up elections in sqlvoterelection, loaded
 * once in the constructor, insert rows through sqlvoterhistory and count them in RowsCreated. Some
 * validators also insert missing elections into the elections table before any history row is
 * written.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using ExtDeskNet;

namespace TrlDeskNet
    {
    public class TrlDesk_Compact_GenerateVoterHistory : TrlDesk_Panel_Process
        {

        /// <summary>
        /// Each item's Tag is an ExtCore_Tuple built by LoadOperations_Detail: Object1 is the
        /// select delegate, Object2 the validate delegate and Object3 the update delegate, and
        /// every loop over the items casts them by that position.
        /// </summary>
        private ExtDeskNet.ExtDesk_CheckedListPanel ctlOperation = null;

        private ExtDeskNet.ExtDesk_Label ctlLabel = null;
        private ExtDeskNet.ExtDesk_ProgressBar ctlProgress = null;
        /// <summary>
        /// Fixed en-US culture, so that the "MMddyyyy" parses do not depend on the machine's
        /// regional settings.
        /// </summary>
        CultureInfo CultureInfo;
        /// <summary>
        /// Cutoff parsed in the constructor as January 1, 1992; the LA parsers skip any eight-digit
        /// date before it, so "12311991" is dropped while "01011992" is kept.
        /// </summary>
        System.DateTime Dt01011992;

        /// <summary>
        /// Created fresh in each ActionProcess_Update; the select, validate and update delegates
        /// all read the current row's fields from it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Holds every election, loaded once in the constructor and reused for each per-voter
        /// lookup; drow is null after a Find call that matched nothing.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_VoterElection sqlvoterelection;
        /// <summary>
        /// Only the four columns written by the updaters are selected, because this table is used
        /// just for inserts.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_VoterHistory sqlvoterhistory;

        /// <summary>
        /// Checked once per voter row by both read loops, which stop when it is true; each loop's
        /// finally resets it to false.
        /// </summary>
        private bool FlgCancel = false;
        /// <summary>
        /// Incremented by the validate delegates; any nonzero value after Validate stops
        /// ActionProcess_Update before the write pass.
        /// </summary>
        private int ErrorCount = 0;
        /// <summary>
        /// Incremented once per inserted history row and shown in the progress label and the
        /// closing message.
        /// </summary>
        private int RowsCreated = 0;

        public TrlDesk_Compact_GenerateVoterHistory(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
            {

			// Tell the world serious code is coming...
			//
            WindowId = 51693;
            WindowPreferenceVersion = 1;

            // Loads the election columns the lookups and validators use; SqlLoad(null) runs before
            // any voter is read, so every lookup sees the same starting set of elections.
            sqlvoterelection = new TrlCore.TrlCore_SqlTable_VoterElection(context);
            sqlvoterelection.SelectColumn(sqlvoterelection.VoterElectionId);
            sqlvoterelection.SelectColumn(sqlvoterelection.ElectionName);
            sqlvoterelection.SelectColumn(sqlvoterelection.ElectionCode);
            sqlvoterelection.SelectColumn(sqlvoterelection.ElectionDate);
            sqlvoterelection.SqlLoad(null);

            sqlvoterhistory = new TrlCore.TrlCore_SqlTable_VoterHistory(context);
            sqlvoterhistory.SelectColumn(sqlvoterhistory.VotedTypeId);
            sqlvoterhistory.SelectColumn(sqlvoterhistory.VoterElectionId);
            sqlvoterhistory.SelectColumn(sqlvoterhistory.VoterHistoryId);
            sqlvoterhistory.SelectColumn(sqlvoterhistory.VoterId);

            CultureInfo = new CultureInfo("en-US");
            Dt01011992 = DateTime.ParseExact("01011992", "MMddyyyy", CultureInfo.DateTimeFormat);

			// Now we need our form image
			//
			TreeNodeImage = ExtDeskNet.ExtDesk_Icon.contact16a;
			}

        /// <summary>
        /// Disables the Process button while the run is going, so a second click during the
        /// DoEvents calls in the loops cannot start an overlapping run, then enables it again.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            Button_Process.Enabled = false;
            DialogResult result = ActionProcess_Update();
            Button_Process.Enabled = true;
            return result;
        }

        /// <summary>
        /// Runs the whole job: confirm, build the voter query, validate every row, then update
        /// every row in one audit transaction. Each return path yields DialogResult.Abort, whether
        /// the user cancels, validation finds errors, or the run completes.
        /// </summary>
        public DialogResult ActionProcess_Update()
        {
            ExtCore.ExtCore_SqlConn sqlconnUpdate = null;

            int intProgress = 0;

            ExtCore.ExtCore_SqlConn sqlconnReader;
            int intRows;

            string strMessage = "";

            /////////////////////////////////////////////////////////
            // Ask verification...

            strMessage = "Vote history for all " +
                         context.global.VoterTitlePlural +
                         " in database may be generated.  Do you wish to proceed?";

            DialogResult dlgrsltAsk =
                ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessage);
            // Cancelling here returns before any connection is opened or any row is read.
            if (dlgrsltAsk == DialogResult.Cancel) return DialogResult.Abort;

            /////////////////////////////////////////////////////////
            // Then check to see if there's anything to do...

            sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);

            // Calls this class's parameterless Select, which hides the control's own Select. It
            // must run before the connection is opened, because it sets the voter columns that
            // both read passes use.
            this.Select();

            sqlconnReader = sqlvoter.OpenConnection(
                ExtCore.SqlConnectionType.Dynamic,
                ExtCore.SqlConnectionUsage.Bulk,
                false);
            // The count sets the progress range for both passes and the "of N" figure in the
            // label; the call also fills sqlvoter.SPID through its out parameter.
            intRows = sqlvoter.GetCountNet20(sqlconnReader, out sqlvoter.SPID);

            // First pass over the same connection; it closes its reader but leaves the connection
            // open, so the update pass below can open a new reader on it.
            this.Validate(sqlconnReader, intRows);
            if (ErrorCount != 0)
                {
                sqlconnReader.Close();
                return DialogResult.Abort;
                }

            // The progress bar is reset because Validate has already stepped it through every row.
            ctlProgress.Minimum = 0;
            ctlProgress.Maximum = intRows;
            ctlProgress.Value = 0;

            intProgress = 0;

            sqlvoter.OpenReader(sqlconnReader);

            try
                {
                // Every history insert and checkpoint from the update delegates goes through
                // sqlconnUpdate, a separate connection from the reader.
                sqlvoter.BeginAuditTran(100, ref sqlconnUpdate, 0, 0, "Mass update of all " + context.global.VoterTitlePlural);
                while (sqlvoter.ReadNext(sqlconnReader))
                    {
                    if (this.FlgCancel == true)
                        {
                        break;
                        }

                    // Runs the update delegate of each checked operation in list order, so a voter
                    // with two formats checked gets rows from both.
                    for (int i = 0; i < ctlOperation.Items.Count; i++)
                        {
                        var panelbox = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                        if (panelbox.Checked == true)
                            {

                            var tuple = (ExtCore.ExtCore_Tuple)panelbox.Tag;
                            var delegateSqlUpdate = (ExtCore.ExtCore_Delegate_SqlConn)tuple.Object3;
                            delegateSqlUpdate(sqlconnUpdate);
							// Takes the update connection by ref and may replace it, which is why
							// the next delegate call reads sqlconnUpdate again rather than a saved
							// copy.
							sqlvoter.CheckpointIfLimitReached(ref sqlconnUpdate);
                            }
                        }

                    ctlProgress.PerformStep();
                    // Lets the window repaint and handle input between rows, keeping the progress
                    // bar and label live during a long run.
                    ExtCore.ExtCore_Application.DoEvents(context);

                    intProgress++;

                    ctlLabel.Text = ExtCore.ExtCore_Int32.GetFormatted(context, intProgress) +
                                    " of " +
                                    ExtCore.ExtCore_Int32.GetFormatted(context, intRows) +
                                    " " +
                                    context.global.VoterTitlePlural +
                                    " processed, " +
                                    ExtCore.ExtCore_Int32.GetFormatted(context, RowsCreated) +
                                    " vote history records created.";
                    }
                // Commit is reached only when the loop ends without an exception, including when
                // FlgCancel stops it early. An exception from a delegate skips it and goes
                // straight to the finally.
                sqlvoter.CommitAuditTran(ref sqlconnUpdate);
                }
            finally
                {
                // Reader and connection are closed and the cancel flag cleared whether the loop
                // completed or threw.
                sqlvoter.CloseReader(sqlconnReader);
                sqlconnReader.Close();

                sqlvoter.sqldatabase.ProgressControlSet = null;

                this.FlgCancel = false;
                }

            MessageBox.Show("Operation complete -- " +
                ExtCore.ExtCore_Int32.GetFormatted(context, RowsCreated) +
                " voter history records created.");

            return DialogResult.Abort;
            }

        /// <summary>
        /// Menu entry point. The sender supplies both the context and the owner form, and the
        /// window's resources are freed once the modal dialog closes.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
            {
            // Get context...
            var context = (TrlCore.TrlCore_Context)sender.GetContext();

            var window = new TrlDesk_Compact_GenerateVoterHistory(context, (ExtDeskNet.ExtDesk_Form)sender);

            window.LaunchAsModalDialog();

            window.FreeResources();
            }

        /// <summary>
        /// Adds the three operations in display order; each call pairs a label and id with the
        /// three delegates that the passes call by tuple position.
        /// </summary>
        public void LoadOperations()
            {
            LoadOperations_Detail("TalneFen Vote History", 90138,
				Select_GenerateTalneFenHistory, Validate_GenerateTalneFenHistory, Update_GenerateTalneFenHistory);
			
            LoadOperations_Detail("Voter Vault Vote History - Data in User 004", 22527,
				Select_GenerateVoterVaultHistory_4, Validate_GenerateVoterVaultHistory_4, Update_GenerateVoterVaultHistory_4);

            LoadOperations_Detail("LA Vote History", 22538,
				Select_Generate_LA_History, Validate_Generate_LA_History, Update_Generate_LA_History);
            }

        public void LoadOperations_Detail(
            string strLabel, 
            int intId, 
			ExtCore.ExtCore_Delegate_NoParms delegateSelect,  
			ExtCore.ExtCore_Delegate_NoParms delegateValidate, 
			ExtCore.ExtCore_Delegate_SqlConn delegatesqlconnUpdate)
            {
			// Argument order fixes the tuple positions: select is Object1, validate Object2,
			// update Object3. Reordering these breaks the casts in Select, Validate and
			// ActionProcess_Update.
			var tuple = new ExtCore.ExtCore_Tuple(context, delegateSelect, delegateValidate, delegatesqlconnUpdate);
			ctlOperation.AddFull(strLabel, intId, tuple, false);
            }

        public void OnCheckCountChanged(object sender, EventArgs eventargs)
            {
            // Keeps Process disabled until at least one operation is checked, so a run always has
            // a delegate to call.
            if (ctlOperation.CheckCount == 0) Button_Process.Enabled = false;
			else Button_Process.Enabled = true;
            }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
            {
            // Set the dialog title
            this.Text = " Generate Voter History";

            layout.OpenSection();
            layout.OpenColumn();
            layout.y += 5;
            ExtDesk_GroupPanel pnlOperation = layout.OpenGroupPanel("Operation",
                ExtDeskNet.ExtDesk_Icon.user_properties24, 340, 150);
            layout.y += 5;

            // Operation
            ctlOperation = layout.CreateCheckedListPanel(250,120);
            // The list must be filled before PrepareAfter finalizes it.
            this.LoadOperations();
            ctlOperation.PrepareAfter();
            ctlOperation.AnchorAllSides();

            layout.CloseGroupPanel();
            pnlOperation.HeaderOnly = true;
            pnlOperation.AnchorAllSides();

            layout.CloseColumn();
            layout.CloseSection();

            layout.OpenSection();
            layout.OpenColumn();
            layout.y += 3;
            pnlOperation = layout.OpenGroupPanel("Progress",
                ExtDeskNet.ExtDesk_Icon.progress_bar_24, 340, 90);
            layout.y += 5;

            // Progress
            ctlProgress = layout.CreateProgressBar(260, 12);
            // A step of one matches the one PerformStep per voter in each pass, so the bar reaches
            // Maximum (the row count) at the end of a pass.
            ctlProgress.Step = 1;

            layout.NewLine();

            // Progress reporting
            layout.y += 5;
            ctlLabel = layout.CreateLabel("Waiting for operation selection...", 260, 40);

            layout.NewLine();
            layout.CloseGroupPanel();
            pnlOperation.HeaderOnly = true;
            pnlOperation.AnchorAllButTop();
            layout.CloseColumn();
            layout.CloseSection();

            // Registered last, after the list and the Process button exist, so the handler can
            // read CheckCount and set the button state.
            ctlOperation.RegisterCheckedCountChanged(OnCheckCountChanged);
            }

        /// <summary>
        /// Always selects the id and name columns, then lets each checked operation add the fields
        /// it parses. CreateDataTable runs only after all columns are chosen.
        /// </summary>
        public void Select()
            {
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.LastName);

            for(int i = 0; i < ctlOperation.Items.Count; i++)
                {
                var panelbox = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                if (panelbox.Checked == true)
                    {

                    var tuple = (ExtCore.ExtCore_Tuple)panelbox.Tag;
                    var delegateSelect = (ExtCore.ExtCore_Delegate_NoParms)tuple.Object1;
                    delegateSelect();
                    }
                }
            sqlvoter.CreateDataTable();
            }

        public void Select_Generate_LA_History()
            {
            // The LA format stores its dates in VoterHistoryImport_VV as a run of eight-character
            // MMddyyyy blocks.
            sqlvoter.EnsureSelected(sqlvoter.VoterHistoryImport_VV);
            }

        public void Select_GenerateTalneFenHistory()
            {
            // EnsureSelected is used, not SelectColumn, so User004 is not added twice when this
            // and the User004 operation are both checked.
            sqlvoter.EnsureSelected(sqlvoter.User003);
            sqlvoter.EnsureSelected(sqlvoter.User004);
            sqlvoter.EnsureSelected(sqlvoter.User005);
            sqlvoter.EnsureSelected(sqlvoter.User006);
            sqlvoter.EnsureSelected(sqlvoter.User007);
            sqlvoter.EnsureSelected(sqlvoter.User008);
            sqlvoter.EnsureSelected(sqlvoter.User009);
            sqlvoter.EnsureSelected(sqlvoter.User010);
            sqlvoter.EnsureSelected(sqlvoter.Employer);
            sqlvoter.EnsureSelected(sqlvoter.Occupation);
            }

        public void Select_GenerateVoterVaultHistory_4()
            {
            // User004 holds a run of four-character election codes for this format.
            sqlvoter.EnsureSelected(sqlvoter.User004);
            }

        /// <summary>
        /// Splits VoterHistoryImport_VV into eight-character MMddyyyy blocks and inserts one
        /// history row per distinct valid date. For "1104200801012000", blocks "11042008" and
        /// "01012000" each give a row. "XXXXXXXX", "00000000" and dates before 1992 are skipped.
        /// </summary>
        public void Update_Generate_LA_History(ExtCore.ExtCore_SqlConn sqlconn)
            {
            string strElection;

            ExtCore.ExtCore_ArrayList testStrings = new ExtCore.ExtCore_ArrayList(context);


            DateTime dt;
            bool noMatch = false;
            // A length that is not a multiple of eight is only logged here and creates no rows;
            // Validate_Generate_LA_History counts the same case as an error.
            if (sqlvoter.VoterHistoryImport_VV.Text.Length % 8 != 0)
                ExtCore.ExtCore_Console.WriteLine(context, "In Update - %8 != 0 Voter + " + sqlvoter.GetDescription() + " election history=" + sqlvoter.VoterHistoryImport_VV.Text);
            else if (sqlvoter.VoterHistoryImport_VV.Text.Length > 7)
                {
                // The length is known to be a multiple of eight, so each Substring(i, 8) stays in
                // range; length 16 gives i = 0 and 8.
                for (int i = 0; i < (sqlvoter.VoterHistoryImport_VV.Text.Length) - 1; i += 8)
                    {
                    try
                        {
                        string testString = sqlvoter.VoterHistoryImport_VV.Text.Substring(i, 8);
                        if (testString.ToUpper() == "XXXXXXXX")
                            continue;
                        if (testString.ToUpper() == "00000000")
                            continue;

                        noMatch = false;
                        // parse through the string
                        dt = DateTime.ParseExact(testString, "MMddyyyy", CultureInfo.DateTimeFormat);

                        // assume start election date of 1/1/1992
                        if (dt < Dt01011992)
                            continue;

                        // Scans the blocks already kept. noMatch ends true only when a block equal
                        // to the current one is found, and then the break stops the scan, so a
                        // date repeated in the field yields a single history row.
                        for (int j = 0; j < testStrings.Count; j++)
                            {
                            strElection = (string)testStrings[j];
                            if (strElection == "")
                                continue;
                            if (strElection == testString)
                                {
                                noMatch = true;
                                break;
                                }
                            else
                                {
                                noMatch = false;
                                }
                            }

                        if (noMatch)
                            continue;

                        testStrings.Add(testString);
                        }
                    finally
                        {
                        }
                    }
                }
            else
                {
                }
            if(testStrings.Count > 0)
                {
                for(int i = 0; i < testStrings.Count; i++)
                    {
                    strElection = (string)testStrings[i];
                    if (strElection == "")
                        continue;
                    // The block is matched against elections by format, and a miss throws. The
                    // validate stage inserts elections for these dates before this pass.
                    sqlvoterelection.FindElectionbyFormat(strElection);
                    if (sqlvoterelection.drow == null)
                        throw new ExtCore.ExtCore_Exception("Election \"" + strElection + "\" not found.  Voter = " + sqlvoter.GetDescription());

                    sqlvoterhistory.SqlInitialize();
                    sqlvoterhistory.VoterId.Data = sqlvoter.ContactId.Data;
                    // Each history row is written with VotedTypeId 3, the same value all three
                    // updaters use.
                    sqlvoterhistory.VotedTypeId.Data = 3;
                    sqlvoterhistory.VoterElectionId.Data = sqlvoterelection.VoterElectionId.Data;
                    sqlvoterhistory.SqlInsert(sqlconn);
                    RowsCreated++;
                    }
                }
            }

        /// <summary>
        /// Reads up to ten election names from the voter's fields and inserts one history row per
        /// non-empty name. Repeated names are not merged, so a name in two fields gives two rows.
        /// </summary>
        public void Update_GenerateTalneFenHistory(ExtCore.ExtCore_SqlConn sqlconn)
            { 
            string strElection;

            ExtCore.ExtCore_ArrayList testStrings = new ExtCore.ExtCore_ArrayList(context);

            // The TalneFen format keeps up to ten election names in these fields, Employer and
            // Occupation among them, and Select_GenerateTalneFenHistory must load the same ten.
            testStrings.Add(sqlvoter.User003.Text);
            testStrings.Add(sqlvoter.User004.Text);
            testStrings.Add(sqlvoter.User005.Text);
            testStrings.Add(sqlvoter.User006.Text);
            testStrings.Add(sqlvoter.User007.Text);
            testStrings.Add(sqlvoter.User008.Text);
            testStrings.Add(sqlvoter.User009.Text);
            testStrings.Add(sqlvoter.User010.Text);
            testStrings.Add(sqlvoter.Employer.Text);
            testStrings.Add(sqlvoter.Occupation.Text);

            for(int i = 0; i < testStrings.Count; i++)
                {
                strElection = (string)testStrings[i];
                // Empty fields are skipped, so a voter with none of the ten filled creates no
                // rows.
                if (strElection == "")
                    continue;
                // Matched by election name; a miss throws and aborts the run, which
                // Validate_GenerateTalneFenHistory is meant to catch beforehand by counting
                // errors.
                sqlvoterelection.FindElectionbyName(strElection);
                if (sqlvoterelection.drow == null)
                    throw new ExtCore.ExtCore_Exception("Election \"" + strElection + "\" not found.  Voter = " + sqlvoter.GetDescription());

                sqlvoterhistory.SqlInitialize();
                sqlvoterhistory.VoterId.Data = sqlvoter.ContactId.Data;
                sqlvoterhistory.VotedTypeId.Data = 3;
                sqlvoterhistory.VoterElectionId.Data = sqlvoterelection.VoterElectionId.Data;
                sqlvoterhistory.SqlInsert(sqlconn);
                RowsCreated++;
                }
            }

        /// <summary>
        /// Cuts User004 into four-character election codes and inserts one history row per code
        /// found. For "A1B2XXXXC3D4", i runs 0, 4, 8 and rows are made for "A1B2" and "C3D4".
        /// </summary>
        public void Update_GenerateVoterVaultHistory_4(ExtCore.ExtCore_SqlConn sqlconn)
            {
            string strElection;

            ExtCore.ExtCore_ArrayList testStrings = new ExtCore.ExtCore_ArrayList(context);

            for (int i = 0; i < (sqlvoter.User004.Text.Length) - 1; i += 4)
                {
                try
                    {
                    string testString = sqlvoter.User004.Text.Substring(i, 4);
                    // Placeholder codes "XXXX" and "0000" are skipped; the comparison is
                    // case-insensitive through ToUpper.
                    if (testString.ToUpper() == "XXXX")
                        continue;
                    if (testString.ToUpper() == "0000")
                        continue;
                    testStrings.Add(testString);
                    }
                finally
                    {
                    }
                }

            for (int i = 0; i < testStrings.Count; i++)
                {
                strElection = (string)testStrings[i];
                if (strElection == "")
                    continue;
                // A code is matched by format, and a miss throws.
                // Validate_GenerateVoterVaultHistory_4 inserts missing codes into the elections
                // table in the validation pass.
                sqlvoterelection.FindElectionbyFormat(strElection);
                if (sqlvoterelection.drow == null)
                    throw new ExtCore.ExtCore_Exception("Election \"" + strElection + "\" not found.  Voter = " + sqlvoter.GetDescription());

                sqlvoterhistory.SqlInitialize();
                sqlvoterhistory.VoterId.Data = sqlvoter.ContactId.Data;
                sqlvoterhistory.VotedTypeId.Data = 3;
                sqlvoterhistory.VoterElectionId.Data = sqlvoterelection.VoterElectionId.Data;
                sqlvoterhistory.SqlInsert(sqlconn);
                RowsCreated++;
                }
            }

        /// <summary>
        /// First pass over all voters. For each row it runs the validate delegate of every checked
        /// operation, which either adds to ErrorCount or inserts missing elections, and it updates
        /// the progress bar and label as it goes.
        /// </summary>
        public void Validate(ExtCore.ExtCore_SqlConn sqlconnReader, int intRows)
            {
            int intProgress;

            intProgress = 0;

            ctlProgress.Minimum = 0;
            ctlProgress.Maximum = intRows;
            ctlProgress.Value = 0;

            // Opens the reader on the caller's connection; the finally closes only the reader,
            // leaving the connection for the update pass.
            sqlvoter.OpenReader(sqlconnReader);

            try
                {
                while (sqlvoter.ReadNext(sqlconnReader))
                    {
                    if (this.FlgCancel == true)
                        {
                        break;
                        }

                    for (int i = 0; i < ctlOperation.Items.Count; i++)
                        {
                        var panelbox = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                        if (panelbox.Checked == true)
                            {

                            var tuple = (ExtCore.ExtCore_Tuple)panelbox.Tag;
                            var delegateSelect = (ExtCore.ExtCore_Delegate_NoParms)tuple.Object2;
                            // Validators take no arguments and read the current row from sqlvoter,
                            // so they must run before ReadNext moves on.
                            delegateSelect();
                            }
                        }

                    ctlProgress.PerformStep();
                    ExtCore.ExtCore_Application.DoEvents(context);

                    intProgress++;

                    ctlLabel.Text = ExtCore.ExtCore_Int32.GetFormatted(context, intProgress) +
                                    " of " +
                                    ExtCore.ExtCore_Int32.GetFormatted(context, intRows) +
                                    " records processed, " + 
                                    ExtCore.ExtCore_Int32.GetFormatted(context, ErrorCount) + 
                                    " errors found.";
                    }
                }
            finally
                {
                sqlvoter.CloseReader(sqlconnReader);

                sqlvoter.sqldatabase.ProgressControlSet = null;

                FlgCancel = false;
                }

            // Shown after every validation pass, even with zero errors, before the update pass
            // begins.
            MessageBox.Show("Validation stage complete -- " + ErrorCount.ToString() + " errors found.");
            }
        /// <summary>
        /// Checks the LA field layout and adds any date not yet in the elections table. A bad
        /// length raises ErrorCount; otherwise, missing dates are inserted with code, name and date
        /// all taken from the block.
        /// </summary>
        public void Validate_Generate_LA_History()
            {
            string strElection;

            ExtCore.ExtCore_ArrayList testStrings = new ExtCore.ExtCore_ArrayList(context);
            // Any length that is not a multiple of eight, such as 12, counts as one error for the
            // voter and blocks the write pass.
            if (sqlvoter.VoterHistoryImport_VV.Text.Length % 8 != 0)
                {
                ErrorCount++;
                }
            else if (sqlvoter.VoterHistoryImport_VV.Text.Length > 7)
                {
                for (int i = 0; i < sqlvoter.VoterHistoryImport_VV.Text.Length - 1; i += 8)
                    {
                    try
                        {
                        string testString = sqlvoter.VoterHistoryImport_VV.Text.Substring(i, 8);
                        if (testString.ToUpper() == "XXXXXXXX")
                            continue;
                        if (testString.ToUpper() == "00000000")
                            continue;


                        // parse through the string
                        DateTime dt = DateTime.ParseExact(testString, "MMddyyyy", CultureInfo.DateTimeFormat);

                        // assume start election date of 1/1/1992
                        if (dt < Dt01011992)
                            continue;

                        // This list is not de-duplicated; the FindElectionbyFormat check below
                        // decides which blocks need a new election.
                        testStrings.Add(testString);
                        }
                    finally
                        {
                        }
                    }
                }
            else
                {
                }

            if(testStrings.Count > 0)
            {
                ExtCore.ExtCore_SqlConn sqlconnUpdate = null;
                // Opens an audit transaction only when at least one date was kept, so voters with
                // no usable dates make no database call here.
                sqlvoterelection.BeginAuditTran(ref sqlconnUpdate, 0, 0, "Update Voter Elections Table");

                for (int i = 0; i < testStrings.Count; i++)
                {
                    strElection = (string)testStrings[i];
                    if (strElection == "")
                        continue;
                    sqlvoterelection.FindElectionbyFormat(strElection);
                    if (sqlvoterelection.drow == null)
                    {
                        sqlvoterelection.SqlInitialize();
                        sqlvoterelection.ElectionCode.Text = strElection;
                        sqlvoterelection.ElectionName.Text = strElection;
                        // The block is known to parse, because it passed the ParseExact above, so
                        // the same date is stored as the election date.
                        sqlvoterelection.ElectionDate.Data = DateTime.ParseExact(strElection,
                                                     "MMddyyyy", CultureInfo.DateTimeFormat);
                        sqlvoterelection.SqlInsert(sqlconnUpdate);
                        // After the insert, CreateDataRow is called on the elections table.
                        sqlvoterelection.CreateDataRow();
                    }
                }
                sqlvoterelection.CommitAuditTran(ref sqlconnUpdate);


            }
        }

        /// <summary>
        /// Counts one error for each non-empty field whose name matches no election. It only logs
        /// and counts; it does not insert, so any error found here stops the run before the write
        /// pass.
        /// </summary>
        public void Validate_GenerateTalneFenHistory()
            { 
            string strElection;

            ExtCore.ExtCore_ArrayList testStrings = new ExtCore.ExtCore_ArrayList(context);

            testStrings.Add(sqlvoter.User003.Text);
            testStrings.Add(sqlvoter.User004.Text);
            testStrings.Add(sqlvoter.User005.Text);
            testStrings.Add(sqlvoter.User006.Text);
            testStrings.Add(sqlvoter.User007.Text);
            testStrings.Add(sqlvoter.User008.Text);
            testStrings.Add(sqlvoter.User009.Text);
            testStrings.Add(sqlvoter.User010.Text);
            testStrings.Add(sqlvoter.Employer.Text);
            testStrings.Add(sqlvoter.Occupation.Text);

            for(int i = 0; i < testStrings.Count; i++)
                {
                strElection = (string)testStrings[i];
                if (strElection == "")
                    continue;
                sqlvoterelection.FindElectionbyName(strElection);
                if (sqlvoterelection.drow == null)
                    {
                    ExtCore.ExtCore_Console.WriteLine(context, "Voter + " + sqlvoter.GetDescription() + " - Election \"" + strElection + "\" not found.");
                    ErrorCount++;
                    }
                }
            }

        /// <summary>
        /// Splits User004 the same way as its updater and inserts any code not found by
        /// FindElectionbyFormat as a new election, with code and name both set to the code. It
        /// never raises ErrorCount.
        /// </summary>
        public void Validate_GenerateVoterVaultHistory_4()
            {
            string strElection;

            ExtCore.ExtCore_ArrayList testStrings = new ExtCore.ExtCore_ArrayList(context);

            for (int i = 0; i < (sqlvoter.User004.Text.Length) - 1; i += 4)
                {
                try
                    {
                    string testString = sqlvoter.User004.Text.Substring(i, 4);
                    if (testString.ToUpper() == "XXXX")
                        continue;
                    if (testString.ToUpper() == "0000")
                        continue;
                    testStrings.Add(testString);
                    }
                finally
                    {
                    }
                }

            ExtCore.ExtCore_SqlConn sqlconnUpdate = null;
            // The audit transaction is opened for every voter, even when no codes were found, and
            // is committed after the loop.
            sqlvoterelection.BeginAuditTran(ref sqlconnUpdate, 0, 0, "Update Voter Elections Table");

            for (int i = 0; i < testStrings.Count; i++)
                {
                strElection = (string)testStrings[i];
                if (strElection == "")
                    continue;
                sqlvoterelection.FindElectionbyFormat(strElection);
                if (sqlvoterelection.drow == null)
                    {
                    sqlvoterelection.SqlInitialize();
                    sqlvoterelection.ElectionCode.Text = strElection;
                    sqlvoterelection.ElectionName.Text = strElection;
                    sqlvoterelection.SqlInsert(sqlconnUpdate);
                    sqlvoterelection.CreateDataRow();
                    }
                }
            sqlvoterelection.CommitAuditTran(ref sqlconnUpdate);
            }

        /// <summary>
        /// Nothing to check; the Process button state is already driven by OnCheckCountChanged.
        /// </summary>
        public override void VerifyParameters()
            {
            // nothing to verify
            }

        }
    }
