/*
 * Brings a table's rows in the current database in line with the same table in the license
 * database. Rows whose identity is missing from the license copy are deleted. Missing rows are
 * inserted with their license identity, and rows whose values differ are updated.
 * UpgradeContents_GetLicenseTable supplies the source rows, and UpgradeContents_FromLicense_Copy
 * moves the values one column at a time. Triggers are dropped before the data work and created
 * again after it. Identity insert and foreign constraints are turned off lazily and restored in a
 * finally block.
 */
using System;
using System.Data ;
using System.Linq ;
using System.Runtime.ExceptionServices;
namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// When overriden, updates the table contents.
		/// </summary>
		public virtual void UpgradeContents () {
		}

		/// <summary>
		/// "Upgrades" the license table by copying its contents into the target database.
		/// </summary>
		public void UpgradeContents_FromLicense () {
			bool flgFirst, flgConstraints, flgUpdated;
			ExtCore_SqlTable sqltableDest, sqltableSource;
			int intRow;
			ExtCore_SqlConn sqlconn = null ;

			// Only tables with this build type may be copied from the license database. Any other
			// table throws.
			if (TableBuildType != 45808) {
				throw new ExtCore_Exception (null);
			}

			// The license database is itself the source, so there is nothing to copy.
			if (sqldatabase.DatabaseNameProperty.ToLower () == "license") {	
				return;
			}

			// The triggers are deleted in their own committed transaction, so the deletes, inserts
			// and updates below run without them.
			if (TriggersSupplied) {
				BeginTran(ref sqlconn);
				DeleteTrigger_All(sqlconn);
				CommitTran(ref sqlconn);
			}

			sqltableSource = UpgradeContents_GetLicenseTable () ;

			// A fresh instance of the same table type is used as the destination. Clearing
			// TableBuildType means the build-type test in VerifyValidForUpdateOperations, which
			// rejects this table outside the license database, does not match this instance.
			sqltableDest = GetInstance ();
			sqltableDest.TableBuildType = 0;
			sqltableDest.sqldatabase = sqldatabase ;

			BeginTran(ref sqlconn);

			sqltableDest.SelectAll ();
			sqltableDest.SqlLoad(sqlconn);

			// Both flags start true, meaning "not done yet". Identity insert is switched on, and
			// foreign constraints are dropped, only once and only when a row first needs it. The
			// finally block undoes only what was actually done.
			flgFirst = true ;
			flgConstraints = true;
			try {
				// Delete items not in the license table

				for (intRow = 0; intRow < sqltableDest.dtable.Rows.Count; intRow++) {
					sqltableDest.GetData (intRow);
					// FindRow leaves drow null when the source has no row with this identity.
					sqltableSource.FindRow (sqltableDest.descintegerIdentity.Data);
					if (sqltableSource.drow == null) {
						try {
							sqltableDest.SqlDelete (sqlconn, sqltableDest.descintegerIdentity.Data);
						} catch (Exception) {
							// exception when using sa in reportlib as delete of row from os is not permitted
						}
					}
				}

				for (intRow = 0; intRow < sqltableSource.dtable.Rows.Count; intRow++) {
					sqltableSource.GetData (intRow);

					sqltableDest.FindRow (sqltableSource.descintegerIdentity.Data);
					if (sqltableDest.drow == null) {
						if (flgFirst) {
							// Identity insert is needed because the source's identity value is
							// written into the new row at the next step.
							sqltableDest.SetIdentityInsert(sqlconn, true);
							flgFirst = false;
						}
						if (flgConstraints) {
							sqltableDest.DeleteConstraints_Foreign(sqlconn);
							flgConstraints = false;
						}
						sqltableDest.SqlInitialize();
						flgUpdated = false ;
						// flgUpdated is not checked for a new row, because the whole row is
						// inserted anyway.
						sqltableDest.UpgradeContents_FromLicense_Copy (sqltableSource, ref flgUpdated);
						sqltableDest.descintegerIdentity.Data = sqltableSource.descintegerIdentity.Data;
						sqltableDest.SqlInsert(sqlconn) ;

						// Important to create the data row after the insert since the row
						// is used to access the ex- and internal column names.

						sqltableDest.CreateDataRow ();
					} else {
						// Copy can only set the flag to true, so it is reset before each row.
						flgUpdated = false ;
						sqltableDest.UpgradeContents_FromLicense_Copy (sqltableSource, ref flgUpdated);
						// Only rows whose values changed are written, and only these drop the
						// foreign constraints.
						if (flgUpdated) {
							if (flgConstraints) {
								sqltableDest.DeleteConstraints_Foreign(sqlconn);
								flgConstraints = false;
							}
							sqltableDest.SqlUpdate(sqlconn, sqltableDest.descintegerIdentity.Data);
							sqltableDest.SetData();
						}
					}
				}
			} catch (Exception e) {
				// The failure is logged, and ExceptionDispatchInfo rethrows it with its original
				// stack trace.
				ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + "\n\n" + e.GetMessage()) ;
				ExceptionDispatchInfo.Capture (e).Throw ();
			} finally {
				// Failures while recreating the constraints are logged and not thrown, so they
				// never hide an exception already on its way out.
				if (flgFirst == false) {
					sqltableDest.SetIdentityInsert (sqlconn, false);
				}
				if (flgConstraints == false) {
					try {
						sqltableDest.CreateConstraints_Foreign (sqlconn, false);
					} catch (Exception e) {
						ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + "\n\n" + e.GetMessage()) ;
					}
				}
			}
			// This commit is reached only when the loops finish without throwing.
			CommitTran(ref sqlconn);

			if (TriggersSupplied) {
				BeginTran(ref sqlconn);
				CreateTrigger_All(sqlconn);
				CommitTran(ref sqlconn);
			}
		}

		/// <summary>
		/// Copies column values from the license table to the destination database.
		/// </summary>
		/// <param name="sqltableSource"></param>
		/// <param name="flgUpdated"></param>
		public void UpgradeContents_FromLicense_Copy (ExtCore_SqlTable sqltableSource, ref bool flgUpdated) {
			// Copies every selected column that is not derived and not marked
			// LicenseCopyExactException from the source table's current row into this table's
			// current row. flgUpdated is set to true when any value changes. A source column is
			// matched by ColumnId within the source's selected list. If it is missing, or the
			// descriptor type is not one of the handled types, the method throws.
			ExtCore_DescObj descobjSource;
			ExtCore_DescString descstring, descstringSource;
			ExtCore_DescBool descbool, descboolSource;
			ExtCore_DescDecimal descdecimal, descdecimalSource;
			ExtCore_DescInteger descinteger, descintegerSource;
			ExtCore_DescLong desclong, desclongSource;
			ExtCore_DescDateTime descdatetime, descdatetimeSource;
			ExtCore_DescImage descimage, descimageSource;

			foreach (ExtCore_DescObj descobjDest in SelectList) {
				if (!descobjDest.LicenseCopyExactException && !descobjDest.IsDerived) {
					descobjSource = sqltableSource.FindColumnWithinSelectedList (descobjDest.ColumnId);
					if (descobjSource == null) {
						throw new ExtCore_Exception (null);
					}
					if (descobjDest is ExtCore_DescString) {
						descstring = (ExtCore_DescString)descobjDest ;
						descstringSource = (ExtCore_DescString)descobjSource ;
						descstring.AssignIfDifferent (descstringSource, ref flgUpdated);
					} else if (descobjDest is ExtCore_DescBool) {
						descbool = (ExtCore_DescBool)descobjDest ;
						descboolSource = (ExtCore_DescBool)descobjSource ;
						descbool.AssignIfDifferent (descboolSource, ref flgUpdated);
					} else if (descobjDest is ExtCore_DescDecimal) {
						descdecimal = (ExtCore_DescDecimal)descobjDest ;
						descdecimalSource = (ExtCore_DescDecimal)descobjSource ;
						descdecimal.AssignIfDifferent (descdecimalSource, ref flgUpdated);
					} else if (descobjDest is ExtCore_DescInteger) {
						descinteger = (ExtCore_DescInteger)descobjDest ;
						descintegerSource = (ExtCore_DescInteger)descobjSource ;
						descinteger.AssignIfDifferent (descintegerSource, ref flgUpdated);
					} else if (descobjDest is ExtCore_DescLong) {
						desclong = (ExtCore_DescLong)descobjDest ;
						desclongSource = (ExtCore_DescLong)descobjSource ;
						desclong.AssignIfDifferent (desclongSource, ref flgUpdated);
					} else if (descobjDest is ExtCore_DescDateTime) {
						descdatetime = (ExtCore_DescDateTime)descobjDest ;
						descdatetimeSource = (ExtCore_DescDateTime)descobjSource ;
						descdatetime.AssignIfDifferent (descdatetimeSource, ref flgUpdated);
					} else if (descobjDest is ExtCore_DescImage) {
						descimage = (ExtCore_DescImage)descobjDest ;
						descimageSource = (ExtCore_DescImage)descobjSource ;
						// Image data is compared and assigned here directly, rather than through
						// AssignIfDifferent.
						if (descimage.Data != descimageSource.Data) {
							descimage.Data = descimageSource.Data;
							flgUpdated = true;
						}
					} else {
						throw new ExtCore_Exception (null);
					}
				}
			}
		}

		/// <summary>
		/// When overriden, returns the license table.
		/// </summary>
		/// <returns></returns>
		public virtual ExtCore_SqlTable UpgradeContents_GetLicenseTable() {
			ExtCore_SqlTable sqltable;

			// Loads a new instance of this table type, with all columns selected, from the license
			// database held in context.global.sqldatabaseLicense. It passes a null connection to
			// SqlLoad.
			sqltable = GetInstance();
			sqltable.sqldatabase = context.global.sqldatabaseLicense;
			sqltable.SelectAll();
			sqltable.SqlLoad((ExtCore_SqlConn)null);
			return sqltable;
		}
	}
}
