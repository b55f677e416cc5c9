/*
 * Lists format detail lines joined to their format headers in an editable MDI panel, and offers a
 * File menu Delete that removes the rows marked in the include column. The table object is created
 * and joined in PrepareData, so the heading, the select list and the delete handler all rely on
 * PrepareData having run first. OnClickDelete confirms the count and makes sure the ID column is
 * loaded. It then walks the rows from last to first, deleting each included row in its own audited
 * transaction, and reports the total at the end.
 */
namespace ExtDeskNet
{
	using System;
	using System.Windows.Forms;

	using ExtCore;


	public	class ExtDesk_List_FormatDetail : ExtDesk_Panel_List
	{
		/// <summary>
		/// Null until PrepareData creates it; the constructor does not set it.
		/// </summary>
		private ExtCore_SqlTable_FormatDetail		sqlformatdetail;
		////////////////////////////////////////////////////////////////
		public ExtDesk_List_FormatDetail
		(
			ExtCore_Context						context
		)
		////////////////////////////////////////////////////////////////
			:
			base(context)
		{
			this.EnableMenuFile						=	true;
			this.TreeNodeImage						=	ExtDesk_Icon.pricelist16;
			this.LaunchTitle						=	"Format Detail List";
			this.LaunchProgressMessage				=	"Preparing format detail list...";
		}


		////////////////////////////////////////////////////////////////
		public static void Launch
		(
			object							sender,
			EventArgs						eventargs
		)
		////////////////////////////////////////////////////////////////
		{
			ExtDesk_Form					creator		=	(ExtDesk_Form)sender;
			ExtDesk_List_FormatDetail		list		=	new ExtDesk_List_FormatDetail(creator.context);
			list.formCreator						=	creator;
			list.LaunchAsMDIForm(true,null);
		}


		////////////////////////////////////////////////////////////////
		public void OnClickDelete
		(
			object							sender,
			EventArgs						evArgs
		)
		////////////////////////////////////////////////////////////////
		{
			ExtCore_SqlConn					sqlconn					=	null;
			int								s;
			int								intDetailDeleteCount	=	0;
			DialogResult					dialogresult;

			// The message uses the included count, so the user sees how many marked lines will be
			// deleted before anything is loaded or deleted.
			dialogresult					=	ExtDesk_MessageBox.VerifyIntent(this,sqlformatdetail.GetIncludedCount().ToString() + " format detail lines will be deleted.");
			if (dialogresult == DialogResult.Cancel)
			{
				return;
			}

			// Makes sure the FormatDetailId column is present in the loaded data, since each
			// delete is keyed on it; the user can cancel this step, which ends the action with
			// nothing deleted.
			sqlformatdetail.EnsureDataPresentOpen();
			sqlformatdetail.EnsureSelected(sqlformatdetail.FormatDetailId);
			sqlformatdetail.EnsureDataPresentClose();
			if (sqlformatdetail.EnsureDataPresentCancelled)
			{
				return;
			}

			ProgressOpen(sqlformatdetail.ViewRowCount);
			try
			{
				// Walking backwards keeps the indexes of rows not yet visited valid when
				// DeleteCurrentDataRow removes a row; with 5 rows, the loop visits 4, 3, 2, 1, 0.
				for (s=sqlformatdetail.dtable.Rows.Count-1;s>=0;s--)
				{
					// Rows for which GetData(s) returns nonzero are skipped without a progress
					// step; the later reads of RowIncluded and FormatDetailId.Data take no index,
					// so they refer to the row GetData loaded.
					if (sqlformatdetail.GetData(s)!=0)
					{
						continue;
					}
					ProgressStep();
					ExtCore_Application.DoEvents(context);
					// Cancelling stops the loop; rows already deleted stay deleted, because each
					// was committed on its own.
					if (ProgressCancel)
					{
						break;
					}

					string						statusmessage	=	"Deleting format detail line -- " + s.ToString() + " records processed, " + intDetailDeleteCount.ToString() + " records deleted.";
					ProgressMessage(statusmessage);

					if (sqlformatdetail.RowIncluded)
					{
						// Each deletion runs in its own audit transaction through the shared
						// sqlconn reference; the row is then removed from the grid's data and
						// counted.
						sqlformatdetail.BeginAuditTran(ref sqlconn,0,0,"Delete Format Detail Line");
						sqlformatdetail.SqlDelete(sqlconn,sqlformatdetail.FormatDetailId.Data);
						sqlformatdetail.CommitAuditTran(ref sqlconn);

						intDetailDeleteCount++;
						sqlformatdetail.DeleteCurrentDataRow();
					}
				}
			}
			finally
			{
				// The progress display closes even if a delete throws, but the result message is
				// then not shown.
				ProgressClose();
			}

			ExtCore_Util.DisplayResult(context,this,intDetailDeleteCount.ToString() + " format detail records deleted.");
		}


