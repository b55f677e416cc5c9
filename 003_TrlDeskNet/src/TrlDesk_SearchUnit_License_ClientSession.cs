/*
 * Builds a search panel that finds voters who have client session records in a chosen date range
 * and for chosen applications. It creates its own client session table, while the voter table
 * comes from the caller and is shared with the copies made by CreateNewInstance. GetSql builds two
 * EXISTS subqueries with the same application and date filters. One matches the session's contact
 * to the voter's contact, the other matches the session's client to the voter's organization, and
 * they are joined with OR so that either link qualifies.
 */
namespace TrlDeskNet;

using System;

public class TrlDesk_SearchUnit_License_ClientSession : TrlDesk_SearchUnit
{
    public ExtDeskNet.ExtDesk_CheckedListPanel ctlApplication;
    public ExtDeskNet.ExtDesk_DateRangeSelector ctlDateRange;
    public TrlCore.TrlCore_SqlTable_ClientSession sqlclientsession;
    public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

    public TrlDesk_SearchUnit_License_ClientSession(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Voter sqlvoter) :
        base(context)
    {
        sqlclientsession = new TrlCore.TrlCore_SqlTable_ClientSession(context);
        this.sqlvoter = sqlvoter;
        SearchPanelTypeId = 17598;
        ExplicitIncludeRequired = true;
        SetWidth(630);
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
    {
        ExtDeskNet.ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_License_ClientSession(context, sqlvoter);
        return searchunit;
    }

    public override String GetSql()
    {
        String sql = "";

        // The date range text is built once and used in both subqueries, so the two branches
        // filter on the same dates.
        String sqlDateRange = ctlDateRange.GetSql("CL053260");
        String sql1 =
            ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlclientsession.ContactId, "=", sqlvoter.ContactId);
        sql1 = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql1, ctlApplication.GetSql(sqlclientsession.ApplicationId.SqlColName));
        sql1 = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql1, sqlDateRange);
        // The outer parentheses keep the OR below from binding to only part of a branch.
        sql1 = "(EXISTS (SELECT CL053257 FROM TB053256 WHERE " + sql1 + "))";

        String sql2 =
            ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlclientsession.ClientId, "=", sqlvoter.sqlorg.OrgId);
        sql2 = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql2, ctlApplication.GetSql(sqlclientsession.ApplicationId.SqlColName));
        sql2 = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql2, sqlDateRange);
        sql2 = "(EXISTS (SELECT CL053257 FROM TB053256 WHERE " + sql2 + "))";

        // For example, a voter with no session of their own still matches through the second
        // branch if their organization has a session in range.
        sql = ExtCore.ExtCore_SqlTable.StringFromOr(context, sql1, sql2);

        sql = GetSql_Common(sql);
        // The subquery text is never empty, so the flag is set unless GetSql_Common returns an
        // empty string.
        if (sql != "")
            sqlvoter.UsedInSQLWhere = true;
        return sql;
    }

    public override void Prepare()
    {
        ExtDeskNet.ExtDesk_Layout pane = Prepare_Prolog("Application", ExtDeskNet.ExtDesk_Icon.bank_incoming24);
        pane.OpenColumn(83);
        ctlDateRange = pane.CreateDateRangeSelector("Date Range", System.DateTimeKind.Local);
        pane.CloseColumn();
        pane.OpenColumn();
        ctlApplication = pane.CreateCheckedListPanel(240, 100);
        ctlApplication.Caption = "Application";
        // An entry captioned <not assigned> with value 0 is placed ahead of the application names
        // loaded next.
        ctlApplication.AddFull("<not assigned>", 0, true);
        ctlApplication.LoadApplicationNames();
        pane.CloseColumn();
        Prepare_Epilog();
    }

    public override void Prepare_After()
    {
        // Lets the checked list panel finish its own setup after Prepare has laid out the pane.
        ctlApplication.PrepareAfter();
    }
}
