/*
 * Shows an editable card for one internal product record: the product's name, default release and
 * notes, a Releases tab and a print action. Read fills the product table and builds the release
 * grid unit, taking its release table as this card's own, so Read must run before PrepareControls.
 * PrepareControls and LoadReleases then use that release data for the default-release combo box
 * and the Releases page. The task table is shared with the optional task-list page, and
 * ActionPrint reads that table's rows and strWhere when it builds a report.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    //===================================================================
    public class TrlDesk_Int_Card_Product : TrlDesk_Panel_Card
    {
        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        public ExtDesk_ComboBox ctlDefaultRelease { get; set; }
        public ExtDesk_DataGridUnit ctlCategory { get; set; }
        public ExtDesk_DataGridUnit ctlRelease { get; set; }
        public ExtDesk_TabPage TabpageCategory { get; set; }
        public ExtDesk_TabPage TabpageRelease { get; set; }
        public TrlDesk_DataGridUnit_Release Datagridunitrelease { get; set; }

        public TrlDesk_Int_Card_Release FormCardRelease { get; set; }

        public TrlCore_SqlTable_ProjectCategory sqlcategory { get; set; }
        public TrlCore_SqlTable_ProductInternal sqlproduct { get; set; }
        public TrlCore_SqlTable_ProductRelease sqlrelease { get; set; }
        public TrlCore_SqlTable_Task sqltask { get; set; }

        public TrlDesk_Panel_TaskList PanelTaskList { get; set; }

        //===============================================================
        public TrlDesk_Int_Card_Product(TrlCore_Context context, object objCreator) : base( context, objCreator )
        {
            // Each table wrapper gets this card's context; sqlrelease is replaced in Read by the
            // release grid unit's own table.
            sqlcategory = new TrlCore_SqlTable_ProjectCategory(context);
            sqlproduct = new TrlCore_SqlTable_ProductInternal(context);
            sqlrelease = new TrlCore_SqlTable_ProductRelease(context);
            sqltask = new TrlCore_SqlTable_Task(context);

            WindowId = 52141;
            WindowPreferenceVersion = 1;
            IncludeTabControl = true;
            ShowCancelButton = true;
            ShowDeleteButton = true;
            ShowPrintButton = true;
            // Sets the base panel's table to the product table, which the standard apply and
            // update calls below rely on.
            sqltable = sqlproduct;

            TreeNodeImage = ExtDesk_Icon.events16;
        }

        //==== MENU ACTIONS ================================
        //-------------------------------------------------------------------
        public override void ActionApply()
        {
         	// Saving is left entirely to the base class's standard apply logic for the product
         	// table.
         	base.StandardApply();
        }

        //-------------------------------------------------------------------
        public void ActionOpenExisting_Category(int intId)
        {
        }

        //-------------------------------------------------------------------
        public void ActionOpenExisting_Release(int intId)
        {
           // The release card is opened non-modally as an MDI child, and PrepareAfterLaunch runs
           // only after it is launched.
           TrlDesk_Int_Card_Release card = new TrlDesk_Int_Card_Release(this.context, this);

           card.RecordID = intId;
           card.LaunchAsMDIForm();
           card.PrepareAfterLaunch();
        }

        //-------------------------------------------------------------------
        public override void ActionPrint()
        {
          int reportId;

          // An empty task table only asks for confirmation; answering Yes still goes on to the
          // report choice.
          if (sqltask.dtable.Rows.Count <= 0)
          {
            DialogResult result = MessageBox.Show("No Task's selected, continue?", "Warning",MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);

            if (result == DialogResult.No)
            {
              return;
            }
          }

          TrlDesk_Int_Form_Select_ReportType_Product form = new TrlDesk_Int_Form_Select_ReportType_Product(context, this);

          DialogResult d = form.LaunchAsModalDialog();

          // The finally frees the dialog on every path, including the early return on Cancel, so
          // reportId is only read after an OK choice has assigned it.
          try
          {
            if (d != DialogResult.OK)
            {
               return;
            }

            reportId = form.ctlListBox.GetId();
          }
          finally
          {
            form.FreeResources();
          }


          // The id returned by the dialog's list box picks the report class; both known reports
          // copy strWhere from this card's task table and inherit its preview setting.
          switch (reportId)
          {
          case 9112:
            {
              TrlDesk_Int_Print_Product_Simple_Task_Assigned report = new TrlDesk_Int_Print_Product_Simple_Task_Assigned(context);

              report.sqlTask.strWhere = sqltask.strWhere;
              report.formParent = this.formContainer;
              report.PreviewBeforePrinting = this.PreviewBeforePrinting;
              report.Launch();
            }
            break;

          case 9113:
            {
              TrlDesk_Int_Print_Product_Simple_Task_Status report = new TrlDesk_Int_Print_Product_Simple_Task_Status(context);

              report.sqlTask.strWhere = sqltask.strWhere;
              report.PreviewBeforePrinting = this.PreviewBeforePrinting;
              report.formParent = this.formContainer;
              report.Launch();
            }
            break;

          default:
            {
              // Any other id only shows a message, and nothing is printed.
              MessageBox.Show("Unexpected report type selection, report id = " + reportId.ToString());
            }
            break;
          }
        }

        //-------------------------------------------------------------------
        public override void ActionUpdate()
        {
         	// Updating, like applying, is handled by the base class's standard routine.
         	base.StandardUpdate();
        }

        //-----------------------------------------------------------
        public void CreatePage_Category()
        {
             TabpageCategory = CreateTabPage("Categories");

             ExtDesk_Layout layout = TabpageCategory.OpenLayout();

             // The grid is 200 pixels narrower than the tab, leaving room on the right for the New
             // button anchored top-right.
             ctlCategory = layout.CreateDataGridUnit(TabpageCategory.Width - 200,TabpageCategory.Height);

             ctlCategory.AllowExport = context.global.AllowExport;
             ctlCategory.PrepareBase();

             ctlCategory.SetDataSource(sqlcategory);
             ctlCategory.AnchorAllSides();
             // The grid is read-only; rows are opened through the Name link column, which goes to
             // ActionOpenExisting_Category.
             ctlCategory.ReadOnly = true;
             ctlCategory.CreateTextBoxColumn(sqlcategory.ProjectCategoryId, "Key", 50);
             ctlCategory.CreateLinkColumn(sqlcategory.Description, "Name", 220);
             ctlCategory.RegisterOpenExisting("CL021518", ActionOpenExisting_Category);

             layout.y += 8;

             ExtDesk_Button ctl = layout.CreateButton("New...", OnClickNew_Category);
             ctl.AnchorTopRight();

             // Handlers are prepared last, after the data source, columns and open-existing
             // callback are set.
             ctlCategory.PrepareHandlers();
        }


        //-----------------------------------------------------------
        public void CreatePage_Release()
        {
            TabpageRelease = CreateTabPage("Releases");

            // Datagridunitrelease is only assigned in Read, so this page needs Read to have run;
            // the product id comes from the product row already loaded.
            Datagridunitrelease.ProductId = sqlproduct.ProductId.Data;

            TabpageRelease.PlacePanel(Datagridunitrelease);

            Datagridunitrelease.PrepareAfter();
            Datagridunitrelease.SetCaptionWithCount("Releases");
        }

        //-----------------------------------------------------------
        public void CreatePage_Task()
        {
            ExtDesk_TabPage page_task = CreateTabPage("Tasks");

            // A new task-list panel is built each time this page is created, replacing any earlier
            // PanelTaskList.
            PanelTaskList = new TrlDesk_Panel_TaskList(context, this);

            page_task.PlacePanel(PanelTaskList);

            PanelTaskList.DefaultProductId = sqlproduct.ProductId.Data;
            // The panel gets this card's own task table, so ActionPrint later sees the same rows
            // and strWhere that the panel uses.
            PanelTaskList.sqltask = sqltask;
            PanelTaskList.PrepareControls();

        }

        //-----------------------------------------
        private void LoadReleases()
        {
            int  k;
            // GetData(k) loads row k into the column fields before its name and id are read; an
            // empty release table leaves the combo box with no entries.
            for (k=0;k<sqlrelease.dtable.Rows.Count;k++)
            {
                sqlrelease.GetData(k);

                ctlDefaultRelease.Add(sqlrelease.ReleaseName.Text,sqlrelease.ReleaseId.Data);
            }
        }

        //-----------------------------------------------------------
        public void OnClickNew_Category(object sender, EventArgs evArgs)
        {
        }

        //----------------------------------
        public void OnClickNew_Release(object sender, EventArgs evArgs)
        {
             TrlDesk_Int_Card_Release card = new TrlDesk_Int_Card_Release(context, this);

             // The new release card gets this card's product table and is shown modally, unlike
             // opening an existing release.
             card.sqlproduct = sqlproduct;
             card.LaunchAsModalDialog();
        }

        //-----------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Both print menu items are added to the File menu before the layout is built.
            MenuButton_File.Add("Print Preview...", new EventHandler(OnClickPrintPreview));
            MenuButton_File.Add("Print...", new EventHandler(OnClickPrint));

            layout.x += 10; layout.y += 10;

            Text = sqlproduct.Name.Text;

            layout.OpenColumn();
            ExtDesk_GroupBox ctlgroup = layout.OpenGroup("Product");

            layout.CreateTextBox("Name", 220, sqlproduct.Name, true);
            // The combo box is bound to DefaultReleaseId and then filled from the release rows
            // that Read loaded.
            ctlDefaultRelease = layout.CreateComboBox("Default Release", 220, 14, sqlproduct.DefaultReleaseId);
            LoadReleases();

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();
            ExtDesk_GroupBox ctlgroupnote = layout.OpenGroup("Notes");
            layout.CreateRichTextBox(400, 170, sqlproduct.Note);
            layout.CloseGroup();
            layout.CloseColumn();

            // The Product and Notes groups are given matching heights so the two columns line up.
            layout.SyncHeights(ctlgroup, ctlgroupnote);

            // Release Page
            this.CreatePage_Release();

        }

        //-----------------------------------------
        public override int Read(int intId)
        {
            int status = 0;

            // Only these four product columns are selected before the data table is created.
            sqlproduct.SelectColumn(sqlproduct.ProductId);
            sqlproduct.SelectColumn(sqlproduct.Name);
            sqlproduct.SelectColumn(sqlproduct.Note);
            sqlproduct.SelectColumn(sqlproduct.DefaultReleaseId);
            sqlproduct.CreateDataTable();

            // The release grid unit is built here rather than in CreatePage_Release so that its
            // release table exists before the product's releases are read and before LoadReleases
            // runs.
            Datagridunitrelease = new TrlDesk_DataGridUnit_Release(context);
            Datagridunitrelease.panelformOwner = this;
            Datagridunitrelease.Prepare();
            sqlrelease = Datagridunitrelease.sqlrelease;
            sqlrelease.panelformOwner_Actual = this;

            // Id 0 stops before any query, so the product and release tables stay empty and the
            // result is 0.
            if (intId == 0)
            {
                return 0;
            }

            SqlGroupOpen();
            // One integer parameter holding intId is shared by both queries in the group: the
            // product row and that product's releases.
            ExtCore_SqlParm parm_product = SqlGroupAddParm_Integer(intId);

            SqlGroupRead(sqlproduct,sqlproduct.SelectID_New(parm_product));

            SqlGroupRead(sqlrelease,sqlrelease.SelectRowsForProduct(parm_product, true));
            SqlGroupClose();

            // RecordID is taken from the loaded row's ProductId.
            sqlproduct.RecordID = sqlproduct.ProductId.Data;

            status = 0;
            // A missing product gives a message and status 1; a found product returns 0.
            if (sqlproduct.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Product number " + intId .ToString() + " not found.");
                status = 1;
            }
            return status;

        }
    }
}
