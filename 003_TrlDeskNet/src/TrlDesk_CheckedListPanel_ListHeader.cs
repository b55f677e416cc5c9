/*
 * Shows canvassing lists as a checked list keyed by list header id and turns the checks into a SQL
 * condition for one column. It does not read a shared table. Instead it builds its own list header
 * table selecting id, description and status, lets a modal loader dialog fill it, then loads the
 * list from it. ActionRefresh repeats this with a fresh table, restoring checks and reapplying an
 * active filter. OnGetFilter hands the filter the table made in Prepare_User.
 */
using System;
using System.Collections.Generic;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_ListHeader : ExtDesk_CheckedListPanel
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// Assigned only in Prepare_User. ActionRefresh loads into a local table and leaves this
        /// field pointing at the first table, which OnGetFilter passes on.
        /// </summary>
        public TrlCore_SqlTable_ListHeader sqllistheader;

        /// <summary>
        /// When true, a '&lt;not assigned&gt;' entry with id 0 is added before the table rows, both
        /// on first load and on refresh.
        /// </summary>
        public Boolean IncludeNotAssignedItem = true;

        public TrlDesk_CheckedListPanel_ListHeader(TrlCore_Context context)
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
            DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The list will be refreshed by rereading the database.  Do you wish to proceed?");
            if (result == DialogResult.Cancel) return;

            // Checked ids are captured before Restore and ClearFull, so CheckIds can re-check them
            // after the reload.
            ExtCore_ArrayList arrlst_CheckedId = GetCheckedItemIds();
            Restore();

            // A new table is built on each refresh, selecting the same three columns as
            // Prepare_User.
            TrlCore_SqlTable_ListHeader sqltable = new TrlCore_SqlTable_ListHeader(context);
            sqltable.SelectColumn(sqltable.ListHeaderId);
            sqltable.SelectColumn(sqltable.Description);
            sqltable.SelectColumn(sqltable.ListStatusId);

            TrlDesk_Compact_LoadListHeader desk = new TrlDesk_Compact_LoadListHeader(context, this);
            desk.sqllistheader = sqltable;

            // The list is loaded only after the modal loader returns, so LoadSqlTable reads
            // whatever rows the dialog put in the table.
            desk.LaunchAsModalDialog();

            this.ClearFull();
            if (IncludeNotAssignedItem) this.AddFull("<not assigned>", 0);
            LoadSqlTable(sqltable, sqltable.Description, sqltable.ListHeaderId);
            CheckIds(arrlst_CheckedId);

            // The filter is reapplied only when a filter object exists and reports itself active.
            if (this.compactcheckedlistpanelfilter != null)
            {
                if (this.compactcheckedlistpanelfilter.IsFilterActive()) this.compactcheckedlistpanelfilter.ApplyFilter();
            }

            this.Show();

            ExtCore_Util.DisplayResult(context, "List successfully refreshed.");
        }

        /// <summary>
        /// With TreatZeroAsNull set, checking nothing gives an empty string, and so does checking
        /// everything with no item hidden; otherwise those cases give the not-null condition. Any
        /// other mix uses the base clause, which is also written to debug output with its source
        /// location. Example: there are 10 lists, all visible, and 3 are checked. Neither shortcut
        /// applies, so the base builds the condition.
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
                strSql=base.GetSql(strColumn);
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strSQL after return  " + strSql, ExtCore_Debug.GetSourceLoc());
                return base.GetSql(strColumn);
            }
        }

        /// <summary>
        /// Passes sqllistheader, which stays null until Prepare_User has run.
        /// </summary>
        public TrlDesk_Compact_FilterListHeader OnGetFilter()
        {
            var filter = new TrlDesk_Compact_FilterListHeader(context, this);
            filter.sqllistheader = sqllistheader;
            return filter;
        }

        /// <summary>
        /// The table is created and filled through the modal loader before LoadSqlTable runs, then
        /// the filter callback is registered and TreatZeroAsNull is set.
        /// </summary>
        public override void Prepare_User()
        {
            this.Caption = "Canvassing Lists";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            if (IncludeNotAssignedItem) this.AddFull("<not assigned>", 0);

            sqllistheader = new TrlCore_SqlTable_ListHeader(context);

            sqllistheader.SelectColumn(sqllistheader.ListHeaderId);
            sqllistheader.SelectColumn(sqllistheader.Description);
            sqllistheader.SelectColumn(sqllistheader.ListStatusId);

            TrlDesk_Compact_LoadListHeader desk = new TrlDesk_Compact_LoadListHeader(context, this);
            desk.sqllistheader = sqllistheader;

            desk.LaunchAsModalDialog();

            LoadSqlTable(sqllistheader, sqllistheader.Description, sqllistheader.ListHeaderId);
            RegisterGetFilter(OnGetFilter);
            this.TreatZeroAsNull = true;
        }
    }
}
