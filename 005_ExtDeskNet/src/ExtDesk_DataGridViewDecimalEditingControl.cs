/*
 * Adapts the decimal box to serve as a grid editing control. It keeps the grid and row the grid
 * assigns and gives Data back as text for the grid to commit. It also flags the current cell dirty
 * on every text change, so the grid treats typing as a pending edit. That handler is attached in
 * CompleteInitialization, which the decimal cell calls when editing begins.
 */
using ExtCore;

using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewDecimalEditingControl : ExtDesk_DecimalBox, IDataGridViewEditingControl
    {
        private bool valueChanged;

        private int rowIndex;

        private DataGridView dataGridView;

        public bool EditingControlValueChanged
        {
            get => valueChanged;
            set => valueChanged = value;
        }

        /// <summary>
        /// False, so the grid does not move the control when the value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange => false;

        public int EditingControlRowIndex
        {
            get => rowIndex;
            set => rowIndex = value;
        }

        public Cursor EditingPanelCursor => Cursor;

        public DataGridView EditingControlDataGridView
        {
            get => dataGridView;
            set => dataGridView = value;
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // The grid receives Data as its string form.
                return Data.ToString();
            }
            set
            {
                // Only strings are taken. decimal.Parse throws FormatException on text such as
                // "abc", and values of other types are ignored.
                if (value is string StringValue)
                {
                    Data = decimal.Parse(StringValue);
                }
            }
        }

        public ExtDesk_DataGridViewDecimalEditingControl()
        {
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle datagridviewcellstyle)
        {
            Font = datagridviewcellstyle.Font;
            ForeColor = datagridviewcellstyle.ForeColor;
            BackColor = datagridviewcellstyle.BackColor;
        }

        public override void CompleteInitialization(ExtCore_Context context, ExtCore_DescObj descobj)
        {
            base.CompleteInitialization(context, descobj);
            TextAlign = HorizontalAlignment.Right;
            // Attaches EditTextChanged, so every keystroke marks the cell dirty.
            ExtDesk_Control_ExtensionMethods.RegisterTextChanged(this, EditTextChanged);
        }

        public bool EditingControlWantsInputKey(Keys keys, bool flgDataGridViewWantsInputKey)
        {
            // Claims every key the grid asks about, so the grid leaves key handling to the box
            // while editing.
            return true;
        }

        public void EditTextChanged(object sender, System.EventArgs eventargs)
        {
            // Without NotifyCurrentCellDirty, the grid would not treat the typed text as an
            // uncommitted change.
            valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts datagridviewdataerrorcontexts)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Leaves the text and caret as they are.
        /// </summary>
        public void PrepareEditingControlForEdit(bool flgSelectAll)
        {
        }
    }
}
