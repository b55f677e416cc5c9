/*
 * Shows a panel listing the voter elections from a source database as checkboxes, so the user can
 * pick which ones to import. The constructor points a voter-election table at the given source
 * database. PrepareControls builds the group panel, a count label and the checked list, then loads
 * every election newest first as an unchecked item. Each check change rewrites the label with the
 * checked count. Validation always returns OK, and the choices stay in the public list box.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_ImportVoterElection : TrlDesk_Panel_Info
  {
    public ExtDesk_CheckedListBox ctlElectionListBox;

    ExtDesk_Label ctlStatues;

    public TrlCore_SqlTable_VoterElection sqlvoterelection;

    public TrlDesk_Compact_ImportVoterElection(TrlCore_Context context, Control controlOwner, TrlCore_SqlDatabase sqldatabasetrlSource) : base(context, controlOwner)
    {
      // The table must exist before its sqldatabase is replaced with the source database passed
      // in, so that the later SqlLoad reads from that source.
      sqlvoterelection = new TrlCore_SqlTable_VoterElection(context, true);
      WindowId = 51720;
      WindowPreferenceVersion = 1;
      SupportsResizing = true;
      sqlvoterelection.sqldatabase = sqldatabasetrlSource;
    }

    public void OnElectionChecked(Object sender, ItemCheckEventArgs itemcheckeventargs)
    {
      // The count is re-read from the list box on every check event, so the label always shows the
      // current total.
      ctlStatues.Text = ctlElectionListBox.GetCheckedItemCount().ToString() + " Election's selected.";
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "Choose Elections to Import";

      // Show list box
      layout.OpenColumn();
      ExtDesk_GroupPanel extdesk_grouppanel;
      extdesk_grouppanel = layout.OpenGroupPanel("Elections",
        ExtDesk_Icon.user_properties24, 400, 260);
      extdesk_grouppanel.HeaderOnly = true;
      layout.CreateLabel("Please select elections for import.", 275, true);
      layout.y += 5;
      ctlStatues = layout.CreateLabel("0 Election's selected.", 275, true);
      layout.y += 3;
      ctlElectionListBox = layout.CreateCheckedListBox(300, 240);
      ctlElectionListBox.HorizontalScrollbar = true;
      ctlElectionListBox.AnchorAllSides();
      PrepareControls_GetElections();
      // The check handler is registered only after PrepareControls_GetElections has filled the
      // list.
      ctlElectionListBox.RegisterItemCheckUser_After(OnElectionChecked);
      layout.CloseGroupPanel();
      extdesk_grouppanel.AnchorAllSides();
      layout.CloseColumn();
    }
    public void PrepareControls_GetElections()
    {
      // Sorting on the date column descending puts the newest elections first; a table with no
      // rows gives an empty list.
      sqlvoterelection.strOrder = sqlvoterelection.ElectionDate.SqlColName + " DESC ";
      sqlvoterelection.SqlLoad();
      for (int i = 0; i < sqlvoterelection.dtable.Rows.Count; i++)
      {
        sqlvoterelection.GetData(i);
        // Each item shows as "Name (ID: n)", keeps the election id and date as its data, and
        // starts unchecked.
        ctlElectionListBox.AddFull(sqlvoterelection.ElectionName.Text + " (ID: " +
          sqlvoterelection.VoterElectionId.Data.ToString() + ")", sqlvoterelection.VoterElectionId.Data, sqlvoterelection.ElectionDate.Data, false);
      }
      ctlElectionListBox.ShowAll();
      ctlElectionListBox.Initializing = false;
    }
    protected override DialogResult Validate(Object sender, EventArgs evArgs)
    {
      return DialogResult.OK;
    }

    public override void VerifyParameters()
    {
      return;
    }

  }
}
