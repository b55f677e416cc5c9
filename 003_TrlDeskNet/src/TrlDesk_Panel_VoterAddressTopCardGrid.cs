/*
 * Shows a voter's profile photo in a small panel and lets the user replace it by picking a file,
 * dropping a file, dropping an Outlook attachment or dragging an item from the card's gallery
 * list, or reset it to a default picture. Each of these ends the same way. The full-size image
 * goes into Image, SizeImage scales it to fit the picture box, the scaled copy is shown, and the
 * card is flagged with SetUpdated. When a new photo replaces an existing one, CopyToGallery first
 * records the old document as a voter document reference and adds it to the gallery browser if
 * that browser exists. Prepare must run first, because it creates ctlPictureBox, sets the size
 * limits and makes sure Image is not null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDraw;

namespace TrlDeskNet
{
    // - class TrlDesk_Panel_VoterAddressTopCardGrid --------------------------

    public class TrlDesk_Panel_VoterAddressTopCardGrid : TrlDesk_Panel
    {
        /// <summary>
        /// Floating enlarged preview shown on hover. OnPicHover creates it on first use and Dispose
        /// releases it, so it can be null.
        /// </summary>
        private ExtDesk_Ctl_FloatControl FloatControl;
        public ExtDesk_Label AddressHome;
        public ExtDesk_Label AddressHomeLabel;
        public ExtDesk_Label AddressWork;
        public ExtDesk_Label AddressWorkLabel;
        public ExtDesk_Label ctlEmail;
        public ExtDesk_Label ctlEmployerOccupation;
        public ExtDesk_Label EmailLabel;
        public ExtDesk_Label EmployerOccupationLabel;
        /// <summary>
        /// Layout helper, opened and closed inside Prepare.
        /// </summary>
        private ExtDesk_Layout Layout;
        /// <summary>
        /// Created by Prepare. Every photo path puts a resized copy of Image here, never Image
        /// itself.
        /// </summary>
        public ExtDesk_PictureBox ctlPictureBox;
        /// <summary>
        /// Bounding box in pixels for the displayed photo, set to 140 by 85 in Prepare. SizeImage
        /// divides by these values, so they must be set before any photo is shown.
        /// </summary>
        public int MaxPictureBoxWidth;
        public int MaxPictureBoxHeight;
        /// <summary>
        /// Voter card this panel belongs to. Its sqlvoter record holds DocumentId, the current
        /// photo's document, and every photo handler dereferences it.
        /// </summary>
        public TrlDesk_Card_Voter CardVoterxx;
        /// <summary>
        /// True while the default picture is shown. OnPicHover then shows a help tooltip instead of
        /// a preview.
        /// </summary>
        public bool DisplayingNoPhotoImage = false;
        /// <summary>
        /// Set by OnDragEnter and cleared by OnPicLeave, so a drag passing over the picture does
        /// not pop up the hover preview.
        /// </summary>
        public bool SkipHoverProcessing = false;
        /// <summary>
        /// Full-size image of the current photo. SizeImage and OnPicHover read its dimensions, so
        /// it must not be null once Prepare has run.
        /// </summary>
        public Image Image = null;

        /// <summary>
        /// Builds no controls; Prepare does that later. CardVoterxx must be assigned before any
        /// photo handler runs.
        /// </summary>
        public TrlDesk_Panel_VoterAddressTopCardGrid(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
        }

        /// <summary>
        /// Resets the profile photo to the default picture after the user confirms. A DocumentId of
        /// zero means no photo is set, so the method shows an error and returns without asking. The
        /// old photo is kept by copying it to the gallery inside an audit transaction. Only after
        /// that is DocumentId zeroed on the in-memory record and the card marked updated.
        /// </summary>
        public void ClearPhoto()
        {
            ExtCore_SqlConn sqlconn = null;
            TrlCore_SqlTable_Voter sqlvoter = this.CardVoterxx.sqlvoter;

            if (sqlvoter.DocumentId.Data == 0)
            {
                ExtDesk_Util.DisplayError("The profile photo is currently not set, and so the clear operation isn't needed.");
                return;
            }

            // Any answer other than OK cancels, and nothing is changed.
            DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "This operation will clear the profile photo for this " + context.global.VoterTitle + ".  Do you wish to proceed?");
            if (dialogresult != DialogResult.OK) return;

            // - copy profile pic to the gallery --------------------------------

            sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Copy profile photo to gallery: " + sqlvoter.GetDescription());
            // CopyToGallery finds the old photo through sqlvoter.DocumentId, so it must run before
            // the id is zeroed below.
            this.CopyToGallery(sqlconn);
            sqlvoter.CommitAuditTran(ref sqlconn);

            // - set profile pic to the default ---------------------------------

            sqlvoter.DocumentId.Data = 0;

            // The default picture is loaded as the full-size Image and sized like a real photo.
            // DisplayingNoPhotoImage switches hovering back to the help tooltip.
            this.Image = TrlDesk_Resource.GetImage(context, "msn_people.bmp");
            int intWidth, intHeight;
            this.SizeImage(out intWidth, out intHeight);
            this.ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(this.context, this.Image, intWidth, intHeight);
            this.DisplayingNoPhotoImage = true;
            CardVoterxx.SetUpdated();
        }

        /// <summary>
        /// Makes sure the voter's current photo document appears in their gallery. It looks for a
        /// voter document row with this owner and document id on the caller's connection, so it
        /// runs inside the caller's audit transaction. A new row is inserted only when that
        /// conditional read returns nonzero, the same result OnDragDrop_ListView treats as a failed
        /// read. In that case it reads the document's metadata, inserts a reference row and, if the
        /// gallery browser exists, appends a list item, so a photo already referenced is not added
        /// twice.
        /// </summary>
        public void CopyToGallery(ExtCore_SqlConn sqlconn)
        {
            ListViewItem listviewitem;
            TrlDesk_Compact_GalleryBrowser galleryBrowser;
            TrlCore_SqlTable_Document sqldocument;

            TrlCore_SqlTable_Voter sqlvoter = this.CardVoterxx.sqlvoter;
            TrlCore_SqlTable_VoterDocument voterDocument = new TrlCore_SqlTable_VoterDocument(context);
            voterDocument.SelectColumn(voterDocument.DocumentId);
            voterDocument.SelectColumn(voterDocument.DocumentReferenceId);
            voterDocument.SelectColumn(voterDocument.Name);
            voterDocument.SelectColumn(voterDocument.OwnerId);
            // Matching on both owner and document id limits the lookup to this voter's current
            // photo.
            voterDocument.AltWhere(voterDocument.OwnerId, "=", sqlvoter.ContactId.Data);
            voterDocument.AltWhereAnd(voterDocument.DocumentId, "=", sqlvoter.DocumentId.Data);
            int intRet = voterDocument.SqlReadConditional(sqlconn);
            if (intRet != 0)
            {
                // Only metadata columns are selected, not the document bytes: name, category,
                // dates, size, thumbnail and image dimensions.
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

                // The select-only row is reused as the insert record, with its name taken from the
                // document.
                voterDocument.OwnerId.Data = sqlvoter.ContactId.Data;
                voterDocument.DocumentId.Data = sqlvoter.DocumentId.Data;
                voterDocument.Name.Text = sqldocument.Name.Text;
                voterDocument.SqlInsert(sqlconn);

                // The browser is null until the gallery has been built. The reference row is
                // inserted either way.
                galleryBrowser = this.CardVoterxx.Compactgallerybrowser;
                if (galleryBrowser != null)
                {
                    // The browser's sqldocumentreference object is loaded from the inserted
                    // reference and its document metadata. CreateDataRow and AddDocumentToFileList
                    // then turn it into the new list item.
                    galleryBrowser.sqldocumentreference.SqlInitialize();
                    galleryBrowser.sqldocumentreference.CopySelected(voterDocument);
                    galleryBrowser.sqldocumentreference.sqldocument.CopySelected(sqldocument);
                    galleryBrowser.sqldocumentreference.CreateDataRow();
                    listviewitem = galleryBrowser.AddDocumentToFileList();
                    galleryBrowser.ctlFileList.Items.Add(listviewitem);
                }
            }
        }

        /// <summary>
        /// FloatControl is created lazily by OnPicHover and owned by this panel, so it is disposed
        /// here and set to null. The IsDisposed check makes a repeated call do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed) return;

            if (disposing)
            {
                if (this.FloatControl != null)
                {
                    this.FloatControl.Dispose();
                    this.FloatControl = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lets the user pick an image file and passes the path to GetPhoto_Detail. A card that has
        /// not been saved yet is refused with a message.
        /// </summary>
        public void GetPhoto()
        {
            OpenFileDialog openfiledialog = new OpenFileDialog();
            DialogResult dialogresultResult;
            string strPath;

            TrlCore_SqlTable_Committee committee = context.global.sqlcommitteeLogon;

            if (CardVoterxx.CreateNewFlag)
            {
                ExtDesk_Util.DisplayError("Please press 'Save' before attempting to set photo.");
                return;
            }

            // The first filter lists the four image extensions and is preselected. The second
            // allows any file, which GetPhoto_Detail rejects unless its category is 2.
            openfiledialog.Filter = "Image Files (*.png;*.bmp;*.jpg;*.gif)|*.png;*.bmp;*.jpg;*.gif";
            openfiledialog.Filter += "|All files (*.*)|*.*";
            openfiledialog.FilterIndex = 1;
            openfiledialog.Title = "Find Image File";
            openfiledialog.RestoreDirectory = true;
            // The start folder comes from a per-user registry setting and falls back to the
            // current directory.
            openfiledialog.InitialDirectory = ExtCore_User.GetRegistry(context, 50095, System.IO.Directory.GetCurrentDirectory());
            dialogresultResult = openfiledialog.ShowDialog();

            if (dialogresultResult != DialogResult.OK) return;

            strPath = openfiledialog.FileName;

            // - if we got a valid file, save it as new default directory -------

            string strDefaultDir = System.IO.Path.GetDirectoryName(strPath);
            // The setting is written only when the folder changes. Picking Photos\a.jpg when the
            // dialog opened in Photos writes nothing.
            if (strDefaultDir != openfiledialog.InitialDirectory) ExtCore_User.SetRegistry(context, 50095, strDefaultDir);

            // - do rest of fuction ---------------------------------------------

            GetPhoto_Detail(strPath);
        }

        /// <summary>
        /// Loads an image file from disk and makes it the voter's photo. All checks run before any
        /// database work: the file must open, its length must fit in an int, its category must be
        /// 2, and it must not exceed the committee's maximum gallery image size. Each failed check
        /// shows an error and returns with the card unchanged. The bytes are then imported as a
        /// document in an audit transaction, the previous photo is moved to the gallery, and the
        /// new image is displayed.
        /// </summary>
        public void GetPhoto_Detail(string strPath)
        {
            ExtCore_SqlConn sqlconn = null;
            System.IO.FileInfo fileinfo = null;
            System.IO.FileStream filestream = null;
            int intLength;
            byte[] data;
            string strFileName, strFileExt;
            int intDocumentCategory, intDocumentId;


            TrlCore_SqlTable_Committee committee = context.global.sqlcommitteeLogon;

            try
            {
                // Any exception from opening, such as a missing file or denied access, leads to
                // the same message.
                fileinfo = new System.IO.FileInfo(strPath);
                filestream = fileinfo.OpenRead();
            }
            catch (Exception)
            {
                ExtDesk_Util.DisplayError("Unable to open file \"" + strPath + "\"");
                return;
            }

            try
            {
                // The length is narrowed to int below, so larger files are rejected here first.
                if (filestream.Length > Int32.MaxValue)
                {
                    ExtDesk_Util.DisplayError("The size of file \"" + strPath + "\" renders it inappropriate for storing in the Trail Blazer database.");
                    return;
                }

                intLength = (int)filestream.Length;
                strFileName = System.IO.Path.GetFileName(strPath);
                strFileExt = System.IO.Path.GetExtension(strPath);
                // Lower-casing makes .JPG and .jpg map to the same category.
                strFileExt = strFileExt.ToLower();
                intDocumentCategory = TrlCore_SqlTable_Document.GetDocumentCategory(context, strFileExt);
                if (intDocumentCategory != 2)
                {
                    ExtDesk_Util.DisplayError("File \"" + strPath + "\" is not a recognized image file.  Please select a file ending in one of the following extensions: \".bmp\",\".gif\",\".jpg\",\".png\".");
                    return;
                }

                int intMaxSize = committee.MaxGalleryImageSize.Data;
                // Zero means no limit was set for the committee, so 500000 bytes is used instead.
                // With that limit a 600000-byte file is rejected and a 400000-byte file passes.
                if (intMaxSize == 0) intMaxSize = 500000;
                if (intLength > intMaxSize)
                {
                    ExtDesk_Util.DisplayError("File \"" + strPath + "\" exceeds the maximum size of  " + ExtCore_Int32.GetFormatted(context, intMaxSize) + " bytes allowed for image files.");
                    return;
                }

                data = new byte[intLength];
                filestream.Read(data, 0, intLength);
            }
            finally
            {
                // The finally closes the stream on every way out of the try, including the early
                // returns after failed checks.
                filestream.Close();
            }

            TrlCore_SqlTable_Voter sqlvoter = this.CardVoterxx.sqlvoter;

            sqlvoter.BeginAuditTran(ref sqlconn,sqlvoter.TableId,sqlvoter.ContactId.Data,"Setting Photo: " + strFileName);
            // Event processing on the voter record is deferred while the import runs. The finally
            // ends the deferral even if Import throws.
            sqlvoter.BeginDeferEventProcessing();
            try
            {
                bool blnMatched;
                // Import returns the new document's id; blnMatched is not used afterwards.
                intDocumentId = TrlDraw_SqlTableExtension_Document.Import(context, sqlconn, fileinfo, data, strPath, strFileName, out blnMatched);
            }
            finally
            {
                sqlvoter.EndDeferEventProcessing();
            }
            
            // The old photo must go to the gallery before DocumentId is overwritten, because
            // CopyToGallery looks it up by the current id. A zero id means there is no old photo
            // to keep.
            if (sqlvoter.DocumentId.Data != 0) this. CopyToGallery(sqlconn);
            sqlvoter.DocumentId.Data = intDocumentId;
            sqlvoter.CommitAuditTran(ref sqlconn);

            // The display is built from the bytes already in memory rather than by reading the
            // document back.
            sqlvoter.sqldocument.Document.Data = data;
            this.Image = sqlvoter.sqldocument.Document.GetImage();
            int intWidth, intHeight;
            this.SizeImage(out intWidth, out intHeight);
            this.ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(this.context, this.Image, intWidth, intHeight);
            this.DisplayingNoPhotoImage = false;

            // Removes any help tooltip left over from the default picture, now that a real photo
            // is shown.
            if (this.Extension.ToolTip != null) this.Extension.SetToolTip(null);
           
            CardVoterxx.SetUpdated();

        }

        
        /// <summary>
        /// Copies a label's trimmed text to the clipboard when it is chosen from a context menu
        /// item. The label travels in the menu item's Tag. Any other sender, or a Tag that is not a
        /// label, leaves label null and throws.
        /// </summary>
        public void OnClick_Label_ToClipboard(Object sender, System.EventArgs eventargs)
        {
            String strWork = "";
            ExtDesk_Label label = null;

            // - get Control field --------------------------------------------

            if (sender is ExtDesk_ToolStripMenuItem)
            {
                ExtDesk_ToolStripMenuItem menuitem = (ExtDesk_ToolStripMenuItem)sender;
                if (menuitem.Tag is ExtDesk_Label) label = (ExtDesk_Label)menuitem.Tag;
            }

            if (label == null)
            {
                throw new ExtCore_Exception("core/label is null");
            }

            // - load clipboard -----------------------------------------------

            strWork = label.Text;
            strWork = strWork.Trim();
            Clipboard.SetText(strWork);
        }

        /// <summary>
        /// Prepare wires this to double-click, and also to single click when the default picture
        /// was shown.
        /// </summary>
        public void OnClickAddPhoto(Object sender, System.EventArgs evArgs)
        {
            GetPhoto();
        }

        /// <summary>
        /// Routes a drop by its data format, checking in a fixed order: an Outlook file group
        /// descriptor first, then a file list, then a list view. The first format present wins, and
        /// a drop with none of them is ignored.
        /// </summary>
        public void OnDragDrop(Object sender, DragEventArgs drageventargs)
        {
            IDataObject idataobject;

            idataobject = drageventargs.Data;

            object objWork;
            objWork = idataobject.GetData(ExtCore_DataFormat.FileGroupDescriptor);
            if (objWork != null)
            {
                // The descriptor arrives as a stream. The attachment bytes are fetched separately
                // from the same drag data.
                OnDragDrop_OutlookAttachment((System.IO.Stream)objWork, idataobject, drageventargs);
                return;
            }

            objWork = idataobject.GetData(DataFormats.FileDrop);
            if (objWork != null)
            {
                OnDragDrop_FileDrop(objWork);
                return;
            }

            objWork = idataobject.GetData(typeof(ExtDesk_ListView));
            if (objWork != null)
            {
                OnDragDrop_ListView(objWork);
                return;
            }
        }

        /// <summary>
        /// Accepts the drop only when exactly one path is given; dropping two files does nothing. A
        /// card that has not been saved yet is refused, as in GetPhoto.
        /// </summary>
        public void OnDragDrop_FileDrop(Object objWork)
        {
            if (CardVoterxx.CreateNewFlag)
            {
                ExtDesk_Util.DisplayError("Please press 'Save' before attempting to set photo.");
                return;
            }

            string[] astrFile = (string[])objWork;
            if (astrFile.Length != 1) return;
            string strPath = astrFile[0];
            GetPhoto_Detail(strPath);
        }

        /// <summary>
        /// Makes a gallery item the profile photo when it is dragged from the card's own gallery
        /// list. The drop is ignored when the gallery browser has not been built, the list is a
        /// different one, or not exactly one item is selected. If a different photo is set, it is
        /// first added to the gallery the same way CopyToGallery does it, but in its own audit
        /// transaction. For the new photo, only DocumentId on the in-memory record changes.
        /// </summary>
        public void OnDragDrop_ListView(Object objWork)
        {
            ExtDesk_ListView listview;
            Int32 intId, intRet, intProfileWidth, intProfileHeight;
            ListViewItem listviewitem;

            listview = (ExtDesk_ListView)objWork;

            // - error case: gallery browser hasn't been displayed yet --------
            if (CardVoterxx.Compactgallerybrowser == null) return;

            // - return if this event is not for the photo gallery listview ----
            if (listview != this.CardVoterxx.Compactgallerybrowser.ctlFileList) return;

            // - return if more than one item is selected ---------------------
            if (listview.SelectedItems.Count != 1) return;

            // - read document reference record from database ------------------

            TrlDesk_Compact_GalleryBrowser crd;
            TrlCore_SqlTable_Voter card;
            TrlCore_SqlTable_VoterDocument documentreference = new TrlCore_SqlTable_VoterDocument(context);
            documentreference.SelectColumn(documentreference.DocumentReferenceId);
            documentreference.SelectColumn(documentreference.DocumentId);
            listviewitem = listview.SelectedItems[0];
            // Tag holds the reference id as a boxed Int32, and the cast relies on that.
            intId = (Int32)listviewitem.Tag;
            intRet = documentreference.SqlReadConditional(null, intId);

            // A nonzero result means the reference row was not read, so the drop is abandoned.
            if (intRet != 0) return;

            // - update document id field ---------------------------------------

            card = this.CardVoterxx.sqlvoter;
            if (card.DocumentId.Data != 0)
            {
                // - photo is unchanged, so we just return without doing anything
                if (card.DocumentId.Data == documentreference.DocumentId.Data) return;

                // This repeats CopyToGallery's lookup on a default connection, because no
                // transaction is open yet. A transaction is opened only if a reference row has to
                // be inserted.
                TrlCore_SqlTable_VoterDocument voterDocument = new TrlCore_SqlTable_VoterDocument(context);
                voterDocument.SelectColumn(voterDocument.DocumentId);
                voterDocument.SelectColumn(voterDocument.DocumentReferenceId);
                voterDocument.SelectColumn(voterDocument.Name);
                voterDocument.SelectColumn(voterDocument.OwnerId);
                voterDocument.AltWhere(voterDocument.OwnerId, "=", card.ContactId.Data);
                voterDocument.AltWhereAnd(voterDocument.DocumentId, "=", card.DocumentId.Data);
                intRet = voterDocument.SqlReadConditional();
                if (intRet != 0)
                {
                    TrlCore_SqlTable_Document sqldocument = new TrlCore_SqlTable_Document(context);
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
                    sqldocument.SqlRead(null, card.DocumentId.Data);

                    ExtCore_SqlConn sqlconn = null;
                    card.BeginAuditTran(ref sqlconn, card.TableId, card.ContactId.Data, "Create Document Reference: " + card.GetDescription());
                    voterDocument.OwnerId.Data = card.ContactId.Data;
                    voterDocument.DocumentId.Data = card.DocumentId.Data;
                    voterDocument.Name.Text = sqldocument.Name.Text;
                    voterDocument.SqlInsert(sqlconn);
                    card.CommitAuditTran(ref sqlconn);

                    // The browser is known to be non-null here because of the check near the start
                    // of the method.
                    crd = this.CardVoterxx.Compactgallerybrowser;
                    crd.sqldocumentreference.SqlInitialize();
                    crd.sqldocumentreference.CopySelected(voterDocument);
                    crd.sqldocumentreference.sqldocument.CopySelected(sqldocument);
                    crd.sqldocumentreference.CreateDataRow();
                    listviewitem = crd.AddDocumentToFileList();
                    crd.ctlFileList.Items.Add(listviewitem);
                }
            }

            // Unlike the metadata reads above, this read selects the document bytes so the image
            // can be built.
            TrlCore_SqlTable_Document document = new TrlCore_SqlTable_Document(context);
            document.SelectColumn(document.DocumentId);
            document.SelectColumn(document.Document);
            document.SqlRead(null, documentreference.DocumentId.Data);
            card.DocumentId.Data = document.DocumentId.Data;
            this.Image = document.Document.GetImage();

            this.SizeImage(out intProfileWidth, out intProfileHeight);
            this.ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(this.context, this.Image, intProfileWidth, intProfileHeight);
            this.DisplayingNoPhotoImage = false;

            CardVoterxx.SetUpdated();
        }

        /// <summary>
        /// Makes an attachment dragged from Outlook the voter's photo. The descriptor stream's
        /// first 512 bytes are scanned from offset 76 for a file name ending in a zero byte, each
        /// byte becoming one char. If no zero byte appears in that range, the user is told to save
        /// the attachment to the desktop first. The attachment bytes come from the FileContents
        /// format as a MemoryStream and are imported under that name with no FileInfo. The rest
        /// matches GetPhoto_Detail: old photo to the gallery, new id, commit, display.
        /// </summary>
        public void OnDragDrop_OutlookAttachment(System.IO.Stream stream, IDataObject idataobject, DragEventArgs drageventargs)
        {
            bool blnMatched;
            Byte[] bytei;
            Byte[] bytes;
            System.IO.MemoryStream memorystream;
            System.Text.StringBuilder stringbuilder;
            Int32 intRet;
            Int32 i, intIcoHeight, intIcoWidth;
            Char charWork;
            String strDocFull, strDocFile;

            // - read stream and parse to find name of the attached file --------

            bytei = new byte[512];
            stream.Read(bytei, 0, 512);
            try
            {
                stringbuilder = new System.Text.StringBuilder();
                for (i = 76; i < bytei.Length; i++)
                {
                    if (bytei[i] == 0)
                    {
                        break;
                    }
                    charWork = Convert.ToChar(bytei[i]);
                    stringbuilder.Append(charWork);
                }

                // i reaches 512 only when the loop ends without finding a zero byte.
                if (i == bytei.Length)
                {
                    ExtDesk_Util.DisplayError("Unable to interpret Outlook file group descriptor -- drag/drop operation not completed.  You'll need to do the drag/drop operation in two steps: 1) drag the attachment to your desktop and 2) drag the attachment from the desktop to Trail Blazer.");
                    return;
                }
            }
            finally
            {
            }
            stream.Close();
            strDocFull = stringbuilder.ToString();
            // GetFileName drops any folder part. The short name is the document's name, and the
            // full string is passed as the path.
            strDocFile = System.IO.Path.GetFileName(strDocFull);

            // - read file contents in ------------------------------------------

            memorystream = (System.IO.MemoryStream)drageventargs.Data.GetData(ExtCore_DataFormat.FileContents, true);
            // Missing contents data stops the drop with an exception rather than a displayed
            // error.
            if (memorystream == null) throw new ExtCore_Exception();
            bytes = new Byte[memorystream.Length];
            // Rewinding first means the whole buffer is read from the start, wherever the stream
            // was positioned.
            memorystream.Position = 0;
            memorystream.Read(bytes, 0, (int)memorystream.Length);

            TrlCore_SqlTable_Voter card = this.CardVoterxx.sqlvoter;
            ExtCore_SqlConn sqlconn = null;
            card.BeginAuditTran(ref sqlconn, card.TableId, card.ContactId.Data, "Setting Photo: " + card.GetDescription());
            intRet = TrlDraw_SqlTableExtension_Document.Import(context, sqlconn, null, bytes, strDocFull, strDocFile, out blnMatched);
            // As in GetPhoto_Detail, the old photo is copied to the gallery before its id is
            // replaced.
            if (card.DocumentId.Data != 0) CopyToGallery(sqlconn);
            card.DocumentId.Data = intRet;
            card.CommitAuditTran(ref sqlconn);

            card.sqldocument.Document.Data = bytes;
            this.Image = card.sqldocument.Document.GetImage();
            int intWidth, intHeight;
            this.SizeImage(out intWidth, out intHeight);
            this.ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(this.context, this.Image, intWidth, intHeight);
            this.DisplayingNoPhotoImage = false;

            if (this.Extension.ToolTip != null) this.Extension.SetToolTip(null);
            CardVoterxx.SetUpdated();
        }

        /// <summary>
        /// Sets the cursor when a drag enters: Copy when ValidateDrag finds a supported format,
        /// None otherwise. It also turns off the hover preview until the pointer leaves.
        /// </summary>
        public void OnDragEnter(Object sender, DragEventArgs drageventargs)
        {
            bool blnDisplayCopy;
            blnDisplayCopy = this.ValidateDrag(drageventargs);

            if (blnDisplayCopy) drageventargs.Effect = DragDropEffects.Copy;
                                else                                drageventargs.Effect = DragDropEffects.None;
            SkipHoverProcessing = true;
        }

        public void OnDragOver(Object sender, DragEventArgs drageventargs)
        {
            // Sets Copy on every drag-over event, whatever the data. OnDragDrop ignores formats it
            // does not handle.
            drageventargs.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// While the default picture is shown, this sets the help tooltip once and returns.
        /// Otherwise, unless a drag is in progress, it shows Image in a floating control at the
        /// cursor, scaled so its longer side is 400 pixels. A 600x300 image gives 400x200, 300x600
        /// gives 200x400, and a square image takes the else branch at 400x400. The preview control
        /// is built once and reused.
        /// </summary>
        public void OnPicHover(Object sender, EventArgs eventargs)
        {
            Image image;
            Byte[] data;
            int intWidth, intHeight;
            if (DisplayingNoPhotoImage)
            {
                if (this.Extension.ToolTip == null)
                {
                    string strToolTip = "You can set this photo in one of two ways:\n- click here and select a photo from your computer file directory.\n- drag a photo here from your computer file directory, an Outlook email attachment, or the Gallery tab page.";
                    this.ctlPictureBox.SetToolTip(strToolTip);
                }
                return;
            }

            if (this.SkipHoverProcessing) return;

            // - build floatcontrol ---------------------------------------------

            if (this.FloatControl == null)
            {
                // The starting size is a placeholder. It is replaced by the scaled image's size
                // before the control is shown.
                FloatControl = new ExtDesk_Ctl_FloatControl(context);
                FloatControl.Size = new System.Drawing.Size(250, 200);
                FloatControl.TabStop = false;
                FloatControl.Visible = false;
            }

            FloatControl.Hide();
            try
            {

                if (!FloatControl.Visible)
                {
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

                    data = ExtDesk_Image.ResizeImage(context, Image, intWidth, intHeight, true, false);
                    image = ExtDesk_Image.ImageFromBytes(data);
                    FloatControl.BackgroundImage = image;
                    FloatControl.Size = image.Size;
                    FloatControl.Location = System.Windows.Forms.Cursor.Position;
                    FloatControl.ShowFloating();
                }
            }
            catch (Exception exError)
            {
                // If the application is shutting down after a failed reconnect, the exception is
                // rethrown instead of handled here.
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException(context, exError);
            }
        }

        /// <summary>
        /// Ends a hover or drag: previews are allowed again, the tooltip is removed, and any
        /// preview is hidden.
        /// </summary>
        public void OnPicLeave(Object sender, System.EventArgs eventargs)
        {
            SkipHoverProcessing = false;
            if (this.Extension.ToolTip != null) this.Extension.SetToolTip(null);
            if (this.FloatControl != null) this.FloatControl.Hide();
        }

        /// <summary>
        /// Builds the panel's one picture box in a single-section layout and wires its mouse and
        /// drag handlers. It sets the 140x85 size limits. If no Image was assigned beforehand, it
        /// loads the default picture and marks it as such, so a caller can set Image before calling
        /// to show an existing photo.
        /// </summary>
        public void Prepare()
        {
            bool blnWork;

            Layout = base.OpenLayout();
            Layout.y += 10;
            this.AutoScroll = true;
            MaxPictureBoxWidth = 140;
            MaxPictureBoxHeight = 85;
            Layout.OpenSection();
            Layout.OpenColumn();

            blnWork = false;
            if (Image == null)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - use default image");
                Image = TrlDesk_Resource.GetImage(context, "msn_people.bmp");
                DisplayingNoPhotoImage = true;
                blnWork = true;
            }

            ctlPictureBox = Layout.CreatePictureBox(MaxPictureBoxWidth, MaxPictureBoxHeight, (Bitmap)Image);
            ctlPictureBox.RegisterMouseHover(this.OnPicHover);
            ctlPictureBox.RegisterMouseLeave(this.OnPicLeave);
            ctlPictureBox.RegisterDoubleClick(this.OnClickAddPhoto);
            ctlPictureBox.RegisterDragEnter(this.OnDragEnter);
            ctlPictureBox.RegisterDragOver(this.OnDragOver);
            ctlPictureBox.RegisterDragDrop(this.OnDragDrop);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlPictureBox.left = " + ctlPictureBox.Left + ", ctlPictureBox.Top = " + ctlPictureBox.Top);
            // Single click sets a photo only when the default picture was shown when the box was
            // built. Double click is wired either way.
            if (blnWork) ctlPictureBox.RegisterClick(this.OnClickAddPhoto);
            int intWidth, intHeight;
            this.SizeImage(out intWidth, out intHeight);
            // CreatePictureBox was given the unscaled image. It is replaced here with a copy
            // scaled to fit 140x85.
            this.ctlPictureBox.Image = ExtDesk_Image.ResizeByFixedSize(this.context, this.Image, intWidth, intHeight);


            Layout.NewLine();

            Layout.CloseColumn();
            Layout.OpenColumn();

            Layout.CloseColumn();

            Layout.CloseSection();

            // Fixed panel height: the picture box is at most 85 pixels tall, placed 10 pixels
            // below the layout start.
            this.Height = 120;
            base.CloseLayout();
        }

        /// <summary>
        /// Scales Image to fit inside MaxPictureBoxWidth by MaxPictureBoxHeight, keeping its aspect
        /// ratio. Ratios are compared as integers multiplied by 1000, so with 140x85 the box ratio
        /// is 1647. A 400x200 image has ratio 2000 and is wider, giving width 140 and height
        /// 140*200/400 = 70. A 300x300 image has ratio 1000, giving height 85 and width 85. Image
        /// must have a nonzero height.
        /// </summary>
        public void SizeImage(out int intWidth, out int intHeight)
        {
            if ((Image.Width * 1000 / Image.Height) > (MaxPictureBoxWidth * 1000 / MaxPictureBoxHeight))
            {
                intWidth = MaxPictureBoxWidth;
                intHeight = (MaxPictureBoxWidth * Image.Height / Image.Width);
            }
            else
            {
                intHeight = MaxPictureBoxHeight;
                intWidth = (MaxPictureBoxHeight * Image.Width / Image.Height);
            }
            return;
        }

        /// <summary>
        /// Reports whether the drag carries a format OnDragDrop can handle: a file list, an
        /// ExtDesk_ListView item, or an Outlook file group descriptor. It does not check the file
        /// count, the extension or which list view, so a drag can be accepted here and still be
        /// ignored on drop. Every offered format is first written to the console.
        /// </summary>
        protected bool ValidateDrag(DragEventArgs drageventargs)
        {
            IDataObject idataobject;
            String[] astrFormat;
            object objWork;

            idataobject = drageventargs.Data;
            astrFormat = idataobject.GetFormats();
            foreach (string item in astrFormat)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - format = " + item);
            }

            // -- process as a file drop --------------------------------------

            objWork = idataobject.GetData(DataFormats.FileDrop);
            if (objWork != null) return true;

            // -- process as a list view drop ---------------------------------

            objWork = idataobject.GetData(typeof(ExtDesk_ListView));
            if (objWork != null) return true;

            // -- process as an email attachment ------------------------------
            objWork = idataobject.GetData(ExtCore_DataFormat.FileGroupDescriptor);

            if (objWork != null) return true;

            return false;
        }
    }
}
