/*
 * Extension methods on ExtCore_SqlTable that run reads, counts, inserts and updates either through
 * a SQL Server connection or through an OLE DB connection, with sqldatabase.sqltype choosing the
 * path, plus a two-pass duplicate purge, recoverable load and read wrappers, a refresh timer
 * starter and a payment gateway builder. The insert and update builders both walk FieldList, skip
 * derived fields, and pass each remaining field's value as a named parameter rather than placing
 * it in the SQL text. SqlUpdateOLE(int) writes the table's strWhere and then calls SqlUpdateOLE(),
 * which reads it, so the where clause is state shared between the two calls. On SQL Server,
 * OpenReaderOLE stores the command and reader on the table, and CloseReaderOLE later cancels and
 * closes them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ExtCore;


namespace ExtDeskNet
{
    /// <summary>
    /// Extension methods for Sql Table
    /// </summary>
    public static class ExtDesk_SqlTableExtensionMethods
    {
        /// <summary>
        /// Closes a reader - OLE only
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        public static void CloseReaderOLE(this ExtCore_SqlTable sqltable)
        {
            // The SQL Server branch works on the typed sqlcommand and sqldatareader fields, while
            // the other branch uses the untyped OLE DB objects kept on the table.
            if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                // The connection is kept in a local first because it is closed only after the
                // reader opened on it has been closed and disposed.
                SqlConnection conn = sqltable.sqlcommand.Connection;
                // Cancel comes before Close so that closing the reader does not have to read
                // through any rows still pending on the command.
                sqltable.sqlcommand.Cancel();
                sqltable.sqldatareader.Close();
                sqltable.sqldatareader.Dispose();
                conn.Close();
            }
            else
            {
                // The OLE DB command and reader are stored on the table as plain objects, so they
                // are cast back to their OLE DB types before use; a stored object of another type
                // makes the cast throw InvalidCastException.
                OleDbCommand command = (OleDbCommand)sqltable.objOleDbCommand;
                OleDbDataReader reader = (OleDbDataReader)sqltable.objOleDbDataReader;

                command.Cancel();
                reader.Close();
            };
            return;
        }

        /// <summary>
        /// Deletes duplicate records
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="descint1">Description integer 1</param>
        /// <param name="descint2">Description integer 2</param>
        public static void DeleteDuplicates(this ExtCore_SqlTable sqltable, ExtCore_DescInteger descint1, ExtCore_DescInteger descint2)
        {
            int intValue1_Prior;
            int intValue2_Prior;
            int intDuplicateCount;
            ExtCore_SqlConn sqlconn;
            ExtDesk_Compact_Progress form;
            bool flgCancel;
            ExtCore_Context context;

            context = sqltable.context;

            // The user must confirm before anything is read, and any answer other than OK ends the
            // method with no changes.
            if (ExtDesk_MessageBox.VerifyIntent("This function deletes duplicate records.  Do you wish to proceed?") != DialogResult.OK)
            {
                return;
            }

            // Initializations
            intValue1_Prior = 0;
            intValue2_Prior = 0;
            sqlconn = null;
            intDuplicateCount = 0;
            flgCancel = false;

            // Initial pass

            sqltable.SelectColumn(sqltable.descintegerIdentity);
            // Only the identity column and the two compared columns are selected, which keeps the
            // load small; the identity is what the second pass deletes by.
            sqltable.SelectColumn(descint1);
            sqltable.SelectColumn(descint2);

            // Sorting by both columns puts equal pairs next to each other, so each row only has to
            // be compared with the last distinct pair; for example the sorted pairs
            // (5,2),(5,2),(5,3) give one duplicate.
            sqltable.SetOrder(descint1, descint2);

            // Fills dtable, which both passes below walk by row index.
            sqltable.SqlLoad(null);

            // Launch progress window
            form = new ExtDesk_Compact_Progress(context, null, sqltable.dtable.Rows.Count);
            // The progress window is sized to the row count, so Step is called once per row.
            form.Launch();
            form.SetText("Getting count of duplicate records...");

            // The first pass only counts, so the user sees the number of duplicates before
            // anything is deleted; the finally closes the progress window on completion, on cancel
            // and on an exception.
            try
            {
                for (int intRow = 0; intRow < sqltable.dtable.Rows.Count; intRow++)
                {
                    // Loads row intRow into the table's field objects, which is where
                    // descint1.Data and descint2.Data get the values compared below.
                    sqltable.GetData(intRow);

                    // Check for cancellation
                    if (form.Cancel)
                    {
                        // A cancel during counting returns at once; the finally still closes the
                        // window, and no confirmation or deletion follows.
                        flgCancel = true;
                        return;
                    }

                    // Step
                    form.Step();

                    // Determine if duplicate rec
                    if (descint1.Data == intValue1_Prior && descint2.Data == intValue2_Prior)
                    {
                        // A row whose pair equals the last distinct pair is a duplicate; the
                        // stored pair is not changed, so every further identical row also matches
                        // it.
                        intDuplicateCount++;
                    }
                    else
                    {
                        // A new pair becomes the reference for the rows after it; for
                        // (5,2),(5,2),(5,2),(5,3) the count ends at 2.
                        intValue1_Prior = descint1.Data;
                        intValue2_Prior = descint2.Data;
                    };
                };
            }
            finally
            {
                form.Close();
            };

            // Report duplicate count
            if (intDuplicateCount == 0)
            {
                // With no duplicates the operation ends here without asking about deletion.
                MessageBox.Show("Operation complete - no duplicate records were found.");
                return;
            }

            // Verify intent
            if (ExtDesk_MessageBox.VerifyIntent(intDuplicateCount.ToString() + " duplicate records were found.  Do you wish to proceed with deletion of these records?") != DialogResult.OK)
            {
                // Declining the second prompt leaves every row in place.
                return;
            }

            // Initializations
            intValue1_Prior = 0;
            // The compare state and the counter are reset so the second pass starts from the first
            // row again and now counts deletions instead of matches.
            intValue2_Prior = 0;
            intDuplicateCount = 0;

            // Launch progress window
            form = new ExtDesk_Compact_Progress(sqltable.context, null, sqltable.dtable.Rows.Count);
            // A fresh progress window is created because the first one was closed in the earlier
            // finally.
            form.Launch();

            try
            {
                // Loop through rows
                for (int intRow = 0; intRow < sqltable.dtable.Rows.Count; intRow++)
                {
                    // The second pass walks the same loaded rows in the same order as the first,
                    // applying the same comparison to pick which rows to delete.
                    sqltable.GetData(intRow);

                    // Check for cancellation
                    if (form.Cancel)
                    {
                        // Here a cancel breaks instead of returning, so the finally closes the
                        // window and the message below can report how many rows were already
                        // deleted.
                        flgCancel = true;
                        break;
                    }

                    // Step
                    form.Step();


                    // Determine if duplicate rec
                    if (descint1.Data == intValue1_Prior && descint2.Data == intValue2_Prior)
                    {
                        // Each duplicate is deleted in its own audit transaction keyed by the
                        // row's identity and committed at once, so rows deleted before a cancel
                        // stay deleted; sqlconn is passed by ref so the transaction methods can
                        // supply and release the connection.
                        sqltable.BeginAuditTran(ref sqlconn, sqltable.TableId, sqltable.descintegerIdentity.Data, "Delete duplicate record");
                        sqltable.SqlDelete(sqlconn, sqltable.descintegerIdentity.Data);
                        sqltable.CommitAuditTran(ref sqlconn);

                        intDuplicateCount++;
                    }
                    else
                    {
                        intValue1_Prior = descint1.Data;
                        intValue2_Prior = descint2.Data;
                    };
                };
            }
            finally
            {
                form.Close();
            };

            // flgCancel can only be true here from the second-pass break, because a cancel in the
            // first pass returns before this point.
            if (flgCancel)
            {
                MessageBox.Show("Operation cancelled -- " + intDuplicateCount.ToString() + " duplicate records were deleted prior to cancellation.");
                return;
            };

            MessageBox.Show("Operation complete -- " + intDuplicateCount.ToString() + " duplicate records were deleted.");
        }


        /// <summary>
        /// This function gets the record count through OLE
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <returns></returns>
        public static int GetCountOLE(this ExtCore_SqlTable sqltable)
        {
            int intValue;
            object obj;

            // Counts every row of the table; the scalar is handled whether it comes back boxed as
            // Decimal or as int, and any other boxed type makes the int unboxing throw
            // InvalidCastException.
            obj = sqltable.sqldatabase.ExecuteScalarOLE("SELECT COUNT(*) FROM " + sqltable.TableName);

            if (obj is Decimal)
            {
                // Decimal.ToInt32 drops the fractional part and throws OverflowException for
                // values outside the Int32 range.
                intValue = Decimal.ToInt32((Decimal)obj);
            }
            else
            {
                intValue = (int)obj;
            };
            return intValue;
        }

        /// <summary>
        /// This function gets the record count through OLE
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="strWhere">The WHERE phrase</param>
        /// <returns></returns>
        public static int GetCountOLE(this ExtCore_SqlTable sqltable, string strWhere)
        {
            // An empty where string falls back to the unfiltered count, so no bare WHERE keyword
            // is emitted; a non-empty strWhere is appended to the SQL text as given.
            if (strWhere == "")
            {
                return (sqltable.GetCountOLE());
            };

            return (int)sqltable.sqldatabase.ExecuteScalarOLE("SELECT COUNT(*) FROM " + sqltable.TableName + " WHERE " + strWhere);
        }

        /// <summary>
        /// Gets identity for last transaction OLE
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <returns></returns>
        public static decimal GetIdentityOLE(this ExtCore_SqlTable sqltable)
        {
            // @@IDENTITY gives the last identity value generated on the connection; the result is
            // unboxed as int and then converted to decimal.
            return (decimal)(int)sqltable.sqldatabase.ExecuteScalarOLE("SELECT @@IDENTITY");
        }

        /// <summary>
        /// This function opens a SQL reader.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        public static void OpenReaderOLE(this ExtCore_SqlTable sqltable)
        {
            // SetSqlSelect builds strSql, the select statement that both branches run.
            sqltable.SetSqlSelect();

            if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                // On SQL Server a new connection is opened and the command and reader are stored
                // on the table, where CloseReaderOLE reaches the connection again through
                // sqlcommand.Connection.
                ExtCore_SqlConn sqlconn = sqltable.sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);
                sqltable.sqlcommand = sqltable.sqldatabase.GetCommand(sqlconn, sqltable.strSql);
                sqltable.sqldatareader = sqltable.sqlcommand.ExecuteReader();
            }
            else
            {
                sqltable.sqldatabase.OpenConnectionOLE();

                OleDbCommand command = (OleDbCommand)sqltable.objOleDbCommand;
                OleDbDataReader reader = (OleDbDataReader)sqltable.objOleDbDataReader;

                command = new OleDbCommand(sqltable.strSql, sqltable.sqldatabase.GetOleConn());

                command.ExecuteReader();
            };
            return;
        }

        /// <summary>
        /// This function starts the refresh timer.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="intValue">Milli-seconds</param>
        public static void RefreshTimerStart(this ExtCore_SqlTable sqltable, int intValue)
        {
            ExtDesk_SqlTableExtension sqltableextension;

            // Intervals under 10000 milliseconds are rejected; exactly 10000 is accepted.
            if (intValue < 10000)
            {
                throw new ExtCore_Exception("The refresh timer must greater than 10 Secs apart.");
            };
            // TableExtension must hold an ExtDesk_SqlTableExtension, or the cast throws
            // InvalidCastException.
            sqltableextension = (ExtDesk_SqlTableExtension)sqltable.TableExtension;
            // The timer is created and its tick handler registered only on the first start, so
            // later starts change the interval without adding another handler.
            if (sqltableextension.TimerRefresh == null)
            {
                sqltableextension.TimerRefresh = new ExtDesk_Forms_Timer(sqltable.context);
                sqltableextension.TimerRefresh.RegisterTick(sqltableextension.OnRefreshTimerElapsed);
            };
            // The interval is in milliseconds; for example 30000 fires the refresh handler every
            // 30 seconds.
            sqltableextension.TimerRefresh.Interval = intValue;
            sqltableextension.TimerRefresh.Start();
        }

        /// <summary>
        /// Executes a command through OLE.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="strCommand">Command string</param>
        public static void SqlExecuteNonQueryOLE(this ExtCore_SqlTable sqltable, string strCommand)
        {
            sqltable.sqldatabase.ExecuteNonQueryOLE(strCommand);
        }

        /// <summary>
        /// This function inserts a record via SQL.
        /// </summary>
        /// 
        public static int SqlInsertOLE(this ExtCore_SqlTable sqltable)
        {
            int intIdentity = 0;
            // Created only when DebugOpt is set; it gathers name=value text alongside the
            // parameters.
            StringBuilder sbDebug = null;

            String strValue;
            OleDbCommand sqlcommand;
            ExtCore_DescObj descobj;
            ExtCore_DescString descstring;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescLong desclong;
            ExtCore_DescDateTime descdatetime;
            ExtCore_DescImage descimage;

            string strName;
            StringBuilder sbFieldList, sbParamList;

            bool flgFirstField;
            object Value_Param;
            bool flgChangeColNames;

            // Initializations
            flgChangeColNames = false;
            // flgFirstField stays true until a field is written; it decides where commas go and,
            // after the loop, whether any INSERT is sent at all.
            flgFirstField = true;
            sbFieldList = new StringBuilder();
            sbParamList = new StringBuilder();

            if (sqltable.DebugOpt)
            {
                sbDebug = new StringBuilder();
            };

            // Parameters are added to this command as the fields are visited; its command text is
            // set only once the column and parameter lists are complete.
            sqlcommand = new OleDbCommand("", sqltable.sqldatabase.GetOleConn());
            {
                for (int idx = 0; idx < sqltable.FieldList.Count; idx++)
                {
                    descobj = sqltable.FieldList[idx];


                    // Fields whose actual value is null are left out of the statement, so the
                    // database supplies that column's default or null.
                    if (descobj.NullValue_Actual == true)
                    {
                        continue;
                    };

                    // Identity columns are left out unless IdentityInsert is set, since the
                    // database generates their values.
                    if (sqltable.IdentityInsert == false && (descobj == sqltable.descintegerIdentity || descobj == sqltable.desclongIdentity))
                    {
                        continue;
                    };

                    // Fields with a derivation or a derivation handler are never written.
                    if (descobj.Derivation != null)
                    {
                        continue;
                    };
                    if (descobj.Handler_GetDerivation != null)
                    {
                        continue;
                    };
                    if (descobj.Handler_GetDerivationAdditional != null)
                    {
                        continue;
                    };

                    if (descobj is ExtCore_DescString)
                    {
                        descstring = (ExtCore_DescString)descobj;

                        // Empty strings are left out entirely rather than inserted as empty text.
                        if (descstring.Text == "")
                        {
                            continue;
                        };
                    };

                    // A comma is added before every field except the first, in both lists and in
                    // the debug text, so the lists stay aligned.
                    if (flgFirstField == false)
                    {
                        sbFieldList.Append(",");
                        sbParamList.Append(",");

                        if (sbDebug != null)
                        {
                            sbDebug.Append(",");
                        };
                    };
                    flgFirstField = false;

                    strName = descobj.Name;

                    if (flgChangeColNames == true)
                    {
                        if (strName.Length != 8 || strName.Substring(0, 2) != "CL")
                        {
                            strName = strName.Substring(sqltable.TableName.Length + 1);
                        };
                    };

                    // The column list and parameter list grow in step, so the nth column pairs
                    // with the nth @name; fields Name and Qty give (Name,Qty) and (@Name,@Qty).
                    sbFieldList.Append(strName);

                    strValue = "@" + strName;
                    sbParamList.Append(strValue);

                    // The descriptor's runtime type picks the OLE DB parameter type, and
                    // SourceColumn records the column name on each parameter.
                    if (descobj is ExtCore_DescString)
                    {
                        descstring = (ExtCore_DescString)descobj;

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Char));
                        parameter.SourceColumn = strName;
                        parameter.Value = descstring.Text;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=" + descstring.QuotedText);
                        };
                    }
                    else if (descobj is ExtCore_DescBool)
                    {
                        descbool = (ExtCore_DescBool)descobj;

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Boolean));
                        parameter.SourceColumn = strName;
                        parameter.Value = descbool.Data;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=" + descbool.Data.ToString());
                        };
                    }
                    else if (descobj is ExtCore_DescDecimal)
                    {
                        descdecimal = (ExtCore_DescDecimal)descobj;

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, SqlDbType.Decimal));
                        parameter.SourceColumn = strName;
                        parameter.Value = descdecimal.Data;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=" + descdecimal.Data.ToString());
                        };
                    }
                    else if (descobj is ExtCore_DescInteger)
                    {
                        descinteger = (ExtCore_DescInteger)descobj;
                        if (descinteger.NullAllowed == true)
                        {
                            if (descinteger.NullValue_Actual == true)
                            {
                                Value_Param = System.DBNull.Value;
                            }
                            else
                            {
                                Value_Param = descinteger.Data;
                            };
                        }
                        else
                        {
                            Value_Param = descinteger.Data;
                        };

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Integer));
                        parameter.SourceColumn = strName;
                        parameter.Value = Value_Param;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=" + Value_Param.ToString());
                        };
                    }
                    else if (descobj is ExtCore_DescLong)
                    {
                        desclong = (ExtCore_DescLong)descobj;

                        if (desclong.NullAllowed == true)
                        {
                            if (desclong.NullValue_Actual == true)
                            {
                                Value_Param = System.DBNull.Value;
                            }
                            else
                            {
                                Value_Param = desclong.Data;
                            };
                        }
                        else
                        {
                            Value_Param = desclong.Data;
                        };

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.BigInt));
                        parameter.SourceColumn = strName;
                        parameter.Value = Value_Param;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=" + Value_Param.ToString());
                        };
                    }
                    else if (descobj is ExtCore_DescDateTime)
                    {
                        descdatetime = (ExtCore_DescDateTime)descobj;

                        if (descdatetime.NullValue_Actual == true)
                        {
                            Value_Param = System.DBNull.Value;
                        }
                        else
                        {
                            Value_Param = descdatetime.Data;
                        };

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.DBTimeStamp));
                        parameter.SourceColumn = strName;
                        parameter.Value = Value_Param;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=" + Value_Param.ToString());
                        };
                    }
                    else if (descobj is ExtCore_DescImage)
                    {
                        descimage = (ExtCore_DescImage)descobj;

                        if (descimage.NullValue_Actual == true)
                        {
                            Value_Param = System.DBNull.Value;
                        }
                        else
                        {
                            Value_Param = descimage.Data;
                        };

                        OleDbParameter parameter = sqlcommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Binary));
                        parameter.SourceColumn = strName;
                        parameter.Value = Value_Param;

                        if (sbDebug != null)
                        {
                            sbDebug.Append(strName + "=");

                            // The debug text shows a placeholder instead of the image bytes.
                            if (descimage.NullValue_Actual == true)
                            {
                                sbDebug.Append("<null>");
                            }
                            else
                            {
                                sbDebug.Append("<image>");
                            };
                        };
                    };
                };
            };

            // If every field was skipped no INSERT is sent and 0 is returned.
            if (flgFirstField == true)
            {
                return 0;
            };

            string strCommand;
            // For a table Orders with fields Name and Qty this gives INSERT INTO Orders (Name,Qty)
            // VALUES (@Name,@Qty).
            strCommand = "INSERT INTO " + sqltable.TableName + " (" + sbFieldList + ") VALUES (" + sbParamList + ")";

            sqlcommand.CommandText = strCommand;
            sqlcommand.ExecuteNonQuery();
            return intIdentity;
        }

        /// <summary>
        /// This function updates a record using OLE.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="intIdentity">The identity</param>
        ///
        public static void SqlUpdateOLE(this ExtCore_SqlTable sqltable, int intIdentity)
        {
            int intReturn;

            // The identity column is required because the WHERE clause is built from its name.
            if (sqltable.descintegerIdentity == null)
            {
                throw new ExtCore_Exception("Identity column was not specified for table \"" + sqltable.TableName + "\", unable to construct SQL WHERE string.");
            };

            // strWhere is stored on the table, where the parameterless SqlUpdateOLE reads it; an
            // identity column Id and intIdentity 42 give Id=42.
            sqltable.strWhere = sqltable.descintegerIdentity.Name + "=" + intIdentity.ToString();
            intReturn = sqltable.SqlUpdateOLE();
            // -1 means no modified field was found, so no UPDATE ran and no count is checked.
            if (intReturn == -1)
            {
                return;
            };

            // Otherwise exactly one affected row is expected and any other count throws with the
            // identity as its message, except that some named tables also accept more than one row
            // and one of them accepts exactly two; a count of 0 throws for every table.
            if (intReturn != 1)
            {
                if (sqltable.TableName == "timItem" && intReturn >= 1)
                {
                    return;
                };

                if (sqltable.TableName == "timCustItemPrice" && intReturn == 2)
                {
                    return;
                };

                if (sqltable.TableName == "tmfWorkCenter_HAI" && intReturn >= 1)
                {
                    return;
                };

                if (sqltable.TableName == "tmfRoutDetl_HAI" && intReturn >= 1)
                {
                    return;
                };

                throw new ExtCore_Exception(intIdentity.ToString());
            };
        }

        /// <summary>
        /// This function loads rows in a recoverable manner.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="controlOwner">Owner</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <returns></returns>
        public static SqlResult SqlRecoverableLoad(this ExtCore_SqlTable sqltable, Control controlOwner, ExtCore_SqlConn sqlconn)
        {
            // Same as the overload below with flgClear false.
            return (sqltable.SqlRecoverableLoad(controlOwner, sqlconn, false));
        }

        /// <summary>
        /// This function loads rows in a recoverable manner.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="controlOwner">Owner</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <param name="flgClear">Clears table first</param>
        /// <returns></returns>
        public static SqlResult SqlRecoverableLoad(this ExtCore_SqlTable sqltable, Control controlOwner, ExtCore_SqlConn sqlconn, bool flgClear)
        {
            // The load is wrapped in a delegate so ExtDesk_SqlRecovery.Execute runs it with the
            // owner control and connection; the delegate captures sqltable, sqlconn and flgClear
            // and reports OK whenever SqlLoad returns.
            ExtCore_Delegate_SqlTransaction_Nested delegateTransaction = delegate
            {
                sqltable.SqlLoad(sqlconn, flgClear);
                return (SqlResult.OK);
            };

            SqlResult sqlresult;

            sqlresult = ExtDesk_SqlRecovery.Execute(sqltable.context, controlOwner, sqlconn, delegateTransaction);
            // This check returns the same value as the line after it, so every result from Execute
            // is passed back unchanged.
            if (sqlresult == SqlResult.SqlConnNotOpen)
            {
                return (SqlResult.SqlConnNotOpen);
            };

            return (sqlresult);
        }

        /// <summary>
        /// This function reads a row in a recoverable manner.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="controlOwner">Owner</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <param name="intRecordId">Record ID</param>
        /// <returns></returns>
        public static SqlResult SqlRecoverableRead(this ExtCore_SqlTable sqltable, Control controlOwner, ExtCore_SqlConn sqlconn, int intRecordId)
        {
            // The read is wrapped the same way as the recoverable load, capturing sqlconn and
            // intRecordId for Execute to run.
            ExtCore_Delegate_SqlTransaction_Nested delegateTransaction = delegate
            {
                sqltable.SqlRead(sqlconn, intRecordId);
                return (SqlResult.OK);
            };

            SqlResult sqlresult;

            sqlresult = ExtDesk_SqlRecovery.Execute(sqltable.context, controlOwner, sqlconn, delegateTransaction);
            if (sqlresult == SqlResult.SqlConnNotOpen)
            {
                return (SqlResult.SqlConnNotOpen);
            };

            return (sqlresult);
        }

        /// <summary>
        /// This function reads a row in a recoverable manner if a row exists.
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <param name="controlOwner">Owner</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <param name="intRecordId">Record ID</param>
        /// <returns></returns>
        public static SqlResult SqlRecoverableReadConditional(this ExtCore_SqlTable sqltable, Control controlOwner, ExtCore_SqlConn sqlconn, int intRecordId)
        {
            ExtCore_Delegate_SqlTransaction_Nested delegateTransaction = delegate
            {
                // A nonzero result from SqlReadConditional is reported as NotFound and zero as OK,
                // so callers can tell a missing row from a completed read.
                if (sqltable.SqlReadConditional(sqlconn, intRecordId) != 0)
                {
                    return (SqlResult.NotFound);
                };

                return (SqlResult.OK);
            };

            SqlResult sqlresult;

            sqlresult = ExtDesk_SqlRecovery.Execute(sqltable.context, controlOwner, sqlconn, delegateTransaction);
            if (sqlresult == SqlResult.SqlConnNotOpen)
            {
                return (SqlResult.SqlConnNotOpen);
            };

            return (sqlresult);
        }

        /// <summary>
        /// This function updates a record using OLE
        /// </summary>
        /// <param name="sqltable">Extension object</param>
        /// <returns></returns>
        public static int SqlUpdateOLE(this ExtCore_SqlTable sqltable)
        {
            // Stays -1 when no field is modified, because no UPDATE is executed then.
            int intValue = -1;
            ExtCore_DescObj descobj;
            ExtCore_DescString descstring;
            ExtCore_DescBool descbool;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descinteger;
            ExtCore_DescDateTime descdatetime;
            SqlCommand sqlcommand = null;
            ExtCore_SqlConn sqlconn = null;
            OleDbCommand oleDbCommand = null;
            int intConsole = 0;
            string strName, strPrefix;
            string strCommand = "";
            string strFieldList = "";
            bool flgFirstField = true;

            // The provider type picks either a SQL Server command on a newly opened connection or
            // an OLE DB command on the database's OLE connection; only the SQL Server connection
            // is closed by this method.
            if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                sqlconn = sqltable.sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);
                sqlcommand = sqltable.sqldatabase.GetCommand(sqlconn);
            }
            else
            {
                oleDbCommand = new OleDbCommand("", sqltable.sqldatabase.GetOleConn());
            };

            try
            {
                for (int idx = 0; idx < sqltable.FieldList.Count; idx++)
                {
                    descobj = sqltable.FieldList[idx];

                    // Determine inclusion
                    if (descobj.Modified == false)
                    {
                        continue;
                    };

                    if (descobj.Derivation != null)
                    {
                        continue;
                    };

                    if (descobj.Handler_GetDerivation != null)
                    {
                        continue;
                    };

                    if (descobj.Handler_GetDerivationAdditional != null)
                    {
                        continue;
                    };

                    if (flgFirstField == false)
                    {
                        strFieldList += ",";
                    };

                    flgFirstField = false;

                    strName = descobj.Name;

                    // Substring(0, 3) needs names of at least three characters, or it throws
                    // ArgumentOutOfRangeException.
                    strPrefix = strName.Substring(0, 3);
                    // A name not starting with CL0 gets a generated parameter name of VB plus a
                    // six-digit counter, so the second such field becomes @VB000002; the column
                    // name in the SET list is not changed.
                    if (strPrefix != "CL0")
                    {
                        intConsole++;
                        strName = "VB" + intConsole.ToString("000000");
                    };

                    // Each entry pairs the real column name with its parameter, for example
                    // Qty=@VB000001.
                    strFieldList += descobj.Name + "=@" + strName;
                    string strValue = "@" + strName;

                    if (descobj is ExtCore_DescString)
                    {
                        descstring = (ExtCore_DescString)descobj;
                        if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        {
                            SqlParameter sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(strValue, OleDbType.Char));
                            sqlparameter.SourceColumn = descstring.Name;
                            sqlparameter.Value = descstring.Text;
                        }
                        else
                        {
                            OleDbParameter oleparameter = oleDbCommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Char));
                            oleparameter.SourceColumn = descstring.Name;
                            oleparameter.Value = descstring.Text;
                        };
                    }
                    else if (descobj is ExtCore_DescBool)
                    {
                        descbool = (ExtCore_DescBool)descobj;
                        if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        {
                            SqlParameter sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(strValue, OleDbType.Boolean));
                            sqlparameter.SourceColumn = descbool.Name;
                            sqlparameter.Value = descbool.Data;
                        }
                        else
                        {
                            OleDbParameter oleparameter = oleDbCommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Boolean));
                            oleparameter.SourceColumn = descbool.Name;
                            oleparameter.Value = descbool.Data;
                        };
                    }
                    else if (descobj is ExtCore_DescDecimal)
                    {
                        descdecimal = (ExtCore_DescDecimal)descobj;
                        if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        {
                            SqlParameter sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(strValue, SqlDbType.Decimal));
                            sqlparameter.SourceColumn = descdecimal.Name;
                            sqlparameter.Value = descdecimal.Data;
                        }
                        else
                        {
                            OleDbParameter oleparameter = oleDbCommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Decimal));
                            oleparameter.SourceColumn = descdecimal.Name;
                            oleparameter.Value = descdecimal.Data;
                        };
                    }
                    else if (descobj is ExtCore_DescInteger)
                    {
                        descinteger = (ExtCore_DescInteger)descobj;
                        if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        {
                            SqlParameter sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(strValue, OleDbType.Integer));
                            sqlparameter.SourceColumn = descinteger.Name;
                            sqlparameter.Value = descinteger.Data;
                        }
                        else
                        {
                            OleDbParameter oleparameter = oleDbCommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.Integer));
                            oleparameter.SourceColumn = descinteger.Name;
                            oleparameter.Value = descinteger.Data;
                        };
                    }
                    else if (descobj is ExtCore_DescDateTime)
                    {
                        descdatetime = (ExtCore_DescDateTime)descobj;

                        object Value;
                        // Date-time fields send DBNull when their actual value is null; the other
                        // types send Data as it is.
                        if (descdatetime.NullValue_Actual == true)
                        {
                            Value = System.DBNull.Value;
                        }
                        else
                        {
                            Value = descdatetime.Data;
                        };

                        if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        {
                            SqlParameter sqlparameter = sqlcommand.Parameters.Add(new SqlParameter(strValue, OleDbType.DBTimeStamp));
                            sqlparameter.SourceColumn = descdatetime.Name;
                            sqlparameter.Value = Value;
                        }
                        else
                        {
                            OleDbParameter oleparameter = oleDbCommand.Parameters.Add(new OleDbParameter(strValue, OleDbType.DBTimeStamp));
                            oleparameter.SourceColumn = descdatetime.Name;
                            oleparameter.Value = Value;
                        };
                    };
                };

                // Final packaging
                if (flgFirstField == true)
                {
                    // Returning from inside the try still runs the finally, but strCommand is
                    // still empty then, so nothing is executed and -1 is returned.
                    return -1;
                };

                // For a table T with modified field Qty and strWhere Id=42 this gives UPDATE T SET
                // Qty=@VB000001 WHERE Id=42.
                strCommand = "UPDATE " + sqltable.TableName + " SET " + strFieldList + " WHERE " + sqltable.strWhere;
            }

            finally
            {
                // The statement is executed in the finally, after the field loop has built it;
                // empty command text is skipped.
                if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                {
                    {
                        sqlcommand.CommandText = strCommand;

                        try
                        {
                            if (strCommand != "")
                            {
                                intValue = sqlcommand.ExecuteNonQuery();
                            };
                        }
                        finally
                        {
                            // The SQL Server connection opened above is closed even when
                            // ExecuteNonQuery throws.
                            sqlconn.Close();
                        };
                    };
                }
                else
                {
                    {
                        oleDbCommand.CommandText = strCommand;
                        if (strCommand != "")
                        {
                            // ExecuteNonQuery returns the affected row count, which
                            // SqlUpdateOLE(int) checks against the expected count.
                            intValue = oleDbCommand.ExecuteNonQuery();
                        };
                    };
                };
            };

            return intValue;
        }

        /// <summary>
        /// Builds the gateway object for the saved ProviderTypeId and fills in the saved
        /// credentials and test-server flag.
        /// </summary>
        /// <param name="sqlcreditcardprovider">Extension object</param>
        public static ExtCore_CreditCard GetCreditCard(this ExtCore_SqlTable_CreditCardProvider sqlcreditcardprovider)
        {
            ExtCore_Context context = sqlcreditcardprovider.context;
            ExtCore_CreditCard credit;

            // ProviderTypeId selects the gateway class to build; any value without a case throws,
            // so a new provider needs a case here.
            switch (sqlcreditcardprovider.ProviderTypeId.Data)
            {
                case ExtCore_CreditCard_Provider_Enum.AuthorizeNet:  credit = new ExtCore.Extension.ExtCore_CreditCard_AuthorizeNet(context); break;
                case ExtCore_CreditCard_Provider_Enum.Payjunction:   credit = new ExtCore.Extension.ExtCore_CreditCard_Payjunction(context); break;
                case ExtCore_CreditCard_Provider_Enum.PaymentsPro:   credit = new ExtCore.Extension.ExtCore_CreditCard_PayPal_PaymentsPro(context); break;
                case ExtCore_CreditCard_Provider_Enum.Vanco:         credit = new ExtCore.Extension.ExtCore_CreditCard_Vanco(context); break;
                case ExtCore_CreditCard_Provider_Enum.Anedot:        credit = new ExtCore.Extension.ExtCore_CreditCard_Anedot(context); break;
                case ExtCore_CreditCard_Provider_Enum.ICSAccess:     credit = new ExtCore.Extension.ExtCore_CreditCard_ICSAccess(context); break;
                case ExtCore_CreditCard_Provider_Enum.PayPalPayFlow: credit = new ExtCore.Extension.ExtCore_CreditCard_PayPal_PayFlowPro_3rdPtyGtwy(context); break;
                default:
                    throw new ExtCore_Exception("No payment gateway for provider type " + sqlcreditcardprovider.ProviderTypeId.Data.ToString());
            }

            // Every credential field is set whichever gateway was built, each text value trimmed
            // of surrounding whitespace first.
            credit.TestOnly = sqlcreditcardprovider.TestAccountEnabled.Data;
            credit.AuthorizeLoginID = sqlcreditcardprovider.LoginId.Text.Trim();
            credit.AuthorizePassword = sqlcreditcardprovider.Password.Text.Trim();
            credit.AuthorizeTransKey = sqlcreditcardprovider.TransKey.Text.Trim();
            credit.AuthorizeStoreID = sqlcreditcardprovider.StoreId.Text.Trim();
            credit.AuthorizeIcsID = sqlcreditcardprovider.IcsId.Text.Trim();
            credit.VancoUserID = sqlcreditcardprovider.VancoUserId.Text.Trim();
            credit.VancoClientID = sqlcreditcardprovider.VancoClientId.Text.Trim();
            credit.VancoPassword = sqlcreditcardprovider.VancoPassword.Text.Trim();
            return credit;
        }
    }
}
