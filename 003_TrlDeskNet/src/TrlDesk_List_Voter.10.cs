/*
 * Menu handlers for a voter list panel that change fields on the rows of the shared sqlvoter
 * table. One handler opens a modal dialog over the list. Two handlers fill in a missing registered
 * voter id by matching each row's name and home address against a state voter database (Colorado
 * or D.C.), saving each find under its own audit transaction. Four handlers set or clear e-mail
 * flags in one pass over the loaded data table, under a single audit transaction. Each handler
 * makes sure the columns it reads are loaded, drives a cancellable progress form, and reports how
 * many rows it updated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.Schedule;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
  {
    /// <summary>
    /// Opens the set-attribute dialog on this panel's own sqlvoter list, so the dialog works on
    /// these rows. Resources are freed only after the modal dialog returns.
    /// </summary>
    public void OnClickSetAttribute(Object sender, EventArgs evArgs)
    {
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
        return;
      }

      TrlDesk_Compact_SetAttribute frm = new TrlDesk_Compact_SetAttribute(context,formContainer);
      frm.sqlvoter = sqlvoter;
      frm.LaunchAsModalDialog();
      frm.FreeResources();
    }
    /// <summary>
    /// Fills in a blank registered voter id for each included row by finding the same person in the
    /// Colorado voter database. tmpsqlvoter is a scratch table bound to that database, and match
    /// compares the current sqlvoter row against it by name and home address. On a hit, the id read
    /// into tmpsqlvoter is copied across and saved. Rows that already have an id are never
    /// overwritten.
    /// </summary>
    public void OnClickSetCORegisteredVoterId(Object sender, EventArgs evArgs)
    {
      int rc;
      int updates = 0;
      string msg, auditdescription;
      ExtCore_SqlConn sqlconnection = null;
      ExtCore_SqlConn sqlconnection2 = null;
      TrlCore_VoterMergeTable_NameAddress match;

      // The view is checked first, so an empty list shows the error and never reaches the
      // confirmation prompt.
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
      }

			TrlCore_SqlTable_Voter tmpsqlvoter = new TrlCore_SqlTable_Voter(context);
			// The home address join gives the scratch table the address columns that the matcher
			// compares with the list's home address.
			tmpsqlvoter.JoinOuter_HomeAddress();

			msg = "Using name and address information, Trail Blazer will attempt to find and set the CO registered voter id for all included " + 
				context.global.VoterTitlePlural.ToLower() + " in current list.";
			DialogResult dlgrc = ExtDesk_MessageBox.VerifyIntent(this,msg);
			if (dlgrc == DialogResult.Cancel) return;
        
			// The scratch table is pointed at the Colorado database before its connection opens.
			// The finally block closes this bulk connection.
			tmpsqlvoter.sqldatabase = context.global.sqldatabaseUSAColorado;
			sqlconnection2 = tmpsqlvoter.OpenConnection(SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk, false);

			// The columns between open and close are the ones the matcher and the audit
			// description read. A new match criterion needs its column selected here and in the
			// scratch table below.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.NickName);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected(sqlvoter.BirthDate);
			sqlvoter.EnsureDataPresentClose();
			// Home address becomes the active address of the list for the whole loop, and the
			// finally block resets it to null. Setting the scratch table's address the same way
			// keeps both sides comparing the same kind of address.
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;

			tmpsqlvoter.sqladdress = tmpsqlvoter.sqladdressHome;
			match = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			match.sqlvoter = sqlvoter;
			match.sqlvoterDupl = tmpsqlvoter;

			tmpsqlvoter.SelectColumn(tmpsqlvoter.ContactId);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.LastName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.FirstName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.MiddleName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.NickName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.Street);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.Street2);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.Street3);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.ZipCode);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.VoterNumber);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.BirthDate);
			// The scratch columns mirror the list columns, so a matched row supplies VoterNumber
			// in the field that is copied below.
			tmpsqlvoter.CreateDataTable();

			ProgressOpen(sqlvoter.ViewRowCount);
			try
			{
				// The loop walks the view rather than the raw data table, so only rows visible in
				// the list are touched. ProgressStep runs before any skip, so every visited row
				// advances the bar.
				for (int i1=0; i1<sqlvoter.ViewRowCount; i1++)
				{
					sqlvoter.GetDataThruView(i1);

					ProgressStep();
					// Cancel takes effect before the current row is examined. Rows already updated
					// stay saved because each one was committed on its own.
					if (ProgressForm.Cancel) break;

					msg = "Find/set registered voter id -- " + i1.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + updates.ToString() +  " updates occurred.";
					ProgressMessage(msg);
        
					if (sqlvoter.RowIncluded == false) continue;

					// Only blank ids are filled. A row whose VoterNumber is "12345" is skipped,
					// while a row with "" goes to the matcher.
					if (sqlvoter.VoterNumber.Text != "") continue;

					
					// A nonzero result leaves the row untouched. Only on zero is the id copied
					// from tmpsqlvoter.
					rc = match.ReadDuplicate(sqlconnection);
					if (rc != 0) continue;

					sqlvoter.VoterNumber.Text = tmpsqlvoter.VoterNumber.Text;
					auditdescription = "Set Registered Voter ID: " + sqlvoter.GetDescription();
					// Each row runs begin audit, update by contact id, SetData, then commit. The
					// connection is passed by ref, so whatever BeginAuditTran leaves in
					// sqlconnection is the connection SqlUpdate and CommitAuditTran use.
					sqlvoter.BeginAuditTran(ref sqlconnection,sqlvoter.TableId,sqlvoter.ContactId.Data,auditdescription);
					sqlvoter.SqlUpdate(sqlconnection,sqlvoter.ContactId.Data);
					sqlvoter.SetData();
					sqlvoter.CommitAuditTran(ref sqlconnection);

					updates++;

				} // End loop, all rows in view.
			} // End try block.

			finally
			{
				ProgressClose();
				sqlconnection2.Close();
				sqlvoter.sqladdress = null;
			} // End finally block.
        
			// The count covers only rows actually written. Skipped, unmatched and not-yet-reached
			// rows after a cancel are not counted.
			msg = "Find/set registered voter id operation complete, " + updates.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context,this,msg);
		}
    /// <summary>
    /// Same flow as the Colorado handler, except the scratch table reads the D.C. voter database. A
    /// change to the columns or the matching has to be made in both handlers.
    /// </summary>
    public void OnClickSetDCRegisteredVoterId(Object sender, EventArgs evArgs)
    {
      int rc;
      int updates = 0;
      string msg, auditdescription;
      ExtCore_SqlConn sqlconnection = null;
      ExtCore_SqlConn sqlconnection2 = null;
      TrlCore_VoterMergeTable_NameAddress match;

      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
      }

			TrlCore_SqlTable_Voter tmpsqlvoter = new TrlCore_SqlTable_Voter(context);
			tmpsqlvoter.JoinOuter_HomeAddress();

			msg = "Using name and address information, Trail Blazer will attempt to find and set the Washington D.C. registered voter id for all included " + 
				context.global.VoterTitlePlural.ToLower() + " in current list.";
			DialogResult dlgrc = ExtDesk_MessageBox.VerifyIntent(this,msg);
			if (dlgrc == DialogResult.Cancel) return;
        
			// This is the only step that differs from the Colorado handler: the scratch table is
			// bound to the D.C. database.
			tmpsqlvoter.sqldatabase = context.global.sqldatabaseUSADC;
			sqlconnection2 = tmpsqlvoter.OpenConnection(SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk, false);

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.NickName);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected(sqlvoter.BirthDate);
			sqlvoter.EnsureDataPresentClose();
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;

			tmpsqlvoter.sqladdress = tmpsqlvoter.sqladdressHome;
			match = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			match.sqlvoter = sqlvoter;
			match.sqlvoterDupl = tmpsqlvoter;

			tmpsqlvoter.SelectColumn(tmpsqlvoter.ContactId);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.LastName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.FirstName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.MiddleName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.NickName);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.Street);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.Street2);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.Street3);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.sqladdressHome.ZipCode);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.VoterNumber);
			tmpsqlvoter.SelectColumn(tmpsqlvoter.BirthDate);
			tmpsqlvoter.CreateDataTable();

			ProgressOpen(sqlvoter.ViewRowCount);
			try
			{
				for (int i1=0; i1<sqlvoter.ViewRowCount; i1++)
				{
					sqlvoter.GetDataThruView(i1);

					ProgressStep();
					if (ProgressForm.Cancel) break;

					msg = "Find/set registered voter id -- " + i1.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + updates.ToString() +  " updates occurred.";
					ProgressMessage(msg);
        
					if (sqlvoter.RowIncluded == false) continue;

					if (sqlvoter.VoterNumber.Text != "") continue;

					
					rc = match.ReadDuplicate(sqlconnection);
					if (rc != 0) continue;

					sqlvoter.VoterNumber.Text = tmpsqlvoter.VoterNumber.Text;
					auditdescription = "Set Registered Voter ID: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(ref sqlconnection,sqlvoter.TableId,sqlvoter.ContactId.Data,auditdescription);
					sqlvoter.SqlUpdate(sqlconnection,sqlvoter.ContactId.Data);
					sqlvoter.SetData();
					sqlvoter.CommitAuditTran(ref sqlconnection);

					updates++;

				} // End loop, all rows in view.
			} // End try block.

			finally
			{
				ProgressClose();
				sqlconnection2.Close();
				sqlvoter.sqladdress = null;
			} // End finally block.
        
			msg = "Find/set registered voter id operation complete, " + updates.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context,this,msg);
		}
    /// <summary>
    /// Clears the abuse-reported flag on included rows that have at least one e-mail address. It
    /// loops over dtable directly and wraps all writes in one audit transaction opened before the
    /// loop and committed after it.
    /// </summary>
    public void OnClickSetEmailAbuseFalse(Object sender, EventArgs evArgs)
    {
      ExtCore_SqlConn sqlconnection = null;
      bool modified;
      int updates = 0;
      string msg;
      int rc;

      // Here the confirmation comes before the empty-list check, so an empty list shows the prompt
      // and then the error.
      msg = "This function will set the e-mail abuse flag to " +
        "false for all " + context.global.VoterTitlePlural.ToLower() +
        " in the current list with e-mail addresses.  Do you wish to proceed?";

      DialogResult dlgrc = ExtDesk_MessageBox.VerifyIntent(this,msg);
      if (dlgrc == DialogResult.Cancel) return;
      
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
      }

      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
      sqlvoter.EnsureDataPresentClose();
      // If the user cancels the data load, the handler returns before the progress form opens or
      // any transaction begins.
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen(sqlvoter.dtable.Rows.Count);
      try
      {
				sqlvoter.BeginAuditTran(100,ref sqlconnection,0,0,"Set e-mail abuse flag = false");
				for (int i1=0; i1<sqlvoter.dtable.Rows.Count; i1++)
				{
					// A nonzero GetData result skips the row. This also skips the ProgressStep at
					// the end of the loop body.
					rc = sqlvoter.GetData(i1);
					if (rc != 0) continue;

					msg = i1.ToString() + " of " +
						sqlvoter.dtable.Rows.Count.ToString() + " " +
						context.global.VoterTitlePlural;

					ProgressMessage(msg);

					if (ProgressCancel) break;

					if (sqlvoter.RowIncluded == false) continue;
					// Rows whose flag is already false are skipped before any write. Example: flag
					// true, EmailAddress "", AltEmailAddress "a@b" is set false and counted.
					if (sqlvoter.EmailReportedAsAbuse.Data == false) continue;
					modified = false;
					// AssignIfDifferent sets modified only when the value changes. A row with
					// neither address keeps its flag and is not written.
					if (sqlvoter.EmailAddress.Text != "" || sqlvoter.AltEmailAddress.Text != "") sqlvoter.EmailReportedAsAbuse.AssignIfDifferent(false,ref modified);
	        
					if (modified)
					{
						sqlvoter.SqlUpdate(sqlconnection,sqlvoter.ContactId.Data);
						// Runs after each write, with the connection passed by ref, so the helper
						// can replace sqlconnection between rows. Unchanged rows never reach it.
						sqlvoter.CheckpointIfLimitReached(ref sqlconnection);
						updates++;
					}

					ProgressStep();
				} // End for all rows included in DataTable.
				// The commit is reached when the loop finishes or is cancelled. An exception skips
				// it, since the finally block only closes the progress form.
				sqlvoter.CommitAuditTran(ref sqlconnection);
      } // End try block.

      finally
      {
        ProgressClose();
      } // End finally block.

      msg = "E-Mail abuse flag set off for " + updates.ToString() + " " + context.global.VoterTitlePlural;
			ExtCore_Util.DisplayResult(context,this,msg);
    }
    /// <summary>
    /// Mirror of the clear handler: sets the abuse flag true on included rows with at least one
    /// address and skips rows already true. Checking the flag before RowIncluded does not change
    /// which rows are written.
    /// </summary>
    public void OnClickSetEmailAbuseTrue(Object sender, EventArgs evArgs)
    {
      ExtCore_SqlConn sqlconnection = null;
      bool modified;
      int updates = 0;
      string msg;
      int rc;

      msg = "This function will set the e-mail abuse flag to " +
        "true for all " + context.global.VoterTitlePlural.ToLower() +
        " in the current list with e-mail addresses.  Do you wish to proceed?";

      DialogResult dlgrc = ExtDesk_MessageBox.VerifyIntent(this,msg);
      if (dlgrc == DialogResult.Cancel) return;
      
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
      }

      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen(sqlvoter.dtable.Rows.Count);
      try
      {
				sqlvoter.BeginAuditTran(100,ref sqlconnection,0,0,"Set e-mail abuse flag = true");
				for (int i1=0; i1<sqlvoter.dtable.Rows.Count; i1++)
				{
					rc = sqlvoter.GetData(i1);
					if (rc != 0) continue;

					msg = i1.ToString() + " of " +
						sqlvoter.dtable.Rows.Count.ToString() + " " +
						context.global.VoterTitlePlural;

					ProgressMessage(msg);

					if (ProgressCancel) break;

					if (sqlvoter.EmailReportedAsAbuse.Data == true) continue;
					if (sqlvoter.RowIncluded == false) continue;
					modified = false;
					if (sqlvoter.EmailAddress.Text != "" || sqlvoter.AltEmailAddress.Text != "") sqlvoter.EmailReportedAsAbuse.AssignIfDifferent(true,ref modified);
	        
					if (modified)
					{
						sqlvoter.SqlUpdate(sqlconnection,sqlvoter.ContactId.Data);
						sqlvoter.CheckpointIfLimitReached(ref sqlconnection);
						updates++;
					}

					ProgressStep();
				} // End for all rows included in DataTable.
				sqlvoter.CommitAuditTran(ref sqlconnection);
      } // End try block.

      finally
      {
        ProgressClose();
      } // End finally block.

      msg = "E-Mail abuse flag set on for " + updates.ToString() + " " + context.global.VoterTitlePlural;
			ExtCore_Util.DisplayResult(context,this,msg);
    }
    /// <summary>
    /// Clears the two awaiting-opt-in flags independently, each only when its own address is
    /// non-empty. Example: EmailAddress "x@y" with AltEmailAddress "" clears only the main flag.
    /// </summary>
    public void OnClickSetEmailAwaitingOptInConfirmationFalse(Object sender, EventArgs evArgs)
    {
      ExtCore_SqlConn sqlconnection = null;
      bool modified;
      int updates = 0;
      string msg;
      int rc;

      msg = "This function will set the e-mail (and alt e-mail) awaiting opt-in confirmation flag to " +
        "false for all " + context.global.VoterTitlePlural.ToLower() +
        " in the current list with e-mail addresses.  Do you wish to proceed?";

      DialogResult dlgrc = ExtDesk_MessageBox.VerifyIntent(this,msg);
      if (dlgrc == DialogResult.Cancel) return;
      
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
      }

      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.EmailAwaitingOptInConfirmation);
      sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen(sqlvoter.dtable.Rows.Count);
      try
      {
				sqlvoter.BeginAuditTran(100,ref sqlconnection,0,0,"Set e-mail opt-in flag = false");
				for (int i1=0; i1<sqlvoter.dtable.Rows.Count; i1++)
				{
					rc = sqlvoter.GetData(i1);
					if (rc != 0) continue;

					msg = i1.ToString() + " of " +
						sqlvoter.dtable.Rows.Count.ToString() + " " +
						context.global.VoterTitlePlural;

					ProgressMessage(msg);

					if (ProgressCancel) break;

					if (sqlvoter.RowIncluded == false) continue;
					modified = false;
					// Both assignments share modified, so a row where either flag changed gets one
					// SqlUpdate and is counted once.
					if (sqlvoter.EmailAddress.Text != "") sqlvoter.EmailAwaitingOptInConfirmation.AssignIfDifferent(false,ref modified);
					if (sqlvoter.AltEmailAddress.Text != "") sqlvoter.AltEmailAwaitingOptInConfirmation.AssignIfDifferent(false,ref modified);
	        
					if (modified)
					{
						sqlvoter.SqlUpdate(sqlconnection,sqlvoter.ContactId.Data);
						sqlvoter.CheckpointIfLimitReached(ref sqlconnection);
						updates++;
					}

					ProgressStep();
				} // End for all rows included in DataTable.
				sqlvoter.CommitAuditTran(ref sqlconnection);
      } // End try block.

      finally
      {
        ProgressClose();
      } // End finally block.

      msg = "E-Mail opt-in flag cleared for " + updates.ToString() + " " + context.global.VoterTitlePlural;
			ExtCore_Util.DisplayResult(context,this,msg);
    }
    /// <summary>
    /// Sets the awaiting-opt-in flags true, with the same per-address rule as the clearing handler.
    /// A row with no addresses is left unchanged.
    /// </summary>
    public void OnClickSetEmailAwaitingOptInConfirmationTrue(Object sender, EventArgs evArgs)
    {
      ExtCore_SqlConn sqlconnection = null;
      bool modified;
      int updates = 0;
      string msg;
      int rc;

      msg = "This function will set the e-mail (and alt e-mail) awaiting opt-in confirmation flag to " +
        "true for all " + context.global.VoterTitlePlural.ToLower() +
        " in the current list with e-mail addresses.  Do you wish to proceed?";

      DialogResult dlgrc = ExtDesk_MessageBox.VerifyIntent(this,msg);
      if (dlgrc == DialogResult.Cancel) return;
      
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
      }

      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.EmailAwaitingOptInConfirmation);
      sqlvoter.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
      sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen(sqlvoter.dtable.Rows.Count);
      try
      {
        sqlvoter.BeginAuditTran(100,ref sqlconnection,0,0,"Set e-mail opt-in flag = true");
        for (int i1=0; i1<sqlvoter.dtable.Rows.Count; i1++)
        {
					rc = sqlvoter.GetData(i1);
					if (rc != 0) continue;

          msg = i1.ToString() + " of " +
            sqlvoter.dtable.Rows.Count.ToString() + " " +
            context.global.VoterTitlePlural;

          ProgressMessage(msg);

          if (ProgressCancel) break;

          if (sqlvoter.RowIncluded == false) continue;
          modified = false;
					// Each flag is set only when its matching address is non-empty. Example:
					// AltEmailAddress "b@c" with EmailAddress "" sets only the alt flag.
					if (sqlvoter.EmailAddress.Text != "") sqlvoter.EmailAwaitingOptInConfirmation.AssignIfDifferent(true,ref modified);
					if (sqlvoter.AltEmailAddress.Text != "") sqlvoter.AltEmailAwaitingOptInConfirmation.AssignIfDifferent(true,ref modified);
	        
          if (modified)
          {
            sqlvoter.SqlUpdate(sqlconnection,sqlvoter.ContactId.Data);
						sqlvoter.CheckpointIfLimitReached(ref sqlconnection);
            updates++;
          }

          ProgressStep();
        } // End for all rows included in DataTable.
        // One commit covers every row updated in the loop, including rows written before a cancel.
        sqlvoter.CommitAuditTran(ref sqlconnection);
      } // End try block.

      finally
      {
        ProgressClose();
      } // End finally block.

      // The count is of rows written, not of flags changed: a row where both flags turned true
      // counts once.
      msg = "E-Mail opt-in flag set on for " + updates.ToString() + " " + context.global.VoterTitlePlural;
			ExtCore_Util.DisplayResult(context,this,msg);
    }

	}


}
