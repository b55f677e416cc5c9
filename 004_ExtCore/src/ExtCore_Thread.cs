using ExtCore;
using System.Threading;

namespace ExtCore
{
    public class ExtCore_Thread
    {
        public ExtCore_Context context;
        public ExtCore_Thread(ExtCore_Context context)
        {
            this.context=context;
        }
        public static void SleepWhileProcessingEvents(ExtCore_Context context,int intMilliseconds)
        {
            int int1;
            // Because this is a do-while loop, events are processed at least once even for zero
            // milliseconds. A request for 120 ms sleeps 50, then 50, then 20.
            do
            {
                context.@global.DoEvents();
                int1=intMilliseconds;
                if(int1>50)
                {
                    int1=50;
                }
                Thread.Sleep(int1);
                intMilliseconds=intMilliseconds-int1;
            }
            while(intMilliseconds>=1);
        }
    }
}
