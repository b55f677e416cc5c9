/*
 * Builds the voter card's Contact page and registers the Contribute, Control and Dashboard tab
 * pages. Each CreatePage_X method decides from preferences whether the tab exists, selects it when
 * it matches the requested initial tab id, and registers a build callback. The matching BuildPage
 * method fills the page when the tab page calls it. The contact controls are stored in shared
 * fields, and CreatePage_Contact_PrepareAfter then adds toolstrip buttons and change handlers to
 * them. Dispose releases the relation grid only when it is detached from any parent.
 */
using ExtDeskNet;
namespace TrlDeskNet {
	public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card {

		/*** Method: CreatePage_Contact_BuildPage: Build up the general cards page ***/
		public void CreatePage_Contact_BuildPage (ExtDeskNet.ExtDesk_TabPage tabpage) {
			/* open the layout and set event handlers */
			ExtDeskNet.ExtDesk_Layout layout = tabpage.OpenLayout();
			// Activity and page-activation events from the layout go to this card's handlers; the
			// activation handler is specific to the Contact page.
			layout.EventHandler_Activity = ActionActivity;
			layout.EventHandler_ActivatePage = OnActivatePage_Contact;

			/* set the phone number format style by nation */
			switch (context.@global.sqlcommitteeLogon.NationCode.Text) {
				case "GB": // United Kingdom
				case "FR": // France
					layout.PhoneNumberStyle = 48616;
					break;
			}
			// On a read-only card the whole layout is display-only, so every control built below
			// inherits that state.
			if (ReadOnlyFlag) {
				layout.DisplayOnly = true;
			}
			layout.OpenColumn();

			// The group box is kept in a field so SyncHeights can match its height to the Internet
			// group at the end.
			GroupboxPhone = layout.OpenGroup ("Telephone");

				/*** Home phone ***/
				PhoneboxHome = layout.CreatePhoneBox ("Home Phone", 110, sqlvoter.PhoneHome);
				PhoneboxHome.RegisterContentChanged (OnTextChanged_Phone);
				// The home phone box is copied to a local so ShareLabel below can pair the
				// extension with it.
				ExtDeskNet.ExtDesk_PhoneBox ctlPhoneboxHome = PhoneboxHome;
				ExtDeskNet.ExtDesk_TextBox ctlTextBherHomeExt = layout.CreateTextBox (strLabel: null, 130, sqlvoter.PhoneHomeExt);
				ctlTextBherHomeExt.ShareLabel (ctlPhoneboxHome);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextBherHomeExt, OnTextChanged_Phone);

				/*** Alt phone ***/
				ExtDeskNet.ExtDesk_PhoneBox ctlPhoneBoxAlt = layout.CreatePhoneBox ("Alt Phone", 110, sqlvoter.PhoneAlt);
				ctlPhoneBoxAlt.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextBoxAltExt = layout.CreateTextBox (strLabel: null, 130, sqlvoter.PhoneAltExt);
				ctlTextBoxAltExt.ShareLabel (ctlPhoneBoxAlt);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextBoxAltExt, OnTextChanged_Phone);

