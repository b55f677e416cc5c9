/*
 * Extends DataSet with a context; Add moves an ExtCore_SqlTable's table into this set, removing it
 * from its old set first because a DataTable can belong to only one DataSet.
 */
using System.Data;

namespace ExtCore
    {
    public class ExtCore_DataSet : DataSet
        {
        public ExtCore_Context context;
        public ExtCore_DataSet(ExtCore_Context context)
            {
            this.context = context;
            }
        public void Add(ExtCore_SqlTable sqltable)
            { 
            sqltable.dset.Tables.Remove(sqltable.dtable);
            Tables.Add(sqltable.dtable);
            }
        public void Display()
            { 
            }
        }
    }
