using System;
using System.Reflection;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace ExtCore
{
  [Copyright("Copyright (c) Summit Outreach Group, Inc.  All rights reserved.")]
  [AutoUpdate]
  [SqlTable]
  public class ExtCore_SqlTable_Application : ExtCore_SqlTable
  {
    protected ExtCore_DescBool _ApplicationDisabled;
    protected ExtCore_DescDateTime _DateCreated;
    protected ExtCore_DescDateTime _DateLastAccessed;
    protected ExtCore_DescInteger _ApplicationId;
    protected ExtCore_DescInteger _ApplicationSecurityTypeId;
    protected ExtCore_DescInteger _EncryptionSalt;
    protected ExtCore_DescInteger _LicenseUserId;
    protected ExtCore_DescString _ApplicationDescription;
    protected ExtCore_DescString _ApplicationHomePageUrl;
    protected ExtCore_DescString _ApplicationName;
    protected ExtCore_DescString _AuthorizationCallBackUrl;
    protected ExtCore_DescString _ClientId;
    protected ExtCore_DescString _ClientSecret;
    public const Int32 _ID_ApplicationDescription = 53537;
    public const Int32 _ID_ApplicationDisabled = 53544;
    public const Int32 _ID_ApplicationHomePageUrl = 53538;
    public const Int32 _ID_ApplicationId = 53532;
    public const Int32 _ID_ApplicationName = 53536;
    public const Int32 _ID_ApplicationSecurityTypeId = 53553;
    public const Int32 _ID_AuthorizationCallBackUrl = 53533;
    public const Int32 _ID_ClientId = 53534;
    public const Int32 _ID_ClientSecret = 53535;
    public const Int32 _ID_DateCreated = 53539;
    public const Int32 _ID_DateLastAccessed = 53540;
    public const Int32 _ID_EncryptionSalt = 53543;
    public const Int32 _ID_LicenseUserId = 53542;
    public const String _CL_ApplicationDescription = "CL053537";
    public const String _CL_ApplicationDisabled = "CL053544";
    public const String _CL_ApplicationHomePageUrl = "CL053538";
    public const String _CL_ApplicationId = "CL053532";
    public const String _CL_ApplicationName = "CL053536";
    public const String _CL_ApplicationSecurityTypeId = "CL053553";
    public const String _CL_AuthorizationCallBackUrl = "CL053533";
    public const String _CL_ClientId = "CL053534";
    public const String _CL_ClientSecret = "CL053535";
    public const String _CL_DateCreated = "CL053539";
    public const String _CL_DateLastAccessed = "CL053540";
    public const String _CL_EncryptionSalt = "CL053543";
    public const String _CL_LicenseUserId = "CL053542";
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
    public ExtCore_SqlTable_ApplicationSecurityType sqlsecuritytype;
    public new ExtCore_Context context { get { return base.context; } } // description property: 'ApplicationDisabled'
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    [ColumnDescriptor]
    public ExtCore_DescBool ApplicationDisabled
    {
      get
      {
        if (_ApplicationDisabled == null)
        {
          _ApplicationDisabled = CreateDescBool(_ID_ApplicationDisabled, _CL_ApplicationDisabled, "ApplicationDisabled", true);
        }
        return _ApplicationDisabled;
      }
    }
    // description property: 'DateCreated'
    [ColumnDescriptor]
    public ExtCore_DescDateTime DateCreated
    {
      get
      {
        if (_DateCreated == null)
        {
          _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
        }
        return _DateCreated;
      }
    }
    // description property: 'DateLastAccessed'
    [ColumnDescriptor]
    public ExtCore_DescDateTime DateLastAccessed
    {
      get
      {
        if (_DateLastAccessed == null)
        {
          _DateLastAccessed = CreateDescDateTime(_ID_DateLastAccessed, _CL_DateLastAccessed, "DateLastAccessed");
        }
        return _DateLastAccessed;
      }
    }
    // Description property: ApplicationId
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ApplicationId
    {
      get
      {
        if (_ApplicationId == null)
        {
          _ApplicationId = CreateDescInteger_Identity(_ID_ApplicationId, _CL_ApplicationId, "ApplicationId");
        }
        return _ApplicationId;
      }
    }
    // description property: 'ApplicationSecurityTypeId'
    [ColumnDescriptor]
    public ExtCore_DescInteger ApplicationSecurityTypeId
    {
      get
      {
        if (_ApplicationSecurityTypeId == null)
        {
          _ApplicationSecurityTypeId = CreateDescInteger(_ID_ApplicationSecurityTypeId, _CL_ApplicationSecurityTypeId, "ApplicationSecurityTypeId");
        }
        return _ApplicationSecurityTypeId;
      }
    }
    // description property: 'EncryptionSalt'
    [ColumnDescriptor]
    public ExtCore_DescInteger EncryptionSalt
    {
      get
      {
        if (_EncryptionSalt == null)
        {
          _EncryptionSalt = CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
          descintegerSalt = _EncryptionSalt;
          _EncryptionSalt.Hidden = true;
        }
        return _EncryptionSalt;
      }
    }
    // description property: 'LicenseUserId'
    [ColumnDescriptor]
    public ExtCore_DescInteger LicenseUserId
    {
      get
      {
        if (_LicenseUserId == null)
        {
          _LicenseUserId = CreateDescInteger(_ID_LicenseUserId, _CL_LicenseUserId, "LicenseUserId");
        }
        return _LicenseUserId;
      }
    }
    // description property: 'ApplicationDescription'
    [ColumnDescriptor]
    public ExtCore_DescString ApplicationDescription
    {
      get
      {
        if (_ApplicationDescription == null)
        {
          _ApplicationDescription = CreateDescString(_ID_ApplicationDescription, _CL_ApplicationDescription, "ApplicationDescription", 64000);
        }
        return _ApplicationDescription;
      }
    }
    // description property: 'ApplicationHomePageUrl'
    [ColumnDescriptor]
    public ExtCore_DescString ApplicationHomePageUrl
    {
      get
      {
        if (_ApplicationHomePageUrl == null)
        {
          _ApplicationHomePageUrl = CreateDescString(_ID_ApplicationHomePageUrl, _CL_ApplicationHomePageUrl, "ApplicationHomePageUrl", 255);
        }
        return _ApplicationHomePageUrl;
      }
    }
    // description property: 'ApplicationName'
    [ColumnDescriptor]
    public ExtCore_DescString ApplicationName
    {
      get
      {
        if (_ApplicationName == null)
        {
          _ApplicationName = CreateDescString(_ID_ApplicationName, _CL_ApplicationName, "ApplicationName", 255);
        }
        return _ApplicationName;
      }
    }
    // description property: 'AuthorizationCallBackUrl'
    [ColumnDescriptor]
    public ExtCore_DescString AuthorizationCallBackUrl
    {
      get
      {
        if (_AuthorizationCallBackUrl == null)
        {
          _AuthorizationCallBackUrl = CreateDescString(_ID_AuthorizationCallBackUrl, _CL_AuthorizationCallBackUrl, "AuthorizationCallBackUrl", 255);
        }
        return _AuthorizationCallBackUrl;
      }
    }
    // description property: 'ClientId'
    [ColumnDescriptor]
    public ExtCore_DescString ClientId
    {
      get
      {
        if (_ClientId == null)
        {
          _ClientId = CreateDescString(_ID_ClientId, _CL_ClientId, "ClientId", 255);
        }
        return _ClientId;
      }
    }
    // description property: 'ClientSecret'
    [ColumnDescriptor]
    public ExtCore_DescString ClientSecret
    {
      get
      {
        if (_ClientSecret == null)
        {
          _ClientSecret = CreateDescString(_ID_ClientSecret, _CL_ClientSecret, "ClientSecret", 255);
          _ClientSecret.PrepareForEncryption();
        }
        return _ClientSecret;
      }
    }
    protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } } // table constructor
    public ExtCore_SqlTable_Application(ExtCore_Context context) : base(context) { }
    public ExtCore_SqlTable_Application(ExtCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public ExtCore_SqlTable_Application(ExtCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public ExtCore_SqlTable_Application(ExtCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    [JoinInner]
    [JoinLinkage("ApplicationSecurityTypeId", "SecurityTypeId")]
    [JoinTableReference("sqlsecuritytype")]
    [JoinIdentity("Application_ApplicationType")]
    public ExtCore_SqlTable_ApplicationSecurityType Join_SecurityType()
    {
      if (sqlsecuritytype != null)
      {
        throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable\\ExtCore_SqlTable_Application.CS", "Join_SecurityType", 287);
      }
      sqlsecuritytype = new ExtCore_SqlTable_ApplicationSecurityType(context);
      Join(53565, sqlsecuritytype, ApplicationSecurityTypeId, sqlsecuritytype.SecurityTypeId);
      return sqlsecuritytype;
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
    }

    [AutoUpdate]
    public override void RegisterRelatedTables()
    {
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }
    public override void SetTableInfo()
    {
      TableName = ExtCore_TableNames.Application;
      TableId = 53531;
      DisplayName = "Application";
      SymbolicName = "Application";
      SeedValue = 10000;
      TriggersSupplied = true;
      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");
      SqlInitialize();
    }
    public override void CreateDescriptors()
    {
    }
    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(ApplicationSecurityTypeId, ExtCore_TableNames.SecurityType, "CL053563");
      DefineConstraint_Foreign(LicenseUserId, ExtCore_TableNames.User, "CL011072");
      DefineConstraint_Unique(ApplicationName);
      DefineConstraint_Unique(ClientId);
    }
    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }
    public override void Load(ExtCore_SqlConn sqlconn)
    {
      SetIdentityInsert(sqlconn, true);
      try
      {
        Load_Detail(sqlconn, "9c3186d4c5ca62e11bbcf629fa127d939485ed2d", 4, "Mobile Base Camp Native", 4);
        Load_Detail(sqlconn, "58e045e17059beebf45588f7f6c48969963e6a2a", 2, "Mobile Base Camp Browser", 1);
        Load_Detail(sqlconn, "86344d1121aaf41d6aeb82523c9484ec15c43ddc", 7, "SybeTro Desktop", 3);
        Load_Detail(sqlconn, "2aef058f6f0d415fae585553fcc72dc76c2e8f0f", 5, "SybeTro IQ", 1);
        Load_Detail(sqlconn, "851c40ab9a176d88b076e775e48590679497b79b", 9, "Web Service", 5);
      }
      finally
      {
        SetIdentityInsert(sqlconn, false);
      }
    }
    public void Load_Detail(ExtCore_SqlConn sqlconn, String strClientId, Int32 intApplicationId, String strApplicationname, Int32 intApplicationType)
    {
      SqlInitialize();
      DateTime f = DateTime.Now;
      LicenseUserId.Data = 1;
      ApplicationId.Data = intApplicationId;
      ApplicationName.Text = strApplicationname;
      ApplicationSecurityTypeId.Data = intApplicationType;
      ClientId.Text = strClientId;
      DateCreated.Data = f;
      DateLastAccessed.Data = f;
      SqlInsert(sqlconn);
    }
  } // ExtCore_SqlTable_Application

} // ExtCore
