using System;
using System.Windows.Forms;
using System.Diagnostics;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace GalmeRex
{
	/// <summary>
	/// Advanced setup dialog that edits the comma-separated database name list and, for developers
	/// only, the source list, then saves both to user settings.
	/// </summary>
	public class TrlDesk_Compact_SetupProfessional : TrlDesk_Panel_Form
	{
		private ExtDesk_Button ctlOK;
		private ExtDesk_Button ctlRapidAssist;
		private ExtDesk_Ctl_SpinProgress ctlSpin;
		private ExtDesk_Label ctlTestLabel;
		private ExtDesk_TextBox ctlDatabaseName;
		private ExtDesk_TextBox ctlDatabaseSource;

		bool ConnectionError = false;
		bool YesNoCancel = true;
		string ConnectionErrorMessage = "";

		public TrlDesk_Compact_SetupProfessional (TrlCore_Context context, object objOwner) : base (context, objOwner) 
		{
			WindowId = 51867;
			WindowPreferenceVersion = 1;
		}

		//*************************************************
		public void OnClickOK (object sender, EventArgs evArgs) 
		{
			ConnectionError = false;
			ConnectionErrorMessage = "";

			DialogResult result;

			if (ConnectionError && YesNoCancel)
			{
				result = MessageBox.Show (ConnectionErrorMessage, "Connection Results", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (result == DialogResult.Cancel)
					return;

				if (result == DialogResult.Yes)
				{
					try
					{Process.Start ("https://support.example/kb/");}
					catch (Exception) {}
				}
			}		
			else if (ConnectionError)
			{
				result = MessageBox.Show (ConnectionErrorMessage, "Connection Results", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
				
				if (result == DialogResult.Cancel)
					return;
			}
			else
			{}

			ExtCore_SqlDatabase s = context.global.sqldatabasePrimary;

			// ctlDatabaseSource is only created for developers, so this guard keeps non-developer
			// saves from touching a null box.
			if (context.global.Developer)
				context.global.Settings.DBSourceList = ctlDatabaseSource.Text;
			
			context.global.Settings.DBNameList = ctlDatabaseName.Text;

			// Save first, then refresh the userSettings section, so later reads of the settings
			// see the new lists.
			context.global.Settings.Save ();
			ExtCore_ConfigurationManager.RefreshSection (context, "userSettings");

			// Clear the change state before closing so the form no longer counts as edited.
			ResetModifiedFlags ();
			ControlsUpdated = false;
			SetUpdateButtonsEnableState ();
			
			ReturnToParentForm (DialogResult.OK);
		}

		//*************************************************
		public void OnDatabaseNameChanged (object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState ();
		}

		//*************************************************
		public void OnDatabaseSourceChanged (object sender, EventArgs evArgs)
		{
			ControlsUpdated = true;
			SetUpdateButtonsEnableState ();
		}
		 
		//*************************************************
		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			context.global.Initialize ();

			Text = "Advanced Setup";

			layout.OpenColumn (70);

			layout.OpenGroup ("Database Names (separated by comma)");

			// The source box exists only in developer mode; every later use of ctlDatabaseSource
			// must carry the same check.
			if (context.global.Developer)
			{
				ctlDatabaseSource = layout.CreateTextBox ("[int] Loc", 300, 300);
				ctlDatabaseSource.Text = context.global.Settings.DBSourceList;
			}

			ctlDatabaseName = layout.CreateTextBox ("Names", 300, 300);
			ctlDatabaseName.Text = context.global.Settings.DBNameList;

			layout.CloseGroup ();

			layout.NewLine ();

			layout.x += 10;
			layout.y -= 10;

			ctlSpin = layout.CreateSpinProgress ();
			ctlSpin.Stop ();

			ctlTestLabel = new ExtDesk_Label (context);
			ctlTestLabel.Width = 250;
            ctlTestLabel.Height = 15;

			layout.PlaceControl (ctlTestLabel);
			// Set after PlaceControl so this fixed position replaces the one the layout chose.
			ctlTestLabel.Location = new System.Drawing.Point (45, 95);

			layout.CloseColumn ();

			CreateControlButton_Cancel_VerifyIfUpdated ();
			ctlOK = CreateControlButton ("OK", ExtDesk_Icon.save_as_16, OnClickOK);
			// OK starts disabled and turns on only through SetUpdateButtonsEnableState once a box
			// changes.
			ctlOK.Enabled = false;
			ctlRapidAssist = CreateControlButton ("Live Support", 80, TrlDesk_Util.OnClickSupport);

			ControlsUpdated = false;
			SetUpdateButtonsEnableState ();

			// Handlers are registered after the boxes are filled from settings, so loading the
			// stored text does not enable OK.
			if (context.global.Developer)
				ctlDatabaseSource.RegisterTextChanged (OnDatabaseSourceChanged);
			ctlDatabaseName.RegisterTextChanged (OnDatabaseNameChanged);
		}

	    //********************************************
		public void SetUpdateButtonsEnableState () 
		{
			if (ControlsUpdated)
				ctlOK.Enabled = true;
			else
				ctlOK.Enabled = false;
		}

		//*************************************************
		public override void VerifyParameters ()
		{}
	}
}
