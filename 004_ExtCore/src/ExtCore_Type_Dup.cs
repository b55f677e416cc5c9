/*
 * Holds only the context passed to its constructor and has no other behaviour.
 */
namespace ExtCore {
	public class ExtCore_Type_Dup
	{
		public ExtCore_Context context;
		public ExtCore_Type_Dup(ExtCore_Context context)
		{
			this.context=context;
		}
	}
}
