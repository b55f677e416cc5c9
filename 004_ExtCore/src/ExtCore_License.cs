/*
 * Abstract base that keeps a context and makes subclasses implement SendError, which takes error
 * details as separate strings and returns a success flag.
 */
namespace ExtCore
{
    public abstract class ExtCore_License
    {
        public ExtCore_Context context;
        public abstract bool SendError(string strSite, string strException, string strStartupPath, string strProductName, string strProductVersion, string strErrorUserEmail, string strErrorUserOS, string strErrorUserName, string strErrorUserPhone, string strErrorMisc1, string strErrorMisc2, string strErrorMisc3, string strErrorMisc4);
        public ExtCore_License(ExtCore_Context context)
        {
            this.context = context;
        }
    }
}
