using ExtCore;
using ExtDeskNet;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_Widget_DonorAcquisition : TrlDesk_Panel_Form
    {
        public string StrDefaultTitle = "Rolling 1 Year Donor Acquisition Rate History as of " + DateTime.Now.ToString();
        public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;
        private ExtDesk_Chart ctlChart;
        private ExtDesk_ChartArea ctlChartArea;
        private ExtDesk_ChartSeries ctlChartSeries;
        public DateTime DateContributionFrom;
        public DateTime DateContributionTo;
        TrlCore_SqlTable_Voter sqlvoter;
        private ArrayList ArraylistLabels = new ArrayList();
        private ArrayList ArraylistValues = new ArrayList();
        public TrlDesk_Panel_Widget_DonorAcquisition(TrlCore_Context context, Object objOwner) : base(context, objOwner)

        {
        }
        public string[] CalculateDateRanges(int intCount)
        {
            string[] strdates = new string[5];
            DateTime d = DateTime.Now;
            DateTime d1 = d.AddYears(-intCount + -2);
            DateTime d2 = d.AddYears(-intCount + -1);
            DateTime d3 = d.AddYears(-intCount);
            strdates[4] = d1.ToString("MM/dd/yyyy");
            strdates[3] = d2.ToString("MM/dd/yyyy");
            strdates[2] = d3.ToString("MM/dd/yyyy");
            d2 = d2.AddDays(1);//bias it to the next day for the sql range
            d3 = d3.AddDays(1);//bias it to the next day for the sql range
            strdates[1] = d2.ToString("MM/dd/yyyy");  //beginning of this row
            strdates[0] = d3.ToString("MM/dd/yyyy");  //end of this row
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "[0]  " + strdates[0], ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "[1]  " + strdates[1], ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "[2]  " + strdates[2], ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "[3]  " + strdates[3], ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "[4]  " + strdates[4], ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
            return strdates;
        }

        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
        {
            Read();
        }

        public static async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
        {
            ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress(context, null, 0);
            compactprogress.LaunchAsModelessDialog();
            compactprogress.SetText("Preparing committee metrics...");

            TrlDesk_Panel_Widget_DonorAcquisition compactcommitteeinfo;

            try
            {
                compactcommitteeinfo = new TrlDesk_Panel_Widget_DonorAcquisition((TrlCore_Context)context, null);
                compactcommitteeinfo.Size = new Size(640, 440);
                compactcommitteeinfo.Prepare();
            }
            finally
            {
                compactprogress.formContainer.CloseInProgress = true;
                compactprogress.formContainer.Close();
            }

            return compactcommitteeinfo;
        }

        public string GetWhereStr()
        {
            string strWhere = "";

            return strWhere;
        }

        public void OnClick_ChangeCriteria(object sender, EventArgs eventargs)
        {
        }

        public static void OnClick_CreateWidget(object sender, EventArgs evArgs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            TrlDesk_Panel_Widget_DonorAcquisition panelTrlWidget = new TrlDesk_Panel_Widget_DonorAcquisition(context, null);
            panelTrlWidget.BackColor = Color.White;
            panelTrlWidget.Size = new Size(890, 620);
            panelTrlWidget.Panelcollapsecontainer = panelTrlWidget.GetCollapseContainer();
            panelTrlWidget.Panelcollapsecontainer.HeaderText = panelTrlWidget.StrDefaultTitle;
            panelTrlWidget.Panelcollapsecontainer.PlaceOnDefaultPallette();
            panelTrlWidget.Panelcollapsecontainer.SetupContextMenu();

            panelTrlWidget.Prepare();
        }
        public void OnClick_Refresh(object sender, EventArgs eventargs)
        {

        }

        public static void OnMouseMove_Drag(Object sender, MouseEventArgs mouseeventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_CollapseContainer panelCollapseContainerPanelTrlWidget;

            TrlDesk_Panel_Widget_DonorAcquisition panelTrlWidget = new TrlDesk_Panel_Widget_DonorAcquisition(context, null);
            panelTrlWidget.BackColor = Color.White;
            panelTrlWidget.Prepare();
            panelCollapseContainerPanelTrlWidget = panelTrlWidget.GetCollapseContainer();
            panelCollapseContainerPanelTrlWidget.HeaderText = "Donations This Week";
            panelCollapseContainerPanelTrlWidget.PlaceOnDefaultPallette();
            panelCollapseContainerPanelTrlWidget.SetupContextMenu();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ExtDesk_Panel panelContainer = layout.CreatePanel(640, 440);
            panelContainer.BackColor = Color.White;
            panelContainer.Dock = DockStyle.Fill;

            PrepareControls_Work(panelContainer.OpenLayout());

            Read();

            PrepareControls_LoadChart();
        }
        public void PrepareControls_LoadChart()
        {

            this.ctlChartSeries = new ExtDesk_ChartSeries(context, "Data Points");
            this.ctlChartSeries.Points.DataBindXY(ArraylistLabels, ArraylistValues);
            this.ctlChartSeries.IsValueShownAsLabel = true;
            this.ctlChartSeries.LabelFormat = "##.##";

            this.ctlChart.Series.Add(this.ctlChartSeries);
        }
        public void PrepareControls_Work(ExtDesk_Layout layout)
        {
            this.ctlChart = layout.CreateChart("Retention", 800, 600);
            this.ctlChartArea = new ExtDesk_ChartArea(context, "Donor Retention Rate History");
            this.ctlChartArea.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ctlChartArea.Area3DStyle.Enable3D = true;
            this.ctlChartArea.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
            this.ctlChartArea.AxisX.Interval = 2;
            this.ctlChartArea.AxisY.Interval = 5;
            this.ctlChartArea.AxisY.Minimum = 0;
            this.ctlChartArea.AxisY.Maximum = 100;
            this.ctlChartArea.Area3DStyle.Inclination = 5;
            this.ctlChartArea.Area3DStyle.Rotation = 10;
            this.ctlChart.ChartAreas.Add(this.ctlChartArea);
        }

        public void Read()
        {
            TrlDesk_Panel_Widget_DonorAcquisitionHistory acquisitionhistory;
            ExtCore_DateRange dr = new ExtCore_DateRange(context);
            ExtCore_SqlConn sqlconn = null;
            int mIntCounter = 0;
            string sqlncommand;
            int mIntSql = 9;
            string[] strDates = new string[5];
            int denominator;
            int numerator;
            int yearcounter;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DateTime d = DateTime.Now;
            int intYear = d.Year;
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.ContactId);

            int j;
            ArrayList arraylistRows = new ArrayList();

            mIntCounter = mIntSql;
            while (mIntCounter >= 0)
            {
                acquisitionhistory = new TrlDesk_Panel_Widget_DonorAcquisitionHistory(context);
                strDates = CalculateDateRanges(mIntCounter);
                sqlncommand = "SELECT COUNT(DISTINCT cl005500) from TB005498 , TB010611 ";
                sqlncommand = sqlncommand + "WHERE TB010611.CL010595 = TB005498.CL005500 ";
                sqlncommand = sqlncommand + "AND CL010796 IN (1)   AND TB010611.CL010568 < '" + strDates[0] + "'";
                denominator = (int)context.global.sqldatabasePrimary.ExecuteScalar(sqlconn, sqlncommand);
                if (denominator == 0)
                {
                }
                else
                {
                    yearcounter = intYear - mIntCounter;
                    acquisitionhistory.Year = yearcounter.ToString();
                    TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "acquisitionhistory.Year  " + acquisitionhistory.Year, ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
                    TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "denominatorSQL  " + sqlncommand, ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
                    acquisitionhistory.Denominator = denominator;
                    sqlncommand = "SELECT COUNT(DISTINCT cl005500) from tb005498 , tb010611";
                    sqlncommand = sqlncommand + " WHERE  ";
                    sqlncommand = sqlncommand + "((EXISTS (SELECT CL010562 FROM TB010611 WHERE (((CL010595=CL005500) AND CL010796 IN (1)) AND ((CL010568>= '" + strDates[1] + "') AND (CL010568 < '" + strDates[0] + "'))))) ";
                    sqlncommand = sqlncommand + " AND  ";
                    sqlncommand = sqlncommand + "(NOT (EXISTS (SELECT CL010562 FROM TB010611 WHERE (((CL010595=CL005500) AND CL010796 IN (1)) AND ((CL010568 < '" + strDates[1] + "')))))))";
                    TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "numeratorSQL  " + sqlncommand, ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
                    numerator = (int)context.global.sqldatabasePrimary.ExecuteScalar(sqlconn, sqlncommand);
                    acquisitionhistory.Numerator = numerator;
                    acquisitionhistory.AcquisitionRate = (acquisitionhistory.Numerator / acquisitionhistory.Denominator) * 100;
                    arraylistRows.Add(acquisitionhistory);
                }
                mIntCounter--;
            }
            
            for(j=0;j<arraylistRows.Count;j++) {
                acquisitionhistory = (TrlDesk_Panel_Widget_DonorAcquisitionHistory)arraylistRows[j];
                sb.Append(acquisitionhistory.Year);
                sb.Append("\t");
                sb.Append(acquisitionhistory.Denominator);
                sb.Append("\t");
                sb.Append(acquisitionhistory.Numerator);
                sb.Append("\t");
                sb.Append(acquisitionhistory.AcquisitionRate.ToString("0.##"));
                sb.Append("\r\n");
                ArraylistLabels.Add(acquisitionhistory.Year);
                ArraylistValues.Add(acquisitionhistory.AcquisitionRate);
            }
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, sb.ToString(), ExtCore_Debug.GetSourceLoc(MethodBase.GetCurrentMethod().Name));
        }

        public void ReRead(string str1)
        {
        }

        public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
        {
        }

        private void SetSqlVoter(string StrCtrTotalWhere)
        {
        }
    }
    public class TrlDesk_Panel_Widget_DonorAcquisitionHistory
    {
        public TrlCore_Context context {  get; set; }
        public string Year;
        public decimal Denominator;
        public decimal Numerator;
        public decimal AcquisitionRate;
        public TrlDesk_Panel_Widget_DonorAcquisitionHistory(TrlCore_Context context)

        {
            this.context = context;
        }

    }
}
