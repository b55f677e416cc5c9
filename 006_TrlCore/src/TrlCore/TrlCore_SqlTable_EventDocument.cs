/*
 * Maps one database table (TB050134, view viewEventDocument) onto column descriptor objects,
 * overriding the column properties it inherits from TrlCore_SqlTable_DocumentReference. Each
 * column property builds its descriptor on first access from a numeric id and a matching CL code,
 * then caches it in a protected field. SetTableInfo assigns the table's names and triggers flag
 * and then calls SqlInitialize. DefineConstraints adds a foreign key from OwnerId after the base
 * class's constraints, and GetReflectionInfo gives the base class the properties and instance
 * fields of the runtime type.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_EventDocument : TrlCore_SqlTable_DocumentReference
   {
      /// <summary>
      /// Hides the base context with a typed view; the cast throws InvalidCastException if the base
      /// context is not a TrlCore_Context.
      /// </summary>
      new public TrlCore_Context context { get { return(TrlCore_Context)base.context; } }

      /// <summary>
      /// Static, so every instance of this class shares one static-data object, while each table
      /// class declares its own.
      /// </summary>
      private   static readonly ExtCore_SqlTableStaticData _StaticData                        = new ExtCore_SqlTableStaticData();

      public    override ExtCore_SqlTableStaticData StaticData         { get { return            _StaticData ; } }

      /// <summary>
      /// Each descriptor field stays null until its property is first read, and the property then
      /// stores the created descriptor here so later reads reuse it.
      /// </summary>
      protected           ExtCore_DescBool         _IsFolder                                  = null            ;
      protected           ExtCore_DescInteger      _ChildCount                                = null            ;  // Virtual Column
      protected           ExtCore_DescInteger      _DocumentId                                = null            ;
      protected           ExtCore_DescInteger      _DocumentReferenceId                       = null            ;
      protected           ExtCore_DescInteger      _OwnerId                                   = null            ;
      protected           ExtCore_DescInteger      _ParentDocumentReferenceId                 = null            ;
      protected           ExtCore_DescString       _Name                                      = null            ;
      protected           ExtCore_DescString       _Note                                      = null            ;

      /// <summary>
      /// Each CL code is "CL" plus the id zero-padded to six digits, so 52921 pairs with
      /// "CL052921"; change both together.
      /// </summary>
      public    const            int               _ID_ChildCount                             = 52921           ;
      public    const            int               _ID_DocumentId                             = 50135           ;
      public    const            int               _ID_DocumentReferenceId                    = 50136           ;
      public    const            int               _ID_IsFolder                               = 52920           ;
      public    const            int               _ID_Name                                   = 50143           ;
      public    const            int               _ID_Note                                   = 50196           ;
      public    const            int               _ID_OwnerId                                = 50137           ;
      public    const            int               _ID_ParentDocumentReferenceId              = 52922           ;

      public    const            string            _CL_ChildCount                             = "CL052921"      ;
      public    const            string            _CL_DocumentId                             = "CL050135"      ;
      public    const            string            _CL_DocumentReferenceId                    = "CL050136"      ;
      public    const            string            _CL_IsFolder                               = "CL052920"      ;
      public    const            string            _CL_Name                                   = "CL050143"      ;
      public    const            string            _CL_Note                                   = "CL050196"      ;
      public    const            string            _CL_OwnerId                                = "CL050137"      ;
      public    const            string            _CL_ParentDocumentReferenceId              = "CL052922"      ;

      [ColumnDescriptor]
      public override ExtCore_DescBool IsFolder { get { if (_IsFolder == null) { _IsFolder = CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder"); }; return _IsFolder; } }

      /// <summary>
      /// Unlike the stored columns, this descriptor is created with GetDerivation_ChildCount passed
      /// as its derivation.
      /// </summary>
      [VirtualColumnDescriptor]
      public override ExtCore_DescInteger ChildCount { get { if (_ChildCount == null) { _ChildCount = CreateDescInteger(_ID_ChildCount, _CL_ChildCount, "ChildCount", GetDerivation_ChildCount); }; return _ChildCount; } }

      /// <summary>
      /// NullAllowed is set only when the descriptor is first built; here DocumentId, OwnerId and
      /// ParentDocumentReferenceId allow null, while IsFolder, Name and Note keep the default.
      /// </summary>
      [ColumnDescriptor]
      public override ExtCore_DescInteger DocumentId { get { if (_DocumentId == null) { _DocumentId = CreateDescInteger(_ID_DocumentId, _CL_DocumentId, "DocumentId"); _DocumentId.NullAllowed = true; }; return _DocumentId; } }

      /// <summary>
      /// The identity key is built with CreateDescInteger_Identity instead of CreateDescInteger,
      /// marking it as the table's generated key.
      /// </summary>
      [IdentityKey]
      [ColumnDescriptor]
      public override ExtCore_DescInteger DocumentReferenceId { get { if (_DocumentReferenceId == null) { _DocumentReferenceId = CreateDescInteger_Identity(_ID_DocumentReferenceId, _CL_DocumentReferenceId, "DocumentReferenceId"); }; return _DocumentReferenceId; } }

      [ColumnDescriptor]
      public override ExtCore_DescInteger OwnerId { get { if (_OwnerId == null) { _OwnerId = CreateDescInteger(_ID_OwnerId, _CL_OwnerId, "OwnerId"); _OwnerId.NullAllowed = true; }; return _OwnerId; } }

      [ColumnDescriptor]
      public override ExtCore_DescInteger ParentDocumentReferenceId { get { if (_ParentDocumentReferenceId == null) { _ParentDocumentReferenceId = CreateDescInteger(_ID_ParentDocumentReferenceId, _CL_ParentDocumentReferenceId, "ParentDocumentReferenceId"); _ParentDocumentReferenceId.NullAllowed = true; }; return _ParentDocumentReferenceId; } }

      [ColumnDescriptor]
      public override ExtCore_DescString Name { get { if (_Name == null) { _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255); }; return _Name; } }

      /// <summary>
      /// Note is created with a length of 64000, against 255 for Name.
      /// </summary>
      [ColumnDescriptor]
      public override ExtCore_DescString Note { get { if (_Note == null) { _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000); }; return _Note; } }

      public TrlCore_SqlTable_EventDocument(TrlCore_Context context) : base((TrlCore_Context)context) { }
      public TrlCore_SqlTable_EventDocument(TrlCore_Context context, bool flgSelect) : base((TrlCore_Context)context, flgSelect) { }
      public TrlCore_SqlTable_EventDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base((TrlCore_Context)context, sqldatabase) { }
      public TrlCore_SqlTable_EventDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base((TrlCore_Context)context, sqldatabase, flgSelect) { }

      /// <summary>
      /// Adds nothing of its own; all correction work is done by the base implementation.
      /// </summary>
      public override void Correct(ExtCore_SqlConn sqlconn)
      {
        base.Correct(sqlconn);
      }  // End Method

      public override void CreateDescriptors()
      {
        // Phantom method required for table locking

        return;
      }  // End Method

      public override void DefineConstraints()
      {
        // The base constraints are defined first, and this table then adds one foreign key.
        base.DefineConstraints();

        // Links OwnerId to column CL011279 of TB011277, the same target used by the EventId keys
        // in the other event tables.
        DefineConstraint_Foreign(OwnerId, "TB011277", "CL011279");

      }  // End Method

      public override void DefineIndexes()
      {
        // No extra indexes; only those defined by the base class apply.
        base.DefineIndexes();
      }  // End Method

      /// <summary>
      /// Passes back all public properties and all instance fields, public or not, of the runtime
      /// type, so a subclass reflects its own members too.
      /// </summary>
      [AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (
        
        GetType().GetProperties(), 
        
        GetType().GetFields( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance )

      );  // End Method

      [AutoUpdate]
      public override void RegisterTableReferences()
      {
        // Phantom method required for table locking

        return;
      }  // End Method

      public override void SetTableInfo()
      {
        // The table name follows the same padding rule as the column codes: TableId 50134 gives
        // "TB050134".
        TableName           = "TB050134";
        TableId             =  50134    ;
        ViewName            = "viewEventDocument";
        DisplayName         = "Event Document";
        SymbolicName        = "EventDocument";
        TriggersSupplied    = true;

        SqlInitialize();

      }  // End Method

   }  // End Class
}  // End Namespace
