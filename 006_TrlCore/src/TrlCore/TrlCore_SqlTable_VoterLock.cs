/*
 * Keeps one lock row per voter, recording which logon user holds it and when it was taken. Lock
 * inserts a row for the current logon user. A unique constraint on VoterId makes that insert fail
 * when a row already exists, and the failure path then reads the existing row, joined to the
 * holder's voter record, to report who holds the lock. UnLock and its batch variants delete only a
 * row that matches both the voter and a logon id. Column descriptors are built lazily and cached
 * in the protected fields. When no connection is supplied, Lock and UnLock lock the primary
 * connection for the call and release it in a finally block.
 */
using System;

namespace TrlCore
{
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_VoterLock
        : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields for the column descriptors; each stays null until its property is first
        /// read.
        /// </summary>
        protected ExtCore.ExtCore_DescDateTime _DateLocked;
        protected ExtCore.ExtCore_DescInteger _LogonVoterId;
        protected ExtCore.ExtCore_DescInteger _VoterId;
        protected ExtCore.ExtCore_DescInteger _VoterLockId;

        /// <summary>
        /// Each _ID_ value is the number inside its matching _CL_ code, and the two are always
        /// passed together when a descriptor is created.
        /// </summary>
        public const int _ID_DateLocked = 48605;
        public const int _ID_LogonVoterId = 43294;
        public const int _ID_VoterId = 43295;
        public const int _ID_VoterLockId = 43296;

        public const string _CL_DateLocked = "CL048605";
        public const string _CL_LogonVoterId = "CL043294";
        public const string _CL_VoterId = "CL043295";
        public const string _CL_VoterLockId = "CL043296";

        /// <summary>
        /// sqlvoter is assigned only by Join_Voter and sqlvoterLogon only by Join_Voter_Logon, so
        /// both stay null until their join runs.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoterLogon;

        /// <summary>
        /// Casts the base context back to the TrlCore_Context type that every constructor takes.
        /// </summary>
        public TrlCore_Context context
        {
            get { return ((TrlCore_Context)base.context); }
        }

        /// <summary>
        /// Returns one static instance that is shared by every VoterLock table object.
        /// </summary>
        public override ExtCore.ExtCore_SqlTableStaticData StaticData
        {
            get { return (_StaticData); }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescDateTime DateLocked
        {
            get
            {
                // Created on first access and cached, so every later read returns the same
                // descriptor with LargeDateTime already set.
                if (_DateLocked == null)
                {
                    _DateLocked = CreateDescDateTime(_ID_DateLocked, _CL_DateLocked, "DateLocked");
                    _DateLocked.LargeDateTime = true;
                }
                return (_DateLocked);
            }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger LogonVoterId
        {
            get
            {
                if (_LogonVoterId == null)
                {
                    _LogonVoterId = CreateDescInteger(_ID_LogonVoterId, _CL_LogonVoterId, "LogonVoterId");
                }
                return (_LogonVoterId);
            }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId == null)
                {
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                }
                return (_VoterId);
            }
        }

        [ExtCore.IdentityKey]
        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger VoterLockId
        {
            get
            {
                if (_VoterLockId == null)
                {
                    // Identity key of the table, and the only column VerifyRecordPresent_Static
                    // selects.
                    _VoterLockId = CreateDescInteger_Identity(_ID_VoterLockId, _CL_VoterLockId, "VoterLockId");
                }
                return (_VoterLockId);
            }
        }

