/*
 * Carries an import line's job, run and line ids, status, new-record flag and error text to event
 * handlers.
 */
using System;

namespace TrlCore
{
    public class ImportLineEventArgs : EventArgs
    {
        public int ImportJobId;
        public int ImportRunId;
        public int ImportLineId;
        public TrlCore_Enum_ImportLineStatus Status;
        public bool CreatedNewRecord;
        public string ErrorMessage;

    }
}
