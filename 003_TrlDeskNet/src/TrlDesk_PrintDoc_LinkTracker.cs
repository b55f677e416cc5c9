/*
 * Prints a click-tracking report for email campaigns. Run asks for a campaign in a modal dialog,
 * where id 0 means all campaigns. It loads the campaign, its messages, the clicked links and all
 * tracked links into this object's tables. It then adds a header, a bar chart of clicks per
 * tracked link plus one bar for clicks matching no tracked link, and a list of link redirects. A
 * true result from Run means the user cancelled, and Launch then skips the print preview.
 */
using System;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Summary description for TrlDesk_PrintDoc_LinkTrackingReport.
    /// </summary>
    public class TrlDesk_PrintDoc_LinkTracker : TrlDesk_PrintDocument
    {
        /// <summary>
        /// This class's own form field, set by Launch from the sender; the preview and the progress
        /// window both use it.
        /// </summary>
        private ExtDesk_Form frmParent;

        TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
        TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink;
        TrlCore_SqlTable_EmailMessage sqlemailmessage;
        TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;

        new public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }
        /// <summary>
        /// Set by Read_Messages to the count of the campaign's messages flagged
        /// SubmittedToHurricane, before the message rows are loaded.
        /// </summary>
        private int TotalMessages = 0;

        //constructor.
        public TrlDesk_PrintDoc_LinkTracker(TrlCore_Context context) : base(context)
        {
            // Each table is created here. Read_ClickedLinks later swaps sqlemailclickedlink for a
            // new instance built differently.
            sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context, true);
            sqlemailclickedlink = new TrlCore_SqlTable_EmailClickedLink(context, true);
            sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context, true);
            sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context, true);

            this.ReportId = 53211;
            this.ReportPreferenceVersion = 1;
            base.ProcessPreferences();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            context = (TrlCore_Context)sender.GetContext();

            TrlDesk_PrintDoc_LinkTracker rpt = new TrlDesk_PrintDoc_LinkTracker(context);

            // The sender must be an ExtDesk_Form, or this cast throws.
            rpt.frmParent = (ExtDesk_Form)sender;

            if (rpt.Run() == true)
            {
                return;
            }

            ExtDesk_Card_PrintPreview printpreview = new ExtDesk_Card_PrintPreview(context, rpt.frmParent, "");

            printpreview.ctlPrintPreview.Document = rpt;
            rpt.frmParent.CallDialogDepending(printpreview);

            return;
        }


        public void Read_Campaigns(int intId)
        {
            sqlemailcampaign.AltWhere(sqlemailcampaign.EmailCampaignId, "=", intId);

            sqlemailcampaign.SqlLoad(null, true);
            
        }

        /// <summary>
        /// Builds a fresh clicked-link query joined to messages that selects only LinkId. It
        /// filters by the message's campaign only when intId is non-zero, so 0 loads clicks from
        /// all campaigns.
        /// </summary>
        public void Read_ClickedLinks(int intId)
        {
            sqlemailclickedlink = new TrlCore_SqlTable_EmailClickedLink(context);
            sqlemailclickedlink.Join_Message();

            sqlemailclickedlink.SelectColumn(sqlemailclickedlink.LinkId);

            if (intId != 0) sqlemailclickedlink.strWhere = sqlemailclickedlink.sqlemailmessage.CampaignId.SqlColName + " = " + intId.ToString();

            sqlemailclickedlink.CreateDataTable();

            sqlemailclickedlink.SqlLoad(null);
        }

        /// <summary>
        /// Loads every tracked link with no campaign filter; the chart and the link list both
        /// iterate over all of them.
        /// </summary>
        public void Read_Links()
        {
            sqlemailtrackedlink.SqlLoad(null, true);
        }

        /// <summary>
        /// The count is taken under the submitted-flag filter, and the rows are then loaded under
        /// Where_RowsForCampaign, so the two numbers can differ.
        /// </summary>
        public void Read_Messages(int intId)
        {
            sqlemailmessage.AltWhere(sqlemailmessage.CampaignId, "=", intId);
            sqlemailmessage.AltWhereAnd(sqlemailmessage.SubmittedToHurricane, "=", true);

            TotalMessages = sqlemailmessage.GetCount(null);

            sqlemailmessage.Where_RowsForCampaign(intId);

            sqlemailmessage.SqlLoad(null, true);
            
        }



        /// <summary>
        /// Returns true only when the dialog is cancelled. The finally block frees the dialog's
        /// resources on both that path and the normal one.
        /// </summary>
        public bool Run()
        {         
            TrlDesk_Compact_LinkTracker cmpact = new TrlDesk_Compact_LinkTracker(context, null);

            cmpact.LaunchAsModalDialog();

            try
            {
                if (cmpact.DialogResult == DialogResult.Cancel)
                {
                    MessageBox.Show("Cancel report");
                    Cancel = true;
                    return true;
                }

               

                // The same selected id drives all three campaign-filtered reads; 0 gives an
                // unfiltered clicked-link load.
                Read_Campaigns(cmpact.ctlCampaign.GetId());

                Read_Messages(cmpact.ctlCampaign.GetId());

                Read_ClickedLinks(cmpact.ctlCampaign.GetId());

                Read_Links();


                TrlDesk_PrintObj_LinkTracker call = new TrlDesk_PrintObj_LinkTracker(context);

                call.bodystyle = "header";
                if (cmpact.ctlCampaign.GetId() != 0)
                {
                    call.CreatedDate = sqlemailcampaign.DateCreated.Data;

                    call.CampaignName = sqlemailcampaign.CampaignName.Text;

                    // TotalMessages against the loaded row count: with 40 submitted and 50 loaded
                    // this reads "40 of 50 have been sent."
                    call.Details1 = TotalMessages.ToString() + " of " + sqlemailmessage.dtable.Rows.Count.ToString() + " have been sent.";                    
                    call.Details2 = "";
                    call.Details3 = "";
                }
                else
                {
                    // With no single campaign chosen, the header shows the current time in place
                    // of a creation date.
                    call.CreatedDate = DateTime.Now;

                    call.CampaignName = "(Listing all campaigns)";

                    call.Details1 = "";
                    call.Details2 = "";
                    call.Details3 = "";
                }
                AddPrintObjects(call);


                ExtDesk_i_Draw_3DBarChart barchart = new ExtDesk_i_Draw_3DBarChart(context);


                barchart = new ExtDesk_i_Draw_3DBarChart(context);

                // Chart size, set before any bars are added.
                barchart.intWidth = 450;
                barchart.intHeight = 250;

                barchart.ChartTitle = "Total Tracked Links - " + sqlemailclickedlink.dtable.Rows.Count.ToString() + " Records";
                DataView dataview = new DataView(sqlemailclickedlink.dtable);
               
                int bad = 0;
                int good = 0;

                ExtDesk_Compact_Progress progress = null;
                
                // The progress window appears only when there is at least one tracked link; the
                // null checks below cover the case where it does not.
                if (sqlemailtrackedlink.dtable.Rows.Count > 0)
                {
                    progress = new ExtDesk_Compact_Progress(context, frmParent, sqlemailtrackedlink.dtable.Rows.Count);
                    progress.Launch();
                }
                    
                    for (int i = 0; i < sqlemailtrackedlink.dtable.Rows.Count; i++)
                    {
                        sqlemailtrackedlink.GetData(i);

                        // The DataTable column name differs with context.UseQ, so the filter must
                        // use the grid column name in that mode or it would match no column.
                        if (context.UseQ == true)
                            dataview.RowFilter = sqlemailclickedlink.LinkId.SqlGridColName + "='" + sqlemailtrackedlink.LinkId.Data.ToString() + "'";
                        else
                            dataview.RowFilter = sqlemailclickedlink.LinkId.SqlColName + "='" + sqlemailtrackedlink.LinkId.Data.ToString() + "'";

                        // Each click row counts toward good at most once, because each filter
                        // selects one LinkId.
                        good += dataview.Count;

                        barchart.Add("LinkId [ " + sqlemailtrackedlink.LinkId.Data.ToString() + " ] Clicks [ " + dataview.Count.ToString() + " ] " + sqlemailtrackedlink.Description.Text, dataview.Count);
                        // The filter is cleared after every link so the next link's filter starts
                        // from the full table.
                        dataview.RowFilter = "";

                        if (progress != null)
                        {
                            progress.Step();
                            progress.SetText("Current: " + sqlemailtrackedlink.dtable.Rows.Count.ToString());
                        }
                    }
                if (progress != null) progress.Close();

                // Clicks whose LinkId matches no tracked link. With 120 clicks of which 100
                // matched, the last bar shows 20.
                bad = sqlemailclickedlink.dtable.Rows.Count - good;
                barchart.Add("LinkId [ x ] Clicks [ " + bad.ToString() + " ] Unknown clicks or bad links", bad);

                call = new TrlDesk_PrintObj_LinkTracker(context);

                call.bodystyle = "barchart";
                call.BarChart = barchart;
                AddPrintObjects(call);


                // Lists every tracked link with its redirect URL, in the same order as the chart
                // bars.
                for (int i = 0; i < sqlemailtrackedlink.dtable.Rows.Count; i++)
                {
                    sqlemailtrackedlink.GetData(i);

                    if (context.UseQ == true)
                        dataview.RowFilter = sqlemailclickedlink.LinkId.SqlGridColName + "='" + sqlemailtrackedlink.LinkId.Data.ToString() + "'";
                    else
                        dataview.RowFilter = sqlemailclickedlink.LinkId.SqlColName + "='" + sqlemailtrackedlink.LinkId.Data.ToString() + "'";

                    call = new TrlDesk_PrintObj_LinkTracker(context);
                    call.bodystyle = "links";
                    call.LinkInfo = "Link [ " + sqlemailtrackedlink.LinkId.Data.ToString() + " ] Redirected > " + sqlemailtrackedlink.RedirectURL.Text;
                    AddPrintObjects(call);

                    dataview.RowFilter = "";
                }
            }

            finally
            {
                cmpact.FreeResources();
            }            

            return false;
}
        }
}
