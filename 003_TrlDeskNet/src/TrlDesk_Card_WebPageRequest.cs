namespace TrlDeskNet
{
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// Used by the class, <see cref="TrlDesk_Form_WebPageRequest_View"/>, and its descendants to view the data for a web page request.
	/// </summary>
	public partial class TrlDesk_Card_WebPageRequest : TrlDesk_Panel_Card
	{
		public ExtDesk_TextBox						ctlWebPageName;
		public ExtDesk_TextBox						ctlVariantName;
		public ExtDesk_TextBox						ctlIPAddress;
		public ExtDesk_TextBox						ctlWebReferrer;
		public ExtDesk_TextBox						ctlRawURL;
		public TrlCore_SqlTable_WebPageRequest		sqlwebpagerequest;

		/// <summary>
		/// The class constructor initializes the card, and sets up all of the page standards. This type of card cannot create new records.
		/// </summary>
		public TrlDesk_Card_WebPageRequest(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			WindowId					= 53711;
			WindowPreferenceVersion		= 1;
			// This card is view only. There are no save or delete buttons, and ActionApply and
			// ActionDelete do nothing.
			ShowSaveButton				= false;
			ShowDeleteButton			= false;

			sqlwebpagerequest			= new TrlCore_SqlTable_WebPageRequest(context);

			//	Required to display associated web page data.
		    sqlwebpagerequest.Join_WebPage();
		    sqlwebpagerequest.Join_WebPageVariant();
		    sqlwebpagerequest.JoinOuter_WebReferrer();

			sqltable					= sqlwebpagerequest;
		}

		/// <summary>
		/// The method updates the database based on the information entered or modified.  No action on this card.
		/// </summary>
		public override void ActionApply()
		{
		}

		/// <summary>
		/// The method deletes the data from the database.  No action on this card.
		/// </summary>
		public override void ActionDelete()
		{
		}

		/// <summary>
		/// The method prepares the card edit controls.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity	= ActionActivity;

			layout.OpenColumn();
			// Each box is bound to a column that Read selects. A control added here needs a
			// matching SelectColumn call in Read.
			ctlWebPageName	= layout.CreateInfoBox("Web Page Name", 300, sqlwebpagerequest.sqlwebpage.WebPageName, true);
			ctlVariantName	= layout.CreateInfoBox("Variant Name", 300, sqlwebpagerequest.sqlwebpagevariant.VariantName, true);
			ctlIPAddress	= layout.CreateInfoBox("IP Address", 300, sqlwebpagerequest.IPAddress, true);
			ctlWebReferrer	= layout.CreateInfoBox("Referrer", 300, sqlwebpagerequest.sqlwebreferrer.WebReferrerIndexable, true);
			ctlRawURL		= layout.CreateTextBox("Raw URL", 250, sqlwebpagerequest.RawUrl, true, 120, 0);
			// Raw URL is a text box rather than an info box, presumably for its width and height.
			// It is set read-only because nothing on this card saves.
			ctlRawURL.ReadOnly	= true;
			layout.CloseColumn();
		}

		/// <summary>
		/// The method reads the data from the database.
		/// </summary>
		/// <param name="intWebPageRequestId"></param>
		/// <returns></returns>
		public override int Read(int intWebPageRequestId)
		{
			int	intResult;

			// This card never creates records, so opening it in create mode is an error.
			if (CreateNewFlag)
				throw new ExtCore_Exception();

			// Only the columns selected here are loaded. Keep this list in step with the controls
			// in PrepareControls.
			sqlwebpagerequest.SelectColumn(sqlwebpagerequest.WebPageRequestId);
			sqlwebpagerequest.SelectColumn(sqlwebpagerequest.sqlwebpage.WebPageName);
			sqlwebpagerequest.SelectColumn(sqlwebpagerequest.sqlwebpagevariant.VariantName);
			sqlwebpagerequest.SelectColumn(sqlwebpagerequest.sqlwebreferrer.WebReferrerIndexable);
			sqlwebpagerequest.SelectColumn(sqlwebpagerequest.IPAddress);
			sqlwebpagerequest.SelectColumn(sqlwebpagerequest.RawUrl);

			//	Perform the database reads as a unit.
			SqlGroupOpen();

			//	Retrieve the data for the web page request.
			ExtCore_SqlParm	objSqlParm;
			objSqlParm			= SqlGroupAddParm_Integer(intWebPageRequestId);
			SqlGroupRead(sqlwebpagerequest, sqlwebpagerequest.SelectID_New(objSqlParm));

			//	The database reads done as a unit are now completed.
			SqlGroupClose();

			//	Indicate the id of the retrieved record.
			sqlwebpagerequest.RecordID		= sqlwebpagerequest.WebPageRequestId.Data;
			intResult			= 0;

			//	On error...
			if (sqlwebpagerequest.dtable.Rows.Count == 0)
			{
				// If no row matched the request id, the method returns 1.
				ExtDesk_Util.DisplayError("Web page request number " + intWebPageRequestId.ToString() + " not found.");
				intResult	= 1;
			}

			return intResult;
		}
	}
}
