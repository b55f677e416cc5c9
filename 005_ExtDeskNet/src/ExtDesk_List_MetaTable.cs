/*
 * Lists the tables in the global context in a checkable grid and runs schema maintenance on the
 * checked rows. LoadData builds one row per table that passes the registration and manual-creation
 * filters, and tags each row with its ExtCore_SqlTable. UpdateVirtualColumns and every action
 * handler later read that tag back to reach the table object. The handlers share one pattern:
 * confirm, lock the primary connection, walk every row, act only where Include is ticked, and
 * release the lock in a finally block. The sqlmetatable instance acts as the shared row cursor:
 * GetData(i) reads row i into its fields, and SetData stores changed cells back.
 */
namespace ExtDeskNet
{
	using System;
	using ExtCore;
	using System.Data;
	using System.Windows.Forms;

	public class ExtDesk_List_MetaTable : ExtDesk_Panel_List
	{
		/// <summary>
		/// Holds the current row's cells and the list's rows; PrepareData also hands it to the base
		/// class as sqltable.
		/// </summary>
		public ExtCore_SqlTable_MetaTable sqlmetatable { get; set; }

		public ExtDesk_List_MetaTable(ExtCore_Context context) : base(context)
		{
			sqlmetatable = new ExtCore_SqlTable_MetaTable(context);
			ShowIncludeColumn = true;
			ShowSummary_All = true;
			EnableMenuFile = true;
			// Set in the constructor, before LoadData creates and tags any row, because the
			// handlers and UpdateVirtualColumns cast GetDataRowTag back to ExtCore_SqlTable.
			sqlmetatable.ProvideTagInDataRow = true;

			TreeNodeImage = ExtDesk_Icon.table16;

			LaunchTitle = "Metatable List";
			LaunchProgressMessage = "Preparing metatable list...";
		}

		/// <summary>
		/// Meant as an event handler whose sender is the main ExtDesk_Form; any other sender makes
		/// the cast throw InvalidCastException. The form becomes formCreator before the panel opens
		/// as an MDI child.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			ExtDesk_List_MetaTable thepanel;
			ExtDesk_Form formmain;

			formmain = ((ExtDesk_Form)sender);
			thepanel = new ExtDesk_List_MetaTable(formmain.context);
			thepanel.formCreator = formmain;
			thepanel.LaunchAsMDIForm(true, null);
		}

		/// <summary>
		/// Rows come from the in-memory table list that LoadTables fills, not from a query on
		/// sqlconn, which this override never uses.
		/// </summary>
		public override void LoadData(ExtCore_SqlConn sqlconn)
		{
			// -----------------------------------
			context.global.LoadTables();
			// -----------------------------------

			foreach (ExtCore_SqlTable s in context.global.TableList)
			{
				// A table is listed when it is not limited to registered databases, or when the
				// primary database's name is registered for it.
				if (s.RegisteredDatabasesOnly==false || s.IsDatabaseRegistered(context.global.sqldatabasePrimary.DatabaseNameProperty))
				{
					// Tables flagged CreateManually never get a row, so no maintenance action can
					// reach them from this list.
					if (s.CreateManually==false)
					{
						if (DateTime.Now < DateTime.Parse("5/24/2015"))
						{
							if (s.TableName == "TB043146")
								continue;
							if (s.TableName == "TB043167")
								continue;
							if (s.TableName == "TB043145")
								continue;
						}

						// The three fields are filled before CreateDataRow so the new row takes
						// these values, and only then is the table object attached as that row's
						// tag.
						sqlmetatable.MetaTableId.Data = s.TableId;
						sqlmetatable.Name.Text = s.TableName;
						sqlmetatable.Title.Text = s.DisplayName;
						sqlmetatable.CreateDataRow();
						sqlmetatable.SetDataRowTag(s);
					}
				}
			}
		}

