/*
 * Filters households by member count using four checkboxes: zero, one, two, and three or more.
 * GetSql ORs one comparison per checked box against the household's derived count expression. It
 * passes that group through SetWhere and GetSql_Common and marks the household table used when the
 * result is non-empty. When all four boxes are checked, or none is, it returns "" at once and
 * skips GetSql_Common.
 */
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Household_Count : TrlDesk_SearchUnit
    {
        //
        public
        ExtDesk_CheckBox
        ctlMembersOne;

        public
        ExtDesk_CheckBox
        ctlMembersThreeOrMore;

        public
        ExtDesk_CheckBox
        ctlMembersTwo;

        public
        ExtDesk_CheckBox
        ctlMembersZero;

        //
        public
        TrlCore_SqlTable_Household
        sqlhousehold;

        //
        //////////
        //
        public
        TrlDesk_SearchUnit_Household_Count(TrlCore_Context context, TrlCore_SqlTable_Household sqlhousehold) : base(context)
        {
            this.sqlhousehold = sqlhousehold;

            SearchPanelTypeId = 17586;

            SetWidth(333);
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

            unit = (ExtDesk_SearchUnit) new TrlDesk_SearchUnit_Household_Count(context, sqlhousehold);

            return unit;
        }

        public
        override string GetSql()
        {
            string strWhere;
            string sql;

            bool bTriedToSetWhere = false;

            // All four boxes together cover every count from 0 up, so no household would be
            // excluded and no filter is built.
            if (ctlMembersZero.Checked && ctlMembersOne.Checked && ctlMembersTwo.Checked && ctlMembersThreeOrMore.Checked)
            {
                return "";
            }

            // No box checked means "no filter", not "match nothing".
            if (!ctlMembersZero.Checked && !ctlMembersOne.Checked && !ctlMembersTwo.Checked && !ctlMembersThreeOrMore.Checked)
            {
                return "";
            }

            //        
            sql = "";
            // Only the zero box starts the expression with plain StringFromRelation. Later boxes
            // use the Or variant, which receives "" when zero is unchecked. For example, checking
            // One and Three-or-more gives count = 1 OR count >= 3.
            if (ctlMembersZero.Checked)  sql = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlhousehold.GetDerivation_UseCount(), "=", 0);
            if (ctlMembersOne.Checked)  sql = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlhousehold.GetDerivation_UseCount(), "=", 1);            
            if (ctlMembersTwo.Checked) sql = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlhousehold.GetDerivation_UseCount(), "=", 2);

            if (ctlMembersThreeOrMore.Checked)
            {
                sql = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlhousehold.GetDerivation_UseCount(), ">=", 3);
            }

            strWhere = "";            
            // SetWhere puts the whole OR group into strWhere.
            ExtCore.ExtCore_SqlTable.SetWhere(context, sql, ref strWhere, ref bTriedToSetWhere);


            strWhere = GetSql_Common(strWhere);

            //
            if (strWhere != "")
            {
                // The flag is set when the count filter or a common condition produced text.
                sqlhousehold.UsedInSQLWhere = true;
            }

            return strWhere;
        }

        public
        override void Prepare()
        {
            ExtDesk_Layout layout;

            layout = Prepare_Prolog("Count", ExtDesk_Icon.users24);

            layout.OpenColumn();
            ctlMembersZero = layout.CreateCheckBox("No members in household", 280);
            // Each y -= 5 pulls the next checkbox 5 units closer, so the four boxes sit tightly
            // stacked.
            layout.y -= 5;

            ctlMembersOne = layout.CreateCheckBox("One member  in household", 280);
            layout.y -= 5;

            ctlMembersTwo = layout.CreateCheckBox("Two members in household", 280);
            layout.y -= 5;

            ctlMembersThreeOrMore = layout.CreateCheckBox("Three or more members in household", 280);   
            layout.CloseColumn();

            //
            Prepare_Epilog();
        }
    }
}
