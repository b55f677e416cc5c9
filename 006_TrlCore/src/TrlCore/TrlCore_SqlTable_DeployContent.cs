/*
 * Defines the DeployContent table: an image-type Content column plus its name, UTC creation and
 * update times, size, a byte-sum value and an identity key, each exposed as a lazily created
 * column descriptor. Rows must be unique over name, both dates, size and byte sum taken together.
 * CalculateByteSummaryValue sums raw bytes, GetDerivation_UseCount yields a SQL subquery counting
 * the DeployItem rows that point at a content row, and GetDescription formats a readable label.
 * SetTableInfo sets the table metadata and then calls SqlInitialize.
 */
using System;
using System.Reflection; // PropertyInfo, FieldInfo
using ExtCore;

namespace TrlCore
{
    [SqlTable] [AutoUpdate]
    public class TrlCore_SqlTable_DeployContent : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so one instance is shared by every DeployContent table object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected /* class */ ExtCore_DescDateTime _DateCreatedUTC;
        protected /* class */ ExtCore_DescDateTime _DateUpdatedUTC;
        /// <summary>
        /// Same object as base.context, exposed as TrlCore_Context.
        /// </summary>
        public /* lass */ new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        public const int _ID_DateCreatedUTC = 57595 ;
        public const int _ID_DateUpdatedUTC = 57601 ;

        public const string _CL_DateCreatedUTC = "CL057595" ;
        public const string _CL_DateUpdatedUTC = "CL057601" ;

        ///////////////////////////
        // Public Data Components
        ///////////////////////////

        [ColumnDescriptor] public /* lass */ ExtCore_DescDateTime DateCreatedUTC
        {
            get
            {
                if (_DateCreatedUTC == null)
                {
                    _DateCreatedUTC = CreateDescDateTime( _ID_DateCreatedUTC , _CL_DateCreatedUTC , nameof(DateCreatedUTC) ) ;
                    // Both date columns get LargeDateTime and IsUtc once, at creation, before the
                    // descriptor is first returned, so every caller sees these settings.
                    _DateCreatedUTC.LargeDateTime = true ;
                    _DateCreatedUTC.IsUtc = true ;
                }
                return _DateCreatedUTC ;
            }
        }


        [ColumnDescriptor] public /* lass */ ExtCore_DescDateTime DateUpdatedUTC
        {
            get
            {
                if (_DateUpdatedUTC == null)
                {
                    _DateUpdatedUTC = CreateDescDateTime( _ID_DateUpdatedUTC , _CL_DateUpdatedUTC , nameof(DateUpdatedUTC) ) ;
                    _DateUpdatedUTC.LargeDateTime = true ;
                    _DateUpdatedUTC.IsUtc = true ;
                }
                return _DateUpdatedUTC ;
            }
        }


        protected ExtCore_DescImage _Content;
        public const int _ID_Content = 57596 ;
        public const string _CL_Content = "CL057596" ;
        [ColumnDescriptor] public /* lass */ ExtCore_DescImage Content
        {
            get
            {
                if (_Content == null)
                {
                    // Content alone uses an image descriptor, and it takes no length argument.
                    _Content = CreateDescImage( _ID_Content , _CL_Content , nameof(Content) ) ;
                }
                return _Content ;
            }
        }


        protected ExtCore_DescInteger _ByteSummaryValue;
        protected ExtCore_DescInteger _ContentSize;
        protected ExtCore_DescInteger _DeployContentId;

        public const int _ID_ByteSummaryValue = 57597 ;
        public const int _ID_ContentSize = 57599 ;
        public const int _ID_DeployContentId = 57598 ;

        public const string _CL_ByteSummaryValue = "CL057597" ;
        public const string _CL_ContentSize = "CL057599" ;
        public const string _CL_DeployContentId = "CL057598" ;

