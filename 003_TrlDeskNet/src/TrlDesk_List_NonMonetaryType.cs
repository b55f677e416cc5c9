/*
 * Lists non-monetary types in a panel whose sqltable is a non-monetary type table created by this
 * panel. The grid fetches every table column plus Include, and shows ID, description, unit of
 * measure and value per unit. ActionOpenNew opens a card for a new entry. A developer-only
 * internal menu item reloads the table's default contents inside one audited transaction.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_List_NonMonetaryType : TrlDesk_Panel_List
  {
    /// <summary>
    /// Set once in the constructor, where the table's panelformOwner_Actual is pointed back at this
    /// panel before the table becomes sqltable.
    /// </summary>
    private TrlCore.TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype { get; set; }

    public TrlDesk_List_NonMonetaryType(TrlCore.TrlCore_Context context)
      : base(context)
    {
      this.EnableMenuFileInternal = true;
      this.AllowExport = context.global.AllowExport;
      this.sqlnonmonetarytype = new TrlCore.TrlCore_SqlTable_NonMonetaryType(context);
      this.sqlnonmonetarytype.panelformOwner_Actual = this;
      this.sqltable = this.sqlnonmonetarytype;
      this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Non-Monetary List";
      this.LaunchProgressMessage = "Preparing non-monetary list...";
    }

    public override void ActionOpenNew()
    {
      ExtDeskNet.ExtDesk_Panel_Card card;

      card = new TrlDesk_Card_NonMonetaryType(this.context, this);
      card.RecordID = 0;
      // Unlike the other list panels in these files, this card is prepared before it is launched.
      card.Prepare();
      card.LaunchAsModalDialog();
      card.FreeResources();
    }

    public override void ActionRefresh()
    {
      // Refresh is handed straight to the base class's StandardRefresh.
      base.StandardRefresh();
    }
    public static void Launch(System.Object sender, EventArgs eventargs)
    {
      var context = (TrlCore.TrlCore_Context)sender.GetContext();

      TrlDesk_Panel_List panel = new TrlDesk_List_NonMonetaryType(context);
      panel.formCreator = (ExtDesk_Form)sender;
      panel.LaunchAsMDIForm(true);
    }
    /// <summary>
    /// Works on the non-monetary type table of the primary database in context.global, not on this
    /// panel's own sqlnonmonetarytype.
    /// </summary>
    public void OnClick_Load(System.Object sender, EventArgs eventargs)
    {
      DialogResult eResult;
      ExtCore.ExtCore_SqlConn eConn = null;
      var table = this.context.global.sqldatabasePrimary.sqlnonmonetarytype;

      eResult = ExtDesk_MessageBox.VerifyIntent(this, "The Non-Monetary Type table will be loaded with default values as supplied by Trail Blazer.  Do you wish to proceed?");
      // Only Cancel stops here; any other result from VerifyIntent goes on to the load.
      if (eResult == DialogResult.Cancel) return;

      // LoadPostUpgrade and SqlLoad both run on the connection opened here, between this call and
      // CommitAuditTran, under the audit label "Load Non-Monetary Type table".
      table.BeginAuditTran(ref eConn, 0, 0, "Load Non-Monetary Type table");
      table.LoadPostUpgrade(eConn, this.context.global.ApplMode);
      table.SqlLoad(eConn);
      table.CommitAuditTran(ref eConn);

      ExtCore_Util.DisplayResult(context, this, "Non-Monetary Type table loaded");
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("NonMonetary Types");
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {

    }
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
      // Developer-only, and placed in the internal File submenu.
      if (this.context.global.Developer) menufileinternalsi.Add("[Internal] Load initial values", this.OnClick_Load);
    }
    public override void SetHeading()
    {
      base.DeleteAllColumns();

      base.CreateIncludeColumn();
      base.CreateLinkColumn(this.sqlnonmonetarytype.NonMonetaryTypeId, strHeading: "ID", intWidth: 30);
      base.CreateLinkColumn(this.sqlnonmonetarytype.Description, strHeading: "Description", intWidth: 170);
      base.CreateTextBoxColumn(this.sqlnonmonetarytype.UnitOfMeasure, strHeading: "Unit Of Measure", intWidth: 70);
      base.CreateTextBoxColumn(this.sqlnonmonetarytype.ValuePerUnitOfMeasure, strHeading: "Value Per Unit", intWidth: 70);
    }
    public override void SetSqlSelect()
    {
      base.SelectClear();

      // SelectAll fetches every column, and Include is then selected explicitly as well.
      base.SelectAll();
      base.SelectColumn(this.sqlnonmonetarytype.Include);
    }
  }
}
