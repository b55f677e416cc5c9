using System;
using System.Collections.Generic;

/// --- Begin class ExtCore_SqlIndex
namespace ExtCore
{
	/// <summary>
	/// This class is used for Sql index information.
	/// </summary>
	public class ExtCore_SqlIndex
	{	/// <summary>
		/// Object of the ExtCore_Context class
		/// </summary>
		public ExtCore_Context context;

		/// <summary>
		/// Are all of the values in this index unique?
		/// </summary>
		public bool UniqueValues;

		/// <summary>
		/// Is this index not needed during import or merge?
		/// </summary>
		public bool NotNeededDuringImportOrMerge;

		/// <summary>
		/// Additional descriptor object or null.
		/// </summary>
		public List<ExtCore_DescObj> AdditionalDescObjs;

		/// <summary>
		/// Array of descriptor objects
		/// </summary>
		public List<ExtCore_DescObj> DescObjs;

		/// <summary>
		/// Search Condition or null.
		/// </summary>
		public string Filter;

		/// <summary>
		/// Name of Sql index.
		/// </summary>
		public string IndexName;

		//*** CONSTRUCTOR METHOD ***

		/// <summary>
		/// Constructor method for the ExtCore_SqlIndex class.
		/// </summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		public ExtCore_SqlIndex(ExtCore_Context context)
		{	this.context = context;
		}

		/// <summary>
		/// This method will append a descriptor object to the <see cref="AdditionalDescObjs"/>, and append its name to the index name.
		/// </summary>
		/// <param name="descobj">Descriptor object</param>
		public void AppendAdditional(ExtCore_DescObj descobj)
		{
			// AdditionalDescObjs stays null until the first append, so callers must treat null as
			// having no additional descriptors.
			if(AdditionalDescObjs == null) AdditionalDescObjs = new List<ExtCore_DescObj>();
			// Each call adds a "__" suffix, so an index named "IX_A" given descriptor "B" becomes
			// "IX_A__B". A null IndexName yields "__B", and appending the same descriptor twice
			// repeats the suffix.
			IndexName = IndexName + "__" + descobj.Name;
			AdditionalDescObjs.Add(descobj);
		}

		/// <summary>
		/// This method will search an array of index objects for one with the specified name.
		/// </summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		/// <param name="listIndexes">List of index objects</param>
		/// <param name="strName">Name of index</param>
		/// <returns>Return the index object if found, else return null.</returns>
		public static ExtCore_SqlIndex FindWithinArray(ExtCore_Context context, List<ExtCore_SqlIndex> listIndexes, 
			string strName)
		{	foreach(ExtCore_SqlIndex f in listIndexes) 
			{	if(f.IndexName == strName) return f;
			}
			// The first index whose name matches exactly, case-sensitively, is returned. No match
			// or an empty list gives null.
			return null;
		}
	}
}
