/*
 * Supplies the General criteria for the email-domain search: a domain text box and a high-volume
 * check box. GetSql turns them into an AND-joined WHERE fragment over the domain table and merges
 * the common criteria last.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
   public class TrlDesk_SearchUnit_EmailDomain_General : TrlDesk_SearchUnit {
      public ExtDesk_CheckBox ctlHighVolumeOnly;
      public ExtDesk_CheckBox ctlReferencedOnly;
      public ExtDesk_TextBox ctlName;
      private TrlCore_SqlTable_EmailDomain sqlemaildomain;
      public TrlDesk_SearchUnit_EmailDomain_General(TrlCore_Context context, TrlCore_SqlTable_EmailDomain sqlemaildomainParm)
         : base(context) {
         sqlemaildomain = sqlemaildomainParm;
         SearchPanelTypeId = 17576;
         SetWidth(408);
      }
      public override void Clear() {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance() {
         ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailDomain_General(context, sqlemaildomain);
         return unit;
      }
      public override string GetSql() {
         string where = "";
         bool booland = false;
         // SetWhere adds the domain-name clause and updates where and booland through their ref
         // parameters.
         ExtCore_SqlTable.SetWhere(context, ctlName.GetSql(sqlemaildomain.Domain), ref where, ref booland);
         // A ticked box limits results to rows whose HighVolumeDomain is 1; booland is then set to
         // true so it stays in step with the clause just appended.
         if(ctlHighVolumeOnly.Checked) {
            where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlemaildomain.HighVolumeDomain, "=", 1);
            booland = true;
         }
         where = GetSql_Common(where);
         // The table is marked as used only when at least one condition was produced.
         if(where != "") sqlemaildomain.UsedInSQLWhere = true;
         return where;
      }
      public override void Prepare() {
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.mail_find24);
         layout.OpenColumn();
         ctlName = layout.CreateTextBox("Domain", 200, 255);
         ctlHighVolumeOnly = layout.CreateCheckBox("High volume domains only", 200);
         layout.CloseColumn();
         Prepare_Epilog();
      }
   }
}
