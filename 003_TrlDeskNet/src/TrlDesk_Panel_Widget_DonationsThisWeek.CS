using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_Widget_DonationsThisWeek : TrlDesk_Panel_Form
    {
        private ExtDesk_Label ctlTotalAmount;
        private ExtDesk_Label ctlCount;
        private ExtDesk_Label ctlAverage;
        private ExtDesk_Label ctlCountl;
        private ExtDesk_Label ctlAveragel;
        public string StrDefaultTitle = "Donations this Week";
        public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;
        public DateTime DateContributionFrom;
        public DateTime DateContributionTo;
        TrlCore_SqlTable_Contribution sqlcontribution;

        public TrlDesk_Panel_Widget_DonationsThisWeek(TrlCore_Context context, Object objOwner) : base(context, objOwner)

        {
        }

        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
        {
        }

        public static async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
        {
            ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress(context, null, 0);
            compactprogress.LaunchAsModelessDialog();
            compactprogress.SetText("Preparing committee metrics...");

            TrlDesk_Panel_Widget_DonationsThisWeek compactcommitteeinfo;

            try
            {
                compactcommitteeinfo = new TrlDesk_Panel_Widget_DonationsThisWeek((TrlCore_Context)context, null);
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

            TrlDesk_Panel_Widget_DonationsThisWeek panelTrlWidget = new TrlDesk_Panel_Widget_DonationsThisWeek(context, null);
            panelTrlWidget.BackColor = Color.White;
            panelTrlWidget.Size = new Size(320, 65);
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

            TrlDesk_Panel_Widget_DonationsThisWeek panelTrlWidget = new TrlDesk_Panel_Widget_DonationsThisWeek(context, null);
            panelTrlWidget.BackColor = Color.White;
            panelTrlWidget.Prepare();
            panelCollapseContainerPanelTrlWidget = panelTrlWidget.GetCollapseContainer();
            panelCollapseContainerPanelTrlWidget.HeaderText = "Donations This Week";
            panelCollapseContainerPanelTrlWidget.PlaceOnDefaultPallette();
            panelCollapseContainerPanelTrlWidget.SetupContextMenu();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ExtDesk_Panel panelContainer = layout.CreatePanel(265, 50);
            panelContainer.BackColor = Color.White;
            panelContainer.Dock = DockStyle.Fill;

            PrepareControls_Work(panelContainer.OpenLayout());

            Read();

        }

        public void PrepareControls_Work(ExtDesk_Layout layout)
        {
            layout.OpenColumn();
            this.ctlTotalAmount = layout.CreateLabel("$0.00", 205, 50);
            this.ctlTotalAmount.ForeColor = Color.CadetBlue;
            this.ctlTotalAmount.Font = new Font(SystemFonts.CaptionFont.FontFamily, 22, FontStyle.Bold);
            layout.CloseColumn();
            layout.OpenColumn();
            this.ctlAveragel = layout.CreateLabel("Average:", 60, false);
            this.ctlAveragel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctlAverage = layout.CreateLabel("$0.00", 100, true);
            this.ctlAverage.Font = new Font(SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold);
            this.ctlAverage.ForeColor = Color.CadetBlue;
            this.ctlCountl = layout.CreateLabel("Donations:", 60, false);
            this.ctlCountl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctlCount = layout.CreateLabel("0", 100, true);
            this.ctlCount.Font = new Font(SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold);
            this.ctlCount.ForeColor = Color.CadetBlue;
            layout.CloseColumn();


        }

        public void Read()
        {
            ExtCore_DateRange dr;
            ExtCore_SqlConn sqlconn = null;
            decimal mDecTotal;
            mDecTotal = 0;
            decimal mDecAverage;
            mDecAverage = 0;
            int mIntCount = 0;

            dr = ExtCore_DateRange.GetRangeFromSelection(context, 49908);

            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.AltWhereDateRange(sqlcontribution.ContributionDate, dr.Start, dr.End);
            sqlcontribution.SqlLoad(sqlconn);

            mDecTotal = sqlcontribution.GetSumDecimal(sqlconn, "CL010557"); 
            mIntCount = sqlcontribution.dtable.Rows.Count;
            if(mIntCount >0)
                mDecAverage = mDecTotal / mIntCount;
            this.ctlTotalAmount.Text = mDecTotal.ToString("C");
            this.ctlAverage.Text = mDecAverage.ToString("C");
            this.ctlCount.Text = mIntCount.ToString();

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

}
