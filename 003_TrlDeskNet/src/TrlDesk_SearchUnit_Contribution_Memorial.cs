/*
 * Builds the Memory/Honor contribution search panel, a memorial-type combo and a person text box
 * whose settings GetSql turns into a WHERE fragment. GetSql reads both controls directly, so
 * Prepare must have created them first.
 */
using System;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_Contribution_Memorial : TrlDesk_SearchUnit
    {
    public ExtDesk_ComboBox ctlMemorialType;
    public ExtDesk_TextBox  ctlMemorialPerson;

    private TrlCore_SqlTable_Contribution  sqlcontribution;

    public TrlDesk_SearchUnit_Contribution_Memorial(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution)
             : base(context)
      {
      this.sqlcontribution = sqlcontribution;
      SearchPanelTypeId = (int)SearchUnitClass.Contribution_Memorial;
      SetWidth(258);
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      ExtDesk_SearchUnit innstance = new TrlDesk_SearchUnit_Contribution_Memorial(context, sqlcontribution);
      return innstance;
      }

    public override string GetSql()
      {
      string sqlwhere = "";
      string strWork;
      bool whereused = false;

      // Index 0 is the '<ignore>' entry added in Prepare, so any other choice filters CL046119 by
      // the selected type's id.
      if (ctlMemorialType.SelectedIndex != 0)
        {
        strWork = ExtCore_SqlTable.StringFromRelation(context, "CL046119", "=", ctlMemorialType.GetId());
        sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
        }
      // An empty person box adds nothing; otherwise the text box builds the condition on
      // MemorialPerson, which SetWhere merges in.
      if (ctlMemorialPerson.Text != "")
        ExtCore_SqlTable.SetWhere(context, ctlMemorialPerson.GetSql(sqlcontribution.MemorialPerson), ref sqlwhere, ref whereused);


      // UsedInSQLWhere is set only when GetSql_Common returns a non-empty string.
      sqlwhere = GetSql_Common(sqlwhere);
      if (sqlwhere != "")
        sqlcontribution.UsedInSQLWhere = true;
      return sqlwhere;
      }

    public override void Prepare()
      {
      ExtDesk_Layout ParmLayout;

      ParmLayout = base.Prepare_Prolog("Memory/Honor", ExtDesk_Icon.cash_24);

      ParmLayout.OpenColumn();

      ctlMemorialType = ParmLayout.CreateComboBox("Type", 100);
      ctlMemorialType.Add("<ignore>", -1);
      // Memorial types are appended after '<ignore>', which keeps that entry at index 0 for
      // GetSql's test.
      sqlcontribution.sqldatabase.sqlmemorialtype.LoadComboBox_MemorialType(ctlMemorialType);
      ctlMemorialType.SelectedIndex = 0;

      ctlMemorialPerson = ParmLayout.CreateTextBox("Person", 100, 256);

      ParmLayout.CloseColumn();

      base.Prepare_Epilog();
      }

    public override void Refresh()
      {
      }
    }
  }
