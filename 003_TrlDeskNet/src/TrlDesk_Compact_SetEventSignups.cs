/*
 * Adds or removes signups to checked events for every included voter row in a grid. The
 * constructor takes the voter table from the supplied grid unit and prepares an event-voter table.
 * PrepareControls builds the add/remove radio buttons, the response and participant-role combo
 * boxes, and the event list that LoadEvents fills. ActionProcess confirms with the user, opens one
 * audit transaction and walks the grid's view rows. For each included voter it calls
 * ActionProcess_Add or ActionProcess_Remove, and all of them share the same connection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetEventSignups : TrlDesk_Panel_Process
    {
        ExtDesk_CheckedListPanel ctlEvent;
        ExtDesk_ComboBox ctlParticipantRole;
        ExtDesk_ComboBox ctlResponseType;
        /// <summary>
        /// Grid whose underlying sqltable supplies the voter rows that get processed; it is kept
        /// from the constructor argument.
        /// </summary>
        ExtDesk_DataGridUnit DataGridUnit;
        ExtDesk_RadioButton ctlAdd;
        ExtDesk_RadioButton ctlRemove;
        /// <summary>
        /// Voter table shared with the grid, so its current-row fields (such as ContactId) are what
        /// the add and remove methods read.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Event-voter table that this panel owns. It is used to build the insert, the existence
        /// check, the deletes and the audit transaction.
        /// </summary>
        public TrlCore_SqlTable_EventVoter sqlvoterevent;

        public TrlDesk_Compact_SetEventSignups(TrlCore_Context context, ExtDesk_Form frmPar, 
            ExtDesk_DataGridUnit DataGridUnit)
            : base(context, frmPar)
        {
            WindowId = 51859;
            WindowPreferenceVersion = 1;
            this.DataGridUnit = DataGridUnit;
            // The cast throws if the grid's table is not a voter table; every later step relies on
            // voter-specific members such as ContactId and IncludedCount.
            sqlvoter = (TrlCore_SqlTable_Voter)DataGridUnit.sqltable;
            sqlvoterevent = new TrlCore_SqlTable_EventVoter(context);
            // The five selected columns match the five columns the insert in ActionProcess_Add
            // writes. They also let PrepareControls bind the two combo boxes to ResponseTypeId and
            // ParticipantRoleType.
            sqlvoterevent.SelectColumn(sqlvoterevent.VoterId);
            sqlvoterevent.SelectColumn(sqlvoterevent.EventId);
            sqlvoterevent.SelectColumn(sqlvoterevent.ResponseTypeId);
            sqlvoterevent.SelectColumn(sqlvoterevent.DateCreated);
            sqlvoterevent.SelectColumn(sqlvoterevent.ParticipantRoleType);
            sqlvoterevent.CreateDataTable();
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int intActionCount = 0;
            string strActionName;
            ExtCore_SqlConn sqlconn = null;
            // Rejects an empty event selection before asking for confirmation, so nothing is
            // opened or begun.
            if (ctlEvent.GetCheckedItemCount() == 0)
            {
                ExtDesk_Util.DisplayError("No events have been selected -- Please select at least one event.");
                return DialogResult.Abort;
            }
            // The count shown is IncludedCount, while the loop below walks every view row and
            // skips the ones that are not included.
            DialogResult dlgResult = ExtDesk_MessageBox.VerifyIntent(this,
                  sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural + " may be updated.  Do you wish to proceed?");
            if (dlgResult == DialogResult.Cancel) return DialogResult.Abort;
            // The progress maximum is the full view row count, but ProgressStep is called only for
            // included rows.
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                if (ctlAdd.Checked) strActionName = "Set " + context.global.VoterTitle + " Event Signups";
                else strActionName = "Delete " + context.global.VoterTitle + " Event Signups";
                // sqlconn is filled by reference here and then passed to every add/remove call, so
                // all inserts and deletes belong to this one audited transaction.
                sqlvoterevent.BeginAuditTran(100, ref sqlconn, 0, 0, strActionName);
                int i;
                for (i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // Cancelling only breaks the loop; control still reaches CommitAuditTran, so
                    // the voters already processed stay committed.
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    // Loads the i-th row in view order into sqlvoter's fields, so ContactId in the
                    // add/remove methods refers to this voter.
                    sqlvoter.GetDataThruView(i);
                    if (!sqlvoter.RowIncluded)
                        continue;
                    ProgressStep("Processing " + this.sqlvoter.GetLastFirstMiddle() + "...");
                    // ctlAdd is read again for each row, and the add/remove choice decides which
                    // method runs.
                    if (ctlAdd.Checked)
                        ActionProcess_Add(sqlconn);
                    else
                        ActionProcess_Remove(sqlconn);
                    // Counts included voters that were visited, not rows actually inserted or
                    // deleted; a voter already signed up for every checked event still counts.
                    intActionCount++;
                }
                // Reached only when no exception was thrown. An exception skips the commit and
                // propagates after the finally block closes the progress form.
                sqlvoterevent.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, intActionCount + " " + context.global.VoterTitlePlural.ToLower() + " processed.");
            return DialogResult.OK;
        }

        /// <summary>
        /// For the current voter, each checked event gets a parameterized insert wrapped in a
        /// not-exists guard keyed on voter id and event id. The guard stops a rerun from
        /// duplicating a signup. It also leaves an existing signup's role and response unchanged.
        /// </summary>
        public void ActionProcess_Add(ExtCore_SqlConn sqlconn)
        {
            ExtDesk_ListBoxItem listboxitem;
            string strSql;
            string strRelWhere;
            string strSqlEx;
            int i;
            int iRet;

            ExtCore_SqlParmList Parms;
            ExtCore_SqlParm Parm_VoterId;
            ExtCore_SqlParm Parm_EventId;
            ExtCore_SqlParm Parm_ParticipantRole;
            ExtCore_SqlParm Parm_Response;

            // One insert builder is reused for all events, which is why Initialize is called at
            // the start of each iteration.
            ExtCore_SqlInsert sqlinsert = new ExtCore_SqlInsert(context, sqlvoterevent);

            // FullList is walked rather than the visible list, so checked events are included
            // whatever the list currently shows.
            for (i = 0; i < this.ctlEvent.FullList.Count; i++)
            {
                listboxitem = (ExtDesk_ListBoxItem)ctlEvent.FullList[i];
                if (!listboxitem.Checked)
                    continue;

                // A fresh parameter list is made per event, because the same parameter names are
                // referenced by both the insert and the existence condition built below.
                Parms = new ExtCore_SqlParmList(context);
                Parm_VoterId = Parms.AddParm_Integer(sqlvoter.ContactId.Data);
                Parm_EventId = Parms.AddParm_Integer(listboxitem.ID);
                Parm_ParticipantRole = Parms.AddParm_Integer(ctlParticipantRole.GetId());
                Parm_Response = Parms.AddParm_Integer(ctlResponseType.GetId());

                sqlinsert.Initialize();

                sqlinsert.AddItem(sqlvoterevent.VoterId, Parm_VoterId);
                sqlinsert.AddItem(sqlvoterevent.EventId, Parm_EventId);
                // DateCreated is given as the SQL expression GETDATE(), so the database server
                // supplies the timestamp instead of a bound parameter.
                sqlinsert.AddItem(sqlvoterevent.DateCreated, "GETDATE()");
                sqlinsert.AddItem(sqlvoterevent.ParticipantRoleType, Parm_ParticipantRole);
                sqlinsert.AddItem(sqlvoterevent.ResponseTypeId, Parm_Response);

                strSql = sqlinsert.GetSql();

                // The existence condition compares VoterId and EventId with the same parameters
                // the insert uses. For example, voter 12 and event 7 are inserted only if no row
                // with both values exists.
                strRelWhere =
                    ExtCore_SqlTable.StringFromRelation(context, sqlvoterevent.VoterId.Name, "=", Parm_VoterId.ParmName, false);
                strRelWhere =
                    ExtCore_SqlTable.StringFromRelationAnd(context, strRelWhere, sqlvoterevent.EventId.Name, "=", Parm_EventId.ParmName, false);
                strSqlEx = sqlvoterevent.GetSql_InsertIfNotExists(strRelWhere, strSql);

                iRet = sqlvoterevent.SqlExecuteNonQuery(sqlconn, strSqlEx, Parms);

                // A checkpoint check follows only a nonzero return from the execution.
                // CheckpointIfLimitReached takes sqlconn by reference, so later statements use
                // whatever connection it leaves.
                if(iRet != 0)
                    sqlvoterevent.CheckpointIfLimitReached(ref sqlconn);        
            }
        }

        /// <summary>
        /// Deletes the current voter's signup for each checked event. The condition is started with
        /// AltWhere on the voter id and extended with AltWhereAnd on the event id before each
        /// SqlDelete on the shared connection.
        /// </summary>
        public void ActionProcess_Remove(ExtCore_SqlConn sqlconn)
        {
            ExtDesk_ListBoxItem listboxitem;

            for (int i = 0; i < ctlEvent.FullList.Count; i++)
            {
                listboxitem = (ExtDesk_ListBoxItem)ctlEvent.FullList[i];
                if (listboxitem.Checked)
                {
                    sqlvoterevent.AltWhere(sqlvoterevent.VoterId, "=", sqlvoter.ContactId.Data);
                    sqlvoterevent.AltWhereAnd(sqlvoterevent.EventId, "=", listboxitem.ID);
                    sqlvoterevent.SqlDelete(sqlconn);
                }
            }
        }

        /// <summary>
        /// Reads all events ordered by name, skips those whose Hide flag is set, and adds the rest
        /// unchecked with the event id as item ID; ActionProcess_Add later inserts that ID as
        /// EventId.
        /// </summary>
        public void LoadEvents()
        {
            TrlCore_SqlTable_Event sqlevent = new TrlCore_SqlTable_Event(this.context);
            sqlevent.SelectColumn(sqlevent.EventId);
            sqlevent.SelectColumn(sqlevent.EventName);
            sqlevent.SelectColumn(sqlevent.Hide);
            sqlevent.SetOrder(sqlevent.EventName);
            sqlevent.SqlLoad(null);

            // Sorted is set before items are added.
            ctlEvent.Sorted = true;
            for (int i = 0; i < sqlevent.dtable.Rows.Count; i++)
            {
                sqlevent.GetData(i);
                if (sqlevent.Hide.Data)
                    continue;
                this.ctlEvent.AddFull(sqlevent.EventName.Text, sqlevent.EventId.Data, false);
            }
            // ShowAll is called only after the full list is built, so the visible list reflects
            // every added event.
            ctlEvent.ShowAll();
        }

        /// <summary>
        /// Response and participant role are used only by the insert, so both combo boxes are
        /// enabled only while Add is selected.
        /// </summary>
        public void OnCheckedChanged(object sender, EventArgs eventargs)
        {
            if (ctlAdd.Checked)
            {
                ctlResponseType.Enabled = true;
                ctlParticipantRole.Enabled = true;
            }
            else
            {
                ctlResponseType.Enabled = false;
                ctlParticipantRole.Enabled = false;
            }
        }

        /// <summary>
        /// Builds two columns: the Add radio button with the response and role combo boxes indented
        /// beneath it, then the Remove radio button, and to the right a resizable event list.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Event Signups";
            this.SupportsResizing = true;
            layout.OpenColumn();
            layout.x += 5;
            layout.xLeftMargin = layout.x;
            layout.y += 10;
            ctlAdd = layout.CreateRadioButton("Add " + context.global.VoterTitlePlural + " to Selected Events", 130, true);
            ctlAdd.Height += 5;

            layout.y += 10;
            // X is the indent relative to ctlAdd; the labels sit at X and the combo boxes 20
            // pixels further right.
            int X = ctlAdd.Left + 30;
            ExtDesk_Label lblParticipant = layout.CreateLabel("Response:", 100, true);
            lblParticipant.Left = X;
            layout.y += 3;
            ctlResponseType = layout.CreateComboBox(null, 100, 100, sqlvoterevent.ResponseTypeId, true);
            ctlResponseType.Left = X + 20;

            
            X = ctlAdd.Left + 30;
            lblParticipant = layout.CreateLabel("Participant Role:", 100, true);
            lblParticipant.Left = X;
            layout.y += 3;
            ctlParticipantRole = layout.CreateComboBox(null, 100, 100, sqlvoterevent.ParticipantRoleType, true);
            ctlParticipantRole.Left = X + 20;

            layout.y += 10;
            ctlRemove = layout.CreateRadioButton("Remove " + context.global.VoterTitlePlural + " from Selected Events", 130, true);
            ctlRemove.Height += 5;
            layout.CloseColumn();
            layout.x += 30;
            layout.OpenColumn();
            layout.y += 5;
            ctlEvent = layout.CreateCheckedListPanel(300, 340);
            ctlEvent.AnchorAllSides();
            // LoadEvents needs ctlEvent, so it must run after CreateCheckedListPanel.
            this.LoadEvents();
            layout.CloseColumn();
            // Add is selected as the default before the CheckedChanged handlers are registered, so
            // OnCheckedChanged does not run for this initial setting.
            ctlAdd.Checked = true;

            TrlDesk_SqlTableExtensionMethods_EventParticipantType.LoadComboBox(context.global.sqldatabasePrimary.sqleventparticipanttypes, ctlParticipantRole);
            // Preselects the participant role whose id is 5, and the response below preselects id
            // 0; both apply only once the combo boxes are loaded on the preceding lines.
            ctlParticipantRole.SetIndex_Id(5);
            TrlDesk_SqlTableExtension_ResponseType.LoadComboBox_Static(context, ctlResponseType);
            ctlResponseType.SetIndex_Id(0);

            // Initializing is cleared only after the event list is populated and the defaults are
            // set.
            this.ctlEvent.Initializing = false;
            ctlAdd.RegisterCheckedChanged(OnCheckedChanged);
            ctlRemove.RegisterCheckedChanged(OnCheckedChanged);
        }

        public override void PrepareControls_After()
        {
            // Runs the event list's own post-preparation step once the panel's controls exist.
            ctlEvent.PrepareAfter();
        }
    }
}
