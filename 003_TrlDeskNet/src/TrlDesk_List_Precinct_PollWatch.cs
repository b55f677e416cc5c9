/*
 * Lists precincts for poll watching, one row per precinct, showing watcher assignment, address and
 * voter counts, a poll-watch goal set against actual counts, and the polling place address. The
 * precinct table is created in the constructor and linked back to this panel. The same table is
 * used by the New card flow, the Set Fields dialog and the virtual-column refresh. The grid is not
 * filled when the window opens. Developer sessions get internal File items: one builds the
 * precinct table from addresses, and one imports polling locations from a fixed spreadsheet,
 * matching sheet rows to precincts by a normalized name and updating each match inside an audit
 * transaction.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Precinct_PollWatch : TrlDesk_Panel_List
    {
        /// <summary>
        /// The list's own precinct table; it is also the base list's sqltable and is handed
        /// directly to the Set Fields dialog.
        /// </summary>
        TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

        public TrlDesk_List_Precinct_PollWatch(TrlCore_Context context) : base(context)
        {
            EnableMenuEdit = true;
            EnableMenuFile = true;
            EnableMenuFileInternal = true;
            // Unlike the county and turf lists, rows are not loaded when the window opens.
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowEdit = true;
            AllowExport = context.global.AllowExport;
            sqlprecinct = new TrlCore_SqlTable_Precinct(context);
            sqltable = sqlprecinct;
            // Links the table back to this panel as its owner.
            sqlprecinct.panelformOwner_Actual = this;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Poll Watch - Precincts";
            LaunchProgressMessage = "Preparing precinct list...";
        }

        /// <summary>
        /// Opens a blank precinct card (RecordID 0) as a modal dialog. Only on OK is the card's
        /// record copied into this list's table and appended to the grid, with the cursor moved to
        /// the new row. The card's resources are freed in the finally block on every path,
        /// including the early return on cancel.
        /// </summary>
        public override void ActionOpenNew()
        {
            TrlDesk_Card_Precinct form = new TrlDesk_Card_Precinct(context, this);
            form.RecordID = 0;
            form.Prepare();
            DialogResult answer = form.LaunchAsModalDialog();
            try
            {
                if (answer != DialogResult.OK)
                    return;
                // Order matters: reset the table, copy the card's fields into it, then create the
                // grid row from those values.
                sqlprecinct.SqlInitialize();
                sqlprecinct.CopySelected(form.sqlprecinct, false, false);
                sqlprecinct.CreateDataRow();
                DataGridUnit.PositionLastRow();
            }
            finally
            {
                form.FreeResources();
            }
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List form = new TrlDesk_List_Precinct_PollWatch(context);
            // This class has only the context constructor, so the creator form is set after
            // construction.
            form.formCreator = (ExtDesk_Form)sender;
            form.LaunchAsMDIForm(true, null);
        }

        public void OnSetCellStyle(ExtDesk_DataGridViewTextBoxCell cell)
        {
        }

        public void OnClick_BuildFromAddresses(object sender, EventArgs evArgs)
        {
            // Modal build dialog; its resources are freed once it closes.
            TrlDesk_Compact_BuildPrecincts form = new TrlDesk_Compact_BuildPrecincts(context, this);
            form.LaunchAsModalDialog();
            form.FreeResources();
        }

        /// <summary>
        /// Imports polling place addresses from a fixed spreadsheet path. The file is first opened
        /// as a text reader to get a line count, then read again as a DataTable. For each row, the
        /// precinct name in column 1 is normalized and looked up. On a match, the location, street,
        /// city, state and zip from columns 3 to 7 are written and poll watching is switched on. A
        /// found or not-found line for each row is copied to the clipboard, and the counts are
        /// shown at the end.
        /// </summary>
        public void OnClick_ImportDataFromNorsaNexCampaign(object sender, EventArgs evArgs)
        {
            string strPrecinctName, strPrecinctName2;
            TextReader reader = null;
            DataTable datatable;
            DialogResult result;
            FileInfo file_excel;
            int lineCount;
            int foundCount = 0, updatedCount = 0;
            ExtCore_SqlConn sqlconn = null;
            StringBuilder sb = new StringBuilder();
            // A separate local table used only for the import, so the list's own table and grid
            // are not changed; it hides the sqlprecinct property inside this method.
            TrlCore_SqlTable_Precinct sqlprecinct = new TrlCore_SqlTable_Precinct(context);
            sqlprecinct.SelectAll();
            file_excel = new FileInfo("C:\\Users\\jsmith\\Documents\\Trail Blazer\\NorsaNexPrecincts_PollingLocations_SecondAttempt.xlsx");
            (result, reader, lineCount) = ExtDesk_FileInfo.GetTextReaderFromExcel(file_excel, context, this);
            // If the reader cannot be opened, the method returns before the try, so the finally
            // never runs with a null reader.
            if (result != DialogResult.OK)
            {
                ExtDesk_MessageBox.DisplayError("Unable to open reader for Excel file");
                return;
            }
            try
            {
                ExtDesk_MessageBox.DisplayError(string.Format("Reader for Excel file opened, line count = {0}", lineCount));
                (result, datatable) = ExtDesk_FileInfo.GetDataTableFromExcel(file_excel, this);
                // A failed table read returns from inside the try, so the finally still closes the
                // reader.
                if (result != DialogResult.OK)
                {
                    ExtDesk_MessageBox.DisplayError("Error reading the Excel file");
                    return;
                }
                for (int i = 0; i < datatable.Rows.Count; i++)
                {
                    DataRow row = datatable.Rows[i];
                    strPrecinctName = (string)row[1];
                    // Null cells become empty text, so the string operations below always have a
                    // value.
                    if (strPrecinctName == null) strPrecinctName = "";
                    // Keeps the name as read, so the report can show both forms when normalization
                    // changed it.
                    strPrecinctName2 = strPrecinctName;
                    string loc = (string)row[3];
                    if (loc == null) loc = "";
                    string street = (string)row[4];
                    if (street == null) street = "";
                    string city = (string)row[5];
                    if (city == null) city = "";
                    string state = (string)row[6];
                    if (state == null) state = "";
                    string zipCode = (string)row[7];
                    if (zipCode == null) zipCode = "";
                    NormalizePrecinctName(ref strPrecinctName);
                    // Matches on the normalized name with an equality condition. A return of 0
                    // from SqlReadConditional is treated as found, and that precinct's fields are
                    // then used for the update.
                    sqlprecinct.AltWhere(sqlprecinct.PrecinctName, "=", strPrecinctName);
                    if (sqlprecinct.SqlReadConditional(sqlconn) == 0)
                    {
                        foundCount++;
                        if (strPrecinctName != strPrecinctName2)
                            sb.AppendLine("Found: " + strPrecinctName2 + " -> " + strPrecinctName);
                        else
                            sb.AppendLine("Found: " + strPrecinctName);
                        // sqlconn starts null and is passed by reference. Each matched row is
                        // written inside its own audit transaction, begun here with the precinct
                        // id and description and committed right after the update.
                        sqlprecinct.BeginAuditTran(ref sqlconn, sqlprecinct.TableId, sqlprecinct.PrecinctId.Data, "Set precinct data : " + sqlprecinct.GetDescription());
                        sqlprecinct.PollLocation.Text = loc;
                        sqlprecinct.PollStreet.Text = street;
                        sqlprecinct.PollCity.Text = city;
                        sqlprecinct.PollState.Text = state;
                        sqlprecinct.PollZipCode.Text = zipCode;
                        // updatedCount counts only precincts whose flag flips from off to on;
                        // matches that were already enabled still get the new address but are not
                        // counted.
                        if (!sqlprecinct.PollWatchEnabled.Data)
                        {
                            sqlprecinct.PollWatchEnabled.Data = true;
                            updatedCount++;
                        }
                        sqlprecinct.SqlUpdate(sqlconn, sqlprecinct.PrecinctId.Data);
                        sqlprecinct.CommitAuditTran(ref sqlconn);
                    }
                    else
                        sb.AppendLine("Not found: " + strPrecinctName);
                }
            }
            finally
            {
                reader.Close();
            }
            // The report reaches the clipboard only when the loop finishes. For example, 40 rows
            // with 35 matches, 10 of them newly enabled, gives "found = 35 of 40" and "enabled for
            // 10".
            Clipboard.SetText(sb.ToString());
            ExtDesk_MessageBox.DisplayResult(this,
                string.Format("Precinct records found = {0} of {1}.  ", foundCount, datatable.Rows.Count) +
                string.Format("Poll watching enabled for {0} precincts. Results placed in clipboard.", updatedCount));
        }

        public void OnClickSetFields(object sender, EventArgs evArgs)
        {
            // Set Fields needs at least one active row; otherwise the shared empty-list error is
            // shown.
            if (sqlprecinct.dtable.ActiveRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyAddressListError(context);
                return;
            }
            TrlDesk_Compact_SetPrecinctFields form = new TrlDesk_Compact_SetPrecinctFields(context, this);
            // The dialog works on this list's table and grid directly, so its changes land in the
            // visible rows; the summary totals are refreshed afterwards to match.
            form.sqlprecinct = sqlprecinct;
            form.DataGridUnit = DataGridUnit;
            form.LaunchAsModalDialog();
            form.FreeResources();
            DataGridUnit.PrepareSummaryGrid_Refresh();
        }

        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Precincts -- Poll Watch");
        }

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // Set Fields is offered only when mass update is allowed.
            if (context.global.AllowMassUpdate)
            {
                menuedit.Add("Set Fields...", OnClickSetFields);
            }
        }

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Internal items are added only for developer sessions.
            if (context.global.Developer)
            {
                PrepareMenu_File_Internal(menufileinternalsi);
            }
        }

        public void PrepareMenu_File_Internal(ExtDesk_ToolStripMenuItem toolstripmenuitem)
        {
            toolstripmenuitem.Add("[Internal] Build Precinct Table", OnClick_BuildFromAddresses);
            toolstripmenuitem.Add("[Internal] Import Precinct Data for NorsaNex campaign", OnClick_ImportDataFromNorsaNexCampaign);
        }

        public override void SetHeading()
        {
            // FreezeColumn is called right after the poll-watching checkbox. Each
            // ActivateSummary_Total turns on a total for the column just created, so the address,
            // voter, target and poll-watch counts are summed. The watcher count, the goal and the
            // percentage column get no total.
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlprecinct.PrecinctId, "Precinct ID", 50);
            CreateLinkColumn(sqlprecinct.PrecinctName, "Precinct Name", 160);
            CreateTextBoxColumn(sqlprecinct.PrecinctCode, "Precinct Code", 80);
            CreateCheckBoxColumn(sqlprecinct.PollWatchEnabled, "Poll Watching Enabled", 60);
            FreezeColumn();
            CreateTextBoxColumn_Format0(sqlprecinct.PollWatchersAssigned, "Poll Watchers Assigned", 70);
            CreateTextBoxColumn_Format0(sqlprecinct.UseCount, "Address Count", 70);
            ActivateSummary_Total();
            // Header text uses the configured voter title; a title of Member gives "Member Count"
            // and "Target Member Count".
            CreateTextBoxColumn_Format0(sqlprecinct.ContactCount, context.global.VoterTitle + " Count", 70);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlprecinct.TargetContactCount, "Target " + context.global.VoterTitle + " Count", 70);
            ActivateSummary_Total();
            CreateSeparator();
            CreateTextBoxColumn_Format2(sqlprecinct.VotedGoal, "Poll Watch Goal (% of Target)", 80);
            CreateTextBoxColumn_Format0(sqlprecinct.VotedCount, "Poll Watch Count", 70);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlprecinct.VotedPercentage, "Poll Watch Count (% of Goal)", 80);
            CreateSeparator();
            CreateTextBoxColumn(sqlprecinct.PollLocation, "Poll Location", 120);
            CreateTextBoxColumn(sqlprecinct.PollStreet, "Poll Street", 120);
            CreateTextBoxColumn(sqlprecinct.PollStreet2, "Poll Street 2", 80);
            CreateTextBoxColumn(sqlprecinct.PollCity, "Poll City", 90);
            CreateTextBoxColumn(sqlprecinct.PollState, "Poll State ", 40);
            CreateTextBoxColumn(sqlprecinct.PollZipCode, "Poll Zip Code", 70);
        }

        public override void SetSqlSelect()
        {
            // Also reads ElectionAnalysisEnabled, although no grid column shows it.
            SelectClear();
            SelectColumn(sqlprecinct.Include);
            SelectColumn(sqlprecinct.PrecinctId);
            SelectColumn(sqlprecinct.PrecinctName);
            SelectColumn(sqlprecinct.PrecinctCode);
            SelectColumn(sqlprecinct.PollLocation);
            SelectColumn(sqlprecinct.PollStreet);
            SelectColumn(sqlprecinct.PollStreet2);
            SelectColumn(sqlprecinct.PollCity);
            SelectColumn(sqlprecinct.PollState);
            SelectColumn(sqlprecinct.PollZipCode);
            SelectColumn(sqlprecinct.UseCount);
            SelectColumn(sqlprecinct.ContactCount);
            SelectColumn(sqlprecinct.TargetContactCount);
            SelectColumn(sqlprecinct.ElectionAnalysisEnabled);
            SelectColumn(sqlprecinct.PollWatchersAssigned);
            SelectColumn(sqlprecinct.PollWatchEnabled);
            SelectColumn(sqlprecinct.VotedGoal);
            SelectColumn(sqlprecinct.VotedCount);
            SelectColumn(sqlprecinct.VotedPercentage);
        }

        public override void UpdateVirtualColumns()
        {
            // The table computes its own virtual columns; this panel only forwards the call.
            sqlprecinct.UpdateVirtualColumns();
        }

        /// <summary>
        /// Rewrites a precinct name into "Town Section Division" form so it can match stored names.
        /// The name is split on single spaces. Two parts get section 00. Three parts are read as
        /// town, section and division. Four parts take the first two as a two-word town. Any other
        /// count leaves the name unchanged. A section or division that is a single numeric
        /// character gains a leading zero.
        /// </summary>
        private void NormalizePrecinctName(ref string strPrecinctName)
        {
            string strTown_UpCase;
            string strSection;
            string strDivision;
            string[] n;
            // Split(' ') yields an empty part for each extra space, so doubled spaces change the
            // part count and can send the name to the unchanged branch.
            n = strPrecinctName.Split(' ');
            if (n.Length == 2)
            {
                strTown_UpCase = n[0];
                strDivision = n[1];
                strSection = "00";
                if (strDivision.Length == 1 && ExtCore_String.IsNumeric(context, strDivision))
                    strDivision = "0" + strDivision;
                strPrecinctName = strTown_UpCase + " " + strSection + " " + strDivision;
            }
            else if (n.Length == 3)
            {
                strTown_UpCase = n[0];
                strSection = n[1];
                strDivision = n[2];
                if (strSection.Length == 1 && ExtCore_String.IsNumeric(context, strSection))
                    strSection = "0" + strSection;
                if (strDivision.Length == 1 && ExtCore_String.IsNumeric(context, strDivision))
                    strDivision = "0" + strDivision;
                strPrecinctName = strTown_UpCase + " " + strSection + " " + strDivision;
            }
            else if (n.Length == 4)
            {
                // A four-part name such as "East Hill 2 10" becomes town "East Hill", section "02"
                // and division "10".
                strTown_UpCase = n[0] + " " + n[1];
                strSection = n[2];
                strDivision = n[3];
                if (strSection.Length == 1 && ExtCore_String.IsNumeric(context, strSection))
                    strSection = "0" + strSection;
                if (strDivision.Length == 1 && ExtCore_String.IsNumeric(context, strDivision))
                    strDivision = "0" + strDivision;
                strPrecinctName = strTown_UpCase + " " + strSection + " " + strDivision;
            }
            else
                return;
            // Any town other than the two listed keeps the name already rebuilt above. For the two
            // listed towns, a spelled-out compass section is shortened to its letter: "Orange
            // North 3" becomes "Orange North 03" above and then "Orange N 03" here. "Newark 5"
            // becomes "Newark 00 05".
            switch (strTown_UpCase)
            {
                case "Newark":
                case "Orange":
                    switch (strSection)
                    {
                        case "Central":
                            strSection = "C";
                            break;
                        case "North":
                            strSection = "N";
                            break;
                        case "South":
                            strSection = "S";
                            break;
                        case "West":
                            strSection = "W";
                            break;
                        case "East":
                            strSection = "E";
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    return;
            }
            strPrecinctName = strTown_UpCase + " " + strSection + " " + strDivision;
            return;
        }
    }
}
