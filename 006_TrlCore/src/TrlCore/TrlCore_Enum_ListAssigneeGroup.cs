/*
 * Assignee group codes for lists; Global at 1 is the only member.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ListAssigneeGroup
    {
        Global = 1,
    };
}
