/*
 * Describes one SQL table that is bound to the license database: twelve column descriptors, each
 * with a numeric ID and a location code. Each descriptor is built the first time its property is
 * read and then cached in a protected field. SetTableInfo assigns the database, the table identity
 * and the registration, then calls SqlInitialize last. The five hook overrides (Correct,
 * CreateDescriptors, DefineConstraints, Load, RegisterTableReferences) have empty bodies, so the
 * base calls reach no table-specific logic. Reflection info covers public properties and instance
 * fields, which lets the base class find the attributed descriptors and their backing fields.
 */
using System;
using System.Reflection;
using ExtCore;
using TrlCore;

namespace TrlCore
{
    /* ---- Class Definition ---- */

    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_VersionInUse: ExtCore_SqlTable
    {

        /* ---- Column Descriptor IDs ---- */

        public const int _ID_DateCreate = 42693;
        /// <summary>
        /// Each ID pairs with the _CL_ constant of the same column below; the pair is passed
        /// together to the descriptor factory.
        /// </summary>
        public const int _ID_MiscDate1 = 42695;
        public const int _ID_MiscDate2 = 42697;
        public const int _ID_MiscDecimal1 = 42714;
        public const int _ID_MiscDecimal2 = 42712;
        public const int _ID_MiscInteger1 = 42738;
        public const int _ID_MiscInteger2 = 42739;
        public const int _ID_MiscString1 = 42740;
        public const int _ID_MiscString2 = 42741;
        public const int _ID_SoftwareId = 42743;
        public const int _ID_Version = 42742;
        public const int _ID_VersionId = 42744;

        /* --- Column Location IDs ---- */

        public const string _CL_DateCreate = "CL042693";
        /// <summary>
        /// Every location code is "CL" plus its column ID padded to six digits, for example 42695
        /// becomes "CL042695"; keep the pair in step when either one changes.
        /// </summary>
        public const string _CL_MiscDate1 = "CL042695";
        public const string _CL_MiscDate2 = "CL042697";
        public const string _CL_MiscDecimal1 = "CL042714";
        public const string _CL_MiscDecimal2 = "CL042712";
        public const string _CL_MiscInteger1 = "CL042738";
        public const string _CL_MiscInteger2 = "CL042739";
        public const string _CL_MiscString1 = "CL042740";
        public const string _CL_MiscString2 = "CL042741";
        public const string _CL_SoftwareId = "CL042743";
        public const string _CL_Version = "CL042742";
        public const string _CL_VersionId = "CL042744";

        /* ---- Context Property ---- */

        public new TrlCore.TrlCore_Context context
        {
            get
            {
                // Hides the base context behind a typed view by casting it; if the base held any
                // other context type, this would throw InvalidCastException.
                return (TrlCore.TrlCore_Context)base.context;
            }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                // Returns one static instance, so every TrlCore_SqlTable_VersionInUse object reads
                // and writes the same static data.
                return _StaticData;
            }
        }

