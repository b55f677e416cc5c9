using ExtDeskNet;
using System.Runtime.InteropServices;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// These attributes expose every public member of this class to COM clients, including
	/// late-bound script callers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class TrlDesk_VenueChartScripting
	{
		public TrlCore_Context context { get; set; }
		private TrlDesk_Card_VenueChart cardvenuechart;
		public TrlDesk_VenueChartScripting(TrlCore_Context context, TrlDesk_Card_VenueChart cardvenuechart)
		{
			this.context = context;
			this.cardvenuechart = cardvenuechart;
		}



	}
}
