/*
 * Keeps an in-memory DataTable (dtable) in step with the descriptor objects of sqltable and the
 * SQL database behind it. Rows are built from descriptor values, columns are named and typed from
 * descriptors, and pending deletes, inserts and updates are written back through sqltable before
 * the DataTable accepts its changes. Many methods share sqltable.drow as the current row: row
 * creation sets it, and CommitUpdates moves it and then restores it. CreateDataTable has to run
 * before rows are created, and the number of blank columns it adds comes from CreateDataColumn
 * calls made earlier. Transaction, checkpoint and commit calls are passed on to sqldatabase, and
 * readers are closed according to the connection type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using ExtCore;

namespace ExtCore
{
	/// <summary>
	/// This is the DataProvider for the SQLTable SqlDatabase
	/// </summary>
	public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
	{
		/// <summary>
		/// Adds descdecimalAmount over every non-deleted row whose transaction date falls between
		/// dateBase and dateLimit, both counted as whole days. If no date descriptor is passed, the
		/// registered process date is used, and the method throws if neither exists. It returns 0
		/// when no row matches.
		/// </summary>
		public override decimal CalcTotalYtd(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
		{
			DataRow drow;
			DateTime date;
			decimal curTotal = 0;

			if (descdatetimeTransaction == null)
			{
				descdatetimeTransaction = this.descdatetimeProcess;

				if (this.descdatetimeProcess == null)
				{
					throw new ExtCore_Exception("a transaction date has not been registered for table \"" + this.DebugName + "\"");
				}
			}

			// An amount descriptor is required, because without one there is nothing to add up.
			if (descdecimalAmount == null)
			{
				throw new ExtCore_Exception(null);
			}

			// Builds an exclusive upper bound at midnight of the day after dateLimit. For example,
			// a limit of 17:30 on day D becomes 00:00 on day D+1, so every time during day D is
			// still counted.
			DateTime dateLimit2 = dateLimit.AddDays(1);
			dateLimit2 = new DateTime(dateLimit2.Year, dateLimit2.Month, dateLimit2.Day);

			decimal amount;
			for (int i = 0; i < this.dtable.Rows.Count; i++)
			{
				drow = this.dtable.Rows[i];

				if (drow.RowState != DataRowState.Deleted)
				{
					bool flgSent;

					// Rows for which GetData sets flgSent to true are left out of the total.
					date = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out flgSent);

					if (!flgSent)
					{
						date = date.Date;

						// The row date is cut to midnight before the test; dateBase is compared
						// exactly as the caller passed it.
						if (date.Date >= dateBase && date.Date < dateLimit2)
						{
							// The committee filter applies only when that descriptor exists and is
							// Selected. In that case only rows whose value is 1 are added.
							if (descintegerCommitteeId == null || !descintegerCommitteeId.Selected || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
							{
								amount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
								curTotal += amount;
							}
						}
					}
				}
			}

			return curTotal;
		}

		/// <summary>
		/// The checkpoint variants only pass the call on to sqldatabase. Because the ref overloads
		/// pass the connection by reference, sqldatabase is able to replace the caller's connection
		/// object.
		/// </summary>
		public override void Checkpoint(ref ExtCore_SqlConn sqlconn)
		{
			sqldatabase.Checkpoint(ref sqlconn);
		}

		public override void CheckpointDynamic(ExtCore_SqlConn sqlconn)
		{
			this.sqldatabase.CheckpointDynamic(sqlconn);
		}

		public override void CheckpointDynamicIfLimitReached(ExtCore_SqlConn sqlconn)
		{
			this.sqldatabase.CheckpointDynamicIfLimitReached(sqlconn);
		}

		public override void CheckpointIfLimitReached(ref ExtCore_SqlConn sqlconn)
		{
			sqldatabase.CheckpointIfLimitReached(ref sqlconn);
		}

		public override void CheckpointIfLimitReached_NoAudit(ref ExtCore_SqlConn sqlconn)
		{
			sqldatabase.CheckpointIfLimitReached_NoAudit(ref sqlconn);
		}

		/// <summary>
		/// Dynamic connections use the reader and command stored on the connection itself, and
		/// SqlProc connections do the same through their own method. Every other type closes the
		/// reader held on sqltable.
		/// </summary>
		public override void CloseReader(ExtCore_SqlConn sqlconn)
		{
			if (sqlconn.ConnectionType == SqlConnectionType.Dynamic)
			{
				this.CloseReader_Bulk(sqlconn);
				return;
			}

			if (sqlconn.ConnectionType == SqlConnectionType.SqlProc)
			{
				this.CloseReader_SqlProc(sqlconn);
				return;
			}

			if (this.sqltable.sqldatareader == null)
			{
				throw new ExtCore_Exception("datareader not open");
			}

			// The command is cancelled before the reader is closed, so Close does not have to read
			// through the rows that remain. Errors are ignored so the cleanup steps that follow
			// still run.
			try
			{
				this.sqltable.sqlcommand.Cancel();
				this.sqltable.sqlcommand.Parameters.Clear();
			}
			catch (Exception)
			{}

			this.sqltable.sqlcommand = null;

			try
			{
				this.sqltable.sqldatareader.Close();
				this.sqltable.sqldatareader.Dispose();
			}
			catch (Exception)
			{}

			this.sqltable.sqldatareader = null;

			// Temporary tables are dropped only after the reader is released on the same
			// connection.
			sqltable.DropTemporaryTables(sqlconn);
		}

		/// <summary>
		/// Throws if the connection has no reader or command. Close and Dispose sit in separate try
		/// blocks, so Dispose still runs even when Close throws.
		/// </summary>
		public void CloseReader_Bulk(ExtCore_SqlConn sqlconn)
		{
			if (sqlconn.sqldatareader == null)
			{
				throw new ExtCore_Exception("sqlconn.datareader = null");
			}

			if (sqlconn.sqlcommand == null)
			{
				throw new ExtCore_Exception("sqlconn.sqlcommand = null");
			}

			try
			{
				sqlconn.sqlcommand.Cancel();
			}
			catch (Exception)
			{}

			sqlconn.sqlcommand = null;

			try
			{
				sqlconn.sqldatareader.Close();
			}
			catch (Exception)
			{}

			try
			{
				sqlconn.sqldatareader.Dispose();
			}
			catch (Exception)
			{}

			sqlconn.sqldatareader = null;

			sqltable.DropTemporaryTables(sqlconn);
		}

		/// <summary>
		/// Follows the same steps as CloseReader_Bulk on the connection-held reader and command,
		/// then drops the temporary tables.
		/// </summary>
		public void CloseReader_SqlProc(ExtCore_SqlConn sqlconn)
		{
			if (sqlconn.sqldatareader == null)
			{
				throw new ExtCore_Exception("sqlconn.datareader = null");
			}

			if (sqlconn.sqlcommand == null)
			{
				throw new ExtCore_Exception("sqlconn.sqlcommand = null");
			}

			try
			{
				sqlconn.sqlcommand.Cancel();
			}
			catch (Exception)
			{}

			sqlconn.sqlcommand = null;

			try
			{
				sqlconn.sqldatareader.Close();
			}
			catch (Exception)
			{}

			try
			{
				sqlconn.sqldatareader.Dispose();
			}
			catch (Exception)
			{}

			sqlconn.sqldatareader = null;

			sqltable.DropTemporaryTables(sqlconn);
		}

		/// <summary>
		/// Only SQL Server is supported. The connection is read from the command before cancelling,
		/// so it can be closed after the XML reader is closed.
		/// </summary>
		public override void CloseXmlReader()
		{
			if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
			{
				SqlConnection sqlconn = (SqlConnection)sqltable.sqlcommand.Connection;

				sqltable.sqlcommand.Cancel();
				sqltable.xmlReader.Close();

				sqlconn.Close();

				return;
			}

			throw new ExtCore_Exception("Xml support not provided by this database type");
		}

		/// <summary>
		/// The overloads without reference data pass 0, 0 and null as the reference type, reference
		/// key and description.
		/// </summary>
		public override void CommitAuditTran(ref ExtCore_SqlConn sqlconn)
		{
			this.CommitAuditTran(ref sqlconn, 0, 0, null);
		}

		public override void CommitAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			this.sqldatabase.CommitAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);
		}

		public override void CommitAuditTran(ExtCore_SqlConn sqlconn)
		{
			CommitAuditTran(sqlconn, 0, 0, null);
		}

		public override void CommitAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			this.sqldatabase.CommitAuditTran(sqlconn, intRefType, intRefKey, strDescription);
		}

		/// <summary>
		/// Returns the integer result that sqldatabase reports for the batch commit.
		/// </summary>
		public override int CommitBatchAuditTran(ref ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listOutputParms)
		{
			return this.sqldatabase.CommitBatchAuditTran(ref sqlconn, listOutputParms);
		}

		public override int CommitBatchAuditTran(ref ExtCore_SqlConn sqlconn)
		{
			return this.sqldatabase.CommitBatchAuditTran(ref sqlconn);
		}

		public override void CommitDynamicAuditTran(ExtCore_SqlConn sqlconn)
		{
			this.CommitDynamicAuditTran(sqlconn, 0, 0, null);
		}

		public override void CommitDynamicAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			this.sqldatabase.CommitDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
		}

		public override void CommitDynamicTran(ExtCore_SqlConn sqlconn)
		{
			sqldatabase.CommitDynamicTran(sqlconn);
		}

		public override void CommitTran(ref ExtCore_SqlConn sqlconn)
		{
			this.sqldatabase.CommitTran(ref sqlconn);
		}

		public override void CommitTran(ExtCore_SqlConn sqlconn)
		{
			this.sqldatabase.CommitTran(sqlconn);
		}

		/// <summary>
		/// Writes pending changes in a fixed order: all deletes from DeletedList first, then
		/// inserts and updates in dtable row order. After that it resets the modified flags,
		/// restores the previous current row and accepts the DataTable changes.
		/// </summary>
		public override void CommitUpdates(ExtCore_SqlConn sqlconn)
		{
			int i;
			int deletedRow;

			DataRow drowTemp = this.sqltable.drow;

			// DeletedList holds the keys passed to SqlDelete, and the optional before and after
			// hooks run around each delete. The list is cleared only after every delete has
			// returned, so if a delete throws, the whole list is kept.
			for (i = 0; i < this.sqltable.DeletedList.Count; i++)
			{
				deletedRow = this.sqltable.DeletedList[i];

				if (this.sqltable.CommitUpdates_BeforeDelete != null)
				{
					this.sqltable.CommitUpdates_BeforeDelete(sqlconn, deletedRow);
				}

				this.sqltable.SqlDelete(sqlconn, deletedRow);

				if (this.sqltable.CommitUpdates_AfterDelete != null)
				{
					this.sqltable.CommitUpdates_AfterDelete(sqlconn, deletedRow);
				}
			}

			this.sqltable.DeletedList.Clear();

			// When GenerateRowInsertList is set, RowInserts is replaced with a new list on each
			// commit, so it only describes this commit's inserts.
			if (this.sqltable.GenerateRowInsertList) { this.sqltable.RowInserts = new List<ExtCore_DataRowInsert>(); }

			for (i = 0; i < dtable.Rows.Count; i++)
			{
				sqltable.drow = dtable.Rows[i];

				if (sqltable.drow.RowState == DataRowState.Added)
				{
					// Loads the added row into the descriptors so that the hooks and SqlInsert
					// work with this row's values.
					sqltable.GetData();

					if (sqltable.CommitUpdates_BeforeInsert != null)
					{
						sqltable.CommitUpdates_BeforeInsert(sqlconn);
					}

					int intRowInsert = 0;

					if (sqltable.GenerateRowInsertList)
					{
						// Records the identity value from before the insert so it can be paired
						// with the value the database assigns.
						intRowInsert = sqltable.descintegerIdentity.Data;
					}

					this.sqltable.SqlInsert(sqlconn);

					// Unless identity insert is on, the new identity is read back from the
					// database and written into both the descriptor and the row. The column name
					// depends on UseQ.
					if (!sqltable.IdentityInsert && sqltable.NeedIdentityColumnUpdated && sqltable.descintegerIdentity != null)
					{
						this.sqltable.descintegerIdentity.Data = (int)this.sqltable.GetIdentity(sqlconn);

						if (this.context.UseQ)
						{
							sqltable.drow[sqltable.descintegerIdentity.SqlGridColName] = sqltable.descintegerIdentity.Data;
						}
						else
						{	
							sqltable.drow[sqltable.descintegerIdentity.Name] = sqltable.descintegerIdentity.Data;
						}
					}

					if (sqltable.GenerateRowInsertList) 
					{
						// If the descriptor held X before the insert and the database returns 57,
						// the pair is (X, 57). With IdentityInsert on, no value is read back, so
						// both sides stay X.
						var ddRowInsert = new ExtCore_DataRowInsert(this.context)
						{
							PreCommitId = intRowInsert,
							PostCommitId = sqltable.descintegerIdentity.Data,
						};

						this.sqltable.RowInserts.Add(ddRowInsert);
					}

					if (sqltable.CommitUpdates_AfterInsert != null)
					{
						sqltable.CommitUpdates_AfterInsert(sqlconn);
					}
				}
				else if (sqltable.drow.RowState == DataRowState.Modified)
				{
					// The row's identity must match the loaded descriptor and must not be 0,
					// otherwise the method throws. The update is then keyed on that identity.
					sqltable.GetDataModified();
					int intId2 = sqltable.descintegerIdentity.GetDataForSpecifiedRow(sqltable.drow);

					if (intId2 != sqltable.descintegerIdentity.Data)
					{
						throw new ExtCore_Exception(null);
					}

					if (sqltable.descintegerIdentity.Data == 0)
					{
						throw new ExtCore_Exception(null);
					}

					if (sqltable.CommitUpdates_BeforeUpdate != null)
					{
						sqltable.CommitUpdates_BeforeUpdate(sqlconn);
					}

					sqltable.SqlUpdate(sqlconn, sqltable.descintegerIdentity.Data);

					if (sqltable.CommitUpdates_AfterUpdate != null)
					{
						sqltable.CommitUpdates_AfterUpdate(sqlconn);
					}
				}
			}

			// AcceptChanges turns Added and Modified rows into Unchanged rows, so a second call
			// does not send them again.
			sqltable.ResetModifiedFlags();
			sqltable.drow = drowTemp;

			// Fixup dtable
			this.dtable.AcceptChanges();
		}

		/// <summary>
		/// NextDataTableColumn counts the columns requested here. CreateDataTable later adds that
		/// many unnamed columns.
		/// </summary>
		public override void CreateDataColumn(string strName, Type typeObj)
		{
			this.dtable.CreateColumn(strName, typeObj);

			this.sqltable.NextDataTableColumn++;
		}

		public override void CreateDataRow()
		{
			CreateDataRow(-1);
		}

		/// <summary>
		/// A negative intRowInsert appends the row; zero or more inserts it at that position. The
		/// new row becomes sqltable.drow and is filled from the descriptors before it is added, and
		/// ActiveRowCount is then increased.
		/// </summary>
		public override void CreateDataRow(int intRowInsert)
		{
			this.sqltable.drow = this.dtable.NewRow();

			CreateDataRow_Detail(this.sqltable);

			if (intRowInsert < 0)
			{
				this.dtable.Rows.Add(this.sqltable.drow);
			}
			else
			{
				this.dtable.Rows.InsertAt(this.sqltable.drow, intRowInsert);
			}

			dtable.ActiveRowCount++;
		}

		/// <summary>
		/// Puts the new row at the top when the most recent dates are shown first, and at the end
		/// otherwise. It returns the row's position in the view and throws when the view cannot
		/// find it.
		/// </summary>
		public override int CreateDataRow_DateSequence()
		{
			if (this.context.global.ShowMostRecentDateFirst)
			{
				CreateDataRow(0);
			}
			else
			{
				CreateDataRow();
			}

			int index = sqltable.FindRowThruView(sqltable.drow);

			if (index == -1)
			{
				throw new ExtCore_Exception(null);
			}

			return index;
		}

		/// <summary>
		/// Copies the current descriptor values of the given table into this.sqltable.drow, and
		/// joined tables write into that same row. A column is named by SqlGridColName under UseQ
		/// or when TableNameAs is set, and by Name otherwise.
		/// </summary>
		public void CreateDataRow_Detail(ExtCore_SqlTable sqltable)
		{
			ExtCore_DescObj desc;
			ExtCore_DescString _descstr;
			ExtCore_DescBool _descbool;
			ExtCore_DescDecimal _descdecimal;
			ExtCore_DescInteger _descint;
			ExtCore_DescLong _desclong;
			ExtCore_DescDateTime _descdatetime;
			ExtCore_DescImage _descimage;
			ExtCore_DescXml _descxml;
			ExtCore_SqlJoin join;

			string strField;

			for (int i = 0; i < sqltable.FieldList.Count; i++)
			{
				desc = sqltable.FieldList[i];

				if (desc.Selected)
				{
					if (context.UseQ)
					{
						strField = desc.SqlGridColName;
					}
					else
					{
						strField = desc.Name;

						if (sqltable.TableNameAs != null)
						{
							strField = desc.SqlGridColName;
						}
					}

					// XML descriptors are tested before the string branch and store their Text, or
					// DBNull when NullValue_Actual is set.
					if (desc is ExtCore_DescXml)
					{
						_descxml = (ExtCore_DescXml)desc;

						if (_descxml.NullValue_Actual)
						{
							this.sqltable.drow[strField] = Convert.DBNull;
						}
						else
						{
							this.sqltable.drow[strField] = _descxml.Text;
						}
					}
					else if (desc is ExtCore_DescString)
					{
						if (desc is ExtCore_DescXml)
						{
							throw new ExtCore_Exception(null);
						}

						_descstr = (ExtCore_DescString)desc;
						
						// Strings that have a GetValue delegate are skipped here and filled in the
						// second pass below.
						if(_descstr.GetValue != null) { continue; }

						// Encrypted strings are stored as bytes, which matches the byte[] column
						// type chosen in CreateDataTable_Detail.
						if (_descstr.Encrypt)
						{
							this.sqltable.drow[strField] = _descstr.EncryptedBytes;
						}
						else
						{
							this.sqltable.drow[strField] = _descstr.Text;
						}
					}
					else if (desc is ExtCore_DescBool)
					{
						// Bool and decimal values are always written as data. Integer, long, date
						// and image values write DBNull when NullValue_Actual is set.
						_descbool = (ExtCore_DescBool)desc;
						this.sqltable.drow[strField] = _descbool.Data;
					}
					else if (desc is ExtCore_DescDecimal)
					{
						_descdecimal = (ExtCore_DescDecimal)desc;
						this.sqltable.drow[strField] = _descdecimal.Data;
					}
					else if (desc is ExtCore_DescInteger)
					{
						_descint = (ExtCore_DescInteger)desc;

						if (_descint.NullValue_Actual)
						{
							this.sqltable.drow[strField] = Convert.DBNull;
						}
						else
						{
							this.sqltable.drow[strField] = _descint.Data;
						}

					}
					else if (desc is ExtCore_DescLong)
					{
						_desclong = (ExtCore_DescLong)desc;

						if (_desclong.NullValue_Actual)
						{
							this.sqltable.drow[strField] = Convert.DBNull;
						}
						else
						{
							this.sqltable.drow[strField] = _desclong.Data;
						}
					}
					else if (desc is ExtCore_DescDateTime)
					{
						_descdatetime = (ExtCore_DescDateTime)desc;

						if (_descdatetime.NullValue_Actual)
						{
							this.sqltable.drow[strField] = Convert.DBNull;
						}
						else
						{
							this.sqltable.drow[strField] = _descdatetime.Data;
						}
					}
					else if (desc is ExtCore_DescImage)
					{
						_descimage = (ExtCore_DescImage)desc;

						if (_descimage.NullValue_Actual)
						{
							this.sqltable.drow[strField] = Convert.DBNull;
						}
						else
						{
							this.sqltable.drow[strField] = _descimage.Data;
						}
					}
					else
					{
						throw new ExtCore_Exception("Unexpected descriptor type");
					}
				}
			}

			// The second pass fills the strings computed by GetValue. It runs after every plain
			// field of this table has been written to the row.
			for (int i = 0; i < sqltable.FieldList.Count; i++)
			{
				desc = sqltable.FieldList[i];

				if (desc.Selected)
				{
					if (context.UseQ)
					{
						strField = desc.SqlGridColName;
					}
					else
					{
						strField = desc.Name;

						if (sqltable.TableNameAs != null)
						{
							strField = sqltable.TableNameAs + desc.Name;
						}
					}

					if (desc is ExtCore_DescString)
					{
						_descstr = (ExtCore_DescString)desc;
						if (_descstr.GetValue == null) { continue; }

						this.sqltable.drow[strField] = _descstr.GetValue();
						continue;
					}
				}
			}

			// Joined tables are handled only after both passes for this table are done.
			for (int i = 0; i < sqltable.JoinList.Count; i++)
			{
				join = sqltable.JoinList[i];
				CreateDataRow_Detail(join.sqltable);
			}
		}

		/// <summary>
		/// Works only in load-extra mode. It fills only selected fields that are not yet Loaded and
		/// addresses each column by its DataTableCol index.
		/// </summary>
		public override void CreateDataRow_DetailExtra(ExtCore_SqlTable sqltable, ref bool flgDynamic)
		{
			if (this.sqltable.LoadExtraMode == false)
			{
				throw new ExtCore_Exception("not in load-extra mode");
			}

			ExtCore_DescObj desc;
			ExtCore_DescString _descstr;
			ExtCore_DescBool _descbool;
			ExtCore_DescDecimal _descdecimal;
			ExtCore_DescInteger _descint;
			ExtCore_DescLong _desclong;
			ExtCore_DescDateTime _descdatetime;
			ExtCore_DescImage _descimage;
			ExtCore_SqlJoin join;

			for (int i = 0; i < sqltable.FieldList.Count; i++)
			{
				desc = sqltable.FieldList[i];

				if (desc.Selected)
				{
					if (!desc.Loaded)
					{
						if (desc is ExtCore_DescString)
						{
							_descstr = (ExtCore_DescString)desc;

							// Computed strings are not written here. Instead, flgDynamic is set to
							// true, and it is never set back to false, so the caller has to start
							// it at false.
							if (_descstr.GetValue != null)
							{
								flgDynamic = true;
							}
							else if (_descstr.Encrypt)
							{
								this.sqltable.drow[_descstr.DataTableCol] = _descstr.EncryptedBytes;
							}
							else
							{
								this.sqltable.drow[desc.DataTableCol] = _descstr.Text;
							}
						}
						else if (desc is ExtCore_DescBool)
						{
							_descbool = (ExtCore_DescBool)desc;
							this.sqltable.drow[desc.DataTableCol] = _descbool.Data;
						}
						else if (desc is ExtCore_DescDecimal)
						{
							_descdecimal = (ExtCore_DescDecimal)desc;
							this.sqltable.drow[desc.DataTableCol] = _descdecimal.Data;
						}
						else if (desc is ExtCore_DescInteger)
						{
							_descint = (ExtCore_DescInteger)desc;

							if (_descint.NullValue_Actual)
							{
								this.sqltable.drow[desc.DataTableCol] = Convert.DBNull;
							}
							else
							{
								this.sqltable.drow[desc.DataTableCol] = _descint.Data;
							}

						}
						else if (desc is ExtCore_DescLong)
						{
							_desclong = (ExtCore_DescLong)desc;

							if (_desclong.NullValue_Actual)
							{
								this.sqltable.drow[desc.DataTableCol] = Convert.DBNull;
							}
							else
							{
								this.sqltable.drow[desc.DataTableCol] = _desclong.Data;
							}
						}
						else if (desc is ExtCore_DescDateTime)
						{
							_descdatetime = (ExtCore_DescDateTime)desc;

							if (_descdatetime.NullValue_Actual)
							{
								this.sqltable.drow[desc.DataTableCol] = Convert.DBNull;
							}
							else
							{
								this.sqltable.drow[desc.DataTableCol] = _descdatetime.Data;
							}
						}
						else if (desc is ExtCore_DescImage)
						{
							_descimage = (ExtCore_DescImage)desc;

							if (_descimage.NullValue_Actual)
							{
								this.sqltable.drow[desc.DataTableCol] = Convert.DBNull;
							}
							else
							{
								this.sqltable.drow[desc.DataTableCol] = _descimage.Data;
							}
						}
						else
						{
							throw new ExtCore_Exception("Unexpected descriptor type");
						}
					}
				}
			}

			for (int i = 0; i < sqltable.JoinList.Count; i++)
			{
				join = sqltable.JoinList[i];
				CreateDataRow_DetailExtra(join.sqltable, ref flgDynamic);
			}
		}

		/// <summary>
		/// Runs once: a non-null datalistsql means the table has already been built.
		/// </summary>
		public override void CreateDataTable()
		{
			if (datalistsql != null) { return; }

			this.datalistsql = new ExtCore_DataList_Sql(this.context);
			this.datalistsql.dataprovider = this;
			this.datalistsql.sqltable = this.sqltable;

			this.datalistsql.Initialize();

			DataColumn dc;
			ExtCore_SqlJoin join;

			// Adds NextDataTableColumn unnamed columns first. The optional Tag column comes after
			// them, so its index equals NextDataTableColumn.
			for (int i = 0; i < sqltable.NextDataTableColumn; i++)
			{
				dc = new DataColumn();
				this.dtable.Columns.Add(dc);
			}

			if (sqltable.ProvideTagInDataRow)
			{
				dc = new DataColumn();
				this.dtable.Columns.Add(dc);

				dc.ColumnName = "Tag";
				dc.DataType = typeof(object);
			}

			this.CreateDataTable_Detail(sqltable);

			// CreateDataTable_Detail already recurses into joins. The ColumnCreated flag makes
			// this second visit to the same columns do nothing.
			for (int i = 0; i < sqltable.JoinList.Count; i++)
			{
				join = sqltable.JoinList[i];
				CreateDataTable_Detail(join.sqltable);
			}

			this.dset.Tables.Add(this.dtable);
		}

		/// <summary>
		/// Names, captions and types the column at each selected descriptor's DataTableCol index.
		/// ColumnCreated makes sure each column is set up only once.
		/// </summary>
		public void CreateDataTable_Detail(ExtCore_SqlTable sqltable)
		{
			ExtCore_DescObj desc;
			ExtCore_DescInteger _descint;
			DataColumn dc;
			ExtCore_SqlJoin join;

			for (int i = 0; i < sqltable.FieldList.Count; i++)
			{
				desc = sqltable.FieldList[i];

				if (desc.Selected && desc.ColumnCreated == false)
				{
					dc = this.dtable.Columns[desc.DataTableCol];

					if (context.UseQ)
					{
						dc.ColumnName = desc.SqlGridColName;
					}
					else
					{
						if (sqltable.TableNameAs == null)
						{
							dc.ColumnName = desc.Name;
						}
						else
						{
							dc.ColumnName = desc.SqlGridColName;
						}
					}

					dc.Caption = desc.GetQualifiedDisplayLabel();

					if (desc is ExtCore_DescString)
					{
						if (((ExtCore_DescString)desc).Encrypt) { dc.DataType = typeof(byte[]); }
						else { dc.DataType = typeof(string); }
					}
					else if (desc is ExtCore_DescBool) { dc.DataType = typeof(bool); }
					else if (desc is ExtCore_DescDecimal) { dc.DataType = typeof(decimal); }
					else if (desc is ExtCore_DescInteger)
					{
						_descint = (ExtCore_DescInteger)desc;

						// A Size of 1 maps to byte and a Size of 2 maps to short. Any other Size,
						// for example 4, maps to int.
						if(_descint.Size == 1) { dc.DataType = typeof(byte); }
						else if(_descint.Size == 2) { dc.DataType = typeof(short); }
						else { dc.DataType = typeof(int); }
					}
					else if (desc is ExtCore_DescLong)
					{
						ExtCore_DescLong _desclong = (ExtCore_DescLong)desc;
						dc.DataType = typeof(long);
					}
					else if (desc is ExtCore_DescDateTime) { dc.DataType = typeof(DateTime); }
					else if (desc is ExtCore_DescImage) { dc.DataType = typeof(byte[]); }
					else if (desc is ExtCore_DescXml) { dc.DataType = typeof(string); }
					else
					{
						throw new ExtCore_Exception("Unexpected descriptor type = " + desc.GetType()?.ToString());
					}

					desc.ColumnCreated = true;
				}
			}

			for (int i = 0; i < sqltable.JoinList.Count; i++)
			{
				join = sqltable.JoinList[i];
				CreateDataTable_Detail(join.sqltable);
			}
		}

		/// <summary>
		/// Defines indexes on first use and creates them at most once per table. It returns (true,
		/// results) only if at least one index reports being created, and (false, null) otherwise.
		/// </summary>
		public override (bool flgCreated, List<string> list) CreateIndexes(ExtCore_SqlConn sqlconn, bool flgConditonal = false)
		{
			if (sqltable.IndexesCreated == true)
			{
				return (false, null);
			}

			if (sqltable.IndexesDefined == false)
			{
				sqltable.DefineIndexes();

				sqltable.IndexesDefined = true;
			}

			ExtCore_SqlIndex sqlindex;
			List<string> indexResults = new List<string>();

			if (sqltable.Indexes != null)
			{
				for (int i = 0; i < sqltable.Indexes.Count; i++)
				{
					sqlindex = sqltable.Indexes[i];
					var (flgCreated, strResult) = sqltable.SqlCreateIndex(sqlconn, sqlindex, flgConditonal);

					if(flgCreated)
					{
						indexResults.Add(strResult);
					}
				}
			}

			// This flag is set even when nothing was created. If SqlCreateIndex throws, the flag
			// stays false and a later call will try again.
			sqltable.IndexesCreated = true;

			if (indexResults.Count > 0)
			{
				return (true, indexResults);
			}
			else
			{
				return (false, null);
			}
		}

		/// <summary>
		/// The descriptor must belong to this table. Each row of dtable is loaded in turn and its
		/// Text is collected, so an empty table returns an empty list.
		/// </summary>
		public override List<string> CreateList(ExtCore_DescString descstr)
		{
			List<string> list = new List<string>();

			if (descstr.OwnerTable != this.sqltable)
			{
				throw new ExtCore_Exception(null);
			}

			for (int i = 0; i < this.dtable.Rows.Count; i++)
			{
				this.sqltable.GetData(i);
				list.Add(descstr.Text);
			}

			return list;
		}

		public string CreateTrigger_DeclareDeletedVariables(string strCommand, List<ExtCore_DescObj> descriptorList)
		{
			if (this.sqltable.PropertyDescriptorsCreated == false)
			{
				throw new ExtCore_Exception(null);
			}

			string strDecl;
			ExtCore_DescObj desc;
			ExtCore_DescString _descstr;
			ExtCore_DescDecimal _descdec;

			for (int i = 0; i < descriptorList.Count; i++)
			{
				desc = descriptorList[i];

				if (desc.Retired || desc.Legacy || desc.Derivation != null || desc.Handler_GetDerivation != null || desc.Handler_GetDerivationAdditional != null)
				{
					continue;
				}

				strDecl = "DECLARE @DEL_" + desc.Name + " ";

				if (desc is ExtCore_DescXml)
				{
					_ = (ExtCore_DescXml)desc;
					strDecl += "xml";
				}
				else if (desc is ExtCore_DescString)
				{
					_descstr = (ExtCore_DescString)desc;

					// A MaxLength above 8000 gives varchar(max), 256 to 8000 gives varchar(8000),
					// and anything lower gives varchar(255). For example, a MaxLength of 300
					// declares varchar(8000).
					if (_descstr.MaxLength > 8000)
					{
						strDecl += "varchar(max)";
					}
					else if (_descstr.MaxLength > 255)
					{
						strDecl += "varchar(8000)";
					}
					else
					{
						strDecl += "varchar(255)";
					}
				}
				else if (desc is ExtCore_DescBool)
				{
					_ = (ExtCore_DescBool)desc;
					strDecl += "bit";
				}
				else if (desc is ExtCore_DescDecimal)
				{
					_descdec = (ExtCore_DescDecimal)desc;

					// Up to 4 decimal places uses money. More places use the descriptor's own
					// precision, so Precision 18 with 6 places declares decimal(18,6).
					if (_descdec.DecimalPositions <= 4)
					{
						strDecl += "money";
					}
					else
					{
						strDecl += "decimal(" + _descdec.Precision + "," + _descdec.DecimalPositions + ")";
					}
				}
				else if (desc is ExtCore_DescInteger)
				{
					_ = (ExtCore_DescInteger)desc;
					strDecl += "int";
				}
				else if (desc is ExtCore_DescLong)
				{
					_ = (ExtCore_DescLong)desc;
					strDecl += "bigint";
				}
				else if (desc is ExtCore_DescDateTime)
				{
					ExtCore_DescDateTime _descdatetime = (ExtCore_DescDateTime)desc;
					strDecl += "datetime";
				}
				else if (desc is ExtCore_DescImage)
				{
					_ = (ExtCore_DescImage)desc;
					continue;
				}
				else
				{
					throw new ExtCore_Exception(null);
				}

				strCommand += strDecl + "\n";
			}

			return strCommand;
		}
	}
}
