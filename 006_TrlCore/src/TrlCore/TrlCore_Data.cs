namespace TrlCore
{
	/// <summary>
	/// Data ids a disclosure card stores in its spec: the state's DisclosureSpec id, the same id
	/// the card keeps as StateID (TrlCore_SqlTable_DisclosureSpec.Load seeds it).
	/// </summary>
	public static class TrlCore_Data
	{
		public enum DataId
		{
			stateNorthCarolina = 33,
		}
	}
}
