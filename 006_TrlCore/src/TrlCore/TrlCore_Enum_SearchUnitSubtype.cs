/*
 * Search unit subtype: Include 53411 and Exclude 53412.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_SearchUnitSubtype
    {
        Exclude = 53412,
        Include = 53411,
    };
}
