/*
 * Blocks on a task while keeping the application responsive. WaitWhileProcessingEvents waits up to
 * one second first, then in 10 ms slices, and calls ExtCore_Application.DoEvents between waits
 * until the task finishes.
 */
using ExtCore;
using System.Threading.Tasks;

namespace ExtCore
{
    public class ExtCore_Task
    {
        public ExtCore_Context context;
        public ExtCore_Task(ExtCore_Context context)
        {
            this.context=context;
        }
        public static void WaitWhileProcessingEvents(ExtCore_Context context,Task task)
        {
            int intMilliseconds;
            intMilliseconds=1000;
            do
            {
                task.Wait(intMilliseconds);
                if(task.IsCompleted)
                {
                    // A faulted or cancelled task ends the loop with ExtCore_Exception rather than
                    // rethrowing the task's own exception.
                    if(task.Status==TaskStatus.RanToCompletion)
                    {
                        break;
                    }
                    throw new ExtCore_Exception();
                }
                intMilliseconds=10;
                ExtCore_Application.DoEvents(context);
            }
            while(true);
        }
    }
}
