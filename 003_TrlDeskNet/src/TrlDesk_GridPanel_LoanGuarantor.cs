/*
 * Provides the grid-and-edit panel that links voters to one loan as guarantors. PrepareTable takes
 * the guarantee table and its attached voter table. PreparePanel builds a name search, a result
 * list box and amount and percent boxes, and PrepareGrid shows each guarantee with the voter's
 * names. A search loads matching voters into the list box, and choosing an entry writes its
 * ContactId into the guarantee's VoterId and copies that voter's names and street into the
 * attached voter table. The amount and percent boxes recompute each other from the loan amount, so
 * SpecifyAdditionalTables must supply the loan first, and Layout.Initializing keeps list box
 * handling inert while the panel is built or reset.
 */
#region Using directives
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
#endregion


namespace TrlDeskNet
{
  public class TrlDesk_GridPanel_LoanGuarantor : TrlDesk_GridPanel
  {

//==============================================================================
#region CLASS-Level Variables, Properties

//  declare class-level variables
    private ExtDesk_Button ctlFindGuarantor;

    /// <summary>
    /// The amount and percent boxes are bound to the guarantee's Amount and LoanPercentage columns,
    /// and each one recalculates the other when focus leaves it.
    /// </summary>
    private ExtDesk_DecimalBox ctlGuaranteeAmount;
    private ExtDesk_DecimalBox ctlGuaranteePercent;

    /// <summary>
    /// These are the search group and the amount group; PreparePanel syncs their widths and sizes
    /// the edit panel from the first one.
    /// </summary>
    private ExtDesk_GroupBox ctlGb1;
    private ExtDesk_GroupBox ctlGb2;

    private ExtDesk_TextBox ctlFirstName;
    private ExtDesk_TextBox ctlLastName;

    /// <summary>
    /// LoadListBox resets and refills these for each row while it builds item text, so afterwards
    /// they hold only the last row's values.
    /// </summary>
    private String StrFirstName;
    private String StrLastName;
    private String StrStreet;
    private String StrSuffix;

//  declare class-level properties
    public ExtDesk_Layout Layout;
    /// <summary>
    /// Holds the search results or the single saved guarantor; each item's id is a voter ContactId,
    /// which OnIndexChange copies into VoterId.
    /// </summary>
    public ExtDesk_ListBox ctlListBox;
    public TrlDesk_Card_Loan_Guarantor FormCardLoanGuarantors;

    /// <summary>
    /// The loan is supplied through SpecifyAdditionalTables; its Amount bounds the guarantee
    /// amount, and its Date and ElectionId seed new guarantees.
    /// </summary>
    public TrlCore_SqlTable_Loan sqlloan;
    public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
    public TrlCore_SqlTable_Voter sqlvoter;
    /// <summary>
    /// OnIndexChange builds a fresh instance on each list selection to read one voter by ContactId.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterload;
    public TrlCore_SqlTable_Voter sqlvoterlistbox { get; set; }


#endregion
//==============================================================================

    public TrlDesk_GridPanel_LoanGuarantor
        (TrlCore_Context context)
        : base(context)
    {
      // The search table selects all voter columns plus the home street, which LoadListBox appends
      // to each list entry.
      sqlvoterlistbox = new TrlCore_SqlTable_Voter(context);
      sqlvoterlistbox.JoinOuter_HomeAddress();

      sqlvoterlistbox.SelectAll();
      sqlvoterlistbox.SelectColumn(sqlvoterlistbox.sqladdressHome.Street);

      this.DeleteMessage = "Loan Guarantor will be deleted.";
    }//==========================================================================


//==============================================================================
    public void ActionNew_Edit()
    {
    }//==========================================================================


//==============================================================================
    public override void ActionNew_Panel()
    {
    }//==========================================================================


//==============================================================================
    public override void ActionNew_SqlTable()
    {
      // Links the new guarantee to the loan that owns the panel and copies the loan's date and
      // election, so sqlloan must already be set by SpecifyAdditionalTables.
      sqlloanguarantee.LoanId.Data = this.DescintegerOwnerKey.Data;
      sqlloanguarantee.GuaranteeDate.Data = sqlloan.Date.Data;
      sqlloanguarantee.ElectionId.Data = sqlloan.ElectionId.Data;
    }//==========================================================================


//==============================================================================
#region "Specify Additional Tables"


