namespace TrlDeskNet
{
  public class TrlDesk_DataGridUnit_ContributionNotify : TrlDesk_DataGridUnit
  {
   public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
   public TrlCore.TrlCore_SqlTable_SoftCredit sqlcontributionnotify;

   public bool FlgReadOnly = false;

   //
   //*****************************************************
   // Creates the Notify Grid.
   //*****************************************************
   // Joined to the Contribution Id (FK)
   public TrlDesk_DataGridUnit_ContributionNotify(TrlCore.TrlCore_Context context) : base(context)
   {

   this.AllowExport = context.global.AllowExport;

   ShowToolStrip = true;
   AllowFormatSave = true;
   AllowFormatDefault = true;
   ShowNewButton = true;
   ShowIncludeColumn = true;
   ShowSortFilterFormatButtons = true;

   ShowSummary = true;
   MultiSelect = true;
   }

   //
   //***************************************************
   // ******** ACTION FUNCTIONS *************************
   //***************************************************
   //  This creates a new notify from scratch. We will
   //  first have to pick the voter.
   public override void ActionNew()
   {
   TrlDesk_Compact_EditContributionNotify editForm = null;
   TrlDesk_Compact_FindVoter find = null;
   try
   {

   find = new TrlDesk_Compact_FindVoter(context,this);
   find.LaunchAsModalDialog();
   if (find.DialogResult != System.Windows.Forms.DialogResult.OK) return;

   sqlcontributionnotify.SqlInitialize();
   sqlcontributionnotify.SoftCreditId.Data = 0; // Not saved.
   sqlcontributionnotify.LineCommand.Text = "Open";
   sqlcontributionnotify.Include.Data = true; /* Preload includes. */
   sqlcontributionnotify.ContributionId.Data = sqlcontribution.ContributionId.Data;
   sqlcontributionnotify.sqlvoter.CopySelected(find.sqlvoter,true,false);
   sqlcontributionnotify.sqlvoter.sqladdressHome.CopySelected(find.sqlvoter.sqladdressHome,true,false);

   // Ok, launch the edit form here.
   editForm = new TrlDesk_Compact_EditContributionNotify(context,formContainer);

   editForm.sqlcontributionnotify = sqlcontributionnotify;
   editForm.sqlcontribution = sqlcontribution;
   editForm.sqlvoter = find.sqlvoter;
   editForm.CreateNewFlag = true;

   System.Windows.Forms.DialogResult dresult =  editForm.LaunchAsModalDialog();

   if (dresult != System.Windows.Forms.DialogResult.OK) return;

   sqlcontributionnotify.CreateDataRow();

   PrepareSummaryGrid_Refresh();
   EventHandler_UpdateOccurred();

   }
   finally
   {
   if (find != null) find.FreeResources();
   if (editForm != null) editForm.FreeResources();
   }
   }



   // Backfill, if Contribution ID changes.
   //
   public void Backfill()
   {
   for (int i = 0; i < sqlcontributionnotify.dtable.Rows.Count; i++)
   {
  if (sqlcontributionnotify.GetData(i) != 0)
  throw new ExtCore.ExtCore_Exception(null,
  "C:\\Users\\developer\\source\\repos\\TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_ContributionNotify.CS",
  "Backfill", 91);
  sqlcontributionnotify.ContributionId.Data = sqlcontribution.ContributionId.Data;
  sqlcontributionnotify.SetData();
   }
   }
   public void CommitUpdates(ExtCore.ExtCore_SqlConn sqlconn)
   {
   sqlcontributionnotify.CommitUpdates(sqlconn);
   }
   public void InheritReadOnlyState(bool flgReadOnlyParent)
   {
   FlgReadOnly = flgReadOnlyParent;
   if (!context.global.AllowUpdate_Contribution)
   FlgReadOnly = true;
   if (FlgReadOnly)
   SetEnableState_NewButton(false);
   }


   public override void LoadData()
   {
   TrlDesk_Compact_LoadContributionNotifys findform =
   new TrlDesk_Compact_LoadContributionNotifys(context,this);

   findform.ContributionId = sqlcontribution.ContributionId.Data;
   findform.sqlcontributionnotify = sqlcontributionnotify;
   findform.LaunchAsModalDialog();
   findform.FreeResources();

   SetAutoSizeRowsAsAppropriate();
   PrepareSummaryGrid_Refresh();
   SetCaption();
   }


