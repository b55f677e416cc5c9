/*
 * Three of the menu commands here fill in a missing state registration number on each included row
 * of the current voter list. They look up a matching person by name and home address in a separate
 * state voter database, then write the found values back under an audit transaction. Each lookup
 * command primes two voter tables: the list table holds the rows being walked, and a second table
 * pointed at the state database receives the match that the merge object reads. The list table's
 * address slot is pointed at the home address for the run and cleared again in a finally block.
 * The remaining command hands the list to a modal dialog for setting the next operation code.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>	
    /// This is the voter list desktop class.  Each method implements
    /// a command on the Panel class menu.
    /// </summary>

    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        /// <summary>
        /// Set NC registered voter ID for all voters in the current list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>

        public void OnClickSetNCRegisteredVoterId(object sender, EventArgs evArgs)
        {
            // Holds the ReadDuplicate result for the current row; any non-zero value is treated as
            // no usable match and the row is left unchanged.
            int SelectError;
            // Counts rows actually written; it rises only after a commit and feeds both the
            // running progress text and the final summary.
            int iSave = 0;
            string Message;
            string sParam;
            TrlCore_VoterMergeTable_NameAddress sqlvotermerge;
            // Starts null and is passed to the merge lookup and, by reference, into the audit
            // transaction calls, so the same variable is carried from one row to the next.
            ExtCore_SqlConn sqlconnMerge = null;
            // Connection opened on the state-database table; the finally block closes it, so it
            // must be assigned before the try is entered.
            ExtCore_SqlConn sqlconnEvent = null;
            // An empty view returns before any table is built or connection opened.
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            // Second table that receives the matching record from the state database; its fields
            // are what get copied onto the list row.
            TrlCore_SqlTable_Voter sqlvoterDupl;
            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            Message = "Using name and address information, Trail Blazer will attempt to find and set the NC registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in the current list.";
            // Cancel here returns before the database switch or any connection is opened, so
            // nothing needs closing.
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, Message);
            if (result == DialogResult.Cancel)
                return;
            // Points the lookup table at the North Carolina database; the list table keeps its own
            // database.
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSANorthCarolina;
            sqlconnEvent = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            // EnsureDataPresentOpen and EnsureDataPresentClose bracket the EnsureSelected calls,
            // so the list's data holds every column that the name/address match and the later
            // update use.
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
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.CountyCode);
            // The county code is needed here because this North Carolina pass both tests it and
            // writes it alongside the number.
            sqlvoter.EnsureSelected(sqlvoter.VoterNumberCountyCode);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureDataPresentClose();
            // Both tables' generic address slot is set to the home address before the merge object
            // is wired up; only the list table's slot is cleared in the finally.
            sqlvoter.sqladdress = sqlvoter.sqladdressHome;
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;
            // The merge object compares the list's current row against the lookup table, using the
            // two tables assigned just below.
            sqlvotermerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            sqlvotermerge.sqlvoter = sqlvoter;
            sqlvotermerge.sqlvoterDupl = sqlvoterDupl;
            // The lookup table selects the same name, home address, number and birth date columns
            // as the list, so matched values can be copied field for field.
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
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.CountyCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumberCountyCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);
            // The data table is created after the column selection, so it has a place for each
            // selected column.
            sqlvoterDupl.CreateDataTable();
            // The progress bar is sized to every row in the view, including rows later skipped as
            // not included.
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // Loads row i of the view into the list table's fields, which the merge lookup
                    // and the update then read.
                    sqlvoter.GetDataThruView(i);
                    ProgressStep();
                    // Cancelling breaks out of the loop; rows already committed stay written, and
                    // the finally and the summary message still run with the count so far.
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    // i is the index of the row about to be handled, so for the third row (i = 2)
                    // with one update so far the text reads "2 ... processed, 1 updates occurred."
                    Message = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + iSave.ToString() + " updates occurred.";
                    ProgressMessage(Message);
                    // Rows not marked as included in the list are stepped past without a lookup.
                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }
                    // A row is skipped only when both the number and its county code are filled; a
                    // row with a number but an empty county code is still looked up, and both
                    // fields are overwritten.
                    if (sqlvoter.VoterNumber.Text != "" && sqlvoter.VoterNumberCountyCode.Text != "")
                        continue;
                    SelectError = sqlvotermerge.ReadDuplicate(sqlconnMerge);
                    // No match, or any other non-zero result, leaves the row untouched and
                    // uncounted.
                    if (SelectError != 0)
                    {
                        continue;
                    }
                    // Copies the matched number and county code from the lookup table onto the
                    // list row before it is written.
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;
                    sqlvoter.VoterNumberCountyCode.Text = sqlvoterDupl.VoterNumberCountyCode.Text;
                    sParam = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    // The audit entry is keyed by the table id and ContactId, and its description
                    // is taken after the new number is in place.
                    sqlvoter.BeginAuditTran(ref sqlconnMerge, sqlvoter.TableId, sqlvoter.ContactId.Data, sParam);
                    // The update, the SetData call and the commit happen in this order inside the
                    // audit transaction, with the row keyed by ContactId.
                    sqlvoter.SqlUpdate(sqlconnMerge, sqlvoter.ContactId.Data);
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnMerge);
                    iSave++;
                }
            }
            finally
            {
                // Runs on normal end, cancel or exception: closes the progress form and the
                // state-database connection and clears the list table's address slot.
                ProgressClose();
                sqlconnEvent.Close();
                sqlvoter.sqladdress = null;
            }
            // The summary reports only rows written, not rows visited; for example, 40 included
            // rows with 12 matches reads "12 ... updated."
            Message =
                "Find/set registered voter id operation complete, " +
                iSave.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            ExtCore_Util.DisplayResult(context, this, Message);
        }

        /// <summary>
        /// Menu Command - Set the next operation code for all rows in the current list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>

        public void OnClickSetNextOperation(object sender, EventArgs evArgs)
        {
            // Same empty-list guard as the lookup commands; the dialog is not created for an empty
            // view.
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            TrlDesk_Compact_SetNextOperation newDialog;
            newDialog = new TrlDesk_Compact_SetNextOperation(context, formContainer);
            // The dialog is given the list table itself, so it works on the same rows shown in
            // this list.
            newDialog.sqlvoter = sqlvoter;
            newDialog.LaunchAsModalDialog();
            // The dialog's resources are freed right after the modal launch call returns.
            newDialog.FreeResources();
        }

        /// <summary>
        /// Set NJ registered voter ID for all voters in the current list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>

        public void OnClickSetNJRegisteredVoterId(object sender, EventArgs evArgs)
        {
            int SelectError;
            int iSave = 0;
            string Message;
            string sParam;
            TrlCore_VoterMergeTable_NameAddress sqlvotermerge;
            ExtCore_SqlConn sqlconnMerge = null;
            ExtCore_SqlConn sqlconnEvent = null;
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            TrlCore_SqlTable_Voter sqlvoterDupl;
            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            // Same flow as the North Carolina command, but aimed at the New Jersey database and
            // handling only the number, with no county code.
            Message = "Using name and address information, Trail Blazer will attempt to find and set the NJ registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, Message);
            if (result == DialogResult.Cancel)
                return;
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSANewJersey;
            sqlconnEvent = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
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
            // No county code column is ensured here, since this pass neither tests nor writes one.
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureDataPresentClose();
            sqlvoter.sqladdress = sqlvoter.sqladdressHome;
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;
            sqlvotermerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            sqlvotermerge.sqlvoter = sqlvoter;
            sqlvotermerge.sqlvoterDupl = sqlvoterDupl;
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
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    sqlvoter.GetDataThruView(i);
                    ProgressStep();
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    Message = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + iSave.ToString() + " updates occurred.";
                    ProgressMessage(Message);
                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }
                    // Any row that already has a number is skipped, whatever its other fields
                    // hold.
                    if (sqlvoter.VoterNumber.Text != "")
                        continue;
                    SelectError = sqlvotermerge.ReadDuplicate(sqlconnMerge);
                    if (SelectError != 0)
                    {
                        continue;
                    }
                    // Only the number is copied from the match.
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;
                    sParam = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    sqlvoter.BeginAuditTran(ref sqlconnMerge, sqlvoter.TableId, sqlvoter.ContactId.Data, sParam);
                    sqlvoter.SqlUpdate(sqlconnMerge, sqlvoter.ContactId.Data);
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnMerge);
                    iSave++;
                }
            }
            finally
            {
                ProgressClose();
                sqlconnEvent.Close();
                sqlvoter.sqladdress = null;
            }
            Message =
                "Find/set registered voter id operation complete, " +
                iSave.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            ExtCore_Util.DisplayResult(context, this, Message);
        }

        /// <summary>
        /// Set NY registered voter ID for all voters in the current list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>

        public void OnClickSetNYRegisteredVoterId(object sender, EventArgs evArgs)
        {
            int SelectError;
            int iSave = 0;
            string Message;
            string sParam;
            TrlCore_VoterMergeTable_NameAddress sqlvotermerge;
            ExtCore_SqlConn sqlconnMerge = null;
            ExtCore_SqlConn sqlconnEvent = null;
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            TrlCore_SqlTable_Voter sqlvoterDupl;
            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            // Same flow as the New Jersey command, but the lookup table is aimed at the New York
            // database.
            Message = "Using name and address information, Trail Blazer will attempt to find and set the NY registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, Message);
            if (result == DialogResult.Cancel)
                return;
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSANewYork;
            sqlconnEvent = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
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
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;
            sqlvotermerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            sqlvotermerge.sqlvoter = sqlvoter;
            sqlvotermerge.sqlvoterDupl = sqlvoterDupl;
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
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    sqlvoter.GetDataThruView(i);
                    ProgressStep();
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    Message = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + iSave.ToString() + " updates occurred.";
                    ProgressMessage(Message);
                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }
                    // Rows that already have a number are left alone; only empty numbers are
                    // looked up.
                    if (sqlvoter.VoterNumber.Text != "")
                        continue;
                    SelectError = sqlvotermerge.ReadDuplicate(sqlconnMerge);
                    if (SelectError != 0)
                    {
                        continue;
                    }
                    // The matched number is copied before the audit transaction opens, so the
                    // description text that follows already sees it.
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;
                    sParam = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    sqlvoter.BeginAuditTran(ref sqlconnMerge, sqlvoter.TableId, sqlvoter.ContactId.Data, sParam);
                    sqlvoter.SqlUpdate(sqlconnMerge, sqlvoter.ContactId.Data);
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnMerge);
                    iSave++;
                }
            }
            finally
            {
                ProgressClose();
                sqlconnEvent.Close();
                // Clears the home-address pointing on the list table once the command ends; the
                // lookup table is a local and is not reset.
                sqlvoter.sqladdress = null;
            }
            Message =
                "Find/set registered voter id operation complete, " +
                iSave.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            ExtCore_Util.DisplayResult(context, this, Message);
        }
    }
}
