/*
 * Filters expenditure categories by user description and by a checked list of FEC categories.
 * Prepare creates the description box and the checked-list panel, then fills the list from a
 * freshly loaded FEC category table, with a "[0] <not set>" entry first. Prepare_After forwards to
 * the panel's own PrepareAfter. GetSql ANDs the control-scan conditions with the panel's condition
 * on FECExpenditureCategoryId and applies GetSql_Common before setting UsedInSQLWhere.
 */
using System.Data;
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_ExpenseCategory_General : TrlDesk_SearchUnit
    {
        public
        ExtDesk_CheckedListPanel
        ctlFECCategory;        

        public
        ExtDesk_TextBox
        ctlDescription;

        //
        private
        TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;

        //
        //////////
        //
        public
        TrlDesk_SearchUnit_ExpenseCategory_General(TrlCore_Context context, TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory) : base(context)
        {
            this.sqlexpensecategory = sqlexpensecategory;

            SearchPanelTypeId = 17585;

            SetWidth(624);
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

            unit = (ExtDesk_SearchUnit) new TrlDesk_SearchUnit_ExpenseCategory_General(context, sqlexpensecategory);

            return unit;
        }

        public
        override string GetSql()
        {
            string strWhere = "";

            // The starting "" is replaced at once by the conditions that GetSql_ByControlScan
            // builds from this unit's controls.
            strWhere = GetSql_ByControlScan();

            // The panel builds its own condition from the checked entries, given the column's
            // SqlColName.
            strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlFECCategory.GetSql(sqlexpensecategory.FECExpenditureCategoryId.SqlColName));

            strWhere = base.GetSql_Common(strWhere);

            //
            if (strWhere != "")
            {
                // Unlike the expenditure unit, the flag is set after GetSql_Common, so common
                // conditions alone also mark the table as used.
                sqlexpensecategory.UsedInSQLWhere = true;
            }

            return strWhere;
        }

        public
        void LoadFECCategories()
        {
            TrlCore_SqlTable_ExpenditureCategoryFEC sql;

            sql = new TrlCore_SqlTable_ExpenditureCategoryFEC(context);

            //
            ctlFECCategory.AddFull("[0] <not set>", 0, true);

            sql.SelectAll();
            // The list is ordered by id. Each label is "[id] description", so id 12 with
            // description "Travel" shows as "[12] Travel".
            sql.SetOrder(sql.FecExpenditureCategoryId);

            sql.SqlLoad(null);

            //
            for (int i = 0; i < sql.dtable.Rows.Count; i++)
            {
                sql.GetData(i);
                ctlFECCategory.AddFull("[" + sql.FecExpenditureCategoryId.Data.ToString() + "] " + sql.FecExpenditureCategoryDescript.Text, sql.FecExpenditureCategoryId.Data, true);
            }
        }

        public
        override void Prepare()
        {
            ExtDesk_Layout layout;

            layout = Prepare_Prolog("General", ExtDesk_Icon.bank_outgoing24);

            layout.OpenColumn();
            ctlDescription = layout.CreateSearchTextBox("User Description", 150, sqlexpensecategory.ExpenditureCategoryDescription);

            layout.CloseColumn();

            layout.OpenColumn();
            // The panel must exist before LoadFECCategories runs, because that method adds
            // straight to ctlFECCategory.
            ctlFECCategory = layout.CreateCheckedListPanel_Or("FEC Categories", 300, 130, true);
            LoadFECCategories();

            layout.CloseColumn();

            Prepare_Epilog();

            // ShowAll is called after Prepare_Epilog, once the panel's layout is complete.
            ctlFECCategory.ShowAll();
        }

        public
        override void Prepare_After()
        {
            ctlFECCategory.PrepareAfter();
        }
    }
}
