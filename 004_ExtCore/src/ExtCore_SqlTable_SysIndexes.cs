/*
 * Describes an external table with two columns: an integer object_id and a name of up to 255
 * characters. Each descriptor is built on the first read of its property. SetTableInfo sets the
 * table name, flags the table as external and calls SqlInitialize. The class defines no identity
 * key.
 */
using System.Reflection;

namespace ExtCore
{

    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysIndexes : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        protected ExtCore_DescInteger _object_id;
        public const int _ID_object_id = 46150;
        public const string _CL_object_id = "object_id";

        protected ExtCore_DescString _name;
        public const int _ID_name = 46151;
        public const string _CL_name = "name";


        /// <summary>
        /// The descriptor is created once per instance, because the null check makes later reads
        /// return the same object.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger object_id
        {
            get
            {
                if (_object_id == null)
                {
                    _object_id = CreateDescInteger(_ID_object_id, _CL_object_id, _CL_object_id);
                }
                return _object_id;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString name
        {
            get
            {
                if (_name == null)
                {
                    // The maximum length is 255, wider than the 128 used for the name columns in
                    // ExtCore_SqlTable_SysColumns.
                    _name = CreateDescString(_ID_name, _CL_name, _CL_name, 255);
                }
                return _name;
            }
        }


        public ExtCore_SqlTable_SysIndexes(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysIndexes(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysIndexes(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysIndexes(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Empty, because the getters create the descriptors.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns both descriptor properties and the two protected backing fields. Static
            // members such as the _ID_ and _CL_ constants are excluded because BindingFlags.Static
            // is not passed.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.SysIndexes;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
