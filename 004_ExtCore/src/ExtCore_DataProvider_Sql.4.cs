/*
 * Builds and runs SQL Server statements for one table, using the descriptor objects held by
 * sqltable. It writes the update-trigger text that logs a header row and then one detail row per
 * column, creates a view over the table's active columns, and drops the table's IX_ indexes and
 * its three TG_ triggers. It also opens a data reader with polling, user cancellation and
 * reconnect-and-retry. The members share state through sqltable (names, descriptors, the current
 * command, reader, SPID and cancel flags) and hand command execution to sqldatabase. Initialize
 * must run first, because every other member dereferences sqltable, and OpenReader expects
 * sqltable.sqldatareader to be null when it is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace ExtCore
{
    public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
    {
        #region Write_Trigger
        public string CreateTrigger_Update_Row(string strCommand, List<ExtCore_DescObj> descriptorList)
        {
            // The key that goes into the header comes from the deleted-row variable of the integer
            // identity descriptor. With an identity column named RowId, the line appended is
            // "SELECT @IDENTITYKEY = @DEL_RowId".
            strCommand = strCommand + "SELECT @IDENTITYKEY = @DEL_" + sqltable.descintegerIdentity.Name + "\n";

            // Create row
            strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateHeader + sqltable.WithRowLock();
            // The four names in this column list pair by position with the VALUES list below: the
            // literal 2, @IDENTITYKEY, the quoted table name and @TRANSACTIONKEY. Reordering one
            // list without the other shifts the values into the wrong columns.
            strCommand += " (";
            strCommand += "CL043173";
            strCommand += ",CL043172";
            strCommand += ",CL043171";
            strCommand += ",CL043170";
            strCommand += ") VALUES ";
            strCommand += "("; // Open
            strCommand += "2"; // Action Type
            strCommand += ",@IDENTITYKEY"; // Primary Key
            strCommand = strCommand + ",'" + sqltable.TableName + "'"; // Table Name
            strCommand += ",@TRANSACTIONKEY"; // Transaction key
            strCommand += ")\n"; // Close

            // @@IDENTITY returns the last identity value generated in the session. It is read
            // directly after the header insert, so @HEADERKEY holds that header's key and every
            // detail insert below links back to it.
            strCommand += "DECLARE @HEADERKEY int\n";
            strCommand += "SET @HEADERKEY = @@IDENTITY\n";

            // For every column, create a row if fields differ
            for (int i = 0; i < descriptorList.Count; i++)
            {
                ExtCore_DescObj descobj = descriptorList[i];

                // Descriptors that are retired, legacy or carry any derivation get no detail
                // insert, so changes to them are never logged.
                if (descobj.Retired || descobj.Legacy)
                {
                    continue;
                }
                if (descobj.Derivation != null)
                {
                    continue;
                }
                if (descobj.Handler_GetDerivation != null)
                {
                    continue;
                }
                if (descobj.Handler_GetDerivationAdditional != null)
                {
                    continue;
                }
                // One specific column id is left out of the audit, whatever its type.
                if (descobj.ColumnId == 56446)
                {
                    continue;
                }
                // Every branch below emits the same statement, "IF UPDATE (col) INSERT <detail
                // table> (...) SELECT 'col', old, new, @HEADERKEY". The branches differ only in
                // how old and new values are turned into text. T-SQL's UPDATE(col) is true
                // whenever the column appears in the UPDATE's SET list, so a detail row is written
                // even when the assigned value equals the old one.
                if (descobj is ExtCore_DescXml)
                {
                    ExtCore_DescXml desc = (ExtCore_DescXml)descobj;
                    strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand += " (";
                    strCommand += "CL043157";
                    strCommand += ",CL043160";
                    strCommand += ",CL043158";
                    strCommand += ",CL043165";
                    strCommand += ") SELECT "; // Close
                    strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                    // XML values are converted to VARCHAR(MAX), so they are not limited to the 255
                    // characters the other typed branches use.
                    strCommand = strCommand + ",CONVERT(VARCHAR(MAX),@DEL_" + descobj.Name + ")"; // Column Old Value
                    strCommand = strCommand + ",CONVERT(VARCHAR(MAX),@INS_" + descobj.Name + ")"; // Column New Value
                    strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                }
                else if (descobj is ExtCore_DescString)
                {
                    // Encrypted strings go through CONVERT to VARCHAR(255), while plain strings in
                    // the else branch are inserted as stored.
                    if (((ExtCore_DescString)descobj).Encrypt)
                    {
                        strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                        strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                        strCommand += " (";
                        strCommand += "CL043157";
                        strCommand += ",CL043160";
                        strCommand += ",CL043158";
                        strCommand += ",CL043165";
                        strCommand += ") SELECT "; // Close
                        strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                        strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descobj.Name + ")"; // Column Old Value
                        strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descobj.Name + ")"; // Column New Value
                        strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                    }
                    else
                    {
                        strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                        strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                        strCommand += " (";
                        strCommand += "CL043157";
                        strCommand += ",CL043160";
                        strCommand += ",CL043158";
                        strCommand += ",CL043165";
                        strCommand += ") SELECT "; // Close
                        strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                        // Plain strings are not converted; the raw @DEL_ and @INS_ values go
                        // straight into the old-value and new-value columns.
                        strCommand = strCommand + ",@DEL_" + descobj.Name; // Column Old Value
                        strCommand = strCommand + ",@INS_" + descobj.Name; // Column New Value
                        strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                    }
                }
                else if (descobj is ExtCore_DescBool)
                {
                    ExtCore_DescBool desc = (ExtCore_DescBool)descobj;
                    strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand += " (";
                    strCommand += "CL043157";
                    strCommand += ",CL043160";
                    strCommand += ",CL043158";
                    strCommand += ",CL043165";
                    strCommand += ") SELECT "; // Close
                    strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descobj.Name + ")"; // Column Old Value
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descobj.Name + ")"; // Column New Value
                    strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                }
                else if (descobj is ExtCore_DescDecimal)
                {
                    ExtCore_DescDecimal desc = (ExtCore_DescDecimal)descobj;
                    strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand += " (";
                    strCommand += "CL043157";
                    strCommand += ",CL043160";
                    strCommand += ",CL043158";
                    strCommand += ",CL043165";
                    strCommand += ") SELECT "; // Close
                    strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                    // Decimals are the only type that passes a style argument (128) to CONVERT;
                    // every other branch uses CONVERT's default style.
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descobj.Name + ",128)"; // Column Old Value
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descobj.Name + ",128)"; // Column New Value
                    strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                }
                else if (descobj is ExtCore_DescInteger)
                {
                    ExtCore_DescInteger desc = (ExtCore_DescInteger)descobj;
                    strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand += " (";
                    strCommand += "CL043157";
                    strCommand += ",CL043160";
                    strCommand += ",CL043158";
                    strCommand += ",CL043165";
                    strCommand += ") SELECT "; // Close
                    strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descobj.Name + ")"; // Column Old Value
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descobj.Name + ")"; // Column New Value
                    strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                }
                else if (descobj is ExtCore_DescLong)
                {
                    ExtCore_DescLong desc = (ExtCore_DescLong)descobj;
                    strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand += " (";
                    strCommand += "CL043157";
                    strCommand += ",CL043160";
                    strCommand += ",CL043158";
                    strCommand += ",CL043165";
                    strCommand += ") SELECT "; // Close
                    strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descobj.Name + ")"; // Column Old Value
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descobj.Name + ")"; // Column New Value
                    strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                }
                else if (descobj is ExtCore_DescDateTime)
                {
                    ExtCore_DescDateTime desc = (ExtCore_DescDateTime)descobj;
                    strCommand = strCommand + "IF UPDATE (" + descobj.Name + ") ";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand += " (";
                    strCommand += "CL043157";
                    strCommand += ",CL043160";
                    strCommand += ",CL043158";
                    strCommand += ",CL043165";
                    strCommand += ") SELECT "; // Close
                    strCommand = strCommand + "'" + descobj.Name + "'"; // Column Name
                    // Date-times are converted with CONVERT's default style into VARCHAR(255), so
                    // the logged text follows that default format.
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descobj.Name + ")"; // Column Old Value
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descobj.Name + ")"; // Column New Value
                    strCommand += ",@HEADERKEY\n"; // Foreign Key To Parent Obj
                }
                else if (descobj is ExtCore_DescImage)
                {
                    // Omit				
                }
                else
                {
                    // A descriptor type that is not XML, string, bool, decimal, integer, long,
                    // date-time or image stops the whole trigger build. Adding a new descriptor
                    // subclass therefore needs its own branch here.
                    throw new ExtCore_Exception("Program error: unrecognized field type.");
                }
            }

            // The text from CreateTrigger_FetchNextDeleted and then
            // CreateTrigger_FetchNextInserted is appended after all detail inserts for the current
            // row, built from the same descriptor list. The order of these two calls decides the
            // order of that text in the trigger.
            strCommand = CreateTrigger_FetchNextDeleted(strCommand, descriptorList);
            strCommand = CreateTrigger_FetchNextInserted(strCommand, descriptorList);
            return strCommand;
        }
        #endregion
        #region CreateUnattachedDataRow
        /// <summary>
        /// DataTable.NewRow creates a row with the table's schema but does not add it to Rows. The
        /// row is kept in sqltable.drow and filled by CreateDataRow_Detail.
        /// </summary>
        public override void CreateUnattachedDataRow()
        {
            sqltable.drow = dtable.NewRow();
            CreateDataRow_Detail(sqltable);
        }
        #endregion
        #region CreateView
        /// <summary>
        /// Builds "CREATE VIEW &lt;ViewName&gt; (aliases) AS SELECT columns FROM &lt;TableName&gt;"
        /// and runs it on sqlconn. Both loops apply the same filters in the same order, which keeps
        /// the alias list and the select list the same length and aligned. Any change to one loop's
        /// filters must be made in the other, or SQL Server rejects the view for a column-count
        /// mismatch.
        /// </summary>
        public override void CreateView(ExtCore_SqlConn sqlconn)
        {
            string strfield;
            string strCommand = "";
            // The property descriptors are created before GetSequencedFieldList is read, which
            // sets the column order used for both lists.
            sqltable.CreatePropertyDescriptors();

            List<ExtCore_DescObj> descriptorList = sqltable.GetSequencedFieldList();
            // An empty ViewName is rejected before any SQL is built or sent.
            if (sqltable.ViewName == "")
            {
                throw new ExtCore_Exception("View name blank");
            }

            strCommand = "CREATE VIEW " + sqltable.ViewName + " (";
            bool flgFirst = true;

            for (int i = 0; i < descriptorList.Count; i++)
            {
                ExtCore_DescObj descobj = descriptorList[i];

                // Exclude all elements left over from previous table defiinitions
                // that are not used anymore
                if (descobj.Derivation != null)
                {
                    continue;
                }
                if (descobj.Handler_GetDerivation != null)
                {
                    continue;
                }
                if (descobj.Handler_GetDerivationAdditional != null)
                {
                    continue;
                }

                // These prefix tests run on DisplayName and are case-sensitive, so a name such as
                // "misc_x" is kept while "Misc_x" is dropped.
                if (descobj.DisplayName.StartsWith("Legacy_"))
                {
                    continue;
                }
                else if (descobj.DisplayName.StartsWith("Misc"))
                {
                    continue;
                }
                else if (descobj.DisplayName.StartsWith("Retired_"))
                {
                    continue;
                }
                else if (descobj.DisplayName.StartsWith("Reuse"))
                {
                    continue;
                }
                else if (descobj.Retired)
                {
                    continue;
                }
                else if (descobj.Legacy)
                {
                    continue;
                }

                // These column ids are always left out of the view.
                switch (descobj.ColumnId)
                {
                    case 9894:
                    case 9895:
                    case 10566:
                    case 11076:
                    case 11253:
                    case 11255:
                    case 42301:
                    case 43353:
                    case 43358:
                    case 43530:
                        {
                            continue;
                        }
                    default:
                        {
                            // flgFirst changes only when a column is actually written, so skipped
                            // descriptors leave no stray comma. For example, with columns A,
                            // skipped B and C, the result is "(A,C".
                            if (!flgFirst)
                            {
                                strCommand = strCommand + ",";
                            }
                            flgFirst = false;
                            strfield = descobj.DisplayName;
                            // Only the names listed here are renamed. They are matched in lower
                            // case, and the suffix is added to the original spelling, so "Group"
                            // becomes "Group_not_SQL_keyword". Any other reserved word passes
                            // through unchanged.
                            switch (strfield.ToLower())
                            {
                                case "alter":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "group":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "inner":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "outer":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "table":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "create":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "select":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "update":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "drop":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "from":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "into":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "join":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "user":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "view":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "identity":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "key":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "set":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                                case "updatetext":
                                    {
                                        strfield = strfield + "_not_SQL_keyword";
                                        break;
                                    }
                            }

                            // Slashes are not allowed in the alias, so "In/Out" becomes "In_Out".
                            // No other character is altered.
                            strfield = strfield.Replace("/", "_");
                            strCommand = strCommand + strfield;
                            break;
                        }
                }
            }
            // The second pass writes the select list. It must skip exactly what the first pass
            // skipped.
            strCommand = strCommand + ") AS SELECT ";
            flgFirst = true;
            for (int i = 0; i < descriptorList.Count; i++)
            {
                ExtCore_DescObj descobj = descriptorList[i];

                // Exclude all elements left over from previous table defiinitions
                // that are not used anymore
                if (descobj.Derivation != null)
                {
                    continue;
                }
                if (descobj.Handler_GetDerivation != null)
                {
                    continue;
                }
                if (descobj.Handler_GetDerivationAdditional != null)
                {
                    continue;
                }

                if (descobj.DisplayName.StartsWith("Legacy_"))
                {
                    continue;
                }
                else if (descobj.DisplayName.StartsWith("Misc"))
                {
                    continue;
                }
                else if (descobj.DisplayName.StartsWith("Retired_"))
                {
                    continue;
                }
                else if (descobj.DisplayName.StartsWith("Reuse"))
                {
                    continue;
                }
                else if (descobj.Retired)
                {
                    continue;
                }
                else if (descobj.Legacy)
                {
                    continue;
                }

                switch (descobj.ColumnId)
                {
                    case 9894:
                    case 9895:
                    case 10566:
                    case 11076:
                    case 11253:
                    case 11255:
                    case 42301:
                    case 43353:
                    case 43358:
                    case 43530:
                        {
                            continue;
                        }
                    default:
                        {
                            if (!flgFirst)
                            {
                                strCommand = strCommand + ",";
                            }
                            flgFirst = false;
                            // The select list uses the stored column Name while the alias list
                            // uses DisplayName, so the view shows display names over the physical
                            // columns.
                            strCommand = strCommand + descobj.Name;
                            break;
                        }
                }
            }
            strCommand = strCommand + " FROM " + sqltable.TableName;
            sqldatabase.ExecuteNonQuery(sqlconn, strCommand);
        }
        #endregion
        #region DeleteDataTable
        /// <summary>
        /// Only datalistsql is cleared. dtable and dset stay as they are, so
        /// GetDataTableCreatedStatus still returns true afterwards.
        /// </summary>
        public override void DeleteDataTable()
        {
            this.datalistsql = null;
        }
        #endregion
        #region DeleteIndexes
        /// <summary>
        /// Looks up the table's object id in sysobjects (type 'U', matching name), then loads that
        /// object's index rows whose names match LIKE 'IX_%' and drops each one through
        /// SqlDropIndex. IndexesCreated is cleared only after the loop finishes; an exception on
        /// any drop leaves the flag unchanged, and the indexes dropped before it stay dropped.
        /// </summary>
        public override void DeleteIndexes(ExtCore_SqlConn sqlconn)
        {
            ExtCore_SqlTable_SysObjects sqlsysobjects = new ExtCore_SqlTable_SysObjects(context, sqldatabase);
            sqlsysobjects.SelectColumn(sqlsysobjects.Name);
            sqlsysobjects.SelectColumn(sqlsysobjects.id);
            sqlsysobjects.SelectColumn(sqlsysobjects.xtype);
            sqlsysobjects.AltWhere(sqlsysobjects.xtype, "=", "U");
            sqlsysobjects.AltWhereAnd(sqlsysobjects.Name, "=", sqltable.TableName);
            // SqlRead reads the single matching sysobjects row. The check below throws "BUG" when
            // the name read differs from the table name.
            sqlsysobjects.SqlRead(sqlconn);

            // Debug
            if (sqlsysobjects.Name.Text != sqltable.TableName)
            {
                throw new ExtCore_Exception("BUG");
            }

            int intparent;
            intparent = sqlsysobjects.id.Data;

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - intparent = " + intparent.ToString());

            ExtCore_SqlTable_SysIndexes sqlsysindexes;
            sqlsysindexes = new ExtCore_SqlTable_SysIndexes(context, sqldatabase);
            sqlsysindexes.SelectColumn(sqlsysindexes.object_id);
            sqlsysindexes.SelectColumn(sqlsysindexes.name);
            sqlsysindexes.AltWhere(sqlsysindexes.object_id, "=", intparent);
            // In LIKE, an underscore matches any single character, so a name such as "IXA1" also
            // matches this filter. The StartsWith("IX_") check in the loop then throws "BUG"
            // before that index is dropped.
            sqlsysindexes.AltWhereAnd(sqlsysindexes.name, " LIKE ", "IX_%");
            sqlsysindexes.SqlLoad(sqlconn);

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - rows = " + sqlsysindexes.dtable.Rows.Count.ToString());

            // GetData(k) loads row k into the column objects, so the object_id and name read below
            // belong to that row.
            for (int k = 0; k < sqlsysindexes.dtable.Rows.Count; k++)
            {
                sqlsysindexes.GetData(k);

                // Debug
                if (sqlsysindexes.object_id.Data != intparent)
                {
                    throw new ExtCore_Exception("BUG");
                }

                // This log line prints the table's name and type from sqlsysobjects, not the
                // index; the index name is logged after the drop.
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - sqlsysobjects.name = " + sqlsysobjects.Name.Text + ", type= " + sqlsysobjects.xtype.Text);

                // Debug
                if (!sqlsysindexes.name.Text.StartsWith("IX_"))
                {
                    throw new ExtCore_Exception("BUG");
                }
                SqlDropIndex(sqlconn, sqlsysindexes.name.Text);

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - index \"" + sqlsysindexes.name.Text + "\" deleted");
            }
            sqltable.IndexesCreated = false;
        }
        #endregion
        #region DeleteTrigger
        /// <summary>
        /// Drops the insert, update and delete triggers in that order. Each drop swallows its own
        /// error, so a missing trigger does not stop the others.
        /// </summary>
        public override void DeleteTrigger_All(ExtCore_SqlConn sqlconn)
        {
            DeleteTrigger_Insert(sqlconn);
            DeleteTrigger_Update(sqlconn);
            DeleteTrigger_Delete(sqlconn);
        }
        public override void DeleteTrigger_Delete(ExtCore_SqlConn sqlconn)
        {
            try
            {
                // Trigger names follow the pattern TG_<kind>_<TableName>. Any exception, including
                // one for a trigger that does not exist, is swallowed, so this never throws.
                string strCommand = "DROP TRIGGER TG_Delete_" + sqltable.TableName;
                SqlExecuteNonQuery(sqlconn, strCommand);
            }
            catch (Exception)
            {
                // Don't know if drop statement is supported so just ignore
            }
        }
        public override void DeleteTrigger_Insert(ExtCore_SqlConn sqlconn)
        {
            try
            {
                string strCommand = "DROP TRIGGER TG_Insert_" + sqltable.TableName;
                SqlExecuteNonQuery(sqlconn, strCommand);
            }
            catch (Exception)
            {
                // Don't know if drop statement is supported so just ignore
            }
        }
        public override void DeleteTrigger_Update(ExtCore_SqlConn sqlconn)
        {
            try
            {
                string strCommand = "DROP TRIGGER TG_Update_" + sqltable.TableName;
                SqlExecuteNonQuery(sqlconn, strCommand);
            }
            catch (Exception)
            {
                // Don't know if drop statement is supported so just ignore
            }
        }
        #endregion
        #region DeleteTriggers
        public override void DeleteTriggers(ExtCore_SqlConn sqlconn)
        {
            DeleteTrigger_All(sqlconn);
        }
        #endregion
        #region DeleteTriggersAndIndexes
        /// <summary>
        /// Triggers are dropped before indexes. If DeleteIndexes then throws, the triggers are
        /// already gone.
        /// </summary>
        public override void DeleteTriggersAndIndexes(ExtCore_SqlConn sqlconn)
        {
            DeleteTriggers(sqlconn);
            DeleteIndexes(sqlconn);
        }
        #endregion
        #region GetCommand
        public SqlCommand GetCommand(ExtCore_SqlConn sqlconn)
        {
            return sqldatabase.GetCommand(sqlconn);
        }
        #endregion
        #region GetCommand
        public SqlCommand GetCommand(ExtCore_SqlConn sqlconn, string strCommand)
        {
            return sqldatabase.GetCommand(sqlconn, strCommand);
        }
        #endregion
        #region GetDataTable
        public override System.Object GetDataTable()
        {
            return dtable;
        }
        #endregion
        #region GetDataTableCreatedStatus
        /// <summary>
        /// Reports true whenever dtable is set, whatever its contents; an empty table still counts
        /// as created.
        /// </summary>
        public override bool GetDataTableCreatedStatus()
        {
            if (dtable == null)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region GetDataTable
        public override System.Object GetDset()
        {
            return dset;
        }
        #endregion
        #region GetIdentity
        public override decimal GetIdentity(ExtCore_SqlConn sqlconn)
        {
            object objvalue;
            Type type;
            decimal decvalue;
            decvalue = 0;
            if (sqltable.sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                if (sqltable.desclongIdentity != null)
                {
                    return sqltable.RecordIDLarge;
                }

                return sqltable.RecordID;
            }

            objvalue = sqltable.sqldatabase.ExecuteScalar(sqlconn, "SELECT @@IDENTITY");
            if (objvalue is int)
            {
                decvalue = (int)objvalue;
            }
            else
            {
                type = objvalue.GetType();
                throw new ExtCore_Exception("Unexpected object type = \"" + type.ToString() + "\"");
            }
            return decvalue;
        }
        #endregion
        #region GetReuseCommand
        public SqlCommand GetReuseCommand(ExtCore_SqlConn sqlconn)
        {
            return sqldatabase.GetReuseCommand(sqlconn);
        }
        #endregion
        #region Initialize
        /// <summary>
        /// Must run before any other member, since each one reads sqltable. It also marks the table
        /// as served by the Sql provider.
        /// </summary>
        public override void Initialize(ExtCore_SqlTable sqltableParm)
        {
            sqltable = sqltableParm;
            sqltable.ProviderType = ExtCore_ProviderType.Sql;
        }
        #endregion
        #region LockPrimaryConnection.
        /// <summary>
        /// Throws with the table's display name and table name when no database is attached.
        /// Otherwise sqldatabase may replace sqlconn through the ref parameter.
        /// </summary>
        public override void LockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
        {
            if (sqldatabase == null)
            {
                throw new ExtCore_Exception(" sqldatabase=null Title=" + sqltable.DisplayName + " Table=" + sqltable.TableName);
            }

            sqldatabase.LockPrimaryConnection(ref sqlconn);
        }
        #endregion
        #region OpenConnection
        /// <summary>
        /// The last two arguments are always passed as null and false.
        /// </summary>
        public override ExtCore_SqlConn OpenConnection(SqlConnectionType connectionType, SqlConnectionUsage connectionUsage, bool flgConditional)
        {
            return sqldatabase.OpenConnection(connectionType, connectionUsage, flgConditional, null, false);
        }
        #endregion
        #region OpenReader
        /// <summary>
        /// Opens sqltable.sqldatareader for the table's select statement. In a SqlProc context it
        /// hands off to OpenReader_SqlProc, and for a Dynamic connection to OpenReader_Bulk.
        /// Otherwise it builds the command, makes sure the connection is open, and then polls
        /// ExecuteReaderAsync until it finishes, a cancel kills the server process, or a failure
        /// occurs. A failure while the connection is still Open is rethrown; any other connection
        /// state leads to a reconnect and a new attempt.
        /// </summary>
        public override void OpenReader(ExtCore_SqlConn sqlconn)
        {
            // The cast runs before the null check and before the SqlProc and bulk hand-offs. A
            // null sqlconn still reaches the check below, but a non-null connection of another
            // type throws InvalidCastException here.
            ExtCore_SqlConnection sqlconnection = (ExtCore_SqlConnection)sqlconn;

            int intretrycount;
            int intwaitinterval;
            bool flg;

            intretrycount = 0;
            // The first wait uses InitialWaitIntervalForOpenReader. After any wait that ends
            // unfinished, the interval drops to 10 ms and is never reset, so retries also poll
            // every 10 ms.
            intwaitinterval = sqltable.InitialWaitIntervalForOpenReader;


            // flg becomes true once the server process has been killed because of a cancel. At the
            // end this discards the command and reader instead of keeping them.
            flg = false;

            if (sqlconn == null)
            {
                throw new ExtCore_Exception("sqlconn = null");
            }

            if (context.global.IsSqlProc)
            {
                OpenReader_SqlProc(sqlconn);
                return;
            }

            if (sqlconn.ConnectionType == SqlConnectionType.Dynamic)
            {
                OpenReader_Bulk(sqlconn);
                return;
            }

            // A reader left open by an earlier call must be closed and cleared before this runs.
            if (sqltable.sqldatareader != null)
            {
                throw new ExtCore_Exception("sqldatareader not null");
            }

            if (sqldatabase == null)
            {
                throw new ExtCore_Exception("sqldatabase missing.");
            }


            // If building the select or the command fails, sqltable.sqlcommand is cleared and the
            // original exception is rethrown with its stack trace kept.
            try
            {
                sqltable.SetSqlSelect();

                sqltable.sqlcommand = sqldatabase.GetReuseCommand(sqlconn);
                sqltable.sqlcommand.CommandText = sqltable.strSql;


                if (sqltable.sqlparmlistWhere != null)
                {
                    sqltable.sqlparmlistWhere.SetCommandParameters(sqltable.sqlcommand);
                }
            }
            catch (Exception thr)
            {
                sqltable.sqlcommand = null;
                ExceptionDispatchInfo.Capture(thr).Throw();
            }

            try
            {
                // Dynamic and SqlProc connections are never reopened here. Any other closed
                // connection is reconnected before the first attempt.
                if (!sqlconn.IsOpen())
                {
                    if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                    {
                        throw new SqlConnectionNotOpenException(context, "Sql connection not open");
                    }
                    sqltable.sqldatabase.Reconnect(sqlconn);
                }
            }
            catch (Exception thr)
            {
                sqltable.sqlcommand = null;
                ExceptionDispatchInfo.Capture(thr).Throw();
            }

            try
            {
                // Each pass is one attempt. intretrycount appears only in the log messages, and no
                // retry limit is set here.
                while (true)
                {
                    intretrycount = intretrycount + 1;

                    DateTime datetimeExecuteReader;
                    // The elapsed-time measurement started here is closed only when a reader is
                    // obtained.
                    sqldatabase.ElapsedTimeOpen(out datetimeExecuteReader);
                    Task<SqlDataReader> task;
                    task = sqldatabase.ExecuteReaderAsync(sqlconn, sqltable.sqlcommand);
                    try
                    {
                        bool flgKill = false;
                        while (true)
                        {
                            try
                            {
                                // Task.Wait(int) returns false on timeout and throws
                                // AggregateException when the task faults or is canceled. A fault
                                // is rewrapped as an ExtCore_Exception built from the inner
                                // exception's message, which then takes the general catch below.
                                task.Wait(intwaitinterval);
                            }
                            catch (Exception thr)
                            {
                                if (task.Exception != null)
                                {
                                    throw new ExtCore_Exception(task.Exception.InnerException.Message + "\n" + task.Exception.InnerException.Message);
                                }
                                ExceptionDispatchInfo.Capture(thr).Throw();
                            }
                            // Only RanToCompletion leaves the polling loop normally; any other
                            // finished status throws.
                            if (task.IsCompleted)
                            {
                                switch (task.Status)
                                {
                                    case TaskStatus.RanToCompletion:
                                        {
                                            break;
                                        }
                                    default:
                                        {
                                            throw new ExtCore_Exception((string)null);
                                        }
                                }
                                break;
                            }

                            // Task not completed
                            intwaitinterval = 10;  // 10 ms
                            // DoEvents lets the caller's message loop run between the 10 ms polls.
                            if (sqltable.DoEvents)
                            {
                                context.global.DoEvents();
                            }

                            // With no progress control set, no cancel is checked and the loop
                            // waits until the task finishes.
                            if (sqltable.ProgressControlSet == null)
                            {
                                continue;
                            }

                            // Check for progress bar cancel
                            if (sqltable.CancelLoad)
                            {
                                if (sqltable.SPID == 0)
                                {
                                    continue;
                                }
                                sqltable.SqlKill(sqltable.SPID);
                                flg = true;
                                break;
                            }

                            // Check for user interface cancel
                            if (sqltable.ProgressControlSet.CancelFlag)
                            {
                                if (sqltable.SPID == 0)
                                {
                                    continue;
                                }
                                flgKill = true;
                                break;
                            }
                        }

                        if (flgKill)
                        {
                            // Sql Server must be killed because it cannot be cancelled.
                            // Otherwise, if attached to a DataGrid, it will lock up the DataGrid with an outstanding
                            // DataFillManager spid.
                            sqltable.SqlKill(sqltable.SPID);
                            flg = true;
                        }
                    }
                    catch (SqlException thr)
                    {
                        // Once a kill has happened (flg true), this handler does nothing and
                        // control goes on to read task.Result. Otherwise it cancels the command,
                        // logs a Broken connection, rethrows if the connection is still Open, and
                        // else closes it and reconnects for another attempt.
                        if (!flg)
                        {
                            try
                            {
                                sqltable.sqlcommand.Cancel();
                            }
                            catch (Exception) { }


                            if (sqlconnection.sqlconnectionNative.State == ConnectionState.Broken)
                            {
                                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "\nsqlconn.State = Broken\nException:" + thr.GetMessage());
                            }

                            if (sqlconnection.sqlconnectionNative.State == ConnectionState.Open)
                            {
                                throw thr;
                            }

                            sqlconn.Close();

                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), " - reconnecting, dbsource =" + sqldatabase.DatabaseNameProperty + " - attempt: " + intretrycount.ToString());

                            if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                            {
                                ExceptionDispatchInfo.Capture(thr).Throw();
                            }
                            sqldatabase.Reconnect(sqlconn);
                            continue;
                        }
                    }
                    catch (Exception thr)
                    {
                        try
                        {
                            sqltable.sqlcommand.Cancel();
                        }
                        catch (Exception) { }

                        if (sqlconnection.sqlconnectionNative.State == ConnectionState.Broken)
                        {
                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "\nsqlconn.State = Broken\nException:" + thr.GetMessage());
                        }

                        if (sqlconnection.sqlconnectionNative.State == ConnectionState.Open)
                        {
                            throw thr;
                        }

                        sqlconn.Close();

                        ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), " - reconnecting, dbsource =" + sqldatabase.DatabaseNameProperty + " - attempt: " + intretrycount.ToString());
                        if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                        {
                            ExceptionDispatchInfo.Capture(thr).Throw();
                        }

                        sqldatabase.Reconnect(sqlconn);
                        continue;
                    }

                    try
                    {
                        // task.Result blocks until the task finishes, so this also waits after a
                        // kill. If the killed query ends in error, that error takes the same
                        // rethrow-or-reconnect path as the handlers above.
                        sqltable.sqldatareader = task.Result;
                        sqldatabase.ElapsedTimeClose(datetimeExecuteReader);
                        break;
                    }
                    catch (Exception thr)
                    {
                        try
                        {
                            sqltable.sqlcommand.Cancel();
                        }
                        catch (Exception) { }

                        if (sqlconnection.sqlconnectionNative.State == ConnectionState.Broken)
                        {
                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "\nsqlconn.State = Broken\nException:" + thr.GetMessage());
                        }

                        if (sqlconnection.sqlconnectionNative.State == ConnectionState.Open)
                        {
                            throw thr;
                        }

                        sqlconn.Close();

                        ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), " - reconnecting, dbsource =" + sqldatabase.DatabaseNameProperty + " - attempt: " + intretrycount.ToString());

                        if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                        {
                            ExceptionDispatchInfo.Capture(thr).Throw();
                        }

                        sqldatabase.Reconnect(sqlconn);
                        continue;
                    }
                }
            }
            catch (Exception thr)
            {
                try
                {
                    if (sqltable.sqlcommand != null)
                    {
                        sqltable.sqlcommand.Cancel();
                    }
                }
                catch (Exception) { }

                sqltable.sqlcommand = null;

                if (sqltable.sqldatareader != null)
                {
                    try
                    {
                        sqltable.sqldatareader.Close();
                        sqltable.sqldatareader.Dispose();
                    }
                    catch (Exception) { }
                    sqltable.sqldatareader = null;
                }
                ExceptionDispatchInfo.Capture(thr).Throw();
            }

            // After a kill, the command is canceled and the reader closed and both are cleared, so
            // the caller finds sqltable.sqldatareader null rather than a partial reader.
            if (flg)
            {
                try
                {
                    sqltable.sqlcommand.Cancel();
                }
                catch (Exception) { }

                sqltable.sqlcommand = null;

                try
                {
                    sqltable.sqldatareader.Close();
                    sqltable.sqldatareader.Dispose();
                }
                catch (Exception) { }
                sqltable.sqldatareader = null;
            }
            else
            {
                // On success, the stack trace of this call is stored on
                // sqldatabase.OpenReaderStackTrace, recording where the current reader was opened.
                sqldatabase.OpenReaderStackTrace = new ExtCore_StackTrace(context);
            }
        }

        #endregion
    }
}
