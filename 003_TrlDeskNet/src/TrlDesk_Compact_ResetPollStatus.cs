/*
 * Resets chosen telephone-poll outcomes back to the Left to Call status inside one audited
 * transaction. PrepareControls fills a sorted checked list with six poll statuses. After the user
 * confirms and has checked at least one status, ActionProcess walks the rows of the
 * caller-supplied voter-poll table. For each readable, included row whose current status is
 * checked, it writes Left to Call to the database and back into the loaded row. Progress is shown
 * per row, and the user can cancel partway.
 */
using System;
using System.Data;
using System.Linq;
using TrlCore;
using ExtCore;
using System.Windows.Forms;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ResetPollStatus : TrlDesk_Panel_Process
    {
        private ExtDesk_CheckedListPanel ctlPollStatus;
        /// <summary>
        /// Must be loaded by the caller before ActionProcess runs; its row count sizes both the
        /// progress bar and the loop.
        /// </summary>
        public TrlCore_SqlTable_VoterPoll sqlvoterpoll;

        public TrlDesk_Compact_ResetPollStatus(TrlCore_Context context,
                                               ExtDesk_Form frmPar)
                            : base(context, frmPar)
        {
            this.WindowId = 51844;
            this.WindowPreferenceVersion = 1;
        }

         override public DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
             TrlCore_SqlTable_VoterPollStatus sqlvpstatus;
             int intCnt = 0;
             int intRowsRead = 0;
             bool found;
             ExtCore_SqlConn sqlconn = null;


             // Cancel on the confirmation ends the action as Abort before any status is checked or
             // any row read.
             DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "For all checked contacts, for all records with the specified status values, the status will be reset to 'Left to Call'.  Do you wish to proceed?");
             if (result == DialogResult.Cancel) return DialogResult.Abort;

             if (this.ctlPollStatus.CheckedItemCount == 0)
             {
                 ExtDesk_Util.DisplayError("Please specify which status values are to be updated.");
                 return DialogResult.Abort;
             }

             // The Left to Call status row is looked up only to copy its display text onto updated
             // rows; if it is missing, the action throws before any transaction begins.
             sqlvpstatus = context.global.GetVoterPollStatuses();
             sqlvpstatus.FindRow((int)TrlCore_Enum_Poll_Status.LeftToCall);
             if (sqlvpstatus.drow == null) throw new ExtCore_Exception(null);

             base.ProgressOpen(sqlvoterpoll.dtable.Rows.Count);

             // The transaction connection comes back through sqlconn and is reused by every
             // SqlUpdate below. If anything throws, the commit is skipped and only the progress
             // window is closed.
             try
             {
                 //BEGIN TRANSACTION ()
                 sqlvoterpoll.BeginAuditTran(100, ref sqlconn, 0, 0, "Mass Update: Reset Poll Status");

                 for (int intIndex2 = 0; intIndex2 < sqlvoterpoll.dtable.Rows.Count; intIndex2++)
                 {
                     this.ProgressStep();
                     ExtCore_Application.DoEvents(context);
                     // Cancelling breaks out of the loop but still reaches the commit, so rows
                     // already updated stay updated and are counted in the result.
                     if (this.ProgressForm.Cancel)
                         break;
                     // read the next row
                     intRowsRead = this.sqlvoterpoll.GetData(intIndex2);
                     // A nonzero result from GetData means the row was not read, so it is skipped.
                     if (intRowsRead != 0)
                         continue;
                     if (this.sqlvoterpoll.RowIncluded == false)
                         continue;

                     // Matches the row's current status id against the ids of the checked items.
                     found = this.ctlPollStatus.GetIDChecked(this.sqlvoterpoll.StatusId.Data);
                     if (found)
                     {
                         sqlvoterpoll.StatusId.Data = (int)TrlCore_Enum_Poll_Status.LeftToCall;
                         // The database row is updated by its VoterPollId first. The status text
                         // copy and SetData then bring the loaded row in line, so the in-memory
                         // table reflects the new status without a reload.
                         sqlvoterpoll.SqlUpdate(sqlconn, sqlvoterpoll.VoterPollId.Data);
                         sqlvoterpoll.sqlvoterpollstatus.VoterPollStatus.Text = sqlvpstatus.VoterPollStatus.Text;
                         sqlvoterpoll.SetData();
                         intCnt++;
                     }
                 }

                 sqlvoterpoll.CommitAuditTran(ref sqlconn);
             }
             finally
             {
                 base.ProgressClose();
             }
             ExtCore_Util.DisplayResult(context, this, "The status has been updated to 'Left to Call' for " + intCnt.ToString() + " records.");

             return DialogResult.OK;
        }

         protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Reset Poll Status";

            layout.OpenColumn();
            this.ctlPollStatus = layout.CreateCheckedListPanel_Or("Current Status", 180, 140, true);
            this.ctlPollStatus.AnchorAllSides();
            this.ctlPollStatus.Sorted = true;
            layout.CloseColumn();
            this.ctlPollStatus.AddFull("Call Back", (int)TrlCore_Enum_Poll_Status.CallBack);
            this.ctlPollStatus.AddFull("Declined", (int)TrlCore_Enum_Poll_Status.Decline);
            this.ctlPollStatus.AddFull("Disconnected Number", (int)TrlCore_Enum_Poll_Status.DisconnectedNumber);
            this.ctlPollStatus.AddFull("No Answer", (int)TrlCore_Enum_Poll_Status.NoAnswer);
            this.ctlPollStatus.AddFull("Voice Mail", (int)TrlCore_Enum_Poll_Status.VoiceMail);
            this.ctlPollStatus.AddFull("Wrong Number", (int)TrlCore_Enum_Poll_Status.WrongNumber);
            this.ctlPollStatus.ShowAll();
        }
         /// <summary>
         /// Runs once the controls exist and hands the post-layout step to the checked list.
         /// </summary>
         public override void PrepareControls_After()
         {
             ctlPollStatus.PrepareAfter();
         }
    }
}
