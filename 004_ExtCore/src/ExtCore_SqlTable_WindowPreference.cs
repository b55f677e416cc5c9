/*
 * Describes a window-layout preference table to the ExtCore SQL table framework. Each column has a
 * numeric ID constant, a column-name constant and a descriptor property that is created on first
 * access. SetTableInfo sets the table's names and flags and then calls SqlInitialize.
 * DefineConstraints adds a four-column unique key and a foreign key from UserId to the User table.
 * GetReflectionInfo hands the base class this type's properties and instance fields, and the
 * table-reference list stays an empty static list.
 */
using System.Collections.Generic;

namespace ExtCore
{
  [AutoUpdate] [Copyright("Copyright (c) Northwind Harbor Labs, Inc.  All rights reserved.")] [SqlTable] public class ExtCore_SqlTable_WindowPreference : ExtCore_SqlTable
  {
    /// <summary>
    /// Backing fields for the column descriptors. Each stays null until its property getter runs
    /// for the first time and creates it.
    /// </summary>
    protected ExtCore_DescBool    _PreviewVisible;
    protected ExtCore_DescInteger _ColumnWidth1;
    protected ExtCore_DescInteger _ColumnWidth2;
    protected ExtCore_DescInteger _ColumnWidth3;
    protected ExtCore_DescInteger _ContentType;
    protected ExtCore_DescInteger _Height;
    protected ExtCore_DescInteger _LeftSide;
    protected ExtCore_DescInteger _ObjectId;
    protected ExtCore_DescInteger _PreferenceVersion;
    protected ExtCore_DescInteger _PrimaryScreenHeight;
    protected ExtCore_DescInteger _PrimaryScreenWidth;
    protected ExtCore_DescInteger _SortOrderPreference;
    protected ExtCore_DescInteger _SplitterDistance;
    protected ExtCore_DescInteger _TopSide;
    protected ExtCore_DescInteger _UserId;
    protected ExtCore_DescInteger _ViewType;
    protected ExtCore_DescInteger _Width;
    protected ExtCore_DescInteger _WindowId;
    protected ExtCore_DescInteger _WindowPreferenceId;
    protected ExtCore_DescInteger _WindowState;

    /// <summary>
    /// Numeric column IDs passed as the first argument to CreateDescInteger or CreateDescBool. Each
    /// one matches the digits of its _CL_ constant below.
    /// </summary>
    public const int _ID_ColumnWidth1 = 53092;
    public const int _ID_ColumnWidth2 = 53093;
    public const int _ID_ColumnWidth3 = 53094;
    public const int _ID_ContentType = 52418;
    public const int _ID_Height = 51551;
    public const int _ID_LeftSide = 51548;
    public const int _ID_ObjectId = 53100;
    public const int _ID_PreferenceVersion = 51562;
    public const int _ID_PreviewVisible = 53095;
    public const int _ID_PrimaryScreenHeight = 51560;
    public const int _ID_PrimaryScreenWidth = 51561;
    public const int _ID_SortOrderPreference = 57717;
    public const int _ID_SplitterDistance = 52419;
    public const int _ID_TopSide = 51549;
    public const int _ID_UserId = 51552;
    public const int _ID_ViewType = 52417;
    public const int _ID_Width = 51550;
    public const int _ID_WindowId = 51553;
    public const int _ID_WindowPreferenceId = 51547;
    public const int _ID_WindowState = 51554;

    /// <summary>
    /// Column names are "CL" followed by the column ID padded with zeros to six digits, e.g.
    /// _ID_ColumnWidth1 53092 gives "CL053092". A new column needs both constants, and they must
    /// agree.
    /// </summary>
    public const string _CL_ColumnWidth1 = "CL053092";
    public const string _CL_ColumnWidth2 = "CL053093";
    public const string _CL_ColumnWidth3 = "CL053094";
    public const string _CL_ContentType = "CL052418";
    public const string _CL_Height = "CL051551";
    public const string _CL_LeftSide = "CL051548";
    public const string _CL_ObjectId = "CL053100";
    public const string _CL_PreferenceVersion = "CL051562";
    public const string _CL_PreviewVisible = "CL053095";
    public const string _CL_PrimaryScreenHeight = "CL051560";
    public const string _CL_PrimaryScreenWidth = "CL051561";
    public const string _CL_SortOrderPreference = "CL057717";
    public const string _CL_SplitterDistance = "CL052419";
    public const string _CL_TopSide = "CL051549";
    public const string _CL_UserId = "CL051552";
    public const string _CL_ViewType = "CL052417";
    public const string _CL_Width = "CL051550";
    public const string _CL_WindowId = "CL051553";
    public const string _CL_WindowPreferenceId = "CL051547";
    public const string _CL_WindowState = "CL051554";

//### TABLE PROPERTIES

//   .###.....######.##.....##.########.#### ########..########
//   ####....##......##.....##....##.....##.##.....##.##......
//  .####....##......##.....##....##.....##.##......##.##......
//  .####....######.##.....##....##.....##.########..######..
//   ####.....##......##.....##....##.....##.##...##...##......
//   ####....##......##.....##....##.....##.##....##..##......
//   .###.....######...#######.....##....#### ##.....##.########

    public new ExtCore_Context context { get { return base.context; } }

    /// <summary>
    /// The static readonly field means every instance of this class returns the same StaticData
    /// object.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } } static readonly ExtCore_SqlTableStaticData _StaticData = new();

    /// <summary>
    /// Getter pattern used by every column. The first call creates the descriptor from the ID, the
    /// column name and the symbolic name, and stores it in the backing field. Later calls return
    /// that same object.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescBool    PreviewVisible          { get { if (_PreviewVisible         == null) { _PreviewVisible         = CreateDescBool   (_ID_PreviewVisible                        , _CL_PreviewVisible        ,"PreviewVisible"        ); } return _PreviewVisible        ; } }
    [ColumnDescriptor] public ExtCore_DescInteger ColumnWidth1            { get { if (_ColumnWidth1           == null) { _ColumnWidth1           = CreateDescInteger(_ID_ColumnWidth1                          , _CL_ColumnWidth1          ,"ColumnWidth1"          ); } return _ColumnWidth1          ; } }
    [ColumnDescriptor] public ExtCore_DescInteger ColumnWidth2            { get { if (_ColumnWidth2           == null) { _ColumnWidth2           = CreateDescInteger(_ID_ColumnWidth2                          , _CL_ColumnWidth2          ,"ColumnWidth2"          ); } return _ColumnWidth2          ; } }
    [ColumnDescriptor] public ExtCore_DescInteger ColumnWidth3            { get { if (_ColumnWidth3           == null) { _ColumnWidth3           = CreateDescInteger(_ID_ColumnWidth3                          , _CL_ColumnWidth3          ,"ColumnWidth3"          ); } return _ColumnWidth3          ; } }
    [ColumnDescriptor] public ExtCore_DescInteger ContentType             { get { if (_ContentType            == null) { _ContentType            = CreateDescInteger(_ID_ContentType                           , _CL_ContentType           ,"ContentType"           ); } return _ContentType           ; } }
    [ColumnDescriptor] public ExtCore_DescInteger Height                  { get { if (_Height                 == null) { _Height                 = CreateDescInteger(_ID_Height                                , _CL_Height                ,"Height"                ); } return _Height                ; } }
    [ColumnDescriptor] public ExtCore_DescInteger LeftSide                { get { if (_LeftSide               == null) { _LeftSide               = CreateDescInteger(_ID_LeftSide                              , _CL_LeftSide              ,"LeftSide"              ); } return _LeftSide              ; } }
    [ColumnDescriptor] public ExtCore_DescInteger ObjectId                { get { if (_ObjectId               == null) { _ObjectId               = CreateDescInteger(_ID_ObjectId                              , _CL_ObjectId              ,"ObjectId"              ); } return _ObjectId              ; } }
    [ColumnDescriptor] public ExtCore_DescInteger PreferenceVersion       { get { if (_PreferenceVersion      == null) { _PreferenceVersion      = CreateDescInteger(_ID_PreferenceVersion                     , _CL_PreferenceVersion     ,"PreferenceVersion"     ); } return _PreferenceVersion     ; } }
    [ColumnDescriptor] public ExtCore_DescInteger PrimaryScreenHeight     { get { if (_PrimaryScreenHeight    == null) { _PrimaryScreenHeight    = CreateDescInteger(_ID_PrimaryScreenHeight                   , _CL_PrimaryScreenHeight   ,"PrimaryScreenHeight"   ); } return _PrimaryScreenHeight   ; } }
    [ColumnDescriptor] public ExtCore_DescInteger PrimaryScreenWidth      { get { if (_PrimaryScreenWidth     == null) { _PrimaryScreenWidth     = CreateDescInteger(_ID_PrimaryScreenWidth                    , _CL_PrimaryScreenWidth    ,"PrimaryScreenWidth"    ); } return _PrimaryScreenWidth    ; } }
    [ColumnDescriptor] public ExtCore_DescInteger SortOrderPreference     { get { if (_SortOrderPreference    == null) { _SortOrderPreference    = CreateDescInteger(_ID_SortOrderPreference                   , _CL_SortOrderPreference   ,"SortOrderPreference"   ); } return _SortOrderPreference   ; } }
    [ColumnDescriptor] public ExtCore_DescInteger SplitterDistance        { get { if (_SplitterDistance       == null) { _SplitterDistance       = CreateDescInteger(_ID_SplitterDistance                      , _CL_SplitterDistance      ,"SplitterDistance"      ); } return _SplitterDistance      ; } }
    [ColumnDescriptor] public ExtCore_DescInteger TopSide                 { get { if (_TopSide                == null) { _TopSide                = CreateDescInteger(_ID_TopSide                               , _CL_TopSide               ,"TopSide"               ); } return _TopSide               ; } }
    /// <summary>
    /// UserId is the only column whose getter also sets NullAllowed to true. Because this happens
    /// inside the null check, it runs once, right after creation.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescInteger UserId                  { get { if (_UserId                 == null) { _UserId                 = CreateDescInteger(_ID_UserId , _CL_UserId                   ,"UserId"                ); _UserId.NullAllowed = true; } return _UserId                ; } }
    [ColumnDescriptor] public ExtCore_DescInteger ViewType                { get { if (_ViewType               == null) { _ViewType               = CreateDescInteger(_ID_ViewType                              , _CL_ViewType              ,"ViewType"              ); } return _ViewType              ; } }
    [ColumnDescriptor] public ExtCore_DescInteger Width                   { get { if (_Width                  == null) { _Width                  = CreateDescInteger(_ID_Width                                 , _CL_Width                 ,"Width"                 ); } return _Width                 ; } }
    [ColumnDescriptor] public ExtCore_DescInteger WindowId                { get { if (_WindowId               == null) { _WindowId               = CreateDescInteger(_ID_WindowId                              , _CL_WindowId              ,"WindowId"              ); } return _WindowId              ; } }
    /// <summary>
    /// The identity key column is built with CreateDescInteger_Identity instead of
    /// CreateDescInteger, and it carries the IdentityKey attribute in addition to ColumnDescriptor.
    /// </summary>
    [ColumnDescriptor] [IdentityKey] public ExtCore_DescInteger WindowPreferenceId   { get { if (_WindowPreferenceId  == null) { _WindowPreferenceId  = CreateDescInteger_Identity (_ID_WindowPreferenceId, _CL_WindowPreferenceId  ,"WindowPreferenceId"                             ); } return _WindowPreferenceId  ; } }
    [ColumnDescriptor] public ExtCore_DescInteger WindowState             { get { if (_WindowState            == null) { _WindowState            = CreateDescInteger(_ID_WindowState                           , _CL_WindowState           ,"WindowState"           ); } return _WindowState           ; } }

    /// <summary>
    /// Returns the static list declared at the end of the class, so all instances share one list.
    /// RegisterTableReferences is empty, so nothing in this class adds to it.
    /// </summary>
    protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;

//   .##....##.########.##......##
//   .##...##.....##....##..##..##
//   .##..##......##....##..##..##
//   .#####.......##....##..##..##
//   .##..##......##....##..##..##
//   .##...##.....##....##..##..##
//   .##....##....##.....###..###.

    public ExtCore_SqlTable_WindowPreference(ExtCore_Context context                                         ) : base(context                   ) {}
    /// <summary>
    /// Like the first constructor, these overloads pass context, sqldatabase and flgSelect to the
    /// base constructor unchanged and add no setup of their own.
    /// </summary>
    public ExtCore_SqlTable_WindowPreference(ExtCore_Context context, bool flgSelect                           ) : base(context, flgSelect        ) {}
    public ExtCore_SqlTable_WindowPreference(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase          ) : base(context, sqldatabase      ) {}
    public ExtCore_SqlTable_WindowPreference(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}

    /// <summary>
    /// Left empty because every descriptor is created by its own property getter when first read.
    /// </summary>
    public override void CreateDescriptors() {}

    public override void CreateTableExtension()
    {
      // The extension is requested only while _TableExtension is null. The table passes itself to
      // GetInstance_WindowPreference and does not use a return value.
      if (_TableExtension == null) context.global.TableExtensions.GetInstance_WindowPreference(this);
    }
    
    public override void DefineConstraints()
    {
      // Allows at most one row per combination of user, window and primary screen size. For
      // example, one user with the same window at 1920x1080 and 1280x1024 has two rows, and a
      // second row for 1920x1080 breaks the constraint. Reading UserId here also creates its
      // descriptor with NullAllowed set.
      DefineConstraint_Unique(UserId, WindowId, PrimaryScreenWidth, PrimaryScreenHeight);
      // Links UserId to the User table, naming the referenced column by its literal name
      // "CL011072".
      DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
    }

    /// <summary>
    /// No indexes are defined beyond those that come from the constraints above.
    /// </summary>
    public override void DefineIndexes()
    {
    }

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      // GetProperties with no flags returns public properties only, both instance and static. That
      // covers the descriptor properties, StaticData and context.
      var ar1 = GetType().GetProperties();
      // With Instance, Public and NonPublic set, the protected backing fields are included. The
      // const and static fields are left out, because constants are static.
      var ar2 = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
      return (ar1, ar2);
    }

    /// <summary>
    /// Registration hooks with empty bodies. The table registers no related tables, table
    /// references or view models.
    /// </summary>
    [AutoUpdate] public override void RegisterRelatedTables() {}
    [AutoUpdate] public override void RegisterTableReferences() {}
    [AutoUpdate] public override void RegisterViewModels() {}

    public override void SetTableInfo()
    {
      // The table's name comes from the shared ExtCore_TableNames constant, while the view,
      // symbolic and display names are literal strings.
      TableName                 = ExtCore_TableNames.WindowPreference;
      // TableId 51546 is one below _ID_WindowPreferenceId 51547.
      TableId                   = 51546;
      ViewName                  = "viewWindowPreference";
      SymbolicName              = "WindowPreference";
      DisplayName               = "Window Preference";
      TriggersSupplied          = true;
      SkipExport                = true;
      // Called after all the assignments above, so those values are already set when SqlInitialize
      // runs.
      SqlInitialize();
    }

    /// <summary>
    /// Created once per type and never filled by this class, so _TableReferenceList returns an
    /// empty list.
    /// </summary>
    static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new();
  }
}
