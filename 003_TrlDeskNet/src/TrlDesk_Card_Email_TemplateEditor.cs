/*
 * Edits an HTML e-mail template in an embedded web browser editor panel, with a header panel for
 * date, creator, name, subject, file import and merge-field insertion. Read loads a template by id
 * into the template table object, PrepareControls builds the editor and header, and
 * Prepare_SetDocument pushes the stored HTML into the browser. Content can come from a file on
 * disk, from another saved template picked in a modal dialog, or from typing, and merge words are
 * typed in by simulated keystrokes. The card's own save buttons are turned off, so saving goes
 * through a save-as dialog that receives the editor's current body HTML.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Email_TemplateEditor : TrlDesk_Panel_Card
    {
        private ExtDesk_ComboBox ctlMergewords;
        private ExtDesk_Panel ctlPanelHeader;
        public ExtDesk_RichTextBox ctlMessageText;
        public ExtDesk_TextBox ctlCreateUser;
        public ExtDesk_TextBox ctlDateCreated;
        public ExtDesk_TextBox ctlSubject;
        private ExtDesk_ToolStrip ctlToolStrip0;
        private ExtDesk_ToolStrip ctlToolStrip1;
        public ExtDesk_WebBrowserPanel ctlWebbrowserPanel;
        private ExtDesk_Button ctlImport;
        public TrlCore_SqlTable_EmailTemplate sqlmessagetemplate;
        /// <summary>
        /// Read once while the header is built; set it to false before PrepareControls runs to show
        /// the merge-field list disabled.
        /// </summary>
        public bool MergeWordsAllowed = true;

        public TrlDesk_Card_Email_TemplateEditor(TrlCore_Context context,ExtDesk_Form formCreator) : base(context,formCreator)
        {
            ctlWebbrowserPanel = new ExtDesk_WebBrowserPanel(context);
            sqlmessagetemplate = new TrlCore_SqlTable_EmailTemplate(context);

            base.WindowId = 52020;
            base.WindowPreferenceVersion = 1;
            base.IncludeTabControl = false;
            base.ShowSaveButton = false;
            base.ShowCancelButton = true;
            base.ShowSaveAndCloseButton = false;
            base.EnableMenuFile = true;
            base.sqltable = sqlmessagetemplate;
        }

        /** Copies the subject and the web browser editor content into the template record.
         */
        public async Task<int> ActionSaveTemplate()
        {
            sqlmessagetemplate.Subject.Text = ctlSubject.Text;
            sqlmessagetemplate.BodyText.Text = ctlWebbrowserPanel.ctlText.Text;
            // The body HTML is read asynchronously from the browser, and a null result becomes an
            // empty editable body so BodyHtml is never set to null; the method always returns 0.
            string strText = await ctlWebbrowserPanel.ctlBrowserEditor.GetBodyInnerHtmlAsync();
            if (strText == null) strText = "<BODY contentEditable=true></BODY>";
            sqlmessagetemplate.BodyHtml.Text = strText;
            return 0;
        }

        public void AddMapLinks(string strName,string strKeyword,int intId)
        {}

        public void CreateMergeTable()
        {
        }

        public void OnClick_OpenFileTemplate(object sender,EventArgs eventargs)
        {
            OpenFileDialog fileopen = new OpenFileDialog();
            fileopen.Filter = "Web Pages (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
            fileopen.FilterIndex = 0;
            fileopen.RestoreDirectory = true;

            DialogResult MyDialogResult = fileopen.ShowDialog();
            if (MyDialogResult != DialogResult.OK) return;
            ctlMessageText.Text = "";

            System.IO.Stream fileStream = new System.IO.FileStream(fileopen.FileName,System.IO.FileMode.Open);
            System.IO.FileInfo fileinfo = new System.IO.FileInfo(fileopen.FileName);

            // The extension is upper-cased so .rtf and .RTF match alike. RTF files are loaded as
            // rich text, so the source box holds only their plain text, which is then navigated
            // to. Any other file, .htm and .html included, is loaded as plain text, so its markup
            // reaches the browser unchanged.
            string strExtension = fileinfo.Extension.ToUpper();

            if (strExtension.Equals(".RTF"))
            {
                ctlWebbrowserPanel.ctlHTMLSource.LoadFile(fileStream,RichTextBoxStreamType.RichText);
                ctlWebbrowserPanel.ctlBrowserEditor.NavigateToString(ctlWebbrowserPanel.ctlHTMLSource.Text);
            }
            else
            {
                ctlWebbrowserPanel.ctlHTMLSource.LoadFile(fileStream,RichTextBoxStreamType.PlainText);
                ctlWebbrowserPanel.ctlBrowserEditor.NavigateToString(ctlWebbrowserPanel.ctlHTMLSource.Text);
            }

            fileStream.Close();
        }

        public void OnClick_OpenTemplate(object sender,EventArgs evArgs)
        {
            TrlDesk_Compact_EmailTemplate compactemailtemplateopen = new TrlDesk_Compact_EmailTemplate(context,this);
            compactemailtemplateopen.formCreator = base.formContainer;

            compactemailtemplateopen.DocumentType = 2;// 2 = HTML

            compactemailtemplateopen.LaunchAsModalDialog();

            TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
            try
            {
                // The picked template is captured inside the try, so FreeResources runs whether
                // the dialog was cancelled or confirmed; its BodyHtml then replaces the editor
                // content.
                if (compactemailtemplateopen.DialogResult == DialogResult.Cancel) return;
                sqlemailtemplate = compactemailtemplateopen.sqlemailtemplate;
            }
            finally
            {
                compactemailtemplateopen.FreeResources();
            }

            bool blnReturn = Push_MailDocument(sqlemailtemplate.BodyHtml.Text);
            if (!blnReturn) { }
        }

        private void OnClick_SaveTemplate(object sender,EventArgs evArgs)
        {
            SaveTemplate();
        }

        public void OnClickAddWord(object sender,EventArgs evArgs)
        {
            // GetId returns the MergeWords index the entry was added with. SendKeys types into
            // whichever control has focus after Focus, and it treats characters such as + ^ % ~
            // and braces as key codes rather than as text.
            string strMergeWord = context.global.MergeWords[ctlMergewords.GetId()];
            ctlMessageText.Focus();
            SendKeys.Send(strMergeWord);
        }

        public void Prepare_SetDocument()
        {
            // Needs the record loaded by Read and the browser panel prepared, since it reads
            // BodyHtml and navigates the editor.
            Push_MailDocument(sqlmessagetemplate.BodyHtml.Text);
        }

        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
        {
            base.Text = "Template Editor";
            // Set the web browser to editor mode.
            ctlWebbrowserPanel.IsEditor = true;
            // Create the panel for editing and toolstrips.
            ctlWebbrowserPanel.Prepare();
            // Grab the editor panels toolstrips.
            ctlToolStrip0 = ctlWebbrowserPanel.ctlToolStrip0;
            ctlToolStrip1 = ctlWebbrowserPanel.ctlToolStrip1;
            // Runs only after both toolstrip fields are taken from the prepared panel, because it
            // adds the Save and Insert buttons to ctlToolStrip0.
            PrepareControls_CustomToolstrip();
            layout.PlaceControl(ctlWebbrowserPanel, 725, 420);
            ctlWebbrowserPanel.Dock = DockStyle.Fill;

            // The header panel is docked to the top while the editor is docked to fill; its
            // controls are built in a layout of their own.
            ctlPanelHeader = layout.CreatePanel(base.Width,135);
            ctlPanelHeader.Dock = DockStyle.Top;
            PrepareControls_Panel_Header(ctlPanelHeader.OpenLayout());
            // The panel's plain-text box takes the stored BodyText; the HTML body reaches the
            // browser separately, through Push_MailDocument.
            ctlWebbrowserPanel.ctlText.Text = sqlmessagetemplate.BodyText.Text;
            return;
        }

        public void PrepareControls_CustomToolstrip()
        {
            ctlToolStrip0.GripStyle = ToolStripGripStyle.Hidden;
            ctlToolStrip0.Stretch = true;
            ctlToolStrip0.Width = base.Width;
            // These buttons call the same handlers as the matching File menu entries.
            ctlToolStrip0.AddButton("Save Template","Save Template",ExtDesk_Icon.save16,OnClick_SaveTemplate);
            ctlToolStrip0.AddButton("Insert Template","Insert Template",ExtDesk_Icon.insert_doc16,OnClick_OpenTemplate);
            ctlToolStrip0.AddSeparator();
            ctlToolStrip0.Visible = true;
            ctlToolStrip0.ResumeLayout(false);
            ctlToolStrip0.PerformLayout();
        }

        public void PrepareControls_Panel_Header(ExtDesk_Layout layout)
        {
            layout.y += 5;
            ctlDateCreated = layout.CreateTextBox("Date Created",85,sqlmessagetemplate.DateCreated,false,0,0);
            ctlDateCreated.ReadOnly = true;
            ctlCreateUser = layout.CreateTextBox("Created By",200,255,true);
            ctlCreateUser.ReadOnly = true;
            layout.y += 10;
            layout.CreateTextBox("Message Name",600,sqlmessagetemplate.Name,true,0,0);
            ctlSubject = layout.CreateTextBox("Subject",600,sqlmessagetemplate.Subject,true,0,0);
            layout.y += 3;
            ctlImport = layout.CreateButton("Import Template",110,OnClick_OpenFileTemplate);
            ctlMergewords = layout.CreateComboBox("Insert Merge Field",150,80,false);
            ctlMergewords.RegisterSelectedIndexChanged(OnClickAddWord);
            ctlMergewords.BeginUpdate();
            try
            {
                // Each merge word is added with its array index as id. BeginUpdate and EndUpdate
                // sit in a try/finally, so the update always ends even if adding fails.
                for (int i = 0; i < context.global.MergeWords.Length; i++)
                {
                    ctlMergewords.Add(context.global.MergeWords[i],i);
                }
            }
            finally
            {
                ctlMergewords.EndUpdate();
            }
            if (!this.MergeWordsAllowed) ctlMergewords.Enabled = false;

            // A new record (RecordID 0) gets the current time and the logged-on user as creator
            // before the name lookup below, so Created By shows the current user. A loaded record
            // shows its stored creator and a title such as "Spring (8) Message" built from its
            // name and id.
            if (sqlmessagetemplate.RecordID == 0)
            {
                base.Text = "Create New E-Mail Message";
                sqlmessagetemplate.DateCreated.Data = DateTime.Now;
                sqlmessagetemplate.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
            }
            else
            {
                base.Text = sqlmessagetemplate.Name.Text + " (" + sqlmessagetemplate.RecordID.ToString() + ") Message";
            }
            ctlCreateUser.Text = context.global.GetVoterName(sqlmessagetemplate.CreateVoterId.Data);
            return;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {}
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Open File...",OnClick_OpenFileTemplate);
            menufile.Add("Open Template...",OnClick_OpenTemplate);
            menufile.CreateDivider();
            menufile.Add("Save Template...",OnClick_SaveTemplate);
            menufile.CreateDivider();
            menufile.Add("Cancel",OnClickCancel);
        }
        public bool Push_MailDocument(string strHtml)
        {
            // Only an empty string is replaced with a bare body. The HTML is shown in a message
            // box before the editor navigates to it, and the method returns true.
            if (strHtml == "") strHtml = "<body></body>";

            MessageBox.Show(strHtml);
    
            ctlWebbrowserPanel.ctlBrowserEditor.NavigateToString(strHtml);
            return true;
        }
        public override int Read(int intId)
        {
            // The table is reset to an empty selection first, so an id of 0 returns 0 with an
            // empty table and no read.
            sqlmessagetemplate.SelectAll();
            sqlmessagetemplate.CreateDataTable();

            if (intId == 0) return 0;

            base.SqlGroupOpen();
            ExtCore_SqlParm sqlparmsingle = base.SqlGroupAddParm_Integer(intId);
            base.SqlGroupRead(sqlmessagetemplate, sqlmessagetemplate.SelectHtmlbyID(sqlparmsingle));
            base.SqlGroupClose();

            // RecordID is taken from the EmailTemplateId column of the read; with no matching row
            // a message is shown and 1 is returned, otherwise 0.
            sqlmessagetemplate.RecordID = sqlmessagetemplate.EmailTemplateId.Data;

            int intError = 0;
            if (sqlmessagetemplate.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Email Template Id: " + intId.ToString() + " not found.");
                intError = 1;
            }
            return intError;
        }
        public async Task<int> SaveTemplate()
        {
            TrlDesk_Compact_EmailTemplate compactemailtemplatesave = new TrlDesk_Compact_EmailTemplate(context,this);
            compactemailtemplatesave.SaveAs = true;
            // The editor's body HTML is fetched before the save-as dialog opens, with the same
            // empty editable body fallback as ActionSaveTemplate.
            compactemailtemplatesave.TemplateHtml = await ctlWebbrowserPanel.ctlBrowserEditor.GetBodyInnerHtmlAsync();
            if (compactemailtemplatesave.TemplateHtml == null) compactemailtemplatesave.TemplateHtml = "<BODY contentEditable=true></BODY>";
            compactemailtemplatesave.Subject = ctlSubject.Text;
            compactemailtemplatesave.DocumentType = 2;// 2 = HTML
            compactemailtemplatesave.Prepare();

            compactemailtemplatesave.LaunchAsModalDialog();
            try
            {
                // Cancel returns 0 with no message, and the finally runs FreeResources on both
                // paths; the confirmation names the template from the dialog's name box.
                if (compactemailtemplatesave.DialogResult == DialogResult.Cancel) return 0;
                MessageBox.Show("Template \"" + compactemailtemplatesave.ctlMessageName.Text + "\" created.");
            }
            finally
            {
                compactemailtemplatesave.FreeResources();
            }
            return 0; // Success
        }
        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {}
    }
}
