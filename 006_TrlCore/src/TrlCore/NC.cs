/*
 * Pairs one-letter family relation codes with display words by matching member names, so L in the
 * code class and Self in the text class both sit under SelfValue.
 */
namespace TrlCore {

	public static class TrlCore_NC_FamilyRelationCode
	{
		public const string SelfValue = "L";
		public const string Spouse = "M";
		public const string Child = "C";
		public const string Brother = "B";
		public const string Sister = "S";
		public const string Parent = "P";
	}

	public static class TrlCore_NC_FamilyRelationText
	{
	    public const string SelfValue = "Self";
		public const string Spouse = "Spouse";
		public const string Child = "Child";
		public const string Brother = "Brother";
		public const string Sister = "Sister";
		public const string Parent = "Parent";
	}
}
