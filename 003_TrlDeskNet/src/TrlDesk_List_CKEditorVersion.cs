/*
 * Shows CKEditor version records in a desktop list panel built on the shared list base. Both
 * constructors create one table object, store it in the typed field and in the base's sqltable,
 * copy the export permission from the context, and set the icon and launch text. SetSqlSelect
 * chooses the columns to query, and SetHeading builds the matching grid columns from the same
 * table object. Launch opens the list as an MDI window from a form event, and ActionOpenNew opens
 * a card dialog.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_CKEditorVersion : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the same object assigned to sqltable, so the column references below
        /// match the table the base works with.
        /// </summary>
        private TrlCore_SqlTable_CKEditorVersion sqlckeditorversion { get; set; }

        /// <summary>
        /// Used when another form opens the list; that form is passed to the base as the creator.
        /// </summary>
        public TrlDesk_List_CKEditorVersion(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            this.AllowExport = context.global.AllowExport;
            this.sqlckeditorversion = new TrlCore_SqlTable_CKEditorVersion(context);
            this.sqltable = sqlckeditorversion;
            this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "CKEditor Version List";
            this.LaunchProgressMessage = "Preparing CKEditor Version list...";
        }

        /// <summary>
        /// Same setup as the other constructor but with no creating form, so a change to one must
        /// be copied to the other.
        /// </summary>
        public TrlDesk_List_CKEditorVersion(TrlCore_Context context)
            : base(context)
        {
            this.AllowExport = context.global.AllowExport;
            this.sqlckeditorversion = new TrlCore_SqlTable_CKEditorVersion(context);
            this.sqltable = sqlckeditorversion;
            this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "CKEditor Version List";
            this.LaunchProgressMessage = "Preparing CKEditor Version list...";
        }

        public override void ActionOpenNew()
        {
            var p = new TrlDesk_Card_CKEditorVersion(context, this);
            // A RecordID of 0 opens the card for a new record rather than an existing row.
            p.RecordID = 0;
            p.LaunchAsModalDialog();
            // Resources are freed only once the modal dialog call has returned.
            p.FreeResources();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            // The sender must be an ExtDesk_Form carrying a TrlCore_Context, or these casts throw.
            var context = (TrlCore_Context)sender.GetContext();
            var list = new TrlDesk_List_CKEditorVersion(context, (ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("CKEditor Versions");
        }

        /// <summary>
        /// These overrides do not call the base, so they add nothing to the edit and file menus.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            // Clearing first keeps repeated calls from duplicating columns.
            this.DeleteAllColumns();
            this.CreateIncludeColumn();
            this.CreateLinkColumn(sqlckeditorversion.CKEditorVersionId, "ID", 50);
            this.CreateLinkColumn(sqlckeditorversion.Version, "Version", 100);
            this.CreateLinkColumn(sqlckeditorversion.Build, "Build", 100);
            this.CreateLinkColumn(sqlckeditorversion.FolderName, "Folder", 120);
            // Note is a plain text column, unlike the link columns above.
            this.CreateTextBoxColumn(sqlckeditorversion.Note, "Note", 600);
        }

        public override void SetSqlSelect()
        {
            // Include is selected along with the fields, to supply the include column.
            this.SelectClear();
            this.SelectColumn(sqlckeditorversion.Include);
            this.SelectColumn(sqlckeditorversion.CKEditorVersionId);
            this.SelectColumn(sqlckeditorversion.Version);
            this.SelectColumn(sqlckeditorversion.Build);
            this.SelectColumn(sqlckeditorversion.FolderName);
            this.SelectColumn(sqlckeditorversion.Note);
        }
    }
}
