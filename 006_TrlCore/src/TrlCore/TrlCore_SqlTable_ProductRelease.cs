/*
 * Describes one release row as a table object in the License database, and builds the SQL that
 * lists a product's releases. Each column descriptor is created the first time its property is
 * read, from a numeric id, a "CL" label and a column name, and is then cached in a protected
 * field. SetTableInfo sets the table name, id, database and flags, then calls SqlInitialize.
 * DefineConstraints ties ProductId to another table. SelectRowsForProduct adds filter and order
 * clauses and then produces the select text. Every instance returns the same static table data
 * object, and it reaches TrlCore-specific services through the context property.
 */
using System.Data.SqlClient;


namespace TrlCore
   {
   // declaration...................................
   [ExtCore.AutoUpdateAttribute]
   [ExtCore.SqlTableAttribute]
   public class TrlCore_SqlTable_ProductRelease : ExtCore.ExtCore_SqlTable
      {
      // members.......................................
      static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
      /// <summary>
      /// Casts the base context back to TrlCore_Context. Every constructor here only accepts a
      /// TrlCore_Context and passes it to the base, so for objects built through them the cast
      /// holds the same object that was supplied.
      /// </summary>
      public TrlCore_Context context
         {
         get
            {
            return (TrlCore_Context)base.context;
            }
         }
      /// <summary>
      /// Returns the single static instance in _StaticData, so whatever the base class stores there
      /// is shared by every ProductRelease object rather than held per row.
      /// </summary>
      public override ExtCore.ExtCore_SqlTableStaticData StaticData
         {
         get
            {
            return _StaticData;
            }
         }
      public int intReleaseId;
      /// <summary>
      /// Each descriptor field starts null and is filled by its matching property on first read, so
      /// code should go through the properties; reading a field directly can give null.
      /// </summary>
      protected ExtCore.ExtCore_DescBool _ClickOnceDesktopRelease;
      protected ExtCore.ExtCore_DescBool _RdpDesktopRelease;
      protected ExtCore.ExtCore_DescDateTime _BetaReleaseDate;
      protected ExtCore.ExtCore_DescDateTime _InternalReleaseDate;
      protected ExtCore.ExtCore_DescDateTime _RetirementDate;
      protected ExtCore.ExtCore_DescDateTime _ReleaseDate;
      protected ExtCore.ExtCore_DescDateTime _StartDate;
      protected ExtCore.ExtCore_DescDecimal _MiscDecimal1;
      protected ExtCore.ExtCore_DescDecimal _MiscDecimal2;
      protected ExtCore.ExtCore_DescDecimal _MiscDecimal3;
      protected ExtCore.ExtCore_DescDecimal _MiscDecimal4;
      protected ExtCore.ExtCore_DescInteger _DefaultCategoryId;
      protected ExtCore.ExtCore_DescInteger _MiscInteger1;
      protected ExtCore.ExtCore_DescInteger _MiscInteger2;
      protected ExtCore.ExtCore_DescInteger _MiscInteger3;
      protected ExtCore.ExtCore_DescInteger _ProductId;
      protected ExtCore.ExtCore_DescInteger _ReleaseId;
      protected ExtCore.ExtCore_DescInteger _TableSection;
      protected ExtCore.ExtCore_DescString _MiscString1;
      protected ExtCore.ExtCore_DescString _MiscString2;
      protected ExtCore.ExtCore_DescString _MiscString3;
      protected ExtCore.ExtCore_DescString _MiscString4;
      protected ExtCore.ExtCore_DescString _MiscText1;
      protected ExtCore.ExtCore_DescString _MiscText2;
      protected ExtCore.ExtCore_DescString _MiscText3;
      protected ExtCore.ExtCore_DescString _MiscText4;
      protected ExtCore.ExtCore_DescString _Note;
      protected ExtCore.ExtCore_DescString _ReleaseName;

      // column descriptors............................
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescBool ClickOnceDesktopRelease
         {
         get
            {
            // Same lazy pattern for every simple column: the first get builds the descriptor from
            // the column's _ID_ and _CL_ constants and its name, and later gets return that same
            // object.
            if (_ClickOnceDesktopRelease == null)
               _ClickOnceDesktopRelease = CreateDescBool(_ID_ClickOnceDesktopRelease,_CL_ClickOnceDesktopRelease,"ClickOnceDesktopRelease");
            return _ClickOnceDesktopRelease;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescBool RdpDesktopRelease
         {
         get
            {
            if (_RdpDesktopRelease == null)
               _RdpDesktopRelease = CreateDescBool(_ID_RdpDesktopRelease,_CL_RdpDesktopRelease,"RdpDesktopRelease");
            return _RdpDesktopRelease;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDateTime BetaReleaseDate
         {
         get
            {
            if (_BetaReleaseDate == null)
               _BetaReleaseDate = CreateDescDateTime(_ID_BetaReleaseDate,_CL_BetaReleaseDate,"BetaReleaseDate");
            return _BetaReleaseDate;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDateTime InternalReleaseDate
         {
         get
            {
            if (_InternalReleaseDate == null)
               _InternalReleaseDate = CreateDescDateTime(_ID_InternalReleaseDate,_CL_InternalReleaseDate,"InternalReleaseDate");
            return _InternalReleaseDate;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDateTime RetirementDate
         {
         get
            {
            if (_RetirementDate == null)
               _RetirementDate = CreateDescDateTime(_ID_RetirementDate,_CL_RetirementDate,"RetirementDate");
            return _RetirementDate;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDateTime ReleaseDate
         {
         get
            {
            if (_ReleaseDate == null)
               _ReleaseDate = CreateDescDateTime(_ID_ReleaseDate,_CL_ReleaseDate,"ReleaseDate");
            return _ReleaseDate;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDateTime StartDate
         {
         get
            {
            if (_StartDate == null)
               _StartDate = CreateDescDateTime(_ID_StartDate,_CL_StartDate,"StartDate");
            return _StartDate;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDecimal MiscDecimal1
         {
         get
            {
            if (_MiscDecimal1 == null)
               _MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1,_CL_MiscDecimal1,"MiscDecimal1");
            return _MiscDecimal1;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDecimal MiscDecimal2
         {
         get
            {
            if (_MiscDecimal2 == null)
               _MiscDecimal2 = CreateDescDecimal(_ID_MiscDecimal2,_CL_MiscDecimal2,"MiscDecimal2");
            return _MiscDecimal2;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDecimal MiscDecimal3
         {
         get
            {
            if (_MiscDecimal3 == null)
               _MiscDecimal3 = CreateDescDecimal(_ID_MiscDecimal3,_CL_MiscDecimal3,"MiscDecimal3");
            return _MiscDecimal3;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescDecimal MiscDecimal4
         {
         get
            {
            if (_MiscDecimal4 == null)
               _MiscDecimal4 = CreateDescDecimal(_ID_MiscDecimal4,_CL_MiscDecimal4,"MiscDecimal4");
            return _MiscDecimal4;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger DefaultCategoryId
         {
         get
            {
            if (_DefaultCategoryId == null)
               _DefaultCategoryId = CreateDescInteger(_ID_DefaultCategoryId,_CL_DefaultCategoryId,"DefaultCategoryId");
            return _DefaultCategoryId;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger MiscInteger1
         {
         get
            {
            if (_MiscInteger1 == null)
               _MiscInteger1 = CreateDescInteger(_ID_MiscInteger1,_CL_MiscInteger1,"MiscInteger1");
            return _MiscInteger1;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger MiscInteger2
         {
         get
            {
            if (_MiscInteger2 == null)
               _MiscInteger2 = CreateDescInteger(_ID_MiscInteger2,_CL_MiscInteger2,"MiscInteger2");
            return _MiscInteger2;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger MiscInteger3
         {
         get
            {
            if (_MiscInteger3 == null)
               _MiscInteger3 = CreateDescInteger(_ID_MiscInteger3,_CL_MiscInteger3,"MiscInteger3");
            return _MiscInteger3;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger ProductId
         {
         get
            {
            if (_ProductId == null)
               _ProductId = CreateDescInteger(_ID_ProductId,_CL_ProductId,"ProductId");
            return _ProductId;
            }
         }
      /// <summary>
      /// The only property marked as the identity key, and the only one built with
      /// CreateDescInteger_Identity.
      /// </summary>
      [ExtCore.IdentityKeyAttribute]
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger ReleaseId
         {
         get
            {
            if (_ReleaseId == null)
               {
               // The field is assigned before RegisterLink runs, which matters because the next
               // line reads the ReleaseId property again; that nested get finds _ReleaseId
               // non-null and returns it instead of recursing back into this block.
               _ReleaseId = CreateDescInteger_Identity(_ID_ReleaseId,_CL_ReleaseId,"ReleaseId");
               // Registers OpenExisting as the way to follow this column, keyed on the ReleaseId
               // descriptor itself.
               _ReleaseId.RegisterLink(new ExtCore.ExtCore_Delegate_OpenExisting(OpenExisting),ReleaseId);
               }
            return _ReleaseId;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescInteger TableSection
         {
         get
            {
            if (_TableSection == null)
               {
               _TableSection = CreateDescInteger(_ID_TableSection,_CL_TableSection,"TableSection");
               // TableSection is the only descriptor whose Size is changed after creation, set to
               // 2; the other integer columns keep whatever size CreateDescInteger gives them.
               _TableSection.Size = 2;
               
               }
            return _TableSection;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscString1
         {
         get
            {
            // The MiscString columns are created with a length of 255, while the MiscText and Note
            // columns below use 64000.
            if (_MiscString1 == null)
               _MiscString1 = CreateDescString(_ID_MiscString1,_CL_MiscString1,"MiscString1",255);
            return _MiscString1;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscString2
         {
         get
            {
            if (_MiscString2 == null)
               _MiscString2 = CreateDescString(_ID_MiscString2,_CL_MiscString2,"MiscString2",255);
            return _MiscString2;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscString3
         {
         get
            {
            if (_MiscString3 == null)
               _MiscString3 = CreateDescString(_ID_MiscString3,_CL_MiscString3,"MiscString3",255);
            return _MiscString3;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscString4
         {
         get
            {
            if (_MiscString4 == null)
               _MiscString4 = CreateDescString(_ID_MiscString4,_CL_MiscString4,"MiscString4",255);
            return _MiscString4;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscText1
         {
         get
            {
            if (_MiscText1 == null)
               _MiscText1 = CreateDescString(_ID_MiscText1,_CL_MiscText1,"MiscText1",64000);
            return _MiscText1;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscText2
         {
         get
            {
            if (_MiscText2 == null)
               _MiscText2 = CreateDescString(_ID_MiscText2,_CL_MiscText2,"MiscText2",64000);
            return _MiscText2;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscText3
         {
         get
            {
            if (_MiscText3 == null)
               _MiscText3 = CreateDescString(_ID_MiscText3,_CL_MiscText3,"MiscText3",64000);
            return _MiscText3;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString MiscText4
         {
         get
            {
            if (_MiscText4 == null)
               _MiscText4 = CreateDescString(_ID_MiscText4,_CL_MiscText4,"MiscText4",64000);
            return _MiscText4;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString Note
         {
         get
            {
            // Note is the only descriptor that uses the overload with two extra boolean arguments
            // (true, false); all other strings pass only the length.
            if (_Note == null)
               _Note = CreateDescString(_ID_Note,_CL_Note,"Note",64000,true,false);
            return _Note;
            }
         }
      [ExtCore.ColumnDescriptorAttribute] public ExtCore.ExtCore_DescString ReleaseName
         {
         get
            {
            if (_ReleaseName == null)
               {
               // ReleaseName uses the same length of 255 as the MiscString columns.
               _ReleaseName = CreateDescString(_ID_ReleaseName,_CL_ReleaseName,"ReleaseName",255);
               // Links ReleaseName to OpenExisting through the ReleaseId key. Reading ReleaseId
               // here creates that descriptor first if it does not exist yet, so either property
               // can be touched first.
               _ReleaseName.RegisterLink(new ExtCore.ExtCore_Delegate_OpenExisting(OpenExisting),ReleaseId);
               }
            return _ReleaseName;
            }
         }

      // object identifiers............................
      public const int _ID_BetaReleaseDate = 56457;
      /// <summary>
      /// Each column has a numeric id constant and a label constant that must stay in step with it:
      /// the label is "CL" followed by the id zero-padded to six digits, for example 56459 becomes
      /// "CL056459" and 21529 becomes "CL021529". A new column needs both constants, a protected
      /// field and a lazy property.
      /// </summary>
      public const int _ID_ClickOnceDesktopRelease = 56459;
      public const int _ID_DefaultCategoryId = 21568;
      public const int _ID_InternalReleaseDate = 21573;
      public const int _ID_RetirementDate = 21574;
      public const int _ID_MiscDecimal1 = 21561;
      public const int _ID_MiscDecimal2 = 21562;
      public const int _ID_MiscDecimal3 = 21563;
      public const int _ID_MiscDecimal4 = 21564;
      public const int _ID_MiscInteger1 = 21565;
      public const int _ID_MiscInteger2 = 21566;
      public const int _ID_MiscInteger3 = 21567;
      public const int _ID_MiscString1 = 21569;
      public const int _ID_MiscString2 = 21570;
      public const int _ID_MiscString3 = 21571;
      public const int _ID_MiscString4 = 21572;
      public const int _ID_MiscText1 = 21591;
      public const int _ID_MiscText2 = 21592;
      public const int _ID_MiscText3 = 21593;
      public const int _ID_MiscText4 = 21594;
      public const int _ID_Note = 21575;
      public const int _ID_ProductId = 21529;
      public const int _ID_RdpDesktopRelease = 56458;
      public const int _ID_ReleaseDate = 21514;
      public const int _ID_ReleaseId = 21512;
      public const int _ID_ReleaseName = 21515;
      public const int _ID_StartDate = 21516;
      public const int _ID_TableSection = 21513;      
      // column labels..................................
      public const string _CL_BetaReleaseDate = "CL056457";
      /// <summary>
      /// The labels here are passed with the ids into the Create calls above. GetReflectionInfo
      /// never returns these constants, because they are static and it asks only for instance
      /// fields.
      /// </summary>
      public const string _CL_ClickOnceDesktopRelease = "CL056459";
      public const string _CL_DefaultCategoryId = "CL021568";
      public const string _CL_InternalReleaseDate = "CL021573";
      public const string _CL_RetirementDate = "CL021574";
      public const string _CL_MiscDecimal1 = "CL021561";
      public const string _CL_MiscDecimal2 = "CL021562";
      public const string _CL_MiscDecimal3 = "CL021563";
      public const string _CL_MiscDecimal4 = "CL021564";
      public const string _CL_MiscInteger1 = "CL021565";
      public const string _CL_MiscInteger2 = "CL021566";
      public const string _CL_MiscInteger3 = "CL021567";
      public const string _CL_MiscString1 = "CL021569";
      public const string _CL_MiscString2 = "CL021570";
      public const string _CL_MiscString3 = "CL021571";
      public const string _CL_MiscString4 = "CL021572";
      public const string _CL_MiscText1 = "CL021591";
      public const string _CL_MiscText2 = "CL021592";
      public const string _CL_MiscText3 = "CL021593";
      public const string _CL_MiscText4 = "CL021594";
      public const string _CL_Note = "CL021575";
      public const string _CL_ProductId = "CL021529";
      public const string _CL_RdpDesktopRelease = "CL056458";
      public const string _CL_ReleaseDate = "CL021514";
      public const string _CL_ReleaseId = "CL021512";
      public const string _CL_ReleaseName = "CL021515";
      public const string _CL_StartDate = "CL021516";
      public const string _CL_TableSection = "CL021513";   
      
      // methods.......................................
      public TrlCore_SqlTable_ProductRelease(TrlCore_Context context) : base(context)
         {
         }
      /// <summary>
      /// The constructors only forward their arguments to the matching base constructor. They set
      /// nothing locally because all descriptors are built on demand.
      /// </summary>
      public TrlCore_SqlTable_ProductRelease(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
         {
         }
      public TrlCore_SqlTable_ProductRelease(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
         {
         }
      public TrlCore_SqlTable_ProductRelease(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
         {
         }
      /// <summary>
      /// Override with an empty body: nothing is corrected for this table.
      /// </summary>
      public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
         {
         }
      /// <summary>
      /// The registry call is made only while _TableExtension is still null. The instance is passed
      /// as this, and the call's result is not stored here.
      /// </summary>
      public override void CreateTableExtension()
         {
         if (_TableExtension == null)
            context.global.TableExtensions.GetInstance_Int_ProductRelease(this);
         }
      public override void DefineConstraints()
         {
         // Declares ProductId as a foreign key to column "CL021526" of table "TB021525". Reading
         // ProductId here creates its descriptor if nothing has done so yet.
         DefineConstraint_Foreign(ProductId,"TB021525","CL021526");
         }
      [ExtCore.AutoUpdateAttribute]
      protected override (System.Reflection.PropertyInfo[],System.Reflection.FieldInfo[]) GetReflectionInfo()
         {
         // Returns the public properties together with instance fields of any visibility. The
         // protected descriptor fields and intReleaseId are included, while the static _StaticData
         // and the const _ID_ and _CL_ members are not, because BindingFlags.Instance excludes
         // static members.
         return(GetType().GetProperties(),GetType().GetFields(System.Reflection.BindingFlags.Instance 
            | 
            System.Reflection.BindingFlags.NonPublic 
            | 
            System.Reflection.BindingFlags.Public));
         }
      /// <summary>
      /// Override with an empty body: this table does no extra loading of its own.
      /// </summary>
      public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
         {
         }
      /// <summary>
      /// Override with an empty body: this table registers no table references.
      /// </summary>
      [ExtCore.AutoUpdateAttribute]
      public override void RegisterTableReferences()
         {
         }
      /// <summary>
      /// Builds and returns select text for the releases of one product. The product id comes in as
      /// a SQL parameter object rather than as a literal value. The order of calls matters: the
      /// conditions and the ordering are set before SetSqlSelect, which produces the text that
      /// strSql then returns.
      /// </summary>
      public string SelectRowsForProduct(ExtCore.ExtCore_SqlParm sqlparmProductId,bool flgIncludeRetired)
         {
         // Adds the required condition that ProductId equals the passed parameter.
         Where( ProductId,"=",sqlparmProductId);
         // With flgIncludeRetired false, an extra AND condition requires RetirementDate to be
         // null, so any release with a retirement date set is left out. With true, only the
         // product condition applies and both current and retired releases are returned.
         if(!flgIncludeRetired)
            {
            WhereAndNull(RetirementDate);
            }
         // Rows come back sorted by ReleaseName, whichever way the retirement flag was set.
         SetOrder(ReleaseName);
         SetSqlSelect();
         return strSql;
         }
      /// <summary>
      /// Sets the table's metadata. The table name and id follow the same pattern as the columns:
      /// id 21511 gives "TB021511". SqlInitialize is called last, after the database, names and
      /// flags are in place.
      /// </summary>
      public override void SetTableInfo()
         {
         // set up the table name
         sqldatabase = context.global.sqldatabaseLicense;
         // TableName and TableId must stay consistent with each other under the "TB" plus
         // six-digit id pattern.
         TableName="TB021511";
         TableId=21511;
         DisplayName="Release";
         SymbolicName="Release";
         TriggersSupplied = true;
         // RegisteredDatabasesOnly is set to true and "License" is registered right after it,
         // matching the sqldatabaseLicense database assigned at the start of this method.
         RegisteredDatabasesOnly = true;
         RegisterDatabase("License");
         // Called only after every property above has been set, so anything it reads from them
         // already holds this table's values.
         SqlInitialize();
         }
      }
   }