        [ColumnDescriptor] public /* lass */ ExtCore_DescInteger ByteSummaryValue
        {
            get
            {
                if (_ByteSummaryValue == null)
                {
                    // Created on first read and cached; later reads return the same descriptor.
                    _ByteSummaryValue = CreateDescInteger( _ID_ByteSummaryValue , _CL_ByteSummaryValue , nameof(ByteSummaryValue) ) ;
                }
                return _ByteSummaryValue ;
            }
        }
        [ColumnDescriptor] public /* lass */ ExtCore_DescInteger ContentSize
        {
            get
            {
                if (_ContentSize == null)
                {
                    _ContentSize = CreateDescInteger( _ID_ContentSize , _CL_ContentSize , nameof(ContentSize) ) ;
                }
                return _ContentSize ;
            }
        }
        [IdentityKey][ColumnDescriptor] public /* lass */ ExtCore_DescInteger DeployContentId
        {
            get
            {
                if (_DeployContentId == null)
                {
                    // The identity key; GetDerivation_UseCount and DeployItem's foreign key both
                    // match against this column.
                    _DeployContentId = CreateDescInteger_Identity( _ID_DeployContentId , _CL_DeployContentId , nameof(DeployContentId) ) ;
                }
                return _DeployContentId ;
            }
        }


        protected ExtCore_DescString _Name;
        public const int _ID_Name = 57600 ;
        public const string _CL_Name = "CL057600" ;
        [ColumnDescriptor] public /* lass */ ExtCore_DescString Name
        {
            get
            {
                if (_Name == null)
                {
                    // 255 is the maximum text length.
                    _Name = CreateDescString( _ID_Name , _CL_Name , nameof(Name) , 255 ) ;
                }
                return _Name ;
            }
        }

        public TrlCore_SqlTable_DeployContent(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_DeployContent(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_DeployContent(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base ( context , sqldatabase ) {}
        public TrlCore_SqlTable_DeployContent(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base ( context , sqldatabase , flgSelect ) {}


        public static int CalculateByteSummaryValue(TrlCore_Context context, byte[] bytes)
        {
            // Each byte is added as an unsigned value from 0 to 255, so {1, 2, 255} sums to 258
            // and an empty array returns 0; a null array throws NullReferenceException at
            // bytes.Length.
            int intSum = 0 ;
            for (int O = 0 ; O < bytes.Length; O++)
            {
                intSum += bytes[O] ;
            }
            return intSum ;
        }



        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }



        public override void DefineConstraints()
        {
            // The five columns form one combined key, so two rows may share a name as long as one
            // of the dates, the size or the byte sum differs.
            DefineConstraint_Unique
            (
                Name ,
                DateCreatedUTC ,
                DateUpdatedUTC ,
                ContentSize ,
                ByteSummaryValue
            ) ;
        }



        public String GetDerivation_UseCount()
        {
            String strRelation ;
            // A fresh DeployItem table is created only to supply its FROM clause and its
            // DeployContentId column for the relation.
            TrlCore_SqlTable_DeployItem sqldeployitem = new TrlCore_SqlTable_DeployItem(context) ;
            // Relates DeployItem.DeployContentId to this table's DeployContentId with "=", giving
            // the WHERE text.
            strRelation = StringFromRelation(context, sqldeployitem.DeployContentId, "=", DeployContentId) ;
            // The result has the form "(SELECT COUNT (*) <from clause> WHERE <relation>)", the
            // number of items that refer to each content row.
            return "(SELECT COUNT (*) " + sqldeployitem.GetSql_FromClause() + " WHERE " + strRelation + ")" ;
        }



        public override String GetDescription()
        {
            // For Name "setup.bin" and id 12 this returns "setup.bin [12]", using the current
            // values of the two descriptors.
            return (Name.Text + " [" + DeployContentId.Data.ToString() + "]") ;
        }



        public override void CreateTableExtension()
        {
            // The extension is requested from the global TableExtensions only while
            // _TableExtension is still null, so later calls do not ask again once it is set.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_DeployContent(this) ;
            }
        }



        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) /* TrlCore_SqlTable */ GetReflectionInfo()
        {
            // Public properties and all instance fields of the runtime type, the same pair the
            // other table classes return.
            return ( GetType().GetProperties() , GetType().GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) ) ;
        }



        public override void SetTableInfo()
        {
            TableName = "TB057593" ;
            TableId = 57594 ;
            ViewName = "viewDeployContent" ;
            SymbolicName = "DeployContent" ;
            DisplayName = "Deploy Content" ;
            // Unlike the other two tables, this one sets TriggersSupplied to false and registers
            // no database before SqlInitialize.
            TriggersSupplied = false ;
            SqlInitialize() ;
        }
    }
}
