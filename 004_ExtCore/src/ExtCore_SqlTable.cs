/*
 * Declares the abstract base for a table object that bundles typed column descriptors, ADO.NET
 * handles, load and update flags and callback hooks for one table. Subclasses supply StaticData,
 * GetReflectionInfo and SetTableInfo. DescriptorInfoList, VirtualDescriptorInfoList and
 * IdentityKeyPropertyInfo read and write through StaticData rather than through this instance.
 * Data access is delegated: datalist, datarecordCurrent, RowCountGeneric, dset, dtable and
 * DataTableCreated all go through dataprovider, while sqlcommand and sqldatareader are stored on
 * the sqldatabase object, so dataprovider and database must be assigned before those members are
 * read. The relation, view-model and reference lists are filled by their Register methods when
 * read while empty, and TableExtension is built on its first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Reflection;
using System.Xml;

namespace ExtCore {
    public abstract partial class ExtCore_SqlTable : IComparable {
        /// <summary>
        /// The panelformOwner property does not read this field on the current instance; it reads
        /// it from whatever table FindRootSqlTable returns. Setting it on a table that is not that
        /// root therefore changes nothing that panelformOwner yields for this table.
        /// </summary>
        public object panelformOwner_Actual;
        /// <summary>
        /// Backing field for TableExtension. While it is null, the next read of TableExtension
        /// calls CreateTableExtension before returning.
        /// </summary>
        protected ExtCore_SqlTableExtension _TableExtension;
        /// <summary>
        /// This is a public field, not an event, so any code can overwrite or invoke it. Assigning
        /// it replaces whatever delegate was stored before instead of adding a handler.
        /// </summary>
        public ExtCore_Delegate_RowOKToProcess EventHandler_RowOKToProcess;

        /// <summary>
        /// Each public descriptor field from here down to descstrText is tagged
        /// GenericColumnDescriptor, except descobjGroupBy, which carries DynamicColumnDescriptor.
        /// The attribute is the only difference between them in this declaration, so a new shared
        /// column should copy the tag used by its neighbours.
        /// </summary>
        [GenericColumnDescriptor]
        public ExtCore_DescBool        descboolExpanded;

        [GenericColumnDescriptor]
        public ExtCore_DescBool        descboolHide;

        [GenericColumnDescriptor]
        public ExtCore_DescBool        descboolIsFolder;

        [GenericColumnDescriptor]
        public ExtCore_DescBool        descboolParentIsFolder;

        [GenericColumnDescriptor]
        public ExtCore_DescDecimal     descdecimalAmount;

        [GenericColumnDescriptor]
        public ExtCore_DescDateTime    descdatetimeProcess;

        [GenericColumnDescriptor]
        public ExtCore_DescDateTime    descdatetimeSet;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerAttributeAssignmentOwner;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerAttributeKey;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerCommitteeId;

        /// <summary>
        /// An int-typed identity descriptor. desclongIdentity below is a separate long-typed one,
        /// and RecordID and RecordIDLarge follow the same int and long split.
        /// </summary>
        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerIdentity;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerNestKey;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerOwnerKey;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerParentKey;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerUserId;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerSalt;

        [GenericColumnDescriptor]
        public ExtCore_DescInteger     descintegerUseCount;

        /// <summary>
        /// Long-typed counterpart of descintegerIdentity. The two are independent fields, and
        /// nothing here keeps their values in step.
        /// </summary>
        [GenericColumnDescriptor]
        public ExtCore_DescLong        desclongIdentity;

        /// <summary>
        /// Unlike the fields around it, this descriptor is typed as the general ExtCore_DescObj
        /// rather than a specific typed descriptor. It is also tagged DynamicColumnDescriptor
        /// instead of GenericColumnDescriptor.
        /// </summary>
        [DynamicColumnDescriptor]
        public ExtCore_DescObj         descobjGroupBy;

        [GenericColumnDescriptor]
        public ExtCore_DescString      descstrName;

        [GenericColumnDescriptor]
        public ExtCore_DescString      descstrText;
        /// <summary>
        /// SPID and strSql are plain public fields, not properties, so reads and writes go straight
        /// to this instance with no accessor logic.
        /// </summary>
        public int SPID;
        public string strSql;

        /// <summary>
        /// Follows the same pattern as the other _CL_ constants, the letters CL plus six digits.
        /// Unlike them, it has no matching _ID_ integer constant in this class.
        /// </summary>
        public const string            _CL_ProcessingInfo           = "CL010896";

        /// <summary>
        /// Protected and without a descriptor attribute, like all of the _UserVirtual and _Audit
        /// descriptor fields that follow.
        /// </summary>
        protected ExtCore_DescBool     _Include;


        /// <summary>
        /// Fifteen boolean, four DateTime, four decimal and twelve integer user-virtual descriptors
        /// are declared below. Each one has a matching _CL_ string and _ID_ integer constant. The
        /// bool names use two-digit suffixes while the others start with one digit, so names must
        /// be copied exactly when they are looked up.
        /// </summary>
        protected ExtCore_DescBool     _UserVirtualBool01;

        protected ExtCore_DescBool     _UserVirtualBool02;

        protected ExtCore_DescBool     _UserVirtualBool03;

        protected ExtCore_DescBool     _UserVirtualBool04;

        protected ExtCore_DescBool     _UserVirtualBool05;

        protected ExtCore_DescBool     _UserVirtualBool06;

        protected ExtCore_DescBool     _UserVirtualBool07;

        protected ExtCore_DescBool     _UserVirtualBool08;

        protected ExtCore_DescBool     _UserVirtualBool09;

        protected ExtCore_DescBool     _UserVirtualBool10;

        protected ExtCore_DescBool     _UserVirtualBool11;

        protected ExtCore_DescBool     _UserVirtualBool12;

        protected ExtCore_DescBool     _UserVirtualBool13;

        protected ExtCore_DescBool     _UserVirtualBool14;

        protected ExtCore_DescBool     _UserVirtualBool15;

        /// <summary>
        /// The three audit descriptors, _AuditFirstDate, _AuditLastDate and _AuditCount, sit among
        /// the user-virtual ones. Unlike those, they have no _CL_ or _ID_ constants in this class.
        /// </summary>
        protected ExtCore_DescDateTime _AuditFirstDate;

        protected ExtCore_DescDateTime _AuditLastDate;

        protected ExtCore_DescDateTime _UserVirtualDateTime1;

        protected ExtCore_DescDateTime _UserVirtualDateTime2;

        protected ExtCore_DescDateTime _UserVirtualDateTime3;

        protected ExtCore_DescDateTime _UserVirtualDateTime4;

        protected ExtCore_DescDecimal  _UserVirtualDecimal1;

        protected ExtCore_DescDecimal  _UserVirtualDecimal2;

        protected ExtCore_DescDecimal  _UserVirtualDecimal3;

        protected ExtCore_DescDecimal  _UserVirtualDecimal4;

        protected ExtCore_DescInteger  _AuditCount;

        protected ExtCore_DescInteger  _UserVirtualInteger1;

        protected ExtCore_DescInteger  _UserVirtualInteger2;

        protected ExtCore_DescInteger  _UserVirtualInteger3;

        protected ExtCore_DescInteger  _UserVirtualInteger4;

        protected ExtCore_DescInteger  _UserVirtualInteger5;

        protected ExtCore_DescInteger  _UserVirtualInteger6;

        protected ExtCore_DescInteger  _UserVirtualInteger7;

        protected ExtCore_DescInteger  _UserVirtualInteger8;

        protected ExtCore_DescInteger  _UserVirtualInteger9;

        protected ExtCore_DescInteger  _UserVirtualInteger10;

        protected ExtCore_DescInteger  _UserVirtualInteger11;

        protected ExtCore_DescInteger  _UserVirtualInteger12;

        /// <summary>
        /// The three tree count descriptors are public and tagged DynamicColumnDescriptor. They
        /// pair with the _CL_ and _ID_ constants numbered 53434 to 53436.
        /// </summary>
        [DynamicColumnDescriptor]
        public ExtCore_DescInteger     TreeFolderCount;

        [DynamicColumnDescriptor]
        public ExtCore_DescInteger     TreeImmediateItemCount;

        [DynamicColumnDescriptor]
        public ExtCore_DescInteger     TreeItemCount;

        /// <summary>
        /// Pairs with _CL_LineCommand and _ID_LineCommand below, value 46777. Unlike the tree
        /// counts, it is protected and carries no descriptor attribute.
        /// </summary>
        protected ExtCore_DescString   _LineCommand;

        /// <summary>
        /// Each _CL_ string is the letters CL followed by its paired _ID_ integer written with six
        /// digits. For example, _ID_LineCommand 46777 goes with "CL046777" and
        /// _ID_UserVirtualInteger12 53852 goes with "CL053852". Nothing derives one from the other,
        /// so when either changes, both must be edited together.
        /// </summary>
        public const string            _CL_LineCommand              = "CL046777";
        public const string            _CL_TreeFolderCount          = "CL053434";
        public const string            _CL_TreeImmediateItemCount   = "CL053435";
        public const string            _CL_TreeItemCount            = "CL053436";
        public const string            _CL_UserVirtualBool01        = "CL052769";
        public const string            _CL_UserVirtualBool02        = "CL052770";
        public const string            _CL_UserVirtualBool03        = "CL052771";
        public const string            _CL_UserVirtualBool04        = "CL052772";
        /// <summary>
        /// The bool numbering jumps from 52772 for Bool04 to 53473 for Bool05. The values within a
        /// group are not one unbroken run, so no code may compute a later constant by adding an
        /// offset to the first one.
        /// </summary>
        public const string            _CL_UserVirtualBool05        = "CL053473";
        public const string            _CL_UserVirtualBool06        = "CL053474";
        public const string            _CL_UserVirtualBool07        = "CL053475";
        public const string            _CL_UserVirtualBool08        = "CL053476";
        public const string            _CL_UserVirtualBool09        = "CL053477";
        public const string            _CL_UserVirtualBool10        = "CL053478";
        public const string            _CL_UserVirtualBool11        = "CL053479";
        public const string            _CL_UserVirtualBool12        = "CL053480";
        public const string            _CL_UserVirtualBool13        = "CL053481";
        public const string            _CL_UserVirtualBool14        = "CL053482";
        public const string            _CL_UserVirtualBool15        = "CL053483";
        /// <summary>
        /// Declaration order here differs from numeric order. Integer1 to 4 use 52773 to 52776,
        /// Decimal1 to 4 use 52777 to 52780, and DateTime1 to 4 use 52781 to 52784, although
        /// DateTime is listed first.
        /// </summary>
        public const string            _CL_UserVirtualDateTime1     = "CL052781";
        public const string            _CL_UserVirtualDateTime2     = "CL052782";
        public const string            _CL_UserVirtualDateTime3     = "CL052783";
        public const string            _CL_UserVirtualDateTime4     = "CL052784";
        public const string            _CL_UserVirtualDecimal1      = "CL052777";
        public const string            _CL_UserVirtualDecimal2      = "CL052778";
        public const string            _CL_UserVirtualDecimal3      = "CL052779";
        public const string            _CL_UserVirtualDecimal4      = "CL052780";
        public const string            _CL_UserVirtualInteger1      = "CL052773";
        public const string            _CL_UserVirtualInteger2      = "CL052774";
        public const string            _CL_UserVirtualInteger3      = "CL052775";
        public const string            _CL_UserVirtualInteger4      = "CL052776";
        /// <summary>
        /// Integer5 to 12 jump to 53845 to 53852, which are not contiguous with Integer1 to 4 at
        /// 52773 to 52776.
        /// </summary>
        public const string            _CL_UserVirtualInteger5      = "CL053845";
        public const string            _CL_UserVirtualInteger6      = "CL053846";
        public const string            _CL_UserVirtualInteger7      = "CL053847";
        public const string            _CL_UserVirtualInteger8      = "CL053848";
        public const string            _CL_UserVirtualInteger9      = "CL053849";
        public const string            _CL_UserVirtualInteger10     = "CL053850";
        public const string            _CL_UserVirtualInteger11     = "CL053851";
        public const string            _CL_UserVirtualInteger12     = "CL053852";
        /// <summary>
        /// Integer twins of the _CL_ strings above, with the same digits. Use these where a numeric
        /// id is expected and the _CL_ form where a string key is expected.
        /// </summary>
        public const int               _ID_LineCommand              = 46777;
        public const int               _ID_TreeFolderCount          = 53434;
        public const int               _ID_TreeImmediateItemCount   = 53435;
        public const int               _ID_TreeItemCount            = 53436;
        public const int               _ID_UserVirtualBool01        = 52769;
        public const int               _ID_UserVirtualBool02        = 52770;
        public const int               _ID_UserVirtualBool03        = 52771;
        public const int               _ID_UserVirtualBool04        = 52772;
        public const int               _ID_UserVirtualBool05        = 53473;
        public const int               _ID_UserVirtualBool06        = 53474;
        public const int               _ID_UserVirtualBool07        = 53475;
        public const int               _ID_UserVirtualBool08        = 53476;
        public const int               _ID_UserVirtualBool09        = 53477;
        public const int               _ID_UserVirtualBool10        = 53478;
        public const int               _ID_UserVirtualBool11        = 53479;
        public const int               _ID_UserVirtualBool12        = 53480;
        public const int               _ID_UserVirtualBool13        = 53481;
        public const int               _ID_UserVirtualBool14        = 53482;
        public const int               _ID_UserVirtualBool15        = 53483;
        public const int               _ID_UserVirtualDateTime1     = 52781;
        public const int               _ID_UserVirtualDateTime2     = 52782;
        public const int               _ID_UserVirtualDateTime3     = 52783;
        public const int               _ID_UserVirtualDateTime4     = 52784;
        public const int               _ID_UserVirtualDecimal1      = 52777;
        public const int               _ID_UserVirtualDecimal2      = 52778;
        public const int               _ID_UserVirtualDecimal3      = 52779;
        public const int               _ID_UserVirtualDecimal4      = 52780;
        public const int               _ID_UserVirtualInteger1      = 52773;
        public const int               _ID_UserVirtualInteger2      = 52774;
        public const int               _ID_UserVirtualInteger3      = 52775;
        public const int               _ID_UserVirtualInteger4      = 52776;
        public const int               _ID_UserVirtualInteger5      = 53845;
        public const int               _ID_UserVirtualInteger6      = 53846;
        public const int               _ID_UserVirtualInteger7      = 53847;
        public const int               _ID_UserVirtualInteger8      = 53848;
        public const int               _ID_UserVirtualInteger9      = 53849;
        public const int               _ID_UserVirtualInteger10     = 53850;
        public const int               _ID_UserVirtualInteger11     = 53851;
        public const int               _ID_UserVirtualInteger12     = 53852;
        /// <summary>
        /// DescriptorInfoList, VirtualDescriptorInfoList and IdentityKeyPropertyInfo all
        /// dereference this without a null check. An override that returns null makes those members
        /// throw NullReferenceException.
        /// </summary>
        public abstract ExtCore_SqlTableStaticData       StaticData { get; }
        /// <summary>
        /// Each subclass returns its own property and field metadata as a tuple of two arrays. It
        /// is protected, so only this class and its subclasses can ask for it.
        /// </summary>
        protected abstract (PropertyInfo[], FieldInfo[]) GetReflectionInfo();
        /// <summary>
        /// Public and abstract, so every concrete table must provide its own way of filling in its
        /// table settings, and any caller can run it.
        /// </summary>
        public abstract void                             SetTableInfo();
        /////////////////////////////////////////////////////////////////////////////////

        public          ExtCore_Context                  context { get; set; }

        /// <summary>
        /// Created on demand. If _TableExtension is null, CreateTableExtension runs first, and the
        /// result is checked again before it is returned.
        /// </summary>
        public          ExtCore_SqlTableExtension        TableExtension {
                           get {
                               if (_TableExtension is null) {
                                   CreateTableExtension();
                                   // If CreateTableExtension leaves the field null, the getter
                                   // throws ExtCore_Exception instead of handing callers a null
                                   // extension. A caller therefore either gets an object or an
                                   // exception.
                                   if (_TableExtension is null)
                                       throw new ExtCore_Exception("Unable to create TableExtension.", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "TableExtension", 33);
                               }
                               return _TableExtension;
                           }
                           // The setter stores the value with no check. Assigning null is allowed
                           // and simply makes the next read run CreateTableExtension again.
                           set  { _TableExtension = value; }}

        /// <summary>
        /// The getter reads _DataRecordTemplate directly, while the setter goes through
        /// SetDataRecordTemplate, so any work that method does happens only when this property is
        /// assigned.
        /// </summary>
        public          ExtCore_DataRecord                DataRecordTemplate { get { return _DataRecordTemplate; } set { SetDataRecordTemplate(value); } }
        /// <summary>
        /// This is public too. Assigning it directly stores the template without passing through
        /// SetDataRecordTemplate.
        /// </summary>
        public          ExtCore_DataRecord                _DataRecordTemplate { get; set; }

        /// <summary>
        /// These hooks are plain delegate properties, not events. Assigning one replaces the
        /// previous delegate, and a handler added with += can be lost when another caller uses =.
        /// </summary>
        public          ExtCore_Delegate_GetSearch        EventHandler_GetSearch                   { get; set; }
        public          ExtCore_Delegate_NoParms          EventHandler_AfterUpdate                 { get; set; }
        public          ExtCore_Delegate_NoParms          EventHandler_EnsureSaved                 { get; set; }
        public          ExtCore_Delegate_OpeningRecord    EventHandler_OpeningRecord               { get; set; }

        /// <summary>
        /// These are private events, so only members of this class can subscribe or raise them.
        /// Unlike the delegate properties above, they can hold several handlers at once.
        /// </summary>
        private event   ExtCore_Delegate_RecordCreated    EventHandler_RecordCreated;
        private event   ExtCore_Delegate_RecordDeleted    EventHandler_RecordDeleted;
        private event   ExtCore_Delegate_RecordUpdated    EventHandler_RecordUpdated;
        private event   ExtCore_Delegate_TableUpdated     EventHandler_TableUpdated;

        /// <summary>
        /// A delegate of type ExtCore_Delegate_SqlTable, settable by any caller. It holds one
        /// delegate at a time, and assignment replaces the previous one.
        /// </summary>
        public          ExtCore_Delegate_SqlTable         DefineApplicationSpecificConstraints     { get; set; }
        public          ExtCore_Delegate_GetDetailText    EventHandler_GetDetailText               { get; set; }
        public          ExtCore_Delegate_GetDisplayText   EventHandler_GetDisplayText              { get; set; }

        public List<ExtCore_DataRowInsert>                RowInserts                               { get; set; }

        public ExtCore_IProgressForm                      ProgressForm                             { get; set; }
        public ExtCore_ControlSet_Progress_Base           ProgressControlSet                       { get; set; }

        // ViewModel infrastructure
        public object                                     ViewModelTemplate                        { get; set; }

        /// <summary>
        /// Flags from here down are plain auto-properties, except three: DataTableCreated, IsMaster
        /// and RowIncluded are worked out from other objects on every read.
        /// </summary>
        public bool                                       PropertyDescriptorsCreated               { get; set; }
        public bool                                       VirtualPropertyDescriptorsCreated        { get; set; }
        public bool                                       AllowInteractiveInsertWithinBatch        { get; set; }
        public bool                                       AllowZeroRowsDeleted                     { get; set; }
        public bool                                       AllowZeroRowsUpdated                     { get; set; }
        public bool                                       AlwaysDiskBased                          { get; set; }
        public bool                                       CancelLoad                               { get; set; }
        public bool                                       CheckConstraintsCreated                  { get; set; }
        public bool                                       CompressXmlOutput                        { get; set; }
        public bool                                       Conditional                              { get; set; }
        public bool                                       ConstraintsDefined                       { get; set; }
        public bool                                       ContainsImageDescriptor                  { get; set; }
        public bool                                       ContainsXmlDescriptor                    { get; set; }
        public bool                                       CreateManually                           { get; set; }
        public bool                                       DebugOpt                                 { get; set; }
        public bool                                       DeveloperOnly                            { get; set; }
        public bool                                       Distinct                                 { get; set; }
        /// <summary>
        /// Reads dataprovider on every call, so it throws NullReferenceException if dataprovider
        /// has not been assigned.
        /// </summary>
        public bool                                       DataTableCreated                         { get { return dataprovider.DataTableCreated; } }
        public bool                                       EnsureDataPresentCancelled               { get; set; }
        public bool                                       ExternalTable                            { get; set; }
        public bool                                       ForeignConstraintsCreated                { get; set; }
        public bool                                       Found                                    { get; set; }
        public bool                                       GenerateRowInsertList                    { get; set; }
        public bool                                       HeldInMemoryOnly                         { get; set; }
        public bool                                       IdentityInsert                           { get; set; }
        public bool                                       InitializationCompleted                  { get; set; }
        public bool                                       Serialization_IncludeDisplayReferences   { get; set; }
        
        public bool                                       IndexesCreated                           { get; set; }
        public bool                                       IndexesDefined                           { get; set; }
        /// <summary>
        /// Lowercases DatabaseName and compares it with "license", so "License" and "LICENSE" both
        /// return true while "license2" returns false. ToLower uses the current culture, and a null
        /// database or DatabaseName throws.
        /// </summary>
        public bool                                       IsMaster                                 { get { if (database.DatabaseName.ToLower() == "license") return true; else return false; } }
        public bool                                       LinksRegistered                          { get; set; }
        public bool                                       LoadExtraMode                            { get; set; }
        public bool                                       LoadPerformed                            { get; set; }
        public bool                                       LockAtTableLevel                         { get; set; }
        public bool                                       myProgressbar                            { get; set; }
        public bool                                       NeedIdentityColumnUpdated                { get; set; }
        public bool                                       ProcessingAutoRefresh                    { get; set; }
        public bool                                       ProcessingTimerElapsed                   { get; set; }
        public bool                                       ProvideTagInDataRow                      { get; set; }
        public bool                                       Recompile                                { get; set; }
        public bool                                       RecordCountDescriptorsCreated            { get; set; }
        public bool                                       RegisteredDatabasesOnly                  { get; set; }
        /// <summary>
        /// Returns true when Include is null, and also when Include.Selected is false. Only when
        /// Include is selected does its Data value decide. For example, Selected true with Data
        /// false gives false, and Selected false with Data false gives true.
        /// </summary>
        public bool                                       RowIncluded                              { get { if (Include == null) return true; if (Include.Selected == false) return true; return Include.Data; } }
        public bool                                       RowNumberOver                            { get; set; }
        
        public bool                                       ShowProgressBarDuringLoad                { get; set; }
        public bool                                       SkipExport                               { get; set; }
        public bool                                       SkipInsert                               { get; set; }
        public bool                                       SkipWhenProcessingJoin                   { get; set; }
        public bool                                       TopWasSelectedOnInitialSearch            { get; set; }
        public bool                                       TriggersSupplied                         { get; set; }
        public bool                                       UniqueConstraintsCreated                 { get; set; }
        public bool                                       UsedInSQLWhere                           { get; set; }
        public bool                                       UseDisplayNameAsColumnName               { get; set; }
        public bool                                       UseGenericSearch                         { get; set; }
        public bool                                       UseGenericSearchIfNeeded                 { get; set; }
        public bool                                       UserVirtualDescriptorsCreated            { get; set; }
        public bool                                       UsingFoxproDriver                        { get; set; }
        public decimal                                    SumDecimal                               { get; set; }

        /// <summary>
        /// Both lists live on the object StaticData returns, not on this instance. The setters
        /// replace the list there, so any other table that gets the same StaticData object sees the
        /// change.
        /// </summary>
        public List <DescriptorInfo>                      DescriptorInfoList                       { get { return StaticData.DescriptorInfoList;        } set { StaticData.DescriptorInfoList       = value; } }
        public List <DescriptorInfo>                      VirtualDescriptorInfoList                { get { return StaticData.VirtualDescriptorInfoList; } set { StaticData.VirtualDescriptorInfoList = value; } }

        public List <ExtCore_DescObj>                     InsertFieldList                          { get; set; }
        public List <ExtCore_DescModel>                   ModelColumns                             { get; set; }
        public List <object>                              ModelTables                              { get; set; }
        public List <ExtCore_DescModel>                   ModelRowParameters                       { get; set; }
        public List <object>                              ModelTableParameters                     { get; set; }
        public List <ExtCore_SqlAttributeRelation>        AttributeRelationList                    { get; set; }
        public List <ExtCore_SqlCheckConstraint>          CheckConstraints                         { get; set; }
        public List <ExtCore_SqlForeignConstraint>        ForeignConstraints                       { get; set; }
        public List <ExtCore_DescObj>                     FormatDescriptors                        { get; set; }
        public List <ExtCore_SqlGroupRelation>            GroupRelationList                        { get; set; }
        public List <ExtCore_DescObj>                     IdentityDescriptors                      { get; set; }
        public List <ExtCore_SqlIndex>                    Indexes                                  { get; set; }

        public List <ExtCore_JoinOption>                  JoinOptions                              { get; set; }
        public List <object>                              KeyConversionList                        { get; set; }
        public List <object>                              ReferenceList                            { get; set; }
        public List <string>                              RegisteredDatabases                      { get; set; }
        public List <ExtCore_DescObj>                     SummarizationDescriptors                 { get; set; }
        public List <ExtCore_SqlUniqueConstraint>         UniqueConstraints                        { get; set; }
        public ExtCore_GenericList_Integer                ApplicationModes                         { get; set; }
        public List <ExtCore_SqlTableAlias>               TableNameAliases                         { get; set; }

        /// <summary>
        /// Reading this property can run RegisterRelatedTables. When the backing list exists but is
        /// empty, registration runs before the list is returned.
        /// </summary>
        public List <ExtCore_SqlTableRelation>            TableRelationList                        {
                                                              get {
                                                                  if (_TableRelationList == null) return null;
                                                                  // A null backing list skips registration and is
                                                                  // returned as null. An empty list triggers
                                                                  // RegisterRelatedTables on every read until that
                                                                  // call adds at least one entry.
                                                                  if (_TableRelationList.Count == 0) RegisterRelatedTables();
                                                                  return _TableRelationList;
                                                              }
                                                          }
        /// <summary>
        /// Get-only and virtual. The public getter returns this same reference after registration,
        /// so RegisterRelatedTables has to add entries to the list it returns; it cannot swap in a
        /// new one through this property.
        /// </summary>
        protected virtual  List <ExtCore_SqlTableRelation>_TableRelationList                       { get; }

        /// <summary>
        /// Same pattern as TableRelationList: null is returned as null, and an empty list makes
        /// RegisterViewModels run on that read and on every later read that still finds it empty.
        /// </summary>
        public  List <VMRegistration>                     VMRegistrationList                       {
                                                              get {
                                                                  if (_VMRegistrationList == null)
                                                                      return null;
                                                                  if (_VMRegistrationList.Count == 0)
                                                                      RegisterViewModels();
                                                                  return _VMRegistrationList;
                                                              }
                                                          }
        protected virtual  List <VMRegistration>_VMRegistrationList { get; }

        /// <summary>
        /// Same lazy pattern again, using RegisterTableReferences. Callers must handle a null
        /// result when the backing list is null.
        /// </summary>
        public  List <ExtCore_SqlTableReference> TableReferenceList {
                                                              get {
                                                                  if (_TableReferenceList == null)
                                                                      return null;
                                                                  if (_TableReferenceList.Count == 0)
                                                                      RegisterTableReferences();
                                                                  return _TableReferenceList;
                                                              }
                                                          }
        protected virtual  List <ExtCore_SqlTableReference>_TableReferenceList          { get; }

        /// <summary>
        /// datalist, datarecordCurrent and RowCountGeneric all go through dataprovider.datalist.
        /// Reading them before dataprovider is assigned throws NullReferenceException.
        /// </summary>
        public          ExtCore_DataList                  datalist       { get { return dataprovider.datalist; } }

        /// <summary>
        /// The current record is stored on the data list, not on this table. Setting it here
        /// changes what every other holder of the same dataprovider sees as current.
        /// </summary>
        public          ExtCore_DataRecord                datarecordCurrent { get { return dataprovider.datalist.datarecordCurrent; } set { dataprovider.datalist.datarecordCurrent = value; } }

        /// <summary>
        /// Most data access in this class goes through this object, so it should be assigned before
        /// any of datalist, dset, dtable, DataTableCreated or XmrPreparingRecord is read.
        /// </summary>
        public          ExtCore_DataProvider              dataprovider      { get; set; }
        public          ExtCore_IDataGridUnit             GridControl       { get; set; }

        /// <summary>
        /// dset and dtable cast whatever the provider returns. If GetDset or GetDataTable returns
        /// another type, the explicit cast throws InvalidCastException.
        /// </summary>
        public          ExtCore_DataSet                   dset              { get { return (ExtCore_DataSet)dataprovider.GetDset(); } }

        public          ExtCore_DataTable                 dtable            { get { return (ExtCore_DataTable)dataprovider.GetDataTable(); } }

        public          ExtCore_Delegate_Search           EventHandler_SetInitialSearchValues      { get; set; }

        /// <summary>
        /// The delete hooks use ExtCore_Delegate_SqlConn_Key, while the insert and update hooks use
        /// ExtCore_Delegate_SqlConn, so a handler for one kind cannot be assigned to the other.
        /// Each slot holds one delegate.
        /// </summary>
        public          ExtCore_Delegate_SqlConn_Key      CommitUpdates_AfterDelete                { get; set; }
        public          ExtCore_Delegate_SqlConn          CommitUpdates_AfterInsert                { get; set; }
        public          ExtCore_Delegate_SqlConn          CommitUpdates_AfterUpdate                { get; set; }
        public          ExtCore_Delegate_SqlConn_Key      CommitUpdates_BeforeDelete               { get; set; }
        public          ExtCore_Delegate_SqlConn          CommitUpdates_BeforeInsert               { get; set; }
        public          ExtCore_Delegate_SqlConn          CommitUpdates_BeforeUpdate               { get; set; }

        /// <summary>
        /// Reads and writes StaticData.IdentityKeyPropertyInfo, so the value belongs to the
        /// StaticData object rather than this table instance.
        /// </summary>
        protected       PropertyInfo                      IdentityKeyPropertyInfo                  { get { return StaticData.IdentityKeyPropertyInfo;} set {StaticData.IdentityKeyPropertyInfo = value;} }

        /// <summary>
        /// Walks to the root table through sqltableBase on each read and returns that root's
        /// panelformOwner_Actual field.
        /// </summary>
        public          object                            panelformOwner                           { get { return sqltableBase.panelformOwner_Actual; } }
        public          ExtCore_IForm                     formOwner                                { get; set; }

        public          ExtCore_IPanelProcess             panelprocess                             { get; set; }
        public          object                            search                                   { get; set; }
        public          ExtCore_Database                  database                                 { get; set; }
        /// <summary>
        /// The getter casts database to ExtCore_SqlDatabase and throws InvalidCastException if
        /// database holds another ExtCore_Database type. The setter just stores the value in
        /// database.
        /// </summary>
        public          ExtCore_SqlDatabase               sqldatabase                              { get { return (ExtCore_SqlDatabase)database; } set { database = value; } }
        public          ExtCore_SqlDatabase               sqldatabaseSave                          { get; set; }
        public          ExtCore_SqlParmList               sqlparmlistWhere                         { get; set; }

        public          ExtCore_SqlTable                  sqltableAttribute                        { get; set; }
        public          ExtCore_SqlTable                  sqltableAttributeAssignment              { get; set; }
        public          ExtCore_SqlTable                  sqltableAttributeProfile                 { get; set; }

        public          ExtCore_SqlTable                  sqltableJoin                             { get; set; }

        /// <summary>
        /// Calls FindRootSqlTable on every read, and nothing is cached here. Code that reads it in
        /// a loop repeats the walk each time.
        /// </summary>
        public          ExtCore_SqlTable                  sqltableBase                             { get { return FindRootSqlTable(); } }

        public          ExtCore_SqlTable                  sqltableVoterElection                    { get; set; }

        public          ExtCore_SqlTable                  sqltableVoterHistory                     { get; set; }
        public          ExtCore_SqlTable                  sqlThread                                { get; set; }
        public          int                               ColumnGroupSelected                      { get; set; }
        public          int                               LastContentReceivedSize                  { get; set; }
        public          int                               CountResult                              { get; set; }
        public          int                               DebugDelay                               { get; set; }
        public          int                               DeletedColumnNumber                      { get; set; }
        public          int                               DisplayTextFormat                        { get; set; }
        public          int                               DetailTextFormat                         { get; set; }
        public          int                               GenericTableType                         { get; set; }
        /// <summary>
        /// Worked out by GetIncludedCount on every read, not stored, so the value follows the
        /// current data each time it is read.
        /// </summary>
        public          int                               IncludedCount                            { get { return GetIncludedCount(); } }
        public          int                               intLoadMaxRows                           { get; set; }
        public          int                               intLoadVerifyThreshold                   { get; set; }
        public          int                               intLowerBand                             { get; set; }
        public          int                               intUpperBand                             { get; set; }
        public          int                               LoadDialogThreshold                      { get; set; }
        public          int                               MinimumIdentityKey                       { get; set; }
        public          int                               ListCountLimit                           { get; set; }
        public          int                               NestingLevel                             { get; set; }
        public          int                               NextDataTableColumn                      { get; set; }
        public          int                               NextSelectColumn                         { get; set; }
        public          ExtCore_ProviderType              ProviderType                             { get; set; }
        public          int                               ReaderSelectCount                        { get; set; }
        public          int                               RecordID                                 { get; set; }
        public          int                               RequestType                              { get; set; }
        public          int                               Row                                      { get; set; }

        /// <summary>
        /// Asks the data list for its row count on every read. This can differ from ViewRowCount,
        /// which counts rows in a DataView.
        /// </summary>
        public          int                               RowCountGeneric                          {
                                                              get {
                                                                  return dataprovider.datalist.GetRowCount();
                                                              }
                                                          }
        public          int                               RowNumber                                { get; set; }
        public          int                               RowsFound                                { get; set; }
        public          int                               RowsLoaded                               { get; set; }
        public          int                               SumInt                                   { get; set; }
        public          int                               TableGroupJoined                         { get; set; }
        public          int                               TableId                                  { get; set; }
        public          int                               TableBuildType                           { get; set; }
        /// <summary>
        /// Calls EnsureViewPresent first, then counts the grid's dataview if GridControl is set,
        /// otherwise this table's own dataview. If GridControl is null and dataview is still null
        /// after EnsureViewPresent, the read throws NullReferenceException.
        /// </summary>
        public          int                               ViewRowCount                             {
                                                              get {
                                                                  EnsureViewPresent();
                                                                  if (GridControl != null)
                                                                      return GridControl.dataview.Count;
                                                                  else
                                                                      return dataview.Count;
                                                              }
                                                          }
        /// <summary>
        /// Long counterpart of RecordID. The two are separate auto-properties, and setting one does
        /// not update the other.
        /// </summary>
        public          long                              RecordIDLarge                            { get; set; }
        public          DataRow                           drow                                     { get; set; }
        public          DataView                          dataview                                 { get; set; }
        public          DataView                          dataviewIdentity                         { get; set; }

        public          ExtCore_Delegate_NoParms          EventHandler_TimerElapsed                { get; set; }

        public          object                            objOleDbCommand                          { get; set; }
        public          object                            objOleDbDataReader                       { get; set; }

        /// <summary>
        /// Stored on the sqldatabase object, not this table. Every table that uses the same
        /// database object shares the same command, and replacing it here replaces it for all of
        /// them.
        /// </summary>
        public          SqlCommand                        sqlcommand                               {
                                                                get { return sqldatabase.sqlcommandReuse; }
                                                                set { sqldatabase.sqlcommandReuse = value; }
                                                          }
        public          ExtCore_SqlConn                   sqlconnReader                            { get; set; }

        /// <summary>
        /// Like sqlcommand, the reader lives on sqldatabase. Tables that share that database object
        /// share one reader slot, and assigning a new reader overwrites the one another table may
        /// be using.
        /// </summary>
        public          SqlDataReader                     sqldatareader                            {
                                                              get { return sqldatabase.sqldatareader; }
                                                              set { sqldatabase.sqldatareader = value; }
                                                          }
        public          SqlParameter                      sqlparameter                             { get; set; }

        public          TimeSpan                          LoadTime                                 { get; set; }

        public          XmlNodeReader                     xmlReader                                { get; set; }

        /// <summary>
        /// Worked out by GetDebugTableName on each read, with nothing stored.
        /// </summary>
        public         string                             DebugName {
                           get {
                               return GetDebugTableName();
                           }
                       }


        public         ExtCore_Stack                      stackDoEvents                            { get; set; }

        public         string                             ApiAs                                    { get; set; }

        /// <summary>
        /// When _SymbolicName is empty, the getter builds a name from TableId, so TableId 12 gives
        /// "TableId=12". A null _SymbolicName does not equal "" and is returned as null.
        /// </summary>
        public         string                             SymbolicName {
                           get {
                               if (_SymbolicName == "")
                                   return string.Format("TableId={0}", TableId);
                               return _SymbolicName;
                           }
                           set {
                               _SymbolicName = value;
                           }
                       }

        public         string                             EntityClassName                          { get; set; }

        public         string                             NestedViewModelPropertyName              { get; set; }

        public         string                             ImportName                               { get; set; }

        public         string                             JoinPath                                 { get; set; }

        public         string                             strDatabase                              { get; set; }

        public         string                             TableName                                { get; set; }
        public         string                             TableNameAs                              { get; set; }
        /// <summary>
        /// Both names come from ExtCore_TableNames, so they are the same for every table instance
        /// and do not depend on TableName.
        /// </summary>
        public         string                             TableName_UpdateDetail                   { get { return ExtCore_TableNames.UpdateDetail; } }
        public         string                             TableName_UpdateHeader                   { get { return ExtCore_TableNames.UpdateHeader; } }

        /// <summary>
        /// Reads the flag from dataprovider on each call, so it throws if dataprovider is null.
        /// </summary>
        public         bool                               XmrPreparingRecord                       { get { return dataprovider.XmrPreparingRecord; } }

        public         int                                XmrCountResult                           { get; set; }
        public         int                                XmrRequestType                           { get; set; }
        public         int                                XmrTableSubId                            { get; set; }

        public         List<ExtCore_SqlTable>             XmrNestedTables                          { get; set; }
        public         List<ExtCore_DescObj>              XmrOrderList                             { get; set; }

        /// <summary>
        /// XmrDisplayText and XmrDetailText call XmrGetDisplayText and XmrGetDetailText on every
        /// read, so each read re-runs that work instead of returning a stored string.
        /// </summary>
        public         string                             XmrDisplayText                           { get { return XmrGetDisplayText(); } }
        public         string                             XmrDetailText                            { get { return XmrGetDetailText(); } }

    }

}