		//----------------------------------------------------------------------------------------------------------
		// Actions and handlers
		//----------------------------------------------------------------------------------------------------------
		public void OnClick_DeleteIndexes(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable sqltable;
			string strMsg;
			int NumProcessed = 0;

			// Anything but OK cancels before the connection is locked or the progress bar opened.
			if (ExtDesk_MessageBox.VerifyIntent(this, "For each checked table, indexes will be deleted.  Do you wish to proceed?")!=DialogResult.OK)
				return;

			// The lock taken here is released in the finally block, so an exception from any table
			// still frees the connection.
			sqlmetatable.LockPrimaryConnection(ref sqlconn);
			// The bar is sized to all rows, not only checked ones, because every row read
			// successfully steps it.
			ProgressOpen(sqlmetatable.dtable.Rows.Count);
			try
			{
				for (int i=0; i<sqlmetatable.dtable.Rows.Count; i++)
				{
					// Rows for which GetData returns nonzero are skipped without a progress step,
					// so the bar can end short of full.
					if (sqlmetatable.GetData(i)==0)						// if successful
					{
						// Stepping and the cancel check come before the Include test, so unchecked
						// rows still advance the bar; a cancel leaves the loop, the finally block
						// still runs, and the result reports the tables done so far.
						ProgressStep();
						if (ProgressCancel)
							break;

						if (sqlmetatable.Include.Data)
						{
							strMsg = "Deleted indexes for table \"" + sqlmetatable.Title.Text + "\"...";
							ProgressMessage(strMsg);

							//-------------------------------------------
							sqltable = (ExtCore_SqlTable)sqlmetatable.GetDataRowTag();
							// After the change the index status is read back on the same locked
							// connection and written into the row by SetData, so the grid shows
							// the new state.
							sqltable.DeleteIndexes(sqlconn);
							sqlmetatable.Status_Indexes.Text = sqltable.GetIndexStatus(sqlconn);
							sqlmetatable.SetData();
							//-------------------------------------------

							NumProcessed++;
						}
					}
				}
			}
			finally
			{
				ProgressClose();
				sqlmetatable.UnlockPrimaryConnection(ref sqlconn);
			}

			// Reached only if no exception escaped the loop; with 3 of 10 rows checked and no
			// cancel it reports "3 tables processed".
			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + NumProcessed.ToString() + " tables processed.");
		}
		public void OnClick_RebuildIndexes(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable sqltable;
			string strMsg;
			int NumProcessed = 0;

			if (ExtDesk_MessageBox.VerifyIntent(this, "For each checked table, indexes will be deleted/rebuilt where appropriate.  Do you wish to proceed?")!=DialogResult.OK)
				return;

			sqlmetatable.LockPrimaryConnection(ref sqlconn);
			ProgressOpen(sqlmetatable.dtable.Rows.Count);
			try
			{
				for (int i=0; i<sqlmetatable.dtable.Rows.Count; i++)
				{
					if (sqlmetatable.GetData(i)==0)						// if successful
					{
						ProgressStep();
						if (ProgressCancel)
							break;

						if (sqlmetatable.Include.Data)
						{
							strMsg = "Rebuilding indexes for table \"" + sqlmetatable.Title.Text + "\"...";
							ProgressMessage(strMsg);

							//-------------------------------------------
							sqltable = (ExtCore_SqlTable)sqlmetatable.GetDataRowTag();
							// Same call as OnClick_RefreshIndexes except the last argument, which
							// is true here and false there; the status cell is then refreshed as
							// in the other handlers.
							sqltable.RefreshIndexes(sqlconn, false, true, true, false, true);
							sqlmetatable.Status_Indexes.Text = sqltable.GetIndexStatus(sqlconn);
							sqlmetatable.SetData();
							//-------------------------------------------

							NumProcessed++;
						}
					}
				}
			}
			finally
			{
				ProgressClose();
				sqlmetatable.UnlockPrimaryConnection(ref sqlconn);
			}

			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + NumProcessed.ToString() + " tables processed.");
		}
		public void OnClick_RefreshConstraints(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable sqltable;
			string strMsg;
			int NumProcessed = 0;

			if (ExtDesk_MessageBox.VerifyIntent(this, "For each checked table, constraints will be deleted and recreated.  Do you wish to proceed?")!=DialogResult.OK)
				return;

			sqlmetatable.LockPrimaryConnection(ref sqlconn);
			ProgressOpen(sqlmetatable.dtable.Rows.Count);
			try
			{
				for (int i=0; i<sqlmetatable.dtable.Rows.Count; i++)
				{
					if (sqlmetatable.GetData(i)==0)						// if successful
					{
						ProgressStep();
						if (ProgressCancel)
							break;

						if (sqlmetatable.Include.Data)
						{
							strMsg = "Refreshing constraints for table \"" + sqlmetatable.Title.Text + "\"...";
							ProgressMessage(strMsg);

							//-------------------------------------------
							sqltable = (ExtCore_SqlTable)sqlmetatable.GetDataRowTag();
							// Status_Constraints, not Status_Indexes, is refreshed here, since
							// this action only touches constraints.
							sqltable.RefreshConstraints(sqlconn);
							sqlmetatable.Status_Constraints.Text = sqltable.GetConstraintStatus(sqlconn);
							sqlmetatable.SetData();
							//-------------------------------------------

							NumProcessed++;
						}
					}
				}
			}
			finally
			{
				ProgressClose();
				sqlmetatable.UnlockPrimaryConnection(ref sqlconn);
			}

			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + NumProcessed.ToString() + " tables processed.");
		}
		public void OnClick_RefreshIndexes(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable sqltable;
			string strMsg;
			int NumProcessed = 0;

			if (ExtDesk_MessageBox.VerifyIntent(this, "For each checked table, indexes will be deleted/created where appropriate.  Do you wish to proceed?")!=DialogResult.OK)
				return;

			sqlmetatable.LockPrimaryConnection(ref sqlconn);
			ProgressOpen(sqlmetatable.dtable.Rows.Count);
			try
			{
				for (int i=0; i<sqlmetatable.dtable.Rows.Count; i++)
				{
					if (sqlmetatable.GetData(i)==0)						// if successful
					{
						ProgressStep();
						if (ProgressCancel)
							break;

						if (sqlmetatable.Include.Data)
						{
							strMsg = "Refreshing indexes for table \"" + sqlmetatable.Title.Text + "\"...";
							ProgressMessage(strMsg);

							//-------------------------------------------
							sqltable = (ExtCore_SqlTable)sqlmetatable.GetDataRowTag();
							// Differs from OnClick_RebuildIndexes only in passing false as the
							// final argument.
							sqltable.RefreshIndexes(sqlconn, false, true, true, false, false);
							sqlmetatable.Status_Indexes.Text = sqltable.GetIndexStatus(sqlconn);
							sqlmetatable.SetData();
							//-------------------------------------------

							NumProcessed++;
						}
					}
				}
			}
			finally
			{
				ProgressClose();
				sqlmetatable.UnlockPrimaryConnection(ref sqlconn);
			}

			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + NumProcessed.ToString() + " tables processed.");
		}
		public void OnClick_SetSQLCompression(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			string strMsg;
			int NumProcessed = 0;
			
			if (ExtDesk_MessageBox.VerifyIntent(this, "For each checked table, SQL page-level compression will be set on.  Do you wish to proceed?")!=DialogResult.OK)
				return;

			sqlmetatable.LockPrimaryConnection(ref sqlconn);
			ProgressOpen(sqlmetatable.dtable.Rows.Count);
			try
			{
				for (int i=0; i<sqlmetatable.dtable.Rows.Count; i++)
				{
					if (sqlmetatable.GetData(i)==0)						// if successful
         			{
               			ProgressStep();
               			if (ProgressCancel)
                    			break;

               			if (sqlmetatable.Include.Data)
               			{
                    			strMsg = "Setting SQL page-level compression for table \"" + sqlmetatable.Title.Text + "\"...";
                    			ProgressMessage(strMsg);

	               			//-------------------------------------------
                       			ExtCore_SqlTable sqltable = (ExtCore_SqlTable)sqlmetatable.GetDataRowTag();
	               			// Unlike the other handlers, no status cell is refreshed and SetData
	               			// is not called, so the grid row is left as it was.
	               			sqltable.SetSqlPageLevelCompression(sqlconn);
	               			//-------------------------------------------

                    			NumProcessed++;
               			}
         			}
				}
			}
			finally
			{
				ProgressClose();
				sqlmetatable.UnlockPrimaryConnection(ref sqlconn);
			}

			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + NumProcessed.ToString() + " tables processed.");
		}

		//----------------------------------------------------------------------------------------------------------
		// Virtual method overrides
		//----------------------------------------------------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			base.SetWindowTitle("Table List");
		}

		public override void PrepareData()
		{
			// The grid is not filled at startup; disabling the auto-set logic keeps
			// LoadDataGridAtStartup at the false value set here.
			LoadDataGridAtStartup_AutoSetLogic = false;
			LoadDataGridAtStartup = false;

			sqlmetatable.ShowProgressBarDuringLoad = true;
			ShowNewButton = true;
			sqltable = sqlmetatable;
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternal)
		{
			// Only Delete Indexes goes on the File menu, which the constructor enabled with
			// EnableMenuFile; the other actions are toolbar buttons.
			menufile.Add("Delete Indexes", OnClick_DeleteIndexes);
		}
		public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
		{
			toolstrip.AddButton("Constrain", "Delete/Recreate Constraints", ExtDesk_Icon.databases16, OnClick_RefreshConstraints);
			toolstrip.AddButton("Index Rebuild", "Delete/Rebuild indexes where appropriate", ExtDesk_Icon.databases16, OnClick_RebuildIndexes);
			// The "Index Reorganize" button runs OnClick_RefreshIndexes, while "Index Rebuild"
			// runs OnClick_RebuildIndexes.
			toolstrip.AddButton("Index Reorganize", "Delete/Reorganize indexes where appropriate", ExtDesk_Icon.databases16, OnClick_RefreshIndexes);
			toolstrip.AddButton("Compress", "Set page-level SQL compression", ExtDesk_Icon.databases16, OnClick_SetSQLCompression);
		}
		public override void SetGridCaption()
		{
			string strCaption;

			// Returns early while no rows exist yet; otherwise, for example, 12 rows gives "Tables
			// [ 12 records found ]".
			if (sqlmetatable.dtable == null)
				return;

			strCaption = "Tables [ ";
			strCaption += sqlmetatable.dtable.Rows.Count.ToString();
			strCaption += " records found ]";

			DataGridUnit.CaptionText = strCaption;
		}
		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateTextBoxColumn(sqlmetatable.MetaTableId, "ID", 60);
			CreateTextBoxColumn(sqlmetatable.Title, "Title", 200);
			CreateTextBoxColumn(sqlmetatable.Name, "Name", 100);
			CreateTextBoxColumn_Format0(sqlmetatable.RecordCount, "Record Count", 80);
			// Called straight after each of the two numeric count columns, Record Count and Bad
			// Reference Count.
			ActivateSummary_Total();
			CreateTextBoxColumn(sqlmetatable.Status_Constraints, "Constraint Status", 100);
			CreateTextBoxColumn(sqlmetatable.Status_Indexes, "Index Status", 100);
			CreateTextBoxColumn(sqlmetatable.Status_Triggers, "Trigger Status", 100);
			CreateTextBoxColumn_Format0(sqlmetatable.BadReferenceCount, "Bad Reference Count", 80);
			ActivateSummary_Total();
			CreateCheckBoxColumn(sqlmetatable.Error_DerivedColumnFound, "Error - Derived Column Found", 60);
			CreateCheckBoxColumn(sqlmetatable.Error_RetiredColumnFound, "Error - Retired Column Found", 60);
			CreateCheckBoxColumn(sqlmetatable.Error_LegacyColumnFound, "Error - Legacy Column Found", 60);
			CreateCheckBoxColumn(sqlmetatable.Error_LegacyColumnMissing, "Error - Legacy Column Missing", 60);
			CreateCheckBoxColumn(sqlmetatable.Error_ActiveColumnMissing, "Error - Active Column Missing", 60);
			CreateCheckBoxColumn(sqlmetatable.Error_MixedCaseNameFound, "Error - Mixed Case Name Found", 60);
			CreateCheckBoxColumn(sqlmetatable.Error_ExtraColumnFound, "Error - Extra Column Found", 60);
			CreateCheckBoxColumn(sqlmetatable.RetiredColumnFound, "Retired Column Found", 60);
		}
		public override void SetSqlSelect()
		{
			// The selected columns match those SetHeading shows, plus Include, which backs the
			// check box that every handler tests.
			SelectClear();
			SelectColumn(sqlmetatable.Include);
			SelectColumn(sqlmetatable.MetaTableId);
			SelectColumn(sqlmetatable.Name);
			SelectColumn(sqlmetatable.Title);
			SelectColumn(sqlmetatable.RecordCount);
			SelectColumn(sqlmetatable.Status_Constraints);
			SelectColumn(sqlmetatable.Status_Indexes);
			SelectColumn(sqlmetatable.Status_Triggers);
			SelectColumn(sqlmetatable.BadReferenceCount);
			SelectColumn(sqlmetatable.Error_ActiveColumnMissing);
			SelectColumn(sqlmetatable.Error_DerivedColumnFound);
			SelectColumn(sqlmetatable.Error_ExtraColumnFound);
			SelectColumn(sqlmetatable.Error_LegacyColumnFound);
			SelectColumn(sqlmetatable.Error_LegacyColumnMissing);
			SelectColumn(sqlmetatable.Error_MixedCaseNameFound);
			SelectColumn(sqlmetatable.Error_RetiredColumnFound);
			SelectColumn(sqlmetatable.RetiredColumnFound);
		}
		public override void UpdateVirtualColumns()
		{
			string strMsg;
			ExtCore_SqlTable sqltable;
			// Column names are loaded once here and the same object is passed to GetColumnErrors
			// for every table, so there is one catalogue query rather than one per table.
			ExtCore_SqlTable_SysColumns o_syscols = new ExtCore_SqlTable_SysColumns(context, sqlmetatable.sqldatabase);
			bool bErr_Derived, bErr_Retired, bErr_Legacy, bErr_Missing_Legacy, bErr_Missing_Active, bErr_MixedCase, bErr_Extra, bFnd_Retired;

			//----------------------------
			// get list of columns
			//----------------------------
			o_syscols.SelectColumn(o_syscols.TABLE_NAME);
			o_syscols.SelectColumn(o_syscols.COLUMN_NAME);
			o_syscols.strOrder = o_syscols.TABLE_NAME.SqlColName + "," + o_syscols.COLUMN_NAME.SqlColName;
			// Only columns whose names begin with "CL" are loaded, ordered by table name and then
			// column name.
			o_syscols.AltWhere(o_syscols.COLUMN_NAME, " LIKE ", "CL%");
			o_syscols.SqlLoad(null);

			//----------------------------
			// setup progress bar
			//----------------------------
			ProgressOpen(sqlmetatable.dtable.Rows.Count);
			try
			{
				for (int i=0; i<sqlmetatable.dtable.Rows.Count; i++)
				{
					// Unlike the handlers, the return value of GetData is not checked here, and
					// the progress bar steps for every row.
					sqlmetatable.GetData(i);
					ProgressStep();
					// Cancelling returns at once; the finally block still closes the progress bar,
					// and rows not yet reached keep their earlier cell values.
					if (ProgressCancel)
						return;

					sqltable = (ExtCore_SqlTable)sqlmetatable.GetDataRowTag();
					// Uses sqlmetatable.sqldatabase for the registration test, whereas LoadData
					// uses the context's primary database; rows that fail keep their previous
					// cells and are not written back.
					if (sqltable.RegisteredDatabasesOnly==false || sqltable.IsDatabaseRegistered(sqlmetatable.sqldatabase.DatabaseNameProperty))
					{
						strMsg = "Retrieving information for table \"" + sqlmetatable.Title.Text + "\"...";
						ProgressMessage(strMsg);

						// basic count and statuses
						sqlmetatable.RecordCount.Data = sqltable.GetCount(null);
						sqlmetatable.Status_Constraints.Text = sqltable.GetConstraintStatus(null);
						sqlmetatable.Status_Indexes.Text = sqltable.GetIndexStatus(null);
						sqlmetatable.Status_Triggers.Text = sqltable.GetTriggerStatus(null);
						sqlmetatable.BadReferenceCount.Data = sqltable.GetBadRefCount(null);

						// error handling
						bErr_Derived = false;
						bErr_Retired = false;
						bErr_Legacy = false;
						bErr_Missing_Legacy = false;
						bErr_Missing_Active = false;
						bErr_MixedCase = false;
						bErr_Extra = false;
						bFnd_Retired = false;

						sqltable.GetColumnErrors(o_syscols, ref bErr_Derived, ref bErr_Retired, ref bErr_Legacy, ref bErr_Missing_Legacy, 
							ref bErr_Missing_Active, ref bErr_Extra, ref bFnd_Retired, ref bErr_MixedCase);

						sqlmetatable.Error_DerivedColumnFound.Data = bErr_Derived;
						sqlmetatable.Error_RetiredColumnFound.Data = bErr_Retired;
						sqlmetatable.Error_LegacyColumnFound.Data = bErr_Legacy;
						sqlmetatable.Error_LegacyColumnMissing.Data = bErr_Missing_Legacy;
						sqlmetatable.Error_ActiveColumnMissing.Data = bErr_Missing_Active;
						sqlmetatable.Error_MixedCaseNameFound.Data = bErr_MixedCase;
						sqlmetatable.Error_ExtraColumnFound.Data = bErr_Extra;
						sqlmetatable.RetiredColumnFound.Data = bFnd_Retired;

						// Writes the counts, statuses and flags into row i in a single call.
						sqlmetatable.SetData();
					}
        			}
			}
			finally
			{
				ProgressClose();
			}
		}
	}
}
