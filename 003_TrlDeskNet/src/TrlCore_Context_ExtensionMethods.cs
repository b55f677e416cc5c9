/*
 * Casts a context's application global object to the desk global type, so callers reach desk-level
 * state in one call.
 */
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	public static class TrlCore_Context_ExtensionMethods
	{
		public static TrlDesk_Global GlobalDesk(this TrlCore_Context context)
		{
			return ((TrlDesk_Global) context.Appl_Global_Object);
		}
	} // class
} // ns
