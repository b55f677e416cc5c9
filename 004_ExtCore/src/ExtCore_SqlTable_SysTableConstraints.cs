/*
 * Describes an external table with three string columns, TABLE_NAME, Constraint_Name and
 * Constraint_Type, each limited to 255 characters. Apart from letter case, the names match those
 * of the standard INFORMATION_SCHEMA.TABLE_CONSTRAINTS view. Each descriptor is created on the
 * first read of its property and cached in a protected field. SetTableInfo names the table, flags
 * it as external and calls SqlInitialize. No identity key and no constraints are declared.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysTableConstraints : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// The ids run from 47970 for TABLE_NAME to 47971 and 47972 for the two constraint columns.
        /// </summary>
        protected ExtCore_DescString _Constraint_Name;
        public const int _ID_Constraint_Name = 47971;
        public const string _CL_Constraint_Name = "Constraint_Name";

        protected ExtCore_DescString _Constraint_Type;
        public const int _ID_Constraint_Type = 47972;
        public const string _CL_Constraint_Type = "Constraint_Type";

        /// <summary>
        /// This has the same column name as TABLE_NAME in the other Sys tables but its own id,
        /// 47970, rather than 8421 or 8451.
        /// </summary>
        protected ExtCore_DescString _TABLE_NAME;
        public const int _ID_TABLE_NAME = 47970;
        public const string _CL_TABLE_NAME = "TABLE_NAME";


        [ColumnDescriptor]
        public ExtCore_DescString Constraint_Name
        {
            get
            {
                if (_Constraint_Name == null)
                {
                    _Constraint_Name = CreateDescString(_ID_Constraint_Name, _CL_Constraint_Name, _CL_Constraint_Name, 255);
                }
                return _Constraint_Name;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Constraint_Type
        {
            get
            {
                if (_Constraint_Type == null)
                {
                    _Constraint_Type = CreateDescString(_ID_Constraint_Type, _CL_Constraint_Type, _CL_Constraint_Type, 255);
                }
                return _Constraint_Type;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString TABLE_NAME
        {
            get
            {
                if (_TABLE_NAME == null)
                {
                    // The limit here is 255, while ExtCore_SqlTable_SysColumns gives its
                    // TABLE_NAME 128.
                    _TABLE_NAME = CreateDescString(_ID_TABLE_NAME, _CL_TABLE_NAME, _CL_TABLE_NAME, 255);
                }
                return _TABLE_NAME;
            }
        }


        public ExtCore_SqlTable_SysTableConstraints(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysTableConstraints(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysTableConstraints(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysTableConstraints(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Left empty, because the three getters create the descriptors when they are first read.
        /// </summary>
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
            // The assignments come before SqlInitialize, so it runs with the table name and the
            // external flag already set.
            TableName = ExtCore_TableNames.SysTableConstraints;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
