/*
 * Event handlers for a voter list panel that bulk-edit, de-duplicate or import voter records
 * through the shared sqlvoter table behind the grid. The bulk handlers follow one pattern: reject
 * an empty list, ask the user to confirm, prefetch the columns the loop reads between
 * EnsureDataPresentOpen and EnsureDataPresentClose, then walk every view row with GetDataThruView.
 * Inside that walk they skip rows whose RowIncluded is false, write changed rows inside an audit
 * transaction, and close the progress form in a finally block. The other handlers open a modal
 * compact form, hand it sqlvoter where it needs the list, and free it afterwards.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
   {
   public partial class TrlDesk_List_Voter
			: TrlDesk_Panel_List
      {
		//=============================================================================
		public void OnClickFixNameShiftForQuarevia
				(
				Object			sender,
				EventArgs		evArgs
				)
			{
			// The context comes from the sender here, while later handlers in this class use the
			// panel's own context field.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			int intnamesfixed = 0;
			bool flgupdated;
			string strdescription;
			string strmessage;
			ExtCore_SqlConn sqlconn = null;

			// An empty view ends the handler with an error before the user is asked anything.
			if (sqlvoter.ViewRowCount == 0)
				TrlCore_Util.DisplayEmptyVoterListError(context);
			else
				{
				strmessage = "For all included " + context.global.VoterTitlePlural.ToLower()
						+ " in the current list, the first name will be the voter's title, middle name will become the"
						+ " first name, and the middle name will become blank.";

				DialogResult dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, strmessage);

				if (dlgrslt == DialogResult.Cancel)
					return;

				// Loads the six columns the loop below reads or writes, so each GetDataThruView
				// call has them present.
				sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.ContactId);
				sqlvoter.EnsureSelected(sqlvoter.LastName);
				sqlvoter.EnsureSelected(sqlvoter.FirstName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.Title);
				sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
				sqlvoter.EnsureDataPresentClose();

				this.ProgressOpen(sqlvoter.ViewRowCount);

				try
					{
					// Each row that passes the filters and changes gets its own audit transaction,
					// so a cancel or an exception keeps the rows already committed.
					for (int i = 0; i < sqlvoter.ViewRowCount; i++)
						{
						sqlvoter.GetDataThruView(i);

						this.ProgressStep();

						// Cancel is checked after ProgressStep, so the progress bar also counts
						// the row at which the user stopped.
						if (this.ProgressForm.Cancel)
							break;

						if (sqlvoter.RowIncluded == false)
							continue;

						// Only rows whose ContributorTypeId is 1 are changed; the rows skipped
						// here and by the RowIncluded check above get no progress message.
						if (sqlvoter.ContributorTypeId.Data != 1)
							continue;

						// i counts view rows passed so far, including excluded and skipped ones,
						// while intnamesfixed counts only rows written.
						strmessage = " Fixing name shift -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower()
							+ " processed, " + intnamesfixed.ToString() + " updates occurred.";

						this.ProgressMessage(strmessage);

						// The row is written back only when this call reports a change to the
						// in-memory fields.
						flgupdated = sqlvoter.FixNameShiftForQuarevia();

						if (flgupdated == true)
							{
							strdescription = "Fix " + context.global.VoterTitle + " Last Name: " + sqlvoter.GetDescription();
							// sqlconn is passed by ref and starts null, so the transaction call
							// supplies the connection that SqlUpdate and CommitAuditTran then use.
							sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, strdescription);
							sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
							// SetData runs after the SQL update and before the commit, while the
							// same connection is still open.
							sqlvoter.SetData();
							sqlvoter.CommitAuditTran(ref sqlconn);
							intnamesfixed++;
							}
						}
					}
				finally
					{
					this.ProgressClose();
					};

				// Reached after a normal finish or a cancel, so the count also covers runs stopped
				// part-way.
				strmessage = "Split operation complete, names updated for " + intnamesfixed.ToString()
					+ " " + context.global.VoterTitlePlural.ToLower() + ".";

				ExtCore_Util.DisplayResult((ExtCore_Context)context, this, strmessage);
				};
			}

		//=============================================================================
		public void OnClickFixPhone
				(
				Object			sender,
				EventArgs		evArgs
				)
			{
			// Unlike the name-shift handler, this one asks for confirmation before checking
			// whether the list is empty.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtCore_SqlConn sqlconn = null;
			bool flgupdaterow;
			int intupdaterows = 0;
			string strmessage = "This function will correct the phone format for all included " + context.global.VoterTitlePlural.ToLower() + " in the current list.";
			strmessage += "  Where it is impossible to extract a valid phone number, the phone field will be cleared.  Do you wish to proceed?";

			DialogResult dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, strmessage);

			if (dlgrslt == DialogResult.Cancel)
				return;

			if (sqlvoter.ViewRowCount == 0)
				TrlCore_Util.DisplayEmptyVoterListError(context);
			else
				{
				// Prefetch the required rows
				sqlvoter.EnsureDataPresentOpen();
				// Each of the eight phone columns is prefetched together with its matching
				// extension column, because OnClickFixPhone_Detail may rewrite both fields.
				sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneBusFax);
				sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
				sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
				sqlvoter.EnsureSelected(sqlvoter.PhoneFax);
				sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
				sqlvoter.EnsureSelected(sqlvoter.PhoneAlt2);
				sqlvoter.EnsureSelected(sqlvoter.PhoneBusDirect);

				sqlvoter.EnsureSelected(sqlvoter.PhoneAltExt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneBusFaxExt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneBusExt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneCellExt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneFaxExt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
				sqlvoter.EnsureSelected(sqlvoter.PhoneAlt2Ext);
				sqlvoter.EnsureSelected(sqlvoter.PhoneBusDirectExt);
				sqlvoter.EnsureDataPresentClose();

				// A cancelled prefetch ends the handler before the progress form opens or any
				// transaction begins.
				if (sqlvoter.EnsureDataPresentCancelled)
					return;

				this.ProgressOpen(sqlvoter.ViewRowCount);
				// Hands the progress form's controls to the database object for the length of the
				// run; the finally block sets it back to null.
				sqlvoter.sqldatabase.ProgressControlSet = this.ProgressForm.ControlSet;

				try
					{
					// One audit transaction covers the whole run, unlike the per-row transactions
					// in the name-shift handler.
					sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Fix Phone Numbers");

					for (int i = 0; i < sqlvoter.ViewRowCount; i++)
						{
						sqlvoter.GetDataThruView(i);

						// On cancel the loop breaks to CommitAuditTran, so rows updated before the
						// cancel are kept.
						if (this.ProgressCancel)
							break;

						if (sqlvoter.RowIncluded == false)
							continue;

						// Reset for each row; each OnClickFixPhone_Detail call can only set it to
						// true, so the row is written if any of the eight pairs changed.
						flgupdaterow = false;
						OnClickFixPhone_Detail(sqlvoter.PhoneAlt, sqlvoter.PhoneAltExt, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneBusFax, sqlvoter.PhoneBusFaxExt, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneBus, sqlvoter.PhoneBusExt, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneCell, sqlvoter.PhoneCellExt, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneFax, sqlvoter.PhoneFaxExt, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneHome, sqlvoter.PhoneHomeExt, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneAlt2, sqlvoter.PhoneAlt2Ext, ref flgupdaterow);
						OnClickFixPhone_Detail(sqlvoter.PhoneBusDirect, sqlvoter.PhoneBusDirectExt, ref flgupdaterow);

						if (flgupdaterow == true)
							{
							sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
							// Called after each written row, with sqlconn by ref so the call can
							// change the connection the following updates and the final commit
							// use.
							sqlvoter.CheckpointIfLimitReached(ref sqlconn);
							intupdaterows++;
							}

						// Steps only for rows reached after the cancel check, including excluded
						// rows that reach the continue above.
						this.ProgressStep();
						}

					sqlvoter.CommitAuditTran(ref sqlconn);
					}

				finally
					{
					this.ProgressClose();
					sqlvoter.sqldatabase.ProgressControlSet = null;
					};

				ExtCore_Util.DisplayResult((ExtCore_Context)context, this, "Phone fix operation complete -- " + intupdaterows.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");
				};
			}

		//=============================================================
		public void OnClickFixPhone_Detail
				(
				ExtCore_DescString	descstr,
				ExtCore_DescString	descstrExtension,
				ref bool					flgUpdate
				)
			{
			// Uses the panel's context field, since this helper receives no sender.
			string strphonestored;
			string strextension;

			// Returns the phone in stored form and reports, through strextension, any extension
			// found in the original text.
			strphonestored = ExtCore_Phone.GetStoredFromUnknownFormat(context, descstr.Text, out strextension);
			// The phone field is replaced, and the row flagged, only when the stored form differs
			// from what is there; a number that cannot be parsed is cleared, as the confirmation
			// text says.
			if (strphonestored != descstr.Text)
				{
				descstr.Text = strphonestored;
				flgUpdate = true;
				}

			// An empty extracted extension leaves the extension field untouched.
			if (strextension != "")
				{
				if (strextension != descstrExtension.Text)
					{
					// Prepends the extracted extension and keeps the old text: with extracted "12"
					// and existing "desk" the field becomes "x12 desk"; with an empty field it
					// becomes "x12 " with a trailing space.
					descstrExtension.Text = "x" + strextension + " " + descstrExtension.Text;
					flgUpdate = true;
					}
				}
			}

		//=============================================================================
		public void OnClickFuzzyDuplicateCheck
				(
				Object			sender,
				EventArgs		evArgs
				)
			{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			if (sqlvoter.ViewRowCount == 0)
				TrlCore_Util.DisplayEmptyVoterListError(context);
			else
				{
				// The options form receives the same sqlvoter as the grid, so the analysis it runs
				// works on the list shown here.
				TrlDesk_Compact_FuzzyDuplicateOptions deskfuzzyduplicate = new TrlDesk_Compact_FuzzyDuplicateOptions(context, this.formContainer);

				deskfuzzyduplicate.sqlvoter = sqlvoter;

				// Grid layout is held while the modal dialog runs and resumed as soon as it
				// returns, before the cancel check.
				this.DataGridUnit.datagridview.SuspendLayout();
	
				try
					{
					deskfuzzyduplicate.LaunchAsModalDialog();
	
					this.DataGridUnit.datagridview.ResumeLayout(true);
	
					// On cancel, the return still runs the finally block, which frees the dialog.
					if (deskfuzzyduplicate.DialogResult == DialogResult.Cancel)
						return;
	
					// Filters the grid view to rows whose duplicate-count column is above 1, so
					// only records that matched at least one other record stay visible.
					DataGridUnit.dataview.RowFilter = sqlvoter.DeDupeCount.SqlGridColName + ">1";
					// The tree node text and the grid caption both change to mark this list as a
					// duplicate result.
					formContainer.WindowTreeNode.Text = "Duplicate - " + context.global.VoterTitlePlural;
					string strCaptionText = deskfuzzyduplicate.IntPossibleDuplicates + " Possible " + context.global.VoterTitle
						+ " Duplicates Found";
					DataGridUnit.CaptionText = strCaptionText;

					string strMessage = deskfuzzyduplicate.IntPossibleDuplicates + " possible duplicates have been found and are now displayed. It is "
						+ "HIGHLY recommended that you assign these to an attribute of your choosing so you may return to this list "
						+ "periodically as needed. If you close this list, you will need to re-run this analysis again to regenerate "
						+ "the list." +
						Environment.NewLine +
						Environment.NewLine +
						"For more information about Group Management see the Group Management "
						+ "instructional videos at http://support.example/Support/Learning/VideosTraining.aspx." +
						Environment.NewLine +
						Environment.NewLine +
						"You can copy the contents of this message by pressing Ctrl+C on your keyboard.";
					
					// Uses a plain MessageBox instead of the ExtDesk helpers, so the user can copy
					// the text with Ctrl+C, as the message says.
					MessageBox.Show(strMessage, "ADDITIONAL INFORMATION");
					}
				finally
					{
					deskfuzzyduplicate.FreeResources();
					}
				};
			}

		//=============================================================================
		public void OnClickGetClientVoterRecordCounts
				(
				Object			sender,
				EventArgs		evArgs
				)
			{
			// This check comes first, so a non-License database gets this error even when the list
			// is empty.
			if (sqlvoter.sqldatabase.IsLicense == false)
				ExtDesk_MessageBox.DisplayError(this, "This operation is available only when logged on to the License database");
			else if (sqlvoter.ViewRowCount == 0)
				TrlCore_Util.DisplayEmptyVoterListError(context);
			else
				{
				// The record-count form is built with the panel's context field rather than the
				// sender's.
				TrlDesk_Compact_GetClientVoterRecordCounts deskGetClientVoterRecordCounts = new TrlDesk_Compact_GetClientVoterRecordCounts(this.context, this);
				deskGetClientVoterRecordCounts.sqlvoter = sqlvoter;
				deskGetClientVoterRecordCounts.LaunchAsModalDialog();
				// FreeResources is not in a finally block here, so it runs only if the dialog
				// returns normally.
				deskGetClientVoterRecordCounts.FreeResources();
				}
			}

		//=============================================================================
		public void OnClickImport
				(
				ExtDesk_DataGridViewButtonCell	datagridviewbuttoncell
				)
			{
			TrlDesk_Compact_ImportForeign_Individual deskimportforeign;
			TrlCore_SqlTable_Voter sqltable;
			int introwcount;
			// A maximum of 0 skips the size check, so import is allowed whatever the row count.
			int intmaxrecords = context.global.sqlcommitteeMaster.MaxVoterRecords.Data;

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - intmaxrecords = " + intmaxrecords.ToString());

			if (intmaxrecords != 0)
				{
				sqltable = new TrlCore_SqlTable_Voter(context);
				// Counts rows through a new voter table object rather than the filtered list, so
				// the whole database is measured.
				introwcount = sqltable.GetCount();
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - intcount = " + introwcount.ToString());
				// The check is strictly greater: with a maximum of 5000, a count of 5000 still
				// imports, while 5001 is refused.
				if (introwcount > intmaxrecords)
					{
					ExtDesk_Util.DisplayError("Your database contains more " + context.global.VoterTitle.ToLower()
						+ " records than the maximum of " + ExtCore_Int32.GetFormatted(context, intmaxrecords)
						+ " provided by your current SybeTro license.  Import activity is therefore not allowed.");
					return;
					}
				}

			// Positions sqlvoter on the row whose button was clicked, so the import form receives
			// the current record through sqlvotersource.
			sqlvoter.GetDataThruView(datagridviewbuttoncell.RowIndex);

			deskimportforeign = new TrlDesk_Compact_ImportForeign_Individual(context, this);
			deskimportforeign.sqlvotersource = sqlvoter;
			deskimportforeign.LaunchAsModalDialog();
			deskimportforeign.FreeResources();
			}

		//=============================================================================
		public void OnClickImportElectionHistory(
				Object			sender,
				EventArgs		evArgs
				)
			{
			int intReturn;
			int intupdated = 0;
			TrlDesk_VoterElectionHistoryImport voterelectionhistoryimporter;
			bool flgupdated = false;
			StringBuilder strmessage = new StringBuilder(300);
			string strmessagetest;
			string strStateAbbrev;
			TrlCore_SqlDatabase sqldatabaseSource = null;
			// Used below only to test, through SqlRead, whether each contact can be read; just
			// ContactId is selected on it.
			TrlCore_SqlTable_Voter sqlvoterSource = new TrlCore_SqlTable_Voter(context);

			if (sqlvoter.ViewRowCount == 0)
				TrlCore_Util.DisplayEmptyVoterListError(context);
			else
				{
				sqlvoterSource.SelectColumn(sqlvoterSource.ContactId);

				// Uppercased so "co" and "CO" give the same result; both "DC" and "D.C." go to the
				// same database.
				strStateAbbrev = context.global.sqlcommitteeLogon.State.Text.ToUpper();
				switch (strStateAbbrev)
					{
					case "AK":
						sqldatabaseSource = context.global.sqldatabaseUSAAlaska;
						break;

					case "AR":
						sqldatabaseSource = context.global.sqldatabaseUSAArkansas;
						break;

					case "CO":
						sqldatabaseSource = context.global.sqldatabaseUSAColorado;
						break;

					case "DC":
						sqldatabaseSource = context.global.sqldatabaseUSADC;
						break;

					case "D.C.":
						sqldatabaseSource = context.global.sqldatabaseUSADC;
						break;

					case "FL":
						sqldatabaseSource = context.global.sqldatabaseUSAFlorida;
						break;

					case "ID":
						sqldatabaseSource = context.global.sqldatabaseUSAIdaho;
						break;

					case "IN":
						sqldatabaseSource = context.global.sqldatabaseUSAIndiana;
						break;

					case "LA":
						sqldatabaseSource = context.global.sqldatabaseUSALouisiana;
						break;

					case "MN":
						sqldatabaseSource = context.global.sqldatabaseUSAMinnesota;
						break;

					case "MI":
						sqldatabaseSource = context.global.sqldatabaseUSAMichigan;
						break;

					case "MS":
						sqldatabaseSource = context.global.sqldatabaseUSAMississippi;
						break;

					case "MO":
						sqldatabaseSource = context.global.sqldatabaseUSAMissouri;
						break;

					case "NJ":
						sqldatabaseSource = context.global.sqldatabaseUSANewJersey;
						break;

					case "NY":
						sqldatabaseSource = context.global.sqldatabaseUSANewYork;
						break;

					case "NC":
						sqldatabaseSource = context.global.sqldatabaseUSANorthCarolina;
						break;

					case "OK":
						sqldatabaseSource = context.global.sqldatabaseUSAOklahoma;
						break;

					case "OH":
						sqldatabaseSource = context.global.sqldatabaseUSAOhio;
						break;

					case "RI":
						sqldatabaseSource = context.global.sqldatabaseUSARhodeIsland;
						break;

					case "VT":
						sqldatabaseSource = context.global.sqldatabaseUSAVermont;
						break;

					case "WA":
						sqldatabaseSource = context.global.sqldatabaseUSAWashington;
						break;

					// Any state not listed ends the handler with an error before the confirmation
					// dialog is shown.
					default:
						ExtDesk_Util.DisplayError(this, "Operation not supported for state \"" + strStateAbbrev + "\".");
						return;
					}

				// The source database is named in the confirmation, so the user sees which state
				// database will be read.
				strmessage.AppendFormat("Voting history records will be imported from database {0}.  Do you wish to proceed?"
								, sqldatabaseSource.DatabaseNameProperty);

				DialogResult dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, strmessage.ToString());

				if (dlgrslt == DialogResult.Cancel)
					return;

				// Prefetch the required rows
				sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.CountyCode);
				sqlvoter.EnsureSelected(sqlvoter.VoterNumber);

				// Picks the same source database as the switch above; its default returns without
				// calling EnsureDataPresentClose.
				switch (strStateAbbrev)
					{
					case "AK":
						sqldatabaseSource = context.global.sqldatabaseUSAAlaska;
						break;

					case "AR":
						sqldatabaseSource = context.global.sqldatabaseUSAArkansas;
						break;

					case "CO":
						sqldatabaseSource = context.global.sqldatabaseUSAColorado;
						break;

					case "DC":
						sqldatabaseSource = context.global.sqldatabaseUSADC;
						break;

					case "D.C.":
						sqldatabaseSource = context.global.sqldatabaseUSADC;
						break;

					case "FL":
						sqldatabaseSource = context.global.sqldatabaseUSAFlorida;
						break;

					case "ID":
						sqldatabaseSource = context.global.sqldatabaseUSAIdaho;
						break;

					case "IN":
						sqldatabaseSource = context.global.sqldatabaseUSAIndiana;
						break;

					case "LA":
						sqldatabaseSource = context.global.sqldatabaseUSALouisiana;
						break;

					case "MI":
						sqldatabaseSource = context.global.sqldatabaseUSAMichigan;
						break;

					case "MN":
						sqldatabaseSource = context.global.sqldatabaseUSAMinnesota;
						break;

					case "MS":
						sqldatabaseSource = context.global.sqldatabaseUSAMississippi;
						break;

					case "MO":
						sqldatabaseSource = context.global.sqldatabaseUSAMissouri;
						break;

					case "NJ":
						sqldatabaseSource = context.global.sqldatabaseUSANewJersey;
						break;

					case "NY":
						sqldatabaseSource = context.global.sqldatabaseUSANewYork;
						break;

					case "NC":
						sqldatabaseSource = context.global.sqldatabaseUSANorthCarolina;
						break;

					case "OH":
						sqldatabaseSource = context.global.sqldatabaseUSAOhio;
						break;

					case "OK":
						sqldatabaseSource = context.global.sqldatabaseUSAOklahoma;
						break;

					case "RI":
						sqldatabaseSource = context.global.sqldatabaseUSARhodeIsland;
						break;

					case "VT":
						sqldatabaseSource = context.global.sqldatabaseUSAVermont;
						break;

					case "WA":
						sqldatabaseSource = context.global.sqldatabaseUSAWashington;
						break;

					default:
						ExtDesk_Util.DisplayError(this, "Operation not supported for state \"" + strStateAbbrev + "\".");
						return;
					}

				sqlvoter.EnsureDataPresentClose();

				// A listed state whose global database is null stops here with an exception rather
				// than in the importer.
				if (sqldatabaseSource == null)
					throw new ExtCore_Exception(null);

				this.ProgressOpen(sqlvoter.ViewRowCount);

				DateTime datetimestart;
				TimeSpan timespanrunning;
				ExtCore_SqlConn sqlconn = null;

				try
					{
					voterelectionhistoryimporter = new TrlDesk_VoterElectionHistoryImport(context);
					voterelectionhistoryimporter.sqldatabaseSourceState = sqldatabaseSource;
					// When Prepare returns false the handler exits through both finally blocks,
					// which clean up the importer and close the progress form.
					if (voterelectionhistoryimporter.Prepare() == false)
						{
						ExtDesk_Util.DisplayError("No Elections in local database to find in state primary database!");
						return;
						}

					// Loop through each voter record and import the voting history information
					datetimestart = DateTime.Now;
					// One audit transaction spans the whole loop; only the final commit follows
					// it, so a cancel keeps the imports made so far.
					sqlvoter.BeginAuditTran(100, ref sqlconn, 42782, 0, "Import Voter History");
					try
						{
						for (int i = 0; i < sqlvoter.ViewRowCount; i++)
							{
							sqlvoter.GetDataThruView(i);

							this.ProgressStep();

							if (this.ProgressForm.Cancel)
								break;

							// The message is rebuilt only on every hundredth row, counting from
							// row 0, which limits how often the progress text changes.
							if ((i % 100) == 0)
								{
								strmessage.Length = 0;
								strmessage.AppendFormat("Importing: {0} {1} processed, voting history imported for {2} {3}", ExtCore_Int32.GetFormatted(context, i), context.global.VoterTitlePlural.ToLower(), ExtCore_Int32.GetFormatted(context, intupdated), context.global.VoterTitlePlural.ToLower());
								strmessage.AppendLine();
								strmessage.AppendLine();
								timespanrunning = DateTime.Now - datetimestart;
								// The format shows days, then hours, minutes and seconds, so 1 day
								// 2 h 3 min 4 s prints as "1.02:03:04".
								strmessage.AppendFormat("Running Time: {0} {1}", timespanrunning.ToString(@"%d\.hh\:mm\:ss"), "\n");

								this.ProgressMessage(strmessage.ToString());
								}

							// Rows without a voter number cannot be matched in the state database
							// and are skipped without a read.
							if (sqlvoter.VoterNumber.Text == "")
								continue;

							// A nonzero return from the read skips the row; only a return of 0
							// goes on to import.
							intReturn = sqlvoterSource.SqlRead(sqlconn, sqlvoter.ContactId.Data);
							if (intReturn != 0)
								continue;

							// This switch picks which ImportIfNotDuplicate overload is called, not
							// the source database.
							switch (strStateAbbrev)
								{
								case "AK":
								case "AR":
								case "CO":
								case "D.C.":
								case "DC":
								case "FL":
								case "ID":
								case "IN":
								case "MI":
								case "MN":
								case "NJ":
								case "NY":
								case "OH":
								case "OK":
								case "RI":
								case "VT":
								case "WA":
									flgupdated = voterelectionhistoryimporter.ImportIfNotDuplicate(sqlconn, sqlvoter.ContactId.Data, sqlvoter.VoterNumber.Text);
									break;
								case "LA":
								case "NC":
									sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.CountyCode);
									// Louisiana and North Carolina match on county code as well as
									// voter number, so the county column from the prefetch is
									// passed in.
									flgupdated = voterelectionhistoryimporter.ImportIfNotDuplicate(sqlconn, sqlvoter.ContactId.Data, sqlvoter.VoterNumber.Text, sqlvoter.sqladdressRegistration.CountyCode.Text);
									break;

								case "MO":
									flgupdated = voterelectionhistoryimporter.ImportIfNotDuplicate(sqlconn, sqlvoter.ContactId.Data, sqlvoter.VoterNumber.Text);
									break;

								default:
									throw new ExtCore_Exception(null);
								}

							// intupdated counts only voters for whom history was actually
							// imported, not those rejected as duplicates.
							if (flgupdated == false)
								continue;

							sqlvoter.CheckpointIfLimitReached(ref sqlconn);
							intupdated++;
							}

						sqlvoter.CommitAuditTran(ref sqlconn);

						timespanrunning = DateTime.Now - datetimestart;
						}
					finally
						{
						// Runs whether the loop ends normally, by cancel or by exception, before
						// the outer finally closes the progress form.
						voterelectionhistoryimporter.Cleanup();
						}
					}

				finally
					{
					this.ProgressClose();
					}

				// The running time is recalculated after the commit, so it includes the commit
				// itself.
				strmessagetest = "Import operation complete, voting history imported for "
					+ ExtCore_Int32.GetFormatted(context, intupdated)
					+ " " + context.global.VoterTitlePlural.ToLower()
					+ "\nRunning Time: " + timespanrunning.ToString(@"%d\.hh\:mm\:ss");

				ExtCore_Util.DisplayResult((ExtCore_Context)context, this, strmessagetest);
				};
			}

		//====================================================================
		public void OnClickImportFECContributions(
				Object			sender,
				EventArgs		evArgs
				)
			{
			// No list check: this import does not depend on the rows currently shown.
			TrlDesk_Compact_ImportFECContributions deskimportfecContributions = new TrlDesk_Compact_ImportFECContributions(context, this);
			deskimportfecContributions.LaunchAsModalDialog();
			deskimportfecContributions.FreeResources();
			}

		//=============================================================================
		public void OnClickImportForeign(
				Object			sender,
				EventArgs		evArgs
				)
			{
			// This handler uses the generic empty-list error instead of the voter-specific one
			// used by the other handlers.
			if (sqlvoter.ViewRowCount == 0)
				ExtDesk_Util.DisplayEmptyListError(this);
			else
				{
				TrlDesk_Compact_ImportForeign deskImportForeign = new TrlDesk_Compact_ImportForeign(context, this);
				try
					{
					// The import form gets the whole current list, and the finally block frees it
					// even if the dialog throws.
					deskImportForeign.sqlvoter = sqlvoter;
					deskImportForeign.LaunchAsModalDialog();
					}
				finally
					{
					deskImportForeign.FreeResources();
					}
				}
			}

		//====================================================================
		public void OnClickImportNCOA(Object sender, EventArgs evArgs)
			{
			// Like the FEC import, this runs without checking the list and frees its form in a
			// finally block.
			TrlDesk_Compact_ImportNCOA deskimportNCOA = new TrlDesk_Compact_ImportNCOA(context, this);
			try
				{
				deskimportNCOA.LaunchAsModalDialog();
				}
			finally
				{
				deskimportNCOA.FreeResources();
				}
			}

		}
	}
