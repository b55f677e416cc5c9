/*
 * Adds bulk-update handlers to the voter list panel, each working on the rows of the current list
 * view. Three of them fill in a missing registered voter id by matching each included row's name
 * and home address against a state voter database (Ohio, Oklahoma or Rhode Island), and they share
 * the same sequence. That sequence is: confirm intent, open a bulk connection to the state
 * database, make sure the list holds the needed columns, point both tables at their home address,
 * then wire a merge table to the list and duplicate tables. Each match is written in its own audit
 * transaction while a progress form tracks the loop. Another handler recomputes the unopened
 * message count from the primary and alternate email counters under one audit transaction. The
 * last checks polling access and then opens a poll group dialog over the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
	{
		/// <summary>
		/// Fills VoterNumber for included rows that have none, using the Ohio database as the match
		/// source. A row is updated only when mt.ReadDuplicate returns 0, and the total number of
		/// updates is reported at the end. Cancelling the confirmation returns before any
		/// connection is opened.
		/// </summary>
		public void
		OnClickSetOHRegisteredVoterId (object sender, System.EventArgs evArgs)
		{
			string msg;
			int sts, upd=0;

			TrlCore_SqlTable_Voter sqlvoterDupl;
			TrlCore_VoterMergeTable_NameAddress mt;
			// rcwork starts null and is passed by ref to BeginAuditTran and CommitAuditTran for
			// each update. sqlcon holds the bulk connection to the state database and is closed in
			// the finally block.
			ExtCore_SqlConn rcwork=null, sqlcon=null;

// ===============
// Ensure list exists and not cleared
// ===============
			if (sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError (context);
				return;
			}

// ===============
// Open source and duplicate table and connection
// ===============
			sqlvoterDupl = new TrlCore_SqlTable_Voter (context);
			// The home address join lets the duplicate table carry the street and zip columns that
			// are selected on it further down.
			sqlvoterDupl.JoinOuter_HomeAddress ();

			msg = "Using name and address information, Trail Blazer"+
				" will attempt to find and set the OH registered voter id for "+
				"all included "+context.global.VoterTitlePlural.ToLower()+" in current list.";
			DialogResult result1 = ExtDesk_MessageBox.VerifyIntent (this, msg);
			if (result1 == DialogResult.Cancel) return;

			// The duplicate table must point at the Ohio database before OpenConnection, so that
			// the connection, and with it every lookup, runs against that state's data.
			sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAOhio;
			sqlcon = sqlvoterDupl.OpenConnection (SqlConnectionType.Dynamic,
				SqlConnectionUsage.Bulk, false);

// ===============
// Adjust selected distinct
// ===============
			sqlvoter.EnsureDataPresentOpen ();

			// These columns are made present in the list's data between EnsureDataPresentOpen and
			// EnsureDataPresentClose. The name, home address, VoterNumber and BirthDate columns
			// mirror those selected on the duplicate table, and VoterNumber is also needed for the
			// skip test in the loop.
			sqlvoter.EnsureSelected (sqlvoter.ContactId);
			sqlvoter.EnsureSelected (sqlvoter.ContributorTypeId);

			sqlvoter.EnsureSelected (sqlvoter.LastName);
			sqlvoter.EnsureSelected (sqlvoter.FirstName);
			sqlvoter.EnsureSelected (sqlvoter.MiddleName);
			sqlvoter.EnsureSelected (sqlvoter.NickName);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected (sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected (sqlvoter.BirthDate);

			sqlvoter.EnsureDataPresentClose ();

			// Both tables use their home address as the active sqladdress, so the merge table
			// compares home addresses. The list table's sqladdress is set back to null in the
			// finally block.
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

			// mt is typed as the name-address merge table but created as its home-address variant.
			// The loop reads it against sqlvoter's current row and then takes the match's
			// VoterNumber from sqlvoterDupl.
			mt = new TrlCore_VoterMergeTable_NameAddress_Home (context);
			mt.sqlvoter = sqlvoter;
			mt.sqlvoterDupl = sqlvoterDupl;

			sqlvoterDupl.SelectColumn (sqlvoterDupl.ContactId);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.LastName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.FirstName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.MiddleName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.NickName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street2);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street3);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.ZipCode);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.VoterNumber);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.BirthDate);

			// Runs after every SelectColumn call on the duplicate table, so its column set is
			// fixed by this point.
			sqlvoterDupl.CreateDataTable ();

// ===============
// View iteration
// ===============
			ProgressOpen (sqlvoter.ViewRowCount);
			try 
			{
				// i is a view index, and ViewRowCount is read again on each pass.
				for (int i=0; i < sqlvoter.ViewRowCount; i++)
				{

				// Read row
				// Cannot use ReadViaJoin here as selected distinct would be negated
					sqlvoter.GetDataThruView (i);

				// Progress
					ProgressStep ();
					// Cancel is checked after ProgressStep, so the current row is not processed.
					// Rows already updated stay committed, because each update commits on its own.
					if (ProgressForm.Cancel) break;
					// i is shown before the current row is handled, so the first row reports "0
					// ... processed, 0 updates occurred."
					msg = "Find/set registered voter id -- "+i.ToString()+" "+
						context.global.VoterTitlePlural.ToLower()+" processed, "+upd.ToString()+" updates occurred.";
					ProgressMessage (msg);

				// Skip not included row
					if (!sqlvoter.RowIncluded)
					{
						continue;
					}

				// Skip apparently selected row
					if (sqlvoter.VoterNumber.Text != "")
					{
						continue;
					}

				// Read duplicate
					sts = mt.ReadDuplicate (rcwork);
					// A nonzero status means no usable match, and the row is skipped without any
					// database write.
					if (sts != 0) continue;

				// Set field
					sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

				// Update voter
					msg = "Set Registered Voter ID: "+
						sqlvoter.GetDescription ();
					// Each update opens its own audit transaction, keyed by TableId and the row's
					// ContactId, with the row description as the audit message. It is committed
					// before the next row is read.
					sqlvoter.BeginAuditTran (ref rcwork, sqlvoter.TableId, sqlvoter.ContactId.Data, msg);
					sqlvoter.SqlUpdate (rcwork, sqlvoter.ContactId.Data);
					sqlvoter.SetData ();
					sqlvoter.CommitAuditTran (ref rcwork);

				// Count
					upd++;

				}
			}
			finally
			{
				ProgressClose ();
				// Because this runs in finally, the connection is closed on normal completion, on
				// cancel and on an exception.
				sqlcon.Close ();
				sqlvoter.sqladdress = null;
			}
			msg = "Find/set registered voter id operation complete, "+upd.ToString()+
				" "+context.global.VoterTitlePlural.ToLower()+" updated.";
			ExtCore_Util.DisplayResult (context, this, msg);
			return;
		}

		/// <summary>
		/// Same flow as the Ohio handler, but the matches come from the Oklahoma database. A row is
		/// updated only when ReadDuplicate returns 0 and VoterNumber was empty.
		/// </summary>
		public void
		OnClickSetOKRegisteredVoterId (object sender, System.EventArgs evArgs)
		{
			string msg;
			int sts, upd=0;

			TrlCore_SqlTable_Voter sqlvoterDupl;
			TrlCore_VoterMergeTable_NameAddress mt;
			ExtCore_SqlConn rcwork=null, sqlcon=null;

// ===============
// Ensure list exists and not cleared
// ===============
			if (sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError (context);
				return;
			}

// ===============
// Open source and duplicate table and connection
// ===============
			sqlvoterDupl = new TrlCore_SqlTable_Voter (context);
			sqlvoterDupl.JoinOuter_HomeAddress ();

			msg = "Using name and address information, Trail Blazer"+
				" will attempt to find and set the OK registered voter id for "+
				"all included "+context.global.VoterTitlePlural.ToLower()+" in current list.";
			DialogResult result1 = ExtDesk_MessageBox.VerifyIntent (this, msg);
			if (result1 == DialogResult.Cancel) return;

			// Selects the Oklahoma database before the connection is opened, so every
			// ReadDuplicate in the loop searches that state.
			sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSAOklahoma;
			sqlcon = sqlvoterDupl.OpenConnection (SqlConnectionType.Dynamic,
				SqlConnectionUsage.Bulk, false);

// ===============
// Adjust selected distinct
// ===============
			sqlvoter.EnsureDataPresentOpen ();

			sqlvoter.EnsureSelected (sqlvoter.ContactId);
			sqlvoter.EnsureSelected (sqlvoter.ContributorTypeId);

			sqlvoter.EnsureSelected (sqlvoter.LastName);
			sqlvoter.EnsureSelected (sqlvoter.FirstName);
			sqlvoter.EnsureSelected (sqlvoter.MiddleName);
			sqlvoter.EnsureSelected (sqlvoter.NickName);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected (sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected (sqlvoter.BirthDate);

			sqlvoter.EnsureDataPresentClose ();

			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

			mt = new TrlCore_VoterMergeTable_NameAddress_Home (context);
			mt.sqlvoter = sqlvoter;
			mt.sqlvoterDupl = sqlvoterDupl;

			sqlvoterDupl.SelectColumn (sqlvoterDupl.ContactId);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.LastName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.FirstName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.MiddleName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.NickName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street2);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street3);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.ZipCode);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.VoterNumber);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.BirthDate);

			sqlvoterDupl.CreateDataTable ();

// ===============
// View iteration
// ===============
			ProgressOpen (sqlvoter.ViewRowCount);
			try 
			{
				for (int i=0; i < sqlvoter.ViewRowCount; i++)
				{

				// Read row
				// Cannot use ReadViaJoin here as selected distinct would be negated
					sqlvoter.GetDataThruView (i);

				// Progress
					ProgressStep ();
					// Breaking here leaves upd at the number of rows already committed, and that
					// is the figure reported after the finally block.
					if (ProgressForm.Cancel) break;
					msg = "Find/set registered voter id -- "+i.ToString()+" "+
						context.global.VoterTitlePlural.ToLower()+" processed, "+upd.ToString()+" updates occurred.";
					ProgressMessage (msg);

				// Skip not included row
					if (!sqlvoter.RowIncluded)
					{
						continue;
					}

				// Skip apparently selected row
					if (sqlvoter.VoterNumber.Text != "")
					{
						continue;
					}

				// Read duplicate
					sts = mt.ReadDuplicate (rcwork);
					// An unmatched row still counts toward progress but not toward upd.
					if (sts != 0) continue;

				// Set field
					sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

				// Update voter
					msg = "Set Registered Voter ID: "+
						sqlvoter.GetDescription ();
					sqlvoter.BeginAuditTran (ref rcwork, sqlvoter.TableId, sqlvoter.ContactId.Data, msg);
					sqlvoter.SqlUpdate (rcwork, sqlvoter.ContactId.Data);
					sqlvoter.SetData ();
					sqlvoter.CommitAuditTran (ref rcwork);

				// Count
					upd++;

				}
			}
			finally
			{
				ProgressClose ();
				sqlcon.Close ();
				sqlvoter.sqladdress = null;
			}
			msg = "Find/set registered voter id operation complete, "+upd.ToString()+
				" "+context.global.VoterTitlePlural.ToLower()+" updated.";
			ExtCore_Util.DisplayResult (context, this, msg);
			return;
		}

		/// <summary>
		/// Checks polling access first and an empty list second, and returns with a message on
		/// either. FreeResources runs once the modal dialog has returned.
		/// </summary>
		public void
		OnClickSetPoll (object sender, System.EventArgs evArgs)
		{
			if (!context.global.ShowVoterPage_Poll)
			{
				ExtDesk_Util.DisplayError (this, "You do not have Polling access.  Please contact your system administrator.");
				return;
			}
			if (sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError (context);
				return;
			}
			TrlDesk_Compact_SetGroup_Poll setgroup = new TrlDesk_Compact_SetGroup_Poll (context, formContainer, DataGridUnit);
			setgroup.LaunchAsModalDialog ();
			setgroup.FreeResources ();
		}

		/// <summary>
		/// Same flow as the Ohio handler, but the matches come from the Rhode Island database.
		/// </summary>
		public void
		OnClickSetRIRegisteredVoterId (object sender, System.EventArgs evArgs)
		{
			string msg;
			int sts, upd=0;

			TrlCore_SqlTable_Voter sqlvoterDupl;
			TrlCore_VoterMergeTable_NameAddress mt;
			ExtCore_SqlConn rcwork=null, sqlcon=null;

// ===============
// Ensure list exists and not cleared
// ===============
			if (sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError (context);
				return;
			}

// ===============
// Open source and duplicate table and connection
// ===============
			sqlvoterDupl = new TrlCore_SqlTable_Voter (context);
			sqlvoterDupl.JoinOuter_HomeAddress ();

			msg = "Using name and address information, Trail Blazer"+
				" will attempt to find and set the RI registered voter id for "+
				"all included "+context.global.VoterTitlePlural.ToLower()+" in current list.";
			DialogResult result1 = ExtDesk_MessageBox.VerifyIntent (this, msg);
			if (result1 == DialogResult.Cancel) return;

			// Selects the Rhode Island database before the connection is opened, so matching runs
			// against that state's records.
			sqlvoterDupl.sqldatabase = context.global.sqldatabaseUSARhodeIsland;
			sqlcon = sqlvoterDupl.OpenConnection (SqlConnectionType.Dynamic,
				SqlConnectionUsage.Bulk, false);

// ===============
// Adjust selected distinct
// ===============
			sqlvoter.EnsureDataPresentOpen ();

			sqlvoter.EnsureSelected (sqlvoter.ContactId);
			sqlvoter.EnsureSelected (sqlvoter.ContributorTypeId);

			sqlvoter.EnsureSelected (sqlvoter.LastName);
			sqlvoter.EnsureSelected (sqlvoter.FirstName);
			sqlvoter.EnsureSelected (sqlvoter.MiddleName);
			sqlvoter.EnsureSelected (sqlvoter.NickName);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected (sqlvoter.VoterNumber);
			sqlvoter.EnsureSelected (sqlvoter.BirthDate);

			sqlvoter.EnsureDataPresentClose ();

			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterDupl.sqladdress = sqlvoterDupl.sqladdressHome;

			mt = new TrlCore_VoterMergeTable_NameAddress_Home (context);
			mt.sqlvoter = sqlvoter;
			mt.sqlvoterDupl = sqlvoterDupl;

			sqlvoterDupl.SelectColumn (sqlvoterDupl.ContactId);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.LastName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.FirstName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.MiddleName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.NickName);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street2);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.Street3);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.sqladdressHome.ZipCode);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.VoterNumber);
			sqlvoterDupl.SelectColumn (sqlvoterDupl.BirthDate);

			sqlvoterDupl.CreateDataTable ();

// ===============
// View iteration
// ===============
			ProgressOpen (sqlvoter.ViewRowCount);
			try 
			{
				for (int i=0; i < sqlvoter.ViewRowCount; i++)
				{

				// Read row
				// Cannot use ReadViaJoin here as selected distinct would be negated
					sqlvoter.GetDataThruView (i);

				// Progress
					ProgressStep ();
					if (ProgressForm.Cancel) break;
					msg = "Find/set registered voter id -- "+i.ToString()+" "+
						context.global.VoterTitlePlural.ToLower()+" processed, "+upd.ToString()+" updates occurred.";
					ProgressMessage (msg);

				// Skip not included row
					if (!sqlvoter.RowIncluded)
					{
						continue;
					}

				// Skip apparently selected row
					if (sqlvoter.VoterNumber.Text != "")
					{
						continue;
					}

				// Read duplicate
					sts = mt.ReadDuplicate (rcwork);
					if (sts != 0) continue;

				// Set field
					sqlvoter.VoterNumber.Text = sqlvoterDupl.VoterNumber.Text;

				// Update voter
					msg = "Set Registered Voter ID: "+
						sqlvoter.GetDescription ();
					sqlvoter.BeginAuditTran (ref rcwork, sqlvoter.TableId, sqlvoter.ContactId.Data, msg);
					sqlvoter.SqlUpdate (rcwork, sqlvoter.ContactId.Data);
					sqlvoter.SetData ();
					sqlvoter.CommitAuditTran (ref rcwork);

				// Count
					upd++;

				}
			}
			finally
			{
				ProgressClose ();
				// Besides closing the connection, the finally block clears sqlvoter.sqladdress,
				// undoing the home-address assignment made before the loop.
				sqlcon.Close ();
				sqlvoter.sqladdress = null;
			}
			msg = "Find/set registered voter id operation complete, "+upd.ToString()+
				" "+context.global.VoterTitlePlural.ToLower()+" updated.";
			ExtCore_Util.DisplayResult (context, this, msg);
			return;
		}

		/// <summary>
		/// Recomputes UnopenedMessageCountSinceLastOpen for included rows that have at least one
		/// email address. Unlike the voter id handlers, it asks for confirmation before checking
		/// for an empty list.
		/// </summary>
		public void
		OnClickSetUnopenedMessageCount (object sender, System.EventArgs evArgs)
		{
			// contacts open connection
			ExtCore_SqlConn sqlcon = null;
			int unique=0;

			// confirm user wants to proceed
			string msg = "This function will set the unopened message count.  Do you wish to proceed?";
			DialogResult result = ExtDesk_MessageBox.VerifyIntent (this, msg);
			if (result == DialogResult.Cancel) return;
	
			if (sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError (context);
				return;
			}

			// update selected distinct 
			// contactId, email, altemail
			sqlvoter.EnsureDataPresentOpen ();
			sqlvoter.EnsureSelected (sqlvoter.ContactId);
			sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
			sqlvoter.EnsureSelected (sqlvoter.EmailMessagesSentSinceLastOpen);
			sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
			sqlvoter.EnsureSelected (sqlvoter.AltEmailMessagesSentSinceLastOpen);
			sqlvoter.EnsureSelected (sqlvoter.UnopenedMessageCountSinceLastOpen);
			sqlvoter.EnsureDataPresentClose ();
			// If the user cancelled the data fetch, the handler returns before progress opens or
			// any transaction begins.
			if (sqlvoter.EnsureDataPresentCancelled) return;

			// view iteration
			// electric progress open
			ProgressOpen (sqlvoter.dtable.Rows.Count);
			try
			{

				// SqlBegin
				sqlvoter.BeginAuditTran (100, ref sqlcon, 0, 0, "Set unopened message count");

				for (int i=0; i < sqlvoter.dtable.Rows.Count; i++)
				{

				// GetData 
					int sts = sqlvoter.GetData (i);
					// A row whose GetData fails is skipped before ProgressStep, like excluded rows
					// and rows without email, so the progress bar only advances for rows that are
					// fully examined.
					if (sts != 0) 
					{
						continue;
					}

				// progress message
					ProgressMessage (i.ToString()+" of "+
						sqlvoter.dtable.Rows.Count.ToString()+" "+
						context.global.VoterTitlePlural);
					// A cancel breaks out of the loop, and CommitAuditTran still runs afterward,
					// so changes made up to that point are committed.
					if (ProgressCancel) break;

				// RowIncluded
					if (!sqlvoter.RowIncluded) continue;
					// Rows with neither address are skipped, and their stored count is left
					// unchanged.
					if ((sqlvoter.EmailAddress.Text == "") && (sqlvoter.AltEmailAddress.Text == "")) continue;

					// The result is the smaller counter among the addresses present. For example,
					// primary 5 and alternate 3 gives 3, primary 5 alone gives 5, and alternate 2
					// alone gives 2.
					int newunopen = 0;

//	prefer setting to smallest message count
					if (sqlvoter.EmailAddress.Text != "")
					{
						newunopen = sqlvoter.EmailMessagesSentSinceLastOpen.Data;
					}
					if (sqlvoter.AltEmailAddress.Text != "")
					{
						if (sqlvoter.EmailAddress.Text == "")
						{
							newunopen = sqlvoter.AltEmailMessagesSentSinceLastOpen.Data;
						}
						else
						{
							if (sqlvoter.AltEmailMessagesSentSinceLastOpen.Data < newunopen) 
							{
								newunopen = sqlvoter.AltEmailMessagesSentSinceLastOpen.Data;
							}
						}
					}

					// A row is written only when its value changes. For example, a row already at
					// 3 whose result is 3 is neither updated nor counted in unique.
					if (newunopen != sqlvoter.UnopenedMessageCountSinceLastOpen.Data)
					{
						sqlvoter.UnopenedMessageCountSinceLastOpen.Data = newunopen;
						sqlvoter.SqlUpdate (sqlcon, sqlvoter.ContactId.Data);
						sqlvoter.CheckpointIfLimitReached (ref sqlcon);
						unique++;
					}

					ProgressStep ();

				} // sqlcontactrw rows
	
				// If an exception escapes the loop, the finally block only closes progress, and
				// this commit is not reached.
				sqlvoter.CommitAuditTran (ref sqlcon);

				} // electric progress try
			finally
			{
				ProgressClose ();
			}

			// Reports unique, the number of rows whose count was changed, not the number of rows
			// examined.
			ExtCore_Util.DisplayResult (context, this, "Email addresses corrected for "+
				unique.ToString()+" "+context.global.VoterTitlePlural);
		}
	}
}
