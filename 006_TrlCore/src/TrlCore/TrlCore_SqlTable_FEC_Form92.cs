/*
 * Maps a second database table onto typed column descriptors and table metadata, following the
 * same pattern as the Form91 class. Each column property is created on first read from a protected
 * field and then cached. The descriptor types are bool, date-time, decimal, integer and string,
 * and the columns are declared grouped by type, so declaration order does not follow column
 * numbers. Every getter here reads its id and code from named constants. SetTableInfo fills in the
 * metadata and then calls SqlInitialize, DefineConstraints links the report-id column to another
 * table, and the static DeleteRowsForReport deletes all rows for one report id through a given
 * connection.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    /// <summary>
    /// A subclass for the FEC_Form92 table.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form92: TrlCore_SqlTable
    {
        /// <summary>
        /// A typed view of the inherited context; the cast throws InvalidCastException if the base
        /// holds a different context type.
        /// </summary>
        public new TrlCore_Context                          context                                 { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// Returns the single static instance below, which all instances of this class share and
        /// which is separate from the one Form91 keeps.
        /// </summary>
        public override ExtCore_SqlTableStaticData          StaticData                              { get { return _StaticData; } }
        /// <summary>
        /// Readonly and static: created once per class and never reassigned.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    
        /// <summary>
        /// Uses F92_RptId, so calling this creates that descriptor if it does not yet exist and
        /// sets descintegerOwnerKey as well.
        /// </summary>
        public override void  DefineConstraints                   ()
        {
            // Declares a foreign constraint from F92_RptId to column "CL010770" of table
            // "TB010713", the same target that Form91 declares.
            DefineConstraint_Foreign(F92_RptId, "TB010713", "CL010770");
        }

    
        // Column definitions:
        protected   ExtCore.ExtCore_DescBool               _F92_31;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescBool    F92_31                          { get { if (_F92_31 == null) _F92_31                                  = CreateDescBool                  (_ID_F92_31                     , _CL_F92_31                     , "F92_31"                    )  ; return _F92_31;                          } }
        /// <summary>
        /// The bool columns come first because declarations are grouped by type, even though 20825
        /// is larger than every string column id before F92_32.
        /// </summary>
        public const                int                               _ID_F92_31                              =  20825;                                                                         public const string _CL_F92_31                               = "CL020825";
        /// <summary>
        /// Creates an ExtCore_DescBool through CreateDescBool on the first read and returns the
        /// cached field on later reads.
        /// </summary>
        protected   ExtCore.ExtCore_DescBool               _F92_38;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescBool    F92_38                          { get { if (_F92_38 == null) _F92_38                                  = CreateDescBool                  (_ID_F92_38                     , _CL_F92_38                     , "F92_38"                    )  ; return _F92_38;                          } }
        /// <summary>
        /// Id 20832 is the highest column id in this table and belongs to column 38, the last
        /// number.
        /// </summary>
        public const                int                               _ID_F92_38                              =  20832;                                                                         public const string _CL_F92_38                               = "CL020832";
        /// <summary>
        /// F92_15 is the only column built with CreateDescDateTime.
        /// </summary>
        protected   ExtCore.ExtCore_DescDateTime           _F92_15;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescDateTime F92_15                         { get { if (_F92_15 == null) _F92_15                                  = CreateDescDateTime              (_ID_F92_15                     , _CL_F92_15                     , "F92_15"                    )  ; return _F92_15;                        } }
        /// <summary>
        /// Id 20809 = 20794 + 15, the same offset that the numbered columns in this table use.
        /// </summary>
        public const                int                               _ID_F92_15                              =  20809;                                                                         public const string _CL_F92_15                               = "CL020809";
        /// <summary>
        /// Decimal column built by CreateDescDecimal. Unlike the string getters, it takes no fourth
        /// argument.
        /// </summary>
        protected   ExtCore.ExtCore_DescDecimal            _F92_14;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescDecimal F92_14                          { get { if (_F92_14 == null) _F92_14                                  = CreateDescDecimal               (_ID_F92_14                     , _CL_F92_14                     , "F92_14"                    )  ; return _F92_14;                         } }
        /// <summary>
        /// Id 20808 places F92_14 directly after F92_13 (20807) in id order, although it is
        /// declared far from it.
        /// </summary>
        public const                int                               _ID_F92_14                              =  20808;                                                                         public const string _CL_F92_14                               = "CL020808";
        /// <summary>
        /// Second of the two decimal columns. F92_15 lies between them in id order.
        /// </summary>
        protected   ExtCore.ExtCore_DescDecimal            _F92_16;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescDecimal F92_16                          { get { if (_F92_16 == null) _F92_16                                  = CreateDescDecimal               (_ID_F92_16                     , _CL_F92_16                     , "F92_16"                    )  ; return _F92_16;                         } }
        /// <summary>
        /// 20810 = 20794 + 16.
        /// </summary>
        public const                int                               _ID_F92_16                              =  20810;                                                                         public const string _CL_F92_16                               = "CL020810";
        /// <summary>
        /// A plain integer column built with CreateDescInteger. Unlike F92_RptId, it has no
        /// constraint and its getter does not set descintegerOwnerKey.
        /// </summary>
        protected   ExtCore.ExtCore_DescInteger            _F92_24;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F92_24                          { get { if (_F92_24 == null) _F92_24                                  = CreateDescInteger               (_ID_F92_24                     , _CL_F92_24                     , "F92_24"                    )  ; return _F92_24;                         } }
        /// <summary>
        /// 20818 = 20794 + 24; F92_24 is the only numbered column here of integer type.
        /// </summary>
        public const                int                               _ID_F92_24                              =  20818;                                                                         public const string _CL_F92_24                               = "CL020818";
        /// <summary>
        /// The identity column, built by CreateDescInteger_Identity and marked [IdentityKey], the
        /// only one in this class.
        /// </summary>
        protected   ExtCore.ExtCore_DescInteger            _F92_Identity;                                  [IdentityKey] [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F92_Identity                    { get { if (_F92_Identity == null) _F92_Identity                      = CreateDescInteger_Identity      (_ID_F92_Identity               , _CL_F92_Identity               , "F92_Identity"              )  ; return _F92_Identity;                    } }
        /// <summary>
        /// Id and code for the identity getter, read from these constants rather than written as
        /// literals.
        /// </summary>
        public const                int                               _ID_F92_Identity                        =  20793;                                                                         public const string _CL_F92_Identity                         = "CL020745";
        /// <summary>
        /// The chained assignment gives descintegerOwnerKey the same descriptor as _F92_RptId, and
        /// only on the first read. Both DefineConstraints and DeleteRowsForReport read this
        /// property, so either one triggers it.
        /// </summary>
        protected   ExtCore.ExtCore_DescInteger            _F92_RptId;                                     [ColumnDescriptor] public           ExtCore.ExtCore_DescInteger F92_RptId                       { get { if (_F92_RptId == null) descintegerOwnerKey  = _F92_RptId     = CreateDescInteger         (_ID_F92_RptId                  , _CL_F92_RptId                  , "F92_RptId"                 )  ; return _F92_RptId;                       } }
        /// <summary>
        /// 20794 comes right after the table id 20792 and the identity id 20793. Each numbered
        /// column's id is 20794 plus its number.
        /// </summary>
        public const                int                               _ID_F92_RptId                           =  20794;                                                                         public const string _CL_F92_RptId                            = "CL020794";
        /// <summary>
        /// The first string column. CreateDescString takes a fourth integer that differs per column
        /// (8 here); F92_36 passes the same value.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_01;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_01                          { get { if (_F92_01 == null) _F92_01                                  = CreateDescString                (_ID_F92_01                     , _CL_F92_01                     , "F92_01"             ,   8 )  ; return _F92_01;                           } }
        /// <summary>
        /// 20795 = 20794 + 1.
        /// </summary>
        public const                int                               _ID_F92_01                              =  20795;                                                                         public const string _CL_F92_01                               = "CL020795";
        /// <summary>
        /// The fourth argument is 9, a value shared with F92_09, F92_19, F92_20, F92_30 and F92_37.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_02;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_02                          { get { if (_F92_02 == null) _F92_02                                  = CreateDescString                (_ID_F92_02                     , _CL_F92_02                     , "F92_02"             ,   9 )  ; return _F92_02;                           } }
        public const                int                               _ID_F92_02                              =  20796;                                                                         public const string _CL_F92_02                               = "CL020796";
        /// <summary>
        /// The fourth argument is 3, the same as for F92_17.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_03;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_03                          { get { if (_F92_03 == null) _F92_03                                  = CreateDescString                (_ID_F92_03                     , _CL_F92_03                     , "F92_03"             ,   3 )  ; return _F92_03;                           } }
        public const                int                               _ID_F92_03                              =  20797;                                                                         public const string _CL_F92_03                               = "CL020797";
        /// <summary>
        /// The fourth argument is 90. F92_04 to F92_08 pass 90, 34, 34, 18 and 2, the same run as
        /// F92_25 to F92_29.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_04;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_04                          { get { if (_F92_04 == null) _F92_04                                  = CreateDescString                (_ID_F92_04                     , _CL_F92_04                     , "F92_04"             ,  90 )  ; return _F92_04;                           } }
        public const                int                               _ID_F92_04                              =  20798;                                                                         public const string _CL_F92_04                               = "CL020798";
        /// <summary>
        /// The fourth argument is 34, the same as for F92_06, F92_26 and F92_27.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_05;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_05                          { get { if (_F92_05 == null) _F92_05                                  = CreateDescString                (_ID_F92_05                     , _CL_F92_05                     , "F92_05"             ,  34 )  ; return _F92_05;                           } }
        public const                int                               _ID_F92_05                              =  20799;                                                                         public const string _CL_F92_05                               = "CL020799";
        protected   ExtCore.ExtCore_DescString             _F92_06;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_06                          { get { if (_F92_06 == null) _F92_06                                  = CreateDescString                (_ID_F92_06                     , _CL_F92_06                     , "F92_06"             ,  34 )  ; return _F92_06;                           } }
        public const                int                               _ID_F92_06                              =  20800;                                                                         public const string _CL_F92_06                               = "CL020800";
        /// <summary>
        /// The fourth argument is 18, matching F92_28.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_07;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_07                          { get { if (_F92_07 == null) _F92_07                                  = CreateDescString                (_ID_F92_07                     , _CL_F92_07                     , "F92_07"             ,  18 )  ; return _F92_07;                           } }
        public const                int                               _ID_F92_07                              =  20801;                                                                         public const string _CL_F92_07                               = "CL020801";
        /// <summary>
        /// The fourth argument is 2, like F92_23 and F92_29.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_08;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_08                          { get { if (_F92_08 == null) _F92_08                                  = CreateDescString                (_ID_F92_08                     , _CL_F92_08                     , "F92_08"             ,   2 )  ; return _F92_08;                           } }
        public const                int                               _ID_F92_08                              =  20802;                                                                         public const string _CL_F92_08                               = "CL020802";
        protected   ExtCore.ExtCore_DescString             _F92_09;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_09                          { get { if (_F92_09 == null) _F92_09                                  = CreateDescString                (_ID_F92_09                     , _CL_F92_09                     , "F92_09"             ,   9 )  ; return _F92_09;                           } }
        public const                int                               _ID_F92_09                              =  20803;                                                                         public const string _CL_F92_09                               = "CL020803";
        /// <summary>
        /// The fourth argument is 5, the only column in this table that uses that value.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_10;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_10                          { get { if (_F92_10 == null) _F92_10                                  = CreateDescString                (_ID_F92_10                     , _CL_F92_10                     , "F92_10"             ,   5 )  ; return _F92_10;                           } }
        public const                int                               _ID_F92_10                              =  20804;                                                                         public const string _CL_F92_10                               = "CL020804";
        /// <summary>
        /// The fourth argument is 20, shared with F92_34 and F92_35.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_11;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_11                          { get { if (_F92_11 == null) _F92_11                                  = CreateDescString                (_ID_F92_11                     , _CL_F92_11                     , "F92_11"             ,  20 )  ; return _F92_11;                           } }
        public const                int                               _ID_F92_11                              =  20805;                                                                         public const string _CL_F92_11                               = "CL020805";
        /// <summary>
        /// F92_12 and F92_13 both pass 38, as F92_21 does.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_12;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_12                          { get { if (_F92_12 == null) _F92_12                                  = CreateDescString                (_ID_F92_12                     , _CL_F92_12                     , "F92_12"             ,  38 )  ; return _F92_12;                           } }
        public const                int                               _ID_F92_12                              =  20806;                                                                         public const string _CL_F92_12                               = "CL020806";
        protected   ExtCore.ExtCore_DescString             _F92_13;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_13                          { get { if (_F92_13 == null) _F92_13                                  = CreateDescString                (_ID_F92_13                     , _CL_F92_13                     , "F92_13"             ,  38 )  ; return _F92_13;                           } }
        /// <summary>
        /// 20807 is the last id before the non-string columns F92_14 to F92_16 take 20808 to 20810.
        /// </summary>
        public const                int                               _ID_F92_13                              =  20807;                                                                         public const string _CL_F92_13                               = "CL020807";
        /// <summary>
        /// String ids resume at F92_17 after the decimal and date-time columns.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_17;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_17                          { get { if (_F92_17 == null) _F92_17                                  = CreateDescString                (_ID_F92_17                     , _CL_F92_17                     , "F92_17"             ,   3 )  ; return _F92_17;                           } }
        public const                int                               _ID_F92_17                              =  20811;                                                                         public const string _CL_F92_17                               = "CL020811";
        /// <summary>
        /// The fourth argument is 40, which no other column in this table uses.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_18;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_18                          { get { if (_F92_18 == null) _F92_18                                  = CreateDescString                (_ID_F92_18                     , _CL_F92_18                     , "F92_18"             ,  40 )  ; return _F92_18;                           } }
        public const                int                               _ID_F92_18                              =  20812;                                                                         public const string _CL_F92_18                               = "CL020812";
        /// <summary>
        /// F92_19 and F92_20 both pass 9.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_19;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_19                          { get { if (_F92_19 == null) _F92_19                                  = CreateDescString                (_ID_F92_19                     , _CL_F92_19                     , "F92_19"             ,   9 )  ; return _F92_19;                           } }
        public const                int                               _ID_F92_19                              =  20813;                                                                         public const string _CL_F92_19                               = "CL020813";
        protected   ExtCore.ExtCore_DescString             _F92_20;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_20                          { get { if (_F92_20 == null) _F92_20                                  = CreateDescString                (_ID_F92_20                     , _CL_F92_20                     , "F92_20"             ,   9 )  ; return _F92_20;                           } }
        public const                int                               _ID_F92_20                              =  20814;                                                                         public const string _CL_F92_20                               = "CL020814";
        protected   ExtCore.ExtCore_DescString             _F92_21;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_21                          { get { if (_F92_21 == null) _F92_21                                  = CreateDescString                (_ID_F92_21                     , _CL_F92_21                     , "F92_21"             ,  38 )  ; return _F92_21;                           } }
        public const                int                               _ID_F92_21                              =  20815;                                                                         public const string _CL_F92_21                               = "CL020815";
        /// <summary>
        /// The fourth argument is 1, the smallest here, shared with F92_33.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_22;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_22                          { get { if (_F92_22 == null) _F92_22                                  = CreateDescString                (_ID_F92_22                     , _CL_F92_22                     , "F92_22"             ,   1 )  ; return _F92_22;                           } }
        public const                int                               _ID_F92_22                              =  20816;                                                                         public const string _CL_F92_22                               = "CL020816";
        protected   ExtCore.ExtCore_DescString             _F92_23;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_23                          { get { if (_F92_23 == null) _F92_23                                  = CreateDescString                (_ID_F92_23                     , _CL_F92_23                     , "F92_23"             ,   2 )  ; return _F92_23;                           } }
        public const                int                               _ID_F92_23                              =  20817;                                                                         public const string _CL_F92_23                               = "CL020817";
        /// <summary>
        /// The run 90, 34, 34, 18, 2 starts again here, covering F92_25 to F92_29.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_25;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_25                          { get { if (_F92_25 == null) _F92_25                                  = CreateDescString                (_ID_F92_25                     , _CL_F92_25                     , "F92_25"             ,  90 )  ; return _F92_25;                           } }
        /// <summary>
        /// 20819 = 20794 + 25. F92_24 (20818) sits just before it as the integer column.
        /// </summary>
        public const                int                               _ID_F92_25                              =  20819;                                                                         public const string _CL_F92_25                               = "CL020819";
        protected   ExtCore.ExtCore_DescString             _F92_26;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_26                          { get { if (_F92_26 == null) _F92_26                                  = CreateDescString                (_ID_F92_26                     , _CL_F92_26                     , "F92_26"             ,  34 )  ; return _F92_26;                           } }
        public const                int                               _ID_F92_26                              =  20820;                                                                         public const string _CL_F92_26                               = "CL020820";
        protected   ExtCore.ExtCore_DescString             _F92_27;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_27                          { get { if (_F92_27 == null) _F92_27                                  = CreateDescString                (_ID_F92_27                     , _CL_F92_27                     , "F92_27"             ,  34 )  ; return _F92_27;                           } }
        public const                int                               _ID_F92_27                              =  20821;                                                                         public const string _CL_F92_27                               = "CL020821";
        protected   ExtCore.ExtCore_DescString             _F92_28;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_28                          { get { if (_F92_28 == null) _F92_28                                  = CreateDescString                (_ID_F92_28                     , _CL_F92_28                     , "F92_28"             ,  18 )  ; return _F92_28;                           } }
        public const                int                               _ID_F92_28                              =  20822;                                                                         public const string _CL_F92_28                               = "CL020822";
        protected   ExtCore.ExtCore_DescString             _F92_29;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_29                          { get { if (_F92_29 == null) _F92_29                                  = CreateDescString                (_ID_F92_29                     , _CL_F92_29                     , "F92_29"             ,   2 )  ; return _F92_29;                           } }
        public const                int                               _ID_F92_29                              =  20823;                                                                         public const string _CL_F92_29                               = "CL020823";
        /// <summary>
        /// The fourth argument is 9. The bool column F92_31 takes the next id, 20825.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_30;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_30                          { get { if (_F92_30 == null) _F92_30                                  = CreateDescString                (_ID_F92_30                     , _CL_F92_30                     , "F92_30"             ,   9 )  ; return _F92_30;                           } }
        public const                int                               _ID_F92_30                              =  20824;                                                                         public const string _CL_F92_30                               = "CL020824";
        /// <summary>
        /// Passes 100, the largest fourth argument in this table.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_32;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_32                          { get { if (_F92_32 == null) _F92_32                                  = CreateDescString                (_ID_F92_32                     , _CL_F92_32                     , "F92_32"             , 100 )  ; return _F92_32;                           } }
        /// <summary>
        /// 20826 = 20794 + 32, the id after the bool F92_31.
        /// </summary>
        public const                int                               _ID_F92_32                              =  20826;                                                                         public const string _CL_F92_32                               = "CL020826";
        protected   ExtCore.ExtCore_DescString             _F92_33;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_33                          { get { if (_F92_33 == null) _F92_33                                  = CreateDescString                (_ID_F92_33                     , _CL_F92_33                     , "F92_33"             ,   1 )  ; return _F92_33;                           } }
        public const                int                               _ID_F92_33                              =  20827;                                                                         public const string _CL_F92_33                               = "CL020827";
        protected   ExtCore.ExtCore_DescString             _F92_34;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_34                          { get { if (_F92_34 == null) _F92_34                                  = CreateDescString                (_ID_F92_34                     , _CL_F92_34                     , "F92_34"             ,  20 )  ; return _F92_34;                           } }
        public const                int                               _ID_F92_34                              =  20828;                                                                         public const string _CL_F92_34                               = "CL020828";
        /// <summary>
        /// F92_34 and F92_35 both pass 20.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_35;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_35                          { get { if (_F92_35 == null) _F92_35                                  = CreateDescString                (_ID_F92_35                     , _CL_F92_35                     , "F92_35"             ,  20 )  ; return _F92_35;                           } }
        public const                int                               _ID_F92_35                              =  20829;                                                                         public const string _CL_F92_35                               = "CL020829";
        /// <summary>
        /// F92_36 and F92_37 pass 8 and 9, the same pair as F92_01 and F92_02.
        /// </summary>
        protected   ExtCore.ExtCore_DescString             _F92_36;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_36                          { get { if (_F92_36 == null) _F92_36                                  = CreateDescString                (_ID_F92_36                     , _CL_F92_36                     , "F92_36"             ,   8 )  ; return _F92_36;                           } }
        public const                int                               _ID_F92_36                              =  20830;                                                                         public const string _CL_F92_36                               = "CL020830";
        protected   ExtCore.ExtCore_DescString             _F92_37;                                        [ColumnDescriptor] public           ExtCore.ExtCore_DescString  F92_37                          { get { if (_F92_37 == null) _F92_37                                  = CreateDescString                (_ID_F92_37                     , _CL_F92_37                     , "F92_37"             ,   9 )  ; return _F92_37;                           } }
        /// <summary>
        /// The last string constants. F92_38, the bool declared near the top, holds the following
        /// id, 20832.
        /// </summary>
        public const                int                               _ID_F92_37                              =  20831;                                                                         public const string _CL_F92_37                               = "CL020831";
    
    
        // Constructors:
        public TrlCore_SqlTable_FEC_Form92(TrlCore_Context context)                   : base(context                 ) { }
        /// <summary>
        /// Passes flgSelect to the base unchanged; DeleteRowsForReport calls this overload with
        /// true.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form92(TrlCore_Context context, bool flgSelect)   : base(context, flgSelect      ) { }
        /// <summary>
        /// The ExtCore_SqlDatabase overloads pass the given database to the base together with the
        /// context.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form92(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)                     : base(context, sqldatabase    ) { } 
        /// <summary>
        /// Combines both: an explicit database and the flgSelect flag.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form92(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)    : base(context, sqldatabase, flgSelect) { }
 
    
        // Delete translation layer method - to complement the Delete method in the base class, SqlTable:
        /// <summary>
        /// Deletes records within the specified sqlconn and with the specified Id in the FECForm92 table.
        /// </summary>
        /// <param name="sqlconn"></param>
        /// <param name="intId"></param>
        public static  void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // A new instance is made on each call, so the condition added below does not reach any
            // instance the caller holds.
            TrlCore_SqlTable_FEC_Form92   s = new TrlCore_SqlTable_FEC_Form92(context, true);
            // Adds F92_RptId = intId as the condition. For intId 7, only rows with report id 7 are
            // targeted. This read also creates the RptId descriptor on this instance.
            s     .AltWhere       (s.F92_RptId     , "=", intId);
            // Runs on the caller's connection, after the condition has been added to this
            // instance.
            s     .SqlDelete      (sqlconn);
        }


        /// <summary>
        /// Reflects the runtime type. The field flags select public and non-public instance fields,
        /// so the backing fields are included, while const members such as _ID_F92_01 and the
        /// static _StaticData are not. GetProperties() with no flags returns public properties
        /// only.
        /// </summary>
        [AutoUpdate] protected override (PropertyInfo[], FieldInfo[])  GetReflectionInfo             ()                                                                {    return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }
        /// <summary>
        /// Empty body: no table references are registered for this table.
        /// </summary>
        [AutoUpdate] public   override void                                         RegisterTableReferences       ()                                                                {                                                                                                                 }
        /// <summary>
        /// Assigns the metadata first and calls SqlInitialize last, so that call runs with every
        /// value below already set.
        /// </summary>
        public                override void                                         SetTableInfo                  ()                                                                {
            
            // The digits match TableId below and are two lower than the report-id column id,
            // 20794.
            TableName                   = "TB020792"                    ;     // NOTE: Update by AutoUpdate task, if necessary
            // Numeric form of the table id; the identity column id, 20793, follows it directly.
            TableId                     =  20792                        ;     // NOTE: Update by AutoUpdate task, if necessary
            ViewName                    = "viewFEC_Form92"              ;     // NOTE: Update by AutoUpdate task, if necessary
            DisplayName                 = "FEC Form 92"                 ;     // NOTE: Update by AutoUpdate task, if necessary
            SymbolicName                = "FECForm92"                   ;     // NOTE: Update by AutoUpdate task, if necessary
            // Set to false here, as in Form91.
            TriggersSupplied            = false                         ;     // NOTE: Update by AutoUpdate task, if necessary
            
            // The same two application mode numbers as in Form91, each added through AddIfNeeded.
            ApplicationModes            .AddIfNeeded(43957                                                              );
            ApplicationModes            .AddIfNeeded(44182                                                              );

            // Keep this last so that the names, ids and modes above are set before it runs.
            SqlInitialize();
        }
    }
}
