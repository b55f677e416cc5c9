/*
 * Runs a setup dialog that collects the database server, port, database name, workspace and
 * optional database key, checks them, and stores them in the settings and the primary database
 * connection. PrepareControls first looks up the configured database in the license metadata table
 * to seed the initial workspace, name and whether a key is needed. It then fills the controls from
 * the primary database and registers the change handlers last. Leaving the workspace or name box
 * repeats that lookup and fills both boxes. OK runs the checks in order and then saves; when a
 * database name list exists, the name fields are locked and the Advanced dialog takes over.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using GalmeRex;

namespace TrlDeskNet
{


	public class TrlDesk_Compact_Setup : TrlDesk_Panel_Form
	{
		/// <summary>
		/// The key counts as required exactly when the show-key checkbox is visible.
		/// ShowHideDatabaseKey toggles that checkbox together with the key box, so its visibility
		/// carries the license lookup's AccessKeyPresent result.
		/// </summary>
		private bool IsDatabaseKeyRequired
		{
			get
			{
				if (ctlShowDatabaseKey.Visible) return true;
				else return false;
			}
		}

		/// <summary>
		/// Set to true only when the Advanced dialog returns OK while a database name list is
		/// configured.
		/// </summary>
		public bool AdvancedConfigurationCompleted { get; set; } = false;
		/// <summary>
		/// Filled from the license lookup in PrepareControls; SetDatabaseNameControl hides the key
		/// fields when this is false.
		/// </summary>
		private bool InitialDatabaseKeyRequired { get; set; } = false;
		private ExtDesk_Button ctlOK { get; set; }
		private ExtDesk_Button ctlRapidAssist { get; set; }
		/// <summary>
		/// Guard so that a nested TextChanged on the source box, raised while
		/// OnDatabaseSourceChanged is still running, returns early instead of re-running the
		/// switch.
		/// </summary>
		private bool ProcessingEvent { get; set; } = false;
		private ExtDesk_CheckBox ctlDefaultPort { get; set; }
		private ExtDesk_CheckBox ctlHostedBySybeTro { get; set; }
		private ExtDesk_CheckBox ctlShowDatabaseKey { get; set; }
		private ExtDesk_ComboBox ctlDatabaseSource { get; set; }
		private ExtDesk_ComboBox ctlPort { get; set; }

		private ExtDesk_LinkLabel ctlUrl { get; set; }

		private ExtDesk_TextBox ctlDatabaseName { get; set; }
		private ExtDesk_TextBox ctlDatabaseKey { get; set; }
		private ExtDesk_TextBox ctlWorkspace { get; set; }

		private TrlDesk_Compact_Setup ThreadFrmPar { get; set; }

		/// <summary>
		/// Both stay empty when no database is configured or the lookup finds no row; after a
		/// lookup exception only the name is filled.
		/// </summary>
		private string InitialDatabaseName { get; set; } = "";
		private string InitialWorkspaceName { get; set; } = "";

		/// <summary>
		/// Keeps 1433 unless ValidatePortFailure parses a custom port; it is not updated when the
		/// default-port box is checked.
		/// </summary>
		private int IntPort { get; set; } = 1433;

		public TrlDesk_Compact_Setup(TrlCore_Context context, object objOwner) : base(context, objOwner)
		{
			WindowId = 51866;
			WindowPreferenceVersion = 2;
		}
		/// <summary>
		/// Checking the box forces the standard port and locks the field. Unchecking it clears the
		/// field and focuses it, so the user must type a port before OK.
		/// </summary>
		private void OnCheckedChanged_DefaultPort(object sender, EventArgs evArgs)
		{
			if (ctlDefaultPort.Checked)
			{
				ctlPort.Text = "1433";
				ctlPort.Enabled = false;
				return;
			}
			ctlPort.Text = "";
			ctlPort.Enabled = true;
			ctlPort.Focus();
		}

		/// <summary>
		/// Checking the box pins the source to the first hosted server entry and locks it.
		/// Unchecking it reverts to the local server and hands focus back for editing.
		/// </summary>
		private void OnCheckedChanged_HostedBySybeTro(object sender, EventArgs evArgs)
		{
			if (ctlHostedBySybeTro.Checked)
			{
				ctlDatabaseSource.Text = "mssql.dbhost.example";
				ctlDatabaseSource.Enabled = false;
				return;
			}
			ctlDatabaseSource.Text = "(local)";
			ctlDatabaseSource.Enabled = true;
			ctlDatabaseSource.Focus();
		}

		/// <summary>
		/// Cancel or close of the modal dialog returns from inside try, so FreeResources still runs
		/// but SetDatabaseNameControl does not. On OK with a name list, OK is enabled and Cancel
		/// disabled so the user has to commit the advanced setup.
		/// </summary>
		private void OnClickAdvanced(object sender, EventArgs evArgs)
		{
			DialogResult drAdvanced;
			ExtDeskNet.ExtDesk_Panel_Form formSetupAdvanced = new TrlDesk_Compact_SetupProfessional(context, this);

			drAdvanced = formSetupAdvanced.LaunchAsModalDialog();
			try
			{
				if (drAdvanced != DialogResult.OK) return;
				if (context.global.Settings.DBNameList == "")
				{
					ctlWorkspace.Enabled = true;
					ctlDatabaseName.Enabled = true;
				}
				else
				{
					AdvancedConfigurationCompleted = true;
					ctlOK.Enabled = true;
					Button_Cancel.Enabled = false;
				}
			}
			finally { formSetupAdvanced.FreeResources(); }

			SetDatabaseNameControl();
		}

		/// <summary>
		/// Marks the link visited, then opens it with the default handler. Any exception, such as a
		/// failed launch, is swallowed so the dialog stays open and usable.
		/// </summary>
		private void OnClickHttp(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			try
			{
				if (ctlUrl.Text == "") return;
				ctlUrl.LinkVisited = true;
				System.Diagnostics.Process.Start(ctlUrl.Text);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// The checks run in a fixed order: key, location, port, then name. Each shows its own
		/// message and returns, so nothing is saved until all pass. Modified flags are cleared
		/// before the form closes with OK.
		/// </summary>
		protected override void OnClickOK(object sender, EventArgs evArgs)
		{
			// A blank key only blocks saving when the lookup reported that this database has an
			// access key.
			if (IsDatabaseKeyRequired)
			{
				if (ctlDatabaseKey.Text == "")
				{
					string strErrorMessage = "Please enter the database key provided by SybeTro.  This key is not related to the user id and password associated with your specific access.  Rather, this is a key that provides security for the overall database.  Each SybeTro user accessing database \"" + ctlDatabaseName.Text + "\" will specify this same key.";
					ExtDesk_MessageBox.DisplayError(this, strErrorMessage);
					return;
				}
			}

			if (ValidateDatabaseLocationFailure()) return;

			if (ValidatePortFailure()) return;

			if (ValidateAndTrimDatabaseNameFailure()) return;

			SaveAndSetUserProfileConfigSettings();

			SetButtonsAndModifiedBackToDefaults();
			ReturnToParentForm(DialogResult.OK);
		}

		/// <summary>
		/// A nonzero read code means no matching row. Any exception is reported as a failed
		/// connection, naming the source and port as currently typed.
		/// </summary>
		private void OnLeaveDatabaseName(object sender, EventArgs args)
		{
			if (ctlDatabaseName.Text == "") return;

			var sqlLicenses = new TrlCore_SqlTable_MetaDatabase(context, context.global.sqldatabaseLicense);
			sqlLicenses.SelectColumn(sqlLicenses.AccessKeyPresent);
			sqlLicenses.SelectColumn(sqlLicenses.DatabaseName);
			sqlLicenses.SelectColumn(sqlLicenses.WorkspaceName);
			sqlLicenses.AltWhere(sqlLicenses.DatabaseName, "=", ctlDatabaseName.Text);

			try
			{
				if (sqlLicenses.SqlReadConditional() != 0)
				{
					ExtDesk_MessageBox.DisplayError(this,
						"Database \"" + ctlDatabaseName.Text + "\" not found on server.  Please correct the database name before proceeding.");
					return;
				}

			}
			catch (Exception)
			{
				string strErrorMessage = "Unable to connect to license server at " + ctlDatabaseSource.Text + " using port " + ctlPort.Text + ".";
				ExtDesk_MessageBox.DisplayError(this, strErrorMessage);
				return;
			}

			// The canonical name and workspace are assigned without firing events, so
			// OnWorkspaceChanged does not run. For that reason the link is rebuilt explicitly on
			// the next step.
			ctlDatabaseName.AssignIfDifferentWithoutFiringEvents(sqlLicenses.DatabaseName.Text);
			ctlWorkspace.AssignIfDifferentWithoutFiringEvents(sqlLicenses.WorkspaceName.Text);

			SetWorkspaceLink();

			if (sqlLicenses.AccessKeyPresent.Data) ShowHideDatabaseKey(true);
			else
			{
				ShowHideDatabaseKey(false);
				// Clearing the hidden key means SaveAndSetUserProfileConfigSettings will store an
				// empty password for a database that needs no key.
				ctlDatabaseKey.Text = "";
			}
		}

		/// <summary>
		/// Mirrors OnLeaveDatabaseName but matches on workspace. Here the read is not wrapped in
		/// try, so an exception from SqlReadConditional leaves this handler unhandled.
		/// </summary>
		private void OnLeaveWorkspace(object sender, EventArgs args)
		{
			if (ctlWorkspace.Text == "") return;
			var sqlLicenses = new TrlCore_SqlTable_MetaDatabase(context, context.global.sqldatabaseLicense);
			sqlLicenses.SelectColumn(sqlLicenses.AccessKeyPresent);
			sqlLicenses.SelectColumn(sqlLicenses.DatabaseName);
			sqlLicenses.SelectColumn(sqlLicenses.WorkspaceName);
			sqlLicenses.AltWhere(sqlLicenses.WorkspaceName, "=", ctlWorkspace.Text);
			int sqlreturncode = sqlLicenses.SqlReadConditional();
			if (sqlreturncode != 0)
			{
				ExtDesk_MessageBox.DisplayError(this,
					"Workspace \"" + ctlWorkspace.Text + "\" not found on server.  Please correct the workspace before proceeding.");
				return;
			}

			ctlDatabaseName.AssignIfDifferentWithoutFiringEvents(sqlLicenses.DatabaseName.Text);
			ctlWorkspace.AssignIfDifferentWithoutFiringEvents(sqlLicenses.WorkspaceName.Text);

			SetWorkspaceLink();

			if (sqlLicenses.AccessKeyPresent.Data) ShowHideDatabaseKey(true);
			else
			{
				ShowHideDatabaseKey(false);
				ctlDatabaseKey.Text = "";
			}
		}

		private void SetButtonsAndModifiedBackToDefaults()
		{
			ResetModifiedFlags();
			ControlsUpdated = false;
			SetUpdateButtonsEnableState();
		}

		/// <summary>
		/// Each value is written three times: to the persisted Settings, to the live primary
		/// database object and to the global runtime copy. Settings.Save runs last, so all fields
		/// are persisted together. The name is written only in single-database mode, since with a
		/// name list the box holds only a placeholder.
		/// </summary>
		private void SaveAndSetUserProfileConfigSettings()
		{
			byte[] encryptedpassworddata;
			ExtCore_SqlDatabase databasePrimary = context.global.sqldatabasePrimary;

			//Database Source
			context.global.Settings.DBSource = ctlDatabaseSource.Text; // SQL Source Server
			databasePrimary.DataSource = ctlDatabaseSource.Text;
			context.global.DBSource = ctlDatabaseSource.Text;

			//Database Port
			context.global.Settings.DBPort = ctlPort.Text;
			databasePrimary.DataPort = ctlPort.Text;
			context.global.DBPort = ctlPort.Text;

			// Database Name - SybeTro
			if (context.global.Settings.DBNameList == "")
			{
				context.global.Settings.DBName = ctlDatabaseName.Text;
				databasePrimary.DatabaseNameProperty = ctlDatabaseName.Text;
				context.global.DBName = ctlDatabaseName.Text;
			}

			// Database Password
			if (ctlDatabaseKey != null)
			{
				if (ctlDatabaseKey.Text == "")
				{
					// An empty key stores a zero-length array and a salt of 0 in the global copy.
					// Settings.EncryptionSalt and the database object's salt are left as they
					// were.
					encryptedpassworddata = new byte[0];
					context.global.Settings.DBPassword = encryptedpassworddata;
					databasePrimary.EncryptedDatabasePassword = encryptedpassworddata;
					context.global.DBEncryptedPassword = encryptedpassworddata;
					context.global.DBEncryptionSalt = 0;
				}
				else
				{
					context.global.Settings.EncryptionSalt = (int)DateTime.Now.Ticks; // Storing system time as int+ persists ticks vs persisting long ticks
					// The machine name, wrapped in double angle brackets, is prefixed to the key
					// before encryption. Decrypting therefore depends on that prefix matching, and
					// the fresh salt is saved alongside the data.
					encryptedpassworddata = ExtCore_Util.GetEncrypted(context, "<<" + Environment.MachineName + ">>" + ctlDatabaseKey.Text, context.global.Settings.EncryptionSalt);
					context.global.Settings.DBPassword = encryptedpassworddata;
					databasePrimary.EncryptedDatabasePassword = encryptedpassworddata;
					databasePrimary.EncryptionSalt = context.global.Settings.EncryptionSalt;
					context.global.DBEncryptedPassword = encryptedpassworddata;
					context.global.DBEncryptionSalt = context.global.Settings.EncryptionSalt;
				}
			}

			context.global.Settings.Save();
		}

		/// <summary>
		/// Trims the box in place, so the saved name carries no surrounding spaces and a name of
		/// only spaces fails.
		/// </summary>
		private bool ValidateAndTrimDatabaseNameFailure()
		{
			ctlDatabaseName.Text = ctlDatabaseName.Text.Trim();
			if (ctlDatabaseName.Text.Trim() == "")
			{
				ExtDesk_MessageBox.DisplayError("Please supply database name.");
				ctlDatabaseName.Focus();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Skipped when the default-port box is checked, because the field then holds the standard
		/// port. Otherwise the text must be numeric and within 1 to 65535. For example, 70000 fails
		/// the range check while 51433 passes and is stored in IntPort.
		/// </summary>
		private bool ValidatePortFailure()
		{
			if (ctlDefaultPort.Checked == false)
			{
				if (ctlPort.Text.Trim() == "")
				{
					ExtDesk_MessageBox.DisplayError("Please supply port number.");
					ctlPort.Focus();
					return true;
				}
				else
				{
					bool flgFailure = true;
					if (ExtCore_String.IsNumeric(context, ctlPort.Text))
					{
						IntPort = int.Parse(ctlPort.Text);
						if (IntPort >= 1 && IntPort <= 65535) flgFailure = false;
					}
					if (flgFailure)
					{
						ExtDesk_MessageBox.DisplayError("Invalid value for port.  Please enter a port number between 1 and 65536.");
						ctlPort.Focus();
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Location is only checked when the hosted box is unchecked, since checking it fills and
		/// locks the source.
		/// </summary>
		private bool ValidateDatabaseLocationFailure()
		{
			if (ctlHostedBySybeTro.Checked == false)
			{
				if (ctlDatabaseSource.Text.Trim() == "")
				{
					ExtDesk_MessageBox.DisplayError("Please supply database location.");
					ctlDatabaseSource.Focus();
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Every edit handler sets ControlsUpdated and re-evaluates OK, so OK lights up on the
		/// first user change.
		/// </summary>
		private void OnDatabaseNameChanged(object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState();
		}

		private void OnDatabasePasswordChanged(object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState();
		}

		private void OnDatabaseSourceChanged(object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState();

			if (ProcessingEvent) return;
			ProcessingEvent = true;

			// The source is lowercased before the switch. Choosing local fills an empty name with
			// the default database name, while the listed hosted value clears that default name if
			// it is present.
			switch (ctlDatabaseSource.Text.ToLower())
			{
				case "dbhost.example":
					if (ctlDatabaseName.Text.ToLower() == "alrolor") ctlDatabaseName.Text = "";
					break;
				case "(local)":
					if (ctlDatabaseName.Text == "") ctlDatabaseName.Text = "ALROLOR";
					break;
			}

			SetUpdateButtonsEnableState();
			ProcessingEvent = false;
		}

		private void OnPortChanged(object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState();
		}
		/// <summary>
		/// The link is rebuilt from the new workspace and its visited state reset, because it now
		/// points to a different address.
		/// </summary>
		private void OnWorkspaceChanged(object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState();
			SetWorkspaceLink();
			ctlUrl.LinkVisited = false;
		}

		/// <summary>
		/// Globals are initialized before any lookup. In single-database mode with a configured
		/// name, a found license row seeds the workspace, name, key flag and link text. A lookup
		/// exception keeps only the configured name.
		/// </summary>
		protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
		{
			string strDatabaseName;
			strDatabaseName = "";
			context.global.Initialize();
			Text = "Setup";

			if (context.global.Settings.DBNameList == "")
			{
				var initialDatabases = context.global.sqldatabasePrimary;
				if (initialDatabases.DatabaseNameProperty != "")
				{
					try
					{
						var sqlLicenses = new TrlCore_SqlTable_MetaDatabase(context, context.global.sqldatabaseLicense);
						sqlLicenses.SelectColumn(sqlLicenses.AccessKeyPresent);
						sqlLicenses.SelectColumn(sqlLicenses.DatabaseName);
						sqlLicenses.SelectColumn(sqlLicenses.WorkspaceName);
						sqlLicenses.AltWhere(sqlLicenses.DatabaseName, "=", initialDatabases.DatabaseNameProperty);
						int sqlreturncode = sqlLicenses.SqlReadConditional();
						if (sqlreturncode == 0)
						{
							InitialDatabaseName = sqlLicenses.DatabaseName.Text;
							InitialWorkspaceName = sqlLicenses.WorkspaceName.Text;
							InitialDatabaseKeyRequired = sqlLicenses.AccessKeyPresent.Data;
							strDatabaseName = "https://" + InitialWorkspaceName + ".portal.example";
						}
					}
					catch (Exception)
					{
						InitialDatabaseName = initialDatabases.DatabaseNameProperty;
					}
				}
			}


			layout.OpenColumn(110);
			{
				ExtDesk_GroupBox databaseLicenseGroup = layout.OpenGroup("");
				{
					ctlWorkspace = layout.CreateTextBox("Workspace", 240, 200);
					layout.NewHalfLine();
					layout.x += 50;
					ctlUrl = layout.CreateLinkLabel(strDatabaseName, 360);
				}
				layout.CloseGroup();
				layout.NewLine();

				ExtDesk_GroupBox databaseGroup = layout.OpenGroup("Database");
				{
					ExtDesk_Label databaseLocationLabel = layout.CreateLabel("Location", 110);
					ctlHostedBySybeTro = layout.CreateCheckBox("Hosted by SybeTro", 240);
					layout.y -= 2;
					ctlDatabaseSource = layout.CreateComboBox("", 240, 200);
					ctlDatabaseSource.DropDownStyle = ComboBoxStyle.DropDown;
					ctlDatabaseSource.Add("(Local)");
					ctlDatabaseSource.Add("mssql.dbhost.example");
					ctlDatabaseSource.Add("mssql1.dbhost.example");
					ctlDatabaseSource.Add("mssql2.dbhost.example");
					ctlDatabaseSource.Add("mssql3.dbhost.example");
					ctlDatabaseSource.Add("mssql4.dbhost.example");
					ctlDatabaseSource.Add("mssql5.dbhost.example");
					ctlDatabaseSource.Add("mssql6.dbhost.example");
					ctlDatabaseSource.Add("sqlazure.dbhost.example");

					layout.NewHalfLine();
					ctlPort = layout.CreateComboBox("Connect using port:", 100, 100, false);
					ctlPort.DropDownStyle = ComboBoxStyle.DropDown;
					layout.x += 10;
					ctlDefaultPort = layout.CreateCheckBox("Use default port", 200);

					layout.NewHalfLine();
					ctlDatabaseName = layout.CreateTextBox("Database Name", 240, 200);

					layout.NewHalfLine();
					ctlDatabaseKey = layout.CreateTextBox("Database Key", 240, 200);
					ctlDatabaseKey.UseSystemPasswordChar = true;

					layout.x = ctlDatabaseKey.Left + 10;
					ctlShowDatabaseKey = layout.CreateCheckBox("Show database key", 150);
					ctlShowDatabaseKey.RegisterCheckedChanged(OnCheckedChanged_ShowPassword);
				}
				layout.CloseGroup();
				layout.SyncWidths(databaseLicenseGroup, databaseGroup);
				// Disabling the group container disables its children, so the workspace box and
				// link do not take input in this form.
				databaseLicenseGroup.Enabled = false;
			}
			layout.CloseColumn();

			// The hosted checkbox can only be changed in developer mode; others see it set only by
			// SetDatabaseControls.
			if (context.global.Developer == false) ctlHostedBySybeTro.Enabled = false;

			// Controls are filled before their change handlers are registered below, so this
			// population sets no ControlsUpdated and OK stays disabled until the user edits.
			SetDatabaseControls();
			SetWorkspaceLink();

			// Buttons
			Button_Cancel = CreateControlButton_Cancel_VerifyIfUpdated();
			ctlOK = CreateControlButton("OK", ExtDesk_Icon.save_as_16, OnClickOK);
			ctlOK.Enabled = false;
			_ = CreateControlButton("Advanced", OnClickAdvanced);
			ctlRapidAssist = CreateControlButton("Live Support", 80, TrlDesk_Util.OnClickSupport);
			ResetModifiedFlags();

			ctlUrl.RegisterLinkClicked(OnClickHttp);
			ctlWorkspace.RegisterLeave(OnLeaveWorkspace);
			ctlDatabaseName.RegisterLeave(OnLeaveDatabaseName);
			ctlHostedBySybeTro.RegisterCheckedChanged(OnCheckedChanged_HostedBySybeTro);
			ctlDefaultPort.RegisterCheckedChanged(OnCheckedChanged_DefaultPort);
			ctlDatabaseSource.RegisterTextChanged(OnDatabaseSourceChanged);
			ctlPort.RegisterTextChanged(OnPortChanged);
			ctlDatabaseName.RegisterTextChanged(OnDatabaseNameChanged);
			ctlDatabaseKey.RegisterTextChanged(OnDatabasePasswordChanged);
			ctlWorkspace.RegisterTextChanged(OnWorkspaceChanged);
		}

		/// <summary>
		/// Rebuilds the link once more after preparation, from whatever workspace the controls now
		/// hold.
		/// </summary>
		public override void PrepareControls_After()
		{
			SetWorkspaceLink();
		}

		private void OnCheckedChanged_ShowPassword(object sender, EventArgs evArgs)
		{
			if (ctlShowDatabaseKey.Checked) ctlDatabaseKey.UseSystemPasswordChar = false;
			else ctlDatabaseKey.UseSystemPasswordChar = true;
		}

		/// <summary>
		/// Populates the controls from the live primary database object; the port handler is not
		/// yet attached, so the disabled state is set by hand here.
		/// </summary>
		private void SetDatabaseControls()
		{
			string decryptedpassword;
			ExtCore_SqlDatabase databasePrimary = context.global.sqldatabasePrimary;

			// Database Source
			ctlDatabaseSource.Text = databasePrimary.DataSource;
			// Any source other than local, staging or the Azure entry is shown as the first hosted
			// entry. For example, a stored numbered hosted server or a custom server name both
			// display that way. The check against local is case-sensitive.
			if (ctlDatabaseSource.Text != "(Local)" &&
				ctlDatabaseSource.Text != "Staging" &&
				ctlDatabaseSource.Text.ToLower() != "sqlazure.dbhost.example") ctlDatabaseSource.Text = "mssql.dbhost.example";

			// Database Port
			ctlPort.Text = databasePrimary.DataPort;
			// Only the exact string 1433 checks the default box; a port typed as 01433 leaves it
			// unchecked.
			if (databasePrimary.DataPort == "1433")
			{
				ctlDefaultPort.Checked = true;
				ctlPort.Enabled = false;
			}

			// Database Name - SybeTro
			SetDatabaseNameControl();

			// Database Password
			if (databasePrimary.EncryptedDatabasePassword != null)
			{
				if (databasePrimary.EncryptedDatabasePassword.Length != 0)
				{
					decryptedpassword = databasePrimary.GetDecryptedAccessKey();
					ctlDatabaseKey.Text = decryptedpassword;
				}
			}

			if (databasePrimary.DataSource == "")
			{
				ctlHostedBySybeTro.Checked = true;
				ctlDatabaseSource.Text = "mssql.dbhost.example";
			}
			else
			{
				// The switch uses the raw stored source, so a numbered hosted server also checks
				// the hosted box and locks the combo.
				switch (databasePrimary.DataSource)
				{
					case "mssql.dbhost.example":
					case "mssql1.dbhost.example":
					case "mssql2.dbhost.example":
					case "mssql3.dbhost.example":
					case "mssql4.dbhost.example":
					case "mssql5.dbhost.example":
					case "mssql6.dbhost.example":
						ctlHostedBySybeTro.Checked = true;
						ctlDatabaseSource.Enabled = false;
						break;
				}
			}

			// The port choices are added after the text is set, so the stored port stays as the
			// displayed value.
			ctlPort.Add("554");
			ctlPort.Add("1433");
			ctlPort.Add("5356");
			ctlPort.Add("51433");
		}

		/// <summary>
		/// In single-database mode the initial lookup values are restored without firing events.
		/// The key stays visible unless the lookup said none is needed. With a name list, a
		/// placeholder replaces the name and the key is hidden, so OK no longer demands a key.
		/// </summary>
		private void SetDatabaseNameControl()
		{
			if (context.global.Settings.DBNameList == "")
			{
				ctlWorkspace.AssignWithoutFiringEvents(InitialWorkspaceName);
				ctlDatabaseName.AssignWithoutFiringEvents(InitialDatabaseName);
				if (InitialDatabaseKeyRequired == false) ShowHideDatabaseKey(false);
			}
			else
			{
				ctlDatabaseName.Text = "<multiple -- select Advanced below>";
				ctlDatabaseName.Enabled = false;
				ctlWorkspace.Enabled = false;
				ShowHideDatabaseKey(false);
			}
		}

		/// <summary>
		/// OK enablement simply mirrors ControlsUpdated.
		/// </summary>
		private void SetUpdateButtonsEnableState()
		{
			if (ControlsUpdated) ctlOK.Enabled = true;
			else ctlOK.Enabled = false;
		}

		/// <summary>
		/// The link is the workspace name placed between the https prefix and the portal suffix; an
		/// empty workspace gives an empty link.
		/// </summary>
		private void SetWorkspaceLink()
		{
			if (ctlWorkspace.Text == "") ctlUrl.Text = "";
			else ctlUrl.Text = "https://" + ctlWorkspace.Text + ".portal.example";
		}

		/// <summary>
		/// The key box, its label and the show-key checkbox move together. Because
		/// IsDatabaseKeyRequired reads that checkbox's visibility, this also decides whether OK
		/// insists on a key.
		/// </summary>
		private void ShowHideDatabaseKey(bool flgShow)
		{
			if (flgShow)
			{
				ctlDatabaseKey.Visible = true;
				ctlDatabaseKey.ctlLabel.Visible = true;
				ctlShowDatabaseKey.Visible = true;
			}
			else
			{
				ctlDatabaseKey.Visible = false;
				ctlDatabaseKey.ctlLabel.Visible = false;
				ctlShowDatabaseKey.Visible = false;
			}
		}

	}
}
