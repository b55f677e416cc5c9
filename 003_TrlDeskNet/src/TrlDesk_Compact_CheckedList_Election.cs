/*
 * Shows elections as a checked list, titled with the configured election label.
 * GetCheckedListPanel builds and prepares the election panel and hands it the refresh handler when
 * one is set. After the user confirms, ActionRefresh reloads elections from the database and
 * rebuilds the list, keeping the user's checks and any active filter.
 */
#region

using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_Election : ExtDesk_Compact_CheckedList
{
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_Election(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 51577;
        WindowPreferenceVersion = 1;
        // The title follows the configured label, so "Election" gives "Select Elections".
        Text = "Select " + context.global.GetElectionLabel() + "s";
    }

    public override void ActionRefresh()
    {
        TrlCore_SqlTable_Election sqlelection;
        ExtCore_ArrayList arrChecked;
        DialogResult zAnswer;
        var zLabel = context.global.GetElectionLabel();
        zLabel = zLabel.ToLower();
        zAnswer =
            ExtDesk_MessageBox.VerifyIntent(this, "The " + zLabel +
                                                  " list will be rebuilt by loading fresh data directly from the database.  Do you wish to proceed?");
        if (zAnswer != DialogResult.OK) return;
        // Checked ids are captured before ClearFull and reapplied after loading. A "<not
        // assigned>" entry with id 0 is placed first.
        arrChecked = CheckedListPanel.GetCheckedItemIds();
        sqlelection = context.global.GetElections(true);
        CheckedListPanel.ClearFull();
        CheckedListPanel.AddFull("<not assigned>", 0, false);
        CheckedListPanel.LoadSqlTable(sqlelection, sqlelection.ElectionName, sqlelection.ElectionId, false);
        CheckedListPanel.CheckIds(arrChecked);
        // The rebuilt list holds every loaded row, so an active filter has to be applied again.
        if (CheckedListPanel.compactcheckedlistpanelfilter != null)
            if (CheckedListPanel.compactcheckedlistpanelfilter.IsFilterActive())
                CheckedListPanel.compactcheckedlistpanelfilter.ApplyFilter();
        ExtCore_Util.DisplayResult(context, "The " + zLabel + " list has been rebuilt.");
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        var dlg = new TrlDesk_CheckedListPanel_Election(context);
        dlg.Prepare();
        if (EventHandler_Refresh != null) dlg.RegisterRefresh(EventHandler_Refresh);
        return dlg;
    }
}
