/*
 * Drives a progress bar and its label through the core progress interface. Most updates call
 * ExtCore_Application.DoEvents afterwards, so the change can be shown while a long operation keeps
 * running. Reset, ResetPhase, SetStep and StepPhase do not call it.
 */
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_ControlSet_Progress : ExtCore_ControlSet_Progress_Base
    {
        public ExtDesk_Label Label { get; set; }
        public ExtDesk_ProgressBar ProgressBar { get; set; }

        public override ExtCore_ControlSet_Progress_Base GetInstance_Platform(object objProgressBar, object objLabel)
        {
            // Casts the untyped arguments, so objects of any other type throw
            // InvalidCastException.
            return new ExtDesk_ControlSet_Progress(context, (ExtDesk_ProgressBar)objProgressBar, (ExtDesk_Label)objLabel);
        }

        public override void Reset(int intMax)
        {
            // A zero maximum is raised to 1 to keep a nonzero range. The value then restarts at 1
            // rather than 0, so Reset(10) shows 1 of 10.
            if (intMax == 0)
            {
                intMax = 1;
            }
            ProgressBar.Maximum = intMax;
            ProgressBar.Value = 1;
        }

        public override void ResetPhase(string strText, int intMax, bool flgStepOverall)
        {
            if (intMax == 0)
            {
                intMax = 1;
            }
            // Sets the phase text together with a fresh range, using the same zero-to-1 rule and
            // restart at 1 as Reset.
            Label.Text = strText;
            ProgressBar.Maximum = intMax;
            ProgressBar.Value = 1;
        }

        public ExtDesk_ControlSet_Progress(ExtCore_Context context, ExtDesk_ProgressBar progressbar, ExtDesk_Label label) : base(context)
        {
            ProgressBar = progressbar;
            Label = label;
        }

        public override void SetMaximum(int intMax)
        {
            if (intMax == 0)
            {
                intMax = 1;
            }
            ProgressBar.Maximum = intMax;
            ExtCore_Application.DoEvents(context);
        }

        public override void SetStep( int intStep)
        {
            ProgressBar.Step = intStep;
        }

        public override void SetText(string strMessage)
        {
            Label.Text = strMessage;
            ExtCore_Application.DoEvents(context);
        }

        public override void SetValue(int intValue)
        {
            ProgressBar.Value = intValue;
            ExtCore_Application.DoEvents(context);
        }
        public override void Step()
        {
            ProgressBar.PerformStep();
            ExtCore_Application.DoEvents(context);
        }

        public override void Step(string strMessage)
        {
            // Advances the bar and then changes the text, so one DoEvents call shows both updates.
            ProgressBar.PerformStep();
            Label.Text = strMessage;
            ExtCore_Application.DoEvents(context);
        }

        public override void StepPhase()
        {
            // Steps without DoEvents, so the bar only repaints when a later call yields.
            ProgressBar.PerformStep();
        }
    }
}
