/*
 * Abstract progress display. Callers get a platform instance through the static GetInstance, which
 * delegates to a template object held in the context's injection. They then drive it with the
 * abstract reset, maximum, step, value and text methods. Cancellation is polled through
 * CancelFlag, which calls an optional callback on each read.
 */
namespace ExtCore
{
    public abstract class ExtCore_ControlSet_Progress_Base
    {
        public ExtCore_Context context;

        /// <summary>
        /// Optional cancellation callback, called by GetCancel each time CancelFlag is read.
        /// </summary>
        public ExtCore_Delegate_NoParms_ReturnBool EventHandler_GetCancel;

        public bool CancelFlag
        {
            get
            {
                return GetCancel();
            }
        }

        public ExtCore_ControlSet_Progress_Base(ExtCore_Context context)
        {
            this.context = context;
        }

        public bool GetCancel()
        {
            // With no callback attached, cancellation is never requested.
            if (EventHandler_GetCancel == null) { return false; }

            return EventHandler_GetCancel();
        }

        public static ExtCore_ControlSet_Progress_Base GetInstance(ExtCore_Context context, object objProgressBar, object objLabel)
        {
            // The template object creates the real instance, so its type has to override
            // GetInstance_Platform.
            return context.global.Injection.InjectionTemplate_ControlSet_Progress.GetInstance_Platform(objProgressBar, objLabel);
        }

        public virtual ExtCore_ControlSet_Progress_Base GetInstance_Platform(object objProgressBar, object objLabel)
        {
            // The base version always throws, so this path fails unless the injected template's
            // type overrides this method.
            ExtCore_Exception_MissingOverride xx = new ExtCore_Exception_MissingOverride
                (
                    @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_ControlSet_Progress_Base.CS",
                    "GetInstance_Platform",
                    36
                );
            throw xx;
        }

        public abstract void Reset(int intMax);

        public abstract void ResetPhase(string strText, int intMax, bool flgStepOverall);

        public abstract void SetMaximum(int intMax);

        public abstract void SetStep(int intStep);

        public abstract void SetText(string strText);

        public abstract void SetValue(int intValue);

        public abstract void Step();

        public abstract void Step(string strMessage);

        public abstract void StepPhase();

    }
}
