/*
 * Shows relationship types as a checked list, labelled by each row's full description and keyed by
 * relation key. It turns the checks into a SQL condition for one column. The rows come from the
 * primary database's cached relation loader, which ActionRefresh calls with true while keeping
 * checks and reapplying an active filter. There is no '<not assigned>' entry, and only the refresh
 * button is switched on here.
 */
using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_Relation : ExtDesk_CheckedListPanel
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_CheckedListPanel_Relation(TrlCore_Context context)
            : base(context)
        {
            this.InitialWidth = 340;
            this.InitialHeight = 150;

            this.ShowRefreshButton = true;
            this.ShowCaption = true;
        }

        public override void ActionRefresh()
        {
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The relation list will be refreshed by rereading the database.  Do you wish to proceed?");
            if (result == DialogResult.Cancel) return;

            // Saved before Restore and ClearFull so CheckIds can re-check the same relation keys
            // after the reload.
            ExtCore_ArrayList arrlst_CheckedId = GetCheckedItemIds();
            Restore();

            // Called with true here but with no argument in Prepare_User; the returned table feeds
            // LoadSqlTable directly.
            TrlCore_SqlTable_Relation sqltable = context.global.sqldatabasePrimary.LoadCached_GetRelations(true);

            // No '<not assigned>' entry is re-added after ClearFull, matching Prepare_User.
            this.ClearFull();
            LoadSqlTable(sqltable, sqltable.FullDescription, sqltable.RelationKey);
            CheckIds(arrlst_CheckedId);

            if (this.compactcheckedlistpanelfilter != null)
            {
                if (this.compactcheckedlistpanelfilter.IsFilterActive()) this.compactcheckedlistpanelfilter.ApplyFilter();
            }

            this.Show();

            ExtCore_Util.DisplayResult(context, "Relation list successfully refreshed.");
        }

        /// <summary>
        /// With TreatZeroAsNull set, checking nothing, or checking everything with no item hidden,
        /// returns an empty string; without it, those cases give the not-null condition. Example:
        /// 20 relations, a filter shows 5, and all 5 are checked. The counts differ, so the base
        /// builds the condition from the 5 keys.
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

        /// <summary>
        /// Sets TreatZeroAsNull last, which makes GetSql's none-checked and all-checked cases
        /// return an empty string.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_Relation sqltable = context.global.sqldatabasePrimary.LoadCached_GetRelations();

            this.Caption = "Relationships (he/she is...)";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            LoadSqlTable(sqltable, sqltable.FullDescription, sqltable.RelationKey);
            this.TreatZeroAsNull = true;
        }
    }
}
