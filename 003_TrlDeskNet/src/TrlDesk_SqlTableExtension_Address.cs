/*
 * Adds desktop behaviour to the address table: filling in city, state and county from the ZIP code
 * table, building the address search form, opening an address card from a list row, and marking
 * the AddressId and Street columns as links. The three GetCityStateByZipCode overloads run the
 * same lookup and differ only in whether city, state and county are combo boxes or text boxes. The
 * constructor calls RegisterLinks. OpenExisting moves the root table to the chosen row before the
 * card is built, so the card receives that row as its caller data.
 */
using System.Windows.Forms;
#pragma warning disable
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Address :
    ExtCore.ExtCore_SqlTableExtension
    {
        /// <summary>
        /// Casts the base context to the Trl type; this relies on the constructor accepting only a
        /// TrlCore_Context.
        /// </summary>
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        /// <summary>
        /// Shared desktop state reached through the context; OpenExisting saves and restores its
        /// window state around a card launch.
        /// </summary>
        public ExtDeskNet.ExtDesk_Global globalDesk
        {
            get
            {
                return context.GlobalDesk();
            }
        }
        /// <summary>
        /// Typed view of the base table; the constructor stores an address table, so this cast
        /// matches what was passed in.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Address sqladdress
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_Address)sqltable;
            }
        }
        public TrlDesk_SqlTableExtension_Address(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_Address sqladdress)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqladdress)
        {
            // Runs once during construction, after the base constructor has stored the table, so
            // sqladdress is already available inside RegisterLinks.
            RegisterLinks();
        }
        /// <summary>
        /// Fills empty city and state combo boxes, and county if that control is given, from the
        /// ZIP code table for US addresses. It changes nothing when the ZIP box is empty, when city
        /// or state already holds text, when the nation is not US, or when the read reports an
        /// error, so text the user typed is never overwritten.
        /// </summary>
        public static void GetCityStateByZipCode(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, ExtDeskNet.ExtDesk_ComboBox comboboxNation, ExtDeskNet.ExtDesk_ComboBox comboboxCity, ExtDeskNet.ExtDesk_ComboBox comboboxState,
            ExtDeskNet.ExtDesk_TextBox textboxZipCode, ExtDeskNet.ExtDesk_ComboBox comboboxCounty)
        {
            if (textboxZipCode.Text == "")
                return;
            // A value in either field is enough to stop, so a half-entered address is left as it
            // is rather than partly replaced.
            if (comboboxCity.Text != "" || comboboxState.Text != "")
                return;
            string strNationCode;
            strNationCode = "";
            // The nation combo is optional; if it is absent or nothing is selected, strNationCode
            // stays empty and the logged-on committee's nation code decides below.
            if (comboboxNation != null)
            {
                if (comboboxNation.SelectedIndex != -1)
                    strNationCode = comboboxNation.GetCode();
            }
            if (strNationCode == "")
            {
                // An empty nation falls back to the logon default: a logon nation of US lets the
                // lookup continue, and any other value stops it.
                if (context.global.sqlcommitteeLogon.NationCode.Text != "US")
                    return;
            }
            else
            {
                if (strNationCode != "US")
                    return;
            }
            TrlCore.TrlCore_SqlTable_ZipCode sqltable;
            sqltable = new TrlCore.TrlCore_SqlTable_ZipCode(context);
            sqltable.SelectColumn(sqltable.City);
            sqltable.SelectColumn(sqltable.State);
            sqltable.SelectColumn(sqltable.County);
            sqltable.DoEvents = false;
            string strZipCode;
            // Truncate with a length of 5 keeps the five-digit part, so a ZIP+4 entry such as
            // 12345-6789 is looked up as 12345.
            strZipCode = ExtCore.ExtCore_String.Truncate(context, textboxZipCode.Text, 5);
            sqltable.AltWhere(sqltable.ZipCode, "=", strZipCode);
            int intError;
            // Any nonzero result ends the method and leaves the fields empty; no message is shown
            // here.
            intError = sqltable.SqlReadConditional(sqlconn);
            if (intError != 0)
                return;
            comboboxCity.Assign(sqltable.City.Text);
            comboboxState.Assign(sqltable.State.Text);
            // When the nation came from the logon default, the nation combo, if supplied, is set
            // to US to match the address that was just filled in.
            if (strNationCode == "")
            {
                if (comboboxNation != null)
                    comboboxNation.SetIndex_Code("US", false);
            }
            // County is optional; with no county control, the county value that was read is
            // dropped.
            if (comboboxCounty != null)
                comboboxCounty.Assign(sqltable.County.Text);
            return;

        }
        /// <summary>
        /// Same guards and lookup as the first overload, for forms whose state field is a text box
        /// rather than a combo box.
        /// </summary>
        public static void GetCityStateByZipCode(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, ExtDeskNet.ExtDesk_ComboBox comboboxNation, ExtDeskNet.ExtDesk_ComboBox comboboxCity, ExtDeskNet.ExtDesk_TextBox textboxState,
            ExtDeskNet.ExtDesk_TextBox textboxZipCode, ExtDeskNet.ExtDesk_ComboBox comboboxCounty)
        {
            if (textboxZipCode.Text == "")
                return;
            if (comboboxCity.Text != "" || textboxState.Text != "")
                return;
            string strNationCode;
            strNationCode = "";
            if (comboboxNation != null)
            {
                if (comboboxNation.SelectedIndex != -1)
                    strNationCode = comboboxNation.GetCode();
            }
            if (strNationCode == "")
            {
                if (context.global.sqlcommitteeLogon.NationCode.Text != "US")
                    return;
            }
            else
            {
                if (strNationCode != "US")
                    return;
            }
            TrlCore.TrlCore_SqlTable_ZipCode sqltable;
            sqltable = new TrlCore.TrlCore_SqlTable_ZipCode(context);
            sqltable.SelectColumn(sqltable.City);
            sqltable.SelectColumn(sqltable.State);
            sqltable.SelectColumn(sqltable.County);
            sqltable.DoEvents = false;
            string strZipCode;
            strZipCode = ExtCore.ExtCore_String.Truncate(context, textboxZipCode.Text, 5);
            sqltable.AltWhere(sqltable.ZipCode, "=", strZipCode);
            int intError;
            intError = sqltable.SqlReadConditional(sqlconn);
            if (intError != 0)
                return;
            comboboxCity.Assign(sqltable.City.Text);
            textboxState.Assign(sqltable.State.Text);
            if (strNationCode == "")
            {
                if (comboboxNation != null)
                    comboboxNation.SetIndex_Code("US", false);
            }
            if (comboboxCounty != null)
                comboboxCounty.Assign(sqltable.County.Text);
            return;

        }
        /// <summary>
        /// Same lookup for forms that use text boxes for city, state, ZIP and county; only the
        /// nation is still a combo box, and it and the county box may be null.
        /// </summary>
        public static void GetCityStateByZipCode(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, ExtDeskNet.ExtDesk_ComboBox comboboxNation, ExtDeskNet.ExtDesk_TextBox textboxCity, ExtDeskNet.ExtDesk_TextBox textboxState,
            ExtDeskNet.ExtDesk_TextBox textboxZipCode, ExtDeskNet.ExtDesk_TextBox textboxCounty)
        {
            if (textboxZipCode.Text == "")
                return;
            if (textboxCity.Text != "" || textboxState.Text != "")
                return;
            string strNationCode;
            strNationCode = "";
            if (comboboxNation != null)
            {
                if (comboboxNation.SelectedIndex != -1)
                    strNationCode = comboboxNation.GetCode();
            }
            if (strNationCode == "")
            {
                if (context.global.sqlcommitteeLogon.NationCode.Text != "US")
                    return;
            }
            else
            {
                if (strNationCode != "US")
                    return;
            }
            TrlCore.TrlCore_SqlTable_ZipCode sqltable;
            sqltable = new TrlCore.TrlCore_SqlTable_ZipCode(context);
            sqltable.SelectColumn(sqltable.City);
            sqltable.SelectColumn(sqltable.State);
            sqltable.SelectColumn(sqltable.County);
            sqltable.DoEvents = false;
            string strZipCode;
            strZipCode = ExtCore.ExtCore_String.Truncate(context, textboxZipCode.Text, 5);
            sqltable.AltWhere(sqltable.ZipCode, "=", strZipCode);
            int intError;
            intError = sqltable.SqlReadConditional(sqlconn);
            if (intError != 0)
                return;
            textboxCity.Assign(sqltable.City.Text);
            textboxState.Assign(sqltable.State.Text);
            if (strNationCode == "")
            {
                if (comboboxNation != null)
                    comboboxNation.SetIndex_Code("US", false);
            }
            if (textboxCounty != null)
                textboxCounty.Assign(sqltable.County.Text);
            return;

        }
        /// <summary>
        /// Builds the address search form bound to this table and returns it as object; every
        /// search created here has IncludeVoterSearchUnits turned on.
        /// </summary>
        public override object GetSearch()
        {
            TrlDesk_Search_Address frm;
            frm = new TrlDesk_Search_Address(context);
            frm.sqladdress = sqladdress;
            frm.IncludeVoterSearchUnits = true;
            return frm;
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore.ExtCore_SqlTable sqltableRoot;
            // Saved before the launch and written back after it, so whatever the launch leaves in
            // the shared window state is replaced by the earlier value.
            FormWindowState saveState = globalDesk.FormWindowState;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqladdress.FindRootSqlTable();
            // Must run before the card is built: it moves the root table onto intRow, and the drow
            // read below is that row.
            sqltableRoot.GetDataThruView(intRow);
            TrlDesk_Card_Address frmCard;
            frmCard = new TrlDesk_Card_Address(context, sqltableRoot.panelformOwner_Actual);
            frmCard.RecordID = intId;
            frmCard.CallerDataRow = sqltableRoot.drow;
            // The card keeps the root table, obtained through GetReference_Static, as its caller.
            frmCard.sqltableCaller = ExtCore.ExtCore_SqlTable.GetReference_Static(context, sqltableRoot);
            // The title comes from this extension's address table, not from the root table.
            frmCard.LaunchTitle = sqladdress.GetDescription();
            frmCard.LaunchAsMDIForm(true);
            globalDesk.FormWindowState = saveState;
        }
        public override void RegisterLinks()
        {
            // Both fields are registered with no handler argument, unlike AriMaster, which passes
            // OpenExisting.
            sqladdress.AddressId.RegisterLink();
            sqladdress.Street.RegisterLink();
        }
    }
}