        public TrlCore_SqlTable_VoterLock(TrlCore_Context context)
            : base(context) { }
        public TrlCore_SqlTable_VoterLock(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect) { }
        public TrlCore_SqlTable_VoterLock(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
            : base(context, (sqldatabase)) { }
        public TrlCore_SqlTable_VoterLock(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, (sqldatabase), flgSelect) { }

        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Builds a fresh instance joined to both the locked voter and the logon voter, each under
        /// its own alias.
        /// </summary>
        public override ExtCore.ExtCore_SqlTable CreateExportTable()
        {
            TrlCore_SqlTable_VoterLock sql = new TrlCore_SqlTable_VoterLock(context);
            sql.Join_Voter();
            sql.Join_Voter_Logon();
            return (sql);
        }

        public void CreateRow(ExtCore.ExtCore_SqlConn sqlconn, int intVoterId, int intLogonVoterKey)
        {
            // SqlInitialize runs before the three columns are filled, and then the row is inserted
            // on the given connection; DateLocked takes local clock time, not UTC.
            SqlInitialize();
            VoterId.Data = intVoterId;
            LogonVoterId.Data = intLogonVoterKey;
            DateLocked.Data = DateTime.Now;
            SqlInsert(sqlconn);
        }

        public override void DefineConstraints()
        {
            // Both keys point at the same target table and column, so the locked voter and the
            // lock holder are both voter records. The unique constraint allows at most one row per
            // voter, which is what makes a second Lock insert fail.
            DefineConstraint_Foreign(LogonVoterId, "TB005498", GetName(context, "CL005500"));
            DefineConstraint_Foreign(VoterId, "TB005498", GetName(context, "CL005500"));
            DefineConstraint_Unique(VoterId);
        }

        public void DeleteRow(ExtCore.ExtCore_SqlConn sqlconn, int intVoterId, int intLogonVoterKey)
        {
            // Filtering on both columns deletes the row only when it was taken by the given logon
            // key; a lock held by anyone else matches no row.
            this.AltWhere(VoterId, "=", intVoterId);
            this.AltWhereAnd(LogonVoterId, "=", intLogonVoterKey);
            SqlDelete(sqlconn);
        }

        public string DeleteRow_Batch(int intVoterId, int intLogonVoterKey)
        {
            // Writes the WHERE text straight into strWhere and returns the delete statement as
            // text instead of running it.
            string str = StringFromRelation(context, VoterId.SqlColName, "=", intVoterId);
            str = StringFromRelationAnd(context, str, LogonVoterId.SqlColName, "=", intLogonVoterKey);
            strWhere = str;
            return (SqlDelete_Batch());
        }

        /// <summary>
        /// Same filter as the overload above, but bound to SQL parameters whose values are supplied
        /// when the statement runs.
        /// </summary>
        public string DeleteRow_Batch(ExtCore.ExtCore_SqlParm sqlparmVoterId, ExtCore.ExtCore_SqlParm sqlparmLogonVoterId)
        {
            this.Where(VoterId, "=", sqlparmVoterId);
            this.WhereAnd(LogonVoterId, "=", sqlparmLogonVoterId);
            return (SqlDelete_Batch());
        }

        [ExtCore.AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
        }

        public TrlCore_SqlTable_Voter Join_Voter()
        {
            // A second call on the same object throws, which is why Lock joins only on its first
            // failed attempt.
            if (sqlvoter != null)
            {
                throw (new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterLock.CS", "Join_Voter", 175));
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // Each join gives the voter table its own alias, so this join and Join_Voter_Logon can
            // appear together in one query.
            sqlvoter.TableNameAs = "TB043297";
            sqlvoter.CorrectDerivationAfterJoin();
            // Links this table's VoterId to the joined voter's ContactId.
            Join(47203, sqlvoter, VoterId, sqlvoter.ContactId);
            return (sqlvoter);
        }

        public TrlCore_SqlTable_Voter Join_Voter_Logon()
        {
            if (sqlvoterLogon != null)
            {
                throw (new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterLock.CS", "Join_Voter_Logon", 188));
            }
            sqlvoterLogon = new TrlCore_SqlTable_Voter(context);
            sqlvoterLogon.TableNameAs = "TB043298";
            sqlvoterLogon.CorrectDerivationAfterJoin();
            // Links LogonVoterId to ContactId of the second voter copy, whose FirstLastName Lock
            // reads to name the lock holder.
            Join(47204, sqlvoterLogon, LogonVoterId, sqlvoterLogon.ContactId);
            return (sqlvoterLogon);
        }

        /// <summary>
        /// Returns 0 with strName null when the lock was taken, or the holder's LogonVoterId and
        /// name when the voter is already locked. It returns -1 with "&lt;unknown&gt;" after five
        /// attempts that neither inserted nor read a row. Example: another user holds voter 42, so
        /// the insert fails with a unique-constraint error, and the read finds the row and returns
        /// that user's id and name.
        /// </summary>
        public static int Lock(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intVoterId, out string strName)
        {
            TrlCore_SqlTable_VoterLock sql = new TrlCore_SqlTable_VoterLock(context);
            bool flgTemporaryPrimaryConnLock = false;

            // Initial selection; the first failure replaces it with one that adds the holder's
            // name.
            sql.SelectColumn(sql.VoterId);
            sql.SelectColumn(sql.LogonVoterId);
            sql.SelectColumn(sql.DateLocked);

            // if no connection passed
            if (sqlconn == null)
            {
                // lock the primary database connection so we can create a temporary share
                sql.LockPrimaryConnection(ref sqlconn);
                // Records that this call took the primary connection, so the finally block
                // releases it only then; a connection supplied by the caller is left alone.
                flgTemporaryPrimaryConnLock = true;
            }

            // main loop (retry up to 5x)
            try
            {
                for (int i = 0; (i < 5); i++)
                {
                    try
                    {
                        // Inserts a row owned by the current logon user; if the insert succeeds,
                        // the lock belongs to that user.
                        sql.CreateRow(sqlconn, intVoterId, context.global.LogonUserIdFromVoterTable);
                        strName = null;
                        return (0);
                    }
                    catch (ExtCore.ExtCore_OurSqlException)
                    {
                        // Runs only on the first failure, because the selection needs the logon
                        // join once and a second Join_Voter_Logon on this object would throw.
                        if (i == 0)
                        {
                            sql.DeselectAll();
                            sql.Join_Voter_Logon();
                            sql.SelectColumn(sql.VoterId);
                            sql.SelectColumn(sql.LogonVoterId);
                            sql.SelectColumn(sql.DateLocked);
                            sql.SelectColumn(sql.sqlvoterLogon.FirstLastName);
                        }
                        // Conditional is set only around the read. A status of 0 is taken as a row
                        // having been read; any other status, for example when the row was removed
                        // between the insert and the read, leads to a wait and another insert
                        // attempt.
                        sql.Conditional = true;
                        int intStatus = sql.Read(sqlconn, intVoterId);
                        sql.Conditional = false;
                        if (intStatus == 0)
                        {
                            strName = sql.sqlvoterLogon.FirstLastName.Text;
                            return (sql.LogonVoterId.Data);
                        }
                        // Short wait after an ExtCore SQL failure; the unique-constraint path
                        // below waits 1000 ms instead.
                        System.Threading.Thread.Sleep(100);
                    }
                    catch (Exception e)
                    {
                        // Connection, timeout and deadlock errors are rethrown at once instead of
                        // retried, as is any other error that is not a unique-constraint
                        // violation; the finally block still runs.
                        if (ExtCore.ExceptionExtensions.IsSqlConnectionError(e))
                            throw;
                        if (ExtCore.ExceptionExtensions.IsSqlExecutionTimeoutError(e))
                            throw;
                        if (ExtCore.ExceptionExtensions.IsSqlDeadlockError(e))
                            throw;
                        else if (ExtCore.ExceptionExtensions.IsUniqueConstraintError(e))
                        {
                            // Same handling as the ExtCore SQL failure path above: join once, read
                            // the holder, and return the holder if found.
                            if (i == 0)
                            {
                                sql.DeselectAll();
                                sql.Join_Voter_Logon();
                                sql.SelectColumn(sql.VoterId);
                                sql.SelectColumn(sql.LogonVoterId);
                                sql.SelectColumn(sql.DateLocked);
                                sql.SelectColumn(sql.sqlvoterLogon.FirstLastName);
                            }
                            sql.Conditional = true;
                            int intStatus = sql.Read(sqlconn, intVoterId);
                            sql.Conditional = false;
                            if (intStatus == 0)
                            {
                                strName = sql.sqlvoterLogon.FirstLastName.Text;
                                return (sql.LogonVoterId.Data);
                            }
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the returns inside the loop and any rethrown
                // exception.
                if (flgTemporaryPrimaryConnLock)
                {
                    sql.UnlockPrimaryConnection(ref sqlconn);
                }
            }
            // Reached only when all five attempts failed and no holder row was read.
            strName = "<unknown>";
            return (-1);
        }

        public int Read(ExtCore.ExtCore_SqlConn sqlconn, int intVoterId)
        {
            // Reads the lock row for one voter into the selected columns and returns SqlRead's
            // status.
            AltWhere(VoterId, "=", intVoterId);
            return (SqlRead(sqlconn));
        }

        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetDefaultOrder()
        {
            // Orders by the locked voter's name, so Join_Voter must have been called first;
            // sqlvoter is null otherwise.
            SetOrder(sqlvoter.LastName, sqlvoter.FirstName, sqlvoter.MiddleName, VoterLockId);
        }

        public override void SetTableInfo()
        {
            TableName = "TB043293";
            TableId = 43293;
            ViewName = "viewContactLock";
            SymbolicName = "ContactLock";
            // The display name is the configured voter title followed by " Lock".
            DisplayName = context.global.VoterTitle + " Lock";
            TriggersSupplied = false;
            SkipExport = true;

            // SqlInitialize runs last, after the table identity has been set.
            SqlInitialize();
        }

        /// <summary>
        /// Deletes the lock on the voter held by the current logon user. ExtCore SQL failures from
        /// the delete are swallowed, so unlocking a voter that nobody holds, or that someone else
        /// holds, does not throw.
        /// </summary>
        public static void UnLock(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intVoterId)
        {
            TrlCore_SqlTable_VoterLock sql = new TrlCore_SqlTable_VoterLock(context);
            // Unlike Lock, this method locks the primary connection through the primary database
            // object rather than through the table.
            ExtCore.ExtCore_SqlDatabase sqldatabaseMain = context.global.sqldatabasePrimary;
            bool flgTemporaryPrimaryConnLock = false;

            // if no connection passed
            if (sqlconn == null)
            {
                // lock the primary database connection so we can create a temporary share
                ((ExtCore.ExtCore_Database)sqldatabaseMain).LockPrimaryConnection(ref sqlconn);
                flgTemporaryPrimaryConnLock = true;
            }
            try
            {
                sql.DeleteRow(sqlconn, intVoterId, context.global.LogonUserIdFromVoterTable);
            }
            catch (ExtCore.ExtCore_OurSqlException)
            {
                // so be it
            }
            finally
            {
                if (flgTemporaryPrimaryConnLock)
                {
                    ((ExtCore.ExtCore_Database)sqldatabaseMain).UnlockPrimaryConnection(ref sqlconn);
                }
            }
        }

        public static string UnLock_Batch(TrlCore_Context context, int intVoterId)
        {
            TrlCore_SqlTable_VoterLock sql = new TrlCore_SqlTable_VoterLock(context);
            // Returns delete SQL text for the current logon user's lock without running it.
            return (sql.DeleteRow_Batch(intVoterId, context.global.LogonUserIdFromVoterTable));
        }

        /// <summary>
        /// In this overload the logon id comes from the caller's parameter rather than from the
        /// current logon user.
        /// </summary>
        public static string UnLock_Batch(TrlCore_Context context, ExtCore.ExtCore_SqlParm sqlparmVoterId, ExtCore.ExtCore_SqlParm sqlparmLogonVoterId)
        {
            TrlCore_SqlTable_VoterLock sql = new TrlCore_SqlTable_VoterLock(context);
            return (sql.DeleteRow_Batch(sqlparmVoterId, sqlparmLogonVoterId));
        }

        /// <summary>
        /// Selects only the identity column and returns the status of a conditional read for the
        /// given lock key.
        /// </summary>
        public static int VerifyRecordPresent_Static(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intVoterLockKey)
        {
            TrlCore_SqlTable_VoterLock sql = new TrlCore_SqlTable_VoterLock(context);
            sql.SelectColumn(sql.VoterLockId);
            return (sql.SqlReadConditional(sqlconn, intVoterLockKey));
        }

        /// <summary>
        /// One static instance for this table class, returned by StaticData.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
    }
}
