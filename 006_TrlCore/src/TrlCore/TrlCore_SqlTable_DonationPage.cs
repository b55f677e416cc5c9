/*
 * Describes one SQL table of donation pages as a set of column descriptors, each built by its
 * property getter on first read and cached in a protected field, with integer IDs and CL symbols
 * paired one to one. SetTableInfo sets the table and view names and then calls SqlInitialize.
 * DefineConstraints links VoterId, EventId and ImageId to other tables and makes the voter and
 * event pair unique. GetReflectionInfo gives the base class the properties and instance fields of
 * the runtime type, and one static StaticData object is shared by every instance.
 */
using ExtCore;
using System;
using System.Linq;
using System.Reflection;

namespace TrlCore
  {
  [AutoUpdate ()]
  [SqlTable ()]
  public class TrlCore_SqlTable_DonationPage : TrlCore_SqlTable
    {

    // class variables
    protected ExtCore_DescDecimal            _Goal = null;                  // Goal
    protected ExtCore_DescInteger            _DonationPageId = null;        // DonationPageId
    protected ExtCore_DescInteger            _EventId = null;               // EventId
    protected ExtCore_DescInteger            _ImageId = null;               // ImageId
    protected ExtCore_DescInteger            _VoterId = null;               // VoterId
    protected ExtCore_DescString             _PageCaption = null;           // PageCaption
    protected ExtCore_DescString             _PageDescription = null;       // PageDescription

    /// <summary>
    /// Created once when the type initializes and returned by StaticData for every instance;
    /// GetReflectionInfo does not report it because it is static.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

    // define primary key IDs
    public const int                         _ID_DonationPageId = 49800;
    public const int                         _ID_EventId = 49802;
    public const int                         _ID_Goal = 49804;
    public const int                         _ID_ImageId = 49806;
    public const int                         _ID_PageCaption = 49803;
    public const int                         _ID_PageDescription = 49807;
    public const int                         _ID_VoterId = 49801;

    // define descriptor symbols
    public const string                      _CL_DonationPageId = "CL049800";
    public const string                      _CL_EventId = "CL049802";
    public const string                      _CL_Goal = "CL049804";
    public const string                      _CL_ImageId = "CL049806";
    public const string                      _CL_PageCaption = "CL049803";
    public const string                      _CL_PageDescription = "CL049807";
    public const string                      _CL_VoterId = "CL049801";

    // properties

    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }      // indicates data loaded from static memory

    [ColumnDescriptor ()]
    public ExtCore_DescDecimal          Goal
      {
      get
        {
        // The field is null only before the first read; after that the same descriptor object is
        // returned, so settings made on it last for the life of this instance.
        if (_Goal == null)
          {
          _Goal = CreateDescDecimal (_ID_Goal, _CL_Goal, "Goal", 0);
          }
        return (_Goal);
        }
      }

    [IdentityKey ()]
    [ColumnDescriptor ()]
    public ExtCore_DescInteger          DonationPageId
      {
      get
        {
        if (_DonationPageId == null)
          {
          // DonationPageId is the only column here built through the identity variant, matching
          // the IdentityKey attribute above.
          _DonationPageId = CreateDescInteger_Identity (_ID_DonationPageId, _CL_DonationPageId, "DonationPageId");
          }
        return (_DonationPageId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescInteger          EventId
      {
      get
        {
        if (_EventId == null)
          {
          _EventId = CreateDescInteger (_ID_EventId, _CL_EventId, "EventId");
          // NullAllowed is set once, when the descriptor is created; only EventId and ImageId set
          // this flag in this class.
          _EventId.NullAllowed = true;
          }
        return (_EventId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescInteger          ImageId
      {
      get
        {
        if (_ImageId == null)
          {
          _ImageId = CreateDescInteger (_ID_ImageId, _CL_ImageId, "ImageId");
          _ImageId.NullAllowed = true;
          }
        return (_ImageId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescInteger          VoterId
      {
      get
        {
        if (_VoterId == null)
          {
          _VoterId = CreateDescInteger (_ID_VoterId, _CL_VoterId, "VoterId");
          // The column keeps the name VoterId but is tagged with the entity ContactId, and its
          // foreign key points at the same TB005498/CL005500 pair that DonorSearchData uses for
          // ContactId.
          _VoterId.EntityName = "ContactId";
          }
        return (_VoterId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescString           PageCaption
      {
      get
        {
        if (_PageCaption == null)
          {
          _PageCaption = CreateDescString (_ID_PageCaption, _CL_PageCaption, "PageCaption", 255);
          }
        return (_PageCaption);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescString           PageDescription
      {
      get
        {
        if (_PageDescription == null)
          {
          _PageDescription = CreateDescString (_ID_PageDescription, _CL_PageDescription, "PageDescription", 1000000);
          }
        return (_PageDescription);
        }
      }

    // constructor
    public TrlCore_SqlTable_DonationPage (TrlCore_Context context) : base (context)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonationPage (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonationPage (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonationPage (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
      {
      // nothing to do
      }

    /// <summary>
    /// Left empty because each descriptor is built the first time its property is read.
    /// </summary>
    public override void CreateDescriptors ()
      {
      }

    public override void DefineConstraints ()
      {
      // define foreign keys
      base.DefineConstraint_Foreign (VoterId, "TB005498", "CL005500");
      base.DefineConstraint_Foreign (EventId, "TB011277", "CL011279");
      base.DefineConstraint_Foreign (ImageId, "TB008605", "CL008607");

      // define unique constraints
      base.DefineConstraint_Unique (VoterId, EventId);
      }

    [AutoUpdate ()]
    protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo ()
      {
      // get and return all property and class (field) info from the class
      Type t = this.GetType ();
      // GetProperties with no flags returns the public instance and static properties of the
      // runtime type, including inherited ones. The field call adds instance fields such as the
      // cached descriptors but leaves out the static _StaticData and the constants.
      PropertyInfo[] pi = t.GetProperties ();
      FieldInfo[] fi = t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
      return (new ValueTuple<PropertyInfo[], FieldInfo[]> (pi, fi));
      }

    [AutoUpdate ()]
    public override void RegisterTableReferences ()
      {
      // register table referencess
      }

    public override void SetTableInfo ()
      {
      // set SQL table info
      TableName = "TB049799";
      // TableId repeats the digits of TableName, just as each column ID matches its CL symbol.
      TableId = 49799;
      ViewName = "viewDonationPage";
      DisplayName = "Donation Page";
      SymbolicName = "DonationPage";
      TriggersSupplied = true;
      // Runs last, after every name and flag above has been assigned.
      base.SqlInitialize ();
      }
    }
  }
