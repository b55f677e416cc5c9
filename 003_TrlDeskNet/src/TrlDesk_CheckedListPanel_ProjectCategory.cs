/*
 * Shows project categories as a checked list keyed by project category id, loaded once from the
 * shared category table, and turns the checks into a SQL condition for one column. There is no
 * '<not assigned>' entry, filter or refresh.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_ProjectCategory : ExtDesk_CheckedListPanel
	{
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_CheckedListPanel_ProjectCategory(TrlCore_Context context)
            : base(context)
        {
            this.InitialWidth = 280;
            this.InitialHeight = 150;
            this.ShowCaption = true;
        }

        /// <summary>
        /// Nothing checked gives an empty string. So does everything checked, but only when the
        /// visible count equals the full count. Example: 4 categories, all shown and checked, gives
        /// ""; 3 of 4 checked goes to the base class.
        /// </summary>
        public override string GetSql(string strColumn)
        {
            if (IfAllUnchecked()) return "";
            else
            {
                if (this.Items.Count == this.FullList.Count)
                {
                    if (this.IfAllChecked()) return "";
                }
                return base.GetSql(strColumn);
            }
        }

        /// <summary>
        /// Loads the rows, then sets TreatZeroAsNull; the table is read as it stands in
        /// context.global.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_ProjectCategory sqltable = context.global.sqlprojectcategory;

            this.Caption = "Project Categories";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            LoadSqlTable(sqltable, sqltable.Description, sqltable.ProjectCategoryId);
            this.TreatZeroAsNull = true;
        }
    }
}
