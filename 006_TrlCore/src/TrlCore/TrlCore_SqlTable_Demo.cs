/*
 * Maps one table of demo records onto typed column descriptors and supplies the SQL helpers built
 * on them. Each column property creates its descriptor on first read and caches it in the matching
 * protected field, so a descriptor exists only once code has touched that column. Join_ methods
 * attach related table objects through the sql* fields, and GetDescription, GetNextDemoTime and
 * JoinSearchTables read those fields, so the joins must run first. SetTableInfo, DefineConstraints
 * and DefineIndexes describe the table to the base class, while GetNextDemoTime and
 * SelectRowsForVoter build queries on top of it.
 */
using ExtCore;
using System;
using System.Data;
using System.Data.SqlClient;

namespace TrlCore
{
   [SqlTableAttribute]
   [AutoUpdateAttribute]
   public class TrlCore_SqlTable_Demo : TrlCore_SqlTable
   {
      /// <summary>
      /// Each _ID_ value pairs with a _CL_ name made of "CL" and the number padded to six digits,
      /// so 48217 gives "CL048217"; the two are always passed together to the descriptor factories
      /// below.
      /// </summary>
      public const int _ID_AppointmentId             = 48217;
      public const int _ID_DemoId                    = 48216;
      public const int _ID_ExcludeFromMetrics        = 50025;
      public const int _ID_GoToMeetingId             = 48356;
      public const int _ID_GoToMeetingLink           = 48357;
      public const int _ID_ParticipantCount          = 48257;
      public const int _ID_ProductId                 = 48374;
      public const int _ID_StartTime                 = 48231;
      public const int _ID_Status                    = 48225;
      public const int _ID_VoterId                   = 48218;
      public const string _CL_AppointmentId          = "CL048217";
      public const string _CL_DemoId                 = "CL048216";
      public const string _CL_ExcludeFromMetrics     = "CL050025";
      public const string _CL_GoToMeetingId          = "CL048356";
      public const string _CL_GoToMeetingLink        = "CL048357";
      public const string _CL_ParticipantCount       = "CL048257";
      public const string _CL_ProductId              = "CL048374";
      public const string _CL_StartTime              = "CL048231";
      public const string _CL_Status                 = "CL048225";
      public const string _CL_VoterId                = "CL048218";
      /// <summary>
      /// Static, so one instance is shared by every Demo table object instead of being built per
      /// instance; StaticData hands it to the base class.
      /// </summary>
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();
      public override ExtCore_SqlTableStaticData StaticData => _StaticData;
      /// <summary>
      /// Re-exposes the base context under the TrlCore_Context type, so members here reach
      /// context.global and pass it to other TrlCore tables without a cast.
      /// </summary>
      public TrlCore_Context context => base.context;

      protected ExtCore_DescBool _ExcludeFromMetrics;
      protected ExtCore_DescDateTime _StartTime;
      protected ExtCore_DescInteger _AppointmentId;
      protected ExtCore_DescInteger _DemoId;
      protected ExtCore_DescInteger _ParticipantCount;
      protected ExtCore_DescInteger _ProductId;
      protected ExtCore_DescInteger _Status;
      protected ExtCore_DescInteger _VoterId;
      protected ExtCore_DescString _GoToMeetingId;
      protected ExtCore_DescString _GoToMeetingLink;
      /// <summary>
      /// Each stays null until its Join_ method runs; a non-null value both marks the join as done
      /// and gives access to the joined table's columns.
      /// </summary>
      public TrlCore_SqlTable_Appointment sqlappointment = null;
      public TrlCore_SqlTable_DemoProduct sqldemoproduct = null;
      public TrlCore_SqlTable_DemoStatus sqldemostatus = null;
      public TrlCore_SqlTable_Voter sqlvoter = null;

