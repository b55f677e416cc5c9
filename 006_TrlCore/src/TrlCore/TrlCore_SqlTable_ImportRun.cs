#pragma warning disable 1591


namespace TrlCore
{

/// <summary>
/// Class <c>TrlCore_SqlTable_ImportRun</c> models the sys SqlTable ImportRun.
/// </summary>
[ExtCore.AutoUpdate]
[ExtCore.SqlTable]
public class TrlCore_SqlTable_ImportRun: TrlCore_SqlTable
{
/// <summary>
/// Every descriptor field stays null until its property is first read. Code inside this class
/// should go through the property, not the field, to avoid seeing null.
/// </summary>
protected ExtCore.ExtCore_DescBool _Addr1_DefaultDisplay;
protected ExtCore.ExtCore_DescBool _Addr1_Mailing;
protected ExtCore.ExtCore_DescBool _Addr1_MainHome;
protected ExtCore.ExtCore_DescBool _Addr1_MainWork;
protected ExtCore.ExtCore_DescBool _Addr1_OtherHome;
protected ExtCore.ExtCore_DescBool _Addr1_OtherWork;
protected ExtCore.ExtCore_DescBool _Addr1_Registration;
protected ExtCore.ExtCore_DescBool _Addr2_DefaultDisplay;
protected ExtCore.ExtCore_DescBool _Addr2_Mailing;
protected ExtCore.ExtCore_DescBool _Addr2_MainHome;
protected ExtCore.ExtCore_DescBool _Addr2_MainWork;
protected ExtCore.ExtCore_DescBool _Addr2_OtherHome;
protected ExtCore.ExtCore_DescBool _Addr2_OtherWork;
protected ExtCore.ExtCore_DescBool _Addr2_Registration;
protected ExtCore.ExtCore_DescBool _BulkLoadMode;
protected ExtCore.ExtCore_DescBool _DistinctValuesOnly;
protected ExtCore.ExtCore_DescBool _MergeDuringImport;
protected ExtCore.ExtCore_DescBool _TwoPartySpecial_OnlyUpdate;
protected ExtCore.ExtCore_DescBool _UseColumnNameInLogArray;
/// <summary>
/// Each column has a numeric id and a column name built as "CL" plus the id padded to six digits.
/// For example, 55318 becomes "CL055318". The two constants of a pair must change together, and ids
/// are not in declaration order (TwoPartySpecial_OnlyUpdate uses 56317).
/// </summary>
public const int _ID_Addr1_DefaultDisplay = 55318;
public const string _CL_Addr1_DefaultDisplay = "CL055318";
public const int _ID_Addr1_Mailing = 55319;
public const string _CL_Addr1_Mailing = "CL055319";
public const int _ID_Addr1_MainHome = 55320;
public const string _CL_Addr1_MainHome = "CL055320";
public const int _ID_Addr1_MainWork = 55321;
public const string _CL_Addr1_MainWork = "CL055321";
public const int _ID_Addr1_OtherHome = 55322;
public const string _CL_Addr1_OtherHome = "CL055322";
public const int _ID_Addr1_OtherWork = 55323;
public const string _CL_Addr1_OtherWork = "CL055323";
public const int _ID_Addr1_Registration = 55324;
public const string _CL_Addr1_Registration = "CL055324";
public const int _ID_Addr2_DefaultDisplay = 55325;
public const string _CL_Addr2_DefaultDisplay = "CL055325";
public const int _ID_Addr2_Mailing = 55326;
public const string _CL_Addr2_Mailing = "CL055326";
public const int _ID_Addr2_MainHome = 55327;
public const string _CL_Addr2_MainHome = "CL055327";
public const int _ID_Addr2_MainWork = 55328;
public const string _CL_Addr2_MainWork = "CL055328";
public const int _ID_Addr2_OtherHome = 55329;
public const string _CL_Addr2_OtherHome = "CL055329";
public const int _ID_Addr2_OtherWork = 55330;
public const string _CL_Addr2_OtherWork = "CL055330";
public const int _ID_Addr2_Registration = 55331;
public const string _CL_Addr2_Registration = "CL055331";
public const int _ID_BulkLoadMode = 55332;
public const string _CL_BulkLoadMode = "CL055332";
public const int _ID_DistinctValuesOnly = 55333;
public const string _CL_DistinctValuesOnly = "CL055333";
public const int _ID_MergeDuringImport = 55334;
public const string _CL_MergeDuringImport = "CL055334";
public const int _ID_TwoPartySpecial_OnlyUpdate = 56317;
public const string _CL_TwoPartySpecial_OnlyUpdate = "CL056317";
public const int _ID_UseColumnNameInLogArray = 55335;
public const string _CL_UseColumnNameInLogArray = "CL055335";
protected ExtCore.ExtCore_DescDateTime _DateJobQueued;
protected ExtCore.ExtCore_DescDateTime _DateProcessingCompleted;
protected ExtCore.ExtCore_DescDateTime _DateProcessingStarted;
protected ExtCore.ExtCore_DescDecimal _LinesPerSecond;
protected ExtCore.ExtCore_DescInteger _Addr1_AddressType;
protected ExtCore.ExtCore_DescInteger _Addr2_AddressType;
protected ExtCore.ExtCore_DescInteger _ImportJobId;
protected ExtCore.ExtCore_DescInteger _ImportRunId;
protected ExtCore.ExtCore_DescInteger _ImportRunNumber;
protected ExtCore.ExtCore_DescInteger _ImportRunRequestId;
protected ExtCore.ExtCore_DescInteger _ImportRunStatusId;
protected ExtCore.ExtCore_DescInteger _ImportTypeId;
protected ExtCore.ExtCore_DescInteger _LinesInRun;
protected ExtCore.ExtCore_DescInteger _LinesImported;
protected ExtCore.ExtCore_DescInteger _LinesRejected;
protected ExtCore.ExtCore_DescInteger _LinesSkipped;
protected ExtCore.ExtCore_DescInteger _MergePrecisionLevel;
protected ExtCore.ExtCore_DescInteger _NumberColumns;
protected ExtCore.ExtCore_DescInteger _SourceAttributeId;
protected ExtCore.ExtCore_DescInteger _SubmittedByUserId;
public const int _ID_Addr1_AddressType = 55336;
public const string _CL_Addr1_AddressType = "CL055336";
public const int _ID_Addr2_AddressType = 55337;
public const string _CL_Addr2_AddressType = "CL055337";
public const int _ID_ImportRunNumber = 55299;
public const string _CL_ImportRunNumber = "CL055299";
public const int _ID_ImportRunRequestId = 55305;
public const string _CL_ImportRunRequestId = "CL055305";
public const int _ID_ImportRunStatusId = 55297;
public const string _CL_ImportRunStatusId = "CL055297";
public const int _ID_ImportTypeId = 55340;
public const string _CL_ImportTypeId = "CL055340";
public const int _ID_MergePrecisionLevel = 55338;
public const string _CL_MergePrecisionLevel = "CL055338";
public const int _ID_NumberColumns = 56347;
public const string _CL_NumberColumns = "CL056347";
public const int _ID_SourceAttributeId = 55339;
public const string _CL_SourceAttributeId = "CL055339";
public const int _ID_SubmittedByUserId = 55341;
public const string _CL_SubmittedByUserId = "CL055341";
protected ExtCore.ExtCore_DescString _MapDefinition;
public const int _ID_DateJobQueued = 54275;
public const int _ID_DateProcessingCompleted = 54156;
public const int _ID_DateProcessingStarted = 54155;
public const int _ID_ImportJobId = 54151;
public const int _ID_ImportRunId = 54150;
public const int _ID_LinesInRun = 54152;
public const int _ID_LinesImported = 54153;
public const int _ID_LinesPerSecond = 55309;
public const int _ID_LinesRejected = 54154;
public const int _ID_LinesSkipped = 54161;
public const int _ID_MapDefinition = 54174;
public const string _CL_DateJobQueued = "CL054275";
public const string _CL_DateProcessingCompleted = "CL054156";
public const string _CL_DateProcessingStarted = "CL054155";
public const string _CL_ImportJobId = "CL054151";
public const string _CL_ImportRunId = "CL054150";
public const string _CL_LinesInRun = "CL054152";
public const string _CL_LinesImported = "CL054153";
public const string _CL_LinesPerSecond = "CL055309";
public const string _CL_LinesRejected = "CL054154";
public const string _CL_LinesSkipped = "CL054161";
public const string _CL_MapDefinition = "CL054174";

/// <summary>
/// Read-only property <c>context</c> gets the application context (overridden). 
/// </summary>
public new TrlCore_Context context { 
// This hides the base member only to return it with the TrlCore_Context type. No separate context
// is kept here.
get {
	return base.context;
}
}

/// <summary>
/// Readable overridden property <c>StaticData</c> gets the TrlCore_SqlTable_ImportRun static data.
/// </summary>
public override ExtCore.ExtCore_SqlTableStaticData StaticData
{
// _StaticData is static readonly, so one instance is shared by every TrlCore_SqlTable_ImportRun
// object rather than held per row or per query.
get {
	return _StaticData; 
   }
}

/// <summary>
/// Read-only property <c>Addr1_DefaultDisplay</c> gets the associated ExtCore_DescBool.
/// Boolean Default Display.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_DefaultDisplay {
       get {
		// The descriptor is created on first access and cached, so every later read of the
		// property returns the same object for this instance.
		if (_Addr1_DefaultDisplay == null) {
		    _Addr1_DefaultDisplay = CreateDescBool(_ID_Addr1_DefaultDisplay, _CL_Addr1_DefaultDisplay, "Addr1_DefaultDisplay");
		}
		return _Addr1_DefaultDisplay;
       }
}


/// <summary>
/// Read-only property <c>Addr1_Mailing</c> gets the associated ExtCore_DescBool.
/// Boolean Mail Address.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_Mailing {
       get {
		if (_Addr1_Mailing == null) {
		    _Addr1_Mailing = CreateDescBool(_ID_Addr1_Mailing, _CL_Addr1_Mailing, "Addr1_Mailing");
		}
		return _Addr1_Mailing;
       }
}


