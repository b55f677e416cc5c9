using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;
/// <summary>
/// Progress window that, on its first activation, waits briefly, activates the owning container,
/// and then closes itself.
/// </summary>
public class ExtDesk_Compact_Activate : ExtDesk_Panel_Form
{
  public ExtDesk_Forms_Timer FormsTimer = null;
  public ExtDesk_Panel_Form PanelForm = null;
  private bool Initialized = false;
  private ExtDesk_Label ctlProgressLabel;
  public string FormTitle;
  public string InitialProgressMessage;
  public ExtDesk_Compact_Activate(
      ExtCore_Context context, ExtDesk_Panel_Form panelformOwner, string strTitle, string strMessage) :
    base(context, panelformOwner)
  {
    WindowId = 51893;
    WindowPreferenceVersion = 1;
    // A null title or message is replaced with a default text; an empty string is kept as given.
    if (strTitle == null)
    {
      strTitle = "Progress";
    }
    if (strMessage == null)
    {
      strMessage = "Waiting for data from SQL Server...";
    }
    FormTitle = strTitle;
    InitialProgressMessage = strMessage;
    ShowControlPanel = false;
  }

  public void Launch()
  {
    // The finally block closes this window with OK even when activation throws.
    try
    {
      PanelForm.formContainer.Activate();
    }
    finally
    {
      ReturnToParentForm(DialogResult.OK);
    }
  }

  private void LaunchThread(object sender, EventArgs eventargs)
  {
    FormsTimer.Stop();
    FormsTimer = null;

    try
    {
      PanelForm.Activate();
    }
    catch (Exception exception)
    {
      // During a shutdown after a failed reconnect, the exception is rethrown instead of being
      // reported.
      if (context.global.ShutdownRequested_UnableToReconnect)
      {
        // Exit immediately
        throw;
      }
      ExtCore_Util.ProcessException_Core(context, exception);
    }
    finally
    {
      ReturnToParentForm(DialogResult.OK);
    }
  }

  // Handles activated event.
  protected void OnActivated(object sender, EventArgs eventargs)
  {
    // Re-entrancy guard: the 1.5 s wait pumps events, which could raise Activated again while this
    // handler is still running.
    if (ProcessingActivated)
    {
      return;
    }
    try
    {
      ProcessingActivated = true;

      /* The Activated event gets fired EVERY time control is brought front.
         Therefore, need to perform setup operations only ONE time.
         The following set of instructions ensures that.
      */
      if (Initialized == false)
      {
        Initialized = true; // ensures proper operation
        ExtCore_Thread.SleepWhileProcessingEvents(context, 1500); // to allow main window to come up properly
        Launch();
        return;
      }
    }
    catch (Exception exception)
    {
      if (context.global.ShutdownRequested_UnableToReconnect)
      {
        // Exit immediately
        context.global.ShutDown();
        return;
      }

      ExtCore_Util.ProcessException_Core(context, exception);
    }
    finally
    {
      ProcessingActivated = false;
    }
  }

  // Prepares controls for display.
  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    RegisterActivated(OnActivated);

    // Initialize library
    context.global.Initialize();

    // Assign to panel
    this.Text = FormTitle;

    // Create pertinent group
    layout.OpenSection();
    layout.OpenGroup("Progress");

    // Create fields
    layout.NewLine();
    ctlProgressLabel = layout.CreateLabel(InitialProgressMessage, 250);
    layout.NewLine(); layout.y -= 4;
    layout.CloseGroup();
    layout.CloseSection();
  }
}
