/*
 * Edits one price level belonging to a venue chart, using a single text box for the level's
 * description. The constructor builds the join chain from price level to chart, and from chart to
 * both space and venue. Read declares columns from all four tables on the price-level table and,
 * for a nonzero id, fetches that one row by id. When a new level is saved, Insert_Before copies
 * the chart id from sqlvenuechartowner, so that field must be set beforehand.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_VenuePriceLevel : TrlDesk_Panel_Card
    {
        public ExtDesk_TextBox ctlChartName;
        public ExtDesk_TextBox ctlDescription;
        public ExtDesk_TextBox ctlVenueName;
        public ExtDesk_TextBox ctlSpaceName;
        /// <summary>
        /// The chart a new price level belongs to; it is only read in Insert_Before, so it must be
        /// assigned before a new record is saved.
        /// </summary>
        public TrlCore_SqlTable_VenueChart sqlvenuechartowner;
        public TrlCore_SqlTable_Venue sqlvenue;
        public TrlCore_SqlTable_VenueSpace sqlvenuespace;
        public TrlCore_SqlTable_VenueChart sqlvenuechart;
        public TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel;

        public TrlDesk_Card_VenuePriceLevel(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            WindowId = 52258;
            WindowPreferenceVersion = 1;
            ShowDeleteButton = true;

            sqlvenuepricelevel = new TrlCore_SqlTable_VenuePriceLevel(context);
            // Each Join call returns the joined table, and those returned tables are what Read
            // uses to add chart, space and venue columns.
            sqlvenuechart = sqlvenuepricelevel.Join_VenueChart();
            sqlvenuespace = sqlvenuechart.Join_VenueSpace();
            sqlvenue = sqlvenuechart.Join_Venue();
            sqltable = sqlvenuepricelevel;
        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            // Runs before the insert and links the new row to its owning chart by copying that
            // chart's VenueChartId.
            sqlvenuepricelevel.VenueChartId.Data = sqlvenuechartowner.VenueChartId.Data;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
            // Only the description is editable here; the joined chart, space and venue columns are
            // read but not bound to any control.
            layout.CreateTextBox("Price Level", 250, sqlvenuepricelevel.Description, true, 0, 0);
            layout.CloseColumn();
        }
       
        public override int Read(int intId)
        {
            sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenuePriceLevelId);
            sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.Description);
            sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenueChartId);
            // Columns from the joined tables are selected through sqlvenuepricelevel, so one
            // select returns the level together with its chart, space and venue data.
            sqlvenuepricelevel.SelectColumn(sqlvenuechart.VenueChartId);
            sqlvenuepricelevel.SelectColumn(sqlvenuechart.ChartName);
            sqlvenuepricelevel.SelectColumn(sqlvenuespace.VenueSpaceId);
            sqlvenuepricelevel.SelectColumn(sqlvenuespace.SpaceName);
            sqlvenuepricelevel.SelectColumn(sqlvenue.VenueId);
            sqlvenuepricelevel.SelectColumn(sqlvenue.VenueName);
            sqlvenuepricelevel.CreateDataTable();

            // Id 0 is a new record: the table stays empty and the method reports success with 0.
            if (intId == 0)
                return 0;

            SqlGroupOpen();

            ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlvenuepricelevel, sqlvenuepricelevel.SelectID_New(sqlparm));

            SqlGroupClose();

            sqlvenuepricelevel.RecordID = sqlvenuepricelevel.VenuePriceLevelId.Data;

            int intResult = 0;
            // Example: Read(7) with no level 7 shows "Venue price level 7 not found." and returns
            // 1.
            if (sqlvenuepricelevel.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Venue price level " + intId.ToString() + " not found.");
                intResult = 1;
            }

            return intResult;
        }

        public override void VerifyParameters()
        {

        }
    }
}
