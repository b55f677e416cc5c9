/*
 * Builds the General tab of the bounced-address search. Prepare lays out an address box, a
 * failure-code drop-down and two optional date pickers. GetSql turns whatever the user filled in
 * into a SQL WHERE fragment over the bounced-list table. Prepare must run before GetSql, because
 * the controls that GetSql reads are created only there. Each filled control adds one condition,
 * joined with AND; GetSql_Common merges in the shared criteria last, and a non-empty result marks
 * the table as used in the WHERE clause.
 */
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
   public class TrlDesk_SearchUnit_EmailBounce_General : TrlDesk_SearchUnit {
      public ExtDesk_ComboBox ctlFailureCode;
      ExtDesk_DateTimePicker ctlDateBegin, ctlDateEnd;
      public ExtDesk_TextBox ctlAddress;
      public TrlCore_SqlTable_EmailBouncedList sqlemailbounce;
      /// <summary>
      /// Keeps the caller's table object, because GetSql reads its column definitions for every
      /// clause it builds.
      /// </summary>
      public TrlDesk_SearchUnit_EmailBounce_General(TrlCore_Context context, TrlCore_SqlTable_EmailBouncedList sqlemailbouncedlist) : base(context) {
         this.sqlemailbounce = sqlemailbouncedlist;
         this.SearchPanelTypeId = 17572;
      }
      public override void Clear() {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance() {
         // The copy gets the same context and the same table object, not new ones, so a cloned
         // unit writes clauses against the same table.
         ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailBounce_General(context, sqlemailbounce);
         return unit;
      }
      public override string GetSql() {
         string where = "";
         bool booland = false;
         string sqlrelation;
         string sqlvalue;

         // SetWhere appends the address clause and keeps the where text and the booland flag in
         // step through its ref parameters.
         ExtCore_SqlTable.SetWhere(context, ctlAddress.GetSql(sqlemailbounce.EmailAddress), ref where, ref booland);

         // The <Ignore> entry carries id -1, so only a real code adds a filter; code 0 ("Legacy
         // Code") is a valid choice and passes this test.
         if(ctlFailureCode.GetId() > -1) {
            string sql = ExtCore_SqlParse.GetSql(context,sqlemailbounce.HurricaneFailureCode.SqlColName,ctlFailureCode.GetId().ToString());
            ExtCore_SqlTable.SetWhere(context, sql, ref where, ref booland);
         }

         // The begin date is padded to 00:00:00 and the end date to 23:59:59, so picking the same
         // day in both pickers matches every row created that day. An unticked picker leaves the
         // range open on its side.
         if(ctlDateBegin.Checked) {
            sqlvalue = sqlemailbounce.WrapDate(ctlDateBegin.Value.ToString("MM/dd/yyyy") + " 00:00:00");
            sqlrelation = ExtCore_SqlTable.StringFromRelation(context, sqlemailbounce.DateCreated, " >= ", sqlvalue);
            where = ExtCore_SqlTable.StringFromAnd(context, where, sqlrelation);
         }

         if(ctlDateEnd.Checked) {
            sqlvalue = sqlemailbounce.WrapDate(ctlDateEnd.Value.ToString("MM/dd/yyyy") + " 23:59:59");
            sqlrelation = ExtCore_SqlTable.StringFromRelation(context, sqlemailbounce.DateCreated, " <= ", sqlvalue);
            where = ExtCore_SqlTable.StringFromAnd(context, where, sqlrelation);
         }

         where = GetSql_Common(where);

         // The flag is set only when some condition was produced, so an empty search leaves the
         // table unmarked.
         if(where != "") sqlemailbounce.UsedInSQLWhere = true;
         return where;
      }
      public override void Prepare() {
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.mail_item24);
         layout.OpenColumn();

         ctlAddress = layout.CreateTextBox("Address", 240, 255);

         ctlFailureCode = layout.CreateComboBox("Hurricane Code", 240, 255);
         Prepare_HurricaneFailureCode();
         ctlFailureCode.AutoSizeDropDownWidth();
         // Index 0 is the <Ignore> entry, which Prepare_HurricaneFailureCode adds first, so a new
         // search starts with no code filter.
         ctlFailureCode.SelectedIndex = 0;

         ctlDateBegin = layout.CreateDateTimePicker("Create Date", 125);
         // Unticked pickers add nothing in GetSql, so a fresh search has no date limits.
         ctlDateBegin.Checked = false;
         ctlDateEnd = layout.CreateDateTimePicker("to", 125);
         ctlDateEnd.Checked = false;

         layout.CloseColumn();

         Prepare_Epilog();
      }
      /// <summary>
      /// Fills the code drop-down after CreateComboBox and before SelectedIndex is set. Each
      /// entry's id is the number in its label, for example "(0201)" gives 201, and GetSql compares
      /// that id against the failure-code column.
      /// </summary>
      public void Prepare_HurricaneFailureCode() {
         ctlFailureCode.Add("<Ignore>", -1);
         ctlFailureCode.Add("(0) Legacy Code", 0);
         ctlFailureCode.Add("(1) Legacy Code", 1);

         ctlFailureCode.Add("(0201) Hurricane Suppression List - Bounce", 201);
         ctlFailureCode.Add("(0202) Hurricane Suppression List - Fail", 202);
         ctlFailureCode.Add("(0203) Hurricane Suppression List - Feedbackloop", 203);
         ctlFailureCode.Add("(1001) Spam complaint", 1001);
         ctlFailureCode.Add("(1002) Blacklist", 1002);
         ctlFailureCode.Add("(1003) ISP block", 1003);
         ctlFailureCode.Add("(1004) Content block", 1004);
         ctlFailureCode.Add("(1005) URL block", 1005);
         ctlFailureCode.Add("(1006) Excess traffic", 1006);
         ctlFailureCode.Add("(1007) Security violation/virus", 1007);
         ctlFailureCode.Add("(1008) Open relay", 1008);
         ctlFailureCode.Add("(1009) Namespace mining detection", 1009);
         ctlFailureCode.Add("(1010) Authentication", 1010);
         ctlFailureCode.Add("(1999) Other", 1999);

         ctlFailureCode.Add("(2001) Unknown user", 2001);
         ctlFailureCode.Add("(2002) Bad domain", 2002);
         ctlFailureCode.Add("(2003) Address error", 2003);
         ctlFailureCode.Add("(2004) Closed account", 2004);
         ctlFailureCode.Add("(2999) Other", 2999);

         ctlFailureCode.Add("(3001) Recipient mailbox full", 3001);
         ctlFailureCode.Add("(3002) Recipient email account is inactive/disabled", 3002);
         ctlFailureCode.Add("(3003) Greylist (recipient's server continuously asked us to \"try later\")", 3003);
         ctlFailureCode.Add("(3999) Other", 3999);

         ctlFailureCode.Add("(4001) Recipient's server too busy", 4001);
         ctlFailureCode.Add("(4002) Recipient's server returned a data format error", 4002);
         ctlFailureCode.Add("(4003) Network error, non-specific", 4003);
         ctlFailureCode.Add("(4004) Recipient's server rejected message as too old", 4004);
         ctlFailureCode.Add("(4006) Recipient network or configuration error , normally a relay denied", 4006);
         ctlFailureCode.Add("(4999) Other", 4999);
         ctlFailureCode.Add("(9999) Unknown", 9999);
      }
   }
}
