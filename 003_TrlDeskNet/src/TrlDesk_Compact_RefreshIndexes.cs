/*
 * Applies the chosen index operations to every included database: deleting all or extra indexes,
 * creating missing ones, and reorganizing or rebuilding. ActionProcess disables the Process button
 * and the option group and sets SettingConstraints. While that flag is set, ActionCancel only
 * raises FlgCancel, which the loop checks at the top of each row. A finally block restores the
 * button, the Cancel button's lock setting and the flag. The four checkbox handlers keep two pairs
 * of options mutually exclusive, Delete all versus Delete extra and Rebuild versus Reorganize.
 * They clear the other box with AssignWithoutFiringEvents so that clearing does not start the
 * partner handler.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Threading.Tasks;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RefreshIndexes : TrlDesk_Panel_Process
    {
    /// <summary>
    /// The loop reads this private cancel flag instead of the base CancelFlag, and each run resets
    /// it to false before the first row.
    /// </summary>
    public bool FlgCancel = false;
    /// <summary>
    /// True only while ActionProcess is running, and it decides which cancel path ActionCancel
    /// takes.
    /// </summary>
    public bool SettingConstraints = false;

    public ExtDesk_CheckBox ctlDeleteAll;
    public ExtDesk_CheckBox ctlDeleteExtra;
    public ExtDesk_CheckBox ctlCreateMissing;
    public ExtDesk_CheckBox ctlRebuild;
    public ExtDesk_CheckBox ctlReorganize;
    public ExtDesk_GroupBox groupbox;
    public ExtDesk_RichTextBox ctlMessage;
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    //-------
    //-------
    public TrlDesk_Compact_RefreshIndexes(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51942;
      WindowPreferenceVersion = 2;
      }

    //-------
    //-------
    public override async Task<int> ActionCancel()
      {
      // During a run, cancel only sets the flag, so the database currently being processed
      // completes before the loop returns; outside a run the standard cancel is used.
      if (SettingConstraints)
        {
        FlgCancel = true;
        return 0;
        }
        
      StandardCancel();
      return 0;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      // Turned off for the run. The finally block sets it back to true, re-enables Process and
      // clears SettingConstraints, even when the loop returns early on cancel.
      Button_Cancel.Extension.PerformLockProcessing = false;
      Button_Process.Enabled = false;
      SettingConstraints = true;
      groupbox.Enabled = false;

      int n = 0;

      try
        {
        ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);
        // Reset here so a cancel left over from an earlier run does not end this one on its first
        // row.
        FlgCancel = false;
        for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
          {
          sqlmetadatabase.GetData(i);
          ControlSet_Overall.Step();
          if (FlgCancel)
            {
            ExtCore_Util.DisplayWarning(context,this,"Operation cancelled -- indexes processed for " + n + " databases before cancellation.");
            return DialogResult.Cancel;
            }

          if (!sqlmetadatabase.Include.Data)
            continue;

          if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
            continue;

          // Rows with an empty Level are skipped.
          if (sqlmetadatabase.Level.Text == "")
            continue;

          // Unlike the C# and SQL procedure panels, the lookup here uses the database name only,
          // without location.
          ExtCore_SqlDatabase sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);

          int nn = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
          if (nn != 0)
            continue;

          ControlSet_Overall.SetText("Processing indexes for database \"" + sqlmetadatabase.DatabaseName.Text + "\"");

          // The argument order is delete all, delete extra, create missing, reorganize, rebuild;
          // note that reorganize comes before rebuild.
          sqldatabase.RefreshIndexes(ControlSet_Phase,ctlDeleteAll.Checked,ctlDeleteExtra.Checked,ctlCreateMissing.Checked,ctlReorganize.Checked,ctlRebuild.Checked);
          n++;
          }
        }
      finally
        {
        Button_Cancel.Extension.PerformLockProcessing = true;
        Button_Process.Enabled = true;
        SettingConstraints = false;
        }
        
      ExtCore_Util.DisplayResult(context,this,"Operation complete -- index operations completed for " + n + " database(s).");
      return DialogResult.OK;
      }

    //-------
    //-------
    public void OnCheckedChanged_DeleteAll(object sender,EventArgs args)
      {
      // Example: checking Delete all while Delete extra is on clears Delete extra. Unchecking
      // Delete all changes nothing, so both boxes can end up off.
      if (ctlDeleteAll.Checked)
        ctlDeleteExtra.AssignWithoutFiringEvents(false);
      }

    //-------
    //-------
    public void OnCheckedChanged_DeleteExtra(object sender,EventArgs args)
      {
      if (ctlDeleteExtra.Checked)
        ctlDeleteAll.AssignWithoutFiringEvents(false);
      }

    //-------
    //-------
    public void OnCheckedChanged_Rebuild(object sender,EventArgs args)
      {
      // Checking Rebuild clears Reorganize; unchecking leaves the other box as it is.
      if (ctlRebuild.Checked)
        ctlReorganize.AssignWithoutFiringEvents(false);
      }

    //-------
    //-------
    public void OnCheckedChanged_Reorganize(object sender,EventArgs args)
      {
      if (ctlReorganize.Checked)
        ctlRebuild.AssignWithoutFiringEvents(false);
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      Text = "Refresh Indexes";

      layout.OpenSection();
      layout.OpenColumn();
      // The five checkboxes sit in this group so that ActionProcess can disable them all with one
      // assignment.
      groupbox = layout.OpenGroup();
      ctlDeleteAll = layout.CreateCheckBox("Delete all indexes",340);
      ctlDeleteExtra = layout.CreateCheckBox("Delete extra indexes",340);
      ctlCreateMissing = layout.CreateCheckBox("Create missing indexes",340);
      ctlReorganize = layout.CreateCheckBox("Reorganize indexes",340);
      ctlRebuild = layout.CreateCheckBox("Rebuild indexes",340);
      layout.NewLine();
      layout.CloseGroup();
      ctlMessage = layout.CreateRichTextBox(340,150,true);
      ctlMessage.Text = "Selected operations will apply against all included databases." + "\n\n" + 
          "Rebuilding indexes will result in fully optimized indexes, but has the disadvantage that the database will be generally unusable during the process.  " + 
          "Reorganizing indexes will result in reasonable if imperfect optimization, but has the advantage that the database will be generally available during the process.  " +
          "Both time of day and size of database should be considered when deciding whether to reorganize or rebuild indexes.";
      layout.CloseColumn();
      layout.CloseSection();

      ctlMessage.SetReadOnly(true);
      // The defaults are set before the handlers are registered below, so no handler runs for
      // them; Delete all starts off, which keeps the pair consistent.
      ctlDeleteExtra.Checked = true;
      ctlCreateMissing.Checked = true;

      ctlDeleteAll.RegisterCheckedChanged(OnCheckedChanged_DeleteAll);
      ctlDeleteExtra.RegisterCheckedChanged(OnCheckedChanged_DeleteExtra);

      ctlReorganize.RegisterCheckedChanged(OnCheckedChanged_Reorganize);
      ctlRebuild.RegisterCheckedChanged(OnCheckedChanged_Rebuild);

      IncludePhaseProgressBar = true;
      IncludeProgressBar = true;
      }
    }
  }