    public void SpecifyAdditionalTables
        (TrlCore_SqlTable_Loan sqlloan)
    {
      this.sqlloan = sqlloan;
    }//==========================================================================


#endregion
//==============================================================================


//==============================================================================
    public void DeleteSqlArray(ExtCore_SqlConn sqlconn)
    {
      // Skips the delete call when no rows were queued for deletion.
      if (SqlArrayToDelete.Count > 0)
        ActionDelete_Array(sqlconn, sqlloanguarantee, SqlArrayToDelete);
    }

//==============================================================================
    public void DisableControls()
    {
      // PreparePanel calls this when financial updates are not allowed, after every control here
      // exists; it also turns off the New and Delete tools.
      ctlLastName.ReadOnly = true;
      ctlFindGuarantor.Enabled = false;
      ctlFirstName.ReadOnly = true;
      ctlListBox.Enabled = false;
      ctlGuaranteeAmount.ReadOnly = true;
      ctlGuaranteePercent.ReadOnly = true;
      ctlToolNew.Enabled = false;
      ctlToolDelete.Enabled = false;
    }//==========================================================================


//==============================================================================
#region "Methods - General"


    public void LoadListBox()
    {
      // Clears the list and rebuilds the voter query from the first-name and last-name boxes, then
      // either fills the list with matches or offers to create a new guarantor.
      ctlListBox.Clear();

      var TempResult = DialogResult.None;

      var tempRow = 0;
      var TempInt1 = 0;
      var strSubWhere = "";
      var SetWhere_First = false;

      // Resets the search table before the new condition is built.
      sqlvoterlistbox.SqlClear();

      // SetWhere adds a condition to strSubWhere for each name box; SetWhere_First and the
      // condition string are passed by reference, so both calls build one shared condition.
      ExtCore_SqlTable.SetWhere(this.context,
          sqlvoterlistbox.FirstName, ctlFirstName.Text,
          ref strSubWhere, ref SetWhere_First);

      ExtCore_SqlTable.SetWhere(this.context,
          sqlvoterlistbox.LastName, ctlLastName.Text,
          ref strSubWhere, ref SetWhere_First);

      sqlvoterlistbox.strWhere = strSubWhere;

      sqlvoterlistbox.SqlLoad();

      // When nothing matches, a Yes answer opens a blank voter card prefilled with the typed last
      // name.
      if (sqlvoterlistbox.dtable.Rows.Count == 0)
      {
        TempResult = MessageBox.Show(
        "No Guarantors Found with the last name\nstarting with the letter(s) " +
            ctlLastName.Text + ".\nWould you like to create a new Guarantor?",
            "No Guarantors Found", MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

        if (TempResult == DialogResult.Yes) this.OnClick_NewGuarantor();
      }
      else
      {
        for (tempRow = 0; tempRow < sqlvoterlistbox.dtable.Rows.Count; tempRow++)
        {
          // GetData moves row tempRow into the column objects read below; its return value is
          // overwritten by ContactId before use.
          TempInt1 = sqlvoterlistbox.GetData(tempRow);

          StrSuffix = "";
          StrLastName = "";
          StrFirstName = "";
          StrStreet = "";

          StrSuffix = sqlvoterlistbox.Suffix.Text;
          StrLastName = sqlvoterlistbox.LastName.Text;
          StrFirstName = sqlvoterlistbox.FirstName.Text;
          StrStreet = sqlvoterlistbox.sqladdressHome.Street.Text;

          TempInt1 = sqlvoterlistbox.ContactId.Data;

          // Example: last name A, first name B, an empty suffix and street C give the text "A B ,
          // C", with the voter's ContactId as the item id.
          ctlListBox.Add(StrLastName + " " + StrFirstName + " " + StrSuffix + ", " + StrStreet, TempInt1);
        }

        // Preselects the first match whenever any were added.
        if (ctlListBox.ItemList.Count != 0) ctlListBox.SelectedIndex = 0;
      }
    }//==========================================================================


//==============================================================================
    public void LoadListBox(Int32 TempInt)
    {
      // Shows only the guarantor already saved on the current guarantee; an id of 0 leaves the
      // list empty.
      ctlListBox.Clear();

      if (TempInt == 0) return;

      // Positions the guarantee table on that id, then builds the single item from the fields of
      // the attached voter table.
      sqlloanguarantee.FindRow(TempInt);

      ctlListBox.Add(sqlvoter.LastName.Text + " " + sqlvoter.FirstName.Text +
        " " + sqlvoter.Suffix.Text + ", " + sqlvoter.sqladdressHome.Street.Text,
        sqlvoter.ContactId.Data);

      if (ctlListBox.ItemList.Count != 0) ctlListBox.SelectedIndex = 0;
    }//==========================================================================


//==============================================================================
    public void OnClick_NewGuarantor()
    {
      // Opens an empty voter card (RecordID 0) attached to the guarantor card and seeds its last
      // name from the search box.
      var strTemp = "";
      var strFirst = "";
      var strLast = "";

      var CardVoter = new TrlDesk_Card_Voter(this.context, FormCardLoanGuarantors);
      CardVoter.RecordID = 0;
      CardVoter.Prepare();

      if (ctlLastName.Text != "")
      {
        strTemp = ctlLastName.Text;
        // Only the first letter is capitalized, so "smith" becomes "Smith"; a one-letter entry
        // such as "s" is passed through unchanged.
        if (strTemp.Length > 1)
        {
          strFirst = strTemp.Substring(0, 1);
          strFirst = strFirst.ToUpper();
          strLast = strTemp.Substring(1);
          strTemp = strFirst + strLast;
        }
        CardVoter.ctlLastName.Text = strTemp;
        CardVoter.ctlLastName.Modified = true;
      }

      CardVoter.LaunchAsMDIForm();
    }//==========================================================================

//==============================================================================
    public void OnClickFindGuarantor(object sender, EventArgs evArgs)
    {
      // The list box starts disabled from PreparePanel and is enabled on the first search attempt,
      // even when the last name is blank.
      ctlListBox.Enabled = true;

      if (ctlLastName.Text == "")
      {
        MessageBox.Show("Last Name required.");
      }
      else
      {
        // The card's save buttons become usable only after a search has run.
        this.LoadListBox();
        this.FormCardLoanGuarantors.Button_Save.Enabled = true;
        this.FormCardLoanGuarantors.Button_SaveAndClose.Enabled = true;
      }
    }//==========================================================================


//==============================================================================
    public override void OnClickNew(object sender, EventArgs evArgs)
    {
      try
      {
        // Initializing stays true while ActionNew runs and the list is cleared, so OnIndexChange
        // ignores the resulting selection changes.
        this.Layout.Initializing = true;
        this.ActionNew();
        ctlListBox.Clear();
        ctlLastName.Text = "";
        ctlFirstName.Text = "";
        this.Layout.Initializing = false;
      }
      catch (Exception e)
      {
        // During an unrecoverable reconnect shutdown the exception is rethrown instead of being
        // reported.
        if (context.global.ShutdownRequested_UnableToReconnect) throw;
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }//==========================================================================


//==============================================================================
    public void OnClosed_NewGuarantor(object objWork, EventArgs eventargs)
    {
      // Shows the guarantor card again and reruns the current name search, so a newly created
      // voter can appear.
      this.FormCardLoanGuarantors.Show();
      this.LoadListBox();
    }//==========================================================================



//==============================================================================
    public void OnIndexChange(object sender, EventArgs eventargs)
    {
      Int32 RetVal;
      // The handler does nothing while the panel is initializing or when LoanGuaranteeId is 0.
      if (this.Layout.Initializing) return;
      if (sqlloanguarantee.LoanGuaranteeId.Data == 0) return;

      sqlvoterload =new TrlCore_SqlTable_Voter(this.context);

      sqlvoterload.JoinOuter_HomeAddress();
      sqlvoterload.SelectColumn(sqlvoterload.ContactId);
      sqlvoterload.SelectColumn(sqlvoterload.FirstName);
      sqlvoterload.SelectColumn(sqlvoterload.LastName);
      sqlvoterload.SelectColumn(sqlvoterload.Suffix);
      sqlvoterload.SelectColumn(sqlvoterload.sqladdressHome.Street);
      sqlvoterload.SelectColumn(sqlvoterload.ContributorTypeId);

      // Repositions on the current guarantee and stores the selected item's ContactId as its
      // VoterId, marked as modified.
      sqlloanguarantee.FindRow(sqlloanguarantee.LoanGuaranteeId.Data);
      sqlloanguarantee.VoterId.Data = ctlListBox.GetId();
      sqlloanguarantee.VoterId.Modified = true;

      // Reads that voter by ContactId; a nonzero SqlRead result is reported as not found, and the
      // copying below is skipped.
      sqlvoterload.AltWhere(sqlvoterload.ContactId, "=", sqlloanguarantee.VoterId.Data);
      sqlvoterload.Conditional = true;

      RetVal = sqlvoterload.SqlRead();
      if (RetVal != 0)
      {
        MessageBox.Show(context.global.VoterTitle + " ID not found");
      }
      else
      {
        sqlvoterload.Conditional = false;

        // A ContributorTypeId of 6 sets CandidateFlag; any other value clears it.
        if (sqlvoterload.ContributorTypeId.Data == 6)
          sqlloanguarantee.CandidateFlag.Data = true;
        else 
          sqlloanguarantee.CandidateFlag.Data = false;

        // Copies the voter's id, names and street into the attached voter table, which feeds the
        // grid's name columns and LoadListBox(Int32).
        sqlvoter.ContactId.Data = sqlvoterload.ContactId.Data;
        sqlvoter.FirstName.Text = sqlvoterload.FirstName.Text;
        sqlvoter.LastName.Text = sqlvoterload.LastName.Text;
        sqlvoter.Suffix.Text = sqlvoterload.Suffix.Text;
        sqlvoter.sqladdressHome.Street.Text = sqlvoterload.sqladdressHome.Street.Text;
  
        sqlloanguarantee.SetData();
      }
    }//==========================================================================

 
//==============================================================================
    public void OnTextChangeAmount(object sender, EventArgs evArgs)
    {
      // Runs when focus leaves the amount box. A blank or ".00" amount prompts for a value, and an
      // amount above the loan amount is rejected. Otherwise the percent is derived; for example,
      // 2500 on a 10000 loan gives 2500 / 10000 * 100 = 25.
      if (ctlGuaranteeAmount.Text == "" || ctlGuaranteeAmount.Text == ".00")
      {
          MessageBox.Show("Please enter an Amount for Guarantor");
          ctlGuaranteeAmount.Focus();
      }
      else
      {
        // An amount equal to the loan amount is accepted; only larger amounts are rejected.
        if (decimal.Parse(ctlGuaranteeAmount.Text) > sqlloan.Amount.Data)
        {
          MessageBox.Show("Amount must be Less than the\nloan Amount of " +
              sqlloan.Amount.Data.ToString("c"),
              "Loan Amount Error", MessageBoxButtons.OK,
              MessageBoxIcon.Hand);

          ctlGuaranteeAmount.Focus();
        }
        else
        {
          var TempDecimal = decimal.Parse(ctlGuaranteeAmount.Text) / sqlloan.Amount.Data * 100;

          ctlGuaranteePercent.Data = TempDecimal;
          ctlGuaranteeAmount.Modified = true;
          ctlGuaranteePercent.Modified = true;
        }
      }
      // SetData runs on every path, including the rejected and blank ones.
      sqlloanguarantee.SetData();
    }//==========================================================================

//==============================================================================
    public void OnTextChangePercent(object sender, EventArgs evArgs)
    {
      // Runs when focus leaves the percent box; unlike the amount handler, the blank test here
      // trims spaces.
      if (ctlGuaranteePercent.Text.Trim() == "" || ctlGuaranteePercent.Text == ".00")
      {
        MessageBox.Show("Please enter a Percentage for Guarantor");
        ctlGuaranteePercent.Focus();
      }
      else
      {
        // A value of exactly 100 is accepted; only values above 100 are rejected.
        if (decimal.Parse(ctlGuaranteePercent.Text) > 100)
        {
          MessageBox.Show("Percent must be Less than\n100% of the loan",
              "Loan Percent Error", MessageBoxButtons.OK,
              MessageBoxIcon.Hand);
          ctlGuaranteePercent.Focus();
        }
        else
        {
          // Example: 40 percent of a 10000 loan gives 40 * 10000 / 100 = 4000.
          var TempDecimal =  decimal.Parse(ctlGuaranteePercent.Text) * sqlloan.Amount.Data / 100;
          ctlGuaranteeAmount.Data = TempDecimal;
          ctlGuaranteeAmount.Modified = true;
          ctlGuaranteePercent.Modified = true;
        }
      }
      sqlloanguarantee.SetData();
    }//==========================================================================


#endregion
//==============================================================================


//==============================================================================
#region "Methods - Class Override"


    public override void PrepareGrid()
    {
      // The name columns read sqlvoter, so PrepareTable must already have set sqlloanguarantee and
      // sqlvoter.
      Datagridunit.CreateTextBoxColumn(sqlloanguarantee.LoanGuaranteeId, "ID", 20);
      Datagridunit.CreateTextBoxColumn(sqlloanguarantee.VoterId, "Vtr", 25);
      Datagridunit.CreateTextBoxColumn_Format2(sqlloanguarantee.Amount, "Amount", 65);
      Datagridunit.CreateTextBoxColumn_Format2(sqlloanguarantee.LoanPercentage, "% of Loan", 57);
      Datagridunit.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 85);
      Datagridunit.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 85);
    }//==========================================================================

//==============================================================================
    public override void PreparePanel()
    {
      // Initializing stays set for the whole build, so the list box handler registered below stays
      // inert until the panel is complete.
      this.Layout = base.Layout_Ext_GridPanel;
      this.Layout.x += 5;
      this.Layout.Initializing = true;

      ctlGb1 = Layout.OpenGroup("Guarantor");

      ctlLastName = Layout.CreateTextBox("Last Name",  90, 90, false);
      Layout.x += 15;

      ctlFindGuarantor = Layout.CreateButton("Find Guarantor", 90, OnClickFindGuarantor);
      Layout.NewLine();

      ctlFirstName = Layout.CreateTextBox("First Name",  90, 90, false);
      Layout.NewLine();

      Layout.y += 10;
      // The list box stays disabled until a search is attempted; its selection handler is what
      // assigns the guarantor.
      ctlListBox = Layout.CreateListBox(315, 58);
      ctlListBox.RegisterSelectedIndexChanged(OnIndexChange);
      ctlListBox.Enabled = false;

      Layout.CloseGroup();
      Layout.x += 5;

      ctlGb2 = Layout.OpenGroup("Guarantor Amount");

      // Both boxes show two decimals and recompute each other on leave.
      ctlGuaranteeAmount = Layout.CreateDecimalBox("Amount", 75, sqlloanguarantee.Amount, 2);
      ctlGuaranteeAmount.RegisterLeave(OnTextChangeAmount);

      ctlGuaranteePercent = Layout.CreateDecimalBox("Percent of Loan", 75, sqlloanguarantee.LoanPercentage, 2);
      ctlGuaranteePercent.RegisterLeave(OnTextChangePercent);

      Layout.CloseGroup();
      // After SyncWidths, the edit panel is sized to the first group plus 5.
      Layout.SyncWidths(ctlGb1, ctlGb2);

      if (!context.global.AllowUpdate_Financial) this.DisableControls();

      PanelEdit.Width = ctlGb1.Width + 5;
      Layout.Initializing = false;
    }//==========================================================================


//==============================================================================
    public override void PrepareTable()
    {
      // Casts the base table to the guarantee type and shares its attached voter table as
      // sqlvoter.
      sqlloanguarantee = (TrlCore_SqlTable_LoanGuarantee)sqltable;
      sqlvoter = sqlloanguarantee.sqlvoter;
    }//==========================================================================

//==============================================================================
    public override void SetPanelData()
    {
      this.SetPanelData_Prolog();

      // A guarantee with a voter shows that voter as one list entry, looked up by the guarantee
      // id; otherwise the list is cleared.
      if (sqlloanguarantee.VoterId.Data > 0)
        this.LoadListBox(sqlloanguarantee.LoanGuaranteeId.Data);
      else
        ctlListBox.Clear();

      this.SetPanelData_Epilog();
    }//==========================================================================


#endregion
//==============================================================================

  }
}
