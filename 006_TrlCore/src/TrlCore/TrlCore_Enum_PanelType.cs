/*
 * Panel list kinds: VoterList 47198, AddressList 47199, HouseholdList 47200.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_PanelType
    {
        AddressList = 47199,
        HouseholdList = 47200,
        VoterList = 47198,
    };
}
