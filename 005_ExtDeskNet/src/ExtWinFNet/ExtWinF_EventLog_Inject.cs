using System.Diagnostics;
using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// Writes ExtCore_EventLog entries to a System.Diagnostics.EventLog.
    /// </summary>
    public class ExtWinF_EventLog_Inject : ExtCore_EventLog_Inject
    {
        public ExtCore_EventLog core_eventlog;
        public EventLog Desk_EventLog;

        public ExtWinF_EventLog_Inject(ExtCore_Context context, ExtCore_EventLog core_eventlog)
            : base(context)
        {
            this.core_eventlog = core_eventlog;
            if (core_eventlog == null)
            {
                return;
            }
            Desk_EventLog = new EventLog();
        }

        public ExtWinF_EventLog_Inject(ExtCore_Context context, ExtCore_EventLog core_eventlog, string strLogName, string strMachineName, string strSource)
            : base(context)
        {
            this.core_eventlog = core_eventlog;
            Desk_EventLog = new EventLog(strLogName, strMachineName, strSource);
        }

        public override ExtCore_EventLog_Inject Instantiate(ExtCore_EventLog eventlog)
        {
            return new ExtWinF_EventLog_Inject(this.context, eventlog);
        }

        public override ExtCore_EventLog_Inject Instantiate(ExtCore_EventLog eventlog, string strLogName, string strMachineName, string strSource)
        {
            return new ExtWinF_EventLog_Inject(this.context, eventlog, strLogName, strMachineName, strSource);
        }

        public override void WriteEntry(string strText, ExtCore_EventLogEntryType eventlogentrytype)
        {
            Desk_EventLog.WriteEntry(strText, (EventLogEntryType)(int)eventlogentrytype);
        }
    }
}
