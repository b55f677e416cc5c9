using System.Data.SqlClient;
using System.IO;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
  /// <summary>For each active database, the relevant settings from its Registry table</summary>
  [AutoUpdate]
  [CopyrightAttribute("Copyright (c) Example Software, Inc.  All rights reserved.")]
  [SqlTable]
  public class TrlCore_SqlTable_MetaDatabase : TrlCore_SqlTable
  {
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

    // Columns 
    protected ExtCore_DescBool _AccessKeyPresent;
    protected ExtCore_DescBool _AddressNormalized;
    protected ExtCore_DescBool _EmailConfirmFeatureActive;
    protected ExtCore_DescBool _Error_ActiveColumnMissing;
    protected ExtCore_DescBool _Error_ConstraintMissing;
    protected ExtCore_DescBool _Error_DerivedColumnFound;
    protected ExtCore_DescBool _Error_ExtraColumnFound;
    protected ExtCore_DescBool _Error_ExtraConstraintFound;
    protected ExtCore_DescBool _Error_ExtraIndexFound;
    protected ExtCore_DescBool _Error_ExtraTableFound;
    protected ExtCore_DescBool _Error_IndexMissing;
    protected ExtCore_DescBool _Error_LegacyColumnFound;
    protected ExtCore_DescBool _Error_LegacyColumnMissing;
    protected ExtCore_DescBool _Error_MixedCaseColumnName;
    protected ExtCore_DescBool _Error_RetiredColumnFound;
    protected ExtCore_DescBool _Error_TableMissing;
    protected ExtCore_DescBool _Error_TriggerMissing;
    protected ExtCore_DescBool _ExcludeWhenCombining;
    protected ExtCore_DescBool _ExperimentalColors;
    protected ExtCore_DescBool _ExperimentalFonts;
    protected ExtCore_DescBool _ExperimentalMenu;
    protected ExtCore_DescBool _ExperimentalTabControl;
    protected ExtCore_DescBool _ForceDifferentialBackup;
    protected ExtCore_DescBool _ForceFullBackup;
    protected ExtCore_DescBool _HideReminders;
    protected ExtCore_DescBool _InternalDatabase;
    protected ExtCore_DescBool _Householded;
    protected ExtCore_DescBool _LargeDatabaseOptimization;
    protected ExtCore_DescBool _Mirrored;
    protected ExtCore_DescBool _RequireEnabledEmailAddrs;
    protected ExtCore_DescBool _RetiredColumnFound;
    protected ExtCore_DescBool _SMTP_DKIMSetup;
    protected ExtCore_DescBool _SMTP_SendOnBehalfOf;
    protected ExtCore_DescBool _SMTP_SPFSetup;
    protected ExtCore_DescBool _SMTP_SPFSetupDynamic;
    protected ExtCore_DescBool _SMTP_UseServerSideEmail;
    protected ExtCore_DescBool _SMTP_YahooFeedbackLoopSetup;
    protected ExtCore_DescBool _UseCKEditor;
    protected ExtCore_DescBool _UseNewFinancialLogic;
    protected ExtCore_DescBool _UseNewReceiptLogic;
    protected ExtCore_DescBool _UseQualifiedSqlNames;
    protected ExtCore_DescBool _WebServicesDirectoryPresent;
    protected ExtCore_DescBool _WebServicesEnabled;
    protected ExtCore_DescDateTime _LastLoginDateTime;
    protected ExtCore_DescDateTime _WebConfigFileCreateTime;
    protected ExtCore_DescDateTime _WebDLLCreateTime;
    protected ExtCore_DescInteger _ApplicationMode;
    protected ExtCore_DescInteger _AttributeErrorCount;
    protected ExtCore_DescInteger _DatabaseId;
    protected ExtCore_DescInteger _DatabaseTypeId;
    protected ExtCore_DescInteger _EncryptionSalt;
    protected ExtCore_DescInteger _LastDifferentialSqlBackupId;
    protected ExtCore_DescInteger _LastFullSqlBackupId;
    protected ExtCore_DescInteger _RecordCountAtLastLogBackup;
    protected ExtCore_DescInteger _SizeClass;
    protected ExtCore_DescInteger _SqlBackupScheduleId;
    protected ExtCore_DescInteger _StatusId;
    protected ExtCore_DescInteger _TransactionCount;
    protected ExtCore_DescInteger _TransactionCount_LogShipMir;
    protected ExtCore_DescInteger _TransactionCountDiscrepancy;
    protected ExtCore_DescInteger _UnopenedMessagesDefault;
    protected ExtCore_DescInteger _UnopenedMessagesLimit;
    protected ExtCore_DescInteger _WebConfigFileSize;
    protected ExtCore_DescInteger _WebDLLSize;
    protected ExtCore_DescInteger _DonationVersionControlNumber;
    public const int _ID_DonationVersionControlNumber = 57722;
    public const string _CL_DonationVersionControlNumber = "CL057722";
    protected ExtCore_DescLong _UpdateHeaderCountAtLastDataBackup;

    protected ExtCore_DescLong _UpdateHeaderCountAtLastLogBackup;

    protected ExtCore_DescLong _ContactRecordCountAtLastDataBackup;

    protected ExtCore_DescLong _ContactRecordCountAtLastLogBackup;

    protected ExtCore_DescLong _UserUpdatesAtLastDataBackup;

    protected ExtCore_DescLong _UserUpdatesAtLastLogBackup;
    protected ExtCore_DescLong _ValidationValue;

    [RetiredColumnDescriptor(57503, "CL057503")]
    private readonly ExtCore_DescLong UpdateHeaderCountAtLastFullBackup;

    [RetiredColumnDescriptor(57506, "CL057506")]
    private readonly ExtCore_DescLong ContactRecordCountAtLastFullBackup;

    [RetiredColumnDescriptor(57485, "CL057485")]
    private readonly ExtCore_DescLong UserUpdatesAtLastFullBackup;
    protected ExtCore_DescString _AccessKey;
    protected ExtCore_DescString _AdHocValue1;
    protected ExtCore_DescString _AdHocValue2;
    protected ExtCore_DescString _AdHocValue3;
    protected ExtCore_DescString _AdHocValue4;
    protected ExtCore_DescString _CreditCardProvider;
    protected ExtCore_DescString _CustomerType;
    protected ExtCore_DescString _DatabaseName;
    protected ExtCore_DescString _ErrorMessage;
    protected ExtCore_DescString _FromEmailAddress;
    protected ExtCore_DescString _LastLoginApplVersion;
    protected ExtCore_DescString _LastLoginUser;
    protected ExtCore_DescString _Level;
    protected ExtCore_DescString _Location;
    protected ExtCore_DescString _MinimumApplLevelAllowed;
    protected ExtCore_DescString _PermittedDomains;
    protected ExtCore_DescString _RdpExeVersion;
    protected ExtCore_DescString _SetupLog;
    protected ExtCore_DescString _WebDLLVersion;
    protected ExtCore_DescString _WebPrescribedDLLVersion;
    protected ExtCore_DescString _WorkspaceName;


    // Column IDs
    public const int _ID_AccessKeyPresent = 56446;
    public const int _ID_AccessKey = 50632;
    public const int _ID_AddressNormalized = 8383;
    public const int _ID_AdHocValue1 = 9226;
    public const int _ID_AdHocValue2 = 9227;
    public const int _ID_AdHocValue3 = 9228;
    public const int _ID_AdHocValue4 = 9233;
    public const int _ID_ApplicationMode = 56418;
    public const int _ID_AttributeErrorCount = 53504;
    public const int _ID_UpdateHeaderCountAtLastDataBackup = 57502;
    public const int _ID_UpdateHeaderCountAtLastFullBackup = 57503;
    public const int _ID_UpdateHeaderCountAtLastLogBackup = 57504;
    public const int _ID_ContactRecordCountAtLastDataBackup = 57505;
    public const int _ID_ContactRecordCountAtLastFullBackup = 57506;
    public const int _ID_ContactRecordCountAtLastLogBackup = 57507;
    public const int _ID_CreditCardProvider = 46126;
    public const int _ID_CustomerType = 46067;
    public const int _ID_DatabaseId = 8432;
    public const int _ID_DatabaseName = 8436;
    public const int _ID_DatabaseTypeId = 57493;
    public const int _ID_EmailConfirmFeatureActive = 47086;
    public const int _ID_EncryptionSalt = 50633;
    public const int _ID_Error_ActiveColumnMissing = 8542;
    public const int _ID_Error_ConstraintMissing = 48124;
    public const int _ID_Error_DerivedColumnFound = 8545;
    public const int _ID_Error_ExtraColumnFound = 8544;
    public const int _ID_Error_ExtraConstraintFound = 48126;
    public const int _ID_Error_ExtraIndexFound = 48127;
    public const int _ID_Error_ExtraTableFound = 8529;
    public const int _ID_Error_IndexMissing = 48125;
    public const int _ID_Error_LegacyColumnFound = 8535;
    public const int _ID_Error_LegacyColumnMissing = 8530;
    public const int _ID_Error_MixedCaseColumnName = 54039;
    public const int _ID_Error_RetiredColumnFound = 8531;
    public const int _ID_Error_TableMissing = 8533;
    public const int _ID_Error_TriggerMissing = 48123;
    public const int _ID_ErrorMessage = 50301;
    public const int _ID_ExcludeWhenCombining = 46068;
    public const int _ID_ExperimentalColors = 53003;
    public const int _ID_ExperimentalFonts = 53004;
    public const int _ID_ExperimentalMenu = 53005;
    public const int _ID_ExperimentalTabControl = 53006;
    public const int _ID_ForceFullBackup = 57555;
    public const int _ID_ForceDifferentialBackup = 57554;
    public const int _ID_FromEmailAddress = 54105;
    public const int _ID_HideReminders = 53007;
    public const int _ID_Householded = 8519;
    public const int _ID_InternalDatabase = 57820;
    public const int _ID_LargeDatabaseOptimization = 50501;
    public const int _ID_LastDifferentialSqlBackupId = 57540;
    public const int _ID_LastFullSqlBackupId = 57537;
    public const int _ID_LastLoginApplVersion = 8393;
    public const int _ID_LastLoginDateTime = 8399;
    public const int _ID_LastLoginUser = 8403;
    public const int _ID_Level = 8390;
    public const int _ID_Location = 8401;
    public const int _ID_MinimumApplLevelAllowed = 8460;
    public const int _ID_Mirrored = 47103;
    public const int _ID_PermittedDomains = 54104;
    public const int _ID_RdpExeVersion = 56455;
    public const int _ID_RecordCountAtLastLogBackup = 57482;
    public const int _ID_RequireEnabledEmailAddrs = 47087;
    public const int _ID_RetiredColumnFound = 8532;
    public const int _ID_SetupLog = 56420;
    public const int _ID_SizeClass = 56419;
    public const int _ID_SMTP_DKIMSetup = 51377;
    public const int _ID_SMTP_SendOnBehalfOf = 51376;
    public const int _ID_SMTP_SPFSetup = 51378;
    public const int _ID_SMTP_SPFSetupDynamic = 51385;
    public const int _ID_SMTP_UseServerSideEmail = 47090;
    public const int _ID_SMTP_YahooFeedbackLoopSetup = 51382;
    public const int _ID_SqlBackupScheduleId = 57535;
    public const int _ID_StatusId = 47096;
    public const int _ID_TransactionCount = 46156;
    public const int _ID_TransactionCount_LogShipMir = 46157;
    public const int _ID_TransactionCountDiscrepancy = 46158;
    public const int _ID_UnopenedMessagesDefault = 47089;
    public const int _ID_UnopenedMessagesLimit = 47088;
    public const int _ID_UseCKEditor = 51387;
    public const int _ID_UseNewFinancialLogic = 51388;
    public const int _ID_UseNewReceiptLogic = 54231;
    public const int _ID_UseQualifiedSqlNames = 54029;
    public const int _ID_UserUpdatesAtLastDataBackup = 57484;
    public const int _ID_UserUpdatesAtLastFullBackup = 57485;
    public const int _ID_UserUpdatesAtLastLogBackup = 57483;
    public const int _ID_ValidationValue = 57514;
    public const int _ID_WebConfigFileCreateTime = 8528;
    public const int _ID_WebConfigFileSize = 8527;
    public const int _ID_WebDLLCreateTime = 8546;
    public const int _ID_WebDLLSize = 8556;
    public const int _ID_WebDLLVersion = 8557;
    public const int _ID_WebPrescribedDLLVersion = 8558;
    public const int _ID_WebServicesDirectoryPresent = 8536;
    public const int _ID_WebServicesEnabled = 54028;
    public const int _ID_WorkspaceName = 53530;

    public const string _CL_AccessKeyPresent = "CL056446";
    public const string _CL_AccessKey = "CL050632";
    public const string _CL_AddressNormalized = "CL008383";
    public const string _CL_AdHocValue1 = "CL009226";
    public const string _CL_AdHocValue2 = "CL009227";
    public const string _CL_AdHocValue3 = "CL009228";
    public const string _CL_AdHocValue4 = "CL009233";
    public const string _CL_ApplicationMode = "CL056418";
    public const string _CL_AttributeErrorCount = "CL053504";
    public const string _CL_UpdateHeaderCountAtLastDataBackup = "CL057502";
    public const string _CL_UpdateHeaderCountAtLastFullBackup = "CL057503";
    public const string _CL_UpdateHeaderCountAtLastLogBackup = "CL057504";
    public const string _CL_ContactRecordCountAtLastDataBackup = "CL057505";
    public const string _CL_ContactRecordCountAtLastFullBackup = "CL057506";
    public const string _CL_ContactRecordCountAtLastLogBackup = "CL057507";
    public const string _CL_CreditCardProvider = "CL046126";
    public const string _CL_CustomerType = "CL046067";
    public const string _CL_DatabaseId = "CL008432";
    public const string _CL_DatabaseName = "CL008436";
    public const string _CL_DatabaseTypeId = "CL057493";
    public const string _CL_EmailConfirmFeatureActive = "CL047086";
    public const string _CL_EncryptionSalt = "CL050633";
    public const string _CL_Error_ActiveColumnMissing = "CL008542";
    public const string _CL_Error_ConstraintMissing = "CL048124";
    public const string _CL_Error_DerivedColumnFound = "CL008545";
    public const string _CL_Error_ExtraColumnFound = "CL008544";
    public const string _CL_Error_ExtraConstraintFound = "CL048126";
    public const string _CL_Error_ExtraIndexFound = "CL048127";
    public const string _CL_Error_ExtraTableFound = "CL008529";
    public const string _CL_FromEmailAddress = "CL054105";
    public const string _CL_Error_IndexMissing = "CL048125";
    public const string _CL_Error_LegacyColumnFound = "CL008535";
    public const string _CL_Error_LegacyColumnMissing = "CL008530";
    public const string _CL_Error_MixedCaseColumnName = "CL054039";
    public const string _CL_Error_RetiredColumnFound = "CL008531";
    public const string _CL_Error_TableMissing = "CL008533";
    public const string _CL_Error_TriggerMissing = "CL048123";
    public const string _CL_ErrorMessage = "CL050301";
    public const string _CL_ExcludeWhenCombining = "CL046068";
    public const string _CL_ExperimentalColors = "CL053003";
    public const string _CL_ExperimentalFonts = "CL053004";
    public const string _CL_ExperimentalMenu = "CL053005";
    public const string _CL_ExperimentalTabControl = "CL053006";
    public const string _CL_ForceFullBackup = "CL057555";
    public const string _CL_ForceDifferentialBackup = "CL057554";
    public const string _CL_HideReminders = "CL053007";
    public const string _CL_Householded = "CL008519";
    public const string _CL_InternalDatabase = "CL057820";
    public const string _CL_LargeDatabaseOptimization = "CL050501";
    public const string _CL_LastDifferentialSqlBackupId = "CL057540";
    public const string _CL_LastFullSqlBackupId = "CL057537";
    public const string _CL_LastLoginApplVersion = "CL008393";
    public const string _CL_LastLoginDateTime = "CL008399";
    public const string _CL_LastLoginUser = "CL008403";
    public const string _CL_Level = "CL008390";
    public const string _CL_Location = "CL008401";
    public const string _CL_MinimumApplLevelAllowed = "CL008460";
    public const string _CL_Mirrored = "CL047103";
    public const string _CL_PermittedDomains = "CL054104";
    public const string _CL_RdpExeVersion = "CL056455";
    public const string _CL_RecordCountAtLastLogBackup = "CL057482";
    public const string _CL_RequireEnabledEmailAddrs = "CL047087";
    public const string _CL_RetiredColumnFound = "CL008532";
    public const string _CL_SetupLog = "CL056420";
    public const string _CL_SizeClass = "CL056419";
    public const string _CL_SMTP_DKIMSetup = "CL051377";
    public const string _CL_SMTP_SendOnBehalfOf = "CL051376";
    public const string _CL_SMTP_SPFSetup = "CL051378";
    public const string _CL_SMTP_SPFSetupDynamic = "CL051385";
    public const string _CL_SMTP_UseServerSideEmail = "CL047090";
    public const string _CL_SMTP_YahooFeedbackLoopSetup = "CL051382";
    public const string _CL_SqlBackupScheduleId = "CL057535";
    public const string _CL_StatusId = "CL047096";
    public const string _CL_TransactionCount = "CL046156";
    public const string _CL_TransactionCount_LogShipMir = "CL046157";
    public const string _CL_TransactionCountDiscrepancy = "CL046158";
    public const string _CL_UnopenedMessagesDefault = "CL047089";
    public const string _CL_UnopenedMessagesLimit = "CL047088";
    public const string _CL_UseCKEditor = "CL051387";
    public const string _CL_UseNewFinancialLogic = "CL051388";
    public const string _CL_UseNewReceiptLogic = "CL054231";
    public const string _CL_UseQualifiedSqlNames = "CL054029";
    public const string _CL_UserUpdatesAtLastDataBackup = "CL057484";
    public const string _CL_UserUpdatesAtLastFullBackup = "CL057485";
    public const string _CL_UserUpdatesAtLastLogBackup = "CL057483";
    public const string _CL_ValidationValue = "CL057514";
    public const string _CL_WebConfigFileCreateTime = "CL008528";
    public const string _CL_WebConfigFileSize = "CL008527";
    public const string _CL_WebDLLCreateTime = "CL008546";
    public const string _CL_WebDLLSize = "CL008556";
    public const string _CL_WebDLLVersion = "CL008557";
    public const string _CL_WebPrescribedDLLVersion = "CL008558";
    public const string _CL_WebServicesDirectoryPresent = "CL008536";
    public const string _CL_WebServicesEnabled = "CL054028";
    public const string _CL_WorkspaceName = "CL053530";

    // Constructors

    public TrlCore_SqlTable_MetaDatabase(TrlCore_Context context) : base(context)
    {
    }

    public TrlCore_SqlTable_MetaDatabase(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_MetaDatabase(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_MetaDatabase(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }

    public void CreateConstructor_TableCount(ExtCore_SqlTable sqltable)
    {
      //
      // Constructor: Table Count (Im Memory)
      //
      if (sqltable.SymbolicName == "")
      {
        sqltable.SymbolicName = sqltable.DisplayName;
      }

      if (sqltable.TableId == 0)
      {
        return;
      }

      int colidCount = sqltable.TableId + 800000;
      string columnLabel = "CL" + colidCount.ToString("000000");
      ExtCore_DescInteger field = this.CreateDescInteger(colidCount, columnLabel);

      field.DisplayLabel = "Count (" + sqltable.SymbolicName + ")";
      field.DisplayName = field.DisplayLabel;
      field.IsDynamic = true;
      field.Derivation = "(SELECT COUNT (*) FROM " + sqltable.TableName + ")";
    }

    //----------------------------------------
    // redefine SqlObj base class
    //----------------------------------------
    public override void CreateDescriptors()
    {
      if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
      {
        this.CreateTableConstructors();
      }
    }

    public override ExtCore_SqlTable CreateExportTable()
    {
      return new TrlCore_SqlTable_MetaDatabase(this.context, this.sqldatabase);
    }

    public void CreateTableConstructors()
    {
      context.global.LoadTables();

      for (int idxTable = 0; idxTable < context.global.TableList.Count; idxTable++)
      {
        ExtCore_SqlTable sqltable = context.global.TableList[idxTable];
        CreateConstructor_TableCount(sqltable);
      }
    }

    /// <summary>
    /// Create a local table extension under the 'global' data structure
    /// </summary>
    public override void CreateTableExtension()
    {
      if (this._TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_MetaDatabase(this);
      }
    }

    public override void DefineConstraints()
    {
      base.DefineConstraint_Unique(this.DatabaseName);
      base.DefineConstraint_Foreign(this.LastDifferentialSqlBackupId, "TB057486", "CL057487");
      base.DefineConstraint_Foreign(this.LastFullSqlBackupId, "TB057486", "CL057487");
      base.DefineConstraint_Foreign(this.StatusId, ExtCore_TableNames.MetaDatabaseStatus, "CL047098");
      base.DefineConstraint_Foreign(this.SqlBackupScheduleId, "TB057534", "CL057532");
    }

    public override void DefineIndexes()
    {
      base.DefineIndex_Unique_FilteredOnNonBlank(this.WorkspaceName);
    }
    
    public void GetAdHocValues(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }

        //------------------------
        // ad hoc value 1
        //------------------------
        if (this.AdHocValue1.Selected)
        {
          string strDerivation = this.GetDerivation_AdHocValue1();
          string strData = sqldatabase.ExecuteScalar(sqlconn, strDerivation).ToString();
          this.AdHocValue1.Assign_Truncate(strData);
        }

        //------------------------
        // ad hoc value 2
        //------------------------
        if (this.AdHocValue2.Selected)
        {
          string strDerivation = this.GetDerivation_AdHocValue2();
          string strData = sqldatabase.ExecuteScalar(sqlconn, strDerivation).ToString();
          this.AdHocValue2.Assign_Truncate(strData);
        }

        //------------------------
        // ad hoc value 3
        //------------------------
        if (this.AdHocValue3.Selected)
        {
          string strDerivation = this.GetDerivation_AdHocValue3();
          string strData = sqldatabase.ExecuteScalar(sqlconn, strDerivation).ToString();
          this.AdHocValue3.Assign_Truncate(strData);
        }

        //------------------------
        // ad hoc value 4
        //------------------------
        if (this.AdHocValue4.Selected)
        {
          string strDerivation = this.GetDerivation_AdHocValue4();
          string strData = sqldatabase.ExecuteScalar(sqlconn, strDerivation).ToString();
          this.AdHocValue4.Assign_Truncate(strData);
        }

      }
      catch  (Exception)
      {
        this.AdHocValue1.Text = "<error>";
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetColumnErrors(ExtCore_SqlDatabase sqldatabase)
    {
      // "Error_ActiveColumnMissing", "CL008542"
      // "Error_DerivedColumnFound", "CL008545"
      // "Error_ExtraColumnFound", "CL008544"
      // "Error_LegacyColumnFound", "CL008535"
      // "Error_LegacyColumnMissing", "CL008530"
      // "Error_MixedCaseColumnName", "CL054039"
      // "Error_RetiredColumnFound", "CL008531"
      // "RetiredColumnFound", "CL008532"

      bool flgDerived = false, flgRetired = false, flgLegacy = false, flgLegacyMissing = false, flgMissing = false, flgExtra = false, flgMixedCase = false, flgRetiredFound = false;

      sqldatabase.GetColumnErrors(ref flgDerived, ref flgRetired, ref flgLegacy, ref flgLegacyMissing, ref flgMissing,
        ref flgExtra, ref flgRetiredFound, ref flgMixedCase);

      if (this.Error_DerivedColumnFound.Selected)
      {
        this.Error_DerivedColumnFound.Data = flgDerived;
      }

      if (this.Error_RetiredColumnFound.Selected)
      {
        this.Error_RetiredColumnFound.Data = flgRetired;
      }

      if (this.Error_LegacyColumnFound.Selected)
      {
        this.Error_LegacyColumnFound.Data = flgLegacy;
      }

      if (this.Error_LegacyColumnMissing.Selected)
      {
        this.Error_LegacyColumnMissing.Data = flgLegacyMissing;
      }

      if (this.Error_MixedCaseColumnName.Selected)
      {
        this.Error_MixedCaseColumnName.Data = flgMixedCase;
      }

      if (this.Error_ActiveColumnMissing.Selected)
      {
        this.Error_ActiveColumnMissing.Data = flgMissing;
      }

      if (this.Error_ExtraColumnFound.Selected)
      {
        this.Error_ExtraColumnFound.Data = flgExtra;
      }

      if (this.RetiredColumnFound.Selected)
      {
        this.RetiredColumnFound.Data = flgRetiredFound;
      }

      this.SetData();
    }

    public void GetConstraintErrors(ExtCore_SqlDatabase sqldatabase)
    {
      // "Error_ExtraConstraintFound", "CL048126"
      // "Error_ConstraintMissing", "CL048124"

      bool flgExtra, flgMissing;

      sqldatabase.GetConstraintErrors(out flgExtra, out flgMissing);
      this.Error_ExtraConstraintFound.Data = flgExtra;
      this.Error_ConstraintMissing.Data = flgMissing;

      this.SetData();
    }

    public void GetCreditCardInfo(ExtCore_SqlDatabase sqldatabase)
    {
      string strDerivation = null;
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }

        //------------------------
        // not needed for Import databases
        //------------------------
        if (sqldatabase.DatabaseNameProperty.StartsWith("ImportDatabase"))
        {
          return;
        }

        //------------------------
        // credit card provider
        //------------------------
        {
          string strSearchPaymentId = ExtCore_SqlTable.StringFromRelation(this.context, "CL043449", "=", 1);

          strDerivation = "SELECT CL042372 FROM " + ExtCore_TableNames.CreditCardProvider 
            + " WHERE " + strSearchPaymentId;
          int ccprovider = (int)sqldatabase.ExecuteScalar(sqlconn, strDerivation);

          switch (ccprovider)
          {
            case 0:
            {
              this.CreditCardProvider.Text = "";
              break;
            }
            case 1:
            {
              this.CreditCardProvider.Text = "Authorize Net";
              break;
            }
            case 8:
            {
              this.CreditCardProvider.Text = "ICS Access";
              break;
            }
            case 2:
            {
              this.CreditCardProvider.Text = "Pay Junction";
              break;
            }
            case 4:
            {
              this.CreditCardProvider.Text = "Vanco";
              break;
            }
            default:
            {
              this.CreditCardProvider.Text = "Other - " + ccprovider.ToString();
              break;
            }
          }
        }
      }
      finally
      {
        this.SetData();
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    // Get a database object to perform operations! IMPORTANT, when done, the database must be disposed otherwise the database
    // will remain open!
    public ExtCore_SqlDatabase GetDatabase()
    {
      ExtCore_SqlDatabase sqldatabase = this.context.global.FindCustomerDatabase(this.DatabaseName.Text);

      try
      {
        if (sqldatabase.sqlconnPrimary == null)
        {
          sqldatabase.DataSource = this.Location.Text;

          if (ExtCore_SqlDatabase.IsHostedUrl(this.Location.Text))
          {
            sqldatabase.IsHosted = true;
          }

          sqldatabase.sqlconnPrimary = (ExtCore_SqlConnection)sqldatabase.OpenConnection(SqlConnectionType.Primary, SqlConnectionUsage.Interactive, true, null);

          if (sqldatabase.sqlconnPrimary == null)
          {
            return null;
          }
        }
        else if (! sqldatabase.sqlconnPrimary.IsOpen())
        {
          sqldatabase.sqlconnPrimary.Open();
        }
        return sqldatabase;
      }
      catch (Exception)
      {
        return null;
      }
    }

    public void GetDataErrors(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }
        if (this.AttributeErrorCount.Selected)
        {
          int intCount = (int) sqldatabase.ExecuteScalar(sqlconn, GetDerivation_AttributeErrorCount());
          this.AttributeErrorCount.Data = intCount;
        }
      }
      catch  // anything bad error will be flagged
      {
        this.AttributeErrorCount.Data = -1;
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public string GetDerivation_AdHocValue1()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010951", "=", 0);
        string strSearchKeyGroupId = ExtCore_SqlTable.StringFromRelationAnd(this.context, strSearchSecurityKey, "CL010954", "=", 100000);
        string strSearchRecordDeleted = ExtCore_SqlTable.StringFromRelationAnd(this.context, strSearchKeyGroupId, "CL010821", "=", 0);

        strDerivation = "SELECT CL010953 FROM " + ExtCore_TableNames.Registry
          + " WHERE " + strSearchRecordDeleted;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_AdHocValue2()
    {
      string strWhere;
      string strDerivation;
      string strReturn = "";

      {
        //--------------------------------------------------
        // total non-payment transactions with amount OwedAmount > 0
        //--------------------------------------------------

        strWhere = ExtCore_SqlTable.StringFromRelation(this.context, "CL049202", "=", 52512);
        strWhere = ExtCore_SqlTable.StringFromNullAnd(this.context, strWhere, "CL052513");

        strDerivation = "SELECT COUNT(*) FROM TB044821"
          + " WHERE " + strWhere;
        strReturn = strDerivation;
        ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " ad hoc 2 " + strReturn);
      }

      return strReturn;
    }

    public string GetDerivation_AdHocValue3()
    {
      string strDerivation;
      string strReturn = "";

      {
        //--------------------------------------------------
        // registry string -- donation thank you not supported for email
        //--------------------------------------------------
        string strSearchRegistryString = ExtCore_SqlTable.StringFromRelation(this.context, "CL043302", " LIKE ", "No Thank%");

        strDerivation = "SELECT COUNT(*) FROM TB043303"
          + " WHERE " + strSearchRegistryString;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_AdHocValue4()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL051189 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_AttributeErrorCount()
    {
      return "SELECT COUNT(*) FROM TB043304 INNER JOIN TB043303" 
        + " ON CL043300 = CL043305 WHERE CL009223 = 1";
    }

    public string GetDerivation_DonationWebVersionControl()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL043692", "=", 1);

        strDerivation = "SELECT CL052300 FROM TB043687"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_EmailConfirmationFeatureActive()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL046897 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_ExperimentalColors()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL051384 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_ExperimentalFonts()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL052477 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_ExperimentalMenu()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL052937 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_ExperimentalTabControl()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL052936 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_FromEmailAddress()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL044397 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_HideReminders()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL052938 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_LargeDatabaseOptimization()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL048635 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_PermittedDomains()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL043692", "=", 1);

        strDerivation = "SELECT CL054103 FROM TB043687"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_RequireEnabledEmailAddresses()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL046320 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_SMTP_DKIMSetup()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL051379 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_SMTP_SendOnBehalfOf()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL010848 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_SMTP_SPFSetup()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL051380 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_SMTP_SPFSetupDynamic()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL044397 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_SMTP_UseServerSideEmail()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL007692 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_SMTP_YahooFeedbackLoopSetup()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL051381 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_TransactionCount()
    {
      string strDerivation;
      string strReturn = "";

      {
        strDerivation = "SELECT COUNT(*) FROM " + ExtCore_TableNames.UpdateTransaction;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_TransactionCount_LogShippingMirror()
    {
      string strDerivation;
      string strReturn = "";

      {
        strDerivation = "SELECT COUNT(*) FROM AlrolorUser." + ExtCore_TableNames.UpdateTransaction;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_UnopenedMessagesDefault()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL046861 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_UnopenedMessagesLimit()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL010874 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_UseCKEditor()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL050581", "=", 1);

        strDerivation = "SELECT CL051072 FROM TB050583"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_UseNewFinancialLogic()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL048920 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_UseNewReceiptLogic()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL051386 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public string GetDerivation_UseQualifiedSqlNames()
    {
      string strDerivation;
      string strReturn = "";

      {
        string strSearchSecurityKey = ExtCore_SqlTable.StringFromRelation(this.context, "CL010006", "=", 1);

        strDerivation = "SELECT CL048607 FROM TB009974"
          + " WHERE " + strSearchSecurityKey;
        strReturn = strDerivation;
      }

      return strReturn;
    }

    public void GetIndexErrors(ExtCore_SqlDatabase sqldatabase)
    {
      // "Error_ExtraIndexFound", "CL048127"
      // "Error_IndexMissing", "CL048125"

      bool flgExtra, flgMissing;

      sqldatabase.GetIndexErrors(out flgExtra, out flgMissing);
      this.Error_ExtraIndexFound.Data = flgExtra;
      this.Error_IndexMissing.Data = flgMissing;
      this.SetData();
    }

    public void GetInfoFromRegistry(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlTable_Registry sqlregistry;
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        sqlregistry = new ExtCore_SqlTable_Registry(context, sqldatabase, true);

        //------------------------
        // license level 
        //------------------------
        try
        {
          this.Level.Text = sqlregistry.GetRegistry(sqlconn, 0, 43328);
          this.MinimumApplLevelAllowed.Text = sqlregistry.GetRegistry(sqlconn, 0, 8465);
        }
        catch  (Exception)
        {
          this.Level.Text = "";
          this.MinimumApplLevelAllowed.Text = "";
        }
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetLargeDatabaseOptimization(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }
        if (this.LargeDatabaseOptimization.Selected)
        {
          bool flgStatus = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_LargeDatabaseOptimization());
          this.LargeDatabaseOptimization.Data = flgStatus;
        }
      }
      catch  (Exception)
      {
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetLastLogin(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlTable_UserSession sqlsession;
      ExtCore_SqlConn sqlconn = null;

      sqlsession = new ExtCore_SqlTable_UserSession(context, sqldatabase);
      sqlsession.JoinOuter_User();
      sqlsession.SelectColumn(sqlsession.LoginTime);
      sqlsession.SelectColumn(sqlsession.sqluser.UserName);
      sqlsession.SelectColumn(sqlsession.ApplVersion);
      sqlsession.AltWhere(sqlsession.ApplVersion, "<>", "");
      sqlsession.strOrder = sqlsession.LoginTime.SqlColName + " DESC";
      sqlsession.strTop = "1";

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }
        sqlsession.SqlLoad(sqlconn);
        if (sqlsession.dtable.Rows.Count == 0)
        {
          this.LastLoginDateTime.NullValue = true;
            this.LastLoginUser.Text = "";
            this.LastLoginApplVersion.Text = "";
        }
        else
        {
          this.LastLoginDateTime.Data = sqlsession.LoginTime.Data;
          this.LastLoginUser.Text = sqlsession.sqluser.UserName.Text;
          this.LastLoginApplVersion.Text = sqlsession.ApplVersion.Text;
        }
      }
      catch (SqlException)
      {
        this.LastLoginDateTime.NullValue = true;
          this.LastLoginUser.Text = "";
          this.LastLoginApplVersion.Text = "";
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetLogonCredentials(ExtCore_Context context, out string strUser, out string strPassword)
    {
      strUser = "sa";
      strPassword = "<SA_PASSWORD>";
    }

    public void GetMasterFlags(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }

        if (this.ExperimentalColors.Selected)
        {
          bool flgStatus = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_ExperimentalColors());
          this.ExperimentalColors.Data = flgStatus;
        }

        if (this.ExperimentalFonts.Selected)
        {
          bool flgStatus = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_ExperimentalFonts());
          this.ExperimentalFonts.Data = flgStatus;
        }

        if (this.ExperimentalMenu.Selected)
        {
          bool flgStatus = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_ExperimentalMenu());
          this.ExperimentalMenu.Data = flgStatus;
        }

        if (this.ExperimentalTabControl.Selected)
        {
          bool flgStatus = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_ExperimentalTabControl());
          this.ExperimentalTabControl.Data = flgStatus;
        }

        if (this.HideReminders.Selected)
        {
          bool flgStatus = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_HideReminders());
          this.HideReminders.Data = flgStatus;
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetMirrorCounts(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }
        if (this.TransactionCount.Selected)
        {
          this.TransactionCount.Data = (int) sqldatabase.ExecuteScalar(sqlconn, GetDerivation_TransactionCount());
        }
      }
      catch  (Exception)
      {
        this.TransactionCount.Data = -1;
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetOtherInfo(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }

        if (this.DonationVersionControlNumber.Selected)
        {
          int ienum = (int)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_DonationWebVersionControl());
          this.DonationVersionControlNumber.Data = ienum;
        }

        if (this.UseNewFinancialLogic.Selected)
        {
          bool flgValue = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_UseNewFinancialLogic());
          this.UseNewFinancialLogic.Data = flgValue;
        }

        if (this.UseNewReceiptLogic.Selected)
        {
          bool flgValue = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_UseNewReceiptLogic());
          this.UseNewReceiptLogic.Data = flgValue;
        }

        if (this.UseQualifiedSqlNames.Selected)
        {
          bool flgValue = (bool)sqldatabase.ExecuteScalar(sqlconn, GetDerivation_UseQualifiedSqlNames());
          this.UseQualifiedSqlNames.Data = flgValue;
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
    }

    public void GetTableCounts(ExtCore_SqlDatabase sqldatabase)
    {
      ExtCore_SqlConn sqlconn = null;
      ExtCore_DescObj column = null;
      ExtCore_DescInteger descint = null;

      sqldatabase.LockPrimaryConnection(ref sqlconn);
      try
      {
        if (! sqlconn.IsOpen())
        {
          return;
        }
        for (int idxColumn = 0; idxColumn < this.FieldList.Count; idxColumn++)
        {
          column = FieldList[idxColumn];
          if (column.Selected &&
              (column.ColumnId != 8435) &&
              (column.DisplayName.StartsWith("Count")))
          {
            descint = (ExtCore_DescInteger)column;
            ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " - get count for " + descint.DisplayName);
            ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " - sql = " + descint.Derivation);
            descint.Data = (int)sqldatabase.ExecuteScalar(sqlconn, descint.Derivation);
            ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " - descint.data = " + descint.Data.ToString());
          }
        }
      }
      catch
      {
        if (descint != null)
          descint.Data = -1;
      }
      finally
      {
        sqldatabase.UnlockPrimaryConnection(ref sqlconn);
      }
    }

    public void GetTableErrors(ExtCore_SqlDatabase sqldatabase)
    {
      bool flgExtra, flgMissing;

      sqldatabase.GetTableErrors(out flgExtra, out flgMissing);
      this.Error_ExtraTableFound.Data = flgExtra;
      this.Error_TableMissing.Data = flgMissing;
      this.SetData();
    }

    public void GetTriggerError(ExtCore_SqlDatabase sqldatabase)
    {
      int intSelectStatus, intDeleteStatus, intInsertStatus;

      sqldatabase.GetTriggerStatus(out intSelectStatus, out intDeleteStatus, out intInsertStatus);
      if (intDeleteStatus != 0)
      {
        this.Error_TriggerMissing.Data = true;
      }
      this.SetData();
    }

    public void GetWebServicesInfo(ExtCore_SqlDatabase sqldatabase)
    {
      try
      {
        string strPath;

        strPath = context.global.WebServicesRootPath + DatabaseName.Text;
        bool flgDirExists = Directory.Exists(strPath);
        this.WebServicesDirectoryPresent.Data = flgDirExists;

        if (! flgDirExists)
        {
          if (this.WebDLLVersion.Selected)
          {
            this.WebDLLVersion.Text = "<directory missing>";
          }
          return;
        }

        strPath = context.global.WebServicesRootPath + DatabaseName.Text + @"\web.config";
        FileInfo info;
        if (this.WebConfigFileCreateTime.Selected
          || this.WebConfigFileSize.Selected)
        {
          info = new FileInfo(strPath);
          try
          {
            info.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite).Close();
            if (this.WebConfigFileCreateTime.Selected)
            {
              this.WebConfigFileCreateTime.Data = info.CreationTime;
            }
            if (this.WebConfigFileSize.Selected)
            {
              this.WebConfigFileSize.Data = (int)(info.Length);
            }
          }
          catch (Exception)
          {
            if (this.WebConfigFileCreateTime.Selected)
            {
              this.WebConfigFileCreateTime.NullValue = true;
            }
            if (this.WebConfigFileSize.Selected)
            {
              this.WebConfigFileSize.Data = 0; // we know it exists because we got here
            }
          }
        }

        strPath = context.global.WebServicesRootPath + DatabaseName.Text + @"\bin\web.alrolor.dll";
        if (this.WebDLLCreateTime.Selected
          || this.WebDLLSize.Selected)
        {
          info = new FileInfo(strPath);
          try
          {
            FileStream stream = info.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            if (this.WebDLLCreateTime.Selected)
            {
              this.WebDLLCreateTime.Data = info.CreationTime;
            }
            if (this.WebDLLSize.Selected)
            {
              this.WebDLLSize.Data = (int)(info.Length);
            }
            stream.Close();
          }
          catch (Exception)
          {
            if (this.WebDLLCreateTime.Selected)
            {
              this.WebDLLCreateTime.NullValue = true;
            }
            if (this.WebDLLSize.Selected)
            {
              this.WebDLLSize.Data = 0; // we know it exists because we got here
            }
          }
        }

        if (this.WebDLLVersion.Selected)
        {
          try
          {
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(strPath);
            this.WebDLLVersion.Text = myFileVersionInfo.FileVersion;
          }
          catch (Exception)
          {
            this.WebDLLVersion.Text = "";
          }
        }
      }
      finally
      {
        SetData();
      }
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("DatabaseTypeId", "DatabaseTypeId")]
    [JoinTableReference("sqldatabasetype")]
    public virtual TrlCore_SqlTable_DatabaseType JoinOuter_DatabaseType()
    {
      if (this.sqldatabasetype != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      this.sqldatabasetype = new TrlCore_SqlTable_DatabaseType(this.context, this.sqldatabase);
      base.JoinOuter(this.sqldatabasetype, DatabaseTypeId, this.sqldatabasetype.DatabaseTypeId);
      return this.sqldatabasetype;
    }

    [JoinOuter]
    [JoinLinkage("DatabaseId", "DatabaseId")]
    [JoinTableReference("sqlorganization")]
    public TrlCore_SqlTable_Organization JoinOuter_Organization()
    {
      if (this.sqlorganization != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      this.sqlorganization = new TrlCore_SqlTable_Organization(this.context);
      base.JoinOuter(this.sqlorganization, DatabaseId, this.sqlorganization.DatabaseId);
      return this.sqlorganization;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("StatusId", "MetaDatabaseStatusId")]
    [JoinTableReference("sqlmetadatabasestatus")]
    public virtual TrlCore_SqlTable_MetaDatabaseStatus JoinOuter_MetaDatabaseStatus()
    {
      if (this.sqlmetadatabasestatus != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      this.sqlmetadatabasestatus = new TrlCore_SqlTable_MetaDatabaseStatus(this.context, this.sqldatabase);
      base.JoinOuter(this.sqlmetadatabasestatus, StatusId, this.sqlmetadatabasestatus.MetaDatabaseStatusId);
      return this.sqlmetadatabasestatus;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("LastDifferentialSqlBackupId", "SqlBackupId")]
    [JoinTableReference("sqlbackupLastDifferential")]
    public virtual TrlCore_SqlTable_SqlBackup JoinOuter_SqlBackupLastDifferential()
    {
      if (this.sqlbackupLastDifferential != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      this.sqlbackupLastDifferential = new TrlCore_SqlTable_SqlBackup(this.context, this.sqldatabase);
      this.sqlbackupLastDifferential.TableNameAs = "TB057541";
      base.JoinOuter(57543, this.sqlbackupLastDifferential, LastDifferentialSqlBackupId, this.sqlbackupLastDifferential.SqlBackupId);
      return this.sqlbackupLastDifferential;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("LastFullSqlBackupId", "SqlBackupId")]
    [JoinTableReference("sqlbackupLastFull")]
    public virtual TrlCore_SqlTable_SqlBackup JoinOuter_SqlBackupLastFull()
    {
      if (this.sqlbackupLastFull != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      this.sqlbackupLastFull = new TrlCore_SqlTable_SqlBackup(this.context, this.sqldatabase);
      this.sqlbackupLastFull.TableNameAs = "TB057542";
      base.JoinOuter(57544, this.sqlbackupLastFull, LastFullSqlBackupId, this.sqlbackupLastFull.SqlBackupId);
      return this.sqlbackupLastFull;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("SqlBackupScheduleId", "SqlBackupScheduleId")]
    [JoinTableReference("sqlbackupschedule")]
    public virtual TrlCore_SqlTable_SqlBackupSchedule JoinOuter_SqlBackupSchedule()
    {
      if (this.sqlbackupschedule != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      this.sqlbackupschedule = new TrlCore_SqlTable_SqlBackupSchedule(this.context, this.sqldatabase);
      base.JoinOuter(this.sqlbackupschedule, SqlBackupScheduleId, this.sqlbackupschedule.SqlBackupScheduleId);
      return this.sqlbackupschedule;
    }

    
    //----------------------------------------
    // redefine SqlTable base class
    //----------------------------------------
    public override void SetDefaultOrder()
    {
      base.SetOrder(DatabaseName, DatabaseId);
    }

    public override void SetTableInfo()
    {
      base.TableName = ExtCore_TableNames.MetaDatabase;

      base.TableId = 8435;
      base.DisplayName = "Meta-Database";
      base.SymbolicName = "MetaDatabase";
      base.ViewName = "viewMetaDatabase";
          base.CreateManually = true;
      base.TriggersSupplied = true;
      base.RegisteredDatabasesOnly = true;

      base.RegisterDatabase("License");
      base.SqlInitialize();
    }

    public new TrlCore_Context context
    {
      get
      {
        return (TrlCore_Context)base.context;
      }
    }

    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return _StaticData;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool AccessKeyPresent
    {
      get
      {
        if (this._AccessKeyPresent == null)
        {
          this._AccessKeyPresent = CreateDescBool(_ID_AccessKeyPresent, _CL_AccessKeyPresent, "AccessKeyPresent");
        }
        return this._AccessKeyPresent;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool AddressNormalized
    {
      get
      {
        if (this._AddressNormalized == null)
        {
          this._AddressNormalized = CreateDescBool(_ID_AddressNormalized, _CL_AddressNormalized, "AddressNormalized");
          this._AddressNormalized.Derivation = "0";
        }
        return this._AddressNormalized;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool EmailConfirmFeatureActive
    {
      get
      {
        if (this._EmailConfirmFeatureActive == null)
        {
          this._EmailConfirmFeatureActive = this.CreateDescBool(_ID_EmailConfirmFeatureActive, _CL_EmailConfirmFeatureActive, "EmailConfirmFeatureActive");
          this._EmailConfirmFeatureActive.Derivation = "0";
          this._EmailConfirmFeatureActive.DisplayLabel = "Email Confirmation Feature Active";
        }
        return this._EmailConfirmFeatureActive;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_ActiveColumnMissing
    {
      get
      {
        if (this._Error_ActiveColumnMissing == null)
        {
          this._Error_ActiveColumnMissing = this.CreateDescBool(_ID_Error_ActiveColumnMissing, _CL_Error_ActiveColumnMissing, "Error_ActiveColumnMissing");
          this._Error_ActiveColumnMissing.Derivation = "0";
          this._Error_ActiveColumnMissing.DisplayLabel = "Error - Active Column Missing";
        }
        return this._Error_ActiveColumnMissing;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_ConstraintMissing
    {
      get
      {
        if (this._Error_ConstraintMissing == null)
        {
          this._Error_ConstraintMissing = this.CreateDescBool(_ID_Error_ConstraintMissing, _CL_Error_ConstraintMissing, "Error_ConstraintMissing");
          this._Error_ConstraintMissing.Derivation = "0";
          this._Error_ConstraintMissing.DisplayLabel = "Error - Constraint Missing";
          this._Error_ConstraintMissing.RegisterSelectionDependency(this.Error_ExtraConstraintFound);
        }
        return this._Error_ConstraintMissing;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_DerivedColumnFound
    {
      get
      {
        if (this._Error_DerivedColumnFound == null)
        {
          this._Error_DerivedColumnFound = this.CreateDescBool(_ID_Error_DerivedColumnFound, _CL_Error_DerivedColumnFound, "Error_DerivedColumnFound");
          this._Error_DerivedColumnFound.Derivation = "0";
          this._Error_DerivedColumnFound.DisplayLabel = "Error - Derived Column Found";
        }
        return this._Error_DerivedColumnFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_ExtraColumnFound
    {
      get
      {
        if (this._Error_ExtraColumnFound == null)
        {
          this._Error_ExtraColumnFound = this.CreateDescBool(_ID_Error_ExtraColumnFound, _CL_Error_ExtraColumnFound, "Error_ExtraColumnFound");
          this._Error_ExtraColumnFound.Derivation = "0";
          this._Error_ExtraColumnFound.DisplayLabel = "Error - Extra Column Found";
        }
        return this._Error_ExtraColumnFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_ExtraConstraintFound
    {
      get
      {
        if (this._Error_ExtraConstraintFound == null)
        {
          this._Error_ExtraConstraintFound = this.CreateDescBool(_ID_Error_ExtraConstraintFound, _CL_Error_ExtraConstraintFound, "Error_ExtraConstraintFound");
          this._Error_ExtraConstraintFound.Derivation = "0";
          this._Error_ExtraConstraintFound.DisplayLabel = "Error - Extra Constraint Found";
          this._Error_ExtraConstraintFound.RegisterSelectionDependency(this.Error_ConstraintMissing);
        }
        return this._Error_ExtraConstraintFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_ExtraIndexFound
    {
      get
      {
        if (this._Error_ExtraIndexFound == null)
        {
          this._Error_ExtraIndexFound = this.CreateDescBool(_ID_Error_ExtraIndexFound, _CL_Error_ExtraIndexFound, "Error_ExtraIndexFound");
          this._Error_ExtraIndexFound.Derivation = "0";
          this._Error_ExtraIndexFound.DisplayLabel = "Error - Extra Index Found";
          this._Error_ExtraIndexFound.RegisterSelectionDependency(this.Error_IndexMissing);
        }
        return this._Error_ExtraIndexFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_ExtraTableFound
    {
      get
      {
        if (this._Error_ExtraTableFound == null)
        {
          this._Error_ExtraTableFound = this.CreateDescBool(_ID_Error_ExtraTableFound, _CL_Error_ExtraTableFound, "Error_ExtraTableFound");
          this._Error_ExtraTableFound.Derivation = "0";
          this._Error_ExtraTableFound.DisplayLabel = "Error - Extra Table Found";
          this._Error_ExtraTableFound.RegisterSelectionDependency(this.Error_TableMissing);
        }
        return this._Error_ExtraTableFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_IndexMissing
    {
      get
      {
        if (this._Error_IndexMissing == null)
        {
          this._Error_IndexMissing = this.CreateDescBool(_ID_Error_IndexMissing, _CL_Error_IndexMissing, "Error_IndexMissing");
          this._Error_IndexMissing.Derivation = "0";
          this._Error_IndexMissing.DisplayLabel = "Error - Index Missing";
          this._Error_IndexMissing.RegisterSelectionDependency(this.Error_ExtraIndexFound);
        }
        return this._Error_IndexMissing;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_LegacyColumnFound
    {
      get
      {
        if (this._Error_LegacyColumnFound == null)
        {
          this._Error_LegacyColumnFound = this.CreateDescBool(_ID_Error_LegacyColumnFound, _CL_Error_LegacyColumnFound, "Error_LegacyColumnFound");
          this._Error_LegacyColumnFound.Derivation = "0";
          this._Error_LegacyColumnFound.DisplayLabel = "Error - Legacy Column Found";
        }
        return this._Error_LegacyColumnFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_LegacyColumnMissing
    {
      get
      {
        if (this._Error_LegacyColumnMissing == null)
        {
          this._Error_LegacyColumnMissing = this.CreateDescBool(_ID_Error_LegacyColumnMissing, _CL_Error_LegacyColumnMissing, "Error_LegacyColumnMissing");
          this._Error_LegacyColumnMissing.Derivation = "0";
          this._Error_LegacyColumnMissing.DisplayLabel = "Error - Legacy Column Missing";
        }
        return this._Error_LegacyColumnMissing;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_MixedCaseColumnName
    {
      get
      {
        if (this._Error_MixedCaseColumnName == null)
        {
          this._Error_MixedCaseColumnName = this.CreateDescBool(_ID_Error_MixedCaseColumnName, _CL_Error_MixedCaseColumnName, "Error_MixedCaseColumnName");
          this._Error_MixedCaseColumnName.Derivation = "0";
          this._Error_MixedCaseColumnName.DisplayLabel = "Error - Mixed Case Column Name";
        }
        return this._Error_MixedCaseColumnName;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_RetiredColumnFound
    {
      get
      {
        if (this._Error_RetiredColumnFound == null)
        {
          this._Error_RetiredColumnFound = this.CreateDescBool(_ID_Error_RetiredColumnFound, _CL_Error_RetiredColumnFound, "Error_RetiredColumnFound");
          this._Error_RetiredColumnFound.Derivation = "0";
          this._Error_RetiredColumnFound.DisplayLabel = "Error - Retired Column Found";
        }
        return this._Error_RetiredColumnFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_TableMissing
    {
      get
      {
        if (this._Error_TableMissing == null)
        {
          this._Error_TableMissing = this.CreateDescBool(_ID_Error_TableMissing, _CL_Error_TableMissing, "Error_TableMissing");
          this._Error_TableMissing.Derivation = "0";
          this._Error_TableMissing.DisplayLabel = "Error - Table Missing";
          this._Error_TableMissing.RegisterSelectionDependency(this.Error_ExtraTableFound);
        }
        return this._Error_TableMissing;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Error_TriggerMissing
    {
      get
      {
        if (this._Error_TriggerMissing == null)
        {
          this._Error_TriggerMissing = this.CreateDescBool(_ID_Error_TriggerMissing, _CL_Error_TriggerMissing, "Error_TriggerMissing");
          this._Error_TriggerMissing.Derivation = "0";
          this._Error_TriggerMissing.DisplayLabel = "Error - Trigger Missing";
        }
        return this._Error_TriggerMissing;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool ExcludeWhenCombining
    {
      get
      {
        if (this._ExcludeWhenCombining == null)
        {
          this._ExcludeWhenCombining = CreateDescBool(_ID_ExcludeWhenCombining, _CL_ExcludeWhenCombining, "ExcludeWhenCombining");
        }
        return this._ExcludeWhenCombining;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool ExperimentalColors
    {
      get
      {
        if (this._ExperimentalColors == null)
        {
          this._ExperimentalColors = CreateDescBool(_ID_ExperimentalColors, _CL_ExperimentalColors, "ExperimentalColors");
          this._ExperimentalColors.Derivation = "0";
          this._ExperimentalColors.DisplayLabel = "Experimental Colors";
        }
        return this._ExperimentalColors;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool ExperimentalFonts
    {
      get
      {
        if (this._ExperimentalFonts == null)
        {
          this._ExperimentalFonts = CreateDescBool(_ID_ExperimentalFonts, _CL_ExperimentalFonts, "ExperimentalFonts");
          this._ExperimentalFonts.Derivation = "0";
          this._ExperimentalFonts.DisplayLabel = "Experimental Fonts";
        }
        return this._ExperimentalFonts;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool ExperimentalMenu
    {
      get
      {
        if (this._ExperimentalMenu == null)
        {
          this._ExperimentalMenu = CreateDescBool(_ID_ExperimentalMenu, _CL_ExperimentalMenu, "ExperimentalMenu");
          this._ExperimentalMenu.Derivation = "0";
          this._ExperimentalMenu.DisplayLabel = "Experimental Menu";
        }
        return this._ExperimentalMenu;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool ExperimentalTabControl
    {
      get
      {
        if (this._ExperimentalTabControl == null)
        {
          this._ExperimentalTabControl = CreateDescBool(_ID_ExperimentalTabControl, _CL_ExperimentalTabControl, "ExperimentalTabControl");
          this._ExperimentalTabControl.Derivation = "0";
          this._ExperimentalTabControl.DisplayLabel = "Experimental TabControl";
        }
        return this._ExperimentalTabControl;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool ForceDifferentialBackup
    {
      get
      {
        if (this._ForceDifferentialBackup == null)
        {
          this._ForceDifferentialBackup = CreateDescBool(_ID_ForceDifferentialBackup, _CL_ForceDifferentialBackup, "ForceDifferentialBackup");
        }
        return this._ForceDifferentialBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool ForceFullBackup
    {
      get
      {
        if (this._ForceFullBackup == null)
        {
          this._ForceFullBackup = CreateDescBool(_ID_ForceFullBackup, _CL_ForceFullBackup, "ForceFullBackup");
        }
        return this._ForceFullBackup;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool HideReminders
    {
      get
      {
        if (this._HideReminders == null)
        {
          this._HideReminders = this.CreateDescBool(_ID_HideReminders, _CL_HideReminders, "HideReminders");
          this._HideReminders.Derivation = "0";
          this._HideReminders.DisplayLabel = "Hide Reminders";
        }
        return this._HideReminders;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool Householded
    {
      get
      {
        if (this._Householded == null)
        {
          this._Householded = CreateDescBool(_ID_Householded, _CL_Householded, "Householded");
          this._Householded.Derivation = "0";
        }
        return this._Householded;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool InternalDatabase
    {
      get
      {
        if (this._InternalDatabase == null)
        {
          this._InternalDatabase = this.CreateDescBool(TrlCore_SqlTable_MetaDatabase._ID_InternalDatabase, TrlCore_SqlTable_MetaDatabase._CL_InternalDatabase, "InternalDatabase");
        }
        return this._InternalDatabase;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool LargeDatabaseOptimization
    {
      get
      {
        if (this._LargeDatabaseOptimization == null)
        {
          this._LargeDatabaseOptimization = CreateDescBool(_ID_LargeDatabaseOptimization, _CL_LargeDatabaseOptimization, "LargeDatabaseOptimization");
          this._LargeDatabaseOptimization.Derivation = "0";
          this._LargeDatabaseOptimization.DisplayLabel = "Large Database Optimization";
        }
        return this._LargeDatabaseOptimization;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool Mirrored
    {
      get
      {
        if (this._Mirrored == null)
        {
          this._Mirrored = CreateDescBool(_ID_Mirrored, _CL_Mirrored, "Mirrored");
        }
        return this._Mirrored;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool RequireEnabledEmailAddrs
    {
      get
      {
        if (this._RequireEnabledEmailAddrs == null)
        {
          this._RequireEnabledEmailAddrs = this.CreateDescBool(_ID_RequireEnabledEmailAddrs, _CL_RequireEnabledEmailAddrs, "RequireEnabledEmailAddrs");
          this._RequireEnabledEmailAddrs.Derivation = "0";
          this._RequireEnabledEmailAddrs.DisplayLabel = "Require Enabled Email Addresses";
        }
        return this._RequireEnabledEmailAddrs;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool RetiredColumnFound
    {
      get
      {
        if (this._RetiredColumnFound == null)
        {
          this._RetiredColumnFound = this.CreateDescBool(_ID_RetiredColumnFound, _CL_RetiredColumnFound, "RetiredColumnFound");
          this._RetiredColumnFound.Derivation = "0";
          this._RetiredColumnFound.DisplayLabel = "Retired Column Found";
        }
        return this._RetiredColumnFound;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SMTP_DKIMSetup
    {
      get
      {
        if (this._SMTP_DKIMSetup == null)
        {
          this._SMTP_DKIMSetup = CreateDescBool(_ID_SMTP_DKIMSetup, _CL_SMTP_DKIMSetup, "SMTP_DKIMSetup");
          this._SMTP_DKIMSetup.Derivation = "0";
          this._SMTP_DKIMSetup.DisplayLabel = "SMTP DKIM key setup";
        }
        return this._SMTP_DKIMSetup;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SMTP_SendOnBehalfOf
    {
      get
      {
        if (this._SMTP_SendOnBehalfOf == null)
        {
          this._SMTP_SendOnBehalfOf = CreateDescBool(_ID_SMTP_SendOnBehalfOf, _CL_SMTP_SendOnBehalfOf, "SMTP_SendOnBehalfOf");
          this._SMTP_SendOnBehalfOf.Derivation = "0";
          this._SMTP_SendOnBehalfOf.DisplayLabel = "SMTP Send On Behalf Of";
        }
        return this._SMTP_SendOnBehalfOf;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SMTP_SPFSetup
    {
      get
      {
        if (this._SMTP_SPFSetup == null)
        {
          this._SMTP_SPFSetup = CreateDescBool(_ID_SMTP_SPFSetup, _CL_SMTP_SPFSetup, "SMTP_SPFSetup");
          this._SMTP_SPFSetup.Derivation = "0";
          this._SMTP_SPFSetup.DisplayLabel = "SMTP SPF Setup";
        }
        return this._SMTP_SPFSetup;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SMTP_SPFSetupDynamic
    {
      get
      {
        if (this._SMTP_SPFSetupDynamic == null)
        {
          this._SMTP_SPFSetupDynamic = CreateDescBool(_ID_SMTP_SPFSetupDynamic, _CL_SMTP_SPFSetupDynamic, "SMTP_SPFSetupDynamic");
          this._SMTP_SPFSetupDynamic.Derivation = "0";
          this._SMTP_SPFSetupDynamic.DisplayLabel = "SMTP SPF Setup Dynamic";
        }
        return this._SMTP_SPFSetupDynamic;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SMTP_UseServerSideEmail
    {
      get
      {
        if (this._SMTP_UseServerSideEmail == null)
        {
          this._SMTP_UseServerSideEmail = CreateDescBool(_ID_SMTP_UseServerSideEmail, _CL_SMTP_UseServerSideEmail, "SMTP_UseServerSideEmail");
          this._SMTP_UseServerSideEmail.Derivation = "0";
          this._SMTP_UseServerSideEmail.DisplayLabel = "SMTP Use Server-Side Email";
        }
        return this._SMTP_UseServerSideEmail;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool SMTP_YahooFeedbackLoopSetup
    {
      get
      {
        if (this._SMTP_YahooFeedbackLoopSetup == null)
        {
          this._SMTP_YahooFeedbackLoopSetup = CreateDescBool(_ID_SMTP_YahooFeedbackLoopSetup, _CL_SMTP_YahooFeedbackLoopSetup, "SMTP_YahooFeedbackLoopSetup");
          this._SMTP_YahooFeedbackLoopSetup.Derivation = "0";
          this._SMTP_YahooFeedbackLoopSetup.DisplayLabel = "SMTP Yahoo Feedback Loop Setup";
        }
        return this._SMTP_YahooFeedbackLoopSetup;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool UseCKEditor
    {
      get
      {
        if (this._UseCKEditor == null)
        {
          this._UseCKEditor = CreateDescBool(_ID_UseCKEditor, _CL_UseCKEditor, "UseCKEditor");
          this._UseCKEditor.Derivation = "0";
          this._UseCKEditor.DisplayLabel = "Use CKEditor";
        }
        return this._UseCKEditor;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool UseNewFinancialLogic
    {
      get
      {
        if (this._UseNewFinancialLogic == null)
        {
          this._UseNewFinancialLogic = CreateDescBool(_ID_UseNewFinancialLogic, _CL_UseNewFinancialLogic, "UseNewFinancialLogic");
          this._UseNewFinancialLogic.Derivation = "0";
          this._UseNewFinancialLogic.DisplayLabel = "Use New Financial Logic";
        }
        return this._UseNewFinancialLogic;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool UseNewReceiptLogic
    {
      get
      {
        if (this._UseNewReceiptLogic == null)
        {
          this._UseNewReceiptLogic = CreateDescBool(_ID_UseNewReceiptLogic, _CL_UseNewReceiptLogic, "UseNewReceiptLogic");
          this._UseNewReceiptLogic.Derivation = "0";
          this._UseNewReceiptLogic.DisplayLabel = "Use New Receipt Logic";
        }
        return this._UseNewReceiptLogic;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool UseQualifiedSqlNames
    {
      get
      {
        if (this._UseQualifiedSqlNames == null)
        {
          this._UseQualifiedSqlNames = CreateDescBool(_ID_UseQualifiedSqlNames, _CL_UseQualifiedSqlNames, "UseQualifiedSqlNames");
          this._UseQualifiedSqlNames.Derivation = "0";
          this._UseQualifiedSqlNames.DisplayLabel = "Use Qualified SQL Names";
        }
        return this._UseQualifiedSqlNames;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescBool WebServicesDirectoryPresent
    {
      get
      {
        if (this._WebServicesDirectoryPresent == null)
        {
          this._WebServicesDirectoryPresent = this.CreateDescBool(_ID_WebServicesDirectoryPresent, _CL_WebServicesDirectoryPresent, "WebServicesDirectoryPresent");
          this._WebServicesDirectoryPresent.Derivation = "0";
          this._WebServicesDirectoryPresent.DisplayLabel = "Web Services Directory Present";
        }
        return this._WebServicesDirectoryPresent;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool WebServicesEnabled
    {
      get
      {
        if (this._WebServicesEnabled == null)
        {
          this._WebServicesEnabled = CreateDescBool(_ID_WebServicesEnabled, _CL_WebServicesEnabled, "WebServicesEnabled", true);
        }
        return this._WebServicesEnabled;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescDateTime LastLoginDateTime
    {
      get
      {
        if (this._LastLoginDateTime == null)
        {
          this._LastLoginDateTime = this.CreateDescDateTime(_ID_LastLoginDateTime, _CL_LastLoginDateTime, "LastLoginDateTime");
          this._LastLoginDateTime.LargeDateTime = true;
          this._LastLoginDateTime.Derivation = "NULL";
        }
        return this._LastLoginDateTime;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescDateTime WebConfigFileCreateTime
    {
      get
      {
        if (this._WebConfigFileCreateTime == null)
        {
          this._WebConfigFileCreateTime = this.CreateDescDateTime(_ID_WebConfigFileCreateTime, _CL_WebConfigFileCreateTime, "WebConfigFileCreateTime");
          this._WebConfigFileCreateTime.LargeDateTime = true;
          this._WebConfigFileCreateTime.Derivation = "NULL";
          this._WebConfigFileCreateTime.DisplayLabel = "web. config File Creation Date";
          this._WebConfigFileCreateTime.RegisterSelectionDependency(this.WebServicesDirectoryPresent);
        }
        return this._WebConfigFileCreateTime;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescDateTime WebDLLCreateTime
    {
      get
      {
        if (this._WebDLLCreateTime == null)
        {
          this._WebDLLCreateTime = this.CreateDescDateTime(_ID_WebDLLCreateTime, _CL_WebDLLCreateTime, "WebDLLCreateTime");
          this._WebDLLCreateTime.LargeDateTime = true;
          this._WebDLLCreateTime.Derivation = "NULL";
          this._WebDLLCreateTime.DisplayLabel = "Web DLL Creation Date";
          this._WebDLLCreateTime.RegisterSelectionDependency(this.WebServicesDirectoryPresent);
        }
        return this._WebDLLCreateTime;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger ApplicationMode
    {
      get
      {
        if (this._ApplicationMode == null)
        {
          this._ApplicationMode = CreateDescInteger(_ID_ApplicationMode, _CL_ApplicationMode, "ApplicationMode");
          this._ApplicationMode.NullAllowed = true;
        }
        return this._ApplicationMode;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger AttributeErrorCount
    {
      get
      {
        if (this._AttributeErrorCount == null)
        {
          this._AttributeErrorCount = CreateDescInteger(_ID_AttributeErrorCount, _CL_AttributeErrorCount, "AttributeErrorCount");
          this._AttributeErrorCount.Derivation = "0";
        }
        return this._AttributeErrorCount;
      }
    }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger DatabaseId
    {
      get
      {
        if (this._DatabaseId == null)
        {
          this._DatabaseId = this.CreateDescInteger_Identity(_ID_DatabaseId, _CL_DatabaseId, "DatabaseId");
        }
        return this._DatabaseId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger DatabaseTypeId
    {
      get
      {
        if (this._DatabaseTypeId == null)
        {
          this._DatabaseTypeId = this.CreateDescInteger(_ID_DatabaseTypeId, _CL_DatabaseTypeId, "DatabaseTypeId");
        }
        return this._DatabaseTypeId;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger DonationVersionControlNumber
    {
      get
      {
        ExtCore_Delegate_GetDerivation p = delegate ()
        {
          return "(0)";
        };

        if (this._DonationVersionControlNumber == null)
        {
          this._DonationVersionControlNumber = this.CreateDescInteger(_ID_DonationVersionControlNumber, _CL_DonationVersionControlNumber, "DonationVersionControlNumber", p);
        }
        return this._DonationVersionControlNumber;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger EncryptionSalt
    {
      get
      {
        if (this._EncryptionSalt == null)
        {
          this._EncryptionSalt = this.CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
          this.descintegerSalt = this._EncryptionSalt;
          this._EncryptionSalt.Hidden = true;
        }
        return this._EncryptionSalt;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger LastDifferentialSqlBackupId
    {
      get
      {
        if (this._LastDifferentialSqlBackupId == null)
        {
          this._LastDifferentialSqlBackupId = CreateDescInteger(_ID_LastDifferentialSqlBackupId, _CL_LastDifferentialSqlBackupId, "LastDifferentialSqlBackupId");
          this._LastDifferentialSqlBackupId.NullAllowed = true;
        }
        return this._LastDifferentialSqlBackupId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger LastFullSqlBackupId
    {
      get
      {
        if (this._LastFullSqlBackupId == null)
        {
          this._LastFullSqlBackupId = CreateDescInteger(_ID_LastFullSqlBackupId, _CL_LastFullSqlBackupId, "LastFullSqlBackupId");
          this._LastFullSqlBackupId.NullAllowed = true;
        }
        return this._LastFullSqlBackupId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger RecordCountAtLastLogBackup
    {
      get
      {
        if (this._RecordCountAtLastLogBackup == null)
        {
          this._RecordCountAtLastLogBackup = CreateDescInteger(_ID_RecordCountAtLastLogBackup, _CL_RecordCountAtLastLogBackup, "RecordCountAtLastLogBackup");
        }
        return this._RecordCountAtLastLogBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger SizeClass
    {
      get
      {
        if (this._SizeClass == null)
        {
          this._SizeClass = CreateDescInteger(_ID_SizeClass, _CL_SizeClass, "SizeClass");
          this._SizeClass.NullAllowed = true;
        }
        return this._SizeClass;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger SqlBackupScheduleId
    {
      get
      {
        if (this._SqlBackupScheduleId == null)
        {
          this._SqlBackupScheduleId = CreateDescInteger(_ID_SqlBackupScheduleId, _CL_SqlBackupScheduleId, "SqlBackupScheduleId");
          this._SqlBackupScheduleId.NullAllowed = true;
        }
        return this._SqlBackupScheduleId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger StatusId
    {
      get
      {
        if (this._StatusId == null)
        {
          this._StatusId = CreateDescInteger(_ID_StatusId, _CL_StatusId, "StatusId");
        }
        return this._StatusId;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger TransactionCount
    {
      get
      {
        if (this._TransactionCount == null)
        {
          this._TransactionCount = CreateDescInteger(_ID_TransactionCount, _CL_TransactionCount, "TransactionCount");
          this._TransactionCount.Derivation = "(SELECT 0)";
        }
        return this._TransactionCount;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger TransactionCount_LogShipMir
    {
      get
      {
        if (this._TransactionCount_LogShipMir == null)
        {
          this._TransactionCount_LogShipMir = CreateDescInteger(_ID_TransactionCount_LogShipMir, _CL_TransactionCount_LogShipMir, "TransactionCount_LogShipMir");
          this._TransactionCount_LogShipMir.Derivation = "0";
        }
        return this._TransactionCount_LogShipMir;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger TransactionCountDiscrepancy
    {
      get
      {
        if (this._TransactionCountDiscrepancy == null)
        {
          this._TransactionCountDiscrepancy = CreateDescInteger(_ID_TransactionCountDiscrepancy, _CL_TransactionCountDiscrepancy, "TransactionCountDiscrepancy");
          this._TransactionCountDiscrepancy.Derivation = "0";
        }
        return this._TransactionCountDiscrepancy;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger UnopenedMessagesDefault
    {
      get
      {
        if (this._UnopenedMessagesDefault == null)
        {
          this._UnopenedMessagesDefault = CreateDescInteger(_ID_UnopenedMessagesDefault, _CL_UnopenedMessagesDefault, "UnopenedMessagesDefault");
          this._UnopenedMessagesDefault.Derivation = "0";
          this._UnopenedMessagesDefault.DisplayLabel = "Unopened Messages Default";
        }
        return this._UnopenedMessagesDefault;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger UnopenedMessagesLimit
    {
      get
      {
        if (this._UnopenedMessagesLimit == null)
        {
          this._UnopenedMessagesLimit = CreateDescInteger(_ID_UnopenedMessagesLimit, _CL_UnopenedMessagesLimit, "UnopenedMessagesLimit");
          this._UnopenedMessagesLimit.Derivation = "0";
          this._UnopenedMessagesLimit.DisplayLabel = "Unopened Messages Limit";
        }
        return this._UnopenedMessagesLimit;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger WebConfigFileSize
    {
      get
      {
        if (this._WebConfigFileSize == null)
        {
          this._WebConfigFileSize = this.CreateDescInteger(_ID_WebConfigFileSize, _CL_WebConfigFileSize, "WebConfigFileSize");
          this._WebConfigFileSize.Derivation = "0";
          this._WebConfigFileSize.DisplayLabel = "web. config File Size";
          this._WebConfigFileSize.RegisterSelectionDependency(this.WebServicesDirectoryPresent);
        }
        return this._WebConfigFileSize;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger WebDLLSize
    {
      get
      {
        if (this._WebDLLSize == null)
        {
          this._WebDLLSize = this.CreateDescInteger(_ID_WebDLLSize, _CL_WebDLLSize, "WebDLLSize");
          this._WebDLLSize.Derivation = "0";
          this._WebDLLSize.DisplayLabel = "Web DLL File Size";
          this._WebDLLSize.RegisterSelectionDependency(this.WebServicesDirectoryPresent);
        }
        return this._WebDLLSize;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong UpdateHeaderCountAtLastDataBackup
    {
      get
      {
        if (this._UpdateHeaderCountAtLastDataBackup == null)
        {
          this._UpdateHeaderCountAtLastDataBackup = CreateDescLong(_ID_UpdateHeaderCountAtLastDataBackup, _CL_UpdateHeaderCountAtLastDataBackup, "UpdateHeaderCountAtLastDataBackup");
        }
        return this._UpdateHeaderCountAtLastDataBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong UpdateHeaderCountAtLastLogBackup
    {
      get
      {
        if (this._UpdateHeaderCountAtLastLogBackup == null)
        {
          this._UpdateHeaderCountAtLastLogBackup = CreateDescLong(_ID_UpdateHeaderCountAtLastLogBackup, _CL_UpdateHeaderCountAtLastLogBackup, "UpdateHeaderCountAtLastLogBackup");
        }
        return this._UpdateHeaderCountAtLastLogBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong ContactRecordCountAtLastDataBackup
    {
      get
      {
        if (this._ContactRecordCountAtLastDataBackup == null)
        {
          this._ContactRecordCountAtLastDataBackup = CreateDescLong(_ID_ContactRecordCountAtLastDataBackup, _CL_ContactRecordCountAtLastDataBackup, "ContactRecordCountAtLastDataBackup");
        }
        return this._ContactRecordCountAtLastDataBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong ContactRecordCountAtLastLogBackup
    {
      get
      {
        if (this._ContactRecordCountAtLastLogBackup == null)
        {
          this._ContactRecordCountAtLastLogBackup = CreateDescLong(_ID_ContactRecordCountAtLastLogBackup, _CL_ContactRecordCountAtLastLogBackup, "ContactRecordCountAtLastLogBackup");
        }
        return this._ContactRecordCountAtLastLogBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong UserUpdatesAtLastDataBackup
    {
      get
      {
        if (this._UserUpdatesAtLastDataBackup == null)
        {
          this._UserUpdatesAtLastDataBackup = CreateDescLong(_ID_UserUpdatesAtLastDataBackup, _CL_UserUpdatesAtLastDataBackup, "UserUpdatesAtLastDataBackup");
        }
        return this._UserUpdatesAtLastDataBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong UserUpdatesAtLastLogBackup
    {
      get
      {
        if (this._UserUpdatesAtLastLogBackup == null)
        {
          this._UserUpdatesAtLastLogBackup = CreateDescLong(_ID_UserUpdatesAtLastLogBackup, _CL_UserUpdatesAtLastLogBackup, "UserUpdatesAtLastLogBackup");
        }
        return this._UserUpdatesAtLastLogBackup;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescLong ValidationValue
    {
      get
      {
        if (this._ValidationValue == null)
        {
          this._ValidationValue = CreateDescLong(_ID_ValidationValue, _CL_ValidationValue, "ValidationValue");
        }
        return this._ValidationValue;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccessKey
    {
      get
      {
        if (this._AccessKey == null)
        {
          this._AccessKey = this.CreateDescString(_ID_AccessKey, _CL_AccessKey, "AccessKey", 255);
          this._AccessKey.PrepareForEncryption();
        }
        return this._AccessKey;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString AdHocValue1
    {
      get
      {
        if (this._AdHocValue1 == null)
        {
          this._AdHocValue1 = CreateDescString(_ID_AdHocValue1, _CL_AdHocValue1, "AdHocValue1", 255);
          this._AdHocValue1.Derivation = "''";
          this._AdHocValue1.DisplayLabel = "Ad Hoc Value 1";
        }
        return this._AdHocValue1;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString AdHocValue2
    {
      get
      {
        if (this._AdHocValue2 == null)
        {
          this._AdHocValue2 = CreateDescString(_ID_AdHocValue2, _CL_AdHocValue2, "AdHocValue2", 255);
          this._AdHocValue2.Derivation = "''";
          this._AdHocValue2.DisplayLabel = "Ad Hoc Value 2";
        }
        return this._AdHocValue2;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString AdHocValue3
    {
      get
      {
        if (this._AdHocValue3 == null)
        {
          this._AdHocValue3 = CreateDescString(_ID_AdHocValue3, _CL_AdHocValue3, "AdHocValue3", 255);
          this._AdHocValue3.Derivation = "''";
          this._AdHocValue3.DisplayLabel = "Ad Hoc Value 3";
        }
        return this._AdHocValue3;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString AdHocValue4
    {
      get
      {
        if (this._AdHocValue4 == null)
        {
          this._AdHocValue4 = CreateDescString(_ID_AdHocValue4, _CL_AdHocValue4, "AdHocValue4", 255);
          this._AdHocValue4.Derivation = "''";
          this._AdHocValue4.DisplayLabel = "Ad Hoc Value 4";
        }
        return this._AdHocValue4;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString CreditCardProvider
    {
      get
      {
        if (this._CreditCardProvider == null)
        {
          this._CreditCardProvider = CreateDescString(_ID_CreditCardProvider, _CL_CreditCardProvider, "CreditCardProvider", 255);
          this._CreditCardProvider.Derivation = "''";
          this._CreditCardProvider.DisplayLabel = "Credit Card Provider";
        }
        return this._CreditCardProvider;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString CustomerType
    {
      get
      {
        if (this._CustomerType == null)
        {
          this._CustomerType = CreateDescString(_ID_CustomerType, _CL_CustomerType, "CustomerType", 25);
        }
        return this._CustomerType;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString DatabaseName
    {
      get
      {
        if (this._DatabaseName == null)
        {
          this._DatabaseName = CreateDescString(_ID_DatabaseName, _CL_DatabaseName, "DatabaseName", 255);
        }
        return this._DatabaseName;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString ErrorMessage
    {
      get
      {
        if (this._ErrorMessage == null)
        {
          this._ErrorMessage = CreateDescString(_ID_ErrorMessage, _CL_ErrorMessage, "ErrorMessage", 255);
          this._ErrorMessage.Derivation = "''";
          this._ErrorMessage.DisplayLabel = "Error Message";
        }
        return this._ErrorMessage;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString FromEmailAddress
    {
      get
      {
        if (this._FromEmailAddress == null)
        {
          this._FromEmailAddress = CreateDescString(_ID_FromEmailAddress, _CL_FromEmailAddress, "FromEmailAddress", 255);
          this._FromEmailAddress.Derivation = "''";
        }
        return this._FromEmailAddress;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString LastLoginApplVersion
    {
      get
      {
        if (this._LastLoginApplVersion == null)
        {
          this._LastLoginApplVersion = CreateDescString(_ID_LastLoginApplVersion, _CL_LastLoginApplVersion, "LastLoginApplVersion", 255);
          this._LastLoginApplVersion.Derivation = "''";
        }
        return this._LastLoginApplVersion;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString LastLoginUser
    {
      get
      {
        if (this._LastLoginUser == null)
        {
          this._LastLoginUser = CreateDescString(_ID_LastLoginUser, _CL_LastLoginUser, "LastLoginUser", 255);
          this._LastLoginUser.Derivation = "''";
        }
        return this._LastLoginUser;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString Level
    {
      get
      {
        if (this._Level == null)
        {
          this._Level = CreateDescString(_ID_Level, _CL_Level, "Level", 20);
          this._Level.Derivation = "''";
        }
        return this._Level;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString Location
    {
      get
      {
        if (this._Location == null)
        {
          this._Location = CreateDescString(_ID_Location, _CL_Location, "Location", 255);
        }
        return this._Location;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString MinimumApplLevelAllowed
    {
      get
      {
        if (this._MinimumApplLevelAllowed == null)
        {
          this._MinimumApplLevelAllowed = CreateDescString(_ID_MinimumApplLevelAllowed, _CL_MinimumApplLevelAllowed, "MinimumApplLevelAllowed", 255);
          this._MinimumApplLevelAllowed.Derivation = "''";
        }
        return this._MinimumApplLevelAllowed;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString PermittedDomains
    {
      get
      {
        if (this._PermittedDomains == null)
        {
          this._PermittedDomains = this.CreateDescString(_ID_PermittedDomains, _CL_PermittedDomains, "PermittedDomains", 8000);
          this._PermittedDomains.Derivation = "''";
        }
        return this._PermittedDomains;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString RdpExeVersion
    {
      get
      {
        if (this._RdpExeVersion == null)
        {
          this._RdpExeVersion = CreateDescString(_ID_RdpExeVersion, _CL_RdpExeVersion, "RdpExeVersion", 255);
        }
        return this._RdpExeVersion;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString SetupLog
    {
      get
      {
        if (this._SetupLog == null)
        {
          this._SetupLog = CreateDescString(_ID_SetupLog, _CL_SetupLog, "SetupLog", 10000000);
        }
        return this._SetupLog;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescString WebDLLVersion
    {
      get
      {
        if (this._WebDLLVersion == null)
        {
          this._WebDLLVersion = this.CreateDescString(_ID_WebDLLVersion, _CL_WebDLLVersion, "WebDLLVersion", 255);
          this._WebDLLVersion.Derivation = "''";
          this._WebDLLVersion.DisplayLabel = "Web DLL Version";
          this._WebDLLVersion.RegisterSelectionDependency(this.WebServicesDirectoryPresent);
        }
        return this._WebDLLVersion;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString WebPrescribedDLLVersion
    {
      get
      {
        if (this._WebPrescribedDLLVersion == null)
        {
          this._WebPrescribedDLLVersion = this.CreateDescString(_ID_WebPrescribedDLLVersion, _CL_WebPrescribedDLLVersion, "WebPrescribedDLLVersion", 255);
          this._WebPrescribedDLLVersion.DisplayLabel = "Prescribed Web DLL Version";
        }
        return this._WebPrescribedDLLVersion;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString WorkspaceName
    {
      get
      {
        if (this._WorkspaceName == null)
        {
          this._WorkspaceName = CreateDescString(_ID_WorkspaceName, _CL_WorkspaceName, "WorkspaceName", 255);
        }
        return this._WorkspaceName;
      }
    }

    protected override List<ExtCore_SqlTableReference> _TableReferenceList
    {
      get
      {
        return TrlCore_SqlTable_MetaDatabase.__TableReferenceList;
      }
    }

    public TrlCore_SqlTable_SqlBackupSchedule sqlbackupschedule { get; set; }
    public TrlCore_SqlTable_MetaDatabaseStatus sqlmetadatabasestatus { get; set; }
    public TrlCore_SqlTable_Organization sqlorganization { get; set; }
    public TrlCore_SqlTable_DatabaseType sqldatabasetype { get; set; }

    public TrlCore_SqlTable_SqlBackup sqlbackupLastFull { get; set; }
    public TrlCore_SqlTable_SqlBackup sqlbackupLastDifferential { get; set; }
  }
}
