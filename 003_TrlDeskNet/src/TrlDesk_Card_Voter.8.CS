namespace TrlDeskNet
{
	using System;
	using System.IO; // Read/Write

	using System.Windows.Forms;
	using System.Drawing;

	using System.Diagnostics; // Process

	using TrlCore;
	using ExtCore;
	using ExtDeskNet;

	public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
	{
		public void OnActivatePage_Other(System.Object sender, System.EventArgs evArgs)
		{
			ExtDesk_Layout.BindUpdateStatic(context, TabpageOther.Controls);
			TabpageOther.DrawTabItemIfNeeded();
		}
		public void OnActivatePage_Profile(System.Object sender, System.EventArgs evArgs)
		{
			ExtDesk_Layout.BindUpdateStatic(context, TabpageProfile.Controls);
			TabpageProfile.DrawTabItemIfNeeded();
		}
		public void OnActivatePage_User(System.Object sender, System.EventArgs evArgs)
		{
			ExtDesk_Layout.BindUpdateStatic(context, TabpageUser.Controls);
			TabpageUser.DrawTabItemIfNeeded();
		}
		public void OnActivatePage_Work(System.Object sender, System.EventArgs evArgs)
		{
			ExtDesk_Layout.BindUpdateStatic(context, TabpageWork.Controls);
			TabpageWork.DrawTabItemIfNeeded();
		}

		public void OnAfterCheck(System.Object sender, System.Windows.Forms.TreeViewEventArgs treevieweventargs)
		{
			ExtDesk_TreeNode treenode = (ExtDesk_TreeNode)treevieweventargs.Node;

			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}
		public void OnAssignDefaultDashboard(ExtDesk_Panel_Pallette Panelpallette)
		{
			TrlCore_SqlTable_User sqluser;
			ExtCore_SqlConn sqlconn = null;
			TrlCore_SqlTable_User sqluserLogon = context.GlobalDesk().sqluserLogon;
			sqluser = new TrlCore_SqlTable_User(context);
			sqluser.SelectColumn(sqluser.UserId);
			sqluser.SelectColumn(sqluser.ContactDashboardId);
			sqluser.BeginAuditTran(ref sqlconn, sqluser.TableId, sqluserLogon.UserId.Data, "Assign Default Contact Dashboard: "
												 + sqluserLogon.GetDescription());
			sqluser.SqlRead(sqlconn, sqluserLogon.UserId.Data);
			if (Panelpallette.sqldashboard.DashboardId.Data == 0)   // Setting to 0 causes a problem, so make it null
				sqluser.ContactDashboardId.NullValue = true;
			else
				sqluser.ContactDashboardId.Data = Panelpallette.sqldashboard.DashboardId.Data;
			sqluser.SqlUpdate(sqlconn, (long)sqluser.UserId.Data);
			sqluser.CommitAuditTran(ref sqlconn);
			context.global.sqluserLogon.ContactDashboardId.AssignIfDifferent_NullIfZero(sqluser.ContactDashboardId.Data);
			ExtCore_Util.DisplayResult(context, this, "Default contact dashboard assigned");
		}
		public void OnCheckedChanged_AltEmailEnabled(System.Object sender, System.EventArgs evArgs)
		{
			SetEmailFlagsEnableStatus();
			ExtDesk_Layout.BindUpdateStatic(context, GroupboxEmail.Controls);
			SetEmailAddressLabel();
		}
		public void OnCheckedChanged_ApplyUserFilter(System.Object sender, System.EventArgs evArgs)
		{
			if (ctlApplyUserFilter.Checked)
			{
				ctlFilterGroup1.Enabled = true;
				ctlFilterGroup2.Enabled = true;
			}
			else
			{
				ctlFilterGroup1.Enabled = false;
				ctlFilterGroup2.Enabled = false;
			}
		}
		public void OnCheckedChanged_AssignToCommittee(System.Object sender, System.EventArgs evArgs)
		{
			if (ctlAssignToCommittee.Checked)
				ctlUserCommittee.Enabled = true;
			else
			{
				ctlUserCommittee.Enabled = false;
				ctlUserCommittee.SelectedIndex = -1;
			}
		}
		public void OnCheckedChanged_Email(System.Object sender, System.EventArgs evArgs)
		{
			ExtDesk_Layout.BindUpdateStatic(context, GroupboxEmail.Controls);
			SetEmailAddressLabel();
			SetEnableState_SwapEmailAddresses();
		}
		public void OnCheckedChanged_EmailEnabled(System.Object sender, System.EventArgs evArgs)
		{
			SetEmailFlagsEnableStatus();
			ExtDesk_Layout.BindUpdateStatic(context, GroupboxEmail.Controls);
			SetEmailAddressLabel();
			SetEnableState_SwapEmailAddresses();
		}
		public void OnCheckedChanged_Lobbyist(System.Object sender, System.EventArgs eventargs)
		{
		}
		public void OnCheckedChanged_MatchContributions(System.Object sender, System.EventArgs evArgs)
		{
			if (ctlMatchContributions.Checked)
				ctlMatchPercentage.ModifyData(100);
			else
				ctlMatchPercentage.ModifyData(0);

			// Refresh the other pages
			TabpageOther.DrawTabItemIfNeeded();
			SetMatchFieldsStatus();
		}
		public void OnClick_Address(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			string strAddress;
			string strURL;
			TrlCore_SqlTable_Address sqladdress;
			// Exit if not left button
			if (linklabellinkclickedeventargs.Button != MouseButtons.Left)
				return;

			// Exit if no tabpage -- not supposed to happen
			if (TabpageAddress == null)
				return;
			if (DatarowDefaultVoterAddress == null)
			{
				if (TabControlGeneral == null)
					TabControl.SelectedTab = TabpageAddress;
				else
				{
					TabControl.SelectedTab = TabpageGeneral;
					TabControlGeneral.SelectedTab = TabpageAddress;
				}
				return;
			}

			// Color as visited
			LinkLabelAddress.LinkVisited = true;

			// Build strings
			sqlvoteraddress.GetData(DatarowDefaultVoterAddress);
			sqladdress = sqlvoteraddress.sqladdress;
			strAddress = sqladdress.Street.Text;
			if (sqladdress.Street2.Text != "")
				strAddress += ", " + sqladdress.Street2.Text;
			if (sqladdress.Street3.Text != "")
				strAddress += ", " + sqladdress.Street3.Text;
			strURL = ExtCore_GoogleMap.GetUrl_Static(context, strAddress, sqladdress.City.Text, sqladdress.State.Text, sqladdress.ZipCode.Text, sqladdress.NationCode.Text);
			Process.Start(strURL);
		}
		public void OnClick_AllowMembershipAccess(System.Object sender, System.EventArgs evArgs)
		{
			SetEnableAccessPageControls();
		}
		public void OnClick_AllowPollingAccess(System.Object sender, System.EventArgs evArgs)
		{
			SetEnableAccessPageControls();

			// Clear selected poll (if any was selected on screen)
			if (ctlAllowPollingAccess.Checked == false)
			{
				ctlPollAssigned.SetIndex_Id(0);  // (None), 0 contactid
				ctlPollAssigned.ReadOnly = true;
			}
		}
		public void OnClick_AllowProfileAccess(System.Object sender, System.EventArgs evArgs)
		{
			SetEnableAccessPageControls();
		}
		public void OnClick_AllowWindowsAccess(System.Object sender, System.EventArgs evArgs)
		{
			if (ctlAllowWindowsAccess.Checked)   // box was just clicked
			{
				// Exit if no tab or tree -- not supposed to happen
				if (TabpageUserAttribute == null)
					return;
				if (TabpageUserAttribute.PageBuilt == false)
				{
					CreatePage_UserPermissions_BuildPage(TabpageUserAttribute);
					TabpageUserAttribute.PageBuilt = true;
				}
			}
			SetEnableAccessPageControls();
		}
		public void OnClick_AttributeContextMenu(System.Object sender, System.Windows.Forms.MouseEventArgs mouseeventargs)
		{
			// Exit if not right button
			if (mouseeventargs.Button != MouseButtons.Right)
				return;

			System.Drawing.Point pt;
			pt = new System.Drawing.Point();
			pt.X = mouseeventargs.X;
			pt.Y = mouseeventargs.Y;
			ExtDesk_ContextMenuStrip menustrip = new ExtDesk_ContextMenuStrip(context);
			menustrip.CreateMenuItem("Test Menu", 1, (System.EventHandler)null);
			menustrip.Show(TreeviewAttributes, pt);
		}
		public void OnClick_ClearPhoto(System.Object sender, System.EventArgs evArgs)
		{
			Panelvoterphoto.ClearPhoto();
		}
		public void OnClick_ContactName(System.Object sender, System.EventArgs evArgs)
		{
			if (ctlPrimaryContactName.SelectionLength != 0)
				return;
			PositionVoterRelation();
		}
		public void OnClick_ConvertToOrganization(System.Object sender, System.EventArgs evArgs)
		{
			TrlDesk_Compact_OrganizationName panelCompactOrganizationName;
			DialogResult dlgres;
			TrlCore_SqlTable_Voter sqlvoterNew;
			ExtCore_SqlConn sqlconn = null;

			if (IsUpdated())
			{
				ExtDesk_Util.DisplayError("Please save the current record (press 'Save') before using this function.");
			}
			else if (ctlContributorType.GetId() != 1)
				ExtDesk_Util.DisplayError("This function can be used only for records that are currently of type 'Individual'");
			else
			{
				panelCompactOrganizationName = new TrlDesk_Compact_OrganizationName(context, this);
				dlgres = panelCompactOrganizationName.LaunchAsModalDialog();
				try
				{
					if (dlgres != DialogResult.OK)
						return;
					sqlvoterNew = new TrlCore_SqlTable_Voter(context);
					sqlvoterNew.SelectColumn(sqlvoterNew.ContactId);
					sqlvoterNew.SelectColumn(sqlvoterNew.LastName);
					sqlvoterNew.SelectColumn(sqlvoterNew.FirstName);
					sqlvoterNew.SelectColumn(sqlvoterNew.MiddleName);
					sqlvoterNew.SelectColumn(sqlvoterNew.Title);
					sqlvoterNew.SelectColumn(sqlvoterNew.Suffix);
					sqlvoterNew.SelectColumn(sqlvoterNew.ContributorTypeId);
					sqlvoterNew.SelectColumn(sqlvoterNew.EmailAddress);
					sqlvoterNew.SelectColumn(sqlvoterNew.PhoneHome);
					sqlvoterNew.SelectColumn(sqlvoterNew.PhoneCell);
					sqlvoterNew.SelectColumn(sqlvoterNew.PhoneBus);
					sqlvoterNew.SelectColumn(sqlvoterNew.EmailListFlag);
					sqlvoterNew.SelectColumn(sqlvoterNew.EmailEnabled);
					sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Convert To Organization Marketing Mode");
					sqlvoterNew.LastName.Text = sqlvoter.LastName.Text;
					sqlvoterNew.FirstName.Text = sqlvoter.FirstName.Text;
					sqlvoterNew.MiddleName.AssignIfDifferent(sqlvoter.MiddleName.Text);
					sqlvoterNew.Title.AssignIfDifferent(sqlvoter.Title.Text);
					sqlvoterNew.Suffix.AssignIfDifferent(sqlvoter.Suffix.Text);
					sqlvoterNew.ContributorTypeId.Data = 1;
					sqlvoterNew.EmailAddress.AssignIfDifferent(sqlvoter.EmailAddress.Text);
					sqlvoterNew.EmailListFlag.AssignIfDifferent(sqlvoter.EmailListFlag.Data);
					sqlvoterNew.EmailEnabled.AssignIfDifferent(sqlvoter.EmailEnabled.Data);
					sqlvoterNew.PhoneHome.AssignIfDifferent(sqlvoter.PhoneHome.Text);
					sqlvoterNew.PhoneCell.AssignIfDifferent(sqlvoter.PhoneCell.Text);
					sqlvoterNew.PhoneBus.AssignIfDifferent(sqlvoter.PhoneBus.Text);
					sqlvoterNew.SqlInsert(sqlconn);
					TrlCore_SqlTable_VoterRelation.CreateRelationship(context, sqlconn,
																	   System.DateTime.Now, sqlvoter.ContactId.Data,
																	   sqlvoterNew.ContactId.Data,
																	   71,
																	   71);
					sqlvoterrelation.AltWhere(sqlvoterrelation.SubjectVoterKey, "=", sqlvoter.ContactId.Data);
					sqlvoterrelation.SqlLoad(sqlconn, true);
					sqlvoter.CommitAuditTran(ref sqlconn);

					// Sync screen
					if (ctlTitle.Text != "")
						ctlTitle.Text = "";
					ctlLastName.AssignIfDifferent("");
					ctlFirstName.AssignIfDifferent(panelCompactOrganizationName.ctlOrganizationName.Text);
					ctlMiddleName.AssignIfDifferent("");
					if (ctlSuffix.Text != "")
						ctlSuffix.Text = "";
					ctlContributorType.SetIndex_Id(3);
					if (TabpageContact.PageBuilt == true)
					{
						ctlEMail.AssignIfDifferent("");
						if (ctlEMailListFlag.Checked)
							ctlEMailListFlag.Checked = false;
						if (ctlEMailEnabled.Checked)
							ctlEMailEnabled.Checked = false;
						PhoneboxHome.AssignIfDifferent(PhoneboxHome.GetInitialText());
						PhoneboxCell.AssignIfDifferent(PhoneboxCell.GetInitialText());
						PhoneboxBusiness.AssignIfDifferent(PhoneboxBusiness.GetInitialText());
					}
					else
					{
						sqlvoter.EmailAddress.AssignIfDifferent("");
						sqlvoter.EmailListFlag.AssignIfDifferent(false);
						sqlvoter.EmailEnabled.AssignIfDifferent(false);
						sqlvoter.PhoneHome.AssignIfDifferent("");
						sqlvoter.PhoneCell.AssignIfDifferent("");
						sqlvoter.PhoneBus.AssignIfDifferent("");
					}
				}
				finally
				{
					panelCompactOrganizationName.FreeResources();
				}
				ActionApply();
				ExtCore_Util.DisplayResult(context, "Conversion to organization mode has been completed.");
			}
		}
		public void OnClick_CopyBccCode(System.Object sender, System.EventArgs evArgs)
		{
			Clipboard.SetDataObject(ctlCodeEmailBcc.Text);
			MessageBox.Show("Copied " + ctlCodeEmailBcc.Text + " to Clipboard.");
		}
		public void OnClick_CopyEmailFromContact(System.Object sender, System.EventArgs evArgs)
		{
			string strEmailAddress;
			if (TabpageContact == null)
				strEmailAddress = sqlvoter.EmailAddress.Text;
			else if (TabpageContact.PageBuilt == true)
				strEmailAddress = ctlEMail.Text;
			else
				strEmailAddress = sqlvoter.EmailAddress.Text;
			strEmailAddress = strEmailAddress.Trim();
			if (strEmailAddress == "")
			{
				ExtDesk_Util.DisplayError("Email address is not available -- has not been set on General / Contact page.");
			}
			else
			{
				ctlAddressEmailAutoResponder.Assign(strEmailAddress);
				BoundControlsUpdated = true;
				SetControlButtonsEnableState();
			}
		}
		public void OnClick_CopyFwdCode(System.Object sender, System.EventArgs evArgs)
		{
			Clipboard.SetDataObject(ctlCodeEmailFwd.Text);
			MessageBox.Show("Copied " + ctlCodeEmailFwd.Text + " to Clipboard.");
		}
		public void OnClick_CreateUser(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			// Exit if no user
			if (sqlvoter.CreateContactId.Data == 0)
				return;
			TrlDesk_Card_Voter voterform = new TrlDesk_Card_Voter(context, this);
			voterform.RecordID = sqlvoter.CreateContactId.Data;

			voterform.LaunchAsMDIForm(true, null);
		}
		public void OnClick_DeleteAltEmailAddress(System.Object sender, System.EventArgs evArgs)
		{
			DialogResult dlgres = ExtDesk_MessageBox.VerifyIntent(this, "The alternate email address fields will be cleared.  Do you wish to proceed?");
			if (dlgres != DialogResult.OK)
				return;
			ctlAltEMail.AssignIfDifferent("");
			ctlAltEMailNote.AssignIfDifferent("");
			ctlAltEmailListFlag.AssignIfDifferent(false);
			ctlAltEmailUnsubscribed.AssignIfDifferent(false);
			ctlAltEmailBounced.AssignIfDifferent(false);
			ctlAltEmailEnabled.AssignIfDifferent(false);
			ctlAltEmailReportedAsAbuse.AssignIfDifferent(false);
			ctlAltEMailAwaitingOptInConfirmation.AssignIfDifferent(false);
			ctlAltEmailImportedDoNotMail.AssignIfDifferent(false);
			ctlAltEmailImportedAwaitingOptInConfirmation.AssignIfDifferent(false);
			SetEnableState_SwapEmailAddresses();
			ExtDesk_Layout.BindUpdateStatic(context, GroupboxEmail.Controls);
			SetEmailAddressLabel();
			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}
		public void OnClick_DeleteEmailAddress(System.Object sender, System.EventArgs evArgs)
		{
			DialogResult dlgres = ExtDesk_MessageBox.VerifyIntent(this, "The primary email address fields will be cleared.  Do you wish to proceed?");
			if (dlgres != DialogResult.OK)
				return;
			ctlEMail.AssignIfDifferent("");
			ctlEMailNote.AssignIfDifferent("");
			ctlEMailListFlag.AssignIfDifferent(false);
			ctlEMailUnsubscribed.AssignIfDifferent(false);
			ctlEMailBounced.AssignIfDifferent(false);
			ctlEMailEnabled.AssignIfDifferent(false);
			ctlEmailReportedAsAbuse.AssignIfDifferent(false);
			ctlEMailAwaitingOptInConfirmation.AssignIfDifferent(false);
			ctlEMailImportedDoNotMail.AssignIfDifferent(false);
			ctlEMailImportedAwaitingOptInConfirmation.AssignIfDifferent(false);
			SetEnableState_SwapEmailAddresses();
			ExtDesk_Layout.BindUpdateStatic(context, GroupboxEmail.Controls);
			SetEmailAddressLabel();
			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}
		public void OnClick_DisplayInitialPositionSet(System.Object sender, System.EventArgs evArgs)
		{
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlPledges.InitialPositionSet = " + ctlPledges.InitialPositionSet.ToString());
		}
		public void OnClick_DuplicateOrSplit(System.Object sender, System.EventArgs evArgs)
		{
			string strMessage;
			bool flgLocked;
			string strLockDesc;
			TrlCore_VoterSplit voterWork;
			DialogResult dlgres;
			TrlDesk_Card_Voter cardvoter;
			int intRetRecordId = 0;
			if (IsUpdated())
			{
				ExtDesk_Util.DisplayError("Please press 'Save' before attempting the split/duplicate operation.");
				return;
			}
			// Verify intent
			strMessage = "Couples will be split into individuals or a duplicate without a first name will be created. Do you wish to proceed?";
			dlgres = ExtDesk_MessageBox.VerifyIntent(this, "" + strMessage);
			if (dlgres == DialogResult.Cancel)
				return;

			voterWork = new TrlCore_VoterSplit(context);
			sqlvoter.EnsureDataPresentOpen() ;
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureDataPresentClose();
			if (sqlvoter.ContributorTypeId.Data != 1)   // Individual 
			{
				strMessage = "Split/Duplicate can not function if not an individual.";
				ExtDesk_Util.DisplayError(this, strMessage);
				return;
			}
			else if (sqlvoter.LastName.Text == "")
			{
				strMessage = "Split/Duplicate can not function if last name is empty.";
				ExtDesk_Util.DisplayError(this, strMessage);
				return;
			}
			flgLocked = voterWork.Lock_Duplicate(null, sqlvoter.ContactId.Data, out strLockDesc);
			if (!flgLocked)
			{
				strMessage = "Locked -  can not funtion.";
				ExtDesk_Util.DisplayError(this, strMessage);
				return;
			}

			intRetRecordId = voterWork.Duplicate_ById(null, sqlvoter.ContactId.Data);
			if (ctlFirstName.Text != voterWork.sqlvoterFrom.FirstName.Text)
			{
				ctlFirstName.Text = voterWork.sqlvoterFrom.FirstName.Text;
				sqlvoter.FirstName.Text = voterWork.sqlvoterFrom.FirstName.Text;
			}
			strMessage = "Split/Duplicate operation complete.";
			ExtCore_Util.DisplayResult(context, this, strMessage);
			cardvoter = new TrlDesk_Card_Voter(context, this);
			if (intRetRecordId > 0)
			{
				cardvoter.RecordID = intRetRecordId;
				cardvoter.LaunchAsMDIForm(true, null);
			}
			return;
		}
        public async System.Threading.Tasks.Task<int> OnClick_Email(System.Object sender, System.EventArgs evArgs)
        {
			string strAddressBcc = "";

            if (context.global.WebView2FailedInitialization)
            {
                ExtDesk_Compact_WebView2RunTimeMessage panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(context, null);
                panelCompact.LaunchAsModalDialog();
                return 0;
            }


            strAddressBcc = context.global.sqluserLogon.GetBccAndFwdEmailAddressCodes(true);

			if (Cardemailwritersingle != null)
			{
                ExtDesk_Util.DisplayError("An email message form is already open.  Please complete or close this form before attempting to open another email message form.");
				return 0;
            }

            if (!context.global.sqlcommitteeLogon.SmtpUseServerSideEmail.Data && context.global.sqlcommitteeLogon.SmtpServer.Text == "")
            {
                ExtDesk_Util.DisplayError("E-Mail Settings in Committee record must be configured before e-mails can be sent.  Please contact technical support.");
                return (0);
            }

			// Set flag as to whether this is a new voter or not; use for indicator as to address selection
			bool flgUseRelationEmail = true;
			if (IsInternalMarketingMode == false)
				flgUseRelationEmail = false;
			if (CreateNewFlag == true)
				flgUseRelationEmail = false;
			// Always false right now -- keep as local test to allow for easy change-over	
			flgUseRelationEmail = false;
			if (flgUseRelationEmail)
			{
                await  OnClick_Email_Relation();
			}
			else
			{
                string strEmailAddress = GetEmailAddress(out System.Drawing.Bitmap bitmap);
				if (strEmailAddress == null)
				{
					ExtDesk_Util.DisplayError("No email address has been set in the Contact information.  Please enter one before continuing.");
					return 0;
				}

				if (TrlCore_Util.IsEmail(context, strEmailAddress) == false)
				{
					ExtDesk_Util.DisplayError("Email Address of [" + strEmailAddress + "] is not valid.\nPlease correct before continuing.");
					return 0;
				}

				if (!context.global.SendTranEmailThruTB) 
				{
					ExtDesk_LinkLabel.OnClick_MailTo_Static(context, strEmailAddress, strAddressBcc);
				}
				else
				{
					Cardemailwritersingle = new TrlDesk_Card_Email_Writer_Single(context, formContainer);
					Cardemailwritersingle.Cardvoter = this;
					await Cardemailwritersingle.PrepareAsync();
					Cardemailwritersingle.SetStartLocationToCenterScreen();
					Cardemailwritersingle.Launch(sqlvoter.ContactId.Data, strEmailAddress);
					
					if (IsInternalMarketingMode)
					{
						Cardemailwritersingle.Delegateemailsent += new ExtCore_Delegate_EmailSent(OnEmailSent);
					}
					Cardemailwritersingle.LaunchAsModelessDialog(formContainer, OnClosed_EmailForm);
                }
			}
			return 0;
		}
	}
}
