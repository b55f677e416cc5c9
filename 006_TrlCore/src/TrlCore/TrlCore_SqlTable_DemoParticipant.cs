/*
 * Maps the table linking voters to demos, one row per participant, onto lazily created column
 * descriptors and adds the joins and queries built on them. Each row points at a demo through
 * DemoId and may point at email messages through two nullable message columns. The join methods
 * fill the sqldemo, sqlvoter and two email message fields, and both default ordering methods read
 * sqldemo, so Join_Demo has to run before either is used. The demo table's ParticipantCount counts
 * rows of this table through their DemoId.
 */
using ExtCore;
using System.Data.SqlClient;

namespace TrlCore
{
   [SqlTableAttribute]
   [AutoUpdateAttribute]
   public class TrlCore_SqlTable_DemoParticipant : TrlCore_SqlTable
   {
      /// <summary>
      /// As in the demo table, each _CL_ name is "CL" plus the _ID_ padded to six digits, so 48219
      /// becomes "CL048219".
      /// </summary>
      public const int _ID_ConfirmationMessageId      = 48236;
      public const int _ID_DayOfDemoMessageId         = 48364;
      public const int _ID_DemoId                     = 48220;
      public const int _ID_DemoParticipantId          = 48219;
      public const int _ID_VoterId                    = 48221;
      public const string _CL_ConfirmationMessageId   = "CL048236";
      public const string _CL_DayOfDemoMessageId      = "CL048364";
      public const string _CL_DemoId                  = "CL048220";
      public const string _CL_DemoParticipantId       = "CL048219";
      public const string _CL_VoterId                 = "CL048221";
      /// <summary>
      /// One static instance shared by all participant table objects.
      /// </summary>
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();
      public override ExtCore_SqlTableStaticData StaticData => _StaticData;
      public TrlCore_Context context => base.context;

      protected ExtCore_DescInteger _ConfirmationMessageId;
      protected ExtCore_DescInteger _DayOfDemoMessageId;
      protected ExtCore_DescInteger _DemoId;
      protected ExtCore_DescInteger _DemoParticipantId;
      protected ExtCore_DescInteger _VoterId;
      /// <summary>
      /// Null until the matching join runs; a second join attempt on a set field throws.
      /// </summary>
      public TrlCore_SqlTable_Demo sqldemo = null;
      public TrlCore_SqlTable_EmailMessage sqlemailmessageConfirmation = null;
      public TrlCore_SqlTable_EmailMessage sqlemailmessageDayOfDemo = null;
      public TrlCore_SqlTable_Voter sqlvoter = null;

