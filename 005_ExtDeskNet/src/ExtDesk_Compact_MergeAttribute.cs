/*
 * Merges one attribute (source) into another (dest). PrepareControls reads both attribute rows
 * using the identities stored in the tree node Tags. It rejects a node merged with itself and any
 * folder, then shows an RTF explanation with a confirmation checkbox. ActionProcess opens an audit
 * transaction and works in batches of 1000. It first deletes the source assignments of owners that
 * already have a dest assignment, then repoints the remaining source assignments to dest,
 * checkpointing between full batches. It then deletes the source attribute, commits, and calls
 * MergeCallBack. Cancelling stops between batches and leaves a partial merge, which the user is
 * warned about.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_MergeAttribute:ExtDesk_Panel_Process
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtDesk_TreeGridNode TreegridnodeDest;
    /// <summary>
    /// Each node's Tag must hold an int attribute identity, because PrepareControls casts it
    /// directly.
    /// </summary>
    public ExtDesk_TreeGridNode TreegridnodeSource;
    public ExtDesk_RichTextBox ctlHeading;
    /// <summary>
    /// Filled in PrepareControls with identity, name, folder flag and use count; the dest table
    /// reads the same columns except use count.
    /// </summary>
    public ExtCore_SqlTable sqltableAttributeSource;
    public ExtCore_SqlTable sqltableAttributeDest;
    public ExtDesk_CheckBox ctlVerify;

    /// <summary>
    /// Supplies the attribute and assignment table prototypes and the database, and receives
    /// MergeCallBack when the merge ends.
    /// </summary>
    public ExtDesk_TreeGridUnit_Attribute Treegridunitattribute;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_MergeAttribute(ExtCore.ExtCore_Context context, System.Windows.Forms.Control controlOwner):
      base(context, controlOwner)
    {
      WindowId = 51931;
      WindowPreferenceVersion = 1;
    }

    /*********************************************************************************/
    // Operations

    public override DialogResult ActionProcess(object sender, System.EventArgs evArgs)
    {
      // Without the acknowledgement, the dialog returns Abort before any database work starts.
      if (ctlVerify.Checked == false)
      {
        ExtDesk_Util.DisplayError("Please acknowledge your understanding of the effect of this merge operation.");
        return DialogResult.Abort;
      }

      // Queries.

      ExtCore_SqlTable sqltableAssignmentSource = Treegridunitattribute.sqltableAttributeAssignment.CreateNewInstance(Treegridunitattribute.sqltableAttributeAssignment.sqldatabase); // Don't raise dirty the table used by the grid.
      sqltableAssignmentSource.SelectAll();

      ExtCore_SqlTable sqltableAssignmentDest = Treegridunitattribute.sqltableAttributeAssignment.CreateNewInstance(Treegridunitattribute.sqltableAttributeAssignment.sqldatabase); // Don't raise dirty the table used by the grid.
      sqltableAssignmentDest.SelectAll();

      // sqlconn is passed by ref to BeginAuditTran, Checkpoint and CommitAuditTran, so those calls
      // can set or swap the connection used by every statement in between.
      ExtCore_SqlConn sqlconn = null; // Caller-maintained

      string strAuditTextDetail = "Attribute Merged: " + sqltableAttributeDest.descstrName.QuotedText + " <- " + sqltableAttributeSource.descstrName.QuotedText;
      sqltableAssignmentDest.BeginAuditTran(ref sqlconn, 0, 0, strAuditTextDetail);

      // The progress range is the source use count, and each batch Steps by the number of rows it
      // deleted or updated. Example: a use count of 2500 with 300 duplicates gives 300 deletions
      // plus 2200 updates, filling the range.
      Reset(sqltableAttributeSource.descintegerUseCount.Data);

      SetText("Deleting duplicate assignment records...");

      // Repeats until a batch deletes fewer than 1000 rows or the user cancels; cancellation is
      // checked only at the top of each batch.
      while (true)
      {
        if (CancelFlag == true)
          break;

        // Each pass prepares the reflexive join and a fresh parm list, then undoes the join after
        // the delete, so the two calls stay paired per iteration.
        sqltableAssignmentDest.PrepareForReflexiveJoin(sqltableAssignmentSource);
        sqltableAssignmentDest.CreateParmList();

        // We're going to merge the attribute (source) with the attribute (dest).  However, each table object (record) may have overlapping assignment record rows as follows:

        //    object 1:  (source)  AND  (dest)
        //    object 2:            AND  (dest)
        //    object 3:  (source)

        // In this case, we only want to update the source assignment record row for object 3.  We must DELETE the source assignment record row for object 1 BEFORE updating the source assignment record row for object 3.  (Because if we don't, the UPDATE operation will violate the Unique Key on the assignment records.)

        // Thus, first, delete duplicate source assignment row records (for objects 1 and 2).

        ExtCore_SqlParm parmIdentityDest = sqltableAssignmentDest.AddParm_Integer(sqltableAttributeDest.descintegerIdentity.Data);
        // Both parms live on the dest object's parm list, which the join below shares.
        ExtCore_SqlParm parmIdentitySource = sqltableAssignmentDest.AddParm_Integer(sqltableAttributeSource.descintegerIdentity.Data);

        // Pairs rows by owner: the joined row has the same owner and points at the dest attribute.
        sqltableAssignmentSource.Where(sqltableAssignmentSource.descintegerOwnerKey, "=", sqltableAssignmentDest.descintegerOwnerKey);
        sqltableAssignmentSource.WhereAnd(sqltableAssignmentSource.descintegerAttributeKey, "=", parmIdentityDest);

        // Rows removed are those pointing at the source attribute, and only where the join above
        // found a dest row for the same owner.
        sqltableAssignmentDest.Where(sqltableAssignmentDest.descintegerAttributeKey, "=", parmIdentitySource);

        // Caps the batch at 1000. Example: 2300 duplicates run as 1000, 1000 and 300, and the loop
        // stops after the third batch because 300 < 1000.
        sqltableAssignmentDest.strTop = "1000";

        int iDeleteCount = sqltableAssignmentDest.SqlDelete_QualifiedByJoin(sqlconn, sqltableAssignmentSource);
        ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - lines deleted = " + iDeleteCount.ToString());

        sqltableAssignmentDest.PrepareForReflexiveJoin_Reset(sqltableAssignmentSource);

        Step(iDeleteCount);

        if (iDeleteCount < 1000)
          break;

        // Checkpoints only after a full batch; the final short batch is committed later by
        // CommitAuditTran.
        sqltableAssignmentDest.Checkpoint(ref sqlconn);
      }

      SetText("Updating assignment records...");

      while (true)
      {
        if (CancelFlag == true)
          break;

        // Resets the row before setting the new attribute key, so only AttributeKey is assigned by
        // the update.
        sqltableAssignmentDest.SqlInitialize();
        sqltableAssignmentDest.descintegerAttributeKey.Data = sqltableAttributeDest.descintegerIdentity.Data;
        // Every row still pointing at the source attribute is moved to dest, at most 1000 per
        // pass; the earlier deletes keep this from creating a second dest row for an owner.
        sqltableAssignmentDest.AltWhere(sqltableAssignmentDest.descintegerAttributeKey, "=", sqltableAttributeSource.descintegerIdentity.Data);
        sqltableAssignmentDest.strTop = "1000";

        int iUpdateCount = sqltableAssignmentDest.SqlUpdate(sqlconn);
        ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - lines updated = " + iUpdateCount.ToString());

        Step(iUpdateCount);

        // Same stop rule as the delete loop: a batch of fewer than 1000 rows means none are left.
        if (iUpdateCount < 1000)
          break;

        sqltableAssignmentDest.Checkpoint(ref sqlconn);
      }

      // Delete attribute (source).

      if (CancelFlag == false)
        sqltableAttributeSource.SqlDelete(sqlconn, sqltableAttributeSource.descintegerIdentity.Data);

      // Cleanup.

      sqltableAssignmentDest.CommitAuditTran(ref sqlconn);

      // The transaction is committed and the tree callback runs even after a cancel, so finished
      // batches stay in place; the source attribute is deleted only when no cancel occurred.
      Treegridunitattribute.MergeCallBack(TreegridnodeDest, TreegridnodeSource);

      if (CancelFlag == true)
        ExtCore_Util.DisplayWarning(context, "Operation cancelled before completion -- attribute " + sqltableAttributeSource.descstrName.QuotedText + " has been partially merged with attribute " + sqltableAttributeDest.descstrName.QuotedText + ".  You'll probably want to either restart the merge or perform a rollback operation.");
      else
        ExtCore_Util.DisplayResult(context, "Operation completed -- attribute " + sqltableAttributeSource.descstrName.QuotedText + " has been merged with attribute " + sqltableAttributeDest.descstrName.QuotedText + ".");

      return DialogResult.OK;
    }

    /*********************************************************************************/
    // Generated code

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      SupportsResizing = true;

      // Throws when both nodes carry the same identity, so an attribute is never merged into
      // itself.
      int TargetTreeIdentity = (int)(TreegridnodeSource.Tag);
      int AssignableTreeIdentity = (int)(TreegridnodeDest.Tag);

      if (TargetTreeIdentity == AssignableTreeIdentity)
        throw new ExtCore.ExtCore_Exception();

      // Use count is read only for the source, because it drives both the RTF text and the
      // progress range.
      sqltableAttributeSource = Treegridunitattribute.sqltableAttribute.CreateNewInstance(Treegridunitattribute.sqltableAttribute.sqldatabase);
      sqltableAttributeSource.SelectColumn(sqltableAttributeSource.descintegerIdentity);
      sqltableAttributeSource.SelectColumn(sqltableAttributeSource.descstrName);
      sqltableAttributeSource.SelectColumn(sqltableAttributeSource.descboolIsFolder);
      sqltableAttributeSource.SelectColumn(sqltableAttributeSource.descintegerUseCount);
      sqltableAttributeSource.SqlRead(null, TargetTreeIdentity);

      // Folders cannot be merged; a folder on either side throws before any controls are built.
      if (sqltableAttributeSource.descboolIsFolder.Data == true)
        throw new ExtCore.ExtCore_Exception();

      sqltableAttributeDest = Treegridunitattribute.sqltableAttribute.CreateNewInstance(Treegridunitattribute.sqltableAttribute.sqldatabase);
      sqltableAttributeDest.SelectColumn(sqltableAttributeDest.descintegerIdentity);
      sqltableAttributeDest.SelectColumn(sqltableAttributeDest.descstrName);
      sqltableAttributeDest.SelectColumn(sqltableAttributeDest.descboolIsFolder);
      sqltableAttributeDest.SqlRead(null, AssignableTreeIdentity);

      if (sqltableAttributeDest.descboolIsFolder.Data == true)
        throw new ExtCore.ExtCore_Exception();

      Text = "Merge Attribute";

      layout.OpenSection(); // -> Section

      // Lines.

      layout.OpenColumn(); // -> Column

      // Read-only and anchored on all sides so the explanation grows with the resizable dialog.
      ctlHeading = layout.CreateRichTextBox(380, 200, true);

      ctlHeading.AnchorAllSides();
      ctlHeading.ReadOnly = true;

      layout.NewHalfLine(); // -> Column

      ctlVerify = layout.CreateCheckBox("I understand the effect of this merge operation.", 300);

      // Bottom-left anchoring keeps the checkbox under the text box when the dialog is resized.
      ctlVerify.AnchorBottomLeft();

      layout.CloseColumn(); // -> Colum

      layout.CloseSection(); // -> Section

      // Settings.

      IncludeProgressBar = true;

      // Builds RTF: \par \par separates paragraphs, and \b ... \b0 bolds the use count formatted
      // by ExtCore_Int32.GetFormatted.
      string strText;
      strText = "{\\rtf1\\ansi ";
      strText += "The attribute " + sqltableAttributeSource.descstrName.QuotedTextBold + " will be merged with the attribute " + sqltableAttributeDest.descstrName.QuotedTextBold + ".  ";
      strText += "\\par \\par ";
      strText += "This operation will be performed by first reassigning the \\b " + ExtCore_Int32.GetFormatted(context, sqltableAttributeSource.descintegerUseCount.Data) + "\\b0 ";
      strText += " attribute assignment records currently associated with the attribute " + sqltableAttributeSource.descstrName.QuotedTextBold + " to the attribute " + sqltableAttributeDest.descstrName.QuotedTextBold + ".  ";
      strText += "After the reassignment operation is complete, the " + sqltableAttributeSource.descstrName.QuotedTextBold + " attribute will then be deleted.";
      strText += "\\par \\par ";
      strText += "Note that where an assignment record already exists for a particular " + Treegridunitattribute.OwnerTitle.ToLower() + " for the " + sqltableAttributeDest.descstrName.QuotedTextBold + " attribute, ";
      strText += "the date and value settings within that record will take precedence over the date and value settings in the record for the " + sqltableAttributeSource.descstrName.QuotedTextBold + " attribute.  ";
      strText += "Thus, the potential exists for data loss.";
      strText += "\\par \\par ";
      strText += "Please acknowledge your understanding of the above and then press OK to proceed.";
      ctlHeading.Rtf = strText;
    }

    /// <summary>
    /// All three inputs must be set before use, or an ExtCore_Exception is thrown.
    /// </summary>
    public override void VerifyParameters()
    {
      if (Treegridunitattribute == null)
        throw new ExtCore.ExtCore_Exception();

      if (TreegridnodeSource == null)
        throw new ExtCore.ExtCore_Exception();

      if (TreegridnodeDest == null)
        throw new ExtCore.ExtCore_Exception();
    }

    /*********************************************************************************/
  }
}
