/*
 * Describes one table whose rows link a nation, a state and an office type through integer
 * columns, with two 255-length string columns and an identity key. Each column property builds its
 * descriptor on first read and caches it in a protected field, so later reads return the same
 * object. Join_Nation, Join_State and Join_OfficeType each attach one related table to a public
 * member field, and JoinSearchTables calls all three. SetDefaultOrder reads through sqlnation and
 * sqlstate, so those joins must run first. SetTableInfo fixes the table, view and display names
 * and ends with SqlInitialize.
 */
using System;
using ExtCore;
using System.Reflection;
using System.Data.SqlClient;

namespace TrlCore
   {
   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_StateOfficeType : TrlCore_SqlTable
      {
      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _NationId;
      /// <summary>
      /// The numeric id and the CL label share digits (45899 and "CL045899"), as does every column
      /// here. Both are passed to CreateDescInteger along with the column name.
      /// </summary>
      public const int _ID_NationId = 45899;
      public const String _CL_NationId = "CL045899";

      [ColumnDescriptor]
         public ExtCore_DescInteger NationId
         {
         get
            {
            // The descriptor is created only on the first read of the property; every later read
            // returns the cached instance.
            if ( _NationId == null )
               _NationId = CreateDescInteger ( _ID_NationId , _CL_NationId , "NationId" );
            return _NationId;
            }
         }

   //------------------------------------------------------------------------------------
   protected ExtCore_DescInteger _OfficeTypeId;
   public const int _ID_OfficeTypeId = 45903;
   public const String _CL_OfficeTypeId = "CL045903";

        [ColumnDescriptor]
        public ExtCore_DescInteger OfficeTypeId
        {
            get
            {
                if (_OfficeTypeId == null)
                    _OfficeTypeId = CreateDescInteger(_ID_OfficeTypeId, _CL_OfficeTypeId, "OfficeTypeId");
                return _OfficeTypeId;
            }
        }

        //------------------------------------------------------------------------------------
        protected ExtCore_DescInteger _StateId;
		public const int _ID_StateId = 45904 ;
		public const String _CL_StateId = "CL045904" ;

		[ColumnDescriptor]
		public ExtCore_DescInteger StateId
			{
			get
				{
				if ( _StateId == null )
					_StateId = CreateDescInteger ( _ID_StateId , _CL_StateId , "StateId" ) ;
				return _StateId ;
				}
			}

      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _StateOfficeTypeId;
      public const int _ID_StateOfficeTypeId = 45902;
      public const String _CL_StateOfficeTypeId = "CL045902";

      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger StateOfficeTypeId
      {
         get
         {
            if (_StateOfficeTypeId == null)
            {
               // The key is built with CreateDescInteger_Identity rather than CreateDescInteger.
               // RegisterLink sits inside the creation branch, so it runs once per table instance,
               // on the first read of StateOfficeTypeId.
               _StateOfficeTypeId = CreateDescInteger_Identity(_ID_StateOfficeTypeId, _CL_StateOfficeTypeId, "StateOfficeTypeId");
               _StateOfficeTypeId.RegisterLink();
            }
            return _StateOfficeTypeId;
         }
      }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescString _OfficeDescription_DoNotUse;
		public const int _ID_OfficeDescription_DoNotUse = 45900 ;
		public const String _CL_OfficeDescription_DoNotUse = "CL045900" ;

		[ColumnDescriptor]
		public ExtCore_DescString OfficeDescription_DoNotUse
			{
			get
				{
				if ( _OfficeDescription_DoNotUse == null )
					_OfficeDescription_DoNotUse = CreateDescString ( _ID_OfficeDescription_DoNotUse , _CL_OfficeDescription_DoNotUse , "OfficeDescription_DoNotUse" ,255 );
				return _OfficeDescription_DoNotUse ;
				}
			}

      //------------------------------------------------------------------------------------
      protected ExtCore_DescString _OfficeTypeCode;
      public const int _ID_OfficeTypeCode = 45901;
      public const String _CL_OfficeTypeCode = "CL045901";

      [ColumnDescriptor]
      public ExtCore_DescString OfficeTypeCode
      {
         get
         {
            if (_OfficeTypeCode == null)
               _OfficeTypeCode = CreateDescString(_ID_OfficeTypeCode, _CL_OfficeTypeCode, "OfficeTypeCode", 255);
            return _OfficeTypeCode;
         }
      }

      //************************************************************************************

      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ( ) ;

		/// <summary>
		/// Each constructor only forwards its context and any database or flgSelect argument to
		/// TrlCore_SqlTable; no column or join is set up here.
		/// </summary>
		public TrlCore_SqlTable_StateOfficeType ( TrlCore_Context context ) : base ( context )
			{
			}
		public TrlCore_SqlTable_StateOfficeType ( TrlCore_Context context , bool flgSelect ) : base ( context , flgSelect )
			{
			}
			public TrlCore_SqlTable_StateOfficeType ( TrlCore_Context context , ExtCore_SqlDatabase sqldatabase ) : base ( context , sqldatabase )
				{
				}
         public TrlCore_SqlTable_StateOfficeType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
      {
         }

      /// <summary>
      /// Hides the inherited context with one typed as TrlCore_Context and returns base.context.
      /// The typed context is used for context.global and is passed to the joined tables'
      /// constructors.
      /// </summary>
      public new TrlCore_Context context
        {
        get
            {
            return base.context ;
            }
        }

      /// <summary>
      /// Returns the static _StaticData, so every instance of this table type gives the base class
      /// the same ExtCore_SqlTableStaticData object.
      /// </summary>
      public override ExtCore_SqlTableStaticData StaticData
        {
        get
            {
            return _StaticData ;
            }
        }

   // Note: You should consider removing unused
   // member tables for performance reasons.

   public TrlCore_SqlTable_Nation sqlnation;
   /// <summary>
   /// The join fields stay null until their Join_ method runs. The JoinTableReference attributes
   /// name them by string, so renaming a field means changing its attribute too.
   /// </summary>
   public TrlCore_SqlTable_OfficeType sqlofficetype;
   public TrlCore_SqlTable_State sqlstate;

   //========================================================================================

   public override void CreateDescriptors ( )
      {
      }

   //---------------------------------------------------------------------------------------

   public override void CreateTableExtension ( )
      {
      // Asks the context's global table extensions for this table's extension only while
      // _TableExtension is still null, and passes this table itself.
      if ( _TableExtension == null )
         context.global.TableExtensions.GetInstance_StateOfficeType(this);
      }

   //---------------------------------------------------------------------------------------

   public override void DefineConstraints()
      {
            // Foreign keys name their target by a table label and a column label, in the same
            // TB/CL six-digit form this class uses for its own TableName and columns. The state
            // senate district table uses the same TB045896/CL045892 target for its StateId.
            DefineConstraint_Foreign(NationId, "TB006452", "CL006449");
            DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
            DefineConstraint_Foreign(OfficeTypeId, "TB045787", "CL045790");
            // OfficeTypeId and StateId are passed together to a single DefineConstraint_Unique
            // call, not each on its own.
            DefineConstraint_Unique(OfficeTypeId, StateId);

        }

   //---------------------------------------------------------------------------------------

   [AutoUpdate]
   protected override (PropertyInfo [ ] , FieldInfo [ ]) GetReflectionInfo ( )
		{
		// Reflection uses GetType(), so it reads the runtime class. That covers its public
		// properties plus public and non-public instance fields, including the protected
		// descriptor fields and the public join fields.
		return (GetType ( ).GetProperties ( ) , GetType ( ).GetFields ( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)) ;
		}

   //---------------------------------------------------------------------------------------
   [AutoUpdate]
   [JoinInner]
   [JoinLinkage ( nameof ( NationId ), nameof ( TrlCore_SqlTable_Nation.NationId ) )]
   [JoinTableReference("sqlnation")]
   public TrlCore_SqlTable_Nation Join_Nation ( )
      {
      // A second call on the same instance throws instead of replacing sqlnation. Because
      // JoinSearchTables also calls this method, calling Join_Nation yourself before
      // JoinSearchTables makes that later call fail.
      if ( sqlnation != null )
         throw new ExtCore_Exception ( "redundant join request" ) ;
      sqlnation = new TrlCore_SqlTable_Nation ( context) ;
      Join ( sqlnation , NationId , sqlnation.NationId ) ;
      return sqlnation;
      }

        //---------------------------------------------------------------------------------------
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(nameof(OfficeTypeId), nameof(TrlCore_SqlTable_OfficeType.OfficeTypeId))]
        [JoinTableReference("sqlofficetype")]
        public TrlCore_SqlTable_OfficeType Join_OfficeType()
        {
        if ( sqlofficetype != null )
         throw new ExtCore_Exception ( "redundant join request" ) ;
      sqlofficetype = new TrlCore_SqlTable_OfficeType ( context) ;
      Join ( sqlofficetype , OfficeTypeId , sqlofficetype.OfficeTypeId ) ;
      return sqlofficetype;
      }
     

        //---------------------------------------------------------------------------------------
        [AutoUpdate]
   [JoinInner]
   [JoinLinkage(nameof(StateId), nameof(TrlCore_SqlTable_State.StateId))]
   [JoinTableReference("sqlstate")]
   public TrlCore_SqlTable_State Join_State ( )
      {
      if ( sqlstate != null )
         throw new ExtCore_Exception ( "redundant join request" ) ;
      sqlstate = new TrlCore_SqlTable_State( context) ;
      // The state table is attached through JoinOuter, whereas nation and office type go through
      // Join.
      JoinOuter ( sqlstate , StateId , sqlstate.StateId ) ;
      return sqlstate ;
      }

   //---------------------------------------------------------------------------------------

   public override void JoinSearchTables ( )
      {
      // Each join runs once, and all three must finish before SetDefaultOrder, which reads
      // sqlnation and sqlstate.
      Join_Nation ( ) ;
      Join_State ( ) ;
            Join_OfficeType();
      }

   //---------------------------------------------------------------------------------------

   public override void SetDefaultOrder ( )
      {
            // Orders by nation name, then state name, then OfficeDescription_DoNotUse, then the
            // key. If the joins have not run, sqlnation is null and this throws a
            // NullReferenceException.
            SetOrder(sqlnation.NationName, sqlstate.StateName, OfficeDescription_DoNotUse, StateOfficeTypeId);
      }

   //---------------------------------------------------------------------------------------

   public override void SetTableInfo ( )
      {
      // TableName and TableId share digits (TB045898 and 45898), the same pattern as the columns.
      TableName = "TB045898" ;
      TableId = 45898 ;
      ViewName = "viewStateOfficeType" ;
      SymbolicName = "StateOfficeType" ;
      DisplayName = "State Office Type" ;
      TriggersSupplied = true ;
      TableBuildType = 45808 ;
      ApplicationModes.AddIfNeeded ( 43957 ) ;
      ApplicationModes.AddIfNeeded ( 44182 ) ;
      // SqlInitialize runs last, after every table property above has been assigned.
      SqlInitialize ( ) ;
      }

   //---------------------------------------------------------------------------------------

   public override void UpgradeContents ( )
      {
      UpgradeContents_FromLicense ( ) ;
      }

      //------------------------------------------------------------------------------------
      }
   }
