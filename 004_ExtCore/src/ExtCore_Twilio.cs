/*
 * Holds a context and an AccountSid field; the constructor sets only the context.
 */
namespace ExtCore
{
    public class ExtCore_Twilio
    {
        public ExtCore_Context context;
        public string AccountSid;

        public ExtCore_Twilio(ExtCore_Context context,string strAccountSid,string strAuthToken)
        {
            this.context = context;
        }
    }
}
