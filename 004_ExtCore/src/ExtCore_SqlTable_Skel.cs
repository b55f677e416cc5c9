/*
 * Describes a table with a single identity column, SkelId, on top of the ExtCore_SqlTable base.
 * The SkelId descriptor is created on first read and cached in its backing field. StaticData and
 * the table reference list are static, so every instance of this class shares them. SetTableInfo
 * fills in the table's names and id and then calls SqlInitialize. CreateTableExtension asks the
 * global TableExtensions for this table's extension only while none is set.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_Skel : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        /// <summary>
        /// There is one instance per class, not one per table object, because the field is static.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        protected ExtCore_DescInteger _SkelId;
        public const int _ID_SkelId = 10005;
        public const string _CL_SkelId = "CL010005";

        /// <summary>
        /// The descriptor is built on first read and then reused. The third argument is the literal
        /// "SkelId", whereas the Sys tables pass their _CL_ constant there again.
        /// </summary>
        [IdentityKey] [ColumnDescriptor]
        public ExtCore_DescInteger SkelId
        {
            get
            {
                if (_SkelId == null)
                {
                    _SkelId = CreateDescInteger_Identity(_ID_SkelId, _CL_SkelId, "SkelId");
                }
                return _SkelId;
            }
        }

        /// <summary>
        /// The list is static, so all instances see the same one, and the Register methods below
        /// add nothing to it.
        /// </summary>
        private static readonly System.Collections.Generic.List<ExtCore_SqlTableReference> __TableReferenceList
            = new System.Collections.Generic.List<ExtCore_SqlTableReference>();
        protected override System.Collections.Generic.List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        [AutoUpdate]
        public override void RegisterRelatedTables()
        {
        }
        public ExtCore_SqlTable_Skel(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_Skel(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_Skel(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_Skel(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// The call is skipped once _TableExtension is non-null, and the value returned by
        /// GetInstance_Skel is not assigned here.
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Skel(this);
            }
        }

        public override void DefineConstraints()
        {
            // skeleton - no constraints
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            // Every property is assigned before SqlInitialize runs, so that call sees the final
            // TableName, TableId and ViewName. Unlike the Sys tables, this table does not set
            // ExternalTable.
            TableName = ExtCore_TableNames.Skel;
            TableId = 10003;
            ViewName = "viewSkeleton";
            DisplayName = "Skeleton";
            SymbolicName = "Skeleton";
            TriggersSupplied = true;

            SqlInitialize();
        }
    }
}
