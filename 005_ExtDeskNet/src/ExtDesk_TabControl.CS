using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using ExtCore;

namespace ExtDeskNet
{
 public class ExtDesk_TabControl : TabControl
 {
  public bool DesignAsPanel = false;
  public bool DataPresentSupport = false;
  private bool FlagControl = false;
  public bool FlgInactivePagesHidden = false;
  private bool HandlerActive_Selected = false;
  private bool HandlerActive_SelectedIndexChanged = false;
  public bool Processing = false;//True indicates event procssing is underway.
  public bool PerformLockProcessing = true;//Ture indicates event processing is inhibited when globpal processing flag is true (Indicating there is other processing underway).(Recommend always true)
  public ExtCore_ArrayList ArrayListPages;
  public ExtCore_Delegate_NoParms ResizeContainer;
  public ExtDesk_Panel PanelForm;
  public bool OnDrawItemActive = false;//True indicates tab control is performing on DrawItem!
  public List<System.Drawing.Image> OurImageList = new List<System.Drawing.Image>();
  private AsyncEventHandler AsyncEventHandler_SelectedIndexChanged;
  private EventHandler EventHandler_SelectedIndexChanged;
  public System.Drawing.Size DesignSize;

  private TabControlEventHandler EventHandler_Selected;

  public ExtDesk_Control_Extension Extension { get { return ((ExtDesk_Control_Extension)(base.Tag)); } }

  public ExtCore_Context context { get; set; }

  public object Tag
  {
   get
   {
    return (Extension.Tag);
   }
   set
   {
    Extension.Tag = value;
   }
  }

  public ExtDesk_ContextMenuStrip ContextMenuStrip
  {
   get
   {
    return (base.ContextMenuStrip) as ExtDesk_ContextMenuStrip;
   }
   set
   {
    base.ContextMenuStrip = value;
   }
  }

  public ExtCore_Delegate_Object AppendContextMenuStrip;

  public ExtDesk_TabControl(
   ExtCore_Context context
   )
  {
   this.context = context;
   base.Tag = new ExtDesk_Control_Extension(context, this);
   DoubleBuffered = true;
   ImageList = new System.Windows.Forms.ImageList();
   DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
   SetupContextMenu();
  }

  /// <summary>
  /// Add a new tab page to a tap control.
  /// </summary>
  /// <param name="tabpage">Tab page to add.</param>
  public void Add(ExtDesk_TabPage tabpage)
  {
   TabPages.Add((System.Windows.Forms.TabPage)tabpage);
  }

  /// <summary>
  /// Add an image record to the tabcontrol's image list collection.
  /// </summary>
  /// <param name="image">Image to add.</param>
  /// <returns>Image list index to identify the added record.</returns>
  public int AddImage(System.Drawing.Image image)
  {
   return ExtDesk_ImageListExtensionMethods.Add(ImageList, OurImageList, image);
  }

  /// <summary>
  /// Add an image record to the tabcontrol's image list collection.
  /// </summary>
  /// <param name="image">Image to add.</param>
  /// <returns>Image list index to identify the added record.</returns>
  public int AddImageIfNeeded(System.Drawing.Image image)
  {
   return ExtDesk_ImageListExtensionMethods.AddIfNeeded(ImageList, OurImageList, image);
  }

  public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip()
  {
   ExtDesk_ContextMenuStrip contextmenustrip;
   contextmenustrip = new ExtDesk_ContextMenuStrip(context);
   if (context.global.Developer)
   {
    contextmenustrip.CreateMenuItem("[Internal] TabControl Properties...", null, OnControlProperties).Image = ExtDesk_Icon.properties16;
   }

   if (AppendContextMenuStrip != null)
   {
    AppendContextMenuStrip(contextmenustrip);
   }
   return (contextmenustrip);
  }

  public ExtDesk_TabPage CreateTabPage(string strLabel)
  {
   ExtDesk_TabPage tabpage;
   tabpage = new ExtDesk_TabPage(context, strLabel);
   //http://msdn.microsoft.com/en-us/library/fk22069t(v=VS.80).aspx
   if (Alignment == TabAlignment.Bottom)
   {
    tabpage.Text = strLabel;
   }
   tabpage.Width = ClientSize.Width;
   tabpage.Height = ClientSize.Height;
   tabpage.DesignAsPanel = DesignAsPanel;
   tabpage.PanelForm = PanelForm;
   this.TabPages.Add(tabpage);
   tabpage.IsPartOfTabPageCollection = true;
   return (tabpage);
  }

