/*
 * Filter panel for canvassing lists: it narrows the items of an owning checked-list panel by list
 * status and by text in the description. Ticking a status or typing calls LoadList. LoadList joins
 * the status clauses and a LIKE clause with AND, selects matching rows from the table in
 * sqllistheader, and unflags the list item of each match. Reset and Delete clear every flag and
 * call Restore, and Delete also closes the panel. The owner must assign sqllistheader before any
 * change reaches LoadList, since this class never sets it.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FilterListHeader : ExtDesk_Panel_CheckedListPanelFilter
    {
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }
        public ExtDesk_CheckedListPanel ctlStatus;
        public ExtDesk_TextBox ctlDescription;
        /// <summary>
        /// The table LoadList queries; it is only read in this class, never assigned.
        /// </summary>
        public TrlCore_SqlTable_ListHeader sqllistheader;

        public TrlDesk_Compact_FilterListHeader(TrlCore_Context context, Control controlOwner)
            : base (context, controlOwner ) 
        {
            WindowId = 53046;
            WindowPreferenceVersion = 1;
        }
        /// <summary>
        /// Closes through the drop-down when hosted in one, otherwise as a standalone window;
        /// always returns 0.
        /// </summary>
        public override async System.Threading.Tasks.Task<int> ActionCancel()
        {
            if (ToolStripDropDown == null)
                StandardClose();
            else
                ToolStripDropDown.Close();

            return 0;
        }
        /// <summary>
        /// Runs ActionReset's steps, then closes the panel.
        /// </summary>
        public override void ActionDelete()
        {
            CheckedListPanel.ClearFilterOutFlags();
            CheckedListPanel.Show();
            Restore();
            CheckedListPanel.SetCheckedStatus();
            CheckedListPanel.SetEnabledStatus();
            CheckedListPanel.SetCaptionLabel();
            if (ToolStripDropDown == null)
                StandardClose();
            else
                ToolStripDropDown.Close();
        }
        public override void ActionReset()
        {
            CheckedListPanel.ClearFilterOutFlags();
            CheckedListPanel.Show();
            Restore();
            CheckedListPanel.SetCheckedStatus();
            CheckedListPanel.SetEnabledStatus();
            CheckedListPanel.SetCaptionLabel();
        }
        public override void ApplyFilter ()
        {            
            LoadList();
        }
        /// <summary>
        /// Ticked statuses and description text count only through the items they filter out.
        /// </summary>
        public override bool IsFilterActive ()
        {
            if ( CheckedListPanel.FilterOutItemCount != 0 )
                return true;

            return false;
        }
        public void LoadList()
        {
            DataRow[] listrow;
            DataRow row;
            string sqlWhere = "";
            string s;

            // Status clause built on the list status column; when it is empty, no clause is
            // joined.
            s = ctlStatus.GetSql(sqllistheader.ListStatusId.GridColName);
            if (s != "")
                sqlWhere = ExtCore_SqlTable.StringFromAnd(context, sqlWhere, s);

            if (ctlDescription.Text != "")
            {
                string name = ctlDescription.Text;
                // Brackets go to placeholders before the "[[]" and "[]]" escapes are inserted, so
                // those brackets are not escaped again. "%" and "*" are then bracketed so LIKE
                // treats them literally, e.g. "50%" becomes "50[%]".
                name = name.Replace("[", "<<LB>>");
                name = name.Replace("]", "<<RB>>");
                name = name.Replace("<<LB>>", "[[]");
                name = name.Replace("<<RB>>", "[]]");
                name = name.Replace("%", "[%]");
                name = name.Replace("*", "[*]");
                // Wrapped in % on both sides, so the text may appear anywhere in the description.
                sqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlWhere, sqllistheader.Description.GridColName, " LIKE ", "%" + name + "%");
            }
            // With no status and no description, every list is shown unflagged.
            if ( sqlWhere == "" )
            {
                CheckedListPanel.ClearFilterOutFlags();
                CheckedListPanel.Show();
                CheckedListPanel.SetCheckedStatus();
                CheckedListPanel.SetEnabledStatus();
            }
            else
            {
                listrow = sqllistheader.dtable.Select(sqlWhere);
                // Every row matched, so there is nothing to hide.
                if (listrow.Length == sqllistheader.dtable.Rows.Count)
                    CheckedListPanel.ClearFilterOutFlags();
                else
                {
                    // Every item is flagged; then each matching row's item is unflagged and
                    // FilterOutItemCount is lowered by one. GetData must load the row before
                    // ListHeaderId is read.
                    CheckedListPanel.SetFilterOutFlags();
                    for (int i = 0; i < listrow.Length; i++)
                    {
                        row = listrow[i];
                        sqllistheader.GetData(row);
                        ExtDesk_ListBoxItem item = CheckedListPanel.FindItem(sqllistheader.ListHeaderId.Data);
                        // Every matching row needs an item in the list; a missing one throws.
                        if (item == null)
                            throw new ExtCore_Exception(null);
                        item.FilterOut = false;
                        CheckedListPanel.FilterOutItemCount--;
                    }
                }
                CheckedListPanel.Show();
                CheckedListPanel.SetCheckedStatus();
                CheckedListPanel.SetEnabledStatus();
            }
        }
        public void OnChanged(object sender, EventArgs eventargs)
        {
            LoadList();
        }
        /// <summary>
        /// Status check changes arrive here through the after-check registration below and rerun
        /// the same filter.
        /// </summary>
        public void OnChanged_Status(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            LoadList();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Filter Canvassing Lists";
            this.Width = 300;
            this.Height = 280;
            this.SupportsResizing = true;
            this.ToolWindow = true;

            layout.OpenColumn(70);
            // Each entry carries the id that GetSql matches against the list status column.
            ctlStatus = layout.CreateCheckedListPanel_Or("List Status", 220, 120, true);
            ctlStatus.checkedlistbox.GetSqlAlternateLogic = true;
            ctlStatus.AddFull("Created", 48944, false);
            ctlStatus.AddFull("Open", 48945, false);
            ctlStatus.AddFull("Closed", 48946, false);
            ctlStatus.ShowAll();

            ExtDesk_GroupBox grpDescription = layout.OpenGroup("Canvassing list description contains");
            ctlDescription = layout.CreateTextBox(null, 200, 256);
            layout.CloseGroup();

            layout.NewLine();

            layout.CloseColumn();

            layout.SyncWidths(ctlStatus, grpDescription);

            ctlStatus.RegisterItemCheckUser_After(OnChanged_Status);

            ctlDescription.RegisterTextChanged(OnChanged);


            Checkpoint();

            CreateControlButton_Close();
            AcceptButton = CancelButton;
        }
        public override void PrepareControls_After()
        {
            ctlStatus.PrepareAfter();
        }
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }

    }
}
