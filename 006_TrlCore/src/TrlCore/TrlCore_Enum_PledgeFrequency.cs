/*
 * Pledge frequency codes: Single 44187, Multiple 44188.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_PledgeFrequency
    {
        Multiple = 44188,
        Single = 44187,
    };
}