/// <summary>
/// Read-only property <c>Addr1_MainHome</c> gets the associated ExtCore_DescBool.
/// Boolean Home.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_MainHome {
       get {
		if (_Addr1_MainHome == null) {
		    _Addr1_MainHome = CreateDescBool(_ID_Addr1_MainHome, _CL_Addr1_MainHome, "Addr1_MainHome");
		}
		return _Addr1_MainHome;
       }
}


/// <summary>
/// Read-only property <c>Addr1_MainWork</c> gets the associated ExtCore_DescBool.
/// Boolean Work.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_MainWork {
       get {
		if (_Addr1_MainWork == null) {
		    _Addr1_MainWork = CreateDescBool(_ID_Addr1_MainWork, _CL_Addr1_MainWork, "Addr1_MainWork");
		}
		return _Addr1_MainWork;
       }
}


/// <summary>
/// Read-only property <c>Addr1_OtherHome</c> gets the associated ExtCore_DescBool.
/// Boolean Other home.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_OtherHome {
       get {
		if (_Addr1_OtherHome == null) {
		    _Addr1_OtherHome = CreateDescBool(_ID_Addr1_OtherHome, _CL_Addr1_OtherHome, "Addr1_OtherHome");
		}
		return _Addr1_OtherHome;
       }
}


