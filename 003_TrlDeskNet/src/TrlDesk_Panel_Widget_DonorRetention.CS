using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ExtCore;
using TrailBlazer;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Panel_Widget_DonorRetention : TrlDesk_Panel_Form
	{
		ExtDesk_ToolStripButton ctlButtonInKind;

		Title ctltitle;
		ExtDesk_Chart ctlChart;
		ExtDesk_ChartArea ctlChartArea;
		ExtDesk_ChartSeries ctlChartSeries;

		public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;

		public DateTime DateContributionFrom;
		public DateTime DateContributionTo;

		public const string SerializationName = "Ext._TY015356";

		 TrlCore_SqlTable_Voter sqlvoter;

		bool FlgExcludeInKind = false;


		public ExtDesk_Compact_Progress FrmProgress = null;

		public DateTime DateThru = DateTime.Now;
		public string StrDefaultTitle = "Rolling 1 Year Donor Retention Rate History";

		System.Collections.ArrayList ArraylistLabels = new System.Collections.ArrayList();
		System.Collections.ArrayList ArraylistValues = new System.Collections.ArrayList();



		public TrlDesk_Panel_Widget_DonorRetention(TrlCore_Context context, object objOwner)
			: base(context, objOwner)
		{
			base.Extension.SerializationName = SerializationName;

			ShowToolStrip = true;
		}

		public TrlDesk_Panel_Widget_DonorRetention(TrlCore_Context context)
			: this(context, null)
		{
		}

		/// <summary>
		/// The dashboard copy of the chart: prepared, then read and drawn once, like a widget
		/// restored from its saved properties.
		/// </summary>
		public static async System.Threading.Tasks.Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
		{
			ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress(context, null, 0);
			compactprogress.LaunchAsModelessDialog();
			compactprogress.SetText("Preparing donor retention...");

			TrlDesk_Panel_Widget_DonorRetention widgetdonorretention;

			try
			{
				widgetdonorretention = new TrlDesk_Panel_Widget_DonorRetention((TrlCore_Context)context, null);
				widgetdonorretention.Size = new Size(640, 440);
				widgetdonorretention.Prepare();
				widgetdonorretention.Read();
				widgetdonorretention.PrepareControls_LoadChart();
			}
			finally
			{
				compactprogress.formContainer.CloseInProgress = true;
				compactprogress.formContainer.Close();
			}

			return widgetdonorretention;
		}

		public override void ActionRefresh()
		{
			Refresh();
		}
		public string[] CalculateDateRanges(int intCount)
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("CalculateDateRanges") );

			string[] strarrayDateRange = new string[5];

			DateTime DateYearStart = this.DateThru;
			DateTime Date1YrAgo = DateYearStart.AddYears(-intCount + -2);
			DateTime Date2YrAgo = DateYearStart.AddYears(-intCount + -1);
			DateTime Date3YrAgo = DateYearStart.AddYears(-intCount);

			Date3YrAgo = Date3YrAgo.AddDays(1);

			Date2YrAgo = Date2YrAgo.AddDays(1);
			Date1YrAgo = Date1YrAgo.AddDays(1);

			strarrayDateRange[4] = Date1YrAgo.ToString("MM/dd/yyyy");
			strarrayDateRange[3] = Date2YrAgo.ToString("MM/dd/yyyy");
			strarrayDateRange[2] = Date3YrAgo.ToString("MM/dd/yyyy");
			strarrayDateRange[1] = Date2YrAgo.ToString("MM/dd/yyyy");
			strarrayDateRange[0] = Date3YrAgo.ToString("MM/dd/yyyy");

			return strarrayDateRange;
		}


		public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("DeserializeProperties") );

			this.FlgExcludeInKind = xmlelementProperties.GetChildBool("InKindFlg", false);

			string strThru = xmlelementProperties.GetChildString("ThruDate", DateTime.Now.ToString());
			this.DateThru = DateTime.Parse(strThru);

			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "thrudate flg  " + this.DateThru.ToString() + " " + this.FlgExcludeInKind.ToString(), ExtCore_Debug.GetSourceLoc("DeserializeProperties") );

			this.Read();

			PrepareControls_LoadChart();



		}
		public string GetWhereStr()
		{
			return "";
		}

		public void OnClick_ChangeCriteria(object sender, EventArgs eventargs)
		{
		}
		public void OnClick_ChangeDate(object sender, EventArgs eventargs)
		{
			TrlDesk_Compact_DashboardWidge_DateThru FrmDate = new TrlDesk_Compact_DashboardWidge_DateThru(context,null);
			FrmDate.LaunchAsModalDialog();
			if (FrmDate.DialogResult == DialogResult.Cancel)
			{
				return;
			}
			else
			{
				DateThru = DateTime.Parse(FrmDate.ctlDateThru.Value.ToString("d"));
				Refresh();

			}
		}



		public static void OnClick_CreateWidget(object sender, EventArgs evArgs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_Panel_Widget_DonorRetention widgetdonationthisweek = new TrlDesk_Panel_Widget_DonorRetention(context);
			widgetdonationthisweek.BackColor = Color.White;
			widgetdonationthisweek.Size = new Size(890, 620);

			widgetdonationthisweek.Panelcollapsecontainer = widgetdonationthisweek.GetCollapseContainer();
			widgetdonationthisweek.Panelcollapsecontainer.HeaderText = widgetdonationthisweek.StrDefaultTitle;
			widgetdonationthisweek.Panelcollapsecontainer.PlaceOnDefaultPallette();
			widgetdonationthisweek.Panelcollapsecontainer.SetupContextMenu();

			widgetdonationthisweek.Prepare();
		}

		public void OnClick_ExcludeInkind(object sender, EventArgs eventargs)
		{
			if (FlgExcludeInKind)
				FlgExcludeInKind = false;
			else
				FlgExcludeInKind = true;

			if (FlgExcludeInKind)
			{
				ctlButtonInKind.Text = "Include InKind";
				ctlButtonInKind.Image = ExtDesk_Icon.disconnect16;
			}
			else
			{
				ctlButtonInKind.Text = "Exclude InKind";
				ctlButtonInKind.Image = ExtDesk_Icon.connect16;
			}

			Refresh();
		}

		public void OnClick_Refresh(object sender, EventArgs eventargs)
		{
			Refresh();
		}


		public static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			TrlDesk_Panel_Widget_DonorRetention widgetsource = new TrlDesk_Panel_Widget_DonorRetention(context);
			widgetsource.BackColor = Color.White;
			widgetsource.Prepare();

			ExtDesk_Panel_CollapseContainer CollapseContainer = widgetsource.GetCollapseContainer();
			CollapseContainer.HeaderText = "Donations This Week";
			CollapseContainer.PlaceOnDefaultPallette();
			CollapseContainer.SetupContextMenu();
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("PrepareControls") );

			ExtDesk_Panel paneltopcell = layout.CreatePanel(640, 440);
			paneltopcell.BackColor = Color.White;
			paneltopcell.Dock = DockStyle.Fill;

			ExtDesk_Layout layouttopcell = paneltopcell.OpenLayout();

			PrepareControls_Work(layouttopcell);
		}
		public void PrepareControls_LoadChart()
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("PrepareControls_LoadChart") );

			ctlChartSeries = new ExtDesk_ChartSeries(context, "Data Points");

			ctlChartSeries.Points.DataBindXY(ArraylistLabels, ArraylistValues);
			ctlChartSeries.IsValueShownAsLabel = true;
			ctlChartSeries.LabelFormat = "##.##";
			ctlChart.Series.Clear();
			ctlChart.Series.Add(ctlChartSeries);

			ctlChart.Titles.Clear();
			ctltitle = ctlChart.Titles.Add("NewTitle");
			ctltitle.Text = "As of " + DateThru.ToString("MMMM dd, yyyy hh:mm tt");
			ctltitle.Font = ExtDesk_Font.MicrosoftSansSerif_14pt_Bold;

			if (this.FlgExcludeInKind)
				ctltitle.Text = ctltitle.Text + " (Excludes InKind-Only Donors)";
		}
		public void PrepareControls_Work(ExtDesk_Layout layout)
		{
			ctlChart = layout.CreateChart("Retention", 800, 580);

			ctlChartArea = new ExtDesk_ChartArea(context, "Donor Retention Rate History");
			ctlChartArea.BackColor = SystemColors.GradientInactiveCaption;
			ctlChartArea.Area3DStyle.Enable3D = true;
			ctlChartArea.Area3DStyle.LightStyle = LightStyle.Realistic;
			ctlChartArea.AxisX.Interval = 2;
			ctlChartArea.AxisY.Interval = 5;
			ctlChartArea.AxisY.Minimum = 0;
			ctlChartArea.AxisY.Maximum = 100;
			ctlChartArea.Area3DStyle.Inclination = 5;
			ctlChartArea.Area3DStyle.Rotation = 10;
			ctlChart.ChartAreas.Add(ctlChartArea);
		}

		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			toolstrip.AddButton("Refresh", "Update the chart", ExtDesk_Icon.refresh16, OnClick_Refresh);
			toolstrip.AddButton("Change Date", "Change the ending date to calculate through", ExtDesk_Icon.calendar16, OnClick_ChangeDate);
			this.ctlButtonInKind = toolstrip.AddButton("Exclude InKind", "Do not include InKind donations in the calculation", ExtDesk_Icon.disconnect16, OnClick_ExcludeInkind);

			if (FlgExcludeInKind)
			{
				ctlButtonInKind.Text = "Include InKind";
				ctlButtonInKind.Image = ExtDesk_Icon.disconnect16;
			}
			else
			{
				ctlButtonInKind.Text = "Exclude InKind";
				ctlButtonInKind.Image = ExtDesk_Icon.connect16;
			}

		}
		public void Read()
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("Read") );

			ExtCore_DateRange DateRange = new ExtCore_DateRange(context);
			ExtCore_SqlConn conn = null;

			TrlDesk_Panel_Widget_DonorRetentionHistory widgetdonorretentionhistory;

			int intCount = 0;

			string strSql;
			int intYearsOfHistory = 9;
			string[] strarrayDateRange = new string[5];
			int i, intTotalUnique;
			System.Text.StringBuilder sb;

			int intUnion;
			int intCurrentYear;

			int intYearThru = DateThru.Year;

			sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.SelectColumn(sqlvoter.ContactId);

			ArraylistLabels.Clear();
			ArraylistValues.Clear();

			System.Collections.ArrayList arraylistdonor = new System.Collections.ArrayList();

			FrmProgress = new ExtDesk_Compact_Progress(context, null, intYearsOfHistory);
			FrmProgress.Launch();

			for (intCount = intYearsOfHistory; intCount >= 0; intCount--)
			{
				widgetdonorretentionhistory = new TrlDesk_Panel_Widget_DonorRetentionHistory(context);

				strarrayDateRange = CalculateDateRanges(intCount);

				strSql = "SELECT COUNT(DISTINCT cl005500) from TB005498 , TB010611 ";
				strSql = strSql + "WHERE TB010611.CL010595 = TB005498.CL005500 ";
				strSql = strSql + "AND TB010611.CL010568 >= '" + strarrayDateRange[4] + "' and TB010611.CL010568 < '" + strarrayDateRange[1] + "'";
				if(FlgExcludeInKind)
				    strSql = strSql + " AND  TB010611.CL010582 <> 4 ";   //in kind only donor


				intTotalUnique = (int)context.global.sqldatabasePrimary.ExecuteScalar(conn, strSql);

				if (intTotalUnique == 0)
				    continue;

				intCurrentYear = intYearThru - intCount;
				widgetdonorretentionhistory.Year = intCurrentYear.ToString();
				widgetdonorretentionhistory.Denominator = intTotalUnique;

				strSql = "SELECT COUNT(DISTINCT cl005500) from tb005498 , tb010611";
				strSql = strSql + " WHERE  ";
				strSql = strSql + "((EXISTS (SELECT CL010562 FROM TB010611 WHERE (((CL010595=CL005500) AND CL010796 IN (1)) AND ((CL010568>= '" + strarrayDateRange[4] + "') AND (CL010568 < '" + strarrayDateRange[1] + "'))))) ";
				if (FlgExcludeInKind)
				    strSql = strSql + " AND  TB010611.CL010582 <> 4 ";   //in kind only donor

				strSql = strSql + " AND  ";
				strSql = strSql + "(EXISTS (SELECT CL010562 FROM TB010611 WHERE (((CL010595=CL005500) AND CL010796 IN (1)) AND ((CL010568 >= '" + strarrayDateRange[3] + "') AND (CL010568 < '" + strarrayDateRange[0] + "'))))))";
				if (FlgExcludeInKind)
				    strSql = strSql + " AND  TB010611.CL010582 <> 4 ";   //in kind only donor

				intUnion = (int)context.global.sqldatabasePrimary.ExecuteScalar(conn, strSql);
				widgetdonorretentionhistory.Numerator = intUnion;
				widgetdonorretentionhistory.RetentionRate = (widgetdonorretentionhistory.Numerator / widgetdonorretentionhistory.Denominator) * 100;
				arraylistdonor.Add(widgetdonorretentionhistory);

				FrmProgress.Step();

			}  //loop 

			sb = new System.Text.StringBuilder();

			for (i = 0; i < arraylistdonor.Count; i++)
			{
				widgetdonorretentionhistory = (TrlDesk_Panel_Widget_DonorRetentionHistory)arraylistdonor[i];

				sb.Append(widgetdonorretentionhistory.Year);
				sb.Append("\t");
				sb.Append(widgetdonorretentionhistory.Denominator);
				sb.Append("\t");
				sb.Append(widgetdonorretentionhistory.Numerator);
				sb.Append("\t");
				sb.Append(widgetdonorretentionhistory.RetentionRate.ToString("0.##"));
				sb.Append("\r\n");

				ArraylistLabels.Add(widgetdonorretentionhistory.Year);
				ArraylistValues.Add(widgetdonorretentionhistory.RetentionRate);
			}

			FrmProgress.Step();

			FrmProgress.Close();
			PrepareControls_LoadChart();


		}
		public void Refresh()
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("Refresh") );

			Read();
			PrepareControls_LoadChart();
			ctlChart.Update();
		}
		public void ReRead(string str1)
		{
		}

		public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
		{
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "  ", ExtCore_Debug.GetSourceLoc("SerializeProperties") );

			xmlwriter.WriteElementString("ThruDate", DateThru.ToString() );
			xmlwriter.WriteElementBool("InKindFlg", FlgExcludeInKind);

			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "thrudate flg  " + DateThru.ToString() + " " + FlgExcludeInKind.ToString(), ExtCore_Debug.GetSourceLoc("SerializeProperties") );

		}

		private void SetSqlVoter(string StrCtrTotalWhere)
		{
		}
	}

	public class TrlDesk_Panel_Widget_DonorRetentionHistory
	{
		public string Year;
		public decimal Denominator;
		public decimal Numerator;
		public decimal RetentionRate;

		public TrlCore_Context context { get; set; }

		public TrlDesk_Panel_Widget_DonorRetentionHistory(TrlCore_Context context)
		{
			this.context = context;
		}
	}

}
