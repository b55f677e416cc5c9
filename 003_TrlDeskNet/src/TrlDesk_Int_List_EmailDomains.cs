/*
 * Lists internal email domains with their postmaster URL and creation date. Its File menu offers
 * the same DNS MX lookup and bounced email tools as the daemon code list. The constructor binds an
 * internal email domain table to the base list, takes export permission from the global context
 * and skips loading at startup. ActionOpenNew opens a domain card modally and frees it afterwards.
 * Launch opens the list as an MDI child and records the launching form as formCreator.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;



namespace TrlDeskNet
{
	public class TrlDesk_Int_List_EmailDomains : TrlDesk_Panel_List 
	{	
		#region Data
	
		TrlCore_SqlTable_EmailDomainInternal	sqlemaildomain							{ get; set; }

		#endregion

		#region Constructor, Destructor, Init

		public TrlDesk_Int_List_EmailDomains(TrlCore_Context context) : base(context)
		{
			this.EnableMenuFile							= true;
			this.ShowSummary_Total						= true;

			this.AllowExport							= context.global.AllowExport;
			this.LoadDataGridAtStartup					= false;

			this.sqlemaildomain							= new TrlCore_SqlTable_EmailDomainInternal(context);
			this.sqltable								= this.sqlemaildomain;
		
			this.TreeNodeImage							= ExtDesk_Icon.mail_item16;
		} // Constructor

	    public override void ActionOpenNew() {
			TrlDesk_Int_Card_EmailDomain		panelcard;

			panelcard								= new TrlDesk_Int_Card_EmailDomain(this.context, this);
			// The new card gets RecordID 0; FreeResources runs once the modal dialog closes.
			panelcard.RecordID						= 0;
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();			
		}
		
		public static void Launch(object sender, EventArgs eventargs) {
			// Sender is cast to ExtDesk_Form for both the context and formCreator, so any other
			// sender type throws.
			TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();

			TrlDesk_Int_List_EmailDomains panellist = new TrlDesk_Int_List_EmailDomains(context);
			panellist.formCreator = (ExtDesk_Form)sender;
			panellist.LaunchAsMDIForm(true);
		} // Launch

		public void OnClickCheckDnsMx(object sender, EventArgs evArgs) {
			ExtDesk_Compact_GetString			popup;
			string								sDomain;

			popup								= new ExtDesk_Compact_GetString(this.context, this.FindForm());
			popup.Prepare();
			popup.ctlStringName.ctlLabel.Text	= "Domain:";
			// The finally block frees the popup even when Cancel returns early, so sDomain is only
			// used after a non-Cancel result.
			popup.LaunchAsModalDialog();
			try
			{
				if(popup.DialogResult == DialogResult.Cancel) return;

				sDomain							= popup.ctlStringName.Text.TrimEnd(null);
			} // try
			finally
			{
				popup.FreeResources();
			} // finally

			ExtCore_ArrayList						arREcords;
			string								strReport;

			arREcords							= ExtDesk_DnsMx.GetMxRecords(context, sDomain);
			// The report is a header line, a colon rule, then one line per record; records that
			// are not strings give blank lines.
			strReport							= "Dns Mx Records for: " + sDomain + "\n";
			strReport							+= "::::::::::::::::::::::::::::::::::::::::\n";
			foreach(object OneRecord in arREcords)
			{
				if(OneRecord is string) strReport	+= (string)OneRecord;
				strReport							+= "\n";
			} // foreach

			MessageBox.Show(strReport);
		} // OnClickCheckDnsMx

		public void OnClickProcessBouncedEmails(object sender, EventArgs evArgs)
		{
			TrlDesk_Util_ProcessBouncedEmail	msgPopup;

			msgPopup							= new TrlDesk_Util_ProcessBouncedEmail(context);
			msgPopup.Run();
		} // OnClickProcessBouncedEmails
		#endregion

		

		#region Controls - Abstract Methods Implementation

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.Text							= "Email Domains List";
		} // PrepareControls

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,	ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		} // PrepareMenu_Edit

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,	ExtDesk_ToolStripMenuItem menufileinternalsi) {
            // The two File menu entries call OnClickProcessBouncedEmails and OnClickCheckDnsMx.
            menufileinternalsi.Add("Process Bounced IIS Emails for Master List...",	OnClickProcessBouncedEmails);
			menufileinternalsi.Add("Check DNS Mx Record...",						OnClickCheckDnsMx);
		}
		#endregion



		#region List Interface Implementations 
	
		public override void SetHeading() {
			this.DeleteAllColumns();

			this.CreateLinkColumn					(sqlemaildomain.DomainId,					"ID",					45);
            // Both ID and Domain Name are link columns.
            this.CreateLinkColumn					(sqlemaildomain.DomainName,					"Domain Name",			150);
			this.CreateTextBoxColumn				(sqlemaildomain.PostMasterUrl,				"PostMaster Url",		250);
			this.CreateTextBoxColumn_Date			(sqlemaildomain.DateCreated,				"Date Created");
		}

        /// <summary>
        /// This override sets no order.
        /// </summary>
        public override void SetSqlOrder() {
        }

        public override void SetSqlSelect() {
			this.SelectClear();
			// The four selected columns match the four heading columns.
			this.SelectColumn(sqlemaildomain.DomainId);				
            this.SelectColumn(sqlemaildomain.DateCreated);
            this.SelectColumn(sqlemaildomain.DomainName);
			this.SelectColumn(sqlemaildomain.PostMasterUrl);
		}

		#endregion
	}
}
