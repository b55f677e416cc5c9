/*
 * Runs a caller-supplied transaction delegate against an independent SQL connection, with no user
 * interface. It retries the delegate when it fails with a connection, execution timeout or
 * deadlock error. The Execute and ExecuteAsync entry points each build a fresh instance and hand
 * the delegate to Run or RunAsync. Those mark the connection as owned by that instance and call
 * the delegate. On a retryable error they roll back, clean up the reader, close the connection and
 * wait on a growing schedule before trying again. Any other error is rolled back and rethrown, and
 * a delegate that returns with a transaction still open is treated as an error.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ExtCore {
	public class ExtCore_SqlRecoveryNoUI: ExtCore_SqlRecovery {
		public ExtCore_Context context;
		/// <summary>
		/// Inserted into the retry notification text; the static overloads without a description
		/// pass an empty string.
		/// </summary>
		String TransactionDescription;

		public ExtCore_SqlRecoveryNoUI(ExtCore_Context context, String strTransactionDescription) {
			this.context = context;
			TransactionDescription = strTransactionDescription;
		}

	#region Execute

		/// <summary>
		/// Instance overrides copy this object's context and description into a new instance, so
		/// each call starts with its own retry count and its own claim on the connection.
		/// </summary>
		public override SqlResult Execute(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, TransactionDescription);
			return sr.Run(sqlconn, methodTransactionIndependent, null);
		}

		public override SqlResult Execute(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, TransactionDescription);
			return sr.Run(sqlconn, null, methodTransactionNested);
		}

		/// <summary>
		/// Static overloads need no existing instance; exactly one of the two delegate arguments
		/// passed to Run is non-null, which selects whether the delegate receives the connection or
		/// takes no arguments.
		/// </summary>
		public static SqlResult Execute(ExtCore_Context context, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, "");
			return sr.Run(sqlconn, methodTransactionIndependent, null);
		}

		public static SqlResult Execute(ExtCore_Context context, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, "");
			return sr.Run(sqlconn, null, methodTransactionNested);
		}

		public static SqlResult Execute(ExtCore_Context context, String strTransactionDescription, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, strTransactionDescription);
			return sr.Run(sqlconn, methodTransactionIndependent, null);
		}

		public static SqlResult Execute(ExtCore_Context context, String strTransactionDescription, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, strTransactionDescription);
			return sr.Run(sqlconn, null, methodTransactionNested);
		}
	#endregion

	#region Execute Async
		public override async Task<SqlResult> ExecuteAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, TransactionDescription);
			return await sr.RunAsync(sqlconn, methodTransactionIndependent, null);
		}

		public override async Task<SqlResult> ExecuteAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested) {
			ExtCore_SqlRecoveryNoUI sr = new ExtCore_SqlRecoveryNoUI(context, TransactionDescription);
			return await sr.RunAsync(sqlconn, null, methodTransactionNested);
		}
	#endregion

	#region Run
		/// <summary>
		/// The independent delegate is used if non-null, otherwise the nested one. The method only
		/// returns the delegate's result or throws; retryable errors keep it looping with no upper
		/// limit on attempts.
		/// </summary>
		SqlResult Run(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested) {
			if (sqlconn == null) {
				throw new ExtCore_Exception("Connection not supplied");
			}
			// Only Dynamic and SqlProc connections are accepted, and a connection already claimed
			// by another recovery sequence is refused, so two sequences cannot hold one connection
			// at the same time.
			if (sqlconn.ConnectionType != SqlConnectionType.Dynamic && sqlconn.ConnectionType != SqlConnectionType.SqlProc) {
				throw new ExtCore_Exception("Connection is not an independent connection");
			}
			if (sqlconn.SqlRecovery != null) {
				throw new ExtCore_Exception("SqlConn is already associated with a SqlTransaction");
			}
			// Claims the connection; the finally block below clears this claim at the end of every
			// pass of the loop, including passes that go on to retry.
			sqlconn.SqlRecovery = this;
			int intRetryCount = 0;
			// Counts retries across all error kinds and sleeps by tier: retries 1 to 18 wait 5 s,
			// 19 to 33 wait 1 min, 34 to 45 wait 5 min, 46 to 61 wait 15 min, and from 62 on wait
			// an hour each. Email goes out only on entering a tier, except the hour tier, which
			// reports every time; for example retry 20 sleeps 60000 ms silently, while retry 63
			// emails and sleeps 3600000 ms.
			void Delay(String strReason) {

				intRetryCount++;

				if (intRetryCount >= 62) {
					ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a wait period of one hour.");
					Thread.Sleep(3600000);
				}
				else if (intRetryCount >= 46) {
					if (intRetryCount == 46) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a 15 minute wait.");
					}
					Thread.Sleep(900000);
				}
				else if (intRetryCount >= 34) {
					if (intRetryCount == 34) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a five minute wait.");
					}
					Thread.Sleep(300000);
				}
				else if (intRetryCount >= 19) {
					if (intRetryCount == 19) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a one minute wait.");
					}
					Thread.Sleep(60000);
				}
				else {
					if (intRetryCount == 1) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a five second wait.");
					}
					Thread.Sleep(5000);
				}
			}
			// Sends a notification naming the database; any failure to send is swallowed so a mail
			// problem does not stop the retry loop.
			void ReportError(String strMessage) {
				String strMessageBody = $"Physical Path: {sqlconn.sqldatabase.DatabaseName}\n";
				String strSubject = $"SqlRecovery: {sqlconn.sqldatabase.DatabaseName}";
				try {
					ExtCore_Util.NotifyEmail_Alviria(context, strSubject, strMessageBody, ExtCore_Debug.GetSourceLoc(), strMessage);
				}
				catch(Exception) { }
			}

			while(true) {
				try {
					SqlResult srResult;
					// If both delegates are null, the exception thrown below is handled by the
					// catch like any other error and rethrown unless it is classified as
					// retryable.
					if (methodTransactionIndependent != null) {
						srResult = methodTransactionIndependent(sqlconn);
					}
					else if (methodTransactionNested != null) {
						srResult = methodTransactionNested();
					}
					else {
						throw new ExtCore_Exception((String)null);
					}
					// A delegate that returns with its transaction still open is rolled back and
					// turned into an error; this throw is inside the try, so it passes through the
					// catch below before leaving the method.
					if (sqlconn.TransactionActive) {
						// The methodTransaction should have issued a CommitTran
						try {
							sqlconn.RollbackTran();
						}
						catch(Exception ex) {
							ex.GetMessage();
						}
						sqlconn.CleanupReader();
						// Leave the connection open, since the same connection maybe used in a later SqlRecovery sequence
						throw new ExtCore_Exception("A CommitTran should have been executed before SqlTransaction methodTransaction completed.");
					}
					return srResult;
				}
				catch (Exception ex) {
					// Connection, timeout and deadlock errors share one recovery path. It rolls
					// back any open transaction, cleans up the reader and closes the connection,
					// ignoring failures in each step. It then waits and loops to call the delegate
					// again with the same connection object.
					if (ex.IsSqlConnectionError()) {
						if (sqlconn.TransactionActive) {
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception xt) {
								String strMsg = xt.Message;
							}
						}
						sqlconn.CleanupReader();
						try {
							sqlconn.Close();
						}
						catch(Exception ex2) {
							String strMsg = ex2.Message;
						}
						Delay("connection");
					}
					else if (ex.IsSqlExecutionTimeoutError()) {
						if (sqlconn.TransactionActive) {
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						try {
							sqlconn.Close();
						}
						catch(Exception ex2) {
							String strMsg = ex2.Message;
						}
						Delay("timeout");
					}
					else if (ex.IsSqlDeadlockError()) {
						if (sqlconn.TransactionActive) {
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						try {
							sqlconn.Close();
						}
						catch(Exception ex2) {
							String strMsg = ex2.Message;
						}
						Delay("deadlock");
					}
					else {
						// Any other error is rolled back and rethrown with its original stack;
						// unlike the retry paths, the connection is not closed here.
						if (sqlconn.TransactionActive) {
							// The methodTransaction should have issued a CommitTran
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						throw;
					}
				}
				finally {
					// Runs whether the pass returns, throws or falls through to retry, releasing
					// the connection so a later sequence can claim it.
					sqlconn.SqlRecovery = null;
				}
			}
		}
	#endregion

	#region RunAsync
		/// <summary>
		/// Same checks, claim on the connection, retry schedule and error handling as Run, but
		/// awaits the tasks returned by the delegates.
		/// </summary>
		async Task<SqlResult> RunAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested) {
			if (sqlconn == null) {
				throw new ExtCore_Exception("Connection not supplied");
			}
			if (sqlconn.ConnectionType != SqlConnectionType.Dynamic && sqlconn.ConnectionType != SqlConnectionType.SqlProc) {
				throw new ExtCore_Exception("Connection is not an independent connection");
			}
			if (sqlconn.SqlRecovery != null) {
				throw new ExtCore_Exception("SqlConn is already associated with a SqlTransaction");
			}
			sqlconn.SqlRecovery = this;
			int intRetryCount = 0;

			// Same tiers and notification points as Delay in Run; the waits use Thread.Sleep
			// rather than an awaited delay.
			void Delay(String strReason) {
				intRetryCount++;

				if (intRetryCount >= 62) {
					ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a wait period of one hour.");
					Thread.Sleep(3600000);
				}
				else if (intRetryCount >= 46) {
					if (intRetryCount == 46) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a 15 minute wait.");
					}
					Thread.Sleep(900000);
				}
				else if (intRetryCount >= 34) {
					if (intRetryCount == 34) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a five minute wait.");
					}
					Thread.Sleep(300000);
				}
				else if (intRetryCount >= 19) {
					if (intRetryCount == 19) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a one minute wait.");
					}
					Thread.Sleep(60000);
				}
				else {
					if (intRetryCount == 1) {
						ReportError($"Due to a {strReason} error, a retry of this {TransactionDescription} transaction will occur after a five second wait.");
					}
					Thread.Sleep(5000);
				}
			}

			// Unlike the version in Run there is no try/catch here, so a failure to send the
			// notification propagates out of Delay, out of the catch block and out of RunAsync.
			void ReportError(String strMessage) {
				String strMessageBody = $"Physical Path: {sqlconn.sqldatabase.DatabaseName}\n";
				String strSubject = $"SqlRecovery: {sqlconn.sqldatabase.DatabaseName}";
				ExtCore_Util.NotifyEmail_Alviria(context, strSubject, strMessageBody, ExtCore_Debug.GetSourceLoc(), strMessage);
			}


			while (true) {
				try {
					SqlResult srResult;
					if (methodTransactionIndependent != null) {
						srResult = await methodTransactionIndependent(sqlconn);
					}
					else if (methodTransactionNested != null) {
						srResult = await methodTransactionNested();
					}
					else {
						throw new ExtCore_Exception((String)null);
					}
					// Same open-transaction check as in Run; the throw below is caught by the
					// catch of this same try.
					if (sqlconn.TransactionActive) {
						// The methodTransaction should have issued a CommitTran
						try {
							sqlconn.RollbackTran();
						}
						catch (Exception ex) {
							ex.GetMessage();
						}
						sqlconn.CleanupReader();
						// Leave the connection open, since the same connection maybe used in a later SqlRecovery sequence
						throw new ExtCore_Exception("A CommitTran should have been executed before SqlTransaction methodTransaction completed.");
					}
					return srResult;
				}
				catch (Exception ex) {
					// Retryable errors are cleaned up and the connection closed as in Run, then
					// the loop waits and calls the delegate again.
					if (ex.IsSqlConnectionError()) {
						if (sqlconn.TransactionActive) {
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						try {
							sqlconn.Close();
						}
						catch(Exception ex2) {
							String strMsg = ex2.Message;
						}
						Delay("connection");
					}
					else if (ex.IsSqlExecutionTimeoutError()) {
						if (sqlconn.TransactionActive) {
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						try {
							sqlconn.Close();
						}
						catch(Exception ex2) {
							String strMsg = ex2.Message;
						}
						Delay("timeout");
					}
					else if (ex.IsSqlDeadlockError()) {
						if (sqlconn.TransactionActive) {
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						try {
							sqlconn.Close();
						}
						catch(Exception ex2) {
							String strMsg = ex2.Message;
						}
						Delay("deadlock");
					}
					else {
						// Non-retryable errors are rolled back, the reader cleaned up and the
						// exception rethrown, leaving the connection open.
						if (sqlconn.TransactionActive) {
							// The methodTransaction should have issued a CommitTran
							try {
								sqlconn.RollbackTran();
							}
							catch(Exception ex2) {
								String strMsg = ex2.Message;
							}
						}
						sqlconn.CleanupReader();
						throw;
					}
				}
				finally {
					// Cleared at the end of every pass, as in Run.
					sqlconn.SqlRecovery = null;
				}
			}
		}
	#endregion
	}
}
