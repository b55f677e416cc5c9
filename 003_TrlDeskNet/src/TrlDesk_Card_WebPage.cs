namespace TrlDeskNet
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// Used by the class, <see cref="TrlDesk_Form_WebPage_View"/>, and its descendants to view the data for a requested web page and its variants.
	/// </summary>
	public partial class TrlDesk_Card_WebPage : TrlDesk_Panel_Card
	{
		public ExtDesk_TabPage						TabpageVariant;
		public ExtDesk_TextBox						ctlURL;
		public ExtDesk_TextBox						ctlWebPageName;
		public TrlDesk_DataGridUnit_WebPageVariant	Datagridunitwebpagevariant;
		public TrlCore_SqlTable_WebPage				sqlwebpage;
		public TrlCore_SqlTable_WebPageVariant		sqlwebpagevariant;

		/// <summary>
		/// The class constructor initializes the card, and sets up all of the page standards.
		/// </summary>
		public TrlDesk_Card_WebPage(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			// This variant table is only a placeholder. Read replaces it with the grid's own
			// table.
			sqlwebpage			= new TrlCore_SqlTable_WebPage(context);
			sqlwebpagevariant	= new TrlCore_SqlTable_WebPageVariant(context);

			WindowId					= 53688;
			WindowPreferenceVersion		= 1;
			IncludeTabControl			= true;
			ShowSaveButton				= true;
			ShowDeleteButton			= true;

			// The card's table is the web page table, not the variant table.
			sqltable	= sqlwebpage;

			TreeNodeImage		= ExtDesk_Icon.html16;
		}

		/// <summary>
		/// The method updates the database based on the information entered or modified.
		/// </summary>
		public override void ActionApply()
		{
			StandardApply();
		}

		/// <summary>
		/// The method deletes the data from the database.
		/// </summary>
		public override void ActionDelete()
		{
			StandardDelete();
		}

		/// <summary>
		/// The method creates the variant tab page.
		/// </summary>
		public void CreatePage_Variants()
		{
			//	Variants are placed inside a visual grid table.
			TabpageVariant									= CreateTabPage("Variants");
			// The grid is only built when the tab page builds. That step uses
			// Datagridunitwebpagevariant, which only Read assigns, so Read must have run first.
			TabpageVariant.RegisterBuildPage(CreatePage_Variants_BuildPage);
		}

		/// <summary>
		/// The method creates the grid table to display the web page variants with the Variants Tab page.
		/// </summary>
		/// <param name="tabpage"></param>
		public void CreatePage_Variants_BuildPage(ExtDesk_TabPage tabpage)
		{
			Datagridunitwebpagevariant.panelformOwner	= this;
			Datagridunitwebpagevariant.Size				= tabpage.Size;
			Datagridunitwebpagevariant.AnchorAllSides( ) ;
			// The grid is filtered to the variants of the page loaded by Read.
			Datagridunitwebpagevariant.WebPageId		= sqlwebpage.WebPageId.Data;

			Datagridunitwebpagevariant.SpecifyParentForm(formContainer);
			sqlwebpagevariant.SetOwner(this);
			tabpage.Controls.Add(Datagridunitwebpagevariant);

			//	Complete the preparation by initializing the grid table.
			Datagridunitwebpagevariant.PrepareAfter();
		}

		/// <summary>
		/// The method copies the URL of this web page to your clipboard.
		/// </summary>
		/// <param name="objSender"></param>
		/// <param name="eventargs"></param>
		public void OnClick_GetURL(object objSender, EventArgs eventargs)
		{
			string	strURL;

			// Example: with database name "Sales", the link is the base address, then "Sales/",
			// then the encrypted part from GetUrlEncrypted.
			strURL		= "https://www.webpages.example/" + sqlwebpage.sqldatabase.DatabaseNameProperty + "/";
			strURL		+= sqlwebpage.GetUrlEncrypted();

			// This string is never empty, so Clipboard.SetText does not reject it.
			Clipboard.SetText(strURL);

			ExtCore_Util.DisplayResult(context, "The URL \"" + strURL + "\" has been copied to your clipboard.");
		}

		/// <summary>
		/// The method prepares the web page edit controls.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity	= ActionActivity;

			layout.OpenColumn();
			ctlWebPageName	= layout.CreateTextBox("Web Page Name", 300, sqlwebpage.WebPageName, true, 0, 0);
			layout.CloseColumn();

			CreatePage_Variants();
		}

		/// <summary>
		/// The method creates a second toolstrip dedicated to functions that are specific to the database table type.
		/// </summary>
		/// <param name="toolstrip"></param>
		public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
		{
			toolstrip.AddButton("Get URL", "The web address (URL) will be copied to your clipboard.", null, OnClick_GetURL);
		}

		/// <summary>
		/// The method reads the data from the database.
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public override int Read(int intId)
		{
			int	intResult;

			//	Create a new grid table instance.
			Datagridunitwebpagevariant		= new TrlDesk_DataGridUnit_WebPageVariant(context);

			// Prepare must run before the grid's table is taken. That way the variants read below
			// fill the table the grid displays.
			Datagridunitwebpagevariant.Prepare();
			sqlwebpagevariant				= Datagridunitwebpagevariant.sqlwebpagevariant;

			sqlwebpage.SelectColumn(sqlwebpage.WebPageId);
			sqlwebpage.SelectColumn(sqlwebpage.WebPageName);
			// The data table is created before the early return, so a new record (intId 0) also
			// has a table for the edit controls.
			sqlwebpage.CreateDataTable();

			//	Pass a '0' when creating a new record.
			if (intId == 0)
				return 0;

			//	Perform the database reads as a unit.
			SqlGroupOpen();

			//	Retrieve the data for the web page.
			ExtCore_SqlParm	objSqlParm;
			objSqlParm			= SqlGroupAddParm_Integer(intId);
			// The same parameter, holding the page id, is used for the page read and as the page
			// filter for the variant read.
			SqlGroupRead(sqlwebpage, sqlwebpage.SelectID_New(objSqlParm));

			//	Retrieve the webpage variants.
			sqlwebpagevariant.SetOrder(sqlwebpagevariant.VariantName);
			SqlGroupRead(sqlwebpagevariant, sqlwebpagevariant.SelectRowsForWebPage(objSqlParm));

			//	The database reads done as a unit are now completed.
			SqlGroupClose();

			//	Indicate the id of the retrieved record.
			sqlwebpage.RecordID		= sqlwebpage.WebPageId.Data;
			intResult			= 0;

			//	On error...
			if (sqlwebpage.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Web Page " + intId.ToString() + " not found.");
				intResult	= 1;
			}

			return intResult;
		}

		/// <summary>
		/// The method is used to apply validation logic before updating the database.
		/// </summary>
		/// <returns></returns>
		public override int Validate()
		{
			int							intResult;
			// This local hides the field. The field, reached through this.sqlwebpage, still holds
			// the name as it was read, for the comparison below.
			TrlCore_SqlTable_WebPage	sqlwebpage;

			sqlwebpage	= new TrlCore_SqlTable_WebPage(context);
			sqlwebpage.SelectColumn(sqlwebpage.WebPageId);

			//	Validate a new record.
			if (ctlWebPageName.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError(this, "Please enter a web page name.");
				return 1;
			}
			else if (CreateNewFlag  ||  (ctlWebPageName.Modified  &&  ctlWebPageName.Text.ToLower() != this.sqlwebpage.WebPageName.Text.ToLower()))		//	For new records, or modified lookup values, check for uniqueness.
			{
				sqlwebpage.AltWhere(sqlwebpage.WebPageName, "=", ctlWebPageName.Text);

				intResult	= sqlwebpage.SqlReadConditional();

				//	Inform the user that the value must be unique.
				if (intResult == 0)
				{
					ExtDesk_Util.DisplayError(this, "Web page \"" + ctlWebPageName.Text + "\" already exists.");
					return 1;
				}
			}

			return 0;
		}

		/// <summary>
		/// The method is used to verify the preferences for this card are properly saved and that validation logic is maintained.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
