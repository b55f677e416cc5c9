/*
 * Describes a lookup table of memorial types: an identity key and a description that the table
 * declares unique. Descriptors are built on first read and cached in protected fields. Load seeds
 * two rows, "in honor of" and "in memory of", by calling Load_Detail once for each. GetDescription
 * joins the text and key into one display string.
 */
using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_MemorialType : TrlCore_SqlTable
    {
        #region Descriptors
        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger MemorialTypeId
        {
            get
            {
                // Created only on first access; later reads reuse the cached descriptor.
                if (_MemorialTypeId == null)
                {
                    _MemorialTypeId = CreateDescInteger_Identity(_ID_MemorialTypeId, _CL_MemorialTypeId, "MemorialTypeId");
                    _MemorialTypeId.RegisterLink();
                }
                return _MemorialTypeId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                    _Description.RegisterLink();
                }
                return _Description;
            }
        }
        #endregion

        #region Conts
        /// <summary>
        /// _CL_ values are "CL" plus the _ID_ padded to six digits, for example 46115 becomes
        /// "CL046115".
        /// </summary>
        public const int _ID_Description = 46115;
        public const int _ID_MemorialTypeId = 46114;
        public const string _CL_Description = "CL046115";
        public const string _CL_MemorialTypeId = "CL046114";
        #endregion

        #region Constructors
        public TrlCore_SqlTable_MemorialType(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_MemorialType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_MemorialType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {

        }
        public TrlCore_SqlTable_MemorialType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion

        #region Properties
        public new TrlCore_Context context
        {
            // The cast throws InvalidCastException if the base context is not a TrlCore_Context.
            get { return (TrlCore_Context)base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }
        #endregion

        #region Members
        protected ExtCore_DescInteger _MemorialTypeId;
        protected ExtCore_DescString _Description;
        /// <summary>
        /// Shared by every instance of this class.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        #endregion

        #region Functions
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // Requests an extension only while _TableExtension is null.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_MemorialType(this);
        }
        public override void DefineConstraints()
        {
            // Descriptions are declared unique, and Load seeds two different texts.
            DefineConstraint_Unique(Description);
        }
        public override string GetDescription()
        {
            // For a row with text "in memory of" and key 2, this gives "in memory of [2]".
            return Description.Text + " [" + MemorialTypeId.Data.ToString() + "]";
        }
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Gathers public properties and public and non-public instance fields; statics such as
            // _StaticData are left out.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Inserts the two seed rows in this order, one insert per call.
            Load_Detail(sqlconn, "in honor of");
            Load_Detail(sqlconn, "in memory of");
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription)
        {
            // Re-initializes before each row and sets only the description; the identity key is
            // not assigned here.
            SqlInitialize();
            Description.Text = strDescription;
            SqlInsert(sqlconn);
        }
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }
        public override void SetDefaultOrder()
        {
            // Sorts by description, with the key as tie-breaker.
            SetOrder(Description, MemorialTypeId);
        }
        public override void SetTableInfo()
        {
            // Unlike the media tables, this one sets no RegisteredDatabasesOnly and registers no
            // database before SqlInitialize.
            TableName = "TB046113";
            TableId = 46113;
            ViewName = "viewMemorialType";
            SymbolicName = "MemorialType";
            DisplayName = "Memorial Type";
            TriggersSupplied = true;
            SqlInitialize();
        }
        #endregion
    }
}
