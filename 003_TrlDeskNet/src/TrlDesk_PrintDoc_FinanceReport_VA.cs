/*
 * Turns a finance report held as one block of text into an ordered list of print objects, each
 * with a body style name and up to five column strings, passed to AddPrintObjects. Launch stores
 * the text and hands the document to the base launcher. Run splits the text into lines, adds a
 * report header, uses "0schedule" marker lines to pick which of sections A to F to leave out, then
 * calls the section printers in a fixed order. Most sections print the rows between a start marker
 * and a total line, then a footer and a page break. linesProcessedInArraySoFar is shared across
 * these calls, so PrintG and PrintH start where the previous section stopped.
 */
using ExtCore;
using System;
using System.Linq;
using System.Data.SqlClient;

namespace TrlDeskNet
{
    /// <summary>
    /// Every Print method reads strReportLinesArray and appends objects in output order, so the
    /// order of calls in Run is the order of the printed report.
    /// </summary>
    public class TrlDesk_PrintDoc_FinanceReport_VA : TrlDesk_PrintDocument 
    {
        #region Properties

        //ints
        public int linesProcessedInArraySoFar = 0;

        //strs
        public string bodystyle;
        public string election;
        /// <summary>
        /// Raw report text that Launch assigns. Run reads it through
        /// SplitFullReportStringIntoArray, so it must be set before Run is reached.
        /// </summary>
        public string strReport;
        /// <summary>
        /// Lines of strReport, filled by SplitFullReportStringIntoArray at the start of Run. It is
        /// null until then, and every Print method indexes into it, so none of them can be called
        /// before that split.
        /// </summary>
        public string[] strReportLinesArray;

        //TrlCore Core Items
        public new TrlCore.TrlCore_Context context //Overiding the parent type
        {
            // Hides the base member with the TrlCore type by casting base.context. The cast throws
            // InvalidCastException if the base holds a context of any other type.
            get { return (TrlCore.TrlCore_Context)base.context; }
        }

        #endregion
        #region Initialization and Structure
   
