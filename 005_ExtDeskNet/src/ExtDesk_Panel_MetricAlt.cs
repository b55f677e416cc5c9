using ExtCore;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.Data;

namespace ExtDeskNet
{
	/* ------------------------------------------------------------ */
	/*                  ExtDesk_Panel_MetricAlt class               */
	/* ------------------------------------------------------------ */
	
	/// <summary>
	/// ExtDesk_Panel_MetricAlt class
	/// </summary>
	/// ------------------------------------------------------------
	public abstract class ExtDesk_Panel_MetricAlt : ExtDesk_Panel_Form
	{
		/* ------------------------------------------------------------ */
		/*                           Constants                          */
		/* ------------------------------------------------------------ */
		#region Constants

		public const string SerializationName_ShowChart = "_QD167717";
		public const string SerializationName_ShowGrid = "_QD167719";
		public const string SerializationName_ShowOverUnder = "_QD167720";
		public const string SerializationName_ShowSideBySide = "_QD167721";
		public const string SerializationName_SplitterDistanceLeft = "_QD167723";
		public const string SerializationName_SplitterDistanceTop = "_QD167724";
		public const string SerializationName_PullConfigurationFromLicense = "_QD167714";
		public const string SerializationName_MetricHeaderId = "_QD167708";

        #endregion

		/* ------------------------------------------------------------ */
		/*                           Public fields                      */
		/* ------------------------------------------------------------ */
		#region Public fields

		public bool AllowExport { get; set; } = false;
		public bool BypassGridChartClickProcessing { get; set; } = false;
		public bool ChartGroupsDefined { get; set; } = false;
		public bool DescendingOrder { get; set; } = true;
		public bool IncludePeriodDates { get; set; } = true;
		public bool PullConfigurationFromLicense { get; set; } = false;

		public bool ProgrammaticallyDefineMetrics { get; set; } = false;
		public bool ShowCloseButton { get; set; } = false;

		public bool ShowChart { get; set; } = false;
		public bool ShowGrid { get; set; } = true;
		public bool ShowSideBySide { get; set; } = false;
		public bool ShowOverUnder { get; set; } = false;

		public int ChartGroupDisplayed { get; set; } = 0;
		public int CurrentPeriodGroup { get; set; } = 0;
		public int NextColumnId { get; set; } = 1;
		public int NextSequenceNumber { get; set; } = 1000;
		public int RequestedMetricHeaderId { get; set; } = 0;
		public int SplitterDistanceLeft { get; set; } = 350;
		public int SplitterDistanceTop { get; set; } = 200;

		public int Width_Incl { get; set; } = 30;
		public int Width_Period { get; set; } = 75;
		public int Width_StartDate { get; set; } = 67;
		public int Width_EndDate { get; set; } = 67;

		public ExtCore_ArrayList IncludeSettings { get; set; } = null;
		public ExtCore_ArrayList MetricColumns { get; set; } = null;
		public ExtCore_ArrayList MetricDescriptorList { get; set; } = null;
		public ExtCore_ArrayList MetricSelectionSettings { get; set; } = null;
		public ExtCore_ArrayList TableList { get; set; } = null;
		public ExtCore_ArrayList PeriodGroupMenuItems { get; set; } = null;

		public ExtDesk_Chart Chart { get; set; } = null;
		public ExtDesk_ChartArea ChartArea { get; set; } = null;
		public ExtDesk_Compact_Chart CompactChart { get; set; } = null;
		public ExtDesk_Compact_MetricsConfig CompactMetricsConfig { get; set; } = null;
		public ExtDesk_DataGridUnit DataGridUnit { get; set; } = null;
		public ExtCore_Delegate_GetDerivationAdditional Dummy { get; set; } = null;
		public ExtDesk_Panel_Pallette Panelpallette { get; set; } = null;

		public ExtDesk_SplitContainer Splitcontainer { get; set; } = null;

		public ExtCore_SqlTable sqltableBase { get; set; } = null;
		public ExtCore_SqlTable_MetricHeader sqlmetricheader { get; set; } = null;
		public ExtCore_SqlTable_MetricInfo sqlmetricinfo { get; set; } = null;
		public ExtCore_SqlTable_MetricColumn sqlmetriccolumn { get; set; } = null;
		public ExtCore_SqlTable_MetricPeriod sqlmetricperiod { get; set; } = null;
		public ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup { get; set; } = null;

