namespace TrlDeskNet
{
    using System;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    using Microsoft.Web.WebView2.WinForms;

    /// <summary>
    /// Used by the class, <see cref="TrlDesk_Form_WebPageVariant_Edit"/>, and its descendants to edit the data for web page variants.
    /// </summary>
    public partial class TrlDesk_Card_WebPageVariant : TrlDesk_Panel_Card
    {
        /// <summary>
        /// The owning page's id. Insert_Before writes it into new rows, Validate scopes name
        /// uniqueness to it, and OnClick_Activate updates that page.
        /// </summary>
        public int							WebPageId;
        public ExtDesk_TabPage				TabpageEditor;
        public ExtDesk_TextBox				ctlVariantName;
        public ExtDesk_WebBrowserEditor		ctlWebBrowserEditor;
        public TrlCore_SqlTable_WebPageVariant		sqlwebpagevariant;

        /// <summary>
        /// The class constructor initializes the card, and sets up all of the page standards.
        /// </summary>
        public TrlDesk_Card_WebPageVariant(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            sqlwebpagevariant			= new TrlCore_SqlTable_WebPageVariant(context);

            WindowId					= 53688;
            WindowPreferenceVersion		= 1;
            IncludeTabControl			= true;
            ShowSaveButton				= true;
            ShowDeleteButton			= true;

            sqltable			= sqlwebpagevariant;

            TreeNodeImage		= ExtDesk_Icon.html16;
        }

        /// <summary>
        /// The method updates the database based on the information entered or modified.
        /// </summary>
        public override async void ActionApply()
        {
            string	strHtml;

            // The editor's HTML must be fetched before StandardApply, or edits made in the editor
            // are not saved.
            strHtml	= await ctlWebBrowserEditor.GetHtmlAsync();
            // The value is only assigned when the text differs from the stored HTML.
            sqlwebpagevariant.Html.AssignIfDifferent(strHtml);

            StandardApply();
        }

        /// <summary>
        /// The method sets a flag to indicate the CKEditor is ready for input.
        /// </summary>
        public override void ActionCKEditorReady()
        {
            ctlWebBrowserEditor.CKEditorReady	= true;
        }

        /// <summary>
        /// The method deletes the data from the database.
        /// </summary>
        public override void ActionDelete()
        {
            StandardDelete();
        }

        /// <summary>
        /// The method is used to invoke the HTML editor extension, Image Manager.
        /// </summary>
        public override async Task<int> ActionImageEdit()
        {
            TrlDesk_Compact_HtmlEdit_Image	objCompactImage	= null;

            try
            {
                // Errors while building or showing the image dialog are reported through
                // ProcessException, not rethrown, and the method still returns 0.
                objCompactImage		= new TrlDesk_Compact_HtmlEdit_Image(context, this);
                objCompactImage.Webbrowsereditor	= ctlWebBrowserEditor;
                
                await objCompactImage.PrepareAsync();
                objCompactImage.LaunchAsModalDialog();
            }
            catch (Exception exception)
            {
                ExtCore_Util.ProcessException(context, exception);
            }

            objCompactImage.FreeResources();
            return 0;
        }

        /// <summary>
        /// The WebpagevariantId is required before the record can be inserted into the table.  This method preps the record before it is inserted into the table. 
        /// </summary>
        /// <param name="sqlconn"></param>
        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            //	Insert the webpageid before inserting
            sqlwebpagevariant.WebPageId.Data	= WebPageId;
        }

        ///<summary>
        ///The method activates the web page variant displayed on this card
        ///</summary>
        public void OnClick_Activate(object objSender, EventArgs eventargs)
        {
            TrlCore_SqlTable_WebPage	sqlwebpage;
            ExtCore_SqlConn				sqlconn;

            // BeginAuditTran receives the connection by reference. The same connection is used for
            // the update and then the commit.
            sqlconn		= null;
            sqlwebpage	= new TrlCore_SqlTable_WebPage(context);
            // Only the id and the active variant column are selected, so the update changes only
            // which variant the page points to.
            sqlwebpage.SelectColumn(sqlwebpage.WebPageId);
            sqlwebpage.SelectColumn(sqlwebpage.WebPageVariantId);
            sqlwebpage.BeginAuditTran(ref sqlconn, sqlwebpage.TableId, WebPageId, "Activate Web Page Variant");
            sqlwebpage.WebPageVariantId.Data	= sqlwebpagevariant.WebPageVariantId.Data;
            sqlwebpage.SqlUpdate(sqlconn, WebPageId);
            sqlwebpage.CommitAuditTran(ref sqlconn);

            ExtCore_Util.DisplayResult(context, "Web page variant activated.");
        }

        private void OnInvalidated(object sender, InvalidateEventArgs invalidateeventargs)
        {
        }

        /// <summary>
        /// The method prepares the web page variant edit controls.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity	= ActionActivity;

            layout.OpenColumn();
            ctlVariantName	= layout.CreateTextBox("Variant Name", 300, sqlwebpagevariant.VariantName, true, 0, 0);
            layout.CloseColumn();

            CreatePage_Editor();

