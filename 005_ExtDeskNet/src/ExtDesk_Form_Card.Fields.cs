using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  /// <summary>
  /// The options and controls of a card form: which buttons and menus it shows, its extended
  /// panel with the control buttons, its tab pages and the table it edits.
  /// </summary>
  public abstract partial class ExtDesk_Form_Card
  {
    // ----- options
    public bool ApplyCalledFromUpdate;
    public bool CompactWindow;
    public bool CreateNewFlag;
    public bool IncludeTabControl;
    public bool InitializationError;
    public int InitializationErrorType;
    public bool InsertInWindowList;
    public bool RejectCancelIfDataUpdated;
    public bool ShowApplyButton;
    public bool ShowCancelButton;
    public bool ShowCloseButton;
    public bool ShowControlPanel;
    public bool ShowCreateButton;
    public bool ShowDeleteButton;
    public bool ShowEditButton;
    public bool ShowLogonLabel;
    public bool ShowOKButton;
    public bool ShowPrintButton;
    public bool ShowToolStrip;
    public bool ShowUpdateButton;

    // ----- controls
    public Control FocusControl;
    public TabPage TabpageInitial;
    public ExtDesk_ToolStrip Toolstrip;
    public ExtDesk_Panel_Form_Instantiable ctlPanelExtended;
    public ExtDesk_Panel ctlPanelControl;
    public ExtDesk_Panel ctlPanelTab;
    public ExtDesk_Splitter ctlSplitter;
    public ExtDesk_Button ctlApply;
    public ExtDesk_Button ctlCancel;
    public ExtDesk_Button ctlClose;
    public ExtDesk_Button ctlCreate;
    public ExtDesk_Button ctlDelete;
    public ExtDesk_Button ctlEdit;
    public ExtDesk_Button ctlOK;
    public ExtDesk_Button ctlPrint;
    public ExtDesk_Button ctlUpdate;

    // ----- data
    public ExtCore_SqlGroupRead sqlgroupread;
    public ExtCore_SqlTable sqltable;
    public ExtCore_SqlTable sqltableObject;
  }
}
