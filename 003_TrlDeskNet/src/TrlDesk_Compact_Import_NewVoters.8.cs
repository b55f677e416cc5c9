/*
 * Matches one imported voter row against existing voter records and normalizes the row's address
 * fields first. Each Find_RC_* method checks which import columns are mapped on sqlvoterimport (a
 * non-null descriptor means the column exists) and picks one sqlvoter lookup, returning an int
 * code; 0 counts as a match, since fallbacks run only when a lookup returns non-zero.
 * FindDescriptors splits one comma-delimited line and writes each value, by column position, into
 * the descriptor whose display name matches, using FindDescriptors_Set for the typed assignment.
 * Fix_Find_Address rebuilds city, state, zip, street, house number and apartment descriptors from
 * the builder columns and tidies their spacing and case. StrDefaultCountyValue is shared across
 * calls, so a county code entered once is reused for later rows.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{
		/// <summary>
		/// Matches by name, or by e-mail when no name is present. RC starts at 1 so every path that
		/// makes no lookup reports no match.
		/// </summary>
		public int Find_RC_Low(
			ExtCore_SqlConn		sqlconn)
		{
			int
				RC = 1;

			// A mapped middle-name column selects the three-part name lookups; without one, the
			// else branch uses only last and first name.
			if (sqlvoterimport.MiddleName			!= null)
			{
				// When all three name parts are blank and an e-mail column exists, e-mail replaces
				// the name as the key.
				if (
					
					sqlvoterimport.LastName.Text		.Trim() == "" &&
					sqlvoterimport.MiddleName.Text		.Trim() == "" &&
					sqlvoterimport.FirstName.Text		.Trim() == "" &&
					sqlvoterimport.EMail				!= null
					)
				{
					// A blank e-mail returns 1 without querying, so an empty row never matches.
					if (sqlvoterimport.EMail.Text.Trim() == "")
						RC = 1;
					else
						RC = sqlvoter.Imp_ReadByEmail(
						sqlconn,
						sqlvoterimport.EMail.Text);
				}
				else
				{
					RC = sqlvoter.Imp_ReadByName(
						sqlconn,
						sqlvoterimport.LastName.Text,
						sqlvoterimport.MiddleName.Text,
						sqlvoterimport.FirstName.Text);

					// A failed three-part name lookup is retried by e-mail only when last and
					// first name are blank; the middle name is not checked here.
					if (RC != 0)
					{

						if (
							
							sqlvoterimport.LastName.Text.Trim() == "" &&
							sqlvoterimport.FirstName.Text .Trim() == "" &&
							sqlvoterimport.EMail				  != null
							)
						{
							if (sqlvoterimport.EMail.Text.Trim() == "")
								RC = 1;
							else
								RC = sqlvoter.Imp_ReadByEmail(
									sqlconn,
									sqlvoterimport.EMail.Text);
						}
					}
				}
			}
			else
				RC = sqlvoter.Imp_ReadByName(
					sqlconn,
					sqlvoterimport.LastName.Text,
					sqlvoterimport.FirstName.Text);

			return RC;
		}


		/// <summary>
		/// Tries keys from strongest to weakest in a single if/else chain: the trailblazer voter
		/// ID, then the state voter number, then employee ID, then name combined with whatever of
		/// middle name, address and city is mapped. Only the first mapped key is used; a failed
		/// lookup does not fall through to the next.
		/// </summary>
		public int Find_RC_Max(
			ExtCore_SqlConn		sqlconn)
		{
			// Start with the best scenario .. the trailblazer voter ID

			string
				strMsg = "";
			int
				RC = 1;

			if (sqlvoterimport.TrailBlazerVoterIDstring != null)
				RC = sqlvoter.ReadByVoterIDAsString(
					sqlconn,
					sqlvoterimport.TrailBlazerVoterIDstring.Text);

			// next try the state voter number

			else
			if (sqlvoterimport.SOSVoterNumber != null)
			{
				// The committee's logon state decides how the state voter number is matched.
				switch (context.global.sqlcommitteeLogon.State.Text.ToUpper())
				{
					// County ID is prepended onto Voter ID
					case "LA":
						// Louisiana rows are matched on voter number plus county code, taken from
						// the file's county column when one is mapped.
						if (sqlvoterimport.NA_CountyCode != null)
						{
							ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - VoterNumber = \"" + sqlvoterimport.SOSVoterNumber.Text + "\", CountyCode = \"" + sqlvoterimport.NA_CountyCode.Text + "\"");

							RC = sqlvoter.ReadBySOSCountyCode(
								sqlconn,
								sqlvoterimport.SOSVoterNumber.Text,
								sqlvoterimport.NA_CountyCode.Text);
							break;
						}
						// no county code is in file
						// user may wish to define one
						if (StrDefaultCountyValue == "")
						{
							// The prompt appears only while StrDefaultCountyValue is empty, so
							// once a code is entered it is reused for every later row without
							// asking again; an empty entry leaves it empty and the next row asks
							// again.
							DlgResultClass = MessageBox.Show("No County Code Column found, this state uses county code for Voter ID match.\n Do you wish to create default County Code?",
								"Notice",
								MessageBoxButtons.YesNoCancel,
								MessageBoxIcon.Warning,
								MessageBoxDefaultButton.Button1);
							// Cancel and No both return -1, a code distinct from both a match (0)
							// and no match (1).
							if (DlgResultClass == DialogResult.Cancel) return -1;

							if (DlgResultClass == DialogResult.No) return -1;
							if (DlgResultClass == DialogResult.Yes)
							{
								TrlDesk_Compact_ReturnDefaultStringQuestion ant = new TrlDesk_Compact_ReturnDefaultStringQuestion(
														  this.context,
														  null, // this = parent, we will not use the panel instance here since no data update is needed
														  "No County Code Column Found, create default county code.",
														  "County Code");

								// The dialog is modal, so the import pauses here until the user
								// answers.
								ant.LaunchAsModalDialog();

								// The finally block frees the dialog's resources on every exit,
								// including the early return on Cancel.
								try
								{
									if (ant.DialogResult == DialogResult.Cancel)
										return -1;
									else
										StrDefaultCountyValue = ant.ctlDefaultText.Text.Trim();
								}
								finally
								{
									ant.FreeResources();
								}
							}
						}

						// With no county column, the match uses the default code, which may still
						// be empty if the user chose Yes and entered nothing.
						ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - VoterNumber = \"" + sqlvoterimport.SOSVoterNumber.Text + "\", CountyCode = \"" + StrDefaultCountyValue + "\"");

						RC = sqlvoter.ReadBySOSCountyCode(
							sqlconn,
							sqlvoterimport.SOSVoterNumber.Text,
							StrDefaultCountyValue);
						break;
					// Every other state matches on the voter number alone.
					default:
						RC = sqlvoter.ReadBySOS(
							sqlconn,
							sqlvoterimport.SOSVoterNumber.Text);
						break;
				}


			}



			else
			if (sqlvoterimport.EmployeeId != null)
				RC = sqlvoter.Imp_ReadByEmployeeID(
					sqlconn,
					sqlvoterimport.EmployeeId.Text.Trim());

			// you cannot use first name, last name for look ups
			// that have no last name
			else
			if (sqlvoterimport.MiddleName != null)
			{
				// Missing required columns are collected in strMsg, which only decides whether to
				// throw; the exception is raised before any lookup is made.
				if (sqlvoterimport.FirstName			== null)
					strMsg += "\nMissing FirstName Field";
				if (sqlvoterimport.LastName				== null)
					strMsg += "\nMissing LastName Field";
				if (sqlvoterimport.NA_Address			== null)
					strMsg += "\nMissing Address Field";
				if (sqlvoterimport.NA_City				== null)
					strMsg += "\nMissing City Field";
				if (strMsg != "") throw new ExtCore_Exception();

		
		
				// When both first and last names are blank, the e-mail column (if mapped) replaces
				// the name-and-address key; a blank e-mail yields 1.
				if (
					
					sqlvoterimport.LastName				.Text.Trim() == "" &&
					sqlvoterimport.FirstName			.Text.Trim() == "" &&
					sqlvoterimport.EMail				!= null
					)
				{
					if (sqlvoterimport.EMail.Text.Trim() == "")
						RC = 1;
					else
						RC = sqlvoter.Imp_ReadByEmail(
						sqlconn,
						sqlvoterimport.EMail.Text);
				}
				else
					RC = sqlvoter.Imp_ReadByFirstLastNameCityStreet(
						sqlconn,
						sqlvoterimport.LastName		.Text,
						sqlvoterimport.MiddleName	.Text,
						sqlvoterimport.FirstName	.Text,
						sqlvoterimport.NA_City		.Text,
						sqlvoterimport.NA_Address	.Text);
			}

			else
			if (sqlvoterimport.NA_Address != null)
			{
				// Without a middle-name column, the address branch needs first name, last name and
				// city.
				if (sqlvoterimport.FirstName	== null)
					strMsg +=  "\nMissing FirstName Field";
				if (sqlvoterimport.LastName		== null)
					strMsg +=  "\nMissing LastName Field";
				if (sqlvoterimport.NA_City		== null)
					strMsg +=  "\nMissing City Field";
				if (strMsg != "") throw new ExtCore_Exception();


				if (
					
					sqlvoterimport.LastName		.Text.Trim() == "" &&
					sqlvoterimport.FirstName	.Text.Trim() == "" &&
					sqlvoterimport.EMail		!= null
					)
				{
					if (sqlvoterimport.EMail.Text.Trim() == "")
						RC = 1;
					else
						RC = sqlvoter.Imp_ReadByEmail(
							sqlconn,
							sqlvoterimport.EMail.Text);
				}
				else
				RC = sqlvoter.Imp_ReadByFirstLastNameCityStreet(
					sqlconn,
					sqlvoterimport.LastName		.Text,
					sqlvoterimport.FirstName	.Text,
					sqlvoterimport.NA_City		.Text,
					sqlvoterimport.NA_Address	.Text);
			}
			else
			if (sqlvoterimport.NA_City != null)
			{
				// With city but no address, the match uses last name, first name and city.
				if (sqlvoterimport.FirstName	== null)
					strMsg +=  "\nMissing FirstName Field";
				if (sqlvoterimport.LastName		== null)
					strMsg +=   "\nMissing LastName Field";
				if (strMsg != "") throw new ExtCore_Exception();


				if (
					
					sqlvoterimport.LastName		.Text.Trim() == "" &&
					sqlvoterimport.FirstName	.Text.Trim() == "" &&
					sqlvoterimport.EMail		!= null
					)
				{
					if (sqlvoterimport.EMail.Text.Trim() == "")
						RC = 1;
					else
						RC = sqlvoter.Imp_ReadByEmail(
							sqlconn,
							sqlvoterimport.EMail.Text);
				}
				else
					RC = sqlvoter.Imp_ReadByNameCity(
						sqlconn,
						sqlvoterimport.LastName		.Text,
						sqlvoterimport.FirstName	.Text,
						sqlvoterimport.NA_City		.Text);
			}
			else
			{
				// The last fallback needs only first and last name columns.
				if (sqlvoterimport.FirstName	== null)
					strMsg +=  "\nMissing FirstName Field";
				if (sqlvoterimport.LastName		== null)
					strMsg +=   "\nMissing LastName Field";
				if (strMsg != "") throw new ExtCore_Exception();


				if (
					
					sqlvoterimport.LastName		.Text.Trim() == "" &&
					sqlvoterimport.FirstName	.Text.Trim() == "" &&
					sqlvoterimport.EMail		!= null
					)
				{
					if (sqlvoterimport.EMail.Text.Trim() == "")
						RC = 1;
					else
						RC = sqlvoter.Imp_ReadByEmail(
							sqlconn,
							sqlvoterimport.EMail.Text);
				}
				else
					RC = sqlvoter.Imp_ReadByName(
						sqlconn,
						sqlvoterimport.LastName		.Text,
						sqlvoterimport.FirstName	.Text);
			}

			return RC;
		}


		/// <summary>
		/// Runs Find_RC_High first and tries a name-plus-city lookup only when it returns non-zero.
		/// </summary>
		public int Find_RC_Medium(
			ExtCore_SqlConn		sqlconn)
		{
			// start with best scenario .. the last name, first name, and city
			// if there was no city in the file

			int
				RC = Find_RC_High(sqlconn);

			string
				strCity;

			// The city is passed only when address processing is required; otherwise the lookup
			// gets null for the city.
			if (FlgAddressProcessingRequired)
				strCity = sqlvoterimport.NA_City.Text;
			else
				strCity = null;


			if (RC != 0)
			{
				// A mapped middle-name column selects the overload that includes it.
				if (sqlvoterimport.MiddleName != null)
					RC = sqlvoter.Imp_ReadByNameCity(
						sqlconn,
						sqlvoterimport.LastName	.Text,
						sqlvoterimport.MiddleName.Text,
						sqlvoterimport.FirstName.Text,
						strCity);
				else
					RC = sqlvoter.Imp_ReadByNameCity(
						sqlconn,
						sqlvoterimport.LastName	.Text,
						sqlvoterimport.FirstName.Text,
						strCity);
			}
			return RC;
		}


		/// <summary>
		/// Returns an empty string when the line loads cleanly, or the line text plus one message
		/// per numeric column that failed to parse.
		/// </summary>
		public string FindDescriptors(
			string	strLine)
		{
			bool
				FlgConvertError = false,
				FlgParseError = false;

			decimal
				decvalue;

			int
				intvalue;

			string
				strError ="";


			// Values are split on commas and paired with ColumnNameList by index, so the i-th
			// value belongs to the i-th mapped column.
			string[]
				strArray = ExtCore_Util.ParseDelimited(context,
				strLine,
				',',
				false);


			string
				strColumnName,
				strColumnValue;
	
			ExtCore_DescObj
				descobj;

			for (int ii = 0; ii < strArray.Length; ii++)
			{
				strColumnValue = strArray[ii];
				// Values beyond the last mapped column are ignored, and the errors gathered so far
				// are returned at once.
				if (ColumnNameList.Count == ii)
					return strError;

				strColumnName = (string) ColumnNameList[ii];

				// Columns with no direct descriptor are looked up by name, ignoring case, in the
				// attribute, attribute-builder, log-note, campaign and voter-history lists, and
				// every matching entry is set, not just the first.
				descobj = sqlvoterimport.FindColumnByDisplayName(strColumnName);

				if (descobj == null)
				{
					if (sqlvoterimport.arraylistAttribute != null)
					{
						foreach(ExtCore_DescObj loopTemp in sqlvoterimport.arraylistAttribute)
						{
							if (loopTemp.DisplayName.ToLower() == strColumnName.ToLower())
							{
								FindDescriptors_Set(loopTemp, strColumnValue);
							}
						}
					}

					// For each builder, a match on the folder name or attribute name skips that
					// builder's remaining checks, so one column sets at most one of its three
					// descriptors.
					if (sqlvoterimport.arraylistAttributeBuilders != null)
					{
						foreach(TrlCore_AttributeBuilder loopTemp in sqlvoterimport.arraylistAttributeBuilders)
						{
							if (loopTemp.descstrAttributeFolderName != null)
							{
								if (loopTemp.descstrAttributeFolderName.DisplayName.ToLower() == strColumnName.ToLower())
								{
									FindDescriptors_Set(loopTemp.descstrAttributeFolderName, strColumnValue);
									continue;
								}
							}

							if (loopTemp.descstrAttributeName != null)
							{
								if (loopTemp.descstrAttributeName.DisplayName.ToLower() == strColumnName.ToLower())
								{
									FindDescriptors_Set(loopTemp.descstrAttributeName, strColumnValue);
									continue;
								}
							}

							if (loopTemp.descstrValue != null)
							{
								if (loopTemp.descstrValue.DisplayName.ToLower() == strColumnName.ToLower())
								{
									FindDescriptors_Set(loopTemp.descstrValue, strColumnValue);
								}
							}
						}
					}

					if (sqlvoterimport.arraylistLogNotes != null)
					{
						foreach(ExtCore_DescObj loopTemp in sqlvoterimport.arraylistLogNotes)
						{
							if (loopTemp.DisplayName.ToLower() == strColumnName.ToLower())
							{
								FindDescriptors_Set(loopTemp, strColumnValue);
							}
						}
					}

					// The campaign and voter-history lists are read without a null check, so both
					// must exist before this runs.
					foreach(ExtCore_DescObj loopTemp in sqlvoterimport.arraylistCampaign)
					{
						if (loopTemp.DisplayName.ToLower() == strColumnName.ToLower())
						{
							FindDescriptors_Set(loopTemp, strColumnValue);
						}
					}

					foreach(ExtCore_DescObj loopTemp in sqlvoterimport.arraylistVoterHistory)
					{
						if (loopTemp.DisplayName.ToLower() == strColumnName.ToLower())
						{
							FindDescriptors_Set(loopTemp, strColumnValue);
						}
					}
				}
				else
				{
					if (descobj is ExtCore_DescDecimal)
					{
						// Currency text is cleaned before parsing, for example " $12.50 " becomes
						// "12.50", and that cleaned text is what gets stored.
						strColumnValue = strColumnValue.Replace("$", "");
						strColumnValue = strColumnValue.Trim();
						// The parsed number is discarded; the parse only validates the value.
						decvalue = ExtCore_Decimal.Parse(context, strColumnValue, out FlgParseError);

						if (FlgParseError == true)
						{
							strError += strLine;
							strError += "\n";
							strError += ColumnNameList[ii] + " mapped to column has a value that cannot be converted to a decimal field. This line was not imported.\n";
							// FlgConvertError is never reset inside the loop, so after the first
							// bad numeric value no later direct column on this line is stored.
							FlgConvertError = true;
						}
					}

					if (descobj is ExtCore_DescInteger)
					{
						strColumnValue = strColumnValue.Replace("$", "");
						strColumnValue = strColumnValue.Trim();
						intvalue = ExtCore_Int32.Parse(context, strColumnValue, out FlgParseError);

						if (FlgParseError == true)
						{
							strError += strLine;
							strError += "\n";
							strError += ColumnNameList[ii] + " mapped to column has a value that cannot be converted to a whole number. This line was not imported.\n";
							FlgConvertError = true;
						}
					}

					// Columns found through the secondary lists are stored even after a conversion
					// error on this line.
					if (FlgConvertError == false) FindDescriptors_Set(descobj, strColumnValue);
				}
			}

			return strError;
		}


		/// <summary>
		/// Assigns trimmed text to a descriptor according to its concrete type and returns false
		/// only when the type is none of the five handled.
		/// </summary>
		public bool FindDescriptors_Set(
			ExtCore_DescObj
				descobj,
			string
				strValue)
		{
		strValue = strValue.Trim();

			ExtCore_DescString
				descstring;

			ExtCore_DescDateTime
				descdatetime;

			ExtCore_DescDecimal
				descdecimal;

			ExtCore_DescInteger
				descinteger;

			ExtCore_DescBool
				descbool;

			bool
				FlgFound;

			if (descobj is ExtCore_DescString)
			{
				descstring = (ExtCore_DescString) descobj;
				descstring.AssignIfDifferent(strValue);
				FlgFound = true;
			}
			else
			if (descobj is ExtCore_DescDateTime)
			{
				descdatetime = (ExtCore_DescDateTime) descobj;
				descdatetime.AssignIfDifferent(strValue);
				FlgFound = true;
			}
			else
			if (descobj is ExtCore_DescDecimal)
			{
				descdecimal = (ExtCore_DescDecimal) descobj;
				// Blank numeric values are stored as zero, so " " becomes "" and then "0".
				if (strValue == "") strValue = "0";
				descdecimal.AssignIfDifferent(strValue);
				FlgFound = true;
			}
			else
			if (descobj is ExtCore_DescInteger)
			{
				descinteger = (ExtCore_DescInteger) descobj;
				if (strValue == "") strValue = "0";
				descinteger.AssignIfDifferent(strValue);
				FlgFound = true;
			}
			else
			if (descobj is ExtCore_DescBool)
			{
				descbool = (ExtCore_DescBool) descobj;
				descbool.AssignIfDifferent(strValue);
				FlgFound = true;
			}
			else
				FlgFound = false;

			return FlgFound;
		}


		/// <summary>
		/// Delegates to Fix_Find_Address_NEW.
		/// </summary>
		public void Fix_Find_Address()
		{
			Fix_Find_Address_NEW();
		}
		

		public void Fix_Find_Address_NEW()
		{
			// if a city, state, zipcode string was matched, replace with database field

			// this routine is not structured to match a user defined named city, state, zipcode string

			string
				strCity = "";
			string
				strStreetBuilder;
			string
				strState = "";

			string
				strZip = "";


			// A combined city-state-zip column is split into three parts, and new City, State and
			// ZipCode descriptors replace any already mapped; the city is title-cased and the
			// state upper-cased.
			if (sqlvoterimport.NA_CityStateZip != null)
			{
				ExtCore_Util.ExtractCityStateZip(context,
					sqlvoterimport.NA_CityStateZip.Text,
					ref strCity,
					ref strState,
					ref strZip	);

				sqlvoterimport.NA_City		= new ExtCore_DescString(context, 11042, "City"		, "NA_City"		, 50);
				sqlvoterimport.NA_State		= new ExtCore_DescString(context, 11048, "State"		, "NA_State"	, 255);
				sqlvoterimport.NA_ZipCode	= new ExtCore_DescString(context, 11049, "ZipCode"		, "NA_ZipCode"	, 10);

				sqlvoterimport.NA_City		.Text = ExtCore_Util.SetFirstLetterToUpper(context, strCity		);
				sqlvoterimport.NA_State		.Text = strState		.ToUpper();
				sqlvoterimport.NA_ZipCode	.Text = ExtCore_Util.SetFirstLetterToUpper(context, strZip		);
			}


			
			if (sqlvoterimport.NA_City != null)
			{
				// Replacing three spaces and then two collapses a run of four spaces to one (4 → 2
				// → 1), while a run of five still leaves two.
				sqlvoterimport.NA_City.Text = sqlvoterimport.NA_City.Text.Replace("   "	, " ");
				sqlvoterimport.NA_City.Text = sqlvoterimport.NA_City.Text.Replace("  "	, " ");
				sqlvoterimport.NA_City.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_City.Text.Trim());
			}
		

			if (sqlvoterimport.NA_County != null)
			{
				sqlvoterimport.NA_County.Text = sqlvoterimport.NA_County.Text.Replace("   "	, " ");
				sqlvoterimport.NA_County.Text = sqlvoterimport.NA_County.Text.Replace("  "	, " ");
				sqlvoterimport.NA_County.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_County.Text.Trim());
			}
		

			// Zip+4 handling removes dashes from both parts first; it reads NA_ZipCode, so a zip
			// column must exist alongside the plus-4 column.
			if (sqlvoterimport.NA_ZipCodePlus4 != null)
			{
				int
					intQty;


				// sanity

				sqlvoterimport.NA_ZipCode		.Text = sqlvoterimport.NA_ZipCode		.Text.Replace("-"	, "");
				sqlvoterimport.NA_ZipCodePlus4	.Text = sqlvoterimport.NA_ZipCodePlus4	.Text.Replace("-"	, "");


				if (sqlvoterimport.NA_ZipCodePlus4.Text.Trim() != "")
				{

					intQty	= ExtCore_Convert.ToInt32(context, sqlvoterimport.NA_ZipCodePlus4	.Text);

					// A plus-4 of zero, such as "0000", leaves the zip unchanged; a short value is
					// left-padded, so "12" becomes "0012" and zip "12345" becomes "12345-0012".
					if (intQty != 0)
					{
						if (sqlvoterimport.NA_ZipCodePlus4.Text.Length < 4)
						{
							intQty = 		ExtCore_Convert.ToInt32(context, sqlvoterimport.NA_ZipCodePlus4	.Text);
							sqlvoterimport.NA_ZipCodePlus4	.Text = intQty.ToString ("0000");
						}

						strStreetBuilder = sqlvoterimport.NA_ZipCode.Text;
						if (sqlvoterimport.NA_ZipCode != null)
							strStreetBuilder = sqlvoterimport.NA_ZipCode.Text + "-" + sqlvoterimport.NA_ZipCodePlus4.Text.Trim();


						// truncate if needed

						sqlvoterimport.NA_ZipCode		.Assign_Trim_Truncate(strStreetBuilder);

					}
				}
			}

			// Street-name pieces are joined with single spaces into a fresh StreetName descriptor,
			// replacing any mapped street name.
			if (sqlvoterimport.NA_StreetBuilder1 != null)
			{
				sqlvoterimport.NA_StreetName	= new ExtCore_DescString(context, "StreetName", 50);

				strStreetBuilder = "";

				strStreetBuilder += sqlvoterimport.NA_StreetBuilder1.Text;
				if (sqlvoterimport.NA_StreetBuilder2	!= null) strStreetBuilder += " "		+ sqlvoterimport.NA_StreetBuilder2	.Text;
				if (sqlvoterimport.NA_StreetBuilder3	!= null) strStreetBuilder += " "		+ sqlvoterimport.NA_StreetBuilder3	.Text;
				if (sqlvoterimport.NA_StreetBuilder4	!= null) strStreetBuilder += " "		+ sqlvoterimport.NA_StreetBuilder4	.Text;
				ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strStreetBuilder  " + strStreetBuilder, ExtCore_Debug.GetSourceLoc());

				sqlvoterimport.NA_StreetName.Text = strStreetBuilder.Trim();
			}


			// House-number pieces that are empty are skipped, so no stray spaces are added between
			// parts.
			if (sqlvoterimport.NA_HouseNumBuilder1 != null)
			{
				sqlvoterimport.NA_StreetNumber	= new ExtCore_DescString(context, "StreetNumber", 50);

				strStreetBuilder = "";
				if (sqlvoterimport.NA_HouseNumBuilder1.Text != "") strStreetBuilder += sqlvoterimport.NA_HouseNumBuilder1.Text;
				if (sqlvoterimport.NA_HouseNumBuilder2 != null)
				{
					if (sqlvoterimport.NA_HouseNumBuilder2.Text != "")
					{
						strStreetBuilder += " ";
						strStreetBuilder += sqlvoterimport.NA_HouseNumBuilder2.Text;
					}
				}
				if (sqlvoterimport.NA_HouseNumBuilder3 != null)
				{
					if (sqlvoterimport.NA_HouseNumBuilder3.Text != "")
						strStreetBuilder += " " + sqlvoterimport.NA_HouseNumBuilder3.Text;
				}
				sqlvoterimport.NA_StreetNumber.Text = strStreetBuilder.Trim();
			}

			// The apartment line comes from both apartment pieces when the first is mapped; with
			// only the second piece, a purely numeric value gets a prefix, so "4" becomes "Apt 4".
			if (sqlvoterimport.NA_AptBuilder1 != null
				|| sqlvoterimport.NA_AptBuilder2 != null)
			{
				sqlvoterimport.NA_Address2	= new ExtCore_DescString(context, "Address2", 50);

				if (sqlvoterimport.NA_AptBuilder1 != null)
				{
					strStreetBuilder = "";
					if (sqlvoterimport.NA_AptBuilder1.Text != "") strStreetBuilder += sqlvoterimport.NA_AptBuilder1.Text;
					if (sqlvoterimport.NA_AptBuilder2 != null)
					{
						if (sqlvoterimport.NA_AptBuilder2.Text != "")
						{
							strStreetBuilder += " ";
							strStreetBuilder += sqlvoterimport.NA_AptBuilder2.Text;
						}
					}
					sqlvoterimport.NA_Address2.Text = strStreetBuilder.Trim();
				}
				else
				{
					if (sqlvoterimport.NA_AptBuilder2.Text.Trim() != "") 
					{
						strStreetBuilder = "";
						if (ExtCore_Util.IsNumeric(context, sqlvoterimport.NA_AptBuilder2.Text))
							strStreetBuilder = "Apt " + sqlvoterimport.NA_AptBuilder2.Text;
						else
							strStreetBuilder = sqlvoterimport.NA_AptBuilder2.Text;
	
						sqlvoterimport.NA_Address2.Text = strStreetBuilder.Trim();
					}
				}
			}

			// A built or mapped street number overwrites the address with "number name", and this
			// reads NA_StreetName, so a street-name column must be mapped too.
			if (sqlvoterimport.NA_StreetNumber != null)
			{
				if (sqlvoterimport.NA_Address == null)
				{
					sqlvoterimport.NA_Address = new ExtCore_DescString(context, 11041, "Address", "NA_Address", 50);
				}
				sqlvoterimport.NA_Address.Text = sqlvoterimport.NA_StreetNumber.Text + " " + sqlvoterimport.NA_StreetName.Text;
			}

			if (sqlvoterimport.NA_Address != null)
			{
				// Collapsing four, three and then two spaces reduces a run of seven spaces to one
				// (7 → 4 → 2 → 1).
				sqlvoterimport.NA_Address.Text = sqlvoterimport.NA_Address.Text.Replace("    "	, " ");
				sqlvoterimport.NA_Address.Text = sqlvoterimport.NA_Address.Text.Replace("   "	, " ");
				sqlvoterimport.NA_Address.Text = sqlvoterimport.NA_Address.Text.Replace("  "	, " ");
				sqlvoterimport.NA_Address.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_Address.Text.Trim());
			}


			// A non-empty non-standard address runs last and replaces the address built above.
			if (sqlvoterimport.NA_AddressNonStandard != null)
			{
				if (sqlvoterimport.NA_AddressNonStandard.Text.Length > 0)
				{
					sqlvoterimport.NA_AddressNonStandard.Text = sqlvoterimport.NA_AddressNonStandard.Text.Replace("    "	, " ");
					sqlvoterimport.NA_AddressNonStandard.Text = sqlvoterimport.NA_AddressNonStandard.Text.Replace("   "	, " ");
					sqlvoterimport.NA_AddressNonStandard.Text = sqlvoterimport.NA_AddressNonStandard.Text.Replace("  "	, " ");
					sqlvoterimport.NA_AddressNonStandard.Text = sqlvoterimport.NA_AddressNonStandard.Text.Trim();

					sqlvoterimport.NA_Address.Text = sqlvoterimport.NA_AddressNonStandard.Text;
				}
			}

			if (sqlvoterimport.NA_Address2 != null)
			{
				sqlvoterimport.NA_Address2.Text = sqlvoterimport.NA_Address2.Text.Replace("    "	, " ");
				sqlvoterimport.NA_Address2.Text = sqlvoterimport.NA_Address2.Text.Replace("   "	, " ");
				sqlvoterimport.NA_Address2.Text = sqlvoterimport.NA_Address2.Text.Replace("  "	, " ");
				sqlvoterimport.NA_Address2.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA_Address2.Text.Trim());
			}


			// The second address is normalized separately, and only when the import is flagged as
			// having one.
			if (VoterImport.FlgSecondAddress)
				Fix_Find_Address_NEW_2nd();
		}
	}
}
