/*
 * Shows venue seating charts in an MDI list window, each row with the auditorium and venue it
 * belongs to. Each constructor creates the chart table, joins the venue and venue-space tables,
 * and stores it as the base `sqltable`. Both constructors set the same options: no New button, no
 * load at startup, all summaries shown, and export taken from the global setting. Only the chart
 * ID and chart name are link columns, while the joined auditorium and venue fields are plain
 * text-box columns. `SetSqlSelect` selects the include flag and then the six displayed fields in
 * heading order.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_VenueChart : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the object also held in `sqltable`, so its joined `sqlvenuespace` and
        /// `sqlvenue` fields can be reached directly.
        /// </summary>
        private TrlCore_SqlTable_VenueChart sqlvenuechart { get; set; }

        // ====================================================================
        #region CONSTRUCTORS
        // ====================================================================

        public TrlDesk_List_VenueChart(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            // Hides the New button, and this class has no `ActionOpenNew` override either.
            ShowNewButton = false;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            sqlvenuechart = new TrlCore_SqlTable_VenueChart(context);
            // Both joins are done here, so the `sqlvenue` and `sqlvenuespace` fields used in
            // `SetHeading` and `SetSqlSelect` belong to joined tables.
            sqlvenuechart.Join_Venue();
            sqlvenuechart.Join_VenueSpace();
            sqltable = sqlvenuechart;

            TreeNodeImage = ExtDesk_Icon.home_green16;
            LaunchTitle           = "Venue Seating Chart List";
            LaunchProgressMessage = "Preparing venue seating chart list...";
        }

        /// <summary>
        /// Same setup as the constructor above but without a creator form, so the two must stay the
        /// same, including the joins.
        /// </summary>
        public TrlDesk_List_VenueChart(TrlCore_Context context)
            : base(context)
        {
            ShowNewButton = false;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            sqlvenuechart = new TrlCore_SqlTable_VenueChart(context);
            sqlvenuechart.Join_Venue();
            sqlvenuechart.Join_VenueSpace();
            sqltable = sqlvenuechart;

            TreeNodeImage = ExtDesk_Icon.home_green16;
            LaunchTitle           = "Venue Seating Chart List";
            LaunchProgressMessage = "Preparing venue seating chart list...";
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
            // The sender must be an `ExtDesk_Form`, and it is passed to the constructor as the
            // creator form.
            ExtDesk_Panel_List list = new TrlDesk_List_VenueChart(Context, (ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Venue Seating Charts");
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
            // The include column pairs with the `Include` field, which `SetSqlSelect` selects
            // first.
            CreateIncludeColumn();

            CreateLinkColumn(sqlvenuechart.VenueChartId, "Venue Chart ID", 50);
            CreateLinkColumn(sqlvenuechart.ChartName, "Seating Chart Name", 275);

            // Fields from the joined tables use text-box columns, so only the chart ID and chart
            // name are links.
            CreateTextBoxColumn(sqlvenuechart.sqlvenuespace.VenueSpaceId, "Venue Audit- orium ID", 50);
            CreateTextBoxColumn(sqlvenuechart.sqlvenuespace.SpaceName, "Auditorium Name", 275);

            CreateTextBoxColumn(sqlvenuechart.sqlvenue.VenueId, "Venue ID", 50);
            CreateTextBoxColumn(sqlvenuechart.sqlvenue.VenueName, "Venue Name", 275);
        }

        public override void SetSqlSelect()
        {
            // Selection follows the heading order: include flag, then the chart, auditorium and
            // venue fields.
            sqlvenuechart.SelectColumn(sqlvenuechart.Include);
            sqlvenuechart.SelectColumn(sqlvenuechart.VenueChartId);
            sqlvenuechart.SelectColumn(sqlvenuechart.ChartName);

            sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenuespace.VenueSpaceId);
            sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenuespace.SpaceName);

            sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenue.VenueId);
            sqlvenuechart.SelectColumn(sqlvenuechart.sqlvenue.VenueName);
        }

        #endregion METHODS
    }
}
