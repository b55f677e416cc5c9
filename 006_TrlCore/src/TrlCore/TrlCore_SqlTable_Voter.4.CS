using System;
using ExtCore;

namespace TrlCore {
public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable {
	/* public - long hand */

	public ExtCore_ArrayList Household_DESCstreet2(int intKeyWalkListOrder) {
		ExtCore_ArrayList arrayliststreetgroup = new ExtCore_ArrayList(context);
		TrlCore_StreetGroup streetgroup;
		System.Data.DataView dataview;
		string strPrevCity = "";
		string strPrevPrecinctCode = "";
		string strPrevStreetName = "";
		string strOrderProspect =
		  sqladdressHome.City.SqlGridColName + ","
		  + sqladdressHome.PrecinctCode.SqlGridColName + ","
		  + sqladdressHome.StreetName.SqlGridColName + ","
		  + sqladdressHome.StreetNumber.SqlGridColName + ","
		  + sqladdressHome.StreetFraction.SqlGridColName + ","
		  + sqladdressHome.Street.SqlGridColName + ","
		  + sqladdressHome.Street2.SqlGridColName + " DESC";

		dataview = CreateDataView("", strOrderProspect);
		for (int intRow = 0; intRow < dataview.Count; intRow++) {
			GetDataThruView(dataview, intRow);
			if (!RowIncluded) {
				continue;
			}
			if (sqladdressHome.City.Text != strPrevCity
			  || sqladdressHome.PrecinctCode.Text != strPrevPrecinctCode
			  || sqladdressHome.StreetName.Text != strPrevStreetName) {
				streetgroup = new TrlCore_StreetGroup(context);
				streetgroup.County = sqladdressHome.County.Text;
				streetgroup.City = sqladdressHome.City.Text;
				strPrevCity = streetgroup.City;
				streetgroup.PrecinctCode = sqladdressHome.PrecinctCode.Text;
				strPrevPrecinctCode = streetgroup.PrecinctCode;
				if (sqladdressHome.PrecinctName.Selected)
					streetgroup.PrecinctName = sqladdressHome.PrecinctName.Text;
				else
					streetgroup.PrecinctName = "";
				streetgroup.StreetName = sqladdressHome.StreetName.Text;
				strPrevStreetName = streetgroup.StreetName;
				Household_StreetGroup(dataview, streetgroup, intRow, intKeyWalkListOrder, true);
				arrayliststreetgroup.Add(streetgroup);
			}
		}
		arrayliststreetgroup.Sort();
		return arrayliststreetgroup;
	}
	public ExtCore_ArrayList Household_DESCstreet2(bool flgEvenOddOrder) {
		if (flgEvenOddOrder)
			return Household_DESCstreet2(46671);
		return Household_DESCstreet2(46672);
	}
	/* public */
	public ExtCore_ArrayList Household_GetStreetGroups(int intKeyWalkListOrder
	  ,						bool flgBreakOnPrecinct) {
		ExtCore_ArrayList arrayliststreetgroup = new ExtCore_ArrayList(context);
		TrlCore_StreetGroup streetgroup;
		System.Data.DataView dataview;
		string strPrevCity = "";
		string strPrevPrecinctCode = "";
		string strPrevStreetName = "";
		string strOrderProspect;

		if (flgBreakOnPrecinct)
			strOrderProspect =
			  sqladdressHome.City.SqlGridColName + ","
			  + sqladdressHome.PrecinctCode.SqlGridColName + ","
			  + sqladdressHome.StreetName.SqlGridColName + ","
			  + sqladdressHome.StreetNumber.SqlGridColName + ","
			  + sqladdressHome.StreetFraction.SqlGridColName + ","
			  + sqladdressHome.Street.SqlGridColName + ","
			  + sqladdressHome.Street2.SqlGridColName;
		else
			strOrderProspect =
			  sqladdressHome.City.SqlGridColName + ","
			  + sqladdressHome.StreetName.SqlGridColName + ","
			  + sqladdressHome.StreetNumber.SqlGridColName + ","
			  + sqladdressHome.StreetFraction.SqlGridColName + ","
			  + sqladdressHome.Street.SqlGridColName + ","
			  + sqladdressHome.Street2.SqlGridColName;

		dataview = CreateDataView("", strOrderProspect);
		for (int intRow = 0; intRow < dataview.Count; intRow++) {
			GetDataThruView(dataview, intRow);
			if (!RowIncluded) {
				continue;
			}
			bool flgBreak = false;
			if (String.Compare(sqladdressHome.City.Text, strPrevCity, true) != 0)
				flgBreak = true;
			if (String.Compare(sqladdressHome.StreetName.Text, strPrevStreetName, true) != 0)
				flgBreak = true;
			if (flgBreakOnPrecinct && sqladdressHome.PrecinctCode.Text != ""
			  && String.Compare(sqladdressHome.PrecinctCode.Text, strPrevPrecinctCode, true) != 0)
				flgBreak = true;
			if (flgBreak) {
				streetgroup = new TrlCore_StreetGroup(context);
				streetgroup.County = sqladdressHome.County.Text;
				streetgroup.City = sqladdressHome.City.Text;
				strPrevCity = streetgroup.City;
				if (flgBreakOnPrecinct) {
					streetgroup.PrecinctCode = sqladdressHome.PrecinctCode.Text;
					strPrevPrecinctCode = streetgroup.PrecinctCode;
					if (sqladdressHome.PrecinctName.Selected)
						streetgroup.PrecinctName = sqladdressHome.PrecinctName.Text;
					else
						streetgroup.PrecinctName = "";
				}
				streetgroup.StreetName = sqladdressHome.StreetName.Text;
				strPrevStreetName = streetgroup.StreetName;
				Household_StreetGroup(dataview, streetgroup, intRow, intKeyWalkListOrder, flgBreakOnPrecinct);
				arrayliststreetgroup.Add(streetgroup);
			}
		}
		arrayliststreetgroup.Sort();
		return arrayliststreetgroup;

	}
	public ExtCore_ArrayList Household_GetStreetGroups(bool flgEvenOddOrder
	  ,					bool flgBreakOnPrecinct) {
		if (flgEvenOddOrder)
			return Household_GetStreetGroups(46671, flgBreakOnPrecinct);
		return Household_GetStreetGroups(46672, flgBreakOnPrecinct);
	}
	/* public - long hand */

	public void Household_StreetGroup(System.Data.DataView dataview
	  , TrlCore_StreetGroup streetgroup, int intRow, int intKeyWalkListOrder
	  , bool flgBreakOnPrecinct) {
		TrlCore_HouseholdGroup householdgroup;
		string strPrevStreet, strPrevStreet2;
		int intRowFirst;
		int intStreetNumberEvenOdd;

		intRowFirst = intRow;
		strPrevStreet = "";
		strPrevStreet2 = "";

		streetgroup.Households = new ExtCore_ArrayList(context);

		if (intKeyWalkListOrder == 46672) {
			/* buid household groups */
			for (; intRow < dataview.Count; intRow++) {
				GetDataThruView(dataview, intRow);
				if (!this.RowIncluded)
					continue;
				if (flgBreakOnPrecinct
				  && String.Compare(sqladdressHome.PrecinctCode.Text, streetgroup.PrecinctCode, true) != 0
				  || String.Compare(sqladdressHome.City.Text, streetgroup.City, true) != 0
				  || String.Compare(sqladdressHome.StreetName.Text, streetgroup.StreetName, true) != 0)
					break;
				if (String.Compare(sqladdressHome.Street.Text, strPrevStreet, true) == 0
				  && String.Compare(sqladdressHome.Street2.Text, strPrevStreet2, true) == 0)
					continue;
				strPrevStreet = sqladdressHome.Street.Text;
				strPrevStreet2 = sqladdressHome.Street2.Text;
				householdgroup = new TrlCore_HouseholdGroup(context);
				householdgroup.Street = strPrevStreet;
				householdgroup.Street2 = strPrevStreet2;
				if (context.global.Developer) {
					householdgroup.AddressID = sqladdressHome.AddressId.Data;
 				}
				else if (sqladdressHome.AddressId.Selected) {
					householdgroup.AddressID = sqladdressHome.AddressId.Data;
 				}
				Household_Voter(dataview, streetgroup, householdgroup, intRow
				  , flgBreakOnPrecinct);
				streetgroup.Households.Add(householdgroup);
			}
			/* done */
			return;
 		}

		/* even - buid household groups */
		for (; intRow < dataview.Count; intRow++) {
			GetDataThruView(dataview, intRow);
			if (!this.RowIncluded)
				continue;
			if (flgBreakOnPrecinct
			  && String.Compare(sqladdressHome.PrecinctCode.Text, streetgroup.PrecinctCode, true) != 0
			  || String.Compare(sqladdressHome.City.Text, streetgroup.City, true) != 0
			  || String.Compare(sqladdressHome.StreetName.Text, streetgroup.StreetName, true) != 0)
				break;
			if (String.Compare(sqladdressHome.Street.Text, strPrevStreet, true) == 0
			  && String.Compare(sqladdressHome.Street2.Text, strPrevStreet2, true) == 0)
				continue;
			strPrevStreet = sqladdressHome.Street.Text;
			strPrevStreet2 = sqladdressHome.Street2.Text;
			if (GetStreetNumberEvenOddStatus(out intStreetNumberEvenOdd)
			  == 1)
				continue;
			householdgroup = new TrlCore_HouseholdGroup(context);
			householdgroup.Street = strPrevStreet;
			householdgroup.Street2 = strPrevStreet2;
			householdgroup.OddHouseNumber = false;
			if (context.global.Developer) {
				householdgroup.AddressID = sqladdressHome.AddressId.Data;
			}
			else if (sqladdressHome.AddressId.Selected) {
				householdgroup.AddressID = sqladdressHome.AddressId.Data;
			}
			Household_Voter(dataview, streetgroup, householdgroup, intRow
			  , flgBreakOnPrecinct);
			streetgroup.Households.Add(householdgroup);
		}
		intRow = intRowFirst;
		strPrevStreet = "";
		strPrevStreet2 = "";
		/* odd - build arrays of household groups */
		ExtCore_ArrayList arrayoddhouseholdgroup = new ExtCore_ArrayList(context);
		for (; intRow < dataview.Count; intRow++) {
			GetDataThruView(dataview, intRow);
			if (!this.RowIncluded)
				continue;
			if (flgBreakOnPrecinct
			  && String.Compare(sqladdressHome.PrecinctCode.Text, streetgroup.PrecinctCode, true) != 0
			  || String.Compare(sqladdressHome.City.Text, streetgroup.City, true) != 0
			  || String.Compare(sqladdressHome.StreetName.Text, streetgroup.StreetName, true) != 0)
				break;
			if (String.Compare(sqladdressHome.Street.Text, strPrevStreet, true) == 0
			  && String.Compare(sqladdressHome.Street2.Text, strPrevStreet2, true) == 0)
				continue;
			strPrevStreet = sqladdressHome.Street.Text;
			strPrevStreet2 = sqladdressHome.Street2.Text;
			if (GetStreetNumberEvenOddStatus(out intStreetNumberEvenOdd)
			  != 1)
				continue;
			householdgroup = new TrlCore_HouseholdGroup(context);
			householdgroup.Street = strPrevStreet;
			householdgroup.Street2 = strPrevStreet2;
			householdgroup.OddHouseNumber = true;
			if (context.global.Developer) {
				householdgroup.AddressID = sqladdressHome.AddressId.Data;
			}
			else if (sqladdressHome.AddressId.Selected) {
				householdgroup.AddressID = sqladdressHome.AddressId.Data;
			}			   
			Household_Voter(dataview, streetgroup, householdgroup, intRow
			  , flgBreakOnPrecinct);
			arrayoddhouseholdgroup.Add(householdgroup);
		}
		int i;
		/* odd - copy in arrays of household groups */
		if (intKeyWalkListOrder == 46671) {
			for (i = arrayoddhouseholdgroup.Count - 1; i >= 0; i--)
				streetgroup.Households.Add(arrayoddhouseholdgroup[i]);
			/* done */
			return;
		}
		for (i = 0; i < arrayoddhouseholdgroup.Count; i++)
			streetgroup.Households.Add(arrayoddhouseholdgroup[i]);
	}
	/* public */
	public void Household_Voter(System.Data.DataView dataview
	  , TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup
	  , int intRow, bool flgBreakOnPrecinct) {

		householdgroup.Voters = new ExtCore_ArrayList(context);
		for (; intRow < dataview.Count; intRow++) {
			GetDataThruView(dataview, intRow);
			if (!RowIncluded)
				continue;
			if (flgBreakOnPrecinct
			  && String.Compare(sqladdressHome.PrecinctCode.Text, streetgroup.PrecinctCode, true) != 0
			  || String.Compare(sqladdressHome.City.Text, streetgroup.City, true) != 0
			  || String.Compare(sqladdressHome.StreetName.Text, streetgroup.StreetName, true) != 0
			  || String.Compare(sqladdressHome.Street.Text, householdgroup.Street, true) != 0
			  || String.Compare(sqladdressHome.Street2.Text, householdgroup.Street2, true) != 0)
				break;
			householdgroup.Voters.Add(drow);
		}
	}
	/* public */
	public int Imp_ReadByEmail(ExtCore_SqlConn sqlconn
	  , string strEmailAddress) {
		if (strEmailAddress.Trim() == "")
			return 1;
		AltWhere(EmailAddress, "="
		  , strEmailAddress.Trim());
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByEmployeeID(ExtCore_SqlConn sqlconn, string strId) {
		if (strId.Trim() == "")
			return 1;
		AltWhere(EmployeeId, "="
		  , strId.Trim());
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByFirstLastNameCityStreet(ExtCore_SqlConn sqlconn,
	  string strLastName, string strFirstName, string strCity, string strStreet) {
		return Imp_ReadByFirstLastNameCityStreet(sqlconn, strLastName, null
		  , strFirstName, strCity, strStreet, DateTime.MinValue);
	}
	/* public */
	public int Imp_ReadByFirstLastNameCityStreet(ExtCore_SqlConn sqlconn,
	  string strLastName, string strMiddleName, string strFirstName
	  , string strCity, string strStreet) {
		return Imp_ReadByFirstLastNameCityStreet(sqlconn, strLastName, strMiddleName
		  , strFirstName, strCity, strStreet, DateTime.MinValue);
	}
	/* public */
	public int Imp_ReadByFirstLastNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strLastName, string strFirstName, string strCity, string strStreet
	  , bool flgValue) {
		return Imp_ReadByFirstLastNameCityStreet(sqlconn, strLastName
		  , null, strFirstName, strCity, strStreet, DateTime.MinValue, flgValue);
	}
	/* public */
	public int Imp_ReadByFirstLastNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strLastName, string strMiddleName, string strFirstName
	  , string strCity, string strStreet, bool flgValue) {
		return Imp_ReadByFirstLastNameCityStreet(sqlconn, strLastName
		  , strMiddleName, strFirstName, strCity, strStreet, DateTime.MinValue, flgValue);
	}
	/* public */
	public int Imp_ReadByFirstLastNameCityStreet(ExtCore_SqlConn sqlconn,
	  string strLastName, string strMiddleName,
	  string strFirstName, string strCity, string strStreet,
	  DateTime datetimeBirth)

	{
		strWhere = "";
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		if (strCity != null)
			AltWhereAnd(sqladdressHome.City, "="
			  , strCity);
		if (strStreet != null)
			AltWhereAnd(sqladdressHome.Street, "="
			  , strStreet);
		if (strMiddleName != null)
			AltWhereAnd(MiddleName, "="
			  , strMiddleName);
		if (datetimeBirth != DateTime.MinValue)
			AltWhereAnd(BirthDate, "="
			  , datetimeBirth);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByFirstLastNameCityStreet(ExtCore_SqlConn sqlconn,
	  string strLastName, string strMiddleName,
	  string strFirstName, string strCity, string strStreet,
	  DateTime datetimeBirth, bool flgValue)

	{
		strWhere = " (DIFFERENCE(" + FirstName.SqlColName
		  + "," + ExtCore_String.GetLiteral(context, strFirstName) + ") >= 3 )"
		  + " AND " + LastName.SqlColName + "="
		  + ExtCore_String.GetLiteral(context, strLastName)
		  + " AND " + sqladdressHome.City.SqlColName + "="
		  + ExtCore_String.GetLiteral(context, strCity)
		  + " AND " + sqladdressHome.Street.SqlColName + "="
		  + ExtCore_String.GetLiteral(context, strStreet);
		if (strMiddleName != null)
			strWhere
			  = strWhere + " AND " + MiddleName.SqlColName + "="
			  + ExtCore_String.GetLiteral(context, strMiddleName);
		if (datetimeBirth != DateTime.MinValue)
			strWhere
			  = strWhere + " AND " + BirthDate.SqlColName + "="
			  + WrapDate(datetimeBirth);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByFirstNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strFirstName, string strCity, string strStreet) {
		return Imp_ReadByFirstNameCityStreet(sqlconn
		  , null, strFirstName, strCity, strStreet, DateTime.MinValue);
	}
	/* public */
	public int Imp_ReadByFirstNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strMiddleName, string strFirstName, string strCity, string strStreet) {
		return Imp_ReadByFirstNameCityStreet(sqlconn, strMiddleName
		  , strFirstName, strCity, strStreet, DateTime.MinValue);
	}
	/* public */
	public int Imp_ReadByFirstNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strFirstName, string strCity, string strStreet, bool flgValue) {
		return Imp_ReadByFirstNameCityStreet(sqlconn
		  , null, strFirstName, strCity, strStreet, DateTime.MinValue, flgValue);
	}
	/* public */
	public int Imp_ReadByFirstNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strMiddleName, string strFirstName, string strCity, string strStreet
	  , bool flgValue) {
		return Imp_ReadByFirstNameCityStreet(sqlconn, strMiddleName
		  , strFirstName, strCity, strStreet, DateTime.MinValue, flgValue);
	}
	/* public */
	public int Imp_ReadByFirstNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strMiddleName, string strFirstName, string strCity, string strStreet
	  , DateTime datetimeBirth) {
		AltWhere(FirstName, "=", strFirstName);
		if (strMiddleName != null)
			AltWhereAnd(MiddleName, "=", strMiddleName);
		AltWhereAnd(sqladdressHome.City, "=", strCity);
		AltWhereAnd(sqladdressHome.Street, "=", strStreet);
		if (datetimeBirth != DateTime.MinValue)
			AltWhereAnd(BirthDate, "=", datetimeBirth);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByFirstNameCityStreet(ExtCore_SqlConn sqlconn
	  , string strMiddleName, string strFirstName, string strCity, string strStreet
	  , DateTime datetimeBirth, bool flgValue) {
		strWhere = " (DIFFERENCE(" + FirstName.SqlColName + ","
		  + ExtCore_String.GetLiteral(context, strFirstName) + ") >= 3 )"
		  + " AND " + sqladdressHome.City.SqlColName + "="
		  + ExtCore_String.GetLiteral(context, strCity)
		  + " AND " + sqladdressHome.Street.SqlColName + "="
		  + ExtCore_String.GetLiteral(context, strStreet);
		if (strMiddleName != null)
			strWhere
			  = strWhere + " AND " + MiddleName.SqlColName + "="
			  + ExtCore_String.GetLiteral(context, strMiddleName);
		if (datetimeBirth != DateTime.MinValue)
			strWhere
			  = strWhere + " AND " + BirthDate.SqlColName + "="
			  + WrapDate(datetimeBirth);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByLastCityAddress(ExtCore_SqlConn sqlconn
	  , string strLastName, string strCity, string strStreet) {
		AltWhere(LastName, "=", strLastName);
		AltWhereAnd(sqladdressHome.City, "=", strCity);
		AltWhereAnd(sqladdressHome.Street, "=", strStreet);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */ 
	public int Imp_ReadByName(ExtCore_SqlConn sqlconn
	  , string strLastName, string strFirstName) {
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByName(ExtCore_SqlConn sqlconn
	  , string strLastName, string strMiddleName, string strFirstName) {
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(MiddleName, "="
		  , strMiddleName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByNameCity(ExtCore_SqlConn sqlconn
	  , string strLastName, string strFirstName, string strCity) {
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		if (strCity != null)
			AltWhereAnd(sqladdressHome.City, "="
			  , strCity);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByNameCity(ExtCore_SqlConn sqlconn
	  , string strLastName, string strMiddleName, string strFirstName
	  , string strCity) {
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		AltWhereAnd(MiddleName, "="
		  , strMiddleName);
		if (strCity != null)
			AltWhereAnd(sqladdressHome.City, "="
			  , strCity);
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByNameCityStreetSOS(ExtCore_SqlConn sqlconn,
	  string strLastName, string strFirstName, string strCity, string strStreet,
	  string strStreet2, string strSOSnumber) {
		if (strSOSnumber.Trim() == "")
			return Imp_ReadByFirstLastNameCityStreet(sqlconn
			  , strLastName, strFirstName, strCity, strStreet, strStreet2);
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		AltWhereAnd(sqladdressHome.City, "="
		  , strCity);
		AltWhereAnd(sqladdressHome.Street, "="
		  , strStreet);
		AltWhereAnd(sqladdressHome.Street2, "="
		  , strStreet2);
		AltWhereAnd(VoterNumber, "="
		  , strSOSnumber);
		WhereAnd(VoterNumber, "<>", "");
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* public */
	public int Imp_ReadByNameCityStreetSOS(ExtCore_SqlConn sqlconn,
	  string strLastName, string strFirstName, string strCity, string strStreet,
	  string strSOSnumber) {
		if (strSOSnumber.Trim() == "")
			return Imp_ReadByFirstLastNameCityStreet(sqlconn
			  , strLastName, strFirstName, strCity, strStreet);
		AltWhere(LastName, "="
		  , strLastName);
		AltWhereAnd(FirstName, "="
		  , strFirstName);
		AltWhereAnd(sqladdressHome.City, "="
		  , strCity);
		AltWhereAnd(sqladdressHome.Street, "="
		  , strStreet);
		AltWhereAnd(VoterNumber, "="
		  , strSOSnumber);
		WhereAnd(VoterNumber, "<>", "");
		WhereAndNull(DeleteDate);
		return SqlRead(sqlconn);
	}
	/* utility */
	public static string InferSex(TrlCore_Context context
	  , string strFirstName, string strMiddleName) {
		string strSex = "";
		string strFirst = InferSex_Detail(context, strFirstName);
		if (strMiddleName == "")
			return strFirst;
		switch (strFirst) {
			case "M":
				switch (InferSex_Detail(context, strMiddleName)) {
					case "M":
					case "":
						strSex = "M"; break;
					case "F":
						strSex = ""; break;
					default:
						throw new ExtCore_Exception("program error"
						  , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", "InferSex"
						  , 4443);
				}break;
			case "F":
				string strMid = strMiddleName.ToLower();
				if (strMid == "lee" || strMid == "lynn") {
					strSex = "F"; break;
				}
				switch (InferSex_Detail(context, strMiddleName)) {
					case "F":
					case "":
						strSex = "F"; break;
					case "M":
						strSex = ""; break;
					default:
						throw new ExtCore_Exception("program error"
						  , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", "InferSex"
						  , 4470); 
				} break;
			default:
				strSex = InferSex_Detail(context, strMiddleName); break;
		}
		return strSex;
	}
	/* utility */
	public static string InferSex_Detail(TrlCore_Context context, string strName) {
		TrlCore_SqlTable_FirstName sqlfirstname = context.global.sqlfirstname;
		if (sqlfirstname.GetDataThruView_Key(strName) != 0)
			return "";
		if (sqlfirstname.CensusFrequencyAsMale.Data == 0) {
			if (sqlfirstname.CensusFrequencyAsFemale.Data == 0)
				return "";
			return "F";
		}
		if (sqlfirstname.CensusFrequencyAsFemale.Data == 0)
			return "M";
		if (sqlfirstname.CensusFrequencyAsMale.Data
		  > sqlfirstname.CensusFrequencyAsFemale.Data)
			return "M";
		return "F";
	}
	/* utility */

	public static bool IsGenericStreetType(TrlCore_Context context, string strValue) {
		switch (strValue) {
			case "Ave":
			case "Cir":
			case "Ext":
			case "Hwy":
			case "Spg":
			case "Ter":
			case "Trl":
			case "Blvd":
			case "Pkwy":
			case "Spgs":
			case "Ct":
			case "Dr":
			case "Ln":
			case "Pl":
			case "Rd":
			case "St":
				return true;
		}
		return false;
	}
	/* PUBLIC - UTILITY */
	public bool IsIndividual() {
		if (ContributorTypeId.Data == 1 || ContributorTypeId.Data == 6)
			return true;
		return false;
	}
	/* sql - join */
	[AutoUpdate]
	[JoinInner]
	[JoinIdentity("Voter_Organization")]
	[JoinTableReference("sqlorg")]
	[JoinLinkage("ContactId", "VoterId")]
	public TrlCore_SqlTable_Organization Join_Organization() {
		if (sqlorg != null)
			throw new ExtCore_Exception("redundant join request"
			  , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", "Join_Organization"
			  , 4559); 
		sqlorg = new TrlCore_SqlTable_Organization(context);
		Join(47112
		  , sqlorg, ContactId, sqlorg.VoterId);
		return sqlorg;
	}
	/* sql - joinouter */
	[JoinInner]
	[JoinIdentity("Voter_AriMaster")]
	[JoinTableReference("sqlarimaster")]
	[JoinLinkage("ImportReferenceKey", "ImportRecordId")]
	public TrlCore_SqlTable_AriMaster JoinOuter_AriMaster() {
		if (sqlarimaster != null)
			throw new ExtCore_Exception("redundant join request"
			  , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", "JoinOuter_AriMaster"
			  , 4575);
		sqlarimaster = new TrlCore_SqlTable_AriMaster(context);
		JoinOuter(47111
		  , sqlarimaster, ImportReferenceKey, sqlarimaster.ImportRecordId);
		return sqlarimaster;
	}
}
}
