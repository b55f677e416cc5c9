/*
 * Shows a one-group edit card for an event participant type, with a description text box and a
 * web-enabled check box bound to a participant-type table that the constructor hands to the base
 * card as sqltable. Type 5 is treated as system reserved: its Delete button and Delete menu item
 * are disabled, and ActionDelete refuses it. After an update, the shared participant-type list on
 * the primary database is reloaded on the same connection.
 */
namespace TrlDeskNet {
    public class TrlDesk_Card_EventParticipantType : TrlDesk_Panel_Card {
        private TrlCore.TrlCore_SqlTable_EventParticipantType sqleventparticipanttype;
        public TrlDesk_Card_EventParticipantType(TrlCore.TrlCore_Context context, object objCreator) : base(context, objCreator) {
            sqleventparticipanttype = new TrlCore.TrlCore_SqlTable_EventParticipantType(context, true);
            base.WindowId = 52032;
            base.WindowPreferenceVersion = 1;

            base.IncludeTabControl = false;
            base.ShowSaveButton = true;
            base.ShowCancelButton = true;
            base.ShowDeleteButton = true;
            base.ShowPrintButton = false;
            base.ShowSaveAndCloseButton = true;
            base.EnableMenuEdit = true;
            base.sqltable = sqleventparticipanttype;
        }
        /// <summary>
        /// Deletion needs two checks to pass: the type is not 5, and no event voter row has it as
        /// ParticipantRoleType. For example, if three voters use type 7, GetCount returns 3, an
        /// error is shown and the method returns without deleting.
        /// </summary>
        public override void ActionDelete() {
            if (sqleventparticipanttype.ParticipantTypeId.Data == 5) {
                ExtDeskNet.ExtDesk_Util.DisplayError("This is a system reserved participant type, and cannot be deleted");
            } else {
                TrlCore.TrlCore_SqlTable_EventVoter sqleventvoter = new TrlCore.TrlCore_SqlTable_EventVoter(context);
                sqleventvoter.Where(sqleventvoter.ParticipantRoleType, "=", sqleventparticipanttype.ParticipantTypeId.Data);
                int intCount = sqleventvoter.GetCount(null, sqleventvoter.strWhere);
                if (intCount != 0) {
                    ExtDeskNet.ExtDesk_Util.DisplayError("Event participant type is in use -- unable to delete");
                    return;
                }
                base.StandardDelete();
            }
        }
        public override string GetTransactionDescription() {
            string strDescription;
            // A new record gives "Create Participant Type" and an existing one gives "Update
            // Participant Type".
            if (CreateNewFlag) {
                strDescription = "Create ";
            } else {
                strDescription = "Update ";
            }
            strDescription += "Participant Type";
            return strDescription;
        }
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout) {
            layout.EventHandler_Activity = new System.EventHandler(ActionActivity);
            // An id of 0 means no row has been loaded yet, so the create caption is used;
            // otherwise the current description goes into the title.
            if (sqleventparticipanttype.ParticipantTypeId.Data == 0) {
                Text = "Create New Paticipant Type";
            } else {
                Text = "Edit " + sqleventparticipanttype.ParticipantTypeDescription.Text;
            }
            layout.OpenGroup("Participant Type");
            layout.CreateTextBox("Description", 150, sqleventparticipanttype.ParticipantTypeDescription, true);
            layout.CreateCheckBox("Web Enabled", 150, sqleventparticipanttype.ParticipantTypeWebEnabled);
            layout.CloseGroup();
            // This, the menu check in PrepareMenu_Edit and the guard in ActionDelete together keep
            // type 5 from being deleted.
            if (sqleventparticipanttype.ParticipantTypeId.Data == 5) {
                DisableDeleteButton();
            }
        }
        public override void PrepareMenu_Edit(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi) {
            ExtDeskNet.ExtDesk_ToolStripMenuItem mnuDelete = menuedit.Add("Delete", new System.EventHandler(OnClickDelete));
            if (sqleventparticipanttype.ParticipantTypeId.Data == 5) {
                mnuDelete.Enabled = false;
            }
        }
        public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi) {
        }
        public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn) {
            // The cached list is reloaded inside the save's connection so lookups elsewhere show
            // the edited description and flag.
            context.global.sqldatabasePrimary.sqleventparticipanttypes.SqlLoad(sqlconn, true);
        }
    }
}