		////////////////////////////////////////////////////////////////
		protected override void PrepareControls
		(
			ExtDesk_Panel					panel,
			ExtDesk_Layout					layout
		)
		////////////////////////////////////////////////////////////////
		{
			SetWindowTitle("Format Detail List");
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareData()
		////////////////////////////////////////////////////////////////
		{
			this.sqlformatdetail				=	new	ExtCore_SqlTable_FormatDetail(context);
			// The join makes the format header columns, such as its name, table ID and creation
			// date, available to the heading and the select list.
			this.sqlformatdetail.Join_FormatHeader();
			this.sqlformatdetail.ShowProgressBarDuringLoad	=	true;
			this.LoadDataGridAtStartup			=	true;
			this.AllowEdit						=	true;
			this.ShowNewButton					=	true;
			this.ShowIncludeColumn				=	true;
			this.sqltable						=	sqlformatdetail;
		}


		////////////////////////////////////////////////////////////////
		public override void PrepareMenu_File
		(
			ExtDesk_ToolStripDropDownButton		menufile,
			ExtDesk_ToolStripMenuItem			menufileinternal
		)
		////////////////////////////////////////////////////////////////
		{
			menufile.Add("Delete",				new EventHandler(OnClickDelete)								);
			menufile.CreateDivider();
			menufile.Add("Print Preview...",	new EventHandler(OnClickPrintPreview)						);
			menufile.Add("Print...",			new EventHandler(OnClickPrint)								);
			menufile.CreateDivider();
			menufile.Add("Close",				new EventHandler(OnClickClose)								);
		}


		////////////////////////////////////////////////////////////////
		public override void SetHeading()
		////////////////////////////////////////////////////////////////
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateTextBoxColumn					(sqlformatdetail.FormatDetailId,							"Format\nDetail\nId"	,60);
			CreateTextBoxColumn					(sqlformatdetail.Sequence,									"Sequence"				,60);
			CreateTextBoxColumn					(sqlformatdetail.FormatHeaderId,							"Format\nHeader\nID"	,60);
			CreateTextBoxColumn_Format0			(sqlformatdetail.sqlformatheader.OwnerTableId,				"Table\nID"				,60);
			CreateTextBoxColumn					(sqlformatdetail.sqlformatheader.Name,						"Format Name"			,150);
			CreateTextBoxColumn_Date			(sqlformatdetail.sqlformatheader.DateCreated,				"Date Created");
			CreateTextBoxColumn					(sqlformatdetail.JoinPath,									"Join Path"				,100);
			this.RegisterTextChanged();
			CreateTextBoxColumn_Format0			(sqlformatdetail.ColumnId,									"Column ID"				,60);
			CreateTextBoxColumn_Format0			(sqlformatdetail.GroupTableId,								"Group Table ID"		,60);
			CreateTextBoxColumn_Format0			(sqlformatdetail.AttributeId,								"Group ID"				,60);
			CreateTextBoxColumn					(sqlformatdetail.Heading,									"Heading"				,150);
		}


		////////////////////////////////////////////////////////////////
		public override void SetSqlSelect()
		////////////////////////////////////////////////////////////////
		{
			SelectClear();
			SelectColumn					(sqlformatdetail.Include);
			SelectColumn					(sqlformatdetail.FormatDetailId);
			SelectColumn					(sqlformatdetail.FormatHeaderId);
			SelectColumn					(sqlformatdetail.JoinPath);

			SelectColumn					(sqlformatdetail.ColumnId);
			SelectColumn					(sqlformatdetail.GroupTableId);
			SelectColumn					(sqlformatdetail.AttributeId);
			SelectColumn					(sqlformatdetail.Heading);
			SelectColumn					(sqlformatdetail.Sequence);

			SelectColumn					(sqlformatdetail.sqlformatheader.FormatHeaderId);
			SelectColumn					(sqlformatdetail.sqlformatheader.OwnerTableId);
			SelectColumn					(sqlformatdetail.sqlformatheader.Name);
			SelectColumn					(sqlformatdetail.sqlformatheader.DateCreated);
		}
	}
}
