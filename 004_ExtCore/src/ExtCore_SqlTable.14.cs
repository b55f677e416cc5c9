/*
 * Registers single-subscriber callbacks, related tables, table references, name aliases and view
 * models on a SQL-backed table object. It also renames or rewrites columns in the database through
 * generated T-SQL, and builds the comma-separated select string column by column. Selection shares
 * state across methods: the descriptor flags, the NextDataTableColumn and NextSelectColumn
 * counters, strSelect and the select lists. SelectAll, SelectAllIncludingVirtual and SelectColumn
 * fill that state, and Reset clears it along with the data table and current row. Save hands the
 * current DataRow out after SetData, and Restore takes a row back and reloads it through GetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        public void RegisterLinks()
        {
            // One-time guard: a second call throws. LinksRegistered is set only after
            // TableExtension.RegisterLinks returns, so if that call throws, the flag stays false
            // and the registration can be attempted again.
            if (LinksRegistered)
            {
                throw new ExtCore_Exception("Links already registered", "ExtCore_SqlTable.CS", "RegisterLinks");
            }

            TableExtension.RegisterLinks();
            LinksRegistered = true;
        }
        public void RegisterEnsureSaved(ExtCore_Delegate_NoParms delegateNoParms)
        {
            // Only one EnsureSaved handler is allowed, so any existing handler makes this throw.
            // Delegate.Combine with a null first argument simply yields the new delegate.
            if (EventHandler_EnsureSaved != null)
            {
                throw new ExtCore_Exception(
                    null, "ExtCore_SqlTable.CS", "RegisterEnsureSaved");
            }
            EventHandler_EnsureSaved = (ExtCore_Delegate_NoParms) Delegate.Combine(EventHandler_EnsureSaved, delegateNoParms);
        }
        public void RegisterOpeningRecord(ExtCore_Delegate_OpeningRecord delegateOpen)
        {
            // Each of these event registrations allows exactly one subscriber. Registering while
            // the subscriber count is non-zero throws instead of chaining a second handler.
            if (GetSubscriberCount_OpeningRecord() != 0)
            {
                throw new ExtCore_Exception(
                    null, "ExtCore_SqlTable.CS", "RegisterOpeningRecord");
            }
            EventHandler_OpeningRecord = (ExtCore_Delegate_OpeningRecord) Delegate.Combine(EventHandler_OpeningRecord, delegateOpen);
        }
        public void RegisterRecordCreated(ExtCore_Delegate_RecordCreated delegaterecordcreated)
        {
            if (GetSubscriberCount_RecordCreated() != 0)
            {
                throw new ExtCore_Exception(
                    null, "ExtCore_SqlTable.CS", "RegisterRecordCreated");
            }

            EventHandler_RecordCreated += delegaterecordcreated;
        }
        public void RegisterRecordDeleted(ExtCore_Delegate_RecordDeleted delegaterecorddeleted)
        {
            if (GetSubscriberCount_RecordDeleted() != 0)
            {
                throw new ExtCore_Exception(
                    null, "ExtCore_SqlTable.CS", "RegisterRecordDeleted");
            }

            EventHandler_RecordDeleted += delegaterecorddeleted;
        }
        public void RegisterRecordUpdated(ExtCore_Delegate_RecordUpdated delegaterecordupdated)
        {
            if (GetSubscriberCount_RecordUpdated() != 0)
            {
                throw new ExtCore_Exception(
                    null, "ExtCore_SqlTable.CS", "RegisterRecordUpdated");
            }

            EventHandler_RecordUpdated += delegaterecordupdated;
        }
        public void RegisterReference(object objReference)
        {
            // The list is created lazily on first registration.
            if (ReferenceList == null)
            {
                ReferenceList = new List<object>();
            }

            // Duplicates are detected by IndexOf, which uses the object's Equals. Registering the
            // same reference twice throws rather than adding it again.
            if (ReferenceList.IndexOf(objReference) != -1)
            {
                throw new ExtCore_Exception
                    ("object reference already registered"
                   , "ExtCore_SqlTable.CS", "RegisterReference");
            }

            ReferenceList.Add(objReference); 
        }
        /// <summary>
        /// Builds a relation from this (primary) table type to a dependent table type and appends
        /// it to _TableRelationList. The owner key must be the name of a field, not a property, on
        /// the supporting type. The foreign-key column name is read from the descriptor held in
        /// that field.
        /// </summary>
        public void RegisterRelatedTable
            (string baseEntityName
           , Type primaryTableType
           , Type supportingTableType
           , Type supportingTableTypeGeneric
           , string ownerKey)
        {
            ExtCore_SqlTableRelation sqltablerelation = new ExtCore_SqlTableRelation();
            sqltablerelation.EntityBaseName = baseEntityName;
            sqltablerelation.PrimaryTableType = primaryTableType;
            sqltablerelation.DependentTableType = supportingTableType;
            sqltablerelation.SupportingTableTypeGeneric = supportingTableTypeGeneric;
            sqltablerelation.PrimaryTableName = primaryTableType.Name;
            sqltablerelation.DependentTableName = supportingTableType.Name;

            //find table descriptor on supporting table
            sqltablerelation.fieldInfoOwnerKey = supportingTableType.GetField(ownerKey);
            if (sqltablerelation.fieldInfoOwnerKey == null)
            {
                throw new ExtCore_Exception("field [" + ownerKey + "] not found in sqltable class [" + sqltablerelation.DependentTableName + "]", "ExtCore_SqlTable.CS", "RegisterRelatedTable");
            }

            //create classes for supporting table
            ExtCore_SqlTable sqltableSupport_Instance
                = (ExtCore_SqlTable)Activator.CreateInstance(supportingTableType, context);
            if (sqltableSupport_Instance == null)
            {
                throw new ExtCore_Exception("Unable to instantiate table [" + sqltablerelation.DependentTableName + "]", "ExtCore_SqlTable.CS", "RegisterRelatedTable");
            }
            sqltablerelation.DependentSqlTableName
                = sqltableSupport_Instance.TableName;

            //find descriptor object within supporting table class that describes foreign key
            var descobjSupportTableOwnerKey
                = (ExtCore_DescObj)sqltablerelation.fieldInfoOwnerKey.GetValue(sqltableSupport_Instance);

            //save foreign key column name
            sqltablerelation.OwnerKeyColumnName
                = descobjSupportTableOwnerKey.Name;

            //save relation
            _TableRelationList.Add(sqltablerelation);
        }
        /// <summary>
        /// Empty hook; a derived table can override it to call RegisterRelatedTable for each of its
        /// dependents.
        /// </summary>
        public virtual void RegisterRelatedTables()
        {
        }
        public void RegisterSetInitialSearchValues(ExtCore_Delegate_Search delegatesearch)
        {
            if (EventHandler_SetInitialSearchValues != null)
            {
                throw new ExtCore_Exception
                (   "handler already registered."
                ,   "ExtCore_SqlTable.CS", "RegisterSetInitialSearchValues");
            }
            // Like the other handler registrations above, a second registration throws rather than
            // combining two search handlers.
            EventHandler_SetInitialSearchValues = (ExtCore_Delegate_Search) Delegate.Combine(EventHandler_SetInitialSearchValues, delegatesearch);
        }
        public void RegisterTableNameAlias(int intTableID, string strTableNameSymbolic)
        {
            if (TableNameAliases == null)
            {
                TableNameAliases = new List<ExtCore_SqlTableAlias>();
            }
            ExtCore_SqlTableAlias sqltablealias = new ExtCore_SqlTableAlias(context);
            sqltablealias.TableId = intTableID;
            // The alias is "TB" followed by the id padded to six digits. For example, id 42 gives
            // "TB000042", and id 1234567 keeps all seven digits, giving "TB1234567".
            sqltablealias.TableNameAlias = "TB" + intTableID.ToString("000000");
            sqltablealias.TableNameSymbolic = strTableNameSymbolic;
            TableNameAliases.Add(sqltablealias);
        }
        public virtual void RegisterTableNameAliases()
        {
            // This base version replaces the alias list with a new empty one. Calling it after
            // RegisterTableNameAlias therefore discards any aliases already added.
            TableNameAliases = new List<ExtCore_SqlTableAlias>();
        }
        /// <summary>
        /// Resolves, by reflection, every member a reference join needs: the view-model property,
        /// the descriptor and foreign-key properties on this table, and the identity-key property
        /// on the primary table. It also finds a join method. Any lookup that fails throws before
        /// anything is added to _TableReferenceList.
        /// </summary>
        public void RegisterTableReference(string referenceName, string referenceDescriptorName, string foreignKeyName, Type primaryTableType, string primaryIdentityKeyName, string joinMethodName)
        {
            var tablereference = new ExtCore_SqlTableReference();

            //validate that referenced object exists in view model
            tablereference.ViewModelReferenceInfo = ViewModelTemplate.GetType().GetProperty(referenceName);
            if (tablereference.ViewModelReferenceInfo == null)
            {
                throw new ExtCore_Exception("Could not find property [" + referenceName + "] in view model [" + ViewModelTemplate.GetType().Name + "]", "ExtCore_SqlTable.CS", "RegisterTableReference");
            }
            // The dependent table type is taken from the declared type of the view-model property,
            // not from any argument.
            tablereference.DependentTableType = tablereference.ViewModelReferenceInfo.PropertyType;

            //validate that table descriptor object exists that describes the object on the view model
            tablereference.ReferenceDescriptorInfo = this.GetType().GetProperty(referenceDescriptorName);
            if (tablereference.ReferenceDescriptorInfo == null)
            {
                throw new ExtCore_Exception("Could not find property [" + referenceDescriptorName + "] in table [" + this.GetType().Name + "]", "ExtCore_SqlTable.CS", "RegisterTableReference");
            }

            //find descriptor object within supporting table class that describes foreign key
            tablereference.ForeignKeyInfo
                = GetType().GetProperty(foreignKeyName);

            if (tablereference.ForeignKeyInfo == null)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RegisterTableReference");
            }

            tablereference.PrimaryTableType = primaryTableType;

            //find primary table identity key
            tablereference.PrimaryIdentityKeyInfo = primaryTableType.GetProperty(primaryIdentityKeyName);
            if (tablereference.PrimaryIdentityKeyInfo == null)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RegisterTableReference");
            }

            //find dependent table method that joins to primary table
            var MethodInfoS = GetType().GetMethods();
            // Candidate join methods must be generic and carry the given name. Among those,
            // exactly one may take no parameters. No match and several parameterless matches both
            // throw.
            var methodQueryGeneric = from m in MethodInfoS
                        where m.Name == joinMethodName
                        where m.IsGenericMethod
                        select m;

            if (methodQueryGeneric.Count() == 0)
            {
                throw new ExtCore_Exception(null
                                          , "ExtCore_SqlTable.CS", "RegisterTableReference");
            }

            var methodQuery = from m in methodQueryGeneric
                        where m.GetParameters().Count() == 0
                        select m;

            if (methodQuery.Count() != 1)
            {
                throw new ExtCore_Exception(null
                                          , "ExtCore_SqlTable.CS", "RegisterTableReference");
            }

            tablereference.JoinMethodInfo = methodQuery.First();

            _TableReferenceList.Add(tablereference);
        }
        /// <summary>
        /// Empty hook; a derived table can override it to call RegisterTableReference.
        /// </summary>
        public virtual void RegisterTableReferences()
        {

        }
        public void RegisterTableUpdated(ExtCore_Delegate_TableUpdated delegateTableUpdated)
        {
            // Unlike the other event registrations, this one has no subscriber check, so several
            // TableUpdated handlers can be chained.
            EventHandler_TableUpdated += delegateTableUpdated;
        }
        public void RegisterViewModel(string name, Type typeVM)
        {
            VMRegistration r = new VMRegistration();
            r.Name = name;
            r.ViewModelType = typeVM;
            // No duplicate check: registering the same name twice adds two entries.
            _VMRegistrationList.Add(r);
        }
        public virtual void RegisterViewModels()
        {
        }

        public void RemoveCurrentDataRow()
        {
            dataprovider.RemoveCurrentDataRow();
        }
        public void RemoveDeletedRows()
        {
            // Walks backwards so that RemoveAt(i) only shifts rows that have already been visited.
            // A forward loop would skip the row after each removal.
            for (int i = dtable.Rows.Count - 1;i>=0;--i)
            {
                // This overwrites the table's current row. After the loop, drow refers to the last
                // row visited, even if that row was removed.
                this.drow = dtable.Rows[i];
                if (drow.RowState == DataRowState.Deleted)
                {
                    dtable.Rows.RemoveAt(i);
                }
            }
        }
        public void RenameColumn_Derived(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
        {
            if (descobj == null)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RenameColumn_Derived");
            }
            // The nested ifs throw only when all three derivation sources are null. A descriptor
            // with any derivation passes, which is the reverse of the guards in the other rename
            // methods.
            if (descobj.Derivation == null)
            if (descobj.Handler_GetDerivation == null)
            if (descobj.Handler_GetDerivationAdditional == null)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RenameColumn_Derived");
            }

            // Column names longer than 8 characters are rejected before any SQL is built.
            if (descobj.Name.Length > 8)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RenameColumn_Derived");
            }
            string strSql;
            strSql = "exec sp_rename ";
            // The statement renames the column under a fixed schema prefix. For example, table
            // Orders and column Qty produce exec sp_rename '<prefix>.Orders.Qty','Qty_Retired'.
            strSql = strSql + "'AlrolorUser." + TableName + "." + descobj.Name + "'";
            strSql = strSql + ",";
            strSql = strSql + "'" + descobj.Name + "_Retired'";
            SqlExecuteNonQuery(sqlconn, strSql);
        }
        public void RenameColumn_Legacy(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
        {
            // Null descriptors and derived descriptors (any of Derivation, Handler_GetDerivation
            // or Handler_GetDerivationAdditional set) return silently without touching the
            // database. Only plain stored columns are renamed.
            if (descobj == null)
            {
                return;
            }

            if (descobj.Derivation != null)
            {
                return;
            }

            if (descobj.Handler_GetDerivation != null)
            {
                return;
            }

            if (descobj.Handler_GetDerivationAdditional != null)
            {
                return;
            }
            
            if (descobj.Name.Length > 8)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RenameColumn_Legacy");
            }

            string strSql;
            strSql = "exec sp_rename ";
            strSql = strSql + "'AlrolorUser." + TableName + "." + descobj.Name + "'";
            strSql = strSql + ",";
            // Renames Name to Name_Legacy. RenameColumn_RetiredToLegacy handles a column that
            // already carries the _Retired suffix.
            strSql = strSql + "'" + descobj.Name + "_Legacy'";
            SqlExecuteNonQuery(sqlconn, strSql);
        }
        public void RenameColumn_Retired(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
        {
            if (descobj == null)
            {
                return;
            }

            if (descobj.Derivation != null)
            {
                return;
            }

            if (descobj.Handler_GetDerivation != null)
            {
                return;
            }

            if (descobj.Handler_GetDerivationAdditional != null)
            {
                return;
            }

            if (descobj.Name.Length > 8)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RenameColumn_Retired");
            }

            string strSql;
            strSql = "exec sp_rename ";
            strSql = strSql + "'AlrolorUser." + TableName + "." + descobj.Name + "'";
            strSql = strSql + ",";
            strSql = strSql + "'" + descobj.Name + "_Retired'";
            SqlExecuteNonQuery(sqlconn, strSql);
        }
        public void RenameColumn_RetiredToLegacy(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
        {
            if (descobj == null)
            {
                return;
            }

            if (descobj.Derivation != null)
            {
                return;
            }

            if (descobj.Handler_GetDerivation != null)
            {
                return;
            }

            if (descobj.Handler_GetDerivationAdditional != null)
            {
                return;
            }

            if (descobj.Name.Length > 8)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "RenameColumn_RetiredToLegacy");
            }

            string strSql;
            strSql = "exec sp_rename ";
            // The source is Name_Retired rather than Name, so this step expects the column to have
            // been renamed by RenameColumn_Retired earlier.
            strSql = strSql + "'AlrolorUser." + TableName + "." + descobj.Name + "_Retired'";
            strSql = strSql + ",";
            strSql = strSql + "'" + descobj.Name + "_Legacy'";
            SqlExecuteNonQuery(sqlconn, strSql);
        }
        /// <summary>
        /// Renames every non-retired derived column to the _Retired suffix. The count passed by
        /// reference rises only when RenameColumn_Derived returns normally.
        /// </summary>
        public void RenameDerivedColumns(ExtCore_SqlConn sqlconn, ref int intColumnsRenamed)
        {
            foreach (var descobj in FieldList)
            {
                if (descobj.Retired)
                {
                    continue;
                }
                if (descobj.Derivation != null
                 || descobj.Handler_GetDerivation != null
                 || descobj.Handler_GetDerivationAdditional != null)
                {
                    // Any exception from a single rename is swallowed, so one failing column does
                    // not stop the rest. That column is simply left out of the count.
                    try
                    {
                        RenameColumn_Derived(sqlconn, descobj);
                        intColumnsRenamed = intColumnsRenamed + 1;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Table-wide UPDATE that changes every NULL in the integer column to 0. It runs through
        /// sqldatabase directly rather than SqlExecuteNonQuery.
        /// </summary>
        public void ReplaceNullsWithZeros(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint)
        {
            string strSql;
            strSql = "UPDATE " + TableName;
            strSql = strSql + " SET " + descint.Name + " = 0";
            strSql = strSql + " WHERE " + descint.Name + " IS NULL";
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 1800);
        }
        /// <summary>
        /// Sets every 1 in the bool column to 0. NULL values are left unchanged.
        /// </summary>
        public void ReplaceOnesWithZeros(ExtCore_SqlConn sqlconn, ExtCore_DescBool descbool)
        {
            string strSql;
            strSql = "UPDATE " + TableName;
            strSql = strSql + " SET " + descbool.Name + "=0";
            strSql = strSql + " WHERE " + descbool.Name + "=1";
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 1800);
        }
        public void ReplaceZerosWithNulls(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
        {
            // Only integer descriptors are accepted. Any other descriptor type throws before SQL
            // is built, and the check also throws for null.
            if (!(descobj is ExtCore_DescInteger))
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "ReplaceZerosWithNulls");
            }
            string strSql;
            strSql = "UPDATE " + TableName;
            strSql = strSql + " SET " + descobj.Name + "=NULL";
            strSql = strSql + " WHERE " + descobj.Name + "=0";
            sqldatabase.ExecuteNonQuery(sqlconn, strSql, 1800);
        }

        /// <summary>
        /// Clears all selection state so a fresh select can be built. Descriptor flags are cleared
        /// recursively through joined tables, then the column counters, select string and lists are
        /// reset. Finally the data table, dataset tables, view, current row and any attached grid
        /// are reset.
        /// </summary>
        public void Reset()
        {
            Reset_Detail(this);

            // The counters restart at 0, so the next SelectAll or SelectColumn assigns data-table
            // and select positions from the start again.
            NextDataTableColumn = 0;
            NextSelectColumn = 0;

            this.strSelect = "";

            FullSelectList.Clear();
            IncrementalSelectList.Clear();

            dataprovider.DeleteDataTable();
            dset.Tables.Clear();
            dataview = null;
            drow = null;

            if (GridControl != null)
            {
                GridControl.Reset();
            }
        }
        /// <summary>
        /// Marks every descriptor as unselected and unloaded, with both column positions set to -1,
        /// then clears the table's SelectList. It recurses into each joined table, so a join tree
        /// of any depth is reset.
        /// </summary>
        public void Reset_Detail(ExtCore_SqlTable sqltable)
        {
            foreach (ExtCore_DescObj descobj in sqltable.FieldList)
            {
                descobj.Selected = false;
                descobj.SelectedAsResultOfDependency = false;
                descobj.SelectCol = -1;
                descobj.DataTableCol = -1;
                descobj.ColumnCreated = false;
                descobj.Loaded = false;
            }
            sqltable.SelectList.Clear();

            foreach (ExtCore_SqlJoin sqljoin in sqltable.JoinList)
            {
                Reset_Detail(sqljoin.sqltable);
            }
        }

        public void ResetModifiedFlags()
        {
            // Accepts the current values as unmodified. For each modified descriptor, its current
            // value is copied into Original and Modified is cleared.
            foreach (var descobj in FieldList)
            {
                
                // On the mobile platform, only selected descriptors are considered. Unselected
                // ones keep their Modified flag.
                if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
                {
                    if (!descobj.Selected)
                    {
                        continue;
                    }
                }
                if (!descobj.Modified)
                {
                    continue;
                }
                // Strings copy Text while the other types copy Data. Images have no Original to
                // update but still get Modified cleared below.
                if (descobj is ExtCore_DescString)
                {
                    var strdesc = (ExtCore_DescString) descobj;
                    strdesc.Original = strdesc.Text;
                }
                else if (descobj is ExtCore_DescBool)
                {
                    var booldesc = (ExtCore_DescBool) descobj;
                    booldesc.Original = booldesc.Data;
                }
                else if (descobj is ExtCore_DescDecimal)
                {
                    var decimaldesc = (ExtCore_DescDecimal) descobj;
                    decimaldesc.Original = decimaldesc.Data;
                }
                else if (descobj is ExtCore_DescInteger)
                {
                    var intdesc = (ExtCore_DescInteger) descobj;
                    intdesc.Original = intdesc.Data;
                }
                else if (descobj is ExtCore_DescLong)
                {
                    var longameldesc = (ExtCore_DescLong) descobj;
                    longameldesc.Original = longameldesc.Data;
                }
                else if (descobj is ExtCore_DescDateTime)
                {
                    var datetimedesc = (ExtCore_DescDateTime) descobj;
                    datetimedesc.Original = datetimedesc.Data;
                }
                else if (descobj is ExtCore_DescImage)
                {
                }
                else
                {
                    // An unrecognised descriptor type throws before its own Modified flag is
                    // cleared. Descriptors earlier in FieldList have already been reset by then.
                    throw new ExtCore_Exception("Unexpected descriptor type = " + descobj.GetType()?.ToString(), "ExtCore_SqlTable.CS", "ResetModifiedFlags");
                }

                descobj.Modified = false;
            }
        }

        /// <summary>
        /// Makes the given row the current row and loads descriptor values from it through GetData.
        /// It then nulls the caller's variable, so the row is handed back to this table rather than
        /// shared.
        /// </summary>
        public void Restore(ref DataRow datarow)
        {
            this.drow = datarow;
            GetData();
            datarow = null;
        }
        public void RollbackTran(ExtCore_SqlConn sqlconn)
        {
            sqldatabase.RollbackTran(sqlconn);
        }
        public void RollbackTran(ref ExtCore_SqlConn sqlconn)
        {
            // The connection is passed by reference, which lets the database layer reassign the
            // caller's variable.
            sqldatabase.RollbackTran(ref sqlconn);
        }

        /// <summary>
        /// The counterpart of Restore. The caller's variable must be null on entry, or the method
        /// throws. The current row receives descriptor values through SetData and is then handed
        /// out through the reference.
        /// </summary>
        public void Save(ref DataRow datarow)
        {
            if (datarow != null)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "Save");
            }

            //there may be table entries that do not have a corresponding data row
            if (drow == null)
            {
                // With no current row, the caller's variable stays null and nothing is written.
                return;
            }

            if (drow.RowState == DataRowState.Deleted)
            {
                throw new ExtCore_Exception(null, "ExtCore_SqlTable.CS", "Save");
            }

            SetData();

            datarow = drow;
        }

        public virtual void SelectAdditionalColumns()
        {

        }

        /// <summary>
        /// SelectAll may be called after CreatePropertyDescriptors and before adding any other columns
        /// </summary>
        public void SelectAll()
        {
            if (!PropertyDescriptorsCreated)
            {
                CreatePropertyDescriptors();
            }

            // Retired, skipped-legacy, derived, SkipWhenSelectingAll and already-selected
            // descriptors are passed over. A column already chosen keeps its existing positions
            // and is not listed twice.
            foreach (ExtCore_DescObj obj in FieldList)
            {
                if (obj.Retired)
                {
                    continue;
                }

                if (SkipLegacyColumns)
                {
                    if (obj.Legacy)
                    {
                        continue;
                    }
                }

                if (obj.IsDerived)
                {//virtual column
                    continue;
                }

                if (obj.SkipWhenSelectingAll)
                {//static virtual column
                    continue;
                }

                if (obj.Selected)
                {
                    continue;
                }

                obj.Selected = true; 

                // The data-table position and the select position come from separate counters.
                // Both advance once per column added here, so they stay in step within this loop.
                obj.DataTableCol = NextDataTableColumn;
                

                // With UseQ set, the SQL column name is always used. Otherwise the plain Name is
                // used unless TableNameAs is set. For example, two columns A and B build "A,B".
                if (context.UseQ)
                {
                    if (strSelect.Length > 0)
                    {
                        strSelect = strSelect + "," + obj.SqlColName;
                    }
                    else
                    {
                        strSelect = strSelect + obj.SqlColName;
                    }
                }
                else
                {
                    string tablenameAlias = obj.Name;
                    if (TableNameAs != null)
                    {
                        tablenameAlias = obj.SqlColName;
                    }

                    if (strSelect.Length > 0)
                    {
                        strSelect = strSelect + ",";
                    }
                    strSelect = strSelect + tablenameAlias;
                }



                NextDataTableColumn++;
                obj.SelectCol = NextSelectColumn;
                NextSelectColumn++;
                // Each selected column is recorded in the full and incremental lists and in its
                // owning table's SelectList, and this table is marked as its root.
                FullSelectList.Add(obj);
                IncrementalSelectList.Add(obj);
                obj.OwnerTable.SelectList.Add(obj);
                obj.RootTable = this;
            }
        }
        /// <summary>
        /// SelectAllIncludingVirtual may be called after CreatePropertyDescriptors and before adding any other columns
        /// </summary>
        public void SelectAllIncludingVirtual()
        {
            // Unlike SelectAll, derived columns are included here. Their SQL expression replaces
            // the column name.
            if (!VirtualPropertyDescriptorsCreated)
            {
                CreatePropertyDescriptorsIncludingVirtual();
            }

            foreach (ExtCore_DescObj obj in FieldList)
            {
                if (obj.Selected)
                {
                    continue;
                }

                if (obj.Retired)
                {
                    continue;
                }

                if (SkipLegacyColumns)
                {
                    if (obj.Legacy)
                    {
                        continue;
                    }
                }

                if (obj.SkipWhenSelectingAll)
                {//static virtual column
                    continue;
                }

                // Two specific column ids are excluded from the full selection.
                if (obj.ColumnId == 46827)
                {
                    continue;
                }
                if (obj.ColumnId == 46828)
                {
                    continue;
                }

                obj.Selected = true;
                
                obj.DataTableCol = NextDataTableColumn;

                //set derivation string if handler registered
                if (obj.Handler_GetDerivation != null)
                {
                    // When both handlers are set, the additional handler runs second and its
                    // result wins. The Derivation produced by Handler_GetDerivation is
                    // overwritten.
                    obj.Derivation = obj.Handler_GetDerivation();
                }
                if (obj.Handler_GetDerivationAdditional != null)
                {
                    obj.Derivation = obj.Handler_GetDerivationAdditional(obj);
                }

                // On the UseQ path, derivations are added without an alias. The other path adds "
                // AS Name" after the expression. For example, derivation "A+B" with Name Tot
                // appends ",A+B AS Tot".
                if (context.UseQ)
                {
                    if (obj.Derivation == null)
                    {
                        if (strSelect.Length > 0)
                        {
                            strSelect = strSelect + "," + obj.SqlColName;
                        }
                        else
                        {
                            strSelect = strSelect + obj.SqlColName;
                        }
                    }
                    else
                    {
                        if (strSelect.Length == 0)
                        {
                            strSelect = strSelect + obj.Derivation;
                        }
                        else
                        {
                            strSelect = strSelect + "," + obj.Derivation;
                        }
                    }
                }
                else
                {
                    if (obj.Derivation == null)
                    {
                        if (strSelect.Length > 0)
                        {
                            strSelect = strSelect + "," + obj.Name;
                        }
                        else
                        {
                            strSelect = strSelect + obj.Name;
                        }
                    }
                    else
                    {
                        if (strSelect.Length == 0)
                        {
                            strSelect = strSelect + obj.Derivation;
                        }
                        else
                        {
                            strSelect = strSelect + "," + obj.Derivation;
                        }

                        strSelect = strSelect + " AS " + obj.Name;
                    }

                }



                NextDataTableColumn++;
                obj.SelectCol = NextSelectColumn;
                NextSelectColumn++;
                FullSelectList.Add(obj);
                IncrementalSelectList.Add(obj);
                obj.OwnerTable.SelectList.Add(obj);
                obj.RootTable = this;
            }
        }

        public virtual void SelectAllLazyDescriptors()
        {
           
        }
        /// <summary>
        /// Rewrites strSelect from FieldList order, using plain names. The string built by the
        /// select methods, including any derivation expressions, is discarded.
        /// </summary>
        public void SelectClose()
        {
            bool flgAllSelected = true;
            foreach (ExtCore_DescObj obj in FieldList)
            {
                if (!obj.Selected)
                {
                    flgAllSelected = false;
                    break;
                }
            }

            // When every field is selected, including the case of an empty FieldList, the whole
            // list becomes "*". When no field is selected, the result is an empty string.
            if (flgAllSelected)
            {
                strSelect = "*";
                return;
            }

            strSelect = "";
            bool flgFirst = true;
            foreach (ExtCore_DescObj obj in FieldList)
            {
                if (!obj.Selected)
                {
                    continue;
                }

                if (flgFirst)
                {
                    strSelect = strSelect + obj.Name;
                    flgFirst = false;
                }
                else
                {
                    strSelect = strSelect + "," + obj.Name;
                }
            }
        }
        public void SelectAssign(ExtCore_DescBool descbool, bool flgValue)
        {
            // Each SelectAssign overload first ensures the column is selected, then sets its
            // value, so the value is included in what is written.
            SelectColumn(descbool);
            descbool.Data = flgValue;
        }
        public void SelectAssign(ExtCore_DescBool descbool,ExtCore_DescBool descboolSource)
        {
            SelectColumn(descbool);
            descbool.Assign(descboolSource.Data);
        }
        public void SelectAssign(ExtCore_DescDateTime descdatetime, DateTime datetime)
        {
            SelectColumn(descdatetime);
            descdatetime.Data = datetime;
        }
        public void SelectAssign(ExtCore_DescDateTime descdatetime, ExtCore_DescDateTime descdatetimeSource)
        {
            SelectColumn(descdatetime);
            // The DateTime overload passes the whole source descriptor to Assign, whereas the
            // others pass only the value.
            descdatetime.Assign(descdatetimeSource);
        }
        public void SelectAssign(ExtCore_DescInteger descint, int intValue)
        {
            SelectColumn(descint);
            descint.Data = intValue;
        }
        public void SelectAssign(ExtCore_DescInteger descint, ExtCore_DescInteger descintSource)
        {
            SelectColumn(descint);
            descint.Assign(descintSource.Data);
            // The integer overload also copies the source's NullValue along with the value.
            descint.NullValue = descintSource.NullValue;
        }
        public void SelectAssign(ExtCore_DescString descstr, string strValue)
        {
            SelectColumn(descstr);
            descstr.Text = strValue;
        }
        /// <summary>
        /// Like the bool and integer overloads, only the source's value is assigned.
        /// </summary>
        public void SelectAssign(ExtCore_DescString descstr, ExtCore_DescString descstrSource)
        {
            SelectColumn(descstr);
            descstr.Assign(descstrSource.Text);
        }
        public ExtCore_DescObj SelectColumn(Int32 intSymId, Boolean flgHidden)
        {
            ExtCore_DescObj descobj = SelectColumn(intSymId);
            // Hidden is set after selection, on whatever descriptor the id lookup returned.
            descobj.Hidden = flgHidden;
            return descobj;
        }
        public ExtCore_DescObj SelectColumn(Int32 intSymId)
        {
            ExtCore_SqlTable sqltableAssoc=null;
            // Columns cannot be selected on a table joined to another. They must be selected
            // through the primary table, which owns the select state.
            if (sqltableJoin!=null)
            {
                throw new ExtCore_Exception("Table \"" + TableName + "\" is joined to table \"" + sqltableJoin.TableName + "\".  Columns must be selected through primary table." , "ExtCore_SqlTable.CS", "SelectColumn");
            }
            ExtCore_DescObj descobj = FindColumn(intSymId, out sqltableAssoc);
            return SelectColumn(descobj);
        }
        public ExtCore_DescObj SelectColumn(ExtCore_DescObj descobj)
        {
            // Delegates to the two-argument overload with null as the second argument.
            return SelectColumn(descobj, null);
        }
    }
}
