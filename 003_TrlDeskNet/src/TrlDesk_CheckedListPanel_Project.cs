/*
 * Shows projects as a checked list keyed by project id and turns the checks into a SQL condition
 * for one column. The rows come once from the project table held by the desk-level global object.
 * There is no '<not assigned>' entry and no refresh.
 */
using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_Project : ExtDesk_CheckedListPanel
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// Resolved through the context on each access rather than stored.
        /// </summary>
        public TrlDesk_Global globalTrlDesk { get { return context.GlobalDesk(); } }

        public TrlDesk_CheckedListPanel_Project(TrlCore_Context context)
            : base(context)
        {
            this.InitialWidth = 280;
            this.InitialHeight = 150;
            this.ShowCaption = true;
        }

        /// <summary>
        /// Gives an empty string when nothing is checked, or when everything is checked with no
        /// item hidden. Example: 12 projects, all visible and checked, gives ""; if a filter hides
        /// 2, the base class builds the condition instead.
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
        /// Reads sqlproject from the desk global, not from context.global like most sibling panels.
        /// </summary>
        public override void Prepare_User()
        {
            TrlCore_SqlTable_Project sqltable = globalTrlDesk.sqlproject;

            this.Caption = "Projects";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            LoadSqlTable(sqltable, sqltable.Description, sqltable.ProjectId);
            this.TreatZeroAsNull = true;
        }
    }
}
