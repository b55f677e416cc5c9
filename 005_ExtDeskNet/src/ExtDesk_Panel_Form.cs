using System.Drawing;
using System.Threading.Tasks;

using System;
using System.Data;
using System.Windows.Forms;

namespace ExtDeskNet
{
abstract public class ExtDesk_Panel_Form : ExtDesk_Panel, ExtCore.ExtCore_IForm
{
public bool AutoAccept { get; set; }
public bool AutoCancel { get; set; } = true;
public bool Capture { get; set; }
public bool CloseDrivenByButton { get; set; }
public bool DisplayOnSameMonitorAsOwner { get; set; } = true;
public bool EnableMenuEdit { get; set; }
public bool EnableMenuEditInternal { get; set; }
public bool EnableMenuFile { get; set; }
public bool EnableMenuFileInternal { get; set; }
public bool FirstTimeActivatedCalled { get; set; } = true;
public bool HandlerActive_FormClosing { get; set; }
public bool InitializationError { get; set; }
public bool InsertInWindowList { get; set; }
public bool MaximizeBox { get; set; } = true;
/// <summary>
/// Reading or writing this throws until a compact progress box has been opened with
/// NewProgressOpen.
/// </summary>
public bool NewProgressCancel { get { if (compactprogress == null) { throw new ExtCore.ExtCore_Exception("Progress box was never created.");} return compactprogress.Cancel; } set { if (compactprogress == null) { throw new ExtCore.ExtCore_Exception("Progress box was never created."); } compactprogress.Cancel = value; } }
public bool PreserveWindowPreferences { get; set; } = true;
public bool PreserveWindowPreferencesForModelessDialogs { get; set; }
public bool PreviewVisible { get; set; }
public bool PrepareCalled { get; set; }
public bool PrepareControlsOverrideMissing { get; set; }
public bool PrepareToolStripOverrideMissing { get; set; }
public bool PreviewBeforePrinting { get; set; }
public bool ProcessingActionButton { get; set; }
public bool ProcessingActivated { get; set; }
public bool ProcessingAutoRefresh { get; set; }
/// <summary>
/// Same rule as NewProgressCancel, but for the box opened with ProgressOpen. The two progress boxes
/// are tracked separately.
/// </summary>
public bool ProgressCancel { get { if (ProgressForm == null) { throw new ExtCore.ExtCore_Exception("Progress box was never created."); } return ProgressForm.Cancel; } set { if (ProgressForm == null) { throw new ExtCore.ExtCore_Exception("Progress box was never created."); } ProgressForm.Cancel = value; } }
public bool Locked { get; set; }
public bool RejectCancelIfDataUpdated { get; set; } = true;
public bool ResidesOnDashboard { get; set; }
public bool RunningModally { get; set; }
public bool ShowControlPanel { get; set; } = true;
public bool ShowHelp { get; set; } = true;
public bool ShowMenuEdit { get; set; } = true;
public bool ShowMenuFile { get; set; } = true;
public bool ShowRefreshDialog { get; set; } = true;
public bool ShowTitleBar { get; set; }
public bool ShowToolStrip { get; set; }
public bool SizeExplicitlySet { get; set; }
public bool SupportsResizing { get; set; }
public bool ToolWindow { get; set; }
public bool TopLevelPanelForm { get; set; } /* Form at top of the hierarchy, and thus owns the static dashboard panel */
public bool VerifyIfUpdated { get; set; }
//////////////////////////////////////////////////////////
// 4/12/22 - Added configuration preferences option
/////////////////////////////////////////////////////////
public bool PreferencesLoaded { get; set; } // 4/12/22
public bool PreferenceSaveNeeded { get; set; } // 6/8/24

// 5/30/25 - Changed FormStartPosition to ExtCore_Enum_FormStartPosition
public ExtCore.ExtCore_Enum_FormStartPosition StartPosition_Core { get { return (ExtCore.ExtCore_Enum_FormStartPosition)StartPosition; } set { StartPosition = (FormStartPosition)value; } }
private FormStartPosition _StartPosition = FormStartPosition.CenterParent;
public FormStartPosition StartPosition { get { return _StartPosition; } set { _StartPosition = value; } }


public void ClearControls()
  {
  // 6/30/21 - Verify that when you kill the toplevelpanelform that all the form controls are properly cleaned up
  PanelMain.Controls.Clear();
  } // end clearcontrols()

private ExtDesk_Layout OpenLayoutForm()
  {
  Layout_Panel = new ExtDesk_Layout(context, PanelMain);
  Layout_Panel.x = PadLeft;
  if (ShowToolStrip)
    {
    Layout_Panel.y = PadTop;
    } //end if
  else
    {
    Layout_Panel.y = PadTopWithToolStrip;
    }
  return Layout_Panel;
} // end method

private void CloseLayoutForm()
  {
  if (Layout_Panel == null)
    {
    ExtDesk_Util.DisplayError("Attempt to close layout manager, but it had never been open");
    }

  if (Layout_Panel.EnforceProtocol)
    {
    Layout_Panel.VerifyClosedProperly();
    }

  Layout_Panel.Initializing = false;
  } // end method

protected ExtDesk_Layout OpenLayoutForm_Protected()
  {
  OpenLayoutForm();
  return Layout_Panel;
  } // end method

protected void CloseLayoutForm_Protected()
  {
  CloseLayoutForm();
  } // end method

public ExtDesk_Layout OpenLayoutForm_Public()
  {
  OpenLayoutForm();
  return Layout_Panel;
  } // end method

public void CloseLayoutForm_Public()
  {
  CloseLayoutForm();
  } // end method

////////////////////////////////////////////
// construction & destruction support
////////////////////////////////////////////
/* 
We want this object to be generic, so that free floating panel forms may be used in a variety of ways.
The framework manages attachment of the panelform into the desktop, and ultimate link with a parent form.
Here we allow various objects to possibly serve as the parent (ExtDesk_Form, panelform, or control.
*/

// Constructor
public ExtDesk_Panel_Form(ExtCore.ExtCore_Context context)  /* used for Dashboard */
: base(context)
{
/* Warning: higher level derived objects must set their size larger than their contents,
as otherwise size will vary in an unpredictable manner, since the controls will force their own dimensions */

/* 2/5/17 - It seems that the minimum size of a form is probably 70 or 80 
Through trial and error, 64 is too small. */

Size = new System.Drawing.Size(1280, 1024);
// Double buffering with painting in WM_PAINT reduces flicker when the panel is resized.
SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
DoubleBuffered = true;
// 11/1/2024 - Added theme
this.SetTheme(context);
}


// Constructor
public ExtDesk_Panel_Form(ExtCore.ExtCore_Context context, object objOwner) : base(context)
{
    Size = new System.Drawing.Size(1024, 768);
    if (objOwner != null)
    {
        if (objOwner is ExtDesk_Form)
        {
            // The owner type decides both the creator form and the owning panel. Any type not
            // listed falls back to the main form.
            this.formCreator = (ExtDesk_Form)objOwner;
            this.panelformOwner = formCreator.panelform; // can be null
        }
        else if (objOwner is ExtDesk_Panel_Form)
        {
            ExtDesk_Panel_Form panelformLocal = (ExtDesk_Panel_Form)objOwner;
            this.panelformOwner = panelformLocal;
            this.formCreator = panelformLocal.formContainer;
        }
        else if (objOwner is System.Windows.Forms.Control)
        {
            System.Windows.Forms.Control controlLocal = (System.Windows.Forms.Control)objOwner;
            // The owning control's top-level window must be an ExtDesk_Form, or the cast throws.
            this.formCreator = (ExtDesk_Form)controlLocal.TopLevelControl;
        }
        else if (objOwner is System.Windows.Forms.ToolStripItem)
        {
            System.Windows.Forms.ToolStripItem controlLocal = (System.Windows.Forms.ToolStripItem)objOwner;
            this.formCreator = globalDesk.formMain;
        }
        else
        {
            this.formCreator = globalDesk.formMain;
        }
    } // end if objOwner is present
} // end constructor

////////////////////////////////////////////
// Properties
////////////////////////////////////////////

public ExtDesk_Button CancelButton { get; set; }

public ExtDesk_Button Button_Cancel { get; set; }

public ExtDesk_Button Button_Create { get; set; }

public ExtDesk_Button Button_OK { get; set; }

public ExtDesk_Button Button_Update { get; set; }

public ExtDesk_Button PauseResumeButton { get; set; }

public ExtDesk_Compact_Progress compactprogress { get; set; }

public ExtDesk_Compact_Progress ProgressForm { get; set; }
public ExtDesk_Forms_Timer FocusTimer { get; set; }

public Image TreeNodeImage { get; set; }

public ExtDesk_Panel ControlPanel { get; set; }
public ExtDesk_Panel PanelMain { get; set; }
public ExtDesk_Panel_CollapseContainer PanelCollapseContainer { get; set; }
public ExtDesk_Panel_Form panelformOwner { get; set; }

public ExtDesk_Panel_Pallette PallettePanel { 
get 
{
    if (PanelCollapseContainer == null)
      {
      return null;
      } // end if
    else
      {
      return PanelCollapseContainer.PanelPallette;
    } // end else
  } // end get
} // end PallettePanel

public ExtCore.ExtCore_SqlTable_WindowPreference sqlwindowpreference { get; set; }

public ExtDesk_ToolStrip ToolStrip { get; set; }
public ExtDesk_ToolStrip ToolStrip2 { get; set; }
public ExtDesk_ToolStrip ToolStrip3 { get; set; }
public ExtDesk_ToolStrip ToolStrip4 { get; set; }

public ExtDesk_ToolStripButton StripButton_Dashboard { get; set; }
public ExtDesk_ToolStripButton StripButton_Help { get; set; }

public ExtDesk_ToolStripDropDownButton MenuButton_Edit { get; set; }
public ExtDesk_ToolStripMenuItem MenuItem_EditInternal { get; set; }
public ExtDesk_ToolStripDropDownButton MenuButton_File { get; set; }
public ExtDesk_ToolStripMenuItem MenuItem_FileInternal { get; set; }

public ExtDesk_ToolStripPanel ToolStripPanel { get; set; }
public ExtDesk_ToolStripPanel ToolStripPanel2 { get; set; }
public ExtDesk_ToolStripPanel ToolStripPanel3 { get; set; }
public ExtDesk_ToolStripPanel ToolStripPanel4 { get; set; }

public ExtDesk_TreeNode WindowTreeNode
{
get 
  {
  if (formContainer == null)
    {
    return null;
    }
  else
    {
    return formContainer.WindowTreeNode;
    }
  } // end get
} // end WindowTreeNode

public int ActivationCount { get; set; }
public int ControlButtonRight { get; set; }
public int ControlButtonWidthUsage { get; set; }
public int DifferenceInHeightBetweenPanels { get; set; }
public int InitializationErrorType { get; set; }
public int ObjectId { get; set; } /* {key for maintenance of form} */

//////////////////////////////////////////
// 11/18/19 - Supports multiple toolstrips
//////////////////////////////////////////

public int NumberToolStripsNeeded { get; set; }

public int PanelType { get; set; }
public int WindowId { get; set; } /* {key for maintenance of form} */
public int WindowPreferenceVersion { get; set; } /* this is passed */
public int ColumnWidth1 { get; set; } /* 0 if inactive */
public int ColumnWidth2 { get; set; } /* 0 if inactive */
public int ColumnWidth3 { get; set; } /* 0 if inactive */
public int ContentType { get; set; }
public override int GetWindowId()
{
return WindowId;
} // end GetWindowId()

public int MaxClassLabelWidth { get; set; }
public int SplitterDistance { get; set; } /* 0 if inactive */
public int ViewType { get; set; }  /* 0 if inactive */

public System.Drawing.Rectangle DefaultBounds { get; set; }   /* {position of panel within tab} */

public DialogResult DialogResult { get; set; }

public FormClosingEventHandler EventHandler_FormClosing { get; set; }
/* pertains to all of form, not the individual panels within the form. */

public int PadBottom { get; set; } = 10;
public int PadLeft { get; set; } = 5;
public int PadRight { get; set; } = 5;
public int PadTop { get; set; } = 5;
public int PadTopWithToolStrip { get; set; } = 10;
public FormWindowState DefaultWindowState { get; set; }
public object AcceptButton { get; set; }
public Control Control_Select { get; set; }
public System.Data.DataRow WindowPreferenceDataRow { get; set; }

//////////////////////////////////////////
// 7/16/21 - Support for sort flexibility
//////////////////////////////////////////
public ExtCore.ExtCore_Enum_SortOrder SortOrderPreference { get; set; }

public ExtCore.ExtCore_Delegate_NoParms_ReturnSize EventHandler_GetMdiClientSize { get; set; }
public ExtDesk_WindowTreeView OpenWindows { get { return formContainer.OpenWindows; } }
public Point StartLocation { get; set; }
public int SpaceAfterToolStrip { get; set; } = 3;
public string WindowTitle { get; set; }
public virtual ExtDesk_Panel_Card FindOpenWindow() { /* You must overwrite this method to see if any open windows are equivalent to this one */ return null; }
public virtual void FreeResources()
  {
  // 8/11/21 - Provides ability to shut down panelform, without regard of what type of form it is
  ExtDesk_Form formLocal = formContainer;

  // 9/14/21 - Interesting, if panelform never doesn't close properly, and its an mdi child window, it screws up the client area
  if (formLocal == null)
    {
    Dispose();
    return;
    }

  formLocal.Dispose();
  } // end method

////////////////////////////////////////////
// Actions
////////////////////////////////////////////
public virtual async Task<int> ActionCancel()
  {
  StandardCancel();
  return 0;
  } // end method

public virtual void ActionCKEditorReady() { }

public virtual void ActionClose()
  {
  StandardClose();
  } // end method

public virtual void ActionCreate()
  {
  StandardCreate();
  } // end method

public virtual async Task<int> ActionImageEdit()
  {
  await Task.Delay(0);
  return 0;
  } // end method

public virtual void ActionOK()
  {
  StandardOK();
  } // end method

public virtual void ActionPauseResume() { }

public virtual void ActionRefresh() { }

public virtual void ActionUpdate()
  {
  StandardUpdate();
  } // end method

// Activate
public void Activate()
  {
  ExtDesk_Panel panelmdi = globalDesk.MdiPanel;

  ExtDesk_Panel_Form panelformLatest = null;
  if (panelmdi.Controls.Count >= 1)
    {
    if (panelmdi.Controls.Count > 1)
      {
      throw new ExtCore.ExtCore_Exception();
      }
    // Only one panel may occupy the MDI panel at a time. More than one child there is treated as
    // an error.
    panelformLatest = (ExtDesk_Panel_Form)panelmdi.Controls[0];
    } // end if already a control on this

  
  panelmdi.SuspendLayout(); /* for flicker free */
  Dock = DockStyle.Fill;
  // The new panel is added before the old one is removed, inside suspended layout, so the area is
  // never shown empty.
  panelmdi.Controls.Add(this);
  if (panelformLatest != null)
    {
    panelmdi.Controls.Remove(panelformLatest);
    } // end if panelformLatest present
  panelmdi.ResumeLayout();
} // end Activate

public virtual void Cancel_After() { }

public virtual void Cancel_Before() { }

public void CreateClassLabel()
  {
	int intMaxWidth = 0;
	string strClassName = ExtCore.ExtCore_Type.GetClassName(context, this);
	if (this is ExtDesk_Panel_Process || this is ExtDesk_Panel_Info || this is ExtDesk_Panel_Popup)
    {
    intMaxWidth = 100;
    }
	else
    {
    intMaxWidth = 250;
    } // end else
  CreateLeftJustifiedLabel(strClassName, intMaxWidth);
    
  } // end method
public ExtDesk_Button CreateAsyncControlButton(string strLabel, AsyncEventHandler asynceventhandler)
  {
  return CreateAsyncControlButton(strLabel, 0, asynceventhandler);
  } // end method

public ExtDesk_Button CreateAsyncControlButton(string strLabel, int intWidth, AsyncEventHandler asynceventhandler)
  {
  return CreateAsyncControlButton(strLabel, intWidth, null, asynceventhandler);
  } /* end method */

public ExtDesk_Button CreateAsyncControlButton(string strLabel, Bitmap bitmap, AsyncEventHandler asynceventhandler)
  {
  return CreateAsyncControlButton(strLabel, 0, bitmap, asynceventhandler);
  } /* end method */

public ExtDesk_Button CreateAsyncControlButton(string strLabel, int intWidth, Bitmap bitmap, AsyncEventHandler asynceventhandler)
  {
  VerifyControlPanelPresent(ExtCore.ExtCore_Debug.GetSourceLoc("CreateAsyncControlButton"));

  /* create button */
  ExtDesk_Button button = new ExtDesk_Button(context, strLabel, asynceventhandler);
  if (intWidth != 0)
    {
    button.Width = intWidth;
    }

  // Buttons are placed from right to left. For example, with ControlPanel.Right at 600 and
  // 75-pixel buttons, the first lands at 520 and usage becomes 80. The second lands at 440.
  button.Left = ControlPanel.Right - ControlButtonWidthUsage - (button.Width + 5);
  button.Top = 5;

  button.AnchorBottomRight();

  if (bitmap != null)
    {
    button.Image = bitmap;
    button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    } // end if

  ControlPanel.Controls.Add(button);
  // Each button uses its width plus a 5-pixel gap. Later buttons and the minimum width in Prepare
  // depend on this running total.
  ControlButtonWidthUsage += (button.Width + 5);

  return button;

  } /* end method */

public ExtDesk_Button CreateControlButton(string strLabel, EventHandler eventhandler) /* 11/22/19 - Overloaded */
  {
  return CreateControlButton(strLabel, 0, eventhandler);
  } // end method

public ExtDesk_Button CreateControlButton(string strLabel, AsyncEventHandler asynceventhandler)
  {
  return CreateControlButton(strLabel, 0, asynceventhandler);
  } // end method

public ExtDesk_Button CreateControlButton(string strLabel, int intWidth, EventHandler eventhandler)
  {
  return CreateControlButton(strLabel, intWidth, null, eventhandler);
  } /* end method */

public ExtDesk_Button CreateControlButton(string strLabel, int intWidth, AsyncEventHandler asynceventhandler)
  {
  return CreateControlButton(strLabel, intWidth, null, asynceventhandler);
  } /* end method */

public ExtDesk_Button CreateControlButton(string strLabel, Bitmap bitmap, EventHandler eventhandler)
  {
  return CreateControlButton(strLabel, 0, bitmap, eventhandler);
  } /* end method */

public ExtDesk_Button CreateControlButton(string strLabel, Bitmap bitmap, AsyncEventHandler asynceventhandler)
  {
  return CreateControlButton(strLabel, 0, bitmap, asynceventhandler);
  } /* end method */

public ExtDesk_Button CreateControlButton(string strLabel, int intWidth, Bitmap bitmap, EventHandler eventhandler)
  {
  VerifyControlPanelPresent(ExtCore.ExtCore_Debug.GetSourceLoc("CreateControlButton"));

  /* create button */
  ExtDesk_Button button = new ExtDesk_Button(context, strLabel, eventhandler);
  if (intWidth != 0)
    {
    button.Width = intWidth;
    }

  // This layout is identical to the async overload above. Keep the two in step if the spacing
  // changes.
  button.Left = ControlPanel.Right - ControlButtonWidthUsage - (button.Width + 5);
  button.Top = 5;

  button.AnchorBottomRight();

  if (bitmap != null)
    {
    button.Image = bitmap;
    button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    } // end if

  ControlPanel.Controls.Add(button);
  ControlButtonWidthUsage += (button.Width + 5);

  return button;

  } /* end method */

public ExtDesk_Button CreateControlButton(string strLabel, int intWidth, Bitmap bitmap, AsyncEventHandler asynceventhandler)
  {
  VerifyControlPanelPresent(ExtCore.ExtCore_Debug.GetSourceLoc("CreateControlButton"));

  /* create button */
  ExtDesk_Button button = new ExtDesk_Button(context, strLabel, asynceventhandler);
  if (intWidth != 0)
    {
    button.Width = intWidth;
    }

  button.Left = ControlPanel.Right - ControlButtonWidthUsage - (button.Width + 5);
  button.Top = 5;

  button.AnchorBottomRight();

  if (bitmap != null)
    {
    button.Image = bitmap;
    button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    } // end if

  ControlPanel.Controls.Add(button);
  ControlButtonWidthUsage += (button.Width + 5);


  return button;

  } /* end method */

public ExtDesk_Button CreateControlButton_Cancel()
  {
  if (VerifyIfUpdated)
    {
    return CreateControlButton_Cancel_VerifyIfUpdated();
    }

  Button_Cancel =  CreateControlButton("  Cancel", ExtDesk_Icon.cancel16, OnClickCancel);
  CancelButton = Button_Cancel;
  return Button_Cancel;
  } /* end method */

public ExtDesk_Button CreateControlButton_Cancel_VerifyIfUpdated()
  {
  // 5/30/25 - Added verify if updated button, in which method must be overriden to create it
  return CreateControlButton("  Cancel", OnClickCancel_VerifyIfUpdated);
  } /* end method */

public ExtDesk_Button CreateControlButton_Close()
  {
  CancelButton = CreateControlButton("  Close", ExtDesk_Icon.cancel16, OnClickCancel);
  return CancelButton;
  } /* end method */

public ExtDesk_Button CreateControlButton_Create()
  {

  Button_Create = CreateControlButton("Create", OnClickCreate);
  return Button_Create;
  } /* end method */

public ExtDesk_Button CreateControlButton_OK()
  {
  Button_OK = CreateControlButton("OK", ExtDesk_Icon.post16, OnClickOK);
  return Button_OK;
  } /* end method */

// 9/1/21 - Modified to support async download (and upload)
public ExtDesk_Button CreateControlButton_PauseResume()
  {
  PauseResumeButton = CreateControlButton("Pause", OnClickPauseResume);
  return PauseResumeButton;
  } /* end method */

public ExtDesk_Button CreateControlButton_Update()
  {
  Button_Update = CreateControlButton("Update", OnClickUpdate);
  return Button_Update;
  } /* end method */


///////////////////////////////////////////////////////
// 8/9/21 - Support for left justified controlpanel label
// 8/17/21 - Changed to accomodate Refresh button at left as well.
// 4/17/23 - Modified max width to 0 if the max width parameter was 0.
///////////////////////////////////////////////////////
public void CreateLeftJustifiedLabel(string strText, int intMaxWidth = 0)
    {
    VerifyControlPanelPresent(ExtCore.ExtCore_Debug.GetSourceLoc("CreateLeftJustifiedLabel"));

    Graphics g;
    ExtDesk_Label labelclip = new ExtDesk_Label(context);
    labelclip.Text = strText;
    labelclip.Top = 9;
    labelclip.Left = ControlButtonRight;

    if (intMaxWidth == 0)
      {
      labelclip.AutoSize = true;
      } // end if
    else
      {
      g = labelclip.CreateGraphics();
      int intWidth = labelclip.MeasureString(strText, g) + 5;
      g.Dispose();

      // Only a label wider than MaxClassLabelWidth is truncated. Its full text then moves into a
      // tooltip.
      if (intWidth > MaxClassLabelWidth)
          {
          labelclip.Width = MaxClassLabelWidth;
          labelclip.SetToolTip(strText); // 12/8/2023 - was Control.ToolTip
          }
      else
          {
          labelclip.AutoSize = true;
          } // end else
    } // end else

  labelclip.AnchorBottomLeft();
  ControlPanel.Controls.Add(labelclip);
  // Left-justified items advance ControlButtonRight, so labels are laid out from left to right
  // while buttons grow from the right.
  ControlButtonRight = labelclip.Right + 10;
  } /* end method */

public void CreateLeftJustifiedLinkLabel(string strText, LinkLabelLinkClickedEventHandler linklabellinkclickedeventhandler)
  {
  VerifyControlPanelPresent(ExtCore.ExtCore_Debug.GetSourceLoc("CreateLeftJustifiedLinkLabel"));

  ExtDesk_LinkLabel labellink = new ExtDesk_LinkLabel(context);
  labellink.Text = strText;
  labellink.Top = 9;
  labellink.Left = ControlButtonRight;
  labellink.AutoSize = true;

  labellink.AnchorBottomLeft();
  ControlPanel.Controls.Add(labellink);
  // This adds only the link's width, with no gap, unlike the 10-pixel gap after a plain label.
  ControlButtonRight += labellink.Width;

  labellink.RegisterLinkClicked(linklabellinkclickedeventhandler);
  } /* end method */

public void CreateToolStrip()
	{
  /* 11/18/19 - I'm not certain about this -- where this method is used. */
  // 12/8/2023 - Now used by bill form, to allow toolstrip to exist separate from main panel form.
  /*
  This is only called where you need to create a taskbar on a particular panel after the form load operation has completed.
  For Controls, it is used in the Panel_loaded method.
  For Bill, it is used in !EnableModeless_Panel branch of Activated method.
  */
  if (ToolStrip != null)
    {
    // Only one primary toolstrip may exist. DeleteToolStrip must run before this can be called
    // again.
    throw new ExtCore.ExtCore_Exception();
    } // end if

	ToolStripPanel = new ExtDesk_ToolStripPanel(context);
	ToolStripPanel.Height = 25;
	ToolStripPanel.Top = 2;
	ToolStripPanel.Dock = DockStyle.Top;
	Controls.Add(ToolStripPanel);

	ToolStrip = new ExtDesk_ToolStrip(context);
	ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
	ToolStripPanel.Controls.Add(ToolStrip);
  // Adding a strip after preparation grows the whole panel by the strip height and moves PanelMain
  // down, so the content area keeps its size.
  int intToolStripHeight = ToolStripPanel.Height;

	PanelMain.AnchorAllButBottom();
	PanelMain.Top += intToolStripHeight;
	Height += intToolStripHeight;
	PanelMain.AnchorAllSides();
  DifferenceInHeightBetweenPanels = Height - PanelMain.Height;
	PrepareToolStrip(ToolStrip);

	} /// end method

public void CutToPallette()
  {
  if (globalDesk.DefaultPallette == null)
    {
    MessageBox.Show("Default pallette not set.  Unable to perform function.");
    return;
    } // end if
  ExtDesk_Panel_Pallette palette = (ExtDesk_Panel_Pallette)globalDesk.DefaultPallette;


  ExtDesk_Panel_CollapseContainer cachedpanel;

  // Bounds are captured before the container form closes, so the tile keeps the window's restored
  // size rather than its maximized size.
  Rectangle rectangContainer = formContainer.RestoreBounds;

  // Detaching first keeps this panel from being disposed with the container form that is about to
  // close.
  Parent = null;

  formContainer.CloseInProgress = true;
  formContainer.Close();
  formContainer = null;

  cachedpanel = GetCollapseContainer(); /* this also makes PanelForm the parent/control of cachedpanel */

  cachedpanel.PanelContainer = palette.PanelMain; /* Assign to the collapse manager */

  cachedpanel.LogicalLocation = palette.GetNewLocation();
  cachedpanel.Size = new System.Drawing.Size(rectangContainer.Width, rectangContainer.Height);
  // The size is first set from the window, then snapped to the palette grid.
  cachedpanel.Size = palette.GetSnapSize(cachedpanel.Size);
  cachedpanel.PrepareMovable();

  palette.AddToPallette(cachedpanel);
  // The palette's form becomes the container, so window preference calls on this panel still find
  // a form.
  formContainer = palette.formContainer; /* used for window preferences */

  CutToPallette_User();

  if (StripButton_Dashboard != null)
    {
    StripButton_Dashboard.Enabled = false;
    } // end if
  cachedpanel.BringToFront();
  } // end method

public virtual void CutToPallette_User() { /* used only for derived classes */ }

public void DeleteToolStrip()
  {
  // This reverses CreateToolStrip. The height is read before the panel is disposed, then taken
  // back from both PanelMain and the whole panel.
  int toolstripheight = ToolStripPanel.Height;
  ToolStripPanel.Controls.Remove(ToolStrip);
  ToolStrip.Dispose();
  ToolStrip = null;
  Controls.Remove(ToolStripPanel);
  ToolStripPanel.Dispose();
  ToolStripPanel = null;
  PanelMain.AnchorAllButBottom();
  PanelMain.Top -= toolstripheight;
  Height -= toolstripheight;
  PanelMain.AnchorAllSides();
  DifferenceInHeightBetweenPanels = Height - PanelMain.Height;
  } // end method

public void DetachFromContainerForm()
  {
  /* Also included in containerClosing() -- but global.formMain.formMDIParentOnly = true doesn't wait for container to actually close */
  /* which in turn gives us a problem when Close event is executed by the panelform close button first */
  ExtDesk_Form formLocal = formContainer;

  if (formLocal != null)
    {
    // this is used to handle the close button on form itself.
    Parent = null;
    formContainer = null; // We must kill the container, as otherwise it will later attempt
    // to close this panelform, which is already closed
    formLocal.panelform = null;
    formLocal.AcceptButton = null;
    formLocal.CancelButton = null;
    formLocal.EventHandler_Activated = null;
    formLocal.EventHandler_FormClosing = null;
    formLocal.Extension.EventHandler_VisibleChanged = null; /* 1/13/19 - this is OK to keep, since the form is closed */ // until fix, since this one triggers FormShown and Prepare_AfterDisplay
    } // end if
  } // end method

public virtual void DisableBeforeZoom() { }
///////////////////////////////////////////////////////
// Dispose pattern
///////////////////////////////////////////////////////
/*
https://blogs.msdn.microsoft.com/jaredpar/2007/09/20/how-does-using-work/
An exception thrown during dispose could badly interfere with the normal dispose process.
Apparently any object being used in a using statement should be IDisposable -- including controls.
Thus they recommend -- "Exceptions that occur during Dispose() should be swallowed by the object."
*/
// 6/8/21 - Developer framework sets protected
protected override void Dispose(bool disposing)
  {
  // Repeated Dispose calls return at once.
  if (IsDisposed)
    {
    return;
    }

  if (disposing)
    {
      /* Dispose of managed code resources here */
      if (HandlerActive_FormClosing)
        {
        // Each delegate in the invocation list is removed one by one, leaving the handler null.
        // The flag is then cleared, so the panel could register again.
        foreach (FormClosingEventHandler eventhandlerformclosing in EventHandler_FormClosing.GetInvocationList())
          {
          EventHandler_FormClosing = (FormClosingEventHandler) Delegate.Remove(EventHandler_FormClosing, (FormClosingEventHandler)eventhandlerformclosing);
          } // end foreach
        HandlerActive_FormClosing = false;
        } // end if
    } // end if true
  
  base.Dispose(disposing);
  } // end method

public virtual void EnableAfterZoom() { }

public sealed override ExtDesk_Panel_CollapseContainer GetCollapseContainer()
  {
  ExtDesk_Panel_CollapseContainer container = new ExtDesk_Panel_CollapseContainer(context);

  if (ToolStrip == null)
    {
    container.ShowToolStripVisibilityControl = false;
    } // end if
  else
    {
    container.ShowToolStripVisibilityControl = true;
    } // end else
  container.Prepare();
  container.Width = Width;
  // The extra 20 pixels of height make room for the collapse container's header above the body.
  container.Height = Height + 20;
  Dock = DockStyle.Fill;
  container.PanelBody.Controls.Add(this);
  container.PanelProcessing = this;
  container.HeaderText = Text;
  HideDashboardLabel();
  container.Location = new Point(250,250);
  return container;
  } // end method

public sealed override ExtDesk_Panel_CollapseContainer GetCollapseContainer(bool flgIncludeToolStripVisibilityControl)
  {
  ExtDesk_Panel_CollapseContainer container = new ExtDesk_Panel_CollapseContainer(context);
  container.ShowToolStripVisibilityControl = flgIncludeToolStripVisibilityControl;
  container.Prepare();
  container.Width = Width;
  container.Height = Height + 20;
  Dock = DockStyle.Fill;
  container.PanelBody.Controls.Add(this);
  container.PanelProcessing = this;
  container.HeaderText = Text;
  HideDashboardLabel();
  container.Location = new Point(250,250);
  return container;
  } // end method

public ExtDesk_Panel GetDataPanel()
    {
    if (PanelMain == null)
        {
        throw new ExtCore.ExtCore_Exception("panelMain does not exist.  Prepare (and thus PrepareExtended) has not been called.");
        }
    return PanelMain;
    } // end getdatapanel()

public override ExtDesk_Form GetForm()
  {
  if (formContainer != null)
    {
    // A panel can be attached to only one container form at a time. DetachFromContainerForm or a
    // close must clear formContainer first.
    throw new ExtCore.ExtCore_Exception("panel is already attached to a form.");
    }
  
  formContainer = new ExtDesk_Form(context);
  try
    {
    // Owning the new form by the creator makes it open on the creator's monitor. A failure here is
    // only logged, and the form is still built.
    formContainer.Owner = formCreator; /* 3/21/17 - This causes panelform to open on the same monitor from where the owner form was opened from */
                           // This could be a problem with certain popup types (small window,, bolt), 
                           // but we'll see how it goes
    } // end try
  catch (Exception)
    {
    System.Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("GetForm") + " - error in ExtDesk_PanelForm.GetForm");
    }
   



