using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	/// <summary>
	/// The state every desktop form keeps: its context and parent, the panel form it hosts, its
	/// window list node and MDI tab, the registered event handlers, the window preference keys and
	/// the menu and layout pieces the form types build.
	/// </summary>
	public partial class ExtDesk_Form
	{
		public const int WM_MDINEXT = 0x0224;

		public ExtCore_Context context { get; set; }

		public ExtDesk_Form() {
			Initializing = true;
		}

		public ExtDesk_Form(ExtCore_Context context) {
			this.context = context;
			base.Tag = new ExtDesk_Control_Extension(context, this);
			Initializing = true;
		}

		public ExtDesk_Form(ExtCore_Context context, ExtDesk_Form frmPar) : this(context) {
			Construct_Prologue(frmPar);
		}

		public ExtCore_Context GetContext() {
			return context;
		}

		// ----- relations
		public ExtDesk_Form frmParent;
		public ExtDesk_Panel_Form panelform;
		public ExtDesk_WindowTreeNode WindowTreeNode;
		public ExtDesk_Compact_Progress FrmProgress;
		public TabPage ChildTabPageMDI;
		public TabControl ParentTabControlMDI;
		public TabControl MenuTabControl;
		public Control ctlSelect;

		// ----- state
		public bool BoundControlsUpdated;
		public bool Cancel;
		public bool CloseInProgress;
		public bool ExitButtonClicked;
		public string CloseMessage = "Updates will be discarded.";
		public bool ControlsUpdated;
		public bool FormDisposed;
		public bool HideParent;
		public bool Initializing;
		public bool Modeless;
		public bool PreventFormClose;
		public bool PreviewBeforePrinting;

		// ----- window preferences
		public int WindowId;
		public int WindowPreferenceVersion;
		public bool PreserveWindowPreferences = true;
		public Rectangle DefaultBounds;
		public FormWindowState DesiredWindowState = FormWindowState.Normal;
		public FormWindowState DefaultWindowState = FormWindowState.Normal;
		public Rectangle CheckpointBounds;
		public FormWindowState CheckpointWindowState;
		public int IntPrescribedFormLeft;
		public int IntPrescribedFormTop;
		public Size PrescribedSize;
		public Point PrescribedLocation;
		public bool UsePrescribedSize;
		public bool UsePrescribedLocation;

		// ----- event handlers, each registered once
		public EventHandler EventHandler_Activated;
		public EventHandler EventHandler_Closed;
		public CancelEventHandler EventHandler_Closing;
		public EventHandler EventHandler_Deactivate;
		public EventHandler EventHandler_Disposed;
		public FormClosedEventHandler EventHandler_FormClosed;
		public FormClosingEventHandler EventHandler_FormClosing;
		public EventHandler EventHandler_Load;
		public EventHandler EventHandler_LocationChanged;
		public EventHandler EventHandler_MdiChildActivate;
		public ExtDesk_Delegate_Message EventHandler_ProcessCmdKey;
		public bool HandlerActive_Activated;
		public bool HandlerActive_Closed;
		public bool HandlerActive_Closing;
		public bool HandlerActive_Deactivate;
		public bool HandlerActive_Disposed;
		public bool HandlerActive_FormClosed;
		public bool HandlerActive_FormClosing;
		public bool HandlerActive_Load;
		public bool HandlerActive_LocationChanged;
		public bool HandlerActive_MdiChildActivate;

		// ----- menus, panels and layout built by the form types
		public new ExtDesk_Layout Layout;
		public ExtDesk_MenuStrip ctlMenuStrip;
		public ExtDesk_ToolStripMenuItem ctlMenuFile;
		public ExtDesk_ToolStripMenuItem ctlMenuEdit;
		public ExtDesk_ToolStripMenuItem ctlMenuView;
		public ExtDesk_ToolStripMenuItem ctlMenuHelp;
		public ExtDesk_ToolStripMenuItem ctlMenuSettings;
		public ExtDesk_ToolStripMenuItem ctlMenuDevelop;
		public ExtDesk_ToolStripMenuItem ctlMenuItemHelp;
		public ExtDesk_ToolStripMenuItem ctlMenuItemEdit;
		public bool ShowMenuBar = true;
		public bool ShowMenuEdit;
		public bool ShowMenuFile;
		public bool ShowMenuHelp;
		public bool ShowMenuLabel;
		public bool ShowMenuTabControlx;
		public bool ShowMenuView;
		public bool ShowMenuVoter;
		public ExtDesk_Panel ctlPanelMain;
		public ExtDesk_Panel ctlPanelGeneral;
		public ExtDesk_TabControl ctlTabControl;
	}
}
