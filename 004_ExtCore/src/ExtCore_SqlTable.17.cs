/*
 * Builds and runs SQL Server schema statements for one table: foreign-key constraints added WITH
 * NOCHECK, unique constraints, index creation and in-place column type changes. It also resets the
 * table's column descriptors and wraps statements into conditional or error-tolerant batches. Most
 * other members only forward to `dataprovider`, so loading, reading, inserting and deleting go
 * through that object, not this class. Constraint and index builders share one error contract:
 * they return (false, null) on success and (true, message) on failure only when `flgConditional`
 * is true; otherwise they throw `ExtCore_Exception`. `TableName`, `context`, `sqldatabase` and
 * `DebugOpt` are shared instance state read by almost every builder.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
namespace ExtCore
    {
    public abstract partial class ExtCore_SqlTable : IComparable
        {

        /// <summary>
        /// Adds a single-column foreign key from `descobj` to `strTableRef(strColumnRef)`. WITH
        /// NOCHECK makes SQL Server skip validating rows already in the table, so existing orphan
        /// values do not stop the constraint from being created. The first tuple item is named
        /// flgFailed, so true means the constraint was not created.
        /// </summary>
        public (bool flgFailed, string strError) SqlConstrain_Foreign_NoCheck(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj, string strTableRef, string strColumnRef, bool flgConditional = false)
            {
            // Used only for foreign constraints that need to be created with the NOCHECK option

            strColumnRef = GetName(context, strColumnRef);
            // The column reference goes through GetName and then GetUnqualColumnName, and the
            // result feeds both the constraint name and the REFERENCES list, so both use the same
            // unqualified form.
            strColumnRef = GetUnqualColumnName(strColumnRef);

            string strNameConstraint = GetConstraintName(descobj, strColumnRef);
            // With a table T, column `descobj.Name` "CustId", reference table "Cust" and column
            // "Id", this yields "ALTER TABLE T WITH NOCHECK  ADD CONSTRAINT <name> FOREIGN KEY (
            // CustId) REFERENCES Cust(Id)".
            string strCmd = "ALTER TABLE " + TableName + " WITH NOCHECK  ADD CONSTRAINT " + strNameConstraint + " FOREIGN KEY ( " + descobj.Name + ") REFERENCES " + strTableRef + "(" + strColumnRef + ")";

            // When debugging is on, the exact statement is shown before it runs, so a failing
            // command can be read as sent.
            if (DebugOpt)
                ExtCore_Util.DisplayInformation(context, strCmd);

            try
                {
                sqldatabase.ExecuteNonQuery(sqlconn, strCmd);
                }
            catch (ExtCore_OurSqlException exception)
                {
                // Only ExtCore_OurSqlException is turned into this message; any other exception
                // type leaves the method unchanged.
                string strError = "Unable to create foreign constraint " + strNameConstraint + " on table " + DisplayName + " with NOCHECK -- error = " + exception.GetMessage();

                // In conditional mode the caller gets the message back and decides what to do; no
                // exception escapes.
                if (flgConditional)
                    return (true, strError);

                throw new ExtCore_Exception(strError); // most of our code in this project checks the flgError and builds an error string ... we will assume that any area that uses nocheck will not need to display built in exception, so we will throw here
                }

            // Reaching here means ExecuteNonQuery returned without throwing, so the constraint
            // exists.
            return (false, null);

            }

        /// <summary>
        /// Two-column form of the NOCHECK foreign key. `descobj1` pairs with `strColumnRef1` and
        /// `descobj2` with `strColumnRef2`, so the order of the local and referenced lists must
        /// match position by position.
        /// </summary>
        public (bool flgFailed, string strError) SqlConstrain_Foreign_NoCheck(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, string strTableRef, string strColumnRef1, string strColumnRef2, bool flgConditional = false)
            {
            // Used only for foreign constraints that need to be created with the NOCHECK option

            strColumnRef1 = GetName(context, strColumnRef1);
            strColumnRef1 = GetUnqualColumnName(strColumnRef1);
            strColumnRef2 = GetName(context, strColumnRef2);
            strColumnRef2 = GetUnqualColumnName(strColumnRef2);

            // The two-column GetConstraintName overload receives both descriptors and both
            // resolved column names, so the name is derived from all four values.
            string strNameConstraint = GetConstraintName(descobj1, descobj2, strColumnRef1, strColumnRef2);
            // Example: columns A and B referencing R(X, Y) produce "FOREIGN KEY (A,B) REFERENCES
            // R(X,Y)".
            string strCmd = "ALTER TABLE " + TableName + " WITH NOCHECK  ADD CONSTRAINT " + strNameConstraint + " FOREIGN KEY (" + descobj1.Name + "," + descobj2.Name + ") REFERENCES " + strTableRef + "(" + strColumnRef1 + "," + strColumnRef2 + ")";

            if (DebugOpt)
                ExtCore_Util.DisplayInformation(context, strCmd);

            try
                {
                sqldatabase.ExecuteNonQuery(sqlconn, strCmd);
                }
            catch (ExtCore_OurSqlException exception)
                {
                string strError = "Unable to create foreign constraint " + strNameConstraint + " on table " + DisplayName + " with NOCHECK -- error = " + exception.GetMessage();

                // Conditional callers get (true, message) rather than an exception, the same as
                // the single-column form.
                if (flgConditional)
                    return (true, strError);

                throw new ExtCore_Exception(strError); // most of our code in this project checks the flgError and builds an error string ... we will assume that any area that uses nocheck will not need to display built in exception, so we will throw here
                }

            return (false, null);

            }

        /// <summary>
        /// Three-column form of the NOCHECK foreign key. It follows the same steps and error
        /// contract as the one- and two-column forms, with three positionally paired descriptor and
        /// column lists.
        /// </summary>
        public (bool flgFailed, string strError) SqlConstrain_Foreign_NoCheck(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, string strTableRef, string strColumnRef1, string strColumnRef2, string strColumnRef3, bool flgConditional = false)
            {
            // Used only for foreign constraints that need to be created with the NOCHECK option

            strColumnRef1 = GetName(context, strColumnRef1);
            strColumnRef1 = GetUnqualColumnName(strColumnRef1);
            strColumnRef2 = GetName(context, strColumnRef2);
            strColumnRef2 = GetUnqualColumnName(strColumnRef2);
            strColumnRef3 = GetName(context, strColumnRef3);
            strColumnRef3 = GetUnqualColumnName(strColumnRef3);

            // The constraint name is built from all three descriptors and all three resolved
            // referenced columns.
            string strNameConstraint = GetConstraintName(descobj1, descobj2, descobj3, strColumnRef1, strColumnRef2, strColumnRef3);
            // Both column lists are comma-joined in argument order, so swapping descriptors
            // changes which local column maps to which referenced column.
            string strCmd = "ALTER TABLE " + TableName + " WITH NOCHECK  ADD CONSTRAINT " + strNameConstraint + " FOREIGN KEY (" + descobj1.Name + "," + descobj2.Name + "," + descobj3.Name + ") REFERENCES " + strTableRef + "(" + strColumnRef1 + "," + strColumnRef2 + "," + strColumnRef3 + ")";

            if (DebugOpt)
                ExtCore_Util.DisplayInformation(context, strCmd);

            try
                {
                sqldatabase.ExecuteNonQuery(sqlconn, strCmd);
                }
            catch (ExtCore_OurSqlException exception)
                {
                string strError = "Unable to create foreign constraint " + strNameConstraint + " on table " + DisplayName + " with NOCHECK -- error = " + exception.GetMessage();

                if (flgConditional)
                    return (true, strError);

                throw new ExtCore_Exception(strError); // most of our code in this project checks the flgError and builds an error string ... we will assume that any area that uses nocheck will not need to display built in exception, so we will throw here
                }

            return (false, null);

            }

        /// <summary>
        /// Adds a UNIQUE constraint over the listed columns, in list order. The constraint name is
        /// derived from the column names, not passed in.
        /// </summary>
        public (bool flgFailed, string strError) SqlConstrain_Unique(ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listDescObj, bool flgConditional = false)
            {
            string strIndexColumns = "";
            string strNameConstraint = "UQ";
            // Example: columns [A, B] give the name "UQ_A_B" and the column list "A,B". An empty
            // list leaves the name "UQ" and produces "UNIQUE ()".
            for (int x = 0; x < listDescObj.Count; x++)
                {
                ExtCore_DescObj descobj = listDescObj[x];
                strNameConstraint += "_" + descobj.Name;
                // The comma is written before every column except the first, so there is no
                // trailing separator.
                if (x != 0)
                    strIndexColumns += ",";
                strIndexColumns += descobj.Name;
                }

            string strCmd = "ALTER TABLE " + TableName + " ADD CONSTRAINT " + strNameConstraint + " UNIQUE (" + strIndexColumns + ")";

            if (DebugOpt)
                ExtCore_Util.DisplayInformation(context, strCmd);

            try
                {
                // The statement is sent with an extra argument of 0, unlike the foreign-key
                // builders.
                sqldatabase.ExecuteNonQuery(sqlconn, strCmd, 0);
                }
            catch(SqlException exception)
                {
                // This handler catches SqlException rather than ExtCore_OurSqlException, and the
                // message does not include the table's display name.
                string strError = "Unable to create constraint " + strNameConstraint + " -- SQL error = " + exception.GetMessage();
                if (flgConditional)
                    return (true, strError);

                throw new ExtCore_Exception(strError); 
                }

            return (false, null);

            }

        /// <summary>
        /// Changes the column's type to int in place. No NULL or NOT NULL clause is added to the
        /// ALTER COLUMN statement.
        /// </summary>
        public void SqlConvertInt8OrInt16ToInt32(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint)
            {

            string strSql = "";
            strSql += "ALTER TABLE " + TableName + " ALTER COLUMN " + descint.Name + " int";
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 3600);

            }

        /// <summary>
        /// Changes a column to varchar of the descriptor's MaxLength. Encrypted columns and lengths
        /// of 255 or less are refused with an exception before any SQL is built.
        /// </summary>
        public void SqlConvertTextToVarChar(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr)
            {

            string strSql = "";

            if (descstr.Encrypt)
                throw new ExtCore_Exception(); // cannot switch to encrypted here

            if (descstr.MaxLength <= 255)
                throw new ExtCore_Exception(); // this method is only useful when we are increasing max-length

            // For NOT NULL columns, the batch first looks up any default constraint bound to the
            // column in sys.columns and drops it through dynamic EXEC. SQL Server refuses ALTER
            // COLUMN while a default constraint depends on the column.
            if (!descstr.NullAllowed)
                {
                strSql = "DECLARE @default sysname\n";
                strSql += "SELECT @default = object_name(default_object_id)\n";
                strSql += "   FROM sys.columns\n";
                // Table and column names are placed inside the quoted literals as they stand.
                strSql += "   WHERE object_id = object_id('" + TableName + "')\n";
                strSql += "     AND name = '" + descstr.Name + "'\n";
                strSql += "if not @default is null\n";
                strSql += "begin\n";
                strSql += "   EXEC ('ALTER TABLE " + TableName + " DROP CONSTRAINT ' + @default)\n";
                strSql += "end\n";
                }

            strSql += "ALTER TABLE " + TableName + " ALTER COLUMN " + descstr.Name;
            // Example: MaxLength 10000 becomes varchar(max), while MaxLength 500 becomes
            // varchar(500). Any length above 8000 uses max because 8000 is SQL Server's largest
            // sized varchar.
            if (descstr.MaxLength > 8000)
                strSql += " varchar(max)";
            else
                strSql += " varchar(" + descstr.MaxLength.ToString() + ")";

            // NOT NULL is written only when the descriptor forbids nulls, so a nullable column
            // gets no nullability clause.
            if (!descstr.NullAllowed)
                strSql += " NOT NULL";
            // The newline separates ALTER COLUMN from the following ADD CONSTRAINT inside the same
            // batch.
            strSql += "\n";

            // Restores a default of '' named def_<column> for NOT NULL columns. This replaces
            // whatever default was dropped at the top of the batch, whatever its name was.
            if (!descstr.NullAllowed)
                strSql += "ALTER TABLE " + TableName + " " + "ADD CONSTRAINT " + "def_" + descstr.Name + " DEFAULT '' FOR " + descstr.Name;

            // Everything runs as one batch in a single ExecuteNonQuery call, with 3600 as the
            // third argument.
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 3600);

            }

        /// <summary>
        /// Widens the column to varchar(max). Encrypted columns are refused, and no NULL or NOT
        /// NULL clause is written.
        /// </summary>
        public void SqlConvertVarCharToMaxVarChar(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr)
            {

            string strSql = "";

            if (descstr.Encrypt)
                throw new ExtCore_Exception(); // cannot switch to encrypted here

            strSql += "ALTER TABLE " + TableName + " ALTER COLUMN " + descstr.Name + " varchar(max)";
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 3600);

            }

        /// <summary>
        /// Sets the column to varchar(8000), the largest sized varchar. Encrypted columns are
        /// refused, as in the other conversions.
        /// </summary>
        public void SqlConvertVarCharToVarChar8000(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr)
            {

            string strSql = "";

            if (descstr.Encrypt)
                throw new ExtCore_Exception(); // cannot switch to encrypted here

            strSql += "ALTER TABLE " + TableName + " ALTER COLUMN " + descstr.Name + " varchar(8000)";
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 3600);

            }

        /// <summary>
        /// From here on, most members only forward to `dataprovider`, which builds and runs the
        /// actual SQL.
        /// </summary>
        public void SqlCreate(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlCreate(sqlconn);
            }

        /// <summary>
        /// Builds CREATE [UNIQUE] INDEX from a ExtCore_SqlIndex. The filter clause and page
        /// compression are added only when `sqldatabase.SQL2012` is set. Example: a unique index
        /// IX_A over columns a and b gives "CREATE UNIQUE INDEX IX_A ON T (a,b)", with "WITH
        /// (DATA_COMPRESSION = PAGE)" added under that flag.
        /// </summary>
        public (bool flgFailed, string strError) SqlCreateIndex(ExtCore_SqlConn sqlconn, ExtCore_SqlIndex sqlindex, bool flgConditional = false)
            {

            string strCmd = "CREATE ";
            if (sqlindex.UniqueValues)
                strCmd += "UNIQUE ";
            strCmd += "INDEX " + sqlindex.IndexName + " ON " + TableName + " (" + GetColumnListString(context, sqlindex.DescObjs) + ")";

            // A null Filter means no WHERE clause. When the SQL2012 flag is off, a non-null Filter
            // is dropped without notice.
            if (sqldatabase.SQL2012 && sqlindex.Filter != null)
                strCmd += " WHERE " + sqlindex.Filter;
            
            // AdditionalDescObjs becomes the INCLUDE list; when it is null, no INCLUDE clause is
            // written.
            if (sqlindex.AdditionalDescObjs != null)
                strCmd += " INCLUDE (" + GetColumnListString(context, sqlindex.AdditionalDescObjs) + ")";

            if (sqldatabase.SQL2012)
                strCmd += " WITH (DATA_COMPRESSION = PAGE)";

            try
                {
                sqldatabase.ExecuteNonQuery(sqlconn, strCmd, 0);
                }
            catch(ExtCore_OurSqlException exception)
                {
                // The message quotes both the index name and the table's display name, so logs
                // show which index failed.
                string strError = "Unable to create index \"" + sqlindex.IndexName + "\" on table \"" + DisplayName + "\".  Exception message = " + exception.GetMessage();
                
                if (flgConditional)
                    return (true, strError);

                throw new ExtCore_Exception(strError); // we will throw here rather than try to handle the error in every calling situation
                }
                
            return (false, null);

            }

        /// <summary>
        /// Delete overloads forward to the provider. The int and long forms take an identity value;
        /// the connection-only forms return the provider's int result.
        /// </summary>
        public void SqlDelete(ExtCore_SqlConn sqlconn, int intIdentity)
            {
            dataprovider.SqlDelete(sqlconn, intIdentity);
            }

        public void SqlDelete(ExtCore_SqlConn sqlconn, long lngIdentity)
            {
            dataprovider.SqlDelete(sqlconn, lngIdentity);
            }

        public int SqlDelete(ExtCore_SqlConn sqlconn)
            {
            return dataprovider.SqlDelete(sqlconn);
            }

        public int SqlDeleteJoined(ExtCore_SqlConn sqlconn)
            {
            return dataprovider.SqlDeleteJoined(sqlconn);
            }

        /// <summary>
        /// The _Batch variants execute nothing here. They return SQL text from the provider, keyed
        /// by an identity value, a parameter name or an ExtCore_SqlParm, for the caller to combine
        /// into a larger batch.
        /// </summary>
        public string SqlDelete_Batch(int intIdentity)
            {
            return dataprovider.SqlDelete_Batch(intIdentity);
            }

        public string SqlDelete_Batch(string strIdentityParmName)
            {
            return dataprovider.SqlDelete_Batch(strIdentityParmName);
            }

        public string SqlDelete_Batch(ExtCore_SqlParm sqlparm)
            {
            return dataprovider.SqlDelete_Batch(sqlparm);
            }

        public string SqlDelete_Batch()
            {
            return dataprovider.SqlDelete_Batch();
            }

        /// <summary>
        /// Forwards a delete that takes another table as the join.
        /// </summary>
        public int SqlDelete_QualifiedByJoin(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableJoin)
            {
            return dataprovider.SqlDelete_QualifiedByJoin(sqlconn, sqltableJoin);
            }

        public int SqlDeleteAll(ExtCore_SqlConn sqlconn)
            {
            return dataprovider.SqlDeleteAll(sqlconn);
            }

        /// <summary>
        /// The connection is optional here, and null is passed through to the provider unchanged.
        /// </summary>
        public void SqlDrop(ExtCore_SqlConn sqlconn = null)
            {
            dataprovider.SqlDrop(sqlconn);
            }

        public void SqlDropConstraint(ExtCore_SqlConn sqlconn, string strNameConstraint)
            {
            dataprovider.SqlDropConstraint(sqlconn, strNameConstraint);
            }

        public void SqlDropConstraint_Check(ExtCore_SqlConn sqlconn, ExtCore_SqlCheckConstraint sqlcheckconstraint)
            {
            dataprovider.SqlDropConstraint_Check(sqlconn, sqlcheckconstraint);
            }

        public void SqlDropConstraint_Foreign(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj, string strTableRef, string strColumnRef)
            {
            dataprovider.SqlDropConstraint_Foreign(sqlconn, descobj, strTableRef, strColumnRef);
            }

        /// <summary>
        /// Unique-constraint drop overloads take one to seven descriptors or a list, and forward
        /// them to the provider in the same order.
        /// </summary>
        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1, descobj2);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1, descobj2, descobj3);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1, descobj2, descobj3, descobj4);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1, descobj2, descobj3, descobj4, descobj5);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1, descobj2, descobj3, descobj4, descobj5, descobj6);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, descobj1, descobj2, descobj3, descobj4, descobj5, descobj6, descobj7);
            }

        public void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listDescObj)
            {
            dataprovider.SqlDropConstraint_Unique(sqlconn, listDescObj);
            }

        /// <summary>
        /// Forwards the removal of the default value for one column.
        /// </summary>
        public void SqlDropDefaultValue(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
            {
            dataprovider.SqlDropDefaultValue(sqlconn, descobj);
            }

        /// <summary>
        /// Index-drop overloads accept one to six descriptors, a list, or an explicit index name,
        /// and forward each form to the matching provider overload.
        /// </summary>
        public void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1)
            {
            dataprovider.SqlDropIndex(sqlconn, descobj1);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
            {
            dataprovider.SqlDropIndex(sqlconn, descobj1, descobj2);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
            {
            dataprovider.SqlDropIndex(sqlconn, descobj1, descobj2, descobj3);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
            {
            dataprovider.SqlDropIndex(sqlconn, descobj1, descobj2, descobj3, descobj4);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
            {
            dataprovider.SqlDropIndex(sqlconn, descobj1, descobj2, descobj3, descobj4, descobj5);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
            {
            dataprovider.SqlDropIndex(sqlconn, descobj1, descobj2, descobj3, descobj4, descobj5, descobj6);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listDescObj)
            {
            dataprovider.SqlDropIndex(sqlconn, listDescObj);
            }

        public void SqlDropIndex(ExtCore_SqlConn sqlconn, string strName)
            {
            dataprovider.SqlDropIndex(sqlconn, strName);
            }

        public void SqlDropView(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlDropView(sqlconn);
            }

        /// <summary>
        /// Runs caller-supplied SQL text through the provider, with or without a parameter list,
        /// and returns the provider's int result.
        /// </summary>
        public int SqlExecuteNonQuery(ExtCore_SqlConn sqlconn, string strCommand)
            {
            return dataprovider.SqlExecuteNonQuery(sqlconn, strCommand);
            }

        public int SqlExecuteNonQuery(ExtCore_SqlConn sqlconn, string strCommand, ExtCore_SqlParmList sqlparmlist)
            {
            return dataprovider.SqlExecuteNonQuery(sqlconn, strCommand, sqlparmlist);
            }

        /// <summary>
        /// Synchronous and async count both come from the provider.
        /// </summary>
        public int SqlGetCount(ExtCore_SqlConn sqlconn)
            {
            return dataprovider.SqlGetCount(sqlconn);
            }

        public async Task<int> SqlGetCount_Async(ExtCore_SqlConn sqlconn)
            {
            return await dataprovider.SqlGetCount_Async(sqlconn);
            }

        /// <summary>
        /// Gets the count, retrying once after a session-expiry failure. On the first
        /// ExtCore_ApiSessionExpiredException, `delegatelogon` is awaited and the count is tried
        /// again; a second expiry is rethrown. Any other exception leaves the method at once.
        /// </summary>
        public async Task<int> SqlGetCount_Async(ExtCore_SqlConn sqlconn, ExtCore_Delegate_Logon delegatelogon)
            {
            int intCount = 0;
            ExtCore_ApiSessionExpiredException exceptionSaved1 = null;

            int intRetryCount = 0;

            while (true)
                {

                try
                    {
                    intCount = await SqlGetCount_Async(sqlconn);
                    break;
                    }
                catch (ExtCore_ApiSessionExpiredException exception)
                    {
                    exceptionSaved1 = exception;
                    }

                // Trace: the first failure leaves `intRetryCount` at 0, so logon runs and the
                // count becomes 1. A second failure then hits this check and rethrows.
                // ExceptionDispatchInfo keeps the original stack trace.
                if (intRetryCount > 0)
                    ExceptionDispatchInfo.Capture(exceptionSaved1).Throw();

                await delegatelogon.Invoke();

                intRetryCount++;
                }

            return intCount;

            }

        /// <summary>
        /// Wraps `strSql` so it runs only if a row with the current identity value exists. The
        /// WHERE clause uses `descintegerIdentity.Data` as it is when this is called. Example
        /// result: "IF (&lt;exists&gt;)\nBEGIN\n&lt;strSql&gt;\nEND\n".
        /// </summary>
        public string SqlIfExists_Batch(string strSql)
            {

            string strWhere = StringFromRelation(context, descintegerIdentity.Name, "=", descintegerIdentity.Data);
            string strExists = StringFromExists(context, TableName, strWhere);
            string strSql2 = "IF (" + strExists + ")\n";
            strSql2 += "BEGIN\n";
            // A trailing newline is added when missing, so END always starts on its own line after
            // the wrapped statement.
            if (!strSql.EndsWith("\n"))
                strSql += "\n";
            strSql2 += strSql;
            strSql2 += "END\n";

            // Every generated batch is written to the console together with the caller's source
            // location.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n" + strSql2);

            return strSql2;

            }

        /// <summary>
        /// Wraps a command so SET XACT_ABORT is OFF while it runs, then turns it back ON. No
        /// separator is added after `strCommand`, so the command must end with a newline or the SET
        /// statement runs into it.
        /// </summary>
        public string SqlIgnoreError(string strCommand)
            {
            return "SET XACT_ABORT OFF\n" + strCommand + "SET XACT_ABORT ON\n";
            }

        /// <summary>
        /// Adds `intIncrement` to an integer column of the row with the given identity, using one
        /// UPDATE. The descriptor must belong to this table, not a joined one, or an exception is
        /// thrown before any SQL runs.
        /// </summary>
        public void SqlIncrementColumn(ExtCore_SqlConn sqlconn, int intIdentity, ExtCore_DescInteger descint, int intIncrement)
            {
            if (descint.FindRootSqlTable() != this)
                throw new ExtCore_Exception("Column \"" + descint.Name + "\" is not part of current table selection.");

            // This assigns the table's shared `strWhere` field, not a local variable, so the
            // filter stays set after the call.
            strWhere = descintegerIdentity.Name + "=" + intIdentity.ToString();

            // Example: identity 7, column Qty and increment 2 give "UPDATE T SET Qty = (Qty + 2)
            // WHERE Id=7". The arithmetic happens on the server, so the row's current value is
            // used.
            string s = "UPDATE " + TableName + " SET " + descint.SqlColName + " = (" + descint.SqlColName + " + " + intIncrement.ToString() + ") WHERE " + strWhere;
            DbCommand sqlcommand;

            sqlcommand = (DbCommand) GetFreshCommand(sqlconn);
            sqlcommand.CommandText = s;
            sqlcommand.CommandTimeout = sqldatabase.CommandTimeout;
            // The command is run here directly, not through `dataprovider`, using the database's
            // CommandTimeout.
            int result = sqlcommand.ExecuteNonQuery();

            // Exactly one affected row is success. A different row count is accepted only under
            // transaction auditing or the listed application id; otherwise it throws.
            if (result == 1)
                return;

            if (sqldatabase.TransactionAudit)
                return;

            if (context.global.ApplID == 41934)
                return;

            if (result != 1)
                throw new ExtCore_Exception();

            }

        /// <summary>
        /// Same as the four-argument form with an increment of 1.
        /// </summary>
        public void SqlIncrementColumn(ExtCore_SqlConn sqlconn, int intIdentity, ExtCore_DescInteger descint)
            {

            SqlIncrementColumn(sqlconn, intIdentity, descint, 1);

            }

        public void SqlInitialize()
            {
            SqlInitialize(this);
            }

        /// <summary>
        /// Resets every field descriptor of `sqltable` to null, unmodified and empty, then does the
        /// same for each joined table through recursion. InsertFieldList is cleared first, before
        /// any early return.
        /// </summary>
        public void SqlInitialize(ExtCore_SqlTable sqltable)
            {
            int i;

            InsertFieldList = null;

            // Without descriptor caching, there is nothing to reset until a data list and a
            // current record exist, so the method returns early. The recursion runs on this
            // instance, so these checks read this table's state, even for joined tables.
            if (!CacheDataInDescriptors)
                {
                if (datalist == null)
                    return;

                if (datarecordCurrent == null)
                    return;
                }

            for (i = 0; i < sqltable.FieldList.Count; i++)
                {
                ExtCore_DescObj descObj = sqltable.FieldList[i];

                // On the mobile platform, columns that are not selected keep their values and
                // flags.
                if (context.global.PlatformType == ExtCore_PlatformType.Mobile && (descObj.Selected == false))
                    continue;

                descObj.NullValue_Actual = true;
                descObj.UseSQLVarName_Actual = false;
                descObj.IsOnInsertFieldList = false;
                descObj.Modified = false;
                if (descObj is ExtCore_DescString)
                    {
                    ExtCore_DescString descString = (ExtCore_DescString) descObj;

                    // Encrypted strings reset their byte buffer to an empty array, while plain
                    // strings reset their text. Both set Original to "" so later change checks
                    // compare against an empty value.
                    if (descString.Encrypt)
                        {
                        descString.EncryptedBytes = new Byte[0];
                        descString.NullValue_Actual = true;
                        descString.Original = "";
                        }
                    else
                        {
                        descString.Text_Actual = "";
                        descString.NullValue_Actual = true;
                        descString.Original = "";
                        }
                    }
                else if (descObj is ExtCore_DescBool)
                    {
                    ExtCore_DescBool descbool = (ExtCore_DescBool) descObj;
                    descbool.Data_Actual = false;
                    descbool.NullValue_Actual = true;
                    descbool.Original = false;
                    }
                else if (descObj is ExtCore_DescDecimal)
                    {
                    ExtCore_DescDecimal descdec = (ExtCore_DescDecimal) descObj;
                    descdec.Data_Actual = 0;
                    descdec.NullValue_Actual = true;
                    descdec.Original = 0;
                    }
                else if (descObj is ExtCore_DescInteger)
                    {
                    ExtCore_DescInteger descint = (ExtCore_DescInteger) descObj;
                    descint.Data_Actual = 0;
                    descint.NullValue_Actual = true;
                    descint.Original = 0;
                    // Integers also clear UseSavedIdentityKey, a flag the other numeric types do
                    // not have.
                    descint.UseSavedIdentityKey_Actual = false;
                    }
                else if (descObj is ExtCore_DescLong)
                    {
                    ExtCore_DescLong descint = (ExtCore_DescLong) descObj;
                    descint.Data_Actual = 0;
                    descint.NullValue_Actual = true;
                    descint.Original = 0;
                    }
                else if (descObj is ExtCore_DescDateTime)
                    {
                    // Date-time descriptors reset themselves through their own Initialize method.
                    ExtCore_DescDateTime descdt = (ExtCore_DescDateTime) descObj;
                    descdt.Initialize();
                    }
                else if (descObj is ExtCore_DescImage)
                    {
                    ExtCore_DescImage descimage = (ExtCore_DescImage) descObj;
                    descimage.Data_Actual = null;
                    descimage.NullValue_Actual = true;
                    }
                else
                    throw new ExtCore_Exception("Invalid descriptor type in ExtCore_SqlObject");
                }

            // Recursion reaches joins of joins, so the whole join tree is reset in one call.
            for (i = 0; i < sqltable.JoinList.Count; i++)
                {
                ExtCore_SqlJoin sqljoin = sqltable.JoinList[i];
                SqlInitialize(sqljoin.sqltable);
                }

            return;

            }

        /// <summary>
        /// Initializes as usual, then replaces the null InsertFieldList with an empty list, so the
        /// field list exists for the import.
        /// </summary>
        public void SqlInitializeForImportFunction()
            {
            SqlInitialize();
            InsertFieldList = new List<ExtCore_DescObj>();
            }

        /// <summary>
        /// Insert overloads forward to the provider. The flag forms control the if-not-exists and
        /// update-when-found behavior, and the _Batch forms return SQL text.
        /// </summary>
        public void SqlInsert(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlInsert(sqlconn);
            }

        public void SqlInsert(ExtCore_SqlConn sqlconn, bool flgIfNotExists)
            {
            dataprovider.SqlInsert(sqlconn, flgIfNotExists);
            }

        public string SqlInsert_Batch()
            {
            return dataprovider.SqlInsert_Batch();
            }

        public string SqlInsert_Batch(ExtCore_SqlParmList sqlparmlist)
            {
            return dataprovider.SqlInsert_Batch(sqlparmlist);
            }

        public void SqlInsert_WithMinimumKey(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlInsert_WithMinimumKey(sqlconn);
            }

        public void SqlInsertIfNotFound(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlInsertIfNotFound(sqlconn);
            }

        public void SqlInsertIfNotFound(ExtCore_SqlConn sqlconn, bool flgUpdateWhenFound)
            {
            dataprovider.SqlInsertIfNotFound(sqlconn, flgUpdateWhenFound);
            }

        public string SqlInsertIfNotFound_Batch(bool flgUpdateWhenFound)
            {
            return dataprovider.SqlInsertIfNotFound_Batch(flgUpdateWhenFound);
            }

        /// <summary>
        /// Cancels the command held in the `sqlcommand` field if one is set; when it is null,
        /// nothing happens.
        /// </summary>
        public void SqlKill(int intSPID)
            {
            sqlcommand?.Cancel();
            }

        public void SqlLoad(ExtCore_SqlConn sqlconn, bool flgClear)
            {
            dataprovider.SqlLoad(sqlconn, flgClear);
            }

        public void SqlLoad(ExtCore_SqlConn sqlconn = null)
            {
            dataprovider.SqlLoad(sqlconn);
            }

        /// <summary>
        /// The async load overloads return the provider's int result.
        /// </summary>
        public async Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn, bool flgClear)
            {
            return await dataprovider.SqlLoad_Async(sqlconn, flgClear);
            }

        public async Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn = null)
            {
            return await dataprovider.SqlLoad_Async(sqlconn);
            }

        /// <summary>
        /// Clears the provider's data first when `flgClear` is set, then loads through the overload
        /// that takes the logon delegate.
        /// </summary>
        public async Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn, bool flgClear, ExtCore_Delegate_Logon delegatelogon)
            {

            if (flgClear)
                dataprovider.SqlClear();

            return await SqlLoad_Async(sqlconn, delegatelogon);

            }

        /// <summary>
        /// Forwards to the provider's async load with only the connection.
        /// </summary>
        public async Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn, ExtCore_Delegate_Logon delegatelogon)
            {
            return await dataprovider.SqlLoad_Async(sqlconn);
            }

        /// <summary>
        /// Loads one row per distinct value of `descobj`, with the count column selected and
        /// ordered by that column. The descriptors are reset and cleared before the two columns are
        /// selected, so no earlier selection remains.
        /// </summary>
        public void SqlLoadDistinct(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj, ExtCore_DescInteger descintCount)
            {

            // kluge ... set 'Selected' attrbiutes properly ... STARTS
            SqlInitialize();
            SqlClear();
            SelectColumn(descintCount);
            SelectColumn(descobj);
            // kluge ... set 'Selected' attrbiutes properly ... ENDS

            descobjGroupBy = descobj;
            // The group-by descriptor and the order column must be set before SetSqlSelect and
            // SqlLoad run, so that both see them.
            strOrder = descobj.SqlColName;

            SetSqlSelect();
            SqlLoad(sqlconn);

            }

        public void SqlLoadExtra(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlLoadExtra(sqlconn);
            }

        /// <summary>
        /// List loads forward to the provider, optionally clearing first; the _AutoRefresh variants
        /// use separate provider methods.
        /// </summary>
        public void SqlLoadList(ExtCore_SqlConn sqlconn, bool flgClear)
            {
            dataprovider.SqlLoadList(sqlconn, flgClear);
            }

        public void SqlLoadList(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlLoadList(sqlconn);
            }

        public void SqlLoadList_AutoRefresh(ExtCore_SqlConn sqlconn, bool flgClear)
            {
            dataprovider.SqlLoadList_AutoRefresh(sqlconn, flgClear);
            }

        public void SqlLoadList_AutoRefresh(ExtCore_SqlConn sqlconn)
            {
            dataprovider.SqlLoadList_AutoRefresh(sqlconn);
            }

        /// <summary>
        /// Read overloads return the provider's int result for the current selection, or for an int
        /// or long key.
        /// </summary>
        public int SqlRead(ExtCore_SqlConn sqlconn = null)
            {
            return dataprovider.SqlRead(sqlconn);
            }

        /// <summary>
        /// The key-only form passes a null connection through the two-argument overload.
        /// </summary>
        public int SqlRead(int intKey)
            {
            return SqlRead(null, intKey);
            }

        public int SqlRead(ExtCore_SqlConn sqlconn, int intKey)
            {
            return dataprovider.SqlRead(sqlconn, intKey);
            }

        public int SqlRead(ExtCore_SqlConn sqlconn, long longKey)
            {
            return dataprovider.SqlRead(sqlconn, longKey);
            }
        }
    }
