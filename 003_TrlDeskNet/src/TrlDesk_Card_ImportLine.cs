/*
 * Shows and edits one import line: its text, its error text and, when NewImportFeature is on, a
 * grid of per-column cell values. Read loads the line by id, and PrepareControls lays out the
 * controls differently depending on that flag. ActionApply rechecks the stored status and rebuilds
 * LineText as a comma-separated row from the cell values in sqlimportjobcolumn. It keeps the first
 * stored text in OriginalLineText and marks the line corrected before the base apply runs.
 * ActionDelete marks the line deleted through a status update. After either change,
 * sqlimportlineCaller is updated so the opening window shows the new status.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Card_ImportLine : TrlDesk_Panel_Card
   {

      public ExtDeskNet.ExtDesk_RichTextBox ctlLineText { get; set; }

      public ExtDeskNet.ExtDesk_RichTextBox ctlErrorText { get; set; }

      /// <summary>
      /// Grid of cell values, created only under NewImportFeature; it stays null otherwise.
      /// </summary>
      public TrlDesk_DataGridUnit_ImportJobCell gridImportJobCell { get; set; }

      /// <summary>
      /// Job columns whose CellValue holds each cell of this line. The grid and ActionApply both
      /// read it, so it must be set before PrepareControls.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }

      public TrlCore.TrlCore_SqlTable_ImportLine sqlimportline { get; set; }
      /// <summary>
      /// Row owned by the opening window; ActionDelete and Update_AfterTransactionCommitted write
      /// status and text into it and call SetData.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_ImportLine sqlimportlineCaller { get; set; }

      public TrlDesk_Card_ImportLine(TrlCore.TrlCore_Context context, object objCreator)
         : base(context, objCreator)
      {
         WindowId = 54164;

         // The preference version is 2 under NewImportFeature, the same flag that switches
         // PrepareControls to a different layout.
         WindowPreferenceVersion = 1; 
         
         if(ExtCore.Include.NewImportFeature)
            WindowPreferenceVersion = 2;

         IncludeTabControl = false;
         EnableMenuFile = true;
         ShowDeleteButton = true;

         sqlimportline = new TrlCore.TrlCore_SqlTable_ImportLine(context);

         sqlimportline.SelectColumn(sqlimportline.ImportLineId);
         sqlimportline.SelectColumn(sqlimportline.LineNumber);
         sqlimportline.SelectColumn(sqlimportline.LineText);
         sqlimportline.SelectColumn(sqlimportline.ErrorText);
         sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);
         sqlimportline.SelectColumn(sqlimportline.OriginalLineText);
         sqlimportline.SelectColumn(sqlimportline.OriginalLineTextAssigned);

         sqltable = sqlimportline;
         TreeNodeImage = ExtDesk_Icon.import16;
      }

      /// <summary>
      /// Status checks use a fresh read of the stored row instead of the card's copy, so a line
      /// deleted or imported elsewhere since the card opened is refused.
      /// </summary>
      public override void ActionApply()
      {
         TrlCore.TrlCore_SqlTable_ImportLine sqlimportline_original = new TrlCore.TrlCore_SqlTable_ImportLine(context);
         sqlimportline_original.SelectColumn(sqlimportline_original.ImportLineId);
         sqlimportline_original.SelectColumn(sqlimportline_original.ImportLineStatusId);
         sqlimportline_original.SelectColumn(sqlimportline_original.LineText);
         sqlimportline_original.SelectColumn(sqlimportline_original.OriginalLineText);
         sqlimportline_original.SelectColumn(sqlimportline_original.OriginalLineTextAssigned);
         sqlimportline_original.SqlRead(null, sqlimportline.ImportLineId.Data);

         // 57466 is the status ActionDelete writes and labels "Deleted"; 51318 marks an already
         // imported line.
         if(sqlimportline_original.ImportLineStatusId.Data == 57466)
         {
            ExtDesk_MessageBox.DisplayWarning(this, "Unable to update import line -- it appears that the import line was previously deleted.");
            return;
         }

         if (sqlimportline_original.ImportLineStatusId.Data == 51318)
         {
            ExtDesk_MessageBox.DisplayWarning(this, "Unable to update import line -- it appears that the import line has already been imported.");
            return;
         }

         // Rebuilds the line from each job column's CellValue in row order, passing every value
         // through GetCsvValue and putting a comma between values only. Example: three columns
         // give value1,value2,value3, with two commas and none trailing.
         StringBuilder sb = new StringBuilder();

         for (int i = 0; i < sqlimportjobcolumn.dtable.Rows.Count; i++)
         {
            sqlimportjobcolumn.GetData(i);

            if (i != 0)
               sb.Append(",");

            sb.Append(ExtCore.ExtCore_String.GetCsvValue(context, sqlimportjobcolumn.CellValue.Text));
         }

         // OriginalLineText is captured once, from the stored LineText before the first
         // correction. The Assigned flag stops later applies from overwriting it with already
         // corrected text.
         if (!sqlimportline_original.OriginalLineTextAssigned.Data)
         {
            sqlimportline.OriginalLineText.Text = sqlimportline_original.LineText.Text;
            sqlimportline.OriginalLineTextAssigned.Data = true;
         }
         
         sqlimportline.LineText.Text = sb.ToString();
         // 56426 is the status the caller's row shows as "Corrected".
         sqlimportline.ImportLineStatusId.Data = 56426;

         sqlimportline.SetData();

         base.ActionApply();
      }

      /// <summary>
      /// Deletion is a status change, not a row removal. It needs the user's OK and is refused if
      /// the stored status shows the line already imported. The update runs in a transaction, and
      /// the caller's row is marked "Deleted" before the card returns OK.
      /// </summary>
      public override void ActionDelete()
      {
         DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "Import line will be deleted.  Do you wish to proceed?");

         if (result != DialogResult.OK)
         {
            return;
         }

         ExtCore.ExtCore_SqlConn sqlconn = null;

         TrlCore.TrlCore_SqlTable_ImportLine sqlimportline_original = new TrlCore.TrlCore_SqlTable_ImportLine(context);
         sqlimportline_original.SelectColumn(sqlimportline_original.ImportLineId);
         sqlimportline_original.SelectColumn(sqlimportline_original.ImportLineStatusId);
         // sqlconn is still null here, because the transaction only begins after this status
         // check.
         sqlimportline_original.SqlRead(sqlconn, sqlimportline.ImportLineId.Data);

         if (sqlimportline_original.ImportLineStatusId.Data == 51318)
         {
            ExtDesk_MessageBox.DisplayWarning(this, "Unable to delete import line -- it appears that the import line has already been imported.");
            return;
         }

         sqlimportline.BeginTran(ref sqlconn);

            sqlimportline.ImportLineStatusId.Data = 57466;
            sqlimportline.SqlUpdate(sqlconn, sqlimportline.ImportLineId.Data);

         sqlimportline.CommitTran(ref sqlconn);

         sqlimportlineCaller.ImportLineStatusId.Data = 57466;
         sqlimportlineCaller.sqlimportlinestatus.ImportLineStatus.Text = "Deleted";
         sqlimportlineCaller.SetData();

         ReturnToParentForm(DialogResult.OK);
      }

      /// <summary>
      /// With NewImportFeature on, the error box (840x60) sits above the line text and an 860x400
      /// cell grid follows. Otherwise, line text comes first and the error box follows, both
      /// 600x100.
      /// </summary>
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         SupportsResizing = true;

         SetTitle();
         layout.OpenColumn();

         ExtDesk_GroupBox group_linetext;
         ExtDesk_GroupBox group_errortext;

         if (ExtCore.Include.NewImportFeature )
         {
            group_errortext = layout.OpenGroup("Error");
            ctlErrorText = layout.CreateRichTextBox(840, 60, sqlimportline.ErrorText);
            layout.CloseGroup();

            layout.NewLine();

            group_linetext = layout.OpenGroup("Line Text");
            ctlLineText = layout.CreateRichTextBox(840, 60, sqlimportline.LineText);
            layout.CloseGroup();

            layout.NewLine();

            gridImportJobCell = new TrlDesk_DataGridUnit_ImportJobCell(context, sqlimportjobcolumn, sqlimportline);
            gridImportJobCell.card_ImportLine = this;
            gridImportJobCell.Width = 860;
            gridImportJobCell.Height = 400;
            gridImportJobCell.Prepare();

            layout.PlaceControl(gridImportJobCell);

            layout.NewLine();
         }
         else
         {
            group_linetext = layout.OpenGroup("Line Text");
            ctlLineText = layout.CreateRichTextBox(600, 100, sqlimportline.LineText);
            layout.CloseGroup();

            layout.NewLine();

            group_errortext = layout.OpenGroup("Error");
            ctlErrorText = layout.CreateRichTextBox(600, 100, sqlimportline.ErrorText);
            layout.CloseGroup();
         }

         layout.CloseColumn();


         // Line text is read-only for imported lines. Under NewImportFeature it is always
         // read-only, because ActionApply rebuilds the text from the grid's cell values.
         if (sqlimportline.ImportLineStatusId.Data == 51318)
         {
            ctlLineText.ReadOnly = true;
            ctlLineText.BackColor = ctlLineText.ReadOnlyBackColor;
         }

         if (ExtCore.Include.NewImportFeature)
         {
            ctlLineText.ReadOnly = true;
            ctlLineText.BackColor = ctlLineText.ReadOnlyBackColor;
         }

         // The error text can never be edited; Update_Before clears it on save.
         ctlErrorText.ReadOnly = true;
         ctlErrorText.BackColor = ctlErrorText.ReadOnlyBackColor;

         // In the new layout the groups stretch sideways while the grid takes the extra height,
         // and SyncWidths keeps all three the same width. In the old layout the line text group
         // grows in both directions.
         if (ExtCore.Include.NewImportFeature)
         {
            group_linetext.AnchorAllButBottom();
            ctlLineText.AnchorAllSides();

            group_errortext.AnchorAllButBottom();
            ctlErrorText.AnchorAllSides();

            gridImportJobCell.AnchorAllSides();

            layout.SyncWidths(group_errortext, group_linetext, gridImportJobCell);
         }
         else
         {
            group_linetext.AnchorAllSides();
            ctlLineText.AnchorAllSides();

            group_errortext.AnchorLeftRight();
            ctlErrorText.AnchorAllSides();
         }

         SetToolStripButtonStatus();
      }

      public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
      }

      public override void PrepareToolStrip_User(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
      {
      }

      /// <summary>
      /// Reads one line by id in a SQL group. An id of 0 returns 0 without reading, a missing row
      /// shows a message and returns 1, and an id mismatch throws.
      /// </summary>
      public override int Read(int intImportLineId)
      {
         if (intImportLineId == 0)
            return 0;

         SqlGroupOpen();

         ExtCore.ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intImportLineId);
         SqlGroupRead(sqlimportline, sqlimportline.SelectID_New(sqlparm));

         SqlGroupClose();

         int intReturnCode = 0;

         if (sqlimportline.dtable.Rows.Count == 0)
         {
            MessageBox.Show("Import line " + sqlimportline.RecordID.ToString() + " not found.");
            return 1;
         }

         sqlimportline.RecordID = sqlimportline.ImportLineId.Data;

         if (sqlimportline.ImportLineId.Data != intImportLineId)
            throw new ExtCore.ExtCore_Exception("id mismatch");

         return intReturnCode;
      }

      public void SetEnableEditStatus(int intOrderStatusId)
      {
      }

      public override void SetTitle()
      {
         if (CreateNewFlag)
            Text = "Create new import line";
         else
            Text = "Import line " + sqlimportline.ImportLineId.Data.ToString();

         if (formContainer != null)
            formContainer.Text = Text;

         if (WindowTreeNode != null)
            WindowTreeNode.Text = Text;
      }

      /// <summary>
      /// The delete button stays disabled for lines that sqlimportline.IsImportable reports as not
      /// importable.
      /// </summary>
      public override void SetToolStripButtonStatus()
      {
         if (!sqlimportline.IsImportable())
            DisableDeleteButton();
      }
      /// <summary>
      /// Every save stores the line as corrected (56426) with an empty error text, so the old error
      /// no longer shows.
      /// </summary>
      public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
      {
         sqlimportline.ImportLineStatusId.Data = 56426;
         sqlimportline.ErrorText.Text = "";
      }

      /// <summary>
      /// Mirrors the saved text and the "Corrected" status into the caller's row. ctlLineText is
      /// then refreshed because ActionApply replaced LineText with the rebuilt row.
      /// </summary>
      public override void Update_AfterTransactionCommitted()
      {
         sqlimportlineCaller.ImportLineStatusId.Data = 56426;
         sqlimportlineCaller.sqlimportlinestatus.ImportLineStatus.Text = "Corrected";
         sqlimportlineCaller.LineText.Text = sqlimportline.LineText.Text;
         sqlimportlineCaller.ErrorText.Text = "";
         sqlimportlineCaller.SetData();

         ctlLineText.Text = sqlimportline.LineText.Text;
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
