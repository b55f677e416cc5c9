/*
 * Async factory signature that receives a context and completes with an ExtDesk_Panel_Form.
 */
using System.Threading.Tasks;
using ExtCore;

namespace ExtDeskNet
{
	public delegate Task<ExtDesk_Panel_Form> ExtDesk_Delegate_GetDashboardInstance(ExtCore_Context context);
}
