/*
 * Describes one import table of household rows, with six column descriptors, their numeric IDs and
 * link labels, and the table's names and ID. Each descriptor is created the first time its
 * property is read and is then cached in a protected field. The ImportRecordId getter also passes
 * its identity descriptor up to the base class field, so the shared import code can recognise that
 * column. SetTableInfo runs the shared base setup first and then assigns this table's names, and
 * IsColumnPresent is consulted by the base SelectAristotleColumns once VendorVersion is set.
 */
using System;
using System.Reflection;
using System.ComponentModel;

using ExtCore;

namespace TrlCore
{
    using ExtCore;

    //-------------------------------//
    //  TrlCore_SqlTable_AriHousehld.CS //
    //-------------------------------//

    // Master source file.

    //--------------------
    // TrlCore_SqlTable_AriHousehld //
    //--------------------

    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_AriHousehld : TrlCore_SqlTable_AriImport
    {
        /// <summary>
        /// Re-declares context with the type TrlCore_Context and returns the inherited value.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// Returns this class's own static instance, so table-wide data is kept per table class and
        /// is not shared with the other import tables, which each declare their own _StaticData.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; }}
        //---------------------
        // column descriptors //
        //---------------------

        #region Descriptors

        protected ExtCore_DescDecimal _keyid;
        /// <summary>
        /// Lazy getter: the first read creates the descriptor from its ID, link label and column
        /// name and caches it, and later reads return the same object. The cast to Object keeps the
        /// null test a plain reference check even if the descriptor type overloads ==.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescDecimal keyid { get { if ((Object)_keyid == null) { _keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid"); ; }; return _keyid; }}
        /// <summary>
        /// The link label is "CL" plus this ID padded to six digits, so 8810 gives CL008810.
        /// </summary>
        public const int _ID_keyid = 8810;

        protected ExtCore_DescInteger _hhld_id;
        [ColumnDescriptor] public ExtCore_DescInteger hhld_id { get { if ((Object)_hhld_id == null) { _hhld_id = CreateDescInteger(_ID_hhld_id, _CL_hhld_id, "hhld_id"); ; }; return _hhld_id; }}
        public const int _ID_hhld_id = 8725;

        protected ExtCore_DescInteger _ImportRecordId;
        /// <summary>
        /// The getter caches the identity descriptor in _ImportRecordId and also assigns it to the
        /// inherited field this property hides. SelectAristotleColumns compares against that base
        /// field, so it excludes this column only after this getter has run.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger ImportRecordId { get { if ((Object)_ImportRecordId == null) { base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId"); ; }; return _ImportRecordId; }}
        public const int _ID_ImportRecordId = 8686;

        protected ExtCore_DescString _hoh;
        /// <summary>
        /// String columns in this table are created with a length of 255.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescString hoh { get { if ((Object)_hoh == null) { _hoh = CreateDescString(_ID_hoh, _CL_hoh, "hoh", 255); ; }; return _hoh; }}
        public const int _ID_hoh = 8727;

        protected ExtCore_DescString _mail_name;
        [ColumnDescriptor] public ExtCore_DescString mail_name { get { if ((Object)_mail_name == null) { _mail_name = CreateDescString(_ID_mail_name, _CL_mail_name, "mail_name", 255); ; }; return _mail_name; }}
        public const int _ID_mail_name = 8726;

        protected ExtCore_DescString _salutation;
        [ColumnDescriptor] public ExtCore_DescString salutation { get { if ((Object)_salutation == null) { _salutation = CreateDescString(_ID_salutation, _CL_salutation, "salutation", 255); ; }; return _salutation; }}
        public const int _ID_salutation = 8811;

        #endregion Descriptors

        /// Descriptor column link labels.

        #region CL

        public const string _CL_hhld_id = "CL008725";

        public const string _CL_hoh = "CL008727";

        public const string _CL_ImportRecordId = "CL008686";

        public const string _CL_keyid = "CL008810";

        public const string _CL_mail_name = "CL008726";

        public const string _CL_salutation = "CL008811";

        #endregion CL

        //-----------------
        // initialization //
        //-----------------

        #region Constructors

        public TrlCore_SqlTable_AriHousehld(TrlCore_Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Each constructor passes its arguments unchanged to the matching base constructor.
        /// </summary>
        public TrlCore_SqlTable_AriHousehld(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_AriHousehld(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_AriHousehld(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion Constructors

        //---------//
        // methods //
        //---------//

        #region SqlTable

        public override void CreateDescriptors()
        {
        }

        #endregion SqlTable

        //----------//
        // statics //
        //----------//

        #region Statics

        static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        #endregion Statics

        //----------------------//
        // AutoUpdate support.  //
        //----------------------//

        #region AutoUpdate
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns the runtime type's public properties and its public and non-public instance
            // fields, so both the descriptor properties and their protected backing fields are
            // included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        /// <summary>
        /// Every path returns true. For layout 9022 the inner switch has only a default case, and
        /// any other VendorVersion reaches the final return, so no column of this table is filtered
        /// out.
        /// </summary>
        public override bool IsColumnPresent (ExtCore_DescObj descobj)
        {
            int iv = VendorVersion;
            switch (iv)
            {
                case 9022:
                    {
                        switch (descobj.ID)
                        {
                            default:
                                return true;
                        }
                    }
            }
            return true;
        }

		[AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        #endregion AutoUpdate

        //-------------//
        // table info //
        //-------------//

        public override void SetTableInfo ()
        {
		    // The base call comes first; it sets the shared import flags and calls SqlInitialize
		    // before the names and ID below are assigned.
		    base.SetTableInfo();
            // The table name is "TB" plus TableId padded to six digits, so 8649 gives TB008649.
            TableName = "TB008649";
            TableId = 8649;
            ViewName = "viewAriHousehld";
            ImportName = "HOUSEHLD";
            DisplayName = "Aristotle Househld";
            SymbolicName = "AriHousehld";
        }
    }
}
