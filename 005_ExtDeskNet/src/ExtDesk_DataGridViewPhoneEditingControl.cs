/*
 * A phone box that the grid hosts while a phone cell is being edited, implementing the grid's
 * editing-control contract. Each text change sets the value-changed flag and marks the grid's
 * current cell dirty, so the grid knows there is an edit to commit. Reading the formatted value
 * always runs the current text through the phone formatter. Setting a string turns it into either
 * the full empty text or a reformatted number.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewPhoneEditingControl : ExtDesk_PhoneBox, IDataGridViewEditingControl
    {
        public string strwork;
        public DataGridViewCellStyle datagridviewcellstyle;

        private bool valueChanged;
        private int rowIndex;
        private ExtDesk_DataGridView datagridview;

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }
        public bool RepositionEditingControlOnValueChange
        {
            // Returning false tells the grid it does not need to reposition the control when its
            // value changes.
            get { return false; } 
        }
        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }
        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }
        public DataGridView EditingControlDataGridView
        {
            get { return datagridview; }
            set { datagridview = (ExtDesk_DataGridView)value; }
        }
        public object EditingControlFormattedValue
        {
            get
            {
                // The formatted value is worked out again from Text on every read rather than
                // stored.
                return ExtCore_Phone.EditPhoneNumber(Text);
            }
            set
            {
                string strCellValue;

                // A value that is not a string is ignored, and Text keeps its current content.
                if (value is string)
                {
                    strCellValue = ((string)value);
                    if (strCellValue == "")
                    {
                        Text = ExtCore_Phone.GetEmptyFull(context);
                    }
                    else
                    {
                        Text = ExtCore_Phone.EditPhoneNumber(strCellValue);
                    }
                }
            }
        }

        public ExtDesk_DataGridViewPhoneEditingControl(ExtCore_Context context) : base(context)
        {
            PhoneNumberStyle = (datagridview.PhoneNumberStyle);
            // The handler is registered so that typing in the box marks the grid cell dirty.
            this.RegisterTextChanged(EditTextChanged);
        }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle datagridviewcellstyle)
        {
            Font = datagridviewcellstyle.Font;
            ForeColor = datagridviewcellstyle.ForeColor;
            BackColor = datagridviewcellstyle.BackColor;
        }
        public bool EditingControlWantsInputKey(Keys keys, bool flgDataGridViewWantsInputKey)
        {
            // Returning true for every key means the control keeps all keys while editing,
            // including arrows and Enter, instead of the grid using them.
            return true;
        }
        public void EditTextChanged(object sender, EventArgs eventargs)
        {
            valueChanged = true;
            // NotifyCurrentCellDirty(true) tells the grid the cell holds an uncommitted change, so
            // the value is pulled back through GetEditingControlFormattedValue when the edit ends.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts datagridviewdataerrorcontexts)
        {
            // The same formatted text is returned whatever error context the grid passes in.
            return EditingControlFormattedValue;
        }
        public void PrepareEditingControlForEdit(bool flgSelectAll)
        {
        }
    }
}
