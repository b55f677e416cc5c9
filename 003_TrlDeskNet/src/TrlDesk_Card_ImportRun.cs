/*
 * Shows one import run in a card window, with a tab page that lists the lines imported in that
 * run. Read creates the line grid, takes the grid's line table as the card's own, and loads the
 * run row and its lines with one shared id parameter. PrepareControls then sets the title from the
 * loaded id and calls CreatePage_ImportLines, which puts that grid on the "Imported" tab. The grid
 * is created only in Read, so Read has to run before CreatePage_ImportLines.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_ImportRun : TrlDesk_Panel_Card                                // info card for the import run
    {
        public TrlDesk_DataGridUnit_ImportLine gridImportLine { get; set; }                     // lines imported in the run
        public TrlCore_SqlTable_ImportRun sqlimportrun { get; set; }
        public TrlCore_SqlTable_ImportLine sqlimportline { get; set; }
        public TrlCore_SqlTable_ImportRun sqlimportrunCaller { get; set; }
        public ExtDesk_TabPage TabpageImportLines { get; set; }
        public ExtDesk_TabPage TabpageTicket { get; set; }

        public TrlDesk_Card_ImportRun(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            WindowId = 54165;
            WindowPreferenceVersion = 1;

            IncludeTabControl = true;
            EnableMenuFile = true;
            sqlimportrun = new TrlCore_SqlTable_ImportRun(context);
            // The run table is limited to its id column and becomes the card's base sqltable.
            sqlimportrun.SelectColumn(sqlimportrun.ImportRunId);
            sqltable = sqlimportrun;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
        }

        public override void ActionApply()
        {
        }

        public override void ActionDelete()
        {
        }

        public void CreatePage_ImportLines()
        {
            TabpageImportLines = CreateTabPage("Imported");
            gridImportLine.Size = TabpageImportLines.Size;
            gridImportLine.AnchorAllSides();
            // The grid gets back the same table object that Read took from it.
            gridImportLine.sqlimportline = sqlimportline;
            gridImportLine.SetCaptionWithCount("Lines Imported");
            gridImportLine.SpecifyParentForm(formContainer);
            TabpageImportLines.Controls.Add(gridImportLine);
            // Grid sizing is deferred to the tab page's build callback.
            TabpageImportLines.RegisterBuildPage(
                (ExtDesk_TabPage tabpage) => {
                    CreatePage_ImportLines_BuildPage(tabpage);
                });
        }

        public void CreatePage_ImportLines_BuildPage(ExtDesk_TabPage tabpage)
        {
            gridImportLine.PrepareSummaryGrid_Size();
        }

        public override void PrepareAfterLaunch()
        {
            ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(gridImportLine);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetTitle();
            // Without update permission the layout is made display-only.
            if (context.global.AllowUpdate_Voter == false)
                layout.DisplayOnly = true;

            layout.EventHandler_Activity = new EventHandler(ActionActivity);

            layout.OpenColumn();

            layout.CloseColumn();
            // create tab pages

            CreatePage_ImportLines();
            SetToolStripButtonStatus();
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }

        public override int Read(int intImportRunId)
        {
            // create controls which are not in the workflow

            gridImportLine = new TrlDesk_DataGridUnit_ImportLine(context);
            gridImportLine.Prepare();
            // Card and grid share one line table, so rows read below appear in the grid.
            sqlimportline = gridImportLine.sqlimportline;
            sqlimportline.panelformOwner_Actual = this;

            // read the sqlimportrun

            if (intImportRunId == 0)
                return 0;
            // Both reads run in one SQL group and use the same integer parameter s for the run id.
            SqlGroupOpen();
            ExtCore_SqlParm s = SqlGroupAddParm_Integer(intImportRunId);
            SqlGroupRead(sqlimportrun, sqlimportrun.SelectID_New(s));
            SqlGroupRead(sqlimportline, sqlimportline.SelectRowsForImportRun(s));
            SqlGroupClose();
            int intError = 0;
            // A missing run row shows a message and returns 1 instead of the error count.
            if (sqlimportrun.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Import run number " + sqlimportrun.RecordID.ToString() + " not found.");
                return 1;
            }
            // RecordID is set from the loaded row, and a row whose id differs from the requested
            // one is rejected with an exception.
            sqlimportrun.RecordID = sqlimportrun.ImportRunId.Data;
            if (sqlimportrun.ImportRunId.Data != intImportRunId)
                throw new ExtCore_Exception("id mismatch");

            return intError;
        }

        public void SetEnableEditStatus(
            int intOrderStatusId)
        {
        }

        public override void SetTitle()
        {
            // For an existing run with id 7 the title reads "Import run 7".
            if (CreateNewFlag)
                Text = "Create new order";
            else Text = "Import run " + sqlimportrun.ImportRunId.Data.ToString();

            // The title is copied to the hosting form and tree node only when they exist.
            if (formContainer != null)
                formContainer.Text = Text;
            if (WindowTreeNode != null)
                WindowTreeNode.Text = Text;
        }

        public override void SetToolStripButtonStatus()
        {
        }

        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
        }

        public override int Validate ()
        {
			return 0;
        }

        public override void VerifyParameters()
        {
        }
    }
}
