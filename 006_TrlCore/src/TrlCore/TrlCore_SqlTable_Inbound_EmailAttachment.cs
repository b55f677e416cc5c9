/*
 * Describes the inbound email attachment table: an identity key, an integer MessageId, and string
 * columns for the file name, encoding and content. Each column descriptor is created on first
 * access and cached in its protected field. ReadByMessageId narrows the read to a single MessageId
 * value, so callers fetch rows through that filter rather than by key. The class defines no Load,
 * and its Correct and CreateDescriptors overrides are empty.
 */
using System;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable()]
    public class TrlCore_SqlTable_Inbound_EmailAttachment : TrlCore_SqlTable
    {
        // Constructor...
        public TrlCore_SqlTable_Inbound_EmailAttachment(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_Inbound_EmailAttachment(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_Inbound_EmailAttachment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
        public TrlCore_SqlTable_Inbound_EmailAttachment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}

        #region // Table Definition

        public override void SetTableInfo()
        {
            TableName = "TB041942";
            TableId   = 41942;
            ViewName  = "viewInboundEmailAttachment";
            DisplayName = "Inbound Email Attachment";
            SymbolicName = "InboundEmailAttachment";
            TriggersSupplied = true;

            // SqlInitialize runs only after all the names and ids above have been assigned.
            SqlInitialize();
        }

        #endregion

        #region // Static Data (Enumerated Values)

        /// <summary>
        /// This static object is shared by every instance of this class and returned through
        /// StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion

        #region // Fields

        /// <summary>
        /// Typed view of the base context. The cast throws InvalidCastException if base.context
        /// holds a different context type.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context) base.context;

        protected ExtCore_DescInteger _AttachmentId;
        public    const int      _ID_AttachmentId = 41941;
        public    const String   _CL_AttachmentId = "CL041941";
        [IdentityKey]
        [ColumnDescriptor]
        public    ExtCore_DescInteger AttachmentId
        {
            get
            {
                if (_AttachmentId is null)
                {
                    // Created as the identity key on first read, then reused from the field.
                    _AttachmentId = CreateDescInteger_Identity(_ID_AttachmentId, _CL_AttachmentId, "AttachmentId");
                }
                return _AttachmentId;
            }
        }

        protected ExtCore_DescInteger _MessageId;
        public    const int    _ID_MessageId = 41940;
        public    const String _CL_MessageId = "CL041940";
        [ColumnDescriptor]
        public    ExtCore_DescInteger MessageId
        {
            get
            {
                if (_MessageId is null)
                {
                    // This is a plain integer rather than an identity, and this class puts no
                    // unique constraint on it, so several rows can hold the same MessageId.
                    // ReadByMessageId filters on this column.
                    _MessageId = CreateDescInteger(_ID_MessageId, _CL_MessageId, "MessageId");
                }
                return _MessageId;
            }
        }

        protected ExtCore_DescString _FileData;
        public    const int    _ID_FileData = 41939;
        public    const String _CL_FileData = "CL041939";
        [ColumnDescriptor]
        public    ExtCore_DescString FileData
        {
            get
            {
                if (_FileData is null)
                {
                    // The limit of 64000 is far larger than the 255 used by the other string
                    // columns here. The file content is kept as a string, with FileEncoding stored
                    // beside it.
                    _FileData = CreateDescString(_ID_FileData, _CL_FileData, "FileData", 64000);
                }
                return _FileData;
            }
        }

        protected ExtCore_DescString _FileEncoding;
        public    const int    _ID_FileEncoding = 41967;
        public    const String _CL_FileEncoding = "CL041967";
        [ColumnDescriptor]
        public    ExtCore_DescString FileEncoding
        {
            get
            {
                if (_FileEncoding is null)
                {
                    // Created lazily with a maximum length of 255, the same as FileName.
                    _FileEncoding = CreateDescString(_ID_FileEncoding, _CL_FileEncoding, "FileEncoding", 255);
                }
                return _FileEncoding;
            }
        }

        protected ExtCore_DescString _FileName;
        public    const int    _ID_FileName = 41938;
        public    const String _CL_FileName = "CL041938";
        [ColumnDescriptor]
        public    ExtCore_DescString FileName
        {
            get
            {
                if (_FileName is null)
                {
                    _FileName = CreateDescString(_ID_FileName, _CL_FileName, "FileName", 255);
                }
                return _FileName;
            }
        }

        #endregion

        // Methods ... 

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Returns the public properties and all instance fields, public and non-public, so the
        /// cached descriptor fields are included.
        /// </summary>
        [AutoUpdate]
        protected override( System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(),GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));

        public Int32 ReadByMessageId(Int32 intId)
        {
            Int32 returnValue = 0;

            // Adds a MessageId = intId condition before the read. SqlRead is then called with null
            // instead of a connection object.
            AltWhere(MessageId, "=", intId);
            
            SqlRead(null);

            return returnValue;
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
    }
}
