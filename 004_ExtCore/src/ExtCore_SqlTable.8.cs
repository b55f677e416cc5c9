/*
 * Selects, deselects and looks up columns and rows for a SQL table object whose descriptors
 * (FieldList) map to columns of an in-memory DataTable (dtable), with joined tables forming a tree
 * through JoinList. Deselection clears descriptor flags and blanks the matching DataTable column.
 * EnsureDataPresentOpen and EnsureDataPresentClose must be called as a pair around an incremental
 * load that fetches extra columns keyed by the identity column, and the selections are undone if
 * that load is cancelled. The id-based column lookups search this table's fields, then its stored
 * and virtual columns, then recurse into joined tables, returning the first hit. The FindRow
 * family scans rows while skipping deleted ones, leaves the match in the shared drow field and
 * loads it into the descriptors through GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        /// <summary>
        /// Resets selection state on the given table and, recursively, on every table in its join
        /// tree. It works on the argument rather than on this instance. Unlike DeselectColumn, it
        /// does not touch FullSelectList or blank any DataTable values; it only clears descriptor
        /// flags and each table's SelectList.
        /// </summary>
        public void DeselectAll_Detail(ExtCore_SqlTable sqltable)
        {
            foreach (ExtCore_DescObj descobj in sqltable.FieldList)
            {
                descobj.Selected = false;
                descobj.SelectedAsResultOfDependency = false;
                // -1 marks the descriptor as having no position in the SELECT column order.
                descobj.SelectCol = -1;
                descobj.Loaded = false;
            }

            sqltable.SelectList.Clear();

            foreach (ExtCore_SqlJoin sqljoin in sqltable.JoinList)
            {
                // Recursion follows JoinList depth-first, so a join chain of any depth is cleared
                // in a single call.
                DeselectAll_Detail(sqljoin.sqltable);
            }

        }


        /// <summary>
        /// Removes one selected column. It clears the descriptor's flags, takes it out of this
        /// table's FullSelectList and its owner table's SelectList, and sets its DataTable cell to
        /// DBNull in every live row. The DataTable column itself stays in place. Calling this on an
        /// unselected descriptor throws.
        /// </summary>
        public void DeselectColumn(ExtCore_DescObj descobj)
        {
            if (descobj.Selected == false)
            {
                throw new ExtCore_Exception(null);
            }

            descobj.Selected = false;
            descobj.SelectedAsResultOfDependency = false;
            descobj.SelectCol = -1;

            FullSelectList.Remove(descobj);
            // OwnerTable can be a joined table, so the owner's SelectList is updated while the
            // combined list lives on this table.
            descobj.OwnerTable.SelectList.Remove(descobj);

            // Consistency check: the DataTable column at DataTableCol must carry the descriptor's
            // GridColName. If the column positions have drifted, this throws before any row is
            // changed.
            DataColumn datacolumn = dtable.Columns[descobj.DataTableCol];
            if (datacolumn.ColumnName != descobj.GridColName)
            {
                throw new ExtCore_Exception
                    ("datacolumn.ColumnName = \"" + datacolumn.ColumnName 
                    + "\", descobj.GridColName = \"" + descobj.GridColName + "\"");
            }

            DataRow drow;

            int intRow;
            for (intRow = 0;  intRow < dtable.Rows.Count;  intRow++)
            {
                drow = dtable.Rows[intRow];
                // Deleted rows are skipped because ADO.NET throws when a deleted row's values are
                // written. Writing DBNull into an Unchanged row moves its RowState to Modified.
                if (drow.RowState != DataRowState.Deleted)
                {
                    drow[descobj.DataTableCol] = DBNull.Value;
                }
            }
            return;
        }


        /// <summary>
        /// Deselects the column only when it is currently selected and its Derivation differs from
        /// the new one, then stores the new derivation. An unselected descriptor keeps its old
        /// Derivation, because the assignment sits inside the same condition.
        /// </summary>
        public void DeselectColumn_IfDerivationDifferent(ExtCore_DescObj descobj, string strDerivation)
        {
            if ((descobj.Selected == true) && (descobj.Derivation != strDerivation))
            {
                DeselectColumn(descobj);
                descobj.Derivation = strDerivation;
            }
            return;
        }


        /// <summary>
        /// Hook for derived tables. The base version does nothing.
        /// </summary>
        public virtual void DropTemporaryTables(ExtCore_SqlConn sqlconn)
        { }


        /// <summary>
        /// Calls SelectAll for its effect on selection state. The returned string is built from a
        /// StringBuilder that nothing appends to between its creation and ToString.
        /// </summary>
        public string EmitFullVM()
        {
            StringBuilder stb = new StringBuilder();


            SelectAll();


            return stb.ToString();
        }


        /// <summary>
        /// Restores DoEvents to the value saved on stackDoEvents, so it must be preceded by a
        /// matching push onto that stack.
        /// </summary>
        public void EndDeferEventProcessing()
        {
            DoEvents = (bool)stackDoEvents.Pop();
        }


        /// <summary>
        /// Runs DefineConstraints lazily, at most once per instance. The flag is set only after
        /// DefineConstraints returns, so if it throws, the next call tries again.
        /// </summary>
        public void EnsureConstraintsDefined()
        {
            if (ConstraintsDefined == false)
            {
                DefineConstraints();
                ConstraintsDefined = true;
            }
            return;
        }


        /// <summary>
        /// Ends load-extra mode. If columns beyond the identity were added since
        /// EnsureDataPresentOpen, it loads them through SqlLoadExtra. Whatever happens, the finally
        /// block resets the incremental state. If the mode was cancelled, either by a load failure
        /// here or by other code setting EnsureDataPresentCancelled, every incrementally selected
        /// column except the identity columns is deselected.
        /// </summary>
        public void EnsureDataPresentClose()
        {
            if (LoadExtraMode == false)
            {
                throw new ExtCore_Exception
                    ("not in load-extra mode");
            }
            VerifyColumnsInSyncWithDescriptors();

            try
            {
                // NextSelectColumn is set to 1 by EnsureDataPresentOpen after placing the identity
                // at select position 0. Still being 1 means nothing extra was requested, so no SQL
                // runs.
                if (NextSelectColumn != 1)
                {
                    try
                    {
                        SqlLoadExtra(null);
                        // This return still runs the finally block, so a successful load also
                        // clears the incremental state.
                        return;
                    }
                    catch (Exception exc)
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("EnsureDataPresentClose")
                            + " - exception.message = \n\n" + exc.GetMessage());

                        // Marking the load as cancelled before rethrowing lets the finally block
                        // undo the partial column selections. The new exception carries the
                        // failing message and strSql text.
                        EnsureDataPresentCancelled = true;
                        throw new Exception(ExtCore_Debug.GetSourceLoc("EnsureDataPresentClose")
                            + " - rethrow error: \n" + exc.GetMessage() + "\n\n" + strSql);
                    }
                }
            }
            finally
            {
                if (EnsureDataPresentCancelled == true)
                {
                    ExtCore_DescObj descobj;
                    for (int i = 0;  i < IncrementalSelectList.Count;  i++)
                    {
                        descobj = IncrementalSelectList[i];
                        // The identity columns were selected before load-extra mode began
                        // (EnsureDataPresentOpen requires it), so deselecting them would drop data
                        // the table already had.
                        if (descobj != descintegerIdentity && descobj != desclongIdentity)
                        {
                            DeselectColumn(descobj);
                        }
                    }
                }

                IncrementalSelectList.Clear();

                // Resetting to 0 and turning off LoadExtraMode allows a later
                // EnsureDataPresentOpen, which refuses to start while the mode is still on.
                NextSelectColumn = 0;
                LoadExtraMode = false;


                VerifyColumnsInSyncWithDescriptors();
            }
            return;
        }


        /// <summary>
        /// Starts load-extra mode, so that further columns can be fetched for rows already in
        /// dtable and matched back by identity. Preconditions: dtable has rows, the mode is not
        /// already active, and an integer identity descriptor exists and is selected. It seeds
        /// strSelect and IncrementalSelectList with the identity column and chooses the WHERE
        /// clause for the extra query.
        /// </summary>
        public void EnsureDataPresentOpen()
        {
            if (dtable.Rows.Count == 0)
            {
                throw new ExtCore_Exception
                    ("empty data table");
            }
            if (LoadExtraMode == true)
            {
                throw new ExtCore_Exception
                    ("already in load-extra mode");
            }
            if (descintegerIdentity == null)
            {
                throw new ExtCore_Exception
                    ("load-extra mode allowed only when table has an identity column.");
            }
            if (descintegerIdentity.Selected == false)
            {
                throw new ExtCore_Exception
                    ("load-extra mode allowed only when identity column had been originally selected.");
            }
            VerifyColumnsInSyncWithDescriptors();

            IncrementalSelectList.Clear();
            LoadExtraMode = true;

            // With exactly one live row, the extra query is narrowed to that row's identity value
            // (identity = value). With several rows, or a single deleted row, the WHERE clause
            // from the original load is reused so that the same set of rows comes back.
            if (dtable.Rows.Count == 1)
            {
                DataRow drow = dtable.Rows[0];
                if (drow.RowState == DataRowState.Deleted)
                {
                    strWhere = strWhereUsedForLoad;
                }
                else
                {
                    strWhere = StringFromRelation(context, descintegerIdentity, "=",
                        descintegerIdentity.GetDataForSpecifiedRow(drow));
                }
            }
            else
            {
                strWhere = strWhereUsedForLoad;
            }


            strSelect = descintegerIdentity.SqlColName;
            // The identity takes select position 0 and NextSelectColumn points at the next free
            // slot. EnsureDataPresentClose relies on this value to tell whether anything was
            // added.
            descintegerIdentity.SelectCol = 0;

            NextSelectColumn = 1;
            IncrementalSelectList.Add(descintegerIdentity);

            // Clears any cancellation left over from an earlier session so that
            // EnsureDataPresentClose does not roll back this one.
            EnsureDataPresentCancelled = false;
            VerifyColumnsInSyncWithDescriptors();
            return;
        }




        /// <summary>
        /// Passes each string descriptor of this table (joined tables are not visited) that has a
        /// non-empty Text_Actual to EnsureDisplayableISO_8859_1Data. flgUpdated starts as false and
        /// the same variable is handed by ref to every call, so the callees determine its final
        /// value.
        /// </summary>
        public void EnsureDisplayable_ISO8859_1Data(out bool flgUpdated)
        {
            flgUpdated = false;

            ExtCore_DescObj descobj;
            ExtCore_DescString descstr;
            for (int i = 0;  i < FieldList.Count;  i++)
            {
                descobj = FieldList[i];
                if (descobj is ExtCore_DescString)
                {
                    descstr = (ExtCore_DescString)descobj;
                    if (descstr.Text_Actual.Length > 0)
                    {
                        descstr.EnsureDisplayableISO_8859_1Data(ref flgUpdated);
                    }
                }
            }
        }


        /// <summary>
        /// Builds the descriptor info list on first use; a non-null VirtualDescriptorInfoList means
        /// it already exists.
        /// </summary>
        public void EnsureDescriptorInfoListCreated()
        {
            if (VirtualDescriptorInfoList == null)
            {
                CreateDescriptorInfoList();
            }
        }


        /// <summary>
        /// Runs DefineIndexes lazily, at most once per instance. The flag is set after
        /// DefineIndexes returns, so a throwing definition is retried on the next call.
        /// </summary>
        public void EnsureIndexesDefined()
        {
            if (IndexesDefined == false)
            {
                DefineIndexes();
                IndexesDefined = true;
            }
            return;
        }


        /// <summary>
        /// Selects the descriptor only if it is not already selected, so repeated calls are
        /// harmless. When the DataTable already exists, the descriptor-to-column sync is verified
        /// after the selection. A pre-selection check also runs, but only when the context's
        /// developer flag and user id condition both hold.
        /// </summary>
        public void EnsureSelected(ExtCore_DescObj descobj)
        {
            if (descobj.Selected == false)
            {
                if (context.global.Developer && context.global.UserId == 5 && DataTableCreated)
                {
                    VerifyColumnsInSyncWithDescriptors();
                }

                SelectColumn(descobj);

                if (DataTableCreated)
                {
                    VerifyColumnsInSyncWithDescriptors();
                }
            }
            return;
        }


        /// <summary>
        /// Creates the default DataView over dtable on first use. It shows only current,
        /// non-deleted rows, with no filter and no sort. Throws if dtable has not been created yet.
        /// </summary>
        public void EnsureViewPresent()
        {
            if (dataview == null)
            {
                if (dtable == null)
                {
                    throw new ExtCore_Exception(null);

                }
                dataview = new DataView(dtable, "", "", DataViewRowState.CurrentRows);
                dataview.RowFilter = "";
            }
            return;
        }



        /// <summary>
        /// Turns a column name such as "CL012345" into its numeric id. An 8-character name must
        /// start with "CL" followed by six digits, which are parsed directly. A 7-character name
        /// gets a "0" inserted after "CL" and is offset by 10200. Example: "CL12345" becomes
        /// "CL012345", its digits "012345" parse to 12345, and the result is 22545. Any other
        /// length throws.
        /// </summary>
        public int ExtractColumnId(string strColumn)
        {
            int intId;
            string strValue;

            if (strColumn.Length == 7)
            {
                strColumn = strColumn.Substring(0, 2) + "0" + strColumn.Substring(2, 5);
                // Inserting the "0" leaves the first two characters unchanged, so checking the
                // prefix after the insertion is equivalent to checking the original name.
                if (strColumn.Substring(0, 2) != "CL")
                {
                    throw new ExtCore_Exception
                        ("Invalid column name [" + strColumn + "] with a length of 7 -- expecting [CL] for first two characters");
                }

                strValue = strColumn.Substring(2, 6);

                intId = ExtCore_Int32.Parse(context, strValue, out bool conversionError);
                if (conversionError == true)
                {
                    throw new ExtCore_Exception
                        ("Invalid column name [" + strColumn + "] -- expecting numeric digits in positions 3-7");
                }

                intId += 10200;

            }
            else if (strColumn.Length == 8)
            {
                if (strColumn.Substring(0, 2) != "CL")
                {
                    throw new ExtCore_Exception
                        ("Invalid column name [" + strColumn + "] -- expecting [CL] for first two characters");
                }

                strValue = strColumn.Substring(2, 6);

                intId = ExtCore_Int32.Parse(context, strValue, out bool conversionError);
                if (conversionError == true)
                {
                    throw new ExtCore_Exception
                        ("Invalid column name [" + strColumn + "] -- expecting numeric digits in positions 3-8");
                }
            }
            else
            {
                throw new ExtCore_Exception
                    (string.Format("Invalid column name [{0}] with a length of {1} -- expecting a length of 8",
                        strColumn, strColumn.Length));

            }
            return intId;
        }



        /// <summary>
        /// find aliase for specified table
        /// </summary>
        /// <returns>found alias; otherwise null</returns>
        public string FindAlias(int intTableID)
        {
            if (TableNameAliases == null)
            {
                RegisterTableNameAliases();
            }

            for (int i = 0; i < TableNameAliases.Count; i++)
            {
                ExtCore_SqlTableAlias sqltablealias = TableNameAliases[i];
                if (sqltablealias.TableId == intTableID)
                {
                    return sqltablealias.TableNameSymbolic;
                }
            }
            return null;
        }


        /// <summary>
        /// find an alias
        /// </summary>
        /// <returns>found alias; otherwise return null</returns>
        public string FindAlias(string strTableNameSymbolic)
        {
            if (TableNameAliases == null)
            {
                RegisterTableNameAliases();
            }

            for (int i = 0;  i < TableNameAliases.Count;  i++)
            {
                ExtCore_SqlTableAlias sqltablealias = TableNameAliases[i];
                if (string.Compare(sqltablealias.TableNameSymbolic, strTableNameSymbolic, 
                    StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    return sqltablealias.TableNameAlias;
                }
            }
            return null;
        }


        /// <summary>
        /// Parses the name with ExtractColumnId, so a malformed name throws there before any search
        /// happens. A well-formed but unknown id throws from FindColumn(int).
        /// </summary>
        public ExtCore_DescObj FindColumn(string strColumn)
        {
            int intId = ExtractColumnId(strColumn);

            return FindColumn(intId);
        }


        /// <summary>
        /// Throwing counterpart of FindColumn_Conditional(int): the same search order across this
        /// table, stored columns, virtual columns and joined tables, but a miss raises an exception
        /// instead of returning null.
        /// </summary>
        public ExtCore_DescObj FindColumn(int intId)
        {
            ExtCore_DescObj descobj = FindColumn_Conditional(intId);
            if (descobj == null)
            {
                throw new ExtCore_Exception(string.Format("Column {0} not found in table {1} (or in any joined tables).",
                    intId, TableName));
            }

            return descobj;
        }


        /// <summary>
        /// An additional-instance id of 0 means the base descriptor itself. Any other id must match
        /// the AdditionalInstanceId of an existing instance in descobj.AdditionalInstances. Both a
        /// missing list and an unmatched id throw.
        /// </summary>
        public ExtCore_DescObj FindColumn(int intId, int intAdditionalInstanceId)
        {
            ExtCore_DescObj descobj = FindColumn(intId);
            if (intAdditionalInstanceId == 0)
            {
                return descobj;
            }

            if (descobj.AdditionalInstances == null)
            {
                throw new ExtCore_Exception
                    ("Column " + intId.ToString() + " in table \"" + TableName + "\" additional instances not present.");
            }

            List<ExtCore_DescObj> listAdditionalInstances = descobj.AdditionalInstances;
            for (int i = 0;  i < listAdditionalInstances.Count;  i++)
            {
                descobj = listAdditionalInstances[i];
                if (descobj.AdditionalInstanceId == intAdditionalInstanceId)
                {
                    return descobj;
                }
            }

            throw new ExtCore_Exception
                ("Column " + intId.ToString() + " additional instance " + intAdditionalInstanceId.ToString()
                + " in table \"" + TableName + "\" not found.");

        }


        /// <summary>
        /// Same lookup as FindColumn(int), but it also reports which table in the join tree holds
        /// the descriptor, and it throws when nothing is found.
        /// </summary>
        public ExtCore_DescObj FindColumn(int intId, out ExtCore_SqlTable sqltableReference)
        {
            ExtCore_DescObj descobj = FindColumn_Conditional(intId, out sqltableReference);
            if (descobj == null)
            {
                throw new ExtCore_Exception(string.Format("Column {0} not found in table {1} (or in any joined tables).",
                      intId, TableName));
            }

            return descobj;
        }



        /// <summary>
        /// Non-throwing lookup by column name. A badly formed name still throws inside
        /// ExtractColumnId; only an unknown id returns null.
        /// </summary>
        public ExtCore_DescObj FindColumn_Conditional(string strColumn)
        {
            int intId = ExtractColumnId(strColumn);

            return FindColumn_Conditional(intId);
        }


        public ExtCore_DescObj FindColumn_Conditional(int intId)
        {
            ExtCore_SqlTable sqlTableReference;
            return FindColumn_Conditional(intId, out sqlTableReference);
        }


        /// <summary>
        /// Non-throwing version of FindColumn(int, int): every miss returns null, including an
        /// absent AdditionalInstances list. It writes a console line on every call.
        /// </summary>
        public ExtCore_DescObj FindColumn_Conditional(int intId, int intAdditionalInstanceId)
        {
            ExtCore_Console.WriteLine(context, 
                ExtCore_Debug.GetSourceLoc("FindColumn_Conditional") + " - intAdditionalInstanceId = " + intAdditionalInstanceId.ToString());

            ExtCore_DescObj descobj = FindColumn_Conditional(intId);
            if (descobj == null)
            {
                return null;
            }
            if (intAdditionalInstanceId == 0)
            {
                return descobj;
            }
            if (descobj.AdditionalInstances == null)
            {
                return null;
            }

            List<ExtCore_DescObj> listAdditionalInstances = descobj.AdditionalInstances;
            for (int i = 0; i < listAdditionalInstances.Count; i++)
            {
                descobj = listAdditionalInstances[i];
                if (descobj.AdditionalInstanceId == intAdditionalInstanceId)
                {
                    return descobj;
                }
            }

            return null;
        }


        /// <summary>
        /// search for descriptor within current table and join tables
        /// </summary>
        /// <param name="sqltableReference">sql table that descriptor was found in</param>
        /// <returns>found descriptor; otherwise null</returns>
        public ExtCore_DescObj FindColumn_Conditional(int intId, out ExtCore_SqlTable sqltableReference)
        {

            ExtCore_DescObj descobj;

            //
            // check this sql table
            //

            for (int i = 0;  i < FieldList.Count;  i++)
            {
                descobj = FieldList[i];
                if (descobj.ColumnId == intId)
                {
                    sqltableReference = this;
                    return descobj;
                }
            }

            //
            // check stored columns
            //
            descobj = FindStoredColumn(intId);
            if (descobj != null)
            {
                sqltableReference = this;
                return descobj;
            }

            //
            // check virtual columns
            //
            descobj = FindVirtualColumn(intId);
            if (descobj != null)
            {
                sqltableReference = this;
                return descobj;
            }


            //
            // check join tables
            //

            for (int i = 0;  i < JoinList.Count;  i++)
            {
                // The recursive call sets sqltableReference to the joined table that actually
                // holds the column, which may lie several levels down.
                descobj = JoinList[i].sqltable.FindColumn_Conditional(intId, out sqltableReference);
                if (descobj != null)
                {
                    return descobj;
                }
            }

            sqltableReference = null;
            return null;
        }


        /// <summary>
        /// Like FindColumn_Conditional(int, int), but it creates additional instances up to the
        /// requested id instead of failing. Example: if LastAdditionalInstanceSuffix is 1 and
        /// instance 3 is requested, GetAdditionalInstance is called until the suffix reaches 3. The
        /// loop ends only if each call raises that suffix. The final lookup goes through
        /// FindAdditionalInstance.
        /// </summary>
        public ExtCore_DescObj FindColumn_Conditional_CreateInstanceIfMissing(int intId, int intAdditionalInstanceId)
        {
            ExtCore_DescObj descobj = FindColumn_Conditional(intId);
            if (descobj == null)
            {
                return null;
            }
            if (intAdditionalInstanceId == 0)
            {
                return descobj;
            }

            ExtCore_DescObj descParent = descobj;
            while (descParent.LastAdditionalInstanceSuffix < intAdditionalInstanceId)
            {
                descParent.GetAdditionalInstance();
            }

            descobj = descParent.FindAdditionalInstance(intAdditionalInstanceId);
            return descobj;
        }



        /// <summary>
        /// For external tables, this compares the lowercased DisplayName of each FieldList entry.
        /// Otherwise it delegates to the stored-column lookup and then the virtual-column lookup,
        /// without scanning FieldList directly. Joined tables are searched in neither case.
        /// </summary>
        public ExtCore_DescObj FindColumnByDisplayName(string strColumn)
        {
            ExtCore_DescObj descobj;
            if (ExternalTable == true)
            {
                strColumn = strColumn.ToLower();
                for (int i = 0;  i < FieldList.Count;  i++)
                {
                    descobj = FieldList[i];
                    if (descobj.DisplayName.ToLower() == strColumn)
                    {
                        return descobj;
                    }
                }
            }
            else
            {
                descobj = FindStoredColumnByDisplayName(strColumn);
                if (descobj != null)
                {
                    return descobj;
                }

                descobj = FindVirtualColumnByDisplayName(strColumn);
                if (descobj != null)
                {
                    return descobj;
                }
            }

            return null;

        }



        /// <summary>
        /// Matches GridColName case-insensitively by lowercasing both sides, first in this table
        /// and then recursively in joined tables, depth-first, with the first match winning. The
        /// recursive call lowercases the already-lowercased name again, which changes nothing.
        /// </summary>
        public ExtCore_DescObj FindColumnByGridColName(string strColumn)
        {
            strColumn = strColumn.ToLower();


            //
            // search descriptors in this table
            //

            ExtCore_DescObj descobj;
            for (int i = 0; i < FieldList.Count; i++)
            {
                descobj = FieldList[i];
                if (descobj.GridColName.ToLower() == strColumn)
                {
                    return descobj;
                }
            }

            
            //
            // search joined tables
            //
            for (int i = 0; i < JoinList.Count; i++)
            {
                descobj = JoinList[i].sqltable.FindColumnByGridColName(strColumn);
                if (descobj != null)
                {
                    return descobj;
                }
            }
            
            return null;
        }



        /// <summary>
        /// Case-insensitive match on Name, done by lowercasing. Only this table's FieldList is
        /// searched, not stored, virtual or joined columns.
        /// </summary>
        public ExtCore_DescObj FindColumnByName(string strColumn)
        {
            strColumn = strColumn.ToLower();


            //
            // search descriptors in this table
            //

            ExtCore_DescObj descobj;
            for (int i = 0; i < FieldList.Count; i++)
            {
                descobj = FieldList[i];
                if (descobj.Name.ToLower() == strColumn)
                {
                    return descobj;
                }
            }
            
            return null;
        }



        /// <summary>
        /// Exact, case-sensitive match on Name within this table's FieldList only.
        /// </summary>
        public ExtCore_DescObj FindDescriptor(string strName)
        {
            ExtCore_DescObj descobj;

            for (int i = 0; i < FieldList.Count; i++)
            {
                descobj = FieldList[i];
                if (descobj.Name == strName)
                {
                    return descobj;
                }
            }

            return null;
        }


        /// <summary>
        /// Uses an ordinal case-insensitive comparison. For culture-sensitive characters this can
        /// match differently from the ToLower comparison used in FindColumnByName.
        /// </summary>
        public ExtCore_DescObj FindDescriptorIgnoringCase(string strName)
        {
            ExtCore_DescObj descobj;

            for (int i = 0; i < FieldList.Count; i++)
            {
                descobj = FieldList[i];
                if (descobj.Name.Equals(strName, StringComparison.OrdinalIgnoreCase))
                {
                    return descobj;
                }
            }

            return null;
        }



        /// <summary>
        /// Positions the shared drow on the first non-deleted row and loads it into the descriptors
        /// with GetData. Throws when every row is deleted or the table is empty, leaving drow on
        /// the last row it examined.
        /// </summary>
        public void FindFirstActiveRow()
        {
            for ( int  i = 0;  i < dtable.Rows.Count;  i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    return;
                }
            }

            throw new ExtCore_Exception
                ("Active row not found.");
        }


        /// <summary>
        /// Returns the first table in the list whose TableName equals strName exactly
        /// (case-sensitive), or null.
        /// </summary>
        public static ExtCore_SqlTable FindInArrayList(ExtCore_Context context, List<ExtCore_SqlTable> listSqlTable, string strName)
        {
            ExtCore_SqlTable sqltable;
            for (int i = 0; i < listSqlTable.Count; i++)
            {
                sqltable = listSqlTable[i];
                if (sqltable.TableName == strName)
                {
                    return sqltable;
                }
            }
            return null;
        }


        /// <summary>
        /// Exact, case-sensitive match on IndexName; returns the first hit or null.
        /// </summary>
        public ExtCore_SqlIndex FindIndexByName(string strNameIndex)
        {
            for (int i = 0;  i < Indexes.Count;  i++)
            {
                ExtCore_SqlIndex sqlindex = Indexes[i];
                if (sqlindex.IndexName == strNameIndex)
                {
                    return sqlindex;
                }
            }
            return null;
        }


        /// <summary>
        /// Finds the table in the join tree whose JoinPath equals strJoinPath, depth-first. An
        /// empty path means the root: it returns this only when this table has no JoinPath, and
        /// throws otherwise. A non-empty path never equals a null JoinPath, so the root just passes
        /// the search on to its joins.
        /// </summary>
        public ExtCore_SqlTable FindJoinedTable(string strJoinPath)
        {
            if (strJoinPath == "")
            {
                if (JoinPath == null)
                {
                    return this;
                }
                else
                {
                    throw new ExtCore_Exception(null);
                }
            }


            if (strJoinPath == JoinPath)
            {
                return this;
            }
            
            ExtCore_SqlTable sqltableDesired;
            for (int i = 0;  i < JoinList.Count;  i++)
            {
                sqltableDesired = JoinList[i].sqltable.FindJoinedTable(strJoinPath);
                if (sqltableDesired != null)
                {
                    return sqltableDesired;
                }
            }
            return null;
        }


        /// <summary>
        /// Checks only the direct joins of this table, not deeper levels, comparing each joined
        /// table's nested view-model property name exactly.
        /// </summary>
        public ExtCore_SqlTable FindJoinedTableByViewModelPropertyName(string propertyName)
        {
            foreach (ExtCore_SqlJoin sqljoin in JoinList)
            {
                if (sqljoin.sqltable.GetNestedViewModelPropertyName() == propertyName)
                {
                    return sqljoin.sqltable;
                }
            }
            return null;
        }


        /// <summary>
        /// A table without JoinOptions simply has no options, so null is returned rather than an
        /// exception. A match needs both the table id and the sub-id to agree.
        /// </summary>
        public ExtCore_JoinOption FindJoinOption(int intJoinTableId, int intJoinTableSubId)
        {
            if (JoinOptions == null)
            {
                return null;
            }

            ExtCore_JoinOption option;
            for (int i = 0; i < JoinOptions.Count; i++)
            {
                option = JoinOptions[i];
                if (option.JoinTableId == intJoinTableId && option.JoinTableSubId == intJoinTableSubId)
                {
                    return option;
                }
            }
            return null;
        }


        /// <summary>
        /// Unlike FindColumn_Conditional, this checks only this table's own FieldList; stored,
        /// virtual and joined columns are ignored.
        /// </summary>
        public ExtCore_DescObj FindRootColumn(int intId)
        {
            //
            // check this table
            //

            ExtCore_DescObj descobj;
            for (int i = 0;  i < FieldList.Count;  i++)
            {
                descobj = FieldList[i];
                if (descobj.ColumnId == intId)
                {
                    return descobj;
                }
            }

            return null;
        }



        /// <summary>
        /// Walks the sqltableJoin links up to the top table. At most 6 steps are allowed: the
        /// counter is raised before the check, so reaching a 7th parent throws, which also stops a
        /// cyclic chain.
        /// </summary>
        public ExtCore_SqlTable FindRootSqlTable()
        {
            int intLevel = 0;
            ExtCore_SqlTable sqltable = this;

            while (sqltable.sqltableJoin != null)
            {
                intLevel++;
                if (intLevel > 6)
                {
                    throw new ExtCore_Exception(null);
                }

                sqltable = sqltable.sqltableJoin;
            }
            return sqltable;

        }



        /// <summary>
        /// Positions drow on the row whose identity equals intId, using the identity DataView,
        /// which is created on first use. If the loaded identity does not match, the view is
        /// rebuilt and searched again, and after that comes a linear scan through FindRow_Alt.
        /// RowNumber is -1 while searching and -2 after a verified match. A miss leaves it at -1
        /// and returns without throwing.
        /// </summary>
        public void FindRow(int intId)
        {
            if (descintegerIdentity == null)
            {
                throw new ExtCore_Exception
                    ("Identity column not specifified.  Table = " + TableName);
            }

            if (dataviewIdentity == null)
            {
                CreateDataView_Identity();
            }

            RowNumber = -1;

            FindRowUsingIdentityView(intId);
            // FindRowUsingIdentityView reports its result through the shared drow field, so a null
            // drow here means the id is not present.
            if (drow == null)
            {
                return;
            }

            // A found row whose loaded identity differs from intId means the identity view no
            // longer matches dtable. Rebuilding the view before retrying resolves that.
            if (descintegerIdentity.Data != intId)
            {
                this.CreateDataView_Identity();
                RowNumber = -1;

                FindRowUsingIdentityView(intId);
                if (drow == null)
                {
                    return;
                }

                if (descintegerIdentity.Data != intId)
                {
                    DataRow datarow = FindRow_Alt(intId);
                    if (datarow == null)
                    {
                        return;
                    }
                    GetData(datarow);

                    // The linear fallback located the row by its raw cell value, so a mismatch
                    // after GetData means the descriptors and the DataTable disagree, and this
                    // throws rather than returning a wrong row.
                    if (descintegerIdentity.Data != intId)
                    {
                        throw new ExtCore_Exception
                            (string.Format("descintegerIdentity.Data = {0}, intId = {1}, RowNumber = {2}",
                                descintegerIdentity.Data, intId, RowNumber));
                    }
                }
            }

            RowNumber = -2;

        }


        /// <summary>
        /// Linear search for the first non-deleted row whose integer descriptor equals intId. Each
        /// candidate is loaded with GetData before comparing, so the descriptors always reflect the
        /// last row examined. On success drow and RowNumber point at the match. On a miss drow
        /// becomes null, SqlInitialize runs and RowNumber is left unchanged.
        /// </summary>
        public void FindRow(ExtCore_DescInteger descint, int intId)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (descint.Data == intId)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }


        /// <summary>
        /// Same scan as the single-key version, but both integer descriptors must match their
        /// values at the same time.
        /// </summary>
        public void FindRow(ExtCore_DescInteger descint1, int intValue1, ExtCore_DescInteger descint2, int intValue2)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (descint1.Data == intValue1 && descint2.Data == intValue2)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }


        /// <summary>
        /// Matches the string descriptor's Text case-sensitively together with a boolean value.
        /// FindRow_Unique offers the case-insensitive form.
        /// </summary>
        public void FindRow(ExtCore_DescString descstr, string strName, ExtCore_DescBool descbool, bool flg)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (descstr.Text == strName && descbool.Data == flg)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }


        /// <summary>
        /// Matches Text case-sensitively plus an integer value. A miss clears drow and calls
        /// SqlInitialize, just like the other FindRow overloads.
        /// </summary>
        public void FindRow(ExtCore_DescString descstr, string strName, ExtCore_DescInteger descint1, int intValue)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (descstr.Text == strName && descint1.Data == intValue)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }



        /// <summary>
        /// Matches Text case-insensitively (the third argument of string.Compare is ignoreCase),
        /// using current-culture rules.
        /// </summary>
        public void FindRow(ExtCore_DescString descstr, string strCode)
        {
            int i;
            for (i = 0;  i < dtable.Rows.Count;  i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (string.Compare(descstr.Text, strCode, true) == 0)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }


        /// <summary>
        /// Both string descriptors must match case-insensitively. The second comparison runs only
        /// when the first one succeeds.
        /// </summary>
        public void FindRow(ExtCore_DescString descstr1, string strValue1, ExtCore_DescString descstr2, string strValue2)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (string.Compare(descstr1.Text, strValue1, true) == 0 && string.Compare(descstr2.Text, strValue2, true) == 0)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }


        /// <summary>
        /// Returns the first non-deleted row whose identity cell equals intId, without moving drow
        /// or calling GetData. The cell is addressed by GridColName when context.UseQ is set and by
        /// Name otherwise, and it must hold a boxed int for the cast to succeed.
        /// </summary>
        public DataRow FindRow_Alt(int intId)
        {
            if (descintegerIdentity == null)
            {
                throw new ExtCore_Exception
                    ("Identity column not specifified.  Table = " + TableName);
            }

            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                DataRow dataRow = dtable.Rows[i];
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    if (context.UseQ == true)
                    {
                        if ((int)(dataRow[descintegerIdentity.GridColName]) == intId)
                        {
                            return dataRow;
                        }
                    }
                    else if ((int)(dataRow[descintegerIdentity.Name]) == intId)
                    {
                        return dataRow;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Same as the identity version but for any integer descriptor. It reads cells directly, so
        /// the shared drow and the descriptor data stay untouched.
        /// </summary>
        public DataRow FindRow_Alt(ExtCore_DescInteger descint, int intId)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                DataRow dataRow = dtable.Rows[i];
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    if (context.UseQ == true)
                    {
                        if ((int)(dataRow[descint.GridColName]) == intId)
                        {
                            return dataRow;
                        }
                    }
                    else if ((int)(dataRow[descint.Name]) == intId)
                    {
                        return dataRow;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Compares the raw string cell case-insensitively, choosing the column name by
        /// context.UseQ in the same way as the integer versions.
        /// </summary>
        public DataRow FindRow_Alt(ExtCore_DescString descstr, string strCode)
        {
            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                DataRow dataRow = dtable.Rows[i];
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    if (context.UseQ == true)
                    {
                        if (string.Compare((string)dataRow[descstr.GridColName], strCode, true) == 0)
                        {
                            return dataRow;
                        }
                    }
                    else if (string.Compare((string)dataRow[descstr.Name], strCode, true) == 0)
                    {
                        return dataRow;
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Circular search that starts just after intRow. Example: with 5 rows and intRow = 3, it
        /// checks row 4 and then rows 0 through 4. On a match intRow holds that row's index, so the
        /// next call resumes after it. On a miss intRow ends at Rows.Count. The column is read by
        /// DataTableCol position rather than by name.
        /// </summary>
        public DataRow FindRow_Alt2(ref int intRow, int intId)
        {
            if (descintegerIdentity == null)
            {
                throw new ExtCore_Exception
                    ("Identity column not specifified.  Table = " + TableName);
            }
            intRow += 1;

            // This local hides the shared drow field, so the search never moves the table's
            // current-row position.
            DataRow drow;
            while (intRow < dtable.Rows.Count)
            {
                drow = dtable.Rows[intRow];
                if (drow.RowState != DataRowState.Deleted && (int)(drow[descintegerIdentity.DataTableCol]) == intId)
                {
                    return drow;
                }
                intRow += 1;
            }

            intRow = 0;
            while (intRow < dtable.Rows.Count)
            {
                drow = dtable.Rows[intRow];
                if (drow.RowState != DataRowState.Deleted && (int)(drow[descintegerIdentity.DataTableCol]) == intId)
                {
                    return drow;
                }
                intRow += 1;
            }

            return null;
        }



        /// <summary>
        /// Case-insensitive Text match done by lowercasing both sides, together with a boolean
        /// value. A null strName throws at ToLower.
        /// </summary>
        public void FindRow_Unique(ExtCore_DescString descstr, string strName, ExtCore_DescBool descbool, bool flg)
        {
            strName = strName.ToLower();

            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (descstr.Text.ToLower() == strName && descbool.Data == flg)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }


        /// <summary>
        /// Case-insensitive Text match plus an integer value. Its found and not-found handling is
        /// the same as the other FindRow overloads.
        /// </summary>
        public void FindRow_Unique(ExtCore_DescString descstr, string strName, ExtCore_DescInteger descint1, int intValue)
        {
            strName = strName.ToLower();

            int i;
            for (i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    GetData();
                    if (descstr.Text.ToLower() == strName && descint1.Data == intValue)
                    {
                        RowNumber = i;
                        return;
                    }
                }
            }
            drow = null;
            SqlInitialize();
            return;
        }



        /// <summary>
        /// Wraps a single key in an array for DataView.FindRows, which matches it against the
        /// view's Sort column. The dataview must therefore exist and be sorted on one key column.
        /// Unlike the FindRow scans, the matches are returned without touching drow.
        /// </summary>
        public DataRowView[] FindRowsUsingViewKeys(object objValue1)
        {
            object[] objarray = new object[1];
            objarray[0] = objValue1;
            DataRowView[] dataRows = dataview.FindRows(objarray);
            return dataRows;
        }



    }
}