  public ExtDesk_TabPage CreateTabPage(string strLabel, int intId)
  {
   ExtDesk_TabPage tabpage;
   tabpage = new ExtDesk_TabPage(context, strLabel);
   //http://msdn.microsoft.com/en-us/library/fk22069t(v=VS.80).aspx
   if (Alignment == TabAlignment.Bottom)
   {
    tabpage.Text = strLabel;
   }
   tabpage.Width = ClientSize.Width;
   tabpage.Height = ClientSize.Height;
   tabpage.DesignAsPanel = DesignAsPanel;
   tabpage.PanelForm = PanelForm;
   tabpage.TabPageId = intId;
   this.TabPages.Add(tabpage);
   tabpage.IsPartOfTabPageCollection = true;
   return (tabpage);
  }

  public ExtDesk_TabPage CreateTabPage(string strLabel, ExtDesk_Panel panel)
  {
   ExtDesk_TabPage tabpage;
   tabpage = new ExtDesk_TabPage(context, strLabel, panel);
   //http://msdn.microsoft.com/en-us/library/fk22069t(v=VS.80).aspx
   if (Alignment == TabAlignment.Bottom)
   {
    tabpage.Text = strLabel;
   }
   tabpage.Width = ClientSize.Width;
   tabpage.Height = ClientSize.Height;
   tabpage.DesignAsPanel = DesignAsPanel;
   tabpage.PanelForm = PanelForm;
   this.TabPages.Add(tabpage);
   tabpage.IsPartOfTabPageCollection = true;
   return (tabpage);
  }

  protected override void Dispose(bool disposing)
  {
   if (this.IsDisposed)
   {
    return;
   }
   if (disposing)
   {
    Extension.Deregister();
    EventHandler_Selected = null;
    EventHandler_SelectedIndexChanged = null;
    if (HandlerActive_Selected)
    {
     Selected -= new TabControlEventHandler(WrapOnSelected);
     HandlerActive_Selected = false;
    }
    if (HandlerActive_SelectedIndexChanged)
    {
     SelectedIndexChanged -= new EventHandler(WrapOnSelectedIndexChanged);
     HandlerActive_SelectedIndexChanged = false;
    }
    if (ImageList != null)
    {
     ImageList.Dispose();
     ImageList = null;
    }
   }
   base.Dispose(disposing);
  }

  private void DrawControl(Graphics graphics)
  {
   int intIndex;

   if (Disposing)
   {
    return;
   }

   if (!Visible)
   {
    return;
   }
   System.Drawing.Rectangle fullrect;
   VisualStyleRenderer VisualStyleRenderer1 = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
   fullrect = this.ClientRectangle;//Full rectangle of control
   Rectangle displayrect = DisplayRectangle;
   displayrect.Y = displayrect.Y + 1;
   displayrect.Width = displayrect.Width + 1;
   int border = SystemInformation.Border3DSize.Width;
   displayrect.Inflate(border, border);
   VisualStyleRenderer1.DrawBackground(graphics, displayrect);
   for (intIndex = 0; intIndex < TabCount; intIndex++)
   {
    DrawTab(graphics, (ExtDesk_TabPage)TabPages[intIndex], intIndex);
   }
  }

  private void DrawItem(object sender, DrawItemEventArgs drawitemeventargs)
  {
   Brush brushText;

   if (Disposing)
   {
    return;
   }

   Graphics graphics = drawitemeventargs.Graphics;

   //Get a pointer to the current tab page
   TabPage tabpage = TabPages[drawitemeventargs.Index];

   //Get the rectangle for this tab (not the inner display area)
   Rectangle rect = GetTabRect(drawitemeventargs.Index);

   // For the focused tab, make the text white.  This will contrast against the
   // blue tab color
   if (drawitemeventargs.State == DrawItemState.Selected)
   {
    brushText = new SolidBrush(Color.White);

    // Paint the background of the tab control Gray. NOTE:  This is overkill
    // if you're painting each tab, but is useful if there's only one tab or
    // if you want the tab color to extend across the bottom of the tab control
    graphics.FillRectangle(Brushes.Gray, drawitemeventargs.Bounds);
   }
   else
   {
    brushText = new SolidBrush(drawitemeventargs.ForeColor);
    drawitemeventargs.DrawBackground();
   }
   StringFormat sf = new StringFormat();
   sf.Alignment = StringAlignment.Center;
   sf.LineAlignment = StringAlignment.Center;
   graphics.DrawString(tabpage.Text, drawitemeventargs.Font, brushText, rect, new StringFormat(sf));
  }

