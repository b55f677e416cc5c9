/*
 * Runs a duplicate-contact merge over the rows of sqlvoter. Subclasses decide which columns to
 * read, when a row lacks usable match data and how a duplicate is found. Merge first calls Select
 * and CompleteSelect so sqlvoterDupl and sqlvoter carry the same columns, then walks sqlvoter's
 * view row by row. For each row that still reads back, it asks ReadDuplicate to position
 * sqlvoterDupl on a match and passes the pair to TrlCore_VoterMerge.Merge_ById, through
 * sqlrecovery.Execute when one is given. Ids absorbed during the run are kept in a set so later
 * rows for them are skipped, and the count of handled pairs is returned.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Data;

namespace TrlCore
{
	/// <summary>
	/// Base for one merge strategy. A subclass supplies the column choice, the missing-data test
	/// and the duplicate lookup, and sqlvoter must be assigned before Merge runs.
	/// </summary>
	public abstract class TrlCore_VoterMergeTable
	{
		public TrlCore_Context context;	// the most derived.

		#region fields:  params for the merge operation.
		/// <summary>
		/// When false, Merge_ById is never called, yet a found duplicate is still recorded in the
		/// skip set and counted.
		/// </summary>
		public bool MergeIfDuplicateFound { get; set; } = true;
		/// <summary>
		/// When set, a failed or ambiguous match calls MarkAsNotMerged, and the desktop summary
		/// adds a note about possible duplicates.
		/// </summary>
		public bool Flg_Merge_MarkPotentialDuplicates;
		public bool Flg_Merge_IncludeSOSVoterNumber = true;
		/// <summary>
		/// Chooses which contact stays: true passes the lower contact id as the first Merge_ById
		/// argument, false passes the higher.
		/// </summary>
		public bool Flg_Merge_Lowest = true;
		/// <summary>
		/// Prefix of the progress text; the cell phone subclass overwrites it in its constructor.
		/// </summary>
		public string StrMergeType = "Merge Type Not set";
		#endregion

		#region transient fields
		/// <summary>
		/// Merge uses it as the progress sink if it implements ExtCore_IProgress, and passes it to
		/// DisplayResult for the desktop summary.
		/// </summary>
		public object PanelprocessOwner;
		/// <summary>
		/// Left unchanged when PanelprocessOwner is not a progress object, so a caller may set it
		/// directly; null means no progress text and no progress-bar cancel.
		/// </summary>
		public ExtCore_IProgress iprogress;
		public int DuplRecordSourceId;
		#endregion

		#region constructor
		/// <summary>
		/// Creates only the duplicate table; sqlvoter is not created here.
		/// </summary>
		public TrlCore_VoterMergeTable(TrlCore_Context context)
		{
			this.context = context;
			sqlvoterDupl = new TrlCore_SqlTable_Voter(context);	
		}
		#endregion

		#region Merge -- returns number of contacts marked deleted.
		/// <summary>
		/// Needs a non-null connection of Dynamic type and a loaded sqlvoter view. Returns
		/// intRowsUpdated, the number of duplicate pairs handled in this run.
		/// </summary>
		public int Merge(ExtCore_SqlConn sqlconn, ExtCore_SqlRecovery sqlrecovery)
		{ int rc;
			if (sqlconn == null)
			{ throw new ExtCore_Exception("sqlconn should not be null",
					"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "Merge", 578);
			}
			if (sqlconn.ConnectionType != SqlConnectionType.Dynamic)
			{
				throw new ExtCore_Exception("should be an dynamic connection type",
					"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "Merge", 580);
			}

			if (PanelprocessOwner is ExtCore_IProgress)
			{
				iprogress = (ExtCore_IProgress)PanelprocessOwner;
			}
			// Order matters: Select fills sqlvoterDupl's column list, which CompleteSelect then
			// completes and copies onto sqlvoter before any row is read.
			Select();
			CompleteSelect();

			bool flgPossibleDup = false;
			bool flgRunMergeAgain = false;
			int intRowsUpdated = 0;
			// Holds each id passed as the second Merge_ById argument in this run; a later row with
			// such an id is skipped.
			SortedSet<int> sortedsetDeleted = new SortedSet<int>();
			bool flgOK;
			// One merger instance is reused for every pair, so the options set below apply to all
			// of them.
			TrlCore_VoterMerge votermerge = new TrlCore_VoterMerge(context);
			// Only for a developer run against one specific database name, compared in lower case:
			// every usage assumption on the merger is turned off.
			if (context.global.Developer && sqlvoter.sqldatabase.DatabaseNameProperty.ToLower() == "weltatra")
			{
				ExtCore_Util.DisplayInformation(context, ExtCore_Debug.GetSourceLoc("Merge",
					"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", 617) +
					" - setting special performance options for WeltaTra");
                votermerge.Assumption_MightMergeOfficer = false;
				votermerge.Assumption_UsesCanvassing = false;
				votermerge.Assumption_UsesContributions = false;
				votermerge.Assumption_UsesElectionDayWorkers = false;
				votermerge.Assumption_UsesEmail = false;
				votermerge.Assumption_UsesEvents = false;
				votermerge.Assumption_UsesFinancial = false;
				votermerge.Assumption_UsesGallery = false;
				votermerge.Assumption_UsesIncludeFacility = false;
				votermerge.Assumption_UsesLawnSigns = false;
				votermerge.Assumption_UsesMergeReferences = false;
				votermerge.Assumption_UsesPolling = false;
				votermerge.Assumption_UsesRelations = false;
				votermerge.Assumption_UsesVoterAssignments = false;
				votermerge.Assumption_TriggersPresent = false;
				votermerge.Assumption_LocksNeeded = false;
				votermerge.Assumption_WriteLog = false;
			}

			// The maximum is the full view count, while Step runs only for rows that still read
			// back, so the bar may stop short of full.
			if (iprogress != null)
			{
				iprogress.SetMaximum(sqlvoter.ViewRowCount);
			}
			string strMessage;
			// Narrow table holding only ContactId, used just to check whether the current row's
			// contact can still be read.
			TrlCore_SqlTable_Voter sqlvoterStart = new TrlCore_SqlTable_Voter(context);
			sqlvoterStart.SelectColumn(sqlvoterStart.ContactId);
			// Rows are taken in view order. Either CancelFlag or the progress object's cancel flag
			// ends the loop early, and the partial count is still returned.
			for (int ii = 0; ii < sqlvoter.ViewRowCount; ii++)
			{
				if (CancelFlag)
				{ break;	// get out of loop
				}
				sqlvoter.GetDataThruView(ii);
				// Rows excluded from the view are skipped without a progress step.
				if (!sqlvoter.RowIncluded)
				{ continue;
				}

				// read record to see if deleted
				rc = sqlvoterStart.SqlReadConditional(sqlconn,sqlvoter.ContactId.Data);
				// A nonzero rc means the contact could not be read. On mobile the listener gets
				// NotFound with this id as restart point; elsewhere the row is skipped silently.
				if (rc != 0)
				{
					if (context.global.PlatformType == ExtCore_PlatformType.Mobile && RecordProcessed != null)
					{ MergedRecordEventArgs e = new MergedRecordEventArgs();
						e.Status = TrlCore_Enum_MergedRecordStatus.NotFound;// 'deleted'
						e.RestartReference = sqlvoter.ContactId.Data;	// contact id doesn't exist
						RecordProcessed(this,e);
					}
					continue;
				}
				if (iprogress != null)
				{
					iprogress.Step();
					if (iprogress.CancelFlag)
					{
						break;	// get out of loop
					}
					// Example: StrMergeType "Merge by cell phone number", VoterTitle "Voter", ii
					// 12 and 3 merges so far give "Merge by cell phone number:Merging voter -- 12
					// voter processed, 3 mergers occurred."
					strMessage = StrMergeType + ":" + "Merging " + context.global.VoterTitle.ToLower() + " -- "
							+ ii.ToString() + " " + context.global.VoterTitle.ToLower() + " processed, "
							+ intRowsUpdated.ToString() + " mergers occurred.";
					iprogress.SetText(strMessage);
				}
				// Rows without usable match data are skipped before any duplicate lookup; on
				// mobile the listener is told MissingData.
				if (IfMissingData())
				{ if (context.global.PlatformType == ExtCore_PlatformType.Mobile && RecordProcessed != null)
					{ MergedRecordEventArgs e = new MergedRecordEventArgs();
						e.Status = TrlCore_Enum_MergedRecordStatus.MissingData;
						e.RestartReference = sqlvoter.ContactId.Data;
						RecordProcessed(this,e);
					}
					continue;
				}
				// see if deleted record -- if so, skip to next record
				if (sortedsetDeleted.Contains(sqlvoter.ContactId.Data))
				{ continue;
				}
				// The set check comes after the database read, so it catches contacts absorbed
				// earlier in this run that still read back.
				SqlResult sqlresult;
				// Without recovery the local function runs directly; otherwise it is passed as a
				// delegate to sqlrecovery.Execute. That is why the per-row work is a closure over
				// rc, the flags, the counter and the set.
				if (sqlrecovery == null)
				{ 
					sqlresult = Old_Merge_Execute();
				} else
				{ 
					sqlresult = sqlrecovery.Execute(sqlconn, Old_Merge_Execute);
				}
				// Old_Merge_Execute itself returns only OK, so a Fail can only come from
				// sqlrecovery.Execute and ends the loop; anything else moves to the next row.
				if (sqlresult == SqlResult.Fail)
				{ // user aborted
					break;
				} else
				{ continue;
				}
			}
			// The summary is shown only on the desktop; other platforms rely on the return value
			// and the RecordProcessed events.
			if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
			{
				// The duplicate note needs both Flg_Merge_MarkPotentialDuplicates and at least one
				// failed or ambiguous row.
				strMessage = "Merge complete -- information merged for " + intRowsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
				if (Flg_Merge_MarkPotentialDuplicates && flgPossibleDup)
				{ strMessage += "\nPossible duplicates found, but unable to merge.  Search Groups-Source-\"Possible Duplicate Record, Merge Failed\" to manually merge.";
				}
				ExtCore_Util.DisplayResult(context,PanelprocessOwner, strMessage);
			}
			return intRowsUpdated;
			
			// Handles the current sqlvoter row. It finds a duplicate, merges the pair in the
			// chosen direction, records the absorbed id and counts the pair, reading and writing
			// Merge's locals directly.
			SqlResult Old_Merge_Execute()
			{
				// rc is Merge's local; 0 means ReadDuplicate left sqlvoterDupl on a matching row.
				rc = this.ReadDuplicate(sqlconn);
				// No match: when more than one candidate was loaded, the row is flagged as a
				// possible duplicate; a single or empty candidate list is not flagged.
				if (rc != 0)
				{
					// flag as potential duplicate.
					// if more than 1 perhaps duplicate
					if (sqlvoterDupl.dtable.Rows.Count > 1)
					{
						if (this.Flg_Merge_MarkPotentialDuplicates)
						{
							this.MarkAsNotMerged(); // mark as notmerged
						}
						flgPossibleDup = true;
					}
					if (context.global.PlatformType == ExtCore_PlatformType.Mobile && RecordProcessed != null)
					{ MergedRecordEventArgs e = new MergedRecordEventArgs();
						e.Status = TrlCore_Enum_MergedRecordStatus.DuplicateNotFound;
						e.RestartReference = sqlvoter.ContactId.Data;
						RecordProcessed(this,e);
					}
				}
				else
				{
					// Direction: in all four branches the second Merge_ById id is the one added to
					// sortedsetDeleted. Example with current 40 and duplicate 75: Flg_Merge_Lowest
					// true calls Merge_ById(40, 75) and records 75; false calls Merge_ById(75, 40)
					// and records 40. Equal ids fall to the else branch.
					if (sqlvoterDupl.ContactId.Data > sqlvoter.ContactId.Data)
					{
						if (Flg_Merge_Lowest)
						{
							if (this.MergeIfDuplicateFound)
							{
								if (sqlvoterDupl.dtable.Rows.Count > 1)
								{
									flgRunMergeAgain = true;
								}
								// With ReportProgramExceptions set, an exception from Merge_ById
								// is sent to any RecordProcessed listener as Error with message
								// and stack trace. The row is then treated as done without being
								// recorded or counted; otherwise the exception leaves this
								// function.
								if (ReportProgramExceptions)
								{ try
									{ flgOK = votermerge.Merge_ById(sqlconn, sqlvoter.ContactId.Data, sqlvoterDupl.ContactId.Data);
									} catch (Exception e)
									{
										if (RecordProcessed != null)
										{ MergedRecordEventArgs args = new MergedRecordEventArgs();
											args.Status = TrlCore_Enum_MergedRecordStatus.Error;
											args.ErrorMessage = e.Message + "\n" + e.StackTrace;
											args.RestartReference = sqlvoter.ContactId.Data;	
											RecordProcessed(this,args);
										}
										return SqlResult.OK;
									}
								}
								else
								{
									flgOK = votermerge.Merge_ById(sqlconn, sqlvoter.ContactId.Data, sqlvoterDupl.ContactId.Data);
								}
								// A false result flags the row as a possible duplicate and returns
								// before the id is recorded or the pair counted.
								if (!flgOK)
								{
									if (this.Flg_Merge_MarkPotentialDuplicates)
									{
										this.MarkAsNotMerged(); // mark as notmerged
									}
									flgPossibleDup = true;
									flgRunMergeAgain = false;
									return SqlResult.OK; // just skip this one.
								}
							}
                            // if we are merging this one to be deleted, then need to mark the one that we are deleting this one to be deleted year.
                            sortedsetDeleted.Add(sqlvoterDupl.ContactId.Data);
						}
						else
						{
							// Keeps the higher duplicate id; the current row is absorbed.
							if (this.MergeIfDuplicateFound)
							{
								if (sqlvoterDupl.dtable.Rows.Count > 1)
								{
									flgRunMergeAgain = true;
								}
								if (ReportProgramExceptions)
								{ try
									{
										flgOK = votermerge.Merge_ById(sqlconn, sqlvoterDupl.ContactId.Data, sqlvoter.ContactId.Data);
									}
									catch (Exception e)
									{
										if (RecordProcessed != null)
										{ MergedRecordEventArgs args = new MergedRecordEventArgs();
											args.Status = TrlCore_Enum_MergedRecordStatus.Error;
											args.ErrorMessage = e.Message + "\n" + e.StackTrace;
											args.RestartReference = sqlvoter.ContactId.Data;	
											RecordProcessed(this,args);
										}
										return SqlResult.OK;
									}
								}
								else
								{
									flgOK = votermerge.Merge_ById(sqlconn, sqlvoterDupl.ContactId.Data, sqlvoter.ContactId.Data);
								}
								if (!flgOK)
								{
									if (this.Flg_Merge_MarkPotentialDuplicates)
									{
										this.MarkAsNotMerged(); // mark as notmerged
									}
									flgPossibleDup = true;
									flgRunMergeAgain = false;
									return SqlResult.OK; // just skip this one.
								}
							}
                            // if we are merging this one to be deleted, then need to mark the one that we are deleting this one to be deleted 
                            sortedsetDeleted.Add(sqlvoter.ContactId.Data);
						}
					}
					else
					{
						// The duplicate id is not higher than the current one, so the roles swap:
						// with Flg_Merge_Lowest the current row is absorbed.
						if (Flg_Merge_Lowest)
						{
							if (this.MergeIfDuplicateFound)
							{
								if (sqlvoterDupl.dtable.Rows.Count > 1)
								{
									flgRunMergeAgain = true;
								}
								if (ReportProgramExceptions)
								{ try
									{ flgOK = votermerge.Merge_ById(sqlconn, sqlvoterDupl.ContactId.Data, sqlvoter.ContactId.Data);
									} catch (Exception e)
									{
										if (RecordProcessed != null)
										{ MergedRecordEventArgs args = new MergedRecordEventArgs();
											args.Status = TrlCore_Enum_MergedRecordStatus.Error;
											args.ErrorMessage = e.Message + "\n" + e.StackTrace;
											args.RestartReference = sqlvoter.ContactId.Data;	
											RecordProcessed(this,args);
										}
										return SqlResult.OK;
									}
								}
								else
								{
									flgOK = votermerge.Merge_ById(sqlconn, sqlvoterDupl.ContactId.Data, sqlvoter.ContactId.Data);
								}
								if (!flgOK)
								{
									if (this.Flg_Merge_MarkPotentialDuplicates)
									{
										this.MarkAsNotMerged(); // mark as notmerged
									}
									flgPossibleDup = true;
									flgRunMergeAgain = false;
									return SqlResult.OK; // just skip this one.
								}
							}
                            // if we are merging this one to be deleted, then need to mark the one that we are deleting this one to be deleted.
                            sortedsetDeleted.Add(sqlvoter.ContactId.Data);
						}
						else
						{
							// Keeps the higher current id and absorbs the duplicate.
							if (this.MergeIfDuplicateFound)
							{
								if (sqlvoterDupl.dtable.Rows.Count > 1)
								{
									flgRunMergeAgain = true;
								}
								if (ReportProgramExceptions)
								{ try
									{ flgOK = votermerge.Merge_ById(sqlconn, sqlvoter.ContactId.Data, sqlvoterDupl.ContactId.Data);
									} catch (Exception e)
									{
										if (RecordProcessed != null)
										{ MergedRecordEventArgs args = new MergedRecordEventArgs();
											args.Status = TrlCore_Enum_MergedRecordStatus.Error;
											args.ErrorMessage = e.Message + "\n" + e.StackTrace;
											args.RestartReference = sqlvoter.ContactId.Data;	
											RecordProcessed(this,args);
										}
										return SqlResult.OK;
									}
								}
								else
								{
									flgOK = votermerge.Merge_ById(sqlconn, sqlvoter.ContactId.Data, sqlvoterDupl.ContactId.Data);
								}
								if (!flgOK)
								{
									if (this.Flg_Merge_MarkPotentialDuplicates)
									{
										this.MarkAsNotMerged(); // mark as notmerged
									}
									flgPossibleDup = true;
									flgRunMergeAgain = false;
									return SqlResult.OK; // just skip this one.
								}
							}
                            // if we are merging this one to be deleted, then need to mark the one that we are deleting this one to be deleted
                            sortedsetDeleted.Add(sqlvoterDupl.ContactId.Data);
						}
					}
					// Counts every pair that reaches here, including when MergeIfDuplicateFound is
					// false and no merge call was made; this is Merge's return value.
					intRowsUpdated++;
					// The Merged status is reported only on mobile.
					if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
					{
						if (context.global.PlatformType == ExtCore_PlatformType.Mobile && RecordProcessed != null)
						{ MergedRecordEventArgs e = new MergedRecordEventArgs();
							e.Status = TrlCore_Enum_MergedRecordStatus.Merged;
							e.RestartReference = sqlvoter.ContactId.Data;	
							RecordProcessed(this,e);
						}
					}
				}
				return SqlResult.OK;
			}
		}
		#endregion

		#region IJobControl (job control property)
		public TrlCore_IJobControl IJobControl { get; set; }
		#endregion
		#region CancelFlag (The cancel flag for the job.)
		/// <summary>
		/// Checked at the top of each row; a caller can set it to stop Merge before the next row.
		/// </summary>
		public bool CancelFlag {get; set;}
		#endregion
		/// <summary>
		/// Controls whether Merge_ById exceptions are caught and reported per row or propagate out
		/// of the row handler.
		/// </summary>
		public bool ReportProgramExceptions {get; set;}
		public bool ShutdownRequested {get; set;}
		public int DuplicatesFound {get; set;}
		public int RestartReference {get; set;}
		/// <summary>
		/// Raised only when set. NotFound, MissingData, DuplicateNotFound and Merged go out on
		/// mobile only; Error goes out on any platform when ReportProgramExceptions is set.
		/// RestartReference is always the current row's contact id.
		/// </summary>
		public EventHandler<MergedRecordEventArgs> RecordProcessed {get; set;}

		#region SQLTable objects
		public TrlCore_SqlTable_JobQueue sqljobqueue {get; set;}
		/// <summary>
		/// Main table walked by Merge through its view. It must be assigned and its view loaded
		/// before Merge, and CompleteSelect adds columns to it.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter {get; set;}
		//
		// process voters
		//
		public TrlCore_SqlTable_Voter sqlvoterDupl {get; set;}
		#endregion

		/// <summary>
		/// Returns the prompt text for this merge type, as the cell phone subclass does.
		/// </summary>
		public abstract string GetWarning();
		/// <summary>
		/// Called for each row that still reads back, before the duplicate lookup; true skips the
		/// row.
		/// </summary>
		public abstract bool IfMissingData();

        #region TrlCore_VoterMergeTable.ReadDuplicate
        /// <summary>
        /// Merge treats 0 as found and then reads sqlvoterDupl.ContactId and its row count, so an
        /// implementation should leave sqlvoterDupl on the matching row. Any other value means no
        /// match.
        /// </summary>
        public abstract int
        ReadDuplicate(ExtCore_SqlConn sqlconn);
        #endregion
        #region TrlCore_VoterMergeTable.ReadFuzzyDuplicate
        /// <summary>
        /// Not called by Merge.
        /// </summary>
        public abstract int
        ReadFuzzyDuplicate(ExtCore_SqlConn sqlconn);
        #endregion

        #region TrlCore_VoterMergeTable.Select
        /// <summary>
        /// Called once at the start of Merge to choose sqlvoterDupl's columns; sqlvoter receives
        /// them through CompleteSelect.
        /// </summary>
        public abstract void Select();
		#endregion
		#region TrlCore_VoterMergeTable.Select (sqlvoter)
		/// <summary>
		/// Selects the strategy's columns on a voter table supplied by the caller; Merge does not
		/// call it.
		/// </summary>
		public abstract void Select(TrlCore_SqlTable_Voter sqlvoter);
		#endregion
		#region CompleteSelect
		/// <summary>
		/// Ensures sqlvoterDupl has ContactId and UserId, which Merge reads, and builds its data
		/// table. Except on mobile, it then selects on sqlvoter and its home and work address
		/// tables every column selected on the duplicate side. Columns are matched by DisplayName
		/// against a public field or property of that name; a missing member or a null value
		/// throws.
		/// </summary>
		public void
		CompleteSelect()
		{
			if (!sqlvoterDupl.ContactId.Selected)
			{
				sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
			}
			if (!sqlvoterDupl.UserId.Selected)
			{
				sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
			}
			// Built after the last column is added, so the table has all of them.
			sqlvoterDupl.CreateDataTable();
			// On mobile the main table is not widened to the duplicate's columns.
			if (context.global.PlatformType == ExtCore_PlatformType.Mobile) { return; }
			// Opens a bracket closed by EnsureDataPresentClose at the end; every EnsureSelected
			// call happens inside it.
			sqlvoter.EnsureDataPresentOpen();
			ExtCore_DescObj descobj;
			// Uses the runtime type, so fields declared on a subclass of the voter table are found
			// too.
			Type t = sqlvoter.GetType();
			foreach (ExtCore_DescObj descobjSelect in sqlvoterDupl.SelectList)
			{
				#region Retrieve property from associate table object that is to be select as well for the sqlvoterDup
				// A field is tried first, then a property, under the column's DisplayName.
				System.Reflection.FieldInfo f = t.GetField(descobjSelect.DisplayName);
				if (f == null)
				{
					System.Reflection.PropertyInfo propinfo = t.GetProperty(descobjSelect.DisplayName);
					if (propinfo == null)
					{
						throw new ExtCore_Exception("FieldInfo/PropertyInfo not found in table " + sqlvoter.DebugName,
							"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 369);
					}
					descobj = (ExtCore_DescObj)propinfo.GetValue(sqlvoter, null);
					if (descobj == null)
					{
						throw new ExtCore_Exception("null value returned by property info -- property name = " + propinfo.Name,
							"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 372);
					}
				}
				else
				{
					descobj = (ExtCore_DescObj)f.GetValue(sqlvoter);
					if (descobj == null)
					{
						throw new ExtCore_Exception("null value returned for field info -- field name = " + f.Name,
							"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 378);
					}
				}
				#endregion Retrieve property from associate table object that is to be select as well for the sqlvoterDup
				sqlvoter.EnsureSelected(descobj);
			}
			#region Retrieve and select missing columns in sqlvoter and sqlvoterDup sqladdressHome table objects
			// Address lookups use the declared address type rather than the runtime type.
			Type tAddress = typeof(TrlCore_SqlTable_Address);
			// Each address table is handled only when both voter tables have one.
			if (sqlvoter.sqladdressHome != null && sqlvoterDupl.sqladdressHome != null)
			{
				foreach (ExtCore_DescObj descobjSelect in sqlvoterDupl.sqladdressHome.SelectList)
				{
					#region Retrieve property from associate table object that is to be select as well for the sqlvoterDup
					System.Reflection.FieldInfo f = tAddress.GetField(descobjSelect.DisplayName);
					if (f == null)
					{
						System.Reflection.PropertyInfo propinfo = tAddress.GetProperty(descobjSelect.DisplayName);
						if (propinfo == null)
						{
							throw new ExtCore_Exception("FieldInfo/PropertyInfo not found in table " + sqlvoter.sqladdressHome.DebugName,
								"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 395);
						}
						descobj = (ExtCore_DescObj)propinfo.GetValue(sqlvoter.sqladdressHome, null);
						if (descobj == null)
						{
							throw new ExtCore_Exception("null value returned by property info -- property name = " + propinfo.Name,
								"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 398);
						}
					}
					else
					{
						descobj = (ExtCore_DescObj)f.GetValue(sqlvoter.sqladdressHome);
						if (descobj == null)
						{
							throw new ExtCore_Exception("null value returned for field info -- field name = " + f.Name,
								"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 404);
						}
					}
					#endregion Retrieve property from associate table object that is to be select as well for the sqlvoterDup
					sqlvoter.EnsureSelected(descobj);
				}
			}
			if (sqlvoter.sqladdressWork != null && sqlvoterDupl.sqladdressWork != null)
			{
				foreach (ExtCore_DescObj descobjSelect in sqlvoterDupl.sqladdressWork.SelectList)
				{
					#region Retrieve property from associate table object that is to be select as well for the sqlvoterDup
					System.Reflection.FieldInfo f = tAddress.GetField(descobjSelect.DisplayName);
					if (f == null)
					{
						System.Reflection.PropertyInfo propinfo = tAddress.GetProperty(descobjSelect.DisplayName);
						if (propinfo == null)
						{
							throw new ExtCore_Exception("FieldInfo/PropertyInfo not found in table " + sqlvoter.sqladdressWork.DebugName,
								"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 420);
						}
						descobj = (ExtCore_DescObj)propinfo.GetValue(sqlvoter.sqladdressWork, null);
						if (descobj == null)
						{
							throw new ExtCore_Exception("null value returned by property info -- property name = " + propinfo.Name,
								"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 423);
						}
					}
					else
					{
						descobj = (ExtCore_DescObj)f.GetValue(sqlvoter.sqladdressWork);
						if (descobj == null)
						{
							throw new ExtCore_Exception("null value returned for field info -- field name = " + f.Name,
								"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterMergeTable.CS", "CompleteSelect", 429);
						}
					}
					#endregion Retrieve property from associate table object that is to be select as well for the sqlvoterDup
					sqlvoter.EnsureSelected(descobj);
				}
			}
			#endregion Retrieve and select missing columns in sqlvoter and sqlvoterDup sqladdressWork table objects
			sqlvoter.EnsureDataPresentClose();
		}
		#endregion

		#region IsMiddleNameSame
		/// <summary>
		/// True only when CompareMiddleNames returns 0.
		/// </summary>
		public bool IsMiddleNameSame()
		{
			if (sqlvoter.CompareMiddleNames(sqlvoterDupl) == 0)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region CompareBirthDate
		/// <summary>
		/// Returns 0 when the two birth dates may belong to one person and 1 otherwise. A missing
		/// date on either side matches. Within the same year, Jan 1 on either side acts as unknown:
		/// 1950-01-01 and 1950-07-04 give 0, but 1949-01-01 and 1950-07-04 give 1.
		/// </summary>
		public int CompareBirthDate()
		{
			if (sqlvoter.BirthDate.NullValue_Actual || sqlvoterDupl.BirthDate.NullValue_Actual)
			{
				return 0;	// treat as equal
			}
			if (sqlvoter.BirthDate.Data == sqlvoterDupl.BirthDate.Data)
			{
				return 0;
			}
			else if (sqlvoter.BirthDate.Data.Year == sqlvoterDupl.BirthDate.Data.Year)
			{ // treat Jan 1 as a blank date.
				if (sqlvoter.BirthDate.Data.Month == 1)
				{
					if (sqlvoter.BirthDate.Data.Day == 1) { return 0; }
				}
				if (sqlvoterDupl.BirthDate.Data.Month == 1)
				{
					if (sqlvoterDupl.BirthDate.Data.Day == 1) { return 0; }
				}
			}
			// Years exactly 100 apart still match when either date is Jan 1 or month and day
			// agree: 1905-03-12 and 2005-03-12 give 0, while 1905-03-12 and 2005-03-13 give 1.
			if (sqlvoter.BirthDate.Data.Year + 100 == sqlvoterDupl.BirthDate.Data.Year
					|| sqlvoter.BirthDate.Data.Year - 100 == sqlvoterDupl.BirthDate.Data.Year)
			{ // treat Jan 1 as a blank date.
				if (sqlvoter.BirthDate.Data.Month == 1)
				{
					if (sqlvoter.BirthDate.Data.Day == 1) { return 0; }
				}
				if (sqlvoterDupl.BirthDate.Data.Month == 1)
				{
					if (sqlvoterDupl.BirthDate.Data.Day == 1) { return 0; }
				}
				if (sqlvoter.BirthDate.Data.Month == sqlvoterDupl.BirthDate.Data.Month)
				{
					if (sqlvoter.BirthDate.Data.Day == sqlvoterDupl.BirthDate.Data.Day)
					{ return 0;
					}
				}
			}
			return 1;
		}
		#endregion

		#region MarkAsNotMerged
		public void MarkAsNotMerged()
		{
		}
		#endregion
	}
}
