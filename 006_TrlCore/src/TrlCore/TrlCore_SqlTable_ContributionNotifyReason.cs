/*
 * Describes a small lookup table of contribution notification reasons, with an identity key and a
 * unique Description, and fills it with three fixed rows. Column descriptors are built lazily the
 * first time each property is read. SetTableInfo names the table and view and then calls
 * SqlInitialize. Load writes the fixed rows one at a time through Load_Detail, which prepares the
 * row, sets its text and inserts it.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
    {
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ContributionNotifyReason : TrlCore_SqlTable
        {
        /// <summary>
        /// These backing fields stay null until the matching property is first read; the property
        /// then builds the descriptor and keeps it, so later reads return the same object.
        /// </summary>
        protected ExtCore_DescInteger _NotifyReasonId;
        protected ExtCore_DescString _Description;
        public const int _ID_Description = 46804;
        public const int _ID_NotifyReasonId = 46805;
        public const string _CL_Description = "CL046804";
        public const string _CL_NotifyReasonId = "CL046805";

        /// <summary>
        /// Static, so one object is shared by every instance of this class and handed out through
        /// StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

        /// <summary>
        /// Hides the base context with the same object typed as TrlCore_Context, so callers reach
        /// TrlCore members without a cast.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger NotifyReasonId
            {
            get
                {
                if (_NotifyReasonId == null) { _NotifyReasonId = CreateDescInteger_Identity (_ID_NotifyReasonId, _CL_NotifyReasonId, "NotifyReasonId"); }
                return _NotifyReasonId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString Description
            {
            get
                {
                // Descriptions can be up to 255 characters; the three texts in Load are far
                // shorter.
                if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); }
                return _Description;                
                }
            }

        public TrlCore_SqlTable_ContributionNotifyReason (TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_ContributionNotifyReason (TrlCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public TrlCore_SqlTable_ContributionNotifyReason (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public TrlCore_SqlTable_ContributionNotifyReason (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }
        
        public override void CreateDescriptors ()
            {
            }
            
        public override void DefineConstraints  ()
            {
            // Descriptions must not repeat. Running Load again against a table that already holds
            // these rows would try to insert the same three texts a second time.
            DefineConstraint_Unique (Description);
            }

        public override string GetDescription ()
            {
            // Joins the text and the identity; if the identity were 3, the result would be "to
            // keep you informed [3]".
            return Description.Text + " [" + NotifyReasonId.Data.ToString() + "]";                
            }
        
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            {
            // Reflects over the runtime type, so members a subclass adds are included. It returns
            // public properties and both public and non-public instance fields.
            return (GetType().GetProperties(), GetType().GetFields (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
            }
        

        public override void Load (ExtCore_SqlConn sqlconn)
            {
            // Each call is a separate insert, and the three texts differ from one another, as the
            // unique constraint on Description requires.
            Load_Detail (sqlconn, "contribution made in your honor");
            Load_Detail (sqlconn, "contribution made on your behalf");
            Load_Detail (sqlconn, "to keep you informed");
            }
            
        public void Load_Detail (ExtCore_SqlConn sqlconn, string strDescription)
            {
            // SqlInitialize runs before every insert, just as SetTableInfo calls it after naming
            // the table, so each row is prepared the same way before its Description is set.
            SqlInitialize();
            Description.Text = strDescription;
            SqlInsert (sqlconn);
            }
            
        [AutoUpdate]
        public override void RegisterTableReferences ()
            {
            
            }
            
        public override void SetTableInfo ()
            {
            TableName           = "TB046803";
            TableId             = 46803;
            ViewName            = "viewNotifyReason";

            SymbolicName = "ContributionNotifyReason";
            DisplayName = "Contribution Notify Reason";

            TriggersSupplied    = true;
            
            // Called only after TableName, TableId and ViewName are assigned.
            SqlInitialize();
            }
        }
    }
