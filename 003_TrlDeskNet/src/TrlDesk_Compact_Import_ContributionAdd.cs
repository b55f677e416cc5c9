/*
 * Runs the checks that come before a contribution import from a comma-delimited file, using the
 * file chosen in the owning import dialog and the column mappings the user picked in the combo
 * boxes held in ListBoxName. ActionImport_CSV_PreImportCheck first counts the file's lines, then
 * reopens the file. It checks the header mapping as a whole and then checks each data line. Every
 * error and warning goes into one report log, which is shown to the user afterwards. The error and
 * warning flags it leaves behind decide whether the Import button is enabled, so this check has to
 * finish with no errors before importing is allowed.
 */
namespace TrlDeskNet
{
  using System;
  using System.Data;
  using System.Windows.Forms;
  using System.Collections;
  using System.IO;
  using System.Text;


  using TrlCore;
  using ExtCore;
  using ExtDeskNet;
  using FecDisclosure;

  using Microsoft.Web.WebView2.Core;
  using Microsoft.Web.WebView2.WinForms;






  public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
  {







    /// <summary>
    /// Set to the line count that ActionProcess_CSV_GetFileCount returns during the pre-import
    /// check; it is used as the total in progress messages.
    /// </summary>
    private int IntSource { get; set; }


    /// <summary>
    /// Set by the pre-import check when any warning was counted; the Import button can still be
    /// enabled while this is true.
    /// </summary>
    protected bool FlgPreImportWarning = false;
    /// <summary>
    /// Set by the pre-import check when any error was counted, or when the user confirms cancelling
    /// the check; while true, the check never enables the Import button.
    /// </summary>
    protected bool FlgPreImportError = false;

    public bool Cancel;


    private ExtDesk_ComboBox ctlTransferIn = null;

    /// <summary>
    /// Column mapping lists given to TrlCore_Import_SourceColumns. ListBoxName holds one
    /// ExtDesk_ComboBox per source column, in the same order as the rows of ctlViews.
    /// </summary>
    public ExtCore_ArrayList ColumnNameList;
    public ExtCore_ArrayList FieldList;
    public ExtCore_ArrayList ListBoxName;
    private ExtDesk_Button ctlImport;
    public ExtDesk_Button ctlPreCheck;
    public ExtDesk_Button ctlMatchFields;
    private ExtDesk_CheckBox ctlAllowZeroContributions;
    private ExtDesk_CheckBox ctlIgnoreDuplicate;
    private ExtDesk_CheckBox ctlDoNotSetThankyouOnImport;
    private ExtDesk_ComboBox ctlAccountType;
    public ExtDesk_ComboBox ctlAddNew;
    public ExtDesk_ComboBox ctlElection;
    public ExtDesk_ComboBox ctlPaymentType;
    public ExtDesk_ComboBox ctlPrecision;
    public ExtDesk_ComboBox ctlTable;
    private ExtDesk_Layout LayoutPanel;
    private ExtDesk_ListView ctlViews;
    public ExtDesk_Panel PnlColumns;
    public ExtCore_SqlDatabase sqldatabase_source;
    private TrlCore_SqlTable_Log sqllog;

    private int IntAccountFECTypeID = 0;
    public int IntCountCreateVoter = 0;
    public int IntCountUpdateVoter = 0;
    public int IntCountContributionAdd = 0;
    private int IntDefaultPaymentMethod = 0;
    private int IntPaymentMethod = 0;
    private int IntVoters = 0;
    public Object[] Objects;





    public StreamReader StreamReaderCSV;
    public string StrGroup;
    private string StrNotInstalled;
    public string StrPath;



    public string StrTable;
    public string StrVolunteer;

    public System.Data.DataTable TempTable = new System.Data.DataTable();


    private TrlDesk_Compact_Import_MainLoadDialog FormSelectImport;
    public TrlDesk_Export_Utilities Export;

    private TrlCore_SqlTable_AccountTypeFEC sqlaccounttypefec;
    public TrlCore_SqlTable_Contribution sqlcontribution_create;
    public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation_create;
    private TrlCore_SqlTable_Fund sqlallocfund;
    public TrlCore_SqlTable_Voter_Import sqlvoterimport;
    public TrlCore_SqlTable_Voter sqlvoter;
    private TrlCore_SqlTable_VoterAddress sqlvoteraddress;
    public TrlDesk_VoterImport VoterImportAddress;


    private System.Windows.Forms.ImageList Imm = new System.Windows.Forms.ImageList();







    /// <summary>
    /// Creates the helper lists and SQL table objects and keeps the owning import dialog, whose
    /// ctlFileSource text supplies the path of the file to check and import.
    /// </summary>
    public TrlDesk_Compact_Import_ContributionAdd(TrlCore_Context context, Control controlOwner, TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) : base(context, controlOwner)
    {
      this.ColumnNameList = new ExtCore_ArrayList(context);
      this.FieldList = new ExtCore_ArrayList(context);
      this.ListBoxName = new ExtCore_ArrayList(context);

      this.sqllog = new TrlCore_SqlTable_Log(context, true);

      this.Export = new TrlDesk_Export_Utilities(context);

      this.sqlaccounttypefec = new TrlCore_SqlTable_AccountTypeFEC(context, true);
      this.sqlcontribution_create = new TrlCore_SqlTable_Contribution(context, true);
      this.sqlcontributionallocation_create = new TrlCore_SqlTable_ContributionAllocation(context);
      this.sqlallocfund = new TrlCore_SqlTable_Fund(context);

      this.sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);

      this.VoterImportAddress = new TrlDesk_VoterImport(context);

      this.WindowId = 51703;
      this.WindowPreferenceVersion = 1;


      this.FormSelectImport = FormSelectImport;





    }







