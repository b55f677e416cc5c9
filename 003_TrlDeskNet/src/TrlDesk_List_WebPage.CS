using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /**
      * <summary>
      * Provides a list form for managing web pages.
      * </summary>
      * <see cref="Ext">.<see cref="Ext.Trl">.<see cref="Ext.Trl.TrlDesk">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_List">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_List.TrlDesk_List_WebPage">
      */
    public class TrlDesk_List_WebPage : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_WebPage sqlwebpage { get; set; }
        /// <summary>
        /// <param name="context">Trl Core context.<see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// <param name="formCreator">Form that launched this list.<see cref="ExtDeskNet.ExtDesk_Form">.</see>
        /// </summary>
        public TrlDesk_List_WebPage(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
            {
            AllowExport = context.global.AllowExport;
            sqlwebpage = new TrlCore_SqlTable_WebPage(context);
            sqlwebpage.JoinSearchTables();
            sqltable = sqlwebpage;
            TreeNodeImage = ExtDesk_Icon.html16;
            LaunchTitle = "Web Pages";
            LaunchProgressMessage = "Preparing web page list...";
        }
        /// <summary>
        /// <param name="context">Trl Core context.<see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// </summary>
        public TrlDesk_List_WebPage(TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.global.AllowExport;
            sqlwebpage = new TrlCore_SqlTable_WebPage(context);
            sqlwebpage.JoinSearchTables();
            sqltable = sqlwebpage;
            TreeNodeImage = ExtDesk_Icon.html16;
            LaunchTitle = "Web Pages";
            LaunchProgressMessage = "Preparing web page list...";
        }
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card frmChild = new TrlDesk_Card_WebPage(context, this);
            frmChild.RecordID = 0;
            frmChild.LaunchAsMDIForm(null);
        }
        /// <summary>
        /// Launch web page list program.
        /// </summary>
        /// <param name="sender"><see cref="ExtDeskNet.ExtDesk_Form">.</see></param>
        /// <param name="eventargs"><see cref="System.EventArgs">.</see></param>
        /// <see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// <see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search.TrlDesk_Search_Global">.
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore.TrlCore_Context)ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtDesk_Panel_List gos = new TrlDesk_List_WebPage(context, (ExtDesk_Form)sender);
            gos.LaunchAsMDIForm(true, null);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Web Pages");
        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        /// <summary>
        /// Prepare menu file options.
        /// </summary>
        /// <param name="menufile">Toolstrip drop down.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global.TrlDesk_Menu_Global_ProgramModes">ExtDesk_ToolStripDropDownButton.</see></param>
        /// <param name="menufileinternalsi">Not used.<see cref="System.Windows.Forms.ToolStripMenuItem">.</see></param>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        /// <summary>
        /// Prepare heading for data grid.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlwebpage.WebPageId, "Web Page ID", 50);
            CreateLinkColumn(sqlwebpage.WebPageName, "Web Page Name", 250);
            CreateLinkColumn(sqlwebpage.sqlwebpagevariant.WebPageVariantId, "Active Variant ID", 50);
            CreateLinkColumn(sqlwebpage.sqlwebpagevariant.VariantName, "Active Variant Name", 250);
        }
        /// <summary>
        /// Set the SQL statement for the SELECT clause.
        /// </summary>
        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlwebpage.Include);
            SelectColumn(sqlwebpage.WebPageId);
            SelectColumn(sqlwebpage.WebPageName);
            SelectColumn(sqlwebpage.sqlwebpagevariant.WebPageVariantId);
            SelectColumn(sqlwebpage.sqlwebpagevariant.VariantName);
        }
    }
}
