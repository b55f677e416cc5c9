/*
 * Offers three actions for a text campaign that passes VerifyParameters' status check: send it
 * now, move its scheduled time, or cancel scheduling so it can be edited again. Cancel and
 * reschedule first call the SMS web service at an address built from the primary database name.
 * Only when that call reports success do they record the change locally, in an audited transaction
 * on sqlsmscampaign. Send now hands the campaign to the TrlDesk_Compact_SmsSpin window, which does
 * the submission itself. The caller must assign and load sqlsmscampaign before preparation,
 * because PrepareControls and VerifyParameters read it.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SmsReschedule : TrlDesk_Panel_Process
    {
        public ExtDesk_DateTimePicker ctlScheduleDate;
        public ExtDesk_Label ctlTimeZone;

        public ExtDesk_RadioButton ctlSchedule;
        public ExtDesk_RadioButton ctlSendNow;
        public ExtDesk_RadioButton ctlTerminate;

        public TrlCore_SqlTable_SmsCampaign sqlsmscampaign;

        public TrlDesk_Compact_SmsReschedule(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51872;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;
            ExtDesk_WebSoapClient_SendSms ExtDesk_WebSoapClient_SendSms;
            string url;
            string InternalCustomerId;

            // Cancel and reschedule both need a non-blank internal customer id for the service
            // call, and a blank one throws before anything is sent.
            if (ctlTerminate.Checked)
            {
                var dbname = context.global.sqldatabasePrimary.DatabaseNameProperty;

                url = "https://www.sms-portal.example/" + dbname.Trim() + "/soap/sendsms.asmx";

                ExtDesk_WebSoapClient_SendSms = new ExtDesk_WebSoapClient_SendSms(context, url);

                InternalCustomerId = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
                if (InternalCustomerId.Trim() == "")
                    throw new ExtCore_Exception(null);

                bool DeleteRC;
                // A true return is handled as a failure: the error is shown and Abort is returned
                // without any local change.
                DeleteRC = ExtDesk_WebSoapClient_SendSms.WebMethod_Delete(InternalCustomerId, sqlsmscampaign.SmsCampaignId.Data);
                if (DeleteRC == true)
                {
                    ExtDesk_Util.DisplayError("Error deleting SMS text campaign: " + sqlsmscampaign.GetDescription());
                    return DialogResult.Abort;
                }

                // The status id and the joined status text are both set so the loaded row stays
                // consistent. The schedule date is nulled, and only then is the row updated inside
                // the audit transaction.
                sqlsmscampaign.BeginAuditTran(ref sqlconn, 50691, sqlsmscampaign.SmsCampaignId.Data, "Cancelled scheduling for text campaign: " + sqlsmscampaign.GetDescription());

                sqlsmscampaign.CampaignStatusId.Data = 50836; // Created
                sqlsmscampaign.sqlcampaignstatus.CampaignStatus.Text = "Created";
                sqlsmscampaign.DateScheduled.NullValue = true;
                sqlsmscampaign.SqlUpdate(sqlconn, sqlsmscampaign.SmsCampaignId.Data);

                sqlsmscampaign.CommitAuditTran(ref sqlconn);
                // After the commit, the row's data is set and its modified flags are cleared, so
                // the saved values become the row's unmodified state.
                sqlsmscampaign.SetData();
                sqlsmscampaign.ResetModifiedFlags();
                ExtCore_Util.DisplayResult(context, "Text campaign \"" + sqlsmscampaign.GetDescription() + "\" has been cancelled and returned to a state where it can once again be edited.");
            }
            else if (ctlSendNow.Checked)
            {
                // Launch spin dialog, let spin dialog handle updates to tables.
                TrlDesk_Compact_SmsSpin SmsSpin = new TrlDesk_Compact_SmsSpin(context, null);
                // The send-now branch returns OK whatever outcome the spin window reports, because
                // its ReturnCode is not read here.
                SmsSpin.CampaignID = sqlsmscampaign.SmsCampaignId.Data;
                SmsSpin.SuccessMessage = "Text campaign \"" + sqlsmscampaign.GetDescription() + "\" has been rescheduled for immediate sending.";

                SmsSpin.LaunchAsModalDialog();
                SmsSpin.FreeResources();

                return DialogResult.OK;
            }
            else if (ctlSchedule.Checked)
            {
                var dbname = context.global.sqldatabasePrimary.DatabaseNameProperty;

                url = "https://www.sms-portal.example/" + dbname.Trim() + "/soap/sendsms.asmx";

                ExtDesk_WebSoapClient_SendSms = new ExtDesk_WebSoapClient_SendSms(context, url);

                InternalCustomerId = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
                if (InternalCustomerId.Trim() == "")
                    throw new ExtCore_Exception(null);

                bool RescheduleRC;
                // Same convention as the delete call: true means the service could not reschedule,
                // so nothing is written locally.
                RescheduleRC = ExtDesk_WebSoapClient_SendSms.WebMethod_Reschedule(InternalCustomerId, sqlsmscampaign.SmsCampaignId.Data, ctlScheduleDate.Value);
                if (RescheduleRC == true)
                {
                    ExtDesk_Util.DisplayError("Error rescheduling campaign: " + sqlsmscampaign.GetDescription());
                    return DialogResult.Abort;
                }


                // Kludge - can't get Status to update, so just update status and schedule date ourselves.
                sqlsmscampaign.BeginAuditTran(ref sqlconn, 50691, sqlsmscampaign.SmsCampaignId.Data, "Reschedule text campaign " + sqlsmscampaign.GetDescription());
                // Modified flags are cleared before the date is assigned, so the update that
                // follows carries this date change.
                sqlsmscampaign.ResetModifiedFlags();
                sqlsmscampaign.DateScheduled.Data = ctlScheduleDate.Value;
                sqlsmscampaign.SqlUpdate(sqlconn, sqlsmscampaign.SmsCampaignId.Data);
                sqlsmscampaign.CommitAuditTran(ref sqlconn);

                sqlsmscampaign.SetData();
                sqlsmscampaign.ResetModifiedFlags();
                // Date and time are formatted separately, with the time on a 12-hour clock
                // followed by an AM/PM marker.
                ExtCore_Util.DisplayResult ( context, "Text campaign \"" + sqlsmscampaign.GetDescription() + "\" has been rescheduled to be sent on " + ctlScheduleDate.Value.ToString("MM/dd/yyyy") + " at " + ctlScheduleDate.Value.ToString("hh:mm tt") + ".");
            }
            else
            {
                // Reached only when none of the three radio buttons is checked.
                throw new ExtCore_Exception(null);
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// The date picker can be edited only while the scheduling option is selected.
        /// </summary>
        public void OnCheckedChanged(Object sender, EventArgs eventargs)
        {
            if (ctlSchedule.Checked)
                ctlScheduleDate.Enabled = true;
            else
                ctlScheduleDate.Enabled = false;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Reschedule Text Campaign";
            layout.OpenColumn();

            layout.OpenGroup();
            ctlSendNow = layout.CreateRadioButton("Send now", 300, true);
            ctlSchedule = layout.CreateRadioButton("Send at scheduled time", 300, true);
            layout.x += 30;
            ctlScheduleDate = layout.CreateDateTimePicker_Time(null, 140);
            ctlScheduleDate.ShowCheckBox = false;
            layout.x += 10;
            ctlTimeZone = layout.CreateLabel(context.global.sqlcommitteeMaster.sqltimezone.TimeZoneDisplayName.Text, 200, 30);
            layout.NewLine();
            ctlTerminate = layout.CreateRadioButton("Cancel scheduling (to allow for further editing of text campaign)", 360);
            layout.CloseGroup();

            layout.CloseColumn();

            // The picker starts at the campaign's stored schedule date.
            ctlScheduleDate.Value = sqlsmscampaign.DateScheduled.Data;
            // Scheduling is the default choice. The handlers are registered after this assignment,
            // so it does not run OnCheckedChanged.
            ctlSchedule.Checked = true;

            ctlSendNow.RegisterCheckedChanged(OnCheckedChanged);
            ctlSchedule.RegisterCheckedChanged(OnCheckedChanged);
            ctlTerminate.RegisterCheckedChanged(OnCheckedChanged);
        }

        public override void VerifyParameters()
        {
            // Any campaign status other than this one id is refused with an exception that carries
            // no message.
            if (sqlsmscampaign.CampaignStatusId.Data != 48147) // Scheduled
                throw new ExtCore_Exception(null);

        }
    }
}
