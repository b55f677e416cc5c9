using ExtCore;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_VenueChart : TrlCore_SqlTable
    {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        #region Columns
        protected ExtCore_DescInteger _VenueChartId;
        protected ExtCore_DescInteger _VenueId;
        protected ExtCore_DescInteger _VenueSpaceId;
        protected ExtCore_DescString _ChartName;
        protected ExtCore_DescString _ChartSVG;
        public const Int32 _ID_ChartName = 52210;
        public const Int32 _ID_ChartSVG = 52326;
        public const Int32 _ID_VenueChartId = 52212;
        public const Int32 _ID_VenueId = 52250;
        public const Int32 _ID_VenueSpaceId = 52211;
        public const String _CL_ChartName = "CL052210";
        public const String _CL_ChartSVG = "CL052326";
        public const String _CL_VenueChartId = "CL052212";
        public const String _CL_VenueId = "CL052250";
        public const String _CL_VenueSpaceId = "CL052211";
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger VenueChartId { get { if (_VenueChartId == null) { _VenueChartId = CreateDescInteger_Identity(_ID_VenueChartId, _CL_VenueChartId, "VenueChartId"); _VenueChartId.RegisterLink(); }; return _VenueChartId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueId { get { if (_VenueId == null) { _VenueId = CreateDescInteger(_ID_VenueId, _CL_VenueId, "VenueId"); }; return _VenueId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueSpaceId { get { if (_VenueSpaceId == null) { _VenueSpaceId = CreateDescInteger(_ID_VenueSpaceId, _CL_VenueSpaceId, "VenueSpaceId"); }; return _VenueSpaceId; } }
        [ColumnDescriptor]
        public ExtCore_DescString ChartName { get { if (_ChartName == null) { _ChartName = CreateDescString(_ID_ChartName, _CL_ChartName, "ChartName", 255); _ChartName.RegisterLink(); }; return _ChartName; } }
        [ColumnDescriptor]
        public ExtCore_DescString ChartSVG { get { if (_ChartSVG == null) { _ChartSVG = CreateDescString(_ID_ChartSVG, _CL_ChartSVG, "ChartSVG", 64000000); }; return _ChartSVG; } }
        #endregion
        #region Constructors
        public TrlCore_SqlTable_VenueChart(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_VenueChart(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_VenueChart(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_VenueChart(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        #endregion
        #region Special
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// create the table extension for inherited capabilities
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_VenueChart(this);
            return;
        }
        /// <summary>
        /// define constraints imposed on the table
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(this.VenueSpaceId, this.ChartName);
            DefineConstraint_Unique(this.VenueId, this.VenueSpaceId, this.VenueChartId);
            DefineConstraint_Foreign(this.VenueId, "TB052168", "CL052166");
            DefineConstraint_Foreign(this.VenueSpaceId, "TB052205", "CL052207");
            return;
        }
        public string GetHTMLPreview()
        {
            string strHTML = GetHTMLPreview(null);
            return strHTML;
        }
        public override void DeleteChildren(ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_VenueSection sqlvenuesection = new TrlCore_SqlTable_VenueSection(context);
            sqlvenuesection.SelectColumn(sqlvenuesection.VenueSectionId);
            sqlvenuesection.SelectColumn(sqlvenuesection.VenueChartId);
            sqlvenuesection.AltWhere(sqlvenuesection.VenueChartId, "=", this.VenueChartId.Data);
            sqlvenuesection.SqlLoad(sqlconn);
            for (int ii = 0; ii < sqlvenuesection.dtable.Rows.Count; ii++)
            {
                sqlvenuesection.GetData(ii);
                if (sqlvenuesection.VenueChartId.Data != this.VenueChartId.Data)
                {
                    throw new ExtCore_Exception("");
                }
                sqlvenuesection.DeleteChildren(sqlconn);
                sqlvenuesection.SqlDelete(sqlconn, sqlvenuesection.VenueSectionId.Data);
            }
            TrlCore_SqlTable_VenueSeat sqlvenueseat = new TrlCore_SqlTable_VenueSeat(context);
            sqlvenueseat.SelectColumn(sqlvenueseat.VenueSeatId);
            sqlvenueseat.SelectColumn(sqlvenueseat.VenueChartId);
            sqlvenueseat.AltWhere(sqlvenueseat.VenueChartId, "=", this.VenueChartId.Data);
            sqlvenueseat.SqlLoad(sqlconn);
            for (int ii = 0; ii < sqlvenueseat.dtable.Rows.Count; ii++)
            {
                sqlvenueseat.GetData(ii);
                if (sqlvenueseat.VenueChartId.Data != this.VenueChartId.Data)
                {
                    throw new ExtCore_Exception("");
                }
                sqlvenueseat.DeleteChildren(sqlconn);
                sqlvenueseat.SqlDelete(sqlconn, sqlvenueseat.VenueSeatId.Data);
            }
            TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel = new TrlCore_SqlTable_VenuePriceLevel(context);
            sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenuePriceLevelId);
            sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenueChartId);
            sqlvenuepricelevel.AltWhere(sqlvenuepricelevel.VenueChartId, "=", this.VenueChartId.Data);
            sqlvenuepricelevel.SqlLoad(sqlconn);
            for (int ii = 0; ii < sqlvenuepricelevel.dtable.Rows.Count; ii++)
            {
                sqlvenuepricelevel.GetData(ii);
                if (sqlvenuepricelevel.VenueChartId.Data != this.VenueChartId.Data)
                {
                    throw new ExtCore_Exception("");
                }
                sqlvenuepricelevel.DeleteChildren(sqlconn);
                sqlvenuepricelevel.SqlDelete(sqlconn, sqlvenuepricelevel.VenuePriceLevelId.Data);
            }
        }
        /// <summary>
        /// use passed SVG to build a static HTML page for the venue map
        /// </summary>
        public string GetHTMLPreview(string strSVG)
        {
            if (String.IsNullOrEmpty(strSVG))
            {
                if (String.IsNullOrEmpty(ChartSVG.Text))
                {
                    strSVG = "A Venue map has not been created.";
                }
                else
                {
                    strSVG = ChartSVG.Text;
                }
            }
            StringBuilder s = new StringBuilder();
            s.AppendLine("<!DOCTYPE html>");
            s.AppendLine("<html lang=\"en\">");
            s.AppendLine("<head>");
            s.AppendLine("<title>Venue Map</title>");
            s.AppendLine("<meta charset=\"utf-8\" />");
            s.AppendLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">");
            s.AppendLine("<meta name=\"viewport\" content=\"width=device-width, initial-scale=1, maximum-scale=1, user-scalable=no\">");
            s.AppendLine("<link href=\"https://www.venuehost.example/common/app_themes/default/venuesvg.css\" rel=\"stylesheet\">");
            s.AppendLine("<style>");
            s.AppendLine("body {");
            s.AppendLine("font-family:Verdana,Arial,Helvetica; ");
            s.AppendLine("font-size:9pt; ");
            s.AppendLine("}");
            s.AppendLine("</style>");
            s.AppendLine("</head>");
            s.AppendLine("<body>");
            s.AppendLine(strSVG);
            s.AppendLine("</body>");
            s.AppendLine("</html>                                                                                                                     ");
            return s.ToString();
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
        #region Join methods
        /// <summary>
        /// join to the Venue table
        /// </summary>
        /// <returns>a reference to the joined sqltable</returns>
        /// <exception cref="ExtCore_Exception">thrown if there has already been a regular join specified</exception>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("VenueId", "VenueId")]
        [JoinTableReference("sqlvenue")]
        [JoinIdentity("VenueChart_Venue")]
        public TrlCore_SqlTable_Venue Join_Venue()
        {
            // we cannot allow multiple joins on the same table, because setting an AS for the table would cause an invalid select
            if (sqlvenue != null) throw new ExtCore_Exception("redundant join request");
            sqlvenue = new TrlCore_SqlTable_Venue(context);
            base.Join(52252, sqlvenue, this.VenueId, sqlvenue.VenueId);
            return sqlvenue;
        }
        public TrlCore_SqlTable_Venue sqlvenue;
        /// <summary>
        /// join to the VenueSpace table
        /// </summary>
        /// <returns>a reference to the joined sqltable</returns>
        /// <exception cref="ExtCore_Exception">thrown if there has already been a regular join specified</exception>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("VenueSpaceId", "VenueSpaceId")]
        [JoinTableReference("sqlvenuespace")]
        [JoinIdentity("VenueChart_VenueSpace")]
        public TrlCore_SqlTable_VenueSpace Join_VenueSpace()
        {
            // we cannot allow multiple joins on the same table, because setting an AS for the table would cause an invalid select
            if (sqlvenuespace != null) throw new ExtCore_Exception("redundant join request");
            sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            base.Join(52213, sqlvenuespace, this.VenueSpaceId, sqlvenuespace.VenueSpaceId);
            return sqlvenuespace;
        }
        public TrlCore_SqlTable_VenueSpace sqlvenuespace;
        /// <summary>
        /// outerjoin to the Venue table
        /// </summary>
        /// <returns>a reference to the joined sqltable</returns>
        /// <exception cref="ExtCore_Exception">thrown if there has already been a regular join specified</exception>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("VenueId", "VenueId")]
        [JoinTableReference("sqlvenue")]
        [JoinIdentity("VenueChart_Venue")]
        public TrlCore_SqlTable_Venue JoinOuter_Venue()
        {
            // we cannot allow multiple joins on the same table, because setting an AS for the table would cause an invalid select
            if (sqlvenue != null) throw new ExtCore_Exception("redundant join request");
            sqlvenue = new TrlCore_SqlTable_Venue(context);
            base.JoinOuter(52252, sqlvenue, this.VenueId, sqlvenue.VenueId);
            return sqlvenue;
        }
        /// <summary>
        /// outerjoin to the VenueSpace table
        /// </summary>
        /// <returns>a reference to the joined sqltable</returns>
        /// <exception cref="ExtCore_Exception">thrown if there has already been a regular join specified</exception>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("VenueSpaceId", "VenueSpaceId")]
        [JoinTableReference("sqlvenuespace")]
        [JoinIdentity("VenueChart_VenueSpace")]
        public TrlCore_SqlTable_VenueSpace JoinOuter_VenueSpace()
        {
            // we cannot allow multiple joins on the same table, because setting an AS for the table would cause an invalid select
            if (sqlvenuespace != null) throw new ExtCore_Exception("redundant join request");
            sqlvenuespace = new TrlCore_SqlTable_VenueSpace(context);
            base.JoinOuter(52213, sqlvenuespace, this.VenueSpaceId, sqlvenuespace.VenueSpaceId);
            return sqlvenuespace;
        }
        #endregion
        /// <summary>
        /// generate a suitable SQL string to load rows for VenueSpaceId
        /// </summary>
        /// <param name="sqlparmVenueSpaceId">a Sql parm representing VenueSpaceId</param>
        /// <returns>SQL string to execute</returns>
        public string SelectRowsForVenueSpace(ExtCore_SqlParm sqlparmVenueSpaceId)
        {
            Where(this.VenueSpaceId, "=", sqlparmVenueSpaceId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// SetTableInfo aggregates all the semantic information about this table
        /// to drive behaviors
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB052204";
            TableId = 52204;
            ViewName = "viewVenueChart";
            SymbolicName = "VenueChart";
            DisplayName = "Venue Chart";
            TriggersSupplied = true;
            SqlInitialize();
        }
        #endregion
        #region Class specific
        #endregion
    }
}