/// <summary>
/// Read-only property <c>Addr1_OtherWork</c> gets the associated ExtCore_DescBool.
/// Boolean Other Work.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_OtherWork {
       get {
		if (_Addr1_OtherWork == null) {
		    _Addr1_OtherWork = CreateDescBool(_ID_Addr1_OtherWork, _CL_Addr1_OtherWork, "Addr1_OtherWork");
		}
		return _Addr1_OtherWork;
       }
}


/// <summary>
/// Read-only property <c>Addr1_Registration</c> gets the associated ExtCore_DescBool.
/// Boolean  Registration.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr1_Registration {
       get {
		if (_Addr1_Registration == null) {
		    _Addr1_Registration = CreateDescBool(_ID_Addr1_Registration, _CL_Addr1_Registration, "Addr1_Registration");
		}
		return _Addr1_Registration;
       }
}


/// <summary>
/// Read-only property <c>Addr2_DefaultDisplay</c> gets the associated ExtCore_DescBool.
/// Boolean Default Display.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_DefaultDisplay {
       get {
		if (_Addr2_DefaultDisplay == null) {
		    _Addr2_DefaultDisplay = CreateDescBool(_ID_Addr2_DefaultDisplay, _CL_Addr2_DefaultDisplay, "Addr2_DefaultDisplay");
		}
		return _Addr2_DefaultDisplay;
       }
}


/// <summary>
/// Read-only property <c>Addr2_Mailing</c> gets the associated ExtCore_DescBool.
/// Boolean Mail Address.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_Mailing {
       get {
		if (_Addr2_Mailing == null) {
		    _Addr2_Mailing = CreateDescBool(_ID_Addr2_Mailing, _CL_Addr2_Mailing, "Addr2_Mailing");
		}
		return _Addr2_Mailing;
       }
}


/// <summary>
/// Read-only property <c>Addr2_MainHome</c> gets the associated ExtCore_DescBool.
/// Boolean Home.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_MainHome {
       get {
		if (_Addr2_MainHome == null) {
		    _Addr2_MainHome = CreateDescBool(_ID_Addr2_MainHome, _CL_Addr2_MainHome, "Addr2_MainHome");
		}
		return _Addr2_MainHome;
       }
}


/// <summary>
/// Read-only property <c>Addr2_MainWork</c> gets the associated ExtCore_DescBool.
/// Boolean Work.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_MainWork {
       get {
		if (_Addr2_MainWork == null) {
		    _Addr2_MainWork = CreateDescBool(_ID_Addr2_MainWork, _CL_Addr2_MainWork, "Addr2_MainWork");
		}
		return _Addr2_MainWork;
       }
}


