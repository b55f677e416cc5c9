/*
 * Lists email daemon codes with the domain name of each, ordered by domain ID, and adds two tools
 * to the File menu. The constructor binds a daemon code table to the base list. SetSqlSelect joins
 * the domain table before selecting its name, which SetHeading shows as the Domain column.
 * ActionOpenNew opens a daemon code card as a modal dialog. The DNS MX tool asks for a domain and
 * shows its MX records in a message box, and the bounced email tool hands off to
 * TrlDesk_Util_ProcessBouncedEmail.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;



namespace TrlDeskNet
{
	public class TrlDesk_Int_List_EmailDaemonCodes : TrlDesk_Panel_List 
	{	
		#region Data
	
		TrlCore_SqlTable_EmailDaemonCode	sqlemaildaemoncode									{ get; set; }

		#endregion

		#region Constructor, Destructor, Init

		public TrlDesk_Int_List_EmailDaemonCodes(TrlCore_Context context) : base(context)
		{
			this.EnableMenuFile							= true;
			this.ShowSummary_Total						= true;

			// Export is allowed only when the global context allows it, and the grid is not loaded
			// at startup.
			this.AllowExport							= context.global.AllowExport;
			this.LoadDataGridAtStartup					= false;

			this.sqlemaildaemoncode						= new TrlCore_SqlTable_EmailDaemonCode(context);
			this.sqltable								= this.sqlemaildaemoncode;
		
			this.TreeNodeImage							= ExtDesk_Icon.mail_item16;

		} // Constructor


		public override void ActionOpenNew()
		{
			TrlDesk_Int_Card_EmailDaemonCode	panelcard;

			// The card gets RecordID 0, and its resources are freed only after the modal dialog
			// returns.
			panelcard								= new TrlDesk_Int_Card_EmailDaemonCode(this.context, this);
			panelcard.RecordID						= 0;
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();			
		}
		
		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();

			TrlDesk_Int_List_EmailDaemonCodes panellist = new TrlDesk_Int_List_EmailDaemonCodes(context);
			// The launching form is stored in formCreator after construction instead of being
			// passed to the constructor.
			panellist.formCreator = (ExtDesk_Form)sender;
			panellist.LaunchAsMDIForm(true);
		} // Launch

		public void OnClickCheckDnsMx(object sender, EventArgs evArgs)
		{
			ExtDesk_Compact_GetString			popup;
			string								sDomain;

			popup								= new ExtDesk_Compact_GetString(this.context, this.FindForm());
			popup.Prepare();
			popup.ctlStringName.ctlLabel.Text	= "Domain:";
			// The dialog is shown before the try block; the finally block frees the popup both
			// when Cancel returns early and when a domain is read.
			popup.LaunchAsModalDialog();
			try
			{
				if(popup.DialogResult == DialogResult.Cancel) return;

				// TrimEnd(null) strips trailing whitespace from the entered domain.
				sDomain							= popup.ctlStringName.Text.TrimEnd(null);
			} // try
			finally
			{
				popup.FreeResources();
			} // finally

			ExtCore_ArrayList						arREcords;
			string								strReport;

			arREcords							= ExtDesk_DnsMx.GetMxRecords(context, sDomain);
			strReport							= "Dns Mx Records for: " + sDomain + "\n";
			strReport							+= "::::::::::::::::::::::::::::::::::::::::\n";
			// String entries are appended; any other entry still adds a line break, leaving an
			// empty line in the report.
			foreach(object OneRecord in arREcords)
			{
				if(OneRecord is string) strReport	+= (string)OneRecord;
				strReport							+= "\n";
			} // foreach

			MessageBox.Show(strReport);
		} // OnClickCheckDnsMx

		public void OnClickProcessBouncedEmails(object sender, EventArgs evArgs)
		{
			TrlDesk_Util_ProcessBouncedEmail	MsgPopup;

			// Only the context is passed; the whole bounced email run is left to the utility
			// class.
			MsgPopup							= new TrlDesk_Util_ProcessBouncedEmail(context);
			MsgPopup.Run();
		} // OnClickProcessBouncedEmails
		#endregion

		

		#region Controls - Abstract Methods Implementation

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.Text								= "Daemon Codes List";
		} // PrepareControls

		/// <summary>
		/// Empty override, so this list adds no items to the Edit menu.
		/// </summary>
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,	ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		} // PrepareMenu_Edit

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,	ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
            // Both File menu entries route to the handlers above.
            menufileinternalsi.Add("Process Bounced IIS Emails for Primary List...",	OnClickProcessBouncedEmails);
			menufileinternalsi.Add("Check DNS Mx Record...",						OnClickCheckDnsMx);
		}
		#endregion



		#region List Interface Implementations 
	
		public override void SetHeading()
		{
			this.DeleteAllColumns();

			this.CreateLinkColumn					(sqlemaildaemoncode.DaemonCodeId,							"ID",					45);
            // Domain reads DomainName through sqlemaildomain, the table that SetSqlSelect joins.
            this.CreateTextBoxColumn				(sqlemaildaemoncode.sqlemaildomain.DomainName,				"Domain",				225);
            this.CreateLinkColumn					(sqlemaildaemoncode.DaemonCodes,							"Deamon Code",			110);
			this.CreateTextBoxColumn				(sqlemaildaemoncode.DescriptionShort,						"Short Description",	300);
            this.CreateTextBoxColumn				(sqlemaildaemoncode.ActionToDoId,							"Action ToDo:",			110);
			this.CreateTextBoxColumn_Date			(sqlemaildaemoncode.DateCreated,							"Date Created");
		}
		
		public override void SetSqlOrder()
		{
			// Rows are sorted by DomainId, not by domain name.
			this.sqlemaildaemoncode.SetOrder(this.sqlemaildaemoncode.DomainId);
		} // SetSqlOrder
		
		public override void SetSqlSelect()
		{
			this.SelectClear();

			// Join_Domain runs before the sqlemaildomain columns are selected, since DomainName
			// comes from the joined table.
			this.sqlemaildaemoncode.Join_Domain();

            this.SelectColumn(sqlemaildaemoncode.DaemonCodeId);				
			this.SelectColumn(sqlemaildaemoncode.DomainId);				
			this.SelectColumn(sqlemaildaemoncode.sqlemaildomain.DomainName);				
			this.SelectColumn(sqlemaildaemoncode.DaemonCodes);												
			this.SelectColumn(sqlemaildaemoncode.DescriptionShort);
            this.SelectColumn(sqlemaildaemoncode.ActionToDoId);
			this.SelectColumn(sqlemaildaemoncode.DateCreated);
		}

		#endregion
	}
}
