using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_GeneralExport : ExtDesk_Panel_Process
	{
		public string FilePath;
		public ExtDesk_ToolStripButton ctlFull;
		public ExtDesk_ToolStripButton ctlRelevant;
		public ExtDesk_ToolStripButton ctlTable;
		public bool CloseOnCompletion;
		private bool Exporting = false;
		private bool FlgCancel = false;
		public ExtDesk_DataGridUnit DatagridunitSelect;
		public ExtCore_DataTable DatatableSelect;
		private ExtDesk_GroupPanel_GeneralExport_Columns GroupPanelgeneralexportcolumns;
		private ExtDesk_Label ctlLabel;
		public ExtDesk_ListBox ctlTables;
		private ExtDesk_Panel PanelColumns;
		private ExtDesk_ProgressBar ctlProgress;
		private ExtCore_ArrayList GroupPanelColumnsList
		{
			get; set;
		}
		public ExtDesk_SearchPanel SearchPanel;
		private ExtCore_SqlTable sqltable;
		public ExtDesk_TabControl TabControl;
		public ExtDesk_TabPage TabPageFilter;
		private ExtDesk_TreeView ctlJoin;
		private ExtCore_ArrayList SortList { get; set; }
		private TextWriter Writer;

		public ExtDesk_Compact_GeneralExport(ExtCore_Context context, object objOwner) : base(context, objOwner)
		{
			WindowId = (int)ExtCore_Enum_Window.GeneralExport;
			WindowPreferenceVersion = 1;
			GroupPanelColumnsList = new ExtCore_ArrayList(context);
			SortList = new ExtCore_ArrayList(context);

			if (context.global.Developer)
			{
				ShowToolStrip = true;
			}
		}

		public override async  System.Threading.Tasks.Task<int> ActionCancel()
		{
			if (Exporting)
			{
				FlgCancel = true;
				return 0;
			}
			else
			{
				StandardCancel();
				return 0;
			}
        }

		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			if (GetCheckCount() == 0)
			{
				throw new ExtCore_Exception((string)null);
			}

			Button_Cancel.Extension.PerformLockProcessing = false;
			Button_Process.Enabled = false;
			try
			{
				return Export();
			}
			finally
			{
				Button_Cancel.Extension.PerformLockProcessing = true;
				Button_Process.Enabled = true;
			}
		}

		public void CreatePage_Format(ExtDesk_TabControl tabcontrol)
		{
			DatatableSelect = new ExtCore_DataTable(context);

			DatatableSelect.CreateColumn("CL010913", typeof(string));
			DatatableSelect.CreateColumn("CL010914", typeof(string));
			DatatableSelect.CreateColumn("CL011086", typeof(bool));
			DatatableSelect.CreateColumn("CL042371", typeof(bool));
			DatatableSelect.CreateColumn("CL021146", typeof(object));

			var tabpage = tabcontrol.CreateTabPage("Format");
			var layout = tabpage.OpenLayout();
			var groupPanel_Locator_And_Filters = layout.OpenGroupPanel("Columns", ExtDesk_Icon.properties24, tabpage.Width - 10, tabpage.Height-10);
			DatagridunitSelect = new ExtDesk_DataGridUnit(context);
			DatagridunitSelect.PrepareBase();

			DatagridunitSelect.Width = groupPanel_Locator_And_Filters.panel.Width - 10;
			DatagridunitSelect.Height = groupPanel_Locator_And_Filters.panel.Height - 10;
			DatagridunitSelect.Top = 5;
			DatagridunitSelect.Left = 5;
			DatagridunitSelect.SetDataSource(DatatableSelect);
			DatagridunitSelect.AnchorAllSides();
			DatagridunitSelect.CaptionText = "Columns";
			DatagridunitSelect.ReadOnly = false;
			DatagridunitSelect.PrepareHandlers();

			DatagridunitSelect.CreateTextBoxColumn(ExtCore_DataColId.exportdatagridcolumn, "CL010913", "Column", 200);

			var datagridviewcomboboxcolumnFormat = DatagridunitSelect.CreateComboBoxColumn(ExtCore_DataColId.exportdatagridformat, "CL010914", "Format", 180);
			datagridviewcomboboxcolumnFormat.ReadOnly = false;
			datagridviewcomboboxcolumnFormat.Items.Add("MM/DD/YYYY");
			datagridviewcomboboxcolumnFormat.Items.Add("MM/DD/YYYY HH:MM:SS");
			datagridviewcomboboxcolumnFormat.Items.Add("MM/DD/YYYY HH:MM:SS TT");
			datagridviewcomboboxcolumnFormat.Items.Add("MM/DD/YYYY HH:MM");
			datagridviewcomboboxcolumnFormat.Items.Add("MM/DD/YYYY HH:MM TT");
			datagridviewcomboboxcolumnFormat.Items.Add("YYYY/MM/DD");
			datagridviewcomboboxcolumnFormat.Items.Add("YYYY/MM/DD HH:MM:SS");
			datagridviewcomboboxcolumnFormat.Items.Add("YYYY/MM/DD HH:MM:SS TT");
			datagridviewcomboboxcolumnFormat.Items.Add("YYYY/MM/DD HH:MM");
			datagridviewcomboboxcolumnFormat.Items.Add("YYYY/MM/DD HH:MM TT");
			datagridviewcomboboxcolumnFormat.Items.Add("HH:MM");
			datagridviewcomboboxcolumnFormat.Items.Add("HH:MM TT");
			datagridviewcomboboxcolumnFormat.Items.Add("Text");

			var datagridviewcheckboxcolumn_Sort = DatagridunitSelect.CreateCheckBoxColumn(ExtCore_DataColId.exportdatagridsort, "CL011086", "Sort", 60);
			datagridviewcheckboxcolumn_Sort.ReadOnly = false;
			datagridviewcheckboxcolumn_Sort.BoolChanged = OnClick_Sort;

			var datagridviewcheckboxcolumn_Quoted = DatagridunitSelect.CreateCheckBoxColumn(ExtCore_DataColId.exportdatagridquoted, "CL042371", "Quoted", 60);
			datagridviewcheckboxcolumn_Quoted.ReadOnly = false;

			groupPanel_Locator_And_Filters.panel.Controls.Add(DatagridunitSelect);

			layout.CloseGroupPanel();
			groupPanel_Locator_And_Filters.HeaderOnly = true;
			groupPanel_Locator_And_Filters.AnchorAllSides();

			tabpage.CloseLayout();
		}

		public void CreatePage_Select(ExtDesk_TabControl tabcontrol)
		{
			var tabpage = tabcontrol.CreateTabPage("Select");
			var layout = tabpage.OpenLayout();

			layout.OpenColumn();

			layout.y = layout.y + 5;
			var groupPanelTable = layout.OpenGroupPanel("Table", ExtDesk_Icon.table24, 300, 150);
			layout.y = layout.y + 5;
			ctlTables = layout.CreateListBox(230, 130);
			ctlTables.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Table);

			ctlTables.AnchorAllSides();
			ctlTables.Sorted = true;
			layout.NewLine();
			layout.CloseGroupPanel();
			groupPanelTable.HeaderOnly = true;
			groupPanelTable.AnchorAllButRight();

			layout.y = layout.y + 5;
			var groupPanel_JoinTree = layout.OpenGroupPanel("Joined Tables", ExtDesk_Icon.connect24, 300, 156);
			layout.y = layout.y + 5;
			ctlJoin = layout.CreateTreeView(230, 126);
			ctlJoin.LinkOnSingleClick = true;

			layout.CloseGroupPanel();
			groupPanel_JoinTree.HeaderOnly = true;
			groupPanel_JoinTree.AnchorBottomLeft();

			layout.CloseColumn();

			layout.OpenColumn();

			layout.y = layout.y + 5;
			PanelColumns = layout.CreatePanel(300, 320);
			PanelColumns.AnchorAllSides();

			GroupPanelgeneralexportcolumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);

			PanelColumns.Controls.Add(GroupPanelgeneralexportcolumns);

			GroupPanelgeneralexportcolumns.Prepare();

			layout.NewLine();
			layout.CloseColumn();

			tabpage.CloseLayout();
		}

		private DialogResult Export()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.InitialDirectory = ExtCore_User.GetRegistry(context, (int)ExtCore_Enum_Key.ExportDirectory_General, Directory.GetCurrentDirectory());

			saveFileDialog.FileName = sqltable.DisplayName + ".csv";

			ExtDesk_FileDialogFilter fdf = new ExtDesk_FileDialogFilter();

			fdf.AddFilterItem("csv files (*.csv)", "*.csv*", ".csv");
			fdf.SetFilterIndex();
			fdf.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
			fdf.AddFilterItem("All files (*.*)", "*.*", null);

			saveFileDialog.SetDialogFilter(fdf);

			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				ctlLabel.Text = "";
				return DialogResult.Abort;
			}

			var tuple = saveFileDialog.GetValidatedPath();

			var intReturnCode = tuple.Item1;
			var abspath = tuple.Item2;

			if (intReturnCode != 0)
			{
				return DialogResult.Abort;
			}

			string registryDirectory = Path.GetDirectoryName(abspath);

			if (saveFileDialog.InitialDirectory != registryDirectory)
			{
				ExtCore_User.SetRegistry(context, (int)ExtCore_Enum_Key.ExportDirectory_General, registryDirectory);
			}

			sqltable.Reset();

			foreach (DataRow row in DatatableSelect.Rows)
			{
				var desc = (ExtCore_DescObj)row["CL021146"];

				if (!desc.Selected)
				{
					sqltable.SelectColumn(desc);
				}
			}

			sqltable.CreateDataTable();

			try
			{
				var fileinfo = new FileInfo(abspath);
				Writer = fileinfo.CreateText();
			}
			catch (Exception)
			{
				ExtDesk_Util.DisplayError(this, "Error attempting to create file " + '"' + abspath + '"' + " - may already be opened by another process.");
				return DialogResult.Abort;
			}

			FlgCancel = false;

			int intRows;

			try
			{
				Exporting = true;
				intRows = Export_Table();
			}
			catch (Exception ex)
			{
				throw new Exception(ExtCore_Debug.GetSourceLoc() + "Error attempting to write file.  Error = " + ex.GetMessage());
			}
			finally
			{
				Exporting = false;
				Writer.Flush();
				Writer.Close();
			}

			if (FlgCancel)
			{
				ctlProgress.Value = 0;
				ExtCore_Util.DisplayWarning(context, this, "The export was cancelled before completing. The file" + '\n' + '"' + abspath + '"' + " is incomplete.");
				return DialogResult.Abort;
			}

			ctlLabel.Text = "Table " + '"' + sqltable.DisplayName + '"' + " exported to file " + '"' + abspath + '"' + " -- " + intRows.ToString() + " rows written.";
			ExtCore_Util.DisplayResult(context, this, ctlLabel.Text);

			if (CloseOnCompletion)
			{
				return DialogResult.OK;
			}
			else
			{
				return DialogResult.Abort;
			}
		}

		public void Export_Heading()
		{
			string strLine = "";

			foreach (ExtCore_DescObj desc in sqltable.FullSelectList)
			{
				if (strLine != "")
				{
					strLine = strLine + ',';
				}

				strLine = strLine + desc.GetQualifiedDisplayName();
			}

			Writer.WriteLine(strLine);
		}

		public void Export_Row()
		{
			string format = null;
			string strLine = "";
			ExtCore_DescObj desc = null;
			bool quoted = false;

			foreach (DataRow row in DatatableSelect.Rows)
			{
				desc = (ExtCore_DescObj)row["CL021146"];
				format = (string)row["CL010914"];
				quoted = (bool)row["CL042371"];

				if (strLine != "")
				{
					strLine = strLine + ',';
				}

				strLine = strLine + desc.GetExportValue(format, quoted);
			}

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - " + strLine);

			Writer.WriteLine(strLine);
		}

		private int Export_Table()
		{
			int intRows;
			int intReadRows = 0;
			ExtCore_SqlConn GetrowSqlConn = null;

			ctlLabel.Text = "Creating file...";
			Export_Heading();

			if (SearchPanel != null)
			{
				sqltable.strWhere = SearchPanel.GetSql();
			}

			if (SortList.Count == 0)
			{
				sqltable.SetDefaultOrder();
			}
			else
			{
				sqltable.strOrder = GetSortOrder();
			}

			sqltable.LockPrimaryConnection(ref GetrowSqlConn);
			try
			{
				intRows = sqltable.GetCountNet20(GetrowSqlConn, out sqltable.SPID);

				sqltable.OpenReader(GetrowSqlConn);
				try
				{
					ctlProgress.Minimum = 0;
					ctlProgress.Maximum = intRows;
					ctlProgress.Value = 0;

					while (sqltable.ReadNext())
					{
						if (FlgCancel)
						{
							sqltable.SqlKill(sqltable.SPID);
							break;
						}

						Export_Row();
						intReadRows = intReadRows + 1;
						ProgressStep();
						ctlLabel.Text = "Exporting table " + '"' + sqltable.DisplayName + '"' + ", " + intReadRows.ToString() + " of " + intRows.ToString() + " written.";
					}
				}
				finally
				{
					sqltable.CloseReader(GetrowSqlConn);
				}
			}
			finally
			{
				sqltable.UnlockPrimaryConnection(ref GetrowSqlConn);
			}		
			return intReadRows;
		}

		protected override void Dispose(bool disposing)
		{
			if (this.IsDisposed)
				return;

			if (disposing)
			{
				Dispose_JoinTree();
			}

			base.Dispose(disposing);
		}

		public void Dispose_JoinTree()
		{
			foreach (ExtDesk_GroupPanel_GeneralExport_Columns groupPanel in GroupPanelColumnsList)
			{
				groupPanel.Dispose();
			}
			GroupPanelColumnsList.Clear();
		}

		public int GetCheckCount()
		{
			int checkCount = 0;
			ExtDesk_GroupPanel_GeneralExport_Columns groupPanel;
			for (int i = 0; i < GroupPanelColumnsList.Count; i++)
			{
				groupPanel = (ExtDesk_GroupPanel_GeneralExport_Columns)GroupPanelColumnsList[i];
				checkCount = checkCount + groupPanel.ctlColumns.CheckCount;
			}
			return checkCount;
		}

		public string GetSortOrder()
		{
			string strSortColumn = "";
			foreach (ExtCore_DescObj desc in SortList)
			{
				if (strSortColumn != "")
				{
					strSortColumn = strSortColumn + ',';
				}

				strSortColumn = strSortColumn + desc.SqlColName;
			}
			return strSortColumn;
		}

		private void LoadColumns(ExtCore_SqlTable sqltableParm, ExtDesk_CheckedListPanel checkedlistpanel)
		{
			sqltableParm.CreatePropertyDescriptors();
			foreach (ExtCore_DescObj desc in sqltableParm.FieldList)
			{
				if 
				(
					!desc.Hidden &&
					!desc.SkipWhenSelectingAll && 
					!(desc is ExtCore_DescImage) &&
					!desc.DisplayName.StartsWith("Misc") &&
					!desc.DisplayName.StartsWith("Reuse") &&
					!desc.DisplayName.StartsWith("Retired_") && 
					!desc.Legacy && 
					!desc.Retired &&
					context.global.FilterDescriptor(sqltable, desc)
				)
				{
					if 
					(
						!(desc is ExtCore_DescString) || 
						!((ExtCore_DescString)desc).Encrypt
					)
					{
						var listboxitem = checkedlistpanel.AddFullInSequence(desc.DisplayName, desc.ColumnId, desc, false);
						if (desc.IsDerived)
						{
							listboxitem.IncludeWhenSelectingAll = false;
						}
                    }
				}
			}
			checkedlistpanel.ShowAll();
		}

		public void LoadJoinTree()
		{
			Dispose_JoinTree();
			ctlJoin.Nodes.Clear();
			GroupPanelColumnsList.Clear();
			if (0 == sqltable.JoinList.Count)
			{
				ctlJoin.Enabled = false;

				GroupPanelgeneralexportcolumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);

				PanelColumns.Controls.Add(GroupPanelgeneralexportcolumns);

				GroupPanelgeneralexportcolumns.Prepare();

				GroupPanelgeneralexportcolumns.ctlColumns.RegisterCheckedCountChanged(OnCheckCountChanged);

				LoadColumns(sqltable, GroupPanelgeneralexportcolumns.ctlColumns);
				GroupPanelgeneralexportcolumns.ctlColumns.SetEnabledStatus();

				GroupPanelColumnsList.Add(GroupPanelgeneralexportcolumns);

				GroupPanelgeneralexportcolumns.ctlColumns.RegisterItemCheck_Legacy(OnItemCheck);
				return;
			}

			ctlJoin.Enabled = true;
			var treenode = LoadJoinTree(sqltable, ctlJoin.Nodes);
			ctlJoin.SelectedNode = treenode;

			GroupPanelgeneralexportcolumns = (ExtDesk_GroupPanel_GeneralExport_Columns)treenode.TagAlternate2;

			PanelColumns.Controls.Add(GroupPanelgeneralexportcolumns);
		}

		public ExtDesk_TreeNode LoadJoinTree(ExtCore_SqlTable sqltableParm, TreeNodeCollection treenodecollection)
		{
			var treenode = new ExtDesk_TreeNode(context);

			treenode.Text = sqltableParm.DisplayName;

			treenode.ImageIndex = ctlJoin.AddImageIfNeeded(ExtDesk_Icon.table16);

			var groupPanel = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
			PanelColumns.Controls.Add(groupPanel);
			groupPanel.Prepare();
			groupPanel.Text = "Columns" + " [" + sqltableParm.DisplayName + "]";
			PanelColumns.Controls.Clear();

			groupPanel.ctlColumns.RegisterCheckedCountChanged(OnCheckCountChanged);

			treenode.Tag = (ExtDesk_Delegate_TreeNode)OnSelect_Join;
			treenode.TagAlternate = sqltableParm;
			treenode.TagAlternate2 = groupPanel;

			LoadColumns(sqltableParm, groupPanel.ctlColumns);
			groupPanel.ctlColumns.SetEnabledStatus();

			GroupPanelColumnsList.Add(groupPanel);

			treenodecollection.Add(treenode);

			groupPanel.ctlColumns.RegisterItemCheck_Legacy(OnItemCheck);

			ExtCore_SqlJoin sqljoin;

			for (var i = 0; i < sqltableParm.JoinList.Count; i++)
			{
				sqljoin = sqltableParm.JoinList[i];

				LoadJoinTree(sqljoin.sqltable, treenode.Nodes);
			}

			if (sqltableParm.JoinList.Count != 0)
			{
				treenode.Expand();
			}

			return treenode;
		}

		public void LoadTables_All()
		{
			var flgFound = false;
			foreach (ExtCore_SqlTable sqltableTemp in context.global.TableList)
			{
				if ((sqltableTemp.sqldatabase == context.global.sqldatabasePrimary)
				&& ((!sqltableTemp.RegisteredDatabasesOnly || sqltableTemp.IsDatabaseRegistered(sqltableTemp.sqldatabase.DatabaseNameProperty)))
				&& (sqltableTemp.SkipExport == false))
				{
					if (sqltableTemp.ApplicationModes.Count > 0)
					{
						flgFound = false;

						foreach (int intAppMode in sqltableTemp.ApplicationModes)
						{
							if (intAppMode == context.global.ApplMode)
							{
								flgFound = true;
								break;
							}
						}

						if (!flgFound)
						{
							continue;
						}
					}
					ctlTables.Add(sqltableTemp.DisplayName, null, 0, sqltableTemp);
				}
			}
		}

        public void LoadTables_Single(ExtCore_SqlTable sqltableParm)
        {
            ctlTables.Add(sqltableParm.DisplayName, null, 0, sqltableParm);
        }

        public void OnCheckCountChanged(object sender, EventArgs eventargs)
		{
			GetCheckCount();
			SetEnableStatus();
			ctlLabel.Text = "";
			ctlProgress.Value = 0;
		}

		public void OnClick_Sort(int intRow, int intCol, bool flgChecked)
		{
			var desc = (ExtCore_DescObj)DatatableSelect.Rows[intRow]["CL021146"];
			if (flgChecked)
			{
				SortList.Add(desc);
			}
			else
			{
				SortList.Remove(desc);
			}
		}
		
		public void OnExport_Full(object sender, EventArgs eventargs)
		{
			ctlRelevant.SetCheckedWithoutFiringEvents(false);
			ctlTable.SetCheckedWithoutFiringEvents(false);
		}

		public void OnExport_Relevant(object sender, EventArgs eventargs)
		{
			ctlFull.SetCheckedWithoutFiringEvents(false);
			ctlTable.SetCheckedWithoutFiringEvents(false);
			OnExport_Relevant_GetOuputFolder();
		}

		public void OnExport_Relevant_GetOuputFolder()
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.ShowNewFolderButton = false;
			folderBrowserDialog.SelectedPath = "c:\\temp\\";
			folderBrowserDialog.Description = "Select folder to send your data to";
			if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel)
			{
				MessageBox.Show("Canceled export of all data.");
				return;
			}
			FilePath = folderBrowserDialog.SelectedPath;
		}

		public void OnExport_Relevant_GetTable(ExtCore_SqlTable sqltableSource)
		{
			sqltable = sqltableSource.CreateExportTable();

			SetSearchPanel();
			PanelColumns.Controls.Clear();
			LoadJoinTree();
			if (sqltable.JoinList.Count != 0)
			{
				ctlJoin.Focus();
			}
			DatatableSelect.Clear();
			ctlLabel.Text = "";
			ctlProgress.Value = 0;
			Button_Process.Enabled = false;
		}

		public void OnExport_Table(object sender, EventArgs eventargs)
		{
			ctlRelevant.SetCheckedWithoutFiringEvents(false);
			ctlFull.SetCheckedWithoutFiringEvents(false);
		}

		public void OnItemCheck(object sender, ItemCheckEventArgs itemcheckeventargs)
		{
			DataRow row;

			var desc = (ExtCore_DescObj)((ExtDesk_ListBoxItem)GroupPanelgeneralexportcolumns.ctlColumns.Items[itemcheckeventargs.Index]).Tag;

			if (itemcheckeventargs.CurrentValue == CheckState.Checked)
			{
				row = (DataRow)desc.Tag;
				DatatableSelect.Rows.Remove(row);
				desc.Tag = null;
			}
			else
			{
				row = DatatableSelect.NewRow();

				row["CL010913"] = desc.GetQualifiedDisplayName();
				row["CL011086"] = false;
				row["CL021146"] = desc;

				DatatableSelect.Rows.Add(row);

				if (desc is ExtCore_DescDateTime)
				{
					row["CL010914"] = "MM/DD/YYYY HH:MM TT";
					row["CL042371"] = false;
				}
				else
				{
					row["CL010914"] = "Text";
					row["CL042371"] = true;
				}

				desc.Tag = row;
			}
		}

		public void OnLoad(object sender, EventArgs evArgs)
		{
			if (1 == ctlTables.Items.Count)
			{
				ctlTables.SelectedIndex = 0;
			}
		}

		public virtual void OnSelect_Join(ExtDesk_TreeNode treenode)
		{
			PanelColumns.Controls.Clear();
			GroupPanelgeneralexportcolumns = (ExtDesk_GroupPanel_GeneralExport_Columns)treenode.TagAlternate2;
			PanelColumns.Controls.Add(GroupPanelgeneralexportcolumns);
		}

		public void OnSelectedIndexChanged_Table(object sender, EventArgs evArgs)
		{
			var listboxitem = ctlTables.GetItem();
			var sqltableSource = (ExtCore_SqlTable)listboxitem.Tag;
            sqltable = sqltableSource.CreateExportTable();

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " sqltablesource " + sqltableSource);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " listboxitem.tag " + listboxitem.Tag);

			SetSearchPanel();
			PanelColumns.Controls.Clear();
			LoadJoinTree();
			if (sqltable.JoinList.Count != 0)
			{
				ctlJoin.Focus();
			}
			DatatableSelect.Clear();
			ctlLabel.Text = "";
			ctlProgress.Value = 0;
			Button_Process.Enabled = false;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SupportsResizing = true;
			Text = " Export Utility";

			layout.OpenSection();

			TabControl = new ExtDesk_TabControl(context);
			TabControl.AnchorAllSides();
			layout.PlaceControl(TabControl, 620, 340);

			CreatePage_Select(TabControl);
			CreatePage_Format(TabControl);

			layout.CloseSection();

			layout.OpenSection();

			layout.OpenColumn();

			layout.y = layout.y + 3;
			var groupPanel_Results = layout.OpenGroupPanel("Progress", ExtDesk_Icon.progress_bar_24, 610, 90);

			layout.y = layout.y + 5;
			ctlProgress = layout.CreateProgressBar(540, 12);
			ctlProgress.Step = 1;
			layout.NewLine();
			layout.y = layout.y + 5;
			ctlLabel = layout.CreateLabel("Please select a table to export", 540, 40);
			layout.NewLine();
			layout.CloseGroupPanel();
			groupPanel_Results.HeaderOnly = true;
			groupPanel_Results.AnchorAllButTop();
			layout.CloseColumn();

			layout.CloseSection();

			if (1 == ctlTables.Items.Count)
			{
				ctlTables.SelectedIndex = 0;
			}
		}

		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			ctlRelevant = toolstrip.AddButton("Relevant", "Export relevant data in a format usable in a spreadsheet (i.e, in a non-normalized format" + " with the joining of significant fields from other tables)", null, OnExport_Relevant);
			ctlFull = toolstrip.AddButton("Full", "Export full database as stored (i.e., in a normalized format)", null, OnExport_Full);

			ctlTable = toolstrip.AddButton("Table", "Export a specific table, with the possibility of joining" + " other relevant tables, in a specified format", null, OnExport_Table);

			ctlFull.CheckOnClick = true;
			ctlRelevant.CheckOnClick = true;
			ctlTable.CheckOnClick = true;
			ctlTable.SetCheckedWithoutFiringEvents(true);
		}

		public void ProgressStep()
		{
			ctlProgress.PerformStep();
            ExtCore_Application.DoEvents(context);
		}

		public override void SetEnableStatus()
		{
			if (GetCheckCount() == 0)
			{
				Button_Process.Enabled = false;
				return;
			}

			Button_Process.Enabled = true;
		}

		public void SetSearchPanel()
		{
			try
			{
                sqltable.DoEvents = false;
                SearchPanel = ExtDesk_SqlTable.GetSearchRoot(sqltable);
            }
            finally
			{
                sqltable.DoEvents = true;
            }

            if (null == SearchPanel)
			{
				if (null != TabPageFilter)
				{
					TabControl.Controls.Remove(TabPageFilter);
					TabPageFilter.Dispose();
					TabPageFilter = null;
				}
				return;
			}

			if (null == TabPageFilter)
			{
				TabPageFilter = TabControl.CreateTabPage("Filter");
			}
			else
			{
				ExtDesk_SearchPanel oldSearchPanel = (ExtDesk_SearchPanel)TabPageFilter.Controls[0];
				TabPageFilter.Controls.Clear();
				oldSearchPanel.Dispose();
			}

			SearchPanel.Size = TabPageFilter.ClientSize;
			SearchPanel.AnchorAllSides();
			SearchPanel.Clear();

			TabPageFilter.Controls.Add(SearchPanel);
		}

	}
}