/// <summary>
/// Read-only property <c>Addr2_OtherHome</c> gets the associated ExtCore_DescBool.
/// Boolean Other home.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_OtherHome {
       get {
		if (_Addr2_OtherHome == null) {
		    _Addr2_OtherHome = CreateDescBool(_ID_Addr2_OtherHome, _CL_Addr2_OtherHome, "Addr2_OtherHome");
		}
		return _Addr2_OtherHome;
       }
}


/// <summary>
/// Read-only property <c>Addr2_OtherWork</c> gets the associated ExtCore_DescBool.
/// Boolean Other work.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_OtherWork {
       get {
		if (_Addr2_OtherWork == null) {
		    _Addr2_OtherWork = CreateDescBool(_ID_Addr2_OtherWork, _CL_Addr2_OtherWork, "Addr2_OtherWork");
		}
		return _Addr2_OtherWork;
       }
}


/// <summary>
/// Read-only property <c>Addr2_Registration</c> gets the associated ExtCore_DescBool.
/// Boolean Registration.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool Addr2_Registration {
       get {
		if (_Addr2_Registration == null) {
		    _Addr2_Registration = CreateDescBool(_ID_Addr2_Registration, _CL_Addr2_Registration, "Addr2_Registration");
		}
		return _Addr2_Registration;
       }
}


/// <summary>
/// Read-only property <c>BulkLoadMode</c> gets the associated ExtCore_DescBool.
/// Boolean Bulk Load Mode.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool BulkLoadMode {
       get {
		if (_BulkLoadMode == null) {
		    _BulkLoadMode = CreateDescBool(_ID_BulkLoadMode, _CL_BulkLoadMode, "BulkLoadMode");
		}
		return _BulkLoadMode;
       }
}


/// <summary>
/// Read-only property <c>DistinctValuesOnly</c> gets the associated ExtCore_DescBool.
/// Boolean Distinct Values Only.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool DistinctValuesOnly {
       get {
		if (_DistinctValuesOnly == null) {
		    _DistinctValuesOnly = CreateDescBool(_ID_DistinctValuesOnly, _CL_DistinctValuesOnly, "DistinctValuesOnly");
		}
		return _DistinctValuesOnly;
       }
}


/// <summary>
/// Read-only property <c>MergeDuringImport</c> gets the associated ExtCore_DescBool.
/// Boolean Merge During Import.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool MergeDuringImport {
       get {
		if (_MergeDuringImport == null) {
		    _MergeDuringImport = CreateDescBool(_ID_MergeDuringImport, _CL_MergeDuringImport, "MergeDuringImport");
		}
		return _MergeDuringImport;
       }
}


/// <summary>
/// Read-only property <c>TwoPartySpecial_OnlyUpdate</c> gets the associated ExtCore_DescBool.
/// Boolean Update Only.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool TwoPartySpecial_OnlyUpdate {
       get {
		if (_TwoPartySpecial_OnlyUpdate == null) {
		    _TwoPartySpecial_OnlyUpdate = CreateDescBool(_ID_TwoPartySpecial_OnlyUpdate, _CL_TwoPartySpecial_OnlyUpdate, "TwoPartySpecial_OnlyUpdate");
		}
		return _TwoPartySpecial_OnlyUpdate;
       }
}


/// <summary>
/// Read-only property <c>UseColumnNameInLogArray</c> gets the associated ExtCore_DescBool.
/// Boolean Use Column Name In Log Array.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescBool UseColumnNameInLogArray {
       get {
		if (_UseColumnNameInLogArray == null) {
		    _UseColumnNameInLogArray = CreateDescBool(_ID_UseColumnNameInLogArray, _CL_UseColumnNameInLogArray, "UseColumnNameInLogArray");
		}
		return _UseColumnNameInLogArray;
       }
}


/// <summary>
/// Read-only property <c>DateJobQueued</c> gets the associated ExtCore_DescDateTime.
/// DateTime Date Job Queued
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescDateTime DateJobQueued {
       get {
		if (_DateJobQueued == null) {
		    _DateJobQueued = CreateDescDateTime(_ID_DateJobQueued, _CL_DateJobQueued, "DateJobQueued");
		    // The three run timestamps all set LargeDateTime at creation. A new date column added
		    // beside them would need the same line to behave alike.
		    _DateJobQueued.LargeDateTime = true;
		}
		return _DateJobQueued;
       }
}


