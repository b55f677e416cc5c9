/*
 * Maps one SQL table of year-end history rows, giving each column a typed descriptor and building
 * delete and select statements that filter on the organization column. Each column pairs a numeric
 * ID constant with a column-name constant made of "CL" plus the same number zero-padded to six
 * digits, so _ID_OrgId 42752 goes with "CL042752". The property getters build descriptors lazily
 * through the base class's Create methods, then cache them in the protected fields. SetTableInfo
 * binds the table to the license database, names it, and calls SqlInitialize once every setting is
 * in place. The query helpers write a filter onto the instance and then have the base class
 * produce the statement from it.
 */
using System ;
using System.Reflection ;
using System.Linq.Expressions ;
using System.Dynamic ;
using ExtCore ;

namespace        TrlCore
{
/// <summary>
///
/// Sql Table:  Abstraction of Year End History
///
///     File Name:  TrlCore_SqlTable_YearEndHistory.cs
/// </summary>

#region YearEndHistory

[SqlTable]
#region YearEndHistory
[AutoUpdateAttribute]
#endregion
public class    TrlCore_SqlTable_YearEndHistory : ExtCore_SqlTable
{
    /// <summary>
    /// Backing fields for the column properties; each stays null until its property is first read,
    /// and GetReflectionInfo reaches them through the NonPublic binding flag.
    /// </summary>
    protected ExtCore_DescDateTime _DateCreate ;
    protected ExtCore_DescDateTime _MiscDate1 ;
    protected ExtCore_DescDateTime _ReportDate ;
    protected ExtCore_DescDecimal _MiscDecimal1 ;
    protected ExtCore_DescDecimal _ReceiptsYearEndTotal ;
    protected ExtCore_DescInteger _MiscInteger1 ;
    protected ExtCore_DescInteger _OrgId ;
    protected ExtCore_DescInteger _SoftwareId ;
    protected ExtCore_DescInteger _VersionId ;
    protected ExtCore_DescInteger _YearEndHistoryId ;
    protected ExtCore_DescString _MiscString1 ;
    protected ExtCore_DescString _Version ;
    protected ExtCore_DescString _Year ;

    /// <summary>
    /// Numeric column IDs, all just above the table ID 42745 set in SetTableInfo; each must stay
    /// equal to the number inside its matching _CL_ constant.
    /// </summary>
    public const    int _ID_DateCreate = 42746 ;
    public const    int _ID_MiscDate1 = 42747 ;
    public const    int _ID_MiscDecimal1 = 42749 ;
    public const    int _ID_MiscInteger1 = 42751 ;
    public const    int _ID_MiscString1 = 42753 ;
    public const    int _ID_OrgId = 42752 ;
    public const    int _ID_ReceiptsYearEndTotal = 42750 ;
    public const    int _ID_ReportDate = 42748 ;
    public const    int _ID_SoftwareId = 42755 ;
    public const    int _ID_Version = 42756 ;
    public const    int _ID_VersionId = 42757 ;
    public const    int _ID_Year = 42754 ;
    public const    int _ID_YearEndHistoryId = 42758 ;

    /// <summary>
    /// Physical column names used in generated SQL; DeleteRowsforOrg and the int overload of
    /// SelectRowsForOrganization spell out "CL042752" directly, so changing _CL_OrgId alone would
    /// not change them.
    /// </summary>
    public const    string _CL_DateCreate = "CL042746" ;
    public const    string _CL_MiscDate1 = "CL042747" ;
    public const    string _CL_MiscDecimal1 = "CL042749" ;
    public const    string _CL_MiscInteger1 = "CL042751" ;
    public const    string _CL_MiscString1 = "CL042753" ;
    public const    string _CL_OrgId = "CL042752" ;
    public const    string _CL_ReceiptsYearEndTotal = "CL042750" ;
    public const    string _CL_ReportDate = "CL042748" ;
    public const    string _CL_SoftwareId = "CL042755" ;
    public const    string _CL_Version = "CL042756" ;
    public const    string _CL_VersionId = "CL042757" ;
    public const    string _CL_Year = "CL042754" ;
    public const    string _CL_YearEndHistoryId = "CL042758" ;

