namespace ExtCore {
    public class ExtCore_VerifyIntent {
        public ExtCore_Context context;
        public ExtCore_VerifyIntent(ExtCore_Context context) {
            this.context = context;
        }

        #region E_VerifyResult Names
        /// <summary>
        /// The two E_VerifyResult names; compare a confirm/cancel result against these strings.
        /// </summary>
        public static readonly string Cancel = "Cancel";
        public static readonly string OK = "OK";
        #endregion
    } //End of ExtCore_VerifyIntent Class
} //End of ExtCore Namespace
