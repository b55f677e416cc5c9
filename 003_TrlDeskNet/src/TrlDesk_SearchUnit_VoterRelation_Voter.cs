/*
 * Filters voter relation rows by criteria on a related voter. Prepare builds an outer-joined voter
 * table, wires a voter search to it and sets up the panel. GetSql takes that search's WHERE text,
 * wraps it in an EXISTS subquery tied to the relation's subject or object voter key, then passes
 * it through GetSql_Common. GetSql relies on Prepare having set search and sqlvoter first.
 */
using System.Drawing;
using System.Windows.Forms;

using TrlCore;
using ExtCore;

using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
   {
    public class TrlDesk_SearchUnit_VoterRelation_Voter : TrlDesk_SearchUnit

       {

        public   TrlDesk_Search_Voter        Searchvoter;

        public   TrlCore_SqlTable_VoterRelation sqlvoterrelation;
        public   TrlCore_SqlTable_Voter      sqlvoter;

        public TrlDesk_SearchUnit_VoterRelation_Voter(TrlCore_Context context, TrlCore_SqlTable_VoterRelation sqlvoterrelation) : base(context)
           {
            this.sqlvoterrelation = sqlvoterrelation;

            SearchPanelTypeId = 17670;
           }

        public override void Clear()
           {
            base.Clear();
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
           {
            // The copy gets only the context and relation table, so it builds its own voter search
            // when its Prepare runs; border and size are copied here.
            ExtDesk_SearchUnit s = new TrlDesk_SearchUnit_VoterRelation_Voter(context, sqlvoterrelation);

            s.BorderStyle = BorderStyle.None;

            s.Width = Width;
            s.Height = Height;

            return s;
        }

        public override string GetSql()
          {
           string strWhere = "";

           strWhere = search.GetSql();
           strWhere = WrapExists(strWhere);
           strWhere = GetSql_Common(strWhere);

           // The relation table is flagged as used only when a non-empty condition results.
           if (strWhere != "") sqlvoterrelation.UsedInSQLWhere = true;

           return strWhere;
        }

        public override void Prepare()
           {
            sqlvoter = new TrlCore_SqlTable_Voter(context, sqlvoterrelation.sqldatabase);
            sqlvoter.TableNameAs = "TB046336";
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.JoinOuter_User();

            Searchvoter = new TrlDesk_Search_Voter(context, sqlvoterrelation.sqldatabase);

            search                                                  = Searchvoter;
            Searchvoter.sqlvoter                                    = sqlvoter;
            Searchvoter.IncludeGenericSearchUnits                   = false;
            Searchvoter.IncludeHouseholdSearch                      = false;

            Searchvoter.searchrootMaster = searchrootMaster;
            Searchvoter.Prepare();

            // Widens the tool strip by 150 before the search panel is prepared.
            ToolStrip.Width = ToolStrip.Width + 150;

            Prepare_Search();

            DesignSize = Size;
            Checkpoint(Controls);

            SetEnabledStatus();

            Clear();

            // The zoomed size keeps the current width with a fixed height of 400.
            ZoomSize = new Size(Size.Width, 400);

            PrepareCalled = true;

        }

        public string WrapExists(string strWhere)
           {
            string s, strTable;

            // Matches a voter whose ContactId equals the subject key or the object key, so a
            // relation qualifies through a voter on either side.
            s = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContactId, "=",   sqlvoterrelation.SubjectVoterKey);
            s = ExtCore_SqlTable.StringFromRelationOr(context, s, sqlvoter.ContactId,"=",sqlvoterrelation.ObjectVoterKey);

            // The voter search criteria are AND-ed with that key match inside the subquery.
            strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, s);

            strTable = sqlvoter.SetSqlSelect_Table();

            s = "(EXISTS (SELECT * FROM " + strTable + " WHERE " + strWhere + "))";

            return s;
        }

       }
}
