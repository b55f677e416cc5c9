namespace ExtCore
{
    /// <summary>
    /// One column of another table that refers to a row: the table name and the column name.
    /// </summary>
    public class ExtCore_ForeignReference
    {
        public ExtCore_Context context;
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        public ExtCore_ForeignReference(ExtCore_Context context, string strTableName, string strColumnName)
        {
            this.context = context;
            TableName = strTableName;
            ColumnName = strColumnName;
        }
    }
}
