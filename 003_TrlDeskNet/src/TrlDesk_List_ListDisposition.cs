/*
 * Lists list dispositions together with the description of each disposition's type, taken from a
 * join that the constructor sets up on the disposition table. The two constructors configure the
 * panel identically and differ only in whether the creating form is passed to the base. Launch
 * uses the form-taking constructor, so it does not assign formCreator itself as the other lists
 * do. SetSqlSelect fetches the type description alongside the disposition columns, and SetHeading
 * shows it as Disposition Usage. No new-record action or extra menu items are provided.
 */
using System;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_ListDisposition : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed handle to the object also stored in sqltable; its sqllistdispositiontype member
        /// holds the joined type table.
        /// </summary>
        private TrlCore.TrlCore_SqlTable_ListDisposition sqllistdisposition { get; set; }

        public TrlDesk_List_ListDisposition(
            TrlCore.TrlCore_Context context,
            ExtDeskNet.ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            AllowExport = context.@global.AllowExport;
            sqllistdisposition = new TrlCore.TrlCore_SqlTable_ListDisposition(context);
            // The joined type table supplies sqllistdispositiontype.Description, which both
            // SetHeading and SetSqlSelect read.
            sqllistdisposition.Join_ListDispositionType();
            sqltable = sqllistdisposition;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.sync_databases16;
            LaunchTitle = "List Disposition";
            LaunchProgressMessage = "Preparing list dispositions...";
        }

        /// <summary>
        /// Same setup as the first constructor but without a creating form; any change to one needs
        /// the same change in the other.
        /// </summary>
        public TrlDesk_List_ListDisposition(
            TrlCore.TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.@global.AllowExport;
            sqllistdisposition = new TrlCore.TrlCore_SqlTable_ListDisposition(context);
            sqllistdisposition.Join_ListDispositionType();
            sqltable = sqllistdisposition;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.sync_databases16;
            LaunchTitle = "List Disposition";
            LaunchProgressMessage = "Preparing list dispositions...";
        }

        /// <summary>
        /// Empty override, so the new-record action does nothing from this list.
        /// </summary>
        public override void ActionOpenNew()
        {
        }

        public static void Launch(
            object sender,
            EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();

            // The sender is cast to ExtDesk_Form and passed to the base constructor; a sender that
            // is not a form throws InvalidCastException.
            TrlDesk_List_ListDisposition panel = new TrlDesk_List_ListDisposition(context, (ExtDeskNet.ExtDesk_Form)sender);

            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("List Dispositions");
        }

        public override void PrepareMenu_Edit(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateLinkColumn(sqllistdisposition.ListDispositionId, "Id", 050);
            CreateLinkColumn(sqllistdisposition.Description, "User Description", 300);
            CreateTextBoxColumn(sqllistdisposition.DispositionTagName, "Disposition Tag Name", 300);
            CreateCheckBoxColumn(sqllistdisposition.TagsAllowed, "Tags Allowed", 080);
            // Sequence is shown as a plain text column, not with one of the formatted numeric
            // variants used in other lists.
            CreateTextBoxColumn(sqllistdisposition.Sequence, "Sequence", 080);
            CreateTextBoxColumn(sqllistdisposition.sqllistdispositiontype.Description, "Disposition Usage", 350);
        }

        public override void SetSqlSelect()
        {
            SelectClear();

            SelectColumn(sqllistdisposition.sqllistdispositiontype.Description);
            SelectColumn(sqllistdisposition.Include);

            SelectColumn(sqllistdisposition.Description);
            SelectColumn(sqllistdisposition.DispositionTagName);
            SelectColumn(sqllistdisposition.ListDispositionId);
            // ListDispositionTypeId is fetched but has no grid column.
            SelectColumn(sqllistdisposition.ListDispositionTypeId);
            SelectColumn(sqllistdisposition.Sequence);
            SelectColumn(sqllistdisposition.TagsAllowed);
        }
    }
}
