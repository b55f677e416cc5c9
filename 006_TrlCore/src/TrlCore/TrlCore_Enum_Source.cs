/*
 * Source list codes that use every value from 1 to 19, declared alphabetically rather than by
 * number. The enum's default, 0, matches no source.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Source
    {
        DougKellyList = 16,
        GibsonList = 14,
        IPList_Delegate = 1,
        IPList_Master = 10,
        JayBenanovList = 19,
        McDonaldList = 7,
        MinnAssocBuildersList = 15,
        Penny1998List = 5,
        Penny1999List = 8,
        Penny2000SenateList = 4,
        RobertsonChristmasList = 11,
        RobertsonContributionList = 6,
        SouthwestMPLS = 18,
        TablingEvent_Pride = 2,
        Treasurer = 9,
        UnicameralList = 12,
        WAMSO = 13,
        WebSignup = 3,
        WomensList = 17,
    };
}
