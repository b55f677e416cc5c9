/*
 * Shows a transaction grid that the user can filter by a date range. The constructor creates the
 * SQL table object that supplies the update-time column. Prepare places the grid, which must be
 * assigned beforehand, and builds a group with From and To pickers and a Search button. Clicking
 * Search calls OnCheckFilter, which turns the column and the two pickers into a filter string and
 * applies it to the grid.
 */
using System;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Panel_UpdateTransaction : ExtDesk_Panel
    {
        public ExtDesk_Button Button_Search { get; set; }
        public ExtDesk_DataGridUnit_UpdateTransaction DataGridUpdateTransaction { get; set; }
        public ExtDesk_DateTimePicker DateTimePicker_From { get; set; }
        public ExtDesk_DateTimePicker DateTimePicker_To { get; set; }
        public ExtDesk_GroupBox GroupBox_DateRange { get; set; }
        public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction { get; set; }

        public ExtDesk_Panel_UpdateTransaction(ExtCore_Context context) : base(context)
        {
            sqlupdatetransaction = new ExtCore_SqlTable_UpdateTransaction(context);
        }

        public void OnCheckFilter(object sender, EventArgs evArgs)
        {
            // The filter is built from the UpdateTime column together with both pickers, so it
            // depends on their current dates and check states.
            string StrFilter = ExtDesk_SqlTable.StringFromDatePickerRange_Core(context, sqlupdatetransaction.UpdateTime, DateTimePicker_From, DateTimePicker_To);
            DataGridUpdateTransaction.Filter(StrFilter);
            // SyncRow is set after the filter is applied.
            DataGridUpdateTransaction.SyncRow = true;
        }

        public void Prepare()
        {
            ExtDesk_Layout layout = OpenLayout();
            layout.OpenColumn();

            layout.PlaceControl(DataGridUpdateTransaction, Width - 155, Height - 27);
            DataGridUpdateTransaction.AnchorAllSides();

            layout.x -= 473;
            layout.y += 245;

            layout.CloseColumn();

            layout.OpenColumn();
            layout.x = layout.x;
            layout.y += 10;

            GroupBox_DateRange = layout.OpenGroup("  Date Range");

            layout.CreateLabel("From:", 100, true);
            layout.y += 3;
            layout.x += 8;
            DateTimePicker_From = layout.CreateDateTimePicker(null, 100);
            // Pickers start unchecked, so at first neither date is chosen.
            DateTimePicker_From.Checked = false;

            layout.y += 5;
            layout.CreateLabel("To:", 100, true);
            layout.y += 3;
            layout.x += 8;
            DateTimePicker_To = layout.CreateDateTimePicker(null, 100);
            DateTimePicker_To.Checked = false;

            layout.y += 12;
            layout.x += 17;
            Button_Search = layout.CreateButton("Search");
            Button_Search.RegisterClick(OnCheckFilter);

            layout.CloseGroup();

            // Anchoring is applied after the group closes, so it acts on the finished group.
            GroupBox_DateRange.AnchorTopRight();

            layout.CloseColumn();

            CloseLayout();
        }
    }
}