/// <summary>
/// Read-only property <c>DateProcessingCompleted</c> gets the associated ExtCore_DescDateTime.
/// DateTime Date Job Completed.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescDateTime DateProcessingCompleted {
       get {
		if (_DateProcessingCompleted == null) {
		    _DateProcessingCompleted = CreateDescDateTime(_ID_DateProcessingCompleted, _CL_DateProcessingCompleted, "DateProcessingCompleted");
		    _DateProcessingCompleted.LargeDateTime = true;
		}
		return _DateProcessingCompleted;
       }
}


/// <summary>
/// Read-only property <c>DateProcessingStarted</c> gets the associated ExtCore_DescDateTime.
/// DateTime Date Job Started.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescDateTime DateProcessingStarted {
       get {
		if (_DateProcessingStarted == null) {
		    _DateProcessingStarted = CreateDescDateTime(_ID_DateProcessingStarted, _CL_DateProcessingStarted, "DateProcessingStarted");
		    _DateProcessingStarted.LargeDateTime = true;
		}
		return _DateProcessingStarted;
       }
}


/// <summary>
/// Read-only property <c>LinesPerSecond</c> gets the associated ExtCore_DescDecimal.
/// Decimal Lines Per Second
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescDecimal LinesPerSecond {
       get {
		if (_LinesPerSecond == null) {
		    _LinesPerSecond = CreateDescDecimal(_ID_LinesPerSecond, _CL_LinesPerSecond, "LinesPerSecond", 2);
		}
		return _LinesPerSecond;
       }
}


/// <summary>
/// Read-only property <c>Addr1_AddressType</c> gets the associated ExtCore_DescInteger.
/// Integer Address Type.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger Addr1_AddressType {
       get {
		if (_Addr1_AddressType == null) {
		    _Addr1_AddressType = CreateDescInteger(_ID_Addr1_AddressType, _CL_Addr1_AddressType, "Addr1_AddressType");
		}
		return _Addr1_AddressType;
       }
}


/// <summary>
/// Read-only property <c>Addr2_AddressType</c> gets the associated ExtCore_DescInteger.
/// Integer Address Type.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger Addr2_AddressType {
       get {
		if (_Addr2_AddressType == null) {
		    _Addr2_AddressType = CreateDescInteger(_ID_Addr2_AddressType, _CL_Addr2_AddressType, "Addr2_AddressType");
		}
		return _Addr2_AddressType;
       }
}


/// <summary>
/// Read-only property <c>ImportJobId</c> gets the associated ExtCore_DescInteger.
/// Integer Import File Id.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger ImportJobId {
       get {
		if (_ImportJobId == null) {
		    _ImportJobId = CreateDescInteger(_ID_ImportJobId, _CL_ImportJobId, "ImportJobId");
		}
		return _ImportJobId;
       }
}


/// <summary>
/// Read-only property <c>ImportRunId</c> gets the associated ExtCore_DescInteger.
/// Integer Import Run Id.
/// </summary>
[ExtCore.IdentityKey]
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger ImportRunId {
       get {
		if (_ImportRunId == null) {
		    // ImportRunId is created through the identity form of the factory and is the only
		    // member marked IdentityKey. It is the key that SelectRowsForImportFile sorts by.
		    _ImportRunId = CreateDescInteger_Identity(_ID_ImportRunId, _CL_ImportRunId, "ImportRunId");
		}
		return _ImportRunId;
       }
}


/// <summary>
/// Read-only property <c>ImportRunNumber</c> gets the associated ExtCore_DescInteger.
/// Integer Import Run Number.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger ImportRunNumber {
       get {
		if (_ImportRunNumber == null) {
		    _ImportRunNumber = CreateDescInteger(_ID_ImportRunNumber, _CL_ImportRunNumber, "ImportRunNumber");
		}
		return _ImportRunNumber;
       }
}


/// <summary>
/// Read-only property <c>ImportRunRequestId</c> gets the associated ExtCore_DescInteger.
/// Integer Import Run Request Id.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger ImportRunRequestId {
       get {
		if (_ImportRunRequestId == null) {
		    _ImportRunRequestId = CreateDescInteger(_ID_ImportRunRequestId, _CL_ImportRunRequestId, "ImportRunRequestId");
		    // NullAllowed is set only once, at creation. Other integer columns in this class are
		    // created without it.
		    _ImportRunRequestId.NullAllowed=true;
		}
		return _ImportRunRequestId;
       }
}


/// <summary>
/// Read-only property <c>ImportRunStatusId</c> gets the associated ExtCore_DescInteger.
/// Integer Import Run Status Id.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger ImportRunStatusId {
       get {
		if (_ImportRunStatusId == null) {
		    _ImportRunStatusId = CreateDescInteger(_ID_ImportRunStatusId, _CL_ImportRunStatusId, "ImportRunStatusId");
		}
		return _ImportRunStatusId;
       }
}


