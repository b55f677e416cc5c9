/*
 * Adapts the combo box to serve as a grid editing control whose value is the integer id of the
 * chosen item, held in OriginalValue. Changing the selection copies the selected item's id into
 * OriginalValue and marks the edit as changed. Return, Escape, or leaving the control flags the
 * current cell dirty, and the two keys also end the edit. The grid reads the id back through
 * EditingControlFormattedValue, and the dropdown cell converts it into the stored value.
 */
using ExtCore;

using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewDropDownEditingControl : ExtDesk_ComboBox, IDataGridViewEditingControl
    {
        private bool valueChanged;

        private int rowIndex;

        private DataGridView dataGridView;

        public bool EditingControlValueChanged
        {
            get => valueChanged;
            set => valueChanged = value;
        }

        public Cursor EditingPanelCursor => Cursor;

        public bool RepositionEditingControlOnValueChange => false;

        public DataGridView EditingControlDataGridView
        {
            get => dataGridView;
            set => dataGridView = value;
        }

        public int EditingControlRowIndex
        {
            get => rowIndex;
            set => rowIndex = value;
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // Returns the id, not the item text.
                return OriginalValue;
            }
            set
            {
                // Any non-int value resets the id to 0.
                if (value is int)
                {
                    OriginalValue = (int)value;
                }
                else
                {
                    OriginalValue = 0;
                }
            }
        }

        public ExtDesk_DataGridViewDropDownEditingControl(ExtCore_Context context) : base(context)
        {
            // Hooks selection changes at construction, so every pick updates OriginalValue.
            RegisterSelectedIndexChanged(SelectedIndexChanged);
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle datagridviewcellstyle)
        {
            // Only the font follows the cell style; the colors stay the combo box's own.
            Font = datagridviewcellstyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keys, bool flgDataGridViewWantsInputKey)
        {
            Keys keys2;
            // Masking with Keys.KeyCode drops modifiers, so Shift+Return also counts as Return.
            keys2 = keys & Keys.KeyCode;
            // Escape is handled like Return: the selection is marked changed, the cell is flagged
            // dirty, and EndEdit commits it.
            if (keys2 == Keys.Return || keys2 == Keys.Escape)
            {
                valueChanged = true;
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
                EditingControlDataGridView.EndEdit();
                // Returning false leaves these two keys to the grid; every other key stays with
                // the combo box.
                return false;
            }
            return true;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts datagridviewdataerrorcontexts)
        {
            return EditingControlFormattedValue;
        }

        protected override void OnLeave(EventArgs eventargs)
        {
            base.OnLeave(eventargs);
            // When the control is attached to a grid, leaving it flags the current cell dirty so
            // the grid treats the selection as a pending change. Leaving while no grid is set
            // throws ExtCore_Exception.
            if (dataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
                return;
            }
            throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewDropDownEditingControl.cs", "OnLeave", 122);
        }

        public void PrepareEditingControlForEdit(bool flgSelectAll)
        {
            // DropDownList allows only listed items to be chosen, and the item matching
            // OriginalValue is selected again.
            DropDownStyle = ComboBoxStyle.DropDownList;
            SetIndex_Id(OriginalValue);
        }

        public void SelectedIndexChanged(object sender, System.EventArgs eventargs)
        {
            // SelectedIndex -1 means nothing is selected, so OriginalValue keeps its last id. The
            // changed flag is set in both cases.
            if (SelectedIndex != -1)
            {
                OriginalValue = GetId();
            }
            valueChanged = true;
        }
    }
}
