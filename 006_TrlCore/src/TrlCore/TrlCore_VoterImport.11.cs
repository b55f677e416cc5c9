using System;

using ExtCore;

namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
        /// <summary>
        /// The import line object ImportDetail works through. Import reads each line into this
        /// same object before parsing it, so after a failure it holds the failed line.
        /// </summary>
        TrlCore_SqlTable_ImportLine sqlimportlineCurrent;

        /// <summary>
        /// Before the lines are imported, the folders of the attribute builders are found or
        /// created (Import_PrepareAttributeBuilders) in one transaction, and their ids are kept on
        /// the builders. Returns false, with ErrorMessage set, when that transaction fails.
        /// </summary>
        public bool Import_DefineAttributes(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportLine sqlimportline, int intNumLines)
        {
            NewProgressMessage("Defining attributes for " + ExtCore_Int32.GetFormatted(context, intNumLines) + " lines...");
            SqlResult sqlresult = ExtCore_SqlRecoveryNoUI.Execute(context, sqlconn, (ExtCore_SqlConn sqlconnAttributes) =>
            {
                sqlimportline.BeginTran(sqlconnAttributes);
                Import_PrepareAttributeBuilders(sqlconnAttributes);
                sqlimportline.CommitTran(sqlconnAttributes);
                return SqlResult.OK;
            });
            if (sqlresult != SqlResult.OK)
            {
                ErrorMessage = "Unable to define the import attributes";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts an attribute item under the given parent; sqlvoterattribute is left on the new
        /// row, so its AttributeId is the new item's id.
        /// </summary>
        public void Import_CreateAttributeItem(ExtCore_SqlConn sqlconn, int intAttributeParentId, string strAttributeName)
        {
            sqlvoterattribute.SqlInitialize();
            sqlvoterattribute.AttributeParentId.Data = intAttributeParentId;
            sqlvoterattribute.AttributeName.Assign_Truncate(strAttributeName);
            sqlvoterattribute.IsFolder.Data = false;
            sqlvoterattribute.SqlInsert(sqlconn);
            sqlvoterattribute.CreateDataRow();
        }

        /// <summary>
        /// Inserts an attribute folder under the given parent; sqlvoterattribute is left on the
        /// new row, so its AttributeId is the new folder's id.
        /// </summary>
        public void Import_CreateAttributeFolder(ExtCore_SqlConn sqlconn, int intAttributeParentId, string strAttributeFolderName)
        {
            sqlvoterattribute.SqlInitialize();
            sqlvoterattribute.AttributeParentId.Data = intAttributeParentId;
            sqlvoterattribute.AttributeName.Assign_Truncate(strAttributeFolderName);
            sqlvoterattribute.IsFolder.Data = true;
            sqlvoterattribute.SqlInsert(sqlconn);
            sqlvoterattribute.CreateDataRow();
        }

        /// <summary>
        /// Each builder takes exactly one path: a folder name wins over an attribute name, which
        /// wins over a bare value. A builder with none of the three throws.
        /// </summary>
        public void ImportDetail_Set_AttributeBuilder(ExtCore_SqlConn sqlconn)
        {
            foreach (TrlCore_AttributeBuilder attributebuilderX in importrecord.listAttributeBuilders)
            {
                if (attributebuilderX.descstrAttributeFolderName != null)
                    ImportDetail_Set_AttributeBuilder_Nested(sqlconn, attributebuilderX);

                else if (attributebuilderX.descstrAttributeName != null)
                    ImportDetail_Set_AttributeBuilder_Basic(sqlconn, attributebuilderX);

                else if (attributebuilderX.descstrValue != null)
                    ImportDetail_Set_AttributeBuilder_Assignment(sqlconn, attributebuilderX, attributebuilderX.AttributeID);
                else
                    throw new ExtCore_Exception();
            }
        }

        /// <summary>
        /// Imports one parsed line in its own transaction: the matching voter (Find_RC) is
        /// updated, or a new one is inserted when none matches; then the line is marked imported
        /// in this run and the run's count is saved. Returns whether transactions are to be
        /// suspended, which this import never asks for.
        /// </summary>
        public bool ImportDetail(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoterxx, TrlCore_ImportRecord importrecord, TrlCore_SqlTable_ImportRun sqlimportrun, TrlCore_SqlTable_ImportLine sqlimportline)
        {
            bool flgCreated;

            sqlimportlineCurrent = sqlimportline;
            sqlimportline.BeginTran(sqlconn);

            if (Find_RC(sqlconn) == 0)
            {
                flgCreated = false;
            }
            else
            {
                sqlvoterxx.SqlInitialize();
                sqlvoterxx.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
                sqlvoterxx.CreateDate.Data = DateTime.Now.Date;
                sqlvoterxx.SqlInsert(sqlconn);
                flgCreated = true;
            }

            ImportDetail_Update(sqlconn, sqlvoterxx, importrecord);

            sqlimportline.ResetModifiedFlags();
            sqlimportline.ImportLineStatusId.Data = (int)TrlCore_Enum_ImportLineStatus.Imported;
            sqlimportline.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
            sqlimportline.ErrorText.Text = "";
            sqlimportline.SqlUpdate(sqlconn, sqlimportline.ImportLineId.Data);

            sqlimportrun.ResetModifiedFlags();
            sqlimportrun.LinesImported.Data = sqlimportrun.LinesImported.Data + 1;
            sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);

            sqlimportline.CommitTran(sqlconn);

            if (flgCreated) VoterCreateCount++;
            else VoterUpdateCount++;

            if (LineProcessed != null)
            {
                ImportLineEventArgs e = new ImportLineEventArgs();
                e.ImportJobId = sqlimportline.ImportJobId.Data;
                e.ImportRunId = sqlimportrun.ImportRunId.Data;
                e.ImportLineId = sqlimportline.ImportLineId.Data;
                e.Status = TrlCore_Enum_ImportLineStatus.Imported;
                e.CreatedNewRecord = flgCreated;
                e.ErrorMessage = "";
                LineProcessed(this, e);
            }
            return false;
        }

        /// <summary>
        /// Opens the run: its start date is set and its counts are cleared, in one transaction.
        /// </summary>
        public SqlResult NestedTransaction_ProcessRecordsPhase0(ExtCore_SqlConn sqlconn)
        {
            sqlimportrun.BeginTran(sqlconn);
            sqlimportrun.ResetModifiedFlags();
            sqlimportrun.DateProcessingStarted.Data = DateTime.Now;
            sqlimportrun.LinesImported.Data = 0;
            sqlimportrun.LinesRejected.Data = 0;
            sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);
            sqlimportrun.CommitTran(sqlconn);

            if (RunStarted != null)
            {
                RunStarted(this, GetImportRunEventArgs());
            }
            return SqlResult.OK;
        }

        /// <summary>
        /// After a failed line: the line's open transaction is rolled back, and in a new one the
        /// line is marked rejected in this run and the run's reject count is saved. Before the
        /// first ImportDetail call no line object is known yet, and only the count is saved.
        /// </summary>
        public SqlResult NestedTransaction_ResetSameRunWork(ExtCore_SqlConn sqlconn)
        {
            if (sqlconn.TransactionActive)
            {
                sqlimportrun.RollbackTran(sqlconn);
            }

            sqlimportrun.BeginTran(sqlconn);
            if (sqlimportlineCurrent != null)
            {
                sqlimportlineCurrent.ResetModifiedFlags();
                sqlimportlineCurrent.ImportLineStatusId.Data = (int)TrlCore_Enum_ImportLineStatus.Rejected;
                sqlimportlineCurrent.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
                sqlimportlineCurrent.SqlUpdate(sqlconn, sqlimportlineCurrent.ImportLineId.Data);
            }
            sqlimportrun.ResetModifiedFlags();
            sqlimportrun.LinesRejected.Data = sqlimportrun.LinesRejected.Data + 1;
            sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);
            sqlimportrun.CommitTran(sqlconn);
            return SqlResult.OK;
        }

        /// <summary>
        /// Closes the run, also after a cancel: its completion date is saved, and the
        /// cancelled or completed event is raised.
        /// </summary>
        public SqlResult NestedTransaction_ProcessRecordsPhase1(ExtCore_SqlConn sqlconn)
        {
            sqlimportrun.BeginTran(sqlconn);
            sqlimportrun.ResetModifiedFlags();
            sqlimportrun.DateProcessingCompleted.Data = DateTime.Now;
            sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);
            sqlimportrun.CommitTran(sqlconn);

            if (IJobControl.CancelFlag)
            {
                if (RunCancelled != null) RunCancelled(this, GetImportRunEventArgs());
            }
            else
            {
                if (RunCompleted != null) RunCompleted(this, GetImportRunEventArgs());
            }
            return SqlResult.OK;
        }

        ImportRunEventArgs GetImportRunEventArgs()
        {
            ImportRunEventArgs e = new ImportRunEventArgs();
            e.ImportJobId = sqlimportrun.ImportJobId.Data;
            e.ImportRunId = sqlimportrun.ImportRunId.Data;
            e.LinesInRun = sqlimportrun.LinesInRun.Data;
            e.LinesImported = sqlimportrun.LinesImported.Data;
            e.LinesRejected = sqlimportrun.LinesRejected.Data;
            e.DateProcessingStarted = sqlimportrun.DateProcessingStarted.Data;
            return e;
        }
    }
}
