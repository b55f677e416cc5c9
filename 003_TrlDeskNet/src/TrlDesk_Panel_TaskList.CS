using System;

namespace TrlDeskNet;

public class TrlDesk_Panel_TaskList : TrlDesk_Panel
{
   public ExtDeskNet.ExtDesk_CheckBox ctlOpenItems;

   public ExtDeskNet.ExtDesk_DataGridUnit ctlTask;

   public ExtDeskNet.ExtDesk_Panel_Form PanelformOwner;

   public int DefaultAssignId = 0;

   public int DefaultAuthorId = 0;

   public int DefaultCategoryId = 0;

   public int DefaultProductId = 0;

   public int DefaultReleaseId = 0;

   public TrlDesk_Int_Card_Release FormcardRelease;

   public TrlCore.TrlCore_SqlTable_Task sqltask;

   public TrlDesk_Panel_TaskList(TrlCore.TrlCore_Context context, ExtDeskNet.ExtDesk_Panel_Form PanelformOwner)
      : base(context, PanelformOwner)
   {
      this.PanelformOwner = PanelformOwner;
   }

   public void ActionOpenExisting_Category(int intId)
   {
   }

   public void ActionOpenExisting_Employee(int intId)
   {
      ExtDeskNet.ExtDesk_Form formCard = new TrlDesk_Int_Card_Employee(context, intId, PanelformOwner);
      PanelformOwner.CallDialogDepending(formCard);
   }

   public void ActionOpenExisting_Product(int intId)
   {
   }

   public void ActionOpenExisting_Project(int intId)
   {
   }

   public void ActionOpenExisting_Release(int intId)
   {
   }

   public void ActionOpenExisting_Task(int intId)
   {
      TrlDesk_Card_Task cardTask = new(context, null);
      cardTask.RecordID = intId;

      cardTask.LaunchAsModalDialog();
      cardTask.FreeResources();
   }

   public void OnCheckOpenItems(object sender, EventArgs evArgs)
   {
   }

   public void OnClickNew(object sender, EventArgs evArgs)
   {
      TrlDesk_Card_Task cardTask = new(context, null);
      cardTask.DefaultProjectId = DefaultProductId;
      cardTask.DefaultReleaseId = DefaultReleaseId;
      cardTask.DefaultCategoryId = DefaultCategoryId;
      cardTask.DefaultAuthorId = DefaultAuthorId;
      cardTask.DefaultAssignId = DefaultAssignId;

      cardTask.LaunchAsModalDialog();
      cardTask.FreeResources();
   }

   public void OnClickSearch(object sender, EventArgs evArgs)
   {
      sqltask.Clear();
      sqltask.SqlLoad(null);
   }

   new public void PrepareControls()
   {
      ExtDeskNet.ExtDesk_Layout layout = OpenLayout();

      layout.OpenColumn();
      ctlTask = layout.CreateDataGridUnit(Width - 150, Height);
      ctlTask.AllowExport = context.global.AllowExport;
      ctlTask.PrepareBase();
      ctlTask.SetDataSource(sqltask);
      ExtDeskNet.ExtDesk_Control_ExtensionMethods.AnchorAllSides(ctlTask);
      ExtDeskNet.ExtDesk_Button button;

      // Format the grid according to the userid
      switch (context.global.UserId)
      {
         case 1:
         case 2:
         case 3:
         case 4:
            {
               PrepareGrid_Format1(ctlTask);
               break;
            }
         case 5:
            {
               PrepareGrid_Format1(ctlTask);
               break;
            }
         default:
            {
               PrepareGrid_Format1(ctlTask);
               break;
            }
      }

      layout.CloseColumn();
      layout.OpenColumn();

      layout.x = layout.x;
      layout.y += 10;
      ctlOpenItems = layout.CreateCheckBox("Open Tasks");
      ctlOpenItems.Width += 15;
      ctlOpenItems.RegisterCheckedChanged(OnCheckOpenItems);
      ctlOpenItems.Checked = true;

      layout.y += 8;
      button = layout.CreateButton("Search", OnClickSearch);
      ExtDeskNet.ExtDesk_Control_ExtensionMethods.AnchorTopRight(button);

      layout.NewLine();
      layout.y += 30;
      button = layout.CreateButton("New...", OnClickNew);
      ExtDeskNet.ExtDesk_Control_ExtensionMethods.AnchorTopRight(button);

      layout.CloseColumn();

      CloseLayout();

      ctlTask.PrepareHandlers();
   }

