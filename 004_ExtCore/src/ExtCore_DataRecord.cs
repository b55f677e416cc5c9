using System.Collections.Generic;

namespace ExtCore
{
	/// <summary>
	/// One record of a table's data list. The list that owns it (ExtCore_DataList_Sql for SQL
	/// tables) reads and writes its column values; the record itself carries the tree children
	/// built by the table (Descendants) and its state as an ExtCore_Enum_RecordState number.
	/// </summary>
	public class ExtCore_DataRecord
	{
		public ExtCore_Context context;

		/// <summary>
		/// Child records of a tree node; null until the table builds the tree.
		/// </summary>
		public List<ExtCore_DataRecord> Descendants { get; set; }

		/// <summary>
		/// An ExtCore_Enum_RecordState value (New, Existing, Updated, Deleted).
		/// </summary>
		public virtual int RecordState { get { return intRecordState; } }
		protected int intRecordState;

		public ExtCore_DataRecord(ExtCore_Context context)
		{
			this.context = context;
			intRecordState = (int)ExtCore_Enum_RecordState.New;
		}

		public virtual bool IsDeleted()
		{
			return RecordState == (int)ExtCore_Enum_RecordState.Deleted;
		}
	}
}
