/*
 * Describes the table of donation types, whose columns are descriptors built on first read and
 * cached. Load seeds the table with ten enabled rows for fixed amounts by calling Load_Detail once
 * per amount; each call runs SqlInitialize, sets the amount and the enabled flag, and inserts the
 * row over the given connection. GetDescription builds a display label from the description text
 * and the record ID.
 */
using ExtCore;
using System;
using System.Linq;
using System.Reflection;

namespace TrlCore
  {
  [AutoUpdate ()]
  [SqlTable ()]
  public class TrlCore_SqlTable_DonationType : TrlCore_SqlTable
    {

    // class variables
    protected ExtCore_DescBool         _Enabled = null;                    // Enabled
    protected ExtCore_DescDecimal      _DonationAmount = null;             // Amount for a donation.
    protected ExtCore_DescInteger      _DonationId = null;                 // Donation Id.
    protected ExtCore_DescString       _DonationDesc = null;               // Description of donation.

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

    // define primary key IDs
    public const int                   _ID_DonationAmount = 44190;
    public const int                   _ID_DonationDesc = 44051;
    public const int                   _ID_DonationId = 44052;
    public const int                   _ID_Enabled = 44191;

    // define descriptor symbols
    public const string                    _CL_DonationAmount = "CL044190";
    public const string                    _CL_DonationDesc = "CL044051";
    public const string                    _CL_DonationId = "CL044052";
    public const string                    _CL_Enabled = "CL044191";

    // properties

    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }      // indicates data loaded from static memory

    [ColumnDescriptor ()]
    public ExtCore_DescBool               Enabled
      {
      get
        {
        if (_Enabled == null)
          {
          _Enabled = CreateDescBool (_ID_Enabled, _CL_Enabled, "Enabled", true);
          }
        return (_Enabled);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescDecimal          DonationAmount
      {
      get
        {
        if (_DonationAmount == null)
          {
          _DonationAmount = CreateDescDecimal (_ID_DonationAmount, _CL_DonationAmount, "DonationAmount", 2, true);
          }
        return (_DonationAmount);
        }
      }

    [IdentityKey ()]
    [ColumnDescriptor ()]
    public ExtCore_DescInteger          DonationId
      {
      get
        {
        if (_DonationId == null)
          {
          // Load_Detail never assigns DonationId and, unlike the duration unit seed, does not
          // switch identity insert on, so each seeded row's ID is left to the identity key.
          _DonationId = CreateDescInteger_Identity (_ID_DonationId, _CL_DonationId, "DonationId");
          }
        return (_DonationId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescString              DonationDesc
      {
      get
        {
        if (_DonationDesc == null)
          {
          _DonationDesc = CreateDescString (_ID_DonationDesc, _CL_DonationDesc, "DonationDesc", 255, true);
          }
        return (_DonationDesc);
        }
      }

    // constructor
    public TrlCore_SqlTable_DonationType (TrlCore_Context context) : base (context)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonationType (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonationType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonationType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
      {
      // nothing to do
      }

    /// <summary>
    /// Empty because the property getters build each descriptor on first read.
    /// </summary>
    public override void CreateDescriptors ()
      {
      }

    public override string GetDescription ()
      {
      // Example: DonationDesc text Monthly with RecordID 7 gives Monthly [7]. The rows seeded by
      // Load set no description, so their label holds whatever the descriptor returns when it was
      // never set.
      return (DonationDesc.Text + " [" + RecordID.ToString () + "]");
      }

    [AutoUpdate ()]
    protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo ()
      {
      // get and return all property and class (field) info from the class
      Type t = this.GetType ();
      // Runs the same reflection scan as the other tables: public properties plus instance fields
      // of any visibility of the runtime type, with the static _StaticData left out.
      PropertyInfo[] pi = t.GetProperties ();
      FieldInfo[] fi = t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
      return (new ValueTuple<PropertyInfo[], FieldInfo[]> (pi, fi));
      }

    public override void Load (ExtCore_SqlConn sqlconn)
      {

      // Inserts ten rows with amounts from 10 through 6600, all enabled. Nothing here checks for
      // existing rows or opens a transaction, so calling Load again repeats the ten inserts.
      Load_Detail (sqlconn, 10, true);
      Load_Detail (sqlconn, 25, true);
      Load_Detail (sqlconn, 50, true);
      Load_Detail (sqlconn, 100, true);
      Load_Detail (sqlconn, 200, true);
      Load_Detail (sqlconn, 250, true);
      Load_Detail (sqlconn, 500, true);
      Load_Detail (sqlconn, 1000, true);
      Load_Detail (sqlconn, 3300, true);
      Load_Detail (sqlconn, 6600, true);

      }

    public void Load_Detail (ExtCore_SqlConn sqlconn, decimal decWork, bool flgValue)
      {

      // load one row into the table
      SqlInitialize ();
      DonationAmount.Data = decWork;
      Enabled.Data = flgValue;
      // The insert uses the caller's connection, which this method neither opens nor closes.
      SqlInsert (sqlconn);

      return;
      }

    [AutoUpdate ()]
    public override void RegisterTableReferences ()
      {
      // register table referencess
      }

    public override void SetTableInfo ()
      {
      // set SQL table info
      TableName = "TB044050";
      TableId = 44050;
      ViewName = "viewDonationType";
      DisplayName = "Donation Type";
      SymbolicName = "DonationType";
      TriggersSupplied = true;
      base.SqlInitialize ();
      }
    }
  }
