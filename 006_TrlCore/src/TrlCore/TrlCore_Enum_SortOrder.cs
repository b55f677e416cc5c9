/*
 * Sort direction codes; Desc 48683 is one below Asc 48684, so neither is the zero default.
 */
namespace TrlCore 
{
    public enum TrlCore_Enum_SortOrder
    {
        Asc = 48684,
        Desc = 48683,
    };
}
