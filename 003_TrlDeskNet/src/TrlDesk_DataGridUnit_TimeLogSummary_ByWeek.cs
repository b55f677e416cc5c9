/*
 * Shows time log totals with one row per week, with required and surplus hours, in a grid that has
 * a summary row. Setup happens in two steps. The constructor sets toolbar and display flags and
 * calls PrepareBase. PrepareGrid then creates the week table once through PrepareTable, binds it
 * and lays out the columns. ActionRefresh reuses that table: it clears it, passes it to a modal
 * dialog, and afterwards resizes rows, recomputes the summary totals and shows the row count in
 * the caption. Three worked-hours columns exist only when the database reports IsLicense.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_TimeLogSummary_ByWeek: TrlDesk_DataGridUnit
	{

		/// <summary>
		/// Null until PrepareTable creates it; every later method assumes it is set.
		/// </summary>
		public TrlCore_SqlTable_Week sqlweek;
		/// <summary>
		/// Passed to the week table once, inside PrepareTable, so setting it after PrepareGrid has
		/// no effect on the loaded data.
		/// </summary>
		public int FilterByVoterId;

		public TrlDesk_DataGridUnit_TimeLogSummary_ByWeek(TrlCore_Context context): base (context)
		{
		
			ShowToolStrip = true;
			ShowSortFilterFormatButtons = true;
			
			ShowNewButton = true;
			ShowIncludeColumn = true;
			ShowRefreshButton = true;

			
			// Taken from the global setting on the context.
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

			// Removes the old rows before the same table instance goes back to the dialog.
			sqlweek.SqlClear();

			TrlDesk_Compact_LoadTimeLogSummaryByWeek compact = new TrlDesk_Compact_LoadTimeLogSummaryByWeek(context, this);
		
			compact.sqlweek = sqlweek;

			// The modal call returns only when the dialog closes; its resources are freed right
			// after.
			compact.LaunchAsModalDialog();
			compact.FreeResources();

			SetAutoSizeRowsAsAppropriate();
			// Totals must be recalculated because the rows have just been replaced.
			this.PrepareSummaryGrid_Calculate();

			SetCaption();
		}

		
		public void PrepareGrid ()
		{
			// Throws if called a second time, because PrepareTable refuses to create a second
			// table.
			PrepareTable();
			datagridview.MultiSelect = true;
			ReadOnly = false;
			SetDataSource(sqlweek);

			CaptionText = "Time Log Summary By Week";
			DeleteAllColumns();
			CreateIncludeColumn();

			// Identifying fields come first; the start and end dates bound each week row.
			CreateTextBoxColumn(sqlweek.WeekId, "Week Id", 50);
			CreateTextBoxColumn(sqlweek.Year, "Year", 50);
			CreateTextBoxColumn(sqlweek.WeekOfYear, "Week of Year", 50);
			CreateTextBoxColumn_Date(sqlweek.StartDate, "Start Date");
			CreateTextBoxColumn_Date(sqlweek.EndDate, "End Date");

			CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Worked, "Hours Worked", 60);
			ActivateSummary_Total();

			// Must match the IsLicense branch in PrepareTable, so that only selected fields are
			// bound.
			if (sqlweek.sqldatabase.IsLicense)
			{

				CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Worked_GaldaLia, "Less GaldaLia Hours", 60);
				ActivateSummary_Total();

				CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Worked_Midwest, "Less Midwest Hours", 60);
				ActivateSummary_Total();

				CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Worked_Net, "Net Hours Worked", 60);
				ActivateSummary_Total();
			}

			CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Holiday, "Holiday Hours", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Vacation, "Vacation Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Personal, "Personal Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursLogged_Other, "Other Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursLogged, "Total Hours Logged", 60);
			ActivateSummary_Total();

			// Required and surplus hours are summed in the summary row, as in the monthly grid.
			CreateTextBoxColumn_Format2(sqlweek.HoursRequired, "Hours Required", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursSurplus, "Hours Surplus", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursAwarded_Vacation, "Vacation Hours Awarded", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlweek.HoursAwarded_Personal, "Personal Hours Awarded", 60);
			ActivateSummary_Total();

			// The three available-hours columns are shown without a summary total.
			CreateTextBoxColumn_Format2(sqlweek.HoursAvailable_Surplus, "Surplus Hours Available", 60);

			CreateTextBoxColumn_Format2(sqlweek.HoursAvailable_Vacation, "Vacation Hours Available", 60);

			CreateTextBoxColumn_Format2(sqlweek.HoursAvailable_Personal, "Personal Hours Available", 60);

			PrepareSummaryGrid();
			PrepareHandlers();

			// Keeps the New button visible but disabled.
			toolstripbuttonNew.Enabled = false;
		}

		public void PrepareTable()
		{
			// A second call would replace the table the grid is bound to, so it throws instead.
			if (sqlweek != null)
				throw new ExtCore_Exception("redundant Prepare Table request");

			sqlweek = new TrlCore_SqlTable_Week(context);
			sqlweek.FilterByVoterId = FilterByVoterId;

			// Include is selected first to back the include column.
			sqlweek.SelectColumn(sqlweek.Include);
			sqlweek.SelectColumn(sqlweek.WeekId);
			sqlweek.SelectColumn(sqlweek.Year);
			sqlweek.SelectColumn(sqlweek.WeekOfYear);
			sqlweek.SelectColumn(sqlweek.StartDate);
			sqlweek.SelectColumn(sqlweek.EndDate);

			sqlweek.SelectColumn(sqlweek.HoursLogged);
			sqlweek.SelectColumn(sqlweek.HoursLogged_Holiday);

			sqlweek.SelectColumn(sqlweek.HoursLogged_Worked);

			if (sqlweek.sqldatabase.IsLicense)
			{
				sqlweek.SelectColumn(sqlweek.HoursLogged_Worked_GaldaLia);
				sqlweek.SelectColumn(sqlweek.HoursLogged_Worked_Midwest);
				sqlweek.SelectColumn(sqlweek.HoursLogged_Worked_Net);
			}

			sqlweek.SelectColumn(sqlweek.HoursLogged_Other);
			sqlweek.SelectColumn(sqlweek.HoursLogged_Personal);
			sqlweek.SelectColumn(sqlweek.HoursLogged_Vacation);

			sqlweek.SelectColumn(sqlweek.HoursAwarded_Personal);
			sqlweek.SelectColumn(sqlweek.HoursAwarded_Vacation);

			sqlweek.SelectColumn(sqlweek.HoursAvailable_Personal);
			sqlweek.SelectColumn(sqlweek.HoursAvailable_Surplus);
			sqlweek.SelectColumn(sqlweek.HoursAvailable_Vacation);

			sqlweek.SelectColumn(sqlweek.HoursRequired);
			sqlweek.SelectColumn(sqlweek.HoursSurplus);

			// Builds the data table from the selected fields, then gives it the panel form as
			// owner.
			sqlweek.CreateDataTable();
			sqlweek.SetOwner(panelformOwner);
		}


		public void SetCaption()
		{
			// With 52 rows, the caption reads "Time Log Summary by Week [52 records found]".
			CaptionText = $"Time Log Summary by Week [{sqlweek.dtable.Rows.Count.ToString()} records found]";
		}
	}
}
