/*
 * Describes a lookup table of pledge strength types that has an integer identity column and a text
 * column, and seeds it with four fixed rows. The two column descriptors are created lazily, the
 * first time their properties are read, using the numeric ids and column codes declared below.
 * Load writes the four rows by calling Load_Detail once per name. For each row, Load_Detail
 * reinitializes the record, sets only the description, and inserts it through the given
 * connection. SetTableInfo sets the table's names and ids and then calls SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_PledgeStrengthType
      : TrlCore_SqlTable
    {
        /// <summary>
        /// One instance is shared by every object of this class and is handed out through the
        /// StaticData override.
        /// </summary>
        private static readonly
          ExtCore_SqlTableStaticData _StaticData
            = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Both fields stay null until their property is first read.
        /// </summary>
        protected ExtCore_DescInteger _StrengthId     = null;
        protected ExtCore_DescString  _StrengthDesc   = null;

        /// <summary>
        /// Each column code is "CL" plus the id padded to six digits, so 44027 gives "CL044027".
        /// </summary>
        public const int _ID_StrengthDesc       = 44027;
        public const int _ID_StrengthId         = 44026;

        public const string _CL_StrengthDesc    = "CL044027";
        public const string _CL_StrengthId      = "CL044026";

        public new TrlCore_Context context
        { get { return (TrlCore_Context) base.context; } }

        public override ExtCore_SqlTableStaticData  StaticData
        { get { return _StaticData ;} }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger StrengthId
          { get {
              // The descriptor is built on the first read and reused on every later read.
              if ( _StrengthId == null )
                   _StrengthId = CreateDescInteger_Identity(
                     _ID_StrengthId, _CL_StrengthId, nameof (StrengthId)) ;
              return _StrengthId;
          } }

        [ColumnDescriptor]
        public ExtCore_DescString StrengthDesc
          { get {
              if ( _StrengthDesc == null )
                   _StrengthDesc = CreateDescString(
                     _ID_StrengthDesc, _CL_StrengthDesc, nameof (StrengthDesc), 25) ;
              return _StrengthDesc;
          } }
          
        public TrlCore_SqlTable_PledgeStrengthType(TrlCore_Context context)
          : base(context)
        { }

        public TrlCore_SqlTable_PledgeStrengthType( TrlCore_Context context, bool flgSelect )
          : base(context, flgSelect)
        { }

        public TrlCore_SqlTable_PledgeStrengthType( TrlCore_Context   context
                                                  , ExtCore_SqlDatabase sqldatabase
                                                  )
          : base(context, sqldatabase)
        {}

        public TrlCore_SqlTable_PledgeStrengthType( TrlCore_Context   context
                                                  , ExtCore_SqlDatabase sqldatabase
                                                  , bool flgSelect
                                                  )
          : base(context, sqldatabase, flgSelect)
        { }

        public override void CreateDescriptors()
        {
        }

        public override string GetDescription()
        {
            // A row with StrengthDesc "Soft Give" and RecordID 3 gives "Soft Give [3]".
            return StrengthDesc.Text + " [" + RecordID.ToString() + "]";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) ; }

        public override void Load( ExtCore_SqlConn sqlconn )
        {
            // Four rows are inserted in the order written, one Load_Detail call each.
            Load_Detail( sqlconn, "Hard Give" );
            Load_Detail( sqlconn, "Soft Give" );

            Load_Detail( sqlconn, "Hard Raise" );
            Load_Detail( sqlconn, "Soft Raise" );
        }

        public void Load_Detail( ExtCore_SqlConn sqlconn, string strName )
        {
            // Runs before each row, so every insert starts from the same setup; only StrengthDesc
            // is assigned, and StrengthId is left to the identity column.
            SqlInitialize();

            StrengthDesc.Text = strName;
            
            SqlInsert( sqlconn );
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        { }

        public override void SetTableInfo()
        {
            // The table name is "TB" plus the padded TableId, so 44023 gives "TB044023".
            TableName           = "TB044023";
            TableId             =  44023;
            ViewName            = "viewPledgeStrengthType";
            SymbolicName        = "PledgeStrengthType";
            DisplayName         = "Pledge Strength Type";
            TriggersSupplied    = true;

            // Called last, after all the table names and ids above have been set.
            SqlInitialize();
        }
    }
}
