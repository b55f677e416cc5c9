using System.Threading.Tasks;

namespace ExtCore
{
	/// <summary>
	/// The awaitable forms of the SQL provider's reads, loads, counts and commits. Each runs the
	/// synchronous operation on the calling thread (the loads pump the window's events and must
	/// stay on it) and hands back its result as a completed task.
	/// </summary>
	public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
	{
		/// <summary>
		/// The result is the number of rows in the table after the load.
		/// </summary>
		public override Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			SqlLoad(sqlconn, flgClear);
			return Task.FromResult(dtable == null ? 0 : dtable.Rows.Count);
		}

		public override Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn)
		{
			SqlLoad(sqlconn);
			return Task.FromResult(dtable == null ? 0 : dtable.Rows.Count);
		}

		public override Task<int> SqlGetCount_Async(ExtCore_SqlConn sqlconn)
		{
			return Task.FromResult(SqlGetCount(sqlconn));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn)
		{
			return Task.FromResult(SqlRead(sqlconn));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey)
		{
			return Task.FromResult(SqlRead(sqlconn, intKey));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, long longKey)
		{
			return Task.FromResult(SqlRead(sqlconn, longKey));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, string strWhere)
		{
			return Task.FromResult(SqlRead(sqlconn, strWhere));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, bool flgDeferEventProcessing)
		{
			return Task.FromResult(SqlRead(sqlconn, flgDeferEventProcessing));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey, bool flgDeferEventProcessing)
		{
			return Task.FromResult(SqlRead(sqlconn, intKey, flgDeferEventProcessing));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, long longKey, bool flgDeferEventProcessing)
		{
			return Task.FromResult(SqlRead(sqlconn, longKey, flgDeferEventProcessing));
		}

		public override Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, string strWhere, bool flgDeferEventProcessing)
		{
			return Task.FromResult(SqlRead(sqlconn, strWhere, flgDeferEventProcessing));
		}

		public override Task<int> CommitAuditTran_Async(ExtCore_SqlConn sqlconn)
		{
			CommitAuditTran(sqlconn);
			return Task.FromResult(0);
		}

		public override Task<int> CommitAuditTran_Async(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			CommitAuditTran(sqlconn, intRefType, intRefKey, strDescription);
			return Task.FromResult(0);
		}

		/// <summary>
		/// Creates the table's indexes, all of them unconditionally.
		/// </summary>
		public override void CreateIndexes(ExtCore_SqlConn sqlconn)
		{
			CreateIndexes(sqlconn, false);
		}
	}
}
