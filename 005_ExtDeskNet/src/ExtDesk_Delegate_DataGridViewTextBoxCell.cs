/*
 * Void callback signature that receives one data grid text box cell.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_DataGridViewTextBoxCell(ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell);
}
