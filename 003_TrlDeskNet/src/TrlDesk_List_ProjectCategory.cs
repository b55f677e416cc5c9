/*
 * Lists project categories, each shown beside the project it belongs to, and opens a blank
 * category card when the user asks for a new one. Both constructors build the same category table
 * and add its search joins before passing it to the base list as sqltable. The overrides below all
 * read columns from that one object. SetSqlSelect picks the Include flag plus the same four
 * columns that SetHeading lays out, and SetSqlOrder groups the rows by project.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using System;
using TrlCore;
using System.Collections.Generic;
using System.Text.Json;

namespace TrlDeskNet
{
    public class TrlDesk_List_ProjectCategory : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the object also stored in the base sqltable, so the overrides can
        /// reach the category columns and the joined sqlproject columns without casting.
        /// </summary>
        private TrlCore_SqlTable_ProjectCategory sqlprojectcategory { get; set; }

        /// <summary>
        /// Constructor used when the creating form is known; the base receives that form.
        /// </summary>
        public TrlDesk_List_ProjectCategory
        (
            TrlCore_Context context,
            ExtDesk_Form formCreator
        )
            : base(context, formCreator)
        {
            // Nodal:
            //   List of project categories (that are not deleted) as of the current project date.

            AllowExport = context.global.AllowExport;

             // SQL.
             sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
            // The search joins are added before the table is handed to the base list, so the list
            // works with the joined table from the start.
            sqlprojectcategory.JoinSearchTables();
            sqltable = (ExtCore_SqlTable)sqlprojectcategory;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Project Category List";
            LaunchProgressMessage = "Preparing project category list...";
        }

        /// <summary>
        /// Constructor for MDI launch; it repeats the setup of the other constructor, so a change
        /// made to one needs copying to the other.
        /// </summary>
        public TrlDesk_List_ProjectCategory
        (
            TrlCore_Context context
        )
            : base(context)
        {
            // Constructor for MDI.
            // Nodal:
            //   List of project categories (that are not deleted) as of the current project date.

            AllowExport = context.global.AllowExport;

            // SQL.
            sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
            sqlprojectcategory.JoinSearchTables();
            sqltable = (ExtCore_SqlTable)sqlprojectcategory;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Project Category List";
            LaunchProgressMessage = "Preparing project category list...";
        }

        /// <summary>
        /// Opens an empty card modally (RecordID 0 marks a new record) and frees it after the
        /// dialog closes; this method adds nothing to the grid.
        /// </summary>
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card panelcustom = new TrlDesk_Card_ProjectCategory(context, this);
            panelcustom.RecordID = 0;
            panelcustom.LaunchAsModalDialog();
            panelcustom.FreeResources();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            // The sender must be an ExtDesk_Form whose context is a TrlCore_Context, otherwise
            // these casts throw InvalidCastException.
            TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();
            ExtDesk_Panel_List panel = new TrlDesk_List_ProjectCategory(context, (ExtDesk_Form)sender);
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Project Categories");
        }

        // Event.
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        // Event.
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {

            DeleteAllColumns();

            CreateIncludeColumn();

            // Project columns come first, matching the sort in SetSqlOrder, which orders rows by
            // project before category.
            CreateLinkColumn(sqlprojectcategory.sqlproject.ProjectId, "Project ID", 60);
            CreateLinkColumn(sqlprojectcategory.sqlproject.Description, "Project", 250);

            CreateLinkColumn(sqlprojectcategory.ProjectCategoryId, "Project Category ID", 60);
            CreateLinkColumn(sqlprojectcategory.Description, "Category", 250);
        }

        public override void SetSqlOrder()
        {
            // The key is the last sort column so categories with equal names keep a fixed order,
            // e.g. two "General" categories under one project sort by ID 3 before 7.
            sqlprojectcategory.SetOrder(sqlprojectcategory.sqlproject.Description, sqlprojectcategory.Description, sqlprojectcategory.ProjectCategoryId);
        }

        public override void SetSqlSelect()
        {
            SelectClear();

            // The Include flag feeds the column made by CreateIncludeColumn in SetHeading.
            SelectColumn(sqlprojectcategory.Include);

            SelectColumn(sqlprojectcategory.ProjectCategoryId);
            SelectColumn(sqlprojectcategory.Description);
            SelectColumn(sqlprojectcategory.sqlproject.ProjectId);
            SelectColumn(sqlprojectcategory.sqlproject.Description);
        }
    }
}
