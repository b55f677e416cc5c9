/*
 * Shows funds as a checked list. ActionRefresh confirms with the user, keeps the checked ids and
 * reloads funds from the database. It then rebuilds the list behind a "<not assigned>" entry of id
 * 0, re-checks the kept ids and reapplies an active filter. GetCheckedListPanel prepares the fund
 * panel and passes it the refresh handler if set.
 */
#region

using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_Fund : ExtDesk_Compact_CheckedList
{
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_Fund(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 51579;
        WindowPreferenceVersion = 1;
        Text = "Select Funds";
    }

    public override void ActionRefresh()
    {
        TrlCore_SqlTable_Fund sqlfund;
        ExtCore_ArrayList arrChecked;
        var zAnswer = ExtDesk_MessageBox.VerifyIntent(this,
            "The fund list will be rebuilt by loading fresh data directly from the database.  Do you wish to proceed?");
        if (zAnswer != DialogResult.OK) return;
        arrChecked = CheckedListPanel.GetCheckedItemIds();
        // The return value is not used; the rebuilt list reads the shared context.global.sqlfund
        // after the reload.
        context.global.GetFunds(true);
        sqlfund = context.global.sqlfund;
        CheckedListPanel.ClearFull();
        CheckedListPanel.AddFull("<not assigned>", 0, false);
        CheckedListPanel.LoadSqlTable(sqlfund, sqlfund.FundName, sqlfund.FundId, false);
        // Ids checked before the refresh are checked again by id after the reload.
        CheckedListPanel.CheckIds(arrChecked);
        if (CheckedListPanel.compactcheckedlistpanelfilter != null)
            if (CheckedListPanel.compactcheckedlistpanelfilter.IsFilterActive())
                CheckedListPanel.compactcheckedlistpanelfilter.ApplyFilter();
        ExtCore_Util.DisplayResult(context, "The fund list has been rebuilt.");
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        var dlg = new TrlDesk_CheckedListPanel_Fund(context);
        dlg.Prepare();
        if (EventHandler_Refresh != null) dlg.RegisterRefresh(EventHandler_Refresh);
        return dlg;
    }
}
