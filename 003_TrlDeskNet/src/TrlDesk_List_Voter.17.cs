/*
 * Runs bulk commands from the voter list panel. The row-by-row handlers compute a vote history
 * percentage, fill in blank registered voter ids by matching against the Vermont or Washington
 * registration database, and split couple records into individual records; a fourth handler
 * re-sorts the grid view into walking order. The row-by-row handlers share one pattern: quit on an
 * empty view, ask the user to confirm, and load any missing columns through EnsureDataPresentOpen,
 * EnsureSelected and EnsureDataPresentClose. They then loop over rows under a progress form whose
 * Cancel flag breaks the loop, skipping rows whose RowIncluded is false. All handlers work on the
 * panel's shared sqlvoter table, whose current-row fields are filled by GetData or GetDataThruView
 * before each row is read. Progress forms, pause registration and extra connections are released
 * in finally blocks, so they are released even when a row throws.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Threading;

using ExtCore;
using TrlCore;
using TrlDeskNet;
using ExtDeskNet;

namespace TrlDeskNet
{
	public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
	{
		//=======================================================================================================

		public void OnClickSetVoteHistory (object sender, EventArgs evArgs)
			{
			// this routine will compute the percentage of elections a voter has voted during the span of time covered by
			// all elections in the TrailBlazer database

			bool changed;
			// time holds elapsed whole seconds, vpc holds records per second for the progress
			// text, and nvpc holds this voter's fraction of all elections.
			decimal time, vpc, nvpc;
			int cur, i, count, elcount;
			DialogResult dialogresult;
			DateTime timebgn = DateTime.Now;
			ExtCore_SqlConn sqlconn = null;
			StringBuilder sb;
			TimeSpan ts;
			string sbmessage;
			string ecounta = "";

			// Local alias of the panel's voter table, used for the rest of the routine.
			TrlCore_SqlTable_Voter sqlvoter = this.sqlvoter;

			if (sqlvoter.ViewRowCount == 0)
				{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
				}

			sb = new StringBuilder(250);


			sbmessage = "This function will update and set the voter percent value.  ";
			sbmessage += "Do you wish to proceed?";
			dialogresult = ExtDesk_MessageBox.VerifyIntent(this, sbmessage);
			if (dialogresult == DialogResult.Cancel) return;


			// Determine the number of elections defined and see if any elections have been defined.
			// If no elections, then display Message Box and exit function.

			TrlCore_SqlTable_VoterElection sqlelection = new TrlCore_SqlTable_VoterElection(context, true);

			// The whole election table is loaded only so that its row count can serve as the
			// denominator of the percentage.
			sqlelection.SqlLoad(null, true);

			elcount = sqlelection.dtable.Rows.Count;

			// This guard also keeps the division further down from dividing by zero.
			if (elcount == 0)
				{
				ExtDesk_Util.DisplayError("No voter history elections have been defined.");
				return;
				}


			// Makes sure the target column is loaded along with whatever the view already holds;
			// the user can cancel this load, which is checked right after.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);
			sqlvoter.EnsureDataPresentClose();

			if (sqlvoter.EnsureDataPresentCancelled) return;



			TrlCore_SqlTable_VoterHistory sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context, true);

			// The progress total is the DataTable row count, because the loop below walks the
			// underlying table rows rather than the view.
			NewProgressOpen(sqlvoter.dtable.Rows.Count, 0, 0, true);



			// checkpoint settings

			if (context.global.Developer == true)
				{
				// Developer runs and databases named with the TrailBlazer_USA_ prefix use shorter
				// delays than standard district databases; all three branches keep the same
				// checkpoint maximum.
				sqlvoter.sqldatabase.CheckpointMaximum = 200;
				sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits = 5;
				sqlvoter.sqldatabase.DelayBetweenTransactions = 50;
				}
				else
				{
				if (sqlvoter.sqldatabase.DatabaseNameProperty.StartsWith("TrailBlazer_USA_") == true)        // USA Statistics database
					{
					sqlvoter.sqldatabase.CheckpointMaximum = 200;
					sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits = 0;
					sqlvoter.sqldatabase.DelayBetweenTransactions = 25;
					}
				else                                                                                      // standard district database
					{
					sqlvoter.sqldatabase.CheckpointMaximum = 200;
					sqlvoter.sqldatabase.DelayBetweenLogicalWorkUnits = 20;
					sqlvoter.sqldatabase.DelayBetweenTransactions = 500;
					}

				}



			// register the pause checkpoint handler if required

			this.NewProgressRegisterPauseIfRequestedWithDatabase(sqlvoter);



			try

				{
				// The formatted total is computed once, outside the loop, and reused in every
				// progress message.
				ecounta = ExtCore_Int32.GetFormatted(context, sqlvoter.dtable.Rows.Count);
				// One audit transaction spans the whole loop; sqlconn is passed by ref because the
				// checkpoint call below also takes it by ref and may hand back a different
				// connection.
				sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Set Voter Percent Value");

				// Walks rows in DataTable storage order with GetData, not in view order, so the
				// grid's sort and filter do not affect which rows are visited.
				for (cur = 0; cur < sqlvoter.dtable.Rows.Count; cur++)
					{
					sqlvoter.GetData(cur);

					count = 0;

					// update progress messages
					if (cur % TrlCore_Util.GetProgressStep(context, cur, context.global.Developer) == 0)
					  {
					  ts = DateTime.Now - timebgn;
					  // Milliseconds are dropped, so the rate is based on whole seconds only.
					  time = ts.Days * 86400 + ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds;

					  vpc = ExtCore_Decimal.Divide(context, (decimal)cur, time, 2);
					  sb.Length = 0;
					  sb.AppendFormat("Updating {0} of {1} {2}{3}", ExtCore_Int32.GetFormatted(context, cur), ecounta, context.global.VoterTitlePlural, "\n");
					  // The format prints days, then hours, minutes and seconds, for example
					  // 0.00:02:05 for two minutes five seconds.
					  sb.AppendFormat("Time elapsed = {0}, Records per second = {1}", ts.ToString(@"%d\.hh\:mm\:ss"), vpc.ToString());
					  NewProgressMessage(sb.ToString());
					  }

					// A cancel only breaks the loop, so the commit after the loop still runs and
					// keeps every row updated so far.
					if (NewProgressCancel == true) break;

					// only meaningful records will be updated

					if (sqlvoter.RowIncluded == false) continue;

					
					// Counts this voter's history rows, matched by ContactId, on the same
					// connection as the open transaction.
					sqlvoterhistory.AltWhere(sqlvoterhistory.VoterId, "=", sqlvoter.ContactId.Data);
					count = sqlvoterhistory.GetCount(sqlconn);

					// Example: 3 history rows over 8 elections gives 0.375; times 100 is 37.5, and
					// decimal.ToInt32 truncates that to 37.
					nvpc = (decimal)count / (decimal)elcount;

					changed = false;
					i = decimal.ToInt32(nvpc * 100);

					// changed becomes true only when the new value differs, so rows whose
					// percentage is unchanged cost no update and no checkpoint.
					sqlvoter.VoteHistoryPercent.AssignIfDifferent(i, ref changed);
					if (changed == true)
						{
						sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

						sqlvoter.CheckpointIfLimitReached(ref sqlconn);
						}

					NewProgressStep();
					}

				// An exception skips this commit; the finally block still closes the progress form
				// and drops the pause hook.
				sqlvoter.CommitAuditTran(ref sqlconn);

				}



			finally

				{
				this.NewProgressUnRegisterPauseIfRequestedWithDatabas(sqlvoter);
				NewProgressClose();
				}


			}

		//=======================================================================================================

		public void OnClickSetVTRegisteredVoterId(object sender, EventArgs evArgs)
			{
			// this routine will attempt to find a voter's voter registration number therein setting the value into
			// Trail Blazer

			int e;
			// i counts successful updates and feeds both the progress message and the final result
			// message.
			int i = 0;
			string message, audit;
			DialogResult dialogresult;

			TrlCore_VoterMergeTable_NameAddress path;

			ExtCore_SqlConn sqlconn = null;
			// This is a second connection, to the registration database; it is opened after
			// confirmation and closed in the finally block.
			ExtCore_SqlConn sqlconnvtr = null; 

			//===============================================================================

			if (sqlvoter.ViewRowCount == 0)
				{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
				}

			// Need a destination voter object in order to access the address andrelated columns of the VT registration database

			TrlCore_SqlTable_Voter sqlvoterdestination = new TrlCore_SqlTable_Voter(context);
			// The outer join to the home address gives the destination voter the address columns
			// the name and address match needs.
			sqlvoterdestination.JoinOuter_HomeAddress();

			// Standard process

			message = "Using name and address information, Trail Blazer will attempt to find and set the VT ";
			message += "registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";

			dialogresult = ExtDesk_MessageBox.VerifyIntent(this, message);
			if (dialogresult == DialogResult.Cancel) return;

			// open the right database and connect

			sqlvoterdestination.sqldatabase = context.global.sqldatabaseUSAVermont;
			// The database is assigned before OpenConnection, so that the connection is made to
			// the Vermont registration database and not the panel's own database.
			sqlconnvtr = sqlvoterdestination.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

			// key
			sqlvoter.EnsureDataPresentOpen();
			// ContactId keys the update of each matched row; the name, address, VoterNumber and
			// BirthDate columns supply the match input and the field being filled.
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);

			// search criteria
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

			// Both sides are pointed at their home address so the match compares home addresses;
			// the local side is reset to null in the finally block.
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterdestination.sqladdress = sqlvoterdestination.sqladdressHome;      // voter registration database voter and address table instance
			// The path object pairs each local voter with the destination table, and its
			// ReadDuplicate result decides whether a row is updated.
			path = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			path.sqlvoter = sqlvoter;
			path.sqlvoterDupl = sqlvoterdestination;




			// columns needed from the registration database

			sqlvoterdestination.SelectColumn(sqlvoterdestination.ContactId);

			sqlvoterdestination.SelectColumn(sqlvoterdestination.LastName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.FirstName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.MiddleName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.NickName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.Street);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.Street2);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.Street3);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.ZipCode);

            sqlvoterdestination.SelectColumn(sqlvoterdestination.VoterNumber);
            sqlvoterdestination.SelectColumn(sqlvoterdestination.BirthDate);

			sqlvoterdestination.CreateDataTable();
            

			ProgressOpen(sqlvoter.ViewRowCount);
			try
				{
				// This loop goes through the view, so rows are visited in the grid's current sort
				// and filter order.
				for (int rec = 0; rec < sqlvoter.ViewRowCount; rec++)
					{
					sqlvoter.GetDataThruView(rec);

					this.ProgressStep();
					if (this.ProgressForm.Cancel == true) break;
					
					// rec is the number of rows handled before this one, so the count lags by one.
					message = "Find/set registered voter id -- " + rec.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, ";
					message += i.ToString() + " updates occurred.";
					this.ProgressMessage(message);

					if (sqlvoter.RowIncluded == false) continue;

					// if vtvoterid not null, don't look any further
					if (sqlvoter.VoterNumber.Text != "") continue;


					// Prepare the path object
					// ReadDuplicate() actually reads the presumed matching record

					e = path.ReadDuplicate(sqlconn);

					// No match
					if (e != 0) continue;


					// Copies the number from the matched registration record into the local row.
					sqlvoter.VoterNumber.Text = sqlvoterdestination.VoterNumber.Text;

					audit = "Set Registered Voter ID: " + sqlvoter.GetDescription();

					// Each matched row is updated and committed in its own audit transaction, so a
					// cancel or an exception keeps the earlier updates.
					sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, audit);
					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
					sqlvoter.SetData();
					sqlvoter.CommitAuditTran(ref sqlconn);

					i += 1;
					
					}   // for (int rec = 0; rec < sqlvoter.ViewRowCount; rec++)
				}   // try

				finally
				{
				this.ProgressClose();
				// Closes the registration connection; the local sqladdress is cleared so later
				// code does not keep seeing the home address binding.
				sqlconnvtr.Close();
				sqlvoter.sqladdress = null;
				}

			message = "Find/set registered voter id operation complete, ";
			message += i.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context, this, message);

			}
		//=======================================================================================================

		public void OnClickSetWARegisteredVoterId(object sender, EventArgs evArgs)
			{
			// this routine will attempt to find a voter's voter registration number therein setting the value into
			// Trail Blazer

			int e;
			// count plays the same role as i in the Vermont handler: updates made, shown in
			// progress and in the result.
			int count = 0;
			string message, audit;
			DialogResult dialogresult;

			TrlCore_VoterMergeTable_NameAddress path;

			ExtCore_SqlConn sqlconn = null;
			// Connection to the Washington registration database; it is closed in the finally
			// block.
			ExtCore_SqlConn sqlconndest = null;

			//===============================================================================

			if (sqlvoter.ViewRowCount == 0)
				{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
				}

			// Need a destination voter object in order to access the address andrelated columns of the district statistics database

			TrlCore_SqlTable_Voter sqlvoterdestination = new TrlCore_SqlTable_Voter(context);
			// The outer join to the home address gives the destination the address columns the
			// match needs.
			sqlvoterdestination.JoinOuter_HomeAddress();

			// Standard process

			message = "Using name and address information, Trail Blazer will attempt to find and set the WA ";
			message += "registered voter id for all included " + context.global.VoterTitlePlural.ToLower() + " in current list.";

			dialogresult = ExtDesk_MessageBox.VerifyIntent(this, message);
			if (dialogresult == DialogResult.Cancel) return;

			// open the right database and connect

			sqlvoterdestination.sqldatabase = context.global.sqldatabaseUSAWashington;
			// The destination database is set to Washington before the connection opens, so the
			// connection targets that database.
			sqlconndest = sqlvoterdestination.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

			// key
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);

			// search criteria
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

			// Both sides compare home addresses; the local binding is cleared again in the finally
			// block.
			sqlvoter.sqladdress = sqlvoter.sqladdressHome;
			sqlvoterdestination.sqladdress = sqlvoterdestination.sqladdressHome;      // district database voter and address table instance
			path = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			path.sqlvoter = sqlvoter;
			path.sqlvoterDupl = sqlvoterdestination;




			// columns needed from the district database

			sqlvoterdestination.SelectColumn(sqlvoterdestination.ContactId);

			sqlvoterdestination.SelectColumn(sqlvoterdestination.LastName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.FirstName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.MiddleName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.NickName);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.Street);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.Street2);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.Street3);
			sqlvoterdestination.SelectColumn(sqlvoterdestination.sqladdressHome.ZipCode);

			sqlvoterdestination.SelectColumn(sqlvoterdestination.VoterNumber);
            sqlvoterdestination.SelectColumn(sqlvoterdestination.BirthDate);

			sqlvoterdestination.CreateDataTable();



			ProgressOpen(sqlvoter.ViewRowCount);
			try
				{
				// The loop goes through the view, as in the Vermont handler, so the visiting order
				// follows the grid.
				for (int rec = 0; rec < sqlvoter.ViewRowCount; rec++)
					{
					sqlvoter.GetDataThruView(rec);

					this.ProgressStep();
					if (this.ProgressForm.Cancel == true) break;
					
					message = "Find/set registered voter id -- " + rec.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, ";
					message += count.ToString() + " updates occurred.";
					this.ProgressMessage(message);


					if (sqlvoter.RowIncluded == false) continue;

					// if district voter id not null, don't look any further
					if (sqlvoter.VoterNumber.Text != "") continue;


					// Prepare the path object
					// ReadDuplicate() actually reads the presumed matching record

					e = path.ReadDuplicate(sqlconn);

					// No match
					if (e != 0) continue;


					sqlvoter.VoterNumber.Text = sqlvoterdestination.VoterNumber.Text;

					audit = "Set Registered Voter ID: " + sqlvoter.GetDescription();

					// As in the Vermont handler, each update is committed in its own audit
					// transaction.
					sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, audit);

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(ref sqlconn);

					count++;
					
					}   // for (int rec = 0; rec < sqlvoter.ViewRowCount; rec++)
				}   // try

				finally
				{
				this.ProgressClose();
				// Closes the Washington connection whether or not the loop finished.
				sqlconndest.Close();
				sqlvoter.sqladdress = null;
				}

			message = "Find/set registered voter id operation complete, ";
			message += count.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.";
			ExtCore_Util.DisplayResult(context, this, message);

			}

		//=======================================================================================================

		public void OnClickSortHouseholdedWalkingListOrder(object sender, EventArgs evArgs)
			{
			// this routine will sort the list, same as what the import address verification routine will do

			string message;
			DialogResult dialogresult;

			//===============================================================================

			if (sqlvoter.ViewRowCount == 0)
				{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
				}

			message = "Current " + context.global.VoterTitle.ToLower() + " list will be sorted in accordance with householded walking list ";
			message += "order.  Do you wish to proceed?";

			dialogresult = ExtDesk_MessageBox.VerifyIntent(this, message);
			if (dialogresult == DialogResult.Cancel) return;


			// data open from filter criteria

			sqlvoter.EnsureDataPresentOpen();
			// Loads the address columns named in the sort expression below; sorting on a column
			// that was not loaded would have nothing to sort by.
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetName);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetNumber);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetFraction);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureDataPresentClose();

			// Stops here if the user cancelled the column load.
			if (sqlvoter.EnsureDataPresentCancelled) return;


			// Only the DataView sort is changed and nothing is written to the database; rows are
			// ordered ascending by city, then precinct, street name, number and fraction, with the
			// full street lines as tie breakers.
			sqlvoter.dataview.Sort = sqlvoter.sqladdressHome.City.GridColName + "," +
				sqlvoter.sqladdressHome.PrecinctCode.GridColName + "," +
				sqlvoter.sqladdressHome.StreetName.GridColName + "," +
				sqlvoter.sqladdressHome.StreetNumber.GridColName + "," +
				sqlvoter.sqladdressHome.StreetFraction.GridColName + "," +
				sqlvoter.sqladdressHome.Street.GridColName + "," +
				sqlvoter.sqladdressHome.Street2.GridColName;

			message = "Sort operation complete.";
			ExtCore_Util.DisplayResult(context, this, message);
			
			}
		//================================================================================

		public void OnClickSplitCouples (object sender, EventArgs evArgs)
			{

			// no need for search criteria since couple will have to be a plain first name couple

			int seq = 0;
			int i;
			bool locked;
			string message, usid;
			// Separator for first names written as two names joined by a slash.
			char[] array = new char[1] { '/' };
			string[] array2;
			string arrayi;


			TrlCore_VoterSplit split;

			DialogResult dialogresult;

			//===============================================================================

			if (sqlvoter.ViewRowCount == 0)
				{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
				}

			message = "For all included records in the current list, couples will be split into individual " + context.global.VoterTitle + " ";
			message += "records.  Do you wish to proceed?";

			dialogresult = ExtDesk_MessageBox.VerifyIntent(this, message);
			if (dialogresult == DialogResult.Cancel) return;

			split = new TrlCore_VoterSplit(context);

			// open the database and ensure that required columns present

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);

			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.LastName);

			sqlvoter.EnsureDataPresentClose();

			ProgressOpen(sqlvoter.ViewRowCount);

			try
				{
				for (i = 0; i < sqlvoter.ViewRowCount; i++)
					{
					sqlvoter.GetDataThruView(i);

					this.ProgressStep();
					if (this.ProgressForm.Cancel == true) break;
					
					message = "Splitting couples -- " + i.ToString() + " " + context.global.VoterTitlePlural + " processed, " + seq.ToString() + " records split.";
					this.ProgressMessage(message);

					if (sqlvoter.RowIncluded == false) continue;

					// Only spouses can be split.

					if (sqlvoter.ContributorTypeId.Data != 1)
						{
						continue;
						}

					if (sqlvoter.LastName.Text == "")
						{
						continue;
						}

					if (sqlvoter.FirstName.Text == "")
						{
						continue;
						}


					// first name is a couple

					array2 = sqlvoter.FirstName.Text.Split();


					// A single token is only a couple when it splits on the slash into exactly two
					// parts, for example John/Mary.
					if (array2.Length == 1)
						{
						array2 = sqlvoter.FirstName.Text.Split(array);   // split on slash

						if (array2.Length == 2)
							{
							}
						else
							{
						continue;
						}
						}

					else if (array2.Length == 3)
						{
						arrayi = array2[1];
						arrayi = arrayi.ToLower();

						if (arrayi == "&" || arrayi == "and")
							{
							  }
						else
							{
						continue;
						}
						}

					else if (array2.Length == 4)
						{
						arrayi = array2[1];
						arrayi = arrayi.ToLower();
						if (arrayi == "&" || arrayi == "and")
							{
							  }

						else
						    {
						arrayi = array2[2];
						arrayi = arrayi.ToLower();

						if (arrayi == "&" || arrayi == "and")
							{
							  }
						else
							{
						continue;
						}
						}
						}

					else
						{
						continue;
						}


					// Rows whose lock fails are skipped and not counted.
					locked = split.Lock(null, sqlvoter.ContactId.Data, out usid);
					if (locked == false)
						{
						continue;
						}



					// The split is done by ContactId through the split object; seq then counts it
					// as one split record.
					split.Split_ById(null, sqlvoter.ContactId.Data);
					
					seq++;

					}
				}

			finally

				{
				this.ProgressClose();
				}



			message = "Split operation complete, " + seq.ToString() + " " + context.global.VoterTitlePlural + " split.";
			ExtCore_Util.DisplayResult(context, this, message);


			}
		//=====================================================================================================

		}		// public class TrlDesk_List_Voter : TrlDesk_Panel_List
	}
