using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Card component for working with a seating chart of a venue space: its name, and in tabs its
    /// sections, price levels and seats.
    /// </summary>
    public class TrlDesk_Card_VenueChart : TrlDesk_Panel_Card {

		public ExtDesk_TabPage				TabpageSections;
		public ExtDesk_TabPage				TabpagePriceLevels;
		public ExtDesk_TabPage				TabpageSeats;

		public ExtDesk_TextBox				ctlVenueName;
		public ExtDesk_TextBox				ctlVenueSpaceName;
		public ExtDesk_TextBox				ctlChartName;

		public TrlDesk_DataGridUnit_VenueSection		Datagridunitvenuesection;
		public TrlDesk_DataGridUnit_VenuePriceLevel		Datagridunitvenuepricelevel;
		public TrlDesk_DataGridUnit_VenueSeat			Datagridunitvenueseat;

		public TrlCore_SqlTable_Venue		sqlvenueOwner;
		public TrlCore_SqlTable_VenueSpace	sqlvenuespaceOwner;

		public TrlCore_SqlTable_VenueChart	sqlvenuechart;
		public TrlCore_SqlTable_VenueSection	sqlvenuesection;
		public TrlCore_SqlTable_VenuePriceLevel	sqlvenuepricelevel;
		public TrlCore_SqlTable_VenueSeat	sqlvenueseat;

		/// <summary>
		/// Contructor
		/// </summary>
		public TrlDesk_Card_VenueChart(TrlCore_Context context, object objCreator) : base(context, objCreator) {

			WindowId = 52256;
			WindowPreferenceVersion = 1;
            ShowDeleteButton = true;
            IncludeTabControl=true;

			// Joins the venue and space so their names can be shown beside the chart name.
			sqlvenuechart = new TrlCore_SqlTable_VenueChart(context);
            sqlvenuechart.JoinOuter_Venue();
            sqlvenuechart.JoinOuter_VenueSpace();

            sqltable = sqlvenuechart;

			TreeNodeImage = ExtDesk_Icon.events16;
            AutoAccept=true;
            AutoCancel=true;
		}
		public ExtDesk_TabPage CreatePage_Grid(string strTitle, Control datagridunit) {
			ExtDesk_TabPage tabpage = CreateTabPage(strTitle);
			// The grids are created in Read, so Read must run before the controls are prepared.
			tabpage.Controls.Add(datagridunit);
			datagridunit.Width = tabpage.Width-10;
			datagridunit.Height = tabpage.Height-10;
			datagridunit.Top = 5;
			datagridunit.Left = 5;
			datagridunit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			return tabpage;
		}
		public override void Insert_Before(ExtCore_SqlConn sqlconn) {
			sqlvenuechart.VenueId.Data = sqlvenueOwner.VenueId.Data;
			sqlvenuechart.VenueSpaceId.Data = sqlvenuespaceOwner.VenueSpaceId.Data;
		}
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout) {
			if (CreateNewFlag) Text="Create New Seating Chart"; else Text=sqlvenuechart.ChartName.Text;

			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			layout.OpenColumn();
			ctlVenueName=layout.CreateInfoBox("Venue Name",250,sqlvenuechart.sqlvenue.VenueName);
			ctlVenueSpaceName=layout.CreateInfoBox("Space Name",250,sqlvenuechart.sqlvenuespace.SpaceName);
			ctlChartName=layout.CreateTextBox("Chart Name",250,sqlvenuechart.ChartName);
			layout.CloseColumn();

			// Sections, price levels and seats belong to a stored chart, so a new chart shows them
			// only after it has been saved.
			if (!CreateNewFlag) {
				TabpageSections = CreatePage_Grid("Sections", Datagridunitvenuesection);
				TabpagePriceLevels = CreatePage_Grid("Price Levels", Datagridunitvenuepricelevel);
				TabpageSeats = CreatePage_Grid("Seats", Datagridunitvenueseat);
				TabControl.TabIndex=50;
			}

			ctlChartName.TabIndex=0;
			ctlVenueName.TabIndex=998;
			ctlVenueSpaceName.TabIndex=999;
		}
        public override int Read(int intId) {
            sqlvenuechart.SelectColumn(sqlvenuechart.VenueChartId);
			sqlvenuechart.SelectColumn(sqlvenuechart.ChartName);
			sqlvenuechart.SelectColumn(sqlvenuechart.VenueId);
			sqlvenuechart.SelectColumn(sqlvenuechart.VenueSpaceId);
			sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenue.VenueName);
			sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenuespace.SpaceName);
			sqlvenuechart.CreateDataTable();

			// Initialize create new.

			if (intId==0) {
				CreateNewFlag = true;
				// A new chart shows the owning venue's and space's names, since nothing is read.
				sqlvenuechart.sqlvenue.VenueName.Text=sqlvenueOwner.VenueName.Text;
				sqlvenuechart.sqlvenuespace.SpaceName.Text=sqlvenuespaceOwner.SpaceName.Text;
				return 0;
			}

			// Read the chart first: the price level and seat grids load their rows for the
			// chart id when they are prepared.

			SqlGroupOpen();
            ExtCore_SqlParm s=SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlvenuechart,sqlvenuechart.SelectID_New(s));
			SqlGroupClose();

			sqlvenuechart.RecordID=sqlvenuechart.VenueChartId.Data;

			if (sqlvenuechart.dtable.Rows.Count==0) {
				MessageBox.Show("Seating chart "+intId.ToString()+" not found.");
				return 1;
			}

			// Prepare the data grids for sections, price levels and seats.

			Datagridunitvenuesection=new TrlDesk_DataGridUnit_VenueSection(context);
			Datagridunitvenuesection.sqlvenuechartowner=sqlvenuechart;
			Datagridunitvenuesection.Cardvenuechart=this;
			Datagridunitvenuesection.LocationId=52256;
			Datagridunitvenuesection.Prepare();
			sqlvenuesection=Datagridunitvenuesection.sqlvenuesection;

			Datagridunitvenuepricelevel=new TrlDesk_DataGridUnit_VenuePriceLevel(context);
			Datagridunitvenuepricelevel.sqlvenuechartowner=sqlvenuechart;
			Datagridunitvenuepricelevel.Cardvenuechart=this;
			Datagridunitvenuepricelevel.LocationId=52256;
			Datagridunitvenuepricelevel.Prepare();
			sqlvenuepricelevel=Datagridunitvenuepricelevel.sqlvenuepricelevel;

			Datagridunitvenueseat=new TrlDesk_DataGridUnit_VenueSeat(context);
			Datagridunitvenueseat.sqlvenuechartowner=sqlvenuechart;
			Datagridunitvenueseat.Cardvenuechart=this;
			Datagridunitvenueseat.LocationId=52256;
			Datagridunitvenueseat.Prepare();
			sqlvenueseat=Datagridunitvenueseat.sqlvenueseat;

			// The section grid does not load itself, so its rows are read here.
			sqlvenuesection.Where(sqlvenuesection.VenueChartId, "=", sqlvenuesection.AddParm_Integer(intId));
			sqlvenuesection.SqlLoad(null, true);

			return 0;
		}
		public override void SpecifyInitialFocus() {
            Control_Select=ctlChartName;
		}
		public override int Validate() {
			if (ctlChartName.Text.Trim()=="") {
				ExtDesk_Util.DisplayError(this, "Please enter the chart name.");
				ctlChartName.Focus();
				return 1;
			}
			return 0;
		}
        public override void VerifyParameters() {
		}
	}
}
