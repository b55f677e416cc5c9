using System;
using System.Threading;
using System.Reflection;
using ExtCore; 

namespace TrlCore {
   [AutoUpdateAttribute]
   [SqlTableAttribute()]
   public class TrlCore_SqlTable_PayeeLock : TrlCore_SqlTable {
       
      
        public const int     _ID_DateLocked = 48606;
        public const int     _ID_LogonVoterId = 47919;
        public const int     _ID_PayeeId = 47920;
        public const int     _ID_PayeeLockId = 47921;
        public const string  _CL_DateLocked = "CL048606";
        public const string  _CL_LogonVoterId = "CL047919";
        public const string  _CL_PayeeId = "CL047920";
        public const string  _CL_PayeeLockId = "CL047921";
         
        protected ExtCore_DescDateTime    _DateLocked; 
        protected ExtCore_DescInteger     _LogonVoterId; 
        protected ExtCore_DescInteger     _PayeeId; 
        protected ExtCore_DescInteger     _PayeeLockId; 
         
        public  TrlCore_SqlTable_Payee sqlpayee; 
        public  TrlCore_SqlTable_Voter sqlvoterLogon; 
         
        // Accessors (get only)
 
        public new TrlCore_Context  context { 
            get { 
                return (TrlCore_Context) base.context;
            } 
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get { 
                return _StaticData;
            }
        }
       
