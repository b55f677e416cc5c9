using System;
using System.Data.SqlClient;

namespace ExtCore
{
	/// <summary>
	/// Base class that holds connection, session and transaction state. Every virtual operation
	/// throws until a subclass overrides it.
	/// </summary>
	public class ExtCore_SqlConn
	{
		/// <summary>
		/// Object must be constructed but do nothing other than store the constructor arguments as variables. Other
		/// database-related methods will access objects of this type.
		/// </summary>
		public ExtCore_SqlConn(ExtCore_Context context)
		{ this.context = context; }

		public ExtCore_Context context;

		public bool		AuditTransactions { get; set; } = true;
		public int		CheckpointCounter { get; set; }
		public int		CheckpointMaximum { get; set; }
		public int		DelayBetweenTransactions { get; set; }
		public int		OperationCount { get; set; }
		public int		TransactionRefType { get; set; }
		public int		TransactionRefKey { get; set; }
		public int		VersionNumberControl { get; set; }

		public int SessionTransactionCount { get; set; }
		public int CheckpointTransactionCount { get; set; }

		public long SessionKey { get; set; }
		public long TransactionKey { get; set; }
		public bool TransactionActive { get; set; }
		public bool TransactionAudit { get; set; }
		public string TransactionDescription { get; set; }

		/// <summary>
		/// If accumulating dirty objects in order to optimize transaction performance, this
		/// timespan accumulates the amount of time spent in the active transaction state.
		/// </summary>
		public TimeSpan timespanWhileInTransactionState { get; set; } = TimeSpan.Zero;

		/// <summary>
		/// time transaction was started, for use when measuring time in the transaction state.
		/// </summary>
		public DateTime timeTransactionStarted { get; set; } = DateTime.MinValue;

		public SqlConnectionType ConnectionType { get; set; } = SqlConnectionType.Dynamic;
		public SqlConnectionUsage ConnectionUsage { get; set; } = SqlConnectionUsage.Interactive;

		public ExtCore_SqlRecovery SqlRecovery { get; set; }
		public ExtCore_ApiWriter ApiWriter { get; set; }

		/// <summary>
		/// This is the parent sqldatabase class. The parent class is not the native sql connection! Its
		/// the parent class.
		/// </summary>
		public ExtCore_SqlDatabase sqldatabase { get; set; }
		public System.Data.SqlClient.SqlCommand sqlcommand { get; set; } // Version of SqlCommmand that belongs to a data reader, if we're working with two at once,
		public System.Data.SqlClient.SqlDataReader sqldatareader { get; set; }
		
