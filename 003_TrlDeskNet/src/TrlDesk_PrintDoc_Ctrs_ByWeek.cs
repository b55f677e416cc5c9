/*
 * Builds the contributions-by-week report. Run asks for a date range, loads contribution rows with
 * Rpt_Contributions, and splits them into week buckets counted from the dialog's start date. For
 * each bucket it meets, it prints a "bodybytime" week heading, one "body" line per contribution
 * (contributor, amount, check number, date, election, deposited flag), and a "body_total" line. A
 * "footer" line carries the grand total, and weeks with no contributions get no heading.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Net.Http;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Serialization;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
   public class TrlDesk_PrintDoc_Ctrs_ByWeek : TrlDesk_PrintDocument {
      /// <summary>
      /// Typed view of the base context; the cast throws for any other context type.
      /// </summary>
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
			public bool deposited;
			public decimal decAmount;
			public int Id;
			public DateTime date;
			public DateTime dtBegin;
			public DateTime dtEnd;
			public string bodystyle;
			public string checknumber;
			public string ContributorName;
			public string election;
			public string TimeName;

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Ctrs_ByWeek(TrlCore_Context context) : base(context) { // constructor

         // These are assigned before ProcessPreferences runs, so that call sees this report's id
         // and version.
         ReportId = (int)TrlCore_Enum_Report.Ctrs_ByWeek;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByWeek(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------

      public override bool Run() {

         // Shown before the try, so the finally frees the dialog on every later exit.
         TrlDesk_Compact_Report_DateStartStop f = new TrlDesk_Compact_Report_DateStartStop(context, null);
         f.LaunchAsModalDialog();
         try {

            // Cancel sets the Cancel flag and returns true; otherwise Run returns false at the
            // end.
            if (f.DialogResult == DialogResult.Cancel) {
               Cancel = true;
               return true;
            }


            // totalAmount is the current week's sum; totalAmount2 is the report sum.
            decimal totalAmount = 0;
            decimal totalAmount2 = 0;

            DateTime tempD;
            TimeSpan tsDate;


            TrlDesk_Card_Reports_Data rData = new TrlDesk_Card_Reports_Data(context, f);

            rData.Rpt_Contributions();

            TrlDesk_PrintObj_Ctrs_byWeek y = new TrlDesk_PrintObj_Ctrs_byWeek(context);
            y.bodystyle = "header";
            y.dtBegin = f.DateFrom;
            y.dtEnd = f.DateTo;
            AddPrintObjects(y);

            // dtEnd2 is the week origin, so weeks are counted from the start date chosen in the
            // dialog.
            DateTime dtEnd2 = f.DateFrom;

            int i = 0;
            while (i < rData.sqlcontribution.dtable.Rows.Count) {
               rData.sqlcontribution.GetData(i);

               // .Date drops the time of day, so only whole days enter the week calculation.
               tempD = rData.sqlcontribution.ContributionDate.Data.Date;
               tsDate = tempD.Subtract(dtEnd2);

               // Integer division gives a zero-based week. For example, 9 days after the start
               // gives 9 / 7 = 1, printed as "Week: 2", and days 0 to 6 are week 0. Because C#
               // division truncates toward zero, −1 to −6 days also give week 0.
               int tempI = tsDate.Days / 7;
               y = new TrlDesk_PrintObj_Ctrs_byWeek(context);
               y.bodystyle = "bodybytime";
               y.TimeName = "Week: " + (tempI + 1).ToString();
               AddPrintObjects(y);


               // The same week test is applied to each newly loaded row. Rows group only while
               // consecutive, so they need to come in date order for each week to appear once.
               while (tempI == tsDate.Days/7) {
                  y = new TrlDesk_PrintObj_Ctrs_byWeek(context);
                  y.bodystyle = "body";

                  totalAmount2 += rData.sqlcontribution.Amount.Data;
                  totalAmount += rData.sqlcontribution.Amount.Data;
                  y.ContributorName = rData.sqlcontribution.sqlvoter.FirstName.Text + " "
                     + rData.sqlcontribution.sqlvoter.LastName.Text;
                  y.decAmount = rData.sqlcontribution.Amount.Data;
                  y.checknumber = rData.sqlcontribution.CheckNumber.Text;
                  y.date = rData.sqlcontribution.ContributionDate.Data.Date;
                  y.election = rData.sqlelection.ElectionName.Text;
                  y.deposited = rData.sqlcontribution.Deposited.Data;
                  AddPrintObjects(y);


                  // After the last row, the break leaves i equal to the row count, so the outer
                  // loop also ends once the week total is written.
                  i++;
                  if (i < rData.sqlcontribution.dtable.Rows.Count) {
                     rData.sqlcontribution.GetData(i);
                  } else {
                     break;
                  }
                  tempD = rData.sqlcontribution.ContributionDate.Data.Date;
                  tsDate = tempD.Subtract(dtEnd2);
               }


               // The week total is written, and then the week sum is reset for the next bucket.
               y = new TrlDesk_PrintObj_Ctrs_byWeek(context);
               y.bodystyle = "body_total";
               y.decAmount = totalAmount;
               AddPrintObjects(y);
               totalAmount = 0;

            }

            // The footer carries the sum of every contribution in all weeks.
            y = new TrlDesk_PrintObj_Ctrs_byWeek(context);
            y.bodystyle = "footer";
            y.decAmount = totalAmount2;
            AddPrintObjects(y);

         } finally {
            f.FreeResources();
         }

         return false;
      }
   }
}
