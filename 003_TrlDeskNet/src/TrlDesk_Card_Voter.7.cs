/*
 * Part of the voter card panel. It picks which email address and status icon to show for a voter,
 * builds the transaction description, locks the voter record, and answers a large set of
 * IsDataPresent_* queries, one for each tab or section, that say whether that section holds any
 * data. Most of these checks follow one pattern. If the section's tab page has been built, they
 * read the page's controls or its loaded grid table. Otherwise they fall back to a stored count or
 * field on sqlvoter. Aggregate checks such as IsDataPresent_Log, _Sales and _ContributeOuter call
 * the narrower checks and return true on the first hit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
	{
		// methods...
		//
		public string GetEmailAddress(TrlCore.TrlCore_SqlTable_Voter sqlvoterParm, out Bitmap bitmap)
		{
			// Tries four sources in order and returns on the first hit: a fully mailable primary
			// address, a fully mailable alternate, any non-empty primary, then any non-empty
			// alternate. Every path assigns bitmap before returning, as an out parameter requires.
			string	strEmail = null;

			// An address counts as mailable only when all seven conditions hold: it is non-empty,
			// enabled and on the list, and it is not bounced, not awaiting imported opt-in
			// confirmation, not marked do-not-mail on import and not unsubscribed. The
			// reported-as-abuse flag plays no part in this test.
			if ((sqlvoterParm.EmailAddress.Text != "")						&& 
				(sqlvoterParm.EmailBounced.Data == false)					&& 
				(sqlvoterParm.EmailEnabled.Data == true)					&& 
				(sqlvoterParm.EmailImportedAwaitingOptInConf.Data == false)	&& 
				(sqlvoterParm.EmailImportedDoNotMail.Data == false)			&& 
				(sqlvoterParm.EmailListFlag.Data == true)					&& 
				(sqlvoterParm.EmailUnsubscribed.Data == false))
			{
				strEmail = sqlvoterParm.EmailAddress.Text;
				bitmap = ExtDeskNet.ExtDesk_Icon.mail_rules16;

				return strEmail;
			}

			// The same seven-condition test for the alternate address, reached only when the
			// primary fails it. Example: a bounced primary with a clean alternate returns the
			// alternate with mail_rules16.
			if ((sqlvoterParm.AltEmailAddress.Text != "")						&& 
				(sqlvoterParm.AltEmailBounced.Data == false)					&& 
				(sqlvoterParm.AltEmailEnabled.Data == true)						&&
				(sqlvoterParm.AltEmailImportedAwaitingOptInConf.Data == false)	&&
				(sqlvoterParm.AltEmailImportedDoNotMail.Data == false)			&&
				(sqlvoterParm.AltEmailListFlag.Data == true)					&&
				(sqlvoterParm.AltEmailUnsubscribed.Data == false))
			{
				strEmail = sqlvoterParm.AltEmailAddress.Text;
				bitmap = ExtDeskNet.ExtDesk_Icon.mail_rules16;

				return strEmail;
			}

			// Fallback for a primary that has text but failed the mailable test. It is still
			// returned, with an icon chosen by the first flag that matches in the chain below.
			if(sqlvoterParm.EmailAddress.Text != "")
			{
				strEmail = sqlvoterParm.EmailAddress.Text;

				// Order decides the icon. Abuse wins over bounced, bounced over list flag, and
				// list flag over unsubscribed. Example: an address that is both on the list and
				// unsubscribed gets mail_rules16, because the list test comes first.
				if (sqlvoterParm.EmailReportedAsAbuse.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.mute16; }
				else if (sqlvoterParm.EmailBounced.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.bold_red16; }
				else if (sqlvoterParm.EmailListFlag.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.mail_rules16; }
				else if (sqlvoterParm.EmailUnsubscribed.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.mute16; }
				else
				{ bitmap = ExtDeskNet.ExtDesk_Icon.group_b_16; }

				return strEmail;
			}

			// Reached only when the primary address is empty. The alternate is returned with an
			// icon from a chain with the same priority order.
			if (sqlvoterParm.AltEmailAddress.Text != "")
			{
				strEmail = sqlvoterParm.AltEmailAddress.Text;

				if (sqlvoterParm.EmailReportedAsAbuse.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.mute16; }
				else if (sqlvoterParm.AltEmailBounced.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.bold_red16; }
				else if (sqlvoterParm.AltEmailListFlag.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.mail_rules16; }
				else if (sqlvoterParm.AltEmailUnsubscribed.Data == true)
				{ bitmap = ExtDeskNet.ExtDesk_Icon.mute16; }
				else
				{ bitmap = ExtDeskNet.ExtDesk_Icon.group_b_16; }

				return strEmail;
			}

			// Neither address has text, so the caller gets null with the question-mark icon.
			strEmail = null;
			bitmap = ExtDeskNet.ExtDesk_Icon.question_mark_16;

			return strEmail;
		}

		// CLASSNAME_GetTransactionDescription()
		//
		public override string GetTransactionDescription()
		{
			// Builds text such as "Create " + VoterTitle + ": " + the record description.
			// CreateNewFlag chooses between the Create and Update prefixes.
			string	strDesc;

			if (CreateNewFlag == true) 
			{ strDesc = "Create "; }
			else
			{ strDesc = "Update "; }

			strDesc += context.@global.VoterTitle + ": ";
			strDesc += sqlvoter.GetDescription();

			return strDesc;
		}

		// Insert_After(sqlconn)
		//
		public override void Insert_After(ExtCore.ExtCore_SqlConn sqlconn)
		{
		}

		// Insert_AfterTransactionCommitted()
		//
		public override void Insert_AfterTransactionCommitted()
		{
			// Runs only after commit. It copies the voter's ContactId onto the gallery browser as
			// its OwnerId, if a browser has been created.
			if (Compactgallerybrowser != null) Compactgallerybrowser.OwnerId = sqlvoter.ContactId.Data;
		}

		// IsAlternateEmailPresent()
		//
		public bool IsAlternateEmailPresent()
		{
			// Reads the on-screen controls, not the record. The result is false only when the
			// alternate address and its note are empty and all eight checkboxes are unchecked. Any
			// single filled or checked item makes it true.
			bool	okay = true;

			if ((ctlAltEMail.Text == "")									&& 
				(ctlAltEMailNote.Text == "")								&& 
				(ctlAltEmailListFlag.Checked == false)						&& 
				(ctlAltEmailUnsubscribed.Checked == false)					&& 
				(ctlAltEmailBounced.Checked == false)						&& 
				(ctlAltEmailEnabled.Checked == false)						&& 
				(ctlAltEmailReportedAsAbuse.Checked == false)				&&
				(ctlAltEMailAwaitingOptInConfirmation.Checked == false)		&&
				(ctlAltEmailImportedDoNotMail.Checked == false)				&&
				(ctlAltEmailImportedAwaitingOptInConfirmation.Checked == false))
			{ okay = false; }

			return okay;
		}

		// IsDataPresent_Admin()
		//
		public bool IsDataPresent_Admin()
		{
			// Unconditionally true, as are the Activity, Control and RowUpdateActivity checks
			// below.
			return true;
		}

		// IsDataPresent_Admin_Activity()
		//
		public bool IsDataPresent_Admin_Activity()
		{
			return true;
		}

		// IsDataPresent_Admin_Attributes()
		//
		public bool IsDataPresent_Admin_Attributes()
		{
			// attributes...
			//
			if (TabpageUserAttribute.PageBuilt == true)
			{
				// Tab built: asks the attribute tree grid whether any attribute is checked.
				if (TreegridunitattributecardUser.IfAnyChecked() == true)
				{ return true; }
			}
			else
			{
				// Tab not built: counts the active attribute-assignment rows held in
				// sqluserattributeassignment.
				if (sqluserattributeassignment.dtable.ActiveRowCount != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Admin_Control()
		//
		public bool IsDataPresent_Admin_Control()
		{
			return true;
		}

		// IsDataPresent_Admin_RowUpdateActivity()
		//
		public bool IsDataPresent_Admin_RowUpdateActivity()
		{
			return true;
		}

		// IsDataPresent_Attribute()
		//
		public bool IsDataPresent_Attribute()
		{
			// okay stays false, so this returns exactly what IfAnyChecked returns. Unlike the
			// admin variant there is no PageBuilt test, so Treegridunitattributecard is
			// dereferenced directly.
			bool okay = false;

			// attributes...
			//
			if (Treegridunitattributecard.IfAnyChecked() == true)
			{ return true; }
			else
			{ return okay; }
		}

		// IsDataPresent_ClientSession()
		//
		public bool IsDataPresent_ClientSession()
		{
			bool	isorg;

			// Contributor types 1, 5, 6 and 9 read the voter's own client-session count. Every
			// other type reads the organization's count.
			switch(sqlvoter.ContributorTypeId.Data)
			{
				case 1:
				case 5:
				case 6:
				case 9: { isorg = false; break; }

				default: { isorg = true;  break; }
			}

			if (isorg == true)
			{ if (sqlorganization.RecordCount_ClientSession.Data != 0) return true; }
			else
			{ if (sqlvoter.RecordCount_ClientSession.Data 	!= 0) return true; }

			return false;
		}

		// IsDataPresent_ClientUser()
		//
		public bool IsDataPresent_ClientUser()
		{
			bool	isorg;

			// Uses the same type split and the same RecordCount_ClientSession counts as
			// IsDataPresent_ClientSession.
			switch(sqlvoter.ContributorTypeId.Data)
			{
				case 1:
				case 5:
				case 6:
				case 9: { isorg = false; break; }

				default: { isorg = true;  break; }
			}

			if (isorg == true)
			{ if (sqlorganization.RecordCount_ClientSession.Data != 0) return true; }
			else
			{ if (sqlvoter.RecordCount_ClientSession.Data 	!= 0) return true; }

			return false;
		}

		// IsDataPresent_Contact()
		//
		public bool IsDataPresent_Contact()
		{
			ExtCore.ExtCore_ArrayList	list;

			// Collects the contact fields (phones and their extensions, SMS flags, both email
			// blocks, the bypass flag and the web site). sqlvoter.IsDataPresent then decides over
			// the whole list.
			list = new ExtCore.ExtCore_ArrayList(context);

			list.Add(sqlvoter.PhoneHome);
			list.Add(sqlvoter.PhoneHomeExt);
			list.Add(sqlvoter.PhoneAlt);
			list.Add(sqlvoter.PhoneAltExt);
			list.Add(sqlvoter.PhoneAlt2);
			list.Add(sqlvoter.PhoneAlt2Ext);
			list.Add(sqlvoter.PhoneCell);
			list.Add(sqlvoter.PhoneCellExt);
			list.Add(sqlvoter.PhoneBus);
			list.Add(sqlvoter.PhoneBusExt);
			list.Add(sqlvoter.PhoneBusDirect);
			list.Add(sqlvoter.PhoneBusDirectExt);
			list.Add(sqlvoter.PhoneFax);
			list.Add(sqlvoter.PhoneFaxExt);
			list.Add(sqlvoter.SmsListFlag);
			list.Add(sqlvoter.SmsBouncedFlag);
			list.Add(sqlvoter.SmsUnsubscribedFlag);
			list.Add(sqlvoter.EmailAddress);
			list.Add(sqlvoter.EmailNote);
			list.Add(sqlvoter.EmailListFlag);
			list.Add(sqlvoter.EmailUnsubscribed);
			list.Add(sqlvoter.EmailBounced);
			list.Add(sqlvoter.EmailEnabled);
			list.Add(sqlvoter.EmailReportedAsAbuse);
			list.Add(sqlvoter.EmailAwaitingOptInConfirmation);
			list.Add(sqlvoter.EmailImportedDoNotMail);
			list.Add(sqlvoter.EmailImportedAwaitingOptInConf);
			list.Add(sqlvoter.AltEmailAddress);
			list.Add(sqlvoter.AltEmailNote);
			list.Add(sqlvoter.AltEmailListFlag);
			list.Add(sqlvoter.AltEmailUnsubscribed);
			list.Add(sqlvoter.AltEmailBounced);
			list.Add(sqlvoter.AltEmailEnabled);
			list.Add(sqlvoter.AltEmailAwaitingOptInConfirmation);
			list.Add(sqlvoter.AltEmailImportedDoNotMail);
			list.Add(sqlvoter.AltEmailImportedAwaitingOptInConf);
			list.Add(sqlvoter.EmailBypassOpenFilter);
			list.Add(sqlvoter.WebSite);

			return sqlvoter.IsDataPresent(list);
		}

		// IsDataPresent_Contribute_Household()
		//
		public bool IsDataPresent_Contribute_Household()
		{
			// Both the donation and the household modules must be active. Otherwise the result is
			// false without reading any data.
			if ((context.@global.DonationManagementModuleActive == true)	&& 
				(context.@global.HouseholdManagementModuleActive == true))
			{
				// see if visited...
				//
				if (TabpageSoftCreditHousehold.PageBuilt == true)
				{
					// Built tab: counts the active rows in the household soft-credit grid's
					// contribution table. Otherwise the stored count of other-household
					// contributions decides.
					if (Datagridunitsoftcredithousehold.sqlcontribution.dtable.ActiveRowCount != 0)
					{ return true; }
				}
				else
				{
					if (sqlvoter.RecordCount_OtherHouseholdContr.Data != 0)
					{ return true; }
				}
			}

			return false;
		}

		// IsDataPresent_Contribute_Match()
		//
		public bool IsDataPresent_Contribute_Match()
		{
			// Always false, so the matching-contribution steps in the aggregate checks never
			// produce a hit.
			return false;
		}

		// IsDataPresent_Contribute_SoftCredit()
		//
		public bool IsDataPresent_Contribute_SoftCredit()
		{
			// see if visited...
			//
			if (TabpageSoftCreditInner.PageBuilt == true)
			{
				// Built tab: uses the grid's active soft-credit rows. Otherwise the voter's stored
				// soft-credit count decides.
				if (Datagridunitsoftcredit.sqlsoftcredit.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_SoftCredit.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_ContributeInner()
		//
		public bool IsDataPresent_ContributeInner()
		{
			if (context.@global.DonationManagementModuleActive == true)
			{
				// Counts all rows with Rows.Count rather than active rows, and only when the
				// donation module is active.
				if (sqlcontribution.dtable.Rows.Count != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_ContributeOuter()
		//
		public bool IsDataPresent_ContributeOuter()
		{
			// inner...
			//
			if (IsDataPresent_ContributeInner() == true) 
			{ return true; }

			// Once the inner contribution check has failed, household soft credits are checked
			// only when ApplMode equals 43958 or UseNewReceiptLogic is set, and the household
			// module is active. Soft credits and matches are checked only when SupportSoftCredits
			// is set. Example: donation module on, no contributions, SupportSoftCredits true and a
			// soft-credit count of 2 gives true.
			if (context.@global.DonationManagementModuleActive == true)
			{
				if ((context.@global.ApplMode == 43958) || 
					(context.@global.UseNewReceiptLogic == true))
				{
					if (context.@global.HouseholdManagementModuleActive == true)
					{
						if (IsDataPresent_Contribute_Household() == true) 
						{ return true; }
					}
				}

				if (context.@global.SupportSoftCredits == true)
				{
					// soft credits...
					//
					if (IsDataPresent_Contribute_SoftCredit() == true)
					{ return true; }

					// matching contributions...
					//
					if (IsDataPresent_Contribute_Match() == true)
					{ return true; }
				}
			}

			return false;
		}

		// IsDataPresent_Dashboard()
		//
		public bool IsDataPresent_Dashboard()
		{
			// Contribute...
			//
			if (sqlcontribution == null) throw new ExtCore.ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "IsDataPresent_Dashboard", 6463);
			// Together with the null check just above, these guards throw ExtCore_Exception if the
			// contribution table, its data provider or its data list is null, before any rows are
			// read.
			if (sqlcontribution.dataprovider == null) throw new ExtCore.ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "IsDataPresent_Dashboard", 6465);
			if (sqlcontribution.dataprovider.datalist == null) throw new ExtCore.ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "IsDataPresent_Dashboard", 6467);

			// The dashboard reports data when it finds any contribution row, any pledge row or a
			// nonzero email-message count, tested in that order.
			if (sqlcontribution.dtable.Rows.Count != 0)
			{ return true; }

			// Pledge...
			//
			if (sqlpledgeheader == null) throw new ExtCore.ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "IsDataPresent_Dashboard", 6476);
			// The same three-step null guard, applied to the pledge header table.
			if (sqlpledgeheader.dataprovider == null) throw new ExtCore.ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "IsDataPresent_Dashboard", 6478);
			if (sqlpledgeheader.dataprovider.datalist == null) throw new ExtCore.ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "IsDataPresent_Dashboard", 6480);

			if (sqlpledgeheader.dtable.Rows.Count != 0)
			{ return true; }

			// EmailMessage...
			//
			if (sqlvoter.RecordCount_EmailMessage.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Demo()
		//
		public bool IsDataPresent_Demo()
		{
			if (sqlvoter.RecordCount_Demo.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_FecFile()
		//
		public bool IsDataPresent_FecFile()
		{
			// Reads the FEC file count from the organization record reached through
			// sqlvoter.sqlorg, not from the voter itself. IsDataPresent_YearEndHistory reads its
			// count the same way.
			if (sqlvoter.sqlorg.RecordCount_FecFile.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Gallery()
		//
		public bool IsDataPresent_Gallery()
		{
			// see if visited...
			//
			if (TabpageGallery.PageBuilt == true)
			{
				// Needs strictly more than one document, so a single row gives false. A built tab
				// uses GetActiveCount; otherwise raw Rows.Count is used.
				if (((ExtCore.ExtCore_SqlTable)sqlvoterdocument).GetActiveCount() > 1)
				{ return true; }
			}
			else
			{
				if (sqlvoterdocument.dtable.Rows.Count > 1)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Household()
		//
		public bool IsDataPresent_Household()
		{
			// Returns false when there is no household (id 0) or when the household has exactly
			// one user. Example: UseCount 2 gives true.
			if (sqlvoter.HouseholdId.Data == 0)
			{ return false; }
			else if (sqlvoter.sqlhousehold.UseCount.Data == 1)
			{ return false; }
			else
			{ return true; }
		}

		// IsDataPresent_LawnSign()
		//
		public bool IsDataPresent_LawnSign()
		{
			// see if visited...
			//
			if (TabpageLawnSign.PageBuilt == true)
			{
				// Built tab: counts the grid's active rows. Otherwise the stored LawnSignCount
				// decides.
				if (gridLawnSign.GetActiveRowCount() != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.LawnSignCount.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Log()
		//
		public bool IsDataPresent_Log()
		{
			// Notes...
			//
			if (IsDataPresent_Log_Log() == true)
			{ return true; }

			if (IsDataPresent_Log_Notes() == true)
			{ return true; }

			if (ShowPage_EmailLog == true)
			{
				if (IsDataPresent_Log_EmailLog() == true)
				{ return true; }

				if (IsDataPresent_Log_EmailClickedLink() == true)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Log_EmailClickedLink()
		//
		public bool IsDataPresent_Log_EmailClickedLink()
		{
			// Clicked-link data counts only while the email campaign module is active.
			if (context.@global.EmailCampaignModuleActive == false)
			{ return false; }

			if (sqlvoter.RecordCount_EmailClickedLink.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Log_EmailLog()
		//
		public bool IsDataPresent_Log_EmailLog()
		{
			if (sqlvoter.RecordCount_EmailMessage.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Log_Log()
		//
		public bool IsDataPresent_Log_Log()
		{

			// see if visited...
			//
			if (TabPageVoterLogs.PageBuilt == true)
			{
				// Built log tab: counts the active rows of sqllog. Otherwise the stored log count
				// decides.
				if (((ExtCore.ExtCore_SqlTable)sqllog).dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_Log.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Log_Notes()
		//
		public bool IsDataPresent_Log_Notes()
		{
			// see if visited...
			//
			if (TabpageNote.PageBuilt == true)
			{
				// A built note tab reads the text box, so text typed on screen counts. Otherwise
				// the stored Notes text decides.
				if (ctlNotes.Text != "")
				{ return true; }
			}
			else
			{
				if (sqlvoter.Notes.Text != "")
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Membership()
		//
		public bool IsDataPresent_Membership()
		{
			// Membership data exists exactly when the expiration date is not null.
			if (sqlvoter.MembershipExpirationDate.NullValue == true)
			{ return false; }

			return true;
		}

		// IsDataPresent_Other()
		//
		public bool IsDataPresent_Other()
		{
			// see if visited...
			//
			if (TabpageOther.PageBuilt == true)
			{
				bool	okay;

				// A built tab hands every control on the page to the control utility. An unbuilt
				// tab consults only the voter-match count.
				okay = ExtDeskNet.ExtDesk_Control_Util.IsDataPresent(TabpageOther.Controls);

				return okay;
			}
			else
			{
				if (sqlvoter.RecordCount_VoterMatch.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Pledge()
		//
		public bool IsDataPresent_Pledge()
		{
			// Reads pledge rows directly, without the null guards that IsDataPresent_Dashboard
			// applies.
			if (sqlpledgeheader.dtable.Rows.Count != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_PollAnswer()
		//
		public bool IsDataPresent_PollAnswer()
		{
			if (sqlvoter.RecordCount_PollAnswer.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Profile()
		//
		public bool IsDataPresent_Profile()
		{
			ExtCore.ExtCore_ArrayList	list;

			list = new ExtCore.ExtCore_ArrayList(context);

			// Profile fields such as party, registration, birth, family and household data and
			// identifying numbers are judged together by sqlvoter.IsDataPresent.
			list.Add(sqlvoter.Party);
			list.Add(sqlvoter.RegistrationDate);
			list.Add(sqlvoter.Sex);
			list.Add(sqlvoter.BirthDate);
			list.Add(sqlvoter.FamilySize);
			list.Add(sqlvoter.Spouse);
			list.Add(sqlvoter.Family);
			list.Add(sqlvoter.Legacy_Household_HeadOfHousehold);
			list.Add(sqlvoter.HouseholdNatRecord);
			list.Add(sqlvoter.Legacy_Household_HouseholdRecord);
			list.Add(sqlvoter.BirthPlace);
			list.Add(sqlvoter.Profile);
			list.Add(sqlvoter.SSNumber);
			list.Add(sqlvoter.VoterNumber);
			list.Add(sqlvoter.AffidavitNumber);

			return sqlvoter.IsDataPresent(list);
		}

		// IsDataPresent_Quotation()
		//
		public bool IsDataPresent_Quotation()
		{
			if (sqlvoter.RecordCount_Quotation.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Relation()
		//
		public bool IsDataPresent_Relation()
		{
			// Relation...
			//
			if (TabpageRelation.PageBuilt == true)
			{
				// Built tab: counts the active relation rows. Otherwise the stored count of
				// relations where this voter is the object decides.
				if (sqlvoterrelation.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_RelationAsObject.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Sales()
		//
		public bool IsDataPresent_Sales()
		{
			// Order...
			//
			if (IsDataPresent_Sales_Orders() == true)
			{ return true; }

			if (IsDataPresent_Sales_MarketingNotion() == true)
			{ return true; }

			return false;
		}

		// IsDataPresent_Sales_MarketingNotion()
		//
		public bool IsDataPresent_Sales_MarketingNotion()
		{
			// see if visited...
			//
			if (TabpageNotion.PageBuilt == true)
			{
				// Built tab: counts the loaded notion rows. Otherwise the stored marketing-notion
				// count decides.
				if (sqlvotermarketingnotion.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_MarketingNotion.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Sales_OrderLines()
		//
		public bool IsDataPresent_Sales_OrderLines()
		{
			// see if visited...
			//
			if (TabpageOrderLine.PageBuilt == true)
			{
				// Built tab: counts the order-line grid's active rows. Otherwise the stored
				// order-line count decides.
				if (Datagridunitorderlineforvotercard.sqlorderline.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_OrderLine.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Sales_Orders()
		//
		public bool IsDataPresent_Sales_Orders()
		{
			// see if visited...
			//
			if (TabpageOrder.PageBuilt == true)
			{
				// Built tab: counts the order grid's active rows. Otherwise the stored order count
				// decides.
				if (Datagridunitorderforvotercard.sqlorder.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_Order.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Sales_Tickets()
		//
		public bool IsDataPresent_Sales_Tickets()
		{
			// see if visited...
			//
			if (TabpageTicket.PageBuilt == true)
			{
				// Built tab: counts the ticket grid's active rows. Otherwise the stored
				// event-ticket count decides.
				if (Datagridunitvotereventticketforvotercard.sqlvotereventticket.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_EventTicket.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_SoftCredit()
		//
		public bool IsDataPresent_SoftCredit()
		{
			// hh...
			//
			if (IsDataPresent_Contribute_Household() == true) 
			{ return true; }

			// matching contributions...
			//
			if (IsDataPresent_Contribute_Match() == true)
			{ return true; }

			return false;
		}

		// IsDataPresent_Time()
		//		
		public bool IsDataPresent_Time()
		{
			// When the database has IsLicense set, the result depends only on whether ContactId is
			// one of the eight listed ids, whatever time-log data exists. Otherwise the stored
			// time-log count decides.
			if (sqlvoter.sqldatabase.IsLicense == true)
			{
				switch(sqlvoter.ContactId.Data)
				{
					case 37:
					case 38:
					case 461:
					case 2562:
					case 4011:
					case 40841:
					case 53161:
					case 86249: { return true;  }
					default:	{ return false; }
				}
			}
			else
			{
				if (sqlvoter.RecordCount_TimeLog.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_Time_Date()
		//
		public bool IsDataPresent_Time_Date()
		{
			// The Date, Month and Week views all share the answer from IsDataPresent_Time.
			return IsDataPresent_Time();
		}

		// IsDataPresent_Time_Month()
		//
		public bool IsDataPresent_Time_Month()
		{
			return IsDataPresent_Time();
		}

		// IsDataPresent_Time_Week()
		//
		public bool IsDataPresent_Time_Week()
		{
			return IsDataPresent_Time();
		}

		// IsDataPresent_User()
		//
		public bool IsDataPresent_User()
		{
			bool	okay;

			// see if visited...
			//
			if (TabpageUser.PageBuilt == true)
			{
				// A built tab scans the page's controls. Otherwise the eighteen user fields (text,
				// date and decimal) on the record are passed to sqlvoter.IsDataPresent.
				okay = ExtDeskNet.ExtDesk_Control_Util.IsDataPresent(TabpageUser.Controls);

				return okay;
			}
			else
			{
				ExtCore.ExtCore_ArrayList	list;

				list = new ExtCore.ExtCore_ArrayList(context);

				list.Add(sqlvoter.User001);
				list.Add(sqlvoter.User002);
				list.Add(sqlvoter.User003);
				list.Add(sqlvoter.User004);
				list.Add(sqlvoter.User005);
				list.Add(sqlvoter.User006);
				list.Add(sqlvoter.UserDate1);
				list.Add(sqlvoter.UserDate2);
				list.Add(sqlvoter.UserDate3);
				list.Add(sqlvoter.User007);
				list.Add(sqlvoter.User008);
				list.Add(sqlvoter.User009);
				list.Add(sqlvoter.User010);
				list.Add(sqlvoter.User011);
				list.Add(sqlvoter.User012);
				list.Add(sqlvoter.UserDecimal01);
				list.Add(sqlvoter.UserDecimal02);
				list.Add(sqlvoter.UserDecimal03);

				return sqlvoter.IsDataPresent(list);
			}
		}

		// IsDataPresent_VoterEvent()
		//
		public bool IsDataPresent_VoterEvent()
		{
			// Event...
			//
			if (TabpageEvent.PageBuilt == true)
			{
				// Built tab: counts the event grid's active rows. Otherwise the stored voter-event
				// count decides.
				if (Datagridunitvotereventforvotercard.sqlvoterevent.dtable.ActiveRowCount != 0)
				{ return true; }
			}
			else
			{
				if (sqlvoter.RecordCount_VoterEvent.Data != 0)
				{ return true; }
			}

			return false;
		}

		// IsDataPresent_VoterHistory()
		//
		public bool IsDataPresent_VoterHistory()
		{
			if (sqlvoter.RecordCount_VoterHistory.Data != 0)
			{ return true; }

			return false;
		}

		// IsDataPresent_Work()
		//
		public bool IsDataPresent_Work()
		{
			ExtCore.ExtCore_ArrayList	list;

			list = new ExtCore.ExtCore_ArrayList(context);

			// Employment fields, including the treasurer contact id and payroll data, are judged
			// together by sqlvoter.IsDataPresent.
			list.Add(sqlvoter.Employer);
			list.Add(sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
			list.Add(sqlvoter.Occupation);
			list.Add(sqlvoter.StateOccupationTypeId);
			list.Add(sqlvoter.JobTitle);
			list.Add(sqlvoter.BusWebSite);
			list.Add(sqlvoter.LobbyistFlag);
			list.Add(sqlvoter.CFBRegistration);
			list.Add(sqlvoter.EmployeeId);
			list.Add(sqlvoter.PayrollFrequency);

			return sqlvoter.IsDataPresent(list);
		}

		// IsDataPresent_YearEndHistory()
		//
		public bool IsDataPresent_YearEndHistory()
		{
			if (sqlvoter.sqlorg.RecordCount_YearEndHistory.Data != 0)
			{ return true; }

			return false;
		}

		// IsIndividual()
		//
		public bool IsIndividual()
		{
			// Without the contributor-type combo box, the stored ContributorTypeId decides, and
			// only types 1 and 6 count as individual.
			if (ctlContributorType == null)
			{
				if ((sqlvoter.ContributorTypeId.Data == 1) || 		// individual
					(sqlvoter.ContributorTypeId.Data == 6))		// deceased
				{ return true;  }
				else
				{ return false; }
			}
			else
			{
				// With the combo box present, an unselected box (SelectedIndex -1) keeps the
				// default of 1 and so counts as individual. Otherwise the selected id decides.
				int contributortypeid = 1;

				if (ctlContributorType.SelectedIndex != -1) contributortypeid = ctlContributorType.GetId();

				if ((contributortypeid == 1) || 		// individual
					(contributortypeid == 6))			// deceased
				{ return true;  }
				else
				{ return false; }
			}
		}

		// IsPrimaryEmailPresent()
		//
		public bool IsPrimaryEmailPresent()
		{
			// Mirrors IsAlternateEmailPresent for the primary email controls. It returns false
			// only when the address, the note and all eight checkboxes are empty or unchecked.
			bool	okay = true;

			if ((ctlEMail.Text == "")									&& 
				(ctlEMailNote.Text == "")								&& 
				(ctlEMailListFlag.Checked == false)						&& 
				(ctlEMailUnsubscribed.Checked == false)					&& 
				(ctlEMailBounced.Checked == false)						&& 
				(ctlEMailEnabled.Checked == false)						&& 
				(ctlEmailReportedAsAbuse.Checked == false)				&&
				(ctlEMailAwaitingOptInConfirmation.Checked == false)	&&
				(ctlEMailImportedDoNotMail.Checked == false)			&&
				(ctlEMailImportedAwaitingOptInConfirmation.Checked == false))
			{ okay = false; }

			return okay;
		}

		// LockVoter()
		//
		public int LockVoter(ExtCore.ExtCore_SqlConn sqlconn, int intVoterId)
		{
			string			strLockedByInternalComputer;
			int				intLockedByUserId;
			DialogResult	eResult;

			// lock the voter...
			//
			intLockedByUserId = TrlCore.TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, intVoterId, out strLockedByInternalComputer);

			if (intLockedByUserId == 0)
			{
				// we successfully locked voter...
				//
				FlgLocked = true;

				// Only new locks are added to the global VoterLocks list, so a lock the user
				// already owns is not added twice.
				context.@global.VoterLocks.Add(intVoterId);
			}
			else if (intLockedByUserId == context.@global.LogonUserIdFromVoterTable)
			{
				// we already own the lock...
				//
				FlgLocked = true;
			}
			else
			{
				// If the user cancels, the method returns 1. Otherwise the card opens with
				// ReadOnlyFlag set. Every path except cancel returns 0.
				eResult = ExtDeskNet.ExtDesk_MessageBox.VerifyIntentWithHelp(this, context.@global.VoterTitle+" is locked by "+strLockedByInternalComputer+".  Do you wish to open the " + context.@global.VoterTitle +" record on a display-only basis?", "https://kb.example/kb/?action=view&kb=22&cat=0&qq=lock",350,60);

				if (eResult == DialogResult.Cancel)
				{ return 1; }
				else
				{ ReadOnlyFlag = true; }
			}

			return 0;
		}

		// NotifyUpdateOccurred()
		//
		public override void NotifyUpdateOccurred()
		{
			// After an update, disables the New button on the demo grid, if that grid has been
			// created.
			if (Datagridunitdemo != null) Datagridunitdemo.toolstripbuttonNew.Enabled = false;
		}

		// OnActivated_User(sender,evArgs)
		//
		public override void OnActivated_User(object sender,EventArgs evArgs)
		{
			// Forwards the activation only to child controls that exist; null ones are skipped.
			if (ctlContribution != null) ctlContribution.OnActivated_User(sender,evArgs);
			if (ctlContributionRefund != null) ctlContributionRefund.OnActivated_User(sender,evArgs);
			if (ctlPledges != null) ctlPledges.OnActivated_User(sender,evArgs);
			if (ctlLog != null) ctlLog.OnActivated_User(sender,evArgs);
		}

		// OnActivatePage_Admin_Filter
		//
	    public void OnActivatePage_Admin_Filter(object sender, EventArgs evArgs)
		{
		    // Binds the static layout to the page's controls before drawing the tab item if
		    // needed. The next three handlers repeat these two steps for their own pages.
		    ExtDeskNet.ExtDesk_Layout.BindUpdateStatic(context, this.TabpageFilter.Controls);
			TabpageFilter.DrawTabItemIfNeeded();
		}

		// OnActivatePage_Admin_Logon
		//
	    public void OnActivatePage_Admin_Logon(object sender, EventArgs evArgs)
		{
		    ExtDeskNet.ExtDesk_Layout.BindUpdateStatic(context, this.TabpageLogon.Controls);
			TabpageLogon.DrawTabItemIfNeeded();
		}

		// OnActivatePage_Admin_Settings
		//
	    public void OnActivatePage_Admin_Settings(object sender, EventArgs evArgs)
		{
		    ExtDeskNet.ExtDesk_Layout.BindUpdateStatic(context, this.TabpageSettings.Controls);
			TabpageSettings.DrawTabItemIfNeeded();
		}

		// OnActivatePage_Contact
		//
	    public void OnActivatePage_Contact(object sender, EventArgs evArgs)
		{
		    ExtDeskNet.ExtDesk_Layout.BindUpdateStatic(context, this.TabpageContact.Controls);
			TabpageContact.DrawTabItemIfNeeded();
		}
	}
}
