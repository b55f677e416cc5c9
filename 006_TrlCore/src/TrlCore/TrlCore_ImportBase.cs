/*
 * Base class for import routines that keeps a context and forwards older progress calls to an
 * IJobControl. Message calls become SetText, reset calls become Reset, and step calls become Step,
 * while open, close, pause and database-registration calls do nothing. IJobControl starts null and
 * must be set before any forwarding method runs, or that call throws NullReferenceException.
 */
using System.Data.SqlClient;
namespace TrlCore
{
    public class TrlCore_ImportBase
    {
        public TrlCore_Context context = null;
        public TrlCore_ImportBase(TrlCore_Context context)
        {
            this.context = context;
        }


        #region TrlCore_Context Replacing Members
        protected bool ProgressCancel { get; set; } = false;
        protected bool NewProgressCancel { get; set; } = false;
        public TrlCore_IJobControl IJobControl { get; set; } = null;

        protected void NewProgressClose() { return; }
        protected void NewProgressMessage(string strMessage) { IJobControl.SetText(strMessage); }
        /// <summary>
        /// The intControl argument is ignored, so this overload behaves exactly like the
        /// one-argument version.
        /// </summary>
        protected void NewProgressMessage(string strMessage, int intControl) { IJobControl.SetText(strMessage); }
        protected void NewProgressOpen(int int1, int int2, int int3, bool flag) { return; }
        protected void NewProgressPauseIfRequested() { return; }
        protected void NewProgressReset(int intExtent) { IJobControl.Reset(intExtent); }
        protected void NewProgressStep(int intStep) { IJobControl.Step(intStep); }
        protected void NewProgressRegisterPauseIfRequestedWithDatabase(TrlCore_SqlTable sqltable) { return; }
        protected void NewProgressUnRegisterPauseIfRequestedWithDatabase(TrlCore_SqlTable sqltable) { return; }
        protected void ProgressClose() { return; }
        protected void ProgressMessage(string strMessage) { IJobControl.SetText(strMessage); }
        protected void ProgressOpen(int intExtent) { return; }
        /// <summary>
        /// With no count given, this calls the parameterless Step overload and leaves the step size
        /// to the job control.
        /// </summary>
        protected void ProgressStep() { IJobControl.Step(); }
        protected void ProgressStep(int intStep) { IJobControl.Step(intStep); }
        #endregion
    }
}
