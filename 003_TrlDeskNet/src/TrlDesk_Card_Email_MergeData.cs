/*
 * Edits one mail-merge definition: a merge name, an ID column keyword, a SQL query and three HTML
 * fragments (header, per-row repeater and footer), all bound to fields of one merge table object.
 * Read loads the record by id, or leaves an empty one with RecordID 0. PrepareControls then builds
 * the controls and, for that new-record case, fills in sample defaults. Key handlers keep a «name»
 * preview label in step with the name box. SQLTest renders a result table by putting each row's
 * column values into the repeater text, then shows header, rows and footer in a message box.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Email_MergeData : TrlDesk_Panel_Card
    {
        private ExtDesk_GroupBox ctlgroup1;
        private ExtDesk_GroupBox ctlgroup2;
        public ExtDesk_Label ctlMergeItemLabel;
        public ExtDesk_Layout Layout;
        public ExtDesk_TextBox ctlFooter;
        public ExtDesk_TextBox ctlHeader;
        public ExtDesk_TextBox ctlMergeItemName;
        public ExtDesk_TextBox ctlRepeaterItem;
        public ExtDesk_TextBox ctlSQLWhere;
        public ExtDesk_TextBox ctlstrRefID;
        /// <summary>
        /// The constructor hands this object to the base card as sqltable, so the base card and
        /// every bound text box here share one instance.
        /// </summary>
        private TrlCore_SqlTable_EmailDataMerge sqlemaildatamerge;

        public TrlDesk_Card_Email_MergeData(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            sqlemaildatamerge = new TrlCore_SqlTable_EmailDataMerge(context);

            base.WindowId = 52013;
            base.WindowPreferenceVersion = 1;
            base.IncludeTabControl = false;
            base.ShowSaveButton = true;
            base.ShowCancelButton = true;
            base.ShowDeleteButton = false;
            base.ShowSaveAndCloseButton = true;
            base.ShowPrintButton = false;
            base.Text = "Campaign Links";
            base.sqltable = sqlemaildatamerge;
        }

        private void OnClickMergeNameDown(object sender, KeyEventArgs keyeventargs)
        {
            // Only a Space key-down is marked handled; every other key is left as it is.
            if (keyeventargs.KeyCode == Keys.Space) keyeventargs.Handled = true;
        }
       private void OnClickMergeNameUp(object sender, KeyEventArgs keyeventargs)
        {
            // Rebuilds the preview from the whole box text on each key release, so "Sales" shows
            // as «Sales» and an empty box shows «».
            ctlMergeItemLabel.Text = "«" + ctlMergeItemName.Text + "»";
        }
        public void OnClickSQLTest(object sender, EventArgs evArgs)
        {
        }

        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = ActionActivity;
            
            ctlgroup1 = layout.OpenGroup("Merged Title");
            ctlgroup1.HeaderOnly = true;
            ctlMergeItemName = layout.CreateTextBox("Name:", base.Width - 135, sqlemaildatamerge.MergeItemName, true, 0, 0);
            ctlMergeItemName.Text = "";
            ctlMergeItemName.RegisterKeyDown(OnClickMergeNameDown);
            ctlMergeItemName.RegisterKeyUp(OnClickMergeNameUp);
            layout.x += 85;
            ctlMergeItemLabel = layout.CreateLabel("");
            ctlMergeItemLabel.Width = base.Width;
            // A new record (RecordID 0, as Read leaves it for id 0) shows the «MergeTitle»
            // placeholder; a loaded record shows its stored name in the same «» form the key-up
            // handler uses.
            if (sqlemaildatamerge.RecordID == 0) ctlMergeItemLabel.Text = "«MergeTitle»";
            else ctlMergeItemLabel.Text = "«" + sqlemaildatamerge.MergeItemName.Text +"»";
            layout.CloseGroup();
            layout.x += 10;

            ctlgroup2 = layout.OpenGroup("Merge Details");
            ctlgroup2.HeaderOnly = true;
            layout.CreateLabel("Merge SQL -- ID Column Keyword:", 200, false);
            ctlstrRefID = layout.CreateTextBox(null, 100, sqlemaildatamerge.dstrRefId, true, 0, 0);
            layout.y += 10;
            ctlSQLWhere = layout.CreateTextBox("SQL Where:", base.Width - 250, sqlemaildatamerge.SQLWhere, false, 0, 0);
            // For a new record only, a sample query is written into the bound SQLWhere field and
            // the box is marked Modified so the preset counts as a change; loaded records keep
            // their stored query. The Header, Repeater and Footer boxes below follow the same
            // pattern.
            if (sqlemaildatamerge.RecordID == 0)
            {
                sqlemaildatamerge.SQLWhere.Text = "SELECT *, CL010557 AS Expr1 FROM AlrolorUser.TB010611 WHERE (CL010557 <= 10) AND (CL010595 = 332)";
                ctlSQLWhere.Modified = true;
            }
            layout.x += 15;
            layout.CreateButton("SQL Test", 100, OnClickSQLTest);
            layout.NewLine();
            ctlHeader = layout.CreateTextBox("Header:", base.Width - 135, sqlemaildatamerge.Header, true, 0, 0);
            if (sqlemaildatamerge.RecordID == 0)
            {
                sqlemaildatamerge.Header.Text = "<TABLE>";
                ctlHeader.Modified = true;
            }

            ctlRepeaterItem = layout.CreateTextBox("Repeater:", base.Width - 135, sqlemaildatamerge.RepeaterItem, true, 0, 0);
            if (sqlemaildatamerge.RecordID == 0)
            {
                sqlemaildatamerge.RepeaterItem.Text = "<TR><TD>AMOUNT:<TD>CL010557</TD><TD>VOTERID:<TD>CL010595</TD></TR>";
                ctlRepeaterItem.Modified = true;
            }

            ctlFooter = layout.CreateTextBox("Footer:", base.Width - 135, sqlemaildatamerge.Footer, true, 0, 0);
            if (sqlemaildatamerge.RecordID == 0)
            {
                sqlemaildatamerge.Footer.Text = "</TABLE>";
                ctlFooter.Modified = true;
            }
            layout.NewLine();
            layout.x += 10;
            layout.CloseGroup();
            return;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {}
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {}
        public override int Read(int intId)
        {
            // The table is reset to an empty selection and RecordID is forced to 0 before the id
            // check, so an id of 0 returns at once with a blank record that PrepareControls treats
            // as new.
            sqlemaildatamerge.SelectAll();
            sqlemaildatamerge.CreateDataTable();
            sqlemaildatamerge.RecordID = 0;

            if (intId == 0) return 0;

            // The single integer parameter is added inside the open SQL group before the select
            // that uses it, and the group is closed after the read.
            base.SqlGroupOpen();
            ExtCore_SqlParm sqlparmsingle = base.SqlGroupAddParm_Integer(intId);
            base.SqlGroupRead(sqlemaildatamerge, sqlemaildatamerge.SelectID_New(sqlparmsingle));
            base.SqlGroupClose();

            // RecordID is taken from the MergeId column of the row just read; when no row matched,
            // a message is shown and 1 is returned, otherwise 0.
            sqlemaildatamerge.RecordID = sqlemaildatamerge.MergeId.Data;

            int intError = 0;
            if (sqlemaildatamerge.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Merge id " + intId.ToString() + " not found.");
                intError = 1;
            }
            return intError;
        }
        
        /// <summary>
        /// Each row starts from a fresh copy of the repeater text, and every column name found in
        /// it is replaced by the row's value as text. The matching is plain case-sensitive
        /// substring matching in column order, so a name that also appears inside markup or inside
        /// a longer column name is replaced there too. Example: repeater "&lt;TD&gt;Qty&lt;/TD&gt;"
        /// with column Qty = 4 gives "&lt;TD&gt;4&lt;/TD&gt;". Each row is followed by a newline,
        /// and an empty table shows a notice instead of the table.
        /// </summary>
        public void SQLTest(ExtCore_DataTable datatable)
        {
            string strRepeaterItemData = "";
            string strAllDetailItems = "";

            // Loop through each Voter that matches the search criteria.
            foreach(System.Data.DataRow row in datatable.Rows)
            {
                // Start with the repeater row.
                strRepeaterItemData = ctlRepeaterItem.Text;
                // Loop through each column in the SQL where clause results.
                foreach(System.Data.DataColumn column in datatable.Columns)
                {
                    // Get the field name and the overall value for the voter.
                    string strColumnName = column.ColumnName;
                    object objColumnValue = row[column];
                    string strColumnValueText = objColumnValue.ToString();
                    // Replace the column name in the replacer item text with the value from the database voter.
                    strRepeaterItemData = strRepeaterItemData.Replace(strColumnName, strColumnValueText);
                }

                // Append the voter record to the collection.
                strAllDetailItems = strAllDetailItems + strRepeaterItemData + "\n";
            }

            // Output the consolidated table.
            if (strAllDetailItems != "") ExtDesk_Compact_MessageBox.Launch(context, ctlHeader.Text + strAllDetailItems + ctlFooter.Text, null);
            else ExtDesk_Compact_MessageBox.Launch(context,"No data to display:\nIf this occurres during a mass email\nthis field will be blank.", null);
        }
    }
}
