/*
 * Social site codes, three consecutive values from 48648 to 48650.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_SocialSite
    {
        Facebook = 48648,
        GooglePlus = 48649,
        LinkedIn = 48650,
    };
}
