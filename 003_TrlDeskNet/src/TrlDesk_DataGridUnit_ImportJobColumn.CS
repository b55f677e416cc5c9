namespace TrlDeskNet
  {
  using System.Windows.Forms;
  using ExtCore;
  using ExtDeskNet;
  using TrlCore;

  public class TrlDesk_DataGridUnit_ImportJobColumn : TrlDesk_DataGridUnit
    {
    public int ImportRunId { get; set; }

    public TrlCore.TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
    public TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }

    public TrlDesk_DataGridUnit_ImportJobColumn(TrlCore_Context context) : base(context)
      {
      if (context.global.Developer)
        Debug = true;

      ShowExportButton = false;
      ShowPivotButton = false;
      ShowToolStrip = true;
      ShowIncludeColumn = true;
      AllowFormatDefault = true;
      ShowSummary = false;
      MultiSelect = true;

      PrepareBase();
      }

    public override void ActionNew()
      {
      }

    public override void ActionRefresh()
      {
      sqlimportjobcolumn.SqlClear();

      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();
      SetCaptionWithCount(@"Releases");
      }

    public void Prepare()
      {
      Prepare_CreateTable();
      Prepare_Format(sqlimportjobcolumn);

      datatable = sqlimportjobcolumn.dtable;

      SetCaptionWithCount(@"Column Mapping");
      PrepareHandlers();
      }
    
    public override ExtCore_SqlTable Prepare_CreateTable()
      {
      if (sqlimportjobcolumn!=null)
        throw new ExtCore_Exception(@"redundant Prepare Table request");

      sqlimportjobcolumn = new TrlCore_SqlTable_ImportJobColumn(context);
      sqlimportjobcolumn.SetOwner(panelformOwner);
      sqlimportjobcolumn.JoinOuter_ImportColumn();
      sqlimportjobcolumn.JoinOuter_ImportDateFormat();
      sqlimportjobcolumn.sqlimportjob = sqlimportjob;
      return sqlimportjobcolumn;
      }
    
    public override void Prepare_SystemFormat()
      {
      DeleteAllColumns();
      CreateIncludeColumn();
      CreateTextBoxColumn(sqlimportjobcolumn.ImportJobColumnId, @"ID", 0);
      CreateTextBoxColumn(sqlimportjobcolumn.ColumnNumber, @"Column #", 50);
      CreateLinkColumn(sqlimportjobcolumn.Label, @"File Column", 200);
      CreateTextBoxColumn(sqlimportjobcolumn.sqlimportcolumn.ImportColumnId, @"ID", 50);
      CreateTextBoxColumn(sqlimportjobcolumn.sqlimportcolumn.ColumnName, @"Map to -> Database Column", 250);
      CreateTextBoxColumn(sqlimportjobcolumn.sqlimportdateformat.Description, @"Format", 100);
      SetSortMode(DataGridViewColumnSortMode.NotSortable);
      }
    
    public override void Prepare_SystemSelect()
      {
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.Include);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportJobColumnId);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportJobId);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ColumnNumber);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.Label);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.CompressedLabel);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportColumnId);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportDateFormatId);
      if (Include.NewImportFeature)
        sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.CellValue);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.ImportColumnId);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.ColumnName);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.ImportDateFormatId);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.Description);
      sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.Format);
      }

    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
      {
      base.PrepareToolStrip(toolstrip);
      }
    }
  }
