/*
 * Lists demo participants with their demo, demonstrator, organization, contact details and the
 * created and opened dates of two email messages. The constructor builds the participant table and
 * its search tables. It installs a typed search object on the table and hands the table to the
 * inherited sqltable field. The static Launch creates a panel from an event sender's context and
 * opens it as an MDI form. SetHeading and SetSqlSelect both walk the same nested tables off
 * sqldemoparticipant; the grid loads at startup, ordered by demo start time.
 */
using System;
using System.Drawing;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// List panel over demo-participant rows; the File and Edit menus, the user toolstrip and
    /// PrepareGrid are all left empty.
    /// </summary>
    public class TrlDesk_Int_List_DataTeam : TrlDesk_Panel_List
    {
        /// <summary>
        /// Root table of the panel; the demo, appointment, voter and email-message tables used in
        /// the grid are reached through it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_DemoParticipant
                sqldemoparticipant { set; get; }
        /// <summary>
        /// Search object taken from the table's own GetSearch and assigned back onto the table.
        /// </summary>
        TrlDesk_Search_DemoParticipant
                Searchdemoparticipant;

        //--------------------
        public TrlDesk_Int_List_DataTeam(TrlCore.TrlCore_Context context) : base(context)
        {
            this.sqldemoparticipant = new TrlCore.TrlCore_SqlTable_DemoParticipant(context);
            // This is the only join call in the constructor; the nested tables read later
            // (sqldemo, its appointment and voter, the participant's voter, and both email-message
            // tables) are accessed off sqldemoparticipant after it.
            this.sqldemoparticipant.JoinSearchTables();
            this.sqldemoparticipant.DebugOpt = false;
            this.ShowNewButton = false; // can not be changed

            // Export permission follows the global setting on the context instead of being fixed.
            this.AllowExport = context.global.AllowExport;               // Inc 52119
            // Unlike the error list, this grid loads as soon as the panel opens.
            this.LoadDataGridAtStartup = true;
            this.ShowSummary_All = true;
            base.AllowEdit = true;

            // The cast throws InvalidCastException if GetSearch returns any other search type.
            Searchdemoparticipant = (TrlDesk_Search_DemoParticipant)
                this.sqldemoparticipant.GetSearch();
            this.sqldemoparticipant.search = Searchdemoparticipant;

            this.sqltable = this.sqldemoparticipant;
            base.TreeNodeImage = (System.Drawing.Image)ExtDesk_Icon.events16;
        }
        // ---------------------
        public static void Launch(object sender, EventArgs eventargs)
        {
            // The sender supplies the context and must also be an ExtDesk_Form, because it is cast
            // to one below and stored as the panel's creator.
            TrlCore.TrlCore_Context context =
                    (TrlCore.TrlCore_Context)sender.GetContext();

            TrlDesk_Int_List_DataTeam panel = new
                    TrlDesk_Int_List_DataTeam(context);

            panel.formCreator = (ExtDesk_Form)sender;
            // Opens the new panel as an MDI child form.
            panel.LaunchAsMDIForm(true, null);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Demo Participant List";
        }
        // ---------------------
        public override void PrepareGrid()
        {
        }
        // ---------------------
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        // ---------------------
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        // ---------------------
        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }
        public override void SetHeading()
        {
            // The table's owner form is set to the panel's container before any columns are built.
            this.sqldemoparticipant.formOwner = this.formContainer;

            this.DeleteAllColumns();

            // The include column is backed by the Include field selected first in SetSqlSelect.
            this.CreateIncludeColumn();
            this.CreateTextBoxColumn(this.sqldemoparticipant.DemoId, "Demo ID", 40);
            this.CreateTextBoxColumn_DateTime_HHMM
                    (this.sqldemoparticipant.sqldemo.StartTime, "Date/Time");
            // Product and Status hold integers and are shown through the demo table's translate
            // methods instead of as raw numbers.
            this.CreateTextBoxColumn_TranslateInteger
                        (this.sqldemoparticipant.sqldemo.ProductId, "Product", 120,
                        sqldemoparticipant.sqldemo.TranslateProductId);
            this.CreateTextBoxColumn
                    (this.sqldemoparticipant.sqldemo.sqlappointment.
                    sqlvoter.FirstName, "Demon- strator", 60);
            this.CreateTextBoxColumn_TranslateInteger
                        (this.sqldemoparticipant.sqldemo.Status, "Status", 80,
                        sqldemoparticipant.sqldemo.TranslateStatus);

            // The demo's voter gives the Organization column, and the participant's own voter
            // gives the name and contact columns. Both have a 5-wide "Voter ID" link.
            this.CreateLinkColumn
                     (this.sqldemoparticipant.sqldemo.sqlvoter.ContactId, "Voter ID", 5);
            this.CreateLinkColumn
                     (this.sqldemoparticipant.sqldemo.sqlvoter.FirstName,
                     "Organization", 180);

            this.CreateLinkColumn
                    (this.sqldemoparticipant.sqlvoter.ContactId, "Voter ID", 5);
            this.CreateLinkColumn
                    (this.sqldemoparticipant.sqlvoter.LastName, "Last Name", 80);
            this.CreateLinkColumn
                    (this.sqldemoparticipant.sqlvoter.FirstName, "First Name", 80);
            // Called after First Name, so the freeze follows the identifying columns.
            this.FreezeColumn();
            this.CreateTextBoxColumn
                    (this.sqldemoparticipant.sqlvoter.EmailAddress, "E-mail Address", 180);
            this.CreateTextBoxColumn_Phone
                     (this.sqldemoparticipant.sqlvoter.PhoneBus,
                     "Work Phone", 85);
            this.CreateTextBoxColumn_Phone
                    (this.sqldemoparticipant.sqlvoter.PhoneCell,
                    "Cell Phone", 85);
            this.CreateTextBoxColumn_Phone
                     (this.sqldemoparticipant.sqlvoter.PhoneHome,
                     "Home Phone", 85);

            // Two email-message tables are joined separately, one for the confirmation and one for
            // the day-of-demo message, each showing created and opened dates.
            this.CreateTextBoxColumn_Date
                    (this.sqldemoparticipant.sqlemailmessageConfirmation.
                    DateCreated, "Confirmation Message Created");
            this.CreateTextBoxColumn_Date
                    (this.sqldemoparticipant.sqlemailmessageConfirmation.
                    DateOpened, "Confirmation Message Opened");
            this.CreateTextBoxColumn_Date
                    (this.sqldemoparticipant.sqlemailmessageDayOfDemo.
                    DateCreated, "Day-of-Demo Message Created");
            this.CreateTextBoxColumn_Date
                    (this.sqldemoparticipant.sqlemailmessageDayOfDemo.
                    DateOpened, "Day-of-Demo Message Opened");

        }
        // ---------------------
        public override void SetSqlOrder()
        {
            // Rows are ordered by the demo's start time, not by any participant field.
            this.sqldemoparticipant.SetOrder
                (this.sqldemoparticipant.sqldemo.StartTime);
        }
        // ---------------------
        public override void SetSqlSelect()
        {
            // Besides every column shown in SetHeading, this also selects the demo's DemoId and
            // the appointment's AppointmentId, which no grid column displays.
            this.SelectClear();
            this.SelectColumn
                    (this.sqldemoparticipant.Include);
            this.SelectColumn
                    (this.sqldemoparticipant.DemoId);

            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.DemoId);
            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.ProductId);
            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.StartTime);
            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.Status);
            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.
                    sqlappointment.AppointmentId);
            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.
                    sqlappointment.sqlvoter.FirstName);

            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.sqlvoter.ContactId);
            this.SelectColumn
                    (this.sqldemoparticipant.sqldemo.sqlvoter.FirstName);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.ContactId);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.LastName);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.FirstName);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.EmailAddress);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.PhoneBus);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.PhoneCell);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlvoter.PhoneHome);

            this.SelectColumn
                    (this.sqldemoparticipant.sqlemailmessageConfirmation.DateCreated);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlemailmessageConfirmation.DateOpened);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlemailmessageDayOfDemo.DateCreated);
            this.SelectColumn
                    (this.sqldemoparticipant.sqlemailmessageDayOfDemo.DateOpened);

        }

    }
}
