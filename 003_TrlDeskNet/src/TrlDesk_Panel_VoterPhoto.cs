/*
 * Shows a voter's profile photo and lets the user set, replace, enlarge or clear it by clicking,
 * through a context menu, or by dragging in a file, an Outlook attachment or an item from the
 * card's gallery list. Prepare must run after MaxPictureBoxWidth, MaxPictureBoxHeight and
 * optionally Image are set, because it sizes the picture box from them and then builds the context
 * menu that SetContextMenuProperties later edits. Each new photo is read and checked, then
 * imported as a document inside a ProcessTransaction delegate that opens and commits an audit
 * entry on the voter. Before the voter's DocumentId is overwritten, the previous photo is kept as
 * a gallery reference through CopyToGallery. The Image, IsImagePresent and DisplayingNoPhotoImage
 * fields are shared by every handler and decide what a click, a hover or the menu does.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TrlDraw;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Panel holding a single picture box for the voter shown by CardVoter; the photo's database
    /// state lives on CardVoter.sqlvoter, and this panel keeps that state and the screen in step.
    /// </summary>
    public class TrlDesk_Panel_VoterPhoto : TrlDesk_Panel
    {
        /// <summary>
        /// Id of the document most recently imported by GetPhoto_Detail; Enlarge passes it to the
        /// load dialog to choose which document to fetch.
        /// </summary>
        public int DocumentId;
        /// <summary>
        /// Borderless preview that OnPicHover creates on first use and reuses afterwards; Dispose
        /// releases it.
        /// </summary>
        private ExtDesk_Ctl_FloatControl FloatControl;
        private ExtDesk_Layout Layout;
        private ExtDesk_ToolStripMenuItem MenuitemEnlarge;
        private ExtDesk_ToolStripMenuItem MenuitemProperties;
        private ExtDesk_ToolStripMenuItem MenuitemRemove;
        private ExtDesk_ToolStripMenuItem MenuitemChange;

        // PUBLIC

        public ExtDesk_PictureBox ctlPictureBox;
        /// <summary>
        /// Bounds used by SetImageSize when fitting a photo into the picture box; both must be set
        /// before Prepare, and MaxPictureBoxHeight must be nonzero because it is used as an integer
        /// divisor.
        /// </summary>
        public int MaxPictureBoxWidth, MaxPictureBoxHeight;
        /// <summary>
        /// True while the placeholder people image is shown; OnPicHover then offers help text in a
        /// tooltip instead of an enlarged preview.
        /// </summary>
        public bool DisplayingNoPhotoImage = false;
        /// <summary>
        /// When false, OnPicHover never shows the enlarged floating preview.
        /// </summary>
        public bool EnlargeWhileHovering = true;
        /// <summary>
        /// Chooses what a click does (Enlarge when true, GetPhoto when false) and whether the
        /// context menu reads "Change" or "Add" and enables "Remove photo".
        /// </summary>
        public bool IsImagePresent = false;
        /// <summary>
        /// Set by OnDragEnter and cleared by OnPicLeave, so no hover preview pops up while
        /// something is being dragged over the photo.
        /// </summary>
        public bool SkipHoverProcessing = false;
        /// <summary>
        /// Image currently behind the picture box. When it is null at Prepare time, the placeholder
        /// resource is loaded instead.
        /// </summary>
        public Image Image = null;
        /// <summary>
        /// Owning card; its sqlvoter supplies the voter row, the audit transaction and the
        /// database, and its Compactgallerybrowser, when present, is kept in step with new gallery
        /// references.
        /// </summary>
        public TrlDesk_Card_Voter CardVoter;

        // CONSTRUCTORS, DESTRUCTORS, FINALIZERS

        public TrlDesk_Panel_VoterPhoto (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
        {
        }


        public TrlDesk_Panel_VoterPhoto (TrlCore_Context context) : base (context)
        {
        }

        // PUBLIC

        public void ClearPhoto ()
        {
            // Clears the photo after the user confirms. The old document is kept as a gallery
            // reference inside an audited transaction, then the voter's DocumentId is zeroed in
            // memory and the placeholder is shown.
            DialogResult dialogresult;
            TrlCore_SqlTable_Voter sqlvoter;
            

            sqlvoter = this.CardVoter.sqlvoter;
            // A DocumentId of 0 means no photo is set, so there is nothing to keep or clear.
            if (sqlvoter.DocumentId.Data == 0)
            {
                ExtDesk_Util.DisplayError("The profile photo is currently not set, and so the clear operation isn't needed.");
                return;
            }

            dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "This operation will clear the profile photo for this " + this.context.global.VoterTitle + ".  Do you wish to proceed?");
            if (dialogresult != DialogResult.OK)
            {
                return;
            }

            // CopyToGallery reads sqlvoter.DocumentId, so it runs here while that id still points
            // at the old photo; the id is zeroed only after the transaction returns OK.
            ExtCore.SqlResult sqlresult = ProcessTransaction(sqlvoter.sqldatabase, delegate (ExtCore.ExtCore_SqlConn sqlconn)
            { 
                sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Copy profile photo to gallery: " + sqlvoter.GetDescription());
                CopyToGallery(sqlconn);
                sqlvoter.CommitAuditTran(sqlconn);
                return SqlResult.OK;
            });

            // On any result other than OK, the in-memory voter, the picture and the menu stay as
            // they were.
            if (sqlresult != SqlResult.OK)
            {
                return;
            }

            // Only the in-memory row changes here; SetUpdated marks the card as changed.
            sqlvoter.DocumentId.Data = 0;
            Image = TrlDesk_Resource.GetImage(this.context, "msn_people.bmp");
            // The placeholder is scaled with SetImageSize to the same bounds as a real photo
            // before it is shown.
            this.SetImageSize(out int intWidth, out int intHeight);
            ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(context, Image, intWidth, intHeight, false, false, Color.White);
            DisplayingNoPhotoImage = true;
            this.CardVoter.SetUpdated();
            this.IsImagePresent = false;
            // IsImagePresent is now false, so the menu switches to "Add photo..." and "Remove
            // photo" is disabled.
            this.SetContextMenuProperties();
        }

        /// <summary>
        /// Keeps the voter's current photo reachable from the gallery by adding a voter-document
        /// reference row for it, using the caller's connection so the insert joins that caller's
        /// transaction. It also appends the item to the gallery browser's list when one is open.
        /// </summary>
        public void CopyToGallery(ExtCore.ExtCore_SqlConn sqlconn)
        {
            ListViewItem listviewitem;
            TrlDesk_Compact_GalleryBrowser trldesk_cominit_gallerybrowser;
            TrlCore_SqlTable_Document sqldocument;
            TrlCore_SqlTable_VoterDocument sqlvoterdocument;
            TrlCore_SqlTable_Voter sqlvoter;
            int intRow;


            sqlvoter = this.CardVoter.sqlvoter;
            sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
            sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentId);
            sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentReferenceId);
            sqlvoterdocument.SelectColumn(sqlvoterdocument.Name);
            sqlvoterdocument.SelectColumn(sqlvoterdocument.OwnerId);
            // The conditional read looks for a reference row that has this voter as owner and the
            // current photo document; only a nonzero result leads to the insert below.
            sqlvoterdocument.AltWhere(sqlvoterdocument.OwnerId, "=", sqlvoter.ContactId.Data);
            sqlvoterdocument.AltWhereAnd(sqlvoterdocument.DocumentId, "=", sqlvoter.DocumentId.Data);
            intRow = sqlvoterdocument.SqlReadConditional(sqlconn);
            if (intRow != 0)
            {
                // Reads the document's descriptive columns (name, dates, size, thumbnail and
                // dimensions) so that the reference row and the gallery list entry can be filled
                // without loading the full image data.
                sqldocument = new TrlCore_SqlTable_Document(context);
                sqldocument.SelectColumn(sqldocument.DocumentId);
                sqldocument.SelectColumn(sqldocument.DocumentCategoryId);
                sqldocument.SelectColumn(sqldocument.Name);
                sqldocument.SelectColumn(sqldocument.DateCreatedUTC);
                sqldocument.SelectColumn(sqldocument.DateImportedUTC);
                sqldocument.SelectColumn(sqldocument.DateLastAccessedUTC);
                sqldocument.SelectColumn(sqldocument.DocumentSize);
                sqldocument.SelectColumn(sqldocument.Image32x32);
                sqldocument.SelectColumn(sqldocument.ImageHeight);
                sqldocument.SelectColumn(sqldocument.ImageWidth);
                sqldocument.SqlRead(sqlconn, sqlvoter.DocumentId.Data);
                sqlvoterdocument.OwnerId.Data = sqlvoter.ContactId.Data;
                sqlvoterdocument.DocumentId.Data = sqlvoter.DocumentId.Data;
                sqlvoterdocument.Name.Text = sqldocument.Name.Text;
                // Inserts the reference with the owner, the document id and the document's name
                // copied over.
                sqlvoterdocument.SqlInsert(sqlconn);
                trldesk_cominit_gallerybrowser = this.CardVoter.Compactgallerybrowser;
                // The gallery browser is optional; without it only the database row is written.
                if (trldesk_cominit_gallerybrowser != null)
                {
                    // Reinitialises the browser's reference buffer, copies the new reference and
                    // its document into it, builds a data row, and then adds the matching list
                    // item to the visible file list.
                    trldesk_cominit_gallerybrowser.sqldocumentreference.SqlInitialize();
                    trldesk_cominit_gallerybrowser.sqldocumentreference.CopySelected(sqlvoterdocument, true, false);
                    trldesk_cominit_gallerybrowser.sqldocumentreference.sqldocument.CopySelected(sqldocument, true, false);
                    trldesk_cominit_gallerybrowser.sqldocumentreference.CreateDataRow();
                    listviewitem = trldesk_cominit_gallerybrowser.AddDocumentToFileList();
                    trldesk_cominit_gallerybrowser.ctlFileList.Items.Add(listviewitem);
                }
            }
        }


        /// <summary>
        /// Builds the picture box's context menu with items for Change/Add, Remove and Enlarge, and
        /// a properties item that appears only in developer mode. It then applies the current
        /// IsImagePresent state to the menu.
        /// </summary>
        public void CreateContextMenu()
        {
            ExtDesk_ContextMenuStrip newContextMenu;


            newContextMenu = new ExtDesk_ContextMenuStrip (context);
            ctlPictureBox.SetContextMenuStrip(newContextMenu);
            MenuitemChange = newContextMenu.CreateMenuItem("Change photo...", null, this.OnContextClick_AddPhoto);
            MenuitemRemove = newContextMenu.CreateMenuItem("Remove photo", null, this.OnContextClick_ClearPhoto);
            newContextMenu.CreateDivider();
            MenuitemEnlarge = newContextMenu.CreateMenuItem("Enlarge", null, this.OnContextClick_Enlarge);
            if (this.context.global.Developer)
            {
                newContextMenu.CreateDivider();
                // This item and its divider exist only when context.global.Developer is set, so
                // MenuitemProperties can stay null.
                MenuitemProperties = newContextMenu.CreateMenuItem("[Internal] PictureBox Properties...", null, this.ctlPictureBox.OnControlProperties);
                MenuitemProperties.Image = ExtDesk_Icon.properties16;
            }
            this.SetContextMenuProperties();
        }


        /// <summary>
        /// Disposes the lazily created FloatControl only on an explicit dispose, and returns at
        /// once if already disposed so that a second call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (FloatControl != null)
                {
                    FloatControl.Dispose();
                    FloatControl = null;
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Opens two modal dialogs one after the other. The first loads the full document chosen by
        /// DocumentId into a local document table; the second then displays that loaded image,
        /// titled with the card's name box text.
        /// </summary>
        public void Enlarge()
        {
            TrlDesk_Compact_ContactPhoto trldesk_cominit_contactphoto;
            TrlDesk_Compact_LoadPhoto trldesk_cominit_loadphoto;
            TrlCore_SqlTable_Document sqldocument;
            Point pointLocation;


            // Only the id, the full document and its dimensions are selected; the load dialog
            // fills this table, and the second dialog reads the image from it after the first
            // dialog closes.
            sqldocument = new TrlCore_SqlTable_Document(context);
            sqldocument.SelectColumn(sqldocument.DocumentId);
            sqldocument.SelectColumn(sqldocument.Document);
            sqldocument.SelectColumn(sqldocument.ImageWidth);
            sqldocument.SelectColumn(sqldocument.ImageHeight);
            trldesk_cominit_loadphoto = new TrlDesk_Compact_LoadPhoto (context, null);
            trldesk_cominit_loadphoto.sqldocument = sqldocument;
            trldesk_cominit_loadphoto.DocumentId = DocumentId;
            // Each dialog is placed at a fixed screen offset from the panel rather than at a
            // default position.
            pointLocation = PointToScreen(Location);
            pointLocation.X += 160;
            pointLocation.Y += 140;
            trldesk_cominit_loadphoto.StartPosition = FormStartPosition.Manual;
            trldesk_cominit_loadphoto.StartLocation = pointLocation;
            trldesk_cominit_loadphoto.LaunchAsModalDialog();
            trldesk_cominit_contactphoto = new TrlDesk_Compact_ContactPhoto(context, null);
            pointLocation = PointToScreen(Location);
            pointLocation.X += 100;
            pointLocation.Y += 80;
            trldesk_cominit_contactphoto.StartPosition = FormStartPosition.Manual;
            trldesk_cominit_contactphoto.StartLocation = pointLocation;
            trldesk_cominit_contactphoto.Prepare();
            trldesk_cominit_contactphoto.SetImage(sqldocument.Document.GetImage ());
            trldesk_cominit_contactphoto.SetWindowTitle (CardVoter.TextboxName.Text);
            // The viewer can ask for a replacement photo through EventHandler_GetPhoto, which runs
            // GetPhoto on this panel and so goes through the same checks and import.
            trldesk_cominit_contactphoto.EventHandler_GetPhoto = trldesk_cominit_contactphoto.EventHandler_GetPhoto + GetPhoto;
            trldesk_cominit_contactphoto.sqldocument = CardVoter.sqlvoter.sqldocument;
            trldesk_cominit_contactphoto.LaunchAsModalDialog();
        }


        /// <summary>
        /// Lets the user pick an image file and hands the path to GetPhoto_Detail. It returns the
        /// file's bytes on success, or null if the card is unsaved, the dialog is cancelled or the
        /// import fails.
        /// </summary>
        public byte[] GetPhoto()
        {
            OpenFileDialog filedialog = new OpenFileDialog();
            DialogResult dialogresult;
            string strPath, strInitialPath;
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeLogon;


            // A card that has not been saved yet (CreateNewFlag) is refused.
            if (CardVoter.CreateNewFlag)
            {
                ExtDesk_Util.DisplayError ("Please press 'Save' before attempting to set photo.");
                return null;
            }

            filedialog.Filter = "Image Files (*.png;*.bmp;*.jpg;*.gif)|*.png;*.bmp;*.jpg;*.gif";
            filedialog.Filter += "|All files (*.*)|*.*";
            filedialog.FilterIndex = 1;
            filedialog.Title = "Find Image File";
            filedialog.RestoreDirectory = true;
            // The starting folder comes from per-user registry setting 50095, with the process's
            // current directory as the fallback.
            filedialog.InitialDirectory = ExtCore_User.GetRegistry (context, 50095, Directory.GetCurrentDirectory());

            dialogresult = filedialog.ShowDialog();
            if (dialogresult != DialogResult.OK)
            {
                return null;
            }

            strPath = filedialog.FileName;
            strInitialPath = Path.GetDirectoryName (strPath);
            // The chosen folder is saved back only when it differs from the starting one, so the
            // next dialog opens where the user last picked from.
            if (strInitialPath != filedialog.InitialDirectory)
            {
                ExtCore_User.SetRegistry (context, 50095, strInitialPath);
            }

            return GetPhoto_Detail (strPath);
        }


        /// <summary>
        /// Validates a file and imports it as the voter's photo. The path is opened, its size and
        /// category are checked, and the bytes are read. Then, in one audited transaction, a
        /// downscaled copy is made and imported with the full bytes, and any old photo is kept in
        /// the gallery before DocumentId is replaced. After that the picture box and menu are
        /// updated. It returns the full bytes, or null after showing an error.
        /// </summary>
        public byte [] GetPhoto_Detail (string strPath)
        {
            string strFileName;
            string strExtension;
            Image imageFull;
            FileInfo fileinfo = null;
            FileStream filestream = null;
            byte [] buffer, bufferSmall = null;
            int intWidth, intHeight, intOriginalWidth, intOriginalHeight, intOrientation, intDocumentID, intCategory, intMaxSize;
            bool flgDocumentCreated;
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeLogon;


            // An open failure of any kind is reported with the path and ends the call before any
            // stream exists.
            try
            {
                fileinfo = new FileInfo(strPath);
                filestream = fileinfo.OpenRead();
            }
            catch (Exception)
            {
                ExtDesk_Util.DisplayError("Unable to open file \"" + strPath + "\"");
                return null;
            }

            // The finally block closes the stream on every exit from this block, including the
            // early error returns.
            try
            {
                // Lengths above Int32.MaxValue are rejected, so the cast to int below and the
                // single-array read cannot overflow.
                if (filestream.Length > Int32.MaxValue)
                {
                    ExtDesk_Util.DisplayError("The size of file \"" + strPath + "\" renders it inappropriate for storing in the Trail Blazer database.");
                    return null;
                }

                int intFileLength = (int)filestream.Length;
                strFileName = Path.GetFileName(strPath);
                strExtension = Path.GetExtension(strPath);
                strExtension = strExtension.ToLower();
                // The category is found from the lowercased extension; any category other than 2
                // is rejected with the image-file error.
                intCategory = TrlCore_SqlTable_Document.GetDocumentCategory (context, strExtension);
                if (intCategory != 2)
                {
                    ExtDesk_Util.DisplayError ("File \"" + strPath + "\" is not a recognized image file.  Please select a file ending in one of the following extensions: \".bmp\",\".gif\",\".jpg\",\".png\".");
                    return null;
                }

                // The committee's MaxGalleryImageSize sets the limit. A value of 0 means 2000000
                // bytes, so for example a 2500000-byte file is refused and a 1500000-byte file
                // passes.
                intMaxSize = sqlcommittee.MaxGalleryImageSize.Data;
                if (intMaxSize == 0)
                {
                    intMaxSize = 2000000;
                }
                if (intFileLength>intMaxSize)
                {
                    ExtDesk_Util.DisplayError("File \"" + strPath + "\" exceeds the maximum size of  " + ExtCore_Int32.GetFormatted(context, intMaxSize) + " bytes allowed for image files.");
                    return null;
                }

                buffer = new byte[intFileLength];
                filestream.Read (buffer, 0, intFileLength);
            }
            finally
            {
                filestream.Close();
            }


            TrlCore_SqlTable_Voter sqlvoter = CardVoter.sqlvoter;
            ExtCore.SqlResult sqlresult = ProcessTransaction(sqlvoter.sqldatabase, delegate (ExtCore.ExtCore_SqlConn sqlconn)
            {
                sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Setting Photo: " + strFileName);
                // Deferred event processing is ended in the finally block, so a failure while
                // decoding, resizing or importing does not leave the voter deferring events.
                sqlvoter.BeginDeferEventProcessing();
                try
                {
                    imageFull = ExtDesk_Image.ImageFromBytes(buffer);
                    // Rotation is applied before SetImageSize so that the target width and height
                    // follow the image's displayed orientation.
                    ExtDesk_Image.RotateIfNeeded(imageFull);
                    this.SetImageSize(imageFull, out intWidth, out intHeight);
                    // The downscaled bytes are stored with the full bytes and later become the
                    // on-screen image.
                    bufferSmall = ExtDesk_Image.ResizeImage(context, buffer, intWidth, intHeight, true, false, out intOriginalWidth, out intOriginalHeight, out intOrientation);
                    intDocumentID = TrlDraw_SqlTableExtension_Document.Import(context, sqlconn, fileinfo, buffer, bufferSmall, strPath, strFileName, out flgDocumentCreated);
                }
                finally
                {
                    sqlvoter.EndDeferEventProcessing();
                }

                // An existing photo is kept as a gallery reference, and this must happen before
                // the new id is assigned, because CopyToGallery reads the current
                // sqlvoter.DocumentId.
                if (sqlvoter.DocumentId.Data != 0)
                {
                    this.CopyToGallery(sqlconn);
                }

                // Both the panel's DocumentId, which Enlarge uses, and the voter row receive the
                // new document id.
                this.DocumentId = intDocumentID;
                sqlvoter.DocumentId.Data = intDocumentID;
                sqlvoter.CommitAuditTran(sqlconn);
                return SqlResult.OK;
            });

            if (sqlresult != SqlResult.OK)
            {
                return null;
            }

            // The buffers are cached on the voter's document table only after a successful
            // transaction, and the picture box shows the small copy.
            sqlvoter.sqldocument.Document.Data = buffer;
            sqlvoter.sqldocument.SmallPhoto.Data = bufferSmall;
            Image = sqlvoter.sqldocument.SmallPhoto.GetImage();
            ExtDesk_Image.RotateIfNeeded(Image);
            ctlPictureBox.Image = Image;
            this.DisplayingNoPhotoImage = false;
            // The placeholder's help tooltip is removed now that a real photo is shown.
            if ((this.Extension.ToolTip != null))
            {
                this.Extension.SetToolTip((string)null);
            }
            CardVoter.SetUpdated();
            this.IsImagePresent = true;
            SetContextMenuProperties();
            return buffer;
        }


        /// <summary>
        /// Copies the trimmed text of a label to the clipboard. It only works when the sender is a
        /// menu item whose Tag holds an ExtDesk_Label; any other sender throws.
        /// </summary>
        public void OnClick_Label_ToClipboard(System.Object sender, EventArgs eventargs)
        {
            string strText = "";
            ExtDesk_Label label = null;


            if (sender is ExtDesk_ToolStripMenuItem)
            {
                ExtDesk_ToolStripMenuItem worker = (ExtDesk_ToolStripMenuItem)sender;
                if (worker.Tag is ExtDesk_Label)
                {
                    label = (ExtDesk_Label)worker.Tag;
                }
            }
            if (label == null)
            {
                throw new ExtCore.ExtCore_Exception("label is null");
            }

            strText = label.Text;
            strText = strText.Trim();
            Clipboard.SetText (strText);
        }


        /// <summary>
        /// Click routing: with a photo present the click enlarges it, otherwise it starts the file
        /// picker to add one.
        /// </summary>
        public void OnClickPhoto(System.Object sender, EventArgs evArgs)
        {
            if (IsImagePresent)
            {
                this.Enlarge();
            }
            else
            {
                this.GetPhoto();
            }
        }


        public void OnContextClick_AddPhoto(System.Object sender,EventArgs evArgs)
        {
            this.GetPhoto();
        }


        public void OnContextClick_ClearPhoto(System.Object sender, EventArgs evArgs)
        {
            this.ClearPhoto();
        }


        public void OnContextClick_Enlarge(System.Object sender,EventArgs evArgs)
        {
            this.Enlarge();
        }


        /// <summary>
        /// Handles a drop by checking the formats in a fixed order: an Outlook file group
        /// descriptor first, then a plain file drop, then an ExtDesk_ListView. Only the first
        /// format found is handled, and a drop with none of them is ignored.
        /// </summary>
        public void OnDragDrop(System.Object sender, DragEventArgs drageventargs)
        {
            IDataObject dataobject;
            object objWork;



            dataobject = drageventargs.Data;

            objWork = dataobject.GetData(ExtCore_DataFormat.FileGroupDescriptor);
            if (objWork != null)
            {
                OnDragDrop_OutlookAttachment((Stream)objWork, dataobject, drageventargs);
            }
            else
            {
                objWork = dataobject.GetData(DataFormats.FileDrop);
                if (objWork != null)
                {
                    OnDragDrop_FileDrop(objWork);
                }
                else
                {
                    objWork = dataobject.GetData(typeof(ExtDesk_ListView));
                    if (objWork != null)
                    {
                        OnDragDrop_ListView (objWork);
                    }
                }
            }
        }


        /// <summary>
        /// Handles a file dropped from the file system. It is refused on an unsaved card and
        /// silently ignored unless exactly one file was dropped; the single path then goes through
        /// GetPhoto_Detail with all its checks.
        /// </summary>
        public void OnDragDrop_FileDrop (object objWork)
        {
            string[] stringsFile;
            string strPath;


            if (CardVoter.CreateNewFlag)
            {
                ExtDesk_Util.DisplayError("Please press 'Save' before attempting to set photo.");
                return;
            }

            stringsFile = (string[])objWork;

            if (stringsFile.Length != 1)
            {
                return;
            }

            strPath = stringsFile[0];
            GetPhoto_Detail (strPath);
        }



        /// <summary>
        /// Makes an item dragged from the card's own gallery list the voter's photo. Drags from any
        /// other list, or with anything other than exactly one selected item, are ignored. The
        /// current photo is first given a gallery reference if it lacks one, then the dragged
        /// document is loaded and shown.
        /// </summary>
        public void OnDragDrop_ListView (object objWork)
        {
            TrlCore_SqlTable_VoterDocument sqlvoterdocumentCurrent;
            TrlCore_SqlTable_Document sqldocumentCurrent;
            ExtDesk_ListView extlistview;
            int intResult;

            extlistview = (ExtDesk_ListView)objWork;
            if (this.CardVoter.Compactgallerybrowser == null)
            {
                return;
            }
            if (extlistview != CardVoter.Compactgallerybrowser.ctlFileList)
            {
                return;
            }
            if (extlistview.SelectedItems.Count != 1)
            {
                return;
            }

            TrlCore_SqlTable_VoterDocument sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
            sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentReferenceId);
            sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentId);
            ListViewItem listviewitem;
            int intDocumentReference;
            listviewitem = extlistview.SelectedItems[0];
            // The list item's Tag holds the document reference id as an int; it is used to read
            // the reference row and find its document id.
            intDocumentReference = (int)listviewitem.Tag;
            intResult = sqlvoterdocument.SqlReadConditional(null, intDocumentReference);
            // A nonzero result from this read ends the drop without any change.
            if (intResult != 0)
            {
                return;
            }

            TrlCore_SqlTable_Voter sqlvoter = CardVoter.sqlvoter;
            if (sqlvoter.DocumentId.Data != 0)
            {
                // Dropping the photo that is already set does nothing.
                if (sqlvoter.DocumentId.Data == sqlvoterdocument.DocumentId.Data)
                {
                    return;
                }
                sqlvoterdocumentCurrent = new TrlCore_SqlTable_VoterDocument(context);
                sqlvoterdocumentCurrent.SelectColumn(sqlvoterdocumentCurrent.DocumentId);
                sqlvoterdocumentCurrent.SelectColumn(sqlvoterdocumentCurrent.DocumentReferenceId);
                sqlvoterdocumentCurrent.SelectColumn(sqlvoterdocumentCurrent.Name);
                sqlvoterdocumentCurrent.SelectColumn(sqlvoterdocumentCurrent.OwnerId);
                // This matches the lookup and insert in CopyToGallery, but the reads here use a
                // null connection, and the insert runs in its own audited transaction rather than
                // inside a photo import.
                sqlvoterdocumentCurrent.AltWhere(sqlvoterdocumentCurrent.OwnerId, "=", sqlvoter.ContactId.Data);
                sqlvoterdocumentCurrent.AltWhereAnd(sqlvoterdocumentCurrent.DocumentId, "=", sqlvoter.DocumentId.Data);
                intResult = sqlvoterdocumentCurrent.SqlReadConditional(null);
                if (intResult != 0)
                {
                    sqldocumentCurrent = new TrlCore_SqlTable_Document(context);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.DocumentId);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.DocumentCategoryId);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.Name);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.DateCreatedUTC);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.DateImportedUTC);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.DateLastAccessedUTC);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.DocumentSize);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.Image32x32);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.ImageHeight);
                    sqldocumentCurrent.SelectColumn(sqldocumentCurrent.ImageWidth);
                    sqldocumentCurrent.SqlRead(null, sqlvoter.DocumentId.Data);
                    ExtCore.SqlResult sqlresult1 = ProcessTransaction(sqlvoter.sqldatabase, delegate (ExtCore.ExtCore_SqlConn sqlconn)
                    {
                        sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Create Document Reference: " + sqlvoter.GetDescription());
                        sqlvoterdocumentCurrent.OwnerId.Data = sqlvoter.ContactId.Data;
                        sqlvoterdocumentCurrent.DocumentId.Data = sqlvoter.DocumentId.Data;
                        sqlvoterdocumentCurrent.Name.Text = sqldocumentCurrent.Name.Text;
                        sqlvoterdocumentCurrent.SqlInsert(sqlconn);
                        sqlvoter.CommitAuditTran(sqlconn);
                        return SqlResult.OK;
                    });
                    // If the reference insert fails, the drop stops before the voter's photo is
                    // changed.
                    if (sqlresult1 != SqlResult.OK)
                    {
                        return;
                    }
                    TrlDesk_Compact_GalleryBrowser sqldocumentreferenceCurrent = CardVoter.Compactgallerybrowser;
                    sqldocumentreferenceCurrent.sqldocumentreference.SqlInitialize();
                    sqldocumentreferenceCurrent.sqldocumentreference.CopySelected(sqlvoterdocumentCurrent, true, false);
                    sqldocumentreferenceCurrent.sqldocumentreference.sqldocument.CopySelected(sqldocumentCurrent, true, false);
                    sqldocumentreferenceCurrent.sqldocumentreference.CreateDataRow();
                    listviewitem = sqldocumentreferenceCurrent.AddDocumentToFileList();
                    sqldocumentreferenceCurrent.ctlFileList.Items.Add(listviewitem);
                }
            }

            // Only the id and the full document bytes are read for the dragged document.
            TrlCore_SqlTable_Document sqldocument = new TrlCore_SqlTable_Document(context);
            sqldocument.SelectColumn(sqldocument.DocumentId);
            sqldocument.SelectColumn(sqldocument.Document);
            sqldocument.SqlRead(null, sqlvoterdocument.DocumentId.Data);
            // The new DocumentId is set on the in-memory voter only, and SetUpdated marks the card
            // as changed.
            sqlvoter.DocumentId.Data = sqldocument.DocumentId.Data;
            Image = sqldocument.Document.GetImage();
            this.SetImageSize(out int intWidth, out int intHeight);
            ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(context, Image, intWidth, intHeight, false, false, Color.White);
            this.DisplayingNoPhotoImage = false;
            CardVoter.SetUpdated();
        }


        /// <summary>
        /// Imports an attachment dropped from Outlook. The file name is taken from the first 512
        /// bytes of the file group descriptor stream and the bytes from the FileContents data; then
        /// the voter's photo is replaced in an audited transaction and the full image is shown
        /// scaled down.
        /// </summary>
        public void OnDragDrop_OutlookAttachment(Stream stream, IDataObject idataobject, DragEventArgs drageventargs)
        {
            // Assigned inside the transaction delegate and read only there.
            int intDocumentID;       //new document id assigned to the document associated with attachment
            bool flgDocumentCreated; //true when new document is inserted.
            byte[] arrayFile = new byte[512];
            stream.Read(arrayFile, 0, 512);


            StringBuilder stringbuilderPath;
            string strFileName, strPath;

            try
            {
                stringbuilderPath = new StringBuilder(); ;
                int i;
                // Characters are collected from byte 76 up to the first zero byte, each byte
                // turned into one char.
                for (i = 76; i < arrayFile.Length; i++)
                {
                    if (arrayFile[i] == '\0')
                    {
                        break;
                    }
                    char ch = Convert.ToChar(arrayFile[i]);
                    stringbuilderPath.Append(ch);
                }
                // Reaching the end of the 512-byte buffer without a zero byte means no name could
                // be read, so the user is told to drop the attachment in two steps.
                if (i == arrayFile.Length)
                {
                    ExtDesk_Util.DisplayError("Unable to interpret Outlook file group descriptor -- drag/drop operation not completed.  You'll need to do the drag/drop operation in two steps: 1) drag the attachment to your desktop and 2) drag the attachment from the desktop to Trail Blazer.");
                    return;
                }
            }
            finally
            {

            }

            stream.Close();


            strPath = stringbuilderPath.ToString();
            strFileName = Path.GetFileName(strPath);

            // The contents must arrive as a MemoryStream; when no contents are present the drop
            // ends with an exception.
            MemoryStream memstreamContents = (MemoryStream)drageventargs.Data.GetData(ExtCore_DataFormat.FileContents, true);
            if (memstreamContents == null)
            {
                throw new ExtCore.ExtCore_Exception((string)null);
            }

            byte[] buffer = new byte[memstreamContents.Length];
            // The stream is rewound before it is read, so all Length bytes are copied from the
            // start.
            memstreamContents.Position = 0;
            memstreamContents.Read(buffer, 0, (int)memstreamContents.Length);

            TrlCore_SqlTable_Voter sqlvoter = CardVoter.sqlvoter;
            ExtCore.SqlResult sqlresult = ProcessTransaction(sqlvoter.sqldatabase, delegate (ExtCore.ExtCore_SqlConn sqlconn)
            {
                sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Setting Photo: " + sqlvoter.GetDescription());
                intDocumentID = TrlDraw_SqlTableExtension_Document.Import(context, sqlconn, null, buffer, strPath, strFileName, out flgDocumentCreated);
                // As in GetPhoto_Detail, the old photo is kept in the gallery before its id is
                // overwritten.
                if (sqlvoter.DocumentId.Data != 0)
                {
                    this.CopyToGallery(sqlconn);
                }
                sqlvoter.DocumentId.Data = intDocumentID;
                sqlvoter.CommitAuditTran(sqlconn);
                return SqlResult.OK;
            });

            if (sqlresult != SqlResult.OK)
            {
                return;
            }

            // Here the full document, not a downscaled copy, is cached and shown, resized to the
            // SetImageSize bounds with a white fill.
            sqlvoter.sqldocument.Document.Data = buffer;
            Image = sqlvoter.sqldocument.Document.GetImage();
            this.SetImageSize(out int intWidth, out int intHeight);
            ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(context, Image, intWidth, intHeight, false, false, Color.White);
            DisplayingNoPhotoImage = false;
            if (this.Extension.ToolTip != null)
            {
                this.Extension.SetToolTip(null);
            }
            CardVoter.SetUpdated();
        }


        /// <summary>
        /// Sets the Copy effect only for formats that ValidateDrag accepts. It also suppresses
        /// hover previews until OnPicLeave clears SkipHoverProcessing.
        /// </summary>
        public void OnDragEnter(System.Object sender,DragEventArgs drageventargs)
        {
            bool flgOK;

            flgOK = ValidateDrag(drageventargs);
            if (flgOK)
            {
                drageventargs.Effect = DragDropEffects.Copy;
            }
            else
            {
                drageventargs.Effect = DragDropEffects.None;
            }
            this.SkipHoverProcessing = true;
        }


        public void OnDragOver(System.Object sender,DragEventArgs drageventargs)
        {
            // This sets Copy on every drag-over event, whatever ValidateDrag decided in
            // OnDragEnter.
            drageventargs.Effect = DragDropEffects.Copy;
        }


        /// <summary>
        /// Handles hover: with the placeholder shown it sets a help tooltip once; otherwise, unless
        /// a drag is in progress or enlargement is turned off, it shows a floating preview at the
        /// cursor with the longer side scaled to 400 pixels.
        /// </summary>
        public void OnPicHover(System.Object sender,EventArgs eventargs)
        {
            Image imageResize;
            byte [] buffer;
            int intWidth, intHeight;


            if (this.DisplayingNoPhotoImage)
            {
                if (this.Extension.ToolTip == null)
                {
                    string strText = "You can set this photo in one of two ways:\n" +
                        " - click here and select a photo from your computer file directory.\n" +
                        "- drag a photo here from your computer file directory, an Outlook email attachment, or the Gallery tab page.";

                    ctlPictureBox.SetToolTip(strText);
                }
                return;
            }

            if (this.SkipHoverProcessing)
            {
                return;
            }

            if (!this.EnlargeWhileHovering)
            {
                return;
            }

            // The float control is created hidden on first hover and reused on later hovers until
            // Dispose.
            if (FloatControl == null)
            {
                FloatControl = new ExtDesk_Ctl_FloatControl(context);
                FloatControl.Size = new Size(250, 200);
                FloatControl.TabStop = false;
                FloatControl.Visible = false;
            }
            // Hiding first means the Visible check below passes, so the preview is rebuilt on each
            // hover.
            FloatControl.Hide();
            try
            {
                if (!FloatControl.Visible)
                {
                    // Keeps the aspect ratio with integer math: an 800x600 image gives 400x300,
                    // and a 600x900 image gives 266x400.
                    if (Image.Width > Image.Height)
                    {
                        intWidth = 400;
                        intHeight = 400 * Image.Height / Image.Width;
                    }
                    else
                    {
                        intHeight = 400;
                        intWidth = 400 * Image.Width / Image.Height;
                    }

                    buffer = ExtDesk_Image.ResizeImage(context, Image, intWidth, intHeight, true, false);
                    imageResize = ExtDesk_Image.ImageFromBytes(buffer);

                    FloatControl.BackgroundImage = imageResize;
                    FloatControl.Size = imageResize.Size;
                    FloatControl.Location = Cursor.Position;
                    FloatControl.ShowFloating();
                }
            }
            catch (Exception exceptMisc)
            {
                // While a shutdown is pending because reconnection failed, the exception is
                // rethrown; otherwise it goes to the shared exception handler and the hover ends
                // quietly.
                if ((context.global.ShutdownRequested_UnableToReconnect))
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, exceptMisc);
            }
        }


        /// <summary>
        /// Undoes the hover and drag state on leaving: hover processing is allowed again, the
        /// tooltip is cleared, and any floating preview is hidden.
        /// </summary>
        public void OnPicLeave(System.Object sender, EventArgs eventargs)
        {
            this.SkipHoverProcessing = false;
            if (Extension.ToolTip != null)
            {
                Extension.SetToolTip(null);
            }
            if ((FloatControl != null))
            {
                FloatControl.Hide();
            }
        }


        /// <summary>
        /// Builds the panel's layout around one picture box, registers the mouse, drag-over and
        /// click handlers, sets the 80x100 panel size, and creates the context menu. It must run
        /// once, before any handler or SetContextMenuProperties is used.
        /// </summary>
        public void Prepare()
        {
            Layout = OpenLayout();
            this.AutoScroll = true;
            Layout.OpenSection();
            Layout.OpenColumn();

            // A panel prepared without an Image shows the placeholder and counts as having no
            // photo.
            if (Image == null)
            {
                Image = TrlDesk_Resource.GetImage(context, "msn_people.bmp");
                this.DisplayingNoPhotoImage = true;
                this.IsImagePresent = false;
            }
            else
            {
                this.IsImagePresent = true;
            }

            // The cast needs Image to be a Bitmap.
            ctlPictureBox = Layout.CreatePictureBox(MaxPictureBoxWidth, MaxPictureBoxHeight, (Bitmap)Image);
            ctlPictureBox.RegisterMouseHover(this.OnPicHover);
            ctlPictureBox.RegisterMouseLeave(this.OnPicLeave);
            ctlPictureBox.RegisterDragOver (this.OnDragOver);
            ctlPictureBox.Cursor = Cursors.Hand;
            ctlPictureBox.RegisterClick(this.OnClickPhoto);


            if ((Image != null))
            {
                int intWidth, intHeight;
                this.SetImageSize(out intWidth, out intHeight);
                try
                {
                    // A scaled copy is shown; if resizing throws, the unscaled image is used
                    // instead, so Prepare still finishes.
                    ctlPictureBox.ImageExt = ExtDesk_Image.ResizeByFixedSize(context, Image, intWidth, intHeight, true, true, Color.White);
                }
                catch (Exception)
                {
                    ctlPictureBox.ImageExt = Image;
                }

                ctlPictureBox.BackColor = this.BackColor;
            }
            Layout.NewLine();
            Layout.CloseColumn();
            Layout.OpenColumn();
            Layout.CloseColumn();

            Layout.CloseSection();
            this.Width = 80;
            this.Height = 100;
            this.CloseLayout();
            this.CreateContextMenu();
        }


        /// <summary>
        /// Matches the menu to IsImagePresent. It needs the items built by CreateContextMenu, so it
        /// must not run before Prepare.
        /// </summary>
        public void SetContextMenuProperties()
        {
            if (this.IsImagePresent)
            {
                this.MenuitemChange.Text = "Change photo...";
                this.MenuitemRemove.Enabled = true;
            }
            else
            {
                this.MenuitemChange.Text = "Add photo...";
                this.MenuitemRemove.Enabled = false;
            }
        }


        /// <summary>
        /// Fits the panel's Image inside MaxPictureBoxWidth by MaxPictureBoxHeight while keeping
        /// its aspect ratio, comparing the two ratios scaled by 1000 in integer math. With bounds
        /// of 80x100 (ratio 800), a 400x300 image (1333) is width-limited to 80x60, and a 300x600
        /// image (500) is height-limited to 50x100. The image height and MaxPictureBoxHeight must
        /// be nonzero.
        /// </summary>
        public void SetImageSize(out int intWidth, out int intHeight)
        {
            if (Image.Width*1000/Image.Height > MaxPictureBoxWidth*1000/MaxPictureBoxHeight)
            {
                intWidth = MaxPictureBoxWidth;
                intHeight = MaxPictureBoxWidth * Image.Height / Image.Width;
            }
            else
            {
                intHeight = MaxPictureBoxHeight;
                intWidth = MaxPictureBoxHeight * Image.Width / Image.Height;
            }
        }


        /// <summary>
        /// Same fitting as the overload above, but for a given image. GetPhoto_Detail uses it to
        /// size the rotated photo before the panel's Image field is replaced.
        /// </summary>
        public void SetImageSize(Image Image, out int intWidth, out int intHeight)
        {
            if (Image.Width*1000/Image.Height > MaxPictureBoxWidth*1000/MaxPictureBoxHeight)
            {
                intWidth = MaxPictureBoxWidth;
                intHeight = MaxPictureBoxWidth * Image.Height / Image.Width;
            }
            else
            {
                intHeight = MaxPictureBoxHeight;
                intWidth = MaxPictureBoxHeight * Image.Width / Image.Height;
            }
        }


        /// <summary>
        /// Logs every offered format to the console, then accepts a drag carrying a file drop, an
        /// ExtDesk_ListView or an Outlook file group descriptor. These are the three formats that
        /// OnDragDrop handles.
        /// </summary>
        protected bool ValidateDrag(DragEventArgs drageventargs)
        {
            IDataObject dataobject;
            object objWork;
            string[] strarrayFormats;


            dataobject = drageventargs.Data;

            strarrayFormats = dataobject.GetFormats();
            foreach (string strWork in strarrayFormats)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - format = " + strWork);
            }

            objWork = dataobject.GetData(DataFormats.FileDrop);
            if (objWork != null)
            {
                return true;
            }

            objWork = dataobject.GetData(typeof(ExtDesk_ListView));
            if (objWork != null)
            {
                return true;
            }

            objWork = dataobject.GetData(ExtCore_DataFormat.FileGroupDescriptor);
            if (objWork != null)
            {
                return true;
            }

            return false;
        }
    }
}
