/*
 * Shows membership products as a checked list keyed by product id and turns the checks into a SQL
 * condition for one column. The list can be headed by a '<not assigned>' entry with id 0.
 * Prepare_User loads the products once. ActionRefresh asks for confirmation, reloads through
 * GetMembershipProducts with true as a second argument, restores the saved checks and reapplies an
 * active filter. GetSql returns an empty string or the not-null condition when nothing is checked,
 * or when everything is checked with no item hidden.
 */
using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_MembershipProduct : ExtDesk_CheckedListPanel
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// Read by Prepare_User and by every refresh; when true, id 0 is added before the product
        /// rows.
        /// </summary>
        public Boolean IncludeNotAssignedItem = true;

        public TrlDesk_CheckedListPanel_MembershipProduct(TrlCore_Context context)
            : base(context)
        {
            this.InitialWidth = 280;
            this.InitialHeight = 150;

            this.ShowFilterButton = true;
            this.ShowRefreshButton = true;
            this.ShowCaption = true;
        }

        public override void ActionRefresh()
        {
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The membership product list will be refreshed by rereading the database.  Do you wish to proceed?");
            // Cancel returns before anything is saved or cleared.
            if (result == DialogResult.Cancel) return;

            // Saved before Restore and ClearFull, so the same product ids can be re-checked by
            // CheckIds after the reload.
            ExtCore_ArrayList arrlst_CheckedId = GetCheckedItemIds();
            Restore();

            // Unlike Prepare_User, this call passes true as a second argument; the returned table
            // is loaded directly.
            TrlCore_SqlTable_Product sqltable = context.global.GetMembershipProducts(null, true);

            this.ClearFull();
            if (IncludeNotAssignedItem) this.AddFull("<not assigned>", 0);
            LoadSqlTable(sqltable, sqltable.Description, sqltable.ProductId);
            CheckIds(arrlst_CheckedId);

            // The filter is reapplied only when a filter object exists and reports itself active,
            // keeping the same subset visible.
            if (this.compactcheckedlistpanelfilter != null)
            {
                if (this.compactcheckedlistpanelfilter.IsFilterActive()) this.compactcheckedlistpanelfilter.ApplyFilter();
            }

            this.Show();

            ExtCore_Util.DisplayResult(context, "Membership product list successfully refreshed.");
        }

        /// <summary>
        /// With TreatZeroAsNull set, as Prepare_User leaves it, checking nothing or checking
        /// everything with no item hidden gives an empty string; without it, the column's not-null
        /// condition. Example: there are 5 products, a filter shows 2, and both are checked. Since
        /// 2 is not 5, the base builds a condition from those two ids.
        /// </summary>
        public override string GetSql(string strColumn)
        {
            string strSql;
            if (IfAllUnchecked())
            {
                if (this.TreatZeroAsNull) return "";
                else
                {
                    strSql = ExtCore_SqlTable.StringFromNotNull(context, strColumn);
                    return strSql;
                }
            }
            else
            {
                if (this.Items.Count == this.FullList.Count)
                {
                    if (this.IfAllChecked())
                    {
                        if (this.TreatZeroAsNull) return "";
                        strSql = ExtCore_SqlTable.StringFromNotNull(context, strColumn);
                        return strSql;
                    }
                }
                return base.GetSql(strColumn);
            }
        }

        public TrlDesk_Compact_FilterEvent OnGetFilter()
        {
            return null;
        }

        /// <summary>
        /// Loads the products with GetMembershipProducts on no open connection. No filter is
        /// registered here.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_Product sqltable = context.global.GetMembershipProducts(null);

            this.Caption = "Membership Products";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            // Uses whatever IncludeNotAssignedItem holds when Prepare_User runs.
            if (IncludeNotAssignedItem) this.AddFull("<not assigned>", 0);
            LoadSqlTable(sqltable, sqltable.Description, sqltable.ProductId);
            this.TreatZeroAsNull = true;
        }
    }
}
