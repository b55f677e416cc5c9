/*
 * Implements every progress operation of ExtCore_ControlSet_Progress_Base as a no-op, for runs
 * without a progress display. GetInstance_Platform disregards the bar and label objects and
 * returns another NoUI instance on the same context. A caller that asks for a platform progress
 * set therefore still gets one whose calls do nothing.
 */
namespace ExtDeskNet
{
    using ExtCore;

    public class ExtCore_ControlSet_Progress_NoUI : ExtCore_ControlSet_Progress_Base
    {
        public ExtCore_ControlSet_Progress_NoUI(ExtCore_Context context) : base(context) { }

        public override ExtCore_ControlSet_Progress_Base GetInstance_Platform(object objProgressBar, object objLabel)
        {
            ExtCore_ControlSet_Progress_NoUI ctlSet_Progress_NoUI;

            ctlSet_Progress_NoUI = new ExtCore_ControlSet_Progress_NoUI(context);
            return ctlSet_Progress_NoUI;
        }

        /// <summary>
        /// Like every override below, it accepts any value, including zero or negative maxima, and
        /// keeps no state.
        /// </summary>
        public override void Reset(int intMax)
        {

        }

        public override void ResetPhase(string strText, int intMax, bool flgStepOverall)
        {

        }

        public override void SetMaximum(int intMax)
        {

        }

        public override void SetStep(int intStep)
        {

        }

        public override void SetText(string strMessage)
        {

        }

        public override void SetValue(int intValue)
        {

        }

        public override void Step()
        {

        }

        public override void Step(string strMessage)
        {

        }

        public override void StepPhase()
        {

        }
    }
}
