namespace TrlCore
{
	/// <summary>
	/// Column ids (idcColumn_Nums) and audit function codes (idcFunction_Nums) of the voter split,
	/// named table_column_id: each constant's value is the number its name ends with.
	/// </summary>
	public static class idcColumn_Nums
	{
		public const int idcVoter_ContactId_5500 = 5500;
		public const int idcVoter_CreateContactId_10170 = 10170;
		public const int idcVoter_CreateDate_9937 = 9937;
		public const int idcVoter_Email2_9902 = 9902;
		public const int idcVoter_Email_9873 = 9873;
		public const int idcVoter_ExternalId2_43359 = 43359;
		public const int idcVoter_ExternalId_5506 = 5506;
		public const int idcVoter_FirstName2_5535 = 5535;
		public const int idcVoter_FirstName_5507 = 5507;
		public const int idcVoter_LastName2_5552 = 5552;
		public const int idcVoter_LastName_5522 = 5522;
		public const int idcVoter_MailCity_9908 = 9908;
		public const int idcVoter_MailStreet_9907 = 9907;
		public const int idcVoter_Notes_11244 = 11244;
		public const int idcVoter_Phone2_10158 = 10158;
		public const int idcVoter_Phone_10149 = 10149;
		public const int idcVoter_ResCity_9954 = 9954;
		public const int idcVoter_ResStreet_9953 = 9953;
		public const int idcVoter_VANID_43123 = 43123;
	}

	public static class idcFunction_Nums
	{
		public const int idcVoter_Split_5498 = 5498;
	}
}
