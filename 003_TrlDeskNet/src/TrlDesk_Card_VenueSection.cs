/*
 * Backs an editing card for one venue section row. The constructor builds the section table with
 * its joined chart, floor, venue and space tables. Read picks the columns and loads the row by id,
 * and PrepareControls lays out fields against those same column objects. A new section has no row
 * to read, so Insert_Before takes its chart id from sqlvenuechartowner, which must be set before
 * an insert runs.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Card component for working with a venue section.
    /// </summary>
    public class TrlDesk_Card_VenueSection : TrlDesk_Panel_Card {

        public ExtDesk_TabPage			TabpageRow;
        public ExtDesk_TabPage			TabpageSeat;

		public ExtDesk_TextBox			ctlChartName;
		public ExtDesk_TextBox			ctlSectionName;
		public ExtDesk_TextBox			ctlVenueName;
		public ExtDesk_TextBox			ctlSpaceName;

        /// <summary>
        /// Chart that owns the section; it is used only in Insert_Before, where its VenueChartId
        /// becomes the new section's parent key.
        /// </summary>
        public TrlCore_SqlTable_VenueChart sqlvenuechartowner;
        public TrlCore_SqlTable_VenueSection sqlvenuesection;

        /// <summary>
        /// Contructor
        /// </summary>
        public TrlDesk_Card_VenueSection(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator) {

            WindowId = 52257;
            WindowPreferenceVersion = 1;
            ShowDeleteButton = true;
            IncludeTabControl = true;

            sqlvenuesection = new TrlCore_SqlTable_VenueSection(context);
            // The floor is joined with JoinOuter while the chart, venue and space use Join; the
            // venue, auditorium and chart names shown in PrepareControls come through these joins.
            sqlvenuesection.Join_VenueChart();
            sqlvenuesection.JoinOuter_VenueFloor();
            sqlvenuesection.sqlvenuechart.Join_Venue();
            sqlvenuesection.sqlvenuechart.Join_VenueSpace();

            sqltable = sqlvenuesection;
        }
        public void CreatePage_Row() {
            TabpageRow = CreateTabPage("Rows");
        }
        public void CreatePage_Seat() {
            TabpageSeat = CreateTabPage("Seats");
        }
        public override void Insert_Before(ExtCore_SqlConn sqlconn) {
            sqlvenuesection.VenueChartId.Data = ((TrlCore_SqlTable_VenueChart)sqlvenuechartowner).VenueChartId.Data;
        }
        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout) {
			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
			layout.CreateInfoBox("Venue Name",250,sqlvenuesection.sqlvenuechart.sqlvenue.VenueName);
			layout.CreateInfoBox("Auditorium Name",250,sqlvenuesection.sqlvenuechart.sqlvenuespace.SpaceName);
			layout.CreateInfoBox("Chart Name",250,sqlvenuesection.sqlvenuechart.ChartName);
			layout.CreateTextBox("Section Label",250,sqlvenuesection.SectionLabel);
			layout.CloseColumn();

			// The Rows and Seats tabs are created here with no controls added to them.
			CreatePage_Row();
			CreatePage_Seat();
		}
        public override int Read(int intId) {
			// Columns are chosen and the data table is built before the id check, so a new card
			// with id 0 still gets its data table.
			sqlvenuesection.SelectColumn(sqlvenuesection.VenueSectionId);
			sqlvenuesection.SelectColumn(sqlvenuesection.VenueChartId);
			sqlvenuesection.SelectColumn(sqlvenuesection.SectionLabel);
			sqlvenuesection.SelectColumn(sqlvenuesection.sqlvenuechart.VenueChartId);
			sqlvenuesection.SelectColumn(sqlvenuesection.sqlvenuechart.ChartName);
			sqlvenuesection.SelectColumn(sqlvenuesection.sqlvenuechart.sqlvenuespace.VenueSpaceId);
			sqlvenuesection.SelectColumn(sqlvenuesection.sqlvenuechart.sqlvenuespace.SpaceName);
			sqlvenuesection.SelectColumn(sqlvenuesection.sqlvenuechart.sqlvenue.VenueName);
			sqlvenuesection.CreateDataTable();

			// Id 0 means a new section: nothing is read and 0 is returned.
			if (intId==0) return 0;

			SqlGroupOpen();
            ExtCore_SqlParm s=SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlvenuesection,sqlvenuesection.SelectID_New(s));
			SqlGroupClose();

			sqlvenuesection.RecordID=sqlvenuesection.VenueSectionId.Data;

			// Returns 0 on success and 1 when no row matches; for example, Read(7) on a missing id
			// shows "Venue section 7 not found." and returns 1.
			int status=0;
			if (sqlvenuesection.dtable.Rows.Count==0) {
				MessageBox.Show("Venue section "+intId.ToString()+" not found.");
				status=1;
			}
			return status;
		}
        public override void VerifyParameters() {
		}
	}
}
