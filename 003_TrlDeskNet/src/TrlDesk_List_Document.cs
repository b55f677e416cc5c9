using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the stored documents with their category, size and use count.
	/// </summary>
	public class TrlDesk_List_Document : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_Document sqldocument { get; set; }

		public TrlDesk_List_Document(TrlCore_Context context) : base(context)
		{
			ShowSummary_All = true;
			ShowNewButton = false;
			AllowExport = context.global.AllowExport;
			sqldocument = new TrlCore_SqlTable_Document(context);
			sqldocument.Join_DocumentCategory();
			this.sqltable = sqldocument;
			TreeNodeImage = ExtDesk_Icon.image16;
			LoadDataGridAtStartup = false;
			LaunchTitle = "Document List";
			LaunchProgressMessage = "Preparing document list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List form = new TrlDesk_List_Document(context);
			form.formCreator = (ExtDesk_Form)sender;
			form.LaunchAsMDIForm(true, null);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Documents");
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateTextBoxColumn(sqldocument.DocumentId, "Document ID", 50);
			CreateTextBoxColumn(sqldocument.Name, "Document Name", 300);
			CreateTextBoxColumn(sqldocument.Title, "Title", 150);
			CreateTextBoxColumn(sqldocument.sqldocumentcategory.Description, "Document Category", 100);
			CreateTextBoxColumn(sqldocument.DocumentType, "Type", 60);
			CreateTextBoxColumn_Date(sqldocument.DateCreatedUTC, "Date Created");
			CreateTextBoxColumn_Date(sqldocument.DateImportedUTC, "Date Imported");
			CreateTextBoxColumn_Date(sqldocument.DateLastAccessedUTC, "Date Last Accessed");
			CreateTextBoxColumn_Format0(sqldocument.DocumentSize, "Size", 80);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format0(sqldocument.UseCount, "Use Count", 60);
			CreateCheckBoxColumn(sqldocument.PublishOnWeb, "Publish on Web", 50);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqldocument.Include);
			SelectColumn(sqldocument.DocumentId);
			SelectColumn(sqldocument.DocumentCategoryId);
			SelectColumn(sqldocument.Name);
			SelectColumn(sqldocument.Title);
			SelectColumn(sqldocument.DocumentType);
			SelectColumn(sqldocument.DateCreatedUTC);
			SelectColumn(sqldocument.DateImportedUTC);
			SelectColumn(sqldocument.DateLastAccessedUTC);
			SelectColumn(sqldocument.DocumentSize);
			SelectColumn(sqldocument.UseCount);
			SelectColumn(sqldocument.PublishOnWeb);
			SelectColumn(sqldocument.sqldocumentcategory.DocumentCategoryId);
			SelectColumn(sqldocument.sqldocumentcategory.Description);
		}
	}
}
