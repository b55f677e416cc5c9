/*
 * Shows events as a checked list. ActionRefresh asks for confirmation, saves the checked ids and
 * reloads events from the database. It then rebuilds the list with a "<not assigned>" entry of id
 * 0 first, restores the checks and reapplies an active filter. GetCheckedListPanel prepares the
 * event panel and passes it the refresh handler when one is set.
 */
#region

using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_Event : ExtDesk_Compact_CheckedList
{
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_Event(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 51578;
        WindowPreferenceVersion = 1;
        Text = "Select Events";
    }

    public override void ActionRefresh()
    {
        TrlCore_SqlTable_Event sqlevent;
        ExtCore_ArrayList arrChecked;
        var zAnswer = ExtDesk_MessageBox.VerifyIntent(this,
            "The event list will be rebuilt by loading fresh data directly from the database.  Do you wish to proceed?");
        if (zAnswer != DialogResult.OK) return;
        // Saved before ClearFull so the same ids can be checked again after the reload.
        arrChecked = CheckedListPanel.GetCheckedItemIds();
        sqlevent = context.global.GetEvents(true);
        CheckedListPanel.ClearFull();
        CheckedListPanel.AddFull("<not assigned>", 0, false);
        // Unlike the election, fund and product lists, the event loader is also given each row's
        // Hide column.
        CheckedListPanel.LoadSqlTable(sqlevent, sqlevent.EventName, sqlevent.EventId, sqlevent.Hide, false, false);
        CheckedListPanel.CheckIds(arrChecked);
        if (CheckedListPanel.compactcheckedlistpanelfilter != null)
            if (CheckedListPanel.compactcheckedlistpanelfilter.IsFilterActive())
                CheckedListPanel.compactcheckedlistpanelfilter.ApplyFilter();
        ExtCore_Util.DisplayResult(context, "The event list has been rebuilt.");
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        var dlg = new TrlDesk_CheckedListPanel_Event(context);
        dlg.Prepare();
        if (EventHandler_Refresh != null) dlg.RegisterRefresh(EventHandler_Refresh);
        return dlg;
    }
}