  public void DrawParentTab(bool flgDrawParents)
  {
   if (Disposing)
   {
    return;
   }
   if (Parent is ExtDesk_TabPage)
   {
    ((ExtDesk_TabPage)Parent).DrawTabItem(flgDrawParents);
   }
  }

  private void DrawTab(Graphics graphics, ExtDesk_TabPage tabpage, int intIndex)
  {
   int intImage;
   float floatHorizOffset;
   System.Drawing.Rectangle rect = GetTabRect(intIndex);
   System.Drawing.RectangleF TabTextArea = (System.Drawing.RectangleF)(GetTabRect(intIndex));
   bool flgSelected = false;

   if (Disposing)
   {
    return;
   }

   if (SelectedIndex == intIndex)
   {
    flgSelected = true;
   }
   else
   {
    flgSelected = false;
   }

   VisualStyleRenderer VisualStyleRenderer1 = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
   VisualStyleRenderer visualstylerTabPressed = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);

   if (flgSelected)
   {
    rect.Height = rect.Height + 10;
    VisualStyleRenderer visualstylerTab1 = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
    visualstylerTab1.DrawBackground(graphics, rect);
    visualstylerTab1.DrawEdge(graphics, rect, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
   }
   else
   {
    rect.Y = rect.Y + 1;
    VisualStyleRenderer visualstylerTab = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Normal);
    visualstylerTab.DrawBackground(graphics, rect);
    visualstylerTab.DrawEdge(graphics, rect, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
   }

   if (tabpage.ImageIndex >= 0)
   {
    if (ImageList != null)
    {
     if (ImageList.Images[tabpage.ImageIndex] != null)//Note: This code prevents the crash attributed to a corrupted image.
     {
      intImage = 8;
      floatHorizOffset = 2;
      System.Drawing.Image objectImage;
      objectImage = ImageList.Images[tabpage.ImageIndex];
      System.Drawing.Rectangle rectImage = new Rectangle(rect.X + intImage, rect.Y + 1,
       objectImage.Width, objectImage.Height);
      float intX = intImage + objectImage.Width + floatHorizOffset;
      rectImage.Y = rectImage.Y + ((rect.Height - objectImage.Height) / 2);
      TabTextArea.X = TabTextArea.X + intX;
      TabTextArea.Width = TabTextArea.Width - intX;
      graphics.DrawImage(objectImage, rectImage);
     }
    }
   }

   StringFormat sf = new StringFormat();
   sf.Alignment = StringAlignment.Center;
   sf.LineAlignment = StringAlignment.Center;
   if (FlagControl)
   {
    sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
   }
   else
   {
    sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
   }

   Brush TextBrush = new SolidBrush(tabpage.ForeColor);
   graphics.DrawString(tabpage.Text, Font, TextBrush, TabTextArea, sf);
  }

  /// <summary>
  /// Draw / refresh the specified tab item at the 
  /// position in this tabcontrol where the specified
  /// tab page object is located.
  /// </summary>
  /// <param name="tabpage">The tab page whose tab item you wish to draw / refresh.</param>
  public void DrawTabItem(ExtDesk_TabPage tabpage)
  {
   if (Disposing)
   {
    return;
   }
   int intIndex;
   //Get index of the tab's position in the tab control = 'intIndex'
   intIndex = GetPageIndex(tabpage);
   {
    Graphics tabpaint;
    tabpaint = CreateGraphics();
    if (Disposing)
    {
     return;
    }
    try
    {
     DrawTabItem(tabpaint, intIndex);
    }
    finally
    {
     tabpaint.Dispose();
    }
   }
  }

  /// <summary>
  /// Call this method to ie-draw and update the tabitem
  /// that is in the tab control with the given index.
  /// </summary>
  /// <param name="Graphics">Graphics of tab control I assume.</param>
  /// <param name="intIndex">The index of the tab in the 
  /// tabcontrol whose tab item is to be ie-drawn
  /// (-by this method)</param>
  public void DrawTabItem(Graphics graphics, int intIndex)
  {
   if (Disposing)
   {
    return;
   }
   int intFont = ((ExtDesk_TabPage)TabPages[intIndex]).GetFontNumberNeeded(intIndex);
   DrawTabItem(graphics, intIndex, intFont);
  }

