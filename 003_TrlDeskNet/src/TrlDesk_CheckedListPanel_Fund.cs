/*
 * Shows fund names as a checked list keyed by fund id and turns the checks into a SQL condition
 * for one column. The list can be headed by a '<not assigned>' entry with id 0. Prepare_User fills
 * the list from the shared fund table and registers the fund filter. ActionRefresh reloads the
 * list on request, keeping the user's checks and any active filter. GetSql decides when no id list
 * is needed at all.
 */
using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_Fund : ExtDesk_CheckedListPanel
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// When true, both Prepare_User and ActionRefresh add a '&lt;not assigned&gt;' entry with
        /// id 0 ahead of the table rows. Set it before Prepare_User runs for it to take effect on
        /// the first load.
        /// </summary>
        public Boolean IncludeNotAssignedItem = true;

        public TrlDesk_CheckedListPanel_Fund(TrlCore_Context context)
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
            // Cancel leaves the list untouched; any other answer goes ahead with the reload.
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The funds list will be refreshed by rereading the database.  Do you wish to proceed?");
            if (result == DialogResult.Cancel) return;

            // Checked ids are saved before Restore and ClearFull run, so CheckIds can re-check the
            // same funds once the list is rebuilt.
            ExtCore_ArrayList arrlst_CheckedId = GetCheckedItemIds();
            Restore();

            // GetFunds is called with true before sqlfund is read, so the list is built from the
            // table as that call leaves it.
            context.global.GetFunds(true);
            TrlCore_SqlTable_Fund sqltable = context.global.sqlfund;

            this.ClearFull();
            if (IncludeNotAssignedItem) this.AddFull("<not assigned>", 0);
            LoadSqlTable(sqltable, sqltable.FundName, sqltable.FundId);
            CheckIds(arrlst_CheckedId);

            // The filter is reapplied only when a filter object exists and reports itself active,
            // so the reloaded list shows the same subset as before.
            if (this.compactcheckedlistpanelfilter != null)
            {
                if (this.compactcheckedlistpanelfilter.IsFilterActive()) this.compactcheckedlistpanelfilter.ApplyFilter();
            }

            this.Show();

            ExtCore_Util.DisplayResult(context, "Fund list successfully refreshed.");
        }

        /// <summary>
        /// TreatZeroAsNull is set by Prepare_User. With it set, checking nothing gives an empty
        /// string, and so does checking everything while no item is hidden; without it, both cases
        /// give the column's not-null condition. Any other mix goes to the base class. Example:
        /// there are 6 funds, a filter shows 4, and all 4 are checked. Items.Count (4) differs from
        /// FullList.Count (6), so the base builds the condition from the checked ids.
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

        public TrlDesk_Compact_FilterFund OnGetFilter()
        {
            var filter = new TrlDesk_Compact_FilterFund(context, this);
            return filter;
        }

        /// <summary>
        /// Reads sqlfund as it stands, without calling GetFunds. TreatZeroAsNull is set last, after
        /// the items and the filter callback are in place.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_Fund sqltable = context.global.sqlfund;

            this.Caption = "Funds";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            if (IncludeNotAssignedItem) this.AddFull("<not assigned>", 0);
            LoadSqlTable(sqltable, sqltable.FundName, sqltable.FundId);
            RegisterGetFilter(OnGetFilter);
            this.TreatZeroAsNull = true;
        }
    }
}
