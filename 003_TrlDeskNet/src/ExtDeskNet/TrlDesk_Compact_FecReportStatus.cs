/*
 * Shows a small progress window while an FEC disclosure report is generated, and polls the report
 * row every five seconds. PrepareControls builds the label and shows the current status, and
 * OnFirstActivated starts the single polling timer. Each tick rereads the row through the table
 * that FecData shares. A Cancelled status closes the window. A Completed or Generated status runs
 * the owner card's FEC check, saves its results and the generation time in an audited update, and
 * closes. Any other status refreshes the label and rearms the timer.
 */
using System;
using System.Windows.Forms;
using FecDisclosure;
using ExtCore;
using TrlCore;
using TrlDeskNet;

namespace ExtDeskNet
{
    public class TrlDesk_Compact_FecReportStatus : ExtDesk_Panel_Form
    {

        private FecData FecData { get; }
        /// <summary>
        /// Every read and write goes through this table held by FecData, so the caller's copy sees
        /// the status and validation text written here.
        /// </summary>
        private TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc => FecData.SqlDisc;
        /// <summary>
        /// Optional callback run at the start of every UpdateStatus, before the label changes.
        /// </summary>
        public ExtCore_Delegate_NoParms EventHandler_UpdateStatus { get; set; }
        public string ProgressLabelText { get; set; } = "Generating FEC Report...";
        private ExtDesk_Forms_Timer TimerRefresh { get; set; }
        private ExtDesk_Label ctlProgressLabel { get; set; }
        /// <summary>
        /// Guards OnFirstActivated so that only one polling timer is ever created.
        /// </summary>
        private bool TimerActive { get; set; } = false;
        private TrlDesk_Card_Disclosure_FEC DisclosureCard { get; set; }
        public TrlDesk_Compact_FecReportStatus(TrlCore_Context context, Control controlOwner, FecData fecData)
            : base(context, controlOwner)
        {
            // The owner must be a TrlDesk_Card_Disclosure_FEC, or the cast throws
            // InvalidCastException. The tick handler later calls its FEC check and reads its
            // validation text.
            this.DisclosureCard = (TrlDesk_Card_Disclosure_FEC)controlOwner;
            this.FecData        = fecData;

            WindowId                 = 57771;
            WindowPreferenceVersion  = 1;
        }

        public override void OnFirstActivated()
        {
            if (!TimerActive)
            {
                this.TimerRefresh            = new ExtDesk_Forms_Timer(context);
                this.TimerRefresh.RegisterTick(  new EventHandler(OnTimerElapsed)    );
                // Polls every 5000 ms, so a finished report is picked up at most about five
                // seconds late.
                this.TimerRefresh.Interval   = 5000;
                this.TimerRefresh.Start();
                this.TimerActive=true;
            }
        }

        private void OnTimerElapsed(object sender, EventArgs eventargs)
        {
            // The timer is stopped first so that no further tick is raised while the database
            // read, DoEvents and validation below are running. Only the polling branch turns it
            // back on.
            TimerRefresh.Stop();
            // Rereads the row by its current DisclosureReportId so that ReportStatusId reflects
            // progress made elsewhere.
            SqlDisc.SqlRead(null, SqlDisc.DisclosureReportId.Data);
            if (SqlDisc.ReportStatusId.Data == (int?)TrlCore.FecReportStatus.Cancelled)
            {
                // The timer is disposed and nulled before the window returns, so no tick can reach
                // this closed form.
                TimerRefresh.Dispose();
                TimerRefresh = null;
                this.ReturnToParentForm(DialogResult.OK);
            }
            else if (SqlDisc.ReportStatusId.Data == (int?)TrlCore.FecReportStatus.Completed || SqlDisc.ReportStatusId.Data == (int?)TrlCore.FecReportStatus.Generated)
            {
                // The label changes before the validation starts, and DoEvents runs between them.
                ctlProgressLabel.Text = "FECCheck validation ...";
                context.global.DoEvents();
                // The check runs first, so the ctlValidationResults text copied below is read only
                // after Fec_CheckFromOnClick returns.
                this.DisclosureCard.Fec_CheckFromOnClick();
                String strReason = string.Format("FEC Report Generated: Report ID {0}", SqlDisc.DisclosureReportId.Data);
                ExtCore_SqlConn sqlconn = null;
                // Opens an audit transaction on sqlconn with a reason such as "FEC Report
                // Generated: Report ID 42". The update uses that connection, and CommitAuditTran
                // ends it.
                SqlDisc.BeginAuditTran(ref sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, strReason);
                SqlDisc.ValidationResults.Text = DisclosureCard.ctlValidationResults.Text;
                SqlDisc.ReportGenerationTime.Data = DateTime.Now;
                SqlDisc.SqlUpdate(sqlconn, SqlDisc.DisclosureReportId.Data);
                SqlDisc.CommitAuditTran(ref sqlconn);
                // Clears the modified flags after the commit, so the saved fields no longer count
                // as pending changes.
                SqlDisc.ResetModifiedFlags();
                TimerRefresh.Dispose();
                TimerRefresh = null;
                this.ReturnToParentForm(DialogResult.OK);
            }
            else {
                UpdateStatus();
                // Re-enables the timer that was stopped at the top, so polling continues at the
                // same interval.
                TimerRefresh.Enabled = true;
            }
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            PanelMain.RegisterLoadBeforePaint(new EventHandler(this.OnActivated_User));

            layout.OpenSection();
                layout.OpenGroup("FEC Report Generation");
                    layout.NewLine();
                    // The label must exist before UpdateStatus runs below, because UpdateStatus
                    // writes its Text.
                    ctlProgressLabel = layout.CreateLabel(ProgressLabelText, 200);
                    layout.NewLine();
                    layout.y -= 4;
                layout.CloseGroup();
            layout.CloseSection();

            // Reads the row once while building the form, so the first label shows the real status
            // instead of waiting five seconds for the first tick.
            SqlDisc.SqlRead(null, SqlDisc.DisclosureReportId.Data);
            UpdateStatus();
        }

        public void UpdateStatus()
        {
            if (EventHandler_UpdateStatus != null)
                EventHandler_UpdateStatus();
            // Generated and Completed share one text. Any status value not listed falls to the
            // default text.
            switch ((TrlCore.FecReportStatus)SqlDisc.ReportStatusId.Data) {
                case TrlCore.FecReportStatus.Queued:
                    ctlProgressLabel.Text = "Queued for processing ...";
                    break;
                case TrlCore.FecReportStatus.Submitted:
                case TrlCore.FecReportStatus.Processing:
                    ctlProgressLabel.Text = "Processing ...";
                    break;
                case TrlCore.FecReportStatus.Generated:
                case TrlCore.FecReportStatus.Completed:
                    ctlProgressLabel.Text = "Completed ...";
                    break;
                case TrlCore.FecReportStatus.Cancelled:
                    ctlProgressLabel.Text = "Cancelled ...";
                    break;
                case TrlCore.FecReportStatus.Filed:
                    ctlProgressLabel.Text = "Filed ...";
                    break;
                case TrlCore.FecReportStatus.Submitting:
                    ctlProgressLabel.Text = "Submitting ...";
                    break;
                case TrlCore.FecReportStatus.Paused:
                    ctlProgressLabel.Text = "Paused ...";
                    break;
                case TrlCore.FecReportStatus.Releasing:
                    ctlProgressLabel.Text = "Releasing ...";
                    break;
                default:
                    ctlProgressLabel.Text = "Unknown status.";
                    break;
            }
            context.global.DoEvents();
        }
    }
}
