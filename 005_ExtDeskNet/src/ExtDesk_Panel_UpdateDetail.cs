/*
 * Lays out a grid beside a "Date Range" group holding From and To date pickers and a Search button
 * whose click goes to OnCheckFilter. Prepare works through a layout cursor: it places the grid in
 * one column, moves the cursor, then opens a second column for the group. The grid property must
 * be assigned before Prepare runs, because Prepare places and anchors it without creating it.
 */
using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Panel_UpdateDetail : ExtDesk_Panel
    {
        public decimal AppliedAmt { get; set; }
        public decimal DiscTknAmt { get; set; }
        public decimal TranAmt { get; set; }
        public decimal UnappliedAmt { get; set; }
        public ExtDesk_Button Button_Search { get; set; }
        public ExtDesk_CheckBox CheckBox_Unapplied { get; set; }
        public ExtDesk_DataGridUnit_UpdateDetail DataGridUnitUpdateDetail { get; set; }
        public ExtDesk_DateTimePicker DateTimePicker_From { get; set; }
        public ExtDesk_DateTimePicker DateTimePicker_To { get; set; }
        public ExtDesk_GroupBox GroupBox_DateRange { get; set; }
        public ExtCore_SqlTable_UpdateDetail sqlupdatedetail { get; set; }
        public ExtDesk_TextBox TextBox_Applied { get; set; }
        public ExtDesk_TextBox TextBox_DiscountTaken { get; set; }
        public ExtDesk_TextBox TextBox_TranAmt { get; set; }
        public ExtDesk_TextBox TextBox_UnappliedAmt { get; set; }

        public ExtDesk_Panel_UpdateDetail(ExtCore_Context context) : base(context)
        {
        }

        public void OnCheckFilter(object sender, EventArgs evArgs)
        {
        }

        public void Prepare()
        {
            ExtDesk_Layout layout = OpenLayout();
            layout.OpenColumn();

            // The grid takes the panel size less 155 pixels of width and 27 of height, which
            // leaves a strip for the date range column.
            layout.PlaceControl(DataGridUnitUpdateDetail, Width - 155, Height - 27);
            DataGridUnitUpdateDetail.AnchorAllSides();

            // The cursor is moved back and down before the column closes, and the next column
            // starts from that point.
            layout.x -= 473;
            layout.y += 245;

            layout.CloseColumn();

            layout.OpenColumn();
            layout.x = layout.x;
            layout.y += 10;

            GroupBox_DateRange = layout.OpenGroup("  Date Range");
            GroupBox_DateRange.AnchorRight();

            layout.CreateLabel("From:", 100, true);
            layout.y += 3;
            layout.x += 8;
            this.DateTimePicker_From = layout.CreateDateTimePicker(null, 100);
            // Both pickers start unchecked, so neither date counts as chosen until the user ticks
            // it.
            this.DateTimePicker_From.Checked = false;

            layout.y += 5;
            layout.CreateLabel("To:", 100, true);
            layout.y += 3;
            layout.x += 8;
            this.DateTimePicker_To = layout.CreateDateTimePicker(null, 100);
            this.DateTimePicker_To.Checked = false;

            layout.y += 12;
            layout.x += 17;
            // The Search button's click is routed to OnCheckFilter.
            this.Button_Search = layout.CreateButton("Search");
            this.Button_Search.RegisterClick(OnCheckFilter);

            layout.CloseGroup();
            layout.CloseColumn();

            CloseLayout();
        }
    }
}
