using System;
using System.Net.Mail;
using System.Text;
using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// The program's helpers on top of ExtCore_Util (whose static members are reachable through
	/// this class too): the "list is empty" messages of the list screens, support-phone messages,
	/// progress steps, text clean-up and the e-mails sent on the user's behalf.
	/// </summary>
	public class TrlCore_Util : ExtCore_Util
	{
		// ================= Empty list messages =================

		/// <summary>
		/// strItems names the rows of the list in the plural, e.g. "contributions".
		/// </summary>
		public static void DisplayEmptyListError(ExtCore_Context context, string strItems)
		{
			string strMessage = "This operation applies to " + strItems + " in current list, but the list is empty.  ";
			strMessage += "First select the " + strItems + " to which you want this operation to apply.";
			ExtCore_Util.DisplayError(context, strMessage);
		}

		/// <summary>
		/// Uses the configured title of a contact (VoterTitlePlural), e.g. "Voters" or "Donors".
		/// </summary>
		public static void DisplayEmptyVoterListError(TrlCore_Context context)
		{
			DisplayEmptyListError(context, context.global.VoterTitlePlural.ToLower());
		}

		public static void DisplayEmptyContributionListError(TrlCore_Context context)
		{
			DisplayEmptyListError(context, context.global.ContributionTitlePlural.ToLower());
		}

		public static void DisplayEmptyContributionNotifyListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "notifications");
		}

		public static void DisplayEmptyAddressListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "addresses");
		}

		public static void DisplayEmptyCanvassingListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "canvassing records");
		}

		public static void DisplayEmptyClientSessionListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "sessions");
		}

		public static void DisplayEmptyExpenseCategoryListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "expense categories");
		}

		public static void DisplayEmptyHouseholdListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "households");
		}

		public static void DisplayEmptyLawnSignListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "lawn signs");
		}

		public static void DisplayEmptyPledgeListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "pledges");
		}

		public static void DisplayEmptySoftCreditListError(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "soft credits");
		}

		public static void DisplayEmptySqlBackupFlags(ExtCore_Context context)
		{
			DisplayEmptyListError(context, "backups");
		}

		// ================= Support messages =================

		public static void DisplayError_SupportPhone(ExtCore_Context context, string strMessage)
		{
			ExtCore_Util.DisplayError(context, strMessage + "\n\nPlease call support at " + context.global.SupportPhoneNumber + ".");
		}

		public static void DisplayWarning_SupportPhone(ExtCore_Context context, string strMessage)
		{
			ExtCore_Util.DisplayWarning(context, strMessage + "\n\nPlease call support at " + context.global.SupportPhoneNumber + ".");
		}

		// ================= Progress, text =================

		/// <summary>
		/// How many rows pass between two progress updates: every row in fine mode (developer),
		/// else the block size ExtCore_Util gives for the total.
		/// </summary>
		public static int GetProgressStep(ExtCore_Context context, long lngTotal, bool flgFine)
		{
			if (flgFine)
			{
				return 1;
			}
			return ExtCore_Util.GetProgressBlock(context, (int)Math.Min(lngTotal, int.MaxValue));
		}

		/// <summary>
		/// Drops the characters ISO-8859-1 cannot hold and the control characters other than tab,
		/// carriage return and line feed.
		/// </summary>
		public static string StripInvalidChar_ISO8859_1(ExtCore_Context context, string strSource)
		{
			if (strSource == null)
			{
				return null;
			}
			StringBuilder stringbuilder = new StringBuilder(strSource.Length);
			foreach (char chr in strSource)
			{
				if (chr > '\u00FF')
				{
					continue;
				}
				if (char.IsControl(chr) && chr != '\t' && chr != '\r' && chr != '\n')
				{
					continue;
				}
				stringbuilder.Append(chr);
			}
			return stringbuilder.ToString();
		}

		/// <summary>
		/// Keeps the digits only, e.g. "(555) 555-0100" gives "5555550100".
		/// </summary>
		public static string RemoveFormattingFromPhoneNumber(ExtCore_Context context, string strPhone)
		{
			if (strPhone == null)
			{
				return "";
			}
			StringBuilder stringbuilder = new StringBuilder(strPhone.Length);
			foreach (char chr in strPhone)
			{
				if (char.IsDigit(chr))
				{
					stringbuilder.Append(chr);
				}
			}
			return stringbuilder.ToString();
		}

		public static string RandomString(ExtCore_Context context, int intLength)
		{
			return ExtCore_Util.GetRandomString(context, intLength);
		}

		/// <summary>
		/// True for a developer logged on to the testing database ("TestingDatabase", case
		/// ignored); with flgIncludeDeveloperCopies also to a developer's own copy of it
		/// ("TestingDatabase_" plus the developer's name).
		/// </summary>
		public static bool IsDeveloperAndTestingDB(TrlCore_Context context, bool flgIncludeDeveloperCopies)
		{
			if (!context.global.Developer)
			{
				return false;
			}
			string strDatabaseName = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
			if (strDatabaseName == "testingdatabase")
			{
				return true;
			}
			return flgIncludeDeveloperCopies && strDatabaseName.StartsWith("testingdatabase_");
		}

		// ================= Nations =================

		/// <summary>
		/// Country name or two-letter code to the nation code of the nations table; the common
		/// spellings of the United States give "US". Empty input counts as found.
		/// </summary>
		public static string MapNationToCode (TrlCore_Context context, string strNation, out bool flgfound)
		{
		   string
		      strOut = "",
		      strLow;
		   TrlCore_SqlTable_Nation
		      sqltable = null;

		   flgfound = false;

		// null or spaces, return empty

		   if (strNation != null && strNation.Trim() != "")
		   {
		      strOut = strNation.Trim();

		      // check for code

		      sqltable = context.global.GetNations();
		      sqltable.FindRow (sqltable.NationName, strOut);

		      if (sqltable.drow != null)
		      {
		         strOut = sqltable.NationCode.Text;
		         flgfound = true;
		      }

		      else
		      {
		         // The length test uses the trimmed text, but ToUpper uses the untrimmed strNation. So "
		         // us" passes the length check, yet " US" is what gets looked up.
		         if (strOut.Length == 2)
		         {
		            strOut = strNation.ToUpper ();

		            // The nations table is fetched again before the code lookup, and FindRow leaves its
		            // result in sqltable.drow.
		            sqltable = context.global.GetNations();
		            sqltable.FindRow (sqltable.NationCode, strOut);

		            if (sqltable.drow != null)
		            {
		               strOut = sqltable.NationCode.Text;
		               flgfound = true;
		            }
		         }
		      }


		      if (flgfound == false)
		      {
		         // The alias match is on the lowercased but untrimmed input. An alias with leading or
		         // trailing spaces does not match any case here.
		         strLow = strNation.ToLower ().ToString();

		         switch (strLow)
		         {
		         case "u.s.":
		         case "u. s.":
		         case "u.s.a.":
		         case "u.s. a.":
		         case "u. s.a.":
		         case "u. s. a.":
		         case "usa":
		         case "u s a":
		         case "u s of a":
		         case "america":
		         case "united states":
		         case "united states america":
		         case "united states of america":

		         case "u s":
		         case "u.s":
		         case "u. s":
		         case "u s.":
		         case "u.s. of a.":
		            flgfound = true;
		            strOut = "US";
		            break;
		         }
		      }

		      if (flgfound)
		            return strOut;

		      sqltable = null;
		   }
		   else
		      flgfound = true;

		   return strOut;
		}

		// ================= E-mail =================

		/// <summary>
		/// Sends a message from the e-mail address of the logged-on user.
		/// </summary>
		public static void EmailFromLogonUser(TrlCore_Context context, string strToAddress, string strSubject, string strMessage, bool flgForceSmtpSend)
		{
			ExtCore_Util.SendEmail(context, context.global.sqluserLogon.EmailAddress_FromSingle.Text, strToAddress, strSubject, strMessage, flgForceSmtpSend);
		}

		/// <summary>
		/// Sends an HTML message with its plain-text alternative; the sender is the logged-on user,
		/// who runs the marketing tasks (demos) that send these messages.
		/// </summary>
		public static void EmailFromMarketingDirector(TrlCore_Context context, string strToAddress, string strSubject, string strHtml, string strText, bool flgForceSmtpSend)
		{
			ExtCore_MailMessage mailmessage = new ExtCore_MailMessage(context, new MailAddress(context.global.sqluserLogon.EmailAddress_FromSingle.Text), new MailAddress(strToAddress));
			mailmessage.ForceSmtpSend = flgForceSmtpSend;
			mailmessage.Subject = strSubject;
			mailmessage.IsBodyHtml = true;
			mailmessage.Body = strHtml;
			mailmessage.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(strText ?? "", Encoding.UTF8, "text/plain"));
			mailmessage.IgnoreError = true;
			mailmessage.Send();
		}
	}
}
