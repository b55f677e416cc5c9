/*
 * Describes a SQL table of gallery documents and folders, built on the document-reference table,
 * and seeds it with a fixed folder tree. Each column is a descriptor made lazily on first access
 * to its property. The properties override the base class, so the shared document-reference shape
 * maps onto this table's own column IDs and names. SetTableInfo names the table, DefineConstraints
 * links each row's parent to another row of the same table, and Load writes the root Gallery
 * folder and then four subfolders with explicit key values.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_GalleryDocument : TrlCore_SqlTable_DocumentReference
    {
        /// <summary>
        /// Descriptor backing fields stay null until their property getter first runs; each getter
        /// creates its descriptor once and returns that same instance afterwards.
        /// </summary>
        protected ExtCore_DescBool _IsFolder;
        protected ExtCore_DescInteger _ChildCount;
        protected ExtCore_DescInteger _DocumentId;
        protected ExtCore_DescInteger _DocumentReferenceId;
        protected ExtCore_DescInteger _OwnerId;
        protected ExtCore_DescInteger _ParentDocumentReferenceId;
        protected ExtCore_DescString _Name;
        protected ExtCore_DescString _Note;
        /// <summary>
        /// Each column has a numeric ID and a column name made of CL plus that ID padded to six
        /// digits, e.g. 50153 gives CL050153.
        /// </summary>
        public const Int32 _ID_ChildCount = 50153;
        public const Int32 _ID_DocumentId = 50145;
        public const Int32 _ID_DocumentReferenceId = 50146;
        public const Int32 _ID_IsFolder = 50150;
        public const Int32 _ID_Name = 50147;
        public const Int32 _ID_Note = 50197;
        public const Int32 _ID_OwnerId = 50148;
        public const Int32 _ID_ParentDocumentReferenceId = 50149;
        public const String _CL_ChildCount = "CL050153";
        public const String _CL_DocumentId = "CL050145";
        public const String _CL_DocumentReferenceId = "CL050146";
        public const String _CL_IsFolder = "CL050150";
        public const String _CL_Name = "CL050147";
        public const String _CL_Note = "CL050197";
        public const String _CL_OwnerId = "CL050148";
        public const String _CL_ParentDocumentReferenceId = "CL050149";
        /// <summary>
        /// Static, so one metadata object is shared by every instance of this class, while the
        /// descriptor fields above belong to each instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Hides the base context with the same object cast to TrlCore_Context, so callers get the
        /// typed context without casting it themselves.
        /// </summary>
        public new TrlCore_Context context => ((TrlCore_Context)base.context);
        public override ExtCore_SqlTableStaticData StaticData => (ExtCore_SqlTableStaticData)_StaticData;

        [ColumnDescriptorAttribute]
        public override ExtCore_DescBool IsFolder
        {
            get
            {
                if (_IsFolder == null)
                {
                    _IsFolder = CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder");
                };
                return (_IsFolder);
            }
        }

        /// <summary>
        /// Virtual column: the descriptor is given the GetDerivation_ChildCount method as a
        /// derivation, so it is not a plain stored column like the others.
        /// </summary>
        [VirtualColumnDescriptorAttribute]
        public override ExtCore_DescInteger ChildCount
        {
            get
            {
                if (_ChildCount == null)
                {
                    _ChildCount = CreateDescInteger(_ID_ChildCount, _CL_ChildCount, "ChildCount", GetDerivation_ChildCount);
                };
                return (_ChildCount);
            }
        }

        [ColumnDescriptorAttribute]
        public override ExtCore_DescInteger DocumentId
        {
            get
            {
                if (_DocumentId == null)
                {
                    _DocumentId = CreateDescInteger(_ID_DocumentId, _CL_DocumentId, "DocumentId");
                    // Null is allowed here; the folder rows written by Load_Detail never assign
                    // DocumentId.
                    _DocumentId.NullAllowed = true;
                };
                return (_DocumentId);
            }
        }

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public override ExtCore_DescInteger DocumentReferenceId
        {
            get
            {
                if (_DocumentReferenceId == null)
                {
                    // Identity key: values are normally generated by the database, which is why
                    // Load turns identity insert on to write fixed folder IDs.
                    _DocumentReferenceId = CreateDescInteger_Identity(_ID_DocumentReferenceId, _CL_DocumentReferenceId, "DocumentReferenceId");
                };
                return (_DocumentReferenceId);
            }
        }

        [ColumnDescriptorAttribute]
        public override ExtCore_DescInteger OwnerId
        {
            get
            {
                if (_OwnerId == null)
                {
                    _OwnerId = CreateDescInteger(_ID_OwnerId, _CL_OwnerId, "OwnerId");
                    _OwnerId.NullAllowed = true;
                };
                return (_OwnerId);
            }
        }

        [ColumnDescriptorAttribute]
        public override ExtCore_DescInteger ParentDocumentReferenceId
        {
            get
            {
                if (_ParentDocumentReferenceId == null)
                {
                    _ParentDocumentReferenceId = CreateDescInteger(_ID_ParentDocumentReferenceId, _CL_ParentDocumentReferenceId, "ParentDocumentReferenceId");
                    // Null marks a top-level entry; Load_Detail leaves this column unassigned for
                    // the root Gallery folder, whose parent argument is 0.
                    _ParentDocumentReferenceId.NullAllowed = true;
                };
                return (_ParentDocumentReferenceId);
            }
        }

        [ColumnDescriptorAttribute]
        public override ExtCore_DescString Name
        {
            get
            {
                if (_Name == null)
                {
                    // The last argument is the length: 255 for Name here and 64000 for Note below.
                    _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                };
                return (_Name);
            }
        }

        [ColumnDescriptorAttribute]
        public override ExtCore_DescString Note
        {
            get
            {
                if (_Note == null)
                {
                    _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000);
                };
                return (_Note);
            }
        }


        public TrlCore_SqlTable_GalleryDocument(TrlCore_Context context)
                : base(context)
        {
        }

        public TrlCore_SqlTable_GalleryDocument(TrlCore_Context context, Boolean flgSelect)
                : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_GalleryDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
                : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_GalleryDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Correct has nothing to adjust for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
	    {
	    }

        /// <summary>
        /// Empty because every descriptor is created on demand by its property getter instead.
        /// </summary>
        public override void CreateDescriptors()
        {
        } // CreateDescriptors

        public override void DefineConstraints()
        {
            base.DefineConstraints();
            // Self-referencing foreign key: TB050144 is this table's own name from SetTableInfo,
            // so ParentDocumentReferenceId must match the DocumentReferenceId of another row in
            // the same table.
            DefineConstraint_Foreign(ParentDocumentReferenceId, "TB050144", _CL_DocumentReferenceId);
        } // DefineConstraints

        public override void DefineIndexes()
        {
            base.DefineIndexes();
        } // DefineIndexes

        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetType() gives the runtime type, and the flags include non-public instance fields,
            // so the protected descriptor fields are returned along with the public properties.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // The folder rows need fixed key values taken from TrlCore_Enum_DocumentFolder rather
            // than generated identities, so identity insert stays on for the whole load.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Document Folder
                Load_Detail(sqlconn, 0, (int)TrlCore_Enum_DocumentFolder.Gallery,  "Gallery");
                Load_Detail(sqlconn, (int)TrlCore_Enum_DocumentFolder.Gallery, (int)TrlCore_Enum_DocumentFolder.Audio, "Audio");
                Load_Detail(sqlconn, (int)TrlCore_Enum_DocumentFolder.Gallery, (int)TrlCore_Enum_DocumentFolder.Documents, "Documents");
                Load_Detail(sqlconn, (int)TrlCore_Enum_DocumentFolder.Gallery, (int)TrlCore_Enum_DocumentFolder.Images, "Images");
                Load_Detail(sqlconn, (int)TrlCore_Enum_DocumentFolder.Gallery, (int)TrlCore_Enum_DocumentFolder.Video, "Video");

            }
            finally
            {
                // Placed in finally so identity insert is switched off even when an insert throws.
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intParentID, int intDocumentFolderID, string strName)
        {
            // Called before each row is filled, since Load runs Load_Detail once per row on the
            // same table object.
            SqlInitialize();
            DocumentReferenceId.Data = intDocumentFolderID;
            // A parent of 0 means no parent. The column is left unassigned rather than set to 0,
            // because the foreign key would require 0 to match an existing row.
            if(intParentID != 0) ParentDocumentReferenceId.Data = intParentID;
            Name.Text = strName;
            // Every seeded row is a folder; Note, OwnerId and DocumentId are not assigned.
            IsFolder.Data = true;
            SqlInsert(sqlconn);
        }

        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
        }
        public override void SetTableInfo()
        {
            // Must stay equal to the TB050144 literal in DefineConstraints, or the parent foreign
            // key would point at a different table.
            TableName = "TB050144";
            TableId = 50144;
            ViewName = "viewGalleryDocument";
            DisplayName = "Gallery Document";
            SymbolicName = "GalleryDocument";
            TriggersSupplied = true;
            SeedValue = 10000;
            // Runs only after all the table settings above are assigned.
            SqlInitialize();
        }

    }
}
