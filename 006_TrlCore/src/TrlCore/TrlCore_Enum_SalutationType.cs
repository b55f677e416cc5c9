/*
 * Salutation position: Prefix 0, which is the default, or Suffix 1.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_SalutationType
    {
        Prefix = 0,
        Suffix = 1,
    };
}
