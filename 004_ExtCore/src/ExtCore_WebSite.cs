/*
 * Carries per-site settings and counters next to the shared context, with database and messaging
 * helpers attached as public fields. The constructor only stores the context: counters start at
 * zero, the helper references stay null and the dates stay DateTime.MinValue until other code
 * assigns them.
 */
using System;

namespace ExtCore {
    public class ExtCore_WebSite {
        public ExtCore_Context context;
        public ExtCore_SqlDatabase sqldatabase;
        public ExtCore_Twilio twilio;

        public int intWebContribution = 0;
        public int intWebContributionNew = 0;
        public int intWebEmailSignup = 0;
        public int intWebEmailSignupNew = 0;
        public int intWebEventSignup = 0;
        public int intWebEventSignupNew = 0;
        public int intWebSignup = 0;
        public int intWebSignupNew = 0;
        public int SessionKey = 0;
        public DateTime Created;
        public DateTime SessionLogonDate;
        public string Database;
        public string PermittedDomains;

        public ExtCore_WebSite(ExtCore_Context context) {
            this.context = context;
        }
    } //End of ExtCore_WebSite Class
} //End of ExtCore Namespace
