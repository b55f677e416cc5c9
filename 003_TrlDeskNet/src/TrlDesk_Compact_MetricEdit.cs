/*
 * Edits one metric row of a data table in a tabbed dialog. PrepareControls reads a descriptor
 * object from the row and always builds a General page. It then builds a Derivation page when the
 * descriptor allows derivation updates, or a Filter page otherwise. Each page fills its controls
 * from the row's columns. ActionProcess checks that the heading is unique and validates the
 * derivation. It then writes the control values back to the same branch's columns and raises
 * RebuildRequired when derivation or filter content changed. Datarow, Datatable, sqltabletrl,
 * CreatingNewMetric and the Include flags are read while the pages are built, so they must be set
 * before the controls are prepared.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
//

// Namespace.
//
namespace TrlDeskNet
   {
   public class TrlDesk_Compact_MetricEdit : TrlDesk_Panel_Process
      {
      /// <summary>
      /// When true, ActionProcess rejects any existing row with the same heading, and
      /// PrepareToolStrip disables the delete button.
      /// </summary>
      public bool CreatingNewMetric = false;
      /// <summary>
      /// Set only by OnClick_Delete, just before the row is removed from Datatable.
      /// </summary>
      public bool DeleteOccurred = false;
      /// <summary>
      /// Raised when derivation SQL, filter SQL or a filter column actually changes; edits on the
      /// General page alone never set it.
      /// </summary>
      public bool RebuildRequired = false;

      /// <summary>
      /// These flags decide both which filter controls CreatePage_Filter creates and which ones
      /// ActionProcess reads back. A control whose flag is false is never created, so a flag must
      /// not change between those two steps.
      /// </summary>
      public bool IncludeCommitteeFilter = true;
      public bool IncludeDateFilter = true;
      public bool IncludeElectionFilter = false;
      public bool IncludeEmailCampaignFilter = false;
      public bool IncludeEventFilter = false;
      public bool IncludeLicenseLengthFilter = false;
      public bool IncludeSnapshotFilter = false;


      public ExtDesk_CheckBox ctlSeparatorNeeded;
      public ExtDesk_CheckBox ctlShowCurrencySymbol;
      public ExtDesk_CheckBox ctlShowDataLabel;
      public ExtDesk_CheckBox ctlVisible;
      public ExtDesk_CheckBox ctlVisibleInChart;
      public ExtDesk_NumericUpDown ctlWidth;
      public ExtDesk_ComboBox ctlDecimalPositions;
      public ExtDesk_ComboBox ctlEmailCampaign;
      public ExtDesk_ComboBox ctlCommittee;
      public ExtDesk_ComboBox ctlElection;
      public ExtDesk_ComboBox ctlEvent;
      public ExtDesk_ComboBox ctlLicenseLength;
      public ExtDesk_ComboBox ctlSnapshot;
      public ExtDesk_Compact_Derivation Compactderivation;
      public ExtCore_DataTable Datatable;
      public ExtDesk_DateRangeSelector ctlDateRange;
      public ExtCore_DescObj Descobj;
      public ExtDesk_RichTextPanel ctlFilterSQL;
      public ExtDesk_TabControl TabControl;
      public ExtDesk_TabPage TabpageDerivation;
      public ExtDesk_TabPage TabpageFilter;
      public ExtDesk_TabPage TabpageGeneral;
      public ExtDesk_TextBox ctlHeading;
      public ExtDesk_ToolStripButton ctlDelete;

      public DataRow Datarow;
      public TrlCore_SqlTable sqltabletrl;

      //
      // Constructor.
      //
      public TrlDesk_Compact_MetricEdit(TrlCore_Context context, object objOwner) : base(context, objOwner)
         {
         // The window id and preference version are given to the base panel; raise the version
         // when the saved window layout should no longer apply.
         this.WindowId = 52791;
         this.WindowPreferenceVersion = 2;                     // To indicate change from prior versions.
         //
         ShowToolStrip = true;
         AutoAccept = true;
         AutoCancel = true;
         }

      public override DialogResult ActionProcess(object sender, EventArgs evArgs)
         {
         int intCommitteeId, intElectionId, intEmailCampaignId, intEventId, intLicenseLengthId, intSnapshotId;
         DialogResult result;
         DataRow datarowOther;
         //
         // Ensure heading is unique.
         //
         if (CreatingNewMetric)
            {
            // For a new metric, any row already holding this heading is a conflict.
            datarowOther = Datatable.FindRow_String("CL043617", ctlHeading.Text);
            if (datarowOther != null)
               {
               ExtDesk_Util.DisplayError("Please supply a unique heading value.");
               return DialogResult.Abort;
               }
            }

         else
            {
            // An existing metric is checked only when the heading text was edited. A match on the
            // row being edited is allowed, so keeping or restoring its own heading passes.
            if (ctlHeading.Modified)
               {
               // Heading uniqueness is checked before any column is written, so an Abort here
               // leaves the row untouched.
               datarowOther = Datatable.FindRow_String("CL043617", ctlHeading.Text);
               if (datarowOther != null)
                  if (datarowOther != Datarow)
                     {
                     ExtDesk_Util.DisplayError("Please supply a unique heading value.");
                     return DialogResult.Abort;
                     }
               }
            }

         //
         // Validate the derivation.
         //
         if (Descobj.AllowDerivationUpdate)
            if (context.global.Developer)
               {
               // The derivation is validated only for developers on derivation-enabled
               // descriptors. Any result other than OK is passed back unchanged, and nothing is
               // written to the row.
               result = Compactderivation.Validate_Public(sender, evArgs);
               if (result != DialogResult.OK)
                  return result;
               }
         //
         // Assign values.
         //
         Datarow["CL043617"] = ctlHeading.Text;
         Datarow["CL052853"] = ctlSeparatorNeeded.Checked;
         Datarow["CL010917"] = ctlVisible.Checked;
         Datarow["CL053339"] = ctlVisibleInChart.Checked;
         Datarow["CL053356"] = ctlShowDataLabel.Checked;
         Datarow["CL053359"] = ctlShowCurrencySymbol.Checked;

         Datarow["CL053358"] = ctlDecimalPositions.GetId();
         // The width is always written back from the control. A stored width above the control's
         // 500 maximum, such as 800, is shown as 500 and is saved as 500 here.
         Datarow["CL043615"] = ctlWidth.Data;

         String strSql;

         // The two branches match the page chosen in PrepareControls. Derivation-enabled rows
         // never have their filter columns touched, and other rows never have their derivation
         // column touched. Non-developers change nothing in the derivation branch.
         if (Descobj.AllowDerivationUpdate)
            {
            if (context.global.Developer)
               if (Compactderivation.IsModified)
                  {
                  strSql = Compactderivation.SQLText;
                  // An empty derivation is stored as DBNull rather than an empty string, which
                  // matches how CreatePage_Derivation reads it back as "".
                  if (strSql == "")
                     Datarow["CL052759"] = DBNull.Value;
                  else
                     Datarow["CL052759"] = strSql;
                  RebuildRequired = true;
                  }
            }

         else
            {
            //
            // Process filter.
            //
            if (IncludeDateFilter)
               AssignIfDifferent("CL049030", "CL049031", ctlDateRange);

            if (IncludeCommitteeFilter)
               {
               // Each filter id goes through AssignIfDifferent, so RebuildRequired is raised only
               // when the stored value differs from the new one.
               intCommitteeId = ctlCommittee.GetIdConditional();
               AssignIfDifferent("CL049032", intCommitteeId);
               }

            if (IncludeEmailCampaignFilter)
               {
               intEmailCampaignId = ctlEmailCampaign.GetIdConditional();
               AssignIfDifferent("CL051105", intEmailCampaignId);
               }

            if (IncludeElectionFilter)
               {
               intElectionId = ctlElection.GetIdConditional();
               AssignIfDifferent("CL049033", intElectionId);
               }

            if (IncludeEventFilter)
               {
               intEventId = ctlEvent.GetIdConditional();
               AssignIfDifferent("CL049034", intEventId);
               }

            if (IncludeSnapshotFilter)
               {
               intSnapshotId = ctlSnapshot.GetIdConditional();
               AssignIfDifferent("CL052856", intSnapshotId);
               }

            if (IncludeLicenseLengthFilter)
               {
               intLicenseLengthId = ctlLicenseLength.GetIdConditional();
               AssignIfDifferent("CL052869", intLicenseLengthId);
               }

            // The custom SQL filter is taken only when its text box reports a modification. As
            // with the derivation, an empty text becomes DBNull.
            if (ctlFilterSQL.richtextbox.Modified)
               {
               strSql = ctlFilterSQL.GetText();
               if (strSql == "")
                  Datarow["CL049035"] = DBNull.Value;
               else
                  Datarow["CL049035"] = strSql;
               RebuildRequired = true;
               }
            }
         //
         // Update display.
         //
         Datatable.ActiveRowCount++;

         return DialogResult.OK;
         }

      /// <summary>
      /// Delegates the comparison and assignment to ExtCore_DataRow, which reports through its out
      /// flag whether the column changed. RebuildRequired is raised only on a change, and never
      /// cleared here.
      /// </summary>
      public void AssignIfDifferent(String strColName, int intValue)
         {
         Boolean blnModified;
         ExtCore_DataRow.AssignIfDifferent_Integer(context, Datarow, strColName, intValue, out blnModified);
         if (blnModified)
            RebuildRequired = true;
         }

      /// <summary>
      /// Same pattern as the integer overload, but the helper writes both the from column and the
      /// to column from the date range selector.
      /// </summary>
      public void AssignIfDifferent(String strColumnFrom, String strColumnTo, ExtDesk_DateRangeSelector daterangeselector)
         {
         Boolean blnModified;

         ExtDesk_DataRow.AssignIfDifferent_DateRangeSelector(Datarow, strColumnFrom, strColumnTo, daterangeselector, out blnModified);

         if (blnModified)
            RebuildRequired = true;
         }

      /// <summary>
      /// Builds the Derivation tab around an ExtDesk_Compact_Derivation control seeded with the
      /// row's derivation SQL. ActionProcess later validates that control and reads SQLText and
      /// IsModified from it.
      /// </summary>
      public void CreatePage_Derivation()
         {
         ExtDesk_Layout layout;

         TabpageDerivation = TabControl.CreateTabPage("Derivation");
         layout = TabpageDerivation.OpenLayout();

         Object objDerivation;
         objDerivation = Datarow["CL052759"];
         // A DBNull derivation becomes an empty string, so the control always receives a string.
         String strSql = (objDerivation == DBNull.Value) ? "" : (String)objDerivation;
         // Writes the loaded SQL to the console for debugging.
         ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("CreatePage_Derivation") + " - strSql = \"" + strSql + "\"");

         Compactderivation = new ExtDesk_Compact_Derivation(context, this);

         // The SQL text, descriptor and base table are assigned before Prepare is called; new
         // settings belong above that call.
         Compactderivation.ShowControlPanel = false;
         Compactderivation.SQLText = strSql;
         Compactderivation.descobj = Descobj;
         Compactderivation.sqltableBase = sqltabletrl;
         Compactderivation.Prepare();

         // The control is sized 10 pixels smaller than the tab page in each direction and anchored
         // on all sides, so it follows the dialog when it is resized.
         Compactderivation.Width = TabpageDerivation.Width - 10;
         Compactderivation.Height = TabpageDerivation.Height - 10;
         Compactderivation.AnchorAllSides();
         TabpageDerivation.Controls.Add(Compactderivation);
         }

      /// <summary>
      /// Builds the Filter tab in three passes. First it lays out the enabled filter controls and
      /// the custom SQL box. Next it fills the combo boxes with their choices. Last it selects each
      /// control's value from the row. The selection pass must come after the filling pass, because
      /// SetIndex_Id looks up ids among items already added.
      /// </summary>
      public void CreatePage_Filter()
         {
         TabpageFilter = TabControl.CreateTabPage("Filter");
         ExtDesk_Layout layout = TabpageFilter.OpenLayout();
         layout.OpenColumn();

         ExtDesk_GroupBox group_filter = layout.OpenGroup("Filter");

         if (IncludeDateFilter)
            ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);

         if (IncludeCommitteeFilter)
            ctlCommittee = layout.CreateComboBox("Committee", 244, 0);

         if (IncludeEmailCampaignFilter)
            ctlEmailCampaign = layout.CreateComboBox("Email Campaign", 244, 0);

         if (IncludeElectionFilter)
            ctlElection = layout.CreateComboBox(context.global.GetElectionLabel(), 244, 0);

         if (IncludeEventFilter)
            ctlEvent = layout.CreateComboBox("Event", 244, 0);

         if (IncludeSnapshotFilter)
            ctlSnapshot = layout.CreateComboBox("Snapshot", 244, 0);

         if (IncludeLicenseLengthFilter)
            ctlLicenseLength = layout.CreateComboBox("License Length", 244, 0);
         layout.CloseGroup();

         ExtDesk_GroupBox group_complex = layout.OpenGroup("Custom SQL filter (provided by Trail Blazer for special cases)");
         ctlFilterSQL = layout.CreateRichTextPanel(360, 140, true, false);
         layout.CloseGroup();

         layout.CloseColumn();

         // The two groups are given the same width. The filter group stretches horizontally, and
         // the SQL group also grows vertically.
         layout.SyncWidths(group_filter, group_complex);

         group_filter.AnchorAllButBottom();
         group_complex.AnchorAllSides();
         ctlFilterSQL.AnchorAllSides();

         TrlCore_SqlDatabase sqldatabase = sqltabletrl.sqldatabase;

         if (IncludeCommitteeFilter)
            {
            // A blank entry with id -1 goes first in the committee, email campaign and election
            // lists. The license length list uses id 0 for its blank entry instead, and the
            // snapshot list has no blank entry.
            ctlCommittee.Add("", -1);
            ctlCommittee.LoadSqlTable(sqldatabase.sqlcommittees, sqldatabase.sqlcommittees.CommitteeName, sqldatabase.sqlcommittees.CommitteeId);
            ctlCommittee.AutoSizeDropDownWidth();
            }

         if (IncludeEmailCampaignFilter)
            {
            LoadEmailCampaignFilter();
            ctlEmailCampaign.AutoSizeDropDownWidth();
            }

         if (IncludeElectionFilter)
            {
            ctlElection.Add("", -1);
            ctlElection.LoadSqlTable(sqldatabase.sqlelection, sqldatabase.sqlelection.ElectionName, sqldatabase.sqlelection.ElectionId);
            ctlElection.AutoSizeDropDownWidth();
            }

         if (IncludeEventFilter)
            {
            ctlEvent.Add("", -1);
            // Events are fetched with GetEvents before the sqlevent table is bound to the combo
            // box.
            sqldatabase.GetEvents();
            ctlEvent.LoadSqlTable(sqldatabase.sqlevent,
               sqldatabase.sqlevent.EventName, sqldatabase.sqlevent.EventId,
               sqldatabase.sqlevent.Hide, 0);
            ctlEvent.AutoSizeDropDownWidth();
            }

         if (IncludeSnapshotFilter)
            {
            // The snapshot choices are two fixed ids rather than database rows.
            ctlSnapshot.Add("at start of period", 52854);
            ctlSnapshot.Add("at end of period", 52855);
            ctlSnapshot.AutoSizeDropDownWidth();
            }

         if (IncludeLicenseLengthFilter)
            {
            ctlLicenseLength.Add("", 0);
            ctlLicenseLength.Add("all except future year", ExtCore_Enum_LicenseLength.AllExceptFutureYear);
            ctlLicenseLength.Add("future year", ExtCore_Enum_LicenseLength.FutureYear);
            ctlLicenseLength.Add("initial license term", ExtCore_Enum_LicenseLength.OneYear);
            ctlLicenseLength.Add("year after initial license term", ExtCore_Enum_LicenseLength.TwoYears);
            ctlLicenseLength.Add("second year after initial license term", ExtCore_Enum_LicenseLength.ThreeYears);
            ctlLicenseLength.Add("third year after initial license term", ExtCore_Enum_LicenseLength.FourYears);
            ctlLicenseLength.Add("four or more years after initial license term", ExtCore_Enum_LicenseLength.FiveOrMoreYears);
            ctlLicenseLength.AutoSizeDropDownWidth();
            }

         Object objControl;

         if (IncludeDateFilter)
            {
            objControl = Datarow["CL049934"];
            int intDateSelectionId;

            // Both DBNull and a stored 0 fall back to 49907. For example, DBNull gives 49907, 0
            // gives 49907, and any other stored id is used as it is.
            if (objControl == DBNull.Value)
               intDateSelectionId = 49907;
            else
               intDateSelectionId = (int)objControl;

            if (intDateSelectionId == 0)
               intDateSelectionId = 49907;
            //
            // Setup fields.
            //
            ctlDateRange.ctlDateSelection.SetIndex_Id(intDateSelectionId);

            objControl = Datarow["CL054007"];
            Boolean boolFixed;

            if (objControl == DBNull.Value)
               boolFixed = false;
            else
               boolFixed = (bool)objControl;

            // A stored true selects id 1 in the fixed-or-rolling combo. False or DBNull selects id
            // 2.
            if (boolFixed)
               ctlDateRange.ctlFixedOrRolling.SetIndex_Id(1);
            else
               ctlDateRange.ctlFixedOrRolling.SetIndex_Id(2);
            //
            // Show custom dates if necessary.
            //
            if (intDateSelectionId == 49907)
               {
               objControl = Datarow["CL049030"];
               if (objControl != DBNull.Value)
                  {
                  ctlDateRange.ctlDateFrom.Value = (DateTime)objControl;
                  ctlDateRange.ctlDateFrom.Checked = true;
                  }

               objControl = Datarow["CL049031"];
               if (objControl != DBNull.Value)
                  {
                  ctlDateRange.ctlDateTo.Value = (DateTime)objControl;
                  ctlDateRange.ctlDateTo.Checked = true;
                  }
               }
            }

         if (IncludeCommitteeFilter)
            {
            objControl = Datarow["CL049032"];
            if (objControl != DBNull.Value)
               {
               // Each stored id is cast straight to int and selected. A DBNull column leaves the
               // combo box at its default selection.
               int intCommitteeId = (int)objControl;
               ctlCommittee.SetIndex_Id(intCommitteeId);
               }
            }

         if (IncludeEmailCampaignFilter)
            {
            objControl = Datarow["CL051105"];
            if (objControl != DBNull.Value)
               {
               int intEmailCampaignId = (int)objControl;
               ctlEmailCampaign.SetIndex_Id(intEmailCampaignId);
               }
            }

         if (IncludeElectionFilter)
            {
            objControl = Datarow["CL049033"];
            if (objControl != DBNull.Value)
               {
               int intElectionId = (int)objControl;
               ctlElection.SetIndex_Id(intElectionId);
               }
            }

         if (IncludeEventFilter)
            {
            objControl = Datarow["CL049034"];
            if (objControl != DBNull.Value)
               {
               int intEventId = (int)objControl;
               ctlEvent.SetIndex_Id(intEventId);
               }
            }

         if (IncludeSnapshotFilter)
            {
            objControl = Datarow["CL052856"];
            if (objControl != DBNull.Value)
               {
               int intSnapshotId = (int)objControl;
               // A stored snapshot of 0 is shown as 52855, while DBNull leaves the combo box at
               // its default.
               if (intSnapshotId == 0)
                  intSnapshotId = 52855;
               ctlSnapshot.SetIndex_Id(intSnapshotId);
               }
            }

         if (IncludeLicenseLengthFilter)
            {
            objControl = Datarow["CL052869"];
            if (objControl != DBNull.Value)
               {
               int intLicenseLengthId = (int)objControl;
               ctlLicenseLength.SetIndex_Id(intLicenseLengthId);
               }
            }

         // The custom SQL filter is loaded whatever the Include flags are set to.
         objControl = Datarow["CL049035"];
         if (objControl != DBNull.Value)
            ctlFilterSQL.SetText((String)objControl);

         return;
         }

      /// <summary>
      /// Builds the General tab. It fills the heading, the checkboxes, the width and the decimal
      /// positions from the row. ActionProcess writes these controls back unconditionally.
      /// </summary>
      public void CreatePage_General()
         {
         int intDecimalPositions;

         // The editable heading comes from column CL043617, the same column ActionProcess checks
         // for uniqueness. The window title uses CL010913 instead.
         String strHeading = ExtCore_DataRow.GetData_String(context, Datarow, "CL043617");

         TabpageGeneral = TabControl.CreateTabPage("General");
         ExtDesk_Layout layout = TabpageGeneral.OpenLayout();
         layout.OpenColumn();

         ExtDesk_GroupBox groupFormat = layout.OpenGroup("General");
         ctlHeading = layout.CreateTextBox("Heading", 257, 255);
         ctlHeading.Text = strHeading;
         ctlSeparatorNeeded = layout.CreateCheckBox("Provide visual separator after this column", 300);
         ctlSeparatorNeeded.Checked = ExtCore_DataRow.GetData_Bool(context, Datarow, "CL052853");
         ctlVisible = layout.CreateCheckBox("Column is visible (vs hidden)", 200);
         ctlVisible.Checked = ExtCore_DataRow.GetData_Bool(context, Datarow, "CL010917");
         ctlWidth = layout.CreateNumericUpDown("Width", 60);
         ctlWidth.Maximum = 500;
         // The width is clamped to the control's 500 maximum before it is shown; there is no clamp
         // for the low end.
         int intWidth = ExtCore_DataRow.GetData_Integer(context, Datarow, "CL043615");
         if (intWidth > ctlWidth.Maximum)
            intWidth = (int)ctlWidth.Maximum;
         ctlWidth.Data = intWidth;

         ctlVisibleInChart = layout.CreateCheckBox("Display in chart", 200);
         ctlVisibleInChart.Checked = ExtCore_DataRow.GetData_Bool(context, Datarow, "CL053339");
         ctlShowDataLabel = layout.CreateCheckBox("Show data label in chart", 300);
         ctlShowDataLabel.Checked = ExtCore_DataRow.GetData_Bool(context, Datarow, "CL053356");
         ctlShowCurrencySymbol = layout.CreateCheckBox("Show currency symbol with chart values", 300);
         ctlShowCurrencySymbol.Checked = ExtCore_DataRow.GetData_Bool(context, Datarow, "CL053359");
         ctlDecimalPositions = layout.CreateComboBox("Decimal Positions", 60, 1);
         layout.CloseGroup();

         layout.CloseColumn();

         TabpageGeneral.CloseLayout();

         groupFormat.AnchorAllButBottom();

         ctlHeading.AnchorAllButBottom(); ;

         // Decimal positions offer 0 through 4, each item's id being its own number, so the stored
         // integer selects the matching entry.
         ctlDecimalPositions.Add("0", 0);
         ctlDecimalPositions.Add("1", 1);
         ctlDecimalPositions.Add("2", 2);
         ctlDecimalPositions.Add("3", 3);
         ctlDecimalPositions.Add("4", 4);
         intDecimalPositions = ExtCore_DataRow.GetData_Integer(context, Datarow, "CL053358");
         ctlDecimalPositions.SetIndex_Id(intDecimalPositions);
         }

      /// <summary>
      /// Fills the email campaign combo box with a blank entry of id -1, then one entry per
      /// campaign.
      /// </summary>
      public void LoadEmailCampaignFilter()
         {
         ctlEmailCampaign.Add("", -1);
         //
         // Database records are loaded in descending creation order.
         //
         TrlCore_SqlTable_EmailCampaign tableEmailCampaign = new TrlCore_SqlTable_EmailCampaign(context);
         tableEmailCampaign.SelectColumn(tableEmailCampaign.EmailCampaignId);
         tableEmailCampaign.SelectColumn(tableEmailCampaign.CampaignName);
         tableEmailCampaign.SelectColumn(tableEmailCampaign.DateCreated);
         tableEmailCampaign.SelectColumn(tableEmailCampaign.DateSubmissionStarted);
         // Campaigns are ordered by DateSubmissionStarted descending, and ties are broken by
         // EmailCampaignId descending.
         tableEmailCampaign.DateSubmissionStarted.SortDescending = true;
         tableEmailCampaign.EmailCampaignId.SortDescending = true;
         tableEmailCampaign.SetOrder(tableEmailCampaign.DateSubmissionStarted, tableEmailCampaign.EmailCampaignId);
         tableEmailCampaign.SqlLoad(null);
         for (int index = 0; index < tableEmailCampaign.dtable.Rows.Count; index++)
            {
            tableEmailCampaign.GetData(index);
            // Each label is the submission-start date in the short date pattern, in square
            // brackets, followed by a space and the campaign name. The item's id is the campaign's
            // EmailCampaignId.
            String strColumn = "[" + tableEmailCampaign.DateSubmissionStarted.Data.ToString("d") + "] " + tableEmailCampaign.CampaignName.Text;
            ctlEmailCampaign.Add(strColumn, tableEmailCampaign.EmailCampaignId.Data);
            }
         }

      /// <summary>
      /// Deletes the edited row after the user confirms; any answer other than OK leaves everything
      /// unchanged.
      /// </summary>
      public void OnClick_Delete(Object sender, EventArgs eventargs)
         {
         DialogResult result;

         result = ExtDesk_MessageBox.VerifyIntent(this, "Format line will be deleted.  Do you wish to proceed?");
         if (result != DialogResult.OK)
            return;

         // The parent form receives OK for a delete as well, so DeleteOccurred is what tells a
         // delete apart from an accepted edit.
         DeleteOccurred = true;

         Datatable.DeleteDataRow(Datarow);
         ReturnToParentForm(DialogResult.OK);
         }

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
         {
         SupportsResizing = true;

         // The CL021146 column holds the descriptor object itself, cast directly. Its
         // AllowDerivationUpdate flag decides which second page is built here, and also which
         // branch ActionProcess takes.
         ExtCore_DescObj descobj = (ExtCore_DescObj)Datarow["CL021146"];
         Descobj = descobj;

         String strHeading = ExtCore_DataRow.GetData_String(context, Datarow, "CL010913");
         Text = "Edit \"" + strHeading + "\" Column Format";

         TabControl = new ExtDesk_TabControl(context);
         // The tab control starts at 540 by 360 and is anchored on all sides, since the panel
         // supports resizing.
         TabControl.Size = new Size(540, 360);
         layout.PlaceControl(TabControl);
         TabControl.AnchorAllSides();

         // The General page is always built first; exactly one of Derivation or Filter follows.
         CreatePage_General();

         if (descobj.AllowDerivationUpdate)
            CreatePage_Derivation();
         else
            CreatePage_Filter();
         }

      public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
         {
         ctlDelete = toolstrip.AddButton(null,
            "Delete this metric line.",
            ExtDesk_Icon.delete_x16,
            OnClick_Delete);

         // A metric that is still being created cannot be deleted from this dialog.
         if (CreatingNewMetric)
            ctlDelete.Enabled = false;
         return;
         }

      /// <summary>
      /// No parameters are checked here; all input checks take place in ActionProcess.
      /// </summary>
      public override void VerifyParameters()
         {
         return;
         }
      }
   }
