/*
 * Builds the "Database" search panel over the meta-database table. It offers a name box, location,
 * mirrored and web-services combo boxes, and database-status and license-status checklists, plus a
 * database-type combo only when Include.BackupFunction is set. Prepare creates and fills these
 * controls and picks their defaults. GetSql reads each control and hands every condition to
 * SetWhere_Core together with the result text and found flag, which are passed by reference and so
 * carry state from one call to the next. Prepare_After forwards a follow-up PrepareAfter call to
 * the two checklists.
 */
using System;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_SearchUnit_MetaDatabase_General : TrlDesk_SearchUnit {
    public ExtDesk_CheckBox ctlLicenseExpired {get; set;}
    public ExtDesk_CheckBox ctlWithinLicense {get; set;}
    public ExtDesk_CheckedListPanel ctlDatabaseStatus {get; set;}
    public ExtDesk_CheckedListPanel ctlLicenseStatus {get; set;}
    public ExtDesk_ComboBox ctlDatabaseType {get; set;}
    public ExtDesk_ComboBox ctlMirrored {get; set;}
    public ExtDesk_ComboBox ctlWebServicesEnabled {get; set;}
    public ExtDesk_ComboBox ctlLocation {get; set;}
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase {get; set;}
    public ExtDesk_TextBox ctlName {get; set;}

    public TrlDesk_SearchUnit_MetaDatabase_General(TrlCore_Context context, TrlCore_SqlTable_MetaDatabase sqlmetadatabase) : base(context) {
      this.sqlmetadatabase = sqlmetadatabase;
      SearchPanelTypeId = 16788;
      SetWidth(620);
    }//TrlDesk_SearchUnit_MetaDatabase_General


    public override void Clear() {
      base.Clear();
    }//Clear

    public override ExtDesk_SearchUnit CreateNewInstance() {
      ExtDesk_SearchUnit core;
      core = new TrlDesk_SearchUnit_MetaDatabase_General(context, sqlmetadatabase);
      return core;
    }//CreateNewInstance

    public override string GetSql() {
      string result = "";
      string expression;
      int index;
      bool found = false;

      // Conditions are gathered in a fixed order: name, database status, license status, database
      // type, location, mirrored, web services. The combined result is passed to GetSql_Common
      // only at the very end.
      ExtCore_SqlTable.SetWhere_Core(context, ctlName.GetSql(sqlmetadatabase.DatabaseName), ref result, ref found);

      // Database status is filtered through a literal column name handed to the checklist, not
      // through a column object of sqlmetadatabase.
      ExtCore_SqlTable.SetWhere_Core(context, ctlDatabaseStatus.GetSql("CL047096"), ref result, ref found);

      // Ticking all three license options, or none, adds no license condition at all; only a
      // partial selection narrows the search.
      if(ctlLicenseStatus.IfAllChecked() || ctlLicenseStatus.IfAllUnchecked()) {
        //do nothing, this covers all items in state 'unchecked'
      } else {
        expression = "";

        bool expired, unexpired, internaldb;

        // These ids match the ones added in Prepare: 1 is Current, 2 is Expired, 3 is Internal.
        expired = ctlLicenseStatus.GetIDChecked(2);
        unexpired = ctlLicenseStatus.GetIDChecked(1);
        internaldb = ctlLicenseStatus.GetIDChecked(3);

        // Today's local date is formatted as yyyyMMdd and compared with "<" for expired and ">="
        // for current. A license whose end date is today therefore counts as Current, not Expired.
        DateTime today = DateTime.Now.Date;

        if(expired) {
          string expression1, expression2, result2;

          // Both Expired and Current also require InternalDatabase = false, so internal databases
          // only appear through the third option. Each branch is ORed onto what the earlier
          // branches built. Example: ticking Current and Internal gives (end >= today AND not
          // internal) OR internal.
          expression1 = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.sqlorganization.DateLicenseEnd, "<", today.ToString("yyyyMMdd"), true);
          expression2 = ExtCore_SqlTable.StringFromRelationAnd(context, expression1, sqlmetadatabase.InternalDatabase, "=", false);

          result2 = ExtCore_SqlTable.StringFromOr(context, expression, expression2);
          expression = result2;
        }//if

        if(unexpired) {
          string expression1, expression2, result2;

          expression1 = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.sqlorganization.DateLicenseEnd, ">=", today.ToString("yyyyMMdd"), true);
          expression2 = ExtCore_SqlTable.StringFromRelationAnd(context, expression1, sqlmetadatabase.InternalDatabase, "=", false);

          result2 = ExtCore_SqlTable.StringFromOr(context, expression, expression2);
          expression = result2;
        }//if

        if(internaldb) expression = ExtCore_SqlTable.StringFromRelationOr(context, expression, sqlmetadatabase.InternalDatabase, "=", true);

        ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
      }//if

      if(Include.BackupFunction) {
        index = ctlDatabaseType.GetId();

        // Only id 1 is widened into an OR that matches both TrailBlazer and TrailBlazer_Temp. Any
        // other selected id becomes a single equality on DatabaseTypeId.
        if(index == 1) { //trail blazer databased
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.DatabaseTypeId, "=", (int)TrlCore_Enum_DatabaseType.TrailBlazer);
          expression = ExtCore_SqlTable.StringFromRelationOr(context, expression, sqlmetadatabase.DatabaseTypeId, "=", (int)TrlCore_Enum_DatabaseType.TrailBlazer_Temp);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
        } else {
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.DatabaseTypeId, "=", index);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
        }//if
      }//if

      index = ctlLocation.GetId();
      // Ids -1 and -2 are the "<ignore>" and "<other>" entries added in Prepare. "<other>"
      // excludes all three listed hosts with ANDed != tests. Any id not handled here throws, so
      // adding a location entry in Prepare needs a matching case.
      switch(index) {
        case -1: //ingore
          break;
        case (int)EMetaDatabaseLocation.el_Mssql_alrolor_com:
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.Location, "=", "mssql.dbhost.example", true);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        case (int)EMetaDatabaseLocation.el_Mssql1_alrolor_com:
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.Location, "=", "mssql1.dbhost.example", true);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        case (int)EMetaDatabaseLocation.el_Mssql6_alrolor_com:
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.Location, "=", "mssql6.dbhost.example", true);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        case -2: //user defined
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.Location, "!=", "mssql1.dbhost.example", true);
          expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqlmetadatabase.Location, "!=", "mssql6.dbhost.example", true);
          expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqlmetadatabase.Location, "!=", "mssql.dbhost.example", true);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        default:
          throw new ExtCore_Exception();
      }//switch

      index = ctlMirrored.GetId();
      // The column name is compared with 0 or 1. An id of -1 adds nothing, and any other id
      // throws; the web-services switch below follows the same rule.
      switch(index) {
        case -1: //ingore
          break;
        case 0: //not mirrored
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.Mirrored.SqlColName, "=", 0);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        case 1: //mirrored
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.Mirrored.SqlColName, "=", 1);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        default:
          throw new ExtCore_Exception();
      }//switch

      index = ctlWebServicesEnabled.GetId();
      switch(index) {
        case -1: //ingore
          break;
        case 0: //not enabled
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.WebServicesEnabled.SqlColName, "=", 0);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        case 1: //enabled
          expression = ExtCore_SqlTable.StringFromRelation(context, sqlmetadatabase.WebServicesEnabled.SqlColName, "=", 1);
          ExtCore_SqlTable.SetWhere_Core(context, expression, ref result, ref found);
          break;
        default:
          throw new ExtCore_Exception();
      }//switch

      result = GetSql_Common(result);
      return result;
    }//GetSql

    public override void Prepare() {
      TrlCore_SqlTable_MetaDatabaseStatus sqlmetadatabasestatus;
      ExtDesk_Layout layout;

      layout = Prepare_Prolog("Database", ExtDesk_Icon.databases24);

      layout.OpenColumn();
        // The database-type combo is created only under Include.BackupFunction, matching the same
        // guard in GetSql. Without the flag the property stays null.
        if(Include.BackupFunction) ctlDatabaseType = layout.CreateComboBox("Database Type", 140, 255);
        ctlName = layout.CreateTextBox("Name", 140, 256);
        ctlLocation = layout.CreateComboBox("Location", 140, 255);
        ctlMirrored = layout.CreateComboBox("Mirrored", 140, 255);
        ctlWebServicesEnabled = layout.CreateComboBox("Web Services", 140, 255);
      layout.CloseColumn();

      layout.OpenColumn();
        ctlDatabaseStatus = layout.CreateCheckedListPanel("Database Status", 140, 130, true);
      layout.CloseColumn();

      layout.OpenColumn();
        ctlLicenseStatus = layout.CreateCheckedListPanel("License Status", 160, 130, true);
      layout.CloseColumn();

      sqlmetadatabasestatus = context.global.LoadMetaDatabaseStatus();
      // Database status entries come from the loaded status table, with StatusDescription as the
      // text and MetaDatabaseStatusId as the id.
      ctlDatabaseStatus.LoadSqlTable(sqlmetadatabasestatus, sqlmetadatabasestatus.StatusDescription, sqlmetadatabasestatus.MetaDatabaseStatusId);
      // License entries use ids 1 to 3, which GetSql reads back with GetIDChecked. Only "Current"
      // gets true as the third argument.
      ctlLicenseStatus.AddFull("Current", 1, true);
      ctlLicenseStatus.AddFull("Expired", 2, false);
      ctlLicenseStatus.AddFull("Internal (Unlicensed)", 3, false);

      if(Include.BackupFunction) {
        ctlDatabaseType.Add("Trail Blazer Database", (int)TrlCore_Enum_DatabaseType.TrailBlazer);
        ctlDatabaseType.Add("System Database", (int)TrlCore_Enum_DatabaseType.System);
        ctlDatabaseType.Add("Non-TB Database", (int)TrlCore_Enum_DatabaseType.Other);
        ctlDatabaseType.SetIndex_Id((int)TrlCore_Enum_DatabaseType.TrailBlazer);
      }//if

      // The status list is cleared first, then exactly four ids are ticked as the default
      // selection.
      ctlDatabaseStatus.UnCheckAll();
      ctlDatabaseStatus.CheckId(1);
      ctlDatabaseStatus.CheckId(2);
      ctlDatabaseStatus.CheckId(47100);
      ctlDatabaseStatus.CheckId(56442);

      ctlLocation.Add("<ignore>", -1);
      ctlLocation.Add("mssql.dbhost.example", (int)EMetaDatabaseLocation.el_Mssql_alrolor_com);
      ctlLocation.Add("mssql1.dbhost.example", (int)EMetaDatabaseLocation.el_Mssql1_alrolor_com);
      ctlLocation.Add("mssql6.dbhost.example", (int)EMetaDatabaseLocation.el_Mssql6_alrolor_com);
      ctlLocation.Add("<other>", -2);
      // Each combo starts on its -1 "<ignore>" entry, so a fresh panel adds no location, mirrored
      // or web-services condition.
      ctlLocation.SetIndex_Id(-1);

      ctlMirrored.Add("<ignore>", -1);
      ctlMirrored.Add("Mirrored", 1);
      ctlMirrored.Add("Not Mirrored", 0);
      ctlMirrored.SetIndex_Id(-1);

      ctlWebServicesEnabled.Add("<ignore>", -1);
      ctlWebServicesEnabled.Add("Enabled", 1);
      ctlWebServicesEnabled.Add("Disabled", 0);
      ctlWebServicesEnabled.SetIndex_Id(-1);

      Prepare_Epilog();
    }//Prepare

    public override void Prepare_After() {
      ctlDatabaseStatus.PrepareAfter();
      ctlLicenseStatus.PrepareAfter();
    }//Prepare_After
  }//TrlDesk_SearchUnit_MetaDatabase_General
}//TrlDeskNet
