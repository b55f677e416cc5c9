using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace ExtCore
{
	/// <summary>
	/// Concrete connection over a native SqlConnection. Transaction state is kept in the base class
	/// flags together with sqltransaction, and all of it must change together.
	/// </summary>
	public class ExtCore_SqlConnection : ExtCore_SqlConn
	{
		public bool		 ConnectionSuccessful;
		public ExtCore_Context context { get { return base.context; } }
		public SqlConnection sqlconnectionNative;
		public SqlTransaction sqltransaction;

		public int intTimeout = 10000;

		/// <summary>
		/// constructor. See ExtCore_SqlConn for general information on what this class is. 
		/// Best way to instantiate and object of type SqlConnection is to use 
		/// AcquireSqlConnection_Dynamic(), 
		/// AcquireSqlConnection_Static(string Name), or 
		/// AcquireSqlConnection_Bulk() /CreateSqlConnection_Bulk()
		/// </summary>
		public ExtCore_SqlConnection(ExtCore_Context context, SqlConnection sqlconnectionNative)
		: base(context)
		{
			this.sqlconnectionNative = sqlconnectionNative;
		}

		public override void BeginTran()
		{
			VerifyDynamicConnection();
			// This check runs before BeginTransaction, so a second BeginTran never replaces a live
			// transaction object.
			if (this.TransactionActive)
				throw new ExtCore_Exception("transction already active for connection");

			sqltransaction = sqlconnectionNative.BeginTransaction();
			TransactionActive = true;
		}
		public override void  Close()
		{
			if (this.ConnectionType == SqlConnectionType.Dynamic)
				CloseDynamicConnection();
			else
				this.sqlconnectionNative.Close();
		}
		public override void CommitTran()
		{
			VerifyDynamicConnection();
			if (TransactionActive == false)
				throw new ExtCore_Exception("transaction is not active");

			// The flags are cleared only after Commit returns. If Commit throws, TransactionActive
			// stays true and RollbackTran can still run.
			sqltransaction.Commit();
			TransactionActive = false;
			this.TransactionAudit = false;
			sqltransaction = null;
		}
		public override void Dispose()
		{
			sqlconnectionNative.Dispose();
		}

		// This returns the native version of sql command, which is not the same as the Ext command.
		// If this sql connection is a bulk connection, the command transaction will not be attached.
		public override object GetCommand()
		{
			SqlCommand command = new SqlCommand();
			command.Connection = sqlconnectionNative;
			return command;
		}
		public override object GetCommand(string strCommand) // strCommand is sql, not proc name
		{
			SqlCommand command = new SqlCommand();
			command.Connection = sqlconnectionNative;
			command.CommandText = strCommand;
			// Only dynamic connections attach the transaction. SqlClient rejects a command without
			// Transaction set while its connection has a pending transaction.
			if (this.ConnectionType == SqlConnectionType.Dynamic)
				command.Transaction = sqltransaction; // tack the transaction onto the command object
			return command;
		}
		public override string GetDataSource()
		{
			return (sqlconnectionNative.DataSource);
		}
		/// <summary>
		/// This returns the native .sql connection. In general there should not be a need
		/// to do anything with the native sql connection, because this SqlConnection object
		/// wraps the native connection (e.g., to establish transactions).
		/// </summary>
		public override object GetNativeConnection()
		{
			return this.sqlconnectionNative;
		}

		public override bool IsOpen()
		{
			if (sqlconnectionNative.State == System.Data.ConnectionState.Open)
				return (true);
			return (false);
		}
		/// <summary>
		/// In SqlDatabase, there is (correctly) a check in each of the methods
		/// that the connection is open, before using the connection. There's no need to open it from
		/// multiple places.
		/// </summary>
		public override void Open()
		{
			sqlconnectionNative.Open();
		}
		
		public void OpenTask()
		{
			try
			{
				// The exception is swallowed so it cannot escape the background thread. Failure is
				// reported only through ConnectionSuccessful.
				sqlconnectionNative.Open();
				ConnectionSuccessful = true;
			}
			catch (Exception)
			{
				ConnectionSuccessful = false;
			}
		}
		
		// If this method returns true, ConnetionSuccessful will be also true. ConnectionSuccessful
		// will be false if (a) connection was not successful, or (b) an error prevented this method
		// from even starting.
		public bool OpenWhileProcessingEvents()
		{
			// The first wait is 1000 ms, so an open that finishes quickly never calls DoEvents.
			// After that the loop polls every 50 ms. For an open taking 1.2 s, there is one 1000
			// ms wait, then four 50 ms waits, each preceded by a DoEvents.
			int intSleepIncrement = 1000; // one second initially
			Thread threadConnect = new System.Threading.Thread(OpenTask);
			threadConnect.Name = "Open Thread";
			threadConnect.Priority = System.Threading.ThreadPriority.BelowNormal;
			threadConnect.Start();
			while (true)
			{
				bool blnFinished;
				blnFinished = threadConnect.Join(intSleepIncrement);
				if (blnFinished == true) // method finished before the sleep timer ran out!
					break;
				context.global.DoEvents();
				intSleepIncrement = 50; // only sleep break interval intially, so we can start polling very often
			}
			// This is read only after Join returned true, so the value written by the open thread
			// is the one seen here.
			return (ConnectionSuccessful);
		}
		public override void RecreateNativeConnection()
		{
			// Replacing an open native connection would leave it open with no reference held here.
			if (this.IsOpen())
				throw new ExtCore_Exception("Current native sql connection is open -- must close it before recreating it.");
			SqlConnection native = new SqlConnection();
			if (this.ConnectionUsage == SqlConnectionUsage.Bulk)
				native.ConnectionString = sqldatabase.GetSqlConnectionString_Bulk();
			else if (this.ConnectionUsage == SqlConnectionUsage.Interactive)
				native.ConnectionString = sqldatabase.GetSqlConnectionString();
			else
				throw new ExtCore_Exception("Invalid SqlConnectionUsage enum");
			// The old native object is replaced, not disposed. An unknown usage throws before this
			// swap, leaving the old object in place.
			sqlconnectionNative = native;
		}
		public override void RollbackTran()
		{
			VerifyDynamicConnection();
			// Calling this with no active transaction is a quiet no-op, so a repeated rollback is
			// allowed.
			if (TransactionActive == false)
				return; // permitted to rollback when already rolled -- a previous error may have caused a rollback
			try
			{
				sqltransaction.Rollback();
			}
			catch
			{
				// It's possible that the sql server rolls back the transaction on some errors,
				// so this would throw an error. Therefore the try-catch here.
			}
			finally
			{
				// This runs even when Rollback threw, so the next BeginTran is not refused.
				TransactionActive = false;
				this.TransactionAudit = false;
				sqltransaction = null;
			}
		}
		/// <summary>
		/// It's possible that SQL Server rolled back the transaction on a SQL syntax
		/// statement or other error, but the Ext class still thinks the transaction is
		/// actice. This will therefore absolutely attempt to rollback, without checking
		/// the TransactionActive flag.
		/// </summary>
		public override void RollbackTranAssumingTransactionIsStillActive()
		{
			// This method does not reset TransactionActive, TransactionAudit or sqltransaction.
			sqltransaction.Rollback();
		}
		public override void SetConnectionString(string strText)
		{
			sqlconnectionNative.ConnectionString = strText;
		}
		public static void WriteConsole(ExtCore_Context context, string strLocation, SqlConnection sqlconnectionNative)
		{
			string strState;
			// Each state maps to fixed text. Any other value gives "<unknown>".
			if (sqlconnectionNative.State == System.Data.ConnectionState.Broken)
				strState = "Broken";
			else if (sqlconnectionNative.State == System.Data.ConnectionState.Closed)
				strState = "Closed";
			else if (sqlconnectionNative.State == System.Data.ConnectionState.Connecting)
				strState = "Connecting";
			else if (sqlconnectionNative.State == System.Data.ConnectionState.Executing)
				strState = "Executing";
			else if (sqlconnectionNative.State == System.Data.ConnectionState.Fetching)
				strState = "Fetching";
			else if (sqlconnectionNative.State == System.Data.ConnectionState.Open)
				strState = "Open";
			else
				strState = "<unknown>";
			Console.WriteLine(strLocation + " - Connection state = " + strState);
		}
	}
}
