/*
 * Wraps ExtCore_DataTable for a context and exposes the base context through a read-only property.
 */
namespace ExtCore
{
    public class ExtCore_Experiment : ExtCore_DataTable
    {

        // constructor 
        public ExtCore_Experiment(ExtCore_Context context) : base(context){}



        // getters
        public ExtCore_Context context { get { return base.context; } }

    }


}
