/*
 * Shows log types as a checked list keyed by log type key id, loaded once from the primary
 * database's log type table. It turns the checks into a SQL condition for one column. There is no
 * '<not assigned>' entry, and no filter or refresh button is switched on here.
 */
using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_LogType : ExtDesk_CheckedListPanel
	{
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_CheckedListPanel_LogType(TrlCore_Context context)
            : base(context)
        {
            this.InitialWidth = 280;
            this.InitialHeight = 150;
            this.ShowCaption = true;
        }

        /// <summary>
        /// Returns an empty string when nothing is checked, or when everything is checked and no
        /// item is hidden; TreatZeroAsNull is not consulted. Example: with 8 types, all visible and
        /// all checked, the count test and IfAllChecked both pass and "" is returned. With 7 of 8
        /// checked, the base class builds the condition.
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
        /// Loads the rows once, then sets TreatZeroAsNull; there is no refresh path that reloads
        /// them.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_LogType sqltable = context.global.sqldatabasePrimary.sqllogtype;

            this.Caption = "Log Types";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            LoadSqlTable(sqltable, sqltable.LogTypeName, sqltable.LogTypeKeyId);
            this.TreatZeroAsNull = true;
        }
    }
}
