/*
 * Builds and runs SQL INSERT statements for the table described by sqltable. One path only
 * produces parameterised statement text for a batch, and the other runs the insert on a connection
 * and reads back the generated identity. Both walk the table's field descriptors and leave out
 * fields that are null, the identity column unless IdentityInsert is set, derived fields and empty
 * strings. Both use the same table-name rules to decide whether to strip a table-name prefix from
 * column names. The direct path checks transaction and batch state, may borrow the primary
 * connection, retries once after a lost connection and releases a borrowed connection in a finally
 * block.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ExtCore {

    public partial class ExtCore_DataProvider_Sql:ExtCore_DataProvider {

        /// <summary>
        /// Returns only the statement text; each value goes into sqlparmlist, whose AddParm_* calls
        /// hand back the parameter names written into VALUES, so the caller must run the text
        /// together with that same list. Returns an empty string when no field qualifies.
        /// </summary>
        public override string SqlInsert_Batch(ExtCore_SqlParmList sqlparmlist) {

            ExtCore_DescObj descobj;
            ExtCore_DescString descstring;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescDateTime descdatetime;

            ExtCore_SqlParm sqlparm;

            string sqlstmt;
            string fieldnames = "";
            string parmnames = "";
            string strtable;
            bool flgFirst = true;
            bool flgRemoveTablenameFromFields;
            string debugfieldnames = "";

            // The table is validated before any text is built, so an invalid table throws before
            // any parameter is added to sqlparmlist.
            sqltable.VerifyValidForUpdateOperations();

            // Decides whether column names carry a "<table>_" style prefix to strip: names of
            // exactly 8 characters starting with "TB" and names starting with lower-case "tb" keep
            // their field names as they are, and every other table name gets the prefix removed
            // further down.
            if (sqltable.TableName.Length == 8 && sqltable.TableName.StartsWith("TB")) {
                flgRemoveTablenameFromFields = false;
            }
            else if (sqltable.TableName == "TB005181") {
                flgRemoveTablenameFromFields = false;
            }
            else if (sqltable.TableName == "tblPosition") {
                flgRemoveTablenameFromFields = false;
            }
            else if (sqltable.TableName.StartsWith("tb")) {
                flgRemoveTablenameFromFields = false;
            }
            else {
                flgRemoveTablenameFromFields = true;
            }

            // Walks FieldList, every field of the table, unlike the direct insert, which walks
            // InsertFieldList.
            for (int iFieldX = 0; iFieldX < sqltable.FieldList.Count; iFieldX++) {
                descobj = sqltable.FieldList[iFieldX];

                // Fields whose actual value is null are left out of the column list, so SQL Server
                // gives those columns their default or NULL.
                if (descobj.NullValue_Actual == false) {
                    // The integer and long identity descriptors are matched by reference and
                    // skipped, so the server generates the key unless IdentityInsert asks for
                    // explicit values.
                    if (sqltable.IdentityInsert || (descobj != sqltable.descintegerIdentity && descobj != sqltable.desclongIdentity)) {
                        // A field with a Derivation or either derivation handler is never written
                        // here, whatever its value.
                        if (descobj.Derivation == null && descobj.Handler_GetDerivation == null && descobj.Handler_GetDerivationAdditional == null) {

                            if (descobj is ExtCore_DescString) {
                                descstring = (ExtCore_DescString)descobj;

                                // Encrypted strings stop the whole batch build with an exception.
                                // A plain string with empty Text is treated like a null and left
                                // out, so it adds neither a column nor a parameter.
                                if (descstring.Encrypt) {
                                    throw new ExtCore_Exception("batch insert of encrypted fields not implemented yet");
                                }
                                else {
                                    if (descstring.Text == "") {
                                        continue;
                                    }
                                }
                            }

                            // Separators are added only before the second and later entries.
                            // flgFirst therefore also records whether anything was added, which
                            // the check after the loop relies on.
                            if (!flgFirst) {
                                fieldnames += ",";
                                parmnames += ",";
                                if (sqltable.DebugOpt) {
                                    debugfieldnames += ",";
                                }
                            }

                            flgFirst = false;

                            // Example of stripping: table "Customer" (length 8) and field
                            // "Customer_Name" give Substring(9), which is "Name". Field names of
                            // exactly 8 characters starting with "CL" are kept whole even when
                            // stripping is on.
                            strtable = descobj.Name;
                            if (flgRemoveTablenameFromFields) {
                                if (strtable.Length != 8 || strtable.Substring(0, 2) != "CL") {
                                    strtable = strtable.Substring(sqltable.TableName.Length + 1);
                                }
                            }

                            fieldnames += strtable;

                            // The parameter name comes back from the list, so column order and
                            // parameter order stay in step with the order of the fields.
                            if (descobj is ExtCore_DescString) {
                                descstring = (ExtCore_DescString)descobj;
                                sqlparm = sqlparmlist.AddParm_String(descstring.Text);
                                parmnames += sqlparm.ParmName;
                            }
                            else if (descobj is ExtCore_DescBool) {
                                descbool = (ExtCore_DescBool)descobj;

                                // Bool, decimal, integer, long and date values are passed to the
                                // list as they are, and the list owns the SQL type used for each.
                                sqlparm = sqlparmlist.AddParm_Bool(descbool.Data);
                                parmnames += sqlparm.ParmName;
                            }
                            else if (descobj is ExtCore_DescDecimal) {
                                descdecimal = (ExtCore_DescDecimal)descobj;

                                sqlparm = sqlparmlist.AddParm_Decimal(descdecimal.Data);
                                parmnames += sqlparm.ParmName;
                            }
                            else if (descobj is ExtCore_DescInteger) {
                                descinteger = (ExtCore_DescInteger)descobj;

                                sqlparm = sqlparmlist.AddParm_Integer(descinteger.Data);
                                parmnames += sqlparm.ParmName;
                            }
                            else if (descobj is ExtCore_DescLong) {
                                desclong = (ExtCore_DescLong)descobj;

                                sqlparm = sqlparmlist.AddParm_Long(desclong.Data);
                                parmnames += sqlparm.ParmName;
                            }
                            else if (descobj is ExtCore_DescDateTime) {
                                descdatetime = (ExtCore_DescDateTime)descobj;
                                sqlparm = sqlparmlist.AddParm_Date(descdatetime.Data);
                                parmnames += sqlparm.ParmName;
                            }
                            else if (descobj is ExtCore_DescImage) {
                                // Image fields cannot be part of a batch insert and throw an
                                // exception without a message.
                                throw new ExtCore_Exception();
                            }
                        }
                    }
                }
            }

            // With no qualifying field nothing is emitted, while the direct insert falls back to
            // DEFAULT VALUES in this case.
            if (flgFirst) {
                return "";
            }

            // ROWLOCK is the default hint and TABLOCK is used when LockAtTableLevel is set. The
            // statement ends in a newline so several returned statements can be joined into one
            // command text.
            string strLock = "ROWLOCK";
            if (sqltable.LockAtTableLevel) {
                strLock = "TABLOCK";
            }

            sqlstmt = "INSERT INTO " + sqltable.TableName + " WITH (" + strLock + ") (" + fieldnames + ") VALUES (" + parmnames + ")\n";

            return sqlstmt;
        }

        /// <summary>
        /// Plain direct insert, the same as passing flgIfNotExists false.
        /// </summary>
        public override void SqlInsert_ForUseByImportFunction(ExtCore_SqlConn sqlconn) {
            SqlInsert_ForUseByImportFunction(sqlconn, false);
        }

        /// <summary>
        /// Runs the insert at once on sqlconn, or on the locked primary connection when sqlconn is
        /// null. Parameters are named "@" plus the final column name, and after execution the
        /// generated identity is written back into the identity descriptor and into RecordID or
        /// RecordIDLarge.
        /// </summary>
        public override void SqlInsert_ForUseByImportFunction(ExtCore_SqlConn sqlconn, bool flgIfNotExists) {

            SqlDataReader sqlreader;

            ExtCore_DescObj descobj;
            ExtCore_DescString descstring;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescXml descxml;
            ExtCore_DescDateTime descdatetime;
            ExtCore_DescImage descimage;

            SqlCommand sqlcommand = null;
            SqlParameter sqlparameter;

            string fieldList = "";
            string parmList = "";
            string nameParm;
            string sqlstmt;
            string msg;

            string strtable;
            bool flgFirst = true;
            object data;
            bool flgRemoveTablenameFromFields;
            bool flgConnectionChanged = false;

            string debugfieldnames = "";

            // Without a database there is no primary connection, command factory or timeout, so
            // the call fails before anything else.
            if (sqldatabase == null) {
                throw new ExtCore_Exception("base.sqldatabase not set in SqlTable.");
            }

            sqltable.VerifyValidForUpdateOperations();

            // A direct insert on the primary connection is refused while a batch buffer exists.
            if (sqlconn == sqldatabase.sqlconnPrimary && sqldatabase.BatchBuffer != null) {
                throw new ExtCore_Exception("Direct sqlinsert not allowed while in batch transaction mode.");
            }

            // Same table-name rules as the batch builder, so both paths produce the same column
            // names.
            if (sqltable.TableName.Length == 8 && sqltable.TableName.StartsWith("TB")) {
                flgRemoveTablenameFromFields = false;
            }
            else if (sqltable.TableName == "TB005181") {
                flgRemoveTablenameFromFields = false;
            }
            else if (sqltable.TableName == "tblPosition") {
                flgRemoveTablenameFromFields = false;
            }
            else if (sqltable.TableName.StartsWith("tb")) {
                flgRemoveTablenameFromFields = false;
            }
            else {
                flgRemoveTablenameFromFields = true;
            }

            // The connection is borrowed here and flgConnectionChanged makes the outer finally
            // release it. Because the lock is taken before the try, an exception from
            // LockPrimaryConnection itself leaves nothing to unlock.
            if (sqlconn == null) {
                LockPrimaryConnection(ref sqlconn);
                flgConnectionChanged = true;
            }

            try {

                // Inside a transaction the insert must run on the primary connection, and it is
                // refused while the transaction is in batch audit mode.
                if (sqldatabase.TransactionActive) {
                    if (sqlconn != sqldatabase.sqlconnPrimary) {
                        throw new ExtCore_Exception("Attempt to update on non-transaction connection.");
                    }
                    if (sqldatabase.TransactionBatchMode) {
                        throw new ExtCore_Exception("Operation not allowed while in batch audit transaction.");
                    }
                }

#pragma warning disable CA1416 // This call site is reachable on all platforms. 'SqlCommand' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                sqlcommand = sqldatabase.GetCommand(sqlconn);
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'SqlCommand' is unsupported on: 'ios', 'maccatalyst', 'tvos'

                // InsertFieldList must be built and each entry must be flagged
                // IsOnInsertFieldList; either failure throws an exception without a message.
                if (sqltable.InsertFieldList == null) {
                    throw new ExtCore_Exception();
                }

                for (int iFieldX = 0; iFieldX < sqltable.InsertFieldList.Count; iFieldX++) {

                    descobj = sqltable.InsertFieldList[iFieldX];

                    if (descobj.IsOnInsertFieldList == false) {
                        throw new ExtCore_Exception();
                    }

                    if (descobj.NullValue_Actual == false) {
                        if (sqltable.IdentityInsert || (descobj != sqltable.descintegerIdentity && descobj != sqltable.desclongIdentity)) {
                            if (descobj.Derivation == null && descobj.Handler_GetDerivation == null && descobj.Handler_GetDerivationAdditional == null) {

                                if (descobj is ExtCore_DescString) {
                                    descstring = (ExtCore_DescString)descobj;
                                    
                                    if (descstring.Encrypt) {
                                        // An encrypted string is skipped when it has no encrypted
                                        // bytes, and a plain one when its Text is empty, so in
                                        // both cases the column is left out.
                                        if (descstring.EncryptedBytes.Length == 0) continue;
                                    }
                                    else { 
                                        if (descstring.Text == "") continue;
                                    }
                                }

                                if (!flgFirst) {
                                    fieldList += ",";
                                    parmList += ",";
                                    if (sqltable.DebugOpt) {
                                        debugfieldnames += ",";
                                    }
                                }

                                flgFirst = false;

                                strtable = descobj.Name;
                                if (flgRemoveTablenameFromFields) {
                                    // Same prefix stripping as the batch path, for example
                                    // "Customer_Name" becomes "Name" for table "Customer".
                                    if (strtable.Length != 8 || strtable.Substring(0, 2) != "CL") {
                                        strtable = strtable.Substring(sqltable.TableName.Length + 1);
                                    }
                                }

                                fieldList += strtable;

                                // When SourceSQLVarName is set, that text goes into VALUES as it
                                // stands and no SqlParameter is added for the field.
                                if (descobj.SourceSQLVarName != null) {
                                    parmList += descobj.SourceSQLVarName;
                                }
                                else {

                                    // The parameter name follows the stripped column name, for
                                    // example "@Name". The column list and the parameter list grow
                                    // in the same order.
                                    nameParm = "@" + strtable;
                                    parmList += nameParm;

                                    // XML is tested before the string branch, and the string
                                    // branch throws if an XML descriptor reaches it, so XML values
                                    // are always sent as SqlDbType.Xml.
                                    if (descobj is ExtCore_DescXml) {
                                        descxml = (ExtCore_DescXml)descobj;
                                        if (descxml.NullValue_Actual) {
                                            data = DBNull.Value;
                                        }
                                        else {
                                            data = descxml.Text;
                                        }

                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.Xml ));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = data;

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=" + data.ToString();
                                        }
                                    }
                                    else if (descobj is ExtCore_DescString) {
                                        if (descobj is ExtCore_DescXml) {
                                            throw new ExtCore_Exception();
                                        }
                                        descstring = (ExtCore_DescString)descobj;

                                        // Encrypted strings are sent as Binary from EncryptedBytes
                                        // and add nothing to the debug text.
                                        if (descstring.Encrypt) {
                                            sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.Binary));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                            sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                            sqlparameter.Value = descstring.EncryptedBytes;
                                        }
                                        else {
                                            // The VarChar size is set to the text's length, for
                                            // example 5 for "Smith".
                                            sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.VarChar, descstring.Text.Length));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                            sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                            sqlparameter.Value = descstring.Text;

                                            if (sqltable.DebugOpt) {
                                                // The debug text uses QuotedText for strings, while
                                                // the other types use ToString.
                                                debugfieldnames += strtable + "=" + descstring.QuotedText;

                                            }
                                        }
                                    }
                                    else if (descobj is ExtCore_DescBool) {
                                        descbool = (ExtCore_DescBool)descobj;

                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.Bit));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = descbool.Data;

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=" + descbool.Data.ToString();
                                        }
                                    }
                                    else if (descobj is ExtCore_DescDecimal) {
                                        descdecimal = (ExtCore_DescDecimal)descobj;

                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.Decimal));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = descdecimal.Data;

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=" + descdecimal.Data.ToString();
                                        }
                                    }
                                    else if (descobj is ExtCore_DescInteger) {
                                        descinteger = (ExtCore_DescInteger)descobj;

                                        // For integers the null test uses NullValue, and only when
                                        // NullAllowed is set; otherwise Data is sent even if it
                                        // marks no value.
                                        if (descinteger.NullAllowed) {
                                            if (descinteger.NullValue) {
                                                data = DBNull.Value;
                                            }
                                            else {
                                                data = descinteger.Data;
                                            }
                                        }
                                        else {
                                            data = descinteger.Data;
                                        }

                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.Int));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = data;

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=" + data.ToString();
                                        }
                                    }
                                    else if (descobj is ExtCore_DescLong) {
                                        desclong = (ExtCore_DescLong)descobj;

                                        // For longs the null test uses NullValue_Actual, and only
                                        // when NullAllowed is set.
                                        if (desclong.NullAllowed) {
                                            if (desclong.NullValue_Actual) {
                                                data = DBNull.Value;
                                            }
                                            else {
                                                data = desclong.Data;
                                            }
                                        }
                                        else {
                                            data = desclong.Data;
                                        }

                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.BigInt));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = data;

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=" + data.ToString();
                                        }
                                    }
                                    else if (descobj is ExtCore_DescDateTime) {
                                        descdatetime = (ExtCore_DescDateTime)descobj;

                                        // Dates become DBNull whenever NullValue is set, with no
                                        // NullAllowed check.
                                        if (descdatetime.NullValue) {
                                            data = DBNull.Value;
                                        }
                                        else {
                                            data = descdatetime.Data;
                                        }

                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.DateTime));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = data;

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=" + data.ToString();
                                        }
                                    }
                                    else if (descobj is ExtCore_DescImage) {
                                        descimage = (ExtCore_DescImage)descobj;

                                        if (descimage.NullValue_Actual) {
                                            data = DBNull.Value;
                                        }
                                        else {
                                            data = descimage.Data;
                                        }

                                        // Images are sent as Binary. Non-null images shorter than
                                        // 1,000,000 bytes get Size 1000000, so a 2,000-byte image
                                        // is declared with that size, while a 1,500,000-byte image
                                        // keeps the size taken from the value.
                                        sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(nameParm, SqlDbType.Binary));
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.SourceColumn = strtable;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'DbParameter.SourceColumn' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                                        sqlparameter.Value = data;
                                        if (descimage.NullValue_Actual == false && descimage.Data.Length < 1000000) {
                                                sqlparameter.Size = 1000000;
                                        }

                                        if (sqltable.DebugOpt) {
                                            debugfieldnames += strtable + "=";
                                            if (descimage.NullValue_Actual) {
                                                debugfieldnames += "<null>";
                                            }
                                            else {
                                                debugfieldnames += "<image>";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // With no qualifying column the row is inserted with DEFAULT VALUES and no lock
                // hint.
                if (flgFirst) {
                    sqlstmt = "INSERT INTO " + sqltable.TableName + " DEFAULT VALUES";
                }
                else {
                    sqlstmt = "INSERT INTO " + sqltable.TableName + " WITH (ROWLOCK) (" + fieldList + ") VALUES (" + parmList + ")";
                }

                // SCOPE_IDENTITY() is appended whenever the table has an identity descriptor, but
                // its row is read only when IdentityInsert is off.
                if (sqltable.desclongIdentity != null) {
                    sqlstmt = sqlstmt + "\n" + "SELECT SCOPE_IDENTITY()";
                }
                else if (sqltable.descintegerIdentity != null) {
                    sqlstmt = sqlstmt + "\n" + "SELECT SCOPE_IDENTITY()";
                }

                // With flgIfNotExists the whole statement, including the identity select, is
                // guarded by the table's strSelect query.
                if (flgIfNotExists) {
                    sqlstmt = "IF NOT EXISTS (" + sqltable.strSelect + ") " + sqlstmt;
                }

                sqlcommand.CommandText = sqlstmt;
                sqlcommand.CommandTimeout = sqldatabase.CommandTimeout;

                try {
                    // ExecuteReader is used rather than a non-query call so the row from
                    // SCOPE_IDENTITY() can be read.
                    sqlreader = sqlcommand.ExecuteReader();

                }
                catch (System.Data.SqlClient.SqlException ex1) {
                    // SQL errors are wrapped with the statement text appended, to help diagnosis.
                    msg = ex1.GetMessage();
                    msg = msg + "\n\nSQL=\n" + sqlstmt;
                    throw new ExtCore_OurSqlException(context, msg, ex1);
                }
                catch (Exception ex) {
                    // A lost connection is recognised only by this message text. Any other non-SQL
                    // exception is rethrown as a plain Exception that keeps only the message.
                    if (ex.GetMessage().IndexOf("requires an open and available Connection") != -1) {

                        sqlconn.Close();

                        // Reopening cannot bring back a non-batch transaction, so the transaction
                        // flags are cleared, the primary connection is unlocked and a restart
                        // exception carrying the SQL and stack trace is thrown.
                        if (sqldatabase.TransactionActive && !sqldatabase.TransactionBatchMode) {
                            sqldatabase.TransactionActive = false;
                            sqldatabase.TransactionAudit = false;
                            UnlockPrimaryConnection(ref sqlconn);

                            msg = ex.GetMessage();
                            msg += "\n\nThe error occurred while in non-batch transaction state, therefore error is unrecoverable.";
                            msg = msg + "\n\nSQL=\n" + sqlstmt + "\n\n" + ex.StackTrace;

                            throw new ExtCore_RestartTransactionException(context, msg, ex);
                        }

                        // Outside that case the connection is reopened once and the same command
                        // is run again. If the reopen fails the call ends, and a SQL error from
                        // the retry is wrapped like the first one.
                        try {
                            sqlconn.Open();
                        }
                        catch (Exception) {
                            throw new ExtCore_Exception("Unable to reestablish connection with server.");
                        }

                        try {
                            sqlreader = sqlcommand.ExecuteReader();
                        }
                        catch (System.Data.SqlClient.SqlException ex2) {
                            msg = ex2.GetMessage();
                            msg = msg + "\n\nSQL=\n" + sqlstmt;
                            throw new ExtCore_OurSqlException(context, msg, ex2);
                        }
                    }
                    else {
                        throw new Exception(ex.GetMessage());
                    }
                }

                try {

                    if (sqltable.IdentityInsert == false) {
                        if (sqltable.desclongIdentity != null) {
                            sqlreader.Read();
                            // SCOPE_IDENTITY() returns a numeric value that arrives as a boxed
                            // decimal, so it is unboxed as decimal before it is narrowed to long
                            // or int.
                            sqltable.desclongIdentity.Data = (long)(decimal)sqlreader.GetValue(0);
                            
                            // The record id is taken from Data_Actual of the descriptor that was
                            // just set, and Modified is cleared so the new key does not count as a
                            // pending change.
                            sqltable.RecordIDLarge = sqltable.desclongIdentity.Data_Actual;
                            
                            sqltable.desclongIdentity.Modified = false;
                        }
                        else if (sqltable.descintegerIdentity != null) {
                            sqlreader.Read();
                            sqltable.descintegerIdentity.Data = (int)(decimal)sqlreader.GetValue(0);
                            
                            sqltable.RecordID = sqltable.descintegerIdentity.Data_Actual;
                            
                            sqltable.descintegerIdentity.Modified = false;
                        }
                    }
                }
                finally {
                    // The command is cancelled and the reader closed and disposed on every path
                    // once execution has succeeded, even if reading the identity throws.
                    sqlcommand.Cancel();

                    sqlreader.Close();
                    sqlreader.Dispose();
                }
            }
            finally {
                // A connection is unlocked only if it was borrowed at the start; a caller's own
                // connection stays as it was.
                if (flgConnectionChanged) {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }
        }

        /// <summary>
        /// Inserts, then enforces a lower bound on the integer identity. For example, with
        /// MinimumIdentityKey 1000 and a generated key of 5, row 5 is deleted, identity insert is
        /// turned on, the row is inserted again with key 1000 and identity insert is turned off.
        /// Only descintegerIdentity is checked.
        /// </summary>
        public override void SqlInsert_WithMinimumKey(ExtCore_SqlConn sqlconn) {

            SqlInsert(sqlconn);

            if (sqltable.descintegerIdentity.Data < sqltable.MinimumIdentityKey) {
                sqltable.SqlDelete(sqlconn, sqltable.descintegerIdentity.Data);

                sqltable.SetIdentityInsert(sqlconn, true);

                sqltable.descintegerIdentity.Data = sqltable.MinimumIdentityKey;

                SqlInsert(sqlconn);

                sqltable.SetIdentityInsert(sqlconn, false);
            }
        }

        /// <summary>
        /// Same as passing false as the second argument of the two-argument overload.
        /// </summary>
        public override void SqlInsertIfNotFound(ExtCore_SqlConn sqlconn) {
            SqlInsertIfNotFound(sqlconn, false);
        }
    }
}
