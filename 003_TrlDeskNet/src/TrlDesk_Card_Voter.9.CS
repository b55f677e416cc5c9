using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
		public partial class TrlDesk_Card_Voter /* Voter */ : TrlDesk_Panel_Card 
		{
			// This action opens an email form addressed to the voter and the voter's relations.
			// If needed, the relations are loaded first.
				public async Task<int> OnClick_Email_Relation ()
				//=========================================
				{
				TrlDesk_Compact_LoadRelations		compactloadrelations;


				if (context.@global.WebView2FailedInitialization)
				{
					var panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(context, this);
					panelCompact.LaunchAsModalDialog();
					return 0;
				}

				if (sqlvoterrelation.LoadPerformed == false)
				{
					compactloadrelations = new TrlDesk_Compact_LoadRelations (context , this);
					compactloadrelations.VoterId = sqlvoter.ContactId.Data;
					compactloadrelations.sqlvoterrelation = sqlvoterrelation;
					compactloadrelations.LaunchAsModalDialog ();
					compactloadrelations.FreeResources ();
				}

				TrlCore_SqlTable_EmailSelection		sqlemailselection;
				string										strAddressTo;
				string										strAddressCc;
				ExtCore_ArrayList							arraylistTo;
				ExtCore_ArrayList							arraylistCC;

				sqlemailselection = sqlvoterrelation.CreateEmailSelectionTable ();
				
				sqlemailselection.SqlInitialize ();
				sqlemailselection.EmailAddress.Text = sqlvoter.EmailAddress.Text;
				sqlemailselection.FirstName.Text = sqlvoter.FirstName.Text;
				sqlemailselection.LastName.Text = sqlvoter.LastName.Text;
				sqlemailselection.MiddleName.Text = sqlvoter.MiddleName.Text;
				sqlemailselection.Role.Text = "";
				sqlemailselection.Send.Data = true;
				sqlemailselection.CreateDataRow ();
				sqlvoterrelation.LoadEmailSelectionTable (sqlemailselection, sqlvoter.EmailAddress.Text);

				sqlemailselection.GetAddressLists (out strAddressTo, out arraylistTo, out strAddressCc, out arraylistCC);

				Cardemailwritersingle = new TrlDesk_Card_Email_Writer_Single (context, formContainer);
				await Cardemailwritersingle.PrepareAsync();
				Cardemailwritersingle.Launch (sqlvoter.ContactId.Data, strAddressTo);

				Cardemailwritersingle.Delegateemailsent += OnEmailSent;

				Cardemailwritersingle.LaunchAsModelessDialog(formContainer, OnClosed_EmailForm);

				return 0;
			}

			// When the email status link is clicked, the emailaddress is set to be the focus.
				public void OnClick_EmailStatus (object sender, EventArgs evArgs)
				//=============================================
				{
				if (TabpageContact == null)
					return;

				if (TabpageContact.PageBuilt == false)
				{
						CreatePage_Contact_BuildPage (TabpageContact);
						TabpageContact.PageBuilt = true;
						TabpageContact.EventHandler_BuildPage = null;
				}

				if (TabControlGeneral == null)
						TabControl.SelectedTab = TabpageContact;
				else
				{
						TabControl.SelectedTab = TabpageGeneral;
						TabControlGeneral.SelectedTab = TabpageContact;
				}

				ctlEMail.Focus ();

				return;
			}

			// This applet action opens the card of the linked voter.
				public void OnClick_LinkUser (int intRow, int intVoterId)
				//======================================
				{
				TrlDesk_Card_Voter		cardvoter;

				cardvoter = new TrlDesk_Card_Voter (context , 
																		this);
				cardvoter.RecordID = intVoterId;

				cardvoter.LaunchAsMDIForm (true, null);
			}

			// This action removes all access rights from the user, but leaves the username and password fields unchanged
				public void OnClick_Logon_RevokeAllAccess(object sender, EventArgs evArgs)
				//==================================================
				{
					int intContactId;
					DialogResult resultConfirmation;

					intContactId = sqluser.UserId.Data;
					resultConfirmation = ExtDesk_MessageBox.VerifyIntent(this, "This users' access will be fully removed. Do you wish to proceed?");
					if (resultConfirmation == System.Windows.Forms.DialogResult.OK)
					{
						ExtCore_SqlConn sqlconn = null;
						var sqluserattributeassignment = new ExtCore_SqlTable_UserAttributeAssignment(context);

						sqluserattributeassignment.SelectColumn(sqluserattributeassignment.UserKey);
						sqluserattributeassignment.Where(sqluserattributeassignment.UserKey, "=", intContactId);
						sqluserattributeassignment.BeginAuditTran(ref sqlconn, 9166, sqluserattributeassignment.UserKey.Data, "Delete users access");
						sqluserattributeassignment.SqlDelete(sqlconn);
						sqluserattributeassignment.CommitAuditTran(ref sqlconn);

						ctlAllowWindowsAccess.Checked = false;
						ctlAllowProfileAccess.Checked = false;
						ctlAllowPollingAccess.Checked = false;
						ctlAllowMembershipAccess.Checked = false;
						MessageBox.Show("All access is revoked.  Save and Close to commit the changes.", "User Access Revocation Complete");
					}
				}

			// This button allows windows access, sets the username from the voter's name and a temporary password, and applies the changes
				public void OnClick_Logon_SetAdmin(object sender, EventArgs evArgs)
				//==================================
				{
					ctlAllowWindowsAccess.Checked = true;

					int intContactId = sqlvoter.ContactId.Data;
					string strLastNameFirInitial = (sqlvoter.FirstName.Text.Length > 0 ? sqlvoter.FirstName.Text.Substring(0,1) : "") + sqlvoter.LastName.Text;
					strLastNameFirInitial = strLastNameFirInitial.Replace("'","");
					strLastNameFirInitial = strLastNameFirInitial.Replace(" ","");
					ctlUser.Text = strLastNameFirInitial;
					ctlPassword.Text = "Temporary";
					ActionApply();
				}

				public void OnClick_Logon_SetCommunications(object sender, EventArgs evArgs)
				//========================================
				{
				}

				public void OnClick_Logon_SetFinancial(object sender, EventArgs evArgs)
				//======================================
				{
				}

				public void OnClick_Logon_SetMassUpdates(object sender, EventArgs evArgs)
				//========================================
				{
				}

			// When the contact name is clicked on, the voter name tab page is called.
				public void OnClick_Name(object sender, EventArgs evArgs)
				//=========================
				{
				if (TabpageName == null)
					return;

				if (TextboxName.SelectionLength != 0)
					return;

				if (TabControlGeneral == null)
					TabControl.SelectedTab = TabpageName;
				else
				{
						TabControl.SelectedTab = TabpageGeneral;
						TabControlGeneral.SelectedTab = TabpageName;
				}

				return;
			}

        // New API Key - Creates a new API key for user
        public void OnClick_NewUserApiKey(object sender, EventArgs evArgs)
        {
          DialogResult result;
          if (sqluser.UserApiKey.Text != "")
          {
            result = MessageBox.Show("Creating a new api key code will disable all previous keys. Would you like to continue?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Cancel)
              return;
          }

          string newApiKey = TrlCore_Util.RandomString(context, 12);
          sqluser.UserApiKey.Text = newApiKey;
          sqluser.UserApiKey.Modified = true;

          BoundControlsUpdated = true;
          SetControlButtonsEnableState();

          // this should cause the UI to display the new email to use in api calls
          ctlCodeEmailBcc.Text = sqluser.GetBccAndFwdEmailAddressCodes(true);
          ctlCodeEmailFwd.Text = sqluser.GetBccAndFwdEmailAddressCodes(false);
        }

        // This applet action creates the household form and sets its record id to be the voter's household id.
            public void OnClick_OpenHousehold(object sender, EventArgs eventargs)
            //===========================================
            {
            TrlDesk_Card_Household		cardhousehold;

            cardhousehold = new TrlDesk_Card_Household (context,
                                                this);

            cardhousehold.RecordID = sqlvoter.HouseholdId.Data;

            cardhousehold.LaunchAsMDIForm(true, null);
            }

			// When the phone is clicked on, then the voter telephone tab page is called.
				public void OnClick_Phone(object sender, EventArgs evArgs)
				//==========================
				{
				if ((TabpageContact == null))
					return;

				if (TextboxPhone.SelectionLength != 0)
					return;

				if (!IsIndividual())
				{
					PositionVoterRelation ();
				}
				else
				{
					if (TabpageContact.PageBuilt == false)
					{
						CreatePage_Contact_BuildPage (TabpageContact);
						TabpageContact.PageBuilt = true;
						TabpageContact.EventHandler_BuildPage = null;
					}

					if (TabControlGeneral == null)
						TabControl.SelectedTab = TabpageContact;
					else
					{
							TabControl.SelectedTab = TabpageGeneral;
							TabControlGeneral.SelectedTab = TabpageContact;
					}

					PhoneboxHome.Focus ();

				}
				return;
			}

				public void OnClick_SendAltEmailItem (object sender, EventArgs eventargs)
				//=========================================
				{
			}

				public void OnClick_SendEmail (object sender, EventArgs eventargs)
				//=====================================
				{
			}
        // When the email address link label is clicked on, an email is sent to the address.
        // Without an address, the contact page is shown and the email address text box is given the focus.
        public async Task<int> OnClick_SendEmail_FixedPanel(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        //===============================================
        {
          if (LinkLabelEmailAddress.Text == "<no email address>")
          {
            if (!IsIndividual())
            {
              PositionVoterRelation();
              return 0;
            }

            if (TabpageContact == null)
              return 0;

            if (TabpageContact.PageBuilt == false)
            {
              CreatePage_Contact_BuildPage(TabpageContact);
              TabpageContact.PageBuilt = true;
              TabpageContact.EventHandler_BuildPage = null;

              {
                if (TabControlGeneral == null)
                  TabControl.SelectedTab = TabpageContact;
                else
                {
                  TabControl.SelectedTab = TabpageGeneral;
                  TabControlGeneral.SelectedTab = TabpageContact;
                }

                TabpageContact.EventHandler_PrepareAfter();
                TabpageContact.EventHandler_PrepareAfter = null;
              }

              ctlEMail.Focus();

              return 0;
            }

            if (TabControlGeneral == null)
              TabControl.SelectedTab = TabpageContact;
            else
            {
              TabControl.SelectedTab = TabpageGeneral;
              TabControlGeneral.SelectedTab = TabpageContact;
            }

            ctlEMail.Focus();

            return 0;
          }

          if (ctlSendEmailThruTB.Checked)
          {
            await SendEmail(LinkLabelEmailAddress.Text);
          }

          else
          {
              ExtDesk_LinkLabel.OnClick_MailTo_Static(sender, linklabellinkclickedeventargs);
            }

          return 0;
            }

			// When the primary email address link label is clicked on, an email is sent to the primary address.
        public async Task<int> OnClick_SendEmail_Primary(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        //===============================================
        {
            await this.SendEmail(ctlEMail.Text);
          return 0;
        }

        // When the alternate email address link label is clicked on, an email is sent to the alternate address.
        public async Task<int> OnClick_SendEmail_Secondary(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        //====================================================
        {
          await this.SendEmail(ctlAltEMail.Text);
          return 0;
        }

				public void OnClick_SendEmailItem (object sender, EventArgs eventargs)
				//==========================================
				{
			}

            // toggle to using email program
            public void OnClick_SendEmailThruEmailProgram(object sender, EventArgs eventargs)
            //========================================
            {
                context.global.SendTranEmailThruTB = false;
                ctlSendEmailThruTB.Checked = false;
                ctlSendEmailThruEmailProgram.Checked = true;
                ctlSendEmailSplit.ShowDropDown();
            }

            // toggle to using trailblazer email
            public void OnClick_SendEmailThruTB(object sender, EventArgs eventargs)
            //==================================
            {
                context.global.SendTranEmailThruTB = true;
                ctlSendEmailThruTB.Checked = true;
                ctlSendEmailThruEmailProgram.Checked = false;
                ctlSendEmailSplit.ShowDropDown();
            }
            public void OnClick_SendText(object sender, EventArgs evArgs)
            //========================================
        {
          // stop from doing this twice in a row while Single email form is still open
          if (Cardemailwritersingle != null)
          {
            ExtCore_Util.DisplayError(context, "An email message form is already open.  Please complete or close this form before attempting to open another email message form.");
            return;
          }

          // make sure phone number has been set
          if (sqlvoter.PhoneCell.Text == "")
          {
            ExtCore_Util.DisplayError(context, "No cell phone has been set in the Contact information.  Please enter one before continuing.");
            return;
          }

          TrlDesk_Compact_SendSmsSingle panelcompact = new TrlDesk_Compact_SendSmsSingle(context, formContainer);
          panelcompact.sqlvoter = sqlvoter;
          panelcompact.LaunchAsModalDialog();
        }

			// This action updates the enabled state of the access page controls.
				public void OnClick_SetEnableAccessPageControls (object sender, EventArgs evArgs)
				//========================================
				{
					SetEnableAccessPageControls ();
				}

			// This applet action holds up the update until the user knows that primary and alt email addresses should be swaped.
				public void OnClick_SwapAltEmail (object sender, EventArgs evArgs)
				//===========================
				{
				DialogResult resultConfirmation;

				if (IsPrimaryEmailPresent ())
				{
						resultConfirmation = ExtDesk_MessageBox.VerifyIntent(this, "The primary and alternate email address fields will be swapped.  Do you wish to proceed?");
						if (resultConfirmation != System.Windows.Forms.DialogResult.OK)
						    return;
				}
				else
				{
						resultConfirmation = ExtDesk_MessageBox.VerifyIntent(this, "The alternate email address fields will be moved to the primary email address section.  Do you wish to proceed?");

						if (resultConfirmation != System.Windows.Forms.DialogResult.OK)
						    return;

						}

				ExtDesk_TextBox.Swap (ctlEMail, ctlAltEMail);
				ExtDesk_TextBox.Swap (ctlEMailNote, ctlAltEMailNote);
				ExtDesk_CheckBox.Swap (ctlEMailListFlag, ctlAltEmailListFlag);
				ExtDesk_CheckBox.Swap (ctlEMailUnsubscribed, ctlAltEmailUnsubscribed);
				ExtDesk_CheckBox.Swap (ctlEMailBounced, ctlAltEmailBounced);
				ExtDesk_CheckBox.Swap (ctlEMailEnabled, ctlAltEmailEnabled);
				ExtDesk_CheckBox.Swap (ctlEmailReportedAsAbuse, ctlAltEmailReportedAsAbuse);
				ExtDesk_CheckBox.Swap (ctlEMailAwaitingOptInConfirmation, ctlAltEMailAwaitingOptInConfirmation);
				ExtDesk_CheckBox.Swap (ctlEMailImportedDoNotMail, ctlAltEmailImportedDoNotMail);
				ExtDesk_CheckBox.Swap (ctlEMailImportedAwaitingOptInConfirmation, ctlAltEmailImportedAwaitingOptInConfirmation);

				SetEnableState_SwapEmailAddresses ();
				ExtDesk_Layout.BindUpdateStatic (context, GroupboxEmail.Controls);
				SetEmailAddressLabel ();

				BoundControlsUpdated = true;
				SetControlButtonsEnableState ();
			}

			// This applet action holds up the update until the user knows that primary and alt email addresses should be swaped.
				public void OnClick_SwapEmail (object sender, EventArgs evArgs)
				//=========================
				{
				DialogResult resultConfirmation;

				if (IsAlternateEmailPresent ())
				{
						resultConfirmation = ExtDesk_MessageBox.VerifyIntent(this, "The primary and alternate email address fields will be swapped.  Do you wish to proceed?");
						if (resultConfirmation != System.Windows.Forms.DialogResult.OK)
						    return;
				}
				else
				{
						resultConfirmation = ExtDesk_MessageBox.VerifyIntent(this, "The primary email address fields will be moved to the alternate email address section.  Do you wish to proceed?");

						if (resultConfirmation != System.Windows.Forms.DialogResult.OK)
						    return;

						}

				ExtDesk_TextBox.Swap (ctlEMail, ctlAltEMail);
				ExtDesk_TextBox.Swap (ctlEMailNote, ctlAltEMailNote);
				ExtDesk_CheckBox.Swap (ctlEMailListFlag, ctlAltEmailListFlag);
				ExtDesk_CheckBox.Swap (ctlEMailUnsubscribed, ctlAltEmailUnsubscribed);
				ExtDesk_CheckBox.Swap (ctlEMailBounced, ctlAltEmailBounced);
				ExtDesk_CheckBox.Swap (ctlEMailEnabled, ctlAltEmailEnabled);
				ExtDesk_CheckBox.Swap (ctlEmailReportedAsAbuse, ctlAltEmailReportedAsAbuse);
				ExtDesk_CheckBox.Swap (ctlEMailAwaitingOptInConfirmation, ctlAltEMailAwaitingOptInConfirmation);
				ExtDesk_CheckBox.Swap (ctlEMailImportedDoNotMail, ctlAltEmailImportedDoNotMail);
				ExtDesk_CheckBox.Swap (ctlEMailImportedAwaitingOptInConfirmation, ctlAltEmailImportedAwaitingOptInConfirmation);

				SetEnableState_SwapEmailAddresses ();
				ExtDesk_Layout.BindUpdateStatic (context, GroupboxEmail.Controls);
				SetEmailAddressLabel ();

				BoundControlsUpdated = true;
				SetControlButtonsEnableState ();
			}

				public void OnClick_SystemEmail (object sender, EventArgs evArgs)
				//============================
				{
			}
			// When the update user link is clicked on, the card of the voter who last updated this record is opened.
				public void OnClick_UpdateUser (object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
				//============================
				{
				TrlDesk_Card_Voter		cardvoter;

				if (sqlvoter.UpdateContactId.Data == 0)
					return;

				cardvoter = new TrlDesk_Card_Voter (context , this);
				cardvoter.RecordID = sqlvoter.UpdateContactId.Data;

				cardvoter.LaunchAsMDIForm (true, null);

			}

				void OnClose (object sender, CancelEventArgs canceleventargs)
				//=====================
				{
			}

			// This applet action ensures that the email card for a contact is set to null when the form is closed.
				public void OnClosed_EmailForm (object sender, EventArgs evArgs)
				//========================    
				{
				Cardemailwritersingle = null;
			}

			// When the contributions page is displayed for the first time, fix the grid size (it won't draw properly otherwise)
				public void OnContributionPageFirstDisplayed (ExtDesk_TabPage tabpage)
				//===================================================
				{
					ctlContribution.Datagridunit.PrepareSummaryGrid_Size ();
			}

			// When the refunds page is displayed for the first time, fix the grid size (it won't draw properly otherwise)
		public void OnContributionRefundPageFirstDisplayed (ExtDesk_TabPage tabpage)
		//===================================================
		{
			ctlContributionRefund.Datagridunit.PrepareSummaryGrid_Size ();
			}

			// This applet action determines what fields within a contributor's record need to remain active for the user when it performs an update.
				public void OnContributorTypeChanged (object sender, EventArgs evArgs)
				//===================================================
				{
				int		intContributorTypeId;

				if (ctlContributorType.SelectedIndex == -1)
					return;

				SetEnableState_CorporationType ();
				SetEnableState_RelatedCommittee ();

				intContributorTypeId = ctlContributorType.GetId ();
				switch (ctlContributorType.GetId ())
				{
					case 4:// Lobbyist
					case 6:// Lobbyist Client
					case 20:// Lobbyist Entity
					case 102: // Lobbyist Client Entity
						if (context.@global.ApplMode != 43958)
						{
							ctlCandidateX.Enabled = true;
						}
						break;
					default:
						if (context.@global.ApplMode != 43958)
							ctlCandidateX.Enabled = false;
						break;
				}

				switch (ctlContributorType.GetId())
				{
					case 4:// Lobbyist
					case 6:// Lobbyist Client
					case 7:// Person - Officer of Lob Client
					case 8:// Lobbyist Employee
					case 13://Lobbying Firm
					case 20:// Lobbyist Entity
					case 102: // Lobbyist Client Entity
						if (context.@global.ApplMode != 43958)
							ctlEntityFilerId.Enabled = true;
						break;
					default:
						if (context.@global.ApplMode != 43958)
							ctlEntityFilerId.Enabled = false;
						break;
				}

				switch (ctlContributorType.GetId ())
				{
					case 2:
					case 3:
					case 4:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 20:
					case 100:
					case 101:
					case 102:
						// Business (even when not this name below)
						ctlFirstName.ctlLabel.Text = "Organization";
						ctlMiddleName.ctlLabel.Text = "Middle (opt)";
						ctlLastName.ctlLabel.Text = "Last Name (opt)";
						ctlPriorLastName.ctlLabel.Text = "Prior Last Name (opt)";
						ctlNickName.ctlLabel.Text = "Nickname (opt)";
						break;
					
					default:
						// individual
						ctlFirstName.ctlLabel.Text = "First Name";
						ctlMiddleName.ctlLabel.Text = "Middle Name";
						ctlLastName.ctlLabel.Text = "Last Name/Suffix";
						ctlPriorLastName.ctlLabel.Text = "Prior Last Name";
						ctlNickName.ctlLabel.Text = "Nickname";
						break;
				}

				switch (ctlContributorType.GetId ())
				{
					case 100:	
					case 101:
						ctlFamilySize.ctlLabel.Text = "Membership Size";
						break;
					default:
						if (ctlFamilySize != null)
							ctlFamilySize.ctlLabel.Text = "Family Size";
						break;
				}

				if (ctlContribution != null)
				{
					if (ctlContributorType.GetId () == 1)
					{
						ctlContribution.ctlButtonPartnerCtr.Visible = true;
						if (!(ctlContribution.sqlcontributionx.dtable.Rows.Count > 0))
						ctlContribution.ctlButtonPartnerCtr.Enabled = false;
					}

					else if (ctlContributorType.GetId () == 2)
					{
						ctlContribution.ctlButtonPartnerCtr.Visible = true;
						if (!(ctlContribution.sqlcontributionx.dtable.Rows.Count > 0))
						ctlContribution.ctlButtonPartnerCtr.Enabled = false;
					}

					else if (ctlContributorType.GetId () == 3 && context.global.sqlcommitteeLogon.State.Text == "LA")
					{
						ctlContribution.ctlButtonPartnerCtr.Visible = true;
						if (!(ctlContribution.sqlcontributionx.dtable.Rows.Count > 0))
						ctlContribution.ctlButtonPartnerCtr.Enabled = false;
					}
					

					else if ((context.@global.ApplMode == 43958) && (ctlContributorType.GetId () != 1))
					{
						ctlContribution.ctlButtonPartnerCtr.Visible = true;
						if (!(ctlContribution.sqlcontributionx.dtable.Rows.Count > 0))
						ctlContribution.ctlButtonPartnerCtr.Enabled = false;
					}
					
					else
						ctlContribution.ctlButtonPartnerCtr.Visible = false;

					}


			}

			// When a dashboard is saved to the cache and it is the current user's dashboard, its xml is serialized
			// and kept as the user's dashboard document.
			public void OnDashboardSaveCached (ExtDesk_Panel_Pallette Panelpallette)
				//=========================================================
				{
				if (Panelpallette.sqldashboard.DashboardId.Data == context.@global.ContactDashboardId)
				{
					Panelpallette.sqldashboard.XML.Text = Panelpallette.Serialize ();
					context.@global.ContactDashboardXmlDoc = Panelpallette.sqldashboard.XML.XmlDoc;
				}
			}

			public void OnDashboardSaved (ExtDesk_Panel_Pallette Panelpallette)
				//========================================================
				{
				ExtCore_SqlTable_Dashboard		sqldashboardPrimary;

				context.@global.ContactDashboardId = Panelpallette.sqldashboard.DashboardId.Data;
				context.@global.ContactDashboardXmlDoc = Panelpallette.sqldashboard.XML.XmlDoc;

				sqldashboardPrimary = context.global.sqldatabasePrimary.sqldashboard;
				ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + " - row count before = " + sqldashboardPrimary.dtable.Rows.Count);
				sqldashboardPrimary.SqlInitialize ();
				sqldashboardPrimary.CopySelected (Panelpallette.sqldashboard);
				sqldashboardPrimary.CreateDataRow ();
				ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + " - row count after = " + sqldashboardPrimary.dtable.Rows.Count);
				ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + " - dashboardid.data = " + sqldashboardPrimary.DashboardId.Data);
				if (sqldashboardPrimary.DashboardId.Data != context.@global.ContactDashboardId) throw new ExtCore_Exception ();
			}

		}
}