            IndicateUpdateOccurred();
        }

        /// <summary>
        /// The method creates a second toolstrip dedicated to functions that are specific to the database table type.
        /// </summary>
        /// <param name="toolstrip"></param>
        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
            toolstrip.AddButton("Activate", "Make this web page varaiant the active one.", null, OnClick_Activate);
        }

        /// <summary>
        /// The method creates the editor tab page.
        /// </summary>
        public void CreatePage_Editor()
        {
            TabpageEditor	= CreateTabPage("Editor");
            // The build step is async because the editor's WebView2 must finish initializing
            // before it can be used.
            TabpageEditor.RegisterAsyncBuildPage(CreatePage_Editor_BuildPage);
        }

        /// <summary>
        /// The method creates the html editor within the Editor Tab Page.
        /// </summary>
        /// <param name="tabpage"></param>
        public async Task<int> CreatePage_Editor_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout	layout;
            ExtDesk_Panel	panelWeb;
            ExtDesk_Layout	layoutWebPanel;

            //	Create an instance of the HTML editor.
            layout   = tabpage.OpenLayout();
            panelWeb = layout.CreatePanel(760, 445);
            panelWeb.Dock = DockStyle.Fill;
            panelWeb.BorderStyle = BorderStyle.Fixed3D;

            layoutWebPanel      = panelWeb.OpenLayout();
            ctlWebBrowserEditor = new ExtDesk_WebBrowserEditor(context);
            // CoreWebView2 stays null until initialization completes, and it is used below.
            await ctlWebBrowserEditor.InitializeAsync();
            ctlWebBrowserEditor.Top = 100;
            ctlWebBrowserEditor.Dock = DockStyle.Fill;
            ctlWebBrowserEditor.PanelformOwner = this;
            layoutWebPanel.AddControl(ctlWebBrowserEditor);

            // Page script reaches this card under the name "trailblazer_webpagevariant". Renaming
            // it breaks script calls into the card.
            ctlWebBrowserEditor.CoreWebView2.AddHostObjectToScript("trailblazer_webpagevariant", this);

            // The editor must be loaded before data is pushed into it.
            await ctlWebBrowserEditor.GetCKEditorAsync(false);

            tabpage.CloseLayout();

            // A new variant has no stored HTML to load, so the editor starts empty.
            if (!CreateNewFlag)
                await ctlWebBrowserEditor.CKEditor_Editor_SetDataAsync(sqlwebpagevariant.Html.Text);

            return 0;
        }

        /// <summary>
        /// The method reads the data from the database.
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        public override int Read(int intId)
        {
            int	intResult;

            sqlwebpagevariant.SelectColumn(sqlwebpagevariant.WebPageVariantId);
            sqlwebpagevariant.SelectColumn(sqlwebpagevariant.WebPageId);
            sqlwebpagevariant.SelectColumn(sqlwebpagevariant.VariantName);
            sqlwebpagevariant.SelectColumn(sqlwebpagevariant.Html);
            // The data table is created before the early return, so a new variant (intId 0) also
            // has a table for its controls.
            sqlwebpagevariant.CreateDataTable();

            //	Pass a '0' when creating a new record.
            if (intId == 0)
                return 0;

            //	Perform the database reads as a unit.
            SqlGroupOpen();

            //	Retrieve the data for the web page variant.
            ExtCore_SqlParm	objSqlParm;
            objSqlParm			= SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlwebpagevariant, sqlwebpagevariant.SelectID_New(objSqlParm));

            //	The database reads done as a unit are now completed.
            SqlGroupClose();

            //	Indicate the id of the retrieved record.
            sqlwebpagevariant.RecordID		= sqlwebpagevariant.WebPageVariantId.Data;
            intResult			= 0;

            //	On error...
            if (sqlwebpagevariant.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Web Page Variant " + intId.ToString() + " not found.");
                intResult	= 1;
            }

            return intResult;
        }

        private void TimerTick(object sender, EventArgs eventargs)
        {
        }

        /// <summary>
        /// The method is used to apply validation logic before updating the database.
        /// </summary>
        /// <returns></returns>
        public override int Validate()
        {
            int							intResult;
            // This local hides the field. this.sqlwebpagevariant still holds the name as it was
            // read, for the comparison below.
            TrlCore_SqlTable_WebPageVariant		sqlwebpagevariant;

            sqlwebpagevariant	= new TrlCore_SqlTable_WebPageVariant(context);
            sqlwebpagevariant.SelectColumn(sqlwebpagevariant.WebPageVariantId);

            //	Validate a new record.
            if (ctlVariantName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter a variant name.");
                return 1;
            }
            else if (CreateNewFlag  ||  (ctlVariantName.Modified  &&  ctlVariantName.Text.ToLower() != this.sqlwebpagevariant.VariantName.Text.ToLower()))		//	For new records, or modified lookup values, check for uniqueness.
            {
                // Names only have to be unique within one web page. Different pages may use the
                // same variant name.
                sqlwebpagevariant.AltWhere(sqlwebpagevariant.WebPageId, "=", WebPageId);
                sqlwebpagevariant.AltWhereAnd(sqlwebpagevariant.VariantName, "=", ctlVariantName.Text);

                intResult	= sqlwebpagevariant.SqlReadConditional();

                //	Inform the user that the value must be unique.
                if (intResult == 0)
                {
                    ExtDesk_Util.DisplayError(this, "Variant name \"" + ctlVariantName.Text + "\" already exists.");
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
