/*
 * Declares marker attributes for entities, view models, SQL tables, binders, joins and columns,
 * plus DescriptorInfo, a record for one described column. Most of the attribute classes expose a
 * static ShortName that cuts the trailing "Attribute" off a hard-coded copy of the class name,
 * which gives the form written inside square brackets. The AttributeUsage on each class limits
 * where it may be placed, and the compiler rejects any other placement. Only PatternAttribute and
 * RetiredColumnDescriptorAttribute have members that hold their constructor arguments.
 * DescriptorInfo groups the reflected field or property for one column with its flags, id and
 * name.
 */
using System;
using System.Reflection;
using System.Data;

namespace ExtCore {
    /// <summary>
    /// No AttributeUsage is declared, so the defaults inherited from System.Attribute apply: it may
    /// be placed on any target, at most once per target, and reflection with inherit set to true
    /// also reports it on derived members.
    /// </summary>
    public class AutoGenerateAttribute : Attribute {
        public static string ShortName {
            get {
                // The literal is 21 characters and "Attribute" is 9, so Substring(0, 12) gives
                // "AutoGenerate". Because the literal is hard-coded, renaming the class leaves
                // this value unchanged.
                return "AutoGenerateAttribute".Substring(0, "AutoGenerateAttribute".Length - "Attribute".Length);
            }
        }

        public AutoGenerateAttribute() {

        }
    }

    /// <summary>
    /// Like AutoGenerateAttribute, it declares no AttributeUsage, so it may be placed on any
    /// target, once per target.
    /// </summary>
    public class AutoUpdateAttribute : Attribute {
        public static string ShortName {
            get {
                // 19 characters minus 9 leaves 10, giving "AutoUpdate".
                return "AutoUpdateAttribute".Substring(0, "AutoUpdateAttribute".Length - "Attribute".Length);
            }
        }

        public AutoUpdateAttribute() {

        }
    }

    /// <summary>
    /// Limited to properties. The field-level column markers are DynamicColumnDescriptorAttribute
    /// and RetiredColumnDescriptorAttribute, while VirtualColumnDescriptorAttribute and
    /// GenericColumnDescriptorAttribute accept both fields and properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnDescriptorAttribute : Attribute {
        public static string ShortName {
            get {
                // 25 characters minus 9 gives Substring(0, 16), which is "ColumnDescriptor".
                return "ColumnDescriptorAttribute".Substring(0, "ColumnDescriptorAttribute".Length - "Attribute".Length);
            }
        }