      [ColumnDescriptor]
      public ExtCore_DescInteger ConfirmationMessageId
      {
         get
         {
            // Lazy creation: built on the first read and cached for every later read.
            if ( _ConfirmationMessageId == null )
            {
               _ConfirmationMessageId = CreateDescInteger
                  ( TrlCore_SqlTable_DemoParticipant._ID_ConfirmationMessageId
                  , TrlCore_SqlTable_DemoParticipant._CL_ConfirmationMessageId, "ConfirmationMessageId" );
               // Marked nullable at creation, so a participant row need not reference a
               // confirmation message.
               _ConfirmationMessageId.NullAllowed = true;
            }
            return _ConfirmationMessageId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger DayOfDemoMessageId
      {
         get
         {
            if ( _DayOfDemoMessageId == null )
            {
               _DayOfDemoMessageId = CreateDescInteger
                  ( TrlCore_SqlTable_DemoParticipant._ID_DayOfDemoMessageId
                  , TrlCore_SqlTable_DemoParticipant._CL_DayOfDemoMessageId, "DayOfDemoMessageId" );
               // Also nullable; unlike ConfirmationMessageId it has no foreign key in
               // DefineConstraints.
               _DayOfDemoMessageId.NullAllowed = true;
            }
            return _DayOfDemoMessageId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger DemoId
      {
         get
         {
            if ( _DemoId == null )
            {
               _DemoId = CreateDescInteger ( TrlCore_SqlTable_DemoParticipant._ID_DemoId
                  , TrlCore_SqlTable_DemoParticipant._CL_DemoId, "DemoId" );
            }
            return _DemoId;
         }
      }
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger DemoParticipantId
      {
         get
         {
            if ( _DemoParticipantId == null )
            {
               // Created through the identity factory, matching the IdentityKey attribute on this
               // property.
               _DemoParticipantId = CreateDescInteger_Identity
                  ( TrlCore_SqlTable_DemoParticipant._ID_DemoParticipantId
                  , TrlCore_SqlTable_DemoParticipant._CL_DemoParticipantId, "DemoParticipantId" );
            }
            return _DemoParticipantId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger VoterId
      {
         get
         {
            if ( _VoterId == null )
            {
               _VoterId = CreateDescInteger ( TrlCore_SqlTable_DemoParticipant._ID_VoterId
                  , TrlCore_SqlTable_DemoParticipant._CL_VoterId, "VoterId" );
            }
            return _VoterId;
         }
      }

      public TrlCore_SqlTable_DemoParticipant(TrlCore_Context context) : base(context) {}
      public TrlCore_SqlTable_DemoParticipant(TrlCore_Context context, bool flgSelect)
         : base(context, flgSelect) {}
      public TrlCore_SqlTable_DemoParticipant(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
         : base(context, sqldatabase) {}
      public TrlCore_SqlTable_DemoParticipant(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase
         , bool flgSelect) : base(context, sqldatabase, flgSelect) {}

      /// <summary>
      /// Empty because each descriptor is built by its own getter on first read.
      /// </summary>
      public override void CreateDescriptors () {      }
      public override void CreateTableExtension()
      {
         if (_TableExtension == null)
         {
            context.global.TableExtensions.GetInstance_Int_DemoParticipant ( this ) ;
         }
      }
      public override void DefineConstraints()
      {
         // TB048214 and CL048216 are the demo table's TableName and _CL_DemoId, so every
         // participant must refer to an existing demo.
         DefineConstraint_Foreign ( DemoId, "TB048214", "CL048216" );
         DefineConstraint_Foreign ( VoterId, "TB005498", "CL005500" );
         DefineConstraint_Foreign ( ConfirmationMessageId, "TB011157", "CL011160" );
      }
      /// <summary>
      /// The filter is set on this object before SqlDelete runs, limiting the delete to the
      /// participants of that one demo.
      /// </summary>
      public void DeleteRowsForDemo ( ExtCore_SqlConn sqlconn, int intDemoID )
      {
         AltWhere ( DemoId, "=", intDemoID );
         SqlDelete ( sqlconn );
      }
      [AutoUpdate]
      protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[])
         GetReflectionInfo()
      {
         // Returns all public properties and all instance fields, public and protected, of the
         // runtime type.
         return ( GetType().GetProperties(), GetType().GetFields
            ( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic 
            | System.Reflection.BindingFlags.Public ) );
      }
      [JoinInner]
      [JoinLinkage("DemoId", "DemoId")]
      [JoinTableReference("sqldemo")]
      [JoinIdentity("DemoParticipant_Demo")]
      public TrlCore_SqlTable_Demo Join_Demo ()
      {
         if ( sqldemo != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DemoParticipant.CS"
            , "Join_Demo", 151 );
         sqldemo = new TrlCore_SqlTable_Demo ( context );
         // Inner join, so participants whose demo row is missing are left out.
         Join ( 48369, sqldemo, DemoId, sqldemo.DemoId );
         return sqldemo;
      }
      [JoinInner]
      [JoinLinkage("VoterId", "ContactId")]
      [JoinTableReference("sqlvoter")]
      [JoinIdentity("DemoParticipant_Voter")]
      [JoinTableNameAs("Voter_JoinFromDemoParticipant")]
      public TrlCore_SqlTable_Voter Join_Voter ()
      {
         if ( sqlvoter != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DemoParticipant.CS"
            , "Join_Voter", 168 );
         sqlvoter = new TrlCore_SqlTable_Voter ( context );
         // This alias differs from the one Demo.Join_Voter uses, because JoinSearchTables puts
         // both voter joins into one query.
         sqlvoter.TableNameAs = "TB048371";
         Join ( 48224, sqlvoter, VoterId, sqlvoter.ContactId );
         return sqlvoter;
      }
      [JoinOuter]
      [JoinLinkage("ConfirmationMessageId", "MessageId")]
      [JoinTableReference("sqlemailmessageConfirmation")]
      [JoinIdentity("DemoParticipant_EmailMessage_Confirm")]
      [JoinTableNameAs("EmailMessage_DemoParticipant_Confirm")]
      public TrlCore_SqlTable_EmailMessage JoinOuter_ConfirmationMessage ()
      {
         if ( sqlemailmessageConfirmation != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DemoParticipant.CS"
            , "JoinOuter_ConfirmationMessage", 186 );
         sqlemailmessageConfirmation = new TrlCore_SqlTable_EmailMessage ( context );
         // EmailMessage is joined twice, so each of its joins needs its own alias.
         sqlemailmessageConfirmation.TableNameAs = "TB048367";
         // Outer join, so participants without a confirmation message still appear, with empty
         // message columns.
         JoinOuter ( 48365, sqlemailmessageConfirmation, ConfirmationMessageId, sqlemailmessageConfirmation.MessageId );
         return sqlemailmessageConfirmation;
      }
      public TrlCore_SqlTable_EmailMessage JoinOuter_DayOfDemoMessage ()
      {
         if ( sqlemailmessageDayOfDemo != null ) throw new ExtCore_Exception 
            ( "redundant join request"
            , "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DemoParticipant.CS"
            , "JoinOuter_DayOfDemoMessage", 200 );
         sqlemailmessageDayOfDemo = new TrlCore_SqlTable_EmailMessage ( context );
         sqlemailmessageDayOfDemo.TableNameAs = "TB048368";
         // The ON clause is built by hand rather than from DayOfDemoMessageId: it matches the
         // message's own DemoParticipantId to this row and also requires MessageTypeId 48378.
         string strOn = ExtCore_SqlTable.StringFromRelation
            ( context, DemoParticipantId, "=", sqlemailmessageDayOfDemo.DemoParticipantId );
         strOn = ExtCore_SqlTable.StringFromRelationAnd ( context, strOn
            , sqlemailmessageDayOfDemo.MessageTypeId, "=", 48378 );
         // Outer join keeps participants that have no such message.
         JoinOuter ( 48366, sqlemailmessageDayOfDemo, strOn );
         return sqlemailmessageDayOfDemo;
      }
      public override void JoinSearchTables()
      {
         // Join_Demo runs first because the next three lines dereference sqldemo, and
         // Join_Appointment must set sqlappointment before its voter is joined.
         Join_Demo ();
         sqldemo.Join_Voter ();
         sqldemo.Join_Appointment ();
         sqldemo.sqlappointment.JoinOuter_Voter ();
         Join_Voter ();
         JoinOuter_ConfirmationMessage ();
         JoinOuter_DayOfDemoMessage ();
      }
      [AutoUpdate]
      public override void RegisterTableReferences () {   }
      /// <summary>
      /// Filters on one demo, orders by DemoParticipantId and returns the built SQL without running
      /// it.
      /// </summary>
      public string SelectRowsForDemo ( ExtCore_SqlParm sqlparmDemoId )
      {
         Where ( DemoId, "=", sqlparmDemoId );
         SetOrder ( DemoParticipantId );
         SetSqlSelect ();
         return strSql;
      }
      public string SelectRowsForVoter ( ExtCore_SqlParm sqlparmVoterId )
      {
         Where ( VoterId, "=", sqlparmVoterId );
         SetSqlSelect ();
         return strSql;
      }
      public override void SetDefaultListOrder ()
      {
         // Reads sqldemo.StartTime, so Join_Demo must already have run; participants of demos with
         // equal start times are ordered by DemoParticipantId.
         SetOrder ( sqldemo.StartTime, DemoParticipantId );
      }
      public override void SetDefaultOrder ()
      {
         SetOrder ( sqldemo.StartTime, DemoParticipantId );
      }
      public override void SetTableInfo ()
      {
         // TableName and TableId carry the same number, and this table name is what the demo
         // table's DefineConstraints do not mention but its ParticipantCount subquery reads
         // through GetSql_FromClause.
         TableName = "TB048215";
         TableId = 48215;
         ViewName = "viewDemoParticipant";
         DisplayName = "Demo Participant";
         SymbolicName = "DemoPartipant";
         TriggersSupplied = true;
         RegisteredDatabasesOnly = true;
         RegisterDatabase ( "License" );
         SqlInitialize ();
      }
   }
}