/// <summary>
/// Read-only property <c>ImportTypeId</c> gets the associated ExtCore_DescInteger.
/// Integer Import Type Id.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger ImportTypeId {
       get {
		if (_ImportTypeId == null) {
		    _ImportTypeId = CreateDescInteger(_ID_ImportTypeId, _CL_ImportTypeId, "ImportTypeId");
		}
		return _ImportTypeId;
       }
}


/// <summary>
/// Read-only property <c>LinesInRun</c> gets the associated ExtCore_DescInteger.
/// Integer Lines In Run.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger LinesInRun {
       get {
		if (_LinesInRun == null) {
		    _LinesInRun = CreateDescInteger(_ID_LinesInRun, _CL_LinesInRun, "LinesInRun");
		}
		return _LinesInRun;
       }
}


/// <summary>
/// Read-only property <c>LinesImported</c> gets the associated ExtCore_DescInteger.
/// Integer Lines Imported.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger LinesImported {
       get {
		if (_LinesImported == null) {
		    _LinesImported = CreateDescInteger(_ID_LinesImported, _CL_LinesImported, "LinesImported");
		}
		return _LinesImported;
       }
}


/// <summary>
/// Read-only property <c>LinesRejected</c> gets the associated ExtCore_DescInteger.
/// Integer Lines Rejected.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger LinesRejected {
       get {
		if (_LinesRejected == null) {
		    _LinesRejected = CreateDescInteger(_ID_LinesRejected, _CL_LinesRejected, "LinesRejected");
		}
		return _LinesRejected;
       }
}


/// <summary>
/// Read-only property <c>LinesSkipped</c> gets the associated ExtCore_DescInteger.
/// Integer Lines Skipped.
/// </summary>
[ExtCore.VirtualColumnDescriptor]
   public ExtCore.ExtCore_DescInteger LinesSkipped {
       get {
		if (_LinesSkipped == null) {
		    // The delegate is passed to the descriptor rather than evaluated here. When it runs,
		    // it reads SqlColName from LinesInRun, LinesImported and LinesRejected, which creates
		    // those descriptors if they do not exist yet.
		    _LinesSkipped = CreateDescInteger(_ID_LinesSkipped, _CL_LinesSkipped, "LinesSkipped", delegate() {
	// LinesSkipped is not read from a stored value; its SQL text is built from the other three
	// counts as (LinesInRun - LinesImported - LinesRejected). For example, 1000 lines in the run
	// with 950 imported and 30 rejected gives 20 skipped. The expression does not clamp, so
	// inconsistent counts such as 100 - 80 - 30 produce -10. Renaming or retyping any of those
	// three columns changes this result.
	return "(" + LinesInRun.SqlColName + " - " + LinesImported.SqlColName + " - " + LinesRejected.SqlColName + ")";});
		}
		return _LinesSkipped;
       }
}


/// <summary>
/// Read-only property <c>MergePrecisionLevel</c> gets the associated ExtCore_DescInteger.
/// Integer Merge Precision Level.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger MergePrecisionLevel {
       get {
		if (_MergePrecisionLevel == null) {
		    _MergePrecisionLevel = CreateDescInteger(_ID_MergePrecisionLevel, _CL_MergePrecisionLevel, "MergePrecisionLevel");
		}
		return _MergePrecisionLevel;
       }
}


/// <summary>
/// Read-only property <c>NumberColumns</c> gets the associated ExtCore_DescInteger.
/// Integer Number Of Columns.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger NumberColumns {
       get {
		if (_NumberColumns == null) {
		    _NumberColumns = CreateDescInteger(_ID_NumberColumns, _CL_NumberColumns, "NumberColumns");
		}
		return _NumberColumns;
       }
}


/// <summary>
/// Read-only property <c>SourceAttributeId</c> gets the associated ExtCore_DescInteger.
/// Integer Source Attribute Id.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger SourceAttributeId {
       get {
		if (_SourceAttributeId == null) {
		    _SourceAttributeId = CreateDescInteger(_ID_SourceAttributeId, _CL_SourceAttributeId, "SourceAttributeId");
		    // SourceAttributeId accepts null even though it carries a foreign key in
		    // DefineConstraints.
		    _SourceAttributeId.NullAllowed=true;
		}
		return _SourceAttributeId;
       }
}


/// <summary>
/// Read-only property <c>SubmittedByUserId</c> gets the associated ExtCore_DescInteger.
/// Integer Submitted by user Id.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescInteger SubmittedByUserId {
       get {
		if (_SubmittedByUserId == null) {
		    _SubmittedByUserId = CreateDescInteger(_ID_SubmittedByUserId, _CL_SubmittedByUserId, "SubmittedByUserId");
		}
		return _SubmittedByUserId;
       }
}


