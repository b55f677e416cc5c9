/*
 * Prints the projected summary by event. After the user confirms a choice dialog created for
 * events, it queries the event rows. It queues a header, then one body line per event row with its
 * estimated contributions and estimated cost, then a footer with the sums of both. There is no
 * grouping: each event row yields exactly one body line, and the header carries no dates.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Events_ProjectedSummary : TrlDesk_PrintDocument
    {
        //Internal to class
        public bool newHeader = true;
        public decimal decContributions = 0;
        /// <summary>
        /// Grand totals are added to once per event row in Run and printed by the footer. They are
        /// fields and are not reset inside Run.
        /// </summary>
        public decimal decContributionTotal = 0;
        public decimal decCost = 0;
        public decimal decCostTotal = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        // Data To be Printed
        public string bodyStyle = "";
        public string Company = "";
        public string CompanyName = "";
        public string Date = "";
        public string EventName = "";

        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_Events_ProjectedSummary(TrlCore_Context context)
            : base(context)
        {
            // Set before ProcessPreferences so that call runs with this report's id and version.
            ReportId = 53188;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }
        //Entry point of class
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Events_ProjectedSummary(context));
        }

        //Present the User Interface to the User
        //Retrieve and organize Data
        //Add Print Objects
        override public Boolean Run()
        {
            // The choice dialog is built with the text "Event" and is passed, together with the
            // context, to TrlDesk_Card_Reports_Data below.
            TrlDesk_Compact_Report_Choice FormPeriod = new TrlDesk_Compact_Report_Choice(context, null,"Event");

            FormPeriod.LaunchAsModalDialog();

            try
            {
                // Check the User Response
                if (FormPeriod.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // A cancelled dialog marks the document cancelled and returns true, without
                    // adding any print object.
                    Cancel = true;
                    return true;
                }
                TrlDesk_Card_Reports_Data sqldata = new TrlDesk_Card_Reports_Data(context, FormPeriod);

                //sql to read all qualifing data
                sqldata.Rpt_byEvent_ProjectedSummary();
                // First print object tells printer to start a new Report
                TrlDesk_PrintObj_Events_ProjectedSummary xDrawingObject = new TrlDesk_PrintObj_Events_ProjectedSummary(context);
                xDrawingObject.bodyStyle = "header";
                AddPrintObjects(xDrawingObject);
                // Example: two events estimated at 500 and 200 in contributions and 300 and 100 in
                // cost print two body lines and a footer of 700 and 400.
                for (Int32 j = 0; j < sqldata.sqlevent.dtable.Rows.Count; j++)
                {
                    sqldata.sqlevent.GetData(j);
                    decContributionTotal += sqldata.sqlevent.EstimatedContributions.Data;
                    decCostTotal += sqldata.sqlevent.EstimatedCost.Data;
                    xDrawingObject = new TrlDesk_PrintObj_Events_ProjectedSummary(context);
                    xDrawingObject.bodyStyle = "body";
                    xDrawingObject.EventName = sqldata.sqlevent.EventName.Text;
                    xDrawingObject.decContributions = sqldata.sqlevent.EstimatedContributions.Data;
                    xDrawingObject.decCost = sqldata.sqlevent.EstimatedCost.Data;
                    AddPrintObjects(xDrawingObject);

                }
               // The footer takes only the two totals; its other amounts are left as created.
               xDrawingObject = new TrlDesk_PrintObj_Events_ProjectedSummary(context);
                xDrawingObject.bodyStyle = "footer";
                xDrawingObject.decContributionTotal = decContributionTotal;
                xDrawingObject.decCostTotal = decCostTotal;
                AddPrintObjects(xDrawingObject);
            }
            finally
            {
                // Runs on every exit from the try block, including the cancel return.
                FormPeriod.FreeResources();
            }
            return false;
        }

    }
}
