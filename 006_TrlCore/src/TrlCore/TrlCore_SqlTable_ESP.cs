using System.Reflection;
using ExtCore;

namespace TrlCore
{
   [SqlTable]
   [AutoUpdate]
   public class TrlCore_SqlTable_ESP
      : TrlCore_SqlTable
   {

      /// <summary>
      /// obtains a statically cached set of data about the table
      /// </summary>
      public override ExtCore_SqlTableStaticData StaticData
      {
         get { return _StaticData; }
      }

      /// <summary>
      /// Static, so every instance of this table class shares one set of cached table data.
      /// </summary>
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      protected ExtCore_DescInteger _EspId;
      protected ExtCore_DescString _EspName;

      /// <summary>
      /// Labels follow the id, so 46385 gives "CL046385". EspIPAddress names this table and the
      /// EspId label by literal in its foreign key, so renumbering here must be repeated there.
      /// </summary>
      public const int _ID_EspId = 46385;
      public const int _ID_EspName = 46384;


      public const string _CL_EspId = "CL046385";
      public const string _CL_EspName = "CL046384";
               
      ////////////////////////////////////////////////////////////////
      #region CONTEXT

      /// <summary>
      /// returns the instance of the current TrlCore_Context
      /// </summary>
      public new TrlCore_Context context
      {
         get { return (TrlCore_Context)base.context; }
      }

      #endregion CONTEXT
      

      #region Descriptors

      /// <summary>
      /// lazy instantiation of the EspId descriptor
      /// </summary>
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger EspId
      {
         get
         {
            if (_EspId == null)
            {
               _EspId = CreateDescInteger_Identity(_ID_EspId, _CL_EspId, "EspId");
                     _EspId.RegisterLink();
                  }
            return _EspId;
               }
   }

      /// <summary>
      /// lazy instantiation of the EspName descriptor
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescString EspName
      {
         get
               {
            if (_EspName == null)
            {
               _EspName = CreateDescString(_ID_EspName, _CL_EspName, "EspName", 255);
                     _EspName.RegisterLink();
                  }
            return _EspName;
                  }
            }

      #endregion Descriptors

      /// <summary>
      /// SERVICE constructor for the SQL class
      /// </summary>
      public TrlCore_SqlTable_ESP(TrlCore_Context context) : base (context)
      {
         // SERVICE constructor
      }

      /// <summary>
      /// INITIALIZING constructor for a SqlTable with a selected fields and where clause built
      /// </summary>
      /// <param name="context"></param>
      /// <param name="flgSelect"></param>
      public TrlCore_SqlTable_ESP(TrlCore_Context context, bool flgSelect) 
         : base (context, flgSelect)
      {
         // INITIALIZING constructor 
         }

      /// <summary>
      /// SERVICE constructor with a different SQL database for the SQL class
      /// </summary>
      public TrlCore_SqlTable_ESP(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
         : base (context, sqldatabase)
      {
         // SERVICE constructor with a different SQL database
      }

      /// <summary>
      /// INITIALIZING constructor with a different SQL database with selected fields and where clause built
      /// </summary>
      /// <param name="context"></param>
      /// <param name="sqldatabase"></param>
      /// <param name="flgSelect"></param>
      public TrlCore_SqlTable_ESP(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
         : base(context, sqldatabase, flgSelect)
         {
         // INITIALIZING constructor with a different SQL database
         }

      /// <summary>
      /// this function creates the DescriptorList that is used to create the table (if needed), insert data into the table, etc.
      /// </summary>
      /// <remarks>
      /// This function primarily defines the batch insert conditions (used in LOADING)
      /// </remarks>
      public override void CreateDescriptors()
         {
         // empty function
         }

      /// <summary>
      /// This primes the table extension object.
      /// </summary>
      public override void CreateTableExtension()
         {
         // Primes an extension only when none is attached, so repeated calls keep the existing
         // one.
         if (_TableExtension == null)
            {
            context.global.TableExtensions.GetInstance_ESP(this);
            }
         }

      public override void DefineConstraints()
      {
         // Two ESPs can never share a name. An insert with a duplicate name is refused by the
         // database.
         DefineConstraint_Unique(EspName);
      }

      [ExtCore.AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
         return (
         GetType().GetProperties(),
         GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
         );
      }
      /// <summary>
      /// registers the CrossJoin and Join references on this SqlTable to its containing TB##### classes.
      /// </summary>
      [ExtCore.AutoUpdate]
      public override void RegisterTableReferences()
         {
         // empty function
         }

      public override void SetDefaultOrder()
      {
         // Sorts by name, with the id as the second key.
         SetOrder(EspName, EspId);
      }

      /// <summary>
      /// sets the information for the SqlTable -- primarily the table info from the DbDictionary
      /// </summary>
      public override void SetTableInfo()
         {
         // make sure we're put in the license database
         if (context.global.sqldatabasePrimary?.IsLicense != true)
            {
            // ESP rows are kept in the license database even when another database is primary.
            // EspIPAddress does the same, so the join and foreign key between them stay within one
            // database.
            sqldatabase = context.global.sqldatabaseLicense;
            }
         // EspIPAddress refers to this table by this exact name in its foreign key.
         TableName = "TB046382";
         TableId = 46382;
         ViewName = "viewESP";
         DisplayName = "ESP";
         SymbolicName = "ESP";

         TriggersSupplied = true;
         // Restricts the table to registered databases, and "License" is the only one registered.
         RegisteredDatabasesOnly = true;
         RegisterDatabase("License");

         // this statement must be last!
         SqlInitialize();
         }
   }
}
