/*
 * List item codes; Refresh is negative, so it can never equal any positive id.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ListItem
    {
        Refresh = -2,
    };
}
