/*
 * Codes for a lawn sign's state: Requested 1, Installed 2, Removed 3.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_LawnSignStatus
    {
        Installed = 2,
        Removed = 3,
        Requested = 1,
    };
}
