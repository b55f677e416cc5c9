/*
 * Shows one venue seat as a card, with info boxes for venue, space, chart and section and a text
 * box for the row label. The seat's own columns (row, section, note, price level) are also read.
 * The constructor creates the seat table and takes the chart, venue and space tables from joins
 * starting at sqlvenuesection. Read declares the seat columns plus those of the row, section,
 * chart, space and venue tables on the seat table, and for a nonzero id fetches the seat by id. On
 * insert, the row link comes from sqlvenuerowowner.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_VenueSeat : TrlDesk_Panel_Card
    {
        public ExtDesk_TextBox ctlChartName;
        public ExtDesk_TextBox ctlSectionName;
        public ExtDesk_TextBox ctlVenueName;
        public ExtDesk_TextBox ctlRowLabel;
        public ExtDesk_TextBox ctlSpaceName;
        public TrlCore_SqlTable_VenueRow sqlvenuerow;
        /// <summary>
        /// The owning row for a new seat; it is read only in Insert_Before.
        /// </summary>
        public TrlCore_SqlTable_VenueRow sqlvenuerowowner;
        public TrlCore_SqlTable_VenueSeat sqlvenueseat;
        public TrlCore_SqlTable_VenueSection sqlvenuesection;
        public TrlCore_SqlTable_VenueChart sqlvenuechart;
        public TrlCore_SqlTable_VenueSpace sqlvenuespace;
        public TrlCore_SqlTable_Venue sqlvenue;

        public TrlDesk_Card_VenueSeat(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            WindowId = 52260;
            WindowPreferenceVersion = 1;
            ShowDeleteButton = true;

            sqlvenueseat = new TrlCore_SqlTable_VenueSeat(context);
            // The chart table comes from the section's join, and the venue and space tables come
            // from the chart's joins.
            sqlvenuechart = sqlvenuesection.Join_VenueChart();
            sqlvenue = sqlvenuechart.Join_Venue();
            sqlvenuespace = sqlvenuechart.Join_VenueSpace();
            sqltable = sqlvenueseat;
        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            // The owner row's id is written into VenueRowId_PossibleFutureUse, the only column
            // this card fills from its owner.
            sqlvenueseat.VenueRowId_PossibleFutureUse.Data = sqlvenuerowowner.VenueRowId.Data;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
            // Each info box reads a field of one of the joined tables; only the row label is a
            // text box.
            layout.CreateInfoBox("Venue Name", 250, sqlvenue.VenueName);
            layout.CreateInfoBox("Space Name", 250, sqlvenuespace.SpaceName);
            layout.CreateInfoBox("Chart Name", 250, sqlvenuechart.ChartName);
            layout.CreateInfoBox("Section Label", 250, sqlvenuesection.SectionLabel);
            layout.CreateTextBox("Row Label", 250, sqlvenuerow.RowLabel, true, 0, 0);
            layout.CloseColumn();
        }
       
        public override int Read(int intId)
        {
            sqlvenueseat.SelectColumn(sqlvenueseat.VenueSeatId);
            // SeatRow and SeatSection are the seat table's own columns, selected separately from
            // the joined row and section ids below.
            sqlvenueseat.SelectColumn(sqlvenueseat.SeatRow);
            sqlvenueseat.SelectColumn(sqlvenueseat.SeatSection);
            sqlvenueseat.SelectColumn(sqlvenueseat.SeatNote);
            sqlvenueseat.SelectColumn(sqlvenueseat.VenuePriceLevelId);

            // Joined-table columns are added through sqlvenueseat, so one select by seat id
            // returns the whole chain up to the venue.
            sqlvenueseat.SelectColumn(sqlvenuerow.VenueRowId);
            sqlvenueseat.SelectColumn(sqlvenuerow.RowLabel);

            sqlvenueseat.SelectColumn(sqlvenuesection.VenueSectionId);
            sqlvenueseat.SelectColumn(sqlvenuesection.SectionLabel);

            sqlvenueseat.SelectColumn(sqlvenuechart.VenueChartId);
            sqlvenueseat.SelectColumn(sqlvenuechart.ChartName);

            sqlvenueseat.SelectColumn(sqlvenuespace.VenueSpaceId);
            sqlvenueseat.SelectColumn(sqlvenuespace.SpaceName);

            sqlvenueseat.SelectColumn(sqlvenue.VenueId);
            sqlvenueseat.SelectColumn(sqlvenue.VenueName);
            sqlvenueseat.CreateDataTable();

            // Id 0 is a new seat: the table stays empty and the method returns 0.
            if (intId == 0)
                return 0;

            SqlGroupOpen();

            ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlvenueseat, sqlvenueseat.SelectID_New(sqlparm));

            SqlGroupClose();

            sqlvenueseat.RecordID = sqlvenueseat.VenueSeatId.Data;

            int intResult = 0;
            // Example: Read(300) with no seat 300 shows "Venue seat 300 not found." and returns 1.
            if (sqlvenueseat.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Venue seat " + intId.ToString() + " not found.");
                intResult = 1;
            }

            return intResult;
        }

        public override void VerifyParameters()
        {

        }
    }
}
