/*
 * Edits a venue and its spaces on a card panel. Read selects the venue columns and creates the
 * space grid, whose table becomes sqlvenuespace; a grouped read then fills both for an existing
 * id. PrepareControls binds the name box and places that grid on a Spaces tab, so Read must run
 * first. Delete checks for events that use the venue, and Delete_Before removes child rows before
 * the base delete.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Venue : TrlDesk_Panel_Card
	{
        public ExtDesk_TabPage TabpageSpace;

		public ExtDesk_TextBox ctlVenueName;
        public TrlDesk_DataGridUnit_VenueSpace Datagridunitvenuespace;
        public TrlCore_SqlTable_Venue sqlvenue;
		public TrlCore_SqlTable_VenueSpace sqlvenuespace;

        //------------------------------------------------------------------------
        // Initialization
        //------------------------------------------------------------------------

        public TrlDesk_Card_Venue(TrlCore_Context context,object objCreator) : base(context,objCreator)
        {
            sqlvenue = new TrlCore_SqlTable_Venue(context);
            sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            WindowId = 52253;
            WindowPreferenceVersion = 1;
            // Turns on the delete button; ActionDelete below puts the event check in front of the
            // base delete.
            ShowDeleteButton = true;
            IncludeTabControl = true;
            sqltable = sqlvenue;
            TreeNodeImage = ExtDesk_Icon.events16;
        }

        //------------------------------------------------------------------------
        // ActionDelete
        //------------------------------------------------------------------------

        public override void ActionDelete()
		{
			TrlCore_SqlTable_Event sqlevent = new TrlCore_SqlTable_Event(context);
			sqlevent.AltWhere(sqlevent.VenueId,"=",sqlvenue.VenueId.Data);
			// Counts events with this VenueId on a separate connection (null). Any count above
			// zero stops the delete, and the message shows that number.
			int intCount = sqlevent.GetCount(null);
			if (intCount != 0) 
			{
				ExtDesk_MessageBox.DisplayError(this,string.Format("Unable to delete venue \"{0}\" -- it is currently in use by {1} events.",sqlvenue.GetDescription(),intCount));
			}
			else base.ActionDelete();
		}

        //------------------------------------------------------------------------
        // CreatePage_Space
        //------------------------------------------------------------------------

        public void CreatePage_Space()
        {
            TabpageSpace = CreateTabPage("Spaces");
            // Datagridunitvenuespace is created in Read. If Read has not run it is null, and
            // setting its Width fails.
            TabpageSpace.Controls.Add(Datagridunitvenuespace);
            // Subtracting 10 and offsetting by 5 leaves a 5-pixel margin on each side. Anchoring
            // keeps that margin when the tab resizes.
            Datagridunitvenuespace.Width = TabpageSpace.Width - 10;
            Datagridunitvenuespace.Height = TabpageSpace.Height - 10;
            Datagridunitvenuespace.Top = 5;
            Datagridunitvenuespace.Left = 5;
            Datagridunitvenuespace.AnchorAllSides();
        }

		//------------------------------------------------------------------------
		// Delete_Before
		//------------------------------------------------------------------------

		public override void Delete_Before(ExtCore_SqlConn sqlconn)
		{
			// Child rows are deleted on the same connection before the venue row itself is
			// removed.
			sqlvenue.DeleteChildren(sqlconn);
		}

        //------------------------------------------------------------------------
        // PrepareAfterLaunch
        //------------------------------------------------------------------------

        public override void PrepareAfterLaunch()
		{
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvenuespace);
		}

        //------------------------------------------------------------------------
        // PrepareControls
        //------------------------------------------------------------------------

        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
        {
			// The window title is the venue name for an existing record, or a fixed caption for a
			// new one.
			if (CreateNewFlag) Text = "Create New Venue"; else Text = sqlvenue.VenueName.Text;
			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			layout.OpenColumn();
			ctlVenueName = layout.CreateTextBox("Venue Name", 250, sqlvenue.VenueName, true);
			layout.CloseColumn();
			CreatePage_Space();
		}

        //------------------------------------------------------------------------
        // Read
        //------------------------------------------------------------------------

        public override int Read(int intId)
		{
			ExtCore_SqlParm sqlparm;
			int intResult;

			sqlvenue.SelectColumn(sqlvenue.VenueId);
			sqlvenue.SelectColumn(sqlvenue.VenueName);
			sqlvenue.CreateDataTable();

			//-------------------------------
			// Create and prepare child data
			//-------------------------------

			Datagridunitvenuespace = new TrlDesk_DataGridUnit_VenueSpace(context);
			Datagridunitvenuespace.sqlvenueowner = sqlvenue;
			Datagridunitvenuespace.Cardvenue = this;
			Datagridunitvenuespace.LocationId = 52266;
			Datagridunitvenuespace.Prepare();
			// Takes the grid's own table, so the grouped read below fills the rows the grid shows.
			sqlvenuespace = Datagridunitvenuespace.sqlvenuespace;

			//---------------------
			// Create and fill data
			//---------------------

			if (intId == 0)
			{
				return 0;
			}
			SqlGroupOpen();
			sqlparm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlvenue,sqlvenue.SelectID_New(sqlparm));
			SqlGroupRead(sqlvenuespace,sqlvenuespace.SelectRowsForVenue(sqlparm));
			SqlGroupClose();
			// Keeps the loaded id; a missing row shows a message and returns 1, and a found row
			// returns 0.
			sqlvenue.RecordID = sqlvenue.VenueId.Data;
			intResult = 0;
			if (sqlvenue.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Venue " + intId.ToString() + " not found.");
				intResult = 1;
			}
			return intResult;
		}

        //------------------------------------------------------------------------
        // SpecifyInitialFocus
        //------------------------------------------------------------------------

        public override void SpecifyInitialFocus()
		{
			// The venue name box is given focus when the card opens.
			Control_Select = ctlVenueName;
		}

        //------------------------------------------------------------------------
        // VerifyParameters
        //------------------------------------------------------------------------

        public override void VerifyParameters()
        {
        }
    }
}
