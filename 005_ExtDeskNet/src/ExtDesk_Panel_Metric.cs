/*
 * Hosts a metrics panel that shows one row per reporting period and one column per configured
 * metric, as a grid, a chart, or both in a split view. The configuration lives in in-memory
 * tables: a header row, metric-column rows, period-group rows, and period rows expanded from those
 * groups. Prepare reads or builds that configuration, expands the groups into periods, builds one
 * base-table instance per period, reads them all in one group read, and copies each period's
 * values into one row of the metric info table that feeds both grid and chart. Refresh, the
 * configuration dialog and saved-configuration selection repeat parts of that same pipeline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;
using System.Windows.Forms.VisualStyles;

namespace ExtDeskNet
{
    /////////////////////////////////////////////////////////////////////////////////////////////////////
    // This class presents a base metric display (metrics data and analysis) panel.  
    /////////////////////////////////////////////////////////////////////////////////////////////////////

    public abstract class ExtDesk_Panel_Metric : ExtDesk_Panel_Form
    {
        /// <summary>
        /// Element names under which SerializeProperties writes and DeserializePropertiesBefore
        /// reads the panel's persisted layout and configuration choice. A value changed here no
        /// longer matches elements written earlier, so reads of older layouts get the fallback
        /// values passed to GetChildBool and GetChildInteger.
        /// </summary>
        private const string SerializationName_ShowChart = "_QD156954";
        private const string SerializationName_ShowGrid = "_QD156953";
        private const string SerializationName_ShowOverUnder = "_QD166208";
        private const string SerializationName_ShowSideBySide = "_QD166207";
        private const string SerializationName_SplitterDistanceLeft = "_QD166422";
        private const string SerializationName_SplitterDistanceTop = "_QD166423";
        private const string SerializationName_PullConfigurationFromLicense = "_QD166576";
        private const string SerializationName_MetricHeaderId = "_QD166517";
        public bool AllowExport { get; set; }
        /// <summary>
        /// Re-entry guard for the four view-switch click handlers. Each handler sets it while it
        /// rebuilds the layout and clears it in a finally block; while it is true, the other
        /// handlers return at once.
        /// </summary>
        public bool BypassGridChartClickProcessing { get; set; }
        /// <summary>
        /// Set once the configuration dialog has applied changes, and cleared by Save and Save As.
        /// OnFormClosing asks for confirmation only while this is true.
        /// </summary>
        public bool ConfigurationUpdated { get; set; }
        /// <summary>
        /// When false, PrepareGridColumnsFromSpec hides both date columns, whatever the header's
        /// ShowPeriodDateColumns flag says.
        /// </summary>
        public bool IncludePeriodDates { get; set; } = true;
        public bool PullConfigurationFromLicense { get; set; }                                 // if true, metric configuration (header, column, and period rows) will be pulled from the license, not a database proper

        /// <summary>
        /// Consulted only in Prepare, for the undefined special header id, where it makes Prepare
        /// build the configuration in code through LoadPeriodGroups and DefineMetrics.
        /// </summary>
        public bool ProgrammaticallyDefineMetrics { get; set; } 
        public bool ShowCloseButton { get; set; }  
        /// <summary>
        /// ShowGrid, ShowChart, ShowSideBySide and ShowOverUnder describe the current view. Each
        /// Display method sets exactly one of them to true, and Prepare throws if none is set when
        /// it picks the view to show.
        /// </summary>
        public bool ShowGrid { get; set; } = true;
        public bool ShowChart { get; set; }
        public bool ShowDataLabels { get; set; } = true;
        public bool ShowSideBySide { get; set; }
        public bool ShowOverUnder { get; set; }
        /// <summary>
        /// Header to open when the panel is not on a dashboard. A value of 0 asks for the table's
        /// default configuration, -1 is turned into 0 in Prepare, and any other value is read as
        /// given.
        /// </summary>
        public int RequestedMetricHeaderId { get; set; }
        /// <summary>
        /// Handed to the chart in CreateChart as the format for data labels.
        /// </summary>
        public string DataLabelFormat { get; set; } = "###,###";
        /// <summary>
        /// Splitter positions in pixels for the side-by-side and over-under views. A value of 0
        /// tells DisplaySideBySide or DisplayOverUnder to keep the container's own distance and
        /// store it here instead. The splitter-moved handlers keep these values current, and
        /// SerializeProperties persists them.
        /// </summary>
        public int SplitterDistanceLeft { get; set; } = 350;
        public int SplitterDistanceTop { get; set; } = 200;
        /// <summary>
        /// Initial widths of the four fixed leading grid columns. The end-date column gets 2 more
        /// pixels in PrepareGridColumnsFromSpec, so 67 becomes 69.
        /// </summary>
        public int Width_Incl { get; set; } = 30;
        public int Width_Period { get; set; } = 75;
        public int Width_StartDate { get; set; } = 67;
        public int Width_EndDate { get; set; } = 67;
        /// <summary>
        /// Snapshot of (period label, include flag) pairs taken by SaveIncludeSettings, so that a
        /// reload can put back the rows the user unchecked.
        /// </summary>
        public ExtCore_ArrayList IncludeSettings { get; set; }
        /// <summary>
        /// Descriptors of the metric columns of sqlmetricinfo, in metric-column row order.
        /// PrepareMetricInfoTable rebuilds the list, and CreateChartSeries pairs its entries by
        /// index with the chart's series menu items.
        /// </summary>
        public ExtCore_ArrayList MetricDescriptorList { get; set; }
        /// <summary>
        /// Optional (series name, checked) pairs. When the list is non-null, CreateChartSeries uses
        /// it instead of each descriptor's VisibleInChart flag. SaveMetricSelectionSettings fills
        /// it, and the configuration rebuild sets it back to null.
        /// </summary>
        public ExtCore_ArrayList MetricSelectionSettings { get; set; }
        /// <summary>
        /// One base-table instance per generated period, in sqlmetricperiod row order.
        /// LoadMetricInfo pairs period row i with entry i, so both must come from the same period
        /// rows.
        /// </summary>
        public ExtCore_ArrayList TableList { get; set; }
        public ExtDesk_Chart Chart { get; set; }
        public ExtDesk_ChartArea ChartArea { get; set; }
        /// <summary>
        /// Chart wrapper that owns the series menu, chart type and cross-tab handling. CreateChart
        /// replaces it, and the view methods host it in PanelMain or in the split container.
        /// </summary>
        public ExtDesk_Compact_Chart CompactChart { get; set; }
        public ExtDesk_Compact_MetricsConfig CompactMetricsConfig { get; set; }
        /// <summary>
        /// Grid bound to sqlmetricinfo. Prepare, the configuration rebuild and saved-configuration
        /// selection each replace it with a new instance.
        /// </summary>
        public ExtDesk_DataGridUnit DataGridUnit { get; set; }
        public ExtDesk_SplitContainer SplitContainer { get; set; }
        /// <summary>
        /// Id of the configuration currently shown. It is persisted for dashboards, and on a
        /// dashboard Prepare uses it instead of RequestedMetricHeaderId.
        /// </summary>
        public int MetricHeaderId { get; set; }
        public ExtCore_Delegate_GetDerivationAdditional Dummy { get; set; }
        /// <summary>
        /// DefineMetric hands out 1000, 2000, 3000 and so on. Nothing in this class resets the
        /// counter, but SaveConfig_CommonToSaveAndSaveAs_Part2 renumbers sequences by display order
        /// when saving.
        /// </summary>
        public int NextSequenceNumber { get; set; } = 1000;                                     // the next larger sequence number for a column
        /// <summary>
        /// Table the metrics are drawn from. Each period gets its own instance of it through
        /// GetInstance, and its identity value is the parameter for every per-period read.
        /// </summary>
        public ExtCore_SqlTable sqltableBase { get; set; }
        /// <summary>
        /// Created by PrepareControlButtons, and only when ShowCloseButton is set. The
        /// configuration and save handlers enable and disable it.
        /// </summary>
        public ExtDesk_Button ctlSave { get; set; }
        /// <summary>
        /// Working configuration tables: one header row, one metric-column row per grid metric
        /// column, the user-level period groups, the periods expanded from them, and the info table
        /// holding one data row per period. The selection and save dialogs are handed these same
        /// objects.
        /// </summary>
        public ExtCore_SqlTable_MetricHeader sqlmetricheader { get; set; }
        public ExtCore_SqlTable_MetricColumn sqlmetriccolumn { get; set; }
        public ExtCore_SqlTable_MetricInfo sqlmetricinfo { get; set; }
        public ExtCore_SqlTable_MetricPeriod sqlmetricperiod { get; set; }
        public ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup { get; set; }
        /// <summary>
        /// Tool strip controls created by PrepareToolStrip. The Display methods and SetEnableStatus
        /// keep their checked, visible and enabled state in step with the current view and
        /// configuration.
        /// </summary>
        public ExtDesk_ToolStripButton StripButton_Include { get; set; }
        public ExtDesk_ToolStripButton StripButton_Exclude { get; set; }
        public ExtDesk_ToolStripButton StripButton_Periods { get; set; }
        public ExtDesk_ToolStripButton StripButton_Export { get; set; }
        public ExtDesk_ToolStripButton StripButton_ShowGrid { get; set; }
        public ExtDesk_ToolStripButton StripButton_ShowChart { get; set; }
        public ExtDesk_ToolStripButton StripButton_SplitSideBySide { get; set; }
        public ExtDesk_ToolStripButton StripButton_SplitOverUnder { get; set; }
        public ExtDesk_ToolStripButton StripButton_Refresh { get; set; }
        public ExtDesk_ToolStripDropDownButton StripDropDownButton_Config { get; set; }
        public ExtDesk_ToolStripDropDownButton StripDropDownButton_Print { get; set; }
        public ExtDesk_ToolStripLabel StripLabel_Title { get; set; }
        public ExtDesk_ToolStripLabel StripLabel_TimeStamp { get; set; }
        public ExtDesk_ToolStripMenuItem StripMenuItem_Config { get; set; }
        public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigAssignDefault { get; set; }
        public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSave { get; set; }
        public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSaveAs { get; set; }
        public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSelectSaved { get; set; }
        public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSelectPredefined { get; set; }
        public ExtDesk_ToolStripSplitButton StripSplitButton_Series { get; set; }
        /// <summary>
        /// The four fixed leading grid columns (include, period, start date, end date).
        /// PrepareGridColumnsFromSpec creates them first, so they take the leading display
        /// positions and metric columns start at position 4.
        /// </summary>
        public DataGridViewColumn GridColumn_Include { get; set; }
        public DataGridViewColumn GridColumn_Period { get; set; }
        public DataGridViewColumn GridColumn_BaseDate { get; set; }
        public DataGridViewColumn GridColumn_LimitDate { get; set; }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // ExtDesk_Panel_Metric constructor (1 of 2).
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public ExtDesk_Panel_Metric(ExtCore_Context context, object objOwner)
            : base(context, objOwner)
        {
            // Marks the panel as a top-level form with a tool strip and sets its tree icon. All
            // data and control setup waits for Prepare.
            TopLevelPanelForm = true;
            ShowToolStrip = true;
            TreeNodeImage = ExtDesk_Icon.statistics16;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // ActionRefresh.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void ActionRefresh()
        {
            // Rebuilds the periods and data from the current configuration without touching the
            // metric columns. Where the period list is unchanged, the user's per-period include
            // choices are kept.
            ExtDesk_Compact_Progress formProgress = null;

            // The progress dialog is created only when ShowRefreshDialog is set, and the finally
            // block checks the same flag before closing it.
            if (ShowRefreshDialog)
            {
                formProgress = new ExtDesk_Compact_Progress(context, null);
                formProgress.LaunchAsModelessDialog();
                formProgress.SetText("Refreshing display...");
            }

            try
            {
                // Clearing first matters: GeneratePeriodDetail only appends period rows, so
                // without this step the periods would double on every refresh.
                sqlmetricperiod.SqlClear();
                GeneratePeriodDetail();
                // The per-period tables are rebuilt after the periods, because LoadMetricInfo
                // pairs period row i with TableList entry i.
                PrepareTableList();
                // Include flags are captured before the info rows are cleared, since
                // LoadMetricInfo_Period creates every new row with Include set to true.
                SaveIncludeSettings();
                sqlmetricinfo.SqlClear();
                LoadMetricInfo();
                // Puts back the unchecked rows, but only when the new period labels match the
                // saved ones one for one and in order.
                RestoreIncludeSettings();
                DataGridUnit.PrepareSummaryGrid_Refresh();
                // After a reload every row starts included, so the header checkbox is set to
                // checked to match.
                DataGridUnit.SetIncludeHeader(CheckBoxState.CheckedNormal);
                SetSeparators();
                // Series are re-added from the check marks of the series menu, not from
                // VisibleInChart, so the user's current chart choices survive the refresh.
                RefreshChartSeries();
                StripLabel_TimeStamp.Text = GetTimeStamp();
            }
            finally
            {
                if (ShowRefreshDialog)
                {
                    formProgress.formContainer.CloseInProgress = true;
                    formProgress.Close();
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // AfterConstructor.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public virtual void AfterConstructor()
        {
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // CreateChart.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void CreateChart(string strChartType)
        {
            // Any previous chart wrapper is disposed first, so the series menu and the chart are
            // rebuilt from scratch. A caller that passes CompactChart.ChartType has its argument
            // read before this disposal.
            if(CompactChart != null)
            {
                CompactChart.Dispose();
                CompactChart = null;
            }

            Chart = new ExtDesk_Chart(context);
            Chart.ShowDataLabels = ShowDataLabels;
            Chart.DataLabelFormat = DataLabelFormat;

            // An X interval of 1 gives every period row its own axis label, and the Y format
            // groups thousands with commas, so 1234567 shows as 1,234,567.
            ChartArea = new ExtDesk_ChartArea(context, "Metric Display");
            ChartArea.BackColor = Color.Transparent;        
            ChartArea.Area3DStyle.Enable3D = true;
            ChartArea.Area3DStyle.LightStyle = LightStyle.Realistic;
            ChartArea.AxisX.Interval = 1.0d;
            ChartArea.AxisY.LabelStyle.Format = "###,###,###";
            Chart.ChartAreas.Add(ChartArea);

            // The wrapper uses the tool strip's split button as its series menu and is hosted on
            // this panel without its own tool strip or control panel.
            CompactChart = new ExtDesk_Compact_Chart(context, this);
            CompactChart.HostedOnMetricPanel = true;
            CompactChart.ShowToolStrip = false;
            CompactChart.ctlSeries = StripSplitButton_Series;

            // The drop-down is cleared before CreateChartSeries adds items, because that method
            // expects the metric menu items to line up one for one with MetricDescriptorList and
            // throws when they do not.
            StripSplitButton_Series.DropDownItems.Clear();

            // An empty type, as stored in a header without a chart type, falls back to a column
            // chart.
            if(strChartType == "")
            {
                strChartType = "Column";
            }

            CompactChart.ChartType = strChartType;
            CompactChart.chart = Chart; 
            CompactChart.ShowControlPanel = false;
            CompactChart.sqltable = sqlmetricinfo;

            // The period label is the only row descriptor, so each series gets one point per info
            // row, labelled by period.
            CompactChart.arraylistRowDescriptors = new List<ExtCore_DescObj>();
            CompactChart.arraylistRowDescriptors.Add(sqlmetricinfo.PeriodLabel);
            CompactChart.Prepare();
            Chart.AddLegend("Legend");
            CreateChartSeries();

            // The Properties item goes after a separator that follows the metric items, so it is
            // not counted among the metric menu items.
            StripSplitButton_Series.AddSeparator();
            CompactChart.ctlProperties = StripSplitButton_Series.AddMenuItem("Properties...", CompactChart.OnClickProperties);
            // Enum.Parse throws for a string that is not a member name of SeriesChartType, so
            // stored chart types must use the enum's exact names, such as Column.
            Chart.SeriesChartType = (SeriesChartType)System.Enum.Parse(typeof(SeriesChartType), strChartType);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // CreateChartSeries.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void CreateChartSeries()
        {
            // Builds the chart's series menu and its series in two passes. The first pass adds one
            // menu item per metric and decides its check state; the second adds a plain or
            // cross-tab series for each metric that should show. Check state comes from each
            // descriptor's VisibleInChart when MetricSelectionSettings is null, and otherwise from
            // the saved setting whose name equals the metric's display label.
            ExtCore_DescObj descobjCol;
            List<ExtCore_DescObj> arraylistRowDescriptors;
            ExtDesk_ToolStripMenuItem stripmenuitemVisible;
            ExtDesk_ToolStripMenuItem[] stripmenuitems;
            ExtCore_Tuple tuple;

            int intSeries;
            int intSeriesCountVisible = 0;
            string strSeriesName;

            arraylistRowDescriptors = new List<ExtCore_DescObj>();
            arraylistRowDescriptors.Add(sqlmetricinfo.PeriodLabel);

            // First pass: creates the menu item for every metric and counts how many end up
            // checked.
            for (int intRow = 0; intRow < MetricDescriptorList.Count; intRow++)
            {
                descobjCol = (ExtCore_DescObj)MetricDescriptorList[intRow];

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - descobjCol.VisibleInChart = " + descobjCol.VisibleInChart);

                strSeriesName = descobjCol.GetDisplayLabelWithoutHyphens();

                // AddSeries on the wrapper creates only the menu item; the chart series itself is
                // added in the second pass.
                stripmenuitemVisible = CompactChart.AddSeries(strSeriesName, descobjCol);

                if (MetricSelectionSettings == null)
                {
                    if (descobjCol.VisibleInChart)
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - visible in chart");
                        stripmenuitemVisible.Checked = true;
                        intSeriesCountVisible++;
                    }
                }
                else
                {
                    // A matching tuple with Bool2 false leaves the item unchecked. The break keeps
                    // intSeries below Count, so the not-found case below does not fire.
                    for (intSeries = 0; intSeries < MetricSelectionSettings.Count; intSeries++)
                    {
                        tuple = (ExtCore_Tuple)MetricSelectionSettings[intSeries];

                        if (strSeriesName == tuple.String1)
                        {
                            if (tuple.Bool2 == false)
                            {
                                break;
                            }

                            stripmenuitemVisible.Checked = true;
                            intSeriesCountVisible++;
                            break;
                        }
                    }

                    // Reaching Count means no tuple had this series name, so a metric with no
                    // saved choice is shown by default. Example: settings hold A=true and B=false,
                    // and the metrics are A, B and C; A is checked, B is not, and C is checked.
                    if (intSeries == MetricSelectionSettings.Count)                     // (metric added since user selection was made)
                    {
                        stripmenuitemVisible.Checked = true;
                        intSeriesCountVisible++;
                    }
                }
            }

            // The menu items of the metric group come back in creation order, so index i matches
            // MetricDescriptorList[i].
            stripmenuitems = CompactChart.ctlSeries.GetDropDownMenuItems((int)ExtDesk_Group.MetricItems);

            // When no metric ended up checked but at least one exists, the first one is switched
            // on so the chart is not empty. Its descriptor's VisibleInChart is set as well, so
            // later saves record it as visible.
            if (intSeriesCountVisible == 0 && MetricDescriptorList.Count != 0)
            {
                descobjCol = (ExtCore_DescObj)MetricDescriptorList[0];
                stripmenuitemVisible = stripmenuitems[0];
                stripmenuitemVisible.Checked = true;
                descobjCol.VisibleInChart = true;
            }

            // A count mismatch means the menu and the descriptor list are out of step. The
            // index-based pairing below would then attach series to the wrong items, so it throws
            // instead.
            if (stripmenuitems.Length != MetricDescriptorList.Count)
            {
                throw new ExtCore_Exception();
            }

            // Second pass: walks the same index order and creates the series for each metric
            // chosen to show.
            for (int intRow = 0; intRow < MetricDescriptorList.Count; intRow++)
            {
                descobjCol = (ExtCore_DescObj)MetricDescriptorList[intRow];
                strSeriesName = descobjCol.GetDisplayLabelWithoutHyphens();
                stripmenuitemVisible = stripmenuitems[intRow];

                if (MetricSelectionSettings == null)
                {
                    if (stripmenuitemVisible.Checked)
                    {
                        // When the chart supports a cross-tab layout, the wrapper adds the series
                        // itself. Otherwise the new series is kept in the item's Tag2, where the
                        // configuration callback and RefreshChartSeries find it later.
                        if (CompactChart.IsCrossTabPossible())
                        {
                            CompactChart.AddCrossTabSeries(stripmenuitemVisible);
                        }
                        else
                        {
                            stripmenuitemVisible.Tag2 = Chart.AddSeries(strSeriesName, sqlmetricinfo, arraylistRowDescriptors, descobjCol);
                        }
                    }
                }
                else
                {
                    // Same matching rules as the first pass: a tuple with Bool2 false skips the
                    // metric, a true one adds its series, and a metric with no tuple is added.
                    for (intSeries = 0; intSeries < MetricSelectionSettings.Count; intSeries++)
                    {
                        tuple = (ExtCore_Tuple)MetricSelectionSettings[intSeries];

                        if (strSeriesName == tuple.String1)
                        {
                            if (tuple.Bool2 == false)
                            {
                                break;
                            }

                            if (CompactChart.IsCrossTabPossible())
                            {
                                CompactChart.AddCrossTabSeries(stripmenuitemVisible);
                                break;
                            }

                            stripmenuitemVisible.Tag2 = Chart.AddSeries(strSeriesName, sqlmetricinfo, arraylistRowDescriptors, descobjCol);
                            break;
                        }
                    }

                    if (intSeries == MetricSelectionSettings.Count)                     // (metric added since user selection was made)
                    {
                        if (CompactChart.IsCrossTabPossible())
                        {
                            CompactChart.AddCrossTabSeries(stripmenuitemVisible);
                        }
                        else
                        {
                            stripmenuitemVisible.Tag2 = Chart.AddSeries(strSeriesName, sqlmetricinfo, arraylistRowDescriptors, descobjCol);
                        }
                    }
                }
            }

            // The Y axis is rescaled only after all series exist, so the scale covers every
            // visible metric.
            CompactChart.SetYAxisScale();
        }

        /// <summary>
        /// Short form for metrics defined in code: width 80, no snapshot or license-length
        /// selection, no separator, visible in the grid and hidden from the chart.
        /// </summary>
        public void DefineMetric(ExtCore_DescDecimal descdecimal, string strHeading)
        {
            DefineMetric(descdecimal, strHeading, 80, 0, 0, false, true, false);
        }

        /// <summary>
        /// Appends one metric-column row built from a decimal descriptor and the given display
        /// settings. Each call takes NextSequenceNumber and then advances it by 1000, so the first
        /// three metrics get 1000, 2000 and 3000. Callers are DefineMetrics overrides and the
        /// configuration rebuild in OnClick_Config_Callback.
        /// </summary>
        public void DefineMetric(ExtCore_DescDecimal descdecimal, string strHeading, int intWidth, int intSnapshot,
                int intLicenseLengthSelection, bool flgSeparatorNeeded, bool flgVisible, bool flgVisibleInChart)
        {
            sqlmetriccolumn.SqlInitialize();

            // Every row made here is a primary column. The id pair of column id and additional
            // instance id is what PrepareMetricInfoTable later uses to find the base-table
            // descriptor.
            sqlmetriccolumn.MetricType.Data = (int)ExtCore_Enum_MetricsColType.Column_Primary;
            sqlmetriccolumn.ColumnId.Data = descdecimal.ColumnId;
            sqlmetriccolumn.AdditionalInstanceId.Data = descdecimal.AdditionalInstanceId;
            sqlmetriccolumn.FormatString.Text = "";
            sqlmetriccolumn.Heading.Text = strHeading;
            sqlmetriccolumn.Sequence.Data = NextSequenceNumber;
            sqlmetriccolumn.IsSummable.Data = descdecimal.IsSummable;
            NextSequenceNumber += 1000;
            sqlmetriccolumn.Width.Data = intWidth;
            sqlmetriccolumn.SeparatorNeeded.Data = flgSeparatorNeeded;
            sqlmetriccolumn.Visible.Data = flgVisible;
            sqlmetriccolumn.VisibleInChart.Data = flgVisibleInChart;

            // Where text and derivation are copied only when present; otherwise those fields keep
            // whatever SqlInitialize left in them.
            if (descdecimal.Where != null)
            {
                sqlmetriccolumn.WhereSQL.Text = descdecimal.Where;
            }

            sqlmetriccolumn.WhereCommitteeId.Data = descdecimal.WhereCommitteeID;
            sqlmetriccolumn.WhereElectionId.Data = descdecimal.WhereElectionID;
            sqlmetriccolumn.WhereEmailCampaignId.Data = descdecimal.WhereEmailCampaignID;
            sqlmetriccolumn.WhereEventId.Data = descdecimal.WhereEventID;

            // A snapshot selection applies only to descriptors marked SnapshotInTime; for any
            // other descriptor intSnapshot is ignored.
            if (descdecimal.SnapshotInTime)
            {
                sqlmetriccolumn.WhereSnapshot.Data = intSnapshot;
            }

            sqlmetriccolumn.WhereLicenseLengthSelection.Data = intLicenseLengthSelection;

            if (descdecimal.Derivation != null)
            {
                sqlmetriccolumn.Derivation.Text = descdecimal.Derivation;
            }

            // The row is appended to the metric-column table; nothing is written to a database
            // until SaveConfig or Save As.
            sqlmetriccolumn.CreateDataRow();
        }

        /// <summary>
        /// Short form for integer metrics: width 60, no snapshot or license-length selection, no
        /// separator, visible in the grid and hidden from the chart.
        /// </summary>
        public void DefineMetric(ExtCore_DescInteger descinteger, string strHeading)
        {
            DefineMetric(descinteger, strHeading, 60, 0, 0, false, true, false);
        }

        /// <summary>
        /// Integer counterpart of the decimal overload. Both bodies assign the same fields in the
        /// same order and share NextSequenceNumber, so integer and decimal metrics interleave in
        /// one sequence.
        /// </summary>
        public void DefineMetric(ExtCore_DescInteger descinteger, string strHeading, int intWidth, int intSnapshot,
                int intLicenseLengthSelection, bool flgSeparatorNeeded, bool flgVisible, bool flgVisibleInChart)
        {
            sqlmetriccolumn.SqlInitialize();

            sqlmetriccolumn.MetricType.Data = (int)ExtCore_Enum_MetricsColType.Column_Primary;
            sqlmetriccolumn.ColumnId.Data = descinteger.ColumnId;
            sqlmetriccolumn.AdditionalInstanceId.Data = descinteger.AdditionalInstanceId;
            sqlmetriccolumn.FormatString.Text = "";
            sqlmetriccolumn.Heading.Text = strHeading;
            sqlmetriccolumn.Sequence.Data = NextSequenceNumber;
            sqlmetriccolumn.IsSummable.Data = descinteger.IsSummable;
            NextSequenceNumber += 1000;
            sqlmetriccolumn.Width.Data = intWidth;
            sqlmetriccolumn.SeparatorNeeded.Data = flgSeparatorNeeded;
            sqlmetriccolumn.Visible.Data = flgVisible;
            sqlmetriccolumn.VisibleInChart.Data = flgVisibleInChart;

            if (descinteger.Where != null)
            {
                sqlmetriccolumn.WhereSQL.Text = descinteger.Where;
            }

            sqlmetriccolumn.WhereCommitteeId.Data = descinteger.WhereCommitteeID;
            sqlmetriccolumn.WhereElectionId.Data = descinteger.WhereElectionID;
            sqlmetriccolumn.WhereEmailCampaignId.Data = descinteger.WhereEmailCampaignID;
            sqlmetriccolumn.WhereEventId.Data = descinteger.WhereEventID;

            if (descinteger.SnapshotInTime)
            {
                sqlmetriccolumn.WhereSnapshot.Data = intSnapshot;
            }

            sqlmetriccolumn.WhereLicenseLengthSelection.Data = intLicenseLengthSelection;

            if (descinteger.Derivation != null)
            {
                sqlmetriccolumn.Derivation.Text = descinteger.Derivation;
            }

            sqlmetriccolumn.CreateDataRow();
        }

        //////////////////////////////////////////////////////////////////////////////////////////////////
        // These routines are used to programmatically defining how the metrics are displayed.
        //////////////////////////////////////////////////////////////////////////////////////////////////

        public virtual void DefineMetrics()
        {
        }

        /// <summary>
        /// Flags the metric-column row most recently defined and writes it back with SetData. Call
        /// it right after the DefineMetric whose column should carry the divider.
        /// </summary>
        public void
        DefineMetricSeparator()
        {
            sqlmetriccolumn.SeparatorNeeded.Data = true;
            sqlmetriccolumn.SetData();
        }

        /// <summary>
        /// Appends one period row with explicit dates. Year, month and quarter are stored beside
        /// the dates so the info rows can carry them, and 0 means not applicable: a month row
        /// passes quarter 0, and a quarter row passes month 0.
        /// </summary>
        public void DefinePeriodDetail(string strPeriodLabel, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            sqlmetricperiod.SqlInitialize();
            sqlmetricperiod.DateBase.Data = dateBase;
            sqlmetricperiod.DateLimit.Data = dateLimit;
            sqlmetricperiod.PeriodLabel.Text = strPeriodLabel;
            sqlmetricperiod.Year.Data = intYear;
            sqlmetricperiod.Month.Data = intMonth;
            sqlmetricperiod.Quarter.Data = intQuarter;
            sqlmetricperiod.CreateDataRow();
        }

        /// <summary>
        /// Appends a period row whose dates come from a date selection, resolved each time the
        /// periods are generated. The selection id is stored with the row, and PrepareTableList
        /// hands it to PrepareTableList_Period. Year, month and quarter are not set here.
        /// </summary>
        public void DefinePeriodDetail(string strPeriodLabel, int intDateSelectionId)
        {
            ExtCore_DateRange daterange = ExtCore_DateRange.GetRangeFromSelection(context, intDateSelectionId);

            sqlmetricperiod.SqlInitialize();
            sqlmetricperiod.DateSelectionId.Data = intDateSelectionId;
            sqlmetricperiod.DateBase.Data = daterange.Start;
            sqlmetricperiod.DateLimit.Data = daterange.End;
            sqlmetricperiod.PeriodLabel.Text = strPeriodLabel;
            sqlmetricperiod.CreateDataRow();
        }

        /// <summary>
        /// Each DefinePeriodGroup_ method appends one period-group row with a fresh id taken from
        /// NextMetricPeriodGroupId, Include set, and sequence 0. Group kinds such as this one store
        /// a year range and a direction that GeneratePeriodDetail expands later; this kind expands
        /// month first, giving each month across all years in the range.
        /// </summary>
        public void DefinePeriodGroup_Months_Years(int intYearBase, int intYearLimit, bool flgDescending)
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Group;
            sqlmetricperiodgroup.GroupType.Data = (int)ExtCore_Enum_Metric_GroupType.Months_Years;
            sqlmetricperiodgroup.YearBase.Data = intYearBase;
            sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
            sqlmetricperiodgroup.Descending.Data = flgDescending;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Quarter-first group: expands to quarter 1 of every year in the range, then quarter 2,
        /// and so on, or the reverse when descending.
        /// </summary>
        public void DefinePeriodGroup_Quarters_Years(int intYearBase, int intYearLimit, bool flgDescending)
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Group;
            sqlmetricperiodgroup.GroupType.Data = (int)ExtCore_Enum_Metric_GroupType.Quarters_Years;
            sqlmetricperiodgroup.YearBase.Data = intYearBase;
            sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
            sqlmetricperiodgroup.Descending.Data = flgDescending;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Year group: expands to one period per year in the range, preceded by a single separator.
        /// </summary>
        public void DefinePeriodGroup_Years(int intYearBase, int intYearLimit, bool flgDescending)
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Group;
            sqlmetricperiodgroup.GroupType.Data = (int)ExtCore_Enum_Metric_GroupType.Years;
            sqlmetricperiodgroup.YearBase.Data = intYearBase;
            sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
            sqlmetricperiodgroup.Descending.Data = flgDescending;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Year-first group: each year's twelve months in turn, with a separator before each year.
        /// </summary>
        public void DefinePeriodGroup_Years_Months(int intYearBase, int intYearLimit, bool flgDescending)
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Group;
            sqlmetricperiodgroup.GroupType.Data = (int)ExtCore_Enum_Metric_GroupType.Years_Months;
            sqlmetricperiodgroup.YearBase.Data = intYearBase;
            sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
            sqlmetricperiodgroup.Descending.Data = flgDescending;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Year-first quarter group: each year's four quarters in turn, with a separator before
        /// each year.
        /// </summary>
        public void DefinePeriodGroup_Years_Quarters(int intYearBase, int intYearLimit, bool flgDescending)
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Group;
            sqlmetricperiodgroup.GroupType.Data = (int)ExtCore_Enum_Metric_GroupType.Years_Quarters;
            sqlmetricperiodgroup.YearBase.Data = intYearBase;
            sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
            sqlmetricperiodgroup.Descending.Data = flgDescending;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Single kinds store no year range; the SingleType date-filter value is passed on by
        /// GeneratePeriodDetail as the date selection id of one period.
        /// </summary>
        public void DefinePeriodGroup_YTDLastYear()
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Single;
            sqlmetricperiodgroup.SingleType.Data = (int)ExtCore_Enum_DateFilter.YTDLastYear;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Group of year-to-date periods, one per year in the range, each ending on today's month
        /// and day moved into that year.
        /// </summary>
        public void DefinePeriodGroup_YTDs(int intYearBase, int intYearLimit, bool flgDescending)
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Group;
            sqlmetricperiodgroup.GroupType.Data = (int)ExtCore_Enum_Metric_GroupType.YTDs;
            sqlmetricperiodgroup.YearBase.Data = intYearBase;
            sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
            sqlmetricperiodgroup.Descending.Data = flgDescending;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Single year-to-date period for the current year, resolved through the date selection
        /// lookup.
        /// </summary>
        public void DefinePeriodGroup_YTDThisYear()
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Single;
            sqlmetricperiodgroup.SingleType.Data = (int)ExtCore_Enum_DateFilter.YTD;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /// <summary>
        /// Single year-to-date period two years back, resolved through the date selection lookup.
        /// </summary>
        public void DefinePeriodGroup_YTDTwoYearsAgo()
        {
            sqlmetricperiodgroup.SqlInitialize();
            sqlmetricperiodgroup.Include.Data = true;
            sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
            sqlmetricperiodgroup.NextMetricPeriodGroupId++;
            sqlmetricperiodgroup.Type.Data = (int)ExtCore_Enum_PeriodSpecType.Single;
            sqlmetricperiodgroup.SingleType.Data = (int)ExtCore_Enum_DateFilter.YTDTwoYearsAgo;
            sqlmetricperiodgroup.Sequence.Data = 0;
            sqlmetricperiodgroup.CreateDataRow();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DefinePeriodSeparator.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DefinePeriodSeparator()
        {
            // Marks the most recent period row, which is the last one of the previous block, as
            // followed by a divider; the generators call this before each new block. When there is
            // no current row, nothing is marked.
            if (sqlmetricperiod.drow == null)
            {
                return;
            }

            sqlmetricperiod.RowSeparator.Data = true;
            sqlmetricperiod.SetData();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DeserializeProperties.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
        {
            // The chart's own settings are handed to the chart wrapper, so CompactChart must
            // already exist; panel-level values were read earlier in DeserializePropertiesBefore.
            CompactChart.DeserializeProperties(panelContainer, xmlelementProperties);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DeserializePropertiesBefore.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void DeserializePropertiesBefore(ExtCore_XmlElement xmlelementProperties)
        {
            // Reads the view, splitter, license and header settings before Prepare runs. Fallbacks
            // are chart true, grid true, over-under false and side-by-side true, while the
            // splitter distances and header id keep their current values. If Prepare later reads a
            // header row, the header's view flags replace the four view values read here.
            ShowChart = xmlelementProperties.GetChildBool(SerializationName_ShowChart, true);
            ShowGrid = xmlelementProperties.GetChildBool(SerializationName_ShowGrid, true);
            ShowOverUnder = xmlelementProperties.GetChildBool(SerializationName_ShowOverUnder, false);
            ShowSideBySide = xmlelementProperties.GetChildBool(SerializationName_ShowSideBySide, true);
            SplitterDistanceLeft = xmlelementProperties.GetChildInteger(SerializationName_SplitterDistanceLeft, SplitterDistanceLeft);
            SplitterDistanceTop = xmlelementProperties.GetChildInteger(SerializationName_SplitterDistanceTop, SplitterDistanceTop);
            PullConfigurationFromLicense = xmlelementProperties.GetChildBool(SerializationName_PullConfigurationFromLicense, false);
            MetricHeaderId = xmlelementProperties.GetChildInteger(SerializationName_MetricHeaderId, MetricHeaderId);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisplayChart.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisplayChart()
        {
            // Puts only the chart wrapper in PanelMain and tears down any split container. It then
            // syncs the four toolbar checks and the four view flags so that only the chart ones
            // are set.
            CompactChart.Dock = DockStyle.Fill;

            PanelMain.Controls.Clear();

            if (SplitContainer != null)
            {
                DisposeSplitContainer();
            }

            PanelMain.Controls.Add(CompactChart);
            StripButton_ShowChart.Checked = true;
            StripButton_SplitSideBySide.Checked = false;
            StripButton_SplitOverUnder.Checked = false;
            StripButton_ShowGrid.Checked = false;
            ShowChart = true;
            ShowSideBySide = false;
            ShowOverUnder = false;
            ShowGrid = false;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisplayGrid.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisplayGrid()
        {
            // Puts only the grid in PanelMain and tears down any split container. It then syncs
            // the toolbar checks and view flags, and re-applies row separators to the re-hosted
            // grid.
            DataGridUnit.Dock = DockStyle.Fill;

            PanelMain.Controls.Clear();

            if (SplitContainer != null)
            {
                DisposeSplitContainer();
            }

            PanelMain.Controls.Add(DataGridUnit);
            
            StripButton_ShowGrid.Checked = true;
            StripButton_SplitSideBySide.Checked = false;
            StripButton_SplitOverUnder.Checked = false;
            StripButton_ShowChart.Checked = false;
            ShowGrid = true;
            ShowSideBySide = false;
            ShowOverUnder = false;
            ShowChart = false;
            SetSeparators();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisplayOverUnder.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisplayOverUnder()
        {
            // Builds a fresh horizontal split container with the grid above and the chart below.
            // FixedPanel.Panel1 keeps the grid's height fixed while the panel is resized, and each
            // half keeps at least 100 pixels.
            DataGridUnit.Dock = DockStyle.Fill;
            CompactChart.Dock = DockStyle.Fill;

            PanelMain.Controls.Clear();

            if (SplitContainer != null)
            {
                DisposeSplitContainer();
            }

            SplitContainer = new ExtDesk_SplitContainer(context);
            SplitContainer.Orientation = Orientation.Horizontal;
            SplitContainer.SplitterWidth = 4;
            SplitContainer.Panel1MinSize = 100;
            SplitContainer.Panel2MinSize = 100;
            SplitContainer.FixedPanel = FixedPanel.Panel1;

            SplitContainer.Dock = DockStyle.Fill;

            PanelMain.Controls.Add(SplitContainer);
            SplitContainer.Panel1.Controls.Add(DataGridUnit);
            SplitContainer.Panel2.Controls.Add(CompactChart);

            StripButton_ShowGrid.Checked = false;
            StripButton_SplitSideBySide.Checked = false;
            StripButton_SplitOverUnder.Checked = true;
            StripButton_ShowChart.Checked = false;
            // Only one of the two split buttons is visible at a time. The visible one matches the
            // current orientation, and clicking it switches to the other.
            StripButton_SplitOverUnder.Visible = true;
            StripButton_SplitSideBySide.Visible = false;
            ShowGrid = false;
            ShowSideBySide = false;
            ShowOverUnder = true;
            ShowChart = false;

            // A stored distance of 0 adopts the container's default distance and remembers it; any
            // other value is applied to the splitter.
            if(SplitterDistanceTop == 0)
            {
                SplitterDistanceTop = SplitContainer.SplitterDistance;
            }
            else
            {
                SplitContainer.SplitterDistance = SplitterDistanceTop;
            }

            SetSeparators();
            // From here on, user drags of the splitter update SplitterDistanceTop through
            // OnSplitterMoved_OverUnder.
            SplitContainer.RegisterSplitterMoved(OnSplitterMoved_OverUnder);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisplayOverUnder_Refresh.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisplayOverUnder_Refresh()
        {
            // Re-hosts the grid and chart controls in the existing split container without
            // rebuilding it, so the orientation and splitter position stay as they are. The
            // configuration rebuild uses this after it replaces both controls.
            DataGridUnit.Dock = DockStyle.Fill;
            CompactChart.Dock = DockStyle.Fill;

            SplitContainer.Panel1.Controls.Clear();
            SplitContainer.Panel2.Controls.Clear();

            SplitContainer.Panel1.Controls.Add(DataGridUnit);
            SplitContainer.Panel2.Controls.Add(CompactChart);

            SetSeparators();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisplaySideBySide.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisplaySideBySide()
        {
            // Builds a fresh vertical split container with the grid on the left and the chart on
            // the right. FixedPanel.Panel1 keeps the grid's width fixed while the panel is
            // resized, and each half keeps at least 100 pixels.
            DataGridUnit.Dock = DockStyle.Fill;
            CompactChart.Dock = DockStyle.Fill;

            PanelMain.Controls.Clear();

            if (SplitContainer != null)
            {
                DisposeSplitContainer();
            }

            SplitContainer = new ExtDesk_SplitContainer(context);
            SplitContainer.Orientation = Orientation.Vertical;
            SplitContainer.SplitterWidth = 4;
            SplitContainer.Panel1MinSize = 100;
            SplitContainer.Panel2MinSize = 100;
            SplitContainer.FixedPanel = FixedPanel.Panel1;

            SplitContainer.Dock = DockStyle.Fill;

            PanelMain.Controls.Add(SplitContainer);
            SplitContainer.Panel1.Controls.Add(DataGridUnit);
            SplitContainer.Panel2.Controls.Add(CompactChart);

            StripButton_ShowGrid.Checked = false;
            StripButton_SplitSideBySide.Checked = true;
            StripButton_SplitOverUnder.Checked = false;
            StripButton_ShowChart.Checked = false;
            // The side-by-side button becomes the visible split button, and a later click on it
            // switches to over-under.
            StripButton_SplitSideBySide.Visible = true;
            StripButton_SplitOverUnder.Visible = false;
            ShowGrid = false;
            ShowSideBySide = true;
            ShowOverUnder = false;
            ShowChart = false;

            // A stored distance of 0 adopts the container's default distance and remembers it; any
            // other value is applied to the splitter.
            if (SplitterDistanceLeft == 0)
            {
                SplitterDistanceLeft = SplitContainer.SplitterDistance;
            }
            else
            {
                SplitContainer.SplitterDistance = SplitterDistanceLeft;
            }

            SetSeparators();
            // From here on, user drags of the splitter update SplitterDistanceLeft through
            // OnSplitterMoved_SideBySide.
            SplitContainer.RegisterSplitterMoved(OnSplitterMoved_SideBySide);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisplaySideBySide_Refresh.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisplaySideBySide_Refresh()
        {
            // Side-by-side counterpart of DisplayOverUnder_Refresh: it swaps new grid and chart
            // controls into the existing panels and keeps the splitter where it is.
            DataGridUnit.Dock = DockStyle.Fill;
            CompactChart.Dock = DockStyle.Fill;

            SplitContainer.Panel1.Controls.Clear();
            SplitContainer.Panel2.Controls.Clear();

            SplitContainer.Panel1.Controls.Add(DataGridUnit);
            SplitContainer.Panel2.Controls.Add(CompactChart);

            SetSeparators();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Dispose.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        protected override void Dispose(bool disposing)
        {
            // Disposes the view control that is not hosted: the chart in grid-only view and the
            // grid in chart-only view. In the split views both controls sit in the split
            // container, and this method disposes neither of them directly.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (ShowGrid)
                {
                    if (CompactChart != null)
                    {
                        CompactChart.Dispose();
                        CompactChart = null;
                    }
                }
                else if (ShowChart)
                {
                    if (DataGridUnit != null)
                    {
                        DataGridUnit.Dispose();
                        DataGridUnit = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Find_ByDisplayIndex.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public DataGridViewColumn Find_ByDisplayIndex(int intDisplayIndex)
        {
            // Linear scan for the grid column at a given display position. It returns null when no
            // column has that index, and callers use that null as the end of the metric columns.
            DataGridViewColumn grdvwcol;

            for (int intCol = 0; intCol < DataGridUnit.datagridview.Columns.Count; intCol++)
            {
                grdvwcol = DataGridUnit.datagridview.Columns[intCol];

                if (grdvwcol.DisplayIndex == intDisplayIndex)
                {
                    return grdvwcol;
                }
            }

            return null;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // DisposeSplitContainer.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void DisposeSplitContainer()
        {
            // The grid and chart are removed from the panels before the container is disposed.
            // Disposing a WinForms container also disposes its child controls, so without this
            // step the controls could not be hosted again.
            SplitContainer.Panel1.Controls.Clear();
            SplitContainer.Panel2.Controls.Clear();
            SplitContainer.Dispose();
            SplitContainer = null;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail()
        {
            // Expands every period-group row, in table order, into period rows appended to
            // sqlmetricperiod; callers clear sqlmetricperiod first. GetData loads the group row
            // into the working fields that the GeneratePeriodDetail_ helpers read, so each helper
            // sees the group it is expanding.
            for (int intRow = 0; intRow < sqlmetricperiodgroup.dtable.Rows.Count; intRow++)
            {
                sqlmetricperiodgroup.GetData(intRow);

                switch ((ExtCore_Enum_PeriodSpecType)sqlmetricperiodgroup.Type.Data)
                {
                    case ExtCore_Enum_PeriodSpecType.Single:

                        // A custom single period carries its own dates. Any other single kind
                        // passes its filter value as a date selection id, so the date-range lookup
                        // computes the dates.
                        if (sqlmetricperiodgroup.SingleType.Data == (int)ExtCore_Enum_DateFilter.Custom)
                        {
                            DefinePeriodDetail(sqlmetricperiodgroup.Description.Text, sqlmetricperiodgroup.DateBase.Data, sqlmetricperiodgroup.DateLimit.Data, 0, 0, 0);
                        }
                        else
                        {
                            DefinePeriodDetail(sqlmetricperiodgroup.Description.Text, sqlmetricperiodgroup.SingleType.Data);
                        }
                        break;

                    case ExtCore_Enum_PeriodSpecType.Group:

                        switch ((ExtCore_Enum_Metric_GroupType)sqlmetricperiodgroup.GroupType.Data)
                        {
                            case ExtCore_Enum_Metric_GroupType.Years:

                                GeneratePeriodDetail_Years();
                                break;

                            case ExtCore_Enum_Metric_GroupType.Years_Months:

                                GeneratePeriodDetail_Years_Months();
                                break;

                            case ExtCore_Enum_Metric_GroupType.Years_Quarters:

                                GeneratePeriodDetail_Years_Quarters();
                                break;

                            case ExtCore_Enum_Metric_GroupType.Quarters_Years:

                                GeneratePeriodDetail_Quarters_Years();
                                break;

                            case ExtCore_Enum_Metric_GroupType.Months_Years:

                                GeneratePeriodDetail_Months_Years();
                                break;

                            case ExtCore_Enum_Metric_GroupType.YTDs:

                                GeneratePeriodDetail_YTDs();
                                break;

                            // An unknown group type throws rather than silently dropping a block
                            // of periods.
                            default:

                                throw new ExtCore_Exception();
                        }
                        break;

                    // An unknown spec type throws as well, so every group row must be either
                    // single or group.
                    default:

                        throw new ExtCore_Exception();
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_FiscalMonth.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_FiscalMonth(int intYearFiscal, int intMonthFiscal)
        {
            // Maps a fiscal month to its calendar year and month and then emits an ordinary
            // calendar month row, so the label and the stored year and month are the calendar
            // ones.
            int intYearCalendar;
            int intMonthCalendar;

            ExtCore_Fiscal.GetCalendarMonthFromFiscalMonth(context, intYearFiscal, intMonthFiscal, out intYearCalendar, out intMonthCalendar);
            GeneratePeriodDetail_Month(intYearCalendar, intMonthCalendar);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_FiscalQuarter.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_FiscalQuarter(int intYearFiscal, int intQuarterFiscal)
        {
            // Builds a three-month period starting at the calendar month where the fiscal quarter
            // begins. Example: if the quarter begins in calendar October, the start is October 1,
            // AddMonths(2) lands in December, and the end becomes December 31. The label and the
            // stored year and quarter are the fiscal values.
            int intYearCalendar;
            int intMonthCalendar;
            DateTime datetimeStart;
            DateTime datetimeEnd;

            // The quarter must be 1 to 4; anything else throws before any date is built.
            if (intQuarterFiscal < 1 || intQuarterFiscal > 4)
            {
                throw new ExtCore_Exception();
            }

            string strLabel = ExtCore_DateTime.GetQuarterAbbreviation(context, intQuarterFiscal);
            strLabel += " " + intYearFiscal.ToString();
            ExtCore_Fiscal.GetCalendarMonthFromFiscalQuarter(context, intYearFiscal, intQuarterFiscal, out intYearCalendar, out intMonthCalendar);
            datetimeStart = new DateTime(intYearCalendar, intMonthCalendar, 1);
            datetimeEnd = datetimeStart.AddMonths(2);
            // Rebuilding the end date with DaysInMonth moves it to the last day of the third
            // month; a February end in a leap year becomes the 29th.
            datetimeEnd = new DateTime(datetimeEnd.Year, datetimeEnd.Month, DateTime.DaysInMonth(datetimeEnd.Year, datetimeEnd.Month));
            DefinePeriodDetail(strLabel, datetimeStart, datetimeEnd, intYearFiscal, 0, intQuarterFiscal);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Month.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Month(int intYear, int intMonth)
        {
            // Covers the first through the last day of the month. DaysInMonth handles leap years,
            // so February ends on the 28th or the 29th as fits the year.
            string strLabel;
            DateTime datetimeStart;
            DateTime datetimeEnd;

            strLabel = ExtCore_DateTime.GetMonthAbbreviation(context, intMonth) + " " + intYear.ToString();
            datetimeStart = new DateTime(intYear, intMonth, 1);
            datetimeEnd = new DateTime(intYear, intMonth, DateTime.DaysInMonth(intYear, intMonth));
            DefinePeriodDetail(strLabel, datetimeStart, datetimeEnd, intYear, intMonth, 0);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Months_Years.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Months_Years()
        {
            // Orders periods month first: for each month, a separator, then that month in every
            // year of the range. Ascending over two years yields January of year one, January of
            // year two, February of year one, and so on; descending runs December down to January
            // with the latest year first.
            int intYearBase, intYearLimit;
            (intYearBase, intYearLimit) = sqlmetricperiodgroup.GetYearRange();

            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intMonth = 12; intMonth >= 1; intMonth--)
                {
                    DefinePeriodSeparator();

                    for (int intYear = intYearLimit; intYear >= intYearBase; intYear--)
                    {
                        // Fiscal groups go through the fiscal-to-calendar month mapping; calendar
                        // groups use the month as is.
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalMonth(intYear, intMonth);
                        }
                        else
                        {
                            GeneratePeriodDetail_Month(intYear, intMonth);
                        }
                    }
                }
            }
            else
            {
                for (int intMonth = 1; intMonth <= 12; intMonth++)
                {
                    DefinePeriodSeparator();

                    for (int intYear = intYearBase; intYear <= intYearLimit; intYear++)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalMonth(intYear, intMonth);
                        }
                        else
                        {
                            GeneratePeriodDetail_Month(intYear, intMonth);
                        }
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Quarter.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Quarter(int intYear, int intQuarter)
        {
            // Quarter q starts at month 3q-2 and ends at month 3q: quarter 3 gives months 7 to 9,
            // so the period runs July 1 to September 30.
            string strLabel;
            DateTime datetimeStart;
            DateTime datetimeEnd;
            int intMonth1;
            int intMonth3;

            // The range check keeps the month arithmetic within 1 to 12.
            if (intQuarter < 1 || intQuarter > 4)
            {
                throw new ExtCore_Exception();
            }

            strLabel = ExtCore_DateTime.GetQuarterAbbreviation(context, intQuarter);
            strLabel += " " + intYear.ToString();
            intMonth1 = ((intQuarter * 3) - 2);
            intMonth3 = intMonth1 + 2;
            datetimeStart = new DateTime(intYear, intMonth1, 1);
            datetimeEnd = new DateTime(intYear, intMonth3, DateTime.DaysInMonth(intYear, intMonth3));
            DefinePeriodDetail(strLabel, datetimeStart, datetimeEnd, intYear, 0, intQuarter);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Quarters.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Quarters(int intYear)
        {
            // Emits the four quarters of one year in the group's direction, fiscal or calendar,
            // with no separator.
            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intQuarter = 4; intQuarter >= 1; intQuarter--)
                {
                    if (sqlmetricperiodgroup.FiscalYear.Data)
                    {
                        GeneratePeriodDetail_FiscalQuarter(intYear, intQuarter);
                    }
                    else
                    {
                        GeneratePeriodDetail_Quarter(intYear, intQuarter);
                    }
                }
            }
            else
            {
                for (int intQuarter = 1; intQuarter <= 4; intQuarter++)
                {
                    if (sqlmetricperiodgroup.FiscalYear.Data)
                    {
                        GeneratePeriodDetail_FiscalQuarter(intYear, intQuarter);
                    }
                    else
                    {
                        GeneratePeriodDetail_Quarter(intYear, intQuarter);
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Quarters_Years.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Quarters_Years()
        {
            // Orders periods quarter first: for each quarter, a separator, then that quarter in
            // every year of the range, with the direction reversed when descending.
            int intYearBase, intYearLimit;
            (intYearBase, intYearLimit) = sqlmetricperiodgroup.GetYearRange();

            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intQuarter = 4; intQuarter >= 1; intQuarter--)
                {
                    DefinePeriodSeparator();

                    for (int intYear = intYearLimit; intYear >= intYearBase; intYear--)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalQuarter(intYear, intQuarter);
                        }
                        else
                        {
                            GeneratePeriodDetail_Quarter(intYear, intQuarter);
                        }
                    }
                }
            }
            else
            {
                for (int intQuarter = 1; intQuarter <= 4; intQuarter++)
                {
                    DefinePeriodSeparator();

                    for (int intYear = intYearBase; intYear <= intYearLimit; intYear++)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalQuarter(intYear, intQuarter);
                        }
                        else
                        {
                            GeneratePeriodDetail_Quarter(intYear, intQuarter);
                        }
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Year.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Year(int intYear)
        {
            // Fiscal years use the group's heading format, or "Fisc [Year]" when it is blank, with
            // the year symbols replaced, and take their dates from the global fiscal calendar.
            // Calendar years run January 1 to December 31, and the current year's label gets "
            // YTD" while its limit date stays December 31.
            string strLabel;
            DateTime dateStart, dateLimit;

            if (sqlmetricperiodgroup.FiscalYear.Data)
            {
                // Example: an empty heading format with year 2016 becomes "Fisc [Year]" and then
                // "Fisc 2016".
                strLabel = sqlmetricperiodgroup.HeadingFormat.Text;

                if (strLabel == "")
                {
                    strLabel = "Fisc [Year]";
                }

                strLabel = ReplaceSymbols(strLabel, intYear);
                context.global.GetFiscalYearDates(intYear, out dateStart, out dateLimit);
            }
            else
            {
                strLabel = intYear.ToString();

                if (intYear == DateTime.Now.Year)
                {
                    strLabel += " YTD";
                }

                dateStart = new DateTime(intYear, 1, 1);
                dateLimit = new DateTime(intYear, 12, DateTime.DaysInMonth(intYear, 12));
            }

            DefinePeriodDetail(strLabel, dateStart, dateLimit, intYear, 0, 0);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Years.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Years()
        {
            // One separator before the whole block, then one period per year, latest first when
            // descending.
            int intYearBase, intYearLimit;
            (intYearBase, intYearLimit) = sqlmetricperiodgroup.GetYearRange();

            DefinePeriodSeparator();

            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intYear = intYearLimit; intYear >= intYearBase; intYear--)
                {
                    GeneratePeriodDetail_Year(intYear);
                }
            }
            else
            {
                for (int intYear = intYearBase; intYear <= intYearLimit; intYear++)
                {
                    GeneratePeriodDetail_Year(intYear);
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Years_Months.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Years_Months()
        {
            // Year-first ordering with a separator before each year, then that year's twelve
            // months in the group's direction.
            int intYearBase, intYearLimit;
            (intYearBase, intYearLimit) = sqlmetricperiodgroup.GetYearRange();
            
            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intYear = intYearLimit; intYear >= intYearBase; intYear--)
                {
                    DefinePeriodSeparator();

                    for (int intMonth = 12; intMonth >= 1; intMonth--)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalMonth(intYear, intMonth);
                        }
                        else
                        {
                            GeneratePeriodDetail_Month(intYear, intMonth);
                        }
                    }
                }
            }
            else
            {
                for (int intYear = intYearBase; intYear <= intYearLimit; intYear++)
                {
                    DefinePeriodSeparator();

                    for (int intMonth = 1; intMonth <= 12; intMonth++)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalMonth(intYear, intMonth);
                        }
                        else
                        {
                            GeneratePeriodDetail_Month(intYear, intMonth);
                        }
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_Years_Quarters.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_Years_Quarters()
        {
            // Year-first ordering with a separator before each year, then that year's four
            // quarters in the group's direction.
            int intYearBase, intYearLimit;
            (intYearBase, intYearLimit) = sqlmetricperiodgroup.GetYearRange();

            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intYear = intYearLimit; intYear >= intYearBase; intYear--)
                {
                    DefinePeriodSeparator();

                    for (int intQuarter = 4; intQuarter >= 1; intQuarter--)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalQuarter(intYear, intQuarter);
                        }
                        else
                        {
                            GeneratePeriodDetail_Quarter(intYear, intQuarter);
                        }
                    }
                }
            }
            else
            {
                for (int intYear = intYearBase; intYear <= intYearLimit; intYear++)
                {
                    DefinePeriodSeparator();

                    for (int intQuarter = 1; intQuarter <= 4; intQuarter++)
                    {
                        if (sqlmetricperiodgroup.FiscalYear.Data)
                        {
                            GeneratePeriodDetail_FiscalQuarter(intYear, intQuarter);
                        }
                        else
                        {
                            GeneratePeriodDetail_Quarter(intYear, intQuarter);
                        }
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_YTD.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_YTD(int intYear)
        {
            // A calendar YTD period runs from January 1 to today's month and day moved into the
            // period's year. Example: today is March 15 and the year is one before the current
            // one, so intYearsBack is -1 and the limit becomes March 15 of that year. AddYears
            // turns February 29 into February 28 in a non-leap year. Fiscal YTD dates come from
            // the global fiscal calendar.
            string strLabel;
            DateTime dateStart, dateLimit;
            DateTime dateNow = DateTime.Now.Date;

            if (sqlmetricperiodgroup.FiscalYear.Data)
            {
                // An empty heading format falls back to "Fisc [Year] YTD" before the year symbols
                // are replaced.
                strLabel = sqlmetricperiodgroup.HeadingFormat.Text;

                if (strLabel == "")
                {
                    strLabel = "Fisc [Year] YTD";
                }

                strLabel = ReplaceSymbols(strLabel, intYear);

                context.global.GetFiscalYTDs(intYear, out dateStart, out dateLimit);
            }
            else
            {
                // The label puts YTD before the year, so 2016 is labelled "YTD 2016".
                strLabel = "YTD " + intYear.ToString();
                dateStart = new DateTime(intYear, 1, 1);
                int intYearsBack = intYear - dateNow.Year;
                dateLimit = dateNow;

                if (intYearsBack != 0)
                {
                    dateLimit = dateLimit.AddYears(intYearsBack);
                }
            }

            DefinePeriodDetail(strLabel, dateStart, dateLimit, intYear, 0, 0);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GeneratePeriodDetail_YTDs.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GeneratePeriodDetail_YTDs()
        {
            // One separator before the whole block, then one YTD period per year in the group's
            // direction.
            int intYearBase, intYearLimit;
            (intYearBase, intYearLimit) = sqlmetricperiodgroup.GetYearRange();

            DefinePeriodSeparator();

            if (sqlmetricperiodgroup.Descending.Data == true)
            {
                for (int intYear = intYearLimit; intYear >= intYearBase; intYear--)
                {
                    GeneratePeriodDetail_YTD(intYear);
                }
            }
            else
            {
                for (int intYear = intYearBase; intYear <= intYearLimit; intYear++)
                {
                    GeneratePeriodDetail_YTD(intYear);
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GetLabelAndToolTip.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void GetLabelAndToolTip(out string strLabel, out string strTooltip)
        {
            // The default label is the base table's symbolic name followed by " Metrics". A stored
            // configuration (nonzero header id) replaces it with the configuration's name and adds
            // a tooltip.
            strLabel = sqltableBase.SymbolicName + " Metrics";
            strTooltip = "";

            if (sqlmetricheader.MetricHeaderId.Data != 0)
            {
                strLabel = sqlmetricheader.Name.Text;
                strTooltip = "Metric configuration name";
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // GetTimeStamp.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        protected string GetTimeStamp()
        {
            // Uses DateTime.Now formatted in the current culture's default style, wrapped in
            // brackets.
            return "[ as of " + DateTime.Now.ToString() + " ]";
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // HideDashboardLabel.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void HideDashboardLabel()
        {
            // The title label exists only when the panel is not on a dashboard, so it can be null
            // here.
            if (StripLabel_Title != null)
            {
                StripLabel_Title.Visible = false;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // LoadConfigDropDown.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void LoadConfigDropDown()
        {
            // Builds the Configure menu: configuration, select saved, select predefined, save,
            // save as and assign default, with dividers between the groups.
            StripMenuItem_Config = StripDropDownButton_Config.Add("Columns, Periods...", "Add or remove columns, apply formatting, or specify column attributes.", ExtDesk_Icon.table16,
                OnClick_Config);

            StripMenuItem_ConfigSelectSaved = StripDropDownButton_Config.Add("Select saved...", "Select a previously saved configuration to apply to this metrics display",
                ExtDesk_Icon.select16, OnClick_SelectSaved);

            StripMenuItem_ConfigSelectPredefined = StripDropDownButton_Config.Add("Select predefined...", "Select a predefined (by SybeTro) configuration to apply to this metrics display",
                ExtDesk_Icon.select16, OnClick_SelectPredefined);

            StripDropDownButton_Config.CreateDivider();

            StripMenuItem_ConfigSave = StripDropDownButton_Config.Add("Save", "Save the current configuration",
                ExtDesk_Icon.save16, OnClick_SaveConfig);

            StripMenuItem_ConfigSaveAs = StripDropDownButton_Config.Add("Save As...", "Save the current configuration under a specified name",
                ExtDesk_Icon.save_as_16, OnClick_SaveAsConfig);
            
            StripDropDownButton_Config.CreateDivider();

            StripMenuItem_ConfigAssignDefault = StripDropDownButton_Config.Add("Assign as default...", "Assign a default configuration to be used when displaying information in this metrics display",
                ExtDesk_Icon.table16, OnClick_AssignDefault);

            // Save starts disabled; SetEnableStatus later decides whether the current
            // configuration can be saved.
            StripMenuItem_ConfigSave.Enabled = false;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // LoadData.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public virtual void LoadData()
        {
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // LoadMetricInfo.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void LoadMetricInfo()
        {
            // Reads data for every period in one round trip: each per-period table instance queues
            // a select keyed by the base table's identity value, and Send runs them together.
            // Afterwards period row i is paired with TableList[i], so both lists must come from
            // the same sqlmetricperiod rows in the same order.
            ExtCore_SqlConn sqlconn = null;
            ExtCore_SqlTable sqltable;
            int intTable;

            ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
            ExtCore_SqlParm sqlparm = sqlgroupread.AddParm_Integer(sqltableBase.descintegerIdentity.Data);

            for (int intRow = 0; intRow < TableList.Count; intRow++)
            {
                sqltable = (ExtCore_SqlTable)TableList[intRow];
                sqlgroupread.Read(sqltable, sqltable.SelectID_New(sqlparm));
            }

            // On a dashboard the palette's connection is reused when one exists; otherwise null is
            // passed to Send.
            if (ResidesOnDashboard && PallettePanel != null && PallettePanel.sqlconn != null)
            {
                sqlconn = PallettePanel.sqlconn;
            }

            sqlgroupread.Send(sqlconn);

            intTable = 0;

            for (int intRow = 0; intRow < sqlmetricperiod.dtable.Rows.Count; intRow++)
            {
                sqlmetricperiod.GetData(intRow);
                sqltable = (ExtCore_SqlTable)TableList[intTable];
                // Virtual columns of the period's table are recomputed before their values are
                // copied into the info row.
                sqltable.UpdateVirtualColumns();
                LoadMetricInfo_Period(sqlmetricperiod.PeriodLabel.Text, sqlmetricperiod.DateBase.Data, sqlmetricperiod.DateLimit.Data, sqlmetricperiod.Year.Data,
                    sqlmetricperiod.Month.Data, sqlmetricperiod.Quarter.Data, sqlmetricperiod.RowSeparator.Data, sqltable);
                intTable++;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // LoadMetricInfo_Period.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void LoadMetricInfo_Period(string strPeriodLabel, DateTime dateBase, DateTime dateLimit, int intYear,
            int intMonth, int intQuarter, bool flgSeparatorNeeded, ExtCore_SqlTable sqltable)
        {
            // Appends one info row for a period. Each entry of MetricDescriptorList is a column of
            // sqlmetricinfo, and its value is copied from the column of the period's table with
            // the same column id and additional instance id. Include starts true for every new
            // row, and CreateDataRow stores the row.
            sqlmetricinfo.SqlInitialize();
            sqlmetricinfo.Include.Data = true;
            sqlmetricinfo.PeriodLabel.Text = strPeriodLabel;
            sqlmetricinfo.BaseDate.Data = dateBase;
            sqlmetricinfo.LimitDate.Data = dateLimit;
            sqlmetricinfo.Year.Data = intYear;
            sqlmetricinfo.Month.Data = intMonth;
            sqlmetricinfo.Quarter.Data = intQuarter;
            sqlmetricinfo.RowSeparator.Data = flgSeparatorNeeded;

            ExtCore_DescObj descobjColFromCtl;
            ExtCore_DescObj descobjColFromMetric;

            for (int intcol = 0; intcol < MetricDescriptorList.Count; intcol++)
            {
                descobjColFromCtl = (ExtCore_DescObj)MetricDescriptorList[intcol];
                descobjColFromMetric = sqltable.FindColumn(descobjColFromCtl.ColumnId, descobjColFromCtl.AdditionalInstanceId);
                // If the period table has no matching column the lookup returns null, and this
                // line fails, so each metric must have been selected on every period instance by
                // PrepareTableList_Period.
                descobjColFromCtl.SetDataObj(descobjColFromMetric.GetDataObj());
            }

            sqlmetricinfo.CreateDataRow();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // LoadPeriodGroups.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public virtual void LoadPeriodGroups()
        {
            // Default period groups for configurations defined in code, with fixed year ranges
            // written into the code; the marketing mode adds single YTD periods and month and
            // quarter breakdowns.
            if (context.global.IsInternalMarketingMode)
            {
                DefinePeriodGroup_YTDThisYear();
                DefinePeriodGroup_YTDLastYear();
                DefinePeriodGroup_YTDTwoYearsAgo();
                DefinePeriodGroup_Years(2014, 2016, true);
                DefinePeriodGroup_Quarters_Years(2014, 2016, true);
                DefinePeriodGroup_Months_Years(2014, 2016, true);
            }
            else
            {
                DefinePeriodGroup_YTDs(2015, 2020, true);
                DefinePeriodGroup_Years(2015, 2020, true);
            }

            // Virtual columns of the new group rows are refreshed once all of them exist.
            sqlmetricperiodgroup.UpdateVirtualColumns();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnActivated_User.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void OnActivated_User(object sender, EventArgs eventargs)
        {
            // Keeps the window title in step with the configuration name whenever the panel is
            // activated and has a tree node.
            string strLabel;
            string strTooltip;

            if (WindowTreeNode != null)
            {
                GetLabelAndToolTip(out strLabel, out strTooltip);
                base.SetWindowTitle(strLabel);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnBoolChanged_Include.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnBoolChanged_Include(int intRow, int intCol, bool flgValue)
        {
            // Any change to a row's include checkbox rebuilds the chart series from the current
            // info table.
            RefreshChartSeries();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_AssignDefault.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_AssignDefault(object sender, EventArgs evArgs)
        {
            // The assign-default dialog receives the current header id, whether the configuration
            // came from the license database, and the base table's id.
            ExtDesk_Compact_MetricAssignDefault form = new ExtDesk_Compact_MetricAssignDefault(context, this);
            form.MetricHeaderId = sqlmetricheader.MetricHeaderId.Data;
            form.HostedInLicense = PullConfigurationFromLicense;
            form.TableId = sqltableBase.TableId;
            form.LaunchAsModalDialog();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Config.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Config(object sender, EventArgs eventargs)
        {
            // Fills the configuration dialog's format table with one row per metric grid column,
            // in display order from position 4 up to the first gap, and shows the dialog modally.
            // OnClick_Config_Callback is registered as the dialog's process callback and reads
            // CompactMetricsConfig, so it works only while the dialog object is alive; the finally
            // block detaches the grid controls and frees the dialog.
            DataTable datatableFormat;
            DataRow drow;
            DialogResult dlgresult;

            int intColumnId = 0;
            int intAdditionalInstanceId = 0;
            DataGridViewColumn datagridviewcol = null;
            ExtCore_DescObj descobjCol = null;

            CompactMetricsConfig = new ExtDesk_Compact_MetricsConfig(context, this);
            CompactMetricsConfig.sqltableBase = sqltableBase;
            CompactMetricsConfig.sqltableCurrent = sqltableBase;
            CompactMetricsConfig.sqlmetricperiodgroup = sqlmetricperiodgroup;
            CompactMetricsConfig.DatagridunitOwner = DataGridUnit;
            CompactMetricsConfig.Prepare();
            datatableFormat = CompactMetricsConfig.DatatableFormat;
            // Display positions 0, 1 and 2 hold the include, period and start-date columns, and
            // their visibility seeds the three checkboxes; the start-date column stands for both
            // date columns.
            datagridviewcol = Find_ByDisplayIndex(0);
            CompactMetricsConfig.ctlShowInclude.Checked = datagridviewcol.Visible;
            datagridviewcol = Find_ByDisplayIndex(1);
            CompactMetricsConfig.ctlShowPeriodDescription.Checked = datagridviewcol.Visible;
            datagridviewcol = Find_ByDisplayIndex(2);
            CompactMetricsConfig.ctlShowPeriodDates.Checked = datagridviewcol.Visible;

            // The publish flag exists on the header only when the primary database is the license
            // one, matching the column selection in PrepareMetricHeaderTable.
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                CompactMetricsConfig.ctlPublishForClientUse.Checked = sqlmetricheader.PublishForClientUse.Data;
            }

            // Position 3 is the end-date column, so metric columns start at 4; 5000 is only an
            // upper bound on the scan, which normally stops at the first missing position.
            for (int intDisplayIndex = 4; intDisplayIndex < 5000; intDisplayIndex++)
            {
                datagridviewcol = Find_ByDisplayIndex(intDisplayIndex);

                if (datagridviewcol == default(DataGridViewColumn))
                {
                    break;
                }

                intColumnId = datagridviewcol.GetExtension().ID;
                intAdditionalInstanceId = datagridviewcol.GetExtension().AdditionalInstanceId;
                ExtCore_DescObj descobjUseWithCaution = datagridviewcol.GetExtension().descobjUseWithCaution;

                drow = datatableFormat.NewRow();
                // The descriptor is looked up on the base table by column id and instance id; a
                // grid column with no such descriptor throws.
                descobjCol = sqltableBase.FindColumn_Conditional(intColumnId, intAdditionalInstanceId);

                if (default(ExtCore_DescObj) == descobjCol)
                {
                    throw new ExtCore_Exception();
                }

                // Row keys are the dialog's format-table column names. The descriptor object and
                // the grid column object are stored in the row so the callback can map each row
                // back to what it describes.
                drow["CL021146"] = descobjCol;
                drow["CL043655"] = descobjCol.Name;
                drow["CL010913"] = descobjCol.GetQualifiedDisplayLabel();          // heading
                drow["CL043652"] = ExtCore_FormatColumnType.Column;         // type

                if (descobjCol.SupportsUserFilter)
                {
                    drow["CL049053"] = "Filter";                            // filter
                }

                CompactMetricsConfig.SetType(descobjCol, drow);
                drow["CL043646"] = "";                                      // extra label
                drow["CL043964"] = datagridviewcol;                         // datagridviewcol
                drow["CL043617"] = datagridviewcol.HeaderText;              // heading
                drow["CL052853"] = datagridviewcol.GetExtension().SeparatorNeeded;
                drow["CL010917"] = datagridviewcol.Visible;

                // Chart visibility comes from the info-table descriptor linked to the grid column,
                // or false when there is none.
                if (descobjUseWithCaution == null)
                {
                    drow["CL053339"] = false;                               // visible in chart
                }
                else
                {
                    drow["CL053339"] = descobjUseWithCaution.VisibleInChart;    // visible in chart
                }

                drow["CL053356"] = descobjUseWithCaution.ChartShowDataLabels;       // chart data labels
                drow["CL053358"] = descobjUseWithCaution.ChartDecimalPositions;     // chart decimals
                drow["CL053359"] = descobjUseWithCaution.ChartShowCurrencySymbol;   // chart currency symbol
                drow["CL043615"] = datagridviewcol.Width;                           // width

                // Filter values are copied only for descriptors that support user filters and only
                // when set (non-null text or a nonzero id), leaving other cells at their defaults.
                if (descobjCol.SupportsUserFilter) 
                {
                    drow["CL049053"] = "Filter";                            // filter

                    if (descobjCol.Where != null)
                    {
                        drow["CL049035"] = descobjCol.Where;                // where sql
                    }

                    if (descobjCol.WhereCommitteeID != 0)
                    {
                        drow["CL049032"] = descobjCol.WhereCommitteeID;     // where committee id
                    }

                    if (descobjCol.WhereEmailCampaignID != 0)
                    {
                        drow["CL051105"] = descobjCol.WhereEmailCampaignID; // where email campaign id
                    }

                    if (descobjCol.WhereElectionID != 0)
                    {
                        drow["CL049033"] = descobjCol.WhereElectionID;      // where election id
                    }

                    if (descobjCol.WhereEventID != 0)
                    {
                        drow["CL049034"] = descobjCol.WhereEventID;         // where event id
                    }

                    if (descobjCol.WhereSnapshot != 0)
                    {
                        drow["CL052856"] = descobjCol.WhereSnapshot;        // snapshot selection
                    }

                    if(descobjCol.WhereLicenseLengthSelection != 0)
                    {
                        drow["CL052869"] = descobjCol.WhereLicenseLengthSelection;  // license length selection
                    }
                }

                // The derivation is offered for editing only on descriptors that allow derivation
                // updates.
                if (descobjCol.AllowDerivationUpdate)
                {
                    if (descobjCol.Derivation != null)
                    {
                        drow["CL052759"] = descobjCol.Derivation;
                    }
                }

                datatableFormat.Rows.Add(drow);
            }

            // The callback is registered before launch so the dialog can apply changes while it is
            // open.
            CompactMetricsConfig.Register_ActionProcessCallback(OnClick_Config_Callback);
            dlgresult = CompactMetricsConfig.LaunchAsModalDialog();

            try
            {
            }
            finally
            {
                sqlmetricperiodgroup.GridControl = null;
                sqlmetriccolumn.GridControl = null;
                CompactMetricsConfig.FreeResources();
                CompactMetricsConfig = null;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Config_Callback.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Config_Callback()
        {
            // Applies the dialog's settings either in place or through a full rebuild. The header
            // checkboxes are copied first in both cases. Without RebuildRequired, each format row
            // updates its existing grid column, its metric-column row and the chart label
            // settings; with it, all metric columns are redefined from the format rows and the
            // info table, grid and chart are recreated.
            ExtCore_ArrayList arraylist;
            string strHeading;
            bool flgSeparatorNeeded;
            bool flgVisible;
            bool flgVisibleInChart;
            bool flgShowChartDataLabels;
            bool flgChartShowCurrencySymbol;
            int intChartDecimalPositions;
            int intColumnId = 0;
            int intAdditionalInstanceId = 0;

            DataRow sqlrow;
            DataGridViewColumn datagridviewcol = null;
            DataGridViewColumn[] vwcolumns;
            ExtCore_DescObj descobjCol = null;
            ExtCore_DescObj descobjColFromMetric = null;

            // AssignIfDifferent writes a field only when its value changes.
            sqlmetricheader.ShowIncludeColumn.AssignIfDifferent(CompactMetricsConfig.ctlShowInclude.Checked);
            sqlmetricheader.ShowPeriodDescriptionColumn.AssignIfDifferent(CompactMetricsConfig.ctlShowPeriodDescription.Checked);
            sqlmetricheader.ShowPeriodDateColumns.AssignIfDifferent(CompactMetricsConfig.ctlShowPeriodDates.Checked);

            if (context.global.sqldatabasePrimary.IsLicense)
            {
                sqlmetricheader.PublishForClientUse.AssignIfDifferent(CompactMetricsConfig.ctlPublishForClientUse.Checked);
            }

            // In-place branch: the set of columns is unchanged, so the existing grid columns and
            // metric-column rows are updated one by one.
            if (!CompactMetricsConfig.RebuildRequired)
            {
                GridColumn_Include.Visible = sqlmetricheader.ShowIncludeColumn.Data;
                GridColumn_Period.Visible = sqlmetricheader.ShowPeriodDescriptionColumn.Data;
                GridColumn_BaseDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;
                GridColumn_LimitDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;

                for (int intRow = 0; intRow < CompactMetricsConfig.DatatableFormat.Rows.Count; intRow++)
                {
                    sqlrow = CompactMetricsConfig.DatatableFormat.Rows[intRow];
                    datagridviewcol = (DataGridViewColumn)sqlrow["CL043964"];

                    if (datagridviewcol == default(DataGridViewColumn))
                    {
                        throw new ExtCore_Exception();
                    }

                    int intWidth = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL043615");

                    if (datagridviewcol.Width != intWidth)
                    {
                        datagridviewcol.Width = intWidth;
                    }

                    strHeading = ExtCore_DataRow.GetData_String(context, sqlrow, "CL043617");

                    if (datagridviewcol.HeaderText != strHeading)
                    {
                        datagridviewcol.HeaderText = strHeading;
                    }

                    datagridviewcol.GetExtension().SetSeparator((bool)sqlrow["CL052853"]);      // separator needed
                    datagridviewcol.Visible = (bool)sqlrow["CL010917"];
                    // Dialog row order becomes display order, offset by the four fixed columns:
                    // format row 0 goes to display position 4.
                    datagridviewcol.DisplayIndex = intRow + 4;

                    ((ExtCore_SqlTable)sqlmetriccolumn).GetData(datagridviewcol.GetExtension().MetricColumnDrow);

                    // The metric-column row linked to this grid column was loaded into the working
                    // fields just above, so these assignments change that row, and the SetData at
                    // the end of the loop writes it back.
                    sqlmetriccolumn.Heading.AssignIfDifferent(strHeading);
                    sqlmetriccolumn.SeparatorNeeded.AssignIfDifferent(datagridviewcol.GetExtension().SeparatorNeeded);
                    sqlmetriccolumn.Visible.AssignIfDifferent(datagridviewcol.Visible);

                    flgVisibleInChart = ExtCore_DataRow.GetData_Bool(context, sqlrow, "CL053339");
                    descobjColFromMetric = datagridviewcol.GetExtension().descobjUseWithCaution;

                    // A change of chart visibility also checks or unchecks the series menu item,
                    // and lets the chart wrapper add or remove the series before the descriptor
                    // flag is updated.
                    if (descobjColFromMetric.VisibleInChart != flgVisibleInChart)
                    {
                        sqlmetriccolumn.VisibleInChart.Data = flgVisibleInChart;
                        ExtDesk_ToolStripMenuItem stripmenuitemVisible = CompactChart.ctlSeries.FindMenuItem(descobjColFromMetric);
                        stripmenuitemVisible.Checked = flgVisibleInChart;
                        CompactChart.OnCheckedChanged_Series_Detail(stripmenuitemVisible);
                        descobjColFromMetric.VisibleInChart = flgVisibleInChart;
                    }

                    ExtDesk_ToolStripMenuItem stripmenuitem = CompactChart.ctlSeries.FindMenuItem(descobjColFromMetric);

                    // Set when any of the three label settings changes, so existing series are
                    // updated only when needed.
                    bool flgDataLabelsChanged = false;

                    flgShowChartDataLabels = ExtCore_DataRow.GetData_Bool(context, sqlrow, "CL053356");

                    if (descobjColFromMetric.ChartShowDataLabels != flgShowChartDataLabels)
                    {
                        sqlmetriccolumn.ShowDataLabel.Data = flgShowChartDataLabels;
                        descobjColFromMetric.ChartShowDataLabels = flgShowChartDataLabels;
                        flgDataLabelsChanged = true;
                    }

                    flgChartShowCurrencySymbol = ExtCore_DataRow.GetData_Bool(context, sqlrow, "CL053359");

                    if (descobjColFromMetric.ChartShowCurrencySymbol != flgChartShowCurrencySymbol)
                    {
                        sqlmetriccolumn.ChartShowCurrencySymbol.Data = flgChartShowCurrencySymbol;
                        descobjColFromMetric.ChartShowCurrencySymbol = flgChartShowCurrencySymbol;
                        flgDataLabelsChanged = true;
                    }

                    intChartDecimalPositions = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL053358");

                    if (descobjColFromMetric.ChartDecimalPositions != intChartDecimalPositions)
                    {
                        sqlmetriccolumn.ChartDecimalPositions.Data = intChartDecimalPositions;
                        descobjColFromMetric.ChartDecimalPositions = intChartDecimalPositions;
                        flgDataLabelsChanged = true;
                    }

                    // Tag2 holds either a single series or a list of series. Both get the new
                    // label visibility and format, any other type throws, and a null Tag2 (metric
                    // not charted) is skipped.
                    if (flgDataLabelsChanged)
                    {
                        if (stripmenuitem.Tag2 != null)
                        {
                            if (stripmenuitem.Tag2 is ExtDesk_ChartSeries)
                            {
                                ExtDesk_ChartSeries chartseriesOnly = (ExtDesk_ChartSeries)stripmenuitem.Tag2;
                                chartseriesOnly.IsValueShownAsLabel = flgShowChartDataLabels;
                                chartseriesOnly.LabelFormat = descobjColFromMetric.GetChartDataLabelFormat();
                            }
                            else if (stripmenuitem.Tag2 is ExtCore_ArrayList)
                            {
                                arraylist = (ExtCore_ArrayList)stripmenuitem.Tag2;

                                for (int intCol = 0; intCol < arraylist.Count; intCol++)
                                {
                                    ExtDesk_ChartSeries chartseries = (ExtDesk_ChartSeries)arraylist[intCol];
                                    chartseries.IsValueShownAsLabel = flgShowChartDataLabels;
                                    chartseries.LabelFormat = descobjColFromMetric.GetChartDataLabelFormat();
                                }
                            }
                            else
                            {
                                throw new ExtCore_Exception();
                            }
                        }
                    }

                    // Width is written back as the grid column has it now, which the dialog may
                    // have just changed.
                    sqlmetriccolumn.Width.AssignIfDifferent(datagridviewcol.Width);
                    sqlmetriccolumn.SetData();
                }

                // A change to the periods needs a full refresh even when the columns stay as they
                // are.
                if (CompactMetricsConfig.RefreshRequired)
                {
                    ActionRefresh();
                }

                // Marks the configuration as changed so Save is enabled and closing asks for
                // confirmation.
                DataGridUnit.PrepareSummaryGrid();
                ConfigurationUpdated = true;
                ctlSave.Enabled = true;
            }
            else
            {
                // Rebuild branch. Periods are regenerated only when the dialog reports that a
                // refresh is needed; otherwise the existing period rows are reused.
                if (CompactMetricsConfig.RefreshRequired)
                {
                    sqlmetricperiod.SqlClear();
                    GeneratePeriodDetail();
                }

                DataGridUnit.ClearLastColumnDummyDivider();
                vwcolumns = DataGridUnit.GetDisplayColumns(true);

                // Every metric column, from the last display position down to 4, is removed from
                // the grid, keeping the four fixed columns.
                for (int intCol = (vwcolumns.Length - 1); intCol >= 4; intCol--)
                {
                    datagridviewcol = vwcolumns[intCol];
                    DataGridUnit.RemoveColumn(datagridviewcol);
                }

                // All metric-column rows are dropped and recreated from the format rows through
                // DefineMetric, so their order now follows the dialog.
                sqlmetriccolumn.SqlClear();

                for (int intRow = 0; intRow < CompactMetricsConfig.DatatableFormat.Rows.Count; intRow++)
                {
                    sqlrow = CompactMetricsConfig.DatatableFormat.Rows[intRow];
                    descobjCol = (ExtCore_DescObj)sqlrow["CL021146"];
                    sqlrow["CL043964"] = datagridviewcol;
                    int intWidth = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL043615");
                    flgSeparatorNeeded = ExtCore_DataRow.GetData_Bool(context, sqlrow, "CL052853");
                    flgVisible = ExtCore_DataRow.GetData_Bool(context, sqlrow, "CL010917");
                    flgVisibleInChart = ExtCore_DataRow.GetData_Bool(context, sqlrow, "CL053339");
                    strHeading = ExtCore_DataRow.GetData_String(context, sqlrow, "CL043617");
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - heading = " + strHeading);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - flgVisibleInChart = " + flgVisibleInChart);
                    intColumnId = descobjCol.ColumnId;
                    intAdditionalInstanceId = descobjCol.AdditionalInstanceId;
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - intColumnId = " + intColumnId + ", intAdditionalInstanceId = " + intAdditionalInstanceId);
                    // The descriptor is looked up again on the base table, and its filters are
                    // overwritten from the format row before DefineMetric copies them into the new
                    // metric-column row.
                    descobjCol = sqltableBase.FindColumn(intColumnId, intAdditionalInstanceId);
                    descobjCol.Where = ExtCore_DataRow.GetData_String(context, sqlrow, "CL049035");
                    descobjCol.WhereCommitteeID = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL049032");
                    descobjCol.WhereElectionID = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL049033");
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - whereelectionid = " + descobjCol.WhereElectionID);
                    descobjCol.WhereEmailCampaignID = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL051105");
                    descobjCol.WhereEventID = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL049034");

                    if (descobjCol.SnapshotInTime)
                    {
                        descobjCol.WhereSnapshot = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL052856");
                    }

                    descobjCol.WhereLicenseLengthSelection = ExtCore_DataRow.GetData_Integer(context, sqlrow, "CL052869");

                    if (descobjCol.AllowDerivationUpdate == true)
                    {
                        descobjCol.Derivation = ExtCore_DataRow.GetData_String(context, sqlrow, "CL052759");
                    }

                    // Only integer and decimal descriptors can become metrics; any other kind
                    // throws.
                    if (descobjCol is ExtCore_DescInteger)
                    {
                        DefineMetric((ExtCore_DescInteger)descobjCol, strHeading, intWidth, descobjCol.WhereSnapshot,
                            descobjCol.WhereLicenseLengthSelection, flgSeparatorNeeded, flgVisible, flgVisibleInChart);
                    }
                    else if (descobjCol is ExtCore_DescDecimal)
                    {
                        DefineMetric((ExtCore_DescDecimal)descobjCol, strHeading, intWidth, descobjCol.WhereSnapshot,
                            descobjCol.WhereLicenseLengthSelection, flgSeparatorNeeded, flgVisible, flgVisibleInChart);
                    }
                    else
                    {
                        throw new ExtCore_Exception();
                    }
                }

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - metric detail lines = " + sqlmetriccolumn.dtable.Rows.Count);
                PrepareTableList();
                SaveIncludeSettings();
                // Clearing the saved selections makes CreateChartSeries use each descriptor's
                // VisibleInChart, which now reflects the dialog.
                MetricSelectionSettings = null;
                // The info table and descriptor list are rebuilt for the new column set before the
                // data is loaded.
                PrepareMetricInfoTable();
                CompactMetricsConfig.Step("Loading metrics from server...");
                // DoEvents lets the dialog paint its step text before the long-running read.
                ExtCore_Application.DoEvents(context);
                LoadMetricInfo();
                RestoreIncludeSettings();
                // The old grid is disposed and a new one is built and bound to the new info table,
                // with the same setup steps Prepare uses.
                DataGridUnit.Dispose();
                DataGridUnit = new ExtDesk_DataGridUnit(context);
                DataGridUnit.Size = new Size(600, 240);
                DataGridUnit.ShowSummary = true;
                DataGridUnit.ShowCaption = false;
                DataGridUnit.AllowExport = AllowExport;
                DataGridUnit.PrepareBase();
                DataGridUnit.SetDataSource(sqlmetricinfo);
                DataGridUnit.AnchorAllSides();
                CompactMetricsConfig.Step("Preparing metrics display...");
                ExtCore_Application.DoEvents(context);
                PrepareGrid();
                DataGridUnit.SetIncludeHeader();
                DataGridUnit.PrepareSummaryGrid();
                DataGridUnit.PrepareHandlers();
                SetSeparators();
                CompactMetricsConfig.Step("Creating metrics chart...");
                ExtCore_Application.DoEvents(context);
                CreateChart(CompactChart.ChartType);

                // The split views only re-host the new controls in the existing container, so the
                // splitter positions are kept; the single views rebuild PanelMain.
                if (ShowGrid)
                {
                    DisplayGrid();
                }
                else if (ShowChart)
                {
                    DisplayChart();
                }
                else if (ShowSideBySide)
                {
                    DisplaySideBySide_Refresh();
                }
                else if (ShowOverUnder)
                {
                    DisplayOverUnder_Refresh();
                }
                else
                {
                    throw new ExtCore_Exception();
                }

                // Marks the configuration as changed so Save is enabled and closing asks for
                // confirmation.
                ConfigurationUpdated = true;
                ctlSave.Enabled = true;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Export.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Export(object sender, EventArgs eventargs)
        {
            DataGridUnit.ActionExport();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Metrics.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Metrics(object sender, EventArgs eventargs)
        {
            CompactChart.OnClickMetrics(sender, eventargs);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Periods.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Periods(object sender, EventArgs eventargs)
        {
            // The periods dialog edits sqlmetricperiodgroup directly. Only an OK result triggers
            // the refresh that regenerates periods and data, and the dialog is freed either way.
            ExtDesk_Compact_Periods dialog;
            DialogResult dlgresult;

            dialog = new ExtDesk_Compact_Periods(context, this);
            dialog.sqlmetricperiodgroup = sqlmetricperiodgroup;
            dlgresult = dialog.LaunchAsModalDialog();

            try
            {
                if (dlgresult != DialogResult.OK)
                {
                    return;
                }

                ActionRefresh();
            }
            finally
            {
                dialog.FreeResources();
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Print.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Print(object sender, EventArgs eventargs)
        {
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Print_Chart.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Print_Chart(object sender, EventArgs eventargs)
        {
            // Printing the chart is skipped when no chart wrapper exists.
            if (CompactChart == null)
            {
                return;
            }

            CompactChart.OnClickPrint(sender, eventargs);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_PrintGrid.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_PrintGrid(object sender, EventArgs eventargs)
        {
            DataGridUnit.ActionPrint();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_Refresh.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_Refresh(object sender, EventArgs eventargs)
        {
            ActionRefresh();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_SaveAsConfig.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_SaveAsConfig(object sender, EventArgs evArgs)
        {
            // Requires a header row. The dialog receives the shared configuration tables, the base
            // table's database and id, and this panel.
            DialogResult dlgresult;

            if (sqlmetricheader.drow == null)
            {
                throw new ExtCore_Exception();
            }

            ExtDesk_Compact_MetricSaveAs dialog = new ExtDesk_Compact_MetricSaveAs(context, this);
            dialog.Panelmetric = this;
            dialog.sqldatabase = sqltableBase.sqldatabase;
            dialog.TableId = sqltableBase.TableId;
            dialog.sqlmetricheader = sqlmetricheader;
            dialog.sqlmetriccolumn = sqlmetriccolumn;
            dialog.sqlmetricperiodgroup = sqlmetricperiodgroup;
            dlgresult = dialog.LaunchAsModalDialog();

            try
            {
                if (dlgresult != DialogResult.OK)
                {
                    return;
                }

                PullConfigurationFromLicense = false;               // once a configuration has been saved, all updates are made to the caller's database  
                string strLabel;
                string strTooltip;
                // After a successful Save As the title is taken from the header, which now holds
                // the new configuration's name.
                GetLabelAndToolTip(out strLabel, out strTooltip);

                // On a dashboard the title lives on the collapse container's header; elsewhere it
                // is the tool strip label.
                if (ResidesOnDashboard)
                {
                    PanelCollapseContainer.HeaderText = strLabel;
                }
                else
                {
                    StripLabel_Title.Text = strLabel;
                }

                StripMenuItem_ConfigSave.Enabled = true;

                if (WindowTreeNode != null)
                {
                    base.SetWindowTitle(strLabel);
                }

                // The configuration was just stored, so the unsaved-changes state and the Save
                // button are cleared.
                ConfigurationUpdated = false;
                ctlSave.Enabled = false;
            }
            finally
            {
                dialog.FreeResources();
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_SaveConfig.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_SaveConfig(object sender, EventArgs evArgs)
        {
            // The save dialog runs SaveConfig as its save handler. After the dialog closes, the
            // unsaved-changes state and the Save button are cleared.
            ExtDesk_Compact_SaveData dialog = new ExtDesk_Compact_SaveData(context, this);
            dialog.EventHandler_Save = SaveConfig;
            dialog.LaunchAsModalDialog();
            dialog.FreeResources();
            ConfigurationUpdated = false;
            ctlSave.Enabled = false;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_SelectPredefined.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_SelectPredefined(object sender, EventArgs evArgs)
        {
            // Predefined configurations are selected from the license database.
            SelectSavedOrPredefined(true);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_SelectSaved.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_SelectSaved(object sender, EventArgs evArgs)
        {
            // Saved configurations are selected from the caller's own database.
            SelectSavedOrPredefined(false);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_ShowChart.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_ShowChart(object sender, EventArgs eventargs)
        {
            // The guard flag blocks nested view-switch clicks while a switch is under way. If the
            // chart button is already checked, the method returns from inside try, so the finally
            // clears the flag but SetEnableStatus is not called.
            if (BypassGridChartClickProcessing)
            {
                return;
            }

            BypassGridChartClickProcessing = true;

            try
            {
                if (StripButton_ShowChart.Checked)
                {
                    return;
                }

                DisplayChart();
            }
            finally
            {
                BypassGridChartClickProcessing = false;
            }

            SetEnableStatus();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_ShowGrid.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_ShowGrid(object sender, EventArgs eventargs)
        {
            // Same guard and early return as OnClick_ShowChart; the grid is rebuilt only when it
            // is not already the sole view.
            if (BypassGridChartClickProcessing)
            {
                return;
            }

            BypassGridChartClickProcessing = true;

            try
            {
                if (StripButton_ShowGrid.Checked)
                {
                    return;
                }

                DisplayGrid();
            }
            finally
            {
                BypassGridChartClickProcessing = false;
            }

            SetEnableStatus();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_SplitOverUnder.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_SplitOverUnder(object sender, EventArgs eventargs)
        {
            // This button is visible only in over-under view, so a click while it is checked
            // switches to side-by-side; in any other state it sets up over-under.
            if (BypassGridChartClickProcessing)
            {
                return;
            }

            BypassGridChartClickProcessing = true;

            try
            {
                if (StripButton_SplitOverUnder.Checked == true)
                {
                    DisplaySideBySide();
                }
                else
                {
                    DisplayOverUnder();
                }
            }
            finally
            {
                BypassGridChartClickProcessing = false;
            }

            SetEnableStatus();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnClick_SplitSideBySide.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void OnClick_SplitSideBySide(object sender, EventArgs eventargs)
        {
            // This button is visible outside over-under view. A click while it is checked
            // (side-by-side shown) switches to over-under; from grid-only or chart-only it sets up
            // side-by-side.
            if (BypassGridChartClickProcessing)
            {
                return;
            }

            BypassGridChartClickProcessing = true;

            try
            {
                if (StripButton_SplitSideBySide.Checked == true)
                {
                    DisplayOverUnder();
                }
                else
                {
                    DisplaySideBySide();
                }
            }
            finally
            {
                BypassGridChartClickProcessing = false;
            }

            SetEnableStatus();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // OnFormClosing.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
        {
            // Prompts before closing only when configuration changes are unsaved. It does nothing
            // during an unable-to-reconnect shutdown or while the global Processing flag is set,
            // and holds that flag during the prompt so other handlers that check it stay out.
            if (context.global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (!ConfigurationUpdated)
            {
                return;
            }

            if (context.global.Processing)
            {
                return;
            }

            context.global.Processing = true;

            try
            {
                if (ExtDesk_MessageBox.VerifyIntent(this, "Configuration updates will be discarded.  Do you wish to proceed?") == DialogResult.Cancel)
                {
                    formclosingeventargs.Cancel = true;             // cancel the close
                }
            }
            catch (Exception e)
            {
                // During a shutdown the exception is rethrown; otherwise the common routine
                // handles it and Cancel is left unset.
                if (context.global.ShutdownRequested_UnableToReconnect)                  // (indicates stale connection to programpath triggered app shutdown)
                {
                    throw;
                }

                ExtCore_Util.ProcessException_Core(context, e);
            }
            finally
            {
                context.global.Processing = false;
            }
        }

        /// <summary>
        /// Records the over-under splitter position whenever the user moves it, so it can be
        /// restored and persisted.
        /// </summary>
        private void OnSplitterMoved_OverUnder(object sender, SplitterEventArgs splittereventargs)
        {
            SplitterDistanceTop = SplitContainer.SplitterDistance;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SplitterDistancetop = " + SplitterDistanceTop);
        }

        /// <summary>
        /// Records the side-by-side splitter position whenever the user moves it, so it can be
        /// restored and persisted.
        /// </summary>
        private void OnSplitterMoved_SideBySide(object sender, SplitterEventArgs splittereventargs)
        {
            SplitterDistanceLeft = SplitContainer.SplitterDistance;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SplitterDistanceLeft = " + SplitterDistanceLeft);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Prepare.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void Prepare()
        {
            // Runs once per panel and throws on a second call. It builds the configuration tables,
            // resolves which header to load, reads or synthesizes the configuration, expands the
            // periods, loads the data, creates the grid, tool strip and chart, shows the chosen
            // view, and then sizes the panel and registers the activation and closing handlers.
            // Initializing is true while it runs.
            ExtCore_ArrayList savedcontrol;
            bool flgPullFromLicense = false;
            int intMetricHeaderId;
            int intWidthMin;

            ExtCore_SqlParm sqlparm;

            // Default chart type, replaced when a stored header names one.
            string strChartType = "Column";

            if (PrepareCalled)
            {
                throw new ExtCore_Exception("Prepare has already been called.");
            }

            // AfterConstructor and PrepareExtended are override hooks, run before anything else is
            // set up.
            AfterConstructor();                                                 // call application overridden routine

            // User virtual descriptors of the base table are created only once.
            if (!sqltableBase.UserVirtualDescriptorsCreated)
            {
                sqltableBase.CreateUserVirtualDescriptors();
            }

            PrepareExtended();                                                  // call application overridden routine
            Initializing = true;

            base.PrepareControlButtons();
            SetupContextMenu();
            SizeExplicitlySet = false;
            // PrepareData and LoadData are override hooks, run before the configuration tables
            // exist.
            PrepareData();
            LoadData();
            // The header, period-group, period and column tables are created empty here; the
            // header row itself is created or read below.
            PrepareMetricHeaderTable();
            PrepareMetricPeriodGroupTable();
            PrepareMetricPeriodTable();
            PrepareMetricColumnTable();

            // On a dashboard the persisted MetricHeaderId decides what is shown; otherwise
            // RequestedMetricHeaderId does, with 0 meaning the table's default configuration.
            if (ResidesOnDashboard)
            {
                intMetricHeaderId = MetricHeaderId;
            }
            else if (RequestedMetricHeaderId == 0)
            {
                // The default lookup also reports whether that default lives in the license
                // database, which redirects the reads below.
                intMetricHeaderId = ExtCore_SqlTable_MetricDefault.GetDefaultMetricConfig(context, null, sqltableBase.TableId, out flgPullFromLicense);
                PullConfigurationFromLicense = flgPullFromLicense;
            }
            else
            {
                intMetricHeaderId = RequestedMetricHeaderId;

                // -1 is mapped to 0 before the special-id checks.
                if (intMetricHeaderId == -1)
                {
                    intMetricHeaderId = 0;
                }
            }

            // Points the three stored configuration tables at the license or the primary database.
            // sqlmetricperiod is only generated in memory, so it is not pointed anywhere.
            if (PullConfigurationFromLicense)
            {
                sqlmetricheader.sqldatabase = context.global.sqldatabaseLicense;
                sqlmetriccolumn.sqldatabase = context.global.sqldatabaseLicense;
                sqlmetricperiodgroup.sqldatabase = context.global.sqldatabaseLicense;
            }
            else
            {
                sqlmetricheader.sqldatabase = context.global.sqldatabasePrimary;
                sqlmetriccolumn.sqldatabase = context.global.sqldatabasePrimary;
                sqlmetricperiodgroup.sqldatabase = context.global.sqldatabasePrimary;
            }

            // Special wide id: start from a blank header with id 0 and all leading columns shown,
            // with no metric columns and no periods.
            if (intMetricHeaderId == (int)ExtCore_Enum_SpecialMetricHeaderId.SpecialWide)
            {
                intMetricHeaderId = 0;
                sqlmetricheader.ShowIncludeColumn.Data = true;
                sqlmetricheader.ShowPeriodDescriptionColumn.Data = true;
                sqlmetricheader.ShowPeriodDateColumns.Data = true;
                sqlmetricheader.CreateDataRow();
            }
            else if (intMetricHeaderId == (int)ExtCore_Enum_SpecialMetricHeaderId.SpecialUndefined)
            {
                sqlmetricheader.ShowIncludeColumn.Data = true;
                sqlmetricheader.ShowPeriodDescriptionColumn.Data = true;
                sqlmetricheader.ShowPeriodDateColumns.Data = true;
                sqlmetricheader.CreateDataRow();

                if (ProgrammaticallyDefineMetrics)
                {
                    LoadPeriodGroups();                                         // call application overridden routine
                    DefineMetrics();                                            // call application overridden routine
                }
            }
            else
            {
                // Any other id: one group read fetches the header, its metric columns and its
                // period groups with a single integer parameter.
                ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
                sqlparm = sqlgroupread.AddParm_Integer(intMetricHeaderId);
                sqlgroupread.Read(sqlmetricheader, sqlmetricheader.SelectID_New(sqlparm));
                sqlgroupread.Read(sqlmetriccolumn, sqlmetriccolumn.SelectRowsForHeader(sqlparm));
                sqlgroupread.Read(sqlmetricperiodgroup, sqlmetricperiodgroup.SelectRowsForHeader(sqlparm));
                sqlgroupread.Send(null);

                // No header row means the stored configuration is gone; the panel warns and
                // continues with a blank header.
                if (sqlmetricheader.dtable.Rows.Count == 0)
                {
                    string strWarning = "A metric configuration associated with a metric display item on your dashboard appears to have been deleted.  ";
                    strWarning += "The restoration of the dashboard will continue, but with this display in an initialized state.  ";
                    strWarning += "Therefore, after the dashboard has been completely restored, you will want to select either a predefined or a save configuration file for this display item.";
                    ExtCore_Util.DisplayWarning(context, this, strWarning);
                    intMetricHeaderId = 0;
                    sqlmetricheader.ShowIncludeColumn.Data = true;
                    sqlmetricheader.ShowPeriodDescriptionColumn.Data = true;
                    sqlmetricheader.ShowPeriodDateColumns.Data = true;
                    sqlmetricheader.CreateDataRow();
                }
                else
                {
                    // Instance ids are renumbered per column id before anything uses them, and the
                    // groups' virtual columns are refreshed.
                    UpdateAdditionalInstanceIds();
                    sqlmetricperiodgroup.UpdateVirtualColumns();

                    // A header id must match exactly one header row; any other count throws.
                    if (sqlmetricheader.dtable.Rows.Count != 1)
                    {
                        throw new ExtCore_Exception();
                    }

                    sqlmetricheader.GetData(0);
                    // The header's view flags replace any deserialized ones, with the priority
                    // grid, chart, side-by-side, over-under, and grid when none is set.
                    ShowGrid = false;
                    ShowChart = false;
                    ShowSideBySide = false;
                    ShowOverUnder = false;

                    if (sqlmetricheader.ShowGrid.Data)
                    {
                        ShowGrid = true;
                    }
                    else if (sqlmetricheader.ShowChart.Data)
                    {
                        ShowChart = true;
                    }
                    else if (sqlmetricheader.ShowSideBySide.Data)
                    {
                        ShowSideBySide = true;
                    }
                    else if (sqlmetricheader.ShowOverUnder.Data)
                    {
                        ShowOverUnder = true;
                    }
                    else
                    {
                        ShowGrid = true;
                    }
                    
                    // An empty chart type in the header keeps the default column chart.
                    if (sqlmetricheader.ChartType.Text != "")
                    {
                        strChartType = sqlmetricheader.ChartType.Text;
                    }
                }
            }

            // MetricHeaderId is taken from the current header row rather than from the resolved
            // id.
            MetricHeaderId = sqlmetricheader.MetricHeaderId.Data;
            // Pipeline order matters: periods, then one table per period, then the info table and
            // its descriptors, then the data read that fills it.
            GeneratePeriodDetail();
            PrepareTableList();
            PrepareMetricInfoTable();
            LoadMetricInfo();

            // The grid starts at 600 by 240 pixels, shows a summary row without a caption, and is
            // bound to the info table.
            DataGridUnit = new ExtDesk_DataGridUnit(context);
            DataGridUnit.Size = new Size(600, 240);
            DataGridUnit.ShowSummary = true;
            DataGridUnit.ShowCaption = false;
            DataGridUnit.AllowExport = AllowExport;
            DataGridUnit.PrepareBase();
            DataGridUnit.SetDataSource(sqlmetricinfo);
            DataGridUnit.AnchorAllSides();
            // PrepareGrid creates the columns before the include header, the summary row and the
            // handlers are set up.
            PrepareGrid();
            DataGridUnit.SetIncludeHeader(CheckBoxState.CheckedNormal);
            DataGridUnit.PrepareSummaryGrid();
            DataGridUnit.PrepareHandlers();
            SetSeparators();
            // The tool strip must exist before CreateChart, which uses StripSplitButton_Series as
            // its series menu, and before the Display methods, which set the toolbar buttons.
            PrepareToolStrip(ToolStrip);

            CreateChart(strChartType);

            // Exactly one view flag must be set at this point; if none is, Prepare throws.
            if (ShowGrid)
            {
                DisplayGrid();
            }
            else if (ShowChart)
            {
                DisplayChart();
            }
            else if (ShowSideBySide)
            {
                DisplaySideBySide();
            }
            else if (ShowOverUnder)
            {
                DisplayOverUnder();
            }
            else
            {
                throw new ExtCore_Exception();
            }

            // Control, post-layout and button hooks run after the view is in place;
            // PrepareControls_After re-applies the splitter positions.
            PrepareControls(null, null);
            PrepareControls_After();
            PrepareControlButtons();

            if (ToolStrip != null)
            {
                PrepareToolStrip_After(ToolStrip);
            }

            SetEnableStatus();

            // Unless a size was set explicitly, PanelMain is sized to fit its content, no smaller
            // than its minimum size and the width of the control buttons.
            if (!SizeExplicitlySet)
            {
                savedcontrol = ExtDesk_Control.SaveClearAnchor(context, PanelMain.Controls);
                PanelMain.Size = PanelMain.GetSizeUsed(PadRight, PadBottom);
                // Example: buttons using 300 pixels give a minimum width of 320, or 400 in
                // developer mode.
                intWidthMin = ControlButtonWidthUsage + 20;

                if (context.global.Developer)
                {
                    intWidthMin += 80;
                }

                PanelMain.Size = ExtCore_Size.GetMaximum(context, PanelMain.Size, PanelMain.OurMinimumSize);

                // The two branches differ only in whether the anchors are restored before or after
                // DesignSize is recorded.
                if (SupportsResizing)
                {
                    ExtDesk_Control.RestoreAnchor(savedcontrol);

                    if (PanelMain.Width < intWidthMin)
                    {
                        PanelMain.Width = intWidthMin;
                    }

                    DesignSize = PanelMain.Size;
                }
                else
                {
                    if (PanelMain.Width < intWidthMin)
                    {
                        PanelMain.Width = intWidthMin;
                    }

                    DesignSize = PanelMain.Size;
                    ExtDesk_Control.RestoreAnchor(savedcontrol);
                }
            }

            // PanelMain is anchored top-left while the form is sized to it plus the height
            // difference between the panels, then anchored on all sides so it follows later
            // resizes.
            PanelMain.AnchorTopLeft();
            this.Size = new Size(PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels);
            PanelMain.AnchorAllSides();

            // Handlers are registered last, so activation and closing logic never runs on a
            // half-prepared panel.
            RegisterActivated(OnActivated);
            Register_FormClosing(Wrap_FormClosing);
            Initializing = false;
            PrepareCalled = true;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareAfterLaunch.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void PrepareAfterLaunch()
        {
            // Row separators are re-applied once the panel has been launched.
            SetSeparators();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareControlButtons.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void PrepareControlButtons()
        {
            // The Close and Save Configuration buttons are added only when ShowCloseButton is set.
            // Save starts disabled until the configuration changes, and lock processing is turned
            // off for Close.
            if (ShowCloseButton)
            {
                CreateControlButton_Close().Extension.PerformLockProcessing = false;
                ctlSave = CreateControlButton("Save Configuration", 140, ExtDesk_Icon.save16, OnClick_SaveConfig);
                ctlSave.Enabled = false;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareControls.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareControls_After.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void PrepareControls_After()
        {
            // Re-applies the saved splitter position for whichever split view is active, after the
            // control hooks have run.
            SetSeparators();

            if (ShowSideBySide)
            {
                SplitContainer.SplitterDistance = SplitterDistanceLeft;
            }

            if (ShowOverUnder)
            {
                SplitContainer.SplitterDistance = SplitterDistanceTop;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareData.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public virtual void PrepareData()
        {
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareGrid.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public virtual void PrepareGrid()
        {
            // Columns are created non-sortable, so rows stay in the generated period order with
            // their separators; multi-select is turned on afterwards.
            DataGridUnit.datagridview.InitialSortMode = DataGridViewColumnSortMode.NotSortable;
            PrepareGridColumnsFromSpec();
            DataGridUnit.SetLastColumnDummyDividerIfAppropriate();
            DataGridUnit.datagridview.MultiSelect = true;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareGridColumnsFromSpec.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void PrepareGridColumnsFromSpec()
        {
            // The four fixed columns are created first so they take the leading display positions.
            // Each stores its info-table column id in its extension.
            GridColumn_Include = DataGridUnit.CreateIncludeColumn();
            GridColumn_Include.Width = Width_Incl;
            GridColumn_Include.Visible = sqlmetricheader.ShowIncludeColumn.Data;
            GridColumn_Include.GetExtension().ID = sqlmetricinfo.Include.ColumnId;
            // Include checkbox changes are routed to OnBoolChanged_Include, which rebuilds the
            // chart series.
            DataGridUnit.RegisterBoolChanged(OnBoolChanged_Include);

            GridColumn_Period = DataGridUnit.CreateTextBoxColumn(sqlmetricinfo.PeriodLabel, "Period", Width_Period);
            GridColumn_Period.Width = Width_Period;
            GridColumn_Period.Visible = sqlmetricheader.ShowPeriodDescriptionColumn.Data;
            GridColumn_Period.GetExtension().ID = sqlmetricinfo.PeriodLabel.ColumnId;

            GridColumn_BaseDate = DataGridUnit.CreateTextBoxColumn_Date(sqlmetricinfo.BaseDate, "Start Date");
            GridColumn_BaseDate.Width = Width_StartDate;
            GridColumn_BaseDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;

            // IncludePeriodDates can hide the date columns even when the header asks to show them.
            if (!IncludePeriodDates)
            {
                GridColumn_BaseDate.Visible = false;
            }

            GridColumn_BaseDate.GetExtension().ID = sqlmetricinfo.BaseDate.ColumnId;

            GridColumn_LimitDate = DataGridUnit.CreateTextBoxColumn_Date(sqlmetricinfo.LimitDate, "End Date");
            GridColumn_LimitDate.Width = Width_EndDate;
            GridColumn_LimitDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;

            if (!IncludePeriodDates)
            {
                GridColumn_LimitDate.Visible = false;
            }

            GridColumn_LimitDate.GetExtension().ID = sqlmetricinfo.LimitDate.ColumnId;
            // The end-date column gets 2 extra pixels beyond Width_EndDate.
            GridColumn_LimitDate.Width += 2;
            DataGridUnit.Freeze();
            PrepareGridColumnsFromSpec_MetricPortion();
        }

        public void PrepareGridColumnsFromSpec_MetricPortion()
        {
            // Creates one grid column per metric-column row that PrepareMetricInfoTable tagged
            // with an info-table descriptor; untagged rows, whose columns were not found on the
            // base table, are skipped. Decimal descriptors use CreateTextBoxColumn_Format2 and
            // integer ones CreateTextBoxColumn_Format0.
            for (int intRow = 0; intRow < sqlmetriccolumn.dtable.Rows.Count; intRow++)
            {
                sqlmetriccolumn.GetData(intRow);
                object objValue = sqlmetriccolumn.GetDataRowTag();

                if (objValue == null || objValue is DBNull)
                {
                    continue;
                }

                ExtCore_DescObj descobjCol = (ExtCore_DescObj)objValue;
                DataGridViewColumn datagridviewcol;

                if (descobjCol is ExtCore_DescDecimal)
                {
                    ExtCore_DescDecimal descdecimal = (ExtCore_DescDecimal)descobjCol;
                    datagridviewcol = DataGridUnit.CreateTextBoxColumn_Format2(descdecimal, sqlmetriccolumn.Heading.Text, sqlmetriccolumn.Width.Data);
                }
                else if (descobjCol is ExtCore_DescInteger)
                {
                    ExtCore_DescInteger descinteger = (ExtCore_DescInteger)descobjCol;
                    datagridviewcol = DataGridUnit.CreateTextBoxColumn_Format0(descinteger, sqlmetriccolumn.Heading.Text, sqlmetriccolumn.Width.Data);
                }
                else
                {
                    continue;
                }
                // The extension links the grid column to its descriptor and to its metric-column
                // row. The configuration callback and SaveConfig_CommonToSaveAndSaveAs_Part2 rely
                // on MetricColumnDrow to update and save the right row.
                datagridviewcol.GetExtension().ID = descobjCol.ColumnId;
                datagridviewcol.GetExtension().AdditionalInstanceId = descobjCol.AdditionalInstanceId;
                datagridviewcol.GetExtension().descobjUseWithCaution = descobjCol;
                datagridviewcol.GetExtension().MetricColumnDrow = sqlmetriccolumn.drow;
                datagridviewcol.Visible = sqlmetriccolumn.Visible.Data;
                datagridviewcol.GetExtension().SetSeparator(sqlmetriccolumn.SeparatorNeeded.Data);

                // The grid's total row is activated as soon as any metric column is summable.
                if (sqlmetriccolumn.IsSummable.Data)
                {
                    DataGridUnit.ActivateSummary_Total();
                }
            }
        }

        public void PrepareMetricColumnTable()
        {
            // ProvideTagInDataRow lets each metric-column row carry the info-table descriptor that
            // PrepareMetricInfoTable attaches, which PrepareGridColumnsFromSpec_MetricPortion
            // reads back.
            sqlmetriccolumn = new ExtCore_SqlTable_MetricColumn(context);
            sqlmetriccolumn.ProvideTagInDataRow = true;		                        // provide Tag in filter
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.MetricColumnId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.MetricHeaderId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.MetricType);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.ColumnId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.AdditionalInstanceId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.FormatString);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Heading);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.IsSummable);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.SeparatorNeeded);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Sequence);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Visible);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.VisibleInChart);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Width);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Derivation);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereSQL);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereCommitteeId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereElectionId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereEmailCampaignId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereEmailDomainId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereEventId);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereLicenseLengthSelection);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.WhereSnapshot);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.ChartDecimalPositions);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.ChartShowCurrencySymbol);
            sqlmetriccolumn.SelectColumn(sqlmetriccolumn.ShowDataLabel);
            sqlmetriccolumn.CreateDataTable();

            // Redirected here as well as in Prepare, so the table points at the license database
            // from the moment it is created.
            if (PullConfigurationFromLicense)
            {
                sqlmetriccolumn.sqldatabase = context.global.sqldatabaseLicense;
            }
        }

        /// <summary>
        /// Header table with audit, layout and view columns. PublishForClientUse is selected only
        /// when the primary database is the license one, and the dialog code touches it under the
        /// same condition.
        /// </summary>
        public void PrepareMetricHeaderTable()
        {
            sqlmetricheader = new ExtCore_SqlTable_MetricHeader(context);
            sqlmetricheader.SelectColumn(sqlmetricheader.CreateUserId);
            sqlmetricheader.SelectColumn(sqlmetricheader.UpdateUserId);
            sqlmetricheader.SelectColumn(sqlmetricheader.DateCreated);
            sqlmetricheader.SelectColumn(sqlmetricheader.DateUpdated);
            sqlmetricheader.SelectColumn(sqlmetricheader.MetricHeaderId);
            sqlmetricheader.SelectColumn(sqlmetricheader.MetricTableId);
            sqlmetricheader.SelectColumn(sqlmetricheader.ChartType);
            sqlmetricheader.SelectColumn(sqlmetricheader.Name);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowIncludeColumn);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowPeriodDescriptionColumn);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowPeriodDateColumns);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowChart);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowGrid);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowOverUnder);
            sqlmetricheader.SelectColumn(sqlmetricheader.ShowSideBySide);

            if (context.global.sqldatabasePrimary.IsLicense)
            {
                sqlmetricheader.SelectColumn(sqlmetricheader.PublishForClientUse);
            }

            sqlmetricheader.CreateDataTable();

            if (PullConfigurationFromLicense)
            {
                sqlmetricheader.sqldatabase = context.global.sqldatabaseLicense;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareMetricInfoTable.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void PrepareMetricInfoTable()
        {
            // Builds a fresh descriptor list and info table. The columns are the fixed period
            // fields followed by one column per metric-column row found on the base table.
            MetricDescriptorList = new ExtCore_ArrayList(context);

            sqlmetricinfo = new ExtCore_SqlTable_MetricInfo(context);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.Include);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.MetricInfoId);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.BaseDate);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.LimitDate);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.PeriodLabel);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.RowSeparator);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.Year);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.Month);
            sqlmetricinfo.SelectColumn(sqlmetricinfo.Quarter);

            ExtCore_DescInteger descinteger;
            ExtCore_DescObj descobjColFromMetric;
            ExtCore_DescDecimal descdecimal;
            string strSqlColumn;

            for (int intRow = 0; intRow < sqlmetriccolumn.dtable.Rows.Count; intRow++)
            {
                sqlmetriccolumn.GetData(intRow);
                // Creating a missing instance lets a row with a nonzero additional instance id
                // resolve even before that instance exists. A null result means the column id is
                // unknown, and the row is skipped, so it gets no tag and no grid column.
                descobjColFromMetric = sqltableBase.FindColumn_Conditional_CreateInstanceIfMissing(sqlmetriccolumn.ColumnId.Data, sqlmetriccolumn.AdditionalInstanceId.Data);

                if (descobjColFromMetric == null)
                {
                    continue;
                }

                // The info column name is CL, the column id in six digits, and the instance id in
                // two digits when nonzero: id 1234 with instance 2 gives CL00123402, and with
                // instance 0 gives CL001234.
                strSqlColumn = "CL" + sqlmetriccolumn.ColumnId.Data.ToString("000000");

                if (sqlmetriccolumn.AdditionalInstanceId.Data != 0)
                {
                    strSqlColumn += sqlmetriccolumn.AdditionalInstanceId.Data.ToString("00");
                }

                if (descobjColFromMetric is ExtCore_DescDecimal)
                {
                    ExtCore_DescDecimal descdecimalMetric = (ExtCore_DescDecimal)descobjColFromMetric;
                    // The info column takes its heading and decimal places from the base
                    // descriptor and its chart settings from the row. The filter and derivation
                    // values are written onto the base descriptor, where OnClick_Config later
                    // reads them.
                    descdecimal = sqlmetricinfo.CreateDescDecimal(sqlmetriccolumn.ColumnId.Data, strSqlColumn, null, sqlmetriccolumn.Heading.Text, descdecimalMetric.DecimalPositions, false);
                    descdecimal.AdditionalInstanceId = sqlmetriccolumn.AdditionalInstanceId.Data;
                    descdecimal.VisibleInChart = sqlmetriccolumn.VisibleInChart.Data;
                    descdecimal.ChartShowDataLabels = sqlmetriccolumn.ShowDataLabel.Data;
                    descdecimal.ChartShowCurrencySymbol = sqlmetriccolumn.ChartShowCurrencySymbol.Data;
                    descdecimal.ChartDecimalPositions = sqlmetriccolumn.ChartDecimalPositions.Data;
                    descobjColFromMetric.WhereSnapshot = sqlmetriccolumn.WhereSnapshot.Data;
                    descobjColFromMetric.WhereLicenseLengthSelection = sqlmetriccolumn.WhereLicenseLengthSelection.Data;
                    descobjColFromMetric.Derivation = sqlmetriccolumn.Derivation.Text;
                    descobjColFromMetric.Where = sqlmetriccolumn.WhereSQL.Text;
                    descobjColFromMetric.WhereCommitteeID = sqlmetriccolumn.WhereCommitteeId.Data;
                    descobjColFromMetric.WhereElectionID = sqlmetriccolumn.WhereElectionId.Data;
                    descobjColFromMetric.WhereEmailCampaignID = sqlmetriccolumn.WhereEmailCampaignId.Data;
                    descobjColFromMetric.WhereEventID = sqlmetriccolumn.WhereEventId.Data;
                    sqlmetricinfo.SelectColumn(descdecimal);
                    // The tag links the row to its info column, and SetData writes the tag and
                    // working fields back to the row.
                    sqlmetriccolumn.SetDataRowTag(descdecimal);
                    sqlmetriccolumn.SetData();
                    MetricDescriptorList.Add(descdecimal);
                }
                else if (descobjColFromMetric is ExtCore_DescInteger)
                {
                    // Integer counterpart: same naming, chart settings and filter copying, with no
                    // decimal places to carry over.
                    descinteger = sqlmetricinfo.CreateDescInteger(sqlmetriccolumn.ColumnId.Data, strSqlColumn, null, sqlmetriccolumn.Heading.Text, (ExtCore_Delegate_GetDerivation)null);
                    descinteger.AdditionalInstanceId = sqlmetriccolumn.AdditionalInstanceId.Data;

                    descinteger.VisibleInChart = sqlmetriccolumn.VisibleInChart.Data;

                    if (descinteger.VisibleInChart)
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - visible in chart");
                    }

                    descinteger.ChartShowDataLabels = sqlmetriccolumn.ShowDataLabel.Data;
                    descinteger.ChartShowCurrencySymbol = sqlmetriccolumn.ChartShowCurrencySymbol.Data;
                    descinteger.ChartDecimalPositions = sqlmetriccolumn.ChartDecimalPositions.Data;
                    descobjColFromMetric.WhereSnapshot = sqlmetriccolumn.WhereSnapshot.Data;
                    descobjColFromMetric.WhereLicenseLengthSelection = sqlmetriccolumn.WhereLicenseLengthSelection.Data;
                    descobjColFromMetric.Derivation = sqlmetriccolumn.Derivation.Text;
                    descobjColFromMetric.Where = sqlmetriccolumn.WhereSQL.Text;
                    descobjColFromMetric.WhereCommitteeID = sqlmetriccolumn.WhereCommitteeId.Data;
                    descobjColFromMetric.WhereElectionID = sqlmetriccolumn.WhereElectionId.Data;
                    descobjColFromMetric.WhereEmailCampaignID = sqlmetriccolumn.WhereEmailCampaignId.Data;
                    descobjColFromMetric.WhereEventID = sqlmetriccolumn.WhereEventId.Data;
                    sqlmetricinfo.SelectColumn(descinteger);
                    sqlmetriccolumn.SetDataRowTag(descinteger);
                    sqlmetriccolumn.SetData();
                    MetricDescriptorList.Add(descinteger);
                }
            }

            // The info table's schema is created only after every column has been selected.
            sqlmetricinfo.CreateDataTable();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareMetricPeriodGroupTable.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void PrepareMetricPeriodGroupTable()
        {
            // Period-group table with every field the period generators and the periods dialog
            // use.
            sqlmetricperiodgroup = new ExtCore_SqlTable_MetricPeriodGroup(context);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Include);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.MetricHeaderId);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.MetricPeriodGroupId);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.AbsoluteDates);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.DateBase);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.DateLimit);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Descending);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Description);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.HeadingFormat);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.FiscalYear);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.GroupType);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.IncludeLastYears);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.IncludeCurrentYear);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.NumberLastYears);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.SingleType);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Sequence);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Type);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.YearBase);
            sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.YearLimit);
            sqlmetricperiodgroup.CreateDataTable();

            // Redirected here as well as in Prepare, so the table points at the license database
            // from the moment it is created.
            if (PullConfigurationFromLicense)
            {
                sqlmetricperiodgroup.sqldatabase = context.global.sqldatabaseLicense;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareMetricPeriodTable.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void PrepareMetricPeriodTable()
        {
            // Period table generated in memory from the groups and never read from a database.
            sqlmetricperiod = new ExtCore_SqlTable_MetricPeriod(context);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.DateBase);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.DateLimit);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.DateSelectionId);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.MetricPeriodId);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.PeriodHeaderId);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.PeriodLabel);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.Sequence);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.RowSeparator);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.Year);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.Month);
            sqlmetricperiod.SelectColumn(sqlmetricperiod.Quarter);
            sqlmetricperiod.CreateDataTable();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareTableList.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void PrepareTableList()
        {
            // Creates one fresh base-table instance per period row, copies the base identity into
            // it, and selects the metric columns with that period's dates and filters. Each call
            // replaces the list with a new one.
            ExtCore_SqlTable sqltable;
            TableList = new ExtCore_ArrayList(context);

            for (int intRow = 0; intRow < sqlmetricperiod.dtable.Rows.Count; intRow++)
            {
                sqlmetricperiod.GetData(intRow);
                sqltable = sqltableBase.GetInstance();                                             // this is so we get a table with the same fingerprint, and have descendants check too
                // Each instance gets its own user virtual descriptors, so its column lookups match
                // the base table's.
                sqltable.CreateUserVirtualDescriptors();
                sqltable.descintegerIdentity.Data = sqltableBase.descintegerIdentity.Data;
                PrepareTableList_Period(sqltable, sqlmetricperiod.DateSelectionId.Data, sqlmetricperiod.DateBase.Data, sqlmetricperiod.DateLimit.Data);
                TableList.Add(sqltable);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareTableList_Period.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void PrepareTableList_Period(ExtCore_SqlTable sqltable, int intDateSelectionId, DateTime dateBase, DateTime dateLimit)
        {
            // Selects each metric column on one period's table instance, with the period's date
            // range and the row's filters. A second row with the same column id finds the
            // descriptor already selected: a derived column is then cloned as a further instance,
            // and any other column throws.
            bool flgValueInRow;    

            for (int intRow = 0; intRow < sqlmetriccolumn.dtable.Rows.Count; intRow++)
            {
                sqlmetriccolumn.GetData(intRow);
                string strDerivation;
                // The lookup is by column id only, so every row with a repeated column id first
                // lands on the same descriptor.
                ExtCore_DescObj descobjColFromTable = sqltable.FindColumn_Conditional(sqlmetriccolumn.ColumnId.Data);

                if (descobjColFromTable == null)
                {
                    continue;
                }

                if (descobjColFromTable.Selected)
                {
                    if (!descobjColFromTable.IsDerived)
                    {
                        throw new ExtCore_Exception("Column \"" + descobjColFromTable.DebugName + "\" is already selected.");
                    }

                    // The parent's suffix counter rises by one per clone: the second use of a
                    // derived column named Total becomes instance 1 named Total01, and a third
                    // becomes instance 2 named Total02.
                    ExtCore_DescObj descobjParent = descobjColFromTable;
                    descobjColFromTable = descobjParent.GetClone();
                    descobjParent.LastAdditionalInstanceSuffix++;
                    descobjColFromTable.AdditionalInstanceId = descobjParent.LastAdditionalInstanceSuffix;
                    descobjColFromTable.Name += descobjParent.LastAdditionalInstanceSuffix.ToString("00");
                    descobjParent.AdditionalInstances.Add(descobjColFromTable);
                    flgValueInRow = false;
                    // Keeps the metric-column row's instance id equal to the clone's;
                    // LoadMetricInfo_Period finds values by this pair of ids.
                    sqlmetriccolumn.AdditionalInstanceId.AssignIfDifferent(descobjColFromTable.AdditionalInstanceId, ref flgValueInRow);

                    if (flgValueInRow)
                    {
                        sqlmetriccolumn.SetData();
                    }
                }

                // Every period instance gets explicit from and to dates, and the null-value flags
                // are cleared so that both bounds apply.
                descobjColFromTable.WhereDateFrom = dateBase;
                descobjColFromTable.WhereDateFromNullValue = false;
                descobjColFromTable.WhereDateTo = dateLimit;
                descobjColFromTable.WhereDateToNullValue = false;
                descobjColFromTable.Where = sqlmetriccolumn.WhereSQL.Text;
                descobjColFromTable.WhereCommitteeID = sqlmetriccolumn.WhereCommitteeId.Data;
                descobjColFromTable.WhereElectionID = sqlmetriccolumn.WhereElectionId.Data;
                descobjColFromTable.WhereEmailCampaignID = sqlmetriccolumn.WhereEmailCampaignId.Data;
                descobjColFromTable.WhereEventID = sqlmetriccolumn.WhereEventId.Data;
                descobjColFromTable.WhereSnapshot = sqlmetriccolumn.WhereSnapshot.Data;
                descobjColFromTable.WhereLicenseLengthSelection = sqlmetriccolumn.WhereLicenseLengthSelection.Data;

                // Date placeholders in the derivation are replaced with quoted dates. Example: for
                // a period from January 1 to March 31, the day-after placeholder becomes April 1.
                // Only the all-upper and all-lower spellings are replaced.
                if (descobjColFromTable.AllowDerivationUpdate == true)
                {
                    strDerivation = sqlmetriccolumn.Derivation.Text;
                    strDerivation = strDerivation.Replace("[PERIOD_START_DATE]", ExtCore_DateTime.ToQuotedString(context, dateBase));
                    strDerivation = strDerivation.Replace("[period_start_date]", ExtCore_DateTime.ToQuotedString(context, dateBase));
                    strDerivation = strDerivation.Replace("[PERIOD_END_DATE]", ExtCore_DateTime.ToQuotedString(context, dateLimit));
                    strDerivation = strDerivation.Replace("[period_end_date]", ExtCore_DateTime.ToQuotedString(context, dateLimit));
                    strDerivation = strDerivation.Replace("[DAY_AFTER_PERIOD_END_DATE]", ExtCore_DateTime.ToQuotedString(context, dateLimit.AddDays(1)));
                    strDerivation = strDerivation.Replace("[day_after_period_end_date]", ExtCore_DateTime.ToQuotedString(context, dateLimit.AddDays(1)));
                    descobjColFromTable.Derivation = strDerivation;
                }

                sqltable.SelectColumn(descobjColFromTable);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareToolStrip.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            // Creates the tool strip buttons and wires them to the click handlers of this class.
            StripButton_Refresh = toolstrip.AddButton("Refresh", "Refresh data by reloading from database.", ExtDesk_Icon.refresh_square16, OnClick_Refresh);

            toolstrip.AddSeparator();

            StripButton_ShowGrid = toolstrip.AddButton(null, "Display metrics in the form of a grid.", ExtDesk_Icon.grid_16, OnClick_ShowGrid);
            string strText = "Show metrics in both grid and chart form.  If both forms are currently displayed, the split orientation will be toggled between horizontal and vertical.";

            StripButton_SplitSideBySide = toolstrip.AddButton(null, strText, ExtDesk_Icon.mdi_tilevert16, OnClick_SplitSideBySide);
            StripButton_SplitOverUnder = toolstrip.AddButton(null, strText, ExtDesk_Icon.mdi_tilehztl16, OnClick_SplitOverUnder);
            // The over-under button starts hidden; the Display methods switch which split button
            // is visible.
            StripButton_SplitOverUnder.Visible = false;

            StripButton_ShowChart = toolstrip.AddButton(null, "Display metrics in chart form.", ExtDesk_Icon.statistics16, OnClick_ShowChart);

            toolstrip.AddSeparator();

            StripSplitButton_Series = toolstrip.AddSplitButton("Chart", "Specify which metrics to display on chart.", null, OnClick_Metrics);

            toolstrip.AddSeparator();

            StripButton_Export = toolstrip.AddButton(null, "Export contents of grid.", ExtDesk_Icon.export16, OnClick_Export);
            StripDropDownButton_Print = toolstrip.AddDropDownButton(null, "Print contents of data grid and/or chart", ExtDesk_Icon.print16);
            StripDropDownButton_Print.Add("Print data grid", OnClick_PrintGrid);
            StripDropDownButton_Print.Add("Print chart", OnClick_Print_Chart);

            toolstrip.AddSeparator();

            // The Configure drop-down is filled by LoadConfigDropDown.
            StripDropDownButton_Config = toolstrip.AddDropDownButton("Configure", "Configure metrics display (columns, periods, options, etc.).", null);

            LoadConfigDropDown();

            // On a dashboard the title and time-stamp labels are not created, so StripLabel_Title
            // and StripLabel_TimeStamp stay null there.
            if (!ResidesOnDashboard)
            {
                toolstrip.AddSeparator();
                string strLabel;
                string strTooltip;
                GetLabelAndToolTip(out strLabel, out strTooltip);
                StripLabel_Title = toolstrip.AddLabel(strLabel, strTooltip);
                StripLabel_Title.SetFontBold();
                string strTimeStamp = GetTimeStamp();
                StripLabel_TimeStamp = toolstrip.AddLabel(strTimeStamp, null);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // PrepareToolStrip_After.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void PrepareToolStrip_After(ExtDesk_ToolStrip toolstrip)
        {
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // RefreshChartSeries.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void RefreshChartSeries()
        {
            // Rebuilds the chart's series from the current check state of the series menu items.
            // Only plain series are created, each stored in its item's Tag2, and unchecked metrics
            // get no series.
            Chart.Series.Clear();
            ExtCore_DescObj descobjCol;
            List<ExtCore_DescObj> arraylistRowDescriptors = new List<ExtCore_DescObj>();
            arraylistRowDescriptors.Add(sqlmetricinfo.PeriodLabel);
            ExtDesk_ToolStripMenuItem stripmenuitem;
            string strSeriesName;

            for (int intRow = 0; intRow < MetricDescriptorList.Count; intRow++)
            {
                descobjCol = (ExtCore_DescObj)MetricDescriptorList[intRow];
                stripmenuitem = CompactChart.ctlSeries.FindMenuItem(descobjCol);

                if (stripmenuitem.Checked)
                {
                    strSeriesName = descobjCol.GetDisplayLabelWithoutHyphens();
                    stripmenuitem.Tag2 = Chart.AddSeries(strSeriesName, sqlmetricinfo, arraylistRowDescriptors, descobjCol);
                }
            }

            // The Y axis is rescaled after the series are re-added.
            CompactChart.SetYAxisScale();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // RefreshDashboardData.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void RefreshDashboardData()
        {
            // A dashboard data refresh runs the same path as the Refresh button.
            ActionRefresh();
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // ReplaceSymbols.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public string ReplaceSymbols(string strSource, int intYear)
        {
            // Replaces the year symbols case-insensitively: [Year] and [YYYY] become the full
            // year, while [Yr] and [YY] become the year minus 2000. Example: "FY[YY] ([Year])"
            // with 2016 gives "FY16 (2016)".
            int intYearLowerTwoDigits;
            string strYear;
            string strResult = strSource;

            strYear = intYear.ToString();
            strResult = ExtCore_String.ReplaceCaseInsensitive(context, strResult, "[Year]", strYear);
            strResult = ExtCore_String.ReplaceCaseInsensitive(context, strResult, "[YYYY]", strYear);

            intYearLowerTwoDigits = intYear - 2000;
            strYear = intYearLowerTwoDigits.ToString();
            strResult = ExtCore_String.ReplaceCaseInsensitive(context, strResult, "[Yr]", strYear);
            strResult = ExtCore_String.ReplaceCaseInsensitive(context, strResult, "[YY]", strYear);
            return strResult;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // RestoreIncludeSettings.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void RestoreIncludeSettings()
        {
            // Works in two passes. The first checks that the saved list has the same length and
            // the same period labels in the same order, and returns without changes on any
            // mismatch. The second clears Include on rows whose saved flag was false; rows are
            // never set back to true, since LoadMetricInfo_Period creates them included.
            ExtCore_Tuple tuple;

            if (IncludeSettings.Count != sqlmetricinfo.dtable.Rows.Count)
            {
                return;
            }

            int intTuple = 0;

            for (int intRow = 0; intRow < sqlmetricinfo.dtable.Rows.Count; intRow++)
            {
                sqlmetricinfo.GetData(intRow);
                tuple = (ExtCore_Tuple)IncludeSettings[intTuple];

                if (sqlmetricinfo.PeriodLabel.Text != tuple.String1)
                {
                    return;
                }

                intTuple++;
            }

            intTuple = 0;

            for (int intRow = 0; intRow < sqlmetricinfo.dtable.Rows.Count; intRow++)
            {
                sqlmetricinfo.GetData(intRow);
                tuple = (ExtCore_Tuple)IncludeSettings[intTuple];

                if (tuple.Bool2 == false)
                {
                    sqlmetricinfo.Include.Data = false;
                    sqlmetricinfo.SetData();
                }

                intTuple++;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // RestoreMetricSelectionSettings.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void RestoreMetricSelectionSettings()
        {
            // Unchecks every metric menu item and then applies the saved flags by item text.
            // Example: settings A=true and C=false over items A, B and C leave A checked and B and
            // C unchecked.
            ExtCore_Tuple tuple;
            ExtDesk_ToolStripMenuItem[] rgstripmenuitemSeries;
            ExtDesk_ToolStripMenuItem stripmenuitemSeries;

            rgstripmenuitemSeries = CompactChart.ctlSeries.GetDropDownMenuItems((int)ExtDesk_Group.MetricItems);

            for (int intSeries = 0; intSeries < rgstripmenuitemSeries.Length; intSeries++)
            {
                stripmenuitemSeries = rgstripmenuitemSeries[intSeries];
                stripmenuitemSeries.Checked = false;
            }

            for (int intRestoredSeries = 0; intRestoredSeries < MetricSelectionSettings.Count; intRestoredSeries++)
            {
                tuple = (ExtCore_Tuple)MetricSelectionSettings[intRestoredSeries];

                for (int intSeries = 0; intSeries < rgstripmenuitemSeries.Length; intSeries++)
                {
                    stripmenuitemSeries = rgstripmenuitemSeries[intSeries];

                    if (stripmenuitemSeries.Text == tuple.String1)
                    {
                        stripmenuitemSeries.Checked = tuple.Bool2;
                        break;
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SaveConfig.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void SaveConfig()
        {
            ExtCore_SqlConn sqlconn = null;
            ExtCore_SqlTable_MetricHeader sqlmetricheader2;

            // Configurations pulled from the license database cannot be saved in place and throw;
            // Save As must be used.
            if (PullConfigurationFromLicense)
            {
                throw new ExtCore_Exception();
            }

            if (sqlmetricheader == null)
            {
                throw new ExtCore_Exception();
            }

            sqlmetricheader2 = new ExtCore_SqlTable_MetricHeader(context);
            sqlmetricheader2.SelectColumn(sqlmetricheader2.MetricHeaderId);

            // SqlReadConditional serves as an existence check: a nonzero result is treated as the
            // header row being gone, and the user is sent to Save As instead.
            if (sqlmetricheader2.SqlReadConditional(null, sqlmetricheader.MetricHeaderId.Data) != 0)
            {
                ExtDesk_Util.DisplayError(this, "Metric configuration \"" + sqlmetricheader.Name.Text + "\" appears to have been deleted.  Please select the SaveAs menu option.");
                return;
            }

            // Inside one audit transaction the header's column and period-group rows are deleted
            // and then reinserted from the current state, before the header is updated and the
            // transaction committed. Deleting first keeps the saved rows from doubling.
            sqlmetricheader.BeginAuditTran(ref sqlconn, sqlmetricheader.TableId, sqlmetricheader.MetricHeaderId.Data,
                "Metric configuration saved: " + sqlmetricheader.GetDescription());
            sqlmetriccolumn.DeleteRowsForHeader(sqlconn, sqlmetricheader.MetricHeaderId.Data);
            sqlmetricperiodgroup.DeleteRowsForHeader(sqlconn, sqlmetricheader.MetricHeaderId.Data);
            SaveConfig_CommonToSaveAndSaveAs_Part1();
            sqlmetricheader.DateUpdated.Data = System.DateTime.Now;
            sqlmetricheader.UpdateUserId.Data = context.global.LogonUserIdFromUserTable;
            SaveConfig_CommonToSaveAndSaveAs_Part2(sqlconn);
            sqlmetricheader.SqlUpdate(sqlconn, sqlmetricheader.MetricHeaderId.Data);
            sqlmetricheader.CommitAuditTran(ref sqlconn);
        }

        /// <summary>
        /// Copies the current view flags and chart type into the header row before it is written.
        /// </summary>
        public void SaveConfig_CommonToSaveAndSaveAs_Part1()
        {
            sqlmetricheader.ShowChart.AssignIfDifferent(ShowChart);
            sqlmetricheader.ShowGrid.AssignIfDifferent(ShowGrid);
            sqlmetricheader.ShowOverUnder.AssignIfDifferent(ShowOverUnder);
            sqlmetricheader.ShowSideBySide.AssignIfDifferent(ShowSideBySide);
            sqlmetricheader.ChartType.AssignIfDifferent(CompactChart.ChartType);
        }

        /// <summary>
        /// Inserts metric-column rows in grid display order from position 4, renumbering Sequence
        /// as 1000, 2000 and so on, with width and chart settings taken from the live grid column
        /// and descriptor. Every period-group row is then inserted under the header id.
        /// </summary>
        public void SaveConfig_CommonToSaveAndSaveAs_Part2(ExtCore_SqlConn sqlconn)
        {
            int intSeq = 0;
            DataGridViewColumn datagridviewcol = null;
            ExtCore_DescObj descobjCol;

            for (int intDisplayIndex = 4; intDisplayIndex < 5000; intDisplayIndex++)
            {
                datagridviewcol = Find_ByDisplayIndex(intDisplayIndex);

                if (datagridviewcol == default(DataGridViewColumn))
                {
                    break;
                }

                descobjCol = datagridviewcol.GetExtension().descobjUseWithCaution;
                sqlmetriccolumn.GetData(datagridviewcol.GetExtension().MetricColumnDrow);
                sqlmetriccolumn.MetricHeaderId.Data = sqlmetricheader.MetricHeaderId.Data;
                intSeq += 1000;
                sqlmetriccolumn.Sequence.Data = intSeq;
                sqlmetriccolumn.Width.Data = datagridviewcol.Width;
                sqlmetriccolumn.VisibleInChart.Data = descobjCol.VisibleInChart;
                sqlmetriccolumn.ChartDecimalPositions.Data = descobjCol.ChartDecimalPositions;
                sqlmetriccolumn.ChartShowCurrencySymbol.Data = descobjCol.ChartShowCurrencySymbol;
                sqlmetriccolumn.ShowDataLabel.Data = descobjCol.ChartShowDataLabels;
                sqlmetriccolumn.SqlInsert(sqlconn);
                sqlmetriccolumn.SetData();              // to save OrigColumnId
            }

            for (int intRow = 0; intRow < sqlmetricperiodgroup.dtable.Rows.Count; intRow++)
            {
                sqlmetricperiodgroup.GetData(intRow);
                sqlmetricperiodgroup.MetricHeaderId.Data = sqlmetricheader.MetricHeaderId.Data;
                sqlmetricperiodgroup.SqlInsert(sqlconn);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SaveIncludeSettings.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void SaveIncludeSettings()
        {
            // Captures one (period label, include flag) pair per info row, in row order, for
            // RestoreIncludeSettings to compare against after a reload.
            ExtCore_Tuple tuple;

            if (IncludeSettings == null)
            {
                IncludeSettings = new ExtCore_ArrayList(context);
            }
            else
            {
                IncludeSettings.Clear();
            }

            for (int intRow = 0; intRow < sqlmetricinfo.dtable.Rows.Count; intRow++)
            {
                sqlmetricinfo.GetData(intRow);
                tuple = new ExtCore_Tuple(context, sqlmetricinfo.PeriodLabel.Text, sqlmetricinfo.Include.Data);
                IncludeSettings.Add(tuple);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SaveMetricSelectionSettings.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void SaveMetricSelectionSettings()
        {
            // Captures the text and check state of every metric menu item, for CreateChartSeries
            // and RestoreMetricSelectionSettings.
            ExtCore_Tuple tuple;

            if (MetricSelectionSettings == null)
            {
                MetricSelectionSettings = new ExtCore_ArrayList(context);
            }
            else
            {
                MetricSelectionSettings.Clear();
            }

            foreach (ExtDesk_ToolStripMenuItem stripmenuitemSeries in CompactChart.ctlSeries.GetDropDownMenuItems((int)ExtDesk_Group.MetricItems))
            {
                tuple = new ExtCore_Tuple(context, stripmenuitemSeries.Text, stripmenuitemSeries.Checked);
                MetricSelectionSettings.Add(tuple);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SelectSavedOrPredefined.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void SelectSavedOrPredefined(bool flgPullFromLicense)
        {
            // The selection dialog gets the shared configuration tables and the license or primary
            // choice. On OK the dialog's license flag, which it may have changed, is kept, and the
            // display is rebuilt from what those tables now hold.
            ExtDesk_Compact_MetricSelect selectpredefined = new ExtDesk_Compact_MetricSelect(context, this);
            selectpredefined.sqlmetricheader = sqlmetricheader;
            selectpredefined.sqlmetriccolumn = sqlmetriccolumn;
            selectpredefined.sqlmetricperiodgroup = sqlmetricperiodgroup;
            selectpredefined.TableId = sqltableBase.TableId;
            selectpredefined.PullConfigurationFromLicense = flgPullFromLicense;
            DialogResult dlgresult = selectpredefined.LaunchAsModalDialog();

            try
            {
                if (dlgresult != DialogResult.OK)
                {
                    return;
                }

                PullConfigurationFromLicense = selectpredefined.PullConfigurationFromLicense;           // use updated value
                SelectSavedOrPredefined_Process();
            }
            finally
            {
                selectpredefined.FreeResources();
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SelectSavedOrPredefined_Process.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void SelectSavedOrPredefined_Process()
        {
            // Tears down the split container, grid and chart, then repeats Prepare's pipeline:
            // instance ids, periods, per-period tables, info table, data, grid, chart and the
            // header's view. A header with no view flag set shows the grid rather than throwing.
            int intMetricHeaderId;

            NewProgressOpen(100);
            NewProgressStep("Preparing metric display...");

            try
            {
                // The header id is read from the header table that the selection dialog was
                // handed.
                intMetricHeaderId = sqlmetricheader.MetricHeaderId.Data;
                MetricHeaderId = intMetricHeaderId;
                UpdateAdditionalInstanceIds();

                if (SplitContainer != null)
                {
                    DisposeSplitContainer();
                }

                if (DataGridUnit != null)
                {
                    DataGridUnit.Dispose();
                    DataGridUnit = null;
                }

                if (CompactChart != null)
                {
                    CompactChart.Dispose();
                    CompactChart = null;
                }

                // Periods are cleared before they are regenerated, since GeneratePeriodDetail only
                // appends.
                sqlmetricperiod.SqlClear();
                GeneratePeriodDetail();
                PrepareTableList();
                PrepareMetricInfoTable();
                ExtCore_Application.DoEvents(context);
                LoadMetricInfo();

                DataGridUnit = new ExtDesk_DataGridUnit(context);
                DataGridUnit.Size = new Size(600, 240);
                DataGridUnit.ShowSummary = true;
                DataGridUnit.ShowCaption = false;
                DataGridUnit.AllowExport = AllowExport;
                DataGridUnit.PrepareBase();
                DataGridUnit.SetDataSource(sqlmetricinfo);
                DataGridUnit.AnchorAllSides();
                ExtCore_Application.DoEvents(context);
                PrepareGrid();
                DataGridUnit.SetIncludeHeader();
                DataGridUnit.PrepareSummaryGrid();
                DataGridUnit.PrepareHandlers();
                SetSeparators();
                ExtCore_Application.DoEvents(context);
                CreateChart(sqlmetricheader.ChartType.Text);                        

                if (sqlmetricheader.ShowGrid.Data)
                {
                    DisplayGrid();
                }
                else if (sqlmetricheader.ShowChart.Data)
                {
                    DisplayChart();
                }
                else if (sqlmetricheader.ShowSideBySide.Data)
                {
                    DisplaySideBySide();
                }
                else if (sqlmetricheader.ShowOverUnder.Data)
                {
                    DisplayOverUnder();
                }
                else
                {
                    DisplayGrid();
                }

                // Save is enabled here, and SetEnableStatus below disables it again for an id of
                // 0, a license configuration or a dashboard.
                StripMenuItem_ConfigSave.Enabled = true;
                string strLabel;
                string strTooltip;
                GetLabelAndToolTip(out strLabel, out strTooltip);

                // On a dashboard the title lives on the collapse container's header; elsewhere it
                // is the tool strip label.
                if (ResidesOnDashboard)
                {
                    PanelCollapseContainer.HeaderText = strLabel;
                }
                else
                {
                    StripLabel_Title.Text = strLabel;
                }

                if (PanelCollapseContainer != null)
                {
                    PanelCollapseContainer.HeaderText = strLabel;
                }

                if (WindowTreeNode != null)
                {
                    base.SetWindowTitle(strLabel);
                }

                SetEnableStatus();
            }
            finally
            {
                // The progress display is closed even when the rebuild throws.
                NewProgressClose();
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SerializeProperties.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
        {
            // Writes the view flags, splitter distances, license flag and header id under the
            // element names above, then the chart's own settings. The live splitter distance is
            // captured first for whichever split view is showing.
            base.SerializeProperties(xmlwriter);
            xmlwriter.WriteElementBool(SerializationName_ShowChart, ShowChart);
            xmlwriter.WriteElementBool(SerializationName_ShowGrid, ShowGrid);
            xmlwriter.WriteElementBool(SerializationName_ShowOverUnder, ShowOverUnder);
            xmlwriter.WriteElementBool(SerializationName_ShowSideBySide, ShowSideBySide);

            if (ShowSideBySide)
            {
                SplitterDistanceLeft = SplitContainer.SplitterDistance;
            }

            xmlwriter.WriteElementInteger(SerializationName_SplitterDistanceLeft, SplitterDistanceLeft);

            if (ShowOverUnder)
            {
                SplitterDistanceTop = SplitContainer.SplitterDistance;
            }

            xmlwriter.WriteElementInteger(SerializationName_SplitterDistanceTop, SplitterDistanceTop);
            xmlwriter.WriteElementBool(SerializationName_PullConfigurationFromLicense, PullConfigurationFromLicense);
            xmlwriter.WriteElementInteger(SerializationName_MetricHeaderId, MetricHeaderId);

            CompactChart.SerializeProperties(xmlwriter);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SetEnableStatus.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void SetEnableStatus()
        {
            // Save needs a stored header (nonzero id) that did not come from the license database,
            // and Assign Default needs only a stored header. On a dashboard all configuration
            // items are disabled, and the series button is disabled only in grid-only view.
            if (sqlmetricheader.MetricHeaderId.Data == 0)
            {
                StripMenuItem_ConfigSave.Enabled = false;
                StripMenuItem_ConfigAssignDefault.Enabled = false;
            }
            else
            {
                if (PullConfigurationFromLicense)
                {
                    StripMenuItem_ConfigSave.Enabled = false;
                }
                else
                {
                    StripMenuItem_ConfigSave.Enabled = true;
                }

                StripMenuItem_ConfigAssignDefault.Enabled = true;
            }

            if (ResidesOnDashboard)
            {                                                                   // (Config, SaveConfig and SelectSaved are handled on PortletContainer, if at all)
                StripMenuItem_Config.Enabled = false;
                StripMenuItem_ConfigSave.Enabled = false;
                StripMenuItem_ConfigSaveAs.Enabled = false;
                StripMenuItem_ConfigAssignDefault.Enabled = false;
            }

            if (ShowGrid)
            {
                StripSplitButton_Series.Enabled = false;
            }
            else
            {
                StripSplitButton_Series.Enabled = true;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // SetSeparators.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void SetSeparators()
        {
            // For each displayed row, looks up its info row through the bound DataRowView and,
            // where RowSeparator is set, adds one pixel to both the row height and the divider
            // height.
            ExtDesk_DataGridViewRow row;
            DataRow sqlrow;

            for (int intRow = 0; intRow < DataGridUnit.Rows.Count; intRow++)
            {
                row = (ExtDesk_DataGridViewRow)DataGridUnit.Rows[intRow];
                sqlrow = ((DataRowView)row.DataBoundItem).Row;
                sqlmetricinfo.GetData(sqlrow);

                if (sqlmetricinfo.RowSeparator.Data)
                {
                    row.Height += 1;
                    row.DividerHeight += 1;
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // UpdateAdditionalInstanceIds.
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        public void UpdateAdditionalInstanceIds()
        {
            // Renumbers additional instance ids by how often each column id has appeared so far:
            // the first row with a column id gets 0, the next 1, and so on. Example: column ids
            // 50, 70, 50 receive 0, 0 and 1, matching the clone numbering in
            // PrepareTableList_Period.
            ExtCore_ArrayList lst = new ExtCore_ArrayList(context);

            for (int intRow = 0; intRow < sqlmetriccolumn.dtable.Rows.Count; intRow++)
            {
                sqlmetriccolumn.GetData(intRow);
                ExtCore_Tuple tuple = lst.FindTuple_Object1_ByIntID(sqlmetriccolumn.ColumnId.Data);

                if (tuple == null)
                {
                    tuple = lst.AddTuple(sqlmetriccolumn.ColumnId.Data, 0);
                }
                else
                {
                    tuple.Int2++;
                }

                sqlmetriccolumn.AdditionalInstanceId.Data = tuple.Int2;
                sqlmetriccolumn.SetData();
            }
        }
    }
}
