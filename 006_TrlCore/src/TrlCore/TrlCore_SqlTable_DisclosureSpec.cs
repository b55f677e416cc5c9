/*
 * Defines the disclosure spec table, with one row per spec. Each row holds an integer id, a unique
 * description, boolean flags, threshold amounts and coded settings for aggregate start, format and
 * submission type. As in the report type table, each column descriptor is created lazily by its
 * property getter and cached in a protected field, and the reflection info exposes those fields.
 * Load seeds fifty rows with explicit ids under identity insert, passing each one through
 * Load_Detail. The Translate methods turn stored codes for AggregateStartType, Format and
 * SubmissionType into display labels, with zero meaning no value. The report type table's foreign
 * key points at this table's id column.
 */
using System.Data.SqlTypes;
using System.Reflection;

using ExtCore;

namespace TrlCore {
[SqlTable]
[AutoUpdate]
public class TrlCore_SqlTable_DisclosureSpec : TrlCore_SqlTable
{
    /// <summary>
    /// Static descriptor shared by all instances of this class and returned by StaticData.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData  _StaticData = new ExtCore_SqlTableStaticData(); 
  // Descriptor Declarations
  protected ExtCore_DescBool  _BreakoutNonMonetaryAggregates;
  protected ExtCore_DescBool  _EmployerAddressNeeded;
  protected ExtCore_DescBool  _LimitAggregateToElection;
  protected ExtCore_DescBool  _ReportAllTransactions;
  protected ExtCore_DescBool  _SubtractContributionRefunds;
  protected ExtCore_DescBool  _UseDepositDate;
  protected ExtCore_DescBool  _UseFullAggregate;
  protected ExtCore_DescBool  _UseRunningAggregate;
  protected ExtCore_DescDecimal  _ContributionItemizationTh;
  protected ExtCore_DescDecimal  _EmployerRequiredThreshold;
  protected ExtCore_DescDecimal  _ExpenditureItemizationTh;
  protected ExtCore_DescInteger  _AggregateStartType;
  protected ExtCore_DescInteger  _DisclosureSpecId;
  protected ExtCore_DescInteger  _Format;
  protected ExtCore_DescInteger  _SubmissionType;
  protected ExtCore_DescString  _Description;
    /// <summary>
    /// Id constants and CL column names come in pairs, and each getter passes both together with
    /// the property name; the CL name of the id column is what the report type table's foreign key
    /// names.
    /// </summary>
    public const int _ID_AggregateStartType = 47369;
    public const int _ID_BreakoutNonMonetaryAggregates = 51358;
    public const int _ID_ContributionItemizationTh = 47389;
    public const int _ID_Description = 47352;
    public const int _ID_DisclosureSpecId = 47351;
    public const int _ID_EmployerAddressNeeded = 51371;
    public const int _ID_EmployerRequiredThreshold = 47390;
    public const int _ID_ExpenditureItemizationTh = 47393;
    public const int _ID_Format = 47353;
    public const int _ID_LimitAggregateToElection = 47358;
    public const int _ID_ReportAllTransactions = 47391;
    public const int _ID_SubmissionType = 47370;
    public const int _ID_SubtractContributionRefunds = 51281;
    public const int _ID_UseDepositDate = 47368;
    public const int _ID_UseFullAggregate = 51280;
    public const int _ID_UseRunningAggregate = 51279;
    public const string _CL_AggregateStartType = "CL047369";
    public const string _CL_BreakoutNonMonetaryAggregates = "CL051358";
    public const string _CL_ContributionItemizationTh = "CL047389";
    public const string _CL_Description = "CL047352";
    public const string _CL_DisclosureSpecId = "CL047351";
    public const string _CL_EmployerAddressNeeded = "CL051371";
    public const string _CL_EmployerRequiredThreshold = "CL047390";
    public const string _CL_ExpenditureItemizationTh = "CL047393";
    public const string _CL_Format = "CL047353";
    public const string _CL_LimitAggregateToElection = "CL047358";
    public const string _CL_ReportAllTransactions = "CL047391";
    public const string _CL_SubmissionType = "CL047370";
    public const string _CL_SubtractContributionRefunds = "CL051281";
    public const string _CL_UseDepositDate = "CL047368";
    public const string _CL_UseFullAggregate = "CL051280";
    public const string _CL_UseRunningAggregate = "CL051279";

