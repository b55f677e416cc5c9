/*
 * Progress form that runs a caller-supplied async save once and then closes with OK. On first
 * activation it starts a 10 ms timer. The first tick stops and disposes the timer, sets DataRead,
 * awaits SaveData, reports any exception and returns to the parent form in every case.
 * EventHandler_Save, and ProgressLabelText if wanted, must be assigned before the controls are
 * prepared.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_Compact_SaveDataAsync : ExtDesk_Panel_Form
{
  private ExtDesk_Label ctlProgressLabel;

  public ExtCore_Delegate_NoParmsAsync EventHandler_Save;
  public string ProgressLabelText = "Saving data...";
  private bool DataRead = false;
  private ExtDesk_Forms_Timer TimerRefresh;

  public ExtDesk_Compact_SaveDataAsync(ExtCore_Context context, Control controlOwner)
    : base(context, controlOwner)
  {
    WindowId = 51951;
    WindowPreferenceVersion = 1;
  }

  // Starts a short timer that performs the save once the form is first activated.
  public override void OnFirstActivated()
  {
    if (DataRead == false)
    {
      TimerRefresh = new ExtDesk_Forms_Timer(context);
      TimerRefresh.RegisterTick(OnTimerElapsed);
      TimerRefresh.Interval = 10;
      TimerRefresh.Start();
    }
  }

  private async void OnTimerElapsed(object sender, EventArgs eventargs)
  {
    if (DataRead) // ensure data read only ONE time
    {
      return;
    }

    TimerRefresh.Stop();
    TimerRefresh.Dispose();
    TimerRefresh = null;

    // DataRead is set before the await, so a tick or activation that arrives during the save does
    // nothing.
    DataRead = true;

    // Pending messages are processed first so the progress form can paint before the save starts.
    ExtCore_Application.DoEvents(context);

    try
    {
      await SaveData();
    }
    catch (Exception exception)
    {
      // During an unrecoverable disconnect the error is not reported, but finally still returns OK
      // to the parent.
      if (context.global.ShutdownRequested_UnableToReconnect)
      {
        // Exit immediately
        return;
      }
      ExtCore_Util.ProcessException_Core(context, exception);
    }
    finally
    {
      ReturnToParentForm(DialogResult.OK);
    }
  }

  protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    // Execute OnActivated event once, when PanelMain is launched (before being displayed)
    PanelMain.RegisterLoadBeforePaint(OnActivated_User);

    // Create the form layout area
    layout.OpenSection();
    layout.OpenGroup("Progress");

    // Create fields
    layout.NewLine();
    ctlProgressLabel = layout.CreateLabel(ProgressLabelText, 200);
    layout.NewLine(); layout.y -= 4;
    layout.CloseGroup();
    layout.CloseSection();

    return 0;
  }

  public async Task<int> SaveData()
  {
    // A null EventHandler_Save throws when invoked, and the catch in OnTimerElapsed reports it.
    await EventHandler_Save();
    return 0;
  }
}