      [ColumnDescriptor]
      public ExtCore_DescBool ExcludeFromMetrics
      {
         get
         {
            // Lazy creation: the descriptor is built on the first read, and later reads return the
            // same cached object.
            if (_ExcludeFromMetrics == null)
            {
               _ExcludeFromMetrics = CreateDescBool ( TrlCore_SqlTable_Demo._ID_ExcludeFromMetrics
                  , TrlCore_SqlTable_Demo._CL_ExcludeFromMetrics, "ExcludeFromMetrics", true );
            }
            return _ExcludeFromMetrics;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescDateTime StartTime
      {
         get
         {
            if (_StartTime == null)
            {
               _StartTime = CreateDescDateTime ( TrlCore_SqlTable_Demo._ID_StartTime
                  , TrlCore_SqlTable_Demo._CL_StartTime, "StartTime" );
               // Set once at creation, so every later reader of StartTime sees the flag.
               _StartTime.LargeDateTime = true;
            }
            return _StartTime;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger AppointmentId
      {
         get
         {
            if (_AppointmentId == null)
            {
               _AppointmentId = CreateDescInteger ( TrlCore_SqlTable_Demo._ID_AppointmentId
                  , TrlCore_SqlTable_Demo._CL_AppointmentId, "AppointmentId" );
            }
            return _AppointmentId;
         }
      }
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger DemoId
      {
         get
         {
            if (_DemoId == null)
            {
               // Built through the identity factory, unlike the other integer columns, in line
               // with the IdentityKey attribute on this property.
               _DemoId = CreateDescInteger_Identity ( TrlCore_SqlTable_Demo._ID_DemoId
                  , TrlCore_SqlTable_Demo._CL_DemoId, "DemoId" );
            }
            return _DemoId;
         }
      }
      [VirtualColumnDescriptor]
      public ExtCore_DescInteger ParticipantCount
      {
         get
         {
            if (_ParticipantCount == null)
            {
               // The last argument is the derivation method, so this virtual column takes its
               // value from the subquery text GetDerivation_ParticipantCount builds rather than
               // from a stored column.
               _ParticipantCount = CreateDescInteger ( TrlCore_SqlTable_Demo._ID_ParticipantCount
                  , TrlCore_SqlTable_Demo._CL_ParticipantCount, "ParticipantCount", GetDerivation_ParticipantCount );
            }
            return _ParticipantCount;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger ProductId
      {
         get
         {
            if (_ProductId == null)
            {
               _ProductId = CreateDescInteger ( TrlCore_SqlTable_Demo._ID_ProductId
                  , TrlCore_SqlTable_Demo._CL_ProductId, "ProductId" );
            }
            return _ProductId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger Status
      {
         get
         {
            if (_Status == null)
            {
               _Status = CreateDescInteger ( TrlCore_SqlTable_Demo._ID_Status
                  , TrlCore_SqlTable_Demo._CL_Status, "Status" );
            }
            return _Status;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger VoterId
      {
         get
         {
            if (_VoterId == null)
            {
               _VoterId = CreateDescInteger ( TrlCore_SqlTable_Demo._ID_VoterId
                  , TrlCore_SqlTable_Demo._CL_VoterId, "VoterId" );
            }
            return _VoterId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescString GoToMeetingId
      {
         get
         {
            if (_GoToMeetingId == null)
            {
               // Both meeting string columns are declared with a length of 255.
               _GoToMeetingId = CreateDescString ( TrlCore_SqlTable_Demo._ID_GoToMeetingId
                  , TrlCore_SqlTable_Demo._CL_GoToMeetingId, "GoToMeetingId", 255 );
            }
            return _GoToMeetingId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescString GoToMeetingLink
      {
         get
         {
            if (_GoToMeetingLink == null)
            {
               _GoToMeetingLink = CreateDescString ( TrlCore_SqlTable_Demo._ID_GoToMeetingLink
                  , TrlCore_SqlTable_Demo._CL_GoToMeetingLink, "GoToMeetingLink", 255 );
            }
            return _GoToMeetingLink;
         }
      }

      public TrlCore_SqlTable_Demo(TrlCore_Context context) : base(context) {}
      public TrlCore_SqlTable_Demo(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {}
      public TrlCore_SqlTable_Demo(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
         : base(context, sqldatabase) {}
      public TrlCore_SqlTable_Demo(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase
         , bool flgSelect) : base(context, sqldatabase, flgSelect) {}

      /// <summary>
      /// Empty because each descriptor is created lazily by its own property getter.
      /// </summary>
      public override void CreateDescriptors () {      }
      public override void CreateTableExtension()
      {
         // Asks for an extension only while none is attached.
         if (_TableExtension == null)
         {
            context.global.TableExtensions.GetInstance_Int_Demo ( this ) ;
         }
      }
      public override void DefineConstraints()
      {
         // The unique constraint plus the foreign key make AppointmentId one-to-one: no two demos
         // may point at the same appointment row.
         DefineConstraint_Unique ( AppointmentId );
         DefineConstraint_Foreign ( AppointmentId, "TB042328", "CL042330" );
         DefineConstraint_Foreign ( ProductId, "TB054030", "CL054034" );
         DefineConstraint_Foreign ( Status, "TB054031", "CL054032" );
         DefineConstraint_Foreign ( VoterId, "TB005498", "CL005500" );
      }
      public override void DefineIndexes()
      {
         DefineIndex ( VoterId );
         DefineIndex ( AppointmentId );
         // Composite index on StartTime, then DemoId, fitting queries such as GetNextDemoTime that
         // filter and sort on StartTime.
         DefineIndex ( StartTime, DemoId );
      }
      /// <summary>
      /// Builds a correlated subquery counting participant rows whose DemoId equals this table's
      /// DemoId column; with a from clause F and relation text R, the result is "(SELECT COUNT (*)
      /// F WHERE R)".
      /// </summary>
      public string GetDerivation_ParticipantCount ()
      {
         string strFrom;
         string strWhere;
         string strSubquery;

         // A fresh participant object is used only for its column names and FROM clause; no rows
         // are loaded.
         TrlCore_SqlTable_DemoParticipant sql = new TrlCore_SqlTable_DemoParticipant ( context );
         strWhere = ExtCore_SqlTable.StringFromRelation ( context, sql.DemoId, "=", DemoId.SqlColName );
         strFrom = sql.GetSql_FromClause ();
         // strFrom is placed straight after COUNT (*), so the FROM keyword has to come from
         // GetSql_FromClause itself.
         strSubquery = "(SELECT COUNT (*) " + strFrom + " WHERE " + strWhere + ")";
         return strSubquery;
      }
      /// <summary>
      /// Gives text like "Demo: Pat [17]" when Join_Voter has run and the voter's first name is Pat
      /// with DemoId 17, or "Demo [17]" without that join.
      /// </summary>
      public override string GetDescription ()
      {
         string strReturn = "Demo";
         if ( sqlvoter != null )
         {
            strReturn += ": " ;
            strReturn += sqlvoter.FirstName.Text;
         }
         strReturn += " [" + DemoId.Data.ToString () + "]";
         return strReturn;
      }
      /// <summary>
      /// Returns how many demos match and writes the StartTime of the first one in StartTime order
      /// to datetimeNextDemo; only demos whose appointment belongs to the given employee, that
      /// start at or after datetimeBase and have status 48226 count.
      /// </summary>
      public static int GetNextDemoTime ( TrlCore_Context context, ExtCore_SqlConn sqlconn, int intEmployeeId
         , DateTime datetimeBase, out DateTime datetimeNextDemo )
      {
         TrlCore_SqlTable_Demo sql = new TrlCore_SqlTable_Demo ( context );
         // The join must precede the filter below, which reads sqlappointment and would otherwise
         // dereference a null field.
         sql.Join_Appointment ();
         sql.SelectColumn ( sql.StartTime );
         sql.AltWhere ( sql.sqlappointment.EmployeeID_VoterId, "=", intEmployeeId );
         sql.AltWhereAnd ( sql.StartTime, ">=", datetimeBase );
         // 48226 is the code TranslateStatus shows as "Scheduled", so demos in any other status
         // are excluded.
         sql.WhereAnd ( sql.Status, "=", 48226 );
         sql.SetOrder ( sql.StartTime );
         sql.SqlLoad ( sqlconn );
         // With no match the out value becomes DateTime.MaxValue and the count is 0, so any real
         // time compares as earlier.
         if ( sql.dtable.Rows.Count == 0 )
         {
            datetimeNextDemo = DateTime.MaxValue;
            return 0;
         }
         // Row 0 is copied into the descriptors, making StartTime.Data the first time of the
         // sorted result.
         sql.GetData ( 0 );
         datetimeNextDemo = sql.StartTime.Data;
         return sql.dtable.Rows.Count;
      }
      [AutoUpdate] 
      protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[])
         GetReflectionInfo()
      {
         // GetType() returns the runtime type, so a subclass's members are included; the field
         // flags cover both the protected backing fields and the public sql* join references.
         return ( GetType().GetProperties(), GetType().GetFields
            ( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic 
            | System.Reflection.BindingFlags.Public ) );
      }
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage("AppointmentId", "AppointmentId")]
      [JoinTableReference("sqlappointment")]
      [JoinIdentity("Demo_Appointment")]
      public TrlCore_SqlTable_Appointment Join_Appointment ()
      {
         // Joining the same table twice on one object throws, which also makes a second call of
         // JoinSearchTables fail.
         if ( sqlappointment != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Demo.CS"
            , "Join_Appointment", 289 );
         sqlappointment = new TrlCore_SqlTable_Appointment ( context );
         // Inner join from AppointmentId to the appointment's key, so demos without a matching
         // appointment drop out of the result.
         Join ( 48222, sqlappointment, AppointmentId, sqlappointment.AppointmentId );
         return sqlappointment;
      }
      public TrlCore_SqlTable_DemoProduct Join_DemoProduct ()
      {
         if ( sqldemoproduct != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Demo.CS"
            , "Join_DemoProduct", 301 );
         sqldemoproduct = new TrlCore_SqlTable_DemoProduct ( context );
         Join ( 54036, sqldemoproduct, ProductId, sqldemoproduct.DemoProductId );
         return sqldemoproduct;
      }
      public TrlCore_SqlTable_DemoStatus Join_DemoStatus ()
      {
         if ( sqldemostatus != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Demo.CS"
            , "Join_DemoStatus", 313 );
         sqldemostatus = new TrlCore_SqlTable_DemoStatus ( context );
         Join ( 54037, sqldemostatus, Status, sqldemostatus.DemoStatusId );
         return sqldemostatus;
      }
      public TrlCore_SqlTable_Voter Join_Voter ()
      {
         if ( sqlvoter != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Demo.CS"
            , "Join_Voter", 325 );
         sqlvoter = new TrlCore_SqlTable_Voter ( context );
         // The alias lets the voter table appear more than once in one query; JoinSearchTables
         // also joins a second voter through the appointment under a different name.
         sqlvoter.TableNameAs = "TB048370";
         Join ( 48253, sqlvoter, VoterId, sqlvoter.ContactId );
         return sqlvoter;
      }
      public override void JoinSearchTables()
      {
         // Order matters: each Join_ call comes before the nested join or descriptor call that
         // dereferences the field it sets.
         Join_Voter ();
         sqlvoter.JoinOuter_Organization ();
         Join_Appointment ();
         sqlappointment.JoinOuter_Voter ( "TB048254" );
         Join_DemoProduct ();
         Join_DemoStatus();
         // Runs last, once sqlvoter has been set by Join_Voter.
         sqlvoter.CreateRecordCountDescriptors ();
      }
      public string SelectRowsForVoter ( ExtCore_SqlParm sqlparmVoterId )
      {
         // Only sets the filter and builds the statement into strSql; nothing is executed here and
         // the caller gets the SQL text.
         Where ( VoterId, "=", sqlparmVoterId );
         SetSqlSelect ();
         return strSql;
      }
      public override void SetTableInfo ()
      {
         // TableId repeats the number embedded in TableName, the same pattern the _ID_ and _CL_
         // constants follow.
         TableName = "TB048214";
         TableId = 48214;
         ViewName = "viewDemo";
         DisplayName = "Demo";
         SymbolicName = "Demo";
         TriggersSupplied = true;
         RegisteredDatabasesOnly = true;
         RegisterDatabase ( "License" );
         // Kept last so it runs with all the table settings above already assigned.
         SqlInitialize ();
      }
      public string TranslateProductId ( int intProductId )
      {
         // Any unlisted id, including 0, gives "<unknown>" rather than an exception.
         switch ( intProductId )
         {
            case 43957: return "Campaign Manager";
            case 44182: return "PAC Manager";
            case 43958: return "Non-Profit Manager";
            default: return "<unknown>";
         }
      }
      public string TranslateStatus ( int intStatus )
      {
         // These are the codes stored in Status; GetNextDemoTime filters on 48226 from this list.
         switch ( intStatus )
         {
            case 48226: return "Scheduled";
            case 52154: return "Will Rescheduled";
            case 48228: return "Completed";
            case 48230: return "Interrupted";
            case 48229: return "No Show";
            case 48361: return "Technical Problems";
            default: return "<unknown>";
         }
      }
   }
}
