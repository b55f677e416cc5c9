/*
 * Declares twelve user string virtual columns on ExtCore_SqlTable that are built on first use,
 * plus several small companion classes. Each UserVirtualStringNN getter builds its descriptor
 * through CreateDescString the first time it is read. It uses the matching ID and CL constants,
 * caches the result in the protected field, and returns that same instance on every later read.
 * ExtCore_SqlTableExtension supplies overridable hooks that do nothing or warn by default.
 * ExtCore_SqlTableRecord wraps a table-level copy so the table's current record is the same
 * afterwards. The remaining classes are plain holders of reflection and naming data with empty
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        /// <summary>
        /// Text codes passed to CreateDescString as its second argument; each pairs with the _ID_
        /// constant and the property of the same number.
        /// </summary>
        public const string _CL_UserVirtualString01 = "CL052785";
        public const string _CL_UserVirtualString02 = "CL052786";
        public const string _CL_UserVirtualString03 = "CL052787";
        public const string _CL_UserVirtualString04 = "CL052788";
        public const string _CL_UserVirtualString05 = "CL052879";
        public const string _CL_UserVirtualString06 = "CL052880";
        public const string _CL_UserVirtualString07 = "CL052881";
        public const string _CL_UserVirtualString08 = "CL052882";
        public const string _CL_UserVirtualString09 = "CL054264";
        public const string _CL_UserVirtualString10 = "CL054265";
        public const string _CL_UserVirtualString11 = "CL054266";
        public const string _CL_UserVirtualString12 = "CL054267";

        /// <summary>
        /// Numeric IDs passed to CreateDescString as its first argument. They are not contiguous:
        /// 01 to 04, 05 to 08 and 09 to 12 form three separate runs.
        /// </summary>
        public const int _ID_UserVirtualString01 = 52785;
        public const int _ID_UserVirtualString02 = 52786;
        public const int _ID_UserVirtualString03 = 52787;
        public const int _ID_UserVirtualString04 = 52788;
        public const int _ID_UserVirtualString05 = 52879;
        public const int _ID_UserVirtualString06 = 52880;
        public const int _ID_UserVirtualString07 = 52881;
        public const int _ID_UserVirtualString08 = 52882;
        public const int _ID_UserVirtualString09 = 54264;
        public const int _ID_UserVirtualString10 = 54265;
        public const int _ID_UserVirtualString11 = 54266;
        public const int _ID_UserVirtualString12 = 54267;

        /// <summary>
        /// Backing caches for the properties below; null means not yet built. Setting one back to
        /// null makes the next read build a fresh descriptor, which drops any settings callers made
        /// on the old one.
        /// </summary>
        protected ExtCore_DescString _UserVirtualString01;
        protected ExtCore_DescString _UserVirtualString02;
        protected ExtCore_DescString _UserVirtualString03;
        protected ExtCore_DescString _UserVirtualString04;
        protected ExtCore_DescString _UserVirtualString05;
        protected ExtCore_DescString _UserVirtualString06;
        protected ExtCore_DescString _UserVirtualString07;
        protected ExtCore_DescString _UserVirtualString08;
        protected ExtCore_DescString _UserVirtualString09;
        protected ExtCore_DescString _UserVirtualString10;
        protected ExtCore_DescString _UserVirtualString11;
        protected ExtCore_DescString _UserVirtualString12;

        public static readonly string ReflectionLock = "ReflectionLock";

        /// <summary>
        /// The twelve properties share one shape, so a change to how this one is built must usually
        /// be repeated in the other eleven.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString01
        {
            get
            {
                // The descriptor is built and configured only while the field is null. Later reads
                // return the same object, including any changes callers made to it.
                if (_UserVirtualString01 == null)
                {
                    // Arguments are the ID, the CL code, the property name as text and 1000000;
                    // the last value is the same for all twelve properties.
                    _UserVirtualString01 = CreateDescString(_ID_UserVirtualString01, _CL_UserVirtualString01, "UserVirtualString01", 1000000);
                    // The derivation text is two single-quote characters, and
                    // AllowDerivationUpdate lets it be changed later. Both settings are applied
                    // only on the first build, never on later reads.
                    _UserVirtualString01.Derivation = "''";
                    _UserVirtualString01.AllowDerivationUpdate = true;
                }
                return _UserVirtualString01;
            }
        }

        /// <summary>
        /// Same pattern as UserVirtualString01, using the 02 constants and field.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString02
        {
            get
            {
                if (_UserVirtualString02 == null)
                {
                    _UserVirtualString02 = CreateDescString(_ID_UserVirtualString02, _CL_UserVirtualString02, "UserVirtualString02", 1000000);
                    _UserVirtualString02.Derivation = "''";
                    _UserVirtualString02.AllowDerivationUpdate = true;
                }
                return _UserVirtualString02;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString03
        {
            get
            {
                if (_UserVirtualString03 == null)
                {
                    _UserVirtualString03 = CreateDescString(_ID_UserVirtualString03, _CL_UserVirtualString03, "UserVirtualString03", 1000000);
                    _UserVirtualString03.Derivation = "''";
                    _UserVirtualString03.AllowDerivationUpdate = true;
                }
                return _UserVirtualString03;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString04
        {
            get
            {
                if (_UserVirtualString04 == null)
                {
                    _UserVirtualString04 = CreateDescString(_ID_UserVirtualString04, _CL_UserVirtualString04, "UserVirtualString04", 1000000);
                    _UserVirtualString04.Derivation = "''";
                    _UserVirtualString04.AllowDerivationUpdate = true;
                }
                return _UserVirtualString04;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString05
        {
            get
            {
                if (_UserVirtualString05 == null)
                {
                    _UserVirtualString05 = CreateDescString(_ID_UserVirtualString05, _CL_UserVirtualString05, "UserVirtualString05", 1000000);
                    _UserVirtualString05.Derivation = "''";
                    _UserVirtualString05.AllowDerivationUpdate = true;
                }
                return _UserVirtualString05;
            }
        }

        /// <summary>
        /// Same pattern, using the 06 constants; its ID follows 05 in the second run.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString06
        {
            get
            {
                if (_UserVirtualString06 == null)
                {
                    _UserVirtualString06 = CreateDescString(_ID_UserVirtualString06, _CL_UserVirtualString06, "UserVirtualString06", 1000000);
                    _UserVirtualString06.Derivation = "''";
                    _UserVirtualString06.AllowDerivationUpdate = true;
                }
                return _UserVirtualString06;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString07
        {
            get
            {
                if (_UserVirtualString07 == null)
                {
                    _UserVirtualString07 = CreateDescString(_ID_UserVirtualString07, _CL_UserVirtualString07, "UserVirtualString07", 1000000);
                    _UserVirtualString07.Derivation = "''";
                    _UserVirtualString07.AllowDerivationUpdate = true;
                }
                return _UserVirtualString07;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString08
        {
            get
            {
                if (_UserVirtualString08 == null)
                {
                    _UserVirtualString08 = CreateDescString(_ID_UserVirtualString08, _CL_UserVirtualString08, "UserVirtualString08", 1000000);
                    _UserVirtualString08.Derivation = "''";
                    _UserVirtualString08.AllowDerivationUpdate = true;
                }
                return _UserVirtualString08;
            }
        }

        /// <summary>
        /// Same pattern, with 09 starting the third ID run.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString09
        {
            get
            {
                if (_UserVirtualString09 == null)
                {
                    _UserVirtualString09 = CreateDescString(_ID_UserVirtualString09, _CL_UserVirtualString09, "UserVirtualString09", 1000000);
                    _UserVirtualString09.Derivation = "''";
                    _UserVirtualString09.AllowDerivationUpdate = true;
                }
                return _UserVirtualString09;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString10
        {
            get
            {
                if (_UserVirtualString10 == null)
                {
                    _UserVirtualString10 = CreateDescString(_ID_UserVirtualString10, _CL_UserVirtualString10, "UserVirtualString10", 1000000);
                    _UserVirtualString10.Derivation = "''";
                    _UserVirtualString10.AllowDerivationUpdate = true;
                }
                return _UserVirtualString10;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString11
        {
            get
            {
                if (_UserVirtualString11 == null)
                {
                    _UserVirtualString11 = CreateDescString(_ID_UserVirtualString11, _CL_UserVirtualString11, "UserVirtualString11", 1000000);
                    _UserVirtualString11.Derivation = "''";
                    _UserVirtualString11.AllowDerivationUpdate = true;
                }
                return _UserVirtualString11;
            }
        }

        /// <summary>
        /// Last of the twelve; same pattern with the 12 constants.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString UserVirtualString12
        {
            get
            {
                if (_UserVirtualString12 == null)
                {
                    _UserVirtualString12 = CreateDescString(_ID_UserVirtualString12, _CL_UserVirtualString12, "UserVirtualString12", 1000000);
                    _UserVirtualString12.Derivation = "''";
                    _UserVirtualString12.AllowDerivationUpdate = true;
                }
                return _UserVirtualString12;
            }
        }
    }

    /// <summary>
    /// Base for per-table extension objects that keep the context and table given at construction.
    /// Subclasses override the virtual hooks below; the defaults either do nothing, return a
    /// neutral value or warn.
    /// </summary>
    public class ExtCore_SqlTableExtension
    {
        public ExtCore_Context context;
        public ExtCore_SqlTable sqltable;
        public ExtCore_SqlTableExtension(ExtCore_Context context, ExtCore_SqlTable sqltable)
        {
            this.context = context;
            this.sqltable = sqltable;
        }

        /// <summary>
        /// The default returns null, so callers get no search object unless a subclass overrides
        /// this.
        /// </summary>
        public virtual Object GetSearch()
        {
            return (Object)null;
        }

        public virtual void OnFormatFilter(ExtCore_DataTable datatable, DataRow datarow, ExtCore_DescObj descobj)
        {
            // Without an override, a format filter request only shows a warning through the
            // context; the datatable, row and descriptor are not touched.
            ExtCore_Util.DisplayWarning(context, "A format filter method for this table has not been defined.");
        }

        /// <summary>
        /// The default edit does nothing. All three out flags are set to false, so no delete,
        /// rebuild or derivation update is reported, and the result is ExtCore_DialogResult.None.
        /// </summary>
        public virtual ExtCore_DialogResult OnMetricEdit(ExtCore_DataTable datatable, DataRow datarow, bool flgCreateNew, out bool flgDeleteOccurred, out bool flgRebuildRequired, out bool flgDerivationUpdated_obsolete)
        {
            flgDeleteOccurred = false;
            flgRebuildRequired = false;
            flgDerivationUpdated_obsolete = false;
            return ExtCore_DialogResult.None;
        }

        /// <summary>
        /// The default filter result is ExtCore_DialogResult.None, and the row is not examined.
        /// </summary>
        public virtual ExtCore_DialogResult OnMetricFilter(ExtCore_DataTable datatable, DataRow datarow)
        {
            return ExtCore_DialogResult.None;
        }

        /// <summary>
        /// No-op unless overridden; intRow and intId are ignored here.
        /// </summary>
        public virtual void OpenExisting(int intRow, int intId)
        {
            return;
        }

        /// <summary>
        /// No-op unless overridden; the default registers nothing.
        /// </summary>
        public virtual void RegisterLinks()
        {
            return;
        }
    }

    /// <summary>
    /// Binds a context, table and data record together for record-level operations on that table.
    /// </summary>
    public class ExtCore_SqlTableRecord
    {
        public ExtCore_Context context;
        public ExtCore_SqlTable sqltable;
        public ExtCore_DataRecord datarecord;

        public ExtCore_SqlTableRecord(ExtCore_Context context, ExtCore_SqlTable sqltable, ExtCore_DataRecord datarecord)
        {
            this.context = context;
            this.sqltable = sqltable;
            this.datarecord = datarecord;
        }

        /// <summary>
        /// Copies from sqltableSource into sqltable through the table's own CopySelected, passing
        /// both flags through unchanged.
        /// </summary>
        public void CopySelected(ExtCore_SqlTable sqltableSource, bool flgBothMustBeSelected, bool flgIncludeDerived)
        {
            // The table's current record is captured first, so the caller sees the original record
            // afterwards whatever record the table-level copy leaves current.
            ExtCore_DataRecord datarecordSaved = sqltable.datarecordCurrent;

            try
            {
                sqltable.CopySelected(sqltableSource, flgBothMustBeSelected, flgIncludeDerived);
            }
            finally
            {
                // This runs in finally, so the saved record is put back even when the copy throws;
                // the exception still propagates afterwards.
                sqltable.datarecordCurrent = datarecordSaved;
            };
        }
    }

    /// <summary>
    /// Holds reflection handles for one reference from a dependent table type to a primary table
    /// type. It keeps the foreign key and primary identity properties, a join method and two
    /// further properties. All fields are public and start null; callers fill them after
    /// construction.
    /// </summary>
    public class ExtCore_SqlTableReference
    {
        public Type DependentTableType;
        public PropertyInfo ForeignKeyInfo;
        public Type PrimaryTableType;
        public PropertyInfo PrimaryIdentityKeyInfo;
        public MethodInfo JoinMethodInfo;
        public PropertyInfo ViewModelReferenceInfo;
        public PropertyInfo ReferenceDescriptorInfo;
        public ExtCore_SqlTableReference()
        {
        }

    }

    /// <summary>
    /// Names and types describing a relation between a primary and a dependent table, including a
    /// generic supporting type and the FieldInfo of the owner key. Every field starts null or
    /// empty, and callers set them after construction.
    /// </summary>
    public class ExtCore_SqlTableRelation
    {
        public string EntityBaseName;
        public string PrimaryTableName;
        public string DependentTableName;
        public string DependentSqlTableName;
        public string OwnerKeyColumnName;
        public Type PrimaryTableType;
        public Type DependentTableType;
        public Type SupportingTableTypeGeneric;
        public FieldInfo fieldInfoOwnerKey;

        public ExtCore_SqlTableRelation()
        {
        }

    }

    /// <summary>
    /// Per-table data made of two flags, two descriptor lists and the identity key property, none
    /// of which the empty constructor sets.
    /// </summary>
    public class ExtCore_SqlTableStaticData
    {
        /// <summary>
        /// Both flags start false because the constructor assigns nothing.
        /// </summary>
        public bool Initialized;
        public bool BackfillCompleted;
        /// <summary>
        /// Separate lists for ordinary and virtual descriptors; both stay null until assigned, so
        /// readers must not assume an empty list.
        /// </summary>
        public List<DescriptorInfo> DescriptorInfoList;
        public List<DescriptorInfo> VirtualDescriptorInfoList;
        public PropertyInfo IdentityKeyPropertyInfo;
        public ExtCore_SqlTableStaticData()
        {
        }
    }

}
