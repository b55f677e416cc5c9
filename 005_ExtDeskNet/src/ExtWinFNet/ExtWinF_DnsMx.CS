using ExtCore;
using Ext;
namespace ExtWinFNet
{
    public class ExtWinF_DnsMx : ExtDeskNet.ExtDesk_DnsMx
    {
        public ExtWinF_DnsMx(ExtCore_Context context)
            : base(context)
        {
        }

        public override ExtCore_ArrayList GetMxRecords_Platform(string strDomain)
        {
            return ExtWinF_DnsMx_Orig.GetMxRecords(context, strDomain);
        }

        public override ExtCore_ArrayList GetSPFRecords_Platform(string strDomain)
        {
            return ExtWinF_DnsMx_Orig.GetSPFRecords(context, strDomain);
        }

        public override ExtCore_ArrayList GetTextRecords_Platform(string strDomain)
        {
            return ExtWinF_DnsMx_Orig.GetTextRecords(context, strDomain);
        }


        public override bool IsSPFSetup_Platform(string strValue)
        {
            return ExtWinF_DnsMx_Orig.IsSPFSetup(context, strValue);
        }

    }
}
