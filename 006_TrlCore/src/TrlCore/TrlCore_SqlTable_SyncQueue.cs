/*
 * Describes a queue table whose rows carry an identity key, two nullable contact references, a
 * sync system, a transaction type, an attempt counter and two large date-time columns. Each column
 * property builds its descriptor on first read and sets any extra flag, such as NullAllowed or
 * LargeDateTime, in the same branch, so the flag is applied once to the cached object. The only
 * join, JoinOuter_ListVoter, attaches a list voter table through ListContactId, and
 * JoinSearchTables performs it. SetTableInfo sets names and ids, turns TriggersSupplied off and
 * ends with SqlInitialize. No default order or content upgrade is defined here.
 */
using System;
using ExtCore;
using System.Reflection;
using System.Data.SqlClient;

namespace TrlCore
   {
   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_SyncQueue : TrlCore_SqlTable
      {
      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _ContactId;
      public const int _ID_ContactId = 53872 ;
      public const String _CL_ContactId = "CL053872" ;

      [ColumnDescriptor]
         public ExtCore_DescInteger ContactId
         {
         get
            {
            if ( _ContactId == null )
               {
               _ContactId = CreateDescInteger ( _ID_ContactId , _CL_ContactId , "ContactId" );
               // NullAllowed is set only when the descriptor is first created. ListContactId
               // follows the same pattern, while SyncSystemId and SyncTranTypeId never set it.
               _ContactId.NullAllowed = true;
               }
            return _ContactId;
            }
         }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescDateTime _DateCreated;
      public const int _ID_DateCreated = 53875;
      public const String _CL_DateCreated = "CL053875";

      [ColumnDescriptor]
      public ExtCore_DescDateTime DateCreated
      {
         get
         {
            if (_DateCreated == null)
            {
               _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
               // LargeDateTime is set right after creation on both date columns, DateCreated and
               // ProcessStartDate, so every reader of the property sees it.
               _DateCreated.LargeDateTime = true;
            }
            return _DateCreated;
         }
      }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _ListContactId;
      public const int _ID_ListContactId = 53891;
      public const String _CL_ListContactId = "CL053891";

      [ColumnDescriptor]
      public ExtCore_DescInteger ListContactId
      {
         get
         {
            if (_ListContactId == null)
            {
               _ListContactId = CreateDescInteger(_ID_ListContactId, _CL_ListContactId, "ListContactId");
               _ListContactId.NullAllowed = true;
            }
            return _ListContactId;
         }
      }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescDateTime _ProcessStartDate;
      public const int _ID_ProcessStartDate = 53873;
      public const String _CL_ProcessStartDate = "CL053873";

      [ColumnDescriptor]
      public ExtCore_DescDateTime ProcessStartDate
      {
         get
         {
            if (_ProcessStartDate == null)
            {
               _ProcessStartDate = CreateDescDateTime(_ID_ProcessStartDate, _CL_ProcessStartDate, "ProcessStartDate");
               _ProcessStartDate.LargeDateTime = true;
            }
            return _ProcessStartDate;
         }
      }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _SyncAttempts;
	public const int _ID_SyncAttempts = 53874 ;
	public const String _CL_SyncAttempts = "CL053874" ;

		[ColumnDescriptor]
      public ExtCore_DescInteger SyncAttempts
         {
         get
            {
            // SyncAttempts is a plain integer column; no nullability or other flag is set on it
            // here.
            if ( _SyncAttempts == null )
               _SyncAttempts = CreateDescInteger ( _ID_SyncAttempts , _CL_SyncAttempts , "SyncAttempts" ) ;
            return _SyncAttempts ;
            }
         }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _SyncQueueId;
      public const int _ID_SyncQueueId = 53871;
      public const String _CL_SyncQueueId = "CL053871";

      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger SyncQueueId
      {
         get
         {
            // The queue key is an identity descriptor, and no RegisterLink call follows its
            // creation.
            if (_SyncQueueId == null)
               _SyncQueueId = CreateDescInteger_Identity(_ID_SyncQueueId, _CL_SyncQueueId, "SyncQueueId");
            return _SyncQueueId;
         }
      }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _SyncSystemId;
      public const int _ID_SyncSystemId = 53882;
      public const String _CL_SyncSystemId = "CL053882";

      [ColumnDescriptor]
      public ExtCore_DescInteger SyncSystemId
      {
         get
         {
            if (_SyncSystemId == null)
               _SyncSystemId = CreateDescInteger(_ID_SyncSystemId, _CL_SyncSystemId, "SyncSystemId");
            return _SyncSystemId;
         }
      }

      //------------------------------------------------------------------------------------
      protected ExtCore_DescInteger _SyncTranTypeId;
      public const int _ID_SyncTranTypeId = 53890;
      public const String _CL_SyncTranTypeId = "CL053890";

      [ColumnDescriptor]
      public ExtCore_DescInteger SyncTranTypeId
      {
         get
         {
            if (_SyncTranTypeId == null)
               _SyncTranTypeId = CreateDescInteger(_ID_SyncTranTypeId, _CL_SyncTranTypeId, "SyncTranTypeId");
            return _SyncTranTypeId;
         }
      }

      //************************************************************************************

      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      /// <summary>
      /// Constructors only forward the context, and optionally a database and flgSelect, to
      /// TrlCore_SqlTable.
      /// </summary>
      public TrlCore_SqlTable_SyncQueue(TrlCore_Context context) : base(context)
      {
      }
      public TrlCore_SqlTable_SyncQueue(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
      {
      }
      public TrlCore_SqlTable_SyncQueue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
      {
      }
      public TrlCore_SqlTable_SyncQueue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
      {
      }

      /// <summary>
      /// Re-exposes base.context typed as TrlCore_Context, which JoinOuter_ListVoter passes to the
      /// list voter table's constructor.
      /// </summary>
      public new TrlCore_Context context
      {
         get
         {
            return base.context;
         }
      }

      /// <summary>
      /// Returns the static object, which is shared by every SyncQueue instance.
      /// </summary>
      public override ExtCore_SqlTableStaticData StaticData
      {
         get
         {
            return _StaticData;
         }
      }

      // Note: You should consider removing unused
      // member tables for performance reasons.

      public TrlCore_SqlTable_ListVoter sqllistvoter;

      //========================================================================================

      public override void CreateDescriptors ( )
         {
         }

        //---------------------------------------------------------------------------------------

        public override void DefineConstraints()
      {
         // There are four foreign-key declarations, one per reference column. Each names its
         // target by a TB table label and a CL column label.
         DefineConstraint_Foreign(ContactId, "TB005498", "CL005500");
         DefineConstraint_Foreign(ListContactId, "TB048928", "CL048932");
         DefineConstraint_Foreign(SyncSystemId, "TB053876", "CL053877");
         DefineConstraint_Foreign(SyncTranTypeId, "TB053884", "CL053885");
      }

        //---------------------------------------------------------------------------------------

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        //---------------------------------------------------------------------------------------

        // JOIN OuterListVoter ==================

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage(nameof(ListContactId), nameof(TrlCore_SqlTable_ListVoter.ListVoterId))]
        [JoinTableReference("sqllistvoter")]
        [JoinIdentity("SyncQueue_ListVoter")]
        public TrlCore_SqlTable_ListVoter JoinOuter_ListVoter()
        {
            // A second call on the same instance throws. Because JoinSearchTables calls this
            // method, calling it by hand first makes JoinSearchTables fail.
            if (sqllistvoter != null)
                throw new ExtCore_Exception("redundant join request");
            sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
            // Unlike the other join calls in these table classes, this JoinOuter call takes a
            // leading number, 53925, before the joined table and the two linked columns.
            JoinOuter(53925, sqllistvoter, ListContactId, sqllistvoter.ListVoterId);
            return sqllistvoter;
        }

        // JOIN SEARCH TABLES ====================

        public override void JoinSearchTables ( )
         {
            // The list voter outer join is the only search join for this table.
            JoinOuter_ListVoter();
         }

      //---------------------------------------------------------------------------------------

      public override void SetTableInfo ( )
         {
         TableName = "TB053870" ;
         TableId = 53870 ;
         ViewName = "viewsyncqueue" ;
         DisplayName = "SyncQueue" ;
         SymbolicName = "SyncQueue" ;
         // TriggersSupplied is false here, whereas both state tables set it to true.
         TriggersSupplied = false ;
         // Initialization runs after the names and ids above; unlike the state tables, no
         // TableBuildType or application modes are assigned first.
         SqlInitialize ( ) ;
         }

      //---------------------------------------------------------------------------------------

      //------------------------------------------------------------------------------------
      }
   }
