#region ExtDesk_DataGridUnit_description

/*----------------------------------------------------------------------------
<For Users>

name:
  ExtDesk_DataGridUnit
description:
  This is the top level class used for putting an ExtDesk_DataGridView control on a form. This is the way that all grid style data access occurs in TrailBlazer.
</For Users>

</For Developers>

attributes:
  Static:
    Standard
  Dynamic:
    Synchronous
  Definition:
    Dispose Level 2
  Execution:
    Display.
    Can be subclassed.

notes:

typical usage:

members:
    .AllowEdit.  True if edits are permitted to the data.
    .ReadOnly.  Forces setting user can not change formats if true.
    .AllowFormatSave.  True if changes in the format can be saved.
    .SearchPanelAvailable.  True if SearchPanel is supported.
    .ShowMapButton.  True if Map button is supported.
    .HideUndoLog.
    .ShowSummary.  True if Summary button is supported.
  ExtDesk_DataGridView .datagridview.  This is the grid control in which the data is display.
  ExtDesk_DataGridView .datagridviewSummary.  This is control with the grid summary.
  ExtDesk_MapBrowserPanel .MapBrowserPanel.  This is the object for accessing the web server.
  .panelScroll.  This panel is created to allow the panelBody to scroll.
  .panelBody.  This is the main area.
  .panelSearch.
  .panelSummary.  This is the bottom area.  It is always present.
  .splitterSearch.
  .splitterSummary.
  .toolstrip.  Normal menu at top.
  .toolstripbuttonEdit.
  .toolstripbuttonExport.
  .toolstripbuttonFilter.  This is pressed after the parameters are chosen.
  .toolstripbuttonSave.
  .toolstripbuttonList.  Click to go into List mode.
  .toolstripbuttonMap.  Click to show checkbox in header giving option of showing map instead of grid control.
  .toolstripbuttonNew.
  .toolstripbuttonLoad.  Click this when the first parameter is chosen.
  .toolstripbuttonRefresh.
  .toolstripbuttonSaveAs.
  .toolstripseparatorContext.
  .toolstripcomboboxFormat: Combo box for combining the format name, save icon, and save as icon for grid control.
  .toolstriplabelFormatName.
  .toolstripmenuitemMapOfVoterSelection.
  .toolstripmenuitemMapToFile.
  .uscontrolFilter.  This is the panel for specifying the filter.
  Attributes that are transient or hidden:
  .Context: Passed from ExtCore_ExtShared_Form.
  Attributes only important while panel is being displayed:  
  .toolstripDataGridUnit: Top level menu.
----------------------------------------------------------------------------*/

#endregion ExtDesk_DataGridUnit_description
#region using_directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;

using ExtCore;

