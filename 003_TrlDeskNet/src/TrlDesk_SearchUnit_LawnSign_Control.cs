/*
 * Builds the WHERE fragment for a lawn-sign search from four date ranges (requested, installed,
 * checked, removed) and three combo boxes (status, election and sign type). Each non-empty date
 * condition and each choice other than <ignore> is ANDed on. The result then goes through
 * GetSql_Common, and the lawn-sign table is flagged when it is non-empty. Prepare loads the
 * election and sign-type tables from the global context before building a three-column layout, so
 * it must run before GetSql.
 */
using System;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_LawnSign_Control : TrlDesk_SearchUnit
    {
    public ExtDesk_ComboBox ctlElection;
    public ExtDesk_ComboBox ctlSignType;
    public ExtDesk_ComboBox ctlStatus;

    public ExtDesk_DateRangeSelector ctlDateRangeChecked;
    public ExtDesk_DateRangeSelector ctlDateRangeInstalled;
    public ExtDesk_DateRangeSelector ctlDateRangeRemoved;
    public ExtDesk_DateRangeSelector ctlDateRangeRequested;
    public TrlCore_SqlTable_VoterLawnSign sqllawnsign;
    /// <summary>
    /// Set in Prepare rather than the constructor, so it stays null until Prepare runs.
    /// </summary>
    public TrlCore_SqlTable_Election sqlelection;
    public TrlCore_SqlTable_SignType sqlsigntype;

    public TrlDesk_SearchUnit_LawnSign_Control(TrlCore_Context context, TrlCore_SqlTable_VoterLawnSign sqllawnsign) : base(context)
      {
      this.sqllawnsign = sqllawnsign;
      SearchPanelTypeId = 17594;
      SetWidth(933);
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      ExtDesk_SearchUnit searchtray = new TrlDesk_SearchUnit_LawnSign_Control(context, sqllawnsign);
      return searchtray;
      }

    public override string GetSql()
      {
      string where = "";
      string subwhere;

      // Each selector returns an empty string when no range is set. Conditions are ANDed in the
      // order requested, installed, checked, removed.
      subwhere = ctlDateRangeRequested.GetSql(sqllawnsign.DateRequested);
      if (subwhere != "")
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
      
      subwhere = ctlDateRangeInstalled.GetSql(sqllawnsign.DateInstalled);
      if (subwhere != "")
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);

      subwhere = ctlDateRangeChecked.GetSql(sqllawnsign.DateChecked);
      if (subwhere != "")
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);

      subwhere = ctlDateRangeRemoved.GetSql(sqllawnsign.DateRemoved);
      if (subwhere != "")
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);

      // Index 0 is <ignore>. "<undefined>" still filters, matching Status = 0. For example,
      // choosing "Installed" gives Status = 2.
      if (ctlStatus.SelectedIndex != 0)
        {
        subwhere = ExtCore_SqlTable.StringFromRelation(context, sqllawnsign.Status, "=", ctlStatus.GetId());
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
        }

      // Index 0 is the <ignore> entry, and any other election adds an equality on the election id.
      if (ctlElection.SelectedIndex != 0)
        {
        subwhere = ExtCore_SqlTable.StringFromRelation(context, sqllawnsign.ElectionId, "=", ctlElection.GetId());
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
        }

      // Works like the election filter, using the sign-type id loaded from the sign-type table.
      if (ctlSignType.SelectedIndex != 0)
        {
        subwhere = ExtCore_SqlTable.StringFromRelation(context, sqllawnsign.SignTypeId, "=", ctlSignType.GetId());
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
        }

      where = GetSql_Common(where);
      if (where != "")
        sqllawnsign.UsedInSQLWhere = true;
      return where;
      }

    public override void Prepare()
      {
      // The tables are fetched here because LoadSqlTable below needs them to fill the election and
      // sign-type lists.
      this.sqlsigntype = context.global.sqldatabasePrimary.sqlsigntype;
      this.sqlelection = context.global.sqlelection;

      ExtDesk_Layout layout = Prepare_Prolog("Control", ExtDesk_Icon.flag_green_24);
      layout.OpenColumn();

      // Status ids run from -1 for <ignore>, through 0 for <undefined>, up to 3 for Removed.
      // GetSql reads the id for every choice except index 0.
      ctlStatus = layout.CreateComboBox("Status", 100, 0);
      ctlStatus.Add("<ignore>", -1);
      ctlStatus.Add("<undefined>", 0);
      ctlStatus.Add("Requested", 1);
      ctlStatus.Add("Installed", 2);
      ctlStatus.Add("Removed", 3);
      ctlStatus.SelectedIndex = 0;

      ctlElection = layout.CreateComboBox("Election", 100, 0);
      ctlElection.Add("<ignore>", 0);
      ctlElection.LoadSqlTable(sqlelection, sqlelection.ElectionName, sqlelection.ElectionId);
      ctlElection.SelectedIndex = 0;

      ctlSignType = layout.CreateComboBox("Sign Type", 100, 0);
      ctlSignType.Add("<ignore>", 0);
      ctlSignType.LoadSqlTable(sqlsigntype, sqlsigntype.Description, sqlsigntype.SignTypeId);
      ctlSignType.SelectedIndex = 0;

      layout.CloseColumn();

      layout.OpenColumn();

      // Requested and installed go in the second column, checked and removed in the third. A
      // 2-pixel gap separates each pair.
      ctlDateRangeRequested = layout.CreateDateRangeSelector("Date Requested", DateTimeKind.Local);
      layout.y += 2;
      ctlDateRangeInstalled = layout.CreateDateRangeSelector("Date Installed", DateTimeKind.Local);
    
      layout.CloseColumn();
      layout.OpenColumn();

      ctlDateRangeChecked = layout.CreateDateRangeSelector("Date Checked", DateTimeKind.Local);
      layout.y += 2;
      ctlDateRangeRemoved = layout.CreateDateRangeSelector("Date Removed", DateTimeKind.Local);

      layout.CloseColumn();

      Prepare_Epilog();
      }
    }
  }
