/*
 * Builds and installs T-SQL audit triggers for the table held in sqltable, one each for DELETE,
 * INSERT and UPDATE. Each public CreateTrigger_* entry point prepares the descriptors, calls a
 * drop method for the old trigger, and then builds one script. That script checks the session's
 * transaction status, declares one variable per auditable column, and walks the deleted and/or
 * inserted pseudo-table with a cursor, writing a header row plus one detail row per non-empty
 * value for each row. The helpers each take the script built so far and return it with their own
 * text appended, so the order of calls is the order of the resulting SQL.
 * CreateTrigger_SelectColumns and both FETCH builders apply the same filter to the same list,
 * which keeps the cursor's columns and the FETCH INTO variables aligned position by position.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ExtCore {
    public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider {

        public string CreateTrigger_DeclareInsertedVariables(string strCommand, List<ExtCore_DescObj> descriptorList) {
            // Property descriptors must already exist on sqltable; the CreateTrigger_* entry
            // points call sqltable.CreatePropertyDescriptors before reaching here.
            if (!sqltable.PropertyDescriptorsCreated)
                throw new ExtCore_Exception("");
            string strAppend;
            ExtCore_DescString strDescriptor;
            ExtCore_DescDecimal decimalDescriptor;
            ExtCore_DescObj descriptor;
            for (int descriptorIndex = 0; descriptorIndex<descriptorList.Count; descriptorIndex++) {
                descriptor = descriptorList[descriptorIndex];
                if (descriptor.Retired==false && descriptor.Legacy==false && descriptor.Derivation==null && descriptor.Handler_GetDerivation==null && descriptor.Handler_GetDerivationAdditional==null) {
                    strAppend = "DECLARE @INS_" + descriptor.Name + " ";
                    // The type tests run top to bottom and stop at the first match, so a
                    // descriptor matching more than one type takes the earliest branch; Xml is
                    // tested before String.
                    if (descriptor is ExtCore_DescXml) {
                        _ = (ExtCore_DescXml) descriptor;
                        strAppend = strAppend + "xml";
                    } else if (descriptor is ExtCore_DescString) {
                        strDescriptor = (ExtCore_DescString) descriptor;
                        // String width is bucketed by MaxLength: above 8000 gives varchar(max),
                        // 256 to 8000 gives varchar(8000), and up to 255 gives varchar(255). A
                        // MaxLength of 300 therefore gives varchar(8000).
                        if (strDescriptor.MaxLength>8000)
                            strAppend = strAppend + "varchar(max)";
                        else if (strDescriptor.MaxLength>255)
                            strAppend = strAppend + "varchar(8000)";
                        else
                            strAppend = strAppend + "varchar(255)";
                    } else if (descriptor is ExtCore_DescBool) {
                        _ = (ExtCore_DescBool) descriptor;
                        strAppend = strAppend + "bit";
                    } else if (descriptor is ExtCore_DescDecimal) {
                        decimalDescriptor = (ExtCore_DescDecimal) descriptor;
                        // Up to four decimal places use the money type; more places use an
                        // explicit decimal, so Precision 18 with DecimalPositions 6 gives
                        // decimal(18,6).
                        if (decimalDescriptor.DecimalPositions<=4)
                            strAppend = strAppend + "money";
                        else
                            strAppend = strAppend + "decimal(" + decimalDescriptor.Precision.ToString() + "," + decimalDescriptor.DecimalPositions.ToString() + ")";
                    } else if (descriptor is ExtCore_DescInteger) {
                        _ = (ExtCore_DescInteger) descriptor;
                        strAppend = strAppend + "int";
                    } else if (descriptor is ExtCore_DescLong) {
                        _ = (ExtCore_DescLong) descriptor;
                        strAppend = strAppend + "bigint";
                    } else if (descriptor is ExtCore_DescDateTime) {
                        _ = (ExtCore_DescDateTime) descriptor;
                        strAppend = strAppend + "datetime";
                    } else if (descriptor is ExtCore_DescImage) {
                        _ = (ExtCore_DescImage) descriptor;
                        // Image columns get no variable; continue skips the append below, and the
                        // select and fetch builders also leave image columns out.
                        continue;
                    } else
                        throw new ExtCore_Exception("unknown descriptor type, description = "+descriptor.DebugName);
                    strCommand = strCommand + strAppend + "\n";
                }
            }
            return strCommand;
        }

        /// <summary>
        /// Regenerates the delete audit trigger TG_Delete_&lt;TableName&gt;. It walks the deleted
        /// pseudo-table with DeletedCursor and, for each removed row, writes a header row and
        /// detail rows holding the old values. The finished script goes out in one
        /// SqlExecuteNonQuery call, so if a helper throws while it is built, the CREATE is never
        /// sent.
        /// </summary>
        public override void CreateTrigger_Delete(ExtCore_SqlConn sqlconn) {
            // Builds the descriptors before anything reads them;
            // CreateTrigger_DeclareInsertedVariables throws when PropertyDescriptorsCreated is
            // false.
            sqltable.CreatePropertyDescriptors();
            // Every helper reads this one list in this sequence, so the cursor's SELECT order and
            // the FETCH INTO variable order come out the same.
            List<ExtCore_DescObj> descriptorList = sqltable.GetSequencedFieldList();
            // Runs before CREATE TRIGGER is sent, because SQL Server rejects creating a trigger
            // whose name already exists.
            DeleteTrigger_Delete(sqlconn);
            string strCommand = "";
            strCommand = strCommand + "CREATE TRIGGER TG_Delete_" + sqltable.TableName + " ON " + sqltable.TableName;
            strCommand += " FOR DELETE AS\n";
            strCommand += "DECLARE @IDENTITYKEY int\n";
            strCommand += "DECLARE @TRANSACTIONKEY bigint\n";
            // The transaction key is read from the first 8 bytes of the session's CONTEXT_INFO and
            // cast to bigint, so the key must be stored there before the table is changed.
            strCommand += "SET @TRANSACTIONKEY = CAST (SUBSTRING (CONTEXT_INFO (), 1, 8) AS bigint)\n";
            strCommand += "DECLARE @TRANSACTIONSTATUS int\n";
            // Looks up the status of that transaction in the UpdateTransaction table by its key.
            strCommand = strCommand + "SELECT @TRANSACTIONSTATUS = CL043196 FROM " + ExtCore_TableNames.UpdateTransaction + " WHERE CL043154 = @TRANSACTIONKEY\n";
            // The integer value of TransactionInProcess is written into the script as a literal,
            // and any other status raises the error below.
            strCommand = strCommand + "IF @TRANSACTIONSTATUS <> " + ((int) ExtCore_TransactionStatus.TransactionInProcess).ToString() + "\n";
            strCommand += "   RAISERROR ('SQL transaction is not open for processing', 11, 1)\n";
            // The variables must be declared before the cursor and the FETCH that fill them.
            strCommand = CreateTrigger_DeclareDeletedVariables(strCommand, descriptorList);
            // The cursor's SELECT list and the later FETCH INTO list come from the same descriptor
            // list and filter, which keeps column n mapped to variable n.
            strCommand += "DECLARE DeletedCursor CURSOR FOR SELECT ";
            strCommand = CreateTrigger_SelectColumns(strCommand, descriptorList);
            strCommand += " FROM deleted\n";
            strCommand = strCommand + "OPEN DeletedCursor\n";
            // A first FETCH sets @@FETCH_STATUS before the loop starts; the row body ends with
            // another FETCH, which moves the loop on to the next row.
            strCommand = CreateTrigger_FetchNextDeleted(strCommand, descriptorList);
            strCommand = strCommand + "WHILE @@FETCH_STATUS = 0\n";
            strCommand += "BEGIN\n";
            strCommand = CreateTrigger_Delete_Row(strCommand, descriptorList);
            strCommand = strCommand + "END\n";
            strCommand = strCommand + "CLOSE DeletedCursor\n";
            strCommand = strCommand + "DEALLOCATE DeletedCursor\n";
            // Sends the whole CREATE TRIGGER script as a single batch on the given connection.
            SqlExecuteNonQuery(sqlconn, strCommand);
        }

        public string CreateTrigger_Delete_Row(string strCommand, List<ExtCore_DescObj> descriptorList) {
            // The row's identity value is taken from the @DEL_ variable named after
            // sqltable.descintegerIdentity.
            strCommand = strCommand + "SELECT @IDENTITYKEY = @DEL_" + sqltable.descintegerIdentity.Name + "\n";
            // The header's first value is 3 here, where the insert trigger writes 1; then come the
            // row identity, the table name as a quoted literal and the transaction key. Whatever
            // WithRowLock returns is placed directly after the table name.
            strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateHeader + sqltable.WithRowLock();
            strCommand = strCommand + " (";
            strCommand = strCommand + "CL043173";
            strCommand = strCommand + ",CL043172";
            strCommand = strCommand + ",CL043171";
            strCommand = strCommand + ",CL043170";
            strCommand = strCommand + ") VALUES ";
            strCommand = strCommand + "(";
            strCommand = strCommand + "3";
            strCommand = strCommand + ",@IDENTITYKEY";
            strCommand = strCommand + ",'" + sqltable.TableName + "'";
            strCommand = strCommand + ",@TRANSACTIONKEY";
            strCommand = strCommand + ")\n";
            // A DECLARE inside the WHILE body is allowed in T-SQL because a variable's scope is
            // the whole batch; the SET below gives it a fresh value on every row.
            strCommand = strCommand + "DECLARE @HEADERKEY int\n";
            // @@IDENTITY holds the last identity value generated in the session, here the one from
            // the header insert just above, and it links each detail row to its header.
            strCommand = strCommand + "SET @HEADERKEY = @@IDENTITY\n";
            ExtCore_DescObj descriptor;
            for (int descriptorIndex = 0; descriptorIndex<descriptorList.Count; descriptorIndex++) {
                descriptor = descriptorList[descriptorIndex];
                // Columns excluded from auditing, plus the column with ColumnId 56446, get no
                // detail row.
                if (descriptor.Retired || descriptor.Legacy || descriptor.Derivation!=null || descriptor.Handler_GetDerivation!=null || descriptor.Handler_GetDerivationAdditional!=null || descriptor.ColumnId==56446)
                { } // no update detail for these descriptors
                else if (descriptor is ExtCore_DescXml) {
                    _ = (ExtCore_DescXml) descriptor;
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043160";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    // Xml is converted to VARCHAR(MAX), so its value is not cut at 255 characters
                    // as the VARCHAR(255) conversions of the other types are.
                    strCommand = strCommand + ",CONVERT(VARCHAR(MAX),@DEL_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY";
                    // Xml values are recorded whenever they are not NULL, with no emptiness test.
                    strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + " IS NOT NULL\n";
                } else if (descriptor is ExtCore_DescString) {
                    ExtCore_DescString strDescriptor = (ExtCore_DescString) descriptor;
                    // Encrypted strings pass through CONVERT(VARCHAR(255)) before storing, while
                    // plain strings go in unconverted.
                    if (strDescriptor.Encrypt) {
                        strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                        strCommand = strCommand + " (";
                        strCommand = strCommand + "CL043157";
                        strCommand = strCommand + ",CL043160";
                        strCommand = strCommand + ",CL043165";
                        strCommand = strCommand + ") SELECT ";
                        strCommand = strCommand + "'" + descriptor.Name + "'";
                        strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descriptor.Name + ")";
                        strCommand = strCommand + ",@HEADERKEY";
                        // Under ANSI null handling, a comparison with '' is not true for NULL
                        // either, so both empty and NULL strings are skipped.
                        strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + "<>''\n";
                    } else {
                        strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                        strCommand = strCommand + " (";
                        strCommand = strCommand + "CL043157";
                        strCommand = strCommand + ",CL043160";
                        strCommand = strCommand + ",CL043165";
                        strCommand = strCommand + ") SELECT ";
                        strCommand = strCommand + "'" + descriptor.Name + "'";
                        strCommand = strCommand + ",@DEL_" + descriptor.Name;
                        strCommand = strCommand + ",@HEADERKEY";
                        strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + "<>''\n";
                    }
                } else if (descriptor is ExtCore_DescBool) {
                    _ = (ExtCore_DescBool) descriptor;
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043160";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY";
                    strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + "<>0\n";
                } else if (descriptor is ExtCore_DescDecimal) {
                    _ = (ExtCore_DescDecimal) descriptor;
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043160";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    // Decimal is the only type converted here with style 128 passed to CONVERT.
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descriptor.Name + ",128)";
                    strCommand = strCommand + ",@HEADERKEY";
                    strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + "<>0\n";
                } else if (descriptor is ExtCore_DescInteger) {
                    _ = (ExtCore_DescInteger) descriptor;
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043160";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY";
                    strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + "<>0\n";
                } else if (descriptor is ExtCore_DescLong) {
                    _ = (ExtCore_DescLong) descriptor;
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043160";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY";
                    strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + "<>0\n";
                } else if (descriptor is ExtCore_DescDateTime) {
                    _ = (ExtCore_DescDateTime) descriptor;
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043160";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@DEL_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY";
                    // Datetimes have no zero test; any non-NULL value is recorded.
                    strCommand = strCommand + " WHERE @DEL_" + descriptor.Name + " IS NOT NULL\n";
                } else if (descriptor is ExtCore_DescImage) {
                    _ = (ExtCore_DescImage) descriptor;
                } else
                    throw new ExtCore_Exception("");
            }
            // The next deleted row is fetched last so that @@FETCH_STATUS reflects it when the
            // WHILE test runs again.
            strCommand = CreateTrigger_FetchNextDeleted(strCommand, descriptorList);
            return(strCommand);
        }

        public string CreateTrigger_FetchNextDeleted(string strCommand, List<ExtCore_DescObj> descriptorList) {
            ExtCore_DescObj descriptor;
            // firstTime suppresses the comma before the first variable, so commas appear only
            // between entries.
            bool firstTime = true;
            strCommand = strCommand + "FETCH NEXT FROM DeletedCursor INTO ";
            for (int descriptorIndex = 0; descriptorIndex<descriptorList.Count; descriptorIndex++) {
                descriptor = descriptorList[descriptorIndex];
                if (descriptor.Retired==false && descriptor.Legacy==false && descriptor.Derivation==null && descriptor.Handler_GetDerivation==null && descriptor.Handler_GetDerivationAdditional==null ) {
                    // Only these six types are fetched; an image is skipped and any other
                    // auditable descriptor throws.
                    if (descriptor is ExtCore_DescString || descriptor is ExtCore_DescBool || descriptor is ExtCore_DescDecimal || descriptor is ExtCore_DescInteger || descriptor is ExtCore_DescLong || descriptor is ExtCore_DescDateTime) {
                        if (firstTime)
                            firstTime = false;
                        else
                            strCommand = strCommand + ",";
                        strCommand = strCommand + "@DEL_" + descriptor.Name;
                    } else if (descriptor is ExtCore_DescImage)
                        { }
                    else
                        throw new ExtCore_Exception("");
                }
            }
            // The newline ends the FETCH statement.
            strCommand = strCommand + "\n";
            return strCommand;
        }

        public string CreateTrigger_FetchNextInserted(string strCommand, List<ExtCore_DescObj> descriptorList) {
            ExtCore_DescObj descriptor;
            bool firstTime = true;
            strCommand = strCommand + "FETCH NEXT FROM InsertedCursor INTO ";
            for (int descriptorIndex = 0; descriptorIndex<descriptorList.Count; descriptorIndex++) {
                descriptor = descriptorList[descriptorIndex];
                if (descriptor.Retired==false && descriptor.Legacy==false && descriptor.Derivation==null && descriptor.Handler_GetDerivation==null && descriptor.Handler_GetDerivationAdditional==null) {
                    // Same six fetched types as the deleted fetch and the column list; keep all
                    // three in step.
                    if (descriptor is ExtCore_DescString || descriptor is ExtCore_DescBool || descriptor is ExtCore_DescDecimal || descriptor is ExtCore_DescInteger || descriptor is ExtCore_DescLong || descriptor is ExtCore_DescDateTime) {
                        if (firstTime)
                            firstTime = false;
                        else
                            strCommand = strCommand + ",";
                        strCommand = strCommand + "@INS_" + descriptor.Name;
                    } else if (descriptor is ExtCore_DescImage) {
                    } else
                        throw new ExtCore_Exception("");
                }
            }
            strCommand = strCommand + "\n";
            return strCommand;
        }

        public override void CreateTrigger_Insert(ExtCore_SqlConn sqlconn) {
            sqltable.CreatePropertyDescriptors();
            List<ExtCore_DescObj> descriptorList = sqltable.GetSequencedFieldList();
            // Called before CREATE TRIGGER is sent, as in CreateTrigger_Delete, since a trigger
            // name that already exists is rejected.
            DeleteTrigger_Insert(sqlconn);
            string strCommand = "";
            strCommand = strCommand + "CREATE TRIGGER TG_Insert_" + sqltable.TableName + " ON " + sqltable.TableName;
            strCommand += " FOR INSERT AS\n";
            strCommand += "DECLARE @IDENTITYKEY int\n";
            strCommand += "DECLARE @TRANSACTIONKEY bigint\n";
            strCommand += "SET @TRANSACTIONKEY = CAST (SUBSTRING (CONTEXT_INFO (), 1, 8) AS bigint)\n";
            strCommand += "DECLARE @TRANSACTIONSTATUS int\n";
            strCommand = strCommand + "SELECT @TRANSACTIONSTATUS = CL043196 FROM " + ExtCore_TableNames.UpdateTransaction + " WHERE CL043154 = @TRANSACTIONKEY\n";
            strCommand = strCommand + "IF @TRANSACTIONSTATUS <> " + ((int) ExtCore_TransactionStatus.TransactionInProcess).ToString() + "\n";
            strCommand += "   RAISERROR ('SQL transaction is not open for processing', 11, 1)\n";
            // Declares the @INS_ variables before the cursor so the FETCH INTO built below has a
            // target for each selected column.
            strCommand = CreateTrigger_DeclareInsertedVariables(strCommand, descriptorList);
            strCommand += "DECLARE InsertedCursor CURSOR FOR SELECT ";
            strCommand = CreateTrigger_SelectColumns(strCommand, descriptorList);
            strCommand += " FROM inserted\n";
            strCommand = strCommand + "OPEN InsertedCursor\n";
            strCommand = CreateTrigger_FetchNextInserted(strCommand, descriptorList);
            strCommand = strCommand + "WHILE @@FETCH_STATUS = 0\n";
            strCommand += "BEGIN\n";
            // Per-row body: header, detail rows, then the next FETCH that advances the loop.
            strCommand = CreateTrigger_Insert_Row(strCommand, descriptorList);
            strCommand = strCommand + "END\n";
            strCommand = strCommand + "CLOSE InsertedCursor\n";
            strCommand = strCommand + "DEALLOCATE InsertedCursor\n";
            SqlExecuteNonQuery(sqlconn, strCommand);
        }

        /// <summary>
        /// Appends the body run for each inserted row, the counterpart of CreateTrigger_Delete_Row.
        /// The header value is 1 instead of 3, the new value goes to CL043158 instead of CL043160,
        /// and each detail INSERT is guarded by a preceding IF rather than a WHERE clause. It ends
        /// with the next FETCH from InsertedCursor.
        /// </summary>
        public string CreateTrigger_Insert_Row(string strCommand, List<ExtCore_DescObj> descriptorList) {
            // The identity of the inserted row comes from its @INS_ variable, so the header row
            // points at the new row.
            strCommand = strCommand + "SELECT @IDENTITYKEY = @INS_" + sqltable.descintegerIdentity.Name + "\n";
            strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateHeader + sqltable.WithRowLock();
            strCommand = strCommand + " (";
            strCommand = strCommand + "CL043173";
            strCommand = strCommand + ",CL043172";
            strCommand = strCommand + ",CL043171";
            strCommand = strCommand + ",CL043170";
            strCommand = strCommand + ") VALUES ";
            strCommand = strCommand + "(";
            // The insert trigger writes 1 here; the delete trigger writes 3.
            strCommand = strCommand + "1";
            strCommand = strCommand + ",@IDENTITYKEY";
            strCommand = strCommand + ",'" + sqltable.TableName + "'";
            strCommand = strCommand + ",@TRANSACTIONKEY";
            strCommand = strCommand + ")\n";
            strCommand = strCommand + "DECLARE @HEADERKEY int\n";
            // Captures the header row's identity right after its INSERT, before any detail insert
            // can change @@IDENTITY.
            strCommand = strCommand + "SET @HEADERKEY = @@IDENTITY\n";
            ExtCore_DescObj descriptor;
            for (int descriptorIndex = 0; descriptorIndex<descriptorList.Count; descriptorIndex++) {
                descriptor = descriptorList[descriptorIndex];
                // Same exclusions as in the delete body, including ColumnId 56446.
                if (descriptor.Retired || descriptor.Legacy || descriptor.Derivation!=null || descriptor.Handler_GetDerivation!=null || descriptor.Handler_GetDerivationAdditional!=null || descriptor.ColumnId==56446)
                { } // no update detail for these descriptors
                else if (descriptor is ExtCore_DescXml) {
                    _ = (ExtCore_DescXml) descriptor;
                    // A T-SQL IF without BEGIN/END governs only the next statement, so each guard
                    // covers exactly the one INSERT that follows it.
                    strCommand = strCommand + "IF @INS_" + descriptor.Name + " IS NOT NULL\n";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043158";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(MAX),@INS_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY\n";
                } else if (descriptor is ExtCore_DescString) {
                    ExtCore_DescString strDescriptor = (ExtCore_DescString) descriptor;
                    if (strDescriptor.Encrypt) {
                        // As in the delete body, both '' and NULL fail the <>'' test, so empty and
                        // NULL strings are not recorded.
                        strCommand = strCommand + "IF @INS_" + descriptor.Name + "<>''\n";
                        strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                        strCommand = strCommand + " (";
                        strCommand = strCommand + "CL043157";
                        strCommand = strCommand + ",CL043158";
                        strCommand = strCommand + ",CL043165";
                        strCommand = strCommand + ") SELECT ";
                        strCommand = strCommand + "'" + descriptor.Name + "'";
                        // Encrypted values are converted to VARCHAR(255) before storing, as in the
                        // delete body.
                        strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descriptor.Name + ")";
                        strCommand = strCommand + ",@HEADERKEY\n";
                    } else {
                        strCommand = strCommand + "IF @INS_" + descriptor.Name + "<>''\n";
                        strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                        strCommand = strCommand + " (";
                        strCommand = strCommand + "CL043157";
                        strCommand = strCommand + ",CL043158";
                        strCommand = strCommand + ",CL043165";
                        strCommand = strCommand + ") SELECT ";
                        strCommand = strCommand + "'" + descriptor.Name + "'";
                        strCommand = strCommand + ",@INS_" + descriptor.Name;
                        strCommand = strCommand + ",@HEADERKEY\n";
                    }
                } else if (descriptor is ExtCore_DescBool) {
                    _ = (ExtCore_DescBool) descriptor;
                    // Bool and numeric columns are recorded only when non-zero; NULL also fails
                    // this test.
                    strCommand = strCommand + "IF @INS_" + descriptor.Name + "<>0\n";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043158";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY\n";
                } else if (descriptor is ExtCore_DescDecimal) {
                    _ = (ExtCore_DescDecimal) descriptor;
                    strCommand = strCommand + "IF @INS_" + descriptor.Name + "<>0\n";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043158";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    // Style 128 is passed for decimals here too, so old and new values go through
                    // the same conversion.
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descriptor.Name + ",128)";
                    strCommand = strCommand + ",@HEADERKEY\n";
                } else if (descriptor is ExtCore_DescInteger) {
                    _ = (ExtCore_DescInteger) descriptor;
                    strCommand = strCommand + "IF @INS_" + descriptor.Name + "<>0\n";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043158";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY\n";
                } else if (descriptor is ExtCore_DescLong) {
                    _ = (ExtCore_DescLong) descriptor;
                    strCommand = strCommand + "IF @INS_" + descriptor.Name + "<>0\n";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043158";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY\n";
                } else if (descriptor is ExtCore_DescDateTime) {
                    _ = (ExtCore_DescDateTime) descriptor;
                    // Datetimes are recorded when not NULL, with no zero test.
                    strCommand = strCommand + "IF @INS_" + descriptor.Name + " IS NOT NULL\n";
                    strCommand = strCommand + "INSERT " + sqltable.TableName_UpdateDetail + sqltable.WithRowLock();
                    strCommand = strCommand + " (";
                    strCommand = strCommand + "CL043157";
                    strCommand = strCommand + ",CL043158";
                    strCommand = strCommand + ",CL043165";
                    strCommand = strCommand + ") SELECT ";
                    strCommand = strCommand + "'" + descriptor.Name + "'";
                    strCommand = strCommand + ",CONVERT(VARCHAR(255),@INS_" + descriptor.Name + ")";
                    strCommand = strCommand + ",@HEADERKEY\n";
                }
                else if (descriptor is ExtCore_DescImage) {
                    _ = (ExtCore_DescImage) descriptor;
                } else
                    throw new ExtCore_Exception("");
            }
            // Ends the body with the next FETCH so that the enclosing WHILE sees a fresh
            // @@FETCH_STATUS.
            strCommand = CreateTrigger_FetchNextInserted(strCommand, descriptorList);
            return(strCommand);
        }

        /// <summary>
        /// Appends the comma-separated column names that follow SELECT in the cursor declarations,
        /// with no FROM and no newline; callers add those. Columns appear in list order under the
        /// same filter and type list as both FETCH builders, which is what makes the positional
        /// FETCH INTO correct. Descriptors A (int), B (image) and C (string) append "A,C".
        /// </summary>
        public string CreateTrigger_SelectColumns(string strCommand, List<ExtCore_DescObj> descriptorList) {
            ExtCore_DescObj descriptor;
            bool firstTime = true;
            for (int descriptorIndex = 0; descriptorIndex<descriptorList.Count; descriptorIndex++) {
                descriptor = descriptorList[descriptorIndex];
                if (descriptor.Retired==false && descriptor.Legacy==false && descriptor.Derivation==null && descriptor.Handler_GetDerivation==null && descriptor.Handler_GetDerivationAdditional==null) {
                    if (descriptor is ExtCore_DescString || descriptor is ExtCore_DescBool || descriptor is ExtCore_DescDecimal || descriptor is ExtCore_DescInteger || descriptor is ExtCore_DescLong || descriptor is ExtCore_DescDateTime) {
                        if (firstTime)
                            firstTime = false;
                        else
                            strCommand = strCommand + ",";
                        // Names go in bare, as the table's column identifiers.
                        strCommand = strCommand + descriptor.Name;
                    } else if (descriptor is ExtCore_DescImage) {
                    } else
                        throw new ExtCore_Exception("");
                }
            }
            return strCommand;
        }

        public override void CreateTrigger_Update(ExtCore_SqlConn sqlconn) {
            sqltable.CreatePropertyDescriptors();
            List<ExtCore_DescObj> descriptorList = sqltable.GetSequencedFieldList();
            DeleteTrigger_Update(sqlconn);
            string strCommand = "";
            strCommand = strCommand + "CREATE TRIGGER TG_Update_" + sqltable.TableName + " ON " + sqltable.TableName;
            strCommand += " FOR UPDATE AS\n";
            strCommand += "DECLARE @IDENTITYKEY int\n";
            strCommand += "DECLARE @TRANSACTIONKEY bigint\n";
            strCommand += "SET @TRANSACTIONKEY = CAST (SUBSTRING (CONTEXT_INFO (), 1, 8) AS bigint)\n";
            strCommand += "DECLARE @TRANSACTIONSTATUS int\n";
            strCommand = strCommand + "SELECT @TRANSACTIONSTATUS = CL043196 FROM " + ExtCore_TableNames.UpdateTransaction + " WHERE CL043154 = @TRANSACTIONKEY\n";
            strCommand = strCommand + "IF @TRANSACTIONSTATUS <> " + ((int) ExtCore_TransactionStatus.TransactionInProcess).ToString() + "\n";
            strCommand += "   RAISERROR ('SQL transaction is not open for processing', 11, 1)\n";
            // Both variable sets are declared up front because the row body can read a row's old
            // and new values together.
            strCommand = CreateTrigger_DeclareDeletedVariables(strCommand, descriptorList);
            strCommand = CreateTrigger_DeclareInsertedVariables(strCommand, descriptorList);
            strCommand += "DECLARE DeletedCursor CURSOR FOR SELECT ";
            strCommand = CreateTrigger_SelectColumns(strCommand, descriptorList);
            strCommand += " FROM deleted\n";
            strCommand = strCommand + "OPEN DeletedCursor\n";
            // The deleted cursor is opened and fetched first, so the inserted fetch that follows
            // is the one the WHILE test sees.
            strCommand = CreateTrigger_FetchNextDeleted(strCommand, descriptorList);
            strCommand += "DECLARE InsertedCursor CURSOR FOR SELECT ";
            strCommand = CreateTrigger_SelectColumns(strCommand, descriptorList);
            strCommand += " FROM inserted\n";
            strCommand = strCommand + "OPEN InsertedCursor\n";
            strCommand = CreateTrigger_FetchNextInserted(strCommand, descriptorList);
            
            // @@FETCH_STATUS reflects the most recent FETCH in the session, so this test is driven
            // by InsertedCursor's fetch, not DeletedCursor's.
            strCommand = strCommand + "WHILE @@FETCH_STATUS = 0\n";
            strCommand += "BEGIN\n";
            // CreateTrigger_Update_Row supplies the per-row body; the loop advances only if that
            // body fetches again.
            strCommand = CreateTrigger_Update_Row(strCommand, descriptorList);
            strCommand = strCommand + "END\n";
            // Both cursors are closed and deallocated after the loop, which frees their names so a
            // later firing of the trigger can declare them again.
            strCommand = strCommand + "CLOSE DeletedCursor\n";
            strCommand = strCommand + "DEALLOCATE DeletedCursor\n";
            strCommand = strCommand + "CLOSE InsertedCursor\n";
            strCommand = strCommand + "DEALLOCATE InsertedCursor\n";
            SqlExecuteNonQuery(sqlconn, strCommand);
        }       
    }
}
