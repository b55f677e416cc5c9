/*
 * Routes DNS lookups for MX, SPF and TXT records, and an SPF check, to a platform-specific
 * implementation. Each static method reaches the shared ExtDesk_Global through the context's
 * GlobalDesk extension, takes the ExtDesk_DnsMx instance held in its Injection, and calls the
 * matching abstract _Platform method that a subclass supplies.
 */
namespace ExtDeskNet
{

    public abstract class ExtDesk_DnsMx
    {
        public ExtCore.ExtCore_Context context { get; set; }

        public ExtDesk_DnsMx(ExtCore.ExtCore_Context context) {
            this.context = context;
        }

        /// <summary>
        /// Results come back as the ExtCore_ArrayList built by the injected implementation; nothing
        /// is filtered or cached here.
        /// </summary>
        public static ExtCore.ExtCore_ArrayList GetMxRecords(ExtCore.ExtCore_Context context, string strValue)
        {
            return context.GlobalDesk().Injection.Injection_DnsMx.GetMxRecords_Platform(strValue);
        }

        public static ExtCore.ExtCore_ArrayList GetSPFRecords(ExtCore.ExtCore_Context context, string strValue)
        {
            return context.GlobalDesk().Injection.Injection_DnsMx.GetSPFRecords_Platform(strValue);
        }

        public static ExtCore.ExtCore_ArrayList GetTextRecords(ExtCore.ExtCore_Context context, string strValue)
        {
            return context.GlobalDesk().Injection.Injection_DnsMx.GetTextRecords_Platform(strValue);
        }

        public static bool IsSPFSetup(ExtCore.ExtCore_Context context, string strValue)
        {
            return context.GlobalDesk().Injection.Injection_DnsMx.IsSPFSetup_Platform(strValue);
        }

        public abstract ExtCore.ExtCore_ArrayList GetMxRecords_Platform(string strValue);

        public abstract ExtCore.ExtCore_ArrayList GetSPFRecords_Platform(string strValue);

        public abstract ExtCore.ExtCore_ArrayList GetTextRecords_Platform(string strValue);

        public abstract bool IsSPFSetup_Platform(string strValue);
    }
}
