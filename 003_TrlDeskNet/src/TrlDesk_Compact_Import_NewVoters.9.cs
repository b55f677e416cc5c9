/*
 * Normalizes the fields of the shared sqlvoterimport record after the raw import columns have been
 * read: old mailing address lines, date strings, personal names and phone numbers. Each block
 * first checks whether its source field is non-null, skips it if null, and otherwise creates a
 * fresh target field with a fixed width and fills it. Within each method, later blocks can replace
 * fields created by earlier ones, so the order of blocks decides which source wins. The methods
 * share the context, the sqlvoterimport record and the FlgMailAddress3Created flag with the rest
 * of the partial class.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
 { public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Builds the NA2_ old-address fields from their builder pieces, splits a combined
        /// city/state/zip line, merges ZIP+4 into the zip, and finishes with case normalization of
        /// every address field that exists.
        /// </summary>
        public void Fix_Find_Address_NEW_2nd()
        {
             
			// Receive the three pieces from ExtractCityStateZip; OutZipCode is later reused as
			// scratch for the merged ZIP+4 value.
			string OutStreet = "";
			string OutCity = "";
			string OutZipCode = "";


			string v1;




			if( sqlvoterimport.NA2_oldStreetBuilder1 != null )
				
			{
				// A new 70-character field replaces any NA2_oldStreet already on the record.
				sqlvoterimport.NA2_oldStreet = new ExtCore_DescString(context, "oldStreet", 70);

				v1 = "";
				// The second piece is wrapped in spaces and the third gets a trailing space, so
				// "N", "Main", "St" and "" give "N Main St " before the final trim.
				v1 += sqlvoterimport.NA2_oldStreetBuilder1.Text;
				if (sqlvoterimport.NA2_oldStreetBuilder2 != null)
					v1 += " " + sqlvoterimport.NA2_oldStreetBuilder2.Text + " ";
				if (sqlvoterimport.NA2_oldStreetBuilder3 != null)
					v1 += sqlvoterimport.NA2_oldStreetBuilder3.Text + " ";
				if (sqlvoterimport.NA2_oldStreetBuilder4 != null)
					v1 += sqlvoterimport.NA2_oldStreetBuilder4.Text;

				string v2;
				v2 = "";
				// House-number pieces are read only when the first builder exists, and empty
				// pieces are skipped so no doubled spaces appear.
				if (sqlvoterimport.NA2_oldHouseNumBuilder1 != null)
				{
					if (sqlvoterimport.NA2_oldHouseNumBuilder1.Text != "")
						v2 += sqlvoterimport.NA2_oldHouseNumBuilder1.Text;
					if (sqlvoterimport.NA2_oldHouseNumBuilder2 != null)
					{
						if (sqlvoterimport.NA2_oldHouseNumBuilder2.Text != "")
							v2 += " " + sqlvoterimport.NA2_oldHouseNumBuilder2.Text;

					}
					if (sqlvoterimport.NA2_oldHouseNumBuilder3 != null)
					{
						if (sqlvoterimport.NA2_oldHouseNumBuilder3.Text != "")
							v2 += " " + sqlvoterimport.NA2_oldHouseNumBuilder3.Text;
					}
				}

				// The house number goes in front: "123" and "N Main St " give "123 N Main St ",
				// which the trim turns into "123 N Main St"; with no house number the leading
				// space is trimmed away.
				sqlvoterimport.NA2_oldStreet.Text = v2 + " " + v1;
                sqlvoterimport.NA2_oldStreet.Text = sqlvoterimport.NA2_oldStreet.Text.Trim();

			}
			if (sqlvoterimport.NA2_oldAptBuilder1 != null)
			{
				// Apartment pieces are joined with one space; the result is trimmed and cased at
				// the end of the method.
				sqlvoterimport.NA2_oldStreet2 = new ExtCore_DescString(context, "oldStreet2", 70);
				string ex;
				ex = "";
				if (sqlvoterimport.NA2_oldAptBuilder1.Text != "")
					ex += sqlvoterimport.NA2_oldAptBuilder1.Text;
				if (sqlvoterimport.NA2_oldAptBuilder2 != null)
				{
					if (sqlvoterimport.NA2_oldAptBuilder2.Text != "")
						ex += " " + sqlvoterimport.NA2_oldAptBuilder2.Text;
				}

				sqlvoterimport.NA2_oldStreet2.Text = ex;

			}


			if (sqlvoterimport.NA2_oldCityStateZip != null)
			{

				// City, state and zip are recreated with widths 50, 2 and 10; if the combined line
				// is blank they stay as new empty fields.
				sqlvoterimport.NA2_OldCity = new ExtCore_DescString(context, "MailCity", 50);
				sqlvoterimport.NA2_OldState = new ExtCore_DescString(context, "MailState", 2);
				sqlvoterimport.NA2_OldZipCode = new ExtCore_DescString(context, "MailZipCode", 10);



				//  Parsing out 4 cases
				// 
				// Houston TX 77004
				// Houston TX
				// TX 77004
				// 77004
				//
				if (sqlvoterimport.NA2_oldCityStateZip.Text.Trim() != "")
				{
					// On the normal path below, the three outputs are stored as city, state and
					// zip in that order, so OutCity carries the state and OutZipCode the zip.
					ExtCore_Util.ExtractCityStateZip(context, sqlvoterimport.NA2_oldCityStateZip.Text, ref OutStreet, ref OutCity, ref OutZipCode);
                    // A "state" longer than 2 characters or a zip longer than 10, wider than the
                    // target fields, is treated as a split that did not fit.
                    if (OutCity.Length > 2 || OutZipCode.Length > 10)
                    {
						// many times address lines are off
						if (sqlvoterimport.NA2_oldCityStateZip.Text.Length > 50)
						{
							if (sqlvoterimport.NA2_oldStreet3 == null)
							{
								// The third street line is created here only when missing, and the
								// flag records that this method created it.
								sqlvoterimport.NA2_oldStreet3 = new ExtCore_DescString(context, "MailStreet3", 50);
								FlgMailAddress3Created = true;
								sqlvoterimport.NA2_oldStreet3.Text = OutStreet;
								// City receives the city and zip text together, trimmed; state and
								// zip fields stay empty on this path.
								sqlvoterimport.NA2_OldCity.Text = OutCity + " " + OutZipCode;
								sqlvoterimport.NA2_OldCity.Text = sqlvoterimport.NA2_OldCity.Text.Trim();
								
							}
							else
							{
								// An existing third street line is overwritten only when it is
								// blank.
								if (sqlvoterimport.NA2_oldStreet3.Text.Trim() == "")
								{
									sqlvoterimport.NA2_oldStreet3.Text = OutStreet;
									sqlvoterimport.NA2_OldCity.Text = OutCity + " " + OutZipCode;
									sqlvoterimport.NA2_OldCity.Text = sqlvoterimport.NA2_OldCity.Text.Trim();

									
								}
                                else
                                {
									// When the third street line already holds text, the raw line
									// is queued in the log notes list, created on first use, and
									// city, state and zip stay empty.
									if (sqlvoterimport.arraylistLogNotes == null)
										sqlvoterimport.arraylistLogNotes = new ExtCore_ArrayList(context);

                                    sqlvoterimport.arraylistLogNotes.Add(sqlvoterimport.NA2_oldCityStateZip);

								}
							}
							
						}
						else
						sqlvoterimport.NA2_OldCity.Text = sqlvoterimport.NA2_oldCityStateZip.Text;

               



                    }
                    else
                    {
                        // City and zip get first-letter casing, and the state is forced to upper
                        // case.
                        sqlvoterimport.NA2_OldCity.Text = ExtCore_Util.SetFirstLetterToUpper(context, OutStreet);
                        sqlvoterimport.NA2_OldState.Text = OutCity.ToUpper();
                        sqlvoterimport.NA2_OldZipCode.Text = ExtCore_Util.SetFirstLetterToUpper(context, OutZipCode);

                    }
				}
				

				



			}

			if (sqlvoterimport.NA2_OldZip4 != null)
			{
				// Dashes are stripped from both parts first, so "77004-" and "-12" become "77004"
				// and "12" before merging.
				sqlvoterimport.NA2_OldZipCode.Text = sqlvoterimport.NA2_OldZipCode.Text.Replace("-", "");
				sqlvoterimport.NA2_OldZip4.Text = sqlvoterimport.NA2_OldZip4.Text.Replace("-", "");
				// Nothing changes unless ZIP+4 still has text after the dashes are removed.
				if (sqlvoterimport.NA2_OldZip4.Text.Trim() != "")
				{

					if (sqlvoterimport.NA2_Country_oldMail != null)
					{
						// The country is lowercased and trimmed, then matched against the listed
						// United States spellings; a blank country counts as the United States.
						v1 = sqlvoterimport.NA2_Country_oldMail.Text.ToLower();
						v1 = v1.Trim();
						if (v1 == "" || v1 == "us" || v1 == "u.s." || v1 == "united states" || v1 == "usa" ||
							v1 == "u.s.a." || v1 == "unitedstates" || v1 == "united states of america" ||
							v1 == "america")
						{
							// must be usa zip4
							int x7 = ExtCore_Convert.ToInt32(context, sqlvoterimport.NA2_OldZip4.Text);
							// A ZIP+4 that converts to zero leaves the zip unchanged.
							if (x7 != 0)
							{
								// Short values are left-padded to four digits: "12" becomes 12 and
								// then "0012".
								if (sqlvoterimport.NA2_OldZip4.Text.Length < 4)
								{
									x7 = ExtCore_Convert.ToInt32(context, sqlvoterimport.NA2_OldZip4.Text);
									sqlvoterimport.NA2_OldZip4.Text = x7.ToString("0000");
								}
								// Builds the dashed form, e.g. "77004" and "0012" give
								// "77004-0012", exactly 10 characters, which is then trimmed and
								// truncated to the field width.
								OutZipCode = sqlvoterimport.NA2_OldZipCode.Text;
								if (sqlvoterimport.NA2_OldZipCode != null)
									OutZipCode = sqlvoterimport.NA2_OldZipCode.Text + "-" + sqlvoterimport.NA2_OldZip4.Text.Trim();

                                
                                sqlvoterimport.NA2_OldZipCode.Assign_Trim_Truncate(OutZipCode);
							}
						}
						else
						{
							// Outside the United States the two parts are joined with no dash,
							// e.g. "12345" and "6789" give "123456789".
							if (sqlvoterimport.NA2_OldZipCode != null)
								OutZipCode = sqlvoterimport.NA2_OldZipCode.Text + sqlvoterimport.NA2_OldZip4.Text.Trim();
							else
								OutZipCode = sqlvoterimport.NA2_OldZip4.Text.Trim();

							sqlvoterimport.NA2_OldZipCode.Assign_Trim_Truncate(OutZipCode);
						}
					}
					else
					{
						// With no country field the parts are also joined without a dash.
						if(sqlvoterimport.NA2_OldZipCode != null)
						OutZipCode = sqlvoterimport.NA2_OldZipCode.Text + sqlvoterimport.NA2_OldZip4.Text.Trim();
						else
							OutZipCode = sqlvoterimport.NA2_OldZipCode.Text;

						sqlvoterimport.NA2_OldZipCode.Assign_Trim_Truncate(OutZipCode);
					}
				}
			}

			// County code and county name are trimmed and given first-letter upper case.
			if (sqlvoterimport.NA2_oldCountyCode != null)
			{
				sqlvoterimport.NA2_oldCountyCode.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldCountyCode.Text.Trim());
			}
			if (sqlvoterimport.NA2_oldCounty != null)
			{
				sqlvoterimport.NA2_oldCounty.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldCounty.Text.Trim());
			}



			if (sqlvoterimport.NA2_OldCity != null)
			{
				// Runs on every path that created the city, including the raw copy of a short
				// line.
				sqlvoterimport.NA2_OldCity.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_OldCity.Text);
			}


			if (sqlvoterimport.NA2_OldState != null)
			{

				// Upper-cases the state whether it came from the split or was left empty.
				sqlvoterimport.NA2_OldState.Text = sqlvoterimport.NA2_OldState.Text.ToUpper();
			}

			if (sqlvoterimport.NA2_oldStreet != null)
			{
				// Street lines are trimmed and cased only after all assembly above is done.
				sqlvoterimport.NA2_oldStreet.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldStreet.Text.Trim());
			}

			if (sqlvoterimport.NA2_oldStreet2 != null)
			{
				sqlvoterimport.NA2_oldStreet2.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.NA2_oldStreet2.Text.Trim());
			}




		}
		/// <summary>
		/// Parses each optional date string with a fixed format into ExtCore_DescDateTime fields; a
		/// parse result whose NullValue_Actual is false counts as success.
		/// </summary>
		public void Fix_Find_Dates()
		{
			ExtCore_DescDateTime outdesc;

			ExtCore_DescDateTime v4;

			if (sqlvoterimport.AddressEffectiveDate_stringMMDDYyyy != null)
			{

				// On failure the target is left as it was; on success a new field replaces it with
				// the parsed value.
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.AddressEffectiveDate_stringMMDDYyyy.Text, "MMddyyyy");

				if (outdesc.NullValue_Actual == false)
				{
					sqlvoterimport.AddressEffectiveDate = new ExtCore_DescDateTime(context, "AddressEffectiveDate");
					sqlvoterimport.AddressEffectiveDate.Data = outdesc.Data;
				}
			}

			if (sqlvoterimport.UserDate1String != null)
			{
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.UserDate1String.Text, "MMddyyyy");

				if (outdesc.NullValue_Actual == false)
				{
					sqlvoterimport.UserDate1 = new ExtCore_DescDateTime(context, "UserDate1");
					sqlvoterimport.UserDate1.Data = outdesc.Data;
				}
			}

			if (sqlvoterimport.UserDate2String != null)
			{
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.UserDate2String.Text, "MMddyyyy");

				if (outdesc.NullValue_Actual == false)
				{
					sqlvoterimport.UserDate2 = new ExtCore_DescDateTime(context, "UserDate2");
					sqlvoterimport.UserDate2.Data = outdesc.Data;
				}
			}
			if (sqlvoterimport.UserDate3String != null)
			{
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.UserDate3String.Text, "MMddyyyy");

				if (outdesc.NullValue_Actual == false)
				{
					sqlvoterimport.UserDate3 = new ExtCore_DescDateTime(context, "UserDate3");
					sqlvoterimport.UserDate3.Data = outdesc.Data;
				}
			}

			if (sqlvoterimport.BirthDateStringYYMMDD != null)
			{
				// Two-digit-year birth dates are the one source that sets an explicit null
				// BirthDate when parsing fails.
				v4 = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.BirthDateStringYYMMDD.Text, "yyMMdd");

				if (v4.NullValue_Actual)
				{
					sqlvoterimport.BirthDate = new ExtCore_DescDateTime(context, "BirthDate");
					sqlvoterimport.BirthDate.NullValue_Actual= true;
				}
				else
				{
					// Any parsed year after 1990 is moved back a century, so a result of
					// 2005-03-12 becomes 1905-03-12, while 1990 or earlier stays.
					if (v4.Data.Year > 1990)
						v4.Data = v4.Data.AddYears(-100);
					sqlvoterimport.BirthDate = new ExtCore_DescDateTime(context, "BirthDate");
					sqlvoterimport.BirthDate.Data = v4.Data;
				}
			}


			if (sqlvoterimport.BirthDateStringMMDDYYYY != null)
			{

				// Runs after the yyMMdd block, so a successful parse here overwrites a birth date
				// set there.
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.BirthDateStringMMDDYYYY.Text, "MMddyyyy");

				if (outdesc.NullValue_Actual == false)
				{
					sqlvoterimport.BirthDate = new ExtCore_DescDateTime(context, "BirthDate");
					sqlvoterimport.BirthDate.Data = outdesc.Data;
				}
			}




			if (sqlvoterimport.LogDateStringMMDDYYYY != null)
			{
				// Console trace output; the second line prints outdesc.Data even when the parse
				// failed.
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " fixfind1 ");
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.LogDateStringMMDDYYYY.Text, "MMddyyyy");
				ExtCore_Console
					.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " descdatetime " + outdesc.Data.ToString());
				if (outdesc.NullValue_Actual == false)
				{

					ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " fixfind2 ");
					sqlvoterimport.LogDate = new ExtCore_DescDateTime(context, "LogDate");
					sqlvoterimport.LogDate.Data = outdesc.Data;
				}
			}

			if (sqlvoterimport.BirthDateStringYYYYMMDD != null)
			{

				// Runs after both earlier birth-date formats, so its successful parse wins over
				// them.
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.BirthDateStringYYYYMMDD.Text, "yyyyMMdd");

				if (outdesc.NullValue_Actual == false)
				{
					sqlvoterimport.BirthDate = new ExtCore_DescDateTime(context, "BirthDate");
					sqlvoterimport.BirthDate.Data = outdesc.Data;
				}
			}

			// A year-only value fills BirthDate as 1 January of that year, e.g. 1962 gives
			// 1962-01-01, but only when no birth date exists or it is flagged null; a year of 0 or
			// less leaves the new field without data.
			if (sqlvoterimport.BirthDateYearInt != null)
			{

				if (sqlvoterimport.BirthDate == null)
				{
					sqlvoterimport.BirthDate = new ExtCore_DescDateTime(context, "BirthDate");
					if (sqlvoterimport.BirthDateYearInt.Data > 0)
						sqlvoterimport.BirthDate.Data = new DateTime(sqlvoterimport.BirthDateYearInt.Data, 1, 1);
				}
				else
				{
					if (sqlvoterimport.BirthDate.NullValue_Actual == true)
					{
						if (sqlvoterimport.BirthDateYearInt.Data > 0)
							sqlvoterimport.BirthDate.Data = new DateTime(sqlvoterimport.BirthDateYearInt.Data, 1, 1);
					}
				}
			}

			if (sqlvoterimport.BirthDateStringYYYY != null)
			{
				// Same fill rule for a four-digit year string, applied after the integer year.
				if (sqlvoterimport.BirthDate == null)
				{
					sqlvoterimport.BirthDate = new ExtCore_DescDateTime(context, "BirthDate");
					outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.BirthDateStringYYYY.Text, "yyyy");
					if (outdesc.NullValue_Actual == false)
						sqlvoterimport.BirthDate.Data = outdesc.Data;
				}
				else
				{
					if (sqlvoterimport.BirthDate.NullValue_Actual == true)
					{
						outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.BirthDateStringYYYY.Text, "yyyy");
						if (outdesc.NullValue_Actual == false)
							sqlvoterimport.BirthDate.Data = outdesc.Data;
					}
				}
			}

			if (sqlvoterimport.RegDateStringYYYYMMDD != null)
			{

				// RegistrationDate is recreated before parsing, so a failed parse leaves an empty
				// field in place of any earlier value; of the three registration formats, the last
				// present one decides the result.
				sqlvoterimport.RegistrationDate = new ExtCore_DescDateTime(context, "RegistrationDate");
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.RegDateStringYYYYMMDD.Text, "yyyyMMdd");
				if (outdesc.NullValue_Actual == false)
					sqlvoterimport.RegistrationDate.Data = outdesc.Data;
			}

			if (sqlvoterimport.RegDateStringYYMMDD != null)
			{

				sqlvoterimport.RegistrationDate = new ExtCore_DescDateTime(context, "RegistrationDate");
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.RegDateStringYYMMDD.Text, "yyMMdd");
				if (outdesc.NullValue_Actual == false)
					sqlvoterimport.RegistrationDate.Data = outdesc.Data;
			}

			if (sqlvoterimport.RegDateStringMMDDYYYY != null)
			{

				sqlvoterimport.RegistrationDate = new ExtCore_DescDateTime(context, "RegistrationDate");
				outdesc = ExtCore_DescDateTime.ParseDate(context, sqlvoterimport.RegDateStringMMDDYYYY.Text, "MMddyyyy");
				if (outdesc.NullValue_Actual == false)
					sqlvoterimport.RegistrationDate.Data = outdesc.Data;
			}

		}

		/// <summary>
		/// Splits the name source columns into name parts, joins the phone pieces into home,
		/// alternate and business numbers, then normalizes the case of first, middle and last
		/// names.
		/// </summary>
		public void Fix_Find_NamePersonal()
		{
			string x;
			string OutLast = "";
			string OutFirst = "";
			string OutMiddle = "";
			string OutTitle = "";
			string OutSuffix = "";
			string OutNick = "";
			bool retv;


			if (sqlvoterimport.FullName != null)
			{
				// The full name is split into title, first, middle, last and suffix, and all five
				// fields are recreated with widths 20, 50, 50, 50 and 20.
				ExtCore_Util.ExtractNameParts(context, sqlvoterimport.FullName.Text, ref OutTitle, ref OutFirst, ref OutMiddle, ref OutLast, ref OutSuffix);
				sqlvoterimport.Title = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_Title, "Title", "Title", 20);
				sqlvoterimport.FirstName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_FirstName, "FirstName", "FirstName", 50);
				sqlvoterimport.MiddleName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_MiddleName, "MiddleName", "MiddleName", 50);
				sqlvoterimport.LastName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_LastName, "LastName", "LastName", 50);
				sqlvoterimport.Suffix = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_Suffix, "Suffix", "Suffix", 20);
                sqlvoterimport.Title.Assign_Trim_Truncate(OutTitle);
                sqlvoterimport.FirstName.Assign_Trim_Truncate(OutFirst);
                sqlvoterimport.MiddleName.Assign_Trim_Truncate(OutMiddle);
                sqlvoterimport.LastName.Assign_Trim_Truncate(OutLast);
                sqlvoterimport.Suffix.Assign_Trim_Truncate(OutSuffix);
            }

			if (sqlvoterimport.NameLastFirstandMiddle != null)
			{
				// The "last, first middle" form recreates only first, middle and last, replacing
				// any fields set from a full name above.
				ExtCore_Util.ExtractNameParts_LastFirstMiddle(context, sqlvoterimport.NameLastFirstandMiddle.Text, ref OutLast, ref OutFirst, ref OutMiddle);
				sqlvoterimport.FirstName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_FirstName, "FirstName", "FirstName", 50);
				sqlvoterimport.MiddleName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_MiddleName, "MiddleName", "MiddleName", 50);
				sqlvoterimport.LastName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_LastName, "LastName", "LastName", 50);
				sqlvoterimport.FirstName.Assign_Trim_Truncate(OutFirst);
				sqlvoterimport.MiddleName.Assign_Trim_Truncate(OutMiddle);
				sqlvoterimport.LastName.Assign_Trim_Truncate(OutLast);
			}


			if (sqlvoterimport.NameLastFirstandMiddleSuffix != null)
			{
				// Same as above with a suffix; it runs later, so it wins over the two earlier name
				// sources.
				ExtCore_Util.ExtractNameParts_LastFirstMiddleSuffix(context, sqlvoterimport.NameLastFirstandMiddleSuffix.Text, ref OutLast, ref OutFirst, ref OutMiddle, ref OutSuffix);
				sqlvoterimport.FirstName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_FirstName, "FirstName", "FirstName", 50);
				sqlvoterimport.MiddleName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_MiddleName, "MiddleName", "MiddleName", 50);
				sqlvoterimport.LastName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_LastName, "LastName", "LastName", 50);
				sqlvoterimport.Suffix = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_Suffix, "Suffix", "Suffix", 20);
				sqlvoterimport.FirstName.Assign_Trim_Truncate(OutFirst);
				sqlvoterimport.MiddleName.Assign_Trim_Truncate(OutMiddle);
				sqlvoterimport.LastName.Assign_Trim_Truncate(OutLast);
				sqlvoterimport.Suffix.Assign_Trim_Truncate(OutSuffix);
			}




			if (sqlvoterimport.NameFirstandMiddle != null)
			{
				// A failed first/middle split throws and aborts the rest of this method; these
				// fields are 100 wide, unlike the 50 used above.
				retv = ExtCore_Util.ExtractNameParts_FirstMiddle(context, sqlvoterimport.NameFirstandMiddle.Text, ref OutFirst, ref OutMiddle);
				if (retv == false)
					throw new ExtCore_Exception("First Middle Name not found.");

				sqlvoterimport.FirstName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_FirstName, "FirstName", "FirstName", 100);
				sqlvoterimport.MiddleName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_MiddleName, "MiddleName", "MiddleName", 100);
                sqlvoterimport.FirstName.Assign_Trim_Truncate(OutFirst);
                sqlvoterimport.MiddleName.Assign_Trim_Truncate(OutMiddle);


			}

			if (sqlvoterimport.NameLastandSuffix != null)
			{
				// A failed last/suffix split also throws; last name and suffix are recreated 100
				// wide.
				retv = ExtCore_Util.ExtractNameParts_LastSuffix(context, sqlvoterimport.NameLastandSuffix.Text, ref OutLast, ref OutSuffix);
				if (retv == false)
					throw new ExtCore_Exception("Last Suffix Name not found.");
				sqlvoterimport.LastName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_LastName, "LastName", "LastName", 100);
				sqlvoterimport.Suffix = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_Suffix, "Suffix", "Suffix", 100);
                sqlvoterimport.LastName.Assign_Trim_Truncate(OutLast);
                sqlvoterimport.Suffix.Assign_Trim_Truncate(OutSuffix);
			}

			if (sqlvoterimport.NameFirstandMiddleandNick != null)
			{
				// Splits first, middle and nickname; a failure throws with the same message as the
				// first/middle case.
				retv = ExtCore_Util.ExtractNameParts_FirstMiddleNick(context, sqlvoterimport.NameFirstandMiddleandNick.Text, ref OutFirst, ref OutMiddle, ref OutNick);
				if (retv == false)
					throw new ExtCore_Exception("First Middle Name not found.");
				sqlvoterimport.FirstName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_FirstName, "FirstName", "FirstName", 100);
				sqlvoterimport.MiddleName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_MiddleName, "MiddleName", "MiddleName", 100);
				sqlvoterimport.NickName = new ExtCore_DescString(context, TrlCore_SqlTable_Voter_Import._ID_NickName, "NickName", "NickName", 50);
                sqlvoterimport.FirstName.Assign_Trim_Truncate(OutFirst);
                sqlvoterimport.MiddleName.Assign_Trim_Truncate(OutMiddle);
                sqlvoterimport.NickName.Assign_Trim_Truncate(OutNick);
            }



			if (sqlvoterimport.PhoneBuilder1 != null)
			{
				sqlvoterimport.HomePhone = new ExtCore_DescString(context, "HomePhone", 50);


				// Phone pieces are joined with no separator, e.g. "713", "555" and "0100" give
				// "7135550100", before the library formats the result.
				x = "";

				if (sqlvoterimport.PhoneBuilder1.Text != "")
					x += sqlvoterimport.PhoneBuilder1.Text;
				if (sqlvoterimport.PhoneBuilder2 != null)
				{
					if (sqlvoterimport.PhoneBuilder2.Text != "")
						x += sqlvoterimport.PhoneBuilder2.Text;
				}
				if (sqlvoterimport.PhoneBuilder3 != null)
				{
					if (sqlvoterimport.PhoneBuilder3.Text != "")
						x += sqlvoterimport.PhoneBuilder3.Text;
				}
				// The home phone goes through GetStoredFromUnknownFormat, while the alternate and
				// business numbers below use GetFullFromBadPhone_USA.
				x = ExtCore_Phone.GetStoredFromUnknownFormat(context, x);
				sqlvoterimport.HomePhone.Text = x;

			}

			if (sqlvoterimport.AltPhoneBuilder1 != null)
			{
				sqlvoterimport.AltPhone = new ExtCore_DescString(context, "AltPhone", 50);

				x = "";

				if (sqlvoterimport.AltPhoneBuilder1.Text != "")
					x += sqlvoterimport.AltPhoneBuilder1.Text;
				if (sqlvoterimport.AltPhoneBuilder2 != null)
				{
					if (sqlvoterimport.AltPhoneBuilder2.Text != "")
						x += sqlvoterimport.AltPhoneBuilder2.Text;
				}
				if (sqlvoterimport.AltPhoneBuilder3 != null)
				{
					if (sqlvoterimport.AltPhoneBuilder3.Text != "")
						x += sqlvoterimport.AltPhoneBuilder3.Text;
				}
				// Alternate phone pieces are joined the same way as the home phone, then
				// reformatted.
				x = ExtCore_Phone.GetFullFromBadPhone_USA(context, x);
				sqlvoterimport.AltPhone.Text = x;
			}

			if (sqlvoterimport.BusPhoneBuilder1 != null)
			{
				sqlvoterimport.BusPhone = new ExtCore_DescString(context, "BusPhone", 50);
				x = "";

				if (sqlvoterimport.BusPhoneBuilder1.Text != "")
					x += sqlvoterimport.BusPhoneBuilder1.Text;
				if (sqlvoterimport.BusPhoneBuilder2 != null)
				{
					if (sqlvoterimport.BusPhoneBuilder2.Text != "")
						x += sqlvoterimport.BusPhoneBuilder2.Text;
				}
				if (sqlvoterimport.BusPhoneBuilder3 != null)
				{
					if (sqlvoterimport.BusPhoneBuilder3.Text != "")
						x += sqlvoterimport.BusPhoneBuilder3.Text;
				}
				// Business phone pieces are joined the same way, then reformatted.
				x = ExtCore_Phone.GetFullFromBadPhone_USA(context, x);
				sqlvoterimport.BusPhone.Text = x;
			}



			// Case is fixed only after every name source has run; the last name uses its own
			// casing rule, while title, suffix and nickname are left as assigned.
			if (sqlvoterimport.LastName != null)
				sqlvoterimport.LastName.Text = ExtCore_Util.SetCase_LastName(context, sqlvoterimport.LastName.Text.Trim());

			if (sqlvoterimport.FirstName != null)
				sqlvoterimport.FirstName.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.FirstName.Text.Trim());

			if (sqlvoterimport.MiddleName != null)
				sqlvoterimport.MiddleName.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterimport.MiddleName.Text.Trim());

		}

	}
}
