using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlDeskNet;


namespace TrlDeskNet
{
    public class TrlDesk_Card_ImportJob : TrlDesk_Panel_Card
    {
        private ExtDeskNet.ExtDesk_RichTextBox ctlHeader { get; set; }
        public TrlDesk_DataGridUnit_ImportJobColumn gridImportJobColumn { get; set; }
        public TrlDesk_DataGridUnit_ImportLine gridLines { get; set; }
        public TrlDesk_DataGridUnit_ImportMessage gridImportMessage { get; set; }
        public TrlDesk_DataGridUnit_ImportRun gridImportRun { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportLine sqlimportlineHeader { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportLine sqlimportline { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportMessage sqlimportmessage { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportRun sqlimportrun { get; set; }
        public TrlCore.TrlCore_SqlTable_ImportJob sqlimportjobCaller { get; set; }
        public ExtDeskNet.ExtDesk_TabPage pageImportRuns { get; set; }
        public ExtDeskNet.ExtDesk_TabPage pageMapping { get; set; }
        public ExtDeskNet.ExtDesk_TabPage pageOptions { get; set; }
        public ExtDeskNet.ExtDesk_TabPage pageLines { get; set; }
        public ExtDeskNet.ExtDesk_TabPage pageMessages { get; set; }
        public ExtDeskNet.ExtDesk_Button ctlAddSource { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_DefaultDisplay { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_Home { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_Mailing { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_MainHome { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_MainWork { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_OtherHome { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_OtherWork { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_Registration { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr1_Work { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_DefaultDisplay { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_Former { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_Home { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_Mailing { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_MainHome { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_MainWork { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_OtherHome { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_OtherWork { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_Registration { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlFlagAddr2_Work { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlMerge { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlBulkLoad { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlONLYupdate { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlPauseForReview { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlUseColumnNameInLogArray { get; set; }
        public ExtDeskNet.ExtDesk_CheckBox ctlDistinctValuesOnly { get; set; }
        public ExtDeskNet.ExtDesk_ComboBox ctlImportType { get; set; }
        public ExtDeskNet.ExtDesk_ComboBox ctlAddressTypeAddr1 { get; set; }
        public ExtDeskNet.ExtDesk_ComboBox ctlAddressTypeAddr2 { get; set; }
        public ExtDeskNet.ExtDesk_ComboBox ctlPrecision { get; set; }
        public ExtDeskNet.ExtDesk_ComboBox ctlSourceAttribute { get; set; }
        public GroupBox groupboxAddr1 { get; set; }
        public GroupBox groupboxAddr2 { get; set; }
        public ExtDeskNet.ExtDesk_IntegerBox ctlReviewThreshold { get; set; }
        public ExtDeskNet.ExtDesk_RichTextBox ctlMergeNote { get; set; }
        public ExtDeskNet.ExtDesk_Button ctlSubmit { get; set; }
        public ExtDeskNet.ExtDesk_ToolStripButton toolstripbuttonCancel { get; set; }
        public ExtDeskNet.ExtDesk_ToolStripButton toolstripbuttonPause { get; set; }
        public ExtDeskNet.ExtDesk_ToolStripButton toolstripbuttonResume { get; set; }
        public ExtDeskNet.ExtDesk_ToolStripButton toolstripbuttonSubmit { get; set; }
        public int InitialMaxInputLines { get; set; } = 250;

        public string strDummyRef1 = "ImportMessageProject";
        public string strDummyRef2 = "ImportMessageProject";
        public string strRefPageMessages = "ImportMessageProject";

        public TrlDesk_Card_ImportJob
        (
            TrlCore.TrlCore_Context context,
            object objCreator
        )
        : base(context, objCreator)
        {
            WindowId = 54163;
            WindowPreferenceVersion = 2;
            IncludeTabControl = true;
            ShowDeleteButton = true;
            Set_FileMenu();
            sqlimportjob = new TrlCore.TrlCore_SqlTable_ImportJob(context);
            // ------------ Select columns --------------
            sqlimportjob.SelectColumn(sqlimportjob.ImportJobId);
            sqlimportjob.SelectColumn(sqlimportjob.LatestImportRunId);
            sqlimportjob.SelectColumn(sqlimportjob.FileName);
            sqlimportjob.SelectColumn(sqlimportjob.ImportTypeId);
            sqlimportjob.SelectColumn(sqlimportjob.SourceAttributeId);
            sqlimportjob.SelectColumn(sqlimportjob.ImportJobStatusId);
            sqlimportjob.SelectColumn(sqlimportjob.JobQueueTypeId);
            sqlimportjob.SelectColumn(sqlimportjob.LinesUploaded);
            sqlimportjob.SelectColumn(sqlimportjob.LinesImported);
            sqlimportjob.SelectColumn(sqlimportjob.LinesWithErrors);
            sqlimportjob.SelectColumn(sqlimportjob.NumberRuns);
            sqlimportjob.SelectColumn(sqlimportjob.SubmittedByUserId);
            sqlimportjob.SelectColumn(sqlimportjob.SubmittedByDeveloperUserId);
            sqlimportjob.SelectColumn(sqlimportjob.SubmittedByDeveloper);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_AddressType);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_DefaultDisplay);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_Mailing);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_MainHome);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_MainWork);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_OtherHome);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_OtherWork);
            sqlimportjob.SelectColumn(sqlimportjob.Addr1_Registration);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_AddressType);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_DefaultDisplay);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_Former);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_Mailing);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_MainHome);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_MainWork);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_OtherHome);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_OtherWork);
            sqlimportjob.SelectColumn(sqlimportjob.Addr2_Registration);
            sqlimportjob.SelectColumn(sqlimportjob.BulkLoadMode);
            sqlimportjob.SelectColumn(sqlimportjob.DistinctValuesOnly);
            sqlimportjob.SelectColumn(sqlimportjob.MergeDuringImport);
            sqlimportjob.SelectColumn(sqlimportjob.MergePrecisionLevel);
            sqlimportjob.SelectColumn(sqlimportjob.NotifyWhenJobStarts);
            sqlimportjob.SelectColumn(sqlimportjob.NotifyWhenJobCompletes);
            sqlimportjob.SelectColumn(sqlimportjob.ReviewThreshold);
            sqlimportjob.SelectColumn(sqlimportjob.TwoPartySpecial_OnlyUpdate);
            sqlimportjob.SelectColumn(sqlimportjob.UseColumnNameInLogArray);
            sqltable = sqlimportjob;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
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
            var sqlimportjobT = new TrlCore.TrlCore_SqlTable_ImportJob(context);
            sqlimportjobT.SelectColumn(sqlimportjobT.LatestImportRunId);
            sqlimportjobT.SelectColumn(sqlimportjobT.LinesImported);
            sqlimportjobT.SqlRead(null, sqlimportjob.ImportJobId.Data);

            TrlCore.TrlCore_SqlTable_ImportRun sqlimportrun = null;
            string strMessage;
            bool rcVerify = true;

            if (sqlimportjobT.LatestImportRunId.Data != 0)
            {
                sqlimportrun = new TrlCore.TrlCore_SqlTable_ImportRun(context);
                sqlimportrun.SelectColumn(sqlimportrun.ImportRunStatusId);
                sqlimportrun.SqlRead(null, sqlimportjobT.LatestImportRunId.Data);

                switch ((TrlCore.ImportRunStatus)sqlimportrun.ImportRunStatusId.Data)
                {
                    case TrlCore.ImportRunStatus.Cancelled:
                    case TrlCore.ImportRunStatus.Processing:
                    case TrlCore.ImportRunStatus.Submitted:
                    case TrlCore.ImportRunStatus.Paused:
                    case TrlCore.ImportRunStatus.Submitting:
                        if (context.global.Developer)
                            strMessage = "Unable to perform operation -- the latest job submission "
                                + "must run to a completed or a cancelled state "
                                + "before job deletion can occur.";
                        else
                            strMessage = "Unable to perform operation -- the latest job submission "
                                + "must run to a completed or a cancelled state "
                                + "before job deletion can be attempted.";
                        ExtCore.ExtCore_MessageBox.DisplayError(context, this, strMessage);
                        return;

                    case TrlCore.ImportRunStatus.Rejected:
                    case TrlCore.ImportRunStatus.Completed:
                        if (context.global.Developer)
                        {
                            if (sqlimportjobT.LinesImported.Data != 0)
                            {
                                strMessage =
                                    "Deletion of an import job is normally not allowed after records have been imported.  "
                                    + "This restriction is enforced with clients so that the import mapping for the job "
                                    + "can be reviewed if necessary by SybeTro support staff.  "
                                    + "Please be aware that the deletion of the job is not necessary "
                                    + "if you simply want to process the  job with an adjusted column mapping.  "
                                    + "Rather, simply adjust the mapping and resubmit the job.  "
                                    + "As a member of the SybeTro staff, you are allowed to delete this "
                                    + "job but provided with this warning.  Do you wish to proceed with the job deletion?";
                                ExtCore.ExtCore_DialogResult dlg = ExtCore.ExtCore_MessageBox.VerifyIntent_Question_YesNo_DefaultNo(context, this, strMessage);
                                if (dlg != ExtCore.ExtCore_DialogResult.Yes)
                                    return;
                                rcVerify = false;
                            }
                        }
                        else
                        {
                            if (sqlimportjobT.LinesImported.Data != 0)
                            {
                                strMessage = "Unable to perform operation -- deletion of an import job is not allowed after "
                                    + "records have been imported.  "
                                    + "This restriction is enforced so that the import mapping for the job "
                                    + "can if necessary be reviewed by SybeTro support staff.  "
                                    + "Please be aware that the deletion of the job is not necessary "
                                    + "if you simply want to process the  job with an adjusted column mapping.  "
                                    + "Rather, simply adjust the mapping and resubmit the job.";
                                ExtCore.ExtCore_MessageBox.DisplayError(context, this, strMessage);
                                return;
                            }
                        }
                        break;

                    default:
                        throw new ExtCore.ExtCore_Exception(string.Format("Support missing for import status {0}", sqlimportrun.ImportRunStatusId.Data), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(ActionDelete), 236);
                }
            }

            if (rcVerify)
            {
                var result = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this,
                    "Import job \"" + sqlimportjob.GetDescription() + "\" will be deleted.  Do you wish to proceed?");
                if (result != DialogResult.OK)
                    return;
            }

            StandardDelete_Process();
        }

        public ExtCore.SqlResult CreateImportRunRecord()
        {
            ExtCore.SqlResult rc = ProcessTransaction(CreateImportRunRecordTransaction);
            if (rc != ExtCore.SqlResult.OK)
                return rc;
            gridImportRun.PrepareSummaryGrid_Size();
            return ExtCore.SqlResult.OK;
        }

        public ExtCore.SqlResult CreateImportRunRecordTransaction(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqlimportrun.SqlInitialize();
            sqlimportrun.BeginAuditTran(sqlconn, sqlimportrun.TableId, 0, "Create import job run");
            sqlimportrun.ImportJobId.Data = sqlimportjob.ImportJobId.Data;
            sqlimportrun.ImportRunNumber.Data = sqlimportjob.NumberRuns.Data + 1;
            sqlimportrun.ImportRunStatusId.Data = (int)TrlCore.ImportRunStatus.Submitting;
            sqlimportrun.sqlimportrunstatus.ImportRunStatus.Text = "Submitting";
            sqlimportrun.LinesInRun.Data = sqlimportjob.GetLineCountForRun();
            sqlimportrun.NumberColumns.Data = sqlimportjobcolumn.dtable.Rows.Count;
            sqlimportrun.Addr1_DefaultDisplay.Data = sqlimportjob.Addr1_DefaultDisplay.Data;
            sqlimportrun.Addr1_Mailing.Data = sqlimportjob.Addr1_Mailing.Data;
            sqlimportrun.Addr1_MainHome.Data = sqlimportjob.Addr1_MainHome.Data;
            sqlimportrun.Addr1_MainWork.Data = sqlimportjob.Addr1_MainWork.Data;
            sqlimportrun.Addr1_OtherHome.Data = sqlimportjob.Addr1_OtherHome.Data;
            sqlimportrun.Addr1_OtherWork.Data = sqlimportjob.Addr1_OtherWork.Data;
            sqlimportrun.Addr1_Registration.Data = sqlimportjob.Addr1_Registration.Data;
            sqlimportrun.Addr2_DefaultDisplay.Data = sqlimportjob.Addr2_DefaultDisplay.Data;
            sqlimportrun.Addr2_Mailing.Data = sqlimportjob.Addr2_Mailing.Data;
            sqlimportrun.Addr2_MainHome.Data = sqlimportjob.Addr2_MainHome.Data;
            sqlimportrun.Addr2_MainWork.Data = sqlimportjob.Addr2_MainWork.Data;
            sqlimportrun.Addr2_OtherHome.Data = sqlimportjob.Addr2_OtherHome.Data;
            sqlimportrun.Addr2_OtherWork.Data = sqlimportjob.Addr2_OtherWork.Data;
            sqlimportrun.Addr2_Registration.Data = sqlimportjob.Addr2_Registration.Data;
            sqlimportrun.BulkLoadMode.Data = sqlimportjob.BulkLoadMode.Data;
            sqlimportrun.DistinctValuesOnly.Data = sqlimportjob.DistinctValuesOnly.Data;
            sqlimportrun.MergeDuringImport.Data = sqlimportjob.MergeDuringImport.Data;
            sqlimportrun.UseColumnNameInLogArray.Data = sqlimportjob.UseColumnNameInLogArray.Data;

            sqlimportrun.Addr1_AddressType.Data = sqlimportjob.Addr1_AddressType.Data;
            sqlimportrun.Addr2_AddressType.Data = sqlimportjob.Addr2_AddressType.Data;
            sqlimportrun.ImportTypeId.Data = sqlimportjob.ImportTypeId.Data;
            sqlimportrun.MergePrecisionLevel.Data = sqlimportjob.MergePrecisionLevel.Data;

            sqlimportrun.SourceAttributeId.AssignNullIfZero(sqlimportjob.SourceAttributeId.Data);

            sqlimportrun.SubmittedByUserId.Data = sqlimportjob.SubmittedByUserId.Data;
            sqlimportrun.TwoPartySpecial_OnlyUpdate.Data = sqlimportjob.TwoPartySpecial_OnlyUpdate.Data;

            sqlimportrun.SqlInsert(sqlconn);
            sqlimportrun.CreateDataRow();

            // -- make map copy

            string strDefinition = sqlimportjobcolumn.GetLabelMapDefinition();

            var sqlimportmap = new TrlCore.TrlCore_SqlTable_ImportMap(context);
            sqlimportmap.SelectAll();
            sqlimportmap.AltWhere(sqlimportmap.ImportTypeId, ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportrun.ImportTypeId.Data);
            sqlimportmap.AltWhereAnd(sqlimportmap.MapDefinition, ExtCore.ExtCore_Const._cSQLEqualTo, strDefinition);
            int intRowsRead = sqlimportmap.SqlReadConditional(sqlconn);

            if (intRowsRead == 0)
            {
                sqlimportmap.ImportJobId.AssignIfDifferent(sqlimportjob.ImportJobId.Data);
                sqlimportmap.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
                sqlimportmap.SqlUpdate(sqlconn, sqlimportmap.ImportMapId.Data);

                var sqljobcolumninner = new TrlCore.TrlCore_SqlTable_ImportJobColumn(context, true);
                sqljobcolumninner.AltWhere(sqljobcolumninner.ImportMapId,
                    ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportmap.ImportMapId.Data);
                sqljobcolumninner.SetOrder(sqljobcolumninner.ImportJobColumnId);
                sqljobcolumninner.SqlLoad(sqlconn);

                if (sqljobcolumninner.dtable.Rows.Count != sqlimportjobcolumn.dtable.Rows.Count)
                    throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(CreateImportRunRecordTransaction), 326);

                for (int i = 0; i < sqlimportjobcolumn.dtable.Rows.Count; ++i)
                {
                    sqlimportjobcolumn.GetData(i);
                    sqljobcolumninner.GetData(i);
                    if (sqlimportjobcolumn.ColumnNumber.Data != i + 1)
                        throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(CreateImportRunRecordTransaction), 333);
                    if (sqljobcolumninner.ColumnNumber.Data != sqlimportjobcolumn.ColumnNumber.Data)
                        throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(CreateImportRunRecordTransaction), 335);
                    bool rcChanged = false;
                    sqljobcolumninner.ImportColumnId.AssignIfDifferent(sqlimportjobcolumn.ImportColumnId, ref rcChanged);
                    sqljobcolumninner.ImportDateFormatId.AssignIfDifferent(sqlimportjobcolumn.ImportDateFormatId, ref rcChanged);
                    if (rcChanged)
                        sqljobcolumninner.SqlUpdate(sqlconn, sqljobcolumninner.ImportJobColumnId.Data);
                }
            }
            else
            {
                // need to manufacture map record AND columns

                sqlimportmap.ImportJobId.Data = sqlimportjob.ImportJobId.Data;
                sqlimportmap.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
                sqlimportmap.ImportTypeId.Data = sqlimportjob.ImportTypeId.Data;
                sqlimportmap.MapDefinition.Text = strDefinition;
                sqlimportmap.SqlInsert(sqlconn);

                var sqljobcolumninner = new TrlCore.TrlCore_SqlTable_ImportJobColumn(context, true);

                for (int i = 0; i < sqlimportjobcolumn.dtable.Rows.Count; ++i)
                {
                    sqlimportjobcolumn.GetData(i);
                    sqljobcolumninner.SqlInitialize();
                    sqljobcolumninner.ImportMapId.Data = sqlimportmap.ImportMapId.Data;
                    sqljobcolumninner.ColumnNumber.Data = sqlimportjobcolumn.ColumnNumber.Data;
                    sqljobcolumninner.ImportColumnId.Data = sqlimportjobcolumn.ImportColumnId.Data;
                    sqljobcolumninner.ImportDateFormatId.AssignNullIfZero(sqlimportjobcolumn.ImportDateFormatId.Data);
                    sqljobcolumninner.Label.Text = sqlimportjobcolumn.Label.Text;
                    sqljobcolumninner.CompressedLabel.Text = sqlimportjobcolumn.CompressedLabel.Text;
                    sqljobcolumninner.SqlInsert(sqlconn);
                }
            }

            sqlimportjob.ImportJobStatusId.Data = (int)TrlCore.ImportJobStatus.Translating;
            sqlimportjob.LatestImportRunId.Data = sqlimportrun.ImportRunId.Data;
            sqlimportjob.SqlUpdate(sqlconn, sqlimportjob.ImportJobId.Data);

            // - insert import job columns (always)

            var sqlimportjobcolumnother = new TrlCore.TrlCore_SqlTable_ImportJobColumn(context, true);
            for (int i = 0; i < sqlimportjobcolumn.dtable.Rows.Count; ++i)
            {
                sqlimportjobcolumn.GetData(i);
                sqlimportjobcolumnother.SqlInitialize();
                sqlimportjobcolumnother.ImportJobId.Data = sqlimportjobcolumn.ImportJobId.Data;
                sqlimportjobcolumnother.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
                sqlimportjobcolumnother.ColumnNumber.Data = sqlimportjobcolumn.ColumnNumber.Data;
                sqlimportjobcolumnother.ImportColumnId.Data = sqlimportjobcolumn.ImportColumnId.Data;
                sqlimportjobcolumnother.ImportDateFormatId.AssignNullIfZero(sqlimportjobcolumn.ImportDateFormatId.Data);
                sqlimportjobcolumnother.Label.Text = sqlimportjobcolumn.Label.Text;
                sqlimportjobcolumnother.CompressedLabel.Text = sqlimportjobcolumn.CompressedLabel.Text;
                sqlimportjobcolumnother.SqlInsert(sqlconn);
            }

            // -- end of transaction

            sqlimportrun.CommitAuditTran(sqlconn);

            return ExtCore.SqlResult.OK;
        }

        public void CreatePage_Mapping()
        {
            pageMapping = CreateTabPage("Mapping");
            ExtDeskNet.ExtDesk_Layout layout = pageMapping.OpenLayout();

            ExtDeskNet.ExtDesk_GroupBox group = layout.OpenGroup("Header Line");

            ctlHeader = layout.CreateRichTextBox(
                710,
                100,
                sqlimportlineHeader.LineText);
            layout.CloseGroup();
            layout.NewLine();
            layout.PlaceControl(gridImportJobColumn, 720, pageMapping.Height - layout.y - 40);
            layout.NewLine();
            pageMapping.CloseLayout();

            gridImportJobColumn.AnchorAllButRight();

            ctlHeader.ReadOnly = true;
            ctlHeader.Enabled = false;
            ctlHeader.BackColor = ctlHeader.ReadOnlyBackColor;

            pageMapping.RegisterIsDataPresent(IsDataPresent_Header);
        }

        public void CreatePage_Lines()
        {
            pageLines = CreateTabPage("Input Lines");
            gridLines.Size = pageLines.Size;
            gridLines.AnchorAllSides();

            gridLines.sqlimportline = sqlimportline;
            if (sqlimportline.dtable.Rows.Count == InitialMaxInputLines)
                gridLines.SetCaptionText(
                    string.Format("Input Lines [ first {0} records  -- press Refresh to see full list ]", InitialMaxInputLines)
                    );
            else
                gridLines.SetCaptionWithCount("Import Lines");
            gridLines.SpecifyParentForm(formContainer);
            pageLines.Controls.Add(gridLines);

            pageLines.RegisterBuildPage(CreatePage_Lines_BuildPage);
            pageLines.RegisterIsDataPresent(IsDataPresent_Lines);
        }

        public void CreatePage_Lines_BuildPage(ExtDeskNet.ExtDesk_TabPage tabpage)
        {
            gridLines.PrepareSummaryGrid_Size();
        }

        public void CreatePage_Messages()
        {
            var strRef = "ImportMessageProject";
            pageMessages = CreateTabPage("Messages");
            gridImportMessage.Size = pageMessages.Size;
            gridImportMessage.AnchorAllSides();
            gridImportMessage.SetCaptionWithCount("Messages");
            gridImportMessage.SpecifyParentForm(formContainer);
            pageMessages.Controls.Add(gridImportMessage);

            pageMessages.RegisterBuildPage(CreatePage_Messages_BuildPage);
            pageMessages.RegisterIsDataPresent(IsDataPresent_Messages);
        }

        public void CreatePage_Messages_BuildPage(ExtDeskNet.ExtDesk_TabPage tabpage)
        {
            var strRef = "ImportMessageProject";
            gridImportMessage.SetAutoSizeRowsAsAppropriate();
            gridImportMessage.PrepareSummaryGrid_Size();
        }

        public void CreatePage_Options()
        {
            pageOptions = CreateTabPage("Options");

            GroupBox gbGeneral;

            ExtDeskNet.ExtDesk_Layout layout = pageOptions.OpenLayout();
            gbGeneral = layout.OpenGroup("General");

            ctlMerge = layout.CreateCheckBox("During import, merge source data with existing " + context.global.VoterTitle.ToLower() + " records where appropriate.",
                500, sqlimportjob.MergeDuringImport);

            if (context.global.MultiCommitteeMode)
            {
                if (!context.global.MultiCommitteeMasterUser)
                    ctlMerge.Enabled = false;
            }

            ctlUseColumnNameInLogArray = layout.CreateCheckBox("Use column name in log array",
                500, sqlimportjob.UseColumnNameInLogArray);

            if (context.global.Developer)
            {
                layout.y += 5;
                ctlBulkLoad = layout.CreateCheckBox("[Internal] Bulk load mode (requires exclusive access to database)", 500, sqlimportjob.BulkLoadMode);
                ctlDistinctValuesOnly = layout.CreateCheckBox("[Internal] Distinct values only", 500, sqlimportjob.DistinctValuesOnly);
                ctlONLYupdate = layout.CreateCheckBox("[Internal] NO create (exclusive for special Two party run)", 500, sqlimportjob.TwoPartySpecial_OnlyUpdate);
            }
            layout.CloseGroup();
            layout.NewLine();

            // --- address 1

            groupboxAddr1 = layout.OpenGroup("Address 1");
            layout.OpenSection();

            layout.OpenColumn(90);
            ctlFlagAddr1_Home = layout.CreateCheckBox("Home", 90);
            layout.x += 20;
            layout.y -= 5;
            ctlFlagAddr1_MainHome = layout.CreateCheckBox("Main", 70, sqlimportjob.Addr1_MainHome);
            layout.y -= 5;
            layout.x += 20;
            ctlFlagAddr1_OtherHome = layout.CreateCheckBox("Other", 70, sqlimportjob.Addr1_OtherHome);
            layout.CloseColumn();

            layout.OpenColumn(90);
            ctlFlagAddr1_Work = layout.CreateCheckBox("Work", 90);
            layout.x += 20;
            layout.y -= 5;
            ctlFlagAddr1_MainWork = layout.CreateCheckBox("Main", 70, sqlimportjob.Addr1_MainWork);
            layout.x += 20;
            layout.y -= 5;
            ctlFlagAddr1_OtherWork = layout.CreateCheckBox("Other", 70, sqlimportjob.Addr1_OtherWork);
            layout.CloseColumn();

            layout.OpenColumn(90);
            ctlFlagAddr1_DefaultDisplay = layout.CreateCheckBox("Default Display", 100, sqlimportjob.Addr1_DefaultDisplay);
            layout.y -= 5;
            ctlFlagAddr1_Mailing = layout.CreateCheckBox("Mailing", 100, sqlimportjob.Addr1_Mailing);
            layout.y -= 5;
            ctlFlagAddr1_Registration = layout.CreateCheckBox("Registration", 100, sqlimportjob.Addr1_Registration);
            layout.CloseColumn();

            layout.CloseSection();

            layout.OpenSection();
            layout.OpenColumn();
            if (!IsAddressTypeSpecifiedInFileColumn())
            {
                ctlAddressTypeAddr1 = layout.CreateComboBox("Address Type", 100, 100, sqlimportjob.Addr1_AddressType);
                ctlAddressTypeAddr1.Add("Commercial", (int)TrlCore.TrlCore_Enum_AddrType.Commercial);
                ctlAddressTypeAddr1.Add("choose by last name present", (int)TrlCore.TrlCore_Enum_AddrType.SpecifiedInFileColumn);
                ctlAddressTypeAddr1.Add("Other", (int)TrlCore.TrlCore_Enum_AddrType.Other);
                ctlAddressTypeAddr1.Add("Residential", (int)TrlCore.TrlCore_Enum_AddrType.Residential);
                ctlAddressTypeAddr1.SetIndex_Id((int)TrlCore.TrlCore_Enum_AddrType.Residential);
                ctlAddressTypeAddr1.AutoSizeDropDownWidth();
            }
            layout.CloseColumn();
            layout.CloseSection();

            layout.CloseGroup();
            layout.NewLine();

            // --- address 2

            groupboxAddr2 = layout.OpenGroup("Address 2");
            layout.OpenSection();

            layout.OpenColumn(90);
            ctlFlagAddr2_Home = layout.CreateCheckBox("Home", 90);
            layout.x += 20;
            layout.y -= 5;
            ctlFlagAddr2_MainHome = layout.CreateCheckBox("Main", 70, sqlimportjob.Addr2_MainHome);
            layout.y -= 5;
            layout.x += 20;
            ctlFlagAddr2_OtherHome = layout.CreateCheckBox("Other", 70, sqlimportjob.Addr2_OtherHome);
            layout.CloseColumn();

            layout.OpenColumn(90);
            ctlFlagAddr2_Work = layout.CreateCheckBox("Work", 90);
            layout.x += 20;
            layout.y -= 5;
            ctlFlagAddr2_MainWork = layout.CreateCheckBox("Main", 70, sqlimportjob.Addr2_MainWork);
            layout.x += 20;
            layout.y -= 5;
            ctlFlagAddr2_OtherWork = layout.CreateCheckBox("Other", 70, sqlimportjob.Addr2_OtherWork);
            layout.CloseColumn();

            layout.OpenColumn(90);
            ctlFlagAddr2_DefaultDisplay = layout.CreateCheckBox("Default Display", 100, sqlimportjob.Addr2_DefaultDisplay);
            layout.y -= 5;
            ctlFlagAddr2_Mailing = layout.CreateCheckBox("Mailing", 100, sqlimportjob.Addr2_Mailing);
            layout.y -= 5;
            ctlFlagAddr2_Registration = layout.CreateCheckBox("Registration", 100, sqlimportjob.Addr2_Registration);
            layout.CloseColumn();

            layout.CloseSection();

            layout.OpenSection();
            layout.OpenColumn();
            if (!IsAddressTypeSpecifiedInFileColumn())
            {
                ctlAddressTypeAddr2 = layout.CreateComboBox("Address Type", 100, 100, sqlimportjob.Addr2_AddressType);
                ctlAddressTypeAddr2.Add("Commercial", (int)TrlCore.TrlCore_Enum_AddrType.Commercial);
                ctlAddressTypeAddr2.Add("Choose by last name present", (int)TrlCore.TrlCore_Enum_AddrType.SpecifiedInFileColumn);
                ctlAddressTypeAddr2.Add("Other", (int)TrlCore.TrlCore_Enum_AddrType.Other);
                ctlAddressTypeAddr2.Add("Residential", (int)TrlCore.TrlCore_Enum_AddrType.Residential);
                ctlAddressTypeAddr2.SetIndex_Id((int)TrlCore.TrlCore_Enum_AddrType.Residential);
                ctlAddressTypeAddr2.AutoSizeDropDownWidth();
            }
            layout.CloseColumn();
            layout.CloseSection();

            layout.CloseGroup();

            layout.SyncWidths(gbGeneral, groupboxAddr1, groupboxAddr2);
            pageOptions.CloseLayout();

            if (sqlimportjob.Addr1_MainHome.Data || sqlimportjob.Addr1_OtherHome.Data)
                ctlFlagAddr1_Home.Checked = true;
            if (sqlimportjob.Addr1_MainWork.Data || sqlimportjob.Addr1_OtherWork.Data)
                ctlFlagAddr1_Work.Checked = true;

            if (sqlimportjob.Addr2_MainHome.Data || sqlimportjob.Addr2_OtherHome.Data)
                ctlFlagAddr2_Home.Checked = true;
            if (sqlimportjob.Addr2_MainWork.Data || sqlimportjob.Addr2_OtherWork.Data)
                ctlFlagAddr2_Work.Checked = true;

            ctlFlagAddr1_Home.RegisterCheckedChanged(OnCheckedChanged_Addr1Home);
            ctlFlagAddr1_MainHome.RegisterCheckedChanged(OnCheckedChanged_Addr1MainHome);
            ctlFlagAddr1_Work.RegisterCheckedChanged(OnCheckedChanged_Addr1Work);
            ctlFlagAddr1_MainWork.RegisterCheckedChanged(OnCheckedChanged_Addr1MainWork);

            ctlFlagAddr2_Home.RegisterCheckedChanged(OnCheckedChanged_Addr2Home);
            ctlFlagAddr2_MainHome.RegisterCheckedChanged(OnCheckedChanged_Addr2MainHome);
            ctlFlagAddr2_Work.RegisterCheckedChanged(OnCheckedChanged_Addr2Work);
            ctlFlagAddr2_MainWork.RegisterCheckedChanged(OnCheckedChanged_Addr2MainWork);

            ctlMerge.RegisterCheckedChanged(OnCheckedChanged_Merge);

            SetControlsEnableState();

            SetFlagsEnableStatus();

            pageOptions.RegisterIsDataPresent(IsDataPresent_Options);
        }

        public void CreatePage_Processing()
        {
            pageImportRuns = CreateTabPage("Processing");
            ExtDeskNet.ExtDesk_Layout layout = pageImportRuns.OpenLayout();

            layout.OpenSection();
            gridImportRun.Size = pageImportRuns.Size;
            gridImportRun.AnchorAllSides();
            gridImportRun.sqlimportrun = sqlimportrun;
            if (ExtCore.Include.ImportMessageProject)
            {
                gridImportRun.sqlimportmessage = sqlimportmessage;
                gridImportRun.gridImportMessage = gridImportMessage;
            }
            gridImportRun.SpecifyParentForm(formContainer);
            layout.PlaceControl(gridImportRun);
            layout.CloseSection();

            pageImportRuns.CloseLayout();

            pageImportRuns.RegisterBuildPage(CreatePage_Processing_BuildPage);
            pageImportRuns.RegisterIsDataPresent(IsDataPresent_ImportRuns);
        }

        public void CreatePage_Processing_BuildPage(ExtDeskNet.ExtDesk_TabPage tabpage)
        {
            gridImportRun.PrepareSummaryGrid_Size();
        }

        public override void Delete_Before(ExtCore.ExtCore_SqlConn sqlconn)
        {
            var sqlimportmaptable = new TrlCore.TrlCore_SqlTable_ImportMap(context);
            sqlimportmaptable.SelectColumn(sqlimportmaptable.ImportMapId);
            sqlimportmaptable.SelectColumn(sqlimportmaptable.ImportJobId);
            sqlimportmaptable.SelectColumn(sqlimportmaptable.ImportRunId);
            sqlimportmaptable.AltWhere(sqlimportmaptable.ImportJobId, ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportjob.ImportJobId.Data);
            sqlimportmaptable.SqlLoad(sqlconn);
            for (int i = 0; i < sqlimportmaptable.dtable.Rows.Count; ++i)
            {
                sqlimportmaptable.GetData(i);
                sqlimportmaptable.ImportJobId.NullValue = true;
                sqlimportmaptable.ImportRunId.NullValue = true;
                sqlimportmaptable.SqlUpdate(sqlconn, sqlimportmaptable.ImportMapId.Data);
            }

            var sqljobcolura = new TrlCore.TrlCore_SqlTable_ImportJobColumn(context);
            sqljobcolura.AltWhere(sqljobcolura.ImportJobId, ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportjob.ImportJobId.Data);
            sqljobcolura.SqlDelete(sqlconn);

            var sqlimportline = new TrlCore.TrlCore_SqlTable_ImportLine(context);
            sqlimportline.AltWhere(sqlimportline.ImportJobId, ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportjob.ImportJobId.Data);
            sqlimportline.SqlDelete(sqlconn);

            sqlimportjob.LatestImportRunId.NullValue = true;
            sqlimportjob.SqlUpdate(sqlconn, sqlimportjob.ImportJobId.Data);

            sqlimportrun = new TrlCore.TrlCore_SqlTable_ImportRun(context);
            sqlimportrun.AltWhere(sqlimportrun.ImportJobId, ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportjob.ImportJobId.Data);
            sqlimportrun.SqlDelete(sqlconn);
        }
        public bool IsAddressTypeSpecifiedInFileColumn()
        {
            return false;
        }

        public bool IsDataPresent_Header()
        {
            if (sqlimportlineHeader.dtable.ActiveRowCount != 0)
                return true;
            else
                return false;
        }

        public bool IsDataPresent_ImportRuns()
        {
            if (sqlimportrun.dtable.ActiveRowCount != 0)
                return true;
            else
                return false;
        }

        public bool IsDataPresent_Lines()
        {
            if (sqlimportline.dtable.ActiveRowCount != 0)
                return true;
            else
                return false;
        }

        public bool IsDataPresent_Options()
        {
            return true;
        }

        public bool IsDataPresent_Messages()
        {
            if (sqlimportmessage.dtable.ActiveRowCount != 0)
                return true;
            else
                return false;
        }

        public void LoadSourceAttributes()
        {
            var invention = new TrlCore.TrlCore_SqlTable_VoterAttribute(context);
            invention.SelectColumn(invention.AttributeId);
            invention.SelectColumn(invention.AttributeName);
            invention.SelectColumn(invention.AttributeParentId);
            invention.AltWhere(invention.AttributeParentId, ExtCore.ExtCore_Const._cSQLEqualTo, (int)TrlCore.TrlCore_Enum_Attr.Source);
            invention.SqlLoad(null);
            ctlSourceAttribute.BeginUpdate();
            try
            {
                ctlSourceAttribute.Add("<skip source setting>", 0);
                for (int i = 0; i < invention.dtable.Rows.Count; ++i)
                {
                    invention.GetData(i);
                    ctlSourceAttribute.Add(invention.AttributeName.Text, invention.AttributeId.Data);
                }
            }
            finally
            {
                ctlSourceAttribute.EndUpdate();
            }
            ctlSourceAttribute.SetIndex_Id(15);

            return;
        }

        public void OnCheckedChanged_Addr1Home(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr1_Home.Checked)
                ctlFlagAddr1_MainHome.AssignWithoutFiringEvents(true);
            else
            {
                ctlFlagAddr1_MainHome.AssignWithoutFiringEvents(false);
                ctlFlagAddr1_OtherHome.AssignWithoutFiringEvents(false);
            }
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr1MainHome(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr1_MainHome.Checked)
                ctlFlagAddr1_OtherHome.AssignWithoutFiringEvents(false);
            else
                ctlFlagAddr1_OtherHome.AssignWithoutFiringEvents(true);
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr1MainWork(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr1_MainWork.Checked)
                ctlFlagAddr1_OtherWork.AssignWithoutFiringEvents(false);
            else
                ctlFlagAddr1_OtherWork.AssignWithoutFiringEvents(true);
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr1Work(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr1_Work.Checked)
                ctlFlagAddr1_MainWork.AssignWithoutFiringEvents(true);
            else
            {
                ctlFlagAddr1_MainWork.AssignWithoutFiringEvents(false);
                ctlFlagAddr1_OtherWork.AssignWithoutFiringEvents(false);
            }
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr2Home(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr2_Home.Checked)
            {
                if (ctlFlagAddr1_MainHome.Checked)
                    ctlFlagAddr2_OtherHome.AssignWithoutFiringEvents(true);
                else
                    ctlFlagAddr2_MainHome.AssignWithoutFiringEvents(true);
            }
            else
            {
                ctlFlagAddr2_MainHome.AssignWithoutFiringEvents(false);
                ctlFlagAddr2_OtherHome.AssignWithoutFiringEvents(false);
            }
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr2MainHome(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr2_MainHome.Checked)
                ctlFlagAddr2_OtherHome.AssignWithoutFiringEvents(false);
            else
                ctlFlagAddr2_OtherHome.AssignWithoutFiringEvents(true);
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr2MainWork(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr2_MainWork.Checked)
                ctlFlagAddr2_OtherWork.AssignWithoutFiringEvents(false);
            else
                ctlFlagAddr2_OtherWork.AssignWithoutFiringEvents(true);
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Addr2Work(object sender, System.EventArgs eventargs)
        {
            if (ctlFlagAddr2_Work.Checked)
            {
                if (ctlFlagAddr1_MainWork.Checked)
                    ctlFlagAddr2_OtherWork.AssignWithoutFiringEvents(true);
                else
                    ctlFlagAddr2_MainWork.AssignWithoutFiringEvents(true);
            }
            else
            {
                ctlFlagAddr2_MainWork.AssignWithoutFiringEvents(false);
                ctlFlagAddr2_OtherWork.AssignWithoutFiringEvents(false);
            }
            SetFlagsEnableStatus();
        }

        public void OnCheckedChanged_Merge(object sender, EventArgs evArgs)
        {
            SetControlsEnableState();
        }

        public void OnCheckedChanged_PauseForReview(object sender, System.EventArgs evArgs)
        {
            if (ctlPauseForReview.Checked)
            {
                ctlReviewThreshold.Assign(100);
                ctlReviewThreshold.Enabled = true;
            }
            else
            {
                ctlReviewThreshold.Assign(0);
                ctlReviewThreshold.Enabled = false;
            }
            return;
        }

        public void OnClick_AddSourceAttribute(object sender, System.EventArgs evArgs)
        {
            var sqlvoterattribute = new TrlCore.TrlCore_SqlTable_VoterAttribute(context);
            sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
            sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeName);
            sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeParentId);

            var card = new TrlDesk_Compact_VoterAttributeCreate(context, this);
            card.sqlvoterattribute = sqlvoterattribute;
            card.ParentAttributeID = (int)TrlCore.TrlCore_Enum_Attr.Source;
            DialogResult dlg = card.LaunchAsModalDialog();
            try
            {
                if (dlg != DialogResult.OK)
                    return;

                ctlSourceAttribute.Add(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
                ctlSourceAttribute.SetIndex_Id(card.sqlvoterattribute.AttributeId.Data);
            }
            finally
            {
                card.FreeResources();
            }
            return;
        }

        public void OnClick_Cancel(System.Object sender,
                                    System.EventArgs args)
        {
            DialogResult rc;
            rc = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent("The import job will be cancelled.  Do you wish to proceed?");
            if (rc != DialogResult.OK)
                return;
            sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
            if (sqlimportrun.drow == null)
                throw new ExtCore.ExtCore_Exception(string.Format("Unable to find import run row, Id = {0}", sqlimportjob.LatestImportRunId.Data), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(OnClick_Cancel), 1071);
            sqlimportrun.ImportRunRequestId.Data = 1;
            sqlimportrun.SqlUpdate(null, sqlimportrun.ImportRunId.Data);
            sqlimportrun.sqlimportrunrequest.Request.Text = "Cancel";
            sqlimportrun.SetData();
            gridImportRun.ActionRefresh();
            SetToolStripButtonStatus();
            return;
        }

        public void OnClick_ForceCancel(System.Object sender,
                                        System.EventArgs args)
        {
            DialogResult rc;
            rc = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent("The import job will be force cancelled.  Do you wish to proceed?");
            if (rc != DialogResult.OK)
                return;
            sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
            if (sqlimportrun.drow == null)
                throw new ExtCore.ExtCore_Exception(string.Format("Unable to find import run row, Id = {0}", sqlimportjob.LatestImportRunId.Data), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(OnClick_ForceCancel), 1090);
            sqlimportrun.ImportRunStatusId.Data = (int)TrlCore.ImportRunStatus.Rejected;
            sqlimportrun.SqlUpdate(null, sqlimportrun.ImportRunId.Data);
            sqlimportrun.sqlimportrunrequest.Request.Text = "";
            sqlimportrun.SetData();
            sqlimportjob.ImportJobStatusId.Data = (int)TrlCore.ImportJobStatus.Aborted;
            sqlimportjob.SqlUpdate(null, sqlimportjob.ImportJobId.Data);
            sqlimportjob.SetData();
            gridImportRun.ActionRefresh();
            SetToolStripButtonStatus();
            return;
        }

        public void OnClick_ImportInForeground(System.Object sender,
                                                    System.EventArgs args)
        {
            int rcValidate;
            if (ctlImportType.GetId() == (int)TrlCore.TrlCore_Enum_ImportType.Contribution)
            {
                ExtCore.ExtCore_MessageBox.DisplayError(context, this, "The contribution import function is still in development");
                if (context.global.UserId != 5)
                    return;
            }
            ActionApply();
            rcValidate = ValidateSpecification();
            if (rcValidate != 0)
                return;
            var card = new TrlDesk_Compact_Import_RunJob(context, this);
            card.sqlimportjob = sqlimportjob;
            card.sqlimportrun = sqlimportrun;
            card.sqlimportline = sqlimportline;
            card.gridImportRun = gridImportRun;
            card.cardimportjob = this;
            card.LaunchAsModalDialog();
            return;
        }
        public void OnClick_ImportInBackground(object sender, System.EventArgs args)
        {
            int rcValidate;
            if (ctlImportType.GetId() == (int)TrlCore.TrlCore_Enum_ImportType.Contribution)
            {
                ExtCore.ExtCore_MessageBox.DisplayError(context, this, "The contribution import function is still in development");
                if (context.global.UserId != 5)
                    return;
            }
            var sqlimportjobT = new TrlCore.TrlCore_SqlTable_ImportJob(context);
            sqlimportjobT.SelectColumn(sqlimportjobT.LatestImportRunId);
            sqlimportjobT.SqlRead(null, sqlimportjob.ImportJobId.Data);

            if (sqlimportjobT.LatestImportRunId.Data != 0)
            {
                var sqlimportrun = new TrlCore.TrlCore_SqlTable_ImportRun(context);
                sqlimportrun.SelectColumn(sqlimportrun.ImportRunStatusId);
                sqlimportrun.SqlRead(null, sqlimportjobT.LatestImportRunId.Data);

                switch ((TrlCore.ImportRunStatus)sqlimportrun.ImportRunStatusId.Data)
                {
                    case TrlCore.ImportRunStatus.Cancelled:
                    case TrlCore.ImportRunStatus.Processing:
                    case TrlCore.ImportRunStatus.Submitted:
                    case TrlCore.ImportRunStatus.Paused:
                    case TrlCore.ImportRunStatus.Submitting:
                        ExtCore.ExtCore_MessageBox.DisplayError(context, this, "Unable to perform operation -- the latest job submission "
                            + "must run to a completed or a cancelled state "
                            + "before an additional submission is allowed.");
                        return;

                    case TrlCore.ImportRunStatus.Rejected:
                    case TrlCore.ImportRunStatus.Completed:
                        break;

                    default:
                        throw new ExtCore.ExtCore_Exception(string.Format("Support missing for import status {0}", sqlimportrun.ImportRunStatusId.Data), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(OnClick_ImportInBackground), 1165);
                }
            }

            ActionApply();
            rcValidate = ValidateSpecification();
            if (rcValidate != 0)
                return;

            var card = new TrlDesk_Compact_SubmitImportJob(context, this);
            DialogResult dlg = card.LaunchAsModalDialog();
            try
            {
                if (dlg != DialogResult.OK)
                    return;
            }
            finally
            {
                card.FreeResources();
            }

            SetToolStripButtonStatus();
            SetControlsEnableState_StatusDepending();
            return;
        }

        public void OnClick_Pause(System.Object sender,
                                    System.EventArgs args)
        {
            DialogResult rc;
            rc = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent("The import job will be paused.  Do you wish to proceed?");
            if (rc != DialogResult.OK)
                return;
            sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
            if (sqlimportrun.drow == null)
                throw new ExtCore.ExtCore_Exception(string.Format("Unable to find import run row, Id = {0}", sqlimportjob.LatestImportRunId.Data), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(OnClick_Pause), 1204);
            sqlimportrun.ImportRunRequestId.Data = 2;
            sqlimportrun.SqlUpdate(null, sqlimportrun.ImportRunId.Data);
            sqlimportrun.sqlimportrunrequest.Request.Text = "Pause";
            sqlimportrun.SetData();
            gridImportRun.ActionRefresh();
            SetToolStripButtonStatus();
            return;
        }

        public void OnClick_Reset(System.Object sender, System.EventArgs args)
        {
            sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
            string strMessage;
            System.Windows.Forms.DialogResult rcVerify;

            if (sqlimportrun.drow == null)
            {
                ExtDeskNet.ExtDesk_MessageBox.DisplayWarning(this, "Nothing to reset -- no processing has occurred.");
                return;
            }

            if (sqlimportrun.ImportRunStatusId.Data != (int)TrlCore.ImportRunStatus.Rejected &&
                sqlimportrun.ImportRunStatusId.Data != (int)TrlCore.ImportRunStatus.Completed)
            {
                ExtDeskNet.ExtDesk_MessageBox.DisplayError(this, "This job must either be cancelled or run to completion " +
                    "before a Reset operation can be performed.");
                return;
            }

            strMessage = "This operation will reset the status "
                + "values for the import lines to their original value, "
                + "delete import run records, and update status fields on "
                + "the job record to the original values.  This operation "
                + "is typically used only after rolling back the prior import "
                + "operations either by an explicit rollback operation or by "
                + "deleting imported records.  Do you wish to proceed";
            rcVerify = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessage);
            if (rcVerify != System.Windows.Forms.DialogResult.OK)
                return;

            strMessage = "Are you absolutely sure?  If you proceed with this reset "
                + "operation, and then initiate another import operation for this "
                + "job without having rolled back or deleted previously imported "
                + "records, this could result in the insertion of duplicate records "
                + "into your database.  Do you wish to proceed?";
            rcVerify = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessage);
            if (rcVerify != System.Windows.Forms.DialogResult.OK)
                return;

            ExtCore.SqlResult rc = ProcessTransaction(Process);
            if (rc != ExtCore.SqlResult.OK)
                return;
            sqlimportrun.SqlClear();
            gridImportRun.PrepareSummaryGrid_Size();

            sqlimportline.SqlClear();
            gridLines.ctlHeader.Checked = false;
            gridLines.ctlUploaded.Checked = false;
            gridLines.ctlImported.Checked = false;
            gridLines.ctlRejected.Checked = true;
            gridLines.ctlCorrected.Checked = true;
            gridLines.ctlDeleted.Checked = true;
            if (sqlimportjobCaller != null)
            {
                sqlimportjobCaller.LinesImported.Data = 0;
                sqlimportjobCaller.LinesWithErrors.Data = 0;
                sqlimportjobCaller.LatestImportRunId.NullValue = true;
                sqlimportjobCaller.NumberRuns.Data = 0;
                sqlimportjobCaller.ImportJobStatusId.Data = (int)TrlCore.ImportJobStatus.Uploaded;
                sqlimportjobCaller.sqlimportjobstatus.ImportJobStatus.Text = "Uploaded";
                sqlimportjobCaller.SetData();
            }

            sqlimportjob.LatestImportRunId.NullValue = true;
            sqlimportjob.NumberRuns.Data = 0;
            sqlimportmessage.SqlClear();

            ExtDeskNet.ExtDesk_MessageBox.DisplayInfo(this, "Reset operation complete.");

            ExtCore.SqlResult Process(ExtCore.ExtCore_SqlConn sqlconn)
            {
                return TrlCore.TrlCore_VoterImport.ResetJob(context, sqlconn, sqlimportjob.ImportJobId.Data);
            }
        }

        public void OnClick_Resume(System.Object sender,
                                    System.EventArgs args)
        {
            DialogResult rc;
            rc = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent("Processing of the import job will resume.  Do you wish to proceed?");
            if (rc != DialogResult.OK)
                return;
            sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
            if (sqlimportrun.drow == null)
                throw new ExtCore.ExtCore_Exception(string.Format("Unable to find import run row, Id = {0}", sqlimportjob.LatestImportRunId.Data), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(OnClick_Resume), 1310);
            sqlimportrun.ImportRunRequestId.Data = 3;
            sqlimportrun.SqlUpdate(null, sqlimportrun.ImportRunId.Data);
            sqlimportrun.sqlimportrunrequest.Request.Text = "Resume";
            sqlimportrun.SetData();
            gridImportRun.ActionRefresh();
            SetToolStripButtonStatus();
            return;
        }

        public void OnRefresh_ImportRuns()
        {
            SetToolStripButtonStatus();
            SetControlsEnableState_StatusDepending();
        }

        public override void PrepareAfterLaunch()
        {
            ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(gridImportRun);
            TabControl.SelectedTab = pageMapping;
        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            SetTitle();

            layout.OpenSection();
            layout.OpenColumn();

            ctlImportType = layout.CreateComboBox("Import Type", 200, 255, sqlimportjob.ImportTypeId);

            layout.CloseColumn();
            layout.OpenColumn();

            ctlSourceAttribute = layout.CreateComboBox("Source Attribute", 200, 255, sqlimportjob.SourceAttributeId, false);
            layout.x += 2;
            ctlAddSource = layout.CreateButton("New", OnClick_AddSourceAttribute);
            layout.NewLine();

            layout.CloseColumn();
            layout.CloseSection();

            TabControl.DataPresentSupport = true;

            CreatePage_Processing();
            CreatePage_Mapping();
            CreatePage_Options();
            CreatePage_Lines();
            if (ExtCore.Include.ImportMessageProject)
                this.CreatePage_Messages();

            ctlImportType.Add("Add/Update " + context.global.VoterTitle + " Records", (int)TrlCore.TrlCore_Enum_ImportType.Voter);
            ctlImportType.Add("Add/Update Address Records", (int)TrlCore.TrlCore_Enum_ImportType.Address);
            ctlImportType.Add("Contribution Add", (int)TrlCore.TrlCore_Enum_ImportType.Contribution);
            ctlImportType.Enabled = false;

            LoadSourceAttributes();
            ctlSourceAttribute.AutoSizeDropDownWidth();

            ctlSubmit = CreateControlButton("Submit", OnClick_ImportInBackground);

            SetToolStripButtonStatus();
            return;
        }

        public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            string strTooltip = "Reset to allow for re-import -- used typically after discovering" +
                " a problem with an import, leading to a rollback or deletion of records";

            menufile.Add("Reset (to allow for re-import)", strTooltip, null,
                OnClick_Reset);

            if (context.global.Developer)
            {
                menufileinternalsi.Add(
                    "[Internal] Force Cancel",
                    "Force cancel a job that appears to be hung",
                    ExtDeskNet.ExtDesk_Icon.cancel16,
                    OnClick_ForceCancel);

                menufileinternalsi.Add(
                    "[Internal] Foreground import (used for debugging)...",
                    "Run import job locally (i.e., without submitting to background server)",
                    ExtDeskNet.ExtDesk_Icon.import16,
                    OnClick_ImportInForeground);
            }
        }

        public override void PrepareToolStrip_User(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
        {
            toolstrip.AddSeparator();

            toolstripbuttonSubmit = toolstrip.AddButton("Submit",
                            "Submit import job for processing",
                            null,
                            OnClick_ImportInBackground);

            toolstripbuttonPause = toolstrip.AddButton("Pause",
                            "Pause processing",
                            null,
                            OnClick_Pause);

            toolstripbuttonResume = toolstrip.AddButton("Resume",
                            "Resume processing",
                            null,
                            OnClick_Resume);

            toolstripbuttonCancel = toolstrip.AddButton("Cancel",
                            "Canel processing",
                            null,
                            OnClick_Cancel);
            toolstrip.AddSeparator();
            ExtDeskNet.ExtDesk_ToolStripLabel label = toolstrip.AddLabel(
                sqlimportjob.GetDescription(),
                null);
            label.SetFontBold();
            return;
        }

        public override int Read(int intImportJobId)
        {
            if (ExtCore.Include.ImportMessageProject)
            {
                gridImportMessage = new TrlDesk_DataGridUnit_ImportMessage(context);
                gridImportMessage.ImportJobId = intImportJobId;
                gridImportMessage.Prepare();
                sqlimportmessage = gridImportMessage.sqlimportmessage;
            }

            gridImportRun = new TrlDesk_DataGridUnit_ImportRun(context);
            gridImportRun.ImportJobId = intImportJobId;
            gridImportRun.Prepare();
            gridImportRun.RefreshOccurred += OnRefresh_ImportRuns;
            sqlimportrun = gridImportRun.sqlimportrun;
            sqlimportrun.panelformOwner_Actual = this;

            gridImportJobColumn = new TrlDesk_DataGridUnit_ImportJobColumn(context);
            gridImportJobColumn.sqlimportjob = sqlimportjob;
            gridImportJobColumn.Prepare();
            sqlimportjobcolumn = gridImportJobColumn.sqlimportjobcolumn;
            sqlimportjobcolumn.panelformOwner_Actual = this;

            sqlimportlineHeader = new TrlCore.TrlCore_SqlTable_ImportLine(context);
            sqlimportlineHeader.SelectColumn(sqlimportlineHeader.ImportLineId);
            sqlimportlineHeader.SelectColumn(sqlimportlineHeader.LineNumber);
            sqlimportlineHeader.SelectColumn(sqlimportlineHeader.LineText);

            gridLines = new TrlDesk_DataGridUnit_ImportLine(context);
            gridLines.Caption = "Input Lines";
            gridLines.ShowRefreshButton = true;
            gridLines.ImportJobId = intImportJobId;
            gridLines.sqlimportjob = sqlimportjob;
            gridLines.sqlimportjobcolumn = sqlimportjobcolumn;
            gridLines.sqlimportlineHeader = sqlimportlineHeader;
            gridLines.Prepare();

            sqlimportline = gridLines.sqlimportline;
            sqlimportline.panelformOwner_Actual = this;
            if (ExtCore.Include.NewImportFeature)
                sqlimportline.sqlimportjobcolumn = sqlimportjobcolumn;

            if (intImportJobId == 0)
                return 0;

            SqlGroupOpen();
            int rc;
            ExtCore.ExtCore_SqlParm parm;

            parm = SqlGroupAddParm_Integer(intImportJobId);
            SqlGroupRead(sqlimportjob, sqlimportjob.SelectID_New(parm));
            SqlGroupRead(sqlimportrun, sqlimportrun.SelectRowsForImportFile(parm));
            if (ExtCore.Include.ImportMessageProject)
                SqlGroupRead(sqlimportmessage, sqlimportmessage.SelectRowsForImportFile(parm));
            SqlGroupRead(sqlimportlineHeader, sqlimportlineHeader.SelectHeaderRowForImportFile(parm));
            SqlGroupRead(sqlimportjobcolumn, sqlimportjobcolumn.SelectRowsForImportJob(parm));
            sqlimportline.strTop = context.global.LoadDialogThreshold.ToString();
            SqlGroupRead(sqlimportline, sqlimportline.SelectRowsForImportFile(parm));

            SqlGroupClose();

            rc = 0;
            if (sqlimportjob.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Import file number " + sqlimportjob.RecordID.ToString() + " not found.");
                return 1;
            }

            sqlimportjob.RecordID = sqlimportjob.ImportJobId.Data;
            if (sqlimportjob.ImportJobId.Data != intImportJobId)
                throw new ExtCore.ExtCore_Exception("id mismatch", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(Read), 1492);

            if (sqlimportlineHeader.dtable.Rows.Count != 1)
            {
                MessageBox.Show("Import header not found.");
                return 1;
            }

            sqlimportlineHeader.GetData(0);

            sqlimportline.strTop = "";
            sqlimportjobcolumn.ImportTypeId = this.sqlimportjob.ImportTypeId.Data;

            return rc;
        }

        public void SetControlsEnableState()
        {
            SetControlsEnableState_StatusDepending();

            if (ctlMerge.Checked)
            {
                if (context.global.Developer)
                    ctlBulkLoad.Enabled = false;
            }
            else
            {
                if (context.global.Developer)
                    ctlBulkLoad.Enabled = true;
            }
        }

        public void SetControlsEnableState_StatusDepending()

        {
            if (sqlimportjob.NumberRuns.Data == 0)
            {
                pageMapping.EnableEditOperations();
                pageOptions.EnableEditOperations();
                ctlImportType.Enabled = true;
                ctlSourceAttribute.Enabled = true;
            }
            else
            {
                sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
                if (sqlimportrun.drow == null)
                    throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(SetControlsEnableState_StatusDepending), 1556);

                switch ((TrlCore.ImportRunStatus)sqlimportrun.ImportRunStatusId.Data)
                {
                    case TrlCore.ImportRunStatus.Rejected:
                    case TrlCore.ImportRunStatus.Completed:
                        pageMapping.EnableEditOperations();
                        pageOptions.EnableEditOperations();
                        ctlImportType.Enabled = true;
                        ctlSourceAttribute.Enabled = true;
                        break;

                    default:
                        pageMapping.DisableEditOperations();
                        pageOptions.DisableEditOperations();
                        ctlImportType.Enabled = false;
                        ctlSourceAttribute.Enabled = false;
                        break;
                }
            }
        }

        public void SetEnableEditStatus(int intOrderStatusId)
        {
        }

        public void SetFlagsEnableStatus()

        {
            (bool rcAddress1Present, bool rcAddress2Present) = sqlimportjobcolumn.IsAddressPresent();
            if (rcAddress1Present)
            {
                groupboxAddr1.Enabled = true;

                ctlFlagAddr1_Home.Enabled = true;
                if (ctlFlagAddr1_Home.Checked)
                {
                    ctlFlagAddr1_MainHome.Enabled = true;
                    ctlFlagAddr1_OtherHome.Enabled = false;
                }
                else
                {
                    ctlFlagAddr1_MainHome.Enabled = false;
                    ctlFlagAddr1_OtherHome.Enabled = false;
                }

                ctlFlagAddr1_Work.Enabled = true;
                if (ctlFlagAddr1_Work.Checked)
                {
                    ctlFlagAddr1_MainWork.Enabled = true;
                    ctlFlagAddr1_OtherWork.Enabled = false;
                }
                else
                {
                    ctlFlagAddr1_MainWork.Enabled = false;
                    ctlFlagAddr1_OtherWork.Enabled = false;
                }

                ctlFlagAddr1_DefaultDisplay.Enabled = true;
                ctlFlagAddr1_Mailing.Enabled = true;
                ctlFlagAddr1_Registration.Enabled = true;
            }
            else
                groupboxAddr1.Enabled = false;

            if (rcAddress2Present)
            {
                groupboxAddr2.Enabled = true;

                ctlFlagAddr2_Home.Enabled = true;
                if (ctlFlagAddr2_Home.Checked)
                {
                    ctlFlagAddr2_MainHome.Enabled = true;
                    ctlFlagAddr2_OtherHome.Enabled = true;
                }
                else
                {
                    ctlFlagAddr2_MainHome.Enabled = false;
                    ctlFlagAddr2_OtherHome.Enabled = false;
                }

                ctlFlagAddr2_Work.Enabled = true;
                if (ctlFlagAddr2_Work.Checked)
                {
                    ctlFlagAddr2_MainWork.Enabled = true;
                    ctlFlagAddr2_OtherWork.Enabled = true;
                }
                else
                {
                    ctlFlagAddr2_MainWork.Enabled = false;
                    ctlFlagAddr2_OtherWork.Enabled = false;
                }

                ctlFlagAddr2_DefaultDisplay.Enabled = true;
                ctlFlagAddr2_Mailing.Enabled = true;
                ctlFlagAddr2_Registration.Enabled = true;
            }
            else
                groupboxAddr2.Enabled = false;
        }

        public override void SetTitle()

        {
            if (base.CreateNewFlag)
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(SetTitle), 1664);
            base.Text = sqlimportjob.GetDescription();
            if (formContainer != null)
                formContainer.Text = base.Text;
            if (WindowTreeNode != null)
                WindowTreeNode.Text = this.Text;
            return;
        }

        public override void SetToolStripButtonStatus()
        {
            if (sqlimportjob.NumberRuns.Data == 0)
            {
                toolstripbuttonSubmit.Enabled = true;
                toolstripbuttonPause.Enabled = false;
                toolstripbuttonResume.Enabled = false;
                toolstripbuttonCancel.Enabled = false;
            }
            else
            {
                sqlimportrun.FindRow(sqlimportjob.LatestImportRunId.Data);
                if (sqlimportrun.drow == null)
                    throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_ImportJob.CS", nameof(SetToolStripButtonStatus), 1688);

                switch ((TrlCore.ImportRunStatus)sqlimportrun.ImportRunStatusId.Data)
                {
                    case TrlCore.ImportRunStatus.Completed:
                    case TrlCore.ImportRunStatus.Rejected:
                        toolstripbuttonSubmit.Enabled = true;
                        toolstripbuttonPause.Enabled = false;
                        toolstripbuttonResume.Enabled = false;
                        toolstripbuttonCancel.Enabled = false;
                        break;

                    case TrlCore.ImportRunStatus.Paused:
                        toolstripbuttonSubmit.Enabled = false;
                        toolstripbuttonPause.Enabled = false;
                        toolstripbuttonResume.Enabled = true;
                        toolstripbuttonCancel.Enabled = true;
                        break;

                    case TrlCore.ImportRunStatus.Cancelled:
                    case TrlCore.ImportRunStatus.Processing:
                    case TrlCore.ImportRunStatus.Submitted:
                    case TrlCore.ImportRunStatus.Submitting:
                        toolstripbuttonSubmit.Enabled = false;
                        toolstripbuttonPause.Enabled = true;
                        toolstripbuttonResume.Enabled = false;
                        toolstripbuttonCancel.Enabled = true;
                        break;
                }
            }

            return;
        }

        public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }

        public override int Validate()
        {
            return 0;
        }

        public int ValidateSpecification()

        {
            if (sqlimportjob.GetLineCountForRun() == 0)
            {
                string strError;
                if (sqlimportjob.LinesWithErrors.Data == 0)
                    strError = "All import lines have already been processed, "
                         + "so an import job submission was not attempted.";
                else
                    strError = string.Format("All import lines other than those {0} ", sqlimportjob.LinesWithErrors.Data)
                        + "lines previously rejected have already been processed, "
                        + "so an import submission was not attempted.  "
                        + "If you wish to import some or all of the rejected "
                        + "lines, please first correct the lines and then "
                        + "initiate the import job submission again.";
                ExtDeskNet.ExtDesk_MessageBox.DisplayError(strError);
                return 1;
            }

            var import = new TrlCore.TrlCore_VoterImport(context, sqlimportjob.ImportJobId.Data);
            var sqljobcolumn = import.sqlimportjobcolumn = new TrlCore.TrlCore_SqlTable_ImportJobColumn(context);

            sqljobcolumn.JoinOuter_ImportColumn();
            sqljobcolumn.JoinOuter_ImportDateFormat();
            sqljobcolumn.SelectAll();
            sqljobcolumn.SelectColumn(sqljobcolumn.sqlimportcolumn.ColumnName);
            sqljobcolumn.SelectColumn(sqljobcolumn.sqlimportcolumn.DataType);
            sqljobcolumn.SelectColumn(sqljobcolumn.sqlimportdateformat.ImportDateFormatId);
            sqljobcolumn.SelectColumn(sqljobcolumn.sqlimportdateformat.Format);
            sqljobcolumn.AltWhere(sqljobcolumn.ImportJobId, ExtCore.ExtCore_Const._cSQLEqualTo, sqlimportjob.ImportJobId.Data);
            sqljobcolumn.WhereAndNull(sqljobcolumn.ImportRunId);
            sqljobcolumn.SetOrder(sqljobcolumn.ColumnNumber);
            sqljobcolumn.SqlLoad(null);

            (int rc, string strValidate) = sqljobcolumn.ValidateMapping();
            if (rc != 0)
            {
                ExtDeskNet.ExtDesk_MessageBox.DisplayError(strValidate);
                return rc;
            }

            var importrecord = import.importrecord = new TrlCore.TrlCore_ImportRecord(context);
            var importcolumn = import.sqlimportcolumn = new TrlCore.TrlCore_SqlTable_ImportColumn(context, true);
            importrecord.EligibleColumnDescriptors = importcolumn.GetEligibleColumnDescriptors(importrecord, sqlimportjob.ImportTypeId.Data);
            importrecord.MappedColumnDescriptors =
                sqljobcolumn.GetMappedColumnDescriptors(importrecord.EligibleColumnDescriptors);

            import.CreateAttributeBuilders();
            (int rcvalidate, string strMessage) = import.VerifyAttributeBuilders();
            if (rcvalidate != 0)
            {
                ExtDeskNet.ExtDesk_MessageBox.DisplayError(strMessage);
                return rcvalidate;
            }

            import.SetAddressProcessingRequired();

            if (import.AddressProcessingRequired)
            {
                rcvalidate = TrlCore.TrlCore_VoterImport.ValidateAddressFlags(sqlimportjob, import.AddressProcessingRequired, import.FlgSecondAddress);
                if (rcvalidate != 0)
                {
                    ExtDeskNet.ExtDesk_MessageBox.DisplayError(this, "Address flag settings are incomplete or conflicting");
                    return 1;
                }

                if (ctlAddressTypeAddr1.SelectedIndex == -1)
                {
                    ExtDeskNet.ExtDesk_MessageBox.DisplayError(this, "Please specify the address type.");
                    return 1;
                }
                if (import.FlgSecondAddress)
                {
                    if (ctlAddressTypeAddr2.SelectedIndex == -1)
                    {
                        ExtDeskNet.ExtDesk_MessageBox.DisplayError(this, "Please specify the address type for the second address.");
                        return 1;
                    }
                }
            }

            return 0;
        }

        public override void VerifyParameters()
        {

        }

    }
}
