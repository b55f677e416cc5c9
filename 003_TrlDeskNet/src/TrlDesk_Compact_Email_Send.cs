/*
 * Asks whether an email campaign should go out now or at a chosen time, and validates that choice
 * without sending anything itself. The time picker has its own checkbox, starts unticked and
 * defaults to one week from now, and the shared handler enables it only while 'Send at scheduled
 * time' is selected. PrepareForScheduling preselects that option; otherwise the picker starts
 * disabled.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_Email_Send : TrlDesk_Panel_Info
{
public ExtDesk_DateTimePicker ctlScheduleDate;
public ExtDesk_Label ctlNote;
public ExtDesk_Label ctlTimeZone;
public ExtDesk_RadioButton ctlSchedule;
public ExtDesk_RadioButton ctlSendNow;

public bool PrepareForScheduling = false;

//===============================

	public TrlDesk_Compact_Email_Send(TrlCore_Context context, Control controlOwner): base (context, controlOwner)
	{
		WindowId = 51663;
		WindowPreferenceVersion = 1;
	}

//===========================================================================================================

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
		Text = "Schedule E-mail Campaign";

		layout.OpenColumn(120);
		{
			ExtDesk_GroupBox groupmessage = layout.OpenGroup("");
			{
				ctlNote = layout.CreateLabel("", 350, 30);
				layout.NewLine();
			}
			layout.CloseGroup();

			ExtDesk_GroupBox groupsendtime = layout.OpenGroup("");
			{
				ctlSendNow = layout.CreateRadioButton("Send now", 300, true);

				ctlSchedule = layout.CreateRadioButton("Send at scheduled time", 300, true);
				layout.x += 30;
				ctlScheduleDate = layout.CreateDateTimePicker_Time(null, 160, false);
				ctlScheduleDate.ShowCheckBox = true;
				ctlScheduleDate.Checked = false;

				DateTime t = DateTime.Now;

				ctlScheduleDate.Value = t.AddDays(7.0);

				layout.x += 10;
				ctlTimeZone = layout.CreateLabel(context.global.sqlcommitteeMaster.sqltimezone.TimeZoneDisplayName.Text, 200, 30);
				layout.NewLine();
			}
			layout.CloseGroup();

			layout.CloseColumn();

			layout.SyncWidths(groupmessage, groupsendtime);
		}

		// Checked is set before the handlers are registered, so the picker's enabled state is
		// settled here rather than by OnCheckedChanged.
		if(PrepareForScheduling) ctlSchedule.Checked = true;
		else ctlScheduleDate.Enabled = false;

		ctlSendNow.RegisterCheckedChanged(OnCheckedChanged);
		ctlSchedule.RegisterCheckedChanged(OnCheckedChanged);
	}

	protected override DialogResult Validate(Object sender, EventArgs evArgs)
	{
		// Guards the case where neither option is selected when the user confirms.
		if(!ctlSendNow.Checked && !ctlSchedule.Checked)
		{
			ExtDesk_Util.DisplayError("Please select whether you'd like the message to be sent now or scheduled for later sending.");
			return DialogResult.Abort;
		}

		if(ctlSchedule.Checked)
		{
			// A scheduled send needs the picker's own checkbox ticked as well as a time no earlier
			// than the current local clock.
			if(!ctlScheduleDate.Checked)
			{
				ExtDesk_Util.DisplayError("Please enter a date/time when this campaign is to be sent.");
				return DialogResult.Abort;
			}

			if(ctlScheduleDate.Value < DateTime.Now)
			{
				ExtDesk_Util.DisplayError("The date/time entered has already passed.  Please enter a future date/time.");
				return DialogResult.Abort;
			}
		}

		return DialogResult.OK;
	}
}
}
