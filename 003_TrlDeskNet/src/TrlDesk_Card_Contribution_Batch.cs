/*
 * Provides two contribution-entry windows. TrlDesk_Card_Contribution_Batch is a batch-entry form.
 * SearchPanelBuild fills PanelContrib with controls and refills them from the Str fields.
 * RefreshPanel() saves the current entries into those fields, so a rebuild after a payment-type
 * change keeps what was typed. OnClickAddContribution saves those entries, opens a compact dialog
 * and inserts one contribution in an audit transaction with AddNewContribution.
 * TrlDesk_Card_Contribution_Partner_ForGridPanel shows an owner contribution read-only above a
 * grid of partner or conduit contributions, and refuses to save while any grid row lacks a
 * contact.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TrlDeskNet;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Web;

using Janus.Windows.CalendarCombo;

namespace TrlDeskNet
{
  public class TrlDesk_Card_Contribution_Batch : TrlDesk_Panel_Form
  {

    // fields

    // form card controls
    private ExtDesk_Button ctlAddContribution { get; set; }
    private ExtDesk_ComboBox ctlAccountTypesFec { get; set; }
    private ExtDesk_ComboBox ctlelection { get; set; }
    private ExtDesk_ComboBox ctlPaymentMethod { get; set; }
    private ExtDesk_DataGridUnit ctlContributions { get; set; }
    private ExtDesk_DateTimePicker ctlCreditCardExpirationDate { get; set; }
    public ExtDesk_DateTimePicker ctlDatePicker { get; set; }
    private ExtDesk_DateTimePicker PhDatePicker { get; set; }
    private ExtDesk_Layout Layout { get; set; }
    private ExtDesk_Layout LayoutContrib { get; set; }
    private ExtDesk_Panel PanelContrib { get; set; }
    private ExtDesk_TextBox ctlCheckNumber { get; set; }
    public ExtDesk_TextBox ctlContributionAmount { get; set; }
    public ExtDesk_TextBox ctlCreditCardName { get; set; }
    public ExtDesk_TextBox ctlCreditCardNumber { get; set; }
    public ExtDesk_TextBox ctlCreditCardType { get; set; }
    public ExtDesk_TextBox ctlDscrpBillForgiven { get; set; }
    public ExtDesk_TextBox ctlDscrpNonMon { get; set; }
    public ExtDesk_TextBox ctlFirstName { get; set; }
    public ExtDesk_TextBox ctlLastName { get; set; }
    public ExtDesk_TextBox ctlRcptNumber { get; set; }

    // sql
    private TrlCore.TrlCore_SqlTable_AccountTypeFEC sqlaccounttypefec { get; set; }
    public int TempID { get; set; } = 0;
    public string StrAccountTypesFec { get; set; } = null;
    public string StrContributionAmount { get; set; } = null;
    public string StrElection { get; set; } = null;
    public string Strfirstname { get; set; } = null;
    public string Strlastname { get; set; } = null;
    public string StrPaymentMethod { get; set; } = null;

    // sql
    private TrlCore.TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
    private TrlCore.TrlCore_SqlTable_Contribution sqlcontributiongrid { get; set; }
    private TrlCore.TrlCore_SqlTable_Voter sqlvoter { get; set; }
    bool Loaded = false;

    // construction

    public TrlDesk_Card_Contribution_Batch(TrlCore.TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
    {
      // sqlcontribution holds the single record that AddNewContribution writes.
      // sqlcontributiongrid is a separate instance that only Read_sqlcontributionGrid filters and
      // loads, so its filter never touches the record being inserted.
      sqlaccounttypefec = new TrlCore.TrlCore_SqlTable_AccountTypeFEC(context,true);
      sqlcontribution = new TrlCore.TrlCore_SqlTable_Contribution(context,true);
      sqlcontributiongrid = new TrlCore.TrlCore_SqlTable_Contribution(context);
      sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context, true);

      WindowId = 51988; // Contribution_Batch
      WindowPreferenceVersion = 1;

      Text = "Create New Contributions";
    }


    // start

    public void AddNewContribution()
    {
      // BeginAuditTran receives sqlconn by ref and sets it. The same connection then carries the
      // insert, the identity read and the commit.
      ExtCore.ExtCore_SqlConn sqlconn = null;

      sqlcontribution.BeginAuditTran(ref sqlconn, 0, 0, ExtCore.ExtCore_Debug.GetSourceLoc("AddNewContribution", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Contribution_Batch.CS", 107));
      sqlcontribution.SqlInitialize();

      // TempID is whatever value it holds when the modal dialog in OnClickAddContribution closes.
      // That handler sets it to 0 just before opening the dialog.
      sqlcontribution.ContactId.Data = TempID;
      sqlcontribution.PaymentMethodId.Data = 2;
      sqlcontribution.AccountFecTypeId.Data = ctlAccountTypesFec.GetId();
      sqlcontribution.ContributionDate.Data = ctlDatePicker.Value;
      // decimal.Parse throws a FormatException when the amount text is not a number, for example
      // when it is empty. The ".00" default that SearchPanelBuild and RefreshPanel put in the box
      // parses to 0, and both Amount and AmountAfterRefunds start from the same parsed value.
      sqlcontribution.Amount.Data = decimal.Parse(ctlContributionAmount.Text);
      sqlcontribution.AmountAfterRefunds.Data = decimal.Parse(ctlContributionAmount.Text);
      // ctlCheckNumber is created only when SearchPanelBuild last ran with "Check" selected, so
      // its text is read only under that same selection.
      if (ctlPaymentMethod.Text == "Check") sqlcontribution.CheckNumber.Text = ctlCheckNumber.Text;
      sqlcontribution.ElectionId.Data = ctlelection.GetId();
      sqlcontribution.PaymentMethodId.Data = ctlPaymentMethod.GetId();
      // The card name, number and type boxes exist only after a rebuild under "Credit Card". This
      // branch reads them only when the combo shows that text.
      if (ctlPaymentMethod.Text == "Credit Card")
      {
        sqlcontribution.NameOnCreditCard.Text = ctlCreditCardName.Text;
        if (ctlCreditCardExpirationDate != null) sqlcontribution.CreditCardExpiration.Data = ctlCreditCardExpirationDate.Value;
        sqlcontribution.CreditCardNumber.Text = ctlCreditCardNumber.Text;
        sqlcontribution.CreditCardType.Text = ctlCreditCardType.Text;
      }

      // GetIdentity is called on the same connection right after SqlInsert and before
      // CommitAuditTran. The new ContributionId is stored back into sqlcontribution.
      sqlcontribution.SqlInsert(sqlconn);
      sqlcontribution.ContributionId.Data = (int)((ExtCore.ExtCore_SqlTable)sqlcontribution).GetIdentity(sqlconn);
      sqlcontribution.CommitAuditTran(ref sqlconn);
    }
    public void DisableControls()
    {
    }
    /// <summary>
    /// Static handler for opening the window. sender must be an ExtDesk_Form, because the cast to
    /// ExtDesk_Form throws an InvalidCastException otherwise; the sender also supplies the context.
    /// The form opens as an MDI child.
    /// </summary>
    public static void Launch(object sender,EventArgs eventargs)
    {
      TrlCore.TrlCore_Context context = ((TrlCore.TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender));
      TrlDesk_Card_Contribution_Batch form;

      form = new TrlDesk_Card_Contribution_Batch(context,(ExtDesk_Form)sender);
      form.LaunchAsMDIForm(null);
    }
    public void OnClickAddContribution(object sender, EventArgs evArgs)
    {
      // Last name is the only field checked here. With it empty, a message is shown and nothing is
      // inserted.
      if (ctlLastName.Text != "") { 

        // Saves the current entries into the Str fields, so the next SearchPanelBuild refills the
        // controls with them.
        RefreshPanel();

        TempID = 0;

        TrlDesk_Compact_ContributionBatch form = new TrlDesk_Compact_ContributionBatch(context, this);
        // The dialog runs modally and is given this form. Its resources are freed as soon as it
        // closes and before the insert.
        form.LaunchAsModalDialog();
        form.FreeResources();

        AddNewContribution();
      
        // Reloads the grid query so the new contribution can be included in its results.
        this.Read_sqlcontributionGrid();
      }
      else { 
        MessageBox.Show("Last Name required.");
      }
    }
    public void OnClickExport(object sender,EventArgs evArgs)
    {
    }
    /// <summary>
    /// Registered on the payment-method combo in SearchPanelBuild. It saves entries first and then
    /// rebuilds, so the type-specific boxes change while names, amount and the chosen combos
    /// survive. For example, choosing "Check" rebuilds the panel with a Check Number box.
    /// </summary>
    public void OnTypeChanged(object sender,EventArgs eventargs)
    {
      RefreshPanel();
      SearchPanelBuild();
    }
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
    {
      DisableControls();
      ctlContributions.PrepareHandlers();
    }
    /// <summary>
    /// The account-type table is loaded from the database only the first time, guarded by Loaded.
    /// SearchPanelBuild creates a new combo on every rebuild, so the items are re-added from the
    /// cached rows each time.
    /// </summary>
    public void PrepareControls_AccountTypesFec()
    {
      if (!Loaded) { sqlaccounttypefec.SqlLoad(null); Loaded = true; }
      for (int i = 0; i < sqlaccounttypefec.dtable.Rows.Count; i++)
      {
        sqlaccounttypefec.GetData(i);
        ctlAccountTypesFec.Add(sqlaccounttypefec.AccountFECType.Text, sqlaccounttypefec.AccountFECTypeId.Data);
      }
      // A saved text reselects the earlier choice. Without one, index 1 is chosen, which is the
      // second entry, not the first.
      if (StrAccountTypesFec != null) ctlAccountTypesFec.Text = StrAccountTypesFec;
      else ctlAccountTypesFec.SelectedIndex = 1;
    }
    /// <summary>
    /// Walks the shared global payment-method table. GetData(i) moves that shared table's current
    /// row, so after the loop its fields hold the last row. Only methods that
    /// IsPaymentMethodOkayForUse accepts are added, each with its id.
    /// </summary>
    private void PrepareControls_PaymentMethod()
    {
      bool BoolPaymentMethodOkayForUse;
      for (int i = 0; i < context.global.sqlpaymentmethod.dtable.Rows.Count; i++)
      {
        context.global.sqlpaymentmethod.GetData(i);
        BoolPaymentMethodOkayForUse = context.global.IsPaymentMethodOkayForUse(context.global.sqlpaymentmethod.PaymentMethodId.Data);
        if (BoolPaymentMethodOkayForUse) ctlPaymentMethod.Add(context.global.sqlpaymentmethod.Description.Text, context.global.sqlpaymentmethod.PaymentMethodId.Data);
      }
    }
    public void Read_sqlcontributionGrid()
    {
      // SqlClear runs first, and the filter is then built again on every call.
      sqlcontributiongrid.SqlClear();

      // Keeps rows with CommitteeId at most 1, DepositId 0, IncludeInDeposit false, and a
      // PaymentMethodId other than 9 and 10. Results are ordered descending on the column named in
      // strOrder.
      sqlcontributiongrid.AltWhere(sqlcontributiongrid.CommitteeId,"<=",1);
      sqlcontributiongrid.AltWhereAnd(sqlcontributiongrid.DepositId,"=",0);
      sqlcontributiongrid.AltWhereAnd(sqlcontributiongrid.IncludeInDeposit,"=",false);
      sqlcontributiongrid.AltWhereAnd(sqlcontributiongrid.PaymentMethodId,"<>",9);
      sqlcontributiongrid.AltWhereAnd(sqlcontributiongrid.PaymentMethodId,"<>",10);
      sqlcontributiongrid.strOrder = "CL010568 DESC";

      sqlcontributiongrid.SqlLoad();
    }
    public void RefreshPanel()
    {
      // Copies the texts of the controls into the Str fields that SearchPanelBuild reads back
      // after it rebuilds the panel.
      Strfirstname = ctlFirstName.Text;
      Strlastname = ctlLastName.Text;
      StrElection = ctlelection.Text;
      StrPaymentMethod = ctlPaymentMethod.Text;
      StrAccountTypesFec = ctlAccountTypesFec.Text;
      StrContributionAmount = ctlContributionAmount.Text;
      // This stores a reference to the picker control, not its date. The field keeps pointing at
      // the old control after SearchPanelBuild replaces ctlDatePicker.
      PhDatePicker = ctlDatePicker;
    }
    /// <summary>
    /// The parameters share their names with the properties and hide them, so this overload reads
    /// only its arguments and leaves the saved Str fields unchanged. It clears both names, resets
    /// the amount to ".00", and sets election, payment method and date.
    /// </summary>
    public void RefreshPanel(string StrElection, string StrPaymentMethod, ExtDesk_DateTimePicker PhDatePicker)
    {
      ctlFirstName.Text = null;
      ctlLastName.Text = null;
      ctlContributionAmount.Text = ".00";
      ctlelection.Text = StrElection;
      ctlPaymentMethod.Text = StrPaymentMethod;
      ctlDatePicker.Value = PhDatePicker.Value;
    }
    public void SearchPanelBuild()
    {
      // Every earlier control is removed before the rebuild, so the control fields are rebound to
      // new instances below.
      PanelContrib.Controls.Clear();

      //
      //  connected contribution
      //
      LayoutContrib.x = Layout.Left;
      // Builds three columns: date, names, and optionally election and use; then amount, payment
      // type and type-specific boxes; then the New Contribution button.
      LayoutContrib.y = Layout.Top + 10;
      LayoutContrib.OpenColumn();

      ctlDatePicker = LayoutContrib.CreateDateTimePicker("Date", 120);
      ctlDatePicker.ShowCheckBox = false;

      ctlFirstName = LayoutContrib.CreateTextBox("First Name", 120, 120);
      if (Strfirstname != null) ctlFirstName.Text = Strfirstname; 


      ctlLastName = LayoutContrib.CreateTextBox("Last Name", 120, 120);
      if (Strlastname != null) ctlLastName.Text = Strlastname;

      // The election and contribution-use combos are created only outside ConsumerMode. In
      // ConsumerMode ctlelection and ctlAccountTypesFec are not reassigned here.
      if (context.global.ApplMode != TrlCore_Enum.ApplMode.ConsumerMode)
      {
        ctlelection = LayoutContrib.CreateComboBox(context.global.GetElectionLabel(), 120, 0, null, sqlcontributiongrid.ElectionId,true);
        ctlelection.LoadArraySkippingFirst(context.global.Elections);

        ctlAccountTypesFec = LayoutContrib.CreateComboBox("Contribution Use", 120, 0, null, sqlcontribution.AccountFecTypeId);
        PrepareControls_AccountTypesFec();
      }
    
      LayoutContrib.CloseColumn();

      LayoutContrib.OpenColumn();

      // The amount box is refilled from StrContributionAmount, or set to ".00" when nothing has
      // been saved.
      ctlContributionAmount = LayoutContrib.CreateTextBox("Amount", 70, 70, true);
      if (StrContributionAmount != null) ctlContributionAmount.Text = StrContributionAmount;
      else ctlContributionAmount.Text = ".00";


      ctlPaymentMethod = LayoutContrib.CreateComboBox("Type", 120, 0);
      // Items are added before the saved text is applied, because the text can only select an
      // entry that is already in the list.
      PrepareControls_PaymentMethod();
      if (StrPaymentMethod != null) ctlPaymentMethod.Text = StrPaymentMethod;
      else ctlPaymentMethod.SelectedIndex = 1;
      ctlPaymentMethod.ReadOnly = true;
      // The handler is registered on each new combo. The one registered on the removed combo goes
      // away with that control.
      ctlPaymentMethod.RegisterSelectedIndexChanged(this.OnTypeChanged);

      // The cases must match the Description text from the payment-method table exactly. Any other
      // text, and the three Loan, HouseKeeping and Payroll cases, add no extra box.
      switch (ctlPaymentMethod.Text)
      {
        case "Cash":
          ctlRcptNumber = LayoutContrib.CreateTextBox("Receipt Number", 70, 0);
          break;
        case "Check":
          ctlCheckNumber = LayoutContrib.CreateTextBox("Check Number", 70, 0);
          break;
        case "Credit Card":
          ctlCreditCardType = LayoutContrib.CreateTextBox("Type", 150, 20, true);
          ctlCreditCardName = LayoutContrib.CreateTextBox("Name on Card", 150, 20, true);
          ctlCreditCardNumber = LayoutContrib.CreateTextBox("Card Number", 150, 10, true);
          break;
        case "Non-Monetary":
          ctlDscrpNonMon = LayoutContrib.CreateTextBox("Description", 150, 0);
          break;
        case "BillForgiven":
          ctlDscrpBillForgiven = LayoutContrib.CreateTextBox("Description", 150, 0);
          break;
        case "LoanForgiven":
          break;
        case "HouseKeeping":
          break;
        case "Payroll":
          break;
      }
      LayoutContrib.CloseColumn();
      LayoutContrib.OpenColumn();
      ctlAddContribution = LayoutContrib.CreateButton("New Contribution", 120, this.OnClickAddContribution);

      LayoutContrib.CloseColumn();
    }
    public override void VerifyParameters()
    {
      // Throws ParameterMissing when sqlvoter is null. The constructor assigns it, so this fires
      // only if the property is later set to null.
      if (sqlvoter == null) throw new ExtCore.ExtCore_Exception_ParameterMissing("sqlvoter", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Contribution_Batch.CS", "VerifyParameters", 695);
    }
  }

  public class TrlDesk_Card_Contribution_Partner_ForGridPanel : TrlDesk_Form_Card
  {

    private ExtDeskNet.ExtDesk_GroupBox ctlGpLender;
    private ExtDeskNet.ExtDesk_GroupBox ctlGpLoan;
    private ExtDeskNet.ExtDesk_TabPage ctlTabPage;
    private ExtDeskNet.ExtDesk_TextBox ctlOwnerAddress1;
    private ExtDeskNet.ExtDesk_TextBox ctlOwnerAddress2;
    private ExtDeskNet.ExtDesk_TextBox ctlOwnerAmount;
    private ExtDeskNet.ExtDesk_TextBox ctlOwnerCompany;
    private ExtDeskNet.ExtDesk_TextBox ctlOwnerDate;
    private ExtDeskNet.ExtDesk_TextBox ctlOwnerDescription;
    private TrlDesk_GridPanel_Contribution_Partner ctlPartnerCtr;
    private TrlCore.TrlCore_SqlTable_Contribution sqlcontributionOwner;
    private TrlCore.TrlCore_SqlTable_Contribution sqlcontributionPartner;
    private TrlCore.TrlCore_SqlTable_Voter sqlvoterowner;


    /// <summary>
    /// intId is passed to TakeControl together with the owner table. FlagEarmarkIncoming on the
    /// owner chooses between the earmark wording and the partner wording in the title, groups and
    /// tab.
    /// </summary>
    public TrlDesk_Card_Contribution_Partner_ForGridPanel(TrlCore.TrlCore_Context context,int intId,ExtDeskNet.ExtDesk_Form frmPar,TrlCore.TrlCore_SqlTable_Contribution sqlcontributionowner, TrlCore.TrlCore_SqlTable_Voter sqlvoterowner)
      : base(context)
    {
      sqlcontributionPartner = new TrlCore.TrlCore_SqlTable_Contribution(context);

      WindowId = 51989; // Contribution_Partner
      WindowPreferenceVersion = 1;
      this.sqlvoterowner = sqlvoterowner;
      sqlcontributionOwner = sqlcontributionowner;
      if (sqlcontributionowner.FlagEarmarkIncoming.Data) this.Text = "Add Earmarked Memo Contribution"; else this.Text = "Add Partner Contribution(s)";
      base.ShowMenuBar = true;
      base.IncludeTabControl = true;
      base.ShowApplyButton = true;
      base.ShowCancelButton = true;
      base.ShowUpdateButton = true;
      ShowMenuFile = true;
      ShowMenuEdit = false;
      ShowMenuView = false;
      // TakeControl comes after the owner tables are stored and every button and menu flag is set.
      TakeControl(frmPar, (ExtCore.ExtCore_SqlTable)sqlcontributionowner, intId);
    }
    public override void PrepareControls()
    {
      this.StandardPrepareControls();

      // Moves the splitter up by 90 to give the two header groups room above the tab page.
      this.ctlSplitter.SplitPosition -= 90;
      this.ctlMenuFile.Add("Cancel", new EventHandler(this.OnClickCancel));
      ExtDeskNet.ExtDesk_Layout ctl_Layout_Contribution = base.OpenLayout();
      ctl_Layout_Contribution.x += 10;
      ctl_Layout_Contribution.y += 10;
      ctl_Layout_Contribution.OpenColumn();
      this.ctlGpLender = ctl_Layout_Contribution.OpenGroup("Parent Contributor Information");
      if (this.sqlcontributionOwner.FlagEarmarkIncoming.Data)
      {
        this.ctlOwnerCompany = ctl_Layout_Contribution.CreateTextBox("Name", 175, 175, false, 0, 0);
        // Earmarked owners show first and last name. Otherwise the box is labelled Organization
        // and shows FirstName alone.
        this.ctlOwnerCompany.Text = this.sqlvoterowner.FirstName.Text + " " + this.sqlvoterowner.LastName.Text;
        this.ctlOwnerCompany.ReadOnly = true; 
      }
      else
      {
        this.ctlOwnerCompany = ctl_Layout_Contribution.CreateTextBox("Organization", 175, 175, false, 0, 0);
        this.ctlOwnerCompany.Text = this.sqlvoterowner.FirstName.Text;
        ctlOwnerCompany.ReadOnly = true;
      }
      this.ctlOwnerAddress1 = ctl_Layout_Contribution.CreateTextBox("Address 1", 175, 175, false, 0, 0);
      this.ctlOwnerAddress1.Text = this.sqlvoterowner.sqladdressHome.Street.Text;
      ctlOwnerAddress1.ReadOnly = true;
      this.ctlOwnerAddress2 = ctl_Layout_Contribution.CreateTextBox("Address 2", 175, 175, false, 0, 0);
      this.ctlOwnerAddress2.Text = this.sqlvoterowner.sqladdressHome.Street2.Text;
      this.ctlOwnerAddress2.ReadOnly = true;

      ctl_Layout_Contribution.CloseGroup();

      ctl_Layout_Contribution.CloseColumn();
      // Shifts the layout 88 to the right before the second column, separating the details group
      // from the contributor group.
      ctl_Layout_Contribution.x += 88;
      ctl_Layout_Contribution.OpenColumn();

      if (this.sqlcontributionOwner.FlagEarmarkIncoming.Data) this.ctlGpLoan = ctl_Layout_Contribution.OpenGroup("Conduit Contribution Details");
      else ctlGpLoan = ctl_Layout_Contribution.OpenGroup("Partner Contribution Details");

      // These boxes are bound to the owner's ContributionDate, Amount and MemoText fields and set
      // read-only, so the owner record is shown but not edited here.
      this.ctlOwnerDate = ctl_Layout_Contribution.CreateTextBox("Date", 100, (ExtCore.ExtCore_DescObj)this.sqlcontributionOwner.ContributionDate, true, 0, 0);
      this.ctlOwnerDate.ReadOnly = true;
      this.ctlOwnerAmount = ctl_Layout_Contribution.CreateTextBox("Amount", 100, (ExtCore.ExtCore_DescObj)this.sqlcontributionOwner.Amount, true, 0, 0);
      this.ctlOwnerAmount.ReadOnly = true;
      this.ctlOwnerDescription = ctl_Layout_Contribution.CreateTextBox("Memo", 165, (ExtCore.ExtCore_DescObj)this.sqlcontributionOwner.MemoText, true, 0, 0);
      this.ctlOwnerDescription.ReadOnly = true;

      ctl_Layout_Contribution.CloseGroup();

      ctl_Layout_Contribution.CloseColumn();
      if (this.sqlcontributionOwner.FlagEarmarkIncoming.Data) this.ctlTabPage = this.CreateTabPage("Conduit Contributions");
      else ctlTabPage = CreateTabPage("Partner Contributions");
      this.ctlPartnerCtr = new TrlDesk_GridPanel_Contribution_Partner(this.context);
      this.ctlTabPage.PlacePanel(this.ctlPartnerCtr);
      // The grid is keyed on PartnerCtrId equal to the owner's ContributionId, so it lists only
      // the rows that point at this owner.
      this.ctlPartnerCtr.SpecifyTable(this.sqlcontributionPartner, this.sqlcontributionPartner.PartnerCtrId, this.sqlcontributionOwner.ContributionId.Data);
      this.ctlPartnerCtr.sqlvoter = this.sqlcontributionPartner.sqlvoter;
      this.ctlPartnerCtr.sqlcontributionownerrecord = this.sqlcontributionOwner;
      this.ctlPartnerCtr.SpecifyParentForm(this);
      this.ctlPartnerCtr.FormCardContribution_Partner = this;
      this.ctlPartnerCtr.AllowExport = this.context.global.AllowExport;
      // Grid edits call OnUpdate, which marks the bound controls as changed and refreshes the
      // enable state of the update buttons.
      this.ctlPartnerCtr.RegisterUpdate(new ExtCore.ExtCore_Delegate_NoParms(this.OnUpdate));
      this.ctlPartnerCtr.Launch();
      this.BindDisplay();
      // Gives the details and contributor groups the same height.
      ctl_Layout_Contribution.SyncHeights(this.ctlGpLoan, this.ctlGpLender);


    }
    public override int Read(int intId)
    {
      // The owner table becomes the card's main record, while the partner rows are read into
      // sqlcontributionPartner.
      this.sqltableObject = this.sqlcontributionOwner;
      this.sqlcontributionPartner.Join_Voter();
      this.sqlcontributionPartner.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
      // Selects every contribution column plus the voter's id, names, suffix, home street and
      // contributor type for display in the grid.
      this.sqlcontributionPartner.SelectAll();
      this.sqlcontributionPartner.SelectColumn(this.sqlcontributionPartner.sqlvoter.ContactId);
      this.sqlcontributionPartner.SelectColumn(this.sqlcontributionPartner.sqlvoter.FirstName);
      this.sqlcontributionPartner.SelectColumn(this.sqlcontributionPartner.sqlvoter.LastName);
      this.sqlcontributionPartner.SelectColumn(this.sqlcontributionPartner.sqlvoter.Suffix);
      this.sqlcontributionPartner.SelectColumn(this.sqlcontributionPartner.sqlvoter.sqladdressHome.Street);
      this.sqlcontributionPartner.SelectColumn(this.sqlcontributionPartner.sqlvoter.ContributorTypeId);

      // The data table is created before the intId check, so a new owner (intId 0) still gets an
      // empty table with the right columns and no query runs.
      this.sqlcontributionPartner.CreateDataTable();
      if (intId == 0)
        return 0;
      this.SqlGroupOpen();
      // Loads partner rows whose PartnerCtrId equals intId, passed as an integer parameter inside
      // the SqlGroup open/close pair.
      this.SqlGroupRead((ExtCore.ExtCore_SqlTable)this.sqlcontributionPartner, this.sqlcontributionPartner.SelectPartnerCtrID(this.sqlgroupread.AddParm_Integer(intId)));
      this.SqlGroupClose();
      this.sqltableObject.RecordID = this.sqlcontributionOwner.ContributionId.Data;
      int num = 0;
      return num;
    }
    public override int Validate()
    {
      // Rows in the Deleted state are skipped. A remaining row with ContactId 0 shows the earmark
      // or partner message and returns 1, which blocks the save; otherwise the result is 0.
      if (this.sqlcontributionPartner.dtable.ActiveRowCount > 0)
      {
        for (int index = 0; index < this.sqlcontributionPartner.dtable.ActiveRowCount; ++index)
        {
          DataRow row = this.sqlcontributionPartner.dtable.Rows[index];
          if (row.RowState != DataRowState.Deleted)
          {
            this.sqlcontributionPartner.GetData(row);
            if (this.sqlcontributionPartner.ContactId.Data == 0)
            {
              if (sqlcontributionOwner.FlagEarmarkIncoming.Data) MessageBox.Show("A Contribution Conduit (" + this.context.global.VoterTitle + "), must be assigned to each earmarked contribution.");
              else MessageBox.Show("A Contribution Partner (" + this.context.global.VoterTitle + "), must be assigned to each partnership contribution.");
              return 1;
            }
          }
        }
      }
      return 0;
    }
    /// <summary>
    /// After the owner is written on sqlconn, the grid saves its rows on the same connection under
    /// the owner's ContributionId.
    /// </summary>
    public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn) => this.ctlPartnerCtr.Update(sqlconn, this.sqlcontributionOwner.ContributionId.Data);
    public void OnUpdate()
    {
      this.BoundControlsUpdated = true;
      this.SetUpdateButtonsEnableState();
    }
    public override void ActionApply()
    {
      this.StandardApply();
    }
    /// <summary>
    /// Repeats the ContactId check from Validate. On the first unassigned row it shows the message
    /// and returns before StandardUpdate is reached.
    /// </summary>
    public override void ActionUpdate()
    {
      if (this.sqlcontributionPartner.dtable.ActiveRowCount > 0)
      {
        for (int index = 0; index < sqlcontributionPartner.dtable.ActiveRowCount; ++index)
        {
          DataRow row = sqlcontributionPartner.dtable.Rows[index];
          if (row.RowState != DataRowState.Deleted)
          {
            sqlcontributionPartner.GetData(row);
            if (sqlcontributionPartner.ContactId.Data == 0)
            {
              if (this.sqlcontributionOwner.FlagEarmarkIncoming.Data) MessageBox.Show("A Contribution Conduit (" + this.context.global.VoterTitle + "), must be assigned to each earmarked contribution.");
              else MessageBox.Show("A Contribution Partner (" + this.context.global.VoterTitle + "), must be assigned to each partnership contribution.");
              return;
            }
          }
        }
      }
      this.StandardUpdate();
    }
  }
}
