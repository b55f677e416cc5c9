/*
 * Shows log records in a grid with an edit panel below it that binds the current row to a rich
 * text box, a log type combo, a log date picker and an optional amount box. PrepareTable must run
 * first because every other method reads the sqllog field it sets, and SpecifyAdditionalTables
 * must supply sqlvoter before PrepareGrid builds the "By" column. The grid's DataView filter hides
 * rows whose log type has SuppressDisplay nonzero. The "Show Suppressed" toggle calls
 * OnClickShowAll, which switches that filter and moves the grid back to the remembered row.
 * Reminder edits go through a modal dialog, and its results are copied into sqllog.sqlreminder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using ExtCore;
using ExtDeskNet;
using Bitmap = System.Drawing.Bitmap;
using Graphics = System.Drawing.Graphics;
using Rectangle = System.Drawing.Rectangle;
using TrlCore;

namespace TrlDeskNet
	{
	/// <summary>
	/// Grid panel specialised for log rows; the base class drives it through the overridden
	/// Prepare*, SetPanelData and Update_After hooks.
	/// </summary>
	public class TrlDesk_GridPanel_Log : TrlDesk_GridPanel
		{
		//================================================================================================================================
		// UI
		//================================================================================================================================
		// 'Properties'
		private ExtDesk_Button ctlReminderButton;
		/// <summary>
		/// Only created by PreparePanel_Top_ReminderComplete, and only when reminders are live; it
		/// stays null on the PreparePanel_Top path.
		/// </summary>
		private ExtDesk_CheckBox ctlReminderComplete { get; set; }
		private ExtDesk_ComboBox ctlType;

		// 'Other'
		public ExtDesk_DataGridUnit Datagridunit;
		/// <summary>
		/// Bound to DateTimeCreated; it is read-only unless AllowUpdate_LogDate is true.
		/// </summary>
		private ExtDesk_DateTimePicker ctlManualLogDate;
		private ExtDesk_DataGridViewTextBoxColumn ColDescription { get; set; }
		private ExtDesk_DataGridViewTextBoxColumn ColType { get; set; }
		private ExtDesk_DataGridViewTextBoxColumn ColUserCreate { get; set; }
		private ExtDesk_DataGridViewTextBoxColumn ColUserCreateId { get; set; }
		private ExtDesk_DataGridViewTextBoxColumn ctlReminderSubject { get; set; }
		private ExtDesk_DecimalBox ctlUserDecimal { get; set; }
		public ExtDesk_Layout Layout;
		private ExtDesk_Panel PanelCurrent;
		private ExtDesk_Panel PanelTop;
		private ExtDesk_RichTextPanel RichText;
		public ExtDesk_ToolStripButton ctlShowAll;

		/// <summary>
		/// Typed view of sqltable set by PrepareTable; the as-cast leaves it null if sqltable is
		/// another table type.
		/// </summary>
		public TrlCore_SqlTable_Log sqllog;
		/// <summary>
		/// Starts as the primary database's log type table; the "&lt;Refresh list&gt;" entry can
		/// replace it, and TranslateLogType then reads the new table.
		/// </summary>
		public TrlCore_SqlTable_LogType sqllogtype;
		public TrlCore_SqlTable_ReminderAction sqlreminderaction;
		public TrlCore_SqlTable_ReminderMethod sqlremindermethod;
		/// <summary>
		/// Recreated by both PreparePanel_Top methods, but the grid, panel and reminder dialog read
		/// and write sqllog.sqlreminder, not this instance.
		/// </summary>
		public TrlCore_SqlTable_Reminder sqlreminder { get; set; }
		public TrlCore_SqlTable_Voter sqlvoter;
		/// <summary>
		/// When true, PreparePanel skips the call to DisableUpdateOperations even if voter updates
		/// are not allowed.
		/// </summary>
		public bool SpecialLogicForRenriZo = false;
		//================================================================================================================================
		// Constructor
		//================================================================================================================================
		public TrlDesk_GridPanel_Log(TrlCore_Context context) : base(context)
			{
			sqlreminder = new TrlCore_SqlTable_Reminder(context);

			DeleteMessage = "Log item will be deleted.";

			// The as-cast yields null if the primary database's log type table is of another type.
			sqllogtype = (context.global.sqldatabasePrimary.sqllogtype as TrlCore_SqlTable_LogType);

			ShowSummaryGrid = true;

			// The branch below picks how new and current rows are placed: new rows go at the top
			// when the most recent date is shown first, otherwise the grid moves to the last row.
			ShowToolStrip = true;

			// 'Decide how we position records'
			if ((context.global as ExtCore_Global).ShowMostRecentDateFirst)
				InsertNewRowsAtTop = true;
			else
				PositionLastRow = true;
			}

		//================================================================================================================================
		// Other methods
		//================================================================================================================================
		public override void ActionNew_Panel()
			{
			}

		//================================================================================================================================
		public override void ActionNew_SqlTable()
			{
			// 'Initialize LOG TYPE from registry.'
			if (context.global.DefaultLogType == 0) context.global.DefaultLogType = ExtCore_User.GetRegistryInt(context, 56336, 0, 1);

			// 'Set default values'
			sqllog.LogTypeId.Data = context.global.DefaultLogType;
			// The creator is the logged-on user's id from the voter table, and the created stamp
			// is local time, which the Log Date picker then shows.
			sqllog.CreateId.Data = (context.global as ExtCore_Global).LogonUserIdFromVoterTable;
			sqllog.DateTimeCreated.Data = System.DateTime.Now;
			sqllog.Description.Text = "";
			}

		//================================================================================================================================
		public void AddLogType(System.Object sender, System.EventArgs eventargs)
			{
			// Event-signature adapter so the context menu item can call the parameterless
			// AddLogType.
			AddLogType();
			}

		//================================================================================================================================
		public void AddLogType()
			{
			// 'Open TrlDesk_Card_VoterLogType window to add a new log type to the table'
			var form = new TrlDesk_Card_VoterLogType(context, null);
			// RecordID 0 opens the card for a new log type rather than an existing one.
			form.RecordID = 0;
			form.Prepare();
			form.LaunchAsModalDialog();
			form.FreeResources();

			// 'Refresh log type list'
			ctlType.Items.Clear();
			// The combo is cleared first because PreparePanel_LogTypes only appends, so skipping
			// the clear would duplicate every entry; the type table is reloaded before the refill
			// so that the new type appears.
			sqllogtype.SqlLoad(null, true);
			PreparePanel_LogTypes();
			}

		//================================================================================================================================
		public void ContextMenu_LogType()
			{
			// The strip is created only when missing; the "Add new Log Type" item is added on
			// every call.
			if (ctlType.ContextMenuStrip == null)
				ctlType.SetContextMenuStrip(new ExtDesk_ContextMenuStrip(context));

			// 'Add new log type'
			var b1 = new ExtDesk_ToolStripMenuItem(context);
			b1.Tag = null;
			b1.Text = "Add new Log Type";
			b1.RegisterClick(AddLogType);
			b1.Image = ExtDesk_Icon.plus16;

			// 'Add Items to Log Type Right-click Menu'
			ctlType.ContextMenuStrip.Items.Add(b1);
			}

		//================================================================================================================================
		public override void CreateToolStripButtons_User()
			{
			ctlToolStrip.AddSeparator();

			// CheckOnClick turns the button into a toggle, and OnClickShowAll and SetGridCaption
			// read its Checked state.
			ctlShowAll = CreateToolButton("Show Suppressed", "When clicked on, all log messages, including those marked as normally hidden, will be displayed.", null, OnClickShowAll);
			ctlShowAll.CheckOnClick = true;
			}

		//================================================================================================================================
		public void OnCheckedCompleted(int intRow, int intCol, bool flgValue)
			{
			// Modified is set whatever the value, so the reminder's Completed field is marked as
			// changed even when the box is set back to its old state.
			sqllog.sqlreminder.Completed.Modified = true;

			// 'Toggle state'
			if (flgValue)
				sqllog.sqlreminder.Completed.Data = true;
			else
				sqllog.sqlreminder.Completed.Data = false;
			}

		//============================================================================================================
		public void OnClickAddReminder(System.Object sender, System.EventArgs evArgs)
			{
			OpenReminder();
			}

		//================================================================================================================================
		public virtual void OnClickShowAll(System.Object sender, System.EventArgs evArgs)
			{
			// 'Remember the data row we are currently positioned at, so we can come back to it if we switch states'
			var drow = sqllog.drow;

			// Checked true means every row is shown; an empty RowFilter removes the suppression
			// filter.
			if (ctlShowAll.Checked)
				{
				// 'Get ALL records'
				sqllog.dataview.RowFilter = "";

				// With no remembered row, the grid is placed at the last row when PositionLastRow
				// is set and at row 0 otherwise; with 12 visible rows the last-row case gives
				// RowNumber 11, and GetDataThruView loads that view row.
				if (drow == null)
					{
					// 'Reset the position'
					if (base.Datagridunit.Rows.Count != 0)
						{
						if (PositionLastRow == true)
							{
							base.Datagridunit.PositionLastRow();
							base.Datagridunit.RowNumber = Datagridunit.datagridview.RowCount - 1;
							sqllog.GetDataThruView(Datagridunit.RowNumber);
							}
						else
							{
							Datagridunit.PositionRow(0);
							Datagridunit.RowNumber = 0;
							sqllog.GetDataThruView(0);
							}

						base.SetPanelData();
						}
					}
				else
					{
					// 'Find the row, and position it'
					int intRow = sqllog.FindRowThruView(drow);
					// The remembered row came from the filtered view, and the unfiltered view
					// holds every row, so failing to find it is raised as an exception.
					if (intRow == -1) throw new ExtCore_Exception();

					base.Datagridunit.PositionRow(intRow);
					}
				}
			else
				{
				// 'Get only records whose type is not suppressed'
				drow = sqllog.drow;
				// Keeps only rows whose log type's SuppressDisplay column equals 0, the same
				// filter SetInitialFilter applies.
				sqllog.dataview.RowFilter = sqllog.sqllogtype.SuppressDisplay.GridColName + " = 0";

				// 'Find the row, and position it'
				if (drow != null)
					{
					// The remembered row may be one of a suppressed type, which the new filter has
					// just removed from the view.
					int intRow = sqllog.FindRowThruView(drow);
					if (intRow == -1)
						{
						// 'We are off the screen, deal with it'
						if (base.Datagridunit.Rows.Count == 0)
							{
							// 'Initialize'
							sqllog.SqlInitialize();

							// 'Turn off listening events, so we don't move back'
							sqllog.drow = null;
							// With no rows left, the current row state is cleared so the panel
							// shows no record and nothing moves the grid back to the hidden row.
							CurrentDataRow = null;
							CurrentRowId = 0;

							base.SetPanelData();
							}
						else
							{
							// 'Reset the position'
							intRow = 0;
							// When rows remain but the remembered one is hidden, the grid falls
							// back to the first visible row.
							base.Datagridunit.PositionRow(intRow);
							}
						}
					}
				}

			// 'Enable/Disable state of Panel Edit'
			SetPanelEnableState();

			// 'Reload the summary totals'
			base.Datagridunit.PrepareSummaryGrid_Size();

			// 'Update the Grid caption'
			SetGridCaption();
			}

		//================================================================================================================================
		public void OnTypeChanged(System.Object sender, System.EventArgs evArgs)
			{
			// Ids 0 and -1 are the "<Refresh list>" and "<Set default>" entries added by
			// PreparePanel_LogTypes; any other id is a LogTypeKeyId.
			int intId = ctlType.GetId();

			if (intId == -1) // '<Set default>'
				{
				// A dialog sets the default log type; on OK the combo moves to the type chosen
				// there, and any other result returns with the selection unchanged.
				var form = new TrlDesk_Compact_SetLogTypeDefault(context, this);
				var result = form.LaunchAsModalDialog();

				if (result != System.Windows.Forms.DialogResult.OK)
					return;

				ctlType.SetIndex_Id(form.ctlLogType.GetId());
				form.FreeResources();
				}
			else if (intId == 0) // '<Refresh list>'
				{
				// The refresh reloads log types through a dialog from the ALROLOR database and
				// replaces the sqllogtype field.
				sqllogtype = TrlDesk_SqlDatabase_Extend.LoadCached_GetLogTypes_WithDialog(context.GlobalDesk().sqldatabaseALROLOR, true);

				// Event processing is switched off while the list is rebuilt and reselected, and
				// the finally block turns it back on even if the rebuild throws.
				ctlType.Extension.SkipEventProcessing = true;
				try
					{
					ctlType.Items.Clear();
					PreparePanel_LogTypes();
					// Selects the type with id 1 when it exists; otherwise index 0 is chosen,
					// which is the "<Refresh list>" entry.
					int intIndex = ctlType.FindIndex_Id(1);
					if (intIndex == -1) intIndex = 0;

					ctlType.SelectedIndex = intIndex;

					ExtCore_Util.DisplayResult(context, "The log type list has been refreshed.");
					}
				finally
					{
					ctlType.Extension.SkipEventProcessing = false;
					}
				}
			else // 'A NEW VALUE'
				{
				// 'Treat table, and open record as dirty'
				if (sqltable.dtable.ActiveRowCount == 0) return;

				// The three communication types disable the combo so the type cannot be changed
				// after one is picked; every other type keeps it enabled.
				switch ((ExtCore_Enum_LogType)intId)
					{
					case ExtCore_Enum_LogType.COMMUNICATION_SUPPORT:
					case ExtCore_Enum_LogType.COMMUNICATION_OPPOSE:
					case ExtCore_Enum_LogType.COMMUNICATION_NAUTRAL: ctlType.Enabled = false; break;
					default: ctlType.Enabled = true; break;
					}
				}
			}

		//============================================================================================================
		public void OpenReminder()
			{
			// Always open UI is in MODAL mode/

			TrlDesk_Compact_ReminderNote tpage;
			// A ReminderId above 0 means the log already has a reminder, so the dialog opens it by
			// id; otherwise it opens in add mode for this log's table and LogId.
			if (sqllog.sqlreminder.ReminderId.Data > 0)
				// 'Edit mode'
				tpage = new TrlDesk_Compact_ReminderNote(context, formContainer, sqllog.TableId, sqllog.LogId.Data, sqllog.sqlreminder.ReminderId.Data);
			else
				// 'Add mode'
				tpage = new TrlDesk_Compact_ReminderNote(context, formContainer, sqllog.TableId, sqllog.LogId.Data);

			// 'Launch as MODAL'
			tpage.LaunchAsModalDialog();

			// 'Get data from page, if it was not CANCELED'
			try
				{
				// On Cancel the log's reminder fields are left untouched, and the finally block
				// still frees the dialog.
				if (tpage.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;

				// The dialog's record id, date and subject are copied into the log's reminder
				// fields before sqllog.SetData is called.
				sqllog.sqlreminder.ReminderId.Data = tpage.sqltable.RecordID;
				sqllog.sqlreminder.ReminderDate.Data = tpage.sqlreminder.ReminderDate.Data;
				sqllog.sqlreminder.Subject.Text = tpage.sqlreminder.Subject.Text;
				sqllog.SetData();
				}
			finally
				{
				tpage.FreeResources();
				}
			}

		//================================================================================================================================
		public override void PrepareGrid()
			{
			Datagridunit = base.Datagridunit;

			Datagridunit.ReadOnly = false;

			// The flag is false, so the ID and Created columns are always created.
			bool flgHiding = false;

			// 'Define the grid columns'
			// <ID>' '
			if (flgHiding == false) Datagridunit.CreateTextBoxColumn(sqllog.LogId, "ID", 1);
			// <DATE>'Date, Time'
			if (flgHiding == false) Datagridunit.CreateTextBoxColumn_DateTime_HHMM(sqllog.DateTimeCreated, "Created");
			// <TEXT>
			if ((context.global as ExtCore_Global).IsInternalMarketingMode)
				ColDescription = Datagridunit.CreateTextBoxColumn(sqllog.Content, "Text", 350);
			else
				ColDescription = Datagridunit.CreateTextBoxColumn(sqllog.Content, "Text", 175);

			// Creator id column created with width 0; the visible "By" column next to it shows the
			// creator's name.
			ColUserCreateId = Datagridunit.CreateTextBoxColumn(sqllog.CreateId, "Create Id", 0);
			// Reads sqlvoter, so SpecifyAdditionalTables must have run before this method.
			ColUserCreate = Datagridunit.CreateTextBoxColumn(sqlvoter.FirstLastName, "By", 120);
			// Shows the integer LogTypeId as text through TranslateLogType.
			ColType = Datagridunit.CreateTextBoxColumn_TranslateInteger(sqllog.LogTypeId, "Type", 80, TranslateLogType);

			// The amount column and its summary total are skipped when the primary database is
			// named "license", compared in lower case.
			if ((context.global.sqldatabasePrimary as ExtCore_SqlDatabase).DatabaseNameProperty.ToLower() != "license")
				{
				Datagridunit.CreateDecimalColumn_Format(sqllog.UserDecimal001, "$ or Hrs", 60, "N2");
				Datagridunit.ActivateSummary_Total();
				}

			// Reminder columns are created only when reminders are live, and only then is
			// PrepareHandlers called.
			if (context.global.IsRemindersLive)
				{
				// 'Reminder stuff'
				Datagridunit.CreateTextBoxColumn(sqllog.sqlreminder.ReminderId, "Rem Id", 1);
				Datagridunit.CreateTextBoxColumn_Date(sqllog.sqlreminder.ReminderDate, "Reminder Date");
				ctlReminderSubject = Datagridunit.CreateTextBoxColumn(sqllog.sqlreminder.Subject, "Reminder Subject", 150);

				Datagridunit.PrepareHandlers();
				}

			// 'Set width of control, based upon visibility of columns'
			Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
			}

		//================================================================================================================================
		/// <summary>
		/// PrepareGrid_Panel prepares the edit panel that is opened up by the ActionEdit to edit a DataRow or SqlDataRow record.
		/// </summary>
		public override void PreparePanel()
			{
			// Fixed width; PanelTop below is created at this same width.
			PanelEdit.Width = 300;

			// 'Create a Layout for that panel'
			Layout = Layout_Ext_GridPanel;
			// Initializing stays true while controls are created and bound, until BindDisplay has
			// run.
			Layout.Initializing = true;

			Layout.EventHandler_Activity = EventHandler_Activity;

			// 'Create the TEXT CONTROL'
			RichText = Layout.CreateRichTextPanel(sqllog.Content);
			// The text box fills the space PanelTop, docked at the top, leaves free.
			RichText.Dock = System.Windows.Forms.DockStyle.Fill;

			int intHeight;
			// The top panel is shorter in internal marketing mode because it then holds no amount
			// box or reminder button.
			if ((context.global as ExtCore_Global).IsInternalMarketingMode)
				intHeight = 50;
			else
				intHeight = 80 + 25;

			// 'Prepare Right Boxes'
			PanelTop = Layout.CreatePanel(PanelEdit.Width, intHeight);
			PreparePanel_Top(PanelTop);
			PanelTop.Dock = System.Windows.Forms.DockStyle.Top;

			// 'Ready'
			Layout.BindDisplay();
			Layout.Initializing = false;

			// The empty branch means SpecialLogicForRenriZo alone bypasses the read-only switch
			// below.
			if (SpecialLogicForRenriZo)
				{
				}
			else if (context.global.AllowUpdate_Voter == false)
				{
				// Disable data entry
				DisableUpdateOperations();
				}
			}

		//================================================================================================================================
		/// <summary>
		/// Fills the log type list.
		/// </summary>
		public void PreparePanel_LogTypes()
			{
			// Items are ordered by ID, not 'Object DB Order'
			ctlType.Add("<Refresh list>", 0);
			// The two sentinel entries always come first, so the log types follow from index 2.
			ctlType.Add("<Set default>", -1);

			// GetData loads each row into the table's field objects before they are read; inactive
			// types are skipped, and entries are only ever appended.
			for (int intLoop = 0; intLoop < sqllogtype.dtable.Rows.Count; intLoop++)
				{
				sqllogtype.GetData(intLoop);
				if (sqllogtype.LogTypeNotActive.Data == false)
					ctlType.Add(sqllogtype.LogTypeName.Text, sqllogtype.LogTypeKeyId.Data);
				}
			}

		//================================================================================================================================
		/// <summary>
		/// The Top right panel is constructed here
		/// </summary>
		/// <param name="panel"></param>
		/// <remarks></remarks>
		public void PreparePanel_Top(ExtDesk_Panel panel)
			{
			// 'Implementation of REMINDERS'
			sqlreminder = new TrlCore_SqlTable_Reminder(context);

			// 'Create Layout for panel'
			var layout = panel.OpenLayout();
			// Controls created through this layout report activity to the same handler as the main
			// layout.
			layout.EventHandler_Activity = EventHandler_Activity;

			// The combo is bound to LogTypeId; its right-click menu is attached and its list
			// filled before the change handler is registered.
			ctlType = layout.CreateComboBox("Log Type", 150, 150, sqllog.LogTypeId);
			ContextMenu_LogType();
			PreparePanel_LogTypes();

			// 'Register events'
			ctlType.RegisterSelectedIndexChanged(OnTypeChanged);
			ctlType.AutoSizeDropDownWidth();

			// 'Defaulted to current Date/Time'
			ctlManualLogDate = layout.CreateDateTimePicker_Time("Log Date", 150, sqllog.DateTimeCreated);
			// The picker starts read-only and is made editable only when AllowUpdate_LogDate is
			// true.
			ctlManualLogDate.ShowCheckBox = false;
			ctlManualLogDate.ReadOnly = true;

			// 'This date/time is the date that the log is for'
			if (context.global.AllowUpdate_LogDate == true)
				ctlManualLogDate.ReadOnly = false;

			// 'USED TO VALIDATE $ AMOUNT DAMT'
			if (!(context.global as ExtCore_Global).IsInternalMarketingMode)
				{
				// The reminder button sits inside this branch, so in internal marketing mode it is
				// not created even when reminders are live.
				ctlUserDecimal = layout.CreateDecimalBox("$ Amt or Hrs", 70, sqllog.UserDecimal001, 2);

				if (context.global.IsRemindersLive)
					{
					// 'Reminder stuff'
					layout.y += 10;
					// Offsets the cursor down 10 and right 30 so the button sits apart from the
					// amount box.
					layout.x += 30;
					ctlReminderButton = layout.CreateButton("Add/Open Reminder", 125, OnClickAddReminder);
					}
				}

			// 'Close layout'
			panel.CloseLayout();
			}

		//================================================================================================================================
		/// <summary>
		/// The Top right panel is constructed here
		/// </summary>
		/// <param name="panel"></param>
		/// <remarks></remarks>
		public void PreparePanel_Top_ReminderComplete(ExtDesk_Layout Layout)
			{
			// 'Implementation of REMINDERS'
			sqlreminder = new TrlCore_SqlTable_Reminder(context);

			// 'Create Layout for panel'
			Layout.Initializing = true;

			// This variant labels the combo "Note Type" and attaches no context menu.
			ctlType = Layout.CreateComboBox("Note Type", 150, 150, sqllog.LogTypeId);
			PreparePanel_LogTypes();
			// Selects the "<Set default>" entry (id -1) before OnTypeChanged is registered, so
			// this selection does not open the default dialog.
			ctlType.SetIndex_Id(-1);

			// 'Register events'
			ctlType.RegisterSelectedIndexChanged(OnTypeChanged);
			ctlType.AutoSizeDropDownWidth();

			// 'Defaulted to current Date/Time'
			ctlManualLogDate = Layout.CreateDateTimePicker_Time("Log Date", 150, sqllog.DateTimeCreated);
			ctlManualLogDate.ShowCheckBox = false;
			ctlManualLogDate.ReadOnly = true;

			// 'This date/time is the date that the log is for'
			if (context.global.AllowUpdate_LogDate == true)
				ctlManualLogDate.ReadOnly = false;

			// 'Reminder stuff'
			if (context.global.IsRemindersLive)
				{
				Layout.y += 10;
				Layout.x += 30;
				ctlReminderButton = Layout.CreateButton("Add/Open Reminder", 125, OnClickAddReminder);
				// The checkbox is bound to the reminder's Completed field.
				ctlReminderComplete = Layout.CreateCheckBox("Rmndr Complete", 125, sqllog.sqlreminder.Completed);
				}

			Layout.Initializing = false;
			}

		//================================================================================================================================
		public override void PrepareTable()
			{
			// 'Save for easier access'
			sqllog = (sqltable as TrlCore_SqlTable_Log);
			}

		//================================================================================================================================
		public override void SetGridCaption()
			{
			// With the filter on, 8 visible rows out of 12 active give "Log [8 of 12 records
			// found]"; with Show Suppressed checked, the text is "Log [12 records found]".
			string tstr = "Log [" + sqllog.dataview.Count.ToString();
			if (ctlShowAll.Checked == false)
				tstr = tstr + " of " + sqllog.dtable.ActiveRowCount.ToString();

			tstr = tstr + " records found]";

			// 'Update the Grid caption'
			base.Datagridunit.CaptionText = tstr;
			}

		//================================================================================================================================
		public override void SetInitialFilter()
			{
			// 'Filter out suppressed types'
			sqllog.dataview.RowFilter = sqllog.sqllogtype.SuppressDisplay.GridColName + " = 0";
			}

		//================================================================================================================================
		public override void SetPanelData()
			{
			// Prolog and epilog calls wrap the log-specific control updates.
			SetPanelData_Prolog();

			if (context.global.IsRemindersLive)
				{
				if (ctlReminderButton != null)
					{
					// The reminder button is enabled only for a saved log with LogId above 0,
					// because OpenReminder passes that LogId to the reminder dialog.
					if ((sqllog.LogId.Data > 0))
						ctlReminderButton.Enabled = true;
					else
						ctlReminderButton.Enabled = false;
					}
				}

			SetPanelData_Epilog();
			}

		//================================================================================================================================
		public override void SetPanelEnableState()
			{
			// 'Enable/Disable the editbox'
			if (base.Datagridunit.Rows.Count == 0)
				PanelEdit.Enabled = false;
			else
				PanelEdit.Enabled = true;
			}

		//================================================================================================================================
		public void SetPanelTop()
			{
			}

		//================================================================================================================================
		public void SetPanelTop_Panel(ExtDesk_Panel panel)
			{
			// Returns early when the panel is already shown, so it is not removed and added again.
			if (PanelCurrent == panel) return;

			if (PanelCurrent != null)
				PanelEdit.Controls.Remove(PanelCurrent);

			// The new panel is added before PanelCurrent is updated, so the next call removes the
			// right panel.
			PanelEdit.Controls.Add(panel);

			PanelCurrent = panel;
			}

		//================================================================================================================================
		public void SpecifyAdditionalTables(TrlCore_SqlTable_Voter sqlvoter)
			{
			// 'Set additional sql tables'
			this.sqlvoter = sqlvoter;
			}

		//================================================================================================================================
		public string TranslateLogType(int intValue)
			{
			// Looks up the type name in sqllogtype, the table that a refresh may have replaced.
			return sqllogtype.FindbyTypeID(intValue);
			}

		//================================================================================================================================
		public string TranslateReminderMethod(int intValue)
			{
			// Looks up the reminder method name through the sqlremindermethod field.
			return sqlremindermethod.FindByTypeID(intValue);
			}

		//================================================================================================================================
		public override void Update_After(ExtCore_SqlConn sqlconn, int intOwnerKey)
			{
			// 'Tell table how to retrieve updated information (insert case)'
			sqllog.NeedIdentityColumnUpdated = true;

			// 'Insert will work back in the TABLE to set parent Owner field'
			sqllog.CommitUpdates(sqlconn);

			// 'Reload re-count on types'
			sqllogtype.SetData();
			// Runs after the commit and the log type refresh, so controls that depend on LogId,
			// such as the reminder button, are re-evaluated once an inserted log has its id.
			SetPanelData();
			}
		}
	}
