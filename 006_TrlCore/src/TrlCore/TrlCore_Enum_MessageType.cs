/*
 * Message type codes, three consecutive values from 48378 to 48380.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_MessageType
    {
        AutoResponder_PoliticalCampaign = 48380,
        DayOfDemo = 48378,
        DemoConfirmation = 48379,
    };
}
