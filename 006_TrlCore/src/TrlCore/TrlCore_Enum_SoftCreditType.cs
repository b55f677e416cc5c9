/*
 * Soft credit kinds numbered 1 to 5, starting with the honor and memory credits.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_SoftCreditType
    {
        Gift = 5,
        InHonorOf = 1,
        InMemoryOf = 2,
        PersonalPage = 4,
        Solicited = 3,
    };
}
