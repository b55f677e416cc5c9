/*
 * Product type codes: Merchandise 49187, Ticket 49188, Membership 52512.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ProductType
    {
        Membership = 52512,
        Merchandise = 49187,
        Ticket = 49188,
    };
}