  /// <summary>
  /// Call this method to ie-draw and update the tabitem
  /// that is in the tab control with the given index.  This 
  /// method does it with the font specified.
  /// </summary>
  /// <param name="Graphics">Graphics of tab control I assume.</param>
  /// <param name="intIndex">The index of the tab in the 
  /// tabcontrol whose tab item is to be ie-drawn
  /// (-by this method)</param>
  /// <param name="intFont">Font number (one of the font constants)
  /// to be used to draw the text of the tab item.</param>
  public void DrawTabItem(Graphics graphics, int intIndex, int intFont)
  {
   if (Disposing)
   {
    return;
   }
   int intX;
   Image tabImage;
   SolidBrush SolidBrushBackground;
   System.Drawing.Rectangle rectArea = GetTabRect(intIndex);

   Point pointText;

   ExtDesk_TabPage tabpage = (ExtDesk_TabPage)TabPages[intIndex];

   SolidBrushBackground = new SolidBrush(BackColor);
   graphics.FillRectangle(SolidBrushBackground, rectArea);
   SolidBrushBackground.Dispose();
   intX = rectArea.Left + 3;

   if (tabpage.ImageIndex != -1)//If there is an image
   {
    pointText = new Point(intX, 3);
    tabImage = ImageList.Images[tabpage.ImageIndex];
    graphics.DrawImage(tabImage, pointText);
    intX += 16;//Image width
    intX += 2;//Image space
   }

   System.Drawing.Font fontTab = Font;
   if (intIndex == SelectedIndex)
   {
    if (intFont == 53252)
    {
     fontTab = new Font(fontTab, FontStyle.Bold | FontStyle.Underline);
    }
    else
    {
     fontTab = new Font(fontTab, FontStyle.Bold);
    }
    pointText = new Point(intX, 5);
   }
   else
   {
    if (intFont == 53250)
    {
     fontTab = new Font(fontTab, FontStyle.Underline);
    }
    intX += 2;
    pointText = new Point(intX, 5);
   }
   SolidBrushBackground = new SolidBrush(System.Drawing.Color.Black);
   string strText = tabpage.Text;
   while (strText.StartsWith("_"))
   {
    strText = strText.Substring(1);
   }

   graphics.DrawString(strText, fontTab, SolidBrushBackground, pointText);
   SolidBrushBackground.Dispose();
   if (fontTab != Font)
   {
    fontTab.Dispose();
   }
   tabpage.LastTabItemFontUsed = intFont;
  }

  public void DrawTabItems()
  {
   if (Disposing)
   {
    return;
   }
   int loop;
   Graphics graphics;
   graphics = CreateGraphics();
   for (loop = 0; loop < Controls.Count; loop++)
   {
    DrawTabItem(graphics, loop);
    ((ExtDesk_TabPage)Controls[loop]).DrawTabItemsForContainedTabControls();
   }
   graphics.Dispose();
  }

  /// <summary>
  /// Given the zero-based index of a tab page in this tab control,
  /// this method returns the referenced tab page.
  /// </summary>
  /// <param name="intIndex">The zero-based index of a tab page in this tab control.</param>
  /// <returns>Tab page referenced by the given index.</returns>
  public ExtDesk_TabPage GetPage(int intIndex)
  {
   return ((ExtDesk_TabPage)TabPages[intIndex]);
  }

  /// <summary>
  /// Use this method to find the numeric index of a
  /// given tab page.
  /// </summary>
  /// <param name="tabpageFind">Tabpage to find.</param>
  /// <returns>Integer index for the referenced tab page.</returns>
  public int GetPageIndex(ExtDesk_TabPage tabpageFind)
  {
   int intLoop;

   for (intLoop = 0; intLoop < TabPages.Count; intLoop++)
   {
    if (GetPage(intLoop) == tabpageFind)
    {
     return (intLoop);
    }
   }

   throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", "GetPageIndex", 549);//Tabpage not found in this control's collection.
  }

