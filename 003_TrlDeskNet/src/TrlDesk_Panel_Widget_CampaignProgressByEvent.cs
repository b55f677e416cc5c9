/*
 * Builds a dashboard widget with an event picker, a 3D chart, and Raised and Donations figures,
 * shown inside a collapsible container. The static entry points create the panel and call Prepare;
 * all of them except GetDashboardInstance also wrap it in a collapse container on the default
 * pallette. PrepareControls builds an inner panel, and PrepareControls_Work fills it through that
 * panel's own layout.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ExtCore;
using ExtDeskNet;

using TrlCore;

#endregion

namespace TrlDeskNet
{
    public class TrlDesk_Panel_Widget_CampaignProgressByEvent : TrlDesk_Panel_Form
    {
		/// <summary>
		/// ctlRaised and ctlGoal hold the figures; ctlRaisedl and ctlGoall hold the caption text
		/// beside them.
		/// </summary>
		ExtDesk_Label ctlGoal, ctlRaised, ctlGoall, ctlRaisedl;
		ExtDesk_ComboBox ctlComboboxEvent { get; set; }

		public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;

		/// <summary>
		/// Header text used by OnClick_CreateWidget; the drag path sets its own header instead.
		/// </summary>
		public string StrDefaultTitle = "Campaign Progress by Event";

        public DateTime DateContributionFrom;
        public DateTime DateContributionTo;

        public TrlDesk_Panel_Widget_CampaignProgressByEvent(TrlCore_Context context, Object objOwner)
            : base(context, objOwner)
        {

        }

		public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
		{
		}
		
		/// <summary>
		/// Shows a modeless progress dialog while a 640 by 440 panel is built and prepared. The
		/// dialog is closed in finally, so it disappears even when preparation throws, in which
		/// case the exception propagates and nothing is returned.
		/// </summary>
		public static async System.Threading.Tasks.Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
		{
			TrlDesk_Panel_Widget_CampaignProgressByEvent compactcommitteeinfo;
			ExtDesk_Compact_Progress compactprogress;

			compactprogress = new ExtDesk_Compact_Progress(context, null, 0);

			compactprogress.LaunchAsModelessDialog();
			compactprogress.SetText("Preparing committee metrics...");

			try
			{
				compactcommitteeinfo = new TrlDesk_Panel_Widget_CampaignProgressByEvent((TrlCore_Context)context, null);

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
			string strWork;
			
			strWork = "";
			
			return strWork;
		}
		
		public void OnClick_ChangeCriteria(object sender, EventArgs eventargs)
		{
		}
		
        /// <summary>
        /// Creates a 320 by 65 widget and wraps it in a collapse container titled with
        /// StrDefaultTitle. It then places the container on the default pallette with its context
        /// menu, and only after that prepares the controls.
        /// </summary>
        public static void OnClick_CreateWidget(object sender, EventArgs evArgs)
        {
            TrlCore_Context context;
			TrlDesk_Panel_Widget_CampaignProgressByEvent panel;

			context = (TrlCore_Context)sender.GetContext();

			panel = new TrlDesk_Panel_Widget_CampaignProgressByEvent(context, null);
            panel.BackColor = Color.White;
            panel.Size = new Size(320, 65);
            panel.Panelcollapsecontainer = panel.GetCollapseContainer();
            panel.Panelcollapsecontainer.HeaderText = panel.StrDefaultTitle;
            panel.Panelcollapsecontainer.PlaceOnDefaultPallette();
            panel.Panelcollapsecontainer.SetupContextMenu();

            panel.Prepare();
        }
		
        public void OnClick_Refresh(object sender, EventArgs eventargs)
        {
		}

        /// <summary>
        /// Builds the widget like OnClick_CreateWidget, but sets no size, calls Prepare before
        /// wrapping the panel, and titles the container Donations This Week.
        /// </summary>
        public static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
        {
            TrlCore_Context context;
			TrlDesk_Panel_Widget_CampaignProgressByEvent panel;
            ExtDesk_Panel_CollapseContainer panelcollapsecontainer;

			context = (TrlCore_Context)sender.GetContext();
            panel = new TrlDesk_Panel_Widget_CampaignProgressByEvent(context, null);
            panel.BackColor = Color.White;
            panel.Prepare();
            panelcollapsecontainer = panel.GetCollapseContainer();
            panelcollapsecontainer.HeaderText = "Donations This Week";
            panelcollapsecontainer.PlaceOnDefaultPallette();
            panelcollapsecontainer.SetupContextMenu();
        }

		/// <summary>
		/// Ignores the passed panel and builds a 265 by 50 inner panel from the layout, docked to
		/// fill. The widget's controls are then laid out through the inner panel's own layout.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			ExtDesk_Panel panelInner;
			
			panelInner = layout.CreatePanel(265, 50);
			panelInner.BackColor = Color.White;
			panelInner.Dock = DockStyle.Fill;
			
			PrepareControls_Work(panelInner.OpenLayout());
		}
		
		public void PrepareControls_Work(ExtDesk_Layout layout)
		{
			ExtDesk_Chart ctlChart;
			ExtDesk_ChartArea ctlChartArea;

			ctlComboboxEvent = layout.CreateComboBox("By Event", 350, 200, true);
			
			layout.OpenColumn();
			ctlChart = layout.CreateChart("event", 300, 55);			
			ctlChart.AddLegend("First Legend");
			// The chart area is built separately, with a 3D style and realistic lighting, then
			// added to the chart that the layout created.
			ctlChartArea = new ExtDesk_ChartArea(context, "My Chart");			
			ctlChartArea.BackColor = SystemColors.GradientInactiveCaption;
			ctlChartArea.Area3DStyle.Enable3D = true;			
			ctlChartArea.Area3DStyle.LightStyle = LightStyle.Realistic;
			ctlChart.ChartAreas.Add(ctlChartArea);
			
			layout.NewLine();

			ctlRaisedl = layout.CreateLabel("Raised:", 60, false);
			ctlRaisedl.TextAlign = ContentAlignment.MiddleRight;
			// Both figure labels start at $0.00 and 0, in a bold 10 point font from the caption
			// font family and colored cadet blue.
			ctlRaised = layout.CreateLabel("$0.00", 100, false);
			ctlRaised.Font = new Font(SystemFonts.CaptionFont.FontFamily, 10F, System.Drawing.FontStyle.Bold);
			ctlRaised.ForeColor = Color.CadetBlue;
			ctlGoall = layout.CreateLabel("Donations:", 60, false);
			ctlGoall.TextAlign = ContentAlignment.MiddleRight;
			
			ctlGoal = layout.CreateLabel("0", 100, true);
			ctlGoal.Font = new Font(SystemFonts.CaptionFont.FontFamily, 10F, System.Drawing.FontStyle.Bold);
			ctlGoal.ForeColor = Color.CadetBlue;
            // Closes the column opened before the chart, so the chart and both label rows belong
            // to it.
            layout.CloseColumn();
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
