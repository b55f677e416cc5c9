using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Date column whose cells are edited with a drop-down calendar
    /// (ExtDesk_DataGridViewCalendarEditingControl).
    /// </summary>
    public class ExtDesk_DataGridViewCalendarColumn : ExtDesk_DataGridViewTextBoxColumn
    {
        public ExtDesk_DataGridViewCalendarColumn(ExtCore_Context context) : base(context)
        {
        }

        public override void SetCellTemplate()
        {
            if (CellTemplate != null)
            {
                CellTemplate.Dispose();
            }
            CellTemplate = new ExtDesk_DataGridViewCalendarCell(context);
            CellTemplate.Style = new DataGridViewCellStyle();
            CellTemplate.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
            CellTemplate.Style.Format = "d";
        }

        public ExtDesk_ContextMenuStrip CreateHeaderContextMenu()
        {
            ExtDesk_ContextMenuStrip contextmenustrip = CreateMenu();
            HeaderContextMenuStrip = contextmenustrip;
            return contextmenustrip;
        }
    }

    /// <summary>
    /// Cell of ExtDesk_DataGridViewCalendarColumn; it edits its date with a calendar drop-down.
    /// </summary>
    public class ExtDesk_DataGridViewCalendarCell : ExtDesk_DataGridViewTextBoxCell
    {
        public ExtDesk_DataGridViewCalendarCell(ExtCore_Context context) : base(context)
        {
        }

        public ExtDesk_DataGridViewCalendarCell()
        {
        }

        public override Type EditType { get { return typeof(ExtDesk_DataGridViewCalendarEditingControl); } }
        public override Type ValueType { get { return typeof(DateTime); } }
        public override object DefaultNewRowValue { get { return DateTime.Now; } }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ExtDesk_DataGridViewCalendarEditingControl ctl = (ExtDesk_DataGridViewCalendarEditingControl)DataGridView.EditingControl;
            if (Value is DateTime)
            {
                ctl.Value = (DateTime)Value;
            }
            else
            {
                ctl.Value = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// The DateTimePicker that edits an ExtDesk_DataGridViewCalendarCell.
    /// </summary>
    public class ExtDesk_DataGridViewCalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool flgValueChanged;

        public ExtDesk_DataGridViewCalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            set
            {
                if (value is string)
                {
                    DateTime datetime;
                    if (DateTime.TryParse((string)value, out datetime))
                    {
                        Value = datetime;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return flgValueChanged; }
            set { flgValueChanged = value; }
        }

        public Cursor EditingPanelCursor { get { return base.Cursor; } }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            flgValueChanged = true;
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
            base.OnValueChanged(eventargs);
        }
    }
}
