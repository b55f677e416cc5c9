/*
 * Shows reminder records in a list panel whose grid is filled at startup and switched into edit
 * mode once its controls are ready. Each reminder is shown with the contact from its log entry and
 * with the user it is assigned to. The constructor builds the reminder table with its search
 * joins, loads the action and method lookup tables, and installs the reminder table as the base
 * panel's sqltable. SetSqlSelect names the fields that are fetched and SetHeading lays out the
 * grid from them, so every field shown in SetHeading must also be selected in SetSqlSelect.
 * Integer codes for priority, action and method are displayed as text through translate callbacks;
 * the action and method callbacks use the lookup tables loaded in the constructor.
 */
using System;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_List_Reminders : TrlDesk_Panel_List
        {
        /// <summary>
        /// Reminder table with its search joins; it is also installed as sqltable, so the grid and
        /// the field references in SetHeading and SetSqlSelect all use this one instance.
        /// </summary>
        public TrlCore_SqlTable_Reminder sqlreminder { get; set; }
        /// <summary>
        /// Loaded once in the constructor; TranslateActionType resolves the Action column's integer
        /// codes against it.
        /// </summary>
        public TrlCore_SqlTable_ReminderAction sqlactiontype { get; set; }
        /// <summary>
        /// Loaded once in the constructor; TranslateMethodType resolves the Method column's integer
        /// codes against it.
        /// </summary>
        public TrlCore_SqlTable_ReminderMethod sqlmethodtype { get; set; }

        private TrlDesk_Search_Reminder SearchReminder { get; set; }

        /// <summary>
        /// Kept in a field so that, after the column is created in SetHeading, its ReadOnly flag
        /// can be cleared there.
        /// </summary>
        private ExtDeskNet.ExtDesk_DataGridViewCheckBoxColumn ctlComplete;
        private ExtDeskNet.ExtDesk_DataGridViewTextBoxColumn ctlSubject;



        public TrlDesk_List_Reminders( TrlCore_Context context ) : base( context )
            {
            sqlreminder = new TrlCore_SqlTable_Reminder( context );
            // The joins are made here, before SetSqlSelect or SetHeading reference any field of
            // the log, voter or user tables reached through sqlreminder.
            sqlreminder.JoinSearchTables();
            // Links are enabled on each joined voter table: the log's contact and the assigned-to
            // and created-by users.
            sqlreminder.sqllog.sqlvoter.LinksEnabled = true;
            sqlreminder.sqlvoter_AssignedToUser.LinksEnabled = true;
            sqlreminder.sqlvoter_CreatedByUser.LinksEnabled = true;

            sqlactiontype = new TrlCore_SqlTable_ReminderAction(context,true);
            // The lookup tables are loaded before the grid is first filled, since
            // LoadDataGridAtStartup is set below, so Action and Method codes can be translated
            // from the first display.
            sqlactiontype.SqlLoad();

            sqlmethodtype = new TrlCore_SqlTable_ReminderMethod( context, true );
            sqlmethodtype.SqlLoad();

            ShowNewButton = false;
            EnableMenuFile = true;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;

            LoadDataGridAtStartup = true;
            ShowSummary_All = true;
            AllowEdit = true;
            
            sqltable = sqlreminder;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.timer16;
            LaunchTitle = "Reminder List";
            LaunchProgressMessage = "Preparing reminder list...";
            }

        public override void ActionRefresh()
            {
            StandardRefresh();
            }

        public static void Launch( object sender, EventArgs eventargs )
            {
            // sender must be an ExtDesk_Form, because it supplies the context and also becomes
            // formCreator; any other object makes the cast throw InvalidCastException.
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDeskNet.ExtDesk_Panel_List w = new TrlDesk_List_Reminders( context );
            w.formCreator = (ExtDeskNet.ExtDesk_Form)sender;
            w.LaunchAsMDIForm( true, null );
            }

        public void OnChangeCompleted( int intRow, int intCol, bool flgValue )
            {
            }

        protected override void PrepareControls( ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout )
            {
            SetWindowTitle("Reminder Entries");
            }

        public override void PrepareControls_After()
            {
            // configure datagrid for editing
            DataGridUnit.toolstripbuttonEdit.Checked = true;
            // The toolbar Edit button is checked and its click handler is invoked directly with
            // null arguments, so the grid opens in edit mode without a user click.
            DataGridUnit.OnClickEdit( null, null );
            }

        public override void PrepareMenu_Edit( ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi )
            {
            // no internal edit menu
            }

        public override void PrepareMenu_File( ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi )
            {
            if ( context.global.AllowMassUpdate == true )
                {
                }

            // The divider and the Export item are added only when the global AllowExport flag is
            // set, which is the same flag the constructor copies into AllowExport.
            if (context.global.AllowExport == true)
                {
                menufile.CreateDivider();
                menufile.Add("Export...", "Export data to a file", ExtDeskNet.ExtDesk_Icon.export16, new EventHandler(OnClickExport));
                }
            }


        public override void SetHeading()
            {
            DeleteAllColumns();

            CreateIncludeColumn();

            // Column order here is display order. The ID and name columns of the contact and of
            // the assigned user are created as link columns.
            CreateLinkColumn(sqlreminder.ReminderId, "ID", 40);
            CreateTextBoxColumn_TranslateInteger(sqlreminder.Priority, "Priority", 50, TrlCore_SqlTable_Reminder.TranslatePriority);
            CreateLinkColumn(sqlreminder.sqllog.sqlvoter.ContactId, context.global.VoterTitle + " ID", 5);
            CreateLinkColumn(sqlreminder.sqllog.sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlreminder.sqllog.sqlvoter.FirstName, "First Name", 80);
            FreezeColumn();
            CreateTextBoxColumn_Date(sqlreminder.ReminderCreateDate, "Created");
            CreateTextBoxColumn_Date(sqlreminder.ReminderDate, "Reminder");
            ctlComplete = CreateCheckBoxColumn(sqlreminder.Completed, "Complete", 60);
            // OnChangeCompleted is registered for boolean cell changes, and ReadOnly is cleared so
            // the Complete checkbox can be toggled while the grid is in edit mode.
            DataGridUnit.RegisterBoolChanged(OnChangeCompleted); ctlComplete.ReadOnly = false;
            ctlSubject = CreateTextBoxColumn(sqlreminder.Subject,"Subject", 250);
            
            CreateTextBoxColumn(sqlreminder.Description, "Description", 250);
            // Action and Method cells show the text returned by TranslateActionType and
            // TranslateMethodType instead of the stored integer.
            CreateTextBoxColumn_TranslateInteger(sqlreminder.ReminderAction, "Action", 80, TranslateActionType);
            CreateTextBoxColumn_TranslateInteger(sqlreminder.ReminderMethod, "Method", 80, TranslateMethodType);
            CreateLinkColumn(sqlreminder.sqlvoter_AssignedToUser.ContactId, "Assigned to " + context.global.VoterTitle, 5);
            CreateLinkColumn(sqlreminder.sqlvoter_AssignedToUser.LastName, "Assigned to Last Name", 80);
            CreateLinkColumn(sqlreminder.sqlvoter_AssignedToUser.FirstName, "Assigned to First Name", 80);
            CreateTextBoxColumn(sqlreminder.SourceRecordId, "Log ID", 75);
            }

        public override void SetSqlSelect()
            {
            // The select list is rebuilt from SelectClear on each call. Besides every field shown
            // in SetHeading, it fetches fields that have no grid column, such as CreatedBy, LogId,
            // OwnerId, TableId, SourceTbl_OwnerTbl and the creator's names.
            SelectClear();

            SelectColumn( sqlreminder.Include );
            SelectColumn(sqlreminder.ReminderId);
            SelectColumn(sqlreminder.CreatedBy);
            SelectColumn(sqlreminder.Priority);

            SelectColumn(sqlreminder.sqllog.sqlvoter.ContactId);
            SelectColumn(sqlreminder.sqllog.sqlvoter.LastName);
            SelectColumn(sqlreminder.sqllog.sqlvoter.FirstName);
            SelectColumn(sqlreminder.sqllog.sqlvoter.FirstLastName);
            SelectColumn(sqlreminder.sqllog.LogId);


            SelectColumn( sqlreminder.sqllog.OwnerId );
            SelectColumn(sqlreminder.sqllog.TableId);
            SelectColumn(sqlreminder.ReminderCreateDate);

            SelectColumn(sqlreminder.ReminderDate);
            SelectColumn(sqlreminder.Completed);
            SelectColumn(sqlreminder.Subject);
            SelectColumn(sqlreminder.Description);
            SelectColumn(sqlreminder.ReminderAction);
            SelectColumn( sqlreminder.ReminderMethod );
            SelectColumn( sqlreminder.SourceRecordId );
            SelectColumn( sqlreminder.SourceTbl_OwnerTbl );
            SelectColumn( sqlreminder.AssignedTo );
            SelectColumn( sqlreminder.sqlvoter_AssignedToUser.ContactId );
            SelectColumn( sqlreminder.sqlvoter_AssignedToUser.FirstName );
            SelectColumn( sqlreminder.sqlvoter_AssignedToUser.LastName );
            SelectColumn( sqlreminder.sqlvoter_CreatedByUser.FirstName);
            SelectColumn( sqlreminder.sqlvoter_CreatedByUser.LastName);
        }

        public string TranslateActionType( int intValue )
            {
            // Returns whatever FindbyTypeID gives for the code, looked up in the action table
            // loaded in the constructor.
            return sqlactiontype.FindbyTypeID( intValue );
            }

        public string TranslateContactName( int intValue )
            {
            return "";
            }

        public string TranslateMethodType(int intValue)
            {
            return sqlmethodtype.FindByTypeID(intValue);
            }
    }
}
