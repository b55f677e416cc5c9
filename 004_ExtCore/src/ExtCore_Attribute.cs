/*
 * Plain data holder pairing an integer attribute ID with its web label.
 */
using System.CodeDom.Compiler;
namespace ExtCore
{
	public class ExtCore_Attribute
	{
		public ExtCore_Context context;
		public int AttributeID;
		public string WebLabel;
		public ExtCore_Attribute(ExtCore_Context context)
		{
			this.context = context;
		}
	}
}
