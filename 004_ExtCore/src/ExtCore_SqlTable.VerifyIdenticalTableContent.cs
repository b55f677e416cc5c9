using System;
using System.Data ;
using System.Linq ;
using System.Threading.Tasks;

namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Verifies the identical table content.
		/// </summary>
		/// <returns>The identical table content.</returns>
		/// <param name="context"></param>
		/// <param name="sqltable1">sqltable1.</param>
		/// <param name="sqltable2">sqltable2.</param>
		public static void VerifyIdenticalTableContent(ExtCore_Context context, ExtCore_SqlTable sqltable1, ExtCore_SqlTable sqltable2) {
			// Throws at the first difference. A null table or a null dtable counts as zero rows,
			// so two empty sides pass without further checks.
			int intRow1, intRow2, intCol;
			string strValue1, strValue2;
			ExtCore_DescObj descobj1, descobj2;

			intRow1 = 0 ;
			intRow2 = 0 ;
			if ((sqltable1 != null) && (sqltable1.dtable != null)) {
				intRow1 = sqltable1.dtable.Rows.Count;
			}
			if ((sqltable2 != null) && (sqltable2.dtable != null)) {
				intRow2 = sqltable2.dtable.Rows.Count;
			}

			if ((intRow1 == 0) && (intRow2 == 0)) {
				return;
			}

			// A row-count match with a nonzero count implies both tables and their data tables are
			// present.
			if (intRow1 != intRow2) {
				throw new ExtCore_Exception (string.Format ("Row counts are not equal -- {0} : {1}", intRow1, intRow2));
			}
			// Columns are compared by position, so both FullSelectLists must be in the same order.
			if (sqltable1.FullSelectList.Count != sqltable2.FullSelectList.Count) {
				throw new ExtCore_Exception (string.Format ("FullSelectList counts for table {0} not equal -- {1} : {2}", sqltable1.DebugName, sqltable1.FullSelectList.Count, sqltable2.FullSelectList.Count));
			}
			for (intRow1 = 0; intRow1 < sqltable1.dtable.Rows.Count; intRow1++) {
				// Both tables are positioned on the same row index, so rows are compared in stored
				// order, not matched by key.
				sqltable1.GetData (intRow1);
				sqltable2.GetData (intRow1);
				VerifyRow ();
			}

			void VerifyRow() {
			  for (intCol = 0; intCol < sqltable1.FullSelectList.Count; intCol++) {
				  descobj1 = sqltable1.FullSelectList[intCol];
				  descobj2 = sqltable2.FullSelectList[intCol];
				  // The identity column and this ColumnId are skipped; every other column must
				  // agree in ColumnId and value.
				  if (!((descobj1 == sqltable1.descintegerIdentity) || (descobj1.ColumnId == 18852))) {
					  if (descobj1.ColumnId != descobj2.ColumnId) {
						  throw new ExtCore_Exception(string.Format("ColumnIds are not equal -- {0} : {1}", descobj1.ColumnId, descobj2.ColumnId));
					  }
					  // Values are compared as strings, so values with identical string forms
					  // count as equal.
					  strValue1 = descobj1.GetDataAsString();
					  strValue2 = descobj2.GetDataAsString();
					  if (strValue1 != strValue2) {
						  throw new ExtCore_Exception("Values for column " + descobj1.DisplayName + " are not equal -- \"" + strValue1 + "\" : \"" + strValue2 + "\"");
					  }
				  }
			  }
			}
		}

		/// <summary>
		/// Verifies the data table is present.
		/// </summary>
		public void VerifyDataTablePresent() {
			if (DataTableCreated == false) {
				throw new ExtCore_Exception ("Datatable missing for table \"" + TableName + "\".");
			}
		}

		/// <summary>
		/// Verifies the identity dictionary.
		/// </summary>
		/// <returns>The identity dictionary.</returns>
		/// <param name="strLocation">String location.</param>
		public async Task<int> VerifyIdentityDictionary(string strLocation) {
            // The returned 0 carries no information; awaiting it only signals completion.
            await dataprovider.datalist.VerifyIdentityDictionary(strLocation);
			return 0;
		}

		/// <summary>
		/// Verifies the join established.
		/// </summary>
		/// <param name="sqltable">Object to verify.</param>
		/// <param name="strName">Tablename to be embedded in error message.</param>
		public void VerifyJoinEstablished (ExtCore_SqlTable sqltable, string strName) {
			// A null here means the join was never set up; the message names both tables.
			if (sqltable == null) {
				throw new ExtCore_Exception ("Unable to access SqlTable \"" + strName + "\" through SqlTable \"" + TableName + "\" because Sql Join was not established.");
			}
		}

		/// <summary>
		/// Verify that the two tables are the same type
		/// </summary>
		public static void VerifySameTableTypes (ExtCore_SqlTable sqltablePrimary, ExtCore_SqlTable sqltableSecondary) {
			// Tables of the same type share a TableId.
			if (sqltablePrimary.TableId != sqltableSecondary.TableId) {
				throw new ExtCore_Exception ("Different table types -- primary table = [" + sqltablePrimary.DebugName + "], secondary table type = [" + sqltableSecondary.DebugName + "]");
			}
		}

		/// <summary>
		/// Verifies the property called to access the table is a valid call
		/// </summary>
		public void VerifyThisIsLicenseDatabase (string propertyName) {
			if (sqldatabase.IsLicense == false) {
				throw new ExtCore_Exception ("Property " + propertyName + " in table " + GetType().Name + " is avalable only in License database");
			}
		}

		/// <summary>
		/// Checks that the update is occurring on the correct database for this table type.  Any update must occur
		/// on the primary database of each server for client/server environments.
		/// </summary>
		public void VerifyValidForUpdateOperations() {
			// Updates to tables of this build type are allowed only in the database named License,
			// compared case-insensitively.
			if (TableBuildType == 45808) {
				if (database.DatabaseName.ToLower() != "license") {
					throw new ExtCore_Exception("Table \"" + DebugName + "\" is defined as one that is maintained in the \"License\" database only.  "
						+ "Update operations to this table in database \"" + database.DatabaseName + "\" are not allowed.");
				}
			}
		}
	}
}
