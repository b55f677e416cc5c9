using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Asks whether an action on a recurring appointment is for this occurrence only or for the
    /// whole series. The calendar card calls Prepare, then ShowRecurrenceOptionDialog, which
    /// shows the dialog modally; after an OK ApplyToTheSeries holds the choice.
    /// </summary>
    public class TrlDesk_Compact_AppointmentRecurrenceOptDlg : TrlDesk_Panel_Info
    {
        private ExtDesk_Label ctlMessage;
        private ExtDesk_RadioButton ctlOccurrence;
        private ExtDesk_RadioButton ctlSeries;

        /// <summary>True when the whole series was chosen, false for this occurrence only.</summary>
        public bool ApplyToTheSeries { get; private set; }

        public TrlDesk_Compact_AppointmentRecurrenceOptDlg(TrlCore_Context context, Object controlOwner) : base(context, controlOwner)
        {
            WindowId = 57902;
            WindowPreferenceVersion = 1;
            this.Text = "Recurring Appointment";
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlMessage = layout.CreateLabel("", 320, 40, true);
            layout.y += 5;
            ctlOccurrence = layout.CreateRadioButton("This occurrence", 300, true, true);
            ctlSeries = layout.CreateRadioButton("The series", 300, false, true);
        }

        /// <summary>
        /// Words the question for opening or for deleting the appointment named by strSubject and
        /// shows the dialog modally.
        /// </summary>
        public DialogResult ShowRecurrenceOptionDialog(string strSubject, bool isRemoving)
        {
            if (isRemoving)
            {
                this.Text = "Delete Recurring Item";
                ctlMessage.Text = "\"" + strSubject + "\" is a recurring appointment. Do you want to delete only this occurrence or the series?";
                ctlOccurrence.Text = "Delete this occurrence";
                ctlSeries.Text = "Delete the series";
            }
            else
            {
                this.Text = "Open Recurring Item";
                ctlMessage.Text = "\"" + strSubject + "\" is a recurring appointment. Do you want to open only this occurrence or the series?";
                ctlOccurrence.Text = "Open this occurrence";
                ctlSeries.Text = "Open the series";
            }
            return LaunchAsModalDialog();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            ApplyToTheSeries = ctlSeries.Checked;
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }
    }
}
