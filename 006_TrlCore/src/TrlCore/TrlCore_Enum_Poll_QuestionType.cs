/*
 * Poll question kinds: ChooseOne 1, ChooseMultiple 2.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Poll_QuestionType
    {
        ChooseMultiple = 2,
        ChooseOne = 1,
    };
}
