/*
 * Edits one product release record and imports a Visual Studio build folder into it as deploy
 * items. Read loads the release together with its tasks and deploy items. It also creates the two
 * grid units, whose tables then become sqltask and sqldeployitem, so Read must run before
 * PrepareControls and the tab-page builders. The toolbar button runs OnClick_ImportDeployment,
 * which checks the build version against the release name, may delete an earlier import, and calls
 * ImportAll inside an audit transaction. ImportAll walks the build directory recursively, storing
 * file bytes as deploy content rows and writing one deploy item per file or folder, linked to its
 * folder through ParentId.
 */
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using System.IO;

using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
	public class TrlDesk_Int_Card_Release : TrlDesk_Panel_Card
	{
		/// <summary>
		/// Exposes the base context as TrlCore_Context so this card can hand it to TrlCore tables
		/// and helpers without casting.
		/// </summary>
		public TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }
		/// <summary>
		/// Product given to a newly created release, and selected in the product combo when
		/// RecordID is 0.
		/// </summary>
		public int DefaultProductId { get; set; } = 0;
		/// <summary>
		/// Count of ImportAll calls currently on the stack: ImportAll raises it on entry and lowers
		/// it in its finally block.
		/// </summary>
		public int NestingDepth { get; set; } = 0;

		public ExtDesk_CheckBox ctlRdpRelease { get; set; }
		public ExtDesk_CheckBox ctlClickOnceRelease { get; set; }
		public ExtDesk_ComboBox ctlDefaultCategory { get; set; }
		public ExtDesk_ComboBox ctlProduct { get; set; }
		public ExtDesk_ToolStripButton ctlImportVSBuild  { get; set; }
		/// <summary>
		/// Created in Read, and Read also takes this grid's table as sqldeployitem, so both refer
		/// to the same rows.
		/// </summary>
		public TrlDesk_DataGridUnit_DeployItem DeployItemGrid { get; set; }
		/// <summary>
		/// Created in Read, and Read also takes this grid's table as sqltask, so the task hours and
		/// the Tasks page see the same rows.
		/// </summary>
		public TrlDesk_DataGridUnit_Task Datagridunittask { get; set; }

		public TrlCore_SqlTable_ProjectCategory sqlcategoryjoin { get; set; }
		public TrlCore_SqlTable_ProductInternal sqlproduct { get; set; }
		public TrlCore_SqlTable_ProductInternal sqlproductjoin { get; set; }
		public TrlCore_SqlTable_ProductRelease sqlrelease { get; set; }
		/// <summary>
		/// Read replaces this with the task grid's own table, so the instance made in the
		/// constructor is not the one later read or summed.
		/// </summary>
		public TrlCore_SqlTable_Task sqltask { get; set; }
		public TrlCore_SqlTable_DeployItem sqldeployitem { get; set; }
		public TrlDesk_Panel_TaskList PanelTaskList { get; set; }


		//Constructor
		public TrlDesk_Int_Card_Release(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{

			sqlcategoryjoin = new TrlCore_SqlTable_ProjectCategory(context);
			sqlproductjoin = new TrlCore_SqlTable_ProductInternal(context);
			sqlrelease = new TrlCore_SqlTable_ProductRelease(context);
			sqltask = new TrlCore_SqlTable_Task(context);
			
			WindowId = (int)TrlCore_Enum_Int_CardWin.Release;
			WindowPreferenceVersion = 1;

			IncludeTabControl = true;
			ShowDeleteButton = true;
			// sqltable is the base card's record table, and pointing it at sqlrelease makes the
			// release row this card's record.
			sqltable = sqlrelease;
			TreeNodeImage = ExtDesk_Icon.events16;
		}	


		//Actions
		public override void ActionApply()
		{
			StandardApply();
		}

		public override void ActionPrint()
		{
		}

		public override void ActionUpdate()
		{	
			StandardUpdate();
		}

//===============


		public void CreatePage_Deployment()
		{
			ExtDesk_TabPage ctl2  = CreateTabPage("Deployment");
			// DeployItemGrid exists only after Read has run, and the Id comes from the release row
			// Read loaded.
			DeployItemGrid.ReleaseId = sqlrelease.ReleaseId.Data;
			ctl2.PlacePanel(DeployItemGrid);
			DeployItemGrid.PrepareAfter();
			DeployItemGrid.SetCaptionWithCount("VS Build Items");
		}


		public void CreatePage_Task()
		{
			ExtDesk_TabPage ctl2  = CreateTabPage("Tasks");
			// For a new release both Ids come from the unsaved row;
			// Insert_AfterTransactionCommitted later hands the grid the real ReleaseId.
			Datagridunittask.ProductId = sqlrelease.ProductId.Data;
			Datagridunittask.ReleaseId = sqlrelease.ReleaseId.Data;
			ctl2.PlacePanel(Datagridunittask);
			Datagridunittask.PrepareAfter();
			Datagridunittask.SetCaptionWithCount("Tasks");
		}


		/// <summary>
		/// Recursively mirrors diSource into rows for the current release: each file becomes a
		/// content row plus an item, and each subdirectory becomes a folder item whose Id is passed
		/// as intParentId for its children. An intParentId of 0 marks the top level, where ParentId
		/// is left unset. All writes go through sqlconn, so the caller's transaction spans the
		/// whole tree.
		/// </summary>
		public void ImportAll(ExtCore_SqlConn sqlconn, DirectoryInfo diSource, int intParentId)
		{

			NestingDepth++;
			// Guard against runaway recursion: the top call runs at depth 1, so a directory 20 or
			// more levels below diSource pushes the depth past 20 and throws.
			if (NestingDepth > 20)
				throw new ExtCore_Exception("Nesting depth limit exceeded -- probably in a recursive loop.");

			try
			{
				// Process the list of files found in the directory.
				foreach (FileInfo file in diSource.GetFiles())
				{
					Byte[] aryContent = null;
					int intContentLength = 0;

					// The whole file is read into memory; a read returning fewer bytes than the
					// file length throws rather than storing partial content.
					FileStream fs = file.OpenRead();
					try
					{
						aryContent = new Byte[file.Length];
						intContentLength = fs.Read(aryContent, 0, (int)file.Length);
						if (intContentLength != file.Length)
							throw new ExtCore_Exception(null);
					}
					finally { fs.Close(); }

					int intByteSummaryValue = TrlCore_SqlTable_DeployContent.CalculateByteSummaryValue(context, aryContent);

					//Find existing row that is a match

					TrlCore_SqlTable_DeployContent sqlDeployContentNew = new TrlCore_SqlTable_DeployContent(context,true);
					// A content row counts as a match only when name, creation time, last-write
					// time, size and byte summary value all agree with this file.
					sqlDeployContentNew.AltWhere(sqlDeployContentNew.Name, "=", file.Name);
					sqlDeployContentNew.AltWhereAnd(sqlDeployContentNew.DateCreatedUTC, "=", file.CreationTimeUtc);
					sqlDeployContentNew.AltWhereAnd(sqlDeployContentNew.DateUpdatedUTC, "=", file.LastWriteTimeUtc);
					sqlDeployContentNew.AltWhereAnd(sqlDeployContentNew.ContentSize, "=", (int)file.Length);
					sqlDeployContentNew.AltWhereAnd(sqlDeployContentNew.ByteSummaryValue, "=", intByteSummaryValue);
	
					int intReadCount = sqlDeployContentNew.SqlReadConditional(sqlconn);
					if (intReadCount == 0)
					{
						if (!(ExtCore_ByteArray.IfEqual(context, sqlDeployContentNew.Content.Data_Actual, aryContent)))
							throw new ExtCore_Exception(null);
					}
					else

					{
						//Set changed value

						sqlDeployContentNew.Content.Data = aryContent;
						sqlDeployContentNew.ContentSize.Data = (int)file.Length;
						sqlDeployContentNew.ByteSummaryValue.Data = intByteSummaryValue;
						sqlDeployContentNew.DateCreatedUTC.Data = file.CreationTimeUtc;
						sqlDeployContentNew.DateUpdatedUTC.Data = file.LastWriteTimeUtc;
						

						sqlDeployContentNew.Name.Text = file.Name;

						sqlDeployContentNew.SqlInsert(sqlconn);
					}


					//Create new deploy item pointing to above Id
					TrlCore_SqlTable_DeployItem sqlDeployItem = new TrlCore_SqlTable_DeployItem(context, true);
					// Each file gets its own deploy item in the current release, pointing at the
					// content row handled above.
					sqlDeployItem.ReleaseId.Data = sqlrelease.ReleaseId.Data;
					sqlDeployItem.DeployContentId.Data = sqlDeployContentNew.DeployContentId.Data; 

					

				
					if (intParentId != 0)
						sqlDeployItem.ParentId.Data = intParentId;

					sqlDeployItem.Name.Text = file.Name;

					sqlDeployItem.SqlInsert(sqlconn);

					// One progress step per file row and per folder row, counted against the 1000
					// steps the caller opened.
					ProgressStep();

				}

				// Process the list of subdirectories.
				foreach (DirectoryInfo diSubDir in diSource.GetDirectories())
				{
					// The folder row is inserted before recursing, so the DeployItemId read after
					// SqlInsert can serve as the parent of everything inside it.
					TrlCore_SqlTable_DeployItem sqlDeployItem = new TrlCore_SqlTable_DeployItem(context, true);
					sqlDeployItem.ReleaseId.Data = sqlrelease.ReleaseId.Data;
					if (intParentId != 0)
						sqlDeployItem.ParentId.Data = intParentId;
					sqlDeployItem.Name.Text = diSubDir.Name;
					sqlDeployItem.IsFolder.Data = true;
					sqlDeployItem.SqlInsert(sqlconn);
					ProgressStep();

					ImportAll(sqlconn, diSubDir, sqlDeployItem.DeployItemId.Data);
				}
			}
			finally
			{
				// Runs on both normal exit and exceptions, so the depth counts only calls that are
				// still active.
				NestingDepth--;
			}
		}

		/// <summary>
		/// Import button handler: it validates the build, clears a previous import when that is
		/// allowed, then imports the fixed bin\Release folder under the user profile.
		/// </summary>
		public void OnClick_ImportDeployment(object sender, EventArgs e)
		{
			ExtCore_SqlConn sqlconn = null;
			String strPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			strPath = Path.Combine(strPath, @"source\Repos\Ext.TrailBlazer\TrailBlazer\bin\Release");
			String strVersion = ExtCore_FileVersionInfo.GetVersionNumber_Format_0_0_0000_000(context, strPath + @"\Trail_Blazer.exe");
			
			// The release name must equal the exe's formatted version string exactly; if it does
			// not, nothing is deleted or imported.
			if (strVersion != sqlrelease.ReleaseName.Text)
			{
				ExtDesk_MessageBox.DisplayError(this, "The version of Trail_Blazer.exe in the bin\\Release directory is " + strVersion + 
					" -- it does not match the name on this release record.");
				return;
			}


			DirectoryInfo diSource;
			// Existing deploy items mean a re-import. This is allowed only while the release has
			// no internal, beta or production date and is not flagged as an RDP desktop release.
			if (sqldeployitem.dtable.Rows.Count != 0)
			{
				if (!(!sqlrelease.RdpDesktopRelease.Data  && sqlrelease.BetaReleaseDate.NullValue && sqlrelease.InternalReleaseDate.NullValue &&
					sqlrelease.ReleaseDate.NullValue))
				{
					ExtDesk_MessageBox.DisplayError(this, "VS Build " + sqlrelease.ReleaseName.Text + " has already been imported.");
					return;
				}

				// Any answer other than OK leaves the earlier import in place.
				DialogResult rslt = ExtDesk_MessageBox.VerifyIntent(this, "VS Build " + sqlrelease.ReleaseName.Text + " has already been imported.  Do you wish to re-import the build?");
				if (rslt != DialogResult.OK)
					return;
			

			

				// Old items are deleted row by row in their own audit transaction, which is
				// committed before the new import starts.
				sqldeployitem.BeginAuditTran(ref sqlconn, sqldeployitem.TableId, 0,"Prepare for re-import by deleting previous import");
				
				for(int i=0;i<sqldeployitem.dtable.Rows.Count;i++)
				{
					sqldeployitem.GetData(i);
					sqldeployitem.SqlDelete(sqlconn, sqldeployitem.DeployItemId.Data);
				}



				sqldeployitem.CommitAuditTran(ref sqlconn);
			}

			diSource = new DirectoryInfo(strPath);
			ProgressOpen(1000);
			ProgressMessage("Importing VS Build ...");
			try
			{

				sqldeployitem.BeginAuditTran(ref sqlconn, sqldeployitem.TableId, 0, "Import Deployment");

				try
				{
					// Starts at the top level, with parent 0.
					ImportAll(sqlconn, diSource, 0);
				}
				catch (Exception ex)
				{
					// The catch does not rethrow, so unless ProcessException throws, the commit
					// and the success message below still run.
					context.global.ProcessException(ex);
				}


				sqldeployitem.CommitAuditTran(ref sqlconn);
			}
			finally { ProgressClose(); }

			ExtDesk_MessageBox.DisplayResult(this, "Deployment import successfully completed.");
		}



		//Customer methods
		public override void PrepareAfterLaunch()
		{			
			Datagridunittask.SetAutoSizeRowsAsAppropriate();
		}


		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{

			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);
			
			MenuButton_File.Add("Print Preview...", new EventHandler(OnClickPrintPreview));
			MenuButton_File.Add("Print...", new EventHandler(OnClickPrint));


			// A new release starts with the product supplied by the caller.
			if (CreateNewFlag)
			{
				sqlrelease.ProductId.Data = DefaultProductId;
			}

			layout.x += 10;
			layout.y += 10;

			layout.OpenColumn(140);

			ExtDesk_GroupBox ctlGroup1 = layout.OpenGroup("Release");
			ctlProduct = layout.CreateComboBox("Product", 220, 100, sqlrelease.ProductId);
			TrlDesk_Int_SqlTableExtension_Product.LoadComboBox(context, ctlProduct);
			layout.CreateTextBox("Release", 220, sqlrelease.ReleaseName, true, 0, 0);
			layout.CreateDateTimePicker("Date Started", 220, sqlrelease.StartDate);
			layout.CreateDateTimePicker("Date Released Internal", 220, sqlrelease.InternalReleaseDate);
			layout.CreateDateTimePicker("Date Released Beta", 220, sqlrelease.BetaReleaseDate);
			layout.CreateDateTimePicker("Date Released Production", 220, sqlrelease.ReleaseDate);
			layout.CreateDateTimePicker("Date Retired", 220, sqlrelease.RetirementDate);

			layout.y += 5;

			decimal decTaskHour = PrepareControls_GetTaskHour();

			
			// The ClickOnce and RDP check boxes are created only for the TrailBlazer application
			// product; for other products ctlClickOnceRelease and ctlRdpRelease stay null.
			if (sqlrelease.ProductId.Data == (int)ExtCore_Enum_ApplId.Appl_TrailBlazer)
			{
				ctlClickOnceRelease = layout.CreateCheckBox("ClickOnce desktop release", 250, sqlrelease.ClickOnceDesktopRelease);
				ctlRdpRelease = layout.CreateCheckBox("RDP desktop release", 250, sqlrelease.RdpDesktopRelease);
			}
			



			layout.CloseGroup();
			layout.CloseColumn();
			layout.OpenColumn();

			ExtDesk_GroupBox ctlGroup2 = layout.OpenGroup("Public Release Notes" );
			layout.CreateLabel("This notes are for public web display, DO NOT put private or customer information here ever!", 175, 45 );
			ExtDesk_RichTextBox ctlNote = layout.CreateRichTextBox(625, 170 , sqlrelease.Note );
			layout.CloseGroup();
			layout.CloseColumn();

			layout.SyncHeights(ctlGroup1, ctlGroup2);

			CreatePage_Task();
			CreatePage_Deployment();
					
			// RecordID 0 means no stored release: the product combo is set to DefaultProductId
			// while Initializing is true, and the title shows create mode.
			if (sqlrelease.RecordID == 0)
			{
				Initializing = true;
					
				ctlProduct.SetIndex_Id(this.DefaultProductId);
				
				Initializing = false;
				Text = "Create New Release";
			}
			else
			{
				Initializing = true;
		

				Initializing = false;
				Text = sqlrelease.ReleaseName.Text;
			}

			// Product is locked on every card, new or existing, after the combo has been set.
			ctlProduct.ReadOnly = true;
		}

		/// <summary>
		/// Sums ProjectedHours over the task rows loaded by Read, skipping those with Completed
		/// status; for example, open tasks of 3 and 2 hours plus a completed 5-hour task give 5.
		/// </summary>
		public decimal PrepareControls_GetTaskHour()
		{
			decimal decTotalTaskHour = 0m;
			for (int i = 0; i < sqltask.dtable.Rows.Count; i++)
			{
				sqltask.GetData(i);
				if (sqltask.TaskStatusId.Data == (int)TrlCore_Enum_TaskStatus.Completed)
					continue;
				decTotalTaskHour += sqltask.ProjectedHours.Data;
			}


			return decTotalTaskHour;

		
		}

		public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
		{
			toolstrip.AddSeparator();

			String strHelp = "Import Visual Studio Build.";
			ctlImportVSBuild = toolstrip.AddButton("Import VS Build", strHelp, ExtDesk_Icon.web_upload16, new EventHandler(OnClick_ImportDeployment));
		}




		/// <summary>
		/// Sets up columns and both grids even for Id 0, so a new card still has the tables
		/// PrepareControls needs; only a nonzero Id reads data. Returns 0 on success and 1 when the
		/// release is not found.
		/// </summary>
		public override int Read(int intId)
		{
			sqlrelease.SelectColumn(sqlrelease.ReleaseId);
			sqlrelease.SelectColumn(sqlrelease.ProductId);
			sqlrelease.SelectColumn(sqlrelease.ReleaseName);
			sqlrelease.SelectColumn(sqlrelease.Note);
			sqlrelease.SelectColumn(sqlrelease.InternalReleaseDate);
			sqlrelease.SelectColumn(sqlrelease.BetaReleaseDate);
			sqlrelease.SelectColumn(sqlrelease.ReleaseDate);
			sqlrelease.SelectColumn(sqlrelease.StartDate);
			sqlrelease.SelectColumn(sqlrelease.DefaultCategoryId);
			sqlrelease.SelectColumn(sqlrelease.RetirementDate);
			sqlrelease.SelectColumn(sqlrelease.ClickOnceDesktopRelease);
			sqlrelease.SelectColumn(sqlrelease.RdpDesktopRelease);
			sqlrelease.CreateDataTable();


			Datagridunittask = new TrlDesk_DataGridUnit_Task(context);
			Datagridunittask.panelformOwner = this;
			Datagridunittask.Prepare();
			
			// From here on sqltask is the grid's table, which the group read below fills.
			sqltask = Datagridunittask.sqltask;


			DeployItemGrid = new TrlDesk_DataGridUnit_DeployItem(context);
			DeployItemGrid.panelformOwner = this;
			DeployItemGrid.Prepare();
			
			sqldeployitem = DeployItemGrid.sqldeployitem;

			if (intId == 0)
				return 0;

			//Read records
			int rc;

			// The release, its tasks and its deploy items are read in one group that shares the Id
			// parameter sqlp1.
			base.SqlGroupOpen();
			var sqlp1 = base.SqlGroupAddParm_Integer(intId);
			base.SqlGroupRead(sqlrelease, sqlrelease.SelectID_New(sqlp1));
			String str1;

			str1 = "";

			base.SqlGroupRead(sqltask, sqltask.SelectRowsForRelease(sqlp1,str1));
			
			base.SqlGroupRead(sqldeployitem, sqldeployitem.SelectRowsForRelease(sqlp1, null));
			


			base.SqlGroupClose();
			sqlrelease.RecordID = sqlrelease.ReleaseId.Data;
			rc = 0;

			if (sqlrelease.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Release number " + intId.ToString() + " not found.");
				rc = 1;
			}

			return rc;

		}

		public override void Insert_AfterTransactionCommitted()
		{
			// After the insert, the new ReleaseId goes to the task grid, which was prepared with
			// the pre-insert value.
			Datagridunittask.ReleaseId = sqlrelease.ReleaseId.Data;
		}



	}
}
