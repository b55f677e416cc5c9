/*
 * Narrows a household search by voter criteria. It embeds a full voter search and turns its
 * conditions into an EXISTS subquery, tied to the household by HouseholdId. Prepare builds a
 * separate voter table aliased "TB046336", with outer joins to home address and user. It wraps
 * that table in a TrlDesk_Search_Voter without generic or household units and stores it as
 * base.search, then lays out and checkpoints the panel. GetSql only works after Prepare, because
 * both base.search and sqlvoter are set there.
 */
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Household_VoterAny : TrlDesk_SearchUnit
    {
        //
        public
        TrlDesk_Search_Voter
        Searchvoter;

        //
        public
        TrlCore_SqlTable_Household
        sqlhousehold;

        //
        public
        TrlCore_SqlTable_Voter
        sqlvoter;

        //
        //////////
        //
        public
        TrlDesk_SearchUnit_Household_VoterAny(TrlCore_Context context, TrlCore_SqlTable_Household sqlhousehold) : base(context)
        {
            this.sqlhousehold   = sqlhousehold;            

            SearchPanelTypeId = 17588;
        }

        public
        override void Clear()
        {
            base.Clear();
        }

        //
        //
        //
        public
        override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit unit;

            unit = (ExtDesk_SearchUnit) new TrlDesk_SearchUnit_Household_VoterAny(context, sqlhousehold);

            // The copy has no border and takes this unit's current width and height. This
            // constructor does not call SetWidth.
            unit.BorderStyle = BorderStyle.None;
            unit.Width  = Width;
            unit.Height = Height;

            return unit;
        }

        public
        override string GetSql()
        {
            string strWhere = "";

            strWhere = base.search.GetSql();

            // The voter conditions are wrapped before GetSql_Common, so common conditions apply to
            // the outer household query and not inside the subquery.
            strWhere = WrapExists(strWhere);
            strWhere = GetSql_Common(strWhere);

            //
            if (strWhere != "")
            {
                sqlhousehold.UsedInSQLWhere = true;
            }    

            return strWhere;
        }

        public
        override void Prepare()
        {
            //
            // sqlvoter is the reference to the "Other" table.
            //
            sqlvoter = new TrlCore_SqlTable_Voter(context, sqlhousehold.sqldatabase);
            // The alias gives the subquery's voter table its own name, so its columns can be told
            // apart from any voter columns in the outer query.
            sqlvoter.TableNameAs = "TB046336";
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.JoinOuter_User();
             
            //
            Searchvoter = new TrlDesk_Search_Voter(context, sqlhousehold.sqldatabase);

            // base.search is set before Prepare_Search, which lays out the embedded search.
            base.search = Searchvoter;

            Searchvoter.sqlvoter = sqlvoter;            
            Searchvoter.IncludeGenericSearchUnits = false;
			Searchvoter.IncludeHouseholdSearch    = false;

            // The master search root is handed over before Searchvoter.Prepare, so the voter
            // search is prepared with it in place.
            Searchvoter.searchrootMaster = base.searchrootMaster;
            Searchvoter.Prepare();

            //
            ToolStrip.Width += 150;

            Prepare_Search();

            // The design size is recorded only after Prepare_Search has placed the voter search.
            // Checkpoint, SetEnabledStatus and Clear then work on the finished controls.
            DesignSize = Size;
            Checkpoint(Controls);
            SetEnabledStatus();

            Clear();

            // ZoomSize keeps the current width and fixes the height at 400.
            ZoomSize = new Size(this.Size.Width, 400);

            PrepareCalled = true;
        }

        public
        string WrapExists(string strWhere)
        {
            string sqlMore;
            string sqlFrom;

            // The household link is ANDed onto the voter conditions even when they are empty. For
            // example, "A" becomes "A AND voter HouseholdId = household HouseholdId".
            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoter.HouseholdId, "=", sqlhousehold.HouseholdId);

            sqlFrom = sqlvoter.SetSqlSelect_Table();         
   
            // The result has the shape "(EXISTS (SELECT * FROM <aliased voter table and joins>
            // WHERE <conditions>))".
            sqlMore =  "(EXISTS" + 
                            " (SELECT * FROM "  + 
                                   sqlFrom                           +
                            " WHERE "          + 
                                   strWhere                          +
                             "))";
     
            return sqlMore;
        }
    }
}
