/*
 * Maps one database table onto typed column descriptors and table metadata, building on the shared
 * TrlCore_SqlTable base. Each column is a property backed by a protected field: the descriptor is
 * created on the first read and the same object is returned after that. The first read of the
 * report-id column also stores that descriptor in descintegerOwnerKey. SetTableInfo assigns the
 * names, the id and the application modes before it calls SqlInitialize, and DefineConstraints
 * links the report-id column to another table. The static DeleteRowsForReport builds its own
 * instance, filters it on report id and deletes through the connection it is given.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    /// <summary>
    /// A subclass for the FEC_Form91 table.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form91: TrlCore_SqlTable
    {
        /// <summary>
        /// Hides the inherited context with a typed view of the same object. The cast throws
        /// InvalidCastException if the base holds a context that is not a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context                          context                                 { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// Returns the static instance declared below, so every instance of this class shares one
        /// ExtCore_SqlTableStaticData. A table class that declares its own static field keeps a
        /// separate one.
        /// </summary>
        public override ExtCore_SqlTableStaticData          StaticData                              { get { return _StaticData; } }
        /// <summary>
        /// Created once, when the class is initialised, and never replaced because it is readonly.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    
        /// <summary>
        /// Reading F91_RptId here creates that descriptor if no earlier read has done so, and that
        /// first read also sets descintegerOwnerKey.
        /// </summary>
        public override void  DefineConstraints                   ()
        {
            // Declares a foreign constraint from F91_RptId to column "CL010770" of table
            // "TB010713". The Form92 class declares the same target pair.
            DefineConstraint_Foreign(F91_RptId, "TB010713", "CL010770");
        }

    
        // Column definitions:
        protected   ExtCore.ExtCore_DescInteger            _F91_Identity;                          [IdentityKey] [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F91_Identity                    { get { if (_F91_Identity == null) _F91_Identity                      = CreateDescInteger_Identity      (_ID_F91_Identity               , _CL_F91_Identity               , "F91_Identity"              )  ; return _F91_Identity;                    } }
        /// <summary>
        /// Id and column code passed to CreateDescInteger_Identity by the [IdentityKey] getter
        /// above. Here the code is "CL0" followed by the id, and the same holds for every column of
        /// this table.
        /// </summary>
        public const                int                               _ID_F91_Identity                        =  20778;                                                                         public const string _CL_F91_Identity                         = "CL020778";
    
        /// <summary>
        /// The chained assignment gives descintegerOwnerKey the same descriptor object as
        /// _F91_RptId, and it happens only on the first read. If this property is never read, this
        /// code leaves descintegerOwnerKey as it was.
        /// </summary>
        protected   ExtCore.ExtCore_DescInteger            _F91_RptId;                                     [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F91_RptId                       { get { if (_F91_RptId == null) descintegerOwnerKey  = _F91_RptId     = CreateDescInteger         (_ID_F91_RptId                  , _CL_F91_RptId                  , "F91_RptId"                 )  ; return _F91_RptId;                       } }
        /// <summary>
        /// Public constants, so other code can name this column by id or by code without creating
        /// an instance.
        /// </summary>
        public const                int                               _ID_F91_RptId                           =  20779;                                                                         public const string _CL_F91_RptId                            = "CL020779";
    
        /// <summary>
        /// String getters here pass the id, the code and the name as literals rather than named
        /// constants. They also pass a fourth integer that differs per column (8 here). Like every
        /// getter in this class, it builds the descriptor once and returns the cached field
        /// afterwards.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F91_01;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_01                           { get { if (_F91_01 == null) _F91_01                                  = CreateDescString                (20747, "CL020747", "F91_01"           ,   8 )  ; return _F91_01;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_02;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_02                           { get { if (_F91_02 == null) _F91_02                                  = CreateDescString                (20748, "CL020748", "F91_02"           ,   9 )  ; return _F91_02;                                  } }
        /// <summary>
        /// The fourth argument is 38, a value shared with F91_09 and F91_10.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F91_03;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_03                           { get { if (_F91_03 == null) _F91_03                                  = CreateDescString                (20749, "CL020749", "F91_03"           ,  38 )  ; return _F91_03;                                  } }
        /// <summary>
        /// F91_04 and F91_05 both pass 34 as the fourth argument.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F91_04;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_04                           { get { if (_F91_04 == null) _F91_04                                  = CreateDescString                (20750, "CL020750", "F91_04"           ,  34 )  ; return _F91_04;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_05;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_05                           { get { if (_F91_05 == null) _F91_05                                  = CreateDescString                (20751, "CL020751", "F91_05"           ,  34 )  ; return _F91_05;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_06;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_06                           { get { if (_F91_06 == null) _F91_06                                  = CreateDescString                (20752, "CL020752", "F91_06"           ,  18 )  ; return _F91_06;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_07;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_07                           { get { if (_F91_07 == null) _F91_07                                  = CreateDescString                (20753, "CL020753", "F91_07"           ,   2 )  ; return _F91_07;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_08;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_08                           { get { if (_F91_08 == null) _F91_08                                  = CreateDescString                (20754, "CL020754", "F91_08"           ,   9 )  ; return _F91_08;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_09;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_09                           { get { if (_F91_09 == null) _F91_09                                  = CreateDescString                (20755, "CL020755", "F91_09"           ,  38 )  ; return _F91_09;                                  } }
        protected   ExtCore.ExtCore_DescString             _F91_10;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_10                           { get { if (_F91_10 == null) _F91_10                                  = CreateDescString                (20756, "CL020756", "F91_10"           ,  38 )  ; return _F91_10;                                  } }
        /// <summary>
        /// Passes 1, the smallest fourth argument in this table.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F91_11;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_11                           { get { if (_F91_11 == null) _F91_11                                  = CreateDescString                (20757, "CL020757", "F91_11"           ,   1 )  ; return _F91_11;                                  } }
        /// <summary>
        /// Last column. Ids 20747 to 20758 follow declaration order, so id = 20746 + column number
        /// (F91_12 → 20758).
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F91_12;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString F91_12                           { get { if (_F91_12 == null) _F91_12                                  = CreateDescString                (20758, "CL020758", "F91_12"           ,  20 )  ; return _F91_12;                                  } }
    
    
        // Constructors:
        public TrlCore_SqlTable_FEC_Form91(TrlCore_Context context)                   : base(context                 ) { }
        /// <summary>
        /// Passes flgSelect to the base unchanged; DeleteRowsForReport uses this overload with
        /// true.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form91(TrlCore_Context context, bool flgSelect)   : base(context, flgSelect      ) { }
        /// <summary>
        /// The ExtCore_SqlDatabase overloads pass the database to the base together with the
        /// context.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form91(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)                     : base(context, sqldatabase    ) { } 
        public TrlCore_SqlTable_FEC_Form91(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)    : base(context, sqldatabase, flgSelect) { }
 
    
        // Delete translation layer method - to complement the Delete method in the base class, SqlTable:
        /// <summary>
        /// Deletes records within the specified sqlconn and with the specified Id in the FECForm91 table.
        /// </summary>
        /// <param name="sqlconn"></param>
        /// <param name="intId"></param>
        public static  void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // A new instance is made on each call, so the condition added below stays local to
            // this method.
            TrlCore_SqlTable_FEC_Form91   s = new TrlCore_SqlTable_FEC_Form91(context, true);
            // Adds the condition F91_RptId = intId. For intId 42, only rows whose report id is 42
            // are targeted. Reading s.F91_RptId also creates that descriptor and sets
            // descintegerOwnerKey on this instance.
            s     .AltWhere       (s.F91_RptId     , "=", intId);
            // Runs on the caller's connection after the condition has been added to this instance.
            s     .SqlDelete      (sqlconn);
        }


        /// <summary>
        /// GetType() reflects the runtime type. The field flags select public and non-public
        /// instance fields, so backing fields such as _F91_01 are included, while const and static
        /// members such as _ID_F91_RptId and _StaticData are left out. GetProperties() without
        /// flags returns only public properties.
        /// </summary>
        [AutoUpdate] protected override (PropertyInfo[], FieldInfo[])  GetReflectionInfo             ()                                                                {    return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }
        /// <summary>
        /// Empty body: this table registers no table references.
        /// </summary>
        [AutoUpdate] public   override void                                         RegisterTableReferences       ()                                                                {                                                                                                                 }
        /// <summary>
        /// Sets every metadata value first and calls SqlInitialize last, so that call sees the
        /// values already assigned.
        /// </summary>
        public                override void                                         SetTableInfo                  ()                                                                {
            
            TableName                   = "TB020777"                    ;     // NOTE: Update by AutoUpdate task, if necessary
            // Repeats the digits of TableName as a number.
            TableId                     =  20777                        ;     // NOTE: Update by AutoUpdate task, if necessary
            ViewName                    = "viewFEC_Form91"              ;     // NOTE: Update by AutoUpdate task, if necessary
            DisplayName                 = "FEC Form 91"                 ;     // NOTE: Update by AutoUpdate task, if necessary
            SymbolicName                = "FECForm91"                   ;     // NOTE: Update by AutoUpdate task, if necessary
            TriggersSupplied            = false                         ;     // NOTE: Update by AutoUpdate task, if necessary
            
            // Adds two application mode numbers, calling AddIfNeeded once for each.
            ApplicationModes            .AddIfNeeded(43957                                                              );
            ApplicationModes            .AddIfNeeded(44182                                                              );

            // Keep this call after the assignments above so that they are in place when it runs.
            SqlInitialize();
        }
    }
}
