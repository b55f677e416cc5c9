/*
 * Abstract base for the object passed through the library as context, tying the program-wide
 * ExtCore_Global to untyped slots for a database transaction, service threads and per-application
 * global objects.
 */
using System.Threading;

namespace ExtCore
{
    /*******************************************************************************
     *
     *                             ExtCore_Context
     *
     *******************************************************************************
     */

    public abstract class ExtCore_Context
	{
        public readonly ExtCore_Global  global;

        public object? dbDatabaseTransaction { get; set; }

        public bool                 UseQ                        { get; set; } = true;  // flgUseQ default value; can be changed in the main program.

        // Used by ExtWin Library
        public Thread?              BackgroundServicesThread    { get; set; }
        public Thread?              BackupServicesThread        { get; set; }
        public object?              BackgroundServicesThreadObject { get; set; }
        public object?              BackupServicesThreadObject { get; set; }
        public object?              ExtWinF_Global_Object       { get; set; }
        public object?              Appl_Global_Object          { get; set; } // used only in ApplWin Software

        public ExtCore_Context(ExtCore_Global @global)
        {
            this.global = @global;
            // Links the global back to this context so each can reach the other; the last context
            // constructed on a given global is the one it points to.
            @global.context = this;
        }
    }
}
