/*
 * Bulk-edits the e-mail status flags (bounced, bypass-open-filter, enabled) on the included rows
 * of the current voter list, one click handler per action. Every handler follows the same order:
 * confirm with the user, stop on an empty list, make sure the needed columns are loaded, then walk
 * the rows under a progress display and write back only rows whose flags changed. The handlers
 * share the sqlvoter row buffer: loading row i fills its field objects, the code reads and sets
 * those fields, and SqlUpdate writes them back by ContactId. Most handlers run all updates in one
 * checkpointed audit transaction, while the license-based handler opens a transaction per changed
 * row after looking each address up in a license-database table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
  {
    /// <summary>
    /// Clears the bounced flag on each included row's primary and alternate address, touching an
    /// address only if it is non-empty and currently bounced. The count x is per row, not per
    /// address, so a row with both addresses bounced adds 1.
    /// </summary>
    public void 
    OnClickSetEmailBounceFalse (object sender, EventArgs evArgs) {

      int x = 0;
      String msg;
      DialogResult rc;
      ExtCore_SqlConn conn = null;
      Boolean xupdate;

      msg = "This function will set the e-mail bounce flag to false for for all included " + context.global.VoterTitlePlural.ToLower () + " in the current list with e-mail addresses.\n\nCAUTION - This will also set the ALT email's to bounced = false.  Do you wish to proceed?";
      rc = ExtDesk_MessageBox.VerifyIntent (this, msg);
      // Cancelling returns before any data is loaded or changed.
      if ( rc == DialogResult.Cancel ) return;

  // -- verify there is a file
      if ( 0 == sqlvoter.ViewRowCount ) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      // The Open/Close pair brackets the column requests, so every field the loop reads or writes
      // is loaded before the walk starts. If the user cancels that load, the handler returns
      // before the progress display opens.
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailBounced);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailBounced);
      sqlvoter.EnsureDataPresentClose ();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      // The progress bar is sized to the view count. Rows skipped by the continue statements below
      // never call ProgressStep, so the bar can finish short of full.
      ProgressOpen (sqlvoter.ViewRowCount);
      // The finally block closes the progress display even if an update throws. In that case
      // CommitAuditTran is not reached.
      try {

  // -- get data and loop thru it
        sqlvoter.BeginAuditTran (100, ref conn, 0, 0, "Set E-Mail Bounce flag = false");
        // One audit transaction opened before the loop covers every update. A cancel breaks out of
        // the loop and still reaches the commit, so rows already updated before the cancel are
        // committed.
        for (int i = 0; i < sqlvoter.ViewRowCount; i++) {
          xupdate = false;
          // GetDataThruView addresses rows by their position in the view, so i runs in the list's
          // displayed order.
          sqlvoter.GetDataThruView (i);
          ProgressMessage (i.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural);
          // Cancel is checked after the row loads but before it is edited, so the row being loaded
          // at the moment of cancel is left unchanged.
          if (ProgressCancel) break;
          if (false == sqlvoter.RowIncluded) continue;
          // With an empty address its bounced flag is left alone, even if it is true.
          if (sqlvoter.EmailAddress.Text != "") {
            if (sqlvoter.EmailBounced.Data) {
              sqlvoter.EmailBounced.Data = false;
              xupdate = true;
            }
          }
          if (sqlvoter.AltEmailAddress.Text != "") {
            if (sqlvoter.AltEmailBounced.Data) {
              sqlvoter.AltEmailBounced.Data = false;
              xupdate = true;
            }
          }
          // Only rows with at least one change are written. CheckpointIfLimitReached takes the
          // connection by ref, so it may replace conn partway through the loop.
          if (xupdate) {
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CheckpointIfLimitReached (ref conn);
            x++;
          }
          ProgressStep ();
        }
        sqlvoter.CommitAuditTran (ref conn);

  // -- if over progress display, close it
      } finally {
        ProgressClose ();
      }
      // The reported number counts rows written, not addresses cleared.
      ExtCore_Util.DisplayResult (context, this, "E-Mail Bounce flag set off for " + x.ToString () + " " + context.global.VoterTitlePlural);
    }

    /// <summary>
    /// Syncs bounce state from the bounced-address table in the license database. Each non-empty
    /// address of an included row is looked up. A match sets that address's bounced flag, and
    /// failure code 203 also disables that address, clears its list flag and sets the row's single
    /// reported-as-abuse flag. No match clears bounced only when the abuse flag is false.
    /// </summary>
    public void 
    OnClickSetEmailBounceFromLicense (object sender, EventArgs evArgs) {

      int x = 0;
      int rc;
      String msg;
      DialogResult decide;
      TrlCore_SqlTable_EmailBouncedList table_licensed;
      ExtCore_SqlConn conn = null;
      // AssignIfDifferent sets modified only when a value actually changes, so modified
      // accumulates across every assignment for the row.
      Boolean modified = false;

      msg = "CAUTION: This function will set the email bounce flags for both Primary and Alternate from Trail Blazer's Primary List if needed.  Do you wish to proceed?";
      decide = ExtDesk_MessageBox.VerifyIntent (this, msg);
      if ( decide == DialogResult.Cancel) return;

  // -- verify there is a file
      if ( 0 == sqlvoter.ViewRowCount ) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.ContactId);
      sqlvoter.EnsureSelected (sqlvoter.LastName);
      sqlvoter.EnsureSelected (sqlvoter.FirstName);
      sqlvoter.EnsureSelected (sqlvoter.MiddleName);
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailBounced);
      sqlvoter.EnsureSelected (sqlvoter.EmailListFlag);
      sqlvoter.EnsureSelected (sqlvoter.EmailUnsubscribed);
      sqlvoter.EnsureSelected (sqlvoter.EmailEnabled);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailBounced);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailListFlag);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailUnsubscribed);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailEnabled);
      sqlvoter.EnsureSelected (sqlvoter.EmailReportedAsAbuse);
      sqlvoter.EnsureDataPresentClose ();
      if (sqlvoter.EnsureDataPresentCancelled) return;
      // The lookup table is built once, pointed at the license database, limited to two columns
      // and given a data table before the loop. Each lookup below then reuses it with a new
      // condition.
      table_licensed = new TrlCore_SqlTable_EmailBouncedList (context);
      table_licensed.sqldatabase = context.global.sqldatabaseLicense;
      table_licensed.SelectColumn (table_licensed.EmailAddress);
      table_licensed.SelectColumn (table_licensed.HurricaneFailureCode);
      table_licensed.CreateDataTable ();

      ProgressOpen (sqlvoter.ViewRowCount);
      try {
        for (int i = 0; i < sqlvoter.ViewRowCount; i++) {
          modified = false;
          sqlvoter.GetDataThruView (i);
          ProgressMessage (i.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural);
          if (ProgressCancel) break;
          if (false == sqlvoter.RowIncluded) continue;
          if (sqlvoter.EmailAddress.Text != "") {
            // The condition is address equals the row's address AND address is not empty. A return
            // code of 0 is treated as a match, and any other value as no match.
            table_licensed.AltWhere (table_licensed.EmailAddress, "=", sqlvoter.EmailAddress.Text);
            table_licensed.WhereAnd (table_licensed.EmailAddress, "<>", "");
            rc = table_licensed.SqlReadConditional (null);
            if (0 == rc) {
              sqlvoter.EmailBounced.AssignIfDifferent (true, ref modified);
              // When the matched entry carries failure code 203, the primary address is also
              // disabled and taken off the list.
              if (table_licensed.HurricaneFailureCode.Data == 203) {
                sqlvoter.EmailEnabled.AssignIfDifferent (false, ref modified);
                sqlvoter.EmailListFlag.AssignIfDifferent (false, ref modified);
                sqlvoter.EmailReportedAsAbuse.AssignIfDifferent (true, ref modified);
              }
            } else {
              // The abuse flag blocks clearing, so a contact once marked as abuse keeps its
              // bounced flag even after its address leaves the table.
              if (false == sqlvoter.EmailReportedAsAbuse.Data) sqlvoter.EmailBounced.AssignIfDifferent (false, ref modified);
            }
          }
          // -- assign if difference
          if (sqlvoter.AltEmailAddress.Text != "") {
            // The alternate lookup runs after the primary branch has possibly set
            // EmailReportedAsAbuse. Example: primary matches with code 203, alternate is not
            // listed and is bounced. The abuse flag is now true, so the clearing at the else
            // branch below leaves the alternate bounced.
            table_licensed.AltWhere (table_licensed.EmailAddress, "=", sqlvoter.AltEmailAddress.Text);
            table_licensed.WhereAnd (table_licensed.EmailAddress, "<>", "");
            rc = table_licensed.SqlReadConditional (null);
            if (0 == rc) {
              sqlvoter.AltEmailBounced.AssignIfDifferent (true, ref modified);
              if (table_licensed.HurricaneFailureCode.Data == 203) {
                sqlvoter.AltEmailEnabled.AssignIfDifferent (false, ref modified);
                sqlvoter.AltEmailListFlag.AssignIfDifferent (false, ref modified);
                sqlvoter.EmailReportedAsAbuse.AssignIfDifferent (true, ref modified);
              }
            } else {
              if (false == sqlvoter.EmailReportedAsAbuse.Data) sqlvoter.AltEmailBounced.AssignIfDifferent (false, ref modified);
            }
          }
          // Unlike the other handlers, each changed row gets its own begin/update/commit, and its
          // audit text names the contact. x is incremented before the update runs.
          if (modified) {
            x++;
            sqlvoter.BeginAuditTran (ref conn, 0, 0, "Update E-Mail Bounce flag for " + context.global.VoterTitle + ": " + sqlvoter.GetDescription ());
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CommitAuditTran (ref conn);
          }
          ProgressStep ();
        }
      } finally {
        ProgressClose ();
      }
      // The number shown is the count of rows with any flag change, whether the change set flags
      // or cleared them.
      ExtCore_Util.DisplayResult (context, this, "Email bounce flag updated for " + x.ToString () + " " + context.global.VoterTitlePlural + " records.");
    }

    /// <summary>
    /// Sets the bounced flag on each included row's non-empty primary and alternate addresses that
    /// are not already bounced. The structure mirrors the clearing handler above.
    /// </summary>
    public void 
    OnClickSetEmailBounceTrue (object sender, EventArgs evArgs) {

      int x = 0;
      String msg;
      DialogResult rc;
      ExtCore_SqlConn conn = null;
      Boolean xupdate;

      msg = "This function will set the e-mail bounce flag to true for for all included " + 
        context.global.VoterTitlePlural.ToLower () + " in the current list with e-mail addresses.\n\n" +
        "CAUTION - This will also set the ALT email's to bounced.  Do you wish to proceed?";
      rc = ExtDesk_MessageBox.VerifyIntent (this, msg);
      if ( rc == DialogResult.Cancel ) return;

    // -- verify there is a file
      if ( 0 == sqlvoter.ViewRowCount ) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailBounced);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailBounced);
      sqlvoter.EnsureDataPresentClose ();
      // A cancelled column load returns before the transaction is opened.
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen (sqlvoter.ViewRowCount);
      try {

  // -- get data and loop thru it
        sqlvoter.BeginAuditTran (100, ref conn, 0, 0, "Set E-Mail Bounce flag = true");
        for (int i = 0; i < sqlvoter.ViewRowCount; i++) {
          xupdate = false;
          sqlvoter.GetDataThruView (i);
          ProgressMessage (i.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural);
          if (ProgressCancel) break;
          if (false == sqlvoter.RowIncluded) continue;
          // Empty addresses are skipped, so a contact with no addresses is never written or
          // counted.
          if (sqlvoter.EmailAddress.Text != "") {
            if (false == sqlvoter.EmailBounced.Data) {
              sqlvoter.EmailBounced.Data = true;
              xupdate = true;
            }
          }
          if (sqlvoter.AltEmailAddress.Text != "") {
            if (false == sqlvoter.AltEmailBounced.Data) {
              sqlvoter.AltEmailBounced.Data = true;
              xupdate = true;
            }
          }
          // x counts rows changed. Example: a row with a non-empty primary already bounced and a
          // non-empty alternate not bounced gets one update and adds 1.
          if (xupdate) {
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CheckpointIfLimitReached (ref conn);
            x++;
          }
          ProgressStep ();
        }
        sqlvoter.CommitAuditTran (ref conn);

      } finally {
        ProgressClose ();
      }
      ExtCore_Util.DisplayResult (context, this, "E-Mail Bounce flag set on for " + x.ToString () + " " + context.global.VoterTitlePlural);
    }

    /// <summary>
    /// Clears the contact-level bypass-open-filter flag on each included row that has at least one
    /// non-empty address. Unlike the bounce handlers, this walks the raw data table with GetData
    /// rather than the view.
    /// </summary>
    public void 
    OnClickSetEmailBypassOpenFilterFalse (object sender, EventArgs evArgs) {

      int x = 0;
      int rc;
      String msg;
      DialogResult decide;
      ExtCore_SqlConn conn = null;
      Boolean modified;

      msg = "This function will set the e-mail bypass-open-filter flag to false for all included " + context.global.VoterTitlePlural.ToLower () + " in the current list with e-mail addresses.  Do you wish to proceed?";
      decide = ExtDesk_MessageBox.VerifyIntent (this, msg);
      if ( decide == DialogResult.Cancel) return;

      // The emptiness check uses the view count, but the loop below runs over dtable rows.
      if (0 == sqlvoter.ViewRowCount) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailBypassOpenFilter);
      sqlvoter.EnsureDataPresentClose ();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      // The progress bar is sized to the data table's row count to match the loop bound.
      ProgressOpen (sqlvoter.dtable.Rows.Count);
      try {

  // -- get data and loop thru it
        sqlvoter.BeginAuditTran (100, ref conn, 0, 0, "Set e-mail bypass-open-filter flag = false");
        for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++) {
          // A non-zero return from GetData skips the row entirely, with no progress message,
          // cancel check, progress step or update.
          rc = sqlvoter.GetData (i);
          if (0 != rc) continue;
          ProgressMessage (i.ToString() + " of " + sqlvoter.dtable.Rows.Count.ToString() + " " + context.global.VoterTitlePlural);
          if (ProgressCancel) break;
          if (false == sqlvoter.RowIncluded) continue;
          // A row qualifies if either address is non-empty. Only when both are empty is the row
          // skipped.
          if (sqlvoter.EmailAddress.Text == "" && sqlvoter.AltEmailAddress.Text == "") continue;
          modified = false;
          // Rows already false leave modified unset, so they are neither written nor counted.
          sqlvoter.EmailBypassOpenFilter.AssignIfDifferent (false, ref modified);
          if (modified) {
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CheckpointIfLimitReached (ref conn);
            x++;
          }
          ProgressStep ();
        }
        // The commit runs after the loop ends normally or through a cancel break.
        sqlvoter.CommitAuditTran (ref conn);

  // -- if over progress display, close it
      } finally {
        ProgressClose ();
      }
      ExtCore_Util.DisplayResult (context, this, "E-Mail bypass-open-filter flag set off for " + x.ToString () + " " + context.global.VoterTitlePlural);
    }

    /// <summary>
    /// Sets the contact-level bypass-open-filter flag on each included row that has at least one
    /// non-empty address. It walks the data table the same way as the clearing handler.
    /// </summary>
    public void 
    OnClickSetEmailBypassOpenFilterTrue (object sender, EventArgs evArgs) {

      int x = 0;
      int rc;
      String msg;
      DialogResult decide;
      ExtCore_SqlConn conn = null;
      Boolean modified;

      msg = "This function will set the e-mail bypass-open-filter flag to true for all included " + context.global.VoterTitlePlural.ToLower () + " in the current list with e-mail addresses.  Do you wish to proceed?";
      decide = ExtDesk_MessageBox.VerifyIntent (this, msg);
      if ( decide == DialogResult.Cancel) return;

      if (0 == sqlvoter.ViewRowCount) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailBypassOpenFilter);
      sqlvoter.EnsureDataPresentClose ();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen (sqlvoter.dtable.Rows.Count);
      try {

  // -- get data and loop thru it
        sqlvoter.BeginAuditTran (100, ref conn, 0, 0, "Set e-mail bypass-open-filter flag = true");
        for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++) {
          rc = sqlvoter.GetData (i);
          // Rows that fail to load are skipped without a progress step.
          if (0 != rc) continue;
          ProgressMessage (i.ToString() + " of " + sqlvoter.dtable.Rows.Count.ToString() + " " + context.global.VoterTitlePlural);
          if (ProgressCancel) break;
          if (false == sqlvoter.RowIncluded) continue;
          if (sqlvoter.EmailAddress.Text == "" && sqlvoter.AltEmailAddress.Text == "") continue;
          modified = false;
          // Rows already true are not rewritten, so x counts only rows whose flag actually
          // flipped.
          sqlvoter.EmailBypassOpenFilter.AssignIfDifferent (true, ref modified);
          if (modified) {
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CheckpointIfLimitReached (ref conn);
            x++;
          }
          ProgressStep ();
        }
        sqlvoter.CommitAuditTran (ref conn);

  // -- if over progress display, close it
      } finally {
        ProgressClose ();
      }
      ExtCore_Util.DisplayResult (context, this, "E-Mail bypass-open-filter flag set on for " + x.ToString () + " " + context.global.VoterTitlePlural);
    }

    /// <summary>
    /// Clears both the primary and the alternate enabled flags on each included row that loads,
    /// without checking the address fields.
    /// </summary>
    public void 
    OnClickSetEmailEnabledFalse (object sender, EventArgs evArgs) {

      int x = 0;
      int rc;
      String msg;
      DialogResult decide;
      ExtCore_SqlConn conn = null;
      Boolean modified;

      msg = "This function will set the e-mail (and alt e-mail) enabled flag to false for all "  + context.global.VoterTitlePlural.ToLower () + " in the current list with e-mail addresses.  Do you wish to proceed?";
      decide = ExtDesk_MessageBox.VerifyIntent (this, msg);
      if ( decide == DialogResult.Cancel) return;

  // -- verify there is a file
      if (0 == sqlvoter.ViewRowCount) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailEnabled);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailEnabled);
      sqlvoter.EnsureDataPresentClose ();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen (sqlvoter.dtable.Rows.Count);
      try {

  // -- get data and loop thru it
        sqlvoter.BeginAuditTran (100, ref conn, 0, 0, "Set e-mail enabled flag = false");
        for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++) {
          rc = sqlvoter.GetData (i);
          if (0 != rc) continue;
          ProgressMessage (i.ToString() + " of " + sqlvoter.dtable.Rows.Count.ToString() + " " + context.global.VoterTitlePlural);
          if (ProgressCancel) break;
          if (false == sqlvoter.RowIncluded) continue;
          modified = false;
            // Both assignments share one modified flag, so a row already false on both is not
            // written.
            sqlvoter.EmailEnabled.AssignIfDifferent (false, ref modified);
            sqlvoter.AltEmailEnabled.AssignIfDifferent (false, ref modified);
          if (modified) {
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CheckpointIfLimitReached (ref conn);
            x++;
          }
          ProgressStep ();
        }
        sqlvoter.CommitAuditTran (ref conn);

  // -- if over progress display, close it
      } finally {
        ProgressClose ();
      }
      // x counts rows written, not individual flags cleared.
      ExtCore_Util.DisplayResult (context, this, "E-Mail enabled flag set off for " + x.ToString () + " " + context.global.VoterTitlePlural);
    }

    /// <summary>
    /// Enables the primary and alternate addresses of included rows, but skips any row marked as
    /// reported for abuse. Each flag is set only when its address is non-empty. Example: primary
    /// non-empty, alternate empty, both flags false: only EmailEnabled is set, and the row adds 1.
    /// </summary>
    public void 
    OnClickSetEmailEnabledTrue (object sender, EventArgs evArgs) {

      int x = 0;
      int rc;
      String msg;
      DialogResult decide;
      ExtCore_SqlConn conn = null;
      Boolean modified;

      msg = "This function will set the e-mail (and alt e-mail) enabled flag to true for all " + context.global.VoterTitlePlural.ToLower () + " in the current list with e-mail addresses.  Do you wish to proceed?";
      decide = ExtDesk_MessageBox.VerifyIntent (this, msg);
      if ( decide == DialogResult.Cancel) return;

      // -- verify there is a file
      if (0 == sqlvoter.ViewRowCount) {
        TrlCore_Util.DisplayEmptyVoterListError (context);
        return;
      }
      sqlvoter.EnsureDataPresentOpen ();
      sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.EmailEnabled);
      // The abuse flag must be loaded because the loop uses it to skip rows.
      sqlvoter.EnsureSelected (sqlvoter.EmailReportedAsAbuse);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
      sqlvoter.EnsureSelected (sqlvoter.AltEmailEnabled);
      sqlvoter.EnsureDataPresentClose ();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      ProgressOpen (sqlvoter.dtable.Rows.Count);
      try {

  // -- get data and loop thru it
        sqlvoter.BeginAuditTran (100, ref conn, 0, 0, "Set e-mail enabled flag = true");
        for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++) {
          rc = sqlvoter.GetData (i);
          if (0 != rc) continue;
          ProgressMessage (i.ToString() + " of " + sqlvoter.dtable.Rows.Count.ToString() + " " + context.global.VoterTitlePlural);
          if (ProgressCancel) break;
          // The abuse check runs before the inclusion check. Either condition skips the row
          // without a progress step.
          if (sqlvoter.EmailReportedAsAbuse.Data) continue;
          if (false == sqlvoter.RowIncluded) continue;
          modified = false;
          // An empty address leaves its enabled flag as it was rather than forcing it either way.
          if (sqlvoter.EmailAddress.Text != "") sqlvoter.EmailEnabled.AssignIfDifferent (true, ref modified);
          if (sqlvoter.AltEmailAddress.Text != "") sqlvoter.AltEmailEnabled.AssignIfDifferent (true, ref modified);
          if (modified) {
            sqlvoter.SqlUpdate (conn, sqlvoter.ContactId.Data);
            sqlvoter.CheckpointIfLimitReached (ref conn);
            x++;
          }
          ProgressStep ();
        }
        // All row updates commit together here, including after a cancel break.
        sqlvoter.CommitAuditTran (ref conn);

      } finally { 
        ProgressClose ();
      }
      ExtCore_Util.DisplayResult (context, this, "E-Mail enabled flag set on for " + x.ToString () + " " + context.global.VoterTitlePlural);
    }
  }
}
