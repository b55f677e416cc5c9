/*
 * Offers project categories as a checked list. GetCheckedListPanel builds a
 * TrlDesk_CheckedListPanel_ProjectCategory, prepares it and returns it, without passing a refresh
 * handler.
 */
#region

using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_ProjectCategory : ExtDesk_Compact_CheckedList
{
    /// <summary>
    /// Exposes the base context as TrlCore_Context so the category panel can be built with it.
    /// </summary>
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_ProjectCategory(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 51580;
        WindowPreferenceVersion = 1;
        Text = "Select Project Categories";
    }

    public override void ActionRefresh()
    {
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        var dlg = new TrlDesk_CheckedListPanel_ProjectCategory(context);
        dlg.Prepare();
        return dlg;
    }
}
