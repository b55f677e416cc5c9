/*
 * Lists relation types with their reciprocal relation side by side and totals the use count,
 * sorting by description and then key. The relation table is joined through its nested
 * sqlrelation, which supplies the reciprocal columns, and a custom search object shares the same
 * table instance. New relations come from a modal card. On OK the list adds a row for the new
 * relation, and first adds a mirrored row for its reciprocal when the two keys differ. A File-menu
 * entry repairs reciprocal keys on voter relation records, one audited transaction per corrected
 * row.
 */
using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;
using System;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Relation : TrlDesk_Panel_List
    {
        /// <summary>
        /// Outer table holds the relation; its nested sqlrelation holds the reciprocal shown in the
        /// right-hand columns.
        /// </summary>
        private TrlCore_SqlTable_Relation sqlrelation { get; set; }
        private TrlDesk_Search_Relation Searchrelation { get; set; }

        public TrlDesk_List_Relation
        (
            TrlCore_Context context
        )
            : base(context)
        {
            // Constructor for MDI.
            // ---------------------------------------
            // Nodal:
            //	List of relations defined as of the current system date.

            EnableMenuFileInternal = true;
            LoadDataGridAtStartup = true;
            ShowNewButton = true;
            AllowExport = context.global.AllowExport;
            ShowSummary_All = true;

            // SQL.
            sqlrelation = new TrlCore_SqlTable_Relation(context);
            sqlrelation.JoinOuter_Relation();

            this.sqltable = sqlrelation;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "Relation List";
            this.LaunchProgressMessage = "Preparing relation list...";

            // Custom search object (s).
            Searchrelation = new TrlDesk_Search_Relation(context);
            // The search object gets this same table instance before it is attached as the table's
            // search.
            Searchrelation.sqlrelation = this.sqlrelation;
            this.sqltable.search = Searchrelation;
        }

        public override void ActionOpenNew()
        {
            TrlDesk_Card_Relation cardrelation = new TrlDesk_Card_Relation(context, this);
            cardrelation.RecordID = 0;
            cardrelation.Prepare();
            // The card is prepared before launch; finally frees it on every path, including the
            // early return when the result is not OK.
            DialogResult Dr1 = cardrelation.LaunchAsModalDialog();
            try
            {
                if (Dr1 != DialogResult.OK)
                    return;                                            // --->

                // When the reciprocal is a different relation, a row for it is added first with
                // the outer and nested sides swapped. Example: a new key 12 with reciprocal 13
                // adds a row 13/12 and then 12/13, while a relation that is its own reciprocal
                // (12/12) adds only the second row.
                if (cardrelation.sqlrelation.RelationKey.Data != cardrelation.sqlrelation.sqlrelation.RelationKey.Data)
                {
                    // The table is reinitialised before each row so no values carry over; UseCount
                    // starts at 0 for a relation just created.
                    sqlrelation.SqlInitialize();
                    sqlrelation.Include.Data = true;
                    sqlrelation.CopySelected(cardrelation.sqlrelation.sqlrelation);
                    sqlrelation.sqlrelation.CopySelected(cardrelation.sqlrelation);
                    sqlrelation.UseCount.Data = 0;
                    sqlrelation.CreateDataRow();
                }

                sqlrelation.SqlInitialize();
                sqlrelation.Include.Data = true;
                sqlrelation.CopySelected(cardrelation.sqlrelation);
                sqlrelation.sqlrelation.CopySelected(cardrelation.sqlrelation.sqlrelation);
                sqlrelation.UseCount.Data = 0;
                sqlrelation.CreateDataRow();

                // The grid moves to the current table row, the one created last for the new
                // relation, then refreshes the total and the count caption.
                DataGridUnit.PositionRowByCurrentSqlTableRow();
                DataGridUnit.PrepareSummaryGrid_Refresh();
                DataGridUnit.SetCaptionWithCount("Relations");
            }
            finally
            {
                cardrelation.FreeResources();
            }
        }

        public override void CreateAdditionalControlButtons()
        {
            // Developers see the New button labelled as an internal action.
            if (context.global.Developer)
                Button_New.Text = "[Int] New";
        }

        public static void Launch
        (
            object sender,
            EventArgs eventargs
        )
        {
            TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();
            ExtDesk_Panel_List panel = new TrlDesk_List_Relation(context);
            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm();
        }

        public void OnClick_FixReciprocalKeys(object sender, System.EventArgs evArgs)
        {
            // For each voter relation, reads the row going the other way: object and subject
            // voters swapped, with the relation's reciprocal key. If the stored reciprocal key
            // already points at that row it is skipped, otherwise it is rewritten. Example: row
            // 500 links voter A to voter B as relation 12, whose reciprocal is 13; the row linking
            // B to A as 13 has key 501, so row 500's reciprocal key becomes 501.
            int IntCountUpdated = 0;
            string StrMessage,
                StrCommand;
            ExtCore_SqlConn sqlconnUpdate = null;

            TrlCore_SqlTable_VoterRelation VoterRelation_Temp1 = new TrlCore_SqlTable_VoterRelation(context, true);
            TrlCore_SqlTable_VoterRelation VoterRelation_Temp2 = new TrlCore_SqlTable_VoterRelation(context, true);
            TrlCore_SqlTable_Relation Relation_Temp1 = new TrlCore_SqlTable_Relation(context, true);

            StrMessage = "This function will correct reciprocal keys for all " + context.global.VoterTitle.ToLower() + " relation records in the current list.";
            StrMessage = StrMessage + "  It was built to correct an import problem where " + context.global.VoterTitle + " relation records were created correctly in every respect except the reciprocal keys.";
            StrMessage += "  Do you wish to proceed?";
            DialogResult Dr1 = ExtDesk_MessageBox.VerifyIntent(this, StrMessage);
            // Only Cancel stops here; any other result goes ahead.
            if (Dr1 == DialogResult.Cancel)
                return;                                                   // ---->

            // SqlLoad(null) loads the voter relation rows that the loop below walks in order.
            VoterRelation_Temp1.SqlLoad(null);
            ProgressOpen(VoterRelation_Temp1.dtable.Rows.Count);
            try
            {
                for (int i = 0; i < VoterRelation_Temp1.dtable.Rows.Count; i++)
                {
                    VoterRelation_Temp1.GetData(i);

                    ProgressStep();
                    // Cancel ends the loop; rows already committed keep their change and are
                    // counted in the closing message.
                    if (ProgressCancel)
                        break;                                             // ---->

                    // Reads the relation type to learn its reciprocal relation key.
                    Relation_Temp1.SqlRead(null, VoterRelation_Temp1.RelationKey.Data);

                    VoterRelation_Temp2.Read(null, VoterRelation_Temp1.ObjectVoterKey.Data, VoterRelation_Temp1.SubjectVoterKey.Data, Relation_Temp1.ReciprocalRelationKey.Data);
                    if (VoterRelation_Temp1.ReciprocalVoterRelationKey.Data == VoterRelation_Temp2.VoterRelationKey.Data)
                        continue;                                         // ---->

                    StrCommand = "Correcting reciprocal " + context.global.VoterTitle.ToLower() + " relation key";

                    // Each correction opens and commits its own audit transaction, with the row's
                    // key as the audited record and the text above as its description.
                    VoterRelation_Temp1.BeginAuditTran(ref sqlconnUpdate, 43206, VoterRelation_Temp1.VoterRelationKey.Data, StrCommand);

                    VoterRelation_Temp1.ReciprocalVoterRelationKey.Data = VoterRelation_Temp2.VoterRelationKey.Data;
                    // The key is cast to long for SqlUpdate; the new reciprocal key is set just
                    // before.
                    VoterRelation_Temp1.SqlUpdate(sqlconnUpdate, (long)VoterRelation_Temp1.VoterRelationKey.Data);

                    VoterRelation_Temp1.CommitAuditTran(ref sqlconnUpdate);

                    IntCountUpdated += 1;
                }
            }
            finally
            {
                ProgressClose();
            }

            // Reports how many rows were corrected, including a partial count after a cancel.
            MessageBox.Show(IntCountUpdated.ToString() + " " + context.global.VoterTitle + " relations updated.");
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Relations");
        }

        // Event.
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        // Event.
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // The internal File submenu can be null; the entry is added only when it exists.
            if (menufileinternalsi != null)
                menufileinternalsi.Add("Fix " + context.global.VoterTitle.ToLower() + " relation reciprocal keys", OnClick_FixReciprocalKeys);
        }

        public override void SetDataView()
        {
            // The sort uses grid column names: description first, then key as a tie-breaker.
            sqlrelation.dataview.Sort = sqlrelation.Description.SqlGridColName + "," + sqlrelation.RelationKey.SqlGridColName;
        }

        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqlrelation.RelationKey, "ID", 50);
            CreateTextBoxColumn(sqlrelation.Sex, "Gender", 50);
            CreateTextBoxColumn(sqlrelation.Description, "Relation", 200);

            // Use count has no decimals; the total is activated right after the column is created.
            CreateTextBoxColumn_Format0(sqlrelation.UseCount, "Use Count", 60);
            ActivateSummary_Total();

            // Opposite information.
            CreateTextBoxColumn(sqlrelation.sqlrelation.RelationKey, "ID", 50);
            CreateTextBoxColumn(sqlrelation.sqlrelation.Sex, "Gender", 50);
            CreateTextBoxColumn(sqlrelation.sqlrelation.Description, "Reciprocal", 200);
        }

        public override void SetSqlSelect()
        {
            SelectClear();

            SelectColumn(sqlrelation.Include);

            SelectColumn(sqlrelation.RelationKey);
            SelectColumn(sqlrelation.Sex);
            SelectColumn(sqlrelation.Description);
            SelectColumn(sqlrelation.UseCount);

            // Opposite information.
            SelectColumn(sqlrelation.sqlrelation.RelationKey);
            SelectColumn(sqlrelation.sqlrelation.Sex);
            SelectColumn(sqlrelation.sqlrelation.Description);
        }
    }
}
