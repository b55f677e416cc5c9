/*
 * Describes one SQL table for the framework's base table class: its column descriptors, column
 * ids, storage names and the table's own settings. Each column has a protected descriptor field, a
 * numeric id constant and a "CL"-prefixed name constant. A public property creates the descriptor
 * on its first read through the base class's CreateDesc* helpers and caches it in that field.
 * SetTableInfo binds the instance to the context's license database, names the table and then
 * calls SqlInitialize. GetReflectionInfo hands the base class the runtime type's properties and
 * instance fields.
 */
namespace TrlCore
{
  using System;
  using System.Data.SqlClient;
  using System.Reflection;

  using ExtCore;

  [AutoUpdate()]
  [SqlTable]
  public class TrlCore_SqlTable_Employee : ExtCore_SqlTable
  {
    /// <summary>
    /// One instance per class, not per object, returned by the StaticData override. So every
    /// TrlCore_SqlTable_Employee shares whatever the base class keeps in it. Being static, it is
    /// also left out of the instance-only field list that GetReflectionInfo returns.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Descriptor fields start as null and are filled only by their property getter. Code inside
    /// this class that reads a field such as _DateCreate directly, before the matching property has
    /// been read, sees null rather than a descriptor.
    /// </summary>
    protected ExtCore_DescDateTime _DateCreate;

    protected ExtCore_DescDateTime _MiscDate1;

    protected ExtCore_DescDateTime _MiscDate2;

    protected ExtCore_DescDateTime _MiscDate3;

    protected ExtCore_DescDateTime _MiscDate4;

    protected ExtCore_DescDateTime _MiscDate5;

    protected ExtCore_DescDateTime _MiscDate6;

    protected ExtCore_DescDateTime _MiscDate7;

    protected ExtCore_DescDateTime _MiscDate8;

    /// <summary>
    /// The decimal, integer and string descriptor fields below follow the same lazy rule. The
    /// getter of the property with the same name, minus the leading underscore, is the only place
    /// that assigns each one.
    /// </summary>
    protected ExtCore_DescDecimal _MiscDecimal1;

    protected ExtCore_DescDecimal _MiscDecimal2;

    protected ExtCore_DescDecimal _MiscDecimal3;

    protected ExtCore_DescDecimal _MiscDecimal4;

    protected ExtCore_DescDecimal _MiscDecimal5;

    protected ExtCore_DescDecimal _MiscDecimal6;

    protected ExtCore_DescDecimal _MiscDecimal7;

    protected ExtCore_DescDecimal _MiscDecimal8;

    protected ExtCore_DescInteger _AltCountry;

    protected ExtCore_DescInteger _Country;

    protected ExtCore_DescInteger _EmployeeId;

    protected ExtCore_DescInteger _MiscInteger1;

    protected ExtCore_DescInteger _MiscInteger2;

    protected ExtCore_DescInteger _MiscInteger3;

    protected ExtCore_DescInteger _MiscInteger4;

    protected ExtCore_DescInteger _MiscInteger5;

    protected ExtCore_DescInteger _MiscInteger6;

    protected ExtCore_DescInteger _MiscInteger7;

    protected ExtCore_DescInteger _MiscInteger8;

    /// <summary>
    /// Status is created by the same plain CreateDescInteger call as Country and the MiscInteger
    /// columns, with no extra registration.
    /// </summary>
    protected ExtCore_DescInteger _Status;

    /// <summary>
    /// String descriptors are created with a length argument. It is 255 for every string column
    /// except Note, which passes 64000.
    /// </summary>
    protected ExtCore_DescString _Addr1;

    protected ExtCore_DescString _Addr2;

    protected ExtCore_DescString _Addr3;

    protected ExtCore_DescString _AltAddr1;

    protected ExtCore_DescString _AltAddr2;

    protected ExtCore_DescString _AltAddr3;

    protected ExtCore_DescString _AltCity;

    protected ExtCore_DescString _AltEmail;

    protected ExtCore_DescString _AltPhone;

    protected ExtCore_DescString _AltPhoneExtension;

    protected ExtCore_DescString _AltState;

    protected ExtCore_DescString _AltWebSite;

    protected ExtCore_DescString _AltZip;

    protected ExtCore_DescString _CellPhone;

    protected ExtCore_DescString _City;

    protected ExtCore_DescString _Email;