/// <summary>
/// Read-only property <c>MapDefinition</c> gets the associated ExtCore_DescString.
/// String Map Definition.
/// </summary>
[ExtCore.ColumnDescriptor]
   public ExtCore.ExtCore_DescString MapDefinition {
       get {
		if (_MapDefinition == null) {
		    _MapDefinition = CreateDescString(_ID_MapDefinition, _CL_MapDefinition, "MapDefinition", 60000);
		}
		return _MapDefinition;
       }
}


/// <summary>
/// Read-write property <c>sqlimportrunrequest</c> associates a constrained SQL table.
/// Table ImportRunRequest.
/// </summary>
public TrlCore_SqlTable_ImportRunRequest sqlimportrunrequest { get; set; }


/// <summary>
/// Read-write property <c>sqlimportrunstatus</c> associates a constrained SQL table.
/// Table ImportRunStatus.
/// </summary>
public TrlCore_SqlTable_ImportRunStatus sqlimportrunstatus { get; set; }


/// <summary>
/// Constructor <c>TrlCore_SqlTable_ImportRun</c> one-argument form.
/// </summary>
/// <param name="context">The application context.</param>
public TrlCore_SqlTable_ImportRun
	(TrlCore_Context context) 
		: base(context)
{
}


/// <summary>
/// Constructor <c>TrlCore_SqlTable_ImportRun</c> two-argument form.
/// </summary>
/// <param name="context">The application context.</param>
/// <param name="flgSelect">Whether to set up a SQL query for this object.</param>
public TrlCore_SqlTable_ImportRun
	(TrlCore_Context context, bool flgSelect) 
		: base(context, flgSelect)
{
}


/// <summary>
/// Constructor <c>TrlCore_SqlTable_ImportRun</c> two-argument form.
/// </summary>
/// <param name="context">The application context.</param>
/// <param name="sqldatabase">The database selection.</param>
public TrlCore_SqlTable_ImportRun
	(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) 
		: base(context, sqldatabase)
{
}


/// <summary>
/// Constructor <c>TrlCore_SqlTable_ImportRun</c> three-argument form.
/// </summary>
/// <param name="context">The application context.</param>
/// <param name="sqldatabase">The database selection.</param>
/// <param name="flgSelect">Whether to set up a SQL query for this object.</param>
public TrlCore_SqlTable_ImportRun
	(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect)
{
}


/// <summary>
/// Method <c>CreateTableExtension</c> overrides CreateTableExtension in the base class.
/// </summary>
public override void CreateTableExtension()
{
// The guard makes repeated calls do nothing once a table extension exists. The lookup through
// context.global happens only while _TableExtension is null.
if (_TableExtension == null) {
	context.global.TableExtensions.GetInstance_ImportRun
	    (this);
		}
}


/// <summary>
/// Method <c>DefineConstraints</c> establishes this SQL table's foreign keys (overridden).
/// </summary>
public override void DefineConstraints()
{
// Every foreign key reads its descriptor through the property, which creates that descriptor if it
// was not already built.
DefineConstraint_Foreign(ImportJobId, "TB051284", "CL051293"); 
// ImportRunRequestId is the only foreign key here marked NullAllowed besides SourceAttributeId. A
// run can therefore be stored without a request, and JoinOuter_ImportRunRequest uses an outer join
// so that such runs still appear.
DefineConstraint_Foreign(ImportRunRequestId, "TB055302", "CL055303"); 
// ImportRunStatusId is not null-allowed, and Join_ImportRunStatus uses an inner join on it. A run
// whose status id has no matching status row drops out of any query that uses that join.
DefineConstraint_Foreign(ImportRunStatusId, "TB055296", "CL055294"); 
DefineConstraint_Foreign(SourceAttributeId, "TB043303", "CL043300"); 
DefineConstraint_Foreign(ImportTypeId, "TB048688", "CL048689"); 
// Each ImportRunNumber may appear only once within one ImportJobId. A second run row with the same
// job and number breaks this constraint, so new run numbers must be unique per job, not just
// unique overall.
DefineConstraint_Unique(ImportJobId, ImportRunNumber); 
}


/// <summary>
/// Auto-implemented method <c>GetReflectionInfo</c> identifies the current properties and fields. 
/// </summary>
/// <returns>Updated ValueTuple structure.</returns>
[ExtCore.AutoUpdate]
protected override (
System.Reflection.PropertyInfo[],
System.Reflection.FieldInfo[])
GetReflectionInfo() 
{
// GetProperties() with no flags returns public properties. The field query includes non-public
// instance fields, so the protected descriptor backing fields are reported. Static members,
// including _StaticData and every const id and column name, are left out because
// BindingFlags.Static is not set.
return (
(this.GetType()).GetProperties(), 
(this.GetType()).GetFields(
System.Reflection.BindingFlags.NonPublic 
| System.Reflection.BindingFlags.Instance |
System.Reflection.BindingFlags.Public));
}


