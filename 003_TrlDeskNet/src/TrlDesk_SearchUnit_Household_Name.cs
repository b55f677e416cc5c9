/*
 * Filters households by name, salutation name, envelope name and whether the record was manually
 * adjusted. Prepare creates three plain text boxes and a checkbox. GetSql asks each text box for
 * its condition against the matching household column and feeds each one through SetWhere into
 * strWhere. It ANDs in the adjusted test when the box is checked, then applies GetSql_Common.
 * UsedInSQLWhere is set when SetWhere reports a try or the box is checked, and again if the final
 * string is non-empty.
 */
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Household_Name : TrlDesk_SearchUnit
    {
        public
        ExtDesk_CheckBox
        ctlManuallyAdjusted;

        public
        ExtDesk_TextBox
        ctlEnvelopeName;
                
        public
        ExtDesk_TextBox
        ctlName;        

        public
        ExtDesk_TextBox
        ctlSalutationName;        

        //
        public
        TrlCore_SqlTable_Household
        sqlhousehold;

        //
        //////////
        //
        public
        TrlDesk_SearchUnit_Household_Name(TrlCore_Context context, TrlCore_SqlTable_Household sqlhousehold) : base(context)
        {
            this.sqlhousehold = sqlhousehold;

            SearchPanelTypeId = 17587;

            SetWidth(403);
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

            unit = (ExtDesk_SearchUnit) new TrlDesk_SearchUnit_Household_Name(context, sqlhousehold);

            return unit;
        }

        public
        override string GetSql()
        {
            string strWhere = "";
            string sqlOneUnit;
            bool   bTriedToSetWhere = false;

            //
            ExtCore.ExtCore_SqlTable.SetWhere(context, ctlName.GetSql(sqlhousehold.HouseholdName), ref strWhere, ref bTriedToSetWhere);
            
            //
            ExtCore.ExtCore_SqlTable.SetWhere(context, ctlSalutationName.GetSql(sqlhousehold.SalutationName), ref strWhere, ref bTriedToSetWhere);

            //
            ExtCore.ExtCore_SqlTable.SetWhere(context, ctlEnvelopeName.GetSql(sqlhousehold.EnvelopeName), ref strWhere, ref bTriedToSetWhere);

            //
            if (ctlManuallyAdjusted.Checked)
            {
                // A checked box requires AdjustedByUser = 1. An unchecked box adds nothing; it
                // does not require 0.
                sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlhousehold.AdjustedByUser, "=", "1", false);
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                
                // Setting bTriedToSetWhere here makes the block below mark the table used for the
                // checkbox as well.
                bTriedToSetWhere = true;
            }
            
            //
            if (bTriedToSetWhere)
            {
                sqlhousehold.UsedInSQLWhere = true;
            }    
            
            //
            strWhere = GetSql_Common(strWhere);

            //
            if (strWhere != "")
            {
                // This second check also covers a string that only GetSql_Common filled in.
                sqlhousehold.UsedInSQLWhere = true;
            }

            return strWhere;
        }

        public
        override void Prepare()
        {
            ExtDesk_Layout layout;

            layout = Prepare_Prolog("Name", ExtDesk_Icon.home_purple24);


            layout.OpenColumn();
            // These are plain text boxes. GetSql supplies each column through GetSql(column),
            // unlike the search text boxes bound to a column in the expenditure unit.
            ctlName               = layout.CreateTextBox("Name", 240, 256);
            ctlSalutationName     = layout.CreateTextBox("Salutation Name", 240, 256);
            ctlEnvelopeName       = layout.CreateTextBox("Envelope Name", 240, 256);       
            ctlManuallyAdjusted   = layout.CreateCheckBox("Manually Adjusted (vs. untouched after creation by Trail Blazer)", 350, true);
            layout.CloseColumn();

            //
            Prepare_Epilog();
        }
    }
}
