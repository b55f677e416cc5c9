/*
 * Static helpers for arrays: a value comparison of two byte arrays, tests of whether an index is
 * the last position, and copying the items of an ExtCore_ArrayList into an object array.
 */
#region Using directives
#endregion

namespace ExtCore
{
	#region ExtCore code
	public class ExtCore_Array
	{
		public ExtCore_Context context;
		public ExtCore_Array (ExtCore_Context context) {this.context = context;}
		
		/// <summary>
		/// A null on either side, even both, gives false. Otherwise every byte is compared without
		/// stopping early, so equal arrays, including two empty ones, give true.
		/// </summary>
		public static bool Equals_Value (ExtCore_Context context, byte[] array1, byte[] array2)
		{
			int intIndex;
			bool flgEquals = true;
		
			if (array1 == null) return false;
			if (array2 == null) return false;
			if (array1.Length != array2.Length) return false;
			for (intIndex = 0; intIndex < array1.Length; intIndex++)
			{
				if (array1[intIndex] != array2[intIndex])
				{
					flgEquals = false;
				}
			}
			return flgEquals;
		}
		/// <summary>
		/// True only when intIndex equals Length - 1; for an empty array that is index -1.
		/// </summary>
		public static bool IsLastItem(ExtCore_Context context, System.Array array, int intIndex)
		{
			if (intIndex == array.Length - 1)
				return true;
			return false;
		}
		public static bool IsNotLastItem(ExtCore_Context context, System.Array array, int intIndex)
		{
			if (intIndex == array.Length - 1)
				return false;
			return true;
		}
		/// <summary>
		/// Throws ExtCore_Exception when objValues has fewer slots than the list has items; slots
		/// past the list's Count keep their old values.
		/// </summary>
		public static void LoadFromArrayList(ExtCore_Context context, object[] objValues, ExtCore_ArrayList arraylist)
		{
			if (objValues.Length < arraylist.Count)
				throw new ExtCore_Exception ();
			for (int intIndex = 0; intIndex < arraylist.Count; intIndex++)
			{
				objValues[intIndex] = arraylist[intIndex];
			}
		}
	}
    #endregion
}
