using System.Reflection;
using ExtCore;

namespace TrlCore
{
   [SqlTable]
   [AutoUpdate]
   public class TrlCore_SqlTable_EntityType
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

      protected ExtCore_DescInteger _EntityTypeId;
      protected ExtCore_DescString _EntityTypeCode;
      protected ExtCore_DescString _EntityTypeDescription;

      public const int _ID_EntityTypeCode = 11544;
      public const int _ID_EntityTypeDescription = 11545;
      public const int _ID_EntityTypeId = 11546;


      /// <summary>
      /// Each column label is "CL" plus its column id padded to six digits, so 11544 becomes
      /// "CL011544". Change the id and the label together.
      /// </summary>
      public const string _CL_EntityTypeCode = "CL011544";
      public const string _CL_EntityTypeDescription = "CL011545";
      public const string _CL_EntityTypeId = "CL011546";
               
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
      /// lazy instantiation of the EntityTypeId descriptor
      /// </summary>
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger EntityTypeId
      {
         get
         {
            if (_EntityTypeId == null)
            {
               // Identity column. Load can write fixed values into it only while identity insert
               // is switched on.
               _EntityTypeId = CreateDescInteger_Identity(_ID_EntityTypeId, _CL_EntityTypeId, "EntityTypeId");
                  }
            return _EntityTypeId;
               }
   }

      /// <summary>
      /// lazy instantiation of the EntityTypeCode descriptor
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescString EntityTypeCode
      {
         get
         {
            if (_EntityTypeCode == null)
            {
               // Codes are three characters long, like every code Load inserts, such as "BAL".
               _EntityTypeCode = CreateDescString(_ID_EntityTypeCode, _CL_EntityTypeCode, "EntityTypeCode", 3);
                  }
            return _EntityTypeCode;
                  }
            }

      /// <summary>
      /// lazy instantiation of the EntityTypeDescription descriptor
      /// </summary>
      [ColumnDescriptor]
      public ExtCore_DescString EntityTypeDescription
         {
         get
               {
            if (_EntityTypeDescription == null)
            {
               // The longest description Load inserts, "Organization (not a committee and not a
               // person)", is 47 characters, within this 50-character limit.
               _EntityTypeDescription = CreateDescString(_ID_EntityTypeDescription, _CL_EntityTypeDescription, "EntityTypeDescription", 50);
                  }
            return _EntityTypeDescription;
                  }
            }

      #endregion Descriptors

      /// <summary>
      /// SERVICE constructor for the SQL class
      /// </summary>
      public TrlCore_SqlTable_EntityType(TrlCore_Context context) : base (context)
      {
         // SERVICE constructor
      }

      /// <summary>
      /// INITIALIZING constructor for a SqlTable with a selected fields and where clause built
      /// </summary>
      /// <param name="context"></param>
      /// <param name="flgSelect"></param>
      public TrlCore_SqlTable_EntityType(TrlCore_Context context, bool flgSelect) 
         : base (context, flgSelect)
      {
         // INITIALIZING constructor 
         }

      /// <summary>
      /// SERVICE constructor with a different SQL database for the SQL class
      /// </summary>
      public TrlCore_SqlTable_EntityType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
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
      public TrlCore_SqlTable_EntityType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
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
      /// Asks for public properties and for both public and non-public instance fields, so the
      /// protected descriptor fields are found. Constants are static and are left out.
      /// </summary>
      [ExtCore.AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
         return (
         GetType().GetProperties(),
         GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
         );
      }
      /// <summary>
      /// Inserts the fixed set of entity types with explicit ids, so a given id always means the
      /// same type in every database.
      /// </summary>
      public override void Load(ExtCore_SqlConn sqlconn)
         {
        // Identity insert lets the explicit ids below be stored instead of generated ones.
        SetIdentityInsert(sqlconn, true);
        try
        {
          // Rows go in by code, but the ids follow their own numbering, so BAL gets 8. Each id
          // must stay unique and unchanged.
          Load_Detail(sqlconn, "Ballot Initiative", "BAL", 8);
          Load_Detail(sqlconn, "Candidate", "CAN", 1);
          Load_Detail(sqlconn, "Candidate Committee", "CCM", 2);
          Load_Detail(sqlconn, "Committee", "COM", 3);
          Load_Detail(sqlconn, "Individual (a person)", "IND", 4);
          Load_Detail(sqlconn, "Organization (not a committee and not a person)", "ORG", 5);
          Load_Detail(sqlconn, "Political Action Committee", "PAC", 6);
          Load_Detail(sqlconn, "Party Organization", "PTY", 7);
        }
        finally
        {
          // Runs even when an insert throws, so the connection is never left with identity insert
          // on.
          SetIdentityInsert(sqlconn, false);
         }
         }
         public void Load_Detail(ExtCore_SqlConn sqlconn, string strType, string strTypeCode, int intEntityTypeID)
         {
         // Resets the descriptors so no value from the previous row carries into this insert.
         SqlInitialize();
         EntityTypeDescription.Text = strType;
         EntityTypeCode.Text = strTypeCode;
         EntityTypeId.Data = intEntityTypeID;
                
         SqlInsert(sqlconn);
         }
      /// <summary>
      /// registers the CrossJoin and Join references on this SqlTable to its containing TB##### classes.
      /// </summary>
      [ExtCore.AutoUpdate]
      public override void RegisterTableReferences()
         {
         // empty function
         }

      /// <summary>
      /// sets the information for the SqlTable -- primarily the table info from the DbDictionary
      /// </summary>
      public override void SetTableInfo()
         {
         // The table name is "TB" plus the table id padded to six digits, so 11543 gives
         // "TB011543".
         TableName = "TB011543";
         TableId = 11543;
         ViewName = "viewEntityType";
         DisplayName = "Entity Type";
         SymbolicName = "EntityType";

         TriggersSupplied = true;
         TableBuildType = 45808;

         // this statement must be last!
         SqlInitialize();
         }

      /// <summary>
      /// performs our table upgrades in the cases they weren't implemented via the .SQL upgrade file
      /// </summary>
      public override void UpgradeContents()
         {
         // upgrade our contents for license tables
         UpgradeContents_FromLicense();
         }
   }
}
