/*
 * Builds the earmarked contributions report. Run asks for a date range, loads all contributions
 * with Rpt_Contributions, and prints a "body" line only for rows whose EarmarkGoingOutFlag is set.
 * Each line shows contributor, amount, check number, date, candidate name and pass-through flag. A
 * "footer" line carries the sum of the printed rows, and Launch creates the document from the
 * sender's context.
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
   public class TrlDesk_PrintDoc_Ctrs_Earmarked : TrlDesk_PrintDocument {
      /// <summary>
      /// Typed view of the base context; the cast throws if the base context has another type.
      /// </summary>
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
			public bool passThrough;
			public decimal decAmount;
			public int Id;
			public DateTime date;
			public DateTime dtBegin;
			public DateTime dtEnd;
			public string bodystyle;
			public string CandidateX;
			public string checknumber;
			public string ContributorName;

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Ctrs_Earmarked(TrlCore_Context context) : base(context) { // constructor

         // Set before ProcessPreferences, so preferences are processed under this report's id and
         // version.
         ReportId = (int)TrlCore_Enum_Report.Ctrs_Earmarked;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_Earmarked(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------

      public override bool Run() {

         // The dialog is modal and is freed by the finally on every exit after it is shown.
         TrlDesk_Compact_Report_DateStartStop f = new TrlDesk_Compact_Report_DateStartStop(context, null);
         f.LaunchAsModalDialog();
         try {

            // Cancel returns true with the Cancel flag set; a completed run returns false.
            if (f.DialogResult == DialogResult.Cancel) {
               Cancel = true;
               return true;
            }


            decimal totalAmount = 0;


            TrlDesk_Card_Reports_Data rData = new TrlDesk_Card_Reports_Data(context, f);


            rData.Rpt_Contributions();

            TrlDesk_PrintObj_Ctrs_Earmarked y = new TrlDesk_PrintObj_Ctrs_Earmarked(context);
            y.bodystyle = "header";
            y.dtBegin = f.DateFrom;
            y.dtEnd = f.DateTo;
            AddPrintObjects(y);

            for (int i = 0; i < rData.sqlcontribution.dtable.Rows.Count; i++) {
               rData.sqlcontribution.GetData(i);
               

               // Rows without the flag are skipped before anything is added, so the footer sums
               // only the printed rows.
               if (!rData.sqlcontribution.EarmarkGoingOutFlag.Data){
                  continue;
               }

               y = new TrlDesk_PrintObj_Ctrs_Earmarked(context);
               y.bodystyle = "body";
               totalAmount += rData.sqlcontribution.Amount.Data;

               y.ContributorName = rData.sqlvoter.FirstName.Text + " " + rData.sqlvoter.LastName.Text;
               y.decAmount = rData.sqlcontribution.Amount.Data;
               y.checknumber = rData.sqlcontribution.CheckNumber.Text;
               y.date = rData.sqlcontribution.ContributionDate.Data.Date;
               // The candidate name is looked up only for positive ids; zero or negative ids print
               // an empty name.
               if (rData.sqlcontribution.CandidateXId.Data > 0) {
                  y.CandidateX = rData.sqlcandidate.FindCandidateNamebyID(rData.sqlcontribution.CandidateXId.Data);
               } else {
                  y.CandidateX = "";
               }

               y.passThrough = rData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data;
               AddPrintObjects(y);
            }


            // The footer holds the total of the earmarked rows only.
            y = new TrlDesk_PrintObj_Ctrs_Earmarked(context);
            y.bodystyle = "footer";
            y.decAmount = totalAmount;
            AddPrintObjects(y);

         } finally {
            f.FreeResources();
         }

         return false;
      }
   }
}
