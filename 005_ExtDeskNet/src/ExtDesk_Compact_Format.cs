/*
 * Lets the user choose which descriptors of a table, its joined tables, its attributes and its
 * history entries appear as columns in the grid held by datagridunitOwner, then applies that
 * choice. Each check or uncheck in the column lists, attribute tree or history list adds or
 * removes one row in datatableFormat. Each row carries the descriptor, the settings edited on the
 * Format tab and, once built, the grid column itself. Unchecking a row whose column already exists
 * parks that column in RemoveList, so a later re-check reuses it. ActionProcess then loads missing
 * data, creates and drops columns, and applies width, heading, visibility, wrap, editability,
 * order and freezing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
	/// <summary>
	/// Owns the selection state for one owner grid. datatableFormat is the single list of chosen
	/// columns, and the column panels, attribute tree, history list and Format grid all read or
	/// change it through the handlers below.
	/// </summary>
	public class ExtDesk_Compact_Format : ExtDesk_Panel_Process
	{
		public bool AllowFormatSave = true;
		/// <summary>
		/// When true, the Updatable checkbox on the Format tab is editable. It is read while the
		/// Format tab is built, so it must be set before PrepareControls runs. ActionProcess_Detail
		/// still narrows what actually ends up writable.
		/// </summary>
		public bool AllowUpdates;
		/// <summary>
		/// Lets OnItemCheck_Before allow unchecking the identity column of sqltableCurrent, which
		/// it otherwise refuses.
		/// </summary>
		public bool BypassIdentityColumnCheck;
		public bool EnableEvents = true;
		/// <summary>
		/// Set to true by ActionProcess_Detail whenever a column's wrap mode changes; nothing in
		/// this class clears it.
		/// </summary>
		public bool RowSizingNeeded;
		/// <summary>
		/// Gates CreatePage_VoterHistory. When false, no history list is created and
		/// ctlVoterHistory stays null, which PrepareControls_After and
		/// VerifyDataTableInSyncWithCheckedLists test for.
		/// </summary>
		public bool SupportHistory = true;
		public ExtDesk_Button ctlOK;
		public ExtDesk_CheckedListPanel ctlVoterHistory;
		/// <summary>
		/// Grid on the Format tab, bound directly to datatableFormat, so edits there change the
		/// same rows that ActionProcess_Detail reads.
		/// </summary>
		public ExtDesk_DataGridUnit datagridunitFormat;
		/// <summary>
		/// The grid being configured. ActionProcess_Detail creates, removes, reorders and freezes
		/// its columns, so it must be assigned before processing.
		/// </summary>
		public ExtDesk_DataGridUnit datagridunitOwner;
		public ExtDesk_DataGridViewLinkColumn ctlFilterLinkColumn;
		/// <summary>
		/// One row per chosen column, in display order. CL043652 holds the
		/// ExtCore_FormatColumnType, CL021146 the descriptor and CL043964 the built grid column,
		/// which stays unset until one is created or reclaimed. Other cells are bound to the Width,
		/// Heading, Visible, Word Wrap, Frozen and Updatable columns of the Format grid. The filter
		/// cells are copied into the descriptor by ActionProcess_UpdateFilterSpec.
		/// </summary>
		public ExtCore.ExtCore_DataTable datatableFormat;
		/// <summary>
		/// Optional callback. It runs in the no-rows branch of ActionProcess_Detail after every
		/// descriptor has been selected and before the data table is recreated.
		/// </summary>
		public ExtCore.ExtCore_Delegate_NoParms EnsureSelected;
		/// <summary>
		/// Holds at most one filter handler; RegisterUserFilter throws on a second registration.
		/// </summary>
		public ExtCore.ExtCore_Delegate_FormatFilter EventHandler_UserFilter;
		/// <summary>
		/// When set, attribute derivations match assignment rows against this descriptor instead of
		/// sqltableCurrent.descintegerIdentity.
		/// </summary>
		public ExtCore.ExtCore_DescInteger descintegerAttributeAssignmentOwner;
		/// <summary>
		/// Last descriptor touched in the history list, set by OnItemCheck_VoterHistory_After on
		/// both check and uncheck.
		/// </summary>
		public ExtCore.ExtCore_DescObj descobjSetOnCheck;
		/// <summary>
		/// Appears only in the duplicate-row error message of OnItemCheck_After.
		/// </summary>
		public string FormatName = "<not set>";
		/// <summary>
		/// Built from ctlProgress and ctlLabel in PrepareControls and lent to sqltableCurrent only
		/// while ActionProcess_Detail fetches data.
		/// </summary>
		public ExtCore.ExtCore_ControlSet_Progress_Base ProgressControlSet;
		/// <summary>
		/// Column panel currently shown in PanelColumns; LoadJoinTree and OnSelect_Join replace it.
		/// </summary>
		public ExtDesk_GroupPanel_GeneralExport_Columns GroupPanelColumns;
		public ExtDesk_GroupPanel_Groups GroupPanelGroups;
		/// <summary>
		/// Status line. ActionProcess_Detail updates it before each phase and calls DoEvents so the
		/// text repaints during long work.
		/// </summary>
		private ExtDesk_Label ctlLabel;
		public ExtDesk_ListBox ctlGroupTables;
		/// <summary>
		/// Sorted list of candidate tables. Each item's Tag is an ExtCore_SqlTable, and selecting
		/// one rebuilds the join tree and column panels.
		/// </summary>
		public ExtDesk_ListBox ctlTables;
		/// <summary>
		/// Shows one column panel at a time; the others stay detached but are kept in
		/// GroupPanelColumnsList.
		/// </summary>
		public ExtDesk_Panel PanelColumns;
		public ExtDesk_Panel PanelGroups;
		private ExtDesk_ProgressBar ctlProgress;
		public ExtCore.ExtCore_SqlTable sqltableAttribute;
		/// <summary>
		/// Table the columns are shown for. It supplies the attribute tables, creates the history
		/// descriptors, provides the identity used in history derivations, and is the OwnerTable
		/// that plain columns must match to stay updatable.
		/// </summary>
		public ExtCore.ExtCore_SqlTable sqltableBase;
		/// <summary>
		/// Table currently picked in ctlTables; its descriptors, joins and data are what the lists
		/// show and what processing loads. PrepareControls reads it, so it must be set before the
		/// controls are built.
		/// </summary>
		public ExtCore.ExtCore_SqlTable sqltableCurrent;
		/// <summary>
		/// Attribute tree; null when the attribute page is not built, which
		/// VerifyDataTableInSyncWithCheckedLists tests for.
		/// </summary>
		public ExtDesk_TreeGridUnit_Attribute_Format ctlAttributes;
		/// <summary>
		/// Tree of sqltableCurrent and its joins; each node carries its table and its column panel.
		/// </summary>
		public ExtDesk_TreeView ctlJoin;
		/// <summary>
		/// Passed through unchanged to the load and save dialogs.
		/// </summary>
		public int LocationId;
		/// <summary>
		/// One column panel per table in the join tree, in creation order. Used for item lookups,
		/// check counts, the sync check and disposal.
		/// </summary>
		public ExtCore.ExtCore_ArrayList GroupPanelColumnsList { get; set; }
		public ExtCore.ExtCore_ArrayList GroupPanelGroupsList { get; set; }
		/// <summary>
		/// Grid columns whose rows were removed from datatableFormat while the column still exists.
		/// Each entry is a tuple of the source (list item or attribute node), the column and, for
		/// attributes, the subtype. A re-check takes its column back, and ActionProcess_Detail
		/// removes whatever is still listed.
		/// </summary>
		public ExtCore.ExtCore_ArrayList RemoveList { get; set; }
		private ExtCore.ExtCore_ArrayList SortList { get; set; }

		/// <summary>
		/// Creates the lists up front so handlers and Dispose can iterate them before any table has
		/// been loaded.
		/// </summary>
		public ExtDesk_Compact_Format(ExtCore.ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51916;
			WindowPreferenceVersion = 1;
			GroupPanelColumnsList = new ExtCore.ExtCore_ArrayList(context);
			GroupPanelGroupsList = new ExtCore.ExtCore_ArrayList(context);
			RemoveList = new ExtCore.ExtCore_ArrayList(context);
			SortList = new ExtCore.ExtCore_ArrayList(context);
		}

		/// <summary>
		/// While processing runs, a cancel only asks sqltableCurrent to stop loading and keeps the
		/// panel open; otherwise it performs the standard cancel.
		/// </summary>
		public override async System.Threading.Tasks.Task<int> ActionCancel()
		{
			if (Button_Process.Extension.Processing)
			{
				sqltableCurrent.CancelLoad = true;
				return 0;
			}

			StandardCancel();
			return 0;
		}

		/// <summary>
		/// Refuses to run unless at least one column-panel item is checked; attribute and history
		/// checks are not counted by GetCheckCount. During the detail, the Process button stays
		/// disabled and Cancel's PerformLockProcessing stays off. Both are restored in the finally
		/// block even if the detail throws.
		/// </summary>
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			if (GetCheckCount() == 0)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "ActionProcess", 99);
			}

			Button_Cancel.GetExtension().PerformLockProcessing = false;
			Button_Process.Enabled = false;

			try
			{
				ActionProcess_Detail();
			}
			finally
			{
				Button_Cancel.GetExtension().PerformLockProcessing = true;
				Button_Process.Enabled = true;
			}

			return DialogResult.OK;
		}

		/// <summary>
		/// Creates the owner-grid column for one descriptor by its runtime type. Types without a
		/// matching column kind yield null.
		/// </summary>
		public DataGridViewColumn ActionProcess_AddGridColumn(DataRow datarow, ExtCore.ExtCore_DescObj descobj)
		{
			ExtCore.ExtCore_DescString descstring;
			ExtCore.ExtCore_DescInteger descinteger;
			ExtCore.ExtCore_DescLong desclong;
			ExtCore.ExtCore_DescBool descbool;
			ExtCore.ExtCore_DescDateTime descdate;
			ExtCore.ExtCore_DescDecimal descdecimal;
			DataGridViewColumn datagridviewcolumn = null;

			// Both conditions are needed: a LinkDelegate alone does not give a link column when
			// the owner table has links disabled. In the link case only string, integer and long
			// descriptors are accepted, with widths 100, 60 and 80.
			if (descobj.OwnerTable.LinksEnabled && descobj.LinkDelegate != null)
			{
				ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn;

				if (descobj is ExtCore.ExtCore_DescString)
				{
					descstring = ((ExtCore.ExtCore_DescString)descobj);
					datagridviewlinkcolumn = datagridunitOwner.CreateLinkColumn(descstring, (descstring).DisplayName, 100);
					datagridviewcolumn = datagridviewlinkcolumn;
					datagridviewlinkcolumn.OpenExisting = descobj.LinkDelegate;
					// The link opens records by the column named in OpenExisting_ColumnReference.
					// A descriptor backed by a reference uses that reference's grid column name;
					// otherwise it uses its own name.
					if (descobj.descintegerReference == null)
					{
						datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.Name;
					}
					else
					{
						datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
					}
				}
				else
				{
					if (descobj is ExtCore.ExtCore_DescInteger)
					{
						descinteger = ((ExtCore.ExtCore_DescInteger)descobj);
						datagridviewlinkcolumn = datagridunitOwner.CreateLinkColumn(descinteger, (descinteger).DisplayName, 60);
						datagridviewcolumn = datagridviewlinkcolumn;
						datagridviewlinkcolumn.OpenExisting = descobj.LinkDelegate;
						if (descobj.descintegerReference == null)
						{
							datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.Name;
						}
						else
						{
							datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
						}
					}
					else
					{
						if (descobj is ExtCore.ExtCore_DescLong)
						{
							desclong = ((ExtCore.ExtCore_DescLong)descobj);
							datagridviewlinkcolumn = datagridunitOwner.CreateLinkColumn(desclong, (desclong).DisplayName, 80);
							datagridviewcolumn = datagridviewlinkcolumn;
							datagridviewlinkcolumn.OpenExisting = descobj.LinkDelegate;
							if (descobj.descintegerReference == null)
							{
								datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.Name;
							}
							else
							{
								datagridviewlinkcolumn.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
							}
						}
						else
						{
							// Link columns exist only for string, integer and long descriptors;
							// any other type in a linked table throws.
							throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "ActionProcess_AddGridColumn", 168);
						}
					}
				}
			}
			else
			{
				if (descobj is ExtCore.ExtCore_DescString)
				{
					descstring = ((ExtCore.ExtCore_DescString)descobj);
					datagridviewcolumn = datagridunitOwner.CreateTextBoxColumn(descstring, (descstring).DisplayName, 100);
				}
				else
				{
					if (descobj is ExtCore.ExtCore_DescInteger)
					{
						descinteger = ((ExtCore.ExtCore_DescInteger)descobj);
						// Integer descriptors with an image set are shown as images and, unlike
						// plain integers, do not switch on the summary total.
						if (descinteger.Images != null)
						{
							datagridviewcolumn = datagridunitOwner.CreateImageColumn(descinteger, (descinteger).DisplayName, 60, (Image [])descinteger.Images);
						}
						else
						{
							datagridviewcolumn = datagridunitOwner.CreateTextBoxColumn(descinteger, (descinteger).DisplayName, 60);
							// Integer, long, boolean and decimal columns turn on the total row of
							// the summary grid; text, image and date columns do not.
							datagridunitOwner.ActivateSummary_Total();
						}
					}
					else
					{
						if (descobj is ExtCore.ExtCore_DescLong)
						{
							desclong = ((ExtCore.ExtCore_DescLong)descobj);
							datagridviewcolumn = datagridunitOwner.CreateTextBoxColumn(desclong, (desclong).DisplayName, 80);
							datagridunitOwner.ActivateSummary_Total();
						}
						else
						{
							if (descobj is ExtCore.ExtCore_DescBool)
							{
								descbool = ((ExtCore.ExtCore_DescBool)descobj);
								datagridviewcolumn = datagridunitOwner.CreateCheckBoxColumn(descbool, (descbool).DisplayName, 40);
								datagridunitOwner.ActivateSummary_Total();
							}
							else
							{
								if (descobj is ExtCore.ExtCore_DescDecimal)
								{
									descdecimal = ((ExtCore.ExtCore_DescDecimal)descobj);
									ExtDesk_DataGridViewDecimalColumn datagridviewdecimalcolumn;

									datagridviewdecimalcolumn = datagridunitOwner.CreateDecimalColumn(descdecimal, (descdecimal).DisplayName, 80);
									datagridviewcolumn = datagridviewdecimalcolumn;
									// Copies the descriptor's DecimalPositions into the column's
									// display format.
									datagridviewdecimalcolumn.SetDecimalFormat(descdecimal.DecimalPositions);
									datagridunitOwner.ActivateSummary_Total();
								}
								else
								{
									if (descobj is ExtCore.ExtCore_DescDateTime)
									{
										descdate = ((ExtCore.ExtCore_DescDateTime)descobj);
										datagridviewcolumn = datagridunitOwner.CreateTextBoxColumn_Date(descdate, (descdate).DisplayName);
									}
									else
									{
										datagridviewcolumn = null;
									}
								}
							}
						}
					}
				}
			}

			return datagridviewcolumn;
		}

		/// <summary>
		/// Applies datatableFormat to the owner grid in fixed phases: unfreeze, select and fetch
		/// data, create missing columns, drop parked columns, apply settings and display order,
		/// re-freeze, then resize rows and rebuild the summary grid. Freezing comes last because
		/// DataGridView freezes every column to the left of a frozen one in display order, so it
		/// can only be reapplied once every DisplayIndex is final.
		/// </summary>
		private void ActionProcess_Detail()
		{
			DataRow datarow = null;

			DataGridViewColumn datagridviewcolumn;

			ExtDesk_DataGridView datagridview = datagridunitOwner.datagridview;
			datagridview.RowSizeControl = datagridview.RowSizeControl + 1;
			// The trailing dummy divider is taken off while columns change and is put back by
			// SetLastColumnDummyDividerIfAppropriate at the end.
			datagridunitOwner.ClearLastColumnDummyDivider();

			ctlLabel.Text = "Unfreezing all frozen columns...";
			ExtCore.ExtCore_Application.DoEvents(context);

			{
				// Every display column and its associated column are unfrozen first, so the later
				// DisplayIndex assignments are not constrained by an existing frozen block.
				foreach (DataGridViewColumn datagridviewcolumn2 in datagridunitOwner.GetDisplayColumns(true))
				{
					datagridviewcolumn = datagridviewcolumn2;
					if (datagridviewcolumn.Frozen)
					{
						datagridviewcolumn.Frozen = false;
					}

					DataGridViewColumn datagridviewcolumnAssociated;

					datagridviewcolumnAssociated = datagridviewcolumn.GetExtension().datagridviewcolumnAssociated;
					if (datagridviewcolumnAssociated != null)
					{
						datagridviewcolumnAssociated.Frozen = false;
					}
				}
			}

			ctlLabel.Text = "Checking if all columns specified have been retrieved from server...";
			ExtCore.ExtCore_Application.DoEvents(context);
			{
				// With no rows loaded yet, descriptors can simply be selected and the data table
				// recreated. The other branch has to fetch missing columns into rows that already
				// exist.
				if (sqltableCurrent.dtable.Rows.Count == 0)
				{
					sqltableCurrent.VerifyColumnsInSyncWithDescriptors();

					sqltableCurrent.Reset();

					// Button rows carry no descriptor to select and are skipped in both selection
					// passes.
					for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
					{
						datarow = datatableFormat.Rows[introw];

						ExtCore.ExtCore_FormatColumnType introwtype;

						introwtype = ((ExtCore.ExtCore_FormatColumnType) datarow["CL043652"]);
						if (introwtype != ExtCore.ExtCore_FormatColumnType.Button)
						{
							var descobj = (ExtCore.ExtCore_DescObj)datarow["CL021146"];
							// Filter settings from the row are copied into the descriptor before
							// it is selected, so the selection and derivation see the current
							// filter.
							ActionProcess_UpdateFilterSpec(descobj, datarow);

							if (!descobj.Selected)
							{
								sqltableCurrent.SelectColumn(descobj);
							}

							// A grid column is made only when the row has none yet. A descriptor
							// that is still not selected at this point throws rather than getting
							// a column with no data.
							if (!(datarow["CL043964"] is System.Windows.Forms.DataGridViewColumn))
							{
								if (!descobj.Selected)
								{
									throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
										"ActionProcess_Detail", 290);
								}

								datagridviewcolumn = ActionProcess_AddGridColumn(datarow, descobj);
								datarow["CL043964"] = datagridviewcolumn;
							}
						}
					}

					if (EnsureSelected != null)
					{
						EnsureSelected();
					}

					// The data table is rebuilt only after all selections and the EnsureSelected
					// callback. The owner grid is rebound to it before the descriptor sync is
					// checked again.
					sqltableCurrent.CreateDataTable();
					datagridunitOwner.SetDataSource(sqltableCurrent, false);

					sqltableCurrent.VerifyColumnsInSyncWithDescriptors();
				}
				else
				{
					// The progress controls are lent to the table for the fetch and taken back in
					// the finally block, including on cancel or error.
					sqltableCurrent.ProgressControlSet = ProgressControlSet;

					try
					{
						// Tables held only in memory skip the fetch; their existing rows are used
						// as they are.
						if (!sqltableCurrent.HeldInMemoryOnly)
						{
							// Each non-button row's filter settings are refreshed and its
							// descriptor passed to EnsureSelected between EnsureDataPresentOpen
							// and EnsureDataPresentClose.
							sqltableCurrent.EnsureDataPresentOpen();

							for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
							{
								datarow = datatableFormat.Rows[introw];

								ExtCore.ExtCore_FormatColumnType introwtype;

								introwtype = ((ExtCore.ExtCore_FormatColumnType) datarow["CL043652"]);
								if (introwtype != ExtCore.ExtCore_FormatColumnType.Button)
								{
									var descobj = (ExtCore.ExtCore_DescObj) datarow["CL021146"];
									ActionProcess_UpdateFilterSpec(descobj, datarow);

									sqltableCurrent.EnsureSelected(descobj);
								}
							}

							sqltableCurrent.EnsureDataPresentClose();

							// A cancelled fetch ends processing before any column is created or
							// removed. It resets the progress bar and status text, and the finally
							// block still takes back the progress controls.
							if (sqltableCurrent.EnsureDataPresentCancelled)
							{
								ctlProgress.Value = 0;
								ctlLabel.Text = "";
								return;
							}
						}

						// Column creation is a separate pass after the fetch, so every descriptor
						// has been through EnsureSelected before its column is built.
						for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
						{
							datarow = datatableFormat.Rows[introw];

							ExtCore.ExtCore_FormatColumnType introwtype;

							introwtype = ((ExtCore.ExtCore_FormatColumnType) datarow["CL043652"]);
							if (introwtype != ExtCore.ExtCore_FormatColumnType.Button)
							{
								var descobj = (ExtCore.ExtCore_DescObj) datarow["CL021146"];
								if (!(datarow["CL043964"] is System.Windows.Forms.DataGridViewColumn))
								{
									if (!descobj.Selected)
									{
										throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
											"ActionProcess_Detail", 357);
									}

									datagridviewcolumn = ActionProcess_AddGridColumn(datarow, descobj);
									datarow["CL043964"] = datagridviewcolumn;
								}
							}
						}
					}
					finally
					{
						sqltableCurrent.ProgressControlSet = null;
					}
				}

				// Parked columns are removed only now, not at uncheck time, so an uncheck followed
				// by a re-check before processing leaves the column in place.
				ctlLabel.Text = "Removing deleted columns...";
				ExtCore.ExtCore_Application.DoEvents(context);
				DataGridViewColumn [] datagridviewcolumnarray;

				datagridviewcolumnarray = datagridunitOwner.GetDisplayColumns(true);

				// Walks the display columns from last to first and removes each one found in
				// RemoveList together with its entry. The inner break stops after the first match
				// for that column.
				for (int introw = datagridviewcolumnarray.Length - 1; introw >= 0; introw--)
				{
					datagridviewcolumn = datagridviewcolumnarray[introw];
					for (int intrlIndex = 0; intrlIndex < RemoveList.Count; intrlIndex++)
					{
						if ((DataGridViewColumn)((ExtCore.ExtCore_Tuple)RemoveList[intrlIndex]).Object2 == datagridviewcolumn)
						{
							RemoveList.RemoveAt(intrlIndex);

							datagridunitOwner.RemoveColumn(datagridviewcolumn);

							// If the removed column was the include-checkbox column, the grid
							// unit's references to it and to its header checkbox are cleared.
							if (datagridviewcolumn == datagridunitOwner.DataGridViewCheckBoxColumnInclude)
							{
								datagridunitOwner.DataGridViewCheckBoxColumnInclude = null;
								datagridunitOwner.datagridviewcolumnheadercellcheckbox = null;
							}

							break;
						}
					}
				}

				// The summary grid's rows, total row and columns are cleared; PrepareSummaryGrid
				// rebuilds it at the end if the grid exists.
				if (datagridunitOwner.datagridviewSummary != null)
				{
					datagridunitOwner.datagridviewSummary.Rows.Clear();
					datagridunitOwner.datagridviewrowTotal = null;
					datagridunitOwner.datagridviewSummary.Columns.Clear();
				}

				ctlLabel.Text = "Assigning column attributes...";
				ExtCore.ExtCore_Application.DoEvents(context);
				// Per-column settings pass. Rows are visited in datatableFormat order, and that
				// order becomes the display order.
				for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
				{
					datarow = datatableFormat.Rows[introw];

					// Every row must own a column by now; a null column throws.
					datagridviewcolumn = (DataGridViewColumn)datarow["CL043964"];
					if (datagridviewcolumn == null)
					{
						throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "ActionProcess_Detail", 417);
					}

					// Button columns keep their own width, heading, visibility, wrap, edit state
					// and position.
					if (!(datagridviewcolumn is ExtDesk_DataGridViewButtonColumn))
					{
						int intwidth;

						intwidth = ExtCore.ExtCore_DataRow.GetData_Integer(context, datarow, "CL043615");
						// Width and heading are written only when they differ, so unchanged
						// columns are not touched.
						if (datagridviewcolumn.Width != intwidth)
						{
							datagridviewcolumn.Width = intwidth;
						}

						string strheaderText;

						strheaderText = ExtCore.ExtCore_DataRow.GetData_String(context, datarow, "CL043617");
						if (datagridviewcolumn.HeaderText != strheaderText)
						{
							datagridviewcolumn.HeaderText = strheaderText;
						}

						datagridviewcolumn.Visible =(bool) datarow["CL010917"];

						// The WordWrap flag is stored on the extension regardless of width, but
						// cell wrapping is on only when the width reaches MinColWidthForWordWrap.
						// With a minimum of 100, a wrapped column 80 wide keeps WordWrap true but
						// wraps no text. Every real wrap-mode change raises RowSizingNeeded.
						if ((bool)datarow["CL052884"])
						{
							datagridviewcolumn.GetExtension().WordWrap = true;
							if (intwidth >= datagridunitOwner.datagridview.MinColWidthForWordWrap)
							{
								if (datagridviewcolumn.DefaultCellStyle.WrapMode != DataGridViewTriState.True)
								{
									datagridviewcolumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
									RowSizingNeeded = true;
								}
							}
							else
							{
								if (datagridviewcolumn.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
								{
									datagridviewcolumn.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
									RowSizingNeeded = true;
								}
							}
						}
						else
						{
							datagridviewcolumn.GetExtension().WordWrap = false;
							if (datagridviewcolumn.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
							{
								datagridviewcolumn.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
								RowSizingNeeded = true;
							}
						}

						bool fltAllowUpdate;

						// Updatability starts from the Updatable cell and is then narrowed. A
						// non-editable descriptor whose column is prescribed read-only stays
						// read-only, and link columns are never editable. Plain columns must
						// belong to sqltableBase and, when not editable, must not be derived.
						// Grouped columns stay editable only when boolean.
						fltAllowUpdate = ((bool) datarow["CL043614"]);
						// A DBNull descriptor cell throws with the column name, row count and
						// index so the bad row can be found.
						if (datarow["CL021146"] is DBNull)
						{
							string strMessage;

							strMessage = "datarow [ExtCore/Format.descobj] has a Net/DBNULL object in its cell.  ";
							strMessage += "  Column description = " + datarow["CL010913"] + ", datatableformat.rows.count = " + datatableFormat.Rows.Count.ToString();
							strMessage += ", introw = " + introw.ToString();
							throw new ExtCore.ExtCore_Exception(strMessage, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "ActionProcess_Detail", 466);
						}

						var descobj = (ExtCore.ExtCore_DescObj)datarow["CL021146"];
						if ((fltAllowUpdate) && (!descobj.AllowEdit) && (datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt))
						{
							fltAllowUpdate = false;
						}

						if ((fltAllowUpdate) && (datagridviewcolumn is ExtDesk_DataGridViewLinkColumn))
						{
							fltAllowUpdate = false;
						}

						// GroupTableId is zero for ordinary columns and nonzero for the attribute
						// and history descriptors created by this class.
						if (descobj.GroupTableId == 0)
						{
							if (fltAllowUpdate && (descobj.OwnerTable != sqltableBase))
							{
								fltAllowUpdate = false;
							}

							if (fltAllowUpdate && (!descobj.AllowEdit) && (descobj.Derivation != null))
							{
								fltAllowUpdate = false;
							}
						}
						else
						{
							if ((fltAllowUpdate) && (!(descobj is ExtCore.ExtCore_DescBool)))
							{
								fltAllowUpdate = false;
							}
						}


						// An updatable column only loses its prescribed read-only flag. It becomes
						// editable at once only when the grid's Edit toolbar button exists and is
						// checked.
						if (fltAllowUpdate)
						{
							if (datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt)
							{
								datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt = false;
							}

							if (datagridunitOwner.toolstripbuttonEdit != null)
							{
								if ((datagridunitOwner.toolstripbuttonEdit.Checked) && (datagridviewcolumn.ReadOnly))
								{
									datagridviewcolumn.ReadOnly = false;
								}
							}
						}
						else
						{
							// A non-updatable column is made read-only and marked prescribed
							// read-only; the first narrowing rule reads that mark on the next run.
							if (!datagridviewcolumn.ReadOnly)
							{
								datagridviewcolumn.ReadOnly = true;
							}

							datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt = true;
						}

						// Example: the third row of datatableFormat gets DisplayIndex 2.
						datagridviewcolumn.DisplayIndex = introw;
					}
				}

				ctlLabel.Text = "Assigning frozen attribute...";
				ExtCore.ExtCore_Application.DoEvents(context);
				// Runs only after all display indexes are set. Each row's Frozen cell is copied to
				// its column and to the associated column, if any. OnClick_Frozen and OnDragDrop
				// keep frozen rows at the top, so this forms a left-hand frozen block.
				for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
				{
					datarow = datatableFormat.Rows[introw];

					datagridviewcolumn = (DataGridViewColumn)datarow["CL043964"];
					if (datagridviewcolumn == null)
					{
						throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "ActionProcess_Detail", 542);
					}

					datagridviewcolumn.Frozen = ((bool) datarow["CL043643"]);

                    DataGridViewColumn datagridviewcolumnAssociated;

					datagridviewcolumnAssociated = datagridviewcolumn.GetExtension().datagridviewcolumnAssociated;
					if (datagridviewcolumnAssociated != null)
					{
						datagridviewcolumnAssociated.Frozen = ((bool) datarow["CL043643"]);
					}
				}

				ctlLabel.Text = "Size row heights...";
				ExtCore.ExtCore_Application.DoEvents(context);

				// Rows are resized and the dummy divider restored once all column changes are
				// done.
				datagridunitOwner.SetAutoSizeRowsAsAppropriate();

				datagridunitOwner.SetLastColumnDummyDividerIfAppropriate();

				if (datagridunitOwner.datagridviewSummary != null)
				{
					datagridunitOwner.PrepareSummaryGrid();
				}
			}
		}

		/// <summary>
		/// Copies a row's filter cells into the descriptor's Where settings: Date Select ID, Date
		/// Fixed, Date From, Date To, Committee ID, Email Campaign ID, Election or Cycle ID, Event
		/// ID and SQL Where. DBNull gives 0, false or a null Where. For the two dates it only sets
		/// the matching NullValue flag and leaves the previous date in place.
		/// </summary>
		public void ActionProcess_UpdateFilterSpec(ExtCore.ExtCore_DescObj descobj, DataRow datarow)
		{
			object ob;

			ob = datarow["CL049934"];
			if (ob == DBNull.Value)
			{
				descobj.WhereDateSelection = 0;
			}
			else
			{
				descobj.WhereDateSelection = (int)ob;
			}

			ob = datarow["CL054007"];
			if (ob == DBNull.Value)
			{
				descobj.WhereDateFixed = false;
			}
			else
			{
				descobj.WhereDateFixed = (bool)ob;
			}

			ob = datarow["CL049030"];
			if (ob == DBNull.Value)
			{
				descobj.WhereDateFromNullValue = true;
			}
			else
			{
				descobj.WhereDateFrom = (DateTime)ob;
				descobj.WhereDateFromNullValue = false;
			}

			ob = datarow["CL049031"];
			if (ob == DBNull.Value)
			{
				descobj.WhereDateToNullValue = true;
			}
			else
			{
				descobj.WhereDateTo = (DateTime)ob;
				descobj.WhereDateToNullValue = false;
			}

			ob = datarow["CL049032"];
			if (ob == DBNull.Value)
			{
				descobj.WhereCommitteeID = 0;
			}
			else
			{
				descobj.WhereCommitteeID = (int)ob;
			}

			ob = datarow["CL051105"];
			if (ob == DBNull.Value)
			{
				descobj.WhereEmailCampaignID = 0;
			}
			else
			{
				descobj.WhereEmailCampaignID = (int)ob;
			}

			ob = datarow["CL049033"];
			if (ob == DBNull.Value)
			{
				descobj.WhereElectionID = 0;
			}
			else
			{
				descobj.WhereElectionID = (int)ob;
			}

			ob = datarow["CL049034"];
			if (ob == DBNull.Value)
			{
				descobj.WhereEventID = 0;
			}
			else
			{
				descobj.WhereEventID = (int)ob;
			}

			ob = datarow["CL049035"];
			if (ob == DBNull.Value)
			{
				descobj.Where = null;
			}
			else
			{
				descobj.Where = (string)ob;
			}

			// The derivation is then recomputed from the descriptor's handlers. When both are set,
			// the additional handler runs last and its result wins.
			if (descobj.Handler_GetDerivation != null)
			{
				descobj.Derivation = descobj.Handler_GetDerivation();
			}

			if (descobj.Handler_GetDerivationAdditional != null)
			{
				descobj.Derivation = descobj.Handler_GetDerivationAdditional(descobj);
			}
		}

		/// <summary>
		/// Called before a further check is allowed. It refuses only once datatableFormat already
		/// holds more than 200 rows: at 200 rows a check is still accepted, at 201 it is not.
		/// Attribute, history and button rows count toward the total.
		/// </summary>
		public bool AllowFurtherChecks()
		{
			if (datatableFormat.Rows.Count > 200)
			{
				ExtDesk_Util.DisplayError("A maximum of 200 columns can be selected for display.  " +
				                          "If you're creating this list for export purposes, and need more than 200 columns, " +
				                          "you may want to consider using the Export Utility.  " +
				                          "See System Manager / Tools / Export Utility in the Application Menu.");

				return false;
			}
			return true;
		}

		/// <summary>
		/// Tests a pending check-all of intCount items against the same limit. 190 rows plus 10
		/// items is allowed (200); 190 plus 11 is refused.
		/// </summary>
		public bool AllowFurtherChecks_CheckAll(int intCount)
		{
			if (datatableFormat.Rows.Count + intCount > 200)
			{
				ExtDesk_Util.DisplayError("A maximum of 200 columns can be selected for display.  " +
				                          "The Check-All function would cause the column count to exceed this limit, and so cannot be used. " +
				                          "You can however select individual columns up to the limit.  " +
				                          "\n\n" +
				                          "If you're creating this list for export purposes, and need more than 200 columns, " +
				                          "you may want to consider using the Export Utility.  " +
				                          "See System Manager / Tools / Export Utility in the Application Menu.");

				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the item from the first column panel whose CheckId yields one, or null if none
		/// does.
		/// </summary>
		public ExtDesk_ListBoxItem CheckId(int intId)
		{
			ExtDesk_ListBoxItem checkedlistboxitem = null;

			foreach (object ob in GroupPanelColumnsList)
			{
				checkedlistboxitem = (((ExtDesk_GroupPanel_GeneralExport_Columns)ob).ctlColumns.CheckId(intId));
				if (checkedlistboxitem != null)
				{
					break;
				}
			}

			return checkedlistboxitem;
		}

		/// <summary>
		/// Checks the item in the panel whose table's JoinPath equals strPath; a null path searches
		/// all panels instead. The matched panel must return the item, and its check count must
		/// rise by exactly one, otherwise it throws. When no panel matches the path, it throws with
		/// a list of every panel's table and join path.
		/// </summary>
		public ExtDesk_ListBoxItem CheckId(string strPath, int intId)
		{
			ExtDesk_ListBoxItem checkedlistboxitem = null;
			if (strPath == null)
			{
				return CheckId(intId);
			}

			foreach (ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns in GroupPanelColumnsList)
			{
				if (grouppanelColumns.sqltable.JoinPath == strPath)
				{
					ExtDesk_CheckedListPanel checkedlistpanel;

					int intC;

					checkedlistpanel = grouppanelColumns.ctlColumns;
					intC = checkedlistpanel.CheckCount;
					checkedlistboxitem = checkedlistpanel.CheckId(intId);
					if (checkedlistboxitem == null)
					{
						throw new ExtCore.ExtCore_Exception("strPath = \"" + strPath + "\", intId = " + intId.ToString(), "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
							"CheckId", 698);
					}

					if (checkedlistpanel.CheckCount != intC + 1)
					{
						throw new ExtCore.ExtCore_Exception("strPath = \"" + strPath + "\", intId = " + intId.ToString(), "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
							"CheckId", 700);
					}

					break;
				}
			}

			if (checkedlistboxitem == null)
			{
				string strMsg;

				strMsg = "searching for strPath = \"" + strPath + "\", intId = " + intId.ToString() + "\n";

				strMsg += " - grouppanels: \n";
				foreach (ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns in GroupPanelColumnsList)
				{
					strMsg += "   - sqltable = \"" + grouppanelColumns.sqltable.DebugName + "\", joinpath = \"" + grouppanelColumns.sqltable.JoinPath +
					          "\"\n";
				}

				throw new ExtCore.ExtCore_Exception(strMsg, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "CheckId", 724);
			}

			return checkedlistboxitem;
		}

		/// <summary>
		/// Builds the Attributes tab with a condensed tree grid that holds a back reference to this
		/// panel. It is given sqltableBase's attribute, assignment and, when present, profile
		/// tables before Prepare and PrepareAfter run, in that order.
		/// </summary>
		public void CreatePage_Attributes(ExtDesk_TabControl tabcontrol)
		{
			ExtDesk_TabPage tabpageAttributes = tabcontrol.CreateTabPage("Attributes");

			ExtDesk_Layout layout;

			layout = tabpageAttributes.OpenLayout();

			layout.OpenColumn();

			layout.y = layout.y + 5;
			ExtDesk_GroupPanel grouppanelAttributes = layout.OpenGroupPanel("Attributes", ExtDesk_Icon.properties24, 680, 320);

			layout.y = layout.y + 5;
			ctlAttributes = new ExtDesk_TreeGridUnit_Attribute_Format(context);
			ctlAttributes.Size = new Size(610, 300);
			ctlAttributes.ColumnWidth_Tree = 380;
			ctlAttributes.DisableCheckAllChildrenOperation = true;
			layout.PlaceControl(ctlAttributes);
			ctlAttributes.AnchorAllSides();

			layout.NewLine();

			layout.CloseGroupPanel();

			grouppanelAttributes.HeaderOnly = true;
			grouppanelAttributes.AnchorAllSides();

			layout.CloseColumn();

			tabpageAttributes.CloseLayout();

			ctlAttributes.compactformat = this;
			ctlAttributes.UseCondensedFormat = true;
			ctlAttributes.sqltableAttribute = sqltableBase.sqltableAttribute;
			ctlAttributes.sqltableAttributeAssignment = sqltableBase.sqltableAttributeAssignment;
			if (sqltableBase.sqltableAttributeProfile != null)
			{
				ctlAttributes.SpecifyAttributeProfileTable(sqltableBase.sqltableAttributeProfile);
			}
			ctlAttributes.Prepare();
			ctlAttributes.PrepareAfter();
		}

		/// <summary>
		/// Builds the Columns tab: the table list, the joined-tables tree, and PanelColumns with a
		/// first column panel. LoadJoinTree replaces that panel when a table is selected.
		/// </summary>
		public void CreatePage_Columns(ExtDesk_TabControl tabcontrol)
		{
			ExtDesk_TabPage tabpageColumns = tabcontrol.CreateTabPage("Columns");

			ExtDesk_Layout layoutColumns;

			layoutColumns = tabpageColumns.OpenLayout();

			ExtDesk_GroupPanel grouppanelTables;
			ExtDesk_GroupPanel grouppanelJoin;

			layoutColumns.OpenColumn();

			layoutColumns.y += 5;
			grouppanelTables = layoutColumns.OpenGroupPanel("Table", ExtDesk_Icon.table24, 300, 150);

			layoutColumns.y += 5;
			// Selecting a table raises OnSelectedIndexChanged_Table, which rebuilds the join tree
			// and the column panels.
			ctlTables = layoutColumns.CreateListBox(230, 130);
			ctlTables.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Table);
			ctlTables.AnchorAllSides();
			ctlTables.Sorted = true;

			layoutColumns.NewLine();

			layoutColumns.CloseGroupPanel();
			grouppanelTables.HeaderOnly = true;
			grouppanelTables.AnchorAllButRight();

			layoutColumns.y += 5;
			grouppanelJoin = layoutColumns.OpenGroupPanel("Joined Tables", ExtDesk_Icon.connect24, 300, 156);

			layoutColumns.y += 5;
			ctlJoin = layoutColumns.CreateTreeView(230, 126);
			ctlJoin.LinkOnSingleClick = true;

			layoutColumns.CloseGroupPanel();

			grouppanelJoin.HeaderOnly = true;
			grouppanelJoin.AnchorBottomLeft();

			layoutColumns.CloseColumn();

			layoutColumns.OpenColumn();

			layoutColumns.y += 5;
			PanelColumns = layoutColumns.CreatePanel(400, 320);
			PanelColumns.AnchorAllSides();

			GroupPanelColumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
			PanelColumns.Controls.Add(GroupPanelColumns);
			GroupPanelColumns.Prepare();
			layoutColumns.NewLine();

			layoutColumns.CloseColumn();

			tabpageColumns.CloseLayout();
		}

		/// <summary>
		/// Creates datatableFormat and the Format grid over it. This must run before any check
		/// handler adds a row, since every handler writes into datatableFormat. Filter and
		/// derivation values are changed only through the Filter and Derivation links.
		/// </summary>
		public void CreatePage_Format(ExtDesk_TabControl tabcontrol)
		{
			datatableFormat = new ExtCore.ExtCore_DataTable(context);

			// Schema shared by all handlers. Written values must fit these types; CL043964 and
			// CL021146 are object cells holding a grid column and a descriptor.
			datatableFormat.CreateColumn("CL043652", typeof (int)); // 0
			datatableFormat.CreateColumn("CL043655", typeof(string));
			datatableFormat.CreateColumn("CL010913", typeof (string));
			datatableFormat.CreateColumn("CL043617", typeof (string));
			datatableFormat.CreateColumn("CL043646", typeof (string));
			datatableFormat.CreateColumn("CL043647", typeof (string));
			datatableFormat.CreateColumn("CL010914", typeof (int));
			datatableFormat.CreateColumn("CL043638", typeof (string));
			datatableFormat.CreateColumn("CL043643", typeof (bool));
			datatableFormat.CreateColumn("CL043614", typeof (bool));
			datatableFormat.CreateColumn("CL010917", typeof (bool));
			datatableFormat.CreateColumn("CL052884", typeof (bool));
			datatableFormat.CreateColumn("CL043964", typeof (object));
			datatableFormat.CreateColumn("CL021146", typeof (object));
			datatableFormat.CreateColumn("CL043650", typeof (object));  // 14
			datatableFormat.CreateColumn("CL043659", typeof (int));
			datatableFormat.CreateColumn("CL043651", typeof (int));
			datatableFormat.CreateColumn("CL048627", typeof(int));  // 17
			datatableFormat.CreateColumn("CL043615", typeof (int));
			datatableFormat.CreateColumn("CL049053", typeof (string));
			datatableFormat.CreateColumn("CL049934", typeof (int));
			datatableFormat.CreateColumn("CL054007", typeof (bool));
			datatableFormat.CreateColumn("CL049030", typeof (DateTime)); //DateFrom
			datatableFormat.CreateColumn("CL049031", typeof (DateTime)); //DateTo
			datatableFormat.CreateColumn("CL049032", typeof (int));
			datatableFormat.CreateColumn("CL051105", typeof (int));
			datatableFormat.CreateColumn("CL049033", typeof (int));
			datatableFormat.CreateColumn("CL049034", typeof (int));
			datatableFormat.CreateColumn("CL049035", typeof (string));
			datatableFormat.CreateColumn("CL052762", typeof (string));
			datatableFormat.CreateColumn("CL052759", typeof (string));

			ExtDesk_TabPage tabpageFormat = tabcontrol.CreateTabPage("Format");

			ExtDesk_Layout layoutFormat;

			layoutFormat = tabpageFormat.OpenLayout();

			ExtDesk_GroupPanel grouppanelFormat;

			grouppanelFormat = layoutFormat.OpenGroupPanel("Format", ExtDesk_Icon.properties24, tabpageFormat.Width - 10, tabpageFormat.Height - 10);

			datagridunitFormat = new ExtDesk_DataGridUnit(context);
			datagridunitFormat.PrepareBase();
			datagridunitFormat.Width = grouppanelFormat.panel.Width - 10;
			datagridunitFormat.Height = grouppanelFormat.panel.Height - 10;
			datagridunitFormat.Top = 5;
			datagridunitFormat.Left = 5;
			datagridunitFormat.SetDataSource(datatableFormat);
			datagridunitFormat.AnchorAllSides();
			datagridunitFormat.CaptionText = "Format";
			datagridunitFormat.ReadOnly = false;
			datagridunitFormat.PrepareHandlers();

			// The Internal Column is given width 1, so it stays bound while taking almost no
			// space.
			datagridunitFormat.CreateTextBoxColumn(43655, "CL043655", "Internal Column", 1);
			datagridunitFormat.CreateTextBoxColumn(10913, "CL010913", "Column", 200);

			ExtDesk_DataGridViewCheckBoxColumn datagridviewcheckboxcolumn;

			datagridunitFormat.CreateTextBoxColumn(43617, "CL043617", "Heading", 100).ReadOnly = false;

			// Because DataGridView freezes every column left of a frozen one, freezing the Filter
			// link also keeps Internal Column, Column and Heading in view when scrolling.
			ctlFilterLinkColumn = datagridunitFormat.CreateLinkColumn(49053, "CL049053", "Filter", 50);
			ctlFilterLinkColumn.Frozen = true;
			datagridunitFormat.RegisterOpenExisting(OnClick_FilterLink);

			datagridviewcheckboxcolumn = datagridunitFormat.CreateCheckBoxColumn(10917, "CL010917", "Visible", 50);
			datagridviewcheckboxcolumn.ReadOnly = false;

			datagridunitFormat.CreateTextBoxColumn(43615, "CL043615", "Width", 50).ReadOnly = false;

			datagridviewcheckboxcolumn = datagridunitFormat.CreateCheckBoxColumn(52884, "CL052884", "Word Wrap", 50);
			datagridviewcheckboxcolumn.ReadOnly = false;

			datagridviewcheckboxcolumn = datagridunitFormat.CreateCheckBoxColumn(43643, "CL043643", "Frozen", 50);
			// Frozen changes go through OnClick_Frozen, which keeps the frozen rows contiguous
			// from the top.
			datagridviewcheckboxcolumn.BoolChanged = OnClick_Frozen;
			datagridviewcheckboxcolumn.ReadOnly = false;

			datagridviewcheckboxcolumn = datagridunitFormat.CreateCheckBoxColumn(43614, "CL043614", "Updatable", 60);
			// Updatable stays read-only unless AllowUpdates was set before this page was built.
			if (AllowUpdates)
			{
				datagridviewcheckboxcolumn.ReadOnly = false;
			}

			datagridunitFormat.CreateTextBoxColumn(43646, "CL043646", "Type", 60);
			datagridunitFormat.CreateTextBoxColumn(43647, "CL043647", "Subtype", 80);
			datagridunitFormat.CreateTextBoxColumn(43638, "CL043638", "Format", 100);

			datagridunitFormat.CreateTextBoxColumn_Format0(49934, "CL049934", "Date Select ID", 50);
			datagridunitFormat.CreateCheckBoxColumn(54007, "CL054007", "Date Fixed", 50);
			datagridunitFormat.CreateTextBoxColumn_Date(49030, "CL049030", "Date From");
			datagridunitFormat.CreateTextBoxColumn_Date(49031, "CL049031", "Date To");
			datagridunitFormat.CreateTextBoxColumn_Format0(49032, "CL049032", "Committee ID", 50);
			datagridunitFormat.CreateTextBoxColumn_Format0(51105, "CL051105", "Email Campaign ID", 50);

			string strText2;

			// The heading of the CL049033 column depends on the application mode.
			if ((context.@global.ApplMode == 43957) || (context.@global.ApplMode == 44182))
			{
				strText2 = "Election ID";
			}
			else
			{
				strText2 = "Cycle ID";
			}

			datagridunitFormat.CreateTextBoxColumn_Format0(49033, "CL049033", strText2, 50);
			datagridunitFormat.CreateTextBoxColumn_Format0(49034, "CL049034", "Event ID", 50);
			datagridunitFormat.CreateTextBoxColumn(49035, "CL049035", "SQL Where", 200);

			datagridunitFormat.CreateLinkColumn(52762, "CL052762", "Derivation", 70);
			datagridunitFormat.RegisterOpenExisting(OnClick_Derivation);

			datagridunitFormat.CreateTextBoxColumn(52759, "CL052759", "Derivation SQL", 200);

			grouppanelFormat.panel.Controls.Add(datagridunitFormat);

			layoutFormat.CloseGroupPanel();

			grouppanelFormat.HeaderOnly = true;

			grouppanelFormat.AnchorAllSides();

			tabpageFormat.CloseLayout();

			// Sorting is turned off because row order is the display order, and dragging rows is
			// the way to reorder them.
			datagridunitFormat.SetSortMode(DataGridViewColumnSortMode.NotSortable);
			datagridunitFormat.datagridview.AllowDrop = true;
			datagridunitFormat.RegisterDragDrop(OnDragDrop);
			datagridunitFormat.RegisterDragOver(OnDragOver);
			datagridunitFormat.RegisterMouseDown(OnMouseDown);
			datagridunitFormat.RegisterMouseMove(OnMouseMove);
			datagridunitFormat.RegisterMouseUp(OnMouseUp);
		}

		/// <summary>
		/// The history list comes from the injected application factory; when SupportHistory is
		/// false, ctlVoterHistory stays null.
		/// </summary>
		public void CreatePage_VoterHistory(ExtDesk_TabControl tabcontrol)
		{
			if (SupportHistory)
			{
				ctlVoterHistory = globalDesk.Injection_Application.Injection_CreateCompacts.CreateCheckedListPanel_VoterHistory(tabcontrol);
			}
		}

		/// <summary>
		/// Column panels not currently shown are detached from PanelColumns, so they are not
		/// disposed with the control tree and are disposed here instead.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (IsDisposed)
			{
				return;
			}

			if (disposing)
			{
				foreach (object ob in GroupPanelColumnsList)
				{
					((ExtDesk_GroupPanel_GeneralExport_Columns)ob).Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Sums checked items over every column panel, across all joined tables; attribute and
		/// history checks are not included.
		/// </summary>
		public int GetCheckCount()
		{
			int intTotal = 0;
			for (int introw = 0; introw < GroupPanelColumnsList.Count; introw++)
			{
				var allist = ((ExtDesk_GroupPanel_GeneralExport_Columns)GroupPanelColumnsList[introw]);
				intTotal += allist.ctlColumns.CheckCount;
			}

			return intTotal;
		}

		/// <summary>
		/// Fills a checked list from three sources in order: declared descriptors, virtual
		/// descriptors and dynamic fields. License-only descriptors are skipped unless the table's
		/// database is the license database. Declared and virtual descriptors must pass
		/// LoadColumns_Filter, dynamic ones are not filtered, and virtual and dynamic items are
		/// left out of select-all.
		/// </summary>
		private void LoadColumns(ExtCore.ExtCore_SqlTable sqltable, ExtDesk_CheckedListPanel checkedlistpanel)
		{
			foreach (ExtCore.DescriptorInfo info in sqltable.DescriptorInfoList)
			{
				if ((!info.isLicenseDatabaseOnly) || (sqltable.sqldatabase.IsLicense))
				{
					// Descriptors are read from the table's properties through reflection.
					var descobj = (ExtCore.ExtCore_DescObj) info.PropertyInfo.GetValue(sqltable);
					if (LoadColumns_Filter(sqltable, descobj))
					{
						checkedlistpanel.AddFullInSequence(descobj.DisplayLabel, descobj.ColumnId, descobj, false);
					}
				}
			}

			foreach (ExtCore.DescriptorInfo info in sqltable.VirtualDescriptorInfoList)
			{
				if ((!info.isLicenseDatabaseOnly) || (sqltable.sqldatabase.IsLicense))
				{
					var descobj = (ExtCore.ExtCore_DescObj) info.PropertyInfo.GetValue(sqltable);
					if (LoadColumns_Filter(sqltable, descobj))
					{
						checkedlistpanel.AddFullInSequence(descobj.DisplayLabel, descobj.ColumnId, descobj, false).IncludeWhenSelectingAll =
							false;
					}
				}
			}

			// Only FieldList entries marked IsDynamic are added here.
			foreach (ExtCore.ExtCore_DescObj descobj in sqltable.FieldList)
			{
				if (descobj.IsDynamic)
				{
					checkedlistpanel.AddFullInSequence(descobj.DisplayLabel, descobj.ColumnId, descobj, false).IncludeWhenSelectingAll = false;
				}
			}

			checkedlistpanel.ShowAll();
		}

		/// <summary>
		/// Rejects hidden descriptors, skip-when-selecting-all descriptors, images, names starting
		/// with Misc or Reuse, legacy descriptors, those refused by the global descriptor filter,
		/// and encrypted strings. The prefix tests are case-sensitive, so a name starting with misc
		/// is kept.
		/// </summary>
		public bool LoadColumns_Filter(ExtCore.ExtCore_SqlTable sqltable, ExtCore.ExtCore_DescObj descobj)
		{
			if (descobj.Hidden)
			{
				return false;
			}

			if (descobj.SkipWhenSelectingAll)
			{
				return false;
			}

			if (descobj is ExtCore.ExtCore_DescImage)
			{
				return false;
			}

			if (descobj.DisplayName.StartsWith("Misc"))
			{
				return false;
			}

			if (descobj.DisplayName.StartsWith("Reuse"))
			{
				return false;
			}

			if (descobj.Legacy)
			{
				return false;
			}

			if (!context.@global.FilterDescriptor(sqltable, descobj))
			{
				return false;
			}

			if (descobj is ExtCore.ExtCore_DescString)
			{
				if (((ExtCore.ExtCore_DescString)(descobj)).Encrypt)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Rebuilds the column panels for sqltableCurrent after emptying ctlJoin and
		/// GroupPanelColumnsList. With no joins, one panel is built and shown and the join tree is
		/// disabled. Otherwise the recursive overload builds one panel per table, and the root node
		/// is selected and its panel shown.
		/// </summary>
		public void LoadJoinTree()
		{
			ctlJoin.Nodes.Clear();
			GroupPanelColumnsList.Clear();

			if (sqltableCurrent.JoinList.Count == 0)
			{
				ctlJoin.Enabled = false;
				GroupPanelColumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
				GroupPanelColumns.sqltable = sqltableCurrent;

				PanelColumns.Controls.Add(GroupPanelColumns);
				GroupPanelColumns.Prepare();

				ExtDesk_CheckedListBox checkedlistbox = GroupPanelColumns.ctlColumns.checkedlistbox;
				// The panel gets the same limit checks, count handler and before/after check
				// handlers as the panels built by the recursive overload.
				checkedlistbox.EventHandler_AllowFurtherChecks += AllowFurtherChecks;
				ExtDesk_CheckedListPanel ctlColumns = GroupPanelColumns.ctlColumns;
				ctlColumns.EventHandler_PendingCheckAll += AllowFurtherChecks_CheckAll;

				GroupPanelColumns.ctlColumns.RegisterCheckedCountChanged(OnCheckCountChanged);

				LoadColumns(sqltableCurrent, GroupPanelColumns.ctlColumns);

				GroupPanelColumns.ctlColumns.SetEnabledStatus();

				GroupPanelColumnsList.Add(GroupPanelColumns);

				GroupPanelColumns.ctlColumns.RegisterItemCheckUser_Before(OnItemCheck_Before);
				GroupPanelColumns.ctlColumns.RegisterItemCheckUser_After(OnItemCheck_After);
			}
			else
			{
				ctlJoin.Enabled = true;
				ExtDesk_TreeNode treenode = LoadJoinTree(sqltableCurrent, ctlJoin.Nodes);
				ctlJoin.SelectedNode = treenode;

				PanelColumns.Controls.Add((ExtDesk_GroupPanel_GeneralExport_Columns)treenode.TagAlternate2);
			}
		}

		/// <summary>
		/// Builds a tree node and a column panel for sqltable, then recurses into each join so the
		/// tree mirrors the join structure. Tag holds OnSelect_Join, TagAlternate the table and
		/// TagAlternate2 the panel. Returns the node for this table.
		/// </summary>
		public ExtDesk_TreeNode LoadJoinTree(ExtCore.ExtCore_SqlTable sqltable, TreeNodeCollection treenodecollection)
		{
			ExtDesk_TreeNode treenode;

			treenode = new ExtDesk_TreeNode(context);
			treenode.Text = sqltable.DisplayName;
			treenode.ImageIndex = ctlJoin.AddImageIfNeeded(ExtDesk_Icon.table16);
			GroupPanelColumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
			var grouppanelColumns = GroupPanelColumns;
			grouppanelColumns.sqltable = sqltable;
			// The panel is prepared while parented to PanelColumns and then detached. Only the
			// panel chosen later is added back.
			PanelColumns.Controls.Add(GroupPanelColumns);
			GroupPanelColumns.Prepare();
			GroupPanelColumns.Text = "Columns [" + sqltable.DisplayName + "]";
			PanelColumns.Controls.Clear();

			ExtDesk_CheckedListBox checkedlistbox = GroupPanelColumns.ctlColumns.checkedlistbox;
			checkedlistbox.EventHandler_AllowFurtherChecks += AllowFurtherChecks;
			ExtDesk_CheckedListPanel ctlColumns = GroupPanelColumns.ctlColumns;
			ctlColumns.EventHandler_PendingCheckAll += AllowFurtherChecks_CheckAll;

			GroupPanelColumns.ctlColumns.RegisterCheckedCountChanged(OnCheckCountChanged);

			treenode.Tag = new ExtDesk_Delegate_TreeNode(OnSelect_Join);
			treenode.TagAlternate = sqltable;
			treenode.TagAlternate2 = GroupPanelColumns;

			LoadColumns(sqltable, GroupPanelColumns.ctlColumns);

			GroupPanelColumns.ctlColumns.SetEnabledStatus();

			GroupPanelColumnsList.Add(GroupPanelColumns);

			treenodecollection.Add(treenode);

			GroupPanelColumns.ctlColumns.RegisterItemCheckUser_Before(OnItemCheck_Before);
			GroupPanelColumns.ctlColumns.RegisterItemCheckUser_After(OnItemCheck_After);

			for (int introw = 0; introw < sqltable.JoinList.Count; introw++)
			{
				var sqljoin = sqltable.JoinList[introw];
				LoadJoinTree(sqljoin.sqltable, treenode.Nodes);
			}

			// Child calls overwrite GroupPanelColumns, so it is restored to this table's panel.
			// After the top-level call it holds the root panel, which the caller then shows.
			GroupPanelColumns = grouppanelColumns;

			if (sqltable.JoinList.Count > 0)
			{
				treenode.Expand();
			}

			return treenode;
		}

		/// <summary>
		/// The item's Tag is the table itself; OnSelectedIndexChanged_Table reads it back.
		/// </summary>
		public void LoadTables_Single(ExtCore.ExtCore_SqlTable sqltable)
		{
			ctlTables.Add(sqltable.DisplayName, null, 0, sqltable);
		}

		public override void OnActivated_User(object sender, EventArgs eventargs)
		{
		}

		/// <summary>
		/// Undoes an attribute node's Date column; Tag3 holds that node's Date row and nothing
		/// happens when it is null. An existing grid column is parked with the Date subtype, the
		/// row is removed, and both links to it are cleared.
		/// </summary>
		public void OnAfterCheck_Attribute_Extended_Clear_Date(ExtDesk_TreeGridNode treegridnode, int intAttributeID)
		{
			if (treegridnode.Tag3 != null)
			{
				Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("OnAfterCheck_Attribute_Extended_Clear_Date", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", 1223));
				var datarow = (DataRow) treegridnode.Tag3;

				var descobj = (ExtCore.ExtCore_DescObj) datarow["CL021146"];
				var col = datarow["CL043964"];
				if (col is System.Windows.Forms.DataGridViewColumn)
				{
					ExtCore.ExtCore_Tuple tuple;

					tuple = new ExtCore.ExtCore_Tuple(context, treegridnode, col, ExtCore.ExtCore_Enum_AttributeSubType.Date);
					RemoveList.Add(tuple);
				}

				datatableFormat.Rows.Remove(datarow);
				descobj.Tag = null;
				treegridnode.Tag3 = null;
			}
		}

		/// <summary>
		/// Same as the Date case for the Note column, linked through Tag4 and parked with the Value
		/// subtype.
		/// </summary>
		public void OnAfterCheck_Attribute_Extended_Clear_Note(ExtDesk_TreeGridNode treegridnode, int intAttributeID)
		{
			if (treegridnode.Tag4 != null)
			{
				var datarow = (DataRow) treegridnode.Tag4;

				var descobj = (ExtCore.ExtCore_DescObj) datarow["CL021146"];
				var col = datarow["CL043964"];
				if (col is System.Windows.Forms.DataGridViewColumn)
				{
					ExtCore.ExtCore_Tuple tuple;

					tuple = new ExtCore.ExtCore_Tuple(context, treegridnode, col, ExtCore.ExtCore_Enum_AttributeSubType.Value);
					RemoveList.Add(tuple);
				}

				datatableFormat.Rows.Remove(datarow);
				descobj.Tag = null;
				treegridnode.Tag4 = null;
			}
		}

		/// <summary>
		/// Same for the node's main setting column, linked through Tag2 and parked with the Setting
		/// subtype.
		/// </summary>
		public void OnAfterCheck_Attribute_Extended_Clear_Setting(ExtDesk_TreeGridNode treegridnode, int intAttributeID)
		{
			if (treegridnode.Tag2 != null)
			{
				var datarow = (DataRow) treegridnode.Tag2;

				var descobj = (ExtCore.ExtCore_DescObj) datarow["CL021146"];
				var col = datarow["CL043964"];
				if (col is System.Windows.Forms.DataGridViewColumn)
				{
					ExtCore.ExtCore_Tuple tuple;

					tuple = new ExtCore.ExtCore_Tuple(context, treegridnode, col, ExtCore.ExtCore_Enum_AttributeSubType.Setting);
					RemoveList.Add(tuple);
				}

				datatableFormat.Rows.Remove(datarow);
				descobj.Tag = null;
				treegridnode.Tag2 = null;
			}
		}

		/// <summary>
		/// Adds a Date row for an attribute. The descriptor name takes the id with a literal D, so
		/// id 42 gives TB043303ID000042D. An existing descriptor on sqltableCurrent is reused;
		/// otherwise a DateTime descriptor is created with a subquery derivation matching owner and
		/// attribute id.
		/// </summary>
		public void OnAfterCheck_Attribute_Extended_Set_Date(ExtDesk_TreeGridNode treegridnode, int intAttributeID)
		{
			ExtCore.ExtCore_DescObj descobj;

			string strDescName;
			strDescName = "TB043303";
			strDescName = strDescName + "ID" + intAttributeID.ToString("000000D");
			descobj = sqltableCurrent.FindDescriptor(strDescName);
			if (descobj == null)
			{
				descobj = sqltableCurrent.CreateDescDateTime(0, strDescName, null);

				descobj.DisplayName = treegridnode.GetTreeValue() + " [Date]";
				descobj.DisplayLabel = descobj.DisplayName;
				descobj.AddedLater = true;
				descobj.NameUnique = true;
				descobj.GroupTableId = 43303;
				descobj.GroupId = intAttributeID;
				string strRelation;
				// The owner side of the relation is descintegerAttributeAssignmentOwner when set,
				// otherwise the table's identity descriptor.
				if (descintegerAttributeAssignmentOwner == null)
				{
					strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltableCurrent.descintegerIdentity);
				}
				else
				{
					strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", descintegerAttributeAssignmentOwner);
				}

				strRelation = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strRelation, "CL043305", "=", intAttributeID);
				descobj.Derivation = "(SELECT CL047791 FROM TB043304 WHERE " + strRelation + ")";
				descobj.AllowEdit = true;
			}

			DataRow datarow;

			datarow = datatableFormat.NewRow();
			datarow["CL043652"] = (int)ExtCore.ExtCore_FormatColumnType.Attribute;
			datarow["CL043655"] = strDescName;

			string strName;
			strName = treegridnode.GetTreeValue();
			strName += " [Date]";
			datarow["CL010913"] = strName;
			string strName2 = ExtCore.ExtCore_String.SplitAddSpaceBeforeCapitals(context, treegridnode.GetTreeValue());
			strName2 += " [Date]";
			datarow["CL043617"] = strName2.Trim();
			datarow["CL021146"] = descobj;
			datarow["CL043659"] = 43303;
			datarow["CL043651"] = intAttributeID;
			datarow["CL048627"] = ExtCore.ExtCore_Enum_AttributeSubType.Date;
			datarow["CL043643"] = false;
			datarow["CL043614"] = false;
			datarow["CL010917"] = true;
			datarow["CL052884"] = false;
			datarow["CL043646"] = "DateTime";
			datarow["CL043647"] = "";
			datarow["CL010914"] = 0;
			datarow["CL043638"] = "MM/DD/YYYY";
			// Starts visible, unwrapped, not frozen and not updatable, 67 wide, with the
			// MM/DD/YYYY format text.
			datarow["CL043615"] = 67;

			datatableFormat.Rows.Add(datarow);

			// The row is linked from the node through Tag3 and from the descriptor through Tag,
			// which the Clear and check handlers follow back.
			treegridnode.Tag3 = datarow;
			descobj.Tag = datarow;

			// Only a tuple for this node with the Date subtype is taken back, so the node's Note
			// and Setting columns are not mixed up with it.
			for (int intRow = 0; intRow < RemoveList.Count; intRow++)
			{
				var tuple = (ExtCore.ExtCore_Tuple) RemoveList[intRow];
				if ((tuple.Object1 == treegridnode) && ((ExtCore.ExtCore_Enum_AttributeSubType) tuple.Object3 == ExtCore.ExtCore_Enum_AttributeSubType.Date))
				{
					datarow["CL043964"] = (DataGridViewColumn)tuple.Object2;
					RemoveList.RemoveAt(intRow);

					return;
				}
			}
		}

		/// <summary>
		/// Note counterpart of the Date case. The name ends in a literal V (id 42 gives
		/// TB043303ID000042V), the value is an 8000-character string, and the row starts wrapped,
		/// 150 wide and linked through Tag4.
		/// </summary>
		public void OnAfterCheck_Attribute_Extended_Set_Note(ExtDesk_TreeGridNode treegridnode, int intAttributeID)
		{
			ExtCore.ExtCore_DescObj descobj;

			string strDescName;
			strDescName = "TB043303";
			strDescName = strDescName + "ID" + intAttributeID.ToString("000000V");
			descobj = sqltableCurrent.FindDescriptor(strDescName);
			if (descobj == null)
			{
				descobj = sqltableCurrent.CreateDescString(0, strDescName, null, 8000);

				descobj.DisplayName = treegridnode.GetTreeValue() + " [Note]";
				descobj.DisplayLabel = descobj.DisplayName;
				descobj.AddedLater = true;
				descobj.NameUnique = true;
				descobj.GroupTableId = 43303;
				descobj.GroupId = intAttributeID;
				string strRelation;
				if (descintegerAttributeAssignmentOwner == null)
				{
					strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltableCurrent.descintegerIdentity);
				}
				else
				{
					strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", descintegerAttributeAssignmentOwner);
				}

				strRelation = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strRelation, "CL043305", "=", intAttributeID);
				descobj.Derivation = "(SELECT CL043308 FROM TB043304 WHERE " + strRelation + ")";
				descobj.AllowEdit = true;
			}

			DataRow datarow;

			datarow = datatableFormat.NewRow();
			datarow["CL043652"] = (int)ExtCore.ExtCore_FormatColumnType.Attribute;
			datarow["CL043655"] = strDescName;

			string strName;
			strName = treegridnode.GetTreeValue();
			strName += " [Note]";
			datarow["CL010913"] = strName;
			string strName2 = ExtCore.ExtCore_String.SplitAddSpaceBeforeCapitals(context, treegridnode.GetTreeValue());
			strName2 += " [Note]";
			datarow["CL043617"] = strName2.Trim();
			datarow["CL021146"] = descobj;
			datarow["CL043659"] = 43303;
			datarow["CL043651"] = intAttributeID;
			datarow["CL048627"] = ExtCore.ExtCore_Enum_AttributeSubType.Value;
			datarow["CL043643"] = false;
			datarow["CL043614"] = false;
			datarow["CL010917"] = true;
			datarow["CL052884"] = true;
			datarow["CL043646"] = "Text";
			datarow["CL043647"] = "";
			datarow["CL010914"] = 0;
			datarow["CL043638"] = "";
			datarow["CL043615"] = 150;

			datatableFormat.Rows.Add(datarow);

			treegridnode.Tag4 = datarow;
			descobj.Tag = datarow;

			for (int intRow = 0; intRow < RemoveList.Count; intRow++)
			{
				var tuple = (ExtCore.ExtCore_Tuple) RemoveList[intRow];
				if ((tuple.Object1 == treegridnode) && ((ExtCore.ExtCore_Enum_AttributeSubType) tuple.Object3 == ExtCore.ExtCore_Enum_AttributeSubType.Value))
				{
					datarow["CL043964"] = (DataGridViewColumn)tuple.Object2;
					RemoveList.RemoveAt(intRow);

					return;
				}
			}
		}

		/// <summary>
		/// Setting counterpart. The name has no suffix (id 42 gives TB043303ID000042), the
		/// descriptor is boolean, and its derivation counts matching assignment rows. The row
		/// starts 50 wide and is linked through Tag2.
		/// </summary>
		public void OnAfterCheck_Attribute_Extended_Set_Setting(ExtDesk_TreeGridNode treegridnode, int intAttributeID)
		{
			ExtCore.ExtCore_DescObj descobj;

			string strDescName;
			strDescName = "TB043303";
			strDescName = strDescName + "ID" + intAttributeID.ToString("000000");
			descobj = sqltableCurrent.FindDescriptor(strDescName);
			if (descobj == null)
			{
				descobj = sqltableCurrent.CreateDescBool(0, strDescName, null);

				descobj.DisplayName = treegridnode.GetTreeValue();
				descobj.DisplayLabel = descobj.DisplayName;
				descobj.AddedLater = true;
				descobj.NameUnique = true;
				descobj.GroupTableId = 43303;
				descobj.GroupId = intAttributeID;
				string strRelation;
				if (descintegerAttributeAssignmentOwner == null)
				{
					strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltableCurrent.descintegerIdentity);
				}
				else
				{
					strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", descintegerAttributeAssignmentOwner);
				}

				strRelation = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strRelation, "CL043305", "=", intAttributeID);
				descobj.Derivation = "(SELECT COUNT (*) FROM TB043304 WHERE " + strRelation + ")";
				descobj.AllowEdit = true;
			}

			DataRow datarow;

			datarow = datatableFormat.NewRow();
			datarow["CL043652"] = (int)ExtCore.ExtCore_FormatColumnType.Attribute;
			datarow["CL043655"] = strDescName;

			string strName;
			strName = treegridnode.GetTreeValue();
			datarow["CL010913"] = strName;
			string strName2 = ExtCore.ExtCore_String.SplitAddSpaceBeforeCapitals(context, treegridnode.GetTreeValue());
			datarow["CL043617"] = strName2.Trim();
			datarow["CL021146"] = descobj;
			datarow["CL043659"] = 43303;
			datarow["CL043651"] = intAttributeID;
			datarow["CL048627"] = ExtCore.ExtCore_Enum_AttributeSubType.Setting;
			datarow["CL043643"] = false;
			datarow["CL043614"] = false;
			datarow["CL010917"] = true;
			datarow["CL052884"] = false;
			datarow["CL043646"] = "Boolean";
			datarow["CL043647"] = "";
			datarow["CL010914"] = 0;
			datarow["CL043638"] = "";
			datarow["CL043615"] = 50;

			datatableFormat.Rows.Add(datarow);

			treegridnode.Tag2 = datarow;
			descobj.Tag = datarow;

			for (int intRow = 0; intRow < RemoveList.Count; intRow++)
			{
				var tuple = (ExtCore.ExtCore_Tuple) RemoveList[intRow];
				if ((tuple.Object1 == treegridnode) && ((ExtCore.ExtCore_Enum_AttributeSubType) tuple.Object3 == ExtCore.ExtCore_Enum_AttributeSubType.Setting))
				{
					datarow["CL043964"] = (DataGridViewColumn)tuple.Object2;
					RemoveList.RemoveAt(intRow);

					return;
				}
			}
		}

		/// <summary>
		/// Enables Process only while at least one column-panel item is checked, and clears the
		/// status line and progress bar after any change.
		/// </summary>
		public void OnCheckCountChanged(object sender, EventArgs eventargs)
		{
			if (GetCheckCount() == 0)
			{
				Button_Process.Enabled = false;
			}
			else
			{
				Button_Process.Enabled = true;
			}

			ctlLabel.Text = "";
			ctlProgress.Value = 0;
		}

		/// <summary>
		/// Opens the derivation editor for the current Format row. Non-developers only get an
		/// information message, descriptors without AllowDerivationUpdate are refused, and without
		/// AllowUpdate_Security the dialog opens read-only. Only an OK result copies the edited SQL
		/// back into the descriptor; FreeResources runs on both outcomes.
		/// </summary>
		public void OnClick_Derivation(string strValue)
		{
			if (!context.@global.Developer)
			{
				ExtCore.ExtCore_Util.DisplayInformation(context,
					"The UserVirtual columns are provided so that SybeTro support staff can accomodate unforseen client needs.  Please contact SybeTro support staff to explain your needs.  If necessary, SybeTro can assign custom SQL to any of these user virtual fields.");
				return;
			}

			DataRow datarow = datatableFormat.Rows[datagridunitFormat.CurrentRowIndex];
			var descobj = (ExtCore.ExtCore_DescObj)datarow["CL021146"];
			if (!descobj.AllowDerivationUpdate)
			{
				ExtCore.ExtCore_Util.DisplayError(context, "Sorry, this column does not support the updating of its derivation SQL.");
				return;
			}

			var compactformatderivation = new ExtDesk_Compact_Derivation(context, this);

			compactformatderivation.SQLText = descobj.Derivation;
			compactformatderivation.descobj = descobj;
			compactformatderivation.sqltableBase = sqltableBase;

			if (!context.@global.AllowUpdate_Security)
			{
				compactformatderivation.DisableEditOperations();
			}

			DialogResult dialogresult;

			dialogresult = compactformatderivation.LaunchAsModalDialog();

			try
			{
				if (dialogresult != DialogResult.OK)
				{
					return;
				}

				descobj.Derivation = compactformatderivation.SQLText;
			}
			finally
			{
				compactformatderivation.FreeResources();
			}

		}

		/// <summary>
		/// Button-cell form of the filter action: the row comes from the clicked cell rather than
		/// the current row. Both forms defer to sqltableBase.OnFormatFilter only for descriptors
		/// that support user filters.
		/// </summary>
		public void OnClick_Filter(ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
		{
			ExtCore.ExtCore_DescObj descobj;
			DataRow datarow;

			datarow = datatableFormat.Rows[datagridviewbuttoncell.RowIndex];

			descobj = (ExtCore.ExtCore_DescObj)datarow["CL021146"];

			if (!descobj.SupportsUserFilter)
			{
				ExtDesk_Util.DisplayError("Sorry, this column does not support user filters.  Generally, user filters apply to calculated fields such as total fields.");
				return;
			}

			sqltableBase.OnFormatFilter(datatableFormat, datarow, descobj);
		}

		/// <summary>
		/// Link form of the filter action, using the Format grid's current row.
		/// </summary>
		public void OnClick_FilterLink(string strValue)
		{
			ExtCore.ExtCore_DescObj descobj;
			DataRow datarow;

			datarow = datatableFormat.Rows[datagridunitFormat.CurrentRowIndex];

			descobj = (ExtCore.ExtCore_DescObj)datarow["CL021146"];

			if (!descobj.SupportsUserFilter)
			{
				ExtDesk_Util.DisplayError("Sorry, this column does not support user filters.  Generally, user filters apply to calculated fields such as total fields.");
				return;
			}

			sqltableBase.OnFormatFilter(datatableFormat, datarow, descobj);
		}

		/// <summary>
		/// Keeps frozen rows a contiguous block from the top. Checking Frozen on row 3 also freezes
		/// rows 0 to 2. Unchecking it on row 3 unfreezes rows 4 onward and leaves the rows above as
		/// they are.
		/// </summary>
		public void OnClick_Frozen(int intRow, int intCol, bool flgChecked)
		{
			DataRow datarow;

			if (flgChecked)
			{
				for (int introw = 0; introw < intRow; introw++)
				{
					datarow = datatableFormat.Rows[introw];
					if (!(bool)datarow["CL043643"])
					{
						datarow["CL043643"] = true;
					}
				}

				return;
			}
			else
			{
				for (int introw = intRow + 1; introw < datatableFormat.Rows.Count; introw++)
				{
					datarow = datatableFormat.Rows[introw];
					if ((bool)datarow["CL043643"])
					{
						datarow["CL043643"] = false;
					}
				}
			}
		}

		/// <summary>
		/// Opens the format dialog for sqltableCurrent's database and table; OnClick_Save differs
		/// only by setting SaveAs. Resources are freed after the modal dialog closes.
		/// </summary>
		public void OnClick_Load(object sender, EventArgs evArgs)
		{
			var compactformatsave = new ExtDesk_Compact_FormatSave(context, this) { compactformat = this, sqldatabase = sqltableCurrent.sqldatabase, datatableFormat = datatableFormat, TableId = sqltableCurrent.TableId, LocationId = LocationId };
			compactformatsave.LaunchAsModalDialog();
			compactformatsave.FreeResources();
		}

		public void OnClick_Save(object sender, EventArgs evArgs)
		{
			var compactformatsave = new ExtDesk_Compact_FormatSave(context, this) { compactformat = this, sqldatabase = sqltableCurrent.sqldatabase, datatableFormat = datatableFormat, TableId = sqltableCurrent.TableId, LocationId = LocationId, SaveAs = true };
			compactformatsave.LaunchAsModalDialog();
			compactformatsave.FreeResources();
		}

		/// <summary>
		/// Moves the dragged Format row to the drop row while keeping frozen rows at the top. The
		/// global Processing flag blocks re-entry and is cleared in finally. Drops outside the rows
		/// or onto the source row do nothing.
		/// </summary>
		public void OnDragDrop(object sender, DragEventArgs drageventargs)
		{
			if (context.@global.Processing)
			{
				return;
			}
			context.@global.Processing = true;

			try
			{
				ExtDesk_DataGridView datagridview;
				Point pointDrag;
				Point pointClient;


				datagridview = datagridunitFormat.datagridview;

				pointDrag = new Point(drageventargs.X, drageventargs.Y);

				pointClient = datagridview.PointToClient(pointDrag);

				DataGridView.HitTestInfo hittest;

				hittest = datagridview.HitTest(pointClient.X, pointClient.Y);

				if (hittest.RowIndex < 0)
				{
					return;
				}

				int intRow, intSourceRowIndex;
				DataRow datarow;


				intRow = hittest.RowIndex;
				intSourceRowIndex = datagridunitFormat.DragSourceRowIndex;

				if (intRow == intSourceRowIndex)
				{
					return;
				}

				// Moving up into a frozen row freezes the moved row. Moving down unfreezes it only
				// when both the target row and the one above it are unfrozen, and the target index
				// is then lowered by one. Example: dragging row 1 onto row 4 tests rows 4 and 3
				// and then moves with target 3.
				if (intRow < intSourceRowIndex)
				{
					if ((bool)datatableFormat.Rows[intRow]["CL043643"])
					{
						datarow = datatableFormat.Rows[intSourceRowIndex];

						if (!(bool)datarow["CL043643"])
						{
							datarow["CL043643"] = true;
						}
					}
				}
				else
				{
					if ((!(bool)datatableFormat.Rows[intRow]["CL043643"]) && (!(bool)datatableFormat.Rows[intRow-1]["CL043643"]))
					{
						datarow = datatableFormat.Rows[intSourceRowIndex];
						datarow["CL043643"] = false;
					}
					intRow -= 1;
				}

				datatableFormat.MoveRow(intRow, intSourceRowIndex);
			}
			finally
			{
				context.@global.Processing = false;
			}
		}


		/// <summary>
		/// Always offers a move, so every drop over the grid reaches OnDragDrop.
		/// </summary>
		public void OnDragOver(object sender, DragEventArgs drageventargs)
		{
			drageventargs.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Runs after a column-panel item is toggled. CurrentValue is the state before the change,
		/// so Checked here means the item is being unchecked: its row is removed and any existing
		/// grid column is parked. Otherwise a new row is built with defaults and SetType, and a
		/// column parked for the same item is taken back.
		/// </summary>
		public void OnItemCheck_After(object sender, ItemCheckEventArgs itemcheckeventargs)
		{
			DataRow datarow;

			ExtDesk_ListBoxItem checkedlistboxitem;
			ExtCore.ExtCore_DescObj descobj;

			ExtDesk_CheckedListBox checkedlistbox;

			ExtDesk_CheckedListPanel checkedlistpanel = null;

			checkedlistbox = (ExtDesk_CheckedListBox)sender;

			if (checkedlistbox == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1762);
			}

			if (GroupPanelColumnsList == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1765);
			}

			if (itemcheckeventargs == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1767);
			}

			bool fltFound;

			fltFound = false;
			// The sender must belong to one of the known panels; checkedlistpanel is left pointing
			// at that panel for the bypass test.
			foreach (ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns in GroupPanelColumnsList)
			{
				checkedlistpanel = grouppanelColumns.ctlColumns;

				if (checkedlistpanel == null)
				{
					throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1774);
				}

				if (checkedlistpanel.GetCheckedListBox() == checkedlistbox)
				{
					fltFound = true;
					break;
				}
			}

			if (!fltFound)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1783);
			}

			// While the panel's BypassItemCheckProcessing is set, no row is added or removed.
			if (checkedlistpanel.BypassItemCheckProcessing)
			{
				return;
			}

			checkedlistboxitem = (ExtDesk_ListBoxItem)checkedlistbox.GetItem(itemcheckeventargs.Index);
			if (checkedlistboxitem == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1790);
			}

			descobj = (ExtCore.ExtCore_DescObj)checkedlistboxitem.Tag;

			if (descobj == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1793);
			}

			if (sqltableCurrent == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1796);
			}

			// When UseQ is off and no table alias is set, descriptors that need one are refused by
			// setting NewValue back to the current state.
			if ((!context.UseQ) && (descobj.RequiresTableNameAs) && (sqltableCurrent.TableNameAs == null))
			{
				itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;
				return;
			}

			if (datatableFormat == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1813);
			}

			if (itemcheckeventargs.CurrentValue == CheckState.Checked)
			{
				object col;

				// The row is found through descobj.Tag, set on the check path; it must exist and
				// not be deleted.
				datarow = (DataRow)descobj.Tag;
				if (datarow == null)
				{
					throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1819);
				}

				if (datarow.RowState == DataRowState.Deleted)
				{
					throw new ExtCore.ExtCore_Exception("datarow had been deleted.  listboxitem.text = \"" + checkedlistboxitem.Text + "\"", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1821);
				}

				col = datarow["CL043964"];
				if (col is System.Windows.Forms.DataGridViewColumn)
				{
					ExtCore.ExtCore_Tuple tuple;

					tuple = new ExtCore.ExtCore_Tuple(context, checkedlistboxitem, col);
					RemoveList.Add(tuple);
				}

				datatableFormat.Rows.Remove(datarow);
				descobj.Tag = null;
			}
			else
			{
				int intRow, intCount;

				intCount = 0;
				// A descriptor may appear in datatableFormat at most once; a second row for it
				// throws.
				for (intRow = 0; intRow < datatableFormat.Rows.Count; intRow++)
				{
					datarow = datatableFormat.Rows[intRow];
					if (datarow["CL021146"] == (object)descobj)
					{
						throw new ExtCore.ExtCore_Exception("record already present in datatableFormat.\n" +
						                                    "descObj.Name = " + descobj.Name + "\n" +
						                                    "sqltableBase.TableName = " + sqltableBase.TableName + "\n" +
						                                    "FormatName = " + FormatName + "\n", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
							"OnItemCheck_After", 1845);
					}
				}

				datarow = datatableFormat.NewRow();
				datarow["CL043652"] = (int)ExtCore.ExtCore_FormatColumnType.Column;
				datarow["CL043655"] = descobj.Name;
				datarow["CL010913"] = descobj.GetQualifiedDisplayLabel();
				datarow["CL043659"] = 0;
				datarow["CL043651"] = 0;
				datarow["CL048627"] = 0;

				string strDisplayLabel;

				// The heading starts as DisplayLabel and is replaced by a spaced, trimmed version
				// from SplitAddSpaceBeforeCapitals.
				datarow["CL043617"] = descobj.DisplayLabel;
				strDisplayLabel = ExtCore.ExtCore_String.SplitAddSpaceBeforeCapitals(context, descobj.DisplayLabel);
				datarow["CL043617"] = strDisplayLabel.Trim();

				// Filter and Derivation link texts are set only for descriptors that support them,
				// so other rows show empty link cells.
				if (descobj.SupportsUserFilter)
				{
					datarow["CL049053"] = "Filter";
				}

				datarow["CL021146"] = descobj;
				datarow["CL043643"] = false;
				datarow["CL043614"] = false;
				datarow["CL010917"] = true;
				datarow["CL052884"] = descobj.WordWrapDefault;

				datarow["CL043646"] = "";
				datarow["CL043647"] = "";

				if (descobj.AllowDerivationUpdate)
				{
					datarow["CL052762"] = "Derivation";

					if (descobj.Derivation != null)
					{
						datarow["CL052759"] = descobj.Derivation;
					}
				}
				datatableFormat.Rows.Add(datarow);

				// SetType runs after the row is added and fills the type, format and width cells.
				SetType(descobj, datarow);

				descobj.Tag = datarow;

				// fltFound is reused here. It stays true only when no parked column was reclaimed,
				// and then the row count for this descriptor is checked to be exactly one.
				fltFound = true;
				for (int intRow2 = 0; intRow2 < RemoveList.Count; intRow2++)
				{
					var tuple = (ExtCore.ExtCore_Tuple) RemoveList[intRow2];
					if (tuple.Object1 == checkedlistboxitem)
					{
						datarow["CL043964"] = (DataGridViewColumn)tuple.Object2;
						RemoveList.RemoveAt(intRow2);
						fltFound = false;

						break;
					}
				}

				if (fltFound)
				{
					intCount = 0;
					for (intRow = 0; intRow < datatableFormat.Rows.Count; intRow++)
					{
						datarow = datatableFormat.Rows[intRow];
						if (datarow["CL021146"] == (object)descobj)
						{
							intCount++;
						}
					}

					if (intCount != 1)
					{
						throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_After", 1925);
					}
				}
			}
		}

		/// <summary>
		/// Runs before a toggle, with the same sender and alias checks as the after handler. It
		/// also stops the identity column of sqltableCurrent from being unchecked unless
		/// BypassIdentityColumnCheck is set; during a clear-all the refusal is silent.
		/// </summary>
		public void OnItemCheck_Before(object sender, ItemCheckEventArgs itemcheckeventargs)
		{
			ExtCore.ExtCore_DescObj descobj;

			ExtDesk_CheckedListBox checkedlistbox;

			ExtDesk_CheckedListPanel checkedlistpanel = null;

			checkedlistbox = (ExtDesk_CheckedListBox)sender;

			if (checkedlistbox == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1944);
			}

			if (GroupPanelColumnsList == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1947);
			}

			if (itemcheckeventargs == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1949);
			}

			bool fltFound;

			fltFound = false;
			foreach (ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns in GroupPanelColumnsList)
			{
				checkedlistpanel = grouppanelColumns.ctlColumns;

				if (checkedlistpanel == null)
				{
					throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1956);
				}

				if (checkedlistpanel.GetCheckedListBox() == checkedlistbox)
				{
					fltFound = true;
					break;
				}
			}

			if (!fltFound)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1965);
			}

			if (checkedlistpanel.BypassItemCheckProcessing)
			{
				return;
			}

			ExtDesk_ListBoxItem checkedlistboxitem;
			checkedlistboxitem = (ExtDesk_ListBoxItem)checkedlistbox.GetItem(itemcheckeventargs.Index);
			if (checkedlistboxitem == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1972);
			}

			descobj = (ExtCore.ExtCore_DescObj)checkedlistboxitem.Tag;

			if (descobj == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1975);
			}

			if (sqltableCurrent == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1978);
			}

			if ((!context.UseQ) && (descobj.RequiresTableNameAs) && (sqltableCurrent.TableNameAs == null))
			{
				itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;

				return;
			}

			if (datatableFormat == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_Before", 1995);
			}

			if ((itemcheckeventargs.CurrentValue == CheckState.Checked) && (!BypassIdentityColumnCheck))
			{
				if ((descobj == sqltableCurrent.descintegerIdentity))
				{
					if (!checkedlistpanel.ProcessingClearAll)
					{
						ExtDesk_Util.DisplayError(this,
							"This is the identity column for this table, and must be maintained.  You can, however, hide this column by setting the Visible property off on the Format tab page.");
					}

					itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;

					return;
				}
			}
		}

		/// <summary>
		/// Adds or removes a history column. The name comes from the item ID, so 7 gives
		/// TB005869ID000007. If no such descriptor is found, a read-only string descriptor is
		/// created on sqltableBase with a subquery for that id and the base identity. Its short
		/// label falls back to the full name when empty.
		/// </summary>
		public virtual void OnItemCheck_VoterHistory_After(object sender, ItemCheckEventArgs itemcheckeventargs)
		{
			if (ctlVoterHistory.BypassItemCheckProcessing)
			{
				return;
			}

			DataRow datarow;

			ExtDesk_ListBoxItem checkedlistboxitem;
			checkedlistboxitem = ctlVoterHistory.GetItem(itemcheckeventargs.Index);
			if (checkedlistboxitem == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_VoterHistory_After", 2031);
			}

			ExtCore.ExtCore_DescObj descobj;
			ExtCore.ExtCore_Tuple tuple;
			object col;
			int intRow;

			string strName;

			strName = "TB005869";
			strName = strName + "ID" + checkedlistboxitem.ID.ToString("000000");
			descobj = sqltableCurrent.FindDescriptor(strName);
			if (descobj == null)
			{
				descobj = sqltableBase.CreateDescString(0, strName, null, 255);

				descobj.DisplayName = sqltableBase.GetVoterElectionName(checkedlistboxitem.ID);
				descobj.DisplayLabel = sqltableBase.GetVoterElectionShortName(checkedlistboxitem.ID);
				if (descobj.DisplayLabel == "")
				{
					descobj.DisplayLabel = descobj.DisplayName;
				}
				descobj.AddedLater = true;
				descobj.NameUnique = true;
				descobj.GroupTableId = 5869;
				descobj.GroupId = checkedlistboxitem.ID;

				string strRelation;
				strRelation = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042799", "=", sqltableBase.descintegerIdentity);
				strRelation = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strRelation, "CL042785", "=", checkedlistboxitem.ID);

				string strFromAndWhere;

				strFromAndWhere = "LEFT OUTER JOIN TB043136 ON CL009810 = CL042788";

				descobj.Derivation = "(SELECT CL043137 FROM TB042782 " + strFromAndWhere + " WHERE " + strRelation + ")";
				descobj.AllowEdit = false;
			}

			// Set before the check/uncheck branch, so it also reflects an uncheck.
			descobjSetOnCheck = descobj;

			if (sqltableBase == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_VoterHistory_After", 2056);
			}

			if (datatableFormat == null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_VoterHistory_After", 2059);
			}

			// CurrentValue is the pre-change state, so Checked means the item is being unchecked:
			// the row is removed and any existing column is parked under this item.
			if (itemcheckeventargs.CurrentValue == CheckState.Checked)
			{
				datarow = (DataRow)descobj.Tag;
				if (datarow == null)
				{
					throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_VoterHistory_After", 2065);
				}

				if (datarow.RowState == DataRowState.Deleted)
				{
					throw new ExtCore.ExtCore_Exception("datarow had been deleted.  listboxitem.text = \"" + checkedlistboxitem.Text + "\"", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "OnItemCheck_VoterHistory_After", 2067);
				}

				col = datarow["CL043964"];
				if (col is System.Windows.Forms.DataGridViewColumn)
				{
					tuple = new ExtCore.ExtCore_Tuple(context, checkedlistboxitem, col);
					RemoveList.Add(tuple);
				}

				datatableFormat.Rows.Remove(datarow);
				descobj.Tag = null;
			}
			else
			{
				// History rows start visible, unwrapped, not updatable and 30 wide, and a column
				// parked for this item is taken back.
				datarow = datatableFormat.NewRow();
				datarow["CL043652"] = (int)ExtCore.ExtCore_FormatColumnType.History;
				datarow["CL043655"] = descobj.Name;
				datarow["CL010913"] = descobj.DisplayName;
				datarow["CL043659"] = 5869;
				datarow["CL043651"] = checkedlistboxitem.ID;
				datarow["CL048627"] = 0;
				datarow["CL043617"] = descobj.DisplayLabel;
				datarow["CL021146"] = descobj;
				datarow["CL043643"] = false;
				datarow["CL043614"] = false;
				datarow["CL010917"] = true;
				datarow["CL052884"] = false;
				datarow["CL043646"] = "";
				datarow["CL043647"] = "";

				datarow["CL043646"] = "Text";
				datarow["CL043615"] = 30;
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";

				datatableFormat.Rows.Add(datarow);
				descobj.Tag = datarow;

				for (intRow = 0; intRow < RemoveList.Count; intRow++)
				{
					tuple = (ExtCore.ExtCore_Tuple)RemoveList[intRow];
					if (tuple.Object1 == checkedlistboxitem)
					{
						datarow["CL043964"] = (DataGridViewColumn)tuple.Object2;
						RemoveList.RemoveAt(intRow);

						break;
					}
				}
			}
		}

		/// <summary>
		/// Arms a drag on the Format grid. A press on the header row or on a link, button or
		/// checkbox cell clears the drag rectangle so those clicks behave normally. Otherwise a
		/// DragSize rectangle is centred on the press (4 by 4 at 100, 50 starts at 98, 48) and the
		/// source row and column are recorded.
		/// </summary>
		public void OnMouseDown(object sender, MouseEventArgs mouseeventargs)
		{
			ExtDesk_DataGridView datagridview;

			Size sizeDrag;

			DataGridViewColumn datagridviewcolumn;
			DataGridView.HitTestInfo hittest;

			sizeDrag = context.@global.SystemInformation.DragSize;

			datagridview = datagridunitFormat.datagridview;

			hittest = datagridview.HitTest(mouseeventargs.X, mouseeventargs.Y);
			if (hittest.RowIndex == -1)
			{
				datagridunitFormat.rectangleDragFromMouseDown = Rectangle.Empty;
				datagridunitFormat.DragSourceObject = null;


				return;
			}

			if (hittest.ColumnIndex >= 0)
			{
				datagridviewcolumn = datagridview.GetColumn(hittest.ColumnIndex);
				if ((datagridviewcolumn is ExtDesk_DataGridViewLinkColumn) || (datagridviewcolumn is ExtDesk_DataGridViewButtonColumn) ||
				    (datagridviewcolumn is ExtDesk_DataGridViewCheckBoxColumn))
				{
					datagridunitFormat.rectangleDragFromMouseDown = Rectangle.Empty;
					datagridunitFormat.DragSourceObject = null;

					return;
				}
			}

			datagridunitFormat.rectangleDragFromMouseDown = new Rectangle(new Point(mouseeventargs.X - (sizeDrag.Width / 2), mouseeventargs.Y - (sizeDrag.Height / 2)), sizeDrag);
			datagridunitFormat.DragSourceObject = 0;
			datagridunitFormat.DragSourceRowIndex = hittest.RowIndex;
			datagridunitFormat.DragSourceColIndex = hittest.ColumnIndex;
		}

		/// <summary>
		/// Starts the drag only while the left button is held and the pointer has left the armed
		/// rectangle; an empty rectangle means no drag is armed.
		/// </summary>
		public void OnMouseMove(object sender, MouseEventArgs mouseeventargs)
		{
			if (mouseeventargs.Button == MouseButtons.Left)
			{
				Rectangle rectangle = datagridunitFormat.rectangleDragFromMouseDown;
				if ((rectangle != Rectangle.Empty) && (!rectangle.Contains(mouseeventargs.X, mouseeventargs.Y)))
				{
					ExtDesk_DataGridView datagridview = datagridunitFormat.datagridview;
					datagridview.DoDragDrop(datagridunitFormat.DragSourceObject, DragDropEffects.Copy | DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Releasing the button disarms the drag.
		/// </summary>
		public void OnMouseUp(object sender, MouseEventArgs mouseeventargs)
		{
			datagridunitFormat.rectangleDragFromMouseDown = Rectangle.Empty;
		}

		/// <summary>
		/// Attribute tree callbacks. Folder nodes are ignored, and a leaf's Tag holds the attribute
		/// id as an int, passed to the matching Set or Clear method for the setting, date or note
		/// column.
		/// </summary>
		public void OnNodeChecked(ExtDesk_TreeGridNode treegridnode)
		{
			if (treegridnode.IsFolder)
			{
				return;
			}

			OnAfterCheck_Attribute_Extended_Set_Setting(treegridnode, (int)treegridnode.Tag);
		}

		public void OnNodeChecked_IncludeDate(ExtDesk_TreeGridNode treegridnode)
		{
			if (treegridnode.IsFolder)
			{
				return;
			}

			OnAfterCheck_Attribute_Extended_Set_Date(treegridnode, (int)treegridnode.Tag);
		}

		public void OnNodeChecked_IncludeNote(ExtDesk_TreeGridNode treegridnode)
		{
			if (treegridnode.IsFolder)
			{
				return;
			}

			OnAfterCheck_Attribute_Extended_Set_Note(treegridnode, (int)treegridnode.Tag);
		}

		public void OnNodeUnchecked(ExtDesk_TreeGridNode treegridnode)
		{
			if (treegridnode.IsFolder)
			{
				return;
			}

			OnAfterCheck_Attribute_Extended_Clear_Setting(treegridnode, (int)treegridnode.Tag);
		}

		public void OnNodeUnchecked_IncludeDate(ExtDesk_TreeGridNode treegridnode)
		{
			if (treegridnode.IsFolder)
			{
				return;
			}

			OnAfterCheck_Attribute_Extended_Clear_Date(treegridnode, (int)treegridnode.Tag);
		}

		public void OnNodeUnchecked_IncludeNote(ExtDesk_TreeGridNode treegridnode)
		{
			if (treegridnode.IsFolder)
			{
				return;
			}

			OnAfterCheck_Attribute_Extended_Clear_Note(treegridnode, (int)treegridnode.Tag);
		}

		/// <summary>
		/// Shows the column panel stored in the selected join node, sized to PanelColumns. The size
		/// is set again after the panel is added, with console traces before and after.
		/// </summary>
		public virtual void OnSelect_Join(ExtDesk_TreeNode treenode)
		{
			PanelColumns.Controls.Clear();

			GroupPanelColumns = (ExtDesk_GroupPanel_GeneralExport_Columns)treenode.TagAlternate2;

			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("OnSelect_Join", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", 2228) +
			                  " - grouppanelColumns.Width-" + GroupPanelColumns.Width.ToString() + " - grouppanelColumns.Height-" +
			                  GroupPanelColumns.Height.ToString());

			GroupPanelColumns.Width = PanelColumns.Width;
			GroupPanelColumns.Height = PanelColumns.Height;

			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("OnSelect_Join", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", 2233) +
			                  " - grouppanelColumns.Width-" + GroupPanelColumns.Width.ToString() + " - grouppanelColumns.Height-" +
			                  GroupPanelColumns.Height.ToString());

			PanelColumns.Controls.Add(GroupPanelColumns);

			GroupPanelColumns.Width = PanelColumns.Width;
			GroupPanelColumns.Height = PanelColumns.Height;

			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("OnSelect_Join", "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", 2240) +
			                  " - grouppanelColumns.Width-" + GroupPanelColumns.Width.ToString() + " - grouppanelColumns.Height-" +
			                  GroupPanelColumns.Height.ToString());
		}

		/// <summary>
		/// Switches sqltableCurrent to the selected table and rebuilds its column panels. ctlLabel
		/// is created later than ctlTables in PrepareControls, hence the null test. Process stays
		/// disabled until OnCheckCountChanged sees a check.
		/// </summary>
		public void OnSelectedIndexChanged_Table(object sender, EventArgs evArgs)
		{
			ExtDesk_ListBoxItem listboxitem;

			listboxitem = ctlTables.GetItem();
			sqltableCurrent = (ExtCore.ExtCore_SqlTable)listboxitem.Tag;

			PanelColumns.Controls.Clear();
			LoadJoinTree();

			if (ctlLabel != null)
			{
				ctlLabel.Text = "";
				ctlProgress.Value = 0;
			}

			Button_Process.Enabled = false;
		}

		/// <summary>
		/// Builds the tab control and then the progress section. The progress controls exist before
		/// ProgressControlSet is made and before a lone table is auto-selected, so the selection
		/// handler finds the status label in place.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = " Column Selection";

			SupportsResizing = true;

			layout.OpenSection();

			ExtDesk_TabControl tabcontrol;

			tabcontrol = new ExtDesk_TabControl(context);
			tabcontrol.AnchorAllSides();

			layout.PlaceControl(tabcontrol, 700,340);

			CreatePage_Columns(tabcontrol);

			// The Attributes page depends on sqltableCurrent, the history page on sqltableBase.
			// Format is built last.
			if (sqltableCurrent.sqltableAttribute != null)
			{
				CreatePage_Attributes(tabcontrol);
			}

			if (sqltableBase.sqltableVoterElection != null)
			{
				CreatePage_VoterHistory(tabcontrol);
			}

			CreatePage_Format(tabcontrol);

			layout.CloseSection();

			layout.OpenSection();
			layout.OpenColumn();
			layout.y += 3;
			ExtDesk_GroupPanel ctlProgressGroupPanel;
			ctlProgressGroupPanel = layout.OpenGroupPanel("Progress", ExtDesk_Icon.progress_bar_24, 610, 90);

			layout.y += 5;
			ctlProgress = layout.CreateProgressBar(540, 12);
			ctlProgress.Step = 1;

			layout.NewLine();
			layout.y += 5;
			ctlLabel = layout.CreateLabel("Please select a table to export", 540, 40);
			layout.NewLine();

			layout.CloseGroupPanel();
			ctlProgressGroupPanel.HeaderOnly = true;

			ctlProgressGroupPanel.AnchorAllButTop();

			layout.CloseColumn();
			layout.CloseSection();

			ProgressControlSet = ExtCore.ExtCore_ControlSet_Progress_Base.GetInstance(context, ctlProgress, ctlLabel);
			// With exactly one table listed it is selected at once, which raises
			// OnSelectedIndexChanged_Table and loads its columns.
			if (ctlTables.Items.Count == 1)
			{
				ctlTables.SelectedIndex = 0;
			}

			if (AllowUpdates)
			{
				PreventJoinedColumnsFromBeingUpdated();
			}
		}

		/// <summary>
		/// History check handling is registered only after the list's PrepareAfter, and only when
		/// the history page was built.
		/// </summary>
		public override void PrepareControls_After()
		{
			if (ctlVoterHistory != null)
			{
				ctlVoterHistory.PrepareAfter();
				ctlVoterHistory.RegisterItemCheckUser_After(OnItemCheck_VoterHistory_After);
			}
		}

		/// <summary>
		/// Developers get an extra toolbar button that clears the console.
		/// </summary>
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			if (context.@global.Developer)
			{
				toolstrip.AddButton("[Internal] Clear Console", "Clear console.", null, ExtCore.ExtCore_Console.OnClick_ClearConsole);
			}
		}

		public void PreventJoinedColumnsFromBeingUpdated()
		{
		}

		/// <summary>
		/// Only one filter handler may be registered; a second call throws.
		/// </summary>
		public void RegisterUserFilter(ExtCore.ExtCore_Delegate_FormatFilter formatfilter)
		{
			if (EventHandler_UserFilter != null)
			{
				throw new ExtCore.ExtCore_Exception(null, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS", "RegisterUserFilter", 2402);
			}

			EventHandler_UserFilter += formatfilter;
		}

		/// <summary>
		/// Fills a new row's type, format and width cells from the descriptor's runtime type,
		/// tested in the order shown. Strings with SubType 43644 get the Phone Number subtype and
		/// width 100. Other strings are sized by MaxLength: up to 20 gives 50, up to 50 gives 100,
		/// longer gives 150, so 30 gives 100. Unknown types keep the caller's type text and get
		/// width 100.
		/// </summary>
		public void SetType(ExtCore.ExtCore_DescObj descobj, DataRow datarow)
		{
			if (descobj is ExtCore.ExtCore_DescDateTime)
			{
				datarow["CL043646"] = "DateTime";
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "MM/DD/YYYY";
				datarow["CL043615"] = 65;
			}
			else if (descobj is ExtCore.ExtCore_DescBool)
			{
				datarow["CL043646"] = "Boolean";
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";
				datarow["CL043615"] = 50;
			}
			else if (descobj is ExtCore.ExtCore_DescDecimal)
			{
				datarow["CL043646"] = "Decimal";
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";
				datarow["CL043615"] = 60;
			}
			else if (descobj is ExtCore.ExtCore_DescInteger)
			{
				datarow["CL043646"] = "Integer";
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";
				datarow["CL043615"] = 50;
			}
			else if (descobj is ExtCore.ExtCore_DescLong)
			{
				datarow["CL043646"] = "Long";
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";
				datarow["CL043615"] = 60;
			}
			else if (descobj is ExtCore.ExtCore_DescString)
			{
				ExtCore.ExtCore_DescString descstring = (ExtCore.ExtCore_DescString)descobj;
				datarow["CL043646"] = "Text";
				if (descobj.SubType == 43644)
				{
					datarow["CL043647"] = "Phone Number";
					datarow["CL043615"] = 100;
				}
				else
				{
					int intWidth;

					if (descstring.MaxLength <= 20)
					{
						intWidth = 50;
					}
					else if (descstring.MaxLength <= 50)
					{
						intWidth = 100;
					}
					else
					{
						intWidth = 150;
					}

					datarow["CL043615"] = intWidth;
				}

				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";
			}
			else
			{
				datarow["CL010914"] = 0;
				datarow["CL043638"] = "";
				datarow["CL043615"] = 100;
			}
		}

		/// <summary>
		/// Throws unless every non-button column of the owner grid is listed in RemoveList; the
		/// message includes the grid's column debug text.
		/// </summary>
		public void VerifyAllColumnsInRemoveList()
		{
			DataGridViewColumn datagridviewcolumn;

			for (int introw = 0; introw < datagridunitOwner.Columns.Count; introw++)
			{
				datagridviewcolumn = datagridunitOwner.GetColumn(introw);
				if (datagridviewcolumn is ExtDesk_DataGridViewButtonColumn)
				{
					continue;
				}

				int intrlIndex;
				for (intrlIndex = 0; intrlIndex < RemoveList.Count; intrlIndex++)
				{
					if ((DataGridViewColumn)((ExtCore.ExtCore_Tuple)RemoveList[intrlIndex]).Object2 == datagridviewcolumn)
					{
						break;
					}
				}

				if (intrlIndex == RemoveList.Count)
				{
					throw new ExtCore.ExtCore_Exception("core/datagridviewcolumn \"" + datagridviewcolumn.HeaderText + "\" not on remove list\n" +
					                                    datagridunitOwner.GetDebugMessage_Columns(), "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
						"VerifyAllColumnsInRemoveList", 2510);
				}
			}
		}

		/// <summary>
		/// The row count of datatableFormat must equal checked panel items, plus button rows,
		/// checked history items and attribute checks across all three columns. For example, 5
		/// items, 1 button row, 2 history and 3 attribute checks require 11 rows. On a mismatch it
		/// throws, appending the counts, every checked item and each row's names to strMessage.
		/// </summary>
		public void VerifyDataTableInSyncWithCheckedLists(string strMessage)
		{
			int intCount;

			intCount = 0;
			foreach (ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns in GroupPanelColumnsList)
			{
				ExtDesk_CheckedListPanel checkedlistpanel = grouppanelColumns.ctlColumns;
				intCount += checkedlistpanel.GetCheckedItemCount();
			}

			for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
			{
				if ((ExtCore.ExtCore_FormatColumnType) datatableFormat.Rows[introw]["CL043652"] == ExtCore.ExtCore_FormatColumnType.Button)
				{
					intCount++;
				}
			}


			if (ctlVoterHistory != null)
			{
				for (int introw = 0; introw < ctlVoterHistory.Items.Count; introw++)
				{
					if (ctlVoterHistory.GetItemChecked(introw))
					{
						intCount++;
					}
				}
			}


			if (ctlAttributes != null)
			{
				intCount += ctlAttributes.GetCheckCountAllThreeColumns(ctlAttributes.treegridview.Nodes, 0);
			}

			if (intCount == datatableFormat.Rows.Count)
			{
				return;
			}

			strMessage += "\n\n";
			strMessage += "Error, intCount = " + intCount.ToString() + ", datatableFormat.Rows.Count = " + datatableFormat.Rows.Count.ToString() + "\n\n";

			strMessage += "Checked List Panel Checked Items\n";

			foreach (ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns in GroupPanelColumnsList)
			{
				strMessage += "\n";
				strMessage += "Table: " + grouppanelColumns.sqltable.DebugName + "\n\n";

				ExtDesk_CheckedListPanel checkedlistpanel = grouppanelColumns.ctlColumns;
				for (int introw = 0; introw < checkedlistpanel.FullList.Count; introw++)
				{
					var checkedlistboxitem = (ExtDesk_ListBoxItem)checkedlistpanel.FullList[introw];
					if (checkedlistboxitem.Checked)
					{
						strMessage += checkedlistboxitem + " [" + checkedlistboxitem.ID + "]\n";
					}
				}
			}

			strMessage += "\n";
			strMessage += "datatableFormat rows\n\n";
			for (int introw = 0; introw < datatableFormat.Rows.Count; introw++)
			{
				var datarow = datatableFormat.Rows[introw];
				string strColumn;
				string strName;

				strColumn = (string)datarow["CL043655"];
				strName = (string)datarow["CL010913"];


				strMessage += strColumn + ", " + strName + "\n";
			}

			throw new ExtCore.ExtCore_Exception(strMessage, "Source\\ExtDesk_Compact\\ExtDesk_Compact_Format.CS",
				"VerifyDataTableInSyncWithCheckedLists", 2593);
		}
	}
}
