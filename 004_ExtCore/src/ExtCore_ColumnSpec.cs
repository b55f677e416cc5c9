/*
 * Data holder for one column's description object, width and heading text.
 */
using System.CodeDom.Compiler;
namespace ExtCore
{
	public class ExtCore_ColumnSpec
	{
		public ExtCore_Context context;
		public ExtCore_DescObj descobj;
		public int Width;
		public string Heading;
		public ExtCore_ColumnSpec(ExtCore_Context context)
		{
			this.context = context;
		}
	}
}
