namespace TrlDeskNet;

using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using ExtCore;

using ExtDeskNet;


using TrlCore;

using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using System.Drawing;

public class TrlDesk_Compact_ThemeBuilder : TrlDesk_Panel_Process
  {
  private ExtDesk_SplitContainer SplitContainer;
  private ExtDesk_Panel ctlPanel;

  public ExtDesk_Button ButtonBodyText;
  public ExtDesk_Button ButtonBodyBackgroundColor;
  public ExtDesk_Button ButtonBodyBackgroundImage;
  public ExtDesk_Button ButtonFieldsetBackground;
  public ExtDesk_Button ButtonFieldsetBorder;
  public ExtDesk_Button ButtonFieldsetLegendText;
  public ExtDesk_Button ButtonFieldsetText;
  public ExtDesk_Button ButtonBodyTitleH1H4;
  public ExtDesk_Button ButtonFieldsetLegendBackground;
  public ExtDesk_Button ButtonButtonBackground;
  public ExtDesk_Button ButtonButtonText;
  public ExtDesk_RichTextBox ctlStyleSheet;
  public ExtDesk_WebBrowser ctlPreview;

  private TrlCore_Css_StyleSheet CssStyleSheet;

  private ColorDialog ColorDialog = new ColorDialog();
  public ExtCore_DescString DescThemeCSS = null;

  public TrlDesk_Compact_ThemeBuilder(
    TrlCore_Context context,
    ExtCore_DescString descstr,
    Control controlOwner) : base(context, controlOwner)
    {
    CssStyleSheet = new(context);
    DescThemeCSS = descstr;

    WindowId = 52943;
    WindowPreferenceVersion = 2;
    AutoAccept = true;
    }

  // ----------------------------------------------------------------
  // ActionProcess
  // ----------------------------------------------------------------
  public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
    {
    return DialogResult.OK;
    }

  // --------------------------------------------------------------------
  // Gets the correct color, or a default value
  // --------------------------------------------------------------------
  public Color GetButtonColor(string strColor)
    {
    Color color;
    try
      {
      if (!string.IsNullOrEmpty(strColor))
        color = ColorTranslator.FromHtml(strColor);
      else
        color = Color.White;
      }
    catch (Exception exception)
      {
      color = Color.White;
      }

    return color;
    }

  // --------------------------------------------------------------------
  // Select Background Color:
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorBodyBackGround(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonBodyBackgroundColor.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonBodyBackgroundColor.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("body", "background", strColor);

    var strStyle = CssStyleSheet.ToString();
    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Background Image:
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorBodyBackGroundImage(Object sender, EventArgs evArgs)
    {
    // --- gather the image URL now

    ExtDesk_Compact_GetString FormImageUrl = new(
        context, FindForm());

    FormImageUrl.Prepare();

    FormImageUrl.ctlStringName.ctlLabel.Text = "Image Url: ";
    FormImageUrl.ctlStringName.Text = "https://";

    FormImageUrl.LaunchAsModalDialog();

    string strUrl;

    try
      {
      if (FormImageUrl.DialogResult == DialogResult.Cancel)
        return 0;

      // --- gather the image url

      strUrl = FormImageUrl.ctlStringName.Text.TrimEnd();
      }

    finally
      {
      FormImageUrl.FreeResources();
      }

    // --- update the css

    CssStyleSheet.SetPropertyBySelector("body", "background",
      "url('" + strUrl + "') no-repeat center center fixed");

    CssStyleSheet.SetPropertyBySelector("body", "-webkit-background-size", "cover");
    CssStyleSheet.SetPropertyBySelector("body", "-moz-background-size", "cover");
    CssStyleSheet.SetPropertyBySelector("body", "-o-background-size", "cover");
    CssStyleSheet.SetPropertyBySelector("body", "background-size", "cover");

    CssStyleSheet.SetPropertyBySelector("body", "filter",
      @"progid:DXImageTransform.Microsoft.AlphaImageLoader(src='"
      + strUrl + @"', sizingMethod='scale')");

    CssStyleSheet.SetPropertyBySelector("body", "-ms-filter",
      @"""progid:DXImageTransform.Microsoft.AlphaImageLoader(src='"
      + strUrl + @"', sizingMethod='scale')""");

    // --- update the preview

    string strStyle = CssStyleSheet.ToString();
    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Font:
  // --------------------------------------------------------------------
  public void OnClickColorBodyFontFamily(Object sender, EventArgs evArgs)
    {
    }

  // --------------------------------------------------------------------
  // Select Body Text Color:
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorBodyText(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonBodyText.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonBodyText.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("body", "color", strColor);

    var strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Title Color:
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorBodyTitle(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonBodyTitleH1H4.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonBodyTitleH1H4.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("h1", "color", strColor);
    CssStyleSheet.SetPropertyBySelector("h2", "color", strColor);
    CssStyleSheet.SetPropertyBySelector("h3", "color", strColor);
    CssStyleSheet.SetPropertyBySelector("h4", "color", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Button Background:
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorButtonBackground(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonButtonBackground.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonButtonBackground.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector(
      "input[type=\"submit\"],input[type=\"button\"]", "background", strColor);
    CssStyleSheet.SetPropertyBySelector(
      "input[type=\"submit\"]:hover,input[type=\"button\"]:hover", "background", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Button Text:
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorButtonText(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonButtonText.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("#button-validate", "color", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Fieldset Background
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorFieldsetBackground(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonFieldsetBackground.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonFieldsetBackground.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("fieldset", "background", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Fieldset Border
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorFieldsetBorder(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonFieldsetBorder.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonFieldsetBorder.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("fieldset", "border-color", strColor);
    CssStyleSheet.SetPropertyBySelector("fieldset", "box-shadow", "none");
    CssStyleSheet.SetPropertyBySelector("fieldset > legend", "border-color", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Fieldset Legend Background
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorFieldsetLegendBackground(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonFieldsetLegendBackground.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonFieldsetLegendBackground.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("fieldset > legend", "background", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Fieldset Legend Color
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorFieldsetLegendText(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonFieldsetLegendText.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonFieldsetLegendText.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("fieldset > legend", "color", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Fieldset Text Color
  // --------------------------------------------------------------------
  public async Task<int> OnClickColorFieldsetText(Object sender, EventArgs evArgs)
    {
    ColorDialog.AnyColor = true;
    ColorDialog.FullOpen = true;
    ColorDialog.Color = ButtonFieldsetText.BackColor;

    if (ColorDialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strColor = ColorTranslator.ToHtml(ColorDialog.Color);
    ButtonFieldsetText.BackColor = ColorTranslator.FromHtml(strColor);

    CssStyleSheet.SetPropertyBySelector("fieldset", "color", strColor);
    CssStyleSheet.SetPropertyBySelector("fieldset h3", "color", strColor);
    CssStyleSheet.SetPropertyBySelector("fieldset h3", "border-color", strColor);

    string strStyle = CssStyleSheet.ToString();

    await UpdateDescriptor(strStyle);

    return 0;
    }

  // --------------------------------------------------------------------
  // Select Reset Page Theme:
  // --------------------------------------------------------------------
  public async Task<int> OnClickDeleteTheme(Object sender, EventArgs evArgs)
    {
    string strMessage = "Would you like to reset to the default Style Sheet?";

    DialogResult dialogresult =
      MessageBox.Show(strMessage, "Reset Default Style Sheet",
        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

    if (dialogresult != DialogResult.Yes)
      return 0;

    CssStyleSheet = new TrlCore_Css_StyleSheet(context); // empty
    ctlStyleSheet.Text = "";
    DescThemeCSS.Text = "";
    DescThemeCSS.Modified = true;

    await UpdatePreview(ctlStyleSheet.Text);

    UpdateButtons();

    return 0;
    }

  // --------------------------------------------------------------------
  // Select the Open Stylesheet:
  // --------------------------------------------------------------------
  public async Task<int> OnClickOpenStyleSheet(Object sender, EventArgs evArgs)
    {
    OpenFileDialog openfiledialog = new OpenFileDialog();
    openfiledialog.Filter = "StyleSheet (*.css)|*.css|Text Files (*.txt)|*.txt|All files (*.*)|*.*";
    openfiledialog.FilterIndex = 0;
    openfiledialog.RestoreDirectory = true;

    if (openfiledialog.ShowDialog() != DialogResult.OK)
      return 0;

    string strPath = openfiledialog.FileName;
    string strWork = System.IO.File.ReadAllText(strPath);

    CssStyleSheet = new(context);
    CssStyleSheet.Parse(strWork);

    ctlStyleSheet.Text = "/* SybeTro - "
      + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss")
      + " */ \n" + CssStyleSheet.ToString();

    await UpdatePreview(ctlStyleSheet.Text);

    UpdateButtons();
    return 0;
    }

  public async Task<int> OnLeave_Parse(Object sender, EventArgs eventargs)
    {
    CssStyleSheet = new(context);
    CssStyleSheet.Parse(ctlStyleSheet.Text);
    await UpdateDescriptor(CssStyleSheet.ToString());

    MessageBox.Show("Updated Preview");

    return 0;
    }

  // ----------------------------------------------------------------
  // PrepareControlsAsync
  // ----------------------------------------------------------------
  protected override async Task<int> PrepareControlsAsync(
    ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
    SupportsResizing = true;
    Text = "Iframe Theme Builder";

    ctlStyleSheet = new ExtDesk_RichTextBox(context);
    ctlStyleSheet.Font = ExtDesk_Font.LucidaConsole_11pt_Regular;
    ctlStyleSheet.WordWrap = false;
    ctlStyleSheet.Dock = DockStyle.Fill;
    ctlStyleSheet.RegisterLeave(OnLeave_Parse);

    // setup the web browser and style sheet for test preview

    ctlPreview = await ExtDesk_WebBrowser.GetWebBrowser(context);
    await ctlPreview.InitializeAsync();
    ctlPreview.Dock = DockStyle.Fill;

    SplitContainer = new(context);
    SplitContainer.Orientation = Orientation.Vertical;
    SplitContainer.BorderStyle = BorderStyle.FixedSingle;
    SplitContainer.Size = new System.Drawing.Size(600, 500);
    SplitContainer.DockPadding.All = 10;
    SplitContainer.SplitterWidth = 4;
    SplitContainer.SplitterDistance = 335;
    SplitContainer.Panel1MinSize = 50;
    SplitContainer.Panel2MinSize = 50;
    SplitContainer.Panel1.Controls.Add(ctlPreview);
    SplitContainer.Panel2.Controls.Add(ctlStyleSheet);
    SplitContainer.Dock = DockStyle.Fill;
    
    ctlPanel = new(context);
    ctlPanel.Height = 160;
    ctlPanel.Dock = DockStyle.Top;
    PrepareControls_PanelTop(ctlPanel.OpenLayout());

    layout.AddControl(SplitContainer);
    layout.AddControl(ctlPanel);

    await ctlPreview.NavigateToStringAsync_EmptyBody(); // prepare to receive edits

    return 0;
    }

  public void PrepareControls_PanelTop(ExtDesk_Layout layout)
    {
    layout.x += 8;
    layout.y += 10;

    layout.y += 5;

    ExtDesk_GroupBox preferences = layout.OpenGroup("Theme Builder");
    layout.y += 5;

    layout.OpenColumn();

    layout.CreateLabel("Design your own theme", 150, true);
    layout.CreateButton("Import Style Sheet...", 145, OnClickOpenStyleSheet);
    layout.NewLine();
    layout.CreateButton("Reset Default Theme", 145, OnClickDeleteTheme);
    layout.NewLine();

    layout.CloseColumn();

    layout.OpenColumn();

    layout.y += 3;
    ButtonBodyTitleH1H4 = layout.CreateButton("", 35, OnClickColorBodyTitle);
    ButtonBodyTitleH1H4.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonBodyTitleH1H4.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Body Title", 130, true);

    layout.y += 3;
    ButtonBodyText = layout.CreateButton("", 35, OnClickColorBodyText);
    ButtonBodyText.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonBodyText.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Body Text", 130, true);

    layout.y += 3;
    ButtonBodyBackgroundColor = layout.CreateButton("", 35, OnClickColorBodyBackGround);
    ButtonBodyBackgroundColor.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonBodyBackgroundColor.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Body Background Color", 130, true);

    layout.y += 3;
    ButtonBodyBackgroundImage = layout.CreateButton("", 35, OnClickColorBodyBackGroundImage);
    ButtonBodyBackgroundImage.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonBodyBackgroundImage.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Body Background Image", 130, true);

    layout.y += 3;

    layout.CloseColumn();

    layout.OpenColumn();

    ButtonFieldsetLegendBackground = layout.CreateButton("", 35, OnClickColorFieldsetLegendBackground);
    ButtonFieldsetLegendBackground.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonFieldsetLegendBackground.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Box Header Background", 130, true);

    layout.y += 3;
    ButtonFieldsetLegendText = layout.CreateButton("", 35, OnClickColorFieldsetLegendText);
    ButtonFieldsetLegendText.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonFieldsetLegendText.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Box Header Text", 130, true);

    layout.y += 3;
    ButtonFieldsetBackground = layout.CreateButton("", 35, OnClickColorFieldsetBackground);
    ButtonFieldsetBackground.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonFieldsetBackground.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Box Background", 130, true);

    layout.y += 3;
    ButtonFieldsetText = layout.CreateButton("", 35, OnClickColorFieldsetText);
    ButtonFieldsetText.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonFieldsetText.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Box Text", 130, true);

    layout.y += 3;

    layout.CloseColumn();

    layout.OpenColumn();

    ButtonFieldsetBorder = layout.CreateButton("", 35, OnClickColorFieldsetBorder);
    ButtonFieldsetBorder.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonFieldsetBorder.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Box Border", 130, true);

    layout.y += 3;
    ButtonButtonText = layout.CreateButton("", 35, OnClickColorButtonText);
    ButtonButtonText.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonButtonText.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Button Text", 130, true);

    layout.y += 3;
    ButtonButtonBackground = layout.CreateButton("", 35, OnClickColorButtonBackground);
    ButtonButtonBackground.ImageAlign = ContentAlignment.MiddleLeft;
    ButtonButtonBackground.TextAlign = ContentAlignment.MiddleCenter;
    layout.CreateLabel("Button Background", 130, true);

    layout.y += 3;

    layout.CloseColumn();

    layout.CloseGroup();

    preferences.Dock = DockStyle.Fill;
    }

  public void UpdateButtons()
    {
    ButtonBodyText.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("body", "color"));

    ButtonBodyBackgroundColor.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("body", "background"));

    ButtonBodyBackgroundImage.BackColor = Color.White;

    ButtonBodyTitleH1H4.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("h1", "color"));

    ButtonFieldsetLegendBackground.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("fieldset > legend", "background"));

    ButtonFieldsetLegendText.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("fieldset > legend", "color"));

    ButtonFieldsetBorder.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("fieldset", "border-color"));

    ButtonFieldsetText.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("fieldset", "color"));

    ButtonButtonBackground.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("input[type=\"submit\"],input[type=\"button\"]", "background"));

    ButtonButtonText.BackColor = GetButtonColor
      (CssStyleSheet.GetPropertyBySelector("#button-validate", "color"));
    }

  // ---------------------------------------------------------
  // UpdateDescriptor
  // ---------------------------------------------------------
  public async Task<int> UpdateDescriptor(string strStyle)
    {
    // --- gather the database name

    string strName = DescThemeCSS.OwnerTable.sqldatabase.DatabaseNameProperty.Trim();

    // --- set the css text

    DescThemeCSS.Text = "/* Custom CSS " + strName + " "
      + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss") + " */ \n" + strStyle;
    DescThemeCSS.Modified = true;

    // --- update the preview

    ctlStyleSheet.Text = DescThemeCSS.Text;
    await UpdatePreview(ctlStyleSheet.Text);
    return 0;
    }

  public async Task<int> UpdatePreview(string strStyle)
    {
    var sbHtml = new StringBuilder();
    sbHtml.AppendLine("<!DOCTYPE html>");
    sbHtml.AppendLine("<html>");
    sbHtml.AppendLine("<head>");
    sbHtml.AppendLine("<meta http-equiv='X-UA-Compatible\" content=\"IE=edge' />");
    sbHtml.AppendLine("<meta name='viewport' content='width=device-width, initial-scale=1, maximum-scale=1' />");
    sbHtml.AppendLine("<meta charset='utf-8'>                                                                 ");
    sbHtml.AppendLine("<!-- http://www.getskeleton.com/ -->                                                                                          ");
    sbHtml.AppendLine("<link type='text/css' rel='stylesheet' href='https://www.themes.example/common/App_Themes/default/normalize.css' />            ");
    sbHtml.AppendLine("<link type='text/css' rel='stylesheet' href='https://www.themes.example/common/App_Themes/skeleton/stylesheets/skeleton.css' />");
    sbHtml.AppendLine("<link type='text/css' rel='stylesheet' href='https://www.themes.example/common/App_Themes/default/forms.css' />                ");
    sbHtml.AppendLine("<link type='text/css' rel='stylesheet' href='https://www.themes.example/common/App_Themes/default/fieldset.css' />             ");
    sbHtml.AppendLine("<link type='text/css' rel='stylesheet' href='https://www.themes.example/common/App_Themes/default/donationsV2.css' />          ");
    sbHtml.AppendLine("<title>Theme Builder</title>");
    sbHtml.AppendLine("<!-- Custom SybeTro Page Theme: " + ExtCore_Debug.GetSourceLoc() + " -->");
    sbHtml.AppendLine("<style id='custom_page_style' type='text/css'>");
    sbHtml.AppendLine(strStyle);
    sbHtml.AppendLine("</style>");
    sbHtml.AppendLine("</head>");
    sbHtml.AppendLine("<body style='margin:10px;'>");
    sbHtml.AppendLine("<div class='container'>                                                                                                                    ");
    sbHtml.AppendLine("<h1>Body Title 'H1'</h1>                                                                                                                   ");
    sbHtml.AppendLine("<h2>Body Title 'H2'</h2>                                                                                                                   ");
    sbHtml.AppendLine("<div>Body Text Covers Entire Page</div>                                                                                                    ");
    sbHtml.AppendLine("<div>&nbsp;</div>                                                                                                                          ");
    sbHtml.AppendLine("<div class='eight columns'>                                                                                                                ");
    sbHtml.AppendLine("<fieldset>                                                                                                                                 ");
    sbHtml.AppendLine("<legend>Box Header Text</legend>                                                                                                           ");
    sbHtml.AppendLine("<div class='clearfix'>Box Background, Color Inside Braces [&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;]</div>                         ");
    sbHtml.AppendLine("</fieldset>                                                                                                                                ");
    sbHtml.AppendLine("<fieldset><legend>Box Header Text</legend>                                                                                                 ");
    sbHtml.AppendLine("<label for='boxtext'>* Box Text</label><input type='text' id='boxtext'>                                                                    ");
    sbHtml.AppendLine("<div class='clearfix'>                                                                                                                     ");
    sbHtml.AppendLine("<label>&nbsp;</label><input type='checkbox' class='checkbox' id='emaillistflag'><label for='emaillistflag'>Yes, This is a checkbox.</label>");
    sbHtml.AppendLine("</div>                                                                                                                                     ");
    sbHtml.AppendLine("<div class='clearfix'>                                                                                                                     ");
    sbHtml.AppendLine("<input type='submit' style='width:95%' id='button-validate' value='Button Text' onclick=\"alert('Test Button Clicked.');\">                                ");
    sbHtml.AppendLine("</div>                                                                                                                                     ");
    sbHtml.AppendLine("</fieldset>                                                                                                                                ");
    sbHtml.AppendLine("</div>                                                                                                                                     ");
    sbHtml.AppendLine("</div>                                                                                                                                     ");
    sbHtml.AppendLine("</body>");
    sbHtml.AppendLine("</html>");

    await ctlPreview.NavigateToStringAsync(sbHtml.ToString());
    return 0;
    }

  }
