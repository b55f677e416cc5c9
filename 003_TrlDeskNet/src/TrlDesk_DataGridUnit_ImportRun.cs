/*
 * Lists import runs in a summarised, multi-select grid, optionally filtered to a single import
 * job. Prepare must run once before use. It builds the run table through Prepare_CreateTable,
 * which throws on a second call, then formats the columns and binds the data table. ActionRefresh
 * empties that table and refills it through a modal loading dialog. It then recomputes the
 * summaries and caption and, when the ImportMessageProject include flag is on, reloads the
 * companion import-message table for the same job.
 */
using ExtCore;
using ExtDeskNet;
using System.Data;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_DataGridUnit_ImportRun : TrlDesk_DataGridUnit{//Core
  public TrlCore_SqlTable_ImportRun sqlimportrun{ get; set;}
  /// <summary>
  /// Copied into the loading dialog on each refresh, and also used as the message filter value.
  /// </summary>
  public int ImportJobId{ get; set;}//If not zero then set us to only load runs for this import job.
  /// <summary>
  /// Dereferenced in ActionRefresh whenever the ImportMessageProject include flag is on, so it must
  /// be assigned by then, as must sqlimportmessage.
  /// </summary>
  public TrlDesk_DataGridUnit_ImportMessage gridImportMessage{ get; set;}
  public TrlCore_SqlTable_ImportMessage sqlimportmessage {  get; set;}
  public string strRef1 = "ImportMessageProject";
  public string strRef2 = "ImportMessageProject";

  public TrlDesk_DataGridUnit_ImportRun(TrlCore_Context context) : base(context){
    // Debug output is enabled only for developer contexts.
    if (context.global.Developer)
      Debug = true;
    ShowToolStrip=true;
    ShowRefreshButton = true;
    ShowIncludeColumn = true;
    ShowPrintButton = false;
    ShowPivotButton = false;
    ShowExportButton = false;
    AllowFormatDefault = true;
    ShowSummary = true;
    MultiSelect=true;
    // All the display flags above are assigned before PrepareBase is called.
    PrepareBase();
    }

  public override void ActionNew(){
     //Cannot create new records (Use the Universal Import page to create Import jobs).
    }

  public override void ActionRefresh(){
    // Empties the previous result so the dialog loads into a fresh table and rows are not appended
    // to the old ones.
    sqlimportrun.SqlClear();
    TrlDesk_Compact_LoadImportRuns outform = new TrlDesk_Compact_LoadImportRuns(context, this);
    outform.ImportJobId = ImportJobId;
    outform.sqlimportrun = sqlimportrun;
    // The dialog is modal, so loading is complete before the sizing, summary and caption steps
    // below run.
    outform.LaunchAsModalDialog();
    outform.FreeResources();
    SetAutoSizeRowsAsAppropriate();
    PrepareSummaryGrid_Refresh();
    base.ActionRefresh();
    SetCaptionWithCount("Import Runs");

    // The message grid is reloaded only when its include flag is set, and it is filtered by the
    // same job id as the runs.
    if(Include.ImportMessageProject){
      sqlimportmessage.Where(sqlimportmessage.ImportJobId, "=", ImportJobId);
      sqlimportmessage.SqlLoad(null, true);
      gridImportMessage.SetAutoSizeRowsAsAppropriate();
      }
    }//ActionRefresh



  //
  // Prepare
  //
  public void Prepare(){
    // Order matters: the table must exist before Prepare_Format can bind columns to its fields and
    // before its dtable is assigned.
    Prepare_CreateTable();
    Prepare_Format(sqlimportrun);
    datatable = sqlimportrun.dtable;
    SetCaptionWithCount("Import Runs");
    PrepareHandlers();
    }//Prepare

  //
  public override ExtCore_SqlTable Prepare_CreateTable(){
    // Guards against building a second table and replacing the instance the grid is already bound
    // to.
    if (sqlimportrun != null)
      throw new ExtCore_Exception("redundant Prepare Table request");
    sqlimportrun = new TrlCore_SqlTable_ImportRun(context);
    // The request join is outer, so runs with no pending request still appear, with an empty
    // Request cell.
    sqlimportrun.JoinOuter_ImportRunRequest();
    sqlimportrun.Join_ImportRunStatus();
    sqlimportrun.SetOwner(panelformOwner);
    return sqlimportrun;
    }

  //
  // Prepare_SystemFormat
  //
  public override void Prepare_SystemFormat(){
    DeleteAllColumns();
    CreateIncludeColumn();
    CreateLinkColumn(sqlimportrun.ImportRunNumber, "Run #", 50);
    CreateTextBoxColumn(sqlimportrun.sqlimportrunrequest.Request, "Pending Request", 70);
    CreateTextBoxColumn(sqlimportrun.sqlimportrunstatus.ImportRunStatus, "Status", 70);
    CreateTextBoxColumn_DateTime(sqlimportrun.DateJobQueued, "Time Queued");
    CreateTextBoxColumn_DateTime(sqlimportrun.DateProcessingStarted, "Time Started");
    CreateTextBoxColumn_DateTime(sqlimportrun.DateProcessingCompleted, "Time Completed");
    CreateTextBoxColumn_Format0(sqlimportrun.LinesInRun, "Lines", 60);
    CreateTextBoxColumn_Format0(sqlimportrun.LinesImported, "Imported", 60);
    ActivateSummary_Total();
    CreateTextBoxColumn_Format0(sqlimportrun.LinesRejected, "Rejected (Errors)", 60);
    CreateTextBoxColumn_Format0(sqlimportrun.LinesSkipped, "Left", 60);
    CreateTextBoxColumn_Format2(sqlimportrun.LinesPerSecond, "Lines / Second", 60);
    }//Prepare_SystemFormat

  //
  // Prepare_SystemSelect
  //
  public override void Prepare_SystemSelect(){
    // The joined request and status columns, plus Include and LinesSkipped, are selected
    // explicitly alongside SelectAll.
    sqlimportrun.SelectAll();
    sqlimportrun.SelectColumn(sqlimportrun.Include);
    sqlimportrun.SelectColumn(sqlimportrun.LinesSkipped);
    sqlimportrun.SelectColumn(sqlimportrun.sqlimportrunrequest.Request);
    sqlimportrun.SelectColumn(sqlimportrun.sqlimportrunstatus.ImportRunStatus);
    }


  //
  // PrepareToolStrip
  //
  public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip){
    base.PrepareToolStrip(toolstrip);
    }

  }//Unit
}//TrlDeskNet
