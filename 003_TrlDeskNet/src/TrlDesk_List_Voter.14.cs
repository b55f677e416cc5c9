/*
 * List-panel menu handlers for the current voter list. Three of them fill in an empty VoterNumber
 * on each included row by matching name and home address against a state voter database; the
 * fourth opens a module-activation dialog. Each matching handler first confirms with the user. It
 * then builds a second voter table bound to that state's database and selects matching columns on
 * both tables. Finally it walks the list view under a progress form, writing each found id back
 * inside its own audit transaction. The handlers share the panel's sqlvoter table: they add
 * columns to it and point its sqladdress at the home address until the run ends.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {

    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List {

        /// <summary>
        /// Fills VoterNumber for included rows that lack one, taking the value from the matching
        /// record in context.global.sqldatabaseUSAMichigan.
        /// </summary>
        public void OnClickSetMIRegisteredVoterId(Object sender, EventArgs evArgs) {
            // An empty view shows an error and does nothing else, so the loop below always has at
            // least one row when it starts.
            if (sqlvoter.ViewRowCount == 0) {

                TrlCore_Util.DisplayEmptyVoterListError(context);

            } else {
                // Second voter table, with home address joined, that holds rows read from the
                // state database. It is compared against sqlvoter.
                TrlCore_SqlTable_Voter sqlvoterDupl = new TrlCore_SqlTable_Voter(context);

                sqlvoterDupl.JoinOuter_HomeAddress();

                string textMessage = "Using name and address information, Trail Blazer will attempt to find and set the MI registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";

                DialogResult setModuleResult = ExtDesk_MessageBox.VerifyIntent(this, textMessage);

                // Cancelling returns before any connection is opened or any column is added to
                // sqlvoter, so nothing needs to be undone.
                if (setModuleResult == DialogResult.Cancel)
                    return;

                // The database must be assigned before OpenConnection so the bulk connection
                // targets the state data and not the default database.
                sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAMichigan;

                // Starts null. BeginAuditTran receives it by ref for each updated row, and the
                // same variable is handed to ReadDuplicate.
                ExtCore_SqlConn sqlconn = null;
                ExtCore_SqlConn sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

                // Makes sure every column the matcher and the update need is loaded into the
                // list's data. This covers names, home street lines, zip, VoterNumber and
                // BirthDate. The Open/Close calls bracket the EnsureSelected calls.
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

                // Points the generic address slot of both tables at the home address, which the
                // name/address matcher compares. sqlvoter's slot is cleared in the finally block.
                sqlvoter.sqladdress = sqlvoter.sqladdressHome;
                sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

                // Matcher that compares the current sqlvoter row with records in sqlvoterDupl. It
                // uses the name and home-address columns selected on both tables.
                TrlCore_VoterMergeTable_NameAddress voterReadDuplicate = new TrlCore_VoterMergeTable_NameAddress_Home(context);

                voterReadDuplicate.sqlvoter = sqlvoter;
                voterReadDuplicate.sqlvoterDupl = sqlvoterDupl;

                // These columns mirror the ones ensured on sqlvoter, so both sides of the
                // comparison carry the same fields. VoterNumber must be among them because it is
                // the value copied back.
                sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street2);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street3);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);

                // Built after every SelectColumn call, so the data table has all the chosen
                // columns.
                sqlvoterDupl.CreateDataTable();

                int nrecordsUpdated = 0;

                string audit_msg;

                // Progress maximum is the full view count, including rows that are later skipped,
                // so the bar advances once per row.
                ProgressOpen(sqlvoter.ViewRowCount);

                try {

                    for (int iview = 0; iview < sqlvoter.ViewRowCount; iview++) {

                        // Loads view row iview into sqlvoter's current fields, which the checks,
                        // the matcher and the update all read.
                        sqlvoter.GetDataThruView(iview);

                        ProgressStep();

                        // A cancel stops the loop. The finally block still runs, and the
                        // completion message reports only the updates done so far.
                        if (this.ProgressForm.Cancel)
                            break;

                        // iview counts rows before the current one. For example, at iview 5 with 2
                        // updates the text reads "5 … processed, 2 updates occurred."
                        textMessage = "Find/set registered voter id -- " + iview.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + nrecordsUpdated.ToString() + " updates occurred.";
                        ProgressMessage(textMessage);

                        // Rows not marked as included are left untouched.
                        if (!sqlvoter.RowIncluded)
                            continue;

                        // A row that already has any VoterNumber text is never overwritten. Only
                        // an empty string lets the search go ahead.
                        if (sqlvoter.VoterNumber.Text != "")
                            continue;

                        // Only a status of 0 leads to an update. The next line then reads
                        // VoterNumber from sqlvoterDupl, so a 0 is taken to mean the matched
                        // record is there.
                        int sqlstatus = voterReadDuplicate.ReadDuplicate(sqlconn);

                        if (sqlstatus != 0)
                            continue;

                        // Copies the found id into the list row. Only VoterNumber is changed here.
                        sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

                        // GetDescription runs after the new id is set, so the audit text describes
                        // the updated row.
                        audit_msg = "Set Registered Voter ID: " + sqlvoter.GetDescription();

                        // Each update gets its own audit transaction keyed by the table and
                        // ContactId. A failure therefore affects one row, not the rows already
                        // committed.
                        sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, audit_msg );

                        // Writes the changed row to the database by ContactId. SetData then stores
                        // the current field values back into the list's data.
                        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                        sqlvoter.SetData();

                        sqlvoter.CommitAuditTran(ref sqlconn);

                        // Counts only committed updates. Skipped, unmatched and non-included rows
                        // do not add to it.
                        nrecordsUpdated++;
                    }

                }
                finally {

                    // Runs on normal end, cancel or exception. It closes the progress form and the
                    // state-database connection.
                    ProgressClose();

                    sqlconnDupl.Close();

                    // Clears the address slot set before the loop so that later uses of sqlvoter
                    // do not keep pointing at the home address. sqlvoterDupl is local and needs no
                    // reset.
                    sqlvoter.sqladdress = null;

                }

                // Reached after a normal end or a cancel, but not after an exception. It reports
                // the committed count, e.g. "… complete, 2 voters updated."
                textMessage = "Find/set registered voter id operation complete, " + nrecordsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";

                ExtCore_Util.DisplayResult(context, this, textMessage);

            }

        }

        /// <summary>
        /// Same steps as OnClickSetMIRegisteredVoterId, with sqlvoterDupl bound to
        /// context.global.sqldatabaseUSAMinnesota.
        /// </summary>
        public void OnClickSetMNRegisteredVoterId(Object sender, EventArgs evArgs) {
            if (sqlvoter.ViewRowCount == 0) {

                TrlCore_Util.DisplayEmptyVoterListError(context);

            } else {
                TrlCore_SqlTable_Voter sqlvoterDupl = new TrlCore_SqlTable_Voter(context);

                sqlvoterDupl.JoinOuter_HomeAddress();

                string textMessage = "Using name and address information, Trail Blazer will attempt to find and set the Minn. registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";

                DialogResult setModuleResult = ExtDesk_MessageBox.VerifyIntent(this, textMessage);

                if (setModuleResult == DialogResult.Cancel)
                    return;

                // The only real difference from the MI handler: the state database the bulk
                // connection is opened against.
                sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAMinnesota;

                ExtCore_SqlConn sqlconn = null;
                ExtCore_SqlConn sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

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

                // Same pairing of home-address slots as above. It is undone for sqlvoter in the
                // finally block.
                sqlvoter.sqladdress = sqlvoter.sqladdressHome;
                sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

                TrlCore_VoterMergeTable_NameAddress voterReadDuplicate = new TrlCore_VoterMergeTable_NameAddress_Home(context);

                voterReadDuplicate.sqlvoter = sqlvoter;
                voterReadDuplicate.sqlvoterDupl = sqlvoterDupl;

                sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street2);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street3);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);

                sqlvoterDupl.CreateDataTable();

                int nrecordsUpdated = 0;

                string audit_msg;

                ProgressOpen(sqlvoter.ViewRowCount);

                try {

                    // The loop rules match the MI handler: cancel breaks, non-included or
                    // already-numbered rows are skipped, and a nonzero match status skips the row.
                    for (int iview = 0; iview < sqlvoter.ViewRowCount; iview++) {

                        sqlvoter.GetDataThruView(iview);

                        ProgressStep();

                        if (this.ProgressForm.Cancel)
                            break;

                        textMessage = "Find/set registered voter id -- " + iview.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + nrecordsUpdated.ToString() + " updates occurred.";
                        ProgressMessage(textMessage);

                        if (!sqlvoter.RowIncluded)
                            continue;

                        if (sqlvoter.VoterNumber.Text != "")
                            continue;

                        // sqlconn is shared with the audit transactions below, as in the MI
                        // handler.
                        int sqlstatus = voterReadDuplicate.ReadDuplicate(sqlconn);

                        if (sqlstatus != 0)
                            continue;

                        sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

                        audit_msg = "Set Registered Voter ID: " + sqlvoter.GetDescription();

                        // Each row's update is committed on its own before the next row is read.
                        sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, audit_msg );

                        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                        sqlvoter.SetData();

                        sqlvoter.CommitAuditTran(ref sqlconn);

                        nrecordsUpdated++;
                    }

                }
                finally {

                    ProgressClose();

                    // Closes the Minnesota connection, even if the loop throws.
                    sqlconnDupl.Close();

                    sqlvoter.sqladdress = null;

                }

                textMessage = "Find/set registered voter id operation complete, " + nrecordsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";

                ExtCore_Util.DisplayResult(context, this, textMessage);

            }

        }
        /// <summary>
        /// Opens the module-activation dialog for the current list. The check on an empty list is
        /// the same as in the other handlers.
        /// </summary>
        public void OnClickSetModuleActivation(Object sender, EventArgs evArgs) {

            if (sqlvoter.ViewRowCount == 0) {

                TrlCore_Util.DisplayEmptyVoterListError(context);

            } else {

                // The dialog receives the panel's sqlvoter directly, so it works on the same table
                // and view as this list.
                TrlDesk_Compact_SetModuleActivation dialogform = new TrlDesk_Compact_SetModuleActivation(context, formContainer);

                dialogform.sqlvoter = sqlvoter;

                // LaunchAsModalDialog blocks until the dialog closes, and FreeResources runs only
                // afterwards.
                dialogform.LaunchAsModalDialog();
                dialogform.FreeResources();

            }
        }

        /// <summary>
        /// Same steps as OnClickSetMIRegisteredVoterId, with sqlvoterDupl bound to
        /// context.global.sqldatabaseUSAMissouri.
        /// </summary>
        public void OnClickSetMORegisteredVoterId(Object sender, EventArgs evArgs) {
            if (sqlvoter.ViewRowCount == 0) {

                TrlCore_Util.DisplayEmptyVoterListError(context);

            } else {
                TrlCore_SqlTable_Voter sqlvoterDupl = new TrlCore_SqlTable_Voter(context);

                sqlvoterDupl.JoinOuter_HomeAddress();

                string textMessage = "Using name and adress information, Trail Blazer will attempt to find and set the MO registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";

                DialogResult setModuleResult = ExtDesk_MessageBox.VerifyIntent(this, textMessage);

                if (setModuleResult == DialogResult.Cancel)
                    return;

                // Must come before OpenConnection on the next lines, as in the other two handlers.
                sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAMissouri;

                ExtCore_SqlConn sqlconn = null;
                ExtCore_SqlConn sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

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
                // After this, sqlvoter carries every column the matcher and the update rely on.
                sqlvoter.EnsureDataPresentClose();

                sqlvoter.sqladdress = sqlvoter.sqladdressHome;
                sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

                TrlCore_VoterMergeTable_NameAddress voterReadDuplicate = new TrlCore_VoterMergeTable_NameAddress_Home(context);

                voterReadDuplicate.sqlvoter = sqlvoter;
                voterReadDuplicate.sqlvoterDupl = sqlvoterDupl;

                sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street2);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street3);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);

                sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
                sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);

                sqlvoterDupl.CreateDataTable();

                int nrecordsUpdated = 0;

                string audit_msg;

                ProgressOpen(sqlvoter.ViewRowCount);

                try {

                    for (int iview = 0; iview < sqlvoter.ViewRowCount; iview++) {

                        sqlvoter.GetDataThruView(iview);

                        ProgressStep();

                        if (this.ProgressForm.Cancel)
                            break;

                        textMessage = "Find/set registered voter id -- " + iview.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + nrecordsUpdated.ToString() + " updates occurred.";
                        ProgressMessage(textMessage);

                        if (!sqlvoter.RowIncluded)
                            continue;

                        // As in the other handlers, an existing id blocks the search, so running
                        // twice never changes an id set by the first run.
                        if (sqlvoter.VoterNumber.Text != "")
                            continue;

                        int sqlstatus = voterReadDuplicate.ReadDuplicate(sqlconn);

                        if (sqlstatus != 0)
                            continue;

                        sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

                        audit_msg = "Set Registered Voter ID: " + sqlvoter.GetDescription();

                        sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, audit_msg );

                        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                        sqlvoter.SetData();

                        // Commits this row's update and audit entry together before the loop moves
                        // on.
                        sqlvoter.CommitAuditTran(ref sqlconn);

                        nrecordsUpdated++;
                    }

                }
                finally {

                    ProgressClose();

                    sqlconnDupl.Close();

                    // Resets the address slot on the shared table, matching the other two
                    // handlers.
                    sqlvoter.sqladdress = null;

                }

                // Reports how many rows got an id. It is skipped if the loop threw.
                textMessage = "Find/set registered voter id operation complete, " + nrecordsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";

                ExtCore_Util.DisplayResult(context, this, textMessage);

            }

        }

    }

}
