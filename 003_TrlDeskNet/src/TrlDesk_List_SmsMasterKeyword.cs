/*
 * Lists SMS primary keywords along with the organization each belongs to, whose name is taken from
 * the voter record joined to that organization. The table chain runs from keyword list to
 * organization to voter and is built the same way in both constructors before the keyword table
 * becomes the panel's sqltable. Launch opens the list as an MDI child of the sending form, and
 * export follows the permission in the context globals. The New action and both menus are left
 * empty.
 */
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_SmsMasterKeyword : TrlDesk_Panel_List
    {
        #region Columns
        TrlCore.TrlCore_SqlTable_SmsMasterKeywordList sqlsmsmasterkeywordlist { get; set; }

        #endregion "Columns"



        public TrlDesk_List_SmsMasterKeyword(TrlCore.TrlCore_Context context, ExtDeskNet.ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            base.AllowExport = context.@global.AllowExport;


            sqlsmsmasterkeywordlist = new TrlCore.TrlCore_SqlTable_SmsMasterKeywordList(context);
            sqlsmsmasterkeywordlist.Join_Organization();
            // Join_Voter is reached through the sqlorganization member, so it comes after
            // Join_Organization, whose join it extends.
            sqlsmsmasterkeywordlist.sqlorganization.Join_Voter();
            base.sqltable = sqlsmsmasterkeywordlist;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.telephone_16;
            LaunchTitle = "SMS Primary Keyword List";
            LaunchProgressMessage = "Preparing SMS Primary keyword list...";
        }



        /// <summary>
        /// Same setup as the owner-taking constructor; keep the two in step.
        /// </summary>
        public TrlDesk_List_SmsMasterKeyword(TrlCore.TrlCore_Context context)
            : base(context)
        {
            base.AllowExport = context.@global.AllowExport;

            sqlsmsmasterkeywordlist = new TrlCore.TrlCore_SqlTable_SmsMasterKeywordList(context);
            sqlsmsmasterkeywordlist.Join_Organization();
            sqlsmsmasterkeywordlist.sqlorganization.Join_Voter();
            base.sqltable = sqlsmsmasterkeywordlist;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.telephone_16;
            LaunchTitle = "SMS Primary Keyword List";
            LaunchProgressMessage = "Preparing SMS Primary keyword list...";

        }

        /// <summary>
        /// Empty override, so choosing New here does nothing.
        /// </summary>
        public override void ActionOpenNew()
        {
        }

        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)((ExtDeskNet.ExtDesk_Form)sender).GetContext();
            ExtDeskNet.ExtDesk_Panel_List panel = new TrlDesk_List_SmsMasterKeyword(context, (ExtDeskNet.ExtDesk_Form)sender);
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("SMS Primary Keyword List");
        }

        /// <summary>
        /// No base call, so no Edit or File menu items appear for this list.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqlsmsmasterkeywordlist.SmsMasterKeywordListId, "ID", 50);
            CreateLinkColumn(sqlsmsmasterkeywordlist.Keyword, "Keyword", 160);
            CreateCheckBoxColumn(sqlsmsmasterkeywordlist.PrimaryKeyword, "Primary Keyword", 60);
            // The voter's ContactId is shown as a check box column of width 1, so it is present in
            // the grid but takes almost no room.
            CreateCheckBoxColumn(sqlsmsmasterkeywordlist.sqlorganization.sqlvoter.ContactId, "Voter ID", 1);
            // The organization's name is read from the joined voter's FirstName field and shown as
            // a link.
            CreateLinkColumn(sqlsmsmasterkeywordlist.sqlorganization.sqlvoter.FirstName, "Organization", 240);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlsmsmasterkeywordlist.Include);
            SelectColumn(sqlsmsmasterkeywordlist.SmsMasterKeywordListId);
            SelectColumn(sqlsmsmasterkeywordlist.Keyword);
            // OrgId is fetched although no heading column displays it.
            SelectColumn(sqlsmsmasterkeywordlist.OrgId);
            SelectColumn(sqlsmsmasterkeywordlist.PrimaryKeyword);
            SelectColumn(sqlsmsmasterkeywordlist.sqlorganization.sqlvoter.ContactId);
            SelectColumn(sqlsmsmasterkeywordlist.sqlorganization.sqlvoter.FirstName);
        }
    }
}
