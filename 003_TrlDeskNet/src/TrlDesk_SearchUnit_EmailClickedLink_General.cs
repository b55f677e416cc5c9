/*
 * Supplies the General criteria for searching clicked links: a checked list of non-test campaigns
 * and a click-date range. Prepare loads the campaign list from the database each time it runs, so
 * the choices reflect the campaigns that exist at that moment. Prepare_After then forwards to the
 * list's own PrepareAfter. GetSql ANDs the date clause with the campaign-list clause on the
 * clicked-link CampaignId column and merges the common criteria last.
 */
using System;

using ExtDeskNet;
using ExtCore;

using TrlCore;
using System.Windows.Forms;
namespace TrlDeskNet {
    public class TrlDesk_SearchUnit_EmailClickedLink_General : TrlDesk_SearchUnit {
        public ExtDesk_CheckedListPanel ctlCampaign;
        public ExtDesk_DateRangeSelector ctlDateRange;
        /// <summary>
        /// A separate table object, used only to load the campaign choices; it is recreated on each
        /// Prepare_Campaigns call and never filters the search itself.
        /// </summary>
        private TrlCore_SqlTable_EmailCampaign sqlcampaign;
        private TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink;
        public TrlDesk_SearchUnit_EmailClickedLink_General(TrlCore_Context context, TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink)
           : base(context) {
            this.sqlemailclickedlink = sqlemailclickedlink;
            this.SearchPanelTypeId = 17575;
            this.SetWidth(750);
        }
        public override void Clear() {
            base.Clear();
        }
        public override ExtDesk_SearchUnit CreateNewInstance() {
            ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailClickedLink_General(context, sqlemailclickedlink);
            return unit;
        }
        public override string GetSql() {
            string strAll = "";
            string strPart = "";

            // The date range is given a literal column name here, not a column object of the
            // clicked-link table.
            strPart = ctlDateRange.GetSql("CL043241");
            if(strPart != "") strAll = ExtCore_SqlTable.StringFromAnd(context, strAll, strPart);

            strPart = ctlCampaign.GetSql(sqlemailclickedlink.CampaignId.SqlColName);
            // Unlike the date clause, the campaign clause goes to StringFromAnd without an
            // emptiness check.
            strAll = ExtCore_SqlTable.StringFromAnd(context, strAll, strPart);

            strAll = base.GetSql_Common(strAll);

            if(strAll != "") sqlemailclickedlink.UsedInSQLWhere = true;
            return strAll;
        }
        public override void Prepare() {

         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.mail_find24);

         layout.OpenColumn(83);

         ctlCampaign = layout.CreateCheckedListPanel_Or("Clicked Links", 360, 130, true);
         Prepare_Campaigns();

         layout.CloseColumn();

         layout.OpenColumn(83);
         ctlDateRange = layout.CreateDateRangeSelector("Date Clicked", System.DateTimeKind.Local);
         layout.CloseColumn();

         Prepare_Epilog();

      }
      public override void Prepare_After() {
         ctlCampaign.PrepareAfter();
      }
      public void Prepare_Campaigns() {
         sqlcampaign = new TrlCore_SqlTable_EmailCampaign(context);
         sqlcampaign.SelectColumn(sqlcampaign.EmailCampaignId);
         sqlcampaign.SelectColumn(sqlcampaign.DateCreated);
         sqlcampaign.SelectColumn(sqlcampaign.CampaignName);
         // Choices appear in ascending campaign id order, and the next line loads only campaigns
         // whose TestRun is false.
         sqlcampaign.strOrder = sqlcampaign.EmailCampaignId.SqlColName;
         sqlcampaign.AltWhere(sqlcampaign.TestRun, "=", false);
         sqlcampaign.SqlLoad(null);
         string strDesc;
         for(int i = 0; i < sqlcampaign.dtable.Rows.Count; i++) {
            sqlcampaign.GetData(i);

            // Each label is the created date in brackets followed by the name, so a campaign named
            // Spring Appeal reads "[MM/dd/yyyy] Spring Appeal" with its date filled in. The
            // campaign id is the value the list filters on.
            strDesc = "[" + sqlcampaign.DateCreated.Data.ToString("MM/dd/yyyy") + "] " + sqlcampaign.CampaignName.Text;

            ctlCampaign.AddFull(strDesc, sqlcampaign.EmailCampaignId.Data, true);
         }
      }
   }
}
