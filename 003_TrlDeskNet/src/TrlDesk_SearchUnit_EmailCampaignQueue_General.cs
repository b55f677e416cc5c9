/*
 * Supplies the General criteria for the campaign-queue search: four date ranges and two exclusion
 * check boxes. Prepare lays them out in three columns, and GetSql turns them into an AND-joined
 * WHERE fragment. Each date range counts only when its selector returns non-empty SQL. Both check
 * boxes start ticked, so a default search already leaves out test runs and rows in two listed
 * status values. The common criteria are merged last, and a non-empty result flags the queue table
 * as used.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
   public class TrlDesk_SearchUnit_EmailCampaignQueue_General : TrlDesk_SearchUnit {
      public ExtDesk_CheckBox ctlExcludeCompleted, ctlExcludeTest;
      public ExtDesk_DateRangeSelector ctlDateRangeSubmitted;
      public ExtDesk_DateRangeSelector ctlDateRangeScheduled;
      public ExtDesk_DateRangeSelector ctlDateRangeStarted;
      public ExtDesk_DateRangeSelector ctlDateRangeCompleted;
      public ExtDesk_TextBox ctlName;
      public TrlCore_SqlTable_EmailCampaignQueue sqlemailcampaignqueue;
      public TrlDesk_SearchUnit_EmailCampaignQueue_General(TrlCore_Context context, TrlCore_SqlTable_EmailCampaignQueue sqlemaillog)
         : base(context) {
         this.sqlemailcampaignqueue = sqlemaillog;
         SearchPanelTypeId = 17574;
         SetWidth(929);
      }
      public override void Clear() {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance() {
         ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailCampaignQueue_General(context, sqlemailcampaignqueue);
         return unit;
      }
      public override string GetSql() {
         string sql;
         string where = "";
         // The "Date Submitted" selector filters the DateQueued column; "Date Started" and "Date
         // Completed" map to DateSubmissionStarted and DateSubmissionCompleted.
         sql = ctlDateRangeSubmitted.GetSql(sqlemailcampaignqueue.DateQueued); if(sql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         sql = ctlDateRangeScheduled.GetSql(sqlemailcampaignqueue.DateScheduled); if(sql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         sql = ctlDateRangeStarted.GetSql(sqlemailcampaignqueue.DateSubmissionStarted); if(sql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         sql = ctlDateRangeCompleted.GetSql(sqlemailcampaignqueue.DateSubmissionCompleted); if(sql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         if(ctlExcludeTest.Checked) {
            // A test run is excluded by requiring TestRun = 0.
            sql = ExtCore_SqlTable.StringFromRelation(context, sqlemailcampaignqueue.TestRun, "=", 0); where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         }
         if(ctlExcludeCompleted.Checked) {
            // The row's status must differ from both values, so the two inequalities are joined
            // with AND before being added; a row in either status is dropped.
            sql = ExtCore_SqlTable.StringFromRelation(context, sqlemailcampaignqueue.Status, "<>", 48142);
            sql = ExtCore_SqlTable.StringFromRelationAnd(context, sql, sqlemailcampaignqueue.Status, "<>", 48143);
            where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         }
         where = GetSql_Common(where);
         // The flag is set only when some condition exists, so a search with no criteria leaves
         // the table unmarked.
         if(where != "") sqlemailcampaignqueue.UsedInSQLWhere = true;
         return where;
      }
      public override void Prepare() {
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);
         layout.OpenColumn();
         ctlDateRangeSubmitted = layout.CreateDateRangeSelector("Date Submitted", System.DateTimeKind.Local);
         // Preselects, by id, an entry in the Date Submitted selector's date choice; the other
         // three ranges keep their defaults.
         ctlDateRangeSubmitted.ctlDateSelection.SetIndex_Id(49917);
         ctlDateRangeScheduled = layout.CreateDateRangeSelector("Date Scheduled", System.DateTimeKind.Local);
         layout.CloseColumn();
         layout.OpenColumn();
         ctlDateRangeStarted = layout.CreateDateRangeSelector("Date Started", System.DateTimeKind.Local);
         ctlDateRangeCompleted = layout.CreateDateRangeSelector("Date Completed", System.DateTimeKind.Local);
         layout.CloseColumn();
         layout.OpenColumn();
         ctlExcludeTest = layout.CreateCheckBox("Exclude test campaigns", 200);
         // Ticked by default, as is the completed-campaigns box below, so a fresh search already
         // applies both exclusions.
         ctlExcludeTest.Checked = true;
         ctlExcludeCompleted = layout.CreateCheckBox("Exclude completed campaigns", 200);
         ctlExcludeCompleted.Checked = true;
         layout.CloseColumn();
         Prepare_Epilog();
      }
   }
}