    protected ExtCore_DescString _FirstName;

    protected ExtCore_DescString _LastName;

    protected ExtCore_DescString _MiddleName;

    protected ExtCore_DescString _MiscString1;

    protected ExtCore_DescString _MiscString2;

    protected ExtCore_DescString _MiscString3;

    protected ExtCore_DescString _MiscString4;

    protected ExtCore_DescString _MiscString5;

    protected ExtCore_DescString _MiscString6;

    protected ExtCore_DescString _MiscString7;

    protected ExtCore_DescString _MiscString8;

    protected ExtCore_DescString _MiscText1;

    protected ExtCore_DescString _MiscText2;

    protected ExtCore_DescString _MiscText3;

    protected ExtCore_DescString _MiscText4;

    protected ExtCore_DescString _NickName;

    protected ExtCore_DescString _Note;

    protected ExtCore_DescString _Phone;

    protected ExtCore_DescString _PhoneExtension;

    protected ExtCore_DescString _PhoneFax;

    protected ExtCore_DescString _State;

    protected ExtCore_DescString _WebSite;

    protected ExtCore_DescString _Zip;

    /// <summary>
    /// Column ids are plain decimal int literals: C# has no octal literals, so the leading zero
    /// does not change the value, and 021596 equals 21596. Each id is passed as the first argument
    /// to the matching Create call.
    /// </summary>
    public const int _ID_Addr1 = 021596;

    public const int _ID_Addr2 = 021597;

    public const int _ID_Addr3 = 021598;

    public const int _ID_AltAddr1 = 021599;

    public const int _ID_AltAddr2 = 021600;

    public const int _ID_AltAddr3 = 021601;

    public const int _ID_AltCity = 021602;

    public const int _ID_AltCountry = 021603;

    public const int _ID_AltEmail = 021622;

    public const int _ID_AltPhone = 021604;

    public const int _ID_AltPhoneExtension = 021605;

    public const int _ID_AltState = 021606;

    public const int _ID_AltWebSite = 021630;

    public const int _ID_AltZip = 021607;

    public const int _ID_CellPhone = 021620;

    public const int _ID_City = 021608;

    public const int _ID_Country = 021609;

    public const int _ID_DateCreate = 021611;

    public const int _ID_Email = 021612;

    public const int _ID_EmployeeId = 021615;

    public const int _ID_FirstName = 021616;

    /// <summary>
    /// The ids are not in the order the constants are declared; LastName and MiddleName have the
    /// highest values. A column's id therefore has to be looked up by name, never inferred from its
    /// position in this list.
    /// </summary>
    public const int _ID_LastName = 021670;

    public const int _ID_MiddleName = 021669;

    public const int _ID_MiscDate1 = 021633;

    public const int _ID_MiscDate2 = 021634;

    public const int _ID_MiscDate3 = 021635;

    public const int _ID_MiscDate4 = 021636;

    public const int _ID_MiscDate5 = 021637;

    public const int _ID_MiscDate6 = 021638;

    public const int _ID_MiscDate7 = 021639;

    public const int _ID_MiscDate8 = 021640;

    public const int _ID_MiscDecimal1 = 021641;

    public const int _ID_MiscDecimal2 = 021642;

    public const int _ID_MiscDecimal3 = 021643;

    public const int _ID_MiscDecimal4 = 021644;

    public const int _ID_MiscDecimal5 = 021645;

    public const int _ID_MiscDecimal6 = 021646;

    public const int _ID_MiscDecimal7 = 021647;

    public const int _ID_MiscDecimal8 = 021648;

    public const int _ID_MiscInteger1 = 021649;

    public const int _ID_MiscInteger2 = 021650;

    public const int _ID_MiscInteger3 = 021651;

    public const int _ID_MiscInteger4 = 021652;

    public const int _ID_MiscInteger5 = 021653;

    public const int _ID_MiscInteger6 = 021654;

    public const int _ID_MiscInteger7 = 021655;

    public const int _ID_MiscInteger8 = 021656;

    public const int _ID_MiscString1 = 021657;

    public const int _ID_MiscString2 = 021658;

    public const int _ID_MiscString3 = 021659;

    public const int _ID_MiscString4 = 021660;

    public const int _ID_MiscString5 = 021661;

    public const int _ID_MiscString6 = 021662;

