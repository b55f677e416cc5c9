/*
 * Edits one internal email domain together with its daemon codes. Read loads the domain row by id
 * and, in the same SQL group with the same parameter, every daemon code row for that domain.
 * PrepareControls binds the domain fields, then calls CreatePage_DaemonCode to add a tab whose
 * grid is keyed to the loaded domain id, so Read has to come first. On save, the base card writes
 * the domain row, and Update_After hands the open connection and the domain's RecordID to the grid
 * so the daemon code rows are written with it.
 */
using System;


using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Card_EmailDomain : TrlDesk_Panel_Card
    {
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        private ExtDesk_DateTimePicker ctlDateCreated;
        private ExtDesk_TextBox ctlDomainName;

        /// <summary>
        /// Grid on the Daemon Codes tab. It is created in CreatePage_DaemonCode and used again in
        /// Update_After, so that page must exist before a save.
        /// </summary>
        private TrlDesk_Int_GridPanel_DaemonCodes ctlDaemonGrid;

        /// <summary>
        /// Holds the daemon code rows read along with the domain; the grid is given this table to
        /// show and edit.
        /// </summary>
        private TrlCore_SqlTable_EmailDaemonCode sqldaemoncode;
        private TrlCore_SqlTable_EmailDomainInternal sqldomain;

    public TrlDesk_Int_Card_EmailDomain(TrlCore.TrlCore_Context context, object objOwner) : base(context, objOwner)
        {
            sqldaemoncode = new TrlCore_SqlTable_EmailDaemonCode(context);
            sqldomain = new TrlCore_SqlTable_EmailDomainInternal(context);

            base.WindowId = 52136;
            base.WindowPreferenceVersion = 1;

            base.IncludeTabControl = true;

            base.Text = "Bounced Email Record";

            base.ShowSaveButton = true;
            base.ShowCancelButton = true;
            base.ShowDeleteButton = true;
            base.ShowPrintButton = false;
            base.ShowSaveAndCloseButton = true;

            // Only the domain table is the card's own table. Daemon codes are saved separately,
            // through the grid in Update_After.
            base.sqltable = sqldomain;
        }

        /// <summary>
        /// Ties the grid to sqldaemoncode keyed on its DomainId column, using the id of the domain
        /// already loaded. For a new domain Read returns before reading any codes, so the grid
        /// starts from an empty table.
        /// </summary>
        public void CreatePage_DaemonCode()
        {
            ctlDaemonGrid = new TrlDesk_Int_GridPanel_DaemonCodes(context);
            base.CreateTabPage("Daemon Codes", ctlDaemonGrid);

            ctlDaemonGrid.SpecifyTable(sqldaemoncode, sqldaemoncode.DomainId, sqldomain.DomainId.Data);
            ctlDaemonGrid.SpecifyAdditionalTables(sqldomain);

            ctlDaemonGrid.SpecifyParentForm(this.formContainer);

            ctlDaemonGrid.AllowExport = this.context.global.AllowExport;

            // OnUpdate is registered as the grid's update callback, so changes made in the grid
            // reach the card.
            ctlDaemonGrid.RegisterUpdate(OnUpdate);

            ctlDaemonGrid.Launch();
        }


        // Create Main Page

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn();

            ctlDomainName = layout.CreateTextBox("Domain Name", 200, sqldomain.DomainName, true);

            // The domain named default keeps its name, because the name box is disabled for it.
            if (sqldomain.DomainName.Text == "default")
                ctlDomainName.Enabled = false;

            layout.CreateTextBox("PostMaster Url", 200, sqldomain.PostMasterUrl, true);

            // A new domain, with DomainId 0, gets the current time as its creation date and is
            // marked modified, so the date is saved even if the picker is never touched. This
            // happens before the picker is created, so the picker opens showing that time.
            if (sqldomain.DomainId.Data == 0)
            {
                sqldomain.DateCreated.Data = DateTime.Now;
                sqldomain.DateCreated.Modified = true;
            }

            ctlDateCreated = layout.CreateDateTimePicker("Date Created", 200, sqldomain.DateCreated);
            ctlDateCreated.ShowCheckBox = false;

            layout.CloseColumn();

            layout.OpenColumn();
            layout.CreateRichTextBox(300, 100, sqldomain.Notes);
            layout.CloseColumn();

            // daemon code ====================================
            CreatePage_DaemonCode();
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }

        /// <summary>
        /// Returns 0 on success, or for a new domain when intId is 0, and returns 1 when the domain
        /// is not found. Both tables get their column lists and data tables before the intId check,
        /// so the card and the grid have tables to bind to even for a new domain.
        /// </summary>
        public override int Read(int intId)
        {
            // read domain
            sqldomain.SelectColumn(sqldomain.DomainId);
            sqldomain.SelectColumn(sqldomain.DateCreated);
            sqldomain.SelectColumn(sqldomain.DomainName);
            sqldomain.SelectColumn(sqldomain.Notes);
            sqldomain.SelectColumn(sqldomain.PostMasterUrl);
            sqldomain.CreateDataTable();

            // read daemon codes
            sqldaemoncode.SelectColumn(sqldaemoncode.DaemonCodeId);
            sqldaemoncode.SelectColumn(sqldaemoncode.ActionToDoId);
            sqldaemoncode.SelectColumn(sqldaemoncode.DaemonCodes);
            sqldaemoncode.SelectColumn(sqldaemoncode.DateCreated);
            sqldaemoncode.SelectColumn(sqldaemoncode.DescriptionFull);
            sqldaemoncode.SelectColumn(sqldaemoncode.DescriptionShort);
            sqldaemoncode.SelectColumn(sqldaemoncode.DomainId);
            sqldaemoncode.CreateDataTable();

            if (intId == 0) { /* Default parameters */ return 0; }

            SqlGroupOpen();

            ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);

            SqlGroupRead(sqldomain, sqldomain.SelectID_New(sqlparm));
            // Uses the same parameter as the domain read, since SelectRowsForDomain takes the
            // domain id. Both tables are filled within one SQL group.
            SqlGroupRead(sqldaemoncode, sqldaemoncode.SelectRowsForDomain(sqlparm));


            SqlGroupClose();

            sqldomain.RecordID = sqldomain.DomainId.Data;

            int s = 0;

            if (sqldomain.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Domain " + intId.ToString() + " not found.");
                s = 1;
            }
    
            return s;
        }

        /// <summary>
        /// Runs during the save with the save's connection. Passing the domain's RecordID lets the
        /// grid write its daemon code changes for this domain, including one just created.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            // update our daemon codes 
            ctlDaemonGrid.Update(sqlconn, sqldomain.RecordID);
        }
    }
}
