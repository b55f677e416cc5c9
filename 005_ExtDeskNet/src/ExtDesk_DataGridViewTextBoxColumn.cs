/*
 * A read-only text column that holds the settings and callbacks its cells consult while painting:
 * translators for integer, long, decimal and string values, a cell-style callback, zero
 * suppression, and summary flags. Its menu and summary state lives in a column extension stored in
 * Tag, which the Activate and menu methods write through. The constructor calls the virtual
 * SetCellTemplate and SetOther, so subclasses can change the template or the defaults. The format
 * helpers replace DefaultCellStyle with right-aligned numeric patterns. The statistics handlers
 * total the column across all rows and show the result in a message.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public bool Processing;
        public bool SeverePaint;
        public bool Summarize_Average;
        public bool Summarize_Count;
        public bool Summarize_Maximum;
        public bool Summarize_Minimum;
        public bool Summarize_Total;
        public bool SuppressZeroValue;
        public bool UpperCase;
        public bool WarningPaint;
        public decimal decTotal;
        public decimal SevereBase;
        public decimal SevereLimit;
        public decimal WarningBase;
        public decimal WarningLimit;
        public ExtDesk_Delegate_DataGridViewTextBoxCell SetCellStyle;
        public ExtCore_Delegate_StringUpdate TranslateStringEvent;
        public ExtCore_Delegate_TextChanged TextCellClicked;
        public ExtCore_Delegate_TextChanged TextChanged;
        public ExtCore_Delegate_TranslateDecimal TranslateDecimalEvent;
        public ExtCore_Delegate_TranslateInteger TranslateIntegerEvent;
        public ExtCore_Delegate_TranslateLong TranslateLongEvent;
        public ExtDesk_TextBox textboxTotal;
        public int DecimalPositions;
        public int intTotal;
        public ExtCore_Context context { get; set; }

        public ExtDesk_DataGridViewColumnExt Extension { get { return (ExtDesk_DataGridViewColumnExt)Tag; } }
        public ExtDesk_DataGridView datagridview { get { return (ExtDesk_DataGridView)DataGridView; } }

        public ExtDesk_ContextMenuStrip HeaderContextMenuStrip
        {
            get { return Extension.HeaderContextMenuStrip; }
            set { Extension.HeaderContextMenuStrip = value; }
        }

        public ExtDesk_DataGridViewTextBoxColumn(ExtCore_Context context)
        {
            // The context is set before SetCellTemplate runs, because the new cell template is
            // built with it.
            this.context = context;

            // Tag is set before the virtual calls below, so overrides of those calls can already
            // use Extension.
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);

            // Because these calls are virtual, a subclass override runs before that subclass's own
            // constructor body.
            SetCellTemplate();
            SetOther();
        }
        public void ActivateSummary_Average()
        {
            Extension.ShowAverage = true;
        }
        public void ActivateSummary_Maximum()
        {
            Extension.ShowMaximum = true;
        }
        public void ActivateSummary_Minimum()
        {
            Extension.ShowMinimum = true;
        }
        public void ActivateSummary_Total()
        {
            // Each ActivateSummary method only sets a flag on the extension; nothing is computed
            // here.
            Extension.ShowTotal = true;
        }
        /// <summary>
        /// The summary cell shows numerator total over denominator total as a percent; like the
        /// unit's ActivateSummary_Percent it also turns on the total the cell is shown in.
        /// </summary>
        public void ActivateSummary_Percent(ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnNumerator, ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnDenominator)
        {
            Extension.ShowTotal = true;
            Extension.ShowPercent = true;
            Extension.datagridviewtextboxcolumnNumerator = datagridviewtextboxcolumnNumerator;
            Extension.datagridviewtextboxcolumnDenominator = datagridviewtextboxcolumnDenominator;
        }
        /// <summary>
        /// Only the four translator callbacks are copied explicitly onto the base clone.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcol;
            datagridviewtextboxcol = (ExtDesk_DataGridViewTextBoxColumn)base.Clone();
            datagridviewtextboxcol.TranslateDecimalEvent = TranslateDecimalEvent;
            datagridviewtextboxcol.TranslateIntegerEvent = TranslateIntegerEvent;
            datagridviewtextboxcol.TranslateLongEvent = TranslateLongEvent;
            datagridviewtextboxcol.TranslateStringEvent = TranslateStringEvent;
            return datagridviewtextboxcol;
        }
        public ExtDesk_ContextMenuStrip CreateMenu()
        {
            ExtDesk_ContextMenuStrip contextmenustrip;
            ExtDesk_DataGridUnit datagridunit;

            // The grid must be an ExtDesk_DataGridView; its datagridunit supplies the rename,
            // replace and pad handlers.
            datagridunit = ((ExtDesk_DataGridView)DataGridView).datagridunit;

            contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            // The menu is assigned to the extension before the CreateMenuItem_ helpers run,
            // because they take no menu argument.
            Extension.Menu = contextmenustrip;
            Extension.CreateMenuItem_Sort();
            contextmenustrip.CreateDivider();
            Extension.CreateMenuItem_Count();
            Extension.CreateMenuItem_Summarize();
            contextmenustrip.CreateDivider();
            Extension.CreateMenuItem_Hide();

            contextmenustrip.CreateDivider();
            Extension.menuitemUpdateHeading = contextmenustrip.CreateMenuItem(null,
                 "Rename...", "Rename the column heading.", this, datagridunit.OnClickUpdateColumnHeading);

            contextmenustrip.CreateDivider();
            Extension.CreateMenuItem_Derivation();
            // Developer mode adds the replace and pad items for every value type, unlike the link
            // column's type check.
            if (context.global.Developer)
            {
                contextmenustrip.CreateDivider();
                contextmenustrip.CreateMenuItem("[Internal] Replace String...", this, datagridunit.OnReplaceString);
                contextmenustrip.CreateMenuItem("[Internal] Pad Left with x 0's...", this, datagridunit.OnPadLeft);
            }
            Extension.CreateMenuItem_ActivateBy();

            return contextmenustrip;
        }
        /// <summary>
        /// This virtual hook does nothing here; the phone column also overrides it with no action.
        /// </summary>
        public virtual void Deregister()
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (HeaderCell != null))
            {
                HeaderCell.Dispose();
            }
            base.Dispose(disposing);
        }
        public void OnNumericStats(object sender, EventArgs eventargs)
        {
            // ValueType must be non-null; only the Decimal and Int32 type names are handled, and
            // any other type throws.
            if (ValueType.Name.ToLower().Equals("decimal"))
            {
                OnNumericStats_Decimal();
            }

            else if (ValueType.Name.ToLower().Equals("int32"))
            {
                OnNumericStats_Integer();
            }

            else
            {
                throw new ExtCore_Exception((string)null);
            }
        }
        public void OnNumericStats_Decimal()
        {
            string strMessage;

            decimal decTotal;

            decTotal = 0;
            // The loop reads this column by Index in every row and skips null and DBNull. For
            // example, 5, null and 7 give "Total = 12" on the integer path.
            for (int i = 0; i < datagridview.RowCount; i++)
            {
                object objCellValue;

                objCellValue = datagridview.GetCellValue(Index, i);
                if ((objCellValue != null) && !(objCellValue is System.DBNull))
                {
                    decimal decVal;
                    decVal = (decimal)objCellValue;
                    decTotal = decTotal + decVal;
                }
            }
            strMessage = "Total = " + ExtCore_Decimal.GetFormatted(context, decTotal, 2);
            ExtCore_Util.DisplayInformation(context, strMessage);
        }



        public void OnNumericStats_Integer()
        {
            string strMessage;
            int intTotal;

            intTotal = 0;
            for (int i = 0; i < datagridview.RowCount; i++)
            {
                object objCellValue;
                objCellValue = datagridview.GetCellValue(Index, i);
                if ((objCellValue != null) && !(objCellValue is System.DBNull))
                {
                    int intVal;
                    // Unboxing requires each value to be exactly a boxed int.
                    intVal = (int)objCellValue;
                    intTotal = intTotal + intVal;
                }
            }
            strMessage = "Total = " + ExtCore_Int32.GetFormatted(context, intTotal);
            ExtCore_Util.DisplayInformation(context, strMessage);
        }
        public virtual void SetCellTemplate()
        {
            // The base DataGridViewTextBoxColumn constructor already installs a template, which is
            // disposed here before it is replaced.
            if (CellTemplate != null)
            {
                CellTemplate.Dispose();
            }

            CellTemplate = new ExtDesk_DataGridViewTextBoxCell(context);

            // The template gets its own style object so the font applies to new cells made from
            // it.
            CellTemplate.Style = new DataGridViewCellStyle();
            CellTemplate.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
        }
        public void SetDecimalFormat(int intDecPos)
        {
            string strFormat;
            // For example, 2 becomes "N2", which the overload below turns into "###,###,###.00".
            strFormat = "N" + intDecPos.ToString();
            SetDecimalFormat(strFormat);
        }
        public void SetDecimalFormat(string strFormat)
        {
            // Only N0 to N6 are mapped to custom patterns; any other string is used unchanged as
            // the format. Because the patterns with decimals have # before the point, 0.5 with N2
            // shows ".50", while N0 ends in 0, so zero shows "0".
            if (strFormat.Equals("N6"))
            {
                strFormat = "###,###,###.000000";
            }
            else if (strFormat.Equals("N5"))
            {
                strFormat = "###,###,###.00000";
            }
            else if (strFormat.Equals("N4"))
            {
                strFormat = "###,###,###.0000";
            }
            else if (strFormat.Equals("N3"))
            {
                strFormat = "###,###,###.000";
            }
            else if (strFormat.Equals("N2"))
            {
                strFormat = "###,###,###.00";
            }
            else if (strFormat.Equals("N1"))
            {
                strFormat = "###,###,###.0";
            }
            else if (strFormat.Equals("N0"))
            {
                strFormat = "###,###,##0";
            }

            // A fresh style object replaces DefaultCellStyle, so any font or colours set on the
            // previous default style are lost.
            DefaultCellStyle = new DataGridViewCellStyle();
            DefaultCellStyle.Format = strFormat;
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
        public virtual void SetOther()
        {
            SortMode = DataGridViewColumnSortMode.Programmatic;
            ReadOnly = true;
            MinimumWidth = 3;
        }
        public void SetSummableIntegerFormat()
        {
            DefaultCellStyle = new DataGridViewCellStyle();
            // With this pattern, 1234567 shows as "1,234,567" and zero shows as "0".
            DefaultCellStyle.Format = "###,###,##0";
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
        public void SetSummableLongFormat()
        {
            DefaultCellStyle = new DataGridViewCellStyle();
            // This is the same grouping as the integer pattern with more groups spelled out; it is
            // also right-aligned.
            DefaultCellStyle.Format = "###,###,###,###,##0";
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        public void UpdateMenuText_SortAscending(string strText)
        {
            // This and the next method only forward to the extension, which owns the sort menu
            // items.
            Extension.UpdateMenuText_SortAscending(strText);
        }

        public void UpdateMenuText_SortDescending(string strText)
        {
            Extension.UpdateMenuText_SortDescending(strText);
        }
    }
}
