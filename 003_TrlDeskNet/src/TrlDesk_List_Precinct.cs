/*
 * Shows precincts in a grid list panel backed by one shared precinct SQL table, with columns for
 * counts, goals and progress percentages. SetSqlSelect picks the fields to fetch and SetHeading
 * lays out the visible columns, and both read the same sqlprecinct fields; UpdateVirtualColumns
 * hands derived values back to that table. New records come from a modal card whose data is copied
 * into the list's table, and a mass-update dialog works directly on the list's own table and grid.
 * Developer users also get internal menu items: one builds precincts from addresses, and one
 * imports polling-place data from a spreadsheet. The import matches each row to a precinct by a
 * normalized name and updates each match in its own audit transaction.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Precinct : TrlDesk_Panel_List
    {
        /// <summary>
        /// The same object as the base sqltable, kept with its concrete type so the precinct fields
        /// can be reached without casts.
        /// </summary>
        private TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

        /// <summary>
        /// Enables the edit, file and internal file menus, defers loading the grid and turns on all
        /// summaries; export follows the global setting.
        /// </summary>
        public TrlDesk_List_Precinct(TrlCore_Context context) : base(context)
        {
            this.EnableMenuEdit = true;
            this.EnableMenuFile = true;
            this.EnableMenuFileInternal = true;
            this.LoadDataGridAtStartup = false;
            this.ShowSummary_All = true;
            this.AllowEdit = true;
            this.AllowExport = context.global.AllowExport;

            // The table is created once and shared: the base class queries it through sqltable,
            // and its owner link points back at this panel.
            this.sqlprecinct = new TrlCore_SqlTable_Precinct(context);
            this.sqltable = this.sqlprecinct;
            this.sqlprecinct.panelformOwner_Actual = this;
            this.TreeNodeImage = ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "Results by " + "Precinct";
            this.LaunchProgressMessage = "Preparing precinct list...";
        }

        public override void ActionOpenNew()
        {
            // RecordID 0 opens the card on a blank new record, and Prepare is called before the
            // dialog is shown.
            var precinctItem = new TrlDesk_Card_Precinct(context, this);
            precinctItem.RecordID = 0;
            precinctItem.Prepare();

            var result = precinctItem.LaunchAsModalDialog();
            try
            {
                if (result == DialogResult.OK)
                {
                    // Not committed. Is default record table of parentTable. No committing for association.
                    this.sqlprecinct.SqlInitialize();
                    // After the list table is reset, the card's values are copied in and added as
                    // a new row, then the grid moves to that last row.
                    this.sqlprecinct.CopySelected(precinctItem.sqlprecinct, false, false);
                    this.sqlprecinct.CreateDataRow();
                    this.DataGridUnit.PositionLastRow();
                }
            }
            finally
            {
                // Runs whether or not the dialog was accepted and whether or not the copy
                // succeeded.
                precinctItem.FreeResources();
            }
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            // Both the context and the creating form come from sender, so the handler must be
            // wired to a form that carries a TrlCore_Context.
            TrlCore_Context context = (TrlCore_Context) sender.GetContext();
            ExtDesk_Panel_List listForm = new TrlDesk_List_Precinct(context);
            listForm.formCreator = (ExtDesk_Form) sender;
            listForm.LaunchAsMDIForm(true);
        }

        /// <summary>
        /// Attached to the completed-percentage column in SetHeading; as written it changes no
        /// style.
        /// </summary>
        public void OnSetCellStyle(ExtDesk_DataGridViewTextBoxCell cell)
        {
        }

        /// <summary>
        /// Runs the build dialog modally and frees it once it closes; the list is not reloaded
        /// here.
        /// </summary>
        public void OnClick_BuildFromAddresses(object sender, EventArgs evArgs)
        {
            var process = new TrlDesk_Compact_BuildPrecincts(this.context, this);
            process.LaunchAsModalDialog();
            process.FreeResources();
        }

        /// <summary>
        /// Reads a spreadsheet at a fixed path. For each data row, column 1 becomes a normalized
        /// precinct name that is looked up; on a match, columns 3 to 7 go into the poll location
        /// fields and poll watching is switched on. Found and missing names are collected in
        /// strResult, which ends up on the clipboard beside a summary count.
        /// </summary>
        public void OnClick_ImportDataFromNorsaNexCampaign(object sender, EventArgs evArgs)
        {
            DialogResult dialogresult;
            TextReader xreader = null;
            FileInfo xfileinfo;
            DataTable datatableWork;
            DataRow row;
            int i;
            int countFound = 0;
            int countEnabled = 0;
            // Shared with the local formatter below, which rewrites it in place.
            string strPrecinctName = null;
            string strPrecinctNameExcel;
            ExtCore_SqlConn sqlconn = null;
            StringBuilder strResult = new StringBuilder();
            TrlCore_SqlTable_Precinct sqltable;

            // Normalizes a spreadsheet name to the form name, neighborhood, district used for
            // lookup, zero-padding single numeric parts. Example: 'Newark North 3' has three
            // tokens, so district 3 becomes 03; the name match then turns North into N, giving
            // 'Newark N 03'.
            void tempFormatPrecinctName(string value)
            {
                string name = null;
                string neighborhood = null;
                string district = null;

                var tokens = value.Split(new[] { ' ' });
                // Two tokens carry no neighborhood, so 00 is filled in: 'Orange 5' becomes 'Orange
                // 00 05'.
                if (tokens.Length == 2)
                {
                    name = tokens[0];
                    district = tokens[1];
                    neighborhood = "00";

                    if (district.Length == 1)
                    {
                        if (ExtCore_String.IsNumeric(this.context, district))
                        {
                            district = "0" + district;
                        }
                    }

                    strPrecinctName = name + " " + neighborhood + " " + district;
                }
                else if (tokens.Length == 3)
                {
                    name = tokens[0];
                    neighborhood = tokens[1];
                    district = tokens[2];

                    if (neighborhood.Length == 1)
                    {
                        if (ExtCore_String.IsNumeric(this.context, neighborhood))
                        {
                            neighborhood = "0" + neighborhood;
                        }
                    }

                    if (district.Length == 1)
                    {
                        if (ExtCore_String.IsNumeric(this.context, district))
                        {
                            district = "0" + district;
                        }
                    }

                    strPrecinctName = name + " " + neighborhood + " " + district;
                }
                else if (tokens.Length == 4)
                {
                    name = tokens[0] + " " + tokens[1];

                    neighborhood = tokens[2];
                    district = tokens[3];

                    if (neighborhood.Length == 1)
                    {
                        if (ExtCore_String.IsNumeric(this.context, neighborhood))
                        {
                            neighborhood = "0" + neighborhood;
                        }
                    }

                    if (district.Length == 1)
                    {
                        if (ExtCore_String.IsNumeric(this.context, district))
                        {
                            district = "0" + district;
                        }
                    }

                    strPrecinctName = name + " " + neighborhood + " " + district;
                }
                else
                {
                    // Any other token count leaves strPrecinctName as the raw spreadsheet text.
                    return;
                }

                // Only the two listed names get compass-word neighborhoods shortened to one
                // letter, and other neighborhood words are kept. Every other name returns here
                // with the padded form already built.
                switch (name)
                {
                    case "Newark":
                    case "Orange":

                        switch (neighborhood)
                        {
                            case "Central":
                                neighborhood = "C";
                                break;

                            case "North":
                                neighborhood = "N";
                                break;

                            case "South":
                                neighborhood = "S";
                                break;

                            case "West":
                                neighborhood = "W";
                                break;

                            case "East":
                                neighborhood = "E";
                                break;

                            default:
                                break;
                        }
                        break;

                    default:
                        return;
                }

                strPrecinctName = name + " " + neighborhood + " " + district;
                return;
            }

            // A separate table object handles lookups and updates, so the list's own table and
            // grid are left untouched.
            sqltable = new TrlCore_SqlTable_Precinct(context);
            sqltable.SelectAll();

            // The text reader opened from this file only reports a row count and is closed in the
            // finally block; the rows themselves come from GetDataTableFromExcel.
            xfileinfo = new FileInfo(@"C:\Users\campaignuser\Documents\Trail Blazer\NorsaNexPrecincts_PollingLocations_SecondAttempt.xlsx");
            (dialogresult, xreader, int rowcount) = xfileinfo.GetTextReaderFromExcel(context, this);
            if (dialogresult != DialogResult.OK)
            {
                ExtDesk_MessageBox.DisplayError("Unable to open reader for Excel file");
                return;
            }

            try
            {
                // Reports the row count through the error message box, although it is
                // informational.
                ExtDesk_MessageBox.DisplayError($"Reader for Excel file opened, line count = {rowcount}");

                (dialogresult, datatableWork) = xfileinfo.GetDataTableFromExcel(this);
                if (dialogresult != DialogResult.OK)
                {
                    ExtDesk_MessageBox.DisplayError("Error reading the Excel file");
                    return;
                }

                // Each row is handled on its own; an unmatched name is logged and skipped.
                for (i = 0; i < datatableWork.Rows.Count; i++)
                {
                    row = datatableWork.Rows[i];

                    // Column 1 holds the precinct name. Null cells become empty strings here and
                    // in the poll columns below. The raw name is kept so the log can show what it
                    // was rewritten to.
                    strPrecinctName = (string) row[1];
                    if (strPrecinctName == null) strPrecinctName = "";

                    strPrecinctNameExcel = strPrecinctName;

                    string poll_loc_name_excel = (string) row[3];
                    if (poll_loc_name_excel == null) poll_loc_name_excel = "";

                    string poll_address_id_excel = (string) row[4];
                    if (poll_address_id_excel == null) poll_address_id_excel = "";

                    string poll_city = (string) row[5];
                    if (poll_city == null) poll_city = "";

                    string poll_state = (string) row[6];
                    if (poll_state == null) poll_state = "";

                    string poll_zip = (string) row[7];
                    if (poll_zip == null) poll_zip = "";

                    // After this call, strPrecinctName holds the normalized name used in the
                    // lookup condition.
                    tempFormatPrecinctName(strPrecinctName);
                    sqltable.AltWhere(sqltable.PrecinctName, "=", strPrecinctName);
                    // A return of 0 is treated as a match, and the fields of sqltable are then
                    // read and set below.
                    if (sqltable.SqlReadConditional(sqlconn) == 0)
                    {
                        ++countFound;
                        if (strPrecinctName != strPrecinctNameExcel)
                        {
                            strResult.AppendLine($"Found: {strPrecinctNameExcel} -> {strPrecinctName}");
                        }
                        else
                        {
                            strResult.AppendLine($"Found: {strPrecinctName}");
                        }

                        // Each match gets its own audit transaction. sqlconn is passed by
                        // reference, and the same variable is then used by the update, the commit
                        // and later lookups.
                        sqltable.BeginAuditTran(ref sqlconn, sqltable.TableId, sqltable.PrecinctId.Data, $"Set precinct data : {sqltable.GetDescription()}");

                        sqltable.PollLocation.Text = poll_loc_name_excel;
                        sqltable.PollStreet.Text = poll_address_id_excel;
                        sqltable.PollCity.Text = poll_city;
                        sqltable.PollState.Text = poll_state;
                        sqltable.PollZipCode.Text = poll_zip;

                        // countEnabled counts only precincts switched from off to on, so precincts
                        // already enabled are not counted again.
                        if (sqltable.PollWatchEnabled.Data == false)
                        {
                            sqltable.PollWatchEnabled.Data = true;
                            ++countEnabled;
                        }

                        sqltable.SqlUpdate(sqlconn, sqltable.PrecinctId.Data);
                        sqltable.CommitAuditTran(ref sqlconn);
                    }
                    else
                    {
                        strResult.AppendLine($"Not found: {strPrecinctName}");
                    }
                }
            }
            finally
            {
                xreader.Close();
            }

            // Replaces the clipboard contents with the per-row log.
            Clipboard.SetText(strResult.ToString());
            ExtDesk_MessageBox.DisplayResult(this, $"Precinct records found = {countFound} of {datatableWork.Rows.Count}.  " + 
                                                   $"Poll watching enabled for {countEnabled} precincts. Results placed in clipboard.");
        }

        public void OnClickSetFields(object sender, EventArgs evArgs)
        {
            // Stops with an error when the grid has no active rows, so the dialog never opens on
            // an empty list.
            if (this.sqlprecinct.dtable.ActiveRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyAddressListError(context);
                return;
            }

            // Valid record exists.
            var process = new TrlDesk_Compact_SetPrecinctFields(this.context, this);
            // The dialog gets this list's own table and grid, so its changes land on the rows
            // shown here; the summary row is refreshed after it closes to pick them up.
            process.sqlprecinct = this.sqlprecinct;
            process.DataGridUnit = this.DataGridUnit;
            process.LaunchAsModalDialog();
            process.FreeResources();

            this.DataGridUnit.PrepareSummaryGrid_Refresh();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Results by " + "Precinct");
            return;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // Set Fields is offered only when mass updates are allowed globally.
            if (context.global.AllowMassUpdate)
            {
                menuedit.Add("Set Fields...", OnClickSetFields);
            }

            return;
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // The internal items are added only for developer users; otherwise this panel adds
            // nothing to the file menu.
            if (this.context.global.Developer)
            {
                this.PrepareMenu_File_Internal(menufileinternalsi);
            }

            return;
        }

        public void PrepareMenu_File_Internal(ExtDesk_ToolStripMenuItem toolstripmenuitem)
        {
            // Special actions
            toolstripmenuitem.Add("[Internal] Build Precinct Table", OnClick_BuildFromAddresses);
            toolstripmenuitem.Add("[Internal] Import Precinct Data for NorsaNex campaign", OnClick_ImportDataFromNorsaNexCampaign);
            return;
        }

        /// <summary>
        /// Builds the visible columns from the same sqlprecinct fields that SetSqlSelect fetches.
        /// ActivateSummary_Total is called right after each count column, while goal and percentage
        /// columns get no such call.
        /// </summary>
        public override void SetHeading()
        {
            this.DeleteAllColumns();
            this.CreateIncludeColumn();

            this.CreateLinkColumn(this.sqlprecinct.PrecinctId, "Precinct ID", 50);
            this.CreateLinkColumn(this.sqlprecinct.PrecinctName, "Precinct Name", 160);

            this.FreezeColumn();

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.UseCount, "Address Count", 70);
            this.ActivateSummary_Total();

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.ContactCount, context.global.VoterTitle + " Count", 70);
            this.ActivateSummary_Total();

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.TargetContactCount, "Target " + context.global.VoterTitle + " Count", 70);
            this.ActivateSummary_Total();

            this.CreateCheckBoxColumn(this.sqlprecinct.ElectionAnalysisEnabled, "Election Analysis Enabled", 60);

            this.CreateCheckBoxColumn(this.sqlprecinct.PollWatchEnabled, "Poll Watching Enabled", 60);

            this.CreateSeparator();
            this.CreateTextBoxColumn_Format2(this.sqlprecinct.CanvassingGoal, "Canvassing Goal (% of Target)", 80);

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.CanvassingCompleted, "Canvassing Completed", 80);
            this.ActivateSummary_Total();

            var column = this.CreateTextBoxColumn_Format2(this.sqlprecinct.CanvassingCompletedPercentage, "Canvassing Completed (% of Goal)", 80);
            // The style handler is attached only to this percentage column.
            column.SetCellStyle += new ExtDesk_Delegate_DataGridViewTextBoxCell(this.OnSetCellStyle);

            this.CreateSeparator();
            this.CreateTextBoxColumn_Format2(this.sqlprecinct.FavorablesGoal, "Favorables Goal (% of Target)", 80);

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.FavorablesIdentified, "Favorables Identified", 80);
            this.ActivateSummary_Total();

            this.CreateTextBoxColumn_Format2(this.sqlprecinct.FavorablesIdentifiedPercentage, "Favorables Identified (% of Goal)", 80);

            this.CreateSeparator();
            this.CreateTextBoxColumn_Format2(this.sqlprecinct.LawnSignsGoal, "Lawn Signs Goal (% of Target)", 80);

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.LawnSignsInstalled, "Lawn Signs Installed", 80);
            this.ActivateSummary_Total();

            this.CreateTextBoxColumn_Format2(this.sqlprecinct.LawnSignsInstalledPercentage, "Lawn Signs Installed (% of Goal)", 80);

            this.CreateSeparator();
            this.CreateTextBoxColumn_Format2(this.sqlprecinct.VotedGoal, "Poll Watch Goal (% of Target)", 80);

            this.CreateTextBoxColumn_Format0(this.sqlprecinct.VotedCount, "Poll Watch Count", 70);
            this.ActivateSummary_Total();

            this.CreateTextBoxColumn_Format2(this.sqlprecinct.VotedPercentage, "Poll Watch Count (% of Goal)", 80);

            this.CreateSeparator();
            this.CreateTextBoxColumn_Format0(this.sqlprecinct.PetitionsSigned, "Petitions Signed", 70);
            this.ActivateSummary_Total();
        }

        /// <summary>
        /// PrecinctCode and Goal04 are fetched but have no column in SetHeading.
        /// </summary>
        public override void SetSqlSelect()
        {
            this.SelectClear();
            this.SelectColumn(this.sqlprecinct.Include);
            this.SelectColumn(this.sqlprecinct.PrecinctId);
            this.SelectColumn(this.sqlprecinct.PrecinctName);
            this.SelectColumn(sqlprecinct.PrecinctCode);

            this.SelectColumn(this.sqlprecinct.UseCount);
            this.SelectColumn(this.sqlprecinct.ContactCount);
            this.SelectColumn(this.sqlprecinct.TargetContactCount);
            this.SelectColumn(this.sqlprecinct.ElectionAnalysisEnabled);
            this.SelectColumn(this.sqlprecinct.PollWatchEnabled);
            this.SelectColumn(this.sqlprecinct.CanvassingGoal);
            this.SelectColumn(this.sqlprecinct.CanvassingCompleted);
            this.SelectColumn(this.sqlprecinct.CanvassingCompletedPercentage);
            this.SelectColumn(this.sqlprecinct.FavorablesGoal);
            this.SelectColumn(this.sqlprecinct.FavorablesIdentified);
            this.SelectColumn(this.sqlprecinct.FavorablesIdentifiedPercentage);
            this.SelectColumn(this.sqlprecinct.LawnSignsGoal);
            this.SelectColumn(this.sqlprecinct.LawnSignsInstalled);
            this.SelectColumn(this.sqlprecinct.LawnSignsInstalledPercentage);
            this.SelectColumn(this.sqlprecinct.PetitionsSigned);
            this.SelectColumn(this.sqlprecinct.VotedGoal);
            this.SelectColumn(this.sqlprecinct.VotedCount);
            this.SelectColumn(this.sqlprecinct.VotedPercentage);
            this.SelectColumn(this.sqlprecinct.Goal04);
        }

        /// <summary>
        /// Derived values are computed by the precinct table itself.
        /// </summary>
        public override void UpdateVirtualColumns()
        {
            this.sqlprecinct.UpdateVirtualColumns();
        }
    }
}
