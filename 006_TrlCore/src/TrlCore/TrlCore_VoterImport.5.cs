/*
 * Writes the import row's attribute assignments, log notes, source attribute and contact-detail
 * fields onto the voter currently held in `sqlvoter`. `ImportDetail_Update` drives one record: it
 * handles addresses, updates the voter, then adds the source attribute, log notes, log records and
 * attribute-builder assignments. The attribute-builder methods find or create a folder and item
 * row through the shared `sqlvoterattribute` cursor, then hand the resulting id to
 * `ImportDetail_Set_AttributeBuilder_Assignment`. Every write reads `sqlvoter.ContactId`, so the
 * voter must already be loaded or created. The phone, email and user-field helpers only change
 * `sqlvoter` fields and do not save them.
 */
using ExtCore;
using System;
using System.Data.SqlClient;

namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
        #region Methods - Attribute Folder Creators

        /// <summary>
        /// Set_AttributeBuilder_Assignment()
        /// </summary>
        public void ImportDetail_Set_AttributeBuilder_Assignment(ExtCore_SqlConn sqlconn, TrlCore_AttributeBuilder attributebuilder, int intAttributeID)
        {
            // The description column decides whether a note is written and, on the update path,
            // whether the assignment date moves.
            var strDesc = attributebuilder.descstrValue;

            // With ImportPerformance set, the existing assignment is read and merged in memory.
            // Otherwise a single parameterised statement is built and sent to the server.
            if (Include.ImportPerformance)
            {
                // When ReadConditional returns 0 for this contact and attribute, the loaded row is
                // updated in place and the method returns. Any other result falls through to a
                // fresh insert below.
                if (sqlvoterattributeassignment.ReadConditional(sqlconn, sqlvoter.ContactId.Data, intAttributeID) == 0)
                {
                    var flgUpdate = false;
                    // A mapped description drives the update. When no description is mapped, only
                    // a mapped, non-null date can change the row.
                    if (strDesc.MappedForImport)
                    {
                        // A mapped but empty description leaves the existing assignment untouched
                        // instead of clearing its note.
                        if (strDesc.Text == "") {
                            return;
                        }
                       // AssignIfDifferent raises flgUpdate only when the note really changes. For
                       // example, stored note "x" and imported "y" set the flag, while an
                       // identical note leaves it false.
                       sqlvoterattributeassignment.Note.AssignIfDifferent(strDesc.Text, ref flgUpdate);
                       // The date is moved only together with a changed note. It takes the mapped
                       // date, or today's date when the date column is unmapped or its value is
                       // null.
                       if (flgUpdate) {
                            if (attributebuilder.descDate.MappedForImport) {
                                if (attributebuilder.descDate.NullValue) { // set to today
                                    sqlvoterattributeassignment.DateTimeSet.AssignIfDifferent(DateTime.Now.Date, ref flgUpdate);
                                }
                                else { 
                                    sqlvoterattributeassignment.DateTimeSet.AssignIfDifferent(attributebuilder.descDate.Data, ref flgUpdate);
                                }
                            }
                            else { // today
                                sqlvoterattributeassignment.DateTimeSet.AssignIfDifferent(DateTime.Now.Date, ref flgUpdate);
                            }
                        }
                        else {
                            return; // nothing to update
                        }
                    }
                    else {
                        // Without a description, a mapped date that holds a value is the only
                        // thing that can update the assignment.
                        if (attributebuilder.descDate.MappedForImport) {
                            if (attributebuilder.descDate.NullValue) {
                                return; // do nothing
                            }
                            else {
                                sqlvoterattributeassignment.DateTimeSet.AssignIfDifferent(attributebuilder.descDate.Data, ref flgUpdate);
                            }
                        }
                        else {
                            return; // nothing to update
                        }
                    }
                    // SqlUpdate runs only if some AssignIfDifferent call reported a change, which
                    // avoids writing back unchanged rows.
                    if (flgUpdate) {
                        sqlvoterattributeassignment.SqlUpdate(sqlconn, sqlvoterattributeassignment.ContactAttributeAssignId.Data);
                    }
                    return;
                }

                // The insert path starts from a cleared row. The date falls back to today when the
                // date column is unmapped or null, and the note is set only for non-empty mapped
                // text.
                sqlvoterattributeassignment.SqlInitialize();
                sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoterattributeassignment.AttributeId.Data = intAttributeID;
                // A mapped date that has a value wins. Both the null case and the unmapped case
                // use DateTime.Now.Date, so the time part is zero.
                if (attributebuilder.descDate.MappedForImport) {
                    if (attributebuilder.descDate.NullValue) {
                        sqlvoterattributeassignment.DateTimeSet.Data = DateTime.Now.Date;
                    }
                    else {
                        sqlvoterattributeassignment.DateTimeSet.Data = attributebuilder.descDate.Data;
                    }
                }
                else { 
                    sqlvoterattributeassignment.DateTimeSet.Data = DateTime.Now.Date;
                }

                if (strDesc.MappedForImport && strDesc.Text != "") {
                    sqlvoterattributeassignment.Note.Text = strDesc.Text;
                }
                sqlvoterattributeassignment.SqlInsert(sqlconn);
            }
            else // x performance
            {
                // The fields are also set on the row object so it reflects what was inserted. The
                // SQL itself is built from parameters and column names.
                sqlvoterattributeassignment.SqlInitialize();
                sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoterattributeassignment.AttributeId.Data = intAttributeID;

                // parm1 and parm2 hold the contact and attribute ids. They serve both as insert
                // values and in the existence checks built below.
                ExtCore_SqlParmList lstParms = new ExtCore_SqlParmList(context);
                var parm1 = lstParms.AddParm_Integer(sqlvoter.ContactId.Data);
                var parm2 = lstParms.AddParm_Integer(intAttributeID);

                string strFields = sqlvoterattributeassignment.ContactId.Name + "," + sqlvoterattributeassignment.AttributeId.Name;
                string strValues = parm1.ParmName + "," + parm2.ParmName;
                // An unmapped date column lets the server supply the date through GETDATE(). A
                // mapped date adds a parameter only when it has a value.
                if (!attributebuilder.descDate.MappedForImport) {
                    strFields += "," + sqlvoterattributeassignment.DateTimeSet.Name;
                    strValues += ",GETDATE()";
                }
                else {
                    // A mapped but null date adds no DateTimeSet column, so the inserted row gets
                    // whatever the table gives an omitted column.
                    if (attributebuilder.descDate.NullValue) {
                    }
                    else {
                        // An exception while reading or adding the date is swallowed, and the
                        // insert goes ahead without the date column.
                        try { 
                            sqlvoterattributeassignment.DateTimeSet.Data = attributebuilder.descDate.Data;
                            var parm3 = lstParms.AddParm_Date(attributebuilder.descDate.Data);
                            strFields += "," + sqlvoterattributeassignment.DateTimeSet.Name;
                            strValues += "," + parm3.ParmName;
                        } catch (Exception) {
                        }
                    }
                }

                // The note column is added only when the description is mapped and non-empty,
                // matching the insert path above.
                if (strDesc.MappedForImport && strDesc.Text != "") {
                    sqlvoterattributeassignment.Note.Text = strDesc.Text;
                    var parm5 = lstParms.AddParm_String(strDesc.Text);
                    strFields += "," + sqlvoterattributeassignment.Note.Name;
                    strValues += "," + parm5.ParmName;
                }

                string strCmdText; 
                // Bulk-load mode sends a bare INSERT with no existence checks.
                if (sqlimportrun.BulkLoadMode.Data) {
                    strCmdText = "INSERT INTO " + sqlvoterattributeassignment.TableName + " (" + strFields + ") VALUES (" + strValues + ")";
                }
                else {
                    // The ROWLOCK hint limits the insert's locking to row level.
                    string strText001 = "INSERT INTO " + sqlvoterattributeassignment.TableName + " WITH (ROWLOCK) (" + strFields + ") VALUES (" + strValues + ")";

                    string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlvoterattributeassignment.ContactId.Name, "=", parm1.ParmName, false);
                    strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoterattributeassignment.AttributeId.Name, "=", parm2.ParmName, false);
                    string strText003 = "SELECT " + sqlvoterattributeassignment.ContactAttributeAssignId.Name + " FROM " + sqlvoterattributeassignment.TableName + " WHERE " + strWhere;

                    // Prefixing IF NOT EXISTS with the same contact/attribute filter makes the
                    // insert a no-op when the assignment is already present.
                    strCmdText = "IF NOT EXISTS (" + strText003 + ") " + strText001;

                    // The outer IF EXISTS runs the insert only when TB005498 has a row whose
                    // CL005500 equals the contact id.
                    strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL005500", "=", parm1.ParmName, false);
                    strCmdText = "IF EXISTS (SELECT CL005500 FROM TB005498 WHERE " + strWhere + ") " + strCmdText;
                }
                // All values travel in lstParms, and only column names and parameter names are
                // concatenated into the command text.
                sqlvoterattributeassignment.SqlExecuteNonQuery(sqlconn, strCmdText, lstParms);
            }
       }

        /// <summary>
        /// Set_AttributeBuilder_Basic()
        /// </summary>
        public void ImportDetail_Set_AttributeBuilder_Basic(ExtCore_SqlConn sqlconn, TrlCore_AttributeBuilder attributebuilder)
        {
            // TrimEnd with an empty char array removes trailing white space. A name that is blank
            // after trimming means no attribute is assigned.
            string ptrName = attributebuilder.descstrAttributeName.Text.TrimEnd(new char[] { });
            if (ptrName == "" ) {
                return;
            }

            // does attribute exist
            sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, ptrName);
            // if not found create it
            if  (sqlvoterattribute.drow == null) {
                // FindRowUsingViewKeys leaves drow null when no row under the builder's folder has
                // this name, so a new item is created there.
                Import_CreateAttributeItem(sqlconn, attributebuilder.FolderAttributeID, ptrName);
            }
            else  {
                // When the name belongs to a folder, the item is looked up or created as "name
                // [Attribute Item]". For example, an existing folder "Donor" sends the item to
                // "Donor [Attribute Item]".
                if (sqlvoterattribute.IsFolder.Data) {
                    ptrName = ptrName + " [Attribute Item]";
                    // does attribute exist
                    sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, ptrName);
                    // if not found create it
                    if  (sqlvoterattribute.drow == null) {
                        Import_CreateAttributeItem(sqlconn, attributebuilder.FolderAttributeID, ptrName);
                    }
                    // if found and it is a folder raise an error
                    else {
                        // If even the suffixed name is a folder, there is no free item name left,
                        // so the import fails with error 5401.
                        if (sqlvoterattribute.IsFolder.Data) {
                            // name conflict
                            throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterImport.CS", "ImportDetail_Set_AttributeBuilder_Basic", 5401);
                        }
                    }
                }
            }
            // This reads AttributeId from the current `sqlvoterattribute` row, so it relies on the
            // lookup or the create call having left the matched or new item current.
            ImportDetail_Set_AttributeBuilder_Assignment(sqlconn, attributebuilder, sqlvoterattribute.AttributeId.Data);
        }


        /// <summary>
        /// Set_AttributeBuilder_Nested()
        /// </summary>
        public void ImportDetail_Set_AttributeBuilder_Nested(ExtCore_SqlConn sqlconn, TrlCore_AttributeBuilder attributebuilder)
        {
            // check source for vaid values
            var strDescStringManual = attributebuilder.descstrAttributeFolderName;
            var strDescStringAutomatic = attributebuilder.descstrAttributeName;
            
            // Folder and item names are trimmed of trailing white space in the same way as in the
            // Basic method.
            var ptrFolderName = attributebuilder.descstrAttributeFolderName.Text.TrimEnd(new char[] { }); ;
            var ptrName = attributebuilder.descstrAttributeName.Text.TrimEnd(new char[] { }); ;
            // Both a folder name and an item name are required. If either is blank, nothing is
            // created or assigned.
            if (ptrFolderName == "") {
                return;
            }
            if (ptrName == "" ) {
                return;
            }
            // look for attribute folder
            sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, ptrFolderName);
            // if not found create it
            if  (sqlvoterattribute.drow == null) {
                // The folder is created directly under the builder's FolderAttributeID.
                Import_CreateAttributeFolder(sqlconn, attributebuilder.FolderAttributeID, ptrFolderName);
            }
            // if found and it is an item try an alternate folder name
            else {
                // A name already used by an item is tried again as "name [Attribute Folder]". If
                // that name is also an item, error 5445 is raised.
                if (!sqlvoterattribute.IsFolder.Data) { 
                    ptrFolderName = ptrFolderName + " [Attribute Folder]";
                    // look for attribute folder
                    sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, ptrFolderName);
                    // if not found create it
                    if  (sqlvoterattribute.drow == null) {
                        Import_CreateAttributeFolder(sqlconn, attributebuilder.FolderAttributeID, ptrFolderName);
                    }
                    // if found and it is a item raise an error
                    else {
                        if (!sqlvoterattribute.IsFolder.Data) { 
                            // name conflict
                            throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterImport.CS", "ImportDetail_Set_AttributeBuilder_Nested", 5445);
                        }
                    }
                }
            }
            // The folder id is captured before the item lookup moves `sqlvoterattribute` to
            // another row.
            var attrFolderId = sqlvoterattribute.AttributeId.Data;

            // look for attribute item
            sqlvoterattribute.FindRowUsingViewKeys(attrFolderId, ptrName);
            // if not found create it
            if  (sqlvoterattribute.drow == null) {
                // The item lives under the folder found or created above, not under
                // FolderAttributeID. A folder with the same name is handled with the " [Attribute
                // Item]" suffix, and a clash there raises 5468.
                Import_CreateAttributeItem(sqlconn, attrFolderId, ptrName);
            }
            else  {
                if (sqlvoterattribute.IsFolder.Data) {
                    ptrName = ptrName + " [Attribute Item]";
                    // does attribute exist
                    sqlvoterattribute.FindRowUsingViewKeys(attrFolderId, ptrName);
                    // if not found create it
                    if  (sqlvoterattribute.drow == null) {
                        Import_CreateAttributeItem(sqlconn, attrFolderId, ptrName);
                    }
                    // if found and it is a folder raise an error
                    else {
                        if (sqlvoterattribute.IsFolder.Data) {
                            // name conflict
                            throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterImport.CS", "ImportDetail_Set_AttributeBuilder_Nested", 5468);
                        }
                    }
                }
            }
            // The same assignment rules as the Basic method apply, using the id of the item row
            // now current.
            ImportDetail_Set_AttributeBuilder_Assignment(sqlconn, attributebuilder, sqlvoterattribute.AttributeId.Data);
        }

        #endregion


        /// <summary>
        /// Set_LogNote()
        /// </summary>
        public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn, int intId, string str)
        {
            // Uses the current time as the log timestamp and passes intId through as the log type.
            ImportDetail_Set_LogNote(sqlconn, intId, str, DateTime.Now);
        }

        /// <summary>
        /// Set_LogNote()
        /// </summary>
        public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn, int intId, string str, DateTime dt1) {
            // Each log insert reuses the shared `sqllog` row, so SqlInitialize clears values left
            // over from the previous note.
            sqllog.SqlInitialize();
            sqllog.DateTimeCreated.Data = dt1;
            // The note is owned by the current voter, identified by its class id and ContactId.
            sqllog.OwnerType.Data = sqlvoter.GetClassId();
            sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
            sqllog.LogTypeId.Data = intId;
            // The creator id comes from the global logon user setting, not from the import record.
            sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
            // Assign_Trim_Truncate trims the text and cuts it to fit the Content field.
            sqllog.Content.Assign_Trim_Truncate(str);
            sqllog.SqlInsert(sqlconn);
        }

        /// <summary>
        /// Set_LogNote()
        /// </summary>
        public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn, int intId, string str, DateTime dt1, int intLogType)
        {
            // In this overload, intLogType becomes LogTypeId and intId is not stored.
            sqllog.SqlInitialize();
            sqllog.DateTimeCreated.Data = dt1;
            sqllog.OwnerType.Data = sqlvoter.GetClassId();
            sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
            // The caller's intLogType becomes the log type here, while the timestamp comes from
            // dt1.
            sqllog.LogTypeId.Data = intLogType; 
            sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
            sqllog.Content.Assign_Trim_Truncate(str);
            sqllog.SqlInsert(sqlconn);
        }
        /// <summary>
        /// Set_LogNote()
        /// </summary>
        public void ImportDetail_Set_LogNote(ExtCore_SqlConn sqlconn, int intId, string str, int intLogType)
        {
            // Same as the overload above, except the timestamp is the current time.
            sqllog.SqlInitialize();
            sqllog.DateTimeCreated.Data = DateTime.Now;
            sqllog.OwnerType.Data = sqlvoter.GetClassId();
            sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
            sqllog.LogTypeId.Data = intLogType; 
            sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
            sqllog.Content.Assign_Trim_Truncate(str);
            sqllog.SqlInsert(sqlconn);
        }

        /// <summary>
        /// Set_SourceAttribute()
        /// </summary>
        public void ImportDetail_Set_SourceAttribute(ExtCore_SqlConn sqlconn)
        {
            // Tags the voter with the import run's SourceAttributeId. The caller only does this
            // when that id is non-zero.
            sqlvoterattributeassignment.SqlInitialize();
            sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
            sqlvoterattributeassignment.AttributeId.Data = sqlimportrun.SourceAttributeId.Data;
            // AssignServerDate only touches the in-memory row. The inserted value comes from
            // GETDATE() in the SQL below.
            sqlvoterattributeassignment.DateTimeSet.AssignServerDate();

            ExtCore_SqlParmList lstParms = new ExtCore_SqlParmList(context);
            var parm1 = lstParms.AddParm_Integer(sqlvoter.ContactId.Data);
            var parm2 = lstParms.AddParm_Integer(sqlimportrun.SourceAttributeId.Data);

            // Unlike the builder assignment, the date column is always included, with the server
            // supplying the time.
            string strFields = sqlvoterattributeassignment.ContactId.Name + "," + sqlvoterattributeassignment.AttributeId.Name + "," + sqlvoterattributeassignment.DateTimeSet.Name;
            string strValues = parm1.ParmName + "," +  parm2.ParmName + ",GETDATE()";
            string strCmdText; 
            // In bulk-load mode, a plain insert without a duplicate check is sent.
            if (sqlimportrun.BulkLoadMode.Data) {
                strCmdText = "INSERT INTO " + sqlvoterattributeassignment.TableName + " (" + strFields + ") VALUES (" + strValues + ")";
            }
            else {
                // Outside bulk mode, the insert is wrapped in an IF NOT EXISTS on contact and
                // attribute, so repeated imports do not add duplicate source tags.
                string strText001 = "INSERT INTO " + sqlvoterattributeassignment.TableName + " WITH (ROWLOCK) (" + strFields + ") VALUES (" + strValues + ")";

                string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlvoterattributeassignment.ContactId.Name, "=", parm1.ParmName, false);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoterattributeassignment.AttributeId.Name, "=", parm2.ParmName, false);
                string strText003 = "SELECT " + sqlvoterattributeassignment.ContactAttributeAssignId.Name + " FROM " + sqlvoterattributeassignment.TableName + " WHERE " + strWhere;

                // Unlike the builder path, this wraps no check that the contact row exists.
                strCmdText = "IF NOT EXISTS (" + strText003 + ") " + strText001;
            }
            sqlvoterattributeassignment.SqlExecuteNonQuery(sqlconn, strCmdText, lstParms);
        }



        #region Methods - Detail

        /// <summary>
        /// ImportDetail_Update()
        /// </summary>
        public string ImportDetail_Update(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoterxx, TrlCore_ImportRecord importrecord)
        {
            // Processes one import record against the voter. Addresses are built first, then the
            // voter is updated, and the voter's address fields are updated after that.
            string strActionName = "";

            // Variables used in address processing
            ElectionId = 1; // Primary Election
            // ElectionId and ElectionIdAlt are fields set to 1 and 2 before the address routines
            // run.
            ElectionIdAlt = 2; // Alternate Election

            // Address processing
            if(AddressProcessingRequired) 
            {
                // The routine that avoids the stored procedure is used only when
                // EnhancedImportAddressMerge is on and the run is not in bulk-load mode. Otherwise
                // the Create_Address routines run.
                if(Include.EnhancedImportAddressMerge && !sqlimportrun.BulkLoadMode.Data) // new address routine
                {
                    Create_Address_WithoutUsingSqlProc(sqlconn, true);
                    if (FlgSecondAddress) {
                        Create_Address_2nd_WithoutUsingSqlProc(sqlconn, true);
                    }
                }
                else 
                {
                    Create_Address(sqlconn, true);
                    if (FlgSecondAddress) {
                        Create_Address_2nd(sqlconn, true);
                    }
                }
            }

            // Create Voter
            ImportDetail_UpdateVoter(sqlconn, sqlvoterxx, importrecord);

            // Update Address Fields
            if(AddressProcessingRequired) {
                // Runs after the voter update, once the address work above has finished.
                Update_VoterAddress(sqlconn);
            }

            // Set Source Attribute
            if (sqlimportrun.SourceAttributeId.Data != 0) {
                // A SourceAttributeId of 0 means the run has no source attribute, so none is
                // assigned.
                ImportDetail_Set_SourceAttribute(sqlconn);
            }

            // Log Note
            if (importrecord.LogNote.MappedForImport) {
                // A mapped note made only of white space is skipped.
                if (importrecord.LogNote.Text.Trim() != "")
                {
                    // The case number records which extra columns are mapped: 1 note only, 2 with
                    // date, 3 with method, 4 with both. For example, date mapped and method not
                    // gives 2, and both mapped gives 4.
                    int intLogNote = 0;
                    intLogNote = 1;
                    if (importrecord.LogDate.MappedForImport) {
                        intLogNote = 2;
                    }
                    if (importrecord.LogMethod.MappedForImport) {
                        intLogNote = 3;
                    }
                    if (importrecord.LogDate.MappedForImport && importrecord.LogMethod.MappedForImport) {
                        intLogNote = 4;
                    }

                    // Each case picks the overload that matches the mapped columns. Case 3 and
                    // case 4 pass LogMethod.Data as the log type.
                    switch (intLogNote) 
                    {
                        case 1:
                            ExtCore_Console.WriteLine(context, "log note only");
                            ImportDetail_Set_LogNote(sqlconn, 1, importrecord.LogNote.Text);
                            break;
                        case 2:
                            ExtCore_Console.WriteLine(context, "log note with date");
                            ImportDetail_Set_LogNote(sqlconn, 1, importrecord.LogNote.Text, importrecord.LogDate.Data);
                            break;
                        case 3:
                            ExtCore_Console.WriteLine(context, "log note and method ");
                            ImportDetail_Set_LogNote(sqlconn, 1, importrecord.LogNote.Text, importrecord.LogMethod.Data);
                            break;
                        case 4:
                            ExtCore_Console.WriteLine(context, "log note with date and method ");
                            ImportDetail_Set_LogNote(sqlconn, 1, importrecord.LogNote.Text, importrecord.LogDate.Data, importrecord.LogMethod.Data);
                            break;
                        default:
                            ExtCore_Console.WriteLine(context, "log note has no text, did not log");
                            break;
                    }
                }
            }
            // Mapped LogArray data is written by CreateLogRecords, separately from the single log
            // note above.
            if (importrecord.LogArray.MappedForImport) {
                CreateLogRecords(sqlconn);
            }

            // Set Attributes
            if (importrecord.listAttributeBuilders != null && importrecord.listAttributeBuilders.Count > 0) {
                // Attribute builders are applied last, once the voter and its ContactId are in
                // place.
                ImportDetail_Set_AttributeBuilder(sqlconn);
            }

            return strActionName;
        }

        /// <summary>
        /// ImportDetail_UpdateEmailAddresses()
        /// </summary>
        void ImportDetail_UpdateEmailAddresses (ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_ImportRecord importrecord) {

            // A non-empty imported alternate email replaces any different stored alternate. Each
            // change is appended to EmailAddressesImported as an HTML line.
            if (importrecord.AltEmail.HasNonEmptyImportData) {
                if (sqlvoter.AltEmailAddress.Text != importrecord.AltEmail.Text) {
                    sqlvoter.AltEmailAddress.AssignIfDifferent(importrecord.AltEmail);
                    EmailAddressesImported.AppendLine(sqlvoter.AltEmailAddress.Text.Trim() + " (alt email)<br>");
                }
            }
            // The primary email fills an empty primary slot and sets EmailListFlag. If the primary
            // slot differs and the alternate slot is empty, the email goes to the alternate slot
            // with AltEmailListFlag. Otherwise it is dropped.
            if (importrecord.EMail.HasNonEmptyImportData)
            {
                if (sqlvoter.EmailAddress.Text == "") {
                    sqlvoter.EmailAddress.AssignIfDifferent(importrecord.EMail);
                    sqlvoter.EmailListFlag.Data = true;
                    EmailAddressesImported.AppendLine(sqlvoter.EmailAddress.Text.Trim() + "<br>");
                }
                else if ((sqlvoter.EmailAddress.Text != importrecord.EMail.Text) && sqlvoter.AltEmailAddress.Text == "") {
                    // This branch sees the alternate value possibly just set from AltEmail above,
                    // in which case the slot is no longer empty.
                    sqlvoter.AltEmailAddress.AssignIfDifferent(importrecord.EMail);
                    sqlvoter.AltEmailListFlag.Data = true;
                    EmailAddressesImported.AppendLine(sqlvoter.AltEmailAddress.Text.Trim() + " (alt email)<br>");
                }
            }
        }

        /// <summary>
        /// ImportDetail_UpdatePhoneNumbers()
        /// </summary>
        void ImportDetail_UpdatePhoneNumbers(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_ImportRecord importrecord)
        {
            string strStore;

            // Each phone is converted to its stored form with GetStoredFromUnknownFormat before it
            // is compared or assigned.
            if (importrecord.HomePhone.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.HomePhone.Text);
                // An empty home slot takes the new number and clears the home extension.
                if (sqlvoter.PhoneHome.Text == "") {
                    sqlvoter.PhoneHome.Text = strStore;
                    if (sqlvoter.PhoneHomeExt.Text != "") { 
                        sqlvoter.PhoneHomeExt.Text = "";
                    }
                }
                else if (sqlvoter.PhoneHome.Text != strStore) {
                    // When the home number changes, the old number moves to the alternate slot
                    // only if that slot is empty and the record also carries an alternate phone.
                    // Otherwise the old home number is overwritten.
                    if (sqlvoter.PhoneAlt.Text == "" && importrecord.AltPhone.HasNonEmptyImportData) { 
                        sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text;
                        sqlvoter.PhoneHome.Text = strStore;
                        if (sqlvoter.PhoneHomeExt.Text != "") { 
                            sqlvoter.PhoneAltExt.Text = importrecord.HomePhoneExt.Text;
                            sqlvoter.PhoneHomeExt.Text = "";
                        }
                    }
                    else {
                        // The home extension is cleared whenever the home number is replaced.
                        sqlvoter.PhoneHome.Text = strStore;
                        if (sqlvoter.PhoneHomeExt.Text != "") { 
                            sqlvoter.PhoneHomeExt.Text = "";
                        }
                    }
                }
            }
            // The imported home extension is applied after the number logic, so it can refill the
            // extension cleared above.
            if (importrecord.HomePhoneExt.HasNonEmptyImportData) { 
                sqlvoter.PhoneHomeExt.AssignIfDifferent(importrecord.HomePhoneExt.Text);
            }
            // The remaining phones and extensions are written into their slots directly, each only
            // when its import value is non-empty.
            if (importrecord.AltPhone.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.AltPhone.Text);
                sqlvoter.PhoneAlt.AssignIfDifferent(strStore);
            }
            if (importrecord.AltPhoneExt.HasNonEmptyImportData) { 
                sqlvoter.PhoneAltExt.AssignIfDifferent(importrecord.AltPhoneExt.Text);
            }
            if (importrecord.AltPhone2.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.AltPhone2.Text);
                sqlvoter.PhoneAlt2.AssignIfDifferent(strStore);
            }
            if (importrecord.AltPhoneExt2.HasNonEmptyImportData) { 
                sqlvoter.PhoneAlt2Ext.AssignIfDifferent(importrecord.AltPhoneExt2.Text);
            }
            if (importrecord.BusPhone.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.BusPhone.Text);
                sqlvoter.PhoneBus.AssignIfDifferent(strStore);
            }
            if (importrecord.BusPhoneExt.HasNonEmptyImportData) { 
                sqlvoter.PhoneBusExt.AssignIfDifferent(importrecord.BusPhoneExt.Text);
            }
            if (importrecord.BusPhone2.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.BusPhone2.Text);
                sqlvoter.PhoneBusDirect.AssignIfDifferent(strStore);
            }
            if (importrecord.BusPhone2Ext.HasNonEmptyImportData) { 
                sqlvoter.PhoneBusDirectExt.AssignIfDifferent(importrecord.BusPhone2Ext.Text);
            }
            if (importrecord.BusFaxPhone.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.BusFaxPhone.Text);
                sqlvoter.PhoneBusFax.AssignIfDifferent(strStore);
            }
            if (importrecord.BusFaxPhoneExt.HasNonEmptyImportData) { 
                sqlvoter.PhoneBusFaxExt.AssignIfDifferent(importrecord.BusFaxPhoneExt.Text);
            }
            if (importrecord.CellPhone.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.CellPhone.Text);
                sqlvoter.PhoneCell.AssignIfDifferent(strStore);
            }
            if (importrecord.CellPhoneExt.HasNonEmptyImportData) { 
                sqlvoter.PhoneCellExt.AssignIfDifferent(importrecord.CellPhoneExt.Text);
            }
            if (importrecord.FaxPhone.HasNonEmptyImportData) { 
                strStore = ExtCore_Phone.GetStoredFromUnknownFormat(context, importrecord.FaxPhone.Text);
                sqlvoter.PhoneFax.AssignIfDifferent(strStore);
            }
            // The fax extension is checked with MappedForImport instead of HasNonEmptyImportData,
            // so a mapped empty value is passed on as well.
            if (importrecord.FaxPhoneExt.MappedForImport) { 
                sqlvoter.PhoneFaxExt.AssignIfDifferent(importrecord.FaxPhoneExt.Text);
            }
        }
                
        /// <summary>
        /// ImportDetail_UpdateUserFields()
        /// </summary>
        void ImportDetail_UpdateUserFields(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_ImportRecord importrecord)
        {
            // The twelve text user fields change only when the import supplies non-empty data, so
            // blank cells keep stored values.
            if (importrecord.User001.HasNonEmptyImportData) { 
                sqlvoter.User001.AssignIfDifferent(importrecord.User001);
            }
            if (importrecord.User002.HasNonEmptyImportData) { 
                sqlvoter.User002.AssignIfDifferent(importrecord.User002);
            }
            if (importrecord.User003.HasNonEmptyImportData) { 
                sqlvoter.User003.AssignIfDifferent(importrecord.User003);
            }
            if (importrecord.User004.HasNonEmptyImportData) { 
                sqlvoter.User004.AssignIfDifferent(importrecord.User004);
            }
            if (importrecord.User005.HasNonEmptyImportData) { 
                sqlvoter.User005.AssignIfDifferent(importrecord.User005);
            }
            if (importrecord.User006.HasNonEmptyImportData) { 
                sqlvoter.User006.AssignIfDifferent(importrecord.User006);
            }
            if (importrecord.User007.HasNonEmptyImportData) { 
                sqlvoter.User007.AssignIfDifferent(importrecord.User007);
            }
            if (importrecord.User008.HasNonEmptyImportData) { 
                sqlvoter.User008.AssignIfDifferent(importrecord.User008);
            }
            if (importrecord.User009.HasNonEmptyImportData) { 
                sqlvoter.User009.AssignIfDifferent(importrecord.User009);
            }
            if (importrecord.User010.HasNonEmptyImportData) { 
                sqlvoter.User010.AssignIfDifferent(importrecord.User010);
            }
            if (importrecord.User011.HasNonEmptyImportData) { 
                sqlvoter.User011.AssignIfDifferent(importrecord.User011);
            }
            if (importrecord.User012.HasNonEmptyImportData) { 
                sqlvoter.User012.AssignIfDifferent(importrecord.User012);
            }
            // Decimal and date user fields are passed on whenever mapped, without the non-empty
            // check used for text fields.
            if (importrecord.UserDecimal01.MappedForImport) { 
                sqlvoter.UserDecimal01.AssignIfDifferent(importrecord.UserDecimal01);
            }
            if (importrecord.UserDecimal02.MappedForImport) { 
                sqlvoter.UserDecimal02.AssignIfDifferent(importrecord.UserDecimal02);
            }
            if (importrecord.UserDecimal03.MappedForImport) { 
                sqlvoter.UserDecimal03.AssignIfDifferent(importrecord.UserDecimal03);
            }
            if (importrecord.UserDecimal04.MappedForImport) { 
                sqlvoter.UserDecimal04.AssignIfDifferent(importrecord.UserDecimal04);
            }
            if (importrecord.UserDate1.MappedForImport) { 
                sqlvoter.UserDate1.AssignIfDifferent(importrecord.UserDate1);
            }
            if (importrecord.UserDate2.MappedForImport) { 
                sqlvoter.UserDate2.AssignIfDifferent(importrecord.UserDate2);
            }
            if (importrecord.UserDate3.MappedForImport) { 
                sqlvoter.UserDate3.AssignIfDifferent(importrecord.UserDate3);
            }
            // RatingString01 to RatingString04 write into UserDecimal01 to UserDecimal04 after the
            // decimal columns. When both are mapped, the rating string's value is applied last.
            if (importrecord.RatingString01.MappedForImport) { 
                sqlvoter.UserDecimal01.AssignIfDifferent(importrecord.RatingString01.Text);
            }
            if (importrecord.RatingString02.MappedForImport) { 
                sqlvoter.UserDecimal02.AssignIfDifferent(importrecord.RatingString02.Text);
            }
            if (importrecord.RatingString03.MappedForImport) { 
                sqlvoter.UserDecimal03.AssignIfDifferent(importrecord.RatingString03.Text);
            }
            if (importrecord.RatingString04.MappedForImport) { 
                sqlvoter.UserDecimal04.AssignIfDifferent(importrecord.RatingString04.Text);
            }
        }
        #endregion
    }
}
