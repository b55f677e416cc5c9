/*
 * Merges one imported voter row into an existing voter record, then writes the record back only
 * when something changed. ImportDetail_UpdateVoter visits each import column in turn and skips any
 * column the import did not supply, which shows up as a null field object. For most columns it
 * appends the old value and today's date to the shared StrLogLine before overwriting, and it adds
 * each newly stored email to the shared StrEmailsImported, so both grow across calls.
 * ImportDetail_UpdateVoter_Address_CheckDate compares the class-level sqlvoter and sqlvoterimport
 * address effective dates and returns 0, 1 or 2.
 */
using System;
using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{

		//??ImportDetail_UpdateVoter(sqlconn, sqlvoter, sqlvoterimport )////////////////////////////////////////////////
		public void ImportDetail_UpdateVoter(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter_Import sqlvoter_import)
		{	// The voter imported is new to this poll
			// Get this field from the Import
			ExtCore_DescDateTime d;
			string s, x;

			// The voter number is only filled when the stored one is empty, so an existing number
			// is never replaced by the import.
			if (sqlvoter_import.SOSVoterNumber is not null)
			{
				if (sqlvoter.VoterNumber.Text == "")
					sqlvoter.VoterNumber.AssignIfDifferent(sqlvoter_import.SOSVoterNumber);
			}




			if (sqlvoter_import.AffidavitNumber is not null)
			{
				// The old affidavit number is logged only on a difference, but the assignment
				// below runs either way; AssignIfDifferent leaves an equal value alone.
				if (sqlvoter.AffidavitNumber.Text != sqlvoter_import.AffidavitNumber.Text)
					StrLogLine = StrLogLine + "\n old Affidavit Number=" + sqlvoter.AffidavitNumber.Text + " Changed on " + System.DateTime.Now.ToString("d");

				sqlvoter.AffidavitNumber.AssignIfDifferent(sqlvoter_import.AffidavitNumber);
			}




			if (sqlvoter_import.FirstName is not null)
			{
				// An all-upper or all-lower import name is recased in place on the import object
				// before the comparison, so a stored "Mary" and an imported "MARY" compare equal
				// and nothing is logged.
				if (!sqlvoter_import.FirstName.IsMixedCase())
					sqlvoter_import.FirstName.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FirstName.Text);

				if (sqlvoter.FirstName.Text != sqlvoter_import.FirstName.Text)
				{
					StrLogLine = StrLogLine + "\n old First name=" + sqlvoter.FirstName.Text + " Changed on " + System.DateTime.Now.ToString("d");

					sqlvoter.FirstName.AssignIfDifferent(sqlvoter_import.FirstName.Text);
				}
			}



			if (sqlvoter_import.NickName is not null)
			{
				// The First Name, Last Name, and Middle Name	    

				if (sqlvoter.NickName.Text != sqlvoter_import.NickName.Text)
				{
					// The old nickname is logged only when one was stored; filling an empty
					// nickname is not recorded as a change.
					if (sqlvoter.NickName.Text != "")
						StrLogLine = StrLogLine + "\n old Nick name=" + sqlvoter.NickName.Text + " Changed on " + System.DateTime.Now.ToString("d");
				}

				sqlvoter.NickName.AssignIfDifferent(sqlvoter_import.NickName.Text);
			}



			if (sqlvoter_import.MiddleName is not null)
			{
				if (!sqlvoter_import.MiddleName.IsMixedCase())
					sqlvoter_import.MiddleName.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.MiddleName.Text);

				// Filling an empty middle name writes no log line; only replacing a different
				// non-empty one does.
				if (sqlvoter.MiddleName.Text == "")
					sqlvoter.MiddleName.AssignIfDifferent(sqlvoter_import.MiddleName);
				else
					if (sqlvoter.MiddleName.Text != sqlvoter_import.MiddleName.Text)
				{
					StrLogLine = StrLogLine + "\n old Middle name=" + sqlvoter.MiddleName.Text + " Changed on " + System.DateTime.Now.ToString("d");

					sqlvoter.MiddleName.AssignIfDifferent(sqlvoter_import.MiddleName.Text);
				}
				else
				{ // = no change
				}
			}



			if (sqlvoter_import.LastName is not null)
			{
				// Last names use their own recasing routine rather than the first-letter rule
				// applied to first and middle names.
				if (!sqlvoter_import.LastName.IsMixedCase())
					sqlvoter_import.LastName.Text = ExtCore_Util.SetCase_LastName(context, sqlvoter_import.LastName.Text);

				if (sqlvoter.LastName.Text != sqlvoter_import.LastName.Text)
				{
					StrLogLine = StrLogLine + "\n old Last name=" + sqlvoter.LastName.Text + " Changed on " + System.DateTime.Now.ToString("d");

					sqlvoter.LastName.AssignIfDifferent(sqlvoter_import.LastName);
				}
			}


			if (sqlvoter_import.FamilyNotes is not null)
			{
				if (!sqlvoter_import.FamilyNotes.IsMixedCase())
					sqlvoter_import.FamilyNotes.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FamilyNotes.Text);

				// The import's family notes column is stored into the voter's Family field.
				if (sqlvoter.Family.Text != sqlvoter_import.FamilyNotes.Text)
				{
					StrLogLine = StrLogLine + "\n old Family =" + sqlvoter.Family.Text + " Changed on " + System.DateTime.Now.ToString("d");

					sqlvoter.Family.AssignIfDifferent(sqlvoter_import.FamilyNotes);
				}
			}


			// Get the Sex from the Card Import
			if (sqlvoter_import.Sex is not null)
			{
				// A blank or whitespace-only sex value is ignored, so it never clears what is
				// stored.
				if (sqlvoter_import.Sex.Text.Trim() != "")
				{
					x = sqlvoter_import.Sex.Text.Trim();
					// Only the first character is kept and uppercased. For example "female "
					// becomes "F", and "unknown" becomes "U", which the next test turns into "S".
					x = x.Substring(0, 1);
					x = x.ToUpper();

					if (x != "M" && x != "F") x = "S";

					if (x != "")
						StrLogLine = StrLogLine + "\nOld Sex =" + sqlvoter.Sex.Text + " changed on " + System.DateTime.Now.ToString("d");


					sqlvoter.Sex.AssignIfDifferent_Truncate(x);
				}
			}

			if (sqlvoter_import.Party is not null)
			{
				if (sqlvoter_import.Party.Text.Trim() != "")
				{
					// The old party is logged whenever one is stored, and the import text is
					// mapped through ImportDetail_Party with ArrayParty before it is stored.
					if (sqlvoter.Party.Text.Trim() != "")
						StrLogLine = StrLogLine + "\nOld Party =" + sqlvoter.Party.Text + " changed on " + System.DateTime.Now.ToString("d");

					sqlvoter.Party.AssignIfDifferent(TrlCore_VoterImport.ImportDetail_Party(ArrayParty, sqlvoter_import.Party.Text, true));
				}
			}

			// Assign the address fields from the Import
			VoterImport.UpdateVoter_Addresses_Default();




			// The effective date is copied as raw Data, null or not, with no comparison and no
			// log.
			if (sqlvoter_import.AddressEffectiveDate is not null)
				sqlvoter.EffectiveAddressDate.Data = sqlvoter_import.AddressEffectiveDate.Data;

			if (sqlvoter_import.NationalChangeOfAddressDateStringyymmdd is not null)
			{
				// The text is parsed into a new date object on the import record, not on the
				// voter. When the parse fails and returns a null value, the new object is left
				// unset.
				x = sqlvoter_import.NationalChangeOfAddressDateStringyymmdd.Text;
				sqlvoter_import.NationalChangeOfAddressDate = new ExtCore_DescDateTime(context, "NationalChangeOfAddressDate");
				d = ExtCore_DescDateTime.ParseDate(context, x, "MMddyyyy");
				if (!d.NullValue)
					sqlvoter_import.NationalChangeOfAddressDate.Data = d.Data;
			}


			// Assign the household from the Import

			if (sqlvoter_import.HouseholdRecord is not null)
			{
				// An empty household record is filled silently. A non-empty one is logged and then
				// overwritten, so the import always wins here.
				if (sqlvoter.Legacy_Household_HouseholdRecord.Text == "")
					sqlvoter.Legacy_Household_HouseholdRecord.AssignIfDifferent(sqlvoter_import.HouseholdRecord);
				else
				{
					StrLogLine = StrLogLine + "\nOld Household record=" + sqlvoter.Legacy_Household_HouseholdRecord.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.Legacy_Household_HouseholdRecord.AssignIfDifferent(sqlvoter_import.HouseholdRecord);
				}
			}

			if (sqlvoter_import.HouseholdNatRecord is not null)
			{
				if (sqlvoter.HouseholdNatRecord.Text == "")
					sqlvoter.HouseholdNatRecord.AssignIfDifferent(sqlvoter_import.HouseholdNatRecord);
				else
				{
					StrLogLine = StrLogLine + "\nOld National Household record=" + sqlvoter.HouseholdNatRecord.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.HouseholdNatRecord.AssignIfDifferent(sqlvoter_import.HouseholdNatRecord);
				}
			}




			// Assign telephone areacodes and numbers and extensions
			if (sqlvoter_import.HomePhone is not null)
			{
				// A blank import home phone leaves every stored home field alone. A non-blank one
				// is first converted to the stored phone format, so the comparisons below are made
				// on that format.
				if (sqlvoter_import.HomePhone.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.HomePhone.Text);

					// With no stored home phone the new number goes in directly. Any stored
					// extension no longer has a number to go with it, so it is logged and cleared.
					if (sqlvoter.PhoneHome.Text == "")
					{
						sqlvoter.PhoneHome.Text = s;
						if (sqlvoter.PhoneHomeExt.Text != "")
						{ // The old Home phone extension is not empty so log a change
							StrLogLine = StrLogLine + "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
							sqlvoter.PhoneHomeExt.Text = "";
						}
					}
					else if (sqlvoter.PhoneHome.Text != s)
					{ // Old home phone not the same as new home phone

						//  Assign the old Home phone to Alt phone if If the Alt phone is blank and the Alt information  is available in the import file
						if ((sqlvoter.PhoneAlt.Text == "") && (sqlvoter_import.AltPhone is not null))
						{
							StrLogLine = StrLogLine + "\nOld Phone Numbers Home=" + sqlvoter.PhoneHome.Text + "Moved to Alt Phone Changed on " + System.DateTime.Now.ToString("d");
							sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text;
							sqlvoter.PhoneHome.Text = s;
							if (sqlvoter.PhoneHomeExt.Text != "")
							{ // The old Home phone extension is not empty so move it with the phone
								// The extension moves together with the number it belonged to, so
								// the new home number does not inherit it.
								sqlvoter.PhoneAltExt.Text = sqlvoter.PhoneHomeExt.Text;
								sqlvoter.PhoneHomeExt.Text = "";
							}
						}
						else
						{
							// Without room in the alt slot the old home number is only written to
							// the log, and its extension is dropped.
							StrLogLine = StrLogLine + "\nOld Phone Numbers Home=" + sqlvoter.PhoneHome.Text + " Changed on " + System.DateTime.Now.ToString("d");
							sqlvoter.PhoneHome.Text = s;

							if (sqlvoter.PhoneHomeExt.Text != "")
							{ // The old Home phone extension is not empty so log a change
								StrLogLine = StrLogLine + "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
								sqlvoter.PhoneHomeExt.Text = "";
							}
						}
					}
					else
					{ // The old and new Home phone are the same
					}
				}
			}


			// Unlike the phone numbers, extension columns are copied whenever they are present,
			// even when blank, so a blank import extension clears a stored one. This runs after
			// the home phone step, so it can refill an extension that step just cleared.
			if (sqlvoter_import.HomePhoneExt is not null)
			{
				if (sqlvoter.PhoneHomeExt.Text == "")
					sqlvoter.PhoneHomeExt.Text = sqlvoter_import.HomePhoneExt.Text;
				else
				{
					StrLogLine = StrLogLine + "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneHomeExt.Text = sqlvoter_import.HomePhoneExt.Text;
				}
			}



			if (sqlvoter_import.AltPhone is not null)
			{
				// Alt, business, fax and cell numbers all follow one pattern: skip blank import
				// text, convert to stored format, fill an empty slot silently, otherwise log the
				// old value and overwrite.
				if (sqlvoter_import.AltPhone.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.AltPhone.Text);

					if (sqlvoter.PhoneAlt.Text == "")
						sqlvoter.PhoneAlt.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers Alt=" + sqlvoter.PhoneAlt.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneAlt.Text = s;
					}
				}
			}



			if (sqlvoter_import.AltPhoneExt is not null)
			{
				if (sqlvoter.PhoneAltExt.Text == "")
					sqlvoter.PhoneAltExt.Text = sqlvoter_import.AltPhoneExt.Text;
				else
				{
					StrLogLine = StrLogLine + "\nOld Phone Numbers AltPhoneExt=" + sqlvoter.PhoneAltExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneAltExt.Text = sqlvoter_import.AltPhoneExt.Text;
				}
			}

			if (sqlvoter_import.AltPhone2 is not null)
			{
				if (sqlvoter_import.AltPhone2.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.AltPhone2.Text);

					if (sqlvoter.PhoneAlt2.Text == "")
						sqlvoter.PhoneAlt2.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers Alt 2=" + sqlvoter.PhoneAlt2.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneAlt2.Text = s;
					}
				}
			}



			if (sqlvoter_import.AltPhoneExt2 is not null)
			{
				if (sqlvoter.PhoneAlt2Ext.Text == "")
					sqlvoter.PhoneAlt2Ext.Text = sqlvoter_import.AltPhoneExt2.Text;
				else
				{
					StrLogLine = StrLogLine + "\nOld Phone Numbers AltPhone2Ext=" + sqlvoter.PhoneAlt2Ext.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneAlt2Ext.Text = sqlvoter_import.AltPhoneExt2.Text;
				}
			}




			if (sqlvoter_import.BusPhone is not null)
			{
				if (sqlvoter_import.BusPhone.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusPhone.Text);

					if (sqlvoter.PhoneBus.Text == "")
						sqlvoter.PhoneBus.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers Bus=" + sqlvoter.PhoneBus.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneBus.Text = s;
					}
				}
			}



			if (sqlvoter_import.BusPhoneExt is not null)
			{
				if (sqlvoter.PhoneBusExt.Text == "")
					sqlvoter.PhoneBusExt.Text = sqlvoter_import.BusPhoneExt.Text;
				else
				{
					StrLogLine = StrLogLine + "\nOld Phone Numbers BusPhoneExt=" + sqlvoter.PhoneBusExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneBusExt.Text = sqlvoter_import.BusPhoneExt.Text;
				}
			}


			if (sqlvoter_import.BusPhone2 is not null)
			{
				if (sqlvoter_import.BusPhone2.Text.Trim() != "")
				{
					// The import's second business phone is stored in the voter's direct business
					// phone slot.
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusPhone2.Text);

					if (sqlvoter.PhoneBusDirect.Text == "")
						sqlvoter.PhoneBusDirect.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers Bus Direct=" + sqlvoter.PhoneBusDirect.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneBusDirect.Text = s;
					}
				}
			}

			if (sqlvoter_import.BusPhone2Ext is not null)
			{
				if (sqlvoter.PhoneBusDirectExt.Text == "")
					sqlvoter.PhoneBusDirectExt.Text = sqlvoter_import.BusPhone2Ext.Text;
				else
				{
					StrLogLine = StrLogLine + "\nOld Phone Numbers Bus Phone Direct Ext=" + sqlvoter.PhoneBusDirectExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneBusDirectExt.Text = sqlvoter_import.BusPhone2Ext.Text;
				}
			}




			if (sqlvoter_import.BusFaxPhone is not null)
			{
				if (sqlvoter_import.BusFaxPhone.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusFaxPhone.Text);

					if (sqlvoter.PhoneBusFax.Text == "")
						sqlvoter.PhoneBusFax.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers BusFaxPhone=" + sqlvoter.PhoneBusFax.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneBusFax.Text = s;
					}
				}
			}


			if (sqlvoter_import.BusFaxPhoneExt is not null)
			{
				if (sqlvoter.PhoneBusFaxExt.Text == "")
					sqlvoter.PhoneBusFaxExt.Text = sqlvoter_import.BusFaxPhoneExt.Text;
				else
				{

					StrLogLine = StrLogLine + "\nOld Phone Numbers BusFaxPhoneExt=" + sqlvoter.PhoneBusFaxExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneBusFaxExt.Text = sqlvoter_import.BusFaxPhoneExt.Text;
				}
			}



			if (sqlvoter_import.CellPhone is not null)
			{
				if (sqlvoter_import.CellPhone.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.CellPhone.Text);

					if (sqlvoter.PhoneCell.Text == "")
						sqlvoter.PhoneCell.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers CellPhone=" + sqlvoter.PhoneCell.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneCell.Text = s;
					}
				}
			}


			if (sqlvoter_import.CellPhoneExt is not null)
			{

				if (sqlvoter.PhoneCellExt.Text == "")
					sqlvoter.PhoneCellExt.Text = sqlvoter_import.CellPhoneExt.Text;
				else
				{

					StrLogLine = StrLogLine + "\nOld Phone Numbers CellPhoneExt=" + sqlvoter.PhoneCellExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneCellExt.Text = sqlvoter_import.CellPhoneExt.Text;
				}
			}



			if (sqlvoter_import.FaxPhone is not null)
			{
				if (sqlvoter_import.FaxPhone.Text.Trim() != "")
				{
					s = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.FaxPhone.Text);

					if (sqlvoter.PhoneFax.Text == "")
						sqlvoter.PhoneFax.Text = s;
					else
					{
						StrLogLine = StrLogLine + "\nOld Phone Numbers FaxPhone=" + sqlvoter.PhoneFax.Text + " Changed on " + System.DateTime.Now.ToString("d");
						sqlvoter.PhoneFax.Text = s;
					}
				}
			}


			if (sqlvoter_import.FaxPhoneExt is not null)
			{
				if (sqlvoter.PhoneFaxExt.Text == "")
					sqlvoter.PhoneFaxExt.Text = sqlvoter_import.FaxPhoneExt.Text;
				else
				{
					StrLogLine = StrLogLine + "\nOld Phone Numbers FaxPhoneExt=" + sqlvoter.PhoneFaxExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
					sqlvoter.PhoneFaxExt.Text = sqlvoter_import.FaxPhoneExt.Text;
				}
			}




			// Get the Employer and occumation from the Import

			if (sqlvoter_import.Employer is not null)
			{
				// Employer and occupation ignore blank import text, so they cannot be cleared by
				// the import.
				if (sqlvoter_import.Employer.Text.Trim() != "")
					sqlvoter.Employer.AssignIfDifferent(sqlvoter_import.Employer);
			}


			if (sqlvoter_import.Occupation is not null)
			{
				if (sqlvoter_import.Occupation.Text.Trim() != "")
					sqlvoter.Occupation.AssignIfDifferent(sqlvoter_import.Occupation);
			}


			// Job title has no blank check, so an empty import value is passed on to
			// AssignIfDifferent.
			if (sqlvoter_import.JobTitle is not null)
				sqlvoter.JobTitle.AssignIfDifferent(sqlvoter_import.JobTitle);



			//  Email Addresses
			if (sqlvoter_import.AltEmail is not null)
			{
				// A differing alt email replaces the stored one, the old value is logged, and the
				// new address is added to StrEmailsImported with an HTML line break.
				if (sqlvoter.AltEmailAddress.Text != sqlvoter_import.AltEmail.Text)
				{
					StrLogLine = StrLogLine + "\nImport Alt Email,old alt email=" + sqlvoter.AltEmailAddress.Text;
					sqlvoter.AltEmailAddress.AssignIfDifferent(sqlvoter_import.AltEmail);
					StrEmailsImported.AppendLine(sqlvoter.AltEmailAddress.Text.Trim() + "<br>");
				}
			}

			if (sqlvoter_import.EMail is not null)
			{
				// The primary email is handled after the alt email, so the alt slot may already
				// hold the import's alt address here. An empty primary is filled and its list flag
				// set.
				if (sqlvoter.EmailAddress.Text == "")
				{
					sqlvoter.EmailAddress.AssignIfDifferent(sqlvoter_import.EMail);
					sqlvoter.EmailListFlag.Data = true;
					StrEmailsImported.AppendLine(sqlvoter.EmailAddress.Text.Trim() + "<br>");
				}
				else
				{
					if (sqlvoter.EmailAddress.Text == sqlvoter_import.EMail.Text)
					{ // does not set the list flag
					}
					else if (sqlvoter.AltEmailAddress.Text == "")
					{
						sqlvoter.AltEmailAddress.AssignIfDifferent(sqlvoter_import.EMail);
						sqlvoter.AltEmailListFlag.Data = true;
						StrEmailsImported.AppendLine(sqlvoter.AltEmailAddress.Text.Trim() + " (alt email)<br>");
					}
					else
						StrLogLine = StrLogLine + "\nImport Email did not agree with existing emails, not stored.  Not stored email=" + sqlvoter_import.EMail.Text;

				}
			}


			// The following are the User Fields

			if (sqlvoter_import.User001 is not null)
				sqlvoter.User001.AssignIfDifferent(sqlvoter_import.User001);

			// Each user column is copied straight through when present, blank or not.
			if (sqlvoter_import.User002 is not null)
				sqlvoter.User002.AssignIfDifferent(sqlvoter_import.User002);

			if (sqlvoter_import.User003 is not null)
				sqlvoter.User003.AssignIfDifferent(sqlvoter_import.User003);

			if (sqlvoter_import.User004 is not null)
				sqlvoter.User004.AssignIfDifferent(sqlvoter_import.User004);

			if (sqlvoter_import.User005 is not null)
				sqlvoter.User005.AssignIfDifferent(sqlvoter_import.User005);

			if (sqlvoter_import.User006 is not null)
				sqlvoter.User006.AssignIfDifferent(sqlvoter_import.User006);

			if (sqlvoter_import.User007 is not null)
				sqlvoter.User007.AssignIfDifferent(sqlvoter_import.User007);

			if (sqlvoter_import.User008 is not null)
				sqlvoter.User008.AssignIfDifferent(sqlvoter_import.User008);

			if (sqlvoter_import.User009 is not null)
				sqlvoter.User009.AssignIfDifferent(sqlvoter_import.User009);

			if (sqlvoter_import.User010 is not null)
				sqlvoter.User010.AssignIfDifferent(sqlvoter_import.User010);

			if (sqlvoter_import.User011 is not null)
				sqlvoter.User011.AssignIfDifferent(sqlvoter_import.User011);

			if (sqlvoter_import.User012 is not null)
				sqlvoter.User012.AssignIfDifferent(sqlvoter_import.User012);


			if (sqlvoter_import.UserDecimal01 is not null)
				sqlvoter.UserDecimal01.AssignIfDifferent(sqlvoter_import.UserDecimal01);

			if (sqlvoter_import.UserDecimal02 is not null)
				sqlvoter.UserDecimal02.AssignIfDifferent(sqlvoter_import.UserDecimal02);

			if (sqlvoter_import.UserDecimal03 is not null)
				sqlvoter.UserDecimal03.AssignIfDifferent(sqlvoter_import.UserDecimal03);

			if (sqlvoter_import.UserDecimal04 is not null)
				sqlvoter.UserDecimal04.AssignIfDifferent(sqlvoter_import.UserDecimal04);

			if (sqlvoter_import.UserDate1 is not null)
				sqlvoter.UserDate1.AssignIfDifferent(sqlvoter_import.UserDate1);

			if (sqlvoter_import.UserDate2 is not null)
				sqlvoter.UserDate2.AssignIfDifferent(sqlvoter_import.UserDate2);

			if (sqlvoter_import.UserDate3 is not null)
				sqlvoter.UserDate3.AssignIfDifferent(sqlvoter_import.UserDate3);


			// The rating strings are written into the same UserDecimal fields after the
			// UserDecimal columns above, so when both columns are present the rating string value
			// is the one kept.
			if (sqlvoter_import.RatingString01 is not null)
				sqlvoter.UserDecimal01.AssignIfDifferent(sqlvoter_import.RatingString01.Text);

			if (sqlvoter_import.RatingString02 is not null)
				sqlvoter.UserDecimal02.AssignIfDifferent(sqlvoter_import.RatingString02.Text);

			if (sqlvoter_import.RatingString03 is not null)
				sqlvoter.UserDecimal03.AssignIfDifferent(sqlvoter_import.RatingString03.Text);


			if (sqlvoter_import.RatingString04 is not null)
				sqlvoter.UserDecimal04.AssignIfDifferent(sqlvoter_import.RatingString04.Text);



			if (sqlvoter_import.PollAssistance is not null)
				sqlvoter.PollAssistance.AssignIfDifferent(sqlvoter_import.PollAssistance);

			if (sqlvoter_import.VoterHistoryImport_VV is not null)
				sqlvoter.VoterHistoryImport_VV.AssignIfDifferent(sqlvoter_import.VoterHistoryImport_VV);




			// These import will be from the card file not the SOS export file.  They could possibly be missing
			// a missing phone number so we only import if the voter instance phone number is missing
			//
			if (sqlvoter_import.RegistrationDate is not null)
				sqlvoter.RegistrationDate.AssignIfDifferent(sqlvoter_import.RegistrationDate);

			// Import this ONLY if it does not exist
			if (sqlvoter_import.CFBRegistration is not null)
			{
				// The CFB registration is taken from the import only when the voter has none; a
				// stored value is never replaced.
				if (sqlvoter.CFBRegistration.Text == "")
					sqlvoter.CFBRegistration.Text = sqlvoter_import.CFBRegistration.Text;
			}


			// The email list flag is turned on for any voter whose email field reports Selected
			// and is non-empty, whether or not the import touched the email.
			if (sqlvoter.EmailAddress.Selected)
			{// We need to set the list flag
				if (sqlvoter.EmailAddress.Text != "")
					sqlvoter.EmailListFlag.Data = true;
			}



			// Assign the employee id
			if (sqlvoter_import.EmployeeId is not null)
				sqlvoter.EmployeeId.AssignIfDifferent(sqlvoter_import.EmployeeId.Text);



			// Assign the web site
			if (sqlvoter_import.WebSite is not null)
				sqlvoter.WebSite.AssignIfDifferent(sqlvoter_import.WebSite.Text);


			// Assign the birth date
			if (sqlvoter_import.BirthDate is not null)
			{
				// When both birth dates are null nothing is touched, so the record is not marked
				// modified for this field.
				if (sqlvoter.BirthDate.NullValue && sqlvoter_import.BirthDate.NullValue)
				{ // do not set
				}
				else {
					if (sqlvoter_import.BirthDate.NullValue)
					{
						// A null import birth date clears a stored one. Modified is set along with
						// NullValue so the clearing counts as a change.
						sqlvoter.BirthDate.NullValue = true;
						sqlvoter.BirthDate.Modified = true;
					}
					else
						sqlvoter.BirthDate.Data = sqlvoter_import.BirthDate.Data;
				}
			}

			// The contributor type is assigned on every present column through Data, not through
			// AssignIfDifferent.
			if (sqlvoter_import.ContributorType_number_string is not null)
				sqlvoter.ContributorTypeId.Data = TrlCore_VoterImport.ImportDetail_EntityType(sqlvoter_import.ContributorType_number_string.Text);

			if (sqlvoter_import.DateAdded_Created is not null)
				sqlvoter.CreateDate.AssignIfDifferent(sqlvoter_import.DateAdded_Created.Data);

			if (sqlvoter_import.DateLastUpdated is not null)
				sqlvoter.UpdateDate.AssignIfDifferent(sqlvoter_import.DateLastUpdated.Data);



			// No database write happens unless some field was changed, so importing a row
			// identical to the stored record leaves the row untouched.
			if (sqlvoter.IsModified())
			{
				// The updating contact is the logged-on user as looked up in the voter table.
				sqlvoter.UpdateContactId.AssignIfDifferent(context.global.LogonUserIdFromVoterTable);

				// Today's date is used only when the import did not supply its own last-updated
				// date; a supplied date was already assigned above.
				if (sqlvoter_import.DateLastUpdated is null)
					sqlvoter.UpdateDate.AssignIfDifferent(System.DateTime.Now.Date);

				// The update is keyed by the voter's ContactId.
				sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
			}
		}


		//ImportDetail_UpdateVoter_Address_CheckDate()
		//////////////////////////////////////////////////////
		public int ImportDetail_UpdateVoter_Address_CheckDate()
		{
			// Results: 1 when the import has no date column, when both dates are null, or when
			// only the import date is null and the stored date is already past. 2 when the stored
			// date is null or earlier than the import date. 0 in all other cases.
			int e = 0;

			if (sqlvoterimport.AddressEffectiveDate is null)
				return 1;  // nothing to test
			else
			{
				// Check and see if the dates are the same
				if (sqlvoter.EffectiveAddressDate.NullValue && sqlvoterimport.AddressEffectiveDate.NullValue)
					e = 1;
				else if (sqlvoter.EffectiveAddressDate.NullValue || sqlvoterimport.AddressEffectiveDate.NullValue)
				{
					// Only the import date is null here. A stored date before now gives 1, while a
					// stored date still in the future gives 0.
					if (sqlvoterimport.AddressEffectiveDate.NullValue)
					{
						if (sqlvoter.EffectiveAddressDate.Data < System.DateTime.Now)
							e = 1;
						else
						{ // If the data in the import address effective date is NULL
							// then the current effective address date is greater than the current date
							e = 0;
						}
					}
					// Only the stored date is null here, so the import supplies the first date and
					// the result is 2.
					if (sqlvoter.EffectiveAddressDate.NullValue)
						e = 2;
				}
				else if (sqlvoter.EffectiveAddressDate.Data < sqlvoterimport.AddressEffectiveDate.Data)
					e = 2;
				else
				{
					// Both dates exist and the stored one is the same as or later than the
					// import's, so 0 is returned.
					return 0;
				}
			}
			return e;
		}
	}
}
