/*
 * Service API access codes, consecutive from 52559 to 52561 for Windows, browser and membership
 * access.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ServiceAPI
    {
        AllowAccessBrowser = 52560,
        AllowAccessMembership = 52561,
        AllowAccessWindows = 52559,
    };
}
