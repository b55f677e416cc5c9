/*
 * Void callback signature that receives one data grid button cell.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_DataGridViewButtonCell(ExtDesk_DataGridViewButtonCell datagridviewbuttoncell);
}
