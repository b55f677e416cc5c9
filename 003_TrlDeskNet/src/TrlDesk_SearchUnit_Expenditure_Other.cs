/*
 * Builds the WHERE fragment for an expenditure search panel from its check number, type, category,
 * election, bank account and memo filters. Prepare must run before GetSql, because it creates
 * every control GetSql reads. Prepare fills the type, category and account lists from shared
 * tables on context.global and the election list from context.global.Elections. GetSql ANDs one
 * condition for each control not left on its "<ignore>" entry, sets sqlexpenditure.UsedInSQLWhere
 * if any condition came out, and then hands the string to GetSql_Common.
 */
using System;
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Expenditure_Other : TrlDesk_SearchUnit
    {
        //
        public
        ExtDesk_CheckBox
        ctlAlviria1;

        /// <summary>
        /// ctlAlviria1 and ctlAlviria2 are created in Prepare only when context.global.Developer is
        /// true. GetSql reads them only under that same flag, so in other sessions they stay null
        /// and are never touched.
        /// </summary>
        public
        ExtDesk_CheckBox
        ctlAlviria2;

        public
        ExtDesk_ComboBox
        ctlAccounts;

        public
        ExtDesk_ComboBox
        ctlAccountType;

        public
        ExtDesk_ComboBox
        ctlCategory;

        public
        ExtDesk_ComboBox
        ctlElection;

        public
        ExtDesk_ComboBox
        ctlType;

        public
        ExtDesk_ComboBox
        ctlWithMemoedItems;

        public
        ExtDesk_ComboBox
        ctlFECMemos;

        public
        ExtDesk_TextBox
        ctlCheckNumber;

        /// <summary>
        /// This is the table whose CheckNumber and PaymentAccountId columns GetSql filters on, and
        /// whose UsedInSQLWhere flag it sets. The constructor also takes sqlinvoice and sqlpayee
        /// from it.
        /// </summary>
        public
        TrlCore_SqlTable_Expenditure sqlexpenditure;

        //
        public
        TrlCore_SqlTable_Invoice
        sqlinvoice;

        //
        public
        TrlCore_SqlTable_Payee
        sqlpayee;

        public
        TrlDesk_SearchUnit_Expenditure_Other(TrlCore_Context context, TrlCore_SqlTable_Expenditure sqlexpenditure) : base(context)
        {
            this.sqlexpenditure = sqlexpenditure;

            // The invoice and payee tables are read from the expenditure table's own members
            // instead of being built here. Note that sqlpayee is the expenditure table's
            // sqlpayeeMemo.
            sqlinvoice = sqlexpenditure.sqlinvoice;
            sqlpayee = sqlexpenditure.sqlpayeeMemo;

            // Each search unit in this group sets its own panel type id, 17584 through 17589.
            SearchPanelTypeId = 17584;

            SetWidth(629);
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

            // The copy gets the same context and the same sqlexpenditure, so a filter in any copy
            // sets UsedInSQLWhere on that one shared table.
            unit = (ExtDesk_SearchUnit) new TrlDesk_SearchUnit_Expenditure_Other(context, sqlexpenditure);

            return unit;
        }

        public
        override string GetSql()
        {
            string strWhere = "";
            string sqlOneUnit;
            int iResult = 0;
            bool bTriedToSetWhere = false;

            // The check number condition goes in first. SetWhere reads the text box against the
            // CheckNumber column and writes into strWhere by ref.
            ExtDesk_SqlTable.SetWhere(context, sqlexpenditure.CheckNumber, ctlCheckNumber, ref strWhere, ref bTriedToSetWhere);

            //
            if (context.global.Developer)
            {
                // Each developer checkbox ANDs in a pair of conditions. The two pairs differ only
                // in the value 1 or 0 for the first column. If both boxes are checked, both pairs
                // are ANDed in.
                if (ctlAlviria1.Checked)
                {
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", 1);
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, sqlOneUnit, "CL01138 ", "=", 4);
                    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                }

                if (ctlAlviria2.Checked)
                {
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", 0);
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, sqlOneUnit, "CL01138 ", "=", 4);
                    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                }
            }

            //
            if (ctlType.GetId() != 0)
            {
                // Type and category compare the combo's id with the column. Id 0 is the "<ignore>"
                // entry added in Prepare, so leaving it there adds nothing.
                sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL010990", " = ", ctlType.GetId());
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
            }

            if (ctlCategory.GetId() != 0)
            {
                sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL010991", " = ", ctlCategory.GetId());
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
            }

            //
            if (ctlElection.SelectedIndex != 0)
            {
                // Election is tested by SelectedIndex, not by id. Its id goes in as a string with
                // a trailing false argument, while type and category pass an int.
                iResult = ctlElection.GetId();

                sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL010989", "=", iResult.ToString(), false);
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
            }                

            //
            if (ctlWithMemoedItems.SelectedIndex != 0)
            {
                // This mapping depends on the Add order in Prepare. Index 1 ("Contains Memo
                // Items") tests the column for "1", and index 2 ("Does NOT contain") tests it for
                // "0".
                if (ctlWithMemoedItems.SelectedIndex == 1)
                {
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL016245", "=", "1");
                    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                }
                else
                {
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL016245", "=", "0");
                    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                }
            }

            //
            if (ctlFECMemos.SelectedIndex != 0)
            {
                // This uses the same index-to-value mapping as the Memos combo, but on the column
                // the developer checkboxes also test.
                if (ctlFECMemos.SelectedIndex == 1)
                {
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", "1");
                    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                }
                else
                {
                    sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", "0");
                    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
                }
            }

            //
            if (ctlAccounts.GetId() != 0)
            {
                iResult = ctlAccounts.GetId();

                // Bank account passes the PaymentAccountId column object rather than a literal
                // column name. Id 0 ("<ignore>") is skipped by the test above.
                sqlOneUnit = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlexpenditure.PaymentAccountId, "=", iResult);
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sqlOneUnit);
            }

            //
            if (strWhere != "")
            {
                // The flag is set before GetSql_Common, so it reflects only this unit's own
                // conditions.
                sqlexpenditure.UsedInSQLWhere = true;
            }

            //
            strWhere = base.GetSql_Common(strWhere);
            return strWhere;
        }

        public
        override void Prepare()
        {
            ExtDesk_Layout layout;

            TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
            TrlCore_SqlTable_ExpenditureType sqlexpendituretype;

            TrlCore_SqlTable_Account sqlaccounts;
            TrlCore_SqlTable_AccountType sqlaccounttypes;

            // Category, type and account lists are loaded from instances shared through
            // context.global, not from new tables.
            sqlexpensecategory = context.global.sqldatabasePrimary.sqlexpenditurecategory;
            sqlexpendituretype = context.global.sqlexpendituretype;

            sqlaccounts = context.global.sqlaccount;

            sqlaccounttypes = new TrlCore_SqlTable_AccountType(context, true);
            sqlaccounttypes.SqlLoad(null);

            // Prepare_Prolog returns the layout that places controls. Each OpenColumn/CloseColumn
            // pair stacks one column, and Prepare_Epilog must come after the last control.
            layout = Prepare_Prolog("Other", ExtDesk_Icon.bank_outgoing24);
            
            layout.OpenColumn();
                ctlCheckNumber = layout.CreateSearchTextBox("Check Number", 120, sqlexpenditure.CheckNumber);

                ctlType = layout.CreateComboBox("Type", 210, 0);
                // This widens only the drop-down by 100, so long type names fit while the box
                // keeps its width of 210.
                ctlType.DropDownWidth += 100;
                // "<ignore>" with id 0 is added before the table rows. GetSql treats id 0 as no
                // filter.
                ctlType.Add("<ignore>", 0);
                ctlType.LoadSqlTable(sqlexpendituretype, sqlexpendituretype.ExpenditureType, sqlexpendituretype.ExpenditureTypeId);
                ctlType.SelectedIndex = 0;

                ctlCategory = layout.CreateComboBox("Category", 210, 0);
                ctlCategory.DropDownWidth += 50;
                ctlCategory.Add("<ignore>", 0);
                ctlCategory.Sorted = true;
                ctlCategory.LoadSqlTable(sqlexpensecategory, sqlexpensecategory.ExpenditureCategoryDescription, sqlexpensecategory.ExpenditureCategoryId);
                // The combo has Sorted = true, so it selects by id 0 rather than by index. That
                // finds "<ignore>" wherever the sort has placed it.
                ctlCategory.SetIndex_Id(0);
                
                ctlElection = layout.CreateComboBox("Election", 150, 0);
                ctlElection.Add("<ignore>", 0);
                ctlElection.Sorted = true;
                // This loads the election array without its first element. The combo is sorted,
                // yet selection and GetSql both go by index 0.
                ctlElection.LoadArraySkippingFirst(context.global.Elections);
                ctlElection.SelectedIndex = 0;
            layout.CloseColumn();

            //
            layout.OpenColumn();
                ctlAccounts = layout.CreateComboBox("Bank Account", 150, 0);
                ctlAccounts.Add("<ignore>", 0);
                ctlAccounts.LoadSqlTable(sqlaccounts, sqlaccounts.BankName, sqlaccounts.AccountId);
                ctlAccounts.AutoSizeDropDownWidth();
                ctlAccounts.SelectedIndex = 0;
                
                ctlWithMemoedItems = layout.CreateComboBox("Memos", 150, 0);
                ctlWithMemoedItems.Add("<ignore>", 0);
                // Ids 1 and 2 match the indexes GetSql tests, because this combo is not sorted and
                // keeps its Add order.
                ctlWithMemoedItems.Add("Contains Memo Items", 1);
                ctlWithMemoedItems.Add("Does NOT contain Memo Items", 2);
                ctlWithMemoedItems.SelectedIndex = 0;
                
                ctlFECMemos = layout.CreateComboBox("FEC Memos", 150, 0);
                ctlFECMemos.Add("<ignore>", 0);
                ctlFECMemos.Add("Contains Memo Items", 1);
                ctlFECMemos.Add("Does NOT contain Memo Items", 2);
                ctlFECMemos.SelectedIndex = 0;

                // This is the same Developer check that guards the reads in GetSql.
                if (context.global.Developer)
                {
                    ctlAlviria1 = layout.CreateCheckBox("[Sam] CC Memo flag set", 200);
                    ctlAlviria2 = layout.CreateCheckBox("[Sam] CC Memo flag not set", 200);
                }
            layout.CloseColumn();

            //
            Prepare_Epilog();
        }
    }
}
