/*
 * Runs the CSV side of the new-voter import panel in two passes over the same file. The pre-import
 * check counts the data lines and validates the column mapping chosen in the combo boxes. It then
 * walks each data line after the skipped ones, collecting errors and warnings into a report and
 * setting FlgPreImportError and FlgPreImportWarning. The import pass reads the lines into memory,
 * defines missing attributes, then imports each line on a bulk connection and logs the lines that
 * fail. Both passes share StreamReaderCSV, closing it and reopening it through OpenTextForImport
 * so the next step finds it at the start of the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{
		/// <summary>
		/// Validates the file against the current column mapping without writing to the database.
		/// Errors raise lgERRcount and FlgPreImportError, warnings raise lgWarnCount and
		/// FlgPreImportWarning, and messages are built in sb and flushed to the report rc.
		/// StreamReaderCSV must be open at the start of the file, because the first pass counts
		/// from its position.
		/// </summary>
		public void ActionProcess_CSV_PreImportCheck()
		{
			int lgdropbox;
			int lglistboxcount;
			int lgrunningcount;
			int lghdrcount;
			// Running totals passed by ref to the TrlDesk_Util_Import checks, which raise them
			// together with the matching flag.
			int lgERRcount = 0;
			int lgWarnCount = 0;
			int lgcnt = 0;

			int lgstrlen = 0;

			// Set for each data line once any mapped column has a value; if it stays false, the
			// line is reported as having no data.
			bool blerrorswarnings = false;
			// Set only when the user confirms cancelling; it stops the data loop and leaves
			// FlgPreImportError set, so the import stays disabled.
			bool blskippedall = false;

			DialogResult result;

			ExtDesk_ComboBox ctlCombo;

			ExtCore_LogBuilder rc;
			System.Text.StringBuilder sb;

			string strtoadd, strmappedto, strvalue;

			string[] Fields;
			string lmstrline;
			string lmstrcnt = "";
			// Sized at about 200 characters per source column, since one line's messages can
			// mention every column.
			sb = new System.Text.StringBuilder(200 * this.ctlViews.Items.Count);

			TrlCore_Import_SourceColumns impsO = new TrlCore_Import_SourceColumns(this.context);
			// impsO answers the column-type questions used below (address blocks, names, phone,
			// postal code and so on) from the current mapping in ListBoxName.
			impsO.SetColValuesVoterOrContribution(ColumnNameList, ListBoxName);

			rc = new ExtCore_LogBuilder();
			rc.MaxLines = 5000;
			// Cleared so a rerun does not inherit the results of an earlier check.
			this.FlgPreImportWarning = false;
			this.FlgPreImportError = false;

			try
			{
				//Count all the lines
				try
				{
					NewProgressOpen(1000, 150, 120, false);
					NewProgressStep(10);
					NewProgressMessage("Counting lines in source file for pre-import bulk-load operations.\nThis may take several minutes. \nPlease Wait.", 10);

					// Counts data lines only, without the header; e.g. a header plus 250 rows
					// gives 250.
					lghdrcount = ActionProcess_CSV_GetFileCount(this.FileInfoCSV, this.StreamReaderCSV);

					NewProgressStep(10);
				}
				finally
				{
					// Counting leaves the reader at the end of the file, so it is closed here even
					// if counting throws, and reopened below to read from the top.
					this.StreamReaderCSV.Close();
				}

				(result, this.StreamReaderCSV) = ExtDesk_FileInfo.OpenTextForImport(this.FileInfoCSV, this.context, (Control)this);
                // Any result other than OK ends the check at once, with no report and with both
                // flags still cleared.
                if (result != System.Windows.Forms.DialogResult.OK)
                    return;

				if (lghdrcount == 0)
				{
					ExtDesk_Util.DisplayError("There are no records in source file \"" + this.FileInfoCSV.FullName + "\"");
					return;
				}

				// Skipping must leave at least one data line: with 250 counted lines, a skip of
				// 250 or more is refused here.
				if (this.ctlRecordsToSkip.Data >= lghdrcount)
				{
					ExtDesk_Util.DisplayError("You are attempting to skip all records that exist in the source file.");
					return;
				}
				
				lmstrcnt = ExtCore_Int32.GetFormatted(this.context, lghdrcount);
				// One progress unit per data line, plus one for the header pass.
				base.NewProgressReset(lghdrcount + 1);
				base.NewProgressMessage("Pre-Import Check: Checking column headers...", 1);

				rc.AppendLine("Import Pre-Check Warnings and Errors File\n\n");
				rc.AppendLine("Column Header (first row) Warnings and Errors\n");

				// Check column headers

				for (lgdropbox=0; lgdropbox < this.ctlViews.Items.Count; lgdropbox++)
				{
					// Each row of ctlViews is one source column: column 0 holds its header text,
					// and the combo at the same index in ListBoxName holds the field it is mapped
					// to.
					strtoadd = ctlViews.GetItemValue(lgdropbox, 0);
					strtoadd = strtoadd.Trim();

					ctlCombo = (ExtDesk_ComboBox)this.ListBoxName[lgdropbox];

					strmappedto = ((Control)ctlCombo).Text.Trim();

					// Positions are reported 1-based, so the first column is column 1.
					TrlDesk_Util_Import.CheckMissingColHeader(this.context, strtoadd, strmappedto, lgdropbox+1, ref sb,  ref lgERRcount, ref FlgPreImportError, rc);
				}
				
				// The duplicate checks run once over the whole mapping, after the per-column
				// checks.
				TrlDesk_Util_Import.CheckDuplicateSourceColHeader(this.context, this.ctlViews, this.ListBoxName, ref sb, ref lgERRcount, ref FlgPreImportError, rc);
				TrlDesk_Util_Import.CheckDuplicateMapToColHeader(this.context, this.ctlViews, this.ListBoxName, ref sb, ref lgERRcount, ref FlgPreImportError, rc);

				// The argument selects address block 1 or 2; a city together with a postal code
				// needs a state column in the same block.
				if (impsO.IsCityCol(1) && impsO.HasPostalCodeCol(1) && !impsO.HasStateCol(1))
				{
					sb.AppendFormat("ERROR: Addr1 block contains a city and zip-postal code but no state - add a state column {0}", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);
				}
				if (impsO.IsCityCol(2) && impsO.HasPostalCodeCol(2) && !impsO.HasStateCol(2))
				{
					sb.AppendFormat("ERROR: Addr2 block contains a city and zip-postal code but no state - add a state column {0}", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);
				}

				// error to have both builder columns (num, pre, name, sf, typ, unts, mh) and also address columns
				if (impsO.HasStreetBuilder(1) && impsO.IsAddressLine(1))
				{
					sb.AppendFormat("ERROR: {0} block contains both builder and full address line columns. Use either builder or address line columns (address or address2 or address3) - but not both. {1}", "Address 1", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);
				}
				if (impsO.HasStreetBuilder(2) && impsO.IsAddressLine(2))
				{
					sb.AppendFormat("ERROR: {0} block contains both builder and full address line columns. Use either builder or address line columns (address or address2 or address3) - but not both. {1}", "Address 2", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);
				}

				//warning if an address block doesn't have enough columns to form proper addresses
				if (!impsO.CanFormValidAddressBlock(1))
				{
					// These are warnings, so they go to lgWarnCount and FlgPreImportWarning and do
					// not block the import.
					sb.AppendFormat("WARNING: {0} block doesn't contain enough columns to form proper addresses. {1}", "Address 1", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgWarnCount, ref FlgPreImportWarning, rc);
				}
				if (!impsO.CanFormValidAddressBlock(2))
				{
					sb.AppendFormat("WARNING: {0} block doesn't contain enough columns to form proper addresses. {1}", "Address 2", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgWarnCount, ref FlgPreImportWarning, rc);
				}

				// error if have one but not other of first/last name

				if (impsO.HasFirstNameCol() && !impsO.HasLastNameCol())
				{
					sb.AppendFormat("ERROR: File has a column mapped to FirstName but no column mapped to LastName. Must have a LastName column if there is a FirstName column.{0}", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb,  ref lgERRcount, ref FlgPreImportError, rc);
				}
				if (impsO.HasLastNameCol() && !impsO.HasFirstNameCol())
				{
					sb.AppendFormat("ERROR: File has a column mapped to LastName but no column mapped to FirstName. Must have a LastName column if there is a FirstName column.{0}", "\n");
					TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);
				}

				// Data findings follow the header findings in the same report.
				rc.AppendLine("\nData Warnings and Errors\n");

				// The reader was reopened at the top, so this first read is the header row, which
				// is not validated as data.
				lmstrline = this.StreamReaderCSV.ReadLine();

				// The skip note is written before the header line, so the report states which
				// lines were left out.
				if (this.ctlRecordsToSkip.Data != 0)
				{
					sb.Length=0;
					sb.AppendFormat("Skipping {0} lines - validation NOT performed on these lines.{1}", this.ctlRecordsToSkip.Data, "\n");
					rc.AppendLine(sb.ToString());

					sb.Length=0;
				}

				// A null header after a nonzero count ends the check through the finally block,
				// which closes the reader and the progress window; the reader is not reopened.
				if (lmstrline == null) 
					throw new ExtCore_Exception((string)null);

				lgrunningcount = 1;
				rc.AppendLine(lmstrline + "\n");				

				//skip lines after the first line
				if (this.ctlRecordsToSkip.Data != 0)
				{
					for (lgcnt=1; lgcnt <= this.ctlRecordsToSkip.Data; lgcnt++)
					{
						lmstrline = this.StreamReaderCSV.ReadLine();
						lgrunningcount++;

						// Progress updates only when the line number is a multiple of the step
						// returned for this count, so the message and the cancel prompt are not
						// raised on every line.
						lglistboxcount = TrlCore_Util.GetProgressStep(this.context, lgrunningcount, this.FlgBulkLoad || this.context.@global.Developer);
						if ((lgrunningcount % lglistboxcount) == 0)
						{
							sb.Length = 0;
							sb.AppendFormat("Pre-import Check: Skipping {0} of {1} lines.{2}Validation NOT performed on these lines.{3}", ExtCore_Int32.GetFormatted(this.context, lgrunningcount), lmstrcnt, "\n", "\n");
							base.NewProgressMessage(sb.ToString(), lglistboxcount);
							sb.Length = 0;

							if (this.NewProgressCancel == true)
							{
								// OK abandons the check as failed; Cancel clears the request and
								// skipping goes on.
								result = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancelling this pre-import check.\n Doing so will not allow you to import the data. The pre-import step must be completed with no errors before importing is allowed. \nPlease confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
								if (result == DialogResult.OK)
								{
									this.FlgPreImportError = true;
									blskippedall = true;
									break;
								}
								else
									base.NewProgressCancel = false;
							}
						}

						// Running out of lines while skipping counts as an error. The report is
						// shown here because the exception thrown below bypasses the summary and
						// report at the end.
						if (lmstrline == null)
						{
							sb.AppendFormat("Error - more lines to skip than exist in the file. Recheck number of lines to skip {0}", "\n");
							TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);           // error message only goes to file - view of listboxes would get crowded with column errors

							if (this.FlgPreImportError || this.FlgPreImportWarning)
							{
								sb.Length=0;
								sb.AppendFormat("This import has {0} errors and {1} warnings. {2}", lgERRcount, lgWarnCount, "\n");
								sb.AppendFormat("Errors will make an import stop or fail. {0}Warnings will allow the import to continue. However the data related to the warning may be unusable or altered to fit into Trail Blazer.{1}", "\n", "\n");
								sb.AppendFormat("{0}{1}We will now open the error report.  You can resave the error report to a name and location of your choice.", "\n", "\n");
								ExtCore_Util.DisplayResult(this.context, this, sb.ToString());

								sb.Length = 0;

								TrlDesk_Compact_ErrorList frm = new TrlDesk_Compact_ErrorList(this.context, this);
								frm.Prepare();
								frm.textpanel.SetText(rc.ToString());
								frm.LaunchAsModalDialog();
								frm.FreeResources();
							}

							// The exception passes through the outer finally, so the reader and
							// the progress window are closed, but the process button is not
							// enabled.
							throw new ExtCore_Exception((string)null);
						}
					}
				}

				// First line after the skipped ones; from here on, the loop reads each next line
				// itself before looping.
				lmstrline = this.StreamReaderCSV.ReadLine();
				lgrunningcount++;

				// Check the data
				while (blskippedall == false && lmstrline != null)
				{
					// Same progress stepping as in the skip loop.
					lglistboxcount = TrlCore_Util.GetProgressStep(this.context, lgrunningcount, this.FlgBulkLoad || this.context.@global.Developer);
					if ((lgrunningcount % lglistboxcount) == 0)
					{
						sb.Length=0;
						sb.AppendFormat("Pre-import Check: Processing line {0} of {1} lines.", ExtCore_Int32.GetFormatted(this.context, lgrunningcount), lmstrcnt);
						base.NewProgressMessage(sb.ToString(), lglistboxcount);

						if (this.NewProgressCancel == true)
						{
							// Confirming marks the check failed, clears the cancel request and
							// leaves the loop.
							result = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancelling this pre-import check.\n Doing so will not allow you to import the data. The pre-import step must be completed with no errors before importing is allowed. \nPlease confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
							if (result == DialogResult.OK)
							{
								this.FlgPreImportError = true;
								blskippedall = true;
								base.NewProgressCancel = false;
								break;
							}
						}

						// sb is emptied before this line's checks, so it collects only their
						// messages.
						sb.Length = 0;
					}

					// Whitespace-only lines count as empty.
					lmstrline = lmstrline.Trim();
					if (lmstrline == null || lmstrline.Length == 0)
					{
						sb.AppendFormat("ERROR: line #{0} in the import file has no data to import.{1}", lgrunningcount, "\n");
						TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);           // error message only goes to file - view of listboxes would get crowded with column errors

						// Each early-out path reads the next line and advances the counter before
						// continue, since the read at the end of the loop is bypassed.
						lmstrline = this.StreamReaderCSV.ReadLine();
						lgrunningcount++;
						continue;
					}

					// Fields holds the line's values in source-column order, so Fields[i] is
					// checked against the combo at ListBoxName[i].
					Fields = ExtCore_Util.ParseDelimited(this.context, lmstrline, ',', false);
					if ((Fields.Length == 0))
					{
						sb.AppendFormat("ERROR: line #{0} in the import file has no data to import.{1}", lgrunningcount, "\n");
						TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);           // error message only goes to file - view of listboxes would get crowded with column errors

						lmstrline = this.StreamReaderCSV.ReadLine();
						lgrunningcount++;
						continue;
					}

					// Lines short by two or more fields are rejected whole. E.g. with 10 mapped
					// columns, a line of 8 fields fails here, while a line of 9 passes and is
					// caught by the fewer-fields check at the end of the column loop.
					if ((Fields.Length < (this.ListBoxName.Count - 1)))
					{
						sb.AppendFormat("ERROR: line #{0} in the import file has too few items to import.{1}", lgrunningcount, "\n");
						TrlDesk_Util_Import.ErrWarnMessageToFile(this.context, ref sb, ref lgERRcount, ref FlgPreImportError, rc);           // error message only goes to file - view of listboxes would get crowded with column errors

						lmstrline = this.StreamReaderCSV.ReadLine();
						lgrunningcount++;
						continue;
					}

					blerrorswarnings = false;

					//iterate thru items contained in each input line, checking them against their mapped fields
					for (lgdropbox=0; lgdropbox<Fields.Length; lgdropbox++)
					{
						strvalue = Fields[lgdropbox];
						if (strvalue != null)
							strvalue = strvalue.Trim();

						// A field beyond the last combo means the line has more fields than mapped
						// columns; e.g. 11 fields with 10 combos stops at index 10.
						// AdjustErrWarnStats raises only the count and the flag; the message stays
						// in sb for the report.
						if (lgdropbox > this.ListBoxName.Count - 1)
						{
							sb.AppendFormat("Error - Number of columns in line {0} do not match the mapped number of fields.{1}", lgrunningcount, "\n");
							blerrorswarnings = true;
							TrlDesk_Util_Import.AdjustErrWarnStats(this.context, ref lgERRcount, ref FlgPreImportError);                // error message only goes to file - view of listboxes would get crowded with column errors

							//next line #
							lmstrline = this.StreamReaderCSV.ReadLine();
							lgrunningcount++;
							break;
						}

						ctlCombo = (ExtDesk_ComboBox)this.ListBoxName[lgdropbox];

						strtoadd = ctlCombo.Text.Trim();
						// Columns mapped to "Do Not Import" are not validated and do not count
						// toward the line having data.
						if (strtoadd != "Do Not Import")
						{
							// check for data to be imported
							if (strvalue != null)
							{
								// feel comfortable there will be at least some data to import on this line
								blerrorswarnings = true;

								// test that certain addresses are formatted correctly
								if (impsO.IsPhoneCol(lgdropbox))
									TrlDesk_Util_Import.CheckPhoneField(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, ref sb, ref lgWarnCount, ref FlgPreImportWarning);
								else if (impsO.IsPostalCodeCol(lgdropbox))
								{
									// The else-if chain runs at most one check per value, the
									// first type that matches. Postal code, length, integer and
									// decimal failures count as errors; phone, nation, email and
									// name findings count as warnings.
									TrlDesk_Util_Import.CheckPostalCode(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, ref sb, ref lgERRcount, ref FlgPreImportError);
								}
								else if (impsO.IsPartyCol(lgdropbox))
								{
									var strparty = TrlCore_VoterImport.ImportDetail_Party(ArrayParty, strvalue, false);
								}
								else if (impsO.IsDescStrCol(lgdropbox, out lgstrlen))
								{
									// lgstrlen, filled by IsDescStrCol, is passed to IsStrTooLong
									// as this column's length limit.
									TrlDesk_Util_Import.IsStrTooLong(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, lgstrlen, ref sb, ref lgERRcount, ref FlgPreImportError);
								}
								else if (strvalue.Length > 0 && impsO.IsIntCol(lgdropbox))
								{
									// Empty values skip the integer and decimal checks and fall
									// through to the later tests.
									TrlDesk_Util_Import.CheckIntField(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, ref sb, ref lgERRcount, ref FlgPreImportError);
								}
								else if (strvalue.Length > 0 && impsO.IsDecCol(lgdropbox))
								{
									TrlDesk_Util_Import.CheckDecField(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, ref sb, ref lgERRcount, ref FlgPreImportError);
								}
								else if (impsO.IsNationCol(lgdropbox))
								{
									TrlDesk_Util_Import.CheckNationField(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, ref sb, ref lgWarnCount, ref FlgPreImportWarning);
								}
								else if (impsO.IsEmailCol(lgdropbox))
								{
									TrlDesk_Util_Import.CheckEmailField(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, ref sb, ref lgWarnCount, ref FlgPreImportWarning);
								}
								else if (impsO.IsOccupationCol(lgdropbox) || impsO.IsEmployerCol(lgdropbox) || impsO.IsJobTitleCol(lgdropbox))
								{
									// Occupation, employer and job title share a fixed limit of 50
									// characters.
									TrlDesk_Util_Import.IsStrTooLong(this.context, lgrunningcount, strvalue, this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1, 50, ref sb, ref lgERRcount, ref FlgPreImportError);
								}
								else if (impsO.IsFirstNameCol(lgdropbox) && impsO.HasLastNameCol())
								{
									// The last-name combo and value are looked up through
									// impsO.intLastNameCol, so the pair is checked once, from the
									// first-name column.
									ctlCombo = (ExtDesk_ComboBox)this.ListBoxName[impsO.intLastNameCol];
									TrlDesk_Util_Import.CheckFirstLastNameFields(this.context, lgrunningcount, strvalue, Fields[impsO.intLastNameCol], this.ctlViews.GetItemValue(lgdropbox, 0), strtoadd, lgdropbox + 1,
																this.ctlViews.GetItemValue(impsO.intLastNameCol, 0), ctlCombo.Text.Trim(), impsO.intLastNameCol + 1, ref sb, ref lgWarnCount, ref FlgPreImportWarning);
								}

								// don't re-process last name after processing firstname
							}
						}

						// the last check was against the field, but need to check again against whether every field was processed
						if (lgdropbox == Fields.Length - 1 && Fields.Length < this.ListBoxName.Count)
						{
							// Reached on the last field when the line has fewer fields than
							// combos; with 10 combos, a 9-field line ends here.
							sb.AppendFormat("Error - fewer fields in line {0} than the number of mapped columns. Check data to remove any embedded return characters.{1}", lgrunningcount, "\n");

							TrlDesk_Util_Import.AdjustErrWarnStats(this.context, ref lgERRcount, ref FlgPreImportError);                // error message only goes to file - view of listboxes would get crowded with column errors

							//next line #
							lmstrline = this.StreamReaderCSV.ReadLine();
							lgrunningcount++;
							break;
						}
					}
					// No imported column on this line held a value.
					if (!blerrorswarnings)
						sb.AppendFormat("ERROR: line #{0} in the import file has no data to import.{1}", lgrunningcount, "\n");

					if (sb.Length > 0)
					{
						// Only lines that produced messages go into the report, each followed by
						// its messages.
						rc.AppendLine(lmstrline);
						rc.AppendLine(sb.ToString());
						sb.Length=0;
					}

					// Normal advance to the next line once every column has been checked.
					lmstrline = this.StreamReaderCSV.ReadLine();
					lgrunningcount++;

				}
			}
			finally
			{
				// Closes the reader on every exit from the try, including cancel and thrown
				// exceptions, and closes the progress window when one is open.
				this.StreamReaderCSV.Close();

				if (this.compactprogress != null) 
					NewProgressClose();
			}

            (result, this.StreamReaderCSV) = ExtDesk_FileInfo.OpenTextForImport(this.FileInfoCSV, this.context, (Control)this);
            // Reopened so ActionProcess_CSV starts reading from the header again.
            if (result != System.Windows.Forms.DialogResult.OK)
                return;

			// Any finding shows the counts and then opens the full report in the error list
			// dialog.
			if (FlgPreImportError || FlgPreImportWarning)
			{
				sb.Length = 0;
				sb.AppendFormat("This import has {0} errors and {1} warnings. {2}{3}", lgERRcount, lgWarnCount, "\n", "\n");
				sb.AppendFormat("Errors will make an import stop or fail. {0}{1}Warnings allows the import to continue. However the data related to the warning may be unusable or altered to fit into Trail Blazer.{2}", "\n", "\n", "\n");
				sb.AppendFormat("{0}We will now open the errors and warnings report.  You can save the error report to a name and location of your choice.", "\n");
				ExtCore_Util.DisplayResult(this.context, this, sb.ToString());

				TrlDesk_Compact_ErrorList frm = new TrlDesk_Compact_ErrorList(this.context, this);
				frm.Prepare();
				frm.textpanel.SetText(rc.ToString());
				frm.LaunchAsModalDialog();
				frm.FreeResources();
			}
			else
			{
				sb.Length = 0;
				sb.Append("Congratulations! This file has no errors and no warnings.\n");
				ExtCore_Util.DisplayResult(this.context, this, sb.ToString());
			}

			// With no errors, the process button is enabled; the pre-check button is disabled only
			// when there were no warnings either, so a file with warnings can be checked again.
			if (!FlgPreImportError)
			{
				if (!FlgPreImportWarning)
					this.ctlPreCheck.Enabled = false;

				this.EnableProcessButton();
			}
		}

		/// <summary>
		/// Imports the data lines of the CSV file the way ActionProcess_TBImportFile imports the
		/// lines of an uploaded job: the header row and the lines to skip are passed over, missing
		/// attributes are defined first, then each line is parsed and imported on a bulk
		/// connection. Failed lines go to the error report and the loop goes on; only an
		/// ExtCore_FatalImportException stops the import. The reader is left open at the start of
		/// the file for its owner.
		/// </summary>
		public void ActionProcess_CSV()
		{
			// logbuilder starts with the header line and then collects each failed line with its
			// reason.
			ExtCore_LogBuilder logbuilder = new ExtCore_LogBuilder();
			System.Text.StringBuilder StrStatus = new System.Text.StringBuilder(250);
			System.Collections.Generic.List<string> listLines = new System.Collections.Generic.List<string>();
			string LineText, StrErrorDesc;
			int IntCountRead = 0, IntCountError = 0;
			// datetimeChkpt and intCountShown pace the progress text; datetimeStart gives the
			// running time shown at the end.
			DateTime datetimeStart = DateTime.Now, datetimeChkpt = DateTime.Now;
			int intCountShown = 0;
			DialogResult rc;

			try
			{
				LineText = StreamReaderCSV.ReadLine();
				if (LineText == null)
				{
					ExtDesk_Util.DisplayError("There are no records in source file \"" + FileInfoCSV.FullName + "\"");
					return;
				}
				logbuilder.AppendLine(LineText + "\n");
				for (int i = 0; (LineText = StreamReaderCSV.ReadLine()) != null; i++)
				{
					if (i >= ctlRecordsToSkip.Data) listLines.Add(LineText);
				}
			}
			finally
			{
				// The whole file is now in memory, so the reader is reopened at the top for its
				// owner; the dialog result is not checked here.
				StreamReaderCSV.Close();
				(rc, StreamReaderCSV) = ExtDesk_FileInfo.OpenTextForImport(FileInfoCSV, context, this);
			}
			// Reached when every data line was skipped or the file holds only a header.
			if (listLines.Count == 0)
			{
				ExtDesk_Util.DisplayError("There are no records to import in source file \"" + FileInfoCSV.FullName + "\"");
				return;
			}

			sqlvoterattribute = context.global.sqldatabasePrimary.sqlvoterattribute;
			// The source ID comes from the import selection form and is read before any line is
			// imported.
			IntSourceID = FormSelectImport.ctlSource.GetId();

			// The attribute pass runs only when attribute builders are present, in its own audit
			// transaction, before the import.
			if ((sqlvoterimport.arraylistAttributeBuilders != null) && (sqlvoterimport.arraylistAttributeBuilders.Count > 0))
			{
				ExtCore_SqlConn sqlconnAttr = null;
				base.ProgressOpen(listLines.Count);
				base.ProgressMessage("Defining attributes...");
				try
				{
					sqlvoter.BeginAuditTran(10, ref sqlconnAttr, 0, 0, "Import " + context.global.VoterTitlePlural + " - Create Attributes");
					ActionProcess_PrepareAttributeBuilders(sqlconnAttr);
					foreach (string strLine in listLines)
					{
						base.ProgressStep(1);
						// Cancelling here returns before CommitAuditTran and before any voter line
						// is imported; the finally still closes the progress window.
						if (base.ProgressCancel == true) return;
						// Parse failures are ignored in this pass; the import pass reports them.
						try { FindDescriptors(strLine); } catch (Exception) { }
						ActionProcess_CreateAttributeBuilder(sqlconnAttr);
					}
					sqlvoter.CommitAuditTran(ref sqlconnAttr);
				}
				finally
				{
					base.ProgressClose();
				}
			}

			// BatchHeader holds the SQL variable declarations for the import batches.
			// @SAVEIDENTITYKEY is always declared, the address variables only when address
			// processing is required, and the second-address variable only with FlgSecondAddress.
			this.sqlvoter.sqldatabase.BatchHeader = "DECLARE @SAVEIDENTITYKEY int\n";
			if (this.FlgAddressProcessingRequired == true)
			{
				this.sqlvoter.sqldatabase.BatchHeader += this.sqlvoteraddress.DeclareSQLVariables_Batch();
				this.sqlvoter.sqldatabase.BatchHeader += this.sqladdress.DeclareSQLVariables_Batch();
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImport.Addr1IDVarName + " int\n";
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
				this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";
				if (this.VoterImport.FlgSecondAddress == true)
					this.sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImport.Addr2IDVarName + " int\n";
			}

			base.NewProgressOpen(1000, 150, 120, true);
			// One progress unit per line, plus one.
			base.NewProgressReset(listLines.Count + 1);
			if (FlgBulkLoad == true)
			{
				base.NewProgressMessage("Performing pre-import bulk-load operations...");
				// Bulk-load preparation runs before the try whose finally calls
				// BulkLoad_AfterImport, so the after step runs however the import inside that try
				// ends.
				this.BulkLoad_BeforeImport();
			}
			try
			{
				base.NewProgressMessage("Importing records...");
				// Paired with the unregister call in the inner finally.
				base.NewProgressRegisterPauseIfRequestedWithDatabase(sqlvoter);
				try
				{
					ExtCore_SqlConn sqlconn = base.OpenBulkConnection(sqlvoter.sqldatabase, "Import " + this.context.global.VoterTitlePlural.ToLower());
					// A null connection ends the import; the finally blocks still unregister the
					// pause, close the progress window and run the bulk-load after step.
					if (sqlconn == null) return;
					try
					{
						// The create and update totals for the summary start at zero for this run.
						IntCountCreateVoter = 0;
						IntCountUpdateVoter = 0;
						foreach (string strLine in listLines)
						{
							LineText = strLine;
							base.NewProgressPauseIfRequested();
							if (base.NewProgressCancel == true)
							{
								rc = ExtDesk_MessageBox.VerifyIntent(this, "You have requested cancellation of this import.  Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
								// OK stops the loop; Cancel clears the request and the import
								// continues.
								if (rc == DialogResult.OK) break;
								base.NewProgressCancel = false;
							}
							IntCountRead++;
							// The status text is rebuilt at most once a second, stepping the bar by the lines read since.
							if ((DateTime.Now - datetimeChkpt).TotalMilliseconds > 1000)
							{
								datetimeChkpt = DateTime.Now;
								// The bar steps by the lines read since the last message; e.g.
								// 1200 read now and 800 shown before gives a step of 400.
								base.NewProgressMessage(ExtCore_Int32.GetFormatted(context, IntCountRead) + " of " + ExtCore_Int32.GetFormatted(context, listLines.Count) + " records read, " + ExtCore_Int32.GetFormatted(context, IntCountError) + " errors", IntCountRead - intCountShown);
								intCountShown = IntCountRead;
							}
							try
							{
								// An empty string from FindDescriptors means the line parsed; any
								// other text is the reason the line is logged as an error and not
								// imported.
								StrErrorDesc = FindDescriptors(LineText);
								if (StrErrorDesc == "")
								{
									ImportDetail(sqlconn, sqlvoter, sqlvoterimport);
									// A cancel raised during ImportDetail ends the loop without
									// the confirmation prompt.
									if (base.NewProgressCancel == true) break;
								}
								else
								{
									IntCountError++;
									logbuilder.AppendLine(LineText + "\n," + StrErrorDesc + ",[Error]\n");
								}
							}
							catch (ExtCore_FatalImportException)
							{
								// Fatal import errors leave the loop and the method; any other
								// exception only marks this line as failed.
								throw;
							}
							catch (Exception ex)
							{
								IntCountError++;
								logbuilder.AppendLine(LineText + "\n,[Error-Source]: " + ExtCore.ExceptionExtensions.GetMessage(ex) + "\n");
							}
						}
					}
					finally
					{
						sqlconn.Close();
					}
					// Clears the header, so later batches on this database do not start with these
					// declarations.
					this.sqlvoter.sqldatabase.BatchHeader = null;
				}
				finally
				{
					base.NewProgressUnRegisterPauseIfRequestedWithDatabas(sqlvoter);
					base.NewProgressClose();
				}
			}
			finally
			{
				if (FlgBulkLoad == true) BulkLoad_AfterImport();
			}

			TimeSpan timespan = DateTime.Now - datetimeStart;
			// IntCountRead counts every line reached, failed ones included, so Created plus
			// Updated can be less than it.
			StrStatus.AppendFormat("{0} records imported:  {1} {2}", this.context.global.VoterTitle, ExtCore_Int32.GetFormatted(context, IntCountRead), '\n');
			StrStatus.AppendFormat("  Created: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountCreateVoter), '\n');
			StrStatus.AppendFormat("  Updated: {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountUpdateVoter), '\n');
			StrStatus.AppendFormat("  Errors:  {0} {1}", ExtCore_Int32.GetFormatted(context, IntCountError), '\n');
			StrStatus.AppendLine();
			// The format gives days, then hh:mm:ss; e.g. 1 day, 2 h, 3 min and 4 s shows as
			// 1.02:03:04.
			StrStatus.AppendFormat("Running Time: {0} {1}", timespan.ToString(@"%d\.hh\:mm\:ss"), '\n');
			// Without errors, only the summary is shown; otherwise the log, header first, opens in
			// the error list dialog.
			if (IntCountError == 0)
			{
				ExtCore_Util.DisplayResult(context, this, StrStatus.ToString());
			}
			else
			{
				StrStatus.AppendFormat("{0}{1}We will now open the error report.  You can save the error report to a name and location of your choice.", '\n', '\n');
				ExtCore_Util.DisplayResult(context, this, StrStatus.ToString());
				TrlDesk_Compact_ErrorList ErrorModelDialog = new TrlDesk_Compact_ErrorList(context, this);
				ErrorModelDialog.Prepare();
				ErrorModelDialog.textpanel.SetText(logbuilder.ToString());
				ErrorModelDialog.LaunchAsModalDialog();
				ErrorModelDialog.FreeResources();
			}
		}

		/// <summary>
		/// Counts the data lines, excluding the header, from the current position of streamreader;
		/// the caller closes the reader.
		/// </summary>
		public Int32 ActionProcess_CSV_GetFileCount(FileInfo fileinfo, StreamReader streamreader)
		{
			Int32 IntCount = 0;
			// Discards the header line; for an empty file, this read and the loop both hit the
			// end, giving 0.
			streamreader.ReadLine();
			// E.g. a header plus 3 rows returns 3.
			while (streamreader.ReadLine() != null)
				IntCount++;
			return IntCount;
		}
	}
}
