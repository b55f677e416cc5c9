/*
 * Groups host-name constants: a public search host, a marker for the local machine, a set of
 * numbered database host names and two web hosts. An instance only keeps the context it was given.
 */
using ExtCore;

namespace ExtCore
{
    public class ExtCore_URL
    {
        public ExtCore_Context context;
        public ExtCore_URL(ExtCore_Context context)
        {
            this.context=context;
        }
        // These URL Strings are external
        // ie. They point to elsewhere on the web
        public const string Google="www.google.com";
        /// <summary>
        /// Being const, these values are compiled into every assembly that references them, so
        /// changing one needs those callers rebuilt.
        /// </summary>
        public const string Local="(Local)";
        /// <summary>
        /// This name and its six numbered variants differ only in their leading host label.
        /// </summary>
        public const string TBZ_MSSQL="mssql.vendorhost.example";
        public const string TBZ_MSSQL1="mssql1.vendorhost.example";
        public const string TBZ_MSSQL2="mssql2.vendorhost.example";
        public const string TBZ_MSSQL3="mssql3.vendorhost.example";
        public const string TBZ_MSSQL4="mssql4.vendorhost.example";
        public const string TBZ_MSSQL5="mssql5.vendorhost.example";
        public const string TBZ_MSSQL6="mssql6.vendorhost.example";
        public const string alrolor_com="www.vendorhost.example";
        public const string alrolor_info="www.vendorinfo.example";
    }
}
