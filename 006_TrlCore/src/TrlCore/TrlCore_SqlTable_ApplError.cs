/*
 * Describes the application error table for the ExtCore SQL layer through twenty-two column
 * descriptors: one bool, two date-times, nine integers and ten strings. Each descriptor property
 * builds its ExtCore descriptor from a numeric ID and a column-name constant the first time it is
 * read, then caches it in a protected field. SetTableInfo binds the table to the global license
 * database and names it. DefineConstraints declares two foreign keys, and the two join methods
 * attach Employee and Organization tables on those same columns, storing them in public fields so
 * each join can be made once per instance. All instances share one StaticData object.
 */
namespace TrlCore
{
    using System;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ExtCore;

    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_ApplError : ExtCore.ExtCore_SqlTable
    {
        /// <summary>
        /// Created once per process and shared by every instance; the StaticData override returns
        /// it, so anything the base class stores there is common to all ApplError objects.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Each descriptor field stays null until its matching property getter runs for the first
        /// time; reading the field directly before then yields null, so other code should go
        /// through the properties.
        /// </summary>
        protected ExtCore.ExtCore_DescBool  _ErrorResolved;
        protected ExtCore.ExtCore_DescDateTime  _DateTimeCreated;
        protected ExtCore.ExtCore_DescDateTime  _DateTimeUpdated;
        protected ExtCore.ExtCore_DescInteger  _AssignedTo;
        protected ExtCore.ExtCore_DescInteger  _ErrorCustomerId;
        protected ExtCore.ExtCore_DescInteger  _ErrorId;
        protected ExtCore.ExtCore_DescInteger  _OwnerId;
        protected ExtCore.ExtCore_DescInteger  _OwnerType;
        protected ExtCore.ExtCore_DescInteger  _TableSection;
        protected ExtCore.ExtCore_DescInteger  _Type;
        protected ExtCore.ExtCore_DescInteger  _UserCreate;
        protected ExtCore.ExtCore_DescInteger  _UserUpdate;
        protected ExtCore.ExtCore_DescString  _ErrorDescription;
        protected ExtCore.ExtCore_DescString  _ErrorProductExecutePath;
        protected ExtCore.ExtCore_DescString  _ErrorProductName;
        protected ExtCore.ExtCore_DescString  _ErrorProductVersion;
        protected ExtCore.ExtCore_DescString  _ErrorResolvedText;
        protected ExtCore.ExtCore_DescString  _ErrorSubject;
        protected ExtCore.ExtCore_DescString  _ErrorUserEmail;
        protected ExtCore.ExtCore_DescString  _ErrorUserName;
        protected ExtCore.ExtCore_DescString  _ErrorUserOS;
        protected ExtCore.ExtCore_DescString  _ErrorUserPhone;

        /// <summary>
        /// Numeric column IDs passed as the first argument to the CreateDesc calls; each pairs with
        /// the _CL_ constant of the same suffix.
        /// </summary>
        public const int _ID_AssignedTo = 21138;
        public const int _ID_DateTimeCreated = 21429;
        public const int _ID_DateTimeUpdated = 21430;
        public const int _ID_ErrorCustomerId = 21483;
        public const int _ID_ErrorDescription = 21431;
        public const int _ID_ErrorId = 21432;
        public const int _ID_ErrorProductExecutePath = 21467;
        public const int _ID_ErrorProductName = 21441;
        public const int _ID_ErrorProductVersion = 21442;
        public const int _ID_ErrorResolved = 21440;
        public const int _ID_ErrorResolvedText = 21436;
        public const int _ID_ErrorSubject = 21140;
        public const int _ID_ErrorUserEmail = 10859;
        public const int _ID_ErrorUserName = 10858;
        public const int _ID_ErrorUserOS = 10877;
        public const int _ID_ErrorUserPhone = 10860;
        public const int _ID_OwnerId = 21433;
        public const int _ID_OwnerType = 21434;
        public const int _ID_TableSection = 21435;
        public const int _ID_Type = 21437;
        public const int _ID_UserCreate = 21438;
        public const int _ID_UserUpdate = 21439;

        /// <summary>
        /// Each column name is "CL" followed by the matching _ID_ value padded to six digits, e.g.
        /// _ID_ErrorUserEmail 10859 gives "CL010859" and _ID_AssignedTo 21138 gives "CL021138". The
        /// join methods pass these strings as this table's join column, so an ID and its CL string
        /// must change together.
        /// </summary>
        public const string _CL_AssignedTo = "CL021138";
        public const string _CL_DateTimeCreated = "CL021429";
        public const string _CL_DateTimeUpdated = "CL021430";
        public const string _CL_ErrorCustomerId = "CL021483";
        public const string _CL_ErrorDescription = "CL021431";
        public const string _CL_ErrorId = "CL021432";
        public const string _CL_ErrorProductExecutePath = "CL021467";
        public const string _CL_ErrorProductName = "CL021441";
        public const string _CL_ErrorProductVersion = "CL021442";
        public const string _CL_ErrorResolved = "CL021440";
        public const string _CL_ErrorResolvedText = "CL021436";
        public const string _CL_ErrorSubject = "CL021140";
        public const string _CL_ErrorUserEmail = "CL010859";
        public const string _CL_ErrorUserName = "CL010858";
        public const string _CL_ErrorUserOS = "CL010877";
        public const string _CL_ErrorUserPhone = "CL010860";
        public const string _CL_OwnerId = "CL021433";
        public const string _CL_OwnerType = "CL021434";
        public const string _CL_TableSection = "CL021435";
        public const string _CL_Type = "CL021437";
        public const string _CL_UserCreate = "CL021438";
        public const string _CL_UserUpdate = "CL021439";

        //
        //  References to related tables
        //
        public TrlCore_SqlTable_Employee sqlemployee;
        /// <summary>
        /// Related tables stay null until Join_Organization or JoinOuter_Employee fills them; once
        /// set, calling the same join again throws.
        /// </summary>
        public TrlCore_SqlTable_Organization sqlorganization;

        public int intItemId;

        //
        //  Column Descriptors
        //
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescBool ErrorResolved
        {
            get
            {
                // Lazy creation: the descriptor is built on the first read and the same object is
                // returned afterwards, so settings made on it persist for this instance.
                if (this._ErrorResolved == null)
                {
                    this._ErrorResolved = this.CreateDescBool(TrlCore_SqlTable_ApplError._ID_ErrorResolved, TrlCore_SqlTable_ApplError._CL_ErrorResolved, "ErrorResolved");
                }
                return this._ErrorResolved;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDateTime DateTimeCreated
        {
            get
            {
                if (this._DateTimeCreated == null)
                {
                    this._DateTimeCreated = this.CreateDescDateTime(TrlCore_SqlTable_ApplError._ID_DateTimeCreated, TrlCore_SqlTable_ApplError._CL_DateTimeCreated, "DateTimeCreated");
                    // Both flags are set only when the descriptor is first created. NullAllowed
                    // false makes DateTimeCreated the one column here explicitly marked as
                    // required.
                    this._DateTimeCreated.LargeDateTime = true;
                    this._DateTimeCreated.NullAllowed = false;
                }
                return this._DateTimeCreated;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDateTime DateTimeUpdated
        {
            get
            {
                if (this._DateTimeUpdated == null)
                {
                    this._DateTimeUpdated = this.CreateDescDateTime(TrlCore_SqlTable_ApplError._ID_DateTimeUpdated, TrlCore_SqlTable_ApplError._CL_DateTimeUpdated, "DateTimeUpdated");
                    // Unlike DateTimeCreated, NullAllowed is not set here, so the column keeps
                    // whatever default CreateDescDateTime gives.
                    this._DateTimeUpdated.LargeDateTime = true;
                }
                return this._DateTimeUpdated;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger AssignedTo
        {
            get
            {
                if (this._AssignedTo == null)
                {
                    this._AssignedTo = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_AssignedTo, TrlCore_SqlTable_ApplError._CL_AssignedTo, "AssignedTo");
                    // AssignedTo is the only integer column explicitly set to allow null. It is
                    // also the column JoinOuter_Employee links to EmployeeId and the first foreign
                    // key in DefineConstraints.
                    this._AssignedTo.NullAllowed = true;
                }
                return this._AssignedTo;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger ErrorCustomerId
        {
            get
            {
                if (this._ErrorCustomerId == null)
                {
                    this._ErrorCustomerId = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_ErrorCustomerId, TrlCore_SqlTable_ApplError._CL_ErrorCustomerId, "ErrorCustomerId");
                }
                return this._ErrorCustomerId;
            }
        }

        /// <summary>
        /// ErrorId is the table's only identity key and the only descriptor built through
        /// CreateDescInteger_Identity rather than CreateDescInteger.
        /// </summary>
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore.ExtCore_DescInteger ErrorId
        {
            get
            {
                if (this._ErrorId == null)
                {
                    this._ErrorId = this.CreateDescInteger_Identity(TrlCore_SqlTable_ApplError._ID_ErrorId, TrlCore_SqlTable_ApplError._CL_ErrorId, "ErrorId");
                }
                return this._ErrorId;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger OwnerId
        {
            get
            {
                if (this._OwnerId == null)
                {
                    this._OwnerId = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_OwnerId, TrlCore_SqlTable_ApplError._CL_OwnerId, "OwnerId");
                }
                return this._OwnerId;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger OwnerType
        {
            get
            {
                if (this._OwnerType == null)
                {
                    this._OwnerType = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_OwnerType, TrlCore_SqlTable_ApplError._CL_OwnerType, "OwnerType");
                }
                return this._OwnerType;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger TableSection
        {
            get
            {
                if (this._TableSection == null)
                {
                    this._TableSection = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_TableSection, TrlCore_SqlTable_ApplError._CL_TableSection, "TableSection");
                    // TableSection is the only integer column with an explicit Size; the others
                    // keep the default from CreateDescInteger.
                    this._TableSection.Size = 2;
                }
                return this._TableSection;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger Type
        {
            get
            {
                if (this._Type == null)
                {
                    this._Type = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_Type, TrlCore_SqlTable_ApplError._CL_Type, "Type");
                }
                return this._Type;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger UserCreate
        {
            get
            {
                if (this._UserCreate == null)
                {
                    this._UserCreate = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_UserCreate, TrlCore_SqlTable_ApplError._CL_UserCreate, "UserCreate");
                }
                return this._UserCreate;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger UserUpdate
        {
            get
            {
                if (this._UserUpdate == null)
                {
                    this._UserUpdate = this.CreateDescInteger(TrlCore_SqlTable_ApplError._ID_UserUpdate, TrlCore_SqlTable_ApplError._CL_UserUpdate, "UserUpdate");
                }
                return this._UserUpdate;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorDescription
        {
            get
            {
                if (this._ErrorDescription == null)
                {
                    // The fourth argument is 0xfa00, which is 64000 in decimal, the largest value
                    // given to any string column here; ErrorResolvedText uses the same value.
                    this._ErrorDescription = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorDescription, TrlCore_SqlTable_ApplError._CL_ErrorDescription, "ErrorDescription", 0xfa00);
                }
                return this._ErrorDescription;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorProductExecutePath
        {
            get
            {
                if (this._ErrorProductExecutePath == null)
                {
                    // 0x7d0 is 2000 in decimal.
                    this._ErrorProductExecutePath = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorProductExecutePath, TrlCore_SqlTable_ApplError._CL_ErrorProductExecutePath, "ErrorProductExecutePath", 0x7d0);
                }
                return this._ErrorProductExecutePath;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorProductName
        {
            get
            {
                if (this._ErrorProductName == null)
                {
                    // ErrorProductName and ErrorProductVersion both pass 500 as the fourth
                    // argument.
                    this._ErrorProductName = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorProductName, TrlCore_SqlTable_ApplError._CL_ErrorProductName, "ErrorProductName", 500);
                }
                return this._ErrorProductName;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorProductVersion
        {
            get
            {
                if (this._ErrorProductVersion == null)
                {
                    this._ErrorProductVersion = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorProductVersion, TrlCore_SqlTable_ApplError._CL_ErrorProductVersion, "ErrorProductVersion", 500);
                }
                return this._ErrorProductVersion;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorResolvedText
        {
            get
            {
                if (this._ErrorResolvedText == null)
                {
                    this._ErrorResolvedText = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorResolvedText, TrlCore_SqlTable_ApplError._CL_ErrorResolvedText, "ErrorResolvedText", 0xfa00);
                }
                return this._ErrorResolvedText;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorSubject
        {
            get
            {
                if (this._ErrorSubject == null)
                {
                    // 0xff is 255 in decimal, shared by the subject and the four user contact
                    // columns.
                    this._ErrorSubject = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorSubject, TrlCore_SqlTable_ApplError._CL_ErrorSubject, "ErrorSubject", 0xff);
                }
                return this._ErrorSubject;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorUserEmail
        {
            get
            {
                if (this._ErrorUserEmail == null)
                {
                    this._ErrorUserEmail = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorUserEmail, TrlCore_SqlTable_ApplError._CL_ErrorUserEmail, "ErrorUserEmail", 0xff);
                }
                return this._ErrorUserEmail;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorUserName
        {
            get
            {
                if (this._ErrorUserName == null)
                {
                    this._ErrorUserName = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorUserName, TrlCore_SqlTable_ApplError._CL_ErrorUserName, "ErrorUserName", 0xff);
                }
                return this._ErrorUserName;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorUserOS
        {
            get
            {
                if (this._ErrorUserOS == null)
                {
                    this._ErrorUserOS = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorUserOS, TrlCore_SqlTable_ApplError._CL_ErrorUserOS, "ErrorUserOS", 0xff);
                }
                return this._ErrorUserOS;
            }
        }

        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ErrorUserPhone
        {
            get
            {
                if (this._ErrorUserPhone == null)
                {
                    this._ErrorUserPhone = this.CreateDescString(TrlCore_SqlTable_ApplError._ID_ErrorUserPhone, TrlCore_SqlTable_ApplError._CL_ErrorUserPhone, "ErrorUserPhone", 0xff);
                }
                return this._ErrorUserPhone;
            }
        }

        public TrlCore_Context context
        {
            get
            {
                // Narrows the base context to TrlCore_Context, the type every constructor here
                // accepts, so members such as global are reachable without casting at each use.
                return (TrlCore_Context)base.context;
            }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return TrlCore_SqlTable_ApplError._StaticData;
            }
        }

        //
        //  Constructors
        //
        public TrlCore_SqlTable_ApplError(TrlCore.TrlCore_Context context) : base((ExtCore.ExtCore_Context)context)
        {
        }

        /// <summary>
        /// The overloads differ only in whether a database and the flgSelect flag are passed on;
        /// each hands its arguments to the matching ExtCore_SqlTable constructor unchanged.
        /// </summary>
        public TrlCore_SqlTable_ApplError(TrlCore.TrlCore_Context context, bool flgSelect) : base((ExtCore.ExtCore_Context)context, flgSelect)
        {
        }

        public TrlCore_SqlTable_ApplError(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base((ExtCore.ExtCore_Context)context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_ApplError(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base((ExtCore.ExtCore_Context)context, sqldatabase, flgSelect)
        {
        }

        //
        //  Correct methods
        //
        public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }

        //
        //  Post-construction methods
        //
        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            // Guarded so the extension lookup runs only while _TableExtension is still unset; the
            // instance is passed in so the lookup can work with this table.
            if (this._TableExtension == null)
            {
                this.context.global.TableExtensions.GetInstance_ApplError(this);
            }
        }

        public override void DefineConstraints()
        {
            // Reading AssignedTo and ErrorCustomerId here also creates their descriptors if they
            // have not been read yet. The same two columns are the link columns of the two join
            // methods below.
            base.DefineConstraint_Foreign(this.AssignedTo, "TB021595", "CL021615");
            base.DefineConstraint_Foreign(this.ErrorCustomerId, "TB005181", "CL004940");
        }

        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            // base.GetType() returns the runtime type, so subclasses' members are included.
            // Properties are limited to public ones, while fields include private and protected
            // instance fields such as the descriptor caches.
            return new ValueTuple<PropertyInfo[], FieldInfo[]>(base.GetType().GetProperties(), base.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// The attributes describe the linkage: this table's _CL_ErrorCustomerId column to the
        /// organization's OrgId, with the joined table kept in sqlorganization.
        /// </summary>
        [JoinLinkage("_CL_ErrorCustomerId", "OrgId"), JoinInner, JoinTableReference("sqlorganization")]
        public TrlCore.TrlCore_SqlTable_Organization Join_Organization()
        {
            // A second call on the same instance throws instead of adding a duplicate join.
            if (this.sqlorganization != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_ApplError.CS", "Join_Organization", 423);
            }
            // The related table is built with this table's context so both share the same global
            // state.
            this.sqlorganization = new TrlCore.TrlCore_SqlTable_Organization(this.context);
            // Links this table's ErrorCustomerId column to the organization's OrgId column name;
            // the joined table is returned so the caller can read its columns.
            base.JoinOuter(this.sqlorganization, TrlCore_SqlTable_ApplError._CL_ErrorCustomerId, this.sqlorganization.OrgId.SqlColName);
            return this.sqlorganization;
        }

        [JoinLinkage("_CL_AssignedTo", "EmployeeId"), JoinOuter, JoinTableReference("sqlemployee")]
        public TrlCore.TrlCore_SqlTable_Employee JoinOuter_Employee()
        {
            // A second call throws, so the employee table can be joined once per instance.
            if (this.sqlemployee != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_ApplError.CS", "JoinOuter_Employee", 438);
            }
            this.sqlemployee = new TrlCore.TrlCore_SqlTable_Employee(this.context);
            // Links AssignedTo to the employee's EmployeeId column.
            base.JoinOuter(this.sqlemployee, TrlCore_SqlTable_ApplError._CL_AssignedTo, this.sqlemployee.EmployeeId.SqlColName);
            return this.sqlemployee;
        }

        /// <summary>
        /// No references are registered here; the joins fill sqlemployee and sqlorganization only
        /// when they are requested.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // Reads the license database from the context's global state, so the context must
            // already have it set before this runs.
            base.sqldatabase = this.context.global.sqldatabaseLicense;
            base.TableName = "TB021468";
            // Converts to 21468 in decimal.
            base.TableId = 0x53dc;
            base.SymbolicName = "ApplicationError";
            base.DisplayName = "Application Error";
            // RegisteredDatabasesOnly is set to true, and "License" is the only database
            // registered for this table.
            base.RegisteredDatabasesOnly = true;
            base.RegisterDatabase("License");
            // Runs last, after the database, names, ID and database registration above are all
            // assigned.
            base.SqlInitialize();
        }
    }
}
