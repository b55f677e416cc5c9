/*
 * Extends the WinForms DataGridView with an extension object kept in the base Tag, factory methods
 * for typed columns, and a layer that routes grid events through wrapper methods. Register_
 * methods store a caller's handler in an EventHandler_ property, attach the matching Wrap_ method
 * to the real event and set a HandlerActive_ flag; Dispose uses those flags to detach everything.
 * Wrap_ methods send exceptions to ExtCore_Util.ProcessException_Core unless shutdown requires a
 * rethrow. SizeDisplayedRows, called from OnScroll, sets row heights and stamps each row with
 * RowSizeControl so it is auto-sized once per generation.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
	/// <summary>
	/// Grid control used across the desktop layer. The constructor needs a context whose
	/// GlobalDesk() result is available, because Initialize reads its formMain to size MaxHeight.
	/// </summary>
	public class ExtDesk_DataGridView : DataGridView
	{
		/// <summary>
		/// Shared application context. Exception handling, logging, column constructors and the
		/// Developer and colour flags all read it.
		/// </summary>
		public ExtCore_Context context {get; set;}
		public ExtDesk_Global globalDesk {get; set;}
		#region extension
		/// <summary>
		/// Extension object that Initialize stores in base.Tag. Reading it before Initialize has
		/// run fails the cast or returns null, so anything that touches Tag depends on construction
		/// having completed.
		/// </summary>
		public ExtDesk_Control_Extension Extension
		{
			get
			{
				return (ExtDesk_Control_Extension)base.Tag;
			}
		}
		/// <summary>
		/// Hides Control.Tag so that callers' tag values go to the extension object. base.Tag then
		/// stays reserved for the extension itself and the Extension cast keeps working.
		/// </summary>
		public new object Tag
		{
			get
			{
				return Extension.Tag;
			}
			set
			{
				Extension.Tag = value;
			}
		}
		#endregion
		/// <summary>
		/// Sort mode given to new check box columns. Initialize assigns it again, so a different
		/// value has to be set after construction to take effect.
		/// </summary>
		public DataGridViewColumnSortMode InitialSortMode {get; set;} = DataGridViewColumnSortMode.Programmatic;
		/// <summary>
		/// The HandlerActive_ flags record which wrappers are attached to the real events. Most
		/// Register_ methods refuse a second registration while the flag is set, and Dispose
		/// detaches only the events whose flag is true.
		/// </summary>
		public bool	HandlerActive_CancelRowEdit {get; set;}
		public bool	HandlerActive_CellBeginEdit {get; set;}
		public bool	HandlerActive_CellClick {get; set;}
		public bool	HandlerActive_CellContentClick {get; set;}
		public bool	HandlerActive_CellContextMenuStripNeeded {get; set;}
		public bool	HandlerActive_CellDoubleClick {get; set;}
		public bool	HandlerActive_CellEndEdit {get; set;}
		public bool	HandlerActive_CellFormatting {get; set;}
		public bool	HandlerActive_CellValueChanged {get; set;}
		public bool	HandlerActive_CellValueNeeded {get; set;}
		public bool	HandlerActive_CellValuePushed {get; set;}
		public bool	HandlerActive_ColumnDisplayIndexChanged {get; set;}
		public bool	HandlerActive_ColumnWidthChanged {get; set;}
		public bool	HandlerActive_CurrentCellChanged {get; set;}
		public bool	HandlerActive_CurrentCellDirtyStateChanged {get; set;}
		public bool	HandlerActive_DataError {get; set;}
		public bool	HandlerActive_NewRowNeeded {get; set;}
		public bool	HandlerActive_RowContextMenuStripNeeded {get; set;}
		public bool	HandlerActive_RowDirtyStateNeeded {get; set;}
		public bool	HandlerActive_RowValidated {get; set;}
		public bool	HandlerActive_Scroll {get; set;}
		public bool	HandlerActive_Sorted {get; set;}
		public bool	HandlerActive_Update {get; set;}
		public bool	HandlerActive_UserDeletingRow {get; set;}
		/// <summary>
		/// Set by Wrap_Scroll while the registered scroll handler runs. A Scroll event raised from
		/// inside that handler, for example by moving the scroll position, returns at once instead
		/// of recursing.
		/// </summary>
		public bool ProcessingScrollOperation { get; set; }
		/// <summary>
		/// While true, Wrap_CellValueChanged drops events, so values can be changed in code without
		/// calling the registered handlers. Set it through SetSkipEventProcessing so nested
		/// requests restore the previous value.
		/// </summary>
		public bool SkipEventProcessing { get; set; }
		/// <summary>
		/// Selects the branch in SizeDisplayedRows: auto-size wrapped rows, or force every row back
		/// to RowTemplate.Height.
		/// </summary>
		public bool WordWrapActive {get; set;}
		/// <summary>
		/// Stack of earlier SkipEventProcessing values. SetSkipEventProcessing creates it on first
		/// use, pushes on true and pops on false.
		/// </summary>
		public ExtCore_List<bool> listSkipEventProcessing {get; set;}
		/// <summary>
		/// Upper limit in pixels for a row's height after AutoResizeRow, before
		/// RowHeightWhenWrappedAdjustment is added.
		/// </summary>
		public int	MaxAutoSizeRowHeight {get; set;} = 200;
		/// <summary>
		/// Pixel height of the screen holding the main form, or 2000 when there is none.
		/// SizeDisplayedRows divides it by the template row height to decide how many rows to size.
		/// </summary>
		public int	MaxHeight {get; set;}
		public int MinColWidthForWordWrap { get; set; } = 20;
		public int	PhoneNumberStyle {get; set;} = 48615;
		/// <summary>
		/// Running total of the widths passed to the column factory methods. Zero-width columns add
		/// nothing, and the total is never reduced here.
		/// </summary>
		public int WidthWhenCompletelyVisible { get; set; }
		/// <summary>
		/// Extra pixels added to a row that auto-sizes taller than the template row, so wrapped
		/// text gets a small margin.
		/// </summary>
		public int	RowHeightWhenWrappedAdjustment {get; set;} = 4;
		/// <summary>
		/// Current sizing generation. A row whose own RowSizeControl differs from this value is
		/// auto-sized again on the next SizeDisplayedRows pass; changing this value therefore
		/// forces every displayed row to be resized.
		/// </summary>
		public int	RowSizeControl { get; set; } = 1;
		public ExtDesk_DataGridUnit datagridunit {get; set;}
		/// <summary>
		/// Delegate filled by Register_Update. Register_Update only adds to it and attaches no grid
		/// event.
		/// </summary>
		public ExtCore_Delegate_NoParms UpdateEvent {get; set;}
		/// <summary>
		/// The EventHandler_ properties hold the callers' delegates. Each Wrap_ method invokes its
		/// property, and the Register_ and Deregister_ methods add to and remove from it.
		/// </summary>
		public DataGridViewCellCancelEventHandler EventHandler_CellBeginEdit {get; set;}
		public DataGridViewCellContextMenuStripNeededEventHandler EventHandler_CellContextMenuStripNeeded {get; set;}
		public DataGridViewCellEventHandler EventHandler_CellClick {get; set;}
		public DataGridViewCellEventHandler EventHandler_CellContentClick {get; set;}
		public DataGridViewCellEventHandler EventHandler_CellDoubleClick {get; set;}
		public DataGridViewCellEventHandler EventHandler_CellEndEdit {get; set;}
		public DataGridViewCellEventHandler EventHandler_CellValueChanged {get; set;}
		public DataGridViewCellEventHandler EventHandler_RowValidated {get; set;}
		public DataGridViewCellFormattingEventHandler EventHandler_CellFormatting {get; set;}
		public DataGridViewCellValueEventHandler EventHandler_CellValueNeeded {get; set;}
		public DataGridViewCellValueEventHandler EventHandler_CellValuePushed {get; set;}
		/// <summary>
		/// Most recent column made by a factory method, so callers can adjust it after the call.
		/// </summary>
		public DataGridViewColumn LastDataGridViewColumn {get; set;}
		public DataGridViewColumnEventHandler EventHandler_ColumnDisplayIndexChanged {get; set;}
		public DataGridViewColumnEventHandler EventHandler_ColumnWidthChanged {get; set;}
		public DataGridViewDataErrorEventHandler EventHandler_DataError {get; set;}
		public DataGridViewRowCancelEventHandler EventHandler_UserDeletingRow {get; set;}
		public DataGridViewRowContextMenuStripNeededEventHandler EventHandler_RowContextMenuStripNeeded {get; set;}
		public DataGridViewRowEventHandler EventHandler_NewRowNeeded {get; set;}
		public EventHandler EventHandler_CurrentCellChanged {get; set;}
		public EventHandler EventHandler_CurrentCellDirtyStateChanged {get; set;}
		public EventHandler EventHandler_Sorted {get; set;}
		public QuestionEventHandler EventHandler_CancelRowEdit {get; set;}
		public QuestionEventHandler EventHandler_RowDirtyStateNeeded {get; set;}
		/// <summary>
		/// Font applied by Initialize to every new grid. It is static, so assigning it changes the
		/// font of grids created afterwards but not of existing ones. The first read without an
		/// assignment falls back to Segoe UI 8pt regular.
		/// </summary>
		public static Font Font_Grid
		{
			get
			{
				if(_Font_Grid == null)
				{
					_Font_Grid = ExtDesk_Font.SegoeUI_8pt_Regular;
				}
				return _Font_Grid;
			}
			set
			{
				_Font_Grid = value;
			}
		}
		private static Font _Font_Grid;
		/// <summary>
		/// Exposes the protected horizontal scroll bar to code outside the class.
		/// </summary>
		public ScrollBar HorizScrollBar
		{
			get
			{
				return HorizontalScrollBar;
			}
		}
		/// <summary>
		/// Width of the protected vertical scroll bar. ClearLastColumnDummyDivider uses it to work
		/// out the padding that SetLastColumnDummyDivider added.
		/// </summary>
		public int VerticalScrollBarWidth
		{
			get
			{
				return VerticalScrollBar.Width;
			}
		}
		public ScrollEventHandler EventHandler_Scroll {get; set;}
		public ExtDesk_ToolStripMenuItem MenuItemPropertiesStrip {get; set;}
		//
		public ExtDesk_DataGridView(ExtCore_Context context)
		{
			// The context and globalDesk have to be assigned before Initialize, which reads
			// globalDesk.formMain and context.global.
			this.context = context;
			this.globalDesk = context.GlobalDesk();
			Initialize();
		}
		//
		public void	ActivateWordWrap()
		{
			// Makes each column's WrapMode follow the WordWrap flag of its
			// ExtDesk_DataGridViewColumnExt Tag: True when the flag is set, False otherwise. Every
			// column's Tag must hold that type or the cast throws. A style is written only when
			// its value differs, so unchanged columns raise no style change.
			DataGridViewColumn column;
			for(int intI =0; intI < Columns.Count; intI++)
			{
				column = Columns[intI];

				if(((ExtDesk_DataGridViewColumnExt)column.Tag).WordWrap)
				{
					if(column.DefaultCellStyle.WrapMode != DataGridViewTriState.True)
					{
						column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
					}
					continue;
				}
				if(column.DefaultCellStyle.WrapMode != DataGridViewTriState.False)
				{
					column.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
				}
			}
		}
		//
		public void	AlignTotalTextBoxes()
		{
			// Places each column's total text box under the column by walking the columns in
			// display order. Example: with RowHeadersWidth 40 and display widths 100 and 80, the
			// boxes go to Left 40 width 100 and Left 140 width 80.
			DataGridViewColumn						column;
			int										x;
			int										intDisplayIndex;
			ExtDesk_DataGridViewTextBoxColumn		columntextbox;

			x = RowHeadersWidth;
			for(intDisplayIndex = 0;intDisplayIndex < Columns.Count; intDisplayIndex++)
			{
				column = FindByDisplayIndex(intDisplayIndex);
				// The walk stops at the first display index that no column holds. Columns after
				// that gap keep their old positions.
				if(column == null)
				{
					break;
				}
				if(column is ExtDesk_DataGridViewTextBoxColumn)
				{
					columntextbox = (ExtDesk_DataGridViewTextBoxColumn)column;
					if(columntextbox.textboxTotal != null)
					{
						columntextbox.textboxTotal.Left = x;
						columntextbox.textboxTotal.Width = columntextbox.Width;
					}
				}
				// Every column found advances x by its Width, whether or not it has a total box,
				// so later boxes stay lined up.
				x += column.Width;
			}
		}
		//
		public void	ClearLastColumnDummyDivider()
		{
			// Removes the padding that SetLastColumnDummyDivider adds. Each visible column whose
			// divider is at least the scroll bar width plus 2 loses that amount from both Width
			// and DividerWidth; with a 17-pixel scroll bar that is 19 pixels.
			DataGridViewColumn						column;
			int										intFullColumWidth;
			int 									i;

			intFullColumWidth = VerticalScrollBarWidth + 2;
			for(i = 0;i < Columns.Count; i++)
			{
				column = Columns[i];
				if(column.Visible && (column.DividerWidth >= intFullColumWidth))
				{
					column.Width -= intFullColumWidth;
					column.DividerWidth -= intFullColumWidth;
				}
			}
		}
		//
		// Ends or cancels pending edits of the cells in the current row, so that
		// datagrid updates on the screen are committed.
		public void	CommitCurrentLineUpdates()
		{
			DataGridViewCell						cell;
			int										intColumnIndex;
			int										i;
			ExtDesk_DataGridViewRow						datagridviewrow;

			// Nothing to commit when there is no current cell.
			cell = CurrentCell;
			if(cell == null)
			{
				return;
			}

			// This is the current cell's row index, even though it is stored in intColumnIndex.
			// The row is fetched by that index.
			intColumnIndex = cell.RowIndex;
			datagridviewrow = (ExtDesk_DataGridViewRow)Rows[intColumnIndex];
			// Logs the edit mode of every cell in the row. EndEdit and CancelEdit act on the
			// grid's current cell, so each pass commits or cancels that cell again.
			for(i = 0;i < Columns.Count;i++)
			{
				cell = datagridviewrow.Cells[i];
				if(cell.IsInEditMode)
				{
					ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("CommitCurrentLineUpdates") + " - is in edit mode, col = " + i);
				}
				else
				{
					ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("CommitCurrentLineUpdates") + " - is NOT in edit mode, col = " + i);
				}
				if(cell is ExtDesk_DataGridViewCheckBoxCell)
				{
					// This type does not support Cell Editing
					CancelEdit();
				}
				else
				{
					EndEdit();
				}
			}
		}
		/// <summary>
		/// Builds a calendar column from a descriptor. The descriptor must be selected, not hidden
		/// and a DateTime descriptor, or an ExtCore_Exception is thrown; the column then gets the
		/// DateTime value type.
		/// </summary>
		public ExtDesk_DataGridViewCalendarColumn	CreateCalendarColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
		{
			if(!descobj.Selected)
			{
				throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it has not been selected.");
			}
			if(descobj.Hidden)
			{
				throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.");
			}
			if(descobj is ExtCore_DescDateTime)
			{
				return CreateCalendarColumn(descobj.OwnerTable.JoinPath, descobj.ColumnId, descobj.SqlGridColName, strHeading, intWidth, typeof(DateTime));
			}
			throw new ExtCore_Exception("Column \"" + descobj.Name + "\" is not a descDateTime Object.");
		}
		/// <summary>
		/// Builds a calendar column from a descriptor and picks the value type from its kind:
		/// decimal for decimal descriptors, int for integer ones, and string through the default
		/// overload for anything else. Unselected or hidden descriptors throw, as in the other
		/// overload.
		/// </summary>
		public ExtDesk_DataGridViewCalendarColumn	CreateCalendarColumn(ExtCore_DescObj descobjx, string strHeading, int intWidth, ExtCore_Delegate_OpenExisting_Object delegateopenexistingobject, ExtCore_DescObj descobjRefx)
		{
			ExtDesk_DataGridViewCalendarColumn			datagridviewcalendarcolumn;

			if(!descobjx.Selected)
			{
				throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it has not been selected.");
			}
			if(descobjx.Hidden)
			{
				throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute.");
			}
			if(descobjx is ExtCore_DescDecimal)
			{
				datagridviewcalendarcolumn = CreateCalendarColumn(descobjx.OwnerTable.JoinPath, descobjx.ColumnId, descobjx.SqlGridColName, strHeading, intWidth, typeof(decimal));
			}
			else if(descobjx is ExtCore_DescInteger)
			{
				datagridviewcalendarcolumn = CreateCalendarColumn(descobjx.OwnerTable.JoinPath, descobjx.ColumnId, descobjx.SqlGridColName, strHeading, intWidth, typeof(int));
			}
			else
			{
				datagridviewcalendarcolumn = CreateCalendarColumn(descobjx.OwnerTable.JoinPath, descobjx.ColumnId, descobjx.SqlGridColName, strHeading, intWidth);
			}
			return datagridviewcalendarcolumn;
		}
		/// <summary>
		/// The shorter overloads pass a null join path and/or a string value type to the full
		/// overload.
		/// </summary>
		public ExtDesk_DataGridViewCalendarColumn	CreateCalendarColumn(int intId, string strName, string strHeading, int intWidth)
		{
			return CreateCalendarColumn(null, intId, strName, strHeading, intWidth, typeof(string));
		}
		public ExtDesk_DataGridViewCalendarColumn	CreateCalendarColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth)
		{
			return CreateCalendarColumn(strJoinPath, intId, strName, strHeading, intWidth, typeof(string));
		}
		public ExtDesk_DataGridViewCalendarColumn	CreateCalendarColumn(int intId, string strName, string strHeading, int intWidth, Type typeObj)
		{
			return CreateCalendarColumn(null, intId, strName, strHeading, intWidth, typeObj);
		}
		/// <summary>
		/// Full calendar column factory. DataPropertyName and Name both come from strName, and the
		/// join path and id go into the column's extension. A width of 0 hides the column.
		/// </summary>
		public ExtDesk_DataGridViewCalendarColumn	CreateCalendarColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, Type typeObj)
		{
			ExtDesk_DataGridViewCalendarColumn			datagridviewcalendarcolumn;

			datagridviewcalendarcolumn	= new ExtDesk_DataGridViewCalendarColumn(context);
			datagridviewcalendarcolumn.DataPropertyName	= strName;
			datagridviewcalendarcolumn.Extension.JoinPath = strJoinPath;
			datagridviewcalendarcolumn.Extension.ID			= intId;
			datagridviewcalendarcolumn.Name					= strName;
			datagridviewcalendarcolumn.Width				= intWidth;
			datagridviewcalendarcolumn.ValueType			= typeObj;

			WidthWhenCompletelyVisible += intWidth;
			if(intWidth == 0)
			{
				datagridviewcalendarcolumn.Visible = false;
			}
			LastDataGridViewColumn = datagridviewcalendarcolumn;
			// The column is added to the grid before its header cell is replaced, and the header
			// text is set only after the new header cell is in place, so the text ends up on the
			// custom header cell.
			Columns.Add(datagridviewcalendarcolumn);

			datagridviewcalendarcolumn.HeaderCell = new ExtDesk_DataGridViewColumnHeaderCell(context);
			datagridviewcalendarcolumn.HeaderCell.Style = new DataGridViewCellStyle();
			datagridviewcalendarcolumn.HeaderCell.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
			datagridviewcalendarcolumn.HeaderText = strHeading;
			// Builds the header context menu once the heading is known. Dispose frees it through
			// the column extension.
			datagridviewcalendarcolumn.CreateHeaderContextMenu();
			return datagridviewcalendarcolumn;
		}
		/// <summary>
		/// Descriptor overloads use SqlColName as the column name and default flgUpdate to false.
		/// </summary>
		public ExtDesk_DataGridViewCheckBoxColumn	CreateCheckBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
		{
			return CreateCheckBoxColumn(descobj.ColumnId, descobj.SqlColName, strHeading, intWidth, false);
		}
		public ExtDesk_DataGridViewCheckBoxColumn	CreateCheckBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgUpdate)
		{
			return CreateCheckBoxColumn(descobj.ColumnId, descobj.SqlColName, strHeading, intWidth, flgUpdate);
		}
		public ExtDesk_DataGridViewCheckBoxColumn	CreateCheckBoxColumn(int intId, string strName, string strHeading, int intWidth)
		{
			return CreateCheckBoxColumn(intId, strName, strHeading, intWidth, false);
		}
		/// <summary>
		/// Full check box factory. The value type is Boolean and the sort mode comes from
		/// InitialSortMode; a width of 0 hides the column. HeaderText is set before and again after
		/// the header cell is replaced, because the replacement cell does not carry the earlier
		/// text.
		/// </summary>
		public ExtDesk_DataGridViewCheckBoxColumn	CreateCheckBoxColumn(int intId, string strName, string strHeading, int intWidth, bool flgUpdate)
		{
			ExtDesk_DataGridViewCheckBoxColumn			checkboxcolumn;

			checkboxcolumn = new ExtDesk_DataGridViewCheckBoxColumn(context);
			checkboxcolumn.DataPropertyName		= strName;
			checkboxcolumn.ValueType			= typeof(Boolean);
			checkboxcolumn.Extension.ID		= intId;
			checkboxcolumn.Name					= strName;
			checkboxcolumn.HeaderText			= strHeading;
			checkboxcolumn.Width				= intWidth;
			checkboxcolumn.SortMode				= InitialSortMode;
			if(intWidth == 0)
			{
				checkboxcolumn.Visible = false;
			}
			Columns.Add(checkboxcolumn);

			checkboxcolumn.HeaderCell = new ExtDesk_DataGridViewColumnHeaderCell(context);
			checkboxcolumn.HeaderCell.Style = new DataGridViewCellStyle();
			checkboxcolumn.HeaderCell.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
			checkboxcolumn.HeaderText = strHeading;

			WidthWhenCompletelyVisible += intWidth;
			LastDataGridViewColumn = checkboxcolumn;
			return checkboxcolumn;
		}
		/// <summary>
		/// Builds the grid's context menu. The properties item is added only for developers and
		/// opens OnControlProperties; for other users the menu is empty.
		/// </summary>
		public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
		{
			ExtDesk_ContextMenuStrip extdeskcontextmenu;

			extdeskcontextmenu = new ExtDesk_ContextMenuStrip(context);
			if(context.global.Developer)
			{
				MenuItemPropertiesStrip			= extdeskcontextmenu.CreateMenuItem("[Internal] DataGridView Properties...", null, OnControlProperties);
				MenuItemPropertiesStrip.Image		= ExtDesk_Icon.properties16;
			}
			return extdeskcontextmenu;
		}
		/// <summary>
		/// Removes one caller's handler. Only when no handler is left is the wrapper detached and
		/// the active flag cleared, so the other subscribers keep getting events.
		/// </summary>
		public void	Deregister_CellValueChanged(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			EventHandler_CellValueChanged				   -= datagridviewcelleventhandler;
			if(EventHandler_CellValueChanged == null)
			{
				CellValueChanged -= new DataGridViewCellEventHandler(Wrap_CellValueChanged);
				HandlerActive_CellValueChanged = false;
			}
		}
		/// <summary>
		/// Same one-at-a-time removal as Deregister_CellValueChanged, applied to the dirty-state
		/// event.
		/// </summary>
		public void	Deregister_CurrentCellDirtyStateChanged(EventHandler eventhandlerx)
		{
			EventHandler_CurrentCellDirtyStateChanged   -= eventhandlerx;
			if(EventHandler_CurrentCellDirtyStateChanged == null)
			{
				CurrentCellDirtyStateChanged -= new EventHandler(Wrap_CurrentCellDirtyStateChanged);
				HandlerActive_CurrentCellDirtyStateChanged = false;
			}
		}
		protected override void Dispose(bool disposing)
		{
			// A second call returns at once, so the cleanup below runs only once.
			if(IsDisposed)
			{
				return;
			}
 			if(disposing)
			{
				// Detaches the extension object before the grid's events and columns are taken
				// apart.
				Extension.Deregister();
				if(HandlerActive_CellContextMenuStripNeeded)
				{
					// Events that allow several subscribers are cleared by removing each delegate
					// in the invocation list. The single-subscriber events below subtract the
					// property from itself, which leaves it null.
					foreach(Delegate delegatex in EventHandler_CellContextMenuStripNeeded.GetInvocationList())
					{
						EventHandler_CellContextMenuStripNeeded -= (DataGridViewCellContextMenuStripNeededEventHandler)delegatex;
					}
					CellContextMenuStripNeeded -= new DataGridViewCellContextMenuStripNeededEventHandler(Wrap_CellContextMenuStripNeeded);
					HandlerActive_CellContextMenuStripNeeded = false;
				}
				if(HandlerActive_ColumnDisplayIndexChanged)
				{
					EventHandler_ColumnDisplayIndexChanged -= EventHandler_ColumnDisplayIndexChanged;
					ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(Wrap_ColumnDisplayIndexChanged);
					HandlerActive_ColumnDisplayIndexChanged = false;
				}
				if(HandlerActive_ColumnWidthChanged)
				{
					EventHandler_ColumnWidthChanged -= EventHandler_ColumnWidthChanged;
					ColumnWidthChanged -= new DataGridViewColumnEventHandler(Wrap_ColumnWidthChanged);
					HandlerActive_ColumnWidthChanged = false;
				}
				if(HandlerActive_Scroll)
				{
					EventHandler_Scroll -= EventHandler_Scroll;
					Scroll -= new ScrollEventHandler(Wrap_Scroll);
					HandlerActive_Scroll = false;
				}
				if(HandlerActive_Sorted)
				{
					foreach(Delegate delegatex in EventHandler_Sorted.GetInvocationList())
					{
						EventHandler_Sorted -= (EventHandler)delegatex;
					}
					Sorted -= new EventHandler(Wrap_Sorted);
					HandlerActive_Sorted = false;
				}
				if(HandlerActive_CancelRowEdit)
				{
					EventHandler_CancelRowEdit -= EventHandler_CancelRowEdit;
					CancelRowEdit -= new QuestionEventHandler(Wrap_CancelRowEdit);
					HandlerActive_CancelRowEdit = false;
				}
				if(HandlerActive_CellBeginEdit)
				{
					EventHandler_CellBeginEdit -= EventHandler_CellBeginEdit;
					CellBeginEdit -= new DataGridViewCellCancelEventHandler(Wrap_CellBeginEdit);
					HandlerActive_CellBeginEdit = false;
				}
				if(HandlerActive_CellClick)
				{
					EventHandler_CellClick -= EventHandler_CellClick;
					CellClick -= new DataGridViewCellEventHandler(Wrap_CellClick);
					HandlerActive_CellClick = false;
				}
				if(HandlerActive_CellContentClick)
				{
					EventHandler_CellContentClick -= EventHandler_CellContentClick;
					CellContentClick -= new DataGridViewCellEventHandler(Wrap_CellContentClick);
					HandlerActive_CellContentClick = false;
				}
				if(HandlerActive_CellDoubleClick)
				{
					EventHandler_CellDoubleClick -= EventHandler_CellDoubleClick;
					CellDoubleClick -= new DataGridViewCellEventHandler(Wrap_CellDoubleClick);
					HandlerActive_CellDoubleClick = false;
				}
				if(HandlerActive_CellEndEdit)
				{
					EventHandler_CellEndEdit -= EventHandler_CellEndEdit;
					CellEndEdit -= new DataGridViewCellEventHandler(Wrap_CellEndEdit);
					HandlerActive_CellEndEdit = false;
				}
				if(HandlerActive_CellFormatting)
				{
					EventHandler_CellFormatting -= EventHandler_CellFormatting;
					CellFormatting -= new DataGridViewCellFormattingEventHandler(Wrap_CellFormatting);
					HandlerActive_CellFormatting = false;
				}
				if(HandlerActive_CellValueChanged)
				{
					foreach(Delegate delegatex in EventHandler_CellValueChanged.GetInvocationList())
					{
						EventHandler_CellValueChanged -= (DataGridViewCellEventHandler)delegatex;
					}
					CellValueChanged -= new DataGridViewCellEventHandler(Wrap_CellValueChanged);
					HandlerActive_CellValueChanged = false;
				}
				if(HandlerActive_CellValueNeeded)
				{
					EventHandler_CellValueNeeded -= EventHandler_CellValueNeeded;
					CellValueNeeded -= new DataGridViewCellValueEventHandler(Wrap_CellValueNeeded);
					HandlerActive_CellValueNeeded = false;
				}
				if(HandlerActive_CellValuePushed)
				{
					EventHandler_CellValuePushed -= EventHandler_CellValuePushed;
					CellValuePushed -= new DataGridViewCellValueEventHandler(Wrap_CellValuePushed);
					HandlerActive_CellValuePushed = false;
				}
				if(HandlerActive_CurrentCellChanged)
				{
					EventHandler_CurrentCellChanged -= EventHandler_CurrentCellChanged;
					CurrentCellChanged -= new EventHandler(Wrap_CurrentCellChanged);
					HandlerActive_CurrentCellChanged = false;
				}
				if(HandlerActive_CurrentCellDirtyStateChanged)
				{
					foreach(Delegate delegatex in EventHandler_CurrentCellDirtyStateChanged.GetInvocationList())
					{
						EventHandler_CurrentCellDirtyStateChanged -= (EventHandler)delegatex;
					}
					CurrentCellDirtyStateChanged -= new EventHandler(Wrap_CurrentCellDirtyStateChanged);
					HandlerActive_CurrentCellDirtyStateChanged = false;
				}
				if(HandlerActive_DataError)
				{
					EventHandler_DataError -= EventHandler_DataError;
					DataError -= new DataGridViewDataErrorEventHandler(Wrap_DataError);
					HandlerActive_DataError = false;
				}
				if(HandlerActive_NewRowNeeded)
				{
					EventHandler_NewRowNeeded -= EventHandler_NewRowNeeded;
					NewRowNeeded -= new DataGridViewRowEventHandler(Wrap_NewRowNeeded);
					HandlerActive_NewRowNeeded = false;
				}
				if(HandlerActive_RowContextMenuStripNeeded)
				{
					foreach(Delegate delegatex in EventHandler_RowContextMenuStripNeeded.GetInvocationList())
					{
						EventHandler_RowContextMenuStripNeeded -= (DataGridViewRowContextMenuStripNeededEventHandler)delegatex;
					}
					RowContextMenuStripNeeded -= new DataGridViewRowContextMenuStripNeededEventHandler(Wrap_RowContextMenuStripNeeded);
					HandlerActive_RowContextMenuStripNeeded = false;
				}
				if(HandlerActive_RowDirtyStateNeeded)
				{
					EventHandler_RowDirtyStateNeeded -= EventHandler_RowDirtyStateNeeded;
					RowDirtyStateNeeded -= new QuestionEventHandler(Wrap_RowDirtyStateNeeded);
					HandlerActive_RowDirtyStateNeeded = false;
				}
				if(HandlerActive_RowValidated)
				{
					EventHandler_RowValidated -= EventHandler_RowValidated;
					RowValidated -= new DataGridViewCellEventHandler(Wrap_RowValidated);
					HandlerActive_RowValidated = false;
				}
				if(HandlerActive_UserDeletingRow)
				{
					EventHandler_UserDeletingRow -= EventHandler_UserDeletingRow;
					UserDeletingRow -= new DataGridViewRowCancelEventHandler(Wrap_UserDeletingRow);
					HandlerActive_UserDeletingRow = false;
				}
				// The row template, each column's header menu, context menu strip and cell
				// template, and the column itself are disposed here before base.Dispose runs.
				if(RowTemplate != null)
				{
					RowTemplate.Dispose();
				}
				foreach(DataGridViewColumn datagridviewcolumn in Columns)
				{
					ExtDesk_DataGridViewColumnExt	extdatagridviewcolumn;

					extdatagridviewcolumn = datagridviewcolumn.GetExtension();
					if(extdatagridviewcolumn.Menu != null)
					{
						extdatagridviewcolumn.Menu.Dispose();
						extdatagridviewcolumn.Menu = null;
					}
					if(extdatagridviewcolumn.HeaderContextMenuStrip != null)
					{
						extdatagridviewcolumn.HeaderContextMenuStrip.Dispose();
						extdatagridviewcolumn.HeaderContextMenuStrip = null;
					}

					if(datagridviewcolumn.CellTemplate != null)
					{
						datagridviewcolumn.CellTemplate.Dispose();
						datagridviewcolumn.CellTemplate = null;
					}
					datagridviewcolumn.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Linear search for the column whose DisplayIndex matches. Returns null when none does,
		/// which the display-order walks in this class treat as the end of the columns.
		/// </summary>
		public DataGridViewColumn FindByDisplayIndex(int intDisplayIndex)
		{
			int							x;
			DataGridViewColumn			column;

			for(x = 0;x < Columns.Count;x++)
			{
				column = Columns[x];
				if(column.DisplayIndex == intDisplayIndex)
				{
					return column;
				}
			}
			return null;
		}
		/// <summary>
		/// Walks columns in display order and returns the first one that is visible and at least 20
		/// pixels wide. When none qualifies, the result is whatever column the loop examined last,
		/// or null if a display index was missing.
		/// </summary>
		public DataGridViewColumn FindFirstNonHiddenDisplayedColumn()
		{
			int						intDisplayIndex;
			DataGridViewColumn		column;

			column = null;
			for(intDisplayIndex=0;intDisplayIndex < Columns.Count; intDisplayIndex++)
			{
				column = FindByDisplayIndex(intDisplayIndex);
				if(column == null)
				{
					break;
				}
				if(column.Visible && column.Width >= 20)
				{
					break;
				}
			}
			return column;
		}
		/// <summary>
		/// The GetCell and GetColumn overloads use the grid's indexers, which throw for an index or
		/// name that is out of range.
		/// </summary>
		public DataGridViewCell	GetCell(int intCol, int intRow)
		{
			return this[intCol, intRow];
		}
		public DataGridViewCell	GetCell(string strColumn, int intRow)
		{
			return this[strColumn, intRow];
		}
		public object GetCellValue(int intCol, int intRow)
		{
			return GetCell(intCol, intRow).Value;
		}
		public object GetCellValue(string strColumn, int intRow)
		{
			return GetCell(strColumn, intRow).Value;
		}
		public DataGridViewColumn GetColumn(int intIndex)
		{
			return Columns[intIndex];
		}
		public DataGridViewColumn GetColumn(string strColumn)
		{
			return Columns[strColumn];
		}
		/// <summary>
		/// Returns the collection index, not the display index, of the first visible column, or -1
		/// when every column is hidden.
		/// </summary>
		public int GetFirstVisibleColumnNumber()
		{
			int intI;

			for(intI = 0;intI < Columns.Count;intI++)
			{
				if(Columns[intI].Visible)
				{
					return intI;
				}
			}
			return -1;
		}
		/// <summary>
		/// The cast requires every row to be an ExtDesk_DataGridViewRow, which SizeDisplayedRows
		/// and the row colour methods depend on.
		/// </summary>
		public ExtDesk_DataGridViewRow	GetRow(int intRow)
		{
			return (ExtDesk_DataGridViewRow)Rows[intRow];
		}
		/// <summary>
		/// Turns off wrapping on every column, writing WrapMode only where it is not already False.
		/// </summary>
		public void	IdleWordWrap()
		{
			DataGridViewColumn column;
			for(int intI =0; intI < Columns.Count; intI++)
			{
				column = GetColumn(intI);
				if(column.DefaultCellStyle.WrapMode != DataGridViewTriState.False)
				{
					column.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
				}
			}
		}
		public void	Initialize()
		{
			// The extension has to be stored first, because the Tag property and Dispose reach it
			// through base.Tag.
			base.Tag = new ExtDesk_Control_Extension(context, this);
			// Without a main form the grid assumes a 2000-pixel screen. Otherwise it uses the
			// height of the screen that shows the main form.
			if(globalDesk.formMain == null)
			{
				MaxHeight = 2000;
			}
			else
			{
				Rectangle screen = Screen.GetBounds(globalDesk.formMain);
				MaxHeight = screen.Height;
			}
			Cursor = Cursors.Default;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			InitialSortMode = DataGridViewColumnSortMode.Programmatic;
			Font = Font_Grid;

			// The alternate colour scheme is used when ExperimentalColors is set or for the two
			// listed user ids. SetDefaultCellStyle tests the same condition.
			if(context.global.ExperimentalColors || context.global.UserId == 2 || context.global.UserId == 43955)
			{
				if(context.global.Application.RenderWithVisualStyles)
				{
					BackgroundColor = SystemColors.ControlLight;  // lightish gray
				}
				else
				{
					BackgroundColor = Color.FromArgb(227, 227, 227);  // lightish gray
				}
				EnableHeadersVisualStyles = true;
				ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
				CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
				BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			// Attaches the developer context menu; for other users nothing is attached.
			SetupContextMenu();
		}
		/// <summary>
		/// True when any column wraps text. Only then can rows need auto-sizing.
		/// </summary>
		public bool IsAutoSizeRowsNeeded()
		{
			int								intColumn;
			for(intColumn = 0; intColumn < Columns.Count; intColumn++)
			{
				if(GetColumn(intColumn).DefaultCellStyle.WrapMode == DataGridViewTriState.True)
				{
					return true;
				}
			}
			return false;
		}
		public void	OnCellClickInternal(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			DataGridViewColumn							column;

			try
			{
				// Header clicks have a column or row index of -1, and those return before any
				// column lookup.
				if(datagridviewcelleventargs.ColumnIndex < 0)
				{
					return;
				}
				if(datagridviewcelleventargs.RowIndex < 0)
				{
					return;
				}
				column = GetColumn(datagridviewcelleventargs.ColumnIndex);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	OnCellDirty(object sender, EventArgs eventargs)
		{
			// Check box, calendar, combo box and drop-down cells commit as soon as they become
			// dirty. Without the commit, CellValueChanged for these cells would fire only when the
			// user leaves the cell.
			if((CurrentCell is ExtDesk_DataGridViewCheckBoxCell) || (CurrentCell is ExtDesk_DataGridViewCheckBoxCell))
			{
				if(IsCurrentCellDirty)
				{
					CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
				return;
			}
			// Decimal cells are left dirty so that the typed text is committed only when editing
			// ends.
			if((CurrentCell is ExtDesk_DataGridViewDecimalCell))
			{
				return;
			}
			if((CurrentCell is ExtDesk_DataGridViewCalendarCell))
			{
				if(IsCurrentCellDirty)
				{
					CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
				return;
			}
			if((CurrentCell is ExtDesk_DataGridViewComboBoxCell))
			{
				if(IsCurrentCellDirty)
				{
					CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
				return;
			}
			if((CurrentCell is ExtDesk_DataGridViewDropDownCell))
			{
				if(IsCurrentCellDirty)
				{
					CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
				return;
			}
		}
		/// <summary>
		/// Opens the menu configuration dialog for this grid as a modal dialog and frees its
		/// resources after it closes.
		/// </summary>
		public void	OnClickConfigureMenu(object sender, EventArgs eventargs)
		{
			ExtDesk_Compact_MenuConfig	menuconfig;

			menuconfig = new ExtDesk_Compact_MenuConfig(context, this);
			menuconfig.Datagridview = this;
			menuconfig.LaunchAsModalDialog();
			menuconfig.FreeResources();
		}
		public void	OnControlProperties(object sender, EventArgs eventargs)
		{
			ExtDesk_Compact_PropertyGrid						propertygrid;
			ExtDesk_Form									form;

			// The top-level control must be an ExtDesk_Form, or the cast throws before the
			// property grid opens.
			form = (ExtDesk_Form)TopLevelControl;
			propertygrid = new ExtDesk_Compact_PropertyGrid(context, form, this);
			propertygrid.LaunchAsModalDialog();
			propertygrid.FreeResources();
		}
		protected override void OnScroll(ScrollEventArgs scrolleventargs)
		{
			// Tree grids skip row sizing. All other grids size rows from the new scroll value
			// before base.OnScroll raises Scroll, so Scroll subscribers see rows at their final
			// heights.
			if(this is ExtDesk_TreeGridView)
			{
			}
			else
			{
				SizeDisplayedRows(scrolleventargs.NewValue);
			}
			base.OnScroll(scrolleventargs);
		}
		/// <summary>
		/// The Register_ methods that check the active flag accept one handler only; a second call
		/// throws ExtCore_Exception until Dispose clears the flag.
		/// </summary>
		public void	Register_CancelRowEdit(QuestionEventHandler questioneventhandler)
		{
			if(HandlerActive_CancelRowEdit)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CancelRowEdit	+= questioneventhandler;
			CancelRowEdit				+= new QuestionEventHandler(Wrap_CancelRowEdit);
			HandlerActive_CancelRowEdit = true;
		}
		public void	Register_CellBeginEdit(DataGridViewCellCancelEventHandler datagridviewcellcanceleventhandler)
		{
			if(HandlerActive_CellBeginEdit)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellBeginEdit	+= datagridviewcellcanceleventhandler;
			CellBeginEdit				+= new DataGridViewCellCancelEventHandler(Wrap_CellBeginEdit);
			HandlerActive_CellBeginEdit = true;
		}
		public void	Register_CellClick(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			if(HandlerActive_CellClick)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellClick	+= datagridviewcelleventhandler;
			CellClick				+= new DataGridViewCellEventHandler(Wrap_CellClick);
			HandlerActive_CellClick = true;
		}
		public void	Register_CellContentClick(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			if(HandlerActive_CellContentClick)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellContentClick  += datagridviewcelleventhandler;
			CellContentClick		+= new DataGridViewCellEventHandler(Wrap_CellContentClick);
			HandlerActive_CellContentClick = true;
		}
		/// <summary>
		/// There is no active-flag check here: every call adds the handler and attaches one more
		/// wrapper to the event.
		/// </summary>
		public void	Register_CellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventHandler datagridviewcellmenustripneededeventhandler)
		{
			EventHandler_CellContextMenuStripNeeded += datagridviewcellmenustripneededeventhandler;
			CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(Wrap_CellContextMenuStripNeeded);
			HandlerActive_CellContextMenuStripNeeded = true;
		}
		public void	Register_CellDoubleClick(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			if(HandlerActive_CellDoubleClick)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellDoubleClick  += datagridviewcelleventhandler;
			CellDoubleClick		+= new DataGridViewCellEventHandler(Wrap_CellDoubleClick);
			HandlerActive_CellDoubleClick = true;
		}
		public void	Register_CellEndEdit(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			if(HandlerActive_CellEndEdit)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellEndEdit	+= datagridviewcelleventhandler;
			CellEndEdit					+= new DataGridViewCellEventHandler(Wrap_CellEndEdit);
			HandlerActive_CellEndEdit   = true;
		}
		public void	Register_CellFormatting(DataGridViewCellFormattingEventHandler datagridviewcellformattingeventhandler)
		{
			if(HandlerActive_CellFormatting)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellFormatting += datagridviewcellformattingeventhandler;
			CellFormatting				+= new DataGridViewCellFormattingEventHandler(Wrap_CellFormatting);
			HandlerActive_CellFormatting = true;
		}
		/// <summary>
		/// Allows several subscribers. The wrapper is attached only when the first handler arrives,
		/// which is when the stored delegate is still null, and Deregister_CellValueChanged
		/// detaches it when the last one leaves.
		/// </summary>
		public void	Register_CellValueChanged(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			if(EventHandler_CellValueChanged == null)
			{
				CellValueChanged += new DataGridViewCellEventHandler(Wrap_CellValueChanged);
			}
			EventHandler_CellValueChanged   += datagridviewcelleventhandler;
			HandlerActive_CellValueChanged = true;
		}
		public void	Register_CellValueNeeded(DataGridViewCellValueEventHandler datagridviewcellvalueeventhandler)
		{
			if(HandlerActive_CellValueNeeded)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellValueNeeded	   += datagridviewcellvalueeventhandler;
			CellValueNeeded				+= new DataGridViewCellValueEventHandler(Wrap_CellValueNeeded);
			HandlerActive_CellValueNeeded = true;
		}
		public void	Register_CellValuePushed(DataGridViewCellValueEventHandler datagridviewcellvalueeventhandler)
		{
			if(HandlerActive_CellValuePushed)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CellValuePushed	+= datagridviewcellvalueeventhandler;
			CellValuePushed					+= new DataGridViewCellValueEventHandler(Wrap_CellValuePushed);
			HandlerActive_CellValuePushed	= true;
		}
		public void	Register_ColumnDisplayIndexChanged(DataGridViewColumnEventHandler datagridviewcolumneventhandler)
		{
			if(HandlerActive_ColumnDisplayIndexChanged)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_ColumnDisplayIndexChanged	+= datagridviewcolumneventhandler;
			ColumnDisplayIndexChanged				+= new DataGridViewColumnEventHandler(Wrap_ColumnDisplayIndexChanged);
			HandlerActive_ColumnDisplayIndexChanged  = true;
		}
		public void	Register_ColumnWidthChanged(DataGridViewColumnEventHandler datagridviewcolumneventhandler)
		{
			if(HandlerActive_ColumnWidthChanged)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_ColumnWidthChanged	+= datagridviewcolumneventhandler;
			ColumnWidthChanged				+= new DataGridViewColumnEventHandler(Wrap_ColumnWidthChanged);
			HandlerActive_ColumnWidthChanged  = true;
		}
		public void	Register_CurrentCellChanged(EventHandler eventhandler)
		{
			if(HandlerActive_CurrentCellChanged)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_CurrentCellChanged	+= eventhandler;
			CurrentCellChanged				+= new EventHandler(Wrap_CurrentCellChanged);
			HandlerActive_CurrentCellChanged  = true;
		}
		/// <summary>
		/// Allows several subscribers, with the active flag making sure the wrapper is attached
		/// only once.
		/// </summary>
		public void	Register_CurrentCellDirtyStateChanged(EventHandler eventhandler)
		{
			EventHandler_CurrentCellDirtyStateChanged	   += eventhandler;
			if(!HandlerActive_CurrentCellDirtyStateChanged)
			{
				CurrentCellDirtyStateChanged += new EventHandler(Wrap_CurrentCellDirtyStateChanged);
				HandlerActive_CurrentCellDirtyStateChanged  = true;
			}
		}
		public void	Register_DataError(DataGridViewDataErrorEventHandler datagridviewdataerroreventhandler)
		{
			if(HandlerActive_DataError)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_DataError	+= datagridviewdataerroreventhandler;
			DataError				+= new DataGridViewDataErrorEventHandler(Wrap_DataError);
			HandlerActive_DataError  = true;
		}
		public void	Register_NewRowNeeded(DataGridViewRowEventHandler datagridviewroweventhandler)
		{
			if(HandlerActive_NewRowNeeded)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_NewRowNeeded	+= datagridviewroweventhandler;
			NewRowNeeded				+= new DataGridViewRowEventHandler(Wrap_NewRowNeeded);
			HandlerActive_NewRowNeeded  = true;
		}
		/// <summary>
		/// Allows several subscribers. Only the first call attaches the wrapper.
		/// </summary>
		public void	Register_RowContextMenuStripNeeded(DataGridViewRowContextMenuStripNeededEventHandler datagridviewrowmenustripneededeventhandler)
		{
			EventHandler_RowContextMenuStripNeeded += datagridviewrowmenustripneededeventhandler;
			if(!HandlerActive_RowContextMenuStripNeeded)
			{
				RowContextMenuStripNeeded += new DataGridViewRowContextMenuStripNeededEventHandler(Wrap_RowContextMenuStripNeeded);
				HandlerActive_RowContextMenuStripNeeded = true;
			}
		}
		public void	Register_RowDirtyStateNeeded(QuestionEventHandler questioneventhandler)
		{
			if(HandlerActive_RowDirtyStateNeeded)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_RowDirtyStateNeeded += questioneventhandler;
			RowDirtyStateNeeded += new QuestionEventHandler(Wrap_RowDirtyStateNeeded);
			HandlerActive_RowDirtyStateNeeded = true;
		}
		public void	Register_RowValidated(DataGridViewCellEventHandler datagridviewcelleventhandler)
		{
			if(HandlerActive_RowValidated)
			{
				throw  new ExtCore_Exception();
			}
			EventHandler_RowValidated += datagridviewcelleventhandler;
			RowValidated += new DataGridViewCellEventHandler(Wrap_RowValidated);
			HandlerActive_RowValidated = true;
		}
		public void	Register_Scroll(ScrollEventHandler scrolleventhandler)
		{
			if(HandlerActive_Scroll)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_Scroll += scrolleventhandler;
			Scroll += new ScrollEventHandler(Wrap_Scroll);
			HandlerActive_Scroll = true;
		}
		/// <summary>
		/// There is no active-flag check: every call adds the handler and attaches one more
		/// Wrap_Sorted to Sorted.
		/// </summary>
		public void	Register_Sorted(EventHandler eventhandler)
		{
			EventHandler_Sorted += eventhandler;
			Sorted += new EventHandler(Wrap_Sorted);
			HandlerActive_Sorted = true;
		}
		/// <summary>
		/// Adds to UpdateEvent only. HandlerActive_Update is checked here but not set.
		/// </summary>
		public void	Register_Update(ExtCore_Delegate_NoParms delegatenoparms)
		{
			if(HandlerActive_Update)
			{
				throw new ExtCore_Exception();
			}
			UpdateEvent += delegatenoparms;
		}
		public void	Register_UserDeletingRow(DataGridViewRowCancelEventHandler datagridviewrowcanceleventhandler)
		{
			if(HandlerActive_UserDeletingRow)
			{
				throw new ExtCore_Exception();
			}
			EventHandler_UserDeletingRow += datagridviewrowcanceleventhandler;
			UserDeletingRow += new DataGridViewRowCancelEventHandler(Wrap_UserDeletingRow);
			HandlerActive_UserDeletingRow = true;
		}
		/// <summary>
		/// Highlights the entered row: every cell gets the active caption background, link cells
		/// get white links and yellow visited links, and other cells get yellow text. Header rows,
		/// where RowIndex is -1, are ignored.
		/// </summary>
		public void RowEnterColor(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			int									intCol;
			ExtDesk_DataGridViewRow				datagridviewrow;
			DataGridViewCell					datagridviewcell;
			ExtDesk_DataGridViewLinkCell			datagridlinkcell;

			if(datagridviewcelleventargs.RowIndex == -1)
			{
				return;
			}
			datagridviewrow = GetRow(datagridviewcelleventargs.RowIndex);
			for(intCol = 0; intCol < ColumnCount; intCol ++)
			{
				datagridviewcell = GetCell(intCol, datagridviewcelleventargs.RowIndex);
				if(datagridviewcell is ExtDesk_DataGridViewLinkCell)
				{
					datagridlinkcell = (ExtDesk_DataGridViewLinkCell)datagridviewcell;
					datagridlinkcell.LinkColor = Color.White;
					datagridlinkcell.VisitedLinkColor = Color.Yellow;
					datagridlinkcell.Style.BackColor = SystemColors.ActiveCaption;
				}
				else
				{
					datagridviewcell.Style.BackColor = SystemColors.ActiveCaption;
					datagridviewcell.Style.ForeColor = Color.Yellow;
				}
		   }
		}
		/// <summary>
		/// Resets both colours of every cell in the row to Color.Empty, so the cells fall back to
		/// the inherited default and alternating styles.
		/// </summary>
		public void RowLeaveColor(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			int									intCol;
			ExtDesk_DataGridViewRow				datagridviewrow;
			DataGridViewCell					datagridviewcell;

			if(datagridviewcelleventargs.RowIndex == -1)
			{
				return;
			}
			datagridviewrow = GetRow(datagridviewcelleventargs.RowIndex);
			for(intCol = 0; intCol < ColumnCount; intCol ++)
			{
				datagridviewcell = GetCell(intCol, datagridviewcelleventargs.RowIndex);
				datagridviewcell.Style.BackColor = Color.Empty;
				datagridviewcell.Style.ForeColor = Color.Empty;
			}
		}
		public void SetDefaultCellStyle()
		{
			DataGridViewCellStyle datagridviewcellstyle;

			// The default style is WhiteSmoke, or a light blue in the alternate scheme, where the
			// selection text is WhiteSmoke.
			datagridviewcellstyle = new DataGridViewCellStyle();
			datagridviewcellstyle.BackColor = Color.WhiteSmoke;
			if(context.global.ExperimentalColors || context.global.UserId == 2 || context.global.UserId == 43955)
			{
				if(context.global.Application.RenderWithVisualStyles)
				{
					datagridviewcellstyle.BackColor = SystemColors.GradientInactiveCaption;
				}
				else
				{
					datagridviewcellstyle.BackColor = Color.FromArgb(215, 228, 242);
				}
				datagridviewcellstyle.SelectionForeColor = Color.WhiteSmoke;
			}
			DefaultCellStyle = datagridviewcellstyle;
			// The first branch below chooses the row template height (24 in the alternate scheme)
			// or outset cell borders. Its colours are overwritten by the next branch, so
			// alternating rows end up WhiteSmoke with WhiteSmoke selection text in the alternate
			// scheme and Beige with Yellow selection text otherwise.
			datagridviewcellstyle = new DataGridViewCellStyle();
			datagridviewcellstyle.BackColor = Color.Beige;
			if(context.global.ExperimentalColors || context.global.UserId == 2 || context.global.UserId == 43955)
			{
				if(context.global.Application.RenderWithVisualStyles)
				{
					datagridviewcellstyle.BackColor = SystemColors.GradientInactiveCaption;
				}
				else
				{
					datagridviewcellstyle.BackColor = Color.FromArgb(215, 228, 242);
				}
				datagridviewcellstyle.SelectionForeColor = Color.WhiteSmoke;
				RowTemplate.Height = 24;
			}
			else
			{
				datagridviewcellstyle.SelectionForeColor = Color.Yellow;
				AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Outset;
			}
			if(context.global.ExperimentalColors || context.global.UserId == 2 || context.global.UserId == 43955)
			{
				datagridviewcellstyle.BackColor = Color.WhiteSmoke;
				datagridviewcellstyle.SelectionForeColor = Color.WhiteSmoke;
			}
			else
			{
				datagridviewcellstyle.BackColor = Color.Beige;
				datagridviewcellstyle.SelectionForeColor = Color.Yellow;
			}
			AlternatingRowsDefaultCellStyle = datagridviewcellstyle;
		}
		public void SetDefaultCellStyleXP()
		{
			DataGridViewCellStyle datagridviewcellstyle;

			// Applies only when visual styles are on. It then sets a white background, 24-pixel
			// rows, 3-pixel cell padding, alternating rows in the menu strip gradient colour and
			// single cell borders.
			if(!context.global.Application.RenderWithVisualStyles)
			{
				return;
			}
			BackgroundColor = Color.White;
			GridColor = ProfessionalColors.MenuStripGradientBegin;
			RowTemplate.Height = 24;
			datagridviewcellstyle = new DataGridViewCellStyle();
			datagridviewcellstyle.Padding = new Padding(3, 3, 3, 3);
			datagridviewcellstyle.BackColor = Color.WhiteSmoke;
			datagridviewcellstyle.SelectionForeColor = Color.White;
			DefaultCellStyle = datagridviewcellstyle;
			datagridviewcellstyle = new DataGridViewCellStyle();
			datagridviewcellstyle.Padding = new Padding(3, 3, 3, 3);
			datagridviewcellstyle.BackColor = ProfessionalColors.MenuStripGradientEnd;
			datagridviewcellstyle.SelectionForeColor = Color.White;
			AlternatingRowsDefaultCellStyle = datagridviewcellstyle;
			AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
		}
		/// <summary>
		/// Widens the visible column with the highest display index by the scroll bar width plus 2,
		/// adding the same amount to its divider. With a 17-pixel bar both grow by 19.
		/// ClearLastColumnDummyDivider later removes that padding.
		/// </summary>
		public void SetLastColumnDummyDivider()
		{
			DataGridViewColumn		column;
			DataGridViewColumn		columnLast;
			int						intI;
			int						intLowestDisplayIndex;
			int						intFullColumWidth;

			intLowestDisplayIndex = -1;
			column = null;
			columnLast = null;
			intFullColumWidth = VerticalScrollBar.Width + 2;
			for(intI = 0;intI < Columns.Count; intI++)
			{
				column = GetColumn(intI);
				if(column.Visible && (column.DisplayIndex > intLowestDisplayIndex))
				{
					intLowestDisplayIndex = column.DisplayIndex;
					columnLast = column;
				}
			}
			column = columnLast;
			// A divider already wider than the padding is taken to hold it, so a second call adds
			// nothing.
			if(column.DividerWidth > intFullColumWidth)
			{
				return;
			}
			column.Width += intFullColumWidth;
			column.DividerWidth += intFullColumWidth;
		}
		/// <summary>
		/// Saves and restores SkipEventProcessing as a stack, so calls must be paired. Example:
		/// true, true, false leaves skipping on, and the next false restores the value from before
		/// the first call.
		/// </summary>
		public void SetSkipEventProcessing(bool flgSkip)
		{
			if(listSkipEventProcessing == null)
			{
				listSkipEventProcessing = new ExtCore_List<bool>(context);
			}
			if(flgSkip)
			{
				listSkipEventProcessing.Add(SkipEventProcessing);
				SkipEventProcessing = true;
			}
			else
			{
				SkipEventProcessing = listSkipEventProcessing.Pop();
			}
		}
		/// <summary>
		/// Changes the sort mode of every column that is sortable. NotSortable columns stay as they
		/// are.
		/// </summary>
		public void SetSortModeIfSortable(DataGridViewColumnSortMode datagridviewcolumnsortmode)
		{
			foreach(DataGridViewColumn column in Columns)
			{
				if(column.SortMode != DataGridViewColumnSortMode.NotSortable)
				{
					column.SortMode = datagridviewcolumnsortmode;
				}
			}
		}
		public void	SetupContextMenu()
		{
			ExtDesk_ContextMenuStrip extdeskcontextmenu;

			if(context.global.Developer)
			{
				extdeskcontextmenu		= CreateContextMenuStrip();
				this.SetContextMenuStrip(extdeskcontextmenu);
			}
		}
		/// <summary>
		/// Sizes rows starting from the first row shown in the scrolling area.
		/// </summary>
		public void	SizeDisplayedRows()
		{
			SizeDisplayedRows(FirstDisplayedScrollingRowIndex);
		}
		public void	SizeDisplayedRows(int intBase)
		{
			int							intI;
			int							intLast;
			ExtDesk_DataGridViewRow		datagridviewrow;

			// A negative start index throws for developers and returns silently for other users.
			if(context.global.Developer)
			{
				if(intBase < 0)
				{
					throw new ExtCore_Exception();
				}
			}
			else
			{
				if(intBase < 0)
				{
					return;
				}
			}
			// Example: MaxHeight 1080 and template height 24 give 45 rows, so base 10 sizes rows
			// 10 to 55. With only 30 rows, intLast is clamped to 29.
			intLast = intBase + MaxHeight / RowTemplate.Height;
			if(intLast >= RowCount)
			{
				intLast = RowCount - 1;
			}
			if(WordWrapActive)
			{
				// Each row whose stamp differs from the grid's RowSizeControl is auto-sized and
				// then stamped, so later scrolls skip it until RowSizeControl changes.
				for(intI = intBase;intI <= intLast;intI ++)
				{
					datagridviewrow = GetRow(intI);
					if(datagridviewrow.RowSizeControl != RowSizeControl)
					{
						try
						{
							// An AutoResizeRow failure is ignored, and the row keeps its current
							// height before the clamp below.
							AutoResizeRow(intI, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
						}
						catch(Exception)
						{
						}
						// Example: an auto-size to 260 is cut to 200, and because that exceeds the
						// 24-pixel template it grows by 4 to 204. A row that stays at exactly 24
						// gets no margin.
						if(datagridviewrow.Height > MaxAutoSizeRowHeight)
						{
							datagridviewrow.Height = MaxAutoSizeRowHeight;
						}
						if(datagridviewrow.Height > RowTemplate.Height)
						{
							datagridviewrow.Height += RowHeightWhenWrappedAdjustment;
						}
						datagridviewrow.RowSizeControl = RowSizeControl;
					}
				}
			}
			else
			{
				// With wrapping off, every row is reset to the template height and its stamp is
				// cleared to 0, so the next wrapped pass resizes it again.
				for(intI = intBase;intI <= intLast;intI ++)
				{
					datagridviewrow = GetRow(intI);
					if(datagridviewrow.Height != RowTemplate.Height)
					{
						datagridviewrow.Height = RowTemplate.Height;
						datagridviewrow.RowSizeControl = 0;
					}
				}
			}
		}
		/// <summary>
		/// Each Wrap_ method runs the stored caller delegate. Exceptions go to the shared handler
		/// unless a shutdown after a failed reconnect is in progress, in which case they are
		/// rethrown to the grid.
		/// </summary>
		public void	Wrap_CancelRowEdit(object sender, QuestionEventArgs questioneventargs)
		{
			try
			{
				EventHandler_CancelRowEdit(sender, questioneventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs datagridviewcellcanceleventargs)
		{
			try
			{
				EventHandler_CellBeginEdit(sender, datagridviewcellcanceleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellClick(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			try
			{
				EventHandler_CellClick(sender, datagridviewcelleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellContentClick(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			try
			{
				EventHandler_CellContentClick(sender, datagridviewcelleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
		{
			// Writes the source location to the console on every request, before the handler runs.
			Console.WriteLine(ExtCore_Debug.GetSourceLoc("Wrap_CellContextMenuStripNeeded"));
			try
			{
				EventHandler_CellContextMenuStripNeeded(sender, datagridviewcellmenustripneededeventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellDoubleClick(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			try
			{
				EventHandler_CellDoubleClick(sender, datagridviewcelleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellEndEdit(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			try
			{
				EventHandler_CellEndEdit(sender, datagridviewcelleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellFormatting(object sender, DataGridViewCellFormattingEventArgs datagridviewcellformattingeventargs)
		{
			try
			{
				EventHandler_CellFormatting(sender, datagridviewcellformattingeventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellValueChanged(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			// Returns without calling the handlers while SkipEventProcessing is set. The null
			// check covers the time after Deregister_CellValueChanged has emptied the list.
			if(SkipEventProcessing)
			{
				return;
			}
			try
			{
				if(EventHandler_CellValueChanged != null)
				{
					EventHandler_CellValueChanged(sender, datagridviewcelleventargs);
				}
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellValueNeeded(object sender, DataGridViewCellValueEventArgs datagridviewcellvalueeventargs)
		{
			try
			{
				EventHandler_CellValueNeeded(sender, datagridviewcellvalueeventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CellValuePushed(object sender, DataGridViewCellValueEventArgs datagridviewcellvalueeventargs)
		{
			try
			{
				EventHandler_CellValuePushed(sender, datagridviewcellvalueeventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs datagridviewcolumneventargs)
		{
			try
			{
				EventHandler_ColumnDisplayIndexChanged(sender, datagridviewcolumneventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs datagridviewcolumneventargs)
		{
			try
			{
				EventHandler_ColumnWidthChanged(sender, datagridviewcolumneventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CurrentCellChanged(object sender, EventArgs eventargs)
		{
			try
			{
				EventHandler_CurrentCellChanged(sender, eventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_CurrentCellDirtyStateChanged(object sender, EventArgs eventargs)
		{
			try
			{
				if(EventHandler_CurrentCellDirtyStateChanged != null)
				{
					EventHandler_CurrentCellDirtyStateChanged(sender, eventargs);
				}
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_DataError(object sender, DataGridViewDataErrorEventArgs datagridviewdataerroreventargs)
		{
			try
			{
				EventHandler_DataError(sender, datagridviewdataerroreventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_NewRowNeeded(object sender, DataGridViewRowEventArgs datagridviewroweventargs)
		{
			try
			{
				EventHandler_NewRowNeeded(sender, datagridviewroweventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs datagridviewrowmenustripneededeventargs)
		{
			try
			{
				EventHandler_RowContextMenuStripNeeded(sender, datagridviewrowmenustripneededeventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_RowDirtyStateNeeded(object sender, QuestionEventArgs questioneventargs)
		{
			try
			{
				EventHandler_RowDirtyStateNeeded(sender, questioneventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_RowValidated(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
		{
			try
			{
				EventHandler_RowValidated(sender, datagridviewcelleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void Wrap_Scroll(object sender, ScrollEventArgs scrolleventargs)
		{
			// Reentrancy guard: a Scroll raised while the handler is still running is dropped.
			if(ProcessingScrollOperation)
			{
				return;
			}
			try
			{
				ProcessingScrollOperation = true;
				EventHandler_Scroll(sender, scrolleventargs);
			}
			catch(Exception exceptionx)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exceptionx);
			}
			finally
			{
				// The flag is cleared in finally, so a failing handler cannot leave later scroll
				// events blocked.
				ProcessingScrollOperation = false;
			}
		}
		public void	Wrap_Sorted(object sender, EventArgs eventargs)
		{
			try
			{
				EventHandler_Sorted(sender, eventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
		public void	Wrap_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs datagridviewrowcanceleventargs)
		{
			try
			{
				EventHandler_UserDeletingRow(sender, datagridviewrowcanceleventargs);
			}
			catch (Exception exception)
			{
				if(context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
		}
	}
}
