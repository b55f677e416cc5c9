/*
 * Carries one merged record's job and line ids, restart reference, status, new-record flag and
 * error text to handlers.
 */
using System;

namespace TrlCore
{
    public class MergedRecordEventArgs : EventArgs
    {
        public int ImportJobId;
        public int ImportLineId;
        public int RestartReference;
        public TrlCore_Enum_MergedRecordStatus Status;
        
        public bool CreatedNewRecord;
        public string ErrorMessage;

    }


}
