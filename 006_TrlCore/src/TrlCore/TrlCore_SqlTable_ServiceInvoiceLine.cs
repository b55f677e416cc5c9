/*
 * Describes the ServiceInvoiceLine table. Each row refers to a service invoice through
 * ServiceInvoiceId, optionally to a service item, and to a committee, and it carries a description
 * and five decimal amounts. SetTableInfo fixes the names and id, and descriptors are built on the
 * first read of their property and cached in protected fields. DefineConstraints declares three
 * foreign keys, one of them pointing at the ServiceInvoice table and the identity column declared
 * in TrlCore_SqlTable_ServiceInvoice. GetReflectionInfo gives the base class the properties and
 * instance fields it scans.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ServiceInvoiceLine : TrlCore_SqlTable
  {
    /* Table: ServiceInvoiceLine
     * Alias: TrlCore_SqlTable_ServiceInvoiceLine
     *  File: TrlCore_SqlTable_ServiceInvoiceLine.cs
     * Schema: TrlCore_Schema_ServiceInvoiceLine.cs */

    /*---------------------------------------------------------------------
     * SqlTable Parameters
     *-------------------------------------------------------------------*/

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Hides the base context behind its TrlCore_Context type. Every constructor here accepts only
    /// a TrlCore_Context, so the cast holds for contexts passed in through them.
    /// </summary>
    public TrlCore_Context context
    {
      get
      {
        return ((TrlCore_Context)base.context);
      }
    }

    /// <summary>
    /// Returns the single static metadata object, shared by all instances of this class.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return (TrlCore_SqlTable_ServiceInvoiceLine._StaticData);
      }
    }

    /// <summary>
    /// The constructors only forward to the matching base constructor.
    /// </summary>
    public TrlCore_SqlTable_ServiceInvoiceLine(TrlCore_Context context)
      : base(context)
    { }

    public TrlCore_SqlTable_ServiceInvoiceLine(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    public TrlCore_SqlTable_ServiceInvoiceLine(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    public TrlCore_SqlTable_ServiceInvoiceLine(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }

    public override void SetTableInfo()
    {
      // TableName and TableId share the digits 50867; change them together.
      this.TableName = "TB050867";
      this.TableId = 50867;
      this.ViewName = "viewServiceInvoiceLine";
      this.DisplayName = "Service Invoice Line";
      this.SymbolicName = "ServiceInvoiceLine";
      this.TriggersSupplied = true;

      // SqlInitialize runs after every name, id and flag above is assigned.
      this.SqlInitialize();
    }

    /// <summary>
    /// Left empty because each descriptor is created lazily by its property getter.
    /// </summary>
    public override void CreateDescriptors()
    { }

    /*---------------------------------------------------------------------
     * ColumnDescriptors
    *-------------------------------------------------------------------*/

    protected ExtCore_DescDecimal _Extension;
    [ColumnDescriptor]
    public ExtCore_DescDecimal Extension
    {
      get
      {
        // Lazy pattern used by every descriptor here: create on the first read, apply settings
        // once, then return the cached field.
        if (_Extension == null)
        {
          _Extension = CreateDescDecimal(_ID_Extension, _CL_Extension, nameof(Extension), 2);
        }
        return _Extension;
      }
    }

    protected ExtCore_DescDecimal _Quantity;
    [ColumnDescriptor]
    public ExtCore_DescDecimal Quantity
    {
      get
      {
        if (_Quantity == null)
        {
          _Quantity = CreateDescDecimal(_ID_Quantity, _CL_Quantity, nameof(Quantity), 2);
        }
        return _Quantity;
      }
    }

    protected ExtCore_DescDecimal _SalesTax;
    [ColumnDescriptor]
    public ExtCore_DescDecimal SalesTax
    {
      get
      {
        if (_SalesTax == null)
        {
          _SalesTax = CreateDescDecimal(_ID_SalesTax, _CL_SalesTax, nameof(SalesTax), 2);
        }
        return _SalesTax;
      }
    }

    protected ExtCore_DescDecimal _Total;
    [ColumnDescriptor]
    public ExtCore_DescDecimal Total
    {
      get
      {
        if (_Total == null)
        {
          _Total = CreateDescDecimal(_ID_Total, _CL_Total, nameof(Total), 2);
        }
        return _Total;
      }
    }

    protected ExtCore_DescDecimal _UnitPrice;
    [ColumnDescriptor]
    public ExtCore_DescDecimal UnitPrice
    {
      get
      {
        if (_UnitPrice == null)
        {
          // UnitPrice is created with 4 where every other decimal in this table passes 2.
          _UnitPrice = CreateDescDecimal(_ID_UnitPrice, _CL_UnitPrice, nameof(UnitPrice), 4);
        }
        return _UnitPrice;
      }
    }

    protected ExtCore_DescInteger _CommitteeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger CommitteeId
    {
      get
      {
        if (_CommitteeId == null)
        {
          _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, nameof(CommitteeId));
        }
        return _CommitteeId;
      }
    }

    protected ExtCore_DescInteger _ServiceInvoiceId;
    [ColumnDescriptor]
    public ExtCore_DescInteger ServiceInvoiceId
    {
      get
      {
        if (_ServiceInvoiceId == null)
        {
          // A plain integer column, not an identity. Its value must match an existing
          // ServiceInvoiceId because of the foreign key defined below.
          _ServiceInvoiceId = CreateDescInteger(_ID_ServiceInvoiceId, _CL_ServiceInvoiceId, nameof(ServiceInvoiceId));
        }
        return _ServiceInvoiceId;
      }
    }

    protected ExtCore_DescInteger _ServiceInvoiceLineId;
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ServiceInvoiceLineId
    {
      get
      {
        if (_ServiceInvoiceLineId == null)
        {
          // The identity key, and the only descriptor here built with CreateDescInteger_Identity.
          _ServiceInvoiceLineId = CreateDescInteger_Identity(_ID_ServiceInvoiceLineId, _CL_ServiceInvoiceLineId, nameof(ServiceInvoiceLineId));
        }
        return _ServiceInvoiceLineId;
      }
    }

    protected ExtCore_DescInteger _ServiceItemId;
    [ColumnDescriptor]
    public ExtCore_DescInteger ServiceItemId
    {
      get
      {
        if (_ServiceItemId == null)
        {
          _ServiceItemId = CreateDescInteger(_ID_ServiceItemId, _CL_ServiceItemId, nameof(ServiceItemId));
          // ServiceItemId accepts null, so a line can be stored without referring to any service
          // item.
          _ServiceItemId.NullAllowed = true;
        }
        return _ServiceItemId;
      }
    }

    protected ExtCore_DescString _Description;
    [ColumnDescriptor]
    public ExtCore_DescString Description
    {
      get
      {
        if (_Description == null)
        {
          _Description = CreateDescString(_ID_Description, _CL_Description, nameof(Description), 255);
        }
        return _Description;
      }
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Constraints
    *-------------------------------------------------------------------*/

    public override void DefineConstraints()
    {
      // CommitteeId references table TB009974 with the same column literal used by the credit card
      // and invoice tables.
      base.DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
      // TB050870 and CL050875 are the table name and identity column literal declared in
      // TrlCore_SqlTable_ServiceInvoice, so this ties each line to an invoice row.
      base.DefineConstraint_Foreign(ServiceInvoiceId, "TB050870", "CL050875");
      // ServiceItemId references table TB050866 through column CL050868; the column itself was
      // made nullable above.
      base.DefineConstraint_Foreign(ServiceItemId, "TB050866", "CL050868");
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Column Scalar IDs
    *-------------------------------------------------------------------*/

    public const int _ID_CommitteeId = 50902;

    /// <summary>
    /// Each scalar id matches the digits of its _CL_ literal below, e.g. 50880 and CL050880 for
    /// Description. Keep each pair in step.
    /// </summary>
    public const int _ID_Description = 50880;

    public const int _ID_Extension = 50881;

    public const int _ID_Quantity = 50883;

    public const int _ID_SalesTax = 50884;

    public const int _ID_ServiceInvoiceId = 50882;

    public const int _ID_ServiceInvoiceLineId = 50885;

    public const int _ID_ServiceItemId = 50886;

    public const int _ID_Total = 50887;

    public const int _ID_UnitPrice = 50888;

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Column Literal IDs
    *-------------------------------------------------------------------*/

    public const string _CL_CommitteeId = "CL050902";

    public const string _CL_Description = "CL050880";

    public const string _CL_Extension = "CL050881";

    public const string _CL_Quantity = "CL050883";

    public const string _CL_SalesTax = "CL050884";

    public const string _CL_ServiceInvoiceId = "CL050882";

    public const string _CL_ServiceInvoiceLineId = "CL050885";

    public const string _CL_ServiceItemId = "CL050886";

    public const string _CL_Total = "CL050887";

    public const string _CL_UnitPrice = "CL050888";

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * AutoUpdate section
    *-------------------------------------------------------------------*/

    [AutoUpdate]
    public override void RegisterTableReferences()
    { }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // GetProperties returns the public properties, which include every descriptor property
      // declared here.
      PropertyInfo[] properties = GetType().GetProperties();
      // Public and non-public instance fields, so the protected backing fields are included while
      // the static _StaticData and the constants are left out.
      FieldInfo[] fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

      return (properties, fields);
    }
    /*-------------------------------------------------------------------*/
  }
}
