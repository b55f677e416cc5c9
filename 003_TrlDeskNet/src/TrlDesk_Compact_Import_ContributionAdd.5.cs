/*
 * Merges one imported contributor row into an existing voter row. VoterImportAddress is prepared
 * and its addresses are built first. Then name, phone, employer, user, email and flag fields are
 * copied from the import row field by field. After that the voter row is saved, the helper writes
 * its address rows, and the collected change text goes to the log. Most fields follow one pattern:
 * a null import field is skipped, an empty voter field is filled silently, and a replaced value
 * first gets an "Old ... Changed on" line with the current short date. A second method applies the
 * same phone rules to a voter and log string passed by reference, with no SQL call of its own.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;
using ExtDeskNet;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
	{
		/// <summary>
		/// Updates one matched voter from its import row, using the address state already held by
		/// VoterImportAddress. IntCountUpdateVoter is raised on entry and is lowered again only if
		/// the SQL update itself throws.
		/// </summary>
		public void Import_Detail_UpdateVoter(ExtCore_SqlConn sqlconn,TrlCore_SqlTable_Voter sqlvoter,TrlCore_SqlTable_Voter_Import sqlvoterimport)
		{
			string strChangeDate;
			// Collects every change note for this voter; it is written through
			// Import_Detail_WriteLog at the end, and only if something was appended.
			string strLog="";
			// Resets the helper's log line for this record. Strings are immutable, so the later
			// appends to strLog stay local and never reach StrLogLine.
			VoterImportAddress.StrLogLine = strLog;
			this.IntCountUpdateVoter++;

			// The helper calls keep this order: GetTheTwoUpdateTables, then Create_Address, then
			// the optional second address, then UpdateVoter_Addresses_Default, and after the voter
			// save, Update_VoterAddress.
			this.VoterImportAddress.GetTheTwoUpdateTables(sqlconn);

			this.VoterImportAddress.Create_Address(sqlconn,true);
			// A second address is built only when the helper's FlgSecondAddress is set.
			if (this.VoterImportAddress.FlgSecondAddress)
				this.VoterImportAddress.Create_Address_2nd(sqlconn,true);

			if (sqlvoterimport.MiddleName!=null)
			{
				// The change happens only when the two texts differ, and an empty import value
				// also counts. For example, a stored "A" with an imported "" is logged and
				// overwritten with "".
				if (sqlvoter.MiddleName.Text=="" || sqlvoter.MiddleName.Text!=sqlvoterimport.MiddleName.Text)
				{
					if (sqlvoter.MiddleName.Text!=sqlvoterimport.MiddleName.Text)
					{
						strLog += "\nOld MiddleName="+sqlvoter.MiddleName.Text+" Changed on "+System.DateTime.Now.ToString("d");
						sqlvoter.MiddleName.Assign_Trim_Truncate(sqlvoterimport.MiddleName);
					}
				}
			}

			this.VoterImportAddress.UpdateVoter_Addresses_Default();

			// The effective address date is copied whenever the import supplies the field, with no
			// comparison and no log line.
			if (sqlvoterimport.AddressEffectiveDate!=null)
				sqlvoter.EffectiveAddressDate.Data = sqlvoterimport.AddressEffectiveDate.Data;

			if (sqlvoterimport.NationalChangeOfAddressDateStringyymmdd!=null)
			{
				// Only the import row changes here: a fresh NationalChangeOfAddressDate descriptor
				// replaces any earlier one, and it is filled by parsing the text as "MMddyyyy". If
				// the parse gives a null value, the fresh descriptor is left as constructed.
				strChangeDate = sqlvoterimport.NationalChangeOfAddressDateStringyymmdd.Text;
				sqlvoterimport.NationalChangeOfAddressDate = new ExtCore_DescDateTime(context,"NationalChangeOfAddressDate");
				ExtCore_DescDateTime desctemp = ExtCore_DescDateTime.ParseDate(context,strChangeDate,"MMddyyyy");
				if (!desctemp.NullValue)
					sqlvoterimport.NationalChangeOfAddressDate.Data = desctemp.Data;
			}

			if (sqlvoterimport.Title!=null)
			{
				if (sqlvoter.Title.Text=="" || sqlvoter.Title.Text!=sqlvoterimport.Title.Text)
				{
					// Unlike MiddleName, a blank or whitespace-only imported title never replaces
					// a stored one.
					if (sqlvoter.Title.Text!=sqlvoterimport.Title.Text && sqlvoterimport.Title.Text.Trim()!="")
					{
						strLog += "\nOld Title="+sqlvoter.Title.Text+" Changed on "+System.DateTime.Now.ToString("d");
						sqlvoter.Title.Assign_Trim_Truncate(sqlvoterimport.Title);
					}
				}
			}

			if (sqlvoterimport.Suffix!=null)
			{
				if (sqlvoter.Suffix.Text=="" || sqlvoter.Suffix.Text!=sqlvoterimport.Suffix.Text)
				{
					// Same rule as Title: the import value must differ and must not be blank after
					// trimming.
					if (sqlvoter.Suffix.Text!=sqlvoterimport.Suffix.Text && sqlvoterimport.Suffix.Text.Trim()!="")
					{
						strLog += "\nOld Suffix="+sqlvoter.Suffix.Text+" Changed on "+System.DateTime.Now.ToString("d");
						sqlvoter.Suffix.Assign_Trim_Truncate(sqlvoterimport.Suffix);
					}
				}
			}

			if (sqlvoterimport.HomePhone!=null)
			{
				// Only the home number is skipped when its text is blank; the other phone fields
				// below have no such check.
				if (sqlvoterimport.HomePhone.Text.Trim() != "")
				{
					// The import number is normalized before the comparison, so a stored number
					// already in that form is left alone and not logged.
					string strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.HomePhone.Text);
					if (sqlvoter.PhoneHome.Text=="") sqlvoter.PhoneHome.Text = strTemp;
					else if (sqlvoter.PhoneHome.Text!=strTemp)
					{
						// The old home number moves to PhoneAlt only when PhoneAlt is empty and
						// the import row has an AltPhone field. Example: stored home X and empty
						// alt, imported home Y and alt Z. After this block home is Y and alt is X.
						// The AltPhone block below then logs X and sets alt to Z.
						if (sqlvoter.PhoneAlt.Text == "" && sqlvoterimport.AltPhone!=null)
						{
							strLog+="\nOld Phone Numbers Home="+sqlvoter.PhoneHome.Text+"Moved to Alt Phone Changed on "+DateTime.Now.ToString("d");
							sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text; 
							sqlvoter.PhoneHome.Text = strTemp;
						}
						else
						{
							// With no empty alt slot, or no AltPhone field in the import, the old
							// home number is only logged and then overwritten.
							strLog+="\nOld Phone Numbers Home="+sqlvoter.PhoneHome.Text+" Changed on "+DateTime.Now.ToString("d");
							sqlvoter.PhoneHome.Text = strTemp;
						}
					}
				}
			}
			if (sqlvoterimport.HomePhoneExt!=null)
			{
				// Extensions are copied as raw text with no normalization. The else branch logs
				// and overwrites even when the two values are equal.
				if (sqlvoter.PhoneHomeExt.Text=="") sqlvoter.PhoneHomeExt.Text = sqlvoterimport.HomePhoneExt.Text;
				else
				{
					strLog+="\nOld Phone Numbers HomePhoneExt="+sqlvoter.PhoneHomeExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneHomeExt.Text = sqlvoterimport.HomePhoneExt.Text; 
				}
			}

			if (sqlvoterimport.AltPhone!=null)
			{
				string strTemp;
				// The alt number has no blank check, so whatever the normalizer returns for an
				// empty import value replaces a stored alt number.
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.AltPhone.Text);
				if (sqlvoter.PhoneAlt.Text=="") sqlvoter.PhoneAlt.Text = strTemp;
				else
				{
					strLog+="\nOld Phone Numbers Alt="+sqlvoter.PhoneAlt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneAlt.Text = strTemp; 
				}
			}
			if (sqlvoterimport.AltPhoneExt!=null)
			{
				if (sqlvoter.PhoneAltExt.Text=="") sqlvoter.PhoneAltExt.Text = sqlvoterimport.AltPhoneExt.Text;
				else
				{
					strLog+="\nOld Phone Numbers AltPhoneExt="+sqlvoter.PhoneAltExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneAltExt.Text = sqlvoterimport.AltPhoneExt.Text;
				}
			}

			// The business, business fax, cell and fax numbers below follow the alt pattern:
			// normalize, fill if empty, otherwise log and overwrite without comparing.
			if (sqlvoterimport.BusPhone!=null)
			{
				string strTemp;
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.BusPhone.Text);
				if (sqlvoter.PhoneBus.Text=="") sqlvoter.PhoneBus.Text = strTemp;
				else
				{
					strLog+="\nOld Phone Numbers Bus="+sqlvoter.PhoneBus.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBus.Text = strTemp;
				}
			}
			if (sqlvoterimport.BusPhoneExt!=null)
			{
				if (sqlvoter.PhoneBusExt.Text=="") sqlvoter.PhoneBusExt.Text = sqlvoterimport.BusPhoneExt.Text;
				else
				{
					strLog+="\nOld Phone Numbers BusPhoneExt="+sqlvoter.PhoneBusExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBusExt.Text = sqlvoterimport.BusPhoneExt.Text;
				}
			}

			// Business fax number and its extension, with the same fill-or-overwrite rule.
			if (sqlvoterimport.BusFaxPhone!=null)
			{
				string strTemp;
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.BusFaxPhone.Text);
				if (sqlvoter.PhoneBusFax.Text=="") sqlvoter.PhoneBusFax.Text = strTemp;
				else
				{
					strLog+="\nOld Phone Numbers BusFaxPhone="+sqlvoter.PhoneBusFax.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBusFax.Text = strTemp;
				}
			}
			if (sqlvoterimport.BusFaxPhoneExt!=null)
			{
				if (sqlvoter.PhoneBusFaxExt.Text=="") sqlvoter.PhoneBusFaxExt.Text = sqlvoterimport.BusFaxPhoneExt.Text;
				else
				{
					strLog+="\nOld Phone Numbers BusFaxPhoneExt="+sqlvoter.PhoneBusFaxExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBusFaxExt.Text = sqlvoterimport.BusFaxPhoneExt.Text;
				}
			}

			// Cell number and its extension, with the same fill-or-overwrite rule.
			if (sqlvoterimport.CellPhone!=null)
			{
				string strTemp;
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.CellPhone.Text);
				if (sqlvoter.PhoneCell.Text=="") sqlvoter.PhoneCell.Text = strTemp;
				else
				{
					strLog+="\nOld Phone Numbers CellPhone="+sqlvoter.PhoneCell.Text+" Changed on "+DateTime.Now.ToString("d");
						sqlvoter.PhoneCell.Text = strTemp;
				}
			}
			if (sqlvoterimport.CellPhoneExt!=null)
			{
				if (sqlvoter.PhoneCellExt.Text=="") sqlvoter.PhoneCellExt.Text = sqlvoterimport.CellPhoneExt.Text;
				else
				{
					strLog+="\nOld Phone Numbers CellPhoneExt="+sqlvoter.PhoneCellExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneCellExt.Text = sqlvoterimport.CellPhoneExt.Text; 
				}
			}

			// General fax number and its extension, the last pair handled before the employer
			// fields.
			if (sqlvoterimport.FaxPhone!=null)
			{
				string strTemp;
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.FaxPhone.Text);
				if (sqlvoter.PhoneFax.Text=="") sqlvoter.PhoneFax.Text = strTemp;
				else
				{
					strLog+="\nOld Phone Numbers FaxPhone="+sqlvoter.PhoneFax.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneFax.Text = strTemp;
				}
			}
			if (sqlvoterimport.FaxPhoneExt!=null)
			{
				if (sqlvoter.PhoneFaxExt.Text=="") sqlvoter.PhoneFaxExt.Text = sqlvoterimport.FaxPhoneExt.Text;
				else
				{
					strLog+="\nOld Phone Numbers FaxPhoneExt="+sqlvoter.PhoneFaxExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneFaxExt.Text = sqlvoterimport.FaxPhoneExt.Text;
				}
			}


			// The employer is touched only when the import value is present, not an actual
			// database null, and not blank. Values are compared after trimming, so a difference
			// only in surrounding spaces is not logged.
			if (sqlvoterimport.Employer!=null
				&& !sqlvoterimport.Employer.NullValue_Actual
				&& sqlvoterimport.Employer.Text.Trim()!="")
			{
				if (sqlvoter.Employer.Text=="") sqlvoter.Employer.Assign_Trim_Truncate(sqlvoterimport.Employer);
				else
				{
					if (sqlvoter.Employer.Text.Trim()!=sqlvoterimport.Employer.Text.Trim())
					{
						strLog+="\nOld Employer="+sqlvoter.Employer.Text+" Changed on "+DateTime.Now.ToString("d");
						sqlvoter.Employer.Assign_Trim_Truncate(sqlvoterimport.Employer);
					}
				}
			}

			// Same three-part guard and trimmed comparison as Employer.
			if (sqlvoterimport.Occupation!=null
				&& !sqlvoterimport.Occupation.NullValue_Actual
				&& sqlvoterimport.Occupation.Text.Trim()!="")
			{
				if (sqlvoter.Occupation.Text=="") sqlvoter.Occupation.Assign_Trim_Truncate(sqlvoterimport.Occupation);
				else
				{
					if (sqlvoter.Occupation.Text.Trim()!=sqlvoterimport.Occupation.Text.Trim())
					{
						strLog+="\nOld Occupation="+sqlvoter.Occupation.Text+" Changed on "+DateTime.Now.ToString("d");
						sqlvoter.Occupation.Assign_Trim_Truncate(sqlvoterimport.Occupation);
					}
				}
			}

			// The user fields use Assign_Truncate with no trimming and compare the exact text. An
			// empty import value therefore replaces and logs a non-empty stored one.
			if (sqlvoterimport.User001!=null)
			{
				if (sqlvoter.User001.Text=="") sqlvoter.User001.Assign_Truncate(sqlvoterimport.User001);
				else if (sqlvoter.User001.Text!=sqlvoterimport.User001.Text)
				{
					strLog+="\nOld User001="+sqlvoter.User001.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User001.Assign_Truncate(sqlvoterimport.User001);
				}
			}

			if (sqlvoterimport.User002!=null)
			{
				if (sqlvoter.User002.Text=="") sqlvoter.User002.Assign_Truncate(sqlvoterimport.User002);
				else if (sqlvoter.User002.Text!=sqlvoterimport.User002.Text)
				{
					strLog+="\nOld User002="+sqlvoter.User002.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User002.Assign_Truncate(sqlvoterimport.User002);
				}
			}

			if (sqlvoterimport.User003!=null)
			{
				if (sqlvoter.User003.Text=="") sqlvoter.User003.Assign_Truncate(sqlvoterimport.User003);
				else if (sqlvoter.User003.Text!=sqlvoterimport.User003.Text)
				{
					strLog+="\nOld User003="+sqlvoter.User003.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User003.Assign_Truncate(sqlvoterimport.User003);
				}
			}

			if (sqlvoterimport.User004!=null)
			{
				if (sqlvoter.User004.Text=="") sqlvoter.User004.Assign_Truncate(sqlvoterimport.User004);
				else if (sqlvoter.User004.Text!=sqlvoterimport.User004.Text)
				{
					strLog+="\nOld User004="+sqlvoter.User004.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User004.Assign_Truncate(sqlvoterimport.User004);
				}
			}

			if (sqlvoterimport.User005!=null)
			{
				if (sqlvoter.User005.Text=="") sqlvoter.User005.Assign_Truncate(sqlvoterimport.User005);
				else if (sqlvoter.User005.Text!=sqlvoterimport.User005.Text)
				{
					strLog+="\nOld User005="+sqlvoter.User005.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User005.Assign_Truncate(sqlvoterimport.User005);
				}
			}

			if (sqlvoterimport.User006!=null)
			{
				if (sqlvoter.User006.Text=="") sqlvoter.User006.Assign_Truncate(sqlvoterimport.User006);
				else if (sqlvoter.User006.Text!=sqlvoterimport.User006.Text)
				{
					strLog+="\nOld User006="+sqlvoter.User006.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User006.Assign_Truncate(sqlvoterimport.User006);
				}
			}

			if (sqlvoterimport.User007!=null)
			{
				if (sqlvoter.User007.Text=="") sqlvoter.User007.Assign_Truncate(sqlvoterimport.User007);
				else if (sqlvoter.User007.Text!=sqlvoterimport.User007.Text)
				{
					strLog+="\nOld User007="+sqlvoter.User007.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User007.Assign_Truncate(sqlvoterimport.User007);
				}
			}

			if (sqlvoterimport.User008!=null)
			{
				if (sqlvoter.User008.Text=="") sqlvoter.User008.Assign_Truncate(sqlvoterimport.User008);
				else if (sqlvoter.User008.Text!=sqlvoterimport.User008.Text)
				{
					strLog+="\nOld User008="+sqlvoter.User008.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User008.Assign_Truncate(sqlvoterimport.User008);
				}
			}

			if (sqlvoterimport.User009!=null)
			{
				if (sqlvoter.User009.Text=="") sqlvoter.User009.Assign_Truncate(sqlvoterimport.User009);
				else if (sqlvoter.User009.Text!=sqlvoterimport.User009.Text)
				{
					strLog+="\nOld User009="+sqlvoter.User009.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User009.Assign_Truncate(sqlvoterimport.User009);
				}
			}

			if (sqlvoterimport.User010!=null)
			{
				if (sqlvoter.User010.Text=="") sqlvoter.User010.Assign_Truncate(sqlvoterimport.User010);
				else if (sqlvoter.User010.Text!=sqlvoterimport.User010.Text)
				{
					strLog+="\nOld User010="+sqlvoter.User010.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User010.Assign_Truncate(sqlvoterimport.User010);
				}
			}

			if (sqlvoterimport.User011!=null)
			{
				if (sqlvoter.User011.Text=="") sqlvoter.User011.Assign_Truncate(sqlvoterimport.User011);
				else if (sqlvoter.User011.Text!=sqlvoterimport.User011.Text)
				{
					strLog+="\nOld User011="+sqlvoter.User011.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User011.Assign_Truncate(sqlvoterimport.User011);
				}
			}

			if (sqlvoterimport.User012!=null)
			{
				if (sqlvoter.User012.Text=="") sqlvoter.User012.Assign_Truncate(sqlvoterimport.User012);
				else if (sqlvoter.User012.Text!=sqlvoterimport.User012.Text)
				{
					strLog+="\nOld User012="+sqlvoter.User012.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.User012.Assign_Truncate(sqlvoterimport.User012);
				}
			}

			// EmployeeId is replaced with the trimmed import text through AssignIfDifferent,
			// without a log line.
			if (sqlvoterimport.EmployeeId!=null)
				sqlvoter.EmployeeId.AssignIfDifferent(sqlvoterimport.EmployeeId.Text.Trim());


			if (sqlvoterimport.EMail!=null)
			{
				// An empty primary email is filled first. The list and enabled flags are set only
				// if the trimmed, truncated result is non-empty.
				if (sqlvoter.EmailAddress.Text=="")
				{
					sqlvoter.EmailAddress.Assign_Trim_Truncate(sqlvoterimport.EMail);
					if (sqlvoter.EmailAddress.Text!="")
					{
						sqlvoter.EmailListFlag.Data = true;
						sqlvoter.EmailEnabled.Data = true;
					}
				}
				else
				{
					// With a primary email already present, the import value goes to an empty
					// alternate slot, even when it equals the primary.
					if (sqlvoter.AltEmailAddress.Text=="")
					{
						sqlvoter.AltEmailAddress.Assign_Trim_Truncate(sqlvoterimport.EMail);
						if (sqlvoter.AltEmailAddress.Text!="")
						{
							sqlvoter.AltEmailListFlag.Data = true;
							sqlvoter.AltEmailEnabled.Data = true;
						}
					}
					else
					{
						// When both slots are full, the primary is overwritten and the alternate
						// is left alone. A primary list flag that was off is logged and switched
						// on together with EmailEnabled.
						strLog+="\nOld "+sqlvoter.EmailAddress.Name+"="+sqlvoter.EmailAddress.Text+" Changed on "+DateTime.Now.ToString("d");
						sqlvoter.EmailAddress.Assign_Trim_Truncate(sqlvoterimport.EMail);
						if (!sqlvoter.EmailListFlag.Data)
						{
							strLog+="\nOld "+sqlvoter.EmailListFlag.Name+"="+sqlvoter.EmailListFlag.Data.ToString()+" Changed on "+DateTime.Now.ToString("d");
							sqlvoter.EmailListFlag.Data = true;
							sqlvoter.EmailEnabled.Data = true;
						}
					}
				}
			}

			if (sqlvoterimport.Category!=null)
			{
				// The lobbyist flag is set only for import source 9 and an exact "Lobbyist"
				// category; this code never clears it.
				if (IntSource == 9) //source 9
				{
					if (sqlvoterimport.Category.Text=="Lobbyist")
						sqlvoter.LobbyistFlag.Data = true;
				}
			}

			if (sqlvoterimport.CFBRegistration!=null)
			{
				// The registration text is filled only when the voter has none; an existing value
				// is never replaced.
				if (sqlvoter.CFBRegistration.Text=="")
					sqlvoter.CFBRegistration.Text = sqlvoterimport.CFBRegistration.Text;
			}

			if (sqlvoterimport.AmountFromOther!=null)
			{
				// A non-zero amount adds a contribution note to the log only for import source 6;
				// other sources ignore it.
				if (sqlvoterimport.AmountFromOther.Data!=0)
				{
					if (IntSource==6)
						strLog+="\n- gave $"+sqlvoterimport.AmountFromOther.Data.ToString()+" to Jane Doe's State Senate campaign.";
				}
			}

			try
			{
				// The voter row is saved by its ContactId before the address rows are written.
				sqlvoter.SqlUpdate(sqlconn,sqlvoter.ContactId.Data);
			}
			catch (Exception eolc)
			{
				// The counter raised on entry is undone when the save fails, and the exception is
				// thrown on to the caller. Update_VoterAddress and the log writes below are then
				// skipped.
				this.IntCountUpdateVoter--;
				throw eolc;
			}

			this.VoterImportAddress.Update_VoterAddress(sqlconn);

			// A record with no change notes writes no log entry.
			if (strLog!="")
				Import_Detail_WriteLog(sqlconn,strLog);
			if (sqlvoterimport.arraylistLogNotes!=null)
			{
				// Each extra note from the import row is echoed to the console. Only notes with
				// non-blank text are written to the log, each one tied to this voter's ContactId.
				foreach (ExtCore_DescString descstringtemp in sqlvoterimport.arraylistLogNotes)
				{
					ExtCore_Console.WriteLine(context,"descstringtemp:"+descstringtemp.Name+" text:"+descstringtemp.Text);
					if (descstringtemp.Text.Trim()!="")
						Import_Detail_WriteLog(sqlconn,descstringtemp.Text,sqlvoter.ContactId.Data);
				}
			}
		}

		/// <summary>
		/// Applies the phone and extension rules of Import_Detail_UpdateVoter to the given voter
		/// object and makes no SQL call. The log string is passed by ref so the appended "Old ..."
		/// lines reach the caller.
		/// </summary>
		public void Import_Detail_UpdateVoter_Phones(ExtCore_SqlConn sqlconn,TrlCore_SqlTable_Voter_Import sqlvoterimport,ref TrlCore_SqlTable_Voter sqlvoter,ref string strLogLine)
		{
			if (sqlvoterimport.HomePhone!=null)
			{
				if (sqlvoterimport.HomePhone.Text.Trim() != "")
				{
					string strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.HomePhone.Text);
					if (sqlvoter.PhoneHome.Text=="") sqlvoter.PhoneHome.Text = strTemp;
					else if (sqlvoter.PhoneHome.Text!=strTemp)
					{
						// As in the main method, the old home number moves to PhoneAlt only when
						// PhoneAlt is empty and the import row has AltPhone. The AltPhone block
						// below then logs that moved number and replaces it.
						if (sqlvoter.PhoneAlt.Text == "" && sqlvoterimport.AltPhone!=null)
						{
							strLogLine+="\nOld Phone Numbers Home="+sqlvoter.PhoneHome.Text+"Moved to Alt Phone Changed on "+DateTime.Now.ToString("d");
							sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text; 
							sqlvoter.PhoneHome.Text = strTemp;
						}
						else
						{
							strLogLine+="\nOld Phone Numbers Home="+sqlvoter.PhoneHome.Text+" Changed on "+DateTime.Now.ToString("d");
							sqlvoter.PhoneHome.Text = strTemp;
						}
					}
				}
			}
			if (sqlvoterimport.HomePhoneExt!=null)
			{
				// Extensions are raw text; an existing extension is always logged and overwritten,
				// even when it is unchanged.
				if (sqlvoter.PhoneHomeExt.Text=="") sqlvoter.PhoneHomeExt.Text = sqlvoterimport.HomePhoneExt.Text;
				else
				{
					strLogLine+="\nOld Phone Numbers HomePhoneExt="+sqlvoter.PhoneHomeExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneHomeExt.Text = sqlvoterimport.HomePhoneExt.Text; 
				}
			}

			if (sqlvoterimport.AltPhone!=null)
			{
				string strTemp;
				// No blank check here, so the normalizer's output for an empty value replaces a
				// stored alt number.
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.AltPhone.Text);
				if (sqlvoter.PhoneAlt.Text=="") sqlvoter.PhoneAlt.Text = strTemp;
				else
				{
					strLogLine+="\nOld Phone Numbers Alt="+sqlvoter.PhoneAlt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneAlt.Text = strTemp; 
				}
			}
			if (sqlvoterimport.AltPhoneExt!=null)
			{
				if (sqlvoter.PhoneAltExt.Text=="") sqlvoter.PhoneAltExt.Text = sqlvoterimport.AltPhoneExt.Text;
				else
				{
					strLogLine+="\nOld Phone Numbers AltPhoneExt="+sqlvoter.PhoneAltExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneAltExt.Text = sqlvoterimport.AltPhoneExt.Text;
				}
			}

			if (sqlvoterimport.BusPhone!=null)
			{
				string strTemp;
				// Business number: normalize, fill if empty, otherwise log and overwrite without
				// comparing.
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.BusPhone.Text);
				if (sqlvoter.PhoneBus.Text=="") sqlvoter.PhoneBus.Text = strTemp;
				else
				{
					strLogLine+="\nOld Phone Numbers Bus="+sqlvoter.PhoneBus.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBus.Text = strTemp;
				}
			}
			if (sqlvoterimport.BusPhoneExt!=null)
			{
				if (sqlvoter.PhoneBusExt.Text=="") sqlvoter.PhoneBusExt.Text = sqlvoterimport.BusPhoneExt.Text;
				else
				{
					strLogLine+="\nOld Phone Numbers BusPhoneExt="+sqlvoter.PhoneBusExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBusExt.Text = sqlvoterimport.BusPhoneExt.Text;
				}
			}

			if (sqlvoterimport.BusFaxPhone!=null)
			{
				string strTemp;
				// Business fax number, handled like the business number.
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.BusFaxPhone.Text);
				if (sqlvoter.PhoneBusFax.Text=="") sqlvoter.PhoneBusFax.Text = strTemp;
				else
				{
					strLogLine+="\nOld Phone Numbers BusFaxPhone="+sqlvoter.PhoneBusFax.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBusFax.Text = strTemp;
				}
			}
			if (sqlvoterimport.BusFaxPhoneExt!=null)
			{
				if (sqlvoter.PhoneBusFaxExt.Text=="") sqlvoter.PhoneBusFaxExt.Text = sqlvoterimport.BusFaxPhoneExt.Text;
				else
				{
					strLogLine+="\nOld Phone Numbers BusFaxPhoneExt="+sqlvoter.PhoneBusFaxExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneBusFaxExt.Text = sqlvoterimport.BusFaxPhoneExt.Text;
				}
			}

			if (sqlvoterimport.CellPhone!=null)
			{
				string strTemp;
				// Cell number, handled like the business number.
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.CellPhone.Text);
				if (sqlvoter.PhoneCell.Text=="") sqlvoter.PhoneCell.Text = strTemp;
				else
				{
					strLogLine+="\nOld Phone Numbers CellPhone="+sqlvoter.PhoneCell.Text+" Changed on "+DateTime.Now.ToString("d");
						sqlvoter.PhoneCell.Text = strTemp;
				}
			}
			if (sqlvoterimport.CellPhoneExt!=null)
			{
				if (sqlvoter.PhoneCellExt.Text=="") sqlvoter.PhoneCellExt.Text = sqlvoterimport.CellPhoneExt.Text;
				else
				{
					strLogLine+="\nOld Phone Numbers CellPhoneExt="+sqlvoter.PhoneCellExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneCellExt.Text = sqlvoterimport.CellPhoneExt.Text; 
				}
			}

			if (sqlvoterimport.FaxPhone!=null)
			{
				string strTemp;
				// General fax number, handled like the business number. Its extension below ends
				// the method, which returns with the voter changed only in memory.
				strTemp = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlvoterimport.FaxPhone.Text);
				if (sqlvoter.PhoneFax.Text=="") sqlvoter.PhoneFax.Text = strTemp;
				else
				{
					strLogLine+="\nOld Phone Numbers FaxPhone="+sqlvoter.PhoneFax.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneFax.Text = strTemp;
				}
			}
			if (sqlvoterimport.FaxPhoneExt!=null)
			{
				if (sqlvoter.PhoneFaxExt.Text=="") sqlvoter.PhoneFaxExt.Text = sqlvoterimport.FaxPhoneExt.Text;
				else
				{
					strLogLine+="\nOld Phone Numbers FaxPhoneExt="+sqlvoter.PhoneFaxExt.Text+" Changed on "+DateTime.Now.ToString("d");
					sqlvoter.PhoneFaxExt.Text = sqlvoterimport.FaxPhoneExt.Text;
				}
			}
		}
	}
}
