namespace TrlDeskNet
{
	using System;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// Simple list of media platforms with print and print preview and a new button.
	/// </summary>
	public class TrlDesk_List_MediaPlatform : TrlDesk_Panel_List
	{
		#region Properties

		// [The SQL media platform table]
		TrlCore_SqlTable_MediaPlatform sqlmediaplatform { get; set; }

		#endregion
		#region Constructors

		// [Constructor]
		public TrlDesk_List_MediaPlatform(TrlCore_Context context) : base(context)
		{
			// [Controls]
			EnableMenuFile = true;
			ShowSummary_All = true;
			ShowIncludeColumn = true;
			ShowNewButton = true;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.file_server16;

			// [Build the SQL table]
			sqlmediaplatform = new TrlCore_SqlTable_MediaPlatform(context);

			// [The SQL table]
			sqltable = sqlmediaplatform;

			// [Icons and links]
			LaunchTitle = "Media Platform List";
			LaunchProgressMessage = "Preparing Media Platform list...";
		}

		#endregion
		#region Methods

		// [Open new card]
		public override void ActionOpenNew()
		{
			// [Create the view/edit form]
			TrlDesk_Card_MediaPlatform formCard = new TrlDesk_Card_MediaPlatform(context, this);
			// A record id of zero makes the card create a media platform.
			formCard.RecordID = 0;

			// [Show the form]
			formCard.LaunchAsModalDialog();

			// [Free the resources associated with the form]
			formCard.FreeResources();
		}

		// [Launch this form without being in a class]
		public static void Launch(object sender, EventArgs eventargs)
		{
			// [Get the context]
			TrlCore_Context context = (TrlCore_Context) sender.GetContext();

			// [Create the list form]
			ExtDesk_Panel_List formListMediaPlatform = new TrlDesk_List_MediaPlatform(context);

			// [Associate the creator form]
			formListMediaPlatform.formCreator = (ExtDesk_Form) sender;

			// [Show the list form]
			formListMediaPlatform.LaunchAsMDIForm(true, null);
		}

		// [Finish field initialization]
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Media Platform List");
		}

		// [Prepare the data]
		public override void PrepareData()
		{
			// [Display a progress bar when the data from the server is loaded]
			sqlmediaplatform.ShowProgressBarDuringLoad = true;

			// [Load the data into the data grid]
			LoadDataGridAtStartup = true;

			// [The SQL table]
			sqltable = sqlmediaplatform;
		}

		// [Prepare the file menu]
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// [Allow selection of the print preview]
			menufile.Add("Print Preview...", OnClickPrintPreview);

			// [Allow selection of the print]
			menufile.Add("Print...", OnClickPrint);

			// [Divider]
			menufile.CreateDivider();

			// [Allow selection of the close]
			menufile.Add("Close", OnClickClose);
		}

		// [Setup the heading]
		public override void SetHeading()
		{
			// [Create the heading]
			DeleteAllColumns();
			CreateIncludeColumn();
			// Both columns are links so either one opens the platform card.
			CreateLinkColumn(sqlmediaplatform.MediaPlatformId, "Media Platform ID", 60);
			CreateLinkColumn(sqlmediaplatform.PlatformName, "Platform", 200);
		}

		// [Setup the SQL select]
		public override void SetSqlSelect()
		{
			// [Select these fields]
			SelectClear();
			SelectColumn(sqlmediaplatform.Include);
			SelectColumn(sqlmediaplatform.MediaPlatformId);
			SelectColumn(sqlmediaplatform.PlatformName);
		}

		#endregion
	}
}
