/*
 * Offers log types as a checked list. GetCheckedListPanel builds a
 * TrlDesk_CheckedListPanel_LogType, prepares it and returns it without passing on a refresh
 * handler.
 */
#region

using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet;

public class TrlDesk_Compact_CheckedList_LogType : ExtDesk_Compact_CheckedList
{
    /// <summary>
    /// Exposes the base context as TrlCore_Context so the log-type panel can be built with it.
    /// </summary>
    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_Compact_CheckedList_LogType(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner, null)
    {
        WindowId = 51580;
        WindowPreferenceVersion = 1;
        Text = "Select Log Types";
    }

    public override void ActionRefresh()
    {
    }

    public override ExtDesk_CheckedListPanel GetCheckedListPanel()
    {
        var dlg = new TrlDesk_CheckedListPanel_LogType(context);
        dlg.Prepare();
        return dlg;
    }
}
