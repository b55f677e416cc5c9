/*
 * Void callback signature that receives one compact dashboard period object.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_PeriodUpdated(ExtDesk_Compact_DashboardPeriod compactdashboardperiod);
}
