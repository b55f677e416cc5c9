/*
 * Base panel shared by the import and contact-merge submit panels. It lays out the email
 * notification options and, when SupportPauseFunction is set, a pause-for-review threshold. It
 * also looks up the address notifications go to and checks that submission can proceed. Subclasses
 * set SupportPauseFunction and DefaultReviewThreshold in their constructors. They call Validate at
 * the start of their own ActionProcess and then copy the control values into the job record.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using Microsoft.Web.WebView2.Core;
using TrlCore;
using System.Net.Http;
using System.Text.Json;
using FecDisclosure;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_SubmitJob : TrlDesk_Panel_Process
	{
		/// <summary>
		/// When false, the pause checkbox and threshold box are never created and remain null.
		/// </summary>
		protected bool SupportPauseFunction { get; set; } = false;
		protected int DefaultReviewThreshold { get; set; }
		protected string CustomerID { get; set; }

		protected ExtDesk_CheckBox ctlNotifyOther { get; set; }
		protected ExtDesk_CheckBox ctlPauseForReview { get; set; }
		protected ExtDesk_CheckBox ctlNotifyWhenJobStarts { get; set; }
		protected ExtDesk_CheckBox ctlNotifyWhenJobCompletes { get; set; }
		protected ExtDesk_IntegerBox ctlReviewThreshold { get; set; }
		protected ExtDesk_TextBox ctlNotifyEmailAddr { get; set; }
		public TrlDesk_Compact_SubmitJob(TrlCore_Context context, ExtDesk_Panel_Form frmParent) : base(context, frmParent)
		{
			// Trimmed, so a blank customer id compares equal to the empty string in Validate.
			CustomerID = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
		}
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			return DialogResult.OK;
		}
		public string GetEmailAddress()
		{
			/* Determine the proper send-to email address to be displayed for information purposes. */

			/* Check if there is one in the TrlCore_SqlTable_User record of the logged on user.
			 * If not, look at the VoterContact record to see if there is an email address there. 
			 * */

			TrlCore_SqlTable_User sqluser = new TrlCore_SqlTable_User(this.context);
			// The join brings in the logon user's contact record so its email column can be
			// selected alongside the user's own.
			sqluser.Join_Voter();

			sqluser.SelectColumn(sqluser.UserId);
			sqluser.SelectColumn(sqluser.EmailAddress_AutoResponder);
			sqluser.SelectColumn(sqluser.sqlvoter.EmailAddress);

			sqluser.SqlRead(null, context.global.sqluserLogon.UserId.Data);

			// The AutoResponder address is preferred; the contact record's address is used only
			// when it is empty, and an empty result makes Validate refuse the submission.
			string strEmailAddress = sqluser.EmailAddress_AutoResponder.Text;
			if (strEmailAddress == "")
				strEmailAddress = sqluser.sqlvoter.EmailAddress.Text;

			return strEmailAddress;
		}

		/// <summary>
		/// Checking pause fills in a threshold of 100 lines; unchecking sets it to 0 and disables
		/// the box, so 0 means no pause.
		/// </summary>
		public void OnCheckedChanged_PauseForReview(object sender, EventArgs evArgs)
		{
			if (ctlPauseForReview.Checked)
			{
				ctlReviewThreshold.Assign(100);
				ctlReviewThreshold.Enabled = true;
			}
			else
			{
				ctlReviewThreshold.Assign(0);
				ctlReviewThreshold.Enabled = false;
			}
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			string strEmailAddress = this.GetEmailAddress();

			layout.NewLine();
			layout.x = 10;

			layout.OpenColumn();

			if (SupportPauseFunction)
			{
				// Only panels that support pausing get these controls, which is why later code
				// touching them is guarded by the same flag.
				ctlPauseForReview = layout.CreateCheckBox("Pause for review after processing ", 200, false);
				ctlReviewThreshold = layout.CreateIntegerBox(null, 60, false);
				layout.CreateLabel(" lines.");
				layout.NewLine();
			}

			layout.NewHalfLine();

			layout.OpenGroup("Email Notifications");

			ctlNotifyWhenJobStarts = layout.CreateCheckBox("Send notification when job starts.", 260);
			ctlNotifyWhenJobCompletes = layout.CreateCheckBox("Send notification when job completes.", 260);
			ctlNotifyOther = layout.CreateCheckBox("Send other notifications.", 260);
			// Other notifications are shown as always on and cannot be changed.
			ctlNotifyOther.Checked = true;
			ctlNotifyOther.Enabled = false;

			// The box is sized to the address length, and its text is what Validate checks for
			// emptiness.
			ctlNotifyEmailAddr = layout.CreateInfoBox("Send to", 60, 240, strEmailAddress.Length, true);

			ctlNotifyEmailAddr.Text = strEmailAddress;

			layout.CloseGroup();

			layout.CloseColumn();

			// Both notifications default to on each time the panel is built.
			ctlNotifyWhenJobStarts.Checked = true;
			ctlNotifyWhenJobCompletes.Checked = true;

			if (SupportPauseFunction)
			{
				ctlReviewThreshold.Data = DefaultReviewThreshold;
				// Modified is cleared so the seeded value is not flagged as a user change.
				ctlReviewThreshold.Modified = false;

				// A stored threshold of 0 leaves pause unchecked and the box disabled; any other
				// value checks pause.
				if (DefaultReviewThreshold == 0)
					ctlReviewThreshold.Enabled = false;
				else
					ctlPauseForReview.Checked = true;

				// Registered only after the initial state is set, so checking pause just above
				// does not overwrite the stored threshold with 100.
				ctlPauseForReview.RegisterCheckedChanged(this.OnCheckedChanged_PauseForReview);
			}
		}
		/// <summary>
		/// Rejects submission when there is no customer id or no notification address; subclasses
		/// return this result unchanged when it is not OK.
		/// </summary>
		public DialogResult Validate()
		{
			if (CustomerID == "")
			{
				MessageBox.Show("Before submitting your job, you must call SybeTro support to activate your Customer Id.");
				return DialogResult.Abort;
			}

			if (ctlNotifyEmailAddr.Text == "")
			{
				ExtDesk_MessageBox.DisplayError(this, "The background processing facility provides notifications of progress via email messages.  Before submitting a job, an email address must be provided either in the \"Notify Email\" in your user profile or as the main email address in your contact record.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}
	}
}
