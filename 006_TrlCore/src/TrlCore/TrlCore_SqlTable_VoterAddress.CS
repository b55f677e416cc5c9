#pragma warning disable S1066

using System;
using System.Data;
using System.Reflection;

using ExtCore;

namespace TrlCore {   // Class Library namespace: TrlCore
   ///<summary>Sql Table Class</summary>
   [ExtCore.AutoUpdate]
   [ExtCore.SqlTable]
   public class TrlCore_SqlTable_VoterAddress: TrlCore_SqlTable {

      // Used by static information
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
      /// <summary></summary>
      public override ExtCore_SqlTableStaticData StaticData => _StaticData;

      // Public members for each column
      /// <summary>Primary Key, Column #1</summary>
      public const int _ID_AddressId = 44741;
      /// <summary>Primary Key, Column #1</summary>
      public const string _CL_AddressId = "CL044741";
      // Table column for Id: AddressId  Format:i6
      //    Primary key: Autonumber
      protected ExtCore_DescInteger _AddressId;
      /// <summary>Primary Key, Column #1</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger AddressId {
         get { if (_AddressId == null) { _AddressId = CreateDescInteger      (_ID_AddressId, _CL_AddressId, "AddressId"); } return _AddressId;  }
      }

      /// <summary>Pseudo-Identity Key PKA, Column #3</summary>
      public const int _ID_ContactAddressId = 44742;
      /// <summary>Pseudo-Identity Key PKA, Column #3</summary>
      public const string _CL_ContactAddressId = "CL044742";
      // Table column for Id: ContactAddressId  Format:i6
      //    Primary key: Autonumber
      protected ExtCore_DescInteger _ContactAddressId;
      /// <summary>Pseudo-Identity Key PKA, Column #3</summary>
      [IdentityKey]
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger ContactAddressId {
         get { if (_ContactAddressId == null) { _ContactAddressId = CreateDescInteger_Identity (_ID_ContactAddressId, _CL_ContactAddressId, "ContactAddressId"); } return _ContactAddressId;  }
      }

