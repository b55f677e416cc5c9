/*
 * Lists languages in a grid, opened as an MDI window through Launch, with the language table as
 * the base list's data source. SetSqlSelect and SetHeading supply the query and the grid columns,
 * and ActionOpenNew opens a language card in a modal dialog. The New button is kept only for the
 * license database, and the ID and name columns become links only when the table reports IsMaster.
 */
using System;
using System.Collections.Generic;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_List_Language:TrlDesk_Panel_List {   
        private TrlCore_SqlTable_Language sqllanguage { get; set; }

        public TrlDesk_List_Language(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator) {     
            sqllanguage = new TrlCore_SqlTable_Language(context);

            // Only this constructor, which also receives the creating form, enables the internal
            // file menu.
            EnableMenuFileInternal = true;

            // The database name is compared after lowering its case, so License or LICENSE keeps
            // the New button, and any other name hides it.
            if (sqllanguage.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;

            AllowExport = context.global.AllowExport;

            base.sqltable = sqllanguage;

            base.TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Language List";
            LaunchProgressMessage = "Preparing language list...";

        }

        public TrlDesk_List_Language(TrlCore_Context context) : base(context) {     
            sqllanguage = new TrlCore_SqlTable_Language(context);

            if (sqllanguage.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;

            AllowExport = context.global.AllowExport;

            base.sqltable = sqllanguage;

            base.TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Language List";
            LaunchProgressMessage = "Preparing language list...";

        }

        public override void ActionOpenNew() {
            ExtDesk_Panel_Card panel = new TrlDesk_Card_Language(context, this);

            // The card starts with RecordID 0 and is freed once the modal dialog closes.
            panel.RecordID = 0;
            panel.LaunchAsModalDialog();
            panel.FreeResources();
         } //MENU1

        public static void Launch(object sender, EventArgs eventargs) {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            // Launch uses the form-aware constructor, so the sender must be an ExtDesk_Form or the
            // cast throws.
            ExtDesk_Panel_List panel = new TrlDesk_List_Language(context, (ExtDesk_Form)sender);

            panel.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            SetWindowTitle("Languages");
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) {

        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) {

            // The upgrade entry is added only when the developer flag is set.
            if (context.global.Developer) menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
        }

        public override void SetHeading() {

            DeleteAllColumns();
            CreateIncludeColumn();

            // Master tables get link columns for ID and name; otherwise both columns are plain
            // text.
            if (sqllanguage.IsMaster) {
                CreateLinkColumn(sqllanguage.LanguageId, "ID", 50);
                CreateLinkColumn(sqllanguage.Language, "Language", 250);
            } else {
                CreateTextBoxColumn(sqllanguage.LanguageId, "ID", 50);
                CreateTextBoxColumn(sqllanguage.Language, "Language", 250);
            }
        }

        public override void SetSqlSelect() {
            SelectClear();
            SelectColumn(sqllanguage.Include);
            SelectColumn(sqllanguage.Language);
            SelectColumn(sqllanguage.LanguageId);
        }


        public override void UpgradeCache() {
        }
    }
}
