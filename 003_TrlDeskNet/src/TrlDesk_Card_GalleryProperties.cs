/*
 * Shows and edits the properties of one gallery item, which is a document reference joined to its
 * document. The constructor builds a private table from the caller's table through GetInstance,
 * joins the document and selects the columns that the controls are bound to. PrepareControls lays
 * those controls out; most of them are created while the layout is display-only. ActionApply
 * writes any changed reference and document columns inside one audit transaction. It then copies
 * the result back into the caller's table, so the caller's list shows the edits.
 */
#region Using directives

using System.Windows.Forms;
using TrailBlazer;
using ExtCore;
using ExtDeskNet;
using TrlCore;
#endregion

namespace TrlDeskNet
   {
   public class TrlDesk_Card_GalleryProperties : TrlDesk_Panel_Card
      {
      public ExtDesk_CheckBox    ctlPublishOnWeb;
      public ExtDesk_DateTimePicker     ctlDateCreated;
      public ExtDesk_DateTimePicker     ctlDateImported;
      public ExtDesk_DateTimePicker     ctlDateAccessed;
      public ExtDesk_IntegerBox         ctlSize;
      public ExtDesk_IntegerBox         ctlWidth;
      public ExtDesk_IntegerBox         ctlHeight;
      public ExtDesk_PictureBox         ctlPictureBox;

      public ExtDesk_TextBox            ctlName;
      public ExtDesk_TextBox            ctlOriginalName;
      public ExtDesk_RichTextBox        ctlDescription;
      public ExtDesk_RichTextBox        ctlNote;

      /// <summary>
      /// Working table that the controls bind to; it is filled from the caller's table and stays
      /// separate from it.
      /// </summary>
      public TrlCore_SqlTable_DocumentReference sqldocumentreference;
      /// <summary>
      /// The caller's table; it receives changes only through the CopySelected calls in
      /// ActionApply, and only after a successful write.
      /// </summary>
      public TrlCore_SqlTable_DocumentReference sqldocumentreferencecaller;

      public TrlDesk_Card_GalleryProperties (TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_DocumentReference sqldocumentreferenceParm) : base (context, (object)controlOwner)
         {
         WindowId = 52038;
         WindowPreferenceVersion = 1;

         ToolWindow       = true;
         ShowSaveButton   = false;
         
         sqldocumentreferencecaller = sqldocumentreferenceParm;

         // The card works on the table returned by GetInstance, not on the caller's table itself,
         // so edits made here reach the caller only when Apply writes them back.
         sqldocumentreference = (TrlCore_SqlTable_DocumentReference)sqldocumentreferencecaller.GetInstance ();
         // The join has to come before the column selections below, because they and several bound
         // controls refer to sqldocument columns.
         sqldocumentreference.Join_Document ();
         sqldocumentreference.SelectColumn (sqldocumentreference.DocumentReferenceId);
         sqldocumentreference.SelectColumn (sqldocumentreference.Name);
         sqldocumentreference.SelectColumn (sqldocumentreference.Note);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.DocumentId);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.Description);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.DateCreatedUTC);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.DateImportedUTC);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.DateLastAccessedUTC);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.Image32x32);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.Name);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.PublishOnWeb);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.DocumentSize);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.ImageWidth);
         sqldocumentreference.SelectColumn (sqldocumentreference.sqldocument.ImageHeight);
         
         // Assigned only after the join and column selection, so the base card is given the fully
         // configured table.
         sqltable = sqldocumentreference;
         }

      /// <summary>
      /// Validates, binds the control values into the tables, and then updates whichever of the two
      /// tables changed inside one audit transaction. The caller is refreshed only when at least
      /// one update ran.
      /// </summary>
      public override void ActionApply ()
         {
         ExtCore_SqlConn sqlconn = null;

         string strDescription;
         bool   boolState;

         boolState = false;

         if (!IsValid ())
            return;

         // Moves the control values into the table columns; without this step the IsModified
         // checks below would see no edits.
         BindUpdate ();

         // --- Transact the changes
         strDescription = "Updated Gallery Item: " + sqldocumentreference.GetDescription ();
         // The audit entry is keyed by the reference id, and both updates share this connection,
         // so they commit together.
         sqldocumentreference.BeginAuditTran (ref sqlconn, sqldocumentreference.TableId, sqldocumentreference.DocumentReferenceId.Data, strDescription);

         // Each table is written only when its own columns changed. boolState records whether
         // anything was written at all.
         if (sqldocumentreference.IsModified ())
            {
            sqldocumentreference.SqlUpdate (sqlconn, sqldocumentreference.DocumentReferenceId.Data);
            boolState = true;
            }

         if (sqldocumentreference.sqldocument.IsModified ())
            {
            sqldocumentreference.sqldocument.SqlUpdate (sqlconn, sqldocumentreference.sqldocument.DocumentId.Data);
            boolState = true;
            }

         sqldocumentreference.CommitAuditTran (ref sqlconn);

         // All modified flags are cleared after the commit, so the Apply controls go back to their
         // unedited state until the next change.
         sqldocumentreference.ResetModifiedFlags ();

         ResetModifiedFlags ();
         BoundControlsUpdated = false;
         SetControlButtonsEnableState ();

         // --- Copy changes to caller's (reference) sql table
         if (boolState)
            {
            // Both the reference columns and the joined document columns are copied, because an
            // edit to the description or publish flag lives on the document while the note lives
            // on the reference.
            sqldocumentreferencecaller.CopySelected (sqldocumentreference, true, true);

            sqldocumentreferencecaller.sqldocument.CopySelected (sqldocumentreference.sqldocument, true, true);

            sqldocumentreferencecaller.SetData ();
            }
         }

      protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
         {
         SupportsResizing = true;

         layout.OpenColumn ();
         
         var groupProperties = layout.OpenGroup ("General");

         layout.OpenColumn ();
         // The picture sits in its own column, to the left of the text fields.
         ctlPictureBox = layout.CreatePictureBox (48, 48, sqldocumentreference.sqldocument.Image32x32);
         layout.CloseColumn ();

         layout.OpenColumn ();
         // Every control created between here and the reset below is made with DisplayOnly set;
         // only the publish flag, description and note come after the reset.
         layout.DisplayOnly = true;
         ctlName = layout.CreateTextBox ("Name", 245, sqldocumentreference.Name, true, 30, 0);
         ctlOriginalName = layout.CreateTextBox ("Original Name", 245, sqldocumentreference.sqldocument.Name, true, 30, 0);
         ctlDateCreated  = layout.CreateDateTimePicker_Time ("Date Created", 140, sqldocumentreference.sqldocument.DateCreatedUTC);
         // Only the creation date is shown with a time, including seconds; the imported and
         // accessed pickers use the plain date format.
         ctlDateCreated.SetFormat_IncludeSeconds ();
         ctlDateImported = layout.CreateDateTimePicker ("Date Imported", 140, sqldocumentreference.sqldocument.DateImportedUTC);
         ctlDateAccessed = layout.CreateDateTimePicker ("Last Accessed", 140, sqldocumentreference.sqldocument.DateLastAccessedUTC);
         ctlSize = layout.CreateIntegerBox ("Size", 80, sqldocumentreference.sqldocument.DocumentSize);
         ctlWidth = layout.CreateIntegerBox ("Image Width", 80, sqldocumentreference.sqldocument.ImageWidth);
         ctlHeight = layout.CreateIntegerBox ("Image Height", 80, sqldocumentreference.sqldocument.ImageHeight);
         layout.DisplayOnly = false;
         ctlPublishOnWeb = layout.CreateCheckBox ("Publish on web", 200, sqldocumentreference.sqldocument.PublishOnWeb);
         layout.CloseColumn ();

         layout.CloseGroup ();

         // The description is stored on the shared document, while the note below is stored on
         // this gallery's reference.
         var groupDescription = layout.OpenGroup ("Description (common to this item in all galleries)");
         ctlDescription = layout.CreateRichTextBox (405, 80, sqldocumentreference.sqldocument.Description);
         layout.CloseGroup ();

         var groupNote = layout.OpenGroup ("Note (specific to this item in this gallery only)");
         ctlNote = layout.CreateRichTextBox (405, 80, sqldocumentreference.Note);
         layout.CloseGroup ();

         layout.CloseColumn ();

         // The widths are synced first, and then the groups are anchored. Only the note group is
         // anchored on all sides, so it takes any extra height when the window is resized.
         layout.SyncWidths (groupProperties, groupDescription, groupNote);

         groupProperties.AnchorAllButBottom ();
         groupDescription.AnchorAllButBottom ();
         groupNote.AnchorAllSides ();

         ctlName.AnchorAllButBottom ();
         ctlOriginalName.AnchorAllButBottom ();
         ctlDescription.AnchorAllSides ();
         ctlNote.AnchorAllSides ();
         }

      public override void VerifyParameters ()
         {
         }
      }
   }
