using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ExtCore
{
	public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
	{
		public void SqlFillExtra(ExtCore_SqlConn sqlconn)
		{
			int IndexOfRow = 0;
			int iProgressStepCounter = 0;
			int RecordCount = 0;
			string strOriginalText = "";
			var startConnection = false;
			int existingRow = -1;

			if (sqltable.LoadExtraMode == false)
			{
				throw new ExtCore_Exception("not in load-extra mode");
			}

			if (sqltable.GridControl != null)
			{
				strOriginalText = sqltable.GridControl.CaptionText;
			}

			try
			{
				if (sqltable.formOwner != null && sqltable.formOwner != null)
				{
					sqltable.formOwner.Enabled = false;
				}

				if (sqltable.GridControl != null)
				{
					sqltable.GridControl.CaptionText = "Requesting record count, please wait...";
					sqltable.GridControl.Enabled = false;
				}

				if (sqltable.DoEvents) context.global.DoEvents();

				RecordCount = 0;
				if (sqltable.ShowProgressBarDuringLoad)
				{
					RecordCount = sqltable.dtable.Rows.Count;
				}

				if (sqltable.DoEvents) context.global.DoEvents();

				if (sqlconn == null)
				{
					LockPrimaryConnection(ref sqlconn);
					startConnection = true;
				}

				if (RecordCount > 500)
				{
					sqltable.ProgressOpen(RecordCount);
					sqltable.ProgressControlSet.SetValue(IndexOfRow);
					sqltable.ProgressControlSet.SetStep(10);
					sqltable.ProgressControlSet.SetText("Retrieving additional data columns: " + IndexOfRow.ToString() + " of " + RecordCount.ToString() + " records received.");
					sqltable.ProgressStep();
				}
				else
				{
					if (sqltable.ProgressControlSet != null)
					{
						sqltable.ProgressControlSet.SetValue(IndexOfRow);
						sqltable.ProgressControlSet.SetStep(10);
						sqltable.ProgressControlSet.SetText("Retrieving additional data columns: " + IndexOfRow.ToString() + " of " + RecordCount.ToString() + " records received.");
					}
				}

				sqltable.CancelLoad = false;
				if (sqltable.TopWasSelectedOnInitialSearch)
				{
					int NewTopCount = sqltable.dtable.Rows.Count + 100;
					sqltable.strTop = NewTopCount.ToString();
				}

				sqltable.PrepareSearchResults(sqlconn);
				OpenReader(sqlconn);

				try
				{
					if (sqltable.GridControl != null)
					{
						sqltable.GridControl.CaptionText = "Retrieving additional data columns...";
						DateTime dtmLastUpdateText = DateTime.Now;
						dtmLastUpdateText.AddMilliseconds(500);
					}

					if (sqltable.DoEvents) context.global.DoEvents();
					sqltable.dtable.BeginLoadData();
					DateTime dtmStart = DateTime.Now;

					sqltable.SqlInitialize();

					while (sqltable.ReadNext(sqlconn))
					{
						sqltable.drow = sqltable.FindRow_Alt2(ref existingRow, sqltable.descintegerIdentity.Data);
						if (sqltable.drow != null)
						{
							sqltable.drow.BeginEdit();

							var criteriaMet = false;
							sqltable.CreateDataRow_DetailExtra(sqltable, ref criteriaMet);
							if (criteriaMet)
							{
								sqltable.GetData(sqltable.drow);

								for (var fld = 0; fld < sqltable.IncrementalSelectList.Count; fld++)
								{
									var e = (sqltable.IncrementalSelectList[fld]);
									if (e.SelectCol != fld)
									{
										throw new ExtCore_Exception("mismatch of SelectCol transfer");
									}

									if (e is ExtCore_DescString)
									{
										var src = (ExtCore_DescString)e;
										if (src.GetValue != null)
										{
											sqltable.drow[e.DataTableCol] = src.GetValue();
										}
									}
								}
							}

							sqltable.drow.EndEdit();
							IndexOfRow += 1;
							iProgressStepCounter += 1;

							if (sqltable.ProgressControlSet != null)
							{
								if (sqltable.ProgressForm == null)
								{
									if (sqltable.CancelLoad)
									{
										sqltable.EnsureDataPresentCancelled = true;
										break;
									}
								}
								else
								{
									if (sqltable.ProgressForm.Cancel)
									{
										sqltable.EnsureDataPresentCancelled = true;
										break;
									}
								}

								if (iProgressStepCounter == 10)
								{
									sqltable.ProgressStep();
									sqltable.ProgressControlSet.SetText("Additional data columns for " + IndexOfRow.ToString() + " of " + RecordCount.ToString() + " records received.");
									iProgressStepCounter = 0;
								}
							}
							else
							{
								if (iProgressStepCounter == 100)
								{
									DateTime dtmEnd = DateTime.Now;
									TimeSpan ts = (dtmEnd - dtmStart);
									double recordsPerSecond = IndexOfRow / ts.TotalSeconds;
									int secondsRemaining = (int)((RecordCount - IndexOfRow) / recordsPerSecond);
									if (secondsRemaining > 0)
									{
										sqltable.ProgressOpen(RecordCount);
										sqltable.ProgressControlSet.SetValue(IndexOfRow);
										sqltable.ProgressControlSet.SetStep(10);
										sqltable.ProgressControlSet.SetText("Additional data columns for " + IndexOfRow.ToString() + " of " + RecordCount.ToString() + " records received.");
									}
									iProgressStepCounter = 0;
								}
							}

							if (sqltable.DoEvents) context.global.DoEvents();
						}
					}
				}
				catch (Exception e)
				{
					sqltable.EnsureDataPresentCancelled = true;
					throw e;
				}
				finally
				{
					CloseReader(sqlconn);
					sqltable.strTop = "";
					sqltable.drow = null;
					sqltable.SqlInitialize();
					sqltable.dtable.EndLoadData();
					sqltable.dtable.AcceptChanges();
					if (!sqltable.EnsureDataPresentCancelled)
					{
						sqltable.MarkAsLoaded(sqltable);
					}
				}
			}
			finally
			{
				if (sqltable.ProgressForm != null) sqltable.ProgressClose();
				sqltable.ProgressControlSet = null;
				sqltable.CancelLoad = false;

				if (startConnection) UnlockPrimaryConnection(ref sqlconn);
				if (sqltable.GridControl != null)
				{
					sqltable.GridControl.CaptionText = strOriginalText;
					sqltable.GridControl.Enabled = true;
				}
				if (sqltable.formOwner != null && sqltable.formOwner != null)
				{
					sqltable.formOwner.Enabled = true;
				}
			}
		}


		public void SqlFillList(ExtCore_SqlConn sqlconn)
		{
			int RowsExpected, rowFound;
			rowFound = 0;
			int iProgressStepCounter = 0;
			DateTime dtmStart = DateTime.Now;

			DateTime dtmTimeSQLSubmittedThisTime = DateTime.Now;

			var lockedPrimary = false;
			if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
			{
				SqlFillList_Desktop(sqlconn); // handle this specially.  We need to read the progress bar interval from the desktop ExtCore_Global, so take this out of the .net standard library.
				return;
			}

			if (sqltable.LoadExtraMode)
			{
				throw new ExtCore_Exception("in load-extra mode");
			}

			context.global.DoEvents();

			RowsExpected = sqltable.GetCountNet20(sqlconn, out int SPID);
			sqltable.SPID = SPID;
			if (RowsExpected > context.global.LoadDialogThreshold)
			{
				context.global.DoEvents();
				// The calling routine is expected to have started a load dialog to read in the initial part of the load.  From there the code will call SqlFillList again.
				return;
			}

			context.global.DoEvents();

			if (sqlconn == null)
			{
				LockPrimaryConnection(ref sqlconn);
				lockedPrimary = true;
			}

			OpenReader(sqlconn);
			try
			{
				if (sqltable.DoEvents) context.global.DoEvents();
				sqltable.dtable.BeginLoadData();
				DateTime dtmStart2 = DateTime.Now;

				while (sqltable.ReadNext(sqlconn))
				{
					sqltable.CreateDataRow();
					rowFound += 1;
					iProgressStepCounter += 1;
				}
				sqltable.dtable.EndLoadData();
				sqltable.dtable.AcceptChanges();
				sqltable.MarkAsLoaded(sqltable);
			}
			finally
			{
				try
				{
					if (sqltable.sqldatareader != null)
					{
						sqltable.CloseReader(sqlconn);
					}
				}
				catch (Exception)
				{
					;
				}

				if (lockedPrimary)
				{
					UnlockPrimaryConnection(ref sqlconn);
				}
			}
		}

		public void SqlFillList_AutoRefresh(ExtCore_SqlConn sqlconn)
		{
			// used to override the data with updated data in the same row.

			if (sqltable.LoadExtraMode)
			{
				throw new ExtCore_Exception("in load-extra mode");
			}

			if (sqlconn == null)
			{
				throw new ExtCore_Exception("sqlconn==null");
			}

			OpenReader(sqlconn);
			try
			{
				sqltable.dtable.BeginLoadData();

				while (sqltable.ReadNext(sqlconn))
				{
					sqltable.CreateDataRow();
				}
				sqltable.dtable.EndLoadData();
				sqltable.dtable.AcceptChanges();
				sqltable.MarkAsLoaded(sqltable);
			}
			finally
			{
				CloseReader(sqlconn);
			}
		}


		public void SqlFillList_Desktop(ExtCore_SqlConn sqlconn)
		{
			// this routine only gets called on desktop
			int RowsExpected;

			if (sqltable.LoadExtraMode)
			{
				throw new ExtCore_Exception("in load-extra mode");
			}

			if (sqltable.GridControl != null)
			{
				sqltable.GridControl.CaptionText = sqltable.GetDBQualifier() + "Requesting record count, please wait...";
				context.global.DoEvents();
			}

			RowsExpected = sqltable.GetCountNet20(sqlconn, out int SPID);
			sqltable.SPID = SPID;
			if (RowsExpected == 0)
			{
				return;
			}

			if (sqltable.GridControl != null)
			{
				sqltable.GridControl.CaptionText = sqltable.GetDBQualifier() + RowsExpected.ToString() + " records found.  Starting load dialog...";
				context.global.DoEvents();
			}

			var sqlfill = context.global.Delegate_GetICompactSqlFill(context, null);
			sqlfill.sqltable = sqltable;
			sqlfill.sqlconn = sqlconn;
			sqlfill.RowsInSelection = RowsExpected;
			sqlfill.LaunchAsModalDialog_Core();
			sqlfill.FreeResources(); // this needs to be called since this code isn't part of the .net standard library
		}

		public override int SqlGetCount(ExtCore_SqlConn sqlconn)
		{
			// This is a simple version of the count, that just gets the number of rows in the table.  Note the it doesn't respect any TOP arguments.

			string rstrSql = "SELECT COUNT(*) FROM " + sqltable.TableName;

			object obj = sqltable.sqldatabase.ExecuteScalar(sqlconn, rstrSql);
			if (!(obj is int))
			{
                {
                    var ex = new ExtCore_Exception(string.Format("Unexpected object type = \"{0}\"", obj.GetType()));
                    throw ex;
                }
            }

			var result = (int)obj;
			return result;
		}

		public override void SqlInsert(ExtCore_SqlConn sqlconn)
		{
			SqlInsert(sqlconn, false);
		}

		public override void SqlInsert(ExtCore_SqlConn sqlconn, bool flgIfNotExists)
		{
			ExtCore_DescObj fld;
			ExtCore_DescString fldString;
			ExtCore_DescBool fldBool;
			ExtCore_DescDecimal fldDecimal;
			ExtCore_DescInteger fldInteger;
			ExtCore_DescLong fldLong;
			ExtCore_DescXml fldXml;
			ExtCore_DescDateTime fldDateTime;
			ExtCore_DescImage fldImage;

			SqlDataReader sqlreader = null;
			SqlParameter pa;
			string ColName;
			string strParam;
			SqlCommand sqlcmd = null;

			string strSql;
			string strSql2 = "";
			string strSql2Values = "";
			object objValue;
			bool flgNullAll = true;
			bool flgOwnSqlConnection = false;

			bool replacePrefixWithTableName;
			string debugMessage = "";

			if (sqltable.InsertFieldList != null)
			{
				// This routine mimics SqlInsert, except that we operate from a Query Cursor.  
				SqlInsert_ForUseByImportFunction(sqlconn, flgIfNotExists);
				return;
			}

			if (sqldatabase == null)
			{
				throw new ExtCore_Exception("sqldatabase not set in SqlTable.");
			}

			sqltable.VerifyValidForUpdateOperations();

			if (sqlconn == sqldatabase.sqlconnPrimary && sqldatabase.BatchBuffer != null)
			{
				throw new ExtCore_Exception("Direct sqlinsert not allowed while in batch transaction mode.");
			}

			if (sqltable.TableName.Length == 8 && sqltable.TableName.StartsWith("TB"))
			{
				replacePrefixWithTableName = false;
			}
			else if (sqltable.TableName == "TB005181" || sqltable.TableName == "tblPosition") // This is the Driver Position in the Roster Module
			{
				replacePrefixWithTableName = false;
			}
			else if (sqltable.TableName.StartsWith("tb"))
			{
				replacePrefixWithTableName = false;
			}
			else
			{
				replacePrefixWithTableName = true; // convert "HealthCheckTable_Id" to "Id"
			}

			if (sqlconn == null)
			{
				LockPrimaryConnection(ref sqlconn);
				flgOwnSqlConnection = true;
			}

			try
			{
				if (sqldatabase.TransactionActive)
				{
					if (sqlconn != sqldatabase.sqlconnPrimary)
					{
						throw new ExtCore_Exception("Attempt to update on non-transaction connection.");
					}

					if (sqlconn == sqldatabase.sqlconnPrimary)
					{
						if (sqldatabase.TransactionBatchMode)
						{
							throw new ExtCore_Exception("Operation not allowed while in batch audit transaction.");
						}
					}
				}

				sqlcmd = sqldatabase.GetCommand(sqlconn);
				for (int i = 0; i < sqltable.FieldList.Count; i++)
				{
					fld = sqltable.FieldList[i];

					if (fld.NullValue_Actual)
						continue;

					if (!sqltable.IdentityInsert)
					{
						if (fld == sqltable.descintegerIdentity || fld == sqltable.desclongIdentity)
							continue;
					}

					// exclude the fields with a Derivation, since those self obtain their value
					// at field init time.
					if (fld.Derivation != null) continue;
					if (fld.Handler_GetDerivation != null) continue;
					if (fld.Handler_GetDerivationAdditional != null) continue;

					// if string field exclude when nothing was entered
					if (fld is ExtCore_DescString)
					{
						fldString = (ExtCore_DescString)fld;

						if (fldString.Encrypt)
						{
							if (fldString.EncryptedBytes.Length == 0) continue;
						}
						else
						{
							// If no SourceSQLVarName (used for Bulk Copy), we never write an empty string field to the 
							// Database, because this causes, 1E9 = Attempt to read or write protected memory.  This 
							// is often an indication that other memory is corrupt.  We bypass copying an empty string.
							if (fld.SourceSQLVarName == null && fldString.Text == "")
							{
								continue;
							}
						}
					}

					if (flgNullAll)
					{
						flgNullAll = false;
					}
					else
					{
						strSql2 += ",";
						strSql2Values += ",";
						if (sqltable.DebugOpt)
							debugMessage += ",";
					}

					// Write the name into the SQL set clause
					ColName = fld.Name;

					// Remove table name prefix for DevExpress ExtraDescRelationship
					if (replacePrefixWithTableName)
					{
						if (ColName.Length != 8 || ColName.Substring(0, 2) != "CL")
						{
							ColName = ColName.Substring(sqltable.TableName.Length + 1);
						}
					}

					strSql2 += ColName;

					// Write the value into the SQL set clause
					if (fld.SourceSQLVarName != null)
					{
						strSql2Values += fld.SourceSQLVarName;
					}
					else
					{
						strParam = "@" + ColName;
						strSql2Values += strParam;

						if (fld is ExtCore_DescXml)
						{
							fldXml = (ExtCore_DescXml)fld;
							if (fldXml.NullValue_Actual)
							{
								objValue = System.DBNull.Value;
							}
							else
							{
								objValue = fldXml.Text;
							}
							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.Xml));
							pa.SourceColumn = ColName;
							pa.Value = objValue;
							if (sqltable.DebugOpt)
								debugMessage = debugMessage + ColName + "=" + objValue.ToString();
						}
						else if (fld is ExtCore_DescString)
						{
							if (fld is ExtCore_DescXml)
							{
								throw new ExtCore_Exception("");
							}
							else
							{
								fldString = (ExtCore_DescString)fld;
								if (fldString.Encrypt)
								{
									pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.Binary));
									pa.SourceColumn = ColName;
									pa.Value = fldString.EncryptedBytes;
								}
								else
								{
									pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.VarChar, fldString.Text.Length));
									pa.SourceColumn = ColName;
									pa.Value = fldString.Text;
									if (sqltable.DebugOpt)
										debugMessage = debugMessage + ColName + "=" + fldString.QuotedText;
								}
							}
						}
						else if (fld is ExtCore_DescBool)
						{
							fldBool = (ExtCore_DescBool)fld;
							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.Bit));
							pa.SourceColumn = ColName;
							pa.Value = fldBool.Data;
							if (sqltable.DebugOpt)
								debugMessage = debugMessage + ColName + "=" + fldBool.Data.ToString();
						}
						else if (fld is ExtCore_DescDecimal)
						{
							fldDecimal = (ExtCore_DescDecimal)fld;
							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.Decimal));
							pa.SourceColumn = ColName;
							pa.Value = fldDecimal.Data;
							if (sqltable.DebugOpt)
								debugMessage = debugMessage + ColName + "=" + fldDecimal.Data.ToString();
						}
						else if (fld is ExtCore_DescInteger)
						{
							fldInteger = (ExtCore_DescInteger)fld;
							if (fldInteger.NullAllowed)
							{
								if (fldInteger.NullValue)
								{
									objValue = System.DBNull.Value;
								}
								else
								{
									objValue = fldInteger.Data;
								}
							}
							else
							{
								objValue = fldInteger.Data;
							}

							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.Int));
							pa.SourceColumn = ColName;
							pa.Value = objValue;
							if (sqltable.DebugOpt)
								debugMessage = debugMessage + ColName + "=" + objValue.ToString();
						}
						else if (fld is ExtCore_DescLong)
						{
							fldLong = (ExtCore_DescLong)fld;
							if (fldLong.NullAllowed == true)
							{
								if (fldLong.NullValue_Actual)
								{
									objValue = System.DBNull.Value;
								}
								else
								{
									objValue = fldLong.Data;
								}
							}
							else
							{
								objValue = fldLong.Data;
							}

							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.BigInt));
							pa.SourceColumn = ColName;
							pa.Value = objValue;
							if (sqltable.DebugOpt)
								debugMessage = debugMessage + ColName + "=" + objValue.ToString();
						}
						else if (fld is ExtCore_DescDateTime)
						{
							fldDateTime = (ExtCore_DescDateTime)fld;
							if (fldDateTime.NullValue)
							{
								objValue = System.DBNull.Value;
							}
							else
							{
								objValue = fldDateTime.Data;
							}
							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.DateTime));
							pa.SourceColumn = ColName;
							pa.Value = objValue;
							if (sqltable.DebugOpt)
								debugMessage = debugMessage + ColName + "=" + objValue.ToString();
						}
						else if (fld is ExtCore_DescImage)
						{
							fldImage = (ExtCore_DescImage)fld;
							if (fldImage.NullValue_Actual)
							{
								objValue = System.DBNull.Value;
							}
							else
							{
								objValue = fldImage.Data;
							}
							pa = sqlcmd.Parameters.Add(new SqlParameter(strParam, SqlDbType.Binary));
							pa.SourceColumn = ColName;
							pa.Value = objValue;
							if (fldImage.NullValue_Actual == false)
							{
								if (fldImage.Data.Length < 1000000) // 1MB if less than that, set to 1MB.
								{
									pa.Size = 1000000;
								}
							}

							if (sqltable.DebugOpt)
							{
								debugMessage = debugMessage + ColName + "=";
								if (fldImage.NullValue_Actual)
								{
									debugMessage += "<null>";
								}
								else
								{
									debugMessage += "<image>";
								}
							}
						}
					}
				}

				if (flgNullAll)
				{
					strSql = "INSERT INTO " + sqltable.TableName + " DEFAULT VALUES";
				}
				else
				{
					strSql = "INSERT INTO " + sqltable.TableName + " WITH (ROWLOCK) (" + strSql2 + ") VALUES (" + strSql2Values + ")";
				}

				if (sqltable.desclongIdentity != null)
				{
					strSql += "\nSELECT SCOPE_IDENTITY()";
				}
				else if (sqltable.descintegerIdentity != null)
				{
					strSql += "\nSELECT SCOPE_IDENTITY()";
				}

				if (flgIfNotExists)
				{
					strSql = "IF NOT EXISTS (" + sqltable.strSelect + ") " + strSql;
				}

				sqlcmd.CommandText = strSql;
				sqlcmd.CommandTimeout = sqldatabase.CommandTimeout;
				DateTime TimeSQLWasSubmittedThisTime;
				try
				{
					sqldatabase.ElapsedTimeOpen(out TimeSQLWasSubmittedThisTime);
					sqlreader = sqlcmd.ExecuteReader();
					sqldatabase.ElapsedTimeClose(TimeSQLWasSubmittedThisTime);
				}
				catch (SqlException e)
				{
					if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
					{
						ExceptionDispatchInfo.Capture(e).Throw();
					}

					string strMessage;

					strMessage = e.GetMessage();
					strMessage = strMessage + "\n\nSQL=\n" + strSql;
					throw new ExtCore_OurSqlException(context, strMessage, e);
				}
				catch (Exception e)
				{
					if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
					{
						ExceptionDispatchInfo.Capture(e).Throw();
					}

					if (e.GetMessage().IndexOf("requires an open and available Connection") != -1)
					{
						sqlconn.Close();
						if (sqldatabase.TransactionActive && sqldatabase.TransactionBatchMode == false) // standard transaction.
						{
							sqldatabase.TransactionActive = false;
							sqldatabase.TransactionAudit = false;
							UnlockPrimaryConnection(ref sqlconn);
							string strMessage = e.GetMessage();
							strMessage += "\n\nThe error occurred while in non-batch transaction state, therefore error is unrecoverable.";
							strMessage = strMessage + "\n\nSQL=\n" + strSql + "\n\n" + e.StackTrace;
							throw new ExtCore_RestartTransactionException(context, strMessage, e);
						}

						try
						{
							sqlconn.Open();
						}
						catch (Exception)
						{
							throw new ExtCore_Exception("Unable to reestablish connection with server.");
						}

						try
						{
							sqldatabase.ElapsedTimeOpen(out TimeSQLWasSubmittedThisTime);
							sqlreader = sqlcmd.ExecuteReader();
							sqldatabase.ElapsedTimeClose(TimeSQLWasSubmittedThisTime);
						}
						catch (SqlException e2)
						{
							string strMessage;

							strMessage = e2.GetMessage();
							strMessage = strMessage + "\n\nSQL=\n" + strSql;
							throw new ExtCore_OurSqlException(context, strMessage, e2);
						}
					}
					else
					{
						throw new Exception(e.GetMessage());
					}
				}

				try
				{
					if (!sqltable.IdentityInsert)
					{
						try
						{
							if (sqltable.desclongIdentity != null)
							{
								sqlreader.Read();
								sqltable.desclongIdentity.Data = (long)((decimal)(sqlreader.GetValue(0)));
								sqltable.RecordIDLarge = sqltable.desclongIdentity.Data_Actual;
								sqltable.desclongIdentity.Modified = false;
							}
							else if (sqltable.descintegerIdentity != null)
							{
								sqlreader.Read();
								sqltable.descintegerIdentity.Data = (int)((decimal)(sqlreader.GetValue(0)));
								sqltable.RecordID = sqltable.descintegerIdentity.Data_Actual;
								sqltable.descintegerIdentity.Modified = false;
							}
						}
						catch (Exception e2)
						{
							ExtCore_RestartTransactionException xeRestartTransactionException = new ExtCore_RestartTransactionException(context, "Error when reading after insert", e2);
							throw xeRestartTransactionException;
						}
					}
				}
				finally
				{
					sqlcmd.Cancel();
					try
					{
						sqlreader.Close();
					}
					catch (Exception) {; }
					sqlreader.Dispose();
				}

				var RecordCount = sqlreader.RecordsAffected;
			}
			finally
			{
				if (flgOwnSqlConnection)
				{
					UnlockPrimaryConnection(ref sqlconn);
				}
			}
		}

		public override string SqlInsert_Batch()
		{
			ExtCore_DescObj fld;
			ExtCore_DescString fldString;
			ExtCore_DescBool fldBool;
			ExtCore_DescDecimal fldDecimal;
			ExtCore_DescInteger fldInteger;
			ExtCore_DescLong fldLong;
			ExtCore_DescDateTime fldDateTime;
			ExtCore_DescImage fldImage;
			string ColName;
			string strSql1 = "";
			string strSql2 = "";
			string strSql3;
			bool flgNullAll = true;

			string strRowLockPortion;

			bool replacePrefixWithTableName;
			string debugMessage = "";

			sqltable.VerifyValidForUpdateOperations();

			if (sqltable.TableName.Length == 8 && sqltable.TableName.StartsWith("TB"))
			{
				replacePrefixWithTableName = false;
			}
			else if (sqltable.TableName == "TB005181" || sqltable.TableName == "tblPosition") // This is the Driver Position in the Roster Module
			{
				replacePrefixWithTableName = false;
			}
			else if (sqltable.TableName.StartsWith("tb"))
			{
				replacePrefixWithTableName = false;
			}
			else
			{
				replacePrefixWithTableName = true; // convert "HealthCheckTable_Id" to "Id"
			}

			for (int i = 0; i < sqltable.FieldList.Count; i++)
			{
				fld = sqltable.FieldList[i];

				if (fld.NullValue_Actual)
					continue;

				if (!sqltable.IdentityInsert)
				{
					if (fld == sqltable.descintegerIdentity || fld == sqltable.desclongIdentity)
						continue;
				}

				// exclude the fields with a Derivation, since those self obtain their value
				// at field init time.
				if (fld.Derivation != null) continue;
				if (fld.Handler_GetDerivation != null) continue;
				if (fld.Handler_GetDerivationAdditional != null) continue;

				// if string field exclude when nothing was entered
				if (fld is ExtCore_DescString)
				{
					fldString = (ExtCore_DescString)fld;
					if (fldString.Encrypt == true)
					{
						throw new ExtCore_Exception("batch insert of encrypted fields not implemented yet");
					}
					if (fldString.Text == "") continue;
				}

				if (flgNullAll)
				{
					flgNullAll = false;
				}
				else
				{
					strSql1 += ",";
					strSql2 += ",";
					if (sqltable.DebugOpt)
						debugMessage += ",";
				}

				// Write the name into the SQL set clause
				ColName = fld.Name;

				// Remove table name prefix for DevExpress ExtraDescRelationship
				if (replacePrefixWithTableName == true)
				{
					if (ColName.Length != 8 || ColName.Substring(0, 2) != "CL")
					{
						ColName = ColName.Substring(sqltable.TableName.Length + 1);
					}
				}

				strSql1 += ColName;

				// Write the value into the SQL set clause
				if (fld is ExtCore_DescString)
				{
					fldString = (ExtCore_DescString)fld;
					strSql2 += fldString.SqlQuotedText;
					if (sqltable.DebugOpt)
						debugMessage = debugMessage + ColName + "=" + fldString.SqlQuotedText;
				}
				else if (fld is ExtCore_DescBool)
				{
					fldBool = (ExtCore_DescBool)fld;
					strSql2 += fldBool.SqlText;
					if (sqltable.DebugOpt)
						debugMessage = debugMessage + ColName + "=" + fldBool.SqlText;
				}
				else if (fld is ExtCore_DescDecimal)
				{
					fldDecimal = (ExtCore_DescDecimal)fld;
					strSql2 += fldDecimal.SqlText;
					if (sqltable.DebugOpt)
						debugMessage = debugMessage + ColName + "=" + fldDecimal.SqlText;
				}
				else if (fld is ExtCore_DescInteger)
				{
					fldInteger = (ExtCore_DescInteger)fld;
					strSql2 += fldInteger.SqlText;
					if (sqltable.DebugOpt)
						debugMessage = debugMessage + ColName + "=" + fldInteger.SqlText;
				}
				else if (fld is ExtCore_DescLong)
				{
					fldLong = (ExtCore_DescLong)fld;
					strSql2 += fldLong.SqlText;
					if (sqltable.DebugOpt)
						debugMessage = debugMessage + ColName + "=" + fldLong.SqlText;
				}
				else if (fld is ExtCore_DescDateTime)
				{
					fldDateTime = (ExtCore_DescDateTime)fld;
					strSql2 += fldDateTime.SqlText;
					if (sqltable.DebugOpt)
						debugMessage = debugMessage + ColName + "=" + fldDateTime.SqlText;
				}
				else if (fld is ExtCore_DescImage)
				{
					fldImage = (ExtCore_DescImage)fld;
					strSql2 += fldImage.SqlText;
					if (sqltable.DebugOpt)
					{
						debugMessage = debugMessage + ColName + "=";
						if (fldImage.NullValue_Actual)
						{
							debugMessage += "<null>";
						}
						else
						{
							debugMessage += "<image>";
						}
					}
				}
			}

			if (flgNullAll)
			{
				// This should not happen because this function is never called unless the 
				// primary key fields are present.
				return "";
			}
			else
			{
				strRowLockPortion = "ROWLOCK";
				if (sqltable.LockAtTableLevel) {
					strRowLockPortion = "TABLOCK";
				}

				strSql3 = "INSERT INTO " + sqltable.TableName + " WITH (" + strRowLockPortion + ") (" + strSql1 + ") VALUES (" + strSql2 + ")\n";

				return strSql3;
			}

		}

	}
}
