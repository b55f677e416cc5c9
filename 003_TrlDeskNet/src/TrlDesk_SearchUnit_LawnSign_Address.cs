/*
 * Builds the WHERE fragment for a lawn-sign search from address fields: three street lines, street
 * name, city, county, state and zip. Each control's GetSql turns its input into a condition on the
 * matching address column. SetWhere folds these into one string, which then goes through
 * GetSql_Common, and the lawn-sign table is flagged when the result is non-empty. Prepare creates
 * the controls and feeds the city and county boxes from database lists. GetChoicesCity runs its
 * own query for a sorted list of distinct cities.
 */
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_LawnSign_Address : TrlDesk_SearchUnit
    {
    public ExtDesk_TextBox ctlAddress;
    public ExtDesk_TextBox ctlAddress2;
    public ExtDesk_TextBox ctlAddress3;
    public ExtDesk_TextBox ctlCity;
    public ExtDesk_TextBox ctlCounty;
    public ExtDesk_ComboBox CbCity;
    public ExtDesk_ComboBox CbCounty;
    public ExtDesk_SearchBox SearchboxCity;
    public ExtDesk_ComboBox ctlState;
    public ExtDesk_TextBox ctlStreet;
    public ExtDesk_TextBox ctlZip;
    public TrlCore_SqlTable_VoterLawnSign sqllawnsign;

    public TrlDesk_SearchUnit_LawnSign_Address(TrlCore_Context context, TrlCore_SqlTable_VoterLawnSign sqllawnsign) : base(context)
      {
      this.sqllawnsign = sqllawnsign;
      SearchPanelTypeId = 17593;
      SetWidth(606);
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      ExtDesk_SearchUnit searchtray = new TrlDesk_SearchUnit_LawnSign_Address(context, sqllawnsign);
      return searchtray;
      }

    /// <summary>
    /// Builds a separate lawn-sign table with an outer join to addresses and selects only the city,
    /// distinct and ordered by city name. It loads every row and copies each row's Legacy_City text
    /// into the returned list.
    /// </summary>
    public ExtCore_ArrayList GetChoicesCity()
      {
      TrlCore_SqlTable_VoterLawnSign voterregistration = new TrlCore_SqlTable_VoterLawnSign(context);
      ExtCore_ArrayList choices = new ExtCore_ArrayList(context);

      voterregistration.JoinOuter_Address();
      // Distinct makes each city appear once in the list.
      voterregistration.Distinct = true;
      voterregistration.SelectColumn(voterregistration.sqladdress.City);
      voterregistration.CreateDataTable();
      // Every select setting is made before SetSqlSelect and SqlLoad are called.
      voterregistration.strOrder = voterregistration.sqladdress.City.SqlColName;
      voterregistration.SetSqlSelect();
      voterregistration.SqlLoad(null);

      for (int i = 0; i < voterregistration.dtable.Rows.Count; i++)
        {
        // GetData loads row i into the table's fields, and only then is Legacy_City read.
        voterregistration.GetData(i);
        choices.Add(voterregistration.Legacy_City.Text);
        }

      return choices;
      }

    public override string GetSql()
      {
      string where = "";
      bool singlesearch = false;

      // The controls are read in the same order their address columns are listed. Each pair of
      // condition and singlesearch flag is updated through ref.
      ExtCore_SqlTable.SetWhere(context, ctlAddress.GetSql(sqllawnsign.sqladdress.Street), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, ctlAddress2.GetSql(sqllawnsign.sqladdress.Street2), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, ctlAddress3.GetSql(sqllawnsign.sqladdress.Street3), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, ctlStreet.GetSql(sqllawnsign.sqladdress.StreetName), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, CbCity.GetSql(sqllawnsign.sqladdress.City), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, CbCounty.GetSql(sqllawnsign.sqladdress.County), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, ctlState.GetSql(sqllawnsign.sqladdress.State), ref where, ref singlesearch);
      ExtCore_SqlTable.SetWhere(context, ctlZip.GetSql(sqllawnsign.sqladdress.ZipCode), ref where, ref singlesearch);

      where = GetSql_Common(where);
      if (where != "")
        sqllawnsign.UsedInSQLWhere = true;
      return where;
      }

    public override void Prepare()
      {
      ExtDesk_Layout layout = Prepare_Prolog("Address", ExtDesk_Icon.home_purple24);
      layout.OpenColumn();

      ctlAddress = layout.CreateTextBox("Address", 240, 256);

      // The second and third street lines have no label of their own and borrow the Address
      // caption, so three boxes sit under one label.
      ctlAddress2 = layout.CreateTextBox("", 240, 256);
      ctlAddress2.ShareLabel(ctlAddress);

      ctlAddress3 = layout.CreateTextBox("", 240, 256);
      ctlAddress3.ShareLabel(ctlAddress);

      // City, state and zip share one row under the City/State/Zip label. The city box autofills
      // from the database's city list.
      CbCity = layout.CreateComboBox(context.globalLabel.General_CityStateZip.Label, 110, 256, false);
      CbCity.PrepareAutoFill(this.sqllawnsign.sqldatabase.Cities);
      ctlState = layout.CreateComboBox(null, 60, 256, false);
      // The state choices depend on the logged-on committee's nation code.
      ctlState.PrepareForStateSelection(context.global.sqlcommitteeLogon.NationCode.Text);
      ctlZip = layout.CreateTextBox(null, 68, 256);
      ctlState.ShareLabel(CbCity);
      ctlZip.ShareLabel(CbCity);

      layout.CloseColumn();
      layout.OpenColumn();

      ctlStreet = layout.CreateTextBox("Street Name", 95, 256);
      CbCounty = layout.CreateComboBox(context.globalLabel.Address_County.Label, 95, 256);
      // The county box autofills from the database's county list, in the same way as the city box.
      CbCounty.PrepareAutoFill(this.sqllawnsign.sqldatabase.Counties);

      layout.CloseColumn();

      Prepare_Epilog();
      }
    }
  }
