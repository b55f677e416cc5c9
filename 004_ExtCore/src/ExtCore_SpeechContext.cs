/*
 * Pairs an untyped Context object with the library context. Only the library context is set at
 * construction, so Context stays null until a caller assigns it.
 */
namespace ExtCore
   {
   public class ExtCore_SpeechContext
      {
      #region Public Agents
      public ExtCore_Context context;
      #endregion Public Agents

      #region Public Data
      /// <summary>
      /// Differs from the context field only by case, so mind the capital C when referencing it.
      /// </summary>
      public object Context;
      #endregion Public Data

      #region Constructors and Destructors
      public ExtCore_SpeechContext(ExtCore_Context context)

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