  /// <summary>
  /// Call this method to obtain the size used, in pixels, by the contents of this tab control.
  /// </summary>
  /// <param name="intPadX">Horizontal padding to add to the real estate used.</param>
  /// <param name="intPadY">Vertical padding to add to the real estate used.</param>
  /// <returns>Size of of area used by this tab control and all it's contents.</returns>
  public System.Drawing.Size GetSizeUsed(int intPadX, int intPadY)
  {
   int maxwidth = 0;
   int maxheight = 0;
   foreach (object obj in Controls)
   {
    System.Drawing.Size size = (((ExtDesk_TabPage)(obj)).GetSizeUsed(intPadX, intPadY));
    if (size.Width > maxwidth)
    {
     maxwidth = size.Width;
    }
    if (size.Height > maxheight)
    {
     maxheight = size.Height;
    }
   }
   int intExtra = 30;
   maxheight = maxheight + intExtra;
   return (new System.Drawing.Size(maxwidth, maxheight));
  }

  public virtual void HideInactivePages()
  {
   if(FlgInactivePagesHidden)
   {
    return;
   }
   ArrayListPages = new ExtCore_ArrayList(context);
   
   {
    //The next several lines of code here will collect all of the
    //tabs onto a collection of tabs and then remove them from the
    //tab control so that they will no longer be displayed.  If
    //the search panel intends to show some of the tabs, they
    //can be added back to the tab control.  If not, the
    //collection of tabs can be reshown, such as when the search form
    //is shown again.
    ExtDesk_SearchPage tabpageTemp;
    for (int intLoop = 0; intLoop < TabPages.Count; intLoop++)
    {
     tabpageTemp = (ExtDesk_SearchPage)GetPage(intLoop);
     ArrayListPages.Add(tabpageTemp);
    }
    Controls.Clear();
    for (int intLoop = 0; intLoop < ArrayListPages.Count; intLoop++)
    {
     tabpageTemp = (ExtDesk_SearchPage)ArrayListPages[intLoop];
     if (tabpageTemp.IsPageActive())
     {
      Controls.Add(tabpageTemp);
     }
    }
   }
   FlgInactivePagesHidden = true;
  }

  public void OnControlProperties(
   object sender,
   System.EventArgs eventargs
   )
  {
   ExtDesk_Compact_PropertyGrid compactpropertygrid = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
   compactpropertygrid.LaunchAsModalDialog();
   compactpropertygrid.FreeResources();
  }

  //http://msdn.microsoft.com/en-us/library/5yedzads.aspx
  protected override void OnDrawItem(DrawItemEventArgs drawitemeventargs)
  {
   if (Disposing)
   {
    return;
   }
   if (OnDrawItemActive)
   {
    return;
   }

   OnDrawItemActive = true;
   try
   {
    DrawTabItem(drawitemeventargs.Graphics, drawitemeventargs.Index);
    return;
   }
   catch (Exception e)
   {
    ExtCore_Util.ProcessException_Core(context, e);
   }
   finally
   {
    OnDrawItemActive = false;
   }
   Graphics graphics;
   Brush brushFillBrush;
   Font fontMsg;

   graphics = drawitemeventargs.Graphics;

   //Get the rectangle for this tab (not the inner display area)
   Rectangle rect = GetTabRect(drawitemeventargs.Index);

   Pen p = new Pen(Color.Blue, 1);//Border of tab item

   //Using a new Point for DrawString forces tab image and text to be same color
   Point point = new Point(rect.Left + 4, 5);

   ExtDesk_TabPage tabpage = (ExtDesk_TabPage)TabPages[drawitemeventargs.Index];

   //NOTE: Default  colors for tab pages when they are active (mouse is somewhere
   //over them is SystemColors.Highlight and when they are inactive is 
   //SystemColors.HotTrack.  SystemColors.Highlight
   brushFillBrush = new SolidBrush(Color.LightGreen);

   //On TabControl Tab's 'BackColorActive' field is like back color of tab when mouse hovers over tab.
   //When you set 'BackColorActive' to true, the system color actually appears (of Highlight color when it should be of LightGreen color).
   //So have coded 'BackColorActive' out.
   if (tabpage.FlgActive)
   {
    graphics.FillRectangle(brushFillBrush, rect);
   }
   brushFillBrush = new SolidBrush(Color.Black);
   fontMsg = drawitemeventargs.Font;
   try
   {
    graphics.DrawString(tabpage.Text, fontMsg, brushFillBrush, point);
   }
   catch (Exception e)
   {
    //Fail?  Likely tab disposed.
   }

   brushFillBrush.Dispose();
   fontMsg.Dispose();
  }

  protected override void OnHandleCreated(EventArgs evargs)
  {
   base.OnHandleCreated(evargs);
  }