    /// <summary>
    /// Forwards to ActionImport_Process with no extra steps.
    /// </summary>
    public void ActionImport()
    {
      this.ActionImport_Process();
    }


    /// <summary>
    /// Forwards to ActionImport_CSV_Process_CSV's worker, ActionImport_Process_CSV, with no extra
    /// steps.
    /// </summary>
    public void ActionImport_CSV()
    {
      this.ActionImport_Process_CSV();
    }

    /// <summary>
    /// Validates the mapped source file without importing anything. Messages for the current line
    /// build up in rc and are copied into sb, which becomes the report. IntErrorCnt and IntWarnCnt
    /// count errors and warnings for the closing summary.
    /// </summary>
    public void ActionImport_CSV_PreImportCheck()
    {
      ExtDesk_ComboBox ComboBox;

      int IntPos = 0;
      int x;
      int y = 0;
      int IntMaxAllowed = 0;


      int IntErrorCnt = 0;
      int IntWarnCnt = 0;

      bool FlgLast = false;
      bool FlgLine = false;


      DialogResult result;
      FileInfo fileInfo;
      StringBuilder rc;
      ExtCore_LogBuilder sb;
      string Line, strSourceCol, strMapCol;
      string strCnt = "";
      string strCurrentVal;
      string[] strValue;



      // Works out from the current mappings which source column plays each role (amount, date,
      // names, address parts and so on), so the checks below can ask about roles by column index.
      TrlCore_Import_SourceColumns SrcCol = new TrlCore_Import_SourceColumns(this.context);
      SrcCol.SetColValuesVoterOrContribution(this.ColumnNameList, this.ListBoxName);




      // The starting capacity allows about 200 characters per mapped source column.
      rc = new StringBuilder(200 * this.ctlViews.Items.Count);
      sb = new ExtCore_LogBuilder();
      this.FlgPreImportWarning = false;
      this.FlgPreImportError = false;



      this.StrPath = this.FormSelectImport.ctlFileSource.Text;
      fileInfo = new FileInfo(this.StrPath);
      IntVoters = 0;





      try
      {
        // In developer mode the file is read as ISO-8859-1; otherwise it is opened with OpenText,
        // which reads it as UTF-8. Any result other than OK returns at once, and the outer finally
        // still closes whatever reader exists.
        if (context.global.Developer)
        {
          this.StreamReaderCSV = null;

          (result, this.StreamReaderCSV) = ExtDesk_StreamReader.GetInstance(this, fileInfo.FullName, Encoding.GetEncoding("iso-8859-1"));

          if (result != DialogResult.OK) return;

          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">>>> streamreader opened to read iso 8859-1 char");

        }
        else
        {
          (result, this.StreamReaderCSV) = ExtDesk_FileInfo.OpenText(fileInfo, this);

          if (result != DialogResult.OK) return;


          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">>>> streamreader opened by default to read utf-8");

        }


