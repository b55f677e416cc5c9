namespace TrlCore
{
	/// <summary>
	/// Tab page ids of the ARI filing card's pages; the card compares them with the page the user
	/// last chose.
	/// </summary>
	public static class TrlCore_MsgId
	{
		public const int Reconcile_Expenditures = 83200;
		public const int FEC_Filing = 83201;
		public const int Reconcile_Receipts = 83202;
	}
}
