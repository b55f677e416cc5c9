/*
 * Lists import column aliases, each naming an import column, read through the license database
 * held in the global context. The list's table is joined to the import column table, so each row
 * shows the column its alias points to. ActionOpenNew opens an alias card as a modal dialog and
 * registers OnRecordCreated, which adds the created record to the grid using the card's map-to
 * choice. The New button is hidden unless the table's database is the license database.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
  //**************************************************************
  //TrlDesk_List_ImportColumnAlias
  //**************************************************************
  public class TrlDesk_List_ImportColumnAlias : TrlDesk_Panel_List
  {
    /// <summary>
    /// Alias table bound to context.global.sqldatabaseLicense in both constructors, with the import
    /// column join added by Join_ImportColumn.
    /// </summary>
    private TrlCore_SqlTable_ImportColumnAlias sqlimportalias { get; set; }
    /// <summary>
    /// Kept in a field so OnRecordCreated can read ctlMapTo from the card that ActionOpenNew
    /// opened. It is replaced each time ActionOpenNew runs.
    /// </summary>
    private TrlDesk_Card_ImportColumnAlias cardAlias;

    //==============================================================
    //TrlDesk_List_ImportColumnAlias - constructor
    //==============================================================
    public TrlDesk_List_ImportColumnAlias(TrlCore_Context context, ExtDesk_Form formCreator)
      : base(context, formCreator)
    {
      sqlimportalias = new TrlCore_SqlTable_ImportColumnAlias(context, context.global.sqldatabaseLicense);
      EnableMenuFileInternal = true;
      // This constructor hides New unless IsLicense is true, while the single-argument constructor
      // tests the lowered database name instead.
      if (sqlimportalias.sqldatabase.IsLicense == false) ShowNewButton = false;
      AllowExport = context.global.AllowExport;
      sqlimportalias.Join_ImportColumn();
      sqltable = sqlimportalias;
      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "Import Column Alias List";
      LaunchProgressMessage = "Preparing import column alias list...";
    }//TrlDesk_List_ImportColumnAlias

    //==============================================================
    //TrlDesk_List_ImportColumnAlias - constructor
    //==============================================================
    public TrlDesk_List_ImportColumnAlias(TrlCore_Context context)
      : base(context)
    {
      sqlimportalias = new TrlCore_SqlTable_ImportColumnAlias(context, context.global.sqldatabaseLicense);
      // Compares the lowered name, so "License" and "LICENSE" both keep the New button. This
      // constructor also leaves EnableMenuFileInternal unset.
      if (sqlimportalias.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
      AllowExport = context.global.AllowExport;
      sqlimportalias.Join_ImportColumn();
      sqltable = sqlimportalias;
      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "Import Column Alias List";
      LaunchProgressMessage = "Preparing import column alias list...";
    }//TrlDesk_List_ImportColumnAlias

    //==============================================================
    //ActionOpenNew
    //==============================================================
    public override void ActionOpenNew()
    {
      cardAlias = new TrlDesk_Card_ImportColumnAlias(context, this);
      // RecordID is set to 0 before launch, and the record the card creates comes back through
      // OnRecordCreated, registered on the next line.
      cardAlias.RecordID = 0;
      cardAlias.RegisterRecordCreated(new ExtCore_Delegate_RecordCreated(OnRecordCreated));
      cardAlias.LaunchAsModalDialog();
      // Frees the card after the dialog returns; the cardAlias field still refers to it
      // afterwards.
      cardAlias.FreeResources();
    }//ActionOpenNew

    //==============================================================
    //Launch
    //==============================================================
    public static new void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      ExtDesk_Panel_List form = new TrlDesk_List_ImportColumnAlias(context, (ExtDesk_Form)sender);
      form.LaunchAsMDIForm(true, null);
    }//Launch

    //==============================================================
    //OnRecordCreated
    //==============================================================
    public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
    {
      // Adds a grid row without running a new query: the list table is reset, the created record's
      // fields are copied in, and the joined import column ID and name are filled from the card's
      // map-to control. All of this has to happen before CreateDataRow builds the row.
      sqlimportalias.SqlInitialize();
      sqlimportalias.CopySelected(sqltable, true, true);
      sqlimportalias.sqlimportcolumn.ImportColumnId.Data = cardAlias.ctlMapTo.GetId();
      sqlimportalias.sqlimportcolumn.ColumnName.Text = cardAlias.ctlMapTo.Text;
      sqlimportalias.CreateDataRow();
      // Positions on the last row, where the new record is expected after CreateDataRow, then
      // refreshes the grid caption.
      DataGridUnit.PositionLastRow();
      SetGridCaption();
    }//OnRecordCreated

    //==============================================================
    //PrepareControls
    //==============================================================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("Import Column Aliases");
    }// PrepareControls

    //==============================================================
    //PrepareMenu_Edit
    //==============================================================
    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }//PrepareMenu_Edit

    //==============================================================
    //PrepareMenu_File
    //==============================================================
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }//PrepareMenu_File

    //==============================================================
    //SetHeading
    //==============================================================
    public override void SetHeading()
    {
      DeleteAllColumns();
      CreateIncludeColumn();
      // Two columns share the header ID: the first is the alias ID and the second is the ID of the
      // import column it maps to.
      CreateTextBoxColumn(sqlimportalias.ImportAliasId,                "ID",                50);
      CreateLinkColumn(sqlimportalias.Alias,                           "Column Alias",      250);
      CreateTextBoxColumn(sqlimportalias.sqlimportcolumn.ImportColumnId,   "ID",                50);
      CreateTextBoxColumn(sqlimportalias.sqlimportcolumn.ColumnName,       "Column Name",       250);
    }//SetHeading

    //==============================================================
    //SetSqlSelect
    //==============================================================
    public override void SetSqlSelect()
    {
      SelectClear();
      // Selects Include plus the four fields SetHeading shows, two from the alias table and two
      // from the import column join.
      SelectColumn(sqlimportalias.Include);
      SelectColumn(sqlimportalias.ImportAliasId);
      SelectColumn(sqlimportalias.Alias);
      SelectColumn(sqlimportalias.sqlimportcolumn.ImportColumnId);
      SelectColumn(sqlimportalias.sqlimportcolumn.ColumnName);
    }//SetSqlSelect

    //==============================================================
    //UpgradeCache
    //==============================================================
    public override void UpgradeCache()
    {
    }//UpgradeCache
  }//TrlDesk_List_ImportColumnAlias
}