  formContainer.panelform = this;

  formContainer.WindowId = WindowId;
  formContainer.PreserveWindowPreferences = PreserveWindowPreferences;
  formContainer.WindowPreferenceVersion = WindowPreferenceVersion;
  // The client area matches this panel's size. A nonzero offset then adds the same margin on both
  // sides: Left 5 adds 10 to the width.
  formContainer.ClientSize = Size;

////////////////////////////////////////////////////
// 12/27/22 - Amend the bug, due to eliminated padding
// - All forms -- size has increased, when width value was less than padding size (10) & height less than padding size
////////////////////////////////////////////////////
  if (Left != 0)
    {
    formContainer.Width += 2*Left;
    }

  if (Top != 0)
    {
    formContainer.Height += 2*Top;
    }
  this.AnchorAllSides();

  formContainer.Text = Text;


  if (AcceptButton != null)
    {
    if (AcceptButton is ExtDesk_Button)
      {
      formContainer.AcceptButton = (ExtDesk_Button)AcceptButton;
      } // end if
    else if (AcceptButton is ExtDesk_ToolStripButton)
      {
      // 11/2/2024 - Converted to methods
      ExtDesk_ToolStripButton buttonstrip = (ExtDesk_ToolStripButton)AcceptButton;
      // The Enter key needs a real button as the form's AcceptButton. A 1 by 1 hidden button
      // forwards the click to the toolstrip button's handler.
      ExtDesk_Button button = new ExtDesk_Button(context, "Hidden Accept Button");
      button.Left = ToolStripPanel.Left;
      button.Top = ToolStripPanel.Top;
      button.Width = 1;
      button.Height = 1;
      Controls.Add(button);
      button.RegisterClick(buttonstrip.EventHandler_ModalClick);
      formContainer.AcceptButton = button;
      } // end if ToolStripButton
    else
      {
      // AcceptButton may only be an ExtDesk_Button or an ExtDesk_ToolStripButton. Any other type
      // throws.
      throw new ExtCore.ExtCore_Exception();
      } // end else
    } /* end if */

