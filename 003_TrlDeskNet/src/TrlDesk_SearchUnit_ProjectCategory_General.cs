/*
 * Builds a project category search panel holding one checked list of projects, loaded from the
 * global project table. It turns the checked project ids into a SQL WHERE fragment on the
 * category's ProjectId column. Prepare creates and loads the list, Prepare_After finishes it, and
 * GetSql reads it afterwards. After GetSql_Common, a non-empty result marks the category table as
 * used.
 */
#nullable enable


using ExtCore;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
   public class TrlDesk_SearchUnit_ProjectCategory_General : TrlDesk_SearchUnit
   {
      public ExtDesk_CheckedListPanel ctlProject;
      public TrlCore_SqlTable_ProjectCategory sqlprojectcategory;

      public TrlDesk_SearchUnit_ProjectCategory_General(TrlCore_Context context, TrlCore_SqlTable_ProjectCategory sqlprojectcategoryParm)
         : base(context)
      {
         sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
         sqlprojectcategory = sqlprojectcategoryParm;
         SearchPanelTypeId = 17619;
         SetWidth(301);
      }


      public override void Clear()
      {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance()
      {
         ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_ProjectCategory_General(context, sqlprojectcategory);
         return search;
      }

      public override string GetSql()
      {
         string sqlwhere = "";

         // The list's own GetSql builds the condition from the checked items, and StringFromAnd
         // joins it onto the empty starting fragment.
         sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, ctlProject.GetSql(sqlprojectcategory.ProjectId.SqlColName));
         
         sqlwhere = GetSql_Common(sqlwhere);
         if (sqlwhere != "")
            sqlprojectcategory.UsedInSQLWhere = true;

         return sqlwhere;
      }


      public override void Prepare()
      {
         TrlCore_SqlTable_Project sqlproject = context.global.GetProjects();
         ExtDesk_Layout layout = Prepare_Prolog("Project Category", ExtDesk_Icon.bank_incoming24);
         layout.OpenColumn();
         ctlProject = layout.CreateCheckedListPanel("Project", null, 240, 120, true);
         ctlProject.Caption = "Project";
         // Items show Description and carry ProjectId, the value that GetSql compares against the
         // category column.
         ctlProject.LoadSqlTable(sqlproject, sqlproject.Description, sqlproject.ProjectId);
         layout.CloseColumn();

         Prepare_Epilog();
      }
      public override void Prepare_After()
      {
         ctlProject.PrepareAfter();
      }

   }
}
