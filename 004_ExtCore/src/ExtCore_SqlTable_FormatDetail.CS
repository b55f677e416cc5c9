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
    /// <summary>Table descriptor for FormatDetail.</summary>
    [Copyright("Copyright (c) Harborlight Civic Group, Inc.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_FormatDetail : ExtCore_SqlTable
        {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        #region Column property data
        #region Boolean property data
        protected ExtCore_DescBool _Frozen;
        protected ExtCore_DescBool _Updatable;
        protected ExtCore_DescBool _Visible;
        protected ExtCore_DescBool _WhereDateFixed;
        protected ExtCore_DescBool _Wrap;
        #endregion
        #region DateTime property data
        protected ExtCore_DescDateTime _WhereDateFrom;
        protected ExtCore_DescDateTime _WhereDateTo;
        #endregion
        #region Integer property data
        protected ExtCore_DescInteger _AttributeId;
        protected ExtCore_DescInteger _AttributeSubType;
        protected ExtCore_DescInteger _ColumnId;
        protected ExtCore_DescInteger _ColumnType;
        protected ExtCore_DescInteger _ElectionId;
        protected ExtCore_DescInteger _FormatCode;
        protected ExtCore_DescInteger _FormatDetailId;
        protected ExtCore_DescInteger _FormatHeaderId;
        protected ExtCore_DescInteger _GroupTableId;
        protected ExtCore_DescInteger _Sequence;
        protected ExtCore_DescInteger _WhereCommitteeId;
        protected ExtCore_DescInteger _WhereDateSelection;
        protected ExtCore_DescInteger _WhereElectionId;
        protected ExtCore_DescInteger _WhereEmailCampaignId;
        protected ExtCore_DescInteger _WhereEventId;
        protected ExtCore_DescInteger _Width;
        #endregion
        #region String property data
        protected ExtCore_DescString _Derivation;
        protected ExtCore_DescString _FormatString;
        protected ExtCore_DescString _Heading;
        protected ExtCore_DescString _JoinPath;
        protected ExtCore_DescString _WhereSQL;
        #endregion

        #region ColumnId constants
        public const Int32 _ID_AttributeId = 43658;
        public const Int32 _ID_AttributeSubType = 48631;
        public const Int32 _ID_ColumnId = 43631;
        public const Int32 _ID_ColumnType = 43656;
        public const Int32 _ID_Derivation = 52757;
        public const Int32 _ID_ElectionId = 54277;
        public const Int32 _ID_FormatCode = 43633;
        public const Int32 _ID_FormatDetailId = 43626;
        public const Int32 _ID_FormatHeaderId = 43627;
        public const Int32 _ID_FormatString = 43639;
        public const Int32 _ID_Frozen = 43642;
        public const Int32 _ID_GroupTableId = 43657;
        public const Int32 _ID_Heading = 43628;
        public const Int32 _ID_JoinPath = 43965;
        public const Int32 _ID_Sequence = 43630;
        public const Int32 _ID_Updatable = 43629;
        public const Int32 _ID_Visible = 43641;
        public const Int32 _ID_WhereCommitteeId = 49024;
        public const Int32 _ID_WhereDateFixed = 54006;
        public const Int32 _ID_WhereDateFrom = 49027;
        public const Int32 _ID_WhereDateSelection = 49935;
        public const Int32 _ID_WhereDateTo = 49028;
        public const Int32 _ID_WhereElectionId = 49025;
        public const Int32 _ID_WhereEmailCampaignId = 51106;
        public const Int32 _ID_WhereEventId = 49026;
        public const Int32 _ID_WhereSQL = 49023;
        public const Int32 _ID_Width = 43632;
        public const Int32 _ID_Wrap = 52883;
        #endregion

        #region ColumnName values
        public const String _CL_AttributeId = "CL043658";
        public const String _CL_AttributeSubType = "CL048631";
        public const String _CL_ColumnId = "CL043631";
        public const String _CL_ColumnType = "CL043656";
        public const String _CL_Derivation = "CL052757";
        public const String _CL_ElectionId = "CL054277";
        public const String _CL_FormatCode = "CL043633";
        public const String _CL_FormatDetailId = "CL043626";
        public const String _CL_FormatHeaderId = "CL043627";
        public const String _CL_FormatString = "CL043639";
        public const String _CL_Frozen = "CL043642";
        public const String _CL_GroupTableId = "CL043657";
        public const String _CL_Heading = "CL043628";
        public const String _CL_JoinPath = "CL043965";
        public const String _CL_Sequence = "CL043630";
        public const String _CL_Updatable = "CL043629";
        public const String _CL_Visible = "CL043641";
        public const String _CL_WhereCommitteeId = "CL049024";
        public const String _CL_WhereDateFixed = "CL054006";
        public const String _CL_WhereDateFrom = "CL049027";
        public const String _CL_WhereDateSelection = "CL049935";
        public const String _CL_WhereDateTo = "CL049028";
        public const String _CL_WhereElectionId = "CL049025";
        public const String _CL_WhereEmailCampaignId = "CL051106";
        public const String _CL_WhereEventId = "CL049026";
        public const String _CL_WhereSQL = "CL049023";
        public const String _CL_Width = "CL043632";
        public const String _CL_Wrap = "CL052883";
        #endregion
        #endregion

        #region Table information
        /// <summary>Returns the static data shared by all instances of this table.</summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #region Boolean properties
        [ColumnDescriptor]
        public ExtCore_DescBool Frozen
            {
            get
                {
                if (_Frozen == null)
                    _Frozen = CreateDescBool (_ID_Frozen, _CL_Frozen, "Frozen");
                    
                return _Frozen;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescBool Updatable
            {
            get
                {
                if (_Updatable == null)
                    _Updatable = CreateDescBool (_ID_Updatable, _CL_Updatable, "Updatable");
                    
                return _Updatable;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescBool Visible
            {
            get
                {
                if (_Visible == null)
                    _Visible = CreateDescBool (_ID_Visible, _CL_Visible, "Visible");
                    
                return _Visible;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescBool WhereDateFixed
            {
            get
                {
                if (_WhereDateFixed == null)
                    {
                    _WhereDateFixed = CreateDescBool (_ID_WhereDateFixed, _CL_WhereDateFixed, "WhereDateFixed");
                    _WhereDateFixed.SkipWhenCreatingSqlBuilder = true;
                    }
                    
                return _WhereDateFixed;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescBool Wrap
            {
            get
                {
                if (_Wrap == null)
                    _Wrap = CreateDescBool (_ID_Wrap, _CL_Wrap, "Wrap");
                    
                return _Wrap;
                }
            }
        #endregion

        #region DateTime properties
        [ColumnDescriptor]
        public ExtCore_DescDateTime WhereDateFrom
            {
            get
                {
                if (_WhereDateFrom == null)
                    _WhereDateFrom = CreateDescDateTime (_ID_WhereDateFrom, _CL_WhereDateFrom, "WhereDateFrom");
                    
                return _WhereDateFrom;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescDateTime WhereDateTo
            {
            get
                {
                if (_WhereDateTo == null)
                    _WhereDateTo = CreateDescDateTime (_ID_WhereDateTo, _CL_WhereDateTo, "WhereDateTo");
                    
                return _WhereDateTo;
                }
            }
        #endregion

        #region Integer properties
        [ColumnDescriptor]
        public ExtCore_DescInteger AttributeId
            {
            get
                {
                if (_AttributeId == null)
                    {
                    _AttributeId = CreateDescInteger (_ID_AttributeId, _CL_AttributeId, "AttributeId", true);
                    _AttributeId.NullAllowed = true;
                    }
                    
                return _AttributeId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger AttributeSubType
            {
            get
                {
                if (_AttributeSubType == null)
                    {
                    _AttributeSubType = CreateDescInteger (_ID_AttributeSubType, _CL_AttributeSubType, "AttributeSubType", true);
                    _AttributeSubType.Size = 1;
                    }
                    
                return _AttributeSubType;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger ColumnId
            {
            get
                {
                if (_ColumnId == null)
                    _ColumnId = CreateDescInteger (_ID_ColumnId, _CL_ColumnId, "ColumnId", true);
                    
                return _ColumnId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger ColumnType
            {
            get
                {
                if (_ColumnType == null)
                    _ColumnType = CreateDescInteger (_ID_ColumnType, _CL_ColumnType, "ColumnType");
                    
                return _ColumnType;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId
            {
            get
                {
                if (_ElectionId == null)
                    {
                    _ElectionId = CreateDescInteger (_ID_ElectionId, _CL_ElectionId, "ElectionId");
                    _ElectionId.NullAllowed = true;
                    }
                    
                return _ElectionId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger FormatCode
            {
            get
                {
                if (_FormatCode == null)
                    _FormatCode = CreateDescInteger (_ID_FormatCode, _CL_FormatCode, "FormatCode");
                    
                return _FormatCode;
                }
            }
        
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger FormatDetailId
            {
            get
                {
                if (_FormatDetailId == null)
                    _FormatDetailId = CreateDescInteger_Identity (_ID_FormatDetailId, _CL_FormatDetailId, "FormatDetailId");
                    
                return _FormatDetailId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger FormatHeaderId
            {
            get
                {
                if (_FormatHeaderId == null)
                    _FormatHeaderId = CreateDescInteger (_ID_FormatHeaderId, _CL_FormatHeaderId, "FormatHeaderId");
                    
                return _FormatHeaderId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger GroupTableId
            {
            get
                {
                if (_GroupTableId == null)
                    _GroupTableId = CreateDescInteger (_ID_GroupTableId, _CL_GroupTableId, "GroupTableId", true);
                    
                return _GroupTableId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger Sequence
            {
            get
                {
                if (_Sequence == null)
                    _Sequence = CreateDescInteger (_ID_Sequence, _CL_Sequence, "Sequence", true);
                    
                return _Sequence;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger WhereCommitteeId
            {
            get
                {
                if (_WhereCommitteeId == null)
                    {
                    _WhereCommitteeId = CreateDescInteger (_ID_WhereCommitteeId, _CL_WhereCommitteeId, "WhereCommitteeId");
                    _WhereCommitteeId.NullAllowed = true;
                    }
                    
                return _WhereCommitteeId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger WhereDateSelection
            {
            get
                {
                if (_WhereDateSelection == null)
                    _WhereDateSelection = CreateDescInteger (_ID_WhereDateSelection, _CL_WhereDateSelection, "WhereDateSelection");
                    
                return _WhereDateSelection;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger WhereElectionId
            {
            get
                {
                if (_WhereElectionId == null)
                    {
                    _WhereElectionId = CreateDescInteger (_ID_WhereElectionId, _CL_WhereElectionId, "WhereElectionId");
                    _WhereElectionId.NullAllowed = true;
                    }
                    
                return _WhereElectionId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger WhereEmailCampaignId
            {
            get
                {
                if (_WhereEmailCampaignId == null)
                    {
                    _WhereEmailCampaignId = CreateDescInteger (_ID_WhereEmailCampaignId, _CL_WhereEmailCampaignId, "WhereEmailCampaignId");
                    _WhereEmailCampaignId.NullAllowed = true;
                    }
                    
                return _WhereEmailCampaignId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger WhereEventId
            {
            get
                {
                if (_WhereEventId == null)
                    {
                    _WhereEventId = CreateDescInteger (_ID_WhereEventId, _CL_WhereEventId, "WhereEventId");
                    _WhereEventId.NullAllowed = true;
                    }
                    
                return _WhereEventId;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescInteger Width
            {
            get
                {
                if (_Width == null)
                    _Width = CreateDescInteger (_ID_Width, _CL_Width, "Width");
                    
                return _Width;
                }
            }
        #endregion

        #region String properties
        [ColumnDescriptor]
        public ExtCore_DescString Derivation
            {
            get
                {
                if (_Derivation == null)
                    _Derivation = CreateDescString (_ID_Derivation, _CL_Derivation, "Derivation", 1000000);
                    
                return _Derivation;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescString FormatString
            {
            get
                {
                if (_FormatString == null)
                    _FormatString = CreateDescString (_ID_FormatString, _CL_FormatString, "FormatString", 255);
                    
                return _FormatString;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescString Heading
            {
            get
                {
                if (_Heading == null)
                    _Heading = CreateDescString (_ID_Heading, _CL_Heading, "Heading", 255);
                    
                return _Heading;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescString JoinPath
            {
            get
                {
                if (_JoinPath == null)
                    _JoinPath = CreateDescString (_ID_JoinPath, _CL_JoinPath, "JoinPath", 255);
                    
                return _JoinPath;
                }
            }
        
        [ColumnDescriptor]
        public ExtCore_DescString WhereSQL
            {
            get
                {
                if (_WhereSQL == null)
                    _WhereSQL = CreateDescString (_ID_WhereSQL, _CL_WhereSQL, "WhereSQL", 1000000);
                    
                return _WhereSQL;
                }
            }
        #endregion
        #endregion

        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        public ExtCore_Context context { get { return base.context; } }






        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

        public ExtCore_SqlTable_FormatHeader sqlformatheader;

        #region Constructors
        
        public ExtCore_SqlTable_FormatDetail (ExtCore_Context context) : base (context)
            {
            }
        
        public ExtCore_SqlTable_FormatDetail (ExtCore_Context context, Boolean flgSelect) : base (context, flgSelect)
            {
            }
        
        public ExtCore_SqlTable_FormatDetail (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
            {
            }
        
        public ExtCore_SqlTable_FormatDetail (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase,
                                   Boolean flgSelect) : base (context, sqldatabase, flgSelect)
            {
            }
        #endregion





        #region Object methods

        #region Methods
        public override void Correct (ExtCore_SqlConn sqlconn)
            {
            }

        public override void CreateDescriptors ()
            {
            }

        public override void DefineConstraints ()
            {
            DefineConstraint_Unique (FormatHeaderId, JoinPath, ColumnId, GroupTableId, AttributeId);
            DefineConstraint_Foreign (FormatHeaderId, ExtCore_TableNames.FormatHeader, ExtCore_SqlTable_FormatHeader._CL_FormatHeaderId);
            DefineConstraint_Foreign (AttributeId, "TB043303", "CL043300");
            if (DefineApplicationSpecificConstraints != null) DefineApplicationSpecificConstraints (this);             // Handle app-specific
            }

        public override void DefineIndexes ()
            {
            DefineIndex (FormatHeaderId, Sequence, FormatDetailId);
            DefineIndex_FilteredOnNonNull (AttributeId);
            }

        /// <summary>Deletes FormatDetail rows for a given FormatHeader.</summary>
        public void DeleteRowsForHeader (ExtCore_SqlConn sqlconn, Int32 intFormatHeaderID)
            {
            AltWhere (FormatHeaderId, "=", intFormatHeaderID);
            SqlDelete (sqlconn);
            }

        /// <summary>Get list of cross-referenced tables joined to the base table.
        /// Each table in the list represents a join operator record.
        /// If the base table is Voter, the first item in the list
        /// represents a query such as 
        /// "select * from Voter inner or outer join CrossReferench101 on ..."</summary>
        public ExtCore_ArrayList GetJoinList()
            {
            ExtCore_ArrayList sqltablelist = new ExtCore_ArrayList (context);

            if (JoinPath.Text.Length == 0) return sqltablelist;                                                                 // No joins?  Map to empty list

            foreach (String str in JoinPath.Text.Split ('/'))
                {
                Int32 X = (Int32) Int32.Parse (str);
                sqltablelist.Add (X);
                }

            return sqltablelist;
            }

        /// <summary>Get reflection information (classes defined and fields defined);
        /// invoked when table initialized.</summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) 
                GetReflectionInfo () => (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));





        #region register

        #region RegisterRelatedTables
        [AutoUpdate]
        public override void RegisterRelatedTables()
            {
            }
        #endregion

        #region RegisterTableReferences
        [AutoUpdate]
        public override void RegisterTableReferences()
            {
            }
        #endregion

        #region RegisterViewModels
        [AutoUpdate]
        public override void RegisterViewModels()
            {
            }
        #endregion
        #endregion






        #region Join methods

        #region Join_FormatHeader

        /// <summary>Creates a join reference to FormatHeader.</summary>
        [JoinInner]
        [JoinLinkage ("FormatHeaderId", "FormatHeaderId")]
        [JoinTableReference ("sqlformatheader")]
        [JoinIdentity ("FormatDetail_FormatHeader")]
        public ExtCore_SqlTable_FormatHeader Join_FormatHeader ()
            {
            if (sqlformatheader != null)
                throw new ExtCore_Exception ("redundant join request");

            sqlformatheader = new ExtCore_SqlTable_FormatHeader (context);
            Join (47114, sqlformatheader, FormatHeaderId, sqlformatheader.FormatHeaderId);
            return sqlformatheader;
            }
        #endregion

        #endregion
        #endregion

        #region Methods

        /// <summary>Selects rows for a format header ID (parent row).</summary>
        public String SelectRowsForHeader(ExtCore_SqlParm sqlparmFormatHeaderId)
            {
            Where (FormatHeaderId, "=", sqlparmFormatHeaderId);
            strOrder = _CL_Sequence;
            SetSqlSelect();
            return strSql;
            }

        /// <summary>Sets the "native" sort order of the table; this sets the order attribute(s) which are 
        /// automatically applied, absent a specification otherwise</summary>
        public override  void SetDefaultOrder()
            {
            SetOrder (FormatHeaderId, Sequence, FormatDetailId);
            }

        /// <summary>Set the instance-specific parameters of the SQL table (names, ID)</summary>
        public override void SetTableInfo ()
            {
            TableName        = ExtCore_TableNames.FormatDetail;
            TableId          = 43619;
            ViewName         = "viewFormatDetail";
            SymbolicName     = "FormatDetail";
            DisplayName      = "Format Detail";
            TriggersSupplied = true;
            SkipExport       = true;
            SqlInitialize();
            }
        #endregion
        #endregion
        }
    }
