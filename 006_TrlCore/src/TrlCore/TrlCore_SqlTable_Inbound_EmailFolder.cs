/*
 * Describes the inbound email folder table. It has an identity FolderId, an integer ParentId, a
 * VoterId whose labels follow the configured voter title, a Caption, and two each of
 * general-purpose boolean, integer and string columns. Every column descriptor is created lazily
 * on first access and cached in its protected field, and GetReflectionInfo exposes those fields
 * along with the public properties. The class has no Load override, and its CreateDescriptors and
 * RegisterTableReferences overrides are empty.
 */
using System;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable()]
    public class TrlCore_SqlTable_Inbound_EmailFolder : TrlCore_SqlTable
    {
        // Constructor...
        public TrlCore_SqlTable_Inbound_EmailFolder(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_Inbound_EmailFolder(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_Inbound_EmailFolder(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
        public TrlCore_SqlTable_Inbound_EmailFolder(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}

        #region // Table Definition

        public override void SetTableInfo()
        {
            // All the metadata is assigned before SqlInitialize runs, and no build type or export
            // flag is set here.
            TableName        = "TB041943";
            TableId          = 41943;
            ViewName         = "viewInboundEmailFolder";
            DisplayName      = "Inbound Email Folder";
            SymbolicName     = "InboundEmailFolder";
            TriggersSupplied = true;

            SqlInitialize();
        }

        #endregion

        #region // Static Data (Enumerated Values)

        /// <summary>
        /// This static object is shared by all instances of this class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion

        #region // Fields

        /// <summary>
        /// Typed view of the base context, which VoterId uses to read the voter title. The cast
        /// throws InvalidCastException if base.context is another type.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context) base.context;

        protected ExtCore_DescBool _MiscBool1;
        public    const int      _ID_MiscBool1 = 41952;
        public    const String   _CL_MiscBool1 = "CL041952";
        [ColumnDescriptor]
        public    ExtCore_DescBool MiscBool1
        {
            get
            {
                if (_MiscBool1 is null)
                {
                    // Created with only its ids and name, like every Misc descriptor in this
                    // class, and cached after the first read.
                    _MiscBool1 = CreateDescBool(_ID_MiscBool1, _CL_MiscBool1, "MiscBool1");
                }
                return _MiscBool1;
            }
        }

        protected ExtCore_DescBool _MiscBool2;
        public    const int      _ID_MiscBool2 = 41953;
        public    const String   _CL_MiscBool2 = "CL041953";
        [ColumnDescriptor]
        public    ExtCore_DescBool MiscBool2
        {
            get
            {
                if (_MiscBool2 is null)
                {
                    _MiscBool2 = CreateDescBool(_ID_MiscBool2, _CL_MiscBool2, "MiscBool2");
                }
                return _MiscBool2;
            }
        }

        protected ExtCore_DescInteger _FolderId;
        public    const int      _ID_FolderId = 41944;
        public    const String   _CL_FolderId = "CL041944";
        [IdentityKey]
        [ColumnDescriptor]
        public    ExtCore_DescInteger FolderId
        {
            get
            {
                if (_FolderId is null)
                {
                    // FolderId is the only identity key in this table, even though it is declared
                    // after the two Misc boolean columns.
                    _FolderId = CreateDescInteger_Identity(_ID_FolderId, _CL_FolderId, "FolderId");
                }
                return _FolderId;
            }
        }

        protected ExtCore_DescInteger _MiscInteger1;
        public    const int      _ID_MiscInteger1 = 41950;
        public    const String   _CL_MiscInteger1 = "CL041950";
        [ColumnDescriptor]
        public    ExtCore_DescInteger MiscInteger1
        {
            get
            {
                if (_MiscInteger1 is null)
                {
                    // The integer slots are built the same way as the boolean ones: plain integer
                    // descriptors created on first read.
                    _MiscInteger1 = CreateDescInteger(_ID_MiscInteger1, _CL_MiscInteger1, "MiscInteger1");
                }
                return _MiscInteger1;
            }
        }

        protected ExtCore_DescInteger _MiscInteger2;
        public    const int      _ID_MiscInteger2 = 41951;
        public    const String   _CL_MiscInteger2 = "CL041951";
        [ColumnDescriptor]
        public    ExtCore_DescInteger MiscInteger2
        {
            get
            {
                if (_MiscInteger2 is null)
                {
                    _MiscInteger2 = CreateDescInteger(_ID_MiscInteger2, _CL_MiscInteger2, "MiscInteger2");
                }
                return _MiscInteger2;
            }
        }

        protected ExtCore_DescInteger _ParentId;
        public    const int      _ID_ParentId = 41945;
        public    const String   _CL_ParentId = "CL041945";
        [ColumnDescriptor]
        public    ExtCore_DescInteger ParentId
        {
            get
            {
                if (_ParentId is null)
                {
                    // ParentId is a plain integer rather than an identity, and
                    // RegisterTableReferences registers no reference for it.
                    _ParentId = CreateDescInteger(_ID_ParentId, _CL_ParentId, "ParentId");
                }
                return _ParentId;
            }
        }

        protected ExtCore_DescInteger _VoterId;
        public    const int      _ID_VoterId = 41946;
        public    const String   _CL_VoterId = "CL041946";
        [ColumnDescriptor]
        public    ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId is null)
                {
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                    // The labels are built once, when the descriptor is first created. With a
                    // VoterTitle of "Member", DisplayLabel becomes "MemberId" and LabelLong
                    // becomes "Member Id". A later change to VoterTitle does not reach a
                    // descriptor that is already cached.
                    _VoterId.DisplayLabel = context.global.VoterTitle +"Id";
                    _VoterId.LabelLong    = context.global.VoterTitle +" Id";
                }
                return _VoterId;
            }
        }

        protected ExtCore_DescString _Caption;
        public    const int    _ID_Caption = 41947;
        public    const String _CL_Caption = "CL041947";
        [ColumnDescriptor]
        public    ExtCore_DescString Caption
        {
            get
            {
                if (_Caption is null)
                {
                    // Caption and both Misc strings use a maximum length of 200, not the 255 used
                    // for string columns in the other tables here.
                    _Caption = CreateDescString(_ID_Caption, _CL_Caption, "Caption", 200);
                }
                return _Caption;
            }
        }

        protected ExtCore_DescString _MiscString1;
        public    const int    _ID_MiscString1 = 41948;
        public    const String _CL_MiscString1 = "CL041948";
        [ColumnDescriptor]
        public    ExtCore_DescString MiscString1
        {
            get
            {
                if (_MiscString1 is null)
                {
                    // Same 200-character limit as Caption, and created lazily on first read.
                    _MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 200);
                }
                return _MiscString1;
            }
        }

        protected ExtCore_DescString _MiscString2;
        public    const int    _ID_MiscString2 = 41949;
        public    const String _CL_MiscString2 = "CL041949";
        [ColumnDescriptor]
        public    ExtCore_DescString MiscString2
        {
            get
            {
                if (_MiscString2 is null)
                {
                    // Built like MiscString1, with its own ids and the same length.
                    _MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 200);
                }
                return _MiscString2;
            }
        }

        #endregion

        // Methods ... 

        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Reports the public properties plus every instance field, so each protected descriptor
        /// field is included.
        /// </summary>
        [AutoUpdate]
        protected override( System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(),GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));

        /// <summary>
        /// Left empty, so this class registers no references from integer columns such as ParentId
        /// or VoterId to other tables.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
    }
}
