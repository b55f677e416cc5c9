/*
 * Turns one imported voter record into up to two address rows, the voter-address link rows and the
 * voter's address pointer columns, both for new voters and for updates of existing ones.
 * Create_Address and Create_Address_2nd copy and normalise the NA_ and NA2_ import fields into
 * sqladdress and sqladdress2, then reuse an equal address or insert one. They also record whether
 * address 1 is blank and whether an existing link already points at an equal address. The Create_*
 * and Update_* link methods then insert or edit link rows from the checkboxes in
 * CompactAddressQuestions. The *_Addresses_Default methods set the voter's pointers. Every step
 * shares state through the public fields, so the address methods must run before the link and
 * pointer methods.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;		// Ext Data Core Classes



using TrlCore;


namespace TrlDeskNet
	{
	/// <summary>
	/// Holds the working tables for one import run. The constructor creates only sqladdress,
	/// sqladdress2 and sqlvoteraddress. The caller must set sqlvoterimport, sqlvoter and
	/// CompactAddressQuestions before any address method, because they are dereferenced without
	/// null checks. sqladdressCache exists only after PrepareForBulkLoad, and the two update tables
	/// exist only after GetTheTwoUpdateTables.
	/// </summary>
	public class TrlDesk_VoterImport
		{
		public string                          StrLogLine;
		/// <summary>
		/// Source of every checkbox and address-type choice. It is read at each call, so its state
		/// at that moment decides the flags and pointers written. The ctlFlag_ controls belong to
		/// address 1 and the ctlFlagNA2_ controls to address 2.
		/// </summary>
		public TrlDesk_Compact_Import_AddressQuestions   CompactAddressQuestions;
		/// <summary>
		/// First address, built from the NA_ import fields. Its AddressId after Create_Address is
		/// the id that link rows and voter pointers use for address 1.
		/// </summary>
		public TrlCore_SqlTable_Address        sqladdress;
		/// <summary>
		/// Second address, built from the NA2_ import fields by Create_Address_2nd. Its AddressId
		/// is used wherever a role goes to address 2.
		/// </summary>
		public TrlCore_SqlTable_Address        sqladdress2;
		/// <summary>
		/// In-memory copy of every address row, created only by PrepareForBulkLoad. In bulk mode it
		/// is searched through its sorted dataview instead of the database. It gains a row for each
		/// address inserted, so later records in the same run find it.
		/// </summary>
		public TrlCore_SqlTable_Address        sqladdressCache;
		/// <summary>
		/// Address columns joined onto sqlvoteraddressUpdate by GetTheTwoUpdateTables_New. After an
		/// IsAddressEqual match, its AddressId is copied into IntUpdateAddress1ID or
		/// IntUpdateAddress2ID.
		/// </summary>
		public TrlCore_SqlTable_Address        sqladdressUpdate;
		/// <summary>
		/// Incoming import record. A null NA_ or NA2_ member means the column is not mapped, and
		/// every copy step skips it.
		/// </summary>
		public TrlCore_SqlTable_Voter_Import   sqlvoterimport;
		/// <summary>
		/// Voter row. Its sqldatabase is copied onto both address tables, its ContactId goes into
		/// every link row, and its address pointer columns are set by the *_Addresses_Default
		/// methods.
		/// </summary>
		public TrlCore_SqlTable_Voter          sqlvoter;
		/// <summary>
		/// Writer for new voter-address link rows. Several methods replace it with a fresh instance
		/// before use, so settings made on an older instance do not carry over.
		/// </summary>
		public TrlCore_SqlTable_VoterAddress   sqlvoteraddress;
		/// <summary>
		/// The voter's existing link rows, joined with their addresses and loaded by
		/// GetTheTwoUpdateTables. The update methods loop over its dtable rows, rewrite flags and
		/// write back only the rows that changed.
		/// </summary>
		public TrlCore_SqlTable_VoterAddress   sqlvoteraddressUpdate;
		public TrlCore_Context context { get ; set ; }
		public		bool		       	FlgAddressProcessingRequired = false;
		/// <summary>
		/// Set only by PrepareForBulkLoad. When true, address lookup uses sqladdressCache and new
		/// address ids come from LastAddressID instead of the database identity.
		/// </summary>
		public		bool		       	FlgBulkLoad = false;
		/// <summary>
		/// Result of Create_Address. It is true when address 1 has no address fields, and then
		/// every link and pointer step skips address 1 or hands its roles to address 2.
		/// </summary>
		public		bool               	FlgFirstAddressBlank = true;
		/// <summary>
		/// Chooses between the single-address and two-address paths in Create_VoterAddress,
		/// CreateVoter_Addresses_Default, Update_VoterAddress and UpdateVoter_Addresses_Default.
		/// Nothing in this class sets it.
		/// </summary>
		public		bool               	FlgSecondAddress = false;
		/// <summary>
		/// Zero means no existing link of this voter points at an address equal to address 1.
		/// Otherwise it holds that address id, and the update methods edit the existing link
		/// instead of inserting one.
		/// </summary>
		public		int			IntUpdateAddress1ID = 0;
		/// <summary>
		/// Same meaning as IntUpdateAddress1ID, but for address 2. Create_Address_2nd resets and
		/// fills it.
		/// </summary>
		public		int			IntUpdateAddress2ID = 0;
		/// <summary>
		/// Highest address id handed out in bulk mode. It is seeded from the table maximum and
		/// incremented before each bulk insert.
		/// </summary>
		public		int			LastAddressID = 0;

		public		string			Addr1IDVarName = "@addr1CL044699";
		public		string			Addr2IDVarName = "@addr2CL044699";

		/// <summary>
		/// Only the two address builders and the link writer are created here. The import record,
		/// voter, form, cache and update tables are supplied or built later.
		/// </summary>
		public TrlDesk_VoterImport(TrlCore_Context context)
			{
			this.context = context;
			sqladdress           = new TrlCore_SqlTable_Address(context, true);
			sqladdress2          = new TrlCore_SqlTable_Address(context, true);
			sqlvoteraddress      = new TrlCore_SqlTable_VoterAddress(context, true);
			}

		/// <summary>
		/// Builds sqladdress from the NA_ fields, then finds it, inserts it or marks it blank. In
		/// bulk mode a blank address returns early with FlgFirstAddressBlank true. A cache hit also
		/// returns early, with only AddressId set, so the address type, district and flgExists
		/// steps run only for addresses about to be inserted. flgExists true requires
		/// GetTheTwoUpdateTables to have loaded the voter's current links first.
		/// </summary>
		public void Create_Address(ExtCore_SqlConn sqlconn, bool flgExists)
			{
			// Search key for the cache view. Its six values must stay in the same order as the
			// view's sort columns built in PrepareForBulkLoad, or Find compares the wrong columns.
			object[]  e = new object[6];				// Search Value array
			// Reset for each record so results from the previous voter never leak.
			// IntUpdateAddress1ID goes back to 0, meaning no matching existing link.
			FlgFirstAddressBlank = false;
			IntUpdateAddress1ID  = 0;
			// Clears the previous record's values. Fields whose import column is null keep the
			// initialized value.
			sqladdress.SqlInitialize();
			// Address rows are written to the same database as the voter row.
			sqladdress.sqldatabase = sqlvoter.sqldatabase;

			if (sqlvoterimport.NA_Address  != null) 
				{ 
				// Street is capitalised by SetFirstLetterToUpper and cut to the column width. It
				// is then split into name, number and fraction, which are stored in their own
				// columns.
				sqladdress.Street.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_Address));
				ExtCore_Util.ExtractStreetParts(context, sqladdress.Street.Text,  sqladdress.StreetName, sqladdress.StreetNumber, sqladdress.StreetFraction );
				}

			if (sqlvoterimport.NA_Address2 	!= null) 
				{ 
				// Street2, Street3 and City get the same capitalisation and truncation but are not
				// split.
				sqladdress.Street2.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_Address2));
				}
			if (sqlvoterimport.NA_Address3 	!= null) 
				{ 
				sqladdress.Street3.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_Address3));
				}
			if (sqlvoterimport.NA_City 	!= null) 
				{ 
				sqladdress.City.Assign_Truncate(    ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_City));
				}

			if (sqlvoterimport.NA_State 	!= null) 
				{ 
				// State and ZipCode are copied as given, without capitalisation or padding; only
				// the second address pads ZIP codes.
				sqladdress.State.Assign_Truncate(   sqlvoterimport.NA_State); 
				}

			// Nation: a non-empty import value is upper-cased. A missing column or an empty value
			// falls back to the logged-on committee's nation, so NationCode is always set before
			// the equality and cache steps.
			if (sqlvoterimport.NA_Nation 	!= null) 
				{ 
				if (sqlvoterimport.NA_Nation.Text != "")
					{
					sqladdress.NationCode.Assign_Truncate(sqlvoterimport.NA_Nation.Text.ToUpper());
					} 
				else
					sqladdress.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;
				}
			else sqladdress.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;

			if (sqlvoterimport.NA_ZipCode 	!= null) 
				{ 
				sqladdress.ZipCode.Assign_Truncate(sqlvoterimport.NA_ZipCode); 
				}

			// Bulk mode checks the cache before reading the remaining fields. A record whose
			// address fields are all missing stops here.
			if (FlgBulkLoad)
				{
				if (sqladdress.IsAddressFieldsPresent())
					{
					// Text values are taken as assigned above, so a match needs the same
					// capitalisation and truncation that produced the cached row.
					e[0] = sqladdress.State.Text;
					e[1] = sqladdress.City.Text;
					e[2] = sqladdress.Street.Text;
					e[3] = sqladdress.Street2.Text;
					e[4] = sqladdress.Street3.Text;
					e[5] = sqladdress.ZipCode.Text;
					// DataView.Find returns the index of a row whose sort key equals e, or -1. For
					// example, a second voter at the same State, City, Street, Street2, Street3
					// and ZipCode as an earlier record gets the index of the row added for that
					// record.
					int Index = sqladdressCache.dataview.Find(e);
					if (Index != -1)
						{
						sqladdressCache.GetDataThruView(Index);
						// Only AddressId is taken from the cache. The record reuses that address
						// row as it is, without inserting or updating it.
						sqladdress.AddressId.Data = sqladdressCache.AddressId.Data;
						return;
						}
					}
				else
					{
					// A blank address in bulk mode leaves AddressId at its initialized value and
					// inserts nothing. The link and pointer steps then skip address 1.
					FlgFirstAddressBlank = true;
					return;
					}
				}
		
			// AddressTypeString   1 = Home 2 = Work
			if (sqlvoterimport.NA_AddressTypeString != null) 
				{
				// Trimmed and lower-cased in place on the import record, so " Home " and "HOME"
				// both match "home" below.
				sqlvoterimport.NA_AddressTypeString.Text = sqlvoterimport.NA_AddressTypeString.Text.Trim();
				sqlvoterimport.NA_AddressTypeString.Text = sqlvoterimport.NA_AddressTypeString.Text.ToLower();
				// Mapping: "mail box" or "3" gives type 3; "work", "business" or "2" gives 2;
				// "home", "vacation", "1" and any unknown text give 1.
				switch (sqlvoterimport.NA_AddressTypeString.Text)
					{
					case "mail box" :
					case "3" :
						sqladdress.AddressTypeId.Data = 3;
						break;
					case "work" :
					case "business" :
					case "2" :
						sqladdress.AddressTypeId.Data = 2;
						break;
					case "1" :
					case "vacation" :
					case "home" :
						sqladdress.AddressTypeId.Data = 1;
						break;
					default :
						sqladdress.AddressTypeId.Data =  1;
						break;
					}
				}
			else // from form
				{
				// With no import column, the address type comes from the form's address-type
				// choice for address 1.
				sqladdress.AddressTypeId.Data = CompactAddressQuestions.ctlFlag_AddressType.GetId();   //   Compact Page
				// Choice 4 is resolved from the voter: a last name that is not blank or whitespace
				// gives type 1, otherwise type 2.
				if (sqladdress.AddressTypeId.Data == 4)  // 4 = Auto
					{
					// last name comma first name = person else committee
					if (!string.IsNullOrWhiteSpace(sqlvoter.LastName.Text)) sqladdress.AddressTypeId.Data = 1; else sqladdress.AddressTypeId.Data = 2;
					}
				}
			// From here on, each optional mail, district and user field is copied only when its
			// import column is mapped. Assign_Truncate cuts the value to the column width.
			if (sqlvoterimport.NA_CART_oldMail != null) 
				{ 
				sqladdress.MailCarrierRoute.Assign_Truncate(sqlvoterimport.NA_CART_oldMail); 
				}
			if (sqlvoterimport.NA_CD != null) 
				{
				// A leading "CN" is removed before storing, and the import record is changed in
				// place. String.Replace removes every "CN" in the text, so "CN07" becomes "07".
				if (sqlvoterimport.NA_CD.Text.StartsWith("CN")) sqlvoterimport.NA_CD.Text = sqlvoterimport.NA_CD.Text.Replace("CN","");
				sqladdress.CD.Assign_Truncate(sqlvoterimport.NA_CD); 
				}
			if (sqlvoterimport.NA_CityCouncilDistrict != null) 
				{ 
				sqladdress.CityCouncilDistrict.Assign_Truncate(sqlvoterimport.NA_CityCouncilDistrict); 
				}
			if (sqlvoterimport.NA_COA_oldMail != null) 
				{ 
				sqladdress.COA.Assign_Truncate(sqlvoterimport.NA_COA_oldMail); 
				}
			if (sqlvoterimport.NA_Commissioner_PoliceJuryDistrict != null) 
				{ 
				sqladdress.Commissioner_PoliceJuryDistrict.Assign_Truncate(sqlvoterimport.NA_Commissioner_PoliceJuryDistrict); 
				}
			if (sqlvoterimport.NA_County != null) 
				{ 
				// County is the only district-like field that is capitalised; the codes and
				// district numbers are copied unchanged.
				sqladdress.County.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_County)); 
				}
			if (sqlvoterimport.NA_CountyCode != null) 
				{ 
				sqladdress.CountyCode.Assign_Truncate(sqlvoterimport.NA_CountyCode); 
				}
			if (sqlvoterimport.NA_DPT_oldMail != null) 
				{ 
				sqladdress.MailDeliveryPoint.Assign_Truncate(sqlvoterimport.NA_DPT_oldMail); 
				}
			if (sqlvoterimport.NA_DSF_oldMail != null) 
				{ 
				sqladdress.DSF.Assign_Truncate(sqlvoterimport.NA_DSF_oldMail); 
				}
			if (sqlvoterimport.NA_FIPS != null) 
				{ 
				sqladdress.FIPS.Assign_Truncate(sqlvoterimport.NA_FIPS); 
				}
			if (sqlvoterimport.NA_Hospital != null) 
				{ 
				sqladdress.HospitalDistrict.Assign_Truncate(sqlvoterimport.NA_Hospital); 
				}
			if (sqlvoterimport.NA_Judicial_AppealsCourtDistrict != null) 
				{ 
				sqladdress.Judicial_AppealsCourtDistrict.Assign_Truncate(sqlvoterimport.NA_Judicial_AppealsCourtDistrict); 
				}
			if (sqlvoterimport.NA_Judicial_DistrictCourtDistrict != null) 
				{ 
				sqladdress.Judicial_DistrictCourtDistrict.Assign_Truncate(sqlvoterimport.NA_Judicial_DistrictCourtDistrict); 
				}
			if (sqlvoterimport.NA_Judicial_JusticeofPeaceDistrict != null) 
				{ 
				sqladdress.Judicial_JusticeofPeaceDistrict.Assign_Truncate(sqlvoterimport.NA_Judicial_JusticeofPeaceDistrict); 
				}
			if (sqlvoterimport.NA_Judicial_SupremeCourtDistrict != null) 
				{ 
				sqladdress.Judicial_SupremeCourtDistrict.Assign_Truncate(sqlvoterimport.NA_Judicial_SupremeCourtDistrict); 
				}
			if (sqlvoterimport.NA_Latitude != null) 
				{ 
				// Latitude and longitude use AssignIfDifferent instead of Assign_Truncate, so they
				// are not cut to a width.
				sqladdress.Latitude.AssignIfDifferent(sqlvoterimport.NA_Latitude); 
				}
			if (sqlvoterimport.NA_LD != null) 
				{ 
				sqladdress.LD.Assign_Truncate(sqlvoterimport.NA_LD); 
				}
			if (sqlvoterimport.NA_Longitude != null) 
				{ 
				sqladdress.Longitude.AssignIfDifferent(sqlvoterimport.NA_Longitude); 
				}
			if (sqlvoterimport.NA_LOO_oldMail != null) 
				{ 
				sqladdress.LOO.Assign_Truncate(sqlvoterimport.NA_LOO_oldMail); 
				}
			if (sqlvoterimport.NA_LOT_oldMail != null) 
				{ 
				sqladdress.LOT.Assign_Truncate(sqlvoterimport.NA_LOT_oldMail); 
				}
			if (sqlvoterimport.NA_MCDName != null) 
				{ 
				sqladdress.McdName.Assign_Truncate(sqlvoterimport.NA_MCDName); 
				}
			if (sqlvoterimport.NA_MCDstatecode != null) 
				{ 
				sqladdress.StateMcdCode.Assign_Truncate(sqlvoterimport.NA_MCDstatecode); 
				}
			if (sqlvoterimport.NA_Park != null) 
				{ 
				sqladdress.ParkDistrict.Assign_Truncate(sqlvoterimport.NA_Park); 
				}
			if (sqlvoterimport.NA_PrecinctCode != null) 
				{ 
				sqladdress.PrecinctCode.Assign_Truncate(sqlvoterimport.NA_PrecinctCode); 
				}
			if (sqlvoterimport.NA_PrecinctName != null) 
				{ 
				sqladdress.PrecinctName.Assign_Truncate(sqlvoterimport.NA_PrecinctName); 
				}
			if (sqlvoterimport.NA_PublicServiceComm != null) 
				{ 
				sqladdress.PublicServiceComm.Assign_Truncate(sqlvoterimport.NA_PublicServiceComm); 
				}
			if (sqlvoterimport.NA_SchoolDistrict != null) 
				{ 
				sqladdress.SchoolDistrict.Assign_Truncate(sqlvoterimport.NA_SchoolDistrict); 
				}
			if (sqlvoterimport.NA_SchoolSubDistrict != null) 
				{ 
				sqladdress.SchoolSub_BoardDistrict.Assign_Truncate(sqlvoterimport.NA_SchoolSubDistrict); 
				}
			if (sqlvoterimport.NA_SD != null) 
				{ 
				sqladdress.SD.Assign_Truncate(sqlvoterimport.NA_SD); 
				}
			if (sqlvoterimport.NA_SoilWater != null) 
				{ 
				sqladdress.SoilWaterDistrict.Assign_Truncate(sqlvoterimport.NA_SoilWater); 
				}
			if (sqlvoterimport.NA_StateBoard_BESE != null) 
				{ 
				sqladdress.StateBoard_BESE.Assign_Truncate(sqlvoterimport.NA_StateBoard_BESE); 
				}
			if (sqlvoterimport.NA_VoterWardCode != null) 
				{ 
				sqladdress.VoterWardCode.Assign_Truncate(sqlvoterimport.NA_VoterWardCode); 
				}
			// The ten user fields are copied one to one, User01 through User10.
			if (sqlvoterimport.NA_User01 != null) 
				{ 
				sqladdress.User01.Assign_Truncate(sqlvoterimport.NA_User01); 
				}
			if (sqlvoterimport.NA_User02 != null) 
				{ 
				sqladdress.User02.Assign_Truncate(sqlvoterimport.NA_User02); 
				}
			if (sqlvoterimport.NA_User03 != null) 
				{ 
				sqladdress.User03.Assign_Truncate(sqlvoterimport.NA_User03); 
				}
			if (sqlvoterimport.NA_User04 != null) 
				{ 
				sqladdress.User04.Assign_Truncate(sqlvoterimport.NA_User04); 
				}
			if (sqlvoterimport.NA_User05 != null) 
				{ 
				sqladdress.User05.Assign_Truncate(sqlvoterimport.NA_User05); 
				}
			if (sqlvoterimport.NA_User06 != null) 
				{ 
				sqladdress.User06.Assign_Truncate(sqlvoterimport.NA_User06); 
				}
			if (sqlvoterimport.NA_User07 != null) 
				{ 
				sqladdress.User07.Assign_Truncate(sqlvoterimport.NA_User07); 
				}
			if (sqlvoterimport.NA_User08 != null) 
				{ 
				sqladdress.User08.Assign_Truncate(sqlvoterimport.NA_User08); 
				}
			if (sqlvoterimport.NA_User09 != null) 
				{ 
				sqladdress.User09.Assign_Truncate(sqlvoterimport.NA_User09); 
				}
			if (sqlvoterimport.NA_User10 != null) 
				{ 
				sqladdress.User10.Assign_Truncate(sqlvoterimport.NA_User10); 
				}

			// For an existing voter, the built address is compared on trimmed State, City, Street,
			// Street2, Street3, ZipCode and NationCode against the voter's loaded links. On a
			// match, the id is read from the joined sqladdressUpdate columns. The update methods
			// then edit that link instead of inserting a new one.
			if (flgExists)
				{
				if (sqlvoteraddressUpdate.IsAddressEqual(   sqladdress.State.Text.Trim(), 
                                                              sqladdress.City.Text.Trim(), 
                                                              sqladdress.Street.Text.Trim(), 
                                                              sqladdress.Street2.Text.Trim(), 
                                                              sqladdress.Street3.Text.Trim(), 
                                                              sqladdress.ZipCode.Text.Trim(),
											      sqladdress.NationCode.Text.Trim()
                                                              ))
					IntUpdateAddress1ID = sqladdressUpdate.AddressId.Data;
				}
			// An insert happens only when address fields are present; otherwise the record is
			// marked blank. In bulk mode the blank case has already returned above.
			if (sqladdress.IsAddressFieldsPresent())
				{
				FlgFirstAddressBlank = false;
				if (FlgBulkLoad)
					{
					// Bulk ids are assigned here. With a cached maximum of 500, the first new
					// address gets 501 and the next 502.
					LastAddressID++;
					sqladdress.AddressId.Data = LastAddressID;
					// Identity insert is switched on so the explicit id is accepted. The finally
					// block switches it off even when the insert throws, so the connection is not
					// left in that state.
					sqladdress.SetIdentityInsert(sqlconn, true);
					try
						{
						sqladdress.SqlInsert(sqlconn);
						}
					finally
						{
						sqladdress.SetIdentityInsert(sqlconn, false);
						}
					// Adds the new address to the cache as trimmed text, so later records in the
					// same run can find it instead of inserting a duplicate.
					sqladdressCache.SqlInitialize();
					sqladdressCache.AddressId.Data = sqladdress.AddressId.Data;
					sqladdressCache.NationCode.Text = sqladdress.NationCode.Text.Trim();
					sqladdressCache.State.Text = sqladdress.State.Text.Trim();
					sqladdressCache.City.Text = sqladdress.City.Text.Trim();
					sqladdressCache.Street.Text = sqladdress.Street.Text.Trim();
					sqladdressCache.Street2.Text = sqladdress.Street2.Text.Trim();
					sqladdressCache.Street3.Text = sqladdress.Street3.Text.Trim();
					sqladdressCache.ZipCode.Text = sqladdress.ZipCode.Text.Trim();
					sqladdressCache.CreateDataRow();
					}
				else
					{
					// Outside bulk mode, the table object handles the lookup and insert. AddressId
					// must be non-zero afterwards, because Create_VoterAddress_only1 throws on
					// zero.
					sqladdress.SqlInsertIfNotFound(sqlconn, true);
					}
				}
			else FlgFirstAddressBlank = true;
			}

		/// <summary>
		/// Same flow as Create_Address, but for the NA2_ fields. Values are trimmed as well as
		/// truncated, the nation text is mapped to a code, and ZIP codes are padded by
		/// FormatZipCode. The mail fields are copied only when context.global.Developer is true,
		/// and no district or user fields are copied. FlgFirstAddressBlank is never touched;
		/// whether address 2 is blank is judged later by Is2ndBlank from the import fields.
		/// </summary>
		public void Create_Address_2nd(ExtCore_SqlConn sqlconn, bool flgExists)
			{
			// Receives the out value of MapNationToCode.
			bool flg;
			// Reset for each record, like IntUpdateAddress1ID in Create_Address.
			IntUpdateAddress2ID  = 0;
			object[]  e = new object[6];				// Search Value array
			sqladdress2.SqlInitialize();
			sqladdress2.sqldatabase = sqlvoter.sqldatabase;

			if (sqlvoterimport.NA2_oldStreet  != null) 
				{ 
				// Assign_Trim_Truncate is used here instead of Assign_Truncate, so the second
				// address is stored trimmed.
				sqladdress2.Street.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldStreet));
				ExtCore_Util.ExtractStreetParts(context, sqladdress2.Street.Text,  sqladdress2.StreetName, sqladdress2.StreetNumber, sqladdress2.StreetFraction );
				}
			if (sqlvoterimport.NA2_oldStreet2 != null) 
				{ 
				sqladdress2.Street2.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldStreet2));
				}
			if (sqlvoterimport.NA2_oldStreet3 != null) 
				{ 
				sqladdress2.Street3.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldStreet3));
				}
			if (sqlvoterimport.NA2_OldCity 	!= null) 
				{ 
				sqladdress2.City.Assign_Trim_Truncate(    ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_OldCity));
				}

			if (sqlvoterimport.NA2_OldState 	!= null) 
				{ 
				sqladdress2.State.Assign_Trim_Truncate(   sqlvoterimport.NA2_OldState); 
				}

			if (sqlvoterimport.NA2_oldCountyCode 	!= null) 
				{ 
				// County code is passed through SetFirstLetterToUpper here, unlike the first
				// address's county code.
				sqladdress2.CountyCode.Assign_Trim_Truncate(    ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldCountyCode));
				}
			if (sqlvoterimport.NA2_oldCounty 	!= null) 
				{ 
				sqladdress2.County.Assign_Trim_Truncate(    ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldCounty));
				}

			// The import may hold a country name, which MapNationToCode turns into the stored code
			// before upper-casing. An empty or missing value falls back to the committee's nation,
			// as for address 1.
			if (sqlvoterimport.NA2_Country_oldMail != null)
				{
				if (sqlvoterimport.NA2_Country_oldMail.Text != "")
					{
					string str2 = TrlCore_Util.MapNationToCode(context, sqlvoterimport.NA2_Country_oldMail.Text, out flg); 
					sqladdress2.NationCode.Assign_Trim_Truncate(str2.ToUpper());
					}
				else
					sqladdress2.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;
				}
			else sqladdress2.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;

			if (sqlvoterimport.NA2_OldZipCode != null)
				{
				sqladdress2.ZipCode.Assign_Trim_Truncate(sqlvoterimport.NA2_OldZipCode);
				// Runs after State and NationCode are set, because padding depends on both. For
				// example, state "MA" with nation "US" turns "2108" into "02108".
				sqladdress2.ZipCode.Text = FormatZipCode(sqladdress2.ZipCode.Text, sqladdress2.State.Text, sqladdress2.NationCode.Text);
				}

		// Same cache check as in Create_Address, using the trimmed second-address values.
		if (FlgBulkLoad)
				{
				if (sqladdress2.IsAddressFieldsPresent())
					{
					e[0] = sqladdress2.State.Text;
					e[1] = sqladdress2.City.Text;
					e[2] = sqladdress2.Street.Text;
					e[3] = sqladdress2.Street2.Text;
					e[4] = sqladdress2.Street3.Text;
					e[5] = sqladdress2.ZipCode.Text;
					int Index = sqladdressCache.dataview.Find(e);
					if (Index != -1)
						{
						sqladdressCache.GetDataThruView(Index);
						// A cache hit reuses the cached id and returns before the type, mail and
						// flgExists steps.
						sqladdress2.AddressId.Data = sqladdressCache.AddressId.Data;
						return;
						}
					}
				else
					{
					// A blank second address in bulk mode returns with AddressId at its
					// initialized value and inserts nothing.
					return;
					}
				}
		
			// AddressTypeString   1 = Home 2 = Work
			if (sqlvoterimport.NA2_AddressTypeString != null) 
				{
				// Normalised in place with the same mapping as the first address type.
				sqlvoterimport.NA2_AddressTypeString.Text = sqlvoterimport.NA2_AddressTypeString.Text.Trim();
				sqlvoterimport.NA2_AddressTypeString.Text = sqlvoterimport.NA2_AddressTypeString.Text.ToLower();
				switch (sqlvoterimport.NA2_AddressTypeString.Text)
					{
					case "mail box" :
					case "3" :
						sqladdress2.AddressTypeId.Data = 3;
						break;
					case "work" :
					case "business" :
					case "2" :
						sqladdress2.AddressTypeId.Data = 2;
						break;
					case "1" :
					case "vacation" :
					case "home" :
						sqladdress2.AddressTypeId.Data = 1;
						break;
					default :
						sqladdress2.AddressTypeId.Data =  1;
						break;
					}
				}
			else // from form
				{
				// Without an import column, the type comes from the second form's address-type
				// choice.
				sqladdress2.AddressTypeId.Data = CompactAddressQuestions.ctlFlagNA2_AddressType.GetId();   //   Compact Page
				// Choice 4 here tests only for an empty last name, so a whitespace-only name
				// counts as present, unlike in Create_Address.
				if (sqladdress2.AddressTypeId.Data == 4)  // 4 = Auto
					{
					// last name comma first name = person else committee
					if (sqlvoter.LastName.Text != "") sqladdress2.AddressTypeId.Data = 1; else sqladdress2.AddressTypeId.Data = 2;
					}
				}
			// Mail carrier, delivery and related fields of the second address are copied only for
			// sessions where context.global.Developer is true.
			if (context.global.Developer)
				{
				if (sqlvoterimport.NA2_CART_oldMail != null) 
					{ 
					sqladdress2.MailCarrierRoute.Assign_Trim_Truncate(sqlvoterimport.NA2_CART_oldMail); 
					}
				if (sqlvoterimport.NA2_COA_oldMail != null) 
					{ 
					sqladdress2.COA.Assign_Trim_Truncate(sqlvoterimport.NA2_COA_oldMail); 
					}
				if (sqlvoterimport.NA2_DPT_oldMail != null) 
					{ 
					sqladdress2.MailDeliveryPoint.Assign_Trim_Truncate(sqlvoterimport.NA2_DPT_oldMail); 
					}
				if (sqlvoterimport.NA2_DSF_oldMail != null) 
					{ 
					sqladdress2.DSF.Assign_Trim_Truncate(sqlvoterimport.NA2_DSF_oldMail); 
					}
				if (sqlvoterimport.NA2_FIPS != null) 
					{ 
					sqladdress2.FIPS.Assign_Trim_Truncate(sqlvoterimport.NA2_FIPS); 
					}
				if (sqlvoterimport.NA2_LOO_oldMail != null) 
					{ 
					sqladdress2.LOO.Assign_Trim_Truncate(sqlvoterimport.NA2_LOO_oldMail); 
					}
				if (sqlvoterimport.NA2_LOT_oldMail != null) 
					{ 
					sqladdress2.LOT.Assign_Trim_Truncate(sqlvoterimport.NA2_LOT_oldMail); 
					}
			}

			// Same existing-link check as for address 1, but the result goes into
			// IntUpdateAddress2ID.
			if (flgExists)
				{
				if (sqlvoteraddressUpdate.IsAddressEqual(   sqladdress2.State.Text.Trim(), 
                                                              sqladdress2.City.Text.Trim(), 
                                                              sqladdress2.Street.Text.Trim(), 
                                                              sqladdress2.Street2.Text.Trim(), 
                                                              sqladdress2.Street3.Text.Trim(), 
                                                              sqladdress2.ZipCode.Text.Trim(),
                                                              sqladdress2.NationCode.Text.Trim()
                                                              ))
					IntUpdateAddress2ID = sqladdressUpdate.AddressId.Data;
				}
			// INSERT the row if we are handling the Address as a Bulk Insert
			if (FlgBulkLoad)
				{
				// In bulk mode the blank and cached cases have already returned above, so every
				// address reaching here is inserted with the next id.
				LastAddressID++;
				sqladdress2.AddressId.Data = LastAddressID;
				sqladdress2.SetIdentityInsert(sqlconn, true);
				try
					{
					sqladdress2.SqlInsert(sqlconn);
					}
				finally
					{
					sqladdress2.SetIdentityInsert(sqlconn, false);
					}
				// Adds the inserted second address to the cache so later records can reuse it.
				sqladdressCache.SqlInitialize();
				sqladdressCache.AddressId.Data = sqladdress2.AddressId.Data;
				sqladdressCache.NationCode.Text = sqladdress2.NationCode.Text.Trim();
				sqladdressCache.State.Text = sqladdress2.State.Text.Trim();
				sqladdressCache.City.Text = sqladdress2.City.Text.Trim();
				sqladdressCache.Street.Text = sqladdress2.Street.Text.Trim();
				sqladdressCache.Street2.Text = sqladdress2.Street2.Text.Trim();
				sqladdressCache.Street3.Text = sqladdress2.Street3.Text.Trim();
				sqladdressCache.ZipCode.Text = sqladdress2.ZipCode.Text.Trim();
				sqladdressCache.CreateDataRow();
				}
			else
				{
				// Outside bulk mode, a blank second address is not inserted, and its AddressId
				// stays at the initialized value.
				if (sqladdress2.IsAddressFieldsPresent())
					{
					sqladdress2.SqlInsertIfNotFound(sqlconn, true);
					}
				}
			}

		/// <summary>
		/// Picks the two-address or single-address insert path for a new voter.
		/// </summary>
		public void Create_VoterAddress(ExtCore_SqlConn sqlconn)
			{
			if (FlgSecondAddress) Create_VoterAddress_more1(sqlconn);
			else                  Create_VoterAddress_only1(sqlconn); 
			}

		/// <summary>
		/// Inserts link rows for a new voter with two address slots. Address 1 gets a row unless it
		/// is blank. Address 2 gets a row only when it is neither blank nor equal to address 1.
		/// Address 1 takes the first form's checkboxes. Address 2 takes the NA2 checkboxes, except
		/// where the first form already claims a role for a present address 1.
		/// </summary>
		public void Create_VoterAddress_more1(ExtCore_SqlConn sqlconn)
			{
			bool FlgSecondBlank = false;
			bool FlgSecondEqual = false;

			// Both helpers only ever set their flag to true, so the locals must start false.
			Is2ndBlank(ref FlgSecondBlank);
			Is2ndEqual(ref FlgSecondEqual);

			// CREATE Row for Address 1
			if (!FlgFirstAddressBlank)
				{
				// The same sqlvoteraddress object is reused for both rows, so each row starts from
				// SqlInitialize.
				sqlvoteraddress.SqlInitialize();
				sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
				sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
				sqlvoteraddress.Flag_DefaultDisplay.Data  = CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked;
				sqlvoteraddress.Flag_Former.Data          = CompactAddressQuestions.ctlFlag_Former.Checked;
				sqlvoteraddress.Flag_Mailing.Data         = CompactAddressQuestions.ctlFlag_Mailing.Checked;
				sqlvoteraddress.Flag_MainHome.Data        = CompactAddressQuestions.ctlFlag_MainHome.Checked;
				sqlvoteraddress.Flag_MainWork.Data        = CompactAddressQuestions.ctlFlag_MainWork.Checked;
				sqlvoteraddress.Flag_OtherHome.Data       = CompactAddressQuestions.ctlFlag_OtherHome.Checked;
				sqlvoteraddress.Flag_OtherWork.Data       = CompactAddressQuestions.ctlFlag_OtherWork.Checked;
				sqlvoteraddress.Flag_Registration.Data    = CompactAddressQuestions.ctlFlag_Registration.Checked;
				// Mailing ends up on one row. When the second mailing box is checked and address 2
				// is present, address 1 loses Mailing. When address 2 is blank or equal, Mailing
				// is forced back on, because no second row will be written. For equal addresses,
				// the first line sets false and the second sets true.
				if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && !FlgSecondBlank)  sqlvoteraddress.Flag_Mailing.Data = false;
				if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && (FlgSecondBlank | FlgSecondEqual)) sqlvoteraddress.Flag_Mailing.Data = true;
				// Main work likewise moves to address 2 when its box is checked and address 2 is
				// present.
				if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked && !FlgSecondBlank)  sqlvoteraddress.Flag_MainWork.Data = false;
				sqlvoteraddress.SqlInsert(sqlconn);
				}
			// CREATE Row for Address 2 iff Addresses differ
			if (!FlgSecondBlank && !FlgSecondEqual)
				{
				sqlvoteraddress.SqlInitialize();
				sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
				sqlvoteraddress.AddressId.Data = sqladdress2.AddressId.Data;
				// Default display, main home and registration share a rule. The second form's
				// value is used when the first form's box is unchecked, or when it is checked but
				// address 1 is blank. When the box is checked and address 1 is present, the field
				// keeps its SqlInitialize value, so address 1 holds the role.
				if      (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked  &&  FlgFirstAddressBlank)  sqlvoteraddress.Flag_DefaultDisplay.Data = CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked;
				else if (!CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)  sqlvoteraddress.Flag_DefaultDisplay.Data = CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked;
				else                                                               { }
				// Former, mailing, main work, other home and other work always take the second
				// form's boxes.
				sqlvoteraddress.Flag_Former.Data          = CompactAddressQuestions.ctlFlagNA2_Former.Checked;
				sqlvoteraddress.Flag_Mailing.Data         = CompactAddressQuestions.ctlFlagNA2_Mailing.Checked;
				if      (CompactAddressQuestions.ctlFlag_MainHome.Checked   &&  FlgFirstAddressBlank) sqlvoteraddress.Flag_MainHome.Data   = CompactAddressQuestions.ctlFlagNA2_MainHome.Checked;
				else if (!CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoteraddress.Flag_MainHome.Data   = CompactAddressQuestions.ctlFlagNA2_MainHome.Checked;
				else                                                               { }
				sqlvoteraddress.Flag_MainWork.Data        = CompactAddressQuestions.ctlFlagNA2_MainWork.Checked;
				sqlvoteraddress.Flag_OtherHome.Data       = CompactAddressQuestions.ctlFlagNA2_OtherHome.Checked;
				sqlvoteraddress.Flag_OtherWork.Data       = CompactAddressQuestions.ctlFlagNA2_OtherWork.Checked;
				if      (CompactAddressQuestions.ctlFlag_Registration.Checked  &&  FlgFirstAddressBlank) sqlvoteraddress.Flag_Registration.Data = CompactAddressQuestions.ctlFlagNA2_Registration.Checked;
				else if (!CompactAddressQuestions.ctlFlag_Registration.Checked) sqlvoteraddress.Flag_Registration.Data = CompactAddressQuestions.ctlFlagNA2_Registration.Checked;
				else                                                               { }
				sqlvoteraddress.SqlInsert(sqlconn);
				}
			}

		/// <summary>
		/// Inserts the single link row for a new voter from the first form's checkboxes. A blank
		/// address 1 writes nothing.
		/// </summary>
		public void Create_VoterAddress_only1(ExtCore_SqlConn sqlconn)
			{
			if (FlgFirstAddressBlank) return;   // 38285
			// A fresh table object for each call. In bulk mode it locks at table level, matching
			// the setting PrepareForBulkLoad gives the original instance.
			sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
			if (FlgBulkLoad)
				{
			   	sqlvoteraddress.LockAtTableLevel  = true;   // 39260  
				}
			sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
			if (sqladdress.AddressId.Data == 0) throw new ExtCore_Exception(null);
			// FK constraint will complain if we have Address Id of zero.  Sometimes Address Bulk Insert fails as Indentiy Insert OFF
			sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
			// Every role flag is copied directly from the first form, and nothing is cleared
			// elsewhere, because a new voter has no older links.
			sqlvoteraddress.Flag_DefaultDisplay.Data  = CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked;
			sqlvoteraddress.Flag_Former.Data          = CompactAddressQuestions.ctlFlag_Former.Checked;
			sqlvoteraddress.Flag_Mailing.Data         = CompactAddressQuestions.ctlFlag_Mailing.Checked;
			sqlvoteraddress.Flag_MainHome.Data        = CompactAddressQuestions.ctlFlag_MainHome.Checked;
			sqlvoteraddress.Flag_MainWork.Data        = CompactAddressQuestions.ctlFlag_MainWork.Checked;
			sqlvoteraddress.Flag_OtherHome.Data       = CompactAddressQuestions.ctlFlag_OtherHome.Checked;
			sqlvoteraddress.Flag_OtherWork.Data       = CompactAddressQuestions.ctlFlag_OtherWork.Checked;
			sqlvoteraddress.Flag_Registration.Data    = CompactAddressQuestions.ctlFlag_Registration.Checked;
		    sqlvoteraddress.SqlInsert(sqlconn);
			}

		/// <summary>
		/// Picks the two-address or single-address pointer path for a new voter.
		/// </summary>
		public void CreateVoter_Addresses_Default()
			{
			if (FlgSecondAddress) CreateVoter_Addresses_Default_2or();
			else                  CreateVoter_Addresses_Default_1();
			}

		/// <summary>
		/// Points the new voter's address columns at address 1. Mailing and default display always
		/// point at address 1. Main home, registration and main work follow their checkboxes. When
		/// neither main home nor main work is checked, ContributorTypeId 1 makes address 1 main
		/// home, and any other value makes it main work.
		/// </summary>
		public void CreateVoter_Addresses_Default_1()
			{
			// SETS Address Pointers INCASESENSITIVE Default, Main Home/Work, Registration or Mailing
			if (FlgFirstAddressBlank) return;
			if (CompactAddressQuestions.ctlFlag_MainHome.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);
				}
			if (CompactAddressQuestions.ctlFlag_Registration.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressRegistrationId);
				}
			if (CompactAddressQuestions.ctlFlag_MainWork.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);
				}
			// Ensures a new voter always gets a main home or a main work pointer, even with no
			// boxes checked.
			if (!CompactAddressQuestions.ctlFlag_MainHome.Checked  && !CompactAddressQuestions.ctlFlag_MainWork.Checked)
				{
				if (sqlvoter.ContributorTypeId.Data == 1) SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);
				else                                      SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);
				}
			SetAddressID_FromAddress1(sqlvoter.AddressMailingId);
			// DefaultDisplayAddressType 1 goes with main home and 3 with main work. For example,
			// with no boxes checked and ContributorTypeId 2, the type becomes 3.
			if      (CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data=1;
			else if (CompactAddressQuestions.ctlFlag_MainWork.Checked) sqlvoter.DefaultDisplayAddressType.Data=3;
			else
				{
				if (sqlvoter.ContributorTypeId.Data==1) sqlvoter.DefaultDisplayAddressType.Data=1;
				else                                    sqlvoter.DefaultDisplayAddressType.Data=3;
				}
			SetAddressID_FromAddress1(sqlvoter.AddressDefaultDisplayId);
			}

		/// <summary>
		/// Sets the pointers for a new voter with two address slots, in three cases. When address 2
		/// is blank or equal, everything points at address 1, and the second form's registration,
		/// mailing and default-display boxes also count. When address 1 is blank, the roles go to
		/// address 2. When both are present and different, each role picks one address by checkbox
		/// precedence.
		/// </summary>
		public void CreateVoter_Addresses_Default_2or()
			{
			bool FlgSecondBlank = false;
			bool FlgSecondEqual = false;
			Is2ndBlank(ref FlgSecondBlank);
			Is2ndEqual(ref FlgSecondEqual);
			int IntAddressType = 0;
			// Nothing to point at when both addresses are blank. The non-short-circuit & evaluates
			// both flags, which are plain locals.
			if (FlgFirstAddressBlank & FlgSecondBlank) return;

			if (FlgSecondBlank | FlgSecondEqual)
				{
				if (CompactAddressQuestions.ctlFlag_MainHome.Checked) 
					{
					SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);
					}
				// Registration is set only when address 1 is not marked former, even if the box
				// came from the second form.
				if (CompactAddressQuestions.ctlFlag_Registration.Checked || CompactAddressQuestions.ctlFlagNA2_Registration.Checked)
					{
					// Registration is no good for Former Addresss
					if (!CompactAddressQuestions.ctlFlag_Former.Checked) SetAddressID_FromAddress1(sqlvoter.AddressRegistrationId);
					}
				if (CompactAddressQuestions.ctlFlag_MainWork.Checked) 
					{
					SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);
					}
				if (CompactAddressQuestions.ctlFlag_Mailing.Checked || CompactAddressQuestions.ctlFlagNA2_Mailing.Checked) 
					{
					SetAddressID_FromAddress1(sqlvoter.AddressMailingId);
					}
				// Default display follows either form's box, but the type is read from the first
				// form's address-type choice.
				if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked || CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked) 
					{
					// A choice other than 4 is stored as the display type directly. With 4, it
					// follows main home (1) or main work (3). With neither checked, the column is
					// left unchanged.
					IntAddressType = CompactAddressQuestions.ctlFlag_AddressType.GetId();
					if      (IntAddressType != 4) sqlvoter.DefaultDisplayAddressType.Data = IntAddressType;
					else
						{
						if      (CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data=1;
						else if (CompactAddressQuestions.ctlFlag_MainWork.Checked) sqlvoter.DefaultDisplayAddressType.Data=3;
						else
							{
							}
						}
					SetAddressID_FromAddress1(sqlvoter.AddressDefaultDisplayId);
					}
				// Returns so the two-address precedence below never runs when address 2 adds
				// nothing.
				return;
				}
			// Address 1 blank: every role checked on either form goes to address 2.
			if (FlgFirstAddressBlank)
				{
				if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked || CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked) 
					{
					// The type comes from the second form's choice. With 4 and no main box, a
					// non-empty last name gives 1 and an empty one gives 3.
					IntAddressType = CompactAddressQuestions.ctlFlagNA2_AddressType.GetId();
					if      (IntAddressType != 4) sqlvoter.DefaultDisplayAddressType.Data = IntAddressType;
					else
						{
						if      (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data=1;
						else if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) sqlvoter.DefaultDisplayAddressType.Data=3;
						else
							{ 
							if (sqlvoter.LastName.Text != "") sqlvoter.DefaultDisplayAddressType.Data=1;
							else                              sqlvoter.DefaultDisplayAddressType.Data=3;
							}
						}
					SetAddressID_FromAddress2(sqlvoter.AddressDefaultDisplayId);
					}
				if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked)
					{
					SetAddressID_FromAddress2(sqlvoter.AddressMainHomeId);
					}
				if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked || CompactAddressQuestions.ctlFlag_Registration.Checked)
					{
					SetAddressID_FromAddress2(sqlvoter.AddressRegistrationId);
					}
				if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) 
					{
					SetAddressID_FromAddress2(sqlvoter.AddressMainWorkId);
					}
				if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked ||
					CompactAddressQuestions.ctlFlag_Mailing.Checked) 
					{
					SetAddressID_FromAddress2(sqlvoter.AddressMailingId);
					}
				return;
				}

			// Both addresses are present and different. For default display, main home and
			// registration, the first form wins if checked, else the second. For main work and
			// mailing, the second form wins if checked, else the first.
			if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)
				{
				IntAddressType = CompactAddressQuestions.ctlFlag_AddressType.GetId();
				if      (IntAddressType != 4) sqlvoter.DefaultDisplayAddressType.Data = IntAddressType;
				else
					{
					if      (CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data=1;
					else if (CompactAddressQuestions.ctlFlag_MainWork.Checked) sqlvoter.DefaultDisplayAddressType.Data=3;
					else
						{
						}
					}
				SetAddressID_FromAddress1(sqlvoter.AddressDefaultDisplayId);
				}
			else if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked)
				{
                           IntAddressType = CompactAddressQuestions.ctlFlagNA2_AddressType.GetId();
				if      (IntAddressType != 4) sqlvoter.DefaultDisplayAddressType.Data = IntAddressType;
				else
					{
					if      (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data=1;
					else if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) sqlvoter.DefaultDisplayAddressType.Data=3;
					else
						{
						}
					}
				SetAddressID_FromAddress2(sqlvoter.AddressDefaultDisplayId);
				}

			if (CompactAddressQuestions.ctlFlag_MainHome.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);
				}
			else if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) 
				{
				SetAddressID_FromAddress2(sqlvoter.AddressMainHomeId);
				}
			else
				{
				}

			if (CompactAddressQuestions.ctlFlag_Registration.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressRegistrationId);
				}
			else if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked) 
				{
				SetAddressID_FromAddress2(sqlvoter.AddressRegistrationId);
				}
			else
				{
				}

			// Precedence is reversed here: a checked second-form main work box beats the first
			// form.
			if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) 
				{
				SetAddressID_FromAddress2(sqlvoter.AddressMainWorkId);
				}
			else if (CompactAddressQuestions.ctlFlag_MainWork.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);
				}
			else
				{
				}

			// Mailing also prefers address 2 when its box is checked, matching the hand-over of
			// Flag_Mailing in Create_VoterAddress_more1.
			if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked) 
				{
				SetAddressID_FromAddress2(sqlvoter.AddressMailingId);
				}
			else if (CompactAddressQuestions.ctlFlag_Mailing.Checked) 
				{
				SetAddressID_FromAddress1(sqlvoter.AddressMailingId);
				}
			else
				{
				}
			}

		/// <summary>
		/// Pads a ZIP code with leading zeros for US states whose codes start with 0. str1 is the
		/// ZIP, str2 the state code and str3 the nation. A null or blank str1 is returned
		/// unchanged. An empty nation, or one of the listed spellings of the United States compared
		/// in lower case, counts as US; any other nation leaves the value as it is.
		/// </summary>
		public		string FormatZipCode(string str1, string str2, string str3)
			{
			string result;
			string lc3; // downcase
			result = str1;
			lc3 = str3.ToLower();

			if (str1 == null || str1.Trim() == "") return str1;

			else
				{
				// Nation spellings are compared in lower case through lc3. State codes in the
				// switch are compared exactly, so "pr" is not padded.
				if (lc3 == "" || lc3 == "us" || lc3 == "u.s." || lc3 == "u.s" || lc3 == "usa" || lc3 == "u.s.a." || lc3 == "u.s.a" || lc3 == "united states" || lc3 == "unitedstates" || lc3 == "unitedstatesofamerica" || lc3 == "united states of america" || lc3 == "america")
					{
					switch (str2)
						{
						case "PR" :
						case "VI" :
							// For PR and VI: when both leading digits are non-zero, two zeros are
							// added, so "921" becomes "00921". When only the first digit is
							// non-zero, one zero is added, so "901" becomes "0901". A value that
							// starts with 0 is kept.
							if (str1[0] != '0' && str1[1] != '0')   
								{
								result = "00" + str1;
								}
							else if (str1[0] != '0')
								{
								result = "0" + str1;
								}
							else result = str1;
							break;
						case "NY" :
							// For NY: a first digit other than 1 or 0 gets two zeros, so "501"
							// becomes "00501". A "0" followed by a non-zero digit gets one zero,
							// so "0601" becomes "00601". Values starting with 1 or "00" are kept.
							if (str1[0] != '1' && str1[0] != '0')   
								{
								result = "00" + str1;
								}
							else if (str1[0] == '0' && str1[1] != '0')
								{
								result = "0" + str1;
								}
							else result = str1;
							break;
						case "MA" :
						case "RI" :
						case "NH" :
						case "VT" :
						case "ME" :
						case "CT" :
						case "NJ" :
							// For these New England states and NJ, one zero is added unless the
							// value already starts with 0, so "2108" becomes "02108".
							if (str1[0] != '0') result = "0" + str1;
							else result = str1;
							break;
						default :
							result = str1;
							break;
						}
					}
				}
			return result;
			}

		/// <summary>
		/// Must run before Create_Address with flgExists true and before any Update_* method. It
		/// rebuilds sqlvoteraddressUpdate and sqladdressUpdate, then loads this voter's existing
		/// link rows into them.
		/// </summary>
		public void GetTheTwoUpdateTables(ExtCore_SqlConn sqlconn)
			{
			GetTheTwoUpdateTables_New();
			sqlvoteraddressUpdate.LoadRowsForVoter(sqlconn, sqlvoter.ContactId.Data);
			}

		public void GetTheTwoUpdateTables_New()
			{
			// ---------------------- NEW 49677 --------------
			sqlvoteraddressUpdate      = new TrlCore_SqlTable_VoterAddress(context);
			// Join_Address returns the address table bound to this query. Its columns are selected
			// through sqlvoteraddressUpdate, so each loaded row carries both the link flags and
			// the address text.
			sqladdressUpdate           = sqlvoteraddressUpdate.Join_Address();
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.AddressId);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_DefaultDisplay);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_Former);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_Mailing);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_MainHome);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_MainWork);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_OtherHome);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_OtherWork);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_Registration);
			// ContactAddressId is selected because every SqlUpdate in this class uses it as the
			// row key.
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.ContactAddressId);
			sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.ContactId);
			// The address text columns are what IsAddressEqual compares in the address methods.
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.AddressId);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.NationCode);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.State);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.City);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Street);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Street2);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Street3);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.ZipCode);
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.StreetName);  // 65994
			sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.AddressTypeId);  // 79393

			// Optional address columns are selected only when the import maps the matching field.
			if (sqlvoterimport.NA_CART_oldMail             != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.MailCarrierRoute );
            if (sqlvoterimport.NA_CD                       != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.CD);
            if (sqlvoterimport.NA_CityCouncilDistrict      != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.CityCouncilDistrict);
            if (sqlvoterimport.NA_COA_oldMail              != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.COA);
            if (sqlvoterimport.NA_Commissioner_PoliceJuryDistrict != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Commissioner_PoliceJuryDistrict);
            if (sqlvoterimport.NA_County                   != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.County);
            if (sqlvoterimport.NA_CountyCode               != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.CountyCode);
            if (sqlvoterimport.NA_DPT_oldMail              != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.MailDeliveryPoint          );
            if (sqlvoterimport.NA_DSF_oldMail              != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.DSF          );
            if (sqlvoterimport.NA_FIPS                     != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.FIPS        );
            if (sqlvoterimport.NA_Hospital                 != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.HospitalDistrict      );
            if (sqlvoterimport.NA_Judicial_AppealsCourtDistrict != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_AppealsCourtDistrict    );
            if (sqlvoterimport.NA_Judicial_DistrictCourtDistrict != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_DistrictCourtDistrict );
            if (sqlvoterimport.NA_Judicial_JusticeofPeaceDistrict != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_JusticeofPeaceDistrict);
            if (sqlvoterimport.NA_Judicial_SupremeCourtDistrict != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_SupremeCourtDistrict);
            if (sqlvoterimport.NA_Latitude                 != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Latitude         );
            if (sqlvoterimport.NA_LD                       != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.LD               );
            if (sqlvoterimport.NA_Longitude                != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Longitude        );
            if (sqlvoterimport.NA_LOO_oldMail              != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.LOO            );
            if (sqlvoterimport.NA_LOT_oldMail              != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.LOT            );
            if (sqlvoterimport.NA_MCDName                  != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.McdName          );
            if (sqlvoterimport.NA_MCDstatecode             != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.StateMcdCode    );
            if (sqlvoterimport.NA_Park                     != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.ParkDistrict    );
            if (sqlvoterimport.NA_PrecinctCode             != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.PrecinctCode    );
            if (sqlvoterimport.NA_PrecinctName             != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.PrecinctName    );
            if (sqlvoterimport.NA_PublicServiceComm        != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.PublicServiceComm );
            if (sqlvoterimport.NA_SchoolDistrict           != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SchoolDistrict   );
            if (sqlvoterimport.NA_SchoolSubDistrict        != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SchoolSub_BoardDistrict    );
            if (sqlvoterimport.NA_SD                       != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SD               );
            if (sqlvoterimport.NA_SoilWater                != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SoilWaterDistrict);
            if (sqlvoterimport.NA_StateBoard_BESE                != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.StateBoard_BESE);
			if (sqlvoterimport.NA_VoterWardCode            != null) sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.VoterWardCode   );
			}

		/// <summary>
		/// Sets the flag to true only when every second-address import field, including the builder
		/// parts, is null or empty. It never sets false, so callers must start from false. A ZIP of
		/// exactly "0" also counts as empty.
		/// </summary>
		public void Is2ndBlank(ref bool FlgSecondBlank)
			{
			if (    ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_AddressTypeString) 
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldAptBuilder1)   
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreetBuilder3)  
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreetBuilder4) 
			     && (ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_OldZipCode)       || sqlvoterimport.NA2_OldZipCode.Text=="0")  
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_OldZip4)       
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldAptBuilder2)    
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_OldCity)           
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldCounty)         
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldCountyCode)     
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldCityStateZip)   
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldHouseNumBuilder1) 
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldHouseNumBuilder2) 
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldHouseNumBuilder3) 
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_OldState)          
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreet)         
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreet2)        
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreet3)        
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreetBuilder1) 
			     && ExtCore_DescString.IsNullorEmpty(context, sqlvoterimport.NA2_oldStreetBuilder2)
			   )
				FlgSecondBlank = true;
			}

		/// <summary>
		/// Sets the flag to true when the first and second import addresses match, ignoring case,
		/// on City, State, Street and ZipCode. Street2 is also compared when both Street2 columns
		/// are mapped. It compares raw import fields, not the formatted sqladdress values, leaves
		/// NationCode out, and never sets false.
		/// </summary>
		public void Is2ndEqual(ref bool flgSecondEqual)
			{
			if (sqlvoterimport.NA_Address2 != null && sqlvoterimport.NA2_oldStreet2 != null)
				{
				if (    ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_City, sqlvoterimport.NA2_OldCity)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_State, sqlvoterimport.NA2_OldState)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_Address, sqlvoterimport.NA2_oldStreet)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_Address2, sqlvoterimport.NA2_oldStreet2)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_ZipCode, sqlvoterimport.NA2_OldZipCode)
				   )
					{
					flgSecondEqual = true;
					}
			
				}
			else if (sqlvoterimport.NA_Address2 == null && sqlvoterimport.NA2_oldStreet2 == null)
				{
				// Neither Street2 column is mapped, so only the four shared fields are compared.
				if (    ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_City, sqlvoterimport.NA2_OldCity)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_State, sqlvoterimport.NA2_OldState)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_Address, sqlvoterimport.NA2_oldStreet)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_ZipCode, sqlvoterimport.NA2_OldZipCode)
				   ) flgSecondEqual = true;
				}
			else // one null and one not null
				{
				// When only one Street2 column is mapped, Street2 is left out, which gives the
				// same test as when neither is mapped.
				if (    ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_City, sqlvoterimport.NA2_OldCity)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_State, sqlvoterimport.NA2_OldState)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_Address, sqlvoterimport.NA2_oldStreet)
				     && ExtCore_DescString.IsEqualNotCaseSensitive(context, sqlvoterimport.NA_ZipCode, sqlvoterimport.NA2_OldZipCode)
				   ) flgSecondEqual = true;
				}
			}

		/// <summary>
		/// Switches the importer into bulk mode. It loads every address row into sqladdressCache,
		/// builds a sorted view for lookups, seeds LastAddressID from the current maximum id and
		/// sets table-level locking. It must run before Create_Address or Create_Address_2nd in
		/// bulk mode, because those dereference sqladdressCache.
		/// </summary>
		public void PrepareForBulkLoad()
			{
			sqladdressCache = new TrlCore_SqlTable_Address(context);
			// Only the id, the nation and the six key columns are loaded, which keeps the cache to
			// what lookup and reuse need.
			sqladdressCache.SelectColumn(sqladdressCache.AddressId);
			sqladdressCache.SelectColumn(sqladdressCache.NationCode);
			sqladdressCache.SelectColumn(sqladdressCache.State);
			sqladdressCache.SelectColumn(sqladdressCache.City);
			sqladdressCache.SelectColumn(sqladdressCache.Street);
			sqladdressCache.SelectColumn(sqladdressCache.Street2);
			sqladdressCache.SelectColumn(sqladdressCache.Street3);
			sqladdressCache.SelectColumn(sqladdressCache.ZipCode);
			// Loading every address row can take a while, so a progress bar is shown.
			sqladdressCache.ShowProgressBarDuringLoad = true;
			sqladdressCache.SqlLoad(null);

			// we use this to guard against the .SelectColumn method not getting the Columns in the sequence it was not our intention  75231
			string ColNames;
			// The sort list is built from the columns' grid names in the same order as the search
			// array e in the address methods: State, City, Street, Street2, Street3, ZipCode. When
			// UseQ is false, a fixed list of six names is used, in that same order.
			if (context.UseQ)
				{
				ColNames = sqladdressCache.State.GridColName + "," + 
		       	           sqladdressCache.City.GridColName + ",";
			    ColNames = ColNames + sqladdressCache.Street.GridColName + "," + 
		       	                      sqladdressCache.Street2.GridColName + "," +
		       	                      sqladdressCache.Street3.GridColName + "," +
		       	                      sqladdressCache.ZipCode.GridColName ;
				}
			else
				ColNames = "CL044706,CL044700,CL044707,CL044708,CL044701,CL044709";
			// Logs the chosen column list with its source location.
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " " + ColNames);
			// The second argument is the sort. DataView.Find requires a sort and matches its key
			// values against the sort columns in order.
			sqladdressCache.dataview    = sqladdressCache.CreateDataView("", ColNames);
				
			// Serving might be changed by parallel user
			LastAddressID = sqladdressCache.GetMax(null, sqladdressCache.AddressId);
			// Link rows written in bulk mode lock the whole table.
			sqlvoteraddress.LockAtTableLevel = true;   // 49237
			// Set last, once the cache and the id seed are ready, so the address methods only ever
			// see bulk mode with a usable cache.
			FlgBulkLoad = true;
			}

		/// <summary>
		/// Copies address 1's id into the given voter pointer column. The id is whatever
		/// Create_Address left, so this must be called after that step.
		/// </summary>
		public void SetAddressID_FromAddress1(ExtCore_DescInteger descintAddressID)
			{
			descintAddressID.Data = sqladdress.AddressId.Data;
			}

		/// <summary>
		/// Copies address 2's id into the given pointer column, after Create_Address_2nd has run.
		/// </summary>
		public void SetAddressID_FromAddress2(ExtCore_DescInteger descintAddressID)
			{
			descintAddressID.Data = sqladdress2.AddressId.Data;
			}

		/// <summary>
		/// Picks the two-address or single-address link update path for an existing voter.
		/// </summary>
		public void Update_VoterAddress(ExtCore_SqlConn sqlconn)
			{
			if (FlgSecondAddress) Update_VoterAddress_more1(sqlconn);
			else                  Update_VoterAddress_only1(sqlconn); 
			}

		/// <summary>
		/// Updates the link rows of an existing voter with two address slots. Address 1 is handled
		/// unless it is blank. Address 2 is handled only when it is neither blank nor equal to
		/// address 1.
		/// </summary>
		public void Update_VoterAddress_more1(ExtCore_SqlConn sqlconn)
			{
			bool FlgSecondBlank = false;
			bool FlgSecondEqual = false;

			Is2ndBlank(ref FlgSecondBlank);
			Is2ndEqual(ref FlgSecondEqual);

			// UPDATE Row for Address 1
			if (!FlgFirstAddressBlank) Update_VoterAddress_more1_Addr1(sqlconn, ref FlgSecondBlank, ref FlgSecondEqual);

			// UPDATE Row for Address 2 iff Addresses differ
			if (!FlgSecondBlank && !FlgSecondEqual) Update_VoterAddress_more1_Addr2(sqlconn, ref FlgSecondBlank, ref FlgSecondEqual);
			}

		/// <summary>
		/// A fresh link writer for each call. The choice between inserting a link and editing one
		/// in place rests on IntUpdateAddress1ID from Create_Address.
		/// </summary>
		public void Update_VoterAddress_more1_Addr1(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
			{
			sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
			sqlvoteraddress.SqlInitialize();
			if (IntUpdateAddress1ID == 0) VoterAddress_more1_Addr1_NewAddrforVoter(sqlconn, ref FlgSecondBlank, ref FlgSecondEqual);
			else                          VoterAddress_more1_Addr1_OldAddrforVoter(sqlconn, ref FlgSecondBlank, ref FlgSecondEqual);
			}

		/// <summary>
		/// Handles address 2 of an existing voter. With no matching link, it inserts one and takes
		/// the claimed roles away from the voter's other links. Otherwise it edits the matching
		/// link and adjusts the rest.
		/// </summary>
		public void Update_VoterAddress_more1_Addr2(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
			{
			sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
			sqlvoteraddress.SqlInitialize();
			// No existing link matches address 2, so a new link is inserted using the same flag
			// rules as Create_VoterAddress_more1.
			if (IntUpdateAddress2ID == 0)
				{
			int k1;

				sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
				sqlvoteraddress.AddressId.Data = sqladdress2.AddressId.Data;
				if      (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked  &&  FlgFirstAddressBlank)  sqlvoteraddress.Flag_DefaultDisplay.Data = CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked;
				else if (!CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)  sqlvoteraddress.Flag_DefaultDisplay.Data = CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked;
				else                                                               { }
				sqlvoteraddress.Flag_Former.Data          = CompactAddressQuestions.ctlFlagNA2_Former.Checked;
				sqlvoteraddress.Flag_Mailing.Data         = CompactAddressQuestions.ctlFlagNA2_Mailing.Checked;
				if      (CompactAddressQuestions.ctlFlag_MainHome.Checked   &&  FlgFirstAddressBlank)  sqlvoteraddress.Flag_MainHome.Data   = CompactAddressQuestions.ctlFlagNA2_MainHome.Checked;
				else if (!CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoteraddress.Flag_MainHome.Data   = CompactAddressQuestions.ctlFlagNA2_MainHome.Checked;
				else                                                               { }
				sqlvoteraddress.Flag_MainWork.Data        = CompactAddressQuestions.ctlFlagNA2_MainWork.Checked;
				sqlvoteraddress.Flag_OtherHome.Data       = CompactAddressQuestions.ctlFlagNA2_OtherHome.Checked;
				sqlvoteraddress.Flag_OtherWork.Data       = CompactAddressQuestions.ctlFlagNA2_OtherWork.Checked;
				if      (CompactAddressQuestions.ctlFlag_Registration.Checked  &&  FlgFirstAddressBlank)  sqlvoteraddress.Flag_Registration.Data = CompactAddressQuestions.ctlFlagNA2_Registration.Checked;
				else if (!CompactAddressQuestions.ctlFlag_Registration.Checked) sqlvoteraddress.Flag_Registration.Data = CompactAddressQuestions.ctlFlagNA2_Registration.Checked;
				else                                                               { }
				sqlvoteraddress.SqlInsert(sqlconn);

				// By De Morgan, this test means any of the second form's default display, mailing,
				// registration, main home or main work boxes is checked.
				if (!(   !CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && 
				         !CompactAddressQuestions.ctlFlagNA2_Mailing.Checked &&
				         !CompactAddressQuestions.ctlFlagNA2_Registration.Checked &&
				         !CompactAddressQuestions.ctlFlagNA2_MainHome.Checked
				       ) ||
				      CompactAddressQuestions.ctlFlagNA2_MainWork.Checked)
					{
					// Loops over the links loaded before this insert. A role claimed by the new
					// row is cleared on each old row that holds it. Main home and main work become
					// other home and other work instead of being dropped.
					for (k1 = 0; k1 < sqlvoteraddressUpdate.dtable.Rows.Count; k1++) 
				            {
				            bool ChangesMadeByApp = false;
				            sqlvoteraddressUpdate.GetData(k1);
				            if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data)
				                {
				                if      (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked  &&  FlgFirstAddressBlank)  sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				                else if (!CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)  sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				                else                                                               { }
		      	          }
				            if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) 	sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
				            if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) 	sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
				            if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
				                {
				                if      (CompactAddressQuestions.ctlFlag_MainHome.Checked  &&  FlgFirstAddressBlank)  
						    {
				                    sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
						    sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
						    }
				                else if (!CompactAddressQuestions.ctlFlag_MainHome.Checked)  
						    {
				                    sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
						    sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
						    }
				                else                                                               {}
		      	          }
				            if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data) 	
						    {
				              sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
				              sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
				              }
				            // Only rows where AssignIfDifferent reported a change are written
				            // back, keyed by ContactAddressId.
				            if (ChangesMadeByApp)
				              {
				              sqlvoteraddressUpdate.SetData();
				              sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
				              }
			            }
					}
				}
			else // if address of 2nd altered block
				{
			// Address 2 is already linked. The matching row is edited in place, and the other rows
			// lose roles as set out below.
			for (int k1 = 0; k1 < sqlvoteraddressUpdate.dtable.Rows.Count; k1++) 
				    {
				    bool ChangesMadeByApp = false;
				    sqlvoteraddressUpdate.GetData(k1);
				    // Identifies the link of this voter that points at the address found equal to
				    // address 2.
				    if (sqlvoteraddressUpdate.ContactId.Data == sqlvoter.ContactId.Data && sqlvoteraddressUpdate.AddressId.Data == IntUpdateAddress2ID)
					  {
					  // in other words - if the Address to be added is already here
					  // Could have been caused as a result of checking DEFAULT DISPLAY FLag right above.
					  if (CompactAddressQuestions.ctlFlagNA2_Former.Checked)
					  {
				          // Marking the address former strips all of its roles. Main home and main
				          // work are turned into other home and other work before being cleared,
				          // and default display, mailing and registration are cleared.
				          if (CompactAddressQuestions.ctlFlagNA2_Former.Checked)  sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_Former.Checked, ref ChangesMadeByApp);
					  if (sqlvoteraddressUpdate.Flag_MainHome.Data)                                   sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
					  if (sqlvoteraddressUpdate.Flag_MainWork.Data)                                   sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					  }
					  else
					      { 
				          //
				          // FORM VALUES FOR FORM 1 SHOULD PREVAIL
				          // EXCEPT IF THE INCOMING IS BLANK (FLGADDRESS1BLANK = 1)
				          // Then the Form 2 values are to be used.
				          //
				          if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked  &&  FlgFirstAddressBlank) sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked, ref ChangesMadeByApp);
				          else if (!CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked) sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked, ref ChangesMadeByApp);
				          else                                                              { }
				          // Main home, like default display above and registration below, follows
				          // the same precedence as on insert. The second form's value is applied,
				          // and may clear the flag, unless the first form claims the role for a
				          // present address 1.
				          if (CompactAddressQuestions.ctlFlag_MainHome.Checked      &&  FlgFirstAddressBlank) sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_MainHome.Checked, ref ChangesMadeByApp);
				          else if (!CompactAddressQuestions.ctlFlag_MainHome.Checked)       
						      { 
							  sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_MainHome.Checked, ref ChangesMadeByApp);
							  }
				          else                                                              { }
				          if (CompactAddressQuestions.ctlFlag_Registration.Checked  &&  FlgFirstAddressBlank) sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_Registration.Checked, ref ChangesMadeByApp);
				          else if (!CompactAddressQuestions.ctlFlag_Registration.Checked)   sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_Registration.Checked, ref ChangesMadeByApp);
				          else                                                              { }
				          // These five are assigned only when their box is checked, so here they
				          // can be set but never cleared. Former follows the first form's box.
				          if (CompactAddressQuestions.ctlFlag_Former.Checked)               sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Former.Checked, ref ChangesMadeByApp);
				          if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked)           sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_Mailing.Checked, ref ChangesMadeByApp);
				          if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked)          sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_MainWork.Checked, ref ChangesMadeByApp);
				          if (CompactAddressQuestions.ctlFlagNA2_OtherHome.Checked)         sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_OtherHome.Checked, ref ChangesMadeByApp);
				          if (CompactAddressQuestions.ctlFlagNA2_OtherWork.Checked)         sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(CompactAddressQuestions.ctlFlagNA2_OtherWork.Checked, ref ChangesMadeByApp);
						}

					if (ChangesMadeByApp)
							{
							sqlvoteraddressUpdate.SetData();
							sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
							}
					}
				    else
						{
				          // Other rows: entry is gated on the first form's boxes, while the flags
				          // cleared below follow the second form's boxes.
				          if (!(   !CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && 
				                   !CompactAddressQuestions.ctlFlag_Mailing.Checked &&
				                   !CompactAddressQuestions.ctlFlag_Registration.Checked &&
				                   !CompactAddressQuestions.ctlFlag_MainHome.Checked
				                 ) ||
				                CompactAddressQuestions.ctlFlag_MainWork.Checked)
					  	   {
					          if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) 
					              {
				                if      (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked  &&  FlgFirstAddressBlank)  sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				                else if (!CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)  sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				                else                                                        { }
	      				       }
					          if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data)	 sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					          if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					          if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
					              {
				                if      (CompactAddressQuestions.ctlFlag_MainHome.Checked  &&  FlgFirstAddressBlank)  
					                   {
				                	   sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
					                   sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
					                   }
				                else if (!CompactAddressQuestions.ctlFlag_MainHome.Checked)           
					                   {
					                   sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
					                   sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
						               }
				                else                                                              {}
	      				       }
					           if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
					               {
					               sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
					               sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
					               }
					  	   if (ChangesMadeByApp)
				                   {
				                   sqlvoteraddressUpdate.SetData();
				                   sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
				                   }
		      		       }
	                 }
	      		}
	        	}
			}

		/// <summary>
		/// Updates the single link of an existing voter. A blank address 1 changes nothing. With no
		/// equal link, one is inserted and the roles it claims are removed from the voter's other
		/// links. Otherwise the matching link is edited in place.
		/// </summary>
		public void Update_VoterAddress_only1(ExtCore_SqlConn sqlconn)
			{
			if (FlgFirstAddressBlank) return;   // 38285
			sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
			sqlvoteraddress.SqlInitialize();
			// put in Address
			if (IntUpdateAddress1ID == 0)
				{
				// No equal address is linked yet, so a link is inserted with the first form's
				// flags.
				sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
				sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
				sqlvoteraddress.Flag_DefaultDisplay.Data  = CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked;
				sqlvoteraddress.Flag_Former.Data          = CompactAddressQuestions.ctlFlag_Former.Checked;
				sqlvoteraddress.Flag_Mailing.Data         = CompactAddressQuestions.ctlFlag_Mailing.Checked;
				sqlvoteraddress.Flag_MainHome.Data        = CompactAddressQuestions.ctlFlag_MainHome.Checked;
				sqlvoteraddress.Flag_MainWork.Data        = CompactAddressQuestions.ctlFlag_MainWork.Checked;
				sqlvoteraddress.Flag_OtherHome.Data       = CompactAddressQuestions.ctlFlag_OtherHome.Checked;
				sqlvoteraddress.Flag_OtherWork.Data       = CompactAddressQuestions.ctlFlag_OtherWork.Checked;
				sqlvoteraddress.Flag_Registration.Data    = CompactAddressQuestions.ctlFlag_Registration.Checked;
				sqlvoteraddress.SqlInsert(sqlconn);

				// Equivalent to any of the first form's five role boxes being checked. With none
				// checked, the older links are left alone.
				if (!(   !CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && 
				         !CompactAddressQuestions.ctlFlag_Mailing.Checked &&
				         !CompactAddressQuestions.ctlFlag_Registration.Checked &&
				         !CompactAddressQuestions.ctlFlag_MainHome.Checked
				       ) ||
				      CompactAddressQuestions.ctlFlag_MainWork.Checked)
					{
					// Each older link that holds a role the new link claims loses it. Main home
					// and main work are demoted to other home and other work.
					for (int k1 = 0; k1 < sqlvoteraddressUpdate.dtable.Rows.Count; k1++) 
				            {
				            bool ChangesMadeByApp = false;
				            sqlvoteraddressUpdate.GetData(k1);
				            if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) 		sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				            if (CompactAddressQuestions.ctlFlag_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) 				sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
				            if (CompactAddressQuestions.ctlFlag_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) 		sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
				            if (CompactAddressQuestions.ctlFlag_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
				                {
				                sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
				                sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
				                }
				            if (CompactAddressQuestions.ctlFlag_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
				                {
				                sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
				                sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
				                }
				            if (ChangesMadeByApp)
				                {
				                sqlvoteraddressUpdate.SetData();
				                sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
				                }
	                		}
	              }
	              }
			else // if we did NOT just put the address in, there was a prior update Address ID
				 // we are going to update only (not add)
				{
				// The address is already linked. The matching row is edited, and every other row
				// loses the roles the first form claims.
				for (int k1 = 0; k1 < sqlvoteraddressUpdate.dtable.Rows.Count; k1++) 
				    {
				    bool ChangesMadeByApp = false;
				    sqlvoteraddressUpdate.GetData(k1);
		              if (sqlvoteraddressUpdate.ContactId.Data == sqlvoter.ContactId.Data && sqlvoteraddressUpdate.AddressId.Data == IntUpdateAddress1ID)
				        {
				        // in other words - if the Address to be added is already here
				        // Could have been caused as a result of checking DEFAULT DISPLAY FLag right above.
				          if (CompactAddressQuestions.ctlFlag_Former.Checked)
				          {
				          // Former strips every role from the matching link, moving main home and
				          // main work into the "other" flags first.
				          if (CompactAddressQuestions.ctlFlag_Former.Checked)  sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Former.Checked, ref ChangesMadeByApp);
				          if (sqlvoteraddressUpdate.Flag_MainHome.Data)                                   sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
				          if (sqlvoteraddressUpdate.Flag_MainWork.Data)                                   sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
				          sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
					  sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				          sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
				          sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
				          }
				          else
				              { // assigna if NOT former only
					      // Only checked boxes are applied, so this path adds roles to the
					      // existing link and never removes one.
					      if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)       sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_Former.Checked)               sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Former.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_Mailing.Checked)              sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Mailing.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_MainHome.Checked)             sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(CompactAddressQuestions.ctlFlag_MainHome.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_MainWork.Checked)             sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(CompactAddressQuestions.ctlFlag_MainWork.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_OtherHome.Checked)            sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(CompactAddressQuestions.ctlFlag_OtherHome.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_OtherWork.Checked)            sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(CompactAddressQuestions.ctlFlag_OtherWork.Checked, ref ChangesMadeByApp);
					      if (CompactAddressQuestions.ctlFlag_Registration.Checked)         sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Registration.Checked, ref ChangesMadeByApp);
					      }
				        if (ChangesMadeByApp)
				            {
				            sqlvoteraddressUpdate.SetData();
				            sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
				            }
		              }
				    else // contact id's dont match
					  {
				          // Same role removal as after an insert, applied to each link that is not
				          // the matched one.
				          if (!(   !CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && 
				                   !CompactAddressQuestions.ctlFlag_Mailing.Checked &&
				                   !CompactAddressQuestions.ctlFlag_Registration.Checked &&
				                   !CompactAddressQuestions.ctlFlag_MainHome.Checked
				                 ) ||
				                CompactAddressQuestions.ctlFlag_MainWork.Checked)
					  	   {
				                if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) 	sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				                if (CompactAddressQuestions.ctlFlag_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) 		sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
				                if (CompactAddressQuestions.ctlFlag_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) 	sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
				                if (CompactAddressQuestions.ctlFlag_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
				                    {
				                    sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
				                    sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
				                    }
				                if (CompactAddressQuestions.ctlFlag_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
				                    {
				                    sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
				                    sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
				                    }
				                }
				            if (ChangesMadeByApp)
				                {
				                sqlvoteraddressUpdate.SetData();
				                sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
				                }
		      		    }
	                }
	      		}
			}

		/// <summary>
		/// Picks the two-address or single-address pointer update for an existing voter.
		/// </summary>
		public void UpdateVoter_Addresses_Default()
			{
			if (FlgSecondAddress) UpdateVoter_Addresses_Default_2or();
			else                  UpdateVoter_Addresses_Default_1();
			}

		/// <summary>
		/// For an existing voter, points only the roles whose boxes are checked at address 1 and
		/// leaves the other pointers as stored. Default display also sets the display type.
		/// </summary>
		public void UpdateVoter_Addresses_Default_1()
			{
			// SETS Address Pointers INCASESENSITIVE Default, Main Home/Work, Registration or Mailing
			if (FlgFirstAddressBlank) return;
			if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)
				{
				// When main home and main work are both checked or both unchecked,
				// ContributorTypeId decides: 1 gives type 1, anything else gives 3. Otherwise the
				// checked one decides.
				if (CompactAddressQuestions.ctlFlag_MainHome.Checked == CompactAddressQuestions.ctlFlag_MainWork.Checked) 
					{
					if (sqlvoter.ContributorTypeId.Data == 1) sqlvoter.DefaultDisplayAddressType.AssignIfDifferent(1); 
					else                                   sqlvoter.DefaultDisplayAddressType.AssignIfDifferent(3);
					}
				else if (CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.AssignIfDifferent(1); else sqlvoter.DefaultDisplayAddressType.AssignIfDifferent(3);
				sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
				}
			if (CompactAddressQuestions.ctlFlag_MainHome.Checked) 
				{
				sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data);
				}
			if (CompactAddressQuestions.ctlFlag_Registration.Checked) 
				{
				sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
				}
			if (CompactAddressQuestions.ctlFlag_MainWork.Checked) 
				{
				sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data);
				}
			if (CompactAddressQuestions.ctlFlag_Mailing.Checked) 
				{
				sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
				}
			}

		/// <summary>
		/// Updates pointers for an existing voter with two address slots. It uses the same three
		/// cases as CreateVoter_Addresses_Default_2or, but only checked roles are moved, and roles
		/// nobody claims keep their stored pointer.
		/// </summary>
		public void UpdateVoter_Addresses_Default_2or()
			{
			bool FlgSecondBlank = false;
			bool FlgSecondEqual = false;
			Is2ndBlank(ref FlgSecondBlank);
			Is2ndEqual(ref FlgSecondEqual);
			// Both addresses blank means there is nothing to point at.
			if (FlgFirstAddressBlank & FlgSecondBlank) return;

			//
			//  FILL IN THE CV FLAGS
			//
			// Address 1 & 2  are EQUAL or 2 is BLANK
			if (FlgSecondBlank | FlgSecondEqual)
				{
				// Address 1 stands for both addresses. Every pointer goes to address 1, and
				// registration and mailing also accept the second form's box.
				if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked)
					{
					if (CompactAddressQuestions.ctlFlag_MainHome.Checked == CompactAddressQuestions.ctlFlag_MainWork.Checked) 
						{
						if (sqlvoter.ContributorTypeId.Data == 1) sqlvoter.DefaultDisplayAddressType.Data = 1; 
						else                                   sqlvoter.DefaultDisplayAddressType.Data = 3;
						}
					else if (CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data = 1; else sqlvoter.DefaultDisplayAddressType.Data = 3;
					sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlag_MainHome.Checked) 
					{
					sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlag_Registration.Checked) 
					{
					sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked) 
					{
					sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else
					{
					}
				if (CompactAddressQuestions.ctlFlag_MainWork.Checked) 
					{
					sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlag_Mailing.Checked) 
					{
					sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked) 
					{
					sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else
					{
					}
				}
			else if (FlgFirstAddressBlank)
		           //
		           //  ADDRESS 1 IS BLANK SO USE ADDRESS 2
		           //  SETS Address Pointers INCASESENSITIVE Default, Main Home, Main Work or Mailing presence flags To TRUE for Address 2.
		           //
				{
				// Address 1 is blank, so the second form's boxes move the pointers to address 2.
				if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked) 
					{
					// The display type follows the second form's main boxes, with the
					// ContributorTypeId fallback when both or neither are checked.
					if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked == CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) 
						{
						if (sqlvoter.ContributorTypeId.Data == 1) sqlvoter.DefaultDisplayAddressType.Data = 1; 
						else                                   sqlvoter.DefaultDisplayAddressType.Data = 3;
						}
					else if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data = 1; 
					else sqlvoter.DefaultDisplayAddressType.Data = 3;
					sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) 
					{
					sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked) 
					{
					sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) 
					{
					sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked) 
					{
					sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				}
			else
				{
				// Both addresses are present and different. Default display, main home and
				// registration prefer the first form's box and fall back to the second.
				if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked) 
					{
					if (CompactAddressQuestions.ctlFlag_MainHome.Checked == CompactAddressQuestions.ctlFlag_MainWork.Checked) 
						{
						if (sqlvoter.ContributorTypeId.Data == 1) sqlvoter.DefaultDisplayAddressType.Data = 1; 
						else                                   sqlvoter.DefaultDisplayAddressType.Data = 3;
						}
					else if (CompactAddressQuestions.ctlFlag_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data = 1; 
					else                                                    sqlvoter.DefaultDisplayAddressType.Data = 3;
					sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked) 
					{
					if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked == CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) 
						{
						if (sqlvoter.ContributorTypeId.Data == 1) sqlvoter.DefaultDisplayAddressType.Data = 1; 
						else                                   sqlvoter.DefaultDisplayAddressType.Data = 3;
						}
					else if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) sqlvoter.DefaultDisplayAddressType.Data = 1; else sqlvoter.DefaultDisplayAddressType.Data = 3;
					sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				else
					{
					}

				if (CompactAddressQuestions.ctlFlag_MainHome.Checked) 
					{
					sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked) 
					{
					sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				else
					{
					}

				if (CompactAddressQuestions.ctlFlag_Registration.Checked) 
					{
					sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked) 
					{
					sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				else
					{
					}

				// Main work and mailing prefer the second form's box here, the reverse of the
				// other roles.
				if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) 
					{
					sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlag_MainWork.Checked) 
					{
					sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else
					{
					}

				if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked) 
					{
					sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress2.AddressId.Data);
					}
				else if (CompactAddressQuestions.ctlFlag_Mailing.Checked) 
					{
					sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
					}
				else
					{
					}
				}
			}

		/// <summary>
		/// Inserts address 1's link for an existing voter who had no equal link. It hands mailing
		/// and main work over to address 2 as Create_VoterAddress_more1 does, then clears the
		/// claimed roles from the voter's older links.
		/// </summary>
		public void VoterAddress_more1_Addr1_NewAddrforVoter(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
			{
			sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
			sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
			sqlvoteraddress.Flag_DefaultDisplay.Data  = CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked;
			sqlvoteraddress.Flag_Former.Data          = CompactAddressQuestions.ctlFlag_Former.Checked;
			sqlvoteraddress.Flag_Mailing.Data         = CompactAddressQuestions.ctlFlag_Mailing.Checked;
			sqlvoteraddress.Flag_MainHome.Data        = CompactAddressQuestions.ctlFlag_MainHome.Checked;
			sqlvoteraddress.Flag_MainWork.Data        = CompactAddressQuestions.ctlFlag_MainWork.Checked;
			sqlvoteraddress.Flag_OtherHome.Data       = CompactAddressQuestions.ctlFlag_OtherHome.Checked;
			sqlvoteraddress.Flag_OtherWork.Data       = CompactAddressQuestions.ctlFlag_OtherWork.Checked;
			sqlvoteraddress.Flag_Registration.Data    = CompactAddressQuestions.ctlFlag_Registration.Checked;
			// When the second mailing box is checked, mailing leaves address 1 if address 2
			// differs and stays on it if address 2 is blank or equal.
			if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && !FlgSecondBlank)  sqlvoteraddress.Flag_Mailing.Data = false;
			if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && (FlgSecondBlank | FlgSecondEqual)) sqlvoteraddress.Flag_Mailing.Data = true;
			if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked && !FlgSecondBlank)  sqlvoteraddress.Flag_MainWork.Data = false;
			sqlvoteraddress.SqlInsert(sqlconn);

	      //
	      //  IF ANY FORM FLAGS ARE TRUE, AND WE HAD A VALID VOTER ADDRESS-2
	      //
			if (!(   !CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && 
			         !CompactAddressQuestions.ctlFlag_Mailing.Checked &&
			         !CompactAddressQuestions.ctlFlag_Registration.Checked &&
			         !CompactAddressQuestions.ctlFlag_MainHome.Checked
			       ) ||
			      CompactAddressQuestions.ctlFlag_MainWork.Checked)
				{
				// Runs over the links loaded before this insert. Each row writes back only if one
				// of its flags actually changed.
				for (int k1 = 0; k1 < sqlvoteraddressUpdate.dtable.Rows.Count; k1++) 
					    {
					    bool ChangesMadeByApp = false;
					    sqlvoteraddressUpdate.GetData(k1);
					    if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) 	    sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
					    // Mailing and registration are also cleared on old rows when only the
					    // second form claims them and address 2 is blank or equal, because address
					    // 2 then gets no row of its own.
					    if (CompactAddressQuestions.ctlFlag_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) 		    sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && (FlgSecondBlank | FlgSecondEqual))         sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else                                                                                                      { }
					    if (CompactAddressQuestions.ctlFlag_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) 	    sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked && (FlgSecondBlank | FlgSecondEqual))        sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else                                                                                                          { }
					    if (CompactAddressQuestions.ctlFlag_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
						{
						sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
						sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
						}
					    if (CompactAddressQuestions.ctlFlag_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
						{
						sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
						sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
						}
					    if (ChangesMadeByApp)
						{
						sqlvoteraddressUpdate.SetData();
						sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
						}
					}
	               }

          // IF NO FORM FLAGS ARE TRUE, AND WE HAD A VALID VOTER ADDRESS-2
					else if ((!(   !CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && 
					               !CompactAddressQuestions.ctlFlagNA2_Mailing.Checked &&
					               !CompactAddressQuestions.ctlFlagNA2_Registration.Checked &&
					               !CompactAddressQuestions.ctlFlagNA2_MainHome.Checked
					            ) ||
					            CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) & FlgSecondEqual)
						{
						// Reached when the first form claims no role, the second form does, and
						// the addresses are equal. It runs once, on the values currently held in
						// sqlvoteraddressUpdate's fields, instead of once per loaded row.
						bool ChangesMadeByApp = false;
						if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
						if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
						if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
						if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
						   {
						   sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
						   sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
						   }
						if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
						   {
						   sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
						   sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
						   }
						if (ChangesMadeByApp)
						   {
						   sqlvoteraddressUpdate.SetData();
						   sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
						   }
			 }
		else
		      {
			//
			//  JUST Address 1 or Address 2 IS SUPPLIED
			//  KEEP THE sqlvoteraddressUpdate
			//
			}

			}

		/// <summary>
		/// Address 1 is already linked to this voter through IntUpdateAddress1ID. Each loaded link
		/// is visited: the matching one is updated from the first form, and the others lose the
		/// roles the forms claim.
		/// </summary>
		public void VoterAddress_more1_Addr1_OldAddrforVoter(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
			{
			for (int ii = 0; ii < sqlvoteraddressUpdate.dtable.Rows.Count; ii++) 
			    {
			    bool  ChangesMadeByApp = false;
			    sqlvoteraddressUpdate.GetData(ii);
			    if (sqlvoteraddressUpdate.ContactId.Data == sqlvoter.ContactId.Data && sqlvoteraddressUpdate.AddressId.Data == IntUpdateAddress1ID)
				{
				// in other words - if the Address to be added is already here
				// Could have been caused as a result of checking DEFAULT DISPLAY FLag right above.
				if (CompactAddressQuestions.ctlFlag_Former.Checked)
					{
				        // Former strips every role from the matching link, demoting main home and
				        // main work to the "other" flags before clearing them.
				        if (CompactAddressQuestions.ctlFlag_Former.Checked)  sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Former.Checked, ref ChangesMadeByApp);
				        if (sqlvoteraddressUpdate.Flag_MainHome.Data)                                   sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
					sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
				        if (sqlvoteraddressUpdate.Flag_MainWork.Data)                                   sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
				        sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
					sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
				        sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
				        sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
				        }
				        else
				            { 
				            // Only checked boxes are applied, so roles are added to the matching
				            // link but never removed here.
				            if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked) sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_Former.Checked)          sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Former.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_Mailing.Checked)         sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Mailing.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_MainHome.Checked)        sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(CompactAddressQuestions.ctlFlag_MainHome.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_MainWork.Checked)        sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(CompactAddressQuestions.ctlFlag_MainWork.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_OtherHome.Checked)       sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(CompactAddressQuestions.ctlFlag_OtherHome.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_OtherWork.Checked)       sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(CompactAddressQuestions.ctlFlag_OtherWork.Checked, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlag_Registration.Checked)    sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(CompactAddressQuestions.ctlFlag_Registration.Checked, ref ChangesMadeByApp);
					    }
				    if (ChangesMadeByApp)
				        {
				        sqlvoteraddressUpdate.SetData();
				        sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
				        }
		              }
	              else // NOT (contact id matches and address id matches)
		              {
	                // Same as any of the first form's five role boxes being checked.
	                if (!(!CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked &&
					!CompactAddressQuestions.ctlFlag_Mailing.Checked        &&
					!CompactAddressQuestions.ctlFlag_Registration.Checked   &&
					!CompactAddressQuestions.ctlFlag_MainHome.Checked       ) ||	
					CompactAddressQuestions.ctlFlag_MainWork.Checked)
				  	    {
					    if (CompactAddressQuestions.ctlFlag_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) 	    sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
					    // Mailing and registration are cleared on other links also when only the
					    // second form claims them and address 2 is blank or equal, because address
					    // 1 then carries those roles.
					    if (CompactAddressQuestions.ctlFlag_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) 		    sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && (FlgSecondBlank | FlgSecondEqual))             sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else                                                                                                          { }
					    if (CompactAddressQuestions.ctlFlag_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) 	    sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked && (FlgSecondBlank | FlgSecondEqual))          sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					    else                                                                                                          { }
					    if (CompactAddressQuestions.ctlFlag_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
					       {
					       sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
					       sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
					       }
					    if (CompactAddressQuestions.ctlFlag_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
					       {
					       sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
					       sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
					       }
					    if (ChangesMadeByApp)
					       {
					       sqlvoteraddressUpdate.SetData();
					       sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
					       }
		      		     }
			        else if ((!(   !CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && 
			                       !CompactAddressQuestions.ctlFlagNA2_Mailing.Checked &&
			                       !CompactAddressQuestions.ctlFlagNA2_Registration.Checked &&
			                       !CompactAddressQuestions.ctlFlagNA2_MainHome.Checked
			                    ) ||
			                    CompactAddressQuestions.ctlFlagNA2_MainWork.Checked) & FlgSecondEqual)
				  	    {
					    // Reached when the first form claims no role, the second form does, and
					    // the addresses are equal. Those roles are removed from this other link.
					    if (CompactAddressQuestions.ctlFlagNA2_DefaultDisplay.Checked && sqlvoteraddressUpdate.Flag_DefaultDisplay.Data) sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlagNA2_Mailing.Checked && sqlvoteraddressUpdate.Flag_Mailing.Data) sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlagNA2_Registration.Checked && sqlvoteraddressUpdate.Flag_Registration.Data) sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref ChangesMadeByApp);
					    if (CompactAddressQuestions.ctlFlagNA2_MainHome.Checked && sqlvoteraddressUpdate.Flag_MainHome.Data)
					       {
					       sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref ChangesMadeByApp);
					       sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(true, ref ChangesMadeByApp);
					       }
					    if (CompactAddressQuestions.ctlFlagNA2_MainWork.Checked && sqlvoteraddressUpdate.Flag_MainWork.Data)
					       {
					       sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref ChangesMadeByApp);
					       sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(true, ref ChangesMadeByApp);
					       }
					    if (ChangesMadeByApp)
					       {
					       sqlvoteraddressUpdate.SetData();
					       sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
					       }
					    }
			         } //Else1
		          } //For
		        }
		}

	}
