/*
 * Shows venues in an MDI list window, one row per venue with an include checkbox, its ID and its
 * name. The two constructors do the same setup, and only one of them passes a creator form to the
 * base. The grid is not filled when the window opens, and the export permission comes from the
 * global setting. New opens an empty venue card as its own MDI window, and Refresh uses the
 * standard refresh. The Edit and File menu overrides are empty, and `SetSqlSelect` selects the
 * include flag, the ID and the name, in the same order as the heading columns.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_Venue : TrlDesk_Panel_List
    {
        /// <summary>
        /// Hides the base `context` with one typed as `TrlCore_Context`, returning the same object,
        /// so callers such as the card constructor get the application-specific type.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }
        private TrlCore_SqlTable_Venue sqlvenue { get; set; }

        // ====================================================================
        #region CONSTRUCTORS
        // ====================================================================

        public TrlDesk_List_Venue(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            // The grid stays empty at launch and is filled through a refresh.
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            // The export setting is read from the global setting when the list is built.
            AllowExport = context.global.AllowExport;

            sqlvenue = new TrlCore_SqlTable_Venue(context);
            // The base list queries through `sqltable`, which is the same venue table instance.
            sqltable = sqlvenue;

            TreeNodeImage = ExtDesk_Icon.events16;
            LaunchTitle           = "Venue List";
            LaunchProgressMessage = "Preparing venue list...";
        }

        /// <summary>
        /// This constructor repeats the setup of the one above without a creator form, so the two
        /// must be changed together.
        /// </summary>
        public TrlDesk_List_Venue(TrlCore_Context context)
            : base(context)
        {
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            sqlvenue = new TrlCore_SqlTable_Venue(context);
            sqltable = sqlvenue;

            TreeNodeImage = ExtDesk_Icon.events16;
            LaunchTitle           = "Venue List";
            LaunchProgressMessage = "Preparing venue list...";
        }

        #endregion CONSTRUCTORS

        // ====================================================================
        #region EVENT HANDLERS
        // ====================================================================

        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card Card = new TrlDesk_Card_Venue(context, this);
            Card.RecordID = 0;
            // The card opens as a separate MDI window, so this list is not blocked while the card
            // is open.
            Card.LaunchAsMDIForm();
        }

        public override void ActionRefresh()
        {
            StandardRefresh();
        }

        #endregion EVENT HANDLERS

        // ====================================================================
        #region METHODS
        // ====================================================================

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context Context = (TrlCore_Context)sender.GetContext();
            // The sender is passed as the creator form through the constructor and must be an
            // `ExtDesk_Form`.
            ExtDesk_Panel_List list = new TrlDesk_List_Venue(Context, (ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Venues");
        }

        /// <summary>
        /// Empty override: no entries are added to the Edit menu here.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        /// <summary>
        /// Empty override: no entries are added to the File menu here.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            // The include column pairs with `sqlvenue.Include`, which `SetSqlSelect` selects
            // first.
            CreateIncludeColumn();

            CreateLinkColumn(sqlvenue.VenueId, "Venue ID", 50);
            CreateLinkColumn(sqlvenue.VenueName, "Venue Name", 275);
        }

        public override void SetSqlSelect()
        {
            // These calls go straight to the venue table, in the same order as the heading
            // columns.
            sqlvenue.SelectColumn(sqlvenue.Include);
            sqlvenue.SelectColumn(sqlvenue.VenueId);
            sqlvenue.SelectColumn(sqlvenue.VenueName);
        }

        #endregion METHODS
    }
}
