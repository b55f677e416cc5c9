/*
 * Builds the partnership contributions report. Run asks for a date range and calls
 * Rpt_Contributions_Partnership, then reads both a main contribution table and a partnership
 * contribution table. For each main contribution it prints a "bodyheader" line, the contribution
 * "body" line and a "partner header" line. It then scans every partnership row and prints a
 * "partnerbody" line for each one whose PartnerCtrId equals the main row's ContributionId, or a
 * "bodyEmpty" line if none matches. The "footer" total sums the main contributions only.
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
   public class TrlDesk_PrintDoc_Ctrs_Partnership : TrlDesk_PrintDocument {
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

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Ctrs_Partnership(TrlCore_Context context) : base(context) { // constructor

         // Assigned before ProcessPreferences, so that call sees this report's id and version.
         ReportId = (int)TrlCore_Enum_Report.Ctrs_Partnership;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_Partnership(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------

      public override bool Run() {

         // The finally frees the dialog on every exit after it is shown, including cancel.
         TrlDesk_Compact_Report_DateStartStop f = new TrlDesk_Compact_Report_DateStartStop(context, null);
         f.LaunchAsModalDialog();
         try {

            // Cancel returns true with the Cancel flag set; a finished run returns false.
            if (f.DialogResult == DialogResult.Cancel) {
               Cancel = true;
               return true;
            }


            decimal totalAmount = 0;
            // partnership records whether the current main row matched at least one partner row.
            bool partnership = false;


            TrlDesk_Card_Reports_Data rData = new TrlDesk_Card_Reports_Data(context, f);

            rData.Rpt_Contributions_Partnership();

            TrlDesk_PrintObj_Ctrs_Partnership y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
            y.bodystyle = "header";
            y.dtBegin = f.DateFrom;
            y.dtEnd = f.DateTo;
            AddPrintObjects(y);

            for (int i = 0; i < rData.sqlcontribution.dtable.Rows.Count; i++) {
               rData.sqlcontribution.GetData(i);

               y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
               y.bodystyle = "bodyheader";
               AddPrintObjects(y);

               y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
               y.bodystyle = "body";
               // Only main contribution amounts enter the footer total; partner amounts are
               // printed but not summed.
               totalAmount += rData.sqlcontribution.Amount.Data;

               y.ContributorName = y.ContributorName + rData.sqlvoter.FirstName.Text + " " + rData.sqlvoter.LastName.Text;
               y.decAmount = rData.sqlcontribution.Amount.Data;
               y.checknumber = rData.sqlcontribution.CheckNumber.Text;
               y.date = rData.sqlcontribution.ContributionDate.Data.Date;
               y.election = rData.sqlelection.ElectionName.Text;
               y.deposited = rData.sqlcontribution.Deposited.Data;
               AddPrintObjects(y);
               
               y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
               y.bodystyle = "partner header";
               AddPrintObjects(y);

               // The whole partnership table is scanned for every main row, so the work grows with
               // the product of the two row counts, and partner lines appear in table order.
               // Example: main contribution 12 with partnership rows whose PartnerCtrId values are
               // 12, 9 and 12 prints two partnerbody lines.
               for (int j = 0; j < rData.sqlcontributionpartnership.dtable.Rows.Count; j++) {
                  rData.sqlcontributionpartnership.GetData(j);

                  if (rData.sqlcontributionpartnership.PartnerCtrId.Data == rData.sqlcontribution.ContributionId.Data) {
                     partnership = true;
                     y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
                     y.bodystyle = "partnerbody";

                     // The partner's name, election and other values come from the partnership
                     // tables and are read right after GetData(j).
                     y.ContributorName = y.ContributorName + rData.sqlvoterpartnership.FirstName.Text + " " + rData.sqlvoterpartnership.LastName.Text;
                     y.decAmount = rData.sqlcontributionpartnership.Amount.Data;
                     y.checknumber = rData.sqlcontributionpartnership.CheckNumber.Text;
                     y.date = rData.sqlcontributionpartnership.ContributionDate.Data.Date;
                     y.election = rData.sqlelectionpartnership.ElectionName.Text;
                     y.deposited = rData.sqlcontributionpartnership.Deposited.Data;
                     AddPrintObjects(y);

                  }
                  
               }
               // With no matching partner row, a bodyEmpty line takes the place of the partner
               // lines.
               if (!partnership) {
                  y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
                  y.bodystyle = "bodyEmpty";
                  AddPrintObjects(y);
               }
               // Reset so the next main row starts unmatched.
               partnership = false;

            }


            // The footer total covers main contributions only.
            y = new TrlDesk_PrintObj_Ctrs_Partnership(context);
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
