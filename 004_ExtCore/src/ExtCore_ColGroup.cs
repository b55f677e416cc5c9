/*
 * Keeps an ordered list of column ranges that is created lazily on the first add or insert.
 * CreateColumn only builds an unattached range; AddColumn appends without checks, while
 * InsertColumn places a range by offset and rejects overlaps.
 */
using System.CodeDom.Compiler;
namespace ExtCore
{
	public class ExtCore_ColGroup
	{
		public ExtCore_Context context;
		public ExtCore_ArrayList arraylistColumns;
		public ExtCore_ColGroup(ExtCore_Context context)
		{
			this.context = context;
		}
		#region Operations
		public void AddColumn(ExtCore_ColRange colrange)
		{
			if (arraylistColumns == null)
			{
				arraylistColumns = new ExtCore_ArrayList(context);
			}

			arraylistColumns.Add
			(
				colrange
			);
		}

		public ExtCore_ColRange CreateColumn()
		{
			ExtCore_ColRange Result;

			Result = new ExtCore_ColRange(context);

			return Result;
		}

		public ExtCore_ColRange GetColumn(int intIndex)
		{
			ExtCore_ColRange Result;

			// The list stays null until the first add or insert, so indexing fails before then.
			Result = (ExtCore_ColRange)arraylistColumns[intIndex];

			return Result;
		}

		public void InsertColumn(ExtCore_ColRange colrangeInsert)
		{
			if (arraylistColumns == null)
			{
				arraylistColumns = new ExtCore_ArrayList(context);
			}

			ExtCore_ColRange colrangeExisting;
			int intIndex;

			// Scans in stored order, which assumes the ranges are sorted by offset, and stops at
			// the first range starting after the new range's limit.
			for (intIndex = 0; intIndex < arraylistColumns.Count; intIndex++)
			{
				colrangeExisting = (ExtCore_ColRange)arraylistColumns[intIndex];

				if (colrangeExisting.BaseOffset > colrangeInsert.LimitOffset)
				{
					break;
				}

				// Offsets are inclusive: existing 0–9 and new 10–19 pass, but existing 0–10 and
				// new 10–19 overlap and throw.
				if (colrangeExisting.LimitOffset >= colrangeInsert.BaseOffset)
				{
					throw new ExtCore_Exception
					(
						null,
						@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_ColGroup.CS",
						"InsertColumn",
						54
					);
				}
			}

			// intIndex is the break position, or Count when the scan ran off the end, which
			// appends.
			arraylistColumns.Insert(intIndex, colrangeInsert);
		}
		#endregion
	}
}
