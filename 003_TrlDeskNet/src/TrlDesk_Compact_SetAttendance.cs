/*
 * Lets the user pick one attendance value and writes it to the did-they-attend field of every
 * included event-voter row. ActionProcess checks the combo box that PrepareControls filled and
 * confirms the row count with the user. It then makes sure the needed columns are loaded and
 * updates the changed rows inside a single audit transaction, stepping the progress bar as it
 * goes. The shared sqlvoterevent table holds the loaded row between GetData, SqlUpdate and
 * SetData, so for each row those calls must keep that order.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_SetAttendance: TrlDesk_Panel_Process
  { private ExtDesk_ComboBox ctlAttendance;

    public TrlCore_SqlTable_EventVoter sqlvoterevent;
//
  // +******************************************************************
  // ***
  // *** Constructor
  // ***
  // +******************************************************************
  //
  public TrlDesk_Compact_SetAttendance(TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_EventVoter sqlvotereventParm): base(context, controlOwner)
    { WindowId = 52878;
      WindowPreferenceVersion = 1;
      IncludeProgressBar = true;
      sqlvoterevent = sqlvotereventParm;
    }
//
  // +******************************************************************
  // ***
  // *** ActionProcess
  // ***
  // +******************************************************************
//
  public override DialogResult ActionProcess(object sender, EventArgs evArgs)
    { int intRowId, s = 0;
      int intNewId;
      DataRow drow;
      bool boolEdited;
      string strOperation;
      ExtCore_SqlConn sqlconnDb = null;
      // ### EDIT VALIDATION STARTS HERE ###
      if (ctlAttendance.SelectedIndex == -1)
        { ExtDesk_Util.DisplayError("Please select the attendance type.");
          return DialogResult.Abort;
        }
      // The rows are captured before the columns are loaded. The count shown to the user is the
      // number of included rows, not the number that will actually change.
      ExtCore_ArrayList arrayListIncludedRows = sqlvoterevent.GetPhysicalIncludedRowsThruView();

      DialogResult dialogresultIntent = ExtDesk_MessageBox.VerifyIntent(this, arrayListIncludedRows.Count.ToString() + " records may be updated.  Do you wish to proceed?");
      if (dialogresultIntent == DialogResult.Cancel) return DialogResult.Abort;
      sqlvoterevent.EnsureDataPresentOpen();

      // The loop needs these columns already present: the id, the attendance field, the names used
      // in the progress text, and the attendance description that is patched after each update.
      sqlvoterevent.EnsureSelected(sqlvoterevent.VoterEventId);
      sqlvoterevent.EnsureSelected(sqlvoterevent.DidTheyActuallyAttendId);
      sqlvoterevent.EnsureSelected(sqlvoterevent.sqlvoter.LastName);
      sqlvoterevent.EnsureSelected(sqlvoterevent.sqlvoter.FirstName);
      sqlvoterevent.EnsureSelected(sqlvoterevent.sqlattendtype.Description);

      sqlvoterevent.EnsureDataPresentClose();
      if (sqlvoterevent.EnsureDataPresentCancelled) return DialogResult.Abort;

      intNewId = ctlAttendance.GetId();
      Reset(arrayListIncludedRows.Count);
      strOperation = "Set " + context.@global.VoterTitle + " Event Attendance";
      // One transaction wraps the whole loop. Cancelling breaks out of the loop but still reaches
      // the commit, so rows already updated are kept.
      sqlvoterevent.BeginAuditTran(100, ref sqlconnDb, 0, 0, strOperation);
      for (intRowId = 0; intRowId < arrayListIncludedRows.Count; intRowId++)
        {
        if (CancelFlag)
          { break;
          }
        drow = (DataRow)arrayListIncludedRows[intRowId];
        sqlvoterevent.GetData(drow);
        Step("Processing " + sqlvoterevent.sqlvoter.GetLastFirstMiddle() + "...");
        boolEdited = false;
        // boolEdited becomes true only when the stored value differs. Rows that already hold the
        // chosen value are neither written nor counted in s.
        sqlvoterevent.DidTheyActuallyAttendId.AssignIfDifferent_NullIfZero(intNewId, ref boolEdited);
        if (boolEdited)
          { sqlvoterevent.SqlUpdate(sqlconnDb, sqlvoterevent.VoterEventId.Data);
            if (intNewId == 0) sqlvoterevent.sqlattendtype.Description.Text = "";
            else sqlvoterevent.sqlattendtype.Description.Text = ctlAttendance.Text;
            sqlvoterevent.SetData();
            s++;
          }
        }
      sqlvoterevent.CommitAuditTran(ref sqlconnDb);
      ExtCore_Util.DisplayResult(context, this, "The attendance field has been updated for " + s.ToString() + " records.");
      return DialogResult.OK;
    }
//
  // +******************************************************************
  // ***
  // *** PrepareControls
  // ***
  // +******************************************************************
//
  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    { Text = "Set Attendance";
      SupportsResizing = true;
      layout.OpenSection();
        layout.OpenColumn();
          ctlAttendance = layout.CreateComboBox("Attendance", 120, 255);
        layout.CloseColumn();
      layout.CloseSection();
      layout.y += 50;
      // The second argument is the id that ActionProcess reads back through GetId.
      ctlAttendance.Add("<none>", 0);
      ctlAttendance.Add("Don't know",  47220);
      ctlAttendance.Add("Yes", 47218);
      ctlAttendance.Add("No",  47219);
    }
//
  // +******************************************************************
  // ***
  // *** PrepareControls_After
  // ***
  // +******************************************************************
//
  public override void PrepareControls_After()
    { SetText("");
  }
    }
}
