/*
 * Edits the earmark details of one contribution: whether the money passes through to a candidate
 * or is deposited in the committee's account, and which candidate it targets. The constructor
 * gives a contribution table to the base card as its sqltable. PrepareControls builds the group,
 * fills the candidate list, shows the stored values and then hooks the change handlers.
 * ActionApply copies the radio state and the chosen candidate back into the table before
 * StandardApply runs, and the fields stay read-only when the context does not allow contribution
 * updates.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Card_CtrEarmark : TrlDesk_Panel_Card
  {/*Declarations*/
      /// <summary>
      /// Each item pairs a candidate's display name with its CandidateXId, so a selected index maps
      /// back to an id through FindIndex_Id.
      /// </summary>
      private ExtDesk_ComboBox ctlcandidate;
      private ExtDesk_RadioButton RadioButtonPassThroughEarmark;
      private ExtDesk_RadioButton RadioButtonTreasuryEarmark;

      private TrlCore_SqlTable_Contribution sqlcontribution;
      private ExtDesk_GroupBox ctlGb1;
      
      public TrlDesk_Card_CtrEarmark(
      TrlCore_Context context, object objCreator)
      : base(context, objCreator)
    {
        sqlcontribution            = new TrlCore_SqlTable_Contribution(context,true);

        // The sibling panels in this document use the nearby ids 51607 and 51608.
        WindowId = 51609;
        WindowPreferenceVersion = 1;

        // StandardApply in ActionApply works on this table, so the earmark fields must be written
        // into it first.
        sqltable = sqlcontribution;
        ShowSaveAndCloseButton = true;
        ShowSaveButton = false;

    }

      public override void ActionApply()
      {
        // The flag is true only when the pass-through button is checked, so a cleared card with
        // neither button checked is saved the same as a treasury earmark.
        if(RadioButtonPassThroughEarmark.Checked) 
          sqlcontribution.EarmarkGoingOutPassThroughFlag.Data = Convert.ToBoolean(1);
        else
          sqlcontribution.EarmarkGoingOutPassThroughFlag.Data = Convert.ToBoolean(0);
        // An empty SelectedText leaves the stored CandidateXId as it was instead of writing an id
        // for index -1.
        if(ctlcandidate.SelectedText != "")
          sqlcontribution.CandidateXId.Data = ctlcandidate.FindIndex_Id(ctlcandidate.SelectedIndex);
        StandardApply();
      }
      private void OnCheckedChanged_PassThroughEarmark
        ( object sender,
          EventArgs args )
      {
        // The handler only marks the card as changed; values reach the table in ActionApply.
        IndicateUpdateOccurred();
      }
      private void OnCheckedChanged_TreasuryEarmark
        ( object sender,
          EventArgs args )
      {
        IndicateUpdateOccurred();
      }
      public void OnClickClear
      ( object sender,
        EventArgs evArgs )
      {
        // After this, ActionApply stores false for the pass-through flag and keeps the old
        // candidate id, because nothing is selected.
        RadioButtonPassThroughEarmark.Checked = false;
        RadioButtonTreasuryEarmark.Checked = false;
        ctlcandidate.SelectedIndex = -1;
      }

    protected override void PrepareControls
      ( ExtDesk_Panel panel,
      ExtDesk_Layout layout )
    {/*PrepareControls*/
      Text                   = "Earmark";
        // The extra y steps allow for the taller radio buttons: the first grows by 20 pixels and
        // gets 25 of spacing, the second grows by 10 and gets 20.
        ctlGb1                   = layout.OpenGroup("Earmark Type");
        layout.y+=1;
        RadioButtonPassThroughEarmark   = layout.CreateRadioButton("Earmarked contribution that will not be deposited in Committee's account",300,true);
          RadioButtonPassThroughEarmark.Height+=20;
          layout.y+=25;
        RadioButtonTreasuryEarmark= layout.CreateRadioButton("Earmarked contribution that will be deposited in Committee's account",300,true);
          RadioButtonTreasuryEarmark.Height+=10;
          layout.y+=20;
        ctlcandidate             = layout.CreateComboBox("Target Candidate",175,175,sqlcontribution.CandidateXId);
        // The list must be filled before SetIndex_Id can find the stored id among its items.
        PrepareControls_Candidates();
        // An id of zero or less counts as no candidate and leaves the combo unselected.
        if(sqlcontribution.CandidateXId.Data > 0)
          ctlcandidate.SetIndex_Id(sqlcontribution.CandidateXId.Data);
        layout.CloseGroup();
        // The initial state is set before the handlers are registered, so loading the card does
        // not count as a user change.
        if(sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
          RadioButtonPassThroughEarmark.Checked = true;
        else
          RadioButtonTreasuryEarmark.Checked = true;
        RadioButtonPassThroughEarmark.RegisterCheckedChanged(new EventHandler(this.OnCheckedChanged_PassThroughEarmark));
        RadioButtonTreasuryEarmark.RegisterCheckedChanged(new EventHandler(this.OnCheckedChanged_TreasuryEarmark));


        if (!context.global.AllowUpdate_Contribution)
        {
          // if not update, then disable editing operations
          DisableEditOperations();
        }
       
    }

    /// <summary>
    /// Loads every candidate, sorted by last, first and middle name with the id as the final
    /// tie-breaker, and adds one combo item per row. ctlcandidate must already exist.
    /// </summary>
    public void PrepareControls_Candidates()
    {
      int i;
      TrlCore_SqlTable_Candidate sqlcandidate = new TrlCore_SqlTable_Candidate(context,true);
      sqlcandidate.SetOrder(sqlcandidate.LastName,sqlcandidate.FirstName,sqlcandidate.MiddleName,sqlcandidate.CandidateXId);
      sqlcandidate.SqlLoad();
      for(i = 0 ; i < sqlcandidate.dtable.Rows.Count ; i++)
      {
        sqlcandidate.GetData(i);
        ctlcandidate.Add(sqlcandidate.LastFirstMiddleName.Text,sqlcandidate.CandidateXId.Data);
      }
    }
  

    public override void VerifyParameters()
      {/*VerifyParameters*/
      }
  }
}
