/*
 * Displays Schedule D debt and obligation rows from one SqlScheduleD table in a grid. The
 * constructor stores the table and sets display flags before PrepareBase. PrepareGrid then pins
 * the header height, binds the table, captions it with the current row count and rebuilds all
 * columns. The four balance columns at the end each get a summary total, and PrepareSummaryGrid
 * runs only after the last of them.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Fec_ScheduleD : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// PrepareGrid and SetTitle both read this without a null check, so it must be set before
        /// they run.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleD SqlScheduleD { get; set; }

        public TrlDesk_DataGridUnit_Fec_ScheduleD(TrlCore_Context context, TrlCore_SqlTable_FEC_ScheduleD sqlScheduleD) : base(context)
        {
            SqlScheduleD = sqlScheduleD;

            // Assigned before PrepareBase so that call runs with these values rather than the base
            // defaults.
            AllowExport = true;
            AllowFormatSave = false;
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            ShowSummary = true;
            ShowSortFilterFormatButtons = false;
            MultiSelect = true;

            PrepareBase();
        }
        public void PrepareGrid()
        {
            // The PrepareTable override below is empty, so this call does nothing here.
            PrepareTable();

            // Header height is held at 80: resizing is disabled and the minimum and maximum match
            // it.
            datagridview.ColumnHeadersHeight = 80;
            datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            MinimumColumnHeadersHeight = 80;
            MaximumColumnHeadersHeight = 80;

            SetDataSource(SqlScheduleD);

            SetTitle();
            // Removes any existing columns, so the grid holds only the columns created below.
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateTextBoxColumn(SqlScheduleD.SD_Identity, "ID", 30);
            CreateTextBoxColumn(SqlScheduleD.SD_RptId, "Rpt ID", 30);
            CreateTextBoxColumn(SqlScheduleD.FormType, "Form Type [Col=1]", 50);
            CreateTextBoxColumn(SqlScheduleD.FecNumber, "Fec Cmte Id [Col=2]", 50);
            CreateTextBoxColumn(SqlScheduleD.TransactionId, "Tran ID [Col=3]", 90);
            // Runs after Tran ID, the fifth data column; moving it changes which columns already
            // exist when it is called.
            Freeze();
            CreateTextBoxColumn(SqlScheduleD.EntityType, "Entity Type [Col=4]", 50);
            CreateTextBoxColumn(SqlScheduleD.CreditorOrganizationName, "Organization Name [Col=5]", 100);
            CreateTextBoxColumn(SqlScheduleD.CreditorLastName, "Last Name [Col=6]", 80);
            CreateTextBoxColumn(SqlScheduleD.CreditorFirstName, "First Name [Col=7]", 80);
            CreateTextBoxColumn(SqlScheduleD.CreditorMiddleName, "Middle Name [Col=8]", 50);
            CreateTextBoxColumn(SqlScheduleD.CreditorPrefix, "Prefix [Col=9]", 50);
            CreateTextBoxColumn(SqlScheduleD.CreditorSuffix, "Suffix [Col=10]", 50);
            CreateTextBoxColumn(SqlScheduleD.CreditorStreet1, "Street 1 [Col=11]", 120);
            CreateTextBoxColumn(SqlScheduleD.CreditorStreet2, "Street 2 [Col=12]", 50);
            CreateTextBoxColumn(SqlScheduleD.CreditorCity, "City [Col=13]", 80);
            CreateTextBoxColumn(SqlScheduleD.CreditorState, "State [Col=14]", 50);
            CreateTextBoxColumn(SqlScheduleD.CreditorZipCode, "Zip Code [Col=15]", 70);
            CreateTextBoxColumn(SqlScheduleD.Description, "Nature/Purpose of Debt [Col=16]", 100);
            // Each of the four balance columns is created with Format2 and immediately followed by
            // ActivateSummary_Total. The totals cover beginning balance, incurred, payments and
            // balance at close.
            CreateTextBoxColumn_Format2(SqlScheduleD.PeriodBeginBalance, "Beginning Balance [Col=17]", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(SqlScheduleD.IncurredThisPeriod, "Incurred this Period [Col=18]", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(SqlScheduleD.PaymentsThisPeriod, "Payment this Period [Col=19]", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(SqlScheduleD.PeriodEndBalance, "Balance at Close [Col=20]", 80);
            ActivateSummary_Total();
            // Called once all four ActivateSummary_Total calls have run.
            PrepareSummaryGrid();
            PrepareHandlers();
        }
        public override void PrepareTable()
        {
        }
        /// <summary>
        /// Just defers to the base toolstrip setup.
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }
        public void SetTitle()
        {
            // With 25 rows in the dataview the caption reads "Schedule D - Debts and Obligations
            // [25 records found]".
            SetCaptionText("Schedule D - Debts and Obligations" + " [" + SqlScheduleD.dataview.Count.ToString() + " records found]");
        }
    }
}
