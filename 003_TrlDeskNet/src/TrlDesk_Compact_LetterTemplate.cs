using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Dialog for choosing a stored letter (rtf) template to open, or naming one to save. The rtf
	/// is kept in the template's BodyHtml field with the page margins, as TrlDesk_Card_Letter reads
	/// it back. Written like TrlDesk_Compact_EmailTemplate.
	/// </summary>
	public class TrlDesk_Compact_LetterTemplate : TrlDesk_Panel_Form
	{
		public ExtDesk_ComboBox		ctlMessageName;
		public ExtDesk_ListView		ctlTemplateList;

		public bool					SaveAs = false;
		public int					DocumentType;					//	1 = rtf letter
		public Margins				Margins;
		public string				TemplateRtf;
		public TrlCore_SqlTable_EmailTemplate	sqlemailtemplate;

		public TrlDesk_Compact_LetterTemplate(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			this.WindowId = (int)TrlCore_Enum_CompactWin.LetterTemplate;
			this.WindowPreferenceVersion = 1;
		}

		public void	OnClickOpen(object sender, EventArgs evArgs)
		{
			if (ctlMessageName.Text == "")
			{
				MessageBox.Show("Please select an existing template or click Cancel.");
				return ;
			}

			this.sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context, true);

			int	rc = this.sqlemailtemplate.ReadConditional(null, this.DocumentType, ctlMessageName.Text);
			if (rc != 0)
			{
				MessageBox.Show("Template \"" + ctlMessageName.Text + "\" not found.");
				return ;
			}

			this.ReturnToParentForm(DialogResult.OK);
		}

		public void	OnClickSave(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn	sqlconn = null;

			if (ctlMessageName.Text == "")
			{
				MessageBox.Show("Please provide a template name.");
				return ;
			}

			this.sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context, true);

			// A result of 0 means the name is taken, so the save never overwrites a template.
			int		intRc = this.sqlemailtemplate.ReadConditional(null, this.DocumentType, ctlMessageName.Text);
			if (intRc == 0)
			{
				ExtDesk_Util.DisplayError("Template \"" + ctlMessageName.Text + "\" already exists.  Please select another name for saving this template.");
				return ;
			}

			this.sqlemailtemplate.BeginAuditTran(ref sqlconn, 0, 0, null);

			this.sqlemailtemplate.BodyHtml.Text = this.TemplateRtf;
			this.sqlemailtemplate.BodyHtmlLength.Data = this.TemplateRtf.Length;
			this.sqlemailtemplate.BodyText.Text = "";
			this.sqlemailtemplate.BodyTextLength.Data = 0;
			if (this.Margins != null)
			{
				this.sqlemailtemplate.MarginLeft.Data = this.Margins.Left;
				this.sqlemailtemplate.MarginRight.Data = this.Margins.Right;
				this.sqlemailtemplate.MarginTop.Data = this.Margins.Top;
				this.sqlemailtemplate.MarginBottom.Data = this.Margins.Bottom;
			}
			this.sqlemailtemplate.MessageType.Data = this.DocumentType;
			this.sqlemailtemplate.DateCreated.Data = DateTime.Now;
			this.sqlemailtemplate.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
			this.sqlemailtemplate.Name.Text = ctlMessageName.Text;

			this.sqlemailtemplate.SqlInsert(sqlconn);

			string	strDescription = "Created Template: " + this.sqlemailtemplate.GetDescription();
			this.sqlemailtemplate.CommitAuditTran(ref sqlconn, 11062, this.sqlemailtemplate.EmailTemplateId.Data, strDescription);

			ReturnToParentForm(DialogResult.OK);
		}

		public void OnDoubleClick(object sender, EventArgs evArgs)
		{
			if (this.SaveAs)
				OnClickSave(sender, evArgs);
			else
				OnClickOpen(sender, evArgs);
		}

		public void	OnSelectedIndexChanged(object sender, EventArgs eventargs)
		{
			if (this.ctlTemplateList.SelectedItems.Count == 0)
				return ;

			this.ctlMessageName.Text = this.ctlTemplateList.SelectedItems[0].SubItems[0].Text;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SupportsResizing = true;

			if (this.SaveAs && this.TemplateRtf == null)
				throw new ExtCore_Exception("TemplateRtf not set");

			if (SaveAs)
				base.Text = "Save as a letter template";
			else
				base.Text = "Open letter template";

			layout.OpenColumn();

			layout.intLabelWidth = 60;
			this.ctlMessageName = layout.CreateComboBox("Name", 350, 255);
			this.ctlMessageName.DropDownStyle = ComboBoxStyle.DropDown;
			this.ctlMessageName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.ctlMessageName.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.ctlMessageName.Sorted = true;
			layout.y += 5;
			this.ctlTemplateList = layout.CreateListView(500, 300);
			this.ctlTemplateList.AnchorAllSides();
			layout.NewLine();
			layout.CloseColumn();

			this.ctlTemplateList.FullRowSelect = true;
			this.ctlTemplateList.HideSelection = false;
			this.ctlTemplateList.MultiSelect = false;
			this.ctlTemplateList.View = View.Details;
			this.ctlTemplateList.Scrollable = true;
			this.ctlTemplateList.GridLines = true;
			this.ctlTemplateList.Sorting = SortOrder.Ascending;

			this.ctlTemplateList.AddHeader("Template Name", 250);
			this.ctlTemplateList.AddHeader("Created", 120);

			PrepareControls_AddTemplateItems();
			this.ctlTemplateList.PrepareSorting();
			this.ctlTemplateList.RegisterDoubleClick(new EventHandler(OnDoubleClick));
			this.ctlTemplateList.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged));

			this.CreateControlButton_Cancel();

			if (SaveAs)
				AcceptButton = CreateControlButton("Save", new EventHandler(OnClickSave));
			else
				AcceptButton = CreateControlButton("Open", new EventHandler(OnClickOpen));
		}

		/// <summary>
		/// Lists the stored templates of this document type, and offers their names in the name box.
		/// </summary>
		public void	PrepareControls_AddTemplateItems()
		{
			TrlCore_SqlTable_EmailTemplate	sqltemplate = new TrlCore_SqlTable_EmailTemplate(context);

			sqltemplate.SelectColumn(sqltemplate.EmailTemplateId);
			sqltemplate.SelectColumn(sqltemplate.Name);
			sqltemplate.SelectColumn(sqltemplate.DateCreated);
			sqltemplate.strOrder = "CL011063";
			sqltemplate.AltWhere(sqltemplate.MessageType, "=", DocumentType);
			sqltemplate.SqlLoad(null);

			for (int count = 0; count < sqltemplate.dtable.Rows.Count; count++)
			{
				sqltemplate.GetData(count);

				ListViewItem	lvi = new ListViewItem(sqltemplate.Name.Text);
				lvi.SubItems.Add(sqltemplate.DateCreated.Text);
				lvi.Tag = sqltemplate.EmailTemplateId.Data;
				this.ctlTemplateList.Items.Add(lvi);
				this.ctlMessageName.Add(sqltemplate.Name.Text);
			}
		}

		public override void	VerifyParameters()
		{
		}
	}
}
