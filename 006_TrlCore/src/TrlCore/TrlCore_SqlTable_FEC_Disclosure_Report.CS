using System;
using System.Reflection;
using System.Linq;
using System.Data;

using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
{
  ///<summary>
  /// FEC DIsclosure Report<BR></BR> 
  /// Object:TB010713<BR></BR>
  /// Type: Standard SQL Table<BR></BR>
  /// Primary Key:Identity, TableId = 10713<BR></BR>
  ///</summary>
  [ExtCore.AutoUpdateAttribute]
  [ExtCore.SqlTableAttribute]
  public class TrlCore_SqlTable_FEC_Disclosure_Report : TrlCore_SqlTable
  {

    public TrlCore_Context context { get { return base.context; } }

    protected ExtCore_DescBool _AddressChanged;
    protected ExtCore_DescBool _AmendedReport;
    protected ExtCore_DescBool _SuppressElection;
    protected ExtCore_DescBool _CommitteeEmailChanged;
    public const int _ID_CommitteeEmailChanged = 57811;
    public const string _CL_CommitteeEmailChanged = "CL057811";
    protected ExtCore_DescBool _Form1CmmtIsLobbyistRegistrantPAC;
    public const int _ID_Form1CmmtIsLobbyistRegistrantPAC = 57751;
    public const string _CL_Form1CmmtIsLobbyistRegistrantPAC = "CL057751";
    protected ExtCore_DescBool _CommitteeNameChanged;
    public const int _ID_CommitteeNameChanged = 57810;
    public const string _CL_CommitteeNameChanged = "CL057810";
    protected ExtCore_DescBool _CommitteeWebsiteChanged;
    public const int _ID_CommitteeWebsiteChanged = 57812;
    public const string _CL_CommitteeWebsiteChanged = "CL057812";
    protected ExtCore_DescBool _GeneralElection;
    public const int _ID_GeneralElection = 57729;
    public const string _CL_GeneralElection = "CL057729";
    protected ExtCore_DescBool _OutOfState;
    public const int _ID_OutOfState = 57733;
    public const string _CL_OutOfState = "CL057733";
    protected ExtCore_DescBool _PdfAttachment;
    public const int _ID_PdfAttachment = 57804;
    public const string _CL_PdfAttachment = "CL057804";
    protected ExtCore_DescBool _PrimaryElection;
    public const int _ID_PrimaryElection = 57730;
    public const string _CL_PrimaryElection = "CL057730";
    protected ExtCore_DescBool _RunoffElection;
    public const int _ID_RunoffElection = 57731;
    public const string _CL_RunoffElection = "CL057731";
    protected ExtCore_DescBool _SpecialElection;
    public const int _ID_SpecialElection = 57732;
    public const string _CL_SpecialElection = "CL057732";

    protected ExtCore_DescDateTime _DateCreate;

    protected ExtCore_DescDateTime _DateDue;

    protected ExtCore_DescDateTime _PeriodEndDate;

    protected ExtCore_DescDateTime _PeriodStartDate;

    protected ExtCore_DescDateTime _ReportDate;

    protected ExtCore_DescDateTime _CycleBeginDate;
    public const int _ID_CycleBeginDate = 57735;
    public const string _CL_CycleBeginDate = "CL057735";
    protected ExtCore_DescDateTime _DateEffective;
    public const int _ID_DateEffective = 57813;
    public const string _CL_DateEffective = "CL057813";
    protected ExtCore_DescDateTime _DateFiled;
    public const int _ID_DateFiled = 57772;
    public const string _CL_DateFiled = "CL057772";
    protected ExtCore_DescDateTime _OutOfStateElectionDate;
    public const int _ID_OutOfStateElectionDate = 57739;
    public const string _CL_OutOfStateElectionDate = "CL057739";
    protected ExtCore_DescDateTime _PostElectionBeginDate;
    public const int _ID_PostElectionBeginDate = 57736;
    public const string _CL_PostElectionBeginDate = "CL057736";
    protected ExtCore_DescDateTime _PostElectionEndDate;
    public const int _ID_PostElectionEndDate = 57737;
    public const string _CL_PostElectionEndDate = "CL057737";
    protected ExtCore_DescDateTime _ReportGenerationTime;
    public const int _ID_ReportGenerationTime = 57748;
    public const string _CL_ReportGenerationTime = "CL057748";
    protected ExtCore_DescDateTime _SignatureDate;
    public const int _ID_SignatureDate = 57738;
    public const string _CL_SignatureDate = "CL057738";

    protected ExtCore_DescDecimal _BalanceJan1;

    protected ExtCore_DescDecimal _BeginReportCash;

    protected ExtCore_DescDecimal _CloseReportCash;

    protected ExtCore_DescDecimal _ReportCycleContribINDi;

    protected ExtCore_DescDecimal _ReportCycleContribINDun;

    protected ExtCore_DescDecimal _ReportDisbursements;

    protected ExtCore_DescDecimal _ReportReciepts;

    protected ExtCore_DescDecimal _CycleStartBalance;
    public const int _ID_CycleStartBalance = 57747;
    public const string _CL_CycleStartBalance = "CL057747";
    protected ExtCore_DescDecimal _FECContributionItemizedLevel;
    public const int _ID_FECContributionItemizedLevel = 57744;
    public const string _CL_FECContributionItemizedLevel = "CL057744";
    protected ExtCore_DescDecimal _FECExpenseItemizedLevel;
    public const int _ID_FECExpenseItemizedLevel = 57745;
    public const string _CL_FECExpenseItemizedLevel = "CL057745";
    protected ExtCore_DescDecimal _ScheduleH4AllocatedActivCycleToDateLastPer;
    public const int _ID_ScheduleH4AllocatedActivCycleToDateLastPer = 57746;
    public const string _CL_ScheduleH4AllocatedActivCycleToDateLastPer = "CL057746";

    protected ExtCore_DescInteger _AmendmentNumber;

    protected ExtCore_DescInteger _CommitteeId;

    protected ExtCore_DescInteger _DisclosureReportId;

    protected ExtCore_DescInteger _ElectionId;

    protected ExtCore_DescInteger _ErrorLevel;

    protected ExtCore_DescInteger _OriginalDisclosureReportId;

    protected ExtCore_DescInteger _TableSection;

    protected ExtCore_DescInteger _FecFormat;
    public const int _ID_FecFormat = 57776;
    public const string _CL_FecFormat = "CL057776";
    protected ExtCore_DescInteger _ReportStatusId;
    public const int _ID_ReportStatus = 57757;
    public const string _CL_ReportStatus = "CL057757";
    protected ExtCore_DescInteger _LineCount_FormText;
    public const int _ID_LineCount_FormText = 57814;
    public const string _CL_LineCount_FormText = "CL057814";
    protected ExtCore_DescInteger _LineCount_Form1;
    public const int _ID_LineCount_Form1 = 57780;
    public const string _CL_LineCount_Form1 = "CL057780";
    protected ExtCore_DescInteger _LineCount_Form1S;
    public const int _ID_LineCount_Form1S = 57782;
    public const string _CL_LineCount_Form1S = "CL057782";
    protected ExtCore_DescInteger _LineCount_Form2;
    public const int _ID_LineCount_Form2 = 57781;
    public const string _CL_LineCount_Form2 = "CL057781";
    protected ExtCore_DescInteger _LineCount_Form24;
    public const int _ID_LineCount_Form24 = 57783;
    public const string _CL_LineCount_Form24 = "CL057783";
    protected ExtCore_DescInteger _LineCount_Form2S;
    public const int _ID_LineCount_Form2S = 57784;
    public const string _CL_LineCount_Form2S = "CL057784";
    protected ExtCore_DescInteger _LineCount_Form3;
    public const int _ID_LineCount_Form3 = 57785;
    public const string _CL_LineCount_Form3 = "CL057785";
    protected ExtCore_DescInteger _LineCount_Form3L;
    public const int _ID_LineCount_Form3L = 57786;
    public const string _CL_LineCount_Form3L = "CL057786";
    protected ExtCore_DescInteger _LineCount_Form3P;
    public const int _ID_LineCount_Form3P = 57787;
    public const string _CL_LineCount_Form3P = "CL057787";
    protected ExtCore_DescInteger _LineCount_Form3S;
    public const int _ID_LineCount_Form3S = 57788;
    public const string _CL_LineCount_Form3S = "CL057788";
    protected ExtCore_DescInteger _LineCount_Form3X;
    public const int _ID_LineCount_Form3X = 57789;
    public const string _CL_LineCount_Form3X = "CL057789";
    protected ExtCore_DescInteger _LineCount_Form6;
    public const int _ID_LineCount_Form6 = 57791;
    public const string _CL_LineCount_Form6 = "CL057791";
    protected ExtCore_DescInteger _LineCount_Form65;
    public const int _ID_LineCount_Form65 = 57792;
    public const string _CL_LineCount_Form65 = "CL057792";
    protected ExtCore_DescInteger _LineCount_Form99;
    public const int _ID_LineCount_Form99 = 57790;
    public const string _CL_LineCount_Form99 = "CL057790";
    protected ExtCore_DescInteger _LineCount_ScheduleA;
    public const int _ID_LineCount_ScheduleA = 57761;
    public const string _CL_LineCount_ScheduleA = "CL057761";
    protected ExtCore_DescInteger _LineCount_ScheduleB;
    public const int _ID_LineCount_ScheduleB = 57762;
    public const string _CL_LineCount_ScheduleB = "CL057762";
    protected ExtCore_DescInteger _LineCount_ScheduleC;
    public const int _ID_LineCount_ScheduleC = 57763;
    public const string _CL_LineCount_ScheduleC = "CL057763";
    protected ExtCore_DescInteger _LineCount_ScheduleC1;
    public const int _ID_LineCount_ScheduleC1 = 57764;
    public const string _CL_LineCount_ScheduleC1 = "CL057764";
    protected ExtCore_DescInteger _LineCount_ScheduleC2;
    public const int _ID_LineCount_ScheduleC2 = 57765;
    public const string _CL_LineCount_ScheduleC2 = "CL057765";
    protected ExtCore_DescInteger _LineCount_ScheduleD;
    public const int _ID_LineCount_ScheduleD = 57766;
    public const string _CL_LineCount_ScheduleD = "CL057766";
    protected ExtCore_DescInteger _LineCount_ScheduleE;
    public const int _ID_LineCount_ScheduleE = 57767;
    public const string _CL_LineCount_ScheduleE = "CL057767";
    protected ExtCore_DescInteger _LineCount_ScheduleH1;
    public const int _ID_LineCount_ScheduleH1 = 57768;
    public const string _CL_LineCount_ScheduleH1 = "CL057768";
    protected ExtCore_DescInteger _LineCount_ScheduleH4;
    public const int _ID_LineCount_ScheduleH4 = 57769;
    public const string _CL_LineCount_ScheduleH4 = "CL057769";
    protected ExtCore_DescInteger _LineCount_Warnings;
    public const int _ID_LineCount_Warnings = 57770;
    public const string _CL_LineCount_Warnings = "CL057770";

    protected ExtCore_DescString _AgencyReportId;

    protected ExtCore_DescString _CommitteeName;

    protected ExtCore_DescString _ReportTypeCode;

    protected ExtCore_DescString _AmendmentID;
    public const int _ID_AmendmentID = 57740;
    public const string _CL_AmendmentID = "CL057740";
    protected ExtCore_DescString _AmendmentNumber_Text;
    public const int _ID_AmendmentNumber_Text = 57742;
    public const string _CL_AmendmentNumber_Text = "CL057742";
    protected ExtCore_DescString _ElectionCode;
    public const int _ID_ElectionCode = 57749;
    public const string _CL_ElectionCode = "CL057749";
    protected ExtCore_DescString _ElectionName;
    public const int _ID_ElectionName = 57750;
    public const string _CL_ElectionName = "CL057750";
    protected ExtCore_DescString _FecFileContent;
    public const int _ID_FecFileContent = 57752;
    public const string _CL_FecFileContent = "CL057752";
    protected ExtCore_DescString _FecReportId;
    public const int _ID_FecReportId = 57777;
    public const string _CL_FecReportId = "CL057777";
    protected ExtCore_DescString _FormContent;
    public const int _ID_FormContent = 57801;
    public const string _CL_FormContent = "CL057801";
    protected ExtCore_DescString _FormContentType;
    public const int _ID_FormContentType = 57802;
    public const string _CL_FormContentType = "CL057802";
    protected ExtCore_DescString _OutOfStateText;
    public const int _ID_OutOfStateText = 57743;
    public const string _CL_OutOfStateText = "CL057743";
    protected ExtCore_DescString _ReportType;
    public const int _ID_ReportType = 57734;
    public const string _CL_ReportType = "CL057734";
    protected ExtCore_DescString _TextRecordSet;
    public const int _ID_TextRecordSet = 57815;
    public const string _CL_TextRecordSet = "CL057815";
    protected ExtCore_DescString _ValidationResults;
    public const int _ID_ValidationResults = 57753;
    public const string _CL_ValidationResults = "CL057753";

    public const int _ID_AddressChanged = 10775;
    public const int _ID_AgencyReportId = 10777;
    public const int _ID_AmendedReport = 10776;
    public const int _ID_AmendmentNumber = 10772;
    public const int _ID_BalanceJan1 = 10783;
    public const int _ID_BeginReportCash = 10784;
    public const int _ID_CloseReportCash = 10785;
    public const int _ID_CommitteeId = 10813;
    public const int _ID_CommitteeName = 20776;
    public const int _ID_DateCreate = 10779;
    public const int _ID_DateDue = 10778;
    public const int _ID_DisclosureReportId = 10770;
    public const int _ID_ElectionId = 10773;
    public const int _ID_ErrorLevel = 10674;
    public const int _ID_OriginalDisclosureReportId = 10771;
    public const int _ID_PeriodEndDate = 10781;
    public const int _ID_PeriodStartDate = 10780;
    public const int _ID_ReportCycleContribINDi = 43580;
    public const int _ID_ReportCycleContribINDun = 43581;
    public const int _ID_ReportDate = 10782;
    public const int _ID_ReportDisbursements = 10786;
    public const int _ID_ReportReciepts = 10787;
    public const int _ID_ReportTypeCode = 10774;
    public const int _ID_SuppressElection = 53853;
    public const int _ID_TableSection = 10801;

    public const string _CL_AddressChanged = "CL010775";
    public const string _CL_AgencyReportId = "CL010777";
    public const string _CL_AmendedReport = "CL010776";
    public const string _CL_AmendmentNumber = "CL010772";
    public const string _CL_BalanceJan1 = "CL010783";
    public const string _CL_BeginReportCash = "CL010784";
    public const string _CL_CloseReportCash = "CL010785";
    public const string _CL_CommitteeId = "CL010813";
    public const string _CL_CommitteeName = "CL020776";
    public const string _CL_DateCreate = "CL010779";
    public const string _CL_DateDue = "CL010778";
    public const string _CL_DisclosureReportId = "CL010770";
    public const string _CL_ElectionId = "CL010773";
    public const string _CL_ErrorLevel = "CL010674";
    public const string _CL_OriginalDisclosureReportId = "CL010771";
    public const string _CL_PeriodEndDate = "CL010781";
    public const string _CL_PeriodStartDate = "CL010780";
    public const string _CL_ReportCycleContribINDi = "CL043580";
    public const string _CL_ReportCycleContribINDun = "CL043581";
    public const string _CL_ReportDate = "CL010782";
    public const string _CL_ReportDisbursements = "CL010786";
    public const string _CL_ReportReciepts = "CL010787";
    public const string _CL_ReportTypeCode = "CL010774";
    public const string _CL_SuppressElection = "CL053853";
    public const string _CL_TableSection = "CL010801";


    //Static Data object for normal table variables
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    public int intDisclosureReportId;

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool AddressChanged
      {
      get
        {
        if (_AddressChanged == null) { _AddressChanged = CreateDescBool(_ID_AddressChanged, _CL_AddressChanged, "AddressChanged"); }
        return _AddressChanged;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool AmendedReport
      {
      get
        {
        if (_AmendedReport == null) { _AmendedReport = CreateDescBool(_ID_AmendedReport, _CL_AmendedReport, "AmendedReport"); }
        return _AmendedReport;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool CommitteeEmailChanged
      {
      get
        {
        if (_CommitteeEmailChanged == null) { _CommitteeEmailChanged = CreateDescBool(_ID_CommitteeEmailChanged, _CL_CommitteeEmailChanged, "CommitteeEmailChanged"); }
        return _CommitteeEmailChanged;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool Form1CmmtIsLobbyistRegistrantPAC
      {
      get
        {
        if (_Form1CmmtIsLobbyistRegistrantPAC == null) { _Form1CmmtIsLobbyistRegistrantPAC = CreateDescBool(_ID_Form1CmmtIsLobbyistRegistrantPAC, _CL_Form1CmmtIsLobbyistRegistrantPAC, "Form1CmmtIsLobbyistRegistrantPAC"); }
        return _Form1CmmtIsLobbyistRegistrantPAC;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool CommitteeNameChanged
      {
      get
        {
        if (_CommitteeNameChanged == null) { _CommitteeNameChanged = CreateDescBool(_ID_CommitteeNameChanged, _CL_CommitteeNameChanged, "CommitteeNameChanged"); }
        return _CommitteeNameChanged;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool CommitteeWebsiteChanged
      {
      get
        {
        if (_CommitteeWebsiteChanged == null) { _CommitteeWebsiteChanged = CreateDescBool(_ID_CommitteeWebsiteChanged, _CL_CommitteeWebsiteChanged, "CommitteeWebsiteChanged"); }
        return _CommitteeWebsiteChanged;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool GeneralElection
      {
      get
        {
        if (_GeneralElection == null) { _GeneralElection = CreateDescBool(_ID_GeneralElection, _CL_GeneralElection, "GeneralElection"); }
        return _GeneralElection;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool OutOfState
      {
      get
        {
        if (_OutOfState == null) { _OutOfState = CreateDescBool(_ID_OutOfState, _CL_OutOfState, "OutOfState"); }
        return _OutOfState;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool PdfAttachment
      {
      get
        {
        if (_PdfAttachment == null) { _PdfAttachment = CreateDescBool(_ID_PdfAttachment, _CL_PdfAttachment, "PdfAttachment"); }
        return _PdfAttachment;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool PrimaryElection
      {
      get
        {
        if (_PrimaryElection == null) { _PrimaryElection = CreateDescBool(_ID_PrimaryElection, _CL_PrimaryElection, "PrimaryElection"); }
        return _PrimaryElection;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool RunoffElection
      {
      get
        {
        if (_RunoffElection == null) { _RunoffElection = CreateDescBool(_ID_RunoffElection, _CL_RunoffElection, "RunoffElection"); }
        return _RunoffElection;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool SpecialElection
      {
      get
        {
        if (_SpecialElection == null) { _SpecialElection = CreateDescBool(_ID_SpecialElection, _CL_SpecialElection, "SpecialElection"); }
        return _SpecialElection;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescBool SuppressElection
      {
      get
        {
        if (_SuppressElection == null) { _SuppressElection = CreateDescBool(_ID_SuppressElection, _CL_SuppressElection, "SuppressElection"); }
        return _SuppressElection;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime CycleBeginDate
      {
      get
        {
        if (_CycleBeginDate == null) { _CycleBeginDate = CreateDescDateTime(_ID_CycleBeginDate, _CL_CycleBeginDate, "CycleBeginDate"); }
        return _CycleBeginDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime DateCreate
      {
      get
        {
        if (_DateCreate == null) { _DateCreate = CreateDescDateTime(_ID_DateCreate, _CL_DateCreate, "DateCreate"); }
        return _DateCreate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime DateDue
      {
      get
        {
        if (_DateDue == null) { _DateDue = CreateDescDateTime(_ID_DateDue, _CL_DateDue, "DateDue"); }
        return _DateDue;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime DateEffective
      {
      get
        {
        if (_DateEffective == null) { _DateEffective = CreateDescDateTime(_ID_DateEffective, _CL_DateEffective, "DateEffective"); }
        return _DateEffective;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime DateFiled
      {
      get
        {
        if (_DateFiled == null) { _DateFiled = CreateDescDateTime(_ID_DateFiled, _CL_DateFiled, "DateFiled"); }
        return _DateFiled;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime OutOfStateElectionDate
      {
      get
        {
        if (_OutOfStateElectionDate == null) { _OutOfStateElectionDate = CreateDescDateTime(_ID_OutOfStateElectionDate, _CL_OutOfStateElectionDate, "OutOfStateElectionDate"); }
        return _OutOfStateElectionDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime PeriodEndDate
      {
      get
        {
        if (_PeriodEndDate == null) { _PeriodEndDate = CreateDescDateTime(_ID_PeriodEndDate, _CL_PeriodEndDate, "PeriodEndDate"); }
        return _PeriodEndDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime PeriodStartDate
      {
      get
        {
        if (_PeriodStartDate == null) { _PeriodStartDate = CreateDescDateTime(_ID_PeriodStartDate, _CL_PeriodStartDate, "PeriodStartDate"); }
        return _PeriodStartDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime PostElectionBeginDate
      {
      get
        {
        if (_PostElectionBeginDate == null) { _PostElectionBeginDate = CreateDescDateTime(_ID_PostElectionBeginDate, _CL_PostElectionBeginDate, "PostElectionBeginDate"); }
        return _PostElectionBeginDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime PostElectionEndDate
      {
      get
        {
        if (_PostElectionEndDate == null) { _PostElectionEndDate = CreateDescDateTime(_ID_PostElectionEndDate, _CL_PostElectionEndDate, "PostElectionEndDate"); }
        return _PostElectionEndDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime ReportDate
      {
      get
        {
        if (_ReportDate == null) { _ReportDate = CreateDescDateTime(_ID_ReportDate, _CL_ReportDate, "ReportDate"); }
        return _ReportDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime ReportGenerationTime
      {
      get
        {
        if (_ReportGenerationTime == null) { _ReportGenerationTime = CreateDescDateTime(_ID_ReportGenerationTime, _CL_ReportGenerationTime, "ReportGenerationTime"); _ReportGenerationTime.LargeDateTime = true; }
        return _ReportGenerationTime;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDateTime SignatureDate
      {
      get
        {
        if (_SignatureDate == null) { _SignatureDate = CreateDescDateTime(_ID_SignatureDate, _CL_SignatureDate, "SignatureDate"); }
        return _SignatureDate;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal BalanceJan1
      {
      get
        {
        if (_BalanceJan1 == null) { _BalanceJan1 = CreateDescDecimal(_ID_BalanceJan1, _CL_BalanceJan1, "BalanceJan1", 2); }
        return _BalanceJan1;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal BeginReportCash
      {
      get
        {
        if (_BeginReportCash == null) { _BeginReportCash = CreateDescDecimal(_ID_BeginReportCash, _CL_BeginReportCash, "BeginReportCash", 2); }
        return _BeginReportCash;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal CloseReportCash
      {
      get
        {
        if (_CloseReportCash == null) { _CloseReportCash = CreateDescDecimal(_ID_CloseReportCash, _CL_CloseReportCash, "CloseReportCash", 2); }
        return _CloseReportCash;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal CycleStartBalance
      {
      get
        {
        if (_CycleStartBalance == null) { _CycleStartBalance = CreateDescDecimal(_ID_CycleStartBalance, _CL_CycleStartBalance, "CycleStartBalance", 2); }
        return _CycleStartBalance;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal FECContributionItemizedLevel
      {
      get
        {
        if (_FECContributionItemizedLevel == null) { _FECContributionItemizedLevel = CreateDescDecimal(_ID_FECContributionItemizedLevel, _CL_FECContributionItemizedLevel, "FECContributionItemizedLevel", 2); }
        return _FECContributionItemizedLevel;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal FECExpenseItemizedLevel
      {
      get
        {
        if (_FECExpenseItemizedLevel == null) { _FECExpenseItemizedLevel = CreateDescDecimal(_ID_FECExpenseItemizedLevel, _CL_FECExpenseItemizedLevel, "FECExpenseItemizedLevel", 2); }
        return _FECExpenseItemizedLevel;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal ReportCycleContribINDi
      {
      get
        {
        if (_ReportCycleContribINDi == null) { _ReportCycleContribINDi = CreateDescDecimal(_ID_ReportCycleContribINDi, _CL_ReportCycleContribINDi, "ReportCycleContribINDi", 2); }
        return _ReportCycleContribINDi;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal ReportCycleContribINDun
      {
      get
        {
        if (_ReportCycleContribINDun == null) { _ReportCycleContribINDun = CreateDescDecimal(_ID_ReportCycleContribINDun, _CL_ReportCycleContribINDun, "ReportCycleContribINDun", 2); }
        return _ReportCycleContribINDun;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal ReportDisbursements
      {
      get
        {
        if (_ReportDisbursements == null) { _ReportDisbursements = CreateDescDecimal(_ID_ReportDisbursements, _CL_ReportDisbursements, "ReportDisbursements", 2); }
        return _ReportDisbursements;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal ReportReciepts
      {
      get
        {
        if (_ReportReciepts == null) { _ReportReciepts = CreateDescDecimal(_ID_ReportReciepts, _CL_ReportReciepts, "ReportReciepts", 2); }
        return _ReportReciepts;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescDecimal ScheduleH4AllocatedActivCycleToDateLastPer
      {
      get
        {
        if (_ScheduleH4AllocatedActivCycleToDateLastPer == null) { _ScheduleH4AllocatedActivCycleToDateLastPer = CreateDescDecimal(_ID_ScheduleH4AllocatedActivCycleToDateLastPer, _CL_ScheduleH4AllocatedActivCycleToDateLastPer, "ScheduleH4AllocatedActivCycleToDateLastPer", 2); }
        return _ScheduleH4AllocatedActivCycleToDateLastPer;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger AmendmentNumber
      {
      get
        {
        if (_AmendmentNumber == null) { _AmendmentNumber = CreateDescInteger(_ID_AmendmentNumber, _CL_AmendmentNumber, "AmendmentNumber"); }
        return _AmendmentNumber;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger CommitteeId
      {
      get
        {
        if (_CommitteeId == null) { _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId"); }
        return _CommitteeId;
        }
      }

    [ExtCore.ColumnDescriptor]
    [ExtCore.IdentityKey]
    public ExtCore_DescInteger DisclosureReportId
      {
      get
        {
        if (_DisclosureReportId == null) { _DisclosureReportId = CreateDescInteger_Identity(_ID_DisclosureReportId, _CL_DisclosureReportId, "DisclosureReportId"); _DisclosureReportId.RegisterLink(); }
        return _DisclosureReportId;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger ElectionId
      {
      get
        {
        if (_ElectionId == null) { _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId"); }
        return _ElectionId;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger ErrorLevel
      {
      get
        {
        if (_ErrorLevel == null) { _ErrorLevel = CreateDescInteger(_ID_ErrorLevel, _CL_ErrorLevel, "ErrorLevel"); }
        return _ErrorLevel;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger FecFormat
      {
      get
        {
        if (_FecFormat == null) { _FecFormat = CreateDescInteger(_ID_FecFormat, _CL_FecFormat, "FecFormat"); }
        return _FecFormat;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger ReportStatusId
      {
      get
        {
        if (_ReportStatusId == null) { _ReportStatusId = CreateDescInteger(_ID_ReportStatus, _CL_ReportStatus, "ReportStatusId"); _ReportStatusId.NullAllowed = true; } return _ReportStatusId;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_FormText
      {
      get
        {
        if (_LineCount_FormText == null) { _LineCount_FormText = CreateDescInteger(_ID_LineCount_FormText, _CL_LineCount_FormText, "LineCount_FormText"); }
        return _LineCount_FormText;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form1
      {
      get
        {
        if (_LineCount_Form1 == null) { _LineCount_Form1 = CreateDescInteger(_ID_LineCount_Form1, _CL_LineCount_Form1, "LineCount_Form1"); }
        return _LineCount_Form1;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form1S
      {
      get
        {
        if (_LineCount_Form1S == null) { _LineCount_Form1S = CreateDescInteger(_ID_LineCount_Form1S, _CL_LineCount_Form1S, "LineCount_Form1S"); }
        return _LineCount_Form1S;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form2
      {
      get
        {
        if (_LineCount_Form2 == null) { _LineCount_Form2 = CreateDescInteger(_ID_LineCount_Form2, _CL_LineCount_Form2, "LineCount_Form2"); }
        return _LineCount_Form2;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form24
      {
      get
        {
        if (_LineCount_Form24 == null) { _LineCount_Form24 = CreateDescInteger(_ID_LineCount_Form24, _CL_LineCount_Form24, "LineCount_Form24"); }
        return _LineCount_Form24;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form2S
      {
      get
        {
        if (_LineCount_Form2S == null) { _LineCount_Form2S = CreateDescInteger(_ID_LineCount_Form2S, _CL_LineCount_Form2S, "LineCount_Form2S"); }
        return _LineCount_Form2S;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form3
      {
      get
        {
        if (_LineCount_Form3 == null) { _LineCount_Form3 = CreateDescInteger(_ID_LineCount_Form3, _CL_LineCount_Form3, "LineCount_Form3"); }
        return _LineCount_Form3;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form3L
      {
      get
        {
        if (_LineCount_Form3L == null) { _LineCount_Form3L = CreateDescInteger(_ID_LineCount_Form3L, _CL_LineCount_Form3L, "LineCount_Form3L"); }
        return _LineCount_Form3L;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form3P
      {
      get
        {
        if (_LineCount_Form3P == null) { _LineCount_Form3P = CreateDescInteger(_ID_LineCount_Form3P, _CL_LineCount_Form3P, "LineCount_Form3P"); }
        return _LineCount_Form3P;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form3S
      {
      get
        {
        if (_LineCount_Form3S == null) { _LineCount_Form3S = CreateDescInteger(_ID_LineCount_Form3S, _CL_LineCount_Form3S, "LineCount_Form3S"); }
        return _LineCount_Form3S;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form3X
      {
      get
        {
        if (_LineCount_Form3X == null) { _LineCount_Form3X = CreateDescInteger(_ID_LineCount_Form3X, _CL_LineCount_Form3X, "LineCount_Form3X"); }
        return _LineCount_Form3X;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form6
      {
      get
        {
        if (_LineCount_Form6 == null) { _LineCount_Form6 = CreateDescInteger(_ID_LineCount_Form6, _CL_LineCount_Form6, "LineCount_Form6"); }
        return _LineCount_Form6;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form65
      {
      get
        {
        if (_LineCount_Form65 == null) { _LineCount_Form65 = CreateDescInteger(_ID_LineCount_Form65, _CL_LineCount_Form65, "LineCount_Form65"); }
        return _LineCount_Form65;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Form99
      {
      get
        {
        if (_LineCount_Form99 == null) { _LineCount_Form99 = CreateDescInteger(_ID_LineCount_Form99, _CL_LineCount_Form99, "LineCount_Form99"); }
        return _LineCount_Form99;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleA
      {
      get
        {
        if (_LineCount_ScheduleA == null) { _LineCount_ScheduleA = CreateDescInteger(_ID_LineCount_ScheduleA, _CL_LineCount_ScheduleA, "LineCount_ScheduleA"); }
        return _LineCount_ScheduleA;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleB
      {
      get
        {
        if (_LineCount_ScheduleB == null) { _LineCount_ScheduleB = CreateDescInteger(_ID_LineCount_ScheduleB, _CL_LineCount_ScheduleB, "LineCount_ScheduleB"); }
        return _LineCount_ScheduleB;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleC
      {
      get
        {
        if (_LineCount_ScheduleC == null) { _LineCount_ScheduleC = CreateDescInteger(_ID_LineCount_ScheduleC, _CL_LineCount_ScheduleC, "LineCount_ScheduleC"); }
        return _LineCount_ScheduleC;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleC1
      {
      get
        {
        if (_LineCount_ScheduleC1 == null) { _LineCount_ScheduleC1 = CreateDescInteger(_ID_LineCount_ScheduleC1, _CL_LineCount_ScheduleC1, "LineCount_ScheduleC1"); }
        return _LineCount_ScheduleC1;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleC2
      {
      get
        {
        if (_LineCount_ScheduleC2 == null) { _LineCount_ScheduleC2 = CreateDescInteger(_ID_LineCount_ScheduleC2, _CL_LineCount_ScheduleC2, "LineCount_ScheduleC2"); }
        return _LineCount_ScheduleC2;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleD
      {
      get
        {
        if (_LineCount_ScheduleD == null) { _LineCount_ScheduleD = CreateDescInteger(_ID_LineCount_ScheduleD, _CL_LineCount_ScheduleD, "LineCount_ScheduleD"); }
        return _LineCount_ScheduleD;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleE
      {
      get
        {
        if (_LineCount_ScheduleE == null) { _LineCount_ScheduleE = CreateDescInteger(_ID_LineCount_ScheduleE, _CL_LineCount_ScheduleE, "LineCount_ScheduleE"); }
        return _LineCount_ScheduleE;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleH1
      {
      get
        {
        if (_LineCount_ScheduleH1 == null) { _LineCount_ScheduleH1 = CreateDescInteger(_ID_LineCount_ScheduleH1, _CL_LineCount_ScheduleH1, "LineCount_ScheduleH1"); }
        return _LineCount_ScheduleH1;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_ScheduleH4
      {
      get
        {
        if (_LineCount_ScheduleH4 == null) { _LineCount_ScheduleH4 = CreateDescInteger(_ID_LineCount_ScheduleH4, _CL_LineCount_ScheduleH4, "LineCount_ScheduleH4"); }
        return _LineCount_ScheduleH4;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger OriginalDisclosureReportId
      {
      get
        {
        if (_OriginalDisclosureReportId == null) { _OriginalDisclosureReportId = CreateDescInteger(_ID_OriginalDisclosureReportId, _CL_OriginalDisclosureReportId, "OriginalDisclosureReportId"); }
        return _OriginalDisclosureReportId;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger LineCount_Warnings
      {
      get
        {
        if (_LineCount_Warnings == null) { _LineCount_Warnings = CreateDescInteger(_ID_LineCount_Warnings, _CL_LineCount_Warnings, "LineCount_Warnings"); }
        return _LineCount_Warnings;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescInteger TableSection
      {
      get
        {
        if (_TableSection == null) { _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection"); _TableSection.Size = 2; }
        return _TableSection;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString AgencyReportId
      {
      get
        {
        if (_AgencyReportId == null) { _AgencyReportId = CreateDescString(_ID_AgencyReportId, _CL_AgencyReportId, "AgencyReportId", 64000); }
        return _AgencyReportId;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString AmendmentID
      {
      get
        {
        if (_AmendmentID == null) { _AmendmentID = CreateDescString(_ID_AmendmentID, _CL_AmendmentID, "AmendmentID", 255); }
        return _AmendmentID;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString AmendmentNumber_Text
      {
      get
        {
        if (_AmendmentNumber_Text == null) { _AmendmentNumber_Text = CreateDescString(_ID_AmendmentNumber_Text, _CL_AmendmentNumber_Text, "AmendmentNumber_Text", 255); }
        return _AmendmentNumber_Text;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString CommitteeName
      {
      get
        {
        if (_CommitteeName == null) { _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 64000); }
        return _CommitteeName;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString ElectionCode
      {
      get
        {
        if (_ElectionCode == null) { _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 255); }
        return _ElectionCode;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString ElectionName
      {
      get
        {
        if (_ElectionName == null) { _ElectionName = CreateDescString(_ID_ElectionName, _CL_ElectionName, "ElectionName", 255); }
        return _ElectionName;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString FecFileContent
      {
      get
        {
        if (_FecFileContent == null) { _FecFileContent = CreateDescString(_ID_FecFileContent, _CL_FecFileContent, "FecFileContent", 1000000000); }
        return _FecFileContent;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString FecReportId
      {
      get
        {
        if (_FecReportId == null) { _FecReportId = CreateDescString(_ID_FecReportId, _CL_FecReportId, "FecReportId", 11); }
        return _FecReportId;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString FormContent
      {
      get
        {
        if (_FormContent == null) { _FormContent = CreateDescString(_ID_FormContent, _CL_FormContent, "FormContent", 1000000); }
        return _FormContent;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString FormContentType
      {
      get
        {
        if (_FormContentType == null) { _FormContentType = CreateDescString(_ID_FormContentType, _CL_FormContentType, "FormContentType", 255); }
        return _FormContentType;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString OutOfStateText
      {
      get
        {
        if (_OutOfStateText == null) { _OutOfStateText = CreateDescString(_ID_OutOfStateText, _CL_OutOfStateText, "OutOfStateText", 255); }
        return _OutOfStateText;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString ReportType
      {
      get
        {
        if (_ReportType == null) { _ReportType = CreateDescString(_ID_ReportType, _CL_ReportType, "ReportType", 255); }
        return _ReportType;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString ReportTypeCode
      {
      get
        {
        if (_ReportTypeCode == null) { _ReportTypeCode = CreateDescString(_ID_ReportTypeCode, _CL_ReportTypeCode, "ReportTypeCode", 64000); _ReportTypeCode.RegisterLink(); }
        return _ReportTypeCode;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString TextRecordSet
      {
      get
        {
        if (_TextRecordSet == null) { _TextRecordSet = CreateDescString(_ID_TextRecordSet, _CL_TextRecordSet, "TextRecordSet", 64000); }
        return _TextRecordSet;
        }
      }

    [ExtCore.ColumnDescriptor]
    public ExtCore_DescString ValidationResults
      {
      get
        {
        if (_ValidationResults == null) { _ValidationResults = CreateDescString(_ID_ValidationResults, _CL_ValidationResults, "ValidationResults", 10000000); }
        return _ValidationResults;
        }
      }

    //Instance variables for Joins
    public TrlCore_SqlTable_Election SqlElection { get; set; }
    public TrlCore_SqlTable_FecReportStatus SqlFecReportStatus { get; set; }

    public TrlCore_SqlTable_FEC_Disclosure_Report(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_FEC_Disclosure_Report(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_FEC_Disclosure_Report(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_FEC_Disclosure_Report(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    /// <summary>Copies the static (resumable) properties of the source to the object</summary>
    public void CopyAmendmentData(TrlCore_SqlTable_FEC_Disclosure_Report sqlSource)
      {
      ReportTypeCode.Text=sqlSource.ReportTypeCode.Text;
      PeriodStartDate.Data=sqlSource.PeriodStartDate.Data; PeriodEndDate.Data=sqlSource.PeriodEndDate.Data;
      AddressChanged.Data=sqlSource.AddressChanged.Data;
      BeginReportCash.Data=sqlSource.BeginReportCash.Data;
      CycleStartBalance.Data=sqlSource.CycleStartBalance.Data;
      ElectionId.Data=sqlSource.ElectionId.Data;
      OutOfState.Data=sqlSource.OutOfState.Data;
      OutOfStateText.Text=sqlSource.OutOfStateText.Text;
      OutOfStateElectionDate.Data=sqlSource.OutOfStateElectionDate.Data;
      PrimaryElection.Data=sqlSource.PrimaryElection.Data;
      GeneralElection.Data=sqlSource.GeneralElection.Data;
      SpecialElection.Data=sqlSource.SpecialElection.Data;
      RunoffElection.Data=sqlSource.RunoffElection.Data;
      ScheduleH4AllocatedActivCycleToDateLastPer.Data=sqlSource.ScheduleH4AllocatedActivCycleToDateLastPer.Data;
      TextRecordSet.Text=sqlSource.TextRecordSet.Text;
      }

    public override void Correct(ExtCore_SqlConn sqlconn)
      {
      TrlCore_SqlTable_FEC_Disclosure_Report sqlreport=new TrlCore_SqlTable_FEC_Disclosure_Report(context,(ExtCore_SqlDatabase)sqldatabase,true);
      sqlreport.DeleteTrigger_Update(sqlconn);
      try
        {

        sqlreport.SqlLoad(sqlconn);
        for (int intRow=0; intRow<((DataTable)sqlreport.dtable).Rows.Count; intRow++)
          {
          sqlreport.GetData(intRow);
          bool flgUpdate;

          // **** Correct cover page numbers, from form 3 or 3x as approriate

          FecFormatEnum fecformat=(FecFormatEnum)sqlreport.FecFormat.Data;
          if (fecformat==FecFormatEnum.Version_6_4||(FecFormatEnum.Version_8_0<=fecformat&&fecformat<=FecFormatEnum.Version_8_5))
            {
            // copy remaining cash balance from form 3
            flgUpdate=false;
            TrlCore_SqlTable_FEC_Form3 sqlFEC_Form3=new TrlCore_SqlTable_FEC_Form3(context,(ExtCore_SqlDatabase)sqldatabase,true);
            sqlFEC_Form3.AltWhere(sqlFEC_Form3.FM3_RptId, "=",sqlreport.DisclosureReportId.Data);
            if (sqlFEC_Form3.SqlReadConditional(sqlconn)==0)
              {
              sqlreport.BeginReportCash.AssignIfDifferent(sqlFEC_Form3.Line23_BeginningCashBalance, ref flgUpdate);
              sqlreport.ReportReciepts.AssignIfDifferent(sqlFEC_Form3.Line24_Receipts, ref flgUpdate);
              sqlreport.ReportDisbursements.AssignIfDifferent(sqlFEC_Form3.Line26_Disbursements, ref flgUpdate);
              sqlreport.CloseReportCash.AssignIfDifferent(sqlFEC_Form3.Line27_EndingCashBalance, ref flgUpdate);
              }
            TrlCore_SqlTable_FEC_Form3X sqlFEC_Form3X=new TrlCore_SqlTable_FEC_Form3X(context,(ExtCore_SqlDatabase)sqldatabase,true);
            sqlFEC_Form3X.AltWhere(sqlFEC_Form3X.F3X_RptId, "=",sqlreport.DisclosureReportId.Data);
            if (sqlFEC_Form3X.SqlReadConditional(sqlconn)==0)
              {
              sqlreport.BeginReportCash.AssignIfDifferent(sqlFEC_Form3X.Line06b_ColA_BeginningCashBalance, ref flgUpdate);
              sqlreport.ReportReciepts.AssignIfDifferent(sqlFEC_Form3X.Line06c_ColA_TotalReceipts, ref flgUpdate);
              sqlreport.ReportDisbursements.AssignIfDifferent(sqlFEC_Form3X.Line07_ColA_TotalDisbursements, ref flgUpdate);
              sqlreport.CloseReportCash.AssignIfDifferent(sqlFEC_Form3X.Line08_ColA_EndingCashBalance, ref flgUpdate);
              }
            if (flgUpdate) { sqlreport.SqlUpdate(sqlconn,(long)sqlreport.DisclosureReportId.Data); }
            }
          }
        }
      finally
        { sqlreport.CreateTrigger_Update(sqlconn); }

      }


    /// <summary>Constraints to avoid dangling data. No contraint is needed for Report Type Code because it isn't an integer.</summary>
    public override void DefineConstraints()
      {
      /* Election Id */ base.DefineConstraint_Foreign(ElectionId,"TB010656","CL010653");
      /* Fec_Format=Id */ base.DefineConstraint_Foreign(FecFormat,"TB057805","CL057806");
      /* Report_StatusId */ base.DefineConstraint_Foreign(ReportStatusId, "TB057760", "CL057758");
      }

    /// <summary>Create an extension of the table object </summary>
    /// <remarks>Extensions add objects and methods to a standard table.
    /// Using the extension reduces recompilation of the standard object
    /// and its references in the rest of the application.
    /// </remarks>
    public override void CreateTableExtension()
      {
      if (_TableExtension == null)
        { context.@global.TableExtensions.GetInstance_FEC_Disclosure_Report(this); }
      }

    /// <summary>Returns the highest disclosure report which has been filed amending the filing with the specified FEC report id</summary>
    public int FindLastFiledAmendment(ExtCore_SqlConn sqlconn,string strOriginalFecReportId)
      {
      AltWhere(AmendmentID, "=", strOriginalFecReportId);
      AltWhereAnd(ReportStatusId, "=", (int)FecReportStatus.Filed);
      SetOrder(AmendmentNumber, ExtCore_SqlStatement.SQL_ORDERBY_DESC);
      strTop="1";
      SqlLoad(sqlconn);
      if (((DataTable)dtable).Rows.Count==0) { return 0; }
      GetData(0);
      return DisclosureReportId.Data;
      }

    /// <summary>Returns the highest disclosure report which NOT been filed amending the filing with the specified FEC report id</summary>
    public int FindNeverFiledAmendment(ExtCore_SqlConn sqlconn, string strOriginalFecReportId)
      {
      AltWhere(AmendmentID, "=", strOriginalFecReportId);
      AltWhereAnd(ReportStatusId, "<>", (int)FecReportStatus.Filed);
      SetOrder(AmendmentNumber, ExtCore_SqlStatement.SQL_ORDERBY_DESC);
      strTop = "1";
      SqlLoad(sqlconn);
      if (((DataTable)dtable).Rows.Count == 0) { return 0; }
      GetData(0);
      return DisclosureReportId.Data;
      }

    /// <summary>Auto update from table definition</summary>
    [ExtCore.AutoUpdateAttribute]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
      }

    /// <summary>Returns true if the disclosure report is the last filed amendment </summary>
    public bool IsLastFiledAmendment()
      {
      if (AmendmentID.Text=="") { throw new ExtCore_Exception("This routine assumes this record is an amendment"); }
      TrlCore_SqlTable_FEC_Disclosure_Report sqlreport=new TrlCore_SqlTable_FEC_Disclosure_Report(context);
      sqlreport.SelectColumn(sqlreport.DisclosureReportId);
      sqlreport.AltWhere(sqlreport.AmendmentID,"=",AmendmentID.Text);
      sqlreport.AltWhereAnd(sqlreport.ReportStatusId, "=", (int)FecReportStatus.Filed);
      sqlreport.SetOrder(sqlreport.AmendmentNumber, ExtCore_SqlStatement.SQL_ORDERBY_DESC);
      sqlreport.SqlLoad();
      if (((DataTable)sqlreport.dtable).Rows.Count==0)
        {
        throw new ExtCore_Exception("This routine should have found the current record if nothing else");
        }
      sqlreport.GetData(0);
      if (sqlreport.DisclosureReportId.Data==DisclosureReportId.Data) { return true; }
      return false;
      }

    /// <summary>Returns a flag indicating whether the current FEC report id is valid (does no SQL).</summary>
    public bool IsValidFecReportId()
      {
      if(FecReportId.Text.Length!=11) { return false; }
      if(!FecReportId.Text.StartsWith("FEC-")) { return false; }
      ExtCore_Int32.Parse(context, FecReportId.Text.Substring(4), out bool flgError);
      if (flgError) { return false; }
      return true; }

    /// <summary>Returns a flag indicating whether the FEC Report Id is valid (does no SQL).</summary>
    public static bool IsValidFecReportId(TrlCore_Context context, string strFecReportId)
      {
      if (strFecReportId.Length != 11) { return false; }
      if (!strFecReportId.StartsWith("FEC-")) { return false; }
      ExtCore_Int32.Parse(context, strFecReportId.Substring(4), out bool flgError);
      if (flgError) { return false; }
      return true;
      }

    /// <summary>Define a join to the Election Table</summary>
    /// <returns>Returns a new object representing the table (return value may be ignored)</returns>
    /// <remarks>Call before SqlInitialize and before any DescObj functions which must reference the table</remarks>
    public TrlCore_SqlTable_Election Join_Election()
      {
      if (SqlElection!=null) { throw new ExtCore_Exception("redundant join request"); }
      SqlElection=new TrlCore_SqlTable_Election(context);
      Join(SqlElection,ElectionId,SqlElection.ElectionId);
      return SqlElection;
      }

    /// <summary>Define a join to the Fec Report Status Table</summary>
    /// <returns>Returns a new object representing the table (return value may be ignored)</returns>
    /// <remarks>Call before SqlInitialize and before any DescObj functions which must reference the table</remarks>
    public TrlCore_SqlTable_FecReportStatus JoinOuter_FecReportStatus()
      {
      if (SqlFecReportStatus != null) { throw new ExtCore_Exception("redundant join request"); }
      SqlFecReportStatus = new TrlCore_SqlTable_FecReportStatus(context);
      JoinOuter(SqlFecReportStatus, ReportStatusId, SqlFecReportStatus.ReportStatusId);
      return SqlFecReportStatus;
      }


    /// <summary>Register a foreign key reference to a related table that is protected against dangling data</summary>
    [ExtCore.AutoUpdateAttribute]
    public override void RegisterTableReferences()
      {
      }

    public void SelectColumnsForCreatingAmendment()
      {
      base.SelectColumn(DisclosureReportId);
        {
        base.SelectColumn(ReportTypeCode); base.SelectColumn(PeriodStartDate); base.SelectColumn(PeriodEndDate); base.SelectColumn(FecReportId);
        base.SelectColumn(AmendedReport); base.SelectColumn(AmendmentID);
        base.SelectColumn(AmendmentNumber); base.SelectColumn(AmendmentNumber_Text);
        base.SelectColumn(AddressChanged); base.SelectColumn(BeginReportCash); base.SelectColumn(CycleStartBalance);
        base.SelectColumn(ElectionId); base.SelectColumn(OutOfState); base.SelectColumn(OutOfStateText); base.SelectColumn(OutOfStateElectionDate);
        base.SelectColumn(PrimaryElection); base.SelectColumn(GeneralElection); base.SelectColumn(SpecialElection); base.SelectColumn(RunoffElection);
        base.SelectColumn(ScheduleH4AllocatedActivCycleToDateLastPer);
        base.SelectColumn(SignatureDate); base.SelectColumn(TextRecordSet);
        }
      }

    /// <summary>Set a default order for the Select Load Operation</summary>
    /// <remarks>This function is used when order is significant (typically a subsequent SqlReadNext) to ensure a certain order for the output data.</remarks>
    public override void SetDefaultOrder()
      {
      base.SetOrder(DisclosureReportId); // table primary key
      }

    /// <summary>Initialize the table with its name, primary key, etc.</summary>
    public override void SetTableInfo()
      {
      TableName="TB010713";   // table variable name
      TableId=10713;          // table variable ID
      ViewName="viewFECDisclosureReport";  // view variable name
      DisplayName="FEC Disclosure Report";  // human readable name
      SymbolicName="FECDisclosureReport"; // no blanks, usually matches table name			
      TriggersSupplied=true;
      ApplicationModes.AddIfNeeded(43957);
      ApplicationModes.AddIfNeeded(44182);
      SqlInitialize();        // initialize the context for storing data
      }

    /// <summary>A function to trace stack frames - for use by the developer only</summary>
    public void StackTracer()
      {
      var stackTrace=new System.Diagnostics.StackTrace(true); // determine the call path
      string strStackFrame="";
      foreach(System.Diagnostics.StackFrame frame in stackTrace.GetFrames()) { strStackFrame+=frame?.ToString(); }
      ExtCore_Console.WriteLine(context, strStackFrame);
      }

    }
  }
