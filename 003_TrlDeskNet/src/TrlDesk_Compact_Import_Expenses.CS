using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    //==========================================================
    // TrlDesk_Compact_Import_Expenses Panel
    //==========================================================
    public class TrlDesk_Compact_Import_Expenses : TrlDesk_Panel_Form
    {
        //-----------------------------------------------------------
        // Constructor
        //-----------------------------------------------------------
        public TrlDesk_Compact_Import_Expenses(TrlCore_Context context, Control controlOwner, TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) : base(context, controlOwner)
        {
            ColumnNameList = new ExtCore_ArrayList(context);
            FieldList = new ExtCore_ArrayList(context);
            ListBoxName = new ExtCore_ArrayList(context);
            Export = new TrlDesk_Export_Utilities(context);

            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
            sqlinvoicetrl = new TrlCore_SqlTable_Invoice(context, true);
            sqlpayeexx = new TrlCore_SqlTable_Payee(context, true);
            sqltransaction = new TrlCore_SqlTable_Transaction(context, true);

            WindowId = 51705;
            WindowPreferenceVersion = 1;

            Width = 500;
            this.FormSelectImport = FormSelectImport;
        }

        //-----------------------------------------------------------
        // Instance data
        //-----------------------------------------------------------
        protected bool FlgPreImportWarning = false;
        protected bool FlgPreImportError = false;
        private int IntSkip = 0;

        public ExtCore_ArrayList ColumnNameList;
        public ExtCore_ArrayList FieldList;
        public ExtCore_ArrayList ListBoxName;

        private ExtDesk_Button ctlImport;
        private ExtDesk_Button ctlCancel { get; set; }
        public ExtDesk_Button ctlOK;
        public ExtDesk_Button ctlPatch;
        public ExtDesk_Button ctlPreImportCheck;

        public ExtDesk_CheckBox ctlDistinct;
        public ExtDesk_CheckBox UseColumnNameinGroupName;

        public ExtDesk_ComboBox ctlPrecision;
        public ExtDesk_ComboBox ctlTable;

        ExtDesk_ListView ctlViews;

        public System.Data.DataTable TempTable = new System.Data.DataTable();

        public ExtCore_SqlDatabase sqldatabasesource;

        public ExtDesk_TextBox ctlOrder;
        public ExtDesk_TextBox ctlWhere;

        public int IntCountCreate;
        public int IntCountUpdate;

        public object[] Objects;

        ImageList Im = new ImageList();
        DialogResult Dlgresult;

        public string StrPath, StrTable;
        string StrNotInstalled = "";

        TrlDesk_Compact_Import_MainLoadDialog FormSelectImport;

        public TrlDesk_Export_Utilities Export;
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        public TrlCore_SqlTable_ExpenditureCategoryFEC sqlexpenditurecategoryfec;
        public TrlCore_SqlTable_Invoice sqlinvoicetrl;
        public TrlCore_SqlTable_Payee sqlpayeexx;
        public TrlCore_SqlTable_Transaction sqltransaction;
        public TrlCore_SqlTable_Voter_Import sqlpayee_importxx;



        public void ActionImport()
        {
            ActionImport_Process(Import_Detail);
        }

        public void ActionImport_CSV()
        {
            ActionImport_Process_CSV(Import_Detail);
        }

        public void ActionImport_Process(TrlCore_Delegate_ImportDetail_Payee delegateimportdetailpayee)
        {
            string strError;
            ExtCore_SqlConn sqlconnx = null;
            ExtCore_SqlConn sqlconn = null;
            int intRCSrcTgt = 0;
            int intRecordsToImport = 0; //Track number of records checked
            int intProgressCount = 0;   //Track number of records that are ready for import

            try
            {
                if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                {
                    //We need to open new connections to each database in order to pull the records from the source database and create Trail Blazer records
                    try
                    {
                        sqlconnx = sqldatabasesource.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);

                        if (ctlOrder.Text.Trim() != "")
                            sqlpayee_importxx.strOrder = ctlOrder.Text;

                        if (ctlWhere.Text.Trim() != "")
                            sqlpayee_importxx.strWhere = ctlWhere.Text;

                        sqlpayee_importxx.Distinct = ctlDistinct.Checked;

                        intRCSrcTgt = sqlpayee_importxx.GetCount(sqlconnx, sqlpayee_importxx.strWhere);

                        intRecordsToImport = intRCSrcTgt; //set records to import 
                    }
                    catch (Exception)
                    {
                        strError = ("Unable to open table" + " \"" + sqlpayee_importxx.TableName + "\"" + " in source SQL database");
                        ExtDesk_Util.DisplayError(strError);
                        return;
                    }
                }
                else
                {
                    try
                    {
                        sqldatabasesource.GetOleConn().Open();
                        intRCSrcTgt = sqlpayee_importxx.GetCountOLE();

                        intRecordsToImport = intRCSrcTgt; //set records to import 
                        sqldatabasesource.GetOleConn().Close();
                    }
                    catch (Exception)
                    {
                        if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_DBF)
                            strError = "Unable to open table" + " \"" + sqlpayee_importxx.TableName + "\"" + " in DBF database " + "\"" + StrPath + "\"";
                        else if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_Access)
                            strError = "Unable to open table" + " \"" + sqlpayee_importxx.TableName + "\"" + " in MS-Access database " + "\"" + StrPath + "\"";
                        else
                            strError = "Unable to open table" + " \"" + sqlpayee_importxx.TableName + "\"" + " in database " + "\"" + StrPath + "\"";
                        ExtDesk_Util.DisplayError(strError);
                        return;
                    }
                }

                if (intRCSrcTgt == 0)
                {
                    strError = "No " + context.global.VoterTitlePlural + " in table" + " \"" + sqlpayee_importxx.TableName + "\"" + " to import from MS-Access database " + "\"" + StrPath + "\"";
                    ExtDesk_Util.DisplayError(strError);
                    return;
                }

                if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                    sqlpayee_importxx.OpenReader(sqlconnx);
                else
                    sqlpayee_importxx.OpenReaderOLE();

                ProgressOpen(intRCSrcTgt); //Start status bar is the number of records to check
                ProgressMessage(intRCSrcTgt.ToString() + " Records to Import");

                try
                {
                    bool flgSkip;

                    sqlpayeexx.sqldatabase.BatchHeader = "DECLARE @SAVEIDENTITYKEY int\n";
                    sqlpayeexx.BeginAuditTran(100, ref sqlconn, 0, 0, "Import Expenses");

                    IntCountCreate = 0;
                    IntCountUpdate = 0;

                    while (true)
                    {
                        if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        {
                            if (!sqlpayee_importxx.ReadNext(sqlconnx)) //Pull a NEXT source record
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (!sqlpayee_importxx.ReadNext()) //Pull a NEXT source record
                            {
                                break;
                            }
                        }

                        ProgressMessage(ExtCore_Int32.GetFormatted(context, intProgressCount) + " of " + ExtCore_Int32.GetFormatted(context, intRecordsToImport) + " source records processed.");

                        ProgressStep();
                        if (ProgressCancel)
                            break;
                        intProgressCount++; // Count of records that have checked or imported = progress and progress bar


                        if (IntSkip > 0)
                        {
                            IntSkip--;
                        }
                        else
                        {
                            flgSkip = delegateimportdetailpayee(sqlconn, sqlpayeexx, sqlpayee_importxx); // Skip or Create?
                            if (!flgSkip)
                            {
                                continue;
                            }

                            sqlpayeexx.CheckpointIfLimitReached(ref sqlconn);
                        }
                    }
                    sqlpayeexx.CommitAuditTran(ref sqlconn);
                    sqlpayeexx.sqldatabase.BatchHeader = null;
                }
                finally
                {
                    if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                        sqlpayee_importxx.CloseReader(sqlconnx);
                    else
                        sqlpayee_importxx.CloseReaderOLE();
                    ProgressClose();  //Close out the status bar
                }
            }
            finally
            {
                if (sqlconnx != null)
                    sqlconnx.Close();
            }

            if (sqldatabasesource.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
                MessageBox.Show("Import complete");
            else
                MessageBox.Show(sqlpayee_importxx.GetCountOLE().ToString() + " Records to import, " + IntCountCreate.ToString() + " Created, " + IntCountUpdate.ToString() + " Updated");

            if (StrNotInstalled != null)
            {
                MessageBox.Show("We will now create a text file of the records not created");
                Export.Launch5(StrNotInstalled);
            }

            ReturnToParentForm(DialogResult.OK);
        }

        public void ActionImport_Process_CSV(TrlCore_Delegate_ImportDetail_Payee delegateimportdetailpayee)
        {
            bool flgSkip;
            bool flgSkipThisLine = false;
            bool flgSkipCountFound = false;
            decimal decvalue;
            ExtDesk_ComboBox TrailBlazerColName;

            int intWarningCount = 0;
            int intRC = 0;
            int intErrorCount = 0;
            int intRecordsToImport = 0; //Track number of records checked
            int intProcessed = 0;   //Track number of records that are ready for import
            int iListBoxNameCount = ListBoxName.Count;  //Num of combo boxes
            DateTime datevalue;
            ExtCore_SqlConn sqlconn = null;

            System.Text.StringBuilder sb;
            StreamReader liner = null;
            FileInfo fileinfo;
            string strError, strMsg, filePath;
            string strColNames = "";
            string strCurCompany = "";
            string strDelimitedLineText, strTemp;
            string[] strItems;
            TrlCore_Import_SourceColumns TrlSrcCol;
            ExtCore.ExtCore_LogBuilder logErrWarn = new ExtCore.ExtCore_LogBuilder { MaxLines = 5000 };
            TrlCore_SqlTable_ExpenditureType criteriaSqlExpType;

            CreateColumnMappingLogNote();

            TrlSrcCol = new TrlCore_Import_SourceColumns(context);
            TrlSrcCol.SetColValuesExpenditure(ColumnNameList, ListBoxName);

            filePath = FormSelectImport.ctlFileSource.Text;
            fileinfo = new FileInfo(filePath);

            //-------------------Preprocessing-Start----------------------
            sb = new System.Text.StringBuilder(200 * ctlViews.Items.Count);

            //Start new log note with CSV cols that were imported
            for (int i = 0; i < ListBoxName.Count; i++)
            {
                TrailBlazerColName = (ExtDesk_ComboBox)ListBoxName[i];
                strTemp = TrailBlazerColName.Text.Trim();

                //Gather the csv header names for the log note
                if (i < iListBoxNameCount)
                    strColNames = strColNames + strTemp + ",";
            }
            logErrWarn.AppendLine(strColNames);

            if (!TrlSrcCol.HasRequiredExpenditureCols())
            {
                strTemp = "Insufficient number of required columns. ";
                strTemp += "Required columns to be mapped to are all of the following:\n";
                strTemp += "\"Company Name, First Name, Last Name, Date, Amount, Street, City, State, Zip, Description, ExpenditureTypeId, CategoryCodeID, and ElectionCycleName.\"\n";

                logErrWarn.AppendLine(strTemp);
                strTemp += "\nThe importing process will now stop with no records processed. Fix the issue in the mapping or in the file and re-run the import.";
                ExtDesk_Util.DisplayError(strTemp);
                return;
            }

            try
            {
                intRC = intErrorCount;

                sb.Length = 0;
                TrlDesk_Util_Import.CheckDuplicateSourceColHeader(context, ctlViews, ListBoxName, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);

                sb.Length = 0;
                TrlDesk_Util_Import.CheckDuplicateMapToColHeader(context, ctlViews, ListBoxName, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);

                if (intRC < intErrorCount)
                {
                    strTemp = "The import process has detected fatal error(s) with the column mapping.";
                    strTemp += "\nThe importing process will now stop with no records processed. Fix the issue in the mapping or in the file and re-run the import.";
                    ExtDesk_Util.DisplayError(strTemp);
                    return;
                }

                //-------------Preprocessing-Cut--------------
                liner = fileinfo.OpenText();

                ProgressOpen((int)fileinfo.Length); //Start status bar showing size of file in bytes

                strDelimitedLineText = liner.ReadLine();// Skip the line of column names
                ProgressStep(strDelimitedLineText.Length + 2);


                ProgressMessage("Counting " + context.global.VoterTitlePlural + "...");
                //Get number of records to import
                sb.Length = 0;
                while (true)
                {
                    strDelimitedLineText = liner.ReadLine(); // trim whitespace
                    if (strDelimitedLineText != null)
                        strDelimitedLineText = strDelimitedLineText.Trim();
                    if (strDelimitedLineText == null || strDelimitedLineText.Length == 0)
                    {
                        break;
                    }

                    intRecordsToImport++;
                    ProgressStep(strDelimitedLineText.Length + 2);
                    ProgressMessage("Counting Lines...");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to open file " + "\"" + filePath + "\"" + ", error = " + e.GetMessage());
                if (liner != null)
                    liner.Close();
                return;
            }

            if (intRecordsToImport == 0)
            {
                strError = "No Expenses in file " + "\"" + filePath + "\"";
                ExtDesk_Util.DisplayError(strError);
            }
            else
            {
                ProgressClose();   //Close out the status bar
                ProgressOpen(intRecordsToImport); //Start status bar is the number of records to check
                ProgressMessage(intRecordsToImport.ToString() + " Records to Import");

                try
                {
                    liner = fileinfo.OpenText();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to open file " + "\"" + filePath + "\"" + ", error = " + e.GetMessage());
                    return;
                }

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " intErrorCount = " + intErrorCount);
                strMsg = "DECLARE @SAVEIDENTITYKEY int\n"; // sets up for interactions
                sqlpayeexx.sqldatabase.BatchHeader = strMsg;
                sqlpayeexx.BeginAuditTran(250, ref sqlconn, 0, 0, "Import Expenditures");

                IntCountCreate = 0;
                IntCountUpdate = 0;

                try
                {
                    strDelimitedLineText = liner.ReadLine(); //skip heading line
                    if (strDelimitedLineText == null)
                        throw new ExtCore_Exception();

                    while (true)
                    {
                        sb.Length = 0;
                        sb.Append("\n");

                        if (ProgressCancel)
                        {
                            break;
                        }
                        strDelimitedLineText = "";
                        strDelimitedLineText = liner.ReadLine();
                        if (strDelimitedLineText != null)
                            strDelimitedLineText = strDelimitedLineText.Trim();
                        if (strDelimitedLineText == null || strDelimitedLineText.Length == 0)
                        {
                            break;
                        }

                        ProgressStep();
                        ProgressMessage(intRecordsToImport.ToString() + " Records to Import, Processed:" + intProcessed.ToString());
                        intProcessed++;

                        if (IntSkip > 0)
                        {
                            IntSkip--;
                            continue;
                        }

                        strCurCompany = strDelimitedLineText;
                        if (strCurCompany != null)
                        {
                            strCurCompany = strDelimitedLineText.Replace(',', ' ');
                            strCurCompany = strCurCompany.Trim();
                        }
                        else
                            strCurCompany = "";


                        if (strCurCompany.Length == 0)
                        {
                            continue;
                        }

                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " intErrorCount = " + intErrorCount);
                        //Parse line of data
                        strItems = ExtCore_Util.ParseDelimited(context, strDelimitedLineText, ',', false);

                        if (strItems.Length == 0)
                        {
                            continue;
                        }

                        if (strItems.Length < (ListBoxName.Count - 1))
                        {
                            sb.AppendFormat("{0}\nERROR: line #{1} in the import file has too few items to import.{2}", strDelimitedLineText, intProcessed, "\n");
                            TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                            sb.Length = 0;
                        }
                        else
                        {
                            //First Required non-null field check - Expenditure type
                            flgSkipCountFound = false;
                            strTemp = strItems[TrlSrcCol.intExpenditureTypeIdCol];
                            strTemp = strTemp.Trim();
                            intRC = ExtCore_Int32.Parse(context, strTemp, out flgSkipCountFound);

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Expenditure Type Id.", strDelimitedLineText, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-numeric Expenditure Type Id.", strDelimitedLineText, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (intRC < 1 || intRC > 15)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has an Expenditure Type Id that is out of the range of 1 through 15.", strDelimitedLineText, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }

                            //Next Required field check - category codeid
                            if (context.global.sqlexpendituretype == null) context.global.GetExpenditureTypes();
                            flgSkipCountFound = false;
                            strTemp = strItems[TrlSrcCol.intCategoryCodeIdCol];
                            strTemp = strTemp.Trim();
                            intRC = ExtCore_Int32.Parse(context, strTemp, out flgSkipCountFound);
                            criteriaSqlExpType = context.global.sqlexpendituretype;
                            strError = "";

                            if (!flgSkipCountFound)
                                strError = criteriaSqlExpType.FindExpenditureType(intRC);

                            if (strTemp.Length == 0)
                            {
                                if (flgSkipThisLine) strCurCompany = "";
                                else strCurCompany = strDelimitedLineText;

                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Expense Category ID expenditure type id.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                if (flgSkipThisLine) strCurCompany = "";
                                else strCurCompany = strDelimitedLineText;

                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-numeric Expense Categoy Id.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (strError == "")
                            {
                                if (flgSkipThisLine) strCurCompany = "";
                                else strCurCompany = strDelimitedLineText;

                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has an Expense Category Id that does not match any in Trail Blazer.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }

                            // Third Required field check - Date
                            strTemp = strItems[TrlSrcCol.intDateCol];
                            strTemp = strTemp.Trim();
                            flgSkipCountFound = false;
                            datevalue = ExtCore_DateTime.Parse(context, strTemp, out flgSkipCountFound);

                            if (flgSkipThisLine) strCurCompany = "";
                            else strCurCompany = strDelimitedLineText;

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Date.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-date value for Date.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }

                            //Fourth Required field check - Amount
                            strTemp = strItems[TrlSrcCol.intAmountCol];
                            strTemp = strTemp.Trim();
                            flgSkipCountFound = false;
                            decvalue = ExtCore_Decimal.Parse(context, strTemp, out flgSkipCountFound);

                            if (flgSkipThisLine) strCurCompany = "";
                            else strCurCompany = strDelimitedLineText;

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Amount.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-numeric value for Amount.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (decvalue == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a zero value for Amount.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }

                            //Fifth required field check - ElectionCycleText
                            if (context.global.Elections == null) context.global.GetElections_CreateArray();
                            strTemp = strItems[TrlSrcCol.intElectionCycleNameCol];
                            strTemp = strTemp.Trim();

                            if (flgSkipThisLine) strCurCompany = "";
                            else strCurCompany = strDelimitedLineText;

                            flgSkipCountFound = true;     //There can be multiple elections names that match

                            strTemp = strTemp.ToLower();
                            if ((strTemp.Length > 0) && (context.global.Elections.Length != 0))
                            {
                                for (int i = 0; i < context.global.Elections.Length; i++)
                                {
                                    strError = context.global.Elections[i];
                                    if ((strError != null) && (strError.Length > 0))
                                    {
                                        strError = strError.ToLower();
                                        if (strTemp == strError)
                                        {
                                            flgSkipCountFound = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Election Cycle Text.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has Election Cycle Text that does not match any elections in Trail Blazer.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipThisLine = true;
                                sb.Length = 0;
                            }

                            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " intErrorCount = " + intErrorCount);

                            if (flgSkipThisLine)
                            {
                                flgSkipThisLine = false;
                                sb.Append("\nSkipping processing of this line.\n");
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                intErrorCount--;    //Because we appended something to the error count in ErrWarnMessageToFile
                                continue;
                            }

                            //All required fields checked, time to import
                            Import_Delimited_FindDESC(strDelimitedLineText, strItems);
                            flgSkip = delegateimportdetailpayee(sqlconn, sqlpayeexx, sqlpayee_importxx); // Skip or Create?
                            if (!flgSkip)
                            {
                                continue;
                            }
                            sqlpayeexx.CheckpointIfLimitReached(ref sqlconn);
                        }
                    }
                    sqlpayeexx.CommitAuditTran(ref sqlconn);
                    sqlpayeexx.sqldatabase.BatchHeader = null;
                }
                finally
                {
                    liner.Close();
                    ProgressClose();   //Close out the status bar
                }

                MessageBox.Show(intRecordsToImport.ToString() +
                    " Records to import." + "\n" +
                    ExtCore_Int32.GetFormatted(context, IntCountCreate) +
                    "  Created" + "\n" +
                    ExtCore_Int32.GetFormatted(context, IntCountUpdate) +
                    "  Updated" + "\n\n" +
                    ExtCore_Int32.GetFormatted(context, intErrorCount) +
                    "  Errors" + "\n" +
                    ExtCore_Int32.GetFormatted(context, intWarningCount) +
                    "  Warnings."
                );

                if (intErrorCount > 0 || intWarningCount > 0)
                {
                    MessageBox.Show("Records not imported (created or updated) with error descriptions will display now");

                    var textpanel = new TrlDesk_Compact_ErrorList(context, this);

                    textpanel.Prepare();
                    textpanel.textpanel.SetText(logErrWarn.ToString());
                    textpanel.LaunchAsModalDialog();
                    textpanel.FreeResources();
                }

                ReturnToParentForm(DialogResult.OK);
            }
        }


        public void CreateColumnControl_New(ExtCore_ArrayList arraylistColumnNames, int intCount)
        {
            ExtDesk_ComboBox CB;
            int ii;
            string s;

            foreach (ExtDesk_ComboBox comboBox in ListBoxName)
            {
                ctlViews.RemoveEmbeddedControl(comboBox);
                comboBox.Dispose();
            }

            if (ctlViews.Items.Count > 0)
                ctlViews.Clear();

           
            ListBoxName.Clear();

            for (ii = 0; ii < intCount; ii++)
            {
                s = (string)arraylistColumnNames[ii];
                CB = ListBoxChoicesNew_MapFields(s);
                CreateColumnControl_NewAdd(s);
                ListBoxName.Add(CB);
                ctlViews.AddEmbeddedControl(CB, 1, ii);
            }
            ctlPrecision.Enabled = true;
            ctlImport.Enabled = true;
        }

        public void CreateColumnControl_NewAdd(string strTemp)
        {
            ListViewItem item;
            item = new ListViewItem(strTemp);
            item.ImageIndex = 0;
            item.SubItems.Add("");
            item.Selected = true;
            item.Focused = true;
            ctlViews.Items.Add(item);
            ctlViews.Refresh();
        }

        private void CreateColumnMappingLogNote()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(70 * ctlViews.Items.Count);
            ExtDesk_ComboBox trailBlazerCol;
            TrlCore_SqlTable_Voter voter = new TrlCore_SqlTable_Voter(context);
            TrlCore_SqlTable_Log log = new TrlCore_SqlTable_Log(context, true);
            ExtCore_SqlConn sqlconn = null;

            log.SqlInitialize();
            voter.SqlInitialize();

            sb.AppendFormat("Import Expenditures - Invoices - Payees Column Mapping. {0}{1}", "\n", "\n");
            sb.AppendFormat("Column Name From Data (Maps To Trail Blazer Column)");
            sb.AppendFormat("{0}", "\n");
            sb.AppendFormat("{0}", "\n");

            for (int i = 0; i < ctlViews.Items.Count; i++)
            {
                trailBlazerCol = (ExtDesk_ComboBox)ListBoxName[i];

                sb.AppendFormat("{0} ({1}){2}", ctlViews.GetItemValue(i, 0), trailBlazerCol.Text.Trim(), "\n");
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " Col #" + i + " source: " + ctlViews.GetItemValue(i, 0) + ", Mapped to:" + trailBlazerCol.Text.Trim());
            }

            log.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc() + "Import data mapping");
            log.SqlInitialize();
            log.DateTimeCreated.Data = DateTime.Now;
            log.OwnerType.Data = voter.GetClassId();
            log.OwnerId.Data = context.global.LogonUserIdFromVoterTable;
            log.LogTypeId.Data = 1;
            log.CreateId.Data = context.global.LogonUserIdFromVoterTable;
            log.Content.Assign_Trim_Truncate(sb.ToString());
            log.SqlInsert(sqlconn);
            log.CommitAuditTran(ref sqlconn);

            //Faster clean up
            log = null;
            voter = null;
        }

        public void CreateExportString(TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            if (StrNotInstalled.Length > 2000)
                return;

            if (sqlpayee_import.LastName != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.LastName.Text + ",";
            if (sqlpayee_import.FirstName != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.FirstName.Text + ",";
            if (sqlpayee_import.Suffix != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.Suffix.Text + ",";
            if (sqlpayee_import.MiddleName != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.MiddleName.Text + ",";
            if (sqlpayee_import.SOSVoterNumber != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.SOSVoterNumber.Text + ",";
            if (sqlpayee_import.NA_Address != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.NA_Address.Text + ",";
            if (sqlpayee_import.NA_City != null) StrNotInstalled = StrNotInstalled + sqlpayee_import.NA_City.Text;
            StrNotInstalled = StrNotInstalled + "\n";
        }

        public int Find_RC(ExtCore_SqlConn sqlconn)
        {
            int intRet;
            int intPrecision;

            intPrecision = ctlPrecision.GetId();
            switch (intPrecision)
            {
                default:
                case 0: // MAX
                    intRet = Find_RC_MAX(sqlconn);
                    break;
            }
            return intRet;
        }

        public int Find_RC_Ask(ExtCore_SqlConn sqlconn)
        {
            int intRet;

            intRet = 0;
            return intRet;
        }

        public int Find_RC_High(ExtCore_SqlConn sqlconn)
        {
            int intRet;

            intRet = 0;
            return intRet;
        }

        public int Find_RC_Low(ExtCore_SqlConn sqlconn)
        {
            int intRet;

            intRet = Find_RC_Medium(sqlconn);
            return intRet;
        }

        public int Find_RC_MAX(ExtCore_SqlConn sqlconn)
        {
            int intRet;

            if (sqlpayee_importxx.FirstName != null && sqlpayee_importxx.LastName != null)
                intRet = sqlpayeexx.Imp_ReadbyNameCityStreet(sqlconn, sqlpayee_importxx.CompanyName.Text, sqlpayee_importxx.LastName.Text, sqlpayee_importxx.FirstName.Text, sqlpayee_importxx.NA_City.Text, sqlpayee_importxx.NA_Address.Text);
            else
                intRet = sqlpayeexx.Imp_ReadbyNameCityStreet(sqlconn, sqlpayee_importxx.CompanyName.Text, sqlpayee_importxx.NA_City.Text, sqlpayee_importxx.NA_Address.Text);
            return intRet;
        }

        public int Find_RC_Medium(ExtCore_SqlConn sqlconn)
        {
            int intRet;

            intRet = Find_RC_High(sqlconn);
            return intRet;
        }

        public void Fix_Find_Address()
        {
            string newcity = "";
            string newstate = "";
            string newzip = "";

            if (sqlpayee_importxx.NA_CityStateZip != null)
            {
                ExtCore_Util.ExtractCityStateZip(context, sqlpayee_importxx.NA_CityStateZip.Text, ref newcity, ref newstate, ref newzip);
                sqlpayee_importxx.NA_City = new ExtCore_DescString(context, 11042, "City", "NA_City", 50);
                sqlpayee_importxx.NA_State = new ExtCore_DescString(context, 11048, "State", "NA_State", 2);
                sqlpayee_importxx.NA_ZipCode = new ExtCore_DescString(context, 11049, "ZipCode", "NA_ZipCode", 10);
                sqlpayee_importxx.NA_City.Text = ExtCore_Util.SetFirstLetterToUpper(context, newcity);
                sqlpayee_importxx.NA_State.Text = newstate.ToUpper();
                sqlpayee_importxx.NA_ZipCode.Text = ExtCore_Util.SetFirstLetterToUpper(context, newzip);
            }

            if (sqlpayee_importxx.NA_City != null)
            {
                sqlpayee_importxx.NA_City.Text = sqlpayee_importxx.NA_City.Text.Replace("   ", " ");
                sqlpayee_importxx.NA_City.Text = sqlpayee_importxx.NA_City.Text.Replace("  ", " ");
                sqlpayee_importxx.NA_City.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_importxx.NA_City.Text.Trim());
            }

            if (sqlpayee_importxx.NA_City != null)
            {
                if (sqlpayee_importxx.NA_City.Text == "Mpls") sqlpayee_importxx.NA_City.Text = "Minneapolis";
                if (sqlpayee_importxx.NA_City.Text == "Saint Paul") sqlpayee_importxx.NA_City.Text = "St. Paul";
            }

            if (sqlpayee_importxx.NA_ZipCodePlus4 != null)
            {
                sqlpayee_importxx.NA_ZipCode.Text = sqlpayee_importxx.NA_ZipCode.Text.Replace("-", "");
                sqlpayee_importxx.NA_ZipCodePlus4.Text = sqlpayee_importxx.NA_ZipCodePlus4.Text.Replace("-", "");
                if (sqlpayee_importxx.NA_ZipCodePlus4.Text != "")
                {
                    newzip = sqlpayee_importxx.NA_ZipCode.Text;

                    if (sqlpayee_importxx.NA_ZipCode != null)
                        newzip = sqlpayee_importxx.NA_ZipCode.Text + "-" + sqlpayee_importxx.NA_ZipCodePlus4.Text.Trim();

                    sqlpayee_importxx.NA_ZipCode.Assign_Trim_Truncate(newzip);
                }
            }

            if (sqlpayee_importxx.NA_StreetBuilder1 != null)
            {
                sqlpayee_importxx.NA_StreetName = new ExtCore_DescString(context, "StreetName", 50);
                string na_address = "";
                na_address = na_address + sqlpayee_importxx.NA_StreetBuilder1.Text;
                if (sqlpayee_importxx.NA_StreetBuilder2 != null) na_address = na_address + " " + sqlpayee_importxx.NA_StreetBuilder2.Text;
                if (sqlpayee_importxx.NA_StreetBuilder3 != null) na_address = na_address + " " + sqlpayee_importxx.NA_StreetBuilder3.Text;
                if (sqlpayee_importxx.NA_StreetBuilder4 != null) na_address = na_address + " " + sqlpayee_importxx.NA_StreetBuilder4.Text;
                sqlpayee_importxx.NA_StreetName.Text = na_address.Trim();
            }

            if (sqlpayee_importxx.NA_HouseNumBuilder1 != null)
            {
                sqlpayee_importxx.NA_StreetNumber = new ExtCore_DescString(context, "StreetNumber", 50);
                string na_streetnumber = "";
                if (sqlpayee_importxx.NA_HouseNumBuilder1.Text != "")
                {
                    na_streetnumber = na_streetnumber + sqlpayee_importxx.NA_HouseNumBuilder1.Text;
                }
                if (sqlpayee_importxx.NA_HouseNumBuilder2 != null)
                {
                    if (sqlpayee_importxx.NA_HouseNumBuilder2.Text != "")
                    {
                        na_streetnumber = na_streetnumber + " " + sqlpayee_importxx.NA_HouseNumBuilder2.Text;
                    }
                }
                if (sqlpayee_importxx.NA_HouseNumBuilder3 != null)
                {
                    if (sqlpayee_importxx.NA_HouseNumBuilder3.Text != "") na_streetnumber = na_streetnumber + " " + sqlpayee_importxx.NA_HouseNumBuilder3.Text;
                }
                sqlpayee_importxx.NA_StreetNumber.Text = na_streetnumber.Trim();
            }

            if (sqlpayee_importxx.NA_AptBuilder1 != null)
            {
                sqlpayee_importxx.NA_Address2 = new ExtCore_DescString(context, "Address2", 50);
                string na_address2 = "";
                if (sqlpayee_importxx.NA_AptBuilder1.Text != "") na_address2 = na_address2 + sqlpayee_importxx.NA_AptBuilder1.Text;
                if (sqlpayee_importxx.NA_AptBuilder2 != null)
                {
                    if (sqlpayee_importxx.NA_AptBuilder2.Text != "") na_address2 = na_address2 + " " + sqlpayee_importxx.NA_AptBuilder2.Text;
                }
                sqlpayee_importxx.NA_Address2.Text = na_address2.Trim();
            }

            if (sqlpayee_importxx.NA_StreetNumber != null)
            {
                if (sqlpayee_importxx.NA_Address == null) sqlpayee_importxx.NA_Address = new ExtCore_DescString(context, 11041, "Address", "NA_Address", 50);
                sqlpayee_importxx.NA_Address.Text = sqlpayee_importxx.NA_StreetNumber.Text + " " + sqlpayee_importxx.NA_StreetName.Text;
            }

            if (sqlpayee_importxx.NA_Address != null)
            {
                sqlpayee_importxx.NA_Address.Text = sqlpayee_importxx.NA_Address.Text.Replace("    ", " ");
                sqlpayee_importxx.NA_Address.Text = sqlpayee_importxx.NA_Address.Text.Replace("   ", " ");
                sqlpayee_importxx.NA_Address.Text = sqlpayee_importxx.NA_Address.Text.Replace("  ", " ");
                sqlpayee_importxx.NA_Address.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_importxx.NA_Address.Text.Trim());
            }

            if (sqlpayee_importxx.NA_Address2 != null)
            {
                sqlpayee_importxx.NA_Address2.Text = sqlpayee_importxx.NA_Address2.Text.Replace("    ", " ");
                sqlpayee_importxx.NA_Address2.Text = sqlpayee_importxx.NA_Address2.Text.Replace("   ", " ");
                sqlpayee_importxx.NA_Address2.Text = sqlpayee_importxx.NA_Address2.Text.Replace("  ", " ");
                sqlpayee_importxx.NA_Address2.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_importxx.NA_Address2.Text.Trim());
            }
        }

        public void Fix_Find_Dates()
        {
        }

        public void Fix_Find_NamePersonal()
        {
            if (sqlpayee_importxx.LastName != null) sqlpayee_importxx.LastName.Text = ExtCore_Util.SetCase_LastName(context, sqlpayee_importxx.LastName.Text.Trim());
            if (sqlpayee_importxx.FirstName != null) sqlpayee_importxx.FirstName.Text = ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_importxx.FirstName.Text.Trim());
        }

        public void GetColumnNames()
        {
            int RecordCount = 0;
            sqldatabasesource.GetOleConn().Open();
            Objects = new Object[] { null, null, StrTable };
            TempTable = sqldatabasesource.GetOleConn().GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, Objects);
            sqldatabasesource.GetOleConn().Close();

            ColumnNameList.Clear();
            foreach (DataRow row in TempTable.Rows)
            {
                foreach (DataColumn col in TempTable.Columns)
                {
                    if (col.ColumnName == "COLUMN_NAME")
                    {
                        ColumnNameList.Add((string)row[col]);
                        RecordCount = RecordCount + 1;
                    }
                }
            }
            CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
        }
        public void GetColumnNames_CSV()
        {
            StreamReader liner;
            FileInfo fileinfo;
            string strError, strHeading, filePath;
            bool flgSkip = false; // We don't skip the first line anymore


            filePath = FormSelectImport.ctlFileSource.Text;


            fileinfo = new FileInfo(filePath);
            int intRecordsToImport;
            intRecordsToImport = 0;

            try
            {
                liner = fileinfo.OpenText();
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to open file " + "\"" + filePath + "\"" + ", error = " + e.GetMessage());
                return;
            }

            try
            {
                strError = liner.ReadLine();
                if (strError == null)
                {
                    flgSkip = true;
                    MessageBox.Show("File " + "\"" + filePath + "\"" + " contains no data.");
                    return;
                }

                intRecordsToImport++;

                strHeading = strError;

                ColumnNameList = Import_Delimited_HeadingRow(strHeading);
                if (ColumnNameList == null)
                {
                    flgSkip = true;
                    return;
                }

                CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
            }
            finally
            {
                liner.Close();
            }
            if (flgSkip)
            {
            }
        }

        private static string QuoteTableName(string strTable)
        {
            if (string.IsNullOrEmpty(strTable))
                return strTable;

            string[] parts = strTable.Split('.');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = "[" + parts[i].Replace("]", "]]") + "]";
            return string.Join(".", parts);
        }

        public void GetColumnNamesSQL_General()
        {
            string strSQL = "SELECT TOP 1 * FROM " + QuoteTableName(StrTable);
            ExtCore_SqlConnection sqlconn = (ExtCore_SqlConnection)sqldatabasesource.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);
            try
            {
                System.Data.SqlClient.SqlDataAdapter myCommand = new System.Data.SqlClient.SqlDataAdapter(strSQL, sqlconn.sqlconnectionNative);
                DataSet myDataSet = new DataSet();
                myCommand.Fill(myDataSet, StrTable);
                DataTable table = myDataSet.Tables[0];
                ColumnNameList.Clear();
                foreach (DataColumn col in table.Columns)
                {
                    ColumnNameList.Add(col.ColumnName);
                }
                CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
            }
            finally
            {
                sqlconn.Close();
            }
        }

        public void GetColumnNamesSQL_MN()
        {
            string strSQL = "SELECT TOP 1 * FROM " + QuoteTableName(StrTable);
            ExtCore_SqlConnection sqlconn = (ExtCore_SqlConnection)sqldatabasesource.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);
            try
            {
                System.Data.SqlClient.SqlDataAdapter myCommand = new System.Data.SqlClient.SqlDataAdapter(strSQL, sqlconn.sqlconnectionNative);
                DataSet myDataSet = new DataSet();
                myCommand.Fill(myDataSet, StrTable);
                DataTable table = myDataSet.Tables[0];
                ColumnNameList.Clear();
                foreach (DataColumn col in table.Columns)
                {
                    ColumnNameList.Add(col.ColumnName);
                }
                CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
            }
            finally
            {
                sqlconn.Close();
            }
        }

        public void GetTableName()
        {
            int RecordCount = 0;
            string s = "";
            Objects = new Object[] { null, null, null, "TABLE" };
            sqldatabasesource.OpenConnectionOLE();
            TempTable = sqldatabasesource.GetOleConn().GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, Objects);
            sqldatabasesource.GetOleConn().Close();
            ctlTable.BeginUpdate();
            try
            {
                foreach (DataRow row in TempTable.Rows)
                {
                    foreach (DataColumn col in TempTable.Columns)
                    {
                        if (col.ColumnName == "TABLE_NAME")
                        {
                            s = (string)row[col];
                            ctlTable.Add(s, RecordCount);
                            RecordCount = RecordCount + 1;
                        }
                    }
                }
            }
            finally
            {
                ctlTable.EndUpdate();
            }
            if (ctlTable.Items.Count != 0) ctlTable.SelectedIndex = 0;
        }

        public void GetTableNameSQL_General(ExtCore_SqlDatabase sqldatabasesource)
        {
            TrlCore_SqlDatabase sqlDatabase = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, sqldatabasesource.DataSource, sqldatabasesource.DatabaseNameProperty);
            int RecordCount = 0;
            string s = "";
            object[] selection = new Object[] { null, null, null, "TABLE" };
            sqlDatabase.OpenConnectionOLE();
            DataTable t = sqlDatabase.GetOleConn().GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, selection);
            sqlDatabase.GetOleConn().Close();
            ctlTable.BeginUpdate();
            try
            {
                foreach (DataRow row in t.Rows)
                {
                    foreach (DataColumn col in t.Columns)
                    {
                        if (col.ColumnName == "TABLE_NAME")
                        {
                            s = (string)row[col];
                            ctlTable.Add(s);
                            RecordCount = RecordCount + 1;
                        }
                    }
                }
            }
            finally
            {
                ctlTable.EndUpdate();
            }
        }

        public void GetTableNameSQL_MN()
        {
            ctlTable.Add(context.global.VoterTitle, 0);
        }

        public void Import()
        {
            if (!IsValid()) return;

            if (sqlexpenditurecategoryfec == null)
            {
                sqlexpenditurecategoryfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context, true);
                sqlexpenditurecategoryfec.SqlLoad();
            }

            int intImportFileType = FormSelectImport.ctlImportFileType.GetId();
            switch (intImportFileType)
            {
                case (int)TrlCore_Enum_ImportFileType.MSAccess:
                    Import_DataType_Access();
                    break;
                case (int)TrlCore_Enum_ImportFileType.CSV:
                    Import_DataType_CSV();
                    break;
                case (int)TrlCore_Enum_ImportFileType.Excel:
                    MessageBox.Show("Excel not supported");
                    break;
                case (int)TrlCore_Enum_ImportFileType.Xml:
                    MessageBox.Show("Xml not supported");
                    break;
                case (int)TrlCore_Enum_ImportFileType.MNSOS:
                    Import_DataType_MNSOS();
                    break;
                case (int)TrlCore_Enum_ImportFileType.SQL:
                    Import_DataType_SQLGeneral();
                    break;
                default:
                    throw new ExtCore_Exception("Import Type Not Found");
            }
        }

        public void Import_DataType_Access()
        {
            if (FormSelectImport.ctlFileSource.Text == null)
            {
                StrPath = ExtDesk_Dialog.GetPath_Access();
            }
            else StrPath = FormSelectImport.ctlFileSource.Text;

            if (StrPath == null)
                return;

            sqldatabasesource = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Access, StrPath, StrPath);
            GetTableName();
        }

        public void Import_DataType_CSV()
        {
            string s, path;
            s = FormSelectImport.ctlFileSource.Text;
            ctlTable.Add(s, 1);
            if (ctlTable.Items.Count != 0) ctlTable.SelectedIndex = 0;
            path = System.IO.Path.GetDirectoryName(s);
            sqldatabasesource = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Other, s, s);
        }

        public void Import_DataType_MNSOS()
        {
            sqldatabasesource = context.global.sqldatabaseMNSOS;
            GetTableNameSQL_MN();
        }

        public void Import_DataType_SQLGeneral()
        {
            sqldatabasesource = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, FormSelectImport.ctlFileSource.Text, FormSelectImport.ctlDBName.Text);
            GetTableNameSQL_General(sqldatabasesource);
        }

        public string Import_Delimited_FindDESC(string strLine, string[] strItems)
        {
            //Untangles string and sends what belongs where
            //[Col Name 1, Col Name 2, ...], column name matches most obvious Sql table method
            // then all customs if they exist
            string strRet = "";
            string str1, str2;
            ExtCore_DescObj descobj;

            for (int intItem = 0; intItem < strItems.Length; intItem++)
            {
                str2 = strItems[intItem];
                str1 = (string)ColumnNameList[intItem];

                descobj = sqlpayee_importxx.FindColumnByDisplayName(str1);
                if (descobj == null)
                {
                    foreach (ExtCore_DescObj d in sqlpayee_importxx.arraylistCampaign)
                    {
                        if (d.DisplayName.ToLower() == str1.ToLower())
                        {
                            Import_Delimited_SetDESC(d, str2);
                        }
                    }
                }
                else Import_Delimited_SetDESC(descobj, str2);
            }
            return strRet;
        }

        public ExtCore_ArrayList Import_Delimited_HeadingRow(string strLine)
        {
            string[] strItems;
            ExtCore_ArrayList arraylistRet = new ExtCore_ArrayList(context);

            strItems = ExtCore_Util.ParseDelimited(context, strLine, ',', false);

            string str1;

            for (int intCtr = 0; intCtr < strItems.Length; intCtr++)
            {
                str1 = strItems[intCtr];
                arraylistRet.Add(str1);
            }
            return arraylistRet;
        }

        public bool Import_Delimited_SetDESC(ExtCore_DescObj descobj, string strValue)
        {
            ExtCore_DescString str = null;
            ExtCore_DescDateTime date1 = null;
            ExtCore_DescDecimal dec = null;
            ExtCore_DescInteger int1 = null;
            ExtCore_DescBool bool1 = null;
            bool flgRet;

            if (descobj is ExtCore_DescString)
            {
                str = (ExtCore_DescString)descobj;
                str.AssignIfDifferent(strValue);
                flgRet = true;
            }
            else if (descobj is ExtCore_DescDateTime)
            {
                date1 = (ExtCore_DescDateTime)descobj;
                date1.AssignIfDifferent(strValue);
                flgRet = true;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                dec = (ExtCore_DescDecimal)descobj;
                if (strValue == "") strValue = "0";
                dec.AssignIfDifferent(strValue);
                flgRet = true;
            }
            else if (descobj is ExtCore_DescInteger)
            {
                int1 = (ExtCore_DescInteger)descobj;
                if (strValue == "") strValue = "0";
                int1.AssignIfDifferent(strValue);
                flgRet = true;
            }
            else if (descobj is ExtCore_DescBool)
            {
                bool1 = (ExtCore_DescBool)descobj;
                bool1.AssignIfDifferent(strValue);
                flgRet = true;
            }
            else flgRet = false;
            return flgRet;
        }

        public bool Import_Detail(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Payee sqlpayee, TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            int intRC;
            bool flgRet;

            Fix_Find_Dates();
            Fix_Find_NamePersonal();
            Fix_Find_Address();

            //We need an Exact Search!!
            sqlpayee.Conditional = true;
            intRC = Find_RC(sqlconn);
            sqlpayee.Conditional = false;

            if (intRC == 0)
            {
                flgRet = true;
            }
            else
            {
                Import_Detail_Create(sqlconn, sqlpayee, sqlpayee_import);
                IntCountCreate++;
                flgRet = true;
                if (sqlpayee.PayeeId.Data < 1)
                {
                    MessageBox.Show("Payee ID not set on Create New Payee. Call Trail Blazer Support " + context.global.SupportPhoneNumber);
                    return false;
                }
            }

            if (sqlpayee_import.Account == null)
            {
                if (context.global.sqlcommitteeLogon.AccountId.Data == 0)
                {
                    MessageBox.Show("Committee's default Bank account ID is not set.  Must be entered before importing Expenses.");
                    return false;
                }
            }

            Import_Detail_CreateInvoice(sqlconn, sqlinvoicetrl, sqlpayee_import);
            Import_Detail_CreateExpenditure(sqlconn, sqlexpenditure, sqlpayee_import);
            if (sqlpayee_import.NA_CityStateZip != null)
            {
                sqlpayee_import.NA_City = null;
                sqlpayee_import.NA_State = null;
                sqlpayee_import.NA_ZipCode = null;
            }
            return flgRet;
        }

        public void Import_Detail_Create(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Payee sqlpayee, TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            sqlpayee.SqlInitialize();

            if (sqlpayee_import.CompanyName != null) sqlpayee.CompanyName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.CompanyName.Text));
            if (sqlpayee_import.LastName != null) sqlpayee.LastName.Assign_Trim_Truncate(ExtCore_Util.SetCase_LastName(context, sqlpayee_import.LastName.Text));
            if (sqlpayee_import.FirstName != null) sqlpayee.FirstName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.FirstName));
            if (sqlpayee_import.NA_Address != null) sqlpayee.Street.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.NA_Address));
            if (sqlpayee_import.NA_Address2 != null) sqlpayee.Street2.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.NA_Address2));
            if (sqlpayee_import.NA_City != null) sqlpayee.City.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.NA_City));
            if (sqlpayee_import.NA_State != null) sqlpayee.State.Assign_Trim_Truncate(sqlpayee_import.NA_State);
            if (sqlpayee_import.NA_ZipCode != null) sqlpayee.ZipCode.Assign_Trim_Truncate(sqlpayee_import.NA_ZipCode);
            if (sqlpayee_import.BusPhone != null) sqlpayee.Phone.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlpayee_import.BusPhone.Text);
            if (sqlpayee_import.BusPhoneExt != null) sqlpayee.PhoneExt.Assign_Trim_Truncate(sqlpayee_import.BusPhoneExt);

            string str;
            if (sqlpayee_import.CreditorTypeCode != null)
            {
                if (sqlpayee_import.CreditorTypeCode.Text.Length == 3)
                    sqlpayee.CreditorTypeCode.Assign_Trim_Truncate(sqlpayee_import.CreditorTypeCode);
                else
                {
                    str = sqlpayee_import.CreditorTypeCode.Text.ToUpper();
                    switch (str)
                    {
                        case "I":
                            str = "OTH";
                            break;
                        case "O":
                        case "P":
                        case "V":
                            str = "UCV";
                            break;
                        default:
                            str = "UCV";
                            break;
                    }
                    sqlpayee.CreditorTypeCode.Assign_Trim_Truncate(str);
                }
            }
            else
            {
                str = "OTH";
                if (sqlpayee_import.CompanyName.Text != "")
                    str = "ICV";
                sqlpayee.CreditorTypeCode.Assign_Trim_Truncate(str);
            }

            if (sqlpayee_import.EntityTypeCode != null)
            {
                if (sqlpayee_import.EntityTypeCode.Text.Length == 3)
                    sqlpayee.EntityTypeCode.Assign_Trim_Truncate(sqlpayee_import.EntityTypeCode);
                else
                {
                    str = sqlpayee_import.EntityTypeCode.Text.ToUpper();
                    switch (str)
                    {
                        case "I":
                            str = "IND";
                            break;
                        case "O":
                        case "P":
                        case "V":
                            str = "ORG";
                            break;
                        default:
                            str = "ORG";
                            break;
                    }
                    sqlpayee.EntityTypeCode.Assign_Trim_Truncate(str);
                }
            }
            else
            {
                str = "IND";
                if (sqlpayee_import.CompanyName.Text != "")
                    str = "ORG";
                sqlpayee.EntityTypeCode.Assign_Trim_Truncate(str);
            }
            sqlpayee.SqlInsert(sqlconn);
        }

        public void Import_Detail_CreateExpenditure(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Expenditure sqlexpenditure, TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            sqlexpenditure.SqlInitialize();
            sqlexpenditure.InvoiceId.Data = sqlinvoicetrl.InvoiceId.Data;
            sqlexpenditure.PayeeId.Data = sqlpayeexx.PayeeId.Data;
            sqlexpenditure.Paid.Data = true;                                    // all imported expenditures are paid
            sqlexpenditure.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
            if (sqlpayee_import.ElectionName != null)
            {
                sqlexpenditure.ElectionId.Data = context.global.FindElection(sqlpayee_import.ElectionName.Text);
                if (sqlexpenditure.ElectionId.Data < 0) sqlexpenditure.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data; // committee id IS set to  current election id at time of import creation
            }
            else
                sqlexpenditure.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;          // committee id IS set to  current election id at time of import creation

            if (sqlpayee_import.Amount != null) sqlexpenditure.Amount.Data = sqlpayee_import.Amount.Data;
            if (sqlpayee_import.Date != null) sqlexpenditure.ExpenditureDate.Data = sqlpayee_import.Date.Data;
            if (sqlpayee_import.Account != null) sqlexpenditure.PaymentAccountId.Data = sqlpayee_import.Account.Data;
            else sqlexpenditure.PaymentAccountId.Data = context.global.sqlcommitteeLogon.AccountId.Data;

            if (sqlpayee_import.MiscText1 != null) sqlexpenditure.Description.Assign_Trim_Truncate(sqlpayee_import.MiscText1.Text);
            if (sqlpayee_import.CheckNumber != null) sqlexpenditure.CheckNumber.Assign_Trim_Truncate(sqlpayee_import.CheckNumber.Text);
            if (sqlpayee_import.User001 != null)
            {
                if(sqlpayee_import.User001.Text !="")
                    sqlexpenditure.UserString01.Text = sqlpayee_import.User001.Text;
            }

            if (sqlpayee_import.PaymentMethodTypeId != null)
                sqlexpenditure.PaymentMethodTypeId.Data = sqlpayee_import.PaymentMethodTypeId.Data;
            else
                sqlexpenditure.PaymentMethodTypeId.Data = 2;

            sqlexpenditure.TransactionId.Data = Import_Detail_CreateTransaction(sqlconn, sqlpayee_import);
            sqlexpenditure.SqlInsert(sqlconn);
        }

        public void Import_Detail_CreateInvoice(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Invoice sqlinvoicetrl, TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            sqlinvoicetrl.SqlInitialize();
            sqlinvoicetrl.PayeeId.Data = sqlpayeexx.PayeeId.Data;
            sqlinvoicetrl.Balance.Data = 0.00M;                                     //because it is paid
            sqlinvoicetrl.Paid.Data = true;

            if (sqlpayee_import.MiscInt2 != null)
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlpayee/import.miscInt2  " + sqlpayee_import.MiscInt2.Data, ExtCore_Debug.GetSourceLoc());

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "committeeid  " + context.global.sqlcommitteeLogon.CommitteeId.Data, ExtCore_Debug.GetSourceLoc());

            if (sqlpayee_import.ElectionName != null)
            {
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "electionname field is NOT NULL  ", ExtCore_Debug.GetSourceLoc());
                sqlinvoicetrl.ElectionId.Data = context.global.FindElection(sqlpayee_import.ElectionName.Text);

                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "01 sqlinvoicetrl.electionid:   " + sqlinvoicetrl.ElectionId.Data, ExtCore_Debug.GetSourceLoc());
                if (sqlinvoicetrl.ElectionId.Data < 0)
                {
                    sqlinvoicetrl.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "02 sqlinvoicetrl.electionid:   " + sqlinvoicetrl.ElectionId.Data, ExtCore_Debug.GetSourceLoc());
                }
            }
            else
                sqlinvoicetrl.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "03 sqlinvoicetrl.electionid:   " + sqlinvoicetrl.ElectionId.Data, ExtCore_Debug.GetSourceLoc());
            if (sqlpayee_import.Amount != null) sqlinvoicetrl.FinalAmount.Data = sqlpayee_import.Amount.Data;
            if (sqlpayee_import.Amount != null) sqlinvoicetrl.OriginalAmount.Data = sqlpayee_import.Amount.Data;
            if (sqlpayee_import.Date != null) sqlinvoicetrl.InvoiceDate.Data = sqlpayee_import.Date.Data;
            if (sqlpayee_import.ImportReferenceKey != null) sqlinvoicetrl.ImportReferenceKey.Data = sqlpayee_import.ImportReferenceKey.Data;
            if (sqlpayee_import.MiscText1 != null) sqlinvoicetrl.Description.Assign_Trim_Truncate(sqlpayee_import.MiscText1.Text);
            if (sqlpayee_import.ExpenditureTypeId != null)
                sqlinvoicetrl.ExpenditureTypeId.Data = sqlpayee_import.ExpenditureTypeId.Data;
            else
                sqlinvoicetrl.ExpenditureTypeId.Data = 1;
            if (sqlpayee_import.ExpenseCategoryId != null)
                sqlinvoicetrl.ExpenditureCategoryId.Data = sqlpayee_import.ExpenseCategoryId.Data;
            else
                sqlinvoicetrl.ExpenditureCategoryId.Data = 1;
            if (sqlpayee_import.MiscInt2 != null) sqlinvoicetrl.StateExpenditureCategoryId.Data = sqlpayee_import.MiscInt2.Data;

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "04 sqlinvoicetrl.electionid:   " + sqlinvoicetrl.ElectionId.Data, ExtCore_Debug.GetSourceLoc());
            sqlinvoicetrl.SqlInsert(sqlconn);
        }

        public void Import_Detail_CreatePayee(TrlCore_SqlTable_Payee sqlpayee, TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            sqlpayee.SqlInitialize();
            if (sqlpayee_import.CompanyName != null) sqlpayee.CompanyName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.CompanyName.Text));
            if (sqlpayee_import.LastName != null) sqlpayee.LastName.Assign_Trim_Truncate(ExtCore_Util.SetCase_LastName(context, sqlpayee_import.LastName.Text));
            if (sqlpayee_import.FirstName != null) sqlpayee.FirstName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.FirstName));
            if (sqlpayee_import.NA_Address != null) sqlpayee.Street.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.NA_Address));
            if (sqlpayee_import.NA_Address2 != null) sqlpayee.Street2.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.NA_Address2));
            if (sqlpayee_import.NA_City != null) sqlpayee.City.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlpayee_import.NA_City));
            if (sqlpayee_import.NA_State != null) sqlpayee.State.Assign_Trim_Truncate(sqlpayee_import.NA_State);
            if (sqlpayee_import.NA_ZipCode != null) sqlpayee.ZipCode.Assign_Trim_Truncate(sqlpayee_import.NA_ZipCode);
            if (sqlpayee_import.BusPhone != null) sqlpayee.Phone.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlpayee_import.BusPhone.Text);
            if (sqlpayee_import.BusPhoneExt != null) sqlpayee.PhoneExt.Assign_Trim_Truncate(sqlpayee_import.BusPhoneExt);

            if (sqlpayee_import.CreditorTypeCode != null)
            {
                if (sqlpayee_import.CreditorTypeCode.Text.Length == 3)
                    sqlpayee.CreditorTypeCode.Assign_Trim_Truncate(sqlpayee_import.CreditorTypeCode);
                else
                {
                    string ss = sqlpayee_import.CreditorTypeCode.Text.ToUpper();
                    switch (ss)
                    {
                        case "I":
                            ss = "OTH";
                            break;
                        case "O":
                        case "P":
                        case "V":
                            ss = "UCV";
                            break;
                        default:
                            ss = "UCV";
                            break;
                    }
                    sqlpayee.CreditorTypeCode.Assign_Trim_Truncate(ss);
                }
            }

            if (sqlpayee_import.EntityTypeCode != null)
            {
                if (sqlpayee_import.EntityTypeCode.Text.Length == 3)
                    sqlpayee.EntityTypeCode.Assign_Trim_Truncate(sqlpayee_import.EntityTypeCode);
                else
                {
                    string ss = sqlpayee_import.EntityTypeCode.Text.ToUpper();
                    switch (ss)
                    {
                        case "I":
                            ss = "IND";
                            break;
                        case "O":
                        case "P":
                        case "V":
                            ss = "ORG";
                            break;
                        default:
                            ss = "ORG";
                            break;
                    }
                    sqlpayee.EntityTypeCode.Assign_Trim_Truncate(ss);
                }
            }
        }

        public int Import_Detail_CreateTransaction(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            sqltransaction.SqlInitialize();
            InvExp_Detail_Transactions(sqlpayee_import);
            sqltransaction.SqlInsert(sqlconn);
            sqltransaction.TransactionId.Data = (int)sqltransaction.GetIdentity(sqlconn);
            sqltransaction.TransactionId.Modified = false;
            return sqltransaction.TransactionId.Data;
        }

        public void InvExp_Detail_Transactions(TrlCore_SqlTable_Voter_Import sqlpayee_import)
        {
            sqltransaction.AccountId.Data = sqlexpenditure.PaymentAccountId.Data;
            sqltransaction.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
            sqltransaction.Date.Data = sqlexpenditure.ExpenditureDate.Data;
            sqltransaction.Memo.Text = sqlexpenditure.Description.Text;
            
            
            string strTemp = sqlpayee_import.CompanyName.Text + " " + sqlpayee_import.FirstName.Text + " " + sqlpayee_import.LastName.Text;
            sqltransaction.Payee.Assign_Truncate(strTemp);
            sqltransaction.PaymentAmount.Data = sqlexpenditure.Amount.Data;
            sqltransaction.TransactionTypeId.Data = sqlexpenditure.PaymentMethodTypeId.Data;
        }

        public ExtDesk_ComboBox ListBoxChoicesNew_MapFields(string ImpColName)
        {
            ImpColName = ImpColName.ToLower();
            ImpColName = ImpColName.Trim();
            ExtDesk_ComboBox CB = new ExtDesk_ComboBox(context);
            CB.DropDownStyle = ComboBoxStyle.DropDownList;
            CB.Add("Do not Import");
            CB.SetIndex_Id(0);
            CB.AddSelect("Address", ImpColName, "residence_street_address,address,address1,street,street1,vaddress,homestreet,REGADDR");
            CB.AddSelect("Address2", ImpColName, "address2,addresstwo,apt,street2,homestreet2");
            CB.AddSelect("Amount", ImpColName, "amount");
            CB.AddSelect("AmountFromOther", ImpColName, "amountfromother");
            CB.AddSelect("BusPhone", ImpColName, "busphone,workphone,businessphone,work_phone");
            CB.AddSelect("BusPhoneExt   ", ImpColName, "busphoneext, businessphoneext,workphoneExt,workextension");
            CB.AddSelect("CheckNumber", ImpColName, "check,checknumb,checknumber,check_no");
            CB.AddSelect("City", ImpColName, "residence_city,city,addr_city,HomeCity,REGCITY,text_res_city");
            CB.AddSelect("CityStateZip", ImpColName, "citystatezip");
            CB.AddSelect("Company Name", ImpColName, "companyname,company name,company");
            CB.AddSelect("CreditorTypeCode", ImpColName, "main_typecreditor,creditortypecode");
            CB.AddSelect("Date", ImpColName, "date");
            CB.AddSelect("Description", ImpColName, "description,misctext,notes,purpose");
            CB.AddSelect("ElectionCycleText", ImpColName, "period,electioncycle,cycle,electioncyclename");
            CB.AddSelect("EntityTypeCode", ImpColName, "main_type,entitytypecode");
            CB.AddSelect("Expenditure Type ID", ImpColName, "expendituretypeid");
            CB.AddSelect("Expense Category ID", ImpColName, "dcode,expensecategoryid,categorycodeID");
            CB.AddSelect("First Name", ImpColName, "firstname,first_name,contactfirstname,voterfirstname,first,namefirst,fname,text_name_first");
            CB.AddSelect("StateExpenditureCategoryID", ImpColName, "stateexpenditureid,state_code,state code,statecode");
            CB.AddSelect("ImportReferenceKey", ImpColName, "importreferencekey,importkey,linkid");
            CB.AddSelect("Last Name", ImpColName, "lastname,last_name,contactlastname,voterlastname,last,namelast,lname,text_name_last");
            CB.AddSelect("Payment Method Type ID", ImpColName, "transactiontypeid,paymentmethodtypeid");
            CB.AddSelect("State", ImpColName, "residence_state,state,mailing_state,HomeState,regstate,cde_res_state");
            CB.AddSelect("User001", ImpColName, "userstring01,user1,user01");
            CB.AddSelect("ZipCode", ImpColName, "residence_zip_code,zipcode,zip,zip5,postalcode,regzipcode,addr_zip,HomePostalCode,regzip,text_res_zip5");
            return CB;
        }

        public async void OnClickCancel(object sender, EventArgs evArgs)
        {
            await ActionCancel();
        }

        public void OnClickImport(object sender, EventArgs evArgs)
        {
            sqlpayee_importxx = new TrlCore_SqlTable_Voter_Import(context, sqldatabasesource, StrTable, ColumnNameList, ListBoxName);

            int intImportFileType = FormSelectImport.ctlImportFileType.GetId();

            Dlgresult = MessageBox.Show("Do you wish to skip any records on the import?", "Notice", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            if (Dlgresult == DialogResult.Cancel)
            {
                return;
            }

            if (Dlgresult == DialogResult.Yes)
            {
                var panels = new TrlDesk_Compact_Import_SkipVotersQuestion(context, this);

                panels.LaunchAsModalDialog();

                try
                {
                    if (panels.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                    {
                        IntSkip = (int)panels.ctlSkip.Data;
                    }
                }
                finally
                {
                    panels.FreeResources();
                }
            }

            if (sqlpayee_importxx.NA_City == null)
            {
                MessageBox.Show("Be sure that City is set");
            }
            else if (sqlpayee_importxx.CompanyName == null)
            {
                MessageBox.Show("Be sure that Company Name is set");
            }
            else if (sqlpayee_importxx.NA_StreetBuilder1 == null && sqlpayee_importxx.NA_HouseNumBuilder1 == null && sqlpayee_importxx.NA_Address == null)
            {
                MessageBox.Show("Be sure that Address is set");
            }
            else
            {
                switch (intImportFileType)
                {
                    case (int)TrlCore_Enum_ImportFileType.CSV:
                        ActionImport_CSV();
                        return;
                }
                ActionImport();
            }
        }

        public void OnClickOK(object sender, EventArgs evArgs)
        {
            int intImportFileType = FormSelectImport.ctlImportFileType.GetId();

            switch (intImportFileType)
            {
                case (int)TrlCore_Enum_ImportFileType.MSAccess:
                    StrTable = ctlTable.Text;
                    GetColumnNames();
                    ctlImport.Enabled = true;
                    break;
                case (int)TrlCore_Enum_ImportFileType.CSV:
                    GetColumnNames_CSV();
                    ctlPreImportCheck.Enabled = true;
                    ctlImport.Enabled = false;
                    break;
                case (int)TrlCore_Enum_ImportFileType.MNSOS:
                    StrTable = ctlTable.Text;
                    GetColumnNamesSQL_MN();
                    ctlImport.Enabled = true;
                    break;
                case (int)TrlCore_Enum_ImportFileType.SQL:
                    StrTable = "alroloruser." + ctlTable.Text;
                    GetColumnNamesSQL_General();
                    ctlImport.Enabled = true;
                    break;
                default:
                    throw new ExtCore_Exception("No Get Column Names for this Import type");
            }

            ctlOK.Enabled = false;
            ctlViews.Invalidate();
        }

        public void OnClickPreImportCheck(object sender, EventArgs evArgs)
        {
            string strError, strTemp, filePath, strCurrRec;
            string strColNames = "";
            string strCurCompany = "";
            string[] strItems;

            bool flgSkipAlreadyDisplayed = false;
            bool flgSkipCountFound = false;
            DateTime datevalue;
            decimal decvalue;
            ExtDesk_ComboBox TrailBlazerColName;
            System.Text.StringBuilder sb;
            StreamReader liner = null;
            FileInfo fileinfo;
            TrlCore_Import_SourceColumns TrlSrcCol;
            TrlCore_SqlTable_ExpenditureType criteriaSqlExpType;
            TrlCore_SqlTable_ExpenditureCategoryFEC criteriaSqlExpCatFEC;

            int intRC = 0;
            int intWarningCount = 0;
            int intErrorCount = 0;
            int intRecordsToImport = 0; //Track number of records checked
            int intProcessed = 0;   //Track number of records that are ready for import
            int iListBoxNameCount = ListBoxName.Count;  //Num of combo boxes

            ExtCore.ExtCore_LogBuilder logErrWarn = new ExtCore.ExtCore_LogBuilder { MaxLines = 5000 };

            TrlSrcCol = new TrlCore_Import_SourceColumns(context);
            TrlSrcCol.SetColValuesExpenditure(ColumnNameList, ListBoxName);

            filePath = FormSelectImport.ctlFileSource.Text;
            fileinfo = new FileInfo(filePath);


            //-------------------Preprocessing-Start----------------------
            sb = new System.Text.StringBuilder(200 * ctlViews.Items.Count);

            //Start new log note with CSV cols that were imported
            for (int i = 0; i < ListBoxName.Count; i++)
            {
                TrailBlazerColName = (ExtDesk_ComboBox)ListBoxName[i];
                strTemp = TrailBlazerColName.Text.Trim();

                //Gather the csv header names for the log note
                if (i < iListBoxNameCount)
                    strColNames = strColNames + strTemp + ",";
            }
            logErrWarn.AppendLine(strColNames);

            if (!TrlSrcCol.HasRequiredExpenditureCols())
            {
                strTemp = "Insufficient number of required columns. ";
                strTemp += "Required columns to be mapped to are all of the following:\n";
                strTemp += "\"Company Name, First Name, Last Name, Date, Amount, Street, City, State, Zip, Description, ExpenditureTypeId, CategoryCodeID, and ElectionCycleName.\"\n";

                logErrWarn.AppendLine(strTemp);
                strTemp += "\nThe importing process will now stop with no records processed. Fix the issue in the mapping or in the file and re-run the import.";
                ExtDesk_Util.DisplayError(strTemp);
                return;
            }

            try
            {
                intRC = intErrorCount;

                sb.Length = 0;
                TrlDesk_Util_Import.CheckDuplicateSourceColHeader(context, ctlViews, ListBoxName, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);

                sb.Length = 0;
                TrlDesk_Util_Import.CheckDuplicateMapToColHeader(context, ctlViews, ListBoxName, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);

                if (intRC < intErrorCount)
                {
                    strTemp = "The import process has detected fatal error(s) with the column mapping.";
                    strTemp += "\nThe importing process will now stop with no records processed. Fix the issue in the mapping or in the file and re-run the import.";
                    ExtDesk_Util.DisplayError(strTemp);
                    return;
                }

                //-------------Preprocessing-Cut--------------
                liner = fileinfo.OpenText();

                ProgressOpen((int)fileinfo.Length); //Start status bar showing size of file in bytes

                strCurrRec = liner.ReadLine();// Skip the line of column names
                ProgressStep(strCurrRec.Length + 2);


                ProgressMessage("Counting " + context.global.VoterTitlePlural + "...");
                //Get number of records to import
                sb.Length = 0;
                while (true)
                {
                    strCurrRec = liner.ReadLine(); // trim whitespace
                    if (strCurrRec != null)
                        strCurrRec = strCurrRec.Trim();
                    if (strCurrRec == null || strCurrRec.Length == 0)
                    {
                        break;
                    }

                    intRecordsToImport++;
                    ProgressStep(strCurrRec.Length + 2);
                    ProgressMessage("Counting " + context.global.VoterTitlePlural + "...");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to open file " + "\"" + filePath + "\"" + ", error = " + e.GetMessage());
                if (liner != null)
                    liner.Close();
                return;
            }

            if (intRecordsToImport == 0)
            {
                strError = "No Expenses in file " + "\"" + filePath + "\"";
                ExtDesk_Util.DisplayError(strError);
            }
            else
            {
                ProgressClose();   //Close out the status bar
                ProgressOpen(intRecordsToImport); //Start status bar is the number of records to check
                ProgressMessage(intRecordsToImport.ToString() + " Records to Import");
                try
                {
                    liner = fileinfo.OpenText();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to open file " + "\"" + filePath + "\"" + ", error = " + e.GetMessage());
                    return;
                }

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " intErrorCount = " + intErrorCount);
                sqlpayeexx.sqldatabase.BatchHeader = "DECLARE @SAVEIDENTITYKEY int\n";
                IntCountCreate = 0;
                IntCountUpdate = 0;

                try
                {
                    //Skip the first line - It has the column names
                    strCurrRec = liner.ReadLine();
                    if (strCurrRec == null) throw new ExtCore_Exception();

                    while (true)
                    {
                        sb.Length = 0;
                        sb.Append("\n");

                        if (ProgressCancel)
                        {
                            break;
                        }
                        strCurrRec = "";
                        strCurrRec = liner.ReadLine();
                        if (strCurrRec != null)
                            strCurrRec = strCurrRec.Trim();
                        if (strCurrRec == null || strCurrRec.Length == 0)
                        {
                            break;
                        }

                        ProgressStep();
                        ProgressMessage(intRecordsToImport.ToString() + " Records to Import, Processed:" + intProcessed.ToString());
                        intProcessed++;

                        if (IntSkip > 0)
                        {
                            IntSkip--;
                            continue;
                        }

                        //Test to make sure the record line has something other than a comma in it.
                        strCurCompany = strCurrRec;
                        if (strCurCompany != null)
                        {
                            strCurCompany = strCurrRec.Replace(',', ' ');
                            strCurCompany = strCurCompany.Trim();
                        }
                        else
                            strCurCompany = "";


                        if (strCurCompany.Length == 0)
                        {
                            continue;
                        }

                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " intErrorCount = " + intErrorCount);
                        //Parse line of data
                        strItems = ExtCore_Util.ParseDelimited(context, strCurrRec, ',', false);

                        if (strItems.Length == 0)
                        {
                            continue;
                        }

                        if (strItems.Length < (ListBoxName.Count - 1))
                        {
                            sb.AppendFormat("\n{0}\nERROR: line #{1} in the import file has too few items to import.{2}", strCurrRec, intProcessed, "\n");
                            TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                            sb.Length = 0;
                        }
                        else
                        {
                            //First Required non-null field check - Expenditure type
                            flgSkipCountFound = false;
                            strTemp = strItems[TrlSrcCol.intExpenditureTypeIdCol];
                            strTemp = strTemp.Trim();
                            intRC = ExtCore_Int32.Parse(context, strTemp, out flgSkipCountFound);

                            if (context.global.sqlexpendituretype == null) context.global.GetExpenditureTypes();
                            criteriaSqlExpType = context.global.sqlexpendituretype;
                            strError = "";

                            if (!flgSkipCountFound)
                                strError = criteriaSqlExpType.FindExpenditureType(intRC);


                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("\n{0}\nERROR: line #{1} in the import file has no Expenditure Type Id.", strCurrRec, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("\n{0}\nERROR: line #{1} in the import file has a non-numeric Expenditure Type Id.", strCurrRec, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if ((intRC < 1 || intRC > 15) || strError == "")
                            {
                                sb.AppendFormat("\n{0}\nERROR: line #{1} in the import file has an Expenditure Type Id that is out of the range of 1 through 15.", strCurrRec, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }

                            //Next Required field check - category codeid
                            flgSkipCountFound = false;
                            strTemp = strItems[TrlSrcCol.intCategoryCodeIdCol];
                            strTemp = strTemp.Trim();
                            intRC = ExtCore_Int32.Parse(context, strTemp, out flgSkipCountFound);
                            criteriaSqlExpCatFEC = sqlexpenditurecategoryfec;
                            strError = "";
                            int intRC2 = -1;

                            if (!flgSkipCountFound)
                                intRC2 = criteriaSqlExpCatFEC.Find_ByID(intRC);

                            if (strTemp.Length == 0)
                            {
                                if (flgSkipAlreadyDisplayed) strCurCompany = "";
                                else strCurCompany = "\n" + strCurrRec;

                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Expenditure Category ID.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                if (flgSkipAlreadyDisplayed) strCurCompany = "";
                                else strCurCompany = "\n" + strCurrRec;

                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-numeric Expenditure Category ID.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (intRC2 < 1)
                            {
                                if (flgSkipAlreadyDisplayed) strCurCompany = "";
                                else strCurCompany = "\n" + strCurrRec;

                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has an Expenditure Category ID that does not match any in Trail Blazer.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }

                            // Third Required field check - Date
                            strTemp = strItems[TrlSrcCol.intDateCol];
                            strTemp = strTemp.Trim();
                            flgSkipCountFound = false;
                            datevalue = ExtCore_DateTime.Parse(context, strTemp, out flgSkipCountFound);

                            if (flgSkipAlreadyDisplayed) strCurCompany = "";
                            else strCurCompany = "\n" + strCurrRec;

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Date.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-date value for Date.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }

                            //Fourth Required field check - Amount
                            strTemp = strItems[TrlSrcCol.intAmountCol];
                            strTemp = strTemp.Trim();
                            flgSkipCountFound = false;
                            decvalue = ExtCore_Decimal.Parse(context, strTemp, out flgSkipCountFound);

                            if (flgSkipAlreadyDisplayed) strCurCompany = "";
                            else strCurCompany = "\n" + strCurrRec;

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Amount.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a non-numeric value for Amount.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (decvalue == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has a zero value for Amount.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }

                            //Fifth required field check - ElectionCycleText
                            if (context.global.Elections == null) context.global.GetElections_CreateArray();
                            strTemp = strItems[TrlSrcCol.intElectionCycleNameCol];
                            strTemp = strTemp.Trim();

                            if (flgSkipAlreadyDisplayed) strCurCompany = "";
                            else strCurCompany = "\n" + strCurrRec;

                            flgSkipCountFound = true;     //There can be multiple elections names that match

                            strTemp = strTemp.ToLower();
                            if ((strTemp.Length > 0) && (context.global.Elections.Length != 0))
                            {
                                for (int i = 0; i < context.global.Elections.Length; i++)
                                {
                                    strError = context.global.Elections[i];
                                    if ((strError != null) && (strError.Length > 0))
                                    {
                                        strError = strError.ToLower();
                                        if (strTemp == strError)
                                        {
                                            flgSkipCountFound = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (strTemp.Length == 0)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has no Election Cycle Text.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }
                            else if (flgSkipCountFound)
                            {
                                sb.AppendFormat("{0}\nERROR: line #{1} in the import file has Election Cycle Text that does not match any elections in Trail Blazer.", strCurCompany, intProcessed);
                                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref sb, ref intErrorCount, ref FlgPreImportError, logErrWarn);
                                flgSkipAlreadyDisplayed = true;
                                sb.Length = 0;
                            }

                            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " intErrorCount = " + intErrorCount);

                            if (flgSkipAlreadyDisplayed)
                            {
                                flgSkipAlreadyDisplayed = false;
                                sb.Append("\n");
                            }
                        }
                    }
                }
                finally
                {
                    liner.Close();
                    ProgressClose();   //Close out the status bar
                }

                MessageBox.Show(intRecordsToImport.ToString() + " Records to import." + "\n" + ExtCore_Int32.GetFormatted(context, IntCountCreate) + "  Created" + "\n" + ExtCore_Int32.GetFormatted(context, IntCountUpdate) + "  Updated" + "\n\n" + ExtCore_Int32.GetFormatted(context, intErrorCount) + "  Errors" + "\n" + ExtCore_Int32.GetFormatted(context, intWarningCount) + "  Warnings.");

                if (intErrorCount > 0 || intWarningCount > 0)
                {
                    MessageBox.Show("Problem data with descriptions will now be displayed");

                    var textpanel = new TrlDesk_Compact_ErrorList(context, this);

                    textpanel.Prepare();
                    textpanel.textpanel.SetText(logErrWarn.ToString());
                    textpanel.LaunchAsModalDialog();
                    textpanel.FreeResources();
                }

                if (intErrorCount > 0)
                    ctlImport.Enabled = false;
                else
                {
                    ctlPreImportCheck.Enabled = false;
                    ctlImport.Enabled = true;
                }
            }
        }

        public void OnSelectedTableChanged(object sender, EventArgs evArgs)
        {
            StrTable = ctlTable.Text;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
        {
            base.Text = "Add Expenditures";
            int intImportFileType = FormSelectImport.ctlImportFileType.GetId();

            Layout.OpenGroup("Import Details");
            Layout.OpenColumn();
            ctlTable = Layout.CreateComboBox("Tables", 365, 0);
            ctlTable.DropDownWidth = 250;
            if (intImportFileType == (int)TrlCore_Enum_ImportFileType.CSV)
            {
                ctlTable.ctlLabel.Text = "File";
                ctlTable.ReadOnly = true;
            }
            ctlDistinct = Layout.CreateCheckBox("Distinct Values Only", 200);
            ctlDistinct.HideControl();
            ctlPrecision = Layout.CreateComboBox("Precision", 150, 150, false);
            ctlPrecision.DropDownWidth = 250;
            ctlPrecision.Add("Max - All Available Fields", 0);
            ctlPrecision.SelectedIndex = 0;
            ctlPrecision.HideControl();
            Layout.x = 0;
            ctlWhere = Layout.CreateTextBox("Load SQL Where", 150, 200, false);
            Layout.x += 20;
            ctlOrder = Layout.CreateTextBox("Load SQL Order", 150, 200);
            if (intImportFileType == (int)TrlCore_Enum_ImportFileType.CSV)
            {
                ctlWhere.HideControl();
                ctlOrder.HideControl();
            }
            if (intImportFileType == (int)TrlCore_Enum_ImportFileType.CSV) Layout.y = Layout.y-20;
            ctlOK = Layout.CreateButton("Match Fields", 110, OnClickOK);
            if (intImportFileType == (int)TrlCore_Enum_ImportFileType.CSV)
            {
                ctlPreImportCheck = Layout.CreateButton("Pre-Import Check", 110, OnClickPreImportCheck);
                ctlPreImportCheck.Enabled = false;
            }
            ctlImport = Layout.CreateButton("Import", 110, OnClickImport);
            if (intImportFileType == (int)TrlCore_Enum_ImportFileType.CSV) ctlImport.Enabled = false;
            ctlCancel = Layout.CreateButton("Cancel", 110, OnClickCancel);
            Layout.NewLine();
            Layout.CloseColumn();
            Layout.CloseGroup();
            Layout.y += 5;
            PrepareControls_ListView(Layout);
            ctlTable.RegisterSelectedIndexChanged(OnSelectedTableChanged);

            Import();
        }

        public void PrepareControls_ListView(ExtDesk_Layout Layout)
        {
            Layout.NewLine();
            Layout.y += 5;
            Layout.x = 5;
            Im.Images.Add(ExtDesk_Icon.spacer);
            Im.ImageSize = new System.Drawing.Size(1, 21);
            ctlViews = Layout.CreateListView(Width - 20, 350);
            ctlViews.SmallImageList = Im;
            ctlViews.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ctlViews.FullRowSelect = true;
            ctlViews.HideSelection = false;
            ctlViews.AllowColumnReorder = true;
            ctlViews.MultiSelect = false;
            ctlViews.Name = "listView1";
            ctlViews.TabIndex = 0;
            ctlViews.View = View.Details;
            ctlViews.Scrollable = true;
            ctlViews.GridLines = true;
            ctlViews.AddHeader("Source Column", 200);
            ctlViews.AddHeader("Trail Blazer Column", 200);
        }

        public void PrepareData()
        {
        }

        public void SqlInitialize()
        {
            //Resets every descriptor in the field list to a null, unmodified state.

            ExtCore_DescObj descobj;

            for (int intCtr = 0; intCtr < FieldList.Count; intCtr++)
            {
                descobj = (ExtCore_DescObj)FieldList[intCtr];
                descobj.NullValue_Actual = true;
                descobj.Modified = false;

                if (descobj is ExtCore_DescString)
                {
                    ExtCore_DescString descobjstring = (ExtCore_DescString)descobj;
                    descobjstring.Text_Actual = "";
                    descobjstring.NullValue_Actual = true;
                    descobjstring.Original = "";
                }
                else if (descobj is ExtCore_DescBool)
                {
                    ExtCore_DescBool descobjbool = (ExtCore_DescBool)descobj;
                    descobjbool.Data_Actual = false;
                    descobjbool.NullValue_Actual = true;
                    descobjbool.Original = false;
                }
                else if (descobj is ExtCore_DescDecimal)
                {
                    ExtCore_DescDecimal descobjdecimal = (ExtCore_DescDecimal)descobj;
                    descobjdecimal.Data_Actual = 0;
                    descobjdecimal.NullValue_Actual = true;
                    descobjdecimal.Original = 0;
                }
                else if (descobj is ExtCore_DescInteger)
                {
                    ExtCore_DescInteger descobjinteger = (ExtCore_DescInteger)descobj;
                    descobjinteger.Data_Actual = 0;
                    descobjinteger.NullValue_Actual = true;
                    descobjinteger.Original = 0;
                }
                else if (descobj is ExtCore_DescDateTime)
                {
                    ExtCore_DescDateTime descobjdatetime = (ExtCore_DescDateTime)descobj;
                    descobjdatetime.Initialize();
                }
                else throw new ExtCore_Exception("Invalid descriptor type in ExtCore_SqlObject");
            }
        }

        public override void VerifyParameters()
        {
        }

        public string WriteLog()
        {
            string strRet = "";
            return strRet;
        }


    }
}
