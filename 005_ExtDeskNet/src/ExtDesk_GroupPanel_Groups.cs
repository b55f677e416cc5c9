/*
 * Group panel holding a single checked list of groups, laid out the same way as the export-columns
 * panel: construct with a size, then call Prepare.
 */
#region Using Directives

using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

#endregion

namespace ExtDeskNet;

public class ExtDesk_GroupPanel_Groups : ExtDesk_GroupPanel
{

    public ExtDesk_CheckedListPanel ctlGroups
    {get; set;}

    public ExtCore_SqlTable  sqltable
    {get; set;}
    
    public ExtDesk_GroupPanel_Groups(ExtCore_Context context, int intWidth, int intHeight)
    :base(context, intWidth, intHeight, ExtDesk_Icon.properties24)
    {
    }
    /// <summary>
    /// Builds the captioned 300x300 checked list inside the inner panel and anchors both the list
    /// and this panel to all sides.
    /// </summary>
    public void Prepare()
    {
        Text = "Groups";
    
        var layout = OpenLayout();
        layout.y += 5;
    
        ctlGroups = layout.CreateCheckedListPanel(300, 300, true);
        ctlGroups.Caption = "Groups";
        ctlGroups.PrepareAfter();
        ctlGroups.AnchorAllSides();
    
        CloseLayout();
    
        this.HeaderOnly = true;
        this.AnchorAllSides();
    
        ctlGroups.MaintainItemCheckProcessing = true;
    }
}
