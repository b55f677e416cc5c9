/*
 * Builds an exception message naming the calling source file, member and line, then throws it as a
 * plain System.Exception, so every Abend method ends in a throw and never returns normally. The
 * compiler fills in the caller file, member and line through the caller-info attributes at each
 * call site. The Abend overloads and the fixed-message variants only assemble the message text and
 * pass it, with those location values, to Abend_Throw, which formats the label and throws.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace ExtCore
{
    public class ExtCore_Error
    {
      /// <summary>
      /// Set by the constructor; the static Abend methods ignore it and use the context argument
      /// they are given.
      /// </summary>
      public ExtCore_Context context;

      public ExtCore_Error(ExtCore_Context context)
        {
            this.context = context;
        }

      /// <summary>
      /// Callers leave strPath, strMember and intLineNumber out so the compiler supplies the
      /// calling location; passing them explicitly makes the message name a different place.
      /// </summary>
      public static void Abend(ExtCore_Context context,
                               string          strMessage,
                               [CallerFilePath]   string strPath = "",
                               [CallerMemberName] string strMember = "",
                               [CallerLineNumber] int    intLineNumber = 0)
      {
            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
      }

        public static void Abend(ExtCore_Context context,
                                 string          strMessage,
                                 object          obj1,
                               [CallerFilePath]   string strPath = "",
                               [CallerMemberName] string strMember = "",
                               [CallerLineNumber] int    intLineNumber = 0)
        {
            // ToString is called directly, so a null argument raises NullReferenceException here,
            // before Abend_Throw runs, and the intended message is lost.
            strMessage += " - " + obj1.ToString();

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        public static void Abend(ExtCore_Context context,
                                 string          strMessage,
                                 object          obj1,
                                 object          obj2,
                               [CallerFilePath]   string strPath = "",
                               [CallerMemberName] string strMember = "",
                               [CallerLineNumber] int    intLineNumber = 0)
        {
            // Arguments are joined with commas after " - "; for example, Abend(context, "Bad
            // size", 3, 7) throws with the message "Bad size - 3,7".
            strMessage += " - " + obj1.ToString()
                          + ","
                          + obj2.ToString();

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        public static void Abend(ExtCore_Context context,
                                 string          strMessage,
                                 object          obj1,
                                 object          obj2,
                                 object          obj3,
                               [CallerFilePath]   string strPath = "",
                               [CallerMemberName] string strMember = "",
                               [CallerLineNumber] int    intLineNumber = 0)
        {
            strMessage += " - " + obj1.ToString()
                          + ","
                          + obj2.ToString()
                          + ","
                          + obj3.ToString();

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        public static void Abend(ExtCore_Context context,
                                 string          strMessage,
                                 object          obj1,
                                 object          obj2,
                                 object          obj3,
                                 object          obj4,
                               [CallerFilePath]   string strPath = "",
                               [CallerMemberName] string strMember = "",
                               [CallerLineNumber] int    intLineNumber = 0)
        {
            strMessage += " - " + obj1.ToString()
                          + ","
                          + obj2.ToString()
                          + ","
                          + obj3.ToString()
                          + ","
                          + obj4.ToString();

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        /// <summary>
        /// Fixed message for a second registration of a delegate; the caller-info values still
        /// point at the method that called this one.
        /// </summary>
        public static void Abend_DelegateAlreadyRegistered(ExtCore_Context context,
                                                               [CallerFilePath] string strPath = "",
                                                               [CallerMemberName] string strMember = "",
                                                               [CallerLineNumber] int intLineNumber = 0)
        {
            string strMessage = "Delegate already registered";

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        public static void Abend_DelegateNotRegistered(ExtCore_Context context,
                                                               [CallerFilePath] string strPath = "",
                                                               [CallerMemberName] string strMember = "",
                                                               [CallerLineNumber] int intLineNumber = 0)
        {
            string strMessage = "Delegate not registered";

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        /// <summary>
        /// Meant to be called from a base method body that a subclass should replace, so the thrown
        /// label names that base method and its line.
        /// </summary>
        public static void Abend_MissingOverride(ExtCore_Context context,
                                                 [CallerFilePath] string strPath = "",
                                                 [CallerMemberName] string strMember = "",
                                                 [CallerLineNumber] int intLineNumber = 0)
        {
            string strMessage
             = "This method was intended to be overridden, "
               + "but override is missing";

            Abend_Throw(context,
                        strMessage,
                        strPath,
                        strMember,
                        intLineNumber);
        }

        public static void Abend_Throw(ExtCore_Context context,
                                       string strMessage,
                                       string strPath,
                                       string strMember,
                                       int intLineNumber)
        {
            string strLabel;

            strLabel = Path.GetFileName(strPath);

            // Truncate receives a length two characters shorter than the bare file name taken from
            // the path, and the member name is appended directly after its result with no
            // separator.
            strLabel
             = ExtCore_String.Truncate(context,
                                       strLabel,
                                       strLabel.Length - 2);

            strLabel
             += strMember
                + " ["
                + intLineNumber.ToString()
                + "]";

            // A null message leaves only the location line, while an empty message still adds the
            // newline.
            if (strMessage != null)
            {
                strLabel += "\n" + strMessage;
            }

            // Always throws the base Exception type, so callers can only catch it as Exception and
            // must tell Abend failures apart by message text.
            throw new Exception(strLabel);
        }
    }

}
