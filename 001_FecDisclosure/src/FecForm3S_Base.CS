using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public abstract class FecForm3S_Base : FecForm
    {
        public FecForm3S_Base(TrlCore_Context context, FecReport fecreport) : base(context, fecreport) { }
    }
}