    /// <summary>
    /// Hides the base context behind the TrlCore_Context type so callers need no cast.
    /// </summary>
    public new TrlCore_Context context
    {
        get
        {
            return base.context;
        }
    }

    public override ExtCore_SqlTableStaticData StaticData
    {
        get
        {
            return TrlCore_SqlTable_DisclosureSpec._StaticData;
        }
    }

        /// <summary>
        /// Every boolean column below follows the same shape: it is created by CreateDescBool on
        /// the first read and then returned from its field.
        /// </summary>
        [ColumnDescriptor]
    public ExtCore_DescBool  BreakoutNonMonetaryAggregates
    {
      get
      {
        if (_BreakoutNonMonetaryAggregates == null)
        {
          _BreakoutNonMonetaryAggregates = CreateDescBool(_ID_BreakoutNonMonetaryAggregates,_CL_BreakoutNonMonetaryAggregates,"BreakoutNonMonetaryAggregates");
        }
        return _BreakoutNonMonetaryAggregates;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  EmployerAddressNeeded
    {
      get
      {
        if (_EmployerAddressNeeded == null)
        {
          _EmployerAddressNeeded = CreateDescBool(_ID_EmployerAddressNeeded,_CL_EmployerAddressNeeded,"EmployerAddressNeeded");
        }
        return _EmployerAddressNeeded;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  LimitAggregateToElection
    {
      get
      {
        if (_LimitAggregateToElection == null)
        {
          _LimitAggregateToElection = CreateDescBool(_ID_LimitAggregateToElection,_CL_LimitAggregateToElection,"LimitAggregateToElection");
          // EntityName is set to a shorter form than the property name. In this table only this
          // column and EmployerRequiredThreshold do this, and only when the descriptor is first
          // created.
          _LimitAggregateToElection.EntityName = "LimitAggrToElection";
        }
        return _LimitAggregateToElection;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  ReportAllTransactions
    {
      get
      {
        if (_ReportAllTransactions == null)
        {
          _ReportAllTransactions = CreateDescBool(_ID_ReportAllTransactions,_CL_ReportAllTransactions,"ReportAllTransactions");
        }
        return _ReportAllTransactions;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  SubtractContributionRefunds
    {
      get
      {
        if (_SubtractContributionRefunds == null)
        {
          _SubtractContributionRefunds = CreateDescBool(_ID_SubtractContributionRefunds,_CL_SubtractContributionRefunds,"SubtractContributionRefunds");
        }
        return _SubtractContributionRefunds;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  UseDepositDate
    {
      get
      {
        if (_UseDepositDate == null)
        {
          _UseDepositDate = CreateDescBool(_ID_UseDepositDate,_CL_UseDepositDate,"UseDepositDate");
        }
        return _UseDepositDate;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  UseFullAggregate
    {
      get
      {
        if (_UseFullAggregate == null)
        {
          _UseFullAggregate = CreateDescBool(_ID_UseFullAggregate,_CL_UseFullAggregate,"UseFullAggregate");
        }
        return _UseFullAggregate;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescBool  UseRunningAggregate
    {
      get
      {
        if (_UseRunningAggregate == null)
        {
          _UseRunningAggregate = CreateDescBool(_ID_UseRunningAggregate,_CL_UseRunningAggregate,"UseRunningAggregate");
        }
        return _UseRunningAggregate;
      }
    }

        /// <summary>
        /// All three decimal columns pass 2 as the last argument to CreateDescDecimal.
        /// </summary>
        [ColumnDescriptor]
    public ExtCore_DescDecimal  ContributionItemizationTh
    {
      get
      {
        if (_ContributionItemizationTh == null)
        {
          _ContributionItemizationTh = CreateDescDecimal(_ID_ContributionItemizationTh,_CL_ContributionItemizationTh,"ContributionItemizationTh",2);
        }
        return _ContributionItemizationTh;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescDecimal  EmployerRequiredThreshold
    {
      get
      {
        if (_EmployerRequiredThreshold == null)
        {
          _EmployerRequiredThreshold = CreateDescDecimal(_ID_EmployerRequiredThreshold,_CL_EmployerRequiredThreshold,"EmployerRequiredThreshold",2);
          // Shortened EntityName, set once at creation as with LimitAggregateToElection.
          _EmployerRequiredThreshold.EntityName = "EmployerRequiredTh";
        }
        return _EmployerRequiredThreshold;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescDecimal  ExpenditureItemizationTh
    {
      get
      {
        if (_ExpenditureItemizationTh == null)
        {
          _ExpenditureItemizationTh = CreateDescDecimal(_ID_ExpenditureItemizationTh,_CL_ExpenditureItemizationTh,"ExpenditureItemizationTh",2);
        }
        return _ExpenditureItemizationTh;
      }
    }

        /// <summary>
        /// Holds a code that Translate_AggregateStartType turns into a label, for example 47365
        /// into 'January 1st'.
        /// </summary>
        [ColumnDescriptor]
    public ExtCore_DescInteger  AggregateStartType
    {
      get
      {
        if (_AggregateStartType == null)
        {
          _AggregateStartType = CreateDescInteger(_ID_AggregateStartType,_CL_AggregateStartType,"AggregateStartType");
        }
        return _AggregateStartType;
      }
    }

               /// <summary>
               /// Identity key. Besides being created with CreateDescInteger_Identity, it calls
               /// RegisterLink once, on the first read only, because later reads find the field
               /// already set.
               /// </summary>
               [IdentityKey]
       [ColumnDescriptor]
    public ExtCore_DescInteger  DisclosureSpecId
    {
      get
      {
        if (_DisclosureSpecId == null)
        {
          _DisclosureSpecId = CreateDescInteger_Identity(_ID_DisclosureSpecId,_CL_DisclosureSpecId,"DisclosureSpecId");
          _DisclosureSpecId.RegisterLink();
        }
        return _DisclosureSpecId;
      }
    }

        /// <summary>
        /// Format code, labelled by Translate_Format.
        /// </summary>
        [ColumnDescriptor]
    public ExtCore_DescInteger  Format
    {
      get
      {
        if (_Format == null)
        {
          _Format = CreateDescInteger(_ID_Format,_CL_Format,"Format");
        }
        return _Format;
      }
    }

        /// <summary>
        /// Submission type code, labelled by Translate_SubmissionType.
        /// </summary>
        [ColumnDescriptor]
    public ExtCore_DescInteger  SubmissionType
    {
      get
      {
        if (_SubmissionType == null)
        {
          _SubmissionType = CreateDescInteger(_ID_SubmissionType,_CL_SubmissionType,"SubmissionType");
        }
        return _SubmissionType;
      }
    }

               /// <summary>
               /// Description is the second column here that calls RegisterLink, and the only
               /// column DefineConstraints marks unique.
               /// </summary>
               [ColumnDescriptor]
    public ExtCore_DescString  Description
    {
      get
      {
        if (_Description == null)
        {
          _Description = CreateDescString(_ID_Description,_CL_Description,"Description",255);
          _Description.RegisterLink();
        }
        return _Description;
      }
    }



    public TrlCore_SqlTable_DisclosureSpec (TrlCore_Context context) : base (context) {}
    public TrlCore_SqlTable_DisclosureSpec (TrlCore_Context context,bool flgSelect) : base (context, flgSelect) {}
    public TrlCore_SqlTable_DisclosureSpec (TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base (context,sqldatabase) {}
    public TrlCore_SqlTable_DisclosureSpec (TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base (context,sqldatabase,flgSelect) {}
    public override void CreateDescriptors()
    {
    }

    /// <summary>
    /// Asks the global table-extension registry for this table's extension only while
    /// _TableExtension is still null; once it is set, the call does nothing.
    /// </summary>
    public override void CreateTableExtension()
    {
        if (_TableExtension == null)
        {
            context.global.TableExtensions.GetInstance_DisclosureSpec(this);
        }
    }

    public override void DefineConstraints()
    {
        // Descriptions must be unique, so loading a second row with an existing 'USA/State/...'
        // text would break this constraint.
        base.DefineConstraint_Unique(Description);
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
        // Returns public properties plus public and nonpublic instance fields, which include the
        // protected descriptor fields above.
        return( GetType().GetProperties(), GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) );
    }

    public override void JoinSearchTables()
    {
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
        // Every row below carries an explicit id, so identity insert stays on for the whole batch;
        // the finally block turns it off even if an insert fails.
        SetIdentityInsert(sqlconn,true);
        try
        {
            // The calls run in order of the two-letter postal abbreviation (AK, AL, AR, AZ), while
            // the ids follow full-name order, so ids arrive out of sequence, with 2 before 1. Each
            // row still gets the id passed to Load_Detail.
            Load_Detail(sqlconn,2,"USA/State/Alaska");
            Load_Detail(sqlconn,1,"USA/State/Alabama");
            Load_Detail(sqlconn,4,"USA/State/Arkansas");
            Load_Detail(sqlconn,3,"USA/State/Arizona");
            Load_Detail(sqlconn,5,"USA/State/California");
            Load_Detail(sqlconn,6,"USA/State/Colorado");
            Load_Detail(sqlconn,7,"USA/State/Connecticut");
            Load_Detail(sqlconn,8,"USA/State/Delaware");
            Load_Detail(sqlconn,9,"USA/State/Florida");
            Load_Detail(sqlconn,10,"USA/State/Georgia");
            Load_Detail(sqlconn,11,"USA/State/Hawaii");
            Load_Detail(sqlconn,15,"USA/State/Iowa");
            Load_Detail(sqlconn,12,"USA/State/Idaho");
            Load_Detail(sqlconn,13,"USA/State/Illinois");
            Load_Detail(sqlconn,14,"USA/State/Indiana");
            Load_Detail(sqlconn,16,"USA/State/Kansas");
            Load_Detail(sqlconn,17,"USA/State/Kentucky");
            Load_Detail(sqlconn,18,"USA/State/Louisiana");
            Load_Detail(sqlconn,21,"USA/State/Massachusetts");
            Load_Detail(sqlconn,20,"USA/State/Maryland");
            Load_Detail(sqlconn,19,"USA/State/Maine");
            Load_Detail(sqlconn,22,"USA/State/Michigan");
            Load_Detail(sqlconn,23,"USA/State/Minnesota");
            Load_Detail(sqlconn,25,"USA/State/Missouri");
            Load_Detail(sqlconn,24,"USA/State/Mississippi");
            Load_Detail(sqlconn,26,"USA/State/Montana");
            Load_Detail(sqlconn,33,"USA/State/North Carolina");
            Load_Detail(sqlconn,34,"USA/State/North Dakota");
            Load_Detail(sqlconn,27,"USA/State/Nebraska");
            Load_Detail(sqlconn,29,"USA/State/New Hampshire");
            Load_Detail(sqlconn,30,"USA/State/New Jersey");
            Load_Detail(sqlconn,31,"USA/State/New Mexico");
            Load_Detail(sqlconn,28,"USA/State/Nevada");
            Load_Detail(sqlconn,32,"USA/State/New York");
            Load_Detail(sqlconn,35,"USA/State/Ohio");
            Load_Detail(sqlconn,36,"USA/State/Oklahoma");
            Load_Detail(sqlconn,37,"USA/State/Oregon");
            Load_Detail(sqlconn,38,"USA/State/Pennsylvania");
            Load_Detail(sqlconn,39,"USA/State/Rhode Island");
            Load_Detail(sqlconn,40,"USA/State/South Carolina");
            Load_Detail(sqlconn,41,"USA/State/South Dakota");
            Load_Detail(sqlconn,42,"USA/State/Tennessee");
            Load_Detail(sqlconn,43,"USA/State/Texas");
            Load_Detail(sqlconn,44,"USA/State/Utah");
            Load_Detail(sqlconn,46,"USA/State/Virginia");
            Load_Detail(sqlconn,45,"USA/State/Vermont");
            Load_Detail(sqlconn,47,"USA/State/Washington");
            Load_Detail(sqlconn,49,"USA/State/Wisconsin");
            Load_Detail(sqlconn,48,"USA/State/West Virginia");
            Load_Detail(sqlconn,50,"USA/State/Wyoming");
        }
        finally
        {
            SetIdentityInsert(sqlconn,false);
        }
    }

    /// <summary>
    /// Inserts one row with the given id and description. Unlike the report type loader there is no
    /// read check before SqlInsert, so every call attempts an insert.
    /// </summary>
    public void Load_Detail(ExtCore_SqlConn sqlconn,int intDisclosureSpecID,string strDescription)
    {
        // Runs before each row, ahead of filling the descriptors.
        SqlInitialize();

        DisclosureSpecId.Data = intDisclosureSpecID;
        Description.Text = strDescription;

        SqlInsert(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    public override void SetDefaultOrder()
    {
        // Default sort is by Description, then DisclosureSpecId.
        SetOrder(Description,DisclosureSpecId);
    }

        public override void SetTableInfo()
        {
            // TB047350 is the table name that the report type table's foreign key refers to.
            TableName = "TB047350";
            TableId = 47350;
            ViewName = "viewDisclosureSpec";
            DisplayName = "Disclosure Spec";
            SymbolicName = "DisclosureSpec";
            TriggersSupplied = true;
            TableBuildType = 45808;
            // Same build type and application mode numbers as the report type table.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }

    /// <summary>
    /// Maps a stored code to a label: 47364 gives 'Day After Last Election', 0 gives an empty
    /// string, and any other value throws rather than returning null.
    /// </summary>
    public string Translate_AggregateStartType(int intAggregateStartType)
    {
        string result = null;
        switch (intAggregateStartType)
        {
            case 47364:
            {
                result = "Day After Last Election";
                break;
            }
            case 47365:
            {
                result = "January 1st";
                break;
            }
            case 0:
            {
                result = "";
                break;
            }
            default:
            {
                // Unknown codes end here with an ExtCore_Exception, so the initial null in result
                // is never returned.
                throw (new ExtCore_Exception(null,@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_DisclosureSpec.CS","Translate_AggregateStartType",466));
            }
        }
        return result;
    }

    /// <summary>
    /// Translate_Format(47355) returns 'XML'. Cases are matched by value, so their order in the
    /// switch does not matter, and 0 still yields an empty string.
    /// </summary>
    public string Translate_Format(int intFormat)
    {
        string result = null;
        switch (intFormat)
        {
            case 47356:
            {
                result = "CSV";
                break;
            }
            case 47357:
            {
                result = "Fixed";
                break;
            }
            case 47355:
            {
                result = "XML";
                break;
            }
            case 0:
            {
                result = "";
                break;
            }
            default:
            {
                throw (new ExtCore_Exception(null,@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_DisclosureSpec.CS","Translate_Format",496));
            }
        }
        return result;
    }

    /// <summary>
    /// Same scheme for submission type: 47371 and 47372 have labels, 0 gives an empty string, and
    /// anything else throws.
    /// </summary>
    public string Translate_SubmissionType(int intSubmissionType)
    {
        string result = null;
        switch (intSubmissionType)
        {
            case 47371:
            {
                result = "Upload Transactions";
                break;
            }
            case 47372:
            {
                result = "Upload Report";
                break;
            }
            case 0:
            {
                result = "";
                break;
            }
            default:
            {
                throw (new ExtCore_Exception(null,@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_DisclosureSpec.CS","Translate_SubmissionType",522));
            }
        }
        return result;
    }

    public override void UpgradeContents()
    {
        // Content upgrades go to UpgradeContents_FromLicense; Load is not called from here.
        UpgradeContents_FromLicense();
    }
}//*** End TrlCore_SqlTable_DisclosureSpec ***\\
}
