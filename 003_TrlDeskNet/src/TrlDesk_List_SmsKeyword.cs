/*
 * Lists SMS keywords with the committee each belongs to, read through a committee join made on the
 * keyword table. The constructors copy the export permission from the context globals and register
 * the keyword table as the panel's sqltable. Launch opens the list as an MDI child owned by the
 * sending form. The New action and the File and Edit menus are overridden with empty bodies, so
 * this list adds nothing there and does not call the base versions.
 */
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_SmsKeyword : TrlDesk_Panel_List
    {
        #region Columns
        TrlCore.TrlCore_SqlTable_SmsKeyword sqlsmskeyword { get; set; }

        #endregion "Columns"



        public TrlDesk_List_SmsKeyword(TrlCore.TrlCore_Context context, ExtDeskNet.ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            base.AllowExport = context.@global.AllowExport;

            sqlsmskeyword = new TrlCore.TrlCore_SqlTable_SmsKeyword(context);
            // The join result is not kept in a field; later code reaches it as
            // sqlsmskeyword.sqlcommittee.
            sqlsmskeyword.Join_Committee();
            base.sqltable = sqlsmskeyword;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.telephone_16;
            LaunchTitle = "SMS Keyword List";
            LaunchProgressMessage = "Preparing SMS keyword list...";
        }



        public TrlDesk_List_SmsKeyword(TrlCore.TrlCore_Context context)
            : base(context)
        {
            base.AllowExport = context.@global.AllowExport;

            sqlsmskeyword = new TrlCore.TrlCore_SqlTable_SmsKeyword(context);
            sqlsmskeyword.Join_Committee();
            base.sqltable = sqlsmskeyword;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.telephone_16;
            LaunchTitle = "SMS Keyword List";
            LaunchProgressMessage = "Preparing SMS keyword list...";

        }

        /// <summary>
        /// Empty override: the New action does nothing in this list.
        /// </summary>
        public override void ActionOpenNew()
        {
        }

        public static void Launch(object sender, System.EventArgs eventargs)
        {
            // Both the context and the owner come from casting sender to ExtDesk_Form, so Launch
            // only works when raised by such a form.
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)((ExtDeskNet.ExtDesk_Form)sender).GetContext();
            ExtDeskNet.ExtDesk_Panel_List panel = new TrlDesk_List_SmsKeyword(context, (ExtDeskNet.ExtDesk_Form)sender);
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("SMS Keyword List");
        }

        /// <summary>
        /// Left empty without a base call, so no Edit or File entries are added for this list.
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
            CreateLinkColumn(sqlsmskeyword.SmsKeywordId, "ID", 50);
            CreateLinkColumn(sqlsmskeyword.Keyword, "Keyword", 160);
            CreateCheckBoxColumn(sqlsmskeyword.PrimaryKeyword, "Primary Keyword", 60);
            // The committee ID gets a width of 1, so it is created and selected yet takes almost
            // no room beside the committee name.
            CreateTextBoxColumn(sqlsmskeyword.sqlcommittee.CommitteeId, "Committee ID", 1);
            CreateTextBoxColumn(sqlsmskeyword.sqlcommittee.CommitteeName, "Committee Name", 200);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            // Committee fields are selected through the joined table, matching the two committee
            // columns in the heading.
            SelectColumn(sqlsmskeyword.Include);
            SelectColumn(sqlsmskeyword.SmsKeywordId);
            SelectColumn(sqlsmskeyword.Keyword);
            SelectColumn(sqlsmskeyword.PrimaryKeyword);
            SelectColumn(sqlsmskeyword.sqlcommittee.CommitteeId);
            SelectColumn(sqlsmskeyword.sqlcommittee.CommitteeName);
        }
    }
}
