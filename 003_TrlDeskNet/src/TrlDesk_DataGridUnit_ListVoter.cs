/*
 * Shows the voters on one list header in a grid with address, canvass and disposition columns, and
 * lets the user filter the rows by disposition from a tool strip drop-down. Prepare builds the
 * table once, with its voter, address, canvasser and disposition joins, and then formats the
 * columns and wires the handlers. PrepareToolStrip fills the drop-down with a "<Not Set>" item
 * plus one item for each row of the shared disposition table, all of them checked. Each toggle
 * rebuilds the filter from the checked items, refreshes totals and caption, and marks the button
 * with an icon while any item is unchecked. ActionRefresh reloads the header's rows through a
 * modal loading form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_DataGridUnit_ListVoter : TrlDesk_DataGridUnit
  {
    /// <summary>
    /// Disposition drop-down kept by PrepareToolStrip so that its icon can change with the filter.
    /// </summary>
    public ExtDesk_ToolStripDropDownButton ctlDisposition;
    /// <summary>
    /// Header whose voters are listed; ActionRefresh reads its id, and Prepare disables New when it
    /// is null.
    /// </summary>
    public TrlCore_SqlTable_ListHeader sqllistheaderowner;
    public TrlCore_SqlTable_ListVoter sqllistvoter;

    /// <summary>
    /// One menu item for each disposition choice, in the order added; each item's ID holds the
    /// ListDispositionId it matches, and the "&lt;Not Set&gt;" item uses 0.
    /// </summary>
    public List<ExtDesk_ToolStripMenuItem> listDispositionFilter = new List<ExtDesk_ToolStripMenuItem>();


    // ctor
    // -------------------------------------------------------------------------
    public TrlDesk_DataGridUnit_ListVoter(TrlCore_Context context)
      : base(context)
    { ShowToolStrip = true;
      ShowNewButton = true;
      ShowRefreshButton = true;
      ShowSortFilterFormatButtons = true;
      ShowIncludeColumn = true;
      AllowExport = context.global.AllowExport;
      AllowFormatSave = true;
      AllowFormatDefault = true;
      ShowSummary = true;
      MultiSelect = true;

      // The display flags above are set first so they are in place when PrepareBase runs.
      PrepareBase();
    }

    // methods
    // -------------------------------------------------------------------------
    public override void ActionRefresh()
    { if (sqllistheaderowner.ListHeaderId.Data == 0) return;
      // Reached only when the header id is not 0. Existing rows are cleared and the selection is
      // rebuilt, with a column check on both sides, before the modal loading form fills
      // sqllistvoter for this header.
      sqllistvoter.SqlClear();

      sqllistvoter.VerifyColumnsInSyncWithDescriptors();
      sqllistvoter.SelectRebuild();
      sqllistvoter.VerifyColumnsInSyncWithDescriptors();

      TrlDesk_Compact_LoadListVoter form = new TrlDesk_Compact_LoadListVoter(context, this);
      form.ListHeaderID    = sqllistheaderowner.ListHeaderId.Data;
      form.sqllistvoter      = this.sqllistvoter;
      form.LaunchAsModalDialog();
      form.FreeResources();

      // After loading, row heights, summary totals and the caption are brought up to date.
      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();

      SetTitle();
    }


    /// <summary>
    /// Builds the grid filter from the checked disposition items. When every item is checked, the
    /// where string stays empty and no disposition filter is applied. Otherwise each checked item
    /// adds an equality test on the disposition grid column, the tests are joined by OR, and that
    /// group is ANDed onto the where string. For example, if "&lt;Not Set&gt;" (ID 0) and the
    /// disposition with ID 3 are checked and all others unchecked, only rows whose disposition id
    /// is 0 or 3 remain.
    /// </summary>
    public void Filter()
    { String strWhere = "";
      String strFilterCol;

      if (!IsDispositionFilterAllChecked())
      { strFilterCol = "";
        foreach (ExtDesk_ToolStripMenuItem menuitem in listDispositionFilter)
        { if (menuitem.Checked) strFilterCol = ExtCore_SqlTable.StringFromRelationOr(context, strFilterCol, sqllistvoter.ListDispositionId.GridColName, "=", menuitem.ID);
        }
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strFilterCol);
      }

      // Totals and caption are refreshed after filtering so they describe the rows that are left.
      base.Filter(strWhere);
      PrepareSummaryGrid_Refresh();

      SetTitle();
    }

    /// <summary>
    /// Returns false at the first unchecked item; an empty list counts as all checked.
    /// </summary>
    private bool IsDispositionFilterAllChecked()
    { foreach (ExtDesk_ToolStripMenuItem item in listDispositionFilter)
      { if (!item.Checked) return false;
      }

      return true;
    }


    /// <summary>
    /// Runs on every disposition item. It reapplies the filter, shows the lightning icon on the
    /// button while any disposition is unchecked, and shows the drop-down again so more items can
    /// be toggled.
    /// </summary>
    public void OnCheckedChanged_Disposition(object sender, EventArgs eventargs)
    { Filter();

      if (IsDispositionFilterAllChecked()) ctlDisposition.Image = null;
      else                                 ctlDisposition.Image = ExtDesk_Icon.lightning_bolt_16;
      ctlDisposition.ShowDropDown();
    }


    // Prepare
    // -------------------------------------------------------------------------
    public void Prepare()
    { Width = 500;

      // The table must be created before Prepare_Format receives it, and before
      // Prepare_SystemFormat reads the address-type images stored during creation.
      Prepare_CreateTable();
      Prepare_Format(sqllistvoter);
      PrepareSummaryGrid();
      PrepareHandlers();

      if (sqllistheaderowner == null) toolstripbuttonNew.Enabled = false;
    }


    /// <summary>
    /// Creates the grid's table only once; a second call throws. The canvasser and disposition
    /// tables are outer joins, so voters without a matching canvasser or disposition still appear.
    /// </summary>
    public override ExtCore_SqlTable Prepare_CreateTable()
    { if (sqllistvoter != null)
      throw new ExtCore_Exception("redundant Prepare Table request");

      sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
      sqllistvoter.Join_Voter();
      sqllistvoter.sqlvoter.JoinSearchTables();
      sqllistvoter.JoinOuter_Voter_Canvasser();
      sqllistvoter.JoinOuter_ListDisposition();

      // VoterId becomes the owner column for attribute assignment, and links are registered on the
      // list-voter, voter and default-address tables whose columns the grid shows.
      sqllistvoter.descintegerAttributeAssignmentOwner = sqllistvoter.VoterId;
      sqllistvoter.RegisterLinks();
      sqllistvoter.sqlvoter.RegisterLinks();
      sqllistvoter.sqlvoter.sqladdressDefaultDisplay.RegisterLinks();

      sqllistvoter.panelformOwner_Actual = panelformOwner;
      sqllistvoter.SetOwner(panelformOwner);
      
      // The images are stored on the column itself so Prepare_SystemFormat can cast them to
      // Image[] for the address-type image column.
      sqllistvoter.sqlvoter.DefaultDisplayAddressType.Images = TrlDesk_Address.GetDefaultDisplayAddressImages(context);

      return sqllistvoter;
    }


    public override void Prepare_SystemFormat()
    {
      DeleteAllColumns();
      CreateIncludeColumn();
      // ID and sequence are plain text, while the voter name and address columns are links.
      CreateTextBoxColumn(sqllistvoter.ListVoterId                   , "ID", 50);
      CreateTextBoxColumn(sqllistvoter.Sequence                      , "Seq- uence", 50);
      CreateLinkColumn(sqllistvoter.sqlvoter.ContactId               , "Voter ID" , 5);
      CreateLinkColumn(sqllistvoter.sqlvoter.LastName                , "Last Name"  , 80);
      CreateLinkColumn(sqllistvoter.sqlvoter.FirstName               , "First Name" , 80);
      CreateLinkColumn(sqllistvoter.sqlvoter.MiddleName              , "MI"         , 20);
      Freeze();
      CreateTextBoxColumn_DateTime(sqllistvoter.DateCanvassed        , "Date Canvassed");
      CreateLinkColumn(sqllistvoter.sqlvoterCanvasser.LastFirstMiddleName, "Canvassed By", 100);
      // Canvasser and disposition values come from the outer-joined tables, so they can be blank
      // for rows that are not yet canvassed.
      CreateTextBoxColumn(sqllistvoter.sqllistdisposition.Description, "Disposition", 100, true);

      CreateImageColumn(sqllistvoter.sqlvoter.DefaultDisplayAddressType, "Address Type", 55, (Image[])sqllistvoter.sqlvoter.DefaultDisplayAddressType.Images);
      CreateLinkColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.Street,  "Address" , 120);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.Street2,  "Address Line 2",  1);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.City, "City", 80);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.State,  context.globalLabel.General_State.Label ,  35);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.ZipCode,    context.globalLabel.General_Zip.Label ,  70);

      CreateTextBoxColumn_Date(sqllistvoter.sqlvoter.BirthDate, "Birth Date");
      CreateTextBoxColumn(sqllistvoter.sqlvoter.Sex, "Gender", 35);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.County, context.globalLabel.Address_County.Label , 50);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.CD,     context.globalLabel.Address_CD.Label,     30);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.SD,     context.globalLabel.Address_SD.Label,     30);
      CreateTextBoxColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.LD,     context.globalLabel.Address_LD.Label,     40);

      CreateTextBoxColumn(sqllistvoter.sqlvoter.VoterNumber, "Reg Id", 60);
    }


    public override void Prepare_SystemSelect()
    { sqllistvoter.SelectColumn(sqllistvoter.Include);
      sqllistvoter.SelectColumn(sqllistvoter.ListVoterId);
      sqllistvoter.SelectColumn(sqllistvoter.AddressId);
      sqllistvoter.SelectColumn(sqllistvoter.Sequence);
      sqllistvoter.SelectColumn(sqllistvoter.DateCanvassed);
      sqllistvoter.SelectColumn(sqllistvoter.DateServerProcessed);
      sqllistvoter.SelectColumn(sqllistvoter.CanvassedBy);
      sqllistvoter.SelectColumn(sqllistvoter.ListDispositionId);
      sqllistvoter.SelectColumn(sqllistvoter.TransactionNumber);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.ContactId);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.LastName);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.FirstName);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.MiddleName);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.DefaultDisplayAddressType);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.Street   );
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.Street2  );
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.Street3  );
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.City);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.State);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.ZipCode);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.County);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.CD);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.SD);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.sqladdressDefaultDisplay.LD);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.BirthDate);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.VoterNumber);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoter.Sex);

      sqllistvoter.SelectColumn(sqllistvoter.sqlvoterCanvasser.ContactId);
      sqllistvoter.SelectColumn(sqllistvoter.sqlvoterCanvasser.LastFirstMiddleName);
      sqllistvoter.SelectColumn(sqllistvoter.sqllistdisposition.ListDispositionId);
      sqllistvoter.SelectColumn(sqllistvoter.sqllistdisposition.Description);
    }

    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    { ExtDesk_ToolStripMenuItem itemMenuTop;

      // The separator and the disposition drop-down are added after the base tool strip items; the
      // local button is also kept in the field.
      base.PrepareToolStrip(toolstrip);

      toolstrip.AddSeparator();
      ExtDesk_ToolStripDropDownButton ctlDisposition = toolstrip.AddDropDownButton("Disposition", "Filter by disposition.");
      this.ctlDisposition = ctlDisposition;

      // The "<Not Set>" item comes first with ID 0. Every item starts checked, so the first Filter
      // call applies no disposition filter.
      itemMenuTop = ctlDisposition.Add("<Not Set>", OnCheckedChanged_Disposition);
      itemMenuTop.ID = 0;
      itemMenuTop.CheckOnClick = true;
      itemMenuTop.Checked = true;
      listDispositionFilter.Add(itemMenuTop);

      TrlCore_SqlTable_ListDisposition sqllistdisposition = context.global.sqldatabasePrimary.sqllistdisposition;

      // GetData loads each row of the shared disposition table into its column objects, which
      // supply the item text and ID.
      for (int row = 0; row < sqllistdisposition.dtable.Rows.Count; row++)
      { sqllistdisposition.GetData(row);

        itemMenuTop = ctlDisposition.Add(sqllistdisposition.Description.Text, OnCheckedChanged_Disposition);
        itemMenuTop.ID = sqllistdisposition.ListDispositionId.Data;
        itemMenuTop.CheckOnClick = true;
        itemMenuTop.Checked = true;
        listDispositionFilter.Add(itemMenuTop);
      }
    }

    public void SetTitle()
    { String strTitle = context.global.VoterTitlePlural + " " + sqllistvoter.GetRecordsFoundDescription();
      SetCaptionText(strTitle);
    }

  }
}
