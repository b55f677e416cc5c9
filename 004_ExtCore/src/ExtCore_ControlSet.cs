/*
 * Abstract base that only keeps the context given to its constructor.
 */
namespace ExtCore
{
    public abstract class ExtCore_ControlSet
    {
        public ExtCore_Context context;
        
        public ExtCore_ControlSet(ExtCore_Context context)
        {
            this.context = context;
        }

    }
}
