/*
 * Progress form shown while a window named by a tree node is prepared. It registers an Activated
 * handler, initializes the global library, titles itself after the node and lays out a single
 * progress label with no control panel.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_Compact_LaunchAutoSession : ExtDesk_Panel_Form
{
  private ExtDesk_Label ctlProgressLabel { get; set; }
  private ExtDesk_WindowTreeNode TreeNode { get; set; }
  public ExtDesk_Compact_LaunchAutoSession(ExtCore_Context context, ExtDesk_WindowTreeView treeview, ExtDesk_WindowTreeNode treenode)
    : base(context, treeview)
  {
    WindowId = 57578;
    WindowPreferenceVersion = 1;
    // The node is kept for its Text, which PrepareControls puts in the title, for example
    // Preparing "Orders" window.
    TreeNode = treenode;
    ShowControlPanel = false;
  }

  // Prepares controls for display.
  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    RegisterActivated(OnActivated);

    // Initialize library
    context.global.Initialize();

    // Assign to panel
    this.Text = "Preparing \"" + TreeNode.Text + "\" window";

    // Create pertinent group
    layout.OpenSection();
    layout.OpenGroup("Progress");

    // Create fields
    layout.NewLine();
    ctlProgressLabel = layout.CreateLabel("Preparing window for initial use ...", 200);
    layout.NewLine(); layout.y -= 4;
    layout.CloseGroup();
    layout.CloseSection();
  }
}
