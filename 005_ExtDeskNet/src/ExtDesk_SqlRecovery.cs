/*
 * Runs a caller-supplied SQL transaction delegate on a dynamic connection. When the delegate fails
 * with a connection, execution-timeout or deadlock error, it rolls back, closes the connection and
 * shows a recovery dialog, then runs the delegate again. Every Execute and ExecuteAsync overload
 * builds a fresh instance from a context and owner control and passes one delegate kind to Run or
 * RunAsync, which share the same loop. The connection's SqlRecovery property must be null on
 * entry. The delegate must commit its own transaction, because one left open is treated as an
 * error.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using System.Threading.Tasks;

namespace ExtDeskNet
{

    public class ExtDesk_SqlRecovery : ExtCore_SqlRecovery
    {
        public ExtCore_Context  context      { get; set; }
        /// <summary>
        /// Handed unchanged to each recovery dialog built in Run and RunAsync.
        /// </summary>
        public Control          controlOwner { get; set; }
        public ExtDesk_SqlRecovery(ExtCore_Context context, Control controlOwner)
        {
            this.context      = context;
            this.controlOwner = controlOwner;
        }

        /// <summary>
        /// The run happens on a new instance that carries this instance's context and owner, not on
        /// this one. The nested overload below differs only by passing null for the independent
        /// delegate.
        /// </summary>
        public override SqlResult Execute(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, this.controlOwner);
            return (sqlrecovery.Run(sqlconn, methodTransactionIndependent, null));
        }

        public override SqlResult Execute(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, this.controlOwner);
            return (sqlrecovery.Run(sqlconn, null, methodTransactionNested));
        }

        /// <summary>
        /// Static entry points for callers without an instance; they differ from the instance
        /// overloads only in taking the context and owner as arguments.
        /// </summary>
        public static SqlResult Execute(ExtCore_Context context, Control controlOwner, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, controlOwner);
            return (sqlrecovery.Run(sqlconn, methodTransactionIndependent, null));
        }

        public static SqlResult Execute(ExtCore_Context context, Control controlOwner, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, controlOwner);
            return (sqlrecovery.Run(sqlconn, null, methodTransactionNested));
        }

        /// <summary>
        /// Async counterparts of the overloads above. They await RunAsync, which follows the same
        /// steps as Run but awaits the delegate.
        /// </summary>
        public override async Task<SqlResult> ExecuteAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, this.controlOwner);
            return (await sqlrecovery.RunAsync(sqlconn, methodTransactionIndependent, null));
        }

        public override async Task<SqlResult> ExecuteAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, this.controlOwner);
            return (await sqlrecovery.RunAsync(sqlconn, null, methodTransactionNested));
        }

        public static async Task<SqlResult> ExecuteAsync(ExtCore_Context context, Control controlOwner, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, controlOwner);
            return (await sqlrecovery.RunAsync(sqlconn, methodTransactionIndependent, null));
        }

        public static async Task<SqlResult> ExecuteAsync(ExtCore_Context context, Control controlOwner, ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested)
        {
            ExtDesk_SqlRecovery     sqlrecovery;

            sqlrecovery = new ExtDesk_SqlRecovery(context, controlOwner);
            return (await sqlrecovery.RunAsync(sqlconn, null, methodTransactionNested));
        }

        /// <summary>
        /// Exactly one delegate is expected: the independent one receives the connection, and the
        /// nested one takes no arguments. If both are supplied, only the independent one runs. If
        /// neither is, the first pass throws, and that exception goes through the same
        /// classification as any other failure.
        /// </summary>
        private SqlResult Run(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested)
        {
            ExtDesk_Compact_SqlRecovery   sqlrecovery;
            SqlResult                     sqlresult;

            // These checks come before the connection is marked, so a failure here leaves
            // SqlRecovery untouched.
            if (sqlconn == null)
            {
                throw new ExtCore_Exception("Connection not supplied");
            }
            if (sqlconn.ConnectionType != SqlConnectionType.Dynamic)
            {
                throw new ExtCore_Exception("Connection is not an independent connection");
            }
            // A non-null SqlRecovery means another run already holds this connection, so starting
            // a second loop on it is refused.
            if (sqlconn.SqlRecovery != null)
            {
                throw new ExtCore_Exception("SqlConn is already associated with a SqlTransaction");
            }
            // Links the connection to this run. The finally below runs on every pass, including
            // the continue and the Cancel break, so from the second attempt onward this link is
            // null. It is also null when Run returns or throws.
            sqlconn.SqlRecovery = this;
            // Each pass runs the delegate once. A clean finish reaches the break after the try, a
            // Cancel from a dialog breaks with SqlResult.Cancel, any other dialog result continues
            // to a new attempt, and an unclassified error leaves by being rethrown.
            while (true)
            {
                try
                {
                    if (methodTransactionIndependent != null)
                    {
                        sqlresult = methodTransactionIndependent(sqlconn);
                    }
                    else if (methodTransactionNested != null)
                    {
                        sqlresult = methodTransactionNested();
                    }
                    else
                    {
                        throw new ExtCore_Exception();
                    }
                    // A transaction still open after the delegate returns is rolled back with
                    // errors ignored, the reader is released, and an exception is raised. The
                    // handler below catches that exception like any other; unless it is classified
                    // as a connection, timeout or deadlock error, it is rethrown to the caller.
                    if (sqlconn.TransactionActive)
                    {
                        try
                        {
                            sqlconn.RollbackTran();
                        }
                        catch (Exception e)
                        {
                            e.GetMessage();
                        }
                        sqlconn.CleanupReader();
                        throw new ExtCore_Exception("A CommitTran should have been executed before SqlTransaction methodTransaction completed.");
                    }
                }
                catch (Exception exception)
                {
                    // Connection error: roll back any open transaction, clean up the reader and
                    // close the connection. Failures of the rollback and the close are swallowed,
                    // so the dialog is still reached. For example, a connection error raised with
                    // a transaction open ends with the transaction rolled back, the connection
                    // closed, and a dialog with a first delay of 15 seconds and 60 seconds after
                    // that.
                    if (exception.IsSqlConnectionError())
                    {
                        if (sqlconn.TransactionActive)
                        {
                            try
                            {
                                sqlconn.RollbackTran();
                            }
                            catch (Exception exceptionInner)
                            {
                                String  test;

                                test = exceptionInner.Message;
                            }
                        }
                        sqlconn.CleanupReader();
                        try
                        {
                            sqlconn.Close();
                        }
                        catch (Exception exceptionInner)
                        {
                            String  test;

                            test = exceptionInner.Message;
                        }
                        // Dialog delays depend on the failure kind: 15 then 60 seconds here and
                        // for deadlocks, and 60 then 180 seconds for execution timeouts.
                        sqlrecovery = new ExtDesk_Compact_SqlRecovery(context, controlOwner, sqlconn, methodTransactionIndependent, methodTransactionNested) { initialDelaySeconds = 15, subsequentDelaySeconds = 60, exceptionType = ExtCore_ExceptionType.SqlConnection };
                        // Cancel ends the loop with SqlResult.Cancel. Any other result falls
                        // through to the continue and reruns the delegate from the start with the
                        // same connection object.
                        if (sqlrecovery.LaunchAsModalDialog() == DialogResult.Cancel)
                        {
                            sqlresult = SqlResult.Cancel;
                            break;
                        }
                    }
                    else
                    {
                        // Execution timeouts go through the same rollback, cleanup and close steps
                        // but wait longer between attempts.
                        if (exception.IsSqlExecutionTimeoutError())
                        {
                            if (sqlconn.TransactionActive)
                            {
                                try
                                {
                                    sqlconn.RollbackTran();
                                }
                                catch (Exception exceptionInner)
                                {
                                    String  test;

                                    test = exceptionInner.Message;
                                }
                            }
                            sqlconn.CleanupReader();
                            try
                            {
                                sqlconn.Close();
                            }
                            catch (Exception exceptionInner)
                            {
                                String  test;

                                test = exceptionInner.Message;
                            }
                            sqlrecovery = new ExtDesk_Compact_SqlRecovery(context, controlOwner, sqlconn, methodTransactionIndependent, methodTransactionNested) { initialDelaySeconds = 60, subsequentDelaySeconds = 180, exceptionType = ExtCore_ExceptionType.ExecutionTimeout };
                            if (sqlrecovery.LaunchAsModalDialog() == DialogResult.Cancel)
                            {
                                sqlresult = SqlResult.Cancel;
                                break;
                            }
                        }
                        else
                        {
                            // Deadlocks use the same steps and the same 15 and 60 second delays as
                            // connection errors.
                            if (exception.IsSqlDeadlockError())
                            {
                                if (sqlconn.TransactionActive)
                                {
                                    try
                                    {
                                        sqlconn.RollbackTran();
                                    }
                                    catch (Exception exceptionInner)
                                    {
                                        String  test;

                                        test = exceptionInner.Message;
                                    }
                                }
                                sqlconn.CleanupReader();
                                try
                                {
                                    sqlconn.Close();
                                }
                                catch (Exception exceptionInner)
                                {
                                    String  test;

                                    test = exceptionInner.Message;
                                }
                                sqlrecovery = new ExtDesk_Compact_SqlRecovery(context, controlOwner, sqlconn, methodTransactionIndependent, methodTransactionNested) { initialDelaySeconds = 15, subsequentDelaySeconds = 60, exceptionType = ExtCore_ExceptionType.Deadlock };
                                if (sqlrecovery.LaunchAsModalDialog() == DialogResult.Cancel)
                                {
                                    sqlresult = SqlResult.Cancel;
                                    break;
                                }
                            }
                            else
                            {
                                // Any other exception is not retried. An open transaction is
                                // rolled back, the reader is cleaned up and the original exception
                                // is rethrown with its stack intact; the connection is not closed
                                // on this path.
                                if (sqlconn.TransactionActive)
                                {
                                    try
                                    {
                                        sqlconn.RollbackTran();
                                    }
                                    catch (Exception exceptionInner)
                                    {
                                        String  test;

                                        test = exceptionInner.Message;
                                    }
                                }
                                sqlconn.CleanupReader();
                                throw;
                            }
                        }
                    }
                    // Reached only when the dialog did not return Cancel; the finally still runs
                    // before the next pass.
                    continue;
                }
                finally
                {
                    sqlconn.SqlRecovery = null;
                }
                // Reached only after the delegate returned with no open transaction; sqlresult
                // then holds the delegate's own result.
                break;
            };
            return (sqlresult);
        }

        /// <summary>
        /// Same loop as Run, with the delegates awaited and ExtDesk_Compact_SqlAsyncRecovery
        /// dialogs. Each dialog is still launched modally from within this method, and the same
        /// preconditions, delays, Cancel handling and SqlRecovery clearing apply.
        /// </summary>
        private async Task<SqlResult> RunAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested)
        {
            ExtDesk_Compact_SqlAsyncRecovery sqlrecovery;
            SqlResult                        sqlresult;

            if (sqlconn == null)
            {
                throw new ExtCore_Exception("Connection not supplied");
            }
            if (sqlconn.ConnectionType != SqlConnectionType.Dynamic)
            {
                throw new ExtCore_Exception("Connection is not an independent connection");
            }
            if (sqlconn.SqlRecovery != null)
            {
                throw new ExtCore_Exception("SqlConn is already associated with a SqlTransaction");
            }
            // As in Run, the finally clears this link after the first pass, whether that pass
            // succeeds, retries or fails.
            sqlconn.SqlRecovery = this;
            while (true)
            {
                try
                {
                    if (methodTransactionIndependent != null)
                    {
                        sqlresult = await methodTransactionIndependent(sqlconn);
                    }
                    else if (methodTransactionNested != null)
                    {
                        sqlresult = await methodTransactionNested();
                    }
                    else
                    {
                        throw new ExtCore_Exception();
                    }
                    // Checked only after the awaited delegate completes. An open transaction is
                    // rolled back and reported the same way as in Run, and the resulting exception
                    // passes through the handler below.
                    if (sqlconn.TransactionActive)
                    {
                        try
                        {
                            sqlconn.RollbackTran();
                        }
                        catch (Exception e)
                        {
                            e.GetMessage();
                        }
                        sqlconn.CleanupReader();
                        throw new ExtCore_Exception("A CommitTran should have been executed before SqlTransaction methodTransaction completed.");
                    }
                }
                catch (Exception exception)
                {
                    // Connection errors get rollback, reader cleanup and a close with failures
                    // swallowed, then a dialog with 15 and 60 second delays.
                    if (exception.IsSqlConnectionError())
                    {
                        if (sqlconn.TransactionActive)
                        {
                            try
                            {
                                sqlconn.RollbackTran();
                            }
                            catch (Exception exceptionInner)
                            {
                                String  test;

                                test = exceptionInner.Message;
                            }
                        }
                        sqlconn.CleanupReader();
                        try
                        {
                            sqlconn.Close();
                        }
                        catch (Exception exceptionInner)
                        {
                            String  test;

                            test = exceptionInner.Message;
                        }
                        sqlrecovery = new ExtDesk_Compact_SqlAsyncRecovery(context, controlOwner, sqlconn, methodTransactionIndependent, methodTransactionNested) { initialDelaySeconds = 15, subsequentDelaySeconds = 60, exceptionType = ExtCore_ExceptionType.SqlConnection };
                        if (sqlrecovery.LaunchAsModalDialog() == DialogResult.Cancel)
                        {
                            sqlresult = SqlResult.Cancel;
                            break;
                        }
                    }
                    else
                    {
                        if (exception.IsSqlExecutionTimeoutError())
                        {
                            if (sqlconn.TransactionActive)
                            {
                                try
                                {
                                    sqlconn.RollbackTran();
                                }
                                catch (Exception exceptionInner)
                                {
                                    String  test;

                                    test = exceptionInner.Message;
                                }
                            }
                            sqlconn.CleanupReader();
                            try
                            {
                                sqlconn.Close();
                            }
                            catch (Exception exceptionInner)
                            {
                                String  test;

                                test = exceptionInner.Message;
                            }
                            // Timeouts again get 60 then 180 seconds; connection errors and
                            // deadlocks use 15 then 60.
                            sqlrecovery = new ExtDesk_Compact_SqlAsyncRecovery(context, controlOwner, sqlconn, methodTransactionIndependent, methodTransactionNested) { initialDelaySeconds = 60, subsequentDelaySeconds = 180, exceptionType = ExtCore_ExceptionType.ExecutionTimeout };
                            if (sqlrecovery.LaunchAsModalDialog() == DialogResult.Cancel)
                            {
                                sqlresult = SqlResult.Cancel;
                                break;
                            }
                        }
                        else
                        {
                            if (exception.IsSqlDeadlockError())
                            {
                                if (sqlconn.TransactionActive)
                                {
                                    try
                                    {
                                        sqlconn.RollbackTran();
                                    }
                                    catch (Exception exceptionInner)
                                    {
                                        String  test;

                                        test = exceptionInner.Message;
                                    }
                                }
                                sqlconn.CleanupReader();
                                try
                                {
                                    sqlconn.Close();
                                }
                                catch (Exception exceptionInner)
                                {
                                    String  test;

                                    test = exceptionInner.Message;
                                }
                                sqlrecovery = new ExtDesk_Compact_SqlAsyncRecovery(context, controlOwner, sqlconn, methodTransactionIndependent, methodTransactionNested) { initialDelaySeconds = 15, subsequentDelaySeconds = 60, exceptionType = ExtCore_ExceptionType.Deadlock };
                                if (sqlrecovery.LaunchAsModalDialog() == DialogResult.Cancel)
                                {
                                    sqlresult = SqlResult.Cancel;
                                    break;
                                }
                            }
                            else
                            {
                                // Unclassified errors are rethrown after rollback and reader
                                // cleanup, without closing the connection.
                                if (sqlconn.TransactionActive)
                                {
                                    try
                                    {
                                        sqlconn.RollbackTran();
                                    }
                                    catch (Exception exceptionInner)
                                    {
                                        String  test;

                                        test = exceptionInner.Message;
                                    }
                                }
                                sqlconn.CleanupReader();
                                throw;
                            }
                        }
                    }
                    continue;
                }
                finally
                {
                    sqlconn.SqlRecovery = null;
                }
                break;
            };
            // Returns either the delegate's result or SqlResult.Cancel; failures that are not
            // retried never reach this line.
            return (sqlresult);
        }
    }
}
