/*
 * Builds the General criteria for the email-campaign search: a name box, created and started date
 * ranges, and a test-run exclusion. Prepare places them in one column. GetSql combines them into
 * an AND-joined WHERE fragment over the campaign table. A committee limit taken from the logged-in
 * user is applied before any user input, and the common criteria are merged last.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
   public class TrlDesk_SearchUnit_EmailCampaign_General : TrlDesk_SearchUnit {
      public ExtDesk_CheckBox ctlExcludeTest;
      public ExtDesk_DateRangeSelector ctlDateRangeCreated;
      public ExtDesk_DateRangeSelector ctlDateRangeStarted;
      public ExtDesk_TextBox ctlName;
      public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
      public TrlDesk_SearchUnit_EmailCampaign_General(TrlCore_Context context, TrlCore_SqlTable_EmailCampaign sqlemailcampaign)
         : base(context) {
         this.sqlemailcampaign = sqlemailcampaign;
         SearchPanelTypeId = 17573;
         SetWidth(391);
      }
      public override void Clear() {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance() {
         ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailCampaign_General(context, sqlemailcampaign);
         return unit;
      }
      public override string GetSql() {
         string sql;
         string where = "";
         bool booland = false;
         // When the logged-in user has a committee, only that committee's campaigns and those with
         // CommitteeId 0 match. A user with committee 12 gets CommitteeId = 12 OR CommitteeId = 0.
         // A user whose committee is null sees every campaign.
         if(context.@global.sqluserLogon.CommitteeId.NullValue == false) {
            sql = ExtCore_SqlTable.StringFromRelation(context, sqlemailcampaign.CommitteeId, "=", context.@global.sqluserLogon.CommitteeId.Data);
            sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlemailcampaign.CommitteeId, "=", 0);
            where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         }
         // SetWhere adds the name clause through the ref flags; the committee clause above was
         // added with StringFromAnd, which does not touch booland.
         ExtCore_SqlTable.SetWhere(context, ctlName.GetSql(sqlemailcampaign.CampaignName), ref where, ref booland);
         sql = ctlDateRangeCreated.GetSql(sqlemailcampaign.DateCreated); if(sql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         sql = ctlDateRangeStarted.GetSql(sqlemailcampaign.DateSubmissionStarted); if(sql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         if(ctlExcludeTest.Checked) {
            sql = ExtCore_SqlTable.StringFromRelation(context, sqlemailcampaign.TestRun, "=", 0);
            where = ExtCore_SqlTable.StringFromAnd(context, where, sql);
         }
         where = GetSql_Common(where);
         if(where != "") sqlemailcampaign.UsedInSQLWhere = true;
         return where;
      }
      public override void Prepare() {
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);
         layout.OpenColumn();
         ctlName = layout.CreateTextBox("Name", 224, 256);
         // Moves the layout's vertical position down by one before the date ranges are created.
         layout.y += 1;
         ctlDateRangeCreated = layout.CreateDateRangeSelector("Date Created", System.DateTimeKind.Local);
         ctlDateRangeStarted = layout.CreateDateRangeSelector("Date Started", System.DateTimeKind.Local);
         ctlExcludeTest = layout.CreateCheckBox("Exclude test campaigns", 200);
         // Ticked by default, so test campaigns stay hidden until the user clears the box.
         ctlExcludeTest.Checked = true;
         layout.CloseColumn();
         Prepare_Epilog();
      }
   }
}
