/*
 * Defines an abstract event-log seam that a subclass fills in. It supplies two Instantiate
 * overloads that return a new inject object tied to an ExtCore_EventLog, one also taking log name,
 * machine name and source. It also supplies a WriteEntry that records text with an entry type.
 */
using System.Runtime.CompilerServices;

namespace ExtCore
{
    // Replaces System.Diagnostics.EventLog

    public abstract class ExtCore_EventLog_Inject
    {
      public ExtCore_Context context;

      public ExtCore_EventLog_Inject(ExtCore_Context context)
        {
            this.context = context;
        }

      public abstract ExtCore_EventLog_Inject Instantiate
                                              (
                                                ExtCore_EventLog eventlog
                                              );

      public abstract ExtCore_EventLog_Inject Instantiate
                                              (
                                                ExtCore_EventLog eventlog,
                                                string strLogName,
                                                string strMachineName,
                                                string strSource
                                              );

      /// <summary>
      /// Each concrete subclass decides where the entry goes; the base class holds no state besides
      /// context.
      /// </summary>
      public abstract void WriteEntry(string strText,
                                      ExtCore_EventLogEntryType eventlogentrytype);
    }
}
