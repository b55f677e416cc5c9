/*
 * Edits one import job column record, choosing which import column a file column maps to and, when
 * that mapping is a date, which date format to use. The constructor builds the query on the job
 * column table and selects fields from the joined import column and date format tables. Read loads
 * one row by id. PrepareControls then builds a heading box and two combo boxes bound to that row,
 * and fills them through LoadColumns and LoadFormats. sqlimportjob must be assigned before
 * PrepareControls, because LoadColumns reads its import type. After a save commits,
 * Update_AfterTransactionCommitted copies the edited values and the combo texts into
 * sqlimportjobcolumnCaller.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Card_ImportJobColumn : TrlDesk_Panel_Card
   {
      /// <summary>
      /// Job whose ImportTypeId decides which import columns LoadColumns offers; it is dereferenced
      /// there, so it must be set before PrepareControls runs.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
      public TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }
      /// <summary>
      /// Row owned by the window that opened this card; after a commit this card copies its values
      /// into it and calls SetData on it, so it must be set before saving.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumnCaller { get; set; }
      public ExtDeskNet.ExtDesk_TextBox ctlColumnHeading { get; set; }
      public ExtDeskNet.ExtDesk_ComboBox ctlMapTo { get; set; }
      public ExtDeskNet.ExtDesk_ComboBox ctlFormat { get; set; }

      public int ImportTypeId { get; set; }

      public TrlDesk_Card_ImportJobColumn(TrlCore.TrlCore_Context context, object objCreator)
         : base(context, objCreator)
      {
         WindowId = 54177;
         WindowPreferenceVersion = 1;
         IncludeTabControl = false;
         Set_FileMenu();

         sqlimportjobcolumn = new TrlCore.TrlCore_SqlTable_ImportJobColumn(context);

         // The joined import column and date format fields selected below are the ones
         // Update_AfterTransactionCommitted later fills on the caller's row.
         sqlimportjobcolumn.JoinOuter_ImportColumn();
         sqlimportjobcolumn.JoinOuter_ImportDateFormat();

         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportJobColumnId);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.Label);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportColumnId);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.ImportDateFormatId);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.ImportColumnId);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.ColumnName);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportcolumn.DataType);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.ImportDateFormatId);
         sqlimportjobcolumn.SelectColumn(sqlimportjobcolumn.sqlimportdateformat.Description);

         sqltable = sqlimportjobcolumn;
         TreeNodeImage = ExtDesk_Icon.pricelist16;
      }

      private void Set_FileMenu()
      {
         EnableMenuFile = true;
      }

      public override void ActionApply()
      {
         base.ActionApply();
      }

      public override void ActionDelete()
      {
      }

      /// <summary>
      /// Fills the map-to combo with import columns in Sequence order, filtered by the job's import
      /// type: type 1 keeps columns flagged for address import, 48692 for contribution import and
      /// 48691 for contact import. Any other type throws before the query runs. Each item carries
      /// the column name as its text, plus the column id and the data type.
      /// </summary>
      public void LoadColumns()
      {
         TrlCore.TrlCore_SqlTable_ImportColumn sqlimportcolumn = new TrlCore.TrlCore_SqlTable_ImportColumn(context);
         sqlimportcolumn.SelectColumn(sqlimportcolumn.ImportColumnId);
         sqlimportcolumn.SelectColumn(sqlimportcolumn.ColumnName);
         sqlimportcolumn.SelectColumn(sqlimportcolumn.DataType);
         sqlimportcolumn.SetOrder(sqlimportcolumn.Sequence);

         switch (sqlimportjob.ImportTypeId.Data)
         {
            case 1:
               sqlimportcolumn.Where(sqlimportcolumn.IncludeForAddressImport, "=", true);
               break;
            case 48692:
               sqlimportcolumn.Where(sqlimportcolumn.IncludeForContributionImport, "=", true);
               break;
            case 48691:
               sqlimportcolumn.Where(sqlimportcolumn.IncludeForContactImport, "=", true);
               break;
            default:
               throw new ExtCore.ExtCore_Exception("Missing code");
         }

         sqlimportcolumn.SqlLoad();

         // Redraw is suspended while items are added; the finally block ends the update even if
         // adding an item throws.
         ctlMapTo.BeginUpdate();
         try
         {
            for (int i = 0; i < sqlimportcolumn.dtable.Rows.Count; i++)
            {
               sqlimportcolumn.GetData(i);
               ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, sqlimportcolumn.ColumnName.Text, sqlimportcolumn.ImportColumnId.Data,
                  sqlimportcolumn.DataType.Data);
               ctlMapTo.Add(listboxitem);
            }
         }
         finally
         {
            ctlMapTo.EndUpdate();
         }
      }

      /// <summary>
      /// Loads the date formats from the shared global list, with a blank entry of value 0 placed
      /// first. Index 0 therefore means no format, which OnSelectedIndex_Column relies on when it
      /// resets the choice.
      /// </summary>
      public void LoadFormats()
      {
         TrlCore.TrlCore_SqlTable_ImportDateFormat sqlformat = context.global.GetImportDateFormats(null);

         ctlFormat.BeginUpdate();
         ctlFormat.Add("", 0);

         try
         {
            for (int i = 0; i < sqlformat.dtable.Rows.Count; i++)
            {
               sqlformat.GetData(i);
               ctlFormat.Add(sqlformat.Description.Text, sqlformat.ImportDateFormatId.Data);
            }
         }
         finally
         {
            ctlFormat.EndUpdate();
         }
      }

      /// <summary>
      /// When the newly chosen mapping's Tag is not 3 (the date case), the format resets to the
      /// blank first entry, and then the enable state is recomputed. Example: switching from a date
      /// column to a text column sets the format index to 0 and disables the format box.
      /// </summary>
      public void OnSelectedIndex_Column(object sender, EventArgs args)
      {
         ExtDeskNet.ExtDesk_ListBoxItem listboxitem = ctlMapTo.GetItem();

         if (((int)listboxitem.Tag) != 3)
            ctlFormat.SelectedIndex = 0;

         SetControlsEnableState();
      }

      /// <summary>
      /// Both combos are created and filled before BindDisplay, so their lists already hold items
      /// when the record's values are shown. The change handler is registered only after binding
      /// and enabling, so the initial display does not run OnSelectedIndex_Column.
      /// </summary>
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         SetTitle();
         layout.OpenColumn();
         ExtDesk_GroupBox group = layout.OpenGroup("");
         ctlColumnHeading = layout.CreateInfoBox("File Column", 200, sqlimportjobcolumn.Label);

         ctlMapTo = layout.CreateComboBox("Map to -> Column", 200, 255, sqlimportjobcolumn.ImportColumnId);
         ctlFormat = layout.CreateComboBox("Format", 200, 255, sqlimportjobcolumn.ImportDateFormatId);

         layout.CloseGroup();
         layout.CloseColumn();

         LoadColumns();
         LoadFormats();

         layout.BindDisplay();

         SetControlsEnableState();
         SetToolStripButtonStatus();

         ctlMapTo.RegisterSelectedIndexChanged(OnSelectedIndex_Column);
      }

      public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
      }

      public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
      {
      }

      /// <summary>
      /// Reads one job column row by id inside a SQL group. An id of 0 returns 0 without reading. A
      /// missing row shows a message and returns 1, and a loaded row whose id differs from the one
      /// requested throws.
      /// </summary>
      public override int Read(int intImportFileColumnId)
      {
         if (intImportFileColumnId == 0)
            return 0;

         SqlGroupOpen();

         ExtCore.ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intImportFileColumnId);
         SqlGroupRead(sqlimportjobcolumn, sqlimportjobcolumn.SelectID_New(sqlparm));

         SqlGroupClose();

         int intReturnCode = 0;

         if (sqlimportjobcolumn.dtable.Rows.Count == 0)
         {
            MessageBox.Show("Import file column number " + sqlimportjobcolumn.RecordID.ToString() + " not found.");
            return 1;
         }

         // Keeps RecordID equal to the id of the row actually loaded.
         sqlimportjobcolumn.RecordID = sqlimportjobcolumn.ImportJobColumnId.Data;

         if (sqlimportjobcolumn.ImportJobColumnId.Data != intImportFileColumnId)
            throw new ExtCore.ExtCore_Exception("id mismatch");

         return intReturnCode;
      }

      /// <summary>
      /// The format box is enabled only when an item is selected and its Tag equals 3; with nothing
      /// selected it stays disabled.
      /// </summary>
      public void SetControlsEnableState()
      {
         ExtDesk_ListBoxItem listboxitem = ctlMapTo.GetItem();

         if(listboxitem == null)
            ctlFormat.Enabled = false;
         else
         {
            //if mapping to date, enable this control, otherwise disable it. 
            if (((int)listboxitem.Tag) == 3)
               ctlFormat.Enabled = true;
            else
               ctlFormat.Enabled = false;
         }
      }

      /// <summary>
      /// Throws in create mode, so this card only titles existing rows. A row with id 12 and label
      /// Amount gives "Import file column 12 - Amount", which is copied to the container form and
      /// the tree node when they exist.
      /// </summary>
      public override void SetTitle()
      {
         if (CreateNewFlag)
            throw new ExtCore.ExtCore_Exception();

         Text = "Import file column " + sqlimportjobcolumn.ImportJobColumnId.Data.ToString() + " - " + sqlimportjobcolumn.Label.Text;

         if (formContainer != null)
            formContainer.Text = Text;

         if (WindowTreeNode != null)
            WindowTreeNode.Text = Text;
      }

      public override void SetToolStripButtonStatus()
      {
      }

      public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
      {
      }

      /// <summary>
      /// Copies the selected columns to the caller first. The joined ids then come from the edited
      /// row, and the column name and format description come from the combo box text rather than
      /// from a new query.
      /// </summary>
      public override void Update_AfterTransactionCommitted()
      {
         sqlimportjobcolumnCaller.CopySelected(sqlimportjobcolumn);

         sqlimportjobcolumnCaller.sqlimportcolumn.ImportColumnId.Data = sqlimportjobcolumn.ImportColumnId.Data;
         sqlimportjobcolumnCaller.sqlimportcolumn.ColumnName.Text = ctlMapTo.Text;

         sqlimportjobcolumnCaller.sqlimportdateformat.ImportDateFormatId.Data = sqlimportjobcolumn.ImportDateFormatId.Data;
         sqlimportjobcolumnCaller.sqlimportdateformat.Description.Text = ctlFormat.Text;

         sqlimportjobcolumnCaller.SetData();
      }

      public override int Validate()
      {
         return 0;
      }

      public override void VerifyParameters()
      {
      }
   }
}
