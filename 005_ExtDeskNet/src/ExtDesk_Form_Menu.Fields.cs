using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
   /// <summary>
   /// The controls of the main menu form: its navigation bar and menu panel, the open windows
   /// tree, the tool strip, the splitters and the menu items it checks.
   /// </summary>
   public abstract partial class ExtDesk_Form_Menu
   {
      public ImageList ImageList = new ImageList();
      public ExtDesk_NavigateBar ctlNavigateBarX;
      public ExtDesk_NavigateBarButton nvbMenu;
      public ExtDesk_Panel ctlPanelColumn1;
      public ExtDesk_Panel_CollapseContainer ctlCollapse1;
      public ExtDesk_Panel_CollapseContainer ctlCollapse2;
      public ExtDesk_TreeView ctlTreeMenu;
      public ExtDesk_WindowTreeView ctlOpenWindows;
      public ExtDesk_ToolStrip ToolstripCurrent;
      public ExtDesk_ToolStripPanel ToolstrippanelCurrent;
      public ExtDesk_Splitter ctlSplitter1;
      public ExtDesk_Splitter ctlSplitter2;
      public ExtDesk_Splitter ctlSplitter3;
      public ExtDesk_Ctl_SideTabPage ctlSideTab;
      public ExtDesk_Button ctlToolBar_Tac;
      public ExtDesk_Label ctlTopLabel;
      public ExtDesk_Label ctlTopLabel3;
      public ExtDesk_ToolStripMenuItem ctlCurrentPeriod;
      public ExtDesk_ToolStripMenuItem ctlMenuMdiDock;
      public ExtDesk_ToolStripMenuItem ctlMenuMdiUnDock;
      public ExtDesk_ToolStripMenuItem ctlShowHiddenAttributes;
   }
}
