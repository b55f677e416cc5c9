/*
 * Builds three contribution reports grouped by event name. The date-range listing and the
 * single-choice listing print one body row per contribution, showing the event name on the first
 * row of each event run and then an event subtotal. The consolidated report prints only one row
 * per event with its total. Each Run shows a modal dialog, loads contributions through
 * TrlDesk_Card_Reports_Data, and walks sqlcontribution.dtable once, grouping adjacent rows with
 * equal event name into header, body, total and report-total print objects. Cancelling the dialog
 * sets Cancel and returns true, and a finally block frees the dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
   /// <summary>
   /// Lists contributions for the chosen date range grouped by sqlevent.EventName, with the same
   /// row walk as the detailed employer report and the event name as the group key.
   /// </summary>
   public class TrlDesk_PrintDoc_Ctrs_ByEvent : TrlDesk_PrintDocument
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
      public string EventName;

      /// <summary>
      /// The id is assigned before ProcessPreferences runs, and it differs from every other report
      /// class in this document.
      /// </summary>
      public TrlDesk_PrintDoc_Ctrs_ByEvent(TrlCore_Context context) : base(context)
         {
         ReportId = 53165;
         ReportPreferenceVersion = 1;
         ProcessPreferences();
         }

      /// <summary>
      /// The sender must yield a TrlCore_Context from GetContext, or the cast throws. A new
      /// instance then goes to the base Launch overload.
      /// </summary>
      public static void Launch(object sender,EventArgs eventargs)
         {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByEvent(context) ); // Launch with the ToCall
         }

      /// <summary>
      /// Returns true with Cancel set if the date dialog is cancelled, and false once all print
      /// objects are added. An empty table yields only the header and a zero report total.
      /// </summary>
      public override bool Run()
         {
         // Shown before the try block, so the finally frees it on the cancel return and on any
         // exception.
         TrlDesk_Compact_Report_DateStartStop panellink = new TrlDesk_Compact_Report_DateStartStop(context, null );
         panellink.LaunchAsModalDialog();

         try
            {
            if (panellink.DialogResult == DialogResult.Cancel)
               {
               Cancel = true;
               return true;
               }
            // SubTotal is cleared after each event's subtotal row, and GrandTotal adds every row's
            // amount.
            decimal SubTotal = 0;
            decimal GrandTotal = 0;

            var rptdata = new TrlDesk_Card_Reports_Data(context, panellink);
            rptdata.Rpt_Contributions_byEvent();

            TrlDesk_PrintObj_Ctrs_byEvent printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent(context);
            printobjctrs.bodystyle = "header";
            printobjctrs.dtBegin = panellink.DateFrom;
            printobjctrs.dtEnd = panellink.DateTo;
            AddPrintObjects(printobjctrs);


            DateTime Counter = panellink.DateFrom;
            bool firstevent;
            string eventname;
            string nexteventname;

            // i advances only inside the while loop. After GetData(i) the code reads sqlevent,
            // sqlvoter and sqlelection, so it relies on that call to update them for row i.
            for (int i = 0; i < rptdata.sqlcontribution.dtable.Rows.Count; )
               {
               rptdata.sqlcontribution.GetData(i);
               eventname = rptdata.sqlevent.EventName.Text;
               nexteventname = rptdata.sqlevent.EventName.Text;
               firstevent = true;

               // Example: events X, X, Y with amounts 10, 20, 5 give body rows of 10 (named X) and
               // 20 (name blank), then an X subtotal of 30. They then give a Y row of 5 and a Y
               // subtotal of 5, and the report total is 35.
               while (eventname == nexteventname)
                  {
                  printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent(context);
                  printobjctrs.bodystyle = "body";

                  GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                  SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;

                  if (firstevent)
                     {
                     // An empty event name prints as a fixed Not Found marker, and only on the
                     // first row of the run.
                     if (rptdata.sqlevent.EventName.Text == "")
                         printobjctrs.EventName = "*EventName Not Found*";
                     else
                        printobjctrs.EventName = rptdata.sqlevent.EventName.Text;
                     }
                  else
                     printobjctrs.EventName = "";

                  printobjctrs.ContributorName = rptdata.sqlvoter.FirstName.Text + " " + rptdata.sqlvoter.LastName.Text;
                  printobjctrs.decAmount = rptdata.sqlcontribution.Amount.Data;
                  printobjctrs.CheckNumber = rptdata.sqlcontribution.CheckNumber.Text;
                  printobjctrs.date = rptdata.sqlcontribution.ContributionDate.Data.Date;
                  printobjctrs.election = rptdata.sqlelection.ElectionName.Text;
                  printobjctrs.deposited = rptdata.sqlcontribution.Deposited.Data;

                  AddPrintObjects(printobjctrs);
                  // On the last row the break leaves i at the row count. The subtotal below is
                  // still added, and the for loop ends without reading past the table.
                  i++;
                  if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                     rptdata.sqlcontribution.GetData(i);
                  else
                     break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.

                  nexteventname = rptdata.sqlevent.EventName.Text;
                  firstevent = false;
                  }

               // The subtotal row uses the raw event name, so an empty name shows empty here.
               printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent(context);
               printobjctrs.bodystyle = "bodytotal";
               printobjctrs.EventName = eventname;
               printobjctrs.decAmount = SubTotal;
               AddPrintObjects(printobjctrs);
               SubTotal = 0;
               }

            printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent(context);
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
   /// One line per event: adjacent rows with equal event name are summed, and the name is printed
   /// with its total, without per-contribution rows or a Not Found marker.
   /// </summary>
   public class TrlDesk_PrintDoc_Ctrs_ByEvent_Consolidated : TrlDesk_PrintDocument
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
      public string EventName;

      public TrlDesk_PrintDoc_Ctrs_ByEvent_Consolidated(TrlCore_Context context) : base(context)
         {
         // Each report class sets its own id before ProcessPreferences.
         ReportId = 53166;
         ReportPreferenceVersion = 1;
         ProcessPreferences();
         }

      public static void Launch(object sender,EventArgs eventargs)
         {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByEvent_Consolidated(context) ); // Launch with the ToCall
         }

      public override bool Run()
         {
         TrlDesk_Compact_Report_DateStartStop panellink = new TrlDesk_Compact_Report_DateStartStop(context, null );
         panellink.LaunchAsModalDialog();

         try
            {
            // Cancel is set and true returned, and the finally still frees the dialog.
            if (panellink.DialogResult == DialogResult.Cancel)
               {
               Cancel = true;
               return true;
               }
            decimal SubTotal = 0;
            decimal GrandTotal = 0;

            var rptdata = new TrlDesk_Card_Reports_Data(context, panellink);
            rptdata.Rpt_Contributions_byEvent();

            TrlDesk_PrintObj_Ctrs_ByEvent_Consolidated printobjctrs = new TrlDesk_PrintObj_Ctrs_ByEvent_Consolidated(context);
            printobjctrs.bodystyle = "header";
            printobjctrs.dtBegin = panellink.DateFrom;
            printobjctrs.dtEnd = panellink.DateTo;
            AddPrintObjects(printobjctrs);


            DateTime Counter = panellink.DateFrom;
            string eventname;
            string nexteventname;


            for (int i = 0; i < rptdata.sqlcontribution.dtable.Rows.Count; )
               {
               rptdata.sqlcontribution.GetData(i);
               eventname = rptdata.sqlevent.EventName.Text;
               nexteventname = rptdata.sqlevent.EventName.Text;

               // Example: events X, X, Y with 10, 20, 5 give rows X 30 and Y 5, with a report
               // total of 35. Only amounts are read in this loop.
               while (eventname == nexteventname)
                  {

                  GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                  SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;
                  // When i reaches the row count the break ends the run, so the body row below is
                  // still added and the for loop stops.
                  i++;
                  if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                     rptdata.sqlcontribution.GetData(i);
                  else
                     break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.

                  nexteventname = rptdata.sqlevent.EventName.Text;
                  }

               printobjctrs = new TrlDesk_PrintObj_Ctrs_ByEvent_Consolidated(context);
               printobjctrs.bodystyle = "body";
               // The event name is printed as it is, so an empty name gives a row with a blank
               // label.
               printobjctrs.EventName = eventname;
               printobjctrs.decAmount = SubTotal;
               AddPrintObjects(printobjctrs);
               SubTotal = 0;
               }

            printobjctrs = new TrlDesk_PrintObj_Ctrs_ByEvent_Consolidated(context);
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
   /// Uses the same body, subtotal and report-total layout as the date-range event report. The data
   /// comes from Rpt_Contributions_byEvent_OneOrAll after a choice dialog opened with the Event
   /// argument, and the header carries no dates.
   /// </summary>
   public class TrlDesk_PrintDoc_Ctrs_ByEvent_One : TrlDesk_PrintDocument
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
      public string EventName;

      public TrlDesk_PrintDoc_Ctrs_ByEvent_One(TrlCore_Context context) : base(context)
         {
         ReportId = 53167;
         ReportPreferenceVersion = 1;
         ProcessPreferences();
         }

      public static void Launch(object sender,EventArgs eventargs)
         {
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByEvent_One(context) ); // Launch with the ToCall
         }

      public override bool Run()
         {
         // This choice dialog takes the place of the start/stop date dialog, and the dialog object
         // itself is passed to the data object below.
         TrlDesk_Compact_Report_Choice panellink = new TrlDesk_Compact_Report_Choice(context, null, "Event");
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

            var rptdata = new TrlDesk_Card_Reports_Data(context, panellink);
            rptdata.Rpt_Contributions_byEvent_OneOrAll();

            // No dtBegin or dtEnd is set on this header, unlike the date-range reports.
            TrlDesk_PrintObj_Ctrs_byEvent_One printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent_One(context);
            printobjctrs.bodystyle = "header";
            AddPrintObjects(printobjctrs);


            string eventname;
            string nexteventname;
            bool firstevent;

            // i advances only inside the while loop, and each GetData(i) is relied on to refresh
            // the sqlevent, sqlvoter and sqlelection fields read for that row.
            for (int i = 0; i < rptdata.sqlcontribution.dtable.Rows.Count; )
               {
               rptdata.sqlcontribution.GetData(i);
               eventname = rptdata.sqlevent.EventName.Text;
               nexteventname = rptdata.sqlevent.EventName.Text;
               firstevent = true;


               // The loop runs while the newly loaded row has the same event name. firstevent
               // limits the event name to the first body row of the run.
               while (eventname == nexteventname)
                  {
                  printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent_One(context);
                  printobjctrs.bodystyle = "body";

                  GrandTotal = GrandTotal + rptdata.sqlcontribution.Amount.Data;
                  SubTotal = SubTotal + rptdata.sqlcontribution.Amount.Data;

                  if (firstevent)
                     {
                     // An empty event name shows as the fixed Not Found marker on the run's first
                     // row.
                     if (rptdata.sqlevent.EventName.Text == "")
                         printobjctrs.EventName = "*EventName Not Found*";
                     else
                        printobjctrs.EventName = rptdata.sqlevent.EventName.Text;
                     }
                  else
                     printobjctrs.EventName = "";

                  printobjctrs.ContributorName = rptdata.sqlvoter.FirstName.Text + " " + rptdata.sqlvoter.LastName.Text;
                  printobjctrs.decAmount = rptdata.sqlcontribution.Amount.Data;
                  printobjctrs.CheckNumber = rptdata.sqlcontribution.CheckNumber.Text;
                  printobjctrs.date = rptdata.sqlcontribution.ContributionDate.Data.Date;
                  printobjctrs.election = rptdata.sqlelection.ElectionName.Text;
                  printobjctrs.deposited = rptdata.sqlcontribution.Deposited.Data;

                  AddPrintObjects(printobjctrs);
                  // After the last row the break keeps i at the row count, so the event subtotal
                  // is still added and the for loop ends.
                  i++;
                  if (i < rptdata.sqlcontribution.dtable.Rows.Count)  // only looking forward.. the last row is valid
                     rptdata.sqlcontribution.GetData(i);
                  else
                     break;     // Fell off the end of the table, don't get data and don't let the while loop look to the next row.

                  nexteventname = rptdata.sqlevent.EventName.Text;
                  firstevent = false;
                  }
               // The subtotal uses the raw event name and the run's SubTotal, which is cleared
               // right after for the next event.
               printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent_One(context);
               printobjctrs.bodystyle = "bodytotal";
               printobjctrs.EventName = eventname;
               printobjctrs.decAmount = SubTotal;
               AddPrintObjects(printobjctrs);
               SubTotal = 0;
               }

            // GrandTotal covers every row loaded by Rpt_Contributions_byEvent_OneOrAll.
            printobjctrs = new TrlDesk_PrintObj_Ctrs_byEvent_One(context);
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
