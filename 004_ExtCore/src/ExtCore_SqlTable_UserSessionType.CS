using System;
using System.Collections.Generic;

namespace ExtCore
{
  [AutoUpdate] [Copyright("Copyright (c) Northwind Harbor Labs, Inc.  All rights reserved.")] [SqlTable] public class ExtCore_SqlTable_UserSessionType : ExtCore_SqlTable
  {
    protected ExtCore_DescInteger _UserSessionTypeId;
    protected ExtCore_DescString  _Description;

    public const int _ID_UserSessionTypeId = 57546;
    public const int _ID_Description = 57547;

    public const string _CL_UserSessionTypeId = "CL057546";
    public const string _CL_Description = "CL057547";

//### TABLE PROPERTIES

//   .###.....######.##.....##.########.#### ########..########
//   ####....##......##.....##....##.....##.##.....##.##......
//  .####....##......##.....##....##.....##.##......##.##......
//  .####....######.##.....##....##.....##.########..######..
//   ####.....##......##.....##....##.....##.##...##...##......
//   ####....##......##.....##....##.....##.##....##..##......
//   .###.....######...#######.....##....#### ##.....##.########

    public new ExtCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } } static readonly ExtCore_SqlTableStaticData _StaticData = new();

    [ColumnDescriptor] [IdentityKey] public ExtCore_DescInteger UserSessionTypeId { get { if (_UserSessionTypeId == null) { _UserSessionTypeId = CreateDescInteger_Identity(_ID_UserSessionTypeId, _CL_UserSessionTypeId, "UserSessionTypeId"); } return _UserSessionTypeId; } }
    [ColumnDescriptor] public ExtCore_DescString  Description { get { if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); } return _Description; } }

    protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;

//   ########..########.########...#######..########.########
//   ##.....##.##.......##.....##.##.....##....##....##......
//   ##.....##.##.......##.....##.##.....##....##....##......
//   ##.....##.######...########..##.....##....##....######..
//   ##.....##.##.......##...##...##.....##....##....##......
//   ##.....##.##.......##....##..##.....##....##....##......
//   ########..########.##.....##..#######.....##....########

    public ExtCore_SqlTable_UserSessionType(ExtCore_Context context )                                         : base(context                   ) {}
    public ExtCore_SqlTable_UserSessionType(ExtCore_Context context, bool flgSelect                           ) : base(context, flgSelect        ) {}
    public ExtCore_SqlTable_UserSessionType(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase          ) : base(context, sqldatabase      ) {}
    public ExtCore_SqlTable_UserSessionType(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}

//   .##....##.########.##......##
//   .##...##.....##....##..##..##
//   .##..##......##....##..##..##
//   .#####.......##....##..##..##
//   .##..##......##....##..##..##
//   .##...##.....##....##..##..##
//   .##....##....##.....###..###.

    public override void Correct(ExtCore_SqlConn sqlconn) {}

    public override void DefineConstraints()
    {
      DefineConstraint_Unique(Description);
    }
    
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      var ar1 = GetType().GetProperties();
      var ar2 = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
      return (ar1, ar2);
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
      SetIdentityInsert(sqlconn, true);
      try
      {
        Load_Detail(sqlconn,     0, "<not set>");
        Load_Detail(sqlconn, 57548, "API"         );
        Load_Detail(sqlconn, 53353, "IQ App"      );
        Load_Detail(sqlconn, 53352, "IQ Service"  );
        Load_Detail(sqlconn, 53350, "Mobile App"  );
        Load_Detail(sqlconn, 53348, "Desktop App" );
        Load_Detail(sqlconn, 57562, "Desktop Service" );
        Load_Detail(sqlconn, 57557, "Plugin"      );
        Load_Detail(sqlconn,     1, "Service"     );
        Load_Detail(sqlconn, 57561, "Web Services");
      }
      finally
      {
        SetIdentityInsert(sqlconn, false);
      }
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, int intUserSessionTypeId, string strDescription)
    {
      SqlInitialize();
      UserSessionTypeId.Data = intUserSessionTypeId;
      Description.Text       = strDescription;
      SqlInsert(sqlconn);
    }

    public override void SetTableInfo()
    {
      TableName                 = ExtCore_TableNames.UserSessionType;
      TableId                   = 57545;
      DisplayName               = "User Session Type";
      SymbolicName              = "UserSessionType";
      ViewName                  = "viewUserSessionType";
      TriggersSupplied          = true;
      TableBuildType            = 45808;
      SqlInitialize();
    }

    public override void UpgradeContents()
    {
      UpgradeContents_FromLicense();
    }

    static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new();
  }
}
