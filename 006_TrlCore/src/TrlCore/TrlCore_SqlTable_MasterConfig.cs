using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    #region TABLE RECORD
    // TABLE: [TB050583]
    // INDENT: [    ]
    // REGULAR FIELDS
    // [AllowNonMonRedesigReattrib] (INT NULL) = DESC_BOOL
    // [CKEditorDelay1] (INT NULL) = DESC_INTEGER
    // [CKEditorDelay2] (INT NULL) = DESC_INTEGER
    // [CKEditorDelay3] (INT NULL) = DESC_INTEGER
    // [CKEditorDelay4] (INT NULL) = DESC_INTEGER
    // [CKEditorVersionId] (INT NULL) = DESC_INTEGER/FOREIGN
    // [CrmTextPassword] (VARCHAR(255) NULL) = DESC_STRING
    // [CrmTextUserId] (VARCHAR(255) NULL) = DESC_STRING
    // [DefaultPrintMarginBottom] (INT NULL) = DESC_INTEGER
    // [DefaultPrintMarginLeft] (INT NULL) = DESC_INTEGER
    // [DefaultPrintMarginRight] (INT NULL) = DESC_INTEGER
    // [DefaultPrintMarginTop] (INT NULL) = DESC_INTEGER
    // [Durable] (INT NULL) = DESC_BOOL
    // [EncryptionSalt] (INT NULL) = DESC_INTEGER
    // [ExperimentalColors] (BIT NULL) = DESC_BOOL
    // [ExperimentalFonts] (INT NULL) = DESC_BOOL
    // [ExperimentalMenu] (INT NULL) = DESC_BOOL
    // [ExperimentalTabControl] (INT NULL) = DESC_BOOL
    // [HideReminders] (INT NULL) = DESC_BOOL
    // [MasterId] (INT NOT NULL) = DESC_INTEGER/PK/IDENTITY
    // [MemoryOptimized] (INT NULL) = DESC_BOOL
    // [MultiCommitteeMode] (INT NULL) = DESC_BOOL
    // [OutsideAccessAllowed] (INT NULL) = DESC_BOOL
    // [SupportCompactCreateContact] (INT NULL) = DESC_BOOL
    // [SupportTrackingHoursThruRelation] (INT NULL) = DESC_BOOL
    // [TrailBlazerAppDataFolder] (VARCHAR(255) NULL) = DESC_STRING
    // [TwilioAccountSid] (VARCHAR(255) NULL) = DESC_STRING
    // [TwilioAuthToken] (VARCHAR(255) NULL) = DESC_STRING
    // [TwilioTestAccountSid] (VARCHAR(255) NULL) = DESC_STRING
    // [UseCKEditor] (INT NULL) = DESC_BOOL
    // [UseSystemDefaultPrintMargins] (INT NULL) = DESC_BOOL
    // VIRTUAL FIELDS
    // [RecordCount_Contact] = DESC_INTEGER
    // [RecordCount_ContAttrAssignment] = DESC_INTEGER
    #endregion

    /// <summary>
    /// TrlCore_SqlTable_MasterConfig acts as a proxy for the TB050583 table "License.[Master]".
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_MasterConfig : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so one instance is shared by every TrlCore_SqlTable_MasterConfig object.
        /// StaticData returns it, which gives each table class its own separate store.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // _sqltable CONSTANTS AND ATTRIBUTES
        new public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// Null until JoinOuter_CKEditorVersion runs; that method relies on the null to reject a
        /// second join.
        /// </summary>
        public TrlCore_SqlTable_CKEditorVersion sqlckeditorversion;
        /// <summary>
        /// ID for TrailBlazerAppDataFolder column
        /// </summary>
        public const Int32 _ID_TrailBlazerAppDataFolder = 57816;
        /// <summary>
        /// Column label for TrailBlazerAppDataFolder column
        /// </summary>
        public const String _CL_TrailBlazerAppDataFolder = "CL057816";
        // CHAINABLE NON-CONSTANT DESCRIPTORS INSTANTIATED THROUGH PROPERTY ACCESS ONLY
        protected ExtCore_DescBool _AllowNonMonRedesigReattrib;
        protected ExtCore_DescBool _Durable;
        protected ExtCore_DescBool _ExperimentalColors;
        protected ExtCore_DescBool _ExperimentalFonts;
        protected ExtCore_DescBool _ExperimentalMenu;
        protected ExtCore_DescBool _ExperimentalTabControl;
        protected ExtCore_DescBool _HideReminders;
        protected ExtCore_DescBool _MemoryOptimized;
        protected ExtCore_DescBool _MultiCommitteeMode;
        protected ExtCore_DescBool _OutsideAccessAllowed;
        protected ExtCore_DescBool _SupportCompactCreateContact;
        protected ExtCore_DescBool _SupportTrackingHoursThruRelation;
        protected ExtCore_DescBool _UseCKEditor;
        protected ExtCore_DescBool _UseSystemDefaultPrintMargins;
        protected ExtCore_DescInteger _CKEditorDelay1;
        protected ExtCore_DescInteger _CKEditorDelay2;
        protected ExtCore_DescInteger _CKEditorDelay3;
        protected ExtCore_DescInteger _CKEditorDelay4;
        protected ExtCore_DescInteger _CKEditorVersionId;
        protected ExtCore_DescInteger _DefaultPrintMarginBottom;
        protected ExtCore_DescInteger _DefaultPrintMarginLeft;
        protected ExtCore_DescInteger _DefaultPrintMarginRight;
        protected ExtCore_DescInteger _DefaultPrintMarginTop;
        protected ExtCore_DescInteger _EncryptionSalt;
        protected ExtCore_DescInteger _MasterId;
        protected ExtCore_DescInteger _RecordCount_Contact;
        protected ExtCore_DescInteger _RecordCount_ContAttrAssignment;
        protected ExtCore_DescString _CrmTextPassword;
        protected ExtCore_DescString _CrmTextUserId;
        protected ExtCore_DescString _TwilioAccountSid;
        protected ExtCore_DescString _TwilioAuthToken;
        protected ExtCore_DescString _TwilioTestAccountSid;
        protected ExtCore_DescString _TrailBlazerAppDataFolder;
        /// <summary>
        /// ID for AllowNonMonRedesigReattrib column
        /// </summary>
        public const Int32 _ID_AllowNonMonRedesigReattrib = 52812;
        /// <summary>
        /// ID for CKEditorDelay1 column
        /// </summary>
        public const Int32 _ID_CKEditorDelay1 = 52161;
        /// <summary>
        /// ID for CKEditorDelay2 column
        /// </summary>
        public const Int32 _ID_CKEditorDelay2 = 52162;
        /// <summary>
        /// ID for CKEditorDelay3 column
        /// </summary>
        public const Int32 _ID_CKEditorDelay3 = 52163;
        /// <summary>
        /// ID for CKEditorDelay4 column
        /// </summary>
        public const Int32 _ID_CKEditorDelay4 = 52164;
        /// <summary>
        /// ID for CKEditorVersionId column
        /// </summary>
        public const Int32 _ID_CKEditorVersionId = 51189;
        /// <summary>
        /// ID for CrmTextPassword column
        /// </summary>
        public const Int32 _ID_CrmTextPassword = 50924;
        /// <summary>
        /// ID for CrmTextUserId column
        /// </summary>
        public const Int32 _ID_CrmTextUserId = 50923;
        /// <summary>
        /// ID for DefaultPrintMarginBottom column
        /// </summary>
        public const Int32 _ID_DefaultPrintMarginBottom = 53297;
        /// <summary>
        /// ID for DefaultPrintMarginLeft column
        /// </summary>
        public const Int32 _ID_DefaultPrintMarginLeft = 53294;
        /// <summary>
        /// ID for DefaultPrintMarginRight column
        /// </summary>
        public const Int32 _ID_DefaultPrintMarginRight = 53295;
        /// <summary>
        /// ID for DefaultPrintMarginTop column
        /// </summary>
        public const Int32 _ID_DefaultPrintMarginTop = 53296;
        /// <summary>
        /// ID for Durable column
        /// </summary>
        public const Int32 _ID_Durable = 52940;
        /// <summary>
        /// ID for EncryptionSalt column
        /// </summary>
        public const Int32 _ID_EncryptionSalt = 50682;
        /// <summary>
        /// ID for ExperimentalColors column
        /// </summary>
        public const Int32 _ID_ExperimentalColors = 51384;
        /// <summary>
        /// ID for ExperimentalFonts column
        /// </summary>
        public const Int32 _ID_ExperimentalFonts = 52477;
        /// <summary>
        /// ID for ExperimentalMenu column
        /// </summary>
        public const Int32 _ID_ExperimentalMenu = 52937;
        /// <summary>
        /// ID for ExperimentalTabControl column
        /// </summary>
        public const Int32 _ID_ExperimentalTabControl = 52936;
        /// <summary>
        /// ID for HideReminders column
        /// </summary>
        public const Int32 _ID_HideReminders = 52938;
        /// <summary>
        /// ID for MasterId column
        /// </summary>
        public const Int32 _ID_MasterId = 50581;
        /// <summary>
        /// ID for MemoryOptimized column
        /// </summary>
        public const Int32 _ID_MemoryOptimized = 52939;
        /// <summary>
        /// ID for MultiCommitteeMode column
        /// </summary>
        public const Int32 _ID_MultiCommitteeMode = 51018;
        /// <summary>
        /// ID for OutsideAccessAllowed column
        /// </summary>
        public const Int32 _ID_OutsideAccessAllowed = 50582;
        /// <summary>
        /// ID for RecordCount_Contact column
        /// </summary>
        public const Int32 _ID_RecordCount_Contact = 53117;
        /// <summary>
        /// ID for RecordCount_ContAttrAssignment column
        /// </summary>
        public const Int32 _ID_RecordCount_ContAttrAssignment = 53118;
        /// <summary>
        /// ID for SupportCompactCreateContact column
        /// </summary>
        public const Int32 _ID_SupportCompactCreateContact = 53761;
        /// <summary>
        /// ID for SupportTrackingHoursThruRelation column
        /// </summary>
        public const Int32 _ID_SupportTrackingHoursThruRelation = 52941;
        /// <summary>
        /// ID for TwilioAccountSid column
        /// </summary>
        public const Int32 _ID_TwilioAccountSid = 50680;
        /// <summary>
        /// ID for TwilioAuthToken column
        /// </summary>
        public const Int32 _ID_TwilioAuthToken = 50681;
        /// <summary>
        /// ID for TwilioTestAccountSid column
        /// </summary>
        public const Int32 _ID_TwilioTestAccountSid = 50683;
        /// <summary>
        /// ID for UseCKEditor column
        /// </summary>
        public const Int32 _ID_UseCKEditor = 51072;
        /// <summary>
        /// ID for UseSystemDefaultPrintMargins column
        /// </summary>
        public const Int32 _ID_UseSystemDefaultPrintMargins = 53298;
        /// <summary>
        /// Column label for AllowNonMonRedesigReattrib column
        /// </summary>
        public const String _CL_AllowNonMonRedesigReattrib = "CL052812";
        /// <summary>
        /// Column label for CKEditorDelay1 column
        /// </summary>
        public const String _CL_CKEditorDelay1 = "CL052161";
        /// <summary>
        /// Column label for CKEditorDelay2 column
        /// </summary>
        public const String _CL_CKEditorDelay2 = "CL052162";
        /// <summary>
        /// Column label for CKEditorDelay3 column
        /// </summary>
        public const String _CL_CKEditorDelay3 = "CL052163";
        /// <summary>
        /// Column label for CKEditorDelay4 column
        /// </summary>
        public const String _CL_CKEditorDelay4 = "CL052164";
        /// <summary>
        /// Column label for CKEditorVersionId column
        /// </summary>
        public const String _CL_CKEditorVersionId = "CL051189";
        /// <summary>
        /// Column label for CrmTextPassword column
        /// </summary>
        public const String _CL_CrmTextPassword = "CL050924";
        /// <summary>
        /// Column label for CrmTextUserId column
        /// </summary>
        public const String _CL_CrmTextUserId = "CL050923";
        /// <summary>
        /// Column label for DefaultPrintMarginBottom column
        /// </summary>
        public const String _CL_DefaultPrintMarginBottom = "CL053297";
        /// <summary>
        /// Column label for DefaultPrintMarginLeft column
        /// </summary>
        public const String _CL_DefaultPrintMarginLeft = "CL053294";
        /// <summary>
        /// Column label for DefaultPrintMarginRight column
        /// </summary>
        public const String _CL_DefaultPrintMarginRight = "CL053295";
        /// <summary>
        /// Column label for DefaultPrintMarginTop column
        /// </summary>
        public const String _CL_DefaultPrintMarginTop = "CL053296";
        /// <summary>
        /// Column label for Durable column
        /// </summary>
        public const String _CL_Durable = "CL052940";
        /// <summary>
        /// Column label for EncryptionSalt column
        /// </summary>
        public const String _CL_EncryptionSalt = "CL050682";
        /// <summary>
        /// Column label for ExperimentalColors column
        /// </summary>
        public const String _CL_ExperimentalColors = "CL051384";
        /// <summary>
        /// Column label for ExperimentalFonts column
        /// </summary>
        public const String _CL_ExperimentalFonts = "CL052477";
        /// <summary>
        /// Column label for ExperimentalMenu column
        /// </summary>
        public const String _CL_ExperimentalMenu = "CL052937";
        /// <summary>
        /// Column label for ExperimentalTabControl column
        /// </summary>
        public const String _CL_ExperimentalTabControl = "CL052936";
        /// <summary>
        /// Column label for HideReminders column
        /// </summary>
        public const String _CL_HideReminders = "CL052938";
        /// <summary>
        /// Column label for MasterId column
        /// </summary>
        public const String _CL_MasterId = "CL050581";
        /// <summary>
        /// Column label for MemoryOptimized column
        /// </summary>
        public const String _CL_MemoryOptimized = "CL052939";
        /// <summary>
        /// Column label for MultiCommitteeMode column
        /// </summary>
        public const String _CL_MultiCommitteeMode = "CL051018";
        /// <summary>
        /// Column label for OutsideAccessAllowed column
        /// </summary>
        public const String _CL_OutsideAccessAllowed = "CL050582";
        /// <summary>
        /// Column label for RecordCount_Contact column
        /// </summary>
        public const String _CL_RecordCount_Contact = "CL053117";
        /// <summary>
        /// Column label for RecordCount_ContAttrAssignment column
        /// </summary>
        public const String _CL_RecordCount_ContAttrAssignment = "CL053118";
        /// <summary>
        /// Column label for SupportCompactCreateContact column
        /// </summary>
        public const String _CL_SupportCompactCreateContact = "CL053761";
        /// <summary>
        /// Column label for SupportTrackingHoursThruRelation column
        /// </summary>
        public const String _CL_SupportTrackingHoursThruRelation = "CL052941";
        /// <summary>
        /// Column label for TwilioAccountSid column
        /// </summary>
        public const String _CL_TwilioAccountSid = "CL050680";
        /// <summary>
        /// Column label for TwilioAuthToken column
        /// </summary>
        public const String _CL_TwilioAuthToken = "CL050681";
        /// <summary>
        /// Column label for TwilioTestAccountSid column
        /// </summary>
        public const String _CL_TwilioTestAccountSid = "CL050683";
        /// <summary>
        /// Column label for UseCKEditor column
        /// </summary>
        public const String _CL_UseCKEditor = "CL051072";
        /// <summary>
        /// Column label for UseSystemDefaultPrintMargins column
        /// </summary>
        public const String _CL_UseSystemDefaultPrintMargins = "CL053298";

        /// <summary>
        /// Descriptor for AllowNonMonRedesigReattrib attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool AllowNonMonRedesigReattrib
        {
            get
            {
                // Descriptors are built lazily. The first read of the property creates and caches
                // the descriptor, and later reads return the same object. Code that reads the
                // protected field directly sees null until the property has been read once.
                if (_AllowNonMonRedesigReattrib == null)
                    _AllowNonMonRedesigReattrib = CreateDescBool(_ID_AllowNonMonRedesigReattrib, _CL_AllowNonMonRedesigReattrib, "AllowNonMonRedesigReattrib");
                return _AllowNonMonRedesigReattrib;
            }
        }

        /// <summary>
        /// Descriptor for CKEditorDelay1 attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CKEditorDelay1
        {
            get
            {
                if (_CKEditorDelay1 == null)
                    _CKEditorDelay1 = CreateDescInteger(_ID_CKEditorDelay1, _CL_CKEditorDelay1, "CKEditorDelay1");
                return _CKEditorDelay1;
            }
        }

        /// <summary>
        /// Descriptor for CKEditorDelay2 attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CKEditorDelay2
        {
            get
            {
                if (_CKEditorDelay2 == null)
                    _CKEditorDelay2 = CreateDescInteger(_ID_CKEditorDelay2, _CL_CKEditorDelay2, "CKEditorDelay2");
                return _CKEditorDelay2;
            }
        }

        /// <summary>
        /// Descriptor for CKEditorDelay3 attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CKEditorDelay3
        {
            get
            {
                if (_CKEditorDelay3 == null)
                    _CKEditorDelay3 = CreateDescInteger(_ID_CKEditorDelay3, _CL_CKEditorDelay3, "CKEditorDelay3");
                return _CKEditorDelay3;
            }
        }

        /// <summary>
        /// Descriptor for CKEditorDelay4 attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CKEditorDelay4
        {
            get
            {
                if (_CKEditorDelay4 == null)
                    _CKEditorDelay4 = CreateDescInteger(_ID_CKEditorDelay4, _CL_CKEditorDelay4, "CKEditorDelay4");
                return _CKEditorDelay4;
            }
        }

        /// <summary>
        /// Descriptor for CKEditorVersionId attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CKEditorVersionId
        {
            get
            {
                if (_CKEditorVersionId == null)
                {
                    _CKEditorVersionId = CreateDescInteger(_ID_CKEditorVersionId, _CL_CKEditorVersionId, "CKEditorVersionId");
                    // CKEditorVersionId is the only descriptor in this table marked NullAllowed.
                    // It is also the column under the foreign constraint in DefineConstraints and
                    // the left side of JoinOuter_CKEditorVersion, so a row may leave it empty.
                    _CKEditorVersionId.NullAllowed = true;
                }
                return _CKEditorVersionId;
            }
        }

        /// <summary>
        /// Descriptor for CrmTextPassword attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString CrmTextPassword
        {
            get
            {
                if (_CrmTextPassword == null)
                {
                    _CrmTextPassword = CreateDescString(_ID_CrmTextPassword, _CL_CrmTextPassword, "CrmTextPassword", 255);
                    // Marks the column for encryption when its descriptor is first built.
                    // CrmTextUserId, TwilioAccountSid, TwilioAuthToken and TwilioTestAccountSid
                    // make the same call. The EncryptionSalt descriptor is the one given to
                    // descintegerSalt.
                    _CrmTextPassword.PrepareForEncryption();
                }
                return _CrmTextPassword;
            }
        }

        /// <summary>
        /// Descriptor for CrmTextUserId attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString CrmTextUserId
        {
            get
            {
                if (_CrmTextUserId == null)
                {
                    _CrmTextUserId = CreateDescString(_ID_CrmTextUserId, _CL_CrmTextUserId, "CrmTextUserId", 255);
                    _CrmTextUserId.PrepareForEncryption();
                }
                return _CrmTextUserId;
            }
        }

        /// <summary>
        /// Descriptor for DefaultPrintMarginBottom attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DefaultPrintMarginBottom
        {
            get
            {
                if (_DefaultPrintMarginBottom == null)
                    _DefaultPrintMarginBottom = CreateDescInteger(_ID_DefaultPrintMarginBottom, _CL_DefaultPrintMarginBottom, "DefaultPrintMarginBottom");
                return _DefaultPrintMarginBottom;
            }
        }

        /// <summary>
        /// Descriptor for DefaultPrintMarginLeft attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DefaultPrintMarginLeft
        {
            get
            {
                if (_DefaultPrintMarginLeft == null)
                    _DefaultPrintMarginLeft = CreateDescInteger(_ID_DefaultPrintMarginLeft, _CL_DefaultPrintMarginLeft, "DefaultPrintMarginLeft");
                return _DefaultPrintMarginLeft;
            }
        }

        /// <summary>
        /// Descriptor for DefaultPrintMarginRight attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DefaultPrintMarginRight
        {
            get
            {
                if (_DefaultPrintMarginRight == null)
                    _DefaultPrintMarginRight = CreateDescInteger(_ID_DefaultPrintMarginRight, _CL_DefaultPrintMarginRight, "DefaultPrintMarginRight");
                return _DefaultPrintMarginRight;
            }
        }

        /// <summary>
        /// Descriptor for DefaultPrintMarginTop attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DefaultPrintMarginTop
        {
            get
            {
                if (_DefaultPrintMarginTop == null)
                    _DefaultPrintMarginTop = CreateDescInteger(_ID_DefaultPrintMarginTop, _CL_DefaultPrintMarginTop, "DefaultPrintMarginTop");
                return _DefaultPrintMarginTop;
            }
        }

        /// <summary>
        /// Descriptor for Durable attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool Durable
        {
            get
            {
                if (_Durable == null)
                    _Durable = CreateDescBool(_ID_Durable, _CL_Durable, "Durable");
                return _Durable;
            }
        }

        /// <summary>
        /// Descriptor for EncryptionSalt attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger EncryptionSalt
        {
            get
            {
                if (_EncryptionSalt == null)
                {
                    _EncryptionSalt = CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
                    // Besides caching, the first access hands this descriptor to the base class
                    // field descintegerSalt. Only this getter makes that assignment, so
                    // descintegerSalt stays unset until EncryptionSalt has been read at least once
                    // on this instance.
                    descintegerSalt = _EncryptionSalt;
                    // Hidden is set on the same first access, so the salt column is hidden from
                    // the moment its descriptor exists.
                    _EncryptionSalt.Hidden = true;
                }
                return _EncryptionSalt;
            }
        }

        /// <summary>
        /// Descriptor for ExperimentalColors attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ExperimentalColors
        {
            get
            {
                if (_ExperimentalColors == null)
                    _ExperimentalColors = CreateDescBool(_ID_ExperimentalColors, _CL_ExperimentalColors, "ExperimentalColors");
                return _ExperimentalColors;
            }
        }

        /// <summary>
        /// Descriptor for ExperimentalFonts attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ExperimentalFonts
        {
            get
            {
                if (_ExperimentalFonts == null)
                    _ExperimentalFonts = CreateDescBool(_ID_ExperimentalFonts, _CL_ExperimentalFonts, "ExperimentalFonts");
                return _ExperimentalFonts;
            }
        }

        /// <summary>
        /// Descriptor for ExperimentalMenu attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ExperimentalMenu
        {
            get
            {
                if (_ExperimentalMenu == null)
                    _ExperimentalMenu = CreateDescBool(_ID_ExperimentalMenu, _CL_ExperimentalMenu, "ExperimentalMenu");
                return _ExperimentalMenu;
            }
        }

        /// <summary>
        /// Descriptor for ExperimentalTabControl attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ExperimentalTabControl
        {
            get
            {
                if (_ExperimentalTabControl == null)
                    _ExperimentalTabControl = CreateDescBool(_ID_ExperimentalTabControl, _CL_ExperimentalTabControl, "ExperimentalTabControl");
                return _ExperimentalTabControl;
            }
        }

        /// <summary>
        /// Descriptor for HideReminders attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool HideReminders
        {
            get
            {
                if (_HideReminders == null)
                    _HideReminders = CreateDescBool(_ID_HideReminders, _CL_HideReminders, "HideReminders");
                return _HideReminders;
            }
        }

        /// <summary>
        /// Descriptor for MasterId attribute
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MasterId
        {
            get
            {
                if (_MasterId == null)
                    _MasterId = CreateDescInteger_Identity(_ID_MasterId, _CL_MasterId, "MasterId");
                return _MasterId;
            }
        }

        /// <summary>
        /// Descriptor for MemoryOptimized attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool MemoryOptimized
        {
            get
            {
                if (_MemoryOptimized == null)
                    _MemoryOptimized = CreateDescBool(_ID_MemoryOptimized, _CL_MemoryOptimized, "MemoryOptimized");
                return _MemoryOptimized;
            }
        }

        /// <summary>
        /// Descriptor for MultiCommitteeMode attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool MultiCommitteeMode
        {
            get
            {
                if (_MultiCommitteeMode == null)
                    _MultiCommitteeMode = CreateDescBool(_ID_MultiCommitteeMode, _CL_MultiCommitteeMode, "MultiCommitteeMode");
                return _MultiCommitteeMode;
            }
        }

        /// <summary>
        /// Descriptor for OutsideAccessAllowed attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool OutsideAccessAllowed
        {
            get
            {
                if (_OutsideAccessAllowed == null)
                    _OutsideAccessAllowed = CreateDescBool(_ID_OutsideAccessAllowed, _CL_OutsideAccessAllowed, "OutsideAccessAllowed");
                return _OutsideAccessAllowed;
            }
        }

        /// <summary>
        /// Descriptor for RecordCount_Contact attribute
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecordCount_Contact
        {
            get
            {
                if (_RecordCount_Contact == null)
                    _RecordCount_Contact = CreateDescInteger(_ID_RecordCount_Contact, _CL_RecordCount_Contact, "RecordCount_Contact", new ExtCore_Delegate_GetDerivation(GetDerivation_Count_Contact));
                return _RecordCount_Contact;
            }
        }

        /// <summary>
        /// Descriptor for RecordCount_ContAttrAssignment attribute
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecordCount_ContAttrAssignment
        {
            get
            {
                if (_RecordCount_ContAttrAssignment == null)
                    _RecordCount_ContAttrAssignment = CreateDescInteger(_ID_RecordCount_ContAttrAssignment, _CL_RecordCount_ContAttrAssignment, "RecordCount_ContAttrAssignment", new ExtCore_Delegate_GetDerivation(GetDerivation_Count_ContactAttributeAssignment));
                return _RecordCount_ContAttrAssignment;
            }
        }

        /// <summary>
        /// Descriptor for SupportCompactCreateContact attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool SupportCompactCreateContact
        {
            get
            {
                if (_SupportCompactCreateContact == null)
                    _SupportCompactCreateContact = CreateDescBool(_ID_SupportCompactCreateContact, _CL_SupportCompactCreateContact, "SupportCompactCreateContact");
                return _SupportCompactCreateContact;
            }
        }

        /// <summary>
        /// Descriptor for SupportTrackingHoursThruRelation attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool SupportTrackingHoursThruRelation
        {
            get
            {
                if (_SupportTrackingHoursThruRelation == null)
                    _SupportTrackingHoursThruRelation = CreateDescBool(_ID_SupportTrackingHoursThruRelation, _CL_SupportTrackingHoursThruRelation, "SupportTrackingHoursThruRelation");
                return _SupportTrackingHoursThruRelation;
            }
        }

        /// <summary>
        /// Descriptor for TrailBlazerAppDataFolder attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString TrailBlazerAppDataFolder
        {
            get
            {
                if (_TrailBlazerAppDataFolder == null)
                    _TrailBlazerAppDataFolder = CreateDescString(_ID_TrailBlazerAppDataFolder, _CL_TrailBlazerAppDataFolder, "TrailBlazerAppDataFolder", 255);
                return _TrailBlazerAppDataFolder;
            }
        }

        /// <summary>
        /// Descriptor for TwilioAccountSid attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString TwilioAccountSid
        {
            get
            {
                if (_TwilioAccountSid == null)
                {
                    _TwilioAccountSid = CreateDescString(_ID_TwilioAccountSid, _CL_TwilioAccountSid, "TwilioAccountSid", 255);
                    _TwilioAccountSid.PrepareForEncryption();
                    // EntityName ends in "SId" while the column name ends in "Sid". The two
                    // strings are set separately, so changing one does not change the other.
                    _TwilioAccountSid.EntityName = "TwilioAccountSId";
                }
                return _TwilioAccountSid;
            }
        }

        /// <summary>
        /// Descriptor for TwilioAuthToken attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString TwilioAuthToken
        {
            get
            {
                if (_TwilioAuthToken == null)
                {
                    _TwilioAuthToken = CreateDescString(_ID_TwilioAuthToken, _CL_TwilioAuthToken, "TwilioAuthToken", 255);
                    _TwilioAuthToken.PrepareForEncryption();
                }
                return _TwilioAuthToken;
            }
        }

        /// <summary>
        /// Descriptor for TwilioTestAccountSid attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString TwilioTestAccountSid
        {
            get
            {
                if (_TwilioTestAccountSid == null)
                {
                    _TwilioTestAccountSid = CreateDescString(_ID_TwilioTestAccountSid, _CL_TwilioTestAccountSid, "TwilioTestAccountSid", 255);
                    _TwilioTestAccountSid.PrepareForEncryption();
                    // Same split spelling as TwilioAccountSid: the column is
                    // "TwilioTestAccountSid" and the entity name is "TwilioTestAccountSId".
                    _TwilioTestAccountSid.EntityName = "TwilioTestAccountSId";
                }
                return _TwilioTestAccountSid;
            }
        }

        /// <summary>
        /// Descriptor for UseCKEditor attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool UseCKEditor
        {
            get
            {
                if (_UseCKEditor == null)
                    _UseCKEditor = CreateDescBool(_ID_UseCKEditor, _CL_UseCKEditor, "UseCKEditor");
                return _UseCKEditor;
            }
        }

        /// <summary>
        /// Descriptor for UseSystemDefaultPrintMargins attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool UseSystemDefaultPrintMargins
        {
            get
            {
                if (_UseSystemDefaultPrintMargins == null)
                    _UseSystemDefaultPrintMargins = CreateDescBool(_ID_UseSystemDefaultPrintMargins, _CL_UseSystemDefaultPrintMargins, "UseSystemDefaultPrintMargins");
                return _UseSystemDefaultPrintMargins;
            }
        }

        // TABLE CONSTRUCTORS

        public TrlCore_SqlTable_MasterConfig(TrlCore_Context context) :
                        base(context)
        {
            return;
        }

        /// <summary>
        /// flgSelect is passed through to the base constructor unchanged; none of the constructors
        /// add logic of their own.
        /// </summary>
        public TrlCore_SqlTable_MasterConfig(TrlCore_Context context, bool flgSelect) :
                        base(context, flgSelect)
        {
            return;
        }

        public TrlCore_SqlTable_MasterConfig(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
                        base(context, sqldatabase)
        {
            return;
        }

        public TrlCore_SqlTable_MasterConfig(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
                        base(context, sqldatabase, flgSelect)
        {
            return;
        }

        // TABLE METHODS
        #region TABLE METHODS

        /// <summary>
        /// create table fields
        /// </summary>
        public override void CreateDescriptors()
        {
            // Nothing is built here, because each descriptor is created by its property getter on
            // first access.
            return;
        }

        public override void DefineConstraints()
        {
            // The foreign target is given as table and column label strings rather than constants
            // of the referenced class, so the compiler does not check it.
            DefineConstraint_Foreign(CKEditorVersionId, "TB051181", "CL051179");

            return;
        }

        // stub to accommodate specific maintenance requirements
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
            return;
        }

        public string GetDerivation_Count_Contact()
        {
            // Each call builds a fresh voter table proxy only to borrow its FROM clause. Nothing
            // is loaded through it.
            var sqltableBase = new TrlCore_SqlTable_Voter(context);
            // Returns a parenthesised scalar subquery. For example, a FROM clause of "FROM x"
            // gives "(SELECT COUNT (*) FROM x)". The parentheses let it stand as a column
            // expression. It counts whatever rows that FROM clause yields, and no filter is added
            // here.
            return "(SELECT COUNT (*) " + (sqltableBase as TrlCore_SqlTable).GetSql_FromClause() + ")";
        }

        public string GetDerivation_Count_ContactAttributeAssignment()
        {
            var sqltableBase = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            // Same shape as GetDerivation_Count_Contact, applied to the voter attribute assignment
            // table.
            return "(SELECT COUNT (*) " + (sqltableBase as TrlCore_SqlTable).GetSql_FromClause() + ")";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties with no flags yields only public properties. Fields are requested with
            // NonPublic as well, so the protected descriptor backing fields are included. The _ID_
            // and _CL_ constants are static and are not matched by the Instance flag.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary>
        ///  standard Load method
        /// </summary>
        /// <param name="sqlconn"></param>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Load does nothing but call Load_Detail, which performs the insert.
            Load_Detail(sqlconn);
            return;
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn)
        {
            // The defaults are assigned after SqlInitialize and before SqlInsert, so the inserted
            // row carries them. Every field not named here, including the credential columns and
            // EncryptionSalt, goes into the insert as SqlInitialize left it.
            SqlInitialize();
            OutsideAccessAllowed.Data = true;
            UseCKEditor.Data = true;
            ExperimentalFonts.Data = true;
            HideReminders.Data = true;
            SupportCompactCreateContact.Data = true;
            UseSystemDefaultPrintMargins.Data = true;
            // Margins start as top 25, bottom 50, left 25, right 50, so the bottom and right
            // margins are twice the top and left. They are stored together with
            // UseSystemDefaultPrintMargins = true.
            DefaultPrintMarginTop.Data = 25;
            DefaultPrintMarginBottom.Data = 50;
            DefaultPrintMarginLeft.Data = 25;
            DefaultPrintMarginRight.Data = 50;
            // Despite its name, Load writes rather than reads: each call inserts one more master
            // row with the defaults set above, and the database assigns MasterId through the
            // identity column. Calling it when the table already holds a row adds a second one.
            SqlInsert(sqlconn);

            return;
        }

        public override void SetTableInfo()
        {
            TableName = "TB050583";
            // The table name and id share their digits: TableId 50583 gives "TB050583". The column
            // labels use the same six-digit, zero-padded form, for example _ID 57816 and
            // "CL057816".
            TableId = 50583;
            ViewName = "viewMaster";
            DisplayName = "Master";
            SymbolicName = "Master";
            TriggersSupplied = true;
            // SqlInitialize runs last, so the names and flags above are already in place when it
            // runs.
            SqlInitialize();

            return;
        }
        #endregion

        #region JOIN INNER METHODS

        #endregion

        #region JOIN OUTER METHODS

        /// <summary>
        /// This method joins a foreign extension table representing the specific table a foreign table pointer is requesting
        /// </summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("CKEditorVersionId", "CKEditorVersionId")]
        [JoinTableReference("sqlckeditorversion")]
        [JoinIdentity("Master_CKEditorVersion")]
        public TrlCore_SqlTable_CKEditorVersion JoinOuter_CKEditorVersion()
        {
            // Only one join is allowed per instance. The first call sets the reference and nothing
            // here clears it, so a second call on the same object throws ExtCore_Exception instead
            // of adding a duplicate join.
            if (sqlckeditorversion != null)
                throw new ExtCore_Exception("redundant join request");
            sqlckeditorversion = new TrlCore_SqlTable_CKEditorVersion(context);
            // Links CKEditorVersionId on this table to CKEditorVersionId on the joined table, the
            // same pair named in JoinLinkage. As an outer join, it keeps master rows whose version
            // is null or has no match, and their joined columns are left empty.
            JoinOuter(53074, sqlckeditorversion, CKEditorVersionId, sqlckeditorversion.CKEditorVersionId);
            return sqlckeditorversion;
        }
        #endregion

        #region JOIN NOMINATE METHODS
        #endregion

        #region POST METHODS

        #endregion

        #region SET DEFAULT ORDER

        #endregion

        #region SQL BUILD SELECT

        #endregion
    }
}
