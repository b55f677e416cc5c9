using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Collections.Generic; // required for Dictionary
using System.Windows.Forms;
using System.Text; // required for string builder
using System.Text.RegularExpressions; // required for Regular Expressions.

namespace TrlDeskNet
{
    /**
	 * @addtogroup ExtDeskexp
	 * @{ // begin DOXYGEN Grouping
	 */

    /// <summary>
    /// Voter specific panel for section PackageTrlCore_Table
    /// based upon TrlDesk_Panel_List.  
    /// </summary>
    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        /// <summary>
        /// Fills blank Florida registered voter ids on the included rows of the current list. Each
        /// row is matched by name and home address against the Florida voter database. Rows that
        /// already have an id, or that find no match, are left unchanged.
        /// </summary>
        public void OnClickSetFLRegisteredVoterId(object sender, System.EventArgs evArgs)
        {
            // create a temporary voter
            TrlCore_SqlTable_Voter sqlvoterDupl;
            int e;
            int iUpdate = 0;
            string s, proc_vol_desc;
            ExtCore_SqlConn sqlconnRead = null,  // read connection;
                sqlconnDupl = null;     // Duplicate search read connection
            TrlCore_VoterMergeTable_NameAddress xsqlmerge;

            // Bail if there is no data on which to do the operation
            if (sqlvoter.ViewRowCount == 0)
            {
                // The check runs before the prompt and before any database connection opens, so an
                // empty list costs nothing and has nothing to clean up.
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }

            // This second voter table holds the matched state record. Its VoterNumber is the value
            // copied into the list row.
            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            // verify intent to process list
            s = "Using name and address information, Trail Blazer will attempt to find and set the Florida registered voter id for all included "
                + context.global.VoterTitlePlural.ToLower() + " in current list.";
            // Only Cancel aborts here. Any other dialog result goes on with the whole list.
            DialogResult r = ExtDesk_MessageBox.VerifyIntent(this, s);
            if (r == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // open the connection for the database where we will look for the duplicate
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAFlorida;
            // The state database is assigned before the connection opens, so the connection
            // targets the Florida data and not the campaign database.
            sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

            // ensure data available
            sqlvoter.EnsureDataPresentOpen();
            // Every column that the match or the update reads is loaded before the loop. A column
            // missing here would be blank for every row, so matches would fail or blanks would be
            // written.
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
            
            // Both tables use the home address as their join address, so the match compares home
            // address to home address. The finally block resets the list table's address
            // afterwards.
            sqlvoter.sqladdress = sqlvoter.sqladdressHome;        // set the join address to home so find will find it
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

            // Setup the merge routine for finding dup;  use special merge object for finding dup
            xsqlmerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            // reading the Duplicate then reads with the sqlvoter table bound to the data row we wish to match.
            xsqlmerge.sqlvoter = sqlvoter;
            // ReadDuplicate matches the row currently loaded in sqlvoter and fills sqlvoterDupl
            // with the match, so GetDataThruView must run before each search.
            xsqlmerge.sqlvoterDupl = sqlvoterDupl;
            // select the data to obtain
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
            // The data table is built after the columns are selected, so it holds exactly the
            // fields listed above, including VoterNumber.
            sqlvoterDupl.CreateDataTable();

            // open progress bar
            ProgressOpen(sqlvoter.ViewRowCount);

            // The finally block closes the progress form and the state connection and resets the
            // join address, whether the loop ends normally, is cancelled or throws.
            try
            {
                int i;

                // loop through entire list
                for (i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // read the data from the current record
                    sqlvoter.GetDataThruView(i);

                    // Increment progress step
                    ProgressStep();

                    // The cancel check comes after ProgressStep, so the bar still advances for the
                    // row on which the user cancelled. Break leaves the loop with the updates
                    // committed so far kept.
                    if (this.ProgressForm.Cancel)
                    {
                        break;
                    }

                    // i counts the rows before the current one. With 10 rows and a cancel seen at
                    // i = 4, the last message reads "4 ... processed".
                    s = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower()
                        + " processed, " + iUpdate.ToString() + " updates occurred.";
                    ProgressMessage(s);

                    // Excluded rows still take a progress step, so the bar always reaches
                    // ViewRowCount.
                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }

                    // BusInt: only set records not already set
                    if (sqlvoter.VoterNumber.Text != "")
                    {
                        // Only an empty string counts as not set. Any existing value, even
                        // whitespace, is kept.
                        continue;
                    }

                    // Search for duplicate returning if the registered voter id can be found in the given database
                    e = xsqlmerge.ReadDuplicate(sqlconnRead);

                    // A nonzero result means no usable match. The row is skipped and nothing is
                    // written.
                    if (e != 0)
                    {
                        continue;
                    }

                    // set the registered voter
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;


                    // for the given row, commit the update
                    proc_vol_desc = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    // sqlconnRead starts as null and is passed by ref, so this call can replace
                    // it. The same variable is then used by SqlUpdate and CommitAuditTran.
                    sqlvoter.BeginAuditTran(ref sqlconnRead, sqlvoter.TableId, sqlvoter.ContactId.Data, proc_vol_desc);
                    // The update keys on ContactId, which is why ContactId was loaded above.
                    sqlvoter.SqlUpdate(sqlconnRead, (long)sqlvoter.ContactId.Data);
                    // SetData runs only if SqlUpdate did not throw, so the in-memory row changes
                    // only after the database update has been issued.
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnRead);
                    // iUpdate counts only committed rows. The final message shows this count even
                    // after a cancel.
                    iUpdate++;
                }
            }
            finally
            {
                // The progress form closes before the result message, so that message is not
                // hidden behind it.
                ProgressClose();
                sqlconnDupl.Close();
                // Resetting to null keeps later operations on this list from inheriting the home
                // address join.
                sqlvoter.sqladdress = null;
            }

