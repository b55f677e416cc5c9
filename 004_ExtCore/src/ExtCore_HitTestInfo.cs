/*
 * Holds the column and row indexes found by a hit test.
 */
namespace ExtCore {
	public class ExtCore_HitTestInfo {
		public ExtCore_Context context;
		public ExtCore_HitTestInfo(ExtCore_Context context) {
			this.context = context;
		}

		public int ColumnIndex, RowIndex;
	}
}
