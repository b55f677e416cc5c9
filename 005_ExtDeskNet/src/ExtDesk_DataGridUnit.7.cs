/*
 * Handles the grid panel's menu commands, grid and mouse events, cursor positioning and custom
 * format setup, working on the shared sqltable, datagridview and optional datagridviewSummary
 * fields. Menu handlers take their column from the clicked item's Tag, set up a dialog with this
 * unit and sqltable, show it modally and then free it. Width, scroll, sort and resize handlers
 * keep the summary grid's column widths and horizontal offset matched to the main grid.
 * Re-entrancy is blocked by three flags: IgnoreCurrentCellChangedEvent, ProcessingMouseUp and
 * context.global.Processing. Caught exceptions are rethrown only when
 * ShutdownRequested_UnableToReconnect is set; otherwise they go to ProcessException_Core.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet {
    public partial class ExtDesk_DataGridUnit
       : ExtDesk_Panel, ExtCore_IDataGridUnit
    {      
       /// <summary>
       /// Gives the format selection dialog this unit, both through its constructor and its
       /// datagridunit field, along with the table and location ids. FreeResources is called once
       /// the modal call returns.
       /// </summary>
       public void OnClickSelectFormat(Object sender, EventArgs evArgs)
       {
      // get reference to the customize dialog box
      ExtDesk_Compact_FormatSelect customizedatagridviewDlg = new ExtDesk_Compact_FormatSelect(context, this);
      customizedatagridviewDlg.datagridunit = this;
      customizedatagridviewDlg.TableId = sqltable.TableId;
      customizedatagridviewDlg.LocationId = LocationId;
      // open dialog box as modal ...
      customizedatagridviewDlg.LaunchAsModalDialog();
      customizedatagridviewDlg.FreeResources();
      }
      
      /// <summary>
      /// Used when the table already holds rows. A modeless progress form is shown, and its overall
      /// control set is attached to sqltable so that the table can report progress while the extra
      /// columns load. Returns the format array, or null if the load was cancelled. The progress
      /// form is closed on every exit path.
      /// </summary>
      public ExtCore_ArrayList OnClickSelectFormat_LoadAdditionalData()
      {
       ExtDesk_Compact_Progress f;
       ExtCore_ArrayList arrayFormat = null;
       
       // Validate that the arraylist in Sqltable is in sync with the number of descriptors
       sqltable.VerifyColumnsInSyncWithDescriptors();
       
       // Create and show the progress bar, that is used by all references below to prepare the custom format
       // However the the Sqltable's progress bar control set is associated with it which allows
       // progress to be reported during a back end process that is running on a different thread
       // and using the table access methods
       f = new ExtDesk_Compact_Progress(context, this,  0);
       f.Prepare();
       f.Text = "Loading additional columns...";
       f.LaunchAsModelessDialog();
       // This is attached only after the form has been launched, so that progress goes to a form
       // that is already showing.
       sqltable.ProgressControlSet = f.ControlSet_Overall;

try{       
// Open and Close bracket the select preparation. The cancel flag is read after Close, so it covers
// everything that ran between the two calls.
sqltable.EnsureDataPresentOpen();
arrayFormat = Prepare_CustomFormat_Select(true);
sqltable.EnsureDataPresentClose();
       // EnsuredataPresent() is cancellable, return null if that is what happened
       if (sqltable.EnsureDataPresentCancelled)
       {
           // Clears the progress display before returning null. The finally block below still runs
           // and closes the form.
           f.progressbarOverall.Value = 0;
           f.labelOverall.Text = "";
           return null;
       } 
}finally{
       // Runs after a normal return, after a cancel and after an exception alike. It detaches the
       // table from the progress form that is being closed.
       f.ReturnToParentForm(DialogResult.Cancel);
       sqltable.ProgressControlSet = null; // must do so we don't freeze up
}
       return arrayFormat;
      } // End of OnClickSelectFormat_LoadAdditionalData()
      
      /// <summary>
      /// If the table is empty, it is rebuilt from scratch in this order: verify descriptors,
      /// Reset, the optional select handler, the format select, the user format, CreateDataTable,
      /// SelectRebuild and finally binding. Prepare_CustomFormat follows the same order but binds
      /// before SelectRebuild, and here binding comes after it.
      /// </summary>
      public ExtCore_ArrayList OnClickSelectFormat_LoadData()
      {
      ExtCore_ArrayList arrayFormat;
      
      // A non-empty table takes the additional-data path. That path can return null when
      // cancelled; the rebuild path below never returns null through this route.
      if (sqltable.dtable.Rows.Count != 0)
      {
          // meaning we already have data from system format menu
          return(OnClickSelectFormat_LoadAdditionalData());
      }            
      
      // Validate that the arraylist in Sqltable is in sync with the number of descriptors
      sqltable.VerifyColumnsInSyncWithDescriptors();
      
      // Next, we need to delete the existing columns, and rebuild the table based
      // on the criteria of the new format
      sqltable.Reset();

      // Invoke event handler to initialize the table to be built per event handler provided by caller
      if (EventHandler_SetSqlSelect != null)
      {
      // The caller's handler sets up the select for the new format. When no handler is attached,
      // this step is skipped and the rebuild carries on.
      EventHandler_SetSqlSelect();
      }
           
      // Prepare all the descriptors and custom format that will be needed:
      arrayFormat = Prepare_CustomFormat_Select(false);
      // returns the array
      
      Prepare_CustomFormat_User();
      // create the data for the table
      
      sqltable.CreateDataTable();
      // populate the data for the table
      
      sqltable.SelectRebuild();
      
      // The second argument here is false, while Prepare_CustomFormat calls the one-argument
      // overload.
      SetDataSource(sqltable, false);
      
      return(arrayFormat);
      } // End of OnClickSelectFormat_LoadData()
             
       /// <summary>
       /// The sort dialog receives sqltable, so GroupRelationList is built first if it does not
       /// exist yet. The dialog's AllowUpdates follows this unit's AllowEdit.
       /// </summary>
       public void OnClickSort(Object sender, EventArgs evArgs)
       {
       // If grouprelation list is not in place yet, we will need to create it to pass to dialog
       if (sqltable.GroupRelationList == null)
       {
           sqltable.DefineGroupRelations();
       }

      ExtDesk_Compact_Sort sortdlg = new ExtDesk_Compact_Sort(context, frmParent);
      
      sortdlg.sqltableCurrent = sqltable;
      sortdlg.datagridunitOwner = this;
      sortdlg.AllowUpdates = AllowEdit;

      sortdlg.LaunchAsModalDialog();

      // An empty sort line leaves the current order unchanged. Any other value is applied through
      // Sort before the dialog is freed.
      if (sortdlg.strSortLine != "") 
      {
         Sort(sortdlg.strSortLine);
      }
      
      sortdlg.FreeResources();
      } // End of OnClickSort()


      /// <summary>
      /// Opens the pivot dialog already set up to summarize by the clicked column. That column is
      /// checked as the row header, every data item is checked and Count is included. The Data tab
      /// is selected and the tab control disabled so the choices can't be changed, and AutoProcess
      /// runs the summary when the dialog opens.
      /// </summary>
      public void OnClickSummarize(Object sender, EventArgs evArgs)
      {
      ExtDesk_ToolStripMenuItem itemT = (ExtDesk_ToolStripMenuItem)sender;
      DataGridViewColumn column;
      ExtDesk_Compact_CreatePivotTable createpiDlg;
      ExtCore_DescObj descobj;
      int rownum;
           column = (DataGridViewColumn)itemT.Tag;
       
      createpiDlg = new ExtDesk_Compact_CreatePivotTable(context, frmParent);
      createpiDlg.sqltableCurrent = sqltable;
      createpiDlg.datagridunitOwner = this;
// populate dropdown list
      createpiDlg.Prepare();

      // Find and select the desired row header
      descobj = this.sqltable.FindSelectedColumnByGridColName(column.Name);
      if (descobj == null)
      {
        // Thrown when the clicked grid column has no matching selected descriptor in sqltable.
        throw new ExtCore_Exception(null);
      }
      rownum = 0;
      // FindItemByTag returns the matching item and sends its index out through rownum. The row is
      // then marked checked both on the item and through SetItemChecked.
      createpiDlg.checkedlistpanelRowHeader.FindItemByTag(descobj, out rownum).Checked = true;
      createpiDlg.checkedlistpanelRowHeader.SetItemChecked(rownum, true);
      createpiDlg.checkedlistpanelData.CheckAll();
      
      // Specify count
      createpiDlg.ctlIncludeCount.Checked = true;

      // Select the data tab
      createpiDlg.tabcontrol.SelectedTab = createpiDlg.tabpageData;
      
      // Disable the tab control
      createpiDlg.tabcontrol.Enabled = false;
      
      createpiDlg.Text = "Summarization by "+column.HeaderText;
      
      // Start automated processing
      createpiDlg.AutoProcess = true;
      
      // Launch
      createpiDlg.LaunchAsModalDialog();

      createpiDlg.FreeResources();
      } // End of OnClickSummarize

      /// <summary>
      /// The undo log is a stack, so each call reveals the most recently hidden column together
      /// with its associated column. It then opens that column's menu at the lower-left corner of
      /// its header cell; row index -1 addresses the header. Both branches below compute the same
      /// rectangle and show the same menu.
      /// </summary>
      public void OnClickUndoLastHide(Object sender, EventArgs eventargs)
      { 
       // Checked before Pop so that an empty log produces a message instead of a pop on an empty
       // stack.
       if (IsHideUndoLogEmpty())
       {
         ExtCore_Util.DisplayInformation(context, "The hide undo log is empty.");
         return;
       }
       Rectangle rect;
       DataGridViewColumn column;
       
       column = HideUndoLog.Pop();
       column.Visible = true;
       
       if (column.GetExtension().datagridviewcolumnAssociated != null)
       {
        column.GetExtension().datagridviewcolumnAssociated.Visible = true;
       }
       if (context.global.UseButton_GridColumnMenu == 53014)
       {
       rect = datagridview.GetCellDisplayRectangle(column.Index, -1, false);
       column.GetExtension().Menu.Show(datagridview, rect.Left, rect.Bottom);
       }
       else
       {
       rect = datagridview.GetCellDisplayRectangle(column.Index, -1, false);
       column.GetExtension().Menu.Show(datagridview, rect.Left, rect.Bottom);
       }      
      } // End of OnUndoLastHide()
      
      /// <summary>
      /// Makes every hidden column visible, along with any associated column. The log is then
      /// cleared because no hidden columns remain to undo. The null check covers the case where no
      /// hide has created the log yet.
      /// </summary>
      public void OnClickUnhideAllColumns(Object sender, EventArgs eventargs)
      { 
       DataGridViewColumn column;
       int i;
       
       for (i = 0; i < datagridview.Columns.Count; i++)
       {
        column = datagridview.GetColumn(i);
        if (!column.Visible)
        {
         column.Visible = true;
         if (column.GetExtension().datagridviewcolumnAssociated != null)
         {
          column.GetExtension().datagridviewcolumnAssociated.Visible = true;
         }
        }
       }
       if (HideUndoLog != null)
       {
        HideUndoLog.Clear();
       }
      } // End of OnUnhideAllColumns()

      /// <summary>
      /// Opens the heading dialog for the column stored in the menu item's Tag.
      /// </summary>
      public void OnClickUpdateColumnHeading(Object sender, EventArgs evArgs)
      {
      ExtDesk_ToolStripMenuItem itemT = (ExtDesk_ToolStripMenuItem)sender;
      DataGridViewColumn column;
      ExtDesk_Compact_UpdateHeading updateheading;
      
      column = (DataGridViewColumn)itemT.Tag;      
      updateheading = new ExtDesk_Compact_UpdateHeading(context, this);
      updateheading.datagridviewcolumn = column;
      updateheading.LaunchAsModalDialog();
      } // End of OnClickUpdateColumnHeading()
      
      /// <summary>
      /// Stores the button's checked state in WordWrapSetting, which OnColumnWidthChanged also
      /// reads, and recomputes row autosizing.
      /// </summary>
      public void OnClickWrap(Object sender, EventArgs evArgs)
      {
      ExtDesk_ToolStripButton wrapbutton = (ExtDesk_ToolStripButton)sender;
      this.WordWrapSetting = wrapbutton.Checked;
      this.SetAutoSizeRowsAsAppropriate();
      } // End of OnClickWrap()

      /// <summary>
      /// The dummy divider is cleared and then set again so that it follows whichever column is now
      /// displayed last.
      /// </summary>
      public void OnColumnDisplayIndexChanged(Object sender, DataGridViewColumnEventArgs datagridviewcolumneventargs)
      {
       ClearLastColumnDummyDivider();
       SetLastColumnDummyDividerIfAppropriate();
       
       if (datagridviewSummary == null)
       {
        return;
       }
       PrepareSummaryGrid(); // overwrites summary column widths created in Prepare_Summary_CreateColumn
       return;
      } // End of OnColumnDisplayIndexChanged()
            
      /// <summary>
      /// Wrapping is controlled per column by width, and only when both the global WordWrapSetting
      /// and the column's own WordWrap are on. Example with a minimum of 100: a wrapping column
      /// narrowed to 80 stops wrapping; an unwrapped column widened from 80 to 120 starts wrapping.
      /// A wrapping column resizes its rows on every width change, because wrapped height depends
      /// on width. An unwrapped column resizes rows only when it crosses the threshold.
      /// </summary>
      public void OnColumnWidthChanged(Object sender, DataGridViewColumnEventArgs datagridviewcolumneventargs)
      {
       DataGridViewColumn column = (DataGridViewColumn)datagridviewcolumneventargs.Column;
       if (WordWrapSetting && column.GetExtension().WordWrap)
       {
        if (column.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
        {
         if (column.Width < datagridview.MinColWidthForWordWrap)
         {
          column.DefaultCellStyle.WrapMode =  DataGridViewTriState.False;
         }
          datagridview.RowSizeControl++;
         // -1 means no rows are displayed, so there is nothing to resize.
         if (datagridview.FirstDisplayedScrollingRowIndex != -1) // must check condition
          {
           datagridview.SizeDisplayedRows();
           if (datagridviewSummary != null)
           {
             PrepareSummaryGrid_Size();
           }
          }
        }
        else
        {
         if (column.Width >= datagridview.MinColWidthForWordWrap)
         {
          column.DefaultCellStyle.WrapMode =  DataGridViewTriState.True;
          datagridview.RowSizeControl++;
          if (datagridview.FirstDisplayedScrollingRowIndex != -1) // must check condition
          {
           datagridview.SizeDisplayedRows();
           if (datagridviewSummary != null)
           {
             PrepareSummaryGrid_Size();
           }
          }
         }
        }
       }
       
       // Keeps the associated summary column the same width as this one and realigns the main grid
       // to the summary grid's horizontal offset.
       if (datagridviewSummary != null && column.GetExtension().datagridviewcolumnAssociated != null)
       {
        column.GetExtension().datagridviewcolumnAssociated.Width = column.Width;
        datagridview.HorizontalScrollingOffset = datagridviewSummary.HorizontalScrollingOffset;
       }
      /* This event can happen for user manually changing column width or due to programming it too */     
      return;
      } // End of OnColumnWidthChanged()

        /// <summary>
        /// Acts only when the current row changes. Example: RowNumber is 3 and the user clicks row
        /// 5. RowNumber becomes 5, CurrentRowChanged(5) fires, the row key is read,
        /// SelectExisting(5, key) runs and the control states are refreshed. Clicking another cell
        /// in row 5 then does nothing.
        /// </summary>
        protected virtual void OnCurrentCellChanged(object sender, EventArgs eventargs)
        {
                if (IgnoreCurrentCellChangedEvent)
                {
                    return;
                }
                try
                {
                    // Set inside the try block so that the finally block clears it even on the
                    // early returns below. Cell moves made by the handlers this method calls are
                    // ignored instead of re-entering.
                    IgnoreCurrentCellChangedEvent = true;
                    if (datagridview.CurrentRow == null)
                    {
                        return; // Awkward to get warning
                    }

                    if (CurrentRowIndex == -1)
                    {
                        return;
                    }
                             /* The following deals with 2 events.
                                (1) The user has clicked on a cell change a value,
                                The routine will then trigger an event to notify the caller, and
                                move the current cell back to where it was
                                (2) Caller has requested the cell move and the check is irrelevant
                                Go to caller who will decide what do do */
                        if (CurrentRowIndex != RowNumber) // different row means modified row check is required
                        {
                            // RowNumber is updated before any handler runs, so a cell change
                            // raised from a handler finds the row already recorded.
                            RowNumber = CurrentRowIndex;
                            if (CurrentRowChanged != null)
                            {
                                CurrentRowChanged(CurrentRowIndex);
                            }
                            
                            if (SelectExisting != null)
                            {
                             object data;
                             int rowKey;
                             
                             if (sqltable == null)
                             {
                              // Without sqltable, the key is taken from column 0; otherwise it
                              // comes from the identity descriptor's grid column.
                              data = GetCellValue(0, CurrentRowIndex);
                             }
                             else
                             {
                              data = GetCellValue(sqltable.descintegerIdentity.SqlGridColName, CurrentRowIndex);
                             }
                             // A value that is not a boxed int, such as DBNull or a long, ends the
                             // handler here. In that case SelectExisting is not called and
                             // SetControlsEnableState is skipped.
                             if (!(data is int))
                             {
                              return;
                             }
                             rowKey = (int)data;
                             SelectExisting(CurrentRowIndex, rowKey);
                            }
                            SetControlsEnableState();
                        }
                }
                catch (Exception exception)
                {
                	// Rethrown only while a shutdown is under way; all other errors are reported
                	// and the grid event finishes normally.
                	if (context.global.ShutdownRequested_UnableToReconnect)
                	{
                		throw;
                	}
                	ExtCore_Util.ProcessException_Core(context, exception);
                }
                finally
                {
                    IgnoreCurrentCellChangedEvent = false;
                }
      } // End of OnCurrentCellChanged()

        /// <summary>
        /// Shows a general message and then one for each matching context. Context is a flags
        /// value, so each equality check matches only when that single flag is set. ThrowException
        /// ends up false for every error, so the grid never rethrows.
        /// </summary>
        private void OnDataError(object sender, DataGridViewDataErrorEventArgs datagridviewdataerroreventargs)
      {
      ExtDesk_Util.DisplayError("Error happened " + datagridviewdataerroreventargs.Context.ToString());
       
      if (datagridviewdataerroreventargs.Context == DataGridViewDataErrorContexts.CurrentCellChange)
      {
        ExtDesk_Util.DisplayError("Cell change");
      }
      if (datagridviewdataerroreventargs.Context == DataGridViewDataErrorContexts.Parsing)
      {
        ExtDesk_Util.DisplayError("parsing error");
      }
      if (datagridviewdataerroreventargs.Context == DataGridViewDataErrorContexts.LeaveControl)
      {
        ExtDesk_Util.DisplayError("leave control error");
      }
      
      if (datagridviewdataerroreventargs.Exception is ConstraintException)
      {
        datagridviewdataerroreventargs.ThrowException = false;
      }
        datagridviewdataerroreventargs.ThrowException = false;
      }
            
       /// <summary>
       /// Passes the drop to DragDrop and applies the shared exception rule, so errors are reported
       /// instead of leaving the event.
       /// </summary>
       public void OnDragDrop(Object sender, DragEventArgs drageventargs)
       {
        try
        {
         DragDrop(sender, drageventargs);
        }
        catch (Exception exception)
        {
        	if (context.global.ShutdownRequested_UnableToReconnect)
        	{
        		throw;
        	}
        	ExtCore_Util.ProcessException_Core(context, exception);
        }
       } // End of OnDragDrop()

       /// <summary>
       /// Same wrapper as OnDragDrop, for DragOver.
       /// </summary>
       public void OnDragOver(Object sender, DragEventArgs drageventargs)
       {
        try
        {
         DragOver(sender, drageventargs);
        }
        catch (Exception exception)
        {
        	if (context.global.ShutdownRequested_UnableToReconnect)
        	{
        		throw;
        	}
        	ExtCore_Util.ProcessException_Core(context, exception);
        }
       } // End of OnDragOver()

      /// <summary>
      /// Hooked to the decimal box's key processing, where it commits the current edit. The message
      /// and keys arguments are not used.
      /// </summary>
      public void OnEditingControlKeys(ref Message message, Keys keys)
      {
       datagridview.EndEdit();
      } // End of OnEditingControlKeys

      /// <summary>
      /// Adjusts the editing control for the current cell's column. A decimal box gets the key hook
      /// that commits edits, and a text box in an uppercase text column is switched to upper
      /// casing. A failed cast is caught below and reported through ProcessException.
      /// </summary>
      public void OnEditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs datagridvieweditingcontrolshowingeventargs)
      {
       DataGridViewColumn datagridviewcolumn;
       Control control;
       // Writes the source location to the console each time an editing control is shown.
       System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
       try
       {
       datagridviewcolumn = (DataGridViewColumn)Columns[CurrentCell.ColumnIndex];
       
       control = (Control)(datagridvieweditingcontrolshowingeventargs.Control);
       if (control is ExtDesk_DecimalBox)
       {
        ExtDesk_DecimalBox textbox = (ExtDesk_DecimalBox)control;
        ExtDesk_DataGridViewDecimalColumn datagridviewdecimalcolumn;

        // This cast requires the current column to be a decimal column whenever its editor is a
        // decimal box.
        datagridviewdecimalcolumn = (ExtDesk_DataGridViewDecimalColumn)datagridviewcolumn;

        // Suppress enter key from bing processed as a tab
        textbox.ProcessDataGridViewKey += new ExtDesk_Delegate_Keys(OnEditingControlKeys);
       }
       else if (control is ExtDesk_TextBox)
       {
       ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
       
       if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn && ((ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn).UpperCase)
       {
       	textbox.CharacterCasing = CharacterCasing.Upper;
       }
       
       }
       }
       catch(Exception exception)
       {
       	if (context.global.ShutdownRequested_UnableToReconnect)
       	{
       		throw;
       	}
       	ExtCore_Util.ProcessException(context, exception);
       }
      }
      
        /// <summary>
        /// The global Processing flag ignores clicks while other processing is under way. Clicks on
        /// header cells, which have negative indexes, return inside the try block, so the finally
        /// block still clears the flag. Only the first handler that is set is used, in this order:
        /// OnClick, then the Integer, Long, String and Object openers keyed by
        /// OpenExisting_ColumnReference, then the unit's OpenExisting keyed by column 0.
        /// </summary>
        public void OnLinkColumnClicked(Object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
        {
            if (context.global.Processing)
            {
                // Returns before the try block, so a flag set elsewhere is left for its owner to
                // clear.
                return;
            }
            context.global.Processing = true;
            try
            {
              DataGridViewColumn column;
              if (datagridviewcelleventargs.ColumnIndex < 0)
                {
                    return;
                }
                if (datagridviewcelleventargs.RowIndex < 0)
                {
                    return;
                }
                 
                column = datagridview.GetColumn(datagridviewcelleventargs.ColumnIndex);
                if (column is ExtDesk_DataGridViewLinkColumn)
                {
                 ExtDesk_DataGridViewLinkColumn linkcolumn = (ExtDesk_DataGridViewLinkColumn)column;
                 ExtDesk_DataGridViewLinkCell linkcell;
                
                    linkcell = (ExtDesk_DataGridViewLinkCell)datagridview.GetCell(datagridviewcelleventargs.ColumnIndex, datagridviewcelleventargs.RowIndex);
                try {
                   // try-finally only used for error recovery
                   datagridview.Enabled = false;
                   linkcell.LinkInProgress = true;
                   datagridview.InvalidateCell(linkcell);
                   ExtCore_Application.DoEvents(context);
                
                  if (linkcolumn.OnClick != null)
                        {
                            linkcolumn.OnClick(linkcell);
                        }
                        else
                        {
                        int rowKey; // note: datagridview has knownledge and imposition of 'int' key
                        
                        if (linkcolumn.OpenExisting_Integer != null)
                        {
                         // The unboxing cast requires the cell to hold an int; any other value,
                         // DBNull included, throws and is reported by the outer catch.
                         rowKey = (int)GetCellValue(linkcolumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                         linkcolumn.OpenExisting_Integer(rowKey);
                        }
                        else if (linkcolumn.OpenExisting_Long != null)
                        {
                         long rowKeyLong;
                         rowKeyLong = (long)GetCellValue(linkcolumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                         linkcolumn.OpenExisting_Long(rowKeyLong);
                        }

                        else if (linkcolumn.OpenExisting_String != null)
                        {
                         string rowKeyString;
                         rowKeyString = (string)GetCellValue(linkcolumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                         linkcolumn.OpenExisting_String(rowKeyString);
                        }
                        else if (linkcolumn.OpenExisting_Object != null)
                        {
                        Object rowKeyObject;
                        rowKeyObject = GetCellValue(linkcolumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                        linkcolumn.OpenExisting_Object(rowKeyObject);
                        }
                        else if (OpenExisting != null)
                        {
                            // The fallback always reads the key from column 0 and casts it to int.
                            rowKey = (int)GetCellValue(0, datagridviewcelleventargs.RowIndex);
                            OpenExisting(datagridviewcelleventargs.RowIndex, rowKey);
                        }
                    }
                   }
                   finally{
                   linkcell.LinkInProgress = false;
                   datagridview.InvalidateCell(linkcell);
                   
                   datagridview.Enabled = true;
                   } 
                  } // end if link cell
                }
                catch (Exception exception)
                {
                	if (context.global.ShutdownRequested_UnableToReconnect)
                	{
                		throw;
                	}
                	ExtCore_Util.ProcessException_Core(context, exception);
                }
                finally
                {
                 context.global.Processing = false;
                }
        } // End of OnLinkColumnClicked()

       /// <summary>
       /// Mouse downs that arrive while OnMouseUp is still running are dropped.
       /// </summary>
       public void OnMouseDown(Object sender, MouseEventArgs mouseeventargs)
       {
       if (ProcessingMouseUp)
       {
        return;
       }
       try
       {
        MouseDown(sender, mouseeventargs);
       }
       catch (Exception exception)
       {
       	if (context.global.ShutdownRequested_UnableToReconnect)
       	{
       		throw;
       	}
       	ExtCore_Util.ProcessException_Core(context, exception);
       }
      } // End of OnMouseDown()

       /// <summary>
       /// Has no re-entrancy guard; it only applies the shared exception rule.
       /// </summary>
       public void OnMouseMove(Object sender, MouseEventArgs mouseeventargs)
       {
       try
       {
        MouseMove(sender, mouseeventargs);
       }
       catch (Exception exception)
       {
       	if (context.global.ShutdownRequested_UnableToReconnect)
       	{
       		throw;
       	}
       	ExtCore_Util.ProcessException_Core(context, exception);
       }
      } // End of OnMouseMove()

       /// <summary>
       /// The flag is set before MouseUp runs and cleared in finally, so MouseUp cannot run again
       /// and OnMouseDown is blocked until it completes.
       /// </summary>
       public void OnMouseUp(Object sender, MouseEventArgs mouseeventargs)
       {
       if (ProcessingMouseUp)
       {
        return;
       }
       ProcessingMouseUp = true;
       try
       {
        MouseUp(sender, mouseeventargs);
       }
       catch (Exception exception)
       {
       	if (context.global.ShutdownRequested_UnableToReconnect)
       	{
       		throw;
       	}
       	ExtCore_Util.ProcessException_Core(context, exception);
       }
       finally
       {
        ProcessingMouseUp = false;
       }
      } // End of OnMouseUp()

      public void OnNewRowNeeded(Object sender, DataGridViewRowEventArgs datagridviewroweventargs)
      {
      } // End of OnNewRowNeeded()

      /// <summary>
      /// Finds the descriptor for the tagged column by its grid name. A missing descriptor throws
      /// ExtCore_Exception, and a descriptor that is not a string descriptor fails the cast. The
      /// pad-left dialog opens over the top-level control and receives this unit's TextChanged.
      /// </summary>
      public void OnPadLeft(System.Object sender, System.EventArgs eventargs)
      {
      ExtDesk_ToolStripMenuItem itemT = (ExtDesk_ToolStripMenuItem)sender;
      DataGridViewColumn datagridviewcolumn;
      string header;
      
      ExtDesk_Compact_PadLeft updatepadleft;
      ExtCore_DescString descstr;
      
      datagridviewcolumn = (DataGridViewColumn)itemT.Tag;
      if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
      {
       ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn;
      }
      else if (datagridviewcolumn is ExtDesk_DataGridViewLinkColumn)
      {
       ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridviewcolumn;
      }
      header = datagridviewcolumn.Name;      
      descstr = (ExtCore_DescString)sqltable.FindColumnByGridColName(header);
      if (descstr == null)
      {
            throw new ExtCore_Exception(null);
      }

      updatepadleft = new ExtDesk_Compact_PadLeft(context, this.TopLevelControl);
      updatepadleft.descstr = descstr;
      updatepadleft.TextChanged = TextChanged;
      updatepadleft.LaunchAsModalDialog();
      updatepadleft.FreeResources();
      } // End of OnPadLeft()
      
      /// <summary>
      /// Same lookup and checks as OnPadLeft, but opens the replace-string dialog.
      /// </summary>
      public void OnReplaceString(System.Object sender, System.EventArgs eventargs)
      {
      ExtDesk_ToolStripMenuItem itemT = (ExtDesk_ToolStripMenuItem)sender;
      DataGridViewColumn datagridviewcolumn;
      string header;
      
      ExtDesk_Compact_ReplaceString updatereplace;
      ExtCore_DescString descstr;
      
      datagridviewcolumn = (DataGridViewColumn)itemT.Tag;
      if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
      {
       ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn;
      }
      else if (datagridviewcolumn is ExtDesk_DataGridViewLinkColumn)
      {
       ExtDesk_DataGridViewLinkColumn datagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridviewcolumn;
      }
      header = datagridviewcolumn.Name;      
      descstr = (ExtCore_DescString)sqltable.FindColumnByGridColName(header);
      if (descstr == null)
      {
            throw new ExtCore_Exception(null);
      }

      updatereplace = new ExtDesk_Compact_ReplaceString(context, this.TopLevelControl);
      updatereplace.descstr = descstr;
      updatereplace.TextChanged = TextChanged;
      updatereplace.LaunchAsModalDialog();
      updatereplace.FreeResources();
      } // End of OnReplaceString()
      
       /// <summary>
       /// Ignores header rows and forwards the event, with its original sender and arguments, to
       /// the attached handler, which can then set the menu on those arguments.
       /// </summary>
       public void OnRowContextMenuStripNeeded(Object sender, DataGridViewRowContextMenuStripNeededEventArgs datagridviewrowmenustripneededeventargs)
       {
            try
            {
                if (datagridviewrowmenustripneededeventargs.RowIndex < 0)
                {
                    return;
                }

                DataGridViewRow row = datagridview.GetRow(datagridviewrowmenustripneededeventargs.RowIndex);

                if (RowContextMenuStripNeededEventHAndler != null)
                {
                    RowContextMenuStripNeededEventHAndler.Invoke(sender, datagridviewrowmenustripneededeventargs);
                }
            }
            catch (Exception exception)
            {
            	if (context.global.ShutdownRequested_UnableToReconnect)
            	{
            		throw;
            	}
            	ExtCore_Util.ProcessException_Core(context, exception);
            }
       } // End of OnRowContextMenuStripNeeded()
       
      public void OnRowDirtyStateNeeded(Object sender, ExtCore_QuestionEventArgs questioneventargs)
      {
        // For now do nothing
      }
      
      public void OnRowValidated(Object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
      {
       return;
      } // End of OnRowValidated()
            
      /// <summary>
      /// The summary grid sets the horizontal position. When the main grid scrolls away from it,
      /// for example to offset 200 while the summary is at 0, it is put back to 0. A vertical
      /// scroll leaves the offsets equal, so nothing changes.
      /// </summary>
      public void OnScroll(Object sender, ScrollEventArgs scrolleventargs)
      {
       if (datagridviewSummary == null)
       {
        return;
       }
       if (datagridview.HorizontalScrollingOffset != datagridviewSummary.HorizontalScrollingOffset)
       {
        datagridview.HorizontalScrollingOffset = datagridviewSummary.HorizontalScrollingOffset;
       }
      } // End of OnScroll()
      
      /// <summary>
      /// Copies only horizontal summary scrolling to the main grid; vertical scrolling of the
      /// summary is ignored.
      /// </summary>
      public void OnScrollSummary(Object sender, ScrollEventArgs scrolleventargs)
      {
       if (datagridviewSummary == null)
       {
        return;
       }
       if (scrolleventargs.ScrollOrientation == ScrollOrientation.VerticalScroll)
       { // don't mess with vertical scrolling on header row
        return;
       }
       datagridview.HorizontalScrollingOffset = datagridviewSummary.HorizontalScrollingOffset;
      } // End of OnScrollSummary()
      
      /// <summary>
      /// Resets the dummy divider and rebuilds the summary grid if there is one.
      /// PrepareSummaryGrid_Size runs whether or not a summary grid exists. The offsets are then
      /// matched again.
      /// </summary>
      public void OnSizeChanged(Object sender, EventArgs eventargs)
      {
      	ClearLastColumnDummyDivider();
      	SetLastColumnDummyDividerIfAppropriate();
      			
       if (datagridviewSummary != null)
       {
        PrepareSummaryGrid(); // overwrites summary column widths created in Prepare_Summary_CreateColumn
       }
       PrepareSummaryGrid_Size();
       if (datagridviewSummary != null)
       {
        datagridview.HorizontalScrollingOffset = datagridviewSummary.HorizontalScrollingOffset;
       }
      } // End of OnSizeChange()
      
      /// <summary>
      /// Sorts ascending by the column stored in the menu item's Tag.
      /// </summary>
      public void OnSortAscending(System.Object sender, System.EventArgs eventargs)
      {
      ExtDesk_ToolStripMenuItem itemT = (ExtDesk_ToolStripMenuItem)sender;
      DataGridViewColumn datagridviewcolumn;
      
      datagridviewcolumn = (DataGridViewColumn)itemT.Tag;      
      SortAscending(datagridviewcolumn);
      } // End of OnSortAscending()
      
      /// <summary>
      /// Sorts descending by the column stored in the menu item's Tag.
      /// </summary>
      public void OnSortDescending(System.Object sender, System.EventArgs eventargs)
      {
      ExtDesk_ToolStripMenuItem itemT = (ExtDesk_ToolStripMenuItem)sender;
      DataGridViewColumn datagridviewcolumn;
      
      datagridviewcolumn = (DataGridViewColumn)itemT.Tag;      
      SortDescending(datagridviewcolumn);
      } // End of OnSortDescending()
      
      /// <summary>
      /// Row sizing runs only when the grid has rows; the summary grid is realigned either way.
      /// </summary>
      public void OnSorted(Object sender, EventArgs eventargs)
      {
       if (datagridview.RowCount != 0)
       {
        datagridview.SizeDisplayedRows();
       }
       PrepareSummaryGrid_Align();
      } // End of OnSorted()

        public void OnUserDeletingRow(Object sender, DataGridViewRowCancelEventArgs datagridviewrowcanceleventargs)
        {
      } // End of OnUserDeletingRow()

      /// <summary>
      /// Does nothing on an empty grid. Otherwise the indexes go to GetCell unchecked.
      /// </summary>
      public void Position(int intCol, int intRow)
      {
      DataGridViewCell cell;
      if (datagridview.RowCount < 1)
      {
       return;
      }
      
      cell = datagridview.GetCell(intCol, intRow);
      datagridview.CurrentCell = cell;
      
      return;
      } // End of Positioning()
      
      /// <summary>
      /// Moves down one row in the same column. Requires a current cell and a row below it.
      /// </summary>
      public void PositionDown()
      {
       int colIndex;
       int rowIndex;
       
       colIndex = (int)datagridview.CurrentCell.ColumnIndex;
       rowIndex = (int)datagridview.CurrentCell.RowIndex;
       ++rowIndex;
       
       datagridview.CurrentCell = datagridview.GetCell(colIndex, rowIndex);
      } // End of PositionDown()
      
      /// <summary>
      /// Keeps the first displayed column so the horizontal view stays in place, and falls back to
      /// 0. Example: with 10 rows and column 2 shown first, the target is (2, 9). The row is also
      /// selected.
      /// </summary>
      public void PositionLastRow()
      {
       int targetcolumn;
       if (datagridview.RowCount < 1)
       {
        return;        
       }
       if (datagridview.FirstDisplayedCell != null) 
       {
        targetcolumn = datagridview.FirstDisplayedCell.ColumnIndex;
       }
       else
       {
        targetcolumn = 0;
       }
       this.datagridview.CurrentCell = this.datagridview.GetCell(targetcolumn, this.datagridview.RowCount - 1);
       datagridview.CurrentRow.Selected = true;
      } // End of PositionLastRow()
      
      /// <summary>
      /// Moves to the last row only when ShowMostRecentDateFirst is false.
      /// </summary>
      public void PositionLastRowIfNormalDateSequence()
      {
       if (!context.global.ShowMostRecentDateFirst)
       {
        PositionLastRow();
       }
      } // End of PositionLastRowIfNormalDateSequence()
      
      /// <summary>
      /// Uses the unit's GetCell, does not check for empty grids and does not select the row.
      /// </summary>
      public void PositionRow(int intRow)
      {
       int targetcolumn;
       if (datagridview.FirstDisplayedCell != null) 
       {
        targetcolumn = datagridview.FirstDisplayedCell.ColumnIndex;
       }
       else
       {
        targetcolumn = 0;
       }
       datagridview.CurrentCell = GetCell(targetcolumn, intRow);
      }

      /// <summary>
      /// Returns 0 once the current cell is on the first row whose cell equals the value, and 1
      /// when the grid is empty or no row matches. Example: column values 7, 9, 12 and a search for
      /// 9 stop at row 1 and return 0. A search for 5 ends with the index equal to RowCount (3) and
      /// returns 1. Each cell must hold a boxed int for the cast.
      /// </summary>
      public int PositionRowByCellValue(int intCol, int intValue)
      {
        int intRownum;
        DataGridViewCell datagridviewcell = null;

        if (Rows.Count < 1)
        {
            return (1);
        }
        for (intRownum = 0; intRownum < datagridview.RowCount; intRownum++)
        {
            datagridviewcell = GetCell(intCol, intRownum);
            if ((int)datagridviewcell.Value == intValue)
            {
                break;
            }
        }
        if (intRownum == datagridview.RowCount)
        {
            return (1);
        }
        datagridview.CurrentCell = datagridviewcell;

        return (0);
      } // End of PositionRowByCellValue()

      /// <summary>
      /// Finds the grid row whose identity equals the table's current identity value.
      /// </summary>
      public void PositionRowByCurrentSqlTableRow()
      {
       PositionRowByDescValue(sqltable.descintegerIdentity, sqltable.descintegerIdentity.Data);
      }
      
      /// <summary>
      /// Loads each view row into the table's descriptors and compares descint's Data, so descint
      /// should belong to sqltable. The value is passed in before the scan starts, so overwriting
      /// Data during the scan doesn't change the target. Afterwards the descriptors hold the
      /// matched row, or the last row if none matched. Returns 0 when found and 1 otherwise.
      /// </summary>
      public int PositionRowByDescValue(ExtCore_DescInteger descint, int intValue)
      {
      int rownum;
      int columnnum;
      if (Rows.Count < 1)
      {
       return(1);
      }
      for (rownum = 0; rownum < datagridview.RowCount; rownum++)
      {
       sqltable.GetDataThruView(rownum);
       if (descint.Data == intValue)
       {
        break;
       }
      }
      if (rownum == datagridview.RowCount)
      {
       return(1);
      }
      // The cursor lands on the first visible column of the matched row.
      columnnum = datagridview.GetFirstVisibleColumnNumber();
      datagridview.CurrentCell = GetCell(columnnum, rownum);
      return(0);      
      } // End of PositionRowByDescValue()

      public void PositionUp()
      {
       int colIndex;
       int rowIndex;
       
       colIndex = (int)datagridview.CurrentCell.ColumnIndex;
       rowIndex = (int)datagridview.CurrentCell.RowIndex;
       --rowIndex;
       
       datagridview.CurrentCell = datagridview.GetCell(colIndex, rowIndex);
      } // End of PositionUp()
      
      public virtual void Prepare_AfterCustomFormat(ExtCore_SqlTable sqltable)
      {
      // method be overriden if desired, to allow caller to do additional things after custom format has been built
      }
      
      /// <summary>
      /// Any subclass that is asked to create its table must override this.
      /// </summary>
      public virtual ExtCore_SqlTable Prepare_CreateTable()
      {
      throw new ExtCore_Exception("Method should have been overridden");
      }
      
      /// <summary>
      /// Connects the grid to a new table using the stored format. The format header and details
      /// are read in one group send. The format array, user format, data table and binding are
      /// built, then one grid column is created for each format detail row with a descriptor. The
      /// rows are loaded last and the format name is recorded.
      /// </summary>
      public void Prepare_CustomFormat(ExtCore_SqlTable sqltableParm)
      {
       ExtCore_DescObj descobjParm = null;
       ExtCore_SqlParm parm;
       ExtCore_ArrayList arrayFormat = new ExtCore_ArrayList(context);
       sqltable = sqltableParm;

// Developer check
if (context.global.Developer)
{
 // In developer mode, a table that already has a data table is rejected, so this must run before
 // the table is created.
 if (sqltable.dtable != null)
 {
  throw new ExtCore_Exception(null);
 }
}

      // Validate that the arraylist in Sqltable is in sync with the number of descriptors
      if (!sqltable.UserVirtualDescriptorsCreated) 
      {
       sqltable.CreateUserVirtualDescriptors();
      }
       
      sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true);
      sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true);
      
         // Read the format header and the format details specified
         ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
         // One integer parameter holding FormatHeaderId keys both the header read and the detail
         // read. Both reads are queued and go out in a single Send.
         parm = sqlgroupread.AddParm_Integer(FormatHeaderId);
         sqlgroupread.Read(sqlformatheader, sqlformatheader.SelectID_New(parm));
         sqlgroupread.Read(sqlformatdetail, sqlformatdetail.SelectRowsForHeader(parm));

         try
         {
          // Event processing is turned off only for the duration of Send and turned back on in
          // finally, even if Send throws.
          sqlformatheader.DoEvents = false;
          sqlformatdetail.DoEvents = false;
          sqlgroupread.Send(null);
         }
         finally
         {
          sqlformatheader.DoEvents = true;
          sqlformatdetail.DoEvents = true;
         }
         
// build the arrayFormat for a large portion, setting up dependencies as needed          
           arrayFormat = Prepare_CustomFormat_Select(false);
// returns the array

       Prepare_CustomFormat_User();
// create the data for the table

       sqltable.CreateDataTable();
// populate the data for the table

// Create a data bindng source to tie in the unbound dataview of the datatable in the sqltable
      SetDataSource(sqltable);
       
/* Establish column with some components in the table */

 sqltable.GridControl = this;

      // The index i selects both detail row i and arrayFormat[i], so the array needs at least as
      // many entries as there are detail rows. Format rows without a descriptor are skipped.
      int i;
      for (i = 0; i < sqlformatdetail.dtable.Rows.Count; i++) 
      {
       // Loads detail row i into sqlformatdetail before its grid column is created.
       sqlformatdetail.GetData(i);
       descobjParm = (ExtCore_DescObj)arrayFormat[i]; 
       // make sure descriptors were created for the format described
       if (descobjParm == null)
       {
        continue;
       }
       Prepare_CustomFormat_CreateGridColumn(descobjParm);
       
      } // End of loop through all detail descriptors
      
      // prepare the table from the filtered selects       
      sqltable.SelectRebuild();
      
      // Records the id and name of the header read above.
      SetFormatName(sqlformatheader.FormatHeaderId.Data, sqlformatheader.Name.Text);
      return;
      } // End of Prepare_CustomFormat()
      
        /// <summary>
        /// Builds the grid columns again from sqltable.FormatDescriptors. It requires one
        /// descriptor per detail row and throws otherwise. The sqlformatheader and sqlformatdetail
        /// it uses are assigned in Prepare_CustomFormat.
        /// </summary>
        public void Prepare_CustomFormat_CreateGrid()
        {
            ExtCore_DescObj descobjParm = null;

            if (sqltable.FormatDescriptors.Count != sqlformatdetail.dtable.Rows.Count)
            {
            	throw new ExtCore_Exception(null);
            }
            int i;
            for (i = 0; i < sqlformatdetail.dtable.Rows.Count; i++)
            {
            	// Loads detail row i, pairing it with descriptor i; null descriptors are skipped,
            	// as in Prepare_CustomFormat.
            	sqlformatdetail.GetData(i);
            	descobjParm = sqltable.FormatDescriptors[i];
                // make sure descriptors were created for the format described
                if (descobjParm == null)
            	{
            		continue;
            	}
            	Prepare_CustomFormat_CreateGridColumn(descobjParm);
            } // End of loop through all detail descriptors
            SetFormatName(sqlformatheader.FormatHeaderId.Data, sqlformatheader.Name.Text);
            return;
        }
    } // End of Class ExtDesk_DataGridUnit
} // End of namespace
