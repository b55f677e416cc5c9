using System;

namespace TrlCore
{
    /// <summary>
    /// Launch stays null until a caller assigns the handler that runs this command.
    /// </summary>
    public class TrlCore_Command
    {

        // CLass
        public TrlCore_Context context;
        public int CommandId;
        public string Description;
        public EventHandler Launch;

        // Constructor
        public TrlCore_Command(TrlCore_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }
    }
}
