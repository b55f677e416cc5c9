/*
 * Part of an abstract SQL table wrapper that reads row values into its field descriptors,
 * aggregates over loaded rows and builds SQL fragments for this table. Rows come from three
 * sources: the in-memory DataTable `dtable`, the optional DataView `dataview`, and the generic
 * record list behind `dataprovider`. Several readers also use the current row `drow` and the
 * descriptor lists `FieldList`, `SelectList` and `JoinList`. The string builders return fragments
 * such as parenthesised subqueries, SUM expressions, identity lookups and IF NOT EXISTS guards,
 * which callers splice into larger statements. GetIndexStatus compares the indexes the table
 * declares with the `IX_%` indexes found in the database catalog.
 */
using System;
using System.Collections.Generic;
using static System.Convert;
using System.Data;
using System.Data.SqlClient;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        /// <summary>
        /// Returns the Tag column of the current row `drow`, and only works when
        /// ProvideTagInDataRow is set, so the column exists. A deleted DataRow cannot be read
        /// through its current version, so a deleted row yields DBNull instead of throwing.
        /// </summary>
        public object GetDataRowTag()
        {
            if(!ProvideTagInDataRow)
                throw new ExtCore_Exception("ProvideTagInDataRow flag not set.",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetDataRowTag), 8840);
            if(drow.RowState == DataRowState.Deleted)
                return System.DBNull.Value;

            return drow["Tag"];
        }

        /// <summary>
        /// Same as the parameterless overload, but reads row `intRow` of `dtable` directly and
        /// leaves `drow` untouched. The index is a physical row position, not a view position.
        /// </summary>
        public object GetDataRowTag(int intRow)
        {
            if(!ProvideTagInDataRow)
                throw new ExtCore_Exception("ProvideTagInDataRow flag not set.",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetDataRowTag), 8853);

            DataRow row = dtable.Rows[intRow];

            if(row.RowState == DataRowState.Deleted)
                return System.DBNull.Value;

            return row["Tag"];
        }

        /// <summary>
        /// Joins the values of the selected fields of the current row `drow` into one tab-separated
        /// line, in FieldList order. Unselected fields are skipped entirely. Each value is written
        /// with ToString, so a DBNull value becomes an empty string.
        /// </summary>
        public string GetDataTabDelineated()
        {
            ExtCore_DescObj descobj;
            string strSep;
            object data;

            string strLine = "";

            for(int i = 0; i < FieldList.Count; i++)
            {
                descobj = FieldList[i];
                if(descobj.Selected == false)
                    continue;

                strSep = i == 0 ? "" : "\t";
                data = drow[descobj.Name];
                strLine += strSep + data.ToString();
            }
            return strLine;
        }

        /// <summary>
        /// Loads view row `intRow` into the descriptors, using the table's own `dataview`. This
        /// overload needs that view to be set up first.
        /// </summary>
        public void GetDataThruView(int intRow)
        {
            if(dataview == null)
                throw new ExtCore_Exception("this.dataview = null",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetDataThruView), 8887);

            GetDataThruView(dataview, intRow);
        }

        /// <summary>
        /// Position `intRow` follows the view's sort and filter, not the DataTable order. The local
        /// `drow` only feeds GetData and does not touch the field of the same name.
        /// </summary>
        public void GetDataThruView(DataView dataview, int intRow)
        {
            DataRow drow = dataview[intRow].Row;
            GetData(drow);
        }

        /// <summary>
        /// Looks up rows through the view's sort key, so `strKeys` must match the view's Sort
        /// columns in number and order. It returns -1 when nothing matches and throws when the key
        /// is not unique. On a single match it loads that row into the descriptors and returns 0.
        /// </summary>
        public int GetDataThruView_Key(string[] strKeys)
        {
            DataRowView[] rows = dataview.FindRows(strKeys);

            if(rows.Length == 0)
                return -1; // row ready not exists

            if(rows.Length > 1)
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetDataThruView_Key), 8911);

            DataRow drow = rows[0].Row;
            GetData(drow);
            return 0;
        }

        /// <summary>
        /// Convenience form for a view sorted on a single column; it wraps the key in a one-element
        /// array.
        /// </summary>
        public int GetDataThruView_Key(string strKey)
        {
            string[] strKeys = { strKey };
            return GetDataThruView_Key(strKeys);
        }

        /// <summary>
        /// Reads one raw column value from view row `intRow` without loading the whole row. The
        /// column is addressed by the descriptor's DataTableCol, not its Name.
        /// </summary>
        public object GetDataValueThruView(ExtCore_DescObj descobj, int intRow)
        {
            if(dataview == null)
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetDataValueThruView), 8937);

            return dataview[intRow].Row[descobj.DataTableCol];
        }

        /// <summary>
        /// The base table adds no qualifier in front of names, so an empty string is returned.
        /// Subclasses may override this.
        /// </summary>
        public virtual string GetDBQualifier()
        {
            return "";
        }

        /// <summary>
        /// Builds a label for messages from the table name and symbolic name, for example "Orders
        /// [ord]".
        /// </summary>
        public string GetDebugTableName()
        {
            return TableName + " [" + SymbolicName + "]";
        }

        /// <summary>
        /// Builds a parenthesised scalar subquery that counts update-header entries recorded for
        /// this row. It matches the header's table-name column against TableName and its row-key
        /// column against the identity descriptor. The result is meant to be embedded as a derived
        /// column in a SELECT of this table.
        /// </summary>
        public string GetDerivation_AuditCount()
        {
            string strRel;

            ExtCore_SqlTable_UpdateHeader sqltableUpdateHeader = new ExtCore_SqlTable_UpdateHeader(context);
            strRel = StringFromRelation(context, sqltableUpdateHeader.SqlTableName, "=", TableName);
            strRel = StringFromRelationAnd(context, strRel, sqltableUpdateHeader.RowKey, "=", descintegerIdentity);

            string strSql = "(SELECT COUNT (*) FROM " + ExtCore_TableNames.UpdateHeader + " WHERE " + strRel + ")";
            return strSql;
        }

        /// <summary>
        /// Returns a subquery giving the earliest update time recorded for this row.
        /// Join_UpdateTransaction must run first, because both `sqlupdatetransaction` and the join
        /// text from SetSqlSelect_Table_Join depend on it. TOP (1) with ascending order on the
        /// update time picks the first entry.
        /// </summary>
        public string GetDerivation_AuditFirstDate()
        {
            ExtCore_SqlTable_UpdateHeader updateheader = new ExtCore_SqlTable_UpdateHeader(context);
            updateheader.Join_UpdateTransaction();

            string strRel = StringFromRelation(context, updateheader.SqlTableName, "=", TableName);
            strRel = StringFromRelationAnd(context, strRel, updateheader.RowKey, "=", descintegerIdentity);

            string strSql = "(SELECT TOP (1) (" + updateheader.sqlupdatetransaction.UpdateTime.SqlColName + ") " + updateheader.GetSql_FromClause() + " " + updateheader.SetSqlSelect_Table_Join() + " WHERE " + strRel + " ORDER BY " + updateheader.sqlupdatetransaction.UpdateTime.SqlColName + ")";
            return strSql;
        }

        /// <summary>
        /// Mirror of GetDerivation_AuditFirstDate. The only difference is that the ORDER BY is
        /// DESC, so TOP (1) picks the latest update time instead of the earliest.
        /// </summary>
        public string GetDerivation_AuditLastDate()
        {
            ExtCore_SqlTable_UpdateHeader updateheader = new ExtCore_SqlTable_UpdateHeader(context);
            updateheader.Join_UpdateTransaction();

            string strRel = StringFromRelation(context, updateheader.SqlTableName, "=", TableName);
            strRel = StringFromRelationAnd(context, strRel, updateheader.RowKey, "=", descintegerIdentity);

            string strSql = "(SELECT TOP (1) (" + updateheader.sqlupdatetransaction.UpdateTime.SqlColName + ") " + updateheader.GetSql_FromClause() + " " + updateheader.SetSqlSelect_Table_Join() + " WHERE " + strRel + " ORDER BY " + updateheader.sqlupdatetransaction.UpdateTime.SqlColName + " DESC )";
            return strSql;
        }

        /// <summary>
        /// Wraps a COUNT(*) over this table's FROM and join text in parentheses, filtered by the
        /// table's current `strWhere`. The current WHERE text must therefore be set before this is
        /// called.
        /// </summary>
        public string GetDerivation_Count()
        {
            string strSql = "(SELECT COUNT(*) FROM " + SetSqlSelect_Table() + " WHERE " + this.strWhere +  ")";
            return strSql;
        }

        /// <summary>
        /// Default description is just the integer identity in brackets, for example "[42]".
        /// Subclasses may override it to give a readable text.
        /// </summary>
        public virtual string GetDescription()
        {
            return "[" + descintegerIdentity.Data + "]";
        }

        /// <summary>
        /// Resolves a descriptor either by name or by column id. A name of exactly 8 characters
        /// starting with "SM" has its last six characters parsed as a column id, so "SM000123" is
        /// matched against ColumnId 123. Any other name, or an id that parses to 0, is matched by
        /// Name instead. When nothing matches, a detached string descriptor (length 30) with text
        /// "&lt;name&gt;" is returned instead of null.
        /// </summary>
        public ExtCore_DescObj GetDescriptor(string strName)
        {
            ExtCore_DescObj descriptor = null;

            int intColumnId = 0;
            if(strName.Length == 8 && strName.Substring(0,2) == "SM")
            {
                string strWork = strName.Substring(2,6);
                intColumnId = ExtCore_Convert.ToInt32(context, strWork);
            }


            int i;
            for(i = 0; i < FieldList.Count; i++)
            {
                descriptor = FieldList[i];
                if(intColumnId == 0)
                {
                    if(descriptor.Name == strName)
                        break;
                }
                else
                {
                    if(descriptor.ColumnId == intColumnId)
                        break;
                }
            }

            // `i` only reaches Count when the loop ran to the end without a break, meaning no
            // match was found.
            if(i >= FieldList.Count)
            {
                descriptor = new ExtCore_DescString(context, strName, 30);
                ((ExtCore_DescString)descriptor).Text = "<" + strName + ">";
            }
            return descriptor;
        }

        /// <summary>
        /// Unlike GetDescriptor, this uses FindDescriptor and returns null for an unknown name
        /// rather than a placeholder.
        /// </summary>
        public string GetDisplayName(string strName)
        {
            ExtCore_DescObj descriptor = FindDescriptor(strName);

            if(descriptor == null)
                return null;

            return descriptor.DisplayName;
        }

        /// <summary>
        /// Returns the alias when one is set, otherwise the physical table name.
        /// </summary>
        public string GetEffectiveTableName()
        {
            string strName = TableName;
            if(TableNameAs != null)
                strName = TableNameAs;
            return strName;
        }

        /// <summary>
        /// Builds the message used when code touches a column that is marked for deletion. The
        /// message includes the runtime class name.
        /// </summary>
        protected string GetErrorMessage_ColumnDeleted(string strColumnName)
        {
            string strMessage = "Column [" + strColumnName + "] in [" + GetType().Name + "] is scheduled for deletion, and therefore can no longer be accessed.";
            return strMessage;
        }
        /// <summary>
        /// Both overloads hand out a command from the attached database and need `sqldatabase` to
        /// be set.
        /// </summary>
        public SqlCommand GetFreshCommand(ExtCore_SqlConn sqlconn)
        {
            if(sqldatabase == null)
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetFreshCommand), 9094);

            return sqldatabase.GetCommand(sqlconn);
        }

        public SqlCommand GetFreshCommand(ExtCore_SqlConn sqlconn, string strCommand)
        {
            if(sqldatabase == null)
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetFreshCommand), 9102);

            return sqldatabase.GetCommand(sqlconn, strCommand);
        }


        public string GetEntityBaseName()
        {
            string strFullName = GetEntityClassName();

            bool flgTrimmed;
            string strBaseName = ExtCore_String.TrimTrailingString(strFullName, "Entity", out flgTrimmed);
            if(flgTrimmed)
                throw new ExtCore_Exception("Unable to form baseName from entity class name \"" + strFullName + "\"",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetEntityBaseName), 9112);

            return strBaseName;
        }

        /// <summary>
        /// An explicit EntityClassName wins. Otherwise the name is derived from the runtime class
        /// name: one of three known prefixes is removed and "Entity" is appended, so
        /// ExtCore_SqlTable_Customer gives "CustomerEntity". Any class name without one of these
        /// prefixes throws.
        /// </summary>
        public string GetEntityClassName() // returns the naked name
        {
            if(EntityClassName != null)
                return EntityClassName;

            string strEntityName;
            string strFullTableName = GetType().Name;

            if(strFullTableName.StartsWith("ExtCore_SqlTable_"))
                strEntityName = strFullTableName.Substring("ExtCore_SqlTable_".Length) + "Entity";
            else if(strFullTableName.StartsWith("TrlCore_Int_SqlTable_"))
                strEntityName = strFullTableName.Substring("TrlCore_Int_SqlTable_".Length) + "Entity";
            else if(strFullTableName.StartsWith("TrlCore_SqlTable_"))
                strEntityName = strFullTableName.Substring("TrlCore_SqlTable_".Length) + "Entity";
            else
                throw new ExtCore_Exception("Invalid sql table name =  \"" + strFullTableName + "\"",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetEntityClassName), 9130);

            return strEntityName;
        }

        /// <summary>
        /// Moves the generic list's cursor to index `intRow` and loads that record into the
        /// descriptors. Deleted records are not loaded; the descriptors are reinitialised instead.
        /// The method always returns 0.
        /// </summary>
        public int GetGenericData(int intRow)
        {
            dataprovider.datalist.SetCurrentRecord(intRow);
            GetGenericDataFromCurrentRecord(false);
            return 0;
        }

        /// <summary>
        /// Same as the index overload, but positions the cursor on a record object instead of an
        /// index.
        /// </summary>
        public void GetGenericData(ExtCore_DataRecord datarecord)
        {
            dataprovider.datalist.SetCurrentRecord(datarecord);
            GetGenericDataFromCurrentRecord(false);
        }

        /// <summary>
        /// Only the root table may load data, because joined tables are filled by the recursive
        /// overload below. A missing current record resets the descriptors through SqlInitialize. A
        /// deleted record does the same unless `flgAllowDeletedRowAccess` is true.
        /// </summary>
        public void GetGenericDataFromCurrentRecord(bool flgAllowDeletedRowAccess)
        {
            if(sqltableJoin != null)
                throw new ExtCore_Exception("GetData operation for Sql table \"" + TableName + "\" not allowed, must be specified at root table level.",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetGenericDataFromCurrentRecord), 9154);

            if(dataprovider.datalist.datarecordCurrent == null)
            {
                SqlInitialize();
                return; //record does not exist
            }

            if(flgAllowDeletedRowAccess == false)
            {
                if(dataprovider.datalist.datarecordCurrent.IsDeleted())
                {
                    SqlInitialize();
                    return; //record has been deleted
                }
            }

            GetGenericDataFromCurrentRecord(this);
        }

        /// <summary>
        /// Copies the current generic record into every selected descriptor of `sqltable`, choosing
        /// the loader by descriptor type. Any descriptor type not listed here throws. It then
        /// recurses depth-first into each joined table, so joined descriptors are filled from the
        /// same record as the root's.
        /// </summary>
        public void GetGenericDataFromCurrentRecord(ExtCore_SqlTable sqltable)
        {
            for(int i = 0; i < sqltable.FieldList.Count; i++)
            {
                ExtCore_DescObj descobj= sqltable.FieldList[i];
                if(descobj.Selected == false)
                    continue;

                if(descobj is ExtCore_DescInteger descint)
                    dataprovider.datalist.LoadGenericData_Integer(null, descint);

                else if(descobj is ExtCore_DescString descstring)
                    dataprovider.datalist.LoadGenericData_String(null, descstring);

                else if(descobj is ExtCore_DescBool descbool)
                    dataprovider.datalist.LoadGenericData_Bool(null, descbool);

                else if(descobj is ExtCore_DescDateTime descdatetime)
                    dataprovider.datalist.LoadGenericData_DateTime(null, descdatetime);

                else if(descobj is ExtCore_DescDecimal descdecimal)
                    dataprovider.datalist.LoadGenericData_Decimal(null, descdecimal);

                else if(descobj is ExtCore_DescImage descimage)
                    dataprovider.datalist.LoadGenericData_Image(null, descimage);

                else if(descobj is ExtCore_DescLong desclong)
                    dataprovider.datalist.LoadGenericData_Long(null, desclong);

                else
                    throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetGenericDataFromCurrentRecord), 9239);
            }

            for(int i = 0; i < sqltable.JoinList.Count; i++)
            {
                ExtCore_SqlJoin sqljoin = sqltable.JoinList[i];
                GetGenericDataFromCurrentRecord(sqljoin.sqltable);
            }
        }

        /// <summary>
        /// The base class has no generic instance and throws, so any subclass used through this
        /// path must override it.
        /// </summary>
        public virtual ExtCore_SqlTable GetGenericInstance(string viewModelName)
        {
            throw new ExtCore_Exception_MissingOverride( "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetGenericInstance), 9253);
        }

        /// <summary>
        /// Passes through to the data provider, using the given connection.
        /// </summary>
        public decimal GetIdentity(ExtCore_SqlConn sqlconn)
        {
            return dataprovider.GetIdentity(sqlconn);
        }

        /// <summary>
        /// Returns a batch line that stores SCOPE_IDENTITY() in the identity descriptor's SQL
        /// variable. The integer identity is used if present, then the long one; the method throws
        /// if neither is set. It is meant to follow an INSERT inside the same batch.
        /// </summary>
        public string GetIdentity_Batch()
        {
            string strSql = null;
            if(descintegerIdentity != null)
                strSql = "SELECT " + descintegerIdentity.SqlVarName + " = SCOPE_IDENTITY()\n";

            else if(desclongIdentity != null)
                strSql = "SELECT " + desclongIdentity.SqlVarName + " = SCOPE_IDENTITY()\n";

            else
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetIdentity_Batch), 9271);

            return strSql;
        }

        /// <summary>
        /// Runs the optional command and then "SELECT &lt;strIdentity&gt;" as one batch, so both
        /// run on the same connection call. Only an int scalar is accepted; it is widened to
        /// decimal, and any other type throws with that type's name.
        /// </summary>
        public decimal GetIdentityScalar(ExtCore_SqlConn sqlconn, string strCommand, string strIdentity)
        {
            object o;

            decimal result = default(decimal);

            if(strCommand != "")
                o = sqldatabase.ExecuteScalar(sqlconn, strCommand + "; SELECT " + strIdentity);
            else
                o = sqldatabase.ExecuteScalar(sqlconn, "SELECT " + strIdentity);

            if(o is int)
            {
                result = (int)o;
            }
            else
            {
                Type t = o.GetType();
                throw new ExtCore_Exception("Unexpected object type = \"" + t.ToString() + "\"",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetIdentityScalar), 9298);
            }

            return result;
        }

        /// <summary>
        /// Identity-only form; the empty command makes the batch consist of the SELECT alone.
        /// </summary>
        public decimal GetIdentityScalar(ExtCore_SqlConn sqlconn, string strIdentity)
        {
            return GetIdentityScalar(sqlconn, "", strIdentity);
        }

        /// <summary>
        /// Counts the non-deleted rows of `dtable` that are included. When the Include column is
        /// not selected, every non-deleted row counts. For example, with 5 rows, 1 of them deleted
        /// and 2 flagged false, the result is 2.
        /// </summary>
        public int GetIncludedCount()
        {
            int intCount = 0;
            DataRow row;
            for(int i = 0; i < dtable.Rows.Count; i++)
            {
                row = dtable.Rows[i];
                if(row.RowState == DataRowState.Deleted)
                    continue;

                if(Include.Selected == false || Include.GetData(row) == true)
                    intCount++;
            }
            return intCount;
        }

        /// <summary>
        /// Same counting rule over the rows the view exposes. There is no explicit deleted check
        /// here, so which rows are seen depends on the view's row-state filter.
        /// </summary>
        public int GetIncludedCountThruView()
        {
            int intCount = 0;
            DataRow row;
            for(int i = 0; i < dataview.Count; i++)
            {
                row = dataview[i].Row;

                if(Include.Selected == false || Include.GetData(row) == true)
                    intCount++;
            }
            return intCount;
        }

        /// <summary>
        /// Convenience form that discards the two error flags.
        /// </summary>
        public string GetIndexStatus(ExtCore_SqlConn sqlconn)
        {
            return GetIndexStatus(sqlconn, out bool flgError_IndexMissing, out bool flgError_ExtraIndexFound);
        }

        /// <summary>
        /// Compares the indexes declared by DefineIndexes with the `IX_%` indexes that the catalog
        /// lists for this user table. DefineIndexes runs only once per instance, guarded by
        /// IndexesDefined. Row counts are compared first, so a count mismatch returns early. With
        /// equal counts, names are checked both ways, and the result can be "OK", "Extra", "Missing
        /// some" or "Missing/Extra".
        /// </summary>
        public string GetIndexStatus(ExtCore_SqlConn sqlconn, out bool flgError_IndexMissing, out bool flgError_ExtraIndexFound)
        {
            if(IndexesDefined == false)
            {
                DefineIndexes();
                IndexesDefined = true;
            }

            ExtCore_ArrayList arrayname_Defined = new ExtCore_ArrayList(context);

            flgError_IndexMissing = false;
            flgError_ExtraIndexFound = false;

            ExtCore_SqlTable_SysObjects sqltable_SysObjects = new ExtCore_SqlTable_SysObjects(context, sqldatabase);
            sqltable_SysObjects.SelectColumn(sqltable_SysObjects.Name);
            sqltable_SysObjects.SelectColumn(sqltable_SysObjects.id);
            sqltable_SysObjects.SelectColumn(sqltable_SysObjects.xtype);
            // Finds the table's object id by name, restricted to xtype 'U' so that only user
            // tables match. If the read did not land on that name, the table is absent and the
            // method throws.
            sqltable_SysObjects.AltWhere(sqltable_SysObjects.xtype, "=", "U");
            sqltable_SysObjects.AltWhereAnd(sqltable_SysObjects.Name, "=", TableName);
            sqltable_SysObjects.SqlRead(sqlconn);
            if(sqltable_SysObjects.Name.Text != TableName)
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetIndexStatus), 9396);

            int intTableId = sqltable_SysObjects.id.Data;

            ExtCore_SqlTable_SysIndexes sqltable_SysIndexes = new ExtCore_SqlTable_SysIndexes(context, sqldatabase);
            sqltable_SysIndexes.SelectColumn(sqltable_SysIndexes.object_id);
            sqltable_SysIndexes.SelectColumn(sqltable_SysIndexes.name);
            sqltable_SysIndexes.AltWhere(sqltable_SysIndexes.object_id, "=", intTableId);
            sqltable_SysIndexes.AltWhereAnd(sqltable_SysIndexes.name, " LIKE ", "IX_%");
            sqltable_SysIndexes.SqlLoad(sqlconn);

            if(Indexes != null)
            {
                for(int i = 0; i < Indexes.Count; i++)
                {
                    ExtCore_SqlIndex sqlindex = Indexes[i];
                    arrayname_Defined.Add(sqlindex.IndexName);
                }
            }

            // No declared indexes: any IX_ index found in the database counts as extra.
            if(arrayname_Defined.Count == 0)
            {
                if(sqltable_SysIndexes.dtable.Rows.Count == 0)
                    return "OK";
                flgError_ExtraIndexFound = true;
                return "Extra";
            }


            if(sqltable_SysIndexes.dtable.Rows.Count == 0)
            {
                flgError_IndexMissing = true;
                return "Missing all";
            }

            // Unequal counts decide the result without comparing names, for example 3 declared
            // against 2 found gives "Missing some".
            if(sqltable_SysIndexes.dtable.Rows.Count < arrayname_Defined.Count)
            {
                flgError_IndexMissing = true;
                return "Missing some";
            }

            if(sqltable_SysIndexes.dtable.Rows.Count > arrayname_Defined.Count)
            {
                flgError_ExtraIndexFound = true;
                return "Extra";
            }

            // With equal counts, a database name absent from the declared list is extra. For
            // example, declared {IX_A, IX_B} against found {IX_A, IX_C} sets the extra flag here
            // and the missing flag in the next loop, giving "Missing/Extra".
            for(int i = 0; i < sqltable_SysIndexes.dtable.Rows.Count; i++)
            {
                sqltable_SysIndexes.GetData(i);
                if(arrayname_Defined.IndexOf(sqltable_SysIndexes.name.Text) == -1)
                {
                    flgError_ExtraIndexFound = true;
                    break;
                }
            }

            string strIndexName;
            for(int i = 0; i < arrayname_Defined.Count; i++)
            {
                strIndexName = (string)arrayname_Defined[i];
                // The code treats a null `drow` after FindRow as the name not being present in the
                // loaded index rows.
                sqltable_SysIndexes.FindRow(sqltable_SysIndexes.name, strIndexName);
                if(sqltable_SysIndexes.drow == null)
                {
                    flgError_IndexMissing = true;
                    break;
                }
            }

            if(flgError_IndexMissing && flgError_ExtraIndexFound)
                return "Missing/Extra";

            if(flgError_IndexMissing)
                return "Missing some";

            if(flgError_ExtraIndexFound)
                return "Extra";

            return "OK";
        }

        /// <summary>
        /// Creates a new, empty object of the same runtime type. The subclass therefore needs a
        /// public constructor taking only the context; otherwise Activator throws.
        /// </summary>
        public virtual ExtCore_SqlTable GetInstance()
        {
            object o = Activator.CreateInstance(this.GetType(), context);
            ExtCore_SqlTable sqltable = (ExtCore_SqlTable)o;
            return sqltable;
        }

        /// <summary>
        /// Gives the entity key name from whichever identity is set, preferring the integer one,
        /// and throws when neither is set.
        /// </summary>
        public string GetEntityKeyName()
        {


            if(descintegerIdentity != null)
                return descintegerIdentity.GetEntityName();

            if(desclongIdentity != null)
                return desclongIdentity.GetEntityName();

            throw new ExtCore_Exception("neither descintegerIdentity or desclongIdentity is set",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetEntityKeyName), 9498);
        }

        /// <summary>
        /// The starting value built here is decimal.MinValue, so any loaded value replaces it. That
        /// same value is returned when there are no non-deleted rows. Deleted rows are skipped
        /// because their current values cannot be read.
        /// </summary>
        public decimal GetLoadedMax(ExtCore_DescDecimal descdec)
        {
            DataRow drow;
            decimal decManifest = new decimal(-1, -1, -1, true, 0);
            decimal decData;
            for(int i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if(drow.RowState == DataRowState.Deleted)
                    continue;
                decData = descdec.GetData(drow);
                if(decData > decManifest)
                    decManifest = decData;
            }
            return decManifest;
        }

        /// <summary>
        /// Integer form of the loaded maximum. It starts from Int32.MinValue, which is also the
        /// result when every row is deleted or the table is empty.
        /// </summary>
        public int GetLoadedMax(ExtCore_DescInteger descint)
        {
            DataRow drow;
            int intManifest = Int32.MinValue;
            int intData;
            for(int i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if(drow.RowState == DataRowState.Deleted)
                    continue;
                intData = descint.GetDataForSpecifiedRow(drow);
                if(intData > intManifest)
                    intManifest = intData;
            }
            return intManifest;
        }

        /// <summary>
        /// Sums the column over the non-deleted loaded rows and returns 0 for an empty table. This
        /// runs in memory and does not query the database.
        /// </summary>
        public decimal GetLoadedTotal(ExtCore_DescDecimal descdec)
        {
            DataRow drow;
            decimal decTotal = 0;
            for(int i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if(drow.RowState == DataRowState.Deleted)
                    continue;
                decTotal += descdec.GetData(drow);
            }
            return decTotal;
        }

        /// <summary>
        /// Integer sum over the non-deleted loaded rows. The addition is unchecked, so a total
        /// above Int32.MaxValue wraps around instead of throwing.
        /// </summary>
        public int GetLoadedTotal(ExtCore_DescInteger descint)
        {
            DataRow drow;
            int intTotal = 0;
            for(int i = 0; i < dtable.Rows.Count; i++)
            {
                drow = dtable.Rows[i];
                if(drow.RowState == DataRowState.Deleted)
                    continue;
                intTotal += descint.GetDataForSpecifiedRow(drow);
            }
            return intTotal;
        }

        /// <summary>
        /// Queries the database directly, not the loaded rows, and casts the scalar straight to
        /// int.
        /// </summary>
        public int GetMax(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint)
        {
            int intMax = (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT MAX(" + descint.SqlColName + ") FROM " + TableName);
            return intMax;
        }

        /// <summary>
        /// An empty WHERE string falls back to the unfiltered overload, so that no empty "WHERE"
        /// clause is emitted.
        /// </summary>
        public int GetMax(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint, string strWhere)
        {
            if(strWhere == "")
                return GetMax(sqlconn, descint);

            int intMax = (int) sqldatabase.ExecuteScalar(sqlconn, "SELECT MAX(" + descint.SqlColName + ") FROM " + TableName + " WHERE " + strWhere);
            return intMax;
        }

        /// <summary>
        /// Takes the part before the comma of a "name,extra" string: "a,b" gives "a" and "a" gives
        /// "a". A string with two or more commas throws, and an empty string comes back unchanged.
        /// </summary>
        public static string GetName(ExtCore_Context context, string strSource)
        {
            string[] strArray;
            strArray = strSource.Split(',');
            string strName = "";

            if(strArray.Length == 1)
            {
                strName = strSource;
            }
            else if(strArray.Length == 2)
            {
                strName = strArray[0];
            }
            else
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetName), 9609);
            return strName;
        }

        /// <summary>
        /// Counts selected columns across this table and all joined tables, recursively. For
        /// example, a root with 3 selections and joins of 2 and 1 gives 6.
        /// </summary>
        public int GetNestedSelectCount()
        {
            int intCount = SelectList.Count;

            for(int i = 0; i < JoinList.Count; i++)
            {
                ExtCore_SqlJoin sqljoin = JoinList[i];
                intCount += sqljoin.sqltable.GetNestedSelectCount();
            }
            return intCount;
        }

        /// <summary>
        /// Defaults to the entity class name without its trailing "Entity" ("CustomerEntity" gives
        /// "Customer"). An explicit NestedViewModelPropertyName replaces that default.
        /// </summary>
        public string GetNestedViewModelPropertyName()
        {
            string strRetVal = ExtCore_String.TrimTrailingString(GetEntityClassName(), "Entity");
            if(NestedViewModelPropertyName != null)
                strRetVal = NestedViewModelPropertyName;
            return strRetVal;
        }

        /// <summary>
        /// Counts the rows matching the current WHERE text and parameters, then rounds up the
        /// division. For example, 45 rows with a page size of 20 gives ceiling(2.25) = 3, and 0
        /// rows gives 0.
        /// </summary>
        public int GetPageCount(int intPageSize)
        {
            int intCountAll = GetCount((ExtCore_SqlConn)null, strWhere, sqlparmlistWhere);
            int intPageCount = ToInt32(Math.Ceiling((double)intCountAll / intPageSize));
            return intPageCount;
        }

        /// <summary>
        /// When there is no Include column, every row is returned, in the same way as
        /// GetPhysicalRowsThruView. Otherwise only rows whose Include grid column is true are kept.
        /// The view order is used when a view exists; without one, deleted rows are skipped.
        /// </summary>
        public ExtCore_ArrayList GetPhysicalIncludedRowsThruView()
        {
            // This method returns an ArrayList of DataRow's.

            if(Include == null)
                return GetPhysicalRowsThruView();

            ExtCore_ArrayList rows;
            string strGridCol = Include.GetGridColName();
            DataRow row;
            if(dataview == null)
            {
                // The capacity is one more than the row count, so the list holds all rows without
                // growing.
                rows = new ExtCore_ArrayList(context, dtable.Rows.Count + 1);
                for(int i = 0; i < dtable.Rows.Count; i++)
                {
                    row = dtable.Rows[i];
                    if(row.RowState == DataRowState.Deleted)
                        continue;

                    if((bool)row[strGridCol] == true)
                        rows.Add(row);
                }
            }
            else
            {
                rows = new ExtCore_ArrayList(context, dataview.Count + 1);
                for(int i = 0; i < dataview.Count; i++)
                {
                    row = dataview[i].Row;
                    if((bool)row[strGridCol] == true)
                        rows.Add(row);
                }
            }

            return rows;
        }

        /// <summary>
        /// Returns the underlying DataRow objects themselves, so changes made through them change
        /// the table. The view's order is followed when a view exists; otherwise the physical order
        /// is used, without deleted rows.
        /// </summary>
        public ExtCore_ArrayList GetPhysicalRowsThruView()
        {
            // This function returns an ArrayList of DataRow's.


            ExtCore_ArrayList rows;
            if(dataview == null)
            {
                rows = new ExtCore_ArrayList(context, dtable.Rows.Count + 1);
                for(int i = 0; i < dtable.Rows.Count; i++)
                {
                    DataRow drow = dtable.Rows[i];
                    if(drow.RowState == DataRowState.Deleted)
                        continue;
                    rows.Add(drow);
                }
            }
            else
            {
                rows = new ExtCore_ArrayList(context, dataview.Count + 1);
                for(int i = 0; i < dataview.Count; i++)
                {
                    DataRowView rowview = dataview[i];
                    rows.Add(rowview.Row);
                }
            }

            return rows;
        }

        /// <summary>
        /// Needs `sqldatabase` to be set, like GetFreshCommand.
        /// </summary>
        public SqlCommand GetPrimaryCommand()
        {
            if(sqldatabase == null)
                throw new ExtCore_Exception(null,  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetPrimaryCommand), 9736);

            return sqldatabase.GetPrimaryCommand();
        }

        /// <summary>
        /// Splits the loaded rows into runs of equal `descint` value and adds one (start, end,
        /// value) tuple per run. For example, values 5,5,7,7,7,9 give (0,1,5), (2,4,7) and (5,5,9).
        /// This only groups correctly when the rows are already ordered by that column. An empty
        /// table returns an empty list without touching the current row.
        /// </summary>
        public ExtCore_ArrayList GetRanges(ExtCore_DescInteger descint)
        {
            ExtCore_ArrayList gvarrayRanges = new ExtCore_ArrayList(context);

            // GetData(row) moves the current row while scanning, so the caller's row is saved here
            // and restored at the end.
            DataRow drowSave = drow;

            int intStart = 0;

            if(dtable.Rows.Count == 0)
                return gvarrayRanges;

            GetData(0);
            int intConstraint = descint.Data;
            intStart = 0;
            int intRow = 1;
            while(intRow < dtable.Rows.Count)
            {
                GetData(intRow);
                if(descint.Data != intConstraint)
                {
                    gvarrayRanges.AddTuple((object)intStart, (object)(intRow - 1), (object)(intConstraint));
                    intStart = intRow;
                    intConstraint = descint.Data;
                    intRow++;
                }
                else
                {
                    intRow++;
                }
            }

            // Closes the final run, which the loop never emits because a run ends only on a value
            // change.
            gvarrayRanges.AddTuple(intStart, intRow - 1, intConstraint);

            // Restores the saved row and reloads it, so the descriptors again hold the values the
            // caller had before the scan.
            drow = drowSave;
            GetData();

            return gvarrayRanges;
        }

        public object GetRecordList()
        {
            object recordarray;
            recordarray = dataprovider.datalist.GetList();
            return recordarray;
        }

        /// <summary>
        /// Uses the singular only for exactly one record; 0 gives "[0 records found]".
        /// </summary>
        public string GetRecordsFoundDescription()
        {
            string strCountFocus;

            if(ViewRowCount == 1)
            {
                strCountFocus = "[1 record found]";
            }
            else
            {
                strCountFocus = "[" + ViewRowCount + " records found]";
            }
            return strCountFocus;
        }

        /// <summary>
        /// Looks the record up by id through the list's dictionary rather than scanning.
        /// </summary>
        public ExtCore_DataRecord GetRecordThruDictionaryGeneric(int intId)
        {
            ExtCore_DataRecord datarecordCurrent = dataprovider.datalist.GetRecordThruDictionary(intId);
            return datarecordCurrent;
        }

        /// <summary>
        /// Returns the same instance with ReferenceCount raised by one; no copy is made. A null
        /// table passes straight through as null.
        /// </summary>
        public static ExtCore_SqlTable GetReference_Static(ExtCore_Context context, ExtCore_SqlTable sqltable)
        {
            if(sqltable == null)
                return null;

            {
                sqltable.ReferenceCount++;
                return sqltable;
            }
        }

        /// <summary>
        /// Scans every generic record and collects those whose parent key equals `intParentID`, in
        /// list order. Only direct children are returned, and the list is empty when there are
        /// none.
        /// </summary>
        public List<ExtCore_DataRecord> GetRows_TreeChildren(int intParentID)
        {
            List<ExtCore_DataRecord> datarecordChildren = new List<ExtCore_DataRecord>();
            for(int i = 0; i < this.RowCountGeneric; i++)
            {
                ExtCore_DataRecord datarecord = GetDataRecordGeneric(i);
                if(descintegerParentKey.GetGenericData(datarecord) == intParentID)
                {
                    datarecordChildren.Add(datarecord);
                }
            }
            return datarecordChildren;
        }

        /// <summary>
        /// Delegates to the table extension, which must be set.
        /// </summary>
        public object GetSearch()
        {
            object simple = this.TableExtension.GetSearch();
            return simple;
        }

        /// <summary>
        /// Selects a single column over this table's FROM and join text. The `strWhere` parameter
        /// shadows the field of the same name.
        /// </summary>
        public string GetSelect_Column(string strWhere, ExtCore_DescObj descobj)
        {
            string strSql = "SELECT " + descobj.SqlColName + " FROM " + SetSqlSelect_Table() + " WHERE " + strWhere;
            return strSql;
        }

        /// <summary>
        /// Same form as GetSelect_Column, fixed to the integer identity column.
        /// </summary>
        public string GetSelect_Identity(string strWhere)
        {
            string strSql = "SELECT " + descintegerIdentity.SqlColName + " FROM " + SetSqlSelect_Table() + " WHERE " + strWhere;
            return strSql;
        }

        /// <summary>
        /// Produces "FROM T", or "FROM T AS A" when an alias is set. The alias then has to be used
        /// when qualifying columns.
        /// </summary>
        public string GetSql_FromClause()
        {
            string strSql = "FROM " + TableName;
            if(TableNameAs != null)
                strSql += " AS " + TableNameAs;
            return strSql;
        }

        /// <summary>
        /// Builds "identity = current value" from the identity descriptor. It throws when no
        /// integer identity exists, because the row could not be singled out otherwise.
        /// </summary>
        public virtual string GetSql_Identity()
        {
            if(descintegerIdentity == null)
                throw new ExtCore_Exception("unable to uniquely identify row, identity column not specified.",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetSql_Identity), 9876);

            string strRel = StringFromRelation(context, descintegerIdentity, "=", descintegerIdentity.Data);
            return strRel;
        }

        /// <summary>
        /// Same as GetSql_Identity, except that the relation is built from the descriptor's Name
        /// string instead of the descriptor itself.
        /// </summary>
        public virtual string GetSql_IdentityForUpdate()
        {
            if(descintegerIdentity == null)
                throw new ExtCore_Exception("unable to uniquely identify row, identity column not specified.",  "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", nameof(GetSql_IdentityForUpdate), 9888);

            string strRel = StringFromRelation(context, descintegerIdentity.Name, "=", descintegerIdentity.Data);
            return strRel;
        }

        /// <summary>
        /// Wraps `strInsert` so that it runs only when no row matches `strRel`, giving "IF NOT
        /// EXISTS (SELECT id FROM T WHERE rel) INSERT ...". A matching row makes the whole
        /// statement do nothing.
        /// </summary>
        public string GetSql_InsertIfNotExists(string strRel, string strInsert)
        {
            string strSql = "SELECT " + descintegerIdentity.Name + " FROM " + TableName + " WHERE " + strRel;
            strSql = "IF NOT EXISTS (" + strSql + ") " + strInsert;
            return strSql;
        }

        /// <summary>
        /// Uses this table's identity column as the correlation target. The `TableName` parameter
        /// names the child table and shadows the property of the same name.
        /// </summary>
        public string GetSql_Sum(string TableName, string strColumnSum, string strColumnParent, string strRelAdditional = null)
        {
            return GetSql_Sum(TableName, strColumnSum, strColumnParent, descintegerIdentity.SqlColName, strRelAdditional);
        }

        /// <summary>
        /// Builds a correlated subquery that sums child rows whose `strColumnParent` equals
        /// `strColumnIdentity`, optionally ANDed with `strRelAdditional`. ISNULL turns "no child
        /// rows" into 0 instead of NULL.
        /// </summary>
        public string GetSql_Sum(string TableName, string strColumnSum, string strColumnParent, string strColumnIdentity, string strRelAdditional)
        {
            string strRel;
            strRel = StringFromRelation(context, strColumnParent, "=", strColumnIdentity, false);
            if(strRelAdditional != null)
                strRel = StringFromAnd(context, strRel, strRelAdditional);
            string str = "(ISNULL ((SELECT SUM (" + strColumnSum + ") FROM " + TableName + " WHERE " + strRel + "),0))";
            return str;
        }

        /// <summary>
        /// Same as the previous overload, but with join text inserted between the child table and
        /// the WHERE clause.
        /// </summary>
        public string GetSql_Sum(string TableName, string strJoin, string strColumnSum, string strColumnParent, string strColumnIdentity, string strRelAdditional)
        {
            string strRel;
            strRel = StringFromRelation(context, strColumnParent, "=", strColumnIdentity, false);
            if(strRelAdditional != null)
                strRel = StringFromAnd(context, strRel, strRelAdditional);
            string str = "(ISNULL ((SELECT SUM (" + strColumnSum + ") FROM " + TableName + " " + strJoin + " WHERE " + strRel + "),0))";
            return str;
        }

        /// <summary>
        /// Takes a ready-made relation and adds the WHERE clause only when one is present. Unlike
        /// GetSql_Sum there is no ISNULL, so an empty match set yields NULL.
        /// </summary>
        public string GetSql_Sum_Where(string TableName, string strColumnSum, string strRel, string strRelAdditional)
        {
            if(strRelAdditional != null)
                strRel = StringFromAnd(context, strRel, strRelAdditional);

            string strSql;
            strSql = "(SELECT SUM (" + strColumnSum + ") FROM " + TableName;
            if(strRel != null)
                strSql = strSql + " WHERE " + strRel;
            strSql = strSql + ")";
            return strSql;
        }
    }
}
