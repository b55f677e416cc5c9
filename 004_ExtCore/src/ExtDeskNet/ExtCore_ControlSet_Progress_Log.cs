/*
 * Turns progress calls into events: each override raises its matching event with the same
 * arguments when a subscriber is attached, and otherwise does nothing. A host subscribes only to
 * the events it needs, such as SetTextHandler or StepHandler, and receives progress updates as
 * plain calls. The parameterless Step() raises no event. GetInstance_Platform returns a new
 * ExtCore_ControlSet_Progress_NoUI that shares this context, so handlers attached to this object
 * do not carry over to the returned instance.
 */
namespace ExtDeskNet
{
    using ExtCore;

    public class ExtCore_ControlSet_Progress_Log : ExtCore_ControlSet_Progress_Base
    {
        /// <summary>
        /// The events map one to one, by name, onto the overrides below. For example, ResetHandler
        /// receives Reset's maximum.
        /// </summary>
        public event ExtCore_Delegate_Integer ResetHandler;
        public event ExtCore_Delegate_StringIntegerBool ResetPhaseHandler;
        public event ExtCore_Delegate_Integer SetMaximumHandler;
        public event ExtCore_Delegate_Integer SetStepHandler;
        public event ExtCore_Delegate_String SetTextHandler;
        public event ExtCore_Delegate_Integer SetValueHandler;
        public event ExtCore_Delegate_String StepHandler;
        public event ExtCore_Delegate_NoParms StepPhaseHandler;

        public ExtCore_ControlSet_Progress_Log(ExtCore_Context context) : base(context) { }

        /// <summary>
        /// The progress bar and label objects are not used, and the result has no events to
        /// subscribe to.
        /// </summary>
        public override ExtCore_ControlSet_Progress_Base GetInstance_Platform(object objProgressBar, object objLabel)
        {
            ExtCore_ControlSet_Progress_NoUI ctlSet_Progress_NoUI;

            ctlSet_Progress_NoUI = new ExtCore_ControlSet_Progress_NoUI(context);
            return ctlSet_Progress_NoUI;
        }

        public override void Reset(int intMax)
        {
            // Raising an event with no subscribers would throw a NullReferenceException, which is
            // why every override checks for null first.
            if (ResetHandler != null)
            {
                ResetHandler(intMax);
            }
        }

        public override void ResetPhase(string strText, int intMax, bool flgStepOverall)
        {
            if (ResetPhaseHandler != null)
            {
                ResetPhaseHandler(strText, intMax, flgStepOverall);
            }
        }

        public override void SetMaximum(int intMax)
        {
            if (SetMaximumHandler != null)
            {
                SetMaximumHandler(intMax);
            }
        }

        public override void SetStep(int intStep)
        {
            if (SetStepHandler != null)
            {
                SetStepHandler(intStep);
            }
        }

        public override void SetText(string strMessage)
        {
            if (SetTextHandler != null)
            {
                SetTextHandler(strMessage);
            }
        }

        public override void SetValue(int intValue)
        {
            if (SetValueHandler != null)
            {
                SetValueHandler(intValue);
            }
        }

        /// <summary>
        /// Raises nothing. Only the overload that takes a message reaches StepHandler.
        /// </summary>
        public override void Step()
        {

        }

        public override void Step(string strMessage)
        {
            if (StepHandler != null)
            {
                StepHandler(strMessage);
            }
        }

        /// <summary>
        /// Its event has no parameters, matching the parameterless signature of StepPhase.
        /// </summary>
        public override void StepPhase()
        {
            if (StepPhaseHandler != null)
            {
                StepPhaseHandler();
            }
        }
    }
}
