/*
 * Builds the order-line part of a search form. Prepare lays out product-type and product
 * drop-downs plus a membership-reconciliation check box. GetSql turns the chosen values into a
 * WHERE fragment over the order-line table and its product table. GetSql reads controls created in
 * Prepare, so Prepare must run first. Ticking the reconciliation box presets the product type to
 * the Membership entry. When a linked order search unit has been assigned to
 * searchunitOrderGeneral, ticking it also ticks the first two entries of that unit's order-status
 * list.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_OrderLine_General: TrlDesk_SearchUnit
    {
        public ExtDesk_CheckBox ctlAwaitingMembershipPeriodReconciliation;
        public ExtDesk_CheckBox ctlOpenOrderLinesOnly;
        public ExtDesk_ComboBox ctlProductType;
        public ExtDesk_ComboBox ctlProduct;
        public ExtDesk_ComboBox ctlStatus;
        public ExtDesk_DateTimePicker ctlDateFilledFrom;
        public ExtDesk_DateTimePicker ctlDateFilledTo;
        public ExtDesk_DateTimePicker ctlDateRequestedFrom;
        public ExtDesk_DateTimePicker ctlDateRequestedTo;
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_Product sqlnotion;
        public TrlCore_SqlTable_OrderLine sqlorderline;
        /// <summary>
        /// Assigned from outside and may stay null; in that case the reconciliation box only
        /// changes this unit's product type.
        /// </summary>
        public TrlDesk_SearchUnit_Order_General searchunitOrderGeneral;
        public TrlDesk_SearchUnit_OrderLine_General(TrlCore_Context context, TrlCore_SqlTable_OrderLine sqlorderline)
            : base(context)
        {
            this.sqlorderline = sqlorderline;
            SearchPanelTypeId = 17609;
            SetWidth(655);
        }
        public override void Clear()
        {
            base.Clear();
        }
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            // The new instance receives the same order-line table reference, so its clauses name
            // the same columns.
            ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_OrderLine_General(context, sqlorderline);
            return searchunit;
        }
        public override string GetSql()
        {
            int selectedindex;
            string sql = "";
            string sqlrelation;
            // Index 0 is the "<ignore>" entry added in Prepare, so only a real selection adds a
            // clause. The type is matched through the joined product table rather than the
            // order-line row.
            if ((selectedindex = ctlProductType.SelectedIndex) != 0)
                sql = StringFromRelationAnd(context, sql, sqlorderline.sqlproduct.ProductTypeId, "=", ctlProductType.GetId());
            // As with the type, index 0 means "<ignore>". A real choice compares the order line's
            // own ProductId with the selected entry's id.
            if ((selectedindex = ctlProduct.SelectedIndex) != 0)
            {
                sqlrelation = StringFromRelation(context, sqlorderline.ProductId, "=", ctlProduct.GetId());
                sql = StringFromAnd(context, sql, sqlrelation);
            }
            // When unticked, this adds nothing; when ticked, it keeps only lines whose
            // MembershipPeriodReconciled flag is false.
            if (ctlAwaitingMembershipPeriodReconciliation.Checked)
                sql = StringFromRelationAnd(context, sql, sqlorderline.MembershipPeriodReconciled, "=", false);
            sql = GetSql_Common(sql);
            // Marks the order-line table as used in the WHERE clause only when some condition,
            // including any added by GetSql_Common, came out.
            if ((sql != ""))
                sqlorderline.UsedInSQLWhere = true;
            return sql;
        }
        private void OnClick_AwaitingMembershipReconciliation(System.Object sender, System.EventArgs args)
        {
            // Unticking does nothing, so the preset product type and order statuses stay as they
            // were set.
            if (ctlAwaitingMembershipPeriodReconciliation.Checked)
            {
                // 52512 is the id given to the "Membership" entry in Prepare, so this selects that
                // entry.
                ctlProductType.SetIndex_Id(52512);
                if (searchunitOrderGeneral != null)
                {
                    searchunitOrderGeneral.ctlOrderStatus.SetItemChecked(0, true);
                    searchunitOrderGeneral.ctlOrderStatus.SetItemChecked(1, true);
                }
            }
        }
        void OnClick_OpenKB63(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {

        }
        public override void Prepare()
        {
            // The product drop-down is filled from this table, so its ids are the ProductId values
            // GetSql compares against.
            sqlnotion = context.global.sqldatabasePrimary.sqlmarketingnotion;
            ExtDesk_Layout layout = Prepare_Prolog("Marketing Notion", ExtDesk_Icon.flag_green_24);
            layout.OpenColumn();
            ctlProductType = layout.CreateComboBox("Product Type", 240, 0);
            ctlProductType.Add("<ignore>", 0);
            ctlProductType.Add("Membership", 52512);
            ctlProductType.Add("Merchandise", 49187);
            ctlProductType.Add("Ticket", 49188);
            ctlProductType.SelectedIndex = 0;
            ctlProduct = layout.CreateComboBox("Product", 240, 0);
            ctlProduct.Add("<ignore>", 0);
            // Entries show DescriptionWithEventSuffix text and carry ProductId as their id; they
            // follow the "<ignore>" entry at index 0.
            ctlProduct.LoadSqlTable(sqlnotion, sqlnotion.DescriptionWithEventSuffix, sqlnotion.ProductId);
            ctlProduct.SelectedIndex = 0;
            ctlProduct.AutoSizeDropDownWidth();
            layout.NewLine();
            layout.NewLine();
            layout.y += 10;
            ctlAwaitingMembershipPeriodReconciliation = layout.CreateCheckBox("Awaiting membership period reconciliation", 250);
            layout.CloseColumn();
            layout.OpenColumn();
            layout.CloseColumn();
            // Registered after all controls exist, because the handler writes to ctlProductType.
            ctlAwaitingMembershipPeriodReconciliation.RegisterCheckedChanged(OnClick_AwaitingMembershipReconciliation);
            Prepare_Epilog();
        }
    }
}
