/*
 * Builds three contribution reports grouped by employer: a listing of every contribution, a
 * listing with one line per contributor inside each employer, and a summary with one line per
 * employer. Each Run shows a modal start/stop date dialog and has TrlDesk_Card_Reports_Data load
 * the contributions through Rpt_Contributions_byEmployer. It then walks sqlcontribution.dtable
 * once, adding print objects with AddPrintObjects in the order they are built: a header, body and
 * total rows, then a report total. Rows are grouped only by comparing each row with the one before
 * it, so rows of one employer form one group only while they are adjacent in the table. The dialog
 * is freed in a finally block once the objects are built.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
   /// <summary>
   /// Lists every contribution in the date range. The employer name appears only on the first row
   /// of each employer run, and each run is followed by a subtotal row, with a grand total row at
   /// the end.
   /// </summary>
   public class TrlDesk_PrintDoc_Ctrs_ByEmployer : TrlDesk_PrintDocument
      {
      public  TrlCore_Context context { get { return base.context; } }
      public bool deposited;
      public decimal decAmount ;
      public int intWidth ;

      public DateTime date;
      public DateTime dtBegin;
      public DateTime dtEnd;

      public string bodystyle;
      public string CheckNumber ;
      public string ColumnData ;
      public string ContributorName;
      public string election;
      public string EmployerName;

      /// <summary>
      /// Each report class assigns its own ReportId and preference version before
      /// ProcessPreferences runs, so the three classes here carry distinct ids.
      /// </summary>
      public TrlDesk_PrintDoc_Ctrs_ByEmployer(TrlCore_Context context) : base(context)
         {
         ReportId = 53162;
         ReportPreferenceVersion = 1;
         ProcessPreferences();
         }

      /// <summary>
      /// The sender must yield a TrlCore_Context from GetContext, or the cast throws
      /// InvalidCastException. A new report instance is then handed to the base Launch overload.
      /// </summary>
      public static void Launch(object sender,EventArgs eventargs)
         {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByEmployer(context) ); // Launch with the ToCall
         }

      /// <summary>
      /// Returns true with Cancel set when the date dialog is cancelled, and false once every print
      /// object has been added. An empty table still yields the header and a report total of zero.
      /// </summary>
      public override bool Run()
         {
         // The dialog is created and shown before the try block, so the finally below runs on the
         // cancel return and on any exception thrown while rows are built.
         TrlDesk_Compact_Report_DateStartStop panellink = new TrlDesk_Compact_Report_DateStartStop(context, null);
         panellink.LaunchAsModalDialog();

         try
            {
            if (panellink.DialogResult == DialogResult.Cancel)
               {
               Cancel = true;
               return true;
               }
            // SubTotal is cleared after each employer's total row, while GrandTotal keeps adding
            // every row's amount across the whole report.
            decimal SubTotal = 0;
            decimal GrandTotal = 0;

            // The data object receives the dialog itself rather than its dates, and the loop below
            // reads sqlcontribution.dtable after Rpt_Contributions_byEmployer has run.
            var rptdata = new TrlDesk_Card_Reports_Data(context, panellink);
            rptdata.Rpt_Contributions_byEmployer();

            TrlDesk_PrintObj_Ctrs_byEmployer printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer(context);
            printobjctrs.bodystyle = "header";
            printobjctrs.dtBegin = panellink.DateFrom;
            printobjctrs.dtEnd = panellink.DateTo;
            AddPrintObjects(printobjctrs);


            DateTime Counter = panellink.DateFrom;
            bool firstemployer;
            string employer;
            string nextemployer;

            // i is advanced only inside the while loop, never in the for header, so each row is
            // read once. GetData(i) loads row i, and the code then reads sqlvoter and sqlelection
            // fields, so it relies on that call to bring those up to date as well.
            for (int i = 0; i < rptdata.sqlcontribution.dtable.Rows.Count; )
               {
               rptdata.sqlcontribution.GetData(i);
               employer = rptdata.sqlvoter.Employer.Text;
               nextemployer = rptdata.sqlvoter.Employer.Text;
               firstemployer = true;

               // employer and nextemployer start equal, so each pass of the for loop emits at
               // least one body row. The group ends when a newly loaded row has different employer
               // text. Example: employers A, A, B give two A body rows (name on the first only),
               // an A subtotal, then one B body row and a B subtotal.
               while (employer == nextemployer)
                  {
                  printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer(context);
                  printobjctrs.bodystyle = "body";

                  GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                  SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;

                  if (firstemployer)
                     {
                     // An empty employer prints as the Voter_Employer label wrapped in a Not Found
                     // marker, and only on the first row of the run.
                     if (rptdata.sqlvoter.Employer.Text == "")
                         printobjctrs.EmployerName = "*" + context.globalLabel.Voter_Employer.Label + " Not Found*";
                     else
                        printobjctrs.EmployerName = rptdata.sqlvoter.Employer.Text;
                     }
                  else
                     printobjctrs.EmployerName = "";

                  printobjctrs.ContributorName = rptdata.sqlvoter.FirstName.Text + " " + rptdata.sqlvoter.LastName.Text;
                  printobjctrs.decAmount = rptdata.sqlcontribution.Amount.Data;
                  printobjctrs.CheckNumber = rptdata.sqlcontribution.CheckNumber.Text;
                  printobjctrs.date = rptdata.sqlcontribution.ContributionDate.Data.Date;
                  printobjctrs.election = rptdata.sqlelection.ElectionName.Text;
                  printobjctrs.deposited = rptdata.sqlcontribution.Deposited.Data;

                  AddPrintObjects(printobjctrs);
                  // On the last row the break leaves i equal to the row count. The subtotal below
                  // is still added, and the for loop then ends without loading a row past the
                  // table.
                  i++;
                  if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                     rptdata.sqlcontribution.GetData(i);
                  else
                     break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.

                  nextemployer = rptdata.sqlvoter.Employer.Text;
                  firstemployer = false;
                  }

               // The subtotal row carries the raw employer text, so an empty employer shows as
               // empty here, not as the Not Found marker.
               printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer(context);
               printobjctrs.bodystyle = "bodytotal";
               printobjctrs.EmployerName = employer;
               printobjctrs.decAmount = SubTotal;
               AddPrintObjects(printobjctrs);
               SubTotal = 0;
               }

            printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer(context);
            printobjctrs.bodystyle = "reporttotal";
            printobjctrs.decAmount = GrandTotal;
            AddPrintObjects(printobjctrs);
            }
         finally
            {
            panellink.FreeResources();
            }
         return false;
         }
      }
   
   /// <summary>
   /// Within each employer run, adjacent rows with the same sqlvoter.ContactId collapse into one
   /// body row. That row shows the contributor's name, the sum of their amounts and how many rows
   /// were summed, and each employer ends with a total row.
   /// </summary>
   public class TrlDesk_PrintDoc_Ctrs_ByEmployer_Consolidated : TrlDesk_PrintDocument
      {

      public  TrlCore_Context context { get { return base.context; } }
      public decimal decAmount ;

      public DateTime dtBegin;
      public DateTime dtEnd;

      public string bodystyle;
      public string ContributorName;
      public string CtrNumber;
      public string EmployerName;

      public TrlDesk_PrintDoc_Ctrs_ByEmployer_Consolidated(TrlCore_Context context) : base(context)
         {
         ReportId = 53163;
         ReportPreferenceVersion = 1;
         ProcessPreferences();
         }

      public static void Launch(object sender,EventArgs eventargs)
         {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByEmployer_Consolidated(context) ); // Launch with the ToCall
         }

      public override bool Run()
         {
         TrlDesk_Compact_Report_DateStartStop panellink = new TrlDesk_Compact_Report_DateStartStop(context, null );
         panellink.LaunchAsModalDialog();

         try
            {
            if (panellink.DialogResult == DialogResult.Cancel)
               {
               Cancel = true;
               return true;
               }
            decimal SubTotal = 0;
            decimal GrandTotal = 0;
            // SubTotal and NumberEmployer belong to one contributor and are cleared after its body
            // row. EmployerTotal belongs to one employer and is cleared after its total row, and
            // GrandTotal spans the report.
            decimal EmployerTotal = 0;
            int NumberEmployer = 0;

            string employer;
            string nextemployer;
            string name = "";
            int contactid;
            int nextcontactid;
            bool firstemployer;

            var rptdata = new TrlDesk_Card_Reports_Data(context, panellink);
            rptdata.Rpt_Contributions_byEmployer();

            TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated(context);
            printobjctrs.bodystyle = "header";
            printobjctrs.dtBegin = panellink.DateFrom;
            printobjctrs.dtEnd = panellink.DateTo;
            AddPrintObjects(printobjctrs);



            for (int i = 0; i < rptdata.sqlcontribution.dtable.Rows.Count; )
               {
               rptdata.sqlcontribution.GetData(i);

               employer = rptdata.sqlvoter.Employer.Text;
               nextemployer = rptdata.sqlvoter.Employer.Text;
               firstemployer = true;


               // nextemployer and firstemployer change only inside the contributor loop below,
               // after it has moved on to a following row.
               while (employer == nextemployer) // First get each employers set
                  {


                  printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated(context);
                  printobjctrs.bodystyle = "body";
                  // Only the first contributor row of an employer gets the employer name or the
                  // Not Found marker, and later contributor rows in the same run leave it blank.
                  if (firstemployer)
                     {
               	    if (rptdata.sqlvoter.Employer.Text == "")
                        printobjctrs.EmployerName = "*" + context.globalLabel.Voter_Employer.Label + " Not Found*"  ;
                     else
                        printobjctrs.EmployerName = rptdata.sqlvoter.Employer.Text;
                     }
                  else
                     printobjctrs.EmployerName = "";

                  contactid = rptdata.sqlvoter.ContactId.Data;
                  nextcontactid = rptdata.sqlvoter.ContactId.Data;
                  // Example: rows (A, contact 1, 10), (A, 1, 5), (A, 2, 20), (B, 3, 7) give
                  // contact 1 with 15 and count 2, then contact 2 with 20 and count 1, and an A
                  // total of 35. They then give contact 3 with 7 and count 1, and a B total of 7,
                  // so the grand total is 42.
                  while (contactid == nextcontactid)
                     {
                     SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;
                     NumberEmployer++;
                     EmployerTotal = EmployerTotal + rptdata.sqlcontribution.Amount.Data;
                     GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                     // name is taken from the current row before i advances, so it belongs to the
                     // contributor being summed and not to the row that ends the run.
                     name = rptdata.sqlvoter.FirstName.Text + " " + rptdata.sqlvoter.LastName.Text;
                     i++;
                     if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                        rptdata.sqlcontribution.GetData(i);
                     else
                        break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.

                     nextemployer = rptdata.sqlvoter.Employer.Text;
                     nextcontactid = rptdata.sqlvoter.ContactId.Data;
                     firstemployer = false;
                     }
                  printobjctrs.ContributorName = name;
                  printobjctrs.decAmount = SubTotal;
                  printobjctrs.CtrNumber =  NumberEmployer.ToString();
                  AddPrintObjects(printobjctrs);

                  SubTotal = 0;
                  NumberEmployer = 0;
                  // When the table runs out inside the contributor loop, this break also leaves
                  // the employer loop. Without it the employer test could still hold, and the last
                  // row loaded would be summed a second time.
                  if (i >= rptdata.sqlcontribution.dtable.Rows.Count)   // Break if out of data
                     break;
                  }
                  // The employer total uses the raw employer text, not the Not Found marker given
                  // to the first body row.
                  printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated(context);
                  printobjctrs.bodystyle = "bodytotal";
                  printobjctrs.EmployerName =  employer;
                  printobjctrs.decAmount = EmployerTotal;
                  AddPrintObjects(printobjctrs);


               EmployerTotal = 0;

               }

            printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated(context);
            printobjctrs.bodystyle = "reporttotal";
            printobjctrs.decAmount = GrandTotal;
            AddPrintObjects(printobjctrs);
            }
         finally
            {
            panellink.FreeResources();
            }
         return false;
         }
      }
   
   /// <summary>
   /// One body row per employer with its total and contribution count. Rows whose employer is one
   /// of four self-employed spellings instead get one body row per contributor, labelled with the
   /// contributor's name.
   /// </summary>
   public class TrlDesk_PrintDoc_Ctrs_ByEmployer_Summary : TrlDesk_PrintDocument
      {
      public TrlCore_Context context { get { return base.context; } }
      public decimal decAmount;

      public DateTime dtBegin;
      public DateTime dtEnd;

      public string bodystyle;
      public string ContributorName ;
      public string CtrNumber;
      public string EmployerName ;

      public TrlDesk_PrintDoc_Ctrs_ByEmployer_Summary(TrlCore_Context context) : base(context)
         {
         ReportId = 53164;
         ReportPreferenceVersion = 1;
         ProcessPreferences();
         }

      public static void Launch(object sender, EventArgs eventargs)
         {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByEmployer_Summary(context)); // Launch with the ToCall
         }

      public override bool Run()
         {
         TrlDesk_Compact_Report_DateStartStop panellink = new TrlDesk_Compact_Report_DateStartStop(context, null );
         panellink.LaunchAsModalDialog();

         try
            {
            if (panellink.DialogResult == DialogResult.Cancel)
               {
               Cancel = true;
               return true;
               }
            decimal SubTotal = 0;
            decimal GrandTotal = 0;
            int NumberEmployer = 0;

            string employer;
            string nextemployer;
            string name = "";
            int contactid;


            var rptdata = new TrlDesk_Card_Reports_Data(context, panellink);
            rptdata.Rpt_Contributions_byEmployer();

            TrlDesk_PrintObj_Ctrs_byEmployer_Summary printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Summary(context);
            printobjctrs.bodystyle = "header";
            printobjctrs.dtBegin = panellink.DateFrom;
            printobjctrs.dtEnd = panellink.DateTo;
            AddPrintObjects(printobjctrs);

            // Example: rows (Self, contact 1, 10), (Self, 1, 5), (Acme, 2, 20), (Acme, 3, 30) give
            // a row with contact 1's name showing 15 and count 2, then an Acme row showing 50 and
            // count 2. The grand total is 65.
            for (int i = 0; i < rptdata.sqlcontribution.dtable.Rows.Count; )
               {
               rptdata.sqlcontribution.GetData(i);
               employer = rptdata.sqlvoter.Employer.Text;
               nextemployer = rptdata.sqlvoter.Employer.Text;
               // The four spellings are matched exactly, so any other form falls through to the
               // ordinary employer grouping. employer is refreshed inside this block, so a run of
               // self-employed rows is used up contributor by contributor.
               while (employer == "Self" || employer == "Self-Employed" || employer == "self" || employer == "self-employed")
                  {
                  {
                  // Contributor runs here are keyed on sqlcontribution.ContactId, while the
                  // consolidated report keys on sqlvoter.ContactId.
                  contactid = rptdata.sqlcontribution.ContactId.Data;
                  while (contactid == rptdata.sqlcontribution.ContactId.Data)
                     {
                     SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;
                     GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                     name = rptdata.sqlvoter.FirstName.Text + " " + rptdata.sqlvoter.LastName.Text ;
                     NumberEmployer++;
                     i++;
                     if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                           rptdata.sqlcontribution.GetData(i);
                     else
                        break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.

                     // Both values move to the newly loaded row. When the self-employed block
                     // ends, the ordinary grouping below therefore starts on that row with
                     // employer and nextemployer equal.
                     employer = rptdata.sqlvoter.Employer.Text;
                     nextemployer = rptdata.sqlvoter.Employer.Text;
                     }
                  printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Summary(context);
                  printobjctrs.bodystyle = "body";
                  // The contributor's name goes into the EmployerName column, taken from the last
                  // row summed for that contact.
                  printobjctrs.EmployerName = name;
                  printobjctrs.decAmount = SubTotal;
                  printobjctrs.CtrNumber = NumberEmployer.ToString();
                  AddPrintObjects(printobjctrs);
                  SubTotal = 0;
                  NumberEmployer = 0;

                  if (i >= rptdata.sqlcontribution.dtable.Rows.Count)   // Break if out of data
                     break;

                  }
                  }
               // If the self-employed block used up the table, this leaves the for loop before the
               // ordinary grouping, which would otherwise count the last row again. The report
               // total is still added after the loop.
               if (i >= rptdata.sqlcontribution.dtable.Rows.Count)   // Break if out of data
                  break;
               while (employer == nextemployer)
                  {
                  SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;
                  GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                  NumberEmployer++;
                  i++;
                  if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                     rptdata.sqlcontribution.GetData(i);
                  else
                     break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.
                  nextemployer = rptdata.sqlvoter.Employer.Text;
                  }
               printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Summary(context);
               printobjctrs.bodystyle = "body";
               // Here the placeholder for an empty employer does not include the Voter_Employer
               // label used by the other two reports.
               if (employer == "")
                  printobjctrs.EmployerName = "* Not Found*";
               else
                  printobjctrs.EmployerName = employer;
               printobjctrs.decAmount = SubTotal;
               printobjctrs.CtrNumber =  NumberEmployer.ToString();
               AddPrintObjects(printobjctrs);
               SubTotal = 0;
               NumberEmployer = 0;
               }

            printobjctrs = new TrlDesk_PrintObj_Ctrs_byEmployer_Summary(context);
            printobjctrs.bodystyle = "reporttotal";
            printobjctrs.decAmount = GrandTotal;
            AddPrintObjects(printobjctrs);
            }
         finally
            {
            panellink.FreeResources();
            }
         return false;
         }
      }
   }