        /// <summary>
        /// ReportId and ReportPreferenceVersion are assigned before ProcessPreferences runs, so any
        /// read of them during that call gets these values.
        /// </summary>
        public TrlDesk_PrintDoc_FinanceReport_VA(TrlCore.TrlCore_Context context) : base(context)
        {
            this.ReportId = 53194;
            this.ReportPreferenceVersion = 1;

            ProcessPreferences();
        }
        /// <summary>
        /// Entry point that takes the report text directly rather than event arguments. It builds
        /// the document from the sender's context and passes it to the base Launch.
        /// </summary>
        public static void Launch(object sender, string strReport)
        {
            // GetContext returns a general context, and the cast requires the sender's context to
            // be a TrlCore_Context.
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)(ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender));
            TrlDesk_PrintDoc_FinanceReport_VA printdoc = new TrlDesk_PrintDoc_FinanceReport_VA(context);
            // Set before the document is handed on, because Run splits this text and the document
            // has no other source for its lines.
            printdoc.strReport = strReport;
            TrlDesk_PrintDocument.Launch(sender, printdoc);
        }
        #endregion

        /// <summary>
        /// Prints schedule A. It writes a titled header, then one "schedulea" row per line between
        /// the "Schedule A Items" marker and the "total schedule a" line, then a footer built from
        /// that total line, then a page break.
        /// </summary>
        public void PrintA()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            // The header object carries only its style and the title in column02, with no row
            // data.
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header a";
            printabletobj.column02 = "Schedule A Contributions Over $100";
            this.AddPrintObjects(printabletobj);

            string str;
            //Get past the headers
            for ( int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                if (str.Contains("Schedule A Items"))
                {
                    linesProcessedInArraySoFar = i+1;
                    break;
                }

            }
            string[] strSplit;
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                // The index is updated before the checks below, so a break on the total line
                // leaves it pointing at that line for the footer. If no total line is found, it
                // ends on the last line of the array.
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                if (strReportLinesArray.Length < 1)
                {
                    //ignore 
                }
                else
                {
                    str = strSplit[0];
                    // The comparisons lowercase the first field, so "Schedule A" and "SCHEDULE A"
                    // heading lines are both skipped without producing a row.
                    if (str.ToLower() == "schedule a")
                        continue;
                    // The total line ends the loop without being printed as a row. The footer
                    // below prints it instead.
                    if (str.ToLower() == "total schedule a")
                    {
                        break;
                    }
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "schedulea";
                    printabletobj.column01 = strSplit[0];
                    // Fields that are not present become empty strings rather than null. For
                    // example, a line that splits into three fields gives column04 and column05
                    // "". Any fields after the fifth are not printed.
                    if (strSplit.Length >= 2)
                        printabletobj.column02 = strSplit[1];
                    else
                        printabletobj.column02 = "";
                    if (strSplit.Length >= 3)
                        printabletobj.column03 = strSplit[2];
                    else
                        printabletobj.column03 = "";
                    if (strSplit.Length >= 4)
                        printabletobj.column04 = strSplit[3];
                    else
                        printabletobj.column04 = "";
                    if (strSplit.Length >= 5)
                        printabletobj.column05 = strSplit[4];
                    else
                        printabletobj.column05 = "";
                    this.AddPrintObjects(printabletobj);
                }
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section footer";
            // The footer uses the line the shared index points to, normally the "total schedule a"
            // line. Its first field goes in column01 and its second field in column02.
            strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[linesProcessedInArraySoFar]);
            printabletobj.column01 = strSplit[0];
            // When the total line has only one field, reading strSplit[1] throws
            // IndexOutOfRangeException. The catch then sets column02 to an empty string.
            try
            {
               printabletobj.column02 = strSplit[1];
            }
            catch

            {
                printabletobj.column02 = "";
            }
            this.AddPrintObjects(printabletobj);

            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            // A "new page" object has no columns and only marks the break before the next section.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }            
        /// <summary>
        /// Prints schedule B in the same way as PrintA, using the "Schedule B Items" marker and the
        /// "total schedule b" line, and also writes trace output along the way.
        /// </summary>
        public void PrintB()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header a";
            printabletobj.column02 = "Schedule B In-Kind Over $100";
            this.AddPrintObjects(printabletobj);

            string str;
            //Get past the headers
            for (int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                if (str.Contains("Schedule B Items"))
                {    
                    // Writes the index of the marker line to the trace output.
                    TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ii  " + i.ToString(), ExtCore.ExtCore_Debug.GetSourceLoc());
                    linesProcessedInArraySoFar = i + 1;
                    break;
                }
            }
            string[] strSplit;
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                if (strReportLinesArray.Length < 1)
                {
                    //ignore 
                }
                else
                {
                    str = strSplit[0];
                    if (str.ToLower() == "schedule b")
                        continue;
                    if (str.ToLower() == "total schedule b")
                    {
                        break;
                    }
                    // Writes each field of the current line, with its position, to the trace
                    // output before the row is built.
                    for (int t = 0; t < strSplit.Length; t++)
                    {
                      TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strSplit  " + t.ToString() + " " + strSplit[t], ExtCore.ExtCore_Debug.GetSourceLoc());

                    }
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                    // Schedule B rows use the same "schedulea" body style as schedule A, so they
                    // share its layout.
                    printabletobj.bodystyle = "schedulea";
                    printabletobj.column01 = strSplit[0];
                    if (strSplit.Length >= 2)
                        printabletobj.column02 = strSplit[1];
                    else
                        printabletobj.column02 = "";
                    if (strSplit.Length >= 3)
                        printabletobj.column03 = strSplit[2];
                    else
                        printabletobj.column03 = "";
                    if (strSplit.Length >= 4)
                        printabletobj.column04 = strSplit[3];
                    else
                        printabletobj.column04 = "";
                    if (strSplit.Length >= 5)
                        printabletobj.column05 = strSplit[4];
                    else
                        printabletobj.column05 = "";
                    this.AddPrintObjects(printabletobj);
                }
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section footer";
            strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[linesProcessedInArraySoFar]);
            // Writes the fields of the footer line to the trace output.
            for (int cll = 0; cll < strSplit.Length; cll++)
            {
                TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strSplit[" + cll.ToString() + "] " + strSplit[cll], ExtCore.ExtCore_Debug.GetSourceLoc());

            }

            printabletobj.column01 = strSplit[0];
            try
            {
                printabletobj.column02 = strSplit[1];
            }
            catch

            {
                printabletobj.column02 = "";
            }
            this.AddPrintObjects(printabletobj);

            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }

        /// <summary>
        /// Prints schedule C with four columns. After any row whose first field is empty, it adds
        /// an extra "new line" object.
        /// </summary>
        public void PrintC()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header c";
            printabletobj.column02 = "Schedule C Expenditure Refunds";
            this.AddPrintObjects(printabletobj);

            string str;
            //Get past the headers
            for (int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                if (str.Contains("Schedule C Items"))
                {
   
                    linesProcessedInArraySoFar = i + 1;
                    break;
                }
            }
            string[] strSplit;
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                // Unlike PrintA and PrintB, there is no guard around this step. The first field is
                // read directly, which relies on the split returning at least one element for
                // every line.
                str = strSplit[0];
                if (str.ToLower() == "schedule c")
                    continue;
                if (str.ToLower() == "total schedule c")
                {
                    break;
                }
                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                // The "schedulec" style goes with four columns. column05 is never set here.
                printabletobj.bodystyle = "schedulec";
                printabletobj.column01 = strSplit[0];
                if (strSplit.Length >= 2)
                    printabletobj.column02 = strSplit[1];
                else
                    printabletobj.column02 = "";
                if (strSplit.Length >= 3)
                    printabletobj.column03 = strSplit[2];
                else
                    printabletobj.column03 = "";
                if (strSplit.Length >= 4)
                    printabletobj.column04 = strSplit[3];
                else
                    printabletobj.column04 = "";
                this.AddPrintObjects(printabletobj);
                // str still holds the first field as it was split, without lowercasing. When it is
                // empty, the row has already been added, and a "new line" object follows it.
                if (str.Length < 1)
                {
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "new line";
                    this.AddPrintObjects(printabletobj);
                }
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section footer";
            strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[linesProcessedInArraySoFar]);
            printabletobj.column01 = strSplit[0];
            try
            {
                printabletobj.column02 = strSplit[1];
            }
            catch

            {
                printabletobj.column02 = "";
            }
            this.AddPrintObjects(printabletobj);

            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }
        /// <summary>
        /// Prints the cover page as "coverpageelement" rows of two columns. Run calls it only in
        /// Developer mode. It has no footer.
        /// </summary>
        public void PrintCoverPage()
        {
            string str;

            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "coverpage";
            this.AddPrintObjects(printabletobj);
            string[] strSplit;
            if(DateTime.Now > DateTime.Parse("7/25/2017"))
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strReportLinesArray:  " + strReportLinesArray, ExtCore_Debug.GetSourceLoc());
            //Get past the headers
            for (int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                // Searches for the "Cover Page" marker with the same restart-from-zero,
                // case-sensitive search the schedules use.
                if (str.Contains("Cover Page"))
                {
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ii  " + i.ToString(), ExtCore.ExtCore_Debug.GetSourceLoc());
                    linesProcessedInArraySoFar = i + 1;
                    break;
                }

            }
            
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);

                if (strReportLinesArray.Length < 1)
                {
                    continue;
                }
                else
                {
                    str = strSplit[0];
                    // "coverpage" heading lines are skipped, and a "coverpageend" line stops the
                    // loop.
                    if (str.ToLower() == "coverpage")
                        continue;
                    if (str.ToLower() == "coverpageend")
                    {
                        break;
                    }
                    for (int t = 0; t < strSplit.Length; t++)
                    {
                        TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strSplit  " + t.ToString() + " " + strSplit[t], ExtCore.ExtCore_Debug.GetSourceLoc());

                    }
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "coverpageelement";
                    printabletobj.column01 = strSplit[0];
                    // Every cover line must split into at least two fields. Otherwise strSplit[1]
                    // throws IndexOutOfRangeException, and because there is no catch here or in
                    // Run, the exception leaves Run.
                    printabletobj.column02 = strSplit[1];
                    this.AddPrintObjects(printabletobj);
                }
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }

        /// <summary>
        /// Prints schedule D like PrintC, with four columns, but adds no "new line" spacer after
        /// rows whose first field is empty.
        /// </summary>
        public void PrintD()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header c";
            printabletobj.column02 = "Schedule D Expenditures";
            this.AddPrintObjects(printabletobj);

            string str;
            //Get past the headers
            for (int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                if (str.Contains("Schedule D Items"))
                {
                    linesProcessedInArraySoFar = i + 1;
                    break;
                }
            }
            string[] strSplit;
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                str = strSplit[0];
                if (str.ToLower() == "schedule d")
                    continue;
                if (str.ToLower() == "total schedule d")
                {
                    break;
                }
                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                // Schedule D rows reuse the "schedulec" style.
                printabletobj.bodystyle = "schedulec";
                printabletobj.column01 = strSplit[0];
                if (strSplit.Length >= 2)
                    printabletobj.column02 = strSplit[1];
                else
                    printabletobj.column02 = "";
                if (strSplit.Length >= 3)
                    printabletobj.column03 = strSplit[2];
                else
                    printabletobj.column03 = "";
                if (strSplit.Length >= 4)
                    printabletobj.column04 = strSplit[3];
                else
                    printabletobj.column04 = "";
                this.AddPrintObjects(printabletobj);
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section footer";
            strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[linesProcessedInArraySoFar]);
            printabletobj.column01 = strSplit[0];
            try
            {
                printabletobj.column02 = strSplit[1];
            }
            catch

            {
                printabletobj.column02 = "";
            }
            this.AddPrintObjects(printabletobj);

            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }

        /// <summary>
        /// Prints schedule E with five columns. It also turns "horizline" marker lines into
        /// separator objects and ends with the "section footer e" style.
        /// </summary>
        public void PrintE()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header e";
            printabletobj.column02 = "Schedule E Loans and Payments";
            this.AddPrintObjects(printabletobj);

            string str;
            //Get past the headers
            for (int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                if (str.Contains("Schedule E Items"))
                {
                    linesProcessedInArraySoFar = i + 1;
                    break;
                }
            }
            string[] strSplit;
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                str = strSplit[0];
                if (str.ToLower() == "schedule e")
                    continue;
                if (str.ToLower() == "total schedule e")
                {
                    break;
                }
                // A "horizline" line becomes a "loanpayments" object with no columns. The continue
                // keeps that line from also being printed as a normal row.
                if (str.ToLower() == "horizline")
                {
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "loanpayments";
                    this.AddPrintObjects(printabletobj);
                    continue;
                }
                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                printabletobj.bodystyle = "schedulee";
                printabletobj.column01 = strSplit[0];
                if (strSplit.Length >= 2)
                    printabletobj.column02 = strSplit[1];
                else
                    printabletobj.column02 = "";
                if (strSplit.Length >= 3)
                    printabletobj.column03 = strSplit[2];
                else
                    printabletobj.column03 = "";
                if (strSplit.Length >= 4)
                    printabletobj.column04 = strSplit[3];
                else
                    printabletobj.column04 = "";
                if (strSplit.Length >= 5)
                    printabletobj.column05 = strSplit[4];
                else
                    printabletobj.column05 = "";
                this.AddPrintObjects(printabletobj);
                

            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            // Schedule E uses its own footer style instead of "section footer".
            printabletobj.bodystyle = "section footer e";
            strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[linesProcessedInArraySoFar]);
            printabletobj.column01 = strSplit[0];
            try
            {
                printabletobj.column02 = strSplit[1];
            }
            catch

            {
                printabletobj.column02 = "";
            }
            this.AddPrintObjects(printabletobj);

            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }
        /// <summary>
        /// Prints schedule F with five columns, following the same marker, rows and footer pattern
        /// as PrintA.
        /// </summary>
        public void PrintF()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header f";
            printabletobj.column02 = "Schedule F Debts";
            this.AddPrintObjects(printabletobj);
           

            string str;
            //Get past the headers
            for (int i = 0; i < strReportLinesArray.Length; i++)
            {
                str = strReportLinesArray[i];
                if (str.Contains("Schedule F Items"))
                {
                    linesProcessedInArraySoFar = i + 1;
                    break;
                }
            }
      

            string[] strSplit;
            for (int i = linesProcessedInArraySoFar; i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                str = strSplit[0];
                if (str.ToLower() == "schedule f")
                    continue;
                if (str.ToLower() == "total schedule f")
                {
                    break;
                }
                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                printabletobj.bodystyle = "schedulef";
                printabletobj.column01 = strSplit[0];
                if (strSplit.Length >= 2)
                    printabletobj.column02 = strSplit[1];
                else
                    printabletobj.column02 = "";
                if (strSplit.Length >= 3)
                    printabletobj.column03 = strSplit[2];
                else
                    printabletobj.column03 = "";
                if (strSplit.Length >= 4)
                    printabletobj.column04 = strSplit[3];
                else
                    printabletobj.column04 = "";
                if (strSplit.Length >= 5)
                    printabletobj.column05 = strSplit[4];
                else
                    printabletobj.column05 = "";
                this.AddPrintObjects(printabletobj);
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            // Schedule F shares the "section footer e" footer style with schedule E.
            printabletobj.bodystyle = "section footer e";
            strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[linesProcessedInArraySoFar]);
            printabletobj.column01 = strSplit[0];
            try
            {
                printabletobj.column02 = strSplit[1];
            }
            catch

            {
                printabletobj.column02 = "";
            }
            this.AddPrintObjects(printabletobj);

            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }
        /// <summary>
        /// Prints schedule G without searching for a marker. It starts on the line after the shared
        /// index and runs to an "endscheduleg" line. It prints no footer, only a final page break.
        /// </summary>
        public void PrintG()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header g";
            this.AddPrintObjects(printabletobj);
            string[] strSplit;
            string str;

            // For example, if PrintF stopped on its total line at index 120, PrintG begins at 121.
            // If sections A to F were all left out and no cover page ran, the index is still 0 and
            // PrintG begins at 1.
            for (int i = ( linesProcessedInArraySoFar + 1); i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                str = strSplit[0];
                    // The first field is lowercased here only for the checks. The printed column01
                    // still comes from strSplit[0] as split.
                    str = str.ToLower();
                if (str.ToLower() == "schedule g")
                    continue;
                // Lines containing "0sched" are the marker lines that Run reads to leave out
                // sections, so they never print as rows.
                if (str.Contains("0sched"))
                    continue;
                // Skips any heading line that contains both "sched" and "items", such as a
                // schedule items marker.
                if (str.Contains("sched") && str.Contains("items"))
                { continue; }
                // The loop breaks with the shared index on this line, so PrintH starts on the line
                // after it.
                if (str.ToLower() == "endscheduleg")
                {
                    break;
                }
                // A "horizline" object is added just before the "11. beginning loan balance" row,
                // which is still printed below.
                if (str.Contains("11. beginning loan balance"))
                {
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);     //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "horizline";  //no need for a new body style but you could.
                    this.AddPrintObjects(printabletobj);
                }
                if (str.Contains("15. ending loan balance"))
                {
                    // Pauses only when a debugger is attached. Without one, this has no effect and
                    // the row prints normally.
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                printabletobj.bodystyle = "scheduleg";
                printabletobj.column01 = strSplit[0];
                if (strSplit.Length >= 2)
                    printabletobj.column02 = strSplit[1];
                else
                    printabletobj.column02 = "";
                if (strSplit.Length >= 3)
                    printabletobj.column03 = strSplit[2];
                else
                    printabletobj.column03 = "";
                if (strSplit.Length >= 4)
                    printabletobj.column04 = strSplit[3];
                else
                    printabletobj.column04 = "";
                if (strSplit.Length >= 5)
                    printabletobj.column05 = strSplit[4];
                else
                    printabletobj.column05 = "";
                this.AddPrintObjects(printabletobj);
            }
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "new page";
            this.AddPrintObjects(printabletobj);
        }
        /// <summary>
        /// Prints schedule H from the line after PrintG stopped. It has no skip lines and no stop
        /// marker, so every line becomes a "scheduleh" row. Separators are added before two
        /// specific rows, and it returns after the "29. Ending Balance" row.
        /// </summary>
        public void PrintH()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;
            printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
            printabletobj.bodystyle = "section header h";
            this.AddPrintObjects(printabletobj);

            string[] strSplit;
            string str;
            // Starts one line past the "endscheduleg" line where PrintG broke off.
            for (int i =( linesProcessedInArraySoFar + 1); i < strReportLinesArray.Length; i++)
            {
                linesProcessedInArraySoFar = i;
                strSplit = SplitIndivReportLinesIntoArray(strReportLinesArray[i]);
                str = strSplit[0];
                str = str.ToLower();
                // Both separator checks use the lowercased first field, and each adds the
                // "horizline" object before that line's own row.
                if (str.Contains("20. total unpaid debts"))
                {
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);     //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "horizline";  //no need for a new body style but you could.
                    this.AddPrintObjects(printabletobj);
                }
                if (str.Contains("committee's receipts and disbursements")) //"21. committee's receipts and disbursements from last report");
                {
                    printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);     //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodystyle = "horizline";  //no need for a new body style but you could.
                    this.AddPrintObjects(printabletobj);
                }

                
                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                printabletobj.bodystyle = "scheduleh";
                printabletobj.column01 = strSplit[0];
                if (strSplit.Length >= 2)
                    printabletobj.column02 = strSplit[1];
                else
                    printabletobj.column02 = "";
                if (strSplit.Length >= 3)
                    printabletobj.column03 = strSplit[2];
                else
                    printabletobj.column03 = "";
                if (strSplit.Length >= 4)
                    printabletobj.column04 = strSplit[3];
                else
                    printabletobj.column04 = "";
                if (strSplit.Length >= 5)
                    printabletobj.column05 = strSplit[4];
                else
                    printabletobj.column05 = "";
                this.AddPrintObjects(printabletobj);
                // str is reset to the first field as split, so this check is case-sensitive
                // against "29. Ending Balance". If no line matches, the loop runs to the end of
                // the array. No page break follows schedule H in either case.
                str = strSplit[0];
                if (str.Contains("29. Ending Balance"))
                    return;

            }
        }

        //Base Class Functions to Override:

        public override bool Run()
        {
            TrlDesk_PrintObj_FinanceReport_VA printabletobj;

            // A true flag means the section is printed. A matching "0schedule" marker line clears
            // the flag and leaves that section out.
            bool printOnlyA = true, printOnlyB = true, printOnlyC = true, printOnlyD = true, printOnlyE = true, printOnlyF = true;
            // Runs before anything else, because the marker scan and every Print method read the
            // resulting line array.
            SplitFullReportStringIntoArray();
            try
            {


                printabletobj = new TrlDesk_PrintObj_FinanceReport_VA(context);            //All aspects of the objects,  including style rules should be in the obj.
                printabletobj.bodystyle = "report header";
                printabletobj.column02 = "VA CAMPAIGN FINANCE REPORT";
                this.AddPrintObjects(printabletobj);
                // Each line is checked with a case-sensitive Contains. Because of the else-if
                // chain, one line clears at most one flag, the first match in A-to-F order. For
                // example, a line containing "0schedulec" clears only printOnlyC, so PrintC is
                // skipped.
                foreach (string str in strReportLinesArray)
                {
                    if (str.Contains("0schedulea"))
                    {
                        printOnlyA = false;
                    }
                    else if (str.Contains("0scheduleb"))
                    {
                        printOnlyB = false;
                    }
                    else if (str.Contains("0schedulec"))
                    {
                        printOnlyC = false;
                    }
                    else if (str.Contains("0scheduled"))
                    {
                        printOnlyD = false;
                    }
                    else if (str.Contains("0schedulee"))
                    {
                        printOnlyE = false;
                    }
                    else if (str.Contains("0schedulef"))
                    {
                        printOnlyF = false;
                    }
                    else
                    {
                        //do nothing
                    }
                }
                // The cover page prints only when the global Developer setting is on.
                if (this.context.global.Developer)
                    PrintCoverPage();
                if(printOnlyA)
                PrintA();

                if(printOnlyB)
                PrintB();

                if (printOnlyC)
                    PrintC();


                if (printOnlyD)
                    PrintD();
                if (printOnlyE)
                    PrintE();
                if (printOnlyF)
                    PrintF();

                // PrintG and PrintH always run. They start from wherever the last section or cover
                // page that ran left the shared index.
                PrintG();
                PrintH();
            }
            finally
            {
                //do nothing.
            }
            // Returns false after the objects are built, whatever the report contained.
            return false;
    }
        //Specif Print Functions
        public void SplitFullReportStringIntoArray()
        {
           // Breaks the stored report text into lines through ExtCore_String.SplitLines, using the
           // context.
           strReportLinesArray = ExtCore.ExtCore_String.SplitLines(context, strReport);
        }
        public string[] SplitIndivReportLinesIntoArray(string str)
        {
            string[] strSplit;
            // Splits one line into fields through ExtCore_String.SplitByTabs. Every Print method
            // treats field 0 as the row label and the later fields as the remaining columns.
            strSplit = ExtCore.ExtCore_String.SplitByTabs(context, str);
            return strSplit;
        }



    }
}
