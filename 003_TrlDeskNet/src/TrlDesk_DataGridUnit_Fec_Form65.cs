/*
 * Shows the Form 6.5 contributor rows of one SqlForm65 table in a grid. The constructor stores the
 * table and sets display flags before PrepareBase. PrepareGrid must then be called to bind the
 * table, write the caption and rebuild the columns from scratch in a fixed order. SetTitle reads
 * the table's dataview row count, so the caption is only as current as its last call.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Fec_Form65 : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Must be set before PrepareGrid or SetTitle runs, because both dereference it and throw a
        /// NullReferenceException on null.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form65 SqlForm65 { get; set; }

        public TrlDesk_DataGridUnit_Fec_Form65(TrlCore_Context context, TrlCore_SqlTable_FEC_Form65 sqlForm65) : base(context)
        {
            SqlForm65 = sqlForm65;

            // Every flag is assigned before PrepareBase below, so that call runs with these values
            // instead of the base defaults.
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
            PrepareTable();

            // Header height is pinned at 80: user resizing is disabled and the minimum and maximum
            // both equal that value.
            datagridview.ColumnHeadersHeight = 80;
            datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            MinimumColumnHeadersHeight = 80;
            MaximumColumnHeadersHeight = 80;

            SetDataSource(SqlForm65);

            SetTitle();
            // Runs after SetDataSource, so only the columns created below remain, in this order.
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateTextBoxColumn(SqlForm65.F65_Identity, "ID", 30);
            CreateTextBoxColumn(SqlForm65.F65_RptId, "Rpt ID", 30);
            CreateTextBoxColumn(SqlForm65.FormType, "Form Type", 50);
            CreateTextBoxColumn(SqlForm65.FecNumber, "Fec Cmte Id", 50);
            CreateTextBoxColumn(SqlForm65.TransactionID, "Tran ID", 90);
            // Runs after the fifth data column (Tran ID) is created; moving it changes which
            // columns exist when it runs.
            Freeze();
            CreateTextBoxColumn(SqlForm65.EntityType, "Entity Type", 50);
            CreateTextBoxColumn(SqlForm65.OrganizationName, "Organization Name", 100);
            CreateTextBoxColumn(SqlForm65.LastName, "Last Name", 80);
            CreateTextBoxColumn(SqlForm65.FirstName, "First Name", 80);
            CreateTextBoxColumn(SqlForm65.MiddleName, "Middle Name", 50);
            CreateTextBoxColumn(SqlForm65.Prefix, "Prefix", 50);
            CreateTextBoxColumn(SqlForm65.Suffix, "Suffix", 50);
            CreateTextBoxColumn(SqlForm65.Street, "Street 1", 120);
            CreateTextBoxColumn(SqlForm65.Street2, "Street 2", 50);
            CreateTextBoxColumn(SqlForm65.City, "City", 80);
            CreateTextBoxColumn(SqlForm65.State, "State", 50);
            CreateTextBoxColumn(SqlForm65.ZipCode, "Zip Code", 70);
            CreateTextBoxColumn(SqlForm65.ContributorFecID, "Contributor Fec Cmte Id", 50);
            CreateTextBoxColumn(SqlForm65.ContributionDate, "Date Received", 60);
            CreateTextBoxColumn_Format2(SqlForm65.Amount, "Amount Received", 80);
            // Directly follows the Amount column, and is the only ActivateSummary_Total call in
            // this grid.
            ActivateSummary_Total();
            CreateTextBoxColumn(SqlForm65.Employer, "Employer [Col=24]", 80);
            CreateTextBoxColumn(SqlForm65.Occupation, "Occupation [Col=25]", 80);
            PrepareSummaryGrid();
            PrepareHandlers();
        }
        public override void PrepareTable()
        {
        }
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }
        public void SetTitle()
        {
            // With 12 rows in the dataview the caption reads "Form 6.5 - For Each Contributor [12
            // records found]".
            SetCaptionText("Form 6.5 - For Each Contributor" + " [" + SqlForm65.dataview.Count.ToString() + " records found]");
        }
    }
}
