/*
 * Defines the table of disclosure report types and seeds it with a fixed list. Each row ties an
 * integer id and a parent disclosure spec id to a name and a short code. Column descriptors are
 * built lazily by the property getters, so the first read of a property creates the descriptor
 * that later reads and Load_Detail reuse. Load turns identity insert on, sends every seed row
 * through Load_Detail, and turns identity insert off again in a finally block. DefineConstraints
 * ties DisclosureSpecId to the disclosure spec table, and LoadRowsForDisclosureSpec reads back one
 * spec's rows sorted by name.
 */
using System;
using System.Data.SqlTypes;
using System.Reflection;

using ExtCore;

namespace TrlCore {
[SqlTable]
[AutoUpdate]
public class TrlCore_SqlTable_DisclosureReportType : TrlCore_SqlTable
{
    /// <summary>
    /// One static descriptor shared by every instance of this class and handed out through
    /// StaticData.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData  _StaticData = new ExtCore_SqlTableStaticData(); 
  // Descriptor Declarations
  protected ExtCore_DescInteger  _DisclosureReportTypeId;
  protected ExtCore_DescInteger  _DisclosureSpecId;
  protected ExtCore_DescString  _ReportTypeCode;
  protected ExtCore_DescString  _ReportTypeName;
    /// <summary>
    /// Descriptor ids and CL column names come in pairs; each getter passes the pair together with
    /// the property name.
    /// </summary>
    public const int _ID_DisclosureReportTypeId = 47602;
    public const int _ID_DisclosureSpecId = 47605;
    public const int _ID_ReportTypeCode = 47604;
    public const int _ID_ReportTypeName = 47603;
    public const string _CL_DisclosureReportTypeId = "CL047602";
    public const string _CL_DisclosureSpecId = "CL047605";
    public const string _CL_ReportTypeCode = "CL047604";
    public const string _CL_ReportTypeName = "CL047603";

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
            return TrlCore_SqlTable_DisclosureReportType._StaticData;
        }
    }

               /// <summary>
               /// Identity key of the table, created with CreateDescInteger_Identity unlike the
               /// other columns, and cached in its field after the first read.
               /// </summary>
               [IdentityKey]
       [ColumnDescriptor]
    public ExtCore_DescInteger  DisclosureReportTypeId
    {
      get
      {
        if (_DisclosureReportTypeId == null)
        {
          _DisclosureReportTypeId = CreateDescInteger_Identity(_ID_DisclosureReportTypeId,_CL_DisclosureReportTypeId,"DisclosureReportTypeId");
        }
        return _DisclosureReportTypeId;
      }
    }

        /// <summary>
        /// Used by DefineConstraints both in the unique pair and as the foreign key column.
        /// </summary>
        [ColumnDescriptor]
    public ExtCore_DescInteger  DisclosureSpecId
    {
      get
      {
        if (_DisclosureSpecId == null)
        {
          _DisclosureSpecId = CreateDescInteger(_ID_DisclosureSpecId,_CL_DisclosureSpecId,"DisclosureSpecId");
        }
        return _DisclosureSpecId;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescString  ReportTypeCode
    {
      get
      {
        if (_ReportTypeCode == null)
        {
          _ReportTypeCode = CreateDescString(_ID_ReportTypeCode,_CL_ReportTypeCode,"ReportTypeCode",255);
        }
        return _ReportTypeCode;
      }
    }

        [ColumnDescriptor]
    public ExtCore_DescString  ReportTypeName
    {
      get
      {
        if (_ReportTypeName == null)
        {
          _ReportTypeName = CreateDescString(_ID_ReportTypeName,_CL_ReportTypeName,"ReportTypeName",255);
        }
        return _ReportTypeName;
      }
    }



    public TrlCore_SqlTable_DisclosureReportType (TrlCore_Context context) : base (context) {}
    public TrlCore_SqlTable_DisclosureReportType (TrlCore_Context context,bool flgSelect) : base (context, flgSelect) {}
    public TrlCore_SqlTable_DisclosureReportType (TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base (context,sqldatabase) {}
    public TrlCore_SqlTable_DisclosureReportType (TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base (context,sqldatabase,flgSelect) {}
    public override void CreateDescriptors()
    {
    }

    public override void DefineConstraints()
    {
        // A name only has to be unique within one spec. 'Final' is loaded under spec 13 and again
        // under spec 33, and 'Quarterly Q1' under 9 and 33, which this pair allows.
        base.DefineConstraint_Unique(DisclosureSpecId,ReportTypeName);
        // TB047350 and CL047351 are the table name and id column set by
        // TrlCore_SqlTable_DisclosureSpec, so every DisclosureSpecId here must name a spec row.
        DefineConstraint_Foreign(DisclosureSpecId,"TB047350","CL047351");
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
        // Returns public properties plus public and nonpublic instance fields, so the protected
        // descriptor fields declared above are included.
        return( GetType().GetProperties(), GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) );
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
        // The rows below carry explicit ids, so identity insert is switched on first; the finally
        // block switches it off even when a row insert throws.
        SetIdentityInsert(sqlconn,true);
        try
        {
            // Spec ids 6, 9, 13, 33 and 38 are ids the disclosure spec loader inserts (6 is loaded
            // there as 'USA/State/Colorado'). A null last argument makes the name serve as the
            // code too.
            Load_Detail(sqlconn,47799,6,"Upload Transactions",null);
            Load_Detail(sqlconn,47680,9,"Quarterly Q1","Q1");
            Load_Detail(sqlconn,47681,9,"Quarterly Q2","Q2");
            Load_Detail(sqlconn,47682,9,"Quarterly Q3","Q3");
            Load_Detail(sqlconn,47683,9,"Quarterly Q4","Q4");
            Load_Detail(sqlconn,47684,9,"First Primary F1","F1");
            Load_Detail(sqlconn,47685,9,"First Primary F2","F2");
            Load_Detail(sqlconn,47686,9,"First Primary F3","F3");
            Load_Detail(sqlconn,47687,9,"General Election G1","G1");
            Load_Detail(sqlconn,47688,9,"General Election G2","G2");
            Load_Detail(sqlconn,47689,9,"General Election G3","G3");
            Load_Detail(sqlconn,47690,9,"General Election G4","G4");
            Load_Detail(sqlconn,47656,13,"Quarterly",null);
            Load_Detail(sqlconn,47657,13,"A-1",null);
            Load_Detail(sqlconn,47658,13,"B-1",null);
            Load_Detail(sqlconn,47659,13,"Final",null);
            Load_Detail(sqlconn,47660,13,"Semiannual",null);
            Load_Detail(sqlconn,47661,13,"Pre-election",null);
            Load_Detail(sqlconn,47662,13,"Nonparticipation",null);
            Load_Detail(sqlconn,50368,33,"Ten-day","10D");
            Load_Detail(sqlconn,50369,33,"Twelve-day","12D");
            Load_Detail(sqlconn,50370,33,"Thirty-day","30D");
            Load_Detail(sqlconn,50371,33,"Thirty-five-day","35D");
            Load_Detail(sqlconn,50372,33,"Annual","ANN");
            Load_Detail(sqlconn,50373,33,"Final","FIN");
            Load_Detail(sqlconn,50374,33,"Interim","INTM");
            Load_Detail(sqlconn,50375,33,"Federal Mid Year","MDYR");
            Load_Detail(sqlconn,50376,33,"Monthly","MNTH");
            Load_Detail(sqlconn,50377,33,"Mid Year Semi-Annual","MYSA");
            Load_Detail(sqlconn,50378,33,"Organizational","ORG");
            Load_Detail(sqlconn,50379,33,"Post General","PGEN");
            Load_Detail(sqlconn,50380,33,"Pre-Election","PREE");
            Load_Detail(sqlconn,50381,33,"Pre-Runoff","PREO");
            Load_Detail(sqlconn,50382,33,"Pre-Primary","PREP");
            Load_Detail(sqlconn,50383,33,"Pre-Referendum","PRER");
            Load_Detail(sqlconn,50384,33,"Quarterly Q1","QTR1");
            Load_Detail(sqlconn,50385,33,"Quarterly Q2","QTR2");
            Load_Detail(sqlconn,50386,33,"Quarterly Q3","QTR3");
            Load_Detail(sqlconn,50387,33,"Quarterly Q4","QTR4");
            Load_Detail(sqlconn,50388,33,"Supplemental Final","SFIN");
            Load_Detail(sqlconn,50389,33,"Special","SPC");
            Load_Detail(sqlconn,50390,33,"Weekly","WK");
            Load_Detail(sqlconn,50391,33,"Year End Semi-Annual","YESA");
            Load_Detail(sqlconn,50392,33,"Federal Year End","YRND");
            Load_Detail(sqlconn,50393,33,"48-Hour Report","48H");
            Load_Detail(sqlconn,50394,33,"Non-Committee Independent Expenditure Report","IEX");
            Load_Detail(sqlconn,50395,33,"Registered Committee Independent Expenditure Report","CIX");
            Load_Detail(sqlconn,50396,33,"Judicial Qualifying Contributions Report","JQY");
            Load_Detail(sqlconn,50397,33,"24-Hour Notice of Disbursements for Electioneering Communications","ECR");
            Load_Detail(sqlconn,50398,33,"Non-Participating Candidate","NPC");
            Load_Detail(sqlconn,50399,33,"Voter-Owned Election Qualifying Contributions","VEQ");
            Load_Detail(sqlconn,50400,33,"Municpal Voter-Owned Election Qualifying Report","MVEQ");
            Load_Detail(sqlconn,50401,33,"Initial","INIT");
            Load_Detail(sqlconn,51256,38,"6th Tuesday Pre-Primary Election","01");
            Load_Detail(sqlconn,51257,38,"2nd Friday Pre-Primary Election","02");
            Load_Detail(sqlconn,51258,38,"30 Day Post Primary Election","03");
            Load_Detail(sqlconn,51259,38,"6th Tuesday Pre-General-Municipal Election","04");
            Load_Detail(sqlconn,51260,38,"2nd Friday Pre-General-Municipal Election","05");
            Load_Detail(sqlconn,51264,38,"30 Day Post General-Municipal Election","06");
            Load_Detail(sqlconn,51261,38,"Annual Report","07");
            Load_Detail(sqlconn,51262,38,"2nd Friday Pre-Special Election","08");
            Load_Detail(sqlconn,51263,38,"30 Day Post Special Election","09");
        }
        finally
        {
            SetIdentityInsert(sqlconn,false);
        }
    }

    /// <summary>
    /// Writes one seed row. A null strTypeCode falls back to strTypeName, so the call for 47656
    /// stores 'Quarterly' as both name and code.
    /// </summary>
    public void Load_Detail(ExtCore_SqlConn sqlconn,int intDisclosureReportTypeID,int intDisclosureSpecID,string strTypeName,string strTypeCode)
    {
        SqlInitialize();
        if (strTypeCode == null)
        {
            strTypeCode = strTypeName;
        }
        // When SqlReadConditional returns 0 for this id, the row is skipped; any other result goes
        // on to the insert below.
        if (SqlReadConditional(sqlconn,intDisclosureReportTypeID) == 0)
        {
            return;
        }

        // Fields are filled only after the check, so a skipped row never reaches SqlInsert.
        DisclosureReportTypeId.Data = intDisclosureReportTypeID;
        DisclosureSpecId.Data = intDisclosureSpecID;
        ReportTypeName.Text = strTypeName;
        ReportTypeCode.Text = strTypeCode;

        SqlInsert(sqlconn);
    }

        /// <summary>
        /// Filters on DisclosureSpecId = id and sorts by ReportTypeName, not by code. For spec 38
        /// the three '2nd Friday' rows come before '30 Day' and '6th Tuesday', even though their
        /// codes are 02, 05 and 08.
        /// </summary>
        public void LoadRowsForDisclosureSpec(ExtCore_SqlConn sqlconn, int intDisclosureSpecID)
        {
            AltWhere(DisclosureSpecId,"=",intDisclosureSpecID);
            SetOrder(ReportTypeName);
            SqlLoad(sqlconn);
        }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

        public override void SetTableInfo()
        {
            // Registers the table as TB047601 with view viewDisclosureReportType; SqlInitialize
            // runs after all of these settings are assigned.
            TableName = "TB047601";
            TableId = 47601;
            ViewName = "viewDisclosureReportType";
            DisplayName = "Disclosure Report Type";
            SymbolicName = "DisclosureReportType";
            TriggersSupplied = true;
            TableBuildType = 45808;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }

    public override void UpgradeContents()
    {
        // Content upgrades go to UpgradeContents_FromLicense; Load is not called from here.
        UpgradeContents_FromLicense();
    }
}//*** End TrlCore_SqlTable_DisclosureReportType ***\\
}
