namespace TrlCore
{
	/// <summary>
	/// Table ids the contribution table joins and aliases under: the join ids of
	/// TrlCore_Enum_Join and the alias table ids of TrlCore_TableIds ("Contribution/Primary" is the
	/// data frame, "Contribution/Secondary" the secondary one).
	/// </summary>
	public enum TrlCore_TableId
	{
		Contribution_NonMonetaryType = (int)TrlCore_Enum_Join.Contribution_NonMonetaryType,
		Contribution_PaymentMethod = (int)TrlCore_Enum_Join.Contribution_PaymentMethod,
		Contribution_ReattributionFrom = (int)TrlCore_Enum_Join.Contribution_ReattributionFrom,
		Contribution_ReattributionTo = (int)TrlCore_Enum_Join.Contribution_ReattributionTo,
		Contribution_RedesignationFrom = (int)TrlCore_Enum_Join.Contribution_RedesignationFrom,
		Contribution_RedesignationTo = (int)TrlCore_Enum_Join.Contribution_RedesignationTo,
		Contribution_ReturnedCheck = (int)TrlCore_Enum_Join.Contribution_ReturnedCheck,
		Contribution_RecurrenceType = (int)TrlCore_Enum_Join.Contribution_RecurrenceType,
		Contribution_TransferIn = (int)TrlCore_Enum_Join.Contribution_TransferIn,
		Contribution_VoterAttributeAssignment = (int)TrlCore_Enum_Join.Contribution_VoterAttributeAssignment,

		Contribution_CommitteeDerivation = (int)TrlCore_TableIds.Contribution_CommitteeDerivation,
		Contribution_EventDerivation = (int)TrlCore_TableIds.Contribution_EventDerivation,
		Contribution_HouseholdDerivation = (int)TrlCore_TableIds.Contribution_HouseholdDerivation,
		Contribution_VoterDerivation = (int)TrlCore_TableIds.Contribution_VoterDerivation,
		Contribution_DataFrame = (int)TrlCore_TableIds.Contribution_Primary,
		Contribution_DataFrame_Secondary = (int)TrlCore_TableIds.Contribution_Secondary,
		Contribution_Organization = 59851,
	}
}
