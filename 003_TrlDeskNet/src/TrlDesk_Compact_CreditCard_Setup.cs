/*
 * A dialog that asks which account pays a given payee's credit card and on which day its monthly
 * cycle ends. The caller must set sqlpayee before the controls are prepared, because
 * VerifyParameters aborts without it and the group title reads its CompanyName. Nothing is saved
 * here: the Create button only closes with DialogResult.OK, and the caller reads the public
 * ctlAccount and ctlDay selections.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_CreditCard_Setup : TrlDesk_Panel_Form
  {
    public ExtDesk_ComboBox ctlAccount;
    public ExtDesk_ComboBox ctlDay;
    public TrlCore_SqlTable_Payee sqlpayee;

    public TrlDesk_Compact_CreditCard_Setup
      (
      TrlCore_Context context,
      Control controlOwner
      )
      : base
      (
      context,
      controlOwner
      )
    {
      WindowId = 51607;
      WindowPreferenceVersion = 1;
    }

    public void OnClickOK
      ( object sender,
        EventArgs evArgs )
    {
      // The combos are not read here; the parent form reads their selections after this OK result.
      this.ReturnToParentForm ( DialogResult.OK );
    }

    protected override void PrepareControls
      ( ExtDesk_Panel panel,
        ExtDesk_Layout layout )
    {
      Text = "Choose Paid by Account and Ending Date for Credit Card Monthly Cycle";

      layout.OpenGroup ( "for Payee " + sqlpayee.CompanyName.Text );

      layout.CreateLabel ( "Paid by Account Name",150,false);
      ctlAccount  = layout.CreateComboBox ( null, 200, 200 );
      PrepareControls_Account();
      layout.NewLine();

      layout.CreateLabel("Paid on Day",150,false);
      ctlDay = layout.CreateComboBox ( null, 200, 200 );
      PrepareControls_Day();      
      layout.CloseGroup();

      /*CreateControlButtons*/
      CreateControlButton_Cancel();
      CreateControlButton ( "Create", 100, new EventHandler ( OnClickOK ) );
    }

    /*PrepareControls_Account*/
    public void PrepareControls_Account()
    {
      // GetAccounts fills the shared context.global.sqlaccount table. Each row adds its bank name
      // as the label and its AccountId as the item value.
      context.global.GetAccounts();
      for(int i = 0; i < context.global.sqlaccount.dtable.Rows.Count; i++)
      {
        context.global.sqlaccount.GetData(i);
        ctlAccount.Add(context.global.sqlaccount.BankName.Text, context.global.sqlaccount.AccountId.Data);
      }
    }
    /*PrepareControls_Day*/
    public void PrepareControls_Day()
    {


      // The value -1 marks the last day of the month, so it cannot be confused with a day number.
      // The loop adds items 1 through 31, and for example the item "15" carries the value 15.
      ctlDay.Add("Last Day of Month",-1);
      for(int i = 1; i < 32; i++)
      {
        ctlDay.Add(i.ToString(),i);
      }
    }

    public override void VerifyParameters()
    {
      /*VerifyParameters*/
      if ( sqlpayee == null )
        ExtCore_Util.Abend_ParameterMissing
          ( context,
            ExtCore_Debug.GetSourceLoc ( "VerifyParameters" ), "sqlpayee" );


    }

  }
}
