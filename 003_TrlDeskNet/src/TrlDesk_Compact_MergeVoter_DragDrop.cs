using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// The dialog the voter list shows when one row is dragged onto another. PrepareMerge reads
    /// both contacts and shows them; OK merges the dragged (source) contact into the one it was
    /// dropped on (destination) through TrlCore_VoterMerge, which deletes the source afterwards.
    /// MergeCompleted tells the caller the merge went through; VoterMerge.sqlvoterDest then holds
    /// the merged destination.
    /// </summary>
    public class TrlDesk_Compact_MergeVoter_DragDrop : TrlDesk_Panel_Process
    {
        ExtDesk_RichTextBox ctlDescription;

        public TrlCore_VoterMerge VoterMerge;
        public bool IncludeRecordCountDescriptors { get; set; } = false;
        public bool MergeCompleted { get; set; } = false;

        private int DestVoterId;
        private int SourceVoterId;
        private string strDescriptionDest = "";
        private string strDescriptionSource = "";

        public TrlDesk_Compact_MergeVoter_DragDrop(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 83310;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Reads both contacts. Returns false (after telling the user) when the two are the same
        /// record or either one is not found, so no dialog is shown.
        /// </summary>
        public bool PrepareMerge(int intDestId, int intSourceId)
        {
            if (intDestId == intSourceId)
            {
                ExtDesk_Util.DisplayError("A " + context.global.VoterTitle.ToLower() + " cannot be merged into itself.");
                return false;
            }

            TrlCore_SqlTable_Voter sqlvoterRead = new TrlCore_SqlTable_Voter(context);
            sqlvoterRead.SelectColumn(sqlvoterRead.ContactId);
            sqlvoterRead.SelectColumn(sqlvoterRead.LastName);
            sqlvoterRead.SelectColumn(sqlvoterRead.FirstName);
            sqlvoterRead.SelectColumn(sqlvoterRead.MiddleName);
            if (sqlvoterRead.SqlReadConditional(null, intDestId) != 0)
            {
                ExtDesk_Util.DisplayError(context.global.VoterTitle + " " + intDestId.ToString() + " not found.");
                return false;
            }
            strDescriptionDest = sqlvoterRead.GetDescription();
            if (sqlvoterRead.SqlReadConditional(null, intSourceId) != 0)
            {
                ExtDesk_Util.DisplayError(context.global.VoterTitle + " " + intSourceId.ToString() + " not found.");
                return false;
            }
            strDescriptionSource = sqlvoterRead.GetDescription();

            DestVoterId = intDestId;
            SourceVoterId = intSourceId;
            VoterMerge = new TrlCore_VoterMerge(context);
            VoterMerge.IncludeRecordCountDescriptors = IncludeRecordCountDescriptors;
            return true;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            string strError;
            ExtCore_SqlConn sqlconn = context.global.sqldatabasePrimary.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, "Merge " + context.global.VoterTitlePlural.ToLower());
            try
            {
                MergeCompleted = VoterMerge.Merge_ById(sqlconn, DestVoterId, SourceVoterId, out strError);
            }
            finally
            {
                sqlconn.Close();
            }
            if (!MergeCompleted)
            {
                ExtDesk_Util.DisplayError(strError);
                return DialogResult.Abort;
            }
            ExtCore_Util.DisplayResult(context, this, strDescriptionSource + " merged into " + strDescriptionDest + ".");
            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Merge " + context.global.VoterTitlePlural;

            layout.OpenColumn();
            layout.x += 5;
            layout.y += 5;
            ctlDescription = layout.CreateRichTextBox(400, 90, true);
            ctlDescription.Text = context.global.VoterTitle + " " + SourceVoterId.ToString() + " (" + strDescriptionSource + ") will be merged into "
                + context.global.VoterTitle.ToLower() + " " + DestVoterId.ToString() + " (" + strDescriptionDest + ").  "
                + "Its information is transferred to the second record, and the first record is deleted afterwards.";
            ctlDescription.ReadOnly = true;
            layout.CloseColumn();
        }
    }
}
