/*
 * Void callback signature that receives one data grid link cell.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_DataGridViewLinkCell(ExtDesk_DataGridViewLinkCell datagridviewlinkcell);
}
