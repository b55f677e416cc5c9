/*
 * Lays out a restore panel with text boxes for a backup source directory and a time stamp. Its
 * ActionProcess walks the meta-database rows with overall progress, pumping messages on each row.
 * It counts every included row whose Level is non-empty and reports that count at the end.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RestoreOnTBServer1 : TrlDesk_Panel_Process
    {
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    public ExtDesk_TextBox ctlSource;
    public ExtDesk_TextBox ctlTimeStamp;
    //-------
    //-------
    public TrlDesk_Compact_RestoreOnTBServer1(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51949;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    public override async System.Threading.Tasks.Task<int> ActionCancel()
      {
      // Cancel always uses the standard path; there is no separate in-progress flag as in the
      // index panel.
      StandardCancel();
      return 0;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      int n = 0;
      // The bar is driven directly and steps on every row, skipped or not.
      ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;
      for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
        {
        sqlmetadatabase.GetData(i);
        ProgressBar_Overall.PerformStep();
        ExtCore_Application.DoEvents(context);
        // Checked at the top of each row after DoEvents, so a Cancel click takes effect before
        // that row is counted.
        if (CancelFlag)
          {
          ExtCore_Util.DisplayWarning(context,this,"Operation cancelled -- SQL procedures refreshed for " + n + " databases before cancellation.");
          return DialogResult.Cancel;
          }

        // Only the Include flag and an empty Level filter rows here; there is no backup-function
        // type check and no verification-table check.
        if (!sqlmetadatabase.Include.Data)
          continue;

        if (sqlmetadatabase.Level.Text == "")
          continue;

        Label_Overall.Text = "Refreshing SQL procedures for \"" + sqlmetadatabase.DatabaseName.Text + "\"";
        ExtCore_Application.DoEvents(context);

        // n grows for every row that passes both filters.
        n++;
        }
        
      ExtCore_Util.DisplayResult(context,this,"Operation complete -- SQL procedures refreshed for " + n + " databases.");
      return DialogResult.OK;
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      ExtCore_SqlTable_Registry registry = new ExtCore_SqlTable_Registry(context,true);

      Text = "Restore Databases on TBServer1";
      layout.OpenSection();
      layout.OpenColumn(10);
      ctlSource = layout.CreateTextBox("Backup File Source Directory",250,255);
      ctlTimeStamp = layout.CreateTextBox("Time Stamp",250,255);
      layout.CloseColumn();
      layout.CloseSection();

      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      }
    }
  }
