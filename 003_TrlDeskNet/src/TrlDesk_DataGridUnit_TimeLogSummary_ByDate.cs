/*
 * Shows time log totals with one row per date, in a grid with a summary row. The constructor only
 * sets toolbar and grid flags. PrepareGrid must be called once: it builds the date table through
 * PrepareTable, binds it and adds the columns. Only after that can ActionRefresh run, because it
 * uses the table without a null check. ActionRefresh empties the table, passes it to a modal
 * dialog, then resizes rows, recomputes the totals and writes the row count into the caption. One
 * license flag, checked in both the table and the grid, decides whether three extra worked-hours
 * columns appear.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_TimeLogSummary_ByDate: TrlDesk_DataGridUnit
	{

		/// <summary>
		/// Null until PrepareTable creates it; ActionRefresh and SetCaption read it directly, so
		/// PrepareGrid must have run first.
		/// </summary>
		public TrlCore_SqlTable_Date sqldate;
		/// <summary>
		/// Read only once, when PrepareTable copies it into the new table, so it must be set before
		/// PrepareGrid; later changes do not reach sqldate.
		/// </summary>
		public int FilterByVoterId;

		public TrlDesk_DataGridUnit_TimeLogSummary_ByDate(TrlCore_Context context): base (context)
		{
		
			ShowToolStrip = true;
		
			// The New button is shown, but PrepareGrid disables it as its last step.
			ShowNewButton = true;
			ShowIncludeColumn = true;
			ShowRefreshButton = true;

			ShowSortFilterFormatButtons = true;

			// Export follows the global setting held by the context.
			AllowExport = context.global.AllowExport;


			ShowSummary = true;
			MultiSelect = true;
			PrepareBase();
		}

		//--------------------------
		// INTERFACE
		//--------------------------

		public override void ActionRefresh()
		{
			// Clears rows from the previous load before the same table object is handed to the
			// dialog again.
			sqldate.SqlClear();

			TrlDesk_Compact_LoadTimeLogSummaryByDate compact = new TrlDesk_Compact_LoadTimeLogSummaryByDate(context, this);
		
			compact.sqldate = sqldate;

			// The dialog is modal, so the steps below run only after it closes, and its resources
			// are freed straight away.
			compact.LaunchAsModalDialog();
			compact.FreeResources();

			SetAutoSizeRowsAsAppropriate();
			// Totals are recomputed from the rows now in the table.
			this.PrepareSummaryGrid_Calculate();

			SetCaption();
		}

		public void PrepareGrid ()
		{
			// Throws if the table already exists, so PrepareGrid can run only once per instance.
			PrepareTable();
			datagridview.MultiSelect = true;
			ReadOnly = false;
			SetDataSource(sqldate);

			CaptionText = "Time Log Summary By Date";
			// Columns are rebuilt from scratch, and each one binds to a field that PrepareTable
			// selected.
			DeleteAllColumns();
			CreateIncludeColumn();

			CreateTextBoxColumn(sqldate.DateId, "Date Id", 50);
			CreateTextBoxColumn_Date(sqldate.Date, "Date");
			CreateTextBoxColumn_Format0(sqldate.Year, "Year", 50);
			CreateTextBoxColumn_Format0(sqldate.Month, "Month", 50);
			CreateTextBoxColumn_Format0(sqldate.Day, "Day", 50);
			CreateTextBoxColumn_Format0(sqldate.DayOfYear, "Day of Year", 50);
			CreateTextBoxColumn_Format0(sqldate.DayOfWeek, "Day of Week", 50);

			CreateTextBoxColumn_Format2(sqldate.HoursLogged_Worked, "Hours Worked", 60);
			// ActivateSummary_Total is called right after each summed column; the two
			// available-hours columns at the end get no such call.
			ActivateSummary_Total();

			// Must agree with the same IsLicense check in PrepareTable, or the grid would bind
			// fields the table never selected.
			if (sqldate.sqldatabase.IsLicense)
			{

				CreateTextBoxColumn_Format2(sqldate.HoursLogged_Worked_GaldaLia, "Less GaldaLia Hours", 60);
				ActivateSummary_Total();

				CreateTextBoxColumn_Format2(sqldate.HoursLogged_Worked_Midwest, "Less Midwest Hours", 60);
				ActivateSummary_Total();

				CreateTextBoxColumn_Format2(sqldate.HoursLogged_Worked_Net, "Net Hours Worked", 60);
				ActivateSummary_Total();
			}

			CreateTextBoxColumn_Format2(sqldate.HoursLogged_Holiday, "Holiday Hours", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursLogged_Vacation, "Vacation Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursLogged_Personal, "Personal Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursLogged_Other, "Other Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursLogged, "Total Hours Logged", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursAwarded_Vacation, "Vacation Hours Awarded", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursAwarded_Personal, "Personal Hours Awarded", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqldate.HoursAvailable_Vacation, "Vacation Hours Available", 60);

			CreateTextBoxColumn_Format2(sqldate.HoursAvailable_Personal, "Personal Hours Available", 60);

			PrepareSummaryGrid();
			PrepareHandlers();

			toolstripbuttonNew.Enabled = false;
		}

		public void PrepareTable()
		{
			if (sqldate != null)
				throw new ExtCore_Exception("redundant Prepare Table request");

			sqldate = new TrlCore_SqlTable_Date(context);
			sqldate.FilterByVoterId = FilterByVoterId;

			// Include is selected first, to back the include column that PrepareGrid creates.
			sqldate.SelectColumn(sqldate.Include);

			sqldate.SelectColumn(sqldate.DateId);

			sqldate.SelectColumn(sqldate.Date);
			sqldate.SelectColumn(sqldate.Year);
			sqldate.SelectColumn(sqldate.Month);
			sqldate.SelectColumn(sqldate.Day);
			sqldate.SelectColumn(sqldate.DayOfYear);
			sqldate.SelectColumn(sqldate.DayOfWeek);

			sqldate.SelectColumn(sqldate.HoursLogged);
			sqldate.SelectColumn(sqldate.HoursLogged_Holiday);

			sqldate.SelectColumn(sqldate.HoursLogged_Worked);

			if (sqldate.sqldatabase.IsLicense)
			{
				sqldate.SelectColumn(sqldate.HoursLogged_Worked_GaldaLia);
				sqldate.SelectColumn(sqldate.HoursLogged_Worked_Midwest);
				sqldate.SelectColumn(sqldate.HoursLogged_Worked_Net);
			}

			sqldate.SelectColumn(sqldate.HoursLogged_Other);
			sqldate.SelectColumn(sqldate.HoursLogged_Personal);
			sqldate.SelectColumn(sqldate.HoursLogged_Vacation);

			sqldate.SelectColumn(sqldate.HoursAwarded_Personal);
			sqldate.SelectColumn(sqldate.HoursAwarded_Vacation);

			sqldate.SelectColumn(sqldate.HoursAvailable_Personal);
			sqldate.SelectColumn(sqldate.HoursAvailable_Vacation);

			// The data table is built only after every column is selected, and is then given the
			// panel form as owner.
			sqldate.CreateDataTable();
			sqldate.SetOwner(panelformOwner);
		}


		public void SetCaption()
		{
			// With 31 rows loaded, the caption reads "Time Log Summary by Date [31 records
			// found]".
			CaptionText = $"Time Log Summary by Date [{sqldate.dtable.Rows.Count.ToString()} records found]";
		}
	}
}
