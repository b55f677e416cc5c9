/*
 * Keeps a voter card's controls in step with its data and options: it enables or locks fields
 * based on checkboxes, combo selections and the read-only flag, builds the name and phone summary
 * text, picks a treasurer through a find-voter dialog, and sets the ShowPage flags that decide
 * which tabs the card shows. Many controls exist only after their tab page is built, so several
 * methods check PageBuilt or null before touching them. The phone summary reads from the voter
 * record or the primary contact's record, and ShowAll hands off to ShowAll_License in internal
 * marketing mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Trl = TrlCore;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;


namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
	{
		#region Enable State - Last Refresh January 05, 2021 - Version 5.2.5822.25913
		/// <summary>
		/// Sets which logon and access controls can be edited. Returns without change if the logon
		/// tab is missing or not yet built, because its controls would not exist yet.
		/// </summary>
		public void SetEnableAccessPageControls()
		{
			if (TabpageLogon == null) return;
			if (!TabpageLogon.PageBuilt) return;

			// Once the logon tab is built, these controls must exist. A null one throws
			// ExtCore_Exception, which carries the method name and a fixed code per check.
			if (ctlAllowWindowsAccess == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12346);
			if (ctlAllowProfileAccess == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12348);
			if (ctlUser == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12350);
			if (ctlPassword == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12352);
			if (ctlAllowPollingAccess == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12354);

			// If any of the Windows, profile or membership access boxes is checked, this branch
			// unlocks user name, password, the settings group boxes and the user attribute grid.
			// Otherwise the else branch locks them.
			if (ctlAllowWindowsAccess.Checked || ctlAllowProfileAccess.Checked || ctlAllowMembershipAccess.Checked)
			{
				ctlUser.Enabled = true;
				ctlPassword.Enabled = true;

				// The settings and user attribute tabs are built separately. Each is touched only
				// once its own PageBuilt is true, so an unbuilt tab keeps whatever state its
				// controls already had.
				if (TabpageSettings != null)
				{
					if (TabpageSettings.PageBuilt)
					{
						if (ctlGroupBoxAutoResponder == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12366);
						if (ctlGroupBoxLimits == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12368);
						if (ctlGroupBoxSettings == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12370);
						if (ctlGroupBoxOther == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12372);
						ctlGroupBoxAutoResponder.Enabled = true;
						ctlGroupBoxLimits.Enabled = true;
						ctlGroupBoxSettings.Enabled = true;
						ctlGroupBoxOther.Enabled = true;
					}
				}

				if (TabpageUserAttribute != null)
				{
					if (TabpageUserAttribute.PageBuilt)
					{
						if (TreegridunitattributecardUser == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12385);
						TreegridunitattributecardUser.Enabled = true;
					}
				}

				if (ctlAllowPollingAccess.Checked)
				{
					if (ctlPollAssigned == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12393);
					ctlPollAssigned.ReadOnly = false;
				}
			}
			else
			{
				ctlUser.Enabled = false;
				ctlPassword.Enabled = false;

				if (TabpageSettings != null)
				{
					if (TabpageSettings.PageBuilt)
					{
						if (ctlGroupBoxAutoResponder == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12407);
						if (ctlGroupBoxLimits == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12409);
						if (ctlGroupBoxSettings == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12411);
						if (ctlGroupBoxOther == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12413);
						ctlGroupBoxAutoResponder.Enabled = false;
						ctlGroupBoxLimits.Enabled = false;
						ctlGroupBoxSettings.Enabled = false;
						ctlGroupBoxOther.Enabled = false;
					}
				}

				if (TabpageUserAttribute != null)
				{
					if (TabpageUserAttribute.PageBuilt)
					{
						if (TreegridunitattributecardUser == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12426);
						TreegridunitattributecardUser.Enabled = false;
					}
				}

				// With only polling access checked, user name and password are enabled again after
				// being disabled above, while the settings and attribute controls stay locked.
				// Example: Windows, profile and membership off and polling on leaves the
				// credentials editable but the group boxes disabled.
				if (ctlAllowPollingAccess.Checked)
				{
					ctlUser.Enabled = true;
					ctlPassword.Enabled = true;
					if (ctlPollAssigned == null) throw new ExtCore.ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "SetEnableAccessPageControls", 12436);
					ctlPollAssigned.ReadOnly = false;
				}
			}
		}

		/// <summary>
		/// Corporation type is enabled only when the contributor type's id is 3. Any other id, or
		/// no selection (SelectedIndex -1), clears the corporation selection and disables it.
		/// Nothing happens if ctlCorporationType is null.
		/// </summary>
		public void SetEnableState_CorporationType()
		{
			if (ctlCorporationType != null)
			{
				if (ctlContributorType.SelectedIndex == -1)
				{
					ctlCorporationType.SelectedIndex = -1;
					ctlCorporationType.Enabled = false;
				}
				else
				{
					int iSelection = ctlContributorType.GetId();
					if (iSelection == 3)
						ctlCorporationType.Enabled = true;
					else
					{
						ctlCorporationType.SelectedIndex = -1;
						ctlCorporationType.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Enables the state and district fields that match the chosen office type id. Returns
		/// without change when nothing is selected.
		/// </summary>
		public void SetEnableState_Jurisdiction()
		{
			int iSelection;

			if (ctlOfficeType.SelectedIndex == -1) return;
			iSelection = ctlOfficeType.GetId();
			switch (iSelection)
			{
				case 0:
					ctlOfficeState.Enabled = false;
					ctlOfficeCD.Enabled = false;
					ctlOfficeSD.Enabled = false;
					ctlOfficeLD.Enabled = false;
					break;

				// Example: id 10524 below enables ctlOfficeState and ctlOfficeLD only. Ids 10520
				// to 10522 and unlisted ids leave all four fields as they were, so their state
				// comes from earlier calls.
				case 10519:
					ctlOfficeState.Enabled = true;
					ctlOfficeCD.Enabled = true;
					ctlOfficeSD.Enabled = false;
					ctlOfficeLD.Enabled = false;
					break;

				case 10518:
					ctlOfficeState.Enabled = true;
					ctlOfficeCD.Enabled = false;
					ctlOfficeSD.Enabled = false;
					ctlOfficeLD.Enabled = false;
					break;

				case 10524:
					ctlOfficeState.Enabled = true;
					ctlOfficeCD.Enabled = false;
					ctlOfficeSD.Enabled = false;
					ctlOfficeLD.Enabled = true;
					break;

				case 10523:
					ctlOfficeState.Enabled = true;
					ctlOfficeCD.Enabled = false;
					ctlOfficeSD.Enabled = true;
					ctlOfficeLD.Enabled = false;
					break;

				case 10520:
					break;

				case 10521:
					break;

				case 10522:
					break;

				default:
					// Do Nothing
					break;
			}
		}

		/// <summary>
		/// Enables the related committee combo only when the contributor type's text contains
		/// "Committee". String.Contains is ordinal and case-sensitive. In every other case it
		/// resets the committee selection through SetIndex_Id(0) and disables the combo. Does
		/// nothing when either combo is null or has one item or fewer, or when no contributor type
		/// is selected.
		/// </summary>
		public void SetEnableState_RelatedCommittee()
		{
			if (ctlVoterCommittee != null)
			{
				if (ctlVoterCommittee.Items.Count > 1)
				{
					if (ctlContributorType != null)
					{
						if (ctlContributorType.Items.Count > 1)
						{
							if (ctlContributorType.SelectedIndex != -1)
							{
								string sVoterType = ctlContributorType.GetText();
								if (sVoterType.Contains("Committee"))
								{
									ctlVoterCommittee.Enabled = true;
								}
								else
								{
									ctlVoterCommittee.SetIndex_Id(0);
									ctlVoterCommittee.Enabled = false;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Controls the delete and swap buttons for the primary and alternate email. A read-only
		/// card, or an email marked as reported for abuse, disables all four. Only ctlDeleteEmail
		/// is checked for null, and a null one ends the method.
		/// </summary>
		public void SetEnableState_SwapEmailAddresses()
		{
			if (ctlDeleteEmail == null) return;
			if (ReadOnlyFlag)
			{
				ctlDeleteEmail.Enabled = false;
				ctlDeleteAltEmail.Enabled = false;
				ctlSwapEmail.Enabled = false;
				ctlSwapAltEmail.Enabled = false;
			}
			else
			{
				if (ctlEmailReportedAsAbuse.Checked)
				{
					ctlDeleteEmail.Enabled = false;
					ctlDeleteAltEmail.Enabled = false;
					ctlSwapEmail.Enabled = false;
					ctlSwapAltEmail.Enabled = false;
					return;
				}

				// Each delete/swap pair follows whether its own address is present. Example:
				// primary present and alternate absent enables ctlDeleteEmail and ctlSwapEmail and
				// disables the alternate pair.
				bool bPrimaryPresent = IsPrimaryEmailPresent();
				bool bAlternatePresent = IsAlternateEmailPresent();

				if (bPrimaryPresent)
				{
					if (bAlternatePresent)
					{
						ctlDeleteEmail.Enabled = true;
						ctlDeleteAltEmail.Enabled = true;
						ctlSwapEmail.Enabled = true;
						ctlSwapAltEmail.Enabled = true;
					}
					else
					{
						ctlDeleteEmail.Enabled = true;
						ctlDeleteAltEmail.Enabled = false;
						ctlSwapEmail.Enabled = true;
						ctlSwapAltEmail.Enabled = false;
					}

				}
				else
				{
					if (bAlternatePresent)
					{
						ctlDeleteEmail.Enabled = false;
						ctlDeleteAltEmail.Enabled = true;
						ctlSwapEmail.Enabled = false;
						ctlSwapAltEmail.Enabled = true;
					}
					else
					{
						ctlDeleteEmail.Enabled = false;
						ctlDeleteAltEmail.Enabled = false;
						ctlSwapEmail.Enabled = false;
						ctlSwapAltEmail.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// The match maximum, percentage and web fields can be edited only when the card is not
		/// read-only and Match Contributions is checked.
		/// </summary>
		public void SetMatchFieldsStatus()
		{
			if (ReadOnlyFlag)
			{
				ctlMatchMaximum.Enabled = false;
				ctlMatchPercentage.Enabled = false;
				ctlMatchWebEnable.Enabled = false;
			}
			else
			{
				if (ctlMatchContributions.Checked)
				{
					ctlMatchMaximum.Enabled = true;
					ctlMatchPercentage.Enabled = true;
					ctlMatchWebEnable.Enabled = true;
				}
				else
				{
					ctlMatchMaximum.Enabled = false;
					ctlMatchPercentage.Enabled = false;
					ctlMatchWebEnable.Enabled = false;
				}
			}
		}
		#endregion
		#region Formatting - Last Refresh January 05, 2021 - Version 5.2.5822.25913
		/// <summary>
		/// Builds the header name from the loaded voter record, not from the edit controls. Each
		/// non-empty part is appended with a trailing space, and the nickname goes in parentheses.
		/// Example: first "Ann", last "Lee" and ContactId 42 gives "Ann Lee  [42]".
		/// </summary>
		public void SetNameLabel()
		{
			string sName;

			sName = "";
			if (sqlvoter.Title.Text != "")
			{
				sName = sName + sqlvoter.Title.Text + " ";
				sName = sName + " ";
			}
			if (sqlvoter.FirstName.Text != "") sName = sName + sqlvoter.FirstName.Text + " ";
			if (sqlvoter.NickName.Text != "") sName = sName + " (" + sqlvoter.NickName.Text + ") ";
			if (sqlvoter.MiddleName.Text != "") sName = sName + sqlvoter.MiddleName.Text + " ";
			if (sqlvoter.LastName.Text != "") sName = sName + sqlvoter.LastName.Text + " ";
			if (sqlvoter.Suffix.Text != "") sName = sName + sqlvoter.Suffix.Text;
			// A ContactId of 0 is left out. The entity filer id is added in its own bracket only
			// when its text is non-empty.
			if (sqlvoter.ContactId.Data != 0) sName = sName + " [" + sqlvoter.ContactId.Data.ToString() + "]";
			if (sqlvoter.EntityFilerId.Text != "") sName = sName + " [FEC: " + sqlvoter.EntityFilerId.Text + "]";
			TextboxName.Text = sName;
		}

		/// <summary>
		/// Uses the same layout but reads what is typed in the edit controls, so the header can
		/// show unsaved edits. The contact id still comes from sqlvoter, and no filer id part is
		/// added.
		/// </summary>
		public void SetNameLabelFromControls()
		{
			string sName;

			sName = "";
			if (ctlTitle.Text != "")
			{
				sName = sName + ctlTitle.Text + " ";
				sName = sName + " ";
			}
			if (ctlFirstName.Text != "") sName = sName + ctlFirstName.Text + " ";
			if (ctlNickName.Text != "") sName = sName + " (" + ctlNickName.Text + ") ";
			if (ctlMiddleName.Text != "") sName = sName + ctlMiddleName.Text + " ";
			if (ctlLastName.Text != "") sName = sName + ctlLastName.Text + " ";
			if (ctlSuffix.Text != "") sName = sName + ctlSuffix.Text;
			if (sqlvoter.ContactId.Data != 0) sName = sName + " [" + sqlvoter.ContactId.Data.ToString() + "]";
			TextboxName.Text = sName;
		}

		/// <summary>
		/// For an individual, the card's own record supplies the phones. Otherwise the primary
		/// contact's record is used, falling back to the card's record when that contact's
		/// ContactId is 0.
		/// </summary>
		public void SetPhoneLabel()
		{
			if (this.IsIndividual())
			{
				SetPhoneLabel(sqlvoter);
				
			}
			else
			{
				if (sqlvoterPrimaryContact.ContactId.Data == 0)
					SetPhoneLabel(sqlvoter);
				else
					SetPhoneLabel(sqlvoterPrimaryContact);
			}
		}

        /// <summary>
        /// Lists each non-empty number with a label and any extension in brackets, one
        /// CRLF-terminated line each, in a fixed order: home, cell, work, work direct, then the two
        /// alternates. In internal marketing mode it returns without touching TextboxPhone.
        /// </summary>
        public void SetPhoneLabel(Trl.TrlCore_SqlTable_Voter sqlvoterParm)
		{
			
			if (context.global.IsInternalMarketingMode) return;
			
			
	
			string sPhone;
			int iCount;

            sPhone = "";
            // If all six numbers are empty, a placeholder line is shown at the base 240 by 40
            // size. Extensions alone do not count as a number.
            if (sqlvoterParm.PhoneHome.Text == "" &&
				sqlvoterParm.PhoneAlt.Text == "" &&
				sqlvoterParm.PhoneAlt2.Text == "" &&
				sqlvoterParm.PhoneCell.Text == "" &&
				sqlvoterParm.PhoneBus.Text == "" &&
				sqlvoterParm.PhoneBusDirect.Text == "")
			{
				TextboxPhone.Text = "<no phone number>";
				TextboxPhone.Width = 240;
				TextboxPhone.Height = 40;

			}
			else
			{
				iCount = 0;
				if (sqlvoterParm.PhoneHome.Text != "")
				{
					sPhone = sPhone + "Home: " + sqlvoterParm.PhoneHome.Text;
					if (sqlvoterParm.PhoneHomeExt.Text != "") sPhone = sPhone + " [" + sqlvoterParm.PhoneHomeExt.Text + "]";
					sPhone = sPhone + "\r\n";
					iCount++;
				}
				if (sqlvoterParm.PhoneCell.Text != "")
				{
					sPhone = sPhone + "Cell: " + sqlvoterParm.PhoneCell.Text;
					if (sqlvoterParm.PhoneCellExt.Text != "") sPhone = sPhone + " [" + sqlvoterParm.PhoneCellExt.Text + "]";
					sPhone = sPhone + "\r\n";
					iCount++;
				}
				if (sqlvoterParm.PhoneBus.Text != "")
				{
					sPhone = sPhone + "Work: " + sqlvoterParm.PhoneBus.Text;
					if (sqlvoterParm.PhoneBusExt.Text != "") sPhone = sPhone + " [" + sqlvoterParm.PhoneBusExt.Text + "]";
					sPhone = sPhone + "\r\n";
					iCount++;
				}
				if (sqlvoterParm.PhoneBusDirect.Text != "")
				{
					sPhone = sPhone + "Work Direct: " + sqlvoterParm.PhoneBusDirect.Text;
					if (sqlvoterParm.PhoneBusDirectExt.Text != "") sPhone = sPhone + " [" + sqlvoterParm.PhoneBusDirectExt.Text + "]";
					sPhone = sPhone + "\r\n";
					iCount++;
				}
				if (sqlvoterParm.PhoneAlt.Text != "")
				{
					sPhone = sPhone + "Alt: " + sqlvoterParm.PhoneAlt.Text;
					if (sqlvoterParm.PhoneAltExt.Text != "") sPhone = sPhone + " [" + sqlvoterParm.PhoneAltExt.Text + "]";
					sPhone = sPhone + "\r\n";
					iCount++;
				}
				if (sqlvoterParm.PhoneAlt2.Text != "")
				{
					sPhone = sPhone + "Alt: " + sqlvoterParm.PhoneAlt2.Text;
					if (sqlvoterParm.PhoneAlt2Ext.Text != "") sPhone = sPhone + " [" + sqlvoterParm.PhoneAlt2Ext.Text + "]";
					sPhone = sPhone + "\r\n";
					iCount++;
				}
				TextboxPhone.Text = sPhone;

				// Up to three lines fit the base size. Each extra line adds 15 pixels of height,
				// and the width drops to 220. Example: five numbers gives a height of 40 + (5 - 3)
				// * 15 = 70.
				if (iCount <= 3)
				{
					TextboxPhone.Width = 240;
					TextboxPhone.Height = 40;
				}
				else
				{
					TextboxPhone.Width = 220;
					TextboxPhone.Height = 40 + ((iCount - 3) * 15);
				}
			}
		}
		#endregion
		#region Extra - Last Refresh January 05, 2021 - Version 5.2.5822.25913
		/// <summary>
		/// Click handler that opens the find voter dialog modally. Unless the user cancels, it
		/// stores the chosen voter id as the record's treasurer contact id and shows that id in
		/// ctlTreasurerVoterID.
		/// </summary>
		public void SetTreasurer(System.Object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_FindVoter dlgFind = new TrlDesk_Compact_FindVoter(context, this);
			dlgFind.LaunchAsModalDialog();
			try
			{
				if (dlgFind.DialogResult == DialogResult.Cancel) return;
				sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId.Data = dlgFind.VoterID;
				ctlTreasurerVoterID.Assign(dlgFind.VoterID.ToString());
			}
			finally
			{
				dlgFind.FreeResources();
				dlgFind = null;
			}
		}
		#endregion
		#region Show - Last Refresh January 05, 2021 - Version 5.2.5822.25913
		/// <summary>
		/// Turns on the ShowPage flags that decide which tabs the card shows. Flags are only set to
		/// true here, never cleared, so pages already shown stay shown. Pages tied to a module
		/// appear only when context.global reports that module active, and the Activity page also
		/// needs Developer.
		/// </summary>
		public void ShowAll()
		{
			if (this.IsInternalMarketingMode)
			{
				this.ShowAll_License();
				return;
			}

			if (context.global.HouseholdManagementModuleActive)
			{
				ShowPageGroup_Household = true;
				ShowPage_Household_Voters = true;
			}
			if (context.global.DashboardModuleActive)
				ShowPage_Dashboard = true;

			ShowPageGroup_General = true;
			ShowPage_Address = true;
			ShowPage_Contact = true;
			ShowPage_Mail = true;
			ShowPage_Mail_BulkInfo = true;
			ShowPage_Profile = true;
			// The Other, Membership and Event pages all depend on the event management module.
			if (context.global.EventManagementModuleActive)
				ShowPage_Other = true;
			if (context.global.EventManagementModuleActive)
				ShowPage_Membership = true;
			ShowPage_User = true;
			ShowPage_Work = true;
			ShowPage_Work_Full = true;
			if (context.global.GalleryModuleActive)
				ShowPage_Gallery = true;
			ShowPage_Map = true;

			if (context.global.VoteHistoryModuleActive)
			{
				ShowPage_Vote = true;
				ShowPage_VoteHistory = true;
			}
			ShowPage_Attribute = true;
			if (context.global.RelationshipManagementModuleActive)
				ShowPage_Relation = true;

			ShowPageGroup_Admin = true;
			ShowPage_Access = true;
			ShowPage_Control = true;
			ShowPage_Settings = true;
			ShowPage_Roles = true;
			ShowPage_Filter = true;
			if (context.global.Developer) ShowPage_Activity = true;

			if (context.global.DonationManagementModuleActive)
			{
				ShowPageGroup_Financial = true;
				ShowPage_Contribution = true;
				ShowPage_Refund = true;
			}
			if (context.global.TimeManagementModuleActive)
				ShowPage_Time = true;
			if (context.global.PledgeManagementModuleActive)
				ShowPage_Pledges = true;
			if (context.global.EventManagementModuleActive)
				ShowPage_Event = true;

			ShowPageGroup_Log = true;
			ShowPage_EmailLog = true;
			ShowPage_Log = true;
			ShowPage_Note = true;
			if (context.global.LawnSignModuleActive)
				ShowPage_LawnSign = true;
			if (context.global.ProductSalesModuleActive)
				ShowPage_Sales = true;
			if (context.global.PollingModuleActive)
				ShowPage_Poll = true;
		}

		/// <summary>
		/// Builds the page set used in internal marketing mode. Admin pages depend on the current
		/// user id: the three listed ids get none, while id 3 and every other id get Access,
		/// Control and Settings, plus Activity for developers.
		/// </summary>
		public void ShowAll_License()
		{
			int iUserId;

			ShowPageGroup_General = true;
			ShowPage_Address = true;
			ShowPage_Contact = true;
			ShowPage_User = true;
			ShowPage_Gallery = true;
			ShowPage_Attribute = true;

			ShowPageGroup_Financial = true;
			ShowPage_Contribution = true;
			ShowPage_Pledges = true;

			iUserId = context.global.UserId;
			switch (iUserId)
			{
				case 43697:
				case 47701:
				case 50453:
					break;

				case 3:
					ShowPageGroup_Admin = true;
					ShowPage_Access = true;
					ShowPage_Control = true;
					ShowPage_Settings = true;
					if (context.global.Developer) ShowPage_Activity = true;
					break;

				default:
					ShowPageGroup_Admin = true;
					ShowPage_Access = true;
					ShowPage_Control = true;
					ShowPage_Settings = true;
					if (context.global.Developer) ShowPage_Activity = true;
					break;
			}

			// From here the Event, Relation and log pages are shown with no module check, unlike
			// in ShowAll.
			ShowPage_Event = true;

			ShowPage_Address = true;
			ShowPage_Contact = true;
			ShowPage_Gallery = true;
			ShowPage_Attribute = true;
			ShowPage_Relation = true;

			ShowPage_Contribution = true;
			ShowPage_Pledges = true;

			ShowPage_EmailLog = true;
			ShowPage_Log = true;
			ShowPage_Note = true;
		}

		/// <summary>
		/// Shows six pages and sets no ShowPageGroup flag.
		/// </summary>
		public void ShowLimited()
		{
			ShowPage_Address = true;
			ShowPage_Contact = true;
			ShowPage_Mail = true;
			ShowPage_Work = true;
			ShowPage_Attribute = true;
			ShowPage_Contribution = true;
		}

		/// <summary>
		/// Shows General and Financial pages. Unlike ShowAll, it shows Gallery and Vote History
		/// without checking whether their modules are active.
		/// </summary>
		public void ShowTBPages()
		{
			ShowPageGroup_General = true;
			ShowPage_Address = true;
			ShowPage_Contact = true;
			ShowPage_Profile = true;
			ShowPage_Gallery = true;
			ShowPage_Map = true;
			ShowPage_VoteHistory = true;
			ShowPage_Attribute = true;

			ShowPageGroup_Financial = true;
			ShowPage_Contribution = true;
		}
		#endregion
	}
}
