/*
 * Builds the address part of a payee search and converts it to a WHERE fragment over the payee
 * table. Prepare lays out a nation combo and text boxes for street, second street, city, state and
 * zip. It sets the state and zip captions from the global nation code. Changing the nation calls
 * SetNation, which relabels those two boxes and adds or removes a state picker overlay on the
 * state box. GetSql starts from the control-scan result and appends one clause per address control
 * through SetWhere.
 */
using System;
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Payee_Address : TrlDesk_SearchUnit
    {
        public ExtDesk_ComboBox ctlNation;
        public ExtDesk_TextBox ctlAddress, ctlAddress2, ctlCity, ctlState, ctlZip;
        TrlCore_SqlTable_Payee sqlpayee;
        public TrlDesk_SearchUnit_Payee_Address(TrlCore_Context context, TrlCore_SqlTable_Payee sqlpayee) : 
            base(context)
        {
            this.sqlpayee = sqlpayee;
            SearchPanelTypeId = 17610;
            SetWidth(398);
        }
        public override void Clear()
        {
            base.Clear();
        }
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Payee_Address(context, sqlpayee);
            return searchunit;
        }
        public override string GetSql()
        {
            string sql = "";
            // Passed by ref to every SetWhere call, which can update it together with sql.
            bool first = false;
            sql = GetSql_ByControlScan();
            // Each control builds its own clause for its payee column, and the six clauses are
            // combined in this fixed order.
            SetWhere(context, ctlAddress.GetSql(sqlpayee.Street), ref sql, ref first);
            SetWhere(context, ctlAddress2.GetSql(sqlpayee.Street2), ref sql, ref first);
            SetWhere(context, ctlCity.GetSql(sqlpayee.City), ref sql, ref first);
            SetWhere(context, ctlState.GetSql(sqlpayee.State), ref sql, ref first);
            SetWhere(context, ctlNation.GetSql(sqlpayee.NationCode), ref sql, ref first);
            SetWhere(context, ctlZip.GetSql(sqlpayee.ZipCode), ref sql, ref first);
            sql = GetSql_Common(sql);
            // Only a non-empty result marks the payee table as part of the WHERE clause.
            if ((sql != ""))
                sqlpayee.UsedInSQLWhere = true;
            return sql;
        }
        public void OnNationChanged(object sender, EventArgs evArgs)
        {
            // The handler is registered before the nation list is filled, so changes raised while
            // Initializing is set are ignored.
            if (Initializing)
                return;
            SetNation();
        }
        public override void Prepare()
        {
            ExtDesk_Layout layout = Prepare_Prolog("Address", ExtDesk_Icon.home_yellow24);
            string statelabel, ziplabel;
            TrlCore_SqlTable_Nation sqlnation = context.@global.GetNations();
            layout.OpenColumn();
            ctlNation = layout.CreateComboBox("Nation", 240,
                256, true);
            ctlNation.CodePresent = true;
            ctlNation.Sorted = true;
            ctlNation.AutoSizeDropDownWidth();
            ctlNation.RegisterSelectedIndexChanged(OnNationChanged);
            TrlDesk_Util.LoadComboBox(context, sqlnation, sqlnation.NationName, sqlnation.NationCode
                    , sqlnation.PrimaryDivision, false, "", ctlNation);
            // Typed search on the nation combo matches whole nation codes rather than names.
            ctlNation.SearchUsingCode = true;
            ctlNation.SearchExact = true;
            ctlAddress = layout.CreateSearchTextBox("Address", 240, sqlpayee.Street);
            ctlAddress2 = layout.CreateSearchTextBox("", 240, sqlpayee.Street2);
            ctlAddress2.ShareLabel(ctlAddress);
            ctlCity = layout.CreateSearchTextBox("City", 240, sqlpayee.City, true);
            ctlState = layout.CreateTextBox(context.globalLabel.General_State.Label + ":", 240,
                256, true);
            ctlState.ctlLabel.AutoEllipsis = true;
            ctlZip = layout.CreateSearchTextBox(context.globalLabel.General_Zip.Label, 240, sqlpayee.ZipCode, true);
            layout.CloseColumn();
            // The captions start from the global nation code because no nation is selected yet.
            // Each caption is reassigned only when its text differs.
            context.@global.GetStateZipCodeLabels(context.@global.NationCode, out statelabel, out ziplabel);
            if (statelabel != ctlState.ctlLabel.Text)
                ctlState.ctlLabel.Text = statelabel;
            if (ziplabel != ctlZip.ctlLabel.Text)
                ctlZip.ctlLabel.Text = ziplabel;
            Prepare_Epilog();
        }
        public void SetNation()
        {
            string nationcode = ""
                , statelabel = "";
            TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation, out nationcode, out statelabel);
            // Only "CA" and "US" get the state overlay; any other code, including an empty one,
            // removes the overlay if present.
            switch (nationcode)
            {
                case "CA":
                case "US":
                    TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlState, nationcode);
                    break;
                default:
                    ctlState.DeleteComboBoxOverlayIfPresent();
                    break;
            }
            // A nation without a state label hides the state caption and always uses "Postal
            // Code:".
            if (statelabel == "" || statelabel == "none")
            {
                ctlState.ctlLabel.Text = "";
                ctlZip.ctlLabel.Text = "Postal Code:";
            }
            else
            {
                ctlState.ctlLabel.Text = statelabel + ":";
                // The zip caption reads "Zip Code:" for the US, or for no nation when the master
                // committee's nation is the US. For example, "MX" with a state label gets "Postal
                // Code:".
                if (nationcode == "US" || (context.@global.sqlcommitteeMaster.NationCode.Text == "US" && nationcode == ""))
                    ctlZip.ctlLabel.Text = "Zip Code:";
                else
                    ctlZip.ctlLabel.Text = "Postal Code:";
            }
        }
    }
}
