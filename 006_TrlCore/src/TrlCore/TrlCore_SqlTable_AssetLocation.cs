/*
 * Describes the Asset Location table: an identity AssetLocationId and a 255-character Description
 * under a unique constraint. Both descriptors are built lazily and call RegisterLink when created.
 * Rows are added one at a time through Load_Detail, which calls SqlInitialize, sets the
 * description and inserts on the given connection, while the inherited Load is overridden to do
 * nothing. The table name and identity code are the ones the Asset table's foreign constraint on
 * AssetLocationId names.
 */
using ExtCore;
using System;

namespace TrlCore
{
	/// <summary>
	/// Defines SQL table 'Asset Location'
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_AssetLocation : TrlCore_SqlTable 
	{
        public TrlCore_Context context { get { return base.context; } }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        #region Column descriptors
        protected ExtCore_DescInteger _AssetLocationId; // TB050555:50556
        protected ExtCore_DescString _Description; // TB050555:50557

        public const int _ID_AssetLocationId = 50556; // TB050555:50556
        public const int _ID_Description = 50557; // TB050555:50557

        public const string _CL_AssetLocationId = "CL050556"; 
        public const string _CL_Description = "CL050557"; 

        /// <summary>
        /// TB050555:50556: 'AssetLocationId'
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger AssetLocationId
        {
            get
            {
                if (_AssetLocationId == null)
                {
                    // RegisterLink runs once, right after the identity descriptor is created, and
                    // never on later reads.
                    _AssetLocationId =
                        CreateDescInteger_Identity(_ID_AssetLocationId, _CL_AssetLocationId, "AssetLocationId");
                    _AssetLocationId.RegisterLink();
                }
                return _AssetLocationId;
            }
        }
        /// <summary>
        /// TB050555:50557: 'Description'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description =
                        CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                    // Description is also registered as a link, once, at creation.
                    _Description.RegisterLink();
                }
                return _Description;
            }
        }
        #endregion
        #region Constructors

        public TrlCore_SqlTable_AssetLocation(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_AssetLocation(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        { }
        public TrlCore_SqlTable_AssetLocation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        { }
        public TrlCore_SqlTable_AssetLocation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        { }
        #endregion
        #region Virtual methods
        public override void CreateDescriptors()
        {
            return;
        }
        public override void CreateTableExtension()
        {
            // Asks the global TableExtensions for an instance only while _TableExtension is null,
            // passing this table.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_AssetLocation(this);
        }
        public override void DefineConstraints()
        {
            // Description is unique, so two locations cannot share a description.
            base.DefineConstraint_Unique(Description);
            return;
        }
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Returns public properties and all instance fields of the runtime type, leaving out
            // static and const members.
            return (GetType().GetProperties(), GetType().GetFields
               (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Overridden to do nothing; rows come in through Load_Detail instead.
            return;
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, String strDescription)
        {
            // SqlInitialize runs before the text is set. AssetLocationId is never set here because
            // it is an identity column, and a description already present conflicts with the
            // unique constraint on Description.
            SqlInitialize();
            Description.Text = strDescription;
            SqlInsert(sqlconn);
        }
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            return;
        }
        public override void SetTableInfo()
        {
            // Sets names, then the "License" registration, and calls SqlInitialize last;
            // "TB050555" is TableId 50555 padded to six digits.
            TableName = "TB050555";
            TableId = 50555;
            ViewName = "viewAssetLocation";
            DisplayName = "Asset Location";
            SymbolicName = "AssetLocation";
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }
        #endregion
	}
}
