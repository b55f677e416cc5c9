/*
 * Shows an image-resize dialog: a fixed-width left column holds the original-size label, a
 * width/height selector and resize options, and the right pane shows the image in a scrollable
 * picture panel. After setup, each change to the size fields, the aspect-ratio box, the scale-up
 * box or the keep-outer-dimensions box calls RenderImage. RenderImage resizes the image the
 * picture panel currently holds to the selected size and adds the result to that panel's undo
 * list. OriginalImageWidth, OriginalImageHeight and FileNameDisplayed are read while the controls
 * are built, so callers must set them before PrepareControls runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_EditImage : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Starting values for the width/height selector; they are read only when the left column
        /// is built, so later changes have no effect on the controls.
        /// </summary>
        public int       OriginalImageWidth;
        public int       OriginalImageHeight;
        public ExtDesk_Label ctlOriginalLabel;
        public ExtDesk_WidthHeightSelector ctlWidthHeightSelector;
        ExtDesk_SplitContainer SplitContainer;
        public ExtDesk_PictureBoxScrollablePanel ctlPictureScrollablePanel;
        ExtDesk_Panel ctlPanelLeft;
        ExtDesk_Panel ctlPanelRight;
        /// <summary>
        /// Appended to the window title after "Resize, ".
        /// </summary>
        public String FileNameDisplayed;
        ExtDesk_CheckBox ctlPreserveAspectRatio;
        ExtDesk_CheckBox ctlAllowImageToScaleUp;
        ExtDesk_CheckBox ctlCreateNewImage;
        ExtDesk_CheckBox ctlKeepOuterDimensionsIntact;
        public TrlDesk_Compact_EditImage(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51652;
            WindowPreferenceVersion = 1;
        }
        // -------------------------------------------------------------------------------
        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        /// <summary>
        /// Handles both the scale-up box and the keep-outer-dimensions box, since both only need a
        /// re-render.
        /// </summary>
        public void OnCheckAllowImageToScale(Object sender,EventArgs eventargs)
        {
            if (Initializing) return;
            RenderImage();
        }
        /// <summary>
        /// Keep-outer-dimensions is only available while the aspect ratio is preserved; unchecking
        /// the ratio also clears it, so it is never left checked while disabled.
        /// </summary>
        public void OnCheckChangedAspectRatio(Object sender,EventArgs eventargs)
        {
            if (Initializing) return;
            if (ctlPreserveAspectRatio.Checked)
            {
                ctlKeepOuterDimensionsIntact.Enabled = true;
            }
            else
            {
                ctlKeepOuterDimensionsIntact.Enabled = false;
                ctlKeepOuterDimensionsIntact.Checked = false;
            }
            RenderImage();
        }
        /// <summary>
        /// Registered on the text change of both the width and the height box, so every edit to
        /// either field re-renders.
        /// </summary>
        public void OnValueChanged_WidthHeightPicker(Object sender,EventArgs eventargs)
        {
            if (Initializing) return;
            RenderImage();
        }
        // -------------------------------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Resize, " + this.FileNameDisplayed;
            this.SupportsResizing = true;
            this.Size = new Size(750, 350);
            SplitContainer = new ExtDesk_SplitContainer(context);
            // Panel1 keeps its size when the window is resized, and the splitter is locked at 265,
            // which matches the 265-wide label in the left column.
            SplitContainer.Dock = DockStyle.Fill;            SplitContainer.FixedPanel = FixedPanel.Panel1;            SplitContainer.Width = 750;
            SplitContainer.Height = 350;
            SplitContainer.IsSplitterFixed = true;            SplitContainer.SplitterDistance = 265;            panel.Controls.Add(SplitContainer);
            ctlPanelLeft = new ExtDesk_Panel(context);
            ctlPanelLeft.Dock = DockStyle.Fill;
            ctlPanelRight = new ExtDesk_Panel(context);
            ctlPanelRight.Dock = DockStyle.Fill;
            // Both columns are filled through their own layouts before they are placed in the
            // split container.
            PrepareControls_Left(ctlPanelLeft.OpenLayout());
            PrepareControls_Right(ctlPanelRight.OpenLayout());
            SplitContainer.Panel1.Controls.Add(ctlPanelLeft);
            SplitContainer.Panel2.Controls.Add(ctlPanelRight);
        }        
        public void PrepareControls_Left(ExtDesk_Layout layout)
        {
            layout.y += 10;
            layout.x += 5;
            // Created with empty text; nothing in this class assigns its text.
            ctlOriginalLabel = layout.CreateLabel("", 265, true);
            layout.x += 5;
            layout.y += 10;
            ctlWidthHeightSelector = layout.CreateWidthHeightSelector("Width / Height", OriginalImageWidth, OriginalImageHeight);
            ctlWidthHeightSelector.ctlWidth.RegisterTextChanged(OnValueChanged_WidthHeightPicker);
            ctlWidthHeightSelector.ctlHeight.RegisterTextChanged(OnValueChanged_WidthHeightPicker);
            layout.x += 5;
            ctlPreserveAspectRatio = layout.CreateCheckBox("Preserve aspect ratio", 300, true);
            // Checked is set before the handler is registered, so this initial value does not
            // trigger a render.
            ctlPreserveAspectRatio.Checked = true;
            ctlPreserveAspectRatio.RegisterCheckedChanged(OnCheckChangedAspectRatio);
            layout.x += 20;
            ctlKeepOuterDimensionsIntact = layout.CreateCheckBox("Keep outer dimensions intact. Note: .Jpg and .Bmp files will render a white background.", 250, 38, false, true);
            ctlKeepOuterDimensionsIntact.RegisterCheckedChanged(OnCheckAllowImageToScale);
            layout.x += 5;
            ctlAllowImageToScaleUp = layout.CreateCheckBox("Allow image to scale larger than original", 300, true);
            ctlAllowImageToScaleUp.RegisterCheckedChanged(OnCheckAllowImageToScale);           
            layout.y += 50;
            layout.x += 5;
            ctlCreateNewImage = layout.CreateCheckBox("Create a new image", 300, true);
        }

        public void PrepareControls_Right(ExtDesk_Layout layout)
        {
            ctlPictureScrollablePanel = new ExtDesk_PictureBoxScrollablePanel(context);
            ctlPictureScrollablePanel.Prepare();
            ctlPictureScrollablePanel.Dock = DockStyle.Fill;
            layout.AddControl(ctlPictureScrollablePanel);
        }
        /// <summary>
        /// Each call works on whatever image the picture panel holds at that moment, with the
        /// current width, height, aspect-ratio and scale-up settings.
        /// </summary>
        public void RenderImage()
        {
            Image b;
            Boolean preserveaspectratio = false;
            Boolean allowScaleUp  = false;
            b = ctlPictureScrollablePanel.Image;
            preserveaspectratio = ctlPreserveAspectRatio.Checked;
            allowScaleUp = ctlAllowImageToScaleUp.Checked;
            // The image is converted to bytes because ResizeImage works on byte arrays, and the
            // result is converted back to an Image for display.
            byte[] imagebytes = ExtDesk_Image.BytesFromImage(b);
            imagebytes = ExtDesk_Image.ResizeImage(context, imagebytes, ctlWidthHeightSelector.ctlWidth.Data, ctlWidthHeightSelector.ctlHeight.Data, preserveaspectratio, allowScaleUp);
            Image resizedimage = ExtDesk_Image.ImageFromBytes(imagebytes);
            // The resized image goes onto the undo list rather than replacing the panel's image
            // directly.
            ctlPictureScrollablePanel.AddImageToUndoList(resizedimage);
        }
        public override void VerifyParameters()
        {
        }
    }
}
