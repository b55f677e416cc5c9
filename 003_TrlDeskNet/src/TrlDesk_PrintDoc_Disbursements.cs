/*
 * Builds the disbursements report. Run asks for a date range, loads expenditure rows with
 * Rpt_Disbursements, and prints one "body" line per expenditure with amount, check number,
 * formatted date, payee name and memo. A "footer" line with the total amount follows. Launch
 * creates the document from the sender's context and passes it to the shared launcher.
 */
using System;
using System.Drawing;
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
   public class TrlDesk_PrintDoc_Disbursements : TrlDesk_PrintDocument {
      /// <summary>
      /// Typed view of the base context; the cast throws for any other context type.
      /// </summary>
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
			public bool newHeader;
			public decimal decamount;
			public decimal decbalance;
			public int Id;
			public Bitmap newBmp;
			public DateTime dtBegin;
			public DateTime dtEnd;
			public string bodystyle;
			public string checknumber;
			public string CompanyName;
			public string date;
			public string Email;
			public string FirstName;
			public string LastName;
			public string Memo;
			public bool newPage = false;

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Disbursements(TrlCore_Context context) : base(context) { // constructor

         // Assigned before ProcessPreferences runs, so preferences use this report's id and
         // version.
         ReportId = (int)TrlCore_Enum_Report.Disbursements;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Disbursements(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------------

      public override bool Run() {

         // The dialog is modal, and the finally frees it on every exit after it is shown.
         TrlDesk_Compact_Report_DateStartStop f = new TrlDesk_Compact_Report_DateStartStop(context, null);
         f.LaunchAsModalDialog();
         try {

            // Cancel sets the Cancel flag and returns true; a completed run returns false.
            if (f.DialogResult == DialogResult.Cancel) {
               Cancel = true;
               return true;
            }


            decimal totalamount = 0;

            TrlDesk_Card_Reports_Data rData = new TrlDesk_Card_Reports_Data(context, f);


            rData.Rpt_Disbursements();

            TrlDesk_PrintObj_Disbursements y = new TrlDesk_PrintObj_Disbursements(context);
            y.bodystyle = "header";
            y.dtBegin = f.DateFrom;
            y.dtEnd = f.DateTo;
            AddPrintObjects(y);

            for (int i = 0; i < rData.sqlexpenditure.dtable.Rows.Count; i++) {
               rData.sqlexpenditure.GetData(i);

               // The payee name joins company, first and last name with spaces. Trim removes only
               // the outer spaces left by empty parts, so ("", "Ann", "Lee") gives "Ann Lee",
               // while ("Acme", "", "Lee") keeps the inner double space as "Acme  Lee".
               string tempCompanyName = rData.sqlpayee.CompanyName.Text + " " + rData.sqlpayee.FirstName.Text + " " + rData.sqlpayee.LastName.Text;
               tempCompanyName = tempCompanyName.Trim();

               y = new TrlDesk_PrintObj_Disbursements(context);
               y.bodystyle = "body";
               totalamount += rData.sqlexpenditure.Amount.Data;
               y.decamount = rData.sqlexpenditure.Amount.Data;

               y.checknumber = rData.sqlexpenditure.CheckNumber.Text;
               // In a .NET custom format, "/" is replaced by the current culture's date separator,
               // so the printed separator can differ from a slash.
               y.date = rData.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
               y.CompanyName = tempCompanyName;
               y.Memo = rData.sqlexpenditure.Memo.Text;
               AddPrintObjects(y);
            }

            // The footer carries the sum of every expenditure amount in the range.
            y = new TrlDesk_PrintObj_Disbursements(context);
            y.bodystyle = "footer";
            y.decamount = totalamount;
            AddPrintObjects(y);

         } finally {
            f.FreeResources();
         }

         return false;
      }
   }
}
