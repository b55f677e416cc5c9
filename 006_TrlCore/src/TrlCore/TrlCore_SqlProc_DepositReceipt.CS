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
	public class TrlCore_SqlProc_DepositReceipt : TrlCore_SqlProc
	{
		// ------------------------------------------------------------------
		//
		// SQL server procedure definition
		//
		// ------------------------------------------------------------------
		public static String ClassName { get; } = "_TY015113";
		public static String MethodName { get; } = "_FU120774";

		public static Int32 Call( TrlCore_Context context
		                        , ExtCore_SqlConn sqlconn
		                        , Int32 intDepositId
		                        , DateTime dateDeposit
		                        , Int32 intAccountID
		                        , Int32 intAccountFecTypeId
		                        , Boolean flgDeposited
		                        , String strReceiptList
		                        )
		{
			SqlCommand instance = (SqlCommand)sqlconn.GetCommand();
			string cmdname;
			string parmname;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050482
			//
			// ------------------------------------------------------------------
			cmdname = "PM050482";
			parmname = "@" + cmdname;
			SqlParameter pm050482 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm050482.SourceColumn = cmdname;
			pm050482.Value = intDepositId;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050480
			//
			// ------------------------------------------------------------------
			cmdname = "PM050480";
			parmname = "@" + cmdname;
			SqlParameter pm050480 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.DateTime ) );
			pm050480.SourceColumn = cmdname;
			pm050480.Value = dateDeposit;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050478
			//
			// ------------------------------------------------------------------
			cmdname = "PM050478";
			parmname = "@" + cmdname;
			SqlParameter pm050478 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm050478.SourceColumn = cmdname;
			pm050478.Value = intAccountID;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050477
			//
			// ------------------------------------------------------------------
			cmdname = "PM050477";
			parmname = "@" + cmdname;
			SqlParameter pm050477 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Int ) );
			pm050477.SourceColumn = cmdname;
			pm050477.Value = intAccountFecTypeId;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050481
			//
			// ------------------------------------------------------------------
			cmdname = "PM050481";
			parmname = "@" + cmdname;
			SqlParameter pm050481 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.Bit ) );
			pm050481.SourceColumn = cmdname;
			pm050481.Value = flgDeposited;
			// ------------------------------------------------------------------
			//
			// add sql parameter PM050479
			//
			// ------------------------------------------------------------------
			cmdname = "PM050479";
			parmname = "@" + cmdname;
			SqlParameter pm050479 = instance.Parameters.Add( new SqlParameter( parmname, SqlDbType.NVarChar ) );
			pm050479.SourceColumn = cmdname;
			pm050479.Value = strReceiptList;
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
			instance.CommandText = TrlCore_SqlProc_DepositReceipt.MethodName;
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
		                    , String strReceiptList
		                    )
		{
			char[] separator = { ',' };
			int i;
			Int32 intReply = 0;
			String receiptvalue;
			// ------------------------------------------------------------------
			//
			// test
			//
			// ------------------------------------------------------------------
			if( strReceiptList == "" )
			{
				throw new ExtCore_Exception( "receipt list can not be empty" );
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
			TrlCore_SqlTable_Receipt sqlreceipt = new TrlCore_SqlTable_Receipt( context );
			sqlreceipt.SelectColumn( sqlreceipt.ReceiptId );
			sqlreceipt.SelectColumn( sqlreceipt.DepositId );
			sqlreceipt.SelectColumn( sqlreceipt.DepositDate );
			sqlreceipt.SelectColumn( sqlreceipt.Deposited );
			sqlreceipt.SelectColumn( sqlreceipt.DepositAccountId );
			sqlreceipt.SelectColumn( sqlreceipt.AccountFecTypeId );
			sqlreceipt.SelectColumn( sqlreceipt.IncludeInDeposit );
			sqlreceipt.SelectColumn( sqlreceipt.TransactionId );
			// ------------------------------------------------------------------
			//
			// split receipt list, processing each one at a time
			//
			// ------------------------------------------------------------------
			string[] splits = strReceiptList.Split(separator);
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
					receiptvalue = splits[i];
					intReply += this.Process_Detail( conn
												   , sqlreceipt
												   , intDepositId
												   , dateDeposit
												   , intAccountID
												   , intAccountFecTypeId
												   , flgDeposited
												   , receiptvalue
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
		// process one receipt value
		//
		// ------------------------------------------------------------------
		public Int32 Process_Detail( ExtCore_SqlConn sqlconn
		                           , TrlCore_SqlTable_Receipt sqlreceipt
		                           , Int32 intDepositId
		                           , DateTime dateDeposit
		                           , Int32 intAccountID
		                           , Int32 intAccountFecTypeId
		                           , Boolean flgDeposited
		                           , String strReceiptValue
		                           )
		{
			char[] separator = { '-' };
			bool flgModified;
			Int32 intReply = 0;
			Int32 receiptid;
			String strAction;
			// ------------------------------------------------------------------
			//
			// split receipt value
			//
			// ------------------------------------------------------------------
			string[] splits = strReceiptValue.Split(separator);
			if( splits.Length != 2 )
			{
				throw new ExtCore_Exception( "invalid receipt value - "+strReceiptValue );
			}
			receiptid = Int32.Parse( splits[0] );
			strAction = splits[1];
			// ------------------------------------------------------------------
			//
			// read receipt
			//
			// ------------------------------------------------------------------
			sqlreceipt.SqlRead( sqlconn, receiptid );
			if(    sqlreceipt.DepositId.Data != 0   // if anything
			    && sqlreceipt.DepositId.Data != intDepositId
			  )
			{
				throw new ExtCore_Exception( "receipt already owned by different deposit" );
			}
			flgModified = false;
			switch( strAction )
			{
				case "Y":
				{
					if( flgDeposited )
					{
						sqlreceipt.Deposited         . AssignIfDifferent( true       ,ref flgModified );
						sqlreceipt.DepositAccountId  . AssignIfDifferent( intAccountID ,ref flgModified );
						sqlreceipt.AccountFecTypeId  . AssignIfDifferent( intAccountFecTypeId ,ref flgModified );
						sqlreceipt.DepositDate       . AssignIfDifferent( dateDeposit  ,ref flgModified );
						sqlreceipt.TransactionId     . AssignIfDifferent( 0            ,ref flgModified );
					}
					else
					{
						sqlreceipt.AccountFecTypeId  . AssignIfDifferent( intAccountFecTypeId ,ref flgModified );
						sqlreceipt.Deposited         . AssignIfDifferent( false      ,ref flgModified );
						sqlreceipt.DepositAccountId  . AssignIfDifferent_NullIfZero( 0            ,ref flgModified );
						sqlreceipt.DepositDate       . AssignIfDifferent( (ExtCore_DescDateTime)null ,ref flgModified );
						sqlreceipt.TransactionId     . AssignIfDifferent( 0            ,ref flgModified );
					}
					sqlreceipt.IncludeInDeposit  . AssignIfDifferent( true       ,ref flgModified );
					sqlreceipt.DepositId         . AssignIfDifferent( intDepositId ,ref flgModified );
					break;
				}
				case "N":
				{
					sqlreceipt.DepositDate       . AssignIfDifferent( (ExtCore_DescDateTime)null ,ref flgModified );
					sqlreceipt.DepositAccountId  . AssignIfDifferent_NullIfZero( 0            ,ref flgModified );
					sqlreceipt.Deposited         . AssignIfDifferent( false      ,ref flgModified );
					sqlreceipt.IncludeInDeposit  . AssignIfDifferent( false      ,ref flgModified );
					sqlreceipt.DepositId         . AssignIfDifferent_NullIfZero( 0            ,ref flgModified );
					sqlreceipt.TransactionId     . AssignIfDifferent( 0            ,ref flgModified );
					break;
				}
				default:
				{
					throw new ExtCore_Exception( "invalid deposit receipt action - "+strAction );
				}
			}
			// ------------------------------------------------------------------
			//
			// save
			//
			// ------------------------------------------------------------------
			if( flgModified )
			{
				sqlreceipt.SqlUpdate( sqlconn, receiptid );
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
			TrlCore_SqlProc_DepositReceipt proc = new TrlCore_SqlProc_DepositReceipt();
			// ------------------------------------------------------------------
			//
			// regsiter parameters
			//
			// ------------------------------------------------------------------
			proc.AddParm( "PM050482" ,"int"             );
			proc.AddParm( "PM050480" ,"datetime"        );
			proc.AddParm( "PM050478" ,"int"             );
			proc.AddParm( "PM050477" ,"int"             );
			proc.AddParm( "PM050481" ,"bit"             );
			proc.AddParm( "PM050479" ,"nvarchar(4000)"  );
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
