/*
 * Notification codes; ContactUpdated at 53908 is the only member.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Notification
    {
        ContactUpdated = 53908,
    };
}
