/*
 * Holds the command strings of a speech command and a delegate slot for its handler. The
 * constructor sets only the context, so both stay null until assigned.
 */
namespace ExtCore
   {
   public class ExtCore_SpeechCommand
      {
      #region Public Agents
      public ExtCore_Context context;
      /// <summary>
      /// Null until a caller assigns it, so code invoking it must check for null first.
      /// </summary>
      public ExtCore_Delegate_SpeechCommand EventHandler_SpeechCommand;
      #endregion Public Agents

      #region Public Data
      /// <summary>
      /// May be null, so check it before iterating.
      /// </summary>
      public string[] CommandStrings;
      #endregion Public Data

      #region Constructors and Destructors
      public ExtCore_SpeechCommand(ExtCore_Context context)

         {
         this.context = context;

         }

      #endregion Constructors and Destructors

      #region Public Members
      #endregion Public Members

      #region Event Handlers
      #endregion Event Handlers
      }
   }
