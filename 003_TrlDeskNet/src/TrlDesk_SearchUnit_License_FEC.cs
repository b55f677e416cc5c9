/*
 * Builds the SQL condition for an FEC search panel that filters organisations by their non-amended
 * filing rows in table TB046001. Prepare lays out two date pickers, three from/to amount combo-box
 * pairs, a filing-software text box and a date-range selector, and fills the combo boxes with
 * sentinel and preset amounts. GetSql ANDs together a receipts and a disbursements condition from
 * GetSql_Transactions, a cash-on-hand condition from GetSql_CashOnHand, and the text and
 * date-range conditions. Both helpers share the date-picker limits, turn a combo pair into a NOT
 * EXISTS, EXISTS or bounded subquery test, and use GetSql_AmountWhere to write the bounds. Prepare
 * must run before GetSql, because GetSql reads the controls that Prepare creates.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Globalization;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{

public class TrlDesk_SearchUnit_License_FEC:TrlDesk_SearchUnit
    {
    public ExtDesk_ComboBox ctlCashOnHandFrom;

    public ExtDesk_ComboBox ctlCashOnHandTo;

    public ExtDesk_ComboBox ctlDisbursementsFrom;

    public ExtDesk_ComboBox ctlDisbursementsTo;

    public ExtDesk_ComboBox ctlReceiptsFrom;

    public ExtDesk_ComboBox ctlReceiptsTo;

    public ExtDesk_DateTimePicker ctlDateFrom;

    public ExtDesk_DateTimePicker ctlDateTo;

    public ExtDesk_DateRangeSelector ctlLastPeriodEndDateRange;

    public ExtDesk_TextBox ctlFilingSoftware;

    /// <summary>
    /// Voter table whose sqlorg supplies the organisation columns that the subqueries correlate
    /// with; GetSql sets its UsedInSQLWhere flag when any condition results.
    /// </summary>
    private TrlCore_SqlTable_Voter sqlvoter;
    /// <summary>
    /// Upper sentinel: the "to" text "maximum", an empty box and unparsable input all become this
    /// value, and GetSql_AmountWhere then omits the upper bound. Matching is by string, so typing
    /// exactly 9999999999 acts the same as "maximum".
    /// </summary>
    private static string StrMaximumAmount="9999999999";

    /// <summary>
    /// Lower sentinel for "minimum", empty or unparsable "from" text; GetSql_AmountWhere skips the
    /// &gt;= test when it sees this exact string, so a typed ".01" also means no lower bound.
    /// </summary>
    private static string StrMinimumAmount=".01";

    /// <summary>
    /// Keeps the voter table, sets the panel's type id and width, and marks the panel as needing
    /// explicit inclusion; the controls are created in Prepare, not here.
    /// </summary>
    public TrlDesk_SearchUnit_License_FEC(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter):
        base(context)
        {
        this.sqlvoter=sqlvoter;
        SearchPanelTypeId=17600;
        ExplicitIncludeRequired=true;
        SetWidth(703);
        }

    public override void Clear()
        {
        base.Clear();
        }

    public override ExtDesk_SearchUnit CreateNewInstance()
        {
        // The copy gets the same context and the same voter table object, so its subqueries
        // correlate against the same organisation columns.
        ExtDesk_SearchUnit getSearchUnitReturn=new TrlDesk_SearchUnit_License_FEC(context,sqlvoter);
        return getSearchUnitReturn;
        }

    public override string GetSql()
        {
        string getSql="";
        string ls="";
        TrlCore_SqlTable_FecFile sqlfecfile=new TrlCore_SqlTable_FecFile(context);
        // With the default "minimum" and "maximum" texts each helper returns an EXISTS test, so by
        // default only organisations with at least one non-amended filing within the date limits
        // match.
        getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,GetSql_Transactions(sqlfecfile.Receipts,ctlReceiptsFrom,ctlReceiptsTo));
        getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,GetSql_Transactions(sqlfecfile.Disbursements,ctlDisbursementsFrom,ctlDisbursementsTo));
        getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,GetSql_CashOnHand());
        if(ctlFilingSoftware.Text!="")
            {
            // Prefix match: the typed text with % appended is compared by LIKE against the derived
            // filing-software column, so "Fec" matches any value starting with those characters.
            getSql=ExtCore_SqlTable.StringFromRelationAnd(context,getSql,sqlvoter.sqlorg.GetDerivation_FilingSoftwareUsed(),
                " LIKE ",ctlFilingSoftware.Text+"%");
            }
        // The selector returns an empty string when no range is chosen, hence the check below.
        ls=ctlLastPeriodEndDateRange.GetSql(sqlvoter.sqlorg.GetDerivation_FECFiledThruDate());
        if(ls!="")
            {
            getSql=ExtCore_SqlTable.StringFromAnd(context,getSql,ls);
            }
        // Common criteria from the base class are merged last, and the voter table is flagged only
        // when the final string is non-empty.
        getSql=base.GetSql_Common(getSql);
        if(getSql!="") sqlvoter.UsedInSQLWhere=true;
        return getSql;
        }

    /// <summary>
    /// Wraps the subquery in up to two comparisons joined by AND: &gt;= strFrom unless it is the
    /// minimum sentinel, and &lt;= strTo unless it is the maximum sentinel. With both sentinels the
    /// result is empty. For example, "25000" with the maximum sentinel gives only subquery &gt;=
    /// 25000. Values are inserted as given, so callers pass digits with commas already removed.
    /// </summary>
    public string GetSql_AmountWhere(string strSubQuery,string strFrom,string strTo)
        {
        string getSql_AmountWhere="";
        string ls="";
        if(strFrom!=StrMinimumAmount)
            {
            ls=ExtCore_SqlTable.StringFromRelation(context,strSubQuery,">=",strFrom,false);
            getSql_AmountWhere=ExtCore_SqlTable.StringFromAnd(context,getSql_AmountWhere,ls);
            }
        if(strTo!=StrMaximumAmount)
            {
            ls=ExtCore_SqlTable.StringFromRelation(context,strSubQuery,"<=",strTo,false);
            getSql_AmountWhere=ExtCore_SqlTable.StringFromAnd(context,getSql_AmountWhere,ls);
            }
        return getSql_AmountWhere;
        }

    /// <summary>
    /// Validates typed amounts with the invariant culture, so a period is the decimal separator
    /// whatever the user's locale; the parsed value is discarded and the text itself goes into the
    /// SQL.
    /// </summary>
    private static bool IsAmount(string strAmount)
        {
        decimal amount;
        return decimal.TryParse(strAmount,NumberStyles.Number,CultureInfo.InvariantCulture,out amount);
        }

    /// <summary>
    /// Uses the same bound parsing and mode choice as GetSql_Transactions, but the compared value
    /// is the ending cash on hand of the latest matching filing rather than a sum.
    /// </summary>
    public string GetSql_CashOnHand()
        {
        string strFrom="";
        string strTo="";
        string strWhere="";
        string strSubQuery="";
        string strExistsQuery="";
        string strNotExistsQuery="";
        TrlCore_SqlTable_FecFile trlsqlFecFile=new TrlCore_SqlTable_FecFile(context);
        // Correlates the subqueries with the outer organisation row; the date limits and the
        // Amended = 0 test then narrow which filings count.
        strWhere=ExtCore_SqlTable.StringFromRelation(context,trlsqlFecFile.OrgId,"=",sqlvoter.sqlorg.OrgId.SqlColName,false);
        // An unchecked picker leaves that side open; the from date limits PeriodStartDate and the
        // to date limits PeriodEndDate.
        if(ctlDateFrom.Checked)
            {
            strWhere=ExtCore_SqlTable.StringFromDateFromAnd(context,strWhere,trlsqlFecFile.PeriodStartDate,ctlDateFrom.Value);
            }
        if(ctlDateTo.Checked)
            {
            strWhere=ExtCore_SqlTable.StringFromDateToAnd(context,strWhere,trlsqlFecFile.PeriodEndDate,ctlDateTo.Value);
            }
        strWhere=ExtCore_SqlTable.StringFromRelationAnd(context,strWhere,trlsqlFecFile.Amended,"=",0);
        strFrom=ctlCashOnHandFrom.Text;
        // Maps the text to a bound string: "minimum" and empty give the minimum sentinel, and "0
        // (none)" gives "0". Any other text has its commas stripped and falls back to the minimum
        // when it is not a number. For example, "1,000,000" becomes "1000000" and "abc" becomes
        // ".01".
        if(strFrom=="minimum"||strFrom=="")
            {
            strFrom=StrMinimumAmount;
            }
        else 
		if(strFrom=="0 (none)")
            {
            strFrom="0";
            }
        else 
            {
            strFrom=strFrom.Replace(",","");
            if(!IsAmount(strFrom)) strFrom=StrMinimumAmount;
            }
        // Same mapping for the upper bound, with the maximum sentinel as both default and
        // fallback.
        strTo=ctlCashOnHandTo.Text;
        if(strTo=="maximum"||strTo=="")
            {
            strTo=StrMaximumAmount;
            }
        else if(strTo=="0 (none)")
            {
            strTo="0";
            }
        else
            {
            strTo=strTo.Replace(",","");
            if(!IsAmount(strTo)) strTo=StrMaximumAmount;
            }
        // TOP (1) with ORDER BY PeriodEndDate DESC picks the most recent filing's
        // CashOnHandEnding. When no filing matches, the subquery yields NULL and no comparison on
        // it is true, which is why ranges starting at 0 add a NOT EXISTS alternative.
        strSubQuery="(SELECT TOP (1) ("+trlsqlFecFile.CashOnHandEnding.SqlColName+") FROM TB046001 WHERE "+strWhere+
            " ORDER BY "+trlsqlFecFile.PeriodEndDate.SqlColName+" DESC)";
        strExistsQuery="(EXISTS (SELECT "+trlsqlFecFile.OrgId.SqlColName+" FROM TB046001 WHERE "+strWhere+"))";
        strNotExistsQuery="(NOT EXISTS (SELECT "+trlsqlFecFile.OrgId.SqlColName+" FROM TB046001 WHERE "+strWhere+"))";
        string getSql_CashOnHand="";
        // Modes: 0 to 0 means no filing; 0 to maximum adds no filter; 0 to N accepts a value in
        // range or no filing; minimum to maximum means at least one filing; any other pair uses
        // plain bounds. Typing "0" in the from box also reaches this branch, since it survives
        // comma stripping as "0".
        if(strFrom=="0")
            {
            // UserInputs  0  0
            if(strTo=="0")
                {
                getSql_CashOnHand=strNotExistsQuery;
                }
            else
                {
                // UserInputs  0  9999999999
                if(strTo==StrMaximumAmount) return "";
                // For example, 0 to 100,000 gives subquery >= 0 AND subquery <= 100000, combined
                // by OR with the NOT EXISTS test.
                getSql_CashOnHand=GetSql_AmountWhere(strSubQuery,strFrom,strTo);
                getSql_CashOnHand=ExtCore_SqlTable.StringFromOr(context,getSql_CashOnHand,strNotExistsQuery);
                }
            }
        else 
		if(strFrom==StrMinimumAmount&&strTo==StrMaximumAmount)
            // UserInputs ".01 9999999999"
            {
            getSql_CashOnHand=strExistsQuery;
            }
        else
            {
            // UserInputs ".01   1000"  or  "100   10000"
            getSql_CashOnHand=GetSql_AmountWhere(strSubQuery,strFrom,strTo);
            }
        return getSql_CashOnHand;
        }

    /// <summary>
    /// Builds one range condition over the sum of the given decimal column across the
    /// organisation's non-amended filings within the date limits; GetSql calls it once for receipts
    /// and once for disbursements, each with its own combo boxes.
    /// </summary>
    public string GetSql_Transactions(ExtCore_DescDecimal descdecimal,ExtDesk_ComboBox comboboxFrom,ExtDesk_ComboBox comboboxTo)
        {
        string strFrom="";
        string strTo="";
        string strWhere="";
        string strSubQuery="";
        string strExistsQuery="";
        string strNotExistsQuery="";
        TrlCore_SqlTable_FecFile trlsqlFecFile=new TrlCore_SqlTable_FecFile(context);
        strWhere=ExtCore_SqlTable.StringFromRelation(context,trlsqlFecFile.OrgId,"=",sqlvoter.sqlorg.OrgId.SqlColName,false);
        if(ctlDateFrom.Checked)
            {
            strWhere=ExtCore_SqlTable.StringFromDateFromAnd(context,strWhere,trlsqlFecFile.PeriodStartDate,ctlDateFrom.Value);
            }
        if(ctlDateTo.Checked)
            {
            strWhere=ExtCore_SqlTable.StringFromDateToAnd(context,strWhere,trlsqlFecFile.PeriodEndDate,ctlDateTo.Value);
            }
        strWhere=ExtCore_SqlTable.StringFromRelationAnd(context,strWhere,trlsqlFecFile.Amended,"=",0);
        strFrom=comboboxFrom.Text;
        if((strFrom=="minimum")||(strFrom==""))
            {
            strFrom=StrMinimumAmount;
            }
        else 
		if(strFrom=="0 (none)")
            {
            strFrom="0";
            }
        else 
            {
            strFrom=strFrom.Replace(",","");
            if(!IsAmount(strFrom)) strFrom=StrMinimumAmount;
            }
        strTo=comboboxTo.Text;
        if(strTo=="maximum"||strTo=="")
            {
            strTo=StrMaximumAmount;
            }
        else 
		if(strTo=="0 (none)")
            {
            strTo="0";
            }
        else 
            {
            strTo=strTo.Replace(",","");
            if(!IsAmount(strTo)) strTo=StrMaximumAmount;
            }
        // SUM over no rows is NULL, so an organisation with no filing fails any bound; the modes
        // that start at 0 add NOT EXISTS for those organisations.
        strSubQuery="(SELECT SUM("+descdecimal.SqlColName+") FROM TB046001 WHERE "+strWhere+")";
        strExistsQuery="(EXISTS (SELECT "+trlsqlFecFile.OrgId.SqlColName+" FROM TB046001 WHERE "+strWhere+"))";
        strNotExistsQuery="(NOT EXISTS (SELECT "+trlsqlFecFile.OrgId.SqlColName+" FROM TB046001 WHERE "+strWhere+"))";
        string getSql_Transactions="";
        // Same mode choice as in GetSql_CashOnHand; a 0 to maximum range returns an empty string
        // early.
        if(strFrom=="0")
            {
            // UserInputs  0  0
            if(strTo=="0")
                {
                getSql_Transactions=strNotExistsQuery;
                }
            else
                {
                // UserInputs  0  9999999999
                if(strTo==StrMaximumAmount) return "";
                getSql_Transactions=GetSql_AmountWhere(strSubQuery,strFrom,strTo);
                getSql_Transactions=ExtCore_SqlTable.StringFromOr(context,getSql_Transactions,strNotExistsQuery);
                }
            }
        else 
		if(strFrom==StrMinimumAmount&&strTo==StrMaximumAmount)
            // UserInputs ".01 9999999999"
            {
            getSql_Transactions=strExistsQuery;
            }
        else
            {
            // UserInputs ".01   1000"  or  "100   10000"
            getSql_Transactions=GetSql_AmountWhere(strSubQuery,strFrom,strTo);
            }
        return getSql_Transactions;
        }

    /// <summary>
    /// Adds the preset amounts in ascending order. The text carries the full amount with thousands
    /// separators, which the SQL builders strip, and the numeric argument is that amount in
    /// thousands. Only the Text is read when building SQL.
    /// </summary>
    public void LoadAmounts(ExtDesk_ComboBox combobox)
        {
        combobox.Add("10,000",10);
        combobox.Add("25,000",25);
        combobox.Add("50,000",50);
        combobox.Add("100,000",100);
        combobox.Add("250,000",250);
        combobox.Add("500,000",500);
        combobox.Add("1,000,000",1000);
        combobox.Add("2,000,000",2000);
        combobox.Add("5,000,000",5000);
        combobox.Add("10,000,000",10000);
        combobox.Add("50,000,000",50000);
        }

    /// <summary>
    /// Lays out two columns between Prepare_Prolog and Prepare_Epilog, then fills the combo boxes
    /// after the layout is closed. From boxes list "0 (none)" and "minimum" before the presets; to
    /// boxes list "0 (none)", then the presets, then "maximum". The initial texts are the open
    /// sentinels, so a fresh panel yields only EXISTS tests. AllowEdit lets the user type an amount
    /// that is not in the list.
    /// </summary>
    public override void Prepare()
        {
        TrlCore_SqlDatabase sqldatabase=sqlvoter.sqldatabase;
        ExtDesk_Layout getPrepare=Prepare_Prolog("FEC",ExtDesk_Icon.cash_24);
        getPrepare.OpenColumn(83);
        ctlDateFrom=getPrepare.CreateDateTimePicker("Date Range",100,false);
        // The pickers start unchecked, so the filing subqueries carry no date limit until the user
        // ticks one.
        ctlDateFrom.Checked=false;
        ExtDesk_Label label_35=getPrepare.CreateLabel("to",15);
        label_35.Height-=4;
        ctlDateTo=getPrepare.CreateDateTimePicker(null,100);
        ctlDateTo.Checked=false;
        ctlReceiptsFrom=getPrepare.CreateComboBox("Receipts",100,10,false);
        ctlReceiptsFrom.AllowEdit();
        getPrepare.CreateLabel("to",15);
        ctlReceiptsTo=getPrepare.CreateComboBox(null,100,10,true);
        ctlReceiptsTo.AllowEdit();
        ctlDisbursementsFrom=getPrepare.CreateComboBox("Disbursements",100,10,false);
        ctlDisbursementsFrom.AllowEdit();
        getPrepare.CreateLabel("to",15);
        ctlDisbursementsTo=getPrepare.CreateComboBox(null,100,10,true);
        ctlDisbursementsTo.AllowEdit();
        ctlCashOnHandFrom=getPrepare.CreateComboBox("CashOnHand",100,10,false);
        ctlCashOnHandFrom.AllowEdit();
        getPrepare.CreateLabel("to",15);
        ctlCashOnHandTo=getPrepare.CreateComboBox(null,100,10,true);
        ctlCashOnHandTo.AllowEdit();
        getPrepare.CloseColumn();
        getPrepare.OpenColumn();
        ctlFilingSoftware=getPrepare.CreateTextBox("Filing Software",200,255);
        // In GetSql this selector filters on the derived filed-through date column, independently
        // of the date pickers that limit the filing subqueries.
        ctlLastPeriodEndDateRange=getPrepare.CreateDateRangeSelector("Last F3 End Date",DateTimeKind.Local);
        getPrepare.CloseColumn();
        ctlReceiptsFrom.Add("0 (none)",-3);
        ctlReceiptsFrom.Add("minimum",-2);
        LoadAmounts(ctlReceiptsFrom);
        ctlReceiptsFrom.Text="minimum";
        ctlReceiptsTo.Add("0 (none)",-3);
        LoadAmounts(ctlReceiptsTo);
        ctlReceiptsTo.Add("maximum",-1);
        ctlReceiptsTo.Text="maximum";
        ctlDisbursementsFrom.Add("0 (none)",-3);
        ctlDisbursementsFrom.Add("minimum",-2);
        LoadAmounts(ctlDisbursementsFrom);
        ctlDisbursementsFrom.Text="minimum";
        ctlDisbursementsTo.Add("0 (none)",-3);
        LoadAmounts(ctlDisbursementsTo);
        ctlDisbursementsTo.Add("maximum",-1);
        ctlDisbursementsTo.Text="maximum";
        ctlCashOnHandFrom.Add("0 (none)",-3);
        ctlCashOnHandFrom.Add("minimum",-2);
        LoadAmounts(ctlCashOnHandFrom);
        ctlCashOnHandFrom.Text="minimum";
        ctlCashOnHandTo.Add("0 (none)",-3);
        LoadAmounts(ctlCashOnHandTo);
        ctlCashOnHandTo.Add("maximum",-1);
        ctlCashOnHandTo.Text="maximum";
        Prepare_Epilog();
        }

    public override void Prepare_After()
        {
        }
    }

}
