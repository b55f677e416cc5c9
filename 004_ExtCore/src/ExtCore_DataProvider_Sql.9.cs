/*
 * Writes a table's current field values to SQL Server through a per-table stored procedure, and
 * reads rows back into the table's DataTable. The direct insert walks sqltable.FieldList and turns
 * each populated, non-identity, non-derived field into a typed SqlParameter. It then runs the
 * procedure on a caller-supplied or locked primary connection and copies the returned identity
 * into the table. The batch variant walks the same list but returns EXEC text instead of executing
 * anything. The load methods check column selection, create the DataTable on first use, call the
 * matching fill routine and record elapsed time, while every SqlRead overload funnels into one
 * reader that loads, takes the first row as current and clears sqlparmlistWhere in a finally
 * block.
 */
using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using System.Text;

namespace ExtCore
{
    /// <summary>
    ///   Provides Sql support for an ExtCore_DataProvider.
    /// </summary>
    /// 
    /// <remarks>
    ///   <para>
    ///      Identifier name: context
    ///   </para>
    /// </remarks>

    public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
    {
        #region Methods

        /// <summary>
        /// Inserts the current record by running the table's insert procedure with one parameter
        /// per populated field. Pass a null sqlconn to have the primary connection locked for the
        /// whole call and released in the finally block. When flgUpdateWhenFound is true an extra
        /// bit parameter named by ExtCore_SqlVar.UpdateWhenFound is sent. On success the generated
        /// identity is written back into the identity descriptor and into RecordID or
        /// RecordIDLarge.
        /// </summary>
        public override void SqlInsertIfNotFound(ExtCore_SqlConn sqlconn, bool flgUpdateWhenFound)
        {
            ExtCore_DescObj descobj;
            ExtCore_DescString descstr;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescDateTime descdatetime;
            ExtCore_DescImage descimage;
            SqlCommand objCommand = null;
            SqlParameter objParm = null;
            string element;
            string parameter;
            string strText;
            bool flgAllBlank = true;
            object objParmValue;
            bool flgLocked = false;
            string sampleData = "";
            bool flgNameHandling;

            // Refused whenever a batch buffer exists, because this method executes at once;
            // SqlInsertIfNotFound_Batch produces statement text instead.
            if (sqldatabase.BatchBuffer != null)
            {
                throw new ExtCore_Exception(
                   "Direct sqlinsert not allowed while in batch transaction mode.");
            }

            // flgNameHandling decides whether field names carry a table-name prefix that must be
            // cut off before parameter names are formed. Eight-character names beginning with TB,
            // the two named tables and names beginning with lowercase tb keep their field names
            // unchanged; every other table strips the prefix. StartsWith(string) is
            // case-sensitive, so the TB and tb tests are separate.
            if ((sqltable.TableName.Length == 8) && (sqltable.TableName.StartsWith("TB")))
            {
                flgNameHandling = false;  //-- this is an extcore table.
            }
            else if (sqltable.TableName == "TB005181")
            {
                flgNameHandling = false;  //-- AMSE/Access table
            }
            else if (sqltable.TableName == "tblPosition")
            {
                flgNameHandling = false;  //-- call center table
            }
            else if (sqltable.TableName.StartsWith("tb"))
            {
                flgNameHandling = false;  //-- legacy qbase table.
            }
            else
            {
                flgNameHandling = true;   //-- this must be a qbase table.
            }

            //-- Lock the Sql connection if not already locked -- because
            //-- no future-assignments are expected by callers.

            if (sqlconn == null)
            {
                // LockPrimaryConnection stores the locked connection back into sqlconn through the
                // ref parameter. flgLocked records that this call owns the lock, so the finally
                // block releases it even when an exception escapes.
                LockPrimaryConnection(ref sqlconn);
                flgLocked = true;
            }

            try
            {
                // During an active transaction only sqldatabase.sqlconnPrimary is accepted for the
                // write. Batch-mode transactions are rejected outright; both checks run before any
                // command is built.
                if (sqldatabase.TransactionActive)
                {
                    if (sqlconn != sqldatabase.sqlconnPrimary)
                    {
                        throw new ExtCore_Exception(
                          "Attempt to update on non-transaction connection.");
                    }

                    //-- Can't do as inserts as part of a batch transaction of audit or anything like that. Check it out.

                    if (sqldatabase.TransactionBatchMode)
                    {
                        throw new ExtCore_Exception(
                              "Operation not allowed while in batch audit transaction.");
                    }
                }

                //-- Set up sql command object for calling appropriate sproc.

                objCommand = sqldatabase.GetCommand(sqlconn);

                // Builds parameters in FieldList order. A field contributes only if
                // NullValue_Actual is false and it is neither identity descriptor. It must also
                // have no Derivation and no derivation handlers, and a string must hold non-empty
                // text, or non-empty encrypted bytes when encrypted. Fields that fail these tests
                // are not sent at all, rather than sent as null.
                for (int intX = 0; intX < sqltable.FieldList.Count; intX++)
                {
                    descobj = sqltable.FieldList[intX];

                    //-- Skip undefined data elements, and identity (auto-increment) fields.

                    if (descobj.NullValue_Actual == false)
                    {
                        // These are reference comparisons against both identity descriptors, so a
                        // null descriptor simply never matches. The non-short-circuit & evaluates
                        // both sides, which changes nothing here because both sides are plain
                        // comparisons.
                        if ((descobj != sqltable.descintegerIdentity) & (descobj != sqltable.desclongIdentity))
                        {
                            //-- Skip undefined data elements, and identity (auto-increment) fields.
                            //-- Also skip calculated/derived fields

                            if ((descobj.Derivation == null) &&
                                (descobj.Handler_GetDerivation == null) &&
                                (descobj.Handler_GetDerivationAdditional == null))
                            {
                                if (descobj is ExtCore_DescString)
                                {
                                    descstr = (ExtCore_DescString)descobj;
                                    // An encrypted string counts as empty when its EncryptedBytes
                                    // array has length 0, and a plain one when Text equals the
                                    // empty string; either way continue skips the field before
                                    // flgAllBlank is touched.
                                    if (descstr.Encrypt)
                                    {
                                        if (descstr.EncryptedBytes.Length == 0)
                                        {
                                            continue;   //-- skip empty fields.
                                        }
                                    }
                                    else
                                    {
                                        if (descstr.Text == "")
                                        {
                                            continue;   //-- skip empty fields.
                                        }
                                    }
                                }

                                // Reached by every field of any type that survives the filters, so
                                // one populated field is enough to avoid the all-blank exception
                                // after the loop.
                                flgAllBlank = false;

                                element = descobj.Name;

                                // For prefixed tables a field name has the form table name, one
                                // separator character, column name, and Substring drops
                                // TableName.Length + 1 characters. Example: table Orders with
                                // field Orders_Qty gives element Qty and parameter @Qty.
                                // Eight-character names beginning with CL are kept whole. A name
                                // shorter than TableName.Length + 1 makes Substring throw
                                // ArgumentOutOfRangeException.
                                if (flgNameHandling)
                                {
                                    if ((element.Length != 8) || (element.Substring(0, 2) != "CL"))
                                    {
                                        element = element.Substring(sqltable.TableName.Length + 1);
                                    }
                                }

                                // The parameter name is the column name with @ in front, and
                                // SourceColumn is the same name without it. Because a stored
                                // procedure call binds parameters by name, the procedure's
                                // parameter names must match these stripped names.
                                parameter = "@" + element;

                                if (descobj is ExtCore_DescString)
                                {
                                    descstr = (ExtCore_DescString)descobj;
                                    if (descstr.Encrypt)
                                    {
                                        // Encrypted strings are sent as their raw bytes in a
                                        // Binary parameter rather than as text, and they never
                                        // appear in the DebugOpt trace.
                                        DbParameter parm0 =
                                        objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.Binary));
                                        parm0.SourceColumn = element;
                                        parm0.Value = descstr.EncryptedBytes;
                                    }
                                    else
                                    {
                                        // Plain strings go as VarChar, which is non-Unicode on the
                                        // server side. With DebugOpt on, each typed branch also
                                        // appends name=value to sampleData, using QuotedText for
                                        // strings.
                                        DbParameter parm1 =
                                         objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.VarChar));
                                        parm1.SourceColumn = element;
                                        parm1.Value = descstr.Text;
                                        if (sqltable.DebugOpt)
                                        {
                                            sampleData += element + "=" + descstr.QuotedText;
                                        }
                                    }
                                }
                                else if (descobj is ExtCore_DescBool)
                                {
                                    descbool = (ExtCore_DescBool)descobj;
                                    DbParameter parm2 =
                                     objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.Bit));
                                    parm2.SourceColumn = element;
                                    parm2.Value = descbool.Data;
                                    if (sqltable.DebugOpt)
                                    {
                                        sampleData += element + "=" + descbool.Data.ToString();
                                    }
                                }
                                else if (descobj is ExtCore_DescDecimal)
                                {
                                    // When IsFloatTypeNeededToCircumventSqlBug returns true, the
                                    // value goes in a Float parameter after a cast to
                                    // single-precision float, which keeps about seven significant
                                    // digits. For example, 1234567.89m is sent as 1234567.875.
                                    // Otherwise the decimal is passed unchanged as a Decimal
                                    // parameter.
                                    if (descobj.IsFloatTypeNeededToCircumventSqlBug())
                                    {
                                        descdecimal = (ExtCore_DescDecimal)descobj;
                                        DbParameter parm3 =
                                         objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.Float));
                                        parm3.SourceColumn = element;
                                        parm3.Value = (float)descdecimal.Data;
                                        if (sqltable.DebugOpt)
                                        {
                                            sampleData += element + "=" + descdecimal.Data.ToString();
                                        }
                                    }
                                    else
                                    {
                                        descdecimal = (ExtCore_DescDecimal)descobj;
                                        DbParameter parm4 =
                                         objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.Decimal));
                                        parm4.SourceColumn = element;
                                        parm4.Value = descdecimal.Data;
                                        if (sqltable.DebugOpt)
                                        {
                                            sampleData += element + "=" + descdecimal.Data.ToString();
                                        }
                                    }
                                }
                                else if (descobj is ExtCore_DescInteger)
                                {
                                    descinteger = (ExtCore_DescInteger)descobj;
                                    // An integer field that allows null and has NullValue set is
                                    // sent as DBNull.Value; every other integer sends Data. Boxing
                                    // both cases into objParmValue lets one parameter block and
                                    // one debug line serve them.
                                    if (descinteger.NullAllowed)
                                    {
                                        if (descinteger.NullValue)
                                        {
                                            objParmValue = DBNull.Value;
                                        }
                                        else
                                        {
                                            objParmValue = descinteger.Data;
                                        }
                                    }
                                    else
                                    {
                                        objParmValue = descinteger.Data;
                                    }
                                    DbParameter parm7 =
                                         objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.Int));
                                    parm7.SourceColumn = element;
                                    parm7.Value = objParmValue;
                                    if (sqltable.DebugOpt)
                                    {
                                        sampleData += element + "=" + objParmValue.ToString();
                                    }
                                }
                                else if (descobj is ExtCore_DescLong)
                                {
                                    desclong = (ExtCore_DescLong)descobj;
                                    // Long fields follow the integer pattern with a BigInt
                                    // parameter, testing NullValue_Actual for the null case.
                                    if (desclong.NullAllowed)
                                    {
                                        if (desclong.NullValue_Actual)
                                        {
                                            objParmValue = DBNull.Value;
                                        }
                                        else
                                        {
                                            objParmValue = desclong.Data;
                                        }
                                    }
                                    else
                                    {
                                        objParmValue = desclong.Data;
                                    }
                                    DbParameter parm8 =
                                         objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.BigInt));
                                    parm8.SourceColumn = element;
                                    parm8.Value = objParmValue;
                                    if (sqltable.DebugOpt)
                                    {
                                        sampleData += element + "=" + objParmValue.ToString();
                                    }
                                }
                                else if (descobj is ExtCore_DescDateTime)
                                {
                                    descdatetime = (ExtCore_DescDateTime)descobj;
                                    // Date-times send DBNull.Value when NullValue is set and Data
                                    // otherwise, through a DateTime parameter.
                                    if (descdatetime.NullValue)
                                    {
                                        objParmValue = DBNull.Value;
                                    }
                                    else
                                    {
                                        objParmValue = descdatetime.Data;
                                    }
                                    DbParameter parmA0 =
                                     objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.DateTime));
                                    parmA0.SourceColumn = element;
                                    parmA0.Value = objParmValue;
                                    if (sqltable.DebugOpt)
                                    {
                                        sampleData += element + "=" + objParmValue.ToString();
                                    }
                                }
                                else if (descobj is ExtCore_DescImage)
                                {
                                    // Image data goes as a Binary parameter. The DebugOpt trace
                                    // records only <null> or <image>, never the bytes themselves.
                                    descimage = (ExtCore_DescImage)descobj;
                                    if (descimage.NullValue_Actual)
                                    {
                                        objParmValue = DBNull.Value;
                                    }
                                    else
                                    {
                                        objParmValue = descimage.Data;
                                    }
                                    DbParameter parmA2 =
                                  objCommand.Parameters.Add(
                                                   new SqlParameter(parameter, SqlDbType.Binary));
                                    parmA2.SourceColumn = element;
                                    parmA2.Value = objParmValue;
                                    if (sqltable.DebugOpt)
                                    {
                                        sampleData += element + "=";
                                        if (descimage.NullValue_Actual)
                                        {
                                            sampleData += "<null>";
                                        }
                                        else
                                        {
                                            sampleData += "<image>";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // No field produced a parameter, so the insert is abandoned with an
                // ExtCore_Exception before the command is executed.
                if (flgAllBlank == true)
                {
                    throw new ExtCore_Exception(null);
                }

                //-- Only normally used for manual entry into Tel/TelCall tables -- allows 
                //-- the sproc to update an exiting record instead of raising an error.

                if (flgUpdateWhenFound)
                {
                    ((SqlParameter)objCommand.Parameters.Add(
                                   new SqlParameter(ExtCore_SqlVar.UpdateWhenFound,
                                   SqlDbType.Bit))).Value = true;
                }

                //-- Add output parameter for returned row id

                if (sqltable.descintegerIdentity != null)
                {
                    // The output parameter uses the identity descriptor's full Name, without the
                    // prefix stripping applied to input parameters. The integer identity is chosen
                    // when both exist. With neither, the insert is refused because there would be
                    // nowhere to store the new row id.
                    parameter = "@" + sqltable.descintegerIdentity.Name;
                    objParm = objCommand.Parameters.Add(new SqlParameter(parameter, SqlDbType.Int));
                    objParm.SourceColumn = sqltable.descintegerIdentity.Name;
                    objParm.Direction = System.Data.ParameterDirection.Output;
                }
                else if (sqltable.desclongIdentity != null)
                {
                    parameter = "@" + sqltable.desclongIdentity.Name;
                    objParm = objCommand.Parameters.Add(new SqlParameter(parameter, SqlDbType.BigInt));
                    objParm.SourceColumn = sqltable.desclongIdentity.Name;
                    objParm.Direction = System.Data.ParameterDirection.Output;
                }
                else
                {
                    throw new ExtCore_Exception(null);
                }

                // The procedure name is TableName plus a fixed suffix, the same one
                // SqlInsertIfNotFound_Batch writes into its EXEC text; the timeout comes from
                // sqldatabase.
                objCommand.CommandType = System.Data.CommandType.StoredProcedure;
                objCommand.CommandText = sqltable.TableName + "_PR044963";
                objCommand.CommandTimeout = sqldatabase.CommandTimeout;

                //-- Perform the sproc and analyze results.

                try
                {
                    objCommand.ExecuteNonQuery();
                }
                catch (SqlException objSqlException)
                {
                    // For Dynamic and SqlProc connections the original SqlException is rethrown
                    // with its stack trace kept by ExceptionDispatchInfo. Other connection types
                    // get an ExtCore_OurSqlException whose message appends the procedure name. An
                    // exception thrown inside this catch block is not caught by the catch
                    // (Exception) below, which handles only non-SQL failures of the first
                    // execution.
                    if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic) || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
                    {
                        ExceptionDispatchInfo.Capture(objSqlException).Throw();
                    }

                    strText = objSqlException.GetMessage();

                    strText = strText + "\n\nSQL=\n" + objCommand.CommandText;

                    throw new ExtCore_OurSqlException(context, strText, objSqlException);
                }
                catch (Exception objException)
                {
                    if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic) || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
                    {
                        ExceptionDispatchInfo.Capture(objException).Throw();
                    }

                    // A connection that is not open is detected by this message text rather than
                    // by a SqlException. The connection is closed, reopened and the same command
                    // run once more. A failed reopen becomes an ExtCore_Exception, a SqlException
                    // on the retry is wrapped as above, and any other retry failure propagates
                    // unchanged. Messages without this text are rethrown as a plain Exception
                    // carrying only the message.
                    if (objException.GetMessage().IndexOf(
                     "requires an open and available Connection") != -1)
                    {
                        sqlconn.Close();
                        try
                        {
                            sqlconn.Open();
                        }
                        catch (Exception)
                        {
                            throw new ExtCore_Exception(
                               "Unable to reestablish connection with server.");
                        }
                        try
                        {
                            objCommand.ExecuteNonQuery();
                        }
                        catch (SqlException objSqlException2)
                        {
                            strText = objSqlException2.GetMessage();

                            strText = strText + "\n\nSQL=\n" + objCommand.CommandText;

                            throw new ExtCore_OurSqlException(context, strText, objSqlException2);
                        }
                    }
                    else
                    {
                        throw new Exception(objException.GetMessage());
                    }
                }

                //-- Update record id and modification flag.

                if (sqltable.desclongIdentity != null)
                {
                    // objParm is the output parameter added above, so after execution its Value
                    // holds the new row id. The unboxing cast needs the procedure to have set it,
                    // since a DBNull there throws InvalidCastException. The id is copied into the
                    // descriptor, the record id is taken from Data_Actual and Modified is cleared.
                    sqltable.desclongIdentity.Data = (long)objParm.Value;
                    sqltable.RecordIDLarge = sqltable.desclongIdentity.Data_Actual;
                    sqltable.desclongIdentity.Modified = false;
                }

                if (sqltable.descintegerIdentity != null)
                {
                    sqltable.descintegerIdentity.Data = (int)objParm.Value;
                    sqltable.RecordID = sqltable.descintegerIdentity.Data_Actual;
                    sqltable.descintegerIdentity.Modified = false;
                }

                objCommand.Cancel();
            }
            finally
            {
                if (flgLocked)
                {
                    // Released only when this call took the lock at the top; a caller-supplied
                    // connection is left as the caller passed it.
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }
        }

        /// <summary>
        /// Returns, without executing, an EXEC statement for the same insert procedure with values
        /// inlined as SQL literals and a trailing newline. Unlike the direct insert, it includes
        /// identity columns when sqltable.IdentityInsert is set and throws on encrypted strings. It
        /// also skips the batch-buffer and transaction checks and names arguments with each
        /// descriptor's SqlVarName.
        /// </summary>
        public override string SqlInsertIfNotFound_Batch(bool flgUpdateWhenFound)
        {
            ExtCore_DescObj descobj;
            ExtCore_DescString descstr;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescDateTime descdatetime;
            ExtCore_DescImage descimage;
            bool flgFirst = true;  //-- first parameter needs no leading comma.
            // 8000 is only the initial capacity; the StringBuilder grows as the text is appended.
            System.Text.StringBuilder result = new System.Text.StringBuilder(8000);

            //=====================

            string procName;
            procName = sqltable.TableName + "_PR044963";

            //=====================

            result.Append("EXEC " + procName + " ");

            // Applies the same filters as the direct insert apart from the identity rule. flgFirst
            // both places the separating commas and serves as the emptiness test: it turns false
            // once any field passes the filters. Two string fields, for example, produce EXEC, the
            // procedure name, then SqlVarName=quoted text for each, joined by a comma.
            for (int intX = 0; intX < sqltable.FieldList.Count; intX++)
            {
                descobj = sqltable.FieldList[intX];

                //-- Skip undefined data elements, and identity (auto-increment) fields.

                if (!descobj.NullValue_Actual)
                {
                    //-- skip over identity columns -- cannot perform identity insert in a batch
                    //-- execution because the execution does not necessarily proceed to completion before
                    //-- rerturning. and to introduce synchronization at this point would defeat the ox

                    //-- Skip undefined data elements, and identity (auto-increment) fields.
                    //-- Also skip calculated/derived fields

                    if (sqltable.IdentityInsert || ((descobj != sqltable.descintegerIdentity) & (descobj != sqltable.desclongIdentity)))
                    {
                        if ((descobj.Derivation == null) &&
                            (descobj.Handler_GetDerivation == null) &&
                            (descobj.Handler_GetDerivationAdditional == null))
                        {
                            if (descobj is ExtCore_DescString)
                            {
                                descstr = (ExtCore_DescString)descobj;
                                if (descstr.Encrypt)
                                {
                                    throw new ExtCore_Exception
                                       ("batch insert of encrypted fields not implemented yet");
                                }
                                else
                                {
                                    if (descstr.Text == "")
                                    {
                                        continue;   //-- skip empty fields.
                                    }
                                }
                            }
                            if (flgFirst == false)
                            {
                                result.Append(",");
                            }
                            flgFirst = false;

                            if (descobj is ExtCore_DescString)
                            {
                                descstr = (ExtCore_DescString)descobj;
                                // Strings use SqlQuotedText and the other types use SqlText, so
                                // the quoting and formatting of each literal is decided by the
                                // descriptor classes, not here.
                                result.Append(descstr.SqlVarName + "=" + descstr.SqlQuotedText);
                            }
                            else if (descobj is ExtCore_DescBool)
                            {
                                descbool = (ExtCore_DescBool)descobj;
                                result.Append(descbool.SqlVarName + "=" + descbool.SqlText);
                            }
                            else if (descobj is ExtCore_DescDecimal)
                            {
                                descdecimal = (ExtCore_DescDecimal)descobj;
                                result.Append(descdecimal.SqlVarName + "=" + descdecimal.SqlText);
                            }
                            else if (descobj is ExtCore_DescInteger)
                            {
                                descinteger = (ExtCore_DescInteger)descobj;
                                result.Append(descinteger.SqlVarName + "=" + descinteger.SqlText);
                            }
                            else if (descobj is ExtCore_DescLong)
                            {
                                desclong = (ExtCore_DescLong)descobj;
                                result.Append(desclong.SqlVarName + "=" + desclong.SqlText);
                            }
                            else if (descobj is ExtCore_DescDateTime)
                            {
                                descdatetime = (ExtCore_DescDateTime)descobj;
                                result.Append(descdatetime.SqlVarName + "=" + descdatetime.SqlText);
                            }
                            else if (descobj is ExtCore_DescImage)
                            {
                                descimage = (ExtCore_DescImage)descobj;
                            }
                        }
                    }
                }
            }

            // No argument was written, so the statement would carry no data; it is refused with an
            // ExtCore_Exception, matching the direct insert.
            if (flgFirst == true)
            {
                throw new ExtCore_Exception(null);
            }

            //-- Only normally used for manual entry into Tel/TelCall tables -- allows 
            //-- the sproc to update an exiting record instead of raising an error.

            if (flgUpdateWhenFound)
            {
                result.Append("," + ExtCore_SqlVar.UpdateWhenFound + "=1");
            }

            //-- Add output parameter for returned row id

            if (sqltable.descintegerIdentity != null)
            {
                // The identity is passed with the same name on both sides followed by OUTPUT; in
                // T-SQL the right-hand name is the variable that receives the procedure's output.
                // As in the direct insert, a table with no identity descriptor is refused.
                result.Append("," + sqltable.descintegerIdentity.SqlVarName + "=" + sqltable.descintegerIdentity.SqlVarName + 
                   " OUTPUT");
            }
            else if (sqltable.desclongIdentity != null)
            {
                result.Append("," + sqltable.desclongIdentity.SqlVarName + "=" + sqltable.desclongIdentity.SqlVarName +
                   " OUTPUT");
            }
            else
            {
                throw new ExtCore_Exception(null);
            }
            // Each statement ends with a newline, so results placed one after another stay on
            // separate lines.
            result.Append('\n');
            return result.ToString();
        }

        #region SqlFill

        /// <summary>
        /// Optionally clears the table, then delegates to the one-argument SqlLoad.
        /// </summary>
        public override void SqlLoad(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            if (flgClear)
            {
                sqltable.Clear();
            }

            SqlLoad(sqlconn);
        }

        /// <summary>
        /// Loads rows into the table's DataTable through SqlFill. It requires sqldatabase to be set
        /// and the table not to be in load-extra mode. Unless RequestType is None, at least one
        /// column must also be selected (NextDataTableColumn above 0). Column-to-descriptor sync is
        /// verified both before and after the fill. Afterwards strWhereUsedForLoad holds the where
        /// text used and LoadTime the wall-clock duration from DateTime.Now.
        /// </summary>
        public override void SqlLoad(ExtCore_SqlConn sqlconn)
        {
            DateTime starttime;

            if (sqldatabase == null)
            {
                throw new ExtCore_Exception(
                  "sqldatabase not set in sqltable \"" + sqltable.TableName + "\".");
            }

            //-- Sanity check. Some callers don't use the versions wi

            if (sqltable.LoadExtraMode)
            {
                throw new ExtCore_Exception("in load-extra mode");
            }

            if (sqltable.RequestType != ExtCore_SqlCmd.None)
            {
                if (sqltable.NextDataTableColumn == 0)
                {
                    throw new ExtCore_Exception(
                       "No columns have been selected for table \"" + sqltable.TableName + "\".");
                }
            }

            //-- If this is the first call to Load, then create the DataTable object.

            if (!sqltable.DataTableCreated)
            {
                sqltable.CreateDataTable();
            }
            sqltable.VerifyColumnsInSyncWithDescriptors();

            //-- Capture load time.

            starttime = DateTime.Now;

            //-- Fill the table.

            SqlFill(sqlconn);

            //-- Note the where clause. 

            sqltable.strWhereUsedForLoad = sqltable.strWhere;

            //-- Compute and save elapsed time.

            sqltable.LoadTime = DateTime.Now - starttime;
            // Only this load path sets LoadPerformed; the list and extra loads below leave it as
            // it was.
            sqltable.LoadPerformed = true;

            sqltable.VerifyColumnsInSyncWithDescriptors();
        }

        /// <summary>
        /// Fills additional columns into an already loaded DataTable through SqlFillExtra. It
        /// requires load-extra mode, selected columns and an existing DataTable. It also needs an
        /// integer identity column that is Selected; a long identity alone fails the check. Unlike
        /// SqlLoad it never creates the DataTable and does not update strWhereUsedForLoad or
        /// LoadPerformed.
        /// </summary>
        public override void SqlLoadExtra(ExtCore_SqlConn sqlconn)
        {
            DateTime starttime;

            if (!sqltable.LoadExtraMode)
            {
                throw new ExtCore_Exception("not in load-extra mode");
            }

            //-- Sanity check. Some callers don't use the versions with the extra
            //-- parameters (e.g. direct ODBC access via call-center).

            if (sqltable.NextDataTableColumn == 0)
            {
                throw new ExtCore_Exception(
                   "No columns have been selected for table \"" + sqltable.TableName + "\".");
            }

            if (!sqltable.DataTableCreated)
            {
                throw new ExtCore_Exception("No DataTable exists");
            }

            if (sqltable.descintegerIdentity == null)
            {
                throw new ExtCore_Exception(
                   "loading of extra data columns not supported for tables without identity columns.");
            }

            if (!sqltable.descintegerIdentity.Selected)
            {
                throw new ExtCore_Exception(
                   "loading of extra data columns not supported unless identity column had previously been loaded.");
            }

            //-- Capture load time.

            starttime = DateTime.Now;

            //-- Fill the table.

            SqlFillExtra(sqlconn);

            //-- Compute and save elapsed time.

            sqltable.LoadTime = DateTime.Now - starttime;
        }

        /// <summary>
        /// Optionally clears the table, then delegates to the one-argument SqlLoadList.
        /// </summary>
        public override void SqlLoadList(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            if (flgClear)
            {
                sqltable.Clear();
            }

            SqlLoadList(sqlconn);
        }

        /// <summary>
        /// Mirrors SqlLoad but fills through SqlFillList. It has no sqldatabase null check of its
        /// own, always requires selected columns whatever RequestType is, skips the column sync
        /// checks and leaves LoadPerformed unchanged.
        /// </summary>
        public override void SqlLoadList(ExtCore_SqlConn sqlconn)
        {
            DateTime starttime;

            //-- Sanity check. Some callers don't use the versions wi

            if (sqltable.LoadExtraMode)
            {
                throw new ExtCore_Exception("in load-extra mode");
            }

            if (sqltable.NextDataTableColumn == 0)
            {
                throw new ExtCore_Exception(
                   "No columns have been selected for table \"" + sqltable.TableName + "\".");
            }

            //-- If this is the first call to Load, then create the DataTable object.

            if (!sqltable.DataTableCreated)
            {
                sqltable.CreateDataTable();
            }

            //-- Capture load time.

            starttime = DateTime.Now;

            //-- Fill the table.

            SqlFillList(sqlconn);

            //-- Note the where clause. 

            sqltable.strWhereUsedForLoad = sqltable.strWhere;

            //-- Compute and save elapsed time.

            sqltable.LoadTime = DateTime.Now - starttime;
        }

        /// <summary>
        /// Optionally clears the table, then delegates to the one-argument SqlLoadList_AutoRefresh.
        /// </summary>
        public override void SqlLoadList_AutoRefresh(ExtCore_SqlConn sqlconn,
           bool flgClear)
        {
            if (flgClear)
            {
                sqltable.Clear();
            }

            SqlLoadList_AutoRefresh(sqlconn);
        }

        /// <summary>
        /// Same checks and bookkeeping as SqlLoadList; only the fill routine differs,
        /// SqlFillList_AutoRefresh.
        /// </summary>
        public override void SqlLoadList_AutoRefresh(ExtCore_SqlConn sqlconn)
        {
            DateTime starttime;

            //-- Sanity check. Some callers don't use the versions wi

            if (sqltable.LoadExtraMode)
            {
                throw new ExtCore_Exception("in load-extra mode");
            }

            if (sqltable.NextDataTableColumn == 0)
            {
                throw new ExtCore_Exception(
                   "No columns have been selected for table \"" + sqltable.TableName + "\".");
            }

            //-- If this is the first call to Load, then create the DataTable object.

            if (!sqltable.DataTableCreated)
            {
                sqltable.CreateDataTable();
            }

            //-- Capture load time.

            starttime = DateTime.Now;

            //-- Fill the table.

            SqlFillList_AutoRefresh(sqlconn);

            //-- Note the where clause. 

            sqltable.strWhereUsedForLoad = sqltable.strWhere;

            //-- Compute and save elapsed time.

            sqltable.LoadTime = DateTime.Now - starttime;
        }

        #endregion

        #region SqlRead

        /// <summary>
        /// These short overloads only supply flgDeferEventProcessing = false and pass everything
        /// else through unchanged.
        /// </summary>
        public override int SqlRead(ExtCore_SqlConn sqlconn)
        {
            return SqlRead(sqlconn, false);
        }

        public override int SqlRead(ExtCore_SqlConn sqlconn, int intKey)
        {
            return SqlRead(sqlconn, intKey, false);
        }

        public override int SqlRead(ExtCore_SqlConn sqlconn, long longKey)
        {
            return SqlRead(sqlconn, longKey, false);
        }

        public override int SqlRead(ExtCore_SqlConn sqlconn, string strWhere)
        {
            return SqlRead(sqlconn, strWhere, false);
        }

        /// <summary>
        /// The core reader that every SqlRead overload ends in. It turns off the load progress bar
        /// and empties an existing DataTable with SqlClear, or creates one so SqlLoad will not
        /// create it again. It then loads using the current strWhere and makes the first row
        /// current. It returns 0 when a row is found. With no rows it returns 1 and sets Found
        /// false if the table is Conditional, or otherwise throws with the where text in the
        /// message. Rows after the first are loaded but not made current.
        /// </summary>
        public override int SqlRead(ExtCore_SqlConn sqlconn, bool flgDeferEventProcessing)
        {
            int result = 0;

            try
            {
                sqltable.ShowProgressBarDuringLoad = false;
                if (sqltable.NextDataTableColumn == 0)
                {
                    throw new ExtCore_Exception(
                       "No columns have been selected for table \"" + sqltable.TableName + "\".");
                }

                if (sqltable.DataTableCreated)
                {
                    sqltable.SqlClear();    //-- Clear records only.
                }
                else
                {
                    sqltable.CreateDataTable();
                }

                if (sqldatabase == null)
                {
                    throw new ExtCore_Exception("sqldatabase = null");
                }

                // With deferral, BeginDeferEventProcessing and EndDeferEventProcessing bracket
                // only the load. The inner finally guarantees the End call if the load throws, and
                // GetData below runs after deferral has ended.
                if (flgDeferEventProcessing)
                {
                    sqltable.BeginDeferEventProcessing();
                    try
                    {
                        SqlLoad(sqlconn);
                    }
                    finally
                    {
                        sqltable.EndDeferEventProcessing();
                    }
                }
                else
                {
                    SqlLoad(sqlconn);
                }

                //-- Handle not found case.

                if (sqltable.dtable.Rows.Count == 0)
                {
                    if (sqltable.Conditional)
                    {
                        sqltable.Found = false;
                        return 1;
                    }
                    else
                    {
                        throw new ExtCore_Exception(
                           "Table \"" + sqltable.TableName + "\" row not found where " +
                           sqltable.strWhere);
                    }
                }

                //-- Set this as the current row.

                sqltable.drow = (DataRow)sqltable.dtable.Rows[0];

                //-- Populate bound data-controls of any.

                sqltable.GetData();

                // Found is set true only after GetData returns, so an exception from GetData
                // leaves Found unchanged.
                sqltable.Found = true;
            }
            finally
            {
                // Runs on every exit, including the not-found return and exceptions, so a
                // where-parameter list prepared for this read cannot carry over into the next one.
                sqltable.sqlparmlistWhere = null;
            }

            return result;
        }

        /// <summary>
        /// Reads by integer identity. RecordID is set to the key before the read, so it reflects
        /// the requested key even when no row is found. The condition is built with AltWhere on the
        /// identity descriptor, and a table without an integer identity is refused.
        /// </summary>
        public override int SqlRead(ExtCore_SqlConn sqlconn, int intKey,
           bool flgDeferEventProcessing)
        {
            int result = 0;

            try
            {
                if (sqltable.descintegerIdentity == null)
                {
                    throw new ExtCore_Exception(
                       "Identity column not specified for table \"" + sqltable.TableName +
                       "\" -- unable to perform read operation.");
                }

                sqltable.RecordID = intKey;

                sqltable.AltWhere(sqltable.descintegerIdentity, "=", intKey);

                result = SqlRead(sqlconn, flgDeferEventProcessing);
            }
            finally
            {
                sqltable.sqlparmlistWhere = null;
            }
            return result;
        }

        /// <summary>
        /// Reads by long identity, writing the condition straight into strWhere as column=key text.
        /// With context.UseQ the descriptor's SqlColName names the column, otherwise its Name; key
        /// 42 gives that column name followed by =42. RecordID is filled through an int cast, and
        /// RecordIDLarge is not touched here.
        /// </summary>
        public override int SqlRead(ExtCore_SqlConn sqlconn, long longKey,
           bool flgDeferEventProcessing)
        {
            try
            {
                if (sqltable.NextDataTableColumn == 0)
                {
                    throw new ExtCore_Exception(
                       "No columns have been selected for table \"" + sqltable.TableName + "\".");
                }

                if (sqltable.desclongIdentity == null)
                {
                    throw new ExtCore_Exception(
                       "Identity column not specified for table \"" + sqltable.TableName +
                       "\" -- unable to perform read operation.");
                }

                sqltable.RecordID = (int)longKey;

                if (context.UseQ)
                {   //-- derived column needs Q name.
                    sqltable.strWhere = sqltable.desclongIdentity.SqlColName + "=" + longKey.ToString();
                }
                else
                {
                    sqltable.strWhere = sqltable.desclongIdentity.Name + "=" + longKey.ToString();
                }

                return SqlRead(sqlconn, flgDeferEventProcessing);
            }
            finally
            {
                sqltable.sqlparmlistWhere = null;
            }
        }

        /// <summary>
        /// Replaces strWhere with the caller's text exactly as given and then reads; whatever
        /// condition was set before is overwritten.
        /// </summary>
        public override int SqlRead(ExtCore_SqlConn sqlconn, string strWhere,
           bool flgDeferEventProcessing)
        {
            try
            {
                if (sqltable.NextDataTableColumn == 0)
                {
                    throw new ExtCore_Exception(
                       "No columns have been selected for table \"" + sqltable.TableName + "\".");
                }

                //-- Set search condition.

                sqltable.strWhere = strWhere;

                //-- Call base function.

                return SqlRead(sqlconn, flgDeferEventProcessing);
            }
            finally
            {
                sqltable.sqlparmlistWhere = null;
            }
        }

        #endregion

        #region SqlRead_WhereDesc

        /// <summary>
        /// Equality shortcut for the string overload below.
        /// </summary>
        public override int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn,
           ExtCore_DescString descstr,
           string strValue)
        {
            return SqlRead_WhereDesc(sqlconn,
                                    descstr,
                                    ExtCore_SqlOper.Equal,
                                    strValue);
        }

        /// <summary>
        /// Wraps one string comparison in a single ExtCore_SqlParm and hands the one-item list to
        /// SqlRead_WhereParms. Size is the string's length, so an empty value gives 0. A null
        /// strValue throws NullReferenceException at strValue.Length before any database work.
        /// </summary>
        public override int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn,
           ExtCore_DescString descstr,
           int intOperator,
           string strValue)
        {
            ExtCore_SqlParm objParm;
            List<ExtCore_SqlParm> sqlparmlist = new List<ExtCore_SqlParm>();

            objParm = new ExtCore_SqlParm(context);

            objParm.descobj = descstr;
            objParm.Type = (int)ExtCore_Enum_SqlType.String;
            objParm.Oper = intOperator;
            objParm.Size = strValue.Length;
            objParm.Data = strValue;

            sqlparmlist.Add(objParm);

            return SqlRead_WhereParms(sqlconn, sqlparmlist);
        }

        /// <summary>
        /// Equality shortcut for the integer overload below.
        /// </summary>
        public override int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn,
           ExtCore_DescInteger descint,
           int intValue)
        {
            return SqlRead_WhereDesc(sqlconn,
                                    descint,
                                    ExtCore_SqlOper.Equal,
                                    intValue);
        }

        /// <summary>
        /// Integer counterpart of the string version: Size is fixed at 4, the byte size of an
        /// Int32, and Data holds the boxed value.
        /// </summary>
        public override int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn,
           ExtCore_DescInteger descint,
           int intOperator,
           int intValue)
        {
            ExtCore_SqlParm objParm;
            List<ExtCore_SqlParm> sqlparmlist = new List<ExtCore_SqlParm>();

            objParm = new ExtCore_SqlParm(context);

            objParm.descobj = descint;
            objParm.Type = (int)ExtCore_Enum_SqlType.Int;
            objParm.Oper = intOperator;
            objParm.Size = 4;
            objParm.Data = intValue;

            sqlparmlist.Add(objParm);

            return SqlRead_WhereParms(sqlconn, sqlparmlist);
        }

        #endregion
        #endregion
    }
}
