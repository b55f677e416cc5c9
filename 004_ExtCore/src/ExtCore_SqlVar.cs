/*
 * Holds the UpdateWhenFound SQL variable name as a shared constant, next to the usual context
 * reference.
 */
#region Using directives
#endregion

namespace ExtCore
{
	#region ExtCore code
	public class ExtCore_SqlVar
	{
		public ExtCore_Context context;
		public static readonly string UpdateWhenFound = "@SQ046070";
		
		public ExtCore_SqlVar (ExtCore_Context context)
		{
			this.context = context;
		}
	}
	#endregion
}
