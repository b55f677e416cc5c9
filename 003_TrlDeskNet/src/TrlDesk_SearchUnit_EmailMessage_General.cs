/*
 * Supplies the General criteria for the email-message search: a checked list of non-test
 * campaigns, three date ranges (created, sent, opened) and a sent/not-sent drop-down. Prepare
 * builds these in three columns and loads the campaign choices from the database; Prepare_After
 * forwards to the list's PrepareAfter. GetSql ANDs every filled criterion into a WHERE fragment
 * over the message table. Unlike its sibling units, it marks the table as used before the common
 * criteria are merged.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
   public class TrlDesk_SearchUnit_EmailMessage_General : TrlDesk_SearchUnit {
      public ExtDesk_CheckedListPanel ctlCampaign;
      public ExtDesk_ComboBox ctlemailsent;
      public ExtDesk_DateRangeSelector ctlDateRangeCreated;
      public ExtDesk_DateRangeSelector ctlDateRangeSubmitted;
      public ExtDesk_DateRangeSelector ctlDateRangeOpened;
      private TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
      private TrlCore_SqlTable_EmailMessage sqlemailmessage;
      public TrlDesk_SearchUnit_EmailMessage_General(TrlCore_Context context, TrlCore_SqlTable_EmailMessage sqlemailmessage)
         : base(context) {
         this.sqlemailmessage = sqlemailmessage;
         SearchPanelTypeId = 17577;
         // DeferPrepare is set to false here; the sibling units leave the base setting in place.
         DeferPrepare = false;
         SetWidth(1089);
      }
      public override void Clear() {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance() {
         ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailMessage_General(context, sqlemailmessage);
         return unit;
      }
      public override string GetSql() {
         string where = "";
         string psql;
         // Each date range gets a literal column name; the Date Sent selector feeds the second
         // name and Date Opened the third.
         psql = ctlDateRangeCreated.GetSql("CL011159"); if(psql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, psql);
         psql = ctlDateRangeSubmitted.GetSql("CL011163"); if(psql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, psql);
         psql = ctlDateRangeOpened.GetSql("CL011164"); if(psql != "") where = ExtCore_SqlTable.StringFromAnd(context, where, psql);
         psql = ctlCampaign.GetSql(sqlemailmessage.CampaignId.SqlColName);
         where = ExtCore_SqlTable.StringFromAnd(context, where, psql);
         // Index 0 is <ignore>. Otherwise the chosen id is compared with SubmittedToHurricane, so
         // Sent (index 1) asks for 1 and Not Sent (index 2) asks for 0.
         if(ctlemailsent.SelectedIndex != 0) {
            psql = ExtCore_SqlTable.StringFromRelation(context, sqlemailmessage.SubmittedToHurricane, "=", this.ctlemailsent.GetId());
            where = ExtCore_SqlTable.StringFromAnd(context, where, psql);
         }
         // Set before GetSql_Common runs, so the flag reflects only this unit's own conditions and
         // not those the common step adds.
         if(where != "") sqlemailmessage.UsedInSQLWhere = true;
         where = GetSql_Common(where);
         return where;
      }
      public override void Prepare() {
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.mail_find24);
         layout.OpenColumn(83);
         ctlCampaign = layout.CreateCheckedListPanel_Or("E-mail Campaigns", 360, 130, true);
         Prepare_Campaigns();
         layout.CloseColumn();
         layout.OpenColumn(90);
         ctlDateRangeCreated = layout.CreateDateRangeSelector("Date Created", System.DateTimeKind.Local);
         ctlDateRangeSubmitted = layout.CreateDateRangeSelector("Date Sent", System.DateTimeKind.Local);
         ctlDateRangeOpened = layout.CreateDateRangeSelector("Date Opened", System.DateTimeKind.Local);
         layout.CloseColumn();
         layout.OpenColumn();
         this.ctlemailsent = layout.CreateComboBox("Email Sent", 220);
         this.ctlemailsent.Add("<ignore>", -1);
         this.ctlemailsent.Add("Sent", 1);
         this.ctlemailsent.Add("Not Sent", 0);
         // Starts on <ignore>, so a fresh search does not filter on sent status.
         this.ctlemailsent.SelectedIndex = 0;
         layout.CloseColumn();
         Prepare_Epilog();
      }
      public override void Prepare_After() {
         ctlCampaign.PrepareAfter();
      }
      /// <summary>
      /// Loads campaigns whose TestRun is false, ordered by id, and adds each one with a
      /// "[MM/dd/yyyy] name" label and its campaign id as the value. The loader table is recreated
      /// on every call.
      /// </summary>
      public void Prepare_Campaigns() {
         sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.DateCreated);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);
         sqlemailcampaign.strOrder = sqlemailcampaign.EmailCampaignId.SqlColName;
         sqlemailcampaign.AltWhere(sqlemailcampaign.TestRun, "=", false);
         sqlemailcampaign.SqlLoad(null);
         string strDesc;
         for(int i = 0; i < sqlemailcampaign.dtable.Rows.Count; i++) {
            sqlemailcampaign.GetData(i);
            strDesc = "[" + sqlemailcampaign.DateCreated.Data.ToString("MM/dd/yyyy") + "] " + sqlemailcampaign.CampaignName.Text;
            ctlCampaign.AddFull(strDesc, sqlemailcampaign.EmailCampaignId.Data, true);
         }
      }
   }
}
