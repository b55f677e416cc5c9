/*
 * Shows import maps in a grid of map id, map name and import type, read from the import map table
 * joined to its import type table. The constructor builds the join, SetSqlSelect loads the three
 * fields plus Include, and SetHeading lays them out. The open-new action and both menu hooks are
 * empty overrides.
 */
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrailBlazer;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_ImportMap : TrlDesk_Panel_List
    {
        TrlCore_SqlTable_ImportMap sqlimportmap { get; set; }

        /// <summary>
        /// The only constructor, so Launch always opens the list with a creating form; it sets
        /// ShowSummary_Total rather than ShowSummary_All.
        /// </summary>
        public TrlDesk_List_ImportMap(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            ShowSummary_Total = true;
            AllowExport = context.global.AllowExport;
            sqlimportmap = new TrlCore_SqlTable_ImportMap(context);
            sqlimportmap.Join_ImportType();

            this.sqltable = sqlimportmap;
            TreeNodeImage = ExtDesk_Icon.verify_document_16;
            LaunchTitle = "Import Map List";
            LaunchProgressMessage = "Preparing import map list...";
        }
        /// <summary>
        /// Empty override: the new-record action does nothing from this list.
        /// </summary>
        public override void ActionOpenNew()
        {
        }
        /// <summary>
        /// The sender is the creating form and supplies the context; the list opens as an MDI
        /// child.
        /// </summary>
        public static new void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List SwitchboardPanel = new TrlDesk_List_ImportMap(context, (ExtDesk_Form)sender);
            SwitchboardPanel.LaunchAsMDIForm(true);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Import Maps");
        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            // Id and name are link columns, while the import type is plain text.
            CreateLinkColumn(sqlimportmap.ImportMapId, "Map ID", 50);
            CreateLinkColumn(sqlimportmap.MapName, "Map Name", 120);
            CreateTextBoxColumn(sqlimportmap.sqlimporttype.Description, "Import Type", 80);
        }
        public override void SetSqlSelect()
        {
            // Include is selected alongside the shown fields, since the grid also has an include
            // column.
            SelectClear();
            SelectColumn(sqlimportmap.Include);
            SelectColumn(sqlimportmap.ImportMapId);
            SelectColumn(sqlimportmap.MapName);
            SelectColumn(sqlimportmap.sqlimporttype.Description);
        }
    }
}
