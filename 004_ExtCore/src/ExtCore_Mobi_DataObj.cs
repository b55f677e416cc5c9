/*
 * Base of the typed wrappers: a context, a list index starting at -1, and Modified and NullValue
 * flags.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataObj
	{
		public int DataListIndex = -1;

		public ExtCore_Context context;
	
		public bool Modified;
	
		public bool NullValue;

		public ExtCore_Mobi_DataObj
		(
			ExtCore_Context context)
		{
			this.context = context;
		}

	}
}
