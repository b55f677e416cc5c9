/*
 * Finds the stored columns that this table's descriptors define but the database table lacks, and
 * adds them. Column rows for this table come from sqlsyscolumns ordered by COLUMN_NAME, and each
 * stored descriptor's column name is looked up with DataView.Find. Each missing column is
 * selected. SqlAlter then runs for that selection, and the triggers are rebuilt.
 */
using System.Data ;

namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		public void Upgrade (ExtCore_SqlConn sqlconn, ExtCore_SqlTable_SysColumns sqlsyscolumns) {
			int intX ;
			ExtCore_DescObj descobj;
			DataView dviewColumns;
			string strOrderBy, strWhere;

			// With UseQ set, both the filter and the sort name their columns with the
			// ExtCore_TableNames.SysColumns prefix. Otherwise the names are used bare.
			if (context.UseQ) {
				strWhere = ExtCore_TableNames.SysColumns + "TABLE_NAME='" + TableName + "'" ;
				strOrderBy = ExtCore_TableNames.SysColumns + "COLUMN_NAME";
				dviewColumns = sqlsyscolumns.CreateDataView (strWhere, strOrderBy);
			} else {
				strWhere = "TABLE_NAME='" + TableName + "'";
				strOrderBy = "COLUMN_NAME";
				dviewColumns = sqlsyscolumns.CreateDataView (strWhere, strOrderBy);
			}
			// Clearing the selection first means that after the loop FullSelectList holds only
			// missing columns, so SqlAlter is given nothing else.
			DeselectAll ();
			EnsureDescriptorInfoListCreated ();
			foreach (DescriptorInfo descinfo in DescriptorInfoList) {
				// License-database-only columns are not checked outside the license database, so
				// they are never added there.
				if (!(descinfo.isLicenseDatabaseOnly && !sqldatabase.IsLicense)) {
					// Find returns -1 when no row's sort key equals the column name, which marks
					// the column as missing.
					intX = dviewColumns.Find (descinfo.ColumnName);
					if (intX == -1) {
						// These checks only throw. They fire when the descriptor's flags
						// contradict the stored-column descriptor info list.
						descobj = (ExtCore_DescObj)descinfo.PropertyInfo.GetValue(this);
						if (descobj.LicenseDatabaseOnly && !sqldatabase.IsLicense) {
							throw new ExtCore_Exception ("Should never occur -- implies that column " + descobj.DisplayName + " in table " + DebugName + " wasn't decorated with the LicenseDatabaseOnly attribute");
						}
						if (descobj.IsDerived) {
							throw new ExtCore_Exception ("IsDerived should not be set -- implies descriptor " + GetType ().Name + "." + descobj.DisplayName + " was erroneously added to the stored column descriptor info list");
						}
						if (descobj.Retired) {
							throw new ExtCore_Exception ("Retired should not be set -- implies descriptor " + GetType ().Name + "." + descobj.DisplayName + " was erroneously added to the stored column descriptor info list");
						}
						if (descobj.Legacy) {
							throw new ExtCore_Exception ("Legacy should not be set -- implies descriptor " + GetType ().Name + "." + descobj.DisplayName + " was erroneously added to the stored column descriptor info list");
						}
						SelectColumn (descobj);
					}
				}
			}
			// If no column was missing, the table is not altered and the triggers are left alone.
			if (FullSelectList.Count != 0) {
				SqlAlter(sqlconn);
				if (TriggersSupplied) {
					DeleteTrigger_All(sqlconn);
					CreateTrigger_All(sqlconn);
				}
			}
		}
	}
}
