namespace TrlDeskNet
{
	using System;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// List of log types with how often each is used; new types are added through a card.
	/// </summary>
	public class TrlDesk_List_LogType : TrlDesk_Panel_List
	{
		#region Properties

		// [The SQL log type table]
		TrlCore_SqlTable_LogType sqllogtype { get; set; }

		#endregion
		#region Constructors

		// [Constructor]
		public TrlDesk_List_LogType(TrlCore_Context context) : base(context)
		{
			// [Controls]
			AllowExport = context.global.AllowExport;

			// [Build the SQL table]
			sqllogtype = new TrlCore_SqlTable_LogType(context, context.global.sqldatabasePrimary);

			// [The SQL table]
			sqltable = sqllogtype;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Log Type List";
			LaunchProgressMessage = "Preparing log type list...";
		}

		#endregion
		#region Methods

		// [Open a new card]
		public override void ActionOpenNew()
		{
			// [Create the view/edit form]
			TrlDesk_Card_VoterLogType formCard = new TrlDesk_Card_VoterLogType(context, this);
			// A record id of zero opens the card for a new log type.
			formCard.RecordID = 0;
			// Unlike the other lists, this card is prepared before it is shown.
			formCard.Prepare();

			// [Show the form]
			DialogResult result = formCard.LaunchAsModalDialog();

			// [Free the resources associated with the form]
			formCard.FreeResources();
		}

		// [Refresh the list]
		public override void ActionRefresh()
		{
			StandardRefresh();
		}

		// [Launch this form without being in a class]
		public static void Launch(object sender, EventArgs eventargs)
		{
			// [Get the context]
			TrlCore_Context context = (TrlCore_Context) sender.GetContext();

			// [Create the list form]
			ExtDesk_Panel_List formList = new TrlDesk_List_LogType(context);

			// [Associate the creator form]
			formList.formCreator = (ExtDesk_Form) sender;

			// [Show the list form]
			formList.LaunchAsMDIForm(true, null);
		}

		// [Finish field initialization]
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Log Types");
		}

		// [Prepare the edit menu for columns]
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		// [Prepare the file menu for columns]
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		// [Setup the heading]
		public override void SetHeading()
		{
			// [Create the heading]
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqllogtype.LogTypeId, "ID", 30);
			CreateLinkColumn(sqllogtype.LogTypeName, "Log Type Name", 170);
			// Type key and private flag columns appear only for developers.
			if (context.global.Developer)
			{
				CreateTextBoxColumn(sqllogtype.LogTypeKeyId, "[int] Type key", 65);
				CreateCheckBoxColumn(sqllogtype.LogTypeIsPrivate, "[int] Private", 50);
			}
			CreateCheckBoxColumn(sqllogtype.LogTypeNotActive, "Inactive", 50);
			CreateCheckBoxColumn(sqllogtype.SuppressDisplay, "Suppress Display", 50);
			CreateTextBoxColumn(sqllogtype.LogTypeUsage, "Use Count", 50);
		}

		// [Setup the SQL select]
		public override void SetSqlSelect()
		{
			// [Select these fields]
			SelectClear();
			// Selects every column, then adds the include flag and usage count, which SelectAll
			// does not cover.
			SelectAll();
			SelectColumn(sqllogtype.Include);
			SelectColumn(sqllogtype.LogTypeUsage);
		}

		#endregion
	}
}
