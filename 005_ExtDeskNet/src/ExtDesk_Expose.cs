/*
 * An empty public class with only a parameterless constructor and no state.
 */
namespace ExtDeskNet
{
	public class ExtDesk_Expose
	{
		public ExtDesk_Expose ()
		{ }
	}
}
