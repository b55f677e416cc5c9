/*
 * Shows lawn sign records joined with voter, address, sign type, status and election data in an
 * editable grid, and offers bulk status changes, exports and printed reports over the rows in the
 * current view. The constructor builds the joined sqllawnsign table and keeps its voter and sign
 * type tables, which SetSqlSelect, SetSqlOrder, SetSqlWhere and SetHeading use to define the query
 * and the columns. The four OnClickSetStatus handlers share one sequence: a modal update dialog, a
 * check that the needed date column is loaded, then a walk over the view rows that skips
 * unincluded rows and writes each changed row in its own audit transaction. The preview report
 * fills _dataItemList through Add, one row at a time.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// The overrides supply the select, order, where, column heading and menus for the inherited
	/// list panel, while the Action and OnClick methods are the panel's commands.
	/// </summary>
	public class TrlDesk_List_LawnSign : TrlDesk_Panel_List
	{		
		/// <summary>
		/// Holds the print preview cells for one row. Add creates it on first use, and ActionPrint
		/// hands the filled list to a report grid and then starts a new list for the next row.
		/// </summary>
		private System.Collections.ArrayList	_dataItemList;

		// .......................................................

		public TrlCore_SqlTable_VoterLawnSign	sqllawnsign { get; set; }
		/// <summary>
		/// Taken from sqllawnsign after JoinSearchTables, so voter columns selected or shown here
		/// belong to the same joined query.
		/// </summary>
		private TrlCore_SqlTable_Voter				sqlvoter;
		private TrlCore_SqlTable_SignType			sqlsigntype;

		// .......................................................

		public TrlDesk_List_LawnSign(TrlCore_Context context): base(context)
		{
			EnableMenuEdit = true;
			EnableMenuFile = true;
			LoadDataGridAtStartup = false;
			ShowSummary_All = true;
			ShowNewButton = true;
			ShowIncludeColumn = true;

			// Export permission follows the global context setting.
			AllowExport = context.global.AllowExport;

			sqllawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
			// Runs before the voter and sign type tables are copied below, so those copies refer
			// to the tables as prepared for the joined search.
			sqllawnsign.JoinSearchTables();
			
			sqlvoter = sqllawnsign.sqlvoter;
			sqlsigntype = sqllawnsign.sqlsigntype;

			
			sqlvoter.LinksEnabled = true;

			TreeNodeImage = ExtDesk_Icon.flag_green_16;
            // The inherited generic table is the same joined lawn sign table, so base-class
            // actions and these overrides act on one query.
            sqltable = sqllawnsign;
			LaunchTitle = "Lawn Sign List";
			LaunchProgressMessage = "Preparing lawn sign list...";
		}
		/// <summary>
		/// Asks for an export type, then runs the matching export. Cancelling the dialog exports
		/// nothing.
		/// </summary>
		public override void ActionExport()
		{
			TrlDesk_Export_Utilities			desk_export_extra;
			int									id;

			TrlDesk_Compact_ExportType_LawnSign x = new TrlDesk_Compact_ExportType_LawnSign(context, formContainer);
			// The dialog is launched before the try, and the finally frees it both on cancel and
			// after the id is read.
			x.LaunchAsModalDialog();

			try
			{
				if (x.DialogResult != DialogResult.OK) return;

				// The id is read inside the try because the control belongs to the dialog, which
				// is freed in the finally.
				id = x.ctlExportType.GetId();
			}
			finally
			{
				x.FreeResources();
			}
				
			// The ids come from the export type control. Any id not listed here only produces a
			// message.
			switch (id)
			{
				
				case 7119:
					TrlDesk_Export_LawnSignList desk_export_lawnsignlist = new TrlDesk_Export_LawnSignList(context);
					// The export gets this panel's table objects, so it works on the same query
					// and view as the grid.
					desk_export_lawnsignlist.sqllawnsign = this.sqllawnsign;
					desk_export_lawnsignlist.sqlvoter = this.sqlvoter;
					desk_export_lawnsignlist.Launch();
					break;

				case 222:
					desk_export_extra = new TrlDesk_Export_Utilities(context);
					// Exports the grid contents with a comma as the separator.
					desk_export_extra.Launch_DataGridUnit(DataGridUnit, ",");
					break;

				default:
					MessageBox.Show("Unexpected export type selection, export id = " + id);
					break;
			}
		}
		/// <summary>
		/// Opens the lawn sign card modally with a zero RecordID and hands it this panel's table
		/// and grid. The card is freed once the dialog closes, whatever its result.
		/// </summary>
		public override void ActionOpenNew()
		{
			TrlDesk_Card_LawnSign x = new TrlDesk_Card_LawnSign(context, this);
			x.RecordID = 0;
			x.InvokedFromLawnSignList = true;
			x.sqllawnsignCaller = sqllawnsign;
			x.datagridunitCaller = DataGridUnit;
			x.Prepare();
			x.LaunchAsModalDialog();
			x.FreeResources();
		}
		public override void ActionPrint()
		{
			// An empty view shows an error, and the report chooser never opens.
			if(sqllawnsign.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyLawnSignListError(context);
				return;
			}

			int intReportId;
			TrlDesk_Compact_ReportType_Lawnsign chooser = new TrlDesk_Compact_ReportType_Lawnsign(context, formContainer);
			DialogResult response = chooser.LaunchAsModalDialog();

			try
			{
				// The return still runs the finally, so the chooser is freed on cancel too.
				if (response != DialogResult.OK) return;

				intReportId = chooser.ctlListBox.GetId();
			}
			finally
			{
				chooser.FreeResources();
			}
			
			
			switch (intReportId)
			{
				case 1:
					
					#region Preview my no choice.

					ExtDesk_i_PrintEngine printengine = new ExtDesk_i_PrintEngine(context);

					TrlDesk_Rpts_DataGrid desk_rpts_datagrid = new TrlDesk_Rpts_DataGrid(context);

					sqllawnsign.EnsureDataPresentOpen();		// use select's datarow, don't want to screen disabled rows.
					
					// Names every column the preview rows read below, so the bracketed data check
					// can load any that the grid query lacks.
					sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.LastName);
					sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.FirstName);
					sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.MiddleName);
					sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street);
					sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street2);
					sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.City);
					sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.PhoneHome);
					sqllawnsign.EnsureSelected(sqllawnsign.sqlsigntype.Description);
					sqllawnsign.EnsureSelected(sqllawnsign.Status);
					sqllawnsign.EnsureSelected(sqllawnsign.Note);

					sqllawnsign.EnsureDataPresentClose();
					// If the user cancels the data check, nothing is printed.
					if (sqllawnsign.EnsureDataPresentCancelled) return;

					
					// GetDataThruView loads view row ix into the table's fields. Each included row
					// then adds eight cells whose widths total 120+180+60+100+100+80+70+300 =
					// 1010.
					for(var ix=0; ix < sqllawnsign.ViewRowCount; ix++)
					{
						sqllawnsign.GetDataThruView(ix);

						if (!sqllawnsign.RowIncluded) continue;

						// Each Add appends one cell, with its column width, to _dataItemList.
						Add(sqllawnsign.sqlvoter.GetLastFirstMiddle(), 120);
						Add(sqllawnsign.sqladdress.Street.Text, 180);
						Add(sqllawnsign.sqladdress.Street2.Text, 60);
						Add(sqllawnsign.sqladdress.City.Text, 100);
						Add(sqllawnsign.sqlvoter.PhoneHome.Text, 100);
						Add(sqllawnsign.sqlsigntype.Description.Text, 80);
						Add(sqllawnsign.sqllawnsignstatus.Status.Text, 70);
						Add(sqllawnsign.Note.Text, 300);

						desk_rpts_datagrid = new TrlDesk_Rpts_DataGrid(context);
						desk_rpts_datagrid.bodystyle = "body";
			
						// The report object takes this row's list by reference. The fresh list
						// created after it keeps the next row's cells out of the list already
						// handed over.
						desk_rpts_datagrid._dataItemList = _dataItemList;

						printengine.AddPrintObjects(desk_rpts_datagrid);
			
						_dataItemList = new System.Collections.ArrayList();
					}

					ExtDesk_Card_PrintPreview desk_card_printpreview = 
						new ExtDesk_Card_PrintPreview(context, formContainer, "Lawn Sign List");

					// The print engine, now holding one report grid per included row, becomes the
					// preview's document.
					desk_card_printpreview.ctlPrintPreview.Document = printengine;
					CallDialogDepending(desk_card_printpreview);
					break;

					#endregion

				// These report ids launch their own print documents. Some receive the form
				// container and others this panel.
				case 12164:
					TrlDesk_PrintDoc_LawnSigns_Voter.Launch(formContainer, null);
					break;

				case 12782:
					TrlDesk_PrintDoc_LawnSigns_Street.Launch(formContainer , null);
					break;


				case 12784:
					TrlDesk_PrintDoc_LawnSigns_ListView_10.Launch(this, null);
					break;

				case 12787:
					TrlDesk_PrintDoc_LawnSigns_ListView_08.Launch(this, null);
					break;

				// Falls back to the inherited standard grid print.
				case 6:
					StandardPrint();
					break;

				default:
					MessageBox.Show("Unexpected report type selection, report id = " + intReportId);
					break;
			}
		}
		/// <summary>
		/// Wraps a value and its column width in one report cell and appends it. For example,
		/// Add("Main St", 180) adds a single 180-wide cell, and the list is created first if it is
		/// still null.
		/// </summary>
		public void Add(object objWork, int intColWidth)
		{
			TrlDesk_Rpts_DataGrid_Item item = new TrlDesk_Rpts_DataGrid_Item(context, objWork, intColWidth);

			if(_dataItemList == null)
				_dataItemList = new System.Collections.ArrayList();

			_dataItemList.Add(item);
		}
		/// <summary>
		/// A static menu handler. The sender must supply the context and must be an ExtDesk_Form,
		/// or the cast throws InvalidCastException.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List panellist = new TrlDesk_List_LawnSign(context);
            panellist.formCreator = (ExtDesk_Form)sender;
            panellist.LaunchAsMDIForm(true, null);
        }
		/// <summary>
		/// Sets only DateChecked, leaving the status unchanged, on the included rows of the view.
		/// ctPsUpdated counts the rows skipped because their status is 1.
		/// </summary>
		public void OnClickSetStatus_Checked(Object sender, EventArgs eventargs)
		{
			string		strCaption;
			string		strAction;
			int			ctUpdated;
			int			ctPsUpdated;
				
			ExtCore_SqlConn sqlconn_audit = null;

			// .............................................................

			ctUpdated = 0;
			ctPsUpdated = 0;

			// .............................................................

			if(sqllawnsign.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyLawnSignListError(context);
				return;
			}

			TrlDesk_Compact_LawnSign_Update desk_update = new TrlDesk_Compact_LawnSign_Update(context, formContainer, "Checked");
			desk_update.Prepare();
			// Only this handler presets the update-time box to checked, so the chosen date is
			// written unless the user clears it.
			desk_update.ctlUpdateTime.Checked = true;

			DialogResult i = desk_update.LaunchAsModalDialog();

			// Only Cancel aborts here. Any other dialog result goes on to the update.
			if(i == DialogResult.Cancel)
			{
				desk_update.FreeResources();
				return;
			}

			// .............................................................
			sqllawnsign.EnsureDataPresentOpen();				// use select's datarow, don't want to screen disabled rows.

			// DateChecked must be loaded before it can be written back.
			sqllawnsign.EnsureSelected(sqllawnsign.DateChecked);

			sqllawnsign.EnsureDataPresentClose();
			if (sqllawnsign.EnsureDataPresentCancelled) 
			{
				desk_update.FreeResources();
				return;
			}

			try
			{
				// ............................................................
				ProgressOpen(sqllawnsign.ViewRowCount);
				// ............................................................

				for(var ix=0; ix < sqllawnsign.ViewRowCount; ix++)
				{
				
					sqllawnsign.GetDataThruView(ix);

					// ............................................................
					ProgressStep();
					// Cancelling stops the loop. Rows already committed stay committed, because
					// each row has its own transaction.
					if (ProgressForm.Cancel) 
					{
						break;
					}

					// ix is zero-based and read before this row is handled, so the first row shows
					// "0 records processed".
					strCaption = "Setting lawn sign status -- "
								+ ix.ToString() 
								+ " records processed, " 
								+ ctUpdated.ToString()
								+ " records updated.";

					ProgressMessage(strCaption);
					// ............................................................


					if (!sqllawnsign.RowIncluded) continue;

					//
					//	No choice logic
					//
					if (sqllawnsign.Status.Data == 1)
					{
						// Status 1 is the value the Requested handler writes. These rows are
						// counted for the closing message and are not written.
						ctPsUpdated ++;
						continue;		// requested and not installed cannot update checked.
					}

					strAction = "Set Lawn Sign Status: " + sqllawnsign.GetDescription();

					// The connection is passed by ref. The update below runs on it, and
					// CommitAuditTran ends the transaction for this sign id before the next row
					// starts.
					sqllawnsign.BeginAuditTran(ref sqlconn_audit, sqllawnsign.TableId, sqllawnsign.SignId.Data, strAction);

					// If the box is cleared, DateChecked keeps its loaded value, but the row is
					// still written and counted.
					if (desk_update.ctlUpdateTime.Checked)
						sqllawnsign.DateChecked.Data = desk_update.ctlSetUpdateTime.Value;
							
					sqllawnsign.SqlUpdate(sqlconn_audit, sqllawnsign.SignId.Data);
					
					sqllawnsign.SetData();
					sqllawnsign.CommitAuditTran(ref sqlconn_audit);
					ctUpdated ++;					
				}
			}
			finally
			{
				// The finally closes the progress form even if an update throws.
				ProgressClose();
			}

			desk_update.FreeResources();

			strCaption = "Lawn sign status setting operation complete, " + ctUpdated.ToString() + " records updated.";
			// The extra line appears only when at least one row was skipped for status 1.
			if (ctPsUpdated > 0) strCaption += "\n " + ctPsUpdated.ToString() + " requested and not installed -- could not update checked date.";
			ExtCore_Util.DisplayResult(context, this, strCaption);

		}
		/// <summary>
		/// Sets status 2 and, if requested, DateInstalled on each included row. Rows already at 2
		/// are skipped.
		/// </summary>
		public void OnClickSetStatus_Installed(Object sender, EventArgs eventargs)
		{
			string		strCaption;
			string		strAction;
			int			ctUpdated;
				
			ExtCore_SqlConn sqlconn_audit = null;

			// .............................................................

			ctUpdated = 0;

			// .............................................................

			if(sqllawnsign.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyLawnSignListError(context);
				return;
			}

			// The update-time box is not preset here, so whether a date is written depends on the
			// dialog.
			TrlDesk_Compact_LawnSign_Update desk_update = new TrlDesk_Compact_LawnSign_Update(context, formContainer, "Installed");
			DialogResult i = desk_update.LaunchAsModalDialog();

			if(i == DialogResult.Cancel)
			{
				desk_update.FreeResources();
				return;
			}

			// .............................................................
			sqllawnsign.EnsureDataPresentOpen();				// use select's datarow, don't want to screen disabled rows.

			// DateInstalled must be loaded before it can be written back.
			sqllawnsign.EnsureSelected(sqllawnsign.DateInstalled);

			sqllawnsign.EnsureDataPresentClose();
			if (sqllawnsign.EnsureDataPresentCancelled) 
			{
				desk_update.FreeResources();
				return;
			}

			try
			{
				// ............................................................
				ProgressOpen(sqllawnsign.ViewRowCount);
				// ............................................................

				for(var ix=0; ix < sqllawnsign.ViewRowCount; ix++)
				{
				
					sqllawnsign.GetDataThruView(ix);

					// ............................................................
					ProgressStep();
					if (ProgressForm.Cancel) 
					{
						break;
					}

					strCaption = "Setting lawn sign status -- "
								+ ix.ToString() 
								+ " records processed, " 
								+ ctUpdated.ToString()
								+ " records updated.";

					ProgressMessage(strCaption);
					// ............................................................


					if (!sqllawnsign.RowIncluded) continue;

					//
					//	No choice logic
					//
					if (sqllawnsign.Status.Data == 2) continue;

					strAction = "Set Lawn Sign Status: " + sqllawnsign.GetDescription();

					sqllawnsign.BeginAuditTran(ref sqlconn_audit, sqllawnsign.TableId, sqllawnsign.SignId.Data, strAction);

					// Rows already at 2 were skipped above, so their install date and audit
					// history stay as they were, and they are not counted.
					sqllawnsign.Status.Data = 2;

					if (desk_update.ctlUpdateTime.Checked)
						sqllawnsign.DateInstalled.Data = desk_update.ctlSetUpdateTime.Value;
							
					sqllawnsign.SqlUpdate(sqlconn_audit,sqllawnsign.SignId.Data);
					
					sqllawnsign.SetData();
					sqllawnsign.CommitAuditTran(ref sqlconn_audit);
					ctUpdated ++;					
				}
			}
			finally
			{
				ProgressClose();
			}

			desk_update.FreeResources();

			strCaption = "Lawn sign status setting operation complete, " + ctUpdated.ToString() + " records updated.";
			ExtCore_Util.DisplayResult(context, this, strCaption);

		}
		/// <summary>
		/// Sets status 3 and, if requested, DateRemoved on each included row. Rows already at 3 are
		/// skipped.
		/// </summary>
		public void OnClickSetStatus_Removed(Object sender, EventArgs eventargs)
		{
			string		strCaption;
			string		strAction;
			int			ctUpdated;
				
			ExtCore_SqlConn sqlconn_audit = null;

			// .............................................................

			ctUpdated = 0;

			// .............................................................

			if(sqllawnsign.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyLawnSignListError(context);
				return;
			}

			TrlDesk_Compact_LawnSign_Update desk_update = new TrlDesk_Compact_LawnSign_Update(context, formContainer, "Removed");
			DialogResult i = desk_update.LaunchAsModalDialog();

			if(i == DialogResult.Cancel)
			{
				desk_update.FreeResources();
				return;
			}

			// .............................................................
			sqllawnsign.EnsureDataPresentOpen();				// use select's datarow, don't want to screen disabled rows.

			// DateRemoved must be loaded before it can be written back.
			sqllawnsign.EnsureSelected(sqllawnsign.DateRemoved);

			sqllawnsign.EnsureDataPresentClose();
			if (sqllawnsign.EnsureDataPresentCancelled) 
			{
				desk_update.FreeResources();
				return;
			}

			try
			{
				// ............................................................
				ProgressOpen(sqllawnsign.ViewRowCount);
				// ............................................................

				for(var ix=0; ix < sqllawnsign.ViewRowCount; ix++)
				{
				
					sqllawnsign.GetDataThruView(ix);

					// ............................................................
					ProgressStep();
					if (ProgressForm.Cancel) 
					{
						break;
					}

					strCaption = "Setting lawn sign status -- "
								+ ix.ToString() 
								+ " records processed, " 
								+ ctUpdated.ToString()
								+ " records updated.";

					ProgressMessage(strCaption);
					// ............................................................


					if (!sqllawnsign.RowIncluded) continue;

					//
					//	No choice logic
					//
					if (sqllawnsign.Status.Data == 3) continue;

					strAction = "Set Lawn Sign Status: " + sqllawnsign.GetDescription();

					sqllawnsign.BeginAuditTran(ref sqlconn_audit, sqllawnsign.TableId, sqllawnsign.SignId.Data, strAction);

					// Rows already at 3 were skipped above, so their removal date is not
					// overwritten and they are not counted.
					sqllawnsign.Status.Data = 3;

					if (desk_update.ctlUpdateTime.Checked)
						sqllawnsign.DateRemoved.Data = desk_update.ctlSetUpdateTime.Value;
							
					sqllawnsign.SqlUpdate(sqlconn_audit,sqllawnsign.SignId.Data);
					
					sqllawnsign.SetData();
					sqllawnsign.CommitAuditTran(ref sqlconn_audit);
					ctUpdated ++;					
				}
			}
			finally
			{
				ProgressClose();
			}

			desk_update.FreeResources();

			strCaption = "Lawn sign status setting operation complete, " + ctUpdated.ToString() + " records updated.";
			ExtCore_Util.DisplayResult(context, this, strCaption);
		}
		/// <summary>
		/// Sets status 1 and, if requested, DateRequested on each included row. Rows set here are
		/// the ones the Checked handler later refuses to update.
		/// </summary>
		public void OnClickSetStatus_Requested(Object sender, EventArgs eventargs)
		{
			string		strCaption;
			string		strAction;
			int			ctUpdated;
				
			ExtCore_SqlConn sqlconn_audit = null;

			// .............................................................

			ctUpdated = 0;

			// .............................................................

			if(sqllawnsign.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyLawnSignListError(context);
				return;
			}

			TrlDesk_Compact_LawnSign_Update desk_update = new TrlDesk_Compact_LawnSign_Update(context, formContainer, "Requested");
			DialogResult i = desk_update.LaunchAsModalDialog();

			if(i == DialogResult.Cancel)
			{
				desk_update.FreeResources();
				return;
			}

			// .............................................................
			sqllawnsign.EnsureDataPresentOpen();				// use select's datarow, don't want to screen disabled rows.

			// DateRequested must be loaded before it can be written back.
			sqllawnsign.EnsureSelected(sqllawnsign.DateRequested);

			sqllawnsign.EnsureDataPresentClose();
			if (sqllawnsign.EnsureDataPresentCancelled) 
			{
				desk_update.FreeResources();
				return;
			}

			try
			{
				// ............................................................
				ProgressOpen(sqllawnsign.ViewRowCount);
				// ............................................................

				for(var ix=0; ix < sqllawnsign.ViewRowCount; ix++)
				{
				
					sqllawnsign.GetDataThruView(ix);

					// ............................................................
					ProgressStep();
					if (ProgressForm.Cancel) 
					{
						break;
					}

					strCaption = "Setting lawn sign status -- "
								+ ix.ToString() 
								+ " records processed, " 
								+ ctUpdated.ToString()
								+ " records updated.";

					ProgressMessage(strCaption);
					// ............................................................


					if (!sqllawnsign.RowIncluded) continue;

					//
					//	No choice logic
					//
					if (sqllawnsign.Status.Data == 1) continue;

					strAction = "Set Lawn Sign Status: " + sqllawnsign.GetDescription();

					sqllawnsign.BeginAuditTran(ref sqlconn_audit, sqllawnsign.TableId, sqllawnsign.SignId.Data, strAction);

					// Rows already at 1 were skipped above, so their request date is not
					// overwritten and they are not counted.
					sqllawnsign.Status.Data = 1;

					if (desk_update.ctlUpdateTime.Checked)
						sqllawnsign.DateRequested.Data = desk_update.ctlSetUpdateTime.Value;
							
					sqllawnsign.SqlUpdate(sqlconn_audit,sqllawnsign.SignId.Data);
					
					sqllawnsign.SetData();
					sqllawnsign.CommitAuditTran(ref sqlconn_audit);
					ctUpdated ++;					
				}
			}
			finally
			{
				ProgressClose();
			}

			desk_update.FreeResources();

			strCaption = "Lawn sign status setting operation complete, " + ctUpdated.ToString() + " records updated.";
			ExtCore_Util.DisplayResult(context, this, strCaption);
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Lawn Sign List");
		}
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			// Each status item changes both the status and its own date. The item after the
			// divider changes only the checked date.
			menuedit.Add("Set Status = Requested", new EventHandler(OnClickSetStatus_Requested));
			menuedit.Add("Set Status = Installed", new EventHandler(OnClickSetStatus_Installed));
			menuedit.Add("Set Status = Removed", new EventHandler(OnClickSetStatus_Removed));
			menuedit.CreateDivider();
			menuedit.Add("Set Last Checked Date...", new EventHandler(OnClickSetStatus_Checked));
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add("Export...", "Export with options", ExtDesk_Icon.export16, new EventHandler(OnClickExport));
			menufile.Add("Print Preview...", "Preview list before printing", ExtDesk_Icon.print_preview16, new EventHandler(OnClickPrintPreview));
			menufile.Add("Print...", "Immediately prints list", ExtDesk_Icon.print16, new EventHandler(OnClickPrint));
		}
		public override void SetGridOptions()
		{
			// Only this one user id gets the list and map buttons on the grid.
			if (context.global.UserId == 5)
			{
				DataGridUnit.ShowListButton = true;
				DataGridUnit.ShowMapButton = true;
			}

			// The grid gets the joined address table behind the street and city columns.
			DataGridUnit.sqladdress = sqllawnsign.sqladdress;
		}
		public override void SetHeading()
		{
			DataGridUnit.ReadOnly = false;

			// Removes the existing columns first, so a repeated call rebuilds the heading instead
			// of adding duplicates.
			DeleteAllColumns();
			
			CreateIncludeColumn();

			CreateLinkColumn(sqllawnsign.SignId,				"Lawn Sign ID",									40);			
			CreateLinkColumn(sqlvoter.ContactId,				context.global.VoterTitle + " ID",				50);
			CreateLinkColumn(sqlvoter.LastName,					"Last Name",									80);
			CreateLinkColumn(sqlvoter.FirstName,				"First Name",									80);
			CreateTextBoxColumn(sqlvoter.MiddleName,				"MI",								25);

			CreateTextBoxColumn(sqllawnsign.sqladdress.Street,			"Street",							120);
			CreateTextBoxColumn(sqllawnsign.sqladdress.Street2,			"Street2",							 80);
			// Street3 is selected but given a width of one, so the column is present yet barely
			// visible.
			CreateTextBoxColumn(sqllawnsign.sqladdress.Street3,			"Street3",							  1);
			CreateTextBoxColumn(sqllawnsign.sqladdress.City,			"City",								100);
			CreateTextBoxColumn(sqllawnsign.sqladdress.State,			context.globalLabel.General_State.Label,				 35);
			CreateTextBoxColumn(sqllawnsign.sqladdress.ZipCode,			context.globalLabel.General_Zip.Label,					 70);

			DataGridUnit.Freeze();
			CreateTextBoxColumn(sqlvoter.PhoneHome,				"Home Phone",						 90);
			CreateTextBoxColumn(sqlvoter.PhoneCell,				"Cell Phone",						 90);
			// N0 shows the quantity as a whole number with group separators, for example 1200 as
			// "1,200" in an English culture.
			CreateTextBoxColumn_Format(sqllawnsign.Quantity,	"Qty",								  40, "N0");

			ActivateSummary_Total();

			CreateTextBoxColumn(sqlsigntype.Description,		"Type",								 75);
			CreateTextBoxColumn(sqllawnsign.sqlelection.ElectionName, "Election", 100);
			CreateTextBoxColumn(sqllawnsign.sqllawnsignstatus.Status,	"Status",							 80);

			CreateTextBoxColumn_Date(sqllawnsign.DateRequested,			"Date Requested");
			CreateTextBoxColumn_Date(sqllawnsign.DateInstalled,			"Date Installed");
			// The DateChecked field is labelled "Date Inspected". It is the date the "Set Last
			// Checked Date" menu item writes.
			CreateTextBoxColumn_Date(sqllawnsign.DateChecked,			"Date Inspected");
			CreateTextBoxColumn_Date(sqllawnsign.DateRemoved,			"Date Removed");

			CreateTextBoxColumn(sqllawnsign.Note,				"Note",								180);
		}
		public override void SetSqlOrder()
		{
			// SignId is the last sort key, so several signs for one voter, for example two under
			// the same last and first name, keep a fixed order.
			sqllawnsign.SetOrder(sqllawnsign.sqlvoter.LastName, sqllawnsign.sqlvoter.FirstName, sqllawnsign.SignId);
		}
		/// <summary>
		/// The select must cover every column SetHeading shows and every field the handlers read,
		/// such as Include for RowIncluded, SignId for the audit key and Status for the skip
		/// checks.
		/// </summary>
		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqllawnsign.Include);
			SelectColumn(sqllawnsign.SignId);

			SelectColumn(sqllawnsign.sqladdress.Street);
			SelectColumn(sqllawnsign.sqladdress.Street2);
			SelectColumn(sqllawnsign.sqladdress.Street3);
			SelectColumn(sqllawnsign.sqladdress.City);
			SelectColumn(sqllawnsign.sqladdress.State);
			SelectColumn(sqllawnsign.sqladdress.ZipCode);
			SelectColumn(sqllawnsign.sqladdress.NationCode);
			// This numeric status code is what the handlers compare and set. The status table's
			// Status, selected further down, is the text shown in the grid and in the report.
			SelectColumn(sqllawnsign.Status);
			SelectColumn(sqllawnsign.DateRequested);
			SelectColumn(sqllawnsign.DateInstalled);
			SelectColumn(sqllawnsign.DateChecked);
			SelectColumn(sqllawnsign.DateRemoved);
			SelectColumn(sqllawnsign.Note);
			SelectColumn(sqllawnsign.Quantity);
			
			SelectColumn(sqlvoter.ContactId);
			SelectColumn(sqlvoter.LastName);
			SelectColumn(sqlvoter.MiddleName);
			SelectColumn(sqlvoter.FirstName);
			SelectColumn(sqlvoter.PhoneHome);
			SelectColumn(sqlvoter.PhoneCell);
			
			SelectColumn(sqlsigntype.Description);

			SelectColumn(sqllawnsign.sqllawnsignstatus.Status);
			SelectColumn(sqllawnsign.sqlelection.ElectionName);
		}
		public override void SetSqlWhere()
		{
			string strCriteria;
			TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;

			// When search is disabled, strWhere is left exactly as it was.
			if (DisableSearch == true) return;

			strCriteria = GetSql();

			// If the logon user has a filter, it applies to the lawn sign's VoterId column and is
			// ANDed with the search criteria.
			if (sqluser.ApplyUserFilter.Data == true)
				strCriteria = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqllawnsign.VoterId.SqlColName), strCriteria);


			sqllawnsign.strWhere = strCriteria;
		}
	}
}
