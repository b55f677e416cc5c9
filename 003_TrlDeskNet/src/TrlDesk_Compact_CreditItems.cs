/*
 * Lets the user pick credit card expenditures and refunds that are not yet on an invoice and
 * attach them to one credit card invoice. PrepareData loads expenditures paid from sqlpayee's
 * account and refunds deposited to it. The fill methods turn each row into a list view line with
 * embedded controls: a checkbox in column 0, the record id in column 7 and a signed amount in
 * column 8. Checking a box updates the total label. ActionProcess writes the invoice id and date
 * into each checked record in one audit transaction, then reloads the invoice's detail view and
 * stores the new total on the invoice when it differs from FinalAmount.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;



namespace TrlDeskNet
{
  public class TrlDesk_Compact_CreditItems : TrlDesk_Panel_Process
  {/*Controls*/
  /// <summary>
  /// Shows the currency total of the checked rows. OnViewChecked rebuilds it after every checkbox
  /// change.
  /// </summary>
  private ExtDesk_Label ctlDollarsSelected;
  /// <summary>
  /// The embedded controls in columns 0, 7 and 8 of this view are the only place the selection, ids
  /// and amounts are read back from.
  /// </summary>
  private ExtDesk_ListView ctlViewExpenditures;
  private ExtDesk_ToolStripButton ctlCheckAll;
  private ExtDesk_ToolStripButton ctlCheckClear;

  /// <summary>
  /// A 1x21 spacer image gives each row a height of 21 pixels, matching the embedded 17x21
  /// checkboxes.
  /// </summary>
  private ImageList ImageList = new ImageList();



  // Declarations for SQL tables
  private TrlCore_SqlTable_Expenditure sqlexpenditure;
  private TrlCore_SqlTable_ExpenditureRefund sqlExpenditureRefunds;
  /// <summary>
  /// The caller supplies this table. ActionProcess reloads it filtered by the invoice id to total
  /// the invoice's detail amounts.
  /// </summary>
  public TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView sqlexpenditurecredit;

  /*sqlDeclare*/
  public TrlCore_SqlTable_Invoice sqlinvoice;
  public TrlCore_SqlTable_Payee sqlpayee;
  // End of SQL tables


    public TrlDesk_Compact_CreditItems
      (
      TrlCore_Context context,
      Control controlOwner
      ) : base (context,controlOwner)
    {
      // Both tables are filtered and loaded in PrepareData, which PrepareControls calls first.
      sqlexpenditure = new TrlCore_SqlTable_Expenditure ( context, true );
      sqlExpenditureRefunds = new TrlCore_SqlTable_ExpenditureRefund (context,true);
      WindowId = 51608;
      WindowPreferenceVersion = 1;

      ShowToolStrip = true;


    }

    
    /// <summary>
    /// The sign of the column-8 amount decides which table a checked row belongs to. Refund amounts
    /// are stored negated, so a 25.00 refund shows as -25 and goes to the refund branch, while
    /// expenditures are 0 or above. The column-7 id is then matched against the loaded rows.
    /// </summary>
    public override DialogResult ActionProcess
      ( object sender,
      EventArgs evArgs )
    {
      decimal dec;
      dec = 0;

      ExtCore_SqlConn sqlconn;
      sqlconn = null;
     
      // All expenditure and refund updates share sqlconn, so they are committed together by the
      // CommitAuditTran after the loop.
      sqlexpenditure.BeginAuditTran (ref sqlconn,0,0,ExtCore_Debug.GetSourceLoc("ActionProcess")); 

      int i;
      for(i = 0 ; i < ctlViewExpenditures.Items.Count ; i++)
      {
        ExtDesk_CheckBox check = (ExtDesk_CheckBox)ctlViewExpenditures.GetEmbeddedControl(0,i);
        ExtDesk_DecimalBox ctllan = (ExtDesk_DecimalBox)ctlViewExpenditures.GetEmbeddedControl(8,i);
        ExtDesk_DecimalBox ctlid = (ExtDesk_DecimalBox)ctlViewExpenditures.GetEmbeddedControl(7,i);

        if(check.Checked)
        {
          dec = dec+ctllan.Data;
          if (ctllan.Data >= 0)
          {
            // Every loaded row is scanned for each checked line. Each record is in the list once,
            // so at most one row matches.
            for(int j = 0 ; j < sqlexpenditure.dtable.Rows.Count ; j++)
            {
              sqlexpenditure.GetData(j);
              if(ctlid.Data == sqlexpenditure.ExpenditureId.Data)
              {
                // A matched record is flagged as a credit card item, linked to the invoice, and
                // given the invoice date as its own date.
                sqlexpenditure.CreditCardExpenditure.AssignIfDifferent(true);
                sqlexpenditure.CreditCardExpenditureInvoiceId.Data = sqlinvoice.InvoiceId.Data;
                sqlexpenditure.ExpenditureDate.AssignIfDifferent(sqlinvoice.InvoiceDate.Data);
                sqlexpenditure.SqlUpdate(sqlconn,sqlexpenditure.ExpenditureId.Data);
              }
            }
          }
          else
          {
            for(int j = 0 ; j < sqlExpenditureRefunds.dtable.Rows.Count ; j++)
            {
              sqlExpenditureRefunds.GetData(j);
              if(ctlid.Data == sqlExpenditureRefunds.RefundId.Data)
              {
                sqlExpenditureRefunds.CreditCardRefundExpenditure.AssignIfDifferent(true);
                sqlExpenditureRefunds.CreditCardRefundExpenditureInvoiceId.Data = sqlinvoice.InvoiceId.Data;
                sqlExpenditureRefunds.Date.AssignIfDifferent(sqlinvoice.InvoiceDate.Data);
                sqlExpenditureRefunds.SqlUpdate(sqlconn,sqlExpenditureRefunds.RefundId.Data);
              }
            }
          }
        }
      }

      sqlexpenditure.CommitAuditTran(ref sqlconn);
      // A new parameter list replaces any earlier one, so the reload is filtered only by this
      // invoice's id.
      sqlexpenditurecredit.sqlparmlistWhere = new ExtCore_SqlParmList(context);
      ExtCore_SqlParm sqlparmID = sqlexpenditurecredit.sqlparmlistWhere.AddParm_Integer("@sqlparminvoiceID",sqlinvoice.InvoiceId.Data);
      sqlexpenditurecredit.SqlLoad(sqlconn,true);
      decimal temp;
      temp = 0;
      // Sums the detail amounts for the invoice. For example, rows of 100, 40 and -25 give 115.
      for(int i2 = 0;i2 < sqlexpenditurecredit.dtable.Rows.Count;i2++)
      {
        sqlexpenditurecredit.GetData(i2);
        temp+=sqlexpenditurecredit.Amount.Data;
      }
      // The invoice is updated in its own audit transaction, and only when the sum differs from
      // FinalAmount. The sum is written to CreditCardDetailExp.
      if(sqlinvoice.FinalAmount.Data != temp)
      {
        sqlinvoice.BeginAuditTran(ref sqlconn,0,0,ExtCore_Debug.GetSourceLoc("ActionProcess"));
        sqlinvoice.CreditCardDetailExp.Data = temp;
        sqlinvoice.SqlUpdate(sqlconn, sqlinvoice.InvoiceId.Data);
        sqlinvoice.SetData();
        sqlinvoice.CommitAuditTran(ref sqlconn);
      }
      // The result is always OK; nothing on this path returns another result.
      return DialogResult.OK;
    }
    /// <summary>
    /// Only unchecked boxes are changed. Each change raises OnViewChecked, so the total label is
    /// rebuilt once per box that flips.
    /// </summary>
    public void OnChecked_All(object sender,EventArgs evArgs)
    {
      for ( int i = 0 ; i < ctlViewExpenditures.Items.Count ; i++ )
      {
        ExtDesk_CheckBox checkBoxChecked = (ExtDesk_CheckBox)ctlViewExpenditures.GetEmbeddedControl(0,i);
        if(!checkBoxChecked.Checked)
          checkBoxChecked.Checked = true;
      }
    }
    /// <summary>
    /// The mirror of OnChecked_All: only checked boxes are cleared, each one refreshing the total.
    /// </summary>
    public void OnChecked_Clear(object sender,EventArgs evArgs)
    {
      for ( int i = 0 ; i < ctlViewExpenditures.Items.Count ; i++ )
      {
        ExtDesk_CheckBox checkBoxChecked = (ExtDesk_CheckBox)ctlViewExpenditures.GetEmbeddedControl(0,i);
        if(checkBoxChecked.Checked)
          checkBoxChecked.Checked = false;
      }
    }

    private void OnSortViewExp(object sender, ColumnClickEventArgs columnclickeventargs)
    {
    }
    /// <summary>
    /// Rebuilds the total from scratch over all rows, using the signed column-8 amounts. Checking
    /// an expenditure of 100 and a refund of 25 shows 75, formatted as currency for the current
    /// culture.
    /// </summary>
    public void OnViewChecked(object sender, EventArgs eventargs)
    {
        decimal dec;
        dec = 0;

        for(int i = 0 ; i < ctlViewExpenditures.Items.Count ; i++)
        {
          ExtDesk_CheckBox check = (ExtDesk_CheckBox)ctlViewExpenditures.GetEmbeddedControl(0,i);
          ExtDesk_DecimalBox ctllan = (ExtDesk_DecimalBox)ctlViewExpenditures.GetEmbeddedControl(8,i);
          
          if(check.Checked)
          {
          dec = dec+ctllan.Data;
          }
        }     

        ctlDollarsSelected.Text = dec.ToString ("c");
    }

    protected override void PrepareControls
      ( ExtDesk_Panel panel,
        ExtDesk_Layout layout )
    {
      // The list is filled from the tables loaded here, so this must come before the fill methods.
      PrepareData();
      Text = " Expenditures for Credit Card Payment";

      layout.OpenColumn();
      PrepareControls_Adddetails(layout);
      PrepareControls_Exp();
      PrepareControls_ExpRefund();
      // The view is only refreshed and enabled when at least one expenditure or refund was found.
      if(ctlViewExpenditures.Items.Count > 0)
      {
      ctlViewExpenditures.Refresh();
      ctlViewExpenditures.Enabled = true;
      }
      layout.NewLine();
      layout.y = layout.y+3;
      layout.x = layout.x+10;

      // The label starts at zero because no row is checked yet. The first checkbox change replaces
      // it with culture-formatted text.
      ctlDollarsSelected = layout.CreateLabel("$0.00",100);

      layout.NewLine();
      layout.y = layout.y+15;
      layout.x = layout.x+10;
       
      layout.CreateLabel("Please select Expenditures for Credit Card Payment", 300);

      layout.NewLine();
      layout.CloseColumn();
    }
    private ExtDesk_Layout PrepareControls_Adddetails
      ( ExtDesk_Layout layout )
    {
      ImageList.Images.Add(ExtDesk_Icon.spacer);
      ImageList.ImageSize = new Size(1,21);
      ctlViewExpenditures = layout.CreateListView(600,200);
      
      ctlViewExpenditures.SmallImageList = this.ImageList;
      ctlViewExpenditures.HideSelection = false;
      ctlViewExpenditures.AllowColumnReorder = true;
      ctlViewExpenditures.MultiSelect = false;
      ctlViewExpenditures.Name = "Expenditures";
      ctlViewExpenditures.TabIndex = 0;
      ctlViewExpenditures.View = View.Details;
      ctlViewExpenditures.Scrollable = true;
      ctlViewExpenditures.RegisterColumnClick(new ColumnClickEventHandler(this.OnSortViewExp));
      
      // Built-in item checkboxes are off because the include box is an embedded control in column
      // 0.
      ctlViewExpenditures.CheckBoxes = false;
      ctlViewExpenditures.GridLines = true;
   

       ctlViewExpenditures.AddHeader("Include",48);
       ctlViewExpenditures.AddHeader("CompanyName",100);
       ctlViewExpenditures.AddHeader("Amount",60);
       ctlViewExpenditures.AddHeader("FirstName",50);
       ctlViewExpenditures.AddHeader("LastName",50);
       ctlViewExpenditures.AddHeader ( "Description", 150 );
       ctlViewExpenditures.AddHeader("Memo",150);
       // The ID and DecAmount columns have zero width. They only host the embedded id and amount
       // boxes read back by ActionProcess and OnViewChecked.
       ctlViewExpenditures.AddHeader("ID",0);
      ctlViewExpenditures.AddHeader("DecAmount",0);

      return layout;
    }
    
    /// <summary>
    /// For each loaded expenditure, this builds disabled decimal boxes for the id and amount and a
    /// checkbox wired to OnViewChecked. The item's own text is blank, filling the Include column,
    /// and its six sub-items fill the visible columns. The embedded controls are attached to the
    /// item just added, at index Count-1.
    /// </summary>
    public void PrepareControls_Exp()
    {

    for(int i = 0; i < sqlexpenditure.dtable.Rows.Count; i++)
      {  
        sqlexpenditure.GetData(i);
        
        ExtDesk_DecimalBox ctlZDecimalId = new ExtDesk_DecimalBox(context);
          ctlZDecimalId.Data = sqlexpenditure.ExpenditureId.Data;
          ctlZDecimalId.Enabled = false;
        ExtDesk_DecimalBox ctlZDecimalAmount = new ExtDesk_DecimalBox(context);
          ctlZDecimalAmount.Data = sqlexpenditure.Amount.Data;
          ctlZDecimalAmount.Enabled = false;           

        ExtDesk_CheckBox ctlCheck = new ExtDesk_CheckBox(context);
          ctlCheck.Size = new Size(17,21);
          ctlCheck.RegisterCheckedChanged(new EventHandler(this.OnViewChecked));

          // ImageIndex 0 is the spacer image that sets the row height.
          ListViewItem table = new ListViewItem();
          table.ImageIndex = 0;
          table.SubItems.Add(sqlexpenditure.sqlpayeeMemo.CompanyName.Text);
          table.SubItems.Add(sqlexpenditure.Amount.Data.ToString("c"));
          table.SubItems.Add(sqlexpenditure.sqlpayeeMemo.FirstName.Text);
          table.SubItems.Add(sqlexpenditure.sqlpayeeMemo.LastName.Text);
          table.SubItems.Add(sqlexpenditure.Description.Text);
          table.SubItems.Add(sqlexpenditure.Memo.Text);
          ctlViewExpenditures.Items.Add(table);

        int index;
        index = ctlViewExpenditures.Items.Count-1;
        ctlViewExpenditures.Refresh();
        ctlViewExpenditures.AddEmbeddedControl(ctlCheck,0,index);
        ctlViewExpenditures.AddEmbeddedControl(ctlZDecimalId,7,index);
        ctlViewExpenditures.AddEmbeddedControl(ctlZDecimalAmount,8,index);
      }
    }
    /// <summary>
    /// Works like PrepareControls_Exp, but for refunds: the embedded amount is negated and the
    /// shown amount gets a "-" prefix, giving text like -$25.00 in a US culture. The Memo column
    /// always shows "Refund".
    /// </summary>
    public void PrepareControls_ExpRefund()
    {

    for(int i = 0; i < sqlExpenditureRefunds.dtable.Rows.Count; i++)
      {  
        sqlExpenditureRefunds.GetData(i);
        
        ExtDesk_DecimalBox ctlZDecimalId = new ExtDesk_DecimalBox(context);
          ctlZDecimalId.Data = sqlExpenditureRefunds.RefundId.Data;
          ctlZDecimalId.Enabled = false;
        ExtDesk_DecimalBox ctlZDecimalAmount = new ExtDesk_DecimalBox(context);
          ctlZDecimalAmount.Data = -sqlExpenditureRefunds.Amount.Data;
          ctlZDecimalAmount.Enabled = false;           

        ExtDesk_CheckBox ctlCheck = new ExtDesk_CheckBox(context);
          ctlCheck.Size = new Size(17,21);
          ctlCheck.RegisterCheckedChanged(new EventHandler(this.OnViewChecked));

          ListViewItem table = new ListViewItem();
          table.ImageIndex = 0;
          table.SubItems.Add(sqlExpenditureRefunds.sqlPayee.CompanyName.Text);
          table.SubItems.Add("-"+sqlExpenditureRefunds.Amount.Data.ToString("c"));
          table.SubItems.Add(sqlExpenditureRefunds.sqlPayee.FirstName.Text);
          table.SubItems.Add(sqlExpenditureRefunds.sqlPayee.LastName.Text);
          table.SubItems.Add(sqlExpenditureRefunds.Description.Text);
          table.SubItems.Add("Refund");
          ctlViewExpenditures.Items.Add(table);

        int index;
        index = ctlViewExpenditures.Items.Count-1;
        ctlViewExpenditures.Refresh();
        ctlViewExpenditures.AddEmbeddedControl(ctlCheck,0,index);
        ctlViewExpenditures.AddEmbeddedControl(ctlZDecimalId,7,index);
        ctlViewExpenditures.AddEmbeddedControl(ctlZDecimalAmount,8,index);
      }
    }

    /// <summary>
    /// Loads expenditures whose PaymentAccountId equals sqlpayee's AccountId and whose credit card
    /// invoice id is zero or less, meaning they are not yet on an invoice. They are ordered by date
    /// and joined to the memo payee for the name columns. Refunds are loaded the same way using
    /// DepositAccountId and their own invoice id column. sqlpayee must be set before this runs.
    /// </summary>
    public void PrepareData()
    {
      sqlexpenditure.strWhere = sqlexpenditure.PaymentAccountId.SqlColName+" = "+sqlpayee.AccountId.Data.ToString();
      sqlexpenditure.WhereAnd(sqlexpenditure.CreditCardExpenditureInvoiceId.SqlColName+" <= "+0.ToString());
      sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName;
      sqlexpenditure.Join_MemoPayee();
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CompanyName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.FirstName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.LastName);
      sqlexpenditure.SqlLoad(null,true);



      sqlExpenditureRefunds.strWhere = sqlExpenditureRefunds.DepositAccountId.SqlColName+" = "+sqlpayee.AccountId.Data.ToString();
      sqlExpenditureRefunds.WhereAnd(sqlExpenditureRefunds.CreditCardRefundExpenditureInvoiceId.SqlColName+" <= "+0.ToString());
      sqlExpenditureRefunds.strOrder = sqlExpenditureRefunds.Date.SqlColName;
      sqlExpenditureRefunds.Join_Payee();
      sqlExpenditureRefunds.SelectColumn(sqlExpenditureRefunds.sqlPayee.CompanyName);
      sqlExpenditureRefunds.SelectColumn(sqlExpenditureRefunds.sqlPayee.FirstName);
      sqlExpenditureRefunds.SelectColumn(sqlExpenditureRefunds.sqlPayee.LastName);
      sqlExpenditureRefunds.SqlLoad(null,true);
    }

    public override void PrepareToolStrip
      ( ExtDesk_ToolStrip toolstrip )
    {
      // The two buttons check or clear every include box in the list.
      ctlCheckClear = toolstrip.AddButton("Clear All","Clear all",ExtDesk_Icon.deletelist16,new EventHandler(this.OnChecked_Clear));
      ctlCheckAll = toolstrip.AddButton("Check All","Check all",ExtDesk_Icon.properties16,new EventHandler(this.OnChecked_All));
    }

    /// <summary>
    /// Aborts when sqlinvoice or sqlexpenditurecredit is missing, since ActionProcess needs both.
    /// </summary>
    public override void VerifyParameters()
    {
      /*VerifyParameters*/
      if ( sqlinvoice == null )
        ExtCore_Util.Abend_ParameterMissing
          ( context,
            ExtCore_Debug.GetSourceLoc ( "VerifyParameters" ), "sqlinvoice" );
      if ( sqlexpenditurecredit == null )
        ExtCore_Util.Abend_ParameterMissing
          ( context,
            ExtCore_Debug.GetSourceLoc ( "VerifyParameters" ), "sqlexpenditureCredit" );

    }


  }
}
