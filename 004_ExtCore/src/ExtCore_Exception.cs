// 
// ExtCore_Exception.cs
// 
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;


namespace ExtCore {
    // class: ExtCore_Exception
    public class ExtCore_Exception : Exception {
        /// <summary>
        /// None of the constructors shown sets this field.
        /// </summary>
        public ExtCore_Context context;
        /// <summary>
        /// With an empty path, member and message, the composed message is " [0]".
        /// </summary>
        public ExtCore_Exception() : base(ComposeMessage(null, "", "", 0)) { }
        /// <summary>
        /// The caller attributes fill in the path, member and line of the site that throws, unless
        /// the caller passes them explicitly.
        /// </summary>
        public ExtCore_Exception(string strMessage, [CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "", [CallerLineNumber] int intLineNumber = 0) : base(ComposeMessage(strMessage, strPath, strMember, intLineNumber)) { }
        public ExtCore_Exception(string strMessage, Exception exception, [CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "", [CallerLineNumber] int intLineNumber = 0) : base(ComposeMessage(strMessage, strPath, strMember, intLineNumber), exception) { }
        /// <summary>
        /// The bool is not read. The message is the whole exception chain from
        /// ToMessageAndCompleteStacktrace, and the given exception is not kept as InnerException.
        /// </summary>
        public ExtCore_Exception(Exception exception, bool flgToAvoidConflictsInCode_Unused) : base(ComposeMessage(exception.ToMessageAndCompleteStacktrace().ToString(), "", "", 0)) { }
        /// <summary>
        /// The file name is passed to ExtCore_String.Truncate with its length minus two, then the
        /// member name and the line number in brackets are appended. A non-null message goes after
        /// a newline.
        /// </summary>
        public static string ComposeMessage(string strMessage, string strPath, string strMember, int intLineNumber) {
            string strMessageComposite;
            string strPaathFilename = Path.GetFileName(strPath);
            if (strPaathFilename.Length >= 2) { strPaathFilename = ExtCore_String.Truncate(strPaathFilename, strPaathFilename.Length - 2); }
            strMessageComposite = strPaathFilename + strMember + " [" + intLineNumber.ToString() + "]";
            if (strMessage != null) { strMessageComposite += "\n" + strMessage; }
            return strMessageComposite;
        }
        // Checks that throw at the caller's location when the condition does not hold.
        public static void Assert(bool flgCondition, string strMessage = null, int intLineNumber = 0, [CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "") {
            if (!flgCondition) { throw new ExtCore_Exception(strMessage, strPath, strMember, intLineNumber); }
        }
        /// <summary>
        /// This is the opposite sense to Assert: it throws when the condition is true, and the
        /// message carries only the location.
        /// </summary>
        public static void ThrowIf(bool flgCondition, [CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "", [CallerLineNumber] int intLineNumber = 0) {
            if (flgCondition) { throw new ExtCore_Exception(null, strPath, strMember, intLineNumber); }
        }
        /// <summary>
        /// Returns objValue when it is set; a null throws, naming the object and member it was needed by.
        /// </summary>
        public static object ValidateImmediate(object objValue, object objCaller, string strMember, int intLineNumber, [CallerFilePath] string strPath = "") {
            // A null objCaller leaves the name out, so the message starts with " requires". The
            // return type is object, so callers must cast the value.
            if (objValue == null) { throw new ExtCore_Exception(objCaller?.GetType().Name + " requires a value that is not set", strPath, strMember, intLineNumber); }
            return objValue;
        }
    }


    // exception classes specific to our application

    // class: ExtCore_Exception_ParameterMissing
    public class ExtCore_Exception_ParameterMissing : ExtCore_Exception {
        /// <summary>
        /// The location comes from the site that builds the exception, since the caller information
        /// is forwarded.
        /// </summary>
        public ExtCore_Exception_ParameterMissing(string strParameter, [CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "", [CallerLineNumber] int intLineNumber = 0) : base("Parameter \"" + strParameter + "\" is required, but is missing", strPath, strMember, intLineNumber) { }
    }

    // class: ExtCore_Exception_MissingOverride
    public class ExtCore_Exception_MissingOverride : ExtCore_Exception {
        public ExtCore_Exception_MissingOverride([CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "", [CallerLineNumber] int intLineNumber = 0) : base("This method was intended to be overridden, but override is missing", strPath, strMember, intLineNumber) { }
    }

    // class: ExtCore_Exception_EmailSendError
    public class ExtCore_Exception_EmailSendError : ExtCore_Exception {
        /// <summary>
        /// strError becomes the message line under the location line.
        /// </summary>
        public ExtCore_Exception_EmailSendError(string strError, [CallerFilePath] string strPath = "", [CallerMemberName] string strMember = "", [CallerLineNumber] int intLineNumber = 0) : base(strError, strPath, strMember, intLineNumber) { }
    }


    // extensions for the class System.Exception
    public static class ExceptionExtensions {
        /// <summary>
        /// Only the first inner exception is included. A SqlException adds one line for each entry
        /// in its Errors collection.
        /// </summary>
        public static string GetMessage(this Exception exception) {
            string message = exception.Message;

            if (exception.InnerException != null)
                message += "\n Inner Exception: " + exception.InnerException.Message;

            if (exception is SqlException) {
                SqlException sqlException = (SqlException)exception;
                for (int intIndex = 0; intIndex < sqlException.Errors.Count; intIndex++)
                    message += "\n Sql Error: " + sqlException.Errors[intIndex].ToString();
            } 

            return message;
        }

        public static bool IsSqlDeadlockError(this Exception exception) {
            // A case-sensitive match on the combined text from GetMessage, so the SQL error lines
            // and the inner message can also trigger it.
            if (GetMessage(exception).Contains("deadlock"))
                return true;
            return false;
        }

        public static bool IsSqlConnectionError(this Exception exception) {
            if (exception is SqlConnectionNotOpenException)
                return true;

            // Each test rebuilds the text with GetMessage. The phrases include one in Spanish, so
            // localized messages in that language also match.
            if (GetMessage(exception).Contains("requiere una Connection abierta y disponible"))
                return true;
            if (GetMessage(exception).Contains("connection was recovered"))
                return true;
            if (GetMessage(exception).Contains("connection is broken"))
                return true;
            if (GetMessage(exception).Contains("requires an open and available"))
                return true;
            if (GetMessage(exception).Contains("transport-level error"))
                return true;
            if (GetMessage(exception).Contains("session is in the kill state"))
                return true;
            if (GetMessage(exception).Contains("severe error occurred on the current command"))
                return true;
            if (GetMessage(exception).Contains("update on non-transaction connection"))
                return true;

            return false;
        }

        public static bool IsSqlExecutionTimeoutError(this Exception exception) {
            if (GetMessage(exception).Contains("Execution Timeout Expired"))
                return true;

            return false;
        }

        public static bool IsUniqueConstraintError(this Exception exception) {
            // Lower-casing first makes this match case-insensitive.
            if (GetMessage(exception).ToLower().Contains("unique key constraint"))
                return true;

            return false;
        }

        public static StringBuilder ToMessageAndCompleteStacktrace(this Exception exception) {
            Exception exceptionCurrent = exception;
            StringBuilder stringbuilder = new StringBuilder();
            // Walks the whole InnerException chain, outermost first. An exception that was never
            // thrown has a null StackTrace, which prints as an empty line.
            while (exceptionCurrent != null) {
                stringbuilder.AppendLine("Exception type: " + exceptionCurrent.GetType().FullName);
                stringbuilder.AppendLine("Message       : " + exceptionCurrent.Message);
                stringbuilder.AppendLine("Stacktrace:");
                stringbuilder.AppendLine(exceptionCurrent.StackTrace);
                stringbuilder.AppendLine();
                exceptionCurrent = exceptionCurrent.InnerException;
            }
            return stringbuilder;
        }
    }
}
