/*
 * Shows a popup saying the last clock-in was yesterday at DatetimeStart's time, and offers to
 * cancel or to proceed. DatetimeStart must be set before PrepareControls runs, because the
 * instruction label is built from it there. OK only completes once one of the two radio buttons is
 * chosen.
 */
#region

using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_ClockInQuestion : TrlDesk_Panel_Popup
{
    public DateTime DatetimeStart;
    public ExtDesk_RadioButton ctlClockout, ctlProceed;

    public TrlDesk_Compact_ClockInQuestion(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
    {
        WindowId = 53757;
        WindowPreferenceVersion = 1;
    }

    protected override void OnClickOK(object sender, EventArgs evArgs)
    {
        // With neither option chosen, an error is shown and StandardOK is not called.
        if (!ctlClockout.Checked && !ctlProceed.Checked)
            ExtDesk_Util.DisplayError("Please select one of the above options.");
        else
            StandardOK();
    }

    public override void PrepareControlButtons()
    {
        // Only an OK button is created, and it is the accept button, so Enter runs OnClickOK.
        AcceptButton = CreateControlButton_OK();
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        Text = "Clock-In Option";
        layout.OpenColumn();
        // "t" is the current culture's short time pattern, for example 4:30 PM under en-US.
        var zInstructions = "You last clocked in yesterday at " + DatetimeStart.ToString("t") + ".";
        zInstructions +=
            "  This might indicate that you unintentionally neglected to clock out yesterday.  ";
        zInstructions += "  Please select one of the following options:";
        layout.CreateLabel(zInstructions, 360, 60);
        layout.NewLine();
        ctlClockout = layout.CreateRadioButton("Cancel -- I'll clock out with yesterday's correct time.", 360, false,
            true);
        ctlProceed = layout.CreateRadioButton(
            "I'm intentionally still clocked in from yesterday.  Please proceed.", 360, false, true);
        layout.CloseColumn();
    }
}
