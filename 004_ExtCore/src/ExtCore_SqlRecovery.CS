using System.Threading.Tasks;

namespace ExtCore
{
    /// <summary>
    /// Abstract class that can be checked against a recovery stack to see if an
    /// exception has been thrown. This is used in the database-context of transactions
    /// for managing recovery at the database layer and then appropriately passing the
    /// recovery messages upstream to the application that is using the DLL
    /// </summary>
    public abstract class ExtCore_SqlRecovery
    {
        #region Properties
        public bool BeginTranExecuted;
        public abstract SqlResult Execute(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent);

        public abstract SqlResult Execute(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlTransaction_Nested methodTransactionNested);

        public abstract Task<SqlResult> ExecuteAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent);

        public abstract Task<SqlResult> ExecuteAsync(ExtCore_SqlConn sqlconn, ExtCore_Delegate_SqlAsyncTransaction_Nested methodTransactionNested);
    #endregion
    }
}
