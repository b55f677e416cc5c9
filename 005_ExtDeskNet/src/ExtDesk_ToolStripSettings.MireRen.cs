/*
 * Holds an ExtCore_Context together with four static string keys whose values this class does not
 * interpret.
 */
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_ToolStripSettings
    {
        public static readonly string _CL_Description = "CL006075";
        public static readonly string _CL_ImageOff = "CL008378";
        public static readonly string _CL_ImageOn = "CL008379";
        public static readonly string _CL_ToolStripItem = "CL006079";

        public ExtCore_Context context { get; set; }

        public ExtDesk_ToolStripSettings(ExtCore_Context context)
        {
            this.context = context;
        }
    }
}
