using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
  {
    /// <summary>
    /// Recounts the totals of every summed column over the rows shown (the view's rows, else the
    /// table's rows that are not deleted) and writes them, with the percent and quotient cells
    /// that depend on them, into the total row. Does nothing until the total row exists.
    /// </summary>
    public void PrepareSummaryGrid_Calculate()
    {
      if (datagridviewrowTotal == null) return;
      for (int i = 0; i < datagridview.Columns.Count; i++)
      {
        PrepareSummaryGrid_Calculate_Column(i);
      }
      PrepareSummaryGrid_Calculate_Derived();
    }

    /// <summary>
    /// Recounts the total of the column bound to descobj.
    /// </summary>
    public void PrepareSummaryGrid_Calculate_Column(ExtCore_DescObj descobj)
    {
      if (datagridviewrowTotal == null) return;
      DataGridViewColumn datagridviewcolumn = GetColumn(descobj.SqlGridColName);
      if (datagridviewcolumn == null) return;
      PrepareSummaryGrid_Calculate_Column(datagridviewcolumn.Index);
      PrepareSummaryGrid_Calculate_Derived();
    }

    public void PrepareSummaryGrid_Calculate_Column(int intCol)
    {
      DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(intCol);
      ExtDesk_DataGridViewColumnExt extension = datagridviewcolumn.GetExtension();
      if (!extension.ShowTotal) return;
      if (string.IsNullOrEmpty(datagridviewcolumn.DataPropertyName)) return;
      extension.decTotal = 0;
      extension.intTotal = 0;
      extension.lngTotal = 0;
      if (dataview != null)
      {
        if (!dataview.Table.Columns.Contains(datagridviewcolumn.DataPropertyName)) return;
        foreach (DataRowView datarowview in dataview)
        {
          PrepareSummaryGrid_Calculate_Row_Column(datarowview.Row, intCol);
        }
      }
      else if (datatable != null)
      {
        if (!datatable.Columns.Contains(datagridviewcolumn.DataPropertyName)) return;
        foreach (DataRow datarow in datatable.Rows)
        {
          if (datarow.RowState == DataRowState.Deleted) continue;
          PrepareSummaryGrid_Calculate_Row_Column(datarow, intCol);
        }
      }
      if (extension.datagridviewtextboxcellTotal == null) return;
      if (datagridviewcolumn.ValueType == typeof(decimal)) extension.datagridviewtextboxcellTotal.Value = extension.decTotal;
      else if (datagridviewcolumn.ValueType == typeof(long)) extension.datagridviewtextboxcellTotal.Value = extension.lngTotal;
      else extension.datagridviewtextboxcellTotal.Value = extension.intTotal;
    }

    /// <summary>
    /// Percent and quotient cells are worked out from their numerator and denominator total cells;
    /// a zero denominator gives zero.
    /// </summary>
    public void PrepareSummaryGrid_Calculate_Derived()
    {
      for (int i = 0; i < datagridview.Columns.Count; i++)
      {
        ExtDesk_DataGridViewColumnExt extension = datagridview.GetColumn(i).GetExtension();
        if (!extension.ShowPercent && !extension.ShowQuotient) continue;
        if (extension.datagridviewtextboxcellNumerator == null || extension.datagridviewtextboxcellDenominator == null) continue;
        decimal decNumerator = Convert.ToDecimal(extension.datagridviewtextboxcellNumerator.Value ?? 0m);
        decimal decDenominator = Convert.ToDecimal(extension.datagridviewtextboxcellDenominator.Value ?? 0m);
        decimal decValue = decDenominator == 0 ? 0m : decNumerator / decDenominator;
        if (extension.ShowPercent) decValue = decValue * 100m;
        if (extension.datagridviewtextboxcellTotal != null) extension.datagridviewtextboxcellTotal.Value = decValue;
      }
    }

    /// <summary>
    /// Gives each summary column the width, visibility and order of its grid column and scrolls
    /// the summary with the grid.
    /// </summary>
    public void PrepareSummaryGrid_Align()
    {
      if (datagridviewSummary == null) return;
      for (int i = 0; i < datagridview.Columns.Count && i < datagridviewSummary.Columns.Count; i++)
      {
        DataGridViewColumn datagridviewcolumn = datagridview.Columns[i];
        DataGridViewColumn datagridviewcolumnSummary = datagridviewSummary.Columns[i];
        datagridviewcolumnSummary.Visible = datagridviewcolumn.Visible;
        datagridviewcolumnSummary.Width = datagridviewcolumn.Width;
        datagridviewcolumnSummary.DisplayIndex = datagridviewcolumn.DisplayIndex;
      }
      datagridviewSummary.RowHeadersWidth = datagridview.RowHeadersWidth;
      datagridviewSummary.HorizontalScrollingOffset = datagridview.HorizontalScrollingOffset;
    }
  }
}
