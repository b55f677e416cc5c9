/*
 * Narrows a household search by voter criteria applied straight to a voter table the caller passes
 * in, with no subquery. The constructor throws an ExtCore_Exception when sqlvoter is null. Prepare
 * builds the embedded voter search the same way as the VoterAny unit, but creates no table or
 * alias of its own. GetSql returns the voter search conditions plus GetSql_Common as they are, so
 * the conditions refer to the caller's sqlvoter directly.
 */
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Household_VoterSpecific : TrlDesk_SearchUnit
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
        TrlDesk_SearchUnit_Household_VoterSpecific(TrlCore_Context context, TrlCore_SqlTable_Household sqlhousehold, TrlCore_SqlTable_Voter sqlvoter) : base(context)
        {
            // A null voter table is rejected here, because Prepare hands sqlvoter to the voter
            // search as its table.
            if (sqlvoter == null)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SearchUnit\\TrlDesk_SearchUnit_Household_VoterSpecific.CS", ".ctor", 23);
            }

            this.sqlhousehold   = sqlhousehold;            
            this.sqlvoter       = sqlvoter;

            SearchPanelTypeId = 17589;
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

            // The copy shares both the household table and the caller's voter table.
            unit = (ExtDesk_SearchUnit) new TrlDesk_SearchUnit_Household_VoterSpecific(context, sqlhousehold, sqlvoter);

            unit.BorderStyle = BorderStyle.None;
            unit.Width  = Width;
            unit.Height = Height;

            return unit;
        }

        public
        override string GetSql()
        {
            string strWhere = "";

            // The conditions are used unwrapped; they are not put in an EXISTS subquery.
            strWhere = base.search.GetSql();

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
            // The voter search is built on the household table's database.
            Searchvoter = new TrlDesk_Search_Voter(context, sqlhousehold.sqldatabase);

            base.search = Searchvoter;


            Searchvoter.sqlvoter = sqlvoter;
            Searchvoter.IncludeGenericSearchUnits  = false;
            Searchvoter.IncludeHouseholdSearch     = false;

            Searchvoter.searchrootMaster = base.searchrootMaster;
            Searchvoter.Prepare();

            //
            ToolStrip.Width += 150;

            Prepare_Search();

            DesignSize = Size;
            Checkpoint(Controls);
            SetEnabledStatus();

            Clear();
            
            // ZoomSize keeps the current width and fixes the height at 400, as in the VoterAny
            // unit.
            ZoomSize = new Size(this.Size.Width, 400);

            PrepareCalled = true;
        }
    }
}
