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
     * Provides voter notion list by legacy.
     * </summary>
     * <see cref="Ext">.<see cref="Ext.Trl">.<see cref="Ext.Trl.TrlDesk">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_List">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_List.TrlDesk_List_VoterNotion_Legacy">
     */
    public class TrlDesk_List_VoterNotion_Legacy : TrlDesk_Panel_List
    {
        TrlCore_SqlTable_Product sqlproduct { get; set; }
        TrlCore_SqlTable_Voter sqlvoter { get; set; }
        public TrlCore_SqlTable_Legacy_VoterNotion sqlvoternotionlegacy { get; set; } 
        /// <param name="context"><see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see></param>
        public TrlDesk_List_VoterNotion_Legacy(TrlCore_Context context)
            : base(context)
        {
            EnableMenuEdit = true;
            EnableMenuFile = true;
            ShowIncludeColumn = true;
            LoadDataGridAtStartup = false;
            ShowNewButton = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;
            AllowEdit = true;
            sqlvoternotionlegacy = new TrlCore_SqlTable_Legacy_VoterNotion(context);
            sqlvoternotionlegacy.JoinSearchTables();
            sqlvoter = sqlvoternotionlegacy.sqlvoter;
            sqlproduct = sqlvoternotionlegacy.sqlproduct;
            sqlvoter.LinksEnabled = true;
            sqltable = sqlvoternotionlegacy;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "[Legacy] Notions";
            LaunchProgressMessage = "Preparing notion list...";
        }
        /// <summary>
        /// Launch voter notion list program.
        /// </summary>
        /// <param name="sender"><see cref="ExtDeskNet.ExtDesk_Form">.</see></param>
        /// <param name="eventargs"><see cref="System.EventArgs">.</see></param>
        /// <see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// <see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search.TrlDesk_Search_Global">.
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore.TrlCore_Context)ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtDesk_Panel_List gos = new TrlDesk_List_VoterNotion_Legacy(context);
            gos.formCreator = (ExtDesk_Form)sender;
            gos.LaunchAsMDIForm(true, null);
        }
        /// <summary>
        /// Set filled flag for included voter notions.
        /// </summary>
        /// <param name="sender">Windows.Forms.MenuItem.<see cref="System.Windows.Forms.MenuItem">.</see></param>
        /// <param name="eventargs">Object Containing Event Data.<see cref="System.EventArgs">.</see></param>
        public void OnClickSetStatus_Filled(object sender, EventArgs eventargs)
        {
            string message;
            string strAudit;
            int intcount = 0;
            ExtCore_SqlConn sqlconnaudit = null;
            if (sqlvoternotionlegacy.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyLawnSignListError(context);
                return;
            }
            TrlDesk_Compact_MarketingNotionRequest_Update trlDesk_Inventory_Update = new TrlDesk_Compact_MarketingNotionRequest_Update(context, this);
            trlDesk_Inventory_Update.StrFunction = "Installed";
            trlDesk_Inventory_Update.LaunchAsModalDialog();
            try
            {
                if (trlDesk_Inventory_Update.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                sqlvoternotionlegacy.EnsureDataPresentOpen();
                sqlvoternotionlegacy.EnsureSelected(sqlvoternotionlegacy.DateFilled);     // Ensures "Selected" is in SQL select
                sqlvoternotionlegacy.EnsureDataPresentClose();
                if (sqlvoternotionlegacy.EnsureDataPresentCancelled)
                {
                    return;
                }
                ProgressOpen(sqlvoternotionlegacy.ViewRowCount);
                try
                {
                    for (int i = 0; i < sqlvoternotionlegacy.ViewRowCount; i++)
                    {
                        sqlvoternotionlegacy.GetDataThruView(i);
                        ProgressStep();
                        if (ProgressForm.Cancel)
                        {
                            break;
                        }
                        if (!sqlvoternotionlegacy.RowIncluded)
                        {
                            continue;
                        }
                        message = "Setting Collateral Request status -- " + i.ToString() + " records processed, " + intcount.ToString() + " records updated.";
                        ProgressMessage(message);
                        strAudit = "Set Collateral Request Status: " + sqlvoternotionlegacy.GetDescription();
                        sqlvoternotionlegacy.BeginAuditTran(ref sqlconnaudit, sqlvoternotionlegacy.TableId, sqlvoternotionlegacy.VoterNotionId.Data, strAudit);
                        sqlvoternotionlegacy.FilledFlag.Data = true;
                        // Keep automatically detected date field unless otherwise indicated (checkbox on form).
                        if (trlDesk_Inventory_Update.ctlUpdateTime.Checked)
                            sqlvoternotionlegacy.DateFilled.Data = trlDesk_Inventory_Update.ctlSetUpdateTime.Value;
                        sqlvoternotionlegacy.SqlUpdate(sqlconnaudit, sqlvoternotionlegacy.VoterNotionId.Data);
                        sqlvoternotionlegacy.SetData();
                        sqlvoternotionlegacy.CommitAuditTran(ref sqlconnaudit);
                        intcount++;
                    }
                }
                finally
                {
                    ProgressClose();
                }
            }
            finally
            {
                trlDesk_Inventory_Update.FreeResources();
            }
            message = "Collateral Filled setting operation complete, " + intcount.ToString() + " records updated.";
            ExtCore_Util.DisplayResult(context, this, message);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("[Legacy] Notions");
        }
        /// <summary>
        /// Prepare menu edit options.
        /// </summary>
        /// <param name="menuedit">Toolstrip drop down.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global.TrlDesk_Menu_Global_ProgramModes">ExtDesk_ToolStripDropDownButton.</see></param>
        /// <param name="menueditinternalsi">Not used.<see cref="System.Windows.Forms.ToolStripMenuItem">.</see></param>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            menuedit.Add("Set Status = Filled", new EventHandler(OnClickSetStatus_Filled));
        }
        /// <summary>
        /// Prepare menu file options.
        /// </summary>
        /// <param name="menufile">Toolstrip drop down.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global.TrlDesk_Menu_Global_ProgramModes">ExtDesk_ToolStripDropDownButton.</see></param>
        /// <param name="menufileinternalsi">Not used.<see cref="System.Windows.Forms.ToolStripMenuItem">.</see></param>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            MenuButton_File.Add("Print Preview...", new EventHandler(base.OnClickPrintPreview));
            MenuButton_File.Add("Print...", new EventHandler(base.OnClickPrint));
        }
        public override void SetHeading()
        {
            DataGridUnit.ReadOnly = false;
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateTextBoxColumn(sqlvoternotionlegacy.VoterNotionId, "ID", 40);
            CreateTextBoxColumn(sqlproduct.Description, "Product Description", 120);
            CreateTextBoxColumn_Format2(sqlvoternotionlegacy.Quantity, "Quantity", 75);
            ActivateSummary_Total();
            CreateLinkColumn(sqlvoter.FirstName, "First Name", 70);
            CreateLinkColumn(sqlvoter.LastName, "Last Name", 70);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.Street, "Address", 150);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.Street2, "Address2", 50);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.City, "City", 50);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.State, context.globalLabel.General_State.Label, 50);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.ZipCode, context.globalLabel.General_Zip.Label, 50);
            CreateTextBoxColumn_Date(sqlvoternotionlegacy.DateRequested, "Date Requested");
            CreateCheckBoxColumn(sqlvoternotionlegacy.FilledFlag, "Filled", 40);
            CreateTextBoxColumn_Date(sqlvoternotionlegacy.DateFilled, "Date Filled");
            CreateTextBoxColumn(sqlvoternotionlegacy.Note, "Note", 200);
        }
        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlvoternotionlegacy.Include);
            SelectColumn(sqlvoternotionlegacy.VoterNotionId);
            SelectColumn(sqlvoter.ContactId);
            SelectColumn(sqlproduct.Description);
            SelectColumn(sqlvoternotionlegacy.Note);
            SelectColumn(sqlvoternotionlegacy.Quantity);
            SelectColumn(sqlvoternotionlegacy.FilledFlag);
            SelectColumn(sqlvoternotionlegacy.DateRequested);
            SelectColumn(sqlvoternotionlegacy.DateFilled);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.sqladdressHome.Street);
            SelectColumn(sqlvoter.sqladdressHome.Street2);
            SelectColumn(sqlvoter.sqladdressHome.City);
            SelectColumn(sqlvoter.sqladdressHome.State);
            SelectColumn(sqlvoter.sqladdressHome.ZipCode);
        }
    }
}
