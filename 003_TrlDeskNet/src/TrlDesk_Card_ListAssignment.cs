/*
 * Provides an edit card for one list assignment, which links a list header to the contact it is
 * assigned to. The constructor hands its assignment table to the base card as sqltable.
 * PrepareControls builds the single 'Assigned To' combo and fills it from users joined to their
 * voter records, and Read either loads an existing row or flags a new one. Choosing the special
 * search entry opens a voter finder, creates an assignee record in its own audit transaction and
 * adds that voter to the combo. Validate rejects a contact already assigned to the same header,
 * and the insert and delete hooks keep the owning list header in step.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    // ------------------------------------------------------------------------
    // ListAssignment Card Panel
    // ------------------------------------------------------------------------
    public class TrlDesk_Card_ListAssignment:TrlDesk_Panel_Card {
        // ctl objects

        // Combo Boxes
        public ExtDesk_ComboBox ctlAssignee;
        public ExtDesk_ComboBox ctlAssigneeGroup;
        // sqltable objects

        public TrlCore_SqlTable_ListAssignment sqllistassignment;
        // Panel Prefs

        // Other

        public TrlCore_SqlTable_ListHeader sqllistheaderowner;

        // ---------------------------------------------------------------------
        // TrlDesk_Card_ListAssignment()
        // ---------------------------------------------------------------------
        public TrlDesk_Card_ListAssignment(TrlCore_Context context,
                                            ExtDesk_Panel_Form panelformCreator)
        : base(context, panelformCreator) {
            // This object is assigned to sqltable at the end of the constructor, so the base card
            // and this class's Read and hooks all work on the same table object.
            sqllistassignment = new TrlCore_SqlTable_ListAssignment(context);

            WindowId = 52052;
            WindowPreferenceVersion = 1;
            ShowDeleteButton = true;
            ShowSaveButton = false;
            sqltable = sqllistassignment;
        }
        public override void Delete_Before(ExtCore_SqlConn sqlconn)
        {
            // When the assignment being deleted is the header's primary one, the header's
            // reference is cleared and written on the same connection before the delete, so the
            // header does not keep the id of the removed assignment.
            if (sqllistheaderowner.PrimaryListAssignmentId.Data == sqllistassignment.ListAssignmentId.Data)
            {
                sqllistheaderowner.PrimaryListAssignmentId.AssignNullIfZero(0);
                sqllistheaderowner.SqlUpdate(sqlconn, sqllistheaderowner.ListHeaderId.Data);
            }
        }
        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            // New assignments always take the owning header's id and the local clock time, so
            // sqllistheaderowner must be set before an insert runs.
            sqllistassignment.ListHeaderId.Data = sqllistheaderowner.ListHeaderId.Data;
            sqllistassignment.DateAssigned.Data = DateTime.Now;
        }

        public void LoadAssignee()
        {
            // Sql objects

            TrlCore_SqlTable_User sqluser;

            // Other

            int row;
            string name;

            // instantiate objects

            sqluser = new TrlCore_SqlTable_User(context);
            // Only users with AllowAccessWindows true and a voter row with no DeleteDate are
            // listed. They are ordered by last, first and middle name, then by user id so that
            // ties keep a stable order.
            sqluser.Join_Voter();
            sqluser.SelectColumn(sqluser.UserId);
            sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
            sqluser.SelectColumn(sqluser.sqlvoter.LastName);
            sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
            sqluser.SelectColumn(sqluser.sqlvoter.MiddleName);
            sqluser.SetOrder(sqluser.sqlvoter.LastName, sqluser.sqlvoter.FirstName,
                                sqluser.sqlvoter.MiddleName, sqluser.UserId);
            sqluser.Where(sqluser.AllowAccessWindows, "=", true);
            sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
            sqluser.SqlLoad(null);
            for(row=0; row<sqluser.dtable.Rows.Count; row++) {
                sqluser.GetData(row);
                name = sqluser.sqlvoter.GetLastFirstMiddle();
                // Each entry's id is the voter's ContactId, not the UserId, which matches the
                // AssignedToContactId column the combo is bound to.
                ctlAssignee.Add(name, sqluser.sqlvoter.ContactId.Data);
            }
        }
        public void LoadAssigneeGroup() {
            TrlCore_SqlTable_ListAssigneeGroup sqllistassigneegroup = new TrlCore_SqlTable_ListAssigneeGroup(context);
            sqllistassigneegroup.SelectColumn(sqllistassigneegroup.ListAssigneeGroupId);
            sqllistassigneegroup.SelectColumn(sqllistassigneegroup.Name);
            sqllistassigneegroup.SetOrder(sqllistassigneegroup.Name);
            sqllistassigneegroup.SqlLoad(null);

            for (int row = 0; row < sqllistassigneegroup.dtable.Rows.Count; row++)
            {
                sqllistassigneegroup.GetData(row);
                // Group names are shown sorted by name, with each group's id as the entry id.
                ctlAssigneeGroup.Add(sqllistassigneegroup.Name.Text, sqllistassigneegroup.ListAssigneeGroupId.Data);
            }
        }

        public void OnSelectedIndexChanged_Assignee(Object sender, EventArgs eventargs) {
            TrlDesk_Compact_FindVoter dlgfind;
            TrlCore_SqlTable_ListAssignee sqllistassignee;
            ExtCore_SqlConn sqlconn = null;
            int intAssigneeId;
            int intVoterId;
            int intIndex;

            intAssigneeId = ctlAssignee.GetId();
            // Only the entry whose id is -2 starts the search; selecting any other entry returns
            // here with no side effects.
            if(intAssigneeId != -2) return;
            dlgfind = new TrlDesk_Compact_FindVoter(context, this);
            dlgfind.LaunchAsModalDialog();
            try {
                // A cancelled search clears the selection rather than leaving the -2 entry chosen.
                if(dlgfind.DialogResult == DialogResult.Cancel) {
                    ctlAssignee.SelectedIndex = -1;
                    return;
                }
                intVoterId = dlgfind.VoterID;

                // check if there's already a ListAssignee with this VoterId: there's still a
                // FK to Voter in ListAssignee so if we insert a new one and that's already
                // in the DB then the db insert will fail

                intIndex = ctlAssignee.FindIndex_Id(intVoterId);
                // FindIndex_Id returns -1 when the voter is not yet in the combo. Otherwise the
                // existing entry is selected and no insert is attempted.
                if(intIndex != -1) {
                    // alreadey have this voter in the db: just display the assignee
                    ctlAssignee.SelectedIndex = intIndex;
                    return;
                }

                sqllistassignee = new TrlCore_SqlTable_ListAssignee(context);
                sqllistassignee.SelectAll();
                // The insert and its audit entry share one transaction opened on sqlconn, and the
                // new ListAssigneeId is used as the key of the audit record.
                sqllistassignee.BeginAuditTran(ref sqlconn);
                sqllistassignee.ListAssigneeGroupId.Data = ctlAssigneeGroup.GetId();
                sqllistassignee.VoterId.Data = intVoterId;
                sqllistassignee.SqlInsert(sqlconn);
                sqllistassignee.CommitAuditTran(ref sqlconn, sqllistassignee.TableId, sqllistassignee.ListAssigneeId.Data, "Created List Assignee Record");
                ctlAssignee.Add(dlgfind.sqlvoter.GetLastFirstMiddle(), intVoterId);
                // The new entry is selected by its voter id once it has been added to the list.
                ctlAssignee.SetIndex_Id(intVoterId);
            } finally {
                // The finder is released on every path, including a cancel and an early return.
                dlgfind.FreeResources();
            }
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            ExtDesk_GroupBox grpowner;

            layout.EventHandler_Activity = new EventHandler(ActionActivity);
            layout.OpenColumn();
            grpowner = layout.OpenGroup();

            // Create Controls
            ctlAssignee = layout.CreateComboBox("Assigned To", 200, 0, null, sqllistassignment.AssignedToContactId);
            layout.CloseGroup();

            layout.CloseColumn();
            // Load pulldowns

            LoadAssignee();
            ctlAssignee.AutoSizeDropDownWidth();

            // The handler is attached only after LoadAssignee has filled the list.
            ctlAssignee.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_Assignee);
            // Without voter update rights the whole group, including the combo, is read-only.
            if(!context.@global.AllowUpdate_Voter) grpowner.SetReadOnly(true);
        }
        public override int Read(int intId) { // record id
            sqllistassignment.SelectColumn(sqllistassignment.ListAssignmentId);
            sqllistassignment.SelectColumn(sqllistassignment.ListHeaderId);
            sqllistassignment.SelectColumn(sqllistassignment.AssignedToContactId);
            sqllistassignment.SelectColumn(sqllistassignment.DateAssigned);

            sqllistassignment.CreateDataTable();
            // An id of 0 means a new record: the empty data table is kept and CreateNewFlag is
            // set, and no query runs.
            if(intId == 0) {
                CreateNewFlag = true;
                return 0;
            } else {
                int iretval;
                ExtCore_SqlParm p;

                SqlGroupOpen();
                p = SqlGroupAddParm_Integer(intId);
                SqlGroupRead(sqllistassignment, sqllistassignment.SelectID_New(p));
                SqlGroupClose();

                iretval = 0;
                // A missing row shows a message and returns 1, while 0 signals a successful read.
                if(sqllistassignment.dtable.Rows.Count == 0) {
                    MessageBox.Show("List assignment number " + intId.ToString() + " not found.");
                    return 1;
                }

                // RecordID is taken from the loaded row, which must match the requested id or an
                // exception is thrown.
                sqllistassignment.RecordID = sqllistassignment.ListAssignmentId.Data;
                if(sqllistassignment.ListAssignmentId.Data != intId) throw new ExtCore_Exception("id mismatch", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_ListAssignment.CS", "Read", 276);
                return iretval;
            }
        }
        public override int Validate() {
            int iretval;
            int intAssignedToContactId;
            ExtCore_SqlConn sqlconn = null;

            // check for control contents

            if(ctlAssignee.SelectedIndex < 0) {
                ExtDesk_Util.DisplayError(this, "Please select an 'Assigned To' value");
                return 1;
            }

            intAssignedToContactId = ctlAssignee.GetId();
            // Yes, reading SQL in a validation method is bad,
            // but got enough cycle here and want to be proactive for once

            TrlCore_SqlTable_ListAssignment sqllistassignment = new TrlCore_SqlTable_ListAssignment(context);
            sqllistassignment.SelectColumn(sqllistassignment.AssignedToContactId);
            sqllistassignment.SelectColumn(sqllistassignment.ListHeaderId);
            // Looks for any assignment with the same contact under the owning header. A return of
            // 0 from SqlReadConditional is taken as a match, and validation then fails with 1.
            sqllistassignment.AltWhere(sqllistassignment.AssignedToContactId, "=", intAssignedToContactId);
            sqllistassignment.AltWhereAnd(sqllistassignment.ListHeaderId, "=", sqllistheaderowner.ListHeaderId.Data);
            iretval = sqllistassignment.SqlReadConditional(sqlconn);
            if(iretval == 0)
            {
                ExtDesk_Util.DisplayError(this, "The 'Assigned To' value as already been added to the list.");
                return 1;
            }

            return 0;
        }
    }
}
