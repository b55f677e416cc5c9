#region "Initializations"
#region "Namespace Declarations"

using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

#endregion
#endregion

namespace TrlDeskNet
{
	// CLASS
	//		TrlDesk_Compact_UpgradeInfo
	// DESCRIPTION
	//		Class that provides a window process that informs user of need to upgrade their .NET version to at least version 4.0
	public class TrlDesk_Compact_UpgradeInfo : TrlDesk_Panel_Popup
	{
#region "Construction/Initialization"
		public TrlDesk_Compact_UpgradeInfo(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			// Popup window telling the user the installed .NET Framework is older than the
			// required minimum.
			WindowId = 51881;
			WindowPreferenceVersion = 1;
		}
#endregion

#region "External Action Rules"
		/// <summary>
		/// Opens the knowledge-base page in the default browser; if the start fails, the link is
		/// shown in an error message so the user can open it by hand.
		/// </summary>
		public void OnClickKBLink(
			object sender, // object triggering click
			LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) // event arguments
		{
			string message;
			string link = "https://www.support-portal.example/kb/?action=view&kb=152&cat=1";

			try
			{
				System.Diagnostics.Process.Start(link);
			}
			catch (Exception)
			{
				message = "Unable to start your web browser.  Please open your web browser and display the following web page: " + link;
				ExtDesk_Util.DisplayError(message);
			}
		}

		// Handles launch
		public static void OnClickLaunch(
			object sender, // object triggering the activity
			EventArgs eventargs) // event arguments
		{
			// The sender must be an ExtDesk_Form carrying the context, because it is cast to one
			// and used as the owner.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_Compact_UpgradeInfo process = new TrlDesk_Compact_UpgradeInfo(context, (ExtDesk_Form)sender);

			// Launch this popup process as a modal dialog
			process.LaunchAsModalDialog();

			// Resources are released once the modal dialog has closed.
			process.FreeResources();
		}
#endregion

		// Prepares the controls to be used by the window process
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			string message = "";

			// Controls
			Text = "Microsoft .NET Version Upgrade Needed";
			message = "      DEADLINE 4/30/2012!!\n\nYour system is currently running a Microsoft .Net Framework (.Net) version less than .Net 4.0.  SybeTro will be upgrading its minimum system requirements effective 4/30/2012.";
			message += "\n\n      THIS IS A FREE UPGRADE.\n\nYou will need to upgrade this machine's version to .Net 4.0 by 4/30/2012 to keep your SybeTro application running.";

			layout.CreateLabel(message, 360, 150);
			layout.NewLine();
			layout.x += 10;

			// OnClickKBLink runs when the user clicks this link.
			layout.CreateLinkLabel("Visit our knowledge base for instructions on how to upgrade.", 350, OnClickKBLink);
		}

		// Provides process for verifying parameters prior to running
		public override void VerifyParameters()
		{
		}
	}
}
