/*
 * Filter panel that narrows the fund list shown by an owning checked-list panel to funds whose
 * name contains typed text. Each change in the name box calls LoadList. LoadList runs a LIKE query
 * over the global fund table and clears the filter-out flag of each matching item, leaving the
 * rest hidden. Reset and Delete clear all flags and call Restore; Delete also closes the panel.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FilterFund : ExtDesk_Panel_CheckedListPanelFilter
    {
        /// <summary>
        /// Exposes the base context cast to the Trl context type, so LoadList can reach the global
        /// fund table.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }
        public ExtDesk_TextBox ctlName;
        public TrlDesk_Compact_FilterFund(TrlCore_Context context, Control controlOwner)
            : base (context, controlOwner ) 
        {
            WindowId = 51678;
            WindowPreferenceVersion = 1;
        }
        /// <summary>
        /// Closes through the hosting drop-down when there is one, otherwise as a window; always
        /// returns 0.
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
        /// Clears flags and calls Restore as ActionReset does, then closes.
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
        /// Only the filtered-out count matters here; name text that matches every fund leaves the
        /// filter inactive.
        /// </summary>
        public override bool IsFilterActive ()
        {
            if ( CheckedListPanel.FilterOutItemCount != 0 )
                return true;
                return false;
        }
        public void LoadList()
        {
            TrlCore_SqlTable_Fund sql = context.global.sqlfund;
            DataRow[] listrow;
            DataRow row;
            string sqlWhere = "";

            if ( ctlName.Text != "" )
            {
                string name = ctlName.Text;
                // Brackets become placeholders first, so the brackets inserted by the escapes are
                // not escaped twice; "%" and "*" are then bracketed, e.g. "x*y" becomes "x[*]y".
                name = name.Replace("[","<<LB>>");
                name = name.Replace("]","<<RB>>");
                name = name.Replace("<<LB>>", "[[]");
                name = name.Replace("<<RB>>", "[]]");
                name = name.Replace("%", "[%]");
                name = name.Replace("*", "[*]");
                sqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlWhere, sql.FundName.GridColName, " LIKE ", "%" + name + "%");
            }

            // With an empty name box, every fund is shown with no flags.
            if ( sqlWhere == "" )
            {
                CheckedListPanel.ClearFilterOutFlags();
                CheckedListPanel.Show();
                CheckedListPanel.SetCheckedStatus();
                CheckedListPanel.SetEnabledStatus();
            }
            else
            {

                // Unlike the event filter, no hidden-row clause is added, so any fund row can
                // match.
                listrow = sql.dtable.Select(sqlWhere);
                // If every fund matches, all flags are cleared rather than each item being flagged
                // and unflagged.
                if (listrow.Length == sql.dtable.Rows.Count)
                    CheckedListPanel.ClearFilterOutFlags();
                else
                {
                    // Every item is flagged; then each matching fund is unflagged and
                    // FilterOutItemCount is lowered by one for it.
                    CheckedListPanel.SetFilterOutFlags();
                    for (int i = 0; i < listrow.Length; i++)
                    {
                        row = listrow[i];
                        sql.GetData(row);
                        ExtDesk_ListBoxItem item = CheckedListPanel.FindItem(sql.FundId.Data);
                        // A matching fund with no list item raises an exception.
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

        public override void OnFormClosing_Cleanup()
        {
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Filter Funds";
            this.Width = 280;
            this.Height = 240;
            this.SupportsResizing = true;
            this.ToolWindow = true;

            layout.OpenColumn(70);
            ExtDesk_GroupBox grpName = layout.OpenGroup("Fund name contains");
            ctlName = layout.CreateTextBox(null, 170, 256);
            layout.CloseGroup();
            layout.CloseColumn();

            grpName.AnchorTopRight();

            // Typing refilters immediately through OnChanged.
            ctlName.RegisterTextChanged(OnChanged);


            Checkpoint();

            CreateControlButton_Close();
            AcceptButton = CancelButton;
        }
        public override void PrepareControls_After()
        {
        }
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }

    }
}
