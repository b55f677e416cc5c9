/*
 * Separator control that adds nothing to its base user control here. Its Dispose simply returns
 * when the control has already been disposed.
 */
#region Using Directives


using ExtCore;

#endregion

namespace ExtDeskNet;

public class ExtDesk_HorizontalSeparator : ExtDesk_UserControl
{
    public ExtDesk_HorizontalSeparator(ExtCore_Context context) : base(context)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (IsDisposed == true)
        {
            return;
        }
        base.Dispose(disposing);        
    }
}
