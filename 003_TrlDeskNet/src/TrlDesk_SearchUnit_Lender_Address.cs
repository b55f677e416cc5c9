/*
 * Builds a search panel that filters lenders by address. Prepare fills a nation combo box from the
 * global nation list, creates the street, city, state and zip boxes, and labels the state and zip
 * boxes for the context's own nation. Picking another nation later fires OnNationChanged, which
 * calls SetNation to relabel the state and zip boxes and to add or remove a state picker. GetSql
 * starts from the text returned by GetSql_ByControlScan, adds one condition per address control
 * through SetWhere, applies the common suffix, and marks the lender table as used when anything
 * results. Prepare must run before GetSql or SetNation, because both read the controls it creates.
 */
namespace TrlDeskNet;

using System;

public class TrlDesk_SearchUnit_Lender_Address : TrlDesk_SearchUnit
{
    public ExtDeskNet.ExtDesk_ComboBox ctlNationCode;
    public ExtDeskNet.ExtDesk_TextBox ctlAddress;
    public ExtDeskNet.ExtDesk_TextBox ctlAddress2;
    public ExtDeskNet.ExtDesk_TextBox ctlCity;
    public ExtDeskNet.ExtDesk_TextBox ctlState;
    public ExtDeskNet.ExtDesk_TextBox ctlZip;
    /// <summary>
    /// Lender table supplied by the caller. The constructor takes the zip code table from it, so
    /// both fields refer to the lender's own objects.
    /// </summary>
    TrlCore.TrlCore_SqlTable_Lender sqllender;
    TrlCore.TrlCore_SqlTable_ZipCode sqlzipcode;

    public TrlDesk_SearchUnit_Lender_Address(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Lender sqllender) : base(context)
    {
        this.sqllender = sqllender;
        sqlzipcode = sqllender.sqlzipcode;
        SearchPanelTypeId = 17596;
        SetWidth(398);
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
    {
        ExtDeskNet.ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Lender_Address(context, sqllender);
        return searchunit;
    }

    public override String GetSql()
    {
        String sql = "";
        bool firstSet = false;
        // This assignment replaces the empty starting value, and the SetWhere calls below receive
        // the scanned text by reference while firstSet still starts false.
        sql = GetSql_ByControlScan();
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlAddress.GetSql(sqllender.Street), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlAddress2.GetSql(sqllender.Street2), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlCity.GetSql(sqllender.City), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlZip.GetSql(sqllender.ZipCode), ref sql, ref firstSet);
        // The nation condition comes from the combo box, which Prepare sets to search by code with
        // exact matching.
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlNationCode.GetSql(sqllender.NationCode), ref sql, ref firstSet);
        ExtCore.ExtCore_SqlTable.SetWhere(context, ctlState.GetSql(sqllender.State), ref sql, ref firstSet);
        sql = GetSql_Common(sql);
        if (sql != "")
            sqllender.UsedInSQLWhere = true;
        return sql;
    }

    public void OnNationChanged(Object sender, EventArgs evArgs)
    {
        // Returning here keeps SetNation from running while Initializing is true. SetNation reads
        // ctlState and ctlZip, which are created in Prepare only after this handler is attached.
        if (Initializing == true)
            return;

        SetNation();
    }

    public override void Prepare()
    {
        String stateCodeLabel, zipCodeLabel;
        TrlCore.TrlCore_SqlTable_Nation sqlnation = context.global.GetNations();
        ExtDeskNet.ExtDesk_Layout pane = Prepare_Prolog("Address", ExtDeskNet.ExtDesk_Icon.home_yellow24);
        pane.OpenColumn();
        ctlNationCode = pane.CreateComboBox("Nation", 240, 256, true);
        ctlNationCode.CodePresent = true;
        ctlNationCode.Sorted = true;
        ctlNationCode.AutoSizeDropDownWidth();
        // The handler is attached before the list is loaded and before ctlState and ctlZip exist.
        // Any selection change raised at this point has to be stopped by the Initializing check in
        // OnNationChanged.
        ctlNationCode.RegisterSelectedIndexChanged(OnNationChanged);
        TrlDesk_Util.LoadComboBox(context, sqlnation, sqlnation.NationName, sqlnation.NationCode,
            sqlnation.PrimaryDivision, false, "", ctlNationCode);
        ctlNationCode.SearchUsingCode = true;
        ctlNationCode.SearchExact = true;
        ctlAddress = pane.CreateSearchTextBox("Address", 240, sqllender.Street);
        ctlAddress2 = pane.CreateSearchTextBox("", 240, sqllender.Street2);
        // The second street box has an empty caption and shows the first box's label instead.
        ctlAddress2.ShareLabel(ctlAddress);
        ctlCity = pane.CreateSearchTextBox("City", 240, sqlzipcode.City, true);
        ctlState = pane.CreateTextBox(context.globalLabel.General_State.Label + @":", 240, 256, true);
        ctlState.ctlLabel.AutoEllipsis = true;
        ctlZip = pane.CreateSearchTextBox(context.globalLabel.General_Zip.Label, 240, sqllender.ZipCode, true);
        pane.CloseColumn();
        // The first labels follow the context's global nation code, not the combo selection, and
        // SetNation replaces them when the user picks a nation. Each label is written only if its
        // text differs.
        context.global.GetStateZipCodeLabels(context.global.NationCode, out stateCodeLabel, out zipCodeLabel);
        if (stateCodeLabel != ctlState.ctlLabel.Text)
            ctlState.ctlLabel.Text = stateCodeLabel;
        if (zipCodeLabel != ctlZip.ctlLabel.Text)
            ctlZip.ctlLabel.Text = zipCodeLabel;

        Prepare_Epilog();
        return;
    }

    public void SetNation()
    {
        String nationCode = "";
        String stateCodeLabel = "";
        nationCode = ctlNationCode.GetCode();
        stateCodeLabel = ((String)ctlNationCode.GetTag());
        TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNationCode, out nationCode, out stateCodeLabel);

        // Only the codes "CA" and "US" get a state list overlay on the state box. Any other code,
        // including an empty one, removes the overlay if it is present.
        switch (nationCode)
        {
            case "CA":
            case "US":
                TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlState, nationCode);
                break;
            default:
                ctlState.DeleteComboBoxOverlayIfPresent();
                break;
        }

        // An empty label or "none" blanks the state label and sets the zip label to Postal Code.
        // Otherwise the state label gets a colon, and Zip Code is used when the nation is US, or
        // when no nation is chosen and the committee master's nation is US. For example, nation ""
        // with master "US" gives Zip Code, while "CA" gives Postal Code.
        if (stateCodeLabel == "" || stateCodeLabel == "none")
        {
            ctlState.ctlLabel.Text = "";
            ctlZip.ctlLabel.Text = "Postal Code:";
        }
        else
        {
            ctlState.ctlLabel.Text = stateCodeLabel + ":";
            if (nationCode == "US" || (context.global.sqlcommitteeMaster.NationCode.Text == "US" && nationCode == ""))
                ctlZip.ctlLabel.Text = "Zip Code:";
            else
                ctlZip.ctlLabel.Text = "Postal Code:";
        }

        return;
    }
}
