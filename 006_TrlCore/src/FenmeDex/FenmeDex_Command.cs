using System;

namespace FenmeDex
{
    /// <summary>
    /// Launch stays null until a caller assigns the handler that runs this command.
    /// </summary>
    public class FenmeDex_Command
    {

        // CLass
        public FenmeDex_Context context;
        public int CommandId;
        public string Description;
        public EventHandler Launch;

        // Constructor
        public FenmeDex_Command(FenmeDex_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }
    }
}
