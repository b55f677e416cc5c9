/*
 * Shows one city record in a card window: the city name read-only, two check boxes for its
 * election-analysis and poll-watching flags, and a "Wards" tab holding a grid of that city's
 * wards. Read has to run before PrepareControls, because Read creates the ward grid that
 * CreatePage_Wards uses. For a nonzero id, Read also loads the city and its wards in one grouped
 * SQL batch keyed by a single integer parameter. PrepareControls then uses the loaded city values
 * for the title, the bound controls and the ward grid's id, name and caption.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_City : TrlDesk_Panel_Card
    {
        public ExtDesk_TabPage TabpageWards { get; set; }
        public ExtDesk_CheckBox ctlElectionAnalysisEnabled { get; set; }
        public ExtDesk_CheckBox ctlPollWatchEnabled { get; set; }

        /// <summary>
        /// Created in Read, not in the constructor; CreatePage_Wards dereferences it, so it is null
        /// until Read has run.
        /// </summary>
        public TrlDesk_DataGridUnit_Ward WardsGrid { get; set; }

        public TrlCore_SqlTable_City sqlcity { get; set; }

        /// <summary>
        /// Taken from the grid in Read rather than built here, so ward rows read in the grouped
        /// batch go into the table the grid displays.
        /// </summary>
        public TrlCore_SqlTable_Ward sqlward { get; set; }

        // Constructor
        public TrlDesk_Card_City
        (TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            WindowId = 57631;
            WindowPreferenceVersion = 1;
            ShowDeleteButton = false;
            IncludeTabControl = true;

            sqlcity = new TrlCore_SqlTable_City(context);
            // sqltable is the base card's working table; pointing it at sqlcity makes the city the
            // card's main record.
            sqltable = sqlcity;
        }

        public void CreatePage_Wards()
        {
            TabpageWards = CreateTabPage("Wards");
            // These values come from the city row loaded by Read, so this page must be built after
            // Read.
            WardsGrid.CityId = sqlcity.CityId.Data;
            WardsGrid.City = sqlcity.City.Text;
            WardsGrid.SetCaptionText("Ward Results for " + sqlcity.City.Text);
            TabpageWards.PlaceControl(WardsGrid);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Set title
            SetWindowTitle(sqlcity.City.Text??"");

            // Set event handler
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            // create first column of controls
            layout.OpenColumn();

            ExtDesk_GroupBox groupbox = layout.OpenGroup("");

            // Create City Name info box. 
            layout.CreateInfoBox("City", 250, sqlcity.City);
            layout.NewLine();

            ctlElectionAnalysisEnabled = layout.CreateCheckBox("Enabled for election analysis", 300, sqlcity.ElectionAnalysisEnabled);
            ctlPollWatchEnabled = layout.CreateCheckBox("Enabled for poll watching", 300, sqlcity.PollWatchingEnabled);

            layout.CloseGroup();
            layout.CloseColumn();

            // The Wards tab is added only after the main column is closed.
            CreatePage_Wards();
        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
            // The base items come first; the separator and the bold city name are appended after
            // them.
            base.PrepareToolStrip_User(toolstrip);

            toolstrip.AddSeparator();

            ExtDesk_ToolStripLabel label = toolstrip.AddLabel(sqlcity.City.Text, "");
            label.SetFontBold();
        }

        public override int Read(int intId)
        {
            WardsGrid = new TrlDesk_DataGridUnit_Ward(context);
            WardsGrid.Prepare();
            sqlward = WardsGrid.sqlward;
            sqlward.SetOwner(this);

            // The columns are declared and the table is created before the id check, so a new
            // record (id 0) still gets an empty table with the right columns.
            sqlcity.SelectColumn(sqlcity.CityId);
            sqlcity.SelectColumn(sqlcity.City);
            sqlcity.SelectColumn(sqlcity.ElectionAnalysisEnabled);
            sqlcity.SelectColumn(sqlcity.PollWatchingEnabled);
            sqlcity.CreateDataTable();

            // Id 0 means there is no record to load; the method returns 0 with empty tables.
            if (intId == 0)
                return 0;

            // Parameters for Sql command
            SqlGroupOpen();

            // Parameter for City record
            ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);
            // The same sqlparm feeds both the city select and the ward select, so one integer
            // drives both reads in the batch.
            SqlGroupRead(sqlcity, sqlcity.SelectID_New(sqlparm));

            // Parameter for Ward records
            SqlGroupRead(sqlward, sqlward.SelectRowsForCity(sqlparm));

            // Execute Sql command
            SqlGroupClose();

            // Identify record for City
            sqlcity.RecordID = sqlcity.CityId.Data;

            int intResult = 0;
            // Example: Read(42) with no city 42 shows "City 42 not found." and returns 1; a found
            // city returns 0.
            if (sqlcity.dtable.Rows.Count == 0)
            {
                MessageBox.Show("City " + intId.ToString() + " not found.");
                intResult = 1;
            }

            return intResult;
        }

        public override void VerifyParameters()
        {

        }
    }
}
