/*
 * Describes one SQL table as a set of column descriptor objects, each built on the first read of
 * its property from a numeric column id, a matching label string, the column name and, for some
 * columns, one extra argument. The five import-tracking columns also store their descriptor in the
 * base class member of the same name, so base-class code and this class share one instance per
 * column. The first and last name columns link to OpenExisting through ImportRecordId. The
 * overrides supply table names and ids, a uniqueness rule on idnumber, a per-version filter of
 * which columns exist, the default list columns and a display string built from the names and
 * ImportRecordId. The constructors and CreateDescriptors build nothing, so a descriptor exists
 * only after its getter has run.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Table class whose columns are the descriptor properties below. Every descriptor is created
    /// on demand and cached in its protected backing field, so a given instance hands out the same
    /// descriptor object on every later read of that property.
    /// </summary>
    [AutoUpdate]
    [SqlTable()]
    public class TrlCore_SqlTable_AriMaster : TrlCore_SqlTable_AriImport
    {

        /// <summary>
        /// Re-exposes base.context as TrlCore_Context, so members such as global, used by
        /// CreateTableExtension, can be reached without a cast; it is a read-through to the base
        /// value, not a separate copy of the reference.
        /// </summary>
        public new TrlCore_Context context => base.context;

        /// <summary>
        /// Returns the single static instance below, so every AriMaster object reports the same
        /// StaticData object rather than one per table instance.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        /// <summary>
        /// Static readonly, so it is created once with the class and can never be replaced
        /// afterwards, though its contents can still change through its own members.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Backing fields for the descriptor properties. Each stays null until its property is
        /// first read, and the null check in each getter is what makes creation happen once.
        /// Setting one back to null from a subclass would make the next read build a fresh
        /// descriptor.
        /// </summary>
        protected ExtCore_DescBool _Imported;
        protected ExtCore_DescBool _ImportError;
        protected ExtCore_DescBool _SkipImport;
        protected ExtCore_DescDateTime _award_date;
        protected ExtCore_DescDateTime _birthdate;
        protected ExtCore_DescDateTime _hire_date;
        protected ExtCore_DescDateTime _join_date;
        protected ExtCore_DescDateTime _register;
        protected ExtCore_DescDateTime _updt_date;
        protected ExtCore_DescDateTime _vett_ch_dt;
        protected ExtCore_DescDateTime _vett_date;
        protected ExtCore_DescDecimal _congress;
        protected ExtCore_DescDecimal _difference;
        protected ExtCore_DescDecimal _giveamt;
        protected ExtCore_DescDecimal _inctamt;
        protected ExtCore_DescDecimal _pay_amount;
        protected ExtCore_DescDecimal _recstatus;
        protected ExtCore_DescDecimal _staterep;
        protected ExtCore_DescDecimal _statesen;
        protected ExtCore_DescDecimal _vett_code;
        protected ExtCore_DescInteger _idnumber;
        protected ExtCore_DescInteger _ImportRecordId;
        protected ExtCore_DescString _add1;
        protected ExtCore_DescString _add2;
        protected ExtCore_DescString _add3;
        protected ExtCore_DescString _approx;
        protected ExtCore_DescString _aux_phone;
        protected ExtCore_DescString _award_type;
        protected ExtCore_DescString _billexist;
        protected ExtCore_DescString _car_phone;
        protected ExtCore_DescString _carrt;
        protected ExtCore_DescString _caseexist;
        protected ExtCore_DescString _city;
        protected ExtCore_DescString _consttype;
        protected ExtCore_DescString _contact;
        protected ExtCore_DescString _contexist;
        protected ExtCore_DescString _county;
        protected ExtCore_DescString _dept;
        protected ExtCore_DescString _e_mail;
        protected ExtCore_DescString _eligible;
        protected ExtCore_DescString _employer;
        protected ExtCore_DescString _ethnicity;
        protected ExtCore_DescString _expexist;
        protected ExtCore_DescString _family;
        protected ExtCore_DescString _fax_phone;
        protected ExtCore_DescString _first_name;
        protected ExtCore_DescString _home_phone;
        protected ExtCore_DescString _home_sound;
        protected ExtCore_DescString _housedist;
        protected ExtCore_DescString _ImportErrorText;
        protected ExtCore_DescString _inctclub;
        protected ExtCore_DescString _last_name;
        protected ExtCore_DescString _local1;
        protected ExtCore_DescString _local2;
        protected ExtCore_DescString _local3;
        protected ExtCore_DescString _local4;
        protected ExtCore_DescString _location;
        protected ExtCore_DescString _mail_name;
        protected ExtCore_DescString _mail_unit;
        protected ExtCore_DescString _mail_where;
        protected ExtCore_DescString _mail2;
        protected ExtCore_DescString _noteexist;
        protected ExtCore_DescString _occupation;
        protected ExtCore_DescString _optout;
        protected ExtCore_DescString _pager;
        protected ExtCore_DescString _party;
        protected ExtCore_DescString _pay_grp;
        protected ExtCore_DescString _precinct;
        protected ExtCore_DescString _precinctcd;
        protected ExtCore_DescString _precinctnm;
        protected ExtCore_DescString _remind;
        protected ExtCore_DescString _salutation;
        protected ExtCore_DescString _senatedist;
        protected ExtCore_DescString _sex;
        protected ExtCore_DescString _spouse;
        protected ExtCore_DescString _srvc_loc;
        protected ExtCore_DescString _state;
        protected ExtCore_DescString _target;
        protected ExtCore_DescString _title;
        protected ExtCore_DescString _vett_acc;
        protected ExtCore_DescString _vett_by;
        protected ExtCore_DescString _vett_ch_by;
        protected ExtCore_DescString _vett_dandb;
        protected ExtCore_DescString _vett_exec;
        protected ExtCore_DescString _vett_file;
        protected ExtCore_DescString _vett_mail;
        protected ExtCore_DescString _vett_pacid;
        protected ExtCore_DescString _vett_print;
        protected ExtCore_DescString _vett_ret;
        protected ExtCore_DescString _vett_rev;
        protected ExtCore_DescString _vipexist;
        protected ExtCore_DescString _volexist;
        protected ExtCore_DescString _voteexist;
        protected ExtCore_DescString _vrnumber;
        protected ExtCore_DescString _wfax_phone;
        protected ExtCore_DescString _work_phone;
        protected ExtCore_DescString _zip;
        protected ExtCore_DescString _zipcode;

        /// <summary>
        /// Numeric column ids passed to the Create calls and matched against descobj.ColumnId in
        /// IsColumnPresent. Being const, their values are compiled into any code that uses them, so
        /// a change here needs that code rebuilt as well.
        /// </summary>
        public const int _ID_add1 = 8928;
        public const int _ID_add2 = 8885;
        public const int _ID_add3 = 8929;
        public const int _ID_approx = 8864;
        public const int _ID_aux_phone = 8893;
        public const int _ID_award_date = 8950;
        public const int _ID_award_type = 8906;
        public const int _ID_billexist = 8946;
        public const int _ID_birthdate = 8894;
        public const int _ID_car_phone = 8947;
        public const int _ID_carrt = 8934;
        public const int _ID_caseexist = 8945;
        public const int _ID_city = 8886;
        public const int _ID_congress = 8888;
        public const int _ID_consttype = 8938;
        public const int _ID_contact = 8949;
        public const int _ID_contexist = 8942;
        public const int _ID_county = 8931;
        public const int _ID_dept = 8913;
        public const int _ID_difference = 8955;
        public const int _ID_e_mail = 8904;
        public const int _ID_eligible = 8907;
        public const int _ID_employer = 8937;
        public const int _ID_ethnicity = 8895;
        public const int _ID_expexist = 8899;
        public const int _ID_family = 8898;
        public const int _ID_fax_phone = 8892;
        public const int _ID_first_name = 8883;
        public const int _ID_giveamt = 8911;
        public const int _ID_hire_date = 8914;
        public const int _ID_home_phone = 8891;
        public const int _ID_home_sound = 8897;
        public const int _ID_housedist = 8889;
        public const int _ID_idnumber = 8925;
        public const int _ID_Imported = 8687;
        public const int _ID_ImportError = 8994;
        public const int _ID_ImportErrorText = 8772;
        public const int _ID_ImportRecordId = 8729;
        public const int _ID_inctamt = 8954;
        public const int _ID_inctclub = 8910;
        public const int _ID_join_date = 8951;
        public const int _ID_last_name = 8926;
        public const int _ID_local1 = 8964;
        public const int _ID_local2 = 8996;
        public const int _ID_local3 = 8968;
        public const int _ID_local4 = 8969;
        public const int _ID_location = 8956;
        public const int _ID_mail_name = 8927;
        public const int _ID_mail_unit = 8912;
        public const int _ID_mail_where = 8905;
        public const int _ID_mail2 = 8909;
        public const int _ID_noteexist = 8900;
        public const int _ID_occupation = 8936;
        public const int _ID_optout = 8869;
        public const int _ID_pager = 8948;
        public const int _ID_party = 8939;
        public const int _ID_pay_amount = 8952;
        public const int _ID_pay_grp = 8908;
        public const int _ID_precinct = 8940;
        public const int _ID_precinctcd = 8967;
        public const int _ID_precinctnm = 8963;
        public const int _ID_recstatus = 8933;
        public const int _ID_register = 8890;
        public const int _ID_remind = 8902;
        public const int _ID_salutation = 8884;
        public const int _ID_senatedist = 8932;
        public const int _ID_sex = 8896;
        public const int _ID_SkipImport = 7768;
        public const int _ID_spouse = 8959;
        public const int _ID_srvc_loc = 8957;
        public const int _ID_state = 8930;
        public const int _ID_staterep = 8961;
        public const int _ID_statesen = 8962;
        public const int _ID_target = 8863;
        public const int _ID_title = 8953;
        public const int _ID_updt_date = 8941;
        public const int _ID_vett_acc = 8871;
        public const int _ID_vett_by = 8958;
        public const int _ID_vett_ch_by = 8920;
        public const int _ID_vett_ch_dt = 8875;
        public const int _ID_vett_code = 8870;
        public const int _ID_vett_dandb = 8915;
        public const int _ID_vett_date = 8916;
        public const int _ID_vett_exec = 8960;
        public const int _ID_vett_file = 8872;
        public const int _ID_vett_mail = 8919;
        public const int _ID_vett_pacid = 8918;
        public const int _ID_vett_print = 8873;
        public const int _ID_vett_ret = 8874;
        public const int _ID_vett_rev = 8917;
        public const int _ID_vipexist = 8901;
        public const int _ID_volexist = 8944;
        public const int _ID_voteexist = 8943;
        public const int _ID_vrnumber = 8882;
        public const int _ID_wfax_phone = 8903;
        public const int _ID_work_phone = 8935;
        public const int _ID_zip = 8887;
        public const int _ID_zipcode = 8966;

        /// <summary>
        /// Column labels paired with the ids above. Each is "CL" followed by the id zero-padded to
        /// six digits, for example 8928 becomes "CL008928", and a new column should keep that
        /// pairing with its _ID constant.
        /// </summary>
        public const string _CL_add1 = "CL008928";
        public const string _CL_add2 = "CL008885";
        public const string _CL_add3 = "CL008929";
        public const string _CL_approx = "CL008864";
        public const string _CL_aux_phone = "CL008893";
        public const string _CL_award_date = "CL008950";
        public const string _CL_award_type = "CL008906";
        public const string _CL_billexist = "CL008946";
        public const string _CL_birthdate = "CL008894";
        public const string _CL_car_phone = "CL008947";
        public const string _CL_carrt = "CL008934";
        public const string _CL_caseexist = "CL008945";
        public const string _CL_city = "CL008886";
        public const string _CL_congress = "CL008888";
        public const string _CL_consttype = "CL008938";
        public const string _CL_contact = "CL008949";
        public const string _CL_contexist = "CL008942";
        public const string _CL_county = "CL008931";
        public const string _CL_dept = "CL008913";
        public const string _CL_difference = "CL008955";
        public const string _CL_e_mail = "CL008904";
        public const string _CL_eligible = "CL008907";
        public const string _CL_employer = "CL008937";
        public const string _CL_ethnicity = "CL008895";
        public const string _CL_expexist = "CL008899";
        public const string _CL_family = "CL008898";
        public const string _CL_fax_phone = "CL008892";
        public const string _CL_first_name = "CL008883";
        public const string _CL_giveamt = "CL008911";
        public const string _CL_hire_date = "CL008914";
        public const string _CL_home_phone = "CL008891";
        public const string _CL_home_sound = "CL008897";
        public const string _CL_housedist = "CL008889";
        public const string _CL_idnumber = "CL008925";
        public const string _CL_Imported = "CL008687";
        public const string _CL_ImportError = "CL008994";
        public const string _CL_ImportErrorText = "CL008772";
        public const string _CL_ImportRecordId = "CL008729";
        public const string _CL_inctamt = "CL008954";
        public const string _CL_inctclub = "CL008910";
        public const string _CL_join_date = "CL008951";
        public const string _CL_last_name = "CL008926";
        public const string _CL_local1 = "CL008964";
        public const string _CL_local2 = "CL008996";
        public const string _CL_local3 = "CL008968";
        public const string _CL_local4 = "CL008969";
        public const string _CL_location = "CL008956";
        public const string _CL_mail_name = "CL008927";
        public const string _CL_mail_unit = "CL008912";
        public const string _CL_mail_where = "CL008905";
        public const string _CL_mail2 = "CL008909";
        public const string _CL_noteexist = "CL008900";
        public const string _CL_occupation = "CL008936";
        public const string _CL_optout = "CL008869";
        public const string _CL_pager = "CL008948";
        public const string _CL_party = "CL008939";
        public const string _CL_pay_amount = "CL008952";
        public const string _CL_pay_grp = "CL008908";
        public const string _CL_precinct = "CL008940";
        public const string _CL_precinctcd = "CL008967";
        public const string _CL_precinctnm = "CL008963";
        public const string _CL_recstatus = "CL008933";
        public const string _CL_register = "CL008890";
        public const string _CL_remind = "CL008902";
        public const string _CL_salutation = "CL008884";
        public const string _CL_senatedist = "CL008932";
        public const string _CL_sex = "CL008896";
        public const string _CL_SkipImport = "CL007768";
        public const string _CL_spouse = "CL008959";
        public const string _CL_srvc_loc = "CL008957";
        public const string _CL_state = "CL008930";
        public const string _CL_staterep = "CL008961";
        public const string _CL_statesen = "CL008962";
        public const string _CL_target = "CL008863";
        public const string _CL_title = "CL008953";
        public const string _CL_updt_date = "CL008941";
        public const string _CL_vett_acc = "CL008871";
        public const string _CL_vett_by = "CL008958";
        public const string _CL_vett_ch_by = "CL008920";
        public const string _CL_vett_ch_dt = "CL008875";
        public const string _CL_vett_code = "CL008870";
        public const string _CL_vett_dandb = "CL008915";
        public const string _CL_vett_date = "CL008916";
        public const string _CL_vett_exec = "CL008960";
        public const string _CL_vett_file = "CL008872";
        public const string _CL_vett_mail = "CL008919";
        public const string _CL_vett_pacid = "CL008918";
        public const string _CL_vett_print = "CL008873";
        public const string _CL_vett_ret = "CL008874";
        public const string _CL_vett_rev = "CL008917";
        public const string _CL_vipexist = "CL008901";
        public const string _CL_volexist = "CL008944";
        public const string _CL_voteexist = "CL008943";
        public const string _CL_vrnumber = "CL008882";
        public const string _CL_wfax_phone = "CL008903";
        public const string _CL_work_phone = "CL008935";
        public const string _CL_zip = "CL008887";
        public const string _CL_zipcode = "CL008966";

        /// <summary>
        /// Import-tracking flag. Unlike the data columns, its getter also writes the new descriptor
        /// into base.Imported, so base-class code that reads that member sees this same object once
        /// this getter has run.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescBool Imported
        {
            get
            {
                if(_Imported == null)
                    base.Imported = _Imported = CreateDescBool(_ID_Imported, _CL_Imported, "Imported");
                return _Imported;
            }
        }

        /// <summary>
        /// Same pattern as Imported: the descriptor is shared with base.ImportError the first time
        /// this getter runs.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescBool ImportError
        {
            get
            {
                if(_ImportError == null)
                    base.ImportError = _ImportError = CreateDescBool(_ID_ImportError, _CL_ImportError, "ImportError");
                return _ImportError;
            }
        }

        /// <summary>
        /// Same pattern as Imported: the descriptor is shared with base.SkipImport.
        /// ListGeneric_Select reads the base member, not this property.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescBool SkipImport
        {
            get
            {
                if(_SkipImport == null)
                    base.SkipImport = _SkipImport = CreateDescBool(_ID_SkipImport, _CL_SkipImport, "SkipImport");
                return _SkipImport;
            }
        }

        /// <summary>
        /// First of the date columns. Like every plain data column from here on, the getter only
        /// caches the descriptor locally and does not touch any base member.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDateTime award_date
        {
            get
            {
                if(_award_date == null)
                    _award_date = CreateDescDateTime(_ID_award_date, _CL_award_date, "award_date");
                return _award_date;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime birthdate
        {
            get
            {
                if(_birthdate == null)
                    _birthdate = CreateDescDateTime(_ID_birthdate, _CL_birthdate, "birthdate");
                return _birthdate;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime hire_date
        {
            get
            {
                if(_hire_date == null)
                    _hire_date = CreateDescDateTime(_ID_hire_date, _CL_hire_date, "hire_date");
                return _hire_date;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime join_date
        {
            get
            {
                if(_join_date == null)
                    _join_date = CreateDescDateTime(_ID_join_date, _CL_join_date, "join_date");
                return _join_date;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime register
        {
            get
            {
                if(_register == null)
                    _register = CreateDescDateTime(_ID_register, _CL_register, "register");
                return _register;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime updt_date
        {
            get
            {
                if(_updt_date == null)
                    _updt_date = CreateDescDateTime(_ID_updt_date, _CL_updt_date, "updt_date");
                return _updt_date;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime vett_ch_dt
        {
            get
            {
                if(_vett_ch_dt == null)
                    _vett_ch_dt = CreateDescDateTime(_ID_vett_ch_dt, _CL_vett_ch_dt, "vett_ch_dt");
                return _vett_ch_dt;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime vett_date
        {
            get
            {
                if(_vett_date == null)
                    _vett_date = CreateDescDateTime(_ID_vett_date, _CL_vett_date, "vett_date");
                return _vett_date;
            }
        }

        /// <summary>
        /// First decimal column. It calls CreateDescDecimal with three arguments, as do difference,
        /// recstatus, staterep, statesen and vett_code.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDecimal congress
        {
            get
            {
                if(_congress == null)
                    _congress = CreateDescDecimal(_ID_congress, _CL_congress, "congress");
                return _congress;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal difference
        {
            get
            {
                if(_difference == null)
                    _difference = CreateDescDecimal(_ID_difference, _CL_difference, "difference");
                return _difference;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal giveamt
        {
            get
            {
                // Unlike congress and the other three-argument decimals, this call passes a fourth
                // argument of 2; inctamt and pay_amount pass the same.
                if(_giveamt == null)
                    _giveamt = CreateDescDecimal(_ID_giveamt, _CL_giveamt, "giveamt", 2);
                return _giveamt;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal inctamt
        {
            get
            {
                // Passes the same extra argument of 2 as giveamt.
                if(_inctamt == null)
                    _inctamt = CreateDescDecimal(_ID_inctamt, _CL_inctamt, "inctamt", 2);
                return _inctamt;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal pay_amount
        {
            get
            {
                // Third and last decimal in this class that passes the extra argument of 2.
                if(_pay_amount == null)
                    _pay_amount = CreateDescDecimal(_ID_pay_amount, _CL_pay_amount, "pay_amount", 2);
                return _pay_amount;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal recstatus
        {
            get
            {
                if(_recstatus == null)
                    _recstatus = CreateDescDecimal(_ID_recstatus, _CL_recstatus, "recstatus");
                return _recstatus;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal staterep
        {
            get
            {
                if(_staterep == null)
                    _staterep = CreateDescDecimal(_ID_staterep, _CL_staterep, "staterep");
                return _staterep;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal statesen
        {
            get
            {
                if(_statesen == null)
                    _statesen = CreateDescDecimal(_ID_statesen, _CL_statesen, "statesen");
                return _statesen;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal vett_code
        {
            get
            {
                if(_vett_code == null)
                    _vett_code = CreateDescDecimal(_ID_vett_code, _CL_vett_code, "vett_code");
                return _vett_code;
            }
        }

        /// <summary>
        /// Built with the plain CreateDescInteger, unlike ImportRecordId. It is the only column
        /// named in DefineConstraints.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger idnumber
        {
            get
            {
                if(_idnumber == null)
                    _idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber");
                return _idnumber;
            }
        }

        /// <summary>
        /// Import record key. It is created through the _Identity variant, and its descriptor is
        /// also handed to base.ImportRecordId, which GetDescription later reads.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger ImportRecordId
        {
            get
            {
                // Any first read of first_name or last_name also runs this getter, because their
                // link registration reads ImportRecordId, so the base member is filled as a side
                // effect of those reads too.
                if(_ImportRecordId == null)
                    base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
                return _ImportRecordId;
            }
        }

        /// <summary>
        /// First string column. Every CreateDescString call in this class passes 255 as its fourth
        /// argument except ImportErrorText.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString add1
        {
            get
            {
                if(_add1 == null)
                    _add1 = CreateDescString(_ID_add1, _CL_add1, "add1", 255);
                return _add1;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString add2
        {
            get
            {
                if(_add2 == null)
                    _add2 = CreateDescString(_ID_add2, _CL_add2, "add2", 255);
                return _add2;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString add3
        {
            get
            {
                if(_add3 == null)
                    _add3 = CreateDescString(_ID_add3, _CL_add3, "add3", 255);
                return _add3;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString approx
        {
            get
            {
                if(_approx == null)
                    _approx = CreateDescString(_ID_approx, _CL_approx, "approx", 255);
                return _approx;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString aux_phone
        {
            get
            {
                if(_aux_phone == null)
                    _aux_phone = CreateDescString(_ID_aux_phone, _CL_aux_phone, "aux_phone", 255);
                return _aux_phone;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString award_type
        {
            get
            {
                if(_award_type == null)
                    _award_type = CreateDescString(_ID_award_type, _CL_award_type, "award_type", 255);
                return _award_type;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString billexist
        {
            get
            {
                if(_billexist == null)
                    _billexist = CreateDescString(_ID_billexist, _CL_billexist, "billexist", 255);
                return _billexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString car_phone
        {
            get
            {
                if(_car_phone == null)
                    _car_phone = CreateDescString(_ID_car_phone, _CL_car_phone, "car_phone", 255);
                return _car_phone;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString carrt
        {
            get
            {
                if(_carrt == null)
                    _carrt = CreateDescString(_ID_carrt, _CL_carrt, "carrt", 255);
                return _carrt;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString caseexist
        {
            get
            {
                if(_caseexist == null)
                    _caseexist = CreateDescString(_ID_caseexist, _CL_caseexist, "caseexist", 255);
                return _caseexist;
            }
        }

        /// <summary>
        /// One of the six columns whose Text IsAddressPresent checks.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString city
        {
            get
            {
                if(_city == null)
                    _city = CreateDescString(_ID_city, _CL_city, "city", 255);
                return _city;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString consttype
        {
            get
            {
                if(_consttype == null)
                    _consttype = CreateDescString(_ID_consttype, _CL_consttype, "consttype", 255);
                return _consttype;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString contact
        {
            get
            {
                if(_contact == null)
                    _contact = CreateDescString(_ID_contact, _CL_contact, "contact", 255);
                return _contact;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString contexist
        {
            get
            {
                if(_contexist == null)
                    _contexist = CreateDescString(_ID_contexist, _CL_contexist, "contexist", 255);
                return _contexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString county
        {
            get
            {
                if(_county == null)
                    _county = CreateDescString(_ID_county, _CL_county, "county", 255);
                return _county;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString dept
        {
            get
            {
                if(_dept == null)
                    _dept = CreateDescString(_ID_dept, _CL_dept, "dept", 255);
                return _dept;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString e_mail
        {
            get
            {
                if(_e_mail == null)
                    _e_mail = CreateDescString(_ID_e_mail, _CL_e_mail, "e_mail", 255);
                return _e_mail;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString eligible
        {
            get
            {
                if(_eligible == null)
                    _eligible = CreateDescString(_ID_eligible, _CL_eligible, "eligible", 255);
                return _eligible;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString employer
        {
            get
            {
                if(_employer == null)
                    _employer = CreateDescString(_ID_employer, _CL_employer, "employer", 255);
                return _employer;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString ethnicity
        {
            get
            {
                if(_ethnicity == null)
                    _ethnicity = CreateDescString(_ID_ethnicity, _CL_ethnicity, "ethnicity", 255);
                return _ethnicity;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString expexist
        {
            get
            {
                if(_expexist == null)
                    _expexist = CreateDescString(_ID_expexist, _CL_expexist, "expexist", 255);
                return _expexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString family
        {
            get
            {
                if(_family == null)
                    _family = CreateDescString(_ID_family, _CL_family, "family", 255);
                return _family;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString fax_phone
        {
            get
            {
                if(_fax_phone == null)
                    _fax_phone = CreateDescString(_ID_fax_phone, _CL_fax_phone, "fax_phone", 255);
                return _fax_phone;
            }
        }

        /// <summary>
        /// One of only two columns that register a link when created; GetDescription reads it
        /// first.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString first_name
        {
            get
            {
                if(_first_name == null)
                {
                    // The descriptor must exist before RegisterLink can be called on it, which is
                    // why this getter uses a block instead of the single-line form.
                    _first_name = CreateDescString(_ID_first_name, _CL_first_name, "first_name", 255);
                    // Ties this column to OpenExisting with ImportRecordId as the key argument.
                    // Reading ImportRecordId here creates that descriptor and fills
                    // base.ImportRecordId if neither has happened yet.
                    _first_name.RegisterLink(OpenExisting, ImportRecordId);
                }
                return _first_name;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString home_phone
        {
            get
            {
                if(_home_phone == null)
                    _home_phone = CreateDescString(_ID_home_phone, _CL_home_phone, "home_phone", 255);
                return _home_phone;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString home_sound
        {
            get
            {
                if(_home_sound == null)
                    _home_sound = CreateDescString(_ID_home_sound, _CL_home_sound, "home_sound", 255);
                return _home_sound;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString housedist
        {
            get
            {
                if(_housedist == null)
                    _housedist = CreateDescString(_ID_housedist, _CL_housedist, "housedist", 255);
                return _housedist;
            }
        }

        /// <summary>
        /// Error text column. It is shared with base.ImportErrorText like the other import-tracking
        /// columns, and it is the one string column created with 64000 instead of 255.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString ImportErrorText
        {
            get
            {
                if(_ImportErrorText == null)
                    base.ImportErrorText = _ImportErrorText = CreateDescString(_ID_ImportErrorText, _CL_ImportErrorText, "ImportErrorText", 64000);
                return _ImportErrorText;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString inctclub
        {
            get
            {
                if(_inctclub == null)
                    _inctclub = CreateDescString(_ID_inctclub, _CL_inctclub, "inctclub", 255);
                return _inctclub;
            }
        }

        /// <summary>
        /// Second of the two linked columns, built the same way as first_name.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString last_name
        {
            get
            {
                if(_last_name == null)
                {
                    _last_name = CreateDescString(_ID_last_name, _CL_last_name, "last_name", 255);
                    // Registers the same OpenExisting link with the same ImportRecordId key as
                    // first_name does.
                    _last_name.RegisterLink(OpenExisting, ImportRecordId);
                }
                return _last_name;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString local1
        {
            get
            {
                if(_local1 == null)
                    _local1 = CreateDescString(_ID_local1, _CL_local1, "local1", 255);
                return _local1;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString local2
        {
            get
            {
                if(_local2 == null)
                    _local2 = CreateDescString(_ID_local2, _CL_local2, "local2", 255);
                return _local2;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString local3
        {
            get
            {
                if(_local3 == null)
                    _local3 = CreateDescString(_ID_local3, _CL_local3, "local3", 255);
                return _local3;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString local4
        {
            get
            {
                if(_local4 == null)
                    _local4 = CreateDescString(_ID_local4, _CL_local4, "local4", 255);
                return _local4;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString location
        {
            get
            {
                if(_location == null)
                    _location = CreateDescString(_ID_location, _CL_location, "location", 255);
                return _location;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString mail_name
        {
            get
            {
                if(_mail_name == null)
                    _mail_name = CreateDescString(_ID_mail_name, _CL_mail_name, "mail_name", 255);
                return _mail_name;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString mail_unit
        {
            get
            {
                if(_mail_unit == null)
                    _mail_unit = CreateDescString(_ID_mail_unit, _CL_mail_unit, "mail_unit", 255);
                return _mail_unit;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString mail_where
        {
            get
            {
                if(_mail_where == null)
                    _mail_where = CreateDescString(_ID_mail_where, _CL_mail_where, "mail_where", 255);
                return _mail_where;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString mail2
        {
            get
            {
                if(_mail2 == null)
                    _mail2 = CreateDescString(_ID_mail2, _CL_mail2, "mail2", 255);
                return _mail2;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString noteexist
        {
            get
            {
                if(_noteexist == null)
                    _noteexist = CreateDescString(_ID_noteexist, _CL_noteexist, "noteexist", 255);
                return _noteexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString occupation
        {
            get
            {
                if(_occupation == null)
                    _occupation = CreateDescString(_ID_occupation, _CL_occupation, "occupation", 255);
                return _occupation;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString optout
        {
            get
            {
                if(_optout == null)
                    _optout = CreateDescString(_ID_optout, _CL_optout, "optout", 255);
                return _optout;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString pager
        {
            get
            {
                if(_pager == null)
                    _pager = CreateDescString(_ID_pager, _CL_pager, "pager", 255);
                return _pager;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString party
        {
            get
            {
                if(_party == null)
                    _party = CreateDescString(_ID_party, _CL_party, "party", 255);
                return _party;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString pay_grp
        {
            get
            {
                if(_pay_grp == null)
                    _pay_grp = CreateDescString(_ID_pay_grp, _CL_pay_grp, "pay_grp", 255);
                return _pay_grp;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString precinct
        {
            get
            {
                if(_precinct == null)
                    _precinct = CreateDescString(_ID_precinct, _CL_precinct, "precinct", 255);
                return _precinct;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString precinctcd
        {
            get
            {
                if(_precinctcd == null)
                    _precinctcd = CreateDescString(_ID_precinctcd, _CL_precinctcd, "precinctcd", 255);
                return _precinctcd;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString precinctnm
        {
            get
            {
                if(_precinctnm == null)
                    _precinctnm = CreateDescString(_ID_precinctnm, _CL_precinctnm, "precinctnm", 255);
                return _precinctnm;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString remind
        {
            get
            {
                if(_remind == null)
                    _remind = CreateDescString(_ID_remind, _CL_remind, "remind", 255);
                return _remind;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString salutation
        {
            get
            {
                if(_salutation == null)
                    _salutation = CreateDescString(_ID_salutation, _CL_salutation, "salutation", 255);
                return _salutation;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString senatedist
        {
            get
            {
                if(_senatedist == null)
                    _senatedist = CreateDescString(_ID_senatedist, _CL_senatedist, "senatedist", 255);
                return _senatedist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString sex
        {
            get
            {
                if(_sex == null)
                    _sex = CreateDescString(_ID_sex, _CL_sex, "sex", 255);
                return _sex;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString spouse
        {
            get
            {
                if(_spouse == null)
                    _spouse = CreateDescString(_ID_spouse, _CL_spouse, "spouse", 255);
                return _spouse;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString srvc_loc
        {
            get
            {
                if(_srvc_loc == null)
                    _srvc_loc = CreateDescString(_ID_srvc_loc, _CL_srvc_loc, "srvc_loc", 255);
                return _srvc_loc;
            }
        }

        /// <summary>
        /// Also checked by IsAddressPresent.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString state
        {
            get
            {
                if(_state == null)
                    _state = CreateDescString(_ID_state, _CL_state, "state", 255);
                return _state;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString target
        {
            get
            {
                if(_target == null)
                    _target = CreateDescString(_ID_target, _CL_target, "target", 255);
                return _target;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString title
        {
            get
            {
                if(_title == null)
                    _title = CreateDescString(_ID_title, _CL_title, "title", 255);
                return _title;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_acc
        {
            get
            {
                if(_vett_acc == null)
                    _vett_acc = CreateDescString(_ID_vett_acc, _CL_vett_acc, "vett_acc", 255);
                return _vett_acc;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_by
        {
            get
            {
                if(_vett_by == null)
                    _vett_by = CreateDescString(_ID_vett_by, _CL_vett_by, "vett_by", 255);
                return _vett_by;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_ch_by
        {
            get
            {
                if(_vett_ch_by == null)
                    _vett_ch_by = CreateDescString(_ID_vett_ch_by, _CL_vett_ch_by, "vett_ch_by", 255);
                return _vett_ch_by;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_dandb
        {
            get
            {
                if(_vett_dandb == null)
                    _vett_dandb = CreateDescString(_ID_vett_dandb, _CL_vett_dandb, "vett_dandb", 255);
                return _vett_dandb;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_exec
        {
            get
            {
                if(_vett_exec == null)
                    _vett_exec = CreateDescString(_ID_vett_exec, _CL_vett_exec, "vett_exec", 255);
                return _vett_exec;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_file
        {
            get
            {
                if(_vett_file == null)
                    _vett_file = CreateDescString(_ID_vett_file, _CL_vett_file, "vett_file", 255);
                return _vett_file;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_mail
        {
            get
            {
                if(_vett_mail == null)
                    _vett_mail = CreateDescString(_ID_vett_mail, _CL_vett_mail, "vett_mail", 255);
                return _vett_mail;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_pacid
        {
            get
            {
                if(_vett_pacid == null)
                    _vett_pacid = CreateDescString(_ID_vett_pacid, _CL_vett_pacid, "vett_pacid", 255);
                return _vett_pacid;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_print
        {
            get
            {
                if(_vett_print == null)
                    _vett_print = CreateDescString(_ID_vett_print, _CL_vett_print, "vett_print", 255);
                return _vett_print;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_ret
        {
            get
            {
                if(_vett_ret == null)
                    _vett_ret = CreateDescString(_ID_vett_ret, _CL_vett_ret, "vett_ret", 255);
                return _vett_ret;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vett_rev
        {
            get
            {
                if(_vett_rev == null)
                    _vett_rev = CreateDescString(_ID_vett_rev, _CL_vett_rev, "vett_rev", 255);
                return _vett_rev;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vipexist
        {
            get
            {
                if(_vipexist == null)
                    _vipexist = CreateDescString(_ID_vipexist, _CL_vipexist, "vipexist", 255);
                return _vipexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString volexist
        {
            get
            {
                if(_volexist == null)
                    _volexist = CreateDescString(_ID_volexist, _CL_volexist, "volexist", 255);
                return _volexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString voteexist
        {
            get
            {
                if(_voteexist == null)
                    _voteexist = CreateDescString(_ID_voteexist, _CL_voteexist, "voteexist", 255);
                return _voteexist;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString vrnumber
        {
            get
            {
                if(_vrnumber == null)
                    _vrnumber = CreateDescString(_ID_vrnumber, _CL_vrnumber, "vrnumber", 255);
                return _vrnumber;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString wfax_phone
        {
            get
            {
                if(_wfax_phone == null)
                    _wfax_phone = CreateDescString(_ID_wfax_phone, _CL_wfax_phone, "wfax_phone", 255);
                return _wfax_phone;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString work_phone
        {
            get
            {
                if(_work_phone == null)
                    _work_phone = CreateDescString(_ID_work_phone, _CL_work_phone, "work_phone", 255);
                return _work_phone;
            }
        }

        /// <summary>
        /// Not among the columns IsAddressPresent checks; that method uses zipcode instead.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString zip
        {
            get
            {
                if(_zip == null)
                    _zip = CreateDescString(_ID_zip, _CL_zip, "zip", 255);
                return _zip;
            }
        }

        /// <summary>
        /// The last of the six columns that IsAddressPresent tests.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString zipcode
        {
            get
            {
                if(_zipcode == null)
                    _zipcode = CreateDescString(_ID_zipcode, _CL_zipcode, "zipcode", 255);
                return _zipcode;
            }
        }

        /// <summary>
        /// Forwards the context to the base constructor. Like the other three overloads it adds
        /// nothing, since no descriptor is built until a property is read.
        /// </summary>
        public TrlCore_SqlTable_AriMaster(TrlCore_Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Passes flgSelect through to the base constructor unchanged.
        /// </summary>
        public TrlCore_SqlTable_AriMaster(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        /// <summary>
        /// Passes an explicit ExtCore_SqlDatabase through to the base constructor.
        /// </summary>
        public TrlCore_SqlTable_AriMaster(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        /// <summary>
        /// Passes both the database and flgSelect through to the base constructor.
        /// </summary>
        public TrlCore_SqlTable_AriMaster(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Left empty because each descriptor property builds itself on first read; code that
        /// relies on this call to create columns will find every backing field still null.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Asks the context's global TableExtensions for this table's extension by passing this
        /// instance.
        /// </summary>
        public override void CreateTableExtension()
        {
            // Skips the request once _TableExtension is set, so repeated calls do not ask for
            // another instance.
            if(_TableExtension == null)
                context.global.TableExtensions.GetInstance_AriMaster(this);
        }

        /// <summary>
        /// Declares idnumber as the unique column. Reading the property here creates its descriptor
        /// if it does not exist yet.
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(idnumber);
        }

        /// <summary>
        /// Builds a display string of the form "first last [ImportRecordId]". For example, first
        /// "F", last "L" and id 42 give "F L [42]"; with an empty first name the result is "L
        /// [42]".
        /// </summary>
        public override string GetDescription()
        {
            // Reading first_name first also runs its link registration, which reads ImportRecordId
            // and fills base.ImportRecordId through that getter.
            string s = first_name.Text;
            // Adds the separating space only when there is a first name, so an empty first name
            // leaves no leading space. With last name empty and first "F", the result is "F
            // [42]".
            if(s.Length > 0)
                s += " ";
            s += last_name.Text;
            // Reads the id through the base member rather than this class's property; the earlier
            // first_name read has already run the ImportRecordId getter that fills it.
            return s + " [" + base.ImportRecordId.Data.ToString() + "]";
        }

        /// <summary>
        /// Returns reflection data for the runtime type, which may be a subclass.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() with no flags returns only public properties, static and instance,
            // so it includes the descriptor properties and public inherited ones. The field query
            // asks for instance fields only, so the const _ID and _CL values and the static
            // _StaticData are left out. Private fields declared in base classes are also not
            // returned by GetFields, though protected ones such as these backing fields are.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        /// <summary>
        /// Reports whether any of the six address-related columns holds text; zip is not part of
        /// the test.
        /// </summary>
        public bool IsAddressPresent()
        {
            // Returns false only when all six Text values equal the empty string. A single
            // non-empty value, even one made only of spaces, makes the method return true.
            if(add1.Text == "" && add2.Text == "" && add3.Text == "" && city.Text == "" && state.Text == "" && zipcode.Text == "")
                return false;
            return true;
        }

        /// <summary>
        /// Lets the table ignore columns that a given VendorVersion lacks; any version other than
        /// 9022 reports every column present.
        /// </summary>
        public override bool IsColumnPresent(ExtCore_DescObj descobj)
        {
            switch(VendorVersion)
            {
                // For this version exactly sixteen column ids are treated as absent.
                case 9022:
                    // Compares against the _ID constants, so a descriptor is matched by its
                    // numeric id and not by its name or label.
                    switch(descobj.ColumnId)
                    {
                        case _ID_target:
                        case _ID_approx:
                        case _ID_vett_print:
                        case _ID_vett_ch_dt:
                        case _ID_mail2:
                        case _ID_inctclub:
                        case _ID_giveamt:
                        case _ID_mail_unit:
                        case _ID_dept:
                        case _ID_hire_date:
                        case _ID_vett_ch_by:
                        case _ID_inctamt:
                        case _ID_difference:
                        case _ID_location:
                        case _ID_srvc_loc:
                        case _ID_spouse:
                            // All sixteen cases fall through to this single return.
                            return false;
                    }
                    // A column not in the list leaves the inner switch and reaches the final
                    // return true.
                    break;
            }
            return true;
        }

        /// <summary>
        /// Picks the default columns for a generic list: the name and idnumber columns first, then
        /// the four import-status columns.
        /// </summary>
        public override void ListGeneric_Select()
        {
            // Reading last_name here also runs its link registration, which fills
            // base.ImportRecordId.
            SelectColumn(last_name);
            SelectColumn(first_name);
            SelectColumn(idnumber);
            // The status columns are read through the base members, which hold the shared
            // descriptors only after the matching getters in this class have run.
            SelectColumn(base.SkipImport);
            SelectColumn(base.Imported);
            SelectColumn(base.ImportError);
            SelectColumn(base.ImportErrorText);
        }

        /// <summary>
        /// Empty, so this table declares no references to other tables.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Sets the names and ids used for this table, after the base class has set its own values.
        /// </summary>
        public override void SetTableInfo()
        {
            // Called first so the assignments below override whatever the base implementation sets
            // for the same properties.
            base.SetTableInfo();
            // Follows the same pattern as the column labels, "TB" plus TableId zero-padded to six
            // digits, so the two lines must change together.
            TableName = "TB008650";
            // Numeric table id that matches the digits in TableName.
            TableId = 8650;
            ViewName = "viewAriMaster";
            ImportName = "Master";
            DisplayName = "Aristotle Primary";
            SymbolicName = "AriMaster";
        }

    }
}
