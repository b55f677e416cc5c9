/*
 * Base for export jobs that report progress through one ExtDesk_Compact_Progress form held in
 * frmProgress. ProgressOpen must come first and fails if a form is already open. ProgressMessage
 * and ProgressStep fail while none is open, and each calls ExtCore_Application.DoEvents after
 * updating the form. ProgressClose closes the form and clears the field, so ProgressOpen can be
 * called again afterwards.
 */
using System;

namespace ExtDeskNet
{

    public class ExtDesk_Export
    {
        public ExtDesk_Compact_Progress frmProgress { get; set; }

        /// <summary>
        /// Empty here; subclasses override it to run the export.
        /// </summary>
        public virtual void Launch()
        {
        }

        public void ProgressClose()
        {
            if (frmProgress == null)
            {
                throw new ExtCore.ExtCore_Exception("Progress form is not open.  It may have already been closed, or perhaps it was never opened.");
            }
            frmProgress.Close();
            frmProgress = null;
        }

        public void ProgressMessage(ExtCore.ExtCore_Context context, string strText)
        {
            if (frmProgress == null)
            {
                throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Message call, you must open progress form.");
            }
            frmProgress.SetText(strText);
            ExtCore.ExtCore_Application.DoEvents(context);
        }

        public void ProgressOpen(ExtCore.ExtCore_Context context, int intSize)
        {
            if (frmProgress != null)
            {
                throw new ExtCore.ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
            }
            frmProgress = new ExtDesk_Compact_Progress(context, null, intSize);
            frmProgress.Launch();
        }

        /// <summary>
        /// Requires an open form: it dereferences frmProgress without the null check the other
        /// progress calls make.
        /// </summary>
        public void ProgressReset(int intSize)
        {
            frmProgress.Reset(intSize);
        }

        public void ProgressStep(ExtCore.ExtCore_Context context)
        {
            if (frmProgress == null)
            {
                throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
            }
            frmProgress.Step();
            ExtCore.ExtCore_Application.DoEvents(context);
        }
    }
}
