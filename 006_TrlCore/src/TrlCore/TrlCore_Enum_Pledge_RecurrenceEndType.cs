/*
 * How a pledge recurrence ends; None is 0 and therefore the enum's default value.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Pledge_RecurrenceEndType
    {
        None = 0,
        Occurrences = 1,
        Date = 2,
    };
}
