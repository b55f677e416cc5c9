using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Browses the documents attached to an owner (voter, event, task, pledge) or the system gallery.
    /// sqldocumentreference holds the owner's document references, already loaded by
    /// TrlDesk_Compact_LoadDocumentReferences (or by PrepareSettings_SystemGallery); the list shows
    /// the folders and documents of the current folder, starting at RootFolderId. Opening a folder
    /// shows its contents, ".." goes back up. As a selector (CalledAsSelector) OK returns the chosen
    /// document in CurrentDocumentID, CurrentImageName and sqldocumentselect.
    /// </summary>
    public class TrlDesk_Compact_GalleryBrowser : TrlDesk_Panel_Info
    {
        public TrlCore_SqlTable_DocumentReference sqldocumentreference;
        public TrlCore_SqlTable_Document sqldocumentselect;
        public ExtDesk_ListView ctlFileList;

        public bool AllowUpdate;
        public bool AllowFolderUpdate;
        public bool SupportsFolders;
        public bool CalledAsSelector;
        public bool SelectingImage;
        public bool PublishOnWebDefault;
        public bool InititalShowWebPublishOnlySetting;

        public int OwnerId;
        public int RootFolderId = 1;
        public int CurrentDocumentID { get; private set; }
        public string CurrentImageName { get; private set; }

        private int CurrentFolderId;
        private EventHandler EventHandler_UpdateOccurred;

        public TrlDesk_Compact_GalleryBrowser(TrlCore_Context context, Object controlOwner) : base(context, controlOwner)
        {
            WindowId = 57908;
            WindowPreferenceVersion = 1;
            this.Text = "Gallery";
        }

        /// <summary>Menu entry: opens the system gallery.</summary>
        public static void Launch_SystemGallery(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_GalleryBrowser gallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, null);
            gallerybrowser.AllowUpdate = context.global.AllowUpdate_SystemGallery;
            gallerybrowser.PrepareSettings_SystemGallery();
            gallerybrowser.SetWindowTitle("System Gallery");
            gallerybrowser.LaunchAsModalDialog();
            gallerybrowser.FreeResources();
        }

        /// <summary>
        /// Points the browser at the system gallery: the unowned gallery documents, loaded here,
        /// in folders from the gallery root.
        /// </summary>
        public void PrepareSettings_SystemGallery()
        {
            OwnerId = 0;
            SupportsFolders = true;
            RootFolderId = 1;
            AllowFolderUpdate = AllowUpdate;

            sqldocumentreference = new TrlCore_SqlTable_GalleryDocument(context);
            sqldocumentreference.JoinOuter_Document();
            sqldocumentreference.SelectColumn(sqldocumentreference.DocumentReferenceId);
            sqldocumentreference.SelectColumn(sqldocumentreference.DocumentId);
            sqldocumentreference.SelectColumn(sqldocumentreference.OwnerId);
            sqldocumentreference.SelectColumn(sqldocumentreference.Name);
            sqldocumentreference.SelectColumn(sqldocumentreference.ParentDocumentReferenceId);
            sqldocumentreference.SelectColumn(sqldocumentreference.IsFolder);
            sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DocumentId);
            sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.Name);
            sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DocumentSize);
            sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DateCreatedUTC);
            sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.PublishOnWeb);
            sqldocumentreference.CreateDataTable();

            TrlDesk_Compact_LoadDocumentReferences loaddocumentreferences = new TrlDesk_Compact_LoadDocumentReferences(context, this);
            loaddocumentreferences.OwnerId = 0;
            loaddocumentreferences.sqldocumentreference = sqldocumentreference;
            loaddocumentreferences.LaunchAsModalDialog();
            loaddocumentreferences.FreeResources();
        }

        public void SetWindowTitle(string strTitle)
        {
            this.Text = strTitle;
            if (formContainer != null) formContainer.Text = strTitle;
        }

        /// <summary>Keeps the handler to run after the browser changes the owner's documents.</summary>
        public void RegisterUpdateOccurred(EventHandler eventhandler)
        {
            EventHandler_UpdateOccurred = eventhandler;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlFileList = layout.CreateListView(500, 300);
            ctlFileList.View = View.Details;
            ctlFileList.FullRowSelect = true;
            ctlFileList.MultiSelect = false;
            ctlFileList.AddHeader("Name", 260);
            ctlFileList.AddHeader("Size", 80, HorizontalAlignment.Right);
            ctlFileList.AddHeader("Created", 120);
            ctlFileList.AnchorAllSides();
            ctlFileList.DoubleClick += OnDoubleClick_FileList;
            ctlFileList.SelectedIndexChanged += OnSelectedIndexChanged_FileList;

            ShowFolder(SupportsFolders ? RootFolderId : 0);
        }

        /// <summary>Fills the list with the folders and documents whose parent is intFolderId.</summary>
        public void ShowFolder(int intFolderId)
        {
            CurrentFolderId = intFolderId;
            ctlFileList.Items.Clear();
            if (sqldocumentreference == null || sqldocumentreference.dtable == null)
                return;

            if (SupportsFolders && intFolderId != RootFolderId)
            {
                ListViewItem itemUp = new ListViewItem("..");
                itemUp.Tag = -1;
                ctlFileList.Items.Add(itemUp);
            }

            for (int i = 0; i < sqldocumentreference.dtable.Rows.Count; i++)
            {
                sqldocumentreference.GetData(i);
                if (SupportsFolders && sqldocumentreference.ParentDocumentReferenceId.Data != intFolderId)
                    continue;
                if (sqldocumentreference.DocumentReferenceId.Data == RootFolderId && SupportsFolders)
                    continue;
                if (!SupportsFolders && sqldocumentreference.IsFolder.Data)
                    continue;
                if (InititalShowWebPublishOnlySetting && !sqldocumentreference.IsFolder.Data && !sqldocumentreference.sqldocument.PublishOnWeb.Data)
                    continue;
                ctlFileList.Items.Add(AddDocumentToFileList());
            }
        }

        /// <summary>Makes the list item for the current row of sqldocumentreference.</summary>
        public ListViewItem AddDocumentToFileList()
        {
            ListViewItem item = new ListViewItem(sqldocumentreference.Name.Text);
            if (sqldocumentreference.IsFolder.Data)
            {
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.Tag = sqldocumentreference.DocumentReferenceId.Data;
                item.Font = new System.Drawing.Font(ctlFileList.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                item.SubItems.Add(sqldocumentreference.sqldocument.DocumentSize.Data.ToString("N0"));
                item.SubItems.Add(sqldocumentreference.sqldocument.DateCreatedUTC.Data.ToLocalTime().ToString("g"));
                item.Tag = 0;
            }
            item.Name = sqldocumentreference.DocumentId.Data.ToString();
            return item;
        }

        private void OnSelectedIndexChanged_FileList(object sender, EventArgs evArgs)
        {
            CurrentDocumentID = 0;
            CurrentImageName = null;
            if (ctlFileList.SelectedItems.Count == 0)
                return;
            ListViewItem item = ctlFileList.SelectedItems[0];
            if ((int)item.Tag != 0)
                return;
            CurrentDocumentID = int.Parse(item.Name);
            CurrentImageName = item.Text;
        }

        private void OnDoubleClick_FileList(object sender, EventArgs evArgs)
        {
            if (ctlFileList.SelectedItems.Count == 0)
                return;
            int intTag = (int)ctlFileList.SelectedItems[0].Tag;
            if (intTag == -1)
            {
                ShowFolder(GetParentFolderId(CurrentFolderId));
                return;
            }
            if (intTag > 0)
            {
                ShowFolder(intTag);
                return;
            }
            if (CalledAsSelector)
                ReturnToParentForm(Validate(sender, evArgs));
        }

        private int GetParentFolderId(int intFolderId)
        {
            for (int i = 0; i < sqldocumentreference.dtable.Rows.Count; i++)
            {
                sqldocumentreference.GetData(i);
                if (sqldocumentreference.DocumentReferenceId.Data == intFolderId)
                    return sqldocumentreference.ParentDocumentReferenceId.Data;
            }
            return RootFolderId;
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            if (!CalledAsSelector)
                return DialogResult.OK;
            if (CurrentDocumentID == 0)
            {
                ExtDesk_Util.DisplayError(this, SelectingImage ? "Please select an image." : "Please select a document.");
                return DialogResult.Abort;
            }
            sqldocumentselect = new TrlCore_SqlTable_Document(context);
            sqldocumentselect.SelectAll();
            sqldocumentselect.SqlRead(null, CurrentDocumentID);
            return DialogResult.OK;
        }

        /// <summary>The owning card calls this while it closes; the list is let go with it.</summary>
        public void OnParentFormClosing_Cleanup()
        {
            ctlFileList = null;
        }

        public override void VerifyParameters()
        {
        }
    }
}
