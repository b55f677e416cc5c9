/*
 * Builds link, date-time link, phone and text-box columns for the unit's grid view, with one
 * family of overloads for each column kind. Descriptor-based overloads first ask the SQL table to
 * select the descriptor's column, which they can do only while no data table exists yet. They then
 * reject unselected or hidden descriptors, pick a value type from the descriptor's runtime class
 * and pass the join path, column id and grid column name to a core builder. The core builders set
 * sort mode, width, visibility, word wrap and value type, add to the running visible width, record
 * the column as the grid's last column and add it to the grid. CreateSeparator acts on whichever
 * column was recorded last, so it must be called after the column it follows.
 */
using System;
using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
     /************************************************************************************************/
     /************************************************************************************************/
     /// <summary>
     /// Class <c>ExtDesk_DataGridUnit</c> contains node extensions and methods for the
     /// ExtDesk_DataGridUnit node.
     /// </summary>
     public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
     {
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> file creates a link column in the datagrid using an object of type ExtCore_DescObj..
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, bool flgWordWrap, ExtCore_Delegate_OpenExisting_TwoIntegers delegateopenexistingtwointegers, ExtCore_DescObj descobjRefx)
          {
               // A missing reference descriptor falls back to the displayed column's own
               // descriptor, so the open-existing handler registered at the end is keyed to this
               // same column.
               if (descobjRefx == null)
               {
                    descobjRefx = descobjx;
               }

               // On-demand selection is only possible while the SQL table has no data table yet;
               // once dtable exists, an unselected descriptor is not selected here and the check
               // just below throws.
               if (sqltable.dtable == null && !descobjx.Selected)
               {
                    sqltable.SelectColumn(descobjx);
               }

               // Selected can still be false here only when dtable was already filled, for example
               // when a column is added after the query has been run; the message names the
               // descriptor so the caller can find it.
               if (!descobjx.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateLinkColumn", 2167);
               }
 
               // A descriptor selected with the Hidden attribute may not become a grid column, so
               // creation stops here before anything is built or added to the grid.
               if (descobjx.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateLinkColumn", 2170);
               }

               // Calls the core builder with the owner table's join path, the descriptor's column
               // id, its SQL grid column name (used as both data property name and column name)
               // and the descriptor's own data type as value type.
               ExtDesk_DataGridViewLinkColumn linkcolumn = CreateLinkColumn(
                    descobjx.OwnerTable.JoinPath,
                    descobjx.ColumnId,
                    descobjx.SqlGridColName,
                    strHeading,
                    intWidth,
                    flgWordWrap,
                    descobjx.GetDataType());

               // The merge keyword is copied onto the column extension after creation because the
               // core builder works from plain ids and names and has no descriptor to read it
               // from.
               linkcolumn.Extension.MergeKeyword = descobjx.GetMergeKeyword();
               // Marks this column as the grid's most recent one, which is the column
               // CreateSeparator will act on.
               datagridview.LastDataGridViewColumn = linkcolumn;
               // Registers the two-integer open-existing handler against the reference descriptor
               // chosen above; this runs only after the column exists and every check passed, so a
               // failed creation registers nothing.
               RegisterOpenExisting(descobjRefx, delegateopenexistingtwointegers);
               return linkcolumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> file creates a link column in the datagrid using an object of type ExtCore_DescObj..
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, bool flgWordWrap, ExtCore_Delegate_OpenExisting_Long delegateopenexistinglong, ExtCore_DescObj descobjRefx)
          {
               // Same defaulting as the two-integer variant: with no reference descriptor the
               // handler belongs to the displayed column itself.
               if (descobjRefx == null)
               {
                    descobjRefx = descobjx;
               }

               // Selection on demand again depends on dtable still being null; after the data
               // table is loaded the descriptor must already be selected.
               if (sqltable.dtable == null && !descobjx.Selected)
               {
                    sqltable.SelectColumn(descobjx);
               }

               // Throws when the column could not be selected, i.e. the data table already exists
               // and the descriptor was never selected.
               if (!descobjx.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateLinkColumn", 2194);
               }

               // Hidden descriptors are selected for data only and are refused as visible grid
               // columns.
               if (descobjx.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateLinkColumn", 2197);
               }

               // The descriptor supplies join path, column id, grid column name and data type; the
               // caller supplies heading, width and wrap.
               ExtDesk_DataGridViewLinkColumn linkcolumn = CreateLinkColumn(
                    descobjx.OwnerTable.JoinPath,
                    descobjx.ColumnId,
                    descobjx.SqlGridColName,
                    strHeading,
                    intWidth,
                    flgWordWrap,
                    descobjx.GetDataType());

               // Merge keyword comes from the descriptor and is stored on the column's extension.
               linkcolumn.Extension.MergeKeyword = descobjx.GetMergeKeyword();
               // Keeps this column as the last one created, for CreateSeparator.
               datagridview.LastDataGridViewColumn = linkcolumn;
               // Registers the long-valued open-existing handler for the reference descriptor,
               // after the column has been fully built.
               RegisterOpenExisting(descobjRefx, delegateopenexistinglong);
               return linkcolumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> file creates a link column in the datagrid using an object of type ExtCore_DescObj..
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, bool flgWordWrap, ExtCore_Delegate_OpenExisting_Object delegateopenexistingobject, ExtCore_DescObj descobjRefx)
          {
               // Defaults the reference descriptor in the same way as the other descriptor
               // overloads.
               if (descobjRefx == null)
               {
                    descobjRefx = descobjx;
               }

               // Selects the descriptor's column only while the SQL table has no data table.
               if (sqltable.dtable == null && !descobjx.Selected)
               {
                    sqltable.SelectColumn(descobjx);
               }

               // Refuses a descriptor that is still unselected after the step above.
               if (!descobjx.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateLinkColumn", 2221);
               }

               // Refuses a descriptor selected with the Hidden attribute.
               if (descobjx.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateLinkColumn", 2224);
               }

               // Builds the column through the core builder from the descriptor's join path, id,
               // grid column name and data type.
               ExtDesk_DataGridViewLinkColumn linkcolumn = CreateLinkColumn(
                    descobjx.OwnerTable.JoinPath,
                    descobjx.ColumnId,
                    descobjx.SqlGridColName,
                    strHeading,
                    intWidth,
                    flgWordWrap,
                    descobjx.GetDataType());

               // Copies the descriptor's merge keyword onto the new column's extension before
               // returning it.
               linkcolumn.Extension.MergeKeyword = descobjx.GetMergeKeyword();
               return linkcolumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> files a link column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(int intId, string strName, string strHeading, int intWidth, bool flgWordWrap)
          {
               // Passes null as the value type, which the core builder assigns to ValueType
               // unchanged.
               return CreateLinkColumn(intId, strName, strHeading, intWidth, flgWordWrap, null);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> files a link column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(int intId, string strName, string strHeading, int intWidth, bool flgWordWrap, Type typeObj)
          {
               // Passes a null join path, which the core builder stores on the extension and hands
               // to EnsureColumnNotAlreadyDefined as given.
               return CreateLinkColumn(null, intId, strName, strHeading, intWidth, flgWordWrap, typeObj);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> files a link column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgWordWrap)
          {
               // Keeps the join path and fills in a null value type only.
               return CreateLinkColumn(strJoinPath, intId, strName, strHeading, intWidth, flgWordWrap, null);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn</c> files a link column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgWordWrap, Type typeObj)
          {
               //
               // STANDARD INITIALIZATION
               //
               ExtDesk_DataGridViewLinkColumn dataGridViewColumn = new ExtDesk_DataGridViewLinkColumn(context);
               // Called before any property is set or the column is added, so if this call throws
               // the grid is left unchanged and the column object built just above is simply
               // dropped.
               EnsureColumnNotAlreadyDefined(strJoinPath, intId);
               // The same name is used as the data property name, which binds the column to the
               // data source field of that name, and as the column's Name below.
               dataGridViewColumn.DataPropertyName = strName;
               dataGridViewColumn.Extension.JoinPath = strJoinPath;
               dataGridViewColumn.Extension.ID = intId;
               dataGridViewColumn.Name = strName;
               // InitialSortMode is a unit-wide setting, so every link column built here starts
               // with the same sort behaviour.
               dataGridViewColumn.SortMode = InitialSortMode;
               // The extension records that wrap was requested even when the cell style below does
               // not turn it on, for example when the unit setting is off or the column is too
               // narrow.
               if (flgWordWrap == true)
               {
                    dataGridViewColumn.Extension.WordWrap = true;
                    // Real wrapping needs both the unit's WordWrapSetting and a width of at least
                    // the grid's MinColWidthForWordWrap; if that minimum were 100, a width of 80
                    // keeps single-line cells while Extension.WordWrap stays true.
                    if (WordWrapSetting && intWidth >= datagridview.MinColWidthForWordWrap)
                    {
                         dataGridViewColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
               }
               // The value type may be null when reached from the shorter overloads.
               dataGridViewColumn.ValueType = typeObj;
               dataGridViewColumn.Width = intWidth;
               // A width of 0 keeps the column bound to its data but invisible, and it adds
               // nothing to the visible width total.
               if (intWidth == 0)
               {
                    dataGridViewColumn.Visible = false;
               }
               else
               {
                    // Running total of visible column widths; creating columns of 118 and 130 in
                    // turn raises it by 248.
                    WidthWhenCompletelyVisible += intWidth;
               }
               // Recorded as the last column before it is added to the grid, so CreateSeparator
               // targets it next.
               datagridview.LastDataGridViewColumn = dataGridViewColumn;

               //
               // ADD COLUMN TO DATAGRID
               //
               datagridview.Columns.Add(dataGridViewColumn);
               //
               // CREATE HEADER CELL
               //
               dataGridViewColumn.HeaderCell = new ExtDesk_DataGridViewColumnHeaderCell(context);
               // The header cell is replaced after the column is in the grid, and the new cell
               // gets its own style object so that the font can be set on it.
               dataGridViewColumn.HeaderCell.Style = new DataGridViewCellStyle();
               dataGridViewColumn.HeaderCell.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
               // Heading is set after the header cell is replaced, because HeaderText is kept on
               // the header cell and would be lost with the cell it replaced.
               dataGridViewColumn.HeaderText = strHeading;
               // The column menu is built last, once header cell and heading are final.
               dataGridViewColumn.CreateMenu();

               return dataGridViewColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime</c> creates a dataGridView linkcolumn for
          /// a datetime object with the specified format, descobj and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(string strFormat, ExtCore_DescObj descobj, string strHeading)
          {
               // Width is derived from the format rather than passed in by the caller.
               int intWidth;
               // Exact, case-sensitive match: only "g" (short date with hours and minutes) gets
               // 118; "G" or any other format string gets 130.
               if (strFormat == "g")
               {
                    intWidth = 118;
               }
               else
               {
                    intWidth = 130;
               }

               //
               // CREATE COLUMN
               //
               ExtDesk_DataGridViewLinkColumn dataGridViewColumn = CreateLinkColumn(descobj, strHeading, intWidth);
               //
               // SET FORMAT
               //
               dataGridViewColumn.DefaultCellStyle = new DataGridViewCellStyle();
               // Assigning a new DefaultCellStyle replaces whatever default cell style the column
               // had, then applies the standard .NET DateTime format string given by the caller.
               dataGridViewColumn.DefaultCellStyle.Format = strFormat;
               // Dates are aligned middle-left.
               dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               return dataGridViewColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime</c> creates a dataGridView linkcolumn for
          /// a datetime object with the specified format, descobj and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(string strFormat, ExtCore_DescObj descobj, string strHeading, ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore_DescObj descobjRefx)
          {
               // Without a reference descriptor the open-existing target is the displayed
               // descriptor itself.
               if (descobjRefx == null)
               {
                    descobjRefx = descobj;
               }

               // Same format-to-width rule as the overload above: "g" gives 118, anything else
               // 130.
               int intWidth;
               if (strFormat == "g")
               {
                    intWidth = 118;
               }
               else
               {
                    intWidth = 130;
               }

               //
               // CREATE COLUMN
               //
               ExtDesk_DataGridViewLinkColumn dataGridViewColumn = CreateLinkColumn(descobj, strHeading, intWidth);
               //
               // SET FORMAT
               //
               dataGridViewColumn.DefaultCellStyle = new DataGridViewCellStyle();
               // The caller's format string becomes the cell format of the new default style.
               dataGridViewColumn.DefaultCellStyle.Format = strFormat;
               dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               // The handler is stored directly on the column here, instead of going through
               // RegisterOpenExisting as the descriptor link overloads do.
               dataGridViewColumn.OpenExisting = delegateopenexisting;
               // The reference column is stored by its grid column name, so with no reference
               // given it is the displayed column's own grid name.
               dataGridViewColumn.OpenExisting_ColumnReference = descobjRefx.GridColName;
               return dataGridViewColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime</c> creates a dataGridView linkcolumn for a
          /// datetime object with the inputted format, descobj and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(ExtCore_DescObj descobj, string strHeading)
          {
               // Uses a fixed width of 130; the next overload supplies the "G" format.
               return CreateLinkColumn_DateTime(descobj, strHeading, 130);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime</c> creates a dataGridView linkcolumn for a
          /// datetime object with the inputted format, descobj and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(ExtCore_DescObj descobj, string strHeading, int intWidth)
          {
               // "G" is the general date pattern with long time, which includes seconds.
               string strFormat = "G";

               //
               // CREATE COLUMN
               //
               ExtDesk_DataGridViewLinkColumn dataGridViewColumn = CreateLinkColumn(descobj, strHeading, intWidth);
               //
               // SET FORMAT
               //
               dataGridViewColumn.DefaultCellStyle = new DataGridViewCellStyle();
               // Format is set on a freshly created default style, replacing the column's previous
               // one.
               dataGridViewColumn.DefaultCellStyle.Format = strFormat;
               dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               return dataGridViewColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime</c> creates a dataGridView linkcolumn
          /// for a datetime object with the inputted format, id, name and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime(int intId, string strName, string strHeading)
          {
               // Uses "G" for id-based columns too, with a fixed width of 130 passed to the id and
               // name overload.
               string strFormat = "G";

               //
               // CREATE COLUMN
               //
               ExtDesk_DataGridViewLinkColumn dataGridViewColumn = CreateLinkColumn(intId, strName, strHeading, 130);
               //
               // SET FORMAT
               //
               dataGridViewColumn.DefaultCellStyle = new DataGridViewCellStyle();
               // The date format is applied to a new default cell style.
               dataGridViewColumn.DefaultCellStyle.Format = strFormat;
               dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               return dataGridViewColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime_HHMM</c> creates a dataGridView linkcolumn for
          /// a datetime object with the inputted descobj and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime_HHMM(ExtCore_DescObj descobj, string strHeading)
          {
               // Passes "g", which drops seconds, so the format branch sizes the column to 118.
               return CreateLinkColumn_DateTime("g", descobj, strHeading);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateLinkColumn_DateTime_HHMM</c> creates a dataGridView linkcolumn for
          /// a datetime object with the inputted format, descobj and heading.
          /// </summary>
        public ExtDesk_DataGridViewLinkColumn CreateLinkColumn_DateTime_HHMM(ExtCore_DescObj descobj, string strHeading, ExtCore_Delegate_OpenExisting delegateopenexisting, ExtCore_DescObj descobjRef)
          {
               // Same as above but forwards the open-existing handler and reference descriptor.
               return CreateLinkColumn_DateTime("g", descobj, strHeading, delegateopenexisting, descobjRef);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreatePhoneColumn</c> file creates a phone column in the datagrid .
          /// </summary>
          public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
          { 
               // Selects the descriptor's column while the SQL table has no data table yet; after
               // that the descriptor must already be selected.
               if (sqltable.dtable == null && !descobj.Selected)
               {
                    sqltable.SelectColumn(descobj);
               }

               // Stops with an exception when the column is still unselected.
               if (!descobj.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreatePhoneColumn", 2399);
               }

               // Hidden descriptors cannot become phone columns.
               if (descobj.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreatePhoneColumn", 2402);
               }

               // Only string descriptors may back a phone column; any other descriptor passes the
               // selection checks and then throws below.
               if (descobj is ExtCore_DescString)
               {
                    // Built through the core phone builder from the owner table's join path, the
                    // column id and the SQL grid column name.
                    ExtDesk_DataGridViewPhoneColumn linkcolumn = CreatePhoneColumn(
                         descobj.OwnerTable.JoinPath,
                         descobj.ColumnId,
                         descobj.SqlGridColName,
                         strHeading,
                         intWidth,
                         typeof(DateTime));
                    // The descriptor's merge keyword is copied onto the column extension.
                    linkcolumn.Extension.MergeKeyword = descobj.GetMergeKeyword();
                    // Attaches ExtCore_Phone.EditPhoneNumber as the column's TranslateStringEvent
                    // handler.
                    linkcolumn.TranslateStringEvent = ExtCore_Phone.EditPhoneNumber;
                    return linkcolumn;
               }
               else
               {
                    // The message names the descriptor so the caller can see which column was not
                    // a string descriptor.
                    throw new ExtCore_Exception("Column \"" + descobj.Name + "\" is not a descString Object.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreatePhoneColumn", 2414);
               }
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreatePhoneColumn</c> file creates a phone column in the datagrid .
          /// </summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting_Object delegateopenexistingobject, ExtCore_DescObj descobjRefx)
          {
               // Selection on demand works only while dtable is null.
               if (sqltable.dtable == null && !descobjx.Selected)
               {
                    sqltable.SelectColumn(descobjx);
               }

               // Refuses an unselected descriptor.
               if (!descobjx.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreatePhoneColumn", 2430);
               }

               // Refuses a hidden descriptor.
               if (descobjx.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreatePhoneColumn", 2433);
               }

               ExtDesk_DataGridViewPhoneColumn linkcolumn;
               // The value type is chosen by the descriptor's class: string and integer
               // descriptors each pass a fixed type, and every other class falls through to the
               // overload without a type.
               if (descobjx is ExtCore_DescString)
               {
                    linkcolumn = CreatePhoneColumn(
                         descobjx.OwnerTable.JoinPath,
                         descobjx.ColumnId,
                         descobjx.SqlGridColName,
                         strHeading,
                         intWidth,
                         typeof(decimal));
               }
               else if (descobjx is ExtCore_DescInteger)
               {
                    linkcolumn = CreatePhoneColumn(
                         descobjx.OwnerTable.JoinPath,
                         descobjx.ColumnId,
                         descobjx.SqlGridColName,
                         strHeading,
                         intWidth,
                         typeof(Int32));
               }
               else
               {
                    // This overload passes typeof(string) on to the core phone builder.
                    linkcolumn = CreatePhoneColumn(
                         descobjx.OwnerTable.JoinPath,
                         descobjx.ColumnId,
                         descobjx.SqlGridColName,
                         strHeading,
                         intWidth);
               }

               // Merge keyword is set on whichever of the three columns was built.
               linkcolumn.Extension.MergeKeyword = descobjx.GetMergeKeyword();
               return linkcolumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreatePhoneColumn</c> files a phone column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(int intId, string strName, string strHeading, int intWidth)
          {
               // Id-only form: null join path and a string value type.
               return CreatePhoneColumn(null, intId, strName, strHeading, intWidth, typeof(string));
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreatePhoneColumn</c> files a phone column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth)
          {
               // Keeps the join path and defaults the value type to string.
               return CreatePhoneColumn(strJoinPath, intId, strName, strHeading, intWidth, typeof(string));
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreatePhoneColumn</c> files a phone column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(int intId, string strName, string strHeading, int intWidth, Type typeObj)
          {
               // Null join path with the caller's value type.
               return CreatePhoneColumn(null, intId, strName, strHeading, intWidth, typeObj);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreatePhoneColumn</c> files a phone column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewPhoneColumn CreatePhoneColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, Type typeObj)
          {
               //
               // STANDARD INITIALIZATION
               //
               ExtDesk_DataGridViewPhoneColumn dataGridViewColumn = new ExtDesk_DataGridViewPhoneColumn(context);
               // Called before the column is configured or added, so if it throws nothing has been
               // added to the grid.
               EnsureColumnNotAlreadyDefined(strJoinPath, intId);
               // The name is both the bound data property and the column Name.
               dataGridViewColumn.DataPropertyName = strName;
               dataGridViewColumn.Extension.JoinPath = strJoinPath;
               dataGridViewColumn.Extension.ID = intId;
               dataGridViewColumn.Name = strName;
               // Width is set before visibility; a width of 0 then hides the column below.
               dataGridViewColumn.Width = intWidth;
               // Phone columns use the same unit-wide initial sort mode as link columns.
               dataGridViewColumn.SortMode = InitialSortMode;
               // The value type comes from the caller and is applied as given.
               dataGridViewColumn.ValueType = typeObj;
               // Width is added before the zero check; adding 0 leaves the total unchanged, so
               // hidden columns still contribute nothing.
               WidthWhenCompletelyVisible += intWidth;
               if (intWidth == 0)
               {
                    dataGridViewColumn.Visible = false;
               }
               // Recorded as the last column so a following CreateSeparator marks this one.
               datagridview.LastDataGridViewColumn = dataGridViewColumn;

               //
               // ADD COLUMN TO DATAGRID
               //
               datagridview.Columns.Add(dataGridViewColumn);
               //
               // CREATE HEADER MENU
               //
               dataGridViewColumn.CreateHeaderContextMenu();

               // Heading is set after the header context menu is built, on the column's default
               // header cell.
               dataGridViewColumn.HeaderText = strHeading;

               return dataGridViewColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public void CreateSeparator()
          {
               // Without any column created yet there is nothing to mark, so calling this before
               // any Create…Column method throws.
               if (datagridview.LastDataGridViewColumn == null)
               {
                    throw new ExtCore_Exception("Column must be created before creating a vertical separator", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateSeparator", 2495);
               }
               // The separator flag goes on the last created column through its extension, so the
               // separator follows whichever column was created most recently.
               datagridview.LastDataGridViewColumn.GetExtension().SetSeparator(true);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid.
          /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
          {
               // Word wrap defaults to the descriptor's own WordWrapDefault instead of false.
               return CreateTextBoxColumn(descobj, strHeading, intWidth, descobj.WordWrapDefault);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid .
          /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting_Object delegateopenexistingobject, ExtCore_DescObj descobjRefx)
          {
               // Forwards the handler and reference descriptor, with word wrap taken from the
               // descriptor's WordWrapDefault.
               return CreateTextBoxColumn(descobjx, strHeading, intWidth, descobjx.WordWrapDefault, delegateopenexistingobject, descobjRefx);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strHeading, int intWidth)
          {
               // Id-based overloads turn word wrap off.
               return CreateTextBoxColumn(intId, strName, strHeading, intWidth, false);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strDisplayName, string strHeading, int intWidth)
          {
               return CreateTextBoxColumn(intId, strName, strHeading, intWidth, false);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth)
          {
               // Join path kept, word wrap off, value type filled in by the next overload.
               return CreateTextBoxColumn(strJoinPath, intId, strName, strHeading, intWidth, false);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, int intMaxLength)
          {
               // Forwards the maximum length with word wrap off.
               return CreateTextBoxColumn(strJoinPath, intId, strName, strHeading, intWidth, false, intMaxLength);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strHeading, int intWidth, Type typeObj)
          {
               // Caller's value type, word wrap off, no join path given.
               return CreateTextBoxColumn(intId, strName, strHeading, intWidth, false, typeObj);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strDisplayName, string strHeading, int intWidth, Type typeObj)
          {
               return CreateTextBoxColumn(intId, strName, strHeading, intWidth, false, typeObj);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, Type typeObj)
          {
               // Join path and value type kept, word wrap off.
               return CreateTextBoxColumn(strJoinPath, intId, strName, strHeading, intWidth, false, typeObj);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, int intMaxLength, Type typeObj)
          {
               // Passes both maximum length and value type, with word wrap off.
               return CreateTextBoxColumn(strJoinPath, intId, strName, strHeading, intWidth, false, intMaxLength, typeObj);
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid .
          /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgWordWrap)
          {
              // The column is selected on demand only while the SQL table has no data table.
              if (sqltable.dtable == null && !descobj.Selected)
              {
                  sqltable.SelectColumn(descobj);
              }

               // After the step above, an unselected descriptor means the data table already
               // existed, and creation stops.
               if (!descobj.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateTextBoxColumn", 2562);
               }

               // A descriptor selected as hidden is refused.
               if (descobj.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateTextBoxColumn", 2565);
               }

               ExtDesk_DataGridViewTextBoxColumn textboxcolumn;
               // AdditionalInstanceId 0 means an ordinary column; any other value goes to the
               // _AdditionalInstance builders, which also receive that id.
               if (descobj.AdditionalInstanceId == 0)
               {
                    // The descriptor's runtime class chooses the value type; the tests run in
                    // order date-time, decimal, integer, string, and the first match wins.
                    if (descobj is ExtCore_DescDateTime)
                    {
                         textboxcolumn = CreateTextBoxColumn(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(DateTime));
                    }
                    else if (descobj is ExtCore_DescDecimal)
                    { 
                         // Decimal descriptors get a decimal value type.
                         textboxcolumn = CreateTextBoxColumn(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(decimal));
                    }
                    else if (descobj is ExtCore_DescInteger)
                    { 
                         // Integer descriptors get an Int32 value type.
                         textboxcolumn = CreateTextBoxColumn(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(Int32));
                    }
                    else if (descobj is ExtCore_DescString)
                    {
                         // String descriptors pass their MaxLength instead of a type, through the
                         // overload that then defaults the type to string.
                         ExtCore_DescString linkcolumn = (ExtCore_DescString)descobj;
                         textboxcolumn = CreateTextBoxColumn(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              linkcolumn.MaxLength);
                         // UpperCase is copied after creation, since the builders take no casing
                         // argument.
                         textboxcolumn.UpperCase = linkcolumn.UpperCase;
                    }
                    else
                    { 
                        // Other descriptor classes use the six-argument overload, which supplies a
                        // string value type.
                        textboxcolumn = CreateTextBoxColumn(
                            descobj.OwnerTable.JoinPath,
                            descobj.ColumnId,
                            descobj.SqlGridColName,
                            strHeading,
                            intWidth,
                            flgWordWrap);
                    }
               }
               else
               {
                    // Same class tests as above, with the additional instance id placed between
                    // column id and grid column name.
                    if (descobj is ExtCore_DescDateTime)
                    {
                         textboxcolumn = CreateTextBoxColumn_AdditionalInstance(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.AdditionalInstanceId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(DateTime));
                    }
                    else if (descobj is ExtCore_DescDecimal)
                    { 
                         textboxcolumn = CreateTextBoxColumn_AdditionalInstance(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.AdditionalInstanceId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(decimal));
                    }
                    else if (descobj is ExtCore_DescInteger)
                    { 
                         textboxcolumn = CreateTextBoxColumn_AdditionalInstance(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.AdditionalInstanceId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(Int32));
                    }
                    else if (descobj is ExtCore_DescString)
                    {
                         // String descriptors again pass MaxLength and get their UpperCase flag
                         // copied after creation.
                         ExtCore_DescString linkcolumn = (ExtCore_DescString)descobj;
                         textboxcolumn = CreateTextBoxColumn_AdditionalInstance(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.AdditionalInstanceId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              linkcolumn.MaxLength);
                         textboxcolumn.UpperCase = linkcolumn.UpperCase;
                    }
                    else
                    { 
                         // Remaining descriptor classes get the additional-instance builder
                         // without a type.
                         textboxcolumn = CreateTextBoxColumn_AdditionalInstance(
                              descobj.OwnerTable.JoinPath,
                              descobj.ColumnId,
                              descobj.AdditionalInstanceId,
                              descobj.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap);
                    }
               }

               // Merge keyword is set once for every branch above.
               textboxcolumn.Extension.MergeKeyword = descobj.GetMergeKeyword();

               // Phone handling depends on the descriptor's SubType, not its class, so any
               // text-box column whose SubType is Phone reaches the switch.
               if(descobj.SubType == (int)ExtCore_Enum_DescSubType.Phone)
               {
                    // PhoneNumberStyle is cast to the phone style enum; a value outside the three
                    // listed cases reaches default and throws with a null message.
                    switch ((ExtCore_Enum_PhoneNumberStyle) datagridview.PhoneNumberStyle)
                    {
                         // The GreatBritain and Text styles leave the text as stored.
                         case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                              break;
                         case ExtCore_Enum_PhoneNumberStyle.Text:
                              break;
                         case ExtCore_Enum_PhoneNumberStyle.USA:
                              // Only the USA style sets the phone editor on the cell text.
                              textboxcolumn.TranslateStringEvent = ExtCore_Phone.EditPhoneNumber;
                              break;
                         default:
                              throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateTextBoxColumn", 2623);
                    }
               }

               return textboxcolumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid .
          /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, bool flgWordWrap, ExtCore_Delegate_OpenExisting_Object delegateopenexistingobject, ExtCore_DescObj descobjRefx)
          {
               // Selection on demand only while dtable is null.
               if (sqltable.dtable == null && !descobjx.Selected)
               {
                    sqltable.SelectColumn(descobjx);
               }

               // Refuses a descriptor that is still unselected.
               if (!descobjx.Selected)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it has not been selected.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateTextBoxColumn", 2644);
               }

               // Refuses a descriptor selected as hidden.
               if (descobjx.Hidden)
               {
                    throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "CreateTextBoxColumn", 2647);
               }

               ExtDesk_DataGridViewTextBoxColumn dataGridTextBoxColumn;
               // Zero instance id means the ordinary builders; any other value goes to the
               // _AdditionalInstance builders.
               if (descobjx.AdditionalInstanceId == 0)
               {
                    // Date-time, decimal and integer descriptors each get a matching value type;
                    // string descriptors have no branch of their own here.
                    if (descobjx is ExtCore_DescDateTime)
                    {
                         dataGridTextBoxColumn = CreateTextBoxColumn(
                              descobjx.OwnerTable.JoinPath,
                              descobjx.ColumnId,
                              descobjx.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(DateTime));
                    }
                    else if (descobjx is ExtCore_DescDecimal)
                    {
                         dataGridTextBoxColumn = CreateTextBoxColumn(
                              descobjx.OwnerTable.JoinPath,
                              descobjx.ColumnId,
                              descobjx.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(decimal));
                    }
                    else if (descobjx is ExtCore_DescInteger)
                    {
                         dataGridTextBoxColumn = CreateTextBoxColumn(
                              descobjx.OwnerTable.JoinPath,
                              descobjx.ColumnId,
                              descobjx.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(Int32));
                    }
                    else
                    { 
                    // String descriptors and any other classes land here, so no MaxLength or
                    // UpperCase is applied in this overload.
                    dataGridTextBoxColumn = CreateTextBoxColumn(
                        descobjx.OwnerTable.JoinPath,
                        descobjx.ColumnId,
                        descobjx.SqlGridColName,
                        strHeading,
                        intWidth,
                        flgWordWrap);
                    }
               }
               else
               {
                    // Additional-instance path with the same class tests, passing the instance id
                    // along.
                    if (descobjx is ExtCore_DescDateTime)
                    {
                         dataGridTextBoxColumn = CreateTextBoxColumn_AdditionalInstance(
                              descobjx.OwnerTable.JoinPath,
                              descobjx.ColumnId,
                              descobjx.AdditionalInstanceId,
                              descobjx.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(DateTime));
                    }
                    else if (descobjx is ExtCore_DescDecimal)
                    {
                         dataGridTextBoxColumn = CreateTextBoxColumn_AdditionalInstance(
                              descobjx.OwnerTable.JoinPath,
                              descobjx.ColumnId,
                              descobjx.AdditionalInstanceId,
                              descobjx.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(decimal));
                    }
                    else if (descobjx is ExtCore_DescInteger)
                    {
                         dataGridTextBoxColumn = CreateTextBoxColumn_AdditionalInstance(
                              descobjx.OwnerTable.JoinPath,
                              descobjx.ColumnId,
                              descobjx.AdditionalInstanceId,
                              descobjx.SqlGridColName,
                              strHeading,
                              intWidth,
                              flgWordWrap,
                              typeof(Int32));
                    }
                    else
                    { 
                    // Remaining classes, including strings, use the additional-instance builder
                    // without a type.
                    dataGridTextBoxColumn = CreateTextBoxColumn_AdditionalInstance(
                        descobjx.OwnerTable.JoinPath,
                        descobjx.ColumnId,
                        descobjx.AdditionalInstanceId,
                        descobjx.SqlGridColName,
                        strHeading,
                        intWidth,
                        flgWordWrap);
                    }
               }

               // Merge keyword copied from the descriptor, whichever branch built the column.
               dataGridTextBoxColumn.Extension.MergeKeyword = descobjx.GetMergeKeyword();

               return dataGridTextBoxColumn;
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid..
          /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(int intId, string strName, string strHeading, int intWidth, bool flgWordWrap)
          {
               // Null join path and string value type.
               return CreateTextBoxColumn(null, intId, strName, strHeading, intWidth, flgWordWrap, typeof(string));
          }
          //
          //----------------------------------------------------------------------------------------
          //
          /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid..
          /// </summary>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgWordWrap)
          {
               // Keeps the join path and sets a string value type.
               return CreateTextBoxColumn(strJoinPath, intId, strName, strHeading, intWidth, flgWordWrap, typeof(string));
          }
          //
          //----------------------------------------------------------------------------------------
          //
		  /// <summary>
          /// Method <c>CreateTextBoxColumn</c> file creates a textbox column in the datagrid..
          /// </summary>
          public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgWordWrap, int intMaxLength)
          {
               // Passes the maximum length with a string value type.
               return CreateTextBoxColumn(strJoinPath, intId, strName, strHeading, intWidth, flgWordWrap, intMaxLength, typeof(string));
          }
     }





}