            // show final result
            s = "Find/set registered voter id operation complete, " + iUpdate.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            // Reached after a normal finish or a cancel. After an exception the finally block
            // still runs, but no result is shown.
            ExtCore_Util.DisplayResult(context, this, s);

        } // end OnClickSetFLRegisteredVoterId


        /// <summary>
        /// Same as the Florida version, but it searches the Idaho voter database. Only blank voter
        /// numbers are filled.
        /// </summary>
        public void OnClickSetIDRegisteredVoterId(object sender, System.EventArgs evArgs)
        {
            // create a temporary voter
            TrlCore_SqlTable_Voter sqlvoterDupl;
            int e;
            int iUpdate = 0;
            string s, proc_vol_desc;
            ExtCore_SqlConn sqlconnRead = null,  // read connection;
                sqlconnDupl = null;     // Duplicate search read connection
            TrlCore_VoterMergeTable_NameAddress xsqlmerge;

            // Bail if there is no data on which to do the operation
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }

            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            // verify intent to process list
            s = "Using name and address information, Trail Blazer will attempt to find and set the ID registered voter id for all included "
                + context.global.VoterTitlePlural.ToLower() + " in current list.";
            // Only Cancel aborts. Nothing has been opened yet at this point.
            DialogResult r = ExtDesk_MessageBox.VerifyIntent(this, s);
            if (r == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // open the connection for the database where we will look for the duplicate
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAIdaho;
            // The connection targets the Idaho database because sqldatabase is set just before it
            // opens.
            sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

            // ensure data available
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

            // Home address on both sides, so name and home address decide the match.
            sqlvoter.sqladdress = sqlvoter.sqladdressHome;        // set the join address to home so find will find it
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

            // Setup the merge routine for finding dup;  use special merge object for finding dup
            xsqlmerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            // reading the Duplicate then reads with the sqlvoter table bound to the data row we wish to match.
            xsqlmerge.sqlvoter = sqlvoter;
            xsqlmerge.sqlvoterDupl = sqlvoterDupl;
            // select the data to obtain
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
            // The matched record's VoterNumber is available only because it was selected before
            // this call.
            sqlvoterDupl.CreateDataTable();

            // open progress bar
            ProgressOpen(sqlvoter.ViewRowCount);

            try
            {
                int i;

                // loop through entire list
                for (i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // read the data from the current record
                    sqlvoter.GetDataThruView(i);

                    // Increment progress step
                    ProgressStep();

                    // A cancel takes effect at the next row. Rows already committed stay
                    // committed.
                    if (this.ProgressForm.Cancel)
                    {
                        break;
                    }

                    s = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower()
                        + " processed, " + iUpdate.ToString() + " updates occurred.";
                    ProgressMessage(s);

                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }

                    // BusInt: only set records not already set
                    if (sqlvoter.VoterNumber.Text != "")
                    {
                        // Existing ids are never overwritten. Only an empty string is filled.
                        continue;
                    }

                    // Search for duplicate returning if the registered voter id can be found in the given database
                    e = xsqlmerge.ReadDuplicate(sqlconnRead);

                    // No match leaves the row unchanged and not counted.
                    if (e != 0)
                    {
                        continue;
                    }

                    // set the registered voter
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;


                    // for the given row, commit the update
                    proc_vol_desc = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    // The audit transaction wraps the update, so each row is committed and audited
                    // on its own. A failure on a later row leaves earlier rows in place.
                    sqlvoter.BeginAuditTran(ref sqlconnRead, sqlvoter.TableId, sqlvoter.ContactId.Data, proc_vol_desc);
                    sqlvoter.SqlUpdate(sqlconnRead, (long)sqlvoter.ContactId.Data);
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnRead);
                    // Counted only after the commit returns.
                    iUpdate++;
                }
            }
            finally
            {
                ProgressClose();
                sqlconnDupl.Close();
                // The join address is reset even when an exception escapes the loop.
                sqlvoter.sqladdress = null;
            }

            // show final result
            s = "Find/set registered voter id operation complete, " + iUpdate.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            ExtCore_Util.DisplayResult(context, this,s);

        } // end OnClickSetIDRegisteredVoterId


        /// <summary>
        /// Same as the Florida version, but it searches the Indiana voter database.
        /// </summary>
        public void OnClickSetINRegisteredVoterId(object sender, System.EventArgs evArgs)
        {
            // create a temporary voter
            TrlCore_SqlTable_Voter sqlvoterDupl;
            int e;
            int iUpdate = 0;
            string s, proc_vol_desc;
            ExtCore_SqlConn sqlconnRead = null,  // read connection;
                sqlconnDupl = null;     // Duplicate search read connection
            TrlCore_VoterMergeTable_NameAddress xsqlmerge;

            // Bail if there is no data on which to do the operation
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }

            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            // verify intent to process list
            s = "Using name and address information, Trail Blazer will attempt to find and set the IN registered voter id for all included "
                + context.global.VoterTitlePlural.ToLower() + " in current list.";
            DialogResult r = ExtDesk_MessageBox.VerifyIntent(this, s);
            if (r == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // open the connection for the database where we will look for the duplicate
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAIndiana;
            // The connection targets the Indiana database because sqldatabase is set first.
            sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

            // ensure data available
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

            // Home address on both sides, so the match uses the home address.
            sqlvoter.sqladdress = sqlvoter.sqladdressHome;        // set the join address to home so find will find it
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

            // Setup the merge routine for finding dup;  use special merge object for finding dup
            xsqlmerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            // reading the Duplicate then reads with the sqlvoter table bound to the data row we wish to match.
            xsqlmerge.sqlvoter = sqlvoter;
            xsqlmerge.sqlvoterDupl = sqlvoterDupl;
            // select the data to obtain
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

            // open progress bar
            ProgressOpen(sqlvoter.ViewRowCount);

            try
            {
                int i;

                // loop through entire list
                for (i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // read the data from the current record
                    sqlvoter.GetDataThruView(i);

                    // Increment progress step
                    ProgressStep();

                    // The bar advances for the row on which the cancel was seen. Nothing after the
                    // break is written.
                    if (this.ProgressForm.Cancel)
                    {
                        break;
                    }

                    s = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower()
                        + " processed, " + iUpdate.ToString() + " updates occurred.";
                    ProgressMessage(s);

                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }

                    // BusInt: only set records not already set
                    if (sqlvoter.VoterNumber.Text != "")
                    {
                        // Only rows with an empty voter number go on to the search.
                        continue;
                    }

                    // Search for duplicate returning if the registered voter id can be found in the given database
                    e = xsqlmerge.ReadDuplicate(sqlconnRead);

                    // A nonzero result skips the row without writing.
                    if (e != 0)
                    {
                        continue;
                    }

                    // set the registered voter
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;


                    // for the given row, commit the update
                    proc_vol_desc = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    // Begin, update, SetData and commit must stay in this order. A commit before
                    // the update would audit a row with no change.
                    sqlvoter.BeginAuditTran(ref sqlconnRead, sqlvoter.TableId, sqlvoter.ContactId.Data, proc_vol_desc);
                    sqlvoter.SqlUpdate(sqlconnRead, (long)sqlvoter.ContactId.Data);
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnRead);
                    iUpdate++;
                }
            }
            finally
            {
                ProgressClose();
                sqlconnDupl.Close();
                // Cleared so later operations do not keep the home address join.
                sqlvoter.sqladdress = null;
            }

            // show final result
            s = "Find/set registered voter id operation complete, " + iUpdate.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            ExtCore_Util.DisplayResult(context, this, s);

        } // end OnClickSetINRegisteredVoterId

        /// <summary>
        /// Louisiana variant: it copies both the voter number and its county code from the
        /// Louisiana database.
        /// </summary>
        public void OnClickSetLARegisteredVoterId(object sender, System.EventArgs evArgs)
        {
            // create a temporary voter
            TrlCore_SqlTable_Voter sqlvoterDupl;
            int e;
            int iUpdate = 0;
            string s, proc_vol_desc;
            ExtCore_SqlConn sqlconnRead = null,  // read connection;
                sqlconnDupl = null;     // Duplicate search read connection
            TrlCore_VoterMergeTable_NameAddress xsqlmerge;

            // Bail if there is no data on which to do the operation
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }

            sqlvoterDupl = new TrlCore_SqlTable_Voter(context);
            sqlvoterDupl.JoinOuter_HomeAddress();
            // verify intent to process list
            s = "Using name and address information, Trail Blazer will attempt to find and set the LA registered voter id for all included "
                + context.global.VoterTitlePlural.ToLower() + " in the current list.";
            DialogResult r = ExtDesk_MessageBox.VerifyIntent(this, s);
            if (r == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // open the connection for the database where we will look for the duplicate
            sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSALouisiana;
            sqlconnDupl = sqlvoterDupl.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

            // ensure data available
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
            // The county code is loaded so the skip test and the copy below can read and write it.
            sqlvoter.EnsureSelected(sqlvoter.VoterNumberCountyCode);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureDataPresentClose();

            sqlvoter.sqladdress = sqlvoter.sqladdressHome;        // set the join address to home so find will find it
            sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

            // Setup the merge routine for finding dup;  use special merge object for finding dup
            xsqlmerge = new TrlCore_VoterMergeTable_NameAddress_Home(context);
            // reading the Duplicate then reads with the sqlvoter table bound to the data row we wish to match.
            xsqlmerge.sqlvoter = sqlvoter;
            xsqlmerge.sqlvoterDupl = sqlvoterDupl;
            // select the data to obtain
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
            // The county code is selected from the state record so it can be copied with the
            // number.
            sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumberCountyCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);
            sqlvoterDupl.CreateDataTable();

            // open progress bar
            ProgressOpen(sqlvoter.ViewRowCount);

            try
            {
                int i;

                // loop through entire list
                for (i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // read the data from the current record
                    sqlvoter.GetDataThruView(i);

                    // Increment progress step
                    ProgressStep();

                    if (this.ProgressForm.Cancel)
                    {
                        break;
                    }

                    s = "Find/set registered voter id -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower()
                        + " processed, " + iUpdate.ToString() + " updates occurred.";
                    ProgressMessage(s);

                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }

                    // BusInt: only set records not already set
                    if (sqlvoter.VoterNumber.Text != "" && sqlvoter.VoterNumberCountyCode.Text != "")
                    {
                        // A row is skipped only when both the number and the county code are set.
                        // If either is empty, both are replaced by the matched values, so an
                        // existing number can be overwritten.
                        continue;
                    }

                    // Search for duplicate returning if the registered voter id can be found in the given database
                    e = xsqlmerge.ReadDuplicate(sqlconnRead);

                    if (e != 0)
                    {
                        // No match leaves both fields unchanged.
                        continue;
                    }

                    // set the registered voter
                    sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;
                    // Both values come from the same matched record, so the number and the county
                    // code always stay paired.
                    sqlvoter.VoterNumberCountyCode.Text = sqlvoterDupl.VoterNumberCountyCode.Text;


                    // for the given row, commit the update
                    proc_vol_desc = "Set Registered Voter ID: " + sqlvoter.GetDescription();
                    // One audited transaction per row covers both fields.
                    sqlvoter.BeginAuditTran(ref sqlconnRead, sqlvoter.TableId, sqlvoter.ContactId.Data, proc_vol_desc);
                    sqlvoter.SqlUpdate(sqlconnRead, (long)sqlvoter.ContactId.Data);
                    sqlvoter.SetData();
                    sqlvoter.CommitAuditTran(ref sqlconnRead);
                    iUpdate++;
                }
            }
            finally
            {
                ProgressClose();
                sqlconnDupl.Close();
                // Reset even if the loop throws, so later operations do not keep the home address
                // join.
                sqlvoter.sqladdress = null;
            }

            // show final result
            s = "Find/set registered voter id operation complete, " + iUpdate.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
            ExtCore_Util.DisplayResult(context, this, s);

        } // end OnClickSetLARegisteredVoterId

    }

    /**
	 * @} // end DOXYGEN Grouping
	 */

} // end namespace TrlDeskNet
