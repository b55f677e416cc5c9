using System;                                           
using System.Windows.Forms;
using System.ComponentModel;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /**
     * <summary>
     * Provides a list form for managing voter salutation types.
     * </summary>
     */
    public class TrlDesk_List_VoterSalutationType : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_SalutationType sqlvotersalutationtype { get; set; }
        /// <summary>
        /// <param name="context">Trl Core context.<see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// </summary>
        public TrlDesk_List_VoterSalutationType(TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.global.AllowExport;
            sqlvotersalutationtype = new TrlCore_SqlTable_SalutationType(context);
            sqltable = sqlvotersalutationtype;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = context.global.VoterTitle + " Salutation Type List";
            LaunchProgressMessage = "Preparing " + context.global.VoterTitle.ToLower() + " salutation type list...";
        }
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card frmChild = new TrlDesk_Card_VoterSalutationType(context, this);
            frmChild.RecordID = 0;
            frmChild.Prepare();
            frmChild.LaunchAsModalDialog();
            frmChild.FreeResources();
        }
        /// <summary>
        /// Launch voter salutation type list program.
        /// </summary>
        /// <param name="sender"><see cref="ExtDeskNet.ExtDesk_Form">.</see></param>
        /// <param name="eventargs"><see cref="System.EventArgs">.</see></param>
        /// <see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// <see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search.TrlDesk_Search_Global">.
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore.TrlCore_Context)ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtDesk_Panel_List gos = new TrlDesk_List_VoterSalutationType(context);
            gos.formCreator = (ExtDesk_Form)sender;
            gos.LaunchAsMDIForm(true, null);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle(context.global.VoterTitle + " Type List");
        }
        /// <summary>
        /// Prepare menu edit options.
        /// </summary>
        /// <param name="menuedit">Toolstrip drop down.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global.TrlDesk_Menu_Global_ProgramModes">ExtDesk_ToolStripDropDownButton.</see></param>
        /// <param name="menueditinternalsi">Not used.<see cref="System.Windows.Forms.ToolStripMenuItem">.</see></param>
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
            CreateLinkColumn(sqlvotersalutationtype.SalutationId, "ID", 30);
            CreateTextBoxColumn(sqlvotersalutationtype.SalutationEnumType, "Salutation Position", 85);
            DataGridUnit.RegisterTranslateIntegerHandler(sqlvotersalutationtype.GetEnumStringName);
            CreateLinkColumn(sqlvotersalutationtype.Salutation, "Description", 150);
            CreateCheckBoxColumn(sqlvotersalutationtype.Enabled, "Enabled", 95);
        }
        /// <summary>
        /// Set the SQL statement for the SELECT clause.
        /// </summary>
        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlvotersalutationtype.Include);
            SelectColumn(sqlvotersalutationtype.Enabled);
            SelectColumn(sqlvotersalutationtype.Salutation);
            SelectColumn(sqlvotersalutationtype.SalutationEnumType);
            SelectColumn(sqlvotersalutationtype.SalutationId);
        }
    }
}