        /* ---- Column Descriptor Definitions ---- */

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescDateTime DateCreate
        {
            get
            {
                // Lazy creation: the first read builds the descriptor and stores it, and later
                // reads return that same object, so state set on it persists for this table
                // instance.
                if (this._DateCreate == null)
                {
                    this._DateCreate = CreateDescDateTime(_ID_DateCreate, _CL_DateCreate, "DateCreate");
                }
                return _DateCreate;
            }
        }
        /// <summary>
        /// Starts null and is filled only by the DateCreate getter; code that reads the field
        /// directly before that getter runs sees null.
        /// </summary>
        protected ExtCore.ExtCore_DescDateTime _DateCreate = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescDateTime MiscDate1
        {
            get
            {
                if (this._MiscDate1 == null)
                {
                    this._MiscDate1 = CreateDescDateTime(_ID_MiscDate1, _CL_MiscDate1, "MiscDate1");
                }
                return _MiscDate1;
            }
        }
        protected ExtCore.ExtCore_DescDateTime _MiscDate1 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescDateTime MiscDate2
        {
            get
            {
                if (this._MiscDate2 == null)
                {
                    this._MiscDate2 = CreateDescDateTime(_ID_MiscDate2, _CL_MiscDate2, "MiscDate2");
                }
                return _MiscDate2;
            }
        }
        protected ExtCore.ExtCore_DescDateTime _MiscDate2 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescDecimal MiscDecimal1
        {
            get
            {
                if (this._MiscDecimal1 == null)
                {
                    this._MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1");
                }
                return _MiscDecimal1;
            }
        }
        protected ExtCore.ExtCore_DescDecimal _MiscDecimal1 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescDecimal MiscDecimal2
        {
            get
            {
                if (this._MiscDecimal2 == null)
                {
                    this._MiscDecimal2 = CreateDescDecimal(_ID_MiscDecimal2, _CL_MiscDecimal2, "MiscDecimal2");
                }
                return _MiscDecimal2;
            }
        }
        protected ExtCore.ExtCore_DescDecimal _MiscDecimal2 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescInteger MiscInteger1
        {
            get
            {
                if (this._MiscInteger1 == null)
                {
                    this._MiscInteger1 = CreateDescInteger(_ID_MiscInteger1, _CL_MiscInteger1, "MiscInteger1");
                }
                return _MiscInteger1;
            }
        }
        protected ExtCore.ExtCore_DescInteger _MiscInteger1 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescInteger MiscInteger2
        {
            get
            {
                if (this._MiscInteger2 == null)
                {
                    this._MiscInteger2 = CreateDescInteger(_ID_MiscInteger2, _CL_MiscInteger2, "MiscInteger2");
                }
                return _MiscInteger2;
            }
        }
        protected ExtCore.ExtCore_DescInteger _MiscInteger2 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescString MiscString1
        {
            get
            {
                if (this._MiscString1 == null)
                {
                    // The final argument, 255, is passed as the string column's size; MiscString2
                    // uses the same value.
                    this._MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 255);
                }
                return _MiscString1;
            }
        }
        protected ExtCore.ExtCore_DescString _MiscString1 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescString MiscString2
        {
            get
            {
                if (this._MiscString2 == null)
                {
                    this._MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 255);
                }
                return _MiscString2;
            }
        }
        protected ExtCore.ExtCore_DescString _MiscString2 = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescInteger SoftwareId
        {
            get
            {
                if (this._SoftwareId == null)
                {
                    this._SoftwareId = CreateDescInteger(_ID_SoftwareId, _CL_SoftwareId, "SoftwareId");
                }
                return _SoftwareId;
            }
        }
        protected ExtCore.ExtCore_DescInteger _SoftwareId = null;

        [ColumnDescriptor()]
        public ExtCore.ExtCore_DescString Version
        {
            get
            {
                if (this._Version == null)
                {
                    // Version is given 64000 here instead of the 255 used by the misc string
                    // columns.
                    this._Version = CreateDescString(_ID_Version, _CL_Version, "Version", 64000);
                }
                return _Version;
            }
        }
        protected ExtCore.ExtCore_DescString _Version = null;

        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore.ExtCore_DescInteger VersionId
        {
            get
            {
                if (this._VersionId == null)
                {
                    // Unlike the other integer columns, this one goes through the identity
                    // factory, which matches the IdentityKey attribute on the property.
                    this._VersionId = CreateDescInteger_Identity(_ID_VersionId, _CL_VersionId, "VersionId");
                }
                return _VersionId;
            }
        }
        protected ExtCore.ExtCore_DescInteger _VersionId = null;

        /* ---- Constructors ---- */

        public TrlCore_SqlTable_VersionInUse(TrlCore.TrlCore_Context context)
            : base(context)
        {
        }

        /// <summary>
        /// The flgSelect overloads pass the flag straight to the base constructor and add no logic
        /// of their own.
        /// </summary>
        public TrlCore_SqlTable_VersionInUse(TrlCore.TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        /// <summary>
        /// These overloads take an explicit database, but SetTableInfo still assigns sqldatabase
        /// from the license database in the global context.
        /// </summary>
        public TrlCore_SqlTable_VersionInUse(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_VersionInUse(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Empty override; calling Correct on this table does nothing.
        /// </summary>
        public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
        }

        [AutoUpdate()]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            // GetProperties() with no arguments returns only public members, so it covers the
            // descriptor properties. The field lookup takes public and non-public instance fields,
            // which includes the protected backing fields. The static _StaticData and the const
            // IDs are left out because Instance excludes static members.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        /// <summary>
        /// Empty override, so Load performs no table-specific work.
        /// </summary>
        public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }


        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // The database comes from the global license database and overwrites any value a
            // constructor passed in.
            this.sqldatabase = context.global.sqldatabaseLicense;
            // The table name is "TB" plus the padded TableId set on the next line (42692 becomes
            // "TB042692"), the same pattern the column location codes use.
            this.TableName = "TB042692";
            this.TableId = 42692;
            this.DisplayName = "Software Version";
            this.SymbolicName = "SoftwareVersion";
            this.TriggersSupplied = true;
            this.RegisteredDatabasesOnly = true;
            // Registers the "License" database; since RegisteredDatabasesOnly is true, this
            // registration is what lets the table apply there.
            this.RegisterDatabase("License");
            // Called after every field above has been set, so initialization runs with the final
            // database, names and registration in place.
            this.SqlInitialize();
        }

        /// <summary>
        /// Created once when the type is initialized and returned by StaticData.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
    }
}
