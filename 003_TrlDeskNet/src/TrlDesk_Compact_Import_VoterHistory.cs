using System;
using System.Collections.Generic;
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
/// for that election is left as is. Reading the file, mapping its columns and committing in batches
/// are those of the pledge import, which this dialog derives from.
/// </summary>
public class TrlDesk_Compact_Import_VoterHistory : TrlDesk_Compact_Import_Pledge {

#region ========================================================== //fields etc.

public  ExtDesk_ComboBox       ctlElection;
public  ExtDesk_ComboBox       ctlVotedType;
private Dictionary<string, int> dictElection
                               ,dictVotedType;
public  TrlCore_SqlTable_VoterElection          sqlvoterelection;
public  TrlCore_SqlTable_VotedType              sqlvotedtype;
public  TrlCore_SqlTable_VoterHistory           sqlvoterhistory;

//==============================================================

public TrlDesk_Compact_Import_VoterHistory(TrlCore_Context    context
                                     ,Control       controlOwner
                                     ,TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) :
                            base(context, controlOwner, FormSelectImport) {
  sqlvoterhistory        = new TrlCore_SqlTable_VoterHistory(context);
  sqlvoterhistory.SelectAll();
  sqltableImport         = sqlvoterhistory;
  base.WindowId          = (int)TrlCore_Enum_CompactWin.Import_VoteHistory;
  IntBatchSize           = 250;
  StrTitle               = "Import Voter History";
  StrCreated             = " voter history records created, ";
  StrCsvOnly             = "Voter history can only be imported from a comma-delimited text file.";
}

#endregion ====================================================== //fields etc.

#region ========================================================== //ActionImport...

//==============================================================

public override void ActionImport() {
  // Election codes and voted type codes of the database, for the mapped code columns.
  dictElection = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
  for (int i = 0; i < sqlvoterelection.dtable.Rows.Count; i++) {
    sqlvoterelection.GetData(i);
    string strCode = sqlvoterelection.ElectionCode.Text.Trim();
    if (strCode != "" && !dictElection.ContainsKey(strCode)) dictElection.Add(strCode, sqlvoterelection.VoterElectionId.Data);
  }
  dictVotedType = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
  for (int i = 0; i < sqlvotedtype.dtable.Rows.Count; i++) {
    sqlvotedtype.GetData(i);
    string strCode = sqlvotedtype.Code.Text.Trim();
    if (strCode != "" && !dictVotedType.ContainsKey(strCode)) dictVotedType.Add(strCode, sqlvotedtype.VotedTypeId.Data);
  }
  base.ActionImport();
}

//==============================================================

/// <returns>true when a history row was added for the line</returns>
public override bool Import_Detail(ExtCore_SqlConn sqlconn
                                  ,string[] strItems) {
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

#region ========================================================== //ListBox...

//==============================================================

protected override void ListBoxChoices_Add(ExtDesk_ComboBox retVal, string ImpColName) {
  retVal.AddSelect("VoterId"       , ImpColName, "voterid,contactid,id,trailblazerid");
  retVal.AddSelect("ElectionCode"  , ImpColName, "electioncode,election,code");
  retVal.AddSelect("VotedTypeCode" , ImpColName, "votedtype,votetype,method,votedtypecode");
  retVal.AddSelect("DateVoted"     , ImpColName, "datevoted,votedate,date");
}

#endregion ====================================================== //ListBox...

#region ========================================================== //PrepareControls...

//==============================================================

protected override void PrepareControls_Details(ExtDesk_Layout layout) {
  sqlvoterelection = new TrlCore_SqlTable_VoterElection(context, true);
  sqlvoterelection.SqlLoad();
  sqlvotedtype = new TrlCore_SqlTable_VotedType(context, true);
  sqlvotedtype.SqlLoad();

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
}

#endregion ====================================================== //PrepareControls...

}    // end of TrlDesk_Compact_Import_VoterHistory
}    // end of namespace TrlDeskNet
