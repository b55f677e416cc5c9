using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

/// --- Begin class ExtCore_SqlProc_TrlCalls
namespace ExtCore
{
	/// <summary>
	/// This class represents the stored procedure [_FU121477];
	/// </summary>
	public class ExtCore_SqlProc_TrlCalls
	{
		/// <summary>Object of the ExtCore_Context class</summary>
		public ExtCore_Context context;

		//*** PROPERTIES ***

		/// <summary>
		/// Method name of the stored procedure available from this class.
		/// </summary>
		public static string MethodName { get; } = "_FU121477";

		//*** CONSTRUCTOR METHOD ***

		/// <summary>
		/// Constructor method for the specified stored procedure class.
		/// </summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		public ExtCore_SqlProc_TrlCalls(ExtCore_Context context)
		{
			this.context = context;
		}

		//*** METHODS ***

		/// <summary>
		/// Call the stored procedure: <see cref="MethodName"/>.
		/// Stored procedure is decorated with: AUTO-GENERATED
		/// </summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		/// <param name="sqlconn">Opened Sql connection</param>
		/// <param name="intSessionKey">Session key</param>
		/// <param name="lngTransactionKey">Transaction key</param>
		/// <param name="flgVerify">Verify ID only</param>
		/// <param name="strMessage">Output Message</param>
		/// <returns>Return an integer reflecting the success or failure of the call. </returns>
		public static int Call_Rollback(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intSessionKey, 
			long lngTransactionKey, bool flgVerify, out string strMessage)
		{	string s,strName,strParm;
			// The connection must already be open. The empty command text is replaced by the
			// procedure name before execution.
			SqlCommand cmd = new SqlCommand("",(SqlConnection) sqlconn.GetNativeConnection());
			strName = "PM050639"; strParm = "@" + strName;
			DbParameter prm_804731 = cmd.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
			prm_804731.SourceColumn = strName; prm_804731.Value = intSessionKey; 
			strName = "PM050638"; strParm = "@" + strName;
			DbParameter prm_843353 = cmd.Parameters.Add(new SqlParameter(strParm, SqlDbType.BigInt));
			prm_843353.SourceColumn = strName; prm_843353.Value = lngTransactionKey; 
			strName = "PM050640"; strParm = "@" + strName;
			DbParameter prm_883563 = cmd.Parameters.Add(new SqlParameter(strParm, SqlDbType.Bit));
			prm_883563.SourceColumn = strName; prm_883563.Value = flgVerify; 
			strName = "PM050641"; strParm = "@" + strName;
			SqlParameter prm_423058 = cmd.Parameters.Add(new SqlParameter(strParm, SqlDbType.VarChar));
			// SqlClient rejects a variable-length output parameter with no Size. A message longer
			// than 4000 characters comes back truncated.
			prm_423058.SourceColumn = strName; prm_423058.Size = 4000; 
			prm_423058.Direction = ParameterDirection.Output;
			// This unnamed parameter receives the procedure's RETURN status, which becomes this
			// method's result.
			SqlParameter prm_555841 = cmd.Parameters.Add(new SqlParameter());
			prm_555841.Direction = ParameterDirection.ReturnValue;
			// The timeout is in seconds.
			cmd.CommandType = CommandType.StoredProcedure; cmd.CommandText = MethodName; cmd.CommandTimeout = 180;
			// A SqlException is wrapped with the command text appended to aid diagnosis. Any other
			// exception passes up unchanged.
			try {cmd.ExecuteNonQuery();}
			catch(SqlException ex) 
			{	s = ex.GetMessage(); s = s + "\n\nSQL=\n" + cmd.CommandText;
				throw new ExtCore_OurSqlException(context, s, ex);
			}
			catch(System.Exception) {throw;}
			// Output values are readable only after the call completes. A database NULL is mapped
			// to a C# null.
			if(prm_423058.Value is System.DBNull) strMessage = null;
			else strMessage = (string) prm_423058.Value;
			return (int) prm_555841.Value;
		}
	}
}
