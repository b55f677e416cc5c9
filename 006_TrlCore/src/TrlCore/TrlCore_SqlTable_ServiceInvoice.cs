/*
 * Describes the ServiceInvoice table for the TrlCore_SqlTable base class. SetTableInfo fixes the
 * names and id, and each column descriptor is created on the first read of its property and then
 * cached. The table holds an identity key, a committee reference, a description, three date
 * columns and three decimal amounts, with one foreign key on CommitteeId. SelectRowsForCommittee
 * builds a select filtered by committee and ordered by InvoiceDate. GetReflectionInfo supplies the
 * properties and instance fields the base scans, and all instances share one static metadata
 * object.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ServiceInvoice : TrlCore_SqlTable
  {
    /* Table: ServiceInvoice
     * Alias: TrlCore_SqlTable_ServiceInvoice
     *  File: TrlCore_SqlTable_ServiceInvoice.cs
     * Schema: TrlCore_Schema_ServiceInvoice.cs */

    /*---------------------------------------------------------------------
     * SqlTable Parameters
     *-------------------------------------------------------------------*/

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Hides the base context behind its TrlCore_Context type. Each constructor here accepts only a
    /// TrlCore_Context, so the cast holds for contexts passed in through them.
    /// </summary>
    public TrlCore_Context context
    {
      get
      {
        return ((TrlCore_Context)base.context);
      }
    }

    /// <summary>
    /// Returns the single static metadata object, shared by every instance of this class.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return (TrlCore_SqlTable_ServiceInvoice._StaticData);
      }
    }

    /// <summary>
    /// The constructors only forward to the matching base constructor.
    /// </summary>
    public TrlCore_SqlTable_ServiceInvoice(TrlCore_Context context)
      : base(context)
    { }

    public TrlCore_SqlTable_ServiceInvoice(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    public TrlCore_SqlTable_ServiceInvoice(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    public TrlCore_SqlTable_ServiceInvoice(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }

    public override void SetTableInfo()
    {
      // TB050870 is also the target of the ServiceInvoiceId foreign key declared in
      // TrlCore_SqlTable_ServiceInvoiceLine, so renaming it affects that table too.
      this.TableName = "TB050870";
      this.TableId = 50870;
      this.ViewName = "viewServiceInvoice";
      this.DisplayName = "Service Invoice";
      this.SymbolicName = "ServiceInvoice";
      this.TriggersSupplied = true;

      // SqlInitialize runs last, after every name, id and flag is assigned.
      this.SqlInitialize();
    }

    /// <summary>
    /// Left empty because descriptors are created lazily by their property getters.
    /// </summary>
    public override void CreateDescriptors()
    { }

    /*---------------------------------------------------------------------
     * ColumnDescriptors
    *-------------------------------------------------------------------*/

    protected ExtCore_DescDateTime _CoversFrom;
    [ColumnDescriptor]
    public ExtCore_DescDateTime CoversFrom
    {
      get
      {
        // Lazy pattern used by every descriptor here: create on the first read, apply settings
        // once, then return the cached field.
        if (_CoversFrom == null)
        {
          _CoversFrom = CreateDescDateTime(_ID_CoversFrom, _CL_CoversFrom, nameof(CoversFrom));
        }
        return _CoversFrom;
      }
    }

    protected ExtCore_DescDateTime _CoversTo;
    [ColumnDescriptor]
    public ExtCore_DescDateTime CoversTo
    {
      get
      {
        if (_CoversTo == null)
        {
          _CoversTo = CreateDescDateTime(_ID_CoversTo, _CL_CoversTo, nameof(CoversTo));
        }
        return _CoversTo;
      }
    }

    protected ExtCore_DescDateTime _InvoiceDate;
    [ColumnDescriptor]
    public ExtCore_DescDateTime InvoiceDate
    {
      get
      {
        if (_InvoiceDate == null)
        {
          _InvoiceDate = CreateDescDateTime(_ID_InvoiceDate, _CL_InvoiceDate, nameof(InvoiceDate));
          // Only InvoiceDate sets LargeDateTime; CoversFrom and CoversTo keep whatever default
          // CreateDescDateTime gives.
          _InvoiceDate.LargeDateTime = true;
        }
        return _InvoiceDate;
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
          // SalesTax, SubTotal and Total are each created with the same trailing argument 2. No
          // code in this class computes one amount from the others.
          _SalesTax = CreateDescDecimal(_ID_SalesTax, _CL_SalesTax, nameof(SalesTax), 2);
        }
        return _SalesTax;
      }
    }

    protected ExtCore_DescDecimal _SubTotal;
    [ColumnDescriptor]
    public ExtCore_DescDecimal SubTotal
    {
      get
      {
        if (_SubTotal == null)
        {
          _SubTotal = CreateDescDecimal(_ID_SubTotal, _CL_SubTotal, nameof(SubTotal), 2);
        }
        return _SubTotal;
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
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ServiceInvoiceId
    {
      get
      {
        if (_ServiceInvoiceId == null)
        {
          // The identity key. Its literal CL050875 is the column named by the ServiceInvoiceLine
          // foreign key on ServiceInvoiceId.
          _ServiceInvoiceId = CreateDescInteger_Identity(_ID_ServiceInvoiceId, _CL_ServiceInvoiceId, nameof(ServiceInvoiceId));
        }
        return _ServiceInvoiceId;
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
      // and invoice line tables.
      base.DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
    * Column Scalar IDs
    *-------------------------------------------------------------------*/

    public const int _ID_CommitteeId = 50873;

    /// <summary>
    /// Each scalar id matches the digits of its _CL_ literal below, e.g. 50878 and CL050878 for
    /// CoversFrom. Keep the pair in step.
    /// </summary>
    public const int _ID_CoversFrom = 50878;

    public const int _ID_CoversTo = 50879;

    public const int _ID_Description = 50871;

    public const int _ID_InvoiceDate = 50872;

    public const int _ID_SalesTax = 50874;

    public const int _ID_ServiceInvoiceId = 50875;

    public const int _ID_SubTotal = 50876;

    public const int _ID_Total = 50877;

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
    * Column Literal IDs
    *-------------------------------------------------------------------*/

    public const string _CL_CommitteeId = "CL050873";

    public const string _CL_CoversFrom = "CL050878";

    public const string _CL_CoversTo = "CL050879";

    public const string _CL_Description = "CL050871";

    public const string _CL_InvoiceDate = "CL050872";

    public const string _CL_SalesTax = "CL050874";

    public const string _CL_ServiceInvoiceId = "CL050875";

    public const string _CL_SubTotal = "CL050876";

    public const string _CL_Total = "CL050877";

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * General queries
     * SelectRowsFor...
    *-------------------------------------------------------------------*/

    public string SelectRowsForCommittee(ExtCore_SqlParm sqlparmCommitteeId)
    {
      // Where and SetOrder must run before SetSqlSelect so that the generated text includes the
      // filter and the ordering. The committee value arrives as a parameter object rather than as
      // text inside the SQL.
      Where(CommitteeId, "=", sqlparmCommitteeId);
      SetOrder(InvoiceDate);
      SetSqlSelect();
      // Returns the SQL text that SetSqlSelect left in strSql.
      return strSql;
    }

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
      // GetProperties returns the public properties, which include every descriptor property here.
      PropertyInfo[] properties = GetType().GetProperties();
      // Public and non-public instance fields, so the protected descriptor backing fields are
      // included while _StaticData and the constants are not.
      FieldInfo[] fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

      return (properties, fields);
    }
    /*-------------------------------------------------------------------*/
  }
}
