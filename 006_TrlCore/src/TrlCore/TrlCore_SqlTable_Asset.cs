/*
 * Describes the Asset table: fourteen lazily built column descriptors, an identity AssetId, three
 * nullable integer columns under foreign constraints, and table settings that register the
 * "License" database. Each of the three JoinOuter_ methods creates a related table object on the
 * same context, stores it in a public field and registers an outer join on the shared key column.
 * Because that stored field marks the join as done, each join can be requested only once per
 * instance. JoinSearchTables requests all three joins, and SetDefaultOrder sorts by Description
 * and then AssetId.
 */
using ExtCore;
using System;

namespace TrlCore
{
	/// <summary>
	/// Defines SQL table 'Asset'
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_Asset : TrlCore_SqlTable 
	{
        /// <summary>
        /// Each of these stays null until its JoinOuter_ method runs. A non-null value makes a
        /// second request for the same join throw.
        /// </summary>
        public TrlCore_SqlTable_AssetType sqlassettype;
        public TrlCore_SqlTable_AssetLocation sqlassetlocation;
        public TrlCore_SqlTable_AssetNetwork sqlassetnetwork;
        /// <summary>
        /// Passes through to base.context, typed as TrlCore_Context. The join methods use it to
        /// build the related tables.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// A single static object per class, shared by all Asset instances and returned by
        /// StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        #region Column descriptors
        /// <summary>
        /// Backing fields for the column properties. Each is null until its property is first read.
        /// </summary>
        protected ExtCore_DescDateTime _DateAcquired; // TB050542:50548
        protected ExtCore_DescDateTime _DateDisposed; // TB050542:52814
        protected ExtCore_DescDateTime _ServiceContractEndDate; // TB050542:51536
        protected ExtCore_DescInteger _AssetId; // TB050542:50543
        protected ExtCore_DescInteger _AssetLocationId; // TB050542:50558
        protected ExtCore_DescInteger _AssetNetworkId; // TB050542:50648
        protected ExtCore_DescInteger _AssetTypeId; // TB050542:50559
        protected ExtCore_DescString _ComputerName; // TB050542:50568
        protected ExtCore_DescString _Description; // TB050542:50544
        protected ExtCore_DescString _IPAddress; // TB050542:50547
        protected ExtCore_DescString _Note; // TB050542:50545
        protected ExtCore_DescString _SerialNumber; // TB050542:50546
        protected ExtCore_DescString _ServiceContractType; // TB050542:51537
        protected ExtCore_DescString _ServiceTag; // TB050542:51538

        /// <summary>
        /// Column numbers. The matching _CL_ code is "CL" plus the number padded to six digits, so
        /// 50548 pairs with "CL050548" and 52814 with "CL052814".
        /// </summary>
        public const int _ID_DateAcquired = 50548; // TB050542:50548
        public const int _ID_DateDisposed = 52814; // TB050542:52814
        public const int _ID_ServiceContractEndDate = 51536; // TB050542:51536
        public const int _ID_AssetId = 50543; // TB050542:50543
        public const int _ID_AssetLocationId = 50558; // TB050542:50558
        public const int _ID_AssetNetworkId = 50648; // TB050542:50648
        public const int _ID_AssetTypeId = 50559; // TB050542:50559
        public const int _ID_ComputerName = 50568; // TB050542:50568
        public const int _ID_Description = 50544; // TB050542:50544
        public const int _ID_IPAddress = 50547; // TB050542:50547
        public const int _ID_Note = 50545; // TB050542:50545
        public const int _ID_SerialNumber = 50546; // TB050542:50546
        public const int _ID_ServiceContractType = 51537; // TB050542:51537
        public const int _ID_ServiceTag = 51538; // TB050542:51538

        public const string _CL_DateAcquired = "CL050548"; 
        public const string _CL_DateDisposed = "CL052814"; 
        public const string _CL_ServiceContractEndDate = "CL051536"; 
        public const string _CL_AssetId = "CL050543"; 
        public const string _CL_AssetLocationId = "CL050558"; 
        public const string _CL_AssetNetworkId = "CL050648"; 
        public const string _CL_AssetTypeId = "CL050559"; 
        public const string _CL_ComputerName = "CL050568"; 
        public const string _CL_Description = "CL050544"; 
        public const string _CL_IPAddress = "CL050547"; 
        public const string _CL_Note = "CL050545"; 
        public const string _CL_SerialNumber = "CL050546"; 
        public const string _CL_ServiceContractType = "CL051537"; 
        public const string _CL_ServiceTag = "CL051538"; 

        /// <summary>
        /// TB050542:50548: 'DateAcquired'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateAcquired
        {
            // Built on first read from number, code and column name, then cached; every column
            // property below repeats this pattern.
            get
            {
                if (_DateAcquired == null)
                    _DateAcquired =
                        CreateDescDateTime(_ID_DateAcquired, _CL_DateAcquired, "DateAcquired");
                return _DateAcquired;
            }
        }
        /// <summary>
        /// TB050542:52814: 'DateDisposed'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateDisposed
        {
            get
            {
                if (_DateDisposed == null)
                    _DateDisposed =
                        CreateDescDateTime(_ID_DateDisposed, _CL_DateDisposed, "DateDisposed");
                return _DateDisposed;
            }
        }
        /// <summary>
        /// TB050542:51536: 'ServiceContractEndDate'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime ServiceContractEndDate
        {
            get
            {
                if (_ServiceContractEndDate == null)
                    _ServiceContractEndDate =
                        CreateDescDateTime(_ID_ServiceContractEndDate, _CL_ServiceContractEndDate, "ServiceContractEndDate");
                return _ServiceContractEndDate;
            }
        }
        /// <summary>
        /// TB050542:50543: 'AssetId'
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger AssetId
        {
            get
            {
                // AssetId is the only identity column of this table, and it carries the
                // IdentityKey attribute.
                if (_AssetId == null)
                    _AssetId =
                        CreateDescInteger_Identity(_ID_AssetId, _CL_AssetId, "AssetId");
                return _AssetId;
            }
        }
        /// <summary>
        /// TB050542:50558: 'AssetLocationId'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger AssetLocationId
        {
            get
            {
                if (_AssetLocationId == null)
                {
                    // NullAllowed is set right after creation and only then, so the cached
                    // descriptor always carries it.
                    _AssetLocationId =
                        CreateDescInteger(_ID_AssetLocationId, _CL_AssetLocationId, "AssetLocationId");
                    // The column accepts null, so an asset can have no location; the outer join to
                    // AssetLocation is declared for it.
                    _AssetLocationId.NullAllowed = true;
                }
                return _AssetLocationId;
            }
        }
        /// <summary>
        /// TB050542:50648: 'AssetNetworkId'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger AssetNetworkId
        {
            get
            {
                if (_AssetNetworkId == null)
                {
                    _AssetNetworkId =
                        CreateDescInteger(_ID_AssetNetworkId, _CL_AssetNetworkId, "AssetNetworkId");
                    // Nullable, like AssetLocationId, so an asset need not belong to a network.
                    _AssetNetworkId.NullAllowed = true;
                }
                return _AssetNetworkId;
            }
        }
        /// <summary>
        /// TB050542:50559: 'AssetTypeId'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger AssetTypeId
        {
            get
            {
                if (_AssetTypeId == null)
                {
                    _AssetTypeId =
                        CreateDescInteger(_ID_AssetTypeId, _CL_AssetTypeId, "AssetTypeId");
                    // Nullable as well, so an asset need not have a type.
                    _AssetTypeId.NullAllowed = true;
                }
                return _AssetTypeId;
            }
        }
        /// <summary>
        /// TB050542:50568: 'ComputerName'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ComputerName
        {
            get
            {
                if (_ComputerName == null)
                    _ComputerName =
                        CreateDescString(_ID_ComputerName, _CL_ComputerName, "ComputerName", 255);
                return _ComputerName;
            }
        }
        /// <summary>
        /// TB050542:50544: 'Description'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                    _Description =
                        CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                return _Description;
            }
        }
        /// <summary>
        /// TB050542:50547: 'IPAddress'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString IPAddress
        {
            get
            {
                if (_IPAddress == null)
                    _IPAddress =
                        CreateDescString(_ID_IPAddress, _CL_IPAddress, "IPAddress", 255);
                return _IPAddress;
            }
        }
        /// <summary>
        /// TB050542:50545: 'Note'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Note
        {
            get
            {
                if (_Note == null)
                    _Note =
                        CreateDescString(_ID_Note, _CL_Note, "Note", 64000);
                return _Note;
            }
        }
        /// <summary>
        /// TB050542:50546: 'SerialNumber'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString SerialNumber
        {
            get
            {
                if (_SerialNumber == null)
                    _SerialNumber =
                        CreateDescString(_ID_SerialNumber, _CL_SerialNumber, "SerialNumber", 255);
                return _SerialNumber;
            }
        }
        /// <summary>
        /// TB050542:51537: 'ServiceContractType'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ServiceContractType
        {
            get
            {
                if (_ServiceContractType == null)
                    _ServiceContractType =
                        CreateDescString(_ID_ServiceContractType, _CL_ServiceContractType, "ServiceContractType", 255);
                return _ServiceContractType;
            }
        }
        /// <summary>
        /// TB050542:51538: 'ServiceTag'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ServiceTag
        {
            get
            {
                if (_ServiceTag == null)
                    _ServiceTag =
                        CreateDescString(_ID_ServiceTag, _CL_ServiceTag, "ServiceTag", 255);
                return _ServiceTag;
            }
        }
        #endregion
        #region Constructors

        public TrlCore_SqlTable_Asset(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_Asset(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        { }
        public TrlCore_SqlTable_Asset(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        { }
        public TrlCore_SqlTable_Asset(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        { }
        #endregion
        #region Virtual methods
        /// <summary>
        /// Does nothing, because the descriptors are created lazily by their properties.
        /// </summary>
        public override void CreateDescriptors()
        {
            return;
        }
        public override void CreateTableExtension()
        {
            // Only requests an extension when _TableExtension is still null, and passes this table
            // to the global TableExtensions.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_Asset(this);
        }
        public override void DefineConstraints()
        {
            // "TB050555" and "CL050556" are the TableName and identity column code set in
            // TrlCore_SqlTable_AssetLocation, so this constraint ties AssetLocationId to that
            // table's key.
            base.DefineConstraint_Foreign(AssetLocationId,
                "TB050555", "CL050556");
            // Network and type columns get the same kind of foreign constraint, each naming its
            // own table and column codes.
            base.DefineConstraint_Foreign(AssetNetworkId,
                "TB050644", "CL050645");
            base.DefineConstraint_Foreign(AssetTypeId,
                "TB050550", "CL050551");
            return;
        }
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Public properties plus public and non-public instance fields of the runtime type;
            // this takes in the protected descriptors and the public join fields, but not static
            // or const members.
            return (GetType().GetProperties(), GetType().GetFields
               (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("AssetLocationId", "AssetLocationId")]
        [JoinTableReference("sqlassetlocation")]
        [JoinIdentity("Asset_AssetLocation")]
        public TrlCore_SqlTable_AssetLocation JoinOuter_AssetLocation()
        {
            // A second call on the same instance throws ExtCore_Exception with the message
            // "redundant join request".
            if (sqlassetlocation != null)
                throw new ExtCore_Exception("redundant join request",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Asset.CS",
                    "JoinOuter_AssetLocation", 286);
            // The joined table is created on this table's context and stored before the join is
            // registered.
            sqlassetlocation =
                new TrlCore_SqlTable_AssetLocation(context);
            // Joins this AssetLocationId to the joined table's AssetLocationId, the same pair the
            // JoinLinkage attribute names. The joined table is returned so the caller can use its
            // columns.
            base.JoinOuter(50561, sqlassetlocation,
                AssetLocationId, sqlassetlocation.AssetLocationId);
            return sqlassetlocation;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("AssetNetworkId", "AssetNetworkId")]
        [JoinTableReference("sqlassetnetwork")]
        [JoinIdentity("Asset_AssetNetwork")]
        public TrlCore_SqlTable_AssetNetwork JoinOuter_AssetNetwork()
        {
            // Throws on a repeat request, like the location join.
            if (sqlassetnetwork != null)
                throw new ExtCore_Exception("redundant join request",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Asset.CS",
                    "JoinOuter_AssetNetwork", 303);
            sqlassetnetwork =
                new TrlCore_SqlTable_AssetNetwork(context);
            // Links AssetNetworkId on both sides, with its own fixed number.
            base.JoinOuter(50649, sqlassetnetwork,
                AssetNetworkId, sqlassetnetwork.AssetNetworkId);
            return sqlassetnetwork;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("AssetTypeId", "AssetTypeId")]
        [JoinTableReference("sqlassettype")]
        [JoinIdentity("Asset_AssetType")]
        public TrlCore_SqlTable_AssetType JoinOuter_AssetType()
        {
            // Throws on a repeat request, like the other two joins.
            if (sqlassettype != null)
                throw new ExtCore_Exception("redundant join request",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Asset.CS",
                    "JoinOuter_AssetType", 320);
            sqlassettype =
                new TrlCore_SqlTable_AssetType(context);
            // Links AssetTypeId on both sides, with its own fixed number.
            base.JoinOuter(50560, sqlassettype,
                AssetTypeId, sqlassettype.AssetTypeId);
            return sqlassettype;
        }
        public override void JoinSearchTables()
        {
            // Each join throws when repeated, so calling this method twice, or after any single
            // JoinOuter_ call on the same instance, throws.
            JoinOuter_AssetLocation();
            JoinOuter_AssetNetwork();
            JoinOuter_AssetType();
            return;
        }
        public override void SetDefaultOrder()
        {
            // AssetId is the second key, so assets with the same Description still come out in a
            // fixed order.
            SetOrder(Description, AssetId);
            return;
        }
        public override void SetTableInfo()
        {
            // base.SetTableInfo is not called here. Names are set first and then the database
            // settings, and SqlInitialize runs last, after everything is in place. "TB050542" is
            // TableId 50542 padded to six digits.
            TableName = "TB050542";
            TableId = 50542;
            ViewName = "viewAsset";
            DisplayName = "Asset";
            SymbolicName = "Asset";
            TriggersSupplied = true;
            // RegisteredDatabasesOnly is set together with registering the "License" name.
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }
        #endregion
	}
}
