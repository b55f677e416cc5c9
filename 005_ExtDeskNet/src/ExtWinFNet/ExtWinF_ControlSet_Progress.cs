/*
 * Drives a WinForms ProgressBar and Label from the platform-neutral progress base class, so shared
 * code can report progress without touching WinForms types. The controls arrive as plain objects
 * and are cast in the constructor. Most setters call Application.DoEvents so the form repaints
 * while long work holds the UI thread.
 */
using System.Windows.Forms;
using ExtCore;
namespace ExtWinFNet
{
    public class ExtWinF_ControlSet_Progress : ExtCore_ControlSet_Progress_Base
    {
        public Label label;
        public ProgressBar progressbar;

        public ExtWinF_ControlSet_Progress(ExtCore_Context context, object objProgressBar, object objLabel)
            : base(context)
        {
            // These casts throw InvalidCastException if the objects are not a ProgressBar and a
            // Label.
            progressbar = (ProgressBar)objProgressBar;
            label = (Label)objLabel;
        }

        public override ExtCore_ControlSet_Progress_Base GetInstance_Platform(object objProgressBar, object objLabel)
        {
            // Builds a sibling for other controls that shares this instance's context.
            return new ExtWinF_ControlSet_Progress(this.context, objProgressBar, objLabel);
        }

        public override void Reset(int intMax)
        {
            // A zero maximum becomes 1, so Reset(0) leaves Maximum 1 and Value 1, a full bar, and
            // the following Value assignment stays within the bar's range.
            if (intMax == 0)
            {
                intMax = 1;
            }
            progressbar.Maximum = intMax;
            progressbar.Value = 1;
        }

        public override void ResetPhase(string strText, int intMax, bool flgStepOverall)
        {
            if (intMax == 0)
            {
                intMax = 1;
            }
            label.Text = strText;
            progressbar.Maximum = intMax;
            progressbar.Value = 1;
        }

        public override void SetMaximum(int intMax)
        {
            progressbar.Maximum = intMax;
            Application.DoEvents();
        }

        public override void SetStep(int intStep)
        {
            progressbar.Step = intStep;
        }

        public override void SetText(string strMessage)
        {
            label.Text = strMessage;
            Application.DoEvents();
        }

        public override void SetValue(int intValue)
        {
            progressbar.Value = intValue;
            Application.DoEvents();
        }

        public override void Step()
        {
            // PerformStep adds Step to Value and stops at Maximum.
            progressbar.PerformStep();
            Application.DoEvents();
        }

        public override void Step(string strMessage)
        {
            progressbar.PerformStep();
            label.Text = strMessage;
            Application.DoEvents();
        }

        public override void StepPhase()
        {
            progressbar.PerformStep();
            Application.DoEvents();
        }
    }
}