#endregion using_directives
namespace ExtDeskNet
  {
  public partial class ExtDesk_DataGridUnit: ExtDesk_Panel,ExtCore_IDataGridUnit
    {
    #region ExtDesk_DataGridUnit_event_OnClickEdit

    /// <summary>
    /// Toggles edit mode for the grid's columns from the checked state of toolstripbuttonEdit. When
    /// edit is on, each column takes its prescribed read-only option, so only columns that allow
    /// edits become editable. When edit is off, every column is made read-only. Include checkbox
    /// columns are skipped in both cases, so their read-only state is never changed here. The grid
    /// is invalidated at the end so cells repaint with the new editability.
    /// </summary>
    public void OnClickEdit(Object sender, EventArgs evArgs)
      {
      for (int x = 0; x < datagridview.Columns.Count; x++)
        {
        DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(x);
        // Only checkbox columns flagged as IncludeColumn are skipped; other checkbox columns are
        // handled like any ordinary column.
        if (datagridviewcolumn is ExtDesk_DataGridViewCheckBoxColumn)
          {
          ExtDesk_DataGridViewCheckBoxColumn datagridviewcheckboxcolumn = (ExtDesk_DataGridViewCheckBoxColumn)datagridviewcolumn;
          if (datagridviewcheckboxcolumn.IncludeColumn)
            {
            continue;
            }
          }
        if (toolstripbuttonEdit.Checked)
          {
          datagridviewcolumn.ReadOnly = (datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt);
          }
        else
          {
          datagridviewcolumn.ReadOnly = true;
          }
        }
      datagridview.Invalidate();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickEdit
    #region ExtDesk_DataGridUnit_event_OnClickEmail

    /// <summary>
    /// Opens the default mail handler for the address held in a link cell by handing a mailto: URI
    /// to Process.Start. Null or non-string values and empty strings return without doing anything.
    /// </summary>
    public virtual void OnClickEmail(ExtDesk_DataGridViewLinkCell datagridviewlinkcell)
      {
      if (!(datagridviewlinkcell.Value is string))
        {
        return;
        }
      String Email = (string)datagridviewlinkcell.Value;
      if (Email == "")
        {
        return;
        }
      Process.Start("mailto:" + Email);
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickEmail
    #region ExtDesk_DataGridUnit_event_OnClickExclude

    /// <summary>
    /// Chooses the scope of an exclude from the selection: two or more selected rows exclude only
    /// those rows, while one or zero selected rows exclude every row. For example, with exactly one
    /// row selected, all rows are excluded, not just that one.
    /// </summary>
    public void OnClickExclude(Object sender, EventArgs eventargs)
      {
      if (datagridview.SelectedRows.Count > 1)
        {
        OnClickExcludeSelected(sender, eventargs);
        return;
        }
      OnClickExcludeAll(sender, eventargs);
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickExclude
    #region ExtDesk_DataGridUnit_event_OnClickExcludeAll

    public void OnClickExcludeAll(Object sender, EventArgs eventargs)
      {
      ExcludeAll();
      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickExcludeAll
    #region ExtDesk_DataGridUnit_event_OnClickExcludeSelected

    /// <summary>
    /// Clears the include flag on each selected row that has it set. It returns silently when there
    /// is no table, no Include column, an unselected Include column, no view, or no include
    /// checkbox column.
    /// </summary>
    public void OnClickExcludeSelected(Object sender, EventArgs eventargs)
      {
      if (sqltable == null)
        {
        return;
        }
      if (sqltable.Include == null)
        {
        return;
        }
      if (!sqltable.Include.Selected)
        {
        return;
        }
      if (dataview == null)
        {
        return;
        }
      if (this.DataGridViewCheckBoxColumnInclude == null)
        {
        return;
        }
      // Processing is raised around the loop and lowered in the finally block, so it is reset even
      // if a row cast or assignment throws.
      this.DataGridViewCheckBoxColumnInclude.Processing = true;
      try
        {
        // Walks the view by index and tests the grid row at the same index, which relies on grid
        // row x showing dataview row x. Only rows currently true are written, so rows already
        // excluded are left untouched.
        for (int x = 0; x < dataview.Count; x++)
          {
          if (datagridview.GetRow(x).Selected)
            {
            DataRow datarow = dataview[x].Row;
            if (((Boolean)datarow[sqltable.Include.DataTableCol]) == true)
              {
              datarow[sqltable.Include.DataTableCol] = false;
              }
            }
          }
        }
      finally
        {
        this.DataGridViewCheckBoxColumnInclude.Processing = false;
        }
      // After the flags change, the table is re-initialized and the summary grid recalculated. The
      // early returns above skip both steps.
      sqltable.SqlInitialize();
      PrepareSummaryGrid_Calculate();

      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickExcludeSelected
    #region ExtDesk_DataGridUnit_event_OnClickExport

    /// <summary>
    /// Delegates straight to ActionExport.
    /// </summary>
    public void OnClickExport(Object sender, EventArgs eventargs)
      {
      ActionExport();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClicExport
    #region ExtDesk_DataGridUnit_event_OnClickFilter

    /// <summary>
    /// Opens the filter dialog on the table's search root. A missing search root throws, since the
    /// filter button is only expected when a search panel is available.
    /// </summary>
    public void OnClickFilter(Object sender, EventArgs evArgs)
      {
      ExtDesk_SearchRoot searchroot = sqltable.GetSearchRoot();
      if (searchroot == null)
        {
        throw new ExtCore_Exception("searchroot = null even though SearchPanelAvailable was set true.");
        }
      ExtDesk_Compact_DataGridFilter DataGridFilter = new ExtDesk_Compact_DataGridFilter(this.context);
      DataGridFilter.datagridunit = this;
      DataGridFilter.searchroot = searchroot;
      DataGridFilter.Prepare();
      // The dialog is given a fixed 600 by 340 size, shown modally, and has its resources freed
      // once the modal call returns.
      DataGridFilter.Size = new Size(600, 340);
      DataGridFilter.LaunchAsModalDialog();
      DataGridFilter.FreeResources();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickFilter
    #region ExtDesk_DataGridUnit_event_OnClickFormat

    /// <summary>
    /// Builds the Format dialog's working table so it mirrors the grid's current columns, opens the
    /// dialog modally, and verifies the table against the dialog's checked lists before and after
    /// it runs. The group relations, attribute table, voter election table (only when
    /// SupportHistory is true) and user virtual descriptors are defined on first use, so later
    /// calls reuse them.
    /// </summary>
    public void OnClickFormat(Object sender, EventArgs evArgs)
      {
      if (sqltable.GroupRelationList == null)
        {
        sqltable.DefineGroupRelations();
        }

      if (sqltable.sqltableAttribute == null)
        {
        sqltable.DefineAttributeTable();
        }

      if ((SupportHistory == true) && (sqltable.sqltableVoterElection == null))
        {
        sqltable.DefineVoterElectionTable();
        }

      if (sqltable.UserVirtualDescriptorsCreated == false)
        {
        sqltable.CreateUserVirtualDescriptors();
        }

      // The dialog works on this unit's table as both base and current table and inherits this
      // unit's edit, save, selection and format name settings.
      ExtDesk_Compact_Format FormatDialog = new ExtDesk_Compact_Format(this.context, this.frmParent);
      FormatDialog.sqltableBase = sqltable;
      FormatDialog.sqltableCurrent = sqltable;
      FormatDialog.descintegerAttributeAssignmentOwner = sqltable.descintegerAttributeAssignmentOwner;
      FormatDialog.LocationId = LocationId;
      FormatDialog.datagridunitOwner = this;
      FormatDialog.AllowFormatSave = this.AllowFormatSave;
      FormatDialog.AllowUpdates = this.AllowEdit;
      FormatDialog.EnsureSelected = this.EnsureSelected;
      FormatDialog.FormatName = this.toolstriplabelFormatName.Text;
      FormatDialog.Prepare();
      FormatDialog.LoadTables_Single(sqltable);
      FormatDialog.ctlTables.SelectedIndex = 0; // Currently, Tables page only has one table
      if (sqltable.JoinList.Count != 0)
        {
        FormatDialog.ctlJoin.SelectedNode = FormatDialog.ctlJoin.Nodes[0]; // Currently, Join page only has one table
        }

        // Get format data table.
      ExtCore_DataTable datatableStart = FormatDialog.datatableFormat;

        // Need this here for the Clone() of the desc in ExtECore_DescXXX.CheckId to work.
      if (FormatDialog.ctlAttributes != null)
        {
        // These handlers are attached before the column loop because checking a tree node below
        // must add a row to datatableStart. The loop checks that exactly one row appears per check
        // and throws otherwise.
        FormatDialog.ctlAttributes.treegridview.NodeChecked += new ExtDesk_Delegate_TreeGridNode(FormatDialog.OnNodeChecked);
        FormatDialog.ctlAttributes.treegridview.NodeChecked_IncludeDate += new ExtDesk_Delegate_TreeGridNode(FormatDialog.OnNodeChecked_IncludeDate);
        FormatDialog.ctlAttributes.treegridview.NodeChecked_IncludeNote += new ExtDesk_Delegate_TreeGridNode(FormatDialog.OnNodeChecked_IncludeNote);
        FormatDialog.ctlAttributes.RegisterIsNodeDeletable(this.EventHandler_IsAttributeDeletable);
        FormatDialog.ctlAttributes.RegisterIsAttributeInUse(this.EventHandler_IsAttributeInUse);
        }

        // Create datarows based on grid control
      int descid;
      // subid persists across iterations and is only set by the column-name parsing for derived
      // columns.
      int subid = 0;
      int num;
      // Columns are visited in display order until Find_ByDisplayIndex finds no column at the next
      // index. The bound of 5000 caps the walk, so each visited column maps to row x of the format
      // table.
      for (int x = 0; x < 5000; x++)
        {
        DataGridViewColumn datagridviewcolumnL = Find_ByDisplayIndex(x);
        if (datagridviewcolumnL == null)
          {
          break;
          }
        int Type = 0;

        // Is this a column with button in each cell?
        ExtDesk_DataGridViewButtonColumn datagridviewbuttoncolumn = null;
        // Button columns carry no descriptor ID, so they skip all ID handling and only get a row
        // appended further down.
        if (datagridviewcolumnL is ExtDesk_DataGridViewButtonColumn)
          {
          datagridviewbuttoncolumn = (ExtDesk_DataGridViewButtonColumn)datagridviewcolumnL;
          }
        else
          {

         // Is id assigned in columns' Tag?
          descid = datagridviewcolumnL.GetExtension().ID;
          // An ID below 1000000 names an ordinary descriptor. CheckId must yield an item and leave
          // the table holding exactly x + 1 rows. Otherwise the row for this column is missing, or
          // duplicated, and the exception explains the likely causes.
          if (descid < 1000000)
            {
            ExtDesk_ListBoxItem descL = FormatDialog.CheckId(datagridviewcolumnL.GetExtension().JoinPath, descid);
            if (descL == null)
              {
              throw new ExtCore_Exception("column = " + datagridviewcolumnL.DataPropertyName + ", intid = " + descid, "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5441);
              }
            if (datatableStart.Rows.Count != (x + 1))
              {
              String Message = " - DataRow not created while preparing Format dialog." +
                               "  Probable cause is that a ID has not been assigned to a Join." +
                               "  Join IDs are passed as the first parameter to the Join and JoinOuter method in Ext_SqlTable." +
                               "  Another possibility is that a particular column has been programmatically duplicated in the list.";
              Message += "  Debugging info: - intID = " + descid.ToString();
              Message += ", Column = " + datagridviewcolumnL.Name + " [" + datagridviewcolumnL.HeaderText + "]";
              Message += ", JoinPath = \"" + datagridviewcolumnL.GetExtension().JoinPath + "\"";
              throw new ExtCore_Exception(
                  Message,
                  "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5451);
              }
            }
          else
            {

           // It must be a derived summary column
            if (FormatDialog.ctlAttributes == null)
              {
              throw new ExtCore_Exception("No support for history in this SqlTable class.", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5457);
              }
            String ColName = datagridviewcolumnL.DataPropertyName;
            // A derived column's sub ID and descriptor ID are parsed from fixed six-character
            // slices of its DataPropertyName. A 16-character name uses offsets 2 and 10. For
            // example, a name whose characters 2 to 7 are "043303" yields subid 43303.
            if (ColName.Length == 16) //Client virtual desc and not support history.
              {
              subid = int.Parse(ColName.Substring(2, 6));
              descid = int.Parse(ColName.Substring(10, 6));
              }
            else
            if (ColName.Length == 24) //Client virtual desc and support history.
              {
              // A 24-character name holds the same two IDs at offsets 10 and 18.
              subid = int.Parse(ColName.Substring(10, 6));
              descid = int.Parse(ColName.Substring(18, 6));
              }
            else
            if (ColName.Length == 25)
              {
              // A 25-character name uses the same offsets as the 24-character form, plus a final
              // character. 'D' selects Type 1, which checks the node's date option, and 'V'
              // selects Type 2, which checks its value option. Any other final character, or any
              // other name length, throws.
              subid = int.Parse(ColName.Substring(10, 6));
              descid = int.Parse(ColName.Substring(18, 6));
              switch (ColName[24])
                {
                case 'D':
                  {
                  Type = 1;
                  break;
                  }
                case 'V':
                  {  
                  Type = 2;
                  break;
                  }
                default:
                  {
                  throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5487);
                  }
                }
              }
            else
              {
              throw new ExtCore_Exception("Column = \"" + ColName + "\"", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5491);
              }

           // Identify attribute if it's a voter history field
            if (SupportHistory == true)
              {
              // Type chooses which part of the attribute node is checked: 0 checks the node
              // itself, 1 checks its date option and 2 checks its value option. An attribute that
              // can no longer be found is reported to the user and skipped instead of thrown.
              if (subid == 43303) // History of an attribute
                {
                ExtDesk_TreeGridNode node = FormatDialog.ctlAttributes.treegridview.FindNode(descid);
                if (node == null)
                  {
                  ExtDesk_Util.DisplayError(this, "The attribute \"" + datagridviewcolumnL.HeaderText + "\" appears to have been deleted or merged with another attribute, and so the Attributes page will not show this attribute as being part of the format.  You may want to select a replacement attribute.");
                  continue;
                  }
                // num records the row count before the node is checked. The registered handlers
                // must then add exactly one row, which is verified after this branch.
                num = datatableStart.Rows.Count;
                switch (Type)
                  {
                  case 0:
                    {
                    node.Check(true);
                    break;
                    }
                  case 1:
                    {
                    node.Check_IncludeDate(true);
                    break;
                    }
                  case 2:
                    {
                    node.Check_IncludeValue(true);
                    break;
                    }
                  default:
                    {
                    throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5515);
                    }
                  }
                }

              else
              if (subid == 5869) // Voter Election
                {
                num = datatableStart.Rows.Count;
                // The voter history list is searched by descriptor ID. A missing entry throws
                // rather than being reported, unlike a missing attribute.
                int index = FormatDialog.ctlVoterHistory.FindIndex_Id(descid);
                if (index == -1)
                  {
                  throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5523);
                  }
                FormatDialog.ctlVoterHistory.SetItemChecked(index, true);
                }

              else
                {
                // Any sub ID other than the two handled above throws when history is supported.
                num = 0;
                throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5529);
                }
              }

            else
              {

             // Identify attribute
              if (subid != 43303)
                {
                // Without history support only the attribute sub ID is accepted. The node lookup
                // and Type handling then follow the same rules as the history case.
                throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5535);
                }
              ExtDesk_TreeGridNode node = FormatDialog.ctlAttributes.treegridview.FindNode(descid);
              if (node == null)
                {
                ExtDesk_Util.DisplayError(this, "The attribute \"" + datagridviewcolumnL.HeaderText + "\" appears to have been deleted or merged with another attribute, and so the Attributes page will not show this attribute as being part of the format.  You may want to select a replacement attribute.");
                continue;
                }
              num = datatableStart.Rows.Count;
              switch (Type)
                {
                case 0:
                  {
                  node.Check(true);
                  break;
                  }
                case 1:
                  {
                  node.Check_IncludeDate(true);
                  break;
                  }
                case 2:
                  {
                  node.Check_IncludeValue(true);
                  break;
                  }
                default:
                  {
                  throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5555);
                  }
                }
              }

            // Checking the node or list item must have produced exactly one new row. Any other
            // count means the table and the grid columns are out of step.
            if (datatableStart.Rows.Count != (num + 1))
              {
              throw new ExtCore_Exception("", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5559);
              }
            }
          }

        //
        // Create Datarow
        //
        if (datagridviewcolumnL is ExtDesk_DataGridViewButtonColumn)
          {

         // If a button column, save header info and return the contents of the first cell as the header
          DataRow datarow = datatableStart.NewRow();
          // Button columns have no descriptor, so a new row is appended rather than reusing
          // Rows[x]. The button's Text fills both text fields, fixed defaults fill the rest, and
          // the row is marked with ExtCore_FormatColumnType.Button.
          datarow["CL043964"] = datagridviewcolumnL;
          datarow["CL043652"] = ExtCore_FormatColumnType.Button;
          datarow["CL043655"] = datagridviewbuttoncolumn.Text;
          datarow["CL010913"] = datagridviewbuttoncolumn.Text;
          datarow["CL043659"] = 0;
          datarow["CL043651"] = 0;
          datarow["CL043617"] = "";
          datarow["CL021146"] = null;
          datarow["CL043643"] = datagridviewcolumnL.Frozen;
          datarow["CL043614"] = false;
          datarow["CL010917"] = datagridviewcolumnL.Visible;
          datarow["CL043615"] = datagridviewcolumnL.Width;
          datarow["CL043646"] = "Button";
          datarow["CL043647"] = "";
          datatableStart.Rows.Add(datarow);
          }
        else
          {
         // Find column and set other attributes
          ExtCore_DescObj descL = sqltable.FindColumnByGridColName(datagridviewcolumnL.DataPropertyName);
          if (descL == null)
            {
            throw new ExtCore_Exception("Could not find descriptor in field lists - DataPropertyName = [" + datagridviewcolumnL.DataPropertyName + "]", "ExtDesk_DataGridUnit.CS", "OnClickFormat", 5585);
            }
         // Use existing rows
          DataRow datarow = datatableStart.Rows[x];
         // Save CL043964
          datarow["CL043964"] = datagridviewcolumnL;
         // Save headertext (which is pulled from db table and and is also the same as descL.HeaderText
          datarow["CL043617"] = datagridviewcolumnL.HeaderText;
         // Save DataGridViewColumn attributes in unmanaged table
          datarow["CL043643"] = datagridviewcolumnL.Frozen;
         // Save not hidden
          datarow["CL010917"] = datagridviewcolumnL.Visible;
         // Save wordwrap
          datarow["CL052884"] = datagridviewcolumnL.GetExtension().WordWrap;
         // Save width
          datarow["CL043615"] = datagridviewcolumnL.Width;
         // Save filter parameters except those that do not apply to ExtDesk_DataGridUnit
          if (descL.SupportsUserFilter)
            {
            datarow["CL049053"] = "Filter";
            if (descL.Where != null)
              {
              datarow["CL049035"] = descL.Where;
              }
            if (descL.WhereCommitteeID != 0)
              {
              datarow["CL049032"] = descL.WhereCommitteeID;
              }
            if (descL.WhereEmailCampaignID != 0)
              {
              datarow["CL051105"] = descL.WhereEmailCampaignID;
              }
            datarow["CL049934"] = descL.WhereDateSelection;
            datarow["CL054007"] = descL.WhereDateFixed;
            if (descL.WhereDateFromNullValue == false)
              {
              datarow["CL049030"] = descL.WhereDateFrom;
              }
            if (descL.WhereDateToNullValue == false)
              {
              datarow["CL049031"] = descL.WhereDateTo;
              }
            if (descL.WhereElectionID != 0)
              {
              datarow["CL049033"] = descL.WhereElectionID;
              }
            if (descL.WhereEventID != 0)
              {
              datarow["CL049034"] = descL.WhereEventID;
              }
            }
         // Save derivation
          if (descL.AllowDerivationUpdate && descL.Derivation != null)
            {
            datarow["CL052759"] = descL.Derivation;
            }
          
         // Save ReadOnly
          if (datagridviewcolumnL.GetExtension().ReadOnlyPrescribedOpt)
            {
            datarow["CL043614"] = false;
            }
          else
            {
            datarow["CL043614"] = true;
            }
          }
        }

      // Done preparing datatable - unregister events.
      if (FormatDialog.ctlAttributes != null)
        {
        // The node-check handlers are cleared by assigning null once the table has been built from
        // the grid, before the table is verified against the checked lists and the dialog is
        // shown.
        FormatDialog.ctlAttributes.treegridview.NodeChecked = null;
        FormatDialog.ctlAttributes.treegridview.NodeChecked_IncludeDate = null;
        FormatDialog.ctlAttributes.treegridview.NodeChecked_IncludeNote = null;
        }
      FormatDialog.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("OnClickFormat", "ExtDesk_DataGridUnit.CS", 5633));

     // Execute dialog
      FormatDialog.LaunchAsModalDialog();

      try
        {
        // The table is verified again after the dialog closes. The finally block frees the
        // dialog's resources even if this verification throws.
        FormatDialog.VerifyDataTableInSyncWithCheckedLists(ExtCore_Debug.GetSourceLoc("OnClickFormat", "ExtDesk_DataGridUnit.CS", 5638));
        }
      finally
        {
        FormatDialog.FreeResources();
        }

     // Return
      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickFormat
    #region ExtDesk_DataGridUnit_event_OnClickHeaderCell

    /// <summary>
    /// Only writes this method's source location to the console; the click itself changes nothing.
    /// </summary>
    protected void OnClickHeaderCell(DataGridViewCellMouseEventArgs datagridviewcellmouseeventargs)
      {
      ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc("OnClickHeaderCell", "ExtDesk_DataGridUnit.CS", 5648));
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickHeaderCell
    #region ExtDesk_DataGridUnit_event_OnClickHideColumn

    /// <summary>
    /// Hides the column stored in the clicked menu item's Tag, along with its associated column if
    /// it has one. The hidden column is added to HideUndoLog, which is created on first use. It
    /// then looks right in display order for the next visible column and reopens that column's menu
    /// under its header.
    /// </summary>
    public void OnClickHideColumn(Object sender, EventArgs eventargs)
      {
      DataGridViewColumn datagridviewcolumn = (DataGridViewColumn)((ExtDesk_ToolStripMenuItem)sender).Tag;
      datagridviewcolumn.Visible = false;
      if (datagridviewcolumn.GetExtension().datagridviewcolumnAssociated != null)
        {
        datagridviewcolumn.GetExtension().datagridviewcolumnAssociated.Visible = false;
        }
      if (HideUndoLog == null)
        {
        HideUndoLog = new ExtCore_List<DataGridViewColumn>(this.context);
        }
      HideUndoLog.Add(datagridviewcolumn);
     // Now make sure there is at least one column showing to the right of this one
      int x;
      // The loop reuses datagridviewcolumn, so afterwards it refers to the next visible column.
      // For example, hiding the column at display index 2 when index 3 is hidden and index 4 is
      // visible leaves the column at index 4 there.
      for (x = datagridviewcolumn.DisplayIndex + 1; x < datagridview.Columns.Count; x++)
        {
        datagridviewcolumn = Find_ByDisplayIndex(x);
        if (datagridviewcolumn.Visible == true)
          {
          break;
          }
        }
      // If no visible column exists to the right, no menu is shown.
      if (x == datagridview.Columns.Count)
        {
        return;
        }

      // Display menu
       if(this.context.@global.UseButton_GridColumnMenu == 53014)
        {
        // Row index -1 gives the header cell's rectangle, so the menu opens at the header's
        // lower-left corner. Either setting of UseButton_GridColumnMenu shows the menu at this
        // spot.
        Rectangle rect = datagridview.GetCellDisplayRectangle(datagridviewcolumn.Index, -1, false);
        datagridviewcolumn.GetExtension().Menu.Show(datagridview, rect.Left, rect.Bottom);

        return;
        }
      else
       {
        Rectangle rect = datagridview.GetCellDisplayRectangle(datagridviewcolumn.Index, -1, false);
        datagridviewcolumn.GetExtension().Menu.Show(datagridview, rect.Left, rect.Bottom);
        
        return;
        }
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickHideColumn
    #region ExtDesk_DataGridUnit_event_OnClickInclude

    /// <summary>
    /// Same scope rule as OnClickExclude: two or more selected rows include only those rows, while
    /// one or zero selected rows include every row.
    /// </summary>
    public void OnClickInclude(Object sender, EventArgs eventargs)
      {
      if (datagridview.SelectedRows.Count > 1)
        {
        OnClickIncludeSelected(sender, eventargs);
        return;
        }
      OnClickIncludeAll(sender, eventargs);
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickInclude
    #region ExtDesk_DataGridUnit_event_OnClickIncludeAll

    /// <summary>
    /// Sets the include flag on every row reached through the table's view. It has the same early
    /// returns as the selected-row variants, except that it does not need dataview.
    /// </summary>
    public void OnClickIncludeAll(Object sender, EventArgs eventargs)
      {
      if (sqltable == null)
        {
        return;
        }
      if (sqltable.Include == null)
        {
        return;
        }
      if (!sqltable.Include.Selected)
        {
        return;
        }
      if (this.DataGridViewCheckBoxColumnInclude == null)
        {
        return;
        }
      ExtCore_ArrayList datarows = sqltable.GetPhysicalRowsThruView();
      this.DataGridViewCheckBoxColumnInclude.Processing = true;
      try
        {
        // Only rows currently false are written. Processing is lowered in finally, and the table
        // and summary are refreshed afterwards just as in the selected-row variant.
        for (int x = 0; x < datarows.Count; x++)
          {
          DataRow datarow = (DataRow)datarows[x];
          if (((Boolean)datarow[sqltable.Include.DataTableCol]) == false)
            {
            datarow[sqltable.Include.DataTableCol] = true;
            }
          }
        }
      finally
        {
        this.DataGridViewCheckBoxColumnInclude.Processing = false;
        }

      sqltable.SqlInitialize();
      PrepareSummaryGrid_Calculate();

      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickIncludeAll
    #region ExtDesk_DataGridUnit_event_OnClickIncludeHeaderClicked

    /// <summary>
    /// Handles a click on the include column header and returns the include state the header should
    /// show. flgMixed reports whether the whole grid is left partly included.
    /// </summary>
    public bool OnClickIncludeHeaderClicked(bool flgInclude, ref bool flgMixed)
      {
      if (datagridview.SelectedRows.Count > 1)
        {
        // With several rows selected, the selection's own state decides the action. Fully checked
        // excludes the selection and returns false, unchecked includes it and returns true, and
        // mixed includes it but returns flgInclude unchanged.
        switch (this.GetSelectionIncludeCheckStatus())
          {
          case CheckBoxState.CheckedNormal:
            {
            OnClickExcludeSelected(null, null);
            flgInclude = false;
            break;
            }
          case CheckBoxState.UncheckedNormal:
            {
            OnClickIncludeSelected(null, null);
            flgInclude = true;
            break;
            }
          case CheckBoxState.MixedNormal:
            {
            OnClickIncludeSelected(null, null);
            break;
            }
          default:
            {
            throw new ExtCore_Exception("");
            }
          }
        // After a selection-only change, flgMixed is taken from the include state of the whole
        // grid, not just the selection.
        CheckBoxState CheckState = this.GetIncludeCheckStatus();
        if (CheckState == CheckBoxState.MixedNormal)
          {
          flgMixed = true;
          }
        else
          {
          flgMixed = false;
          }
        }
      else
        {
        // With one or no row selected, the incoming flgInclude is applied to all rows, and the
        // result can never be mixed.
        if (flgInclude == true)
          {
          this.OnClickIncludeAll(null, null);
          }
        else
          {
          this.OnClickExcludeAll(null, null);
          }
        flgMixed = false;
        }

      return (flgInclude);
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickIncludeHeaderClicked
    #region ExtDesk_DataGridUnit_event_OnClickIncludeSelected

    public void OnClickIncludeSelected(Object sender, EventArgs eventargs)
      {
      if (sqltable == null)
        {
        return;
        }
      if (sqltable.Include == null)
        {
        return;
        }
      if (!sqltable.Include.Selected)
        {
        return;
        }
      if (dataview == null)
        {
        return;
        }
      if (this.DataGridViewCheckBoxColumnInclude == null)
        {
        return;
        }
      this.DataGridViewCheckBoxColumnInclude.Processing = true;
      try
        {
        for (int x = 0; x < dataview.Count; x++)
          {
          if (datagridview.GetRow(x).Selected)
            {
            DataRow datarow = dataview[x].Row;
            if (((Boolean)datarow[sqltable.Include.DataTableCol]) == false)
              {
              datarow[sqltable.Include.DataTableCol] = true;
              }
            }
          }
        }
      finally
        {
        this.DataGridViewCheckBoxColumnInclude.Processing = false;
        }

      sqltable.SqlInitialize();
      PrepareSummaryGrid_Calculate();
      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickIncludeSelected
    #region ExtDesk_DataGridUnit_event_OnClickList

    /// <summary>
    /// Switches from map view back to the grid. The map button is unchecked and control states
    /// updated, then the map panel, if it exists, is hidden and the grid and summary grid are shown
    /// again. It throws if the map button is not supported.
    /// </summary>
    public void OnClickList(Object sender, EventArgs evArgs)
      {
      if (this.ShowMapButton == false)
        {
        throw new ExtCore_Exception("Not expecting to have come here when there is no map button.");
        }
      this.toolstripbuttonMap.Checked = false; 
      this.SetControlsEnableState();
      if (MapBrowserPanel != null)
        {
        MapBrowserPanel.Visible = false;
        }
      datagridview.Visible = true;
      if (datagridviewSummary != null)
        {
        datagridviewSummary.Visible = true;
        }
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickList
    #region ExtDesk_DataGridUnit_event_OnClickMap

    /// <summary>
    /// Switches the body area to the map view. It requires map support, summary support and the
    /// grid being parented to panelBody, and throws otherwise.
    /// </summary>
    public async void OnClickMap(Object sender, EventArgs evArgs)
      {
      if (this.ShowMapButton == false)
        {
        throw new ExtCore_Exception("Not expecting to have come here when there is no map button.");
        }
      if (this.ShowSummary == false)
        {
        throw new ExtCore_Exception("This routine assumes the panelBody object is created.");
        }
      if (datagridview.Parent != panelBody)
        {
        throw new ExtCore_Exception("");
        }
      this.toolstripbuttonList.Checked = false;
      this.SetControlsEnableState();
      bool MapBrowserPanelJustCreated = false;
      // The map panel is created once, filled into panelBody, and reused on later clicks.
      if (MapBrowserPanel == null)
        {
        // Create Map browser panel
        GetMapBrowserPanel();
        MapBrowserPanel.ShowToolStripPanel = false;
        MapBrowserPanel.Location = new Point(0, 0);
        MapBrowserPanel.Dock = DockStyle.Fill;
        panelBody.Controls.Add(MapBrowserPanel);
        MapBrowserPanelJustCreated = true;
        }
      // The grid and summary are hidden and the map shown before any await, so the view switches
      // at once. PrepareMapBrowserPanel is awaited only on the click that created the panel.
      datagridview.Visible = false;
      if (datagridviewSummary != null)
        {
        datagridviewSummary.Visible = false;
        }
      MapBrowserPanel.Visible = true;
      if (MapBrowserPanelJustCreated == true)
        {
        await PrepareMapBrowserPanel();
        }
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickMap
    #region ExtDesk_DataGridUnit_event_OnClickMoveDown

    /// <summary>
    /// Control enable states are refreshed after the move, since the row position can change which
    /// move buttons apply.
    /// </summary>
    public void OnClickMoveDown(Object sender, EventArgs evArgs)
      {
      ActionMoveDown();
      SetControlsEnableState();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickMoveDown
    #region ExtDesk_DataGridUnit_event_OnClickMoveUp

    public void OnClickMoveUp(Object sender, EventArgs evArgs)
      {
      ActionMoveUp();
      SetControlsEnableState();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickMoveUp
    #region ExtDesk_DataGridUnit_event_OnClickNew

    public void OnClickNew(Object sender, EventArgs evArgs)
      {
      ActionNew();

      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickNew
    #region ExtDesk_DataGridUnit_event_OnClickPivot

    /// <summary>
    /// Opens the pivot table dialog on this unit's table modally, then frees its resources.
    /// </summary>
    public void OnClickPivot(Object sender, EventArgs evArgs)
      {
      ExtDesk_Compact_CreatePivotTable CreatePivotTable = new ExtDesk_Compact_CreatePivotTable(context,this.frmParent);
      CreatePivotTable.sqltableCurrent = sqltable;
      CreatePivotTable.datagridunitOwner = this;
      
      CreatePivotTable.LaunchAsModalDialog();
      CreatePivotTable.FreeResources();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickPivot    
    #region ExtDesk_DataGridUnit_event_OnClickPrint

    public void OnClickPrint(Object sender, EventArgs eventargs)
      {
      ActionPrint();
      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickPrint
    #region ExtDesk_DataGridUnit_event_OnClickRefresh

    public void OnClickRefresh(Object sender, EventArgs evArgs)
      {
      ActionRefresh();

      return;
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickRefresh
    #region ExtDesk_DataGridUnit_event_OnClickSaveAsFormat

    /// <summary>
    /// Opens the Save As dialog with this unit's database, table ID and location, then frees it
    /// after it closes.
    /// </summary>
    public void OnClickSaveAsFormat(Object sender, EventArgs evArgs)
      {
      ExtDesk_Compact_FormatSaveAs FormatSaveAsDialog = new ExtDesk_Compact_FormatSaveAs(this.context,this);
      FormatSaveAsDialog.datagridunit = this;
      FormatSaveAsDialog.sqldatabase = sqltable.sqldatabase;
      FormatSaveAsDialog.TableId = sqltable.TableId;
      FormatSaveAsDialog.LocationId = this.LocationId;
      FormatSaveAsDialog.LaunchAsModalDialog();
      FormatSaveAsDialog.FreeResources();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickSaveAsFormat
    #region ExtDesk_DataGridUnit_event_OnClickSaveFormat

    /// <summary>
    /// Saves the current format through a save-data dialog whose save handler is SaveFormat. A zero
    /// FormatHeaderId throws, since there is no stored format header to save into.
    /// </summary>
    public void OnClickSaveFormat(Object sender, EventArgs evArgs)
      {
      ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc("OnClickSaveFormat", "ExtDesk_DataGridUnit.CS", 5963) + " - FormatHeaderId = " + this.FormatHeaderId.ToString());
      if (this.FormatHeaderId == 0)
        {
        throw new ExtCore_Exception("");
        }

     // Do not allow save if this is the GlobalDefault and setting the global format default is not allowed.
     // Weird, but kind of makes sense.
      if (!this.context.@global.AllowSettingGlobalFormatDefault)
        {
        // When users may not set the global default, the format header row is read first. If the
        // read returns 0 and the format is the global default, an error is shown and nothing is
        // saved. Any other return code lets the save proceed.
        ExtCore_SqlTable_FormatHeader sqltableFormatHeader = new ExtCore_SqlTable_FormatHeader(this.context,this.context.@global.sqldatabasePrimary);
        sqltableFormatHeader.SelectColumn(sqltableFormatHeader.FormatHeaderId);
        sqltableFormatHeader.SelectColumn(sqltableFormatHeader.Name);
        sqltableFormatHeader.SelectColumn(sqltableFormatHeader.GlobalDefault);
        int RtnCode = sqltableFormatHeader.SqlReadConditional(null, this.FormatHeaderId);
        if (RtnCode == 0)
          {
          if (sqltableFormatHeader.GlobalDefault.Data == true)
            {
            ExtDesk_Util.DisplayError(this, "Format \"" + sqltableFormatHeader.Name.Text + "\" is assigned as the global default, and can only be updated by an administrator.");
            return;
            }
          }
        }

      // SaveFormat runs only through the dialog's EventHandler_Save, and the dialog is freed after
      // its modal call returns.
      ExtDesk_Compact_SaveData SaveData = new ExtDesk_Compact_SaveData(this.context,this);
      SaveData.EventHandler_Save = new ExtCore_Delegate_NoParms(this.SaveFormat); 
      SaveData.LaunchAsModalDialog();
      SaveData.FreeResources();
      }

    #endregion ExtDesk_DataGridUnit_event_OnClickSaveFormat
    }
  }