    public const int _ID_MiscString7 = 021663;

    public const int _ID_MiscString8 = 021664;

    public const int _ID_MiscText1 = 021665;

    public const int _ID_MiscText2 = 021666;

    public const int _ID_MiscText3 = 021667;

    public const int _ID_MiscText4 = 021668;

    public const int _ID_NickName = 021617;

    public const int _ID_Note = 021618;

    public const int _ID_Phone = 021619;

    public const int _ID_PhoneExtension = 021621;

    public const int _ID_PhoneFax = 021623;

    public const int _ID_State = 021624;

    public const int _ID_Status = 021625;

    public const int _ID_WebSite = 021628;

    public const int _ID_Zip = 021632;

    /// <summary>
    /// Each storage name is "CL" followed by the same six digits as the matching _ID_ constant, for
    /// example _ID_Addr1 = 021596 and _CL_Addr1 = "CL021596". When a column is added or renumbered,
    /// both constants must change together to keep this pairing.
    /// </summary>
    public const string _CL_Addr1 = "CL021596";

    public const string _CL_Addr2 = "CL021597";

    public const string _CL_Addr3 = "CL021598";

    public const string _CL_AltAddr1 = "CL021599";

    public const string _CL_AltAddr2 = "CL021600";

    public const string _CL_AltAddr3 = "CL021601";

    public const string _CL_AltCity = "CL021602";

    public const string _CL_AltCountry = "CL021603";

    public const string _CL_AltEmail = "CL021622";

    public const string _CL_AltPhone = "CL021604";

    public const string _CL_AltPhoneExtension = "CL021605";

    public const string _CL_AltState = "CL021606";

    public const string _CL_AltWebSite = "CL021630";

    public const string _CL_AltZip = "CL021607";

    public const string _CL_CellPhone = "CL021620";

    public const string _CL_City = "CL021608";

    public const string _CL_Country = "CL021609";

    public const string _CL_DateCreate = "CL021611";

    public const string _CL_Email = "CL021612";

    public const string _CL_EmployeeId = "CL021615";

    public const string _CL_FirstName = "CL021616";

    public const string _CL_LastName = "CL021670";

    public const string _CL_MiddleName = "CL021669";

    public const string _CL_MiscDate1 = "CL021633";

    public const string _CL_MiscDate2 = "CL021634";

    public const string _CL_MiscDate3 = "CL021635";

    public const string _CL_MiscDate4 = "CL021636";

    public const string _CL_MiscDate5 = "CL021637";

    public const string _CL_MiscDate6 = "CL021638";

    public const string _CL_MiscDate7 = "CL021639";

    public const string _CL_MiscDate8 = "CL021640";

    public const string _CL_MiscDecimal1 = "CL021641";

    public const string _CL_MiscDecimal2 = "CL021642";

    public const string _CL_MiscDecimal3 = "CL021643";

    public const string _CL_MiscDecimal4 = "CL021644";

    public const string _CL_MiscDecimal5 = "CL021645";

    public const string _CL_MiscDecimal6 = "CL021646";

    public const string _CL_MiscDecimal7 = "CL021647";

    public const string _CL_MiscDecimal8 = "CL021648";

    public const string _CL_MiscInteger1 = "CL021649";

    public const string _CL_MiscInteger2 = "CL021650";

    public const string _CL_MiscInteger3 = "CL021651";

    public const string _CL_MiscInteger4 = "CL021652";

    public const string _CL_MiscInteger5 = "CL021653";

    public const string _CL_MiscInteger6 = "CL021654";

    public const string _CL_MiscInteger7 = "CL021655";

    public const string _CL_MiscInteger8 = "CL021656";

    public const string _CL_MiscString1 = "CL021657";

    public const string _CL_MiscString2 = "CL021658";

    public const string _CL_MiscString3 = "CL021659";

    public const string _CL_MiscString4 = "CL021660";

    public const string _CL_MiscString5 = "CL021661";

    public const string _CL_MiscString6 = "CL021662";

    public const string _CL_MiscString7 = "CL021663";

    public const string _CL_MiscString8 = "CL021664";

    public const string _CL_MiscText1 = "CL021665";

    public const string _CL_MiscText2 = "CL021666";

    public const string _CL_MiscText3 = "CL021667";

    public const string _CL_MiscText4 = "CL021668";

    public const string _CL_NickName = "CL021617";