   public void PrepareGrid_Format1(ExtDeskNet.ExtDesk_DataGridUnit ctlTask)
   {
      ctlTask.CreateLinkColumn(sqltask.TaskId, "Key", 35, ActionOpenExisting_Task, sqltask.TaskId);
      ctlTask.CreateTextBoxColumn(sqltask.sqlproject.ProjectId, "Project ID", 0);
      ctlTask.CreateLinkColumn(sqltask.sqlproject.Description, "Project", 80, ActionOpenExisting_Project, sqltask.sqlproject.ProjectId);
      ctlTask.CreateTextBoxColumn(sqltask.sqlprojectcategory.ProjectCategoryId, "Project Category ID", 0);
      ctlTask.CreateLinkColumn(sqltask.sqlprojectcategory.Description, "Project Category", 150, ActionOpenExisting_Category, sqltask.sqlprojectcategory.ProjectCategoryId);
      ctlTask.CreateTextBoxColumn(sqltask.sqlproduct.ProductId, "Product ID", 0);
      ctlTask.CreateLinkColumn(sqltask.sqlproduct.Name, "Product", 80, ActionOpenExisting_Product, sqltask.sqlproduct.ProductId);
      ctlTask.CreateTextBoxColumn(sqltask.sqlrelease.ReleaseId, "Release ID", 0);
      ctlTask.CreateLinkColumn(sqltask.sqlrelease.ReleaseName, "Release", 80, ActionOpenExisting_Release, sqltask.sqlrelease.ReleaseId);
      ctlTask.CreateLinkColumn(sqltask.Description, "Description", 200, ActionOpenExisting_Task, sqltask.TaskId);
      ctlTask.Freeze();

      ctlTask.CreateTextBoxColumn_TranslateInteger(sqltask.TaskStatusId, "Status", 100, context.globalInternal.GetTaskStatus);
      ctlTask.CreateTextBoxColumn(sqltask.Priority, "Priority", 50);
      ctlTask.CreateTextBoxColumn(sqltask.ProjectedHours, "Hours", 50);
      ctlTask.CreateTextBoxColumn_Date(sqltask.DateCreated, "Created");
      ctlTask.CreateTextBoxColumn_Date(sqltask.DateStart, "Started");
      ctlTask.CreateTextBoxColumn_Date(sqltask.DateCompleted, "Completed");
      ctlTask.CreateTextBoxColumn(sqltask.Note, "Note", 200);

   }

   public void PrepareGrid_Format2(ExtDeskNet.ExtDesk_DataGridUnit ctlTask)
   {
      ctlTask.CreateLinkColumn("CL021503", "Key", 35);
      ctlTask.RegisterOpenExisting("CL021503", ActionOpenExisting_Task);

      ctlTask.CreateTextBoxColumn(sqltask.ProjectId, "", 0);
      ctlTask.CreateLinkColumn("CL021527", "Product", 80);
      ctlTask.RegisterOpenExisting("CL021531", ActionOpenExisting_Product);

      ctlTask.CreateTextBoxColumn(sqltask.ProjectCategoryId, "", 0);
      ctlTask.CreateLinkColumn("CL021520", "Category", 150);
      ctlTask.RegisterOpenExisting("CL021522", ActionOpenExisting_Category);

      ctlTask.CreateLinkColumn(sqltask.Description, "Description", 200);
      ctlTask.RegisterOpenExisting("CL021503", ActionOpenExisting_Task);
      ctlTask.Freeze();

      ctlTask.CreateLinkColumn(sqltask.ReleaseId, "Release", 60);
      ctlTask.RegisterTranslateIntegerHandler(context.globalInternal.GetRelease);
      ctlTask.RegisterOpenExisting(ActionOpenExisting_Release);

      ctlTask.CreateLinkColumn(sqltask.AuthorVoterId, "Author", 60);
      ctlTask.RegisterTranslateIntegerHandler(context.globalInternal.GetEmployee);
      ctlTask.RegisterOpenExisting(ActionOpenExisting_Employee);

      ctlTask.CreateLinkColumn(sqltask.AssignVoterId, "Assigned", 60);
      ctlTask.RegisterTranslateIntegerHandler(context.globalInternal.GetEmployee);
      ctlTask.RegisterOpenExisting(ActionOpenExisting_Employee);

      ctlTask.CreateTextBoxColumn_TranslateInteger(sqltask.TaskStatusId, "Status", 100, context.globalInternal.GetTaskStatus);
      ctlTask.CreateTextBoxColumn(sqltask.Priority, "Priority", 50);
      ctlTask.CreateTextBoxColumn(sqltask.ProjectedHours, "Hours", 50);
      ctlTask.CreateTextBoxColumn_Date(sqltask.DateCreated, "Created");
      ctlTask.CreateTextBoxColumn_Date(sqltask.DateStart, "Started");
      ctlTask.CreateTextBoxColumn_Date(sqltask.DateCompleted, "Completed");
      ctlTask.CreateTextBoxColumn(sqltask.Note, "Note", 200);
   }
}
