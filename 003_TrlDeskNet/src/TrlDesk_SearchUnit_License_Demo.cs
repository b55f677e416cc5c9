/*
 * Builds a search panel that finds voters who have demo records with one of the checked statuses.
 * It creates its own demo table and reuses the caller's voter table. GetSql links the demo's voter
 * id to the voter's contact id column, ANDs the checked statuses, and wraps the result in an
 * EXISTS subquery. It then applies the common suffix and marks the voter table as used.
 */
namespace TrlDeskNet;

using System;

public class TrlDesk_SearchUnit_License_Demo : TrlDesk_SearchUnit
{
    public ExtDeskNet.ExtDesk_CheckedListPanel ctlDemoStatus;
    public TrlCore.TrlCore_SqlTable_Demo sqldemo;
    public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

    public TrlDesk_SearchUnit_License_Demo(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Voter sqlvoter) : base(context)
    {
        sqldemo = new TrlCore.TrlCore_SqlTable_Demo(context);
        this.sqlvoter = sqlvoter;
        SearchPanelTypeId = 17599;
        ExplicitIncludeRequired = true;
        SetWidth(301);
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
    {
        ExtDeskNet.ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_License_Demo(context, sqlvoter);
        return searchunit;
    }

    public override String GetSql()
    {
        String sql = "";
        // The relation receives the contact id's column name rather than the column object, with
        // false as the last argument. The client session unit passes the column object instead.
        sql = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqldemo.VoterId, "=", sqlvoter.ContactId.SqlColName, false);
        sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, ctlDemoStatus.GetSql(sqldemo.Status.SqlColName));
        sql = "(EXISTS (SELECT CL048216 FROM TB048214 WHERE " + sql + "))";
        // The subquery text is never empty, so UsedInSQLWhere is set unless GetSql_Common returns
        // an empty string.
        sql = GetSql_Common(sql);
        if (sql != "")
            sqlvoter.UsedInSQLWhere = true;
        return sql;
    }

    public override void Prepare()
    {
        ExtDeskNet.ExtDesk_Layout pane = Prepare_Prolog("Demo", ExtDeskNet.ExtDesk_Icon.bank_incoming24);
        pane.OpenColumn();
        ctlDemoStatus = pane.CreateCheckedListPanel(240, 100);
        ctlDemoStatus.Caption = "Demo Status";
        // The status choices come from a demo table helper and are not fixed here.
        TrlDesk_Int_SqlTableExtension_Demo.LoadCheckedListPanel_Status(context, ctlDemoStatus);
        pane.CloseColumn();
        Prepare_Epilog();
    }

    public override void Prepare_After()
    {
        // Lets the status panel finish its setup after Prepare has laid out the pane.
        ctlDemoStatus.PrepareAfter();
    }
}
