/*
 * Offers projects as a checked list. GetCheckedListPanel creates a
 * TrlDesk_CheckedListPanel_Project, prepares it and returns it, and no refresh handler is passed
 * on.
 */
#region

using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_Project : ExtDesk_Compact_CheckedList
{
    /// <summary>
    /// Exposes the base context as TrlCore_Context so the project panel can be built with it.
    /// </summary>
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_Project(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 51580;
        WindowPreferenceVersion = 1;
        Text = "Select Projects";
    }

    public override void ActionRefresh()
    {
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        var dlg = new TrlDesk_CheckedListPanel_Project(context);
        dlg.Prepare();
        return dlg;
    }
}
