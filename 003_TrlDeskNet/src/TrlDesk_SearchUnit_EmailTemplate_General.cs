/*
 * Supplies the General criteria for the email-template search. GetSql always limits MessageType to
 * 2, then ANDs in the name and subject clauses. In internal marketing mode only, it can also
 * restrict results to templates created by the logged-in user. The common criteria are merged
 * last.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
   public class TrlDesk_SearchUnit_EmailTemplate_General : TrlDesk_SearchUnit {
      public ExtDesk_CheckBox ctlMyTemplatesOnly;
      public ExtDesk_TextBox ctlName;
      public ExtDesk_TextBox ctlSubject;
      private TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
      public TrlDesk_SearchUnit_EmailTemplate_General(TrlCore_Context context, TrlCore_SqlTable_EmailTemplate sqlemailtemplateParm)
         : base(context) {
         sqlemailtemplate = sqlemailtemplateParm;
         SearchPanelTypeId = 17578;
         SetWidth(408);
      }
      public override void Clear() {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance() {
         ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailTemplate_General(context, sqlemailtemplate);
         return unit;
      }
      public override string GetSql() {
         string where = "";
         bool booland = false;
         where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlemailtemplate.MessageType, "=", 2);
         ExtCore_SqlTable.SetWhere(context, ctlName.GetSql(sqlemailtemplate.Name), ref where, ref booland);
         ExtCore_SqlTable.SetWhere(context, ctlSubject.GetSql(sqlemailtemplate.Subject), ref where, ref booland);
         // The check box is created only in internal marketing mode, so the mode is tested before
         // the box is read; outside that mode the field is never assigned.
         if(context.@global.IsInternalMarketingMode) {
            if(this.ctlMyTemplatesOnly.Checked) {
               where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlemailtemplate.CreateVoterId, "=", context.@global.sqluserLogon.sqlvoter.ContactId.Data);
               booland = true;
            }
         }
         where = GetSql_Common(where);
         if(where != "") sqlemailtemplate.UsedInSQLWhere = true;
         return where;
      }
      public override void Prepare() {
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.mail_find24);
         layout.OpenColumn();
         ctlName = layout.CreateTextBox("Template Name", 250, 255);
         ctlSubject = layout.CreateSearchTextBox("Subject", 250, 255);
         if(context.@global.IsInternalMarketingMode) {
            ctlMyTemplatesOnly = layout.CreateCheckBox("[Internal] My Templates Only", 200);
            // For the four user ids listed, the box starts ticked.
            switch(context.@global.UserId) {
            case 43697:
            case 47701:
            case 48883:
            case 50453:
               ctlMyTemplatesOnly.Checked = true;
               break;
            }
         }
         layout.CloseColumn();
         Prepare_Epilog();
      }
   }
}
