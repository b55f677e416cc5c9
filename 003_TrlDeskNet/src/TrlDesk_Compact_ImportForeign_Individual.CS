using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ImportForeign_Individual:TrlDesk_Panel_Form
	{
// Page Controls			
		public TrlCore_SqlTable_Voter	sqlvotersource			= null;
		ExtDesk_Button					ctlCancel				= null;
		ExtDesk_Button					ctlOK					= null;
		ExtDesk_CheckBox				ctlOpen					= null;
		ExtDesk_Label					ctlProgressLabel		= null;
		ExtDesk_RichTextBox				ctlMessage				= null;
		ExtDesk_ProgressBar				ctlProgressBar			= null;

//		----------------------------------------------------------------------------------------------------

		public TrlDesk_Compact_ImportForeign_Individual(TrlCore_Context context, Control controlOwner) : base(context,controlOwner)
		{
			this.WindowId				= 51717;
			this.WindowPreferenceVersion = 1;
		}

//		----------------------------------------------------------------------------------------------------

		public void OnClickCancel(object sender, System.EventArgs evArgs)
		{
			// close the form, indicate cancel
			ReturnToParentForm(DialogResult.Cancel);
		}


//		----------------------------------------------------------------------------------------------------

		public void OnClickOK(Object sender, System.EventArgs evArgs)
		{
			int intVoterId;
			bool importsuccess = false;
			TrlDesk_VoterImportForeign import;
			ExtDesk_Form opencard = null;
			TrlCore_SqlTable_Voter sqlvoterdest = new TrlCore_SqlTable_Voter(context);

			try
			{	
				ctlOK.Enabled = false;
				ctlCancel.Enabled = false;

				ctlProgressBar.Step = 1;
				ctlProgressBar.Maximum = 3;

				// import foreign source

				// open new record

				TrlDesk_Card_Voter card;

				// create database objects we need for this
				ExtCore_SqlConn connSource = sqlvotersource.sqldatabase.OpenConnection
					(SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk,true,null,false);

				if (connSource == null)
				{
					ExtDesk_MessageBox.DisplayError("Unable to connect to database \"" 
						+ sqlvotersource.sqldatabase.DatabaseName + "\".  Please retry.");
					return;
				}

				ExtCore_SqlConn connDest = context.global.sqldatabasePrimary.OpenConnection
					(SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk,true,null,false);

				if (connDest == null)
				{
					connSource.Close();
					ExtDesk_MessageBox.DisplayError("Unable to connect to database \"" 
						+ context.global.sqldatabasePrimary.DatabaseName + "\".  Please retry.");
					return;
				}

				try
				{
					// handle preparation tasks - modify fields in source import
					import = new TrlDesk_VoterImportForeign(context);
					import.sqldatabaseSource	= sqlvotersource.sqldatabase;
					import.sqlconnSource		= connSource;
					import.sqlconnDest			= connDest;
					import.ctlProgressBar		= this.ctlProgressBar;
					import.ctlProgressLabel		= this.ctlProgressLabel;

					import.Prepare();

					if (import.isCancelling)
					{	
						return;
					}

					// import and retrieve VoterID, indicating if record already exist
					(importsuccess, intVoterId) = import.ImportIfNotDuplicate
						(sqlvotersource.ContactId.Data);

				}
				finally
				{
					connDest.Close();
					connSource.Close();
				}

				if (importsuccess == true)
				{
					// Open is checked
					if (ctlOpen.Checked == true)
					{
						ctlProgressLabel.Text = "Opening imported "+context.global.VoterTitle+" card...";
						card = new TrlDesk_Card_Voter(context,this);
						card.RecordID = intVoterId;
						card.Prepare();

						if (card.InitializationError == true)
						{
							throw new ExtCore_Exception(null);
						}

						card.LaunchAsMDIForm(null);
						
						ctlProgressLabel.Text = "Import complete";
						ctlProgressBar.Value = ctlProgressBar.Maximum;
					}
					else
					{
						ctlProgressLabel.Text = "Import complete";
						ctlProgressBar.Value = ctlProgressBar.Maximum;

						MessageBox.Show("Import of "+import.sqlvoterDest.GetDescription()+" complete.");
					}
				}
				else // ARK already exist
				{
					// Open is checked
					if (ctlOpen.Checked == true)
					{
						ctlProgressLabel.Text = "Opening pre-existing "
							+context.global.VoterTitle+" card...";
						card = new TrlDesk_Card_Voter(context,this);
						card.RecordID = intVoterId;
						card.Prepare();

						if (card.InitializationError == true)
						{
							if (card.InitializationErrorType == 2)
							{
								// voter record that was associated with ARK no longer 
								//   exists

								ctlProgressBar.Value = ctlProgressBar.Maximum;
								ReturnToParentForm(DialogResult.OK);
								return;
							}
							else
							{
								throw new ExtCore_Exception
									("form init error, intVoterId = "+intVoterId.ToString()
									+", errortype = "+card.InitializationErrorType.ToString());
							}
						}

						card.LaunchAsMDIForm(null);
						
						ctlProgressBar.Value = ctlProgressBar.Maximum;

						MessageBox.Show("Import did not take place because a "
							+context.global.VoterTitle+" record with the same state registered voter id already existed."
							+"  That "+context.global.VoterTitle
							+" record has been opened.");
					}
					else
					{
						ctlProgressLabel.Text = "Operation unsuccessful - "
							+context.global.VoterTitle+" already exists";
						ctlProgressBar.Value = ctlProgressBar.Maximum;

						MessageBox.Show("Import did not take place because a "
							+context.global.VoterTitle+" record with the same state registered voter id already existed.");
					}
				}

				if (ctlOpen.Checked == true)
						ReturnToSpecificForm(DialogResult.OK,opencard);
					else
						ReturnToParentForm(DialogResult.OK);
			}
			finally
			{
			}
		}


//		----------------------------------------------------------------------------------------------------

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			TrlCore_SqlDatabase sqldatabase = sqlvotersource.sqldatabase;

			context.global.Initialize();

			this.Text = "Import " + context.global.VoterTitle;

			layout.OpenSection();
			string strMessage;

			string strID = sqlvotersource.GetDescription();

			if (sqldatabase == context.global.sqldatabaseUSAMinnesota)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Minnesota database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSALouisiana)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Louisiana database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAAlaska)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Alaska database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAArkansas)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Arkansas database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAColorado)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Colorado database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSADC)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Washington DC database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAFlorida)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Florida database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAIdaho)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Idaho database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAIndiana)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Indiana database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAMichigan)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Michigan database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAMississippi)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Mississippi database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAMissouri)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Missouri database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSANewJersey)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB New Jersey database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSANorthCarolina)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB North Carolina database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSANewYork)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB New York database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAOhio)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Ohio database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSARhodeIsland)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Rhode Island database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAVermont)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Vermont database will be imported into your database.";
			else if (sqldatabase == context.global.sqldatabaseUSAWashington)
					strMessage = "Voter " + sqlvotersource.GetDescription()
							+" from the TB Washington database will be imported into your database.";
			else
					strMessage 
							= context.global.VoterTitle+" " + sqlvotersource.GetDescription()
							+" from database \"" + sqldatabase.DatabaseNameProperty
							+"\" will be imported into your database.";

			ctlMessage = layout.CreateRichTextBox(350,50,true);
			ctlMessage.SetFontBold();
			ctlMessage.Text = strMessage;
			ctlMessage.ReadOnly = true;

			int indexvoter = strMessage.IndexOf(strID);
			ctlMessage.Select(indexvoter,strID.Length);
			ctlMessage.SelectionFont = new Font(ctlMessage.Font, FontStyle.Bold | FontStyle.Underline);
			ctlMessage.Select(ctlMessage.Text.Length,0);

			layout.CloseSection(); 

			// Options
			layout.OpenSection();

			ExtDesk_GroupBox groupbox = layout.OpenGroup("Options");

				layout.OpenColumn();
				ctlOpen = layout.CreateCheckBox("Open "
					+context.global.VoterTitle+" after importing",300,true);
				ctlOpen.Checked = true;
				layout.CloseColumn();

			layout.CloseGroup();
			layout.CloseSection();

			// Progress
			layout.OpenSection();

			ExtDesk_GroupBox groupbox1 = layout.OpenGroup("Progress");

				ctlProgressBar = layout.CreateProgressBar(330,20); 
				layout.NewLine();

				ctlProgressLabel = layout.CreateLabel("Waiting for user input...",300); 
				layout.NewLine();
				layout.y -= 4;

			layout.CloseGroup();
			layout.CloseSection();

			groupbox.Width = ctlMessage.Width;
			groupbox1.Width = ctlMessage.Width;

			ctlCancel = CreateControlButton("Cancel",new EventHandler(OnClickCancel));
			ctlCancel.Image = ExtDesk_Icon.cancel16;
			ctlCancel.ImageAlign = ContentAlignment.MiddleLeft;
			ctlCancel.TextAlign = ContentAlignment.MiddleCenter;

			ctlOK = CreateControlButton("OK",new EventHandler(OnClickOK));
			ctlOK.Image = ExtDesk_Icon.save_as_16;
			ctlOK.ImageAlign = ContentAlignment.MiddleLeft;
			ctlOK.TextAlign = ContentAlignment.MiddleCenter;

			this.CancelButton = ctlCancel;
			this.AcceptButton = ctlOK;

			if (context.global.Developer == true) 
							CreateControlButton("[Int] Dump",new EventHandler(OnClickDump));			
			ctlCancel.Focus();
		}


//		----------------------------------------------------------------------------------------------------

		public void PrepareData()
		{
		}


//		----------------------------------------------------------------------------------------------------

		public override void VerifyParameters()
		{
		}
	}
}
