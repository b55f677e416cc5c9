/*
 * DNS query type codes for A, MX, TXT and ANY, using their standard numeric values.
 */
namespace ExtDraw
{
	public enum ExtDraw_DnsMx_QueryTypes
	{
		DNS_TYPE_A = 1,

		DNS_TYPE_MX = 15,

		DNS_TYPE_TEXT = 16,

		DNS_TYPE_ANY = 255
	}
}