    public const string _CL_Note = "CL021618";

    public const string _CL_Phone = "CL021619";

    public const string _CL_PhoneExtension = "CL021621";

    public const string _CL_PhoneFax = "CL021623";

    public const string _CL_State = "CL021624";

    public const string _CL_Status = "CL021625";

    public const string _CL_WebSite = "CL021628";

    public const string _CL_Zip = "CL021632";

    /// <summary>
    /// A plain Int32 field, separate from the EmployeeId descriptor; nothing in this class assigns
    /// or reads it. As a public instance field it is still included in the field list that
    /// GetReflectionInfo returns.
    /// </summary>
    public Int32 intEmployeeId;

    /// <summary>
    /// Four constructor overloads forward their arguments to the matching base constructor and do
    /// no work of their own. The sqldatabase argument, where given, goes to the base. SetTableInfo
    /// later assigns base.sqldatabase from the context's license database.
    /// </summary>
    public TrlCore_SqlTable_Employee(TrlCore_Context context)
    :
      base(context)
    {
    }

    /// <summary>
    /// Same as the context-only overload, but flgSelect is passed through unchanged to the base
    /// constructor.
    /// </summary>
    public TrlCore_SqlTable_Employee(TrlCore_Context context, Boolean flgSelect)
    :
      base(context, flgSelect)
    {
    }

    /// <summary>
    /// Passes an explicit database object to the base constructor along with the context.
    /// </summary>
    public TrlCore_SqlTable_Employee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
    :
      base(context, sqldatabase)
    {
    }

    /// <summary>
    /// Combines the explicit database and the flgSelect flag in one base call.
    /// </summary>
    public TrlCore_SqlTable_Employee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
    :
      base(context, sqldatabase, flgSelect)
    {
    }

    public new TrlCore_Context context
    {
      get
      {
        // Every constructor here takes a TrlCore_Context, and this cast relies on base.context
        // still holding that type. Any other type there would throw InvalidCastException on each
        // read.
        return (TrlCore_Context) base.context;
      }
    }

