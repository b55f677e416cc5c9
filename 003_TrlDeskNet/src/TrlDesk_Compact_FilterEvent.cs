/*
 * Filter panel for the event list: it narrows the items shown by an owning checked-list panel
 * using a name fragment, start and end date ranges, and a separate checked filter list. Every
 * change to those controls calls LoadList. LoadList builds one AND-joined DataTable.Select
 * expression over the global events table, then marks each list item filtered out unless its row
 * matched. Reset and Delete clear the flags and call Restore, and Delete also closes the panel,
 * either as a plain window or as a tool strip drop-down.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FilterEvent : ExtDesk_Panel_CheckedListPanelFilter
    {
        /// <summary>
        /// Hides the base context with the same object cast to the Trl context type, so global data
        /// such as the event table can be reached.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }
        public ExtDesk_CheckedListPanel ctlFilterList;
        public ExtDesk_DateTimePicker ctlEndDateFrom;
        public ExtDesk_DateTimePicker ctlEndDateThru;
        public ExtDesk_DateTimePicker ctlStartDateFrom;
        public ExtDesk_DateTimePicker ctlStartDateThru;
        public ExtDesk_TextBox ctlName;
        public TrlDesk_Compact_FilterEvent(TrlCore_Context context, Control controlOwner)
            : base (context, controlOwner ) 
        {
            WindowId = 51677;
            WindowPreferenceVersion = 1;
        }
        /// <summary>
        /// Closes through the drop-down when hosted in one, otherwise as a standalone window;
        /// nothing is awaited and the result is always 0.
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
        /// Runs the same steps as ActionReset, then closes the panel.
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
        /// True when any item is filtered out, any entry in the filter list is checked, or any of
        /// the four date pickers is checked. The empty statement means the date test returns true
        /// only when at least one picker is on.
        /// </summary>
        public override bool IsFilterActive ()
        {
            if ( CheckedListPanel.FilterOutItemCount != 0 )
                return true;

            if ( ctlFilterList.CheckCount != 0 )
                return true;

            if ( !ctlStartDateFrom.Checked && !ctlStartDateThru.Checked && !ctlEndDateFrom.Checked && !ctlEndDateThru.Checked )
                ;
            else
                return true;

            return false;
        }
        public void LoadList()
        {
            TrlCore_SqlTable_Event sqlevent = context.global.GetEvents();
            DataRow[] listrow;
            DataRow row;
            string sqlWhere = "";
            string s;

            if ( ctlName.Text != "" )
            {
                string name = ctlName.Text;
                // Brackets are swapped to placeholders first, so the "[[]" and "[]]" escapes added
                // next are not escaped a second time. Example: "a[b%" becomes "a<<LB>>b%", then
                // "a[[]b%", then "a[[]b[%]", which LIKE reads as the literal text.
                name = name.Replace("[","<<LB>>");
                name = name.Replace("]","<<RB>>");
                name = name.Replace("<<LB>>", "[[]");
                name = name.Replace("<<RB>>", "[]]");
                name = name.Replace("%", "[%]");
                name = name.Replace("*", "[*]");
                // The fragment is wrapped in % wildcards, so it matches anywhere in the event
                // name.
                sqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlWhere, sqlevent.EventName.GridColName, " LIKE ", "%" + name + "%");
            }
            if ( ctlStartDateFrom.Checked )
                sqlWhere = ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere, sqlevent.BeginTime.GridColName, ctlStartDateFrom.Value);

            if ( ctlStartDateThru.Checked )
                sqlWhere = ExtCore_SqlTable.StringFromDateToAnd ( context, sqlWhere, sqlevent.BeginTime.GridColName, ctlStartDateThru.Value );

            if ( ctlEndDateFrom.Checked )
                sqlWhere = ExtCore_SqlTable.StringFromDateFromAnd( context, sqlWhere, sqlevent.EndTime.GridColName, ctlEndDateFrom.Value );

            if ( ctlEndDateThru.Checked )
                sqlWhere = ExtCore_SqlTable.StringFromDateToAnd( context, sqlWhere, sqlevent.EndTime.GridColName, ctlEndDateThru.Value );

            // Clauses from the checked filter list, built against the begin and end time columns;
            // an empty string adds nothing.
            s = ctlFilterList.GetSql(sqlevent.BeginTime.GridColName, sqlevent.EndTime.GridColName);
            if ( s != "" )
                sqlWhere = ExtCore_SqlTable.StringFromAnd(context, sqlWhere, s);


            // With no filter at all, every item is shown, and hidden events are not excluded on
            // this path.
            if ( sqlWhere == "" )
            {
                CheckedListPanel.ClearFilterOutFlags();
                CheckedListPanel.Show();
                CheckedListPanel.SetCheckedStatus();
                CheckedListPanel.SetEnabledStatus();
            }
            else
            {
                // Hidden events are dropped only once some filter exists; their list items stay
                // filtered out.
                sqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlWhere, sqlevent.Hide.GridColName, "=", 0);
                listrow = sqlevent.dtable.Select(sqlWhere);
                // When every table row matches, nothing needs hiding, so all flags are cleared
                // instead of set one by one.
                if (listrow.Length == sqlevent.dtable.Rows.Count)
                    CheckedListPanel.ClearFilterOutFlags();
                else
                {
                    // Every item starts flagged; then, for each matching row, its flag is cleared
                    // and the count is lowered by one. GetData loads the row into the column
                    // fields that EventId is read from.
                    CheckedListPanel.SetFilterOutFlags();
                    for (int i = 0; i < listrow.Length; i++)
                    {
                        row = listrow[i];
                        sqlevent.GetData(row);
                        ExtDesk_ListBoxItem item = CheckedListPanel.FindItem(sqlevent.EventId.Data);
                        // Each matching row must have an item in the list; a missing one raises an
                        // exception.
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
        /// <summary>
        /// The left column holds the filter list. The right column holds the name box and the two
        /// date ranges, and each picker starts unchecked so no date limit applies at first.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Filter Events";
            this.Width = 280;
            this.Height = 240;
            this.SupportsResizing = true;
            this.ToolWindow = true;
            layout.OpenColumn();
            ctlFilterList = new TrlDesk_CheckedListPanel_EventFilter(context);
            ctlFilterList.Prepare();
            layout.PlaceControl(ctlFilterList);
            layout.CloseColumn();

            layout.OpenColumn(70);
            ExtDesk_GroupBox grpName = layout.OpenGroup("Event name contains");
            ctlName = layout.CreateTextBox(null, 170, 256);
            layout.CloseGroup();

            layout.NewLine();
            ExtDesk_GroupBox groupbox = layout.OpenGroup("Date");
            ctlStartDateFrom = layout.CreateDateTimePicker("Start Date", 100, true);
            ctlStartDateFrom.Checked = false;
            ctlStartDateThru = layout.CreateDateTimePicker("       to", 100);
            ctlStartDateThru.Checked = false;
            layout.y += 5;

            ctlEndDateFrom = layout.CreateDateTimePicker("End Date", 100, true);
            ctlEndDateFrom.Checked = false;
            ctlEndDateThru = layout.CreateDateTimePicker("       to", 100);
            ctlEndDateThru.Checked = false;
            layout.CloseGroup();
            layout.CloseColumn();

            layout.SyncWidths(grpName, groupbox);
            grpName.AnchorTopRight();
            groupbox.AnchorTopRight();

            ctlFilterList.AnchorAllSides();


            // All six inputs lead to OnChanged, so each edit reruns LoadList at once.
            ctlFilterList.RegisterCheckedCountChanged(OnChanged);
            ctlStartDateFrom.RegisterValueChanged(OnChanged);
            ctlStartDateThru.RegisterValueChanged(OnChanged);
            ctlEndDateFrom.RegisterValueChanged(OnChanged);
            ctlEndDateThru.RegisterValueChanged(OnChanged);

            ctlName.RegisterTextChanged(OnChanged);


            Checkpoint();

            CreateControlButton_Close();
            AcceptButton = CancelButton;
        }
        public override void PrepareControls_After()
        {
            ctlFilterList.PrepareAfter();
        }
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }

    }
}
