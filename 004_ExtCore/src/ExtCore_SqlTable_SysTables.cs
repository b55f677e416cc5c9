/*
 * Describes an external table with one string column, TABLE_NAME, of up to 255 characters, built
 * on first read by its getter. SetTableInfo names the table, flags it as external and calls
 * SqlInitialize.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysTables : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        protected ExtCore_DescString _TABLE_NAME;
        /// <summary>
        /// The id 8421 is also the TABLE_NAME id in ExtCore_SqlTable_SysMemoryCacheCounters.
        /// </summary>
        public const int _ID_TABLE_NAME = 8421;
        public const string _CL_TABLE_NAME = "TABLE_NAME";


        [ColumnDescriptor]
        public ExtCore_DescString TABLE_NAME
        {
            get
            {
                // The null check makes creation happen once per instance; after that, the cached
                // descriptor is returned.
                if (_TABLE_NAME == null)
                {
                    _TABLE_NAME = CreateDescString(_ID_TABLE_NAME, _CL_TABLE_NAME, _CL_TABLE_NAME, 255);
                }
                return _TABLE_NAME;
            }
        }


        public ExtCore_SqlTable_SysTables(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysTables(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysTables(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysTables(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Picks up the TABLE_NAME property and its _TABLE_NAME field. The static constants are
            // skipped because BindingFlags.Static is not passed.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.SysTables;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
