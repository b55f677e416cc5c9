/*
 * Gathers two table-type codes as compile-time string constants for shared use.
 */
namespace TrlCore
{
  public static class TrlCore_TableType
  {
    public const string IdentityKeys = @"TT053033";
    public const string RecordIds = @"TT053029";
  }
}
