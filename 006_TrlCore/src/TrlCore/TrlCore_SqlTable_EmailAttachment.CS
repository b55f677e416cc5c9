using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_EmailAttachment
        : TrlCore_SqlTable
    {

        // constructors

        public TrlCore_SqlTable_EmailAttachment(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_EmailAttachment(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_EmailAttachment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_EmailAttachment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        // constants

        public const int _ID_AttachmentDate = 47766;
        public const int _ID_AttachmentName = 47764;
        public const int _ID_AttachmentSize = 47768;
        public const int _ID_Content = 47767;
        public const int _ID_DateCreated = 47765;
        public const int _ID_EmailAttachmentId = 47762;
        public const int _ID_Name = 47763;

        public const string _CL_AttachmentDate = "CL047766";
        public const string _CL_AttachmentName = "CL047764";
        public const string _CL_AttachmentSize = "CL047768";
        public const string _CL_Content = "CL047767";
        public const string _CL_DateCreated = "CL047765";
        public const string _CL_EmailAttachmentId = "CL047762";
        public const string _CL_Name = "CL047763";

        // special members
        public new TrlCore_Context context
        {
            get => (TrlCore_Context)base.context;
        }

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [ColumnDescriptor]
        public ExtCore_DescDateTime AttachmentDate
        {
            get
            {
                if (_AttachmentDate == null)
                {
                    _AttachmentDate = CreateDescDateTime(_ID_AttachmentDate, _CL_AttachmentDate, "AttachmentDate");
                    _AttachmentDate.LargeDateTime = true;
                }
                return _AttachmentDate;
            }
        }
        protected ExtCore_DescDateTime _AttachmentDate;

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if (_DateCreated == null)
                {
                    _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                    _DateCreated.LargeDateTime = true;
                }
                return _DateCreated;
            }
        }
        protected ExtCore_DescDateTime _DateCreated;

        [ColumnDescriptor]
        public ExtCore_DescImage Content
        {
            get
            {
                if (_Content == null)
                {
                    _Content = CreateDescImage(_ID_Content, _CL_Content, "Content");
                }
                return _Content;
            }
        }
        protected ExtCore_DescImage _Content;

        [ColumnDescriptor]
        public ExtCore_DescInteger AttachmentSize
        {
            get
            {
                if (_AttachmentSize == null)
                {
                    _AttachmentSize = CreateDescInteger(_ID_AttachmentSize, _CL_AttachmentSize, "AttachmentSize");
                }
                return _AttachmentSize;
            }
        }
        protected ExtCore_DescInteger _AttachmentSize;

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger EmailAttachmentId
        {
            get
            {
                if (_EmailAttachmentId == null)
                {
                    _EmailAttachmentId = CreateDescInteger_Identity(_ID_EmailAttachmentId, _CL_EmailAttachmentId, "EmailAttachmentId");
                }
                return _EmailAttachmentId;
            }
        }
        protected ExtCore_DescInteger _EmailAttachmentId;

        [ColumnDescriptor]
        public ExtCore_DescString AttachmentName
        {
            get
            {
                if (_AttachmentName == null)
                {
                    _AttachmentName = CreateDescString(_ID_AttachmentName, _CL_AttachmentName, "AttachmentName", 255);
                }
                return _AttachmentName;
            }
        }
        protected ExtCore_DescString _AttachmentName;

        [ColumnDescriptor]
        public ExtCore_DescString Name
        {
            get
            {
                if (_Name == null)
                {
                    _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                }
                return _Name;
            }
        }
        protected ExtCore_DescString _Name;

        // routine - CreateDescriptors
        public override void CreateDescriptors()
        {
        }

        // routine - DefineConstraints
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(Name);
        }

        // routine - DefineIndexes
        public override void DefineIndexes()
        {
            DefineIndex(Name);
        }

        // routine - GetDescription
        public override string GetDescription()
        {
            return Name.Text + " [" + EmailAttachmentId.Data.ToString() + "]";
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
            TableName = "TB047761";
            TableId = 47761;
            ViewName = "viewEmailAttachment";
            DisplayName = "Email Attachment";
            SymbolicName = "EmailAttachment";
            sqldatabase = context.global.sqldatabasePrimary;
            TriggersSupplied = true;
            SqlInitialize();
        }
    }

}
