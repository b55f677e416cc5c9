/*
 * Builds the "General" search panel for import jobs. Prepare lays out a single date-range selector
 * for the upload date. GetSql turns the selector's current range into a WHERE fragment on the
 * import job table's upload-start column. Prepare must run before GetSql, because the selector
 * field is only assigned in Prepare.
 */
using System;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_SearchUnit_ImportJob_General : TrlDesk_SearchUnit {
    public ExtDesk_DateRangeSelector ctlDateRangeUploaded;
    public TrlCore_SqlTable_ImportJob sqlimportjob;

    public TrlDesk_SearchUnit_ImportJob_General(TrlCore_Context context, TrlCore_SqlTable_ImportJob sqlimportjob) : base(context) {
      this.sqlimportjob = sqlimportjob;

      SearchPanelTypeId = 56318;
      SetWidth(391);
    }//TrlDesk_SearchUnit_ImportJob_General

    public override void Clear() {
      base.Clear();
    }//Clear

    public override ExtDesk_SearchUnit CreateNewInstance() {
      ExtDesk_SearchUnit core;
      // The copy is bound to the same context and the same table object reference, so both units
      // act on one table instance.
      core = new TrlDesk_SearchUnit_ImportJob_General(context, sqlimportjob);
      return core;
    }//CreateNewInstance

    public override string GetSql() {
      string result;
      string expression = "";

      result = ctlDateRangeUploaded.GetSql(sqlimportjob.DateUploadStarted);
      if(result != "") expression = ExtCore_SqlTable.StringFromAnd(context, expression, result);

      expression = GetSql_Common(expression);
      // The flag is set only after GetSql_Common and only when the final text is non-empty, so a
      // search with no filter leaves UsedInSQLWhere untouched.
      if(expression != "") sqlimportjob.UsedInSQLWhere = true;
      return expression;
    }//GetSql

    public override void Prepare() {
      ExtDesk_Layout layout;

      layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);

      layout.OpenColumn();
        ctlDateRangeUploaded = layout.CreateDateRangeSelector("Date Uploaded", DateTimeKind.Local);
      layout.CloseColumn();

      Prepare_Epilog();
    }//Prepare
  }//TrlDesk_SearchUnit_ImportJob_General
}//TrlDeskNet