      /// <summary>Reference to Voter, Column #2</summary>
      public const int _ID_ContactId = 44743;
      /// <summary>Reference to Voter, Column #2</summary>
      public const string _CL_ContactId = "CL044743";
      // Table column for Id: ContactId  Format:i6
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _ContactId;
      /// <summary>Reference to Voter, Column #2</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger ContactId {
         get { if (_ContactId == null) { _ContactId = CreateDescInteger         (_ID_ContactId, _CL_ContactId, "ContactId"); _ContactId.DisplayLabel = context.global.VoterTitle + "Id"; _ContactId.LabelLong = context.global.VoterTitle + " Id"; } return _ContactId; }
      }

      /// <summary>Column Additional Description for Flag_DefaultDisplay, Column #14</summary>
      public const int _ID_Flag_DefaultDisplay = 44786;
      /// <summary>Column Additional Description for Flag_DefaultDisplay, Column #14</summary>
      public const string _CL_Flag_DefaultDisplay = "CL044786";
      /// <summary>Column Additional Description for Flag_DefaultDisplay, Column #14</summary>
      protected ExtCore_DescBool _Flag_DefaultDisplay;
      /// <summary>Column Additional Description for Flag_DefaultDisplay, Column #14</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_DefaultDisplay {
         get { if (_Flag_DefaultDisplay == null) { _Flag_DefaultDisplay = CreateDescBool  (_ID_Flag_DefaultDisplay, _CL_Flag_DefaultDisplay, "Flag_DefaultDisplay"); } return _Flag_DefaultDisplay; }
      }

      /// <summary>Column Additional Description for Flag_Former, Column #15</summary>
      public const int _ID_Flag_Former = 44787;
      /// <summary>Column Additional Description for Flag_Former, Column #15</summary>
      public const string _CL_Flag_Former = "CL044787";
      /// <summary>Column Additional Description for Flag_Former, Column #15</summary>
      protected ExtCore_DescBool _Flag_Former;
      /// <summary>Column Additional Description for Flag_Former, Column #15</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_Former {
         get { if (_Flag_Former == null) { _Flag_Former = CreateDescBool          (_ID_Flag_Former, _CL_Flag_Former, "Flag_Former"); } return _Flag_Former; }
      }

      /// <summary>Column Additional Description for Flag_Mailing, Column #17</summary>
      public const int _ID_Flag_Mailing = 44789;
      /// <summary>Column Additional Description for Flag_Mailing, Column #17</summary>
      public const string _CL_Flag_Mailing = "CL044789";
      /// <summary>Column Additional Description for Flag_Mailing, Column #17</summary>
      protected ExtCore_DescBool _Flag_Mailing;
      /// <summary>Column Additional Description for Flag_Mailing, Column #17</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_Mailing {
         get { if (_Flag_Mailing == null) { _Flag_Mailing = CreateDescBool        (_ID_Flag_Mailing, _CL_Flag_Mailing, "Flag_Mailing"); } return _Flag_Mailing; }
      }

      /// <summary>Column Additional Description for Flag_MainHome, Column #18</summary>
      public const int _ID_Flag_MainHome = 44790;
      /// <summary>Column Additional Description for Flag_MainHome, Column #18</summary>
      public const string _CL_Flag_MainHome = "CL044790";
      /// <summary>Column Additional Description for Flag_MainHome, Column #18</summary>
      protected ExtCore_DescBool _Flag_MainHome;
      /// <summary>Column Additional Description for Flag_MainHome, Column #18</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_MainHome {
         get { if (_Flag_MainHome == null) { _Flag_MainHome = CreateDescBool      (_ID_Flag_MainHome, _CL_Flag_MainHome, "Flag_MainHome"); } return _Flag_MainHome; }
      }

      /// <summary>Column Additional Description for Flag_MainWork, Column #19</summary>
      public const int _ID_Flag_MainWork = 44791;
      /// <summary>Column Additional Description for Flag_MainWork, Column #19</summary>
      public const string _CL_Flag_MainWork = "CL044791";
      /// <summary>Column Additional Description for Flag_MainWork, Column #19</summary>
      protected ExtCore_DescBool _Flag_MainWork;
      /// <summary>Column Additional Description for Flag_MainWork, Column #19</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_MainWork {
         get { if (_Flag_MainWork == null) { _Flag_MainWork = CreateDescBool      (_ID_Flag_MainWork, _CL_Flag_MainWork, "Flag_MainWork"); } return _Flag_MainWork; }
      }

      /// <summary>Column Additional Description for Flag_OtherHome, Column #29</summary>
      public const int _ID_Flag_OtherHome = 44807;
      /// <summary>Column Additional Description for Flag_OtherHome, Column #29</summary>
      public const string _CL_Flag_OtherHome = "CL044807";
      /// <summary>Column Additional Description for Flag_OtherHome, Column #29</summary>
      protected ExtCore_DescBool _Flag_OtherHome;
      /// <summary>Column Additional Description for Flag_OtherHome, Column #29</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_OtherHome {
         get { if (_Flag_OtherHome == null) { _Flag_OtherHome = CreateDescBool    (_ID_Flag_OtherHome, _CL_Flag_OtherHome, "Flag_OtherHome"); } return _Flag_OtherHome; }
      }

      /// <summary>Column Additional Description for Flag_OtherWork, Column #30</summary>
      public const int _ID_Flag_OtherWork = 44808;
      /// <summary>Column Additional Description for Flag_OtherWork, Column #30</summary>
      public const string _CL_Flag_OtherWork = "CL044808";
      /// <summary>Column Additional Description for Flag_OtherWork, Column #30</summary>
      protected ExtCore_DescBool _Flag_OtherWork;
      /// <summary>Column Additional Description for Flag_OtherWork, Column #30</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_OtherWork {
         get { if (_Flag_OtherWork == null) { _Flag_OtherWork = CreateDescBool    (_ID_Flag_OtherWork, _CL_Flag_OtherWork, "Flag_OtherWork"); } return _Flag_OtherWork; }
      }

      /// <summary>Column Additional Description for Flag_Registration, Column #20</summary>
      public const int _ID_Flag_Registration = 44792;
      /// <summary>Column Additional Description for Flag_Registration, Column #20</summary>
      public const string _CL_Flag_Registration = "CL044792";
      /// <summary>Column Additional Description for Flag_Registration, Column #20</summary>
      protected ExtCore_DescBool _Flag_Registration;
      /// <summary>Column Additional Description for Flag_Registration, Column #20</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool Flag_Registration {
         get { if (_Flag_Registration == null) { _Flag_Registration = CreateDescBool (_ID_Flag_Registration, _CL_Flag_Registration, "Flag_Registration"); } return _Flag_Registration; }
      }

      /// <summary>Import reference Id1, Column #35</summary>
      public const int _ID_ImportReferenceKey1 = 8975;
      /// <summary>Import reference Id1, Column #35</summary>
      public const string _CL_ImportReferenceKey1 = "CL008975";
      // Table column for Id: ImportReferenceKey1  Format:i12
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _ImportReferenceKey1;
      /// <summary>Import reference Id1, Column #35</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger ImportReferenceKey1 {
         get { if (_ImportReferenceKey1 == null) { _ImportReferenceKey1 = CreateDescInteger         (_ID_ImportReferenceKey1, _CL_ImportReferenceKey1, "ImportReferenceKey1"); _ImportReferenceKey1.NullAllowed = true; } return _ImportReferenceKey1; }
      }

      /// <summary>Import reference Id2, Column #36</summary>
      public const int _ID_ImportReferenceKey2 = 9061;
      /// <summary>Import reference Id2, Column #36</summary>
      public const string _CL_ImportReferenceKey2 = "CL009061";
      // Table column for Id: ImportReferenceKey2  Format:i12
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _ImportReferenceKey2;
      /// <summary>Import reference Id2, Column #36</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger ImportReferenceKey2 {
         get { if (_ImportReferenceKey2 == null) { _ImportReferenceKey2 = CreateDescInteger         (_ID_ImportReferenceKey2, _CL_ImportReferenceKey2, "ImportReferenceKey2"); _ImportReferenceKey2.NullAllowed = true; } return _ImportReferenceKey2; }
      }

      /// <summary>Column Additional Description for MiscBool1, Column #31</summary>
      public const int _ID_MiscBool1 = 44788;
      /// <summary>Column Additional Description for MiscBool1, Column #31</summary>
      public const string _CL_MiscBool1 = "CL044788";
      /// <summary>Column Additional Description for MiscBool1, Column #31</summary>
      protected ExtCore_DescBool _MiscBool1;
      /// <summary>Column Additional Description for MiscBool1, Column #31</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool MiscBool1 {
         get { if (_MiscBool1 == null) { _MiscBool1 = CreateDescBool              (_ID_MiscBool1, _CL_MiscBool1, "MiscBool1"); } return _MiscBool1; }
      }

      /// <summary>Column Additional Description for MiscBool2, Column #32</summary>
      public const int _ID_MiscBool2 = 44798;
      /// <summary>Column Additional Description for MiscBool2, Column #32</summary>
      public const string _CL_MiscBool2 = "CL044798";
      /// <summary>Column Additional Description for MiscBool2, Column #32</summary>
      protected ExtCore_DescBool _MiscBool2;
      /// <summary>Column Additional Description for MiscBool2, Column #32</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool MiscBool2 {
         get { if (_MiscBool2 == null) { _MiscBool2 = CreateDescBool              (_ID_MiscBool2, _CL_MiscBool2, "MiscBool2"); } return _MiscBool2; }
      }

      /// <summary>Column Additional Description for MiscBool3, Column #16</summary>
      public const int _ID_MiscBool3 = 44793;
      /// <summary>Column Additional Description for MiscBool3, Column #16</summary>
      public const string _CL_MiscBool3 = "CL044793";
      /// <summary>Column Additional Description for MiscBool3, Column #16</summary>
      protected ExtCore_DescBool _MiscBool3;
      /// <summary>Column Additional Description for MiscBool3, Column #16</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescBool MiscBool3 {
         get { if (_MiscBool3 == null) { _MiscBool3 = CreateDescBool              (_ID_MiscBool3, _CL_MiscBool3, "MiscBool3"); } return _MiscBool3; }
      }

      /// <summary>Column Additional Description for MiscInteger1, Column #25</summary>
      public const int _ID_MiscInteger1 = 44754;
      /// <summary>Column Additional Description for MiscInteger1, Column #25</summary>
      public const string _CL_MiscInteger1 = "CL044754";
      // Table column for Id: MiscInteger1  Format:i5
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _MiscInteger1;
      /// <summary>Column Additional Description for MiscInteger1, Column #25</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger MiscInteger1 {
         get { if (_MiscInteger1 == null) { _MiscInteger1 = CreateDescInteger   (_ID_MiscInteger1, _CL_MiscInteger1, "MiscInteger1"); } return _MiscInteger1; }
      }

      /// <summary>Column Additional Description for SeasonalFromDay, Column #23</summary>
      public const int _ID_SeasonalFromDay = 48341;
      /// <summary>Column Additional Description for SeasonalFromDay, Column #23</summary>
      public const string _CL_SeasonalFromDay = "CL048341";
      // Table column for Id: SeasonalFromDay  Format:i14
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _SeasonalFromDay;
      /// <summary>Column Additional Description for SeasonalFromDay, Column #23</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger SeasonalFromDay {
         get { if (_SeasonalFromDay == null) { _SeasonalFromDay = CreateDescInteger (_ID_SeasonalFromDay, _CL_SeasonalFromDay, "SeasonalFromDay"); _SeasonalFromDay.Size = 1; } return _SeasonalFromDay; }
      }

      /// <summary>Column Additional Description for SeasonalFromMonth, Column #24</summary>
      public const int _ID_SeasonalFromMonth = 48340;
      /// <summary>Column Additional Description for SeasonalFromMonth, Column #24</summary>
      public const string _CL_SeasonalFromMonth = "CL048340";
      // Table column for Id: SeasonalFromMonth  Format:i12
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _SeasonalFromMonth;
      /// <summary>Column Additional Description for SeasonalFromMonth, Column #24</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger SeasonalFromMonth {
         get { if (_SeasonalFromMonth == null) { _SeasonalFromMonth = CreateDescInteger (_ID_SeasonalFromMonth, _CL_SeasonalFromMonth, "SeasonalFromMonth"); _SeasonalFromMonth.Size = 1; } return _SeasonalFromMonth; }
      }

      /// <summary>Column Additional Description for SeasonalToDay, Column #26</summary>
      public const int _ID_SeasonalToDay = 48343;
      /// <summary>Column Additional Description for SeasonalToDay, Column #26</summary>
      public const string _CL_SeasonalToDay = "CL048343";
      // Table column for Id: SeasonalToDay  Format:i14
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _SeasonalToDay;
      /// <summary>Column Additional Description for SeasonalToDay, Column #26</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger SeasonalToDay {
         get { if (_SeasonalToDay == null) { _SeasonalToDay = CreateDescInteger   (_ID_SeasonalToDay, _CL_SeasonalToDay, "SeasonalToDay"); _SeasonalToDay.Size = 1; } return _SeasonalToDay; }
      }

      /// <summary>Column Additional Description for SeasonalToMonth, Column #27</summary>
      public const int _ID_SeasonalToMonth = 48342;
      /// <summary>Column Additional Description for SeasonalToMonth, Column #27</summary>
      public const string _CL_SeasonalToMonth = "CL048342";
      // Table column for Id: SeasonalToMonth  Format:i12
      //    Primary key: not Autonumber
      protected ExtCore_DescInteger _SeasonalToMonth;
      /// <summary>Column Additional Description for SeasonalToMonth, Column #27</summary>
      [ExtCore.ColumnDescriptor]
      public ExtCore_DescInteger SeasonalToMonth {
         get { if (_SeasonalToMonth == null) { _SeasonalToMonth = CreateDescInteger (_ID_SeasonalToMonth, _CL_SeasonalToMonth, "SeasonalToMonth"); _SeasonalToMonth.Size = 1; } return _SeasonalToMonth; }
      }

      // Working storage

      ///<summary>debug flag</summary>
      public bool flgSqlTableDebug = false;

      // Context Property
      /// <summary>
      /// Program context object
      /// </summary>
      public new TrlCore_Context context => base.context;

      // What join tables were added.
      public TrlCore_SqlTable_Address sqladdress;
      public TrlCore_SqlTable_Voter sqlvoter;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="context">context object</param>
      public TrlCore_SqlTable_VoterAddress(TrlCore_Context context) : base(context) { }

      /// <summary>
      /// Constructor, if flgSelect
      /// </summary>
      /// <param name="context">context object</param>
      /// <param name="flgSelect">true if only anticipating SELECT statements</param>
      public TrlCore_SqlTable_VoterAddress(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="context">context object</param>
      /// <param name="sqldatabase">override for sql database</param>
      public TrlCore_SqlTable_VoterAddress(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base (context, sqldatabase) { }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="context">context object</param>
      /// <param name="sqldatabase">override for sql database</param>
      /// <param name="flgSelect">if only anticipating SELECT statements</param>
      public TrlCore_SqlTable_VoterAddress(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }

      /// <summary>
      /// Create the column descriptors for this class.
      /// Step 4 of the approved pattern for inheriting a table from a prior version
      /// </summary>
      public override void CreateDescriptors() {
         // none
      }

      /// <summary>
      /// Create a row in the database.
      ///    Should be used in preference to SqlInsert.
      /// </summary>
      /// <param name="sqlconn">connection to use</param>
      /// <param name="intVoterId">the voter's Id</param>
      /// <param name="intHouseholdId">the household's Id</param>
      public void CreateRow(ExtCore_SqlConn sqlconn, int intVoterId, int intHouseholdId) {
         SqlInitialize();

         ContactId.Data = intVoterId;
         AddressId.Data = intHouseholdId;

         SqlInsert(sqlconn);
      }

      /// <summary>
      /// Define the constraints this table has and load the dictionary.
      /// </summary>
      public override void DefineConstraints() {
         DefineConstraint_Foreign (AddressId, "TB044697", "CL044699");  // table, column
         DefineConstraint_Foreign (ContactId, "TB005498", "CL005500");  // table, column
         DefineConstraint_Unique (ContactId, AddressId);
         if (context.global.sqlcommitteeLogon != null) {
            if (context.global.sqlcommitteeLogon.CommitteeId.Data != 1) {
               throw new ExtCore_Exception (strPath: "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", strMember: "DefineConstraints", intLineNumber: 425, strMessage: null);
            }
            if (context.global.sqlcommitteeLogon.AristotleConversion.Data) {
               this.DefineConstraints_Aristotle ();
            }
         }
      }

      /// <summary>
      /// Define the constraints this table has and load the dictionary.
      /// </summary>
      public void DefineConstraints_Aristotle() {
         DefineConstraint_Foreign (ImportReferenceKey1, "TB008650", "CL008729");  // table, column
         DefineConstraint_Foreign (ImportReferenceKey2, "TB008619", "CL008629");  // table, column
      }

      /// <summary>
      /// Define the indexes this table has.
      /// </summary>
      public override void DefineIndexes() {
         DefineIndex(AddressId, ContactId);
      }

      /// <summary>
      /// Execute a batch delete request.
      ///    SHOULD use "qactions.Save" instead.
      /// </summary>
      /// <param name="sqlparmVoterId">PARM for ContactId</param>
      public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId) {
         base.Where(ContactId, "=", sqlparmVoterId);

         return base.SqlDelete_Batch ();
      }

      /// <summary>
      /// Find the first non-former address that is the default display address.
      /// </summary>
      public void FindDefaultDisplay() {
         for (int ii = 0; ii < dtable.Rows.Count; ii++) {
            if (GetData(ii) == 0) {
               if (!Flag_Former.Data) {
                  if (Flag_DefaultDisplay.Data) {
                     return; // done - drow is positioned
                  }
               }
            }
         }

         // default display address not found
         drow = null;
      }

      /// <summary>
      /// Show the address flags and no more.
      /// </summary>
      /// <returns></returns>
      public string GetFlagsDescription() {
         string strFlags = "";

         if (Flag_Former.Data) {
            // former addresses had no active flags
            if (Flag_MainHome.Data || Flag_OtherHome.Data) {
               strFlags += "Former Home";
            }
            if (Flag_MainWork.Data || Flag_OtherWork.Data) {
               strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
               strFlags += "Former Work";
            }
            return strFlags;
         }

         if (Flag_MainHome.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Main Home";
         }

         if (Flag_OtherHome.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Other Home";
         }

         if (Flag_MainWork.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Main Work";
         }

         if (Flag_OtherWork.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Other Work";
         }

         if (Flag_DefaultDisplay.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Default Display";
         }

         if (Flag_Mailing.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Mailing";
         }

         if (Flag_Registration.Data) {
            strFlags = ExtCore_String.AppendIfNotEmpty (context, strFlags, ", ");
            strFlags += "Registration";
         }

         return strFlags;
      }

      /// <summary>
      /// Get the address block for this contact associated.
      ///    Address list is comprised of multiple lines:<br/>
      ///    1. Nation name if relevant<br/>
      ///    2. Street<br/>
      ///    3. Street2 if used<br/>
      ///    3. Street3 if used<br/>
      ///    4. City<br/>
      ///    5. State ZipCode<br/>
      /// </summary>
      /// <returns>address as described above</returns>
      public string GetFullAddress() {
         string strText = "";

         // add nation name if relevant
         TrlCore_SqlTable_Nation sqlnation = context.global.sqlnation;
         if (sqldatabase.IsLicense) {
            // source database
            if (sqladdress.NationCode.Text != "US") {
               sqlnation.FindRow (sqlnation.NationCode, sqladdress.NationCode.Text);
               if (sqlnation.drow == null) {
                  strText += sqladdress.NationCode.Text;
               } else {
                  strText += sqlnation.NationName.Text;
               }
            }
         } else {
            // local database
            sqlnation.FindRow (sqlnation.NationCode, sqladdress.NationCode.Text);
            if (sqlnation.drow == null) {
               strText += sqladdress.NationCode.Text;
            } else {
               strText += sqlnation.NationName.Text;
            }
         }

         // add street and possibly street2 and street3
         if (strText.Length > 0) {
            strText += "\n";
         }
         strText += sqladdress.Street.Text;
         if (sqladdress.Street2.Text != "") {
            strText = strText + "\n" + sqladdress.Street2.Text;
         }
         if (sqladdress.Street3.Text != "") {
            strText = strText + "\n" + sqladdress.Street3.Text;
         }

         // add city/state/zip
         strText = strText + "\n" + sqladdress.City.Text;
         strText = strText + ", " + sqladdress.State.Text;
         strText = strText + "  " + sqladdress.ZipCode.Text;

         if (context.global.Developer) {
            // show the AddressId, and ContactAddressId for debugging purposes
            strText = strText + "\n\n[Internal] VoterAddressID = " + ContactAddressId.Data.ToString ();
            strText = strText + "\n[Internal] AddressID = " + AddressId.Data.ToString ();
         }

         return strText;
      }

      [AutoUpdate]
      protected override ValueTuple <PropertyInfo[], FieldInfo[]> GetReflectionInfo () {
         return (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
      }

      /// <summary>
      /// Check if the specified address is the same as this row.
      /// </summary>
      /// <param name="strState">address state</param>
      /// <param name="strCity">address city</param>
      /// <param name="strStreet">address street</param>
      /// <param name="strStreet2">address street 2</param>
      /// <param name="strStreet3">address street 3</param>
      /// <param name="strZipCode">address ZIP code</param>
      /// <param name="strNation">address nation</param>
      /// <returns></returns>
      public bool IsAddressEqual (string strState, string strCity, string strStreet, string strStreet2, string strStreet3, string strZipCode, string strNation) {
         if (strState == "" && strCity == "" && strStreet == "" && strStreet2 == "" && strStreet3 == "" && strZipCode == "" && strNation == "") {
            // blank address is always different
            return false;
         }

         for (int ii = 0; ii < dtable.Rows.Count; ii++) {
            GetData(ii);
            if (sqladdress.State.Text.ToLower() == strState.ToLower() &&
               sqladdress.City.Text.ToLower() == strCity.ToLower() &&
               sqladdress.Street.Text.ToLower() == strStreet.ToLower() &&
               sqladdress.Street2.Text.ToLower() == strStreet2.ToLower() &&
               sqladdress.Street3.Text.ToLower() == strStreet3.ToLower() &&
               sqladdress.ZipCode.Text.ToLower() == strZipCode.ToLower() &&
               sqladdress.NationCode.Text.ToLower() == strNation.ToLower()) {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Check if the already-specified address is the same as the input specification.
      /// </summary>
      /// <param name="intAddressId">the address to check against</param>
      /// <returns>true only if the voters address is already the same</returns>
      public bool IsAddressEqual(int intAddressId) {
         for (int ii = 0; ii < dtable.Rows.Count; ii++) {
            GetData(ii);
            if (this.AddressId.Data == intAddressId) {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Check if at least one flag is set.
      /// </summary>
      /// <returns>true if at least one flag set</returns>
      public bool IsAtLeastOneFlagSet() {
         if (Flag_DefaultDisplay.Data) {
            return true;
         }
         if (Flag_Mailing.Data) {
            return true;
         }
         if (Flag_MainHome.Data) {
            return true;
         }
         if (Flag_OtherHome.Data) {
            return true;
         }
         if (Flag_MainWork.Data) {
            return true;
         }
         if (Flag_OtherWork.Data) {
            return true;
         }
         if (Flag_Registration.Data) {
            return true;
         }
         if (Flag_Former.Data) {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Check if contact informaton specified for this Voter.
      /// </summary>
      /// <returns></returns>
      public bool IsContactSpecified () {
         foreach (DataRow drow in dtable.Rows) {
            if (drow.RowState != DataRowState.Deleted) {
               bool flgShow;
               if (context.UseQ) {
                  flgShow = (bool)drow [Flag_DefaultDisplay.SqlGridColName];
               } else {
                  flgShow = (bool)drow [_CL_Flag_DefaultDisplay];
               }
               if (flgShow) {
                  return true;
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Check if mailing information specified for this Voter.
      /// </summary>
      /// <returns></returns>
      public bool IsMailingSpecified () {
         foreach (DataRow drow in dtable.Rows) {
            if (drow.RowState != DataRowState.Deleted) {
               bool flgShow;
               if (context.UseQ) {
                  flgShow = (bool)drow [Flag_Mailing.SqlGridColName];
               } else {
                  flgShow = (bool)drow [_CL_Flag_Mailing];
               }
               if (flgShow) {
                  ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("IsMailingSpecified", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", 786) + " - return true");
                  return true;
               }
            }
         }

         ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("IsMailingSpecified", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", 791) + " - return false");

         return false;
      }

      /// <summary>
      /// Check if the OtherHome address is uniquely specified among all flags.
      /// </summary>
      /// <returns>Indication</returns>
      public bool IsOtherHomeExclusivelySpecified() {
         if (!Flag_OtherHome.Data) {
            return false;  // wasn't specified
         }

         if (Flag_DefaultDisplay.Data) {
            return false;  // something else also specified
         }

         if (Flag_Mailing.Data) {
            return false;  // something else also specified
         }

         if (Flag_MainHome.Data) {
            return false;  // something else also specified
         }

         if (Flag_MainWork.Data) {
            return false;  // something else also specified
         }

         if (Flag_OtherWork.Data) {
            return false;  // something else also specified
         }

         if (Flag_Registration.Data) {
            return false;  // something else also specified
         }

         return true;   // otherhome only
      }

      /// <summary>
      /// Check if primary home specified for this Voter.
      /// </summary>
      /// <returns></returns>
      public bool IsPrimaryHomeSpecified () {
         foreach (DataRow drow in dtable.Rows) {
            if (drow.RowState != DataRowState.Deleted) {
               if (context.UseQ) {
                  if (!(bool)drow [Flag_Former.SqlGridColName]) {
                     // current address
                     if ((bool)drow [Flag_MainHome.SqlGridColName]) {
                        return true;
                     }
                  }
               } else {
                  if (!(bool)drow [_CL_Flag_Former]) {
                     // current address
                     if ((bool)drow [_CL_Flag_MainHome]) {
                        return true;
                     }
                  }
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Check if primary work specified for this Voter.
      /// </summary>
      /// <returns></returns>
      public bool IsPrimaryWorkSpecified () {
         foreach (DataRow drow in dtable.Rows) {
            if (drow.RowState != DataRowState.Deleted) {
               if (context.UseQ) {
                  if (!(bool)drow [Flag_Former.SqlGridColName]) {
                     // current address
                     if ((bool)drow [Flag_MainWork.SqlGridColName]) {
                        return true;
                     }
                  }
               } else {
                  if (!(bool)drow [_CL_Flag_Former]) {
                     // current address
                     if ((bool)drow [_CL_Flag_MainWork]) {
                        return true;
                     }
                  }
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Check if registration address specified for this Voter.
      /// </summary>
      /// <returns></returns>
      public bool IsRegistrationSpecified () {
         foreach (DataRow drow in dtable.Rows) {
            if (drow.RowState != DataRowState.Deleted) {
               if (context.UseQ) {
                  if ((bool)drow [Flag_Registration.SqlGridColName]) {
                     return true;
                  }
               } else {
                  if ((bool)drow [_CL_Flag_Registration]) {
                     return true;
                  }
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Inner join this VoterAddress table to the Address table.
      /// </summary>
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("AddressId", "AddressId")]
      [JoinTableReference ("sqladdress")]
      public TrlCore_SqlTable_Address Join_Address () {
         if (sqladdress != null) {
            // this step is redundant
            throw new ExtCore_Exception (strMessage: "redundant join request", strPath: "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", strMember: "Join_Address", intLineNumber: 925);
         }

         sqladdress = new TrlCore_SqlTable_Address (context);
         base.Join (sqladdress, AddressId.SqlColName, sqladdress.AddressId.SqlColName);

         return sqladdress;
      }

      /// <summary>
      /// Inner join this VoterAddress table to the Address table.
      /// </summary>
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("AddressId", "AddressId")]
      [JoinTableReference ("sqladdress")]
      [JoinTableNameAs ("Address_Exists")]
      public TrlCore_SqlTable_Address Join_Address_AsExists () {
         if (sqladdress != null) {
            // this step is redundant
            throw new ExtCore_Exception (strMessage: "redundant join request", strPath: "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", strMember: "Join_Address_AsExists", intLineNumber: 942);
         }

         sqladdress = new TrlCore_SqlTable_Address(context);
         sqladdress.TableNameAs = "TB050456";
         base.Join (sqladdress, AddressId.SqlColName, sqladdress.AddressId.SqlColName);   // this is a ONE-to-zero join.

         return sqladdress;
      }

      /// <summary>
      /// Inner join this VoterAddress table to the Voter table.
      /// </summary>
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("ContactId", "ContactId")]
      [JoinTableReference ("sqlvoter")]
      public TrlCore_SqlTable_Voter Join_Voter () {
         if (sqlvoter != null) {
            // this step is redundant
            throw new ExtCore_Exception (strMessage: "redundant join request", strPath: "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", strMember: "Join_Voter", intLineNumber: 959);
         }

         sqlvoter = new TrlCore_SqlTable_Voter (context);
         base.Join (sqlvoter, ContactId.SqlColName, sqlvoter.ContactId.SqlColName);

         return sqlvoter;
      }

      /// <summary>
      /// Inner join this VoterAddress table to the Voter table.
      /// </summary>
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("ContactId", "ContactId")]
      [JoinTableReference ("sqlvoter")]
      [JoinTableNameAs ("Voter_Primary")]
      public TrlCore_SqlTable_Voter Join_Voter_AsPrimary () {
         if (sqlvoter != null) {
            // this step is redundant
            throw new ExtCore_Exception (strMessage: "redundant join request", strPath: "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", strMember: "Join_Voter_AsPrimary", intLineNumber: 976);
         }

         sqlvoter = new TrlCore_SqlTable_Voter (context);
         // don't need to actually use TableName_As since this join just sets relevance, but it might be clearer.
         sqlvoter.TableNameAs = "TB008485";   // TableId supplied for greater clarity
         base.Join (sqlvoter, this.ContactId.SqlColName, sqlvoter.ContactId.SqlColName);
         return sqlvoter;
      }

      /// <summary>
      /// Load the initial row of this table
      /// </summary>
      /// <param name="sqlconn">connection to use</param>
      public override void Load(ExtCore_SqlConn sqlconn) {
         SqlInitialize();

         AddressId.Data = 1;
         Flag_DefaultDisplay.Data = true;
         Flag_MainWork.Data = true;
         Flag_Mailing.Data = true;
         ContactId.Data = 1;

         SqlInsert(sqlconn);
      }

      /// <summary>
      /// Load all rows for the specified AddressId.
      ///    Should be used in preference to SqlLoad.
      /// </summary>
      /// <param name="sqlconn">connection to use</param>
      /// <param name="intAddressId">AddressId to load</param>
      /// <param name="flgSkipFormer">skip former address if specified as true</param>
      public void LoadRowsForAddress(ExtCore_SqlConn sqlconn, int intAddressId, bool flgSkipFormer = false) {
         AltWhere(AddressId, "=", intAddressId);
         if (flgSkipFormer) {
            WhereAnd (Flag_Former, "<>", true);
         }
         WhereAndNull(sqlvoter.DeleteDate);

         SqlLoad(sqlconn);
      }

      /// <summary>
      /// Load all rows for the specified ContactId.
      ///    Should be used in preference to SqlLoad.
      /// </summary>
      /// <param name="sqlconn">connection to use</param>
      /// <param name="intVoterId">ContactId to load</param>
      public void LoadRowsForVoter (ExtCore_SqlConn sqlconn, int intVoterId) {
         AltWhere(ContactId, "=", intVoterId);

         SqlLoad(sqlconn);
      }

      /// <summary>
      /// Request that a subset of rows be selected for a single Address
      ///    but with a non-database Where request
      /// </summary>
      /// <param name="sqlparmAddressId">AddressId request</param>
      public string SelectRowsForAddress (ExtCore_SqlParm sqlparmAddressId) {
         base.Where (AddressId, "=", sqlparmAddressId);

         base.SetSqlSelect ();

         return strSql;
      }

      /// <summary>
      /// Request that a subset of rows be selected for all Addresses except former addresses and deleted voters
      /// </summary>
      /// <param name="sqlparmAddressId">AddressId request</param>
      public string SelectRowsForAddressFiltered (ExtCore_SqlParm sqlparmAddressId) {
         base.Where (AddressId, "=", sqlparmAddressId);
         base.WhereAnd (TrlCore_SqlTable_Voter.GetUserFilter_Static (context, ContactId.SqlColName));
         base.WhereAndNull (sqlvoter.DeleteDate);

         base.SetSqlSelect ();
         ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("SelectRowsForAddressFiltered", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterAddress.CS", 1049) + "\n" + strWhere);

         return strSql;
      }

      /// <summary>
      /// Request that a subset of rows be selected based on a different EntityClass and its WHERE condition.<br/>
      ///    Used in EqToDatabase module<br/>
      ///    For VoterAddress this is always Voter.
      /// </summary>
      /// <param name="sqlparmVoterId">Voter's Id to select VoterAddresses for</param>
      public string SelectRowsForOther (ExtCore_SqlParm sqlparmVoterId) {
         string strCompare = StringFromRelation (context, ContactId, "=", sqlparmVoterId);
         string strSubSql = "SELECT " + _CL_AddressId + " WHERE " + strCompare;
         strWhere = _CL_AddressId + " IN (" + strSubSql + ")";

         SetSqlSelect ();

         return strSql;
      }

      /// <summary>
      /// Request that a subset of rows be selected for a single Voter
      ///    but with a non-database Where request
      /// </summary>
      /// <param name="sqlparmVoterId">Voter's Id to select VoterAddresses for</param>
      public string SelectRowsForVoter (ExtCore_SqlParm sqlparmVoterId) {
         base.Where (ContactId, "=", sqlparmVoterId);

         base.SetSqlSelect ();

         return strSql;
      }

      /// <summary>
      /// Request that a subset of rows be selected for a single Voter
      ///    but with a non-database Where request and only where IsFormer is false
      /// </summary>
      /// <param name="sqlparmVoterId">Voter's Id to select VoterAddresses for</param>
      public string SelectRowsForVoterCurrentAddressesOnly(ExtCore_SqlParm sqlparmVoterId) {
         base.Where(ContactId, "=", sqlparmVoterId);
         base.WhereAnd(Flag_Former, "=", false);

         base.SetSqlSelect();

         return strSql;
      }

      /// <summary>
      ///  For this class set the default sort order for the contact card display.
      /// </summary>
      public void SetSortOrderForContactCard () {
         strOrder = "CL044787,CL044790 DESC,CL044807 DESC,CL044791 DESC,CL044808 DESC";  // "Flag_Former, Flag_MainHome DESC, Flag_OtherHome DESC, Flag_MainWork DESC, Flag_OtherWork DESC";
      }

      /// <summary>
      /// Set the SQL table names for data dictionaries.
      /// </summary>
      public override void SetTableInfo() {
         TableName = "TB044698";
         EntityClassName = "ContactAddressEntity";
         TableId = 44698;
         ViewName = "viewContactAddress";
         SymbolicName = "ContactAddress";
         DisplayName = context.global.VoterTitle + " Address ";
         TriggersSupplied = true;

         SqlInitialize();
      }

      /// <summary>
      /// Static method to a show an address tag meaning according to administrator-settable terms
      /// </summary>
      /// <param name="context">context object</param>
      /// <param name="intValue">actual intValue for translation</param>
      /// <returns>translated value with context applied</returns>
      public static string TranslateStatus (TrlCore_Context context, int intValue) {
         string strValue;

         switch (intValue) {
            case 0: {
                  strValue = "";
                  break;
               }
            case 1: {
                  strValue = "Current";
                  break;
               }
            case 2: {
                  strValue = "Alternate";
                  break;
               }
            case 3: {
                  strValue = "Previous";
                  break;
               }
            default: {
                  strValue = intValue.ToString ();
                  break;
               }
         }

         return strValue;
      }

      /// <summary>
      /// Get display name based on the current record in our data set.
      /// </summary>
      public override string XmrGetDisplayText() {
         return XmrGetDisplayText(datarecordCurrent);
      }
      /// <summary>
      /// Get display name based on a specified data record.
      /// </summary>
      public override string XmrGetDisplayText(ExtCore_DataRecord datarecord) {
         return "<to be set>";
      }
   }
}
