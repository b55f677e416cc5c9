/*
 * Lists contributions between two dates in day sections, each with a subtotal, and ends with a
 * report total. Run takes the dates from a dialog, loads rows with
 * TrlDesk_Card_Reports_Data.Rpt_Contributions and walks them with a single index. Consecutive rows
 * with the same day offset from the dialog's start date form one section. Output order is a
 * header, then for each section a day heading, body lines and a body_total line, and finally a
 * footer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Ctrs_ByDay : TrlDesk_PrintDocument
    {
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Run leaves these fields untouched and writes the same-named members of
        /// TrlDesk_PrintObj_Ctrs_byDay instead.
        /// </summary>
        public bool deposited;
        public decimal decAmount;
        public Int32 Id;
        public DateTime date, dtBegin, dtEnd;
        public string bodystyle, checknumber, ContributorName, election, TimeName;

        public TrlDesk_PrintDoc_Ctrs_ByDay(TrlCore_Context context) : base(context)
        {
            // setup records
            this.ReportId = 53161;
            this.ReportPreferenceVersion = 1;
            this.ProcessPreferences();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)(sender.GetContext());
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByDay(context));
        }
        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop pform = new TrlDesk_Compact_Report_DateStartStop(this.context, null);
            pform.LaunchAsModalDialog();
            try
            {
                // get selection parameters from the user
                if (pform.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }

                
                // cntyTotal is the running subtotal for the current day section and is zeroed
                // after each body_total line; reportTotal spans the whole run.
                decimal cntyTotal = 0, reportTotal = 0;

                // setup report application logic
                TrlDesk_Card_Reports_Data data = new TrlDesk_Card_Reports_Data(this.context, pform);
                data.Rpt_Contributions();

                // write the header for this report
                TrlDesk_PrintObj_Ctrs_byDay obj = new TrlDesk_PrintObj_Ctrs_byDay(this.context);
                obj.bodystyle = "header";
                obj.dtBegin = pform.DateFrom;
                obj.dtEnd = pform.DateTo;
                this.AddPrintObjects(obj);
                DateTime priorDate = pform.DateFrom;
                for (Int32 x = 0; x < data.sqlcontribution.dtable.Rows.Count; )
                {
                    // Find Date of this transaction
                    data.sqlcontribution.GetData(x);
                    DateTime dt = data.sqlcontribution.ContributionDate.Data.Date;
                    // y is the whole-day offset from the dialog's start date and stays fixed for
                    // the section. For example, a contribution three days after the start gives y
                    // = 3 and the heading "Day: 4".
                    TimeSpan tp = dt.Subtract(priorDate);
                    Int32 y = tp.Days;
                    obj = new TrlDesk_PrintObj_Ctrs_byDay(this.context);                    // date header
                    obj.bodystyle = "bodybytime";
                    obj.TimeName = "Day: " + (y + 1).ToString() + "    Date: " + data.sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy");
                    this.AddPrintObjects(obj);
                    // print each Section
                    while (y == tp.Days)
                    {
                        // Rows join this section while their offset equals y, which relies on rows
                        // arriving in date order. A day that reappears later opens a new section
                        // with its own subtotal.
                        obj = new TrlDesk_PrintObj_Ctrs_byDay(this.context);
                        obj.bodystyle = "body";
                        reportTotal = reportTotal + data.sqlcontribution.Amount.Data;
                        cntyTotal = cntyTotal + data.sqlcontribution.Amount.Data;
                        obj.ContributorName = data.sqlcontribution.sqlvoter.FirstName.Text + " " + data.sqlcontribution.sqlvoter.LastName.Text;
                        obj.decAmount = data.sqlcontribution.Amount.Data;
                        obj.checknumber = data.sqlcontribution.CheckNumber.Text;
                        obj.date = data.sqlcontribution.ContributionDate.Data.Date;
                        obj.election = data.sqlelection.ElectionName.Text;
                        obj.deposited = data.sqlcontribution.Deposited.Data;
                        this.AddPrintObjects(obj);

                        ++x;
                        // At the end of the table, break exits without recomputing tp, and x equal
                        // to the row count also ends the for loop.
                        if (x < data.sqlcontribution.dtable.Rows.Count) data.sqlcontribution.GetData(x);
                        else break;
                        dt = data.sqlcontribution.ContributionDate.Data.Date;
                        tp = dt.Subtract(priorDate);
                    }
                    // Per-day subtotal line, written once per section.
                    obj = new TrlDesk_PrintObj_Ctrs_byDay(this.context);
                    obj.bodystyle = "body_total";
                    obj.decAmount = cntyTotal;
                    this.AddPrintObjects(obj);
                    cntyTotal = 0;
                }
                // The footer carries the sum of every row listed.
                obj = new TrlDesk_PrintObj_Ctrs_byDay(this.context);
                obj.bodystyle = "footer";
                obj.decAmount = reportTotal;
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
