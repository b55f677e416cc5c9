/*
 * Service item codes; SmsMessage at 50904 is the only member.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ServiceItem
    {
        SmsMessage = 50904,
    };
}
