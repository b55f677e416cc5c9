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
	public class TrlCore_SqlProc_GetCheckNumber : TrlCore_SqlProc
	{
		// ------------------------------------------------------------------
		//
		// SQL server procedure definition
		//
		// ------------------------------------------------------------------
		public static String ClassName { get; } = "_TY015410";
		public static String MethodName { get; } = "_FU125111";

		public static Int32 Call( TrlCore_Context context
		                        , ExtCore_SqlConn sqlconn
		                        , Int32 intAccountID
		                        )
		{
			SqlCommand instance = (SqlCommand)sqlconn.GetCommand();
			String cmdname;
			String parmname;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM051532 (session key)
			//
			// ------------------------------------------------------------------
			cmdname = "PM051532";
			parmname = "@" + cmdname;
			SqlParameter descDatabaseParm = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			descDatabaseParm.SourceColumn = parmname;
			descDatabaseParm.Value = context.global.sqldatabasePrimary.SessionKey;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM051531
			//
			// ------------------------------------------------------------------
			cmdname = "PM051531";
			parmname = "@" + cmdname;
			SqlParameter pm051531 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm051531.SourceColumn = cmdname;
			pm051531.Value = intAccountID;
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
			instance.CommandText = TrlCore_SqlProc_GetCheckNumber.MethodName;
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
			return (Int32)parmRet.Value;
		}
		// ------------------------------------------------------------------
		//
		// run the procedure
		//
		// ------------------------------------------------------------------
		public Int32 Process( Int32 intSessionKey
		                    , Int32 intAccountID
		                    )
		{
			// ------------------------------------------------------------------
			//
			// client-side processing
			//
			// ------------------------------------------------------------------ 
			this.Initialize( true );	// true = in an sql procedure
			context.global.sqldatabasePrimary.SessionKey = intSessionKey;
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
				conn.SessionKey = intSessionKey;
				conn.Open();
				Int32 intReply = this.Process_Detail( conn
				                                    , intAccountID
				                                    );
				return intReply;
			}
		}
		// ------------------------------------------------------------------
		//
		// hand out the next check number of the account
		//
		// ------------------------------------------------------------------
		public Int32 Process_Detail( ExtCore_SqlConn sqlconn
		                           , Int32 intAccountID
		                           )
		{
			// ------------------------------------------------------------------
			//
			// read the account
			//
			// ------------------------------------------------------------------
 			bool flgError;
			TrlCore_SqlTable_Account sqlaccount = new TrlCore_SqlTable_Account( context );
			sqlaccount.SelectColumn( sqlaccount.AccountId );
			sqlaccount.SelectColumn( sqlaccount.StartingCheckNumber );
			sqlaccount.BeginAuditTran( sqlconn, sqlaccount.TableId, intAccountID, "Get check number" );
			sqlaccount.SqlRead( sqlconn, intAccountID );
			// ------------------------------------------------------------------
			//
			// get the starting check number
			//
			// ------------------------------------------------------------------
			Int32 num;
			if( sqlaccount.StartingCheckNumber.Text == "" )
			{
				num = 1000;
			}
			else
			{
				num = ExtCore_Int32.Parse( context, sqlaccount.StartingCheckNumber.Text, out flgError );
				if( flgError )
				{
					throw new ExtCore_Exception( "non-numeric data found in starting-check-number column.  Data = \"" + sqlaccount.StartingCheckNumber.Text + "\"" );
				}
			}
			// ------------------------------------------------------------------
			//
			// compute the new stating check number 
			// "start-num" value + 1
			//
			// ------------------------------------------------------------------
			var num_new = num + 1;
			sqlaccount.StartingCheckNumber.Text = num_new.ToString();
			sqlaccount.SqlUpdate( sqlconn, intAccountID );
			sqlaccount.CommitAuditTran( sqlconn );
			return num;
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
			TrlCore_SqlProc_GetCheckNumber proc = new TrlCore_SqlProc_GetCheckNumber();
			// ------------------------------------------------------------------
			//
			// regsiter parameters
			//
			// ------------------------------------------------------------------
			proc.AddParm( "PM051532"          ,"int"             );
			proc.AddParm( "PM051531"          ,"int"             );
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
