/*
 * A modal progress window that submits a whole SMS campaign to the web service once, shows a
 * spinner while it waits, and then reports the outcome in its label. The caller sets CampaignID
 * and SuccessMessage before launching it. PrepareControls hooks the Activated event, and the first
 * activation runs SendSms. Afterwards ReturnCode holds 0 for success and 1 for any handled
 * failure.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SmsSpin : TrlDesk_Panel_Form
    {
        ExtDesk_Button ctlCancel;
        public ExtDesk_Form FrmParent;
        ExtDesk_Ctl_SpinProgress ctlSpin;
        ExtDesk_Label ctlProgressLabel;

        public int CampaignID;
        public string SuccessMessage;
        public int ReturnCode = 0;
        /// <summary>
        /// Set on first activation so that later activations, such as regaining focus, never submit
        /// the campaign a second time.
        /// </summary>
        bool Sending = false;

        public TrlDesk_Compact_SmsSpin(TrlCore_Context context, object objOwner)
            : base(context, objOwner)
        {
            WindowId = 51873;
            PreserveWindowPreferences = false;
            WindowPreferenceVersion = 1;
        }

        protected void OnActivated(object sender, EventArgs eventargs)
        {
            // This is to prevent actions from occuring when the window is being "displayed", but after it has already been shown and lost focus.
            if (Sending == false)
            {
                Sending = true;

                SendSms();
            }

        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Campaign Submittal";

            // Submission is started by activation rather than here, so the spinner, label and
            // Close button exist before SendSms touches them.
            RegisterActivated(OnActivated);

            ctlSpin = layout.CreateSpinProgress();
            ctlSpin.Start();
            ctlProgressLabel = layout.CreateLabel("Submitting text campaign -- please wait...", 215, 60);
            layout.NewLine();

            layout.x += 175;
            layout.y += 10;
            ctlCancel = CreateControlButton(" Close ", OnClickCancel);
        }

        public void SendSms()
        {
            var InternalCustomerId = "";
            InternalCustomerId = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();

            bool LResult = true;
            IAsyncResult result;

            var dbname = context.global.sqldatabasePrimary.DatabaseNameProperty;

            string url;
            url = "https://www.sms-portal.example/" + dbname.Trim() + "/soap/sendsms.asmx";
            ExtDesk_WebSoapClient_SendSms ue = new ExtDesk_WebSoapClient_SendSms(context, url);

            try
            {
                // The call starts asynchronously, and the loop pumps application events until it
                // completes, so the window keeps repainting while it waits.
                result = ue.BeginSendSmsMass(InternalCustomerId, CampaignID, null, null);

                while (result.IsCompleted == false)
                {
                    ExtCore_Application.DoEvents(context);
                }

                // A false result means the campaign was queued: the success message is shown and
                // ReturnCode is set to 0. A true result shows the failure text and sets ReturnCode
                // to 1.
                LResult = ue.EndSendSmsMass(result);

                if (LResult == false)
                {
                    ctlCancel.Text = " Close";
                    ctlSpin.Stop();
                    ctlProgressLabel.Text = SuccessMessage;
                    ReturnCode = 0;
                }
                else
                {
                    ctlCancel.Text = " Close";
                    ctlSpin.Stop();
                    ctlProgressLabel.Text = "Sorry we had a problem Queuing your sms.";
                    ReturnCode = 1;
                }
            }
            catch (Exception exception)
            {
                ReturnCode = 1;
                // Two known transport failures are shown in a message box with ReturnCode 1. Any
                // other exception is rethrown after the finally block runs.
                if (exception.GetMessage().StartsWith("The underlying connection was closed: An unexpected error occurred on a receive."))
                {
                    MessageBox.Show("The underlying connection was closed: An unexpected error occurred on a receive.");
                }
                else if (exception.GetMessage().StartsWith("The request failed with HTTP status 503: Service Unavailable."))
				{
                    MessageBox.Show("Service Unavailable:\nWe could not talk to the sms server at this time.\nPlease try again later.");
				}
                else
                    throw;
            }
            finally
            {
                // Stops the spinner on every path, including a rethrown exception.
                ctlSpin.Stop();
            }
        }
        public override void VerifyParameters()
        {
        }
    }
}
