/*
 * Builds the product/release part of the task search and turns its two checked lists into an SQL
 * WHERE fragment on the shared task table. Prepare loads internal products ordered by name and
 * releases ordered by id straight from the database. It fills two checked lists, tagging each
 * release with its product id. Prepare_After hooks product check changes, so checking a product
 * inserts its releases and unchecking removes them. GetSql ANDs the product and release
 * selections, adds the common base conditions and flags the table when anything was produced.
 */
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Task_Product : TrlDesk_SearchUnit
    {
        /// <summary>
        /// Assigned in Prepare; Clear and GetSql call into them, so they require Prepare to have
        /// run first.
        /// </summary>
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlRelease;
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlProduct;
        /// <summary>
        /// Same task table object the caller passed in and every copy from CreateNewInstance
        /// shares.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Task   sqltask;

        public TrlDesk_SearchUnit_Task_Product(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Task sqltaskParameter)
            : base(context)
        {
            sqltask = sqltaskParameter;
            SearchPanelTypeId = 17627;
            DeferPrepare = false;
            SetWidth(1222);
        }
        /// <summary>
        /// Re-checks every release still in the list after the base reset.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            ctlRelease.CheckAll();
        }
        public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDeskNet.ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Task_Product(context, sqltask);
            return unit;
        }
        /// <summary>
        /// Product condition first, then release, then the base-class common part. UsedInSQLWhere
        /// is set only for a non-empty result.
        /// </summary>
        public override string GetSql()
        {
            string str = "";
            str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlProduct.GetSql(sqltask.ProductId.SqlColName));
            str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlRelease.GetSql(sqltask.ReleaseId.SqlColName));
            str = GetSql_Common(str);
            if (str != "") sqltask.UsedInSQLWhere = true;
            return str;
        }
        /// <summary>
        /// CurrentValue holds the pre-click state, so Checked means the product is being unchecked
        /// and its releases are removed; otherwise they are inserted.
        /// </summary>
        public void OnItemCheck_Product(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            ExtDeskNet.ExtDesk_ListBoxItem item = (ExtDeskNet.ExtDesk_ListBoxItem)ctlProduct.Items[itemcheckeventargs.Index];
            int intProductId = item.ID;
            if (itemcheckeventargs.CurrentValue == CheckState.Checked) { OnItemCheck_Product_RemoveReleases(intProductId); return; }
            OnItemCheck_Product_InsertReleases(intProductId);
        }
        /// <summary>
        /// Adds only releases whose ProductId matches, passing the product id as the tag the
        /// removal code compares against, then shows the full list.
        /// </summary>
        public void OnItemCheck_Product_InsertReleases(int intProductId)
        {
            TrlCore.TrlCore_SqlTable_ProductRelease sqlTable1 = context.global.GetReleases();
            for (int i = 0; i < sqlTable1.dtable.Rows.Count; i++)
            { sqlTable1.GetData(i); if (sqlTable1.ProductId.Data != intProductId) continue; ctlRelease.AddFullInSequence(sqlTable1.ReleaseName.Text, sqlTable1.ReleaseId.Data, sqlTable1.ProductId.Data, true); }
            ctlRelease.ShowAll();
        }
        /// <summary>
        /// The parameter holds a product id from OnItemCheck_Product. The reverse loop keeps
        /// indices valid while removing, and each match leaves both Items and FullList.
        /// </summary>
        public void OnItemCheck_Product_RemoveReleases(int intProjectId)
        {
            for (int i = ctlRelease.Items.Count - 1; !(i < 0); i--)
            {
                ExtDeskNet.ExtDesk_ListBoxItem item = (ExtDeskNet.ExtDesk_ListBoxItem)ctlRelease.Items[i];
                if (item.TagAsInteger == intProjectId) { ctlRelease.Items.RemoveAt(i); ctlRelease.FullList.Remove(item); }
            }
        }
        /// <summary>
        /// Both tables load all rows with only the listed columns selected. Products are ordered by
        /// name then id, and releases by id.
        /// </summary>
        public override void Prepare()
        {
            ExtDeskNet.ExtDesk_Layout layout = Prepare_Prolog("Task", ExtDeskNet.ExtDesk_Icon.bank_incoming24);
            TrlCore.TrlCore_SqlTable_ProductInternal sqlTable1 = new TrlCore.TrlCore_SqlTable_ProductInternal(context);
            sqlTable1.SelectColumn(sqlTable1.Name);
            sqlTable1.SelectColumn(sqlTable1.ProductId);
            sqlTable1.SetOrder(sqlTable1.Name, sqlTable1.ProductId);
            sqlTable1.SqlLoad(null);
            TrlCore.TrlCore_SqlTable_ProductRelease sqlTable2 = new TrlCore.TrlCore_SqlTable_ProductRelease(context);
            sqlTable2.SelectColumn(sqlTable2.ReleaseId);
            sqlTable2.SelectColumn(sqlTable2.ReleaseName);
            sqlTable2.SelectColumn(sqlTable2.ProductId);
            sqlTable2.SetOrder(sqlTable2.ReleaseId);
            sqlTable2.SqlLoad(null);
            layout.OpenColumn();
            ctlProduct = layout.CreateCheckedListPanel("Product", null, 240, 140, true);
            ctlProduct.LoadSqlTable(sqlTable1, sqlTable1.Name, sqlTable1.ProductId, true);
            layout.CloseColumn();
            layout.OpenColumn();
            ctlRelease = layout.CreateCheckedListPanel("Release", null, 240, 140, true);
            // ProductId is passed as the extra column, giving each release item the tag used by
            // the removal code.
            ctlRelease.LoadSqlTable(sqlTable2, sqlTable2.ReleaseName, sqlTable2.ReleaseId, sqlTable2.ProductId, true);
            layout.CloseColumn();
            Prepare_Epilog();
        }
        /// <summary>
        /// Lists are finalized before the product check handler is attached.
        /// </summary>
        public override void Prepare_After()
        {
            ctlProduct.PrepareAfter();
            ctlRelease.PrepareAfter();
            ctlProduct.RegisterItemCheckUser_Legacy(OnItemCheck_Product);
            ctlProduct.MaintainItemCheckProcessing = true;
        }
    }
}