/// <summary>
/// Auto-implemented method <c>JoinOuter_ImportRunRequest</c> constructs an outer join clause.
/// </summary>
/// <returns>The instance of the table constrained by this join.</returns>
[ExtCore.AutoUpdate]
[ExtCore.JoinOuter]
[ExtCore.JoinLinkage("ImportRunRequestId", "ImportRunRequestId")]
[ExtCore.JoinTableReference("sqlimportrunrequest")]
[ExtCore.JoinIdentity("ImportRun_ImportRunRequest")]
public TrlCore_SqlTable_ImportRunRequest JoinOuter_ImportRunRequest() 
{
// Each join may be built only once per instance, because the reference property doubles as the
// joined table. A second call throws instead of adding a duplicate join, and setting
// sqlimportrunrequest by hand beforehand triggers the same exception.
if (sqlimportrunrequest != null) {
	throw new ExtCore.ExtCore_Exception
		("redundant join request");
	}
// The joined table is created with the same context as this table. It is stored in
// sqlimportrunrequest before the join is registered, so the guard above sees it on any later call.
sqlimportrunrequest = new TrlCore_SqlTable_ImportRunRequest(context);
// ImportRunRequestId on this table is linked to the column of the same name on the joined table,
// matching the JoinLinkage attribute above. The attribute and the call must name the same pair.
JoinOuter(55306, sqlimportrunrequest, ImportRunRequestId, 
sqlimportrunrequest.ImportRunRequestId);
return sqlimportrunrequest;
}


/// <summary>
/// Auto-implemented method <c>Join_ImportRunStatus</c> constructs an inner join clause.
/// </summary>
/// <returns>The instance of the table constrained by this join.</returns>
[ExtCore.AutoUpdate]
[ExtCore.JoinInner]
[ExtCore.JoinLinkage("ImportRunStatusId", "ImportRunStatusId")]
[ExtCore.JoinTableReference("sqlimportrunstatus")]
[ExtCore.JoinIdentity("ImportRun_ImportRunStatus")]
public TrlCore_SqlTable_ImportRunStatus Join_ImportRunStatus() 
{
// Same once-only rule as the request join. A preset or repeated sqlimportrunstatus causes an
// exception.
if (sqlimportrunstatus != null) {
	throw new ExtCore.ExtCore_Exception
		("redundant join request");
	}
// Stored before Join is called so that the guard above rejects any later call.
sqlimportrunstatus = new TrlCore_SqlTable_ImportRunStatus(context);
// The linkage here must stay in step with the JoinLinkage attribute on this method.
Join(55300, sqlimportrunstatus, ImportRunStatusId, 
sqlimportrunstatus.ImportRunStatusId);
return sqlimportrunstatus;
}


/// <summary>
/// Auto-implemented method <c>RegisterTableReferences</c> creates objects necessary for joins. 
/// </summary>
[ExtCore.AutoUpdate]
public override void RegisterTableReferences() 
{
}


/// <summary>
/// Method <c>SelectRowsForImportFile</c> queries import run information. 
/// </summary>
/// <param name="sqlparmImportFileId">SQL parameter ID.</param>
/// <returns>The content of the query string, for diagnostics.</returns>
public string SelectRowsForImportFile
	(ExtCore.ExtCore_SqlParm sqlparmImportFileId)
{
// The method parameter is named for the import file but is compared with ImportJobId, whose column
// is described as the import file id.
Where(ImportJobId, "=", sqlparmImportFileId);
// Runs are returned in ImportRunId order, the identity key, rather than by ImportRunNumber.
SetOrder(ImportRunId);
// The filter and the order must be registered before the statement text is generated. strSql is
// returned only afterwards, so callers get text that includes both.
SetSqlSelect();
return strSql;
}


/// <summary>
/// Method <c>SetTableInfo</c> sets the database table's information.
/// </summary>
public override void SetTableInfo()
{
// TableName and TableId carry the same number, one as text and one as an integer. They must change
// together.
TableName = "TB054149";
TableId = 54149;
ViewName = "viewImportRun";
DisplayName = "Import Run";
SymbolicName = "ImportRun";
TriggersSupplied = false;
// SqlInitialize is called only after every table property above is assigned, so it runs with this
// table's final names and id.
SqlInitialize();
}
// Class TrlCore_SqlTable_ImportRun private section.
private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
}

}

#pragma warning restore 1591
