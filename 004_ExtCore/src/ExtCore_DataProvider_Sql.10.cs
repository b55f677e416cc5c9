/*
 * Reads, conditionally reads and updates rows of one table for the SQL Server provider, working
 * through the shared `sqltable` (its `strWhere`, `strSql`, `sqlcommand`, `dtable` and field
 * descriptors) and `sqldatabase`. Reads build a parameterized `SELECT`, load every returned row
 * into `sqltable.dtable` and copy the first row into the fields. The conditional wrappers set
 * `sqltable.Conditional` for one call, so a missing row returns 1 instead of throwing. Updates
 * turn each modified, non-derived field into a `SET` item, either as a command parameter executed
 * at once or as literal text for a batch. Whenever a method is given a null connection, it locks
 * the primary connection and unlocks it in a `finally`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ExtCore
{
    public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
    {
        /// <summary>
        /// Delegates to the list overload using the list's `SqlParms`. It returns 0 when a row is
        /// found, 1 when the table is conditional and no row is found, and otherwise throws.
        /// </summary>
        public override int SqlRead_WhereParms(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist)
        {

            return SqlRead_WhereParms(sqlconn, sqlparmlist.SqlParms);
        }


        /// <summary>
        /// Builds `SELECT strSelect FROM table WHERE p1 AND p2 ...` from the given parameters, runs
        /// it and loads all rows into `sqltable.dtable`. Only the first row is copied into the
        /// table's fields. It returns 0 when found, or 1 when nothing matches and
        /// `sqltable.Conditional` is set; with no match and no conditional flag it throws an
        /// exception that lists each parameter.
        /// </summary>
        public override int SqlRead_WhereParms
            (ExtCore_SqlConn sqlconn, List<ExtCore_SqlParm> listSqlParm)
        {
            ExtCore_SqlParm sqlparm;
            string strText;
            string strParmName;
            string strWhereParm;
            SqlParameter sqlparameter;
            int n;
            int intRowsFound = 0;
            bool flgLockPrimaryConnection = false;

            // Cleared at the start so a thrown exception or a miss never leaves `Found` true from
            // an earlier read.
            sqltable.Found = false;

            // An empty list would produce an empty `WHERE` clause, so at least one parameter is
            // required.
            if (listSqlParm.Count < 1)
            {
                throw new ExtCore_Exception();
            }

            // A zero `NextDataTableColumn` means no select columns, so there would be nothing to
            // put after `SELECT`.
            if (sqltable.NextDataTableColumn == 0)
            {
                throw new ExtCore_Exception
                    ("No columns have been selected for table \""
                    + sqltable.TableName + "\".");
            }

            // A table reused across reads is cleared, so rows from the previous read do not stay
            // in `dtable`; otherwise the `DataTable` is built on first use.
            if (sqltable.DataTableCreated)
            {
                sqltable.SqlClear();
            }
            else
            {
                sqltable.CreateDataTable();
            }

            if (sqldatabase == null)
            {
                throw new ExtCore_Exception("sqldatabase = null");
            }

            // A null connection means "use the primary connection", which must be locked here; the
            // flag makes sure only a lock taken by this call is released in the outer `finally`.
            if (sqlconn == null)
            {
                LockPrimaryConnection(ref sqlconn);
                flgLockPrimaryConnection = true;
            }

            try
            {

                // The command comes from the database's reuse mechanism, so its parameters and the
                // table's `WHERE` text are reset before this read adds its own.
                sqltable.sqlcommand = sqldatabase.GetReuseCommand(sqlconn);


                sqltable.sqlcommand.Parameters.Clear();

                sqltable.strWhere = "";

                for (n = 0; n < listSqlParm.Count; n++)
                {
                    sqlparm = listSqlParm[n];

                    // Any extra condition attached to the parameter is ANDed in before the
                    // parameter's own comparison, so it keeps the parameter's position in the
                    // clause.
                    if (sqlparm.WhereAdditional != null)
                    {
                        sqltable.WhereAnd(sqlparm.WhereAdditional);
                    }

                    strParmName = sqlparm.ParmName;

                    sqlparameter = new SqlParameter();
                    sqlparameter.ParameterName = strParmName;
                    // Only `Int`, `String` and `DateTime` map to a `SqlDbType`; any other `Type`
                    // value throws before the command runs. `Int` always gets size 4, while the
                    // other two take `sqlparm.Size`.
                    switch ((ExtCore_Enum_SqlType)(sqlparm.Type))
                    {
                        case ExtCore_Enum_SqlType.Int:
                            sqlparameter.SqlDbType = SqlDbType.Int;
                            sqlparameter.Size = 4;
                            break;

                        case ExtCore_Enum_SqlType.String:
                            sqlparameter.SqlDbType = SqlDbType.VarChar;
                            sqlparameter.Size = sqlparm.Size;
                            break;

                        case ExtCore_Enum_SqlType.DateTime:
                            sqlparameter.SqlDbType = SqlDbType.DateTime;
                            sqlparameter.Size = sqlparm.Size;
                            break;

                        default:
                            throw new ExtCore_Exception();
                    }
                    sqlparameter.Value = sqlparm.Data;
                    sqlparameter.Direction = ParameterDirection.Input;

                    sqltable.sqlcommand.Parameters.Add(sqlparameter);

                    // Forms the comparison from column name, operator and parameter name, e.g.
                    // column `CustNo`, operator `=` and parameter `@P1` give `CustNo=@P1`, which
                    // `WhereAnd` joins to the clause.
                    strText = sqlparm.GetSqlOperator();
                    strWhereParm =
                        sqlparm.descobj.SqlColName + strText + strParmName;

                    sqltable.WhereAnd(strWhereParm);
                }

                sqltable.strSql = "SELECT " + sqltable.strSelect
                    + " FROM " + sqltable.SetSqlSelect_Table()
                    + " WHERE " + sqltable.strWhere;

                // For this one application ID, the SQL Server hint `OPTION (MAXDOP 1)` is appended
                // on a new line, which restricts the query plan to a single processor.
                if (context.global.ApplID == 41934)
                {
                    sqltable.strSql += "\nOPTION (MAXDOP 1)";
                }

                sqltable.sqlcommand.CommandText = sqltable.strSql;

                // The reader is opened on the command set above and is closed in the inner
                // `finally`, even when loading throws.
                OpenReader_Basic(sqlconn);

                try
                {
                    // `BeginLoadData`/`EndLoadData` bracket the row loop, and `AcceptChanges`
                    // marks the loaded rows unchanged, so they do not count as pending edits.
                    sqltable.dtable.BeginLoadData();

                    while (sqltable.ReadNext(sqlconn))
                    {
                        sqltable.CreateDataRow();
                        intRowsFound++;
                    }

                    sqltable.dtable.EndLoadData();
                    sqltable.dtable.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // Any loading failure is rethrown as an `ExtCore_Exception` whose message
                    // carries the original message and stack trace.
                    throw new ExtCore_Exception
                        (ex.GetMessage() + "\n" + ex.StackTrace + "\n");
                }
                finally
                {
                    CloseReader(sqlconn);
                }
            }
            finally
            {
                if (flgLockPrimaryConnection)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }

            // The primary connection is already unlocked at this point, so the not-found handling
            // below does no database work.
            if (intRowsFound == 0)
            {
                if (sqltable.Conditional)
                {
                    sqltable.Found = false;
                    return 1;
                }

                // Builds a message such as `- Table "Cust" row not found where CustNo=5,Name=...`,
                // with string values passed through `GetQuoted` and other values through
                // `ToString`; a null non-string value adds nothing.
                strText = " - Table \"" + sqltable.TableName
                    + "\" row not found where ";

                for (n = 0; n < listSqlParm.Count; n++)
                {
                    sqlparm = listSqlParm[n];
                    if (n != 0)
                    {
                        strText += ",";
                    }
                    strText += sqlparm.Name + sqlparm.GetSqlOperator();
                    if (sqlparm.Type == (int)(ExtCore_Enum_SqlType.String))
                    {
                        strText += ExtCore_String.GetQuoted
                            (context, (string)(sqlparm.Data));
                    }
                    else
                    {
                        strText += sqlparm.Data?.ToString();
                    }
                }

                throw new ExtCore_Exception
                    (ExtCore_Debug.GetSourceLoc
                        ("SqlRead_WhereParms") + strText);
            }


            // When several rows match, only row 0 is copied into the field descriptors by
            // `GetData`; every matched row stays in `dtable`.
            sqltable.drow = sqltable.dtable.Rows[0];
            sqltable.GetData();
            sqltable.Found = true;
            return 0;
        }

        /// <summary>
        /// Forwards with event deferral off.
        /// </summary>
        public override int SqlReadConditional(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist)

        {

            return SqlReadConditional(sqlconn, sqlparmlist, false);
        }


        /// <summary>
        /// Forwards with event deferral off.
        /// </summary>
        public override int SqlReadConditional(ExtCore_SqlConn sqlconn)
        {

            return SqlReadConditional(sqlconn, false);
        }


        /// <summary>
        /// Forwards with event deferral off.
        /// </summary>
        public override int SqlReadConditional(ExtCore_SqlConn sqlconn, int intKey)
        {

            return SqlReadConditional(sqlconn, intKey, false);
        }


        /// <summary>
        /// Forwards with event deferral off.
        /// </summary>
        public override int SqlReadConditional(ExtCore_SqlConn sqlconn, long longKey)
        {

            return SqlReadConditional(sqlconn, longKey, false);
        }


        /// <summary>
        /// Runs `SqlRead_WhereParms` with `Conditional` forced on, so a miss returns 1 instead of
        /// throwing. The caller's previous `Conditional` value is restored in `finally`, even when
        /// the read throws.
        /// </summary>
        public override int SqlReadConditional
            (ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist
            , bool flgDeferEventProcessing)
        {
            int intRetVal = 0;
            bool flgConditional = sqltable.Conditional;
            sqltable.Conditional = true;

            try
            {
                // When deferral is asked for, `EndDeferEventProcessing` sits in its own `finally`,
                // so deferral is always ended before `Conditional` is restored.
                if (flgDeferEventProcessing)
                {
                    sqltable.BeginDeferEventProcessing();
                    try
                    {
                        intRetVal = SqlRead_WhereParms(sqlconn, sqlparmlist);
                    }
                    finally
                    {
                        sqltable.EndDeferEventProcessing();
                    }
                }
                else
                {
                    intRetVal = SqlRead_WhereParms(sqlconn, sqlparmlist);
                }
            }
            finally
            {
                sqltable.Conditional = flgConditional;
            }

            return intRetVal;
        }


        /// <summary>
        /// Runs the key-less `SqlRead` with `Conditional` forced on, restoring the caller's setting
        /// afterwards; deferral is passed through to `SqlRead`.
        /// </summary>
        public override int SqlReadConditional
            (ExtCore_SqlConn sqlconn
            , bool flgDeferEventProcessing)
        {
            int intRetVal = 0;
            bool flgConditional = sqltable.Conditional;
            sqltable.Conditional = true;

            try
            {
                intRetVal = SqlRead(sqlconn, flgDeferEventProcessing);
            }
            finally
            {
                sqltable.Conditional = flgConditional;
            }
            return intRetVal;
        }

        /// <summary>
        /// Runs the `int`-key `SqlRead` with `Conditional` forced on, restoring the caller's
        /// setting afterwards.
        /// </summary>
        public override int SqlReadConditional
            (ExtCore_SqlConn sqlconn, int intKey
            , bool flgDeferEventProcessing)
        {
            int intRetVal = 0;
            bool flgConditional = sqltable.Conditional;
            sqltable.Conditional = true;

            try
            {
                intRetVal
                    = SqlRead(sqlconn, intKey, flgDeferEventProcessing);
            }
            finally
            {
                sqltable.Conditional = flgConditional;
            }

            return intRetVal;
        }


        /// <summary>
        /// Runs the `long`-key `SqlRead` with `Conditional` forced on, restoring the caller's
        /// setting afterwards.
        /// </summary>
        public override int SqlReadConditional
            (ExtCore_SqlConn sqlconn, long longKey
            , bool flgDeferEventProcessing)
        {
            int intRetVal = 0;
            bool flgConditional = sqltable.Conditional;
            sqltable.Conditional = true;
            try
            {
                intRetVal
                    = SqlRead(sqlconn, longKey, flgDeferEventProcessing);
            }
            finally
            {
                sqltable.Conditional = flgConditional;
            }

            return intRetVal;
        }

        /// <summary>
        /// Loads the current result set of a reader that is already open into `sqltable.dtable`,
        /// then advances the reader. It returns `NextResult()`, true when another result set
        /// follows, so a caller can step through a multi-result reply one table at a time.
        /// `Dynamic` and `SqlProc` connections go through `SqlReadResultSetBulk`, which does not
        /// attach the reader to `sqltable`.
        /// </summary>
        public bool SqlReadResultSet(ExtCore_SqlConn sqlconn, SqlDataReader sqldatareader)
        {

            if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic)
                || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
            {
                return SqlReadResultSetBulk(sqlconn, sqldatareader);
            }

            if (sqldatareader == null)
            {
                throw new ExtCore_Exception();
            }

            // The reader is attached to the table so `ReadNext` can read from it, and it is
            // detached again after `NextResult`.
            sqltable.sqldatareader = sqldatareader;

            // For a count request, an empty result set sets `CountResult` to -1 and returns false
            // without calling `NextResult`. Otherwise one further `ReadNext` runs before moving to
            // the next result set.
            if (sqltable.RequestType == (int)ExtCore_Enum_SqlRequestType.Count)
            {

                if (!sqltable.ReadNext(sqlconn))
                {
                    sqltable.CountResult = -1;
                    return false;
                }

                sqltable.ReadNext(sqlconn);
                bool retval = sqldatareader.NextResult();
                sqltable.sqldatareader = null;

                return retval;
            }

            sqltable.dtable.BeginLoadData();

            // Each row becomes a `DataRow`; unless `DebugOpt` is set, `DoEvents` on the table lets
            // the global `DoEvents` run once per row.
            while (sqltable.ReadNext(sqlconn))
            {
                sqltable.CreateDataRow();

                if (!sqltable.DebugOpt)
                {
                    if (sqltable.DoEvents)
                    {
                        context.global.DoEvents();
                    }
                }
            }

            sqltable.dtable.EndLoadData();
            sqltable.dtable.AcceptChanges();
            // Marks the table as loaded after `AcceptChanges`, so the loaded rows are not treated
            // as pending changes.
            sqltable.LoadPerformed = true;
            sqltable.MarkAsLoaded(sqltable);

            bool retval2 = sqldatareader.NextResult();
            sqltable.sqldatareader = null;

            return retval2;
        }

        /// <summary>
        /// Same loading and count handling as `SqlReadResultSet`, but it neither sets nor clears
        /// `sqltable.sqldatareader`; it returns whether the reader has another result set.
        /// </summary>
        public bool SqlReadResultSetBulk(ExtCore_SqlConn sqlconn, SqlDataReader sqldatareader)
        {

            if (sqldatareader == null)
            {
                throw new ExtCore_Exception();
            }

            if (sqltable.RequestType == (int)ExtCore_Enum_SqlRequestType.Count)
            {

                if (!sqltable.ReadNext(sqlconn))
                {
                    sqltable.CountResult = -1;
                    return false;
                }

                sqltable.ReadNext(sqlconn);
                return sqldatareader.NextResult();
            }

            sqltable.dtable.BeginLoadData();

            while (sqltable.ReadNext(sqlconn))
            {
                sqltable.CreateDataRow();

                if (!sqltable.DebugOpt)
                {
                    if (sqltable.DoEvents)
                    {
                        context.global.DoEvents();
                    }
                }
            }

            sqltable.dtable.EndLoadData();
            sqltable.dtable.AcceptChanges();
            sqltable.LoadPerformed = true;
            sqltable.MarkAsLoaded(sqltable);

            return sqldatareader.NextResult();
        }

        public override void SqlUpdate(ExtCore_SqlConn sqlconn, long longIdentity)
        {

            int intRowsUpdated;
            SqlCommand sqlcommand = null;
            string strSql;
            string strSetUpdate;
            string strParameterName;
            bool flgLockPrimaryConnection = false;

            if (sqldatabase == null)
            {
                throw new ExtCore_Exception
                    ("base.sqldatabase not set in sqltable \"" + sqltable.TableName + "\".");
            }

            // Runs before any connection is locked, so a table that fails this check leaves no
            // lock to release.
            sqltable.VerifyValidForUpdateOperations();


            if (sqlconn == null)
            {
                LockPrimaryConnection(ref sqlconn);
                flgLockPrimaryConnection = true;
            }

            try
            {
                // Inside a transaction, updates are accepted only on the primary (transaction)
                // connection and never in batch-audit mode.
                if (sqldatabase.TransactionActive)
                {
                    if (sqlconn != sqldatabase.sqlconnPrimary)
                    {
                        throw new ExtCore_Exception("Attempt to update on non-transaction connection.");
                    }

                    if (sqldatabase.TransactionBatchMode)
                    {
                        throw new ExtCore_Exception("Operation not allowed while in batch audit transaction.");
                    }
                }

                try
                {
                    sqlcommand = GetCommand(sqlconn);

                    strSetUpdate = SqlUpdate_Columns(sqlcommand);

                    // A null result means no modified, non-derived field; the `finally` blocks
                    // still clear the parameters and release any lock.
                    if (strSetUpdate == null)
                    {
                        return;
                    }

                    // The long identity descriptor wins over the integer one when both exist. In
                    // both cases the value is sent as an `Int` parameter cast from `longIdentity`,
                    // e.g. identity column `ID` gives `WHERE ID=@IDENTKEY`.
                    if (sqltable.desclongIdentity != null)
                    {
                        strParameterName = "@IDENTKEY";
                        sqltable.strWhere
                            = sqltable.desclongIdentity.Name + "=" + strParameterName;

                        sqlcommand.Parameters.Add
                            (new SqlParameter(strParameterName, SqlDbType.Int)).Value
                            = (int)longIdentity;
                    }
                    else if (sqltable.descintegerIdentity != null)
                    {
                        strParameterName = "@IDENTKEY";
                        sqltable.strWhere
                            = sqltable.descintegerIdentity.Name + "=" + strParameterName;
                        sqlcommand.Parameters.Add
                            (new SqlParameter(strParameterName, SqlDbType.Int)).Value
                            = (int)longIdentity;
                    }
                    else
                    {
                        throw new ExtCore_Exception("Identity column was not specified for table \"" + sqltable.TableName
                            + "\", unable to construct SQL WHERE string.");
                    }

                    strSql = "UPDATE " + sqltable.TableName
                        + " SET " + strSetUpdate
                        + " WHERE " + sqltable.strWhere;

                    sqlcommand.CommandText = strSql;
                    sqlcommand.CommandTimeout = sqldatabase.CommandTimeout;

                    intRowsUpdated = sqldatabase.ExecuteNonQuery(sqlconn, sqlcommand);
                }
                finally
                {
                    // Parameters are cleared whether or not execution succeeds, so the command
                    // does not carry them into its next use.
                    sqlcommand.Parameters.Clear();
                }
            }
            finally
            {
                if (flgLockPrimaryConnection)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }

            // Checks run only when zero rows is not allowed: fewer than 1 row throws with the
            // identity as message, and exactly 1 row passes. More than 1 row passes on a
            // `Dynamic`/`SqlProc` connection with `TransactionAudit`, or when the database has
            // `TransactionAudit`. Otherwise it throws "TransactionAudit not set" for `SqlProc`
            // globals, or throws the identity for any application ID other than 41934.
            if (!sqltable.AllowZeroRowsUpdated)
            {
                if (intRowsUpdated < 1)
                {
                    throw new ExtCore_Exception
                        (longIdentity.ToString());
                }
                else if (intRowsUpdated == 1)
                {
                }
                else if
                    ((sqlconn.ConnectionType == SqlConnectionType.Dynamic)
                      || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
                {
                    if (sqlconn.TransactionAudit)
                    {
                        return;
                    }
                    else if (!sqldatabase.TransactionAudit)
                    {
                        if (context.global.IsSqlProc)
                        {
                            throw new ExtCore_Exception("TransactionAudit not set");
                        }
                        else if (context.global.ApplID != 41934)
                        {
                            throw new ExtCore_Exception
                                (longIdentity.ToString());
                        }
                    }

                }
                else if (!sqldatabase.TransactionAudit)
                {
                    if (context.global.IsSqlProc)
                    {
                        throw new ExtCore_Exception("TransactionAudit not set");
                    }
                    else if (context.global.ApplID != 41934)
                    {
                        throw new ExtCore_Exception
                            (longIdentity.ToString());
                    }
                }
            }
        }


        /// <summary>
        /// Updates all rows that match the table's current `strWhere`, optionally limited by
        /// `strTop`, with the parameters from `sqlparmlistWhere` added first. It returns the
        /// affected-row count, or -1 when no field is modified. No row-count check is made here.
        /// </summary>
        public override int SqlUpdate(ExtCore_SqlConn sqlconn)
        {

            int intRowsUpdated = 0;
            SqlCommand sqlcommand = null;
            string strSql;
            string strSetUpdate = "";
            bool flgLockPrimaryConnection = false;

            if (sqlconn == null)
            {
                LockPrimaryConnection(ref sqlconn);
                flgLockPrimaryConnection = true;
            }

            try
            {
                sqlcommand = GetCommand(sqlconn);

                // The `WHERE` parameters are added before the `SET` parameters, so both sets sit
                // in the one command.
                if (sqltable.sqlparmlistWhere != null)
                {
                    sqltable.sqlparmlistWhere.SetCommandParameters(sqlcommand);
                }

                strSetUpdate = SqlUpdate_Columns(sqlcommand);

                if (strSetUpdate == null)
                {
                    // This early return leaves `sqlparmlistWhere` in place, because the reset
                    // below runs only after a statement has executed.
                    return -1;
                }

                strSql = "UPDATE ";
                // An empty `strTop` means no limit; e.g. `strTop` "10" gives `UPDATE TOP (10) Cust
                // SET ... WHERE ...`.
                if (sqltable.strTop != "")
                {
                    strSql += "TOP (" + sqltable.strTop + ") ";
                }

                strSql += sqltable.TableName
                    + " SET " + strSetUpdate
                    + " WHERE " + sqltable.strWhere;

                // In developer mode the full statement is written to the console before it runs.
                if (context.global.Developer)
                {
                    ExtCore_Console.WriteLine
                        (context, ExtCore_Debug.GetSourceLoc("SqlUpdate") + " - sql = " + strSql);
                }

                sqlcommand.CommandText = strSql;
                sqlcommand.CommandTimeout = sqldatabase.CommandTimeout;

                intRowsUpdated = sqldatabase.ExecuteNonQuery(sqlconn, sqlcommand);

            }
            finally
            {
                if (flgLockPrimaryConnection)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }

            // Clears the `WHERE` parameter list after a completed update, so the next update does
            // not pick up its parameters.
            sqltable.sqlparmlistWhere = null;

            return intRowsUpdated;
        }


        /// <summary>
        /// Sets `strWhere` to the identity column compared with the literal value, e.g. column `ID`
        /// and 42 give `ID=42`, then builds the batch `UPDATE` text.
        /// </summary>
        public override string SqlUpdate_Batch(long longIdentity)
        {
            if (sqltable.desclongIdentity != null)
            {
                sqltable.strWhere
                    = sqltable.desclongIdentity.Name + "="
                        + longIdentity.ToString();
            }
            else if (sqltable.descintegerIdentity != null)
            {
                sqltable.strWhere
                    = sqltable.descintegerIdentity.Name + "="
                        + longIdentity.ToString();
            }
            else
            {
                throw new ExtCore_Exception("Identity column was not specified for table \"" + sqltable.TableName
                    + "\", unable to construct SQL WHERE string.");
            }

            return SqlUpdate_Batch();
        }


        public override string SqlUpdate_Batch(string strIdentityParmName)
        {

            if (sqltable.desclongIdentity != null)
            {
                sqltable.strWhere
                    = sqltable.desclongIdentity.Name + "="
                        + strIdentityParmName;
            }
            else if (sqltable.descintegerIdentity != null)
            {
                sqltable.strWhere
                    = sqltable.descintegerIdentity.Name + "="
                        + strIdentityParmName;
            }
            else
            {
                throw new ExtCore_Exception("Identity column was not specified for table \"" + sqltable.TableName
                    + "\", unable to construct SQL WHERE string.");
            }

            return SqlUpdate_Batch();
        }


        /// <summary>
        /// Uses the parameter's `ParmName` as the identity placeholder.
        /// </summary>
        public override string SqlUpdate_Batch(ExtCore_SqlParm sqlparm)
        {
            return SqlUpdate_Batch(sqlparm.ParmName);
        }


        /// <summary>
        /// Returns literal `UPDATE table SET ... WHERE strWhere` text ending in a newline, so
        /// statements can be joined into one batch. It returns an empty string when no field is
        /// modified. It uses whatever `strWhere` holds, so one of the overloads above normally sets
        /// it first.
        /// </summary>
        public override string SqlUpdate_Batch()
        {
            string strSql = "";

            sqltable.VerifyValidForUpdateOperations();

            string strSetUpdate = SqlUpdate_Batch_Columns();
            if (strSetUpdate == null)
            {
                return strSql;
            }

            strSql += "UPDATE " + sqltable.TableName
                + " SET " + strSetUpdate
                + " WHERE " + sqltable.strWhere + "\n";

            return strSql;
        }


        /// <summary>
        /// Joins `Name=value` pairs for every modified field with no derivation or derivation
        /// handler, where the value is the descriptor's own SQL text (quoted text for strings). It
        /// returns null when no field qualifies, e.g. modified `Qty` 5 and `Active` true give
        /// `Qty=5,Active=` followed by the bool's `SqlText`.
        /// </summary>
        public string SqlUpdate_Batch_Columns()
        {
            ExtCore_DescObj descobj;
            ExtCore_DescString descstring;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescDateTime descdatetime;
            ExtCore_DescImage descimage;

            string strSqlText = "";

            for (int n = 0; n < sqltable.FieldList.Count; n++)
            {
                descobj = sqltable.FieldList[n];

                if (descobj.Modified)
                {
                    if ((descobj.Derivation == null)
                        && (descobj.Handler_GetDerivation == null)
                        && (descobj.Handler_GetDerivationAdditional == null))
                    {
                        if (strSqlText.Length != 0)
                        {
                            strSqlText += ",";
                        }

                        strSqlText += descobj.Name + "=";

                        if (descobj is ExtCore_DescString)
                        {
                            descstring = (ExtCore_DescString)descobj;
                            strSqlText += descstring.SqlQuotedText;
                        }
                        else if (descobj is ExtCore_DescBool)
                        {
                            descbool = (ExtCore_DescBool)descobj;
                            strSqlText += descbool.SqlText;
                        }
                        else if (descobj is ExtCore_DescDecimal)
                        {
                            descdecimal = (ExtCore_DescDecimal)descobj;
                            strSqlText += descdecimal.SqlText;
                        }
                        else if (descobj is ExtCore_DescInteger)
                        {
                            descinteger = (ExtCore_DescInteger)descobj;
                            strSqlText += descinteger.SqlText;
                        }
                        else if (descobj is ExtCore_DescLong)
                        {
                            desclong = (ExtCore_DescLong)descobj;
                            strSqlText += desclong.SqlText;
                        }
                        else if (descobj is ExtCore_DescDateTime)
                        {
                            descdatetime = (ExtCore_DescDateTime)descobj;
                            strSqlText += descdatetime.SqlText;
                        }
                        else if (descobj is ExtCore_DescImage)
                        {
                            descimage = (ExtCore_DescImage)descobj;
                            strSqlText += descimage.SqlText;
                        }
                    }
                }
            }

            if (strSqlText.Length == 0)
            {
                return null;
            }

            return strSqlText;
        }

        /// <summary>
        /// Builds the `SET` list for a parameterized update and adds one parameter per column to
        /// `sqlcommand`. It returns null when nothing qualifies. Only modified fields without a
        /// derivation or derivation handler are included. Encrypted strings with no encrypted bytes
        /// are held back and appended last as `Name=0x`, the empty binary literal.
        /// </summary>
        public string SqlUpdate_Columns(SqlCommand sqlcommand)
        {
            ExtCore_DescObj descobj;
            ExtCore_DescString descstring;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescDateTime descdatetime;
            ExtCore_DescImage descimage;
            ExtCore_DescXml descxml;
            SqlParameter sqlparameter;
            List<ExtCore_DescString> listEncryptString = null;

            int n;
            int intParmNameSeq = 0;
            string strArray_ColumnName;
            string strParmName;
            string strSetUpdate = "";
            bool sqlupdflgFirst = true;
            object value;

            for (n = 0; n < sqltable.FieldList.Count; n++)
            {
                descobj = sqltable.FieldList[n];

                if (descobj.Modified)
                {
                    if ((descobj.Derivation == null)
                        && (descobj.Handler_GetDerivation == null)
                        && (descobj.Handler_GetDerivationAdditional == null))
                    {
                        if (descobj is ExtCore_DescString)
                        {
                            descstring = (ExtCore_DescString)descobj;
                            // An encrypted string whose `EncryptedBytes` is empty gets no
                            // parameter; it is collected and written as `0x` after the loop.
                            if ((descstring.Encrypt) && (descstring.EncryptedBytes.Length == 0))
                            {
                                if (listEncryptString == null)
                                {
                                    listEncryptString = new List<ExtCore_DescString>();
                                }
                                listEncryptString.Add(descstring);
                                continue;
                            }
                        }

                        if (!sqlupdflgFirst)
                        {
                            strSetUpdate += ",";
                        }
                        sqlupdflgFirst = false;

                        strArray_ColumnName = descobj.Name;
                        // Column names beginning with `CL0` keep their own name in the parameter;
                        // every other column gets a sequential name. For example, the second
                        // non-`CL0` column becomes `@VB000002U`, while `CL0123` becomes
                        // `@CL0123U`.
                        if (!strArray_ColumnName.StartsWith("CL0", StringComparison.Ordinal))
                        {
                            intParmNameSeq++;
                            strArray_ColumnName
                                = "VB" + intParmNameSeq.ToString("000000");
                        }

                        strParmName = "@" + strArray_ColumnName + "U";

                        if (descobj is ExtCore_DescDateTime)
                        {
                            descdatetime = (ExtCore_DescDateTime)descobj;
                            // A date field with `SourceSQLVarName` is set from that SQL variable
                            // name directly and gets no parameter; the parameter sequence number
                            // is still used up.
                            if (descdatetime.SourceSQLVarName != null)
                            {
                                strSetUpdate += descobj.Name + "="
                                    + descdatetime.SourceSQLVarName;
                                continue;
                            }
                        }

                        strSetUpdate += descobj.Name + "=" + strParmName;

                        if (descobj is ExtCore_DescXml)
                        {
                            descxml = (ExtCore_DescXml)descobj;

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.Xml));
                            sqlparameter.SourceColumn = descxml.Name;
                            sqlparameter.Value = descxml.Text;
                        }
                        else if (descobj is ExtCore_DescString)
                        {
                            if (descobj is ExtCore_DescXml)
                            {
                                throw new ExtCore_Exception();
                            }

                            descstring = (ExtCore_DescString)descobj;
                            // Encrypted strings send their `EncryptedBytes` as `Binary`; plain
                            // strings send `Text` as `VarChar` sized to the current text length.
                            if (descstring.Encrypt)
                            {
                                sqlparameter = sqlcommand.Parameters.Add
                                    (new SqlParameter(strParmName, SqlDbType.Binary));
                                sqlparameter.SourceColumn = descstring.Name;
                                sqlparameter.Value = descstring.EncryptedBytes;
                            }
                            else
                            {
                                sqlparameter = sqlcommand.Parameters.Add
                                    (new SqlParameter(strParmName, SqlDbType.VarChar
                                        , descstring.Text.Length));
                                sqlparameter.SourceColumn = descstring.Name;
                                sqlparameter.Value = descstring.Text;
                            }
                        }
                        else if (descobj is ExtCore_DescBool)
                        {
                            descbool = (ExtCore_DescBool)descobj;

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.Bit));
                            sqlparameter.SourceColumn = descbool.Name;
                            sqlparameter.Value = descbool.Data;
                        }
                        else if (descobj is ExtCore_DescDecimal)
                        {
                            descdecimal = (ExtCore_DescDecimal)descobj;

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.Decimal));
                            sqlparameter.SourceColumn = descdecimal.Name;
                            sqlparameter.Value = descdecimal.Data;
                        }
                        else if (descobj is ExtCore_DescInteger)
                        {
                            descinteger = (ExtCore_DescInteger)descobj;

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.Int));
                            sqlparameter.SourceColumn = descinteger.Name;
                            // For integer, date and image fields, `NullValue_Actual` sends
                            // `DBNull.Value` instead of `Data`, so the column is set to SQL
                            // `NULL`.
                            if (descinteger.NullValue_Actual)
                            {
                                sqlparameter.Value = DBNull.Value;
                            }
                            else
                            {
                                sqlparameter.Value = descinteger.Data;
                            }
                        }
                        else if (descobj is ExtCore_DescLong)
                        {
                            desclong = (ExtCore_DescLong)descobj;

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.BigInt));
                            sqlparameter.SourceColumn = desclong.Name;
                            sqlparameter.Value = desclong.Data;
                        }
                        else if (descobj is ExtCore_DescDateTime)
                        {
                            descdatetime = (ExtCore_DescDateTime)descobj;

                            if (descdatetime.NullValue_Actual)
                            {
                                value = DBNull.Value;
                            }
                            else
                            {
                                value = descdatetime.Data;
                            }

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.DateTime));
                            sqlparameter.SourceColumn = descdatetime.Name;
                            sqlparameter.Value = value;
                        }
                        else if (descobj is ExtCore_DescImage)
                        {
                            descimage = (ExtCore_DescImage)descobj;

                            if (descimage.NullValue_Actual)
                            {
                                value = DBNull.Value;
                            }
                            else
                            {
                                value = descimage.Data;
                            }

                            sqlparameter = sqlcommand.Parameters.Add
                                (new SqlParameter(strParmName, SqlDbType.Binary));
                            sqlparameter.SourceColumn = descimage.Name;
                            sqlparameter.Value = value;
                        }
                    }
                }
            }

            if (listEncryptString != null)
            {
                for (n = 0; n < listEncryptString.Count; n++)
                {
                    descstring = listEncryptString[n];
                    if (!sqlupdflgFirst)
                    {
                        strSetUpdate += ",";
                    }
                    strSetUpdate += descstring.Name + "=0x";
                    sqlupdflgFirst = false;
                }
            }

            // `sqlupdflgFirst` still true means no `SET` item was written, including deferred
            // encrypted strings, so callers treat null as "nothing to update".
            if (sqlupdflgFirst)
            {
                return null;
            }

            return strSetUpdate;
        }

        /// <summary>
        /// Releases the primary connection through the database, which receives the caller's
        /// connection reference.
        /// </summary>
        public override void UnlockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
        {
            sqldatabase.UnlockPrimaryConnection(ref sqlconn);
        }

    }

}
