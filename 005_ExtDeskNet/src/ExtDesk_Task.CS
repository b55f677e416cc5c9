using System.Windows.Forms;
using System.Threading.Tasks;

using ExtCore;

namespace ExtDeskNet
{
public static class ExtDesk_Task
{
public static void WaitWhileProcessingEvents(ExtCore_Context context, Task task)
	{
	int intTimeout = 20;
	while (true)
		{
		task.Wait(intTimeout);
		if (task.IsCompleted)
			{
			if (task.Status == TaskStatus.RanToCompletion) // Note: reactivity to exception handled separately, otherwise we end up with exception trapped in here,.. which we don't want
				{
				break;
				}
			else 
				{
				throw new ExtCore_Exception();
				}
			}

		intTimeout = 10;
		Application.DoEvents(); // CORE 11/9/11 // CORE-NET 12/14/16
		}
	}

} // ExtDesk_Task
} // namespace ExtDeskNet
