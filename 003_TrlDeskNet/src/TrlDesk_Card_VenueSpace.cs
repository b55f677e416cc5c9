/*
 * Backs an editing card for one venue space, with a Seating Charts tab that holds a chart grid for
 * that space. Read must run before PrepareControls, because it builds the grid unit that
 * CreatePage_Chart places on the tab. In one SQL group, Read loads the space row and its chart
 * rows. For a new space (id 0), Read only fills in the owner venue's name, and Insert_Before later
 * copies the owner's VenueId into the new row, so sqlvenueowner must be set first.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Card component for working with a venue space.
    /// </summary>
    public class TrlDesk_Card_VenueSpace : TrlDesk_Panel_Card {

		public ExtDesk_TabPage				TabpageChart;

		public ExtDesk_TextBox				ctlVenueName;
		public ExtDesk_TextBox				ctlVenueSpaceName;

		public TrlDesk_DataGridUnit_VenueChart		Datagridunitvenuechart;

		/// <summary>
		/// Venue that owns the space; it supplies the name for a new card and the VenueId on
		/// insert, and it is handed on to the chart grid.
		/// </summary>
		public TrlCore_SqlTable_Venue		sqlvenueowner;

		/// <summary>
		/// Not created by this card: Read takes it from the grid unit, so the grid and the card's
		/// read share one table.
		/// </summary>
		public TrlCore_SqlTable_VenueChart	sqlvenuechart;
		public TrlCore_SqlTable_VenueSpace	sqlvenuespace;

		/// <summary>
		/// Contructor
		/// </summary>
		public TrlDesk_Card_VenueSpace(TrlCore_Context context, object objCreator) : base(context, objCreator) {

			WindowId = 52255;
			WindowPreferenceVersion = 1;
            ShowDeleteButton = true;
            IncludeTabControl=true;

			sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            sqlvenuespace.Join_Venue();
            
            sqltable = sqlvenuespace;

			TreeNodeImage = ExtDesk_Icon.events16;
            AutoAccept=true;
            AutoCancel=true;
		}
		public void CreatePage_Chart() {
			TabpageChart = CreateTabPage("Seating Charts");
			// Datagridunitvenuechart is only assigned in Read, so this step needs Read to have run
			// first.
			TabpageChart.Controls.Add(Datagridunitvenuechart);
			// Leaves a 5-pixel margin on each side: a 400-wide page gives a 390-wide grid at Left
			// 5, which ends 5 pixels short of the right edge.
			Datagridunitvenuechart.Width = TabpageChart.Width-10;
			Datagridunitvenuechart.Height = TabpageChart.Height-10;
			Datagridunitvenuechart.Top = 5;
			Datagridunitvenuechart.Left = 5;
			Datagridunitvenuechart.AnchorAllSides();
		}
		public override void Insert_Before(ExtCore_SqlConn sqlconn) {
			sqlvenuespace.VenueId.Data = sqlvenueowner.VenueId.Data;
		}
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout) {
			// The window title shows the space name, or a fixed caption when creating a new space.
			if (CreateNewFlag) Text="Create New Venue Space"; else Text=sqlvenuespace.SpaceName.Text;

			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			layout.OpenColumn();
			ctlVenueName=layout.CreateInfoBox("Venue Name",250,sqlvenuespace.sqlvenue.VenueName);
			ctlVenueSpaceName=layout.CreateTextBox("Space Name",250,sqlvenuespace.SpaceName);
			layout.CloseColumn();

			CreatePage_Chart();

			// Adjust fields.

			ctlVenueSpaceName.TabIndex=0;
			// Tab order puts the space name first, then the tab control, and the venue name box
			// last at 999.
			TabControl.TabIndex=50;

			ctlVenueName.TabIndex=999;
			
		}
        public override int Read(int intId) {
            sqlvenuespace.SelectColumn(sqlvenuespace.VenueSpaceId);
			sqlvenuespace.SelectColumn(sqlvenuespace.SpaceName);
			sqlvenuespace.SelectColumn(sqlvenuespace.VenueId);
			sqlvenuespace.SelectColumn(sqlvenuespace.sqlvenue.VenueName);
			sqlvenuespace.CreateDataTable();

			// Prepare the data grid for charts.

			Datagridunitvenuechart=new TrlDesk_DataGridUnit_VenueChart(context);
			Datagridunitvenuechart.sqlvenueOwner=sqlvenueowner;
			Datagridunitvenuechart.sqlvenuespaceOwner=sqlvenuespace;
			Datagridunitvenuechart.Cardvenuespace=this;
			Datagridunitvenuechart.LocationId=52268;
			Datagridunitvenuechart.Prepare();

			sqlvenuechart=Datagridunitvenuechart.sqlvenuechart;
	
			// Initialize create new.

			if (intId==0) {
				// For a new space, the joined venue name is copied from the owner so the Venue
				// Name box has a value to show.
				sqlvenuespace.sqlvenue.VenueName.Text=sqlvenueowner.VenueName.Text;
				return 0;
			}

			// Read the venue space and chart information.

			SqlGroupOpen();
            ExtCore_SqlParm s=SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlvenuespace,sqlvenuespace.SelectID_New(s));
			// Both reads reuse parameter s, so the chart rows are those of the space whose id is
			// intId.
			SqlGroupRead(sqlvenuechart,sqlvenuechart.SelectRowsForVenueSpace(s));
			SqlGroupClose();

			// Signal a record was read.

			sqlvenuespace.RecordID=sqlvenuespace.VenueSpaceId.Data;

			int status=0;
			if (sqlvenuespace.dtable.Rows.Count==0) {
				MessageBox.Show("Venue space "+intId.ToString()+" not found.");
				status=1;
			}
			return status;
		}
		public override void SpecifyInitialFocus() {
            Control_Select=ctlVenueSpaceName;
		}
        public override void VerifyParameters() {
		}
	}
}
