/*
 * ChartArea subclass that keeps the ExtCore context beside its name, for use by control
 * extensions.
 */
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_ChartArea : ChartArea
{

  public ExtDesk_ChartArea(ExtCore_Context context, string strName) : base(strName)
  {
    this.context = context;
  }

  // Used by ControlExtensions
  public ExtCore_Context context { get; set; }
}
