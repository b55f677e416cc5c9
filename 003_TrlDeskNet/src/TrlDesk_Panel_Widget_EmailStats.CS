using System;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Panel_Widget_EmailStats : TrlDesk_Panel_Form
	{
		ExtDesk_DataGridUnit ctlEmailGrid;

		TrlCore_SqlTable_EmailCampaign sqlemailcampaign;

		public TrlDesk_Panel_Widget_EmailStats(TrlCore_Context context, object objOwner)
			: base(context, objOwner)
		{
		}
		public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
		{

		}

		public static void OnClick_CreateWebStatsWidget(object sender, EventArgs evArgs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_Panel_Widget_EmailStats widget = new TrlDesk_Panel_Widget_EmailStats(context, null);
			widget.BackColor = Color.White;
			widget.Size = new Size(240, 145);
			widget.Prepare();

			ExtDesk_Panel_CollapseContainer CollapseContainer = widget.GetCollapseContainer();
			CollapseContainer.HeaderText = "Email Stats";
			CollapseContainer.PlaceOnDefaultPallette();
			CollapseContainer.SetupContextMenu();
		}
		public void OnClick_NewCampaign(object sender, EventArgs evArgs)
		{
		}
		public void OnClick_Refresh(object sender, EventArgs evArgs)
		{
			Read();
		}

		public static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
		{
			TrlCore_Context context = (TrlCore_Context)(sender.GetContext());
			ExtDesk_LinkLabel frmSource;

			if (sender is ExtDesk_LinkLabel)
				frmSource = (ExtDesk_LinkLabel)sender;
			else
				return;


			TrlDesk_Panel_Widget_EmailStats widgetsource = new TrlDesk_Panel_Widget_EmailStats(context, null);
			widgetsource.BackColor = Color.White;
			widgetsource.Size = new Size(240, 145);
			widgetsource.Prepare();

			ExtDesk_Panel_CollapseContainer CollapseContainer = widgetsource.GetCollapseContainer();
			CollapseContainer.HeaderText = "Email Stats";
			CollapseContainer.PlaceOnDefaultPallette();
			CollapseContainer.SetupContextMenu();

			if (mouseeventargs.Button == MouseButtons.Left)
			{
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnMouseMove_Drag") + " Bounds:" + frmSource.Bounds.ToString() + " -  X:" + mouseeventargs.X.ToString() + " Y:" + mouseeventargs.Y.ToString());

				frmSource.DoDragDrop(CollapseContainer, DragDropEffects.Move);
			}
		}
		public void Prepare_GridStyle(ExtDesk_DataGridUnit datagridunit)
		{
			if (!this.context.global.Application.RenderWithVisualStyles)
				return;

			datagridunit.datagridview.BackgroundColor = Color.White;
			datagridunit.datagridview.GridColor = ProfessionalColors.SeparatorLight;
			datagridunit.datagridview.RowTemplate.Height = 20;

			DataGridViewCellStyle datagridviewcellstyle = new DataGridViewCellStyle();
			datagridviewcellstyle.Font = ExtDesk_Font.Arial_8pt_Regular;
			datagridviewcellstyle.Padding = new Padding(0, 0, 0, 0);
			datagridviewcellstyle.BackColor = Color.WhiteSmoke;
			datagridviewcellstyle.SelectionForeColor = Color.Black;
			datagridviewcellstyle.SelectionBackColor = ProfessionalColors.ToolStripGradientBegin;
			datagridunit.datagridview.DefaultCellStyle = datagridviewcellstyle;

			datagridviewcellstyle = new DataGridViewCellStyle();
			datagridviewcellstyle.Padding = new Padding(0, 0, 0, 0);
			datagridviewcellstyle.SelectionForeColor = Color.Black;
			datagridviewcellstyle.BackColor = Color.White;
			datagridviewcellstyle.SelectionForeColor = Color.White;
			datagridunit.datagridview.AlternatingRowsDefaultCellStyle = datagridviewcellstyle;

			datagridunit.datagridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
		}

		private void Prepare_OnGridFormating(object sender, DataGridViewCellFormattingEventArgs Dca)
		{
			ExtDesk_DataGridViewRow row = (ExtDesk_DataGridViewRow)ctlEmailGrid.datagridview.Rows[Dca.RowIndex];

			if (row.Selected)
				Dca.CellStyle.SelectionForeColor = Color.Black;
		}


		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.RecipientCount);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.DateScheduled_Obsolete);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.QueuedCount);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.RetryCount);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.OpenCount);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.Status);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);
			sqlemailcampaign.CreateDataTable();


			layout.OpenColumn();
			{
				ctlEmailGrid = layout.CreateDataGridUnit(200, 400);
				ctlEmailGrid.Dock = DockStyle.Fill;
				ctlEmailGrid.ShowSummary = false;
				ctlEmailGrid.ShowCaption = false;
				ctlEmailGrid.ShowPivotButton = false;
				ctlEmailGrid.AllowExport = true;
				ctlEmailGrid.ShowToolStrip = true;
				ctlEmailGrid.PrepareBase();

				ctlEmailGrid.toolstripbuttonPrint.Visible = false;
				ctlEmailGrid.toolstrip.AddButton("Refresh", "Refresh Data in the Grid", ExtDesk_Icon.refresh_square16, OnClick_Refresh);

				ctlEmailGrid.datagridview.BorderStyle = System.Windows.Forms.BorderStyle.None;
				ctlEmailGrid.datagridview.RowHeadersVisible = false;
				ctlEmailGrid.datagridview.ColumnHeadersVisible = true;

				ctlEmailGrid.SetDataSource(sqlemailcampaign);
				ctlEmailGrid.CaptionText = "Campaigns";

				ExtDesk_DataGridViewTextBoxColumn TrlCore_DataGridViewColumn1 = ctlEmailGrid.CreateTextBoxColumn(sqlemailcampaign.CampaignName, "Name", 125);
				TrlCore_DataGridViewColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				ctlEmailGrid.SetSortMode(DataGridViewColumnSortMode.NotSortable);

				ctlEmailGrid.CreateTextBoxColumn(sqlemailcampaign.RecipientCount, "Rcpts", 40);
				ctlEmailGrid.CreateTextBoxColumn(sqlemailcampaign.QueuedCount, "Sent", 35);
				ctlEmailGrid.CreateTextBoxColumn(sqlemailcampaign.OpenCount, "Open", 35);

				ctlEmailGrid.PrepareHandlers();

				Prepare_GridStyle(ctlEmailGrid);

			}
			layout.CloseColumn();

			Read();

		}

		public void Read()
		{
			sqlemailcampaign.Where_Active();

			sqlemailcampaign.SqlLoad();
		}

		public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
		{
		}
	}

}