        // Column Descriptor Accessors
 
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime   DateLocked { 
            get {
                if (_DateLocked == null) {
                   _DateLocked =  CreateDescDateTime(_ID_DateLocked, _CL_DateLocked, "DateLocked");
                   _DateLocked.LargeDateTime = true;
                }
                return _DateLocked;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger   LogonVoterId { 
            get {
                if (_LogonVoterId == null) {
                   _LogonVoterId =  CreateDescInteger(_ID_LogonVoterId, _CL_LogonVoterId, "LogonVoterId");
                   _LogonVoterId.EntityName = "LogonContactKey";
                }
                return _LogonVoterId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger   PayeeId { 
            get {
                if (_PayeeId == null) {
                   _PayeeId =  CreateDescInteger(_ID_PayeeId, _CL_PayeeId, "PayeeId");
                   _PayeeId.EntityName = "PayeeKey";
                }
                return _PayeeId;
            }
        }
        [IdentityKeyAttribute()]
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger   PayeeLockId { 
            get {
                if (_PayeeLockId == null) {
                   _PayeeLockId =  CreateDescInteger_Identity(_ID_PayeeLockId, _CL_PayeeLockId, "PayeeLockId");
                   _PayeeLockId.EntityName = "PayeeLockKey";
                }
                return _PayeeLockId;
             }
        }
             
        // Constructors

        public TrlCore_SqlTable_PayeeLock(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_PayeeLock(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_PayeeLock(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_PayeeLock(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        // Methods

        public override void CreateDescriptors() {
 
        }
        
        /// <summary>
        /// The export table carries both joins, which SetDefaultOrder needs.
        /// </summary>
        public override ExtCore_SqlTable CreateExportTable() {
 
            TrlCore_SqlTable_PayeeLock sql = new TrlCore_SqlTable_PayeeLock(context);
              sql.Join_Payee();
              sql.Join_Voter_Logon();
            return sql;
        }

        public void CreateRow(ExtCore_SqlConn sqlconn, 
          int intPayeeID,
          int intLogonVoterKey) {

            SqlInitialize(); 
            PayeeId.Data           = intPayeeID;
            LogonVoterId.Data      = intLogonVoterKey;
            // The lock is stamped with local time.
            DateLocked.Data        = DateTime.Now;
            SqlInsert(sqlconn); 
        }

        public override void DefineConstraints() { 

            DefineConstraint_Foreign(LogonVoterId, "TB005498", GetName(context, "CL005500"));
            DefineConstraint_Foreign(PayeeId, "TB010966", GetName(context, "CL010972"));

            // At most one lock row per payee, so a second insert for the same payee fails. Lock
            // depends on this failure to detect an existing holder.
            DefineConstraint_Unique(PayeeId);
        }

        public void DeleteRow(ExtCore_SqlConn sqlconn, 
          int intPayeeID,
          int intLogonVoterKey) { 

            // Matching on the logon as well as the payee means only a lock held by that logon is
            // removed.
            AltWhere(PayeeId, "=", intPayeeID);
            AltWhereAnd(LogonVoterId, "=", intLogonVoterKey);
            SqlDelete(sqlconn);
        }
 
        // More compact string only used to accuumulate batch for eventual server
        // "bulk" execution

        public string DeleteRow_Batch(int intPayeeID,
          int intLogonVoterKey) { 

            string strWhere = StringFromRelation(context, PayeeId.SqlColName, "=", intPayeeID);
            strWhere = StringFromRelationAnd(context, strWhere, LogonVoterId.SqlColName, "=", intLogonVoterKey);
            // The where clause is stored on the instance for SqlDelete_Batch to use.
            this.strWhere = strWhere;
            return SqlDelete_Batch(); 
        }

        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()  { 
           return (this.GetType().GetProperties(),
             this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        [AutoUpdateAttribute()]
        [JoinInnerAttribute()]
        [JoinIdentityAttribute("PyeLock_Payee")]
        [JoinTableReferenceAttribute(nameof(sqlpayee))]
        [JoinLinkageAttribute(nameof(PayeeId), nameof(TrlCore_SqlTable_Payee.PayeeId))]
        public TrlCore_SqlTable_Payee  Join_Payee() {

              // Each join may be made once per instance; a second call throws.
              if (sqlpayee != null) {
			      throw new ExtCore_Exception("redundant join request");
              }
    
              sqlpayee = new TrlCore_SqlTable_Payee(context);
 
              Join(47922, sqlpayee, PayeeId, sqlpayee.PayeeId);

              return sqlpayee; 
        }

        public TrlCore_SqlTable_Voter  Join_Voter_Logon() {

              if (sqlvoterLogon != null) {
			      throw new ExtCore_Exception("redundant join request");
              }
    
              sqlvoterLogon = new TrlCore_SqlTable_Voter(context);
              // The voter table is joined under its own alias name.
              sqlvoterLogon.TableNameAs = "TB043298";
              sqlvoterLogon.CorrectDerivationAfterJoin();
              Join(47204, 
                sqlvoterLogon, LogonVoterId, sqlvoterLogon.ContactId);

              return sqlvoterLogon; 
        }

        /// <summary>
        /// Claims the payee for the current logon by inserting a lock row. Returns 0 with a null
        /// name on success, the holder's LogonVoterId and name if another row exists, or -1 with
        /// "&lt;unknown&gt;" after five failed attempts. A null connection borrows the primary one
        /// for the call.
        /// </summary>
        public static int Lock(TrlCore_Context context,
           ExtCore_SqlConn sqlconn,
           int intPayeeID, 
           out string strName) { 
         
           TrlCore_SqlTable_PayeeLock sqlpayeelock = new TrlCore_SqlTable_PayeeLock(context);
           bool lockPrimaryConnection = false;

           sqlpayeelock.SelectColumn(sqlpayeelock.PayeeId);
           sqlpayeelock.SelectColumn(sqlpayeelock.LogonVoterId);
           sqlpayeelock.SelectColumn(sqlpayeelock.DateLocked);

           if (sqlconn == null) {
     	      sqlpayeelock.LockPrimaryConnection(ref sqlconn);
              lockPrimaryConnection = true;
           }
           try { 
            for (int i = 0; i < 5; i++) {
              try {
                 sqlpayeelock.CreateRow(sqlconn, intPayeeID, context.global.LogonUserIdFromVoterTable);
                 strName = null;
                 return 0;
              }
              catch (ExtCore_OurSqlException) {
                   // The join and select list are set up only on the first failure because
                   // Join_Voter_Logon throws if called twice on the same instance.
                   if (i == 0) {
                     sqlpayeelock.DeselectAll();
                     sqlpayeelock.Join_Voter_Logon();
                     sqlpayeelock.SelectColumn(sqlpayeelock.PayeeId);
                     sqlpayeelock.SelectColumn(sqlpayeelock.LogonVoterId);
                     sqlpayeelock.SelectColumn(sqlpayeelock.DateLocked);
                     sqlpayeelock.SelectColumn(sqlpayeelock.sqlvoterLogon.FirstLastName);
                   }
                   // Conditional is on only for this read and is set back to false before the next
                   // insert attempt.
                   sqlpayeelock.Conditional = true;  
                   int sqlerr = sqlpayeelock.ReadByPayeeID(sqlconn, intPayeeID);
                   sqlpayeelock.Conditional = false;
                   if (sqlerr == 0) {
                      strName = sqlpayeelock.sqlvoterLogon.FirstLastName.Text;
                      return sqlpayeelock.LogonVoterId.Data;
                   }
                   else {
                       // A nonzero result means no lock row was read, so the insert is retried
                       // after 100 ms. The loop makes five attempts, sleeping at most 5 × 100 =
                       // 500 ms in total.
                       Thread.Sleep(100);
                   }
              } 
              catch (Exception e) {
                 throw new ExtCore_Exception(" " + e.GetMessage());     
              }
            }   
           } finally {
              // The connection is released only if this method took it, never one the caller
              // passed in.
              if (lockPrimaryConnection)
                  sqlpayeelock.UnlockPrimaryConnection(ref sqlconn);
           }

           strName = "<unknown>"; 
           return -1; 
        } 
 
        public int ReadByPayeeID(ExtCore_SqlConn sqlconn, int intPayeeID) { 
            AltWhere(PayeeId, "=", intPayeeID);
            return SqlRead(sqlconn);
        }

        /// <summary>
        /// Orders by columns of the joined payee, so Join_Payee must have been called first.
        /// </summary>
        public override void SetDefaultOrder() {

            SetOrder(sqlpayee.CompanyName, sqlpayee.LastName, sqlpayee.FirstName,
               PayeeLockId);
        }
 
        public override void SetTableInfo() {
        
            TableName        = "TB047918";
            TableId          = 47918;
            ViewName         = "viewPayeeLock";
            DisplayName      = "Payee Lock";
            SymbolicName     = "PayeeLock";
            TriggersSupplied = false;
            SkipExport       = true;
            SqlInitialize();
        }
 
       
        public static void UnLock(TrlCore_Context context,
           ExtCore_SqlConn sqlconn,
           int intPayeeID) { 
           TrlCore_SqlTable_PayeeLock sqlpayeelock = new TrlCore_SqlTable_PayeeLock(context);
           ExtCore_SqlDatabase sqldb = (ExtCore_SqlDatabase) context.global.sqldatabasePrimary;         
           bool lockPrimaryConnection = false;
           // A null connection borrows the primary database connection for the call.
           if (sqlconn == null) {
              sqldb.LockPrimaryConnection(ref sqlconn);
              lockPrimaryConnection = true;
           }
           try { 

              sqlpayeelock.DeleteRow(sqlconn, intPayeeID, context.global.LogonUserIdFromVoterTable);
              return ;
           }
           catch (ExtCore_OurSqlException) {
              ;
           }
           finally {
              if (lockPrimaryConnection)
                  sqldb.UnlockPrimaryConnection(ref sqlconn);
           }
        }

        // More compact string only used to accuumulate batch for eventual server
        // "bulk" execution
        public static string UnLock_Batch(TrlCore_Context context,
           int intPayeeID) { 
           TrlCore_SqlTable_PayeeLock x = new TrlCore_SqlTable_PayeeLock(context);
            
           return x.DeleteRow_Batch(intPayeeID, context.global.LogonUserIdFromVoterTable);
        }

        /// <summary>
        /// Reads by lock key with only the id column selected and returns the read's result code.
        /// </summary>
        public static int  VerifyRecordPresent_Static(TrlCore_Context context,
          ExtCore_SqlConn sqlconn,
          int intPayeeLockKey) {
          TrlCore_SqlTable_PayeeLock s = new TrlCore_SqlTable_PayeeLock(context);
          s.SelectColumn(s.PayeeLockId);
            return s.SqlReadConditional(sqlconn, intPayeeLockKey);
        }

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    

    } // end of TrlCore_SqlTable_PayeeLock 
}//end of namespace FenmeDex
