/*
 * Builds a search panel that filters lawn sign records by district and precinct fields. Prepare
 * lays out six text boxes in two columns, labelled from the context's global labels. GetSql later
 * reads those boxes, turns each one's contents into a condition on the matching column of the
 * shared lawn sign table, and joins them through SetWhere. It then applies the common suffix, and
 * a non-empty result marks the lawn sign table as used in the WHERE clause. Prepare must run
 * before GetSql, because the text box fields are assigned only there.
 */
namespace TrlDeskNet;

using System;

public class TrlDesk_SearchUnit_LawnSign_Profile : TrlDesk_SearchUnit
{
    public ExtDeskNet.ExtDesk_TextBox ctlCD;
    public ExtDeskNet.ExtDesk_TextBox ctlLD;
    public ExtDeskNet.ExtDesk_TextBox ctlPrecinctCode;
    public ExtDeskNet.ExtDesk_TextBox ctlPrecinctName;
    public ExtDeskNet.ExtDesk_TextBox ctlSD;
    public ExtDeskNet.ExtDesk_TextBox ctlWard;
    /// <summary>
    /// Table whose columns the conditions refer to. It is passed in rather than created, so every
    /// instance made by CreateNewInstance shares it with the caller, and the UsedInSQLWhere flag is
    /// set on that shared object.
    /// </summary>
    public TrlCore.TrlCore_SqlTable_VoterLawnSign sqllawnsign;

    public TrlDesk_SearchUnit_LawnSign_Profile(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_VoterLawnSign sqllawnsign) : base(context)
    {
        this.sqllawnsign = sqllawnsign;
        SearchPanelTypeId = 17595;
        SetWidth(461);
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
    {
        // The copy gets the same context and table but none of this unit's controls, and it has no
        // controls until its own Prepare runs.
        ExtDeskNet.ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_LawnSign_Profile(context, sqllawnsign);
        return searchunit;
    }

    public override String GetSql()
    {
        String sql = "";
        // sql and firstSet are passed by reference to every SetWhere call below, so each call sees
        // the state left by the one before it.
        bool firstSet = false;
        // Only CD reads a non-Legacy column; the other five controls read the Legacy_ columns of
        // the table. The call order here differs from the on-screen order in the second column.
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlCD.GetSql(sqllawnsign.CD), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlSD.GetSql(sqllawnsign.Legacy_SD), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlLD.GetSql(sqllawnsign.Legacy_LD), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlPrecinctCode.GetSql(sqllawnsign.Legacy_PrecinctCode), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlPrecinctName.GetSql(sqllawnsign.Legacy_PrecinctName), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlWard.GetSql(sqllawnsign.Legacy_VoterWardCode), ref sql, ref firstSet);
        sql = GetSql_Common(sql);
        // A blank search leaves sql empty, and the table is then not flagged.
        if (sql != "")
            sqllawnsign.UsedInSQLWhere = true;
        return sql;
    }

    public override void Prepare()
    {
        ExtDeskNet.ExtDesk_Layout pane = Prepare_Prolog("Profile", ExtDeskNet.ExtDesk_Icon.details24);
        pane.OpenColumn();
        // Column one holds the three district boxes and column two holds the ward and precinct
        // boxes. Each OpenColumn is closed before the next one opens.
        ctlCD = pane.CreateTextBox(context.globalLabel.Address_CD.Label, 95, 256);
        ctlSD = pane.CreateTextBox(context.globalLabel.Address_SD.Label, 95, 256);
        ctlLD = pane.CreateTextBox(context.globalLabel.Address_LD.Label, 95, 256);
        pane.CloseColumn();
        pane.OpenColumn();
        ctlWard = pane.CreateTextBox(context.globalLabel.Address_Ward.Label, 95, 256);
        ctlPrecinctName = pane.CreateTextBox(context.globalLabel.Address_PrecinctName.Label, 95, 256);
        ctlPrecinctCode = pane.CreateTextBox(context.globalLabel.Address_PrecinctCode.Label, 95, 256);
        pane.CloseColumn();
        Prepare_Epilog();
    }
}
