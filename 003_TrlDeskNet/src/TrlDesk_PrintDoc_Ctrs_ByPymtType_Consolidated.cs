/*
 * Builds the consolidated contributions-by-payment-method report as a flat list of print objects.
 * Launch creates the document from the sender's context. Run asks for a date range, loads
 * contribution rows through TrlDesk_Card_Reports_Data, and walks them with nested loops. The outer
 * loop forms a group from each run of equal payment method ids, the middle loop emits one line per
 * contributor inside that group, and the inner loop sums that contributor's consecutive rows. Each
 * print object carries a bodystyle ("header", "body", "bodytotal", "reporttotal") that marks which
 * kind of line it is.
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
   public class TrlDesk_PrintDoc_Ctrs_ByPymtType_Consolidated : TrlDesk_PrintDocument {
      /// <summary>
      /// Hides the base context behind a typed view; the cast throws InvalidCastException if the
      /// base holds a context of another type.
      /// </summary>
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
			public decimal decAmount;
			public DateTime dtBegin;
			public DateTime dtEnd;
			public string bodystyle;
			public string ContributorName;
			public string CtrNumber;
			public string PaymentMethod;

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Ctrs_ByPymtType_Consolidated(TrlCore_Context context) : base(context) { // constructor

         // ReportId and ReportPreferenceVersion are set before ProcessPreferences is called, so
         // that call already sees this report's id and version.
         ReportId = (int)TrlCore_Enum_Report.Ctrs_ByPymtType_Consolidated;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         // The sender's GetContext result must be a TrlCore_Context, or the cast throws before any
         // document is created.
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByPymtType_Consolidated(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------------

      public override bool Run() {

         // The dialog is shown before the try, so the finally releases its resources on every exit
         // after that, including the cancel return.
         TrlDesk_Compact_Report_DateStartStop f = new TrlDesk_Compact_Report_DateStartStop(context, null);
         f.LaunchAsModalDialog();
         try {

            // On cancel, the Cancel flag is set and true is returned; a completed run falls
            // through to return false.
            if (f.DialogResult == DialogResult.Cancel) {
               Cancel = true;
               return true;
            }


            // totalAmount sums one contributor line, totalAmount2 one payment method group, and
            // totalAmount3 the whole report.
            decimal totalAmount = 0;
            decimal totalAmount2 = 0;
            decimal totalAmount3 = 0;

            int count2 = 0;
            string name = "";
            int tempID;
            int tempID2;
            bool count = true;


            TrlDesk_Card_Reports_Data rData = new TrlDesk_Card_Reports_Data(context, f);


            rData.Rpt_Contributions_byPaymentType();

            TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated(context);
            y.bodystyle = "header";
            y.dtBegin = f.DateFrom;
            y.dtEnd = f.DateTo;
            AddPrintObjects(y);

            int i = 0;
            // At the top of each group, row i is loaded and not yet added to any total. Groups
            // form only from consecutive rows, so rows need to arrive ordered by payment method
            // and contact for each group to appear once. Example: rows (method 1, A, 10), (1, A,
            // 5), (1, B, 20), (2, C, 7) give body "method 1, A, 15, 2", body "blank, B, 20, 1",
            // bodytotal 35, body "method 2, C, 7, 1", bodytotal 7, and reporttotal 42.
            while (i < rData.sqlcontribution.dtable.Rows.Count) {

               rData.sqlcontribution.GetData(i);

               tempID = rData.sqlcontribution.PaymentMethodId.Data;
               tempID2 = rData.sqlcontribution.PaymentMethodId.Data;
               // count marks the first contributor line of a method group, which is the only line
               // that shows the method name.
               count = true;

               while (tempID == tempID2) {

                  y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated(context);
                  y.bodystyle = "body";	

                  if (count) {
                     // Ids of zero or below print a placeholder text instead of being translated.
                     if (rData.sqlcontribution.PaymentMethodId.Data <= 0) {
                        y.PaymentMethod = "*Payment Method Not Found*";
                     } else {
                        y.PaymentMethod = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(context, rData.sqlcontribution.PaymentMethodId.Data);
                     }
                  } else {
                     y.PaymentMethod = "";
                  }

                  int tempcID = rData.sqlvoter.ContactId.Data;
                  int tempcID2 = rData.sqlvoter.ContactId.Data;

                  // The loop ends when the newly loaded row's contact id differs from the one this
                  // line started with, or when the rows run out. Each pass adds the current row
                  // and then loads the next.
                  while (tempcID == tempcID2) {

                     totalAmount += rData.sqlcontribution.Amount.Data;
                     count2++;
                     totalAmount3 += rData.sqlcontribution.Amount.Data;
                     totalAmount2 += rData.sqlcontribution.Amount.Data;
                     // name is overwritten on each pass, so the line shows the name read from the
                     // last row added.
                     name = rData.sqlvoter.FirstName.Text + " " + rData.sqlvoter.LastName.Text;
                     i++;
                     if (i < rData.sqlcontribution.dtable.Rows.Count) {
                        rData.sqlcontribution.GetData(i);
                     } else {
                        // After the last row, the break leaves tempID2 and tempcID2 unchanged; the
                        // row-count check below then ends the method group too.
                        break;
                     }
                     tempID2 = rData.sqlcontribution.PaymentMethodId.Data;
                     tempcID2 = rData.sqlvoter.ContactId.Data;
                     count = false;
                  }

                  y.ContributorName = name;
                  y.decAmount = totalAmount;
                  y.CtrNumber = count2.ToString();
                  AddPrintObjects(y);

                  // Only the per-line values reset here; totalAmount2 and totalAmount3 keep
                  // accumulating.
                  totalAmount = 0;
                  count2 = 0;


                  if (i >= rData.sqlcontribution.dtable.Rows.Count) {
                     break;
                  }
               }
               y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated(context);
               y.bodystyle = "bodytotal";
               // The group total translates tempID, the id the group started with, because the
               // loaded row may already belong to the next method.
               y.PaymentMethod = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(context, tempID);
               y.decAmount = totalAmount2;
               AddPrintObjects(y);
               totalAmount2 = 0;
            }

            // Report total after all groups; it includes every row that was read.
            y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated(context);
            y.bodystyle = "reporttotal";
            y.decAmount = totalAmount3;
            AddPrintObjects(y);



         } finally {
            f.FreeResources();
         }

         return false;
      }
   }
}
