/*
 * Describes the import table of ISS rows. It declares fifteen column descriptors with numeric IDs
 * and link labels, a passive foreign constraint and an index on idnumber, and a query builder for
 * the rows of one idnumber. Each descriptor property creates its descriptor on first read and
 * caches it. The ImportRecordId getter also stores the identity descriptor in the base field,
 * which SelectAristotleColumns and SelectRowsForMaster both use. SetTableInfo applies the shared
 * import setup before naming this table, and IsColumnPresent lets the base column selection filter
 * by VendorVersion.
 */
using System;
using System.Reflection;
using System.ComponentModel;

using ExtCore;

namespace TrlCore
{
    using ExtCore;

    //-------------------------//
    //  TrlCore_SqlTable_AriIss.CS //
    //-------------------------//

    // Master source file.

    //--------------------
    // TrlCore_SqlTable_AriIss //
    //--------------------

    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_AriIss : TrlCore_SqlTable_AriImport
    {
        /// <summary>
        /// Re-declares context with the type TrlCore_Context and returns the inherited value.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// This is a static instance that belongs to this class alone and is separate from the
        /// _StaticData of other table classes.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; }}
        //---------------------
        // column descriptors //
        //---------------------

        #region Descriptors

        protected ExtCore_DescDateTime _print_date;
        /// <summary>
        /// Lazy getter: the first read builds the descriptor from its ID, link label and column
        /// name, and later reads return the cached object. The Object cast keeps the null test a
        /// reference check.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescDateTime print_date { get { if ((Object)_print_date == null) { _print_date = CreateDescDateTime(_ID_print_date, _CL_print_date, "print_date"); ; }; return _print_date; }}
        /// <summary>
        /// The link label is "CL" plus this ID padded to six digits, so 8830 gives CL008830.
        /// </summary>
        public const int _ID_print_date = 8830;

        protected ExtCore_DescDateTime _vote_date;
        [ColumnDescriptor] public ExtCore_DescDateTime vote_date { get { if ((Object)_vote_date == null) { _vote_date = CreateDescDateTime(_ID_vote_date, _CL_vote_date, "vote_date"); ; }; return _vote_date; }}
        public const int _ID_vote_date = 8819;

        protected ExtCore_DescDateTime _vote_time;
        /// <summary>
        /// vote_time uses a date-time descriptor, like the two date columns above it.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescDateTime vote_time { get { if ((Object)_vote_time == null) { _vote_time = CreateDescDateTime(_ID_vote_time, _CL_vote_time, "vote_time"); ; }; return _vote_time; }}
        public const int _ID_vote_time = 8852;

        protected ExtCore_DescDecimal _keyid;
        /// <summary>
        /// keyid is the second column of the index built in DefineIndexes.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescDecimal keyid { get { if ((Object)_keyid == null) { _keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid"); ; }; return _keyid; }}
        public const int _ID_keyid = 8820;

        protected ExtCore_DescInteger _idnumber;
        /// <summary>
        /// idnumber is the column used by the foreign constraint, the index and the filter in
        /// SelectRowsForMaster.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger idnumber { get { if ((Object)_idnumber == null) { _idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber"); ; }; return _idnumber; }}
        public const int _ID_idnumber = 8812;

        protected ExtCore_DescInteger _ImportRecordId;
        /// <summary>
        /// The getter caches the identity descriptor and also assigns it to the inherited field
        /// this property hides. The base column selection and the ordering in SelectRowsForMaster
        /// both read that base field.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger ImportRecordId { get { if ((Object)_ImportRecordId == null) { base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId"); ; }; return _ImportRecordId; }}
        public const int _ID_ImportRecordId = 8635;

        protected ExtCore_DescString _clientcode;
        [ColumnDescriptor] public ExtCore_DescString clientcode { get { if ((Object)_clientcode == null) { _clientcode = CreateDescString(_ID_clientcode, _CL_clientcode, "clientcode", 255); ; }; return _clientcode; }}
        public const int _ID_clientcode = 8834;

        protected ExtCore_DescString _corr_id;
        [ColumnDescriptor] public ExtCore_DescString corr_id { get { if ((Object)_corr_id == null) { _corr_id = CreateDescString(_ID_corr_id, _CL_corr_id, "corr_id", 255); ; }; return _corr_id; }}
        public const int _ID_corr_id = 8833;

        protected ExtCore_DescString _fundraiser;
        [ColumnDescriptor] public ExtCore_DescString fundraiser { get { if ((Object)_fundraiser == null) { _fundraiser = CreateDescString(_ID_fundraiser, _CL_fundraiser, "fundraiser", 255); ; }; return _fundraiser; }}
        public const int _ID_fundraiser = 8835;

        protected ExtCore_DescString _letter;
        [ColumnDescriptor] public ExtCore_DescString letter { get { if ((Object)_letter == null) { _letter = CreateDescString(_ID_letter, _CL_letter, "letter", 255); ; }; return _letter; }}
        public const int _ID_letter = 8828;

        protected ExtCore_DescString _note_text;
        /// <summary>
        /// note_text is created with a length of 64000, while every other string column here uses
        /// 255.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescString note_text { get { if ((Object)_note_text == null) { _note_text = CreateDescString(_ID_note_text, _CL_note_text, "note_text", 64000); ; }; return _note_text; }}
        public const int _ID_note_text = 8831;

        protected ExtCore_DescString _p_batch_no;
        [ColumnDescriptor] public ExtCore_DescString p_batch_no { get { if ((Object)_p_batch_no == null) { _p_batch_no = CreateDescString(_ID_p_batch_no, _CL_p_batch_no, "p_batch_no", 255); ; }; return _p_batch_no; }}
        public const int _ID_p_batch_no = 8832;

        protected ExtCore_DescString _staff;
        [ColumnDescriptor] public ExtCore_DescString staff { get { if ((Object)_staff == null) { _staff = CreateDescString(_ID_staff, _CL_staff, "staff", 255); ; }; return _staff; }}
        public const int _ID_staff = 8829;

        protected ExtCore_DescString _vote_code;
        [ColumnDescriptor] public ExtCore_DescString vote_code { get { if ((Object)_vote_code == null) { _vote_code = CreateDescString(_ID_vote_code, _CL_vote_code, "vote_code", 255); ; }; return _vote_code; }}
        public const int _ID_vote_code = 8853;

        protected ExtCore_DescString _vote_mail;
        [ColumnDescriptor] public ExtCore_DescString vote_mail { get { if ((Object)_vote_mail == null) { _vote_mail = CreateDescString(_ID_vote_mail, _CL_vote_mail, "vote_mail", 255); ; }; return _vote_mail; }}
        public const int _ID_vote_mail = 8827;

        #endregion Descriptors

        /// Descriptor column link labels.

        #region CL

        public const string _CL_clientcode = "CL008834";

        public const string _CL_corr_id = "CL008833";

        public const string _CL_fundraiser = "CL008835";

        public const string _CL_idnumber = "CL008812";

        public const string _CL_ImportRecordId = "CL008635";

        public const string _CL_keyid = "CL008820";

        public const string _CL_letter = "CL008828";

        public const string _CL_note_text = "CL008831";

        public const string _CL_p_batch_no = "CL008832";

        public const string _CL_print_date = "CL008830";

        public const string _CL_staff = "CL008829";

        public const string _CL_vote_code = "CL008853";

        public const string _CL_vote_date = "CL008819";

        public const string _CL_vote_mail = "CL008827";

        public const string _CL_vote_time = "CL008852";

        #endregion CL

        //-----------------
        // initialization //
        //-----------------

        #region Constructors

        public TrlCore_SqlTable_AriIss(TrlCore_Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Each constructor passes its arguments unchanged to the matching base constructor.
        /// </summary>
        public TrlCore_SqlTable_AriIss(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_AriIss(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_AriIss(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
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

        public override void DefineConstraints()
        {
            // Links idnumber to column CL008925 of table TB008650, both named by code strings
            // rather than by descriptors. Reading idnumber here creates its descriptor if it does
            // not exist yet.
            DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
        }

        public override void DefineIndexes()
        {
            // Builds a composite index with idnumber first and keyid second, so its leading column
            // is the one SelectRowsForMaster filters on.
            DefineIndex(idnumber, keyid);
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
            // fields, so both the descriptor properties and their backing fields are found.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        /// <summary>
        /// Every path returns true. Layout 9022 has only a default case that returns true, and
        /// other versions reach the final return.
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

        //------//
        // info //
        //------//

        public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)
        {
            // Filters the rows to those whose idnumber equals the value of the given parameter.
            Where(idnumber, "=", sqlparmIdNumber);
            // Orders by the inherited ImportRecordId field, which holds the identity descriptor
            // set by this class's getter, so rows come back in identity order.
            SetOrder(base.ImportRecordId);
            // SetSqlSelect builds the statement into strSql, and the method returns that text.
            SetSqlSelect();
            return strSql;
        }

        //-------------//
        // table info //
        //-------------//

        public override void SetTableInfo ()
        {
		    // The base call comes first; it sets the shared import flags and calls SqlInitialize
		    // before this table's names and ID are assigned.
		    base.SetTableInfo();
            // The table name is "TB" plus TableId padded to six digits, so 8734 gives TB008734.
            TableName = "TB008734";
            TableId = 8734;
            ViewName = "viewAriISS";
            ImportName = "ISSfile";
            DisplayName = "Aristotle ISS";
            SymbolicName = "AriIss";
        }
    }
}
