using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using System.Windows.Forms.DataVisualization.Charting;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_Chart : ExtDesk_Panel_Popup
    {
        public string ChartType = "Column";
        public bool ChartGroupsDefined;
        public bool CrossTabMode;
        public bool ReverseOrder;
        public bool HostedOnMetricPanel;

        public int CurrentChartGroup;
        public int HighestChartGroupDefined;

        private const string SerializationName_ChartType = "_QD156955";

        public ExtCore_SqlTable sqltable;
        public List<ExtCore_DescObj> arraylistRowDescriptors;
        public ExtDesk_Chart chart;

        public ExtDesk_ToolStripDropDownButton ctlSeriesDropDown;
        public ExtDesk_ToolStripSplitButton ctlSeries;
        public ExtDesk_ToolStripButton ctlPrint;
        public ExtDesk_ToolStripButton ctlSave;
        public ExtDesk_ToolStripMenuItem ToolstripmenuitemCrossTab;
        public ExtDesk_ToolStripMenuItem ctlProperties;

        public ExtDesk_Compact_Chart
        (
            ExtCore_Context context,
            Control controlOwner
        )
            : base(context, controlOwner)
        {
            WindowId = 51899;
            WindowPreferenceVersion = 1;
            ShowToolStrip = true;
        }

        #region AddCrossTabSeries
        public void AddCrossTabSeries(ExtDesk_ToolStripMenuItem toolstripmenuitem)
        {
            if (ReverseOrder)
            {
                AddCrossTabSeries_ReverseOrder(toolstripmenuitem);
                return;
            }

            if (ToolstripmenuitemCrossTab != null)
            {
                throw new ExtCore_Exception();
            }

            if (toolstripmenuitem.Tag2 != null)
            {
                throw new ExtCore_Exception();
            }

            ExtCore_DescObj descobj1 = (ExtCore_DescObj)toolstripmenuitem.Tag;
            ExtCore_ArrayList arraylistYears = sqltable.GetCrossTabYears();
            ExtCore_ArrayList arraylistMonths;
            ExtCore_ArrayList arraylistQuarters;
            ExtCore_ArrayList arraylistUsed;
            ExtCore_ArrayList arraylistUnused = new ExtCore_ArrayList(context);
            toolstripmenuitem.Tag2 = arraylistUnused;

            ExtDesk_ChartSeries chartseries;
            for (int ii=0; ii<arraylistYears.Count; ii++)
            {
                int intYear = (int)arraylistYears[ii];
                arraylistMonths = sqltable.GetCrossTabMonths(intYear);
                arraylistQuarters = sqltable.GetCrossTabQuarters(intYear);
                string strSeriesLabel = intYear.ToString();
                if (arraylistQuarters.Count != 0)
                {
                    arraylistUsed = arraylistQuarters;
                }
                else
                {
                    arraylistUsed = arraylistMonths;
                }
                chartseries = chart.AddSeries
                (
                    strSeriesLabel,             //strSeriesLabel
                    sqltable,                   //sqltable
                    arraylistUsed,              //arraylistData
                    arraylistRowDescriptors,    //arraylistDescriptor
                    descobj1
                );
                arraylistUnused.Add(chartseries);
            }

            ToolstripmenuitemCrossTab = toolstripmenuitem;
            chart.SetTitle(toolstripmenuitem.Text);
        }

        public void AddCrossTabSeries_ReverseOrder(ExtDesk_ToolStripMenuItem toolstripmenuitem)
        {
            //Note:  We assume here that the years are sorted ascending, the order
            //       in which they are added to the chart is reversed.

            if (ToolstripmenuitemCrossTab != null)
            {
                throw new ExtCore_Exception();
            }

            if (toolstripmenuitem.Tag2 != null)
            {
                throw new ExtCore_Exception();
            }

            ExtCore_DescObj descobj1 = (ExtCore_DescObj)toolstripmenuitem.Tag;
            ExtCore_ArrayList arraylistYears = sqltable.GetCrossTabYears();
            ExtCore_ArrayList arraylistMonths;
            ExtCore_ArrayList arraylistQuarters;
            ExtCore_ArrayList arraylistUsed;
            ExtCore_ArrayList arraylistUnused = new ExtCore_ArrayList(context);
            toolstripmenuitem.Tag2 = arraylistUnused;

            ExtDesk_ChartSeries chartseries;
            for (int ii=arraylistYears.Count-1; ii>=0; ii--)
            {
                int intYear = (int)arraylistYears[ii];
                arraylistMonths = sqltable.GetCrossTabMonths(intYear);
                arraylistQuarters = sqltable.GetCrossTabQuarters(intYear);
                string strSeriesLabel = intYear.ToString();
                if (arraylistQuarters.Count != 0)
                {
                    arraylistUsed = arraylistQuarters;
                }
                else
                {
                    arraylistUsed = arraylistMonths;
                }
                chartseries = chart.AddSeries
                (
                    strSeriesLabel,             //strSeriesLabel
                    sqltable,                   //sqltable
                    arraylistUsed,              //arraylistData
                    arraylistRowDescriptors,    //arraylistDescriptor
                    descobj1
                );
                arraylistUnused.Add(chartseries);
            }

            ToolstripmenuitemCrossTab = toolstripmenuitem;
            chart.SetTitle(toolstripmenuitem.Text);
        }
        #endregion

        #region AddSeries
        public ExtDesk_ToolStripMenuItem AddSeries(string strLabel, ExtCore_DescObj descobjCol)
        {
            ExtDesk_ToolStripMenuItem toolstripmenuitem;
            toolstripmenuitem = ctlSeries.AddMenuItem
            (
                strLabel,
                OnCheckedChanged_Series,
                descobjCol
            );
            toolstripmenuitem.Group = 201007;
            toolstripmenuitem.CheckOnClick = true;
            chart.SetTitle("");

            return toolstripmenuitem;
        }
        #endregion

        public void ClearSeries()
        {
            foreach
            (
                ExtDesk_ToolStripMenuItem toolstripmenuitem
                in
                ctlSeries.GetDropDownMenuItems(201007)
            )
            {
                if (toolstripmenuitem.Group == 201007)
                {
                    if (toolstripmenuitem.Checked)
                    {
                        toolstripmenuitem.Checked = false;
                    }
                }
            }
            chart.Series.Clear();
        }

        public void CompleteSeriesMenu()
        {
            ctlSeries.AddSeparator();
            ctlSeries.AddMenuItem
            (
                "Properties...",
                OnClickProperties
            );
        }

        #region Serialization

        #region Deserialize
        public override void DeserializeProperties
        (
            ExtDesk_Panel panelContainer,
            ExtCore_XmlElement xmlelementProperties
        )
        {
            base.DeserializeProperties(panelContainer, xmlelementProperties);

            ChartType = xmlelementProperties.GetChildString
            (
                SerializationName_ChartType,
                "Column"
            );
            this.SetChartType();

            DeserializeProperties_Series(xmlelementProperties);
        }

        public void DeserializeProperties_Series(ExtCore_XmlElement xmlelementProperties)
        {
            Char[] CsvSeparator = new Char[] { ',' };
        }

        public void DeserializeProperties_Series_Detail(int intColumnId)
        {
            ExtCore_DescObj descobjFound = null;
            ExtDesk_ToolStripMenuItem toolstripmenuitemFound = null;
            foreach
            (
                ExtDesk_ToolStripMenuItem toolstripmenuitem
                in
                ctlSeries.GetDropDownMenuItems(201007)
            )
            {
                ExtCore_DescObj descobjLoop = (ExtCore_DescObj)toolstripmenuitem.Tag;
                if (descobjLoop.ColumnId == intColumnId)
                {
                    toolstripmenuitemFound = toolstripmenuitem;
                    descobjFound = descobjLoop;
                    break;
                }
            }

            if (descobjFound == null)
            {
                return;
            }

            string strSeriesLabel = descobjFound.GetDisplayLabelWithoutHyphens();
            toolstripmenuitemFound.Tag2 = chart.AddSeries
            (
                strSeriesLabel,
                this.sqltable,
                this.arraylistRowDescriptors,
                descobjFound
            );

            toolstripmenuitemFound.Checked = true;
        }
        #endregion

        #region Serialize
        public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
        {
            base.SerializeProperties(xmlwriter);

            xmlwriter.WriteElementString
            (
                SerializationName_ChartType,
                ChartType
            );

            SerializeProperties_Series(xmlwriter);
        }

        public void SerializeProperties_Series(ExtCore_XmlTextWriter xmlwriter)
        {
            string strValueOut = "";
            ExtCore_DescObj descobj;

            foreach
            (
                ExtDesk_ToolStripMenuItem toolstripmenuitem
                in
                ctlSeries.GetDropDownMenuItems(201007)
            )
            {
                if (toolstripmenuitem.Checked)
                {
                    descobj = (ExtCore_DescObj)toolstripmenuitem.Tag;
                    if (strValueOut != "")
                    {
                        strValueOut += ",";
                    }

                    strValueOut += descobj.ColumnId.ToString();
                }
            }

            xmlwriter.WriteElementString
            (
                "CtlSeriesDropDown",
                strValueOut
            );
        }
        #endregion

        #endregion

        public bool IsCrossTabPossible()
        {
            int intCheckedCount = ctlSeries.GetCheckedCount(201007);
            if (intCheckedCount != 1)
            {
                return false;
            }

            return sqltable.IsCrossTabPossible();
        }

        #region LoadParentSeriesDropDown
        public void LoadParentSeriesDropdown
        (
            ExtDesk_ToolStripSplitButton toolstripsplitbutton
        )
        {
            toolstripsplitbutton.DropDownItems.Clear();
            foreach
            (
                ExtDesk_ToolStripMenuItem toolstripmenuitemLoop
                in
                ctlSeries.GetDropDownMenuItems(201007)
            )
            {
                ExtDesk_ToolStripMenuItem toolstripmenuitem = toolstripsplitbutton.AddMenuItem
                (
                    toolstripmenuitemLoop.Text,
                    OnCheckedChanged_Series,
                    toolstripmenuitemLoop.Tag
                );
                toolstripmenuitem.Group = toolstripmenuitemLoop.Group;
                toolstripmenuitem.Checked = toolstripmenuitemLoop.Checked;
            }
        }
        #endregion

        #region OnCheckedChanged_Series
        public void OnCheckedChanged_Series
        (
            object sender,
            EventArgs eventargs
        )
        {
            ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)sender;
            OnCheckedChanged_Series_Detail(toolstripmenuitem);
            ctlSeries.ShowDropDown();
        }

        public void OnCheckedChanged_Series_Detail
        (
            ExtDesk_ToolStripMenuItem toolstripmenuitem
        )
        {
            ExtCore_DescObj descobjSeries;
            ExtCore_DescObj descobjTitle = (ExtCore_DescObj)toolstripmenuitem.Tag;
            if (toolstripmenuitem.Checked)
            {
                string strSeriesLabel;
                if (ToolstripmenuitemCrossTab == null)
                {
                    if (IsCrossTabPossible())
                    {
                        this.AddCrossTabSeries(toolstripmenuitem);
                    }
                    else
                    {
                        strSeriesLabel = descobjTitle.GetDisplayLabelWithoutHyphens();
                        toolstripmenuitem.Tag2 = chart.AddSeries
                            (
                                strSeriesLabel,
                                sqltable,
                                arraylistRowDescriptors,
                                descobjTitle
                            );
                        chart.SetTitle("");
                    }
                }
                else
                {
                    ExtDesk_ToolStripMenuItem toolstripmenuitemUncheck = ToolstripmenuitemCrossTab;
                    this.RemoveCrossTabSeries();
                    descobjSeries = (ExtCore_DescObj)toolstripmenuitemUncheck.Tag;
                    strSeriesLabel = descobjSeries.GetDisplayLabelWithoutHyphens();
                    toolstripmenuitemUncheck.Tag2 = chart.AddSeries
                            (
                                strSeriesLabel,
                                sqltable,
                                arraylistRowDescriptors,
                                descobjSeries
                            );
                    strSeriesLabel = descobjTitle.GetDisplayLabelWithoutHyphens();
                    toolstripmenuitem.Tag2 = chart.AddSeries
                            (
                                strSeriesLabel,
                                sqltable,
                                arraylistRowDescriptors,
                                descobjTitle
                            );
                    chart.SetTitle("");
                }
                descobjTitle.VisibleInChart = true;
            }
            else
            {
                if (toolstripmenuitem == ToolstripmenuitemCrossTab)
                {
                    this.RemoveCrossTabSeries();
                }
                else
                {
                    chart.Series.Remove((ExtDesk_ChartSeries)toolstripmenuitem.Tag2);
                }
                toolstripmenuitem.Tag2 = null;
                if (IsCrossTabPossible())
                {
                    ExtDesk_ToolStripMenuItem toolstripmenuitemLeft = ctlSeries.GetFirstChecked();

                    chart.Series.Remove((ExtDesk_ChartSeries)toolstripmenuitemLeft.Tag2);
                    toolstripmenuitemLeft.Tag2 = null;

                    AddCrossTabSeries(toolstripmenuitemLeft);
                }
                descobjTitle.VisibleInChart = false;
            }
            SetYAxisScale();
        }
        #endregion

        #region OnClickMetrics
        public void OnClickMetrics
        (
            object sender,
            EventArgs eventargs
        )
        {
            ExtCore_DescObj descobj;

            ExtDesk_ToolStripMenuItem[] aToolstripmenuitem = ctlSeries.GetDropDownMenuItems(201007);
            if (aToolstripmenuitem.Length == 1)
            {
                ExtCore_Util.DisplayWarning(context, this, "Ordinarily, clicking this button would cause the chart to rotate to the next metric.  However, since exactly one metric has been defined for this metric display, no operation can be performed.");
                return;
            }

            ExtDesk_ToolStripMenuItem toolstripmenuitem;
            int ii;

            if (ChartGroupsDefined)
            {
                for (ii = 0; ii < aToolstripmenuitem.Length; ii++)
                {
                    toolstripmenuitem = aToolstripmenuitem[ii];
                    if (toolstripmenuitem.Checked)
                    {
                        toolstripmenuitem.Checked = false;
                        chart.Series.Remove((ExtDesk_ChartSeries)toolstripmenuitem.Tag2);
                        toolstripmenuitem.Tag2 = null;
                    }
                }

                CurrentChartGroup++;
                if (CurrentChartGroup > this.HighestChartGroupDefined)
                {
                    CurrentChartGroup = 1;
                }

                for (ii = 0; ii < aToolstripmenuitem.Length; ii++)
                {
                    toolstripmenuitem = aToolstripmenuitem[ii];
                    descobj = (ExtCore_DescObj)toolstripmenuitem.Tag;
                    if (descobj.ChartGroup == CurrentChartGroup)
                    {
                        toolstripmenuitem.Checked = true;
                        string strSeriesLabel = descobj.GetDisplayLabelWithoutHyphens();
                        toolstripmenuitem.Tag2 = chart.AddSeries
                            (
                                strSeriesLabel,
                                sqltable,
                                arraylistRowDescriptors,
                                descobj
                            );
                    }
                }
            }
            else
            {
                int intFoundIndex = -1;
                for (ii = 0; ii < aToolstripmenuitem.Length; ii++)
                {
                    toolstripmenuitem = aToolstripmenuitem[ii];
                    if (toolstripmenuitem.Checked)
                    {
                        descobj = (ExtCore_DescObj)toolstripmenuitem.Tag;
                        descobj.VisibleInChart = false;

                        intFoundIndex = ii;
                        toolstripmenuitem.Checked = false;
                        if (toolstripmenuitem == ToolstripmenuitemCrossTab)
                        {
                            this.RemoveCrossTabSeries();
                        }
                        else
                        {
                            chart.Series.Remove((ExtDesk_ChartSeries)toolstripmenuitem.Tag2);
                        }
                        toolstripmenuitem.Tag2 = null;
                    }
                }

                ii = intFoundIndex + 1;
                if (ii == aToolstripmenuitem.Length)
                {
                    ii = 0;
                }

                toolstripmenuitem = aToolstripmenuitem[ii];
                toolstripmenuitem.Checked = true;
                descobj = (ExtCore_DescObj)toolstripmenuitem.Tag;
                descobj.VisibleInChart = true;

                if (IsCrossTabPossible())
                {
                    this.AddCrossTabSeries(toolstripmenuitem);
                }
                else
                {
                    descobj = (ExtCore_DescObj)toolstripmenuitem.Tag;
                    string strSeriesLabel = descobj.GetDisplayLabelWithoutHyphens();
                    toolstripmenuitem.Tag2 = chart.AddSeries
                        (
                            strSeriesLabel,
                            sqltable,
                            arraylistRowDescriptors,
                            descobj
                        );
                    chart.SetTitle("");
                }
            }
            SetYAxisScale();
        }
        #endregion

        public void OnClickPrint
        (
            object sender,
            EventArgs eventargs
        )
        {
            chart.Printing.Print(true);
            chart.Print(true);
        }

        public void OnClickProperties
        (
            object sender,
            EventArgs eventargs
        )
        {
            ExtDesk_Compact_ChartProperties compactchartproperties =
                new ExtDesk_Compact_ChartProperties(context, this);
            compactchartproperties.Compactchart = this;
            compactchartproperties.LaunchAsModalDialog();
        }

        public void OnClickSave
        (
            object sender,
            EventArgs eventargs
        )
        {
        }

        public override void OnFormClosing_Cleanup()
        {
        }

        #region PrepareControls
        protected override void PrepareControls
        (
            ExtDesk_Panel panel,
            ExtDesk_Layout layout
        )
        {
            this.Text = "Chart";
            ToolWindow = true;
            SupportsResizing = true;

            layout.OpenColumn();
            layout.PlaceControl(chart);
            layout.CloseColumn();

            this.chart.AnchorAllSides();

            SetChartType();

            if (ShowControlPanel)
            {
                Button_OK.Text = "Close";
            }
        }
        #endregion

        #region PrepareToolStrip
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            if ((HostedOnMetricPanel == false)
            &&  (ctlSeries == null))
            {
                ctlSeries = toolstrip.AddSplitButton
                (
                    "Metrics",
                    "Specify which metrics to display on chart.",
                    null,
                    OnClickMetrics
                );
                toolstrip.AddSeparator();
            }

            if (HostedOnMetricPanel)
            {
                return;
            }

            toolstrip.AddSeparator();

            ctlPrint = toolstrip.AddButton
            (
                null,
                "Print chart.",
                ExtDesk_Icon.print16,
                OnClickPrint
            );
        }
        #endregion

        #region RemoveCrossTabSeries
        public void RemoveCrossTabSeries()
        {
            ExtCore_ArrayList arraylistChartSeries = (ExtCore_ArrayList)ToolstripmenuitemCrossTab.Tag2;
            for (int ii = 0; ii < arraylistChartSeries.Count; ii++)
            {
                ExtDesk_ChartSeries chartseries = (ExtDesk_ChartSeries)arraylistChartSeries[ii];
                chart.Series.Remove(chartseries);
            }
            ToolstripmenuitemCrossTab.Tag2 = null;
            ToolstripmenuitemCrossTab = null;
            chart.SetTitle("");
        }
        #endregion

        public void SetChartType()
        {
            chart.SeriesChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), ChartType);
            for (int ii = 0; ii < chart.Series.Count; ii++)
            {
                ExtDesk_ChartSeries series = (ExtDesk_ChartSeries)chart.Series[ii];
                if (series.ChartType != chart.SeriesChartType)
                {
                    series.ChartType = chart.SeriesChartType;
                }
            }
        }

        public void SetYAxisScale()
        {
            ExtDesk_ChartArea chartarea = (ExtDesk_ChartArea)chart.ChartAreas[0];

            int intSeriesIndex;

            decimal intMaxValue = 0;
            decimal intMaxValueCumulative = 0;
            decimal intValue;
            for (intSeriesIndex = 0; intSeriesIndex < chart.Series.Count; intSeriesIndex++)
            {
                intValue = ((ExtDesk_ChartSeries)chart.Series[intSeriesIndex]).GetMaxValue();
                if (intValue > intMaxValueCumulative)
                {
                    intMaxValueCumulative = intValue;
                }
            }
            decimal intMagnitude;
            int intMultiple;
            if (intMaxValueCumulative > 1000000000)
            {
                intMagnitude = 1000000000;
            }
            else if (intMaxValueCumulative > 100000000)
            {
                intMagnitude = 100000000;
            }
            else if (intMaxValueCumulative > 10000000)
            {
                intMagnitude = 10000000;
            }
            else if (intMaxValueCumulative > 1000000)
            {
                intMagnitude = 1000000;
            }
            else if (intMaxValueCumulative > 100000)
            {
                intMagnitude = 100000;
            }
            else if (intMaxValueCumulative > 10000)
            {
                intMagnitude = 10000;
            }
            else if (intMaxValueCumulative > 1000)
            {
                intMagnitude = 1000;
            }
            else if (intMaxValueCumulative > 100)
            {
                intMagnitude = 100;
            }
            else if (intMaxValueCumulative > 10)
            {
                if (intMaxValueCumulative <= 12)
                {
                    intMagnitude = 2;
                }
                else
                {
                    intMagnitude = 10;
                }
            }
            else if (intMaxValueCumulative <= 2)
            {
                intMagnitude = 0.5m;
            }
            else
            {
                intMagnitude = 1;
            }

            for (intMultiple = 1; intMultiple <= 10; intMultiple++)
            {
                intMaxValue = intMagnitude * intMultiple;
                if (intMaxValue >= intMaxValueCumulative)
                {
                    break;
                }
            }

            chartarea.AxisY.Maximum = (double)intMaxValue;
            chartarea.AxisY.Interval = (double)intMagnitude;
        }
    }
}
