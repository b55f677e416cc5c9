/*
 * Lists FEC expenditure categories in an MDI grid, with the New button kept only when the category
 * table's database is named license. Two constructors set up the same table and launch details,
 * and the one taking a creator form, which Launch uses, also turns on the internal file menu.
 * Developers get an extra internal upgrade item in the File menu. SetHeading makes the ID and
 * description columns links only when the table reports IsMaster.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
  //**************************************************************
  //TrlDesk_List_FECExpenditureCategory
  //**************************************************************
  public class TrlDesk_List_FECExpenditureCategory : TrlDesk_Panel_List
  {
    /// <summary>
    /// Category table created in both constructors. JoinSearchTables is called on it before it
    /// becomes the base sqltable.
    /// </summary>
    private TrlCore_SqlTable_ExpenditureCategoryFEC sqlexpenditurecategoryfec { get; set; }

    //==============================================================
    //TrlDesk_List_FECExpenditureCategory - constructor
    //==============================================================
    public TrlDesk_List_FECExpenditureCategory(TrlCore_Context context, ExtDesk_Form formCreator)
      : base(context, formCreator)
    {
      // Only this constructor sets EnableMenuFileInternal; the single-argument constructor leaves
      // it as the base sets it.
      EnableMenuFileInternal = true;
      sqlexpenditurecategoryfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context);
      // The name is lowered before the comparison, so "License" or "LICENSE" keep the New button
      // and any other name hides it.
      if (sqlexpenditurecategoryfec.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
      AllowExport = context.global.AllowExport;
      sqlexpenditurecategoryfec.JoinSearchTables();
      sqltable = sqlexpenditurecategoryfec;
      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "FEC Expenditure Category List";
      LaunchProgressMessage = "Preparing FEC expenditure category list...";
    }//TrlDesk_List_FECExpenditureCategory

    //==============================================================
    //TrlDesk_List_FECExpenditureCategory - constructor
    //==============================================================
    public TrlDesk_List_FECExpenditureCategory(TrlCore_Context context)
      : base(context)
    {
      // Repeats the setup of the other constructor except for EnableMenuFileInternal, so a change
      // made to one usually belongs in both.
      sqlexpenditurecategoryfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context);
      if (sqlexpenditurecategoryfec.sqldatabase.DatabaseNameProperty.ToLower() != "license") ShowNewButton = false;
      AllowExport = context.global.AllowExport;
      sqlexpenditurecategoryfec.JoinSearchTables();
      sqltable = sqlexpenditurecategoryfec;
      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "FEC Expenditure Category List";
      LaunchProgressMessage = "Preparing FEC expenditure category list...";
    }//TrlDesk_List_FECExpenditureCategory

    //==============================================================
    //Launch
    //==============================================================
    public static new void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      // Uses the two-argument constructor, so a list opened this way has the internal file menu
      // enabled and passes the sender to the base as formCreator.
      ExtDesk_Panel_List form = new TrlDesk_List_FECExpenditureCategory(context, (ExtDesk_Form)sender);
      form.LaunchAsMDIForm(true, null);
    }//Launch

    //==============================================================
    //PrepareControls
    //==============================================================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("FEC Expenditure Categories");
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
      // Added only when context.global.Developer is true; otherwise this override adds nothing to
      // the File menu.
      if (context.global.Developer) menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
    }//PrepareMenu_File

    //==============================================================
    //SetHeading
    //==============================================================
    public override void SetHeading()
    {
      DeleteAllColumns();
      CreateIncludeColumn();
      // For an IsMaster table, the ID and description are link columns; otherwise both are plain
      // text. The code column is plain text in either case.
      if (sqlexpenditurecategoryfec.IsMaster) CreateLinkColumn(    sqlexpenditurecategoryfec.FecExpenditureCategoryId,       "ID",                   50);
      else CreateTextBoxColumn(sqlexpenditurecategoryfec.FecExpenditureCategoryId,                                           "ID",                   50);
      if (sqlexpenditurecategoryfec.IsMaster) CreateLinkColumn(    sqlexpenditurecategoryfec.FecExpenditureCategoryDescript, "Expenditure Description", 250);
      else CreateTextBoxColumn(sqlexpenditurecategoryfec.FecExpenditureCategoryDescript,                                     "Expenditure Description", 250);
      CreateTextBoxColumn(      sqlexpenditurecategoryfec.FecExpenditureCategoryCode,    "Expenditure Code",       50);
    }//SetHeading

    //==============================================================
    //SetSqlSelect
    //==============================================================
    public override void SetSqlSelect()
    {
      // Include feeds the include column, and the other three fields match the three columns built
      // in SetHeading.
      SelectClear();
      SelectColumn(sqlexpenditurecategoryfec.Include);
      SelectColumn(sqlexpenditurecategoryfec.FecExpenditureCategoryId);
      SelectColumn(sqlexpenditurecategoryfec.FecExpenditureCategoryDescript);
      SelectColumn(sqlexpenditurecategoryfec.FecExpenditureCategoryCode);
    }//SetSqlSelect
  }//TrlDesk_List_FECExpenditureCategory
}
