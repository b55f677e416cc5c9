/*
 * Reminder type codes; Yes, No, Maybe and None reuse 0 to 3 exactly as in
 * TrlCore_Enum_ResponseType.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ReminderType
    {
        Call = 44921,
        Maybe = 3,
        No = 2,
        None = 0,
        Yes = 1,
    };
}
