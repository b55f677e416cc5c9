/*
 * Shows membership products as a checked list. After confirmation, ActionRefresh saves the checked
 * ids and reloads products from the database. It then rebuilds the list with "<not assigned>" at
 * id 0, restores the checks and reapplies any active filter. GetCheckedListPanel prepares the
 * product panel and passes it the refresh handler when set.
 */
#region

using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_MembershipProduct : ExtDesk_Compact_CheckedList
{
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_MembershipProduct(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 52543;
        WindowPreferenceVersion = 1;
        Text = "Select Membership Products";
    }

    public override void ActionRefresh()
    {
        // Writes the source location to the console on each refresh, before the confirmation
        // prompt.
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
        TrlCore_SqlTable_Product sqlproduct;
        ExtCore_ArrayList arrChecked;
        var zAnswer = ExtDesk_MessageBox.VerifyIntent(this,
            "The membership product list will be rebuilt by loading fresh data directly from the database.  Do you wish to proceed?");
        if (zAnswer != DialogResult.OK) return;
        arrChecked = CheckedListPanel.GetCheckedItemIds();
        // Each product's Description becomes the item text and its ProductId becomes the item id.
        sqlproduct = context.global.GetMembershipProducts(null, true);
        CheckedListPanel.ClearFull();
        CheckedListPanel.AddFull("<not assigned>", 0, false);
        CheckedListPanel.LoadSqlTable(sqlproduct, sqlproduct.Description, sqlproduct.ProductId, false);
        CheckedListPanel.CheckIds(arrChecked);
        if (CheckedListPanel.compactcheckedlistpanelfilter != null)
            if (CheckedListPanel.compactcheckedlistpanelfilter.IsFilterActive())
                CheckedListPanel.compactcheckedlistpanelfilter.ApplyFilter();
        ExtCore_Util.DisplayResult(context, "The membership product list has been rebuilt.");
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        // Writes the same console trace each time a panel is built.
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
        var dlg = new TrlDesk_CheckedListPanel_MembershipProduct(context);
        dlg.Prepare();
        if (EventHandler_Refresh != null) dlg.RegisterRefresh(EventHandler_Refresh);
        return dlg;
    }
}
