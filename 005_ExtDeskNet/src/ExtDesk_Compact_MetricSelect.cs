/*
 * Lists the saved metric configurations for one metric table and lets the user pick one, rename it
 * or delete it. The Predefined and Saved radio buttons set PullConfigurationFromLicense, which
 * decides whether the list and the later loads read the license database or the primary database.
 * When the user selects an entry, its id comes from the list item's Tag. The id is checked in the
 * caller-supplied (or lazily created) header table. If the caller also supplied column and
 * period-group tables, both are loaded with that configuration's rows. Rename and delete are only
 * enabled for the primary source.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace ExtDeskNet
{
   // Invoked from various programs.
   // Lists metric configuration names from MetricHeader and invites user to select one of them.
   // Also allows user to rename or delete a metric configuration.

   public class ExtDesk_Compact_MetricSelect : ExtDesk_Panel_Form
   {
      
      // If the SaveConfigurations program has saved configurations to a database which has been
      // licensed to the client as a RHIO-installed database, allow the client to pull configurations
      // from that database instead of selecting from a database in his own computer's directory.

      public bool PullConfigurationFromLicense = false;
      /// <summary>
      /// Snapshot of PullConfigurationFromLicense taken in PrepareControls. If a selection fails,
      /// OnClickSelect points sqlmetricheader back at the database the dialog opened with rather
      /// than the one last chosen.
      /// </summary>
      public bool Save_PullConfigurationFromLicense = false;
      /// <summary>
      /// May be supplied by the caller. If it is null, OnClickSelect creates it and keeps it. Each
      /// successful select leaves it read at the chosen id.
      /// </summary>
      public ExtCore.ExtCore_SqlTable_MetricHeader sqlmetricheader { get; set; }
      /// <summary>
      /// Optional: when set, OnClickSelect loads the chosen configuration's columns into it. Only
      /// this property is null-checked, so sqlmetricperiodgroup must be set whenever this one is.
      /// </summary>
      public ExtCore.ExtCore_SqlTable_MetricColumn sqlmetriccolumn { get; set; }
      public ExtCore.ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup { get; set; }

      // objects
      public ExtDesk_Button ctlSelect;
      public ExtDesk_Button ctlSelectAndClose;
      public ExtDesk_CheckBox ctlDetails;
      public ExtDesk_RadioButton ctlPredefined;
      public ExtDesk_RadioButton ctlSaved;
      public ExtDesk_ListView ctlMetricList;
      public ExtDesk_ToolStripMenuItem ctlContextDelete;
      public ExtDesk_ToolStripMenuItem ctlContextRename;

      // data parameters
      public int TableId;
      //..................................................................................
      // constructor

      public ExtDesk_Compact_MetricSelect(ExtCore.ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
         WindowId = 52805;
         WindowPreferenceVersion = 2;
      }

      public void OnCheckChanged_Details(object sender, EventArgs evArgs)
      {
         // Details view shows the Created, Usage and Publish columns added in PrepareControls.
         // List view shows only the names.
         if (ctlDetails.Checked)
         {
            ctlMetricList.View = System.Windows.Forms.View.Details;
         }
         else
         {
            ctlMetricList.View = System.Windows.Forms.View.List;
         }
      }

      public void OnCheckChanged_Source(object sender, EventArgs evArgs)
      {
         // The source is derived solely from ctlPredefined, so any state other than Predefined
         // means the primary database.
         if (ctlPredefined.Checked)
         {
            PullConfigurationFromLicense = true;
         }
         else
         {
            PullConfigurationFromLicense = false;
         }

         // PrepareControls_AddMetricItems only appends, so the old rows must be cleared first or
         // both sources would be mixed in the list.
         ctlMetricList.Items.Clear();
         PrepareControls_AddMetricItems();
         // Refreshes Rename/Delete enablement, because configurations pulled from the license
         // database must not be changed here.
         SetMenuItemsEnableState();
      }


      public void OnClickDelete(object sender, EventArgs evArgs)
      {
         // The list view's own helper performs the deletion for the selected metric header.
         ctlMetricList.DeleteListItem_MetricHeader();
      }

      public void OnClickRename(Object sender, EventArgs evArgs)
      {
         ListViewItem listviewitem = ctlMetricList.GetItem();

         // Nothing is selected, so there is nothing to rename.
         if (listviewitem == null) return;

         // Tag holds the MetricHeaderId stored by PrepareControls_AddMetricItems_Detail.
         int intMetricId = ((int)listviewitem.Tag);

         // A fresh header object on the primary database is used, since rename is only enabled
         // when the list shows primary-database entries.
         ExtCore_SqlTable_MetricHeader sqlmetricheader = new ExtCore.ExtCore_SqlTable_MetricHeader(context, context.global.sqldatabasePrimary);

         sqlmetricheader.SelectColumn(sqlmetricheader.MetricHeaderId);
         sqlmetricheader.SelectColumn(sqlmetricheader.Name);

         // A nonzero result is treated as the row no longer existing, for example after another
         // user deleted it since the list was loaded.
         if (sqlmetricheader.SqlReadConditional(null, intMetricId) != 0)
         {
            ExtDesk_Util.DisplayError("Metric configuration \"" + listviewitem.Text + "\" appears to have been deleted.");
            return;
         }

         ExtDesk_Compact_MetricRename extdesk_compact_metricrename = new ExtDesk_Compact_MetricRename(context, this, listviewitem, TableId);

         extdesk_compact_metricrename.LaunchAsModalDialog();
         // Resources are released only after the modal dialog returns.
         extdesk_compact_metricrename.FreeResources();

      }


      public void OnClickSelect(Object sender, EventArgs evArgs)
      {
         ListViewItem listviewitem = ctlMetricList.GetItem();

         if (listviewitem == null)
         {
            ExtDesk_Util.DisplayError(this, "Please select a metric configuration.");
            return;
         }

         // Tag carries the MetricHeaderId set when the row was added to the list.
         int intMetricId = ((int)listviewitem.Tag);

         //.............................................
         // See if the requested config still exists

         if(sqlmetricheader == null)
         {
            // Created only when the caller gave none, with just the id column, and kept for later
            // selects.
            sqlmetricheader = new ExtCore_SqlTable_MetricHeader(context);
            sqlmetricheader.SelectColumn(sqlmetricheader.MetricHeaderId);
         }

         // The database is reassigned on every select because the user may have switched source
         // since the previous call.
         sqlmetricheader.sqldatabase = context.global.sqldatabasePrimary;

         if (PullConfigurationFromLicense == true)
         {
            sqlmetricheader.sqldatabase = context.global.sqldatabaseLicense;
         }

         // A nonzero result from SqlReadConditional means the chosen id was not found in the
         // current source.
         if (sqlmetricheader.SqlReadConditional(null, intMetricId) != 0)
         {
            ExtDesk_Util.DisplayError(this, "Metric configuration \"" + listviewitem.Text + " not found, so apparently has been deleted.  Please select another metric configuration.");

            // Restores the header object to the source the dialog opened with, so the caller's
            // object is not left pointing at the source of the failed attempt.
            sqlmetricheader.sqldatabase = context.global.sqldatabasePrimary;

            if (Save_PullConfigurationFromLicense == true)
            {
               sqlmetricheader.sqldatabase = context.global.sqldatabaseLicense;
            }

            return;
         }

         //.................................................
         // populate object for metric and period configs

         if (sqlmetriccolumn != null)
         {
            // Column and period-group tables follow the same source as the header, so all three
            // describe one configuration.
            sqlmetriccolumn.sqldatabase = context.global.sqldatabasePrimary;
            sqlmetricperiodgroup.sqldatabase = context.global.sqldatabasePrimary;

            if (PullConfigurationFromLicense == true)
            {
               sqlmetriccolumn.sqldatabase = context.global.sqldatabaseLicense;
               sqlmetricperiodgroup.sqldatabase = context.global.sqldatabaseLicense;
            }

            // Filters by the chosen header id before loading, so only this configuration's rows
            // are loaded.
            sqlmetriccolumn.AltWhere(sqlmetriccolumn.MetricHeaderId, "=", intMetricId);
            sqlmetriccolumn.SqlLoad(null, true);

            sqlmetricperiodgroup.AltWhere(sqlmetricperiodgroup.MetricHeaderId, "=", intMetricId);
            sqlmetricperiodgroup.SqlLoad(null, true);

            // Runs after the period groups are loaded, so it works on the newly selected rows.
            sqlmetricperiodgroup.UpdateVirtualColumns();
         }
      }

      public void OnClickSelectAndClose(object sender, EventArgs evArgs)
      {
         // Performs the same check and load as a plain select before the dialog closes with OK.
         OnClickSelect(sender, evArgs);
         ReturnToParentForm(DialogResult.OK);
      }


      public void OnColumnClick(object sender, ExtCore_ColumnClickEventArgs columnclickeventargs)
      {
      }


      public void OnDoubleClick(object sender, EventArgs evArgs)
      {
         // A double-click behaves like the Select button: load, then close.
         OnClickSelectAndClose(sender, evArgs);

      }

      public void OnSelectedIndexChanged(object sender, EventArgs eventargs)
      {
         // Select starts disabled in PrepareControls and becomes usable once a row is chosen.
         // PrepareControls does not create ctlSelect, hence the null check.
         ctlSelectAndClose.Enabled = true;
         
         if (ctlSelect != null) 
         {
            ctlSelect.Enabled = true;
         } 
      }
      
      //..................................................................................
      //  PrepareControls

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         ImageList imagelist;

         imagelist = new ImageList();

         // Records the opening source so a failed select can restore sqlmetricheader to it.
         Save_PullConfigurationFromLicense = PullConfigurationFromLicense;

         base.Text = "Select Metric Configuration";

         SupportsResizing = true;

         layout.OpenColumn(60);
         ctlPredefined = layout.CreateRadioButton("Predefined", 100);
         ctlSaved = layout.CreateRadioButton("Saved");
         layout.NewHalfLine();

         // Create list view

         ctlMetricList = layout.CreateListView(420, 160);
         // Anchored on all sides so the list grows with the resizable window.
         ctlMetricList.AnchorAllSides();

         this.ctlMetricList.FullRowSelect = true;
         this.ctlMetricList.HideSelection = false;
         this.ctlMetricList.AllowColumnReorder = true;
         // Single selection keeps GetItem tied to one configuration.
         this.ctlMetricList.MultiSelect = false;
        
         this.ctlMetricList.Name = "listviewMetricSave";
       
         this.ctlMetricList.TabIndex = 0;
         
         // Starts in List view, matching the Details box, which starts unchecked.
         this.ctlMetricList.View = View.List;

         ctlMetricList.Scrollable = true;
         ctlMetricList.GridLines = true;

         ctlMetricList.AddHeader("Metric Configuration Name", 250);
         ctlMetricList.AddHeader("Created", 80);
         ctlMetricList.AddHeader("Usage", 60);

         if (context.global.sqldatabasePrimary.IsLicense)
         {
            // The Publish column exists only for a license primary database.
            // PrepareControls_AddMetricItems_Detail adds the matching subitem under the same test,
            // so the column and subitem counts stay aligned.
            ctlMetricList.AddHeader("Publish", 60);
         }
        
         // The single icon at index 0 is the one every list item uses.
         imagelist.Images.Add(ExtDesk_Icon.table16);

         ctlMetricList.SmallImageList = imagelist;

         // Add items to list view

         PrepareControls_AddMetricItems();

         // Sorting is prepared after the initial items are added.
         ctlMetricList.PrepareSorting();

         ctlMetricList.RegisterDoubleClick(OnDoubleClick);
         ctlMetricList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);

         layout.NewLine();
         ctlDetails = layout.CreateCheckBox("Details");
         ctlDetails.AnchorBottomLeft();
         ctlDetails.RegisterCheckedChanged(new EventHandler(this.OnCheckChanged_Details));

         layout.CloseColumn();

         // Place Close/Hide button

         CreateControlButton_Cancel();

         // Place the select button

         ctlSelectAndClose = CreateControlButton("Select", this.OnClickSelectAndClose);
         this.AcceptButton = this.ctlSelectAndClose;
         // Disabled until OnSelectedIndexChanged sees a selection, so Enter cannot select with
         // nothing chosen.
         ctlSelectAndClose.Enabled = false;

         //.................................................................
         // Preselect radio buttons.  Reminder:  Must use PullConfigurationFromLicense
         // rather than DbSource, because licenses with a server name cannot use a
         // datasource parameter, and so DbSource isn't specified.

         if (PullConfigurationFromLicense)
         {
            ctlPredefined.Checked = true;
         }
         else
         {
            ctlSaved.Checked = true;
         }

         // The context menu items must exist before SetMenuItemsEnableState, which dereferences
         // them.
         PrepareControls_ContextMenu();
         SetMenuItemsEnableState();

         // Source handlers are registered only after the preselection above, so setting Checked
         // does not trigger a redundant clear-and-reload.
         ctlPredefined.RegisterCheckedChanged(this.OnCheckChanged_Source);
         ctlSaved.RegisterCheckedChanged(this.OnCheckChanged_Source);
      }

      /// <summary>
      /// Reads MetricHeader rows for TableId from the current source and appends one list row per
      /// record. Usage is always left blank.
      /// </summary>
      public void PrepareControls_AddMetricItems()
      {
         string strDate, strUsage;

         ExtCore_SqlTable_MetricHeader metricheader;

         metricheader = new ExtCore_SqlTable_MetricHeader(context, context.global.sqldatabasePrimary);

         if (PullConfigurationFromLicense == true)
         {
            // The license database replaces the primary one when pulling predefined
            // configurations.
            metricheader.sqldatabase = context.global.sqldatabaseLicense;
         }

         metricheader.SelectColumn(metricheader.MetricHeaderId);
         metricheader.SelectColumn(metricheader.Name);
         metricheader.SelectColumn(metricheader.DateCreated);
         metricheader.SelectColumn(metricheader.PublishForClientUse);
         metricheader.strOrder = "CL049985";
         metricheader.AltWhere(metricheader.MetricTableId, "=", this.TableId);

         if (PullConfigurationFromLicense == true)
         {
           // From the license source, only configurations marked PublishForClientUse are offered.
           metricheader. AltWhereAnd(metricheader.PublishForClientUse, "=", true);
         }
       

         metricheader.SqlLoad();

         for(int pos= 0; pos < metricheader.dtable.Rows.Count; pos++)
         {
            // GetData(pos) moves the table's field objects to row pos, which the next lines read.
            metricheader.GetData(pos);
            strDate = metricheader.DateCreated.Text;
            strUsage = "";

            PrepareControls_AddMetricItems_Detail(metricheader.Name.Text, strDate, strUsage, metricheader.PublishForClientUse.Data, metricheader.MetricHeaderId.Data);
         }
      }
      
      public void PrepareControls_AddMetricItems_Detail(string strText, string strDate, string strUsage, bool flgPublish, int intId)
      {
         // The first column holds the name. Subitems follow in header order: Created, Usage, then
         // Publish when that column exists.
         ListViewItem listviewitem = new ListViewItem("");

         listviewitem.ImageIndex = 0;
         listviewitem.Text = strText;
         listviewitem.SubItems.Add(strDate);
         listviewitem.SubItems.Add(strUsage);

         if (context.global.sqldatabasePrimary.IsLicense)
         {

            if (flgPublish)
            {
               listviewitem.SubItems.Add("Publish");
            }
            else
            {
               listviewitem.SubItems.Add("");
            }
         }


         // The MetricHeaderId kept here is what Select and Rename later cast back to int.
         listviewitem.Tag = intId;
         ctlMetricList.Items.Add(listviewitem);
         // The list is refreshed after each added item.
         ctlMetricList.Refresh();
      }
    
      public void PrepareControls_ContextMenu()
      {
         ExtDesk_ContextMenuStrip extdesk_contextmenustrip;

         extdesk_contextmenustrip = new ExtDesk_ContextMenuStrip(context);

         this.ctlMetricList.SetContextMenuStrip(extdesk_contextmenustrip);

         // Both items call handlers that act on the currently selected list row.
         ctlContextDelete = extdesk_contextmenustrip.CreateMenuItem(ExtDesk_Icon.delete_x16, "Delete", null, OnClickDelete);
         ctlContextRename = extdesk_contextmenustrip.CreateMenuItem(ExtDesk_Icon.properties16, "Rename", null, OnClickRename);
      } 
    
      public void SetMenuItemsEnableState()
      {
         // Licensed configurations are read-only here, so Rename and Delete are turned off for
         // that source.
         if (PullConfigurationFromLicense == true)
         {
            ctlContextDelete.Enabled = false;
            ctlContextRename.Enabled = false;
         }
         else
         {
            ctlContextDelete.Enabled = true;
            ctlContextRename.Enabled = true;
         }
      }
    }
}
