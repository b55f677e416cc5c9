/*
 * Maps the ServiceCreditCard table onto a TrlCore_SqlTable subclass. SetTableInfo fixes the table
 * and view names and the id. Each column descriptor is built on the first read of its property,
 * and every stored string column has PrepareForEncryption applied. CreditCardNumberEndsIn has no
 * SQL expression of its own; UpdateVirtualColumns walks the loaded rows and fills it from
 * CreditCardNumber. JoinOuter_PaymentType adds an outer join to PaymentType, once per instance.
 * DefineConstraints declares two foreign keys, and GetReflectionInfo gives the base class the
 * properties and instance fields it scans.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ServiceCreditCard : TrlCore_SqlTable
  {
    /* Table: ServiceCreditCard
     * Alias: TrlCore_SqlTable_ServiceCreditCard
     *  File: TrlCore_SqlTable_ServiceCreditCard.cs */

    /*---------------------------------------------------------------------
     * SqlTable Parameters
     *-------------------------------------------------------------------*/

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Hides the base context behind its TrlCore_Context type. Every constructor below accepts only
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
    /// Returns the one static metadata object declared above, so every instance of this table class
    /// reads and writes the same ExtCore_SqlTableStaticData.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return (TrlCore_SqlTable_ServiceCreditCard._StaticData);
      }
    }

    /// <summary>
    /// The four constructors only forward to the matching base constructor; the optional database
    /// and flgSelect arguments are handled there.
    /// </summary>
    public TrlCore_SqlTable_ServiceCreditCard(TrlCore_Context context)
      : base(context)
    { }

    public TrlCore_SqlTable_ServiceCreditCard(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    public TrlCore_SqlTable_ServiceCreditCard(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    public TrlCore_SqlTable_ServiceCreditCard(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }

    public override void SetTableInfo()
    {
      // TableName and TableId carry the same digits (TB050848 and 50848); change them together.
      this.TableName = "TB050848";
      this.TableId = 50848;
      this.ViewName = "viewServiceCreditCard";
      this.DisplayName = "Service Credit Card";
      this.SymbolicName = "ServiceCreditCard";
      this.TriggersSupplied = true;

      // SqlInitialize runs only after every name, id and flag above is assigned, so anything it
      // reads from them sees the final values.
      this.SqlInitialize();
    }

    /// <summary>
    /// Left empty because each column descriptor is created lazily by its own property getter
    /// below.
    /// </summary>
    public override void CreateDescriptors()
    { }

    /*---------------------------------------------------------------------
     * Join to Table: PaymentType
    *-------------------------------------------------------------------*/

    public ExtCore_SqlTable_PaymentType sqlPaymentType;

    /// <summary>
    /// Callable once per instance: the null check on sqlPaymentType throws on a second call. A
    /// caller that needs the joined table again should read sqlPaymentType rather than join twice.
    /// </summary>
    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("PaymentTypeId", "PaymentTypeId")]
    [JoinTableReference(nameof(sqlPaymentType))]
    [JoinIdentity("ServiceCreditCard_PaymentType")]
    public ExtCore_SqlTable_PaymentType JoinOuter_PaymentType()
    {
      if (sqlPaymentType != null)
        throw new ExtCore_Exception("redundant join request");

      sqlPaymentType = new ExtCore_SqlTable_PaymentType(context);
      // Links this table's PaymentTypeId column to the PaymentTypeId column of the new PaymentType
      // object, which shares this table's context. Reading PaymentTypeId here also creates its
      // descriptor if no earlier access did.
      Join(50990, sqlPaymentType, PaymentTypeId.SqlColName, sqlPaymentType.PaymentTypeId.SqlColName);

      return sqlPaymentType;
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * ColumnDescriptors
    *-------------------------------------------------------------------*/

    protected ExtCore_DescBool _FlgDeleted;
    [ColumnDescriptor]
    public ExtCore_DescBool FlgDeleted
    {
      get
      {
        // Every descriptor getter in this class follows this pattern: build the descriptor on the
        // first read, apply its settings once, then return the cached field. The settings are not
        // reapplied later.
        if (_FlgDeleted == null)
        {
          _FlgDeleted = CreateDescBool(_ID_FlgDeleted, _CL_FlgDeleted, nameof(FlgDeleted));
          // FlgDeleted accepts null, so a row may hold no value at all for this flag.
          _FlgDeleted.NullAllowed = true;
        }
        return _FlgDeleted;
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

    protected ExtCore_DescInteger _CreditCardId;
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger CreditCardId
    {
      get
      {
        if (_CreditCardId == null)
        {
          // The identity key is the only descriptor in this table built with
          // CreateDescInteger_Identity.
          _CreditCardId = CreateDescInteger_Identity(_ID_CreditCardId, _CL_CreditCardId, nameof(CreditCardId));
        }
        return _CreditCardId;
      }
    }

    protected ExtCore_DescInteger _EncryptionSalt;
    [ColumnDescriptor]
    public ExtCore_DescInteger EncryptionSalt
    {
      get
      {
        if (_EncryptionSalt == null)
        {
          _EncryptionSalt = CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, nameof(EncryptionSalt));

          // In this class descintegerSalt is assigned only as a side effect of the first read of
          // EncryptionSalt, so code that depends on it needs this property touched first. The
          // column is also marked Hidden.
          descintegerSalt = _EncryptionSalt;
          _EncryptionSalt.Hidden = true;
        }
        return _EncryptionSalt;
      }
    }

    protected ExtCore_DescInteger _PaymentTypeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger PaymentTypeId
    {
      get
      {
        if (_PaymentTypeId == null)
        {
          _PaymentTypeId = CreateDescInteger(_ID_PaymentTypeId, _CL_PaymentTypeId, nameof(PaymentTypeId));
        }
        return _PaymentTypeId;
      }
    }

    protected ExtCore_DescString _City;
    [ColumnDescriptor]
    public ExtCore_DescString City
    {
      get
      {
        if (_City == null)
        {
          _City = CreateDescString(_ID_City, _CL_City, nameof(City), 255);

          // Each stored string column gets PrepareForEncryption right after creation. The derived
          // CreditCardNumberEndsIn is the one string descriptor here without it.
          _City.PrepareForEncryption();
        }
        return _City;
      }
    }

    protected ExtCore_DescString _CreditCardCode;
    [ColumnDescriptor]
    public ExtCore_DescString CreditCardCode
    {
      get
      {
        if (_CreditCardCode == null)
        {
          _CreditCardCode = CreateDescString(_ID_CreditCardCode, _CL_CreditCardCode, nameof(CreditCardCode), 255);

          _CreditCardCode.PrepareForEncryption();
        }
        return _CreditCardCode;
      }
    }

    protected ExtCore_DescString _CreditCardNumber;
    [ColumnDescriptor]
    public ExtCore_DescString CreditCardNumber
    {
      get
      {
        if (_CreditCardNumber == null)
        {
          _CreditCardNumber = CreateDescString(_ID_CreditCardNumber, _CL_CreditCardNumber, nameof(CreditCardNumber), 255);

          _CreditCardNumber.PrepareForEncryption();
        }
        return _CreditCardNumber;
      }
    }

    protected ExtCore_DescString _CreditCardNumberEndsIn;
    [VirtualColumnDescriptor]
    public ExtCore_DescString CreditCardNumberEndsIn
    {
      get
      {
        if (_CreditCardNumberEndsIn == null)
        {
          // Unlike the stored columns, this one passes GetDerivation_CreditCardNumberEndsIn as its
          // derivation and is tagged VirtualColumnDescriptor. Its per-row value is written in
          // UpdateVirtualColumns.
          _CreditCardNumberEndsIn = CreateDescString(_ID_CreditCardNumberEndsIn, _CL_CreditCardNumberEndsIn, nameof(CreditCardNumberEndsIn), 255, GetDerivation_CreditCardNumberEndsIn);
          // Registers CreditCardNumber as a selection dependency, because
          // GetCreditCardNumberEndsIn reads CreditCardNumber.Text and needs that column loaded.
          _CreditCardNumberEndsIn.RegisterSelectionDependency(CreditCardNumber);
        }
        return _CreditCardNumberEndsIn;
      }
    }

    protected ExtCore_DescString _ExpirationDate;
    [ColumnDescriptor]
    public ExtCore_DescString ExpirationDate
    {
      get
      {
        if (_ExpirationDate == null)
        {
          _ExpirationDate = CreateDescString(_ID_ExpirationDate, _CL_ExpirationDate, nameof(ExpirationDate), 255);

          _ExpirationDate.PrepareForEncryption();
        }
        return _ExpirationDate;
      }
    }

    protected ExtCore_DescString _FirstName;
    [ColumnDescriptor]
    public ExtCore_DescString FirstName
    {
      get
      {
        if (_FirstName == null)
        {
          _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, nameof(FirstName), 255);

          _FirstName.PrepareForEncryption();
        }
        return _FirstName;
      }
    }

    protected ExtCore_DescString _LastName;
    [ColumnDescriptor]
    public ExtCore_DescString LastName
    {
      get
      {
        if (_LastName == null)
        {
          _LastName = CreateDescString(_ID_LastName, _CL_LastName, nameof(LastName), 255);

          // LastName accepts null; this is set before PrepareForEncryption is applied.
          _LastName.NullAllowed = true;

          _LastName.PrepareForEncryption();
        }
        return _LastName;
      }
    }

    protected ExtCore_DescString _NationCode;
    [ColumnDescriptor]
    public ExtCore_DescString NationCode
    {
      get
      {
        if (_NationCode == null)
        {
          _NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, nameof(NationCode), 255);

          _NationCode.PrepareForEncryption();
        }
        return _NationCode;
      }
    }

    protected ExtCore_DescString _State;
    [ColumnDescriptor]
    public ExtCore_DescString State
    {
      get
      {
        if (_State == null)
        {
          _State = CreateDescString(_ID_State, _CL_State, nameof(State), 255);

          _State.PrepareForEncryption();
        }
        return _State;
      }
    }

    protected ExtCore_DescString _Street;
    [ColumnDescriptor]
    public ExtCore_DescString Street
    {
      get
      {
        if (_Street == null)
        {
          _Street = CreateDescString(_ID_Street, _CL_Street, nameof(Street), 255);

          _Street.PrepareForEncryption();
        }
        return _Street;
      }
    }

    protected ExtCore_DescString _Street2;
    [ColumnDescriptor]
    public ExtCore_DescString Street2
    {
      get
      {
        if (_Street2 == null)
        {
          _Street2 = CreateDescString(_ID_Street2, _CL_Street2, nameof(Street2), 255);

          _Street2.PrepareForEncryption();
        }
        return _Street2;
      }
    }

    protected ExtCore_DescString _ZipCode;
    [ColumnDescriptor]
    public ExtCore_DescString ZipCode
    {
      get
      {
        if (_ZipCode == null)
        {
          _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, nameof(ZipCode), 255);

          _ZipCode.PrepareForEncryption();
        }
        return _ZipCode;
      }
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Constraints
    *-------------------------------------------------------------------*/

    public override void DefineConstraints()
    {
      // Foreign keys: PaymentTypeId to the PaymentType table named in ExtCore_TableNames, and
      // CommitteeId to table TB009974. Reading either property here creates its descriptor if it
      // does not exist yet.
      DefineConstraint_Foreign(PaymentTypeId, ExtCore_TableNames.PaymentType, "CL049514");
      DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Column Scalar IDs
    *-------------------------------------------------------------------*/

    public const int _ID_City = 50854;

    /// <summary>
    /// Each scalar id pairs with the _CL_ literal for the same column below. The literal is "CL"
    /// followed by the id padded to six digits, e.g. 50854 and CL050854 for City. Change both
    /// together.
    /// </summary>
    public const int _ID_CommitteeId = 50852;

    public const int _ID_CreditCardCode = 50860;

    public const int _ID_CreditCardId = 50851;

    public const int _ID_CreditCardNumber = 50859;

    public const int _ID_CreditCardNumberEndsIn = 50989;

    public const int _ID_EncryptionSalt = 50863;

    public const int _ID_ExpirationDate = 50862;

    public const int _ID_FirstName = 50853;

    public const int _ID_FlgDeleted = 50977;

    public const int _ID_LastName = 50951;

    public const int _ID_NationCode = 50903;

    public const int _ID_PaymentTypeId = 50864;

    public const int _ID_State = 50855;

    public const int _ID_Street = 50856;

    public const int _ID_Street2 = 50857;

    public const int _ID_ZipCode = 50858;

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Column Literal IDs
    *-------------------------------------------------------------------*/

    public const string _CL_City = "CL050854";

    public const string _CL_CommitteeId = "CL050852";

    public const string _CL_CreditCardCode = "CL050860";

    public const string _CL_CreditCardId = "CL050851";

    public const string _CL_CreditCardNumber = "CL050859";

    public const string _CL_CreditCardNumberEndsIn = "CL050989";

    public const string _CL_EncryptionSalt = "CL050863";

    public const string _CL_ExpirationDate = "CL050862";

    public const string _CL_FirstName = "CL050853";

    public const string _CL_FlgDeleted = "CL050977";

    public const string _CL_LastName = "CL050951";

    public const string _CL_NationCode = "CL050903";

    public const string _CL_PaymentTypeId = "CL050864";

    public const string _CL_State = "CL050855";

    public const string _CL_Street = "CL050856";

    public const string _CL_Street2 = "CL050857";

    public const string _CL_ZipCode = "CL050858";

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * GetDerivation... methods
    *-------------------------------------------------------------------*/

    public string GetCreditCardNumberEndsIn()
    {
      // Returns the last four characters when the text has at least four, otherwise the empty
      // string. For "12345678" the length is 8 and Substring(4, 4) gives "5678"; for "123" the
      // result is "".
      if (CreditCardNumber.Text.Length >= 4)
        return CreditCardNumber.Text.Substring(CreditCardNumber.Text.Length - 4, 4);
      else
        return "";
    }

    public string GetDerivation_CreditCardNumberEndsIn()
    {
      // Returns a fixed quoted literal, not an expression over CreditCardNumber. The suffix shown
      // per row comes from GetCreditCardNumberEndsIn through UpdateVirtualColumns.
      return "''";
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * Update virtual columns and all other things that need updating;
     *  then SetData()
     *---------------------------------------------------------------------
    *-------------------------------------------------------------------*/

    public override void UpdateVirtualColumns()
    {
      // Visits each row of dtable in order; with no rows the loop does nothing. GetData(s) comes
      // first so that CreditCardNumber.Text holds row s before the suffix is computed. SetData
      // then writes the new suffix back before the next row is loaded.
      for (int s = 0; s < dtable.Rows.Count; ++s)
      {
        GetData(s);

        CreditCardNumberEndsIn.Text = GetCreditCardNumberEndsIn();

        SetData();
      }
    }

    /*-------------------------------------------------------------------*/
    /*---------------------------------------------------------------------
     * AutoUpdate section
    *-------------------------------------------------------------------*/

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // GetProperties returns the public properties, which include every descriptor property
      // declared in this class.
      PropertyInfo[] properties = GetType().GetProperties();
      // These flags return public and non-public instance fields. The protected descriptor backing
      // fields and sqlPaymentType are included; the static _StaticData and the constants are not,
      // since Static is not requested.
      FieldInfo[] fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

      return (properties, fields);
    }
    /*-------------------------------------------------------------------*/
  }
}
