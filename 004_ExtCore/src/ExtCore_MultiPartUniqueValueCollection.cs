/*
 * Keeps multipart values in a list; FindValue returns Values.BinarySearch's result as is, so the
 * list must already be ordered the way its comparison expects.
 */
using System;

namespace ExtCore
{
	public class ExtCore_MultiPartUniqueValueCollection
	{
		public ExtCore_Context context;
	
		public ExtCore_ArrayList Values;

		public ExtCore_MultiPartUniqueValueCollection(ExtCore_Context context)
		{
			this.context = context;
			Values = new ExtCore_ArrayList(context);
		}

		public int FindValue
		(
		ExtCore_MultiPartUniqueValue multipartuniquevalueFind)
		{
			int intFindIndex = Values.BinarySearch(multipartuniquevalueFind);
			return intFindIndex;
		}

		public ExtCore_MultiPartUniqueValue GetValue
		(
		int intIndex)
		{
			return (ExtCore_MultiPartUniqueValue) Values[intIndex];
		}
	}
}
