/*
 * Lets a user pick, create or save HTML email templates; PrepareControls throws for SMS documents.
 * PrepareControls builds a name combo box and a template list, fills both through
 * PrepareControls_AddTemplateItems, and picks one accept button from CreateNewTemplate, SaveAs or
 * neither (Open). Open, Save and ActionCreate each put their result in the public sqlemailtemplate
 * field before ReturnToParentForm(DialogResult.OK). Save and ActionCreate also insert a template
 * row and a linked copy row inside one audit transaction. Each list item's Tag holds the template
 * id that Delete and Display read back, while the combo box text holds the name that Open, Save
 * and ActionCreate look up. When GetTrailBlazerTemplates is set, reads go to the license database,
 * only published templates are listed, and ActionCreate, Save, Delete and Rename throw.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Web;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_EmailTemplate : TrlDesk_Panel_Form
	{
		public ExtDesk_CheckBox		ctlDetails;
		public ExtDesk_CheckBox		ctlMyTemplatesOnly;
		public ExtDesk_ComboBox		ctlMessageName;
		public ExtDesk_ListView		ctlTemplateList;

		//
		//	public properties
		//

		public bool					AllowUpdate = true;
		/// <summary>
		/// Chooses the Create button and title in PrepareControls; it is checked before SaveAs, so
		/// it wins when both are set.
		/// </summary>
		public bool					CreateNewTemplate = false;
		public bool					FilterContent = false;
		public bool					AutoGenerateTextVersion = false;
		/// <summary>
		/// When set, template reads use context.global.sqldatabaseLicense, the list is limited to
		/// rows with PublishForClientUse true, the context menu offers only Display, and
		/// ActionCreate, Save, Delete and Rename throw ExtCore_Exception.
		/// </summary>
		public bool					GetTrailBlazerTemplates = false;
		/// <summary>
		/// Selects the Save button and title, makes double-click save instead of open, and leaves
		/// the Blank Document entry out of the list; PrepareControls then requires TemplateHtml to
		/// be set.
		/// </summary>
		public bool					SaveAs = false;
		/// <summary>
		/// With 2 the list also takes rows whose MessageType is 0.
		/// </summary>
		public int					DocumentType;					//	1 = SMS message; 2 = html email.
		public Margins				Margins;
		public string				Subject = "";
		/// <summary>
		/// Body stored by OnClickSave; its Length feeds BodyHtmlLength, so it must not be null in
		/// SaveAs mode, which PrepareControls enforces.
		/// </summary>
		public string				TemplateHtml;
		/// <summary>
		/// Optional plain-text body; OnClickSave stores an empty string when it is null.
		/// </summary>
		public string				TemplateText;
		/// <summary>
		/// Result handed back to the parent: set by OnClickOpen, OnClickSave or ActionCreate just
		/// before ReturnToParentForm(DialogResult.OK).
		/// </summary>
		public TrlCore_SqlTable_EmailTemplate	sqlemailtemplate;

		//
		//	constructors and destructors
		//

		public TrlDesk_Compact_EmailTemplate(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			this.WindowId = 51667;
			this.WindowPreferenceVersion = 1;

			return ;
		}

		//
		//	public methods
		//

		public override void	ActionCreate()
		{
			ExtCore_SqlConn		sqlconn = null;

			// Creating is refused outright while templates come from the license database.
			if (GetTrailBlazerTemplates)
				throw new ExtCore_Exception();

			if (ctlMessageName.Text == "")
			{
				MessageBox.Show("Please provide a template name.");
				return;
			}

			this.sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context, true);

			// ReadConditional returns 0 when a template of this DocumentType already has the typed
			// name; any other code means the name is free. For example, typing an existing name
			// returns 0 and the method stops before a transaction is opened.
			int		intRc =
				this.sqlemailtemplate.ReadConditional(null,		//	sqlconn
						this.DocumentType, ctlMessageName.Text);

			if (intRc == 0)
			{
				ExtDesk_Util.DisplayError("Template \"" + ctlMessageName.Text + "\" already exists.  Please select another name for saving this template or first delete the existing template (right-mouse-click to access delete command).");
				return;
			}

			TrlCore_SqlTable_EmailTemplateCopy	sqltemplatecopy =
				new TrlCore_SqlTable_EmailTemplateCopy(context);

			sqltemplatecopy.SelectAll();

			// The inserts and the update below share the sqlconn opened here; the audit code, id
			// and description are given at commit instead, because they use the template id read
			// after SqlInsert.
			this.sqlemailtemplate.BeginAuditTran(
					ref sqlconn, 0, 0, null);

			this.sqlemailtemplate.AutoGenerateTextVersion.Data = this.AutoGenerateTextVersion;
			this.sqlemailtemplate.MessageType.Data = this.DocumentType;
			this.sqlemailtemplate.DateCreated.Data = DateTime.Now;
			this.sqlemailtemplate.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
			this.sqlemailtemplate.FilterContent.Data = FilterContent;
			this.sqlemailtemplate.Name.Text = ctlMessageName.Text;

			// The insert must come before the copy row, which takes EmailTemplateId.Data from this
			// record.
			this.sqlemailtemplate.SqlInsert(sqlconn);

			// The template row and its copy row reference each other: the copy gets the template
			// id here and the template gets the copy id in the update below. No body fields are
			// set on this copy, unlike in OnClickSave.
			sqltemplatecopy.EmailTemplateId.Data = this.sqlemailtemplate.EmailTemplateId.Data;
			sqltemplatecopy.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
			sqltemplatecopy.EmailOperationId.Data = 51191;
			sqltemplatecopy.TimeCreated.Data = DateTime.Now;
			sqltemplatecopy.FilterContent.Data = this.FilterContent;

			sqltemplatecopy.SqlInsert(sqlconn);

			this.sqlemailtemplate.EmailTemplateCopyId.Data =
				sqltemplatecopy.EmailTemplateCopyId.Data;
			this.sqlemailtemplate.SqlUpdate(
					sqlconn, this.sqlemailtemplate.EmailTemplateId.Data);

			string	strDescription = "Created Template: " +
				this.sqlemailtemplate.GetDescription();

			// 11062 is the same audit code that OnClickSave and OnClickDelete pass.
			this.sqlemailtemplate.CommitAuditTran(
					ref sqlconn, 11062,
					this.sqlemailtemplate.EmailTemplateId.Data, strDescription);

			ReturnToParentForm(DialogResult.OK);

			return ;
		}

		/// <summary>
		/// Reads an embedded resource through TrlDesk_Resource.GetStream into a buffer sized from
		/// stream.Length and decodes it with ASCIIEncoding, under which any byte above 127 becomes
		/// '?'. OnClickOpen uses it for the built-in .htm templates.
		/// </summary>
		public string	GetAssemblyResource(string strName)
		{
			Stream		stream = TrlDesk_Resource.GetStream(context, strName);
			byte[]		buf = new byte [stream.Length];
			stream.Read(buf, 0, (int) stream.Length);
			ASCIIEncoding	encoding = new ASCIIEncoding();

			var	strContent = encoding.GetString(buf, 0, buf.Length);

			return strContent;
		}

		/// <summary>
		/// Rebuilds the template list from the database using the current filters.
		/// </summary>
		public void	LoadList()
		{
			this.ctlTemplateList.Items.Clear();
			PrepareControls_AddTemplateItems();

			return ;
		}

		/// <summary>
		/// Details view shows the Subject and Created columns and switches sorting to ascending;
		/// switching back to List keeps whatever sort order is current.
		/// </summary>
		public void	OnCheckChanged_Details(object sender, EventArgs evArgs)
		{
			if (this.ctlDetails.Checked)
			{
				this.ctlTemplateList.View = View.Details;
				this.ctlTemplateList.Sorting = SortOrder.Ascending;
			}
			else
				this.ctlTemplateList.View = View.List;

			return ;
		}

		/// <summary>
		/// Only wired up in internal marketing mode, where ctlMyTemplatesOnly exists. The list is
		/// hidden while it is cleared and refilled, and the refill reads the new Checked value.
		/// </summary>
		public void	OnCheckChanged_MyTemplatesOnly(object sender, EventArgs evArgs)
		{
			this.ctlTemplateList.Hide();
			this.ctlTemplateList.Items.Clear();
			PrepareControls_AddTemplateItems();
			this.ctlTemplateList.Show();

			return ;
		}

		/// <summary>
		/// Deletes the selected template only after it is found, its UseCount is 0 and the user
		/// confirms.
		/// </summary>
		public void	OnClickDelete(object sender, EventArgs evArgs)
		{
			if (GetTrailBlazerTemplates)
				throw new ExtCore_Exception();

			ListViewItem	listviewterm;
			listviewterm = this.ctlTemplateList.GetItem();
			if (listviewterm == null)
				return ;

			//
			//	find the template id of the selected item or abort
			//

			TrlCore_SqlTable_EmailTemplate	sqlemailtemplate =
				new TrlCore_SqlTable_EmailTemplate(context);

			sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.UseCount);

			// Tag was set to the template id by PrepareControls_AddTemplateItems_Detail.
			int	intTemplateId = (int) listviewterm.Tag;

			int	rc = sqlemailtemplate.SqlRead(null,		//	sqlconn
					intTemplateId);

			if (rc != 0)
			{
				ExtDesk_Util.DisplayError("Template " + intTemplateId.ToString() + " not found.");
				return ;
			}

			// A non-zero UseCount blocks deletion; a template with UseCount 1, for example, is
			// left untouched and only the error is shown.
			if (sqlemailtemplate.UseCount.Data != 0)
			{
				ExtDesk_Util.DisplayError("Unable to delete template \"" + listviewterm.Text + "\" -- it is in use as a template for one of the web form auto-responders.  See System Manager / Settings / Web Site Configuration.");
				return ;
			}

			//
			//	confirm the user's intent
			//

			DialogResult	dialogresult =
				ExtDesk_MessageBox.VerifyIntent(this,
						"Template \"" + listviewterm.Text + "\" will be deleted.  " +
						"Do you wish to proceed?");

			// Only Cancel aborts; any other result from VerifyIntent goes on to the delete.
			if (dialogresult == DialogResult.Cancel)
				return ;

			//
			//	apply the changes to the database
			//

			intTemplateId = (int) listviewterm.Tag;

			string	strDescription = "Delete Template: " + listviewterm.Text +
					" [" + intTemplateId.ToString() + "]";

			ExtCore_SqlConn	sqlconn = null;
			// Unlike the create path, the audit code, id and description are given when the
			// transaction begins, and CommitAuditTran takes only the connection.
			sqlemailtemplate.BeginAuditTran(
					ref sqlconn, 11062,
					intTemplateId, strDescription);

			// Copy rows are cleared only for non-SMS types. The template's EmailTemplateCopyId is
			// set to null and saved first, so no template row still points at a copy row when the
			// copies for this template are deleted just after.
			if (this.DocumentType != 1)	//	SMS message type
			{
				TrlCore_SqlTable_EmailTemplateCopy	sqltemplatecopy =
					new TrlCore_SqlTable_EmailTemplateCopy(context);

				sqlemailtemplate.EmailTemplateCopyId.NullValue = true;

				sqlemailtemplate.SqlUpdate(sqlconn, intTemplateId);

				sqltemplatecopy.AltWhere(sqltemplatecopy.EmailTemplateId,
						"=", intTemplateId);

				sqltemplatecopy.SqlDelete(sqlconn);

			}

			// The template row itself is removed last, after its copies.
			sqlemailtemplate.SqlDelete(sqlconn, intTemplateId);

			sqlemailtemplate.CommitAuditTran(ref sqlconn);

			// The item is removed from the list directly instead of reloading it.
			this.ctlTemplateList.Items.Remove(listviewterm);

			return ;
		}

		/// <summary>
		/// async void because it is an event handler; it reads only the id and BodyHtml columns and
		/// shows the HTML in a non-modal 800 by 600 browser window owned by formContainer.
		/// </summary>
		public async void	OnClickDisplay(object sender, EventArgs evArgs)
		{
			//
			//	find the template id of the selected item or abort
			//

			ListViewItem	ListViewItem = this.ctlTemplateList.GetItem();
			if (ListViewItem == null)
				return ;

			//
			//	read the html body of the selected template
			//

			TrlCore_SqlTable_EmailTemplate	sqlemailtemplateHtml =
				new TrlCore_SqlTable_EmailTemplate(context);

			// Display is the one context-menu action kept in license-database mode, so the read is
			// pointed at that database.
			if (GetTrailBlazerTemplates)
				sqlemailtemplateHtml.sqldatabase = context.global.sqldatabaseLicense;

			sqlemailtemplateHtml.SelectColumn(sqlemailtemplateHtml.EmailTemplateId);
			sqlemailtemplateHtml.SelectColumn(sqlemailtemplateHtml.BodyHtml);

			int	intTemplateId = (int) ListViewItem.Tag;

			// A non-zero code means there is no row with this id, for instance one deleted after
			// the list was loaded.
			int	rc = sqlemailtemplateHtml.SqlReadConditional(null,		//	sqlconn
					intTemplateId);

			if (rc != 0)
			{
				ExtDesk_Util.DisplayError("Template id " +
						intTemplateId.ToString() + " not found -- appears to have been deleted");
				return ;
			}

			ExtDesk_WebBrowserPanel		webbrowserpanel =
				new ExtDesk_WebBrowserPanel(context);
			webbrowserpanel.Size = new Size(800, 600);
			// PrepareAsync is awaited before the form is taken and before the HTML is loaded,
			// which is passed as a string rather than a URL; keep that order.
			await webbrowserpanel.PrepareAsync();

			ExtDesk_Form		form = webbrowserpanel.GetForm();

			form.MinimizeBox = false;
			form.MaximizeBox = true;
			form.FormBorderStyle = FormBorderStyle.Sizable;
			form.Owner = this.formContainer;
			form.ShowInTaskbar = false;

			form.Show();

			webbrowserpanel.ctlBrowser.NavigateToString(
						sqlemailtemplateHtml.BodyHtml.Text);

			return ;
		}

		public void	OnClickOpen(object sender, EventArgs evArgs)
		{
			if (ctlMessageName.Text == "")
			{
				MessageBox.Show("Please select an existing template or click Cancel.");
				return ;
			}

			this.sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context, true);

			// Built-in names are matched before the database, so a stored template with the same
			// name as one of these cases is never read here; typing 'Template Modern 001', for
			// example, always loads e_template_modern001.htm.
			switch (ctlMessageName.Text)
			{
				case "Blank Document":
					// Blank Document is the list entry added with id -4; it has no row and gets an
					// editable empty body.
					this.sqlemailtemplate.BodyHtml.Text = "<BODY contentEditable=true></BODY>";
					break;

				case "Template Contemporary 001":
					this.sqlemailtemplate.BodyHtml.Text = GetAssemblyResource("e_template_contemporary001.htm");
					break;

				case "Template Modern 001":
					this.sqlemailtemplate.BodyHtml.Text = GetAssemblyResource("e_template_modern001.htm");
					break;

				case "Template 3-Columns 001":
					this.sqlemailtemplate.BodyHtml.Text  = GetAssemblyResource("e_template_columns001_03.htm");
					break;

				case "Template Professional 001":
					this.sqlemailtemplate.BodyHtml.Text = GetAssemblyResource("e_template_professional001.htm");
					break;

				case "Template Professional 002":
					this.sqlemailtemplate.BodyHtml.Text = GetAssemblyResource("e_template_professional002.htm");
					break;

				case "Template Blue Clouds":
					this.sqlemailtemplate.BodyHtml.Text = GetAssemblyResource("e_template_blueclouds.htm");
					break;

				default:
					// The license database is used only for this one read; sqldatabase is reset to
					// null after a successful read so the returned record no longer points at it.
					if (GetTrailBlazerTemplates)
						sqlemailtemplate.sqldatabase = context.global.sqldatabaseLicense;

					int	rc = this.sqlemailtemplate.ReadConditional(null,	//	sqlconn
								this.DocumentType, ctlMessageName.Text);

					if (rc != 0)
					{
						MessageBox.Show("Template \"" + ctlMessageName.Text + "\" not found.");
						return ;
					}

					if (GetTrailBlazerTemplates)
						this.sqlemailtemplate.sqldatabase = null;

					break;
			}

			this.ReturnToParentForm(DialogResult.OK);

			return ;
		}

		/// <summary>
		/// Hands the selected item to the rename dialog, which is shown modally; FreeResources runs
		/// once the dialog closes.
		/// </summary>
		public void	OnClickRename(object sender, EventArgs evArgs)
		{
			if (GetTrailBlazerTemplates)
				throw new ExtCore_Exception();

			ListViewItem	listviewitem;
			listviewitem = this.ctlTemplateList.GetItem();

			if (listviewitem == null)
				return ;

			TrlDesk_Compact_EmailTemplate_Rename	panelRename =
				new TrlDesk_Compact_EmailTemplate_Rename(context, this);

			panelRename.ListViewItem = listviewitem;

			panelRename.LaunchAsModalDialog();
			panelRename.FreeResources();

			return ;
		}

		/// <summary>
		/// Stores TemplateHtml and TemplateText as a new template under the typed name and writes a
		/// copy row holding the same body, all in one audit transaction.
		/// </summary>
		public void	OnClickSave(object sender, EventArgs evArgs)
		{
			if (GetTrailBlazerTemplates)
				throw new ExtCore_Exception();

			// SMS documents are refused here as in PrepareControls.
			if (DocumentType == 1)
			{
				throw new ExtCore_Exception();
			}

			ExtCore_SqlConn	sqlconn = null;

			if (ctlMessageName.Text == "")
			{
				MessageBox.Show("Please provide a template name.");
				return ;
			}

			this.sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context, true);

			int		intRc = this.sqlemailtemplate.ReadConditional(null,		//	sqlconn
					this.DocumentType, ctlMessageName.Text);

			if (intRc == 0)
			{
				ExtDesk_Util.DisplayError("Template \"" +
						ctlMessageName.Text + "\" already exists.  " +
						"Please select another name for saving this template or " +
						"first delete the existing template " +
						"(right-mouse-click to access delete command).");
				return ;
			}

			//
			//	Update the template with the information supplied.
			//

			TrlCore_SqlTable_EmailTemplateCopy	sqltemplatecopy =
					new TrlCore_SqlTable_EmailTemplateCopy(context);

			sqltemplatecopy.SelectAll();

			this.sqlemailtemplate.BeginAuditTran(
					ref sqlconn, 0, 0, null);

			this.sqlemailtemplate.Subject.AssignIfDifferent(this.Subject);
			this.sqlemailtemplate.BodyHtml.Text = this.TemplateHtml;
			// Lengths are stored alongside the bodies; a 1200-character TemplateHtml gives
			// BodyHtmlLength 1200, and a null TemplateText gives an empty BodyText and
			// BodyTextLength 0.
			this.sqlemailtemplate.BodyHtmlLength.Data =
					this.TemplateHtml.Length;

			if (this.TemplateText == null)
				this.sqlemailtemplate.BodyText.Text = "";
			else
				this.sqlemailtemplate.BodyText.Text = this.TemplateText;

			this.sqlemailtemplate.BodyTextLength.Data =
					this.sqlemailtemplate.BodyText.Text.Length;
			this.sqlemailtemplate.AutoGenerateTextVersion.Data =
					this.AutoGenerateTextVersion;

			this.sqlemailtemplate.MessageType.AssignIfDifferent(
					this.DocumentType);
			this.sqlemailtemplate.DateCreated.AssignIfDifferent(
					DateTime.Now);
			this.sqlemailtemplate.CreateVoterId.AssignIfDifferent(
					context.global.LogonUserIdFromVoterTable);
			this.sqlemailtemplate.FilterContent.AssignIfDifferent(
					this.FilterContent);
			this.sqlemailtemplate.Name.Text = ctlMessageName.Text;

			this.sqlemailtemplate.SqlInsert(sqlconn);

			// The copy row mirrors the body and length fields of the template just inserted and
			// takes its new EmailTemplateId.
			sqltemplatecopy.BodyHtml.Text = this.sqlemailtemplate.BodyHtml.Text;
			sqltemplatecopy.BodyHtmlLength.Data =
					this.sqlemailtemplate.BodyHtmlLength.Data;
			sqltemplatecopy.BodyText.Text = this.sqlemailtemplate.BodyText.Text;
			sqltemplatecopy.BodyTextLength.Data =
					this.sqlemailtemplate.BodyTextLength.Data;
			sqltemplatecopy.EmailTemplateId.Data =
					this.sqlemailtemplate.EmailTemplateId.Data;
			sqltemplatecopy.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
			sqltemplatecopy.EmailOperationId.Data = 51191;
			sqltemplatecopy.TimeCreated.Data = DateTime.Now;
			sqltemplatecopy.FilterContent.Data = FilterContent;
			
			sqltemplatecopy.SqlInsert(sqlconn);

			// As in ActionCreate, the template is updated afterwards so that it points at its copy
			// row.
			this.sqlemailtemplate.EmailTemplateCopyId.Data =
					sqltemplatecopy.EmailTemplateCopyId.Data;
			this.sqlemailtemplate.SqlUpdate(
					sqlconn, this.sqlemailtemplate.EmailTemplateId.Data);

			string	strDescription = "Created Template: " +
					this.sqlemailtemplate.GetDescription();
			this.sqlemailtemplate.CommitAuditTran(
					ref sqlconn, 11062,
					this.sqlemailtemplate.EmailTemplateId.Data, strDescription);

			ReturnToParentForm(DialogResult.OK);

			return ;
		}

		/// <summary>
		/// Double-click saves in SaveAs mode and otherwise opens, including when CreateNewTemplate
		/// is set.
		/// </summary>
		public void OnDoubleClick(object sender, EventArgs evArgs)
		{
			if (this.SaveAs)
				OnClickSave(sender, evArgs);
			else
				OnClickOpen(sender, evArgs);

			return ;
		}

		/// <summary>
		/// Copies the selected item's name (SubItems[0] holds the item text) into the combo box,
		/// which is what Open, Save and ActionCreate read.
		/// </summary>
		public void	OnSelectedIndexChanged(object sender, EventArgs eventargs)
		{
			// The event also fires when the selection is cleared, leaving no selected items.
			if (this.ctlTemplateList.SelectedItems.Count == 0)
				return ;

			ListViewItem				ListViewItemSelected;
			ListViewItem.ListViewSubItem	ListViewSubItem;

			ListViewItemSelected = this.ctlTemplateList.SelectedItems[0];
			ListViewSubItem = ListViewItemSelected.SubItems[0];

			this.ctlMessageName.Text = ListViewSubItem.Text;

			if (SaveAs)
			{
				ListViewSubItem = ListViewItemSelected.SubItems[1];
			}
			return ;
		}

		protected override void PrepareControls(
				ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SupportsResizing = true;

			ImageList		ImageList;
			ImageList = new ImageList();

			// SMS templates are refused before any control is built.
			if (this.DocumentType == 1)		//	SMS message type
			{
				throw new ExtCore_Exception();
			}
			if (this.SaveAs)
			{
				// Save needs a body to store, so SaveAs without TemplateHtml fails here rather
				// than in OnClickSave.
				if (this.TemplateHtml == null)
				{
					throw new ExtCore_Exception("MessageRtf not set");
				}
			}

			// Title precedence: CreateNewTemplate, then SaveAs, then the insert (open) mode.
			if (CreateNewTemplate)
				base.Text = "Create New Template";
			else if (SaveAs)
				base.Text = "Save a copy as a template";
			else
				base.Text = "Insert Template";

			layout.OpenColumn();

			layout.intLabelWidth = 60;
			this.ctlMessageName = layout.CreateComboBox(
					"Name", 350, 255);
			// An editable drop-down with suggestions from its own items, so a user can type a new
			// name for Create or Save or pick an existing one;
			// PrepareControls_AddTemplateItems_Detail fills its items.
			this.ctlMessageName.DropDownStyle = ComboBoxStyle.DropDown;
			this.ctlMessageName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.ctlMessageName.AutoCompleteSource = AutoCompleteSource.ListItems;

			this.ctlMessageName.Sorted = true;
			layout.y += 5;
			this.ctlTemplateList = layout.CreateListView(500, 300);
			this.ctlTemplateList.AnchorAllSides();
			layout.NewLine();

			this.ctlDetails = layout.CreateCheckBox("Details", false);
			this.ctlDetails.AnchorBottomLeft();
			this.ctlDetails.RegisterCheckedChanged(new EventHandler(OnCheckChanged_Details));

			// ctlMyTemplatesOnly exists only in this mode; PrepareControls_AddTemplateItems checks
			// IsInternalMarketingMode before reading it, so the null control is never touched
			// outside this mode.
			if (context.global.IsInternalMarketingMode)
			{
				layout.x += 100;
				this.ctlMyTemplatesOnly = layout.CreateCheckBox(
						"[Internal] My Templates Only", 200);

				//
				//	The following IDs are for internal users who should
				//	see the My-Templates-Only checkbox default to checked.  These users
				//	manage numerous templates and it becomes a bit annoying to see them
				//	all:  NOTE - WILL NEED TO UPDATE THIS CHECK IF A NEW HIRE IS DIRECTED
				//	TO RESPOND TO FORM ASSISTANCE REQUESTS.
				//

				switch (context.global.UserId)
				{
					case 43697:
					case 47701:
					case 48883:
					case 50453:
						// Checked is set before the handler is registered below, so the default
						// does not trigger a reload; the first fill further down already applies
						// it.
						this.ctlMyTemplatesOnly.Checked = true;
						break;
				}

				this.ctlMyTemplatesOnly.AnchorBottomLeft();
				this.ctlMyTemplatesOnly.RegisterCheckedChanged(new EventHandler(OnCheckChanged_MyTemplatesOnly));
			}


			layout.NewLine();
			layout.CloseColumn();

			this.ctlTemplateList.FullRowSelect = true;
			this.ctlTemplateList.HideSelection = false;
			this.ctlTemplateList.AllowColumnReorder = true;
			this.ctlTemplateList.MultiSelect = false;

			this.ctlTemplateList.Name = "listviewTemplateSave";

			//
			//	[Set list attributes and data destination]
			//

			this.ctlTemplateList.TabIndex = 0;
			this.ctlTemplateList.View = View.List;
			this.ctlTemplateList.Scrollable = true;
			this.ctlTemplateList.GridLines = true;
			// Initial sort order; PrepareControls_AddTemplateItems switches to ascending for the
			// email open list.
			this.ctlTemplateList.Sorting = SortOrder.Descending;

			// The three columns match the item text plus the two subitems added per template:
			// subject and creation date.
			this.ctlTemplateList.AddHeader("Template Name", 250);
			this.ctlTemplateList.AddHeader("Subject", 150);
			this.ctlTemplateList.AddHeader("Created", 80);
			// Image order matters: PrepareControls_AddTemplateItems_Detail uses index 0 for type
			// 2, 1 for type 1 and 2 for any other type.
			ImageList.Images.Add(ExtDesk_Icon.html16);
			ImageList.Images.Add(ExtDesk_Icon.rtf16);
			ImageList.Images.Add(ExtDesk_Icon.template16);
			this.ctlTemplateList.SmallImageList = ImageList;

			// The fill runs after ctlMyTemplatesOnly and the list exist, because it reads both.
			PrepareControls_AddTemplateItems();
			this.ctlTemplateList.PrepareSorting();
			this.ctlTemplateList.RegisterDoubleClick(new EventHandler(OnDoubleClick));
			this.ctlTemplateList.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged));

			this.CreateControlButton_Cancel();

			// The accept button follows the same precedence as the title.
			if (CreateNewTemplate)
				AcceptButton = CreateControlButton("Create", new EventHandler(OnClickCreate));
			else if (SaveAs)
				AcceptButton = CreateControlButton("Save", new EventHandler(OnClickSave));
			else
				AcceptButton = CreateControlButton("Open", new EventHandler(OnClickOpen));

			PrepareControls_ContextMenu();
			return ;
		}


		/// <summary>
		/// Populate the control's list of available document templates (aka message templates).
		/// </summary>
		public void	PrepareControls_AddTemplateItems()
		{
			// A local table object is used, so the sqlemailtemplate field that carries the dialog
			// result is left as it is.
			TrlCore_SqlTable_EmailTemplate	sqlemailtemplate =
				new TrlCore_SqlTable_EmailTemplate(context);

			if (GetTrailBlazerTemplates)
				sqlemailtemplate.sqldatabase = context.global.sqldatabaseLicense;

			sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.Name);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.Subject);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.DateCreated);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.MessageType);
			sqlemailtemplate.SelectColumn(sqlemailtemplate.CreateVoterId);
			sqlemailtemplate.strOrder = "CL011063";
			sqlemailtemplate.AltWhere(sqlemailtemplate.MessageType, "=", DocumentType);

			// Email lists also show rows with MessageType 0, which get the generic template icon.
			if (DocumentType == 2)
			{
				sqlemailtemplate.AltWhereOr(sqlemailtemplate.MessageType, "=", 0);
			}

			if (GetTrailBlazerTemplates)
				sqlemailtemplate.WhereAnd(sqlemailtemplate.PublishForClientUse, "=", true);

			// Loads every matching row into dtable; GetData(count) then moves row count into the
			// column fields read below.
			sqlemailtemplate.SqlLoad(null);

			string	strDate;

			for (int count = 0; count < sqlemailtemplate.dtable.Rows.Count; count++)
			{
				sqlemailtemplate.GetData(count);

				//
				//	When My-Templates-Only is checked, the user is
				//	only interested in the templates that they created.
				//

				if (context.global.IsInternalMarketingMode
						&& this.ctlMyTemplatesOnly.Checked
						&& sqlemailtemplate.CreateVoterId.Data !=
								context.global.sqluserLogon.sqlvoter.ContactId.Data)
				{
					continue;
				}

				strDate = sqlemailtemplate.DateCreated.Text;
				PrepareControls_AddTemplateItems_Detail(
						sqlemailtemplate.MessageType.Data, sqlemailtemplate.Name.Text,
						sqlemailtemplate.Subject.Text, strDate,
						sqlemailtemplate.EmailTemplateId.Data);
			}

			if (DocumentType == 2)	//	email message type
			{
				if (!SaveAs)
				{
					//
					//	Add blank document [if not save-as mode]
					//

					this.ctlTemplateList.Sorting = SortOrder.Ascending;
					// Blank Document is left out when the My-Templates-Only filter is on or when
					// templates come from the license database.
					bool	blnBlankTemplate = true;

					//	When My-Templates-Only is checked, the user is
					//	only interested in the templates that they created.

					if (context.global.IsInternalMarketingMode)
					{
						if (this.ctlMyTemplatesOnly.Checked)
							blnBlankTemplate = false;
					}

					if (blnBlankTemplate)
					{
						if (GetTrailBlazerTemplates)
						{
							//
							//	Do nothing -- actions will be hidden.
							//
						}
						else
						{
							// -4 is the Tag for this row; OnClickOpen recognises it by name, not
							// by id.
							PrepareControls_AddTemplateItems_Detail(
									2, "Blank Document", "", "", -4);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one row and also adds its name to the combo box items, which feed the combo's
		/// autocomplete; the list is refreshed after each item.
		/// </summary>
		public void PrepareControls_AddTemplateItems_Detail(
				int intType, string strText, string strSubject,
				string strDate, int intId)
		{
			ListViewItem		lvi = new ListViewItem("");

			if (intType == 2)
				lvi.ImageIndex = 0;
			else if (intType == 1)
				lvi.ImageIndex = 1;
			else
				lvi.ImageIndex = 2;

			lvi.Text = strText;
			lvi.SubItems.Add(strSubject);
			lvi.SubItems.Add(strDate);
			// Tag holds the id that OnClickDelete and OnClickDisplay cast back to int.
			lvi.Tag = intId;
			this.ctlTemplateList.Items.Add(lvi);
			this.ctlTemplateList.Refresh();
			this.ctlMessageName.Add(strText);

			return ;
		}

		public void PrepareControls_ContextMenu()
		{
			ExtDesk_ContextMenuStrip		menu =
					new ExtDesk_ContextMenuStrip(context);
			ImageList						ImageList = new ImageList();

			ctlTemplateList.SetContextMenuStrip(menu);

			// Image order lines up with the first argument of the CreateMenuItem calls below: 0
			// for Delete, 1 for Rename, 2 for Display.
			ImageList.Images.Add(ExtDesk_Icon.delete_x16);
			ImageList.Images.Add(ExtDesk_Icon.mail_folder16);
			ImageList.Images.Add(ExtDesk_Icon.views16);
			menu.ImageList = ImageList;

			//
			//	[add menu item to display the template]
			//

			menu.CreateMenuItem(2, "Display", null, new EventHandler(OnClickDisplay));

			// In license-database mode only Display is offered, matching the handlers that throw
			// in that mode.
			if (GetTrailBlazerTemplates)
			{
				return ;
			}

			//
			//	[add a divider]
			//

			menu.CreateDivider();

			menu.CreateMenuItem(0, "Delete", null, new EventHandler(OnClickDelete));
			menu.CreateMenuItem(1, "Rename...", null, new EventHandler(OnClickRename));

			return ;
		}

		//
		//	public virtual methods
		//
		public override void	VerifyParameters()
		{
			// No parameters are checked here; PrepareControls does the DocumentType and
			// TemplateHtml checks.
			return ;
		}
	}
}