		public ExtDesk_ToolStripButton StripButton_Include { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_Exclude { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_Zoom { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_Export { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_Print { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_ShowGrid { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_ShowChart { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_SplitSideBySide { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_SplitOverUnder { get; set; } = null;
		public ExtDesk_ToolStripButton StripButton_Refresh { get; set; } = null;

		public ExtDesk_ToolStripDropDownButton StripDropDownButton_Config { get; set; } = null;

		public ExtDesk_ToolStripLabel StripLabel_Title { get; set; } = null;

		public ExtDesk_ToolStripMenuItem StripMenuItem_Config { get; set; } = null;
		public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigAssignDefault { get; set; } = null;
		public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSave { get; set; } = null;
		public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSaveAs { get; set; } = null;
		public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSelectSaved { get; set; } = null;
		public ExtDesk_ToolStripMenuItem StripMenuItem_ConfigSelectPredefined { get; set; } = null;

		public ExtDesk_ToolStripSplitButton StripSplitButton_Chart { get; set; } = null;
		public ExtDesk_ToolStripSplitButton StripSplitButton_Periods { get; set; } = null;
		
		public DataGridViewColumn GridColumn_Include { get; set; } = null;
		public DataGridViewColumn GridColumn_Period { get; set; } = null;
		public DataGridViewColumn GridColumn_BaseDate { get; set; } = null;
		public DataGridViewColumn GridColumn_LimitDate { get; set; } = null;

		public int MetricHeaderId { get; set; } = 0;


        #endregion

		/* ------------------------------------------------------------ */
		/*                        Overridden methods                    */
		/* ------------------------------------------------------------ */
		#region Overridden methods

		/* ------------------------------------------------------------ */
		/*                       ExtDesk_Panel_MetricAlt                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// ExtDesk_Panel_MetricAlt class constructor
		/// </summary>
		/// <param name="context">
		/// current applcation context
		/// </param>
		/// <param name="objOwner">
		/// the object which owns this field
		/// </param>
		/// ------------------------------------------------------------
		public ExtDesk_Panel_MetricAlt(ExtCore_Context context, Object objOwner) 
			: base(context, objOwner)
		{
			TopLevelPanelForm = true;
			ShowToolStrip = true;
			this.AutoSizeZoom = false;
			this.SupportsResizing = true;
			this.TreeNodeImage = ExtDesk_Icon.statistics16;
			MetricColumns = new ExtCore_ArrayList(context);
			PeriodGroupMenuItems = new ExtCore_ArrayList(context);
		}


		/* ------------------------------------------------------------ */
		/*                          ActionRefresh                       */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Refresh metric itmes in the metric table
		/// </summary>
		/// ------------------------------------------------------------
		public override void ActionRefresh()
		{
			try
			{
				// Period rows are regenerated from the current group. The include flags are saved
				// by label so that unchecked rows survive the reload.
				sqlmetricperiod.SqlClear();

				if (StripSplitButton_Periods == null)
				{
					GeneratePeriodDetail_Alt();
				}
				else
				{
					GeneratePeriodDetail();
				}

				PrepareTableList();
				SaveIncludeSettings();
				
				// The info rows are cleared only after their include states have been captured
				// above.
				sqlmetricinfo.SqlClear();

				LoadMetricInfoAlt();

				RestoreIncludeSettings();

				DataGridUnit.PrepareSummaryGrid_Refresh();
				DataGridUnit.SetIncludeHeader(System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
				SetSeparators();
				RefreshChartSeries();
			}
			finally
			{
			}
		}


		/* ------------------------------------------------------------ */
		/*                        AfterConstructor                      */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Virtual method to provide an opportunity to initialize after the
		/// constructor has finished.
		/// </summary>
		/// ------------------------------------------------------------
		public virtual void AfterConstructor()
		{
		}


		/* ------------------------------------------------------------ */
		/*                          CreateChart                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Create the chart for the meteric grid.
		/// </summary>
		/// ------------------------------------------------------------
		public void CreateChart()
		{
			Chart = new ExtDesk_Chart(context);

			ChartArea = new ExtDesk_ChartArea(context, "Metric Display")
			{
				BackColor = Color.Transparent
			};
			ChartArea.Area3DStyle.LightStyle = LightStyle.Realistic;
			ChartArea.AxisX.Interval = 1.0;
			ChartArea.AxisY.LabelStyle.Format = "###,###,###";
			Chart.ChartAreas.Add(ChartArea);


			CompactChart = new ExtDesk_Compact_Chart(context, this)
			{
				ShowToolStrip = false,
				ctlSeries = StripSplitButton_Chart,
				chart = Chart,
				ShowControlPanel = false,
				sqltable = sqlmetricinfo,
				arraylistRowDescriptors = new List<ExtCore_DescObj>()
			};
			CompactChart.arraylistRowDescriptors.Add(sqlmetricinfo.PeriodLabel);
			CompactChart.ChartGroupsDefined = ChartGroupsDefined;
			CompactChart.Prepare();


			Chart.AddLegend("Legend");
			CreateChartSeries();
		}


		/* ------------------------------------------------------------ */
		/*                        CreateChartSeries                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Create the series for the chart.
		/// </summary>
		/// ------------------------------------------------------------
		public void CreateChartSeries()
		{
			ExtCore_DescObj descobjValue;
			ExtDesk_ToolStripMenuItem itemSeries;
			List<ExtCore_DescObj> arraylistRowDescriptors = new List<ExtCore_DescObj>();
			string strLabel;
			int intChartGroup = 0;
			int jj;

			arraylistRowDescriptors.Add(sqlmetricinfo.PeriodLabel);
			Chart.ReverseOrder = DescendingOrder;
			CompactChart.ReverseOrder = DescendingOrder;

			for (int ii = 0; ii < MetricDescriptorList.Count; ii++)
			{
				descobjValue = (ExtCore_DescObj)MetricDescriptorList[ii];
				strLabel = descobjValue.GetDisplayLabelWithoutHyphens();
				// Series are added in metric order, and the second loop below relies on menu item
				// ii matching metric ii.
				itemSeries = CompactChart.AddSeries(strLabel, descobjValue);								// We must add series in the same order as the metrics

				if (MetricSelectionSettings == null)
				{
					// Without saved selections, grouped charts start with group 1 checked.
					// Ungrouped charts start with only the first metric checked.
					if (ChartGroupsDefined)
					{
						if (descobjValue.ChartGroup == 1)
						{
							itemSeries.Checked = true;
						}
						if (descobjValue.ChartGroup > intChartGroup)
						{
							intChartGroup = descobjValue.ChartGroup;
						}
					}
					else if (ii == 0)
					{
						itemSeries.Checked = true;
					}
				}
				else
				{
					ExtCore_Tuple tuple;
					for (jj = 0; jj < MetricSelectionSettings.Count; jj++)
					{
						tuple = (ExtCore_Tuple)MetricSelectionSettings[jj];
						// A saved selection is matched by display label. A label not found in the
						// saved list is treated as checked.
						if (strLabel == tuple.String1)                                               // we are assuming that the metrics will be re-selected in the same order
						{
							if (tuple.Bool2 == false)                                               // no check
							{
								break;
							}
							else
							{
								itemSeries.Checked = true;
								break;
							}
						}
					}

					// jj reaches Count only when no label matched. This happens for metrics added
					// since the selections were saved, and those default to checked.
					if (jj == MetricSelectionSettings.Count)
					{
						itemSeries.Checked = true;
					}
				}
			}

			// The menu items are fetched after all series are added so that their indexes line up
			// with MetricDescriptorList.
			ExtDesk_ToolStripMenuItem[] seriesmenuitem = CompactChart.ctlSeries.GetDropDownMenuItems((int)ExtDesk_Group.MetricItems);
			for (int ii = 0; ii < MetricDescriptorList.Count; ii++)
			{
				descobjValue = (ExtCore_DescObj)MetricDescriptorList[ii];
				strLabel = descobjValue.GetDisplayLabelWithoutHyphens();
				itemSeries = seriesmenuitem[ii];
				if (MetricSelectionSettings == null)
				{
					if (ChartGroupsDefined)
					{
						if (descobjValue.ChartGroup == 1)
						{
							// When cross-tab display is possible, the chart builds the series
							// itself. Otherwise a plain series is added and remembered on the menu
							// item.
							if (CompactChart.IsCrossTabPossible())
							{
								CompactChart.AddCrossTabSeries(itemSeries);						// We must add series in the same order as the metrics
							}
							else
							{
								itemSeries.Tag2 = Chart.AddSeries(strLabel, sqlmetricinfo, arraylistRowDescriptors, descobjValue);
							}
						}
					}
					else if (ii == 0)
					{
						if (CompactChart.IsCrossTabPossible())
						{
							CompactChart.AddCrossTabSeries(itemSeries);							// We must add series in the same order as the metrics
						}
						else
						{
							itemSeries.Tag2 = Chart.AddSeries(strLabel, sqlmetricinfo, arraylistRowDescriptors, descobjValue);
						}
					}
				}
				else
				{
					ExtCore_Tuple tuple;
					for (jj = 0; jj < MetricSelectionSettings.Count; jj++)
					{
						tuple = (ExtCore_Tuple)MetricSelectionSettings[jj];
						if (strLabel == tuple.String1)											// we are assuming that the metrics will be re-selected in the same order
						{
							if (tuple.Bool2 == false)											// no check
							{
								break;
							}
							else
							{
								if (CompactChart.IsCrossTabPossible())
								{
									CompactChart.AddCrossTabSeries(itemSeries);					// We must add series in the same order as the metrics
								}
								else
								{
									itemSeries.Tag2 = Chart.AddSeries(strLabel, sqlmetricinfo, arraylistRowDescriptors, descobjValue);
								}
								break;
							}
						}
					}

					if (jj == MetricSelectionSettings.Count)
					{
						if (CompactChart.IsCrossTabPossible())
						{
							CompactChart.AddCrossTabSeries(itemSeries);							// We must add series in the same order as the metrics
						}
						else
						{
							itemSeries.Tag2 = Chart.AddSeries(strLabel, sqlmetricinfo, arraylistRowDescriptors, descobjValue);
						}
					}
				}
			}

			if (ChartGroupsDefined)
			{
				CompactChart.ChartGroupsDefined = true;
				CompactChart.CurrentChartGroup = 1;
				// The highest group found in the first loop bounds the group paging.
				CompactChart.HighestChartGroupDefined = intChartGroup;
			}
			CompactChart.SetYAxisScale();
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descdecimal">
		/// decimal descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescDecimal descdecimal, string strHeading)
		{
			DefineMetric(descdecimal, strHeading, 80, 0, 0, false, true, 0);
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descdecimal">
		/// decimal metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// <param name="intChartGroup">
		/// chart group to use
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescDecimal descdecimal, string strHeading, int intChartGroup)
		{
			DefineMetric(descdecimal, strHeading, 80, 0, 0, false, true, intChartGroup);
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descdecimal">
		/// decimal metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// <param name="intWidth">
		/// width
		/// </param>
		/// <param name="intSnapshot">
		/// snapshot type for where criteria
		/// </param>
		/// <param name="intLicenseLengthSelection">
		/// where license length for where criteria
		/// </param>
		/// <param name="flgSeparatorNeeded">
		/// true if a separator column is to be generated between the previous column and this column
		/// </param>
		/// <param name="flgVisible">
		/// true if the column is to be visible
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescDecimal descdecimal, string strHeading, int intWidth,
				int intSnapshot, int intLicenseLengthSelection, bool flgSeparatorNeeded,
				bool flgVisible)
		{
			DefineMetric(descdecimal, strHeading, intWidth, intSnapshot, intLicenseLengthSelection,
					flgSeparatorNeeded, flgVisible, 0);
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descdecimal">
		/// decimal metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// <param name="intWidth">
		/// width
		/// </param>
		/// <param name="intSnapshot">
		/// snapshot type for where criteria
		/// </param>
		/// <param name="intLicenseLengthSelection">
		/// where license length for where criteria
		/// </param>
		/// <param name="flgSeparatorNeeded">
		/// true if a separator column is to be generated between the previous column and this column
		/// </param>
		/// <param name="flgVisible">
		/// true if the column is to be visible
		/// </param>
		/// <param name="intChartGroup">
		/// chart group to use
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescDecimal descdecimal, string strHeading, int intWidth,
				int intSnapshot, int intLicenseLengthSelection, bool flgSeparatorNeeded,
				bool flgVisible, int intChartGroup)
		{
			sqlmetriccolumn.SqlInitialize();
			sqlmetriccolumn.MetricType.Data = (int)ExtCore_Enum_MetricsColType.Column_Primary;
			sqlmetriccolumn.ColumnId.Data = descdecimal.ColumnId;
			sqlmetriccolumn.ChartGroup.Data = intChartGroup;
			sqlmetriccolumn.AdditionalInstanceId.Data = descdecimal.AdditionalInstanceId;
			sqlmetriccolumn.FormatString.Text = "";
			sqlmetriccolumn.Heading.Text = strHeading;
			sqlmetriccolumn.Sequence.Data = NextSequenceNumber;
			sqlmetriccolumn.IsSummable.Data = descdecimal.IsSummable;
			// Sequences advance in steps of 1000. For example, the first three metrics get 1000,
			// 2000 and 3000.
			NextSequenceNumber += 1000;
			sqlmetriccolumn.Width.Data = intWidth;
			sqlmetriccolumn.SeparatorNeeded.Data = flgSeparatorNeeded;
			sqlmetriccolumn.Visible.Data = flgVisible;

			if (descdecimal.Where != null)
			{
				sqlmetriccolumn.WhereSQL.Text = descdecimal.Where;
			}

			sqlmetriccolumn.WhereCommitteeId.Data = descdecimal.WhereCommitteeID;
			sqlmetriccolumn.WhereElectionId.Data = descdecimal.WhereElectionID;
			sqlmetriccolumn.WhereEmailCampaignId.Data = descdecimal.WhereEmailCampaignID;
			sqlmetriccolumn.WhereEventId.Data = descdecimal.WhereEventID;

			// The snapshot criterion is stored only for descriptors marked as a snapshot in time.
			// Otherwise the column keeps its initialized value.
			if (descdecimal.SnapshotInTime == true)
			{
				sqlmetriccolumn.WhereSnapshot.Data = intSnapshot;
			}

			sqlmetriccolumn.WhereLicenseLengthSelection.Data = intLicenseLengthSelection;

			if (descdecimal.Derivation != null)
			{
				sqlmetriccolumn.Derivation.Text = descdecimal.Derivation;
			}

			sqlmetriccolumn.CreateDataRow();

			// Any metric with a nonzero chart group switches on chart grouping for the whole
			// panel.
			if (intChartGroup != 0)
			{
				ChartGroupsDefined = true;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descinteger">
		/// integer metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescInteger descinteger, string strHeading)
		{
			DefineMetric(descinteger, strHeading, 60, 0, 0, false, true, 0);
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descinteger">
		/// integer metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// <param name="intChartGroup">
		/// chart group to use
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescInteger descinteger, string strHeading, int intChartGroup)
		{
			DefineMetric(descinteger, strHeading, 60, 0, 0, false, true, intChartGroup);
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descinteger">
		/// integer metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// <param name="intWidth">
		/// width
		/// </param>
		/// <param name="intSnapshot">
		/// snapshot type for where criteria
		/// </param>
		/// <param name="intLicenseLengthSelection">
		/// where license length for where criteria
		/// </param>
		/// <param name="flgSeparatorNeeded">
		/// true if a separator column is to be generated between the previous column and this column
		/// </param>
		/// <param name="flgVisible">
		/// true if the column is to be visible
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescInteger descinteger, string strHeading, int intWidth,
				int intSnapshot, int intLicenseLengthSelection, bool flgSeparatorNeeded,
				bool flgVisible)
		{
			DefineMetric(descinteger, strHeading, intWidth, intSnapshot, intLicenseLengthSelection,
					flgSeparatorNeeded, flgVisible, 0);
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetric                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a metric to be included in the metric display.
		/// </summary>
		/// <param name="descinteger">
		/// integer metric descriptor
		/// </param>
		/// <param name="strHeading">
		/// heading
		/// </param>
		/// <param name="intWidth">
		/// width
		/// </param>
		/// <param name="intSnapshot">
		/// snapshot type for where criteria
		/// </param>
		/// <param name="intLicenseLengthSelection">
		/// where license length for where criteria
		/// </param>
		/// <param name="flgSeparatorNeeded">
		/// true if a separator column is to be generated between the previous column and this column
		/// </param>
		/// <param name="flgVisible">
		/// true if the column is to be visible
		/// </param>
		/// <param name="intChartGroup">
		/// chart group to use
		/// </param>
		/// ------------------------------------------------------------
		public void DefineMetric(ExtCore_DescInteger descinteger, string strHeading, int intWidth,
				int intSnapshot, int intLicenseLengthSelection, bool flgSeparatorNeeded,
				bool flgVisible, int intChartGroup)
		{
			sqlmetriccolumn.SqlInitialize();
			sqlmetriccolumn.MetricType.Data = (int)ExtCore_Enum_MetricsColType.Column_Primary;
			sqlmetriccolumn.ColumnId.Data = descinteger.ColumnId;
			sqlmetriccolumn.ChartGroup.Data = intChartGroup;
			sqlmetriccolumn.AdditionalInstanceId.Data = descinteger.AdditionalInstanceId;
			sqlmetriccolumn.FormatString.Text = "";
			sqlmetriccolumn.Heading.Text = strHeading;
			sqlmetriccolumn.Sequence.Data = NextSequenceNumber;
			sqlmetriccolumn.IsSummable.Data = descinteger.IsSummable;
			NextSequenceNumber += 1000;
			sqlmetriccolumn.Width.Data = intWidth;
			sqlmetriccolumn.SeparatorNeeded.Data = flgSeparatorNeeded;
			sqlmetriccolumn.Visible.Data = flgVisible;

			if (descinteger.Where != null)
			{
				sqlmetriccolumn.WhereSQL.Text = descinteger.Where;
			}

			sqlmetriccolumn.WhereCommitteeId.Data = descinteger.WhereCommitteeID;
			sqlmetriccolumn.WhereElectionId.Data = descinteger.WhereElectionID;
			sqlmetriccolumn.WhereEmailCampaignId.Data = descinteger.WhereEmailCampaignID;
			sqlmetriccolumn.WhereEventId.Data = descinteger.WhereEventID;

			if (descinteger.SnapshotInTime == true)
			{
				sqlmetriccolumn.WhereSnapshot.Data = intSnapshot;
			}

			sqlmetriccolumn.WhereLicenseLengthSelection.Data = intLicenseLengthSelection;

			if (descinteger.Derivation != null)
			{
				sqlmetriccolumn.Derivation.Text = descinteger.Derivation;
			}

			sqlmetriccolumn.CreateDataRow();

			if (intChartGroup != 0)
			{
				ChartGroupsDefined = true;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         DefineMetrics                        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define the metrics for specification in a derived subclass.
		/// </summary>
		/// ------------------------------------------------------------
		public virtual void DefineMetrics()
		{
		}
		

		/* ------------------------------------------------------------ */
		/*                       DefineMetricSeparator                  */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Include a separator prior to the next metric to be defined.
		/// </summary>
		/// ------------------------------------------------------------
		public void DefineMetricSeparator()
		{
			sqlmetriccolumn.SeparatorNeeded.Data = true;
			// The flag is written into the row created last, so the separator appears before the
			// next metric defined.
			sqlmetriccolumn.SetData();
		}


		/* ------------------------------------------------------------ */
		/*                        DefinePeriodDetail                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define detail about a period for use as a statistical reporting period.
		/// </summary>
		/// <param name="strPeriodLabel">
		/// period label
		/// </param>
		/// <param name="intPeriodType">
		/// Period type
		/// </param>
		/// <param name="dateBase">
		/// starting date
		/// </param>
		/// <param name="dateLimit">
		/// ending date
		/// </param>
		/// <param name="intYear">
		/// year
		/// </param>
		/// <param name="intMonth">
		/// month
		/// </param>
		/// <param name="intQuarter">
		/// quarter
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodDetail(string strPeriodLabel,
				int intPeriodType, DateTime dateBase, DateTime dateLimit,
				int intYear, int intMonth, int intQuarter)
		{
			sqlmetricperiod.SqlInitialize();
			sqlmetricperiod.DateBase.Data = dateBase;
			sqlmetricperiod.DateLimit.Data = dateLimit;
			sqlmetricperiod.PeriodLabel.Text = strPeriodLabel;
			sqlmetricperiod.PeriodType.Data = intPeriodType;

			sqlmetricperiod.Year.Data = intYear;
			sqlmetricperiod.Month.Data = intMonth;
			sqlmetricperiod.Quarter.Data = intQuarter;

			sqlmetricperiod.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                        DefinePeriodDetail                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define detail about a period for use as a statistical reporting period.
		/// </summary>
		/// <param name="strPeriodLabel">
		/// period label
		/// </param>
		/// <param name="intDateSelectionId">
		/// predefined date selection identifier
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodDetail(string strPeriodLabel, int intDateSelectionId)
		{
			ExtCore_DateRange daterange = ExtCore_DateRange.GetRangeFromSelection(context,
					intDateSelectionId);

			sqlmetricperiod.SqlInitialize();
			sqlmetricperiod.DateSelectionId.Data = intDateSelectionId;
			sqlmetricperiod.DateBase.Data = daterange.Start;
			sqlmetricperiod.DateLimit.Data = daterange.End;
			sqlmetricperiod.PeriodLabel.Text = strPeriodLabel;

			sqlmetricperiod.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                    DefinePeriodGroup_Months_Years            */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a category of periods to be included in the Metric
		/// Page, in the form of months for each year.
		/// </summary>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// <param name="flgDescending">
		/// True if descending order desired for this group
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_Months_Years(int intYearBase, int intYearLimit,
				bool flgDescending)
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			// The group id is taken from the table's counter and then advanced, so groups defined
			// in one session get distinct ids.
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Group;
			sqlmetricperiodgroup.GroupType.Data
					= (int)ExtCore_Enum_Metric_GroupType.Months_Years;
			sqlmetricperiodgroup.YearBase.Data = intYearBase;
			sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
			sqlmetricperiodgroup.Descending.Data = flgDescending;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                    DefinePeriodGroup_Quarters_Years          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a category of periods to be included in the Metric
		/// Page, in the form of quarters for each year.
		/// </summary>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// <param name="flgDescending">
		/// True if descending order desired for this group
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_Quarters_Years(int intYearBase, int intYearLimit,
				bool flgDescending)
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Group;
			sqlmetricperiodgroup.GroupType.Data
					= (int)ExtCore_Enum_Metric_GroupType.Quarters_Years;
			sqlmetricperiodgroup.YearBase.Data = intYearBase;
			sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
			sqlmetricperiodgroup.Descending.Data = flgDescending;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                         DefinePeriodGroup_Years              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a category of periods to be included in the Statistics
		/// Page, in the form of two years side by side.
		/// </summary>
		/// <param name="strDescription">
		/// category description
		/// </param>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// <param name="flgDescending">
		/// true if descending orderm false if ascending order
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_Years(string strDescription, int intYearBase,
				int intYearLimit, bool flgDescending)
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Group;
			sqlmetricperiodgroup.GroupType.Data
					= (int)ExtCore_Enum_Metric_GroupType.Years;
			sqlmetricperiodgroup.Description.Text = strDescription;
			sqlmetricperiodgroup.YearBase.Data = intYearBase;
			sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
			sqlmetricperiodgroup.Descending.Data = flgDescending;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                      DefinePeriodGroup_Years_Months          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a category of periods to be included in the Metric
		/// Page, in the form of months with years down the side.
		/// </summary>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// <param name="flgDescending">
		/// True if descending order desired for this group
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_Years_Months(int intYearBase, int intYearLimit,
				bool flgDescending)
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Group;
			sqlmetricperiodgroup.GroupType.Data
					= (int)ExtCore_Enum_Metric_GroupType.Years_Months;
			sqlmetricperiodgroup.YearBase.Data = intYearBase;
			sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
			sqlmetricperiodgroup.Descending.Data = flgDescending;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                   DefinePeriodGroup_Years_Quarters           */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a category of periods to be included in the Metric
		/// Page, in the form of quarters with years down the side.
		/// </summary>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// <param name="flgDescending">
		/// True if descending order desired for this group
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_Years_Quarters(int intYearBase, int intYearLimit,
				bool flgDescending)
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Group;
			sqlmetricperiodgroup.GroupType.Data
					= (int)ExtCore_Enum_Metric_GroupType.Years_Quarters;
			sqlmetricperiodgroup.YearBase.Data = intYearBase;
			sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
			sqlmetricperiodgroup.Descending.Data = flgDescending;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                    DefinePeriodGroup_YTDLastYear             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a year-to-date category of periods to be included in
		/// the Statistics Page, in the form of a single column indicating
		/// the previous year up to the same calendar date as that currently
		/// in effect.
		/// </summary>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_YTDLastYear()
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Single;
			sqlmetricperiodgroup.SingleType.Data
					= (int)ExtCore_Enum_DateFilter.YTDLastYear;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                         DefinePeriodGroup_YTDs               */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a category of periods to be included in the Statistics
		/// Page, in the form of two years in YTD format.
		/// </summary>
		/// <param name="strDescription">
		/// Description to be associated with this category
		/// </param>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// <param name="flgDescending">
		/// true if descending order desired for this group
		/// </param>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_YTDs(string strDescription, int intYearBase,
				int intYearLimit, bool flgDescending)
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Group;
			sqlmetricperiodgroup.GroupType.Data
					= (int)ExtCore_Enum_Metric_GroupType.YTDs;
			sqlmetricperiodgroup.Description.Text = strDescription;
			sqlmetricperiodgroup.YearBase.Data = intYearBase;
			sqlmetricperiodgroup.YearLimit.Data = intYearLimit;
			sqlmetricperiodgroup.Descending.Data = flgDescending;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                    DefinePeriodGroup_YTDThisYear             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a year-to-date category of periods to be included in
		/// the Statistics Page, in the form of a single column indicating
		/// the current year up to the same calendar date as that currently
		/// in effect.
		/// </summary>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_YTDThisYear()
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Single;
			sqlmetricperiodgroup.SingleType.Data
					= (int)ExtCore_Enum_DateFilter.YTD;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                    DefinePeriodGroup_YTDTwoYearsAgo          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Define a year-to-date category of periods to be included in
		/// the Statistics Page, in the form of a single column indicating
		/// two year ago up to the same calendar date as that currently
		/// in effect.
		/// </summary>
		/// ------------------------------------------------------------
		public void DefinePeriodGroup_YTDTwoYearsAgo()
		{
			sqlmetricperiodgroup.SqlInitialize();
			sqlmetricperiodgroup.Include.Data = true;
			sqlmetricperiodgroup.MetricPeriodGroupId.Data
					= sqlmetricperiodgroup.NextMetricPeriodGroupId;
			sqlmetricperiodgroup.NextMetricPeriodGroupId++;
			sqlmetricperiodgroup.Type.Data
					= (int)ExtCore_Enum_PeriodSpecType.Single;
			sqlmetricperiodgroup.SingleType.Data
					= (int)ExtCore_Enum_DateFilter.YTDTwoYearsAgo;
			sqlmetricperiodgroup.Sequence.Data = 0;

			sqlmetricperiodgroup.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                      DefinePeriodSeparator                   */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Include a separator prior to the next period to be defined.
		/// </summary>
		/// ------------------------------------------------------------
		public void DefinePeriodSeparator()
		{
			// With no current period row yet there is nothing to mark. The first group's leading
			// separator is skipped.
			if (sqlmetricperiod.drow == null)
			{
				return;			// wait until the delegate sets the next guy
			}
			// The separator flag is set on the most recently created period row, that is, the row
			// before the next one to be defined.
			sqlmetricperiod.RowSeparator.Data = true;
			sqlmetricperiod.SetData();
		}


		/* ------------------------------------------------------------ */
		/*                         DeserializeProperties                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// This virtual method is called by the DeserializePropertiesField0
		/// method, and provides an opportunity for subclasses to examine the
		/// reader contents and resurrect the state of their particular object.
		/// </summary>
		/// <param name="panelContainer">
		/// panel container to use to generate tree nodes
		/// </param>
		/// <param name="xmlelementProperties">
		/// XML Element containing the serialized properties
		/// </param>
		/// ------------------------------------------------------------
		public override void DeserializeProperties(ExtDesk_Panel panelContainer,
				ExtCore_XmlElement xmlelementProperties)
		{
			CompactChart.DeserializeProperties(panelContainer, xmlelementProperties);
		}

		/* ------------------------------------------------------------ */
		/*                         DeserializePropertiesBefore          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// This virtual method is called by the DeserializePropertiesField0
		/// method before the panel is constructed, and provides an
		/// opportunity for subclasses to examine the reader contents to
		/// determine values of flags to control constructor behavior.
		/// </summary>
		/// <param name="xmlelementProperties">
		/// XML Element containing the serialized properties
		/// </param>
		/// ------------------------------------------------------------
		public override void DeserializePropertiesBefore(ExtCore_XmlElement xmlelementProperties)
		{
			// The defaults used here differ from the property initializers. With no stored values,
			// ShowChart defaults to true, which makes Prepare display the chart first.
			ShowChart = xmlelementProperties.GetChildBool(
					SerializationName_ShowChart, true);

			ShowGrid = xmlelementProperties.GetChildBool(
					SerializationName_ShowGrid, true);

			ShowOverUnder = xmlelementProperties.GetChildBool(
					SerializationName_ShowOverUnder, false);

			ShowSideBySide = xmlelementProperties.GetChildBool(
					SerializationName_ShowSideBySide, true);

			SplitterDistanceLeft = xmlelementProperties.GetChildInteger(
					SerializationName_SplitterDistanceLeft, this.SplitterDistanceLeft);

			SplitterDistanceTop = xmlelementProperties.GetChildInteger(
					SerializationName_SplitterDistanceTop, this.SplitterDistanceTop);

			PullConfigurationFromLicense = xmlelementProperties.GetChildBool(
					SerializationName_PullConfigurationFromLicense, false);

			MetricHeaderId = xmlelementProperties.GetChildInteger(
					SerializationName_MetricHeaderId, this.MetricHeaderId);
		}


		/* ------------------------------------------------------------ */
		/*                         DisplayChart                         */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Display the metrics in chart form.
		/// </summary>
		/// ------------------------------------------------------------
		public void DisplayChart()
		{
			CompactChart.Dock = DockStyle.Fill;
			PanelMain.Controls.Clear();
			PanelMain.Controls.Add(CompactChart);

			StripButton_ShowChart.Checked = true;
			StripButton_SplitSideBySide.Checked = false;
			StripButton_SplitOverUnder.Checked = false;
			StripButton_ShowGrid.Checked = false;

			ShowChart = true;
			ShowSideBySide = false;
			ShowOverUnder = false;
			ShowGrid = false;
			StripSplitButton_Chart.Enabled = true;
		}


		/* ------------------------------------------------------------ */
		/*                         DisplayGrid                          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Display the metrics in grid form.
		/// </summary>
		/// ------------------------------------------------------------
		public void DisplayGrid()
		{
			DataGridUnit.Dock = DockStyle.Fill;
			PanelMain.Controls.Clear();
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
			StripSplitButton_Chart.Enabled = false;
		}


		/* ------------------------------------------------------------ */
		/*                         DisplayOverUnder                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Display the metrics in both grid and chart form, split and
		/// oriented one atop the other, respectively with the grid on top.
		/// </summary>
		/// ------------------------------------------------------------
		public void DisplayOverUnder()
		{
			DataGridUnit.Dock = DockStyle.Fill;
			CompactChart.Dock = DockStyle.Fill;
			PanelMain.Controls.Clear();

			Splitcontainer = new ExtDesk_SplitContainer(context);
			Splitcontainer.Orientation = Orientation.Horizontal;
			Splitcontainer.SplitterWidth = 4;
			Splitcontainer.Panel1MinSize = 100;
			Splitcontainer.Panel2MinSize = 100;
			Splitcontainer.FixedPanel = FixedPanel.Panel1;
			Splitcontainer.Dock = DockStyle.Fill;
			PanelMain.Controls.Add(Splitcontainer);

			Splitcontainer.Panel1.Controls.Add(DataGridUnit);
			Splitcontainer.Panel2.Controls.Add(CompactChart);

			StripButton_ShowGrid.Checked = false;
			StripButton_SplitSideBySide.Checked = false;
			StripButton_SplitOverUnder.Checked = true;
			StripButton_ShowChart.Checked = false;
			StripButton_SplitOverUnder.Visible = true;
			StripButton_SplitSideBySide.Visible = false;

			ShowGrid = false;
			ShowSideBySide = false;
			ShowOverUnder = true;
			ShowChart = false;

			// A stored distance of zero means none was recorded. In that case the container's
			// initial distance is adopted as the remembered one.
			if (SplitterDistanceTop == 0)
			{
				SplitterDistanceTop = Splitcontainer.SplitterDistance;
			}
			else
			{
				Splitcontainer.SplitterDistance = SplitterDistanceTop;
			}

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SplitterDistanceTop = "
					+ SplitterDistanceTop.ToString());
		
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - splitcontainer.SplitterDistance = "
					+ Splitcontainer.SplitterDistance.ToString());

			SetSeparators();
			StripSplitButton_Chart.Enabled = true;
			// The handler is registered after the distance is set, so the programmatic assignment
			// above does not overwrite the remembered value.
			Splitcontainer.RegisterSplitterMoved(OnSplitterMoved_OverUnder);
		}


		/* ------------------------------------------------------------ */
		/*                         DisplayOverUnder_Refresh             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Refresh the metric portions of the display.
		/// </summary>
		/// ------------------------------------------------------------
		public void DisplayOverUnder_Refresh()
		{
			DataGridUnit.Dock = DockStyle.Fill;
			CompactChart.Dock = DockStyle.Fill;
			Splitcontainer.Panel1.Controls.Clear();
			Splitcontainer.Panel2.Controls.Clear();

			Splitcontainer.Panel1.Controls.Add(DataGridUnit);
			Splitcontainer.Panel2.Controls.Add(CompactChart);
			SetSeparators();
		}


		/* ------------------------------------------------------------ */
		/*                       DisplaySideBySide                      */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Display the metrics in both grid and chart form, split and
		/// oriented side by side, respectively with the grid on the left.
		/// </summary>
		/// ------------------------------------------------------------
		public void DisplaySideBySide()
		{
			DataGridUnit.Dock = DockStyle.Fill;
			CompactChart.Dock = DockStyle.Fill;
			PanelMain.Controls.Clear();

			Splitcontainer = new ExtDesk_SplitContainer(context);
			Splitcontainer.Orientation = Orientation.Vertical;
			Splitcontainer.SplitterWidth = 4;
			Splitcontainer.Panel1MinSize = 100;
			Splitcontainer.Panel2MinSize = 100;
			Splitcontainer.FixedPanel = FixedPanel.Panel1;
			Splitcontainer.Dock = DockStyle.Fill;
			PanelMain.Controls.Add(Splitcontainer);

			Splitcontainer.Panel1.Controls.Add(DataGridUnit);
			Splitcontainer.Panel2.Controls.Add(CompactChart);

			StripButton_ShowGrid.Checked = false;
			StripButton_SplitSideBySide.Checked = true;
			StripButton_SplitOverUnder.Checked = false;
			StripButton_ShowChart.Checked = false;
			StripButton_SplitSideBySide.Visible = true;
			StripButton_SplitOverUnder.Visible = false;

			ShowGrid = false;
			ShowSideBySide = true;
			ShowOverUnder = false;
			ShowChart = false;

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SplitterDistanceLeft = "
					+ SplitterDistanceLeft.ToString());

			if (SplitterDistanceLeft == 0)
			{
				SplitterDistanceLeft = Splitcontainer.SplitterDistance;
			}
			else
			{
				Splitcontainer.SplitterDistance = SplitterDistanceLeft;
			}

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SplitterDistanceLeft = "
					+ SplitterDistanceLeft.ToString());

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - splitcontainer.SplitterDistance = "
					+ Splitcontainer.SplitterDistance.ToString());

			SetSeparators();
			StripSplitButton_Chart.Enabled = true;
			// The handler is registered after the distance is set, for the same reason as in
			// DisplayOverUnder.
			Splitcontainer.RegisterSplitterMoved(OnSplitterMoved_SideBySide);
		}


		/* ------------------------------------------------------------ */
		/*                       DisplaySideBySide_Refresh              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Refresh the metric portions of the display.
		/// </summary>
		/// ------------------------------------------------------------
		public void DisplaySideBySide_Refresh()
		{
			DataGridUnit.Dock = DockStyle.Fill;
			CompactChart.Dock = DockStyle.Fill;
			Splitcontainer.Panel1.Controls.Clear();
			Splitcontainer.Panel2.Controls.Clear();

			Splitcontainer.Panel1.Controls.Add(DataGridUnit);
			Splitcontainer.Panel2.Controls.Add(CompactChart);
			SetSeparators();
		}



		/* ------------------------------------------------------------ */
		/*                         Dispose                              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Overridden version of the Dispose method to free resources
		/// created by this control.
		/// </summary>
		/// ------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (IsDisposed)
			{
				return;
			}

			if (disposing)
			{
				// Only the control that is not currently shown is disposed here. A displayed
				// control is a child of the panel and is disposed along with it by the base class.
				if (ShowGrid == true)
				{
					if (CompactChart != null)
					{
						CompactChart.Dispose();
						CompactChart = null;
					}
				}
				else if (ShowChart == true)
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


		/* ------------------------------------------------------------ */
		/*                         Find_ByDisplayIndex                  */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Get the grid column with the specified display index
		/// </summary>
		/// <param name="intDisplayIndex">
		/// Display index for which we are to search
		/// </param>
		/// <returns>
		/// reference to the grid column cooresponding to the specified display index,
		/// or null if no column has that display index.
		/// </returns>
		/// ------------------------------------------------------------
		public DataGridViewColumn Find_ByDisplayIndex(int intDisplayIndex)
		{
			foreach (DataGridViewColumn column in this.DataGridUnit.datagridview.Columns)
			{
				if (column.DisplayIndex == intDisplayIndex)
				{
					return column;
				}
			}
			return null;
		}

		#endregion



		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail                 */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail based on the current period type selection
		/// (if more one option is defined).
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail()
		{
			for (int ii = 0; ii < sqlmetricperiodgroup.dtable.Rows.Count; ii++)
			{
				// Only the row at CurrentPeriodGroup produces detail. The loop just locates that
				// row by index.
				if (ii == CurrentPeriodGroup)
				{
					sqlmetricperiodgroup.GetData(ii);
					switch (sqlmetricperiodgroup.Type.Data)
					{
						case (int)ExtCore_Enum_PeriodSpecType.Single:				// a category with a single column displayed
						{
							if (sqlmetricperiodgroup.SingleType.Data
									== (int)ExtCore_Enum_DateFilter.Custom)
							{
								DefinePeriodDetail(sqlmetricperiodgroup.Description.Text,
									(int)ExtCore_Enum_PeriodType.Custom,
									sqlmetricperiodgroup.DateBase.Data, sqlmetricperiodgroup.DateLimit.Data,
									0, 0, 0);
							}
							else
							{
								DefinePeriodDetail(sqlmetricperiodgroup.Description.Text,
										sqlmetricperiodgroup.SingleType.Data);
							}
							break;
						}
						case (int)ExtCore_Enum_PeriodSpecType.Group:			// a category to be shown with only a single period being displayed
						{
							// Descending is only ever switched on here, never off. Once one group
							// is descending, the order stays descending for later groups.
							if (sqlmetricperiodgroup.Descending.Data == true)
							{
								DescendingOrder = true;
							}
							switch ((ExtCore_Enum_Metric_GroupType)sqlmetricperiodgroup.GroupType.Data)
							{
								case ExtCore_Enum_Metric_GroupType.Years:				// years displayed with each row individually
								{
									GeneratePeriodDetail_Years();
									break;
								}
								case ExtCore_Enum_Metric_GroupType.Years_Months:			// each row contains a full year with 12 month columns in side-by-side form
								{
									GeneratePeriodDetail_Years_Months();
									break;
								}
								case ExtCore_Enum_Metric_GroupType.Years_Quarters:
								{
									GeneratePeriodDetail_Years_Quarters();
									break;
								}
								case ExtCore_Enum_Metric_GroupType.Quarters_Years:
								{
									GeneratePeriodDetail_Quarters_Years();
									break;
								}
								case ExtCore_Enum_Metric_GroupType.Months_Years:
								{
									GeneratePeriodDetail_Months_Years();
									break;
								}
                                case ExtCore_Enum_Metric_GroupType.YTDs:				// a category with up to seven years of year-to-date displays
								{
									GeneratePeriodDetail_YTDs();
									break;
								}
                                default:
								{
									throw new ExtCore_Exception();
								}
							}
							break;
						}
						default:
                        {                   
                            throw new ExtCore_Exception();
						}
					}
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                        GeneratePeriodDetail_Alt              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail based on the current period type selection
		/// (if more one option is defined).
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Alt()
		{
			// The alternate path needs a collapse container that supplies the pallette, and it
			// throws without one.
			if (PanelCollapseContainer == null)
			{
				throw new ExtCore_Exception();
			}

			int intYearBase;
			int intYearLimit;

			ExtDesk_Panel_Pallette pallette = PanelCollapseContainer.PanelPallette;
			intYearBase = pallette.YearBase;
			intYearLimit = pallette.YearLimit;

			// The alternate path picks the group matching the pallette's current period type and
			// uses the pallette's year range for years and YTDs.
			sqlmetricperiodgroup.FindRow(
					sqlmetricperiodgroup.GroupType, pallette.CurrentPeriodType);
			if (sqlmetricperiodgroup.drow == null)
			{
				throw new ExtCore_Exception();
			}

			switch (sqlmetricperiodgroup.Type.Data)
			{
				case (int)ExtCore_Enum_PeriodSpecType.Single:					// a category with a single column displayed
				{
					if (sqlmetricperiodgroup.SingleType.Data
							== (int)ExtCore_Enum_DateFilter.Custom)
					{
						DefinePeriodDetail(sqlmetricperiodgroup.Description.Text,
								(int)ExtCore_Enum_PeriodType.Custom,
								sqlmetricperiodgroup.DateBase.Data, sqlmetricperiodgroup.DateLimit.Data,
								0, 0, 0);
					}
					else
					{
						DefinePeriodDetail(sqlmetricperiodgroup.Description.Text,
								sqlmetricperiodgroup.SingleType.Data);
					}
					break;
				}
				case (int)ExtCore_Enum_PeriodSpecType.Group:					// a category to be shown with only a single period being displayed
				{
					if (sqlmetricperiodgroup.Descending.Data == true)
					{
						DescendingOrder = true;
					}
					switch ((ExtCore_Enum_Metric_GroupType)sqlmetricperiodgroup.GroupType.Data)
					{
						case ExtCore_Enum_Metric_GroupType.Years:						// years displayed with each row individually
						{
							GeneratePeriodDetail_Years(intYearBase, intYearLimit);
							break;
						}
						case ExtCore_Enum_Metric_GroupType.Years_Months:					// each row contains a full year with 12 month columns in side-by-side form
						{
							GeneratePeriodDetail_Years_Months();
							break;
						}
						case ExtCore_Enum_Metric_GroupType.Years_Quarters:
						{
							GeneratePeriodDetail_Years_Quarters();
							break;
						}
						case ExtCore_Enum_Metric_GroupType.Quarters_Years:
						{
							GeneratePeriodDetail_Quarters_Years();
							break;
						}
						case ExtCore_Enum_Metric_GroupType.Months_Years:
						{
							GeneratePeriodDetail_Months_Years();
							break;
						}
						case ExtCore_Enum_Metric_GroupType.YTDs:							// a category with up to seven years of year-to-date displays
						{
							GeneratePeriodDetail_YTDs(intYearBase, intYearLimit);
							break;
						}
						default:
						{
							throw new ExtCore_Exception();
						}
					}
					break;
				}
				default:
				{
					throw new ExtCore_Exception();
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_Month           */
		/* ------------------------------------------------------------ */
		public void GeneratePeriodDetail_Month(int intYear, int intMonth)
		{
			string strLabel = ExtCore_DateTime.GetMonthAbbreviation(this.context,
					intMonth) + " " + intYear.ToString();

			DateTime dtBase = new DateTime(intYear, intMonth, 1);
			DateTime dtLimit = new DateTime(intYear, intMonth,
					DateTime.DaysInMonth(intYear, intMonth));
			DefinePeriodDetail(strLabel, (int)ExtCore_Enum_PeriodType.Month,
					dtBase, dtLimit, intYear, intMonth, 0);
		}


		/* ------------------------------------------------------------ */
		/*                     GeneratePeriodDetail_Months_Years        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each month individually for
		/// all years in a date range.
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Months_Years()
		{
			(int intBaseYear, int intLimitYear) = sqlmetricperiodgroup.GetYearRange();
            int intMonth, intYear;

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intMonth = 12; intMonth >= 1; intMonth--)
				{
					// A separator is placed before each month's block of years, so the grid shows
					// a divider between months.
					DefinePeriodSeparator();
					for (intYear = intLimitYear; intYear >= intBaseYear; intYear--)
					{
						GeneratePeriodDetail_Month(intYear, intMonth);
					}
				}
			}
			else
			{
				for (intMonth = 1; intMonth <= 12; intMonth++)
				{
					DefinePeriodSeparator();
					for (intYear = intBaseYear; intYear <= intLimitYear; intYear++)
					{
						GeneratePeriodDetail_Month(intYear, intMonth);
					}
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                      GeneratePeriodDetail_Quarter            */
		/* ------------------------------------------------------------ */
		public void GeneratePeriodDetail_Quarter(int intYear, int intQuarter)
		{
			if (intQuarter < 1 || intQuarter > 4)
			{
				throw new ExtCore_Exception();
			}
			string strLabel = ExtCore_DateTime.GetQuarterAbbreviation(this.context,
					intQuarter);
			strLabel = strLabel + " " + intYear.ToString();

			// The quarter's first month is 3q-2, so Q1 gives months 1 to 3 and Q4 gives months 10
			// to 12.
			int intMonth1 = intQuarter * 3 - 2;
			int intMonth3 = intMonth1 + 2;
			DateTime dtBase = new DateTime(intYear, intMonth1, 1);
			DateTime dtLimit = new DateTime(intYear, intMonth3,
					DateTime.DaysInMonth(intYear, intMonth3));
			DefinePeriodDetail(strLabel, (int)ExtCore_Enum_PeriodType.Quarter,
					dtBase, dtLimit, intYear, 0, intQuarter);
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_Quarters        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each quarter individually for
		/// a single year.
		/// </summary>
		/// <param name="intYear">
		/// Year to use for each quarter
		/// </param>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Quarters(int intYear)
		{
			int intQuarter;
			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intQuarter = 4; intQuarter >= 1; intQuarter--)
				{
					GeneratePeriodDetail_Quarter(intYear, intQuarter);
				}
			}
			else
			{
				for (intQuarter = 1; intQuarter <= 4; intQuarter++)
				{
					GeneratePeriodDetail_Quarter(intYear, intQuarter);
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                      GeneratePeriodDetail_Quarters_Years     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each quarter individually for
		/// all years in a date range.
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Quarters_Years()
		{
            (int intBaseYear, int intLimitYear) = sqlmetricperiodgroup.GetYearRange();
            int intQuarter, intYear;

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intQuarter = 4; intQuarter >= 1; intQuarter--)
				{
					DefinePeriodSeparator();
					for (intYear = intLimitYear; intYear >= intBaseYear; intYear--)
					{
						GeneratePeriodDetail_Quarter(intYear, intQuarter);
					}
				}
			}
			else
			{
				for (intQuarter = 1; intQuarter <= 4; intQuarter++)
				{
					DefinePeriodSeparator();
					for (intYear = intBaseYear; intYear <= intLimitYear; intYear++)
					{
						GeneratePeriodDetail_Quarter(intYear, intQuarter);
					}
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_Year            */
		/* ------------------------------------------------------------ */
		public void GeneratePeriodDetail_Year(int intYear)
		{
			string strLabel = intYear.ToString();
			DateTime dtBase;
			DateTime dtLimit;
			// Fiscal years apply only on the pallette path. With a periods split button, years are
			// always calendar years.
			if (StripSplitButton_Periods == null)
			{
				if (Panelpallette.CalendarOrFiscal ==
						ExtCore_Enum_CalendarOrFiscal.Fiscal)
				{
					this.context.global.GetFiscalYearDates(
							intYear, out dtBase, out dtLimit);
				}
				else
				{
					dtBase = new DateTime(intYear, 1, 1);
					dtLimit = new DateTime(intYear, 12, DateTime.DaysInMonth(intYear, 12));
				}
			}
			else
			{
				dtBase = new DateTime(intYear, 1, 1);
				dtLimit = new DateTime(intYear, 12, DateTime.DaysInMonth(intYear, 12));
			}

			DefinePeriodDetail(strLabel, (int)ExtCore_Enum_PeriodType.Year,
					dtBase, dtLimit, intYear, 0, 0);
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_Years           */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each year individually for
		/// all years in a date range.
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Years()
		{
            (int intBaseYear, int intLimitYear) = sqlmetricperiodgroup.GetYearRange();
            int intYear;

			DefinePeriodSeparator();

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intYear = intLimitYear; intYear >= intBaseYear; intYear--)
				{
					GeneratePeriodDetail_Year(intYear);
				}
			}
			else
			{
				for (intYear = intBaseYear; intYear <= intLimitYear; intYear++)
				{
					GeneratePeriodDetail_Year(intYear);
				}
			}
			return;
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_Years           */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each year individually for
		/// all years within a base year to limit year range.
		/// </summary>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Years(int intYearBase, int intYearLimit)
		{
			int intYear;

			DefinePeriodSeparator();

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intYear = intYearLimit; intYear >= intYearBase; intYear--)
				{
					GeneratePeriodDetail_Year(intYear);
				}
			}
			else
			{
				for (intYear = intYearBase; intYear <= intYearLimit; intYear++)
				{
					GeneratePeriodDetail_Year(intYear);
				}
			}
			return;
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_Years_Months    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each month individually for
		/// all years in a date range.
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Years_Months()
		{
			(int intBaseYear, int intLimitYear) = sqlmetricperiodgroup.GetYearRange();
            int intYear, intMonth;

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intYear = intLimitYear; intYear >= intBaseYear; intYear--)
				{
					// A separator is placed before each year's block of months.
					DefinePeriodSeparator();
					for (intMonth = 12; intMonth >= 1; intMonth--)
					{
						GeneratePeriodDetail_Month(intYear, intMonth);
					}
				}
			}
			else
			{
				for (intYear = intBaseYear; intYear <= intLimitYear; intYear++)
				{
					DefinePeriodSeparator();
					for (intMonth = 1; intMonth <= 12; intMonth++)
					{
						GeneratePeriodDetail_Month(intYear, intMonth);
					}
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                      GeneratePeriodDetail_Years_Quarters     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each quarter individually for
		/// all years in a date range.
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_Years_Quarters()
		{
            (int intBaseYear, int intLimitYear) = sqlmetricperiodgroup.GetYearRange();
			int intQuarter, intYear;

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intYear = intLimitYear; intYear >= intBaseYear; intYear--)
				{
					DefinePeriodSeparator();
					for (intQuarter = 4; intQuarter >= 1; intQuarter--)
					{
						GeneratePeriodDetail_Quarter(intYear, intQuarter);
					}
				}
			}
			else
			{
				for (intYear = intBaseYear; intYear <= intLimitYear; intYear++)
				{
					DefinePeriodSeparator();
					for (intQuarter = 1; intQuarter <= 4; intQuarter++)
					{
						GeneratePeriodDetail_Quarter(intYear, intQuarter);
					}
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                         GeneratePeriodDetail_YTD             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate year-to-date period detail to reflect each year
		/// individually for all years in a date range.
		/// </summary>
		/// <param name="intYear">
		/// year to use in anchoring this period detail
		/// </param>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_YTD(int intYear)
		{
			string strLabel;
			int intDayLimit, intDifference, intLastDay, intYearBaseActual;
			DateTime dtBase, dtLimit;

			DateTime dtNow = DateTime.Now.Date;

			strLabel = "YTD " + intYear.ToString();

			if (Panelpallette.CalendarOrFiscal ==
					ExtCore_Enum_CalendarOrFiscal.Fiscal)
			{
				int intFiscal = intYear;
				this.context.global.GetFiscalYearDates(intFiscal, out dtBase, out dtLimit);

				intYearBaseActual = intFiscal;
				// From the fiscal start month onward, the comparison date falls in the calendar
				// year before the fiscal year number.
				if (dtNow.Month >= this.context.global.FiscalStartMonth)
				{
					intYearBaseActual--;
				}

				intLastDay = DateTime.DaysInMonth(intYearBaseActual, dtNow.Month);

				intDayLimit = dtNow.Day;
				// The day is clamped to the month's length in the target year. For example, 29 Feb
				// compared against a non-leap year becomes 28 Feb.
				if (intDayLimit > intLastDay)
				{
					intDayLimit = intLastDay;
				}

				dtLimit = new DateTime(intYearBaseActual, dtNow.Month, intDayLimit);

				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - fiscal year = " + intFiscal.ToString());
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - date base = " + dtBase.ToString());
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - date limit = " + dtLimit.ToString());
			}
			else
			{
				dtBase = new DateTime(intYear, 1, 1);
				// In calendar mode the limit is today's date shifted by the year difference. For
				// example, on 15 May 2024 the YTD for 2022 runs from 1 Jan 2022 to 15 May 2022.
				intDifference = intYear - dtNow.Year;
				dtLimit = dtNow;
				if (intDifference != 0)
				{
					dtLimit = dtLimit.AddYears(intDifference);
				}				
			}

			DefinePeriodDetail(strLabel, (int)ExtCore_Enum_PeriodType.YearToDate,
					dtBase, dtLimit, intYear, 0, 0);
		}


		/* ------------------------------------------------------------ */
		/*                       GeneratePeriodDetail_YTDs              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect all years individually for
		/// all years in a date range.
		/// </summary>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_YTDs()
		{
            (int intBaseYear, int intLimitYear) = sqlmetricperiodgroup.GetYearRange();
            int intYear;

			DefinePeriodSeparator();

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intYear = intLimitYear; intYear >= intBaseYear; intYear--)
				{
					GeneratePeriodDetail_YTD(intYear);
				}
			}
			else
			{
				for (intYear = intBaseYear; intYear <= intLimitYear; intYear++)
				{
					GeneratePeriodDetail_YTD(intYear);
				}
			}
			return;
		}


		/* ------------------------------------------------------------ */
		/*                       GeneratePeriodDetail_YTDs              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate period detail to reflect each year individually for
		/// all years in a date range.
		/// </summary>
		/// <param name="intYearBase">
		/// base year
		/// </param>
		/// <param name="intYearLimit">
		/// limit year
		/// </param>
		/// ------------------------------------------------------------
		public void GeneratePeriodDetail_YTDs(int intYearBase, int intYearLimit)
		{
			int intYear;

			DefinePeriodSeparator();

			if (sqlmetricperiodgroup.Descending.Data == true)
			{
				for (intYear = intYearLimit; intYear >= intYearBase; intYear--)
				{
					GeneratePeriodDetail_YTD(intYear);
				}
			}
			else
			{
				for (intYear = intYearBase; intYear <= intYearLimit; intYear++)
				{
					GeneratePeriodDetail_YTD(intYear);
				}
			}
		}

		/* ------------------------------------------------------------ */
		/*                         GetLabelAndToolTip                   */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Determine the label and tooltip to use depending upon whether
		/// a metric configuration has been loaded or not.
		/// </summary>
		/// <param name="strLabel">
		/// label to use
		/// </param>
		/// <param name="strTooltip">
		/// tooltip to use
		/// </param>
		/// ------------------------------------------------------------
		public void GetLabelAndToolTip(out string strLabel, out string strTooltip)
		{
			strLabel = sqltableBase.SymbolicName + " Metrics";
			strTooltip = "";

			// Once a configuration is loaded, its name replaces the default "<table> Metrics"
			// label.
			if (sqlmetricheader.MetricHeaderId.Data != 0)
			{
				strLabel = sqlmetricheader.Name.Text;
				strTooltip = "Metric configuration name";
			}
		}


		/* ------------------------------------------------------------ */
		/*                         LoadChartSplitButton                 */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Populate drop-down menu to reflect the collection of series
		/// available to plot (associated with all the metrics).
		/// </summary>
		/// ------------------------------------------------------------
		public void LoadChartSplitButton()
		{
			CompactChart.LoadParentSeriesDropdown(StripSplitButton_Chart);
		}


		/* ------------------------------------------------------------ */
		/*                         LoadConfigDropDown                   */
		/* ------------------------------------------------------------ */
		public void LoadConfigDropDown()
		{
			StripMenuItem_Config = StripDropDownButton_Config.Add(
					"Columns, Periods...",
					"Add or remove columns, apply formatting, or specify column attributes.",
					ExtDesk_Icon.table16,
					OnClick_Config);

			StripMenuItem_ConfigSelectSaved = StripDropDownButton_Config.Add(
					"Select saved...",
					"Select a previously saved configuration to apply to this metrics display",
					ExtDesk_Icon.select16,
					OnClick_SelectSaved);

			StripMenuItem_ConfigSelectPredefined = StripDropDownButton_Config.Add(
					"Select predefined...",
					"Select a predefined (by SybeTro) configuration to apply to this metrics display",
					ExtDesk_Icon.select16,
					OnClick_SelectPredefined);

			StripDropDownButton_Config.CreateDivider();

			StripMenuItem_ConfigSave = StripDropDownButton_Config.Add(
					"Save",
					"Save the current configuration",
					ExtDesk_Icon.save16, OnClick_SaveConfig);

			StripMenuItem_ConfigSaveAs = StripDropDownButton_Config.Add(
					"Save As...",
					"Save the current configuration under a specified name",
					ExtDesk_Icon.save_as_16, OnClick_SaveAsConfig);

			StripDropDownButton_Config.CreateDivider();

			StripMenuItem_ConfigAssignDefault = StripDropDownButton_Config.Add(
					"Assign as default...",
					"Assign a default configuration to be used when displaying information in this metrics display",
					ExtDesk_Icon.table16, OnClick_AssignDefault);

			// Save starts disabled until a configuration is selected or saved under a name.
			StripMenuItem_ConfigSave.Enabled = false;
		}


		/* ------------------------------------------------------------ */
		/*                         LoadData                             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Virtual method to load the data to be displayed in the panel.
		/// </summary>
		/// ------------------------------------------------------------
		public virtual void LoadData()
		{
		}


		/* ------------------------------------------------------------ */
		/*                         LoadMetricInfo                       */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Load metric information for this table.
		/// </summary>
		/// ------------------------------------------------------------
		public void LoadMetricInfo()
		{
			int	 ii, jj;
			ExtCore_SqlTable sqltable;
			ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
			ExtCore_SqlParm sqlparm = sqlgroupread.AddParm_Integer(sqltableBase.descintegerIdentity.Data);

			for (ii = 0; ii < TableList.Count; ii++)
			{
				sqltable = (ExtCore_SqlTable)TableList[ii];
				sqlgroupread.Read(sqltable, sqltable.SelectID_New(sqlparm));
			}
			// All per-period reads are batched and sent in one request, and the results are only
			// used after this returns.
			sqlgroupread.Send(null);			// send group read request to the server

			// ii walks TableList in step with the period rows. Both lists are built from the same
			// period table in the same order.
			ii = 0;
			for (jj = 0; jj < sqlmetricperiod.dtable.Rows.Count; jj++)
			{
				sqlmetricperiod.GetData(jj);
				sqltable = (ExtCore_SqlTable)TableList[ii];
				// Virtual columns are recomputed from the data just read, before their values are
				// copied into the info row.
				sqltable.UpdateVirtualColumns();

				LoadMetricInfo_Period(sqlmetricperiod.PeriodLabel.Text,
						sqlmetricperiod.DateBase.Data, sqlmetricperiod.DateLimit.Data,
						sqlmetricperiod.Year.Data, sqlmetricperiod.Month.Data,
						sqlmetricperiod.Quarter.Data, sqlmetricperiod.RowSeparator.Data,
						sqltable);
				ii++;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         LoadMetricInfo_Period                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Load metric information for this table for the period specified
		/// </summary>
		/// <param name="strPeriodLabel">
		/// period label
		/// </param>
		/// <param name="dateBase">
		/// base date
		/// </param>
		/// <param name="dateLimit">
		/// limit date
		/// </param>
		/// <param name="intYear">
		/// year 2000 +
		/// </param>
		/// <param name="intMonth">
		/// month 1..12
		/// </param>
		/// <param name="intQuarter">
		/// quarter 1..4
		/// </param>
		/// <param name="flgSeparatorNeeded">
		/// separator prior to this line
		/// </param>
		/// <param name="sqltable">
		/// SQL table on which the columns reside
		/// </param>
		/// ------------------------------------------------------------
		public void LoadMetricInfo_Period(string strPeriodLabel, DateTime dateBase,
				DateTime dateLimit, int intYear, int intMonth, int intQuarter,
				bool flgSeparatorNeeded, ExtCore_SqlTable sqltable)
		{
			sqlmetricinfo.SqlInitialize();
			sqlmetricinfo.Include.Data = true;
			sqlmetricinfo.PeriodLabel.Text = strPeriodLabel;
			sqlmetricinfo.BaseDate.Data = dateBase;
			sqlmetricinfo.LimitDate.Data = dateLimit;
			sqlmetricinfo.Year.Data = intYear;
			sqlmetricinfo.Month.Data = intMonth;
			sqlmetricinfo.Quarter.Data = intQuarter;
			sqlmetricinfo.RowSeparator.Data = flgSeparatorNeeded;

			for (int ii = 0; ii < MetricDescriptorList.Count; ii++)
			{
				ExtCore_DescObj descobj = (ExtCore_DescObj)MetricDescriptorList[ii];
				ExtCore_DescObj descobjSource = sqltable.FindColumn(descobj.ColumnId,
						descobj.AdditionalInstanceId);
				// Values are copied by position. MetricDescriptorList is in the same order as the
				// metric column rows, so the descriptor at index ii receives the value for metric
				// ii.
				descobj.SetDataObj(descobjSource.GetDataObj());
			}

			sqlmetricinfo.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                         LoadMetricInfoAlt                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Load metric information for this table.  This field is used
		/// instead of LoadMetricInfo when ExtDesk_MetricAlt is used.
		/// </summary>
		/// ------------------------------------------------------------
		public void LoadMetricInfoAlt()
		{
			int jj;

			for (jj = 0; jj < sqlmetricperiod.dtable.Rows.Count; jj++)
			{
				sqlmetricperiod.GetData(jj);

				LoadMetricInfoAlt_Period(sqlmetricperiod.PeriodLabel.Text,
						sqlmetricperiod.PeriodType.Data,
						sqlmetricperiod.DateBase.Data, sqlmetricperiod.DateLimit.Data,
						sqlmetricperiod.Year.Data, sqlmetricperiod.Month.Data,
						sqlmetricperiod.Quarter.Data, sqlmetricperiod.RowSeparator.Data);
			}
		}


		/* ------------------------------------------------------------ */
		/*                         LoadMetricInfoAlt_Period             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Load metric information for this table for the period specified.
		/// This field is used instead of LoadMetricInfo_Period when
		/// ExtDesk_MetricAlt is used.
		/// </summary>
		/// <param name="strPeriodLabel">
		/// period label
		/// </param>
		/// <param name="intPeriodType">
		/// period type
		/// </param>
		/// <param name="dateBase">
		/// base date
		/// </param>
		/// <param name="dateLimit">
		/// limit date
		/// </param>
		/// <param name="intYear">
		/// year 2000 +
		/// </param>
		/// <param name="intMonth">
		/// month 1..12
		/// </param>
		/// <param name="intQuarter">
		/// quarter 1..4
		/// </param>
		/// <param name="flgSeparatorNeeded">
		/// separator prior to this line
		/// </param>
		/// ------------------------------------------------------------
		public void LoadMetricInfoAlt_Period(string strPeriodLabel, int intPeriodType,
				DateTime dateBase, DateTime dateLimit, int intYear, int intMonth,
				int intQuarter, bool flgSeparatorNeeded)
		{
			sqlmetricinfo.SqlInitialize();
			sqlmetricinfo.Include.Data = true;
			sqlmetricinfo.PeriodLabel.Text = strPeriodLabel;
			sqlmetricinfo.BaseDate.Data = dateBase;
			sqlmetricinfo.LimitDate.Data = dateLimit;
			sqlmetricinfo.Year.Data = intYear;
			sqlmetricinfo.Month.Data = intMonth;
			sqlmetricinfo.Quarter.Data = intQuarter;
			sqlmetricinfo.RowSeparator.Data = flgSeparatorNeeded;

			for (int ii = 0; ii < MetricDescriptorList.Count; ii++)
			{
				ExtCore_DescObj descobj = (ExtCore_DescObj)MetricDescriptorList[ii];
				ExtCore_DescObj descobjSource = sqltableBase.FindColumn(descobj.ColumnId,
						descobj.AdditionalInstanceId);
				// The alternate load computes each value through the descriptor's calculation
				// delegate instead of reading the database. A descriptor without a delegate, or of
				// another type, throws.
				if (descobjSource is ExtCore_DescDecimal)
				{
					ExtCore_DescDecimal descdecimal = (ExtCore_DescDecimal)descobjSource;
					if (descdecimal.CalcDelegate == null)
					{
						throw new ExtCore_Exception();
					}
					decimal result = descdecimal.GetCalcData(intPeriodType, dateBase, dateLimit,
							intYear, intMonth, intQuarter);
					descobj.SetDataObj(result);
				}
				else if (descobjSource is ExtCore_DescInteger)
				{
					ExtCore_DescInteger descinteger = (ExtCore_DescInteger)descobjSource;
					if (descinteger.CalcDelegate == null)
					{
						throw new ExtCore_Exception();
					}
					int result = descinteger.GetCalcData(intPeriodType, dateBase, dateLimit,
							intYear, intMonth, intQuarter);
					descobj.SetDataObj(result);
				}
				else
				{
                    throw new ExtCore_Exception();
				}
			}
			sqlmetricinfo.CreateDataRow();
		}


		/* ------------------------------------------------------------ */
		/*                   LoadPeriodGroups                           */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Virtual method to provide an opportunity in subclasses to indicate
		/// the period groups to be included.
		/// </summary>
		/// ------------------------------------------------------------
		public virtual void LoadPeriodGroups()
		{
			int intYearBase;
			int intYearLimit;

			DateTime dtNow = DateTime.Now.Date;
			if (StripSplitButton_Periods == null)
			{
				if (Panelpallette == null)
				{
					throw new ExtCore_Exception();
				}
				intYearBase = Panelpallette.YearBase;
				intYearLimit = Panelpallette.YearLimit;
			}
			else
			{
				// Without a pallette, the range covers the current year and the seven before it,
				// for eight years in all.
				intYearBase = dtNow.Year - 7;
				intYearLimit = dtNow.Year;
			}

			DefinePeriodGroup_Years("Full Year",
					intYearBase, intYearLimit, true);

			DefinePeriodGroup_YTDs("Year-to-Date",
					intYearBase, intYearLimit, true);
		}


		/* ------------------------------------------------------------ */
		/*                         LoadPeriodsSplitButton               */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Populate drop-down menu to reflect the collection of period
		/// groups present in the current configuration.
		/// </summary>
		/// ------------------------------------------------------------
		public void LoadPeriodsSplitButton()
		{
			for (int ii = 0; ii < sqlmetricperiodgroup.dtable.Rows.Count; ii++)
			{
				sqlmetricperiodgroup.GetData(ii);
				ExtDesk_ToolStripMenuItem item = StripSplitButton_Periods.AddMenuItem(
						sqlmetricperiodgroup.Description.Text, OnClick_Period, ii);
				item.CheckOnClick = true;
				PeriodGroupMenuItems.Add(item);
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnActivated_User                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Event handler for the Activated method of the Form.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event
		/// </param>
		/// <param name="eventargs">
		/// The EventArgs that describes this event
		/// </param>
		/// <remarks>
		/// This method sets the window title when the form is
		/// activated.
		/// </remarks> 
		/// ------------------------------------------------------------
		public override void OnActivated_User(Object sender, System.EventArgs eventargs)
		{
			if (WindowTreeNode != null)
			{
				string strLabel, strTooltip;
				GetLabelAndToolTip(out strLabel, out strTooltip);
				SetWindowTitle(strLabel);
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnBoolChanged_Include                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Record that a checkbox state has changed
		/// </summary>
		/// ------------------------------------------------------------
		public void OnBoolChanged_Include(int intRow, int intCol, bool flgValue)
		{
			RefreshChartSeries();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_AssignDefault                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Handle OnClick event for the AssignDefault button.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="evArgs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		public void OnClick_AssignDefault(Object sender, EventArgs evArgs)
		{
			ExtDesk_Compact_MetricAssignDefault panel
					= new ExtDesk_Compact_MetricAssignDefault(context, this);
			panel.MetricHeaderId = sqlmetricheader.MetricHeaderId.Data;
			panel.HostedInLicense = PullConfigurationFromLicense;
			panel.TableId = sqltableBase.TableId;
			DialogResult dlgrslt = panel.LaunchAsModalDialog();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Chart                        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the metrics chart button is clicked.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_Chart(object sender, System.EventArgs eventargs)
		{
			CompactChart.OnClickMetrics(sender, eventargs);
			this.SaveCached();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Config                       */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Display the panel through which the metric columns and periods
		/// are configured.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_Config(object sender, System.EventArgs eventargs)
		{
			ExtCore_DataTable dtableFormat;
			DataRow datarow;
			DialogResult dlgrslt;
			int intColumnId = 0;
			int intAdditionalInstanceId = 0;
			DataGridViewColumn column = null;
			ExtCore_DescObj inputdescriptor = null;

			// construct the panel
			this.CompactMetricsConfig = new ExtDesk_Compact_MetricsConfig(context, this);
			this.CompactMetricsConfig.sqltableBase = sqltableBase;
			this.CompactMetricsConfig.sqltableCurrent = sqltableBase;
			this.CompactMetricsConfig.sqlmetricperiodgroup = sqlmetricperiodgroup;
			this.CompactMetricsConfig.DatagridunitOwner = this.DataGridUnit;
			this.CompactMetricsConfig.Prepare();

			// prepare the format control table
			dtableFormat = this.CompactMetricsConfig.DatatableFormat;

			// initialize the grid column combination checkboxes
			column = Find_ByDisplayIndex(0);
			this.CompactMetricsConfig.ctlShowInclude.Checked = column.Visible;

			column = Find_ByDisplayIndex(1);
			this.CompactMetricsConfig.ctlShowPeriodDescription.Checked = column.Visible;

			column = Find_ByDisplayIndex(2);
			this.CompactMetricsConfig.ctlShowPeriodDates.Checked = column.Visible;

			if (this.context.global.sqldatabasePrimary.IsLicense == true)
			{
				CompactMetricsConfig.ctlPublishForClientUse.Checked =
						sqlmetricheader.PublishForClientUse.Data;
			}

			// Metric columns start at display index 4, after the include, period and two date
			// columns. The scan stops at the first missing index, and 5000 is only an upper bound.
			for (int ii = 4; ii < 5000; ii++)
			{
				column = Find_ByDisplayIndex(ii);
				if (column == null)
				{
					break;
				}
				intColumnId = column.GetExtension().ID;
				intAdditionalInstanceId = column.GetExtension().AdditionalInstanceId;

				datarow = dtableFormat.NewRow();

				inputdescriptor = sqltableBase.FindColumn_Conditional(intColumnId,
						intAdditionalInstanceId);
				if (inputdescriptor == null)
				{
					throw new ExtCore_Exception();
				}

				datarow["CL021146"] = inputdescriptor;
				datarow["CL043655"] = inputdescriptor.Name;
				datarow["CL010913"]
						= inputdescriptor.GetQualifiedDisplayLabel();

				datarow["CL043652"]
						= ExtCore_FormatColumnType.Column;

				if (inputdescriptor.SupportsUserFilter == true)
				{
					datarow["CL049053"] = "Filter";
				}

				// populate datarow per the columns currently in the grid
				CompactMetricsConfig.SetType(inputdescriptor, datarow);
				datarow["CL043646"] = "";
				datarow["CL043964"] = column;
				datarow["CL043617"] = column.HeaderText;
				datarow["CL052853"]
						= column.GetExtension().SeparatorNeeded;
				datarow["CL010917"] = column.Visible;
				datarow["CL043615"] = column.Width;

				if (inputdescriptor.SupportsUserFilter == true)
				{
					datarow["CL049053"] = "Filter";
					if (inputdescriptor.Where != null)
					{
						datarow["CL049035"] = inputdescriptor.Where;
					}
					if (inputdescriptor.WhereCommitteeID != 0)
					{
						datarow["CL049032"] = inputdescriptor.WhereCommitteeID;
					}
					if (inputdescriptor.WhereEmailCampaignID != 0)
					{
						datarow["CL051105"] = inputdescriptor.WhereEmailCampaignID;
					}
					if (inputdescriptor.WhereElectionID != 0)
					{
						datarow["CL049033"] = inputdescriptor.WhereElectionID;
					}
					if (inputdescriptor.WhereEventID != 0)
					{
						datarow["CL049034"] = inputdescriptor.WhereEventID;
					}
					if (inputdescriptor.WhereSnapshot != 0)
					{
						datarow["CL052856"] = inputdescriptor.WhereSnapshot;
					}
					if (inputdescriptor.WhereLicenseLengthSelection != 0)
					{
						datarow["CL052869"]
								= inputdescriptor.WhereLicenseLengthSelection;
					}
				}

				if (inputdescriptor.AllowDerivationUpdate == true)
				{
					if (inputdescriptor.Derivation != null)
					{
						datarow["CL052759"] = inputdescriptor.Derivation;
					}
				}
				dtableFormat.Rows.Add(datarow);
			}

			CompactMetricsConfig.Register_ActionProcessCallback(this.OnClick_Config_Callback);
			dlgrslt = CompactMetricsConfig.LaunchAsModalDialog();
			try
			{
			}
			finally
			{
				// unlink these guys from the grid before we dispose of it
				sqlmetricperiodgroup.GridControl = null;
				sqlmetriccolumn.GridControl = null;

				// release the panel
				CompactMetricsConfig.FreeResources();
				CompactMetricsConfig = null;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Config_Callback              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Apply the configuration specified by the user in the
		/// configuration panel.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_Config_Callback()
		{
			DataRow datarow;
			DataGridViewColumn[] columns;
			int ii, intWidth;
			string strHeading;
			bool flgSeparatorNeeded, flgVisible;
			int intColumnId = 0;
			int intAdditionalInstanceId = 0;
			DataGridViewColumn column = null;
			ExtCore_DescObj descobj = null;

			sqlmetricheader.ShowIncludeColumn.AssignIfDifferent(
					CompactMetricsConfig.ctlShowInclude.Checked);

			sqlmetricheader.ShowPeriodDescriptionColumn.AssignIfDifferent(
					CompactMetricsConfig.ctlShowPeriodDescription.Checked);

			sqlmetricheader.ShowPeriodDateColumns.AssignIfDifferent(
					CompactMetricsConfig.ctlShowPeriodDates.Checked);

			if (context.global.sqldatabasePrimary.IsLicense == true)
			{
				sqlmetricheader.PublishForClientUse.AssignIfDifferent(
						CompactMetricsConfig.ctlPublishForClientUse.Checked);
			}

			// When no rebuild is needed, only widths, headings, separators, visibility and order
			// change, and they are applied to the existing grid and rows.
			if (CompactMetricsConfig.RebuildRequired == false)
			{
				// modify the grid directly
				this.GridColumn_Include.Visible = sqlmetricheader.ShowIncludeColumn.Data;
				this.GridColumn_Period.Visible = sqlmetricheader.ShowPeriodDescriptionColumn.Data;
				this.GridColumn_BaseDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;
				this.GridColumn_LimitDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;

				for (ii = 0; ii < CompactMetricsConfig.DatatableFormat.Rows.Count; ii++)
				{
					datarow = CompactMetricsConfig.DatatableFormat.Rows[ii];
					column = (DataGridViewColumn)datarow["CL043964"];

					if (column == null)
					{
						throw new ExtCore_Exception();
					}

					intWidth = ExtCore_DataRow.GetData_Integer(context, datarow, "CL043615");

					if (column.Width != intWidth)
					{
						column.Width = intWidth;
					}

					string strTemp;
					strTemp = ExtCore_DataRow.GetData_String(context, datarow,
							"CL043617");

					if (column.HeaderText != strTemp)
					{
						column.HeaderText = strTemp;
					}

					column.GetExtension().SetSeparator((bool)datarow
							["CL052853"]);

					column.Visible = (bool)datarow["CL010917"];

					// change its display index
					column.DisplayIndex = ii + 4;        // because the first four were already defined

					// modify the corresponding control table row
					sqlmetriccolumn.GetData(column.GetExtension().MetricColumnDrow);
					sqlmetriccolumn.Heading.AssignIfDifferent(strTemp);
					sqlmetriccolumn.SeparatorNeeded.AssignIfDifferent(
							column.GetExtension().SeparatorNeeded);
					sqlmetriccolumn.Visible.AssignIfDifferent(column.Visible);
					sqlmetriccolumn.Width.AssignIfDifferent(column.Width);
					sqlmetriccolumn.SetData();
				}

				if (CompactMetricsConfig.RefreshRequired == true)
				{
					ActionRefresh();
				}

				DataGridUnit.PrepareSummaryGrid();
				return;
			}

			// definitely need to reconstruct the panel and rebuild from scratch
			if (CompactMetricsConfig.RefreshRequired == true)
			{
				sqlmetricperiod.SqlClear();
                GeneratePeriodDetail();
			}
			DataGridUnit.ClearLastColumnDummyDivider();

			columns = DataGridUnit.GetDisplayColumns(true);
			// Columns are removed from the end backwards so that removals do not shift the indexes
			// still to be visited. The four fixed columns at indexes 0 to 3 are kept.
			for (ii = columns.Length - 1; ii >= 4; ii--)
			{
				column = columns[ii];
				DataGridUnit.RemoveColumn(column);
			}

			// The metric column table is emptied and then rebuilt from the format rows through
			// DefineMetric, so the sequence numbers are reassigned.
			sqlmetriccolumn.SqlClear();

			// process column format specifications
			for (ii = 0; ii < CompactMetricsConfig.DatatableFormat.Rows.Count; ii++)
			{
				datarow = CompactMetricsConfig.DatatableFormat.Rows[ii];
				descobj = (ExtCore_DescObj)datarow["CL021146"];

				// The column variable is left over from the removal loop, so this reference is
				// only a placeholder until the grid is rebuilt.
				datarow["CL043964"] = column;

				intWidth = ExtCore_DataRow.GetData_Integer(context, datarow, "CL043615");

				flgSeparatorNeeded = ExtCore_DataRow.GetData_Bool(context, datarow,
						"CL052853");

				flgVisible = ExtCore_DataRow.GetData_Bool(context, datarow,
						"CL010917");

				strHeading = ExtCore_DataRow.GetData_String(context, datarow,
						"CL043617");

				intColumnId = descobj.ColumnId;
				intAdditionalInstanceId = descobj.AdditionalInstanceId;
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() +
						" - intColumnId = " + intColumnId.ToString() +
						", intAdditionalInstanceId = " + intAdditionalInstanceId.ToString());
				descobj = sqltableBase.FindColumn(intColumnId,
						intAdditionalInstanceId);

				// update the specs we saved
				descobj.Where = ExtCore_DataRow.GetData_String(context, datarow,
						"CL049035");
				descobj.WhereCommitteeID = ExtCore_DataRow.GetData_Integer(context, datarow,
						"CL049032");
				descobj.WhereElectionID = ExtCore_DataRow.GetData_Integer(context, datarow,
						"CL049033");
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() +
						" - whereelectionid = " + descobj.WhereElectionID.ToString());
				descobj.WhereEmailCampaignID = ExtCore_DataRow.GetData_Integer(context, datarow,
						"CL051105");
				descobj.WhereEventID = ExtCore_DataRow.GetData_Integer(context, datarow,
						"CL049034");
				if (descobj.SnapshotInTime == true)
				{
					descobj.WhereSnapshot = ExtCore_DataRow.GetData_Integer(context, datarow,
							"CL052856");
				}
				descobj.WhereLicenseLengthSelection = ExtCore_DataRow.GetData_Integer(context, datarow,
						"CL052869");
				if (descobj.AllowDerivationUpdate == true)
				{
					descobj.Derivation = ExtCore_DataRow.GetData_String(context, datarow,
							"CL052759");
				}

				if (descobj is ExtCore_DescInteger)
				{
					DefineMetric((ExtCore_DescInteger)descobj, strHeading,
							intWidth, descobj.WhereSnapshot,
							descobj.WhereLicenseLengthSelection, flgSeparatorNeeded,
							flgVisible);
				}
				else if (descobj is ExtCore_DescDecimal)
				{
					DefineMetric((ExtCore_DescDecimal)descobj, strHeading,
							intWidth, descobj.WhereSnapshot,
							descobj.WhereLicenseLengthSelection, flgSeparatorNeeded,
							flgVisible);
				}
				else
				{
					throw new ExtCore_Exception();
				}
			}

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - metric detail lines = "
					+ sqlmetriccolumn.dtable.Rows.Count.ToString());
			PrepareTableList();
			SaveIncludeSettings();
			// The chart series check states are captured by label before the chart is rebuilt.
			// CreateChartSeries uses them to restore the selections.
			SaveMetricSelectionSettings();

			PrepareMetricInfoTable();
			CompactMetricsConfig.Step("Loading metrics from server...");
			ExtCore_Application.DoEvents(context);
			LoadMetricInfo();

			// Row include flags are restored only if the rebuilt rows have the same period labels
			// in the same order.
			RestoreIncludeSettings();

			DataGridUnit = new ExtDesk_DataGridUnit(context);
			DataGridUnit.Size = new Size(600, 240);
			this.DataGridUnit.ShowSummary = true;
			this.DataGridUnit.ShowCaption = false;
			this.DataGridUnit.AllowExport = AllowExport;
			this.DataGridUnit.PrepareBase();
			this.DataGridUnit.SetDataSource(sqlmetricinfo);
			this.DataGridUnit.AnchorAllSides();

			CompactMetricsConfig.Step("Preparing metrics display...");
			ExtCore_Application.DoEvents(context);
			PrepareGrid();
			DataGridUnit.SetIncludeHeader();
			DataGridUnit.PrepareSummaryGrid();
			DataGridUnit.PrepareHandlers();
			SetSeparators();

			CompactMetricsConfig.Step("Creating metrics chart...");
			ExtCore_Application.DoEvents(context);
			CreateChart();

			if (ShowGrid == true)
			{
				DisplayGrid();
			}
			else if (ShowChart == true)
			{
				DisplayChart();
			}
			else if (ShowSideBySide == true)
			{
				// The split container already exists, so only its panels are refilled instead of
				// creating a new one.
				DisplaySideBySide_Refresh();
			}
			else if (ShowOverUnder == true)
			{
				DisplayOverUnder_Refresh();
			}
			else
			{
                throw new ExtCore_Exception();
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Export                       */
		/* ------------------------------------------------------------ */
		public void OnClick_Export(object sender, System.EventArgs eventargs)
		{
			DataGridUnit.ActionExport();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Period                       */
		/* ------------------------------------------------------------ */
		public void OnClick_Period(object sender, System.EventArgs eventargs)
		{
			ExtDesk_ToolStripMenuItem menuitem = (ExtDesk_ToolStripMenuItem)sender;
			// The menu item's tag holds the period group row index, set when
			// LoadPeriodsSplitButton created the item.
			int intPeriodRow = (int)menuitem.Tag;
			CurrentPeriodGroup = intPeriodRow;
			ActionRefresh();
			SetPeriodGroupCheckState();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Periods                      */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the periods toolbar strip button is
		/// clicked.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_Periods(object sender, System.EventArgs eventargs)
		{
			// Each click cycles to the next period group and wraps to 0 after the last one.
			CurrentPeriodGroup++;
			if (CurrentPeriodGroup == sqlmetricperiodgroup.dtable.Rows.Count)
			{
				CurrentPeriodGroup = 0;
			}
			ActionRefresh();
			SetPeriodGroupCheckState();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Print                        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the print toolbar strip button is
		/// clicked.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_Print(object sender, System.EventArgs eventargs)
		{
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_PrintGrid                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the metric grid print toolbar
		/// strip button is clicked.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_PrintGrid(object sender, System.EventArgs eventargs)
		{
			DataGridUnit.ActionPrint();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_Refresh                      */
		/* ------------------------------------------------------------ */
		public void OnClick_Refresh(object sender, System.EventArgs eventargs)
		{
			ActionRefresh();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_SaveAsConfig                 */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Handle OnClick event for the SaveAs button.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="evArgs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		public void OnClick_SaveAsConfig(Object sender, EventArgs evArgs)
		{
			if (sqlmetricheader.drow == null)
			{
				throw new ExtCore_Exception();
			}

			ExtDesk_Compact_MetricSaveAs panel
					= new ExtDesk_Compact_MetricSaveAs(context, this);

			panel.sqldatabase = sqltableBase.sqldatabase;
			panel.TableId = sqltableBase.TableId;
			panel.sqlmetricheader = sqlmetricheader;
			panel.sqlmetriccolumn = sqlmetriccolumn;
			panel.sqlmetricperiodgroup = sqlmetricperiodgroup;

			DialogResult dlgrslt = panel.LaunchAsModalDialog();
			try
			{
				if (dlgrslt != DialogResult.OK)
				{
					return;
				}

				string strLabel, strTooltip;
				GetLabelAndToolTip(out strLabel, out strTooltip);
				StripLabel_Title.Text = strLabel;

				StripMenuItem_ConfigSave.Enabled = true;

				if (WindowTreeNode != null)
				{
					SetWindowTitle(strLabel);
				}
			}
			finally
			{
				panel.FreeResources();
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_SaveConfig                   */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Handle OnClick event for the Save button.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="evArgs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		public void OnClick_SaveConfig(Object sender, EventArgs evArgs)
		{
			ExtDesk_Compact_SaveData panel = new ExtDesk_Compact_SaveData(context, this);
			panel.EventHandler_Save = SaveConfig;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_SelectPredefined             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Handle OnClick event for the SelectPredefined button.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="evArgs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		public void OnClick_SelectPredefined(Object sender, EventArgs evArgs)
		{
			SelectSavedOrPredefined(true);
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_SelectSaved                  */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Handle OnClick event for the SelectSaved button.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="evArgs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		public void OnClick_SelectSaved(Object sender, EventArgs evArgs)
		{
			SelectSavedOrPredefined(false);
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_ShowChart                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the show chart toolbar strip button is
		/// clicked.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_ShowChart(object sender, System.EventArgs eventargs)
		{
			// The flag stops the Checked changes made inside Display* from re-entering these
			// handlers.
			if (BypassGridChartClickProcessing == true)
			{
				return;
			}

			BypassGridChartClickProcessing = true;
			try
			{
				if (StripButton_ShowChart.Checked == true)
				{
					return;
				}
				DisplayChart();
				this.SaveCached();		// save the screen state so that we restore as they left it
			}
			finally
			{
				BypassGridChartClickProcessing = false;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_ShowGrid                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the show grid toolbar strip button is
		/// clicked.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_ShowGrid(object sender, System.EventArgs eventargs)
		{
			if (BypassGridChartClickProcessing == true)
			{
				return;
			}

			BypassGridChartClickProcessing = true;
			try
			{
				if (StripButton_ShowGrid.Checked == true)
				{
					return;
				}
				DisplayGrid();
				this.SaveCached();		// save the screen state so that we restore as they left it
			}
			finally
			{
				BypassGridChartClickProcessing = false;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_SplitOverUnder               */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the split toolbar strip button is
		/// clicked and the current display is split with one on top
		/// of the other.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_SplitOverUnder(object sender, System.EventArgs eventargs)
		{
			if (BypassGridChartClickProcessing == true)
			{
				return;
			}

			BypassGridChartClickProcessing = true;
			try
			{
				// While over-under is active, the same button toggles to side by side, and the
				// reverse in the handler below.
				if (StripButton_SplitOverUnder.Checked == true)
				{
					DisplaySideBySide();
				}
				else
				{
					DisplayOverUnder();
				}
				this.SaveCached();		// save the screen state so that we restore as they left it
			}
			finally
			{
				BypassGridChartClickProcessing = false;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         OnClick_SplitSideBySide              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Delegate to be called when the split toolbar strip button is
		/// clicked and the current display is split side by side.
		/// </summary>
		/// ------------------------------------------------------------
		public void OnClick_SplitSideBySide(object sender, System.EventArgs eventargs)
		{
			if (BypassGridChartClickProcessing == true)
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
		}




		/* ------------------------------------------------------------ */
		/*                         OnClickZoom_After                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Called after the OnClickZoom method has finished.
		/// </summary>
		/// ------------------------------------------------------------
		public override void OnClickZoom_After()
		{
			StripButton_Zoom.Enabled = true;
		}


		/* ------------------------------------------------------------ */
		/*                         OnClickZoom_Before                   */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Called before the OnClickZoom method has started.
		/// </summary>
		/// ------------------------------------------------------------
		public override void OnClickZoom_Before()
		{
			StripButton_Zoom.Enabled = false;
		}


		/* ------------------------------------------------------------ */
		/*                       OnSplitterMoved_OverUnder              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Remember the position of the splitter.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="splittereventargs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		private void OnSplitterMoved_OverUnder(object sender, System.Windows.Forms.SplitterEventArgs splittereventargs)
		{
			SplitterDistanceTop = Splitcontainer.SplitterDistance;
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SplitterDistancetop = "
					+ SplitterDistanceTop.ToString());
		}


		/* ------------------------------------------------------------ */
		/*                       OnSplitterMoved_SideBySide             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Remember the position of the splitter.
		/// </summary>
		/// <param name="sender">
		/// object generating this event
		/// </param>
		/// <param name="splittereventargs">
		/// event arguments
		/// </param>
		/// ------------------------------------------------------------
		private void OnSplitterMoved_SideBySide(object sender, System.Windows.Forms.SplitterEventArgs splittereventargs)
		{
			SplitterDistanceLeft = Splitcontainer.SplitterDistance;
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + 
					" - SplitterDistanceLeft = " + SplitterDistanceLeft.ToString());
		}


		/* ------------------------------------------------------------ */
		/*                         Prepare                              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the panel for operation.
		/// </summary>
		/// ------------------------------------------------------------
		public override void Prepare()
		{
			bool flgPullConfigurationFromLicense = false;

			// Prepare may run only once per panel and throws on a second call.
			if (PrepareCalled == true)
			{
				throw new ExtCore_Exception("Prepare has already been called.");
			}

			// derived classes can override this operation to do initialization
			// that must occur AFTER the constructor has finished, but prior to
			// panel preparation
			AfterConstructor();

			// User virtual descriptors must exist on the base table before metric columns look up
			// columns through it.
			if (sqltableBase.UserVirtualDescriptorsCreated == false)
			{
				sqltableBase.CreateUserVirtualDescriptors();
			}
			PrepareExtended();

			this.Initializing = true;
			base.PrepareControlButtons();
			this.SetupContextMenu();
			SizeExplicitlySet = false;

			PrepareData();
			LoadData();

			PrepareMetricHeaderTable();
			PrepareMetricPeriodGroupTable();
			PrepareMetricPeriodTable();
			PrepareMetricColumnTable();

			// if we are on a dashboard we will be loading data from the outside;
			// otherwise check for a default configuration to be loaded into the panel
			int intMetricHeaderId;
			// A panel on a dashboard uses the header id restored through deserialization and does
			// not look up the stored default.
			if (ResidesOnDashboard == true)
			{
				intMetricHeaderId = this.MetricHeaderId;
			}
			else
			{
				if (RequestedMetricHeaderId == 0)
				{
					intMetricHeaderId = ExtCore_SqlTable_MetricDefault.GetDefaultMetricConfig(
							this.context, null, sqltableBase.TableId,
							out flgPullConfigurationFromLicense);

					this.PullConfigurationFromLicense = flgPullConfigurationFromLicense;
				}
				else
				{
					intMetricHeaderId = RequestedMetricHeaderId;
					// A requested id of -1 means no saved configuration, and it starts as an empty
					// configuration.
					if (intMetricHeaderId == -1)
					{
						intMetricHeaderId = 0;
					}
				}
			}

			// assign the database
			if (this.PullConfigurationFromLicense == true)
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

			// An id of -2 also starts empty, but unlike 0 it never runs the programmatic metric
			// definitions.
			if (intMetricHeaderId == -2)
			{
				intMetricHeaderId = 0;
				sqlmetricheader.ShowIncludeColumn.Data = true;
				sqlmetricheader.ShowPeriodDescriptionColumn.Data = true;
				sqlmetricheader.ShowPeriodDateColumns.Data = true;
				sqlmetricheader.CreateDataRow();
			}
			else if (intMetricHeaderId == 0)
			{
				sqlmetricheader.ShowIncludeColumn.Data = true;
				sqlmetricheader.ShowPeriodDescriptionColumn.Data = true;
				sqlmetricheader.ShowPeriodDateColumns.Data = true;
				sqlmetricheader.CreateDataRow();

				if (ProgrammaticallyDefineMetrics == true)
				{
					LoadPeriodGroups();
					DefineMetrics();			// provide implementors a chance to define metrics
				}
			}
			else
			{
				ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
				ExtCore_SqlParm sqlparm = sqlgroupread.AddParm_Integer(intMetricHeaderId);
				sqlgroupread.Read(sqlmetricheader, sqlmetricheader.SelectID_New(sqlparm));
				sqlgroupread.Read(sqlmetriccolumn, sqlmetriccolumn.SelectRowsForHeader(sqlparm));
				sqlgroupread.Read(sqlmetricperiodgroup, sqlmetricperiodgroup.SelectRowsForHeader(sqlparm));
				sqlgroupread.Send(null);

				// A restored dashboard may point to a configuration that has since been deleted.
				// In that case the user is warned and the panel continues with an empty header.
				if (sqlmetricheader.dtable.Rows.Count == 0)			// when restoring a dashboard the metric configurations may have been deleted
				{
					string strMessage;
					strMessage = "A metric configuration associated with a metric display item ";
					strMessage += "on your dashboard appears to have been deleted.  ";
					strMessage += "The restoration of the dashboard will continue, but with ";
					strMessage += "this display in an initialized state.  ";
					strMessage += "Therefore, after the dashboard has been ";
					strMessage += "completely restored, you will want to select ";
					strMessage += "either a predefined or a save configuration file for this display item.";
					ExtCore_Util.DisplayWarning(context, this, strMessage);

					intMetricHeaderId = 0;
					sqlmetricheader.ShowIncludeColumn.Data = true;
					sqlmetricheader.ShowPeriodDescriptionColumn.Data = true;
					sqlmetricheader.ShowPeriodDateColumns.Data = true;
					sqlmetricheader.CreateDataRow();
				}
				else
				{
					// Instance ids are renumbered from the loaded rows before any period tables
					// are built, so that lookups by column and instance match.
					UpdateAdditionalInstanceIds();
					sqlmetricperiodgroup.UpdateVirtualColumns();
					if (sqlmetricheader.dtable.Rows.Count != 1)
					{
						throw new ExtCore_Exception();
					}
					sqlmetricheader.GetData(0);
				}
			}
			// MetricHeaderId is what gets serialized. It stays 0 for any unsaved configuration.
			MetricHeaderId = sqlmetricheader.MetricHeaderId.Data;
            GeneratePeriodDetail();

			PrepareTableList();
			PrepareMetricInfoTable();
			LoadMetricInfoAlt();

			DataGridUnit = new ExtDesk_DataGridUnit(context);
			DataGridUnit.Size = new Size(600, 240);
			DataGridUnit.ShowSummary = true;
			DataGridUnit.ShowCaption = false;
			DataGridUnit.AllowExport = AllowExport;
			DataGridUnit.PrepareBase();
			DataGridUnit.SetDataSource(sqlmetricinfo);
			DataGridUnit.AnchorAllSides();

			PrepareGrid();
			DataGridUnit.SetIncludeHeader(System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
			DataGridUnit.PrepareSummaryGrid();
			DataGridUnit.PrepareHandlers();
			SetSeparators();

			PrepareToolStrip(this.ToolStrip);
			CreateChart();

			if (ShowGrid == true)
			{
				DisplayGrid();
			}
			else if (ShowChart == true)
			{
				DisplayChart();
			}
			else if (ShowSideBySide == true)
			{
				DisplaySideBySide();
			}
			else if (ShowOverUnder == true)
			{
				DisplayOverUnder();
			}
			else
			{
                throw new ExtCore_Exception();
			}

			this.PrepareControls(null, null);
			this.PrepareControls_After();
			this.PrepareControlButtons();
			if (this.ToolStrip != null)
			{
				this.PrepareToolStrip_After(this.ToolStrip);
			}
			this.SetEnableStatus();
			SetPeriodGroupCheckState();

			// this uses the designer size if not (this.AutoSizeZoom)
			if (SizeExplicitlySet == false)
			{
				// determine our size
				ExtCore_ArrayList arraylistControls = ExtDesk_Control.SaveClearAnchor(context,
						PanelMain.Controls);
				PanelMain.Size = PanelMain.GetSizeUsed(PadRight, PadBottom);

				// The minimum width leaves room for the control buttons plus 20 pixels, with
				// another 80 in developer mode.
				int intMinimumTotalWidth = this.ControlButtonWidthUsage + 20;
				if (context.global.Developer == true)
				{
					intMinimumTotalWidth += 80;
				}

				Size sizeMinimum = PanelMain.OurMinimumSize;
				PanelMain.Size = ExtCore_Size.GetMaximum(context, PanelMain.Size, PanelMain.OurMinimumSize);

				if (this.SupportsResizing == true)
				{
					ExtDesk_Control.RestoreAnchor(arraylistControls);
					if (PanelMain.Width < intMinimumTotalWidth)
					{
						PanelMain.Width = intMinimumTotalWidth;
					}
					DesignSize = PanelMain.Size;
				}
				else
				{
                    if (PanelMain.Width < intMinimumTotalWidth)
                    {
						PanelMain.Width = intMinimumTotalWidth;
					}
					DesignSize = PanelMain.Size;
					ExtDesk_Control.RestoreAnchor(arraylistControls);
				}
			}

			this.PanelMain.AnchorTopLeft();
			// specified size is the input panel size + heading panel + secondary heading panel + form chrome
			this.Size = new Size(PanelMain.Width, PanelMain.Height +
					DifferenceInHeightBetweenPanels);
			this.PanelMain.AnchorAllSides();
			this.RegisterActivated(OnActivated);
			this.Register_FormClosing(this.Wrap_FormClosing);
			this.Initializing = false;
			PrepareCalled = true;
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareAfterLaunch                   */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare this panel after it has been launched as a window.
		/// </summary>
		/// ------------------------------------------------------------
		public override void PrepareAfterLaunch()
		{
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
			SetSeparators();
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareControlButtons                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Generate control buttons in the control button strip.
		/// </summary>
		/// ------------------------------------------------------------
		public override void PrepareControlButtons()
		{
			if (ShowCloseButton == true)
			{
				CreateControlButton_Close();
			}
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareControls                      */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Setup the controls on the panel.
		/// </summary>
		/// <param name="panel">
		/// New panel to create with these controls
		/// </param>
		/// <param name="layout">
		/// Layout to use to create the current control array
		/// </param>
		/// ------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareControls_After                */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Virtual method to provide an opportunity to prepare controls
		/// after standard preparation has occurred.
		/// </summary>
		/// ------------------------------------------------------------
		public override void PrepareControls_After()
		{
			SetSeparators();
			if (ShowSideBySide == true)
			{
				Splitcontainer.SplitterDistance = SplitterDistanceLeft;
			}
			if (ShowOverUnder == true)
			{
				Splitcontainer.SplitterDistance = SplitterDistanceTop;
			}
		}

		#region Overridden methods, Grid related

		/* ------------------------------------------------------------ */
		/*                       PrepareData                            */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Provide an opportunity to prepare the data to displayed.
		/// </summary>
		/// ------------------------------------------------------------
		public virtual void PrepareData()
		{
		}


		/* ------------------------------------------------------------ */
		/*                       PrepareGrid                            */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the grid columns to be displayed for our input
		/// table.
		/// </summary>
		/// ------------------------------------------------------------
		public virtual void PrepareGrid()
		{
			DataGridUnit.datagridview.InitialSortMode = DataGridViewColumnSortMode.NotSortable;

			PrepareGridColumnsFromSpec();
			DataGridUnit.SetLastColumnDummyDividerIfAppropriate();
			DataGridUnit.datagridview.MultiSelect = true;
		}


		/* ------------------------------------------------------------ */
		/*                       PrepareGridColumnsFromSpec             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the grid columns to be displayed for our input
		/// table.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareGridColumnsFromSpec()
		{
			GridColumn_Include = DataGridUnit.CreateIncludeColumn();
			GridColumn_Include.Width = Width_Incl;
			GridColumn_Include.Visible = sqlmetricheader.ShowIncludeColumn.Data;
			GridColumn_Include.GetExtension().ID = sqlmetricinfo.Include.ColumnId;
			DataGridUnit.RegisterBoolChanged(OnBoolChanged_Include);

			GridColumn_Period = DataGridUnit.CreateTextBoxColumn(
					sqlmetricinfo.PeriodLabel, "Period", Width_Period);
			GridColumn_Period.Width = Width_Period;
			GridColumn_Period.Visible = sqlmetricheader.ShowPeriodDescriptionColumn.Data;
			GridColumn_Period.GetExtension().ID = sqlmetricinfo.PeriodLabel.ColumnId;

			GridColumn_BaseDate = DataGridUnit.CreateTextBoxColumn_Date(
					sqlmetricinfo.BaseDate, "Start Date");
			GridColumn_BaseDate.Width = Width_StartDate;
			GridColumn_BaseDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;
			if (IncludePeriodDates == false)
			{
				GridColumn_BaseDate.Visible = false;
			}
			GridColumn_BaseDate.GetExtension().ID = sqlmetricinfo.BaseDate.ColumnId;

			GridColumn_LimitDate = DataGridUnit.CreateTextBoxColumn_Date(
					sqlmetricinfo.LimitDate, "End Date");
			GridColumn_LimitDate.Width = Width_EndDate;
			GridColumn_LimitDate.Visible = sqlmetricheader.ShowPeriodDateColumns.Data;
			if (IncludePeriodDates == false)
			{
				GridColumn_LimitDate.Visible = false;
			}
			GridColumn_LimitDate.GetExtension().ID = sqlmetricinfo.LimitDate.ColumnId;

			// allow the grid to reorder the columns beyond this point, so
			// we freeze it here.
			GridColumn_LimitDate.Width = GridColumn_LimitDate.Width + 2;
			// The four leading columns (include, period, start, end) are frozen. Code elsewhere
			// assumes metric columns begin at display index 4.
			DataGridUnit.Freeze();

			PrepareGridColumnsFromSpec_MetricPortion();
		}


		/* ------------------------------------------------------------ */
		/*                       PrepareGridColumnsFromSpec_MetricPortion */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the grid columns for the medtric portion to be displayed for our input
		/// table.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareGridColumnsFromSpec_MetricPortion()
		{
			for (int ii = 0; ii < sqlmetriccolumn.dtable.Rows.Count; ii++)
			{
				sqlmetriccolumn.GetData(ii);
				ExtCore_DescObj descobj;
				DataGridViewColumn column;

				object objectDataRowTag = sqlmetriccolumn.GetDataRowTag();
				// Untagged rows are metric columns whose source descriptor was not found or was
				// not numeric, and they are skipped.
				if (objectDataRowTag == null || objectDataRowTag is DBNull)
				{
					continue;
				}

				descobj = (ExtCore_DescObj)objectDataRowTag;
				if (descobj is ExtCore_DescDecimal)
				{
					ExtCore_DescDecimal descinput = (ExtCore_DescDecimal)descobj;
					column = DataGridUnit.CreateTextBoxColumn_Format2(
							descinput, sqlmetriccolumn.Heading.Text, sqlmetriccolumn.Width.Data);
				}
				else if (descobj is ExtCore_DescInteger)
				{
					ExtCore_DescInteger descinput = (ExtCore_DescInteger)descobj;
					column = DataGridUnit.CreateTextBoxColumn_Format0(
							descinput, sqlmetriccolumn.Heading.Text, sqlmetriccolumn.Width.Data);
				}
				else
				{
					continue;
				}

				column.GetExtension().ID = descobj.ColumnId;
				column.GetExtension().AdditionalInstanceId = descobj.AdditionalInstanceId;
				// The grid column keeps a reference to its metric column row. Config edits and
				// SaveConfig write back through this row instead of searching for it.
				column.GetExtension().MetricColumnDrow = sqlmetriccolumn.drow;
				column.Visible = sqlmetriccolumn.Visible.Data;
				column.GetExtension().SetSeparator(sqlmetriccolumn.SeparatorNeeded.Data);

				if (sqlmetriccolumn.IsSummable.Data == true)
				{
					DataGridUnit.ActivateSummary_Total();
				}
			}
		}

		#endregion



		/* ------------------------------------------------------------ */
		/*                         PrepareMetricColumnTable             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the metric column table.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareMetricColumnTable()
		{
			sqlmetriccolumn = new ExtCore_SqlTable_MetricColumn(context);
			sqlmetriccolumn.ProvideTagInDataRow = true;
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.MetricColumnId);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.MetricHeaderId);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.MetricType);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.ColumnId);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.ChartGroup);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.AdditionalInstanceId);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.FormatString);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Heading);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.IsSummable);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.SeparatorNeeded);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Sequence);
			sqlmetriccolumn.SelectColumn(sqlmetriccolumn.Visible);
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
			sqlmetriccolumn.CreateDataTable();

			if (this.PullConfigurationFromLicense == true)
			{
				sqlmetriccolumn.sqldatabase = context.global.sqldatabaseLicense;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareMetricHeaderTable             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the metric header table.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareMetricHeaderTable()
		{
			sqlmetricheader = new ExtCore_SqlTable_MetricHeader(context);
			sqlmetricheader.SelectColumn(sqlmetricheader.CreateUserId);
			sqlmetricheader.SelectColumn(sqlmetricheader.UpdateUserId);
			sqlmetricheader.SelectColumn(sqlmetricheader.DateCreated);
			sqlmetricheader.SelectColumn(sqlmetricheader.DateUpdated);
			sqlmetricheader.SelectColumn(sqlmetricheader.MetricHeaderId);
			sqlmetricheader.SelectColumn(sqlmetricheader.MetricTableId);
			sqlmetricheader.SelectColumn(sqlmetricheader.Name);
			sqlmetricheader.SelectColumn(sqlmetricheader.ShowIncludeColumn);
			sqlmetricheader.SelectColumn(sqlmetricheader.ShowPeriodDescriptionColumn);
			sqlmetricheader.SelectColumn(sqlmetricheader.ShowPeriodDateColumns);
			if (this.context.global.sqldatabasePrimary.IsLicense == true)
			{
				sqlmetricheader.SelectColumn(sqlmetricheader.PublishForClientUse);
			}

			sqlmetricheader.CreateDataTable();

			if (this.PullConfigurationFromLicense == true)
			{
				sqlmetricheader.sqldatabase = context.global.sqldatabaseLicense;
			}
		}


		/* ------------------------------------------------------------ */
		/*                   PrepareMetricInfoTable                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the information table with columsn appropriate to
		/// include all currently selected columns from the input table
		/// as well as the column specifications for the current column
		/// view.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareMetricInfoTable()
		{
			// The descriptor list is rebuilt here in metric column row order. Chart series and the
			// value loaders index it in that same order.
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

			for (int ii = 0; ii < sqlmetriccolumn.dtable.Rows.Count; ii++)
			{
				sqlmetriccolumn.GetData(ii);

				ExtCore_DescObj descobjSource =
						sqltableBase.FindColumn_Conditional_CreateInstanceIfMissing(
						sqlmetriccolumn.ColumnId.Data, sqlmetriccolumn.AdditionalInstanceId.Data);
                if (descobjSource != null)
                {
					// The info column name comes from the column id padded to six digits, plus a
					// two-digit instance suffix when the instance is not zero. For example, id 123
					// with instance 2 gives "CL00012302".
					string strName = "CL" + sqlmetriccolumn.ColumnId.Data.ToString("000000");
					if (sqlmetriccolumn.AdditionalInstanceId.Data != 0)
					{
						strName += sqlmetriccolumn.AdditionalInstanceId.Data.ToString("00");
					}

					if (descobjSource is ExtCore_DescDecimal)
					{
						ExtCore_DescDecimal descinput = (ExtCore_DescDecimal)descobjSource;

						ExtCore_DescDecimal descdecimal = sqlmetricinfo.CreateDescDecimal(
								sqlmetriccolumn.ColumnId.Data, strName, null,
								sqlmetriccolumn.Heading.Text, descinput.DecimalPositions, false);
						descdecimal.AdditionalInstanceId = sqlmetriccolumn.AdditionalInstanceId.Data;
						descobjSource.WhereSnapshot = sqlmetriccolumn.WhereSnapshot.Data;
						descobjSource.WhereLicenseLengthSelection
								= sqlmetriccolumn.WhereLicenseLengthSelection.Data;
						sqlmetricinfo.SelectColumn(descdecimal);
						// Tagging the metric column row with its info descriptor is how
						// PrepareGridColumnsFromSpec_MetricPortion later finds the descriptor.
						// Rows without a tag get no grid column.
						sqlmetriccolumn.SetDataRowTag(descdecimal);
						sqlmetriccolumn.SetData();
						descdecimal.ChartGroup = sqlmetriccolumn.ChartGroup.Data;
						MetricDescriptorList.Add(descdecimal);
					}
					else if (descobjSource is ExtCore_DescInteger)
					{
						ExtCore_DescInteger descinput = (ExtCore_DescInteger)descobjSource;

						ExtCore_DescInteger descinteger = sqlmetricinfo.CreateDescInteger(
								sqlmetriccolumn.ColumnId.Data, strName, null,
								sqlmetriccolumn.Heading.Text, (ExtCore_Delegate_GetDerivation)null);
						descinteger.AdditionalInstanceId = sqlmetriccolumn.AdditionalInstanceId.Data;
						descobjSource.WhereSnapshot = sqlmetriccolumn.WhereSnapshot.Data;
						descobjSource.WhereLicenseLengthSelection
								= sqlmetriccolumn.WhereLicenseLengthSelection.Data;
						sqlmetricinfo.SelectColumn(descinteger);
						sqlmetriccolumn.SetDataRowTag(descinteger);
						sqlmetriccolumn.SetData();
						descinteger.ChartGroup = sqlmetriccolumn.ChartGroup.Data;
						MetricDescriptorList.Add(descinteger);
					}
					else
					{
						// Descriptors that are neither decimal nor integer are not added to the
						// list. Their metric row is left without a tag, so they are not displayed.
						continue;							// skip this guy--not a metric
					}

					descobjSource.Derivation = sqlmetriccolumn.Derivation.Text;
					descobjSource.Where = sqlmetriccolumn.WhereSQL.Text;
					descobjSource.WhereCommitteeID = sqlmetriccolumn.WhereCommitteeId.Data;
					descobjSource.WhereElectionID = sqlmetriccolumn.WhereElectionId.Data;
					descobjSource.WhereEmailCampaignID = sqlmetriccolumn.WhereEmailCampaignId.Data;
					descobjSource.WhereEventID = sqlmetriccolumn.WhereEventId.Data;
				}
			}

			sqlmetricinfo.CreateDataTable();
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareMetricPeriodGroupTable        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the metric period group table.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareMetricPeriodGroupTable()
		{
			sqlmetricperiodgroup = new ExtCore_SqlTable_MetricPeriodGroup(context);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Include);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.MetricHeaderId);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.MetricPeriodGroupId);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.AbsoluteDates);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.DateBase);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.DateLimit);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Descending);
			sqlmetricperiodgroup.SelectColumn(sqlmetricperiodgroup.Description);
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

			if (this.PullConfigurationFromLicense == true)
			{
				sqlmetricperiodgroup.sqldatabase = context.global.sqldatabaseLicense;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareMetricPeriodTable             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the metric period table.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareMetricPeriodTable()
		{
			sqlmetricperiod = new ExtCore_SqlTable_MetricPeriod(context);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.DateBase);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.DateLimit);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.DateSelectionId);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.MetricPeriodId);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.PeriodHeaderId);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.PeriodLabel);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.PeriodType);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.Sequence);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.RowSeparator);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.Year);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.Month);
			sqlmetricperiod.SelectColumn(sqlmetricperiod.Quarter);
			sqlmetricperiod.CreateDataTable();
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareTableList                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Create the table entries we are using.
		/// </summary>
		/// ------------------------------------------------------------
		public void PrepareTableList()
		{
			TableList = new ExtCore_ArrayList(context);

			for (int ii = 0; ii < sqlmetricperiod.dtable.Rows.Count; ii++)
			{
				sqlmetricperiod.GetData(ii);
				// Each period row gets its own table instance, so TableList[i] lines up with
				// period row i. LoadMetricInfo depends on that index match.
				ExtCore_SqlTable sqltable = sqltableBase.GetInstance();
				sqltable.CreateUserVirtualDescriptors();

				// bring the anchoring identity across to the new table
				sqltable.descintegerIdentity.Data = sqltableBase.descintegerIdentity.Data;

				PrepareTableList_Period(sqltable,
						sqlmetricperiod.DateSelectionId.Data,
						sqlmetricperiod.DateBase.Data, sqlmetricperiod.DateLimit.Data);

				TableList.Add(sqltable);
			}
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareTableList_Period              */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Create the new instance for a particular period.
		/// </summary>
		/// <param name="sqltable">
		/// Table instance we are creating here
		/// </param>
		/// <param name="intDateSelectionId">
		/// date selection identifier
		/// </param>
		/// <param name="dateBase">
		/// base date
		/// </param>
		/// <param name="dateLimit">
		/// limit date
		/// </param>
		/// ------------------------------------------------------------
		public void PrepareTableList_Period(ExtCore_SqlTable sqltable,
				int intDateSelectionId, DateTime dateBase, DateTime dateLimit)
		{
			for (int ii = 0; ii < sqlmetriccolumn.dtable.Rows.Count; ii++)
			{
				sqlmetriccolumn.GetData(ii);
				ExtCore_DescObj descobjSource = null;
				string strDerivation;

				descobjSource = sqltable.FindColumn_Conditional(
						sqlmetriccolumn.ColumnId.Data);

				if (descobjSource != null)
				{
					if (descobjSource.Selected)
					{
						// Only derived columns may appear more than once. A second selection of a
						// plain column is rejected, because two identical SQL columns on one table
						// instance cannot be told apart.
						if (descobjSource.IsDerived == false)
						{
							string strError = "Column \"" + descobjSource.DebugName + "\" is already selected.";
							throw new ExtCore_Exception(strError);
						}

						// indicate that there are now two instances of this guy
						ExtCore_DescObj descobjBase = descobjSource;
						// The clone carries its own where criteria and derivation, so one column
						// id can feed several metric columns with different filters in the same
						// period.
						descobjSource = descobjBase.GetClone();

						// keep both instances in the base descriptor for convenience
						descobjBase.LastAdditionalInstanceSuffix++;
						descobjSource.AdditionalInstanceId = descobjBase.LastAdditionalInstanceSuffix;

						// update the name for debugging purposes
						descobjSource.Name = descobjSource.Name
								+ descobjBase.LastAdditionalInstanceSuffix.ToString("00");

						// link the additional instance descriptor into the base descriptor
						descobjBase.AdditionalInstances.Add(descobjSource);

						// update the table containing these metric column descriptions
						bool flgChanged = false;
						// Record the new instance number on the metric column row so that the
						// saved configuration and later lookups by column and instance find this
						// clone rather than the base descriptor.
						sqlmetriccolumn.AdditionalInstanceId.AssignIfDifferent(
								descobjSource.AdditionalInstanceId, ref flgChanged);
						if (flgChanged == true)
						{
							sqlmetriccolumn.SetData();
						}
					}

					// Every metric column on this table instance is limited to this one period's
					// dates. This is why each period needs its own table instance.
					descobjSource.WhereDateFrom = dateBase;
					descobjSource.WhereDateFromNullValue = false;
					descobjSource.WhereDateTo = dateLimit;
					descobjSource.WhereDateToNullValue = false;

					descobjSource.Where = sqlmetriccolumn.WhereSQL.Text;
					descobjSource.WhereCommitteeID = sqlmetriccolumn.WhereCommitteeId.Data;
					descobjSource.WhereElectionID = sqlmetriccolumn.WhereElectionId.Data;
					descobjSource.WhereEmailCampaignID = sqlmetriccolumn.WhereEmailCampaignId.Data;
					descobjSource.WhereEventID = sqlmetriccolumn.WhereEventId.Data;
					descobjSource.WhereSnapshot = sqlmetriccolumn.WhereSnapshot.Data;
					descobjSource.WhereLicenseLengthSelection = sqlmetriccolumn.WhereLicenseLengthSelection.Data;

					if (descobjSource.AllowDerivationUpdate == true)
					{
						strDerivation = sqlmetriccolumn.Derivation.Text;
						// Placeholders are replaced in both upper and lower case spellings only.
						// Mixed case such as "[Period_Start_Date]" stays in the derivation text
						// unchanged.
						strDerivation = strDerivation.Replace("[PERIOD_START_DATE]",
								ExtCore_DateTime.ToQuotedString(context, dateBase));
						strDerivation = strDerivation.Replace("[period_start_date]",
								ExtCore_DateTime.ToQuotedString(context, dateBase));
						strDerivation = strDerivation.Replace("[PERIOD_END_DATE]",
								ExtCore_DateTime.ToQuotedString(context, dateLimit));
						strDerivation = strDerivation.Replace("[period_end_date]",
								ExtCore_DateTime.ToQuotedString(context, dateLimit));
						// The day-after placeholder lets a derivation use an exclusive upper
						// bound. For example, a period ending 31 Mar yields 1 Apr.
						strDerivation = strDerivation.Replace("[DAY_AFTER_PERIOD_END_DATE]",
								ExtCore_DateTime.ToQuotedString(context, dateLimit.AddDays(1)));
						strDerivation = strDerivation.Replace("[day_after_period_end_date]",
								ExtCore_DateTime.ToQuotedString(context, dateLimit.AddDays(1)));
						descobjSource.Derivation = strDerivation;
					}

					sqltable.SelectColumn(descobjSource);
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareToolStrip                     */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Prepare the toolstrip for this panel.
		/// </summary>
		/// <param name="toolstrip">
		/// toolbar to which to add the buttons
		/// </param>
		/// ------------------------------------------------------------
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			StripButton_ShowGrid = toolstrip.AddButton(null,
					"Display metrics in the form of a grid.",
					ExtDesk_Icon.grid_16, OnClick_ShowGrid);

			string strTooltip = "Show metrics in both grid and chart form.  " +
					"If both forms are currently displayed, the split orientation will be toggled between horizontal and vertical.";
			StripButton_SplitSideBySide = toolstrip.AddButton(null,
					strTooltip,
					ExtDesk_Icon.mdi_tilevert16,
					OnClick_SplitSideBySide);

			StripButton_SplitOverUnder = toolstrip.AddButton(null,
					strTooltip,
					ExtDesk_Icon.mdi_tilehztl16,
					OnClick_SplitOverUnder);
			StripButton_SplitOverUnder.Visible = false;

			StripButton_ShowChart = toolstrip.AddButton(null,
					"Display metrics in chart form.",
					ExtDesk_Icon.statistics16, OnClick_ShowChart);

			toolstrip.AddSeparator();
			StripSplitButton_Chart = toolstrip.AddSplitButton("Chart",
					"Specify which metrics to display on chart.", null,
					OnClick_Chart);

			toolstrip.AddSeparator();

			StripButton_Zoom = toolstrip.AddButton(null,
					"Expand this panel into a larger pop-up form",
					ExtDesk_Icon.search16, OnClickZoom);
		}


		/* ------------------------------------------------------------ */
		/*                         PrepareToolStrip_After               */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// This method may be overridden in a subclass to provide an
		/// opportunity to enable/disable the tool strip buttons after
		/// they have been refreshed automatically.
		/// </summary>
		/// <param name="toolstrip">
		/// toolbar
		/// </param>
		/// ------------------------------------------------------------
		public override void PrepareToolStrip_After(ExtDesk_ToolStrip toolstrip)
		{
		}


		/* ------------------------------------------------------------ */
		/*                         RefreshChartSeries                   */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Refresh the series plotted in the chart.
		/// </summary>
		/// ------------------------------------------------------------
		public void RefreshChartSeries()
		{
			Chart.Series.Clear();
			ExtCore_DescObj descobjValue;
			List<ExtCore_DescObj> arraylistRowDescriptors = new List<ExtCore_DescObj>();

			arraylistRowDescriptors.Add(sqlmetricinfo.PeriodLabel);
			for (int ii = 0; ii < MetricDescriptorList.Count; ii++)
			{
				descobjValue = (ExtCore_DescObj)MetricDescriptorList[ii];
				ExtDesk_ToolStripMenuItem itemSeries
						= CompactChart.ctlSeries.FindMenuItem(descobjValue);
				// Only checked series are replotted. FindMenuItem is expected to return an item
				// for every metric, because CreateChartSeries made one for each.
				if (itemSeries.Checked == true)
				{
					string strLabel = descobjValue.GetDisplayLabelWithoutHyphens();
					// In descending order the series are added reversed, so the chart still runs
					// from oldest to newest.
					if (this.DescendingOrder == true)
					{
						itemSeries.Tag2 = Chart.AddSeries_ReverseOrder(strLabel,
								sqlmetricinfo, arraylistRowDescriptors, descobjValue);
					}
					else
					{
						itemSeries.Tag2 = Chart.AddSeries(strLabel, sqlmetricinfo,
								arraylistRowDescriptors, descobjValue);
					}
				}
			}
			CompactChart.SetYAxisScale();
		}


		/* ------------------------------------------------------------ */
		/*                         RestoreIncludeSettings               */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Restore the include state for the rows based on a cached array list
		/// </summary>
		/// ------------------------------------------------------------
		public void RestoreIncludeSettings()
		{
			// we will only restore if the configuration has apparently not been
			// modified--at least since the last time the data was fetched
			if (IncludeSettings.Count != sqlmetricinfo.dtable.Rows.Count)
			{
				return;
			}

			// check that configuration is the same
			int ii = 0;
			for (int jj = 0; jj < sqlmetricinfo.dtable.Rows.Count; jj++)
			{
				sqlmetricinfo.GetData(jj);
				ExtCore_Tuple tuple = (ExtCore_Tuple)IncludeSettings[ii];
				if (sqlmetricinfo.PeriodLabel.Text != tuple.String1)
				{
					return;
				}
				ii++;
			}

			// restore the configuration
			ii = 0;
			for (int jj = 0; jj < sqlmetricinfo.dtable.Rows.Count; jj++)
			{
				sqlmetricinfo.GetData(jj);
				ExtCore_Tuple tuple = (ExtCore_Tuple)IncludeSettings[ii];
				// Only unchecked flags need restoring, because every freshly loaded row starts
				// included.
				if (tuple.Bool2 == false)		// unchecked
				{
					sqlmetricinfo.Include.Data = false;
					sqlmetricinfo.SetData();
				}
				ii++;
			}
		}


		/* ------------------------------------------------------------ */
		/*                         SaveConfig                           */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Save the active configuration in the current header id.
		/// </summary>
		/// ------------------------------------------------------------
		public void SaveConfig()
		{
			ExtCore_SqlConn sqlconn = null;
			DataGridViewColumn gridcolumn = null;

			// Configurations drawn from the license database cannot be saved in place here, and
			// this throws.
			if (PullConfigurationFromLicense == true)
			{
				throw new ExtCore_Exception();
			}

			if (sqlmetricheader == null)
			{
				throw new ExtCore_Exception();
			}

			ExtCore_SqlTable_MetricHeader sqltable = new ExtCore_SqlTable_MetricHeader(context);
			sqltable.SelectColumn(sqltable.MetricHeaderId);
			// The stored header is re-read first. If another session deleted it, the user is told
			// to use Save As and nothing is written.
			if (sqltable.SqlReadConditional(null, sqlmetricheader.MetricHeaderId.Data)
					!= (int)SqlResult.OK)
			{
				ExtDesk_Util.DisplayError(this, "Metric configuration \"" +
						sqlmetricheader.Name.Text +
						"\" appears to have been deleted.  Please select the SaveAs menu option.");
				return;
			}

			// The column and period group deletes, the inserts and the header update all run in
			// one audit transaction.
			sqlmetricheader.BeginAuditTran(ref sqlconn, sqlmetricheader.TableId,
					sqlmetricheader.MetricHeaderId.Data,
					"Metric configuration saved: " + sqlmetricheader.GetDescription());

			// Existing rows for this header are deleted first, then re-inserted from the current
			// state, so columns removed in the grid are not kept.
			sqlmetriccolumn.DeleteRowsForHeader(sqlconn,
					sqlmetricheader.MetricHeaderId.Data);
			int intSequence = 0;
			int ii, jj;
			// Metric columns are saved in their current display order, with sequence numbers 1000,
			// 2000, 3000 and so on, starting after the four fixed columns.
			for (ii = 4; ii < 5000; ii++)
			{
				gridcolumn = Find_ByDisplayIndex(ii);
				if (gridcolumn == null)
				{
					break;
				}

				sqlmetriccolumn.GetData(gridcolumn.GetExtension().MetricColumnDrow);
				sqlmetriccolumn.MetricHeaderId.Data = sqlmetricheader.MetricHeaderId.Data;
				intSequence += 1000;
				sqlmetriccolumn.Sequence.Data = intSequence;
				sqlmetriccolumn.SqlInsert(sqlconn);
				sqlmetriccolumn.SetData();
			}

			sqlmetricperiodgroup.DeleteRowsForHeader(sqlconn,
					sqlmetricheader.MetricHeaderId.Data);
			for (jj = 0; jj < sqlmetricperiodgroup.dtable.Rows.Count; jj++)
			{
				sqlmetricperiodgroup.GetData(jj);
				sqlmetricperiodgroup.MetricHeaderId.Data = sqlmetricheader.MetricHeaderId.Data;
				sqlmetricperiodgroup.SqlInsert(sqlconn);
			}

			sqlmetricheader.DateUpdated.Data = DateTime.Now;
			sqlmetricheader.UpdateUserId.Data = context.global.LogonUserIdFromUserTable;
			sqlmetricheader.SqlUpdate(sqlconn, sqlmetricheader.MetricHeaderId.Data);
			sqlmetricheader.CommitAuditTran(ref sqlconn);
		}


		/* ------------------------------------------------------------ */
		/*                         SaveIncludeSettings                  */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Save the include state for the rows in an array list.
		/// </summary>
		/// ------------------------------------------------------------
		public void SaveIncludeSettings()
		{
			if (IncludeSettings == null)
			{
				IncludeSettings = new ExtCore_ArrayList(context);
			}
			else
			{
				IncludeSettings.Clear();
			}

			for (int ii = 0; ii < sqlmetricinfo.dtable.Rows.Count; ii++)
			{
				sqlmetricinfo.GetData(ii);
				ExtCore_Tuple tuple = new ExtCore_Tuple(context,
						sqlmetricinfo.PeriodLabel.Text, sqlmetricinfo.Include.Data);
				IncludeSettings.Add(tuple);
			}
		}


		/* ------------------------------------------------------------ */
		/*                         SaveMetricSelectionSettings          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Save the selection state for the metrics in the chart dropdown
		/// button list
		/// </summary>
		/// ------------------------------------------------------------
		public void SaveMetricSelectionSettings()
		{
			if (MetricSelectionSettings == null)
			{
				MetricSelectionSettings = new ExtCore_ArrayList(context);
			}
			else
			{
				MetricSelectionSettings.Clear();
			}

			foreach (ExtDesk_ToolStripMenuItem menuitemSeries
					in CompactChart.ctlSeries.GetDropDownMenuItems(
					(int)ExtDesk_Group.MetricItems))
			{
				ExtCore_Tuple tuple = new ExtCore_Tuple(context,
						menuitemSeries.Text, menuitemSeries.Checked);
				MetricSelectionSettings.Add(tuple);
			}
		}


		/* ------------------------------------------------------------ */
		/*                   SelectSavedOrPredefined                    */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Display a panel through which the user can select a saved
		/// or predefined configuration to use in displaying metrics.
		/// </summary>
		/// <param name="flgPullFromLicense">
		/// true to select predefined configurations
		/// </param>
		/// ------------------------------------------------------------
		public void SelectSavedOrPredefined(bool flgPullFromLicense)
		{
			ExtDesk_Compact_MetricSelect panel = new ExtDesk_Compact_MetricSelect(context, this);
			panel.sqlmetricheader = this.sqlmetricheader;
			panel.sqlmetriccolumn = this.sqlmetriccolumn;
			panel.sqlmetricperiodgroup = this.sqlmetricperiodgroup;
			panel.TableId = this.sqltableBase.TableId;
			panel.PullConfigurationFromLicense = flgPullFromLicense;
			DialogResult dlgrslt = panel.LaunchAsModalDialog();
			try
			{
				if (dlgrslt != DialogResult.OK)
				{
					return;
				}

				// reset the flag corresponding to the button we used
				PullConfigurationFromLicense = panel.PullConfigurationFromLicense;

				SelectSavedOrPredefined_Process();
			}
			finally
			{
				panel.FreeResources();
			}
		}


		/* ------------------------------------------------------------ */
		/*                         SelectSavedOrPredefined_Process      */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Process the configuration selection made by the user.
		/// </summary>
		/// ------------------------------------------------------------
		public void SelectSavedOrPredefined_Process()
		{
			NewProgressOpen(100);
			NewProgressStep("Preparing metric display...");
			try
			{
				MetricHeaderId = sqlmetricheader.MetricHeaderId.Data;

				UpdateAdditionalInstanceIds();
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
				CreateChart();

				if (ShowGrid == true)
				{
					DisplayGrid();
				}
				else if (ShowChart == true)
				{
					DisplayChart();
				}
				else if (ShowSideBySide == true)
				{
					DisplaySideBySide_Refresh();
				}
				else if (ShowOverUnder == true)
				{
					DisplayOverUnder_Refresh();
				}
				else
				{
                    throw new ExtCore_Exception();
				}

				StripMenuItem_ConfigSave.Enabled = true;

				string strLabel, strTooltip;
				GetLabelAndToolTip(out strLabel, out strTooltip);
				StripLabel_Title.Text = strLabel;

				if (this.WindowTreeNode != null)
				{
					SetWindowTitle(strLabel);
				}
                SetEnableStatus();
            }
			finally
			{
				NewProgressClose();
			}
		}


		/* ------------------------------------------------------------ */
		/*                         SerializeProperties                  */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Write the properties of this control to the XML writer
		/// passed.  This method is called by the
		/// SerializeObject method, which handles the details of
		/// writing the envelope elements.
		/// </summary>
		/// <param name="xmlwriter">
		/// XNL text writer object
		/// </param>
		/// ------------------------------------------------------------
		public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
		{
			base.SerializeProperties(xmlwriter);

			xmlwriter.WriteElementBool(SerializationName_ShowChart, this.ShowChart);
			xmlwriter.WriteElementBool(SerializationName_ShowGrid, this.ShowGrid);
			xmlwriter.WriteElementBool(SerializationName_ShowOverUnder, this.ShowOverUnder);
			xmlwriter.WriteElementBool(SerializationName_ShowSideBySide, this.ShowSideBySide);
			// The live splitter position is read back just before writing, because the tracked
			// value only changes when the splitter-moved events fire.
			if (ShowSideBySide == true)
			{
				SplitterDistanceLeft = Splitcontainer.SplitterDistance;
			}
			xmlwriter.WriteElementInteger(SerializationName_SplitterDistanceLeft, this.SplitterDistanceLeft);
			if (ShowOverUnder == true)
			{
				SplitterDistanceTop = Splitcontainer.SplitterDistance;
			}
			xmlwriter.WriteElementInteger(SerializationName_SplitterDistanceTop, this.SplitterDistanceTop);
			xmlwriter.WriteElementBool(SerializationName_PullConfigurationFromLicense, this.PullConfigurationFromLicense);
			xmlwriter.WriteElementInteger(SerializationName_MetricHeaderId, this.MetricHeaderId);

			// Chart settings are written after the panel's own elements. DeserializeProperties
			// hands the same element to the chart.
			CompactChart.SerializeProperties(xmlwriter);
		}


		/* ------------------------------------------------------------ */
		/*                         SetEnableStatus                      */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// This method is used to enable/disable controls based on the
		/// current display configuration.
		/// </summary>
		/// ------------------------------------------------------------
		public override void SetEnableStatus()
		{
			if (StripButton_ShowChart.Checked == true ||
					StripButton_SplitOverUnder.Checked == true ||
					StripButton_SplitSideBySide.Checked == true)
			{
				StripSplitButton_Chart.Enabled = true;
			}
			else
			{
				StripSplitButton_Chart.Enabled = false;
			}

			// An unsaved configuration (id 0) cannot be saved in place or assigned as a default.
			if (sqlmetricheader.MetricHeaderId.Data == 0)
			{
				ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_ConfigSave);
				ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_ConfigAssignDefault);
			}
			else
			{
				if (PullConfigurationFromLicense == true)
				{
					ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_ConfigSave);
				}
				else
				{
					ExtDesk_ToolStripMenuItem.Enable(StripMenuItem_ConfigSave);
				}
				ExtDesk_ToolStripMenuItem.Enable(StripMenuItem_ConfigAssignDefault);
			}

			// Dashboard panels never allow configuration changes, whatever the header state.
			if (ResidesOnDashboard == true)
			{
				ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_Config);
				ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_ConfigSave);
				ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_ConfigSaveAs);
				ExtDesk_ToolStripMenuItem.Disable(StripMenuItem_ConfigAssignDefault);
			}
		}


		/* ------------------------------------------------------------ */
		/*                         SetPeriodGroupCheckState             */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Set the period group menu check state.
		/// </summary>
		/// ------------------------------------------------------------
		public void SetPeriodGroupCheckState()
		{
			ExtDesk_ToolStripMenuItem item;

			for (int ii = 0; ii < PeriodGroupMenuItems.Count; ii++)
			{
				item = (ExtDesk_ToolStripMenuItem)PeriodGroupMenuItems[ii];
				if (ii == CurrentPeriodGroup)
				{
					item.Checked = true;
				}
				else
				{
					item.Checked = false;
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                         SetSeparators                        */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Set the row height to provide for separator lines, per the specification
		/// </summary>
		/// ------------------------------------------------------------
		public void SetSeparators()
		{
			ExtDesk_DataGridViewRow desdatarow;
			DataRow datarow;

			for (int ii = 0; ii < DataGridUnit.Rows.Count; ii++)
			{
				desdatarow = (ExtDesk_DataGridViewRow)DataGridUnit.Rows[ii];
				datarow = ((DataRowView)desdatarow.DataBoundItem).Row;
				sqlmetricinfo.GetData(datarow);
				if (sqlmetricinfo.RowSeparator.Data == true)
				{
					// A separator row grows by one pixel and gets a one-pixel thicker divider.
					// Calling this again on the same rows grows them again.
					desdatarow.Height = desdatarow.Height + 1;
					desdatarow.DividerHeight = desdatarow.DividerHeight + 1;
				}
			}
		}


		/* ------------------------------------------------------------ */
		/*                         UpdateAdditionalInstanceIds          */
		/* ------------------------------------------------------------ */
		/// <summary>
		/// Number the additional instances of metric columns that refer
		/// to the same column.
		/// </summary>
		/// ------------------------------------------------------------
		public void UpdateAdditionalInstanceIds()
		{
			ExtCore_Tuple tuple;
			ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);

			for (int ii = 0; ii < sqlmetriccolumn.dtable.Rows.Count; ii++)
			{
				sqlmetriccolumn.GetData(ii);
				// Columns are counted by ColumnId in row order. For example, ids 5, 7, 5, 5 get
				// instance ids 0, 0, 1, 2.
				tuple = arraylist.FindTuple_Object1_ByIntID(sqlmetriccolumn.ColumnId.Data);
				if (tuple == null)
				{
					tuple = arraylist.AddTuple(sqlmetriccolumn.ColumnId.Data, 0);
				}
				else
				{
					tuple.Int2++;
				}
				// This renumbering must match the numbering PrepareTableList_Period produces for
				// the same rows, so that FindColumn(id, instance) resolves to the matching
				// descriptor.
				sqlmetriccolumn.AdditionalInstanceId.Data = tuple.Int2;
				sqlmetriccolumn.SetData();
			}
		}
	}
}
