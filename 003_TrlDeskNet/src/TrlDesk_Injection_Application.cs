using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
	/// <summary>
	/// Narrows the inherited context to TrlCore_Context and swaps in the Trl compact forms at
	/// construction, so every later request for a compact gets the Trl version.
	/// </summary>
	public class TrlDesk_Injection_Application : ExtDesk_Injection_Application
	{
	// CORE 

		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

	// CONSTRUCT

		public TrlDesk_Injection_Application(TrlCore_Context context): base(context)
		{
			// Injection to create different compact forms, replacing
			// the default ones offered by ExtDesk.

			Injection_CreateCompacts = new TrlDesk_CreateCompacts(context);
		}
	} // class
} // namespace