    /// <summary>
    /// Static, so every object of this table class shares this one instance; the StaticData
    /// override hands this same object to the base class for each instance.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData   _StaticData = new ExtCore_SqlTableStaticData() ;
    /// <summary>
    /// Hides the base context with a typed view; the cast throws InvalidCastException if the stored
    /// context is not a TrlCore_Context.
    /// </summary>
    public new TrlCore_Context context { get { return (TrlCore_Context)base.context ; } }
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData ; } }

    /// <summary>
    /// Every column property below follows the same lazy pattern: the first read creates the
    /// descriptor from the ID constant, the column-name constant and the property name, and later
    /// reads return the cached object, so repeated access never builds a second descriptor.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescDateTime     DateCreate
                                        {
                                        get
                                        {
                                        // Null is the only "not yet built" marker; nothing here
                                        // clears the field, so the descriptor lives as long as
                                        // this table object.
                                        if  ( _DateCreate == null )

                                            _DateCreate = CreateDescDateTime ( _ID_DateCreate,
                                                                                _CL_DateCreate,
                                                                                "DateCreate" ) ;

                                        return _DateCreate ;
                                        }
                                        }

    [ColumnDescriptorAttribute]
    public ExtCore_DescDateTime     MiscDate1
                                        {
                                        get
                                        {
                                        if  ( _MiscDate1 == null )

                                            _MiscDate1 = CreateDescDateTime ( _ID_MiscDate1,
                                                                                _CL_MiscDate1,
                                                                                "MiscDate1" ) ;

                                        return _MiscDate1 ;
                                        }
                                        }

    [ColumnDescriptorAttribute]
    public ExtCore_DescDateTime     ReportDate
                                        {
                                        get
                                        {
                                        if  ( _ReportDate == null )

                                            _ReportDate = CreateDescDateTime ( _ID_ReportDate,
                                                                                _CL_ReportDate,
                                                                                "ReportDate" ) ;

                                        return _ReportDate ;
                                        }
                                        }

    /// <summary>
    /// Decimal columns use CreateDescDecimal; the call has the same shape as for the date columns,
    /// and only the descriptor type differs.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescDecimal      MiscDecimal1
                                        {
                                        get
                                        {
                                        if  ( _MiscDecimal1 == null )

                                            _MiscDecimal1 = CreateDescDecimal ( _ID_MiscDecimal1,
                                                                                _CL_MiscDecimal1,
                                                                                "MiscDecimal1" ) ;

                                        return _MiscDecimal1 ;
                                        }
                                        }

    [ColumnDescriptorAttribute]
    public ExtCore_DescDecimal      ReceiptsYearEndTotal
                                        {
                                        get
                                        {
                                        if  ( _ReceiptsYearEndTotal == null )

                                            _ReceiptsYearEndTotal = CreateDescDecimal ( _ID_ReceiptsYearEndTotal,
                                                                                _CL_ReceiptsYearEndTotal,
                                                                                "ReceiptsYearEndTotal" ) ;

                                        return _ReceiptsYearEndTotal ;
                                        }
                                        }

    /// <summary>
    /// Integer columns go through CreateDescInteger; OrgId below is the column the organization
    /// filters act on.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger      MiscInteger1
                                        {
                                        get
                                        {
                                        if  ( _MiscInteger1 == null )

                                            _MiscInteger1 = CreateDescInteger ( _ID_MiscInteger1,
                                                                                _CL_MiscInteger1,
                                                                                "MiscInteger1" ) ;

                                        return _MiscInteger1 ;
                                        }
                                        }

    /// <summary>
    /// The parameter overload of SelectRowsForOrganization passes this property to Where, so it
    /// reaches the same column as the literal "CL042752" used elsewhere.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger      OrgId
                                        {
                                        get
                                        {
                                        if  ( _OrgId == null )

                                            _OrgId = CreateDescInteger ( _ID_OrgId,
                                                                                _CL_OrgId,
                                                                                "OrgId" ) ;

                                        return _OrgId ;
                                        }
                                        }

    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger      SoftwareId
                                        {
                                        get
                                        {
                                        if  ( _SoftwareId == null )

                                            _SoftwareId = CreateDescInteger ( _ID_SoftwareId,
                                                                                _CL_SoftwareId,
                                                                                "SoftwareId" ) ;

                                        return _SoftwareId ;
                                        }
                                        }

    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger      VersionId
                                        {
                                        get
                                        {
                                        if  ( _VersionId == null )

                                            _VersionId = CreateDescInteger ( _ID_VersionId,
                                                                                _CL_VersionId,
                                                                                "VersionId" ) ;

                                        return _VersionId ;
                                        }
                                        }

    /// <summary>
    /// The only column marked IdentityKey, and the only one built through
    /// CreateDescInteger_Identity rather than CreateDescInteger.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptorAttribute]
    public ExtCore_DescInteger      YearEndHistoryId
                                        {
                                        get
                                        {
                                        if  ( _YearEndHistoryId == null )

                                            _YearEndHistoryId = CreateDescInteger_Identity (
                                                                                    _ID_YearEndHistoryId,
                                                                                    _CL_YearEndHistoryId,
                                                                                    "YearEndHistoryId" ) ;

                                        return _YearEndHistoryId ;
                                        }
                                        }

    /// <summary>
    /// String columns pass a fourth argument that the other Create calls do not take; it is 255
    /// here and for Year, and 64000 for Version.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescString       MiscString1
                                        {
                                        get
                                        {
                                        if  ( _MiscString1 == null )

                                            _MiscString1 = CreateDescString ( _ID_MiscString1,
                                                                                _CL_MiscString1,
                                                                                "MiscString1",
                                                                                255 ) ;

                                        return _MiscString1 ;
                                        }
                                        }

    /// <summary>
    /// Takes 64000 as its fourth argument, where the other two string columns take 255.
    /// </summary>
    [ColumnDescriptorAttribute]
    public ExtCore_DescString       Version
                                        {
                                        get
                                        {
                                        if  ( _Version == null )

                                            _Version = CreateDescString ( _ID_Version,
                                                                                _CL_Version,
                                                                                "Version",
                                                                                64000 ) ;

                                        return _Version ;
                                        }
                                        }

    [ColumnDescriptorAttribute]
    public ExtCore_DescString       Year
                                        {
                                        get
                                        {
                                        if  ( _Year == null )

                                            _Year = CreateDescString ( _ID_Year,
                                                                                _CL_Year,
                                                                                "Year",
                                                                                255 ) ;

                                        return _Year ;
                                        }
                                        }

    /// <summary>
    /// The four constructors only forward their arguments to the base; the overloads differ in
    /// whether a database object and the flgSelect flag are given.
    /// </summary>
    public                      TrlCore_SqlTable_YearEndHistory ( TrlCore_Context context )
                                                                    : base ( context )
                                {
                                }
    public                      TrlCore_SqlTable_YearEndHistory ( TrlCore_Context context,
                                                                bool flgSelect )
                                    : base ( context,
                                        flgSelect )
                                {
                                }
    public                      TrlCore_SqlTable_YearEndHistory ( TrlCore_Context context,
                                                                ExtCore_SqlDatabase sqldatabase )
                                                                    : base ( context,
                                                                                sqldatabase )
                                {
                                }
    /// <summary>
    /// Passes both optional arguments together; any per-table setup lives in SetTableInfo, not in
    /// these constructors.
    /// </summary>
    public                      TrlCore_SqlTable_YearEndHistory ( TrlCore_Context context,
                                                                    ExtCore_SqlDatabase sqldatabase,
                                                                    bool flgSelect )
                                                                    : base ( context,
                                                                                sqldatabase,
                                                                                flgSelect )
                                {
                                }
    /// <summary>
    /// Correct, CreateDescriptors and DefineConstraints have empty bodies, so this table adds no
    /// correction step, no eager descriptor creation and no constraints; descriptors appear only
    /// through the lazy getters.
    /// </summary>
    public override void        Correct ( ExtCore_SqlConn sqlconn )
                                {
                                }
    public override void        CreateDescriptors ( )
                                {
                                }
    public override void        DefineConstraints ( )
                                {
                                }

    /// <summary>
    /// Deletes rows whose organization column equals the argument; the parameter is named
    /// intVoterId, but the literal below names the same column as _CL_OrgId.
    /// </summary>
    public void                 DeleteRowsforOrg ( ExtCore_SqlConn sqlconn, int intVoterId )
                                {
                                // Overwrites any earlier filter on this instance rather than
                                // adding to it, so SqlDelete sees only this condition; an argument
                                // of 17 gives the text CL042752=17.
                                strWhere = "CL042752=" + intVoterId.ToString() ;
                                // Must run after strWhere is set, since the delete goes through
                                // the given connection using the filter held on the instance.
                                SqlDelete ( sqlconn ) ;
                                }
    /// <summary>
    /// Feeds reflection data to the base class. GetProperties without flags returns public
    /// properties, both instance and static, while the field call asks for instance members only.
    /// That includes the protected backing fields but excludes the static _StaticData and the const
    /// ID and name fields.
    /// </summary>
    [AutoUpdateAttribute]
    protected override (PropertyInfo [], FieldInfo []) GetReflectionInfo ( )
                                {
                                return ( GetType().GetProperties(),
                                            GetType().GetFields(    BindingFlags.Instance |
                                                                    BindingFlags.Public |
                                                                    BindingFlags.NonPublic) ) ;
                                }
    /// <summary>
    /// Load also has no body, so this table adds nothing to loading beyond the base class.
    /// </summary>
    public override void        Load ( ExtCore_SqlConn sqlconn )
                                {
                                }
    /// <summary>
    /// Registers no references to other tables.
    /// </summary>
    [AutoUpdateAttribute]
    public override void        RegisterTableReferences ( )
                                {
                                }
    /// <summary>
    /// Builds a select limited to one organization without running it, writing the number straight
    /// into the filter text; 42 gives CL042752=42. It overwrites strWhere just as DeleteRowsforOrg
    /// does.
    /// </summary>
    public string               SelectRowsForOrganization ( int intId )
                                {
                                strWhere = "CL042752=" + intId.ToString() ;
                                SetSqlSelect() ;
                                // strSql holds the statement SetSqlSelect produced, so these two
                                // lines cannot swap order.
                                return strSql ;
                                }
    /// <summary>
    /// Builds the same select as the int overload, but the value arrives as an ExtCore_SqlParm and
    /// the condition is set through Where on the OrgId descriptor instead of a literal column name.
    /// </summary>
    public string               SelectRowsForOrganization ( ExtCore_SqlParm sqlparmOrgId )
                                {
                                // Sets the condition that OrgId equals the supplied parameter; it
                                // comes before SetSqlSelect so the generated statement includes
                                // it.
                                Where ( OrgId, "=", sqlparmOrgId ) ;
                                SetSqlSelect() ;
                                return strSql ;
                                }
    /// <summary>
    /// Fixes the table's identity and home database; SqlInitialize is called last, after every
    /// property is set.
    /// </summary>
    public override void        SetTableInfo ( )
                                {
                                // Takes the license database from the context's global settings
                                // and assigns it as this table's database.
                                sqldatabase = context.global.sqldatabaseLicense ;

                                // The physical name follows the same "TB" plus six-digit pattern
                                // as the column names, matching TableId 42745.
                                TableName = "TB042745" ;
                                TableId = 42745 ;
                                DisplayName = "Year End History" ;
                                SymbolicName = "YearEndHistory" ;
                                // RegisteredDatabasesOnly is set, and the one database registered
                                // below is "License", in line with the sqldatabaseLicense assigned
                                // above.
                                TriggersSupplied = true ;
                                RegisteredDatabasesOnly = true ;
                                RegisterDatabase ( "License" ) ;
                                // Called last, after the names, IDs and database above are in
                                // place.
                                SqlInitialize() ;
                                }
}
#endregion
}
