/*
 * Response codes: None 0 (the default), Yes 1, No 2, Maybe 3.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ResponseType
    {
        Maybe = 3,
        No = 2,
        None = 0,
        Yes = 1,
    };
}
