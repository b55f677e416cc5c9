using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  /// <summary>
  /// Building the grid unit: PrepareBase makes the tool strip, the body panel and the grid;
  /// PrepareHandlers wires the grid's events to the unit once; PrepareSummaryGrid (re)builds the
  /// summary grid with its total row under the grid. Also the include column and the decimal and
  /// image column creators.
  /// </summary>
  public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
  {
    /// <summary>The form the unit reports progress and errors through.</summary>
    public ExtDesk_Form frmParent { get; set; }

    /// <summary>The grid index of the table's identity column.</summary>
    public int ColumnIdPosition
    {
      get { return datagridview.Columns[sqltable.descintegerIdentity.SqlGridColName].Index; }
    }

    public void PrepareBase()
    {
      toolstrip = new ExtDesk_ToolStrip(context);
      toolstrip.Dock = DockStyle.Top;
      toolstrip.GripStyle = ToolStripGripStyle.Hidden;

      panelBody = new ExtDesk_Panel(context);
      panelBody.Dock = DockStyle.Fill;

      datagridview = new ExtDesk_DataGridView(context);
      datagridview.datagridunit = this;
      datagridview.Dock = DockStyle.Fill;
      datagridview.AllowUserToAddRows = false;
      datagridview.AllowUserToDeleteRows = false;
      datagridview.MultiSelect = MultiSelect;
      datagridview.RowHeadersWidth = 25;

      panelBody.Controls.Add(datagridview);
      Controls.Add(panelBody);
      if (ShowToolStrip)
      {
        Controls.Add(toolstrip);
        if (!PrepareToolStripManually)
        {
          PrepareToolStrip(toolstrip);
        }
      }
    }

    /// <summary>
    /// Wires the grid's events to the unit's handlers; only the first call does anything.
    /// </summary>
    public void PrepareHandlers()
    {
      if (HandlersPrepared)
      {
        return;
      }
      HandlersPrepared = true;
      datagridview.Register_CellContentClick(OnCellContentClick);
      datagridview.Register_CellContextMenuStripNeeded(OnCellContextMenuStripNeeded);
      datagridview.Register_CellFormatting(OnCellFormatting);
      datagridview.Register_CellValueChanged(OnCellValueChanged);
      datagridview.Register_CellValuePushed(OnCellValuePushed);
      datagridview.Register_ColumnDisplayIndexChanged(OnColumnDisplayIndexChanged);
      datagridview.Register_ColumnWidthChanged(OnColumnWidthChanged);
      datagridview.Register_CurrentCellChanged(OnCurrentCellChanged);
      datagridview.Register_DataError(OnDataError);
      datagridview.Register_NewRowNeeded(OnNewRowNeeded);
      datagridview.Register_RowContextMenuStripNeeded(OnRowContextMenuStripNeeded);
      datagridview.Register_RowValidated(OnRowValidated);
      datagridview.Register_Scroll(OnScroll);
      datagridview.Register_Sorted(OnSorted);
      datagridview.Register_UserDeletingRow(OnUserDeletingRow);
      datagridview.EditingControlShowing += OnEditingControlShowing;
      datagridview.RegisterMouseDown(OnMouseDown);
      datagridview.RegisterMouseMove(OnMouseMove);
      datagridview.RegisterMouseUp(OnMouseUp);
      datagridview.RegisterDragDrop(OnDragDrop);
      datagridview.RegisterDragOver(OnDragOver);
      SizeChanged += OnSizeChanged;
    }

    /// <summary>
    /// Finishes the set-up that needs the unit placed in its parent and sized: the summary grid is
    /// fitted to the rows and lined up with the grid's columns.
    /// </summary>
    public virtual void PrepareAfter()
    {
      PrepareSummaryGrid_Size();
      PrepareSummaryGrid_Align();
    }

    /// <summary>
    /// (Re)builds the summary grid under the grid: one column per grid column, a total row, the
    /// totals worked out, then sized and lined up with the grid.
    /// </summary>
    public void PrepareSummaryGrid()
    {
      if (datagridviewSummary != null)
      {
        panelBody.Controls.Remove(datagridviewSummary);
        datagridviewSummary.Dispose();
        datagridviewSummary = null;
      }
      if (splitter != null)
      {
        panelBody.Controls.Remove(splitter);
        splitter.Dispose();
        splitter = null;
      }
      datagridviewrowTotal = null;
      if (!ShowSummary)
      {
        return;
      }

      datagridviewSummary = new ExtDesk_DataGridView(context);
      datagridviewSummary.datagridunit = this;
      datagridviewSummary.Dock = DockStyle.Bottom;
      datagridviewSummary.ColumnHeadersVisible = false;
      datagridviewSummary.AllowUserToAddRows = false;
      datagridviewSummary.AllowUserToDeleteRows = false;
      datagridviewSummary.AllowUserToResizeRows = false;
      datagridviewSummary.ReadOnly = true;
      datagridviewSummary.ScrollBars = ScrollBars.Horizontal;
      datagridviewSummary.RowHeadersWidth = datagridview.RowHeadersWidth;
      datagridviewSummary.Height = PreferredSummaryHeight;
      for (int i = 0; i < datagridview.Columns.Count; i++)
      {
        DataGridViewColumn datagridviewcolumn = datagridview.Columns[i];
        ExtDesk_DataGridViewTextBoxColumn datagridviewcolumnSummary = new ExtDesk_DataGridViewTextBoxColumn(context);
        datagridviewcolumnSummary.Name = datagridviewcolumn.Name;
        datagridviewcolumnSummary.Width = datagridviewcolumn.Width;
        datagridviewcolumnSummary.Visible = datagridviewcolumn.Visible;
        datagridviewcolumnSummary.DefaultCellStyle = datagridviewcolumn.DefaultCellStyle;
        datagridviewSummary.Columns.Add(datagridviewcolumnSummary);
      }
      datagridviewSummary.Register_Scroll(OnScrollSummary);

      splitter = new ExtDesk_Splitter(context);
      splitter.Dock = DockStyle.Bottom;
      splitter.Height = 3;

      panelBody.Controls.Add(splitter);
      panelBody.Controls.Add(datagridviewSummary);
      datagridview.BringToFront();

      PrepareSummaryGrid_CreateTotalRow();
      PrepareSummaryGrid_Refresh();
    }

    // ----- column creators

    /// <summary>
    /// The include check box column, bound to the table's Include value; its header check box
    /// includes or excludes all rows.
    /// </summary>
    public ExtDesk_DataGridViewCheckBoxColumn CreateIncludeColumn()
    {
      if (sqltable.dtable == null && !sqltable.Include.Selected)
      {
        sqltable.SelectColumn(sqltable.Include);
      }
      ExtDesk_DataGridViewCheckBoxColumn datagridviewcheckboxcolumn = CreateCheckBoxColumn(null, sqltable.Include.ColumnId, sqltable.Include.SqlGridColName, "", 25, true);
      datagridviewcheckboxcolumn.IncludeColumn = true;
      datagridviewcheckboxcolumn.Frozen = true;
      datagridviewcheckboxcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
      datagridviewcheckboxcolumn.BoolChanged = OnCellClick_Include;
      DataGridViewCheckBoxColumnInclude = datagridviewcheckboxcolumn;

      datagridviewcolumnheadercellcheckbox = new ExtDesk_DataGridViewColumnHeaderCellCheckBox(context);
      datagridviewcolumnheadercellcheckbox.OnCheckBoxClicked = OnIncludeHeaderCheckBoxClicked;
      datagridviewcheckboxcolumn.HeaderCell = datagridviewcolumnheadercellcheckbox;
      return datagridviewcheckboxcolumn;
    }

    /// <summary>
    /// The include column's header check box: checked includes every row, unchecked excludes
    /// every row.
    /// </summary>
    public bool OnIncludeHeaderCheckBoxClicked(bool flgValue, ref bool flgMixed)
    {
      if (flgValue)
      {
        OnClickIncludeAll(this, EventArgs.Empty);
      }
      else
      {
        OnClickExcludeAll(this, EventArgs.Empty);
      }
      flgMixed = false;
      return true;
    }

    public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
    {
      return CreateDecimalColumn_Format(descobj, strHeading, intWidth, "N2");
    }

    public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format(ExtCore_DescObj descobj, string strHeading, int intWidth, string strFormat)
    {
      if (sqltable.dtable == null && descobj.Selected == false)
      {
        sqltable.SelectColumn(descobj);
      }
      ExtDesk_DataGridViewDecimalColumn datagridviewdecimalcolumn = CreateDecimalColumn_Format(descobj.OwnerTable.JoinPath, descobj.ColumnId, descobj.SqlGridColName, strHeading, intWidth, strFormat);
      datagridviewdecimalcolumn.Extension.MergeKeyword = descobj.GetMergeKeyword();
      return datagridviewdecimalcolumn;
    }

    public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format(int intId, string strName, string strHeading, int intWidth, string strFormat)
    {
      return CreateDecimalColumn_Format(null, intId, strName, strHeading, intWidth, strFormat);
    }

    /// <summary>
    /// A right-aligned decimal column shown in strFormat (N0 to N6 or a custom pattern).
    /// </summary>
    public ExtDesk_DataGridViewDecimalColumn CreateDecimalColumn_Format(string strJoinPath, int intId, string strName, string strHeading, int intWidth, string strFormat)
    {
      EnsureColumnNotAlreadyDefined(strJoinPath, intId);
      ExtDesk_DataGridViewDecimalColumn datagridviewdecimalcolumn = new ExtDesk_DataGridViewDecimalColumn(context);
      datagridviewdecimalcolumn.DataPropertyName = strName;
      datagridviewdecimalcolumn.Extension.JoinPath = strJoinPath;
      datagridviewdecimalcolumn.Extension.ID = intId;
      datagridviewdecimalcolumn.Name = strName;
      datagridviewdecimalcolumn.HeaderText = strHeading;
      datagridviewdecimalcolumn.Width = intWidth;
      datagridviewdecimalcolumn.SortMode = InitialSortMode;
      datagridviewdecimalcolumn.SetDecimalFormat(strFormat);
      WidthWhenCompletelyVisible += intWidth;
      if (intWidth == 0)
      {
        datagridviewdecimalcolumn.Visible = false;
      }
      datagridview.LastDataGridViewColumn = datagridviewdecimalcolumn;
      datagridview.Columns.Add(datagridviewdecimalcolumn);
      datagridviewdecimalcolumn.CreateMenu();
      return datagridviewdecimalcolumn;
    }

    public ExtDesk_DataGridViewImageColumn CreateImageColumn(string strName, string strHeading, int intWidth)
    {
      return CreateImageColumn(null, 0, strName, strHeading, intWidth, null, false);
    }

    public ExtDesk_DataGridViewImageColumn CreateImageColumn(int intId, string strName, string strHeading, int intWidth, Image[] images, bool flgTrueFalse)
    {
      return CreateImageColumn(null, intId, strName, strHeading, intWidth, images, flgTrueFalse);
    }

    public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, object objImages)
    {
      return CreateImageColumn(descobj, descobj.SqlGridColName, strHeading, intWidth, (Image[])objImages, false);
    }

    public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, Image[] images, bool flgTrueFalse)
    {
      return CreateImageColumn(descobj, descobj.SqlGridColName, strHeading, intWidth, images, flgTrueFalse);
    }

    /// <summary>
    /// An image column for descobj (selected on the table first when no data is loaded yet): an
    /// integer value picks the image of images, a true/false value the second or first image.
    /// </summary>
    public ExtDesk_DataGridViewImageColumn CreateImageColumn(ExtCore_DescObj descobj, string strName, string strHeading, int intWidth, Image[] images, bool flgTrueFalse)
    {
      if (descobj == null)
      {
        return CreateImageColumn(null, 0, strName, strHeading, intWidth, images, flgTrueFalse);
      }
      if (sqltable.dtable == null && descobj.Selected == false)
      {
        sqltable.SelectColumn(descobj);
      }
      ExtDesk_DataGridViewImageColumn datagridviewimagecolumn = CreateImageColumn(descobj.OwnerTable.JoinPath, descobj.ColumnId, strName, strHeading, intWidth, images, flgTrueFalse);
      datagridviewimagecolumn.Extension.MergeKeyword = descobj.GetMergeKeyword();
      return datagridviewimagecolumn;
    }

    public ExtDesk_DataGridViewImageColumn CreateImageColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, Image[] images, bool flgTrueFalse)
    {
      if (intId != 0)
      {
        EnsureColumnNotAlreadyDefined(strJoinPath, intId);
      }
      ExtDesk_DataGridViewImageColumn datagridviewimagecolumn = (images == null) ? new ExtDesk_DataGridViewImageColumn(context) : new ExtDesk_DataGridViewImageColumn(context, images, flgTrueFalse);
      datagridviewimagecolumn.DataPropertyName = strName;
      datagridviewimagecolumn.Extension.JoinPath = strJoinPath;
      datagridviewimagecolumn.Extension.ID = intId;
      datagridviewimagecolumn.Name = strName;
      datagridviewimagecolumn.HeaderText = strHeading;
      datagridviewimagecolumn.Width = intWidth;
      WidthWhenCompletelyVisible += intWidth;
      if (intWidth == 0)
      {
        datagridviewimagecolumn.Visible = false;
      }
      datagridview.LastDataGridViewColumn = datagridviewimagecolumn;
      datagridview.Columns.Add(datagridviewimagecolumn);
      datagridviewimagecolumn.CreateMenu();
      return datagridviewimagecolumn;
    }

    // ----- link columns

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap)
    {
      if (sqltable.dtable == null && descobj.Selected == false)
      {
        sqltable.SelectColumn(descobj);
      }
      ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = CreateLinkColumn(descobj.OwnerTable.JoinPath, descobj.ColumnId, descobj.SqlGridColName, strHeading, intWidth, flgWordWrap, descobj.GetDataType());
      datagridviewlinkcolumn.Extension.MergeKeyword = descobj.GetMergeKeyword();
      datagridview.LastDataGridViewColumn = datagridviewlinkcolumn;
      return datagridviewlinkcolumn;
    }

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore_DescObj descobjRef)
    {
      return CreateLinkColumn(descobj, strHeading, intWidth, descobj.WordWrapDefault, delegateopenexisting, descobjRef);
    }

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting_Integer delegateopenexistinginteger, ExtCore_DescObj descobjRef)
    {
      return CreateLinkColumn(descobj, strHeading, intWidth, descobj.WordWrapDefault, delegateopenexistinginteger, descobjRef);
    }

    /// <summary>
    /// A link column for descobj whose click opens the record through the handler, keyed by
    /// descobjRef (descobj itself when none is given).
    /// </summary>
    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap, ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore_DescObj descobjRef)
    {
      ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = CreateLinkColumn(descobj, strHeading, intWidth, flgWordWrap);
      RegisterOpenExisting(descobjRef ?? descobj, delegateopenexisting);
      return datagridviewlinkcolumn;
    }

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap, ExtCore_Delegate_OpenExisting_Integer delegateopenexistinginteger, ExtCore_DescObj descobjRef)
    {
      ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = CreateLinkColumn(descobj, strHeading, intWidth, flgWordWrap);
      RegisterOpenExisting(descobjRef ?? descobj, delegateopenexistinginteger);
      return datagridviewlinkcolumn;
    }

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting delegateopenexisting)
    {
      return CreateLinkColumn(descobj, strHeading, intWidth, delegateopenexisting, null);
    }

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting_Long delegateopenexistinglong)
    {
      return CreateLinkColumn(descobj, strHeading, intWidth, descobj.WordWrapDefault, delegateopenexistinglong, null);
    }

    /// <summary>
    /// A link column for descobj at the grid's own default column width (100).
    /// </summary>
    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading)
    {
      return CreateLinkColumn(descobj, strHeading, 100);
    }

    /// <summary>
    /// A link column over the data column strName that no descriptor stands for.
    /// </summary>
    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(string strName, string strHeading, int intWidth)
    {
      return CreateLinkColumn(0, strName, strHeading, intWidth);
    }

    /// <summary>
    /// A text box column for descobj at the grid's own default column width (100).
    /// </summary>
    public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore_DescObj descobj, string strHeading)
    {
      return CreateTextBoxColumn(descobj, strHeading, 100);
    }

    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(int intId, string strName, string strHeading, int intWidth)
    {
      return CreateLinkColumn(intId, strName, strHeading, intWidth, false);
    }

    /// <summary>
    /// A link column for descobj (selected on the table first when no data is loaded yet).
    /// </summary>
    public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
    {
      return CreateLinkColumn(descobj, strHeading, intWidth, descobj.WordWrapDefault);
    }
      /// <summary>
    /// The columns of the built-in (system) format. A grid unit with a system format overrides
    /// this; the base only reports that it was not.
    /// </summary>
    public virtual void Prepare_SystemFormat()
    {
      ExtDesk_Util.DisplayError($"{ExtCore_Debug.GetSourceLoc()} - this method should have been overridden.");
    }

    /// <summary>
    /// Selects on the table the columns the system format shows. Overridden by grid units; the
    /// base selects nothing.
    /// </summary>
    public virtual void Prepare_SystemSelect()
    {
    }

    /// <summary>
    /// Registers the table's link handlers and owner before the data table is made. Overridden by
    /// grid units; the base registers nothing.
    /// </summary>
    public virtual void Prepare_SetDataTableLinks()
    {
    }

    /// <summary>
    /// Creates the grid's columns when the caller builds them itself. Overridden by grid units;
    /// the base creates none.
    /// </summary>
    public virtual void PrepareColumns()
    {
    }

    /// <summary>
    /// Lays out the grid for sqltableParm (made by Prepare_CreateTable): the saved default format
    /// for the table and location when there is one (or the one set beforehand), else the system
    /// format over a new data table bound to the grid. The system select runs either way, so the
    /// keys the unit works with are always read.
    /// </summary>
    public void Prepare_Format(ExtCore_SqlTable sqltableParm)
    {
      sqltable = sqltableParm;
      Prepare_SystemSelect();
      Prepare_SetDataTableLinks();
      if (FormatHeaderId == 0)
      {
        FormatHeaderId = ExtCore_SqlTable_FormatDefault.GetDefaultFormat(context, null, sqltable.TableId, LocationId);
      }
      if (FormatHeaderId != 0)
      {
        Prepare_CustomFormat(sqltable);
        Prepare_AfterCustomFormat(sqltable);
        return;
      }
      sqltable.CreateDataTable();
      SetDataSource(sqltable);
      sqltable.GridControl = this;
      Prepare_SystemFormat();
      SetFormatName(0, "<System Format>");
    }

    /// <summary>
    /// Prepares the map panel made by GetMapBrowserPanel the first time the map is shown.
    /// </summary>
    public virtual async System.Threading.Tasks.Task<int> PrepareMapBrowserPanel()
    {
      await MapBrowserPanel.PrepareAsync();
      return 0;
    }
  }
}
