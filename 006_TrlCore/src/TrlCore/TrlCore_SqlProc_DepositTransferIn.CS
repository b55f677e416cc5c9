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

	public class TrlCore_SqlProc_DepositTransferIn : TrlCore_SqlProc
	{
		// ------------------------------------------------------------------
		//
		// SQL server procedure definition
		//
		// ------------------------------------------------------------------
		public static String ClassName { get; } = "_TY015115";
		public static String MethodName { get; } = "_FU120788";

		public static Int32 Call( TrlCore_Context context
		                        , ExtCore_SqlConn sqlconn
		                        , Int32 intDepositId
		                        , DateTime dateDeposit
		                        , Int32 intAccountID
		                        , Int32 intAccountFecTypeId
		                        , Boolean flgDeposited
		                        , String strTransferInList
		                        )
		{
			SqlCommand instance = (SqlCommand)sqlconn.GetCommand();
			string cmdname;
			string parmname;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050494
			//
			// ------------------------------------------------------------------
			cmdname = "PM050494";
			parmname = "@" + cmdname;
			SqlParameter pm050494 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm050494.SourceColumn = cmdname;
			pm050494.Value = intDepositId;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050492
			//
			// ------------------------------------------------------------------
			cmdname = "PM050492";
			parmname = "@" + cmdname;
			SqlParameter pm050492 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.DateTime ) );
			pm050492.SourceColumn = cmdname;
			pm050492.Value = dateDeposit;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050490
			//
			// ------------------------------------------------------------------
			cmdname = "PM050490";
			parmname = "@" + cmdname;
			SqlParameter pm050490 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm050490.SourceColumn = cmdname;
			pm050490.Value = intAccountID;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050489
			//
			// ------------------------------------------------------------------
			cmdname = "PM050489";
			parmname = "@" + cmdname;
			SqlParameter pm050489 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm050489.SourceColumn = cmdname;
			pm050489.Value = intAccountFecTypeId;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050493
			//
			// ------------------------------------------------------------------
			cmdname = "PM050493";
			parmname = "@" + cmdname;
			SqlParameter pm050493 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Bit ) );
			pm050493.SourceColumn = cmdname;
			pm050493.Value = flgDeposited;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050491
			//
			// ------------------------------------------------------------------
			cmdname = "PM050491";
			parmname = "@" + cmdname;
			SqlParameter pm050491 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.NVarChar ) );
			pm050491.SourceColumn = cmdname;
			pm050491.Value = strTransferInList;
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
			instance.CommandText = TrlCore_SqlProc_DepositTransferIn.MethodName;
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
		public Int32 Process( Int32 intDepositId
		                    , DateTime dateDeposit
		                    , Int32 intAccountID
		                    , Int32 intAccountFecTypeId
		                    , Boolean flgDeposited
		                    , String strTransferInList
		                    )
		{
			char[] separator = { ',' };
			int i;
			Int32 intReply = 0;
			String transferinvalue;
			// ------------------------------------------------------------------
			//
			// test
			//
			// ------------------------------------------------------------------
			if( strTransferInList == "" )
			{
				throw new ExtCore_Exception( "transfer in list can not be empty" );
			}
			// ------------------------------------------------------------------
			//
			// client-side processing
			//
			// ------------------------------------------------------------------ 
			Initialize( true );	// true = in an sql procedure
			// ------------------------------------------------------------------
			//
			// setup this table
			//
			// ------------------------------------------------------------------
			TrlCore_SqlTable_TransferIn sqltransferin = new TrlCore_SqlTable_TransferIn( context );
			sqltransferin.SelectColumn( sqltransferin.TransferInId );
			sqltransferin.SelectColumn( sqltransferin.DepositId );
			sqltransferin.SelectColumn( sqltransferin.DepositDate );
			sqltransferin.SelectColumn( sqltransferin.Deposited );
			sqltransferin.SelectColumn( sqltransferin.DepositAccountId );
			sqltransferin.SelectColumn( sqltransferin.AccountFecTypeId );
			sqltransferin.SelectColumn( sqltransferin.IncludeInDeposit );
			// ------------------------------------------------------------------
			//
			// split transfer in list, processing each one at a time
			//
			// ------------------------------------------------------------------
			string[] splits = strTransferInList.Split(separator);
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
				// process each row
				//
				// ------------------------------------------------------------------
				for( i=0; i<splits.Length; i++ )
				{
					transferinvalue = splits[i];
					intReply += this.Process_Detail( conn
												   , sqltransferin
												   , intDepositId
												   , dateDeposit
												   , intAccountID
												   , intAccountFecTypeId
												   , flgDeposited
												   , transferinvalue
												   );
				}
			}
			// ------------------------------------------------------------------
			//
			// return
			//
			// ------------------------------------------------------------------
			return intReply;
		}
		// ------------------------------------------------------------------
		//
		// process one transfer in value
		//
		// ------------------------------------------------------------------
		public Int32 Process_Detail( ExtCore_SqlConn sqlconn
		                           , TrlCore_SqlTable_TransferIn sqltransferin
		                           , Int32 intDepositId
		                           , DateTime dateDeposit
		                           , Int32 intAccountID
		                           , Int32 intAccountFecTypeId
		                           , Boolean flgDeposited
		                           , String strTransferInValue
		                           )
		{
			char[] separator = { '-' };
			bool flgModified;
			Int32 intReply = 0;
			Int32 transferinid;
			String strAction;
			// ------------------------------------------------------------------
			//
			// split transfer in value
			//
			// ------------------------------------------------------------------
			string[] splits = strTransferInValue.Split(separator);
			if( splits.Length != 2 )
			{
				throw new ExtCore_Exception( "invalid transfer in value - "+strTransferInValue );
			}
			transferinid = Int32.Parse( splits[0] );
			strAction = splits[1];
			// ------------------------------------------------------------------
			//
			// read transfer in
			//
			// ------------------------------------------------------------------
			sqltransferin.SqlRead( sqlconn, transferinid );
			if(    sqltransferin.DepositId.Data != 0   // if anything
			    && sqltransferin.DepositId.Data != intDepositId
			  )
			{
				throw new ExtCore_Exception( "transfer in already owned by different deposit" );
			}
			flgModified = false;
			switch( strAction )
			{
				case "Y":
				{
					if( flgDeposited )
					{
						sqltransferin.Deposited         . AssignIfDifferent( true ,ref flgModified );
						sqltransferin.DepositAccountId  . AssignIfDifferent( intAccountID ,ref flgModified );
						sqltransferin.AccountFecTypeId  . AssignIfDifferent( intAccountFecTypeId ,ref flgModified );
						sqltransferin.DepositDate       . AssignIfDifferent( dateDeposit  ,ref flgModified );
					}
					else
					{
						sqltransferin.AccountFecTypeId  . AssignIfDifferent( intAccountFecTypeId ,ref flgModified );
						sqltransferin.Deposited         . AssignIfDifferent( false      ,ref flgModified );
						sqltransferin.DepositAccountId  . AssignIfDifferent_NullIfZero( 0            ,ref flgModified );
						sqltransferin.DepositDate       . AssignIfDifferent( (ExtCore_DescDateTime)null ,ref flgModified );
					}
					sqltransferin.IncludeInDeposit  . AssignIfDifferent( true       ,ref flgModified );
					sqltransferin.DepositId         . AssignIfDifferent( intDepositId ,ref flgModified );
					break;
				}
				case "N":
				{
					sqltransferin.DepositDate       . AssignIfDifferent( (ExtCore_DescDateTime)null ,ref flgModified );
					sqltransferin.DepositAccountId  . AssignIfDifferent_NullIfZero( 0            ,ref flgModified );
					sqltransferin.Deposited         . AssignIfDifferent( false      ,ref flgModified );
					sqltransferin.IncludeInDeposit  . AssignIfDifferent( false      ,ref flgModified );
					sqltransferin.DepositId         . AssignIfDifferent_NullIfZero( 0            ,ref flgModified );
					break;
				}
				default:
				{
					throw new ExtCore_Exception( "invalid deposit transfer in action - "+strAction );
				}
			}
			// ------------------------------------------------------------------
			//
			// save
			//
			// ------------------------------------------------------------------
			if( flgModified )
			{
				sqltransferin.SqlUpdate( sqlconn, transferinid );
				intReply++;
			}
			return intReply;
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
			TrlCore_SqlProc_DepositTransferIn proc = new TrlCore_SqlProc_DepositTransferIn();
			// ------------------------------------------------------------------
			//
			// regsiter parameters
			//
			// ------------------------------------------------------------------
			proc.AddParm( "PM050494" ,"int"             );
			proc.AddParm( "PM050492" ,"datetime"        );
			proc.AddParm( "PM050490" ,"int"             );
			proc.AddParm( "PM050489" ,"int"             );
			proc.AddParm( "PM050493" ,"bit"             );
			proc.AddParm( "PM050491" ,"nvarchar(4000)"  );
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
