/*
 * Forwards this table's read and update calls to the dataprovider field, builds SQL Server DDL and
 * batch text that runs through sqldatabase, and composes WHERE-clause fragments for date
 * comparisons. Reads come in sync and async forms, some with a flag for deferred event processing,
 * and one async overload retries once after logging on again when the session expires. The static
 * date helpers stack up from StringFromRelation, StringFromRelationAnd, StringFromAnd and
 * StringFromOr, and they format literals through the owning table's WrapDate or through
 * WrapDate_Static. The And and Or variants take a clause built so far and join one new fragment
 * onto it, which lets callers chain calls to build a full condition. Whole-day ranges use an
 * exclusive upper bound one day past the limit, while the date-time ranges compare both ends
 * inclusively.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        /// <summary>
        /// Each SqlRead overload hands its arguments unchanged to dataprovider and returns the
        /// provider's int result, so what that number counts and how the WHERE text is applied are
        /// set by the provider.
        /// </summary>
        public int SqlRead(ExtCore_SqlConn sqlconn, String strWhere)
        {
            return dataprovider.SqlRead(sqlconn, strWhere);
        }

        /// <summary>
        /// The flgDeferEventProcessing overloads only forward the flag; what deferral does during
        /// the read is handled by the provider.
        /// </summary>
        public int SqlRead(ExtCore_SqlConn sqlconn, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlRead(sqlconn, flgDeferEventProcessing);
        }

        public int SqlRead(ExtCore_SqlConn sqlconn, int intKey, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlRead(sqlconn, intKey, flgDeferEventProcessing);
        }

        public int SqlRead(ExtCore_SqlConn sqlconn, long longKey, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlRead(sqlconn, longKey, flgDeferEventProcessing);
        }

        public int SqlRead(ExtCore_SqlConn sqlconn, String strWhere, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlRead(sqlconn, strWhere, flgDeferEventProcessing);
        }

        /// <summary>
        /// The async overloads mirror the sync ones and await the provider's task, so provider
        /// exceptions surface when the returned task is awaited.
        /// </summary>
        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn)
        {
            return await dataprovider.SqlRead_Async(sqlconn);
        }

        /// <summary>
        /// Retries a keyed read at most once. The first ExtCore_ApiSessionExpiredException awaits
        /// delegatelogon and loops again. A second expiry is rethrown. Any other exception,
        /// including one raised by delegatelogon, propagates at once.
        /// </summary>
        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey, ExtCore_Delegate_Logon delegatelogon)
        {
            int intCount = 0;
            int intReturn = 0;
            while (true)
            {
                try
                {
                    // A successful read leaves the loop with the provider's result, which the
                    // method then returns.
                    intReturn = await dataprovider.SqlRead_Async(sqlconn, intKey);
                    break;
                }
                catch (ExtCore_ApiSessionExpiredException exApiSessionExpired)
                {
                    // Trace: the first expiry sees intCount 0, so it logs on and intCount becomes
                    // 1. An expiry on the retry sees 1 and rethrows. ExceptionDispatchInfo keeps
                    // the original stack trace rather than restarting it here.
                    if (intCount > 0)
                        ExceptionDispatchInfo.Capture(exApiSessionExpired).Throw();
                    // The retry only helps if this delegate gives dataprovider a renewed session
                    // for the next SqlRead_Async call.
                    await delegatelogon();
                }
                // This line runs only after a caught expiry, because the success path leaves the
                // loop through break first.
                ++intCount;
            }
            return intReturn;
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey)
        {
            return await dataprovider.SqlRead_Async(sqlconn, intKey);
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, Int64 longKey)
        {
            return await dataprovider.SqlRead_Async(sqlconn, longKey);
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, String strWhere)
        {
            return await dataprovider.SqlRead_Async(sqlconn, strWhere);
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, Boolean flgDeferEventProcessing)
        {
            return await dataprovider.SqlRead_Async(sqlconn, flgDeferEventProcessing);
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey, Boolean flgDeferEventProcessing)
        {
            return await dataprovider.SqlRead_Async(sqlconn, intKey, flgDeferEventProcessing);
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, long longKey, Boolean flgDeferEventProcessing)
        {
            return await dataprovider.SqlRead_Async(sqlconn, longKey, flgDeferEventProcessing);
        }

        public async Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, String strWhere, Boolean flgDeferEventProcessing)
        {
            return await dataprovider.SqlRead_Async(sqlconn, strWhere, flgDeferEventProcessing);
        }

        /// <summary>
        /// These overloads filter on one column described by a descriptor object. The optional
        /// intOperator code is passed through as is and read by the provider, not here.
        /// </summary>
        public int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr, String strValue)
        {
            return dataprovider.SqlRead_WhereDesc(sqlconn, descstr, strValue);
        }

        public int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr, int intOperator, String strValue)
        {
            return dataprovider.SqlRead_WhereDesc(sqlconn, descstr, intOperator, strValue);
        }

        public int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint, int intValue)
        {
            return dataprovider.SqlRead_WhereDesc(sqlconn, descint, intValue);
        }

        public int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint, int intOperator, int intValue)
        {
            return dataprovider.SqlRead_WhereDesc(sqlconn, descint, intOperator, intValue);
        }

        /// <summary>
        /// The SqlReadConditional overloads are pure pass-throughs, the same as SqlRead. Whatever
        /// makes them conditional lives in the provider.
        /// </summary>
        public int SqlReadConditional(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist)
        {
            return dataprovider.SqlReadConditional(sqlconn, sqlparmlist);
        }

        /// <summary>
        /// sqlconn defaults to null, so a call with no arguments is valid here. How null is treated
        /// is decided by the provider.
        /// </summary>
        public int SqlReadConditional(ExtCore_SqlConn sqlconn = null)
        {
            return dataprovider.SqlReadConditional(sqlconn);
        }

        public int SqlReadConditional(ExtCore_SqlConn sqlconn, int intKey)
        {
            return dataprovider.SqlReadConditional(sqlconn, intKey);
        }

        public int SqlReadConditional(ExtCore_SqlConn sqlconn, Int64 longKey)
        {
            return dataprovider.SqlReadConditional(sqlconn, longKey);
        }

        public int SqlReadConditional(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlReadConditional(sqlconn, sqlparmlist, flgDeferEventProcessing);
        }

        public int SqlReadConditional(ExtCore_SqlConn sqlconn, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlReadConditional(sqlconn, flgDeferEventProcessing);
        }

        public int SqlReadConditional(ExtCore_SqlConn sqlconn, int intKey, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlReadConditional(sqlconn, intKey, flgDeferEventProcessing);
        }

        public int SqlReadConditional(ExtCore_SqlConn sqlconn, long longKey, Boolean flgDeferEventProcessing)
        {
            return dataprovider.SqlReadConditional(sqlconn, longKey, flgDeferEventProcessing);
        }

        /// <summary>
        /// BeginDeferEventProcessing and EndDeferEventProcessing are paired in try/finally, so the
        /// end call runs even when the read throws. The read's return value is computed before
        /// finally runs and then returned.
        /// </summary>
        public int SqlReadConditionalIgnoringEvents(ExtCore_SqlConn sqlconn, int intKey)
        {
            BeginDeferEventProcessing();
            try
            {
                // Calls the two-argument provider overload, so deferral comes only from the
                // Begin/End pair around it, not from a flag.
                return dataprovider.SqlReadConditional(sqlconn, intKey);
            }
            finally
            {
                EndDeferEventProcessing();
            }
        }

        /// <summary>
        /// Same bracketing as the conditional variant, but it uses the plain SqlRead path of the
        /// provider.
        /// </summary>
        public int SqlReadIgnoringEvents(ExtCore_SqlConn sqlconn, int intKey)
        {
            BeginDeferEventProcessing();
            try
            {
                return dataprovider.SqlRead(sqlconn, intKey);
            }
            finally
            {
                EndDeferEventProcessing();
            }
        }

        /// <summary>
        /// Requires dataprovider to be an ExtCore_DataProvider_Sql at run time, because the cast
        /// throws InvalidCastException for any other provider type. The caller owns sqldatareader
        /// and its position in the result set.
        /// </summary>
        public Boolean SqlReadResultSet(ExtCore_SqlConn sqlconn, SqlDataReader sqldatareader)
        {
            return ((ExtCore_DataProvider_Sql)dataprovider).SqlReadResultSet(sqlconn, sqldatareader);
        }

        /// <summary>
        /// Builds "ALTER INDEX &lt;IndexName&gt; ON &lt;TableName&gt; REBUILD" from the raw names,
        /// with no quoting, so both must already be valid SQL identifiers.
        /// </summary>
        public void SqlRebuildIndex(ExtCore_SqlConn sqlconn, ExtCore_SqlIndex sqlindex)
        {
            string strCommand = "ALTER INDEX " + sqlindex.IndexName + " ON " + TableName + " REBUILD";
            try
            {
                sqldatabase.ExecuteNonQuery(sqlconn, strCommand, 0);
            }
            catch (ExtCore_OurSqlException ex)
            {
                ExtCore_Util.DisplayError(context, "Unable to rebuild index \"" + sqlindex.IndexName + "\" - " +
                                         "Exception message = \"" + ex.GetMessage());
            }
        }

        /// <summary>
        /// Same as SqlRebuildIndex but issues REORGANIZE. The text differs only in its last keyword
        /// and in the error message.
        /// </summary>
        public void SqlReorganizeIndex(ExtCore_SqlConn sqlconn, ExtCore_SqlIndex sqlindex)
        {
            string strCommand = "ALTER INDEX " + sqlindex.IndexName + " ON " + TableName + " REORGANIZE";
            try
            {
                sqldatabase.ExecuteNonQuery(sqlconn, strCommand, 0);
            }
            catch (ExtCore_OurSqlException ex)
            {
                ExtCore_Util.DisplayError(context, "Unable to reborganize index \"" + sqlindex.IndexName + "\" - " +
                                         "Exception message = \"" + ex.GetMessage());
            }
        }

        /// <summary>
        /// Returns batch SQL text from sqldatabase without running it. The caller places it in a
        /// larger batch.
        /// </summary>
        public string SqlSaveIdentityKey_Batch()
        {
            return sqldatabase.SaveIdentityKey_Batch();
        }

        /// <summary>
        /// Changes the column's SQL type to datetime. Example: table Orders and column Shipped give
        /// "ALTER TABLE Orders ALTER COLUMN Shipped datetime". Nullability is not stated, so SQL
        /// Server applies its own rule for the altered column.
        /// </summary>
        public void SqlSetIncludeTime(ExtCore_SqlConn sqlconn, ExtCore_DescDateTime descdatetime)
        {
            string strCommand = "ALTER TABLE " + TableName + " " +
                                "ALTER COLUMN " + descdatetime.Name + " datetime";
            sqldatabase.ExecuteNonQuery(sqlconn, strCommand);
        }

        /// <summary>
        /// Supports only ExtCore_DescInteger descriptors. Any other descriptor type throws
        /// ExtCore_Exception before any SQL runs.
        /// </summary>
        public void SqlSetNULL(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
        {
            string strCommand = "ALTER TABLE " + TableName + " " +
                                "ALTER COLUMN ";
            string strColumnProps = "";
            if (descobj is ExtCore_DescInteger)
                strColumnProps = SqlSetNULL_Integer((ExtCore_DescInteger)descobj);
            else
            {
                throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS",
                                           "SqlSetNULL", 15723);
            }
            // strColumnProps starts with the column name, so this yields, for example, "ALTER
            // TABLE T ALTER COLUMN Qty smallint NULL".
            strCommand += strColumnProps;
            sqldatabase.ExecuteNonQuery(sqlconn, strCommand);
        }

        /// <summary>
        /// Runs two separate statements in order. First, a default of 0 is added only for a
        /// non-nullable column. Then the column's type and NULL or NOT NULL setting are altered to
        /// match the descriptor.
        /// </summary>
        public void SqlAlterColumn_DefaultZeroIfNotNullable(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descobj)
        {
            IfNullNotAllowedSetDefaultZero(sqlconn, descobj);
            AlterIntTypesColumnToNullOrNotNull(sqlconn, descobj);
        }

        /// <summary>
        /// A null descriptor throws ExtCore_Exception here. Otherwise the type and nullability text
        /// comes from SqlStringForNullOrNotNull_IntegerType_Alter.
        /// </summary>
        private void AlterIntTypesColumnToNullOrNotNull(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descobj)
        {
            string strSql = "";
            if (descobj != null)
            {
                strSql = SqlStringForNullOrNotNull_IntegerType_Alter(descobj);
            }
            else
            {
                throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS",
                                           "AlterIntTypesColumnToNullOrNotNull", 15747);
            }
            // The fragment already starts with a space. Example: Name Qty, Size 2 and NullAllowed
            // false give "ALTER TABLE T ALTER COLUMN Qty  smallint NOT NULL", with a harmless
            // double space.
            sqldatabase.ExecuteNonQuery(sqlconn, "ALTER TABLE " + TableName + " ALTER COLUMN " + descobj.Name + " " + strSql);
        }

        /// <summary>
        /// Does nothing when NullAllowed is true.
        /// </summary>
        private void IfNullNotAllowedSetDefaultZero(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descobj)
        {
            if (descobj.NullAllowed == false)
            {
                // The constraint is added without a name, so SQL Server generates one. Calling
                // this again on the same column tries to add a second default, which SQL Server
                // rejects as an error.
                sqldatabase.ExecuteNonQuery(sqlconn, "ALTER TABLE " + TableName + " ADD DEFAULT ((0)) FOR [" + descobj.Name + "]");
            }
        }

        /// <summary>
        /// Maps Size 1 to tinyint and Size 2 to smallint. Every other Size, including 0, 4 or 8,
        /// becomes int. The result starts with a space and holds only the type and nullability, not
        /// the column name.
        /// </summary>
        public string SqlStringForNullOrNotNull_IntegerType_Alter(ExtCore_DescInteger descint)
        {
            string strSql = " ";
            if (descint.Size == 1)
                strSql += "tinyint";
            else if (descint.Size == 2)
                strSql += "smallint";
            else
                strSql += "int";
            // Matches by reference against this table's identity descriptor, so the identity
            // column throws instead of being altered. The type text has already been built, but it
            // is discarded.
            if (descint == descintegerIdentity)
                throw new ExtCore_Exception("The column, '" + descint.Name + "', you are attempting to alter appears to be an Identity column and is not allowed.", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS",
                                           "SqlStringForNullOrNotNull_IntegerType_Alter", 15791);
            else if (descint.NullAllowed == false)
                strSql += " NOT NULL";
            else
                strSql += " NULL";
            return strSql;
        }

        /// <summary>
        /// Same Size mapping as above, but the result starts with the column name, and a
        /// non-nullable column also gets an inline DEFAULT 0. Example: Flag, Size 1, NullAllowed
        /// false gives "Flag tinyint DEFAULT 0 NOT NULL".
        /// </summary>
        public string SqlSetNULL_Integer(ExtCore_DescInteger descint)
        {
            string strSql = descint.Name + " ";
            if (descint.Size == 1)
                strSql += "tinyint";
            else if (descint.Size == 2)
                strSql += "smallint";
            else
                strSql += "int";
            // The identity column is refused here as well, by reference comparison with
            // descintegerIdentity.
            if (descint == descintegerIdentity)
            {
                throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS",
                                           "SqlSetNULL_Integer", 15818);
            }
            else if (descint.NullAllowed == false)
                strSql += " DEFAULT 0 NOT NULL";
            else
                strSql += " NULL";
            return strSql;
        }

        /// <summary>
        /// Wraps strTry in a T-SQL TRY/CATCH block and returns the text without running it. strTry
        /// must not be null, since EndsWith is called on it. A null strCatch gives an empty CATCH
        /// block, which swallows any error raised in the TRY part.
        /// </summary>
        public string SqlTryCatch_Batch(string strTry, string strCatch)
        {
            string strResult;
            // XACT_ABORT is turned OFF around the block and set ON after it, whatever the
            // session's setting was before, so code that follows this batch runs with XACT_ABORT
            // ON.
            strResult = "SET XACT_ABORT OFF\n";
            strResult += "BEGIN TRY\n";
            // A newline is appended only when one is missing. This keeps END TRY on its own line
            // without producing blank lines for input that already ends in a newline.
            if (!strTry.EndsWith("\n"))
                strTry += "\n";
            strResult += strTry;
            strResult += "END TRY\n";
            strResult += "BEGIN CATCH\n";
            if (strCatch != null)
            {
                if (!strCatch.EndsWith("\n"))
                    strCatch += "\n";
                strResult += strCatch;
            }
            strResult += "END CATCH\n";
            strResult += "SET XACT_ABORT ON\n";
            return strResult;
        }

        /// <summary>
        /// The update overloads forward to dataprovider. The _Batch forms return SQL text, keyed by
        /// an identity value, a parameter name or an ExtCore_SqlParm, for the caller to put into a
        /// batch.
        /// </summary>
        public void SqlUpdate(ExtCore_SqlConn sqlconn, long longIdentity)
        {
            dataprovider.SqlUpdate(sqlconn, longIdentity);
        }

        public int SqlUpdate(ExtCore_SqlConn sqlconn)
        {
            return dataprovider.SqlUpdate(sqlconn);
        }

        public string SqlUpdate_Batch(long longIdentity)
        {
            return dataprovider.SqlUpdate_Batch(longIdentity);
        }

        public string SqlUpdate_Batch(string strIdentityParmName)
        {
            return dataprovider.SqlUpdate_Batch(strIdentityParmName);
        }

        public string SqlUpdate_Batch(ExtCore_SqlParm sqlparm)
        {
            return dataprovider.SqlUpdate_Batch(sqlparm);
        }

        public string SqlUpdate_Batch()
        {
            return dataprovider.SqlUpdate_Batch();
        }

        public string SqlVerifyInsertOK_Batch()
        {
            return "IF @@ROWCOUNT <> 1\n" +
                   "   RAISERROR ('Unable to insert record into table " + DisplayName + "', 11, 1)\n";
        }

        /// <summary>
        /// Same check for updates. It fires on zero rows and also on more than one row affected.
        /// </summary>
        public string SqlVerifyUpdateOK_Batch()
        {
            return "IF @@ROWCOUNT <> 1\n" +
                   "   RAISERROR ('Unable to update record in table " + DisplayName + "', 11, 1)\n";
        }

        /// <summary>
        /// Appends to the instance's strWhere field. "AND " carries no leading space, so pieces
        /// join as "(A='x')AND (B='y')", which still parses because each piece built here ends in a
        /// closing parenthesis.
        /// </summary>
        public void SqlWhereAnd(String str)
        {
            if (strWhere != "")
                strWhere += "AND ";
            strWhere += str;
        }

        public void SqlWhereAnd(String strColumn, String strCondition, String strValue)
        {
            string strRel;
            // Single quotes in the value are doubled, so O'Brien becomes 'O''Brien'. A null value
            // gives '' because the null-conditional result concatenates as empty. strColumn and
            // strCondition are inserted verbatim.
            strRel = "(" + strColumn + strCondition + "'" + strValue?.Replace("'", "''") + "')";
            SqlWhereAnd(strRel);
        }

        /// <summary>
        /// Same as the string overload, but the column text comes from the descriptor's SqlColName.
        /// </summary>
        public void SqlWhereAnd(ExtCore_DescObj descobj, String strCondition, String strValue)
        {
            string strRel;
            strRel = "(" + descobj.SqlColName + strCondition + "'" + strValue?.Replace("'", "''") + "')";
            SqlWhereAnd(strRel);
        }

        /// <summary>
        /// Drops empty operands, so chaining calls from an empty start never leaves a dangling AND.
        /// Two non-empty operands give "(r1 AND r2)", and two empty ones give "".
        /// </summary>
        public static string StringFromAnd(ExtCore_Context context, string strRel1, string strRel2)
        {
            if (strRel1 == "" && strRel2 == "")
                return "";
            if (strRel1 == "")
                return strRel2;
            if (strRel2 == "")
                return strRel1;
            return "(" + strRel1 + " AND " + strRel2 + ")";
        }

        /// <summary>
        /// strRel is the comparison operator text. The literal is formatted by the table that owns
        /// the descriptor, so the column's own table decides the date format. The result is always
        /// wrapped in parentheses.
        /// </summary>
        public static string
            StringFromDate(ExtCore_Context context, ExtCore_DescDateTime descdatetime, string strRel, DateTime datetime)
        {
            ExtCore_SqlTable sqltable;
            sqltable = descdatetime.OwnerTable;
            var strWhere = StringFromRelation(context, descdatetime.SqlColName, strRel, sqltable.WrapDate(datetime));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// With only a column name there is no owning table, so the literal comes from the static
        /// WrapDate_Static using context.
        /// </summary>
        public static string StringFromDate(ExtCore_Context context, string strColumn, string strRel, DateTime datetime)
        {
            var strWhere = StringFromRelation(context, strColumn, strRel, WrapDate_Static(context, datetime));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// The And and Or wrappers below build one fragment and join it onto strWhere. Because
        /// StringFromAnd drops empty operands, an empty strWhere returns just the new fragment.
        /// </summary>
        public static string
            StringFromDateAnd(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime, string strRel,
                DateTime datetime)
        {
            var strRel2 = StringFromDate(context, descdatetime, strRel, datetime);
            strWhere = StringFromAnd(context, strWhere, strRel2);
            return strWhere;
        }

        public static string StringFromDateAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel,
            DateTime datetime)
        {
            var strRel2 = StringFromDate(context, strColumn, strRel, datetime);
            strWhere = StringFromAnd(context, strWhere, strRel2);
            return strWhere;
        }

        /// <summary>
        /// Inclusive lower bound: column &gt;= dateBase, with the date formatted by the
        /// descriptor's owning table.
        /// </summary>
        public static string StringFromDateFrom(ExtCore_Context context, ExtCore_DescDateTime descdatetime,
            DateTime dateBase)
        {
            ExtCore_SqlTable sqltable;
            sqltable = descdatetime.OwnerTable;
            var strWhere =
                StringFromRelation(context, descdatetime.SqlColName, ">=", sqltable.WrapDate(dateBase));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        public static string StringFromDateFrom(ExtCore_Context context, string strColumn, DateTime dateBase)
        {
            var strWhere =
                StringFromRelation(context, strColumn, ">=", WrapDate_Static(context, dateBase));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// The operands are reversed: the literal comes first, so "(dateValue&gt;=col)" keeps rows
        /// whose column is on or before dateValue. The comparison is written inline, without
        /// StringFromRelation.
        /// </summary>
        public static string StringFromDateFrom(ExtCore_Context context, DateTime dateValue, ExtCore_DescDateTime descdatetimeBase)
        {
            ExtCore_SqlTable sqltable;
            sqltable = descdatetimeBase.OwnerTable;
            var strWhere = "(" + sqltable.WrapDate(dateValue) + ">=" + descdatetimeBase.SqlColName + ")";
            return strWhere;
        }

        public static string StringFromDateFromAnd(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime, DateTime dateBase)
        {
            var strRel = StringFromDateFrom(context, descdatetime, dateBase);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateFromAnd(ExtCore_Context context, string strWhere, string strColumn,
            DateTime dateBase)
        {
            var strRel = StringFromDateFrom(context, strColumn, dateBase);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateFromAnd(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeBase)
        {
            var strRel = StringFromDateFrom(context, dateValue, descdatetimeBase);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateFromOr(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime, DateTime dateBase)
        {
            var strRel = StringFromDateFrom(context, descdatetime, dateBase);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateFromOr(ExtCore_Context context, string strWhere, string strColumn,
            DateTime dateBase)
        {
            var strRel = StringFromDateFrom(context, strColumn, dateBase);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateFromOr(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeBase)
        {
            var strRel = StringFromDateFrom(context, dateValue, descdatetimeBase);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateOr(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime, string strRel, DateTime datetime)
        {
            var strRel2 = StringFromDate(context, descdatetime, strRel, datetime);
            strWhere = StringFromOr(context, strWhere, strRel2);
            return strWhere;
        }

        public static string StringFromDateOr(ExtCore_Context context, string strWhere, string strColumn, string strRel,
            DateTime datetime)
        {
            var strRel2 = StringFromDate(context, strColumn, strRel, datetime);
            strWhere = StringFromOr(context, strWhere, strRel2);
            return strWhere;
        }

        /// <summary>
        /// Here the bounds are SQL expressions, such as other column names, not dates. Both ends
        /// are inclusive and there is no one-day shift.
        /// </summary>
        public static string StringFromDateRange(ExtCore_Context context, string strColumn, string strColumnBase,
            string strColumnLimit)
        {
            var strWhere = StringFromRelation(context, strColumn, ">=", strColumnBase);
            strWhere = StringFromRelationAnd(context, strWhere, strColumn, "<=", strColumnLimit);
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// Returns "" only when both bounds are the open sentinels. Otherwise dateLimit must not be
        /// DateTime.MaxValue, because AddDays(1) would then throw ArgumentOutOfRangeException.
        /// Example: for limit day D with no time of day, the upper test is col &lt; D+1, which
        /// takes in every time on day D.
        /// </summary>
        public static string
            StringFromDateRange(ExtCore_Context context, ExtCore_DescDateTime descdatetime, DateTime dateBase,
                DateTime dateLimit)
        {
            if (dateBase == DateTime.MinValue && dateLimit == DateTime.MaxValue)
                return "";
            ExtCore_SqlTable sqltable;
            sqltable = descdatetime.OwnerTable;
            var strWhere =
                StringFromRelation(context, descdatetime.SqlColName, ">=", sqltable.WrapDate(dateBase));
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime.SqlColName, "<",
                sqltable.WrapDate(dateLimit.AddDays(1)));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// Same whole-day logic as the descriptor overload, but the caller supplies both the table
        /// used to format dates and the column text.
        /// </summary>
        public static string StringFromDateRange(ExtCore_Context context, ExtCore_SqlTable sqltable, string strColumn,
            DateTime dateBase, DateTime dateLimit)
        {
            if (dateBase == DateTime.MinValue && dateLimit == DateTime.MaxValue)
                return "";
            var strWhere =
                StringFromRelation(context, strColumn, ">=", sqltable.WrapDate(dateBase));
            strWhere = StringFromRelationAnd(context, strWhere, strColumn, "<",
                sqltable.WrapDate(dateLimit.AddDays(1)));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// Same whole-day range, with literals from WrapDate_Static because no table is given.
        /// </summary>
        public static string StringFromDateRange(ExtCore_Context context, string strColumn, DateTime dateBase, DateTime dateLimit)
        {
            if (dateBase == DateTime.MinValue && dateLimit == DateTime.MaxValue)
                return "";
            var strWhere =
                StringFromRelation(context, strColumn, ">=", WrapDate_Static(context, dateBase));
            strWhere = StringFromRelationAnd(context, strWhere, strColumn, "<",
                WrapDate_Static(context, dateLimit.AddDays(1)));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// Each bound is optional. A bound descriptor whose NullValue is true adds no condition, so
        /// either side can stay open. The upper bound is the day after the limit's Data, compared
        /// with "&lt;".
        /// </summary>
        public static string StringFromDateRange(ExtCore_Context context, ExtCore_DescDateTime descdatetime, ExtCore_DescDateTime descdatetimeBase,
            ExtCore_DescDateTime descdatetimeLimit)
        {
            var strWhere = "";
            ExtCore_SqlTable sqltable;
            sqltable = descdatetime.OwnerTable;
            if (descdatetimeBase.NullValue == false)
                strWhere = StringFromRelationAnd(context, strWhere, descdatetime.SqlColName, ">=",
                    sqltable.WrapDate(descdatetimeBase.Data));
            if (descdatetimeLimit.NullValue == false)
                strWhere = StringFromRelationAnd(context, strWhere, descdatetime.SqlColName, "<",
                    sqltable.WrapDate(descdatetimeLimit.Data.AddDays(1)));
            // Only wraps a non-empty result, so two null bounds return "" and an outer
            // StringFromAnd can drop it.
            if (strWhere != "")
                strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// Same optional-bound logic, with an explicit table and column text instead of a
        /// descriptor's owner and SqlColName.
        /// </summary>
        public static string StringFromDateRange(ExtCore_Context context, ExtCore_SqlTable sqltable, string strColumn,
            ExtCore_DescDateTime descdatetimeBase,
            ExtCore_DescDateTime descdatetimeLimit)
        {
            var strWhere = "";
            if (descdatetimeBase.NullValue == false)
                strWhere = StringFromRelationAnd(context, strWhere, strColumn, ">=",
                    sqltable.WrapDate(descdatetimeBase.Data));
            if (descdatetimeLimit.NullValue == false)
                strWhere = StringFromRelationAnd(context, strWhere, strColumn, "<",
                    sqltable.WrapDate(descdatetimeLimit.Data.AddDays(1)));
            if (strWhere != "")
                strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        public static string
            StringFromDateRangeAnd(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime,
                DateTime dateBase,
                DateTime dateLimit)
        {
            var strRel = StringFromDateRange(context, descdatetime, dateBase, dateLimit);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateRangeAnd(ExtCore_Context context, ExtCore_SqlTable sqltable,
            string strWhere, string strColumn,
            DateTime dateBase, DateTime dateLimit)
        {
            var strRel = StringFromDateRange(context, sqltable, strColumn, dateBase, dateLimit);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string
            StringFromDateRangeOr(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime,
                DateTime dateBase,
                DateTime dateLimit)
        {
            var strRel = StringFromDateRange(context, descdatetime, dateBase, dateLimit);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateRangeOr(ExtCore_Context context, ExtCore_SqlTable sqltable,
            string strWhere, string strColumn,
            DateTime dateBase, DateTime dateLimit)
        {
            var strRel = StringFromDateRange(context, sqltable, strColumn, dateBase, dateLimit);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateRangeOr(ExtCore_Context context, string strWhere,
            string strColumn, DateTime dateBase,
            DateTime dateLimit)
        {
            var strRel = StringFromDateRange(context, strColumn, dateBase, dateLimit);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        /// <summary>
        /// A record spanning strColumnBase to strColumnLimit matches if its start falls in the
        /// range, its end falls in the range, it covers dateBase, or it covers dateLimit. Each
        /// "covers" test is start &lt; day+1 AND end &gt;= day. A fully open range returns "".
        /// Otherwise the same MaxValue limit rule applies.
        /// </summary>
        public static string StringFromDateRangeOverlap(ExtCore_Context context, string strColumnBase,
            string strColumnLimit,
            DateTime dateBase, DateTime dateLimit)
        {
            string strResult = "";
            if (dateBase == DateTime.MinValue && dateLimit == DateTime.MaxValue)
                return "";
            // Record Start is within Date Range
            strResult = StringFromDateRange(context, strColumnBase, dateBase, dateLimit);
            // or Record End is within Date Range
            strResult = StringFromDateRangeOr(context, strResult, strColumnLimit, dateBase, dateLimit);
            // or Record Overlaps Date Range
            var strWhere4 = StringFromDateTo(context, strColumnBase, dateBase);
            // StringFromDateTo with a column string gives (start < dateBase+1), and this adds (end
            // >= dateBase), so the pair selects records already running on dateBase.
            strWhere4 = StringFromDateFromAnd(context, strWhere4, strColumnLimit, dateBase);
            strResult = StringFromOr(context, strResult, strWhere4);
            var strWhere2 = StringFromDateTo(context, strColumnBase, dateLimit);
            // The same pair evaluated at dateLimit selects records still running on the limit day.
            strWhere2 = StringFromDateFromAnd(context, strWhere2, strColumnLimit, dateLimit);
            strResult = StringFromOr(context, strResult, strWhere2);
            // Put in parentheses
            strResult = "(" + strResult + ")";
            return strResult;
        }

        /// <summary>
        /// The overlap clause is joined with AND and OR like the other helpers.
        /// </summary>
        public static string
            StringFromDateRangeOverlapAnd(ExtCore_Context context, string strWhere, string strColumnBase,
                string strColumnLimit,
                DateTime dateBase, DateTime dateLimit)
        {
            var strRel = StringFromDateRangeOverlap(context, strColumnBase, strColumnLimit, dateBase, dateLimit);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string
            StringFromDateRangeOverlapOr(ExtCore_Context context, string strWhere, string strColumnBase,
                string strColumnLimit,
                DateTime dateBase, DateTime dateLimit)
        {
            var strRel = StringFromDateRangeOverlap(context, strColumnBase, strColumnLimit, dateBase, dateLimit);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        /// <summary>
        /// Unlike the whole-day ranges, both ends are inclusive and precise to the second, with no
        /// one-day shift. The two bounds are first written to ExtCore_Console through context,
        /// together with a source-location tag.
        /// </summary>
        public static string StringFromDateTimeRange(ExtCore_Context context, ExtCore_DescDateTime descdatetime,
            DateTime datetimeBase, DateTime datetimeLimit)
        {
            ExtCore_SqlTable sqltable;
            sqltable = descdatetime.OwnerTable;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("StringFromDateTimeRange",
                @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", 16298) + " 1 " +
                                      "Base: " + datetimeBase.ToString("yyyy-MM-dd HH:mm:ss"));
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("StringFromDateTimeRange",
                @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", 16299) + " 1 " +
                                      "Limit:" + datetimeLimit.ToString("yyyy-MM-dd HH:mm:ss"));
            // The DateTime is formatted to text first, so this uses a string-taking WrapDate
            // overload of the owning table.
            var str1 = descdatetime.SqlColName + ">=" + sqltable.WrapDate(datetimeBase.ToString("yyyy-MM-dd HH:mm:ss"));
            var str2 = descdatetime.SqlColName + "<=" + sqltable.WrapDate(datetimeLimit.ToString("yyyy-MM-dd HH:mm:ss"));
            // Both pieces are non-empty, so StringFromAnd returns "(a AND b)", and the next line
            // adds a second pair of parentheses.
            var strWhere = StringFromAnd(context, str1, str2);
            if (strWhere == "")
                return "";
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        public static string StringFromDateTimeRange(ExtCore_Context context, ExtCore_DescDateTime descdatetime,
            ExtCore_SqlParm sqlparmBaseDate, ExtCore_SqlParm sqlparmLimitDate)
        {
            var str1 = descdatetime.SqlColName + ">=" + sqlparmBaseDate.ParmName;
            var str2 = descdatetime.SqlColName + "<=" + sqlparmLimitDate.ParmName;
            var strWhere = StringFromAnd(context, str1, str2);
            return strWhere;
        }

        public static string StringFromDateTimeRangeAnd(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        {
            var strRel = StringFromDateTimeRange(context, descdatetime, datetimeBase, datetimeLimit);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateTimeRangeAnd(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime, ExtCore_SqlParm sqlparmBaseDate, ExtCore_SqlParm sqlparmLimitDate)
        {
            var strRel = StringFromDateTimeRange(context, descdatetime, sqlparmBaseDate, sqlparmLimitDate);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateTimeRangeOr(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime,
            DateTime datetimeBase, DateTime datetimeLimit)
        {
            var strRel = StringFromDateTimeRange(context, descdatetime, datetimeBase, datetimeLimit);
            strWhere = StringFromOr(context, strWhere, strRel);
            return strWhere;
        }

        /// <summary>
        /// Exclusive upper bound on the day after dateLimit, so every time on the limit day
        /// matches. dateLimit must be earlier than DateTime.MaxValue for AddDays(1) to succeed.
        /// </summary>
        public static string StringFromDateTo(ExtCore_Context context, ExtCore_DescDateTime descdatetime,
            DateTime dateLimit)
        {
            ExtCore_SqlTable sqltable;
            sqltable = descdatetime.OwnerTable;
            var strWhere =
                StringFromRelation(context, descdatetime.SqlColName, "<",
                    sqltable.WrapDate(dateLimit.AddDays(1)));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        public static string StringFromDateTo(ExtCore_Context context, string strColumn, DateTime dateLimit)
        {
            var strWhere =
                StringFromRelation(context, strColumn, "<",
                    WrapDate_Static(context, dateLimit.AddDays(1)));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// Same as the column-string overload, but the given table formats the literal instead of
        /// WrapDate_Static.
        /// </summary>
        public static string StringFromDateTo(ExtCore_Context context, ExtCore_SqlTable sqltable, string strColumn,
            DateTime dateLimit)
        {
            var strWhere =
                StringFromRelation(context, strColumn, "<",
                    sqltable.WrapDate(dateLimit.AddDays(1)));
            strWhere = "(" + strWhere + ")";
            return strWhere;
        }

        /// <summary>
        /// The literal comes first: "(dateValue&lt;col)" keeps rows whose column is later than
        /// dateValue. There is no one-day shift, unlike the other StringFromDateTo overloads.
        /// </summary>
        public static string StringFromDateTo(ExtCore_Context context, DateTime dateValue, ExtCore_DescDateTime descdatetimeLimit)
        {
            ExtCore_SqlTable sqltable;
            sqltable = descdatetimeLimit.OwnerTable;
            var strWhere = "(" + sqltable.WrapDate(dateValue) + "<" + descdatetimeLimit.SqlColName + ")";
            return strWhere;
        }

        /// <summary>
        /// These AND wrappers build the exclusive whole-day upper bound and join it onto the clause
        /// built so far.
        /// </summary>
        public static string StringFromDateToAnd(ExtCore_Context context, string strWhere,
            ExtCore_DescDateTime descdatetime, DateTime dateLimit)
        {
            var strRel = StringFromDateTo(context, descdatetime, dateLimit);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }

        public static string StringFromDateToAnd(ExtCore_Context context, string strWhere, string strColumn,
            DateTime dateLimit)
        {
            var strRel = StringFromDateTo(context, strColumn, dateLimit);
            strWhere = StringFromAnd(context, strWhere, strRel);
            return strWhere;
        }
    }
}
