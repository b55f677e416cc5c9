using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

//****************************************************************

namespace TrlDeskNet {
/// <summary>
/// Pledge import of the main load dialog (style 8): reads the comma-delimited file chosen there,
/// whose first row names the columns, lets each column be mapped like the other imports do, and
/// creates one single-payment pledge per line for the voter id of the line: the mapped amount, due
/// on the mapped due date (else today), with the mapped note and event. Lines without a known
/// voter or a positive amount are skipped. The voter history import derives from this dialog and
/// changes the texts, the table and batch size of the transaction, the column choices, the line
/// import and the controls of the details group.
/// </summary>
public class TrlDesk_Compact_Import_Pledge : TrlDesk_Panel_Form {

#region ========================================================== //fields etc.

public  ExtCore_ArrayList      ColumnNameList;
public  ExtCore_ArrayList      ListBoxName;

private ExtDesk_Button         ctlImport;
public  ExtDesk_Button         ctlOK;
private ExtDesk_ListView       ctlViews;
private ImageList              Im                   = new ImageList();
public  int                    IntCountCreate       = 0
		                      ,IntCountSkip         = 0;
public  string                 StrPath              = null;   // path name of the source file
protected int                  IntBatchSize         = 100;    // rows committed per batch
protected string               StrTitle             = "Import Pledges";   // window title and audit description
protected string               StrCreated           = " pledges created, ";
protected string               StrCsvOnly           = "Pledges can only be imported from a comma-delimited text file.";
private TrlDesk_Compact_Import_MainLoadDialog   FormSelectImport;
public  TrlCore_SqlTable_Voter                  sqlvoter;
protected TrlCore_SqlTable                      sqltableImport;   // table whose transaction batches the import

//==============================================================

public TrlDesk_Compact_Import_Pledge(TrlCore_Context    context
                                     ,Control       controlOwner
                                     ,TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) :
                            base(context, controlOwner) {
  ColumnNameList         = new ExtCore_ArrayList(context);
  ListBoxName            = new ExtCore_ArrayList(context);
  sqlvoter               = new TrlCore_SqlTable_Voter(context);
  sqlvoter.SelectColumn(sqlvoter.ContactId);
  sqltableImport         = sqlvoter;
  base.WindowId          = (int)TrlCore_Enum_CompactWin.Import_Pledge;
  base.WindowPreferenceVersion = 1;
  this.FormSelectImport  = FormSelectImport;
}

#endregion ====================================================== //fields etc.

#region ========================================================== //ActionImport...

//==============================================================

public virtual void ActionImport() {
StreamReader   StrmrdrInput;
string         StrLine;
string[]       StrArrayLineElements;
int            IntRecordCount = 0;
ExtCore_SqlConn SqlconnDestination = null;

  StrmrdrInput = new FileInfo(StrPath).OpenText();
  try {
    while (StrmrdrInput.ReadLine() != null) IntRecordCount++;
  }
  finally {
    StrmrdrInput.Close();
  }

  IntCountCreate = 0;
  IntCountSkip   = 0;
  ProgressOpen(IntRecordCount);
  StrmrdrInput = new FileInfo(StrPath).OpenText();
  try {
    StrmrdrInput.ReadLine();                       // heading row
    // Work is committed in batches of IntBatchSize rows; cancelling keeps the rows already added.
    sqltableImport.BeginAuditTran(IntBatchSize, ref SqlconnDestination, 0, 0, StrTitle);
    while ((StrLine = StrmrdrInput.ReadLine()) != null) {
      ProgressMessage(IntRecordCount.ToString() + " Records Left");
      IntRecordCount--;
      ProgressStep();
      if (ProgressCancel) break;
      StrArrayLineElements = ExtCore_Util.ParseDelimited(context, StrLine, ',', false);
      if (Import_Detail(SqlconnDestination, StrArrayLineElements)) IntCountCreate++;
      else IntCountSkip++;
      sqltableImport.CheckpointIfLimitReached(ref SqlconnDestination);
    }
    sqltableImport.CommitAuditTran(ref SqlconnDestination);
  }
  finally {
    StrmrdrInput.Close();
    ProgressClose();
  }
  MessageBox.Show(IntCountCreate.ToString() + StrCreated + IntCountSkip.ToString() + " lines skipped");
  base.ReturnToParentForm(DialogResult.OK);
}

//==============================================================

/// <returns>true when a pledge was created for the line</returns>
public virtual bool Import_Detail(ExtCore_SqlConn sqlconn
                         ,string[] strItems) {
int      intVoterId  = 0
        ,intEventId  = 0;
decimal  decAmount   = 0;
string   strNote     = null;
DateTime datetimeDue = DateTime.Now.Date;

  for (int i = 0; i < ListBoxName.Count && i < strItems.Length; i++) {
    string strValue = strItems[i].Trim();
    switch (((ExtDesk_ComboBox)ListBoxName[i]).Text) {
    case "VoterId":
      if (!int.TryParse(strValue, out intVoterId)) return false;
      break;
    case "Amount":
      if (!decimal.TryParse(strValue.Replace("$", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out decAmount)) return false;
      break;
    case "DateDue":
      if (!DateTime.TryParse(strValue, out datetimeDue)) return false;
      break;
    case "EventId":
      if (strValue != "" && !int.TryParse(strValue, out intEventId)) return false;
      break;
    case "Note":
      strNote = strValue;
      break;
    }
  }
  if (intVoterId == 0 || decAmount <= 0) return false;

  sqlvoter.AltWhere(sqlvoter.ContactId, "=", intVoterId);
  if (!sqlvoter.IfFound(sqlconn, sqlvoter.strWhere, sqlvoter.sqlparmlistWhere)) return false;

  sqlvoter.ContactId.Data = intVoterId;
  TrlCore_SqlTable_PledgeHeader.CreatePledge_Single(context, sqlconn, sqlvoter, intEventId, strNote, decAmount, datetimeDue);
  return true;
}

#endregion ====================================================== //ActionImport...

#region ========================================================== //Create...

//==============================================================

public void CreateColumnControl_New(ExtCore_ArrayList arraylistColumnNames) {
ExtDesk_ComboBox ctlName;

  foreach (ExtDesk_ComboBox ctlNameTemp in ListBoxName) {
    ctlViews.RemoveEmbeddedControl(ctlNameTemp);
    ctlNameTemp.Dispose();
  }
  if (ctlViews.Items.Count > 0)
    ctlViews.Clear();
  ListBoxName.Clear();
  for (int i = 0; i < arraylistColumnNames.Count; i++) {
    string StrColName = (string)arraylistColumnNames[i];
    ctlName = ListBoxChoices(StrColName);
    ListViewItem ListViewTemp = new ListViewItem(StrColName);
    ListViewTemp.ImageIndex = 0;
    ListViewTemp.SubItems.Add("");
    ctlViews.Items.Add(ListViewTemp);
    ListBoxName.Add(ctlName);
    // Each combo box sits in column 1 of row i, next to the column name.
    ctlViews.AddEmbeddedControl(ctlName, 1, i);
  }
  ctlViews.Refresh();
}

#endregion ====================================================== //Create...

#region ========================================================== //ListBox...

//==============================================================

public ExtDesk_ComboBox ListBoxChoices(string ImpColName) {
  ImpColName = ImpColName.ToLower();
  ExtDesk_ComboBox retVal = new ExtDesk_ComboBox(context);
  retVal.DropDownStyle    = ComboBoxStyle.DropDownList;
  // Index 0 is always "Do not Import", preselected so unmatched columns are ignored.
  retVal.Add("Do not Import");
  retVal.SetIndex_Id(0);
  ListBoxChoices_Add(retVal, ImpColName);
  return retVal;
}

/// <summary>Adds the fields a column can be imported as, after "Do not Import".</summary>
protected virtual void ListBoxChoices_Add(ExtDesk_ComboBox retVal, string ImpColName) {
  retVal.AddSelect("VoterId"       , ImpColName, "voterid,contactid,id,trailblazerid");
  retVal.AddSelect("Amount"        , ImpColName, "amount,pledgeamount,pledge");
  retVal.AddSelect("DateDue"       , ImpColName, "datedue,duedate,date");
  retVal.AddSelect("EventId"       , ImpColName, "eventid,event");
  retVal.AddSelect("Note"          , ImpColName, "note,pledgenote,memo");
}

#endregion ====================================================== //ListBox...

#region ========================================================== //OnClick...

//==============================================================

public void OnClickImport(object sender, EventArgs evArgs) {
  ActionImport();
}

//==============================================================

public void OnClickOK(object sender, EventArgs evArgs) {
StreamReader StrmrdrInput;
string       StrLine;

  if (FormSelectImport.ctlImportFileType.GetId() != (int)TrlCore_Enum_ImportFileType.CSV) {
    ExtDesk_Util.DisplayError(StrCsvOnly);
    return;
  }
  StrPath = FormSelectImport.ctlFileSource.Text;
  StrmrdrInput = new FileInfo(StrPath).OpenText();
  try {
    StrLine = StrmrdrInput.ReadLine();
  }
  finally {
    StrmrdrInput.Close();
  }
  if (StrLine == null) {
    ExtDesk_Util.DisplayError("File \"" + StrPath + "\" contains no data.");
    return;
  }
  ColumnNameList.Clear();
  foreach (string strColumn in ExtCore_Util.ParseDelimited(context, StrLine, ',', false))
    ColumnNameList.Add(strColumn);
  CreateColumnControl_New(ColumnNameList);
  ctlImport.Enabled = true;
  ctlOK.Enabled     = false;
  ctlViews.Invalidate();
}

#endregion ====================================================== //OnClick...

#region ========================================================== //PrepareControls...

//==============================================================

protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
  Text = StrTitle;

  layout.OpenColumn();
    layout.OpenGroup("Import Details");
      PrepareControls_Details(layout);
      layout.OpenColumn();
      ctlImport   = layout.CreateButton("Import", new EventHandler(OnClickImport));
      ctlImport.Enabled = false;
      layout.CloseColumn();
    layout.CloseGroup();
    layout.y += 10;
    PrepareControls_ListView(layout);
  layout.CloseColumn();

  // Standard cancel button.
  CreateControlButton_Cancel();

  // Standard OK button: reads the column names of the file.
  ctlOK        = CreateControlButton("OK", new EventHandler(OnClickOK));
}

/// <summary>Controls of the import details group left of the Import button; none here.</summary>
protected virtual void PrepareControls_Details(ExtDesk_Layout layout) {
}

public void PrepareControls_ListView(ExtDesk_Layout layout) {
  layout.NewLine();
  layout.y += 5;
  layout.x = 5;
  Im.Images.Add(ExtDesk_Icon.spacer);
  // A 1-pixel-wide, 21-pixel-tall image sets the row height so the embedded combo boxes fit each
  // row.
  Im.ImageSize = new Size(1,21);

  ctlViews = layout.CreateListView((Width - 20), 350);
  ctlViews.SmallImageList = Im;
  ctlViews.Anchor = AnchorStyles.Top
                      | AnchorStyles.Bottom
                      | AnchorStyles.Left
                      | AnchorStyles.Right;
  ctlViews.FullRowSelect           = true;
  ctlViews.HideSelection           = false;
  ctlViews.MultiSelect             = false;
  ctlViews.View                    = View.Details;
  ctlViews.Scrollable              = true;
  ctlViews.GridLines               = true;
  ctlViews.AddHeader("Column",200);
  ctlViews.AddHeader("Import As",280);
}

#endregion ====================================================== //PrepareControls...

//==============================================================

public override void VerifyParameters() {
}

}    // end of TrlDesk_Compact_Import_Pledge
}    // end of namespace TrlDeskNet
