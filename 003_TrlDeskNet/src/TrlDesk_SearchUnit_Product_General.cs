/*
 * Builds a product search panel with a name text box and three check boxes, and turns them into a
 * SQL WHERE fragment joined with AND. Prepare creates the controls and ticks both type boxes, so
 * GetSql must come after it. After GetSql_Common, a non-empty fragment marks the product table as
 * used in the WHERE clause.
 */
#nullable enable


using ExtCore;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
   public class TrlDesk_SearchUnit_Product_General : TrlDesk_SearchUnit
   {
      public ExtDesk_CheckBox ctlIncludeEventSpecific;
      public ExtDesk_CheckBox ctlMerchandise;
      public ExtDesk_CheckBox ctlTicket;
      public ExtDesk_TextBox ctlProduct;
      private TrlCore_SqlTable_Product sqlproduct;

      public TrlDesk_SearchUnit_Product_General(TrlCore_Context context, TrlCore_SqlTable_Product sqlproductParameter)
         : base(context)
      {
         sqlproduct = sqlproductParameter;
         SearchPanelTypeId = 17618;
         SetWidth(303);
      }

      public override void Clear()
      {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance()
      {
         ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Product_General(context, sqlproduct!);
         return search;
      }

      public override string GetSql()
      {
         string sqlwhere = "";

         if (ctlProduct.Text != "")
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, ctlProduct.GetSql(sqlproduct.Description));
         // The two type boxes filter only when exactly one is ticked. Merchandise alone or tickets
         // alone adds one ProductTypeId equality. Both ticked, or both cleared, adds no type
         // filter at all.
         if (ctlMerchandise.Checked)
         {
            if (!ctlTicket.Checked) // Merchandise
               sqlwhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlwhere, sqlproduct.ProductTypeId, "=", 49187);
         }
         else
         {
            if (ctlTicket.Checked) // Tickets
               sqlwhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlwhere, sqlproduct.ProductTypeId, "=", 49188);
         }

         // Unless event-specific products are requested, only rows whose EventId is null are kept.
         if (!ctlIncludeEventSpecific.Checked)
            sqlwhere = ExtCore_SqlTable.StringFromNullAnd(context, sqlwhere, sqlproduct.EventId);

         sqlwhere = GetSql_Common(sqlwhere);
         if (sqlwhere != "")
            sqlproduct.UsedInSQLWhere = true;

         return sqlwhere;
      }


      public override void Prepare()
      {
         ExtDesk_Layout layout = Prepare_Prolog("Name", ExtDesk_Icon.pricelist16);
         layout.OpenColumn();
         ctlProduct = layout.CreateTextBox("Product", 100, sqlproduct.Description.MaxLength);
         // Shifts the vertical position down by 5 for the merchandise box and takes the shift back
         // before the tickets box is placed.
         layout.y += 5;
         ctlMerchandise = layout.CreateCheckBox("Merchandise", 200);
         layout.y -= 5;
         ctlTicket = layout.CreateCheckBox("Tickets", 200);
            layout.y +=5;
            ctlIncludeEventSpecific = layout.CreateCheckBox("Include event-specific products", 250);
         layout.CloseColumn();
         ctlMerchandise.Checked = true;
         ctlTicket.Checked = true;
         Prepare_Epilog();
      }

   }

}
