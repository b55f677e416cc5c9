/*
 * Shows venue spaces in an MDI list window, with each space's venue ID and name. Each constructor
 * creates the space table, joins the venue table and stores it as the base `sqltable`. Both
 * constructors hide the New button, skip loading at startup, show all summaries and take export
 * from the global setting. The space ID and space name are link columns, while the venue fields
 * from the join are text-box columns. `SetSqlSelect` selects the include flag and then the four
 * displayed fields, in the same order as `SetHeading`.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_VenueSpace : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the object also held in `sqltable`, giving direct access to the
        /// joined `sqlvenue` fields.
        /// </summary>
        private TrlCore_SqlTable_VenueSpace sqlvenuespace { get; set; }

        // ====================================================================
        #region CONSTRUCTORS
        // ====================================================================

        public TrlDesk_List_VenueSpace(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            // The New button is hidden, and this class has no `ActionOpenNew` override.
            ShowNewButton = false;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            // The `sqlvenue` fields used by `SetHeading` and `SetSqlSelect` belong to this joined
            // table.
            sqlvenuespace.Join_Venue();
            sqltable = sqlvenuespace;

            TreeNodeImage = ExtDesk_Icon.home_green16;
            LaunchTitle           = "Venue Space List";
            LaunchProgressMessage = "Preparing venue space list...";
        }

        /// <summary>
        /// Same setup as the constructor above but without a creator form, so changes must be made
        /// to both.
        /// </summary>
        public TrlDesk_List_VenueSpace(TrlCore_Context context)
            : base(context)
        {
            ShowNewButton = false;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            sqlvenuespace.Join_Venue();
            sqltable = sqlvenuespace;

            TreeNodeImage = ExtDesk_Icon.home_green16;
            LaunchTitle           = "Venue Space List";
            LaunchProgressMessage = "Preparing venue space list...";
        }

        #endregion CONSTRUCTORS

        // ====================================================================
        #region EVENT HANDLERS
        // ====================================================================

        public override void ActionRefresh()
        {
            // Refresh uses the base class's standard refresh with no changes.
            StandardRefresh();
        }

        #endregion EVENT HANDLERS

        // ====================================================================
        #region METHODS
        // ====================================================================

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context Context = (TrlCore_Context)sender.GetContext();
            // The sender must be an `ExtDesk_Form`, or this cast throws before the window opens.
            ExtDesk_Panel_List list = new TrlDesk_List_VenueSpace(Context, (ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Venue Spaces");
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
            // The include column pairs with `sqlvenuespace.Include`, which `SetSqlSelect` selects
            // first.
            CreateIncludeColumn();

            CreateLinkColumn(sqlvenuespace.VenueSpaceId, "Venue Audit- orium ID", 50);
            CreateLinkColumn(sqlvenuespace.SpaceName, "Space Name", 275);

            // Venue fields from the join are text-box columns, not link columns.
            CreateTextBoxColumn(sqlvenuespace.sqlvenue.VenueId, "Venue ID", 50);
            CreateTextBoxColumn(sqlvenuespace.sqlvenue.VenueName, "Venue Name", 275);
        }

        public override void SetSqlSelect()
        {
            // Selection follows the heading order: include flag, then space ID and name, then
            // venue ID and name.
            sqlvenuespace.SelectColumn(sqlvenuespace.Include);
            sqlvenuespace.SelectColumn(sqlvenuespace.VenueSpaceId);
            sqlvenuespace.SelectColumn(sqlvenuespace.SpaceName);

            sqlvenuespace.SelectColumn(sqlvenuespace.sqlvenue.VenueId);
            sqlvenuespace.SelectColumn(sqlvenuespace.sqlvenue.VenueName);
        }

        #endregion METHODS
    }
}
