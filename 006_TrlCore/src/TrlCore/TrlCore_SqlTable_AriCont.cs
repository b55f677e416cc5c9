/*
i file: TrlCore_SqlTable_AriCont.cs

o object: TrlCore_SqlTable_AriCont

l layer: data object

r references: 
   ExtCore_SqlTable
   TrlCore_SqlTable_AriImport

t trunk: global
 w web mod: TrlCore_SqlTable
  b branch: TrlCore_SqlTable_AriCont
*/

using System.Reflection;
using ExtCore;

namespace TrlCore
   {
//
// -----------------
// MSSQL TABLE CLASS
// -----------------

   [AutoUpdateAttribute]
   [SqlTableAttribute]
   public class TrlCore_SqlTable_AriCont
                   : TrlCore_SqlTable_AriImport
      {

      /// <summary>
      /// One shared instance for the whole class, created when the type is first initialized. The
      /// StaticData override hands out this same object for every AriCont table instead of building
      /// one per instance.
      /// </summary>
      static readonly ExtCore_SqlTableStaticData _StaticData
                      = new ExtCore_SqlTableStaticData();

      /// <summary>
      /// Each backing field starts null and is filled the first time its accessor property is read,
      /// so a descriptor exists only for columns some code has touched. These are protected
      /// instance fields, so GetReflectionInfo lists them; adding, removing or renaming one changes
      /// what that reflection pass returns.
      /// </summary>
      protected ExtCore_DescBool     _SkipImport;
      protected ExtCore_DescDateTime _date;
      protected ExtCore_DescDateTime _deposited;
      protected ExtCore_DescDateTime _statement;
      protected ExtCore_DescDateTime _time;
      protected ExtCore_DescDecimal  _amount;
      protected ExtCore_DescDecimal  _c_batch_id;
      protected ExtCore_DescDecimal  _credit;
      protected ExtCore_DescDecimal  _event_id;
      protected ExtCore_DescDecimal  _keyid;
      protected ExtCore_DescDecimal  _plantamt1;
      protected ExtCore_DescDecimal  _plantamt2;
      protected ExtCore_DescDecimal  _plantamt3;
      protected ExtCore_DescDecimal  _plantamt4;
      protected ExtCore_DescDecimal  _plantamt5;
      protected ExtCore_DescDecimal  _plantamt6;
      protected ExtCore_DescDecimal  _plantamt7;
      protected ExtCore_DescDecimal  _plantamt8;
      protected ExtCore_DescInteger  _idnumber;
      protected ExtCore_DescInteger  _ImportRecordId;
      protected ExtCore_DescString   _amendment;
      protected ExtCore_DescString   _candfield;
      protected ExtCore_DescString   _cctranid;
      protected ExtCore_DescString   _check_no;
      protected ExtCore_DescString   _chk_status;
      protected ExtCore_DescString   _clientcode;
      protected ExtCore_DescString   _comm_type;
      protected ExtCore_DescString   _contact;
      protected ExtCore_DescString   _fec_id;
      protected ExtCore_DescString   _letter;
      protected ExtCore_DescString   _loan_no;
      protected ExtCore_DescString   _note;
      protected ExtCore_DescString   _overlimit;
      protected ExtCore_DescString   _period;
      protected ExtCore_DescString   _plantid1;
      protected ExtCore_DescString   _plantid2;
      protected ExtCore_DescString   _plantid3;
      protected ExtCore_DescString   _plantid4;
      protected ExtCore_DescString   _plantid5;
      protected ExtCore_DescString   _plantid6;
      protected ExtCore_DescString   _plantid7;
      protected ExtCore_DescString   _plantid8;
      protected ExtCore_DescString   _reported;
      protected ExtCore_DescString   _source;
      protected ExtCore_DescString   _thank_you;
      protected ExtCore_DescString   _transtype;
      protected ExtCore_DescString   _type;

      /// <summary>
      /// Each _ID_ constant pairs with the _CL_ constant of the same suffix in every Create* call
      /// below. IsColumnPresent uses these values as switch case labels, so they have to stay
      /// compile-time constants.
      /// </summary>
      public const int _ID_amendment   =  8668;
      public const int _ID_amount   =  8659;
      public const int _ID_c_batch_id   =  8666;
      public const int _ID_candfield   =  8695;
      public const int _ID_cctranid   =  8754;
      public const int _ID_check_no   =  8663;
      public const int _ID_chk_status   =  8667;
      public const int _ID_clientcode   =  8755;
      public const int _ID_comm_type   =  8752;
      public const int _ID_contact   =  8750;
      public const int _ID_credit   =  8747;
      public const int _ID_date   =  8744;
      public const int _ID_deposited   =  8664;
      public const int _ID_event_id   =  8696;
      public const int _ID_fec_id   =  8753;
      public const int _ID_idnumber   =  8658;
      public const int _ID_ImportRecordId   =  8626;
      public const int _ID_keyid   =  8743;
      public const int _ID_letter   =  8665;
      public const int _ID_loan_no   =  8669;
      public const int _ID_note   =  8749;
      public const int _ID_overlimit   =  8670;
      public const int _ID_period   =  8746;
      public const int _ID_plantamt1   =  8675;
      public const int _ID_plantamt2   =  8760;
      public const int _ID_plantamt3   =  8676;
      public const int _ID_plantamt4   =  8761;
      public const int _ID_plantamt5   =  8637;
      public const int _ID_plantamt6   =  8638;
      public const int _ID_plantamt7   =  8639;
      public const int _ID_plantamt8   =  8640;
      public const int _ID_plantid1   =  8671;
      public const int _ID_plantid2   =  8756;
      public const int _ID_plantid3   =  8672;
      public const int _ID_plantid4   =  8757;
      public const int _ID_plantid5   =  8673;
      public const int _ID_plantid6   =  8758;
      public const int _ID_plantid7   =  8674;
      public const int _ID_plantid8   =  8759;
      public const int _ID_reported   =  8661;
      public const int _ID_SkipImport   =  7769;
      public const int _ID_source   =  8662;
      public const int _ID_statement   =  8751;
      public const int _ID_thank_you   =  8745;
      public const int _ID_time   =  8660;
      public const int _ID_transtype   =  8780;
      public const int _ID_type   =  8748;

      /// <summary>
      /// Each column name is "CL" followed by its id padded to six digits, for example _ID_amount
      /// 8659 gives "CL008659". Changing one of a pair without the other breaks that match.
      /// </summary>
      public const string _CL_amendment    =   "CL008668";
      public const string _CL_amount    =   "CL008659";
      public const string _CL_c_batch_id    =   "CL008666";
      public const string _CL_candfield    =   "CL008695";
      public const string _CL_cctranid    =   "CL008754";
      public const string _CL_check_no    =   "CL008663";
      public const string _CL_chk_status    =   "CL008667";
      public const string _CL_clientcode    =   "CL008755";
      public const string _CL_comm_type    =   "CL008752";
      public const string _CL_contact    =   "CL008750";
      public const string _CL_credit    =   "CL008747";
      public const string _CL_date    =   "CL008744";
      public const string _CL_deposited    =   "CL008664";
      public const string _CL_event_id    =   "CL008696";
      public const string _CL_fec_id    =   "CL008753";
      public const string _CL_idnumber    =   "CL008658";
      public const string _CL_ImportRecordId    =   "CL008626";
      public const string _CL_keyid    =   "CL008743";
      public const string _CL_letter    =   "CL008665";
      public const string _CL_loan_no    =   "CL008669";
      public const string _CL_note    =   "CL008749";
      public const string _CL_overlimit    =   "CL008670";
      public const string _CL_period    =   "CL008746";
      public const string _CL_plantamt1    =   "CL008675";
      public const string _CL_plantamt2    =   "CL008760";
      public const string _CL_plantamt3    =   "CL008676";
      public const string _CL_plantamt4    =   "CL008761";
      public const string _CL_plantamt5    =   "CL008637";
      public const string _CL_plantamt6    =   "CL008638";
      public const string _CL_plantamt7    =   "CL008639";
      public const string _CL_plantamt8    =   "CL008640";
      public const string _CL_plantid1    =   "CL008671";
      public const string _CL_plantid2    =   "CL008756";
      public const string _CL_plantid3    =   "CL008672";
      public const string _CL_plantid4    =   "CL008757";
      public const string _CL_plantid5    =   "CL008673";
      public const string _CL_plantid6    =   "CL008758";
      public const string _CL_plantid7    =   "CL008674";
      public const string _CL_plantid8    =   "CL008759";
      public const string _CL_reported    =   "CL008661";
      public const string _CL_SkipImport    =   "CL007769";
      public const string _CL_source    =   "CL008662";
      public const string _CL_statement    =   "CL008751";
      public const string _CL_thank_you    =   "CL008745";
      public const string _CL_time    =   "CL008660";
      public const string _CL_transtype    =   "CL008780";
      public const string _CL_type    =   "CL008748";

      /// <summary>
      /// Stays null until Join_AriMaster assigns it, and nothing else here sets it.
      /// ListGeneric_Select dereferences it, so the join has to run before that select, as
      /// JoinSearchTables does.
      /// </summary>
      public TrlCore_SqlTable_AriMaster sqlarimaster;

#region "accessors"

   /// <summary>
   /// Hides the base member and casts the base context to TrlCore_Context. Every constructor in
   /// this class accepts only a TrlCore_Context and passes it to the base.
   /// </summary>
   public new TrlCore_Context context
  { get { return (TrlCore_Context) base.context; }
  }

   /// <summary>
   /// Returns the class-wide static object, so all instances of this table share one StaticData.
   /// </summary>
   public override ExtCore_SqlTableStaticData StaticData
                 { get { return _StaticData; } }

   [ColumnDescriptor]
   public ExtCore_DescBool SkipImport
      { get
           {
           // Unlike most accessors, this one also stores the new descriptor in base.SkipImport, so
           // the base member and this class point to the same object once this getter has run.
           // ListGeneric_Select selects base.SkipImport, which matches this descriptor only after
           // that point.
           if (_SkipImport == null) base.SkipImport = _SkipImport =
              CreateDescBool(_ID_SkipImport, _CL_SkipImport, "SkipImport", true);
           return _SkipImport;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDateTime date
      {
      get
           {
           // The date, deposited, statement and time columns all follow the same lazy pattern. The
           // first read builds the descriptor from its id, column name and property name, and
           // later reads return the cached object.
           if (_date == null) _date =
              CreateDescDateTime(_ID_date, _CL_date, "date");
           return _date;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDateTime deposited
      {
      get
           {
           if (_deposited == null) _deposited =
              CreateDescDateTime(_ID_deposited, _CL_deposited, "deposited");
           return _deposited;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDateTime statement
      {
      get
           {
           if (_statement == null) _statement =
              CreateDescDateTime(_ID_statement, _CL_statement, "statement");
           return _statement;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDateTime time
      {
      get
           {
           if (_time == null) _time =
              CreateDescDateTime(_ID_time, _CL_time, "time");
           return _time;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal amount
      {
      get
           {
           // amount and credit are the only decimal columns created with the extra argument 2. The
           // other decimal columns omit it and get whatever CreateDescDecimal uses when it is left
           // out.
           if (_amount == null) _amount =
              CreateDescDecimal(_ID_amount, _CL_amount, "amount", 2);
           return _amount;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal c_batch_id
      {
      get
           {
           // c_batch_id, event_id, keyid and all eight plantamt columns are created without the
           // extra argument that amount and credit pass.
           if (_c_batch_id == null) _c_batch_id =
              CreateDescDecimal(_ID_c_batch_id, _CL_c_batch_id, "c_batch_id");
           return _c_batch_id;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal credit
      {
      get
           {
           // Built with the same extra argument 2 as amount, which sets these two apart from the
           // other decimal descriptors.
           if (_credit == null) _credit =
              CreateDescDecimal(_ID_credit, _CL_credit, "credit", 2);
           return _credit;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal event_id
      {
      get
           {
           if (_event_id == null) _event_id =
              CreateDescDecimal(_ID_event_id, _CL_event_id, "event_id");
           return _event_id;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal keyid
      {
      get
           {
           // keyid is the second column of the two-column index declared in DefineIndexes, after
           // idnumber.
           if (_keyid == null) _keyid =
              CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid");
           return _keyid;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt1
      {
      get
           {
           // All eight plantamt columns are among those IsColumnPresent reports as absent when
           // VendorVersion is 9022. Reading them here still creates the descriptor either way.
           if (_plantamt1 == null) _plantamt1 =
              CreateDescDecimal(_ID_plantamt1, _CL_plantamt1, "plantamt1");
           return _plantamt1;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt2
      {
      get
           {
           if (_plantamt2 == null) _plantamt2 =
              CreateDescDecimal(_ID_plantamt2, _CL_plantamt2, "plantamt2");
           return _plantamt2;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt3
      {
      get
           {
           if (_plantamt3 == null) _plantamt3 =
              CreateDescDecimal(_ID_plantamt3, _CL_plantamt3, "plantamt3");
           return _plantamt3;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt4
      {
      get
           {
           if (_plantamt4 == null) _plantamt4 =
              CreateDescDecimal(_ID_plantamt4, _CL_plantamt4, "plantamt4");
           return _plantamt4;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt5
      {
      get
           {
           if (_plantamt5 == null) _plantamt5 =
              CreateDescDecimal(_ID_plantamt5, _CL_plantamt5, "plantamt5");
           return _plantamt5;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt6
      {
      get
           {
           if (_plantamt6 == null) _plantamt6 =
              CreateDescDecimal(_ID_plantamt6, _CL_plantamt6, "plantamt6");
           return _plantamt6;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt7
      {
      get
           {
           if (_plantamt7 == null) _plantamt7 =
              CreateDescDecimal(_ID_plantamt7, _CL_plantamt7, "plantamt7");
           return _plantamt7;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescDecimal plantamt8
      {
      get
           {
           if (_plantamt8 == null) _plantamt8 =
              CreateDescDecimal(_ID_plantamt8, _CL_plantamt8, "plantamt8");
           return _plantamt8;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescInteger idnumber
      {
      get
           {
           // idnumber carries the foreign constraint, leads the index, is the join key to the
           // master table and is the filter column in SelectRowsForMaster. Changing its descriptor
           // touches all four.
           if (_idnumber == null) _idnumber =
              CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber");
           return _idnumber;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescInteger ImportRecordId
      { get
           {
           // Like SkipImport, this also writes the descriptor into base.ImportRecordId, and it is
           // built with the identity variant of CreateDescInteger. SelectRowsForMaster orders by
           // base.ImportRecordId, which is this same object once this getter has been read.
           if (_ImportRecordId == null) base.ImportRecordId = _ImportRecordId =
              CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
           return _ImportRecordId;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString amendment
      {
      get
           {
           // Every string column passes 255 to CreateDescString. The string accessors differ only
           // in id, column name and property name, with the single exception of type.
           if (_amendment == null) _amendment =
              CreateDescString(_ID_amendment, _CL_amendment, "amendment", 255);
           return _amendment;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString candfield
      {
      get
           {
           // candfield is one of the 19 columns IsColumnPresent reports as absent for
           // VendorVersion 9022.
           if (_candfield == null) _candfield =
              CreateDescString(_ID_candfield, _CL_candfield, "candfield", 255);
           return _candfield;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString cctranid
      {
      get
           {
           if (_cctranid == null) _cctranid =
              CreateDescString(_ID_cctranid, _CL_cctranid, "cctranid", 255);
           return _cctranid;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString check_no
      {
      get
           {
           if (_check_no == null) _check_no =
              CreateDescString(_ID_check_no, _CL_check_no, "check_no", 255);
           return _check_no;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString chk_status
      {
      get
           {
           if (_chk_status == null) _chk_status =
              CreateDescString(_ID_chk_status, _CL_chk_status, "chk_status", 255);
           return _chk_status;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString clientcode
      {
      get
           {
           if (_clientcode == null) _clientcode =
              CreateDescString(_ID_clientcode, _CL_clientcode, "clientcode", 255);
           return _clientcode;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString comm_type
      {
      get
           {
           if (_comm_type == null) _comm_type =
              CreateDescString(_ID_comm_type, _CL_comm_type, "comm_type", 255);
           return _comm_type;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString contact
      {
      get
           {
           if (_contact == null) _contact =
              CreateDescString(_ID_contact, _CL_contact, "contact", 255);
           return _contact;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString fec_id
      {
      get
           {
           if (_fec_id == null) _fec_id =
              CreateDescString(_ID_fec_id, _CL_fec_id, "fec_id", 255);
           return _fec_id;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString letter
      {
      get
           {
           if (_letter == null) _letter =
              CreateDescString(_ID_letter, _CL_letter, "letter", 255);
           return _letter;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString loan_no
      {
      get
           {
           // loan_no is the only non-plant column besides candfield and transtype that
           // IsColumnPresent reports as absent for version 9022.
           if (_loan_no == null) _loan_no =
              CreateDescString(_ID_loan_no, _CL_loan_no, "loan_no", 255);
           return _loan_no;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString note
      {
      get
           {
           if (_note == null) _note =
              CreateDescString(_ID_note, _CL_note, "note", 255);
           return _note;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString overlimit
      {
      get
           {
           if (_overlimit == null) _overlimit =
              CreateDescString(_ID_overlimit, _CL_overlimit, "overlimit", 255);
           return _overlimit;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString period
      {
      get
           {
           if (_period == null) _period =
              CreateDescString(_ID_period, _CL_period, "period", 255);
           return _period;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid1
      {
      get
           {
           // plantid1 through plantid8 are all created with the same 255 argument, and all eight
           // are reported absent by IsColumnPresent for version 9022.
           if (_plantid1 == null) _plantid1 =
              CreateDescString(_ID_plantid1, _CL_plantid1, "plantid1", 255);
           return _plantid1;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid2
      {
      get
           {
           if (_plantid2 == null) _plantid2 =
              CreateDescString(_ID_plantid2, _CL_plantid2, "plantid2", 255);
           return _plantid2;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid3
      {
      get
           {
           if (_plantid3 == null) _plantid3 =
              CreateDescString(_ID_plantid3, _CL_plantid3, "plantid3", 255);
           return _plantid3;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid4
      {
      get
           {
           if (_plantid4 == null) _plantid4 =
              CreateDescString(_ID_plantid4, _CL_plantid4, "plantid4", 255);
           return _plantid4;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid5
      {
      get
           {
           if (_plantid5 == null) _plantid5 =
              CreateDescString(_ID_plantid5, _CL_plantid5, "plantid5", 255);
           return _plantid5;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid6
      {
      get
           {
           if (_plantid6 == null) _plantid6 =
              CreateDescString(_ID_plantid6, _CL_plantid6, "plantid6", 255);
           return _plantid6;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid7
      {
      get
           {
           if (_plantid7 == null) _plantid7 =
              CreateDescString(_ID_plantid7, _CL_plantid7, "plantid7", 255);
           return _plantid7;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString plantid8
      {
      get
           {
           if (_plantid8 == null) _plantid8 =
              CreateDescString(_ID_plantid8, _CL_plantid8, "plantid8", 255);
           return _plantid8;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString reported
      {
      get
           {
           if (_reported == null) _reported =
              CreateDescString(_ID_reported, _CL_reported, "reported", 255);
           return _reported;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString source
      {
      get
           {
           if (_source == null) _source =
              CreateDescString(_ID_source, _CL_source, "source", 255);
           return _source;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString thank_you
      {
      get
           {
           if (_thank_you == null) _thank_you =
              CreateDescString(_ID_thank_you, _CL_thank_you, "thank_you", 255);
           return _thank_you;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString transtype
      {
      get
           {
           // transtype is also excluded when VendorVersion is 9022, so code that reads its value
           // has to allow for the column not being there.
           if (_transtype == null) _transtype =
              CreateDescString(_ID_transtype, _CL_transtype, "transtype", 255);
           return _transtype;
           }
      }

   [ColumnDescriptor]
   public ExtCore_DescString type
          { get
           {
           // type is the only string column created with the trailing true argument.
           if (_type == null) _type =
              CreateDescString(_ID_type, _CL_type, "type", 255,
              true);
           return _type;
           }
      }

#endregion "accessors"


#region "constructors"

        /// <summary>
        /// Each constructor only forwards its arguments to the matching base constructor. No
        /// descriptor is built here, so every backing field is still null when construction ends.
        /// </summary>
        public TrlCore_SqlTable_AriCont (TrlCore_Context context)
          : base (context) { }

        public TrlCore_SqlTable_AriCont (TrlCore_Context context,
                     bool flgSelect)
           : base (context, flgSelect) { }


        public TrlCore_SqlTable_AriCont (TrlCore_Context context,
                      ExtCore_SqlDatabase sqldatabase)
          : base (context, sqldatabase) { }

        public TrlCore_SqlTable_AriCont (TrlCore_Context context,
                      ExtCore_SqlDatabase sqldatabase, bool flgSelect)
          : base (context, sqldatabase, flgSelect) { }


#endregion "constructors"


#region "methods"

   /// <summary>
   /// Left empty because the accessors above create descriptors lazily on first read instead of up
   /// front.
   /// </summary>
   public override void CreateDescriptors ()
     {
     }


   public override void CreateTableExtension ()
      {
      // Asks the global TableExtensions for an AriCont extension only while _TableExtension is
      // null, passing this table. Once _TableExtension is set, calling this again does nothing.
      if (_TableExtension == null)
         context.global.TableExtensions.GetInstance_AriCont(this);
      }


   public override void DefineConstraints ()
      {
      // Reading idnumber here creates its descriptor if it does not exist yet. A passive foreign
      // constraint is then declared from that column to column "CL008925" of table "TB008650",
      // using the same TB/CL naming style as this table.
      base.DefinePassiveConstraint_Foreign(idnumber,
           "TB008650", "CL008925");
      }


   public override void DefineIndexes ()
      {
      // A single index over idnumber then keyid, in that order. Swapping the two arguments changes
      // the key order of the index.
      base.DefineIndex(idnumber, keyid);
      }


   [AutoUpdateAttribute]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo ()
       {
       // GetType() returns the runtime type, so a subclass's members are included. GetProperties()
       // with no flags returns public instance and static properties. The field flags return
       // public and non-public instance fields only, which leaves out static fields such as
       // _StaticData and all the const ids.
       return (GetType().GetProperties(),GetType().GetFields (
              BindingFlags.NonPublic | BindingFlags.Public
            | BindingFlags.Instance));
       }


    public override bool IsColumnPresent(ExtCore_DescObj descobj)
       {
       // VendorVersion is read once into a local and compared. Any value other than 9022 makes
       // every column present.
       var vv = VendorVersion;
       if (vv != 9022)
           return true;
       // Switches on the descriptor's ColumnId. The 19 ids listed (all eight plantamt, all eight
       // plantid, plus loan_no, candfield and transtype) report false, and the rest fall through.
       switch (descobj.ColumnId)
           {
           case _ID_plantamt5:
           case _ID_plantamt6:
           case _ID_plantamt7:
           case _ID_plantamt8:
           case _ID_loan_no:
           case _ID_plantid1:
           case _ID_plantid3:
           case _ID_plantid5:
           case _ID_plantid7:
           case _ID_plantamt1:
           case _ID_plantamt3:
           case _ID_candfield:
           case _ID_plantid2:
           case _ID_plantid4:
           case _ID_plantid6:
           case _ID_plantid8:
           case _ID_plantamt2:
           case _ID_plantamt4:
           case _ID_transtype:
               return false;
           // Any other id, including one that belongs to another table, breaks out of the switch
           // and reaches the final true. For example, with VendorVersion 9022, amount (8659)
           // returns true while plantid3 (8672) returns false.
           default:
               break;
           }
       return true;
       }


   public TrlCore_SqlTable_AriMaster Join_AriMaster ()
     {
     // A second call on the same instance throws rather than joining the master twice. Because
     // JoinSearchTables calls this method, calling both on one table also throws.
     if (sqlarimaster != null)
         throw new ExtCore_Exception("redundant join request");
     // The master table is built with the single-argument constructor and shares this table's
     // context. No database or select flag is passed to it.
     sqlarimaster = new TrlCore_SqlTable_AriMaster(context);
     // Joins this table's idnumber column to the master's idnumber column, using each descriptor's
     // SqlColName. Reading sqlarimaster.idnumber creates that descriptor on the master if needed.
     Join(sqlarimaster,
          idnumber.SqlColName,
          sqlarimaster.idnumber.SqlColName);
     return sqlarimaster;
     }


   public override void JoinSearchTables ()
     {
      // Performs the master join so that ListGeneric_Select can later select columns from
      // sqlarimaster.
      Join_AriMaster ();
     }


   public override void ListGeneric_Select ()
     {
     
     // The order of these calls sets the order of the select list. sqlarimaster is dereferenced in
     // the last two calls, so the master join must already be in place when this runs.
     SelectColumn(idnumber);
     SelectColumn(base.SkipImport);
     SelectColumn(date);
     SelectColumn(amount);
     SelectColumn(period);
     SelectColumn(type);
     SelectColumn(note);
     // The master's last_name and first_name are read through the joined table, so they come from
     // the master row that matches this row's idnumber.
     SelectColumn(sqlarimaster.last_name);
     SelectColumn(sqlarimaster.first_name);
     }


   [AutoUpdateAttribute]
   public override void RegisterTableReferences ()
     {
     }


   public string SelectRowsForMaster (ExtCore_SqlParm sqlparmIdNumber)
     {
     // Filters on idnumber equal to the given parameter, then orders by the identity column so
     // rows come back in ImportRecordId order. It then builds the select text and returns it from
     // strSql, so SetSqlSelect has to run before strSql is read.
     Where(idnumber, "=", sqlparmIdNumber);
     SetOrder(base.ImportRecordId);
     SetSqlSelect ();
     return strSql;
     }


   public override void SetTableInfo ()
     {
     // The base is called first, and the assignments after it then set this table's own names. If
     // the order were swapped, anything base.SetTableInfo assigns to these properties would
     // overwrite them.
     base.SetTableInfo();
     TableName = "TB008732";
     // TableId 8732 matches the digits in TableName "TB008732", padded to six places in the same
     // way as the column names.
     TableId = 8732;
     ViewName = "viewAriCont";
     ImportName = "Contfile";
     DisplayName = "Aristotle Cont";
     SymbolicName = "AriCont";
    }

#endregion "methods"


      }
   }