		public virtual void BeginTran()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns (null, null) so a caller can clear both variables in one statement, e.g. (cmd,
		/// rdr) = CleanupReader(cmd, rdr). A null command raises inside the try and is absorbed.
		/// </summary>
		public static (SqlCommand sqlcommand, SqlDataReader sqldatareader) CleanupReader(SqlCommand sqlcommand, SqlDataReader sqldatareader)
		{
			try
			{
				// The command is cancelled before the reader is closed, so closing does not have
				// to read the remaining rows.
				sqlcommand.Cancel();
			}
			catch (Exception x)
			{
				x.GetMessage();
			}
			// Close and Dispose are wrapped separately, so a failure in one still lets the other
			// run.
			if (sqldatareader != null)
			{
				try
				{
					sqldatareader.Close();
				}
				catch (Exception x)
				{
					x.GetMessage();
				}
				try
				{
					sqldatareader.Dispose();
				}
				catch (Exception x)
				{
					x.GetMessage();
				}
			}
			return (null, null);
		}

		/// <summary>
		/// Cleanup the reader after SqlSelectAtOnce
		/// </summary>
		public void CleanupReader()
		{
			// The properties are set to null afterwards, so a second call does nothing.
			if (sqlcommand != null)
			{
				try
				{
					sqlcommand.Cancel();
				}
				catch (Exception x)
				{
					x.GetMessage();
				}
				sqlcommand = null;
			}
			if (sqldatareader != null)
			{
				try
				{
					sqldatareader.Close();
				}
				catch (Exception x)
				{
					x.GetMessage();
				}
				try
				{
					sqldatareader.Dispose();
				}
				catch (Exception x)
				{
					x.GetMessage();
				}
				sqldatareader = null;
			}
		}
		public virtual void Close()
		{
			throw new ExtCore_Exception();
		}

		/// <summary>
		/// Close a dynamic sql connection. Logs off the session first, if there is one.
		/// </summary>
		protected void CloseDynamicConnection()
		{
			if (this.ConnectionType != SqlConnectionType.Dynamic)
				throw new ExtCore_Exception("Bulk sql connection expected.");
			// A SessionKey of 0 means no session record. Logoff errors are ignored so the native
			// connection is still closed.
			if (this.SessionKey != 0)
			{
				try
				{
					this.LogoffSession();
				}
				catch
				{
					// in case the connection died earlier, don't want to throw a second error. Bypass.
				}
			}
			((ExtCore_SqlConnection)this).sqlconnectionNative.Close();
		}

		public virtual void CommitTran()
		{
			throw new NotImplementedException();
		}
		public ExtCore_ApiWriter CreateApiWriter()
		{
			this.ApiWriter = new ExtCore_ApiWriter(context);
			return (this.ApiWriter);
		}
		/// <summary>
		/// Inserts a session row in its own dynamic transaction. The generated key is copied to
		/// SessionKey only after the commit; if the insert or commit throws, SessionKey keeps its
		/// previous value.
		/// </summary>
		public void CreateBulkSession(string note)
		{
			ExtCore_SqlTable_UserSession tblSession = new ExtCore_SqlTable_UserSession(context);
			// Only the selected columns take part in the insert, so any new column must be
			// selected here as well.
			tblSession.SelectColumn(tblSession.LoginTime);
			tblSession.SelectColumn(tblSession.UserId);
			tblSession.SelectColumn(tblSession.AuthenticationLicenseUserId);
			tblSession.SelectColumn(tblSession.ApplicationId);
			tblSession.SelectColumn(tblSession.ApplVersion);
			tblSession.SelectColumn(tblSession.Note);
			tblSession.SelectColumn(tblSession.OSMonitorCount);
			tblSession.SelectColumn(tblSession.OSPrimaryMonitorSize);
			tblSession.SelectColumn(tblSession.OSUserName);
			tblSession.SelectColumn(tblSession.OSVersion);
			tblSession.SelectColumn(tblSession.OSFrameworkVersion);
			tblSession.SelectColumn(tblSession.PlatformId);
			tblSession.SelectColumn(tblSession.SessionType);
			tblSession.SelectColumn(tblSession.SessionKey);
			tblSession.BeginDynamicTran(this);
			tblSession.LoginTime.Data = DateTime.Now;
			tblSession.UserId.Data = context.global.LogonUserIdFromUserTable;
			
			// Each platform sets fixed SessionType and ApplicationId values. Only Desktop fills
			// the version and operating system columns; other platforms leave them unset.
			switch (context.global.PlatformType)
			{
				case ExtCore_PlatformType.Desktop:
					tblSession.SessionType.Data = 53348;
					tblSession.ApplicationId.Data = 7;
					tblSession.PlatformId.Data = 53573;
					tblSession.ApplVersion.Text = context.global.ApplVersionNumber_Format_0_0_0000_00000;

					tblSession.OSVersion.Text = Environment.OSVersion.VersionString;
					tblSession.OSUserName.Text = context.global.SystemInformation.UserName;
					tblSession.OSMonitorCount.Data = context.global.SystemInformation.MonitorCount;
					// For example, a 1920 by 1080 primary monitor is stored as "1920x1080".
					tblSession.OSPrimaryMonitorSize.Text =
						context.global.SystemInformation.PrimaryMonitorSize.Width.ToString() + "x" +
						context.global.SystemInformation.PrimaryMonitorSize.Height.ToString();
					tblSession.OSFrameworkVersion.Text = ExtCore_Framework.FrameworkVersion;
					break;
				case ExtCore_PlatformType.WebServer:
					tblSession.SessionType.Data = 57561;
					tblSession.ApplicationId.Data = 9; // server
					break;
				case ExtCore_PlatformType.BackupServices:
					tblSession.SessionType.Data = 1;
					tblSession.ApplicationId.Data = 10;
					break;
				case ExtCore_PlatformType.BackgroundServices:
					tblSession.SessionType.Data = 1;
					tblSession.ApplicationId.Data = 11;
					break;
				case ExtCore_PlatformType.Monitor:
					tblSession.SessionType.Data = 1;
					tblSession.ApplicationId.Data = 12;
					break;
				case ExtCore_PlatformType.Scheduler:
					tblSession.SessionType.Data = 1;
					tblSession.ApplicationId.Data = 8;
					break;
				case ExtCore_PlatformType.Security:
					tblSession.SessionType.Data = 1;
					tblSession.ApplicationId.Data = 13;
					break;
				default:
					throw new ExtCore_Exception("CreateBulkSession needs code update -- missing support for this platform");
			}
			// A null note leaves the Note column unset.
			if (note != null)
				tblSession.Note.Text = note;
			tblSession.SqlInsert(this);
			this.sqldatabase.CommitDynamicTran(this);
			// The key is read after the commit, so it holds the value produced by the insert.
			this.SessionKey = tblSession.SessionKey.Data;
		}
		public virtual void Dispose()
		{
			throw new ExtCore_Exception();
		}
		public virtual object GetCommand()
		{
			throw new ExtCore_Exception();
		}
		public virtual object GetCommand(string strCommand)
		{
			throw new ExtCore_Exception();
		}
		public virtual string GetDataSource()
		{
			throw new ExtCore_Exception();
		}
		public virtual object GetNativeConnection()
		{
			throw new ExtCore_Exception();
		}
		/// <summary>
		/// Logoff a user. Users normally logoff at edit and closing of command lines: CL_ClickExit, CL_UserIdents,
		/// CL_BarScanListener6, and CL_Products. The command lines are the best indicator of when a user is actually 
		/// logged in, as the splash screens may in some cases logon and logoff repeatedly (e.g., test that version is
		/// correct etc, etc).
		/// </summary>
		public void LogoffSession()
		{
			// Requires a dynamic connection and a nonzero SessionKey. Only LogoffTime of that row
			// is updated. SessionKey is not reset, so a second call updates the same row again.
			if (this.ConnectionType != SqlConnectionType.Dynamic)
				throw new ExtCore_Exception("Connection is not a bulk connection");
			if (this.SessionKey == 0)
				throw new ExtCore_Exception("Connection currently has no active session record");
			ExtCore_SqlTable_UserSession tblSession = new ExtCore_SqlTable_UserSession(context);
			tblSession.SelectColumn(tblSession.LogoffTime);
			tblSession.SelectColumn(tblSession.SessionKey);
			tblSession.BeginDynamicTran(this);
			tblSession.LogoffTime.Data = DateTime.Now;
			tblSession.SqlUpdate(this, this.SessionKey);
			tblSession.CommitDynamicTran(this);
		}
		public virtual bool IsOpen()
		{
			throw new ExtCore_Exception();
		}
		public virtual void Open()
		{
			throw new ExtCore_Exception();
		}
		public virtual void RecreateNativeConnection()
		{
			throw new ExtCore_Exception();
		}
		public virtual void RollbackTran()
		{
			throw new ExtCore_Exception();
		}
		public virtual void RollbackTranAssumingTransactionIsStillActive()
		{
			throw new ExtCore_Exception();
		}

		public virtual void SetConnectionString(string strText)
		{
			throw new ExtCore_Exception();
		}

		/// <summary>
		/// The ability for a connection to be open before it logsoff, prevents needing to reopen again for every
		/// session when a user is already logged on and then changes to a different user or returns to splash
		/// after being logged in. Multiple threads of a process can share the same connection, as long as only 
		/// one thread is active within the connection at a time.
		/// </summary>
		public void VerifyDynamicConnection()
		{
			// SqlProc connections pass this check as well as Dynamic ones.
			if (this.ConnectionType != SqlConnectionType.Dynamic && this.ConnectionType != SqlConnectionType.SqlProc)
				throw new ExtCore_Exception("Expecting dynamic-type connection");
		}
	}
}
