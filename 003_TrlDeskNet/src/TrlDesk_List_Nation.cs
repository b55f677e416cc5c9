/*
 * Shows nation records in a list panel whose inherited sqltable is a nation SQL table created
 * here. Either constructor sets up the panel. The base then uses SetHeading for the grid columns
 * and SetSqlSelect for the fetched fields, and ActionOpenNew opens a nation card for a new record.
 * The column style depends on the table's IsMaster flag, and the New button stays only when the
 * database is named "license".
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
  public class TrlDesk_List_Nation : TrlDesk_Panel_List
  {
    /// <summary>
    /// Created in each constructor and then also assigned to the inherited sqltable, so both
    /// references point at the same table object.
    /// </summary>
    private TrlCore.TrlCore_SqlTable_Nation sqlnation;

    public TrlDesk_List_Nation(TrlCore.TrlCore_Context context, ExtDeskNet.ExtDesk_Form formCreator)
      : base(context, formCreator)
    {
      this.sqlnation = new TrlCore.TrlCore_SqlTable_Nation(context);
      this.EnableMenuFileInternal = true;
      // The database name is lowercased before the comparison. "License" or "LICENSE" keeps the
      // New button, and any other name, such as "Sales", hides it.
      if (this.sqlnation.sqldatabase.DatabaseNameProperty.ToLower() != "license") this.ShowNewButton = false;
      this.AllowExport = context.global.AllowExport;
      this.sqltable = this.sqlnation;
      this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Nation List";
      this.LaunchProgressMessage = "Preparing nation list...";
    }
    /// <summary>
    /// Same setup as the constructor above, but with no form creator and no EnableMenuFileInternal
    /// assignment.
    /// </summary>
    public TrlDesk_List_Nation(TrlCore.TrlCore_Context context)
      : base(context)
    {
      this.sqlnation = new TrlCore.TrlCore_SqlTable_Nation(context);
      if (this.sqlnation.sqldatabase.DatabaseNameProperty.ToLower() != "license") this.ShowNewButton = false;
      this.AllowExport = context.global.AllowExport;
      this.sqltable = this.sqlnation;
      this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Nation List";
      this.LaunchProgressMessage = "Preparing nation list...";
    }
    public override void ActionOpenNew()
    {
      ExtDeskNet.ExtDesk_Panel_Card card;

      card = new TrlDesk_Card_Nation(this.context, this);
      // RecordID 0 is what this panel passes when the card is for a new nation.
      card.RecordID = 0;
      card.LaunchAsModalDialog();
      // Called after LaunchAsModalDialog returns, to release the card built above.
      card.FreeResources();
    }
    public static void Launch(System.Object sender, EventArgs eventargs)
    {
      // The sender must be an ExtDesk_Form, because the next line casts it to one to use as the
      // form creator; a sender of any other type makes that cast throw.
      var context = (TrlCore.TrlCore_Context) sender.GetContext();

      ExtDeskNet.ExtDesk_Panel_List panel = new TrlDesk_List_Nation(context: context, formCreator: (ExtDeskNet.ExtDesk_Form)sender);
      panel.LaunchAsMDIForm(true);
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("Nations");
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {

    }
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
      // Developer-only entry, added to the top-level File menu rather than to menufileinternalsi.
      if (this.context.global.Developer) menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
    }
    public override void SetHeading()
    {
      base.DeleteAllColumns();

      base.CreateIncludeColumn();
      // Master tables get clickable link columns for ID, code and name. Otherwise plain text
      // columns are used and the three currency fields are shown as well.
      if (this.sqlnation.IsMaster)
      {
        base.CreateLinkColumn(this.sqlnation.NationId, strHeading: "ID", intWidth: 50);
        base.CreateLinkColumn(this.sqlnation.NationCode, strHeading: "Nation Code", intWidth: 50);
        base.CreateLinkColumn(this.sqlnation.NationName, strHeading: "Nation Name", intWidth: 250);
      }
      else
      { 
        base.CreateTextBoxColumn(this.sqlnation.NationId, strHeading: "ID", intWidth: 50);
        base.CreateTextBoxColumn(this.sqlnation.NationCode, strHeading: "Nation Code", intWidth: 50);
        base.CreateTextBoxColumn(this.sqlnation.NationName, strHeading: "Nation Name", intWidth: 250);
        base.CreateTextBoxColumn(this.sqlnation.CurrencyName, strHeading: "Currency Name", intWidth: 65);
        base.CreateTextBoxColumn(this.sqlnation.CurrencyCode, strHeading: "Currency Code", intWidth: 65);
        base.CreateTextBoxColumn(this.sqlnation.CurrencyUnicodeHex, strHeading: "Currency Unicode Hex", intWidth: 65);
      }
      base.CreateCheckBoxColumn(this.sqlnation.Active, strHeading: "Active", intWidth: 50);
    }
    public override void SetSqlSelect()
    {
      base.SelectClear();

      // The selection does not depend on IsMaster, so the currency fields are fetched even when
      // SetHeading leaves them out.
      base.SelectColumn(this.sqlnation.Include);
      base.SelectColumn(this.sqlnation.NationCode);
      base.SelectColumn(this.sqlnation.NationName);
      base.SelectColumn(this.sqlnation.NationId);
      base.SelectColumn(this.sqlnation.CurrencyName);
      base.SelectColumn(this.sqlnation.CurrencyCode);
      base.SelectColumn(this.sqlnation.CurrencyUnicodeHex);
      base.SelectColumn(this.sqlnation.Active);
    }

    public override void UpgradeCache()
    {
      // Refreshes the global nation cache by calling GetNations with true.
      this.context.global.GetNations(true);
    }
  }
}
