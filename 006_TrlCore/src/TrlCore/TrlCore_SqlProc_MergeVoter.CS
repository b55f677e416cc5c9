using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
//
using ExtCore;
//
using TrlCore;
//
namespace TrlCore
{
	public class TrlCore_SqlProc_MergeVoter : TrlCore_SqlProc
	{
		// ------------------------------------------------------------------
		//
		// SQL server procedure definition
		//
		// ------------------------------------------------------------------
		public static String ClassName { get; } = "_TY015075";
		public static String MethodName { get; } = "_FU120272";

		public static Int32 Call( TrlCore_Context context
		                        , ExtCore_SqlConn sqlconn
		                        , Int32 intDestVoterId
		                        , Int32 intSourceVoterId
		                        , out String strMessage
		                        )
		{
			SqlCommand instance = (SqlCommand)sqlconn.GetCommand();
			string cmdname;
			string parmname;
			// ------------------------------------------------------------------
			//
			// add sql parameter DestVoterId
			//
			// ------------------------------------------------------------------
			cmdname = "DestVoterId";
			parmname = "@" + cmdname;
			SqlParameter DestVoterId = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			DestVoterId.SourceColumn = cmdname;
			DestVoterId.Value = intDestVoterId;
			// ------------------------------------------------------------------
			//
			// add sql parameter SourceVoterId
			//
			// ------------------------------------------------------------------
			cmdname = "SourceVoterId";
			parmname = "@" + cmdname;
			SqlParameter SourceVoterId = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			SourceVoterId.SourceColumn = cmdname;
			SourceVoterId.Value = intSourceVoterId;
			// ------------------------------------------------------------------
			//
			// add sql parameter ResultMessage
			//
			// ------------------------------------------------------------------
			cmdname = "ResultMessage";
			parmname = "@" + cmdname;
			SqlParameter ResultMessage = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.NVarChar ) );
			ResultMessage.SourceColumn = cmdname;
			ResultMessage.Direction = System.Data.ParameterDirection.Output;
			ResultMessage.Size = 4000;
			// ------------------------------------------------------------------
			//
			// add return value parameter
			//
			// ------------------------------------------------------------------
			SqlParameter parmRet = instance.Parameters.Add( new SqlParameter() );
			parmRet.Direction = System.Data.ParameterDirection.ReturnValue;
			// ------------------------------------------------------------------
			//
			// setup the command
			//
			// ------------------------------------------------------------------
			instance.CommandType = CommandType.StoredProcedure;
			instance.CommandText = TrlCore_SqlProc_MergeVoter.MethodName;
			instance.CommandTimeout = 180;  // three minutes
			// ------------------------------------------------------------------
			//
			// execute the stored procedure
			//
			// ------------------------------------------------------------------
			try
			{
				instance.ExecuteNonQuery();
			}
			catch (System.Data.SqlClient.SqlException sqlerror) 
			{
				string message = sqlerror.GetMessage();
				message += "\n\nSQL=\n" + instance.CommandText;
				throw new ExtCore_OurSqlException( context, message, sqlerror );
			}
			catch (Exception)
			{
				throw;
			}
			// ------------------------------------------------------------------
			//
			// extract any output parameters and the return value
			//
			// ------------------------------------------------------------------
			strMessage = (String)ResultMessage.Value;
			return (Int32)parmRet.Value;
		}
		// ------------------------------------------------------------------
		//
		// run the procedure
		//
		// ------------------------------------------------------------------
		public Int32 Process( Int32 intDestVoterId
		                    , Int32 intSourceVoterId
		                    , out String strMessage
		                    )
		{
			// ------------------------------------------------------------------
			//
			// client-side processing
			//
			// ------------------------------------------------------------------ 
			this.Initialize( true );	// true = in an sql procedure
			// ------------------------------------------------------------------
			//
			// create the table object
			//
			// ------------------------------------------------------------------
			TrlCore_VoterMerge process = new TrlCore_VoterMerge( context );
			process.PrepareTables();
			//  
			// create session connection
			//
			using (SqlConnection sqlconn_master = new SqlConnection("context connection=true"))
			{
				// ------------------------------------------------------------------
				//
				// SqlTran.Started = false, SqlTran.Completed = false
				//
				// ------------------------------------------------------------------
				ExtCore_SqlConn conn = new ExtCore_SqlConnection( context, sqlconn_master )
				{
					ConnectionType = SqlConnectionType.SqlProc,
				};
				// ------------------------------------------------------------------
				//
				// open connection
				//
				// ------------------------------------------------------------------
				conn.Open();
				// ------------------------------------------------------------------
				//
				// lock
				//
				// ------------------------------------------------------------------
				if( process.Lock( conn, intDestVoterId ,intSourceVoterId, out strMessage ) == false )
				{
					return 1;
				}
				// ------------------------------------------------------------------
				//
				// merge
				//
				// ------------------------------------------------------------------
				if( process.Merge_ById( conn, intDestVoterId, intSourceVoterId ) == false )
				{
					// ------------------------------------------------------------------
					// change message
					// ------------------------------------------------------------------
					process.Unlock( conn );
					strMessage = "Unable to merge records";
					// ------------------------------------------------------------------
					// return
					// ------------------------------------------------------------------
					return 1;
				}
			}
	
			strMessage = "Records merged";
			return 0;
		}
		// ------------------------------------------------------------------
		//
		// register in the database
		//
		// ------------------------------------------------------------------
		public static void Register( TrlCore_Context context
		                           , ExtCore_SqlDatabase sqldatabase
		                           , ExtCore_SqlConn sqlconn
		                           )
		{
			TrlCore_SqlProc_MergeVoter proc = new TrlCore_SqlProc_MergeVoter();
			// ------------------------------------------------------------------
			//
			// regsiter parameters
			//
			// ------------------------------------------------------------------
			proc.AddParm( "DestVoterId"    ,"int" );
			proc.AddParm( "SourceVoterId"  ,"int" );
			proc.AddParm( "ResultMessage"  ,"nvarchar(4000) output" );
			// ------------------------------------------------------------------
			//
			// create database procedure
			//
			// ------------------------------------------------------------------
			string sql = proc.GetRegistrationSql( ClassName ,MethodName );
			sqldatabase.ExecuteNonQuery( sqlconn, sql );
		}
	}

}