        public ColumnDescriptorAttribute() {

        }
    }

    /// <summary>
    /// Only classes may carry it. AllowMultiple keeps its default of false, so a class can carry at
    /// most one, and Inherited defaults to true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ControllerClassAttribute : Attribute {
        public static string ShortName {
            get {
                return "ControllerClassAttribute".Substring(0, "ControllerClassAttribute".Length - "Attribute".Length);
            }
        }

        /// <summary>
        /// Positional arguments, like those of every attribute constructor here, must be
        /// compile-time constants such as string literals or nameof expressions.
        /// </summary>
        public ControllerClassAttribute(string entityName, string sqlTableName) {

        }
    }

    /// <summary>
    /// AttributeTargets.All lets it sit on assemblies, types, members, parameters and return
    /// values, at most once on each.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class CopyrightAttribute : Attribute {
        public static string ShortName {
            get {
                return "CopyrightAttribute".Substring(0, "CopyrightAttribute".Length - "Attribute".Length);
            }
        }

        public CopyrightAttribute(string strText) { }
    }

    /// <summary>
    /// Only fields may carry it, at most one per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DynamicColumnDescriptorAttribute : Attribute {
        public static string ShortName {
            get {
                // 32 characters minus 9 gives "DynamicColumnDescriptor".
                return "DynamicColumnDescriptorAttribute".Substring(0, "DynamicColumnDescriptorAttribute".Length - "Attribute".Length);
            }
        }

        public DynamicColumnDescriptorAttribute() {

        }

    }

    /// <summary>
    /// Only classes may carry it, and it takes an entity name and a table name in that order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityPartialModelAttribute : Attribute
    {
        public static string ShortName
        {
            get
            {
                // 27 characters minus 9 gives Substring(0, 18), which is "EntityPartialModel".
                return "EntityPartialModelAttribute".Substring(0, "EntityPartialModelAttribute".Length - "Attribute".Length);
            }
        }

        public EntityPartialModelAttribute(string entityName, string sqltableName) {

        }
    }

    /// <summary>
    /// Takes the same two strings, in the same order, as EntityPartialModelAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityRepositoryAttribute : Attribute {
        public static string ShortName {
            get {
                return "EntityRepositoryAttribute".Substring(0, "EntityRepositoryAttribute".Length - "Attribute".Length);
            }
        }

        public EntityRepositoryAttribute(string entityName, string sqltableName) {

        }
    }

    /// <summary>
    /// Accepts fields and properties alike. Unlike most attributes here, it has no ShortName
    /// member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Property
        )]
    public class GenericColumnDescriptorAttribute : Attribute {
        public GenericColumnDescriptorAttribute() { }
    }

    /// <summary>
    /// Only properties may carry it, at most one per property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IdentityKeyAttribute : Attribute {
        public static string ShortName {
            get {
                // 20 characters minus 9 gives "IdentityKey".
                return "IdentityKeyAttribute".Substring(0, "IdentityKeyAttribute".Length - "Attribute".Length);
            }
        }

        public IdentityKeyAttribute() {

        }
    }

    /// <summary>
    /// This attribute and every Join attribute below target only methods, so join metadata is
    /// attached to methods rather than to classes or properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JoinIdentityAttribute : Attribute {
        public static string ShortName {
            get {
                // 21 characters minus 9 gives "JoinIdentity".
                return "JoinIdentityAttribute".Substring(0, "JoinIdentityAttribute".Length - "Attribute".Length);
            }
        }

        /// <summary>
        /// AllowMultiple is false, so a method carries at most one JoinIdentity. It can still
        /// combine it with the other Join attributes, because each one is a separate type.
        /// </summary>
        public JoinIdentityAttribute(string enumMember) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JoinInnerAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinInnerAttribute".Substring(0, "JoinInnerAttribute".Length - "Attribute".Length);
            }
        }

        public JoinInnerAttribute() {

        }
    }

    /// <summary>
    /// The Generic and GenericDefault variants of the inner and outer joins are distinct types, so
    /// one method may carry several of them at once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JoinInnerGenericAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinInnerGenericAttribute".Substring(0, "JoinInnerGenericAttribute".Length - "Attribute".Length);
            }
        }

        public JoinInnerGenericAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JoinInnerGenericDefaultAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinInnerGenericDefaultAttribute".Substring(0, "JoinInnerGenericDefaultAttribute".Length - "Attribute".Length);
            }
        }

        public JoinInnerGenericDefaultAttribute() {

        }
    }

    /// <summary>
    /// Takes two strings, foreignKey first and key second. Swapping them at a usage site still
    /// compiles, because both are strings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JoinLinkageAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinLinkageAttribute".Substring(0, "JoinLinkageAttribute".Length - "Attribute".Length);
            }
        }

        public JoinLinkageAttribute(string foreignKey, string key) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JoinOuterAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinOuterAttribute".Substring(0, "JoinOuterAttribute".Length - "Attribute".Length);
            }
        }

        public JoinOuterAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JoinOuterGenericAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinOuterGenericAttribute".Substring(0, "JoinOuterGenericAttribute".Length - "Attribute".Length);
            }
        }

        public JoinOuterGenericAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JoinOuterGenericDefaultAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinOuterGenericDefaultAttribute".Substring(0, "JoinOuterGenericDefaultAttribute".Length - "Attribute".Length);
            }
        }

        public JoinOuterGenericDefaultAttribute() {

        }
    }

    /// <summary>
    /// Takes a single alias string, at most one per method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JoinTableNameAsAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinTableNameAsAttribute".Substring(0, "JoinTableNameAsAttribute".Length - "Attribute".Length);
            }
        }

        public JoinTableNameAsAttribute(string tableAlias) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JoinTableReferenceAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinTableReferenceAttribute".Substring(0, "JoinTableReferenceAttribute".Length - "Attribute".Length);
            }
        }

        public JoinTableReferenceAttribute(string tableReference) { }
    }

    /// <summary>
    /// Takes a single reference string, like JoinTableReferenceAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JoinViewModelReferenceAttribute : Attribute {
        public static string ShortName {
            get {
                return "JoinViewModelReferenceAttribute".Substring(0, "JoinViewModelReferenceAttribute".Length - "Attribute".Length);
            }
        }

        public JoinViewModelReferenceAttribute(string viewModelReference) { }
    }

    /// <summary>
    /// Accepts fields and properties and has no ShortName. DescriptorInfo carries a flag with the
    /// same name, isLicenseDatabaseOnly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Property
        )]
    public class LicenseDatabaseOnlyAttribute : Attribute
    {
        public LicenseDatabaseOnlyAttribute() { }
    }

    /// <summary>
    /// Declares no AttributeUsage, so it may be placed on any target, once per target, like
    /// AutoUpdateAttribute.
    /// </summary>
    public class ManualUpdateAttribute : Attribute {
        public static string ShortName {
            get {
                return "ManualUpdateAttribute".Substring(0, "ManualUpdateAttribute".Length - "Attribute".Length);
            }
        }

        public ManualUpdateAttribute() {

        }
    }

    /// <summary>
    /// Has no ShortName, and only classes with AttributeTargets.All may place it on anything.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PatternAttribute : Attribute
    {
        /// <summary>
        /// The public setter also allows named-argument syntax. With [Pattern("a", Pattern = "b")]
        /// the constructor first stores "a", then the named assignment runs and leaves "b".
        /// </summary>
        public string Pattern
        {
            get;
            set;
        }

        /// <summary>
        /// The string is stored unchanged, with no check. A null argument leaves Pattern null.
        /// </summary>
        public PatternAttribute(string strPattern)
        {
            Pattern = strPattern;
        }
    }

    /// <summary>
    /// Only fields may carry it, at most one per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RetiredColumnDescriptorAttribute : Attribute
    {
        /// <summary>
        /// Public fields are filled by the constructor. For example, [RetiredColumnDescriptor(7,
        /// "Old")] read through reflection yields ColumnId 7 and ColumnName "Old".
        /// </summary>
        public int ColumnId;
        public string ColumnName;
        public static string ShortName
        {
            get
            {
                // 32 characters minus 9 gives "RetiredColumnDescriptor".
                return "RetiredColumnDescriptorAttribute".Substring(0, "RetiredColumnDescriptorAttribute".Length - "Attribute".Length);
            }
        }

        /// <summary>
        /// Both values are assigned as given, so a negative id or a null name is kept unchanged.
        /// </summary>
        public RetiredColumnDescriptorAttribute(int columnId, string columnName) {
            ColumnId = columnId;
            ColumnName = columnName;
        }

    }

    /// <summary>
    /// Only classes may carry it, and it takes an entity name and then an SQL table name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SqlBinderAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlBinderAttribute".Substring(0, "SqlBinderAttribute".Length - "Attribute".Length);
            }
        }

        public SqlBinderAttribute(string entityName, string sqlTableName) {

        }
    }

    /// <summary>
    /// This SqlTable marker and the SqlTable variants after it target only classes and take no
    /// arguments, apart from SqlTableVMAttribute, which takes a table name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlTableAttribute".Substring(0, "SqlTableAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableEnumerableAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlTableEnumerableAttribute".Substring(0, "SqlTableEnumerableAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableEnumerableAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableGenericAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlTableGenericAttribute".Substring(0, "SqlTableGenericAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableGenericAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableRetiredColumnsAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlTableRetiredColumnsAttribute".Substring(0, "SqlTableRetiredColumnsAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableRetiredColumnsAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableStoredColumnsAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlTableStoredColumnsAttribute".Substring(0, "SqlTableStoredColumnsAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableStoredColumnsAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableVirtualColumnsAttribute : Attribute {
        public static string ShortName {
            get {
                return "SqlTableVirtualColumnsAttribute".Substring(0, "SqlTableVirtualColumnsAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableVirtualColumnsAttribute() {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SqlTableVMAttribute : Attribute {
        public static string ShortName {
            get {
                // 19 characters minus 9 gives Substring(0, 10), which is "SqlTableVM".
                return "SqlTableVMAttribute".Substring(0, "SqlTableVMAttribute".Length - "Attribute".Length);
            }
        }

        public SqlTableVMAttribute(string sqltableName) {

        }
    }

    /// <summary>
    /// Only classes may carry it. Because AllowMultiple is false, only one of the two overloads
    /// below can apply to a given class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TrlCoreRepositoryAttribute : Attribute {
        public static string ShortName {
            get {
                return "TrlCoreRepositoryAttribute".Substring(0, "TrlCoreRepositoryAttribute".Length - "Attribute".Length);
            }
        }

        /// <summary>
        /// [TrlCoreRepository("T")] binds to this overload.
        /// </summary>
        public TrlCoreRepositoryAttribute(string tableName) {

        }

        /// <summary>
        /// Supplying two strings selects this overload instead, with the table name first and the
        /// alias second.
        /// </summary>
        public TrlCoreRepositoryAttribute(string tableName, string tableNameAs) {

        }
    }

    /// <summary>
    /// The ViewModel markers target only classes. The Base, Basic, Full and Patch forms take only a
    /// table name, while this one and the Projection forms take an entity name before the table
    /// name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelAttribute".Substring(0, "ViewModelAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelAttribute(string entityName, string sqltableName){

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelBaseAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelBaseAttribute".Substring(0, "ViewModelBaseAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelBaseAttribute(string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelBasicAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelBasicAttribute".Substring(0, "ViewModelBasicAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelBasicAttribute(string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelBasicProjectionAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelBasicProjectionAttribute".Substring(0, "ViewModelBasicProjectionAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelBasicProjectionAttribute(string entityName, string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelFullAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelFullAttribute".Substring(0, "ViewModelFullAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelFullAttribute(string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelFullProjectionAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelFullProjectionAttribute".Substring(0, "ViewModelFullProjectionAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelFullProjectionAttribute(string entityName, string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelPatchAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelPatchAttribute".Substring(0, "ViewModelPatchAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelPatchAttribute(string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelPatchProjectionAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelPatchProjectionAttribute".Substring(0, "ViewModelPatchProjectionAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelPatchProjectionAttribute(string entityName, string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelProjectionAttribute : Attribute {
        public static string ShortName {
            get {
                return "ViewModelProjectionAttribute".Substring(0, "ViewModelProjectionAttribute".Length - "Attribute".Length);
            }
        }

        public ViewModelProjectionAttribute(string entityName, string sqltableName) {

        }
    }

    /// <summary>
    /// Accepts fields and properties, so virtual columns can be declared either way.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Property
        )]
    public class VirtualColumnDescriptorAttribute : Attribute {
        public static string ShortName {
            get {
                return "VirtualColumnDescriptorAttribute".Substring(0, "VirtualColumnDescriptorAttribute".Length - "Attribute".Length);
            }
        }

        public VirtualColumnDescriptorAttribute() { }
    }

    /// <summary>
    /// Takes one template string. Its Basic, Full and Patch variants below take an entity name and
    /// a table name instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VMEntityBinderAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMEntityBinderAttribute".Substring(0, "VMEntityBinderAttribute".Length - "Attribute".Length);
            }
        }

        public VMEntityBinderAttribute(string Template) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VMEntityBinderBasicAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMEntityBinderBasicAttribute".Substring(0, "VMEntityBinderBasicAttribute".Length - "Attribute".Length);
            }
        }

        public VMEntityBinderBasicAttribute(string strEntityName, string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VMEntityBinderFullAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMEntityBinderFullAttribute".Substring(0, "VMEntityBinderFullAttribute".Length - "Attribute".Length);
            }
        }

        public VMEntityBinderFullAttribute(string strEntityName, string sqltableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VMEntityBinderPatchAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMEntityBinderPatchAttribute".Substring(0, "VMEntityBinderPatchAttribute".Length - "Attribute".Length);
            }
        }

        public VMEntityBinderPatchAttribute(string strEntityName, string sqltableName) {

        }
    }

    /// <summary>
    /// Takes one template string. Its Basic, Full and Patch variants below take only a table name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VMSqlBinderAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMSqlBinderAttribute".Substring(0, "VMSqlBinderAttribute".Length - "Attribute".Length);
            }
        }

        public VMSqlBinderAttribute(string Template) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VMSqlBinderBasicAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMSqlBinderBasicAttribute".Substring(0, "VMSqlBinderBasicAttribute".Length - "Attribute".Length);
            }
        }

        public VMSqlBinderBasicAttribute(string sqlTableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VMSqlBinderFullAttribute : Attribute {
        public static string ShortName {
            get {
                return "VMSqlBinderFullAttribute".Substring(0, "VMSqlBinderFullAttribute".Length - "Attribute".Length);
            }
        }

        public VMSqlBinderFullAttribute(string sqlTableName) {

        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VMSqlBinderPatchAttribute : Attribute {
        public static string ShortName {
            get {
                // 25 characters minus 9 gives Substring(0, 16), which is "VMSqlBinderPatch".
                return "VMSqlBinderPatchAttribute".Substring(0, "VMSqlBinderPatchAttribute".Length - "Attribute".Length);
            }
        }

        public VMSqlBinderPatchAttribute(string sqlTableName) { }
    }

    /// <summary>
    /// A plain holder with public fields and no constructor. A new DescriptorInfo starts with both
    /// reflection handles null, both flags false, ColumnId 0 and ColumnName null.
    /// </summary>
    public class DescriptorInfo {
        /// <summary>
        /// The descriptor attributes above may sit on fields, on properties or on both, so either
        /// reflection handle may be the one in use.
        /// </summary>
        public FieldInfo FieldInfo;
        public PropertyInfo PropertyInfo;
        public bool isDerived = false;
        public bool isLicenseDatabaseOnly = false;
        /// <summary>
        /// ColumnId and ColumnName share their names with the public fields of
        /// RetiredColumnDescriptorAttribute.
        /// </summary>
        public int ColumnId;
        public string ColumnName = null;
    }
}
