/*
 * Extends the SQL table base class with join building, nesting, generic-table preparation, row
 * reading, progress reporting, event raising and schema upkeep. JoinOuter hangs a child table
 * under this one and builds the child's slash-separated join path, and MarkAsLoaded later walks
 * that join tree through each table's JoinList. Reading uses either the table's own data reader
 * or, for dynamic and stored-procedure connections, the connection's reader, and each successful
 * read copies the row into the column descriptors. RefreshConstraints, RefreshConstraints_Unique
 * and RefreshIndexes compare the defined constraints and indexes with the SQL Server catalog, drop
 * what is not defined and create what is missing. PushDatabaseReference and PopDatabaseReference
 * must be called in pairs, as must ProgressOpen and ProgressClose.
 */
using System.Collections.Generic;
using System.Data;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : System.IComparable
    {
        /// <summary>
        /// Joins sqltable as an outer-joined child of this table and returns the new join, so the
        /// caller can set more on it. A child that already has a join parent is rejected, so each
        /// table sits under at most one parent.
        /// </summary>
        public ExtCore_SqlJoin JoinOuter(int intJoinId, ExtCore_SqlTable sqltable, string strColumn1, string strColumn2)
        {
            if (sqltable.sqltableJoin != null)
            {
                throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" is already joined to table \"" + sqltable.sqltableJoin.TableName + "\".");
            }

            // A nonzero NextDataTableColumn means columns were already selected on the child, and
            // the join is refused then, so a child's columns must be selected only after it is
            // joined.
            if (sqltable.NextDataTableColumn != 0)
            {
                throw new ExtCore_Exception("Table \"" + sqltable.TableName + "\" has columns selected already, join rejected.");
            }

            // The child points back to this parent and takes the parent's database, so later reads
            // of the child run against the same database.
            sqltable.sqltableJoin = this;
            sqltable.sqldatabase = sqldatabase;

            ExtCore_SqlJoin Link = new ExtCore_SqlJoin(context, sqltable, strColumn1, strColumn2);
            Link.Outer = true;

            Link.JoinId = intJoinId;

            // A join id of 0 leaves the child's JoinPath as it was. Otherwise the path extends the
            // parent's: parent path null and id 7 gives "7"; parent path "3" and id 7 gives "3/7".
            if (intJoinId != 0)
            {
                if (JoinPath == null)
                {
                    sqltable.JoinPath = intJoinId.ToString();
                }
                else
                {
                    sqltable.JoinPath = JoinPath + "/" + intJoinId.ToString();
                }
            }

            // The join is stored on the parent's JoinList, which MarkAsLoaded walks; the child's
            // links are turned off and it takes the parent's owning form, which ProgressOpen later
            // checks.
            JoinList.Add(Link);
            sqltable.LinksEnabled = false;
            sqltable.formOwner = formOwner;
            return Link;
        }

        /// <summary>
        /// Empty virtual hooks from here through Load let derived tables add search joins, group
        /// joins, list selection, headings and loading; the base versions do nothing.
        /// </summary>
        public virtual void JoinSearchTables()
        {
        }

        public virtual void JoinTableGroup(int intTableGroupJoined)
        {
            // Unlike the empty hooks around it, the base version throws, so any table asked to
            // join a table group must override this.
            throw new ExtCore_Exception("JoinTableGroup method not present for table " + DebugName);
        }

        public virtual void JoinTables(string joinGroup)
        {
        }

        public virtual void ListGeneric_Select()
        {
        }

        public virtual void ListGeneric_SetHeading(object objGenericList)
        {
        }

        public virtual void Load(ExtCore_SqlConn sqlconn)
        {
        }

        public void LockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
        {
            // Passes straight to the data provider; the ref parameter lets the provider hand back
            // a different connection in the caller's variable.
            dataprovider.LockPrimaryConnection(ref sqlconn);
        }

        /// <summary>
        /// Sets Loaded on each field of sqltable that is selected, then recurses into every joined
        /// child through JoinList, so one call on the root table marks the whole join tree. Fields
        /// that are not selected stay as they were. Only the argument and its joins are visited;
        /// the instance the call is made on plays no part.
        /// </summary>
        public void MarkAsLoaded(ExtCore_SqlTable sqltable)
        {
            ExtCore_DescObj currentdescobj;
            ExtCore_SqlJoin sqljoin;

            for (int intfieldListRow = 0; intfieldListRow < sqltable.FieldList.Count; intfieldListRow++)
            {
                currentdescobj = sqltable.FieldList[intfieldListRow];
                if (currentdescobj.Selected && !currentdescobj.Loaded)
                {
                    currentdescobj.Loaded = true;
                }
            }

            for (int intJoinListRow_t = 0; intJoinListRow_t < sqltable.JoinList.Count; intJoinListRow_t++)
            {
                sqljoin = sqltable.JoinList[intJoinListRow_t];
                MarkAsLoaded(sqljoin.sqltable);
            }
        }

        public void Nest(ExtCore_SqlTable sqltable)
        {
            // The nested list is created on first use; the same table can be added more than once,
            // as nothing checks for duplicates.
            if (XmrNestedTables == null)
            {
                XmrNestedTables = new List<ExtCore_SqlTable>();
            }
            XmrNestedTables.Add(sqltable);
        }

        /// <summary>
        /// Like the one-argument Nest, but also records the nest key on the nested table. The key
        /// descriptor must belong to that nested table, or the call throws before anything is
        /// changed.
        /// </summary>
        public void Nest(ExtCore_SqlTable sqltable, ExtCore_DescInteger descintNest)
        {
            if (descintNest.OwnerTable != sqltable)
            {
                throw new ExtCore_Exception();
            }

            if (XmrNestedTables == null)
            {
                XmrNestedTables = new List<ExtCore_SqlTable>();
            }

            sqltable.descintegerNestKey = descintNest;

            XmrNestedTables.Add(sqltable);
        }

        public void NotifyEnsureSaved()
        {
            // Without a registered EnsureSaved handler the call does nothing.
            if (EventHandler_EnsureSaved != null)
            {
                EventHandler_EnsureSaved();
            }
        }

        public virtual void OnFormatFilter(ExtCore_DataTable datatable, DataRow datarow, ExtCore_DescObj descobj)
        {
            // OnFormatFilter, OnMetricEdit, OnMetricFilter and OpenExisting all forward to
            // TableExtension, so derived tables can override them while the default handling stays
            // in the extension.
            TableExtension.OnFormatFilter(datatable, datarow, descobj);
        }

        public virtual ExtCore_DialogResult OnMetricEdit(ExtCore_DataTable datatable, DataRow datarow, bool flgCreateNew, out bool flgDeleteOccurred, out bool flgRebuildRequired, out bool flgDerivationUpdated_obsolete)
        {
            // don't overload with local parameter since call may be from derived generic table
            return TableExtension.OnMetricEdit(datatable, datarow, flgCreateNew, out flgDeleteOccurred, out flgRebuildRequired, out flgDerivationUpdated_obsolete);
        }

        public virtual ExtCore_DialogResult OnMetricFilter(ExtCore_DataTable datatable, DataRow datarow)
        {
            return TableExtension.OnMetricFilter(datatable, datarow);
        }

        public ExtCore_SqlConn OpenConnection(SqlConnectionType connectionType, SqlConnectionUsage connectionUsage, bool flgConditional)
        {
            // Opening the connection and the three reader methods below pass straight through to
            // the data provider.
            return dataprovider.OpenConnection(connectionType, connectionUsage, flgConditional);
        }

        public virtual void OpenExisting(int intRow, int intId)
        {
            TableExtension.OpenExisting(intRow, intId);
        }

        public void OpenReader(ExtCore_SqlConn sqlconn)
        {
            dataprovider.OpenReader(sqlconn);
        }

        public void OpenReader_Basic(ExtCore_SqlConn sqlconn)
        {
            dataprovider.OpenReader_Basic(sqlconn);
        }

        public void OpenXmlReader()
        {
            dataprovider.OpenXmlReader();
        }

        /// <summary>
        /// Restores the database saved by PushDatabaseReference and empties the save slot; popping
        /// with nothing saved throws, so each pop must match exactly one earlier push.
        /// </summary>
        public void PopDatabaseReference()
        {
            if (sqldatabaseSave == null)
            {
                throw new ExtCore_Exception();
            }
            sqldatabase = sqldatabaseSave;
            sqldatabaseSave = null;
        }

        /// <summary>
        /// Moves to the last row of the loaded data table and loads its values into the descriptors
        /// through GetData. With no rows, the current row is cleared and SqlInitialize is called
        /// instead of GetData.
        /// </summary>
        public void PosLastRow()
        {
            int Count = dtable.Rows.Count;
            if (Count == 0)
            {
                drow = null;
                SqlInitialize();
                return;
            }

            drow = dtable.Rows[Count - 1];
            GetData();
        }

        protected virtual void PrepareAsGeneric()
        {
        }

        /// <summary>
        /// Marks this table as a generic attribute-assignment table by storing the owner key,
        /// attribute key, set-date and text descriptors and a type value of its own. A table can be
        /// prepared as generic only once: any nonzero GenericTableType throws, whichever Prepare
        /// method set it.
        /// </summary>
        public void PrepareAsGenericAttributeAssignmentTable(ExtCore_DescInteger descintegerOwnerKey, ExtCore_DescInteger descintegerAttributeKey, ExtCore_DescDateTime descdatetimeSet, ExtCore_DescString descstrText)
        {
            if (GenericTableType != 0)
            {
                throw new ExtCore_Exception("table has already been prepared as a generic table");
            }
            this.descintegerOwnerKey = descintegerOwnerKey;
            this.descintegerAttributeKey = descintegerAttributeKey;
            this.descdatetimeSet = descdatetimeSet;
            this.descstrText = descstrText;
            GenericTableType = 9168;
        }

        public void PrepareAsGenericAttributeAssignmentTable(ExtCore_DescInteger descintegerOwnerKey, ExtCore_DescInteger descintegerAttributeKey, ExtCore_DescString descstrText)
        {
            // Form without a set-date; the set-date descriptor is stored as null.
            PrepareAsGenericAttributeAssignmentTable(descintegerOwnerKey, descintegerAttributeKey, null, descstrText);
        }

        /// <summary>
        /// Prepares the table as a generic attribute profile table from a user id, attribute key
        /// and hide flag, with the same once-only rule and its own type value.
        /// </summary>
        public void PrepareAsGenericAttributeProfileTable(ExtCore_DescInteger descintegerUserId, ExtCore_DescInteger descintegerAttributeKey, ExtCore_DescBool descboolHide)
        {
            if (GenericTableType != 0)
            {
                throw new ExtCore_Exception("table has already been prepared as a generic table");
            }
            this.descintegerUserId = descintegerUserId;
            this.descintegerAttributeKey = descintegerAttributeKey;
            this.descboolHide = descboolHide;
            GenericTableType = 53860;
        }

        public void PrepareAsGenericAttributeTable(ExtCore_DescInteger descintegerParentKey, ExtCore_DescString descstrName, ExtCore_DescBool descboolIsFolder, ExtCore_DescBool descboolExpanded)
        {
            // Five-argument form that passes null for the use-count descriptor.
            PrepareAsGenericAttributeTable(descintegerParentKey, descstrName, descboolIsFolder, descboolExpanded, null);
        }

        /// <summary>
        /// Stores the parent key, name, folder and expanded descriptors, then creates three integer
        /// columns for folder count, immediate item count and total item count. Each is created
        /// with the default text "(0)" and flagged dynamic and locally computed.
        /// </summary>
        public void PrepareAsGenericAttributeTable(ExtCore_DescInteger descintegerParentKey, ExtCore_DescString descstrName, ExtCore_DescBool descboolIsFolder, ExtCore_DescBool descboolExpanded, ExtCore_DescInteger descintUseCount)
        {
            if (GenericTableType != 0)
            {
                throw new ExtCore_Exception("table has already been prepared as a generic table");
            }

            this.descintegerParentKey = descintegerParentKey;
            this.descstrName = descstrName;
            this.descboolIsFolder = descboolIsFolder;
            this.descboolExpanded = descboolExpanded;
            descintegerUseCount = descintUseCount;

            TreeFolderCount = CreateDescInteger(_ID_TreeFolderCount, _CL_TreeFolderCount, "TreeFolderCount", "(0)");
            TreeFolderCount.IsDynamic = true;
            TreeFolderCount.XmrLocallyComputedField = true;

            TreeImmediateItemCount = CreateDescInteger(_ID_TreeImmediateItemCount, _CL_TreeImmediateItemCount, "TreeImmediateItemCount", "(0)");
            TreeImmediateItemCount.IsDynamic = true;
            TreeImmediateItemCount.XmrLocallyComputedField = true;

            TreeItemCount = CreateDescInteger(_ID_TreeItemCount, _CL_TreeItemCount, "TreeItemCount", "(0)");
            TreeItemCount.IsDynamic = true;
            TreeItemCount.XmrLocallyComputedField = true;

            GenericTableType = 9165;
        }

        /// <summary>
        /// Same as the five-argument form plus the parent-is-folder flag, but here the three count
        /// columns are flagged locally computed only, not dynamic. Both attribute-table forms set
        /// the same GenericTableType value.
        /// </summary>
        public void PrepareAsGenericAttributeTable(ExtCore_DescInteger descintegerParentKey, ExtCore_DescString descstrName, ExtCore_DescBool descboolIsFolder, ExtCore_DescBool descboolParentIsFolder, ExtCore_DescBool descboolExpanded, ExtCore_DescInteger descintUseCount)
        {
            if (GenericTableType != 0)
            {
                throw new ExtCore_Exception("table has already been prepared as a generic table");
            }
            this.descintegerParentKey = descintegerParentKey;
            this.descstrName = descstrName;
            this.descboolIsFolder = descboolIsFolder;
            this.descboolParentIsFolder = descboolParentIsFolder;
            this.descboolExpanded = descboolExpanded;
            descintegerUseCount = descintUseCount;

            TreeFolderCount = CreateDescInteger(_ID_TreeFolderCount, _CL_TreeFolderCount, "TreeFolderCount", "(0)");
            TreeFolderCount.XmrLocallyComputedField = true;

            TreeImmediateItemCount = CreateDescInteger(_ID_TreeImmediateItemCount, _CL_TreeImmediateItemCount, "TreeImmediateItemCount", "(0)");
            TreeImmediateItemCount.XmrLocallyComputedField = true;

            TreeItemCount = CreateDescInteger(_ID_TreeItemCount, _CL_TreeItemCount, "TreeItemCount", "(0)");
            TreeItemCount.XmrLocallyComputedField = true;

            GenericTableType = 9165;
        }

        /// <summary>
        /// Aliases this table by its own name and the joined table by the literal "J", so a table
        /// joined to itself gets two distinct names. PrepareForReflexiveJoin_Reset sets both
        /// aliases back to null afterwards.
        /// </summary>
        public void PrepareForReflexiveJoin(ExtCore_SqlTable sqltableJoin)
        {
            TableNameAs = TableName;
            sqltableJoin.TableNameAs = "J";
        }

        public void PrepareForReflexiveJoin_Reset(ExtCore_SqlTable sqltableJoin)
        {
            TableNameAs = null;
            sqltableJoin.TableNameAs = null;
        }

        public virtual void PrepareSearchResults(ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>
        /// Updates the current record inside an audit transaction. The key passed in must equal the
        /// loaded identity value, so the audit entry names the row actually updated; a mismatch
        /// throws before the transaction begins.
        /// </summary>
        public void ProcessAuditTran_Update(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            if (intRefKey != descintegerIdentity.Data)
            {
                throw new ExtCore_Exception("intRefKey not equal to descintegerIdentity.Data");
            }

            BeginAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);

            // Commit runs only after a successful update. On any failure the transaction is rolled
            // back and the exception rethrown through ExceptionDispatchInfo, which keeps the
            // original stack trace.
            try
            {
                SqlUpdate(sqlconn, (long)descintegerIdentity.Data);
                CommitAuditTran(ref sqlconn);
            }
            catch (System.Exception exceptionvariable)
            {
                RollbackTran(ref sqlconn);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exceptionvariable).Throw();
            }
        }

        /// <summary>
        /// Closes the progress form and clears the reference so ProgressOpen can run again; closing
        /// when none is open throws. ProgressControlSet keeps its last value.
        /// </summary>
        public void ProgressClose()
        {
            if (ProgressForm == null)
            {
                throw new ExtCore_Exception("Progress form is not open.  It may have already been closed, or perhaps it was never opened.");
            }

            ProgressForm.Close();
            ProgressForm = null;
        }

        /// <summary>
        /// Opens a modeless progress dialog whose overall bar runs up to intSize and resets
        /// RowsLoaded to 0. Only one may be open per table at a time.
        /// </summary>
        public void ProgressOpen(int intSize)
        {
            if (ProgressForm != null)
            {
                throw new ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
            }

            RowsLoaded = 0;

            // Both branches build the form the same way; when the table has an owning form, the
            // dialog is also set to start at the centre of the screen.
            if (formOwner == null)
            {
                ProgressForm = context.global.Delegate_GetIProgressForm(context, null);
                ProgressForm.Prepare();
                ProgressControlSet = ProgressForm.GetControlSet_Overall();
                ProgressControlSet.SetMaximum(intSize);
            }
            else
            {
                ProgressForm = context.global.Delegate_GetIProgressForm(context, null);
                ProgressForm.Prepare();
                ProgressForm.StartPosition_Core = ExtCore_Enum_FormStartPosition.CenterScreen;
                ProgressControlSet = ProgressForm.GetControlSet_Overall();
                ProgressControlSet.SetMaximum(intSize);
            }

            ProgressForm.LaunchAsModelessDialog();
        }

        /// <summary>
        /// Advances the overall bar by one step; throws if no control set was ever obtained from
        /// ProgressOpen.
        /// </summary>
        public void ProgressStep()
        {
            if (ProgressControlSet == null)
            {
                throw new ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
            }
            ProgressControlSet.Step();
        }

        /// <summary>
        /// Saves the current database and switches to sqldatabaseSet until PopDatabaseReference.
        /// Only one level is kept: a second push before a pop throws.
        /// </summary>
        public void PushDatabaseReference(ExtCore_SqlDatabase sqldatabaseSet)
        {
            if (sqldatabaseSave != null)
            {
                throw new ExtCore_Exception();
            }
            sqldatabaseSave = sqldatabase;
            sqldatabase = sqldatabaseSet;
        }

        /// <summary>
        /// Lets a handler answer whether the record may be opened; with no handler the answer is
        /// OK.
        /// </summary>
        public ExtCore_DialogResult RaiseOpeningRecord()
        {
            if (EventHandler_OpeningRecord != null)
            {
                return EventHandler_OpeningRecord();
            }

            return ExtCore_DialogResult.OK;
        }

        /// <summary>
        /// Each Raise method calls its handler only when one is set, passing the connection and
        /// tables through unchanged; with no handler it does nothing.
        /// </summary>
        public void RaiseRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableThis, ExtCore_SqlTable sqltable)
        {
            if (EventHandler_RecordCreated != null)
            {
                EventHandler_RecordCreated(sqlconn, sqltableThis, sqltable);
            }
        }

        public void RaiseRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableThis, ExtCore_SqlTable sqltable)
        {
            if (EventHandler_RecordDeleted != null)
            {
                EventHandler_RecordDeleted(sqlconn, sqltableThis, sqltable);
            }
        }

        public void RaiseRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableThis, ExtCore_SqlTable sqltable)
        {
            if (EventHandler_RecordUpdated != null)
            {
                EventHandler_RecordUpdated(sqlconn, sqltableThis, sqltable);
            }
        }

        public void RaiseTableUpdated(ExtCore_SqlConn sqlconn)
        {
            if (EventHandler_TableUpdated != null)
            {
                EventHandler_TableUpdated(sqlconn);
            }
        }

        /// <summary>
        /// Reads through the primary connection of this table's database.
        /// </summary>
        public bool ReadNext()
        {
            //return can go to false for loop control
            return ReadNext(sqldatabase.sqlconnPrimary);
        }

        /// <summary>
        /// Dynamic and stored-procedure connections keep their reader on the connection, so they go
        /// to ReadNextDynamic; any other connection type reads from this table's own sqldatareader,
        /// which must not be null.
        /// </summary>
        public bool ReadNext(ExtCore_SqlConn sqlconn)
        {
            if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
            {
                return ReadNextDynamic(sqlconn);
            }

            if (sqldatabase == null)
            {
                throw new ExtCore_Exception();
            }

            if (sqldatareader == null)
            {
                throw new ExtCore_Exception();
            }

            // A false Read means no more rows: false is returned without calling
            // GetDataFromDataReader, so the descriptors keep the values of the last row read.
            bool flgFetchStatusOkay = sqldatareader.Read();

            if (flgFetchStatusOkay == false)
            {
                return flgFetchStatusOkay;
            }

            if (DebugOpt)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ReadNext") + " - table = " + TableName);
            }

            // Copies the current reader row into the column descriptors before reporting success.
            GetDataFromDataReader();

            return true;
        }

        /// <summary>
        /// Works like ReadNext but reads from the connection's reader and passes that connection to
        /// GetDataFromDataReader, so several queries can be read on separate connections.
        /// </summary>
        public bool ReadNextDynamic(ExtCore_SqlConn sqlconn)
        {
            if (sqldatabase == null)
            {
                throw new ExtCore_Exception();
            }

            if (sqlconn.sqldatareader == null)
            {
                throw new ExtCore_Exception("sqlconn.sqldatareader = null");
            }

            bool flgFetchStatusOkay = sqlconn.sqldatareader.Read();

            if (flgFetchStatusOkay == false)
            {
                return flgFetchStatusOkay;
            }

            if (DebugOpt)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ReadNextDynamic") + " - table = " + TableName);
            }

            GetDataFromDataReader(sqlconn);

            return true;
        }

        public void Refresh(ExtCore_SqlConn sqlconn)
        {
            // Clears the table's data first, then loads again through the given connection.
            SqlClear();
            SqlLoad(sqlconn);
        }

        /// <summary>
        /// Makes the check, foreign-key and unique constraints on this table in the database match
        /// those defined for it. DefineConstraints runs at most once per instance, guarded by
        /// ConstraintsDefined.
        /// </summary>
        public void RefreshConstraints(ExtCore_SqlConn sqlconn)
        {
            if (!ConstraintsDefined)
            {
                DefineConstraints();
                ConstraintsDefined = true;
            }

            // First query finds the table's own catalog row, xtype "U" being a user table,
            // filtered by name. If the name read back differs, the table was not found in this
            // database and the method throws.
            ExtCore_SqlTable_SysObjects sqltable_sysobjects = new ExtCore_SqlTable_SysObjects(context, sqldatabase);

            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.Name);
            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.id);
            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.xtype);

            sqltable_sysobjects.AltWhere(sqltable_sysobjects.xtype, "=", "U");
            sqltable_sysobjects.AltWhereAnd(sqltable_sysobjects.Name, "=", this.TableName);
            sqltable_sysobjects.SqlRead(sqlconn);
            if (sqltable_sysobjects.Name.Text != this.TableName)
            {
                throw new ExtCore_Exception();
            }
            int SysObjectsId = sqltable_sysobjects.id.Data;

            // Second query reuses the same catalog table and loads every check ("C"), foreign-key
            // ("F") and unique ("UQ") constraint whose parent is this table; the three xtype tests
            // are OR-ed together and AND-ed with the parent filter.
            sqltable_sysobjects.SqlClear();

            string strWhere = StringFromRelation(context, sqltable_sysobjects.xtype, "=", "C", true);
            strWhere = StringFromRelationOr(context, strWhere, sqltable_sysobjects.xtype, "=", "F", true);
            strWhere = StringFromRelationOr(context, strWhere, sqltable_sysobjects.xtype, "=", "UQ", true);

            sqltable_sysobjects.AltWhere(sqltable_sysobjects.parent_obj, "=", SysObjectsId);
            sqltable_sysobjects.WhereAnd(strWhere);
            sqltable_sysobjects.SqlLoad(sqlconn);

            // Drop phase: each loaded constraint name is looked up in the check list, then the
            // foreign list, then the unique list, stopping at the first match; a name found in
            // none of them is dropped. Passive foreign constraints still count as defined here, so
            // they are kept.
            for (int intRow = 0; intRow < sqltable_sysobjects.dtable.Rows.Count; intRow++)
            {
                sqltable_sysobjects.GetData(intRow);

                bool flgExist = false;

                ExtCore_SqlCheckConstraint checkconstraint;
                if (this.CheckConstraints != null)
                {
                    checkconstraint = ExtCore_SqlCheckConstraint.FindWithinArray(context, this.CheckConstraints, sqltable_sysobjects.Name.Text);
                    if (checkconstraint != null)
                    {
                        flgExist = true;
                    }
                }

                ExtCore_SqlForeignConstraint foreignconstraint;
                if (flgExist == false)
                {
                    if (this.ForeignConstraints != null)
                    {
                        foreignconstraint = ExtCore_SqlForeignConstraint.FindWithinArray(context, this.ForeignConstraints, sqltable_sysobjects.Name.Text);
                        if (foreignconstraint != null)
                        {
                            flgExist = true;
                        }
                    }
                }

                ExtCore_SqlUniqueConstraint uniqueconstraint;
                if (flgExist == false)
                {
                    if (this.UniqueConstraints != null)
                    {
                        uniqueconstraint = ExtCore_SqlUniqueConstraint.FindWithinArray(context, this.UniqueConstraints, sqltable_sysobjects.Name.Text);
                        if (uniqueconstraint != null)
                        {
                            flgExist = true;
                        }
                    }
                }

                if (flgExist == false)
                {
                    SqlDropConstraint(sqlconn, sqltable_sysobjects.Name.Text);
                }
            }

            // Create phase: each defined constraint whose name is not among the loaded rows is
            // created; the code treats a null drow after FindRow as not found.
            int intConstraintListRow;

            if (CheckConstraints != null)
            {
                for (intConstraintListRow = 0; intConstraintListRow < CheckConstraints.Count; intConstraintListRow++)
                {
                    ExtCore_SqlCheckConstraint checkconstraint = CheckConstraints[intConstraintListRow];

                    sqltable_sysobjects.FindRow(sqltable_sysobjects.Name, checkconstraint.Name);
                    if (sqltable_sysobjects.drow == null)
                    {
                        SqlConstrain_Check(sqlconn, checkconstraint, false);
                    }
                }
            }

            if (ForeignConstraints != null)
            {
                for (intConstraintListRow = 0; intConstraintListRow < ForeignConstraints.Count; intConstraintListRow++)
                {
                    ExtCore_SqlForeignConstraint foreignconstraint = ForeignConstraints[intConstraintListRow];
                    // Passive foreign constraints are never created, only kept if already present.
                    if (foreignconstraint.Passive)
                    {
                        continue;
                    }

                    sqltable_sysobjects.FindRow(sqltable_sysobjects.Name, foreignconstraint.Name);
                    if (sqltable_sysobjects.drow == null)
                    {
                        // The overload follows the key's width: no second descriptor means a
                        // one-column key, no third means two columns, otherwise three.
                        if (foreignconstraint.descobj2 == null)
                        {
                            SqlConstrain_Foreign_NoCheck(sqlconn, foreignconstraint.descobj1, foreignconstraint.strTableRef, foreignconstraint.strColumnRef1, false);
                        }
                        else if (foreignconstraint.descobj3 == null)
                        {
                            SqlConstrain_Foreign_NoCheck(sqlconn, foreignconstraint.descobj1, foreignconstraint.descobj2, foreignconstraint.strTableRef, foreignconstraint.strColumnRef1, foreignconstraint.strColumnRef2, false);
                        }
                        else
                        {
                            SqlConstrain_Foreign_NoCheck(sqlconn, foreignconstraint.descobj1, foreignconstraint.descobj2, foreignconstraint.descobj3, foreignconstraint.strTableRef, foreignconstraint.strColumnRef1, foreignconstraint.strColumnRef2, foreignconstraint.strColumnRef3, false);
                        }
                    }
                }
            }

            if (UniqueConstraints != null)
            {
                for (intConstraintListRow = 0; intConstraintListRow < UniqueConstraints.Count; intConstraintListRow++)
                {
                    ExtCore_SqlUniqueConstraint uniqueconstraint = UniqueConstraints[intConstraintListRow];
                    sqltable_sysobjects.FindRow(sqltable_sysobjects.Name, uniqueconstraint.Name);
                    if (sqltable_sysobjects.drow == null)
                    {
                        SqlConstrain_Unique(sqlconn, uniqueconstraint.DescObjs, false);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-phase sync as RefreshConstraints but limited to unique ("UQ") constraints, so
        /// check and foreign-key constraints on the table are left untouched.
        /// </summary>
        public void RefreshConstraints_Unique(ExtCore_SqlConn sqlconn)
        {
            if (!ConstraintsDefined)
            {
                DefineConstraints();
                ConstraintsDefined = true;
            }

            ExtCore_SqlTable_SysObjects sqltable_sysobjects = new ExtCore_SqlTable_SysObjects(context, sqldatabase);

            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.Name);
            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.id);
            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.xtype);

            sqltable_sysobjects.AltWhere(sqltable_sysobjects.xtype, "=", "U");
            sqltable_sysobjects.AltWhereAnd(sqltable_sysobjects.Name, "=", this.TableName);
            sqltable_sysobjects.SqlRead(sqlconn);
            if (sqltable_sysobjects.Name.Text != this.TableName)
            {
                throw new ExtCore_Exception();
            }
            int SysObjectsId = sqltable_sysobjects.id.Data;

            sqltable_sysobjects.SqlClear();
            sqltable_sysobjects.AltWhere(sqltable_sysobjects.parent_obj, "=", SysObjectsId);
            sqltable_sysobjects.WhereAnd(sqltable_sysobjects.xtype, "=", "UQ", true);
            sqltable_sysobjects.SqlLoad(sqlconn);

            for (int intRow = 0; intRow < sqltable_sysobjects.dtable.Rows.Count; intRow++)
            {
                sqltable_sysobjects.GetData(intRow);

                bool flgExist = false;

                ExtCore_SqlUniqueConstraint uniqueconstraint;
                if (this.UniqueConstraints != null)
                {
                    uniqueconstraint = ExtCore_SqlUniqueConstraint.FindWithinArray(context, this.UniqueConstraints, sqltable_sysobjects.Name.Text);
                    if (uniqueconstraint != null)
                    {
                        flgExist = true;
                    }
                }

                if (flgExist == false)
                {
                    SqlDropConstraint(sqlconn, sqltable_sysobjects.Name.Text);
                }
            }

            if (UniqueConstraints != null)
            {
                for (int intConstraintListRow = 0; intConstraintListRow < UniqueConstraints.Count; intConstraintListRow++)
                {
                    ExtCore_SqlUniqueConstraint uniqueconstraint = UniqueConstraints[intConstraintListRow];

                    sqltable_sysobjects.FindRow(sqltable_sysobjects.Name, uniqueconstraint.Name);
                    if (sqltable_sysobjects.drow == null)
                    {
                        SqlConstrain_Unique(sqlconn, uniqueconstraint.DescObjs, false);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs indexes named with the "IX_" prefix against the defined Indexes list. flgDeleteAll
        /// drops every such index, flgDeleteExtra drops those not defined, flgCreateMissing creates
        /// defined ones not found, and flgReorganize and flgRebuild act on defined ones already
        /// present. With the defaults, extras are dropped and missing ones created.
        /// </summary>
        public void RefreshIndexes(ExtCore_SqlConn sqlconn, bool flgDeleteAll = false, bool flgDeleteExtra = true, bool flgCreateMissing = true, bool flgReorganize = false, bool flgRebuild = false)
        {
            if (!IndexesDefined)
            {
                DefineIndexes();
                IndexesDefined = true;
            }

            ExtCore_SqlTable_SysObjects sqltable_sysobjects = new ExtCore_SqlTable_SysObjects(context, sqldatabase);

            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.Name);
            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.id);
            sqltable_sysobjects.SelectColumn(sqltable_sysobjects.xtype);

            sqltable_sysobjects.AltWhere(sqltable_sysobjects.xtype, "=", "U");
            sqltable_sysobjects.AltWhereAnd(sqltable_sysobjects.Name, "=", this.TableName);
            sqltable_sysobjects.SqlRead(sqlconn);
            if (sqltable_sysobjects.Name.Text != this.TableName)
            {
                throw new ExtCore_Exception();
            }
            int SysObjectsId = sqltable_sysobjects.id.Data;

            ExtCore_SqlTable_SysIndexes sqltable_sysindexes = new ExtCore_SqlTable_SysIndexes(context, sqldatabase);

            sqltable_sysindexes.SelectColumn(sqltable_sysindexes.object_id);
            sqltable_sysindexes.SelectColumn(sqltable_sysindexes.name);

            sqltable_sysindexes.AltWhere(sqltable_sysindexes.object_id, "=", SysObjectsId);
            // In LIKE, "_" matches any single character, so the query can return names that do not
            // literally start with "IX_"; the StartsWith check below throws on such a name, as the
            // object check does for a row of another table.
            sqltable_sysindexes.WhereAnd(sqltable_sysindexes.name, " LIKE ", "IX_%");
            sqltable_sysindexes.SqlLoad(sqlconn);

            for (int intRow = 0; intRow < sqltable_sysindexes.dtable.Rows.Count; intRow++)
            {
                sqltable_sysindexes.GetData(intRow);
                if (sqltable_sysindexes.object_id.Data != SysObjectsId)
                {
                    throw new ExtCore_Exception();
                }
                if (sqltable_sysindexes.name.Text.StartsWith("IX_") == false)
                {
                    throw new ExtCore_Exception();
                }
                if (flgDeleteAll)
                {
                    SqlDropIndex(sqlconn, sqltable_sysindexes.name.Text);
                }
                if (flgDeleteExtra)
                {
                    bool flgExists = false;
                    ExtCore_SqlIndex sqlindex;

                    if (Indexes != null)
                    {
                        sqlindex = ExtCore_SqlIndex.FindWithinArray(context, Indexes, sqltable_sysindexes.name.Text);
                        if (sqlindex != null)
                        {
                            flgExists = true;
                        }
                    }

                    if (flgExists == false)
                    {
                        SqlDropIndex(sqlconn, sqltable_sysindexes.name.Text);
                    }
                }
            }

            if (Indexes != null)
            {
                // For each defined index, one absent from the loaded rows is created only when
                // flgCreateMissing is set; one present is reorganized and then rebuilt, in that
                // order, when both flags are set.
                for (int intIndexRow = 0; intIndexRow < Indexes.Count; intIndexRow++)
                {
                    ExtCore_SqlIndex sqlindex = Indexes[intIndexRow];

                    sqltable_sysindexes.FindRow(sqltable_sysindexes.name, sqlindex.IndexName);
                    if (sqltable_sysindexes.drow == null)
                    {
                        if (flgCreateMissing)
                        {
                            SqlCreateIndex(sqlconn, sqlindex, false);
                        }
                    }
                    else
                    {
                        if (flgReorganize)
                        {
                            SqlReorganizeIndex(sqlconn, sqlindex);
                        }
                        if (flgRebuild)
                        {
                            SqlRebuildIndex(sqlconn, sqlindex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a database name, lower-cased, to the allowed list, creating the list on first use.
        /// Registration is accepted only after RegisteredDatabasesOnly is set; duplicates are not
        /// checked.
        /// </summary>
        public void RegisterDatabase(string strDatabase)
        {
            if (RegisteredDatabasesOnly == false)
            {
                throw new ExtCore_Exception("RegisteredDatabasesOnly flag has not been set");
            }

            if (RegisteredDatabases == null)
            {
                RegisteredDatabases = new List<string>();
            }

            RegisteredDatabases.Add(strDatabase.ToLower());
        }

        /// <summary>
        /// Accepts a single delegate for application-specific constraints; a second registration
        /// throws, even with the same delegate. On a null delegate field, += simply assigns it.
        /// </summary>
        public void RegisterDefineApplicationSpecificConstraints(ExtCore_Delegate_SqlTable delegatesqltable)
        {
            if (DefineApplicationSpecificConstraints != null)
            {
                throw new ExtCore_Exception("DefineApplicationSpecificConstraints already registered");
            }

            DefineApplicationSpecificConstraints += delegatesqltable;
        }
    }
}
