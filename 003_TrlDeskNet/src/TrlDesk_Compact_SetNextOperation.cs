/*
 * Sets the next operation date and/or note on the organization record of every included voter in
 * the current list. ActionProcess checks the license and the user id. It requires at least one
 * field to be given and rejects an empty list. After asking for confirmation it loads the name and
 * organization columns, then changes only rows whose values actually differ. Each changed row gets
 * its own audit transaction and update of the organization record keyed by OrgId, and the count of
 * changed rows is reported.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_SetNextOperation : TrlDesk_Panel_Process
   {
      /// <summary>
      /// The date is applied only when its checkbox is ticked; PrepareControls starts it unticked.
      /// </summary>
      public ExtDesk_DateTimePicker ctlNextOperationDate;
      /// <summary>
      /// A blank note means "leave the note as it is", so this panel cannot set the note to empty.
      /// </summary>
      public ExtDesk_TextBox ctlNextOperationNote;

      //-----------------------------------------------------------------------
      public TrlCore_SqlTable_Voter sqlvoter;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_SetNextOperation(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = 51864;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
         {
         bool boolChange;
         int intDisplayCount = 0;
         ExtCore_SqlConn sqlcon = null;

                  //check inputs
         if (sqlvoter.sqldatabase.IsLicense == false)
            throw new ExtCore_Exception();

         // The run throws unless the current user id is one of these three values.
         if ( context.global.UserId != 5
         &&  context.global.UserId != 47701
         &&  context.global.UserId != 50453)
         throw new ExtCore_Exception();

         // Rejects a run that would change nothing: date unticked and note blank.
         if (ctlNextOperationDate.Checked == false
         &&  ctlNextOperationNote.Text == "" )
         {
            ExtDesk_Util.DisplayError("Please enter data for one or more of the next operation fields.");
            return DialogResult.Abort;
         }


         // An empty view ends the run with Cancel and an error message, before any prompt.
         if (sqlvoter.ViewRowCount == 0)
         {
            ExtDesk_Util.DisplayEmptyListError(this);
            return DialogResult.Cancel;
         }

         DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
         if (dialogresult == DialogResult.Cancel)
            return DialogResult.Abort;

         // Loads the name fields used for progress and audit text, and the organization key and
         // fields that are compared and written.
         sqlvoter.EnsureDataPresentOpen();
         sqlvoter.EnsureSelected(sqlvoter.ContactId);
         sqlvoter.EnsureSelected(sqlvoter.LastName);
         sqlvoter.EnsureSelected(sqlvoter.FirstName);
         sqlvoter.EnsureSelected(sqlvoter.MiddleName);
         sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
         sqlvoter.EnsureSelected(sqlvoter.sqlorg.DateNextOperation);
         sqlvoter.EnsureSelected(sqlvoter.sqlorg.NextOperationNote);
         sqlvoter.EnsureDataPresentClose();
         if (sqlvoter.EnsureDataPresentCancelled)
            return DialogResult.Cancel;


         base.ProgressOpen(sqlvoter.dtable.Rows.Count);//opens progress form

         try
         {
            // Walks the loaded table rows; rows whose GetData returns nonzero are skipped without
            // a progress step.
            for (int intRow = 0; intRow < sqlvoter.dtable.Rows.Count; intRow++)
            {
               if (ProgressForm.Cancel)
                  break;
               int return_value = sqlvoter.GetData(intRow);
               if (return_value != 0)
                  continue;

               if (!sqlvoter.RowIncluded)
                  continue;
               ProgressStep("Processing " + sqlvoter.GetLastFirstMiddle() + "...");

               boolChange = false;
               // AssignIfDifferent sets boolChange only when a value really changes, so unchanged
               // voters are skipped and not counted.
               if ( ctlNextOperationDate.Checked )
                  sqlvoter.sqlorg.DateNextOperation.AssignIfDifferent(ctlNextOperationDate.Value, ref boolChange);
               if ( ctlNextOperationNote.Text != "" )
                  sqlvoter.sqlorg.NextOperationNote.AssignIfDifferent(ctlNextOperationNote.Text, ref boolChange);
               if (!boolChange)
                  continue;

               string strAuditDescription = "Next operation fields set for " + sqlvoter.GetDescription();
               // The transaction opens and commits per voter, so a cancel or failure leaves
               // earlier voters already saved.
               sqlvoter.BeginAuditTran(ref sqlcon, 0, 0, strAuditDescription);
               sqlvoter.sqlorg.SqlUpdate(sqlcon, sqlvoter.sqlorg.OrgId.Data);
               sqlvoter.CommitAuditTran(ref sqlcon);

               // Copies the updated values back into the local row so the list shows them.
               sqlvoter.SetData();
               intDisplayCount++;
            }//end of for loop among the result set
         }//end try
         finally
         {
            base.ProgressClose();
         }

         ExtCore_Util.DisplayResult(context, this, "Next operation fields set for " + intDisplayCount.ToString() + " " + context.global.VoterTitlePlural.ToLower());
         return DialogResult.OK;
         }

      //-----------------------------------------------------------------------
      protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout)
         {
         Text = "Set Next Operation Fields";

         PrepareData();

         layout.OpenColumn();
         ctlNextOperationDate = layout.CreateDateTimePicker("Next Oper Date", 100 );
         ctlNextOperationDate.Checked = false;
         ctlNextOperationNote = layout.CreateTextBox("Next Oper Note", 160, 255);
         layout.CloseColumn();
         }
      //-----------------------------------------------------------------------
      public void PrepareData()
         {
         }
   }
}
