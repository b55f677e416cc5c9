namespace TrlDeskNet
{
	using System;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// List of message types with their email template; new entries and editable links exist only
	/// on the license or master database.
	/// </summary>
	public class TrlDesk_List_MessageType : TrlDesk_Panel_List
	{
		#region Properties

		// [The SQL message type table]
		TrlCore_SqlTable_MessageType sqlmessagetype
		{
			get;
			set;
		}

		#endregion
		#region Constructors

		// [Constructor]
		public TrlDesk_List_MessageType(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			// [Controls]
			sqlmessagetype = new TrlCore_SqlTable_MessageType(context);
			// The new button is kept only on the database named license, matched without regard to
			// case.
			if (sqlmessagetype.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;

			// [The SQL table]
			sqltable = sqlmessagetype;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Message Type List";
			LaunchProgressMessage = "Preparing message type list...";
		}

		// [Constructor]
		public TrlDesk_List_MessageType(TrlCore_Context context) : base(context)
		{
			// [Build the SQL table]
			sqlmessagetype = new TrlCore_SqlTable_MessageType(context);

			// [Controls]
			if (sqlmessagetype.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
			AllowExport = context.global.AllowExport;

			// [The SQL table]
			sqltable = sqlmessagetype;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Message Type List";
			LaunchProgressMessage = "Preparing message type list...";
		}

		#endregion
		#region Methods

		// [Open a new card]
		public override void ActionOpenNew()
		{
			// [Create the view/edit form]
			TrlDesk_Card_MessageType formCard = new TrlDesk_Card_MessageType(context, this);
			formCard.RecordID = 0;

			// [Show the form]
			DialogResult result = formCard.LaunchAsModalDialog();

			// [Free the resources associated with the form]
			formCard.FreeResources();
		}

		// [Launch this form without being in a class]
		public static void Launch(object sender, EventArgs eventargs)
		{
			// [Get the context]
			TrlCore_Context context = (TrlCore_Context) sender.GetContext();

			// [Create the list form]
			ExtDesk_Panel_List formListMessageType = new TrlDesk_List_MessageType(context, (ExtDesk_Form) sender);

			// [Show the list form]
			formListMessageType.LaunchAsMDIForm(true, null);
		}

		// [Finish Field Initialization]
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Message Types");
		}

		// [Prepare the edit menu for columns]
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		// [Prepare the file menu]
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		// [Setup the heading]
		public override void SetHeading()
		{
			// [Create the heading]
			DeleteAllColumns();
			CreateIncludeColumn();
			// Only the master table gets link columns that open a card; other databases show plain
			// text.
			if (sqlmessagetype.IsMaster)
			{
				CreateLinkColumn(sqlmessagetype.MessageTypeId, "Message Type ID", 50);
				CreateLinkColumn(sqlmessagetype.Description, "Message Type Description", 250);
			}
			else
			{
				CreateTextBoxColumn(sqlmessagetype.MessageTypeId, "Message Type ID", 50);
				CreateTextBoxColumn(sqlmessagetype.Description, "Message Type Description", 250);
			}
			// The template columns depend on the email template join that SetSqlSelect makes.
			CreateTextBoxColumn(sqlmessagetype.sqlemailtemplate.EmailTemplateId, "Message Template ID", 5);
			CreateTextBoxColumn(sqlmessagetype.sqlemailtemplate.Name, "Message Template", 350);
		}

		// [Setup the SQL select]
		public override void SetSqlSelect()
		{
			// [Required joins]
			sqlmessagetype.Join_EmailTemplate();
			// [Select these fields]
			SelectClear();
			SelectColumn(sqlmessagetype.Include);
			SelectColumn(sqlmessagetype.MessageTypeId);
			SelectColumn(sqlmessagetype.Description);
			SelectColumn(sqlmessagetype.sqlemailtemplate.EmailTemplateId);
			SelectColumn(sqlmessagetype.sqlemailtemplate.Name);
		}

		/// <summary>
		/// Upgrading this list reloads the cached nations through GetNations(true).
		/// </summary>
		public override void UpgradeCache()
		{
			context.global.GetNations(true);
		}

		#endregion
	}
}
