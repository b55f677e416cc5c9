/*
 * Lists turfs by id and name, with an include column, and opens a blank turf card for new records.
 * Both constructors do the same setup: they create the turf table, make it the base list's
 * sqltable, and set the icon and titles. They differ only in whether a creator form is passed to
 * the base. No items are added to the Edit or File menus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_Turf : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed handle on the object that is also stored in sqltable.
        /// </summary>
        TrlCore_SqlTable_Turf sqlturf { get; set; }

        public TrlDesk_List_Turf(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            AllowExport = context.global.AllowExport;
            sqlturf = new TrlCore_SqlTable_Turf(context);
            sqltable = sqlturf;
            TreeNodeImage = ExtDesk_Icon.google_plus_16;
            LaunchTitle = "Turf List";
            LaunchProgressMessage = "Preparing turf list...";
        }

        public TrlDesk_List_Turf(TrlCore_Context context) : base(context)
        {
            AllowExport = context.global.AllowExport;
            sqlturf = new TrlCore_SqlTable_Turf(context);
            sqltable = sqlturf;
            TreeNodeImage = ExtDesk_Icon.google_plus_16;
            LaunchTitle = "Turf List";
            LaunchProgressMessage = "Preparing turf list...";
        }

        /// <summary>
        /// The card opens as a separate non-modal window with RecordID 0 for a new record; unlike
        /// the precinct list, nothing here adds the saved record to this grid.
        /// </summary>
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card card = new TrlDesk_Card_Turf(context, this);
            card.RecordID = 0;
            card.LaunchAsMDIForm((ExtDesk_WindowTreeNode)null);
        }

        /// <summary>
        /// The sender must be an ExtDesk_Form, since it supplies both the context and the creator
        /// form.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List form = new TrlDesk_List_Turf(context, (ExtDesk_Form)sender);
            form.LaunchAsMDIForm(true, null);
        }

        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Turfs");
        }

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            // Besides the include column there are two data columns, matching the three fields
            // that SetSqlSelect reads.
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlturf.TurfId, "Turf ID", 50);
            CreateLinkColumn(sqlturf.Name, "Turf Name", 250);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlturf.Include);
            SelectColumn(sqlturf.TurfId);
            SelectColumn(sqlturf.Name);
        }
    }
}
