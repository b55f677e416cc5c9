/*
 * Runs bulk updates over every address record, using fix-up operations the user ticks in a checked
 * list. Each list item's tag holds two delegates: a select delegate that adds the columns the
 * operation needs to the query, and an update delegate that runs for every row read. ActionProcess
 * first calls the select delegates, then streams the rows and calls the update delegates on each
 * one. The whole pass runs inside one audit transaction on a separate update connection. A row is
 * written back only when an update delegate has set the shared RowUpdated flag.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Compact_AddressUpdate : TrlDesk_Panel_Process {
        /// <summary>
        /// Set by ActionCancel while a run is in progress. The row loop checks it before each
        /// record, and the finally block clears it so the next run does not start already
        /// cancelled.
        /// </summary>
        private bool FlgCancel = false;
        /// <summary>
        /// Reset to false before each record. Update delegates set it through AssignIfDifferent
        /// only when a column value really changes, and only then is the row written back.
        /// </summary>
        private bool RowUpdated;

        /// <summary>
        /// Created again on every run in ActionProcess. The Select_ and Update_ operation methods
        /// read and write its columns, so they only work while a run is in progress.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress;

        private ExtCore_ArrayList ArraylistCheckBoxes;
        private ExtDesk_CheckedListPanel ctlOperation;

        private ExtDesk_Label ctlLabel;

        private ExtDesk_ProgressBar ctlProgress;

        public TrlDesk_Compact_AddressUpdate(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner) {
            ArraylistCheckBoxes = new ExtCore_ArrayList(context);

            WindowId = 51566;
            WindowPreferenceVersion = 1;

            TreeNodeImage = ExtDesk_Icon.contact16a;
        }

        /// <summary>
        /// While ActionProcess is running, this only raises FlgCancel and lets the loop stop at the
        /// next record. Otherwise it closes the panel the standard way.
        /// </summary>
        public override async Task<int> ActionCancel() {
            if (ProcessingActionButton) {
                FlgCancel = true;

                return 0;
            }

            StandardCancel();

            return 0;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs) {
            ExtCore_SqlConn sqlconnUpdate = null;
            ExtCore_SqlConn sqlconn = null;
            int countUpdated = 0;
            int countPos = 0;
            int countTotal;
            string strMsg = "";
            strMsg = "All addresses in database may potentially be updated.  Do you wish to proceed?";

            if (ExtDesk_MessageBox.VerifyIntent(this, strMsg) == DialogResult.Cancel) return DialogResult.Abort;

            // The button stays disabled for the whole run, so a click handled during DoEvents
            // cannot start a second pass; the finally block enables it again.
            Button_Process.Enabled = false;

            sqladdress = new TrlCore_SqlTable_Address(context);
            sqlconn = sqladdress.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            // AddressId is always selected because SqlUpdate uses it as the key when each changed
            // row is written back.
            sqladdress.SelectColumn(sqladdress.AddressId);

            // Each checked operation's first delegate adds its columns here, so that
            // CreateDataTable and the reader include them.
            for (int index = 0; index < ctlOperation.Items.Count; index++) {
                ExtDesk_ListBoxItem item = ctlOperation.GetItem(index);
                if (item.Checked) {
                    ExtCore_Tuple tuple = (ExtCore_Tuple)item.Tag;
                    ExtCore_Delegate_NoParms delegateSelect = (ExtCore_Delegate_NoParms)tuple.Object1;
                    delegateSelect();
                }
            }

            sqladdress.CreateDataTable();
            // The row count sets the progress bar range and the "of N" figure in the status label.
            countTotal = sqladdress.GetCountNet20(sqlconn, out sqladdress.SPID);

            ctlProgress.Minimum = 0;
            ctlProgress.Maximum = countTotal;
            ctlProgress.Value = 0;

            sqladdress.OpenReader(sqlconn);
            try {
                // Updates go through sqlconnUpdate, which is separate from the reading connection,
                // so the reader stays open while rows are written.
                sqladdress.BeginAuditTran(100, ref sqlconnUpdate, 0, 0, "Mass update of all addresses");
                while (sqladdress.ReadNext(sqlconn)) {
                    // Cancelling leaves the loop, but the commit below still runs, so rows updated
                    // before the cancel are kept.
                    if (FlgCancel) {
                        break;
                    }

                    RowUpdated = false;

                    // Every checked operation's second delegate runs on the same current row, and
                    // any of them may set RowUpdated.
                    for (int index = 0; index < ctlOperation.Items.Count; index++) {
                        ExtDesk_ListBoxItem item = ctlOperation.GetItem(index);
                        if (item.Checked) {
                            ExtCore_Tuple tuple = (ExtCore_Tuple)item.Tag;
                            ExtCore_Delegate_SqlConn delegatesqlconnUpdate = (ExtCore_Delegate_SqlConn)tuple.Object2;
                            delegatesqlconnUpdate(sqlconnUpdate);
                        }
                    }

                    //  apply updates to database
                    if (RowUpdated) {
                        sqladdress.SqlUpdate(sqlconnUpdate, sqladdress.AddressId.Data);
                        // May checkpoint the open transaction and hand back a new connection
                        // through the ref parameter, so sqlconnUpdate is passed by reference.
                        sqladdress.CheckpointIfLimitReached(ref sqlconnUpdate);
                        countUpdated++;
                    }

                    //  update user on progress
                    ctlProgress.PerformStep();
                    // Pumping messages keeps the label repainting and lets a Cancel click reach
                    // ActionCancel in the middle of the loop.
                    ExtCore_Application.DoEvents(context);
                    countPos++;
                    ctlLabel.Text = ExtCore_Int32.GetFormatted(context, countPos) + " of " + ExtCore_Int32.GetFormatted(context, countTotal) + " records processed, " + ExtCore_Int32.GetFormatted(context, countUpdated) + " records updated.";
                }

                sqladdress.CommitAuditTran(ref sqlconnUpdate);
            } finally {
                sqladdress.CloseReader(sqlconn);
                sqlconn.Close();

                // This cleanup runs even if a read or update throws, so the reader, the connection
                // and the button state are always restored.
                sqladdress.sqldatabase.ProgressControlSet = null;
                FlgCancel = false;
                Button_Process.Enabled = true;
            }

            MessageBox.Show("Operation complete -- " + countUpdated + " addresses updated.");

            return DialogResult.OK;
        }

        /// <summary>
        /// Takes the context from the sender and releases the panel's resources once the modal
        /// dialog closes.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs) {
            var ctx = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_Form form = new TrlDesk_Compact_AddressUpdate(ctx, (Control)sender);
            form.LaunchAsModalDialog();
            form.FreeResources();
        }

        public void LoadOperations() {
            // The one operation is offered only when context.global.Developer is set; otherwise
            // the list stays empty and Process can never be enabled.
            if (context.global.Developer) LoadOperations_Detail("[Internal] Set Minn. County Using County Code", 144988, Select_SetMinnCountyUsingCountyCode, Update_SetMinnCountyUsingCountyCode);
        }

        public void LoadOperations_Detail(string strLabel, int intId, ExtCore_Delegate_NoParms delegateSelect, ExtCore_Delegate_SqlConn delegatesqlconnUpdate) {
            // ActionProcess casts Object1 to the select delegate and Object2 to the update
            // delegate, so the order of the arguments matters.
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, delegateSelect, delegatesqlconnUpdate);
            ctlOperation.AddFull(strLabel, intId, tuple, false);
        }

        public void OnCheckCountChanged(object sender, EventArgs eventargs) {
            // Process is enabled only while at least one operation is ticked, which keeps an empty
            // run from starting.
            if (ctlOperation.CheckCount == 0)
                Button_Process.Enabled = false;
            else
                Button_Process.Enabled = true;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            Text = context.global.VoterTitle + " Update Utility";

            layout.OpenSection();
            layout.OpenColumn();
            layout.y += 5;
            ExtDesk_GroupPanel group = layout.OpenGroupPanel("Operation", ExtDesk_Icon.user_properties24, 500, 150);
            layout.y += 5;
            ctlOperation = layout.CreateCheckedListPanel(450, 120);
            LoadOperations();
            ctlOperation.PrepareAfter();
            ctlOperation.AnchorAllSides();
            layout.CloseGroupPanel();
            group.HeaderOnly = true;
            group.AnchorAllSides();
            layout.CloseColumn();
            layout.CloseSection();
            layout.OpenSection();
            layout.OpenColumn();
            layout.y += 3;
            group = layout.OpenGroupPanel("Progress", ExtDesk_Icon.progress_bar_24, 500, 90);
            layout.y += 5;
            ctlProgress = layout.CreateProgressBar(260, 12);
            ctlProgress.Step = 1;
            layout.NewLine();
            layout.y += 5;
            ctlLabel = layout.CreateLabel("Waiting for operation selection...", 260, 40);
            layout.NewLine();
            layout.CloseGroupPanel();
            group.HeaderOnly = true;
            group.AnchorAllButTop();
            layout.CloseColumn();
            layout.CloseSection();

            Button_Process.Enabled = false;
            ctlOperation.RegisterCheckedCountChanged(OnCheckCountChanged);

            Button_Cancel.Extension.PerformLockProcessing = false;
        }

        public void PrepareData() {
        }

        /// <summary>
        /// Makes sure State, CountyCode and County are read, because the matching update delegate
        /// tests the first two and may change the third.
        /// </summary>
        public void Select_SetMinnCountyUsingCountyCode() {
            sqladdress.EnsureSelected(sqladdress.State);
            sqladdress.EnsureSelected(sqladdress.CountyCode);
            sqladdress.EnsureSelected(sqladdress.County);
        }

        public void Update_SetMinnCountyUsingCountyCode(ExtCore_SqlConn sqlconn) {
            // Rows whose State is anything other than "MN" are skipped without changing
            // RowUpdated.
            if (sqladdress.State.Text != "MN") return;

            // Only the CountyCode "27" case assigns a County value; any other code leaves the row
            // unchanged.
            switch (sqladdress.CountyCode.Text) {
                case "27":
                    sqladdress.County.AssignIfDifferent("Velrinix", ref RowUpdated);
                    break;
            }
        }

        public override void VerifyParameters() {
        }
    }
}
