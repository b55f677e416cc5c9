/*
 * Adds the N.C.-specific steps to the disclosure report card: building the parameter and content
 * tabs, restoring and saving form parameters, writing the generated report text to a .cfd file,
 * and reloading a filed report read-only. New reports (CreateNewFlag true) get editable controls
 * whose defaults come from registry values read by RestoreSavedParms and written by SaveParms.
 * Existing reports are rebuilt from the stored disclosure record by SetUpReadOnlyReport.
 * SaveReport writes sbContent to disk and then copies control values into sqldisclosurereport
 * before StandardUpdate, so the Misc columns written by SaveNcDisclosureReportFields must match
 * the ones SetUpReadOnlyReport reads back. The remaining members build SQL table objects for
 * transaction sums and invoice candidates, classify expenditure types by their description text,
 * and locate sections and amendment codes inside report lines.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    //=========================================================================
    //=========================================================================
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {
        //-------------------------------------------------------------------------
        public void GetSqlTransaction()
        {
            // Each call creates a fresh transaction table object, which discards any WHERE clause
            // set on an earlier one. Only these five columns are requested by later queries on it.
            sqlTransaction = new TrlCore_SqlTable_Transaction(context);
            sqlTransaction.SelectColumn(sqlTransaction.AccountId);
            sqlTransaction.SelectColumn(sqlTransaction.Date);
            sqlTransaction.SelectColumn(sqlTransaction.DepositAmount);
            sqlTransaction.SelectColumn(sqlTransaction.PaymentAmount);
            sqlTransaction.SelectColumn(sqlTransaction.TransactionTypeId);
        }
        //-------------------------------------------------------------------------
        public void GetTransActionCycleSum()
        {
            ExtCore_SqlConn sqlconn = null;
            string strWhereChargeCycle;
            string strWherePeriodCycle;
            string strWhereFull;

            // The transaction table is built lazily: the first call sets it up and later calls
            // reuse the same object.
            if (sqlTransaction == null) GetSqlTransaction();
            // The filter pairs a fixed type test on CL011379 with a date range on CL011372 that
            // runs from dtBeginCycle to dtEndingPeriod. Both dates must already be set when this
            // method runs.
            strWhereChargeCycle = "CL011379 = 4";
            strWherePeriodCycle = ExtCore_SqlTable.StringFromDateRange(context, sqlTransaction, "CL011372",
                                                                       dtBeginCycle, dtEndingPeriod);
            // Each part is wrapped in its own parentheses, so the AND applies to each part as a
            // whole, whatever text the range helper returns.
            strWhereFull = "(" + strWhereChargeCycle + ") AND (" + strWherePeriodCycle + ")";
            // strWhere is overwritten rather than appended to, so a filter left from an earlier
            // query on this object is dropped.
            sqlTransaction.strWhere = strWhereFull;
            // The sum of CL011376 over the matching rows becomes decSumBankChargesCycle.
            decSumBankChargesCycle = sqlTransaction.GetSumDecimal(sqlconn, "CL011376");
        }
        //-------------------------------------------------------------------------
        protected void GetUnpaidInvoiceCycleSums()
        {
            // Use the value avalailbe from above
            decSumInvOwedCycle = decSumInvOwedPeriod;
            // This call runs after the copy above, so decSumInvOwedPeriod must be computed before
            // this method is called. Otherwise the cycle total carries a stale period value.
            GetSqlInvoicesForReportCycle();
        }
        //-------------------------------------------------------------------------WV-23949
        private bool IsCoordinatedExpenditure(int intId)
        {
            string strExpendtitureType;
            bool returnVal = false;
            TrlCore_SqlTable_ExpenditureType sqlExpendituretype = context.global.sqlexpendituretype;

            // This is a linear scan of the global expenditure-type table. GetData loads row intCtr
            // into the table's fields, so after the break ExpenditureType holds the text of the
            // matching row. If no id matches, the loop ends on the last row and that row's text is
            // the one tested.
            for (int intCtr = 0; intCtr < sqlExpendituretype.dtable.Rows.Count; intCtr++)
            {
                sqlExpendituretype.GetData(intCtr);
                if (sqlExpendituretype.ExpenditureTypeId.Data == intId)
                {
                    break;
                }
            }

            // The test is a lower-case substring match, so any type whose description contains the
            // phrase counts, whatever its letter case.
            strExpendtitureType = sqlExpendituretype.ExpenditureType.Text.ToLower();
            if (strExpendtitureType.Contains("coordinated expenditure")) returnVal = true; else returnVal = false;
            return returnVal;
        }
        /// <summary>
        /// Maps an expenditure type id to "S", "O" or an empty string. It finds the description
        /// with the same row scan that IsCoordinatedExpenditure uses.
        /// </summary>
        private string IsExpendSupportOrOppose(int intId)
        {
            string strExpendtitureType;
            string strReturnValue;
            TrlCore_SqlTable_ExpenditureType sqlExpendituretype = context.global.sqlexpendituretype;

            for (int intCtr = 0; intCtr < sqlExpendituretype.dtable.Rows.Count; intCtr++)
            {
                sqlExpendituretype.GetData(intCtr);
                if (sqlExpendituretype.ExpenditureTypeId.Data == intId)
                {
                    break;
                }
            }

            strExpendtitureType = sqlExpendituretype.ExpenditureType.Text.ToLower();

            // Order matters here. The support phrases are tested first, so a description that
            // contains both "supporting" and "opposing candidate" yields "S". Coordinated
            // expenditures also count as support. A description matching none of the phrases
            // yields an empty string.
            if (strExpendtitureType.Contains("contribution to") ||
                strExpendtitureType.Contains("supporting") ||
                strExpendtitureType.Contains("coordinated expenditure")) strReturnValue = "S";
            else if (strExpendtitureType.Contains("opposing candidate")) strReturnValue = "O";
            else strReturnValue = "";
            return strReturnValue;
        }
        //-------------------------------------------------------------------------WV-23949
        private bool IsReceiptPreviouslyReported(string strId)
        {
            bool returnValue = false;
            // An empty prior-disclosure table returns false without scanning.
            if (sqlPriorDisclosureInPeriod.dtable.Rows.Count == 0) return returnValue;

            // The loop stops at the first prior report whose stored content contains strId.
            // Because this is a plain Contains, the id matches anywhere in the text, including
            // inside a longer token; for example, "12" matches within "3120".
            for (int intCtr = 0;
                intCtr < sqlPriorDisclosureInPeriod.dtable.Rows.Count && returnValue == false;
                intCtr++)
            {
                sqlPriorDisclosureInPeriod.GetData(intCtr);
                returnValue = sqlPriorDisclosureInPeriod.ReportContent.Text.Contains(strId);
            }

            return returnValue;
        }
        //-------------------------------------------------------------------------
        public static void Launch(object sender, EventArgs eventargs)
        {
            // This is a static event handler: the sender supplies the calling context, and a new
            // card is built for it and opened as an MDI form. Each call opens a separate card.
            TrlCore_Context callingcontext = (TrlCore_Context)sender.GetContext();
            TrlDesk_Card_Disclosure_NC tridCard;

            tridCard = new TrlDesk_Card_Disclosure_NC(callingcontext, null);
            tridCard.LaunchAsMDIForm(null);
        }
        //-------------------------------------------------------------------------
        public void OnCheckedChanged_AmendNcReport(object sender, EventArgs evArgs)
        {
            // The amendment number can be edited only while the amend box is checked. Unchecking
            // the box disables the field but keeps its value, which SaveParms and
            // SaveNcDisclosureReportFields still store.
            if (ctlAmendNcReport.Checked) ctlAmendmentSequence.Enabled = true;
            else ctlAmendmentSequence.Enabled = false;
        }
        //-------------------------------------------------------------------------
        public void OnClick_OpenFolderLocation(
            object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            // Thin wrapper that lets the link label event signature reach the shared folder
            // action.
            ActionOpenFolderLocation(sender, evLinkArgs);
        }
        //-------------------------------------------------------------------------
        public void OnClick_OpenNcSBOELogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            ActionOpenNcSboeLogin(sender, evLinkArgs);
        }
        //-------------------------------------------------------------------------WV-23431
        public void OnLeave_AccountBalance(object sender, EventArgs eventargs)
        {
            // Runs whenever focus leaves an account balance control, so the period beginning
            // balance follows the per-account entries as they are edited.
            ctlPeriodBeginningBalance.Data = CalculateTotalStartingBalance();
        }
        //-------------------------------------------------------------------------
        public override void OnSelectedIndexChanged_ReportType(object sender, EventArgs eventargs)
        {

            // GetNcReportType refreshes the report-type flags from the new selection. Everything
            // below reads those flags, so this call must come first.
            GetNcReportType();
            if (isElectioneeringReport) ctlUserSegregatedAccount.Enabled = true;
            else
            {
                // The check is cleared before the box is disabled, so a hidden segregated-account
                // choice is not saved with a report that is not electioneering.
                ctlUserSegregatedAccount.Checked = false;
                ctlUserSegregatedAccount.Enabled = false;
            }
            if (isSpecialReport) ctlSpecialReportName.Enabled = true;
            else
            {
                ctlSpecialReportName.Enabled = false;
                // The name is blanked when the field is disabled, so SaveParms and
                // SaveNcDisclosureReportFields store an empty special name for every other report
                // type.
                ctlSpecialReportName.Text = "";
            }

            //-------------------------------------------------------------------------WV-23142
            if (is48HourReport)
            {
                // A 48-hour report sets the contribution itemization threshold to 1000. Every
                // other report type sets it to -10000.
                sqldisclosurespec.ContributionItemizationTh.Data = new decimal(1000); // has to be atleast 1000$
            }
            else
            {
                sqldisclosurespec.ContributionItemizationTh.Data = Decimal.Negate(new decimal(10000));
            }
            //-------------------------------------------------------------------------WV-23142
        }
        //-------------------------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // The specification check runs for both new and existing reports. A new report then
            // gets the editable layout from the base class and returns here.
            VerifySpecificationFullySet();
            if (CreateNewFlag == true) { base.PrepareControls(panel, layout); return; }

            // An existing report is shown read-only. The layout argument is replaced with the
            // parameters tab's own layout, and both tabs have edit operations disabled once they
            // are built.
            isExistingReport = true;
            tabpageParameters = CreateTabPage("Parameters");
            layout = tabpageParameters.OpenLayout();
            CreateTabPage_Parameters(layout);
            tabpageParameters.CloseLayout();
            tabpageParameters.DisableEditOperations();
            //
            ExtDesk_TabPage tabpageContent = CreateTabPage("Content");
            // The content tab is created after the parameters tab, so the tabs appear in the order
            // Parameters, then Content.
            CreateTabPage_Content(tabpageContent);//Form Gen.
            tabpageContent.DisableEditOperations();
        }
        //-------------------------------------------------------------------------
        protected override void PrepareControlsAfterBind()
        {
            if (CreateNewFlag == false)
            {
                // An existing report only reloads values from its stored record. The list filling
                // and registry restore below apply to new reports only.
                SetUpReadOnlyReport();
            }
            else
            {
                base.PrepareControlsAfterBind();
                int intCtr;
                int intDefaultDate;

                intDefaultDate = DateTime.Now.Year;
                // Fills the year list with 29 entries. With current year Y, the ids run from Y-14
                // to Y+14, so a stored year outside that window has no entry to select.
                for (intCtr = intDefaultDate - 14; intCtr <= intDefaultDate + 14; intCtr++)
                {
                    ctlReportYear.Add(intCtr.ToString(), intCtr);
                }
                ctlReportType.AutoSizeDropDownWidth();
                ctlElectionCycle.AutoSizeDropDownWidth();

                // Registry defaults are restored only after the year list is filled, because the
                // restore selects entries by id in these lists. The period balance is computed
                // after that.
                RestoreSavedParms();
                ctlPeriodBeginningBalance.Data = CalculateTotalStartingBalance();
                ctlSaveReport.Enabled = false;
            }
        }
        //-------------------------------------------------------------------------
        private string RemoveAnyAmendmentData(string str1, string strLine)
        {
            char chrQuote = '"';
            int intRefPos = -1;
            int intTemp, intAmenedmentCodeTop;
            string strReturn = "";
            //---------------------------------------
            switch (str1)
            {
                // Each section has its own locator for the position of the amendment code within a
                // line. A section name not listed here returns an empty string instead of the
                // line.
                case strSection__04_Account: intRefPos = FindAmendCodeInAccountLine(strLine); break;
                case strSection__05_Debt: intRefPos = FindAmendCodeInDebtLine(strLine); break;
                case strSection__06_DebtItem: intRefPos = FindAmendCodeInDebtItemLine(strLine); break;
                case strSection__07_Expenditure: intRefPos = FindAmendCodeInExpenditureLine(strLine); break;
                case strSection__08_Receipt: intRefPos = FindAmendCodeInReceiptLine(strLine); break;
                case strSection__09_LoanItem: intRefPos = FindAmendCodeInLoanItemLine(strLine); break;
                case strSection__10_Transfer: intRefPos = FindAmendCodeInTransferLine(strLine); break;
                case strSection__11_Name: intRefPos = FindAmendCodeInNameLine(strLine); break;
                default: return "";
            }
            //-------------------------------------
            if (intRefPos > 1 && intRefPos < strLine.Length)
            {
                // If the characters at intRefPos-1 and intRefPos are not both quotes, the
                // character at intRefPos is removed. Then the text between the nearest quote
                // before intRefPos-3 and intRefPos-3 is cut. If both characters are quotes, the
                // line is returned as it is.
                intAmenedmentCodeTop = intRefPos - 3;
                //
                if (strLine[intRefPos - 1] != chrQuote ||
                    strLine[intRefPos + 0] != chrQuote)
                {
                    // Worked example: with a quote at index 10 and intRefPos 15, the character at
                    // 15 is removed first, which leaves indexes below 15 unchanged. The backward
                    // scan starts at 11 and stops at the quote at 10. Then Remove(11, 1) cuts the
                    // single character at index 11.
                    strReturn = strLine.Remove(intRefPos, 1);
                    intAmenedmentCodeTop = intRefPos - 3;
                    //
                    intTemp = intAmenedmentCodeTop - 1;
                    // Precondition: the line must hold a quote somewhere before
                    // intAmenedmentCodeTop for this backward scan to stop.
                    while (strReturn[intTemp] != '\"') { intTemp--; }
                    strReturn = strReturn.Remove(intTemp + 1, intAmenedmentCodeTop - intTemp - 1);
                }
                else
                {
                    strReturn = strLine;
                }
            }
            else
            {
                strReturn = strLine;
            }
            //-------------------------------------
            return strReturn;
        }
        //-------------------------------------------------------------------------
        protected void RestoreSavedParms()
        {
            // Only new reports restore registry defaults. An existing report keeps the values read
            // from its own record.
            if (CreateNewFlag == true)
            {
                int intCtr;
                intCtr = context.global.GetSqlRegistryInt(null, (int)TrlCore_Enum_Key.Disclosure_ReportType);

                // A stored report type id of 0 or 1 is ignored, and the list keeps its current
                // selection.
                if (intCtr > 1) ctlReportType.SetIndex_Id(intCtr);

                ctlCycleBeginningBalance.Data = context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Disclosure_CycleBeginBalance);
                ctlAmendNcReport.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Disclosure_Amendment, false);
                ctlAmendmentSequence.Data = context.global.GetSqlRegistryInt(null, (int)TrlCore_Enum_Key.Disclosure_AmendmentNumber, 0);
                ctlNumberFundraisers.Data = context.global.GetSqlRegistryInt(null, (int)TrlCore_Enum_Key.Disclosure_NC_FundraisersHeld, 0);
                ctlReportVersionCodeDIS.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Disclosure_NC_ReportVersionDIS, true);
                // GetNcReportType must run before the special-name step below, because
                // isSpecialReport decides whether that name is read at all.
                if (ctlReportType.SelectedIndex > -1) GetNcReportType();

                string strTemp;

                // Get local special report name
                if (isSpecialReport) strTemp = context.global.GetSqlRegistry(null, (int)TrlCore_Enum_Key.Disclosure_NC_SpecialReportName);
                else strTemp = null;

                // A missing stored name, or a report type that is not special, leaves the box
                // empty rather than null.
                if (strTemp == null) strTemp = "";
                ctlSpecialReportName.Text = strTemp;

                //   Need to set ctlSpecialReportName before turning on
                if (isSpecialReport) ctlSpecialReportName.Enabled = true;

                // Get local election year
                intCtr = context.global.GetSqlRegistryInt(null, (int)TrlCore_Enum_Key.Disclosure_ReportYear);
                // A stored year of 0 or 1 falls back to the current year. When called from
                // PrepareControlsAfterBind, the current year is always inside the ±14 window
                // already filled there.
                if (intCtr > 1) ctlReportYear.SetIndex_Id(intCtr);
                else
                {
                    intCtr = DateTime.Now.Year;
                    ctlReportYear.SetIndex_Id(intCtr);
                }

                ctlUserSegregatedAccount.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Disclosure_NC_UserSegregatedAccount, false);
            }
        }
        //-------------------------------------------------------------------------
        public void SaveFullReport(string strFileName)
        {
            string strFileOut;
            FileInfo fi;
            TextWriter tw = null;

            //Get the file save path            
            strFileOut = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Output goes to a fixed NC subfolder under the user's Documents folder. strReportPath
            // is set to that folder only when it is empty, so an earlier path is kept.
            strFileOut = strFileOut + @"\" + "Trail Blazer" + @"\" + @"StateRpts" + @"\" + "NC";
            if (strReportPath.Length < 1) strReportPath = strFileOut;

            // The folder is created if missing, before strFileName is appended to the path.
            if (!Directory.Exists(strFileOut)) Directory.CreateDirectory(strFileOut);
            strFileOut = strFileOut + @"\" + strFileName;
            //-------------------------------------
            //Measure capacity to match /n/r
            sbFullReport = new StringBuilder(sbContent.Capacity);
            sbFullReport.AppendLine(sbContent.ToString());

            try
            {
                //Write the file
                fi = new FileInfo(strFileOut);
                tw = fi.CreateText();
                tw.Write(sbFullReport.ToString());
            }
            catch (Exception)
            {
                // Any failure while opening or writing the file is shown in a message box and not
                // rethrown, so callers get no signal that the save failed.
                MessageBox.Show("Error attempting to create file \"" + strFileOut + "\".");
            }
            finally
            {
                // The finally block flushes and closes the writer even after a write error. If
                // CreateText failed, tw is still null and nothing is closed.
                if (tw != null)
                {
                    tw.Flush();
                    tw.Close();
                }
            }
        }
        //-------------------------------------------------------------------------
        protected void SaveNcDisclosureReportFields()
        {
            string strTemp = "";
            //---------------------------------
            sqldisclosurereport.MiscInt1.Data = ctlReportYear.GetId();
            sqldisclosurereport.BeginCycleCash.Data = ctlCycleBeginningBalance.Data;
            sqldisclosurereport.AmendedReport.Data = ctlAmendNcReport.Checked;
            sqldisclosurereport.AmendmentNumber.Data = ctlAmendmentSequence.Data;
            sqldisclosurereport.MiscInt2.Data = ctlNumberFundraisers.Data;
            sqldisclosurereport.MiscStr1.Text = ctlSpecialReportName.Text;
            sqldisclosurereport.MiscFlg1.Data = ctlReportVersionCodeDIS.Checked;
            sqldisclosurereport.MiscFlg2.Data = ctlUserSegregatedAccount.Checked;
            // The per-account balances are stored as one encoded string.
            // SetUpReadOnlyReport_Accounts later splits it into id=amount pairs separated by '|'.
            strTemp = EncodeDictionaryAccountBalance();
            sqldisclosurereport.MiscStr2.Text = strTemp;
            sqldisclosurereport.MiscFlg3.Data = ctlBestEffortsData.Checked;
        }
        //-------------------------------------------------------------------------
        protected void SaveParms()
        {
            ExtCore_SqlConn sqlconn = null;
            // Registry defaults are written only when context.global.Developer is true. Otherwise
            // the method returns before any transaction is opened.
            if (context.global.Developer == false) return;

            // All registry writes share one audit transaction, opened here and committed after the
            // last write.
            context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 0, 0, "Set Registry");
            context.global.SetRegistryDecimal(sqlconn, (int)TrlCore_Enum_Key.Disclosure_CycleBeginBalance, ctlCycleBeginningBalance.Data);
            context.global.SetRegistryBool(sqlconn, (int)TrlCore_Enum_Key.Disclosure_Amendment, ctlAmendNcReport.Checked);
            context.global.SetRegistryInt(sqlconn, (int)TrlCore_Enum_Key.Disclosure_AmendmentNumber, ctlAmendmentSequence.Data);
            context.global.SetRegistryInt(sqlconn, (int)TrlCore_Enum_Key.Disclosure_NC_FundraisersHeld, ctlNumberFundraisers.Data);
            context.global.SetRegistryBool(sqlconn, (int)TrlCore_Enum_Key.Disclosure_NC_ReportVersionDIS, ctlReportVersionCodeDIS.Checked);
            context.global.SetRegistryInt(sqlconn, (int)TrlCore_Enum_Key.Disclosure_ReportYear, 0, ctlReportYear.GetId());
            context.global.SetRegistryBool(sqlconn, (int)TrlCore_Enum_Key.Disclosure_NC_UserSegregatedAccount, ctlUserSegregatedAccount.Checked);
            context.global.SetRegistry(sqlconn, (int)TrlCore_Enum_Key.Disclosure_NC_SpecialReportName, ctlSpecialReportName.Text);
            context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);
        }
        //-------------------------------------------------------------------------
        public override void SaveReport()
        {
            DialogResult dialogresult;
            FileInfo fi;
            SaveFileDialog sfdSave;
            TextWriter tw;
            string strPath;

            // The save dialog starts in the StateRpts folder under Documents, one level above the
            // NC folder that SaveFullReport uses.
            strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            strPath = strPath + @"\" + "Trail Blazer" + @"\" + @"StateRpts";

            dialogresult = ExtDesk_MessageBox.VerifyIntent_Question_YesNo(
                @"Saving this report will mark the report for this period as complete." + "\n\n" +
                @"Do you wish to continue?");
            // Answering No cancels before any folder, file or record change.
            if (dialogresult == DialogResult.No) return;

            // The folder is created only after the user confirms the save.
            if (!Directory.Exists(strPath)) Directory.CreateDirectory(strPath);

            sfdSave = new SaveFileDialog();
            sfdSave.Filter = "N.C. Report File (*.cfd)|*.cfd";
            sfdSave.Title = "N.C. - Save Disclosure Report As";
            sfdSave.FilterIndex = 0;
            sfdSave.RestoreDirectory = true;
            sfdSave.InitialDirectory = strPath;
            //-------------------------------------
            // WV-23264, 23262
            string strCommNo = sqlcommittee.StateCommitteeNumber.Text;
            // The suggested name joins these parts with underscores: committee number, report year
            // text, report type code, amendment sequence text, and the period end date in MMddyyyy
            // form. It ends with .cfd.
            string strFileName = strCommNo + "_" + ctlReportYear.GetText()
                                + "_" + strNcReportType + "_" + ctlAmendmentSequence.Text + "_"
                                + ctlDateEnd.Value.ToString("MMddyyyy") + ".cfd";
            sfdSave.FileName = strFileName;

            //-------------------------------------
            dialogresult = sfdSave.ShowDialog();
            // Cancelling the file dialog leaves the record untouched, although the StateRpts
            // folder may already have been created.
            if (dialogresult != DialogResult.OK) return;

            //Forces the file extension
            string strFilePath = sfdSave.FileName;
            string strTypedExtension = Path.GetExtension(strFilePath);
            // A name with no extension gets .cfd appended to strFilePath. A name typed with any
            // other extension keeps that extension.
            if (strTypedExtension == "") strFilePath = strFilePath + ".cfd";
            //Shows the file extension
            if (StateCode == "NC")
            {
                // The location box is filled here only when StateCode is "NC". SetText below fills
                // it in every case.
                ctlFileLocation.Text = strFilePath;
            }

            //-------------------------------------
            fi = new FileInfo(sfdSave.FileName);
            tw = fi.CreateText();
            tw.Write(sbContent.ToString());
            tw.Flush();
            tw.Close();
            ctlFileLocation.SetText(strFilePath);
            // The generic disclosure fields are copied first, then the N.C. Misc columns, then the
            // filing timestamp, all before StandardUpdate runs.
            SaveDisclosureReportFields();
            SaveNcDisclosureReportFields();
            sqldisclosurereport.DateFiled.Data = DateTime.Now;
            CreateNewFlag = true;
            StandardUpdate();
        }
        //-------------------------------------------------------------------------
        protected void SetJurisdictionLevels()
        {
            // All four flags are cleared first, so an OfficeSought id that is not listed below
            // leaves every level false.
            isFederal = false;
            isState = false;
            isCounty = false;
            isMunicipal = false;

            // Each group of ids sets exactly one level, except the first group, which decides the
            // level from the committee's jurisdiction fields.
            switch (sqlcommittee.OfficeSought.Data)
            {
                case 10527:
                case 10528:
                case 10529:
                case 42327:
                case 44400:
                case 44402:
                case 47979:
                case 51168:
                case 51346:
                case 51347:
                case 51348:
                case 51350:
                case 51353:
                case 51354:
                    // Fields are checked in priority order, each needing a non-null, non-empty
                    // value. JurisdictionCD gives state, then county gives county, then city or
                    // ward gives municipal. Since && binds tighter than ||, either city or ward
                    // alone is enough. If all are empty, the party level code decides: NAT gives
                    // federal, STA gives state, and any other code gives no level.
                    if (!sqlcommittee.JurisdictionCD.NullValue_Actual && sqlcommittee.JurisdictionCD.Text != "") isState = true;//7374
                    else if (!sqlcommittee.JurisdictionCounty.NullValue_Actual && sqlcommittee.JurisdictionCounty.Text != "") isCounty = true;//7374
                    else if (!sqlcommittee.JurisdictionCity.NullValue_Actual && sqlcommittee.JurisdictionCity.Text != "" //7374
                          || !sqlcommittee.JurisdictionWard.NullValue_Actual && sqlcommittee.JurisdictionWard.Text != "") isMunicipal = true;//7374
                    else if (!sqlcommittee.PartyCommitteeLevelTypeCode.NullValue_Actual && sqlcommittee.PartyCommitteeLevelTypeCode.Text != "")//7374
                    {
                        switch (sqlcommittee.PartyCommitteeLevelTypeCode.Text)//7374
                        {
                            case "NAT":
                                isFederal = true;
                                break;
                            case "STA":
                                isState = true;
                                break;
                        }
                    }
                    break;
                //Mayor is categorized as municipal.//7374
                case 10521:
                case 10525:
                case 46341:
                case 51349:
                case 51351:
                case 51352:
                    isMunicipal = true;
                    break;
                case 10522:
                case 45612:
                case 49159:
                {
                    isCounty = true;
                    break;
                }
                case 10520:
                case 10523:
                case 10524:
                case 10530:
                case 10531:
                case 10532:
                case 10533:
                case 10536:
                case 43311:
                case 44114:
                case 44398:
                case 44399:
                case 44401:
                case 44403:
                case 45118:
                case 51345:
                    isState = true;
                    break;
                case 10518:
                case 10519:
                case 10526:
                case 11467:
                case 11468:
                case 11469:
                case 11470:
                case 11471:
                case 11472:
                case 11473:
                    //Federal
                    isFederal = true;
                    break;
            }
        }
        //-------------------------------------------------------------------------WV-23949
        private void SetNonMonetaryExpenseVariables(int intExpenditureTypeID)
        {
            // Only the two in-kind contribution types set isInKind. isGift is false on every path,
            // and each call overwrites both flags.
            switch (intExpenditureTypeID)
            {
                // Is In Kind || Is Gift
                //  Note: Currently unavaialable
                case (int)TrlCore_Enum_ExpType.InKindContrToFederalCandidate_Com:
                case (int)TrlCore_Enum_ExpType.InKindContrToNonFedCandidate_Comm:
                    isInKind = true;
                    isGift = false;
                    break;
                default:
                    isInKind = false;
                    isGift = false;
                    break;
            }
        }
        //-------------------------------------------------------------------------
        public override void SetUpReadOnlyReport()
        {
            decimal decBal;
            decBal = 0.00m;
            string strDecodeBalance = "";
            //------------
            if (sqldisclosurereport.ReportContent != null && !sqldisclosurereport.ReportContent.NullValue_Actual)
            {
                // Nothing is loaded when the stored content column is missing or null, so the
                // controls keep the values they had when built.
                ctlContent.Text = sqldisclosurereport.ReportContent.Text;
                ctlReportType.SetIndex_Id(sqldisclosurereport.ReportTypeId.Data);
                ctlElectionCycle.SetIndex_Id(sqldisclosurereport.ElectionId.Data);
                ctlDateBegin.Value = sqldisclosurereport.PeriodStartDate.Data;
                ctlDateEnd.Value = sqldisclosurereport.PeriodEndDate.Data;
                ctlReportYear.SetIndex_Id(sqldisclosurereport.MiscInt1.Data);
                ctlCycleBeginningBalance.Data = sqldisclosurereport.BeginCycleCash.Data;
                // Amendment values are restored only for amended reports. For other reports, both
                // amendment controls keep their defaults.
                if (sqldisclosurereport.AmendedReport.Data)
                {
                    ctlAmendNcReport.SetCheckedWithoutFiringEvents(sqldisclosurereport.AmendedReport.Data);
                    ctlAmendmentSequence.Data = sqldisclosurereport.AmendmentNumber.Data;
                }
                ctlSpecialReportName.Text = sqldisclosurereport.MiscStr1.Text;
                ctlNumberFundraisers.Data = sqldisclosurereport.MiscInt2.Data;
                ctlReportVersionCodeDIS.Checked = sqldisclosurereport.MiscFlg1.Data;
                ctlUserSegregatedAccount.Checked = sqldisclosurereport.MiscFlg2.Data;
                // BeginPeriodCash is shown first but is then replaced by the sum of the decoded
                // per-account balances. As a result, the displayed period balance is that sum.
                ctlPeriodBeginningBalance.Data = sqldisclosurereport.BeginPeriodCash.Data;
                strDecodeBalance = sqldisclosurereport.MiscStr2.Text;
                //Accounts
                decBal = SetUpReadOnlyReport_Accounts(strDecodeBalance);
                ctlPeriodBeginningBalance.Data = decBal;
                ctlBestEffortsData.Checked = sqldisclosurereport.MiscFlg3.Data;
            }
        }
        //-------------------------------------------------------------------------WV-23949
        private decimal SetUpReadOnlyReport_Accounts(string strAmounts)
        {
            char[] chr1 = "|".ToCharArray();
            char[] chr2 = "=".ToCharArray();
            decimal decAmount, decAmountConv;
            decAmountConv = 0;
            int intAccountId;
            string strKey, strAmt;
            // strAmounts is a '|'-separated list of id=amount pairs. Empty segments, such as the
            // one after a trailing '|', are skipped.
            string[] strArrAccounts = strAmounts.Split(chr1);
            string[] aryAmount;
            TrlDesk_Disclosure_NC_AccountBalance ctlAccountBalance;

            for (int i = 0; i < strArrAccounts.Length; i++)
            {
                strKey = strArrAccounts[i];
                if (strKey == null || strKey.Length == 0) continue;
                // A segment without '=', or one with a non-numeric id or amount, throws an
                // exception out of this method.
                aryAmount = strKey.Split(chr2);
                strKey = aryAmount[0];
                strAmt = aryAmount[1];
                intAccountId = Int32.Parse(strKey);
                decAmount = Decimal.Parse(strAmt);
                // Every parsed amount adds to the total, even for ids that have no control. For
                // example, "3=100.50|7=25|" returns 125.50, and it sets the beginning balance of
                // the controls for ids 3 and 7 if dictionaryAccountBalance holds them.
                decAmountConv += decAmount;

                if (dictionaryAccountBalance.ContainsKey(intAccountId))
                {
                    ctlAccountBalance = dictionaryAccountBalance[intAccountId];
                    ctlAccountBalance.ctlBeginningBalance.Data = decAmount;
                }
            }

            return decAmountConv;
        }
        //-------------------------------------------------------------------------
        private void SetUpSectionHeaderPosAmendedReport(string strReport)
        {
            int intTrackStartPos = 0;

            // A null or empty report leaves intSectionStartPosition holding whatever it held
            // before.
            if (!(strReport == null || strReport == ""))
            {
                // Each header is searched from the position of the previous one found, so sections
                // are expected to appear in order. A missing header stores -1, and the next search
                // restarts from 0. For example, if the cover header is absent, slot 2 is -1 and
                // the officer search scans from the start of the report.
                intSectionStartPosition[1] = strReport.IndexOf(strSection__01_FileHeader);
                if (intSectionStartPosition[1] > -1) intTrackStartPos = intSectionStartPosition[1];
                else intTrackStartPos = 0;

                intSectionStartPosition[2] = strReport.IndexOf(strSection__02_Cover, intTrackStartPos);
                if (intSectionStartPosition[2] > -1) intTrackStartPos = intSectionStartPosition[2];
                else intTrackStartPos = 0;

                intSectionStartPosition[3] = strReport.IndexOf(strSection__03_Officer, intTrackStartPos);
                if (intSectionStartPosition[3] > -1) intTrackStartPos = intSectionStartPosition[3];
                else intTrackStartPos = 0;

                intSectionStartPosition[4] = strReport.IndexOf(strSection__04_Account, intTrackStartPos);
                if (intSectionStartPosition[4] > -1) intTrackStartPos = intSectionStartPosition[4];
                else intTrackStartPos = 0;

                intSectionStartPosition[5] = strReport.IndexOf(strSection__05_Debt, intTrackStartPos);
                if (intSectionStartPosition[5] > -1) intTrackStartPos = intSectionStartPosition[5];
                else intTrackStartPos = 0;

                // Slot 6 searches for a literal header string rather than a named section
                // constant.
                intSectionStartPosition[6] = strReport.IndexOf(@"[DEBT_ITEMS]", intTrackStartPos);
                if (intSectionStartPosition[6] > -1) intTrackStartPos = intSectionStartPosition[6];
                else intTrackStartPos = 0;

                intSectionStartPosition[7] = strReport.IndexOf(strSection__07_Expenditure, intTrackStartPos);
                if (intSectionStartPosition[7] > -1) intTrackStartPos = intSectionStartPosition[7];
                else intTrackStartPos = 0;

                intSectionStartPosition[8] = strReport.IndexOf(strSection__08_Receipt, intTrackStartPos);
                if (intSectionStartPosition[8] > -1) intTrackStartPos = intSectionStartPosition[8];
                else intTrackStartPos = 0;

                intSectionStartPosition[9] = strReport.IndexOf(strSection__09_LoanItem, intTrackStartPos);
                if (intSectionStartPosition[9] > -1) intTrackStartPos = intSectionStartPosition[9];
                else intTrackStartPos = 0;

                intSectionStartPosition[intStartPosOrd_10_TRANSFER] = strReport.IndexOf(strSection__10_Transfer, intTrackStartPos);
                if (intSectionStartPosition[intStartPosOrd_10_TRANSFER] > -1) intTrackStartPos = intSectionStartPosition[intStartPosOrd_10_TRANSFER];
                else intTrackStartPos = 0;

                intSectionStartPosition[intStartPosOrd_11_NAME] = strReport.IndexOf(strSection__11_Name, intTrackStartPos);
                if (intSectionStartPosition[intStartPosOrd_11_NAME] > -1) intTrackStartPos = intSectionStartPosition[intStartPosOrd_11_NAME];
                else intTrackStartPos = 0;

                intSectionStartPosition[intStartPosOrd_12_SUMMARY] = strReport.IndexOf(strSection__11_Name, intTrackStartPos);
                if (intSectionStartPosition[intStartPosOrd_12_SUMMARY] > -1) intTrackStartPos = intSectionStartPosition[intStartPosOrd_12_SUMMARY];
                else intTrackStartPos = 0;
            }
        }
        //-------------------------------------------------------------------------
        protected void SetUpSqlInvoiceCandidate()
        {
            // The candidate and office type tables are attached through the outer-join helpers.
            // CandidateXId is selected from both the invoice side and the candidate side, so
            // either value can be read after the query.
            sqlInvoiceCandidate = new TrlCore_SqlTable_Invoice(context);
            sqlInvoiceCandidate.JoinOuter_Candidate();
            sqlInvoiceCandidate.sqlcandidate.JoinOuter_OfficeType();

            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.InvoiceId);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.CandidateXId);

            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.CandidateXId);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.Title);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.FirstName);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.MiddleName);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.LastName);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.Suffix);

            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.OfficeTypeId);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.CommitteeName);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.sqlofficetype.OfficeTypeId);
            sqlInvoiceCandidate.SelectColumn(sqlInvoiceCandidate.sqlcandidate.sqlofficetype.OfficeDescription);
        }
    }
}
