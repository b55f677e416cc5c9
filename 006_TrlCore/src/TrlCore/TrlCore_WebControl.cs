/*
 * Holds web-control codes as string constants, with sub-codes for the attribute group's parts.
 */
namespace TrlCore
{
  public static class TrlCore_WebControl
  {
    public const string AttributeGroup = @"_SM047880";
    public const string AttributeGroup_AttributeID = @"_SM047881";
    public const string AttributeGroup_Text = @"_SM047882";
    public const string ContactInformation = @"_SM047879";
    public const string Form = @"_SM047878";
    public const string Function = @"_SM047884";
    /// <summary>
    /// This one is an integer, not a prefixed string code.
    /// </summary>
    public const int Function_Signup = 47883;
  }
}
