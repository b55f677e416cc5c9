/*
 * Describes an external table whose nine columns carry the names of the standard
 * INFORMATION_SCHEMA.COLUMNS view: table and column name, nullability, default, data type, and the
 * length, precision and scale figures. Each column has a protected backing field, a numeric id, a
 * column-name constant and a getter that builds the descriptor on first read and caches it.
 * SetTableInfo marks the table as external and then calls SqlInitialize. No references,
 * constraints or table extension are defined. StaticData is static and shared by all instances of
 * this class.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysColumns : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// Every descriptor field starts as null, and only the matching property fills it. Code
        /// that reads the field directly before the property has been read sees null.
        /// </summary>
        protected ExtCore_DescInteger _CHARACTER_MAXIMUM_LENGTH;
        public const int _ID_CHARACTER_MAXIMUM_LENGTH = 8455;
        public const string _CL_CHARACTER_MAXIMUM_LENGTH = "CHARACTER_MAXIMUM_LENGTH";

        protected ExtCore_DescInteger _DATETIME_PRECISION;
        public const int _ID_DATETIME_PRECISION = 8456;
        public const string _CL_DATETIME_PRECISION = "DATETIME_PRECISION";

        /// <summary>
        /// The ids are not in column order: NUMERIC_PRECISION has 8458 and NUMERIC_SCALE has 8457.
        /// Use the constants rather than relying on adjacent numbers.
        /// </summary>
        protected ExtCore_DescInteger _NUMERIC_PRECISION;
        public const int _ID_NUMERIC_PRECISION = 8458;
        public const string _CL_NUMERIC_PRECISION = "NUMERIC_PRECISION";

        protected ExtCore_DescInteger _NUMERIC_SCALE;
        public const int _ID_NUMERIC_SCALE = 8457;
        public const string _CL_NUMERIC_SCALE = "NUMERIC_SCALE";

        protected ExtCore_DescString _COLUMN_DEFAULT;
        public const int _ID_COLUMN_DEFAULT = 8454;
        public const string _CL_COLUMN_DEFAULT = "COLUMN_DEFAULT";

        protected ExtCore_DescString _COLUMN_NAME;
        public const int _ID_COLUMN_NAME = 8452;
        public const string _CL_COLUMN_NAME = "COLUMN_NAME";

        protected ExtCore_DescString _DATA_TYPE;
        public const int _ID_DATA_TYPE = 8459;
        public const string _CL_DATA_TYPE = "DATA_TYPE";

        protected ExtCore_DescString _IS_NULLABLE;
        public const int _ID_IS_NULLABLE = 8453;
        public const string _CL_IS_NULLABLE = "IS_NULLABLE";

        protected ExtCore_DescString _TABLE_NAME;
        public const int _ID_TABLE_NAME = 8451;
        public const string _CL_TABLE_NAME = "TABLE_NAME";


        /// <summary>
        /// Integer descriptors take no length argument, and the same column-name constant is passed
        /// as both the second and the third argument.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CHARACTER_MAXIMUM_LENGTH
        {
            get
            {
                if (_CHARACTER_MAXIMUM_LENGTH == null)
                {
                    _CHARACTER_MAXIMUM_LENGTH = CreateDescInteger(_ID_CHARACTER_MAXIMUM_LENGTH, _CL_CHARACTER_MAXIMUM_LENGTH, _CL_CHARACTER_MAXIMUM_LENGTH);
                }
                return _CHARACTER_MAXIMUM_LENGTH;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger DATETIME_PRECISION
        {
            get
            {
                if (_DATETIME_PRECISION == null)
                {
                    _DATETIME_PRECISION = CreateDescInteger(_ID_DATETIME_PRECISION, _CL_DATETIME_PRECISION, _CL_DATETIME_PRECISION);
                }
                return _DATETIME_PRECISION;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger NUMERIC_PRECISION
        {
            get
            {
                if (_NUMERIC_PRECISION == null)
                {
                    _NUMERIC_PRECISION = CreateDescInteger(_ID_NUMERIC_PRECISION, _CL_NUMERIC_PRECISION, _CL_NUMERIC_PRECISION);
                }
                return _NUMERIC_PRECISION;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger NUMERIC_SCALE
        {
            get
            {
                if (_NUMERIC_SCALE == null)
                {
                    _NUMERIC_SCALE = CreateDescInteger(_ID_NUMERIC_SCALE, _CL_NUMERIC_SCALE, _CL_NUMERIC_SCALE);
                }
                return _NUMERIC_SCALE;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString COLUMN_DEFAULT
        {
            get
            {
                if (_COLUMN_DEFAULT == null)
                {
                    // This is the widest string here at 4000, against 128 for the name and type
                    // columns and 3 for IS_NULLABLE.
                    _COLUMN_DEFAULT = CreateDescString(_ID_COLUMN_DEFAULT, _CL_COLUMN_DEFAULT, _CL_COLUMN_DEFAULT, 4000);
                }
                return _COLUMN_DEFAULT;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString COLUMN_NAME
        {
            get
            {
                if (_COLUMN_NAME == null)
                {
                    _COLUMN_NAME = CreateDescString(_ID_COLUMN_NAME, _CL_COLUMN_NAME, _CL_COLUMN_NAME, 128);
                }
                return _COLUMN_NAME;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString DATA_TYPE
        {
            get
            {
                if (_DATA_TYPE == null)
                {
                    _DATA_TYPE = CreateDescString(_ID_DATA_TYPE, _CL_DATA_TYPE, _CL_DATA_TYPE, 128);
                }
                return _DATA_TYPE;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString IS_NULLABLE
        {
            get
            {
                if (_IS_NULLABLE == null)
                {
                    // A length of 3 fits the standard's "YES" and "NO" values.
                    _IS_NULLABLE = CreateDescString(_ID_IS_NULLABLE, _CL_IS_NULLABLE, _CL_IS_NULLABLE, 3);
                }
                return _IS_NULLABLE;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString TABLE_NAME
        {
            get
            {
                if (_TABLE_NAME == null)
                {
                    _TABLE_NAME = CreateDescString(_ID_TABLE_NAME, _CL_TABLE_NAME, _CL_TABLE_NAME, 128);
                }
                return _TABLE_NAME;
            }
        }


        /// <summary>
        /// The four constructors only forward context, sqldatabase and flgSelect to the base, and
        /// add nothing of their own.
        /// </summary>
        public ExtCore_SqlTable_SysColumns(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysColumns(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysColumns(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysColumns(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Left empty, because descriptors in this class are created by the property getters on
        /// first access.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() returns the public properties, which include all nine descriptors.
            // The field flags include Instance but not Static, so the const ids, the column-name
            // constants and _StaticData are not among the fields returned.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            // ExternalTable is set before SqlInitialize, so that call runs with it already true.
            // No TableId, ViewName or DisplayName is set, unlike in ExtCore_SqlTable_Skel.
            TableName = ExtCore_TableNames.SysColumns;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
