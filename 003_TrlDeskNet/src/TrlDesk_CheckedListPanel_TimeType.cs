/*
 * Shows time types as a checked list keyed by time type id, loaded once from the shared time type
 * table, and turns the checks into a SQL condition for one column. There is no '<not assigned>'
 * entry, filter or refresh.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_TimeType : ExtDesk_CheckedListPanel
	{
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_CheckedListPanel_TimeType(TrlCore_Context context)
            : base(context)
        {
            this.InitialWidth = 280;
            this.InitialHeight = 150;
            this.ShowCaption = true;
        }

        /// <summary>
        /// Returns an empty string when nothing is checked, or when everything is checked with no
        /// item hidden. Example: 3 types, all visible and checked, gives ""; 2 of 3 checked goes to
        /// the base class.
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
        /// Reads sqltimetype from context.global as it stands, then sets TreatZeroAsNull after
        /// loading.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_TimeType sqltable = context.global.sqltimetype;

            this.Caption = "Time Types";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            LoadSqlTable(sqltable, sqltable.Description, sqltable.TimeTypeId);
            this.TreatZeroAsNull = true;
        }
    }
}
