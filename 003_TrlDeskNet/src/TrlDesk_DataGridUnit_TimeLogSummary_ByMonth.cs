/*
 * Shows time log totals with one row per month, including required and surplus hours, in a grid
 * with a summary row. The constructor only sets flags. PrepareGrid must run once before anything
 * else: it calls PrepareTable to create the month table and selects its fields, then binds the
 * grid and adds one column per field. ActionRefresh clears that table, gives it to a modal dialog,
 * and after the dialog closes resizes rows, recomputes totals and puts the row count in the
 * caption. The IsLicense flag adds three worked-hours fields in the table and their matching grid
 * columns.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_TimeLogSummary_ByMonth: TrlDesk_DataGridUnit
	{

		/// <summary>
		/// Stays null until PrepareTable runs; ActionRefresh and SetCaption dereference it, so
		/// calling either before PrepareGrid throws.
		/// </summary>
		public TrlCore_SqlTable_Month sqlmonth;
		/// <summary>
		/// Copied into the month table only when PrepareTable creates it, so it has to be assigned
		/// before PrepareGrid is called.
		/// </summary>
		public int FilterByVoterId;

		public TrlDesk_DataGridUnit_TimeLogSummary_ByMonth(TrlCore_Context context): base (context)
		{
		
			ShowToolStrip = true;
		
			ShowNewButton = true;
			ShowIncludeColumn = true;
			ShowRefreshButton = true;

			ShowSortFilterFormatButtons = true;

			// Export permission comes from the global settings on the context.
			AllowExport = context.global.AllowExport;


			ShowSummary = true;
			MultiSelect = true;
			// PrepareBase comes last, after every display flag above has been set.
			PrepareBase();
		}

		//--------------------------
		// INTERFACE
		//--------------------------

		public override void ActionRefresh()
		{
			// Empties the existing table so the dialog works with the same object that the grid is
			// bound to.
			sqlmonth.SqlClear();

			TrlDesk_Compact_LoadTimeLogSummaryByMonth compact = new TrlDesk_Compact_LoadTimeLogSummaryByMonth(context, this);
			
			compact.sqlmonth = sqlmonth;

			// Blocks until the modal dialog closes; only then are its resources released and the
			// grid updated.
			compact.LaunchAsModalDialog();
			compact.FreeResources();

			SetAutoSizeRowsAsAppropriate();
			// Recalculates the summary totals over the rows that are now present.
			this.PrepareSummaryGrid_Calculate();


			SetCaption();
		}

		
		public void PrepareGrid ()
		{
			// PrepareTable throws on a second call, which limits PrepareGrid to one call per
			// instance.
			PrepareTable();
			datagridview.MultiSelect = true;
			ReadOnly = false;
			SetDataSource(sqlmonth);

			CaptionText = "Time Log Summary By Month";
			DeleteAllColumns();
			CreateIncludeColumn();

			// Year and Month use the plain column helper here, not a number format.
			CreateTextBoxColumn(sqlmonth.MonthId, "Month Id", 50);
			CreateTextBoxColumn(sqlmonth.Year, "Year", 50);
			CreateTextBoxColumn(sqlmonth.Month, "Month", 50);
			CreateTextBoxColumn_Date(sqlmonth.StartDate, "Start Date");
			CreateTextBoxColumn_Date(sqlmonth.EndDate, "End Date");

			CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Worked, "Hours Worked", 60);
			ActivateSummary_Total();

			// Kept in step with the IsLicense check in PrepareTable, so that these columns bind
			// only to fields the table selected.
			if (sqlmonth.sqldatabase.IsLicense)
			{

				CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Worked_GaldaLia, "Less GaldaLia Hours", 60);
				ActivateSummary_Total();

				CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Worked_Midwest, "Less Midwest Hours", 60);
				ActivateSummary_Total();

				CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Worked_Net, "Net Hours Worked", 60);
				ActivateSummary_Total();
			}

			CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Holiday, "Holiday Hours", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Vacation, "Vacation Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Personal, "Personal Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursLogged_Other, "Other Hours Used", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursLogged, "Total Hours Logged", 60);
			ActivateSummary_Total();

			// Required and surplus hours are totaled like the hours logged; the per-day grid has
			// neither column.
			CreateTextBoxColumn_Format2(sqlmonth.HoursRequired, "Hours Required", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursSurplus, "Hours Surplus", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursAwarded_Vacation, "Vacation Hours Awarded", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlmonth.HoursAwarded_Personal, "Personal Hours Awarded", 60);
			ActivateSummary_Total();

			// None of the three available-hours columns gets a total in the summary row.
			CreateTextBoxColumn_Format2(sqlmonth.HoursAvailable_Surplus, "Surplus Hours Available", 60);

			CreateTextBoxColumn_Format2(sqlmonth.HoursAvailable_Vacation, "Vacation Hours Available", 60);

			CreateTextBoxColumn_Format2(sqlmonth.HoursAvailable_Personal, "Personal Hours Available", 60);

			PrepareSummaryGrid();
			PrepareHandlers();

			// Leaves the New button visible but disabled.
			toolstripbuttonNew.Enabled = false;
		}

		
		public void PrepareTable()
		{
			// Guards against a second table replacing the one already bound to the grid.
			if (sqlmonth != null)
				throw new ExtCore_Exception("redundant Prepare Table request");

			sqlmonth = new TrlCore_SqlTable_Month(context);
			sqlmonth.FilterByVoterId = FilterByVoterId;

			// Include is selected first, so the include column has a field to bind.
			sqlmonth.SelectColumn(sqlmonth.Include);

			sqlmonth.SelectColumn(sqlmonth.MonthId);

			sqlmonth.SelectColumn(sqlmonth.Year);
			sqlmonth.SelectColumn(sqlmonth.Month);
			sqlmonth.SelectColumn(sqlmonth.StartDate);
			sqlmonth.SelectColumn(sqlmonth.EndDate);

			sqlmonth.SelectColumn(sqlmonth.HoursLogged);
			sqlmonth.SelectColumn(sqlmonth.HoursLogged_Holiday);

			sqlmonth.SelectColumn(sqlmonth.HoursLogged_Worked);

			if (sqlmonth.sqldatabase.IsLicense)
			{
				sqlmonth.SelectColumn(sqlmonth.HoursLogged_Worked_GaldaLia);
				sqlmonth.SelectColumn(sqlmonth.HoursLogged_Worked_Midwest);
				sqlmonth.SelectColumn(sqlmonth.HoursLogged_Worked_Net);
			}

			sqlmonth.SelectColumn(sqlmonth.HoursLogged_Other);
			sqlmonth.SelectColumn(sqlmonth.HoursLogged_Personal);
			sqlmonth.SelectColumn(sqlmonth.HoursLogged_Vacation);

			sqlmonth.SelectColumn(sqlmonth.HoursAwarded_Personal);
			sqlmonth.SelectColumn(sqlmonth.HoursAwarded_Vacation);

			sqlmonth.SelectColumn(sqlmonth.HoursAvailable_Personal);
			sqlmonth.SelectColumn(sqlmonth.HoursAvailable_Surplus);
			sqlmonth.SelectColumn(sqlmonth.HoursAvailable_Vacation);

			sqlmonth.SelectColumn(sqlmonth.HoursRequired);
			sqlmonth.SelectColumn(sqlmonth.HoursSurplus);

			// The data table is created once all fields are selected, and is then owned by the
			// panel form.
			sqlmonth.CreateDataTable();
			sqlmonth.SetOwner(panelformOwner);
		}


		public void SetCaption()
		{
			// For 12 loaded months, this gives "Time Log Summary by Month [12 records found]".
			CaptionText = $"Time Log Summary by Month [{sqlmonth.dtable.Rows.Count.ToString()} records found]";
		}
	}
}
