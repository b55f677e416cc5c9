using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Security.WinTrust;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using GalmeRex;

namespace TrlDeskNet {
	public class TrlDesk_Form : ExtDesk_Form {
		public TrlDesk_Form(TrlCore_Context context) : base(context) { }
		public TrlDesk_Form(TrlCore_Context context, ExtDesk_Form frmPar) : base(context, frmPar) { }

		public new TrlCore_Context context { get { return(TrlCore_Context)base.context; } }

		public static void CreateEditMenu(TrlCore_Context context, ExtDesk_Form form) {
			if(context.@global.Developer == true)
				form.ctlMenuItemEdit.Add("[Internal] Preferences", new EventHandler(OnClick_EditPreferences));
		} //CreateEditMenu()

		public static void CreateHelpMenu(ExtCore_Context context, object objForm) {
			ExtDesk_Form form=(ExtDesk_Form)objForm;

			if(context.@global.Developer == true)
				form.ctlMenuItemHelp.Add("[Internal] Open AI Chat Support", new EventHandler(TrlDesk_ChatSupport.OnClickOpenChatWindow));

			form.ctlMenuItemHelp.Add("Live Support", new EventHandler(TrlDesk_Util.OnClickSupport));

			if(context.@global.Developer == true)
				form.ctlMenuItemHelp.Add("[Internal] Rapid Assist/Technician...", new EventHandler(OnClick_RapidAssist_Technician));

			form.ctlMenuItemHelp.CreateDivider();

			form.ctlMenuItemHelp.Add("Knowledge Base", new EventHandler(OnClick_KnowledgeBase));

			if(context.@global.Developer == true)
				form.ctlMenuItemHelp.Add("[Internal] KnowledgeBase", new EventHandler(OnClick_KnowledgeBaseSearch));

			form.ctlMenuItemHelp.Add("Trail Blazer YouTube Channel", new EventHandler(OnClick_YouTube));

			form.ctlMenuItemHelp.CreateDivider();

			form.ctlMenuItemHelp.Add("Software Temporary Settings...", new EventHandler(ExtDesk_Compact_BypassCustomFormats.Launch));

			form.ctlMenuItemHelp.CreateDivider();

			form.ctlMenuItemHelp.Add("Trail Blazer on the Web", new EventHandler(OnClick_AlroLorOnTheWeb));

			form.ctlMenuItemHelp.CreateDivider();

			form.ctlMenuItemHelp.Add("About Trail Blazer", new EventHandler(OnClick_About_Static));
		} //CreateHelpMenu()

		//OnClick events ---------------------------------------------------------------------------------------------------------
		public static void OnClick_About_Static(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			ExtDesk_Panel_Form frmAbout=new TrlDesk_Compact_About(context, sender);
			frmAbout.LaunchAsModalDialog();
			frmAbout.FreeResources();
		}	//OnClick_About_Static()

		public static void OnClick_DisposeModelessWindows(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			int cnt=context.@global.ClosedModelessWindows.Count;

			context.@global.ClosedModelessWindows.Clear();

			GC.Collect();

			MessageBox.Show("Disposed of " + cnt.ToString() + " modeless windows.");
		}

		public static void OnClick_EditPreferences(object sender, EventArgs evArgs) {
		}	//OnClick_EditPreferences()

		public static void OnClick_Help(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			Process procWinHelp=new Process();

			procWinHelp.EnableRaisingEvents=false;
			procWinHelp.StartInfo.FileName=context.@global.Application.StartupPath + @"\alrolor.chm";
			procWinHelp.StartInfo.CreateNoWindow=true;
			procWinHelp.Start();
		}	//OnClick_Help()

		public static void OnClick_KnowledgeBase(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			try {
				System.Diagnostics.Process.Start("https://www.campaign-software.example/kb");
			}

			catch (System.Exception ex) {
				MessageBox.Show("Your system will not open Explorer.\nPlease visit this web site for updates.\n" +
						"https://www.campaign-software.example/update.htm?myver=" + context.@global.ApplVersionNumber_Format_0_0_zzz0_zzzz0);
			}

		}	//OnClick_KnowledgeBase()

		public static void OnClick_KnowledgeBaseSearch(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			if(context.@global.Developer == true) {
				try {
					TrlDesk_List_KB_ArticleMockup frmLogs=new TrlDesk_List_KB_ArticleMockup(context);
					frmLogs.LaunchAsMDIForm();
				}

				catch (System.Exception ex) {
					MessageBox.Show("Your system will not open Explorer.\nPlease visit this web site for updates.\n" +
							"https://www.campaign-software.example/update.htm?myver=" + context.@global.ApplVersionNumber_Format_0_0_zzz0_zzzz0);
				}
			}

		}	//OnClick_KnowledgeBaseSearch()

		public static void OnClick_RapidAssist_Technician(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			try {
				Process.Start("http://www.RapidAssist.com?context=alrolor&service=tech");
			}

			catch (Exception ex) {
				MessageBox.Show("Unable to create Rapid Assist session.  Error = " + ex.GetMessage());
			}
		}

		public static void OnClick_SoftwareUpdates(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			try {
				Process.Start("https://www.campaign-software.example/desktop");
			}

			catch (System.Exception ex) {
				MessageBox.Show("Your system will not open your browser.\n" +
						"Please visit this web site for updates.\n" +
						"https://www.campaign-software.example/desktop");
			}
		}	//OnClick_SoftwareUpdates()

		public static void OnClick_AlroLorOnTheWeb(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			try {
				Process.Start("https://www.campaign-software.example");
			} catch (System.Exception ex) {
				MessageBox.Show("Your system will not open your web browser.\n" +
						"Please visit the Trail Blazer web site at\n" +
						"https://www.campaign-software.example");
			}
		}	//OnClick_AlroLorOnTheWeb()

		public static void OnClick_UpdateSoftware(object sender, EventArgs evArgs) {
		}	//OnClick_UpdateSoftware()

		public static void OnClick_YouTube(object sender, EventArgs evArgs) {
			TrlCore_Context context=(TrlCore_Context)sender.GetContext();

			try {
				System.Diagnostics.Process.Start("http://www.youtube.com/CampaignSoftwareChannel");
			}

			catch (System.Exception ex) {
				MessageBox.Show("Your system will not open Explorer.\nPlease visit this web site for updates.\n" +
						"https://www.campaign-software.example/update.htm?myver=" + context.@global.ApplVersionNumber_Format_0_0_zzz0_zzzz0);
			}

		}	//OnClick_YouTube()

	} //TrlDesk_Form
}
