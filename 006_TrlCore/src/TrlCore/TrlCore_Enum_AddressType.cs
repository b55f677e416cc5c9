namespace TrlCore
{
	/// <summary>
	/// Address a contact shows by default (Voter.DefaultDisplayAddressType): 1 home, 3 work, the
	/// values the import sets for a main home and a main work address; 0 when not known.
	/// </summary>
	public enum TrlCore_Enum_AddressType
	{
		Unknown = 0,
		Home = 1,
		Work = 3,
	}
}
