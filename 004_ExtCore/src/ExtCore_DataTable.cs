/*
 * Extends DataTable with helpers that walk Rows by index, skipping deleted rows, to find a row by
 * value, collect distinct values or a column maximum, and detect modified rows. MoveRow reorders
 * by inserting a copy of a row at the target and removing the original; both Shuffle overloads
 * build on that kind of copy-and-remove, one through ImportRow and one through MoveRow.
 * ActiveRowCount is a plain counter that DeleteDataRow decrements and that is never recomputed
 * from Rows. The WrapDate pair surrounds trimmed date text with single quotes.
 */
using System;
using System.Data;

namespace ExtCore
    {
    public class ExtCore_DataTable : DataTable
        {      
        public ExtCore_Context context;
        public ExtCore_SqlDatabase sqldatabase;
        public int ActiveRowCount;
        /// <summary>
        /// Counts every row, including ones marked Deleted; an empty table gives -1.
        /// </summary>
        public int LastRowNumber => Rows.Count - 1;
        public ExtCore_DataTable(ExtCore_Context context)
            { this.context = context; 
            }
        public ExtCore_DataTable(ExtCore_Context context,string strTable):
            base(strTable)
            { this.context = context; 
            }
        public DataColumn CreateColumn(string strName,Type typeWork)
            { DataColumn dcolumn = new DataColumn();
            dcolumn.ColumnName = strName;
            dcolumn.DataType = typeWork;
            Columns.Add(dcolumn);
            return dcolumn;
            }
        public DataView CreateDataView(string strFilter, string strSort)
            {
            return new DataView(this, strFilter, strSort, DataViewRowState.CurrentRows);
            }
        public void DeleteDataRow(DataRow datarow)
            {
            // Rows.Remove drops the row outright rather than marking it Deleted, so no pending
            // deletion is left behind.
            Rows.Remove(datarow);
            ActiveRowCount--;
            }  
        public DataRow FindRow(string strColumnName, object objValue)
            { object objData;
            DataRow datarow;
            for (int intRow = 0; intRow < Rows.Count; intRow++)
                { datarow = Rows[intRow];
                // Deleted rows are skipped because reading their current values throws.
                if (datarow.RowState != DataRowState.Deleted)
                    { objData = datarow[strColumnName];
                    { if (objData == objValue) 
                        { return datarow;
                        }
                    }
                    }
                }
            return null;
            }
        public DataRow FindRow_String(string strColumnName,string strValue)
            { object objValue;
            DataRow datarow;
            for (int intRow = 0; intRow < Rows.Count; intRow++)
                { datarow = Rows[intRow];
                if (datarow.RowState != DataRowState.Deleted)
                    { objValue = datarow[strColumnName];
                    // Null and DBNull cells never match, while any other non-string cell raises
                    // ExtCore_Exception instead of being skipped.
                    if ((objValue != null) && (!(objValue is DBNull)))
                        { if (!(objValue is string))
                            { throw new ExtCore_Exception();
                            }
                        if ((string)objValue == strValue)
                            { return datarow;
                            }
                        }
                    }
                }
            return null;
            }
        public DataColumn GetColumnByName(string strName)
            { return GetColumnByNameStatic(context, this, strName);
            }
        /// <summary>
        /// Matches names with case-sensitive string equality and returns null when no column
        /// matches.
        /// </summary>
        public static DataColumn GetColumnByNameStatic(ExtCore_Context context,ExtCore_DataTable dtable, string strName)
            { foreach (DataColumn dcolumn in dtable.Columns)
                { if (dcolumn.ColumnName == strName)
                    { return dcolumn;
                    }
                }
            return null;
            }
        public int GetMaxIntegerValue(string strColumn)
            {
            DataRow datarow;
            int intValue;
            // Starting at 0 means a table with no rows, only DBNull or only negative values
            // returns 0; for -3, DBNull and 5 the result is 5. Each cell is unboxed to int, so a
            // column of another type makes the cast throw.
            int intWork = 0;
            for (int intIndex = 0; intIndex < Rows.Count; intIndex++)
                { datarow = Rows[intIndex];
                if (datarow.RowState != DataRowState.Deleted)
                    { object objData = datarow[strColumn];
                    if (objData != DBNull.Value)
                        { intValue = (int)objData;
                        if (intValue > intWork)
                            { intWork = intValue; 
                            }
                        }
                    }
                }
            return intWork;
            }
        public ExtCore_ArrayList GetUniqueValues(string strColumn)
            { DataRow datarow;
            ExtCore_ArrayList arraylistUnique = new ExtCore_ArrayList(context);
            for (int intRow = 0; intRow < Rows.Count; intRow++)
                { datarow = Rows[intRow];
                if (datarow.RowState != DataRowState.Deleted)
                    { object objData = datarow[strColumn];
                    if (objData != DBNull.Value)
                        { if (arraylistUnique.IndexOf(objData) == -1)
                            { arraylistUnique.Add(objData);
                          }
                        }
                    }
                }
            return arraylistUnique;
            }
        public bool HasModifiedRows()
            {
            for (int intRow = 0; intRow < Rows.Count; intRow++)
                { if (Rows[intRow].RowState == DataRowState.Modified)
                    { return true;
                    }
                }
            return false;
            }
        public void ImportDataTable(ExtCore_DataTable datatableImport)
            { DataRow datarow;
            for (int intRow = 0; intRow < datatableImport.Rows.Count; intRow++)
                { datarow = datatableImport.Rows[intRow];
                // ImportRow adds a copy that keeps the row's state and values; the source table is
                // not changed.
                ImportRow(datarow);
                }
            }
        public void MoveRow(int intRowDest,int intRowSource)
            {
            if (intRowDest ==intRowSource)
                { return;
                }
            DataRow datarowSource = Rows[intRowSource];
            // A row already in Rows cannot be inserted again, so its values are copied into a new
            // row, which is Added whatever the source's state was.
            DataRow datarowWork = NewRow();
            datarowWork.ItemArray = datarowSource.ItemArray;
            // Moving down, inserting after the destination allows for the removal shifting later
            // rows up: source 1 to destination 3 in A,B,C,D gives A,B,C,D,B' and then A,C,D,B'.
            if (intRowDest>intRowSource)
                { Rows.InsertAt(datarowWork,intRowDest+1);
                }
            else
                { Rows.InsertAt(datarowWork,intRowDest);
                }
            // Inserting above the source pushes it down one slot: source 3 to destination 1 in
            // A,B,C,D gives A,D',B,C,D, so D is now at index 4.
            if (intRowSource > intRowDest) 
                {intRowSource++;
                }
            DataRow datarowTest = Rows[intRowSource];
            // Checks that the adjusted index still points at the original row before removing it.
            if (datarowTest != datarowSource)
                { throw new ExtCore_Exception();
                }
            Rows.RemoveAt(intRowSource);
            }
        public void Shuffle()
            { Random random = new Random();
            DataRow datarow;
            int intLimit;
            // Each pass picks a random row among the first intBase, appends a copy and removes the
            // original, so unpicked rows stay at the front while picks collect at the end in
            // random order.
            for (int intBase = Rows.Count; intBase > 0; intBase--)
                { intLimit = random.Next(intBase);
                datarow = Rows[intLimit];
                ImportRow(datarow);
                Rows.RemoveAt(intLimit);
                }
            }
        public void Shuffle(int intBase,int intLimit)
            {
            Random random = new Random();
            // Each pass moves a random row from the unpicked front of the inclusive range
            // intBase..intLimit to intLimit, and earlier picks shift one place left; for 0..2 the
            // bound runs 3, 2, 1, drawing from 0..2, 0..1 and then 0.
            for (int intCurrentRow = intLimit + 1; intCurrentRow > intBase; intCurrentRow--)
                { int intRandomRow = random.Next(intBase, intCurrentRow);
                MoveRow(intLimit,intRandomRow); 
                }
            }
        public void TraceColumns(string strLabel)
            {
            Console.WriteLine(strLabel);
            foreach (DataColumn dcolumn in Columns)
                { Console.WriteLine("Data column = " + dcolumn.ColumnName);
                }
            }
        public string WrapDate(DateTime datetime)
            { string strDate = datetime.ToString("d");
            return WrapDate(strDate); 
            }
        public string WrapDate(string strDate)
            {
            strDate = strDate.Trim();
            strDate = "'" + strDate + "'";   // Wrap single quote marks
            return strDate;
            }
        }
    }
