/*
 * Series subclass that carries the ExtCore context and adds helpers to append points with a label
 * and tooltip and to read the largest Y value.
 */
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_ChartSeries : Series
{
  public DataPoint AddDataPoint(string strLabel, double dblXValue, double[] dblYValues, string strTooltip)
  {
    DataPoint datapoint = new()
    {
      AxisLabel = strLabel,
      XValue = dblXValue,
      YValues = (double[])dblYValues,
      ToolTip = strTooltip
    };
    Points.Add(datapoint);

    return (datapoint);
  }

  public ExtDesk_ChartSeries(ExtCore_Context context, string strName) : base(strName)
  {
    this.context = context;
  }

  public decimal GetMaxValue()
  {
    if (Points.Count == 0)
    {
      return (decimal.Zero);
    }

    // With no argument, FindMaxByValue compares the first Y values, so points 3, 9 and 4 give 9.
    // An empty series has already returned 0 above.
    DataPoint datapoint = Points.FindMaxByValue();

    return ((decimal)datapoint.YValues[0]);
  }

  // Used by ControlExtensions
  public ExtCore_Context context { get; set; }
}
