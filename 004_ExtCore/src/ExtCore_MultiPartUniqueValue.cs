/*
 * A value made of several ordered parts that compares and matches part by part. CompareTo and the
 * second IsMatch compare parts as case-insensitive text, while the first IsMatch compares parts
 * against a pivot row's detail objects with !=. Each method throws ExtCore_Exception when the part
 * counts differ.
 */
using System;

namespace ExtCore
{
	public class ExtCore_MultiPartUniqueValue : IComparable
	{
		public ExtCore_Context context;
	
		public ExtCore_ArrayList ValueParts;

		public ExtCore_MultiPartUniqueValue(ExtCore_Context context)
		{
			this.context = context;
			ValueParts = new ExtCore_ArrayList(context);
		}

		/// <summary>
		/// Compares the other value's text against this one's, so the sign is the reverse of the
		/// usual order: this "a" against other "b" returns a positive number. The first differing
		/// part decides, and a null part throws on ToString.
		/// </summary>
		public int CompareTo(object objValue)
		{
			ExtCore_MultiPartUniqueValue	multipartuniquevalue;
			multipartuniquevalue = (ExtCore_MultiPartUniqueValue) objValue;
			if (multipartuniquevalue.ValueParts.Count != ValueParts.Count)
			{
				throw new ExtCore_Exception(null,
				@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_MultiPartUniqueValue.CS",
				"CompareTo", 32);
			}
			int intStringCompareResult;
			for (int intLop = 0; intLop < ValueParts.Count; intLop ++)
			{
				object oPartThat;
				object oPartThis;

				oPartThat = multipartuniquevalue.ValueParts[intLop];
				oPartThis = ValueParts[intLop];
				string strThat;
				string strThis;

				strThat = oPartThat.ToString();
				strThis = oPartThis.ToString();
				  intStringCompareResult = String.Compare(strThat, strThis,
				  true);
				if (intStringCompareResult != 0)
				{
					return intStringCompareResult;
				}
			}
			return 0;
		}

		public bool IsMatch(ExtCore_PivotRow pivotrow)
		{
			if (pivotrow.arraylistDetail.Count != ValueParts.Count)
			{
				throw new ExtCore_Exception(null,
				@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_MultiPartUniqueValue.CS",
				"IsMatch", 55);
			}
			for (int intLop = 0; intLop < ValueParts.Count; intLop ++)
			{
				// Unlike the text comparisons, this uses != between the detail's GetDataObj()
				// result and the part.
				if (((ExtCore_PivotRowDetail) pivotrow.arraylistDetail[
				intLop]).
				descobj.GetDataObj() != ValueParts[intLop])
				{
					return false;
				}
			}
			return true;
		}

		public bool IsMatch(ExtCore_MultiPartUniqueValue multipartuniquevalue)
		{
			if (multipartuniquevalue.ValueParts.Count != ValueParts.Count)
			{
				throw new ExtCore_Exception(null,
				@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_MultiPartUniqueValue.CS",
				"IsMatch", 77);
			}
			for (int intLop = 0; intLop < ValueParts.Count; intLop ++)
			{
				object o = multipartuniquevalue.ValueParts[intLop];
				object o1 = ValueParts[intLop];
				string str = o.ToString();
				string str1 = o1.ToString();

				// Case-insensitive, so parts ABC and abc match.
				if (String.Compare(str, str1, true) != 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
