/*
 * Builds a list panel of demo rows on top of TrlDesk_Panel_List. The constructor creates the demo
 * table object, joins its search tables, links a search panel to it and hands it to the base class
 * as sqltable. The overrides then build the grid columns, the selected fields and the sort order,
 * all from that one shared table object. Launch is an event-handler entry point that builds the
 * panel from the sending form's context and opens it as an MDI form.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
// CONTROL ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    /// <summary>
    /// Control for displaying a list of table rows in a data grid.
    /// </summary>
	public class TrlDesk_Int_List_Demo: TrlDesk_Panel_List
	{
        /// <summary>
        /// Table object read by every override below; the constructor also stores it in the base
        /// class's sqltable, so both names refer to the same instance.
        /// </summary>
        public TrlCore_SqlTable_Demo sqldemo { get; set; }
        private TrlDesk_Search_Demo Searchdemo;

//DesignCode :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

        public TrlDesk_Int_List_Demo(TrlCore_Context context)
            : base(context)
        {
            // Search tables are joined before GetSearch is called below, so the search panel is
            // built over the joined table.
            sqldemo = new TrlCore_SqlTable_Demo(context);
            sqldemo.JoinSearchTables();
            sqldemo.sqlvoter.LinksEnabled = true;
            sqldemo.DebugOpt = false;

            ShowNewButton = false;
            // The New button is hidden by default and only shown when the application runs in
            // internal marketing mode.
            if (context.global.IsInternalMarketingMode) ShowNewButton = true;
            // Export follows the global setting; the other flags load the grid as soon as the
            // panel opens, show all summaries and permit editing.
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = true;
            ShowSummary_All = true;
            AllowEdit = true;
            // The search panel is taken from the table and then assigned back to its search
            // property, so the table and the panel refer to each other.
            Searchdemo = (TrlDesk_Search_Demo)sqldemo.GetSearch();
            sqldemo.search = Searchdemo;
            this.sqltable = sqldemo;
            TreeNodeImage = ExtDesk_Icon.events16;
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be wired to a menu or click event; sender
        /// must be an ExtDesk_Form or the cast throws InvalidCastException.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            ExtDesk_Form formcreator = (ExtDesk_Form)sender;
            TrlCore_Context context = (TrlCore_Context)formcreator.GetContext();
            TrlDesk_Int_List_Demo form = new TrlDesk_Int_List_Demo(context);
            form.formCreator = formcreator;
            form.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Demo List";
        }

//OverrideCode :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::


        public override void ActionOpenNew()
        {

        }

        public void PrepareContextMenu(ExtDesk_ContextMenuStrip contextmenustrip, DataGridViewCell datagridviewcell)
        {

        }

        public override void PrepareGrid()
        {

        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {

        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {

        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {

        }

        public override void SetHeading()
        {
            // The owning form is handed to the table before any columns are built.
            sqldemo.formOwner = formContainer;
            DeleteAllColumns();
            CreateIncludeColumn();
            // The four link columns identify the demo and its voter, and FreezeColumn is called
            // after them, ahead of the text columns.
            CreateLinkColumn(sqldemo.DemoId, "Demo ID", 40);
            CreateLinkColumn(sqldemo.sqlvoter.ContactId, "Voter ID", 5);
            CreateLinkColumn(sqldemo.sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqldemo.sqlvoter.FirstName, "First Name", 240);
            FreezeColumn();
            CreateTextBoxColumn_DateTime_HHMM(sqldemo.StartTime, "Date/Time");
            CreateTextBoxColumn(sqldemo.sqldemoproduct.Description, "Product", 120);
            // The demonstrator name comes from the voter joined through the appointment, not from
            // sqldemo.sqlvoter used by the link columns above.
            CreateTextBoxColumn(sqldemo.sqlappointment.sqlvoter.FirstName, "Demon- strator", 60);
            CreateTextBoxColumn(sqldemo.sqldemostatus.DemoStatus, "Status", 80);
            CreateTextBoxColumn_Format0(sqldemo.ParticipantCount, "Partic- ipant Count", 60);
            // Called directly after the participant count column and before the completed-demos
            // column.
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqldemo.sqlvoter.RecordCount_CompletedDemo, "Completed Demos", 60);
            CreateCheckBoxColumn(sqldemo.ExcludeFromMetrics, "Metrics Exclude", 60);
            CreateTextBoxColumn_Date(sqldemo.sqlvoter.sqlorg.DateLicenseStart, "License Start Date");
        }

        public override void SetSqlOrder()
        {
            sqldemo.SetOrder(sqldemo.StartTime);
        }
        
        public override void SetSqlSelect()
        {
            // Selects every field SetHeading displays, plus the include flag and the appointment
            // ID, which no column shows.
            SelectClear();
            // sqltable is the same object as sqldemo after the constructor, so this is the demo
            // table's include flag.
            SelectColumn(sqltable.Include);
            SelectColumn(sqldemo.DemoId);
            SelectColumn(sqldemo.StartTime);
            SelectColumn(sqldemo.ParticipantCount);
            SelectColumn(sqldemo.ExcludeFromMetrics);
            SelectColumn(sqldemo.sqlappointment.AppointmentId);
            SelectColumn(sqldemo.sqlappointment.sqlvoter.FirstName);
            SelectColumn(sqldemo.sqldemoproduct.Description);
            SelectColumn(sqldemo.sqldemostatus.DemoStatus);
            SelectColumn(sqldemo.sqlvoter.ContactId);
            SelectColumn(sqldemo.sqlvoter.LastName);
            SelectColumn(sqldemo.sqlvoter.FirstName);
            SelectColumn(sqldemo.sqlvoter.RecordCount_CompletedDemo);
            SelectColumn(sqldemo.sqlvoter.sqlorg.DateLicenseStart);
        }

// End CODE :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    }
}
