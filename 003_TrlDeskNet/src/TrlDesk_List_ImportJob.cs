/*
 * Lists import jobs with their type, status, latest run, upload dates, line counts and submitting
 * user. The constructor binds the import job table and joins the status, type, run and user
 * tables, whose fields SetHeading and SetSqlSelect then use. ActionOpenNew runs an upload dialog
 * seeded with DefaultImportType and resizes the summary grid after a confirmed upload. A
 * developer-only File menu item deletes every job and run. It drops and recreates the dependent
 * tables on one bulk connection, then refreshes the list.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	// Import Job List
	public class TrlDesk_List_ImportJob : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }

		/// <summary>
		/// The import type preselected in the upload dialog. Launch sets it to BallotData
		/// explicitly, the same as this default.
		/// </summary>
		public TrlCore_Enum_ImportType DefaultImportType = TrlCore_Enum_ImportType.BallotData;

		public TrlDesk_List_ImportJob(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			EnableMenuFile = true;
			ShowSummary_Total = true;
			AllowExport = context.global.AllowExport;

			sqlimportjob = new TrlCore_SqlTable_ImportJob(context);
			sqltable = sqlimportjob;
			TreeNodeImage = ExtDesk_Icon.verify_document_16;

			// foreign key join to import job status
			sqlimportjob.Join_ImportJobStatus();
			// Type uses the plain join method, while run and user below use the outer-join
			// methods.
			sqlimportjob.Join_ImportType();
			sqlimportjob.JoinOuter_ImportRun();
			sqlimportjob.JoinOuter_SubmittedByUser();

			LaunchTitle = "Import Job List";
			LaunchProgressMessage = "Preparing import job list...";
		}

		public override void ActionOpenNew()
		{
			TrlDesk_Compact_UploadImportJob importupload = new TrlDesk_Compact_UploadImportJob(context, this) { DefaultImportType = this.DefaultImportType };
			// The upload dialog is handed this list's own table object.
			importupload.sqlimportjobCaller = sqlimportjob;
			try
			{
				DialogResult resulthere = importupload.LaunchAsModalDialog();
				if (resulthere == DialogResult.OK)
				{
					// Only an OK result resizes the summary grid; any other result leaves it
					// unchanged.
					DataGridUnit.PrepareSummaryGrid_Size();
				}
			}
			finally
			{
				importupload.FreeResources();
			}
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			ExtDesk_Panel_List list;
			// A sender that is not a form still supplies the context, but the list is then created
			// with a null creator form.
			if (sender is ExtDesk_Form)
				list = new TrlDesk_List_ImportJob(context, (ExtDesk_Form)sender) { DefaultImportType = TrlCore_Enum_ImportType.BallotData };
			else
				list = new TrlDesk_List_ImportJob(context, null) { DefaultImportType = TrlCore_Enum_ImportType.BallotData };
			list.LaunchAsMDIForm(true, null);
		}

		void OnClickDeleteAll(object sender, EventArgs args)
		{
			// There are two confirmations, and any answer other than OK at either one returns
			// before a connection is opened.
			DialogResult var = ExtDesk_MessageBox.VerifyIntent(this,
				"This function will delete ALL import jobs.  Note: this operation CANNOT be reversed.  Do you wish to proceed?");
			if (var != DialogResult.OK)
				return;

			var = ExtDesk_MessageBox.VerifyIntent(this, "Are you absolutely sure?");
			if (var != DialogResult.OK)
				return;

			// Every step below shares this one connection, which is closed in finally.
			// ActionRefresh runs only if nothing threw.
			ExtCore_SqlConn sqlconn = OpenBulkConnection(sqlimportjob.sqldatabase, "Delete all import jobs");

			try
			{
				sqlimportjob.DeleteConstraints(sqlconn);


				TrlCore_SqlTable_ImportLine importline = new TrlCore_SqlTable_ImportLine(context);
				// A failed drop, such as for a table that is already missing, is ignored; the
				// SqlCreate calls further down build the table again.
				try { importline.SqlDrop(sqlconn); }
				catch { }

				TrlCore_SqlTable_ImportJobColumn importjobcolumn = new TrlCore_SqlTable_ImportJobColumn(context);
				try { importjobcolumn.SqlDrop(sqlconn); }
				catch { }

				TrlCore_SqlTable_ImportMap importmap = new TrlCore_SqlTable_ImportMap(context);
				try { importmap.SqlDrop(sqlconn); }
				catch { }

				TrlCore_SqlTable_ImportRun importrun = new TrlCore_SqlTable_ImportRun(context);
				importrun.DeleteConstraints(sqlconn);

				sqlimportjob.DeleteConstraints(sqlconn);

				// The where clause is id <> 0, so a row with id 0 survives the delete while ids
				// such as 1 or 57 are removed.
				importrun.Where(importrun.ImportRunId, "<>", 0);
				importrun.SqlDelete(sqlconn);

				sqlimportjob.Where(sqlimportjob.ImportJobId, "<>", 0);
				sqlimportjob.SqlDelete(sqlconn);


				// re-created dependent tables
				importjobcolumn.SqlCreate(sqlconn);
				importmap.SqlCreate(sqlconn);
				importline.SqlCreate(sqlconn);

				// Indexes are added only once all three dependent tables exist again, and
				// constraints only after all the indexes.
				sqlimportjob.CreateIndexes(sqlconn, false);
				importrun.CreateIndexes(sqlconn, false);
				importjobcolumn.CreateIndexes(sqlconn, false);
				importline.CreateIndexes(sqlconn, false);

				sqlimportjob.CreateConstraints(sqlconn, false);
				importrun.CreateConstraints(sqlconn, false);
				importjobcolumn.CreateConstraints(sqlconn, false);
				importline.CreateConstraints(sqlconn, false);
			}
			finally
			{
				sqlconn.Close();
			}

			ActionRefresh();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Import Jobs");
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// The destructive menu item appears only when the context's global Developer flag is
			// set.
			if (context.global.Developer)
			{
				menufileinternalsi.Add("Delete ALL import jobs", OnClickDeleteAll);
			}
		}

		public override void SetHeading()
		{
			DeleteAllColumns();

			CreateIncludeColumn();
			CreateLinkColumn(sqlimportjob.ImportJobId, "Job ID", 50);
			CreateLinkColumn(sqlimportjob.FileName, "Job Name", 120);
			// Columns from the joined type, status and user tables are read through the sub-table
			// objects on sqlimportjob.
			CreateTextBoxColumn(sqlimportjob.sqlimporttype.Description, "Import Type", 100);
			CreateTextBoxColumn(sqlimportjob.sqlimportjobstatus.ImportJobStatus, "Status", 100);
			CreateTextBoxColumn(sqlimportjob.LatestImportRunId, "Last Run", 60);
			CreateTextBoxColumn_Date(sqlimportjob.DateUploadStarted, "Date Upload Started");
			CreateTextBoxColumn_Date(sqlimportjob.DateUploadCompleted, "Date Upload Completed");
			// Format0 columns are used for the numeric sizes and counts.
			CreateTextBoxColumn_Format0(sqlimportjob.FileSize, "File Size", 80);
			CreateTextBoxColumn_Format0(sqlimportjob.LinesInFile, "File Lines", 80);
			CreateTextBoxColumn_Format0(sqlimportjob.LinesUploaded, "Lines Uploaded", 80);
			CreateTextBoxColumn_Format0(sqlimportjob.NumberRuns, "Number Runs", 80);
			CreateTextBoxColumn_Format0(sqlimportjob.LinesImported, "Lines Imported", 80);
			CreateTextBoxColumn_Format0(sqlimportjob.LinesWithErrors, "Lines W/Errors", 80);
			CreateTextBoxColumn(sqlimportjob.sqluser.UserName, "Submitted by", 120);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			// The processing dates and several id fields are fetched here but get no grid column
			// in SetHeading.
			SelectColumn(sqlimportjob.Include);
			SelectColumn(sqlimportjob.ImportJobId);
			SelectColumn(sqlimportjob.FileName);
            SelectColumn(sqlimportjob.DateUploadStarted);
            SelectColumn(sqlimportjob.DateUploadCompleted);
            SelectColumn(sqlimportjob.DateProcessingStarted);
            SelectColumn(sqlimportjob.DateProcessingCompleted);
            SelectColumn(sqlimportjob.FileSize);
            SelectColumn(sqlimportjob.ImportJobStatusId);
            SelectColumn(sqlimportjob.ImportTypeId);
            SelectColumn(sqlimportjob.LatestImportRunId);
            SelectColumn(sqlimportjob.LinesInFile);
            SelectColumn(sqlimportjob.LinesUploaded);
            SelectColumn(sqlimportjob.NumberRuns);
            SelectColumn(sqlimportjob.LinesImported);
            SelectColumn(sqlimportjob.LinesWithErrors);
            SelectColumn(sqlimportjob.sqlimporttype.Description);
            SelectColumn(sqlimportjob.sqlimportjobstatus.ImportJobStatus);
            SelectColumn(sqlimportjob.sqlimportrun.ImportRunId);
            SelectColumn(sqlimportjob.sqluser.UserId);
            SelectColumn(sqlimportjob.sqluser.UserName);
        }
    }
}
