/*
 * Maps spoken phrases to handler delegates. RegisterCommand appends each delegate with its
 * phrases, and FindCommand later looks a phrase up among the registered commands.
 */
using System.Collections.Generic;

namespace ExtCore
{
    public class ExtCore_SpeechDefinition
    {
        public ExtCore_Context context;
        public List<ExtCore_SpeechCommand> Commands = new List<ExtCore_SpeechCommand>();

        public ExtCore_SpeechCommand FindCommand(string strCommand)
        {
            for (int i = 0; i < Commands.Count; i++)
            {
                ExtCore_SpeechCommand command = Commands[i];
                for (int j = 0; j < command.CommandStrings.Length; j++)
                {
                    // String == is an exact, case-sensitive ordinal match. If a phrase was
                    // registered twice, the earlier command wins.
                    if (command.CommandStrings[j] == strCommand) { return command; }
                }
            }
            return null;
        }

        public ExtCore_SpeechDefinition(ExtCore_Context context)
        {
            this.context = context;
        }
        public void RegisterCommand(ExtCore_Delegate_SpeechCommand delegatespeechcommand, string[] strCommands)
        {
            ExtCore_SpeechCommand SC = new ExtCore_SpeechCommand(context);
            // The caller's array is stored by reference, so later edits to it change what
            // FindCommand matches.
            SC.CommandStrings = strCommands;
            SC.EventHandler_SpeechCommand = delegatespeechcommand;
            Commands.Add(SC);
        }
    }
}