        try
        {


          // The progress window stays open for the whole check and is closed in the outer finally.
          this.NewProgressOpen(1000, 150, 120, false);

          this.NewProgressStep(10);

          this.NewProgressMessage("Counting lines in source file for pre-import bulk-load operations.\nThis may take several minutes. \nPlease Wait.", 10);
          // Counting the lines reads through the stream, so the reader is closed straight
          // afterwards, whether or not counting succeeds.
          this.IntVoters = this.ActionProcess_CSV_GetFileCount(fileInfo, this.StreamReaderCSV);

        }
        finally
        {
          this.StreamReaderCSV.Close();

        }

        //close and reopen. the base.NewProgressOpen messes up the stream reader


        if (context.global.Developer)
        {
          // The file is reopened the same way, with the same encoding choice, so reading starts
          // again from the first line. This time it opens directly, with no dialog result to
          // check.
          this.StreamReaderCSV = new StreamReader(fileInfo.FullName, Encoding.GetEncoding("iso-8859-1"));
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">>>> streamreader opened to read iso 8859-1 char");

        }
        else
        {
          this.StreamReaderCSV = fileInfo.OpenText();
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">>>> streamreader opened by default to read utf-8");
        }



        // strCnt counts the header too at this point; it is replaced with the data-line count
        // before the line loop uses it.
        strCnt = ExtCore_Int32.GetFormatted(context, this.IntVoters + 1);

        if (context.global.Developer)
        {
          // The progress range is reset to the line count only in developer mode.
          base.NewProgressReset(this.IntVoters + 1);
          this.NewProgressMessage("Pre-Import Check: Checking column headers...", 1);
        }



        sb.AppendLine("Import Pre-Check Warnings and Errors File\n");
        sb.AppendLine("Column Header (first row) Warnings and Errors");




        // Checks each row of the mapping list against its combo box. Columns are reported 1-based,
        // so row 0 is column 1.
        for (y = 0; y < this.ctlViews.Items.Count; y++)
        {
          strSourceCol = this.ctlViews.GetItemValue(y, 0);
          strSourceCol = strSourceCol.Trim();

          ComboBox = (ExtDesk_ComboBox)this.ListBoxName[y];
          strMapCol = ComboBox.Text.Trim();

          TrlDesk_Util_Import.CheckMissingColHeader(context, strSourceCol, strMapCol, y + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
        }


        TrlDesk_Util_Import.CheckDuplicateSourceColHeader(context, this.ctlViews, this.ListBoxName, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
        TrlDesk_Util_Import.CheckDuplicateMapToColHeader(context, this.ctlViews, this.ListBoxName, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
        // Address blocks 1 and 2 are checked separately: a block that has a city and a postal code
        // but no state is an error.
        if (SrcCol.IsCityCol(1) && SrcCol.HasPostalCodeCol(1) && !SrcCol.HasStateCol(1))
        {
          rc.AppendFormat("ERROR: Addr1 block contains a city and zip code but no state - add a state column {0}", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
        }

        if (SrcCol.IsCityCol(2) && SrcCol.HasPostalCodeCol(2) && !SrcCol.HasStateCol(2))
        {
          rc.AppendFormat("ERROR: Addr2 block contains a city and zip code but no state - add a state column {0}", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
        }

        // A block may use either the street builder columns or the full address line columns,
        // never both at once.
        if (SrcCol.HasStreetBuilder(1) && SrcCol.IsAddressLine(1))
        {

          rc.AppendFormat("ERROR: {0} block contains both builder and full address line columns. Use either builder or address line columns (address or address2 or address3) - but not both. {1}", "Address 1", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

        }
        if (SrcCol.HasStreetBuilder(2) && SrcCol.IsAddressLine(2))
        {

          rc.AppendFormat("ERROR: {0} block contains both builder and full address line columns. Use either builder or address line columns (address or address2 or address3) - but not both. {1}", "Address 2", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

        }


        // An incomplete address block only raises a warning, so it does not block the import.
        if (!SrcCol.CanFormValidAddressBlock(1))
        {
          rc.AppendFormat("WARNING: {0} block doesn't contain enough columns to form proper addresses. {1}", "Address 1", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntWarnCnt, ref this.FlgPreImportWarning, sb);

        }
        if (!SrcCol.CanFormValidAddressBlock(2))
        {
          rc.AppendFormat("WARNING: {0} block doesn't contain enough columns to form proper addresses. {1}", "Address 2", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntWarnCnt, ref this.FlgPreImportWarning, sb);
        }


        // First and last names must be mapped together; having only one of the two is an error,
        // whichever one it is.
        if (SrcCol.HasFirstNameCol() && !SrcCol.HasLastNameCol())
        {
          rc.AppendFormat("ERROR: File has a column mapped to FirstName but no column mapped to LastName. Must have a LastName column if there is a FirstName column.{0}", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

        }
        if (SrcCol.HasLastNameCol() && !SrcCol.HasFirstNameCol())
        {
          rc.AppendFormat("ERROR: File has a column mapped to LastName but no column mapped to FirstName. Must have a LastName column if there is a FirstName column.{0}", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
        }


        // The allocation amount, fund and percent columns are checked together as a set.
        TrlDesk_Util_Import.CheckAllocationFields(context, SrcCol.intAllocationAmountCol, SrcCol.intAllocationFundCol, SrcCol.intAllocationPercentCol, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);


        // An Amount column and a Contribution Date column are both required; if either is missing,
        // that is an error.
        if (!SrcCol.HasAmountCol())
        {
          rc.AppendFormat("ERROR: No column has been mapped to {0}.{1}", "Amount", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

        }



        if (!SrcCol.HasDateCol())
        {
          rc.AppendFormat("ERROR: No column has been mapped to {0}.{1}", "Contribution Date", "\n");
          TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

        }




        sb.AppendLine("\nData Warnings and Errors");


        // The first line is the header row. An empty file has no header and throws, which skips
        // the report; the finally still closes the progress window and the reader.
        Line = StreamReaderCSV.ReadLine();
        if (Line == null) throw new ExtCore_Exception();




        IntPos = 1;

        sb.AppendLine(Line);

        strCnt = ExtCore_Int32.GetFormatted(context, this.IntVoters);







        Line = StreamReaderCSV.ReadLine();
        IntPos++;




        while (!FlgLast && Line != null)
        {
          //only update progress every step
          x = TrlCore_Util.GetProgressStep(context, IntPos, context.global.Developer);
          if ((IntPos % x) == 0)
          {
            rc.Length = 0;
            rc.AppendFormat("Pre-import Check: Processing line {0} of {1} lines.{2}", ExtCore_Int32.GetFormatted(context, IntPos), strCnt, "\n");
            this.NewProgressMessage(rc.ToString(), x);
            rc.Length = 0;
            if (this.NewProgressCancel == true)
            {
              // If the user confirms, the error flag is set so the import stays disabled, and the
              // loop ends. If the user declines, the cancel request is cleared and checking
              // carries on.
              result = ExtDesk_MessageBox.VerifyIntent(this,
              "You have requested cancelling this pre-import check.\n" +
              " Doing so will not allow you to import the data. The pre-import step must be completed with no errors before importing is allowed. \n" +
              "Please confirm your intent to cancel this import by pressing OK below.  Otherwise, please press Cancel to continue with the import.");
              if (result == DialogResult.OK)
              {
                this.FlgPreImportError = true;
                FlgLast = true;
                break;
              }
              else
              {
                this.NewProgressCancel = false;
              }
            }
          }
          Line = Line.Trim();




          // A blank line counts as one error; the next line is then read and the loop moves on.
          if (Line == null || (Line.Length == 0))
          {
            rc.AppendFormat("ERROR: line #{0} in the import file has no data to import.{1}", IntPos, "\n");
            TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
            Line = StreamReaderCSV.ReadLine();
            IntPos++;
            continue;
          }
          //keep the string value in case the imported data has delimits chars within it
          strValue = ExtCore_Util.ParseDelimited(context, Line, ',', false);



          // An empty parse result is an error too.
          if (strValue.Length == 0)
          {
            rc.AppendFormat("ERROR: line #{0} in the import file has no data to import.{1}", IntPos, "\n");
            TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

          }
          else if (strValue.Length < ((System.Collections.ArrayList)this.ListBoxName).Count - 1)
          {
            rc.AppendFormat("ERROR: line #{0} in the import file has too few items to import.{1}", IntPos, "\n");
            TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);

          }
          else
          {
            FlgLine = false;

            // Each value is matched to the combo box at the same index, and its mapping decides
            // which check runs.
            for (int n = 0; n < strValue.Length; n++)
            {
              strCurrentVal = strValue[n];
              if (strCurrentVal != null) strCurrentVal = strCurrentVal.Trim();

              // A value past the last mapped column is reported as a column-count mismatch.
              if (n > (((System.Collections.ArrayList)this.ListBoxName).Count - 1))
              {
                rc.AppendFormat("Error - Number of columns in line {0} do not match the mapped number of fields.{1}", IntPos, "\n");
                TrlDesk_Util_Import.ErrWarnMessageToFile(context, ref rc, ref IntErrorCnt, ref this.FlgPreImportError, sb);
                FlgLine = true;
                Line = StreamReaderCSV.ReadLine();
                IntPos++;
              }
              else
              {
                ComboBox = (ExtDesk_ComboBox)this.ListBoxName[n];
                strMapCol = ComboBox.Text.Trim();


                // Columns mapped to "Do Not Import" are not checked. FlgLine records that at least
                // one imported column had a value.
                if (strMapCol != "Do Not Import")
                {
                  if (strCurrentVal != null)
                  {

                    FlgLine = true;

                    // Every imported value is checked for invalid characters, and a problem there
                    // only gives a warning. After that, only the first matching role check in the
                    // chain below runs.
                    TrlDesk_Util_Import.CheckInvalidChar(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), n + 1, ref rc, ref IntWarnCnt, ref this.FlgPreImportWarning, sb);

                    //don't test if there's no data
                    if (strCurrentVal.Length > 0 && SrcCol.IsDecCol(n))
                      TrlDesk_Util_Import.CheckDecField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);
                    else if (strCurrentVal.Length > 0 && SrcCol.IsIntCol(n))
                      TrlDesk_Util_Import.CheckIntField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);
                    else if (SrcCol.IsPhoneCol(n))
                      TrlDesk_Util_Import.CheckPhoneField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);
                    else if (SrcCol.IsEmailCol(n))
                      TrlDesk_Util_Import.CheckEmailField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntWarnCnt, ref this.FlgPreImportWarning);
                    else if (SrcCol.IsNationCol(n))
                      TrlDesk_Util_Import.CheckNationField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntWarnCnt, ref this.FlgPreImportWarning);
                    else if (SrcCol.IsPostalCodeCol(n))
                      TrlDesk_Util_Import.CheckPostalCode(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);
                    else if (SrcCol.IsOccupationCol(n) ||
                        SrcCol.IsEmployerCol(n) ||
                        SrcCol.IsJobTitleCol(n))
                      TrlDesk_Util_Import.IsStrTooLong(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, 50, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);
                    else if (SrcCol.IsDescStrCol(n, out IntMaxAllowed))
                    {
                      TrlDesk_Util_Import.IsStrTooLong(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, IntMaxAllowed, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);
                    }
                    else if (SrcCol.IsFirstNameCol(n) && SrcCol.HasLastNameCol())
                    {
                      ComboBox = (ExtDesk_ComboBox)this.ListBoxName[SrcCol.intLastNameCol];
                      TrlDesk_Util_Import.CheckFirstLastNameFields(context, IntPos, strCurrentVal, strValue[SrcCol.intLastNameCol], this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1,
                          this.ctlViews.GetItemValue(SrcCol.intLastNameCol, 0), ComboBox.Text.Trim(), SrcCol.intLastNameCol + 1, ref rc, ref IntWarnCnt, ref this.FlgPreImportWarning);
                    }
                    else if (SrcCol.IsCtrDateCol(n))
                    {
                      TrlDesk_Util_Import.CheckDateField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);

                    }
                    else if (SrcCol.IsAmounttCol(n))
                    {
                      TrlDesk_Util_Import.CheckDecField(context, IntPos, strCurrentVal, this.ctlViews.GetItemValue(n, 0), strMapCol, n + 1, ref rc, ref IntErrorCnt, ref this.FlgPreImportError);

                    }
                  }
                }


                // Reached on the last value of a line that has exactly one value fewer than the
                // mapped columns (the shorter case was rejected above). The count is adjusted
                // here, and the message is written to the log below together with the line.
                if (n == strValue.Length - 1 && strValue.Length < this.ListBoxName.Count)//don't process other things
                {

                  rc.AppendFormat("Error - fewer fields in line {0} than the number of mapped columns. Check data to remove any embedded return characters.{1}", IntPos, "\n");

                  TrlDesk_Util_Import.AdjustErrWarnStats(context, ref IntErrorCnt, ref this.FlgPreImportError);



                  Line = StreamReaderCSV.ReadLine();
                  IntPos++;
                }
              }



            }
            // A line where no imported column had a value is counted as an error.
            if (!FlgLine)
            {
              rc.AppendFormat("ERROR: line #{0} in the import file has no data to import.{1}", IntPos, "\n");

              TrlDesk_Util_Import.AdjustErrWarnStats(context, ref IntErrorCnt, ref this.FlgPreImportError);



            }


            // Messages still in rc, including those from checks that were not passed sb, are
            // written after a copy of the offending line. rc is then cleared for the next line.
            if (rc.Length > 0)
            {
              sb.AppendLine(Line);
              sb.AppendLine(rc.ToString() + "\n");
              rc.Length = 0;
            }

            Line = StreamReaderCSV.ReadLine();
            IntPos++;
            //all good process line
          }



        }


      }
      finally
      {

        // Runs on every exit from the try, including the early returns and the empty-file throw:
        // it closes the progress window if one is open and closes the reader.
        if (this.compactprogress != null)
          this.NewProgressClose();
        if (this.StreamReaderCSV != null)
        {
          this.StreamReaderCSV.Close();
        }


      }

      // Any error or warning gives a summary with both counts, and the full log is then shown in a
      // modal error-list dialog, which is freed after it closes.
      if (this.FlgPreImportError || this.FlgPreImportWarning)
      {
        rc.Length = 0;
        rc.AppendFormat("This import has {0} errors and {1} warnings. {2}{3}", IntErrorCnt, IntWarnCnt, "\n", "\n");
        rc.AppendFormat("Errors will make an import stop or fail. {0}{1}Warnings allows the import to continue. However the data related to the warning may be unusable or altered to fit into Trail Blazer.{2}", "\n", "\n", "\n");
        rc.AppendFormat("{0}We will now open the errors and warnings report.  You can save the error report to a name and location of your choice.", "\n");
        ExtCore_Util.DisplayResult(context, this, rc.ToString());

        TrlDesk_Compact_ErrorList dlg = new TrlDesk_Compact_ErrorList(context, this);
        dlg.Prepare();
        dlg.textpanel.SetText(sb.ToString());
        dlg.LaunchAsModalDialog();

        dlg.FreeResources();

      }
      else
      {
        rc.Length = 0;
        rc.Append("Congratulations! This file has no errors and no warnings.\n");
        ExtCore_Util.DisplayResult(context, this, rc.ToString());

      }

      // With no errors the Import button is enabled. The pre-check button is disabled only when
      // there were no warnings either, so a file with only warnings can still be checked again.
      if (!this.FlgPreImportError)
      {
        if (!this.FlgPreImportWarning)
          this.ctlPreCheck.Enabled = false;
        this.ctlImport.Enabled = true;


      }




    }
  }
}
