/*
 * Holds print style names as string constants, header01 to header03 and body01 to body04, so
 * callers need not repeat the literals.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Xml.Schema;

namespace TrlDeskNet {
    public static class TrlDesk_Print_BodyStyle {
        /// <summary>
        /// Being const, these values are copied into calling assemblies when they compile.
        /// </summary>
        public const string Header01 = "header01";
        public const string Header02 = "header02";
        public const string Header03 = "header03";
        public const string Body01 = "body01";
        public const string Body02 = "body02";
        public const string Body03 = "body03";
        public const string Body04 = "body04";
    }
}
