/*
 * Describes an external table with a single string column, name, of up to 255 characters, created
 * on the first read of its property. SetTableInfo names the table, flags it as external and calls
 * SqlInitialize.
 */
using System.Reflection;

namespace ExtCore
{

    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysTriggers : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// Unlike the other descriptor fields, this one is public. Callers can read it directly,
        /// and they get null until the name property has been read once.
        /// </summary>
        public ExtCore_DescString _name;
        public const int _ID_name = 48122;
        public const string _CL_name = "name";


        [ColumnDescriptor]
        public ExtCore_DescString name
        {
            get
            {
                if (_name == null)
                {
                    // Once this is set, later reads of name return the same descriptor.
                    _name = CreateDescString(_ID_name, _CL_name, _CL_name, 255);
                }
                return _name;
            }
        }


        public ExtCore_SqlTable_SysTriggers(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysTriggers(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysTriggers(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysTriggers(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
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
            // The external flag is set before SqlInitialize is called.
            TableName = ExtCore_TableNames.SysTriggers;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
