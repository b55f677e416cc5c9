using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;

public class ExtDesk_Compact_CreatePivotTable : ExtDesk_Panel_Process
{
    private bool FlgLoadFrom;

    public ExtDesk_CheckBox ctlIncludeCount;

    public ExtDesk_CheckedListPanel checkedlistpanelColHeader;

    public ExtDesk_CheckedListPanel checkedlistpanelData;

    public ExtDesk_CheckedListPanel checkedlistpanelRowHeader;

    public ExtDesk_DataGridUnit datagridunitColHeader;

    public ExtDesk_DataGridUnit datagridunitData;

    public ExtDesk_DataGridUnit datagridunitOwner;

    public ExtDesk_DataGridUnit datagridunitRowHeader;

    public ExtDesk_TabControl tabcontrol;

    public ExtDesk_TabPage tabpageRows, tabpageColumns, tabpageData;

    public ExtCore_DataTable DatatableColHeader;

    public ExtCore_DataTable DatatableData;

    public ExtCore_DataTable DatatableRowHeader;

    public ExtCore_SqlTable sqltableCurrent;

    public ArrayList ArraySort;

    public string StrSortLine = "";

    public ExtDesk_Compact_CreatePivotTable(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
    {
        WindowId = 51908;
        WindowPreferenceVersion = 1;
        IncludeProgressBar = true;
        IncludePhaseProgressBar = true;
        ProgressBarWidth = 488;
        InitialOverallText = "Waiting for user input...";
    }
    
    public override DialogResult ActionProcess(object sender, EventArgs evArgs)
	{
		if (DatatableRowHeader.Rows.Count == 0)
		{
			ExtDesk_Util.DisplayError("Please select rows(s) for pivot operation.");
			return DialogResult.Abort;
		}
		ExtCore_Pivot extCorePivot;
		var extCorePivotRow = new ExtCore_PivotRow(context);
		for (var i = 0; i < DatatableRowHeader.Rows.Count; i++)
		{
			var dataRow = DatatableRowHeader.Rows[i];
			var extCorePivotRowDetail = new ExtCore_PivotRowDetail(context);
			extCorePivotRowDetail.descobj = (ExtCore_DescObj)dataRow[ExtCore_Pivot._CL_DescObj];
			extCorePivotRowDetail.HeaderText = (string)dataRow[ExtCore_Pivot._CL_Heading];
			extCorePivotRowDetail.Width = (int)dataRow[ExtCore_Pivot._CL_Width];
			extCorePivotRowDetail.WordWrap = (bool)dataRow[ExtCore_Pivot._CL_WordWrap];
			extCorePivotRow.arraylistDetail.Add(extCorePivotRowDetail);
		}
		ExtCore_DescObj extCoreDescObj = null;
		string text = null;
		if (DatatableColHeader.Rows.Count != 0)
		{
			var dataRow = DatatableColHeader.Rows[0];
			extCoreDescObj = (ExtCore_DescObj)dataRow[ExtCore_Pivot._CL_DescObj];
			text = (string)dataRow[ExtCore_Pivot._CL_Heading];
		}
		if (!ctlIncludeCount.Checked && DatatableData.Rows.Count == 0)
		{
			ExtDesk_Util.DisplayError("Please select information desired on 'Data' page.  Check 'Show count of occurrences' and/or column-specific information.");
			return DialogResult.Abort;
		}
		SetTextOverall("Preparing pivot table...");
		ResetOverall(12);
		ExtCore_SqlTable_Pivot extCoreSqlTablePivot;
		try
		{
			var extCorePivotInfo = new ExtCore_PivotInfo(context);
			extCorePivotInfo.IncludeCount = ctlIncludeCount.Checked;
			for (var i = 0; i < DatatableData.Rows.Count; i++)
			{
				var dataRow = DatatableData.Rows[i];
				var extCorePivotInfoDetail = new ExtCore_PivotInfoDetail(context);
				extCorePivotInfoDetail.descobj = (ExtCore_DescObj)dataRow[ExtCore_Pivot._CL_DescObj];
				extCorePivotInfoDetail.IncludeTotal = (bool)dataRow[ExtCore_Pivot._CL_Total];
				extCorePivotInfoDetail.IncludeTotal = true;
				extCorePivotInfoDetail.HeaderText = (string)dataRow[ExtCore_Pivot._CL_Heading];
				extCorePivotInfo.arraylistDetail.Add(extCorePivotInfoDetail);
			}
			
			extCorePivot = new ExtCore_Pivot(context, sqltableCurrent);
            if (ControlSet_Phase == null) throw new ExtCore_Exception(null);
            extCoreSqlTablePivot = extCorePivot.GetPivotTable(ControlSet_Phase, extCorePivotRow, extCoreDescObj, extCorePivotInfo);
            
			if (CancelFlag)
			{
				return DialogResult.Abort;
			}
			var wordWrapSetting = false;
			if (datagridunitOwner.WordWrapSetting)
			{
				for (var j = 0; j < extCoreSqlTablePivot.PivotRowLabels.Count; j++)
				{
					var extCorePivotRowLabel = extCoreSqlTablePivot.PivotRowLabels[j];
					if (extCorePivotRowLabel.WordWrap)
					{
						wordWrapSetting = true;
					}
				}
			}
			var extDeskCompactPivotTable = new ExtDesk_Compact_PivotTable(context, formCreator);
			extDeskCompactPivotTable.WordWrapSetting = wordWrapSetting;
			extDeskCompactPivotTable.Prepare();
			var extDeskDataGridUnit = extDeskCompactPivotTable.Datagridunit;
			extDeskDataGridUnit.SetDataSource(extCoreSqlTablePivot);
			if (AutoProcess)
			{
				extDeskDataGridUnit.SetCaptionText(Text);
				extDeskCompactPivotTable.Text = Text;
			}
			else
			{
				extDeskDataGridUnit.SetCaptionText(extCorePivot.GetPivotTableTitle(extCorePivotRow, extCoreDescObj, text, extCorePivotInfo));
				extDeskCompactPivotTable.Text = extDeskDataGridUnit.CaptionText;
			}
			extDeskDataGridUnit.CreateIncludeColumn();
			var num = extCoreSqlTablePivot.PivotRowLabels.Count + extCoreSqlTablePivot.ColumnTotalDescriptors.Count + extCoreSqlTablePivot.ColumnDescriptors.Count;
			var num2 = 1;
			ResetPhase("", num, true);
			for (var k = 0; k < extCoreSqlTablePivot.PivotRowLabels.Count; k++)
			{
				StepPhase("Creating grid column " + num2 + " of " + num + " columns ...");
				if (CancelFlag)
				{
					return DialogResult.Abort;
				}
				var extCorePivotRowLabel = extCoreSqlTablePivot.PivotRowLabels[k];
				var extCoreDescObj2 = extCorePivotRowLabel.DescObj;
				var extDeskDataGridViewColumn = extDeskDataGridUnit.CreateTextBoxColumn(extCoreDescObj2, extCoreDescObj2.DisplayName, extCorePivotRowLabel.Width);
				extDeskDataGridViewColumn.Extension.WordWrap = extCorePivotRowLabel.WordWrap;
				num2++;
			}
			for (var l = 0; l < extCoreSqlTablePivot.ColumnTotalDescriptors.Count; l++)
			{
				StepPhase("Creating grid column " + num2 + " of " + num + " columns ...");
				if (CancelFlag)
				{
					return DialogResult.Abort;
				}
				var extCoreDescObjColumn = extCoreSqlTablePivot.ColumnTotalDescriptors[l];
				if (extCoreDescObjColumn is ExtCore_DescInteger)
				{
					extDeskDataGridUnit.CreateTextBoxColumn_Format0(extCoreDescObjColumn, extCoreDescObjColumn.DisplayName, 80);
					extDeskDataGridUnit.ActivateSummary_Total();
				}
				else if (extCoreDescObjColumn is ExtCore_DescLong)
				{
					extDeskDataGridUnit.CreateTextBoxColumn_Format0(extCoreDescObjColumn, extCoreDescObjColumn.DisplayName, 80);
					extDeskDataGridUnit.ActivateSummary_Total();
				}
				else if (extCoreDescObjColumn is ExtCore_DescDecimal)
				{
					extDeskDataGridUnit.CreateDecimalColumn(extCoreDescObjColumn, extCoreDescObjColumn.DisplayName, 80);
					extDeskDataGridUnit.ActivateSummary_Total();
				}
				else
				{
					throw new ExtCore_Exception("missing code");
				}
				num2++;
			}
			extDeskDataGridUnit.Freeze();
			for (var m = 0; m < extCoreSqlTablePivot.ColumnDescriptors.Count; m++)
			{
				StepPhase("Creating grid column " + num2 + " of " + num + " columns ...");
				if (CancelFlag)
				{
					return DialogResult.Abort;
				}
				var extCoreDescObjColumn = extCoreSqlTablePivot.ColumnDescriptors[m];
				if (extCoreDescObjColumn is ExtCore_DescInteger)
				{
					extDeskDataGridUnit.CreateTextBoxColumn_Format0(extCoreDescObjColumn, extCoreDescObjColumn.DisplayName, 80);
					extDeskDataGridUnit.ActivateSummary_Total();
				}
				else if (extCoreDescObjColumn is ExtCore_DescLong)
				{
					extDeskDataGridUnit.CreateTextBoxColumn_Format0(extCoreDescObjColumn, extCoreDescObjColumn.DisplayName, 80);
					extDeskDataGridUnit.ActivateSummary_Total();
				}
				else if (extCoreDescObjColumn is ExtCore_DescDecimal)
				{
					extDeskDataGridUnit.CreateDecimalColumn(extCoreDescObjColumn, extCoreDescObjColumn.DisplayName, 80);
					extDeskDataGridUnit.ActivateSummary_Total();
				}
				else
				{
					throw new ExtCore_Exception("missing code");
				}
				num2++;
			}
			ResetPhase("Creating summary grid...", 1, true);
			extDeskDataGridUnit.PrepareSummaryGrid();
			extDeskDataGridUnit.PrepareHandlers();
			ResetPhase("Launching form...", 1, true);
			extDeskCompactPivotTable.LaunchAsMDIForm(null);
			if (extDeskDataGridUnit.WordWrapSetting)
			{
				extDeskDataGridUnit.SetAutoSizeRowsAsAppropriate();
			}
		}
		finally
		{
			if (CancelFlag && !AutoProcess)
			{
				string text2 = "The pivot build operation has been cancelled.  ";
				text2 += "The form has been left active so that you can further refine your pivot specifications and restart the build process.  ";
				text2 += "If you'd like to end this process, please press Cancel again.";
				ExtCore_Util.DisplayResult(context, text2);
				ResetForm();
			}
		}
		return DialogResult.OK;
	}

    private void Load(ExtDesk_CheckedListPanel checkedlistpanel)
	{
		foreach (DataGridViewColumn dataGridViewColumn in datagridunitOwner.Columns)
		{
			if (!(dataGridViewColumn is ExtDesk_DataGridViewButtonColumn))
			{
				var extCoreDescObj = sqltableCurrent.FindSelectedColumnByGridColName(dataGridViewColumn.Name);
				if (extCoreDescObj == null)
				{
					throw new ExtCore_Exception(null);
				}
				if (extCoreDescObj != sqltableCurrent.Include && !(extCoreDescObj is ExtCore_DescImage) && !(extCoreDescObj is ExtCore_DescXml))
				{
					var str = dataGridViewColumn.HeaderText;
					str = str.Replace("- ", "");
                    var listBoxItem = checkedlistpanel.AddFull(str.ToString(), extCoreDescObj.ColumnId, extCoreDescObj, false);
					listBoxItem.Tag2 = dataGridViewColumn;
				}
			}
		}
		checkedlistpanel.ShowAll();
    }

    private void Load_Data(ExtDesk_CheckedListPanel checkedlistpanel)
    {
        foreach (DataGridViewColumn dataGridViewColumn in datagridunitOwner.Columns)
        {
            if (!(dataGridViewColumn is ExtDesk_DataGridViewButtonColumn) && dataGridViewColumn.Visible)
            {
                var extCoreDescObj = sqltableCurrent.FindSelectedColumnByGridColName(dataGridViewColumn.Name);
                if (!extCoreDescObj.OwnerTable.ConstraintsDefined)
                {
                    extCoreDescObj.OwnerTable.DefineConstraints();
                }
                if (extCoreDescObj == null)
                {
                    throw new ExtCore_Exception(null);
                }
                if (extCoreDescObj != sqltableCurrent.Include && extCoreDescObj.IsSummable)
                {
                    checkedlistpanel.AddFullInSequence(dataGridViewColumn.HeaderText, extCoreDescObj.ColumnId, extCoreDescObj, false);
                }
            }
        }
        checkedlistpanel.ShowAll();
    }

    public void OnCheckedChanged_IncludeCount(object sender, EventArgs eventargs)
	{
		SetEnableStatus();
	}

    public void OnCheckItem_Columns(object sender, ItemCheckEventArgs itemcheckeventargs)
    {
        if (FlgLoadFrom)
        {
            return;
        }
        DataRow dataRow;
        var listBoxItem = (ExtDesk_ListBoxItem)checkedlistpanelColHeader.Items[itemcheckeventargs.Index];
        var extCoreDescObj = (ExtCore_DescObj)listBoxItem.Tag;
        if (itemcheckeventargs.CurrentValue == CheckState.Checked)
        {
            dataRow = DatatableColHeader.FindRow(ExtCore_Pivot._CL_DescObj, extCoreDescObj);
            if (dataRow == null)
            {
                throw new ExtCore_Exception(null);
            }
            DatatableColHeader.Rows.Remove(dataRow);
            return;
        }
        dataRow = DatatableColHeader.NewRow();
        dataRow[ExtCore_Pivot._CL_ColumnDescription] = extCoreDescObj.GetQualifiedDisplayLabel();
        dataRow[ExtCore_Pivot._CL_Heading] = listBoxItem.Text;
        dataRow[ExtCore_Pivot._CL_DescObj] = extCoreDescObj;
        DatatableColHeader.Rows.Add(dataRow);
    }

    public void OnCheckItem_Data(object sender, ItemCheckEventArgs itemcheckeventargs)
    {
        if (FlgLoadFrom)
        {
            return;
        }
        DataRow dataRow;
        var listBoxItem = (ExtDesk_ListBoxItem)checkedlistpanelData.Items[itemcheckeventargs.Index];
        var extCoreDescObj = (ExtCore_DescObj)listBoxItem.Tag;
        if (itemcheckeventargs.CurrentValue == CheckState.Checked)
        {
            dataRow = DatatableData.FindRow(ExtCore_Pivot._CL_DescObj, extCoreDescObj);
            if (dataRow == null)
            {
                throw new ExtCore_Exception(null);
            }
            DatatableData.Rows.Remove(dataRow);
        }
        else
        {
            dataRow = DatatableData.NewRow();
            dataRow[ExtCore_Pivot._CL_ColumnDescription] = extCoreDescObj.GetQualifiedDisplayLabel();
            dataRow[ExtCore_Pivot._CL_Heading] = listBoxItem.Text;
            dataRow[ExtCore_Pivot._CL_DescObj] = extCoreDescObj;
            dataRow[ExtCore_Pivot._CL_Total] = true;
            DatatableData.Rows.Add(dataRow);
        }
        SetEnableStatus();
    }

    public void OnCheckItem_Rows(object sender, ItemCheckEventArgs itemcheckeventargs)
    {
        if (FlgLoadFrom)
        {
            return;
        }
        DataRow dataRow;
        var listBoxItem = (ExtDesk_ListBoxItem)checkedlistpanelRowHeader.Items[itemcheckeventargs.Index];
        var extCoreDescObj = (ExtCore_DescObj)listBoxItem.Tag;
        var dataGridViewColumn = (DataGridViewColumn)listBoxItem.Tag2;
        if (itemcheckeventargs.CurrentValue == CheckState.Checked)
        {
            dataRow = DatatableRowHeader.FindRow(ExtCore_Pivot._CL_DescObj, extCoreDescObj);
            if (dataRow == null)
            {
                throw new ExtCore_Exception(null);
            }
            DatatableRowHeader.Rows.Remove(dataRow);
        }
        else
        {
            dataRow = DatatableRowHeader.NewRow();
            dataRow[ExtCore_Pivot._CL_ColumnDescription] = extCoreDescObj.GetQualifiedDisplayLabel();
            dataRow[ExtCore_Pivot._CL_Heading] = listBoxItem.Text;
            dataRow[ExtCore_Pivot._CL_DescObj] = extCoreDescObj;
            dataRow[ExtCore_Pivot._CL_Width] = dataGridViewColumn.Width;
            dataRow[ExtCore_Pivot._CL_WordWrap] = dataGridViewColumn.GetExtension().WordWrap;
            DatatableRowHeader.Rows.Add(dataRow);
        }
        SetEnableStatus();
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		SetWindowTitle("Create Pivot Table");
		SupportsResizing = true;
		layout.OpenSection();
		tabcontrol = new ExtDesk_TabControl(context);
		this.tabcontrol.AnchorAllSides();
		layout.PlaceControl(this.tabcontrol, 510, 250);
		PreparePage_Rows(this.tabcontrol);
		PreparePage_Columns(this.tabcontrol);
		PreparePage_Data(this.tabcontrol);
		layout.CloseSection();
	}

	public override void PrepareControls_After()
	{
		GroupBox_ProgressOverall.AnchorAllButTop();
		GroupBox_ProgressStep.AnchorAllButTop();
	}

	public void PrepareGrid_Columns()
	{
		DatatableColHeader = new ExtCore_DataTable(context);
		DatatableColHeader.CreateColumn(ExtCore_Pivot._CL_ColumnDescription, typeof(string));
		DatatableColHeader.CreateColumn(ExtCore_Pivot._CL_Heading, typeof(string));
		DatatableColHeader.CreateColumn(ExtCore_Pivot._CL_DescObj, typeof(ExtCore_DescObj));
		datagridunitColHeader.SetDataSource(DatatableColHeader);
		datagridunitColHeader.ReadOnly = false;
		datagridunitColHeader.PrepareHandlers();
		datagridunitColHeader.CreateTextBoxColumn(ExtCore_Pivot._ID_ColumnDescription, ExtCore_Pivot._CL_ColumnDescription, "Column", 100);
		datagridunitColHeader.CreateTextBoxColumn(ExtCore_Pivot._ID_Heading, ExtCore_Pivot._CL_Heading, "Heading", 100);
		datagridunitColHeader.Freeze();
    }

    public void PrepareGrid_Data()
    {
        DatatableData = new ExtCore_DataTable(context);
        DatatableData.CreateColumn(ExtCore_Pivot._CL_ColumnDescription, typeof(string));
        DatatableData.CreateColumn(ExtCore_Pivot._CL_Heading, typeof(string));
        DatatableData.CreateColumn(ExtCore_Pivot._CL_Total, typeof(bool));
        DatatableData.CreateColumn(ExtCore_Pivot._CL_DescObj, typeof(ExtCore_DescObj));
        datagridunitData.SetDataSource(DatatableData);
        datagridunitData.ReadOnly = false;
        datagridunitData.PrepareHandlers();
        datagridunitData.CreateTextBoxColumn(ExtCore_Pivot._ID_Heading, ExtCore_Pivot._CL_Heading, "Column", 160);
        datagridunitData.CreateCheckBoxColumn(ExtCore_Pivot._ID_Total, ExtCore_Pivot._CL_Total, "Total", 50);
    }

    public void PrepareGrid_Rows()
	{
		DatatableRowHeader = new ExtCore_DataTable(context);
		DatatableRowHeader.CreateColumn(ExtCore_Pivot._CL_ColumnDescription, typeof(string));
		DatatableRowHeader.CreateColumn(ExtCore_Pivot._CL_Heading, typeof(string));
		DatatableRowHeader.CreateColumn(ExtCore_Pivot._CL_DescObj, typeof(ExtCore_DescObj));
		DatatableRowHeader.CreateColumn(ExtCore_Pivot._CL_Width, typeof(int));
		DatatableRowHeader.CreateColumn(ExtCore_Pivot._CL_WordWrap, typeof(bool));
		datagridunitRowHeader.SetDataSource(DatatableRowHeader);
		datagridunitRowHeader.ReadOnly = false;
		datagridunitRowHeader.PrepareHandlers();
        datagridunitRowHeader.CreateTextBoxColumn(ExtCore_Pivot._ID_ColumnDescription, ExtCore_Pivot._CL_ColumnDescription, "Column", 100);
        datagridunitRowHeader.CreateTextBoxColumn(ExtCore_Pivot._ID_Heading, ExtCore_Pivot._CL_Heading, "Heading", 100);
		datagridunitRowHeader.Freeze();
	}

	public void PreparePage_Columns(ExtDesk_TabControl TabControl)
	{
		var extDeskTabPage = TabControl.CreateTabPage("Column Labels");
		var extDeskLayout = extDeskTabPage.OpenLayout();
		extDeskLayout.OpenColumn();
		extDeskLayout.y += 5;
		checkedlistpanelColHeader = extDeskLayout.CreateCheckedListPanel(240, 220);
		checkedlistpanelColHeader.AllowSelectAll = false;
		checkedlistpanelColHeader.ShowSelectedOnlyButton = false;
		checkedlistpanelColHeader.Caption = "Columns";
		checkedlistpanelColHeader.PrepareAfter();
		checkedlistpanelColHeader.RegisterItemCheck_Legacy(OnCheckItem_Columns);
		checkedlistpanelColHeader.AnchorAllSides();
		Load(checkedlistpanelColHeader);
		extDeskLayout.NewLine();
		extDeskLayout.CloseColumn();
		extDeskLayout.OpenColumn();
		extDeskLayout.y += 5;
		datagridunitColHeader = extDeskLayout.CreateDataGridUnit(240, 220);
		datagridunitColHeader.AllowExport = true;
		datagridunitColHeader.PrepareBase();
		datagridunitColHeader.CaptionText = "Pivot Table Columns";
		datagridunitColHeader.AnchorAllButLeft();
		PrepareGrid_Columns();
		datagridunitColHeader.SetSortMode(DataGridViewColumnSortMode.NotSortable);
		extDeskLayout.NewLine();
		extDeskLayout.CloseColumn();
		extDeskTabPage.CloseLayout();
	}

	public void PreparePage_Data(ExtDesk_TabControl TabControl)
	{
		var extDeskTabPage = TabControl.CreateTabPage("Data");
		var extDeskLayout = extDeskTabPage.OpenLayout();
		extDeskLayout.OpenColumn();
		extDeskLayout.y += 5;
        ctlIncludeCount = extDeskLayout.CreateCheckBox("Show count of occurrences", 200);
		checkedlistpanelData = extDeskLayout.CreateCheckedListPanel("Show Sum of", (Bitmap)null, 240, 200, true);
		checkedlistpanelData.AllowSelectAll = false;
		checkedlistpanelData.ShowSelectedOnlyButton = false;
		checkedlistpanelData.Caption = "Columns";
		checkedlistpanelData.PrepareAfter();
		checkedlistpanelData.RegisterItemCheck_Legacy(OnCheckItem_Data);
		checkedlistpanelData.AnchorAllSides();
		Load_Data(checkedlistpanelData);
		extDeskLayout.CloseColumn();
		extDeskLayout.OpenColumn();
		extDeskLayout.y += 5;
		datagridunitData = extDeskLayout.CreateDataGridUnit(240, 220);
		datagridunitData.AllowExport = true;
		datagridunitData.PrepareBase();
		datagridunitData.CaptionText = "Pivot Table Data";
		datagridunitData.AnchorAllButLeft();
		PrepareGrid_Data();
		datagridunitData.SetSortMode(DataGridViewColumnSortMode.NotSortable);
		extDeskLayout.NewLine();
		extDeskLayout.CloseColumn();
		extDeskTabPage.CloseLayout();
        ctlIncludeCount.RegisterCheckedChanged(OnCheckedChanged_IncludeCount);
    }

    public void PreparePage_Rows(ExtDesk_TabControl TabControl)
	{
		tabpageRows = TabControl.CreateTabPage("Row Labels");
		var extDeskLayout = tabpageRows.OpenLayout();
		extDeskLayout.OpenColumn();
		extDeskLayout.y += 5;
		checkedlistpanelRowHeader = extDeskLayout.CreateCheckedListPanel(240, 220);
		checkedlistpanelRowHeader.AllowSelectAll = false;
		checkedlistpanelRowHeader.ShowSelectedOnlyButton = false;
		checkedlistpanelRowHeader.Caption = "Columns";
		checkedlistpanelRowHeader.PrepareAfter();
		checkedlistpanelRowHeader.RegisterItemCheck_Legacy(OnCheckItem_Rows);
        checkedlistpanelRowHeader.AnchorAllSides();
		Load(checkedlistpanelRowHeader);
		extDeskLayout.NewLine();
		extDeskLayout.CloseColumn();
		extDeskLayout.OpenColumn();
		extDeskLayout.y += 5;
        datagridunitRowHeader = extDeskLayout.CreateDataGridUnit(240, 220);
        datagridunitRowHeader.AllowExport = true;
        datagridunitRowHeader.PrepareBase();
        datagridunitRowHeader.CaptionText = "Pivot Table Rows";
        datagridunitRowHeader.AnchorAllButLeft();
        PrepareGrid_Rows();
        datagridunitRowHeader.SetSortMode(DataGridViewColumnSortMode.NotSortable);
        extDeskLayout.NewLine();
        extDeskLayout.CloseColumn();
		tabpageRows.CloseLayout();
	}

	public override void SetEnableStatus()
	{
		if (DatatableRowHeader.Rows.Count > 0 && (DatatableData.Rows.Count > 0 || ctlIncludeCount.Checked))
		{
			Button_Process.Enabled = true;
		}
		else
		{
			Button_Process.Enabled = false;
		}
	}
}
