namespace ExtWinFNet
{
	/// <summary>
	/// Values are DNS record type codes, so member order does not matter.
	/// </summary>
	public enum ExtWinF_DnsMx_Orig_QueryTypes
	{
		/// <summary>Enumerates query type for Mail Exchanger</summary>
		DNS_TYPE_MX = 15,

		/// <summary>Enumerates query type for Text</summary>
		DNS_TYPE_TEXT = 16,

		/// <summary>Enumerates query type for Address</summary>
		DNS_TYPE_A = 1,

		/// <summary>Enumerates query type for All supported by server</summary>
		DNS_TYPE_ANY = 255
	}
}
