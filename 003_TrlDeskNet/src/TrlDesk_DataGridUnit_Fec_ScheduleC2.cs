/*
 * Lists Schedule C2 loan guarantor rows from one SqlScheduleC2 table in a grid. The constructor
 * stores the table and sets display flags before PrepareBase. PrepareGrid must follow: it fixes
 * the header height, binds the table, sets the caption from the row count and rebuilds the
 * columns, with a single summed amount column at the end.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Fec_ScheduleC2 : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Dereferenced by PrepareGrid and SetTitle, so it must be non-null before either is
        /// called.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC2 SqlScheduleC2 { get; set; }

        public TrlDesk_DataGridUnit_Fec_ScheduleC2(TrlCore_Context context, TrlCore_SqlTable_FEC_ScheduleC2 sqlScheduleC2) : base(context)
        {
            SqlScheduleC2 = sqlScheduleC2;

            // These are assigned ahead of PrepareBase, so that call runs with these values.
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

            // Height is locked at 80 by disabling resizing and making the minimum and maximum
            // equal it.
            datagridview.ColumnHeadersHeight = 80;
            datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            MinimumColumnHeadersHeight = 80;
            MaximumColumnHeadersHeight = 80;

            SetDataSource(SqlScheduleC2);

            SetTitle();
            // Runs after binding and titling, leaving only the columns created below.
            DeleteAllColumns();

            CreateIncludeColumn();
            // No Freeze call is made while these columns are built, unlike the Form 6.5, Schedule
            // C1 and Schedule D grids.
            CreateTextBoxColumn(SqlScheduleC2.SC2_Identity, "ID", 30);
            CreateTextBoxColumn(SqlScheduleC2.SC2_RptId, "Rpt ID", 30);
            CreateTextBoxColumn(SqlScheduleC2.FormType, "Form Type", 50);
            CreateTextBoxColumn(SqlScheduleC2.FecNumber, "Fec Cmte Id", 50);
            CreateTextBoxColumn(SqlScheduleC2.BackReferenceTransactionId, "Back Ref TranID", 90);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorLastName, "Last Name", 80);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorFirstName, "First Name", 80);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorMiddleName, "Middle Name", 50);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorPrefix, "Prefix", 50);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorSuffix, "Suffix", 50);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorStreet1, "Street 1", 120);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorStreet2, "Street 2", 50);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorCity, "City", 80);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorState, "State", 50);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorZipCode, "Zip Code", 70);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorEmployer, "Employer", 80);
            CreateTextBoxColumn(SqlScheduleC2.GuarantorOccupation, "Occupation", 80);
            // The only money column and the only summary total. Being last, it is followed
            // directly by PrepareSummaryGrid.
            CreateTextBoxColumn_Format2(SqlScheduleC2.GuaranteedAmount, "Amount of Guarantee", 80);
            ActivateSummary_Total();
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
            // With 7 rows in the dataview the caption ends "[7 records found]".
            SetCaptionText("Schedule C2 - Loan Guarantor Name & Address Information" + " [" + SqlScheduleC2.dataview.Count.ToString() + " records found]");
        }
    }
}