  public void OnSelectedIndexChanged(
   object sender,
   EventArgs evArgs
   )
  {
   ExtDesk_TabPage tabpage;
   tabpage = (ExtDesk_TabPage)SelectedTab;
   ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnSelectedIndexChanged", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", 685));
   if (tabpage.Delegate_Selected != null)
   {
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnSelectedIndexChanged", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", 689));
    tabpage.Delegate_Selected();
   }
  }

  protected override bool ProcessMnemonic(char chrCode)
  {
   foreach (TabPage tabpage in TabPages)
   {
    if (IsMnemonic(chrCode, tabpage.Text))
    {
     SelectedTab = tabpage;
     Focus();
     return (true);
    }
   }
   return (false);
  }

  public void RegisterSelected(TabControlEventHandler tabcontroleventhandler)
  {
   if (HandlerActive_Selected)
   {
    throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", "RegisterSelected", 712);//Wrapper handler active when not expected.
   }
   EventHandler_Selected += tabcontroleventhandler;
   Selected += new TabControlEventHandler(WrapOnSelected);
   HandlerActive_Selected = true;
  }

  public void RegisterSelectedIndexChanged(EventHandler eventhandler)
  {
   EventHandler_SelectedIndexChanged += eventhandler;
   if (!HandlerActive_SelectedIndexChanged)
   {
    SelectedIndexChanged += new EventHandler(WrapOnSelectedIndexChanged);
    HandlerActive_SelectedIndexChanged = true;
   }
  }

  public void RegisterSelectedIndexChanged(AsyncEventHandler asynceventhandler)
  {
   AsyncEventHandler_SelectedIndexChanged += asynceventhandler;
   if (!HandlerActive_SelectedIndexChanged)
   {
    SelectedIndexChanged += new EventHandler(WrapOnSelectedIndexChangedAsync);
    HandlerActive_SelectedIndexChanged = true;
   }
  }

  private void RepaintControls()
  {
   //application colors -  light-gray-blue and white:
   Color lightgrayblue = Color.CadetBlue;
   Color white = Color.White;
   //First, repaint color of all contained controls in this container:
   {
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("RepaintControls", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", 750));
    for (int loop = 0; loop < TabCount; loop++)
    {
     TabPage tabpage = TabPages[loop];
     ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("RepaintControls", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", 758) + " Text:" + tabpage.Text);
     System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(tabpage.Width, tabpage.Height), lightgrayblue, white);
     System.Drawing.Bitmap gra = new System.Drawing.Bitmap(tabpage.Width, tabpage.Height);
     System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(gra);
     graph.FillRectangle(brush, new Rectangle(0, 0, tabpage.Width, tabpage.Height));
     tabpage.BackgroundImage = gra;
     tabpage.BackgroundImageLayout = ImageLayout.Stretch;
    }
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("RepaintControls", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Tab\\ExtDesk_TabControl.CS", 774));
   }
  }

  public void ResizeToCurrentPageContents()
  {
    int intHeight;

    ExtDesk_TabPage tabpage;

    tabpage = (ExtDesk_TabPage)SelectedTab; 
    if(tabpage == null)
    {
     return;
    }
    {
     System.Drawing.Size sizeContents;
     sizeContents = tabpage.GetSizeUsed(0, 10);
     intHeight = sizeContents.Height;
    }
    Height = (Height - DisplayRectangle.Height) + intHeight;
    if(ResizeContainer != null)
    {
     ResizeContainer();
    }
  }

  /// <summary>
  /// Any tab controls with this feature enabled will show 
  /// tabs on the bottom instead of the top.
  /// </summary>
  public void SetTabsToShowOnBottom()
  {
   Alignment = TabAlignment.Bottom;
   DrawMode = TabDrawMode.Normal;
  }

  public void SetupContextMenu()
  {
   if (context.global.Developer)
   {
    ExtDesk_ContextMenuStrip contextmenustrip;
    contextmenustrip = CreateContextMenuStrip();
    this.SetContextMenuStrip(contextmenustrip);
   }
  }

  public virtual void ShowInactivePages()
  {
   if(!FlgInactivePagesHidden)
   {
    return;
   }
   Controls.Clear();
   {
    //Now, replace all tabpages in the collection,
    //some of which may have changed to hide or show pages.
    for (int intLoop = 0; intLoop < ArrayListPages.Count; intLoop++)
    {
     ExtDesk_SearchPage tabpageTemp;
     tabpageTemp = (ExtDesk_SearchPage)ArrayListPages[intLoop];
     Controls.Add(tabpageTemp);
    }
   }
   FlgInactivePagesHidden = false;
  }

  /// <summary>
  /// Internal processing.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="eventargs"></param>
  private void SizeChanged(object sender, System.EventArgs eventargs)
  {
  }

  /// <summary>
  /// Call this method to size the control after all of it's contents are assigned
  /// and in place.
  /// </summary>
  public void SizeToContent()
  {
   int maxwidth = 0;
   int maxheight = 0;
   ExtDesk_Control.SizeTabControlsToContent(Controls);
   foreach (object obj in TabPages)
   {
    Size size = (((ExtDesk_TabPage)(obj)).GetSizeUsed(10, 10));
    if (size.Width > maxwidth)
    {
     maxwidth = size.Width;
    }
    if (size.Height > maxheight)
    {
     maxheight = size.Height;
    }
   }
   int intExtra = 30;
   maxheight = maxheight + intExtra;
   Size = new System.Drawing.Size(maxwidth, maxheight);
  }

  public void SizeWidthToParent()
  {
   Control control = Parent;
   Left = 0;
   Width = control.ClientSize.Width;
  }

  public void WrapOnSelected(object sender, TabControlEventArgs tabcontroleventargs)
  {
   if (Processing)
   {
    return;
   }
   if (PerformLockProcessing && context.global.Processing)
   {
    return;
   }
   try
   {
    Processing = true;
    if (PerformLockProcessing)
    {
     context.global.Processing = true;
    }
    EventHandler_Selected(sender, tabcontroleventargs);
   }
   catch (Exception exception)
   {
    if (context.global.ShutdownRequested_UnableToReconnect)
    {
     throw;
    }
    ExtCore_Util.ProcessException_Core(context, exception);
   }
   finally
   {
    Processing = false;
    if (PerformLockProcessing)
    {
     context.global.Processing = false;
    }
   }
  }

  public void WrapOnSelectedIndexChanged(object sender, EventArgs eventargs)
  {
   if (Processing)
   {
    return;
   }
   if (PerformLockProcessing && context.global.Processing)
   {
    return;
   }
   try
   {
    Processing = true;
    if (PerformLockProcessing)
    {
     context.global.Processing = true;
    }
    EventHandler_SelectedIndexChanged(sender, eventargs);
   }
   catch (Exception exception)
   {
    //I assume that the app (startup) will handle exceptions recognized as 'ShutdownRequested_UnableToReconnect' exceptions (in a try catch block),
    //such exceptions are being thrown and are not trapped otherwise.
    if(context.global.ShutdownRequested_UnableToReconnect)
    {
     throw;
    }
    ExtCore_Util.ProcessException_Core(context, exception);
   }
   finally
   {
    Processing = false;
    if (PerformLockProcessing)
    {
     context.global.Processing = false;
    }
   }
  }

  public async void WrapOnSelectedIndexChangedAsync(object sender, EventArgs eventargs)
  {
   if (Processing)
   {
    return;
   }
   if (PerformLockProcessing && context.global.Processing)
   {
    return;
   }
   try
   {
    Processing = true;
    if (PerformLockProcessing)
    {
     context.global.Processing = true;
    }
    await AsyncEventHandler_SelectedIndexChanged(sender, eventargs);
   }
   catch (Exception exception)//On shutdown, an access denied error is being trapped a lot.
   {
    if (context.global.ShutdownRequested_UnableToReconnect)
    {
     throw;
    }
    ExtCore_Util.ProcessException_Core(context, exception);
   }
   finally
   {
    Processing = false;
    if (PerformLockProcessing)
    {
     context.global.Processing = false;
    }
   }
  }
  public void WriteConsole(string strSource)
  {
   ExtCore_Console.WriteLine(context, strSource + " - tabcontrol top = " + Top.ToString());
   ExtCore_Console.WriteLine(context, strSource + " - tabcontrol left = " + Left.ToString());
   ExtCore_Console.WriteLine(context, strSource + " - tabcontrol width = " + Width.ToString());
   ExtCore_Console.WriteLine(context, strSource + " - tabcontrol height = " + Height.ToString());
   ExtCore_Console.WriteLine(context, strSource + " - tabcontrol client width = " + ClientSize.Width.ToString());
   ExtCore_Console.WriteLine(context, strSource + " - tabcontrol client height = " + ClientSize.Height.ToString());
  }

 }
}
