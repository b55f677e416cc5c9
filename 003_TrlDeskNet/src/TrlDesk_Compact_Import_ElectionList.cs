/*
 * Imports election records from an MS-Access file, a SQL Server database or a tab-delimited text
 * file into the voter-election table, after the user maps each source column to a target field.
 * PrepareControls builds a table picker, an oldest-date picker and a two-column list view, then
 * calls Import, which opens the chosen source and fills the table list. OK loads the chosen
 * table's column names and embeds one mapping combo per column; the Import button builds sqlimport
 * from those mappings and runs ActionImport_Process. That loop reads each source row inside an
 * audit transaction and hands it to Import_Detail, which normalises the date, drops elections
 * older than the cutoff, looks the election up by date or name, and inserts a new one with a
 * derived code, type and name. State shared across these steps lives in fields: sqldatabasesource,
 * StrTable, ColumnNameList, ListBoxName, sqlimport, StrElectionCode, DtOldestMaxDate and the two
 * counters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

using TrlCore;
using ExtCore;
using ExtDeskNet;

//****************************************************************

namespace TrlDeskNet {
/// <summary>
/// A panel form hosted by the import selection dialog passed to the constructor, which supplies the
/// file type, data source and database name that decide which loading path runs.
/// </summary>
public class TrlDesk_Compact_Import_ElectionList : TrlDesk_Panel_Form {

#region ========================================================== //fields etc.

//==============================================================

public  ExtCore_ArrayList      ColumnNameList;
/// <summary>
/// Descriptor list reset by SqlInitialize; each entry must be a string, bool, decimal, integer or
/// date-time descriptor or SqlInitialize throws.
/// </summary>
public  ExtCore_ArrayList      FieldList;
/// <summary>
/// Mapping combos, one per source column, kept in the same order as ColumnNameList. They are
/// rebuilt on every CreateColumnControl_New call and handed with ColumnNameList to the import
/// reader in OnClickImport.
/// </summary>
public  ExtCore_ArrayList      ListBoxName;
/// <summary>
/// Receives the OLE DB schema rows (tables or columns) read by GetTableName and GetColumnNames.
/// </summary>
public  DataTable             TempTable              = new DataTable();

private ExtDesk_Button         ctlImport;
public  ExtDesk_Button         ctlOK;
public  ExtDesk_ComboBox       ctlTable;
/// <summary>
/// Cutoff picker. Its value is copied into DtOldestMaxDate only when Import is clicked.
/// </summary>
public  ExtDesk_DateTimePicker ctlMaxDate;
private ExtDesk_ListView       ctlViews;
private ImageList              Im                   = new ImageList();
public  ExtCore_SqlDatabase    sqldatabasesource;
/// <summary>
/// Totals for the current run. They are reset when the transaction opens; only the create count is
/// incremented, by Import_Detail_Create.
/// </summary>
public  int                    IntCountCreateVoter  = 0
		                      ,IntCountUpdateVoter  = 0;
/// <summary>
/// OLE DB schema restriction array reused by GetColumnNames and GetTableName.
/// </summary>
public  object[]               Objects;
/// <summary>
/// Elections dated before this value are skipped by Import_Detail.
/// </summary>
private DateTime               DtOldestMaxDate;
public  string                 StrPath              = null    // set to path name if data source is file
                              ,StrSource            = null    // set to data source
                              ,StrTable             = null;   // set to table name being imported
/// <summary>
/// Per-record election code. Import_Detail sets it from the raw date text, Import_Detail_Create
/// reads it, and Import_Detail clears it before the next record.
/// </summary>
private string                 StrElectionCode      = null;
/// <summary>
/// Selection dialog read for the import file type, source text and database name.
/// </summary>
private TrlDesk_Compact_Import_MainLoadDialog   FormSelectImport;
public  TrlDesk_Export_Utilities                Export;
/// <summary>
/// Reader over the source table. It is null until OnClickImport builds it from the current
/// database, table and column mappings.
/// </summary>
public  TrlCore_SqlTable_Voter_Import           sqlimport;
public  TrlCore_SqlTable_VoterElection          sqlvoterelection;
private CultureInfo                             Cultureinfo {set; get;}

//==============================================================

public TrlDesk_Compact_Import_ElectionList(TrlCore_Context    context
                                     ,Control       controlOwner
                                     ,TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) : 
                            base(context, controlOwner) {
  // The three lists start empty; ColumnNameList and ListBoxName are only filled once OK loads a
  // table's columns.
  ColumnNameList         = new ExtCore_ArrayList(context);
  FieldList              = new ExtCore_ArrayList(context);
  ListBoxName            = new ExtCore_ArrayList(context);
  Export                 = new TrlDesk_Export_Utilities(context);
  // The destination table object is created once here and shared by every import run of this form.
  sqlvoterelection       = new TrlCore_SqlTable_VoterElection(context, true);
  base.WindowId          = 51704;
  base.WindowPreferenceVersion = 1;
  this.FormSelectImport  = FormSelectImport;
  Cultureinfo            = new CultureInfo("en-US");
}

#endregion ====================================================== //fields etc.

#region ========================================================== //ActionImport...

//==============================================================

public void ActionImport() {
  // Binds Import_Detail as the per-record handler. ActionImport_Process itself is indifferent to
  // what the delegate does with each row.
  ActionImport_Process(new TrlCore_Delegate_ImportDetail_Election(Import_Detail));
}

//==============================================================

public void ActionImport_Process(TrlCore_Delegate_ImportDetail_Election importelectiondetail) {
// Runs one full import: counts the source rows, opens a progress bar and an audit transaction,
// feeds each row to the delegate, commits, then reports and asks whether to stay open.
string StrError;
ExtCore_SqlConn SqlconnDestination = null
               ,SqlconnSource = null;
int    IntRecordCount     = 0;

  // The outer finally closes the SQL Server source connection even when counting, reading or the
  // transaction throws.
  try {
  // SQL Server sources keep one bulk connection open for counting and reading. OLE sources open
  // the shared OLE connection only for the count, and their reader calls take no connection
  // argument.
  if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer) {
    try {
      SqlconnSource = sqldatabasesource.OpenConnection(SqlConnectionType.Dynamic
                                                      ,SqlConnectionUsage.Bulk
                                                      ,false
                                                      ,null
                                                      ,false);
      sqlimport.strWhere = "";
      sqlimport.Distinct = true;
      IntRecordCount = sqlimport.GetCount(SqlconnSource, sqlimport.strWhere);
    }
    catch (Exception ) {
      // Any failure to open or count the source ends the method here, after the message, before a
      // progress bar or transaction exists.
      StrError = "Unable to open table \""
               + sqlimport.TableName
               + "\" in source SQL database";
      ExtDesk_Util.DisplayError(StrError);
      return;
    }
  }
  else { 
    try {
      sqldatabasesource.GetOleConn().Open();
      IntRecordCount = sqlimport.GetCountOLE();
      sqldatabasesource.GetOleConn().Close();
    }
    catch (Exception ) {
      // The message names the database kind from the source type and includes StrPath.
      if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_DBF)
        StrError = "Unable to open table \""
                      + sqlimport.TableName
                      + "\" in DBF database \""
                      + StrPath
                      + "\"";
      else if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_Access)
        StrError = "Unable to open table \""
                 + sqlimport.TableName
                 + "\" in MS-Access database \""
                 + StrPath
                 + "\"";
      else
        StrError = "Unable to open table \""
                 + sqlimport.TableName
                 + "\" in database \""
                 + StrPath
                 + "\"";
      ExtDesk_Util.DisplayError(StrError);
      return;
    }
  }
  //-------------
  ProgressOpen(IntRecordCount);       // provide a progress bar
  // IntRecordCount is decremented per row, so these messages count down. With 100 rows, the first
  // row shows "100 Records Left" and the last shows "1 Records Left".
  ProgressMessage(
    IntRecordCount.ToString()
    + " Records to Import");
  if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer) 
    sqlimport.OpenReader(SqlconnSource); 
  else
    sqlimport.OpenReaderOLE();
  if (sqlvoterelection == null)
    MessageBox.Show("voter is null?");
  try {
    // SqlconnDestination is passed by ref so this call can supply the destination connection that
    // every later detail call, checkpoint and the commit use.
    sqlvoterelection.BeginAuditTran(250
                             ,ref SqlconnDestination
                             ,0
                             ,0
                             ,"Import Voters");    // turn on transaction processing
    // Counters are reset here so the final message reports only this run.
    IntCountCreateVoter = 0;                       // number of records to create
    IntCountUpdateVoter = 0;                       // number of records to update
    // The loop ends when the reader reports no more rows or the user cancels the progress window.
    while (true) {                                    // for each matching record      
      if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer) { 
        if (!sqlimport.ReadNext(SqlconnSource))   {       // read the next record
          break;
        }
      }
      else {
        if (!sqlimport.ReadNext())  {                 // read the next record
          break;
        }
      }     
      ProgressMessage(
        IntRecordCount.ToString()
        + " Records Left");
      IntRecordCount--;
      ProgressStep();
      // Cancelling only leaves the loop; the commit below still runs, so rows processed before the
      // cancel are kept.
      if (ProgressCancel) {                    // user press cancel button?
        break;
      }
      importelectiondetail(SqlconnDestination
            , sqlvoterelection
            , sqlimport);       // process the Election
      // A checkpoint is attempted after every row. It may swap the connection through the ref
      // argument, which is why later calls reuse the variable and not a copy.
      sqlvoterelection.CheckpointIfLimitReached(ref SqlconnDestination); // TXN checkpoint
    }
    sqlvoterelection.CommitAuditTran(ref SqlconnDestination);          // commit the work  
  }
  finally {
    // This inner finally closes the reader that matches the source type and removes the progress
    // window whether the loop finished, was cancelled or threw.
    if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer) 
      sqlimport.CloseReader(SqlconnSource);
    else
      sqlimport.CloseReaderOLE();
    ProgressClose();                           // close progress window
  }
  }
  //--------------------
  finally  {
    // Only the SQL Server path assigns this connection; for OLE sources it stays null.
    if (SqlconnSource != null)
      SqlconnSource.Close();
  }
  //--------------------------
  if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer) 
    MessageBox.Show("Import complete");
  else
    MessageBox.Show(sqlimport.GetCountOLE().ToString()
      + " Records to import, "
      + IntCountCreateVoter.ToString()
      + " Created, "
      + IntCountUpdateVoter.ToString()
      + " Updated");
  //-----------------------------------------------------
  DialogResult drAnotherElection =
    ExtDesk_MessageBox.VerifyIntent_Question_YesNo(
      "Would you like to add another election?");
  // Yes keeps this form open so another table can be chosen and imported; any other answer returns
  // OK to the parent form.
  if (drAnotherElection == DialogResult.Yes)
    return;
  base.ReturnToParentForm(DialogResult.OK);
}

#endregion ====================================================== //ActionImport...

#region ========================================================== //Create...

//==============================================================

public void CreateColumnControl_New(ExtCore_ArrayList arraylistColumnNames
                                   ,int intId) { //id is number of tables
// Rebuilds the mapping grid: one list-view row per source column, with a combo embedded in the
// Answer column of that row. intId is the number of columns taken from the list, so passing the
// list's Count maps every column.
string StrColName, StrTxt = "[]";
int    IntId;
ExtDesk_ComboBox ctlName;

  // Old combos are detached from the list view and disposed before the rows are cleared, so
  // reloading columns leaves no orphaned controls.
  foreach (ExtDesk_ComboBox ctlNameTemp 
           in ListBoxName) {
    ctlViews.RemoveEmbeddedControl(ctlNameTemp);
    ctlNameTemp.Dispose();
  }
  if (ctlViews.Items.Count > 0)
    ctlViews.Clear();
  ListBoxName.Clear();
  // Row i, its combo in ListBoxName and entry i of the column list all line up by index.
  for (int i = 0;i < intId;i++) {
    StrColName = (string)arraylistColumnNames[i];
    IntId      = this.FormSelectImport.ctlImportFileType.GetId();
    // For SQL imports the brackets added by GetColumnNamesSQL_General are trimmed off, so
    // "[ElectionDate]" becomes "ElectionDate" before it labels the row and is matched in
    // ListBoxChoices.
    if (IntId == (int)TrlCore_Enum_ImportFileType.SQL)
      StrColName = StrColName.Trim(StrTxt.ToCharArray());
    //---------------
    ctlName = ListBoxChoices(StrColName);
    CreateColumnControl_NewAdd(StrColName);
    ListBoxName.Add(ctlName);
    ctlViews.AddEmbeddedControl(ctlName,1,i);
  }
  // Import becomes clickable only once there are column mappings to import with.
  ctlImport.Enabled = true;
}

//==============================================================

public void CreateColumnControl_NewAdd(string strTemp) {
// Adds a row whose second, empty sub-item is the cell the embedded combo covers.
ListViewItem ListViewTemp  = new ListViewItem(strTemp);
  // Image 0 is the 1x21 spacer from PrepareControls_ListView, which makes each row tall enough to
  // hold a combo.
  ListViewTemp.ImageIndex = 0;
  ListViewTemp.SubItems.Add("");
  ListViewTemp.Selected   = true;
  ListViewTemp.Focused    = true;
  ctlViews.Items.Add(ListViewTemp);
  ctlViews.Refresh();
}

#endregion ====================================================== //Create...

#region ========================================================== //Find...

//==============================================================

public bool ElectionIsPlanned(int      intnumberday
                             ,int      intnumberdayafter
                             ,DayOfWeek dayofweekElection
                             ,DayOfWeek dayofweekAfter
                             ,DateTime  datetime) {
// Decides whether a date is a regular election day. With intnumberdayafter -1, it is true for the
// given weekday from the 9th of the month on. Otherwise it counts the dayofweekAfter days that
// fall in the month before the date and requires that count to equal intnumberdayafter. Example:
// if the 1st is a Monday, the 2nd is a Tuesday with one Monday before it, so (1, Tuesday, Monday)
// returns true; a Tuesday falling on the 1st has no Monday before it and returns false.
int intDayCount = 0;

  if (intnumberdayafter == -1) { //for municipals
    if (datetime.Day > 8)
      if (      dayofweekElection == datetime.DayOfWeek)
        return true;
  }
  else  {       // not a municipal
    // On the 1st of the month the loop is skipped and the count stays 0.
    if (datetime.Day > 1)  {
      // The loop starts at midnight on the 1st and stops before the given date, so the date's own
      // weekday is never counted.
      for (DateTime loopday = new DateTime(datetime.Year, datetime.Month, 1)
                  ; loopday < datetime
                  ; loopday = loopday.AddDays(1.0)) {         // loop thru days of month
        if(loopday.DayOfWeek == dayofweekAfter)
          intDayCount++;                                      // count the days of that type
      }
    }
    //===================
    if (intDayCount == intnumberdayafter) {   // if this is the wanted match (nov general, sept primary)
      if (dayofweekElection == datetime.DayOfWeek)            // is this the day of the week
        return true;
    }
  }
  return false;
}

//==============================================================

public int Find_RC_Date(ExtCore_SqlConn sqlconn) {
// Looks the election up by the imported date with Conditional switched on for this read only. The
// return code goes back to Import_Detail, where any non-zero value causes an insert.
int intRC = 0;

  sqlvoterelection.Conditional = true;
  intRC = sqlvoterelection.ReadByDate(sqlconn
                                    ,sqlimport.ElectionDate.Data);
  sqlvoterelection.Conditional = false;

  return intRC;
}

/// <summary>
/// Same as Find_RC_Date but keyed on the imported election name, used when no date is available.
/// </summary>
public int Find_RC_Name(ExtCore_SqlConn sqlconn) {
int intRC = 0;

  sqlvoterelection.Conditional = true;
  intRC = sqlvoterelection.ReadByName(sqlconn
                                    ,sqlimport.ElectionName.Text);
  sqlvoterelection.Conditional = false;

  return intRC;
}

//==============================================================

public void Fix_Find_Dates() {
// Turns whichever date-string fields were mapped into a fresh ElectionDate descriptor. The checks
// run in order, so a later successful parse overrides an earlier one: the combined date-and-type
// field wins over yyyyMMdd, which wins over MMddyyyy, which wins over yyMMdd.
ExtCore_DescDateTime dt;
  if (sqlimport.ElectionDateStringYYMMDD != null) {
    dt = ExtCore_DescDateTime.ParseDate(context
                                ,sqlimport.ElectionDateStringYYMMDD.Text
                                ,"yyMMdd");
    // Only the yyMMdd field replaces ElectionDate with a null-flagged descriptor when parsing
    // fails; the other formats leave ElectionDate as it was on failure.
    if (dt.NullValue_Actual) {
      sqlimport.ElectionDate                   = new ExtCore_DescDateTime(context,"ElectionDate");
      sqlimport.ElectionDate.NullValue_Actual  = true;
    }
    else {
      if (dt.Data.Year > 1990)
        dt.Data = dt.Data.AddYears(-100);
      sqlimport.ElectionDate      = new ExtCore_DescDateTime(context,"ElectionDate");
      sqlimport.ElectionDate.Data = dt.Data;
    }
  }
  if (sqlimport.ElectionDateStringMMDDYYYY != null) {
    dt = ExtCore_DescDateTime.ParseDate(context
                                ,sqlimport.ElectionDateStringMMDDYYYY.Text
                                ,"MMddyyyy");
    if (!dt.NullValue_Actual)  {
      sqlimport.ElectionDate      = new ExtCore_DescDateTime(context,"ElectionDate");
      sqlimport.ElectionDate.Data = dt.Data;
    }
  }
  if (sqlimport.ElectionDateStringYYYYMMDD != null) {
    dt = ExtCore_DescDateTime.ParseDate(context
                                ,sqlimport.ElectionDateStringYYYYMMDD.Text
                                ,"yyyyMMdd");
    if (!dt.NullValue_Actual)  {
      sqlimport.ElectionDate      = new ExtCore_DescDateTime(context,"ElectionDate");
      sqlimport.ElectionDate.Data = dt.Data;
    }
  }
  // Only the first ten characters, the date part of a combined date-and-type value, are parsed.
  // The rest is the type text read by Import_Detail_Create_ElectionType.
  if (sqlimport.ElectionDateType != null) {
    dt = ExtCore_DescDateTime.ParseDate(context
                                ,sqlimport.ElectionDateType.Text.Substring(0,10)
                                ,"MMddyyyy");
    if (!dt.NullValue_Actual) {
      sqlimport.ElectionDate              = new ExtCore_DescDateTime(context,"ElectionDate");
      sqlimport.ElectionDate.Data         = dt.Data;
    }
  }
}

/// <summary>
/// Returns the first mapped date field's raw text as the election code, checking yyMMdd, MMddyyyy,
/// yyyyMMdd, a direct date, then the whole combined date-and-type text, and null if none is mapped.
/// Import_Detail calls it before Fix_Find_Dates, so the code keeps the source's own formatting.
/// </summary>
public string Fix_Find_ElectionCode() { // key election code by election date, use older formats
  if (sqlimport.ElectionDateStringYYMMDD != null)
    return sqlimport.ElectionDateStringYYMMDD.Text;
  else if (sqlimport.ElectionDateStringMMDDYYYY != null)
    return sqlimport.ElectionDateStringMMDDYYYY.Text;
  else if (sqlimport.ElectionDateStringYYYYMMDD != null)
    return sqlimport.ElectionDateStringYYYYMMDD.Text;
  else if (sqlimport.ElectionDate != null)
    return sqlimport.ElectionDate.Data.ToString();
  else if (sqlimport.ElectionDateType != null)
    return sqlimport.ElectionDateType.Text;
  else
    return null;
}

//==============================================================

public void GetColumnNames() {
// Reads the selected table's column names through the OLE DB Columns schema and rebuilds the
// mapping grid from them.
int IntCount = 0;

  sqldatabasesource.GetOleConn().Open();
  // The OLE DB Columns restrictions are catalog, schema and table, so only the table name in
  // StrTable narrows the result.
  Objects = new object[] {null,null,StrTable};
  TempTable = sqldatabasesource.GetOleConn()
                               .GetOleDbSchemaTable(OleDbSchemaGuid.Columns
                                                  ,Objects);
  // The OLE connection is closed before the grid is built; everything after this works from
  // TempTable.
  sqldatabasesource.GetOleConn().Close();

  ColumnNameList.Clear();
  foreach (DataRow row 
           in TempTable.Rows) {
    foreach (DataColumn col
             in TempTable.Columns) {
      if (col.ColumnName == "COLUMN_NAME") {
        ColumnNameList.Add((string)row[col]);
        IntCount++;
      }
    }
  }
  CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
}

//==============================================================

private static string QuoteTableName(string strTable) {
// Wraps each dot-separated part of a table name in square brackets for SQL Server. Existing outer
// brackets are stripped first and inner closing brackets are doubled, so "dbo.Votes" becomes
// "[dbo].[Votes]" and "a]b" becomes "[a]]b]". Null or empty input is returned unchanged.
string[] StrParts;
  if (string.IsNullOrEmpty(strTable))
    return strTable;
  StrParts = strTable.Split('.');
  for (int i = 0;i < StrParts.Length;i++)
    StrParts[i] = "[" + StrParts[i].Trim('[', ']').Replace("]", "]]") + "]";
  return string.Join(".", StrParts);
}

//==============================================================

public void GetColumnNamesSQL_General() {
// TOP 1 fetches at most one row; only the result's column list is used.
string StrSQLconn = "SELECT TOP 1 * FROM " + QuoteTableName(StrTable);
ExtCore_SqlConnection sqlconnectionTemp = 
  (ExtCore_SqlConnection)sqldatabasesource.OpenConnection(
                                              SqlConnectionType.Dynamic
                                             ,SqlConnectionUsage.Bulk
                                             ,false
                                             ,null
                                             ,false);
  try {
    SqlDataAdapter dataadapterTemp = 
      new SqlDataAdapter(StrSQLconn,sqlconnectionTemp.sqlconnectionNative); 
    DataSet datasetTemp = new DataSet(); 
    // The fill creates a single result table, so Tables[0] is the one just read.
    dataadapterTemp.Fill(datasetTemp,StrTable);
    DataTable datatableTemp = datasetTemp.Tables[0];
    ColumnNameList.Clear();
    foreach (DataColumn datacolumnTemp 
             in datatableTemp.Columns) {
      // Names are stored in brackets here; CreateColumnControl_New trims them off again for
      // display when the import type is SQL.
      ColumnNameList.Add("[" + datacolumnTemp.ColumnName + "]");
    }
    CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
  }
  finally {
    // The connection is closed in all cases; a failure in the query or fill still reaches the
    // caller.
    sqlconnectionTemp.Close();
  }
}

//==============================================================

public void GetColumnNamesSQL_MN() {
// Same as GetColumnNamesSQL_General, except the names are stored without brackets and any failure
// is swallowed. In that case the connection is closed without a message, and the column list may
// be left cleared or unchanged.
string StrSQLconn = "SELECT TOP 1 * FROM " + QuoteTableName(StrTable);
ExtCore_SqlConnection sqlconnectionTemp = 
  (ExtCore_SqlConnection)sqldatabasesource.OpenConnection(
                                              SqlConnectionType.Dynamic
                                             ,SqlConnectionUsage.Bulk
                                             ,false
                                             ,null
                                             ,false);
  try {
    SqlDataAdapter dataadapterTemp = 
      new SqlDataAdapter(StrSQLconn,sqlconnectionTemp.sqlconnectionNative); 
    DataSet datasetTemp = new DataSet(); //create dataset
    dataadapterTemp.Fill(datasetTemp,StrTable); // create datatable  
    DataTable datatableTemp = datasetTemp.Tables[0];
    ColumnNameList.Clear();
    foreach (DataColumn datacolumnTemp      // for each column in the datatable
             in datatableTemp.Columns) {
      ColumnNameList.Add(datacolumnTemp.ColumnName); // add it to the column list
    }
    CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
    sqlconnectionTemp.Close();
  }
  catch {
    sqlconnectionTemp.Close();
  }
}

//==============================================================

public void GetTableName() {
// Lists the user tables of the OLE source in the table combo, with ids numbered from 0, and
// selects the first.
int IntCount = 0;
string StrTableName = "";

  // The fourth restriction, TABLE_TYPE "TABLE", leaves views and system tables out of the list.
  Objects = new object[] {null,null,null,"TABLE"};
  sqldatabasesource.OpenConnectionOLE();
  TempTable = sqldatabasesource.GetOleConn().GetOleDbSchemaTable(
                     OleDbSchemaGuid.Tables
                    ,Objects);
  sqldatabasesource.GetOleConn().Close();
  // BeginUpdate and EndUpdate wrap the adds so the combo repaints once; the finally ends the
  // update even if a row fails to convert.
  ctlTable.BeginUpdate();
  try {
    foreach (DataRow row in TempTable.Rows) {
      foreach (DataColumn col in TempTable.Columns) {
        if (col.ColumnName == "TABLE_NAME") {
  // ---can cause enormous flicker problems as a combobox is created
          StrTableName = (string)row[col];
          ctlTable.Add(StrTableName, IntCount);
          IntCount++;
        }
      }
    }
  }
  finally {
    ctlTable.EndUpdate();
  }
  ctlTable.SelectedIndex = 0;
}

/// <summary>
/// Fills the table combo from a SQL Server database through a separate TrlDesk_SqlDatabase built on
/// the same server and database name, whose OLE connection supplies the schema. The parameter hides
/// the field of the same name, and the local StrTable hides the field StrTable, so neither field
/// changes here. Unlike GetTableName, no table is selected afterwards.
/// </summary>
public void GetTableNameSQL_General(ExtCore_SqlDatabase sqldatabasesource) {
ExtCore_SqlDatabase sqldatabaseTemp = new TrlDesk_SqlDatabase(context
                                            ,ExtCore_SqlTypes.SqlTypes_SqlServer
                                            ,sqldatabasesource.DataSource
                                            ,sqldatabasesource.DatabaseNameProperty);
int     IntCount    = 0;
string  StrTable    = "";
object[] objectsTemp   = new object[] {null,null,null,"TABLE"};
DataTable datatableTemp;
//------------

  sqldatabaseTemp.OpenConnectionOLE();
  datatableTemp = sqldatabaseTemp.GetOleConn().GetOleDbSchemaTable(
                     OleDbSchemaGuid.Tables
                    ,objectsTemp);
  sqldatabaseTemp.GetOleConn().Close();
  ctlTable.BeginUpdate();
  try {
    foreach (DataRow row in datatableTemp.Rows) {
      foreach (DataColumn col in datatableTemp.Columns) {
        if (col.ColumnName == "TABLE_NAME") {
  // ---can cause enormous flicker problems as a combobox is created
          StrTable = (string)row[col];
          ctlTable.Add(StrTable);
          IntCount++;
        }
      }
    }
  }
  finally {
    ctlTable.EndUpdate();
  }
}

public void GetTableNameSQL_MN() {
  // Replaces sqldatabasesource, including the one assigned in Import_DataType_MNSOS, with a SQL
  // Server database built from the dialog's source and database name.
  sqldatabasesource = new ExtCore_SqlDatabase(context
                                            ,ExtCore_SqlTypes.SqlTypes_SqlServer
                                            ,FormSelectImport.ctlFileSource.Text
                                            ,FormSelectImport.ctlDBName.Text);
  GetTableNameSQL_General(sqldatabasesource);
}

#endregion ====================================================== //Class ...

#region ========================================================== //Import

//==============================================================

public void Import() {
  // Runs only after IsValid passes, then picks the loader for the import file type chosen in the
  // selection dialog. Excel and Xml stop with a message.
  if (!IsValid()) return;
  switch ((TrlCore_Enum_ImportFileType)FormSelectImport.ctlImportFileType.GetId()) {
  case TrlCore_Enum_ImportFileType.MSAccess:
    Import_DataType_Access();
    break;
  case TrlCore_Enum_ImportFileType.CSV:
    Import_Delimited();
    break;
  case TrlCore_Enum_ImportFileType.Excel:
    MessageBox.Show("Excel not supported");
    break;
  case TrlCore_Enum_ImportFileType.Xml:
    MessageBox.Show("Xml not supported");
    break;
  case TrlCore_Enum_ImportFileType.MNSOS:
    Import_DataType_MNSOS();
    break;
  case TrlCore_Enum_ImportFileType.SQL:
    Import_DataType_SQLGeneral();
    break;
  default:
    MessageBox.Show("Import Type Unknown, or error in program call Trail Blazer Support 555-0100");
    break;
  }
}

//==============================================================

public void Import_DataType_Access() { 
//Performs import on access type
  if (FormSelectImport.ctlFileSource.Text == null)
    StrPath = ExtDesk_Dialog.GetPath_Access();
  else
    StrPath = FormSelectImport.ctlFileSource.Text;
  // A null path ends the Access load before any database object or table list is made.
  if (StrPath == null)
    return;
  //----------
  sqldatabasesource = new ExtCore_SqlDatabase(context                       
                                      ,ExtCore_SqlTypes.SqlTypes_Access                      
                                      ,StrPath                              
                                      ,StrPath);                            
  // The Access file path is used for both the data source and the database name.
  GetTableName();
}

/// <summary>
/// The global database is assigned first, and GetTableNameSQL_MN then replaces it.
/// </summary>
public void Import_DataType_MNSOS() {
  sqldatabasesource = context.global.sqldatabaseMNSOS;
  GetTableNameSQL_MN();
}

//==============================================================

public void Import_DataType_SQLGeneral() {
  // The table list comes from the server and database typed into the selection dialog.
  sqldatabasesource = new ExtCore_SqlDatabase(context
                                      ,ExtCore_SqlTypes.SqlTypes_SqlServer
                                      ,FormSelectImport.ctlFileSource.Text
                                      ,FormSelectImport.ctlDBName.Text);
  GetTableNameSQL_General(sqldatabasesource);
}

#endregion ====================================================== //Import

#region ========================================================== //Import_Delimited

/// <summary>
/// Reads a tab-delimited file chosen by the user and passes each line, split into fields, to
/// Import_Delimited_Detail inside one audit transaction, stopping at the end of the file or after
/// 5,000,000 lines. A log file is created at a fixed path before the dialog opens and closed on
/// every exit shown here.
/// </summary>
private void Import_Delimited() {
OpenFileDialog OpenFiledialogDelimited = new OpenFileDialog();
StreamReader   StrmrdrInput;
FileInfo       FleifoOut               = new FileInfo(@"C:\TBIMPORT.TXT");
StreamWriter   StrmwriterLog           = FleifoOut.CreateText();
FileInfo       FoneDelimited;
string         StrLine                 = null;
string[]       StrArrayLineElements    = null;
int            IntSkip                 = 0;
int            IntRec                  = 0;
int            IntSaved                = 0;
//--------------

  OpenFiledialogDelimited.InitialDirectory = "c:\\" ;
  OpenFiledialogDelimited.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
  OpenFiledialogDelimited.FilterIndex = 2 ;
  OpenFiledialogDelimited.RestoreDirectory = true ;
  // Cancelling the dialog closes the log file and returns before any transaction starts.
  if (OpenFiledialogDelimited.ShowDialog() != DialogResult.OK) {
    StrmwriterLog.Close();
    return;
  }
  FoneDelimited = new FileInfo(OpenFiledialogDelimited.FileName);
  StrmrdrInput = FoneDelimited.OpenText();
  if (StrmrdrInput == null) {
    MessageBox.Show("Unable to open file \"" + OpenFiledialogDelimited.FileName + "\"");
    StrmwriterLog.Close();
    return;
  }
  //----------
  ExtCore_SqlConn SqlconnDestination = null;
  // Opens the audit transaction with 10 as its first argument, where ActionImport_Process passes
  // 250.
  sqlvoterelection.BeginAuditTran(10, ref SqlconnDestination, 0, 0, "Import Voters");
  //----------
  for (IntRec = 0
      ; IntRec < 5000000
      ; IntRec++) {
    StrLine = StrmrdrInput.ReadLine();
    if (StrLine == null) {
      break;
    }
    // IntSkip counts header lines still to skip; each skipped line decrements it and is not saved.
    if (IntSkip > 0) {
      IntSkip--;
      continue;                    // skip header if indicated
    }
    StrArrayLineElements = ExtCore_Util.ParseDelimited(context
                                   , StrLine
                                   , '\t'
                                   , false);
    // Unlike ActionImport_Process, the checkpoint here runs before each line is handled.
    sqlvoterelection.CheckpointIfLimitReached(ref SqlconnDestination);
    Import_Delimited_Detail(SqlconnDestination,StrArrayLineElements);
    // IntSaved counts lines handed on, which is the number reported at the end.
    IntSaved++;
  }
  sqlvoterelection.CommitAuditTran(ref SqlconnDestination);
  StrmrdrInput.Close();
  StrmwriterLog.Close();
  MessageBox.Show(IntSaved.ToString() + " records imported.");
}

//==============================================================

public void Import_Delimited_Detail(ExtCore_SqlConn  sqlconn
                                   ,string[] strItems) {
}

#endregion ====================================================== //Import_Delimited

#region ========================================================== //Import_Detail
// ---called once for each record in the import

//==============================================================

public bool Import_Detail(ExtCore_SqlConn  sqlconn
                           ,TrlCore_SqlTable_VoterElection    sqlvoterelection
                           ,TrlCore_SqlTable_Voter_Import     sqlimport) {
// Handles one source row and returns true on every path it completes. Rows with an empty combined
// date-and-type value, or dated before the cutoff, add nothing. Otherwise the election is looked
// up by date, or by name when there is no date, and created when the lookup returns non-zero.
int     intRC;

  if (sqlimport.ElectionDateType != null) {
    if (sqlimport.ElectionDateType.Text == "") return true;
  }
  // The code is taken before Fix_Find_Dates replaces ElectionDate, so it holds the source's raw
  // date text.
  StrElectionCode = Fix_Find_ElectionCode();          // attempt to get unique
  Fix_Find_Dates(); //if date caught up in combined field, split by type election
// ---remove dates too old
  if (sqlimport.ElectionDate.Data < DtOldestMaxDate) {
    // When a date-string field produced the date, ElectionDate is cleared so the next row cannot
    // reuse it. This matters when the next row's parse fails and leaves ElectionDate untouched,
    // which would otherwise carry this row's date forward.
    if (sqlimport.ElectionDateStringYYMMDD  != null
     || sqlimport.ElectionDateStringMMDDYYYY != null
     || sqlimport.ElectionDateStringYYYYMMDD != null
     || sqlimport.ElectionDateType           != null)
      sqlimport.ElectionDate = null;
    return true;
  }
  // A null ElectionDate, as set after a date-string row, makes the lookup fall back to the
  // election name.
  if (sqlimport.ElectionDate != null)
    intRC = Find_RC_Date(sqlconn);
  else
    intRC = Find_RC_Name(sqlconn);
  sqlvoterelection.Conditional = false;
  // The row is created only when the lookup's return code is non-zero.
  if (intRC != 0)  {
    Import_Detail_Create(sqlconn,sqlvoterelection,sqlimport); // create it
  }
  // Cleared again after a lookup or insert for the same reason as above, so every row using string
  // dates starts without a date.
  if (sqlimport.ElectionDateStringYYMMDD  != null
   || sqlimport.ElectionDateStringMMDDYYYY != null
   || sqlimport.ElectionDateStringYYYYMMDD != null
   || sqlimport.ElectionDateType           != null)
    sqlimport.ElectionDate = null;
  if (StrElectionCode != null)
    StrElectionCode = null;
  return true;
}


/// <summary>
/// Fills and inserts one new election row. The code is the raw date text when one was captured,
/// otherwise the date formatted M/d/yyyy, or the election name when there is no date. The type
/// comes from Import_Detail_Create_ElectionType, and the name is the combined field's text or is
/// derived from the type.
/// </summary>
public void Import_Detail_Create(ExtCore_SqlConn  sqlconn
                           ,TrlCore_SqlTable_VoterElection    sqlvoterelection
                           ,TrlCore_SqlTable_Voter_Import     sqlimport) {
int     elecType;
//-------------------

  if (sqlimport.ElectionDate == null && sqlimport.ElectionName != null) {
    if (sqlimport.ElectionName.Text == null || sqlimport.ElectionName.Text.Length < 1)
      return;
  }
  sqlvoterelection.SqlInitialize();
  // The create count goes up before SqlInsert runs, so it counts attempted inserts.
  IntCountCreateVoter++;
  if (sqlimport.ElectionDate != null) {
    sqlvoterelection.ElectionDate.Data    = sqlimport.ElectionDate.Data;
    if (StrElectionCode != null)
      sqlvoterelection.ElectionCode.Text  = StrElectionCode;
    else {
      // In a custom DateTime format, "/" is replaced by the current culture's date separator, so
      // the code text depends on the machine's culture.
      sqlvoterelection.ElectionCode.Text  = sqlimport.ElectionDate.Data.ToString("M/d/yyyy");
    }
  }
  else
    sqlvoterelection.ElectionCode.Text    = sqlimport.ElectionName.Text;
  elecType = Import_Detail_Create_ElectionType();
  sqlvoterelection.ElectionType.Data    = elecType;            // 1-2 Primary, General, 3-6
  if (sqlimport.ElectionDateType != null) {
    // The whole combined value, date part included, becomes the election name.
    sqlvoterelection.ElectionName.Text  = sqlimport.ElectionDateType.Text;
  }
  else
    sqlvoterelection.ElectionName.Text  = Import_Detail_Create_ElectionName(sqlvoterelection.ElectionType.Data);
  sqlvoterelection.SqlInsert(sqlconn);        // create the record
}

/// <summary>
/// Builds a default election name from the type id. It reads the date from sqlvoterelection, which
/// Import_Detail_Create sets just before calling it. With a date, type 2 gives "General 2020" for a
/// year-2020 date and type 1 gives "Primary 2020". Types 3 to 6 give "Other MM/dd/yy" unless an
/// election name is mapped, and any other id keeps "Election MM/dd/yy". Without a date, the plain
/// word is used unless a mapped name replaces it.
/// </summary>
public string Import_Detail_Create_ElectionName(int intTypeId) {
string retVal = "Election";
  if (sqlimport.ElectionDate != null) {
    retVal = "Election " + sqlvoterelection.ElectionDate.Data.ToString("MM/dd/yy");
    switch (intTypeId) {
    case 2:
      retVal = "General " + sqlvoterelection.ElectionDate.Data.ToString("yyyy");
      break;
    case 1:
      retVal = "Primary " + sqlvoterelection.ElectionDate.Data.ToString("yyyy");
      break;
    case 3:
    case 4:
    case 5:
    case 6:
      retVal = "Other " + sqlvoterelection.ElectionDate.Data.ToString("MM/dd/yy");
      if (sqlimport.ElectionName != null)
        retVal = sqlimport.ElectionName.Text;
      break;
    }
  }
  else {
    switch (intTypeId) {
    case 2:
      retVal = "General";
      if (sqlimport.ElectionName != null)
        retVal = sqlimport.ElectionName.Text;
      break;
    case 1:
      retVal = "Primary";
      if (sqlimport.ElectionName != null)
        retVal = sqlimport.ElectionName.Text;
      break;
    case 3:
    case 4:
    case 5:
    case 6:
      retVal = "Other";
      if (sqlimport.ElectionName != null)
        retVal = sqlimport.ElectionName.Text;
      break;
    }
  }
  return retVal;
}

/// <summary>
/// Derives the election type id, trying in order an explicit id column, a type-name column, the
/// date pattern, the election name (whole word, then first letter), and the combined date-and-type
/// text. It returns 6 when nothing matches. Words map as general 2, primary 1, special 3, runoff 4,
/// convention 5 and other 6.
/// </summary>
public int Import_Detail_Create_ElectionType() {
  if (sqlimport.ElectionTypeId != null)
    return sqlimport.ElectionTypeId.Data;            // direct from source
  if (sqlimport.ElectionTypeString != null) {
    // Matching ignores case; an unknown word falls through to the later rules, not to 6.
    switch (sqlimport.ElectionTypeString.Text.ToLower()) {
    case "general":
      return 2;
    case "primary":
      return 1;
    case "runoff":
      return 4;
    case "special":
      return 3;
    case "convention":
      return 5;
    case "other":
      return 6;
    }
  }
  string StrDate = "";
  if (sqlimport.ElectionDate != null) {
  // ---Assume first Tuesday in November of General Election year.
    if (sqlimport.ElectionDate.Data.Month == 11) {
      // Tuesday after the first Monday of November counts as a general election.
      if (ElectionIsPlanned(1
                    ,1
                    ,DayOfWeek.Tuesday
                    ,DayOfWeek.Monday
                    ,sqlimport.ElectionDate.Data)) {
        return 2;
      }
    }
	
  // ---Assume second Tuesday in September of Primary Election year (MN specific).
    else
	  if (context.global.sqlcommitteeLogon.JurisdictionState.Text.ToUpper() == "MN") {
        // Only reached for months other than November, and only for a logged-on MN jurisdiction: a
        // September date on the Tuesday after the second Monday counts as a primary.
        if (sqlimport.ElectionDate.Data.Month == 9) {
          if (ElectionIsPlanned(1
                    ,2
                    ,DayOfWeek.Tuesday
                    ,DayOfWeek.Monday
                    ,sqlimport.ElectionDate.Data)) {
            return 1;
          }
        }
      }
  }
  if (sqlimport.ElectionName != null) {
    switch (sqlimport.ElectionName.Text.ToLower()) {
    case "general":
      return 2;
    case "primary":
      return 1;
    case "runoff":
      return 4;
    case "special":
      return 3;
    case "convention":
      return 5;
    case "other":
      return 6;
    default:
      // An empty name returns 6 here, which also keeps the one-character Substring below from
      // running on an empty string.
      if (sqlimport.ElectionName.Text.Length < 1)
        return 6;
      break;
    }
    // The first letter decides when the whole name did not match, so a name like "Gen Election"
    // gives "g" and type 2.
    string StrTemp = sqlimport.ElectionName.Text.Substring(0,1);
    switch(StrTemp.ToLower()) {
    case "g":
      return 2;
    case "p":
      return 1;
    case "r":
      return 4;
    case "s":
      return 3;
    case "c":
      return 5;
    case "o":
      return 6;
    }
  }
  if (sqlimport.ElectionDateType != null) {
    // Drops the 10-character date and the final character, then trims. A 19-character value of
    // date, " General" and one trailing character yields "general", so type 2.
    StrDate = sqlimport.ElectionDateType.Text.Substring(10
                                           ,sqlimport.ElectionDateType.Text.Length- 11);
    StrDate = StrDate.Trim();
    switch(StrDate.ToLower()) {
    case "general":
    case "municipal general":
	  return 2;
    case "primary":
    case "presidential primary":
	  return 1;
    case "runoff":
	  return 4;
    case "special":
	  return 3;
    case "convention":
	  return 5;
    case "other":
	  return 6;
    default:
	  return 6;                           // default is other;
    }
  }
  return 6;                     // wild guess...
}

#endregion ====================================================== //Import_Detail

#region ========================================================== //ListBox...

//==============================================================

public ExtDesk_ComboBox ListBoxChoices(string ImpColName) {
  //--------------------------------

    ImpColName = ImpColName.ToLower();
    // The column name is lowercased so it can be compared with the lowercase alias lists passed to
    // AddSelect below.
    ExtDesk_ComboBox retVal = new ExtDesk_ComboBox(context);
    retVal.DropDownStyle    = ComboBoxStyle.DropDownList;
    // "Do not Import" is entry 0 and is selected first, so a column with no recognised name stays
    // unmapped.
    retVal.Add("Do not Import");          // always add since sometimes unknown
    retVal.SetIndex_Id(0);

    // ---election date
    retVal.AddSelect("ElectionDate"                  , ImpColName, "electiondate,e_date,date");

    // ---election string uses YYMMDD
    retVal.AddSelect("ElectionDateStringYYMMDD"      , ImpColName, "electiondate-stringmddyyyy");

    // ---election string uses MMDDYYYY
    retVal.AddSelect("ElectionDateStringMMDDYYYY"    , ImpColName, "electiondate-stringmddyyyy");

    // ---election string uses YYYYMMDD
    retVal.AddSelect("ElectionDate-StringYYYYMMDD"   , ImpColName, "electiondate-stringyyyymmdd");

    // ---election type.? use first 10 characters for electiondate althey put date in this column
    retVal.AddSelect("Election Date and Type: MM/DD/YYYY Type" , ImpColName, "voter history 1,voter history 2,voter history 3,voter history 4,voter history 5,voter history 6,voter history 7,voter history 8,voter history 9,voter history 10,voter history 11,voter history 12,voter history 13,voter history 14,voter history 15,voter history 16,voter history 17,voter history 18,voter history 19,voter history 20");

    // ---election name
    retVal.AddSelect("ElectionName"                  , ImpColName, "election,name,electionname");

    // ---Election type id
    retVal.AddSelect("ElectionTypeID"                , ImpColName, "electiontypeid,typeid");

    // ---election type string by local jurisdiction
    retVal.AddSelect("ElectionTypeString"            , ImpColName, "electiontype,type");

    return retVal;
}

#endregion ====================================================== //ListBox...

#region ========================================================== //OnClick...

//==============================================================

public void OnClickImport(object sender, EventArgs evArgs) {
  // Requires OK to have run first, because the reader is built from the table and the column names
  // and combos loaded then. Import is disabled until that happens.
  sqlimport = new TrlCore_SqlTable_Voter_Import(context,sqldatabasesource,StrTable,ColumnNameList,ListBoxName);
  // The cutoff is read once per run, so changing the picker during an import has no effect.
  DtOldestMaxDate = ctlMaxDate.Value;
  ActionImport();
  this.context.global.GetElections(true); // re-fetch election list
}

//==============================================================

public void OnClickOK(object sender, EventArgs evArgs) {
// Loads the selected table's columns through the loader for the chosen source type and switches
// the form from choosing a table to mapping columns.
int intId = this.FormSelectImport.ctlImportFileType.GetId();

  switch (intId) {
  case (int)TrlCore_Enum_ImportFileType.MSAccess:                    // call data source specific method
    this.StrTable = this.ctlTable.Text;
    GetColumnNames();
    break;
  case (int)TrlCore_Enum_ImportFileType.MNSOS:
    this.StrTable = this.ctlTable.Text;
    GetColumnNamesSQL_MN();
    break;
  case (int)TrlCore_Enum_ImportFileType.SQL:
    // The SQL Server table is always read under the alroloruser schema.
    this.StrTable = "alroloruser."+this.ctlTable.Text;
    GetColumnNamesSQL_General();
    break;
  default:
    GetColumnNames();
    break;
  }
  // OK is disabled after one load; Import now works with the mappings just built.
  ctlImport.Enabled = true;
  ctlOK.Enabled     = false;
  ctlViews.Invalidate();
}

//==============================================================

public void OnSelectedTableChanged(object sender, EventArgs evArgs) {
  // Tracks the combo choice, though OnClickOK sets StrTable again from the combo text before
  // loading columns.
  StrTable = ctlTable.Text;
}

#endregion ====================================================== //OnClick...

#region ========================================================== //PrepareControls...

//==============================================================

protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
  // Builds the form's controls; ctlTable, ctlImport and ctlViews must exist before Import runs at
  // the end of this method.
  layout.OpenColumn();
    layout.OpenGroup("Import Details");
      layout.OpenColumn();
      ctlTable    = layout.CreateComboBox("Tables",  175, 0);
      ctlTable.DropDownWidth = 250;
      ctlMaxDate  = layout.CreateDateTimePicker("Oldest Election Date to Import", 175, 200);
      // The cutoff defaults to fifteen years before the current date and time.
      ctlMaxDate.Value = DateTime.Now.AddYears(-15);
      layout.CloseColumn();
      layout.OpenColumn();
      ctlImport   = layout.CreateButton("Import", new EventHandler(OnClickImport));
      // Import stays disabled until OK has loaded a table's columns.
      ctlImport.Enabled = false;
      layout.CloseColumn();
    layout.CloseGroup();
    layout.y += 10;
    PrepareControls_ListView(layout);
  layout.CloseColumn();

  // Standard cancel button. 
  CreateControlButton_Cancel();

  // Standard OK button
  ctlOK        = CreateControlButton("OK", new EventHandler(OnClickOK));

  ctlTable.RegisterSelectedIndexChanged(new EventHandler(OnSelectedTableChanged));
 // This runs last because the loaders fill ctlTable, which has to exist by then.
 this.Import();  //fills the table list for the selected data source
} //end of PrepareControls

public void PrepareControls_ListView(ExtDesk_Layout layout) {
  layout.NewLine();
  layout.y += 5;
  layout.x = 5;
  // The spacer image, sized 1 pixel wide by 21 high, sets the row height so that embedded combos
  // fit in the rows.
  Im.Images.Add(ExtDesk_Icon.spacer);
  Im.ImageSize = new Size(1,21);

  // The list view is 20 pixels narrower than the form and is anchored on all sides, so it grows
  // with the window.
  ctlViews = layout.CreateListView((Width - 20), 350); // width, height
  ctlViews.SmallImageList = Im;                    // so that spacing can be controlled
  ctlViews.Anchor = AnchorStyles.Top 
                      | AnchorStyles.Bottom 
                      | AnchorStyles.Left 
                      | AnchorStyles.Right;
  ctlViews.FullRowSelect           = true;
  ctlViews.HideSelection           = false;
  ctlViews.AllowColumnReorder      = true;
  ctlViews.MultiSelect             = false;
  ctlViews.Name                    = "listView1";
  ctlViews.TabIndex                = 0;
  ctlViews.View                    = View.Details;
  ctlViews.Scrollable              = true;
  ctlViews.GridLines               = true;
  // The Question column shows each source column name; the Answer column, index 1, holds the
  // embedded mapping combo.
  ctlViews.AddHeader("Question",200);
  ctlViews.AddHeader("Answer",280);
}
#endregion ====================================================== //PrepareControls...

#region ========================================================== //Sql...
//==============================================================
public void SqlInitialize() {
// Resets every descriptor in FieldList to null with no modification. Values and originals become
// "", false or 0 by type, and date-time descriptors use their own Initialize. The type checks run
// in order and the first match wins; any other descriptor type throws.
ExtCore_DescObj     ctl;
ExtCore_DescString  str;
ExtCore_DescDecimal dec;
ExtCore_DescInteger inte;
ExtCore_DescBool    bl;
ExtCore_DescDateTime    dt;

  for (int i = 0
      ;i < FieldList.Count
      ;i++) {
    ctl                     = (ExtCore_DescObj)FieldList[i];
    ctl.NullValue_Actual    = true;
    ctl.Modified            = false;
    if (ctl is ExtCore_DescString) {
      str                   = (ExtCore_DescString)ctl;
      str.Text_Actual       = "";
      str.NullValue_Actual  = true;
      str.Original          = "";
    }
    else if (ctl is ExtCore_DescBool) {
      bl                    = (ExtCore_DescBool)ctl;
      bl.Data_Actual        = false;
      bl.NullValue_Actual   = true;
      bl.Original           = false;
    }
    else if (ctl is ExtCore_DescDecimal) {
      dec                   = (ExtCore_DescDecimal)ctl;
      dec.Data_Actual       = 0;
      dec.NullValue_Actual  = true;
      dec.Original          = 0;
    }
    else if (ctl is ExtCore_DescInteger) {
      inte                  = (ExtCore_DescInteger)ctl;
      inte.Data_Actual      = 0;
      inte.NullValue_Actual = true;
      inte.Original         = 0;
    }
    else if (ctl is ExtCore_DescDateTime) {
      dt                    = (ExtCore_DescDateTime)ctl;
      dt.Initialize();
    }
    else
      throw new ExtCore_Exception("Invalid descriptor type in ExtCore_SqlObject");
  }
}
#endregion ====================================================== //Sql...

#region ========================================================== //Verify... and Misc.

//==============================================================

public override void VerifyParameters() {
}


#endregion ====================================================== //Verify... and Misc.

}    // end of TrlDesk_Compact_Import_ElectionList
}    // end of namespace TrlDeskNet
