/*
 * Map provider codes; each is a distinct four-digit value between 5690 and 5717.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_MapProvider
    {
        GoogleEarth = 5690,
        Mappoint = 5698,
        Mapquest = 5717,
        MSVirtualEarth = 5701,
    };
}