   // **************************************************************
   // ***** MODIFICATION AND UPDATE FUNCTIONS **********************
   // **************************************************************
   public void OnClickEdit(int intRow,int intId)
   {
   sqlcontributionnotify.GetDataThruView(intRow);

   TrlDesk_Compact_EditContributionNotify editForm =
   new TrlDesk_Compact_EditContributionNotify(context,formContainer);

   editForm.FlgReadOnly = FlgReadOnly;
   editForm.sqlcontributionnotify = sqlcontributionnotify;
   editForm.sqlcontribution = sqlcontribution;

   System.Windows.Forms.DialogResult dresult =  editForm.LaunchAsModalDialog();

   try
   {
   if (dresult != System.Windows.Forms.DialogResult.OK) return;

   if (editForm.DeleteRequested)
   {
  sqlcontributionnotify.DeleteCurrentDataRow();
  PrepareSummaryGrid_Size();
  PrepareSummaryGrid_Calculate();
  EventHandler_UpdateOccurred();
  return;
   }
   }
   finally
   {
   editForm.FreeResources();
   }

   sqlcontributionnotify.SetData();

   if (sqlcontributionnotify.IsModified())
   {
   //
   //  Only tell listeners about this if it has really changed.
   EventHandler_UpdateOccurred();
   }
   }
   //***************************************************
   // ******** PREPARATION *******************************
   //***************************************************
   public void Prepare()
   {
   Prepare_CreateTable();
   Prepare_Format(sqlcontributionnotify);

   CaptionText = "Notifications";

   PrepareSummaryGrid();
   PrepareHandlers();
   }

   public override ExtCore.ExtCore_SqlTable Prepare_CreateTable()
   {
   sqlcontributionnotify =
   Prepare_CreateTable_Static(context);
   return sqlcontributionnotify;
   }

   public static TrlCore.TrlCore_SqlTable_SoftCredit
   Prepare_CreateTable_Static(TrlCore.TrlCore_Context context)
   {
   TrlCore.TrlCore_SqlTable_SoftCredit sqlcontributionnotify =
   new TrlCore.TrlCore_SqlTable_SoftCredit(context);

   sqlcontributionnotify.Join_Voter();
   sqlcontributionnotify.JoinOuter_NotifyReason();
   sqlcontributionnotify.sqlvoter.JoinOuter_HomeAddress();
   return sqlcontributionnotify;
   }


   public override void Prepare_SetDataTableLinks()
   {

   sqlcontributionnotify.LineCommand.RegisterLink(
  new ExtCore.ExtCore_Delegate_OpenExisting(OnClickEdit),
  sqlcontributionnotify.SoftCreditId);

   sqlcontributionnotify.SetOwner(panelformOwner);
   sqlcontributionnotify.SetOrder(
  sqlcontributionnotify.sqlvoter.LastName,
  sqlcontributionnotify.sqlvoter.FirstName,
  sqlcontributionnotify.sqlvoter.MiddleName);
   }

   //*************************************************
   public override void Prepare_SystemFormat()
   {
   DeleteAllColumns();

   CreateIncludeColumn();
   CreateLinkColumn(sqlcontributionnotify.LineCommand,"Open",42);
   CreateTextBoxColumn(sqlcontributionnotify.SoftCreditId,"ID",1);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.ContactId,"Voter ID",1);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.LastName,"Last Name",80);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.FirstName,"First Name",80);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.MiddleName,"MI",25);

   Freeze();

   CreateCheckBoxColumn(sqlcontributionnotify.NotifyHousehold,"Notify House -hold",40);
   CreateTextBoxColumn(sqlcontributionnotify.sqlnotifyreason.Description,"Notify Type",120);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.Street,"Street",120);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.Street2,"Street 2",120);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.Street3,"Street 3",10);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.City,"City",90);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.State,context.globalLabel.General_State.Label,40);
   CreateTextBoxColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.ZipCode,context.globalLabel.General_Zip.Label,70);
   }

   //*************************************************
   public override void Prepare_SystemSelect()
   {
   Prepare_SystemSelect_Static(context,sqlcontributionnotify);
   }



   // Have to duplicate this so that donation notify tables will pull the correct data.
   public static void Prepare_SystemSelect_Static(
   TrlCore.TrlCore_Context context,
   TrlCore.TrlCore_SqlTable_SoftCredit sqlcontributionnotify)
   {
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.LineCommand);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.Include);

   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.SoftCreditId);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.ContactId);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.ContributionId);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.NotifyReasonId);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.NotifyHousehold);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlnotifyreason.Description);

   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.ContactId);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.LastName);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.FirstName);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.MiddleName);

   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.Street);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.Street2);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.Street3);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.City);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.State);
   sqlcontributionnotify.SelectColumn(sqlcontributionnotify.sqlvoter.sqladdressHome.ZipCode);
   }



   public void SetCaption()
   {
   int rc = GetRowCount();
   if (rc == 1)
   CaptionText = "Notifications [1 record found]";
   else
   CaptionText = "Notifications [" + rc.ToString() + " records found]";
   }
  }
}
