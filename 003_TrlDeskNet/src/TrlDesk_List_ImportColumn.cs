/*
 * Lists import columns by ID and internal name, with export rights taken from the global settings.
 * The New button is hidden unless the table's database name is "license" (compared
 * case-insensitively), and ActionOpenNew does nothing. Whether the grid columns are links or plain
 * text depends on the table's IsMaster flag. Developers also get an internal upgrade item on the
 * File menu.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ExtDesk = ExtDeskNet;
using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
{
    public class TrlDesk_List_ImportColumn : TrlDesk_Panel_List
    {
        TrlCore.TrlCore_SqlTable_ImportColumn sqlimportcolumn { get; set; }

        public TrlDesk_List_ImportColumn(TrlCore.TrlCore_Context context, ExtDesk.ExtDesk_Form formCreator) : base (context, formCreator)
        {
            // Only this constructor enables the internal File menu; the context-only constructor
            // leaves it at its default.
            EnableMenuFileInternal = true;
			    
   			sqlimportcolumn = new TrlCore.TrlCore_SqlTable_ImportColumn(context);

			// ToLower makes the check case-insensitive, so "License" or "LICENSE" also keeps the
			// New button.
			if (sqlimportcolumn.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;


 			AllowExport = context.global.AllowExport;
           sqltable = sqlimportcolumn;
   			
            TreeNodeImage = ExtDesk.ExtDesk_Icon.pricelist16;
            LaunchTitle = "Import Column List";
            LaunchProgressMessage = "Preparing import column list...";				
		}

        public TrlDesk_List_ImportColumn(TrlCore.TrlCore_Context context) : base(context)
        {
			sqlimportcolumn = new TrlCore.TrlCore_SqlTable_ImportColumn(context);

			// Applies the same New-button rule as the constructor above.
			if (sqlimportcolumn.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
 			
			AllowExport = context.global.AllowExport;
            sqltable = sqlimportcolumn;
            TreeNodeImage = ExtDesk.ExtDesk_Icon.pricelist16;
            LaunchTitle = "Import Column List";
            LaunchProgressMessage = "Preparing import column list...";
        }

        /// <summary>
        /// Left empty, so the list's new-record action does nothing.
        /// </summary>
        public override void ActionOpenNew()
        {
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
           // The sender must be an ExtDesk_Form with a TrlCore_Context, because it is cast both
           // for the context and as the creator.
           ExtDesk.ExtDesk_Panel_List listNode = new TrlDesk_List_ImportColumn (context, (ExtDesk.ExtDesk_Form) sender);
            listNode.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk.ExtDesk_Panel panel, ExtDesk.ExtDesk_Layout layout)
        {
            SetWindowTitle("Import Columns");
        }

        public override void PrepareMenu_Edit(ExtDesk.ExtDesk_ToolStripDropDownButton menuedit, ExtDesk.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk.ExtDesk_ToolStripDropDownButton menufile, ExtDesk.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Adds the upgrade item only when the global Developer flag is set.
            if (context.global.Developer) menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            // When IsMaster is set, the ID and name are link columns; otherwise the same fields
            // are shown as plain text boxes.
            if (sqlimportcolumn.IsMaster)
            {
                CreateLinkColumn(sqlimportcolumn.ImportColumnId, "ID", 50);
                CreateLinkColumn(sqlimportcolumn.ColumnName, "Internal Column Name", 250);
            }
            else
            {
                CreateTextBoxColumn(sqlimportcolumn.ImportColumnId, "ID", 50);
                CreateTextBoxColumn(sqlimportcolumn.ColumnName, "Internal Column Name", 250);
            }
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlimportcolumn.Include);
            SelectColumn(sqlimportcolumn.ImportColumnId);
            // Selects the Include flag plus the two columns SetHeading shows.
            SelectColumn(sqlimportcolumn.ColumnName);
        }

        public override void UpgradeCache()
        {
        }

	}
}
