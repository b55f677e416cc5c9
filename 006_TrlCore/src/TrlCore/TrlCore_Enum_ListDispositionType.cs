/*
 * List disposition codes that pair phone or door-knock work with internal or vendor handling.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ListDispositionType
    {
        DoorKnock_Internal = 53921,
        DoorKnock_Vendor = 53922,
        Phone_Internal = 53919,
        Phone_Vendor = 53920,
    };
}
