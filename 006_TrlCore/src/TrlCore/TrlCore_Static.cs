namespace TrlCore
{
	/// <summary>
	/// Fixed codes of the state report files: 1/0 flags as the files write them.
	/// </summary>
	public static class TrlCore_Static
	{
		/// <summary>
		/// The is_org flag of a name or lender line: 1 an entity, 0 an individual.
		/// </summary>
		public enum SupplierInd
		{
			Individual = 0,
			Entity = 1,
		}

		/// <summary>
		/// The committee flag of a name line: 0 when the name is not a committee.
		/// </summary>
		public enum CmteInd
		{
			NotACommittee = 0,
		}

		public enum Bool
		{
			False = 0,
			True = 1,
		}
	}
}
