using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
namespace TrlDeskNet
{
	public	class TrlDesk_DataGridUnit_WebPageVariant : TrlDesk_DataGridUnit
	{
		public int WebPageId;

		public TrlCore.TrlCore_SqlTable_WebPageVariant sqlwebpagevariant;
		public TrlDesk_DataGridUnit_WebPageVariant(	TrlCore_Context	context) :
			base(context) 
		{
			AllowExport					= context.global.AllowExport;
			ShowNewButton				= true;
			ShowToolStrip				= true;
			ShowRefreshButton			= true;
			ShowSortFilterFormatButtons	= true;
			ShowIncludeColumn			= true;
			AllowFormatSave				= true;
			AllowFormatDefault			= true;
			ShowSummary					= true;
			MultiSelect					= true;
			PrepareBase();
		}

		//--------------------------------------------------------------
		//... TrlDesk_DataGridUnit implementation
		public override void ActionNew()
		{
			TrlDesk_Card_WebPageVariant frmcc_WebPageVariant = 
				new TrlDesk_Card_WebPageVariant(context, panelformOwner);
			frmcc_WebPageVariant.RecordID		= 0;
			frmcc_WebPageVariant.WebPageId	= WebPageId;
			frmcc_WebPageVariant.LaunchAsMDIForm(null);
		}
		//--------------------------------------------------------------
		public override void ActionRefresh()
		{
			if (WebPageId == 0)
				return;
			sqlwebpagevariant.SqlClear();
			sqlwebpagevariant.VerifyColumnsInSyncWithDescriptors();
			sqlwebpagevariant.SelectRebuild();
			sqlwebpagevariant.VerifyColumnsInSyncWithDescriptors();
			TrlDesk_Compact_LoadWebPageVariants frm = new TrlDesk_Compact_LoadWebPageVariants(context, this);
			frm.WebPageId			= WebPageId;
			frm.sqlwebpagevariant	= sqlwebpagevariant;
			frm.LaunchAsModalDialog();
			frm.FreeResources();
			SetAutoSizeRowsAsAppropriate();
			PrepareSummaryGrid_Refresh();
			SetTitle();
		}
		//-----------------------------------------------
		public void Prepare()
		{
			Prepare_CreateTable();
			Prepare_Format( sqlwebpagevariant);
			datatable	= sqlwebpagevariant.dtable;
			SetCaptionText("Web Page Variants");
			PrepareHandlers();
		}
		//-----------------------------------------------
		public override ExtCore_SqlTable Prepare_CreateTable()
		{
			if(sqlwebpagevariant != null)
				throw new ExtCore_Exception("redundant Prepare Table request","C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_WebPageVariant.CS","Prepare_CreateTable",85);
			sqlwebpagevariant	= new TrlCore.TrlCore_SqlTable_WebPageVariant(context);
			sqlwebpagevariant.SetOwner(panelformOwner);
			return(sqlwebpagevariant);
		}
		//---------------------------------------------------------------------------------------------------------------
		public override void Prepare_SystemFormat()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqlwebpagevariant.WebPageVariantId,"ID",50);
			CreateLinkColumn(sqlwebpagevariant.VariantName,"Variant Name",250);
		}
		//--------------------------------------------------------------------
		public override void Prepare_SystemSelect()
		{
			sqlwebpagevariant.SelectColumn(sqlwebpagevariant.Include);
			sqlwebpagevariant.SelectColumn(sqlwebpagevariant.WebPageId);
			sqlwebpagevariant.SelectColumn(sqlwebpagevariant.WebPageVariantId);
			sqlwebpagevariant.SelectColumn(sqlwebpagevariant.VariantName);
		}
		public void SetTitle()
		{
			SetCaptionText("Web Page Variants ["+sqlwebpagevariant.dataview.Count+" records found]");
		}
	}
}
