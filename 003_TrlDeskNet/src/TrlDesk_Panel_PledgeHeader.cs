using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  /// <summary>
  /// This control is intended to go into a panel card WITHOUT scrolling control.
  /// The PledgeDetail datagridunit is at the top of the screen.
  /// The top part of this panel has a Toolstrip right aligned with a New button.
  /// </summary>
  public class TrlDesk_Panel_PledgeHeader : TrlDesk_Panel
  {
    // constructors for PledgeHeader
    
    public TrlDesk_Panel_PledgeHeader (TrlCore_Context context) : base (context) { }

    // controls for PledgeHeader

    public ExtDesk_ToolStrip Toolstrip;
    public ExtDesk_ToolStripPanel Toolstrippanel;

    public TrlDesk_DataGridUnit_PledgeDetail DatagridunitPledgeHeader;

    public TrlCore_Context context { get { return base.context; } }

    // general methods for PanelHeader

    public void OnClickNew(object sender, System.EventArgs eventargs)
    {
      MessageBox.Show("This is the create new pledge button");
    }
 
    /// <summary>
    /// Builds the layout from the panel's current Width and Height, so size the panel first and
    /// assign DatagridunitPledgeHeader before calling; the grid is placed, not created here.
    /// </summary>
    public void Prepare()
    {
      ExtDesk_Layout l = base.OpenLayout();

      // The tool strip panel is a fixed 25 pixels tall and spans the full width, anchored so it
      // widens with the panel but never grows down.
      Toolstrippanel = l.CreateToolStripPanel("PledgeHeader ToolStripPanel", Width, 25);
      Toolstrippanel.AnchorAllButBottom();
      l.NewLine();
      
      Toolstrip = new ExtDesk_ToolStrip(context);
      Toolstrip.Dock = DockStyle.Right;
      Toolstrip.GripStyle = ToolStripGripStyle.Hidden;
      Toolstrip.AddButton("New Pledge", "Create New Pledge", ExtDesk_Icon.contact_add16a, OnClickNew);
      Toolstrippanel.Controls.Add(Toolstrip);
 
      // The grid takes whatever height is left below the strip plus a 4 pixel gap; with Height 300
      // and l.y at 29 it gets 271.
      l.y += 4;
      l.PlaceControl(DatagridunitPledgeHeader, Width, Height - l.y);
      DatagridunitPledgeHeader.AnchorAllSides();

      base.CloseLayout();
    }
  }

}
