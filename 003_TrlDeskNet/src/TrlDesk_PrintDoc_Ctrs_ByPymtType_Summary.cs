/*
 * Builds the contributions-by-payment-method summary report. Run asks for a date range, loads the
 * rows with Rpt_Contributions_byPaymentType, and prints one line per run of consecutive rows that
 * share a payment method id, showing that run's amount and row count. A report total line follows.
 * Launch creates the document from the sender's context and hands it to the shared launcher.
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
   public class TrlDesk_PrintDoc_Ctrs_ByPymtType_Summary : TrlDesk_PrintDocument {
      /// <summary>
      /// Typed view of the base context; the cast throws if the base context is not a
      /// TrlCore_Context.
      /// </summary>
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
			public decimal decAmount;
			public DateTime dtBegin;
			public DateTime dtEnd;
			public string bodystyle;
			public string ContributorName;
			public string CtrNumber;
			public string PaymentType;

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Ctrs_ByPymtType_Summary(TrlCore_Context context) : base(context) { // constructor

         // These are set before ProcessPreferences is called, so preferences are processed for
         // this report's id and version.
         ReportId = (int)TrlCore_Enum_Report.Ctrs_ByPymtType_Summary;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByPymtType_Summary(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------------

      public override bool Run() {

         // The finally releases the dialog on every exit after it is shown, including the cancel
         // return.
         TrlDesk_Compact_Report_DateStartStop f = new TrlDesk_Compact_Report_DateStartStop(context, null);
         f.LaunchAsModalDialog();
         try {

            // Cancel returns true with the Cancel flag set; a finished run returns false.
            if (f.DialogResult == DialogResult.Cancel) {
               Cancel = true;
               return true;
            }


            // totalAmount and count belong to the current method group; totalAmount2 accumulates
            // the whole report.
            decimal totalAmount = 0;
            decimal totalAmount2 = 0;
            int count = 0;
            int tempID;
            int tempID2;


            TrlDesk_Card_Reports_Data rData = new TrlDesk_Card_Reports_Data(context, f);


            rData.Rpt_Contributions_byPaymentType();

            TrlDesk_PrintObj_Ctrs_ByPymtType_Summary y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Summary(context);
            y.bodystyle = "header";
            y.dtBegin = f.DateFrom;
            y.dtEnd = f.DateTo;
            AddPrintObjects(y);

            int i = 0;
            // Row i is loaded at the top of each pass and not yet counted. Example: rows (method
            // 3, 10), (3, 5), (4, 7) give body "3, 15, 2", body "4, 7, 1" and reporttotal 22.
            while (i < rData.sqlcontribution.dtable.Rows.Count) {

               rData.sqlcontribution.GetData(i);

               tempID = rData.sqlcontribution.PaymentMethodId.Data;
               tempID2 = rData.sqlcontribution.PaymentMethodId.Data;

               // Each pass adds the loaded row, advances i and reads the next row's method id. The
               // loop stops when that id changes, leaving i on the first row of the next group, or
               // it breaks after the last row.
               while (tempID == tempID2) {
                  totalAmount += rData.sqlcontribution.Amount.Data;
                  totalAmount2 += rData.sqlcontribution.Amount.Data;
                  count++;
                  i++;
                  if (i < rData.sqlcontribution.dtable.Rows.Count) {
                     rData.sqlcontribution.GetData(i);
                  } else {
                     break;
                  }
                  tempID2 = rData.sqlcontribution.PaymentMethodId.Data;
               }
               y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Summary(context);
               y.bodystyle = "body";
               // Ids of zero or below show a placeholder; all other ids are translated.
               if (tempID <= 0) {
                  y.PaymentType = "*Payment Method Not Found*";
               } else {
                  y.PaymentType = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(context, tempID);
               }
               y.decAmount = totalAmount;
               y.CtrNumber = count.ToString();
               AddPrintObjects(y);

               // The group values reset so the next group starts from zero.
               totalAmount = 0;
               count = 0;

            }

            // The report total is the sum of every row across all groups.
            y = new TrlDesk_PrintObj_Ctrs_ByPymtType_Summary(context);
            y.bodystyle = "reporttotal";
            y.decAmount = totalAmount2;
            AddPrintObjects(y);



         } finally {
            f.FreeResources();
         }

         return false;
      }
   }
}
