/*
 * Axis subclass that stores the ExtCore context; its public LabelStyle field hides the base Axis
 * property of the same name.
 */
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_ChartAxis : Axis
{
  public LabelStyle LabelStyle;

  public ExtDesk_ChartAxis(ExtCore_Context context)
  {
    this.context = context;
  }

  // Used by ControlExtensions
  public ExtCore_Context context { get; set; }
}
