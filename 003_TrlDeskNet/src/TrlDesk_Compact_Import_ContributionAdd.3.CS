using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDeskNet.TrlDesk_Panel_Form
    {
        public void ActionImport_TBImportFile()
        {                            // import routine based on schema
            int x = 0;

            if (ctlTable.SelectedIndex == -1)
            {               //must select a table
                ExtDesk_MessageBox.DisplayError(this, "Please select an import table");
                ctlTable.Focus();
            }
            else
            {

                int index;

                string strTempMessage;
                string strFileName;
                string strError = "";
                string strTemp = "";

                int i;
                int progressout = 0;
                int rowId;
                int step;
                string strTotalRows = "";

                DialogResult rc;
                FileInfo sourcefile;
                StringBuilder SbProgressMessage = new StringBuilder(300);

                bool blnEmailActive = context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data;

                ExtCore_LogBuilder logbuilder = new ExtCore_LogBuilder();
                logbuilder.MaxLines = 5000;

                //
                // dump selected column names for reject report
                //
                for (index = 0; index < sqlvoterimport.FieldList.Count; index++)
                {
                    ExtCore_DescObj field = sqlvoterimport.FieldList[index];
                    strTemp = strTemp + field.Name + ",";
                }
                strTemp += "[End]\n\n";

                logbuilder.AppendLine(strTemp);
                
                strFileName = FormSelectImport.ctlFileSource.Text;
                sourcefile = new FileInfo(strFileName);

                //
                // get import parms
                //
                IntDefaultPaymentMethod = ctlPaymentType.GetId();
                IntAccountFECTypeID = ctlAccountType.GetId();
               
                //
                // read import job
                //
                TrlCore_SqlTable_ImportJob sqlimportfile = new TrlCore_SqlTable_ImportJob(context);
                sqlimportfile.SelectColumn(sqlimportfile.ImportJobId);
                sqlimportfile.SelectColumn(sqlimportfile.FileName);
                sqlimportfile.SelectColumn(sqlimportfile.ImportJobStatusId);
                sqlimportfile.SelectColumn(sqlimportfile.LinesInFile);
                sqlimportfile.SqlRead(null, ctlTable.GetId());
 
                //
                //create import run
                //
                 TrlCore_SqlTable_ImportRun sqlimportrun = new TrlCore_SqlTable_ImportRun(context, true);

                //
                // load import lines
                //
                TrlCore_SqlTable_ImportLine sqlimportline = new TrlCore_SqlTable_ImportLine(context);
                sqlimportline.SelectColumn(sqlimportline.ImportLineId);
                sqlimportline.SelectColumn(sqlimportline.LineText);
                sqlimportline.SelectColumn(sqlimportline.ErrorText);
                sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);
                sqlimportline.SelectColumn(sqlimportline.ImportRunId);
                sqlimportline.AltWhere(sqlimportline.ImportJobId, "=", sqlimportfile.ImportJobId.Data);
                sqlimportline.WhereAnd(sqlimportline.ImportLineStatusId, "<>", 51318);
                sqlimportline.WhereAnd(sqlimportline.ImportLineStatusId, "<>", 54166);
                sqlimportline.SetOrder(sqlimportline.ImportLineId);
                sqlimportline.SqlLoad(null);

                IntVoters = sqlimportline.dtable.Rows.Count;
                x = IntVoters;
                if (IntVoters == 0)
                {                               // no records
                    strTempMessage = "No records in file \"" + strFileName + "\"";
                    ExtDesk_Util.DisplayError(strTempMessage);
                }
                else
                {
                    ExtCore_SqlConn sqlconn = OpenBulkConnection(sqlvoter.sqldatabase, "Import contributions");
                    if (sqlconn == null)
                    {
                        return;
                    }
                    try
                    {
                        int triggerStackLevel, triggerNesting, triggerEnabled;
                        if (context.global.Developer)
                        {
                            context.global.sqldatabasePrimary.GetTriggerStatus(out triggerStackLevel, out triggerNesting, out triggerEnabled);
                            if (triggerEnabled == 0) sqlconn.AuditTransactions = false;
                        }

                        // start import job
                        SqlResult rcx = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                        {
                            sqlimportrun.BeginTran(sqlconn);
                            sqlimportrun.ImportJobId.Data = sqlimportfile.ImportJobId.Data;
                            sqlimportrun.LinesInRun.Data = sqlimportline.dtable.Rows.Count;

                            sqlimportrun.DateProcessingStarted.Data = DateTime.Now;
                            sqlimportrun.SqlInsert(sqlconn);

                            sqlimportrun.CommitTran(sqlconn);
                            return SqlResult.OK;
                        }
                        );
                        if (rcx != SqlResult.OK)
                        {
                            return;
                        }

                        NewProgressOpen(1000, 150,120, false);
                        strTotalRows = ExtCore_Int32.GetFormatted(context, IntVoters + 1);

                        SqlResult rcxNote = CreateColumnMappingLogNote(sqlconn);
                        if (rcxNote == SqlResult.Fail)
                        {
                            return;
                        }

                        string strLastCampaignName = "";
                        if (sqlvoterimport.MultiCommittee_String != null)      // check if multicampaigns
                        {
                            NewProgressReset(IntVoters);
                            NewProgressMessage(IntVoters.ToString() + " Records to Check for Campaigns");

                            //
                            // Check if creating additional campaign names from interchage
                            //

                            try
                            {
                                strLastCampaignName = "";
                                for (rowId = 0; rowId < sqlimportline.dtable.Rows.Count; rowId++)
                                {
                                    sqlimportline.GetData(rowId);
                                    strTemp = sqlimportline.LineText.Text;
                                    strError = "";

                                    //
                                    // remove garbace codes not in file, may have to remove bad character codes
                                    //
                                    if (context.global.Developer)
                                    {
                                        strTemp = TrlCore_Util.StripInvalidChar_ISO8859_1(context, strTemp);
                                    }

                                    //
                                    // update progress bar
                                    //
                                    step = TrlCore_Util.GetProgressStep(context, progressout, context.global.Developer);
                                    if (progressout % step == 0)
                                    {
                                        SbProgressMessage.Length = 0;
                                        SbProgressMessage.AppendFormat("Importing: Processing line {0} of {1} lines.{2}", ExtCore_Int32.GetFormatted(context, progressout), strTotalRows, "\n");
                                        NewProgressMessage(SbProgressMessage.ToString());
                                        NewProgressStep(step);
                                        SbProgressMessage.Length = 0;
                                        if (NewProgressCancel)
                                        {
                                            rc = ExtDesk_MessageBox.VerifyIntent((object)this, "You have requested cancelling the import.\n Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
                                            if (rc == DialogResult.OK)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                NewProgressCancel = false;      // keep going
                                            }
                                        }
                                    }

                                    progressout++;

                                    strError = Import_Delimited_FindDESC(strTemp);
                                    if (strError != "")
                                    {         // stop on these errors.  Can't recover from these.
                                        CreateImportError(sqlvoterimport, logbuilder, strTemp, strError);
                                        continue;
                                    }
                                    else
                                    {
                                        //
                                        // check if create additional campaigns on and if there is a argument campaign
                                        //
                                        if (sqlvoterimport.MultiCommittee_String.Text.Trim() != "")
                                        {
                                            SqlResult rcx2 = CheckforCampaigns_AddCampaign(sqlconn, ref strLastCampaignName);
                                            if (rcx2 == SqlResult.Fail)
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }

                                context.global.sqldatabasePrimary.LoadCached_GetCommittees(true);
                            }
                            finally
                            {
                                progressout = 0;
                            }
                        }

                        NewProgressClose();
                        NewProgressOpen(IntVoters);
                        strTotalRows = ExtCore_Int32.GetFormatted(context, IntVoters);
                        NewProgressMessage(strTotalRows + " Records to Import");


                        IntCountCreateVoter = 0;
                        IntCountUpdateVoter = 0;
                        IntCountContributionAdd = 0;

                        string strDeclareVariables;

                        strDeclareVariables = "DECLARE @SAVEIDENTITYKEY int\n";
                        sqlvoter.sqldatabase.BatchHeader = strDeclareVariables;
                        sqlvoter.sqldatabase.BatchHeader += VoterImportAddress.sqlvoteraddress.DeclareSQLVariables_Batch();
                        sqlvoter.sqldatabase.BatchHeader += VoterImportAddress.sqladdress.DeclareSQLVariables_Batch();
                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImportAddress.Addr1IDVarName + " int\n";
                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoteraddress.AddressId.SqlVarName + " int\n";

                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainHomeId.SqlVarName + " int\n";
                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMainWorkId.SqlVarName + " int\n";
                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressMailingId.SqlVarName + " int\n";
                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressDefaultDisplayId.SqlVarName + " int\n";
                        sqlvoter.sqldatabase.BatchHeader += "DECLARE " + sqlvoter.AddressRegistrationId.SqlVarName + " int\n";

                        if (VoterImportAddress.FlgSecondAddress)
                        {
                            sqlvoter.sqldatabase.BatchHeader += "DECLARE " + VoterImportAddress.Addr2IDVarName + " int\n";
                        }

                        try
                        {
                            DateTime dtStart = DateTime.Now;
                            int iOutput = 0;

                            for (rowId = 0; rowId < sqlimportline.dtable.Rows.Count; rowId++)
                            {

                                sqlimportline.GetData(rowId);
                                strTemp = sqlimportline.LineText.Text;
                                strError = "";

                                iOutput++;
                                
                                // output progress if 1 second elapsed since last output
                                if ((DateTime.Now - dtStart).TotalMilliseconds > 1000)
                                {
                                    dtStart = DateTime.Now;
                                    NewProgressMessage(strTotalRows + " Contribution records to Import, Processed:" + ExtCore_Int32.GetFormatted(context, progressout));
                                    NewProgressStep(iOutput);
                                    iOutput = 0;
                                }

                                if (NewProgressCancel)
                                {
                                    rc = ExtDesk_MessageBox.VerifyIntent((object)this, "You have requested cancellation of this import.  Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
                                    if (rc == DialogResult.OK)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        NewProgressCancel = false;      // keep going
                                    }
                                }
 
                                progressout++;

                                strError = Import_Delimited_FindDESC(strTemp);
                                if (strError != "")
                                {         // stop on these errors.  Can't recover from these.
                                    CreateImportError(sqlconn, sqlimportrun, sqlimportline, strError);
                                    continue;
                                }
                                strTemp = "";
                                for (i = 0; i < sqlvoterimport.FieldList.Count; i++)
                                {
                                    ExtCore_DescObj field = sqlvoterimport.FieldList[i];
                                    strTemp = strTemp + field.GetExportValue("MM/DD/YYYY HH:MM", true) + ",";
                                }

                                SqlResult rcx2 = Import_Detail(sqlconn, sqlvoter, sqlvoterimport, logbuilder, strTemp, sqlimportrun, sqlimportline);
                                if (rcx2 == SqlResult.Fail)
                                {                     // SQL failure
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            NewProgressClose();

                        }

                        SqlResult rcx2x = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                        {
                            // end import job
                            sqlimportrun.ResetModifiedFlags();
                            sqlimportrun.BeginTran(sqlconn);
                            sqlimportrun.DateProcessingCompleted.Data = DateTime.Now;
                            sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);

                            sqlimportrun.CommitTran(sqlconn);
                            return SqlResult.OK;
                        }
                        );
                        if (rcx2x != SqlResult.OK)
                        {
                            return;
                        }

                    }
                    finally
                    {

                        sqlconn.Close();

                    }
                    MessageBox.Show(x.ToString() + " Contributions to import.\n\n "
                        + IntCountCreateVoter.ToString() + " " + context.global.VoterTitlePlural + " Created.\n "
                      + IntCountUpdateVoter.ToString() + " " + context.global.VoterTitlePlural + " Updated.\n "
                        + IntCountContributionAdd.ToString() + " Contributions added.");
                    
                    ReturnToParentForm(DialogResult.OK);
                }
            }
        }
        public SqlResult CheckforCampaigns_AddCampaign(ExtCore_SqlConn sqlconn, ref string strLastGroupName)
        {
            int intMultiCommitteeFind;
            string strMultiCommitteeName = "";

            strMultiCommitteeName = sqlvoterimport.MultiCommittee_String.Text.Trim();
            if (strLastGroupName == strMultiCommitteeName)
            {      // same group name, exit fast
                return SqlResult.OK;
            }

            intMultiCommitteeFind = context.global.sqldatabasePrimary.FindCommittee(strMultiCommitteeName);
            strLastGroupName = strMultiCommitteeName;
            if (intMultiCommitteeFind == -1)
            {                   // group not found, create
                SqlResult rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                {
                    TrlCore_SqlTable_Committee sqlcommittees = context.global.sqldatabasePrimary.sqlcommittees;

                    sqlcommittees.BeginAuditTran(sqlconn);
                    sqlcommittees.SqlInitialize();
                    sqlcommittees.CommitteeName.Assign_Trim_Truncate(strMultiCommitteeName);
                    sqlcommittees.ElectionId.Data = 1;               // election id # 1 is always general
                    sqlcommittees.SqlInsert(sqlconn);
                    sqlcommittees.CreateDataRow();
                    sqlcommittees.CommitAuditTran(sqlconn, sqlcommittees.TableId, sqlcommittees.CommitteeId.Data, "Create committee : " + sqlcommittees.GetDescription());
  
                    intMultiCommitteeFind = context.global.sqldatabasePrimary.FindCommittee(sqlconn,strMultiCommitteeName, true);
                    if (intMultiCommitteeFind == -1)
                    {
                        throw new ExtCore_Exception("Committee \"" + strMultiCommitteeName + "\" not found.");
                    }
                    return SqlResult.OK;
                }
                );
                if (rc == SqlResult.Fail) return SqlResult.Fail;
            }
            return SqlResult.OK;
        }
        public void CreateColumnControl_New(ExtCore_ArrayList arraylistColumnNames, int intId)
        {
            ExtDeskNet.ExtDesk_ComboBox comboBox;
            int blankCount = 0;
            int i;
            string strTemp;
            int intImportFileType = FormSelectImport.ctlImportFileType.GetId();

            foreach (ExtDeskNet.ExtDesk_ComboBox name in (ArrayList)ListBoxName)                           // remove existing form fields
            {
                ctlViews.RemoveEmbeddedControl(name);
                name.Dispose();
            }

            if (ctlViews.Items.Count > 0) ctlViews.Clear();         // remove existing items from list view
            ListBoxName.Clear();

            for (i = 0; i < intId; i++)
            {
                strTemp = (string)arraylistColumnNames[i];
                if (strTemp == "")
                {
                    blankCount++;
                    strTemp = string.Format("<Blank Column Heading {0}>", blankCount);

                }

                comboBox = ListBoxChoicesNew_MapFields(strTemp);
                CreateColumnControl_New_Add(strTemp);
                ListBoxName.Add(comboBox);
                ctlViews.AddEmbeddedControl((ExtDeskNet.ExtDesk_ComboBox)ListBoxName[i], 1, i);
            }
        }
        //
        // Create the name columns
        // 
        public void CreateColumnControl_New_Add(string strTemp)
        {
            ListViewItem lvi;

            lvi = new ListViewItem(strTemp);
            lvi.ImageIndex = 0;
            lvi.SubItems.Add("");
            lvi.Selected = true;
            lvi.Focused = true;
            ctlViews.Items.Add(lvi);
            ctlViews.Refresh();
        }
        private SqlResult CreateColumnMappingLogNote(ExtCore_SqlConn sqlconn)
        {
            //
            // create note record
            //
            StringBuilder SbMessage = new StringBuilder((70 * ctlViews.Items.Count));
            TrlCore_SqlTable_Voter sqlvotertemp = new TrlCore_SqlTable_Voter(context);
            sqlvotertemp.SqlInitialize();

            SbMessage.AppendFormat("Import Contributions Column Mapping. {0}{1}", "\n", "\n");
            SbMessage.AppendFormat("{0} Add new {1}{2}{3}", "\n", context.global.VoterTitlePlural, ctlAddNew.Text.Trim(), "\n");
            if (ctlIgnoreDuplicate.Checked) SbMessage.AppendFormat(" Allow duplicates{0}", "\n");
            if (ctlDoNotSetThankyouOnImport.Checked) SbMessage.AppendFormat(" Do NOT set Thank You{0}", "\n");
            if (ctlAllowZeroContributions.Checked) SbMessage.AppendFormat("{0} Allow $0 Contributions", "\n", "\n");
            SbMessage.AppendFormat(" Payment Type is: {0}{1}", ctlPaymentType.Text.Trim(), "\n");
            SbMessage.AppendFormat(" Account Type is: {0}{1}", ctlAccountType.Text.Trim(), "\n");
            SbMessage.AppendFormat(" {0}{1}", ctlElection.Text.Trim(), "\n");
            SbMessage.AppendFormat(" {0}", "\n");
            SbMessage.AppendFormat("Column Name From Data (Maps To Trail Blazer Column)");
            SbMessage.AppendFormat("{0}", "\n");
            SbMessage.AppendFormat("{0}", "\n");
            ExtDesk_ComboBox comboBox;

            for (int i = 0; i < ctlViews.Items.Count; i++)
            {
                comboBox = (ExtDesk_ComboBox)ListBoxName[i];
                SbMessage.AppendFormat("{0} ({1}){2}", ctlViews.GetItemValue(i, 0), comboBox.Text.Trim(), "\n");
            }

            // add note
            SqlResult rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
            {

                sqllog.BeginAuditTran(sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc() + "Import data mapping");
                sqllog.SqlInitialize();
                sqllog.DateTimeCreated.Data = DateTime.Now;
                sqllog.OwnerType.Data = sqlvotertemp.GetClassId();
                sqllog.OwnerId.Data = context.global.LogonUserIdFromVoterTable;
                sqllog.LogTypeId.Data = 1;
                sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
                sqllog.Content.Assign_Trim_Truncate(SbMessage.ToString());
                sqllog.SqlInsert(sqlconn);
                sqllog.CommitAuditTran(sqlconn);
                return SqlResult.OK;
            }
              );

            if (rc == SqlResult.Fail) return SqlResult.Fail;
            return SqlResult.OK;
        }
        public void CreateImportError(TrlCore_SqlTable_Voter_Import sqlvoterimport, ExtCore_LogBuilder logbuilder, string strLine, string strMessage)
        {
            string strLogLine;

            StrNotInstalled = "Error";
            strLogLine = "";
            strLogLine += strLine;
            strLogLine += "\n";
            strLogLine = strLogLine + ", " + strMessage;
            logbuilder.AppendLine(strLogLine);
        }
        public void CreateImportError(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportRun sqlimportrun,TrlCore_SqlTable_ImportLine sqlimportline,string strMessage)
        {
            bool blnNested = false;
            if (!sqlconn.TransactionActive)
            {
                sqlimportline.BeginTran(sqlconn);
                blnNested = true;

            }
      
            sqlimportline.ImportLineStatusId.Data  = 51319;
            sqlimportline.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
             sqlimportline.ErrorText.Text = strMessage;

            sqlimportline.SqlUpdate(sqlconn, sqlimportline.ImportLineId.Data);
            sqlimportrun.ResetModifiedFlags();            
            sqlimportrun.LinesRejected.Data++;

            sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);

            if (blnNested) sqlimportline.CommitTran(sqlconn);
         }
        private void DumpImportDataToConsole()
        {
            int i;
            //
            // write first line to avoid skipping excel blank lines
            //
            string strTemp = StreamReaderCSV.ReadLine();
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ": " + strTemp);
            while (strTemp != null)
            {
                strTemp = strTemp.Trim();
                if (strTemp == null || strTemp.Length == 0)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ": blank line");
                }
                string[] strField = ExtCore_Util.ParseDelimited(context, strTemp, ',');
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ": # of items in line - " + strField.Length.ToString());
                for (i = 0; i < strField.Length; i++)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ": " + strField[i]);

                }

                strTemp = StreamReaderCSV.ReadLine();
            }

        }

        public static void EmailToMarkToEnableEmails(TrlCore_Context context, string strName, string strSource, string strMessage, string strAlviriaOrSupport)
        {
        }

        public static void EmailToMarkToEnableEmails(TrlCore_Context context, string strSource, string strMessage)
        {
            EmailToMarkToEnableEmails(context, "<unknown>", strSource, strMessage, "Alviria");
        }

    }
}
