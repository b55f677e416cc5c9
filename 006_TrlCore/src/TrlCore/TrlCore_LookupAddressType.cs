namespace TrlCore
{
	/// <summary>
	/// Address type ids of the AddressType table (TrlCore_Enum_AddrType: 1 residential, 2
	/// commercial, 3 other) as the import maps them: "home"/"1", "work"/"2", "mail box"/"3"; 0 is
	/// an address whose type is not set.
	/// </summary>
	public static class TrlCore_LookupAddressType
	{
		public const int NotSet = 0;
		public const int Home = (int)TrlCore_Enum_AddrType.Residential;
		public const int Business = (int)TrlCore_Enum_AddrType.Commercial;
		public const int Mailing = (int)TrlCore_Enum_AddrType.Other;
	}
}
