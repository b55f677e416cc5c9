/*
 * Extends the WinForms Chart with helpers that turn rows of an ExtCore SQL table into series with
 * one Y value per point, plus a title, legends, printing and a developer-only context menu. Each
 * AddSeries variant loads rows with GetData, joins the row descriptors into an axis label, reads
 * the Y value from the column descriptor and passes the point to ExtDesk_ChartSeries.AddDataPoint.
 * The constructor stores a control extension in base.Tag, and Extension, the public Tag and
 * Dispose all work through that object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_Chart : Chart
{
  /// <summary>
  /// Only AddSeries_ReverseOrder uses this, and only when ShowDataLabels is set. As a .NET custom
  /// format it shows 1234567 as 1,234,567, and it shows 0 as an empty label because every digit
  /// place is optional.
  /// </summary>
  public string DataLabelFormat = "###,###";

  // Data
  public bool ReverseOrder;
  public bool ShowDataLabels;
  public SeriesChartType SeriesChartType;

  public Title ChartTitle;

  public ExtDesk_Chart(ExtCore_Context context)
  {
    // The extension must go into base.Tag before anything reads it, because Extension and the
    // public Tag property both get it back by casting base.Tag.
    this.context = context;
    //
    base.Tag = new ExtDesk_Control_Extension(context, this);
    //
    globalDesk = context.GlobalDesk();
    //
    SetupContextMenu();
    //
    Size = new Size(640, 360);
  }

  public void AddLegend(Legend chartlegend)
  {
    Legends.Add(chartlegend);
  }

  public Legend AddLegend(string strLegend)
  {
    Legend legend = new(strLegend);
    Legends.Add(legend);
    return (legend);
  }

  public ExtDesk_ChartSeries AddSeries(string strName, ExtCore_SqlTable sqltable, List<ExtCore_DescObj> arraylistRowDescriptors, ExtCore_DescObj descobjCol)
  {
    ExtDesk_ChartSeries chartseries;
    ExtCore_DescObj descobjRow;
    int x;
    int y;
    int intPointCount = 0;

    // When ReverseOrder is set the whole call is handed on, so data labels then follow the
    // chart-level ShowDataLabels rather than the column descriptor.
    if (ReverseOrder == true)
    {
      return (AddSeries_ReverseOrder(strName, sqltable, arraylistRowDescriptors, descobjCol));
    }

    // Create the chart series
    chartseries = new ExtDesk_ChartSeries(context, strName);
    chartseries.ChartType = SeriesChartType;

    ExtCore_ArrayList arraylistTemp = new(context);
    ExtCore_ArrayList arraylistDescriptors = new(context);

    // Build info for each row
    for (x = 0; x < sqltable.dtable.Rows.Count; x++)
    {
      // A row becomes a point only when GetData returns 0 and the table marks it as included.
      // Skipped rows use up no X position.
      if (sqltable.GetData(x) == 0 && sqltable.RowIncluded == true)
      {
        double dblPoint;
        double[] dblYValues;
        string strRowLabel = "";

        /* Primary row descriptor */

        for (y = 0; y < arraylistRowDescriptors.Count; y++)
        {
          descobjRow = arraylistRowDescriptors[y];
          if (y != 0)
          {
            strRowLabel += "/";
          }
          // Descriptor values are joined with "/", so descriptors reading East and North give the
          // label East/North. An empty descriptor list gives an empty label.
          strRowLabel += descobjRow.GetDataAsString();
        }

        // X comes from a running counter rather than from x, so if only rows 0 and 2 are included
        // they plot at X 0 and 1.
        dblPoint = intPointCount++;
        dblYValues = new double[1];
        // Only integer and decimal column descriptors are accepted; any other type throws before
        // the series is added to the chart.
        if (descobjCol is ExtCore_DescInteger)
        {
          dblYValues[0] = (int)descobjCol.GetDataObj();
        }
        else if (descobjCol is ExtCore_DescDecimal)
        {
          dblYValues[0] = (Double)(Decimal)descobjCol.GetDataObj();
        }
        else
        {
          throw new ExtCore_Exception((string)null);
        }

        string strTooltip = descobjCol.GetDataAsString();

        // Add data point
        chartseries.AddDataPoint(strRowLabel, dblPoint, dblYValues, strTooltip);
      }
    }

    chartseries.MarkerStyle = MarkerStyle.None;

    // In the forward paths, data labels follow the column descriptor's own flag and format, not
    // ShowDataLabels or DataLabelFormat.
    if (descobjCol.ChartShowDataLabels)
    {
      chartseries.IsValueShownAsLabel = true;
      chartseries.LabelFormat = descobjCol.GetChartDataLabelFormat();
    }

    Series.Add(chartseries);

    return (chartseries);
  }

  /// <summary>
  /// Plots a list of DataRows chosen by the caller, in list order, with X equal to the list index.
  /// The result of GetData is ignored, so every listed row becomes a point.
  /// </summary>
  public ExtDesk_ChartSeries AddSeries(string strName, ExtCore_SqlTable sqltable, ExtCore_ArrayList arraylistRows, List<ExtCore_DescObj> arraylistRowDescriptors, ExtCore_DescObj descobjCol)
  {
    // Create the chart series
    ExtDesk_ChartSeries chartseries = new(context, strName);

    ExtCore_ArrayList arraylistTemp = new(context);
    ExtCore_ArrayList arraylistDescriptors = new(context);

    // Build info for each row
    for (int x = 0; x < arraylistRows.Count; x++)
    {
      DataRow row = (DataRow)arraylistRows[x];
      sqltable.GetData(row);

      // Primary row descriptor

      int y;
      ExtCore_DescObj descobjRow;
      string strRowLabel = "";
      for (y = 0; y < arraylistRowDescriptors.Count; y++)
      {
        descobjRow = arraylistRowDescriptors[y];
        if (y != 0)
        {
          strRowLabel += "/";
        }
        strRowLabel += descobjRow.GetDataAsString();
      }

      // Labels are shortened: a label starting with Qtr keeps 5 characters, such as Qtr 1, and any
      // other keeps 3, so January becomes Jan.
      if (strRowLabel.StartsWith("Qtr"))
      {
        strRowLabel = ExtCore_String.Substring(context, strRowLabel, 0, 5);
      }
      else
      {
        strRowLabel = ExtCore_String.Substring(context, strRowLabel, 0, 3);
      }

      double dblPoint = x;
      double[] dblYValues = new Double[1];
      if (descobjCol is ExtCore_DescInteger)
      {
        dblYValues[0] = (int)descobjCol.GetDataObj();
      }
      else if (descobjCol is ExtCore_DescDecimal)
      {
        dblYValues[0] = (Double)(Decimal)descobjCol.GetDataObj();
      }
      else
      {
        throw new ExtCore_Exception((string)null);
      }

      string strTooltip = descobjCol.GetDataAsString();

      // Add data point
      chartseries.AddDataPoint(strRowLabel, dblPoint, dblYValues, strTooltip);
    }

    chartseries.MarkerStyle = MarkerStyle.None;

    if (descobjCol.ChartShowDataLabels)
    {
      chartseries.IsValueShownAsLabel = true;
      chartseries.LabelFormat = descobjCol.GetChartDataLabelFormat();
    }

    // Add chart series
    Series.Add(chartseries);

    return (chartseries);
  }

  /// <summary>
  /// Walks the table from the last row to the first while the X counter still counts up, so the
  /// last included row plots at X 0.
  /// </summary>
  public ExtDesk_ChartSeries AddSeries_ReverseOrder(string strName, ExtCore_SqlTable sqltable, List<ExtCore_DescObj> arraylistRowDescriptors, ExtCore_DescObj descobjCol)
  {
    // Create the chart series
    ExtDesk_ChartSeries chartseries = new(context, strName);
    chartseries.ChartType = SeriesChartType;

    ExtCore_ArrayList arraylistTemp = new(context);
    ExtCore_ArrayList arraylistDescriptors = new(context);

    int intPointCount = 0;

    // Build info for each row (iterate in reverse order)
    for (int x = sqltable.dtable.Rows.Count - 1; x >= 0; x--)
    {
      if (sqltable.GetData(x) == 0 && sqltable.RowIncluded == true)
      {
        double dblPoint;
        double[] dblYValues;
        string strRowLabel = "";

        /* Primary row descriptor */

        for (int y = 0; y < arraylistRowDescriptors.Count; y++)
        {
          ExtCore_DescObj descobjRow = arraylistRowDescriptors[y];
          if (y != 0)
          {
            strRowLabel += "/";
          }
          strRowLabel += descobjRow.GetDataAsString();
        }

        dblPoint = intPointCount++;
        dblYValues = new double[1];
        if (descobjCol is ExtCore_DescInteger)
        {
          dblYValues[0] = (int)descobjCol.GetDataObj();
        }
        else if (descobjCol is ExtCore_DescDecimal)
        {
          dblYValues[0] = (Double)(Decimal)descobjCol.GetDataObj();
        }
        else
        {
          throw new ExtCore_Exception((string)null);
        }

        string strTooltip = descobjCol.GetDataAsString();

        // Add data point
        var point = chartseries.AddDataPoint(strRowLabel, dblPoint, dblYValues, strTooltip);

        // Labels are switched on for each point and for the series, and they use the chart-level
        // DataLabelFormat.
        if (ShowDataLabels)
        {
          point.IsValueShownAsLabel = true;
        }
      }
    }

    chartseries.MarkerStyle = MarkerStyle.None;

    if (ShowDataLabels)
    {
      chartseries.IsValueShownAsLabel = true;
      chartseries.LabelFormat = DataLabelFormat;
    }

    Series.Add(chartseries);

    return chartseries;
  }

  public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
  {
    ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);

    // The properties item is added only when the global Developer flag is set; otherwise the strip
    // is returned empty.
    if (context.global.Developer)
    {
      contextmenustrip.CreateMenuItem(
        "[Internal] Chart Properties...", null,
        OnControlProperties
      ).Image = ExtDesk_Icon.properties16;
    }

    return (contextmenustrip);
  }

  protected override void Dispose(bool disposing)
  {
    // A second Dispose returns here, so the extension is deregistered at most once, and only when
    // disposing is true.
    if (IsDisposed)
    {
      return;
    }

    if (disposing)
    {
      Extension.Deregister();
    }

    base.Dispose(disposing);
  }

  public void OnControlProperties(object sender, EventArgs eventargs)
  {
    // If the chart has no top-level form, the main form owns the property grid. The grid is freed
    // after the modal dialog returns.
    ExtDesk_Form formOwner = (ExtDesk_Form)TopLevelControl;
    if (formOwner == null)
    {
      formOwner = globalDesk.formMain;
    }

    ExtDesk_Compact_PropertyGrid panelform =
      new ExtDesk_Compact_PropertyGrid(context, formOwner, this);
    panelform.LaunchAsModalDialog();
    panelform.FreeResources();
  }

  public void Print(bool flgShowDialog)
  {
    Printing.Print(flgShowDialog);
  }

  public void SetTitle(string strTitle)
  {
    if (ChartTitle == null)
    {
      ChartTitle = Titles.Add("");
      ChartTitle.Font = ExtDesk_Font.MicrosoftSansSerif_12pt_Bold;
    }
    ChartTitle.Text = strTitle;
  }

  public void SetupContextMenu()
  {
    this.SetContextMenuStrip(CreateContextMenuStrip());
  }

  // Used by ControlExtensions
  public ExtCore_Context context { get; set; }
  public ExtDesk_Global globalDesk { get; set; }
  public ExtDesk_Control_Extension Extension { get { return ((ExtDesk_Control_Extension)base.Tag); } }
  /// <summary>
  /// Hides Control.Tag because base.Tag holds the extension, so data a caller puts in Tag is stored
  /// on the extension instead.
  /// </summary>
  public Object Tag
  {
    get { return (Extension.Tag); }
    set { Extension.Tag = value; }
  }
}
