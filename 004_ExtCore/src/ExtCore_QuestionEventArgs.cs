/*
 * Abstract event arguments for a question; Response returns whatever the subclass's
 * Access_Response yields, evaluated on each read.
 */
namespace ExtCore
{
    public abstract class ExtCore_QuestionEventArgs : System.EventArgs
    {
        public ExtCore_Context context;

        public ExtCore_QuestionEventArgs(ExtCore_Context context)
        {
            this.context = context;
        }

        public abstract bool Access_Response();

        public bool Response => this.Access_Response();
    }
}
