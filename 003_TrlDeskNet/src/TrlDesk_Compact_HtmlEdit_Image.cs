/*
 * Runs the Image Properties dialog for a CKEditor-hosted HTML editor. It either edits the img
 * element currently selected in the editor or inserts a new one, taking the picture from the
 * system gallery document table or from a web address. On opening, PrepareControlsAsync builds the
 * controls and asks the editor for the selected element's name. When that element is an img,
 * PrepareControls_GetExistingDefinition reads its src, size, margins, border and alignment back
 * into the controls. Width and height edits are kept in proportion and previewed through a shared
 * ChangingSize flag that stops the text-changed handlers from re-entering. ActionProcessAsync
 * validates the choices and records new web addresses, and ActionProcess_PrepareImageElement
 * writes the attributes and styles to the editor element.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Threading.Tasks;

namespace TrlDeskNet
{
/// <summary>
/// Dialog panel whose controls are public fields. The Webbrowsereditor field must be set before
/// PrepareControlsAsync runs, because preparation queries the editor straight away.
/// </summary>
public class TrlDesk_Compact_HtmlEdit_Image : TrlDesk_Panel_Process
{
/// <summary>
/// Ids stored with the alignment combo box entries and read back with GetId. The switch in
/// ActionProcess_PrepareImageElement throws for any id other than these three.
/// </summary>
private const int
        AlignmentNotSet = 51253,
        AlignmentLeft = 51254,
        AlignmentRight = 51255;
public ExtDesk_Panel
        PanelImage,
        PanelImageUnit,
        PanelImageLocExternal;
public ExtDesk_PictureBox
        ctlImage;
public ExtDesk_TextBox
        ctlAlternativeText,
        ctlImageName;
public ExtDesk_ComboBox
        ctlImageUrl;
public ExtDesk_TextBox
        ctlLinkName;
public ExtDesk_ComboBox
        ctlLinkUrl;
public ExtDesk_ToolStripButton
        ctlImageBrowseGallery,
        ctlLinkBrowseGallery,
        ctlImageLoad,
        ctlImageDelete,
        ctlLinkLoad,
        ctlLinkDelete;
public ExtDesk_CheckBox
        ctlLockRatio;
public ExtDesk_WebBrowserEditor
        Webbrowsereditor;
public ExtDesk_WidthHeightSelector
        ctlSize;
public ExtDesk_ComboBox
        ctlAlignment;
public ExtDesk_GroupBox
        GroupboxImageLocation,
        GroupboxImageAttribute,
        GroupboxLinkLocation;
public ExtDesk_NumericUpDown
        ctlBorderWidth,
        ctlLeftMargin;
public ExtDesk_IntegerBox
        ctlRightMargin;
public ExtDesk_NumericUpDown
        ctlTopMargin;
public ExtDesk_IntegerBox
        ctlBottomMargin,
        ctlHeight,
        ctlWidth,
        ctlOriginalHeight,
        ctlOriginalWidth;
public ExtDesk_RadioButton
    ctlImageLocGallery,
        ctlImageLocExternal,
        ctlLinkLocGallery,
        ctlLinkLocExternal;
public ExtDesk_TabControl
        TabControl;
public ExtDesk_TabPage
        TabpageImageInfo,
        TabpageLink;
public ExtDesk_ToolStrip
        ToolStripWidth,
        ToolstripHeight,
        ToolstripImageLocGallery,
        ToolstripImageLocExternal,
        ToolstripLinkLocGallery,
        ToolstripLinkLocExternal;
public ExtDesk_ToolStripPanel
        ToolStripPanelWidth,
        ToolStripPanelHeight,
        ToolStripPanelImageLocGallery,
        ToolStripPanelImageLocExternal,
        ToolStripPanelLinkLocGallery,
        ToolStripPanelLinkLocExternal;
/// <summary>
/// Unscaled image from the gallery or the web. AdjustImageSize resamples this, not the preview, so
/// repeated resizes do not compound quality loss. While it is null, AdjustImageSize does nothing.
/// </summary>
public Image
    OriginalImage;
/// <summary>
/// Set around every programmatic change to width or height. OnTextChanged_Width,
/// OnTextChanged_Height and the Restore handlers return early while it is set, so one adjustment
/// cannot cascade into another. Each setter clears it in a finally block.
/// </summary>
public bool
        ChangingSize = false;
/// <summary>
/// True when the editor's selection was not an img. ActionProcess_PrepareImageElement then creates
/// a new img element before setting attributes on it.
/// </summary>
public bool
        InsertImage = false;
/// <summary>
/// Gallery document ids chosen through the Browse buttons or decoded from an existing src.
/// GetLinkUrl treats 0 as no document chosen.
/// </summary>
public int
        ImageDocumentId = 0,
        LinkDocumentId = 0;
public string
        HtmlImageId = null;
public object
        ImageElement = null,
        LinkElement = null;
/// <summary>
/// WindowId and WindowPreferenceVersion are values passed to the base panel. The remaining flags
/// make the base class go through the asynchronous action path and accept or cancel automatically.
/// </summary>
public TrlDesk_Compact_HtmlEdit_Image(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
{
WindowId = 51701;
WindowPreferenceVersion = 1;
ProcessAsynchronously = true;
AutoAccept = true;
AutoCancel = true;
}
/// <summary>
/// The constructor sets ProcessAsynchronously, and this synchronous entry point throws an
/// ExtCore_Exception whenever it is reached.
/// </summary>
public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs eventargs)
{
throw new ExtCore_Exception("This method should not have been called");
}
/// <summary>
/// Validates the dialog before it closes. It returns Abort after showing an error, or OK. When a
/// web address typed by hand is not yet in the URL table, it adds it there so LoadImageUrls offers
/// it next time.
/// </summary>
public async override Task<System.Windows.Forms.DialogResult>
ActionProcessAsync(object sender, System.EventArgs eventargs)
{
ExtCore_SqlConn
        sqlconn = null;
TrlCore_SqlTable_EmailImageUrl
        sqlemailimageurl;
int
        rc;
// The product limit is 2000 × 2000 = 4,000,000. For example, 2500 × 1700 = 4,250,000 aborts, while
// 2000 × 2000 passes. A wide but short image such as 3000 × 1000 also passes, because only the
// product is tested.
if ((ctlWidth.Data * ctlHeight.Data) > 4000000)
    {
    ExtDesk_Util.DisplayError("Unable to handle an image this large -- please specify values of 2000 or under for both width and height");
    return
    DialogResult.Abort;
    }
// A gallery image counts as chosen once ctlImageName holds a name, which the gallery browser or
// the existing definition fills in.
if (ctlImageLocGallery.Checked == true)
    {
    if (ctlImageName.Text == "")
        {
        ExtDesk_Util.DisplayError("Please browse and select an image from the system gallery.  Alternatively, please specify the address (URL) of an image on a public web server.");
        return
        DialogResult.Abort;
        }
    }
else
    {
    if (ctlImageUrl.Text.Trim() == "")
        {
        ExtDesk_Util.DisplayError("Please select an image, either from the system gallery or a public web server.");
        return
        DialogResult.Abort;
        }
    // An index of -1 means the text was typed or pasted rather than picked from the list, so it
    // may be new to the URL table.
    if (ctlImageUrl.SelectedIndex == -1)
        {
        sqlemailimageurl = new TrlCore_SqlTable_EmailImageUrl(context);
        // The length is checked against the Url column's MaxLength before any database work, so an
        // over-long address is reported instead of being sent to the insert.
        if (ctlImageUrl.Text.Length > sqlemailimageurl.Url.MaxLength)
            {
            ExtDesk_Util.DisplayError(string.Format("The URL length of {0} exceeds the maximum length allowed of {1}.", ctlImageUrl.Text.Length, sqlemailimageurl.Url.MaxLength));
            return
            DialogResult.Abort;
            }
        // Looks the address up by exact text match, reading only the id and URL columns, with no
        // connection passed in.
        sqlemailimageurl.SelectColumn(sqlemailimageurl.EmailImageUrlId);
        sqlemailimageurl.SelectColumn(sqlemailimageurl.Url);
        sqlemailimageurl.AltWhere(sqlemailimageurl.Url, "=", ctlImageUrl.Text);
            rc = sqlemailimageurl.SqlReadConditional(sqlconn : null);
        // Only when the conditional read returns nonzero is a row inserted. The insert runs inside
        // an audit transaction whose commit records the table, the new id and a description naming
        // the URL.
        if (rc != 0)
            {
            sqlemailimageurl.BeginAuditTran(ref sqlconn);
            sqlemailimageurl.Url.Text = ctlImageUrl.Text;
        sqlemailimageurl.SqlInsert(sqlconn);
        sqlemailimageurl.CommitAuditTran(ref sqlconn, sqlemailimageurl.TableId, sqlemailimageurl.EmailImageUrlId.Data, "Create image URL record: " + ctlImageUrl.Text);
            }
        }
    }
return
DialogResult.OK;
}
/// <summary>
/// Writes the dialog's settings onto the editor's current element. A new img is created first when
/// InsertImage is set. Every later call targets whichever element the editor treats as current.
/// Each change is awaited in sequence, so the attributes are applied in the order written here.
/// </summary>
public async Task<int>
ActionProcess_PrepareImageElement()
{
string
        strUrl;
if (InsertImage == true)
    {
    await
    Webbrowsereditor.CKEditor_Editor_CreateAndInsertNewElementAsync("img");
    }
// GetImageUrl builds the src from the gallery document, scaled to the chosen size, or uses the
// typed web address as it stands.
strUrl = GetImageUrl();
await
Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("src", strUrl);
if (ctlAlternativeText.Text != "")
    {
    await
    Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("alt", ctlAlternativeText.Text);
    }
// Explicit sizes are written only for web images, and only when they differ from the loaded
// image's dimensions. Gallery images carry their size inside the address from GetImageUrl instead.
// Each dimension is set both as an attribute and as a px style.
if (ctlImageLocExternal.Checked == true)
    {
    if (ctlWidth.Data != ctlOriginalWidth.Data || ctlHeight.Data != ctlOriginalHeight.Data)
        {
        await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("width", ctlWidth.Text);
        await
        Webbrowsereditor.CKEditor_Editor_SetElementStyleAsync("width", ctlWidth.Text + "px");
        await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("height", ctlHeight.Text);
        await
        Webbrowsereditor.CKEditor_Editor_SetElementStyleAsync("height", ctlHeight.Text + "px");
        }
    }
// hspace and vspace are written only for nonzero margins.
if (ctlLeftMargin.Data != 0)
    {
    await
    Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("hspace", ctlLeftMargin.Text);
    }
if (ctlTopMargin.Data != 0)
    {
    await
    Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("vspace", ctlTopMargin.Text);
    }
// The CSS margin shorthand with two values is vertical then horizontal. For example, top 5 and
// left 10 give "5px 10px". PrepareControls_GetExistingDefinition parses this same form when
// reading it back.
if (ctlLeftMargin.Data != 0 || ctlTopMargin.Data != 0)
    {
    await
    Webbrowsereditor.CKEditor_Editor_SetElementStyleAsync("margin", ctlTopMargin.Text + "px " + ctlLeftMargin.Text + "px");
    }
// The border is always written, including a width of 0.
await
Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("border", ctlBorderWidth.Text);
await
Webbrowsereditor.CKEditor_Editor_SetElementStyleAsync("border-width", ctlBorderWidth.Text + "px");
// Left and right set both the legacy align attribute and a CSS float. The not-set case leaves the
// element as it is.
switch (ctlAlignment.GetId())
    {
    case AlignmentNotSet:
        break;
    case AlignmentLeft:
        await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("align", "left");
        await
        Webbrowsereditor.CKEditor_Editor_SetElementStyleAsync("float", "left");
        break;
    case AlignmentRight:
        await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("align", "right");
        await
        Webbrowsereditor.CKEditor_Editor_SetElementStyleAsync("float", "right");
        break;
    default:
    throw
    new ExtCore_Exception();
    }
return
0;
}
/// <summary>
/// Recomputes height from width using the original proportions, with integer division truncating.
/// For example, an original of 400 × 300 with width 200 gives 200 × 300 / 400 = 150, and width 101
/// gives 30300 / 400 = 75. Nothing changes while either original dimension is 0, which avoids
/// dividing by zero.
/// </summary>
public void AdjustHeightForRatio()
{
if (ctlLockRatio.Checked == true)
    {
    if (ctlOriginalWidth.Data != 0 & ctlOriginalHeight.Data != 0)
        ctlHeight.Data = ctlWidth.Data * ctlOriginalHeight.Data / ctlOriginalWidth.Data;
    }
}
/// <summary>
/// Resizes the preview box to the chosen width and height, then replaces its picture with
/// OriginalImage resampled to that size. The result goes through a byte array via ExtDesk_Image.
/// </summary>
public void AdjustImageSize()
{
byte[]
        bytes;
if (OriginalImage == null) return;
ctlImage.Size = new Size(ctlWidth.Data, ctlHeight.Data);
bytes = ExtDesk_Image.ResizeImage(context, OriginalImage, ctlImage.Width, ctlImage.Height);
ctlImage.Image = ExtDesk_Image.ImageFromBytes(bytes);
}
/// <summary>
/// Counterpart of AdjustHeightForRatio. For example, an original of 400 × 300 with height 150 gives
/// width 150 × 400 / 300 = 200.
/// </summary>
public void AdjustWidthForRatio()
{
if (ctlLockRatio.Checked == true)
    {
    if (ctlOriginalWidth.Data != 0 & ctlOriginalHeight.Data != 0)
        ctlWidth.Data = ctlHeight.Data * ctlOriginalWidth.Data / ctlOriginalHeight.Data;
    }
}
/// <summary>
/// Empties the preview and zeroes both the original and adjusted sizes in one chained assignment.
/// ChangingSize is set so the text-changed handlers ignore these writes.
/// </summary>
public void ClearImage()
{
ctlImage.Image = null;
ChangingSize = true;
try
    {
    ctlOriginalWidth.Data
    = ctlOriginalHeight.Data
    = ctlWidth.Data
    = ctlHeight.Data
    = 0;
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Shrinks height only when it stays at least 1. With a decrement of 10, a height of 12 becomes 2,
/// but a height of 10 is left unchanged. Width then follows the ratio, and the preview is redrawn.
/// </summary>
public void DecrementHeight(int intDecrement)
{
ChangingSize = true;
try
    {
    if (ctlHeight.Data > intDecrement)
        {
        ctlHeight.Data -= intDecrement;
        AdjustWidthForRatio();
        AdjustImageSize();
        }
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Width counterpart of DecrementHeight, with the same rule that the value must exceed the
/// decrement.
/// </summary>
public void DecrementWidth(int intDecrement)
{
ChangingSize = true;
try
    {
    if (ctlWidth.Data > intDecrement)
        {
        ctlWidth.Data -= intDecrement;
        AdjustHeightForRatio();
        AdjustImageSize();
        }
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Builds the src for the chosen image. For a gallery image, it reads the document by
/// ImageDocumentId and forms the address from the document host, the database name and the
/// document's encrypted URL for the current width and height. Otherwise it returns the combo box
/// text.
/// </summary>
public string GetImageUrl()
{
string
        strUrl;
TrlCore_SqlTable_Document
        sqldocument;
if (ctlImageLocGallery.Checked == true)
    {
    sqldocument = new TrlCore_SqlTable_Document(context);
    sqldocument.SelectColumn(sqldocument.DocumentId);
    sqldocument.SelectColumn(sqldocument.ByteSummaryValue);
    sqldocument.SelectColumn(sqldocument.Name);
    sqldocument.SqlRead(sqlconn : null, ImageDocumentId);
    strUrl = "https://www.docs-host.example/" + sqldocument.sqldatabase.DatabaseNameProperty + "/";
    strUrl += sqldocument.GetDocumentUrlEncrypted(ctlWidth.Data, ctlHeight.Data, 0);
    }
else
    {
    strUrl = ctlImageUrl.Text;
    }
return
strUrl;
}
/// <summary>
/// Same as GetImageUrl for the link target, except that the encrypted URL carries no size. It
/// returns null when the gallery option is chosen but no document has been picked yet.
/// </summary>
public string GetLinkUrl()
{
string
        strUrl;
TrlCore_SqlTable_Document
        sqldocument;
if (ctlLinkLocGallery.Checked == true)
    {
    if (LinkDocumentId == 0) return null;
    sqldocument = new TrlCore_SqlTable_Document(context);
    sqldocument.SelectColumn(sqldocument.DocumentId);
    sqldocument.SelectColumn(sqldocument.ByteSummaryValue);
    sqldocument.SelectColumn(sqldocument.Name);
    sqldocument.SqlRead(sqlconn : null, LinkDocumentId);
    strUrl = "https://www.docs-host.example/" + sqldocument.sqldatabase.DatabaseNameProperty + "/";
    strUrl += sqldocument.GetDocumentUrlEncrypted();
    }
else
    {
    strUrl = ctlLinkUrl.Text;
    }
return
strUrl;
}
/// <summary>
/// Adds to height with no upper bound here. Width then follows the ratio, and the preview is
/// redrawn.
/// </summary>
public void IncrementHeight(int intIncrement)
{
ChangingSize = true;
try
    {
    ctlHeight.Data += intIncrement;
    AdjustWidthForRatio();
    AdjustImageSize();
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Adds to width. Height then follows the ratio, and the preview is redrawn.
/// </summary>
public void IncrementWidth(int intIncrement)
{
ChangingSize = true;
try
    {
    ctlWidth.Data += intIncrement;
    AdjustHeightForRatio();
    AdjustImageSize();
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Refills the image address list from the URL table, sorted by URL. The additions are wrapped in
/// BeginUpdate and EndUpdate so the combo box redraws once. The drop-down is then widened to fit
/// the entries.
/// </summary>
public void LoadImageUrls()
{
int
        i;
TrlCore_SqlTable_EmailImageUrl
        sqlemailimageurl;
ctlImageUrl.Items.Clear();
sqlemailimageurl = new TrlCore_SqlTable_EmailImageUrl(context);
sqlemailimageurl.SelectColumn(sqlemailimageurl.EmailImageUrlId);
sqlemailimageurl.SelectColumn(sqlemailimageurl.Url);
sqlemailimageurl.SetOrder(sqlemailimageurl.Url);
sqlemailimageurl.SqlLoad(sqlconn : null);
ctlImageUrl.BeginUpdate();
for (i = 0; i < sqlemailimageurl.dtable.Rows.Count; i++)
    {
    sqlemailimageurl.GetData(i);
    ctlImageUrl.Add(sqlemailimageurl.Url.Text);
    }
ctlImageUrl.EndUpdate();
ctlImageUrl.AutoSizeDropDownWidth();
}
public void LoadLinkUrls()
{
int
        i;
TrlCore_SqlTable_EmailLinkUrl
        sqlemaillinkurl;
ctlLinkUrl.Items.Clear();
sqlemaillinkurl = new TrlCore_SqlTable_EmailLinkUrl(context);
sqlemaillinkurl.SelectColumn(sqlemaillinkurl.EmailLinkUrlId);
sqlemaillinkurl.SelectColumn(sqlemaillinkurl.Url);
sqlemaillinkurl.SetOrder(sqlemaillinkurl.Url);
sqlemaillinkurl.SqlLoad(sqlconn : null);
ctlLinkUrl.BeginUpdate();
for (i = 0; i < sqlemaillinkurl.dtable.Rows.Count; i++)
    {
    sqlemaillinkurl.GetData(i);
    ctlLinkUrl.Add(sqlemaillinkurl.Url.Text);
    }
ctlLinkUrl.EndUpdate();
ctlLinkUrl.AutoSizeDropDownWidth();
}
/// <summary>
/// Switching to a web image forgets the gallery choice, clears the preview and sizes, updates the
/// button states and reloads the saved addresses.
/// </summary>
public void OnCheckedChanged_ImageLocExternal(object sender, System.EventArgs eventargs)
{
if (ctlImageLocExternal.Checked == true)
    {
    ctlImageName.Text = "";
    ImageDocumentId = 0;
    ClearImage();
    ctlImageUrl.Focus();
    SetControlsEnableState();
    LoadImageUrls();
    }
}
/// <summary>
/// Switching to a gallery image clears the web address. SkipEventProcessing is raised around the
/// clearing and reset in finally even if clearing throws.
/// </summary>
public void OnCheckedChanged_ImageLocGallery(object sender, System.EventArgs eventargs)
{
if (ctlImageLocGallery.Checked == true)
    {
    ctlImageUrl.Extension.SkipEventProcessing = true;
    try
        {
        ctlImageUrl.SelectedIndex = -1;
        ctlImageUrl.Text = "";
        }
    finally
        {
        ctlImageUrl.Extension.SkipEventProcessing = false;
        }
    ClearImage();
    SetControlsEnableState();
    }
}
/// <summary>
/// Switching the link to a web address forgets the gallery document and reloads the saved link
/// addresses.
/// </summary>
public void OnCheckedChanged_LinkLocExternal(object sender, System.EventArgs eventargs)
{
if (ctlLinkLocExternal.Checked == true)
    {
    ctlLinkName.Text = "";
    LinkDocumentId = 0;
    ctlLinkUrl.Focus();
    SetControlsEnableState();
    LoadLinkUrls();
    }
}
public void OnCheckedChanged_LinkLocGallery(object sender, System.EventArgs eventargs)
{
if (ctlLinkLocGallery.Checked == true)
    {
    ctlLinkUrl.Text = "";
    SetControlsEnableState();
    }
}
/// <summary>
/// Turning the ratio lock on immediately recomputes height from the current width and redraws the
/// preview.
/// </summary>
public void OnCheckedChanged_LockRatio(object sender, System.EventArgs eventargs)
{
if (ctlLockRatio.Checked == true)
    {
    AdjustHeightForRatio();
    AdjustImageSize();
    }
}
/// <summary>
/// Each step button calls the shared increment or decrement method with a fixed amount of 1, 10 or
/// 50 pixels.
/// </summary>
public void OnClick_DecrementHeight1(object sender, System.EventArgs evArgs)
{
DecrementHeight(1);
}
public void OnClick_DecrementHeight10(object sender, System.EventArgs evArgs)
{
DecrementHeight(10);
}
public void OnClick_DecrementHeight50(object sender, System.EventArgs evArgs)
{
DecrementHeight(50);
}
public void OnClick_DecrementWidth1(object sender, System.EventArgs evArgs)
{
DecrementWidth(1);
}
public void OnClick_DecrementWidth10(object sender, System.EventArgs evArgs)
{
DecrementWidth(10);
}
public void OnClick_DecrementWidth50(object sender, System.EventArgs evArgs)
{
DecrementWidth(50);
}
/// <summary>
/// Removes the current address from the saved list after the user confirms. The database row is
/// deleted inside an audit transaction only when a read by exact URL returns 0. The item is then
/// removed from the combo box at its selected index, and the text is cleared.
/// </summary>
public void OnClick_DeleteImageListItem(object sender, System.EventArgs evArgs)
{
System.Windows.Forms.DialogResult
        dr;
TrlCore_SqlTable_EmailImageUrl
        sqlemailimageurl;
ExtCore_SqlConn
        sqlconn_audit = null;
int
        rc;
dr = ExtDesk_MessageBox.VerifyIntent(this, "The web address \"" + ctlImageUrl.Text + "\" will be removed from the drop-down web address list.  Do you wish to proceed?");
if (dr != System.Windows.Forms.DialogResult.OK) return;
sqlemailimageurl = new TrlCore_SqlTable_EmailImageUrl(context);
sqlemailimageurl.SelectColumn(sqlemailimageurl.EmailImageUrlId);
sqlemailimageurl.AltWhere(sqlemailimageurl.Url, "=", ctlImageUrl.Text);
        rc = sqlemailimageurl.SqlReadConditional(sqlconn: null);
if (rc == 0)
    {
    sqlemailimageurl.BeginAuditTran(ref sqlconn_audit);
    sqlemailimageurl.SqlDelete(sqlconn_audit, sqlemailimageurl.EmailImageUrlId.Data);
    sqlemailimageurl.CommitAuditTran(ref sqlconn_audit, sqlemailimageurl.TableId, sqlemailimageurl.EmailImageUrlId.Data, "Delete image URL record: " + ctlImageUrl.Text);
    }
ctlImageUrl.Items.RemoveAt(ctlImageUrl.SelectedIndex);
ctlImageUrl.Text = "";
}
/// <summary>
/// Link counterpart of OnClick_DeleteImageListItem, working on the link URL table and combo box.
/// </summary>
public void OnClick_DeleteLinkListItem(object sender, System.EventArgs evArgs)
{
System.Windows.Forms.DialogResult
        dr;
TrlCore_SqlTable_EmailLinkUrl
        sqlemaillinkurl;
ExtCore_SqlConn
        sqlconn_audit = null;
int
        rc;
dr = ExtDesk_MessageBox.VerifyIntent(this, "The web address \"" + ctlLinkUrl.Text + "\" will be removed from the drop-down web address list.  Do you wish to proceed?");
if (dr != System.Windows.Forms.DialogResult.OK) return;
sqlemaillinkurl = new TrlCore_SqlTable_EmailLinkUrl(context);
sqlemaillinkurl.SelectColumn(sqlemaillinkurl.EmailLinkUrlId);
sqlemaillinkurl.AltWhere(sqlemaillinkurl.Url, "=", ctlLinkUrl.Text);
        rc = sqlemaillinkurl.SqlReadConditional(sqlconn: null);
if (rc == 0)
    {
    sqlemaillinkurl.BeginAuditTran(ref sqlconn_audit);
    sqlemaillinkurl.SqlDelete(sqlconn_audit, sqlemaillinkurl.EmailLinkUrlId.Data);
    sqlemaillinkurl.CommitAuditTran(ref sqlconn_audit, sqlemaillinkurl.TableId, sqlemaillinkurl.EmailLinkUrlId.Data, "Delete link URL record: " + ctlLinkUrl.Text);
    }
ctlLinkUrl.Items.RemoveAt(ctlLinkUrl.SelectedIndex);
ctlLinkUrl.Text = "";
}
/// <summary>
/// Opens the system gallery as a modal image selector, honouring the user's update permission on
/// the gallery. On OK, it copies the chosen document's name, id, picture and stored dimensions into
/// the dialog. The browser's resources are freed in finally, whether or not a document was chosen.
/// </summary>
public void OnClick_ImageBrowseGallery(object sender, System.EventArgs eventargs)
{
TrlDesk_Compact_GalleryBrowser
    compactgallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, this);
    compactgallerybrowser.AllowUpdate = context.global.AllowUpdate_SystemGallery;
    compactgallerybrowser.PublishOnWebDefault = true;
    compactgallerybrowser.InititalShowWebPublishOnlySetting = true;
    compactgallerybrowser.CalledAsSelector = true;
    compactgallerybrowser.SelectingImage = true;
    compactgallerybrowser.PrepareSettings_SystemGallery();
    compactgallerybrowser.Prepare();
    compactgallerybrowser.SetWindowTitle("System Gallery");
    compactgallerybrowser.LaunchAsModalDialog();
try
    {
    if (compactgallerybrowser.DialogResult != System.Windows.Forms.DialogResult.OK) return;
    TrlCore_SqlTable_Document
        sqldocument = compactgallerybrowser.sqldocumentselect;
    ctlImageName.Text = compactgallerybrowser.CurrentImageName;
    ImageDocumentId = sqldocument.DocumentId.Data;
    ctlImage.Size = new Size(sqldocument.ImageWidth.Data, sqldocument.ImageHeight.Data);
    ctlImage.Image = sqldocument.Document.GetImage();
    // Keeps the unscaled picture so later resizes resample from it and not from a scaled preview.
    OriginalImage = ctlImage.Image;
    ctlOriginalWidth.Data = sqldocument.ImageWidth.Data;
    ctlOriginalHeight.Data = sqldocument.ImageHeight.Data;
    //
    // Do not call AdjustImageSize to avoid possibility of re-sampling.
    //
    ChangingSize = true;
    try
        {
        ctlWidth.Data = sqldocument.ImageWidth.Data;
        ctlHeight.Data = sqldocument.ImageHeight.Data;
        }
    finally
        {
        ChangingSize = false;
        }
    ctlImage.AutoScrollOffset = new System.Drawing.Point(0, 0);
    }
finally
    {
    compactgallerybrowser.FreeResources();
    }
}
public void OnClick_IncrementHeight1(object sender, System.EventArgs evArgs)
{
IncrementHeight(1);
}
public void OnClick_IncrementHeight10(object sender, System.EventArgs evArgs)
{
IncrementHeight(10);
}
public void OnClick_IncrementHeight50(object sender, System.EventArgs evArgs)
{
IncrementHeight(50);
}
public void OnClick_IncrementWidth1(object sender, System.EventArgs evArgs)
{
IncrementWidth(1);
}
public void OnClick_IncrementWidth10(object sender, System.EventArgs evArgs)
{
IncrementWidth(10);
}
public void OnClick_IncrementWidth50(object sender, System.EventArgs evArgs)
{
IncrementWidth(50);
}
/// <summary>
/// Same modal gallery selection as for images, but without image-only selection. Only the chosen
/// document's name and id are kept, for use by GetLinkUrl.
/// </summary>
public void OnClick_LinkBrowseGallery(object sender, System.EventArgs eventargs)
{
TrlDesk_Compact_GalleryBrowser
    compactgallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, this);
    compactgallerybrowser.AllowUpdate = context.global.AllowUpdate_SystemGallery;
    compactgallerybrowser.PublishOnWebDefault = true;
    compactgallerybrowser.InititalShowWebPublishOnlySetting = true;
    compactgallerybrowser.CalledAsSelector = true;
    compactgallerybrowser.PrepareSettings_SystemGallery();
    compactgallerybrowser.Prepare();
    compactgallerybrowser.SetWindowTitle("System Gallery");
    compactgallerybrowser.LaunchAsModalDialog();
try
    {
    if (compactgallerybrowser.DialogResult != System.Windows.Forms.DialogResult.OK) return;
    TrlCore_SqlTable_Document
        sqldocument = compactgallerybrowser.sqldocumentselect;
    ctlLinkName.Text = compactgallerybrowser.CurrentImageName;
    LinkDocumentId = sqldocument.DocumentId.Data;
    ctlImage.AutoScrollOffset = new System.Drawing.Point(0, 0);
    }
finally
    {
    compactgallerybrowser.FreeResources();
    }
}
/// <summary>
/// Fetches the image at the typed address over HTTP and shows it at its natural size. It records
/// that size as both the original and the adjusted dimensions. Each failure stage shows its own
/// message and returns, leaving the previous preview and sizes in place.
/// </summary>
public void OnClick_LoadImage(object sender, System.EventArgs evArgs)
{
System.Net.HttpWebRequest
        webrequest;
System.Net.HttpWebResponse
        webresponse = null;
Stream
        stream;
if (ctlImageUrl.Text == "")
    {
    ExtDesk_Util.DisplayError("Please provide the web address for the image to load.");
    return;
    }
try
    {
    // This assignment changes the protocol setting for the whole process, not only for this
    // request.
    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
    webrequest = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(ctlImageUrl.Text);
    }
catch (System.Exception)
    {
    ExtDesk_Util.DisplayError("Unable to prepare a web request -- please verify that a valid web address (URL) has been entered.");
    return;
    }
//
// Get the response stream from the web server.
//
try
    {
    webresponse = (System.Net.HttpWebResponse) webrequest.GetResponse();
    }
catch (System.Exception)
    {
    ExtDesk_Util.DisplayError("Unable to retrieve an image at web address \"" + ctlImageUrl.Text + "\" -- please recheck the web address.");
    return;
    }
//
// Load the picture
//
try
    {
    // Accepts status 200, 301 and 302. Any other status that GetResponse returns without throwing
    // is reported as not found.
    if (webresponse.StatusCode == HttpStatusCode.OK || webresponse.StatusCode == HttpStatusCode.MovedPermanently || webresponse.StatusCode == HttpStatusCode.Found)
        {
        }
    else
        {
        ExtDesk_Util.DisplayError("Did not find image at web address \"" + ctlImageUrl.Text + "\" -- please recheck web address.");
        return;
        }
    // The Content-Type must begin with "image", ignoring case. For example, "image/png" passes and
    // "text/html" is rejected.
    if (!webresponse.ContentType.StartsWith("image", StringComparison.OrdinalIgnoreCase))
        {
        ExtDesk_Util.DisplayError("The object found at web address \"" + ctlImageUrl.Text + "\" is not an image -- please recheck web address.");
        return;
        }
    stream = webresponse.GetResponseStream();
    ctlImage.Image = Image.FromStream(stream);
    }
finally
    {
    // The response is closed on every path out of the block above, including the early returns.
    // Any error from Close is ignored.
    try
        {
        webresponse.Close();
        }
    catch { }
    }
ctlImage.Size = new Size(ctlImage.Image.Width, ctlImage.Image.Height);
ctlImage.ImageStream = stream;
ctlImage.AutoScrollOffset = new System.Drawing.Point(0, 0);
// The original and adjusted sizes are set under ChangingSize so the text-changed handlers do not
// resample the image that was just loaded.
ChangingSize = true;
try
    {
    ctlOriginalWidth.Data = ctlImage.Image.Width;
    ctlOriginalHeight.Data = ctlImage.Image.Height;
    ctlWidth.Data = ctlImage.Image.Width;
    ctlHeight.Data = ctlImage.Image.Height;
    }
finally
    {
    ChangingSize = false;
    }
OriginalImage = ctlImage.Image;
// Checkpoint records the current address, so that OnLeave_ImageUrl can tell later whether the text
// has changed.
ctlImageUrl.Checkpoint();
}
/// <summary>
/// Opens the link address with the shell's default handler, so a page or document opens in whatever
/// program is registered for it.
/// </summary>
public void OnClick_LoadLink(object sender, System.EventArgs evArgs)
{
try
    {
    System.Diagnostics.Process.Start(ctlLinkUrl.Text);
    }
catch (System.Exception)
    {
    ExtDesk_Util.DisplayError("Unable to display/open web page or document at web address \"" + ctlLinkUrl.Text + "\" -- please verify address.");
    }
}
/// <summary>
/// Puts height back to the loaded image's height and recomputes width when the ratio is locked. It
/// does nothing while another size change is in progress.
/// </summary>
public void OnClick_RestoreHeight(object sender, System.EventArgs evArgs)
{
if (ChangingSize) return;
try
    {
    ChangingSize = true;
    ctlHeight.Data = ctlOriginalHeight.Data;
    AdjustWidthForRatio();
    AdjustImageSize();
    }
finally
    {
    ChangingSize = false;
    }
}
public void OnClick_RestoreWidth(object sender, System.EventArgs evArgs)
{
if (ChangingSize) return;
try
    {
    ChangingSize = true;
    ctlWidth.Data = ctlOriginalWidth.Data;
    AdjustHeightForRatio();
    AdjustImageSize();
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Writes the current and checkpointed text to the console for debugging. It reloads the image only
/// when the text differs from the checkpoint, so leaving the box without editing causes no fetch.
/// </summary>
public void OnLeave_ImageUrl (object sender, System.EventArgs eventargs)
{
ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " = ctlImageUrl.Text = \"" + ctlImageUrl.Text + "\"");
ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " = ctlImageUrl.Checkpoint/Text = \"" + ctlImageUrl.Checkpoint_Text + "\"");
if (ctlImageUrl.Text != ctlImageUrl.Checkpoint_Text)
    {
    OnClick_LoadImage(sender, eventargs);
    ctlImageUrl.Checkpoint_Text = ctlImageUrl.Text;
    }
}
/// <summary>
/// A paste loads the image straight away and records the pasted text as the checkpoint, so the
/// following leave event does not load it again.
/// </summary>
public void OnPaste_ImageUrl (object sender, System.EventArgs eventargs)
{
OnClick_LoadImage(sender, eventargs);
ctlImageUrl.Checkpoint_Text = ctlImageUrl.Text;
}
/// <summary>
/// Choosing left or right alignment gives a zero left margin a default of 5, so text flowing around
/// the image does not touch it. The value is mirrored into the right margin only when that control
/// exists.
/// </summary>
public void OnSelectedIndexChanged_Alignment(object sender, System.EventArgs eventargs)
{
switch (ctlAlignment.GetId())
    {
    case AlignmentLeft:
    if (ctlLeftMargin.Data == 0)
        {
        ctlLeftMargin.Data = 5;
        if (ctlRightMargin != null) ctlRightMargin.Data = ctlLeftMargin.Data;
        }
    break;
    case AlignmentRight:
    if (ctlLeftMargin.Data == 0)
        {
        ctlLeftMargin.Data = 5;
        if (ctlRightMargin != null) ctlRightMargin.Data = ctlLeftMargin.Data;
        }
    break;
    }
}
/// <summary>
/// Picking a saved address loads the image. The delete button state is then refreshed, because it
/// depends on an item being selected.
/// </summary>
public void OnSelectedIndexChanged_ImageUrl(object sender, System.EventArgs eventargs)
{
OnClick_LoadImage(sender, eventargs);
SetControlsEnableState();
}
/// <summary>
/// Follows a typed height change by recomputing width and resampling the preview. It returns early
/// under ChangingSize, so the programmatic writes inside it do not trigger it again.
/// </summary>
public void OnTextChanged_Height(object sender, System.EventArgs eventargs)
{
if (ChangingSize) return;
if (ctlWidth.Data > 2000) return;
try
    {
    ChangingSize = true;
    AdjustWidthForRatio();
    AdjustImageSize();
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Keeps the right margin equal to the left margin whenever that control exists.
/// </summary>
public void OnTextChanged_LeftMargin(object sender, System.EventArgs eventargs)
{
if (ctlRightMargin != null) ctlRightMargin.Data = ctlLeftMargin.Data;
}
public void OnTextChanged_TopMargin(object sender, System.EventArgs eventargs)
{
if (ctlBottomMargin != null) ctlBottomMargin.Data = (int) ctlTopMargin.Value;
}
/// <summary>
/// Follows a typed width change by recomputing height and resampling the preview. Widths over 2000
/// are ignored, matching the size limit enforced in ActionProcessAsync.
/// </summary>
public void OnTextChanged_Width(object sender, System.EventArgs eventargs)
{
if (ChangingSize) return;
if (ctlWidth.Data > 2000) return;
try
    {
    ChangingSize = true;
    AdjustHeightForRatio();
    AdjustImageSize();
    }
finally
    {
    ChangingSize = false;
    }
}
/// <summary>
/// Builds the dialog in a 480 × 650 resizable window with a tab control, creates the image page,
/// and then asks the editor what is selected. An img selection is loaded for editing. Anything else
/// means a new image will be inserted.
/// </summary>
protected async override Task<int>
PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
{
string
        strName;
SupportsResizing = true;
SizeExplicitlySet = true;
Size = new Size(480, 650);
Text = "Image Properties";
TabControl = new ExtDesk_TabControl(context);
TabControl.Left = 2;
TabControl.Top = 2;
TabControl.Size = new Size(480, 620);
TabControl.AnchorAllSides();
panel.Controls.Add(TabControl);
PrepareControls_ImagePage();

strName = await
Webbrowsereditor.CKEditor_Editor_GetStartElementNameAsync();
// The editor returns the element name with surrounding double quotes, so it is compared lowercased
// against the quoted text "img".
if (strName.ToLower() == "\"img\"")
    {
    InsertImage = false;
    await
    PrepareControls_GetExistingDefinition();
    if (ctlImageLocExternal.Checked == true) LoadImageUrls();
    }
else
    {
    InsertImage = true;
    }
SetControlsEnableState();
return
0;
}
/// <summary>
/// Connects the controls to the handlers above. For example, a width text change runs
/// OnTextChanged_Width, and an address pasted into ctlImageUrl runs OnPaste_ImageUrl.
/// </summary>
public override void PrepareControls_After()
{
ctlImageLocGallery.RegisterCheckedChanged(OnCheckedChanged_ImageLocGallery);
ctlImageLocExternal.RegisterCheckedChanged(OnCheckedChanged_ImageLocExternal);
ctlImageUrl.RegisterPaste(OnPaste_ImageUrl);
ctlImageUrl.RegisterLeave(OnLeave_ImageUrl);
ctlImageUrl.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ImageUrl);
ctlWidth.RegisterTextChanged(OnTextChanged_Width);
ctlHeight.RegisterTextChanged(OnTextChanged_Height);
ctlLockRatio.RegisterCheckedChanged(OnCheckedChanged_LockRatio);
ctlAlignment.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Alignment);
}
/// <summary>
/// Reads the selected img back into the controls in this order: source, then alt text, width and
/// height, margins, ratio lock, border and alignment. Each value is taken from the editor's style
/// first and its attribute second where both are read. A missing src returns at once and leaves the
/// defaults in place.
/// </summary>
public async Task<int> PrepareControls_GetExistingDefinition()
{
bool
        bFlag,
        bImageInGallery;
TrlCore_SqlTable_Document
    sqldocument;
string
        strImageUrl,
        strAltText,
        strPrefix,
        strValue,
        strStyleValue,
        strAttributeValue;
int
        intWidth = 0,
        intHeight = 0;
string[]
        strParts;
string
        strMargin;
int
        intDifference;

// Selects the size, name, summary and content columns, so that a successful load fills in
// everything the gallery branch below needs.
sqldocument = new TrlCore_SqlTable_Document(context);
sqldocument.SelectColumn(sqldocument.DocumentId);
sqldocument.SelectColumn(sqldocument.ImageWidth);
sqldocument.SelectColumn(sqldocument.ImageHeight);
sqldocument.SelectColumn(sqldocument.Name);
sqldocument.SelectColumn(sqldocument.ByteSummaryValue);
sqldocument.SelectColumn(sqldocument.Document);
// The prefix has no scheme, so addresses written with either http or https match.
strPrefix = "//www.docs-host.example/" + sqldocument.sqldatabase.DatabaseNameProperty + "/doc/";
strImageUrl = await
Webbrowsereditor.CKEditor_Editor_GetElementAttributeAsync("src");
if (strImageUrl == null) return 0;
bImageInGallery = false;
if (strImageUrl.Contains(strPrefix))
    {
    int
            intDocumentID, intByteSummaryValue;
    
    // A return of 0 from DecryptUrl yields the document id, summary value and the width and height
    // encoded in the address. The load-document dialog is then run with this sqldocument, and the
    // image counts as being in the gallery only when its read returns 0.
    if (TrlCore_SqlTable_Document.DecryptUrl(context, strImageUrl, out intDocumentID, out intByteSummaryValue, out intWidth, out intHeight) == 0)
        {
        TrlDesk_Compact_LoadDocument
        compactloaddocument;
        compactloaddocument = new TrlDesk_Compact_LoadDocument(context, this);
        try
            {
            compactloaddocument.sqldocument = sqldocument;
            compactloaddocument.LaunchAsModalDialog();
            if (compactloaddocument.sqlreadreturncode == 0) bImageInGallery = true;
            }
        finally
            {
            compactloaddocument.FreeResources();
            }
        }
    }
if (bImageInGallery == true)
    {
    ctlImageLocGallery.Checked = true;
    ctlImageName.Text = sqldocument.Name.Text;
    ImageDocumentId = sqldocument.DocumentId.Data;
    ctlImage.Size = new Size(sqldocument.ImageWidth.Data, sqldocument.ImageHeight.Data);
    ctlImage.Image = sqldocument.Document.GetImage();
    OriginalImage = ctlImage.Image;
    ctlOriginalWidth.Data = sqldocument.ImageWidth.Data;
    ctlOriginalHeight.Data = sqldocument.ImageHeight.Data;
    ChangingSize = true;
    try
        {
        // The size encoded in the address is used only when both parts are nonzero. Otherwise the
        // stored dimensions are used.
        if (intWidth == 0 || intHeight == 0)
            {
            ctlWidth.Data = ctlOriginalWidth.Data;
            ctlHeight.Data = ctlOriginalHeight.Data;
            }
        else
            {
            ctlWidth.Data = intWidth;
            ctlHeight.Data = intHeight;
            }
        }
    finally
        {
        ChangingSize = false;
        }
    ctlImage.AutoScrollOffset = new System.Drawing.Point(0, 0);
    }
else
    {
    // Anything that is not a readable gallery document is treated as a web image and fetched by
    // OnClick_LoadImage. The null sender and arguments are not used by that method.
    ctlImageLocExternal.Checked = true;
    ctlImageUrl.Text = strImageUrl;
    OnClick_LoadImage(null, null);
    }
if (context.global.AllowRead_SystemGallery == false)
    {
    ctlImageLocGallery.Enabled = false;
    }
strAltText = await
Webbrowsereditor.CKEditor_Editor_GetElementAttributeAsync("alt");
if (strAltText != null) ctlAlternativeText.Text = strAltText;
// Width comes from the px style when present, falling back to the width attribute. A value ending
// in px is passed to ExtCore_String.Pop with 2, matching the length of that suffix, before
// parsing.
strStyleValue = await
Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("width");
if (strStyleValue != null)
    {
    if (strStyleValue.EndsWith("px"))
        {
        strStyleValue = ExtCore_String.Pop(context,strStyleValue,2);
        }
    }
strAttributeValue = await
Webbrowsereditor.CKEditor_Editor_GetElementAttributeAsync("width");
strValue = strStyleValue;
if (strValue == null) strValue = strAttributeValue;
if (strValue != null)
    {
    intWidth = ExtCore_Int32.Parse(context, strValue, out bFlag);
    // When the parse sets the flag, the element's width attribute is overwritten with the
    // control's current width. Otherwise the parsed number goes into ctlWidth, and the attribute
    // is rewritten only when it differs from the style value.
    if (bFlag)
        await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("width", ctlWidth.Text);
    else
        {
        ctlWidth.Data = intWidth;
        if (strAttributeValue != strStyleValue) await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("width", ctlWidth.Text);
        }
    }
strStyleValue = await
Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("height");
if (strStyleValue != null)
    {
    if (strStyleValue.EndsWith("px"))
        {
        strStyleValue = ExtCore_String.Pop(context, strStyleValue, 2);
        }
    }
strAttributeValue = await
Webbrowsereditor.CKEditor_Editor_GetElementAttributeAsync("height");
strValue = strStyleValue;
if (strValue == null) strValue = strAttributeValue;
if (strValue != null)
    {
    intHeight = ExtCore_Int32.Parse(context, strValue, out bFlag);
    if (bFlag)
        await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("height", ctlHeight.Text);
    else
        {
        ctlHeight.Data = intHeight;
        if (strAttributeValue != strStyleValue) await
        Webbrowsereditor.CKEditor_Editor_SetElementAttributeAsync("height", ctlHeight.Text);
        }
    }
// The preview is resampled once, after both dimensions have been read.
AdjustImageSize();
strValue = await
Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("hspace");
if (strValue != null) ctlLeftMargin.Data = ExtCore_Int32.Parse(context, strValue, out bFlag);
strValue = await
Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("vspace");
if (strValue != null) ctlTopMargin.Data = ExtCore_Int32.Parse(context, strValue, out bFlag);
// The margin shorthand is consulted only when neither hspace nor vspace gave a nonzero value. For
// example, "10px" sets both margins to 10, and "10px 20px" sets top 10 and left 20. Three or four
// values are ignored.
if (ctlLeftMargin.Data == 0 && ctlTopMargin.Data == 0)
    {
    strValue = await
    Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("margin");
    if (strValue != null)
        {
        strParts = strValue.Split(new char[] {' '});
        if (strParts.Length == 1)
            {
            strMargin = strParts[0];
            if (strMargin.EndsWith("px")) strMargin = ExtCore_String.Pop(context, strMargin, 2);
            ctlTopMargin.Data = ExtCore_Int32.Parse(context, strMargin, out bFlag);
            ctlLeftMargin.Data = ctlTopMargin.Data;
            }
        else if (strParts.Length == 2)
            {
            strMargin = strParts[0];
            if (strMargin.EndsWith("px")) strMargin = ExtCore_String.Pop(context, strMargin, 2);
            ctlTopMargin.Data = ExtCore_Int32.Parse(context, strMargin, out bFlag);
            strMargin = strParts[1];
            if (strMargin.EndsWith("px")) strMargin = ExtCore_String.Pop(context, strMargin, 2);
            ctlLeftMargin.Data = ExtCore_Int32.Parse(context, strMargin, out bFlag);
            }
        else
            {
            }
        }
    }
// The ratio lock is turned off when the current and original width-to-height ratios, each scaled
// by 100 with integer division, differ by more than 2. For example, 200 × 150 against 400 × 300
// gives 133 − 133 = 0, so the lock stays on, while 200 × 100 gives 200 − 133 = 67, so it goes off.
// A zero height locks it without comparing.
if (ctlHeight.Data == 0 || ctlOriginalHeight.Data == 0)
    ctlLockRatio.Checked = true;
else
    {
    intDifference = ctlWidth.Data * 100 / ctlHeight.Data - ctlOriginalWidth.Data * 100 / ctlOriginalHeight.Data;
    if (intDifference < -2 || intDifference > 2) ctlLockRatio.Checked = false;
    else ctlLockRatio.Checked = true;
    }
// The mirror margin controls are filled only when they exist.
if (ctlRightMargin != null) ctlRightMargin.Data = ctlLeftMargin.Data;
if (ctlBottomMargin != null) ctlBottomMargin.Data = ctlTopMargin.Data;
// Border width is taken from the border style first, then from border-width.
strValue = await
Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("border");
if (strValue == null)
    strValue = await
    Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("border-width");
if (strValue != null)
    {
    if (strValue.EndsWith("px"))
        {
        strValue = ExtCore_String.Pop(context, strValue, 2);
        }
    ctlBorderWidth.Data = ExtCore_Int32.Parse(context, strValue, out bFlag);
    }
// Alignment is taken from align first, then from float. Only the exact values left and right are
// recognised, and anything else maps to not set.
strValue = await
Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("align");
if (strValue == null)
    {
    strValue = await
    Webbrowsereditor.CKEditor_Editor_GetElementStyleAsync("float");
    if (strValue == null)
        ctlAlignment.SetIndex_Id(AlignmentNotSet);
    else
        {
        if (strValue == "left")
            ctlAlignment.SetIndex_Id(AlignmentLeft);
        else if (strValue == "right")
            ctlAlignment.SetIndex_Id(AlignmentRight);
        else
            ctlAlignment.SetIndex_Id(AlignmentNotSet);
        }
    }
else
    {
    if (strValue == "left")
        ctlAlignment.SetIndex_Id(AlignmentLeft);
    else if (strValue == "right")
        ctlAlignment.SetIndex_Id(AlignmentRight);
    else
        ctlAlignment.SetIndex_Id(AlignmentNotSet);
    }
return
0;
}
/// <summary>
/// Lays out the Image tab from top to bottom: the location group with gallery and web options, the
/// attributes group, and the preview unit. It then chooses the default location from the user's
/// gallery read permission and fills the alignment list.
/// </summary>
public void PrepareControls_ImagePage()
{
TabpageImageInfo = TabControl.CreateTabPage("Image");
ExtDesk_Layout
        layout;
layout = TabpageImageInfo.OpenLayout();
layout.OpenSection();
layout.OpenColumn(90);
layout.y += 5;
GroupboxImageLocation = layout.OpenGroup("Image Location");
ctlImageLocGallery = layout.CreateRadioButton("Image is located in the system gallery under name:", 300, false);
    ToolstripImageLocGallery = layout.CreateToolStrip("Browse", 90);
    ctlImageBrowseGallery = ToolstripImageLocGallery.AddButton("Browse", "Select an image from the system gallery.", ExtDesk_Icon.image16, OnClick_ImageBrowseGallery);
layout.NewLine();
layout.x += 20;
ctlImageName = layout.CreateInfoBox(null, 431, 4096);
ToolstripImageLocGallery.AlignContainerRightSide(ctlImageName);
layout.y += 4;
ctlImageLocExternal = layout.CreateRadioButton("Image is located on a public web server at address (URL):", 300, false);
    ToolstripImageLocExternal = layout.CreateToolStrip("image loc external toolstrip", 90);
    ctlImageLoad = ToolstripImageLocExternal.AddButton("Load", "Load image into display box below", ExtDesk_Icon.web_download16, OnClick_LoadImage);
    ToolstripImageLocExternal.AddSeparator();
    ctlImageDelete = ToolstripImageLocExternal.AddButton(null, "Remove item from web adresss list", ExtDesk_Icon.delete_x16, OnClick_DeleteImageListItem);
layout.NewLine();
layout.x += 20;
ctlImageUrl = layout.CreateComboBox(null, 431, 4096);
ctlImageUrl.PrepareAutoFill(null);
ToolstripImageLocExternal.AlignContainerRightSide(ctlImageUrl);
layout.CloseGroup();
layout.CloseColumn();
layout.CloseSection();
layout.OpenSection();
layout.OpenColumn();
GroupboxImageAttribute = layout.OpenGroup("Image Attributes");
layout.OpenSection();
layout.OpenColumn(90);
ctlAlternativeText = layout.CreateTextBox("Alternative Text", 350, 4096);
layout.CloseColumn();
layout.CloseSection();
layout.OpenSection();
layout.OpenColumn(90);
layout.y += 2;
// The original width and height boxes are read-only and show the loaded image's natural size. The
// editable boxes beside them hold the size to apply.
ctlOriginalWidth = layout.CreateIntegerBox("Width/Height", 50, false);
ctlOriginalWidth.ReadOnly = true;
ctlOriginalHeight = layout.CreateIntegerBox(null, 50);
ctlOriginalHeight.ReadOnly = true;
ctlWidth = layout.CreateIntegerBox("...Adjust to", 50, false);
ctlHeight = layout.CreateIntegerBox(null, 50);
ctlLockRatio = layout.CreateCheckBox("Maintain width/height ratio", 200);
ctlLockRatio.Checked = true;
layout.CloseColumn();
layout.OpenColumn(110);
layout.y += 2;
// Margins are limited to 0–500 and the border to 0–100 by the up-down controls.
ctlLeftMargin = layout.CreateNumericUpDown("Left/Right Margins", 50);
ctlTopMargin = layout.CreateNumericUpDown("Top/Bottom Margins", 50);
ctlLeftMargin.Minimum = 0;
ctlLeftMargin.Maximum = 500;
ctlTopMargin.Minimum = 0;
ctlTopMargin.Maximum = 500;
ctlBorderWidth = layout.CreateNumericUpDown("Border Width", 50);
ctlBorderWidth.Minimum = 0;
ctlBorderWidth.Maximum = 100;
ctlAlignment = layout.CreateComboBox("Alignment", 120, 255);
layout.CloseColumn();
layout.IntBlockWidth += 6;
layout.CloseSection();
layout.CloseGroup();
layout.CloseColumn();
layout.CloseSection();
layout.OpenSection();
layout.OpenColumn();
PanelImageUnit = layout.CreatePanel(464, 320);
layout.CloseColumn();
layout.CloseSection();
GroupboxImageLocation.HeaderOnly = true;
GroupboxImageAttribute.HeaderOnly = true;
layout.SyncWidths(GroupboxImageLocation, GroupboxImageAttribute);
TabpageImageInfo.CloseLayout();
// Users without read access to the system gallery start on the web option, and the gallery option
// is disabled for them.
if (context.global.AllowRead_SystemGallery == true)
    ctlImageLocGallery.Checked = true;
else
    {
    ctlImageLocExternal.Checked = true;
    ctlImageLocGallery.Enabled = false;
    }
PrepareControls_ImageUnit();
ctlAlignment.Add("<not set>", AlignmentNotSet);
ctlAlignment.Add("left (text on right)", AlignmentLeft);
ctlAlignment.Add("right (text on left)", AlignmentRight);
ctlAlignment.SetIndex_Id(AlignmentNotSet);
// Guards the assumption that the "<not set>" entry sits at index 0, because it is added first.
// Reordering the Add calls makes this throw.
if (ctlAlignment.SelectedIndex != 0) throw new ExtCore_Exception();
ctlAlignment.AutoSizeDropDownWidth();
GroupboxImageLocation.AnchorAllButBottom();
ctlImageName.AnchorLeftRight();
ctlImageUrl.AnchorLeftRight();
GroupboxImageAttribute.AnchorAllButBottom();
ToolstripImageLocExternal.AnchorTopRight();
ToolstripImageLocGallery.AnchorRight();
PanelImageUnit.AnchorAllSides();
}
/// <summary>
/// Places the scrollable preview panel 30 pixels in from the top and left of PanelImageUnit. That
/// leaves a strip along the top for the horizontal width buttons and one down the left for the
/// vertical height buttons. The picture box inside is 6 pixels smaller than the panel and starts at
/// 2, 2.
/// </summary>
public void PrepareControls_ImageUnit()
{
PanelImage = new ExtDesk_Panel(context);
PanelImage.Size = new Size(PanelImageUnit.Width - 30, PanelImageUnit.Height - 30);
PanelImage.Location = new Point(30, 30);
PanelImage.AnchorAllSides();
PanelImage.BorderStyle = BorderStyle.FixedSingle;
PanelImage.AutoScroll = true;
PanelImageUnit.Controls.Add(PanelImage);
ctlImage = new ExtDesk_PictureBox(context);
ctlImage.Size = new Size(PanelImage.Width - 6, PanelImage.Height - 6);
ctlImage.Location = new Point(2, 2);
PanelImage.Controls.Add(ctlImage);
//
// Height
//
ToolStripPanelHeight = new ExtDesk_ToolStripPanel(context);
// The height buttons stack vertically in a 25-pixel-wide column that starts 40 pixels down, below
// the width strip.
ToolStripPanelHeight.Orientation = System.Windows.Forms.Orientation.Vertical;
ToolStripPanelHeight.Width = 25;
ToolStripPanelHeight.Top = 40;
ToolStripPanelHeight.Height = PanelImageUnit.Height - 40;
PanelImageUnit.Controls.Add(ToolStripPanelHeight);
ToolstripHeight = ToolStripPanelHeight.AddToolStrip();
ToolstripHeight.GripStyle = ToolStripGripStyle.Hidden;
ToolstripHeight.AddButton("-50", "Reduce height by 50 pixels", null, OnClick_DecrementHeight50);
ToolstripHeight.AddButton("-10", "Reduce height by 10 pixels", null, OnClick_DecrementHeight10);
ToolstripHeight.AddButton("-1", "Reduce height by 1 pixel", null, OnClick_DecrementHeight1);
ToolstripHeight.AddSeparator();
ToolstripHeight.AddButton(null, "Restore height to its original value", ExtDesk_Icon.undo_square16, OnClick_RestoreHeight);
ToolstripHeight.AddSeparator();
ToolstripHeight.AddButton("+1", "Increase height by 1 pixel", null, OnClick_IncrementHeight1);
ToolstripHeight.AddButton("+10", "Increase height by 10 pixels", null, OnClick_IncrementHeight10);
ToolstripHeight.AddButton("+50", "Increase height by 50 pixels", null, OnClick_IncrementHeight50);
//
// Width
//
ToolStripPanelWidth = new ExtDesk_ToolStripPanel(context);
// The width buttons run along the top starting 40 pixels in, to the right of the height column.
ToolStripPanelWidth.Width = 190;
ToolStripPanelWidth.Left = 40;
PanelImageUnit.Controls.Add(ToolStripPanelWidth);
ToolStripWidth = ToolStripPanelWidth.AddToolStrip();
ToolStripWidth.GripStyle = ToolStripGripStyle.Hidden;
ToolStripWidth.AddButton("-50", "Reduce width by 50 pixels", null, OnClick_DecrementWidth50);
ToolStripWidth.AddButton("-10", "Reduce width by 10 pixels", null, OnClick_DecrementWidth10);
ToolStripWidth.AddButton("-1", "Reduce width by 1 pixel", null, OnClick_DecrementWidth1);
ToolStripWidth.AddSeparator();
ToolStripWidth.AddButton(null, "Restore width to its original value", ExtDesk_Icon.undo_square16, OnClick_RestoreWidth);
ToolStripWidth.AddSeparator();
ToolStripWidth.AddButton("+1", "Increase width by 1 pixel", null, OnClick_IncrementWidth1);
ToolStripWidth.AddButton("+10", "Increase width by 10 pixels", null, OnClick_IncrementWidth10);
ToolStripWidth.AddButton("+50", "Increase width by 50 pixels", null, OnClick_IncrementWidth50);
}
/// <summary>
/// Builds a Link tab, with gallery and web options for the page or document opened when the image
/// is clicked. It mirrors the image location group on the Image tab.
/// </summary>
public void PrepareControls_LinkPage()
{
ExtDesk_Layout
        layout;
TabpageLink = TabControl.CreateTabPage("Link");
layout = TabpageLink.OpenLayout();
layout.OpenSection();
layout.OpenColumn(90);
layout.y += 5;
GroupboxLinkLocation = layout.OpenGroup("Link Target (web page or document to be displayed when image is clicked)");
ctlLinkLocGallery = layout.CreateRadioButton("Link target is located in the system gallery under name:", 300, false);
    ToolstripLinkLocGallery = layout.CreateToolStrip("toolstrip link loc", 90);
    string s = "Select a file (.pdf, .xlsx, etc.) from the system gallery.  When the image is clicked, this file will be opened.";
    ctlLinkBrowseGallery = ToolstripLinkLocGallery.AddButton("Browse", s, ExtDesk_Icon.image16, OnClick_LinkBrowseGallery);
layout.NewLine();
layout.x += 20;
ctlLinkName = layout.CreateInfoBox(null, 400, 4096, false);
ToolstripLinkLocGallery.AlignContainerRightSide(ctlLinkName);
layout.NewLine();
layout.y += 4;
ctlLinkLocExternal = layout.CreateRadioButton("Link target is located on a public web server at address (URL):", 320, false);
    ToolstripLinkLocExternal = layout.CreateToolStrip("link loc external toolstrip", 90);
    ctlLinkLoad = ToolstripLinkLocExternal.AddButton("Link", "Display web object (web page, .pdf, xlsx, etc.)", ExtDesk_Icon.web_download16, OnClick_LoadLink);
    ToolstripLinkLocExternal.AddSeparator();
    ctlLinkDelete = ToolstripLinkLocExternal.AddButton(null, "Remove item from web adresss list", ExtDesk_Icon.delete_x16, OnClick_DeleteLinkListItem);
layout.NewLine();
layout.x += 20;
ctlLinkUrl = layout.CreateComboBox(null, 400, 4096);
ctlLinkUrl.PrepareAutoFill(null);
ToolstripLinkLocExternal.AlignContainerRightSide(ctlLinkUrl);
layout.CloseGroup();
layout.CloseColumn();
layout.CloseSection();
TabpageLink.CloseLayout();
// The link starts on the gallery option.
ctlLinkLocGallery.Checked = true;
GroupboxLinkLocation.HeaderOnly = true;
GroupboxLinkLocation.AnchorAllButBottom();
ctlLinkName.AnchorLeftRight();
ctlLinkUrl.AnchorLeftRight();
ToolstripLinkLocGallery.AnchorRight();
ToolstripLinkLocExternal.AnchorRight();
}
/// <summary>
/// Makes the address box editable and enables the Load button only for the web option, and enables
/// Browse only for the gallery option. Delete is enabled only when a saved address is selected in
/// the list.
/// </summary>
public void SetControlsEnableState()
{
if (ctlImageLocGallery.Checked == true)
    {
    ctlImageUrl.ReadOnly = true;
    ctlImageLoad.Enabled = false;
    ctlImageDelete.Enabled = false;
    ctlImageBrowseGallery.Enabled = true;
    }
else
    {
    ctlImageUrl.ReadOnly = false;
    ctlImageLoad.Enabled = true;
    if (ctlImageUrl.SelectedIndex == -1)
        ctlImageDelete.Enabled = false;
    else
        ctlImageDelete.Enabled = true;
    ctlImageBrowseGallery.Enabled = false;
    }
}

/// <summary>
/// No extra parameter checks are made here; validation happens in ActionProcessAsync.
/// </summary>
public override void
VerifyParameters()
{
}

}

}
