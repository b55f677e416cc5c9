/*
 * List lifecycle codes: Created 48944, Open 48945, Closed 48946, and Creating is highest at 48952.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ListStatus
    {
        Closed = 48946,
        Created = 48944,
        Creating = 48952,
        Open = 48945,
    };
}
