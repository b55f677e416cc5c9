/*
 * Builds a relation search panel with a text box and a gender combo, and turns them into a SQL
 * WHERE fragment. Each criterion matches either this table's columns or those of its nested
 * sqlrelation table. The base control scan supplies the starting fragment, the two criteria are
 * joined to it with AND, and GetSql_Common finishes it. A non-empty result marks the relation
 * table as used, and the final fragment is written to the console.
 */
#nullable enable


using ExtCore;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
   public class TrlDesk_SearchUnit_Relation : TrlDesk_SearchUnit
   {
      public ExtDesk_ComboBox ctlSex;
      public ExtDesk_TextBox ctlRelation;
      private TrlCore_SqlTable_Relation sqlrelation;

      public TrlDesk_SearchUnit_Relation(TrlCore_Context context,TrlCore_SqlTable_Relation sqlrelation)
         : base(context)
      {
         this.sqlrelation = sqlrelation;
         SearchPanelTypeId = 17621;
         SetWidth(471);
      }

      public override void Clear()
      {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance()
      {
         ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Relation(context, sqlrelation);
         return search;
      }

      public override string GetSql()
      {
         string sqlwhere = "";
         string str = "";
         string str1;
         string str2;
         sqlwhere = GetSql_ByControlScan();

         /////////////// ctlRelation
         if (ctlRelation.Text != "")
         {
            // The entered text yields two conditions, one on each Description column, joined with
            // OR so that a match on either side counts.
            str1 = ctlRelation.GetSql(sqlrelation.Description.SqlColName);
            str2 = ctlRelation.GetSql(sqlrelation.sqlrelation.Description.SqlColName);
            str = ExtCore_SqlTable.StringFromOr(context, str1, str2);
         }
         sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, str);

         /////////////// ctlSex
         str = "";
         // Female, Male and Not Set compare Sex on both sides with F, M or a single space, joined
         // with OR. Ignore leaves str empty, so no gender condition is added.
         switch (ctlSex.Text)
         {
            case "Ignore":
               break;
            case "Female":
               str1 = ExtCore_SqlTable.StringFromRelation(context, sqlrelation.Sex, "=", "F");
               str2 = ExtCore_SqlTable.StringFromRelation(context, sqlrelation.sqlrelation.Sex, "=", "F");
               str = ExtCore_SqlTable.StringFromOr(context, str1, str2);
               break;
            case "Male":
               str1 = ExtCore_SqlTable.StringFromRelation(context, sqlrelation.Sex, "=", "M");
               str2 = ExtCore_SqlTable.StringFromRelation(context, sqlrelation.sqlrelation.Sex, "=", "M");
               str = ExtCore_SqlTable.StringFromOr(context, str1, str2);
               break;
            case "Not Set":
               str1 = ExtCore_SqlTable.StringFromRelation(context, sqlrelation.Sex, "=", " ");
               str2 = ExtCore_SqlTable.StringFromRelation(context, sqlrelation.sqlrelation.Sex, "=", " ");
               str = ExtCore_SqlTable.StringFromOr(context, str1, str2);
               break;
            // Any combo text other than the four entries loaded in Prepare throws.
            default:
               throw new ExtCore_Exception(null);
         }
         if (str != "")
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, str);

         sqlwhere = GetSql_Common(sqlwhere);
         if (sqlwhere != "")
            sqlrelation.UsedInSQLWhere = true;
         ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - " + sqlwhere);
         return sqlwhere;
      }

      public override void Prepare()
      {
         string[] combolist =
         {
            "Ignore",
         "Female",
         "Male",
         "Not Set"
         };
         ExtDesk_Layout layout = Prepare_Prolog("Name", ExtDesk_Icon.user24a);
         // Sets the label width before the column opens, so both controls below use it.
         layout.intLabelWidth = 106;
         layout.OpenColumn();
         ctlRelation = layout.CreateSearchTextBox("Relation/Reciprocal", 125, 125);
         ctlSex = layout.CreateComboBox("Gender", 125, 0, combolist, 0);
         layout.CloseColumn();
         Prepare_Epilog();
      }

   }

}
