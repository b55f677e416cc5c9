/*
 * Builds the "General" search panel for the job queue. Prepare creates a queued-date range and an
 * "exclude completed" checkbox, and GetSql ANDs their conditions into one WHERE fragment on the
 * job queue table. The checkbox starts checked, so a fresh panel hides finished jobs until the
 * user clears it. GetSql reads both controls, so Prepare has to run first.
 */
using System;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_SearchUnit_JobQueue_General : TrlDesk_SearchUnit {
    public ExtDesk_CheckBox ctlExcludeCompleted;
    public ExtDesk_DateRangeSelector ctlDateQueued;
    public TrlCore_SqlTable_JobQueue sqljobqueue;

    public TrlDesk_SearchUnit_JobQueue_General(TrlCore_Context context, TrlCore_SqlTable_JobQueue sqlimportjob) : base(context) {
      this.sqljobqueue = sqlimportjob;

      SearchPanelTypeId = 56320;
      SetWidth(391);
    }//TrlDesk_SearchUnit_JobQueue_General

    public override void Clear() {
      base.Clear();
    }//Clear

    public override ExtDesk_SearchUnit CreateNewInstance() {
      ExtDesk_SearchUnit core;
      core = new TrlDesk_SearchUnit_JobQueue_General(context, sqljobqueue);
      return core;
    }//CreateNewInstance

    public override string GetSql() {
      string result;
      string expression = "";

      result = ctlDateQueued.GetSql(sqljobqueue.TimeQueued);
      if(result != "") expression = ExtCore_SqlTable.StringFromAnd(context, expression, result);

      // Two separate inequality tests are ANDed, one for each completion status value, so a row
      // survives only if its status equals neither. With no date range set, the fragment consists
      // of just these two conditions.
      if(ctlExcludeCompleted.Checked) {
        expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqljobqueue.JobQueueStatusId, "<>", (int)JobQueueStatus.Completed);
        expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqljobqueue.JobQueueStatusId, "<>", (int)JobQueueStatus.Complete);
      }//if

      expression = GetSql_Common(expression);
      if(expression != "") sqljobqueue.UsedInSQLWhere = true;
      return expression;
    }//GetSql

    public override void Prepare() {
      ExtDesk_Layout layout;

      layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);

      layout.OpenColumn();
        ctlDateQueued = layout.CreateDateRangeSelector("Date Queued", DateTimeKind.Local);
        ctlExcludeCompleted = layout.CreateCheckBox("Exclude completed jobs", 200);
      layout.CloseColumn();

      ctlExcludeCompleted.Checked = true;

      Prepare_Epilog();
    }//Prepare
  }//TrlDesk_SearchUnit_JobQueue_General
}//TrlDeskNet
