/*
 * Shows a dialog that builds a web address for a stored document and lets the user copy it to the
 * clipboard with the process button. The left side of a fixed split holds the address box and, for
 * image documents only, a label, a width/height selector and a preserve-aspect-ratio check box.
 * The right side holds a scrollable picture panel. When the width or height changes, RenderImage
 * resizes the document image into the picture panel and SetUrl rebuilds the address with the new
 * size. Non-image documents get the address once, with no size controls or preview.
 */
using System;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{

    public class TrlDesk_Compact_GetImageUrl : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Document being addressed; it must be set before the dialog is prepared, since
        /// PrepareControls reads its name and category.
        /// </summary>
        public TrlCore_SqlTable_Document sqldocument;

        public ExtDesk_Button ctlCopy;
        public ExtDesk_RichTextBox ctlUrl;

        public ExtDesk_Label ctlOriginalLabel;
        /// <summary>
        /// Starting size handed to the width/height selector; the caller sets these before the
        /// controls are prepared.
        /// </summary>
        public int OriginalImageWidth;
        public int OriginalImageHeight;
        public ExtDesk_WidthHeightSelector ctlWidthHeightSelector;

        private ExtDesk_SplitContainer SplitContainer;
        public ExtDesk_PictureBoxScrollablePanel ctlPictureScrollablePanel;

        private ExtDesk_Panel ctlPanelLeft;
        private ExtDesk_Panel ctlPanelRight;

        private ExtDesk_CheckBox ctlPreserveAspectRatio;



        public TrlDesk_Compact_GetImageUrl(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51697;
            WindowPreferenceVersion = 1;
        }



        public override System.Windows.Forms.DialogResult ActionProcess(object sender, EventArgs eventargs)
        {

            // Copies the address through the URL box; the dialog then returns OK.
            ctlUrl.OnClickCopy(sender, eventargs);

            return System.Windows.Forms.DialogResult.OK;
        }


        public void OnCheckChangedAspectRatio(object sender, EventArgs eventargs)
        {
            // Skips events raised while the form is still being built.
            if (Initializing) return;
            ctlWidthHeightSelector.PreserveAspectRatio = ctlPreserveAspectRatio.Checked;
        }

        public void OnValueChanged_WidthHeightPicker(object sender, EventArgs eventargs)
        {
            if (Initializing) return;

            // A width or height above 2000 is ignored: no resize and no address change, so the
            // preview and URL keep the last accepted size.
            if (ctlWidthHeightSelector.ctlWidth.Data > 2000 || ctlWidthHeightSelector.ctlHeight.Data > 2000) return;

            RenderImage();
            SetUrl();
        }

        public override void PrepareControlButtons()
        {
            CreateControlButton_Cancel();
            CreateControlButton_Process("Copy URL to Clipboard", 160, ExtDesk_Icon.copy_clipboard16);

            if (AutoAccept) this.AcceptButton = Button_Process;
            if (AutoCancel) this.CancelButton = Button_Cancel;
        }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)

        {

            this.Text = "Get URL for " + sqldocument.Name.Text;

            this.SupportsResizing = true;

            this.Size = new System.Drawing.Size(750, 350);

            SplitContainer = new ExtDesk_SplitContainer(context);
            SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // The left panel keeps a fixed 265-pixel width and the splitter can't be dragged, so
            // only the preview side grows when the form is resized.
            SplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitContainer.Width = 750;
            SplitContainer.Height = 350;
            SplitContainer.IsSplitterFixed = true;
            SplitContainer.SplitterDistance = 265;

            panel.Controls.Add(SplitContainer);

            ctlPanelLeft = new ExtDesk_Panel(context);
            ctlPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;

            ctlPanelRight = new ExtDesk_Panel(context);
            ctlPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;


            PrepareControls_Left(ctlPanelLeft.OpenLayout());
            PrepareControls_Right(ctlPanelRight.OpenLayout());


            SplitContainer.Panel1.Controls.Add(ctlPanelLeft);
            SplitContainer.Panel2.Controls.Add(ctlPanelRight);

        }


        public void PrepareControls_Left(ExtDesk_Layout layout)
        {
            // Size controls exist only for image documents; for other categories
            // ctlWidthHeightSelector and ctlPreserveAspectRatio stay null and the change handlers
            // are never registered.
            if (sqldocument.DocumentCategoryId.Data == (int)TrlCore_Enum_DocumentCategory.Image)
            {

                layout.y += 10;
                layout.x += 5;
                ctlOriginalLabel = layout.CreateLabel("", 265, true);
                layout.x += 5;

                layout.y += 10;
                ctlWidthHeightSelector = layout.CreateWidthHeightSelector("Width / Height", OriginalImageWidth, OriginalImageHeight);
                ctlWidthHeightSelector.ctlWidth.RegisterTextChanged(OnValueChanged_WidthHeightPicker);
                ctlWidthHeightSelector.ctlHeight.RegisterTextChanged(OnValueChanged_WidthHeightPicker);

                layout.x += 5;
                ctlPreserveAspectRatio = layout.CreateCheckBox("Preserve aspect ratio", 300, true);
                // Set before the handler is registered, so this initial value is not pushed to the
                // selector here.
                ctlPreserveAspectRatio.Checked = true;
                ctlPreserveAspectRatio.RegisterCheckedChanged(OnCheckChangedAspectRatio);
            }

            ExtDesk_GroupBox ctlUrlGroup = layout.OpenGroup("Web Address (URL)");

            layout.y += 5;


            ctlUrl = layout.CreateRichTextBox(250, 60, true);
            ctlUrl.ReadOnly = true;

            layout.CloseGroup();


            layout.NewLine();



            // Called last, after ctlUrl and any size controls exist, so the box shows an address
            // as soon as the form opens.
            SetUrl();

        }


        public void PrepareControls_Right(ExtDesk_Layout layout)
        {

            ctlPictureScrollablePanel = new ExtDesk_PictureBoxScrollablePanel(context);
            ctlPictureScrollablePanel.ShowToolStrip = false;
            ctlPictureScrollablePanel.Prepare();
            ctlPictureScrollablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layout.AddControl(ctlPictureScrollablePanel);

        }

        /// <summary>
        /// Reads the document image, resizes it to the selected width and height without cropping
        /// while honoring the aspect-ratio box, passes it to ExtDesk_Image.RotateIfNeeded, and
        /// pushes the result onto the picture panel's undo list. Only the size-change handler calls
        /// it, and that handler exists only for image documents.
        /// </summary>
        public void RenderImage()
        {
            bool blnPreserveAspectRatio = false;
            bool blnShouldCrop = false;

            blnPreserveAspectRatio = ctlPreserveAspectRatio.Checked;
            byte[] imageBytes_Base = ExtDesk_Image.BytesFromImage(sqldocument.Document.GetImage());
            byte[] imageBytes = ExtDesk_Image.ResizeImage(context, imageBytes_Base, ctlWidthHeightSelector.ctlWidth.Data, ctlWidthHeightSelector.ctlHeight.Data, blnPreserveAspectRatio, blnShouldCrop);

            System.Drawing.Image imageOriginal = ExtDesk_Image.ImageFromBytes(imageBytes);
            ExtDesk_Image.RotateIfNeeded(imageOriginal);

            ctlPictureScrollablePanel.AddImageToUndoList(imageOriginal);

        }



        public void SetUrl()
        {
            // The address is the fixed host, the database name and a slash, followed by the
            // encrypted document part.
            ctlUrl.Text = "https://www.docs-host.example/" + sqldocument.sqldatabase.DatabaseNameProperty + "/";
            // Image addresses carry the selected width and height; the else branch is the only one
            // usable for non-image documents, whose size selector is never created.
            if (sqldocument.DocumentCategoryId.Data == (int)TrlCore_Enum_DocumentCategory.Image)
                ctlUrl.Text += sqldocument.GetDocumentUrlEncrypted(ctlWidthHeightSelector.ctlWidth.Data, ctlWidthHeightSelector.ctlHeight.Data, 0);
            else
                ctlUrl.Text += sqldocument.GetDocumentUrlEncrypted();
        }



        public override void VerifyParameters()
        {


        }



    }



}
