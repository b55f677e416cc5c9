namespace TrlCore {
using System.Reflection ;
using ExtCore ;
using System.Data.Common ;
using System.Data.SqlClient ;

    
   /// <summary>
   /// Describes one table. Each column descriptor is created on the first read of its property and
   /// then cached for the life of this instance.
   /// </summary>
   [AutoUpdate()]
   [SqlTable()] 
   public class TrlCore_SqlTable_FEC_Form1M: TrlCore_SqlTable
   {

      /// <summary>
      /// Hides the base context with the concrete type. Every constructor here accepts only a
      /// TrlCore_Context, so for instances built through them the cast holds.
      /// </summary>
      public new TrlCore_Context context 
      {
         get {return (TrlCore_Context) base.context ; }
      }
      
      /// <summary>
      /// The same static object is returned for every instance of this table.
      /// </summary>
      public override ExtCore_SqlTableStaticData StaticData {get {return _StaticData ;}}
      
      /// <summary>
      /// Shared by all instances because it is static readonly, so nothing per-instance may be kept
      /// in it.
      /// </summary>
      static private readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData() ;

      /// <summary>
      /// Backing fields for the column properties. They stay null until the matching property is
      /// first read.
      /// </summary>
      protected ExtCore_DescDateTime _F1M_010 ;
      protected ExtCore_DescDateTime _F1M_042 ;
      protected ExtCore_DescDateTime _F1M_043 ;
      protected ExtCore_DescDateTime _F1M_044 ;
      protected ExtCore_DescDateTime _F1M_045 ;
      protected ExtCore_DescDateTime _F1M_047 ;
      protected ExtCore_DescInteger _F1M_Identity ;
      protected ExtCore_DescInteger _F1M_RptId ;
      protected ExtCore_DescString _F1M_001 ;
      protected ExtCore_DescString _F1M_002 ;
      protected ExtCore_DescString _F1M_003 ;
      protected ExtCore_DescString _F1M_004 ;
      protected ExtCore_DescString _F1M_005 ;
      protected ExtCore_DescString _F1M_006 ;
      protected ExtCore_DescString _F1M_007 ;
      protected ExtCore_DescString _F1M_008 ;
      protected ExtCore_DescString _F1M_009 ;
      protected ExtCore_DescString _F1M_011 ;
      protected ExtCore_DescString _F1M_012 ;
      protected ExtCore_DescString _F1M_013 ;
      protected ExtCore_DescString _F1M_014 ;
      protected ExtCore_DescString _F1M_015 ;
      protected ExtCore_DescString _F1M_016 ;
      protected ExtCore_DescString _F1M_019 ;
      protected ExtCore_DescString _F1M_020 ;
      protected ExtCore_DescString _F1M_021 ;
      protected ExtCore_DescString _F1M_022 ;
      protected ExtCore_DescString _F1M_025 ;
      protected ExtCore_DescString _F1M_026 ;
      protected ExtCore_DescString _F1M_027 ;
      protected ExtCore_DescString _F1M_028 ;
      protected ExtCore_DescString _F1M_031 ;
      protected ExtCore_DescString _F1M_033 ;
      protected ExtCore_DescString _F1M_034 ;
      protected ExtCore_DescString _F1M_037 ;
      protected ExtCore_DescString _F1M_038 ;
      protected ExtCore_DescString _F1M_039 ;
      protected ExtCore_DescString _F1M_040 ;
      protected ExtCore_DescString _F1M_046 ;
      


      /// <summary>
      /// Each column id is the table id plus the field number: 19894 + 1 = 19895 for F1M_001, and
      /// 19894 + 47 = 19941 for F1M_047. F1M_Identity and F1M_RptId take the next two ids, 19942
      /// and 19943. Field numbers with no member here, such as 017 and 018, leave their ids unused.
      /// </summary>
      public const int _ID_F1M_001 = 19895 ;
      public const int _ID_F1M_002 = 19896 ;
      public const int _ID_F1M_003 = 19897 ;
      public const int _ID_F1M_004 = 19898 ;
      public const int _ID_F1M_005 = 19899 ;
      public const int _ID_F1M_006 = 19900 ;
      public const int _ID_F1M_007 = 19901 ;
      public const int _ID_F1M_008 = 19902 ;
      public const int _ID_F1M_009 = 19903 ;
      public const int _ID_F1M_010 = 19904 ;
      public const int _ID_F1M_011 = 19905 ;
      public const int _ID_F1M_012 = 19906 ;
      public const int _ID_F1M_013 = 19907 ;
      public const int _ID_F1M_014 = 19908 ;
      public const int _ID_F1M_015 = 19909 ;
      public const int _ID_F1M_016 = 19910 ;
      public const int _ID_F1M_019 = 19913 ;
      public const int _ID_F1M_020 = 19914 ;
      public const int _ID_F1M_021 = 19915 ;
      public const int _ID_F1M_022 = 19916 ;
      public const int _ID_F1M_025 = 19919 ;
      public const int _ID_F1M_026 = 19920 ;
      public const int _ID_F1M_027 = 19921 ;
      public const int _ID_F1M_028 = 19922 ;
      public const int _ID_F1M_031 = 19925 ;
      public const int _ID_F1M_033 = 19927 ;
      public const int _ID_F1M_034 = 19928 ;
      public const int _ID_F1M_037 = 19931 ;
      public const int _ID_F1M_038 = 19932 ;
      public const int _ID_F1M_039 = 19933 ;
      public const int _ID_F1M_040 = 19934 ;
      public const int _ID_F1M_042 = 19936 ;
      public const int _ID_F1M_043 = 19937 ;
      public const int _ID_F1M_044 = 19938 ;
      public const int _ID_F1M_045 = 19939 ;
      public const int _ID_F1M_046 = 19940 ;
      public const int _ID_F1M_047 = 19941 ;
      public const int _ID_F1M_Identity = 19942 ;
      public const int _ID_F1M_RptId = 19943 ;

      /// <summary>
      /// Each column name is "CL0" followed by the column id, as in 19895 giving "CL019895". It
      /// must stay in step with the matching _ID_ constant above.
      /// </summary>
      public	const	string	_CL_F1M_001	 =	"CL019895"	;
      public	const	string	_CL_F1M_002	 =	"CL019896"	;
      public	const	string	_CL_F1M_003	 =	"CL019897"	;
      public	const	string	_CL_F1M_004	 =	"CL019898"	;
      public	const	string	_CL_F1M_005	 =	"CL019899"	;
      public	const	string	_CL_F1M_006	 =	"CL019900"	;
      public	const	string	_CL_F1M_007	 =	"CL019901"	;
      public	const	string	_CL_F1M_008	 =	"CL019902"	;
      public	const	string	_CL_F1M_009	 =	"CL019903"	;
      public	const	string	_CL_F1M_010	 =	"CL019904"	;
      public	const	string	_CL_F1M_011	 =	"CL019905"	;
      public	const	string	_CL_F1M_012	 =	"CL019906"	;
      public	const	string	_CL_F1M_013	 =	"CL019907"	;
      public	const	string	_CL_F1M_014	 =	"CL019908"	;
      public	const	string	_CL_F1M_015	 =	"CL019909"	;
      public	const	string	_CL_F1M_016	 =	"CL019910"	;
      public	const	string	_CL_F1M_019	 =	"CL019913"	;
      public	const	string	_CL_F1M_020	 =	"CL019914"	;
      public	const	string	_CL_F1M_021	 =	"CL019915"	;
      public	const	string	_CL_F1M_022	 =	"CL019916"	;
      public	const	string	_CL_F1M_025	 =	"CL019919"	;
      public	const	string	_CL_F1M_026	 =	"CL019920"	;
      public	const	string	_CL_F1M_027	 =	"CL019921"	;
      public	const	string	_CL_F1M_028	 =	"CL019922"	;
      public	const	string	_CL_F1M_031	 =	"CL019925"	;
      public	const	string	_CL_F1M_033	 =	"CL019927"	;
      public	const	string	_CL_F1M_034	 =	"CL019928"	;
      public	const	string	_CL_F1M_037	 =	"CL019931"	;
      public	const	string	_CL_F1M_038	 =	"CL019932"	;
      public	const	string	_CL_F1M_039	 =	"CL019933"	;
      public	const	string	_CL_F1M_040	 =	"CL019934"	;
      public	const	string	_CL_F1M_042	 =	"CL019936"	;
      public	const	string	_CL_F1M_043	 =	"CL019937"	;
      public	const	string	_CL_F1M_044	 =	"CL019938"	;
      public	const	string	_CL_F1M_045	 =	"CL019939"	;
      public	const	string	_CL_F1M_046	 =	"CL019940"	;
      public	const	string	_CL_F1M_047	 =	"CL019941"	;
      public	const	string	_CL_F1M_Identity	 =	"CL019942"	;
      public	const	string	_CL_F1M_RptId	 =	"CL019943"	;

            [ColumnDescriptor()]
      public	ExtCore_DescDateTime	F1M_010
      {
         get
         {
            // The null check means the descriptor is built once per instance; later reads return
            // the same object.
            if ( _F1M_010 == null )
            {
               _F1M_010 = this.CreateDescDateTime ( _ID_F1M_010 , _CL_F1M_010 , "F1M_010" ) ;
            }
            return _F1M_010 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescDateTime	F1M_042
      {
         get
         {
            if ( _F1M_042 == null )
            {
               _F1M_042 = this.CreateDescDateTime ( _ID_F1M_042 , _CL_F1M_042 , "F1M_042" ) ;
            }
            return _F1M_042 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescDateTime	F1M_043
      {
         get
         {
            if ( _F1M_043 == null )
            {
               _F1M_043 = this.CreateDescDateTime ( _ID_F1M_043 , _CL_F1M_043 , "F1M_043" ) ;
            }
            return _F1M_043 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescDateTime	F1M_044
      {
         get
         {
            if ( _F1M_044 == null )
            {
               _F1M_044 = this.CreateDescDateTime ( _ID_F1M_044 , _CL_F1M_044 , "F1M_044" ) ;
            }
            return _F1M_044 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescDateTime	F1M_045
      {
         get
         {
            if ( _F1M_045 == null )
            {
               _F1M_045 = this.CreateDescDateTime ( _ID_F1M_045 , _CL_F1M_045 , "F1M_045" ) ;
            }
            return _F1M_045 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescDateTime	F1M_047
      {
         get
         {
            if ( _F1M_047 == null )
            {
               _F1M_047 = this.CreateDescDateTime ( _ID_F1M_047 , _CL_F1M_047 , "F1M_047" ) ;
            }
            return _F1M_047 ;
         }
      }
      
            /// <summary>
            /// The only identity column, so it uses the identity variant of the integer descriptor.
            /// </summary>
            [IdentityKey()] 
      [ColumnDescriptor()]
      public	ExtCore_DescInteger	F1M_Identity
      {
         get
         {
            if ( _F1M_Identity == null )
            {
               // Built with CreateDescInteger_Identity, unlike F1M_RptId, which uses the plain
               // integer variant.
               _F1M_Identity = this.CreateDescInteger_Identity ( _ID_F1M_Identity , _CL_F1M_Identity , "F1M_Identity" ) ;
            }
            return _F1M_Identity ;
         }
      }
            
            /// <summary>
            /// Link to the parent report. It is the column that DefineConstraints and
            /// DeleteRowsForVoter use.
            /// </summary>
            [ColumnDescriptor()]
      public	ExtCore_DescInteger	F1M_RptId
      {
         get
         {
            if ( _F1M_RptId == null )
            {
               // The chained assignment also stores this descriptor in descintegerOwnerKey, and
               // that happens only on the first read of F1M_RptId. Until this property (or
               // DefineConstraints, which reads it) has run, descintegerOwnerKey still holds
               // whatever value it had before.
               descintegerOwnerKey =
								_F1M_RptId = this.CreateDescInteger ( _ID_F1M_RptId , _CL_F1M_RptId , "F1M_RptId" ) ;
            }
            return _F1M_RptId ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_001
      {
         get
         {
            if ( _F1M_001 == null )
            {
               // The last argument is the column length in characters, so this column holds at
               // most 4.
               _F1M_001 = this.CreateDescString ( _ID_F1M_001 , _CL_F1M_001 , "F1M_001" , 4) ;
            }
            return _F1M_001 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_002
      {
         get
         {
            if ( _F1M_002 == null )
            {
               _F1M_002 = this.CreateDescString ( _ID_F1M_002 , _CL_F1M_002 , "F1M_002" , 9) ;
            }
            return _F1M_002 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_003
      {
         get
         {
            if ( _F1M_003 == null )
            {
               // One of the two widest string columns, at 200 characters. The other is F1M_012.
               _F1M_003 = this.CreateDescString ( _ID_F1M_003 , _CL_F1M_003 , "F1M_003" , 200) ;
            }
            return _F1M_003 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_004
      {
         get
         {
            if ( _F1M_004 == null )
            {
               _F1M_004 = this.CreateDescString ( _ID_F1M_004 , _CL_F1M_004 , "F1M_004" , 34) ;
            }
            return _F1M_004 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_005
      {
         get
         {
            if ( _F1M_005 == null )
            {
               _F1M_005 = this.CreateDescString ( _ID_F1M_005 , _CL_F1M_005 , "F1M_005" , 34) ;
            }
            return _F1M_005 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_006
      {
         get
         {
            if ( _F1M_006 == null )
            {
               _F1M_006 = this.CreateDescString ( _ID_F1M_006 , _CL_F1M_006 , "F1M_006" , 30) ;
            }
            return _F1M_006 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_007
      {
         get
         {
            if ( _F1M_007 == null )
            {
               _F1M_007 = this.CreateDescString ( _ID_F1M_007 , _CL_F1M_007 , "F1M_007" , 2) ;
            }
            return _F1M_007 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_008
      {
         get
         {
            if ( _F1M_008 == null )
            {
               _F1M_008 = this.CreateDescString ( _ID_F1M_008 , _CL_F1M_008 , "F1M_008" , 9) ;
            }
            return _F1M_008 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_009
      {
         get
         {
            if ( _F1M_009 == null )
            {
               // Length 1: a single-character column. F1M_019 and F1M_039 are the same width.
               _F1M_009 = this.CreateDescString ( _ID_F1M_009 , _CL_F1M_009 , "F1M_009" , 1) ;
            }
            return _F1M_009 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_011
      {
         get
         {
            if ( _F1M_011 == null )
            {
               _F1M_011 = this.CreateDescString ( _ID_F1M_011 , _CL_F1M_011 , "F1M_011" , 9) ;
            }
            return _F1M_011 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_012
      {
         get
         {
            if ( _F1M_012 == null )
            {
               _F1M_012 = this.CreateDescString ( _ID_F1M_012 , _CL_F1M_012 , "F1M_012" , 200) ;
            }
            return _F1M_012 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_013
      {
         get
         {
            if ( _F1M_013 == null )
            {
               _F1M_013 = this.CreateDescString ( _ID_F1M_013 , _CL_F1M_013 , "F1M_013" , 9) ;
            }
            return _F1M_013 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_014
      {
         get
         {
            if ( _F1M_014 == null )
            {
               _F1M_014 = this.CreateDescString ( _ID_F1M_014 , _CL_F1M_014 , "F1M_014" , 30) ;
            }
            return _F1M_014 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_015
      {
         get
         {
            if ( _F1M_015 == null )
            {
               _F1M_015 = this.CreateDescString ( _ID_F1M_015 , _CL_F1M_015 , "F1M_015" , 20) ;
            }
            return _F1M_015 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_016
      {
         get
         {
            if ( _F1M_016 == null )
            {
               _F1M_016 = this.CreateDescString ( _ID_F1M_016 , _CL_F1M_016 , "F1M_016" , 20) ;
            }
            return _F1M_016 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_019
      {
         get
         {
            if ( _F1M_019 == null )
            {
               _F1M_019 = this.CreateDescString ( _ID_F1M_019 , _CL_F1M_019 , "F1M_019" , 1) ;
            }
            return _F1M_019 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_020
      {
         get
         {
            if ( _F1M_020 == null )
            {
               _F1M_020 = this.CreateDescString ( _ID_F1M_020 , _CL_F1M_020 , "F1M_020" , 2) ;
            }
            return _F1M_020 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_021
      {
         get
         {
            if ( _F1M_021 == null )
            {
               _F1M_021 = this.CreateDescString ( _ID_F1M_021 , _CL_F1M_021 , "F1M_021" , 2) ;
            }
            return _F1M_021 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_022
      {
         get
         {
            if ( _F1M_022 == null )
            {
               _F1M_022 = this.CreateDescString ( _ID_F1M_022 , _CL_F1M_022 , "F1M_022" , 2) ;
            }
            return _F1M_022 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_025
      {
         get
         {
            if ( _F1M_025 == null )
            {
               _F1M_025 = this.CreateDescString ( _ID_F1M_025 , _CL_F1M_025 , "F1M_025" , 20) ;
            }
            return _F1M_025 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_026
      {
         get
         {
            if ( _F1M_026 == null )
            {
               _F1M_026 = this.CreateDescString ( _ID_F1M_026 , _CL_F1M_026 , "F1M_026" , 20) ;
            }
            return _F1M_026 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_027
      {
         get
         {
            if ( _F1M_027 == null )
            {
               _F1M_027 = this.CreateDescString ( _ID_F1M_027 , _CL_F1M_027 , "F1M_027" , 10) ;
            }
            return _F1M_027 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_028
      {
         get
         {
            if ( _F1M_028 == null )
            {
               _F1M_028 = this.CreateDescString ( _ID_F1M_028 , _CL_F1M_028 , "F1M_028" , 10) ;
            }
            return _F1M_028 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_031
      {
         get
         {
            if ( _F1M_031 == null )
            {
               _F1M_031 = this.CreateDescString ( _ID_F1M_031 , _CL_F1M_031 , "F1M_031" , 2) ;
            }
            return _F1M_031 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_033
      {
         get
         {
            if ( _F1M_033 == null )
            {
               _F1M_033 = this.CreateDescString ( _ID_F1M_033 , _CL_F1M_033 , "F1M_033" , 9) ;
            }
            return _F1M_033 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_034
      {
         get
         {
            if ( _F1M_034 == null )
            {
               _F1M_034 = this.CreateDescString ( _ID_F1M_034 , _CL_F1M_034 , "F1M_034" , 30) ;
            }
            return _F1M_034 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_037
      {
         get
         {
            if ( _F1M_037 == null )
            {
               _F1M_037 = this.CreateDescString ( _ID_F1M_037 , _CL_F1M_037 , "F1M_037" , 10) ;
            }
            return _F1M_037 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_038
      {
         get
         {
            if ( _F1M_038 == null )
            {
               _F1M_038 = this.CreateDescString ( _ID_F1M_038 , _CL_F1M_038 , "F1M_038" , 10) ;
            }
            return _F1M_038 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_039
      {
         get
         {
            if ( _F1M_039 == null )
            {
               _F1M_039 = this.CreateDescString ( _ID_F1M_039 , _CL_F1M_039 , "F1M_039" , 1) ;
            }
            return _F1M_039 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_040
      {
         get
         {
            if ( _F1M_040 == null )
            {
               _F1M_040 = this.CreateDescString ( _ID_F1M_040 , _CL_F1M_040 , "F1M_040" , 2) ;
            }
            return _F1M_040 ;
         }
      }
      
            [ColumnDescriptor()]
      public	ExtCore_DescString	F1M_046
      {
         get
         {
            if ( _F1M_046 == null )
            {
               // Length 38, a width used by no other column in this table.
               _F1M_046 = this.CreateDescString ( _ID_F1M_046 , _CL_F1M_046 , "F1M_046" , 38) ;
            }
            return _F1M_046 ;
         }
      }
      

      /// <summary>
      /// The four constructors pass their arguments straight to the base, adding no setup of their
      /// own.
      /// </summary>
      public TrlCore_SqlTable_FEC_Form1M(TrlCore_Context context): base(context)
      {
         
      }
      
      /// <summary>
      /// flgSelect is forwarded unchanged. DeleteRowsForVoter builds its table through this
      /// overload with true.
      /// </summary>
      public TrlCore_SqlTable_FEC_Form1M(TrlCore_Context context, bool flgSelect): base(context, flgSelect)
      {
         
      }
      
      /// <summary>
      /// Uses the given sqldatabase instead of the one the base would otherwise take.
      /// </summary>
      public TrlCore_SqlTable_FEC_Form1M(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
      {
         
      }
      
      public TrlCore_SqlTable_FEC_Form1M(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect)
      {
         
      }

      
       public override void DefineConstraints()
       {
	      // Reading F1M_RptId here creates its descriptor and so also sets descintegerOwnerKey.
	      // The constraint ties F1M_RptId to column CL010770 of table TB010713, the parent report
	      // row.
	      base.DefineConstraint_Foreign(F1M_RptId, "TB010713" , "CL010770") ;
       }
       
       /// <summary>
       /// Deletes every row whose F1M_RptId equals intId. The match is on the report link, not on
       /// F1M_Identity. The delete runs on the caller's sqlconn, so the caller owns that connection
       /// and any transaction open on it.
       /// </summary>
       public static void DeleteRowsForVoter(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
       {
          // A fresh instance per call, so its where clause starts empty and only the filter below
          // applies.
          TrlCore_SqlTable_FEC_Form1M sqltable = new TrlCore_SqlTable_FEC_Form1M(context, true) ;
          // Without this filter the delete would not be limited to one report.
          sqltable.AltWhere ( sqltable.F1M_RptId , "=" , intId) ;
                sqltable.SqlDelete (sqlconn) ;
       }

      [AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo []) GetReflectionInfo()
		{
			// GetType() returns the runtime type, so a subclass's members are included too.
			// GetProperties() with no flags returns only public properties. The field query
			// returns the protected _F1M_* backing fields but not the _ID_ and _CL_ constants,
			// because constants are static and only instance fields are requested.
			return  ( this.GetType().GetProperties() ,
                     this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)) ;
		}

      /// <summary>
      /// Left empty: this table registers no references. Its only link to another table is the
      /// foreign constraint in DefineConstraints.
      /// </summary>
      [AutoUpdate()]
      public override void RegisterTableReferences()
      {
      }
      
      public override void SetTableInfo()
      {
		   // TableName and TableId must agree: the name is "TB0" followed by the id, as in 19894
		   // giving "TB019894". Change both together.
		   this.TableName = "TB019894" ;
		    this.TableId = 19894 ;
		   this.ViewName = "viewFEC_Form1M" ;
		    this.DisplayName  = "FEC Form 1M" ;
		    this.SymbolicName = "FECForm1M" ;
         // This table supplies no triggers of its own.
         this.TriggersSupplied = false ;
		    // The two numbers are application mode ids. They are added through AddIfNeeded rather
		    // than assigned.
		    this.ApplicationModes . AddIfNeeded (	43957	  ) ; 
		    this.ApplicationModes . AddIfNeeded (	44182	  ) ; 
          // Kept last, so every table property above is assigned before this runs.
          this.SqlInitialize() ;
      }

   }

}
