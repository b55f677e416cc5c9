/*
 * Maintains one household record and the list of voters assigned to it. Read loads the household
 * and its voters in one SQL group and marks which voter fills the primary or secondary slot.
 * Members are added through the find dialog or by drag-drop; both routes end in ActionAddVoter,
 * which sets the voter's HouseholdId and fills the first empty slot inside an audit transaction.
 * OnClickRemove reverses this for each checked row. The field sqlvoter is the table behind the
 * grid; SelectVoter gives it, and any temporary voter table, the same columns, so rows can be
 * copied between them.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;
#endregion

namespace TrlDeskNet
   {
   public partial class TrlDesk_Card_Household : TrlDesk_Panel_Card
      {
      /// <summary>
      /// Grid on the voters tab; it is bound to sqlvoter.
      /// </summary>
      private ExtDesk_DataGridUnit        DatagridVoter;
      private TrlCore_SqlTable_Household  sqlhousehold;
      /// <summary>
      /// Grid source table that holds the household's members. Its Include column drives
      /// OnClickRemove.
      /// </summary>
      private TrlCore_SqlTable_Voter      sqlvoter;

      public ExtDesk_TabPage TabpageContact;

      /// <summary>
      /// sqltable is set to the household table, so the base card's save and delete handling acts
      /// on the household. Dropped voter ids come in through OnDragDrop.
      /// </summary>
      public TrlDesk_Card_Household (TrlCore_Context context, object objCreator) : base (context, objCreator)
         {
         sqlhousehold = new TrlCore_SqlTable_Household (context);
         sqlvoter = new TrlCore_SqlTable_Voter (context);

         WindowId = 52039;
         WindowPreferenceVersion = 1;

         IncludeTabControl = true;
         Text              = "Household Record";

         ShowSaveButton      = true;
         ShowCancelButton    = true;
         ShowDeleteButton    = true;
         ShowPrintButton     = false;
         ShowSaveAndCloseButton = true;

         this.sqltable = sqlhousehold;

         this.RegisterDragDrop (OnDragDrop);

         this.TreeNodeImage = ExtDesk_Icon.home_purple16;
         }

      /// <summary>
      /// Assigns the voter with the given id to this household. A voter that cannot be read is
      /// ignored without a message; a voter already in a household is refused. The voter is read
      /// again inside the transaction and checked a second time, so a household assigned in between
      /// raises an exception instead of being overwritten. The voter takes the primary slot if it
      /// is 0, or else the secondary slot if that is 0. When both are filled, the voter joins with
      /// neither flag set.
      /// </summary>
      public void ActionAddVoter (int intId)
         {
         int intStatus;

         ExtCore_SqlConn conn = null;
         TrlCore_SqlTable_Voter  sqlvoter;

         // This local table shadows the field, so the database work stays apart from the grid
         // table until it is copied in below.
         sqlvoter = new TrlCore_SqlTable_Voter (context);

         // Gives the local table the same columns as the grid table, so that CopySelected lines up
         // column for column.
         SelectVoter (sqlvoter);

         intStatus = sqlvoter.SqlReadConditional (null, intId);
         if (intStatus != 0)
            return;

         if (sqlvoter.HouseholdId.Data != 0)
            ExtDesk_Util.DisplayError(context.@global.VoterTitle + " already assigned to a household -- cannot perform operation.");
         else
            {
            sqlvoter.BeginAuditTran (ref conn, 5498, intId, sqlvoter.GetDescription());

            sqlvoter.SqlRead (conn, intId);

         	if (sqlvoter.HouseholdId.Data != 0)
         	   throw new ExtCore_Exception ((string) null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Household.CS", "ActionAddVoter", 73);

            sqlvoter.HouseholdId.Data = sqlhousehold.HouseholdId.Data;

            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);

            if (sqlhousehold.PrimaryVoterId.Data == 0)
               {
               sqlhousehold.PrimaryVoterId.Data = sqlvoter.ContactId.Data;

               sqlhousehold.SqlUpdate (conn, sqlhousehold.HouseholdId.Data);

               // The flag is set after the voter's SqlUpdate, so it only marks the row copied into
               // the grid; Read works out the same flags from the household's ids.
               sqlvoter.IsHouseholdMember1.Data = true;
               }
            else if (sqlhousehold.SecondaryVoterId.Data == 0)
               {
               sqlhousehold.SecondaryVoterId.Data = sqlvoter.ContactId.Data;

               sqlhousehold.SqlUpdate (conn, sqlhousehold.HouseholdId.Data);

               sqlvoter.IsHouseholdMember2.Data = true;
               }

            sqlvoter.CommitAuditTran (ref conn);

            // this.sqlvoter is the grid table, and the argument is the local table that was just
            // written. CreateDataRow then adds the copied values as a new grid row.
            this.sqlvoter.CopySelected (sqlvoter, true);

            this.sqlvoter.CreateDataRow ();
            SetVoterCaption ();

            TabpageContact.DrawTabItemIfNeeded ();

            ExtCore_Util.DisplayResult (context, this, context.@global.VoterTitle + " " + sqlvoter.GetDescription () + " assigned to " + sqlhousehold.GetDescription () + " household.");
            }
         }

      /// <summary>
      /// The use count is checked twice. The first check runs without a connection, so the user
      /// gets an early refusal before the dialog. The second runs inside the transaction just
      /// before the delete, and it rolls back if members appeared in the meantime.
      /// </summary>
      public override void ActionDelete ()
         {
         DialogResult dlgresult;
         int     intUse;

         ExtCore_SqlConn sqlconn = null;

         intUse = sqlhousehold.GetUseCount (null);
         if (intUse != 0)
            {
            ExtDesk_Util.DisplayError ("Household has members -- cannot delete this record.");
            return;
            }

         // Button2 (Cancel) is the default, so pressing Enter does not delete.
         dlgresult = MessageBox.Show ("Household \"" + sqlhousehold.GetDescription () +
                                          "\" will be deleted.  Would you like to proceed?",
                                          "Warning",
                                          MessageBoxButtons.OKCancel,
                                          MessageBoxIcon.Warning,
                                          MessageBoxDefaultButton.Button2);

         if (dlgresult == DialogResult.Cancel)
            return;

         string strDescription;

         strDescription = "Delete Household Record: Id = " + sqlhousehold.HouseholdId.Data.ToString () + ", Name = " + sqlhousehold.HouseholdName.Text;

         sqlhousehold.BeginAuditTran (ref sqlconn, sqlhousehold.TableId, sqlhousehold.HouseholdId.Data, strDescription);

         intUse = sqlhousehold.GetUseCount (sqlconn);
         if (intUse != 0)
            {
            sqlhousehold.RollbackTran (sqlconn);
            ExtDesk_Util.DisplayError ("Household is in use -- cannot delete this record.");
            return;
            }

         sqlhousehold.SqlDelete (sqlconn, sqlhousehold.HouseholdId.Data);

         sqlhousehold.CommitAuditTran (ref sqlconn, 0, 0, null);

         // Once the commit is done, other lists holding this household are cleared, and the card
         // then closes with an OK result.
         DeleteRowsInRelatedLists ();

         ReturnToParentForm (System.Windows.Forms.DialogResult.OK);
         }

      /// <summary>
      /// Opens the voter finder as a modal dialog and assigns the chosen voter. A household that is
      /// not yet saved has id 0, so the member could not be linked to it, and the request is
      /// refused.
      /// </summary>
      public void OnClickAddVoter (object sender, System.EventArgs eventargs)
         {
         int intId;

         TrlDesk_Compact_FindVoter compactfindvoter;

         intId = 0;

         if (sqlhousehold.HouseholdId.Data == 0)
            {
            ExtDesk_Util.DisplayError (this, "Please save this household before adding one " + context.@global.VoterTitle + " to it.");
            return;
            }

         compactfindvoter = new TrlDesk_Compact_FindVoter (context, this);
         compactfindvoter.IsCreatingHouseholdMember = true;
         compactfindvoter.sqlhousehold = sqlhousehold;
         compactfindvoter.StrFirstName = "";
         compactfindvoter.StrLastName = "";
         compactfindvoter.SubjectVoterId = 0;
         compactfindvoter.LaunchAsModalDialog ();
         // FreeResources runs whether the dialog was cancelled or ActionAddVoter threw.
         try
            {
            if (compactfindvoter.DialogResult == DialogResult.Cancel)
               return;

            intId = compactfindvoter.VoterID;

            ActionAddVoter (intId);
            }
         finally
            {
            compactfindvoter.FreeResources ();
            }
         }

      /// <summary>
      /// Removes every checked member from the household. The function is refused while Save is
      /// enabled, meaning there are unsaved household edits, and it asks for confirmation with the
      /// checked count. Each voter is processed in its own audit transaction: its household slot,
      /// if it held one, is cleared to null, and its HouseholdId is set to null.
      /// </summary>
      public void OnClickRemove (object sender, System.EventArgs eventargs)
         {
         int               intCount, intI;
         DialogResult      dlgresult;
         ExtCore_SqlConn   sqlconn = null;

         if (Button_Save.Enabled)
            {
            ExtCore_Util.DisplayInformation (context, this, "Please save household updates before using this function -- press Save");
            return;
            }

         intCount = sqlvoter.GetIncludedCount ();
         if (intCount == 0)
            {
            ExtDesk_Util.DisplayError (this, "This function will remove all included members from this household.  However, none are currently included.  Please check those members that are to be removed.");
            return;
            }

         dlgresult = ExtDesk_MessageBox.VerifyIntent (this, intCount.ToString () + " members will be removed from this household.  Do you wish to proceed?");
         if (dlgresult != DialogResult.OK)
            return;

         int intErr;

         // This table selects ContactId only and serves just to check that the voter record still
         // exists in the database.
         var sqlvoternew = new TrlCore_SqlTable_Voter (context);
         sqlvoternew.SelectColumn (sqlvoternew.ContactId);

         // The loop runs backwards because DeleteDataRow removes rows as it goes. With three rows
         // where rows 0 and 2 are checked, row 2 is removed first and row 0 keeps its index.
         for (intI = sqlvoter.dtable.Rows.Count-1; intI >= 0; intI--)
            {
            intErr = sqlvoter.GetData (intI);
            if (intErr != 0)
               continue;

            if (!sqlvoter.Include.Data)
               continue;

            intErr = sqlvoternew.SqlReadConditional (null, sqlvoter.ContactId.Data);
            // When the voter can no longer be read, no database change is made, but the row is
            // still removed from the grid below.
            if (intErr == 0)
               {
               sqlvoter.BeginAuditTran (ref sqlconn, 5498, sqlvoter.ContactId.Data, "Remove from household: " + sqlvoter.GetDescription ());

               if (sqlvoter.ContactId.Data == sqlhousehold.PrimaryVoterId.Data)
                  {
                  sqlhousehold.PrimaryVoterId.NullValue = true;
                  sqlhousehold.SqlUpdate (sqlconn, sqlhousehold.HouseholdId.Data);
                  }
               else if (sqlvoter.ContactId.Data == sqlhousehold.SecondaryVoterId.Data)
                  {
                  sqlhousehold.SecondaryVoterId.NullValue = true;
                  sqlhousehold.SqlUpdate (sqlconn, sqlhousehold.HouseholdId.Data);
                  }

               sqlvoter.HouseholdId.NullValue = true;

               sqlvoter.SqlUpdate (sqlconn, sqlvoter.ContactId.Data);

               sqlvoter.CommitAuditTran (ref sqlconn);
               }

            sqlvoter.DeleteDataRow (sqlvoter.drow);
            }

         SetVoterCaption ();

         TabpageContact.DrawTabItemIfNeeded ();

         ExtCore_Util.DisplayResult (context, this, "Operation complete -- " + intCount.ToString () + " member(s) removed from household.");
         }

      /// <summary>
      /// The drag payload must be an int holding the voter id, because the cast below assumes it.
      /// </summary>
      public void OnDragDrop (object sender, DragEventArgs drageventargs)
         {
         int intId;

         intId = (int) drageventargs.Data.GetData (typeof (int));

         ActionAddVoter (intId);
         }

      protected override void PrepareControls (ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
         {
         // Activity events from the controls built by this layout go to ActionActivity.
         layout.EventHandler_Activity = new System.EventHandler (ActionActivity);

         layout.OpenSection ();

         layout.OpenColumn ();

         layout.CreateTextBox ("Name", 300, sqlhousehold.HouseholdName, true, 0, 0);
         layout.CreateTextBox ("Salutation Name", 300, sqlhousehold.SalutationName, true, 0, 0);
         layout.CreateTextBox ("Envelope Name", 300, sqlhousehold.EnvelopeName, true, 0, 0);

         layout.CloseColumn ();

         layout.CloseSection ();

         // DataPresentSupport is enabled on the tab control before the voters tab is created.
         TabControl.DataPresentSupport = true;

         PrepareControls_Voters ();
         }

      public override void PrepareMenu_Edit (ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
         {
         }

      public override void PrepareMenu_File (ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
         {
         }

      public override void PrepareToolStrip_User (ExtDesk_ToolStrip toolstrip)
         {
         toolstrip.AddSeparator ();

         ExtDesk_ToolStripLabel label;

         // A household with id 0 has not been saved yet, so the label reads "New Household"
         // instead of the description.
         if (sqlhousehold.HouseholdId.Data == 0)
            label = toolstrip.AddLabel ("New Household", null);
         else
            label = toolstrip.AddLabel (sqlhousehold.GetDescription (), null);

         label.SetFontBold ();
         }

      /// <summary>
      /// Prepares both tables and loads household intId together with its voters. The columns and
      /// tables are set up even for id 0, so a new card still gets an empty, bound grid, and 0 is
      /// returned. A missing household shows a message and returns 1.
      /// </summary>
      public override int Read (int intId)
         {
         sqlhousehold.SelectColumn (sqlhousehold.HouseholdId);
         sqlhousehold.SelectColumn (sqlhousehold.HouseholdName);
         sqlhousehold.SelectColumn (sqlhousehold.SalutationName);
         sqlhousehold.SelectColumn (sqlhousehold.EnvelopeName);
         sqlhousehold.SelectColumn (sqlhousehold.PrimaryVoterId);
         sqlhousehold.SelectColumn (sqlhousehold.SecondaryVoterId);
         sqlhousehold.SelectColumn (sqlhousehold.AdjustedByUser);

         sqlhousehold.CreateDataTable ();

         SelectVoter (sqlvoter);

         sqlvoter.CreateDataView ("", "");

         if (intId == 0)
            return 0;

         SqlGroupOpen ();

         int                     intErr;
         ExtCore_SqlParm         sqlparmId;

         // One integer parameter is shared by both reads in the group.
         sqlparmId = SqlGroupAddParm_Integer (intId);

         SqlGroupRead (sqlhousehold, sqlhousehold.SelectID_New (sqlparmId));

         SqlGroupRead (sqlvoter, sqlvoter.SelectRowsForHousehold (sqlparmId));

         SqlGroupClose ();

         // RecordID is set from the column that was read, so it stays 0 when no household row came
         // back.
         sqlhousehold.RecordID = sqlhousehold.HouseholdId.Data;

         intErr = 0;
         if (sqlhousehold.dtable.Rows.Count == 0)
            {
            MessageBox.Show ("Household " + intId.ToString () + " not found.");
            intErr = 1;
            }

         // Works out the member flags from the household's slot ids. A slot that is null is
         // skipped, so it never matches a voter. SetData then writes the flags back into each row.
         for (int intI = 0; intI < sqlvoter.dtable.Rows.Count; intI++)
            {
            sqlvoter.GetData (intI);

            if (!sqlhousehold.PrimaryVoterId.NullValue)
               {
               if (sqlhousehold.PrimaryVoterId.Data == sqlvoter.ContactId.Data)
                  sqlvoter.IsHouseholdMember1.Data = true;
               }

            if (!sqlhousehold.SecondaryVoterId.NullValue)
               {
               if (sqlhousehold.SecondaryVoterId.Data == sqlvoter.ContactId.Data)
                  sqlvoter.IsHouseholdMember2.Data = true;
               }

            sqlvoter.SetData ();
            }

         return intErr;
         }

      public void SelectVoter (TrlCore_SqlTable_Voter sqlvoter)
         {
         // Include is derived as the expression (0), so each loaded row starts unchecked until the
         // user ticks it for removal.
         sqlvoter.Include.Derivation = "(0)";

         sqlvoter.SelectColumn (sqlvoter.Include);
         sqlvoter.SelectColumn (sqlvoter.ContactId);
         sqlvoter.SelectColumn (sqlvoter.LastName);
         sqlvoter.SelectColumn (sqlvoter.FirstName);
         sqlvoter.SelectColumn (sqlvoter.MiddleName);
         sqlvoter.SelectColumn (sqlvoter.BirthDate);
         sqlvoter.SelectColumn (sqlvoter.Sex);
         sqlvoter.SelectColumn (sqlvoter.HouseholdId);
         sqlvoter.SelectColumn (sqlvoter.IsHouseholdMember1);
         sqlvoter.SelectColumn (sqlvoter.IsHouseholdMember2);

         sqlvoter.CreateDataTable ();
         }

      /// <summary>
      /// Opens the voter card for the clicked voter's ContactId; the row index is not used.
      /// </summary>
      public void OnClick_OpenVoter (int intRow, int intId)
         {
         TrlDesk_Card_Voter cardvoter = new TrlDesk_Card_Voter (context, this);
         cardvoter.RecordID = intId;
         cardvoter.LaunchAsMDIForm (true);
         }

      public void PrepareControls_Voters ()
         {
         ExtDesk_TabPage tabpage;
         ExtDesk_Layout  layout;

         // The tab caption is the voter title with "s" added.
         tabpage = CreateTabPage (context.@global.VoterTitle + "s");
         layout = tabpage.OpenLayout ();
         layout.y += 5;
         layout.OpenColumn ();

         // The members of the household; a click on the id or name opens the contact card.
         DatagridVoter = layout.CreateDataGridUnit (tabpage.Width, tabpage.Height - 5);
         DatagridVoter.AllowExport = context.@global.AllowExport;
         DatagridVoter.PrepareBase ();
         DatagridVoter.SetDataSource (sqlvoter);
         DatagridVoter.AnchorAllSides ();

         // Both link columns pass ContactId, so clicking either the id or the last name opens the
         // same voter.
         DatagridVoter.CreateLinkColumn (sqlvoter.ContactId, "ID", 60, new ExtCore_Delegate_OpenExisting (OnClick_OpenVoter), sqlvoter.ContactId);
         DatagridVoter.CreateLinkColumn (sqlvoter.LastName, "Last Name", 110, new ExtCore_Delegate_OpenExisting (OnClick_OpenVoter), sqlvoter.ContactId);
         DatagridVoter.CreateTextBoxColumn (sqlvoter.FirstName, "First Name", 100);
         DatagridVoter.CreateTextBoxColumn (sqlvoter.MiddleName, "Middle Name", 80);
         DatagridVoter.CreateTextBoxColumn_Date (sqlvoter.BirthDate, "Birth Date");
         DatagridVoter.CreateTextBoxColumn (sqlvoter.Sex, "Sex", 40);
         DatagridVoter.CreateCheckBoxColumn (sqlvoter.IsHouseholdMember1, "Member 1", 50);
         DatagridVoter.CreateCheckBoxColumn (sqlvoter.IsHouseholdMember2, "Member 2", 50);
         DatagridVoter.PrepareHandlers ();

         layout.CloseColumn ();
         tabpage.CloseLayout ();

         SetVoterCaption ();
         }

      public void SetVoterCaption ()
         {
         // The count comes from the data view, so it reflects the rows currently in the view after
         // adds and removals.
         DatagridVoter.CaptionText = context.@global.VoterTitle + " List [" + this.sqlvoter.dataview.Count.ToString () + " records found]";
         }

      public override void Update_After (ExtCore_SqlConn sqlconn)
         {
         }

      public override void Update_Before (ExtCore_SqlConn sqlconn)
         {
         // Every save through the card marks the household as adjusted by a user.
         sqlhousehold.AdjustedByUser.Data = true;
         }
      }
   }
