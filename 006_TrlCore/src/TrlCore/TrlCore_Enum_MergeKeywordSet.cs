namespace TrlCore
{
//public - Enum values must NEVER be changed.  They are user-visible through the API.

    public enum TrlCore_Enum_MergeKeywordSet { Contribution = 52510 ,  TemplateTest = 53624 ,  Voter = 52509 };

}
