/*
 * Checks the column bookkeeping of a table with joins for consistency and throws on the first
 * mismatch; on the Mobile platform it does nothing. The recursive overload counts the selected
 * fields of this table and every joined table. The public method compares that count with
 * FullSelectList, then checks NextDataTableColumn against the data table's column count and
 * NextSelectColumn against IncrementalSelectList.
 */
using System;
using System.Data ;
using System.Linq ;

namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Verifies that the columns within the data table are in sync with descriptors.
		/// </summary>
		public void VerifyColumnsInSyncWithDescriptors() {
			int intCount, intSelectCount, intCountOther, intSelectCountOther, intItem;

			if (context.global.PlatformType == ExtCore_PlatformType.Mobile) {
				return;
			}
			intCount = 0;
			intCountOther = 0;
			intSelectCount = 0;
			intSelectCountOther = 0;
			VerifyColumnsInSyncWithDescriptors (this, ref intCount, ref intCountOther);
			// Only the count for GroupTableId zero is compared with intCount.
			foreach (ExtCore_DescObj descobjSel in FullSelectList) {
				if (descobjSel.GroupTableId == 0) {
					intSelectCount++;
				} else {
					intSelectCountOther++;
				}
			}
			if (intCount != intSelectCount) {
				throw new ExtCore_Exception ("intCount = " + intCount.ToString() + ", intSelectCount = " + intSelectCount.ToString());
			}
			// With ProvideTagInDataRow set, the data table has one column more than the
			// descriptors fill. For example, 5 data columns require NextDataTableColumn to be 4.
			if (ProvideTagInDataRow) {
				if (NextDataTableColumn != dtable.Columns.Count - 1) {
					throw new ExtCore_Exception ("NextDataTableColumn = " + NextDataTableColumn.ToString() + ", dtable.Columns.Count - 1 = " + (dtable.Columns.Count - 1).ToString ());
				}
			} else if (NextDataTableColumn != dtable.Columns.Count) {
				throw new ExtCore_Exception ("NextDataTableColumn = " + NextDataTableColumn.ToString() + ", dtable.Columns.Count = " + dtable.Columns.Count.ToString ());
			}
			if (NextSelectColumn != IncrementalSelectList.Count) {
				throw new ExtCore_Exception ("NextSelectColumn = " + NextSelectColumn.ToString() + ", IncrementalSelectList.Count = " + IncrementalSelectList.Count.ToString());
			}
			intItem = 0 ;
			// Each entry must be selected and its SelectCol must equal its position. Three entries
			// must carry 0, 1 and 2.
			foreach (ExtCore_DescObj descobjSel in IncrementalSelectList) {
				if (descobjSel.Selected == false) {
					throw new ExtCore_Exception (null);
				}
				if (descobjSel.SelectCol != intItem) {
					throw new ExtCore_Exception (null);
				}
				intItem++;
			}
		}

		/// <summary>
		/// Verifies the columns in sync with descriptors.
		/// </summary>
		/// <param name="sqltable"></param>
		/// <param name="intCount"></param>
		/// <param name="intCountOther"></param>
		public void VerifyColumnsInSyncWithDescriptors (ExtCore_SqlTable sqltable, ref int intCount, ref int intCountOther) {
			string strColName;
			DataColumn dcol;

			if (context.global.PlatformType == ExtCore_PlatformType.Mobile) {
				return;
			}
			foreach (ExtCore_DescObj descobj in sqltable.FieldList) {
				if (descobj.Selected) {
					strColName = descobj.GetGridColName ();
					if (descobj.DataTableCol < 0) {
						throw new ExtCore_Exception ("descobj.DataTableCol < 0, descobj.GetGridColName () = \"" + strColName + "\"");
					}
					// The column is looked up in this instance's dtable, even for joined tables,
					// so DataTableCol indexes the primary table's data table.
					dcol = dtable.Columns [descobj.DataTableCol];
					// The column name is compared only when NameUnique is set.
					if (descobj.NameUnique) {
						if (dcol.ColumnName != strColName) {
							throw new ExtCore_Exception ("datacolumn.ColumnName = \"" + dcol.ColumnName + "\", descobj.GetGridColName () = \"" + strColName + "\"");
						}
					}
					if (descobj.GroupTableId == 0) {
						intCount = intCount + 1;
					} else {
						intCountOther = intCountOther + 1;
					}
				}
			}
			foreach (ExtCore_SqlJoin sqljoin in sqltable.JoinList) {
				VerifyColumnsInSyncWithDescriptors (sqljoin.sqltable, ref intCount, ref intCountOther);
			}
		}
	}
}
