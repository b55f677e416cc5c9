/*
 * Shows the voter elections in a checked list panel and turns the checked set into a SQL filter.
 * ActionRefresh asks for confirmation, saves the checked ids, and reloads from
 * context.global.GetVoterElections(true), optionally with a "<not assigned>" entry of id 0. It
 * then reapplies the checks and reports success. GetSql returns a no-restriction or not-null
 * clause when every item is effectively selected, and defers to the base class otherwise.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace TrlDeskNet
{
  /// <summary>A user control that allows a user to select from among the elections in the current election.</summary>
  public class TrlDesk_CheckedListPanel_VoterElection : ExtDesk_CheckedListPanel
  {
    #region Properties
    /* === Properties === */

    public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    #endregion

    #region Controls

    /* === Controls === */

    public bool IncludeNotAssignedItem = true;

    #endregion

    #region Constructors
    /* === Constructors === */
    public TrlDesk_CheckedListPanel_VoterElection(TrlCore_Context context) : base(context)
    {
      InitialWidth = 280;
      InitialHeight = 150;
      ShowFilterButton = false;
      ShowRefreshButton = true;
      ShowCaption = true;
    }
    #endregion

    #region Actions

    /* === Actions === */

    public override void ActionRefresh()
    {
      string strLabel = context.global.GetElectionLabelLower();
      // Cancelling leaves the list and its checks untouched.
      DialogResult rc = ExtDesk_MessageBox.VerifyIntent(this, "The " + strLabel + " list will be refreshed by rereading the database.  Do you wish to proceed?");
      if (rc == DialogResult.Cancel) return;

      // Save off checked values list before refreshing the list
      ExtCore_ArrayList list = GetCheckedItemIds();

      // Prepare to refresh the list
      Restore();

      // Grab latest values
      TrlCore_SqlTable_VoterElection sqlelection = context.global.GetVoterElections(true);
      ClearFull();
      if (IncludeNotAssignedItem) AddFull("<not assigned>", 0, false);
      LoadSqlTable(sqlelection, sqlelection.ElectionName, sqlelection.VoterElectionId, false);

      // Rebuild checkmarks
      CheckIds(list);
      Show();
      ExtCore_Util.DisplayResult(context, "The " + strLabel + " list has been successfully refreshed.");
    }

    #endregion

    #region Operations

    /* === Operations === */

    public override string GetSql(string strColumn)
    {
      string strElections;
      // Having nothing checked counts the same as having everything checked. With TreatZeroAsNull,
      // which Prepare_User sets true, the result is an empty clause; otherwise it is the clause
      // StringFromNotNull builds for the column.
      if (IfAllUnchecked())
      {
        // Assume user intent to be the same as all checked
        if (TreatZeroAsNull)
          return "";
        else
        {
          strElections = ExtCore_SqlTable.StringFromNotNull(context, strColumn);
          return strElections;
        }
      }
      // The all-checked shortcut holds only when Items has as many entries as FullList. If fewer
      // are shown, checking every visible item is only a subset, so the base class builds an
      // explicit list.
      if (Items.Count == FullList.Count)
      {
        if (IfAllChecked())
        {
          if (TreatZeroAsNull)
            return "";
          else
          {
            strElections = ExtCore_SqlTable.StringFromNotNull(context, strColumn);
            return strElections;
          }
        }
      }
      return base.GetSql(strColumn);
    }

    #endregion

    #region Prepare

    /* === Prepare === */

    public override void Prepare_User()
    {
      TrlCore_SqlTable_VoterElection sqlvoterelection = context.global.sqlvoterelection;

      Caption = "Elections";
      labelCaption.Text = Caption;
      labelCaption.TextAlign = ContentAlignment.MiddleCenter;

      Width = InitialWidth;
      Height = InitialHeight;

      // Unlike the turf panel, this panel adds the placeholder at first load as well.
      if (IncludeNotAssignedItem) AddFull("<not assigned>", 0, false);
      LoadSqlTable(sqlvoterelection, sqlvoterelection.ElectionName, sqlvoterelection.VoterElectionId, false);
      TreatZeroAsNull = true;
    }

    #endregion
  }
}
