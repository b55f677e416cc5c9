/*
 * Signature returning an ExtCore_ArrayList, given the boolean flgRefresh supplied by the caller.
 */
using ExtCore;

namespace ExtDeskNet
{
	public delegate ExtCore_ArrayList ExtDesk_Delegate_GetListBoxItems(bool flgRefresh);
}
