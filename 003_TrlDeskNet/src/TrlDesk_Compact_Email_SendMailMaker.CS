using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Email_SendMailMaker : TrlDesk_Panel_Info
    {
        public ExtDesk_CheckBox ctlCheckBoxFaceBook;
        public ExtDesk_CheckBox ctlCheckBoxGooglePlus;
        public ExtDesk_CheckBox ctlCheckBoxLinkedIn;
        public ExtDesk_CheckBox ctlCheckBoxTwitter;
        public ExtDesk_DateTimePicker ctlScheduleDate;
        public ExtDesk_Label ctlNote;
        public ExtDesk_Label ctlTimeZone;
        public ExtDesk_RadioButton ctlSchedule;
        public ExtDesk_RadioButton ctlSendNow;
        public ExtDesk_RadioButton ctlSendTestNow;

        public TrlDesk_Compact_Email_SendMailMaker(TrlCore_Context context, System.Windows.Forms.Control controlOwner) 
            : base(context, controlOwner)
        {
            // Quasi-constructor
            WindowId = 51664;
            WindowPreferenceVersion = 1;
        }

        public void OnCheckedChanged(object sender, System.EventArgs eventargs)
        {
            if (ctlSchedule.Checked)
                ctlScheduleDate.Enabled = true;
            else
                ctlScheduleDate.Enabled = false;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            var now = System.DateTime.Now;
            Text = "Schedule E-mail Campaign";

            layout.OpenColumn(120);
            var groupSchedule = layout.OpenGroup("");

            ctlSendTestNow = layout.CreateRadioButton("Send a test email. Note: Recipient(s) are definded in the next step.", 350);
            ctlSendTestNow.Checked = true;
            ctlSendNow = layout.CreateRadioButton("Send now", 300);
            ctlSchedule = layout.CreateRadioButton("Send at scheduled time", 300);
            layout.x += 30;
            ctlScheduleDate = layout.CreateDateTimePicker_Time(null, 150);
            ctlScheduleDate.ShowCheckBox = false;
            ctlScheduleDate.Value = now.AddDays(7);
            layout.x += 10;
            ctlTimeZone = layout.CreateLabel(context.@global.sqlcommitteeMaster.sqltimezone.TimeZoneDisplayName.Text, 200, 30);

            layout.NewLine();
            layout.CloseGroup();

            var groupSocialNetwork = layout.OpenGroup("Cross-Channel managment - Share On Social Networks");
            layout.y += 5;
            ctlCheckBoxFaceBook = layout.CreateCheckBox("       FaceBook", 100);
            ctlCheckBoxFaceBook.Height = ctlCheckBoxFaceBook.Height + 4;
            ctlCheckBoxFaceBook.Image = ExtDesk_Icon.facebook_16;
            ctlCheckBoxFaceBook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ctlCheckBoxTwitter = layout.CreateCheckBox("       Twitter", 100);
            ctlCheckBoxTwitter.Height = ctlCheckBoxTwitter.Height + 4;
            ctlCheckBoxTwitter.Image = ExtDesk_Icon.twitter_16;
            ctlCheckBoxTwitter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ctlCheckBoxLinkedIn = layout.CreateCheckBox("       LinkedIn", 100);
            ctlCheckBoxLinkedIn.Height = ctlCheckBoxLinkedIn.Height + 4;
            ctlCheckBoxLinkedIn.Image = ExtDesk_Icon.linkedin_16;
            ctlCheckBoxLinkedIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ctlCheckBoxGooglePlus = layout.CreateCheckBox("       Google+", 100);
            ctlCheckBoxGooglePlus.Height = ctlCheckBoxGooglePlus.Height + 4;
            ctlCheckBoxGooglePlus.Image = ExtDesk_Icon.google_plus_16;
            ctlCheckBoxGooglePlus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            layout.CloseGroup();

            layout.CloseColumn();
            layout.SyncWidths(groupSocialNetwork, groupSchedule);

            // initial
            ctlScheduleDate.Enabled = false;

            // events
            ctlSendNow.RegisterCheckedChanged(new System.EventHandler(this.OnCheckedChanged));
            ctlSchedule.RegisterCheckedChanged(new System.EventHandler(this.OnCheckedChanged));
        }

        protected override System.Windows.Forms.DialogResult Validate(object sender, System.EventArgs evArgs)
        {
            return System.Windows.Forms.DialogResult.OK;
        }

    }

}
