#region Using directives

using ExtCore;
using TrlCore;

using System;
using System.ComponentModel;


using System.Reflection; // Required for ReflectionInfo

using System.Data.SqlClient;


#endregion

namespace TrlCore
{
    /// <summary>
    /// Class TrlCore_SqlTable_EmailDataMerge. This class cannot be inherited.
    /// </summary>    
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_EmailDataMerge : TrlCore_SqlTable
    {
        /// <summary>
        /// The _stratic data
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        #region Public Constants

        /// <summary>
        /// The _ I d_DSTR reference identifier
        /// </summary>
        public const Int32 _ID_dstrRefId = 11092;
        /// <summary>
        /// The _ I d_ footer
        /// </summary>
        public const Int32 _ID_Footer = 43163;
        /// <summary>
        /// The _ I d_ header
        /// </summary>
        public const Int32 _ID_Header = 43168;
        /// <summary>
        /// The _ I d_ merge identifier
        /// </summary>
        public const Int32 _ID_MergeId = 43162;
        /// <summary>
        /// The _ I d_ merge item name
        /// </summary>
        public const Int32 _ID_MergeItemName = 43250;
        /// <summary>
        /// The _ I d_ repeater item
        /// </summary>
        public const Int32 _ID_RepeaterItem = 42565;
        /// <summary>
        /// The _ I d_ SQL where
        /// </summary>
        public const Int32 _ID_SQLWhere = 43251;

        /// <summary>
        /// The _ C l_DSTR reference identifier
        /// </summary>
        public const String _CL_dstrRefId = "CL011092";
        /// <summary>
        /// The _ C l_ footer
        /// </summary>
        public const String _CL_Footer = "CL043163";
        /// <summary>
        /// The _ C l_ header
        /// </summary>
        public const String _CL_Header = "CL043168";
        /// <summary>
        /// The _ C l_ merge identifier
        /// </summary>
        public const String _CL_MergeId = "CL043162";
        /// <summary>
        /// The _ C l_ merge item name
        /// </summary>
        public const String _CL_MergeItemName = "CL043250";
        /// <summary>
        /// The _ C l_ repeater item
        /// </summary>
        public const String _CL_RepeaterItem = "CL042565";
        /// <summary>
        /// The _ C l_ SQL where
        /// </summary>
        public const String _CL_SQLWhere = "CL043251";

        #endregion

        #region Private data for Columns

        /// <summary>
        /// The _ merge identifier
        /// </summary>
        protected ExtCore_DescInteger _MergeId;
        /// <summary>
        /// The _dstr reference identifier
        /// </summary>
        protected ExtCore_DescString _dstrRefId;
        /// <summary>
        /// The _ footer
        /// </summary>
        protected ExtCore_DescString _Footer;
        /// <summary>
        /// The _ header
        /// </summary>
        protected ExtCore_DescString _Header;
        /// <summary>
        /// The _ merge item name
        /// </summary>
        protected ExtCore_DescString _MergeItemName;
        /// <summary>
        /// The _ repeater item
        /// </summary>
        protected ExtCore_DescString _RepeaterItem;
        /// <summary>
        /// The _ SQL where
        /// </summary>
        protected ExtCore_DescString _SQLWhere;

        #endregion

        #region Columns

        /// <summary>
        /// Column descriptor for [MergeId] 
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MergeId
        {
            get
            {
                // Casting to Object forces a reference comparison, so any == overload on the
                // descriptor type is skipped. The descriptor is built on the first get, and every
                // later get returns that same instance.
                if ((Object)_MergeId == null)
                {
                    // MergeId is the identity key of this table. MergeId and MergeItemName are the
                    // only columns here that call RegisterLink.
                    _MergeId = CreateDescInteger_Identity(_ID_MergeId, _CL_MergeId, "MergeId");
                    _MergeId.RegisterLink();
                }
                return _MergeId;
            }
        }

        /// <summary>
        /// Column descriptor for [dstrRefId] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString dstrRefId
        {
            get
            {
                if ((Object)_dstrRefId == null)
                {
                    _dstrRefId = CreateDescString(_ID_dstrRefId, _CL_dstrRefId, "dstrRefId", 255);
                }
                return _dstrRefId;
            }
        }
        
        /// <summary>
        /// Column descriptor for [Footer] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Footer
        {
            get
            {
                if ((Object)_Footer == null)
                {
                    // Each Create call takes an _ID_ value and the _CL_ name with the same digits,
                    // here 43163 and "CL043163". Keep the two constants in step when either
                    // changes.
                    _Footer = CreateDescString(_ID_Footer, _CL_Footer, "Footer", 255);
                }
                return _Footer;
            }
        }

        /// <summary>
        /// Column descriptor for [Header] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Header
        {
            get
            {
                if ((Object)_Header == null)
                {
                    _Header = CreateDescString(_ID_Header, _CL_Header, "Header", 255);
                }
                return _Header;
            }
        }

        /// <summary>
        /// Column descriptor for [MergeItemName] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString MergeItemName
        {
            get
            {
                if ((Object)_MergeItemName == null)
                {
                    // This string column also calls RegisterLink. The other string columns here do
                    // not.
                    _MergeItemName = CreateDescString(_ID_MergeItemName, _CL_MergeItemName, "MergeItemName", 65);
                    _MergeItemName.RegisterLink();
                }
                return _MergeItemName;
            }
        }

        /// <summary>
        /// Column descriptor for [RepeaterItem] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString RepeaterItem
        {
            get
            {
                if ((Object)_RepeaterItem == null)
                {
                    _RepeaterItem = CreateDescString(_ID_RepeaterItem, _CL_RepeaterItem, "RepeaterItem", 255);
                }
                return _RepeaterItem;
            }
        }

        /// <summary>
        /// Column descriptor for [SQLWhere] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString SQLWhere
        {
            get
            {
                if ((Object)_SQLWhere == null)
                {
                    // SQLWhere has the largest size argument in this table: 1000, against 255 for
                    // most strings and 65 for MergeItemName.
                    _SQLWhere = CreateDescString(_ID_SQLWhere, _CL_SQLWhere, "SQLWhere", 1000);
                }
                return _SQLWhere;
            }
        }
        
        #endregion

        #region Code implementing the SQL Table, its columns, etc.

        #region Constructors

        /// <summary>
        /// EmailDataMerge constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        public TrlCore_SqlTable_EmailDataMerge(TrlCore_Context context)
           : base(context)
        {
        }
        #endregion

        /// <summary>
        /// Returns a reference to the context in which this class was instatiated.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                // Hides the base property to hand callers the typed context. The cast throws
                // InvalidCastException if the base context is not a TrlCore_Context.
                return (TrlCore_Context)base.context;
            }
        }

        /// <summary>
        /// Returns a reference to a static data object for this class.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                // This is a static readonly field, so every instance of this table class shares
                // the one metadata object.
                return _StaticData;
            }
        }
        
        /// <summary>
        /// Create the Descriptors needed for this class using factory methods.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        #region Code implementing the SQL Table, its columns, and links

        #region Constructors

        /// <summary>
        /// EmailDataMerge constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="flgSelect">if set to <c>true</c> [FLG select].</param>
        public TrlCore_SqlTable_EmailDataMerge(TrlCore_Context context, Boolean flgSelect)
           : base(context, flgSelect)
        {
        }

        /// <summary>
        /// EmailDataMerge constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sqldatabase">The database.</param>
        public TrlCore_SqlTable_EmailDataMerge(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        /// <summary>
        /// EmailDataMerge constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sqldatabase">The database.</param>
        /// <param name="flgSelect">if set to <c>true</c> [FLG select].</param>
        public TrlCore_SqlTable_EmailDataMerge(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion

        /// <summary>
        /// Sets the protected fields for the descriptors in this class.
        /// </summary>
        public override void SetTableInfo()
        {
            // TableName and TableId carry the same number, TB043252 and 43252. Keep them matched.
            TableName = "TB043252";
            TableId = 43252;
            ViewName = "viewEmailMergedData";
            DisplayName = "Email Merged Data";
            SymbolicName = "EmailMergedData";
            TriggersSupplied = true;
            // SqlInitialize runs last, after the names and ids above are assigned. Adding new
            // settings after this call would leave them unset when it runs.
            SqlInitialize();
        }
        /// <summary>
        /// Correct invalid data
        /// </summary>
        /// <param name="sqlconn">The SQL conn.</param>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>
        /// Instantiates and attatches the TableExtension.
        /// </summary>
        public override void CreateTableExtension()
        {
            // Nothing in this method assigns _TableExtension, and the returned value is discarded.
            // The null check therefore depends on the GetInstance call attaching the extension
            // itself.
            if ((Object)_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_EmailDataMerge(this); 
            }
        }

        /// <summary>
        /// The following code is used to initialize the 
        /// static metadata for the fields and tables.
        /// Do not remove.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Get our reflection info. Do not remove.
        /// </summary>
        /// <returns></returns>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties returns public properties only. The field lookup also takes protected
            // and private instance fields, such as the descriptor backing fields. It skips static
            // members like _StaticData and the constants, and private fields declared in base
            // classes.
            return (GetType().GetProperties(), GetType().GetFields(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }
        #endregion

        #endregion
    }
}