				/*** Alt phone 2 ***/
				ExtDeskNet.ExtDesk_PhoneBox ctlPhoneboxAlt2 = layout.CreatePhoneBox ("Alt Phone 2", 110, sqlvoter.PhoneAlt2);
				ctlPhoneboxAlt2.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextboxAlt2Ext = layout.CreateTextBox (strLabel: null, 130, sqlvoter.PhoneAlt2Ext);
				ctlTextboxAlt2Ext.ShareLabel (ctlPhoneboxAlt2);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextboxAlt2Ext, OnTextChanged_Phone);

				/*** Cell phone ***/
				PhoneboxCell = layout.CreatePhoneBox_SmartLabel(context.globalLabel.General_Cell, 110, sqlvoter.PhoneCell, true);
				PhoneboxCell.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextboxPhoneCellExt = layout.CreateTextBox (strLabel: null, 130, sqlvoter.PhoneCellExt);
				ctlTextboxPhoneCellExt.ShareLabel (PhoneboxCell);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextboxPhoneCellExt, OnTextChanged_Phone);

				/*** Business (work) phone ***/
				PhoneboxBusiness = layout.CreatePhoneBox("Work Phone", 110, sqlvoter.PhoneBus);
				PhoneboxBusiness.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextboxWorkPhoneExt = layout.CreateTextBox(strLabel: null, 130, sqlvoter.PhoneBusExt);
				ctlTextboxWorkPhoneExt.ShareLabel (PhoneboxBusiness);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextboxWorkPhoneExt, OnTextChanged_Phone);

				/*** Business (work) Direct dial phone ***/
				ExtDeskNet.ExtDesk_PhoneBox ctlWorkPhoneDirect = layout.CreatePhoneBox("Work Ph Direct", 110, sqlvoter.PhoneBusDirect);
				ctlWorkPhoneDirect.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextboxWorkPhoneDirectExt = layout.CreateTextBox(strLabel: null, 130, sqlvoter.PhoneBusDirectExt);
				ctlTextboxWorkPhoneDirectExt.ShareLabel (ctlWorkPhoneDirect);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextboxWorkPhoneDirectExt, OnTextChanged_Phone);

				/*** Fax ***/
				ExtDeskNet.ExtDesk_PhoneBox ctlPhoneboxFax = layout.CreatePhoneBox("Fax", 110, sqlvoter.PhoneFax);
				ctlPhoneboxFax.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextboxFaxExt = layout.CreateTextBox(strLabel: null, 130, sqlvoter.PhoneFaxExt);
				ctlTextboxFaxExt.ShareLabel (ctlPhoneboxFax);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextboxFaxExt, OnTextChanged_Phone);

				/*** Business fax ***/
				ExtDeskNet.ExtDesk_PhoneBox ctlPhoneboxBusFax = layout.CreatePhoneBox("Work Fax", 110, sqlvoter.PhoneBusFax);
				ctlPhoneboxBusFax.RegisterContentChanged (OnTextChanged_Phone);
				ExtDeskNet.ExtDesk_TextBox ctlTextboxBusFaxExt = layout.CreateTextBox(strLabel: null, 130, sqlvoter.PhoneBusFaxExt);
				ctlTextboxBusFaxExt.ShareLabel (ctlPhoneboxBusFax);
				ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlTextboxBusFaxExt, OnTextChanged_Phone);

			layout.CloseGroup();

			/*** Internet */

			layout.CloseColumn();
			layout.OpenColumn();

			GroupboxEmail = layout.OpenGroup ("Internet");

				/*** E-MAIL ADDRESS ***/
				ctlEMail = layout.CreateTextBox_MailTo ("E-mail Address", 220, sqlvoter.EmailAddress, OnClick_SendEmail_Primary, false);
				layout.x += 4;
				ToolStripPanelEmail = layout.CreateToolStripPanel ("email ToolStripPanel", 60);
				ToolstripEmail = ToolStripPanelEmail.AddToolStrip();
				// Hiding the grip makes the strip act as a fixed button row.
				ToolstripEmail.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden; // don't display grip

				layout.NewLine();
				ctlEMailNote = layout.CreateTextBox ("Note", 220, sqlvoter.EmailNote);

				ctlEMailListFlag = layout.CreateCheckBox ("Received permission to include in mass email communications", 355, sqlvoter.EmailListFlag, true);
				// Reducing y by 4 pulls the next row of checkboxes closer to the row above.
				layout.y -= 4;

				// ReSharper disable once InconsistentNaming
				ctlEMailUnsubscribed = layout.CreateCheckBox ("Unsubscribed", 110, sqlvoter.EmailUnsubscribed);
				ctlEMailBounced = layout.CreateCheckBox ("Bounced", 110, sqlvoter.EmailBounced);
				layout.y -= 4;
				ctlEMailEnabled = layout.CreateCheckBox ("Enabled", 110, sqlvoter.EmailEnabled);
				// Only developers can change the Enabled flag; for other users it stays visible
				// but cannot be edited.
				if (context.global.Developer == false) ctlEMailEnabled.Enabled = false;

				ctlEmailReportedAsAbuse = layout.CreateCheckBox ("Abuse complaint received", 170, sqlvoter.EmailReportedAsAbuse);
				if (context.global.Developer == false) ctlEmailReportedAsAbuse.Enabled = false;

				layout.y -= 4;
				ctlEMailAwaitingOptInConfirmation = layout.CreateCheckBox ("Awaiting opt-in confirmation", 200, sqlvoter.EmailAwaitingOptInConfirmation);

				layout.y -= 4;
				ctlEMailImportedDoNotMail = layout.CreateCheckBox ("Imported do-not-mail", 150, sqlvoter.EmailImportedDoNotMail);
				ctlEMailImportedAwaitingOptInConfirmation = layout.CreateCheckBox ("Imported awaiting opt-in", 165, sqlvoter.EmailImportedAwaitingOptInConf);
				// The two imported flags are locked for non-developers in the same way.
				if (context.global.Developer == false) {
					ctlEMailImportedDoNotMail.Enabled = false;
					ctlEMailImportedAwaitingOptInConfirmation.Enabled = false;
				}
				layout.CreateHorizontalSeparator(380);

				/*** E-MAIL ADDRESS(ALT): This is the secondary or permanent e-mail . ***/
				layout.y += 4;
				// The alternate address block repeats the primary block's layout and developer
				// locks, using the Alt fields and OnClick_SendEmail_Secondary.
				ctlAltEMail = layout.CreateTextBox_MailTo ("Alt E-mail Address", 220, sqlvoter.AltEmailAddress, OnClick_SendEmail_Secondary, false);
				layout.x += 4;
				ToolStripPanelAltEmail = layout.CreateToolStripPanel ("alt email ToolStripPanel", 60);
				ToolstripAltEmail = ToolStripPanelAltEmail.AddToolStrip();
				ToolstripAltEmail.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden; // don't display grip

				layout.NewLine();
				ctlAltEMailNote = layout.CreateTextBox ("Note", 220, sqlvoter.AltEmailNote);

				ctlAltEmailListFlag = layout.CreateCheckBox ("Received permission to include in mass email communications", 355, sqlvoter.AltEmailListFlag, true);
				layout.y -= 4;
				// ReSharper disable once InconsistentNaming
				ctlAltEmailUnsubscribed = layout.CreateCheckBox ("Unsubscribed", 110, sqlvoter.AltEmailUnsubscribed);
				ctlAltEmailBounced = layout.CreateCheckBox ("Bounced", 110, sqlvoter.AltEmailBounced);
				layout.y -= 4;
				ctlAltEmailEnabled = layout.CreateCheckBox ("Enabled", 110, sqlvoter.AltEmailEnabled);
				if (context.global.Developer == false) ctlAltEmailEnabled.Enabled = false;
				// No data field is passed here, unlike the other checkboxes in this block.
				ctlAltEmailReportedAsAbuse = layout.CreateCheckBox ("Abuse complaint received", 170);	// its a backup field for email but the checkmark is still resident
				if (context.global.Developer == false) ctlAltEmailReportedAsAbuse.Enabled = false;
				layout.y -= 4;
				ctlAltEMailAwaitingOptInConfirmation = layout.CreateCheckBox ("Awaiting opt-in confirmation", 200, sqlvoter.AltEmailAwaitingOptInConfirmation);
				layout.y -= 4;
				ctlAltEmailImportedDoNotMail = layout.CreateCheckBox ("Imported do-not-mail", 150, sqlvoter.AltEmailImportedDoNotMail);
				ctlAltEmailImportedAwaitingOptInConfirmation = layout.CreateCheckBox ("Imported awaiting opt-In", 165, sqlvoter.AltEmailImportedAwaitingOptInConf);
				if (context.global.Developer == false) {
					ctlAltEmailImportedDoNotMail.Enabled = false;
					ctlAltEmailImportedAwaitingOptInConfirmation.Enabled = false;
				}
				layout.CreateHorizontalSeparator(380);

				/*** E - MAIL ADDITIONAL CONTROLS ***/
				if (context.@global.Developer) {
					layout.y += 4;
					ctlEmailBypassOpenFilter = layout.CreateCheckBox ("[Internal] On mass e-mail, bypass unopened e-mail filter", 340, sqlvoter.EmailBypassOpenFilter);
				}

				/*** Web Site  ***/
				layout.y += 4;
				layout.CreateTextBox_Url ("Web Site", 220, sqlvoter.WebSite);

			layout.CloseGroup();
			layout.CloseColumn();

			/*** Synchronize group box heights ***/
			layout.SyncHeights (GroupboxPhone, GroupboxEmail);

			/*** CLOSE THE PAGE ***/
			tabpage.CloseLayout();

			/*** SHARE FLOW ROW HEIGHT ***/
			ToolStripPanelEmail.Top = ctlEMailUnsubscribed.Top;
			ToolStripPanelAltEmail.Top = ctlAltEmailUnsubscribed.Top;

			/*** Bind the display ***/
			layout.BindDisplay();
			// Called last, after binding, so the email flag controls it adjusts already exist and
			// hold their bound values.
			SetEmailFlagsEnableStatus();
		}

		/// <summary>
		/// Checking IsDisposed first makes a second Dispose call return immediately.
		/// </summary>
		protected override void Dispose(bool disposing) {

			if (IsDisposed) return;
			if (disposing) {
				if (Datagridunitvoterrelation != null) {
					// A grid that still has a parent is skipped here; only an unattached grid is
					// disposed and cleared.
					if (Datagridunitvoterrelation.Parent == null) {
						Datagridunitvoterrelation.Dispose();
						Datagridunitvoterrelation = null;
                    }
                }
			}
			base.Dispose(disposing);

		}

		/*** EMAIL PRIMARY CAPABILITY ***/

		/* method: EmailCompare(): Compare email and alt email fields */
		private void EmailCompare() {

			if (ctlAltEMail.Text != ctlEMail.Text) {
				return;
			}

			System.Windows.Forms.MessageBox.Show ("Email and Alt Email are the same.");
		}

		/* Method: CreatePage_Contact_PrepareAfter():  */
		public void CreatePage_Contact_PrepareAfter() {

			/*** email extended ***/

			ctlSwapEmail = ToolstripEmail.AddButton (null, "Swap primary and alternate email address fields", ExtDeskNet.ExtDesk_Icon.arrowdown_green16, OnClick_SwapEmail);
			ToolstripEmail.AddSeparator();
			ctlDeleteEmail = ToolstripEmail.AddButton (null, "Delete primary email address fields", ExtDeskNet.ExtDesk_Icon.delete_x16, OnClick_DeleteEmailAddress);

			/*** alt email extended ***/

			ctlSwapAltEmail = ToolstripAltEmail.AddButton (null, "Swap primary and alternate email address fields", ExtDeskNet.ExtDesk_Icon.arrowup_green16, OnClick_SwapAltEmail);
			ToolstripAltEmail.AddSeparator();
			ctlDeleteAltEmail = ToolstripAltEmail.AddButton (null, "Delete alternate email address fields", ExtDeskNet.ExtDesk_Icon.delete_x16, OnClick_DeleteAltEmailAddress);

			/*** register event for changed ***/
			SetEnableState_SwapEmailAddresses();

			/* *** register Text Changed events *** */
			ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlEMail, OnTextChanged_Email);
			ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterLeave (ctlEMail, OnLeave_ValidateEmail);
			ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterTextChanged (ctlAltEMail, OnTextChanged_AltEmail);
			ExtDeskNet.ExtDesk_Control_ExtensionMethods.RegisterLeave (ctlAltEMail, OnLeave_ValidateEmail);

			// The two Enabled checkboxes have their own handlers; every other primary and
			// alternate flag shares OnCheckedChanged_Email.
			ctlEMailEnabled.RegisterCheckedChanged (OnCheckedChanged_EmailEnabled);
			ctlEMailListFlag.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlEMailUnsubscribed.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlEMailBounced.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlEmailReportedAsAbuse.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlEMailAwaitingOptInConfirmation.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlEMailImportedDoNotMail.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlEMailImportedAwaitingOptInConfirmation.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEmailEnabled.RegisterCheckedChanged (OnCheckedChanged_AltEmailEnabled);
			ctlAltEmailListFlag.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEmailUnsubscribed.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEmailBounced.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEmailReportedAsAbuse.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEMailAwaitingOptInConfirmation.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEmailImportedDoNotMail.RegisterCheckedChanged (OnCheckedChanged_Email);
			ctlAltEmailImportedAwaitingOptInConfirmation.RegisterCheckedChanged (OnCheckedChanged_Email);
		}

		/// <summary>
		/// The mode picks the preference that shows the tab, the tab id and which initial tab id
		/// selects it: the license pair in internal marketing mode, the contribute pair otherwise.
		/// </summary>
		public void CreatePage_Contribute(ExtDeskNet.ExtDesk_TabControl tabcontrol) {
			ExtDeskNet.ExtDesk_TabPage tabpageContributeInner;
			if (IsInternalMarketingMode) {
				// Returning here means no tab is created and TabpageContributeInner is not set.
				if (Prefer.ShowLicenseContributePage == false) return;

				this.TabpageContributeInner = tabpageContributeInner = tabcontrol.CreateTabPage("Contribute", 52605);
				if (InitialTabPageId_License == tabpageContributeInner.TabPageId) {
					tabcontrol.SelectedTab = tabpageContributeInner;
				}

			} else {
				if (Prefer.ShowContributeInnerPage == false) return;

				this.TabpageContributeInner = tabpageContributeInner = tabcontrol.CreateTabPage("Contribute", 46781);
				if (InitialTabPageId_Contribute == tabpageContributeInner.TabPageId) {
					tabcontrol.SelectedTab = tabpageContributeInner;
				}

			}

			// The build method is registered, not called; the tab page invokes it later with
			// itself as argument.
			tabpageContributeInner.RegisterIsDataPresent(IsDataPresent_ContributeInner);
			tabpageContributeInner.RegisterBuildPage(CreatePage_Contribute_BuildPage);
		}

		public void CreatePage_Contribute_BuildPage(ExtDeskNet.ExtDesk_TabPage tabpage) {
			// The contribution grid is created only on the first build. Later builds reuse it,
			// resize it to the tab page and set FormCardVoter again.
			if (Datagridunitcontribution == null) {
				Datagridunitcontribution = new TrlDeskNet.TrlDesk_DataGridUnit_Contribution(context);
				Datagridunitcontribution.Size = new System.Drawing.Size(tabpage.Width, tabpage.Height);

				// PrepareBase runs before the data source is set. Prepare runs only after the data
				// tables, parent form, owner, location id and both format tables are assigned.
				Datagridunitcontribution.PrepareBase();
				Datagridunitcontribution.SetDataSource(sqlcontribution);

				Datagridunitcontribution.SystemFormatLoadCompleted = true;
				Datagridunitcontribution.sqlcontribution = sqlcontribution;
				Datagridunitcontribution.sqldatabasetrl = sqlcontribution.sqldatabase;
				Datagridunitcontribution.sqlvoter = sqlvoter;
				Datagridunitcontribution.SpecifyParentForm (formContainer);
				Datagridunitcontribution.SpecifyOwner (this);
				Datagridunitcontribution.LocationId = 51503;

				Datagridunitcontribution.sqlformatheader = sqlformatheaderContribution;
				Datagridunitcontribution.sqlformatdetail = sqlformatdetailContribution;

				Datagridunitcontribution.Prepare();

				Datagridunitcontribution.FormCardVoter = this;

			} else {
				Datagridunitcontribution.Size = new System.Drawing.Size(tabpage.Width, tabpage.Height);
				Datagridunitcontribution.FormCardVoter = this;

			}

			// The grid becomes read-only when the card is read-only or updates to contributions
			// are not allowed. In this method the grid is only ever set read-only, never made
			// writable again.
			if (ReadOnlyFlag) {
				Datagridunitcontribution.InheritReadOnlyState(true);
			} else {
				if (context.global.AllowUpdate_Contribution == false) {
					Datagridunitcontribution.InheritReadOnlyState(true);
				}
			}

			// The grid is added to the tab page on every build, including when it is reused.
			tabpage.Controls.Add(Datagridunitcontribution);

			// Writes a debug line with a fixed source location and the current contribution row
			// count.
			ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("CreatePage_Contribute_BuildPage", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", 2295) + " - sqlcontribution.dtable.rows.count = " + sqlcontribution.dtable.Rows.Count.ToString());

			// These final steps run after the grid is on the page: row autosizing, PrepareAfter,
			// anchoring to all four sides, then positioning on the last row.
			Datagridunitcontribution.SetAutoSizeRowsAsAppropriate();	// set autosize rows

			Datagridunitcontribution.PrepareAfter();
			Datagridunitcontribution.AnchorAllSides();
			Datagridunitcontribution.PositionLastRowIfNormalDateSequence();
		}

		/* *** Method: CreatePage_Control: BUILD UP THE VOTER CONTROL PAGE  *** */

		public void CreatePage_Control (ExtDeskNet.ExtDesk_TabControl tabcontrol) {
			// When the preference is off, no Control tab is created and no callbacks are
			// registered.
			if (Prefer.ShowAdminControlPage) {
				ExtDeskNet.ExtDesk_TabPage tabpageControl = tabcontrol.CreateTabPage ("Control", 43807);
				if (InitialTabPageId_Admin == tabpageControl.TabPageId) {
					tabcontrol.SelectedTab = tabpageControl;
				}
				tabpageControl.RegisterIsDataPresent(IsDataPresent_Admin_Control);
				tabpageControl.RegisterBuildPage(CreatePage_Control_BuildPage);
			}
		}

		/// <summary>
		/// Shows who created and last updated the voter record, and when, as read-only fields.
		/// </summary>
		public void CreatePage_Control_BuildPage (ExtDeskNet.ExtDesk_TabPage tabpage) {
			/* OPEN THE LAYOUT */
			ExtDeskNet.ExtDesk_Layout layout = tabpage.OpenLayout();
			layout.EventHandler_Activity = ActionActivity;
			if (ReadOnlyFlag) {
				layout.DisplayOnly = true;
			}

			layout.OpenColumn();

			/* General */
			ExtDeskNet.ExtDesk_GroupBox groupbox = layout.OpenGroup();
			string userName;
			// ReSharper disable once InconsistentNaming
			ExtDeskNet.ExtDesk_TextBox ctlCreateDate = layout.CreateTextBox ("Create Date", 100, sqlvoter.CreateDate);
			// Both date boxes are read-only no matter what ReadOnlyFlag says.
			ctlCreateDate.ReadOnly = true;
			// GetVoterName turns the stored contact id into the text of the link label. The link's
			// click goes to OnClick_CreateUser.
			userName = context.@global.GetVoterName (sqlvoter.CreateContactId.Data);
			layout.CreateLabel ("Create User:", 100);
			ExtDeskNet.ExtDesk_LinkLabel linkCreateUser = layout.CreateLinkLabel (userName);
			linkCreateUser.RegisterLinkClicked (OnClick_CreateUser);

			layout.NewLine();
			// ReSharper disable once InconsistentNaming
			ExtDeskNet.ExtDesk_TextBox ctlUpdateDate = layout.CreateTextBox ("Update Date", 100, sqlvoter.UpdateDate);
			ctlUpdateDate.ReadOnly = true;
			// The same userName variable is reused for the update user.
			userName = context.@global.GetVoterName (sqlvoter.UpdateContactId.Data);
			layout.CreateLabel ("Update User:", 100);
			ExtDeskNet.ExtDesk_LinkLabel linkUpdateUser = layout.CreateLinkLabel (userName);
			linkUpdateUser.RegisterLinkClicked (OnClick_UpdateUser);

			layout.NewLine();

			layout.CloseGroup();
			layout.CloseColumn();
			// The layout is closed before BindDisplay, matching the order used on the Contact
			// page.
			tabpage.CloseLayout();

			layout.BindDisplay();
		}

		/* *** Method: CreatePage_Dashboard: BUILD UP THE VOTER DASHBOARD PAGE  *** */

		public void CreatePage_Dashboard (ExtDeskNet.ExtDesk_TabControl tabcontrol) {
			// Follows the same pattern as the Control tab, but keeps the tab page in
			// TabpageDashboard and selects it when it matches the general InitialTabPageId.
			if (Prefer.ShowDashboardPage) {
				this.TabpageDashboard = tabcontrol.CreateTabPage("Dashboard", 53101);
				if (InitialTabPageId == this.TabpageDashboard.TabPageId) {
					tabcontrol.SelectedTab = this.TabpageDashboard;
				}
				this.TabpageDashboard.RegisterIsDataPresent(IsDataPresent_Dashboard);
				this.TabpageDashboard.RegisterBuildPage(CreatePage_Dashboard_BuildPage);
			}
		}
	}
}
