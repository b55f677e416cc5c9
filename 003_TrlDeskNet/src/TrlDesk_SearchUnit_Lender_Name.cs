/*
 * Builds a search panel that finds lenders by company, last name, first name or ID. The three name
 * boxes are search text boxes bound to lender columns, and GetSql does not read them by name; it
 * starts from GetSql_ByControlScan. The ID box is a plain text box that GetSql handles on its own,
 * adding its condition only when text was entered. GetSql then applies the common suffix and marks
 * the lender table as used if the result is non-empty.
 */
namespace TrlDeskNet;

using System;

public class TrlDesk_SearchUnit_Lender_Name : TrlDesk_SearchUnit
{
    public ExtDeskNet.ExtDesk_TextBox ctlCompany;
    public ExtDeskNet.ExtDesk_TextBox ctlFirstName;
    public ExtDeskNet.ExtDesk_TextBox ctlID;
    public ExtDeskNet.ExtDesk_TextBox ctlLastName;
    TrlCore.TrlCore_SqlTable_Lender sqllender;

    public TrlDesk_SearchUnit_Lender_Name(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Lender sqllender) : base(context)
    {
        this.sqllender = sqllender;
        SearchPanelTypeId = 17597;
        SetWidth(258);
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
    {
        ExtDeskNet.ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Lender_Name(context, sqllender);
        return searchunit;
    }

    public override String GetSql()
    {
        String sql = "";
        sql = GetSql_ByControlScan();
        // An empty ID adds nothing. Otherwise the ID condition is ANDed onto the scanned
        // conditions, and it uses LenderId's column name rather than the column object.
        if (ctlID.Text != "")
            sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, ctlID.GetSql(sqllender.LenderId.SqlColName, true));
        sql = GetSql_Common(sql);
        if (sql != "")
            sqllender.UsedInSQLWhere = true;
        return sql;
    }

    public override void Prepare()
    {
        ExtDeskNet.ExtDesk_Layout pane = Prepare_Prolog("Name", ExtDeskNet.ExtDesk_Icon.bank24);
        pane.OpenColumn();
        ctlCompany = pane.CreateSearchTextBox("Company ", 150, sqllender.CompanyName);
        ctlLastName = pane.CreateSearchTextBox("Last Name ", 150, sqllender.LastName);
        ctlFirstName = pane.CreateSearchTextBox("First Name ", 150, sqllender.FirstName);
        ctlID = pane.CreateTextBox("ID", 150, 256);
        pane.CloseColumn();

        Prepare_Epilog();
    }
}
