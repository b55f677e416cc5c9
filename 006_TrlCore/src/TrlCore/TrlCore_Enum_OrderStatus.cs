/*
 * Order status codes, consecutive: Open 49655, Completed 49656, Cancelled 49657.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_OrderStatus
    {
        Cancelled = 49657,
        Completed = 49656,
        Open = 49655,
    };
}
