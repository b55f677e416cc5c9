/*
 * Builds an about dialog as a popup panel with four tab pages. The pages show a logo with licence
 * and contact details, the versions of three application libraries, every module loaded in the
 * running process with its file version and last write date, and the framework version with the
 * PATH variable. PrepareControls creates the shared tab control first and then calls one builder
 * per page, so no builder may run before that control exists. Each builder opens its page's
 * layout, adds controls and closes that layout again.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_About : TrlDesk_Panel_Popup
	{
		public ExtDesk_PictureBox PictureBox1;

		public ExtDesk_Label ctlAddress1;

		public ExtDesk_Label ctlAddress2;

		public ExtDesk_Label ctlCityStateZip
		{
			get;
			set;
		}

		public ExtDesk_Label ctlCompany;

		public ExtDesk_Label ctlEmail;

		public ExtDesk_Label ctlLicensed;

		public ExtDesk_Label ctlTb_Version;

		private ExtDesk_TabControl TabControl;

		private ExtDesk_TabPage TabpageAbout;

		private ExtDesk_TabPage TabpageDll;

		private ExtDesk_TabPage TabpageDotNet;

		private ExtDesk_TabPage TabpageInfo;

		public TrlDesk_Compact_About(TrlCore_Context context, object objOwner)
			: base(context, objOwner)
		{
			WindowId = 51563;
			WindowPreferenceVersion = 1;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// The title uses the same formatted version string that the About page shows on its
			// Version line.
			Text = "SybeTro " + context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0;

			// Tab control
			TabControl = layout.CreateTabControl(600, 340);

			// Prepare dialog
			PrepareControls_About();
			// The builders run in this sequence, and each one adds its own page to the TabControl
			// created just above.
			PrepareControls_Dll();
			PrepareControls_InfoTab();
			PrepareControls_DotNetVersion();
		}

		public void PrepareControls_About()
		{
			TabpageAbout = TabControl.CreateTabPage("About");
			ExtDesk_Layout layout = TabpageAbout.OpenLayout();
			layout.y += 5;

			// GetLogonCommittee is called before sqlcommitteeLogon is read. The expiration date is
			// formatted with the "d" standard pattern, which is the current culture's short date.
			context.global.GetLogonCommittee();
			string licensed = context.global.sqlcommitteeLogon.ExpirationDate.Data.ToString("d");

			Bitmap img = TrlDesk_Resource.GetImage(context, "tb_logo_v2.bmp");
			PictureBox1 = layout.CreatePictureBox(298, 68);
			PictureBox1.Image = img;
			// StretchImage scales the bitmap to the 298 by 68 box whatever the bitmap's own size
			// is.
			PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			layout.NewLine();
			layout.y += 5;

			// About
			ctlCompany = layout.CreateLabel("Sample Outreach Software, Inc", 247, true);
			ctlAddress1 = layout.CreateLabel("100 Example Street, Suite 1", 247, true);
			ctlAddress2 = layout.CreateLabel("Springfield, ST 00000", 247, true);
			// The small y increments add vertical gaps between groups. Each caption label of width
			// 100 is followed on the same line by a value label.
			layout.y += 3;
			layout.CreateLabel("Version:", 100, false);
			ctlTb_Version = layout.CreateLabel(context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0, 247, true);
			layout.CreateLabel("Licensed Though:", 100, false);
			ctlLicensed = layout.CreateLabel(licensed, 147, true);
			layout.y += 3;
			layout.CreateLabel("Sales:", 100, false);
			layout.CreateLabel("800-555-0100", 147, true);
			layout.CreateLabel("Support:", 100, false);
			layout.CreateLabel(context.global.SupportPhoneNumber, 147, true);
			layout.CreateLabel("Email:", 100, false);
			ctlEmail = layout.CreateLabel("support@donor-portal.example", 147, true);

			// Close layout
			TabpageAbout.CloseLayout();
		}

		/// <summary>
		/// Fills the "Appl DLL" page with a two-column list holding one row per application
		/// library. Each version is read from that library's own assembly version property.
		/// </summary>
		public void PrepareControls_Dll()
		{
			// Tab page
			TabpageDll = TabControl.CreateTabPage("Appl DLL");
			ExtDesk_Layout layout = TabpageDll.OpenLayout();

			// List view control
			ExtDesk_ListView listview = layout.CreateListView(100, 100);
			listview.FullRowSelect = true;
			listview.HideSelection = false;
			listview.MultiSelect = false;
			// Dock Fill sizes the list to its tab page, so the 100 by 100 size passed on creation
			// is not what is shown.
			listview.Dock = DockStyle.Fill;
			listview.Name = "assembliesListView";
			listview.View = View.Details;
			listview.AddHeader("Module", 176);
			listview.AddHeader("Version", 100);

			// Load with assemblies
			PrepareControls_Dll_Detail(listview, "ExtCore", ExtCore_Assembly.AssemblyVersion);
			PrepareControls_Dll_Detail(listview, "ExtDeskNet", globalDesk.AssemblyVersion);
			PrepareControls_Dll_Detail(listview, "TrlCore", TrlCore_Assembly.AssemblyVersion);

			// Close layout
			TabpageDll.CloseLayout();
		}

		/// <summary>
		/// Adds one row to a two-column list view: the name goes in the first column and the
		/// version goes in a sub-item under the Version header.
		/// </summary>
		public void PrepareControls_Dll_Detail(ExtDesk_ListView listview, string strName, string strVersion)
		{
			ListViewItem listviewitem = new ListViewItem();
			listviewitem.Text = strName;
			listviewitem.SubItems.Add(strVersion);
			listview.Items.Add(listviewitem);
		}

		public void PrepareControls_DotNetVersion()
		{
			TabpageDotNet = TabControl.CreateTabPage(".Net Framework");
			ExtDesk_Layout layout = TabpageDotNet.OpenLayout();
			layout = TabpageDotNet.OpenLayout();

			// Version
			layout.y += 20;
			ExtDesk_Label label = layout.CreateLabel("Microsoft .Net Framework", 247, true);
			label.Font = ExtDesk_Font.MicrosoftSansSerif_14pt_Bold;
			layout.y += 10;
			label = layout.CreateLabel("Version:  " + ExtCore_Framework.FrameworkVersion, 247, true);
			label.Font = ExtDesk_Font.MicrosoftSansSerif_14pt_Bold;

			// Retrieve environment variable
			layout.y += 20;
			string strPath = Environment.GetEnvironmentVariable("PATH");

			// Create control
			ExtDesk_RichTextBox richtextbox = layout.CreateRichTextBox(580, 200, true);
			string strPathFormatted = "";
			// Each PATH entry is rejoined with ";\n" so that it appears on its own line. For
			// example, "C:\a;C:\b" becomes "C:\a;" and "C:\b;" on two lines.
			string[] arr = strPath.Split(';');
			for (int i = 0; i < arr.Length; i++)
			{
				strPathFormatted = strPathFormatted + arr[i] + ";\n";
			}
			richtextbox.Text = strPathFormatted;
			richtextbox.ReadOnly = true;
			TabpageDotNet.CloseLayout();
		}

		/// <summary>
		/// Lists every module in the current process, in the order the Modules collection returns
		/// them. Each row has three columns: module name, version and date.
		/// </summary>
		private void PrepareControls_InfoTab()
		{
			TabpageInfo = TabControl.CreateTabPage("Sys DLL");
			ExtDesk_ListView listview;
			ExtDesk_Layout layout = TabpageInfo.OpenLayout();
			listview = layout.CreateListView(100, 100);
			listview.FullRowSelect = true;
			listview.HideSelection = false;
			listview.MultiSelect = false;
			listview.Dock = DockStyle.Fill;
			listview.Name = "assembliesListView";
			listview.View = View.Details;
			listview.AddHeader("Module", 176);
			listview.AddHeader("Version", 100);
			listview.AddHeader("Date", 87);

			Process currentProcess = Process.GetCurrentProcess();
			ProcessModuleCollection processModulesCollection = currentProcess.Modules;

			// Cycle through process modules
			foreach (ProcessModule processModule in processModulesCollection)
			{
				ListViewItem listviewitem = new ListViewItem();
				listviewitem.Text = processModule.ModuleName;
				string strVersion;
				// Reading FileVersionInfo can throw for some modules. When it does, the row shows
				// "<unknown>" instead of a version, and the loop goes on to the next module.
				try
				{
					FileVersionInfo assemblynameprocessmodule = processModule.FileVersionInfo;
					strVersion = $"{assemblynameprocessmodule.FileMajorPart}" +
						$".{assemblynameprocessmodule.FileMinorPart}" +
						$".{assemblynameprocessmodule.FileBuildPart}" +
						$".{assemblynameprocessmodule.FilePrivatePart}";
				}
				catch (Exception)
				{
					strVersion = "<unknown>";
				}
				listviewitem.SubItems.Add(strVersion);

				// Date/time
				DateTime ts = File.GetLastWriteTime(processModule.FileName);
				// The date is shown as abbreviated month name, two-digit day and four-digit year
				// in the current UI culture, with the time dropped.
				string strDate = ts.ToString("MMM dd, yyyy", CultureInfo.CurrentUICulture);
				listviewitem.SubItems.Add(strDate);

				// Add to list
				listview.Items.Add(listviewitem);
			}
			TabpageInfo.CloseLayout();
		}

		public void PrepareData()
		{
		}

		public override void VerifyParameters()
		{
		}
	}
}
