using System;
using System.Data.SqlClient;

namespace ExtCore
{
	/// <summary>
	/// The constructors and the state of a database: where it is (DataSource, DataPort,
	/// FailoverSource, DatabaseNameProperty), how it is reached (sqltype, credentials, timeouts),
	/// its primary connection with its lock, the transaction in progress on that connection,
	/// the SQL batch being built, the server version and the session.
	/// </summary>
	public partial class ExtCore_SqlDatabase : ExtCore_Database
	{
		// Location and kind
		public ExtCore_SqlTypes sqltype;
		public string DataSource;
		public string DataPort;
		public string FailoverSource;
		/// <summary>
		/// The database name given to the constructor; "master" for a server-level connection.
		/// </summary>
		public string DefaultName;
		public string DatabaseNameProperty
		{
			get { return DatabaseName; }
			set { DatabaseName = value; }
		}
		public int SqlDatabaseID;

		/// <summary>
		/// Set by the logon when the database lives on the vendor's hosted servers; OpenConnection
		/// then forces DataSource to the hosted server.
		/// </summary>
		public bool IsHosted;
		/// <summary>
		/// True for the vendor's own License database only: the database named License on the
		/// vendor's hosted servers. A database of that name elsewhere is a customer database.
		/// </summary>
		public bool IsLicense
		{
			get { return IsHosted && string.Equals(DatabaseNameProperty, "License", StringComparison.OrdinalIgnoreCase); }
		}
		public bool ReadOnlyOpt;

		// Credentials
		public string SaUserID;
		public string SaPassword;
		public byte[] EncryptedDatabasePassword;
		public int EncryptionSalt;
		public ExtCore_Delegate_GetLogonCredentials EventHandler_GetLogonCredentials;

		// Timeouts and pacing
		public int CommandTimeout = 30;
		public int ConnectTimeout = 15;
		public int MaxReconnectionAttempts;
		public int DelayBetweenTransactions;
		public int BatchesProcessedSinceLastSqlFlush;
		public int SqlFlushThreshold;

		// Server version (GetSQLVersion)
		public int SQLVersion;
		public string SQLVersionString;
		public bool SQL2005;
		public bool SQL2012;
		public bool SQL2016;

		// Primary connection and its lock
		public ExtCore_SqlConnection sqlconnPrimary;
		public SqlCommand sqlcommandPrimary;
		public SqlCommand sqlcommandReuse;
		public SqlDataReader sqldatareader;
		public object oleconn;
		public bool PrimaryConnectionLocked;
		public bool LockedByCurrentThreadError;
		public int LockThreadId;
		public ExtCore_StackTrace LockStackTrace;
		public ExtCore_StackTrace OpenReaderStackTrace;
		public readonly object ThreadsWaitingLock = new object();
		public int ThreadsWaitingOnLock;

		// Transaction on the primary connection
		public bool TransactionActive;
		public bool TransactionAudit;
		public bool TransactionBatchMode;
		public string TransactionDescription;
		public string TransactionDescriptionContinue;
		public int TransactionRefType;
		public int TransactionRefKey;
		public long TransactionKey;
		public int CheckpointCounter;
		public int CheckpointMaximum;
		public int SessionTransactionCount;
		public int CheckpointTransactionCount;

		// SQL batch (BatchOpen, BatchBuild, BatchClose)
		public string BatchBuffer;
		public string BatchHeader;
		public int BatchBufferMaxSize;
		public int BatchNumber;

		// Session
		public int SessionKey;
		public int SessionUserId;

		// Time spent waiting on the server
		public TimeSpan ElapsedTime = TimeSpan.Zero;
		public int ElapsedCount;

		// Callbacks
		public ExtCore_ControlSet_Progress_Base ProgressControlSet;
		public ExtCore_Delegate_String EventHandler_Log;
		public ExtCore_Delegate_Reconnect EventHandler_Reconnect;
		public ExtCore_Delegate_NoParms PauseIfRequested;

		public ExtCore_SqlDatabase(ExtCore_Context context) : base(context)
		{
		}

		public ExtCore_SqlDatabase(ExtCore_Context context, ExtCore_SqlTypes sqltype, string strDataSource, string strDatabaseName) : base(context)
		{
			this.sqltype = sqltype;
			DataSource = strDataSource;
			DefaultName = strDatabaseName;
			DatabaseNameProperty = strDatabaseName;
		}

		/// <summary>
		/// intPort 0 leaves the port unset (the server's default port).
		/// </summary>
		public ExtCore_SqlDatabase(ExtCore_Context context, ExtCore_SqlTypes sqltype, string strDataSource, int intPort, string strDatabaseName)
			: this(context, sqltype, strDataSource, strDatabaseName)
		{
			if (intPort != 0)
			{
				DataPort = intPort.ToString();
			}
		}
	}
}
