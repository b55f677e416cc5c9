using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

//****************************************************************

namespace TrlDeskNet {
/// <summary>
/// Voter history import of the main load dialog (style 4): reads the comma-delimited file chosen
/// there, whose first row names the columns, lets each column be mapped like the election list
/// import does, and adds one voter history row per line for the voter id of the line. The election
/// comes from a mapped election code column, else from the election chosen here; the voted type
/// from a mapped voted type code, else from the type chosen here. A voter who already has history
/// for that election is left as is.
/// </summary>
public class TrlDesk_Compact_Import_VoterHistory : TrlDesk_Panel_Form {

#region ========================================================== //fields etc.

public  ExtCore_ArrayList      ColumnNameList;
public  ExtCore_ArrayList      ListBoxName;

private ExtDesk_Button         ctlImport;
public  ExtDesk_Button         ctlOK;
public  ExtDesk_ComboBox       ctlElection;
public  ExtDesk_ComboBox       ctlVotedType;
private ExtDesk_ListView       ctlViews;
private ImageList              Im                   = new ImageList();
public  int                    IntCountCreate       = 0
		                      ,IntCountSkip         = 0;
public  string                 StrPath              = null;   // path name of the source file
private TrlDesk_Compact_Import_MainLoadDialog   FormSelectImport;
public  TrlCore_SqlTable_VoterElection          sqlvoterelection;
public  TrlCore_SqlTable_VotedType              sqlvotedtype;
public  TrlCore_SqlTable_VoterHistory           sqlvoterhistory;

//==============================================================

public TrlDesk_Compact_Import_VoterHistory(TrlCore_Context    context
                                     ,Control       controlOwner
                                     ,TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) :
                            base(context, controlOwner) {
  ColumnNameList         = new ExtCore_ArrayList(context);
  ListBoxName            = new ExtCore_ArrayList(context);
  sqlvoterhistory        = new TrlCore_SqlTable_VoterHistory(context);
  sqlvoterhistory.SelectAll();
  base.WindowId          = (int)TrlCore_Enum_CompactWin.Import_VoteHistory;
  base.WindowPreferenceVersion = 1;
  this.FormSelectImport  = FormSelectImport;
}

#endregion ====================================================== //fields etc.

#region ========================================================== //ActionImport...

//==============================================================

public void ActionImport() {
StreamReader   StrmrdrInput;
string         StrLine;
string[]       StrArrayLineElements;
int            IntRecordCount = 0;
ExtCore_SqlConn SqlconnDestination = null;

  // Election codes and voted type codes of the database, for the mapped code columns.
  Dictionary<string, int> dictElection = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
  for (int i = 0; i < sqlvoterelection.dtable.Rows.Count; i++) {
    sqlvoterelection.GetData(i);
    string strCode = sqlvoterelection.ElectionCode.Text.Trim();
    if (strCode != "" && !dictElection.ContainsKey(strCode)) dictElection.Add(strCode, sqlvoterelection.VoterElectionId.Data);
  }
  Dictionary<string, int> dictVotedType = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
  for (int i = 0; i < sqlvotedtype.dtable.Rows.Count; i++) {
    sqlvotedtype.GetData(i);
    string strCode = sqlvotedtype.Code.Text.Trim();
    if (strCode != "" && !dictVotedType.ContainsKey(strCode)) dictVotedType.Add(strCode, sqlvotedtype.VotedTypeId.Data);
  }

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
    // Work is committed in batches of 250 rows; cancelling keeps the rows already added.
    sqlvoterhistory.BeginAuditTran(250, ref SqlconnDestination, 0, 0, "Import Voter History");
    while ((StrLine = StrmrdrInput.ReadLine()) != null) {
      ProgressMessage(IntRecordCount.ToString() + " Records Left");
      IntRecordCount--;
      ProgressStep();
      if (ProgressCancel) break;
      StrArrayLineElements = ExtCore_Util.ParseDelimited(context, StrLine, ',', false);
      if (Import_Detail(SqlconnDestination, StrArrayLineElements, dictElection, dictVotedType)) IntCountCreate++;
      else IntCountSkip++;
      sqlvoterhistory.CheckpointIfLimitReached(ref SqlconnDestination);
    }
    sqlvoterhistory.CommitAuditTran(ref SqlconnDestination);
  }
  finally {
    StrmrdrInput.Close();
    ProgressClose();
  }
  MessageBox.Show(IntCountCreate.ToString() + " voter history records created, " + IntCountSkip.ToString() + " lines skipped");
  base.ReturnToParentForm(DialogResult.OK);
}

//==============================================================

/// <returns>true when a history row was added for the line</returns>
public bool Import_Detail(ExtCore_SqlConn sqlconn
                         ,string[] strItems
                         ,Dictionary<string, int> dictElection
                         ,Dictionary<string, int> dictVotedType) {
int    intVoterId         = 0
      ,intVoterElectionId = ctlElection.GetId()
      ,intVotedTypeId     = ctlVotedType.GetId();
DateTime datetimeVoted    = DateTime.MinValue;

  for (int i = 0; i < ListBoxName.Count && i < strItems.Length; i++) {
    string strValue = strItems[i].Trim();
    switch (((ExtDesk_ComboBox)ListBoxName[i]).Text) {
    case "VoterId":
      if (!int.TryParse(strValue, out intVoterId)) return false;
      break;
    case "ElectionCode":
      if (!dictElection.TryGetValue(strValue, out intVoterElectionId)) return false;
      break;
    case "VotedTypeCode":
      if (!dictVotedType.TryGetValue(strValue, out intVotedTypeId)) return false;
      break;
    case "DateVoted":
      DateTime.TryParse(strValue, out datetimeVoted);
      break;
    }
  }
  if (intVoterId == 0 || intVoterElectionId <= 0) return false;

  sqlvoterhistory.AltWhere(sqlvoterhistory.VoterElectionId, "=", intVoterElectionId);
  sqlvoterhistory.WhereAnd(sqlvoterhistory.VoterId, "=", intVoterId);
  if (sqlvoterhistory.IfFound(sqlconn, sqlvoterhistory.strWhere, sqlvoterhistory.sqlparmlistWhere)) return false;

  sqlvoterhistory.SqlInitialize();
  sqlvoterhistory.VoterElectionId.Data = intVoterElectionId;
  sqlvoterhistory.VoterId.Data         = intVoterId;
  sqlvoterhistory.VotedTypeId.Data     = intVotedTypeId;
  if (datetimeVoted != DateTime.MinValue) sqlvoterhistory.DateVoted.Data = datetimeVoted;
  sqlvoterhistory.SqlInsert(sqlconn);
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
  retVal.AddSelect("VoterId"       , ImpColName, "voterid,contactid,id,trailblazerid");
  retVal.AddSelect("ElectionCode"  , ImpColName, "electioncode,election,code");
  retVal.AddSelect("VotedTypeCode" , ImpColName, "votedtype,votetype,method,votedtypecode");
  retVal.AddSelect("DateVoted"     , ImpColName, "datevoted,votedate,date");
  return retVal;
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
    ExtDesk_Util.DisplayError("Voter history can only be imported from a comma-delimited text file.");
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
  Text = "Import Voter History";
  sqlvoterelection = new TrlCore_SqlTable_VoterElection(context, true);
  sqlvoterelection.SqlLoad();
  sqlvotedtype = new TrlCore_SqlTable_VotedType(context, true);
  sqlvotedtype.SqlLoad();

  layout.OpenColumn();
    layout.OpenGroup("Import Details");
      layout.OpenColumn();
      ctlElection  = layout.CreateComboBox("Election",  175, 0);
      ctlElection.DropDownWidth = 250;
      for (int i = 0; i < sqlvoterelection.dtable.Rows.Count; i++) {
        sqlvoterelection.GetData(i);
        ctlElection.Add(sqlvoterelection.ElectionName.Text, sqlvoterelection.VoterElectionId.Data);
      }
      ctlVotedType = layout.CreateComboBox("Voted Type", 175, 0);
      for (int i = 0; i < sqlvotedtype.dtable.Rows.Count; i++) {
        sqlvotedtype.GetData(i);
        ctlVotedType.Add(sqlvotedtype.Description.Text, sqlvotedtype.VotedTypeId.Data);
      }
      ctlVotedType.SetIndex_Id(0);
      layout.CloseColumn();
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

}    // end of TrlDesk_Compact_Import_VoterHistory
}    // end of namespace TrlDeskNet
