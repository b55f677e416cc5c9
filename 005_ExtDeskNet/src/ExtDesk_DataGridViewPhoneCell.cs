/*
 * A text cell for phone values that picks its display text from the owning grid's PhoneNumberStyle
 * and hands editing to the phone editing control. GetFormattedValue shows null as the context's
 * full empty phone text. Any other value is cast to string and then reformatted, passed through or
 * blanked, depending on the style code. InitializeEditingControl finishes the control's setup
 * after the base class has loaded the value into it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewPhoneCell : ExtDesk_DataGridViewTextBoxCell
    {
        public int rowIndex;
        public DataGridViewCellStyle cellStyle;
        public TypeConverter formattedValueTypeConverter;
        public TypeConverter valueTypeConverter;

        /// <summary>
        /// A new row starts as an empty string, which style 48615 displays as the full empty phone
        /// text.
        /// </summary>
        public override object DefaultNewRowValue { get { return ""; } }
        public object objValue { get; set; }
        public override Type EditType { get { return typeof(ExtDesk_DataGridViewPhoneEditingControl); } }
        public ExtDesk_DataGridViewPhoneCell(ExtCore_Context context) : base(context)
        {
        }
        public ExtDesk_DataGridViewPhoneCell()
        {
        }
        public ExtDesk_DataGridViewTextBoxColumn GetDataGridViewTextBoxColumn()
        {
            return (ExtDesk_DataGridViewTextBoxColumn)OwningColumn;
        }
        protected override object GetFormattedValue(object objValue,
            int rowIndex,
            ref DataGridViewCellStyle datagridviewcellstyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts dataerrorcontexts)
        {
            // A null value returns the empty text without reading the grid's style at all.
            if (objValue == null)
            {
                return ExtCore_Phone.GetEmptyFull(context);
            }
            else
            {
                string strValue;
                // Any non-null value must be a string, or this cast throws.
                strValue = (string)objValue;
                strValue = strValue.Trim();
                switch (((ExtDesk_DataGridView)DataGridView).PhoneNumberStyle)
                {
                    // Under style 48615, a trimmed value that is blank or equals the placeholder
                    // pattern becomes the full empty text. "(   )    -" is returned as it is.
                    // Anything else is reformatted from the untrimmed original value.
                    case 48615:

                        if ((strValue == "") || (strValue == "((  )  ) -   -"))
                        {
                            return ExtCore_Phone.GetEmptyFull(context);
                        }
                        else if (strValue == "(   )    -")
                        {
                            return strValue;
                        }
                        return ExtCore_Phone.EditPhoneNumber((string)objValue);

                    // Style 48616 shows the stored value unchanged.
                    case 48616:
                        return objValue;

                    case 48617:
                        return "";

                    default:
                        // Any style code other than the three handled above throws.
                        throw new ExtCore_Exception((string)null);
                }
            }

        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle datagridviewcellstyle)
        {
            // The base call places the formatted value in the editing control first;
            // CompleteInitialization runs only after that, with a null second argument.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, datagridviewcellstyle);
            ((ExtDesk_DataGridViewPhoneEditingControl)DataGridView.EditingControl).CompleteInitialization(context, null);
        }
    }
}