    /// <summary>
    /// Returns the shared static instance instead of building a new object, so repeated reads and
    /// different table objects all get the same reference.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return _StaticData;
      }
    }

    /// <summary>
    /// Each column property follows one pattern. The first read calls a base Create helper with the
    /// column's id, storage name, property name and, for strings, a length, then caches the result.
    /// Later reads return that cached object without calling the helper again.
    /// </summary>
    [ColumnDescriptor()]
    public ExtCore_DescDateTime DateCreate
    {
      get
      {
        // The null check is the only thing deciding whether a descriptor exists yet. Assigning
        // null to _DateCreate makes the next read create a fresh descriptor.
        if (_DateCreate == null)
        {
          // The third argument repeats the property name as a string literal. It has to be edited
          // by hand if the property is renamed, because nothing ties the two together.
          _DateCreate = CreateDescDateTime(_ID_DateCreate, _CL_DateCreate, "DateCreate");
        }
        return _DateCreate;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate1
    {
      get
      {
        if (_MiscDate1 == null)
        {
          _MiscDate1 = CreateDescDateTime(_ID_MiscDate1, _CL_MiscDate1, "MiscDate1");
        }
        return _MiscDate1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate2
    {
      get
      {
        if (_MiscDate2 == null)
        {
          _MiscDate2 = CreateDescDateTime(_ID_MiscDate2, _CL_MiscDate2, "MiscDate2");
        }
        return _MiscDate2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate3
    {
      get
      {
        if (_MiscDate3 == null)
        {
          _MiscDate3 = CreateDescDateTime(_ID_MiscDate3, _CL_MiscDate3, "MiscDate3");
        }
        return _MiscDate3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate4
    {
      get
      {
        if (_MiscDate4 == null)
        {
          _MiscDate4 = CreateDescDateTime(_ID_MiscDate4, _CL_MiscDate4, "MiscDate4");
        }
        return _MiscDate4;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate5
    {
      get
      {
        if (_MiscDate5 == null)
        {
          _MiscDate5 = CreateDescDateTime(_ID_MiscDate5, _CL_MiscDate5, "MiscDate5");
        }
        return _MiscDate5;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate6
    {
      get
      {
        if (_MiscDate6 == null)
        {
          _MiscDate6 = CreateDescDateTime(_ID_MiscDate6, _CL_MiscDate6, "MiscDate6");
        }
        return _MiscDate6;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate7
    {
      get
      {
        if (_MiscDate7 == null)
        {
          _MiscDate7 = CreateDescDateTime(_ID_MiscDate7, _CL_MiscDate7, "MiscDate7");
        }
        return _MiscDate7;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime MiscDate8
    {
      get
      {
        if (_MiscDate8 == null)
        {
          _MiscDate8 = CreateDescDateTime(_ID_MiscDate8, _CL_MiscDate8, "MiscDate8");
        }
        return _MiscDate8;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal1
    {
      get
      {
        if (_MiscDecimal1 == null)
        {
          // Decimal columns use CreateDescDecimal with no length argument, unlike the string
          // columns.
          _MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1");
        }
        return _MiscDecimal1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal2
    {
      get
      {
        if (_MiscDecimal2 == null)
        {
          _MiscDecimal2 = CreateDescDecimal(_ID_MiscDecimal2, _CL_MiscDecimal2, "MiscDecimal2");
        }
        return _MiscDecimal2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal3
    {
      get
      {
        if (_MiscDecimal3 == null)
        {
          _MiscDecimal3 = CreateDescDecimal(_ID_MiscDecimal3, _CL_MiscDecimal3, "MiscDecimal3");
        }
        return _MiscDecimal3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal4
    {
      get
      {
        if (_MiscDecimal4 == null)
        {
          _MiscDecimal4 = CreateDescDecimal(_ID_MiscDecimal4, _CL_MiscDecimal4, "MiscDecimal4");
        }
        return _MiscDecimal4;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal5
    {
      get
      {
        if (_MiscDecimal5 == null)
        {
          _MiscDecimal5 = CreateDescDecimal(_ID_MiscDecimal5, _CL_MiscDecimal5, "MiscDecimal5");
        }
        return _MiscDecimal5;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal6
    {
      get
      {
        if (_MiscDecimal6 == null)
        {
          _MiscDecimal6 = CreateDescDecimal(_ID_MiscDecimal6, _CL_MiscDecimal6, "MiscDecimal6");
        }
        return _MiscDecimal6;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal7
    {
      get
      {
        if (_MiscDecimal7 == null)
        {
          _MiscDecimal7 = CreateDescDecimal(_ID_MiscDecimal7, _CL_MiscDecimal7, "MiscDecimal7");
        }
        return _MiscDecimal7;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDecimal MiscDecimal8
    {
      get
      {
        if (_MiscDecimal8 == null)
        {
          _MiscDecimal8 = CreateDescDecimal(_ID_MiscDecimal8, _CL_MiscDecimal8, "MiscDecimal8");
        }
        return _MiscDecimal8;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger AltCountry
    {
      get
      {
        if (_AltCountry == null)
        {
          // AltCountry and Country are integer descriptors, not strings, unlike the other address
          // parts such as City, State and Zip.
          _AltCountry = CreateDescInteger(_ID_AltCountry, _CL_AltCountry, "AltCountry");
        }
        return _AltCountry;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger Country
    {
      get
      {
        if (_Country == null)
        {
          _Country = CreateDescInteger(_ID_Country, _CL_Country, "Country");
        }
        return _Country;
      }
    }

    /// <summary>
    /// EmployeeId is the only property in this class marked IdentityKey. It is also the only one
    /// built with the _Identity variant of the integer helper.
    /// </summary>
    [IdentityKey(), ColumnDescriptor()]
    public ExtCore_DescInteger EmployeeId
    {
      get
      {
        if (_EmployeeId == null)
        {
          // CreateDescInteger_Identity is used instead of CreateDescInteger; the plain integer
          // columns never go through this path.
          _EmployeeId = CreateDescInteger_Identity(_ID_EmployeeId, _CL_EmployeeId, "EmployeeId");
          // RegisterLink is called once, right after creation and inside the null check, so
          // repeated reads of EmployeeId do not register it again. Only EmployeeId, FirstName and
          // LastName make this call here.
          _EmployeeId.RegisterLink();
        }
        return _EmployeeId;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger1
    {
      get
      {
        if (_MiscInteger1 == null)
        {
          _MiscInteger1 = CreateDescInteger(_ID_MiscInteger1, _CL_MiscInteger1, "MiscInteger1");
        }
        return _MiscInteger1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger2
    {
      get
      {
        if (_MiscInteger2 == null)
        {
          _MiscInteger2 = CreateDescInteger(_ID_MiscInteger2, _CL_MiscInteger2, "MiscInteger2");
        }
        return _MiscInteger2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger3
    {
      get
      {
        if (_MiscInteger3 == null)
        {
          _MiscInteger3 = CreateDescInteger(_ID_MiscInteger3, _CL_MiscInteger3, "MiscInteger3");
        }
        return _MiscInteger3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger4
    {
      get
      {
        if (_MiscInteger4 == null)
        {
          _MiscInteger4 = CreateDescInteger(_ID_MiscInteger4, _CL_MiscInteger4, "MiscInteger4");
        }
        return _MiscInteger4;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger5
    {
      get
      {
        if (_MiscInteger5 == null)
        {
          _MiscInteger5 = CreateDescInteger(_ID_MiscInteger5, _CL_MiscInteger5, "MiscInteger5");
        }
        return _MiscInteger5;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger6
    {
      get
      {
        if (_MiscInteger6 == null)
        {
          _MiscInteger6 = CreateDescInteger(_ID_MiscInteger6, _CL_MiscInteger6, "MiscInteger6");
        }
        return _MiscInteger6;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger7
    {
      get
      {
        if (_MiscInteger7 == null)
        {
          _MiscInteger7 = CreateDescInteger(_ID_MiscInteger7, _CL_MiscInteger7, "MiscInteger7");
        }
        return _MiscInteger7;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MiscInteger8
    {
      get
      {
        if (_MiscInteger8 == null)
        {
          _MiscInteger8 = CreateDescInteger(_ID_MiscInteger8, _CL_MiscInteger8, "MiscInteger8");
        }
        return _MiscInteger8;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger Status
    {
      get
      {
        if (_Status == null)
        {
          _Status = CreateDescInteger(_ID_Status, _CL_Status, "Status");
        }
        return _Status;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Addr1
    {
      get
      {
        if (_Addr1 == null)
        {
          // Worked trace of the first read of Addr1: _Addr1 is null, so CreateDescString(21596,
          // "CL021596", "Addr1", 255) runs and its result is stored. A second read finds _Addr1
          // set and returns the same object without another call.
          _Addr1 = CreateDescString(_ID_Addr1, _CL_Addr1, "Addr1", 255);
        }
        return _Addr1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Addr2
    {
      get
      {
        if (_Addr2 == null)
        {
          _Addr2 = CreateDescString(_ID_Addr2, _CL_Addr2, "Addr2", 255);
        }
        return _Addr2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Addr3
    {
      get
      {
        if (_Addr3 == null)
        {
          _Addr3 = CreateDescString(_ID_Addr3, _CL_Addr3, "Addr3", 255);
        }
        return _Addr3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltAddr1
    {
      get
      {
        if (_AltAddr1 == null)
        {
          _AltAddr1 = CreateDescString(_ID_AltAddr1, _CL_AltAddr1, "AltAddr1", 255);
        }
        return _AltAddr1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltAddr2
    {
      get
      {
        if (_AltAddr2 == null)
        {
          _AltAddr2 = CreateDescString(_ID_AltAddr2, _CL_AltAddr2, "AltAddr2", 255);
        }
        return _AltAddr2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltAddr3
    {
      get
      {
        if (_AltAddr3 == null)
        {
          _AltAddr3 = CreateDescString(_ID_AltAddr3, _CL_AltAddr3, "AltAddr3", 255);
        }
        return _AltAddr3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltCity
    {
      get
      {
        if (_AltCity == null)
        {
          _AltCity = CreateDescString(_ID_AltCity, _CL_AltCity, "AltCity", 255);
        }
        return _AltCity;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltEmail
    {
      get
      {
        if (_AltEmail == null)
        {
          _AltEmail = CreateDescString(_ID_AltEmail, _CL_AltEmail, "AltEmail", 255);
        }
        return _AltEmail;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltPhone
    {
      get
      {
        if (_AltPhone == null)
        {
          _AltPhone = CreateDescString(_ID_AltPhone, _CL_AltPhone, "AltPhone", 255);
        }
        return _AltPhone;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltPhoneExtension
    {
      get
      {
        if (_AltPhoneExtension == null)
        {
          _AltPhoneExtension = CreateDescString(_ID_AltPhoneExtension, _CL_AltPhoneExtension, "AltPhoneExtension", 255);
        }
        return _AltPhoneExtension;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltState
    {
      get
      {
        if (_AltState == null)
        {
          _AltState = CreateDescString(_ID_AltState, _CL_AltState, "AltState", 255);
        }
        return _AltState;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltWebSite
    {
      get
      {
        if (_AltWebSite == null)
        {
          _AltWebSite = CreateDescString(_ID_AltWebSite, _CL_AltWebSite, "AltWebSite", 255);
        }
        return _AltWebSite;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString AltZip
    {
      get
      {
        if (_AltZip == null)
        {
          _AltZip = CreateDescString(_ID_AltZip, _CL_AltZip, "AltZip", 255);
        }
        return _AltZip;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString CellPhone
    {
      get
      {
        if (_CellPhone == null)
        {
          _CellPhone = CreateDescString(_ID_CellPhone, _CL_CellPhone, "CellPhone", 255);
        }
        return _CellPhone;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString City
    {
      get
      {
        if (_City == null)
        {
          _City = CreateDescString(_ID_City, _CL_City, "City", 255);
        }
        return _City;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Email
    {
      get
      {
        if (_Email == null)
        {
          _Email = CreateDescString(_ID_Email, _CL_Email, "Email", 255);
        }
        return _Email;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString FirstName
    {
      get
      {
        if (_FirstName == null)
        {
          _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 255);
          // Like EmployeeId, FirstName registers a link immediately after creation. MiddleName and
          // NickName do not.
          _FirstName.RegisterLink();
        }
        return _FirstName;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString LastName
    {
      get
      {
        if (_LastName == null)
        {
          _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 255);
          // LastName is the third and last column in this class that calls RegisterLink after
          // creation.
          _LastName.RegisterLink();
        }
        return _LastName;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiddleName
    {
      get
      {
        if (_MiddleName == null)
        {
          _MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 255);
        }
        return _MiddleName;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString1
    {
      get
      {
        if (_MiscString1 == null)
        {
          _MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 255);
        }
        return _MiscString1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString2
    {
      get
      {
        if (_MiscString2 == null)
        {
          _MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 255);
        }
        return _MiscString2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString3
    {
      get
      {
        if (_MiscString3 == null)
        {
          _MiscString3 = CreateDescString(_ID_MiscString3, _CL_MiscString3, "MiscString3", 255);
        }
        return _MiscString3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString4
    {
      get
      {
        if (_MiscString4 == null)
        {
          _MiscString4 = CreateDescString(_ID_MiscString4, _CL_MiscString4, "MiscString4", 255);
        }
        return _MiscString4;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString5
    {
      get
      {
        if (_MiscString5 == null)
        {
          _MiscString5 = CreateDescString(_ID_MiscString5, _CL_MiscString5, "MiscString5", 255);
        }
        return _MiscString5;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString6
    {
      get
      {
        if (_MiscString6 == null)
        {
          _MiscString6 = CreateDescString(_ID_MiscString6, _CL_MiscString6, "MiscString6", 255);
        }
        return _MiscString6;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString7
    {
      get
      {
        if (_MiscString7 == null)
        {
          _MiscString7 = CreateDescString(_ID_MiscString7, _CL_MiscString7, "MiscString7", 255);
        }
        return _MiscString7;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscString8
    {
      get
      {
        if (_MiscString8 == null)
        {
          _MiscString8 = CreateDescString(_ID_MiscString8, _CL_MiscString8, "MiscString8", 255);
        }
        return _MiscString8;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscText1
    {
      get
      {
        if (_MiscText1 == null)
        {
          // The MiscText columns are created with the same 255 length as the MiscString columns,
          // not the larger length that Note uses.
          _MiscText1 = CreateDescString(_ID_MiscText1, _CL_MiscText1, "MiscText1", 255);
        }
        return _MiscText1;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscText2
    {
      get
      {
        if (_MiscText2 == null)
        {
          _MiscText2 = CreateDescString(_ID_MiscText2, _CL_MiscText2, "MiscText2", 255);
        }
        return _MiscText2;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscText3
    {
      get
      {
        if (_MiscText3 == null)
        {
          _MiscText3 = CreateDescString(_ID_MiscText3, _CL_MiscText3, "MiscText3", 255);
        }
        return _MiscText3;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString MiscText4
    {
      get
      {
        if (_MiscText4 == null)
        {
          _MiscText4 = CreateDescString(_ID_MiscText4, _CL_MiscText4, "MiscText4", 255);
        }
        return _MiscText4;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString NickName
    {
      get
      {
        if (_NickName == null)
        {
          _NickName = CreateDescString(_ID_NickName, _CL_NickName, "NickName", 255);
        }
        return _NickName;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Note
    {
      get
      {
        if (_Note == null)
        {
          // Note is the one string column created with length 64000. Every other CreateDescString
          // call in this class passes 255.
          _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000);
        }
        return _Note;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Phone
    {
      get
      {
        if (_Phone == null)
        {
          _Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 255);
        }
        return _Phone;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString PhoneExtension
    {
      get
      {
        if (_PhoneExtension == null)
        {
          _PhoneExtension = CreateDescString(_ID_PhoneExtension, _CL_PhoneExtension, "PhoneExtension", 255);
        }
        return _PhoneExtension;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString PhoneFax
    {
      get
      {
        if (_PhoneFax == null)
        {
          _PhoneFax = CreateDescString(_ID_PhoneFax, _CL_PhoneFax, "PhoneFax", 255);
        }
        return _PhoneFax;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString State
    {
      get
      {
        if (_State == null)
        {
          _State = CreateDescString(_ID_State, _CL_State, "State", 255);
        }
        return _State;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString WebSite
    {
      get
      {
        if (_WebSite == null)
        {
          _WebSite = CreateDescString(_ID_WebSite, _CL_WebSite, "WebSite", 255);
        }
        return _WebSite;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString Zip
    {
      get
      {
        if (_Zip == null)
        {
          _Zip = CreateDescString(_ID_Zip, _CL_Zip, "Zip", 255);
        }
        return _Zip;
      }
    }

    /// <summary>
    /// Overrides with an empty body, so calling Correct on this table does nothing with the given
    /// connection.
    /// </summary>
    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }

    /// <summary>
    /// Empty override: no descriptor is built here. Each descriptor comes into being only when its
    /// property is first read.
    /// </summary>
    public override void CreateDescriptors()
    {
    }

    /// <summary>
    /// Reflection uses GetType() rather than typeof, so on a subclass it reports the subclass's
    /// members as well as these.
    /// </summary>
    [AutoUpdate()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // GetProperties() with no flags returns the public properties, which include every column
      // property and the typed context property. The field query asks only for instance members,
      // public and non-public. So the protected descriptor fields and intEmployeeId are returned,
      // while the static _StaticData and the const id and name constants are not.
      return
      (
        Properties: GetType().GetProperties()
      ,
        Fields: GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
      );
    }

    /// <summary>
    /// Empty override, so this table registers no references to other tables when the base calls
    /// this method.
    /// </summary>
    [AutoUpdate()]
    public override void RegisterTableReferences()
    {
    }

    /// <summary>
    /// Sets up the table's database, identity and flags, and only then calls SqlInitialize, so that
    /// call sees every value assigned above it. Moving SqlInitialize earlier would run it before
    /// the name, id and database are set.
    /// </summary>
    public override void SetTableInfo()
    {
      // Replaces whatever database a constructor passed to the base with the context's license
      // database. The @ prefix lets global be used as an ordinary member name, and the explicit
      // cast throws if that member holds another type.
      base.sqldatabase = (ExtCore_SqlDatabase) context.@global.sqldatabaseLicense;
      // The table name is "TB" followed by the same digits as TableId on the next line. Both must
      // change together, as with the column id and name pairs.
      TableName = "TB021595";
      TableId = 021595;
      // DisplayName and SymbolicName are both set to the same literal here.
      DisplayName = "Employee";
      SymbolicName = "Employee";
      // Both flags are plain assignments to base members, made before SqlInitialize runs.
      TriggersSupplied = true;
      RegisteredDatabasesOnly = true;
      // The string passed here matches the license database assigned to base.sqldatabase at the
      // top of this method.
      RegisterDatabase("License");
      // Called last so that the database, names, id, flags and registered database are all in
      // place before the base initializes the table.
      SqlInitialize();
    }
  }
}
