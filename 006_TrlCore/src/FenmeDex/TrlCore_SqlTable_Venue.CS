using ExtCore;
using System;
using System.Data.SqlClient;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_Venue : TrlCore_SqlTable
    {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        #region Columns
        protected ExtCore_DescInteger _VenueId;
        protected ExtCore_DescString _VenueName;
        public const Int32 _ID_VenueId = 52166;
        public const Int32 _ID_VenueName = 52167;
        public const String _CL_VenueId = "CL052166";
        public const String _CL_VenueName = "CL052167";
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger VenueId { get { if (_VenueId == null) { _VenueId = CreateDescInteger_Identity(_ID_VenueId, _CL_VenueId, "VenueId"); _VenueId.RegisterLink(); }; return _VenueId; } }
        [ColumnDescriptor]
        public ExtCore_DescString VenueName { get { if (_VenueName == null) { _VenueName = CreateDescString(_ID_VenueName, _CL_VenueName, "VenueName", 255, true); _VenueName.RegisterLink(); }; return _VenueName; } }
        #endregion
        #region Constructors
        public TrlCore_SqlTable_Venue(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_Venue(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_Venue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_Venue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        #endregion
        #region Special
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// create the table extension for inherited capabilities
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_Venue(this);
            return;
        }
        /// <summary>
        /// define constraints imposed on the table
        /// </summary>
        public override void DefineConstraints()
        {
            return;
        }
        public override void DeleteChildren(ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_VenueSpace sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            sqlvenuespace.SelectColumn(sqlvenuespace.VenueSpaceId);
            sqlvenuespace.SelectColumn(sqlvenuespace.VenueId);
            sqlvenuespace.AltWhere(sqlvenuespace.VenueId, "=", this.VenueId.Data);
            sqlvenuespace.SqlLoad(sqlconn);
            for (int ii = 0; ii < sqlvenuespace.dtable.Rows.Count; ii++)
            {
                sqlvenuespace.GetData(ii);
                if (sqlvenuespace.VenueId.Data != this.VenueId.Data)
                {
                    throw new ExtCore_Exception("");
                }
                sqlvenuespace.DeleteChildren(sqlconn);
                sqlvenuespace.SqlDelete(sqlconn, sqlvenuespace.VenueSpaceId.Data);
            }
            TrlCore_SqlTable_VenueFloor sqlvenuefloor = new TrlCore_SqlTable_VenueFloor(context);
            sqlvenuefloor.SelectColumn(sqlvenuefloor.VenueFloorId);
            sqlvenuefloor.SelectColumn(sqlvenuefloor.VenueId);
            sqlvenuefloor.AltWhere(sqlvenuefloor.VenueId, "=", this.VenueId.Data);
            sqlvenuefloor.SqlLoad(sqlconn);
            for (int ii = 0; ii < sqlvenuefloor.dtable.Rows.Count; ii++)
            {
                sqlvenuefloor.GetData(ii);
                if (sqlvenuefloor.VenueId.Data != this.VenueId.Data)
                {
                    throw new ExtCore_Exception("");
                }
                sqlvenuefloor.DeleteChildren(sqlconn);
                sqlvenuefloor.SqlDelete(sqlconn, sqlvenuefloor.VenueFloorId.Data);
            }
        }
        public override string GetDescription()
        {
            string strDescription = this.VenueName.Text + " [" + this.VenueId.Data.ToString() + "]";
            return strDescription;
        }
        /// <summary>
        /// get property references and fieldinfo references for all columns
        /// </summary>
        /// <returns>a value tuple of the propertyinfo and fieldinfo arrays</returns>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (
                this.GetType().GetProperties(),
                this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            );
        }
        /// <summary>
        /// RegisterTableReferences initializes references between inter-dependent
        /// class instances which would otherwise result in circular instance references.
        /// 
        /// Table references are needed if data (e.g., a foreign key column) in one
        /// table requires a reference to an instance of a related table in order to
        /// accomplish an operation.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            return;
        }
        /// <summary>
        /// SetTableInfo aggregates all the semantic information about this table
        /// to drive behaviors
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB052168";
            TableId = 52168;
            ViewName = "viewVenue";
            DisplayName = "Venue";
            SymbolicName = "Venue";
            TriggersSupplied = true;
            SqlInitialize();
        }
        #endregion
        #region Class specific
        #endregion
    }
}
