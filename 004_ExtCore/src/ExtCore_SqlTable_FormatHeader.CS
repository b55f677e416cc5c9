using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>Database table operations</summary>
namespace ExtCore
    {
    /// <summary>Table descriptor for FormatHeader.</summary>
    [Copyright("Copyright (c) Harborlight Civic Group, Inc.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_FormatHeader : ExtCore_SqlTable
        {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

        #region Column Property Data
        #region Boolean property data
        protected ExtCore_DescBool _GlobalDefault;
        #endregion
        #region DateTime property data
        protected ExtCore_DescDateTime _DateCreated;
        #endregion
        #region Integer property data
        protected ExtCore_DescInteger _CreateUserId;
        protected ExtCore_DescInteger _FormatHeaderId;
        protected ExtCore_DescInteger _LocationId;
        protected ExtCore_DescInteger _OwnerTableId;
        protected ExtCore_DescInteger _UseCount;
        #endregion
        #region String property data
        protected ExtCore_DescString _Name;
        protected ExtCore_DescString _SelectLink;
        #endregion

        #region ColumnId Constants
        public const Int32 _ID_CreateUserId = 43625;
        public const Int32 _ID_DateCreated = 43624;
        public const Int32 _ID_FormatHeaderId = 43621;
        public const Int32 _ID_GlobalDefault = 51486;
        public const Int32 _ID_LocationId = 50495;
        public const Int32 _ID_Name = 43623;
        public const Int32 _ID_OwnerTableId = 43622;
        public const Int32 _ID_SelectLink = 51518;
        public const Int32 _ID_UseCount = 51487;
        #endregion

        #region ColumnName Values
        public const String _CL_CreateUserId = "CL043625";
        public const String _CL_DateCreated = "CL043624";
        public const String _CL_FormatHeaderId = "CL043621";
        public const String _CL_GlobalDefault = "CL051486";
        public const String _CL_LocationId = "CL050495";
        public const String _CL_Name = "CL043623";
        public const String _CL_OwnerTableId = "CL043622";
        public const String _CL_SelectLink = "CL051518";
        public const String _CL_UseCount = "CL051487";
        #endregion
        #endregion

        #region Constructors
        public ExtCore_SqlTable_FormatHeader (ExtCore_Context context) : base (context)
            {
            }
        
        public ExtCore_SqlTable_FormatHeader (ExtCore_Context context, bool flgSelect)
        : base (context, flgSelect)
            {
            }

        public ExtCore_SqlTable_FormatHeader (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
        : base (context, sqldatabase)
            {
            }

        public ExtCore_SqlTable_FormatHeader (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        : base (context, sqldatabase, flgSelect)
            {
            }
          #endregion


        #region Table information

        /// <summary>Returns the context value.</summary>
        public ExtCore_Context context { get { return base.context; } }

        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        /// <summary>Returns the static data shared by all instances of this table.</summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #region Boolean properties
        [VirtualColumnDescriptor]
        public ExtCore_DescBool GlobalDefault
            {
            get
                {
                if (_GlobalDefault == null)
                    _GlobalDefault = CreateDescBool (_ID_GlobalDefault, _CL_GlobalDefault, "GlobalDefault", GetDerivation_GlobalDefault);
                    
                return _GlobalDefault;
                }
            }
        #endregion

        #region DateTime properties
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
            {
            get
                {
                if (_DateCreated == null)
                    _DateCreated = CreateDescDateTime (_ID_DateCreated, _CL_DateCreated, "DateCreated");
                    
                return _DateCreated;
                }
            }
        #endregion

        #region Integer properties
        [ColumnDescriptor]
        public ExtCore_DescInteger CreateUserId
            {
            get
                {
                if (_CreateUserId == null)
                    _CreateUserId = CreateDescInteger (_ID_CreateUserId, _CL_CreateUserId, "CreateUserId");
                    
                return _CreateUserId;
                }
            }
        
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger FormatHeaderId
            {
            get
                {
                if (_FormatHeaderId == null)
                    _FormatHeaderId = CreateDescInteger_Identity (_ID_FormatHeaderId, _CL_FormatHeaderId, "FormatHeaderId");
                    
                return _FormatHeaderId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger LocationId
            {
            get
                {
                if (_LocationId == null)
                    _LocationId = CreateDescInteger (_ID_LocationId, _CL_LocationId, "LocationId");
                    
                return _LocationId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger OwnerTableId
            {
            get
                {
                if (_OwnerTableId == null)
                    _OwnerTableId = CreateDescInteger (_ID_OwnerTableId, _CL_OwnerTableId, "OwnerTableId");
                    
                return _OwnerTableId;
                }
            }
        
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger UseCount
            {
            get
                {
                if (_UseCount == null)
                    _UseCount = CreateDescInteger (_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount);
                    
                return _UseCount;
                }
            }
        #endregion

        #region String properties
        [ColumnDescriptor]
        public ExtCore_DescString Name
            {
            get
                {
                if (_Name == null)
                    _Name = CreateDescString (_ID_Name, _CL_Name, "Name", 255);
                    
                return _Name;
                }
            }
        
        [VirtualColumnDescriptor]
        public ExtCore_DescString SelectLink
            {
            get
                {
                if (_SelectLink == null)
                    {
                    _SelectLink = CreateDescString (_ID_SelectLink, _CL_SelectLink, "SelectLink", 255);
                    _SelectLink.Derivation = "('select')";
                    }
                    
                return _SelectLink;
                }
            }
        #endregion
        #endregion




        #region Methods

        #region Table Creation Methods
        public override void Correct (ExtCore_SqlConn sqlconn)
            {
            }

        /// <summary>Creates all column descriptors.</summary>
        public override void CreateDescriptors()
            {
            }

        /// <summary>Creates the table extension associated with this instance.</summary>
        public override void CreateTableExtension ()
            {
            if (_TableExtension == null)
                context.@global.TableExtensions.GetInstance_FormatHeader (this);
            }

        /// <summary>Defines constraints for the table.</summary>
        public override void DefineConstraints()
            {
            DefineConstraint_Foreign (CreateUserId, ExtCore_TableNames.User, "CL011072");
            DefineConstraint_Unique (OwnerTableId, LocationId, Name);
            }

        /// <summary>Defines indexes for the table.</summary>
        public override void DefineIndexes()
            {
            DefineIndex (OwnerTableId, LocationId, Name, FormatHeaderId);
            }
        #endregion

        #region Get Derivation Methods
        /// <summary>Returns the SQL query string to evaluate the GlobalDefault virtual column.</summary>
        public String GetDerivation_GlobalDefault()
            {
            String strRelation = StringFromRelation (context, FormatHeaderId, "=", "CL051483", false);
            strRelation = StringFromNullAnd (context, strRelation, "CL051481");

            String strExists = StringFromExists (context, ExtCore_TableNames.FormatDefault, strRelation);
            return "(CASE WHEN " + strExists + " THEN 1 ELSE 0 END)";
            }

        /// <summary>Returns the SQL query string to evaluate the UseCount virtual column.</summary>
        public String GetDerivation_UseCount()
            {
            String strRelation = StringFromRelation (context, FormatHeaderId, "=", "CL051483", false);

            return "(SELECT COUNT (*) FROM " + ExtCore_TableNames.FormatDefault + " WHERE " + strRelation + ")";
            }
        #endregion

        /// <summary>Gets a description for a row.</summary>
        public override String GetDescription()
            {
            return Name.Text + " [" + FormatHeaderId.Data.ToString() + "]";
            }

        /// <summary>Get reflection information (classes defined and fields defined);
        /// invoked when table initialized.</summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) 
                GetReflectionInfo () => (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));


        /// <summary>Loads rows in the table for a table.</summary>
        public void LoadRowsForTable(ExtCore_SqlConn sqlconn, Int32 intTableID)
            {
            AltWhere(OwnerTableId, "=", intTableID);
            strOrder = _CL_Name;
            SqlLoad(sqlconn);
            }

        /// <summary>Reads a row from an owner table ID, a location ID, and a name.
        /// The 'count' value present in the base-class reader method is returned.</summary>
        public Int32 ReadConditional(ExtCore_SqlConn sqlconn, Int32 intTableID, Int32 intLocationId, String strName)
            {
            AltWhere (OwnerTableId, "=", intTableID);
            AltWhereAnd (LocationId, "=", intLocationId);
            AltWhereAnd (Name, "=", strName);
            return SqlReadConditional (sqlconn);
            }

        #region register
        [AutoUpdate]
        public override void RegisterRelatedTables()
            {
            }

        [AutoUpdate]
        public override void RegisterTableReferences()
            {
            }

        [AutoUpdate]
        public override void RegisterViewModels()
            {
            }
        #endregion

        /// <summary>Set the instance-specific parameters of the SQL table (names, ID)</summary>
        public override void SetTableInfo ()
            {
            TableName        = ExtCore_TableNames.FormatHeader;
            TableId          = 43618;
            ViewName         = "viewFormatHeader";
            SymbolicName     = "FormatHeader";
            DisplayName      = "Format Header";
            TriggersSupplied = true;
            SkipExport       = true;
            SqlInitialize();
            }
        #endregion
        }
    }
