/*
 * Describes an external table with two string columns, ROUTINE_NAME and ROUTINE_TYPE, each of up
 * to 255 characters. Their names match those of the standard INFORMATION_SCHEMA.ROUTINES view.
 * Each descriptor is built on first read by its getter and kept in a protected field. SetTableInfo
 * names the table, flags it as external and calls SqlInitialize.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysRoutines : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        protected ExtCore_DescString _ROUTINE_NAME;
        public const int _ID_ROUTINE_NAME = 50299;
        public const string _CL_ROUTINE_NAME = "ROUTINE_NAME";

        protected ExtCore_DescString _ROUTINE_TYPE;
        public const int _ID_ROUTINE_TYPE = 50300;
        public const string _CL_ROUTINE_TYPE = "ROUTINE_TYPE";


        /// <summary>
        /// The first read creates the descriptor and later reads on the same instance return the
        /// cached one. Another instance builds its own.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ROUTINE_NAME
        {
            get
            {
                if (_ROUTINE_NAME == null)
                {
                    _ROUTINE_NAME = CreateDescString(_ID_ROUTINE_NAME, _CL_ROUTINE_NAME, _CL_ROUTINE_NAME, 255);
                }
                return _ROUTINE_NAME;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ROUTINE_TYPE
        {
            get
            {
                if (_ROUTINE_TYPE == null)
                {
                    // Uses the same 255 limit as ROUTINE_NAME.
                    _ROUTINE_TYPE = CreateDescString(_ID_ROUTINE_TYPE, _CL_ROUTINE_TYPE, _CL_ROUTINE_TYPE, 255);
                }
                return _ROUTINE_TYPE;
            }
        }


        /// <summary>
        /// The overloads differ only in whether an ExtCore_SqlDatabase and a flgSelect flag are
        /// passed through to the base.
        /// </summary>
        public ExtCore_SqlTable_SysRoutines(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysRoutines(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysRoutines(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysRoutines(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Reflects over the public properties and over public and non-public instance fields,
            // which leaves out the constants and the static _StaticData.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.SysRoutines;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
