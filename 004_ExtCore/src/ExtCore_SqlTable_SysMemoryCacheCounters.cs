/*
 * Describes an external table with a single string column, TABLE_NAME, of up to 255 characters,
 * created on first read by its getter. SetTableInfo only names the table, flags it as external and
 * calls SqlInitialize.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysMemoryCacheCounters : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        protected ExtCore_DescString _TABLE_NAME;
        /// <summary>
        /// The same id, 8421, and the same column name are used by TABLE_NAME in
        /// ExtCore_SqlTable_SysTables.
        /// </summary>
        public const int _ID_TABLE_NAME = 8421;
        public const string _CL_TABLE_NAME = "TABLE_NAME";


        [ColumnDescriptor]
        public ExtCore_DescString TABLE_NAME
        {
            get
            {
                if (_TABLE_NAME == null)
                {
                    // The descriptor is built on the first read of the property and kept in the
                    // protected field for later reads.
                    _TABLE_NAME = CreateDescString(_ID_TABLE_NAME, _CL_TABLE_NAME, _CL_TABLE_NAME, 255);
                }
                return _TABLE_NAME;
            }
        }


        /// <summary>
        /// The constructors forward their arguments unchanged to ExtCore_SqlTable.
        /// </summary>
        public ExtCore_SqlTable_SysMemoryCacheCounters(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysMemoryCacheCounters(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysMemoryCacheCounters(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysMemoryCacheCounters(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            // These are set before SqlInitialize, so that call runs with the name and the external
            // flag already in place.
            TableName = ExtCore_TableNames.SysMemoryCacheCounters;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
