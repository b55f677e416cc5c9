using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ElectionType
        : TrlCore_SqlTable
    {

        // constructors

        public TrlCore_SqlTable_ElectionType(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_ElectionType(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_ElectionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_ElectionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        // constants

        public const int _ID_ElectionType = 11327;
        public const int _ID_ElectionTypeCode = 11328;
        public const int _ID_ElectionTypeId = 11329;

        public const string _CL_ElectionType = "CL011327";
        public const string _CL_ElectionTypeCode = "CL011328";
        public const string _CL_ElectionTypeId = "CL011329";

        // special members
        public new TrlCore_Context context
        {
            get => (TrlCore_Context)base.context;
        }

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionTypeId
        {
            get
            {
                if (_ElectionTypeId == null)
                {
                    _ElectionTypeId = CreateDescInteger_Identity(_ID_ElectionTypeId, _CL_ElectionTypeId, "ElectionTypeId");
                }
                return _ElectionTypeId;
            }
        }
        protected ExtCore_DescInteger _ElectionTypeId;

        [ColumnDescriptor]
        public ExtCore_DescString ElectionType
        {
            get
            {
                if (_ElectionType == null)
                {
                    _ElectionType = CreateDescString(_ID_ElectionType, _CL_ElectionType, "ElectionType", 25);
                }
                return _ElectionType;
            }
        }
        protected ExtCore_DescString _ElectionType;

        [ColumnDescriptor]
        public ExtCore_DescString ElectionTypeCode
        {
            get
            {
                if (_ElectionTypeCode == null)
                {
                    _ElectionTypeCode = CreateDescString(_ID_ElectionTypeCode, _CL_ElectionTypeCode, "ElectionTypeCode", 1);
                }
                return _ElectionTypeCode;
            }
        }
        protected ExtCore_DescString _ElectionTypeCode;

        // routine - CreateDescriptors
        public override void CreateDescriptors()
        {
        }

        // routine - GetDescription
        public override string GetDescription()
        {
            return ElectionType.Text + " [" + RecordID.ToString() + "]";
        }

        // routine - GetReflectionInfo
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        // routine - RegisterTableReferences
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        // routine - SetTableInfo
        public override void SetTableInfo()
        {
            TableName = "TB011330";
            TableId = 11330;
            ViewName = "viewElectionType";
            DisplayName = "Election Type";
            SymbolicName = "ElectionType";
            TriggersSupplied = true;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }
    }

}
