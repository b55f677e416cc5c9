/*
 * Edits one row of seats within a venue section. The constructor joins the row to its section, the
 * section to its chart and (by outer join) its floor, and the chart to its venue and space. All
 * the joined tables are reached through members of the row table such as sqlvenuesection and
 * sqlvenuechart. Read declares row, section, chart, space and venue columns and fetches the row by
 * id when the id is nonzero. PrepareControls shows the parent names as info boxes above an
 * editable row label, then adds a "Seats" tab. A new row takes its section id from
 * sqlvenuesectionowner.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_VenueRow : TrlDesk_Panel_Card
    {
        public ExtDesk_TabPage TabpageSeat;
        public ExtDesk_TextBox ctlChartName;
        public ExtDesk_TextBox ctlSectionName;
        public ExtDesk_TextBox ctlVenueName;
        public ExtDesk_TextBox ctlSpaceName;
        public TrlCore_SqlTable_VenueSection sqlvenuesectionowner;
        public TrlCore_SqlTable_VenueRow sqlvenuerow;

        public TrlDesk_Card_VenueRow(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            WindowId = 52259;
            WindowPreferenceVersion = 1;
            ShowDeleteButton = true;
            IncludeTabControl = true;

            sqlvenuerow = new TrlCore_SqlTable_VenueRow(context);
            // The return values of these joins are ignored; later code reaches the joined tables
            // through nested members such as sqlvenuerow.sqlvenuesection.sqlvenuechart.
            sqlvenuerow.Join_VenueSection();
            sqlvenuerow.sqlvenuesection.Join_VenueChart();
            // An outer join keeps a section that has no floor in the result; Read selects no floor
            // columns.
            sqlvenuerow.sqlvenuesection.JoinOuter_VenueFloor();
            sqlvenuerow.sqlvenuesection.sqlvenuechart.Join_Venue();
            sqlvenuerow.sqlvenuesection.sqlvenuechart.Join_VenueSpace();
            sqltable = sqlvenuerow;
        }

        public void CreatePage_Seat()
        {
            // The tab is created empty; no controls are placed on it here.
            TabpageSeat = this.CreateTabPage("Seats");
        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            // Runs before an insert and ties the new row to the owning section;
            // sqlvenuesectionowner must be set first.
            sqlvenuerow.VenueSectionId.Data = sqlvenuesectionowner.VenueSectionId.Data;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
            // The parent names are read-only info boxes; only the row label below is an editable
            // text box.
            layout.CreateInfoBox("Venue Name", 250, sqlvenuerow.sqlvenuesection.sqlvenuechart.sqlvenue.VenueName);
            // Labelled "Auditorium Name", but bound to the joined space's SpaceName.
            layout.CreateInfoBox("Auditorium Name", 250, sqlvenuerow.sqlvenuesection.sqlvenuechart.sqlvenuespace.SpaceName);
            layout.CreateInfoBox("Chart Name", 250, sqlvenuerow.sqlvenuesection.sqlvenuechart.ChartName);
            layout.CreateInfoBox("Section Label", 250, sqlvenuerow.sqlvenuesection.SectionLabel);
            layout.CreateTextBox("Row Label", 250, sqlvenuerow.RowLabel, true, 0, 0);
            layout.CloseColumn();

            CreatePage_Seat();
        }

        public override int Read(int intId)
        {
            sqlvenuerow.SelectColumn(sqlvenuerow.VenueRowId);
            sqlvenuerow.SelectColumn(sqlvenuerow.VenueSectionId);
            sqlvenuerow.SelectColumn(sqlvenuerow.RowLabel);

            // The section's own VenueSectionId is selected alongside the row's VenueSectionId
            // foreign key.
            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.VenueSectionId);
            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.SectionLabel);

            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.sqlvenuechart.VenueChartId);
            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.sqlvenuechart.ChartName);

            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.sqlvenuechart.sqlvenuespace.VenueSpaceId);
            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.sqlvenuechart.sqlvenuespace.SpaceName);

            sqlvenuerow.SelectColumn(sqlvenuerow.sqlvenuesection.sqlvenuechart.sqlvenue.VenueName);
            sqlvenuerow.CreateDataTable();

            // Id 0 is a new record: the table stays empty and the method returns 0.
            if (intId == 0)
                return 0;

            SqlGroupOpen();

            ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlvenuerow, sqlvenuerow.SelectID_New(sqlparm));

            SqlGroupClose();

            sqlvenuerow.RecordID = sqlvenuerow.VenueRowId.Data;

            int intResult = 0;
            // Example: Read(15) with no row 15 shows "Venue row 15 not found." and returns 1.
            if (sqlvenuerow.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Venue row " + intId.ToString() + " not found.");
                intResult = 1;
            }

            return intResult;
        }

        public override void VerifyParameters()
        {

        }
    }
}
