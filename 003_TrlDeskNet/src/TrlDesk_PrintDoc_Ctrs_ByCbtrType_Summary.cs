/*
 * Builds a printable summary of contributions between two dates, totalled by groups of contributor
 * types. Run shows a date dialog and has TrlDesk_Card_Reports_Data load the contribution rows. It
 * then walks the rows with one shared index, and each if block collapses a run of consecutive rows
 * whose ContributorTypeId falls in its group into one body line with the run's sum and count.
 * Print objects are queued in this order: a header, one body line per run, then a report total
 * line. The group sum and the contribution counter are zeroed after every body line, while the
 * report total keeps growing.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Of its public fields, Run reads or writes only pymtTypeExists, numberOfContributions and
    /// cbtrArray. The rest of the printed data goes onto the print objects it creates.
    /// </summary>
    public class TrlDesk_PrintDoc_Ctrs_ByCbtrType_Summary : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Read-only pass-through to base.context, which Run hands to the dialog, the data object
        /// and every print object it creates.
        /// </summary>
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        public bool deposited;
        public bool pymtTypeExists;
        public decimal decAmount, decAmountTotal, decVoterTotal;
        public int intWidth;
        public Int32 VoterId;
        /// <summary>
        /// Receives each run's total in the same order as the body lines are queued. Run replaces
        /// it with a new list on every run that is not cancelled.
        /// </summary>
        public ArrayList cbtrArray;
        public DateTime date, dtBegin, dtEnd;
        public string bodystyle, CheckNumber, ColumnData, ContributorName, ContributorType, election;
        /// <summary>
        /// Counts the rows in the current run. Because it is a field, it starts at zero for each
        /// new document and is set back to zero after every body line.
        /// </summary>
        public Int32 numberOfContributions = 0;

        /// <summary>
        /// ReportId and ReportPreferenceVersion are assigned first, and ProcessPreferences runs
        /// last.
        /// </summary>
        public TrlDesk_PrintDoc_Ctrs_ByCbtrType_Summary(TrlCore_Context context)
            : base(context)
        {
            this.ReportId = 53159;
            this.ReportPreferenceVersion = 1;
            this.ProcessPreferences();
        }

        /// <summary>
        /// Event-handler entry point that takes the context from the sender and passes a fresh
        /// document to the base Launch, so every launch starts with zeroed fields.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)(sender.GetContext());
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByCbtrType_Summary(context));
        }
        /// <summary>
        /// When the date dialog is cancelled, sets Cancel and returns true. Otherwise it returns
        /// false after queuing every print object. Once the try block is entered, the finally block
        /// frees the dialog on either path and on exceptions.
        /// </summary>
        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop pform = new TrlDesk_Compact_Report_DateStartStop(this.context, null);
            pform.LaunchAsModalDialog();
            try
            {
                if (pform.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }

                // decCtbrTypeTotal holds only the current run's sum, while reportTotal accumulates
                // across all runs for the closing line.
                decimal decCtbrTypeTotal = 0;
                decimal reportTotal = 0;
                cbtrArray = new ArrayList();
                // setup report application logic
                TrlDesk_Card_Reports_Data data = new TrlDesk_Card_Reports_Data(this.context, pform);
                // Fills data.sqlcontribution for the dialog's dates; GetData below loads one row
                // at a time into its accessors.
                data.Rpt_Contributions_byContributorType();

                // The header line carries only the selected date range.
                TrlDesk_PrintObj_Ctrs_byCbtrType_Summary obj = new TrlDesk_PrintObj_Ctrs_byCbtrType_Summary(this.context);
                obj.bodystyle = "header";
                obj.dtBegin = pform.DateFrom;
                obj.dtEnd = pform.DateTo;
                this.AddPrintObjects(obj);
                DateTime priorDate = pform.DateFrom;
                Int32 currentContributorTypeId = 0;
                // The for statement has no increment: x moves only inside the grouping loops or
                // the skip branch, so every row is added to the totals at most once.
                for (Int32 x = 0; x < data.sqlcontribution.dtable.Rows.Count; )
                {
                    data.sqlcontribution.GetData(x);
                    // The four blocks are tested in sequence against this id, and each inner loop
                    // updates it to the row that ended its run. For example, rows typed 8, 8, 1, 3
                    // yield PAC (2), Individual (1) and Partnership (1) in a single pass of the
                    // for loop.
                    currentContributorTypeId = data.sqlcontribution.sqlvoter.ContributorTypeId.Data;

                    // Any matching block sets this flag; if it is still false afterwards, the row
                    // at x belongs to no group.
                    pymtTypeExists = false;

                    if (currentContributorTypeId == 8 || currentContributorTypeId == 4 || currentContributorTypeId == 7)                // if contributor type is PAC
                    {
                        // Sums consecutive rows typed 8, 4 or 7. The loop stops either on the
                        // first row of another type, which stays loaded for the following checks,
                        // or after the last row through break.
                        while (currentContributorTypeId == 8 || currentContributorTypeId == 4 || currentContributorTypeId == 7)
                        {
                            pymtTypeExists = true;
                            reportTotal = reportTotal + data.sqlcontribution.Amount.Data;
                            decCtbrTypeTotal = decCtbrTypeTotal + data.sqlcontribution.Amount.Data;
                            numberOfContributions = numberOfContributions + 1;

                            ++x;
                            // At the end of the table, the id stays at this group's type, so the
                            // later blocks do not match and the for condition ends the walk.
                            if (x < data.sqlcontribution.dtable.Rows.Count) data.sqlcontribution.GetData(x);
                            else break;
                            currentContributorTypeId = data.sqlcontribution.sqlvoter.ContributorTypeId.Data;
                        }
                        // One body line is written per run, so a group whose rows are not adjacent
                        // in the query result gets a separate line for each run.
                        obj = new TrlDesk_PrintObj_Ctrs_byCbtrType_Summary(this.context);
                        obj.bodystyle = "body";
                        obj.ContributorType = "PAC";
                        obj.decAmount = decCtbrTypeTotal;
                        obj.numberOfContributions = numberOfContributions;
                        this.AddPrintObjects(obj);

                        // Both per-run counters are cleared so the next block starts from zero;
                        // reportTotal is left unchanged.
                        cbtrArray.Add(decCtbrTypeTotal);
                        decCtbrTypeTotal = 0;
                        numberOfContributions = 0;
                    }

                    // Same run-collapsing pattern, for ids 6, 5 and 1.
                    if (currentContributorTypeId == 6 || currentContributorTypeId == 5 || currentContributorTypeId == 1)                // if contributor type is Individual
                    {
                        while (currentContributorTypeId == 6 || currentContributorTypeId == 5 || currentContributorTypeId == 1)
                        {
                            pymtTypeExists = true;
                            reportTotal = reportTotal + data.sqlcontribution.Amount.Data;
                            decCtbrTypeTotal = decCtbrTypeTotal + data.sqlcontribution.Amount.Data;
                            numberOfContributions = numberOfContributions + 1;

                            ++x;
                            if (x < data.sqlcontribution.dtable.Rows.Count) data.sqlcontribution.GetData(x);
                            else break;
                            currentContributorTypeId = data.sqlcontribution.sqlvoter.ContributorTypeId.Data;
                        }
                        obj = new TrlDesk_PrintObj_Ctrs_byCbtrType_Summary(this.context);
                        obj.bodystyle = "body";
                        obj.ContributorType = "Individual";
                        obj.decAmount = decCtbrTypeTotal;
                        obj.numberOfContributions = numberOfContributions;
                        this.AddPrintObjects(obj);

                        cbtrArray.Add(decCtbrTypeTotal);
                        decCtbrTypeTotal = 0;
                        numberOfContributions = 0;
                    }

                    // Ids 3 and 2 are collapsed the same way.
                    if (currentContributorTypeId == 3 || currentContributorTypeId == 2)                // if contributor type is Partnership
                    {
                        while (currentContributorTypeId == 3 || currentContributorTypeId == 2)
                        {
                            pymtTypeExists = true;
                            reportTotal = reportTotal + data.sqlcontribution.Amount.Data;
                            decCtbrTypeTotal = decCtbrTypeTotal + data.sqlcontribution.Amount.Data;
                            numberOfContributions = numberOfContributions + 1;

                            ++x;
                            if (x < data.sqlcontribution.dtable.Rows.Count) data.sqlcontribution.GetData(x);
                            else break;
                            currentContributorTypeId = data.sqlcontribution.sqlvoter.ContributorTypeId.Data;
                        }
                        obj = new TrlDesk_PrintObj_Ctrs_byCbtrType_Summary(this.context);
                        obj.bodystyle = "body";
                        obj.ContributorType = "Partnership";
                        obj.decAmount = decCtbrTypeTotal;
                        obj.numberOfContributions = numberOfContributions;
                        this.AddPrintObjects(obj);

                        cbtrArray.Add(decCtbrTypeTotal);
                        decCtbrTypeTotal = 0;
                        numberOfContributions = 0;
                    }
                    // Only id 11 belongs to this group. Ids outside all four groups, such as 0, 9
                    // or 10, fall through to the skip branch.
                    if (currentContributorTypeId == 11)                // if contributor type is Foundation
                    {
                        while (currentContributorTypeId == 11)
                        {
                            pymtTypeExists = true;
                            reportTotal = reportTotal + data.sqlcontribution.Amount.Data;
                            decCtbrTypeTotal = decCtbrTypeTotal + data.sqlcontribution.Amount.Data;
                            numberOfContributions = numberOfContributions + 1;

                            ++x;
                            if (x < data.sqlcontribution.dtable.Rows.Count) data.sqlcontribution.GetData(x);
                            else break;
                            currentContributorTypeId = data.sqlcontribution.sqlvoter.ContributorTypeId.Data;
                        }
                        obj = new TrlDesk_PrintObj_Ctrs_byCbtrType_Summary(this.context);
                        obj.bodystyle = "body";
                        obj.ContributorType = "Foundation";
                        obj.decAmount = decCtbrTypeTotal;
                        obj.numberOfContributions = numberOfContributions;
                        this.AddPrintObjects(obj);

                        cbtrArray.Add(decCtbrTypeTotal);
                        decCtbrTypeTotal = 0;
                        numberOfContributions = 0;
                    }

                    // Reached only when the row at x matched no group. x moves past that row, and
                    // the message shows the contact id still loaded from it. That row's amount is
                    // left out of every total.
                    if (pymtTypeExists == false)
                    {
                        ++x;                                                    // read next item
                        MessageBox.Show("No contributor type set for " + this.context.@global.VoterTitle +  " with Id of " + data.sqlcontribution.sqlvoter.ContactId.Data.ToString());
                    }
                }

                // Closing line with the sum of every row that matched a group.
                obj = new TrlDesk_PrintObj_Ctrs_byCbtrType_Summary(this.context);
                obj.bodystyle = "reporttotal";
                obj.decAmountTotal = reportTotal;
                this.AddPrintObjects(obj);
            }
            finally
            {
                pform.FreeResources();
            }
            return false;
        }
    }
}
