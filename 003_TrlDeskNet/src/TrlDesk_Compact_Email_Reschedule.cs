/*
 * Offers three actions for a campaign already scheduled (VerifyParameters requires Status 3): send
 * it now, move it to another time, or cancel the schedule so the email can be edited again. All
 * three radio buttons share one handler that enables the time picker only while 'Send at scheduled
 * time' is selected. For reschedule and cancel, ActionProcess calls the mail web service first,
 * and only when it reports no error does it record the change on the campaign row inside an audit
 * transaction. 'Send now' instead hands the campaign id to a modal TrlDesk_Compact_MailSpin
 * window.
 */
using System;
using System.Text.Json;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_Email_Reschedule : TrlDesk_Panel_Process
{
public ExtDesk_DateTimePicker ctlScheduleDate { get; set; }
public ExtDesk_Label ctlTimeZone { get; set; }
public ExtDesk_RadioButton ctlSchedule { get; set; }
public ExtDesk_RadioButton ctlSendNow { get; set; }
public ExtDesk_RadioButton ctlTerminate { get; set; }

public TrlCore_SqlTable_EmailCampaign sqlemailcampaign { get; set; }

//===============================

	public TrlDesk_Compact_Email_Reschedule(TrlCore_Context context, Control controlOwner): base (context, controlOwner)
	{
		WindowId = 51661;
		WindowPreferenceVersion = 2;
	}

//===========================================================================================================

	public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
	{
   		string sendmail_uri;
		ExtDesk_WebSoapClient_SendMail sendmail;
		string customer;
		bool erroroccurred;

		ExtCore_SqlConn sqlconn = null;

		if(ctlTerminate.Checked)
		{
      		// The service address is built from the trimmed primary database name, so each
      		// database reaches its own endpoint path.
      		sendmail_uri = "https://www.mailservice.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendmail.asmx";
			sendmail = new ExtDesk_WebSoapClient_SendMail(context, sendmail_uri);

			customer = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();

			// An empty internal customer id stops the action with an exception before any service
			// call is made.
			if(customer.Trim() == "") throw new ExtCore_Exception(null);

			// WebMethod_Delete returns true on failure; in that case the local campaign row is
			// left unchanged and the dialog aborts.
			erroroccurred = sendmail.WebMethod_Delete(customer, sqlemailcampaign.EmailCampaignId.Data);

			if(erroroccurred)
			{
				ExtDesk_Util.DisplayError("Error deleting campaign: " + sqlemailcampaign.GetDescription());
				return DialogResult.Abort;
			}

			sqlemailcampaign.BeginAuditTran(ref sqlconn, 42304, sqlemailcampaign.EmailCampaignId.Data,
			 "Cancelled scheduling for campaign: " + sqlemailcampaign.GetDescription());

			sqlemailcampaign.Status.Data = 0;	// Allow email to be edited
			sqlemailcampaign.CampaignStatusId.Data = 50836;
			sqlemailcampaign.DateScheduled.NullValue = true;				// To clear servers, 'Scheduled' status

			sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);

			sqlemailcampaign.CommitAuditTran(ref sqlconn);

			// SetData and ResetModifiedFlags are called after the commit so that the in-memory
			// campaign reflects what was just saved.
			sqlemailcampaign.SetData();
			sqlemailcampaign.ResetModifiedFlags();

			ExtCore_Util.DisplayResult(context, "Campaign \"" + sqlemailcampaign.GetDescription() +  "\" has been cancelled and returned to a state where it can once again be edited.");
		}
		else if(ctlSendNow.Checked)
		{
			// No web call or audit entry is made for this choice; the window receives the campaign
			// id and the message to show on success.
			TrlDesk_Compact_MailSpin winmailspin = new TrlDesk_Compact_MailSpin(context, null);
			winmailspin.CampaignID = sqlemailcampaign.EmailCampaignId.Data;
			winmailspin.SuccessMessage = "Campaign \"" + sqlemailcampaign.GetDescription() +  "\" has been rescheduled for immediate sending.";

			winmailspin.LaunchAsModalDialog();
			winmailspin.FreeResources();

			return DialogResult.OK;
		}
		else if(ctlSchedule.Checked)
		{
      	sendmail_uri = "https://www.mailservice.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendmail.asmx";
			sendmail = new ExtDesk_WebSoapClient_SendMail(context, sendmail_uri);

			customer = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();

			if(customer.Trim() == "") throw new ExtCore_Exception(null);

			erroroccurred = sendmail.WebMethod_Reschedule(customer, sqlemailcampaign.EmailCampaignId.Data, ctlScheduleDate.Value);

			if(erroroccurred)
			{
				ExtDesk_Util.DisplayError("Error rescheduling campaign: " + sqlemailcampaign.GetDescription());
				return DialogResult.Abort;
			}

			sqlemailcampaign.BeginAuditTran(ref sqlconn, 42304, sqlemailcampaign.EmailCampaignId.Data,
			 "Reschedule Email Campaign " + sqlemailcampaign.GetDescription());

			// Flags are reset before DateScheduled is set, so the update carries the new scheduled
			// time rather than other pending edits.
			sqlemailcampaign.ResetModifiedFlags();
			sqlemailcampaign.DateScheduled.Data = ctlScheduleDate.Value;
			sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);

			sqlemailcampaign.CommitAuditTran(ref sqlconn);

			sqlemailcampaign.SetData();
			sqlemailcampaign.ResetModifiedFlags();

  		// The confirmation shows the date as MM/dd/yyyy and the time on a 12-hour clock with an
  		// AM/PM marker.
  		ExtCore_Util.DisplayResult(context, "Campaign \"" + sqlemailcampaign.GetDescription() +  "\" has been rescheduled to be send on " +
		ctlScheduleDate.Value.ToString("MM/dd/yyyy") + " at " +
		ctlScheduleDate.Value.ToString("hh:mm tt") + ".");
		}
		else throw new ExtCore_Exception(null);

		return DialogResult.OK;
	}

	public	void OnCheckedChanged(Object sender, EventArgs eventargs)
	{
		if(ctlSchedule.Checked)
		{
			ctlScheduleDate.Enabled = true;
		}
		else
		{
			ctlScheduleDate.Enabled = false;
		}
	}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		Text = "Reschedule E-mail Campaign";

		layout.OpenColumn();
		{
			layout.OpenGroup();

			ctlSendNow = layout.CreateRadioButton("Send now", 300, true);

			ctlSchedule = layout.CreateRadioButton("Send at scheduled time", 300, true);
			layout.x += 30;
			ctlScheduleDate = layout.CreateDateTimePicker_Time(null, 145, false);
			ctlScheduleDate.ShowCheckBox = false;
			layout.x += 10;
			ctlTimeZone = layout.CreateLabel(context.global.sqlcommitteeMaster.sqltimezone.TimeZoneDisplayName.Text, 200, 30);
			layout.NewLine();

			ctlTerminate = layout.CreateRadioButton("Cancel scheduling (to allow for further editing of email)", 300);

			layout.CloseGroup();
		}
		layout.CloseColumn();

		// The picker starts at the campaign's current scheduled time, and 'Send at scheduled time'
		// is selected before the handlers are attached, so the picker stays enabled at first.
		ctlScheduleDate.Value = sqlemailcampaign.DateScheduled.Data;

		ctlSchedule.Checked = true;

		ctlSendNow.RegisterCheckedChanged(OnCheckedChanged);
		ctlSchedule.RegisterCheckedChanged(OnCheckedChanged);
		ctlTerminate.RegisterCheckedChanged(OnCheckedChanged);
	}

		public override void VerifyParameters()
		{
			if (sqlemailcampaign.Status.Data != 3)
				throw new ExtCore_Exception(null);
		}
}
}
