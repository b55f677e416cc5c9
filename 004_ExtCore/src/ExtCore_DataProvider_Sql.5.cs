/*
 * Implements the SQL Server side of the data provider's reader, schema and delete operations for
 * one table. Reader openers run the table's SELECT on a connection: the basic path polls an async
 * execute with cancellation and reconnect handling, the bulk path polls without cancellation, and
 * the proc path executes synchronously. The schema methods turn the table's field descriptors into
 * column fragments and join them into CREATE TABLE or ALTER TABLE statements. State is shared
 * through sqltable (command, reader, SQL text, WHERE parameters) and sqldatabase. The bulk and
 * proc openers hand the command and reader to the connection object, while the basic opener leaves
 * them on sqltable.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using System.Reflection;

namespace ExtCore
{
    public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
    {
		/// <summary>
		/// Runs sqltable.sqlcommand asynchronously and stores the reader on sqltable.sqldatareader.
		/// The inner loop polls the task, running DoEvents and killing the server session when
		/// cancellation is requested. The outer loop can close the connection, reconnect and run
		/// the same command again. After a kill, any reader is discarded and the method returns
		/// with sqltable.sqldatareader null. On other failures the command is canceled, any reader
		/// disposed and the exception rethrown.
		/// </summary>
		public override void OpenReader_Basic(ExtCore_SqlConn sqlconn)
		{
			// The concrete class is needed to inspect the native connection State after a failure.
			ExtCore_SqlConnection sqlconn_class = (ExtCore_SqlConnection) sqlconn;
			int					sqlrows;
			int					interval_to_wait;
			System.Threading.Tasks.Task<System.Data.SqlClient.SqlDataReader>	task;
			bool				boolCmdBroken = false;

			// Counts execution attempts; it is incremented before each attempt, so the first
			// attempt is logged as 1, and it is used only in the reconnect log message.
			sqlrows = 0;
			// The first wait uses the table's configured interval; once a wait ends unfinished it
			// drops to 10 ms and is not reset on a later attempt.
			interval_to_wait = sqltable.InitialWaitIntervalForOpenReader;

			if (sqldatabase == null)
				throw new ExtCore_Exception("sqldatabase missing.");

			try{
				for(;;){

					sqlrows ++;

					// execute command
					sqldatabase.ElapsedTimeOpen(out DateTime dtStart);
					task = sqldatabase.ExecuteReaderAsync(sqlconn, sqltable.sqlcommand);

					try{
						while(true){
							try{
								// Task.Wait(int) returns false on timeout, but throws when the
								// task faulted or was canceled; that case becomes an
								// ExtCore_Exception built from the inner exception's message,
								// which the handler below turns into a command cancel and rethrow.
								task.Wait(interval_to_wait);
							}catch(Exception exception){
								if(task.Exception != null)
									throw new ExtCore_Exception(task.Exception.InnerException.Message + "\n" + task.Exception.InnerException.Message);
								else
									throw new ExtCore_Exception(exception.GetMessage() + "\n" + exception.GetMessage());
							}
							// A completed task that did not run to completion raises an
							// ExtCore_Exception with a null message.
							if(task.IsCompleted){
								if(task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
									break;
								else
									throw new ExtCore_Exception(null);

							}else{
								interval_to_wait = 10;

								if(sqltable.DoEvents)
									this.context.global.DoEvents();

								// With no progress control set, cancellation comes from
								// sqltable.CancelLoad; otherwise it comes from the set's
								// CancelFlag. A kill needs a nonzero SPID; with CancelLoad set but
								// SPID 0, polling simply continues.
								if(sqltable.ProgressControlSet == null){
									if(sqltable.CancelLoad)
										if(sqltable.SPID != 0){
											sqltable.SqlKill(sqltable.SPID);
											// boolCmdBroken makes the SqlException handler swallow
											// errors caused by the kill and makes the code after
											// the loops discard the reader.
											boolCmdBroken = true;
											// Breaking out after a kill still reaches task.Result
											// below, which waits for the killed command to finish.
											break;
										}else
											continue;
								}else
									if(sqltable.ProgressControlSet.CancelFlag && sqltable.SPID != 0){
										sqltable.SqlKill(sqltable.SPID);
										boolCmdBroken = true;
										break;
									}
							}
						}
					}catch(System.Data.SqlClient.SqlException){
						if(!boolCmdBroken){
							try{
								sqltable.sqlcommand.Cancel();
							}catch(Exception){}
							sqltable.sqlcommand = null;
							throw;
						}
					}catch(Exception){
						try{
							sqltable.sqlcommand.Cancel();
						}catch(Exception){}
						sqltable.sqlcommand = null;
						throw;
					}

					// verify command was successfully executed
					try{
						// For a task that ran to completion this returns the reader; the break
						// then leaves the retry loop.
						sqltable.sqldatareader = task.Result;

						// must execute here due to reuse of sqltable.sqlcommand for next reconnect
						sqldatabase.ElapsedTimeClose(dtStart);
						break;
					}
					catch(Exception exception){
						// timeout error
						try{
							sqltable.sqlcommand.Cancel();
						}catch(Exception){}

						if(sqltable.sqldatareader != null){
							try{
								sqltable.sqldatareader.Close();
								sqltable.sqldatareader.Dispose();
							}catch(Exception){}
							sqltable.sqldatareader = null;
						}

						// Connection state selects the outcome. Broken is written to the event
						// log. Open means the error came from the command itself, so it is
						// rethrown. Any other state is treated as a connection failure: the
						// connection is closed and, for non-Dynamic, non-SqlProc types,
						// reestablished before the loop retries.
						if(sqlconn_class.sqlconnectionNative.State == System.Data.ConnectionState.Broken)
							ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc()
									, "\nsqlconn.State = Broken\nException:" + exception.GetMessage());

						if(sqlconn_class.sqlconnectionNative.State == System.Data.ConnectionState.Open)
							// this is a true command execution (or similar) error, and is not the result of a connection issue
							throw exception;

						// else exception is the result of a connection issue - close that stale connect, and then retry to establish a valid connection

						sqlconn.Close();

						ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc()
								, " - reconnecting, dbsource =" + sqldatabase.DatabaseNameProperty + " - attempt: " + sqlrows);

						// Dynamic and SqlProc connections are not reconnected here; the exception
						// propagates after the connection has been closed.
						if(sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
							throw;

						// After reconnecting, the for loop starts a new attempt with the same
						// sqltable.sqlcommand.
						sqldatabase.Reconnect(sqlconn);
					}
				}
			}catch(Exception){
				try{
					sqltable.sqlcommand.Cancel();
				}catch(Exception){}

				if(sqltable.sqldatareader != null){
					try{
						sqltable.sqldatareader.Close();
						sqltable.sqldatareader.Dispose();
					}catch(Exception){}
					sqltable.sqldatareader = null;
				}

				throw;
			}

			// After a kill, whatever reader was obtained is closed and disposed, and no stack
			// trace is recorded.
			if(boolCmdBroken){
				try{
					sqltable.sqlcommand.Cancel();
				}catch(Exception){}
				try{
					sqltable.sqldatareader.Close();
					sqltable.sqldatareader.Dispose();
				}catch(Exception){}
				sqltable.sqldatareader = null;
				return;
			}

			// save record of the opening of the reader
			sqldatabase.OpenReaderStackTrace = new ExtCore_StackTrace(context);
		}



		/// <summary>
		/// Builds a new command from the table's SELECT text and WHERE parameters, then runs it
		/// asynchronously with the same polling as OpenReader_Basic but without cancellation or
		/// reconnecting. It then hands the command and reader to sqlconn. The connection must be
		/// open and must not already hold a command or reader.
		/// </summary>
		public void OpenReader_Bulk(ExtCore_SqlConn sqlconn)
		{
			ExtCore_SqlConnection	sqlconn_class = (ExtCore_SqlConnection) sqlconn;
			System.Data.SqlClient.SqlCommand		sqlcommand = null;
			System.Data.SqlClient.SqlDataReader     sqldatareader = null;
			int						interval_to_wait;
			System.Threading.Tasks.Task<System.Data.SqlClient.SqlDataReader>	task;

			interval_to_wait = sqltable.InitialWaitIntervalForOpenReader;

			if(sqlconn == null)
				throw new ExtCore_Exception(null);

			if(!sqlconn.IsOpen())
				throw new SqlConnectionNotOpenException(context, "Sql connection not open");

			if(sqlconn.sqlcommand != null)
				throw new ExtCore_Exception("sqlconn.sqlcommand not null");

			if(sqlconn.sqldatareader != null)
				throw new ExtCore_Exception("sqlconn.sqldatareader not null");

			if(sqldatabase == null)
				throw new ExtCore_Exception("sqldatabase missing.");

			// SetSqlSelect runs before strSql and sqlparmlistWhere are read below.
			sqltable.SetSqlSelect();

			sqlcommand = sqldatabase.GetBulkCommand(sqlconn);
			sqlcommand.CommandText = sqltable.strSql;

			// Parameters are bound only when a WHERE list exists; otherwise the command has none.
			if(sqltable.sqlparmlistWhere != null)
				sqltable.sqlparmlistWhere.SetCommandParameters(sqlcommand);

			// execute command
			sqldatabase.ElapsedTimeOpen(out DateTime start);
			task = sqldatabase.ExecuteReaderAsync(sqlconn, sqlcommand);

			while(true){
				try{
					task.Wait(interval_to_wait);
				}catch(Exception exception){
					// For a faulted task, the command is cleaned up and the connection closed
					// before throwing; a close failure is swallowed so the task's error is what
					// surfaces. If Wait threw with no task exception, that exception is rethrown
					// unchanged.
					if(task.Exception != null){
						ExtCore_SqlConn.CleanupReader(sqlcommand, null);
						try{
							// fixes situation where sql timeout on select statement is causing problems with
							// subsequent select statement on same sql connection
							sqlconn.Close();
						}catch(Exception exception2){
							// no action, just create object for breakpoint and trace
							exception = exception2;
						}
						throw new ExtCore_Exception(task.Exception.InnerException.Message + "\n" + task.Exception.InnerException.Message);
					}else
						throw;
				}
				if(task.IsCompleted){
					if(task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion){
						break;
					}else{
						// Completion without RanToCompletion is reported as
						// SqlConnectionNotOpenException after cleaning up the command.
						ExtCore_SqlConn.CleanupReader(sqlcommand, null);

						throw new SqlConnectionNotOpenException(context, "task.Status != System.Threading.Tasks.TaskStatus.RanToCompletion");
					}
				}else{
					interval_to_wait = 10;

						// this has to be active for case 2671, run redoDocumentConversion on payroll (production, test), e.g., 48 hour run
						if(sqltable.DoEvents)
							context.global.DoEvents();
				}
			}
			// The task ran to completion, so Result returns the reader without blocking.
			sqldatareader = task.Result;

			sqldatabase.ElapsedTimeClose(start);

			// store the command and reader on the sqlconn object, which drives the lifetime of the sqlcommand and sqldatareader objects
			// SqlCommand and SqlDataReader objects are only disposed when the owning connection is disposed
			sqlconn.sqlcommand = sqlcommand;
			sqlconn.sqldatareader = sqldatareader;
		}



		/// <summary>
		/// Same checks, preparation and ownership handoff as OpenReader_Bulk, but it executes
		/// synchronously with ExecuteReader, so there is no polling, DoEvents or cancellation, and
		/// it does not check that the connection is open. On failure the command is canceled and
		/// the exception rethrown, and sqlconn is left without a command or reader.
		/// </summary>
		public override void OpenReader_SqlProc(ExtCore_SqlConn sqlconn)
        {
			if(sqlconn == null)
				throw new ExtCore_Exception(null);

			if(sqlconn.sqlcommand != null) throw new ExtCore_Exception("sqlconn.sqlcommand not null");
			if(sqlconn.sqldatareader != null) throw new ExtCore_Exception("sqlconn.sqldatareader not null");
			if(sqldatabase == null) throw new ExtCore_Exception("sqldatabase missing.");

			sqltable.SetSqlSelect();

			SqlCommand		sqlcommand = sqldatabase.GetBulkCommand(sqlconn);
			sqlcommand.CommandText = sqltable.strSql;

			if(sqltable.sqlparmlistWhere != null)
				sqltable.sqlparmlistWhere.SetCommandParameters(sqlcommand);

			SqlDataReader		sqldatareader;

			try{
				sqldatareader = sqlcommand.ExecuteReader();
			}catch(Exception){
				try{
					sqlcommand.Cancel();
				}catch(Exception){}
				throw;
			}

			// store the command and reader on the sqlconn object, which drives the lifetime of the sqlcommand and sqldatareader objects
			// SqlCommand and SqlDataReader objects are only disposed when the owning connection is disposed
			sqlconn.sqlcommand = sqlcommand;
			sqlconn.sqldatareader = sqldatareader;
		}


		
		/// <summary>
		/// Works only for SQL Server. It prepares the XML SELECT, obtains the primary connection
		/// through LockPrimaryConnection and creates sqltable's command on it. The result of
		/// ExecuteXmlReader is stored on sqltable as an XmlNodeReader. Other database types raise
		/// an exception.
		/// </summary>
		public override void OpenXmlReader()
        {
			ExtCore_SqlConn		sqlconn = null;

			sqltable.SetSqlSelectXml();

			if(sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer){

				this.LockPrimaryConnection(ref sqlconn);

				sqltable.sqlcommand = GetCommand(sqlconn);

				sqltable.xmlReader = (XmlNodeReader) sqltable.sqlcommand.ExecuteXmlReader();

			}else
				throw new ExtCore_Exception("Xml reader not supported for this database type");
        }
        
		 
		/// <summary>
		/// Removes drow from dtable and clears it. ActiveRowCount is decremented, and SqlInitialize
		/// called, only when the removed row was not already in the Deleted state.
		/// </summary>
		public override void RemoveCurrentDataRow()
		{
			// the following deletion method has significant memory savings, does not appear to require the expensive
			// rejectchanges call, provided that sqldataobject is not used to change the record from its base state

			if(this.drow.RowState == System.Data.DataRowState.Deleted){
				dtable.Rows.Remove(this.drow);
				this.drow = null;
			}else{
				dtable.Rows.Remove(this.drow);
				this.drow = null;

				dtable.ActiveRowCount --;
				sqltable.SqlInitialize();
			}
		}

		

		/// <summary>
		/// Builds one ALTER TABLE ... ADD statement with a comma-separated definition for each
		/// Selected descriptor in FieldList, checking each name with IsValidColumnName first. The
		/// statement is executed with 7200 passed as the third argument. Example: a non-null bool
		/// Flag and a nullable non-identity int Qty of Size 2 give "ALTER TABLE T ADD Flag bit
		/// DEFAULT 0 NOT NULL,Qty smallint".
		/// </summary>
		public override void SqlAlter(ExtCore_SqlConn sqlconn)
		{
			ExtCore_DescObj		descobj;
			string				strSql = "";
			bool				boolfirst = true;

			strSql = "ALTER TABLE " + sqltable.TableName + " ADD ";

			for(int cnt = 0; cnt < sqltable.FieldList.Count; cnt ++){

				descobj = (ExtCore_DescObj) sqltable.FieldList[cnt];

				if(descobj.Selected){

					if(!sqltable.IsValidColumnName(descobj.Name))
						throw new ExtCore_Exception("incorrect column name format \"" + descobj.Name + "\"");

					if(!boolfirst)
                    {
						strSql = strSql + ",";
					}
					boolfirst = false;

					// Type tests run from derived to base: XML is matched before string and
					// geography before image, so each descriptor reaches its own builder.
					if(descobj is ExtCore_DescXml)
						strSql += SqlCreate_XML((ExtCore_DescXml) descobj);
					else if(descobj is ExtCore_DescString){
						if(descobj is ExtCore_DescXml)
							throw new ExtCore_Exception("must place XML code before string code, since DescXml derives from DescString");

						strSql += SqlCreate_String((ExtCore_DescString) descobj);
					}else if(descobj is ExtCore_DescBool)
						strSql += SqlCreate_Bool((ExtCore_DescBool) descobj);
					else if(descobj is ExtCore_DescDecimal)
						strSql += SqlCreate_Decimal((ExtCore_DescDecimal) descobj);
					else if(descobj is ExtCore_DescGeography)
						strSql += SqlCreate_Geography((ExtCore_DescGeography) descobj);
					else if(descobj is ExtCore_DescInteger)
						strSql += SqlCreate_Integer((ExtCore_DescInteger) descobj);
					else if(descobj is ExtCore_DescLong)
						strSql += SqlCreate_Long((ExtCore_DescLong) descobj);
					else if(descobj is ExtCore_DescDateTime)
						strSql += SqlCreate_DateTime((ExtCore_DescDateTime) descobj);
					else if(descobj is ExtCore_DescImage){
						if(descobj is ExtCore_DescGeography)
							throw new ExtCore_Exception("must place geography code before image code, since DescGeography derives from DescImage");

						strSql += SqlCreate_Image((ExtCore_DescImage) descobj);
					}else
						throw new ExtCore_Exception("Unexpected descriptor type encountered.");
				}
			}


			sqldatabase.ExecuteNonQuery(sqlconn, strSql, 7200);

		}


		
		/// <summary>
		/// Acts only once the data table exists: it empties dtable, sets ActiveRowCount to 0, drops
		/// the current row and reinitializes sqltable.
		/// </summary>
		public override void SqlClear()
		{
			if(DataTableCreated){

				dtable.Clear();
				dtable.ActiveRowCount = 0;

				this.drow = null;
				sqltable.SqlInitialize();
			}
		}


       
		
		
		/// <summary>
		/// Builds CREATE TABLE from DescriptorInfoList, not FieldList, reading each descriptor from
		/// its property on sqltable by reflection. License-only entries are skipped unless the
		/// database is the license database. A descriptor that is derived, retired or legacy, or
		/// that is license-only without the matching info flag, aborts the build. The column
		/// dispatch is the same as in SqlAlter.
		/// </summary>
		public override void SqlCreate(ExtCore_SqlConn sqlconn)
		{
			ExtCore_DescObj		descobj;
			string				strSql = "";
			bool				boolfirst = true;

			strSql = "CREATE TABLE " + sqltable.TableName + " (";

			sqltable.EnsureDescriptorInfoListCreated();

			foreach(DescriptorInfo info in sqltable.DescriptorInfoList){

				// The info flag decides inclusion, and the descriptor's own LicenseDatabaseOnly is
				// then checked against it.
				if(!info.isLicenseDatabaseOnly || this.sqltable.sqldatabase.IsLicense == true)
				{
					descobj = (ExtCore_DescObj) info.PropertyInfo.GetValue(sqltable);

					if(descobj.LicenseDatabaseOnly && this.sqltable.sqldatabase.IsLicense == false)
						throw new ExtCore_Exception("Should never occur -- implies that column " + sqltable.GetType().Name + "." + descobj.DisplayName + " wasn't decorated with the LicenseDatabaseOnly attribute");

					if(descobj.IsDerived)
						throw new ExtCore_Exception("IsDerived should not be set -- implies descriptor " + sqltable.GetType().Name + "." + descobj.DisplayName + " was erroneously added to the stored column descriptor info list");

					if(descobj.Retired)
						throw new ExtCore_Exception("Retired should not be set -- implies descriptor " + sqltable.GetType().Name + "." + descobj.DisplayName + " was erroneously added to the stored column descriptor info list");

					if(descobj.Legacy)
						throw new ExtCore_Exception("Legacy should not be set -- implies descriptor " + sqltable.GetType().Name + "." + descobj.DisplayName + " was erroneously added to the stored column descriptor info list");

					if(!boolfirst)
					{
						strSql = strSql + ",";
					}
					boolfirst = false;

					if(descobj is ExtCore_DescXml)
						strSql += SqlCreate_XML((ExtCore_DescXml) descobj);
					else if(descobj is ExtCore_DescString){
						if(descobj is ExtCore_DescXml)
							throw new ExtCore_Exception("must place XML code before string code, since DescXml derives from DescString");

						strSql += SqlCreate_String((ExtCore_DescString) descobj);
					}else if(descobj is ExtCore_DescBool)
						strSql += SqlCreate_Bool((ExtCore_DescBool) descobj);
					else if(descobj is ExtCore_DescDecimal)
						strSql += SqlCreate_Decimal((ExtCore_DescDecimal) descobj);
					else if(descobj is ExtCore_DescGeography)
						strSql += SqlCreate_Geography((ExtCore_DescGeography) descobj);
					else if(descobj is ExtCore_DescInteger)
						strSql += SqlCreate_Integer((ExtCore_DescInteger) descobj);
					else if(descobj is ExtCore_DescLong)
						strSql += SqlCreate_Long((ExtCore_DescLong) descobj);
					else if(descobj is ExtCore_DescDateTime)
						strSql += SqlCreate_DateTime((ExtCore_DescDateTime) descobj);
					else if(descobj is ExtCore_DescImage){
						if(descobj is ExtCore_DescGeography)
							throw new ExtCore_Exception("must place geography code before image code, since DescGeography derives from DescImage");

						strSql += SqlCreate_Image((ExtCore_DescImage) descobj);
					}else
						throw new ExtCore_Exception("Unexpected descriptor type encountered.");
				}

			}

			// Example: identity int Id with SeedValue 1 and nullable string Name of MaxLength 50
			// give "CREATE TABLE T (Id int IDENTITY PRIMARY KEY,Name varchar(255))", plus page
			// compression when SQL2012 is set.
			strSql = strSql + ")";

			if(sqldatabase.SQL2012)
				strSql = strSql + " WITH (DATA_COMPRESSION = PAGE)";

			if (this.sqltable.DebugOpt)
				ExtCore_Util.DisplayInformation(context, strSql);

			sqldatabase.ExecuteNonQuery(sqlconn, strSql);
		}



		/// <summary>
		/// A non-null bit gets DEFAULT 0, so SQL Server can fill existing rows when SqlAlter adds
		/// the column.
		/// </summary>
		public string SqlCreate_Bool(ExtCore_DescBool descbool)
		{
			string    strSql;

			strSql = descbool.Name;
			strSql = strSql + " bit";
			if(!descbool.NullAllowed)
			{
				strSql = strSql + " DEFAULT 0 NOT NULL";
			}
			return strSql;
		}



		/// <summary>
		/// LargeDateTime selects datetime over smalldatetime; DefaultValue is inserted verbatim
		/// inside parentheses, so it must be a valid SQL expression.
		/// </summary>
		public string SqlCreate_DateTime(ExtCore_DescDateTime descdatetime)
		{
			string		strSql;

			strSql = descdatetime.Name;

			if(descdatetime.LargeDateTime)
				strSql = strSql + " datetime";
			else
				strSql = strSql + " smalldatetime";

			if(!descdatetime.NullAllowed)
				strSql = strSql + " NOT NULL";

			if(descdatetime.DefaultValue != null)
				strSql = strSql + " DEFAULT (" + descdatetime.DefaultValue + ")";

			return strSql;
		}



		/// <summary>
		/// On SQL Server, up to 4 decimal positions maps to money, which keeps four places; more
		/// positions give decimal(Precision,DecimalPositions), e.g. 18 and 6 give "decimal(18,6)".
		/// Other database types get currency.
		/// </summary>
		public string SqlCreate_Decimal(ExtCore_DescDecimal descdec)
		{
			string	strSql = "";

			strSql = descdec.Name;
			if(this.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer){

				if(descdec.DecimalPositions <= 4)
					strSql = strSql + " money";
				else
					strSql = strSql + " decimal(" + descdec.Precision + "," + descdec.DecimalPositions + ")";

			}else
				strSql = strSql + " currency";

			if(!descdec.NullAllowed)
				strSql = strSql + " DEFAULT 0 NOT NULL";

			return strSql;
		}


		/// <summary>
		/// Geography columns are always nullable with DEFAULT NULL; NullAllowed is not consulted.
		/// </summary>
		public string SqlCreate_Geography(ExtCore_DescGeography descgeo)
		{
			return	descgeo.Name + " geography" +
					" DEFAULT NULL";
		}



		/// <summary>
		/// Image columns are always nullable with DEFAULT NULL; NullAllowed is not consulted.
		/// </summary>
		public string SqlCreate_Image(ExtCore_DescImage descimage)
		{
			return descimage.Name + " image" +
				" DEFAULT NULL";
		}



		/// <summary>
		/// Size 1 gives tinyint, 2 gives smallint and any other size gives int. The table's
		/// identity descriptor becomes IDENTITY PRIMARY KEY, with an explicit seed when SeedValue
		/// is not 1 (1000 gives "IDENTITY (1000,1) PRIMARY KEY"). Identity columns skip the NOT
		/// NULL default.
		/// </summary>
		public string SqlCreate_Integer(ExtCore_DescInteger descint)
		{
			string    strSql;

			strSql = descint.Name + " ";
			if(descint.Size == 1)
			{
				strSql += "tinyint";
			}
			else if(descint.Size == 2)
			{
				strSql += "smallint";
			}
			else
			{
				strSql = strSql + "int";
			}

			if(descint == sqltable.descintegerIdentity) {

				// identity column
				if(this.sqltable.SeedValue == 1)
					strSql = strSql + " IDENTITY PRIMARY KEY";
				else
					strSql = strSql + " IDENTITY (" + this.sqltable.SeedValue + ",1) PRIMARY KEY";

			}else
				if(!descint.NullAllowed)
				{
					strSql = strSql + " DEFAULT 0 NOT NULL";
				}


			return strSql;
		}



		/// <summary>
		/// The table's long identity descriptor gets IDENTITY PRIMARY KEY with the default seed;
		/// SeedValue is not used here.
		/// </summary>
		public string SqlCreate_Long(ExtCore_DescLong desclong)
		{
			string	strSql;

			strSql = desclong.Name + " ";
			strSql += "bigint";

			if(desclong == sqltable.desclongIdentity)
				strSql = strSql + " IDENTITY PRIMARY KEY";
			else
				if(!desclong.NullAllowed)
				{
					strSql = strSql + " DEFAULT 0 NOT NULL";
				}


			return strSql;
		}


        /// <summary>
        /// Encrypted strings are stored as varbinary and plain ones as varchar. MaxLength over 8000
        /// gives max, 256 to 8000 is used as is, and anything up to 255 (including zero) is widened
        /// to 255: 100 gives varchar(255), 500 gives varchar(500), 9000 gives varchar(max).
        /// </summary>
        public string SqlCreate_String(ExtCore_DescString descstr)
		{
			string		strSql = "";


			strSql = descstr.Name;

			if(descstr.Encrypt){

				if(descstr.MaxLength > 8000)
					strSql = strSql + " varbinary(max)";
				else
                {
					if (descstr.MaxLength > 255)
						strSql = strSql + " varbinary(" + descstr.MaxLength + ")";
					else
						strSql = strSql + " varbinary(255)";

				}

				// Non-null encrypted columns default to the empty binary value 0x.
				if(!descstr.NullAllowed)
					strSql = strSql + " DEFAULT 0x NOT NULL";

			}else{


				if(descstr.MaxLength > 8000){
					strSql = strSql + " varchar(max)";
				}else{
					if(descstr.MaxLength > 255)
						strSql = strSql + " varchar(" + descstr.MaxLength + ")";
					else
						strSql = strSql + " varchar(255)";
				}

				if(!descstr.NullAllowed)
					strSql = strSql + " DEFAULT '' NOT NULL";

			}

			return strSql;
		}


		
		/// <summary>
		/// XML columns are always nullable with DEFAULT NULL; NullAllowed is not consulted.
		/// </summary>
		public string SqlCreate_XML(ExtCore_DescXml descxml)
        {
            return descxml.Name + " xml" +
                " DEFAULT NULL";
        }

        
		/// <summary>
		/// Deletes the row whose identity column equals intIdentity, after deleting its children
		/// through DeleteChildren. It requires an identity descriptor. During a transaction it also
		/// requires the primary connection and no batch audit mode. The table alias is cleared
		/// while the statement is built and restored in the finally block.
		/// </summary>
		public override void SqlDelete(ExtCore_SqlConn sqlconn, int intIdentity)
		{
			int			introws;
			string		strSql;
			string		tmpTableAs;


			if(sqldatabase == null)
				throw new ExtCore_Exception("base.sqldatabase not set in SqlTable.");

			this.sqltable.VerifyValidForUpdateOperations();

			if(sqltable.descintegerIdentity == null)
				throw new ExtCore_Exception("Identity column was not specified for table \"" + sqltable.TableName + "\", unable to construct SQL WHERE string.");


			if(sqldatabase.TransactionActive){
				if(sqlconn != sqldatabase.sqlconnPrimary)
					throw new ExtCore_Exception("Attempt to update on non-transaction connection.");

				if(sqldatabase.TransactionBatchMode)
					throw new ExtCore_Exception("Operation not allowed while in batch audit transaction.");
			}


			sqltable.DeleteChildren(sqlconn, intIdentity);



			// remove the "AS" from the tablename, necessary for some update/delete statements
			tmpTableAs = this.sqltable.TableNameAs;
			// The DELETE uses TableName alone; the alias is restored even if building or executing
			// the statement throws.
			this.sqltable.TableNameAs = null;

			try{
				sqltable.AltWhere(sqltable.descintegerIdentity, "=", intIdentity);

				strSql = "DELETE " + sqltable.TableName + " WHERE " + sqltable.strWhere;

				// The WHERE text and parameters come from sqltable after AltWhere has been applied
				// to the identity column.
				introws = sqldatabase.ExecuteNonQuery(sqlconn, strSql, sqltable.sqlparmlistWhere);

			}finally{
				this.sqltable.TableNameAs = tmpTableAs;
			}


			// clear out the where parameters now that the query is executed and complete
			sqltable.sqlparmlistWhere = null;

			// case 9821 allow zero rows deleted in error case
			if (this.sqltable.AllowZeroRowsDeleted)
				return;

			// Unless AllowZeroRowsDeleted is set, fewer than 1 row throws and exactly 1 returns.
			// More than one row is accepted only under an audit transaction on a Dynamic or
			// SqlProc connection or on the database, or for one specific ApplID. Otherwise it
			// throws.
			if(introws < 1)
				throw new ExtCore_Exception("" + introws + " rows were updated for table \"" + sqltable.TableName + "\", identity key = " + intIdentity);

			if(introws == 1)
				return;



			if(sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc){

				if(sqlconn.TransactionAudit)
					return;

			}

			if(this.sqldatabase.TransactionAudit)
				return;



			if(context.global.IsSqlProc)
				throw new ExtCore_Exception("TransactionAudit not set");

			if(context.global.ApplID == 41934)
				return;
				
			throw new ExtCore_Exception("" + introws + " rows were deleted for table \"" + sqltable.TableName + "\", identity key = " + intIdentity);
		}
		}
    }
