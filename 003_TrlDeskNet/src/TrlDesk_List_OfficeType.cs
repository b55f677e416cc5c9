/*
 * Lists office types, each shown with the name of its nation, in a panel whose sqltable is an
 * office type table joined to its search tables. Either constructor builds and joins the table,
 * then hands it to the base. The base uses SetHeading and SetSqlSelect to build the grid and the
 * query. IsMaster decides whether the ID and description are links or plain text, and the New
 * button stays only for a database named "license".
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_List_OfficeType : TrlDesk_Panel_List
  {
    /// <summary>
    /// Created and joined in each constructor before it is assigned to sqltable.
    /// </summary>
    private TrlCore.TrlCore_SqlTable_OfficeType sqlofficetype { get; set; }

    public TrlDesk_List_OfficeType(TrlCore.TrlCore_Context context, ExtDeskNet.ExtDesk_Form formCreator)
      : base(context, formCreator)
    {
      this.sqlofficetype = new TrlCore.TrlCore_SqlTable_OfficeType(context);
      this.EnableMenuFileInternal = true;
      // The name is lowercased first, so "LICENSE" keeps the New button while "Sales" hides it.
      if (this.sqlofficetype.sqldatabase.DatabaseNameProperty.ToLower() != "license") this.ShowNewButton = false;
      this.AllowExport = context.global.AllowExport;
      // The join has to happen before SetHeading and SetSqlSelect run, because both read
      // sqlofficetype.sqlnation.NationName.
      this.sqlofficetype.JoinSearchTables();
      this.sqltable = this.sqlofficetype;
      this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Office Type List";
      this.LaunchProgressMessage = "Preparing office type list...";
    }
    /// <summary>
    /// Same steps as the constructor above, but without a form creator and without setting
    /// EnableMenuFileInternal.
    /// </summary>
    public TrlDesk_List_OfficeType(TrlCore.TrlCore_Context context)
      : base(context)
    {
      this.sqlofficetype = new TrlCore.TrlCore_SqlTable_OfficeType(context);
      if (this.sqlofficetype.sqldatabase.DatabaseNameProperty.ToLower() != "license") this.ShowNewButton = false;
      this.AllowExport = context.global.AllowExport;
      this.sqlofficetype.JoinSearchTables();
      this.sqltable = this.sqlofficetype;
      this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Office Type List";
      this.LaunchProgressMessage = "Preparing office type list...";
    }
    public override void ActionOpenNew()
    {
      ExtDeskNet.ExtDesk_Panel_Card card;

      card = new TrlDesk_Card_OfficeType(this.context, this);
      // RecordID 0 marks the card as a new office type. The card is freed once the modal dialog
      // returns.
      card.RecordID = 0;
      card.LaunchAsModalDialog();
      card.FreeResources();
    }
    public static void Launch(System.Object sender, EventArgs eventargs)
    {
      // The sender is cast to ExtDesk_Form on the next line, so it must be one.
      var context = (TrlCore.TrlCore_Context) sender.GetContext();

      ExtDeskNet.ExtDesk_Panel_List panel = new TrlDesk_List_OfficeType(context: context, formCreator: (ExtDeskNet.ExtDesk_Form)sender);
      panel.LaunchAsMDIForm(true);
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("Office Types");
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {

    }
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
      // Developer-only entry, placed on the top-level File menu.
      if (this.context.global.Developer) menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
    }
    public override void SetHeading()
    {
      base.DeleteAllColumns();

      base.CreateIncludeColumn();
      // Master tables show the ID and description as link columns. Otherwise they are plain text.
      // The nation, federal flag and code columns are the same either way.
      if (this.sqlofficetype.IsMaster) base.CreateLinkColumn(this.sqlofficetype.OfficeTypeId, strHeading: "ID", intWidth: 50);
      else base.CreateTextBoxColumn(this.sqlofficetype.OfficeTypeId, strHeading: "ID", intWidth: 50);
      // Comes from the nation table brought in by JoinSearchTables.
      base.CreateTextBoxColumn(this.sqlofficetype.sqlnation.NationName, strHeading: "Nation", intWidth: 150);
      if (this.sqlofficetype.IsMaster) base.CreateLinkColumn(this.sqlofficetype.OfficeDescription, strHeading: "Office Description", intWidth: 250);
      else base.CreateTextBoxColumn(this.sqlofficetype.OfficeDescription, strHeading: "Office Description", intWidth: 250);
      base.CreateCheckBoxColumn(this.sqlofficetype.Federal, strHeading: "Federal", intWidth: 50);
      base.CreateTextBoxColumn(this.sqlofficetype.FederalOfficeTypeCode, strHeading: "Office Type Code", intWidth: 50);
    }
    public override void SetSqlSelect()
    {
      base.SelectClear();

      // Selects every field that SetHeading shows, in any order, plus Include.
      base.SelectColumn(this.sqlofficetype.Include);
      base.SelectColumn(this.sqlofficetype.FederalOfficeTypeCode);
      base.SelectColumn(this.sqlofficetype.sqlnation.NationName);
      base.SelectColumn(this.sqlofficetype.OfficeDescription);
      base.SelectColumn(this.sqlofficetype.Federal);
      base.SelectColumn(this.sqlofficetype.OfficeTypeId);
    }

    public override void UpgradeCache()
    {
      // Refreshes the global office type cache by calling GetOfficeTypes with true.
      this.context.global.GetOfficeTypes(true);
    }
  }
}
