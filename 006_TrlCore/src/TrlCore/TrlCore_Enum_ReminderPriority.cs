/*
 * Reminder priority: Low 1 and High 2, so a higher value means a higher priority.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ReminderPriority
    {
        High = 2,
        Low = 1,
    };
}
