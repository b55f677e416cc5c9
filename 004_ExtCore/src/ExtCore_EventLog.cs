// 
// ExtCore_EventLog.cs
// 

namespace ExtCore {
    public class ExtCore_EventLog {
        // variables
        public ExtCore_Context context;
        public ExtCore_EventLog_Inject Injection;

        // constructor: for when the event log adapter doesn't need any untemplatized parameters
        public ExtCore_EventLog(ExtCore_Context context) {
            // initialize
            this.context = context;
            Injection = context.global.Injection.InjectionTemplate_EventLog.Instantiate(this);
        }

        // constructor: for when the event log adapter needs untemplatized parameters
        public ExtCore_EventLog(ExtCore_Context context, string strLogName, string strMachineName, string strSource) {
            // initialize
            this.context = context;
            Injection = context.global.Injection.InjectionTemplate_EventLog.Instantiate(this, strLogName, strMachineName, strSource);
        }

        // method: WriteEntry
        public void WriteEntry(string strText, ExtCore_EventLogEntryType eventlogentrytype) {
            // redirect
            Injection.WriteEntry(strText, eventlogentrytype);
        }
    }
}