  formContainer.CancelButton = CancelButton;

  if (EventHandler_Activated != null)
    {
    formContainer.RegisterActivated(EventHandler_Activated);
    } // end if

  if (EventHandler_FormClosing != null)
    {
    formContainer.RegisterFormClosing(EventHandler_FormClosing);
    }


  if (Extension.EventHandler_VisibleChanged != null)
    {
    formContainer.RegisterVisibleChanged(Extension.EventHandler_VisibleChanged);
    }

  if (PreventFormClose)
    {
    formContainer.PreventFormClose = true;
    }
  // The derived step runs before the panel is added to the form and before OnFormAttached.
  GetForm_User();  // 6/7/21 - Generic construction step
  formContainer.Controls.Add(this);
  OnFormAttached(null, null);

  // 11/1/2024 - Added theme
  //////////////////////////////////////////////////
  // Theme the form
  //////////////////////////////////////////////////
  formContainer.SetTheme(context);
  
  return formContainer;
  } // end method

public virtual void GetForm_User() { } // Class Specific step

public override Size GetMaxClientSize() { return PanelMain.ClientSize; }		// panelmain, note container form

public virtual Size GetMinRestoreSize()
  {
  return new Size(200, 80);
  } // end GetMinRestoreSize()

public virtual void HideDashboardLabel()
  {
  // 8/13/21 - Hide does not work, since the panel collaps container label block is what's shown on the dashboard
  } // end method

public Size GetMaxRestoreSize()
  {
	if (globalDesk.MdiClient == null)
    {
    // With no MDI client, a fixed 1024 by 768 is returned.
    return new Size(1024, 768); /* used during early development, in which test dev was using developer host files */
    } // end if

  // The maximum restore size leaves a 100-pixel width and 180-pixel height margin inside the MDI
  // client.
  Size size = globalDesk.EventHandler_GetMdiClientSize();
  return new Size(size.Width - 100, size.Height - 180);
  } // end getmaxrestoresize

// 12/31/2024 - Made virtual
public virtual string GetRestartInfo()
  {
  return "";
  } // end method
public override void LaunchAsMDIForm(bool flgShowProgress, ExtDesk_WindowTreeNode treenode = null)
  {
	/* Control version */

  FormWindowState formwindowstateLocal;

  /////////////////////////////////////////////
  // See if window already present
  /////////////////////////////////////////////

  ExtDesk_Panel_Form panelformOpen = FindOpenWindow();
  // If an equivalent window is already open, it is reselected, and this new instance is disposed
  // without ever being shown.
  if (panelformOpen != null)
    {
    formwindowstateLocal = globalDesk.FormWindowState; // mdi parent window
     // The activation notice is shown modally at a fixed offset of 340 by 240 from the main form.
     ExtDesk_Compact_Activate activatePanel = new ExtDesk_Compact_Activate(context, panelformOwner, LaunchTitle, "Record was already open, reactivating...");
    activatePanel.PanelForm = panelformOpen;
    activatePanel.StartPosition = FormStartPosition.Manual;
    ExtDesk_Form formMain = globalDesk.formMain; 
    activatePanel.StartLocation = new Point(formMain.Left + 340, formMain.Top + 240);
    activatePanel.LaunchAsModalDialog();
    activatePanel.FreeResources();
    globalDesk.FormWindowState = formwindowstateLocal;
    formMain.OpenWindows.SelectedNode = panelformOpen.WindowTreeNode;
    Dispose();
    return; /* nothing further to do */
    } /* end if */

  /* 12/23/18 - Even though the panelform has not been created yet, the Process.LaunchTitle may well have been set , and thus we can sidestep issue.  That is, only worry if present */

  if (flgShowProgress) /* this field is now obsolete */
    {
    ExtDesk_Form_Menu formMainMenu = globalDesk.formMain;
    if (formMainMenu.ctlNavigateBarX.CollapsibleScreenForm.Visible)
      {
      formMainMenu.ctlNavigateBarX.HideCollapseScreen();
      // Waits, pumping messages, until the navigation bar's collapsible screen has actually
      // hidden.
      while (formMainMenu.ctlNavigateBarX.CollapsibleScreenForm.Visible)
        {
        ExtCore.ExtCore_Application.DoEvents(context); // was DoEvents()
        } // end while
      } // end if
    // MDI is assumed, and typically this path is rare (if not non-existent)
    formwindowstateLocal = globalDesk.FormWindowState; // mdi parent window
    ExtDesk_Compact_Launch launchPanel = new ExtDesk_Compact_Launch(context, panelformOwner, LaunchTitle, LaunchProgressMessage);
    launchPanel.PanelForm = this;
    launchPanel.StartPosition = FormStartPosition.Manual;
    ExtDesk_Form formMain =  globalDesk.formMain; 
    launchPanel.StartLocation = new Point(formMain.Left + 340, formMain.Top + 240);
    launchPanel.LaunchAsModalDialog();
    launchPanel.FreeResources();
    globalDesk.FormWindowState = formwindowstateLocal;

    if (Control_Select != null)
      {
      FocusTimer = new ExtDesk_Forms_Timer(context);
      FocusTimer.TaskToStart = OnTimerElapse_SetInitialFocus;
      FocusTimer.StartTimer(100);
      } // end if control_select present
    } // end if flgshowprogress
  else
   {
   LaunchAsMDIForm(treenode);
   } // end else
  } // end method

public override void LaunchAsMDIForm(ExtDesk_WindowTreeNode treenode = null)
  {
  /* can never be preview mode */
  if (!PrepareCalled)
    {
    Prepare();
    }

  if (InitializationError)
    {
    return;
    }


  if (globalDesk.WindowManagementStyle == ExtDesk_Enum_WindowManagementStyle.MDI)
    {
    GetForm();
    formContainer.MdiParent = globalDesk.MdiParent;

    formContainer.Modeless = true;
    formContainer.WindowState = globalDesk.FormWindowState;
    formContainer.DesiredWindowState = globalDesk.FormWindowState;

    ExtDesk_Form formparent = null;
    if (panelformOwner != null)
      {
      formparent = panelformOwner.formContainer;
      } // end if
    
    if (WindowTreeNode != null)
      {
      if (Extension.EventHandler_DragDrop != null)
        {
        WindowTreeNode.EventHandler_DragDrop = Extension.EventHandler_DragDrop;
        }

      if (TreeNodeImage != null)
        {
        WindowTreeNode.SetImage(TreeNodeImage);
        }
      }
    formContainer.Show();

    // Without a tree node, the window is inserted under its owner's form. With one, the prepared
    // node is linked to the new form and marked as created.
    if (treenode == null) // old behavior
      {
      OpenWindows.Insert(formparent, this);
      OpenWindows.Verify();
      } // end if
    else
      {
      OpenWindows.LinkNodeAndForm(treenode, formContainer);
      treenode.Status = ExtDesk_WindowTreeNodeStatus.FormCreated;
      } // end else
    } // end if
  else
    {
    // Only the MDI window style is handled here. Any other style throws.
    throw new ExtCore.ExtCore_Exception();
    } // end else

  // Focus is set on a 100 ms timer rather than at once, so it lands after the form has finished
  // showing.
  if (Control_Select != null)
    {
    FocusTimer = new ExtDesk_Forms_Timer(context);
    FocusTimer.TaskToStart = OnTimerElapse_SetInitialFocus;
    FocusTimer.StartTimer(100);
    } // end if control_select present

PrepareAfterLaunch();
  } // end method

public override DialogResult LaunchAsModalDialog()
  {
  return LaunchAsModalDialog(false);
  }
  
public override DialogResult LaunchAsModalDialog(bool flgShowInTaskBar)
  {
  /* End with error */
  RunningModally = true;
  if (!PrepareCalled)
    {
    try
      {
        Prepare();
        if (InitializationError)
          {
          return DialogResult.Cancel;
          } // end if
      
    } // end try
    catch (Exception exception)
      {
      ExtCore.ExtCore_Util.ProcessException(context, exception);
      return DialogResult.Abort;
      }
    }

  GetForm();
  formContainer.ShowInTaskbar = flgShowInTaskBar; // 7/29/2023 - added
  
  // A WindowId of 0 means no stored preferences, so the positioning and default bounds below are
  // skipped entirely.
  if (formContainer.WindowId != 0)
    {
        // 12/1/2023 - Important fix. Don't center on screen, when logging-in,
    // as at the very time, no data has been read.
    if (context.global.LogonUserIdFromUserTable == 0)
        {
        StartPosition = FormStartPosition.CenterScreen;
        }

    int left;
    int top;
    switch (StartPosition)
      {
      case FormStartPosition.CenterParent:
        {
        FormWindowState state;
        int parentx;
        int parenty;
        int parentwidth;
        int parentheight;
        ///////////////////////////////////////////////////////
        // 11/9/20 - Much newer version
        // Simplified, since there's really no reason to have all that code coming from the developer framework
        //////////////////////////////////////////////////////

        if (globalDesk.formMain == null)
          {
            state = FormWindowState.Normal;
            parentx = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left;
            parenty = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top;
            parentwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            parentheight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
          } // end if
        else
          {
            state = globalDesk.GetMainMenuWindowState();
            Rectangle rectangMainMenu = globalDesk.GetMainMenuWindowArea();
            parentx = rectangMainMenu.Left;
            parenty = rectangMainMenu.Top;
            parentwidth = rectangMainMenu.Width;
            parentheight = rectangMainMenu.Height;
          } // end else

        Screen screenLocal = ExtDesk_Screen.GetCurrentScreen(context, state, parentx, parenty);

        // Centers on the main menu area, not on the monitor. For example, a parent at x 0 and 1920
        // wide with an 800-wide form gives left = 0 + (1920 - 800) / 2 = 560.
        left = parentx + (parentwidth - formContainer.Width)/2;

        if (left < screenLocal.Bounds.Left) // headed off the to left
          {
          left = screenLocal.Bounds.Left;
          } /* end if off the left */

        // Clamps to 75 pixels short of the monitor edge, so at least that much of the window stays
        // on screen and can be dragged back.
        if (left > screenLocal.Bounds.Right - 75) // headed off to the right
          {
          left = screenLocal.Bounds.Right - 75;
          } /* end if off the right */

        top = parenty + (parentheight - formContainer.Height)/2;

        if (top < screenLocal.Bounds.Top) // headed off the top
          {
          top = screenLocal.Bounds.Top;
          } /* end if off the top */

        if (top > screenLocal.Bounds.Bottom - 75) // headed off the bottom
          {
          top = screenLocal.Bounds.Bottom - 75;
          } /* end if off the bottom */

        StartLocation = new Point(left,top); /* insert into panelform */

        break;
        } // end FormStartPosition.CenterParent

      case FormStartPosition.CenterScreen:
        {
        FormWindowState state;
        int parentx;
        int parenty;
        int parentwidth;
        int parentheight;
        ///////////////////////////////////////////////////////
        // 11/9/20 - Much newer version
        // Simplified, since there's really no reason to have all that code coming from the developer framework
        //////////////////////////////////////////////////////

        if (globalDesk.formMain == null)
          {
            state = FormWindowState.Normal;
            parentx = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left;
            parenty = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top;
            parentwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            parentheight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
          } // end if
        else
          {
            state = globalDesk.GetMainMenuWindowState();
            Rectangle rectangMainMenu = globalDesk.GetMainMenuWindowArea();
            parentx = rectangMainMenu.Left;
            parenty = rectangMainMenu.Top;
            parentwidth = rectangMainMenu.Width;
            parentheight = rectangMainMenu.Height;
          } // end else

        Screen screenLocal = ExtDesk_Screen.GetCurrentScreen(context, state, parentx, parenty);

        // Centers on the monitor that holds the main menu. For example, a monitor at x 1920 and
        // 1920 wide with an 800-wide form gives left = 1920 + 560 = 2480.
        left = screenLocal.Bounds.Left + (screenLocal.Bounds.Width - formContainer.Width)/2; /* Position relative to form's monitor */
        if (left < screenLocal.Bounds.Left) // headed off the to left
          {
          left = screenLocal.Bounds.Left;
          } /* end if off the left */

        if (left > screenLocal.Bounds.Right - 75) // headed off to the right
          {
          left = screenLocal.Bounds.Right - 75;
          } /* end if off the right */

        top = screenLocal.Bounds.Top + (screenLocal.Bounds.Height - formContainer.Height)/2;

        if (top < screenLocal.Bounds.Top) // headed off the top
          {
          top = screenLocal.Bounds.Top;
          } /* end if off the top */

        if (top > screenLocal.Bounds.Bottom - 75) // headed off the bottom
          {
          top = screenLocal.Bounds.Bottom - 75;
          } /* end if off the bottom */

        StartLocation = new Point(left,top); /* insert into panelform */
        break;

        } // end FormStartPosition.CenterScreen

      case FormStartPosition.Manual:
      default:
        {
        left = StartLocation.X;
        top = StartLocation.Y;
        break;
          } // end default, FormStartPosition.Manual

        } /* end switch */

      // The location has just been computed into StartLocation, so the mode is switched to Manual
      // for the form container to use that point. It stays Manual on this panel, so a later launch
      // of the same instance skips the centering and reuses the stored StartLocation.
      StartPosition = FormStartPosition.Manual; /* this is safe, as it won't be read again */

      /* 9/9/17 - This defaultbounds approach may not work.  One alternate approach is to prepare with all values as basically empty. */
      /* In the left->top->width->height sequence below, I'm using the panelform left & top being zero, just in case restarting info had been corrupted */
      formContainer.DefaultBounds = new Rectangle(left, top, formContainer.Size.Width, formContainer.Size.Height);   // This is a default state, eg, how the window would be, in non-maximized mode
      // This must be set before the bounds are established, because RestoreWindowPreferences
      // further down works from DefaultBounds and DefaultWindowState.
      formContainer.DefaultWindowState = DefaultWindowState;  /* this MUST be set before the bounds below are established */
    }// **** end if windowid > 0

  formContainer.StartPosition = StartPosition; /* doesn't matter in windowid = 0, as form closes before go is ever visible */
  formContainer.Location = StartLocation;
  formContainer.MinimizeBox = false;  /* 7/5/18 - All dialog forms should not have a minimize button */
  formContainer.MaximizeBox = MaximizeBox;

  if (SupportsResizing)
    {
    /* dialog forms */
    formContainer.MaximizeBox = true;
    // Resizable dialogs get a maximize box unless they are tool windows. Fixed dialogs never get
    // one, whatever MaximizeBox says.
    formContainer.FormBorderStyle = FormBorderStyle.Sizable;
    if (ToolWindow)
      {
      formContainer.MaximizeBox = false;
      } /* end if */
    }
    else
    {
    /* 6/30/21 - for these forms, consider them as dialog boxes, except they are not resizable */
    formContainer.MaximizeBox = false;
    formContainer.FormBorderStyle = FormBorderStyle.FixedSingle;
    } // end not supports resizing

  if (formContainer.WindowId != 0)
    {
    // Restores only if all of these hold: preferences are enabled, a user is logged on, and the
    // preference table was loaded. The save after the dialog closes applies the same test.
    if (formContainer.PreserveWindowPreferences && context.global.LogonUserIdFromUserTable != 0 && globalDesk.sqlwindowpreference != null)  // windowid needed for dialogs that are not linked into the menu system
      {

      formContainer.RestoreWindowPreferences(SupportsResizing);
      } /* end if */
    }

  if (Capture)
    {
    formContainer.Capture = true;
    } /* end if */

  if (InsertInWindowList)
    {
    ExtDesk_Form formparent = null;

    if (panelformOwner != null)
      {
      formparent = panelformOwner.formContainer;
      } /* end if */

    OpenWindows.Insert(formparent, this);
    if (WindowTreeNode != null && TreeNodeImage != null)
      {
      WindowTreeNode.SetImage(TreeNodeImage);
      } /* end if */
    } /* end if */

  // Reset before showing, so that a close that never assigns a result, such as Escape, can be
  // detected below and turned into Cancel.
  DialogResult = DialogResult.None;
  formContainer.ShowDlg();

  /* Handle possible case where user has hit escape -- leaving dialogresult at default value of Nothing */
  if (DialogResult == DialogResult.None)
    {
    DialogResult = DialogResult.Cancel;
    } /* end if */

  // Only OK and Cancel are accepted as results of a modal run. Any other value, including Abort,
  // throws here.
  switch (DialogResult)
    {
    case DialogResult.Cancel:
    case DialogResult.OK:
      {
      break;
      } /* end case */
    default:
      {
      throw new ExtCore.ExtCore_Exception();
      } // end case
    } // end switch

  // The cancel path can null formContainer while the dialog is closing, so preferences are saved
  // only if the container still exists.
  if (formContainer != null) // formcontainer has been destroyed with origin cancel, but panelform still referenced
    {
    if (formContainer.WindowId != 0)
      {
      if (formContainer.PreserveWindowPreferences && context.global.LogonUserIdFromUserTable != 0 && globalDesk.sqlwindowpreference != null)
        {
        formContainer.SaveWindowPreferences();
        }
      }
    }
  return DialogResult;
  } // end method

// 11/26/24 - Added Core version
public ExtCore.ExtCore_DialogResult LaunchAsModalDialog_Core()
  {
  return (ExtCore.ExtCore_DialogResult)LaunchAsModalDialog();
  } // end LaunchAsModalDialog_Core

public override void LaunchAsModelessDialog()
  {
  /* Windows.Forms modal version */
  if (!PrepareCalled)
    {
    Prepare();
    }

  GetForm();
  ////////////////////////////////////
  // compare to MDI - LaunchAsModalDialog_ControlsMDI()
  // Many dialogs were not properly positioned. Changed StartPosition to CenterParent/CenterScreen
  ////////////////////////////////////

  int left;
  int top;
  switch (StartPosition)
    {
    case FormStartPosition.CenterParent:  // note in this method we do not base position on the owner's monitor
      {
      FormWindowState state;
      int parentx;
      int parenty;
      int parentwidth;
      int parentheight;
      ///////////////////////////////////////////////////////
      // 11/9/20 - Much newer version
      // Simplified, since there's really no reason to have all that code coming from the developer framework
      //////////////////////////////////////////////////////

      if (globalDesk.formMain == null)
        {
          state = FormWindowState.Normal;
          parentx = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left;
          parenty = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top;
          parentwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
          parentheight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
        } // end if
      else
        {
          state = globalDesk.GetMainMenuWindowState();
          Rectangle rectangMainMenu = globalDesk.GetMainMenuWindowArea();
          parentx = rectangMainMenu.Left;
          parenty = rectangMainMenu.Top;
          parentwidth = rectangMainMenu.Width;
          parentheight = rectangMainMenu.Height;
        } // end else

      Screen screenLocal = ExtDesk_Screen.GetCurrentScreen(context, state, parentx, parenty);

      left = parentx + (parentwidth - formContainer.Width)/2;

      if (left < screenLocal.Bounds.Left) // headed off the to left
        {
        left = screenLocal.Bounds.Left;
        } /* end if off the left */

      if (left > screenLocal.Bounds.Right - 75) // headed off to the right
        {
        left = screenLocal.Bounds.Right - 75;
        } /* end if off the right */

      top = parenty + (parentheight - formContainer.Height)/2;

      if (top < screenLocal.Bounds.Top) // headed off the top
        {
        top = screenLocal.Bounds.Top;
        } /* end if off the top */

      if (top > screenLocal.Bounds.Bottom - 75) // headed off the bottom
        {
        top = screenLocal.Bounds.Bottom - 75;
        } /* end if off the bottom */

      StartLocation = new Point(left,top); /* insert into panelform */

      break;
      } // end FormStartPosition.CenterParent
    // 1/5/2025 - Ok, interesting, the first time this is called it centers panel on screen, but second time it centers on parent
    case FormStartPosition.CenterScreen:
      {
      FormWindowState state;
      int parentx;
      int parenty;
      int parentwidth;
      int parentheight;
      ///////////////////////////////////////////////////////
      // 11/9/20 - Much newer version
      // Simplified, since there's really no reason to have all that code coming from the developer framework
      //////////////////////////////////////////////////////

      if (globalDesk.formMain == null)
        {
          state = FormWindowState.Normal;
          parentx = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left;
          parenty = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top;
          parentwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
          parentheight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
        } // end if
      else
        {
          state = globalDesk.GetMainMenuWindowState();
          Rectangle rectangMainMenu = globalDesk.GetMainMenuWindowArea();
          parentx = rectangMainMenu.Left;
          parenty = rectangMainMenu.Top;
          parentwidth = rectangMainMenu.Width;
          parentheight = rectangMainMenu.Height;
        } // end else

      Screen screenLocal = ExtDesk_Screen.GetCurrentScreen(context, state, parentx, parenty);

      left = screenLocal.Bounds.Left + (screenLocal.Bounds.Width - formContainer.Width)/2; /* Position relative to form's monitor */
      if (left < screenLocal.Bounds.Left) // headed off the to left
        {
        left = screenLocal.Bounds.Left;
        } /* end if off the left */

      if (left > screenLocal.Bounds.Right - 75) // headed off to the right
        {
        left = screenLocal.Bounds.Right - 75;
        } /* end if off the right */

      top = screenLocal.Bounds.Top + (screenLocal.Bounds.Height - formContainer.Height)/2;

      if (top < screenLocal.Bounds.Top) // headed off the top
        {
        top = screenLocal.Bounds.Top;
        } /* end if off the top */

      if (top > screenLocal.Bounds.Bottom - 75) // headed off the bottom
        {
        top = screenLocal.Bounds.Bottom - 75;
        } /* end if off the bottom */

      StartLocation = new Point(left,top); /* insert into panelform */
      break;

      } // end FormStartPosition.CenterScreen

    case FormStartPosition.Manual:
    default:
      {
      left = StartLocation.X;
      top = StartLocation.Y;
      break;
      } // end default, FormStartPosition.Manual
    } // end switch

  StartPosition = FormStartPosition.Manual; /* this is safe, as it won't be read again */

  /* 9/9/17 - This defaultbounds approach may not work.  One alternate approach is to prepare with all values as basically empty. */
  /* In the left->top->width->height sequence below, I'm using the panelform left & top being zero, just in case restarting info had been corrupted */
  formContainer.DefaultBounds = new Rectangle(left, top, formContainer.Size.Width, formContainer.Size.Height);   // This is a default state, eg, how the window would be, in non-maximized mode
  formContainer.DefaultWindowState = DefaultWindowState;  /* this MUST be set before the bounds below are established */

  formContainer.StartPosition = StartPosition;
  formContainer.Location = StartLocation;
  formContainer.MinimizeBox = false;  /* 7/5/18 - All dialog forms should not have a minimize button */

  if (SupportsResizing)
    {
    if (ToolWindow)
      {
      formContainer.FormBorderStyle = FormBorderStyle.SizableToolWindow;
      formContainer.MaximizeBox = false;
      } /* end if */
    else
      {
      formContainer.MaximizeBox = true;
      formContainer.FormBorderStyle = FormBorderStyle.Sizable;
      }
    }
    else
    {
    formContainer.MaximizeBox = false;
    formContainer.FormBorderStyle = FormBorderStyle.FixedToolWindow;
    } // end not supports resizing

  /* 7/16/21 - RestoreWindowPreferences actually toggles show-> hide which triggers a FormShown event, which led to prepare_afterdisplay being called, which tries to set the */
  // appropriate focus, which it really hadn't done enough. Thus most the modeless forms have to call prepare with window id set to 0
  if (PreserveWindowPreferencesForModelessDialogs && formContainer.WindowId != 0)  // windowid needed for dialogs that are not linked into the menu system
    {
    if (formContainer.PreserveWindowPreferences && context.global.LogonUserIdFromUserTable != 0 && globalDesk.sqlwindowpreference != null)
      {
      formContainer.RestoreWindowPreferences(true);
      } /* end if */
    }

  formContainer.Modeless = true;
  formContainer.Show();
  } // end method


public override void LaunchAsModelessDialog(Control controlOwner)
  {
  /* Windows.Forms modal version */
  if (!PrepareCalled)
    {
    Prepare();
    } /* end if */

  GetForm();

  formContainer.StartPosition = StartPosition;
  formContainer.Location = StartLocation;
  formContainer.MinimizeBox = false;  /* 7/5/18 - All dialog forms should not have a minimize button */

  if (SupportsResizing)
    {
    if (ToolWindow)
      {
      formContainer.FormBorderStyle = FormBorderStyle.SizableToolWindow;
      formContainer.MaximizeBox = false;
      } /* end if */
    else
      {
      formContainer.MaximizeBox = true;
      formContainer.FormBorderStyle = FormBorderStyle.Sizable;
      }
    }
  else
    {
    formContainer.MaximizeBox = false;
    formContainer.FormBorderStyle = FormBorderStyle.FixedToolWindow;
    } // end not supports resizing

  formContainer.Modeless = true;
  // The owner must be an ExtDesk_Form. Any other control makes the cast throw.
  formContainer.Owner = (ExtDesk_Form)controlOwner;

  formContainer.Show();
  } // end method

public void LaunchAsModelessDialog(Control controlOwner, EventHandler eventhandlerClosed)
  {
  /* Windows.Forms modal version */
  if (!PrepareCalled)
    {
    Prepare();
    }

  GetForm();
  formContainer.RegisterClosed(eventhandlerClosed);
  formContainer.StartPosition = StartPosition;
  formContainer.Location = StartLocation;
  formContainer.MinimizeBox = false;  /* 7/5/18 - All dialog forms should not have a minimize button */

  if (SupportsResizing)
    {
    if (ToolWindow)
      {
      formContainer.FormBorderStyle = FormBorderStyle.SizableToolWindow;
      formContainer.MaximizeBox = false;
      } /* end if */
    else
      {
      formContainer.MaximizeBox = true;
      formContainer.FormBorderStyle = FormBorderStyle.Sizable;
      }
    }
  else
    {
    formContainer.MaximizeBox = false;
    formContainer.FormBorderStyle = FormBorderStyle.FixedToolWindow;
    } // end not supports resizing

  formContainer.Modeless = true;
  formContainer.Owner = (ExtDesk_Form)controlOwner;

  formContainer.Show();
  } // end method

public void NewProgressClose()
  {
  if (compactprogress == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  It may have already been closed, or perhaps it was never opened.");
    } /* end if */

  compactprogress.ReturnToParentForm(DialogResult.OK);
  // The field is cleared so a new progress box can be opened. Later step or message calls then
  // throw.
  compactprogress = null;
  }  /* end method */

public void NewProgressMessage(string strText)
  {
  if (compactprogress == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Message call, you must open progress form.");
    } /* end if */

  compactprogress.SetText(strText);
  // Messages are pumped so the progress text repaints during a long operation on the UI thread.
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */

public void NewProgressMessage(string strText, int intStep)
  {
  if (compactprogress == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Message call, you must open progress form.");
    } /* end if */

  compactprogress.SetText(strText);
  ExtCore.ExtCore_Application.DoEvents(context);
  NewProgressStep(intStep);
  } /* end method */

public ExtDesk_Compact_Progress NewProgressOpen(int intSize)
  {
  return NewProgressOpen(false, intSize);
  }

public ExtDesk_Compact_Progress NewProgressOpen(bool flgTwoLevel, int intSize)
  {
  // Only one compact progress box may be open per panel, and NewProgressClose must run before
  // another is opened.
  if (compactprogress != null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
    } /* end if */

  compactprogress = new ExtDesk_Compact_Progress(context, formContainer, 0);
  compactprogress.ShowTwoLevels = flgTwoLevel;
  compactprogress.LaunchAsModelessDialog();
  compactprogress.ResetOverall(intSize);
  return compactprogress;
  } /* end method */

public ExtDesk_Compact_Progress NewProgressOpen( int intSize, int intHeightOverallLabel, int intHeightStepLabel, bool flgShowPause)
  {
  if (compactprogress != null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
    } /* end if */

  compactprogress = new ExtDesk_Compact_Progress(context, formContainer, 0);
  if (intHeightOverallLabel != 0)
    {
    compactprogress.OverallLabelHeight = intHeightOverallLabel;
    }
  if (intHeightStepLabel != 0)
    {
    compactprogress.StepLabelHeight = intHeightStepLabel;
    }
  compactprogress.ShowPause = flgShowPause;
  
  compactprogress.LaunchAsModelessDialog();
  compactprogress.Reset(intSize);

  return compactprogress;
  } /* end method */

public ExtDesk_Compact_Progress NewProgressOpen_CenterInParent(int intSize)
  {
  return NewProgressOpen_CenterInParent(false,  intSize);
  }
public ExtDesk_Compact_Progress NewProgressOpen_CenterInParent(bool flgTwoLevel,  int intSize)
  {
  if (compactprogress != null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
    } /* end if */

  compactprogress = new ExtDesk_Compact_Progress(context, formContainer, 0);
  compactprogress.ShowTwoLevels = flgTwoLevel;
  compactprogress.SetStartLocationToCenterParent();
  compactprogress.LaunchAsModelessDialog();
  compactprogress.ResetOverall(intSize);

  return compactprogress;
  } /* end method */

public ExtDesk_Compact_Progress NewProgressOpen_CenterInParent( int intSize, int intHeightOverallLabel, int intHeightStepLabel, bool flgShowPause)
  {
  if (compactprogress != null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
    } /* end if */

  compactprogress = new ExtDesk_Compact_Progress(context, formContainer, 0);
  if (intHeightOverallLabel != 0)
    {
    compactprogress.OverallLabelHeight = intHeightOverallLabel;
    }
  if (intHeightStepLabel != 0)
    {
    compactprogress.StepLabelHeight = intHeightStepLabel;
    }
  compactprogress.SetStartLocationToCenterParent();
  compactprogress.ShowPause = flgShowPause;
  
  compactprogress.LaunchAsModelessDialog();
  compactprogress.Reset(intSize);

  return compactprogress;
  } /* end method */

/// <summary>
/// These pass-through calls have no open check, so calling them with no box open throws a null
/// reference.
/// </summary>
public void NewProgressPauseIfRequested() { compactprogress.PauseIfRequested();}

public void NewProgressRegisterPauseIfRequestedWithDatabase(ExtCore.ExtCore_SqlTable sqltable)  { compactprogress.RegisterPauseIfRequestedWithDatabase(sqltable);} 

public void NewProgressReset(int intSize)  { compactprogress.Reset(intSize); } 

public void NewProgressStep()
  {
  if (compactprogress == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    } /* end if */

  compactprogress.Step();
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */

public void NewProgressStep(int intStep)
  {
  if (compactprogress == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    } /* end if */

  compactprogress.Step(intStep);
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */

public void NewProgressStep(string strMessage)
  {
  if (compactprogress == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    } /* end if */

  compactprogress.Step(strMessage);
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */

public void NewProgressUnRegisterPauseIfRequestedWithDatabas(ExtCore.ExtCore_SqlTable sqltable) { compactprogress.UnRegisterPauseIfRequestedWithDatabase(sqltable); }

public virtual void OnActivated(object sender, EventArgs eventargs)
  {
  // 6/30/21 - AKA, window focus
  // 7/28/21 - For real client paths, it's better to not have a try-catch here
  try
    {
	// The count drives OnFirstActivated, which runs exactly once, on the first activation.
	ActivationCount++;
	if (ActivationCount == 1)
      {
	  OnFirstActivated();
	  } /* end if */
	
    if (Control_Select != null)
      {
      Control_Select.Select();
      } // end if
  
    OnActivated_User(sender, eventargs);
    } // end try
  finally
    {
    // Runs in finally, so the first-activation flag is cleared even if an activation handler
    // throws.
    FirstTimeActivatedCalled = false;
    } // end finally
  } // end method

public virtual void OnActivated_User(object sender, EventArgs eventargs)
  {
  } /* end method */

public void OnCKEditorClick_ImageEdit()
  {
  // The returned task is not awaited here.
  ActionImageEdit();
  }
public void OnCKEditorClick_ImageEdit_Reference() { OnCKEditorClick_ImageEdit(); }

// 9/8/2024 - To support ckeditor options button
public void OnCKEditorReady()
  {
  ActionCKEditorReady();
  }
public void OnCKEditorReady_Reference() { OnCKEditorReady(); }

protected async void OnClickCancel(object sender, EventArgs evArgs)
  {
  await ActionCancel();
  } // end method

public void OnClickCancel_VerifyIfUpdated(object sender, EventArgs evArgs)
  {
  /* generic implementation, assuming tag has been set up */
  VerifyFormSet();
  Cancel_Before();
  // The prompt appears only if RejectCancelIfDataUpdated is set and IsUpdated reports changes.
  // Declining leaves the form open with DialogResult set to Abort.
  if (RejectCancelIfDataUpdated && IsUpdated())
    {
    if (ExtDesk_MessageBox.VerifyIntent(this, "Updates will be discarded.") == DialogResult.Cancel)
      {
      DialogResult = DialogResult.Abort;
      return;
      }
    }

  Cancel_After();
  DialogResult = DialogResult.Cancel;
  // The container is dropped after returning, so a later ReturnToParentForm on this panel does
  // nothing.
  formContainer.ReturnToParentForm();
  formContainer = null; 
  } /* end method */

protected void OnClickClose(object sender, EventArgs evArgs)
  {
  ActionClose();
  } /* end method */

protected void OnClickCreate(object sender, EventArgs evArgs)
  {
  ActionCreate();
  } /* end method */

public void OnClickCutToPallette(object sender, EventArgs evArgs)
  {
  CutToPallette();
  } /* end method */

public void OnClickEditHelp(object sender, EventArgs evArgs)
  {
  if (HelpInfo == null)
    {
    SetHelpInfo();
    } // end if

  if (HelpInfo.EditURL == null)
    {
    return;
    } // end if
  ExtDesk_WebBrowserPanel.LaunchHelpEditWindow(context, formContainer, HelpInfo);
  if (StripButton_Help != null)
    {
    StripButton_Help.Enabled = true;
    }
  } // end method

protected virtual void OnClickLock(object sender, EventArgs evArgs)
  {

  } /* end method */

protected virtual void OnClickOK(object sender, EventArgs evArgs)
  {
  ReturnToParentForm(DialogResult.OK);
  } /* end method */

// 9/1/2021 - Supports pause/resume button
// 5/30/2025 - Added event argument
protected void OnClickPauseResume(object sender, EventArgs evArgs)
  {
  ActionPauseResume();
  } /* end method */

protected void OnClickSaveWindowPreferences(object sender, EventArgs evArgs)
  {
  if (formContainer.WindowId != 0)    /* avoids trying to process ones without it */
    {
    if (formContainer.PreserveWindowPreferences && context.global.LogonUserIdFromUserTable != 0 && globalDesk.sqlwindowpreference != null)
      {
      formContainer.SaveWindowPreferences();
      ExtCore.ExtCore_Util.DisplayResult(context, "Window location and size preferences saved.");
      } /* end if */
    }
  } /* end method */

protected void OnClickUpdate(object sender, EventArgs evArgs)
  {
  ActionUpdate();
  } /* end method */

protected void OnClickUpdateWindowTitle(object sender, EventArgs evArgs)
  {
	ExtDesk_Compact_UpdateWindowTitle compact = new ExtDesk_Compact_UpdateWindowTitle(context, this);
	compact.LaunchAsModalDialog();
	compact.FreeResources();
	} /* end method */

public void OnClickZoom_FormVersion(object sender, EventArgs evArgs)
  {
  /* This is a hack for poor design in Panelform, but I'm not sure it's worth taking care of. */
	Control controlParent = this.Parent;
	Size sizeParent;
	Point locationParent;
	ExtDesk_Panel panelformPlaceholder;
	BorderStyle borderstyleOriginal;
	AnchorStyles anchorstylesOriginal;
	bool flgSetClosingEvent = false;

  DisableBeforeZoom();

  sizeParent = Size;
	locationParent = Location;
	borderstyleOriginal = BorderStyle;
	anchorstylesOriginal = Anchor;
	// Detached for the zoom. A bordered placeholder with a drawn X is left in its place until the
	// modal zoom closes.
	this.Parent = null;

	panelformPlaceholder = new ExtDesk_Panel(context);
	panelformPlaceholder.Size = Size;
	panelformPlaceholder.Location = Location;

	panelformPlaceholder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	controlParent.Controls.Add(panelformPlaceholder);

  panelformPlaceholder.BackColor = Color.White;
  ExtCore.ExtCore_Application.DoEvents(context);

	Graphics g = panelformPlaceholder.CreateGraphics();
	g.DrawLine(Pens.Black, 0,0,panelformPlaceholder.Width, panelformPlaceholder.Height);
	g.DrawLine(Pens.Black, 0,panelformPlaceholder.Height,panelformPlaceholder.Width, 0);
	g.Dispose();

	/* zoom */
    Extension.SkipSizeChangedEvent = true;
	Size = ZoomSize;
	Location = new Point(5,5);
    
    if (BorderStyle != BorderStyle.None)
        {
        BorderStyle = BorderStyle.None;
        }

    SupportsResizing = true;
    // The closing handler is registered only if none is active, because Register_FormClosing
    // throws on a second registration.
    if (!HandlerActive_FormClosing)  /* Form is already open, and might very well already be wired up as a closing event */
        {
        Register_FormClosing(Wrap_FormClosing);
        flgSetClosingEvent = true;
        } /* end if */

	try
		{
		LaunchAsModalDialog();
		} /* end try ZoomForm */
	finally
		{
        /* RESTORATION */
        panelformPlaceholder.Parent = null;		/* do not restore borderstyle */

		Parent = null;
		// The container link is cut before disposing the temporary zoom form, so the dispose does
		// not reach back into this panel, which is reattached below.
		formContainer.panelform = null;
		formContainer.Dispose();
		formContainer = null;
        Extension.SkipSizeChangedEvent = false;

	    if (borderstyleOriginal != BorderStyle.None)
        	{
        	BorderStyle = borderstyleOriginal;
        	}

		Size = sizeParent;
		Location = locationParent;
		Anchor = anchorstylesOriginal;
		// Note that the panel is re-added to the original parent without removing the placeholder
		// from its list before it was detached above.
		controlParent.Controls.Add(this);
        EnableAfterZoom();
        } // end finally
        
  } /* end method */

public virtual void OnFirstActivated() { /* any basic operations that must take place the first time the form has been activated post construction */ }

protected virtual void OnFormAttached(object sender, EventArgs evArgs)
  {
  } /* end method - OnFormAttached */

public virtual void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
  {
  // Close initiated by the title-bar X. Open child windows block it. Otherwise the result becomes
  // Cancel and the flag is reset, so a later programmatic close takes the other branch.
  if (formContainer != null && formContainer.ExitButtonClicked)  /* clicking X close button */
    {
    // A window with child nodes in the window tree cannot close until those children are closed.
    if (WindowTreeNode != null && WindowTreeNode.Nodes.Count != 0)
      {
      ExtDesk_MessageBox.DisplayWarning(this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed.");
      formclosingeventargs.Cancel = true;
      return;
      } // end if

    OnFormClosing_Cleanup();

    DialogResult = DialogResult.Cancel; /* 2/8/21 - optimal value; when done via the X on the titlebar, disposingandrelated is true.  Info message (eg, server has been shutdown) at dashboard launch */
    formContainer.ExitButtonClicked = false;
    }
  else
    {
    // Abort is what OnClickCancel_VerifyIfUpdated sets when the user declines to discard updates,
    // so the close is vetoed.
    if (DialogResult == DialogResult.Abort)
      {
      formclosingeventargs.Cancel = true;
      return;
      } // end if

    if (WindowTreeNode != null && WindowTreeNode.Nodes.Count != 0)
      {
      // May have been more than one of these.
      ExtDesk_MessageBox.DisplayWarning(this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed.");
      formclosingeventargs.Cancel = true;
      return;
      } // end if

    OnFormClosing_Cleanup();
    } // end else
  } // end method OnFormClosing

public virtual void OnFormClosing_Cleanup() { }
public virtual void OnMdiActivated(object sender, EventArgs evArgs) { /* Do nothing - is intended to be overridden if custom code is necessary */ }

public void OnTimerElapse_SetInitialFocus(object sender, EventArgs evArgs)
  {
	Control_Select.Focus();
	// A one-shot timer: it is stopped and released after the first tick.
	if (FocusTimer != null)
	   {
 	   FocusTimer.Stop();
	   FocusTimer.Dispose();
	   FocusTimer = null;
	   } // end if
  } // end method

public virtual void Prepare() 
  {
  // Prepare may run only once per instance. The launch methods call it only when PrepareCalled is
  // false.
  if (PrepareCalled)
    {
    throw new ExtCore.ExtCore_Exception("Prepare has already been called.");
    }

  // This must come first, because every later step needs PanelMain, the toolstrips and the control
  // panel that it creates.
  PrepareExtended(); // stuff within here can suspend layout
  Initializing = true; /* we should never get to a leave event */
  VerifyParameters();
  /* Toolstrips are assigned after panelmain et al. have been established, and also
  before prepare control panel has called as some tools require the existance of controls buttons (eg, lock) */

  if (ToolStrip != null)


    {
    // The base PrepareToolStrip only sets PrepareToolStripOverrideMissing, so a derived override
    // that calls the base still trips the check below.
    PrepareToolStrip(ToolStrip); /* Test/OH/Unit Pricing override when 'window preferences' and date/unittype controls are not available to the forms... */
    if (PrepareToolStripOverrideMissing == true)
      {
      throw new ExtCore.ExtCore_Exception("PrepareToolStrip must be overridden when ShowToolStrip has been specified.");
      }
	  } /* end if */

	if (ShowControlPanel)
    {
    // Buttons are created before PrepareControls runs, and the minimum-width step later reads
    // ControlButtonWidthUsage.
    PrepareControlButtons();
    } /* end if */
	
  SetupContextMenu();
	ExtDesk_Panel panel = PanelMain; /* a potential confusion trap */
  ExtDesk_Layout layout = OpenLayoutForm();
	layout.DesignAsPanel = true;
	layout.panelLayout = this;
  layout.EnforceProtocol = true;
///////////////////////////////////////////////////////
// 2/1/21 - <set in ClientRowEdit.PrepareControls> 
///////////////////////////////////////////////////////
	SizeExplicitlySet = false;
	PrepareControls(panel, layout);

	// This check runs after PrepareControls, so a derived class signals a missing override by
	// setting the flag.
	if (PrepareControlsOverrideMissing)
    {
    throw new ExtCore.ExtCore_Exception("PrepareControls has not been overridden.");
    }

  PrepareControls_ProgressBars(panel, layout);

    PrepareControls_After();

	// The layout is closed after every control-building step, and it verifies its protocol because
	// EnforceProtocol is set above.
	CloseLayoutForm();

  if (ToolStrip != null)
    {
    PrepareToolStrip_After(ToolStrip);
    } // end if

  SetEnableStatus();

	if (!SizeExplicitlySet)
	  {
	  /* if SetSize user method was called, SizeExplicitlySet is true */
	  /* Preserve the anchor settings */
	  ExtCore.ExtCore_ArrayList controlsanchor = ExtDesk_Control.SaveClearAnchor(context, PanelMain.Controls);
	  PanelMain.Size = PanelMain.GetSizeUsed(PadRight, PadBottom);

	  // For example, three 75-pixel buttons give a usage of 240 and a minimum of 260. On developer
	  // machines it is 340.
	  int minwidthbuttons = ControlButtonWidthUsage + 20; /* right margin on controls: 15, and individual spacing of 5 */
	  if (context.global.Developer)
	      {
	      minwidthbuttons += 80; /* dump button + spacing */
	      } // end if developer

	  System.Drawing.Size minimum = PanelMain.OurMinimumSize;
    // Takes the larger value in each dimension, so PanelMain never ends up smaller than its own
    // minimum size.
    PanelMain.Size = ExtCore.ExtCore_Size.GetMaximum(context, PanelMain.Size, PanelMain.OurMinimumSize);  /* Default has a minimum width of 300,  but the minimum could be wider, eg "StandardInvoice" */

	  if (SupportsResizing)  // for normal dialogs, eg, with OK & cancel buttons
	    {
	    /* restore the anchor settings */
	    ExtDesk_Control.RestoreAnchor(controlsanchor);
	    if (PanelMain.Width < minwidthbuttons)
	        {
        PanelMain.Width = minwidthbuttons;  /* minimum size needs to accomodate the control panel */
	        } // end if

	    DesignSize = PanelMain.Size; /* initial values for designsize */
	    } // end if supports resizing
	  else  // for finder forms, note thISs is an error state for a form with a size explicitly set, but thAT should never happen
	    {
	    if (PanelMain.Width < minwidthbuttons)
	      {
	      PanelMain.Width = minwidthbuttons;
	      } // end if

	    DesignSize = PanelMain.Size; /* initial values for designsize */
	    ExtDesk_Control.RestoreAnchor(controlsanchor);
	    } // end else not supports resizing
	  }  /* end if usersetsize */

	// PanelMain is pinned top-left while the panel is resized around it, then anchored on all
	// sides so it follows later user resizes.
	PanelMain.AnchorTopLeft();

	// The panel height is PanelMain's height plus the fixed toolstrip and button-area overhead
	// measured in PrepareExtended.
	Size = new System.Drawing.Size(PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels);

	PanelMain.AnchorAllSides();
	RegisterActivated(OnActivated);
	// Registering a second time throws, because Register_FormClosing allows only one active
	// handler.
	Register_FormClosing(Wrap_FormClosing);
  Initializing = false;
  PrepareCalled = true;
} // end method


// 12/6/2021 - Async version
public async virtual Task<int> PrepareAsync()
{
if (PrepareCalled)
 {
  throw new ExtCore.ExtCore_Exception("Prepare has already been called.");
 }

// Preferences are loaded before any controls are built, so PrepareControlsAsync can read
// ColumnWidth1, SplitterDistance and the other values.
await RestoreWindowPreferencesAsync();
PrepareExtended(); // stuff within here can suspend layout
Initializing = true; /* we should never get to a leave event */
VerifyParameters();
/* Toolstrips are assigned after panelmain et al. have been established, and also
before prepare control panel has called as some tools require the existance of controls buttons (eg, lock) */

if (ToolStrip != null)
  {
  PrepareToolStrip(ToolStrip); /* Test/OH/Unit Pricing override when 'window preferences' and date/unittype controls are not available to the forms... */
  if (PrepareToolStripOverrideMissing == true)
    {
    throw new ExtCore.ExtCore_Exception("PrepareToolStrip must be overridden when ShowToolStrip has been specified.");
    }
  } // end if

if (ShowControlPanel)
  {
  PrepareControlButtons();
  } // end if
	
SetupContextMenu();
ExtDesk_Layout layout = OpenLayoutForm();
layout.DesignAsPanel = true;
layout.panelLayout = this;
layout.EnforceProtocol = true;
///////////////////////////////////////////////////////
// 2/1/21 - <set in ClientRowEdit.PrepareControls> 
///////////////////////////////////////////////////////
SizeExplicitlySet = false;
await PrepareControlsAsync(PanelMain, layout);

if (PrepareControlsOverrideMissing)
  {
  throw new ExtCore.ExtCore_Exception("PrepareControls has not been overridden.");
  }

  PrepareControls_ProgressBars(PanelMain, layout);
await PrepareControlsAsync_After();

CloseLayoutForm();

if (ToolStrip != null)
  {
  PrepareToolStrip_After(ToolStrip);
  } // end if

SetEnableStatus();

	if (!SizeExplicitlySet)
	  {
	  /* if SetSize user method was called, SizeExplicitlySet is true */
	  /* Preserve the anchor settings */
	  ExtCore.ExtCore_ArrayList controlsanchor = ExtDesk_Control.SaveClearAnchor(context, PanelMain.Controls);
	  // This is the same sizing sequence as in Prepare. Keep the two in step.
	  PanelMain.Size = PanelMain.GetSizeUsed(PadRight, PadBottom);

	  int minwidthbuttons = ControlButtonWidthUsage + 20; /* right margin on controls: 15, and individual spacing of 5 */
	  if (context.global.Developer)
	      {
	      minwidthbuttons += 80; /* dump button + spacing */
	      } // end if developer

	  System.Drawing.Size minimum = PanelMain.OurMinimumSize;
    PanelMain.Size = ExtCore.ExtCore_Size.GetMaximum(context, PanelMain.Size, PanelMain.OurMinimumSize);  /* Default has a minimum width of 300,  but the minimum could be wider, eg "StandardInvoice" */

	  if (SupportsResizing)  // for normal dialogs, eg, with OK & cancel buttons
	    {
	    /* restore the anchor settings */
	    ExtDesk_Control.RestoreAnchor(controlsanchor);
	    if (PanelMain.Width < minwidthbuttons)
	        {
        PanelMain.Width = minwidthbuttons;  /* minimum size needs to accomodate the control panel */
	        } // end if

	    DesignSize = PanelMain.Size; /* initial values for designsize */
	    } // end if supports resizing
	  else  // for finder forms, note thISs is an error state for a form with a size explicitly set, but thAT should never happen
	    {
	    if (PanelMain.Width < minwidthbuttons)
	      {
	      PanelMain.Width = minwidthbuttons;
	      } // end if

	    DesignSize = PanelMain.Size; /* initial values for designsize */
	    ExtDesk_Control.RestoreAnchor(controlsanchor);
	    } // end else not supports resizing
	  }  /* end if usersetsize */

	PanelMain.AnchorTopLeft();

	Size = new System.Drawing.Size(PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels);

	PanelMain.AnchorAllSides();
	RegisterActivated(OnActivated);
	Register_FormClosing(Wrap_FormClosing);
  Initializing = false;
  PrepareCalled = true;
return 0;
} // end method
public virtual void PrepareAfterConstruction_Experimental() {} // used by notes

public virtual void PrepareAfterContainment_Experimental() {} // used by client payment

public virtual void PrepareAfterDisplay_Experimental() {} // used by bill974a

public virtual void PrepareAfterLaunch() { } // 10/21/18 - At one point, method was never invokable by the derived

public void PrepareAfterLaunch_Call() { PrepareAfterLaunch(); } // for externals

public virtual void PrepareControlButtons()
  {
  /* Primarily this is used to handle button controls.
  Theoretically the buttons could be indistinquishable, and could just be part of the main window. */
  } // end method

protected virtual void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {}	// this is panelmain within panelform

public virtual void PrepareControls_After() {}

protected virtual async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout) { return 0; }

protected virtual async Task<int> PrepareControlsAsync_After() { return 0; }


protected virtual void PrepareControls_ProgressBars(ExtDesk_Panel panel, ExtDesk_Layout layout)  { }
// 10/12/18 - First, This is called by the launchtasklistviewitem method
// Later it may become protected
public void PrepareControls_Public(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
  PrepareControls(panel, layout);
  } // end method

// 10/12/18 - Second - This is called by the launchtasklistviewitem method
// Later it may become protected
protected virtual void PrepareControlsAfterBind()
  {}

public void PrepareExtended()
  {
  /* this method is provided to create controls/GUI interface.  Note that PrepareControls is overridden by individual dialogs, thereby making
  possible specific dialog GUI interfaces.  The design allows us to add features as we create new dialogs, without having to go back to the main manager code */

  if (PanelMain != null)
    {
    // PanelMain doubles as the marker that this has already run, so a second call throws instead
    // of building a second set of panels.
    throw new ExtCore.ExtCore_Exception("Method has already been called.");
    }

  // This overrides the default of 3, so every panel built through here uses a gap of 1 pixel below
  // the toolstrip.
  SpaceAfterToolStrip = 1;

  PanelMain = new ExtDesk_Panel(context);
  PanelMain.Text = "ExtDesk_Panel.panelMain";
  PanelMain.Width = ClientRectangle.Width;
  if (ShowToolStrip)
    {
    // Strips are added from the highest number down. Docked Top controls stack by the order they
    // are added, so this order decides which strip ends up nearest the top.
    if (NumberToolStripsNeeded >= 4)
      {
      ToolStripPanel4 = new ExtDesk_ToolStripPanel(context);
      ToolStripPanel4.Dock = DockStyle.Top;
      Controls.Add(ToolStripPanel4);

      ToolStrip4 = new ExtDesk_ToolStrip(context);
      ToolStrip4.GripStyle = ToolStripGripStyle.Hidden;
      ToolStripPanel4.Controls.Add(ToolStrip4);
      } // end if

    if (NumberToolStripsNeeded >= 3)
      {
      ToolStripPanel3 = new ExtDesk_ToolStripPanel(context);
      ToolStripPanel3.Dock = DockStyle.Top;
      Controls.Add(ToolStripPanel3);

      ToolStrip3 = new ExtDesk_ToolStrip(context);
      ToolStrip3.GripStyle = ToolStripGripStyle.Hidden;
      ToolStripPanel3.Controls.Add(ToolStrip3);
      } // end if

    if (NumberToolStripsNeeded >= 2)
      {
      ToolStripPanel2 = new ExtDesk_ToolStripPanel(context);
      ToolStripPanel2.Dock = DockStyle.Top;
      Controls.Add(ToolStripPanel2);

      ToolStrip2 = new ExtDesk_ToolStrip(context);
      ToolStrip2.GripStyle = ToolStripGripStyle.Hidden;
      ToolStripPanel2.Controls.Add(ToolStrip2);
      } // end if

	  ToolStripPanel = new ExtDesk_ToolStripPanel(context);
	  ToolStripPanel.Height = 25;
	  ToolStripPanel.Top = 2;
	  ToolStripPanel.Dock = DockStyle.Top;
	  Controls.Add(ToolStripPanel);

	  ToolStrip = new ExtDesk_ToolStrip(context);
	  ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
	  ToolStripPanel.Controls.Add(ToolStrip);

	  // The space below the toolstrip is shared between PanelMain and the button area. For
	  // example, a client height of 768 with ButtonHeight 30 gives 768 - (25 + 2 + 1) - (30 + 7) =
	  // 703.
	  PanelMain.Height = ClientRectangle.Height - (ToolStripPanel.Height + 2 + SpaceAfterToolStrip) - (globalDesk.ButtonHeight + 3 + 4);
	  PanelMain.Top = ToolStripPanel.Bottom + SpaceAfterToolStrip;

    if (NumberToolStripsNeeded != 0) // old behavior
      {
      // Each extra toolstrip takes 25 pixels. With 3 strips, PanelMain loses 50 in height and
      // moves down 50.
      PanelMain.Height = PanelMain.Height - (NumberToolStripsNeeded - 1)*25;
      PanelMain.Top = PanelMain.Top + (NumberToolStripsNeeded - 1)*25;
      } // end if
	} // end if should display tool strip - bill's panelform has no toolstrip
  else
    {
    PanelMain.Height = ClientRectangle.Height - (globalDesk.ButtonHeight + 3 + 3);
    } // end else

  PanelMain.AnchorAllSides();
  Controls.Add(PanelMain);

  /* Control buttons do not exist before this point, but must exist before prepareCOntrolbuttons gets called */
  if (ShowControlPanel)
    {
    ControlPanel = new ExtDesk_Panel(context);
    ControlPanel.Top = PanelMain.Bottom;
    ControlPanel.Width = Width;
    // The control panel fills everything from the bottom of PanelMain to the bottom of this panel.
    ControlPanel.Height = Bottom - PanelMain.Bottom; // 7/14/21 - Minimum height was failing, since height less than 46
    ControlPanel.AnchorAllButTop();
    Controls.Add(ControlPanel);
    ControlButtonRight = 5;

    if (context.global.Developer)
		  {
      CreateClassLabel();           // indicates mappings
      } // end if developer

    } // end if controls to be added to panel
  else
    {
    // Recaculate height, given that the control panel area is to be absent
    PanelMain.Height += (globalDesk.ButtonHeight + 3) + 4; /* 3 for space between top of panel main and controlpanel, plus 4 for space below */
    } // end else

  // This height difference is kept so that Prepare can later size the whole panel from the final
  // size of PanelMain.
  DifferenceInHeightBetweenPanels = Height - PanelMain.Height;

  // 4/10/2025 - Replaced with Syncfusion icons
  SetButtonIcons();
  } // end method

public virtual void PrepareToolStrip(ExtDesk_ToolStrip toolstrip) { PrepareToolStripOverrideMissing = true;}

public virtual void PrepareToolStrip_After(ExtDesk_ToolStrip toolstrip) { }
public void PrepareToolStrip_Debug()
  {
  if (context.global.Developer)
	   {
   	ToolStrip.AddSeparator();
	   ToolStrip.AddButton("[Int] Dump", "Provide panel control dump", null, OnClickDump);
	   ToolStrip.AddButton("[Int] Properties", "Panel control properties dialog", null, OnClickProperties);
	   } // end if
  } // end method

public void PrepareToolStrip_FileEdit()
  {
  /* {run after the tool strip has been built as such} */
  ToolStrip.AddSeparator();
  MenuButton_File = ToolStrip.AddDropDownButton("&File", "File drop-down menu");
  MenuButton_Edit = ToolStrip.AddDropDownButton("&Edit", "Edit drop-down menu");
  ToolStrip.AddSeparator();
  } // end method

public void PrepareToolStrip_EditInternal()
  {
  MenuItem_EditInternal = MenuButton_Edit.Add("Internal", "Functions used by TB staff only");
  } // end method

public void PrepareToolStrip_FileInternal()
  {
  MenuItem_FileInternal = MenuButton_File.Add("Internal", "Functions used by TB staff only");
  MenuItem_FileInternal.Add("[Internal] Create/edit help page", "Create help page in the knowledge base.", ExtDesk_Icon.help16, OnClickEditHelp);
  } // end method

public void PrepareToolStrip_Help()
  {
  if (ShowHelp)
    {
        ToolStrip.AddSeparator();
    if (context.global.Developer)
      {
      ToolStrip.AddButton(null, "[Internal] Create/edit help information.", ExtDesk_Icon.edit16, OnClickEditHelp);

      } // end if developer
    StripButton_Help = ToolStrip.AddButton(null, "Display help information.", ExtDesk_Icon.help16, base.OnClickHelp); /* double postback. There are several cases, in which helpinfo is null, hence the 'Enabled=false' below */

    // The help button is enabled only when help exists for this class name.
    StripButton_Help.Enabled = context.global.IsHelpPresent(ClassName);
    } // end if show help
  else
    {
    if (context.global.Developer)
      {
      ToolStrip.AddSeparator();
      ToolStrip.AddButton(null, "[Internal] Create/edit help information.", ExtDesk_Icon.edit16, OnClickEditHelp);
      } // end if 
    } // end else

  } // end method

public virtual void ProcessNotification(int intPostId, object objValue) {}

public void ProgressClose()
  {
  if (ProgressForm == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  It may have already been closed, or perhaps it was never opened.");
    } // end if

  ProgressForm.Close();
  ProgressForm = null;
  } /* end method */

public void ProgressMessage(string strText)
  {
  if (ProgressForm == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Message call, you must open progress form.");
    } // end if
  ProgressForm.SetText(strText);
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */
public ExtDesk_Compact_Progress ProgressOpen(int intSize) 
  {
  if (ProgressForm != null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
    } /* end if */

  ProgressForm = new ExtDesk_Compact_Progress(context, formContainer, intSize);
  ProgressForm.Launch();
  return ProgressForm;
  } /* end method */

public void ProgressReset(int intSize)
  {
  ProgressForm.Reset(intSize);
  } /* end method */

public void ProgressStep()
  {
  if (ProgressForm == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    } /* end if */

  ProgressForm.Step();
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */

public void ProgressStep(int intStep)
  {
  if (ProgressForm == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    } /* end if */

  ProgressForm.Step(intStep);
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */

public void ProgressStep(string strMessage)
  {
  if (ProgressForm == null)
    {
    throw new ExtCore.ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    } /* end if */

  ProgressForm.Step(strMessage);
  ExtCore.ExtCore_Application.DoEvents(context);
  } /* end method */
////////////////////////////////
// Support refresh of Dashboard panel
////////////////////////////////

public virtual void RefreshDashboardData(){ /* Incoming communication to refresh the dashboard display, when and if certain extcore events occur */ }

public virtual void RefreshOnFocus(){ /* virtual method implemented at specific sub-classes have intelligence to perform refresh operations either off a timer, or other acceptable ways
to refresh the data. */ }

public void Register_FormClosing(FormClosingEventHandler formclosingeventhandler)
  {
  // Only one FormClosing handler can be active. Callers check HandlerActive_FormClosing first, as
  // the zoom does, to avoid this throw.
  if (HandlerActive_FormClosing)
    {
    throw new ExtCore.ExtCore_Exception();
    } // end if

  EventHandler_FormClosing = (FormClosingEventHandler) Delegate.Combine(EventHandler_FormClosing, formclosingeventhandler);
  HandlerActive_FormClosing = true;
  } // end method

public virtual async Task<int> RestoreWindowPreferencesAsync()  // 12/6/2021 - Made async & used in Task version of PrepareAsync
{
  // Once loaded, later calls return at once without touching the database.
  if (PreferencesLoaded)
    {
    return 0; // mainly for RichTextEditorPanel, which has separately implemented RestoreWindowPreferences
    } // end if
  
  // Loads the preference records for this user. The matching row for WindowId and
  // WindowPreferenceVersion is left in drow.
  sqlwindowpreference = await globalDesk.GetWindowPreferenceRecordsAsync(null);   // 12/11/22 - Moved down from ExtDesk_Panel_Form.(A)synPrepare as it was too late for modeless dialogs, & caused the old values to display had been modified
  ExtDesk_SqlTableExtensionMethods_WindowPreferenc.FindRow(sqlwindowpreference, WindowId, WindowPreferenceVersion);
  WindowPreferenceDataRow = sqlwindowpreference.drow;

  // No stored row means this window and version have no saved values, so defaults are seeded
  // instead.
  if (sqlwindowpreference.drow == null)
    {
    SetDefaultPreferences();
    }
  else
    {
    ColumnWidth1 = sqlwindowpreference.ColumnWidth1.Data;
    ColumnWidth2 = sqlwindowpreference.ColumnWidth2.Data;
    ColumnWidth3 = sqlwindowpreference.ColumnWidth3.Data;

    ContentType = sqlwindowpreference.ContentType.Data;
    ObjectId = sqlwindowpreference.ObjectId.Data;
    PreviewVisible = sqlwindowpreference.PreviewVisible.Data;
    SplitterDistance = sqlwindowpreference.SplitterDistance.Data;
    ViewType = sqlwindowpreference.ViewType.Data;
    } /* end else */
  
  PreferencesLoaded = true;
  return 0;
} // end RestoreWindowPreferencesAsync

// 5/30/2025 - Moved about
public void ReturnToParentForm(DialogResult dialogresultLocal)
  {
  /* 
  Interesting, this method is called by both good event and cancel code
  it serves ok.  Note dispose is too late to set the parentevent to null for parent.  Thus formisopen code
  can work off good return code here.

  NOTE: PanelForm.ReturnToParentForm and ExtDesk_Form.VerifyUpdates have different behaviors depending on
  whether the close window button was clicked or not.

  NOTE: If a form was just closed by pressing the close window button ("X"), calling this method
  will immediately reopen the form.

  NOTE: In keeping with the theme of this method, if ExtDesk_Form.ReturnToParentForm gets
  called after the form gets closed by pressing the close window button, it will also reopen the form.

  NOTE: If in the process of closing a form from the close window button (sequence
  1. user clicks close window button
  2. ExtDesk_Form_FormClosing gets called
  3. ExtDesk_Panel_Form_FormClosing gets called
  4. form gets closed
  At step 3 do NOT call ReturnToParentForm or ExtDesk_Form.ReturnToParentForm, Otherwise expect
  a world of hurt.
  */

  if (formContainer == null)
    {
    // A panel with no container, whether never launched or already returned, makes this a no-op,
    // so repeated OK or Cancel clicks are harmless.
    return;
    } /* end if */

  DialogResult = dialogresultLocal;
  formContainer.ReturnToParentForm();
  } /* end method */

// 5/11/2024 - Refreshes common dialog
public void ReturnToSpecificForm(DialogResult dialogresultLocal, ExtDesk_Form form)
  {
  // 5/11/2024 - Adds ability to set parent when the actual parent created instance of this window
  if (formContainer == null)
    {
    return;
    } /* end if */

  DialogResult = dialogresultLocal;
  // 5/13/24 - Call close directly (assumes one is registered)

  formContainer.CloseInProgress = true;
  // This closes directly, rather than through the container's return path, and then brings the
  // given form forward if one was passed.
  formContainer.Close();
  if (form != null)
    {
    form.Activate();
    form.Focus();
    }
  } /* end method */

public virtual void SaveCached()
  {
  // 11/13/21 - Support saving of collapsecontainers
  ExtDesk_Panel_Pallette palette = PanelCollapseContainer.PanelPallette;
  if (palette.EventHandler_SaveCached != null)
    {
    palette.EventHandler_SaveCached(palette);
    } // end if
  } // end method

public virtual void SetButtonIcons()
  {
  } // end method

public virtual void SetDefaultPreferences()
  {
  /* protected abstract class overrides this method to seed starting data for this user 
  (richtexteditorpanel, table panel etc have methods with default Layout settings, etc.
  Otherwise derived classes will need to override this method.
  Setup programs can be written that allow management of the preferences in question also called when the value are blank. */
  } // end method

// 9/8/2024
public virtual Task<int> SetDefaultPreferencesAsync()
{
  /* protected abstract class overrides this method to seed starting data for this user 
  (richtexteditorpanel, table panel etc have methods with default Layout settings, etc.
  Otherwise derived classes will need to override this method.
  Setup programs can be written that allow management of the preferences in question also called when the value are blank. */
  return Task.FromResult<int>(0);
} // end method

// 5/30/2025 - Moved about
public virtual void SetEnableStatus() { }

public override void SetHelpInfo() { base.SetHelpInfo(); }
public void SetMenuStatus()
  {
  if (MenuButton_File != null)
    {
    if (context.global.Developer)
      {
      // Developers also see a menu whose only enabled items are internal. Other users follow
      // EnableMenuFile alone.
      if (EnableMenuFile || EnableMenuFileInternal)
        {
        MenuButton_File.Enabled = true;
        } // end if
      else
        {
        MenuButton_File.Enabled = false;
        } // end else
      } // end if developer
    else  // 5/30/25 - Simplified
      {
      MenuButton_File.Enabled = EnableMenuFile;
      } // end else
    } /* ** end if ** */

  if (MenuButton_Edit != null)
    {
    if (context.global.Developer)
      {
      if (EnableMenuEdit || EnableMenuEditInternal)
        {
        MenuButton_Edit.Enabled = true;
        } // end if
      else
        {
        MenuButton_Edit.Enabled = false;
        } // end else
      } // end if developer
    else    // 5/30/25 - Simplified
      {
      MenuButton_Edit.Enabled = EnableMenuEdit;
      } // end else
      
      
      } /* ** end if ** */
    }

////////////////////////////////////////////////
// 2/3/21 - Maintain backward compatility - Surface with control panel method from recent developer framework releases
////////////////////////////////////////////////
public void SetSize(int intWidth, int intHeight)
  {
  // Either call disables the automatic shrink-to-content in Prepare.
  PanelMain.Size = PanelMain.GetSizeUsed(intWidth, intHeight);
  SizeExplicitlySet = true;
  } /* end method */

public void SetSizeAbsolute(int intWidth, int intHeight)
  {
  PanelMain.Size = new Size(intWidth, intHeight);
  SizeExplicitlySet = true;
  } /* end method */

public void SetStartLocationToCenterParent()
  {
  StartPosition = FormStartPosition.CenterParent;
  } /* end method */

public void SetStartLocationToCenterScreen()
  {
  StartPosition = FormStartPosition.CenterScreen;
  } /* end method */

public void SetStartLocationToCursorPosition()
  {
  StartPosition = FormStartPosition.Manual;
  System.Drawing.Point cusorposition;
  Rectangle rectang = Screen.PrimaryScreen.Bounds;
  cusorposition = System.Windows.Forms.Cursor.Position;
  // Near the right edge of the primary screen, the window moves left and drops below the cursor.
  // Near the bottom, it opens 50 pixels above the cursor instead.
  if (cusorposition.X + this.Width > rectang.Right)
    {
    cusorposition.X = (rectang.Right - this.Width) - 10;
    cusorposition.Y += this.Height;
    cusorposition.Y -= 50;
    } // end if
  if (cusorposition.Y + this.Height > rectang.Bottom)
    {
    cusorposition.Y = System.Windows.Forms.Cursor.Position.Y - this.Height - 50; 
    } // end ifvertical
  this.StartLocation = cusorposition;
  } /* end method */

////////////////////////////////////////////////////
// 4/10/18 - Allow client UI to set visibility of the toolstrip
////////////////////////////////////////////////////
public void SetToolStripVisibility(bool flgVisible)
  {
  if (!ShowToolStrip)
    {
    throw new ExtCore.ExtCore_Exception();
    }

  // Showing or hiding is supported only for a single toolstrip. Multi-strip layouts throw.
  if (NumberToolStripsNeeded > 1)
    {
    throw new ExtCore.ExtCore_Exception();
    }

  if (flgVisible)
    {
    // This is idempotent. A repeated call with the same value changes nothing, so PanelMain is not
    // shifted twice.
    if (ToolStripPanel.Visible)
      {
      return;
      } // end if
    ToolStripPanel.Visible = true;
    PanelMain.Top = PanelMain.Top + ToolStripPanel.Height;
    PanelMain.Height = PanelMain.Height - ToolStripPanel.Height;
    } // end if true
  else
    {
    if (!ToolStripPanel.Visible)
      {
      return;
      } // end if
    ToolStripPanel.Visible = false;
    PanelMain.Top = PanelMain.Top - ToolStripPanel.Height;
    PanelMain.Height = PanelMain.Height + ToolStripPanel.Height;
    } // end else
  } // end SetToolStripVisibility

public void SetWindowImage(System.Drawing.Image image)
  {
  // This assumes a tree node is present.
  WindowTreeNode.SetImage(image); // window treenode already updated
  }

public virtual void SetWindowTitle(string strTitle)
  {
  Text = strTitle;
  WindowTitle = strTitle;
  if (WindowTreeNode != null)
    {
    WindowTreeNode.Text = strTitle;
    }

  if (formContainer != null)
    {
    // happens if user clicks edit in a window list
    formContainer.Text = strTitle;
    }
  SetWindowTitle_Extended(strTitle);
  } // end method

public virtual void SetWindowTitle_Extended(string strTitle)
  {
  } // end method

public virtual void SpecifyInitialFocus() {}

public void StandardCancel()
  {
  // Cancel with open child windows only warns, and the window stays open.
  if (WindowTreeNode != null && WindowTreeNode.Nodes.Count != 0)
    {
    // May have been more than one of these.
    ExtDesk_MessageBox.DisplayWarning(this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed.");
    }
  else
    {
    ReturnToParentForm(DialogResult.Cancel);
    } // end else
  } /* end method */

public void StandardClose()
  {
  ReturnToParentForm(DialogResult.OK);
  } /* end method */

public void StandardCreate()
  {
  ReturnToParentForm(DialogResult.OK);
  } /* end method */

public void StandardOK()
  {
  ReturnToParentForm(DialogResult.OK);
  } /* end method */

public void StandardUpdate()
  {
  ReturnToParentForm(DialogResult.OK);
  } /* end method */

public void VerifyControlPanelPresent(string strSource)
  {
  if (ControlPanel == null)
    {
    throw new System.Exception(strSource + "- Cannot perform operation -- panelControl not present.  Call base.PrepareExtended from the constructor.");
    }
  } /* end method */

public void VerifyFormSet()
  {
  if (formContainer == null)
    {
    throw new ExtCore.ExtCore_Exception("formParent has not been set.");
    }
  } /* end method */

public virtual void VerifyParameters() {} /* please see overridden methods */

public void Wrap_FormClosing(object sender, FormClosingEventArgs formclosingeventargs)
  {
  try
    {
    OnFormClosing(sender, formclosingeventargs);
    } /* end try */
  catch (Exception exception)
    {
      // During a shutdown that cannot reconnect, the exception is allowed out of the closing
      // handler. Otherwise it is reported and the close continues.
      if (context.global.ShutdownRequested_UnableToReconnect)
        {
        throw;
        } // end if

    
    ExtCore.ExtCore_Util.ProcessException_Core(context, exception);
    } /* end catch */
  } /* end method */

public void WriteConsole(string strSource)
  {
  base.WriteConsole(strSource);
  if (PanelMain != null)
    {
    PanelMain.WriteConsole(strSource);
    } /* end if */
  } // end method

bool ExtCore.ExtCore_IForm.Enabled { set { Enabled = value; } get { return Enabled; } }
} /* end  class */
} /* end namespace */
