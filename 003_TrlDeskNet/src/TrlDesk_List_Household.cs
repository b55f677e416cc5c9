/*
 * Lists households together with their primary and secondary voter. Each voter is reached by an
 * outer join, so households with no members still appear. The constructor builds the joined table
 * once and hands it to the base list as sqltable. SetSqlSelect and SetHeading choose the columns,
 * and SetSqlWhere can narrow the rows to those the logged-on user may see. Two File menu actions
 * delete the included households in a single audited transaction. One first detaches any member
 * voters; the other deletes only households whose UseCount is zero. Both actions first make sure
 * the columns they need are loaded, because the grid query does not select them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ExtDesk = ExtDeskNet;
using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
{
    public class TrlDesk_List_Household : TrlDesk_Panel_List
	{
        /// <summary>
        /// The joined household table. Its sqlvoterPrimary and sqlvoterSecondary sub-tables exist
        /// only after the JoinOuter calls in the constructor, so later code that reads them depends
        /// on that setup.
        /// </summary>
        TrlCore.TrlCore_SqlTable_Household sqlhousehold { get; set; }

        public TrlDesk_List_Household(TrlCore.TrlCore_Context context) : base(context)
        {
            EnableMenuEdit = true;
            EnableMenuFile = true;

            ShowSummary_Total = true;

            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            // Editing is allowed only when the global settings allow voter updates; otherwise
            // AllowEdit keeps whatever value the base class gave it.
            if (context.global.AllowUpdate_Voter) AllowEdit = true;
            // The grid is not filled when the panel opens.
            LoadDataGridAtStartup = false;

 			sqlhousehold = new TrlCore.TrlCore_SqlTable_Household(context);
			sqlhousehold.JoinOuter_PrimaryVoter();
			// Labels the joined voter columns with the configured voter title. For example, a
			// title of "Voter" gives "Voter 1" and "Voter 2".
			sqlhousehold.sqlvoterPrimary.DisplayName = context.global.VoterTitle + " 1";

 			sqlhousehold.JoinOuter_SecondaryVoter();
			sqlhousehold.sqlvoterSecondary.DisplayName = context.global.VoterTitle + " 2";

            //Primary voter addresses
              // DefaultDisplay, Home, Mailing, Registration and Work address
            sqlhousehold.sqlvoterPrimary.JoinOuter_DefaultDisplayAddress();
            // The += appends the address kind to the display name the join produced, so the five
            // address joins can be told apart.
            sqlhousehold.sqlvoterPrimary.sqladdressDefaultDisplay.DisplayName += "DefaultDisplay";

            sqlhousehold.sqlvoterPrimary.JoinOuter_HomeAddress();
            sqlhousehold.sqlvoterPrimary.sqladdressHome.DisplayName += "Home";

            sqlhousehold.sqlvoterPrimary.JoinOuter_MailingAddress();
            sqlhousehold.sqlvoterPrimary.sqladdressMailing.DisplayName += "Mailing";


            sqlhousehold.sqlvoterPrimary.JoinOuter_RegistrationAddress();
            sqlhousehold.sqlvoterPrimary.sqladdressRegistration.DisplayName += "Registration";
            sqlhousehold.sqlvoterPrimary.JoinOuter_WorkAddress();
            sqlhousehold.sqlvoterPrimary.sqladdressWork.DisplayName += "Work";

            //Secondary voter addresses
              // Only the home address is joined for the secondary voter.
            sqlhousehold.sqlvoterSecondary.JoinOuter_HomeAddress("TB046796");
            sqlhousehold.sqlvoterSecondary.sqladdressHome.DisplayName += "Home";


            sqlhousehold.sqlvoterPrimary.LinksEnabled = true;
   			sqlhousehold.sqlvoterSecondary.LinksEnabled = true;
            sqlhousehold.ShowProgressBarDuringLoad = true;
            // The load row limit and verify threshold come from global settings rather than being
            // fixed here.
            sqlhousehold.intLoadMaxRows = context.global.LoadMaxRows;
			sqlhousehold.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;

            // Assigned only after every join is set up, so the base list receives the fully joined
            // table.
            sqltable = sqlhousehold;

            TreeNodeImage = ExtDesk.ExtDesk_Icon.home_purple16;
            LaunchTitle = "Household List";
            LaunchProgressMessage = "Preparing household list...";
		}

        public override void ActionOpenNew()
        {
            ExtDesk.ExtDesk_Panel_Card cardNode = new TrlDesk_Card_Household(context, this);
            cardNode.RecordID = 0;
            // Unlike the other lists, the new household card opens as a non-modal MDI form, so
            // this method returns at once and does not free it.
            cardNode.LaunchAsMDIForm();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            TrlDesk_List_Household listNode = new TrlDesk_List_Household(context);
            // This class has no constructor that takes the creating form, so formCreator is set
            // after construction and before the launch.
            listNode.formCreator = (ExtDesk.ExtDesk_Form) sender;
            listNode.LaunchAsMDIForm(true);
        }

        //================================================================
        public void OnClickDelete(object sender, EventArgs evArgs)
        {
			int delcnt = 0;
            string cStr;
			bool upd;

            TrlCore.TrlCore_SqlTable_Voter sqlvoter;
			ExtCore.ExtCore_SqlConn sqlconn = null;


			// Stops early with an error message when the visible list is empty.
			if (sqlhousehold.ViewRowCount == 0)
			{
				TrlCore.TrlCore_Util.DisplayEmptyHouseholdListError(context);
                return;
			}

 			cStr = "This function will delete all included household records in the current list after disassociating any member " + context.global.VoterTitlePlural.ToLower() + ".  Do you wish to proceed?";
			DialogResult res = ExtDesk.ExtDesk_MessageBox.VerifyIntent(this, cStr);
			if (res == DialogResult.Cancel) return;

			// The grid query does not select the voter IDs, so they are loaded here before the
			// loop reads PrimaryVoterId and SecondaryVoterId. If the user cancels that load,
			// nothing is deleted.
			sqlhousehold.EnsureDataPresentOpen();
			sqlhousehold.EnsureSelected(sqlhousehold.HouseholdId);
			sqlhousehold.EnsureSelected(sqlhousehold.HouseholdName);
			sqlhousehold.EnsureSelected(sqlhousehold.PrimaryVoterId);
			sqlhousehold.EnsureSelected(sqlhousehold.SecondaryVoterId);
			sqlhousehold.EnsureDataPresentClose();

			if (sqlhousehold.EnsureDataPresentCancelled) return;


			sqlvoter = new TrlCore.TrlCore_SqlTable_Voter (context);

			// The voter table updates only HouseholdId, and is reused for every household in the
			// loop.
			sqlvoter.SelectColumn(sqlvoter.HouseholdId);

            ProgressOpen(sqlhousehold.dtable.Rows.Count);


			try
			{
				string auddesc = "Delete Household Records";
				sqlhousehold.BeginAuditTran(100, ref sqlconn, sqlhousehold.TableId, 0, auddesc);

				// Counts down from the last row, so rows removed by RemoveCurrentDataRow do not
				// shift the indices still to be visited. A cancel breaks out of the loop, and the
				// deletions made before it are still committed below.
				for (int i = sqlhousehold.dtable.Rows.Count - 1; i >= 0; i--)
				{
					sqlhousehold.GetData(i);

					ProgressStep();
					if (ProgressForm.Cancel)
					{
						break;
					}
					if (!sqlhousehold.RowIncluded) continue;

                    cStr = "Deleting household records -- " + i.ToString()  + " household records processed.";

					ProgressMessage (cStr);

				   upd = false;
				   // Clears the household's own links to its voters and writes them back only if
				   // at least one was set.
				   if (sqlhousehold.PrimaryVoterId.Data !=0)
				   {				   
					  sqlhousehold.PrimaryVoterId.NullValue = true;
					  upd = true;
				   }
				   if (sqlhousehold.SecondaryVoterId.Data != 0)
				   {
					  sqlhousehold.SecondaryVoterId.NullValue = true;
					  upd = true;
				   }
				   if (upd) sqlhousehold.SqlUpdate(sqlconn, sqlhousehold.HouseholdId.Data);
				   
				   // Nulls HouseholdId on every voter that points at this household, then deletes
				   // the household row. This order removes the references before the record they
				   // point to.
				   sqlvoter.SqlInitialize();
				   sqlvoter.HouseholdId.NullValue = true;
				   sqlvoter.AltWhere(sqlvoter.HouseholdId, "=", sqlhousehold.HouseholdId.Data);
				   sqlvoter.SqlUpdate(sqlconn);

				   sqlhousehold.SqlDelete(sqlconn, sqlhousehold.HouseholdId.Data);
				   // Drops the deleted row from the loaded table too, so the grid no longer shows
				   // it.
				   sqlhousehold.RemoveCurrentDataRow();
				   delcnt++;

  				   sqlhousehold.CheckpointIfLimitReached(ref sqlconn);
				}

				// The commit happens only if the loop ends without an exception. In either case
				// the finally block closes the progress window.
				sqlhousehold.CommitAuditTran(ref sqlconn);

			}
			finally
			{
				ProgressClose();
			}

			cStr = delcnt.ToString() + " household records deleted.";
			ExtCore.ExtCore_Util.DisplayResult(context, (object)this, cStr);
		}

        //================================================================

        public void OnClickDeleteNonReferenced(object sender, EventArgs evArgs)
        {
			int delcnt = 0;
            string cStr;

			// Stops early with an error message when the visible list is empty.
			if (sqlhousehold.ViewRowCount == 0)
			{
				TrlCore.TrlCore_Util.DisplayEmptyHouseholdListError(context);
                return;
			}

 			cStr = "This function will delete all included household records in the current list that are not in use.  Do you wish to proceed?";
			DialogResult res = ExtDesk.ExtDesk_MessageBox.VerifyIntent(this, cStr);
			if (res == DialogResult.Cancel) return;

			// UseCount is not in the grid query, so it is loaded here so that unused households
			// can be picked out.
			sqlhousehold.EnsureDataPresentOpen();
			sqlhousehold.EnsureSelected(sqlhousehold.HouseholdId);
			sqlhousehold.EnsureSelected(sqlhousehold.HouseholdName);
			sqlhousehold.EnsureSelected(sqlhousehold.UseCount);
			sqlhousehold.EnsureDataPresentClose();

			if (sqlhousehold.EnsureDataPresentCancelled) return;

 			ExtCore.ExtCore_SqlConn sqlconn = null;

            ProgressOpen(sqlhousehold.ViewRowCount);

            try
			{
				string auddesc = "Delete non-referenced households";
				sqlhousehold.BeginAuditTran(25, ref sqlconn, sqlhousehold.TableId, 0, auddesc);

				// Walks the rows in view order through GetDataThruView and removes no rows from
				// the table, so a forward loop is enough.
				for (int i = 0; i < sqlhousehold.ViewRowCount; i++)													
				{
					sqlhousehold.GetDataThruView(i);
					ProgressStep();
					if (ProgressForm.Cancel)
					{
						break;
					}
					if (!sqlhousehold.RowIncluded) continue;
					cStr = "Deleting non-referenced household records -- " + i.ToString()  + " household records processed.";
					ProgressMessage (cStr);

                    // Households that are still referenced are skipped, so only those with a
                    // UseCount of zero are deleted.
                    if (sqlhousehold.UseCount.Data != 0) continue;
                    
					// An exception from the delete is caught, so the loop goes on to the next row.
					try 
					{
						sqlhousehold.SqlDelete(sqlconn, sqlhousehold.HouseholdId.Data);
					}
					catch (Exception)
					{
					}

					sqlhousehold.CheckpointIfLimitReached(ref sqlconn);
					delcnt++;
				}

				sqlhousehold.CommitAuditTran(ref sqlconn);

			}
			finally
			{
				ProgressClose();
			}


			cStr = delcnt.ToString() + " household records deleted.";
			ExtCore.ExtCore_Util.DisplayResult(context, (object)this, cStr);
		}

        //================================================================

        public void OnClickSetVoterAttributes(object sender, EventArgs evArgs)
        {
			
			if (sqlhousehold.ViewRowCount == 0)
			{
				TrlCore.TrlCore_Util.DisplayEmptyHouseholdListError(context);
                return;
			}

            // The dialog gets this list's own household table, so it works on the rows already
            // loaded here.
            TrlDesk_Compact_SetHouseholdMemberAttributes compactNode = new TrlDesk_Compact_SetHouseholdMemberAttributes (context, formContainer);
 			compactNode.sqlhousehold = sqlhousehold;
            compactNode.LaunchAsModalDialog();
            compactNode.FreeResources();
        }

        //================================================================

        protected override void PrepareControls(ExtDesk.ExtDesk_Panel panel, ExtDesk.ExtDesk_Layout layout)
        {
            SetWindowTitle("Household List");
        }

        //================================================================

        public override void PrepareMenu_Edit(ExtDesk.ExtDesk_ToolStripDropDownButton menuedit, ExtDesk.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
 			// The attribute action is always added to the Edit menu, while the File menu's first
 			// delete action depends on a global setting.
 			menuedit.Add("Set Household Member Attributes...", OnClickSetVoterAttributes);
		}

        //================================================================
        public override void PrepareMenu_File (ExtDesk.ExtDesk_ToolStripDropDownButton menufile, ExtDesk.ExtDesk_ToolStripMenuItem menufileinternalsi) 
		{             
			// Delete Included Households is offered only when mass updates are allowed. Delete
			// Unused is always added.
			if (context.global.AllowMassUpdate) menufile.Add("Delete", "Delete Included Households",  ExtDesk.ExtDesk_Icon.deletelist16, OnClickDelete);
			menufile.Add("Delete Unused", "Delete Unused Households",  ExtDesk.ExtDesk_Icon.deletelist16, OnClickDeleteNonReferenced);
		}


        //================================================================

        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqlhousehold.HouseholdId, "HH ID", 50);
            CreateLinkColumn(sqlhousehold.HouseholdName, "Household Name", 185);
   			CreateTextBoxColumn(sqlhousehold.SalutationName, "Household Salutation Name", 120);     
            CreateTextBoxColumn(sqlhousehold.EnvelopeName, "Household Envelope Name", 170);
            // Each voter's columns are labelled with the configured voter title and suffixed (1)
            // or (2) for the primary or secondary voter.
            CreateLinkColumn(sqlhousehold.sqlvoterPrimary.ContactId, context.global.VoterTitle + " ID (1)", 60);
            CreateLinkColumn(sqlhousehold.sqlvoterPrimary.LastName, "Last Name (1)", 80);
            CreateLinkColumn(sqlhousehold.sqlvoterPrimary.FirstName, "First Name (1)", 80);
            CreateLinkColumn(sqlhousehold.sqlvoterPrimary.MiddleName, "MI (1)", 40);

 			CreateLinkColumn(sqlhousehold.sqlvoterSecondary.ContactId, context.global.VoterTitle + " ID (2)", 60);
            CreateLinkColumn(sqlhousehold.sqlvoterSecondary.LastName, "Last Name (2)", 80);
            CreateLinkColumn(sqlhousehold.sqlvoterSecondary.FirstName, "First Name (2)", 80);
            CreateLinkColumn(sqlhousehold.sqlvoterSecondary.MiddleName, "MI (2)", 40);
        }
        

        //================================================================

        public override void SetSqlSelect()
        {
            // PrimaryVoterId, SecondaryVoterId and UseCount are not selected here, which is why
            // the delete handlers must load them on demand.
            SelectClear();

            SelectColumn(sqlhousehold.Include);

            SelectColumn(sqlhousehold.HouseholdId);
            SelectColumn(sqlhousehold.HouseholdName);
            SelectColumn(sqlhousehold.sqlvoterPrimary.ContactId);
            SelectColumn(sqlhousehold.sqlvoterPrimary.LastName);
            SelectColumn(sqlhousehold.sqlvoterPrimary.FirstName);
            SelectColumn(sqlhousehold.sqlvoterPrimary.MiddleName);
            SelectColumn(sqlhousehold.sqlvoterSecondary.ContactId);
            SelectColumn(sqlhousehold.sqlvoterSecondary.LastName);
            SelectColumn(sqlhousehold.sqlvoterSecondary.FirstName);
            SelectColumn(sqlhousehold.sqlvoterSecondary.MiddleName);
            SelectColumn(sqlhousehold.SalutationName);
            SelectColumn(sqlhousehold.EnvelopeName);
        }

        //================================================================

		public override  void SetSqlWhere()
        {
            string sql2;
            string sqlor, sqlnull;

            TrlCore.TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;

            // When search is disabled, the method returns before strWhere is assigned, so the
            // previous filter stays in place.
            if (DisableSearch) return ;

            string sql1 = GetSql();

            // With the user filter on, the base condition is ANDed with: primary filter OR
            // secondary filter OR (both voter IDs null). A household passes if either member is
            // visible to the user, or if it has no members at all.
            if (sqluser.ApplyUserFilter.Data)
            {
                //Filter Primary Voter
                sqlor = TrlCore.TrlCore_SqlTable_Voter.GetUserFilter_Static (context, sqlhousehold.PrimaryVoterId.SqlColName);

                //Filter Secondary Voter
                sqlor = ExtCore.ExtCore_SqlTable.StringFromOr(context, sqlor, TrlCore.TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlhousehold.SecondaryVoterId.SqlColName));

                // Filter households without voters.
                sqlnull = ExtCore.ExtCore_SqlTable.StringFromNull (context, sqlhousehold.PrimaryVoterId);
                sqlnull = ExtCore.ExtCore_SqlTable.StringFromNullAnd(context, sqlnull, sqlhousehold.SecondaryVoterId);

                sql2 = ExtCore.ExtCore_SqlTable.StringFromOr (context, sqlor, sqlnull);
                sql1 = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql1, sql2);
            }

            // The final condition is stored on the table. Without the user filter, it is just the
            // base list's SQL.
            sqlhousehold.strWhere = sql1;
        }

    }

}
