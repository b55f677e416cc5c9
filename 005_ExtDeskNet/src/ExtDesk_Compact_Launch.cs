/*
 * Shows a small progress form that, the first time it is activated, launches the panel form held
 * in PanelForm as an MDI form and then returns to its parent with OK. The constructor fills in a
 * default title and message. PrepareControls hooks OnActivated and lays out one label showing the
 * message. OnActivated uses two guards: a re-entry flag, and RecordLoaded, which makes the launch
 * run only once. If the launch finishes quickly, OnActivated pads the time so the form stays up
 * for about 300 ms. LaunchThread is a timer-driven variant that also calls Prepare on PanelForm
 * before launching it.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_Launch:ExtDesk_Panel_Form
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtDesk_Forms_Timer FormsTimer = null;
    /// <summary>
    /// Must be assigned before the form is activated, because both Launch and LaunchThread
    /// dereference it.
    /// </summary>
    public ExtDesk_Panel_Form PanelForm = null;

    /// <summary>
    /// Set before Launch is called, so a later activation never launches again, even if the first
    /// launch throws.
    /// </summary>
    bool RecordLoaded = false;
    ExtDesk_Label ctlProgressLabel = null;

    public string FormTitle;
    public string InitialProgressMessage;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_Launch(ExtCore.ExtCore_Context context, ExtDesk_Panel_Form panelformOwner, string strTitle, string strMessage):
      base(context, panelformOwner)
    {
      WindowId = 51926;
      WindowPreferenceVersion = 1;

      // A null title falls back to "Progress" and a null message falls back to a fixed wait text;
      // empty strings are kept as given.
      if (strTitle == null)
        strTitle = "Progress";

      if (strMessage == null)
        strMessage = "Waiting for data from SQL Server...";

      FormTitle = strTitle;
      InitialProgressMessage = strMessage;

      ShowControlPanel = false;
    }

    /*********************************************************************************/
    // Operations

    public void Launch()
    {
      // The finally block returns to the parent with OK even when LaunchAsMDIForm throws; the
      // exception still reaches the catch in OnActivated.
      try
      {
        PanelForm.LaunchAsMDIForm(null);
      }
      finally
      {
        ReturnToParentForm(DialogResult.OK);
      }
    }

    void LaunchThread(object sender, System.EventArgs eventargs)
    {
      // Stops the timer and drops the reference so the tick does not fire again; FormsTimer must
      // be non-null on entry.
      FormsTimer.Stop();
      FormsTimer = null;

      try
      {
      PanelForm.Prepare();
      PanelForm.LaunchAsMDIForm(null);
      }
      catch(Exception e)
      {
        // During a shutdown that cannot reconnect, the exception is rethrown rather than reported.
        if (context.global.ShutdownRequested_UnableToReconnect == true)
          throw;

        ExtCore.ExtCore_Util.ProcessException_Core(context, e);
      }
      finally
      {
        ReturnToParentForm(DialogResult.OK);
      }

      return;
    }

    protected void OnActivated(object sender, System.EventArgs eventargs)
    {
      // Re-entry guard: an activation raised while this handler is still running returns at once,
      // and the finally block clears the flag.
      if (ProcessingActivated == true)
      return;

      try
      {
        ProcessingActivated = true;

        if (RecordLoaded == false)
        {
          DateTime dtStart = DateTime.Now;

          RecordLoaded = true;

          Launch();

          DateTime dtFinish = DateTime.Now;

          TimeSpan ts = dtFinish.Subtract(dtStart);

          // Example: if Launch takes 120 ms, the code sleeps for the remaining 180 ms while
          // processing events; a launch of 300 ms or more adds no wait.
          const int c_CYCLE_TIME_MS = 300;

          if (ts.TotalMilliseconds < c_CYCLE_TIME_MS)
            ExtCore.ExtCore_Thread.SleepWhileProcessingEvents(context, c_CYCLE_TIME_MS - (int)ts.TotalMilliseconds);
        }

        return;
      }
      catch(Exception e)
      {
        // An exception during a no-reconnect shutdown triggers ShutDown; any other exception is
        // reported and swallowed.
        if (context.global.ShutdownRequested_UnableToReconnect == true)
          context.global.ShutDown();
        else
          ExtCore.ExtCore_Util.ProcessException_Core(context, e);

        return;
      }
      finally
      {
        ProcessingActivated = false;
      }
    }

    /*********************************************************************************/
    // Generated code

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      // Hooking activation here is what makes OnActivated drive the launch once the form appears.
      RegisterActivated(new System.EventHandler(OnActivated));

      context.global.Initialize();

      // Form attributes.

      Text = FormTitle;

      layout.OpenSection(); // -> Section

      // Lines.

      layout.OpenGroup("Progress"); // -> Progress

      layout.NewLine(); // -> Progress

      ctlProgressLabel = layout.CreateLabel(InitialProgressMessage, 200); ;

      layout.NewLine(); // -> Progress

      // Pulls the layout cursor back 4 units after the last NewLine before the group is closed.
      layout.y -= 4;

      layout.CloseGroup(); // -> Progress

      layout.CloseSection(); // -> Section
    }

    /*********************************************************************************/
  }
}
