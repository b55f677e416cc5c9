/*
 * Names a unique constraint and lists the column descriptors it covers; FindWithinArray looks one
 * up by name in a list.
 */
#region Using directives
using System.Collections.Generic;
#endregion

namespace ExtCore
{
	#region ExtCore code
	public class ExtCore_SqlUniqueConstraint
	{
		public ExtCore_Context context;
		public List<ExtCore_DescObj> DescObjs;
		public string Name;
		
		public ExtCore_SqlUniqueConstraint (ExtCore_Context context)
		{
			this.context = context;
		}
		/// <summary>
		/// Linear search returning the first constraint whose Name equals strName by ordinal
		/// comparison, or null when none matches; a null strName matches a constraint whose Name is
		/// null.
		/// </summary>
		public static ExtCore_SqlUniqueConstraint FindWithinArray(ExtCore_Context context, List<ExtCore_SqlUniqueConstraint> listUniqueConstraint, string strName)
		{
			for(int intIndex = 0; intIndex < listUniqueConstraint.Count; intIndex++)
			{
				ExtCore_SqlUniqueConstraint uniqueconstraint = listUniqueConstraint[intIndex];
				if (uniqueconstraint.Name == strName) return uniqueconstraint;
			}
			return null;
		}
	}
	#endregion
}
