/*
 * Group panel for choosing export columns, holding a single checked list that callers fill and
 * read. The constructor passes an icon, which reserves the left icon strip, and Prepare must be
 * called afterwards to build the list on the inner panel.
 */
#region Using Directives

using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

#endregion

namespace ExtDeskNet;

public class ExtDesk_GroupPanel_GeneralExport_Columns : ExtDesk_GroupPanel
{

    public ExtDesk_CheckedListPanel ctlColumns
    {get; set;}

    public ExtCore_SqlTable  sqltable
    {get; set;}
    
    public ExtDesk_GroupPanel_GeneralExport_Columns(ExtCore_Context context, int intWidth, int intHeight)
    :base(context, intWidth, intHeight, ExtDesk_Icon.properties24)
    {
    }
    /// <summary>
    /// Lays the 300x300 list onto the inner panel 5 pixels down, anchors it, and turns on
    /// MaintainItemCheckProcessing only after layout is complete.
    /// </summary>
    public void Prepare()
    {
        Text = "Columns";
    
        var layout = OpenLayout();
        layout.y += 5;
    
        ctlColumns = layout.CreateCheckedListPanel(300, 300, true);
        ctlColumns.Caption = "Columns";
        ctlColumns.SelectAllToolTipMessage = "Select all (non-computed only -- computed columns must be selected individually)";
    
        ctlColumns.PrepareAfter();
        ctlColumns.AnchorAllSides();
    
        CloseLayout();
    
        this.HeaderOnly = true;
        this.AnchorAllSides();
    
        ctlColumns.MaintainItemCheckProcessing = true;
    }
}
