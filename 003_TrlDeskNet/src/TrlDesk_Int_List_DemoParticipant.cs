/*
 * Builds a list panel of demo participant rows on top of TrlDesk_Panel_List, following the same
 * pattern as the demo list. The constructor creates the participant table object, joins its search
 * tables, links a search panel to it and hands it to the base class as sqltable. SetHeading and
 * SetSqlSelect then read fields from three sources through that object: the participant's own
 * voter, the parent demo with its appointment and voter, and two joined email-message tables.
 * Launch opens the panel as an MDI form from the sending form's context.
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
    public class TrlDesk_Int_List_DemoParticipant: TrlDesk_Panel_List
    {
        /// <summary>
        /// Shared table object; the constructor also stores it in the base class's sqltable, so the
        /// base panel queries this same instance.
        /// </summary>
        public TrlCore_SqlTable_DemoParticipant sqldemoparticipant { get; set; }
        private TrlDesk_Search_DemoParticipant Searchdemoparticipant;

//DesignCode :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

        public TrlDesk_Int_List_DemoParticipant(TrlCore_Context context)
            : base(context)
        {
            sqldemoparticipant = new TrlCore_SqlTable_DemoParticipant(context);
            // Joined before GetSearch below, so the search panel is built over the joined tables.
            sqldemoparticipant.JoinSearchTables();
            sqldemoparticipant.DebugOpt = false;

            // Unlike the demo list, no mode turns the New button back on here.
            ShowNewButton = false;
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = true;
            ShowSummary_All = true;
            AllowEdit = true;
            // The search panel is cast to the participant search type and assigned back to the
            // table's search property.
            Searchdemoparticipant = (TrlDesk_Search_DemoParticipant)sqldemoparticipant.GetSearch();
            sqldemoparticipant.search = Searchdemoparticipant;
            this.sqltable = sqldemoparticipant;
            TreeNodeImage = ExtDesk_Icon.events16;
        }

        /// <summary>
        /// Fits the EventHandler signature; the sender must be an ExtDesk_Form, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            ExtDesk_Form formcreator = (ExtDesk_Form)sender;
            TrlCore_Context context = (TrlCore_Context)formcreator.GetContext();
            TrlDesk_Int_List_DemoParticipant form = new TrlDesk_Int_List_DemoParticipant(context);
            form.formCreator = formcreator;
            form.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Demo Participant List";
        }

//OverrideCode :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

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


        /// <summary>
        /// Column order is display order; DeleteAllColumns runs first, so only the columns created
        /// below make up the grid.
        /// </summary>
        public override void SetHeading()
        {
            // The owning form is handed to the table before any column is created.
            sqldemoparticipant.formOwner = formContainer;
            DeleteAllColumns();
            CreateIncludeColumn();
            // Demo ID is a plain text column here, not a link as in the demo list.
            CreateTextBoxColumn(sqldemoparticipant.DemoId, "Demo ID", 40);
            CreateTextBoxColumn_DateTime_HHMM(sqldemoparticipant.sqldemo.StartTime, "Date/Time");
            // The product is shown by passing the raw ProductId integer through the demo table's
            // TranslateProductId delegate, not through a joined description column.
            CreateTextBoxColumn_TranslateInteger(sqldemoparticipant.sqldemo.ProductId, "Product", 120, 
                new ExtCore_Delegate_TranslateInteger(sqldemoparticipant.sqldemo.TranslateProductId));
            CreateTextBoxColumn(sqldemoparticipant.sqldemo.sqlappointment.sqlvoter.FirstName, "Demon- strator", 60);
            // Status is translated the same way, from the integer Status field through
            // TranslateStatus.
            CreateTextBoxColumn_TranslateInteger(sqldemoparticipant.sqldemo.Status, "Status", 80, 
                new ExtCore_Delegate_TranslateInteger(sqldemoparticipant.sqldemo.TranslateStatus));
            // Two voters appear: first the demo's voter, under Voter ID and Organization, then the
            // participant's voter; both ID columns carry the heading Voter ID.
            CreateLinkColumn(sqldemoparticipant.sqldemo.sqlvoter.ContactId, "Voter ID", 5);
            // The column headed Organization displays the FirstName field of the demo's voter.
            CreateLinkColumn(sqldemoparticipant.sqldemo.sqlvoter.FirstName, "Organization", 180);
            CreateLinkColumn(sqldemoparticipant.sqlvoter.ContactId, "Voter ID", 5);
            CreateLinkColumn(sqldemoparticipant.sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqldemoparticipant.sqlvoter.FirstName, "First Name", 80);
            // Called after the participant's name columns, so contact and email columns follow it.
            FreezeColumn();
            CreateTextBoxColumn(sqldemoparticipant.sqlvoter.EmailAddress, "E-mail Address", 180);
            CreateTextBoxColumn_Phone(sqldemoparticipant.sqlvoter.PhoneBus, "Work Phone", 85);
            CreateTextBoxColumn_Phone(sqldemoparticipant.sqlvoter.PhoneCell, "Cell Phone", 85);
            CreateTextBoxColumn_Phone(sqldemoparticipant.sqlvoter.PhoneHome, "Home Phone", 85);
            // Confirmation and day-of-demo messages come from two separate email-message table
            // objects, each giving a created date and an opened date.
            CreateTextBoxColumn_Date(sqldemoparticipant.sqlemailmessageConfirmation.DateCreated, "Email Confirmation Message Created");
            CreateTextBoxColumn_Date(sqldemoparticipant.sqlemailmessageConfirmation.DateOpened, "Email Confirmation Message Opened");
            CreateTextBoxColumn_Date(sqldemoparticipant.sqlemailmessageDayOfDemo.DateCreated,"Day-of-Demo Email Message Created");
            CreateTextBoxColumn_Date(sqldemoparticipant.sqlemailmessageDayOfDemo.DateOpened,"Day-of-Demo Email Message Opened");
        }

        /// <summary>
        /// No SetSqlOrder override exists in this class, so row order is left to the base panel.
        /// </summary>
        public override void SetSqlSelect()
        {
            // Selects every field SetHeading displays, plus the demo's own DemoId and the
            // appointment ID, which no column shows.
            SelectClear();
            SelectColumn(sqldemoparticipant.Include);
            SelectColumn(sqldemoparticipant.DemoId);
            SelectColumn(sqldemoparticipant.sqldemo.DemoId);
            SelectColumn(sqldemoparticipant.sqldemo.ProductId);
            SelectColumn(sqldemoparticipant.sqldemo.StartTime);
            SelectColumn(sqldemoparticipant.sqldemo.Status);
            SelectColumn(sqldemoparticipant.sqldemo.sqlappointment.AppointmentId);
            SelectColumn(sqldemoparticipant.sqldemo.sqlappointment.sqlvoter.FirstName);
            SelectColumn(sqldemoparticipant.sqldemo.sqlvoter.ContactId);
            SelectColumn(sqldemoparticipant.sqldemo.sqlvoter.FirstName);
            SelectColumn(sqldemoparticipant.sqlvoter.ContactId);
            SelectColumn(sqldemoparticipant.sqlvoter.LastName);
            SelectColumn(sqldemoparticipant.sqlvoter.FirstName);
            SelectColumn(sqldemoparticipant.sqlvoter.EmailAddress);
            SelectColumn(sqldemoparticipant.sqlvoter.PhoneBus);
            SelectColumn(sqldemoparticipant.sqlvoter.PhoneCell);
            SelectColumn(sqldemoparticipant.sqlvoter.PhoneHome);
            SelectColumn(sqldemoparticipant.sqlemailmessageConfirmation.DateCreated);
            SelectColumn(sqldemoparticipant.sqlemailmessageConfirmation.DateOpened);
            SelectColumn(sqldemoparticipant.sqlemailmessageDayOfDemo.DateCreated);
            SelectColumn(sqldemoparticipant.sqlemailmessageDayOfDemo.DateOpened);
        }
        
// End CODE :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    }
}
