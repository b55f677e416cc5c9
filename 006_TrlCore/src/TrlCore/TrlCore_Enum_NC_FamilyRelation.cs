/*
 * Family relation codes that use every value from 52715 to 52720, one per member.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_NC_FamilyRelation
    {
        Brother = 52715,
        Child = 52716,
        Parent = 52718,
        SelfValue = 52720,
        Sister = 52719,
        Spouse = 52717,
    };
}
