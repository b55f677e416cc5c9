using ExtCore;
using System.Reflection;

namespace TrlCore
{
    /// <summary>
    /// A subclass for the FEC_Form9 table (24 hour notice of electioneering communications): the
    /// cover rows of a report, owned by the FEC disclosure report like the Form 91 to 94 lines.
    /// Only the key columns are defined; no code reads or writes a Form 9 field.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form9: TrlCore_SqlTable
    {
        public new TrlCore_Context                          context                                 { get { return (TrlCore_Context)base.context; } }
        public override ExtCore_SqlTableStaticData          StaticData                              { get { return _StaticData; } }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    
        public override void  DefineConstraints                   ()
        {
            DefineConstraint_Foreign(F9_RptId, "TB010713", "CL010770");
        }

    
        // Column definitions:
        protected   ExtCore.ExtCore_DescInteger            _F9_Identity;                           [IdentityKey] [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F9_Identity                     { get { if (_F9_Identity == null) _F9_Identity                        = CreateDescInteger_Identity      (_ID_F9_Identity                , _CL_F9_Identity                , "F9_Identity"               )  ; return _F9_Identity;                     } }
        public const                int                               _ID_F9_Identity                         =  57952;                                                                         public const string _CL_F9_Identity                          = "CL057952";
    
        protected   ExtCore.ExtCore_DescInteger            _F9_RptId;                                      [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F9_RptId                        { get { if (_F9_RptId == null) descintegerOwnerKey  = _F9_RptId       = CreateDescInteger         (_ID_F9_RptId                   , _CL_F9_RptId                   , "F9_RptId"                  )  ; return _F9_RptId;                        } }
        public const                int                               _ID_F9_RptId                            =  57953;                                                                         public const string _CL_F9_RptId                             = "CL057953";
    
    
        // Constructors:
        public TrlCore_SqlTable_FEC_Form9(TrlCore_Context context)                    : base(context                 ) { }
        public TrlCore_SqlTable_FEC_Form9(TrlCore_Context context, bool flgSelect)    : base(context, flgSelect      ) { }
        public TrlCore_SqlTable_FEC_Form9(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)                      : base(context, sqldatabase    ) { } 
        public TrlCore_SqlTable_FEC_Form9(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)     : base(context, sqldatabase, flgSelect) { }
 
    
        /// <summary>
        /// Deletes the Form 9 rows of the report intId on the connection given.
        /// </summary>
        public static  void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            TrlCore_SqlTable_FEC_Form9    s = new TrlCore_SqlTable_FEC_Form9(context, true);
            s     .AltWhere       (s.F9_RptId      , "=", intId);
            s     .SqlDelete      (sqlconn);
        }


        [AutoUpdate] protected override (PropertyInfo[], FieldInfo[])  GetReflectionInfo             ()                                                                {    return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }
        [AutoUpdate] public   override void                                         RegisterTableReferences       ()                                                                {                                                                                                                 }
        public                override void                                         SetTableInfo                  ()                                                                {
            
            TableName                   = "TB020744"                    ;     // NOTE: Update by AutoUpdate task, if necessary
            TableId                     =  20744                        ;     // NOTE: Update by AutoUpdate task, if necessary
            ViewName                    = "viewFEC_Form9"               ;     // NOTE: Update by AutoUpdate task, if necessary
            DisplayName                 = "FEC Form 9"                  ;     // NOTE: Update by AutoUpdate task, if necessary
            SymbolicName                = "FECForm9"                    ;     // NOTE: Update by AutoUpdate task, if necessary
            TriggersSupplied            = false                         ;     // NOTE: Update by AutoUpdate task, if necessary
            
            ApplicationModes            .AddIfNeeded(43957                                                              );
            ApplicationModes            .AddIfNeeded(44182                                                              );

            SqlInitialize();
        }
    }
}
