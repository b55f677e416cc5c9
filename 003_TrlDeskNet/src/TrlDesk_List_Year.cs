/*
 * Lists year records with a Generated flag in a grid panel backed by one year table object. Both
 * constructors store that object as the base sqltable, turn on ShowSummary_All and take export
 * permission from the context's global AllowExport. SetHeading and SetSqlSelect name the same
 * Include, Year and Generated columns, and Launch opens the list as an MDI child of the sending
 * form.
 */
namespace TrlDeskNet
{
    using ExtDeskNet;
    using System;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_List_Year : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the object also held in the base sqltable, so its Year and Generated
        /// columns can be named directly.
        /// </summary>
        private TrlCore_SqlTable_Year sqlyear { get; set; }

        public TrlDesk_List_Year(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            this.ShowSummary_All = true;
            this.AllowExport = context.global.AllowExport;

            sqlyear = new TrlCore_SqlTable_Year(context);
            sqltable = sqlyear;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Years";
            LaunchProgressMessage = "Preparing years list...";
        } // TrlDesk_List_Year

        public TrlDesk_List_Year(TrlCore_Context context)
            : base(context)
        {
            this.ShowSummary_All = true;
            this.AllowExport = context.global.AllowExport;
            sqlyear = new TrlCore_SqlTable_Year(context);
            sqltable = sqlyear;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Years";
            LaunchProgressMessage = "Preparing years list...";
        } // TrlDesk_List_Year

        /// <summary>
        /// Empty override, so the open-new action does nothing in this list.
        /// </summary>
        override public void ActionOpenNew()
        {
        } // ActionOpenNew

        public static void Launch(Object sender, EventArgs eventargs)
        {
            var context = (TrlCore_Context)sender.GetContext();

            var panel = new TrlDesk_List_Year(context, (ExtDesk_Form)sender);
            panel.LaunchAsMDIForm(true);
        } // Launch

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Years");
        } // PrepareControls

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        } // PrepareMenu_Edit

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        } // PrepareMenu_File

        override public void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            // Year is shown as a link column 50 wide, Generated as a check box column 60 wide.
            CreateLinkColumn(sqlyear.Year, "Year", 50);
            CreateCheckBoxColumn(sqlyear.Generated, "Generated", 60);
        } // SetHeading

        override public void SetSqlSelect()
        {
            SelectClear();

            // Include is read alongside the two data columns to back the include column that
            // SetHeading creates first.
            SelectColumn(sqlyear.Include);
            SelectColumn(sqlyear.Year);
            SelectColumn(sqlyear.Generated);
        } // SetSqlSelect

    }
}
