/*
 * Contract with a single Print method that receives one print element.
 */
namespace ExtDeskNet
{
	public interface ExtDesk_i_PrintIprintable
	{
		void Print(ExtDesk_i_PrintElement printelement);
	}
}
