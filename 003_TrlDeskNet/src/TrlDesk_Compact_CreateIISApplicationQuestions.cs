/*
 * Options dialog shown before IIS deployment: it lays out checkboxes for the deployment steps plus
 * a combo box of DLL release versions, and the IIS applications panel reads the chosen values from
 * its public control properties. The combo box is filled from the Version.* subfolders of the DLL
 * root folder, and the entry selected by default is the last folder whose release name matches a
 * product release record. Checked-changed handlers keep the controls consistent: the
 * new-application box switches the file, config and DLL boxes together, the current-DLL box
 * enables the version list, and the refresh box forces and locks the web.config box. Validation
 * cancels when the DLL root folder is absent.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_CreateIISApplicationQuestions : TrlDesk_Panel_Info 
    {
		/// <summary>
		/// Public so the deployment panel can read each choice from these properties when it
		/// processes a database.
		/// </summary>
		public ExtDesk_CheckBox ctlDeployWebConfig { get; set; }
		public ExtDesk_CheckBox ctlDeployAppSettingsConfig { get; set; }
		public ExtDesk_CheckBox ctlUpdateNLogRulesConfig { get; set; }
		public ExtDesk_CheckBox ctlDeployIISApplication { get; set; }
		public ExtDesk_CheckBox ctlDeployIISApplicationFolders { get; set; }
		public ExtDesk_CheckBox ctlDeployApplicationFiles { get; set; }
		public ExtDesk_CheckBox ctlPrescribeCurrentDll { get; set; }
		public ExtDesk_CheckBox ctlPrescribeRefreshDll { get; set; }
		public ExtDesk_CheckBox ctlSkipTestingDatabase { get; set; }
		public ExtDesk_ComboBox ctlDeployPrescribedWebDLLVersion { get; set; }

		public TrlDesk_Compact_CreateIISApplicationQuestions(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51906;
			WindowPreferenceVersion = 1;
		}

		public void LoadPrescribedWebDLLVersion()
		{
			// The folder must exist here: GetDirectories throws when it is absent, and this method
			// runs from PrepareControls, not only after Validate has checked the same path.
			string dLLVersionsRootFolder = "E:\\inetpub\\TrailBlazerDLL";
			string ReleaseList = "";

			TrlCore_SqlTable_ProductRelease sqlrelease = new TrlCore_SqlTable_ProductRelease(context);

			sqlrelease.SelectColumn(sqlrelease.ReleaseId);
			sqlrelease.SelectColumn(sqlrelease.ReleaseName);

			DirectoryInfo dirInfo = new DirectoryInfo(dLLVersionsRootFolder);
			DirectoryInfo[] versionSubDirectories = dirInfo.GetDirectories("Version.*");
			for (int i = 0; i < versionSubDirectories.Length; i++) {
				DirectoryInfo theDir = versionSubDirectories[i];
				// Names must be exactly 22 characters: the 8 of "Version." plus a 14-character
				// release name, which Substring(8, 14) extracts; any other length is reported and
				// skipped.
				if (theDir.Name.Length != 22) {
					ExtDesk_Util.DisplayError("Incorrect name format found in DLL directory - \"" + theDir.Name + "\"");
					continue;
				}
				string newRelease = theDir.Name.Substring(8, 14);
				// CompareTo below 1 means equal or lower, so a release that does not sort after
				// the last one matched in the database stops the load with an exception; while
				// nothing has matched, ReleaseList is empty and any non-empty name passes.
				if (newRelease.CompareTo(ReleaseList) < 1) {
					throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_CreateIISApplicationQuestions.CS", "LoadPrescribedWebDLLVersion", 64);
				}
				sqlrelease.AltWhere(sqlrelease.ProductId, "=", 12);
				sqlrelease.AltWhereAnd(sqlrelease.ReleaseName, "=", newRelease);

				int rcReadIssue = sqlrelease.SqlReadConditional();
				// A zero return makes this release the default selection, so the text ends as the
				// last matching release, or empty if none match; every well-formed name is still
				// listed.
				if (rcReadIssue == 0)
					ReleaseList = newRelease;

				ctlDeployPrescribedWebDLLVersion.Add(newRelease);
			}
			ctlDeployPrescribedWebDLLVersion.Text = ReleaseList;
		}

		public void Oncheck_Application(Object sender, EventArgs evArgs)
		{
			if (ctlDeployIISApplication.Checked) {
				ctlDeployApplicationFiles.Checked = true;

				ctlDeployWebConfig.Checked = true;
				ctlDeployAppSettingsConfig.Checked = true;
				ctlUpdateNLogRulesConfig.Checked = true;

				ctlPrescribeCurrentDll.Checked = true;
				ctlPrescribeRefreshDll.Checked = true;
			} else {
				ctlDeployApplicationFiles.Checked = false;

				ctlDeployWebConfig.Checked = false;
				ctlDeployAppSettingsConfig.Checked = false;
				ctlUpdateNLogRulesConfig.Checked = false;

				ctlPrescribeCurrentDll.Checked = false;
				ctlPrescribeRefreshDll.Checked = false;
			}
		}

		public void Oncheck_CurrentDll(Object sender, EventArgs evArgs)
		{
			ctlDeployPrescribedWebDLLVersion.Enabled = ctlPrescribeCurrentDll.Checked;
		}

		public void Oncheck_RefreshDll(Object sender, EventArgs evArgs)
		{
			// Refreshing the DLL forces the web.config box on and locks it; clearing refresh
			// unlocks it but leaves it checked.
			if (ctlPrescribeRefreshDll.Checked) {
				ctlDeployWebConfig.Checked = true;
				ctlDeployWebConfig.Enabled = false;
			} else
				ctlDeployWebConfig.Enabled = true;
		}

		protected override void PrepareControls(
		  ExtDesk_Panel panel,
		  ExtDesk_Layout layout)
		{
			string text = "Please select the areas you would like to Deploy. Note, each checkbox is mutually exclusive and can be run together as a group or individually.";
			ExtDesk_Label label_ = layout.CreateLabel(text, 460, 30);
			label_.Font = new Font(label_.Font.FontFamily, 10, FontStyle.Bold);
			layout.NewLine();
			layout.y += 10;
			layout.x += 5;
			layout.OpenSection();

			ExtDesk_GroupBox extDesk_GroupBoxLeft = layout.OpenGroup("IIS Client Deployment Tools");
			extDesk_GroupBoxLeft.Width = 465;

			ctlDeployIISApplication = layout.CreateCheckBox("Deploy NEW IIS Application (clients.example/client)", 400, true);
			ctlDeployIISApplication.RegisterCheckedChanged(Oncheck_Application);

			layout.y += 3;

			ctlDeployWebConfig = layout.CreateCheckBox("Deploy IIS Application Web.Config", 300, true);
			layout.y += 3;

			ctlDeployAppSettingsConfig = layout.CreateCheckBox("Deploy IIS AppSettings.Config", 300, true);

			ctlDeployApplicationFiles = layout.CreateCheckBox("Deploy Trail Blazer Application Files (files.aspx)", 300, true);
			ctlUpdateNLogRulesConfig = layout.CreateCheckBox("Create WebConfig Nlog Rules", 300, true);
			layout.CloseGroup();

			ExtDesk_GroupBox extDesk_GroupBoxLeft2 = layout.OpenGroup("Assign and Refresh Deployment .dlls");

			ctlPrescribeCurrentDll = layout.CreateCheckBox("Prescribe web.alrolor.dll to metadatabase", 300,true);
			ctlPrescribeCurrentDll.RegisterCheckedChanged(Oncheck_CurrentDll);
			layout.x += 15;
			ctlDeployPrescribedWebDLLVersion = layout.CreateComboBox("Select Version", 200, 14);
			ctlDeployPrescribedWebDLLVersion.Enabled = false;
			// Must run after the combo box is created, since it adds entries to it and sets its
			// text.
			LoadPrescribedWebDLLVersion();

			layout.y += 3;

			ctlPrescribeRefreshDll = layout.CreateCheckBox("Refresh/Deploy Prescribed web.alrolor.dll", 300, true);
			ctlPrescribeRefreshDll.RegisterCheckedChanged(Oncheck_RefreshDll);
			layout.CloseGroup();

			layout.SyncWidths(extDesk_GroupBoxLeft, extDesk_GroupBoxLeft2);

			layout.CloseSection();
		}

		protected override DialogResult Validate(Object sender, EventArgs evArgs)
		{
			string path = "E:\\inetpub\\TrailBlazerDLL";

			if (!Directory.Exists(path))
			{
				ExtDesk_Util.DisplayError("Directory \"" + path + "\" not found.  You are probably on the the sandbox VM rather than the IIS VM.");
				return DialogResult.Cancel;
			}

			return DialogResult.OK;
		}
	}
}
