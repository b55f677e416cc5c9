/*
 * Exports voter lists and table data to delimited text files, which the user picks or which go
 * under the Documents folder. A caller first fills ArraylistVoters with one of the Combine methods
 * or with CreateArrayWithOutCombine; these also store the voter table in sqlvtr. The Write methods
 * then reload each tuple's row into sqlvtr and write one line per record. Most Launch methods open
 * Textwriter on a file, call one writer, close it and report to the user. The Select methods mark
 * which voter columns must be loaded. Progress feedback goes through the single form held in
 * FrmProgress.
 */
using System;
using System.Data;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Windows.Forms;
using System.IO;

namespace TrlDeskNet;

public class TrlDesk_Export_Utilities {
  public TrlCore_Context context { get; set; }

  /// <summary>
  /// Tuples built by the Combine methods or CreateArrayWithOutCombine. The writers read Object1 as
  /// the DataRow and Object2 as the first-name text. Write_VoterList_Arraylist_CommaDelimted also
  /// reads Object3 as the mailto address block, Object4 as the nickname text and Object5 as the
  /// household name.
  /// </summary>
  public ExtCore_ArrayList ArraylistVoters;
  public ExtCore_DataTable Dtable;
  /// <summary>
  /// Shared output writer. Each Launch or WhileTrue_Open call replaces it, and every Write method
  /// writes to whichever writer was opened last.
  /// </summary>
  public TextWriter Textwriter;
  public TrlCore_SqlTable_Contribution sqlcontribution;
  public TrlCore_SqlTable_Voter sqlvtr;
  /// <summary>
  /// Null while no progress form is open. ProgressOpen and ProgressClose check it, so the writers
  /// that use it cannot nest.
  /// </summary>
  public ExtDesk_Compact_Progress FrmProgress = null;

  public TrlDesk_Export_Utilities(TrlCore_Context context) {
    this.context = context;
  }

  public void Close() {
    Textwriter.Close();
  }

  /// <summary>
  /// Asks the user whether to household by Household ID. Yes passes an extra true flag to Combine,
  /// and the default answer is No. When Combine yields null, the method returns false and sqlvtr
  /// keeps its previous table.
  /// </summary>
  public bool CombineAddress(TrlCore_SqlTable_Voter sqlvoter,ExtDesk_Form frmParent, bool flgCreateMailto) {
    DialogResult result;
    result = ExtDesk_MessageBox.VerifyIntent_Question_YesNo_DefaultNo("Would you like to use Household ID to household this List?\n\nYOU MUST HAVE THE HOUSEHOLD ID SET ON ALL INCOMING RECORDS.\nIf unsure, select NO.");
    if (result == DialogResult.Yes) ArraylistVoters = TrlDesk_SqlTableExtensionMethods_Voter.Combine(sqlvoter, frmParent, flgCreateMailto, true);
    else ArraylistVoters = TrlDesk_SqlTableExtensionMethods_Voter.Combine(sqlvoter, frmParent, flgCreateMailto);
    if (ArraylistVoters == null) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Groups with the flag values false for mailto and default for the rest. sqlvtr is set only when
  /// a list comes back.
  /// </summary>
  public bool CombineByHomeAddress(TrlCore_SqlTable_Voter sqlvoter,ExtDesk_Form frmParent) {
    ArraylistVoters = TrlDesk_SqlTableExtensionMethods_Voter.Combine(sqlvoter, frmParent,false);
    if (ArraylistVoters == null) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Same as CombineByHomeAddress but passes two more false flags to Combine.
  /// </summary>
  public bool CombineByHomeAddressNoLastName(TrlCore_SqlTable_Voter sqlvoter,ExtDesk_Form frmParent) {
    ArraylistVoters = TrlDesk_SqlTableExtensionMethods_Voter.Combine(sqlvoter, frmParent, false,false,false);
    if (ArraylistVoters == null) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Passes true as the fourth argument, the same flag CombineAddress sends when the user answers
  /// Yes.
  /// </summary>
  public bool CombineByHousehold(TrlCore_SqlTable_Voter sqlvoter,ExtDesk_Form frmParent) {
    ArraylistVoters = TrlDesk_SqlTableExtensionMethods_Voter.Combine(sqlvoter, frmParent, false, true);
    if (ArraylistVoters == null) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Builds one tuple per row in view order, with no grouping, using the progress form of
  /// formParent rather than FrmProgress. It returns null as soon as the user cancels. sqlvtr is
  /// already replaced by then, and the finally block still closes the progress form.
  /// </summary>
  public ExtCore_ArrayList CreateArrayWithOutCombine(TrlCore_SqlTable_Voter sqlvoter,ExtDesk_Form formParent,bool flgCreateMailto) {
    string s1;
    string s2;
    int i;
    DataRow drow;
    sqlvtr = sqlvoter;
    var arraylistvoters = new ExtCore_ArrayList(context);
    TrlCore_Tuple_AddressBlock addressblock = null;
    formParent.ProgressOpen(sqlvtr.ViewRowCount);
    try {
      formParent.FrmProgress.SetText("Creating Array...");
      for (i = 0; i < sqlvtr.ViewRowCount; i++) {
        ExtCore_Application.DoEvents(context);
        formParent.ProgressStep();
        if (formParent.ProgressCancel) return null;
        // Loads view row i into sqlvtr, so the field reads below and CreateMailtoAddress all see
        // this row.
        sqlvtr.GetDataThruView(i);
        drow = sqlvtr.drow;
        // Without the flag, addressblock stays null for every tuple, so a later mailto export of
        // this array would have no block to read.
        if (flgCreateMailto) addressblock = CreateMailtoAddress();

        // Nickname wins only when its column was selected and is non-blank after trimming. For
        // example, a NickName of "  " falls back to FirstName. The value itself is stored
        // untrimmed.
        if (sqlvtr.NickName.Selected) {
          if (sqlvtr.NickName.Text.Trim() != "") s1 = sqlvtr.NickName.Text;
          else s1 = sqlvtr.FirstName.Text;
        }
        else s1 = sqlvtr.FirstName.Text;
        // Full name is first and last joined by a space: "Ann" and "Lee" give "Ann Lee". An empty
        // first name leaves a leading space.
        s2 = sqlvtr.FirstName.Text + " " + sqlvtr.LastName.Text;
        arraylistvoters.AddTuple(drow, "Not Householded", addressblock, s1, s2);
      }
    }
    finally {
      formParent.ProgressClose();
    }
    return arraylistvoters;
  }

  /// <summary>
  /// Copies the mailing address of the row currently loaded in sqlvtr into a new block. Street2 and
  /// Street3 are trimmed; the other parts are kept as read. The mailing columns must have been
  /// selected, as SelectMailtoAddress and SelectMail do.
  /// </summary>
  public TrlCore_Tuple_AddressBlock CreateMailtoAddress() {
    var tuple = new TrlCore_Tuple_AddressBlock(context);

    tuple.Street1 = sqlvtr.sqladdressMailing.Street.Text;
    tuple.Street2 = sqlvtr.sqladdressMailing.Street2.Text.Trim();
    tuple.Street3 = sqlvtr.sqladdressMailing.Street3.Text.Trim();
    tuple.City = sqlvtr.sqladdressMailing.City.Text;
    tuple.State = sqlvtr.sqladdressMailing.State.Text;
    tuple.ZipCode = sqlvtr.sqladdressMailing.ZipCode.Text;

    return tuple;
  }

  /// <summary>
  /// Shows a save dialog offering csv, txt and all files. It returns "" when the user cancels or
  /// when GetValidatedPath reports a non-zero result, and callers treat "" as abort.
  /// </summary>
  public string FileDialog() {

    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
    saveFileDialog1.RestoreDirectory = true;
    DialogResult result;
    var filterobj = new ExtDesk_FileDialogFilter();
    filterobj.AddFilterItem("csv files (*.csv)", "*.csv*", ".csv");
    filterobj.SetFilterIndex();
    filterobj.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
    filterobj.AddFilterItem("All files (*.*)", "*.*", null);

    saveFileDialog1.SetDialogFilter(filterobj);
    result = saveFileDialog1.ShowDialog();
    if (result != DialogResult.OK) return "";
    (int intResult, string strPath) = saveFileDialog1.GetValidatedPath();
    if (intResult != 0) return "";
    return strPath;
  }

  /// <summary>
  /// Converts a cell value with ToString. A DBNull cell becomes "", while a plain null reference
  /// would throw.
  /// </summary>
  public string FindStringfromObject(object obj) {
    var s = "";
    s = obj.ToString();
    return s;
  }

  /// <summary>
  /// Exports the grid's displayed columns. A name without an extension gets ".csv", so "list"
  /// becomes "list.csv", while "list.txt" is kept. If the file cannot be created, the user sees a
  /// retry message and nothing is written.
  /// </summary>
  public void Launch_DataGridUnit(ExtDesk_DataGridUnit datagridunit, string strDelimiter) {
    string strPath;
    strPath = FileDialog();
    if (strPath == "") return;
    string s1 = Path.GetExtension(strPath);
    if (s1 == "") strPath = strPath + ".csv";
    var fInfo = new FileInfo(strPath);
    try {
      // FileInfo.CreateText creates the file or overwrites an existing one.
      Textwriter = fInfo.CreateText();
    }
    catch (Exception) {
      MessageBox.Show("File Error - Retry");
      return;
    }
    Write_DataGridUnit(datagridunit, strDelimiter);
    Textwriter.Close();
    MessageBox.Show("Export Completed.");
  }

  /// <summary>
  /// Writes a single text line to the named file under Documents\Trail Blazer\StateRpts, creating
  /// the folder first if needed. An existing file of that name is overwritten, and no completion
  /// message is shown.
  /// </summary>
  public void Launch_SaveInStateReport(string strLine,string strFileName) {
    var strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Trail Blazer\StateRpts";
    if (!Directory.Exists(strPath)) Directory.CreateDirectory(strPath);
    var fInfo = new FileInfo(strPath + @"\" + strFileName);
    try {
      Textwriter = fInfo.CreateText();
    }
    catch (Exception) {
      MessageBox.Show("File Error - Retry");
      return;
    }
    Write_Line(strLine);
    Textwriter.Close();
  }

  public void Launch_VoterList_CommaDelimited() {
    Launch_VoterList_CommaDelimited(false);
  }

  /// <summary>
  /// Requires ArraylistVoters and sqlvtr to be set by an earlier Combine call. The reported count
  /// comes from the writer and excludes the header line.
  /// </summary>
  public void Launch_VoterList_CommaDelimited(bool FlgMailtoAddress) {
    string s1;
    string outString;
    int i1;
    var strPath = FileDialog();
    if (strPath == "") return;
    s1 = Path.GetExtension(strPath);
    if (s1 == "") strPath = strPath + ".csv";
    var fInfo = new FileInfo(strPath);
    try {
      Textwriter = fInfo.CreateText();
    }
    catch (Exception) {
      MessageBox.Show("File Error - Retry");
      return;
    }
    i1 = Write_VoterList_Arraylist_CommaDelimted(FlgMailtoAddress);
    Textwriter.Close();
    outString = context.@global.VoterTitle + " List exported to file \"" + strPath + "\" -- " + i1.ToString() + " rows written.";
    MessageBox.Show(outString);
  }

  /// <summary>
  /// Exports every column and every live row of the table's dtable, using the given delimiter and
  /// display-name headers.
  /// </summary>
  public void Launch2(ExtCore_SqlTable sqltable, string strDelimiter) {
    string s1;
    string strPath;
    strPath = FileDialog();
    if (strPath == "") return;
    s1 = Path.GetExtension(strPath);
    if (s1 == "") strPath = strPath + ".csv";
    var fInfo = new FileInfo(strPath);
    try {
      Textwriter = fInfo.CreateText();
    }
    catch (Exception) {
      MessageBox.Show("File Error - Retry");
      return;
    }
    Write_DataTable2(sqltable, strDelimiter);
    Textwriter.Close();
    MessageBox.Show("Export Completed.");
  }

  /// <summary>
  /// Writes a tab-delimited export through WriteDataTable3, with the dialog starting in the current
  /// directory. Any failure, including a failure to create the file, goes to ProcessException_Core
  /// instead of a message box. The finally block closes whatever writer Textwriter holds.
  /// </summary>
  public void Launch3(ExtCore_DataTable datatable) {
    try {
      SaveFileDialog saveFileDialog1 = new SaveFileDialog();
      saveFileDialog1.RestoreDirectory = true;
      saveFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
      DialogResult result;
      var filterobj = new ExtDesk_FileDialogFilter();
      filterobj.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
      filterobj.SetFilterIndex();
      filterobj.AddFilterItem("All files (*.*)", "*.*", null);

      saveFileDialog1.SetDialogFilter(filterobj);
      result = saveFileDialog1.ShowDialog();
      if (result != DialogResult.OK) return;
      (int intResult, string strPath) = saveFileDialog1.GetValidatedPath();
      if (intResult != 0) return;
      var fInfo = new FileInfo(strPath);
      Textwriter = fInfo.CreateText();
      WriteDataTable3(datatable);
    }
    catch (Exception e) {
      // When the application is shutting down because it cannot reconnect, the exception
      // propagates instead of being handled here. The finally block still runs.
      if (context.@global.ShutdownRequested_UnableToReconnect) throw;
      ExtCore_Util.ProcessException_Core(context, e);
    }
    finally {
      Textwriter?.Close();
    }
    return;
  }

  /// <summary>
  /// Unlike the other dialog-based exports, this one appends no extension when the chosen name has
  /// none, and it shows no completion message.
  /// </summary>
  public void Launch5(string strLine) {
    string s1;
    s1 = FileDialog();
    if (s1 == "") return;
    var fInfo = new FileInfo(s1);
    try {
      Textwriter = fInfo.CreateText();
    }
    catch (Exception) {
      MessageBox.Show("File Error - Retry");
      return;
    }
    Write_Line(strLine);
    Textwriter.Close();
  }

  /// <summary>
  /// Throws if no form is open, so calling this twice for one ProgressOpen fails on the second
  /// call.
  /// </summary>
  public void ProgressClose() {
    if (FrmProgress == null) throw new ExtCore_Exception("Progress form is not open.  It may have already been closed, or perhaps it was never opened.");
    FrmProgress.Close();
    FrmProgress = null;
  }

  /// <summary>
  /// intSize is the number of steps the caller expects to take, one per exported record in the
  /// writers here.
  /// </summary>
  public void ProgressOpen(int intSize) {
    if (FrmProgress != null) throw new ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
    FrmProgress = new ExtDesk_Compact_Progress(context ,null, intSize);
    FrmProgress.Launch();
  }

  /// <summary>
  /// Also pumps pending UI events after each step, keeping the progress form responsive during long
  /// loops.
  /// </summary>
  public void ProgressStep() {
    if (FrmProgress == null) throw new ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
    FrmProgress.Step();
    ExtCore_Application.DoEvents(context);
  }

  /// <summary>
  /// Wraps the column selection in EnsureDataPresentOpen and EnsureDataPresentClose so the newly
  /// selected columns get loaded. It returns false when that load was cancelled, leaving sqlvtr
  /// unchanged. The other Select pairs follow the same pattern.
  /// </summary>
  public bool SelectContact(ref TrlCore_SqlTable_Voter sqlvoter,bool flgValue) {
    sqlvoter.EnsureDataPresentOpen();
    SelectContact(ref sqlvoter);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Marks the contact columns: id, names, home address, phones with their extensions, and the
  /// primary email fields. It always returns true.
  /// </summary>
  public bool SelectContact(ref TrlCore_SqlTable_Voter sqlvoter) {
    sqlvoter.EnsureSelected(sqlvoter.ContactId);
    sqlvoter.EnsureSelected(sqlvoter.FirstName);
    sqlvoter.EnsureSelected(sqlvoter.NickName);
    sqlvoter.EnsureSelected(sqlvoter.MiddleName);
    sqlvoter.EnsureSelected(sqlvoter.LastName);
    sqlvoter.EnsureSelected(sqlvoter.Suffix);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
    sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
    sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
    sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
    sqlvoter.EnsureSelected(sqlvoter.PhoneCellExt);
    sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
    sqlvoter.EnsureSelected(sqlvoter.PhoneBusExt);
    sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
    sqlvoter.EnsureSelected(sqlvoter.EmailNote);
    sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
    return true;
  }

  public bool SelectEmail(ref TrlCore_SqlTable_Voter sqlvoter,bool flgValue) {
    sqlvoter.EnsureDataPresentOpen();
    SelectEmail(ref sqlvoter);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Marks both the primary and the alternate email address, note and list flag.
  /// </summary>
  public bool SelectEmail(ref TrlCore_SqlTable_Voter sqlvoter) {
    sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
    sqlvoter.EnsureSelected(sqlvoter.EmailNote);
    sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
    sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
    sqlvoter.EnsureSelected(sqlvoter.AltEmailNote);
    sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
    return true;
  }

  public bool SelectHome(ref TrlCore_SqlTable_Voter sqlvoter,bool flgValue) {
    sqlvoter.EnsureDataPresentOpen();
    SelectHome(ref sqlvoter);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Marks the title, suffix, home address, voter number, nickname, email and home phone.
  /// </summary>
  public bool SelectHome(ref TrlCore_SqlTable_Voter sqlvoter) {
    sqlvoter.EnsureSelected(sqlvoter.Title);
    sqlvoter.EnsureSelected(sqlvoter.Suffix);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
    sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
    sqlvoter.EnsureSelected(sqlvoter.NickName);
    sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
    sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
    return true;
  }

  public bool SelectHousehold(ref TrlCore_SqlTable_Voter sqlvoter,bool flgValue) {
    sqlvoter.EnsureDataPresentOpen();
    SelectHousehold(ref sqlvoter);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Selects the household envelope and salutation names only when the global Developer flag is
  /// set. Otherwise nothing is marked, yet the method still returns true.
  /// </summary>
  public bool SelectHousehold(ref TrlCore_SqlTable_Voter sqlvoter) {
    if (context.@global.Developer) {
      sqlvoter.EnsureSelected(sqlvoter.sqlhousehold.EnvelopeName);
      sqlvoter.EnsureSelected(sqlvoter.sqlhousehold.SalutationName);
    }
    return true;
  }

  public bool SelectMail(ref TrlCore_SqlTable_Voter sqlvoter,bool flgValue) {
    sqlvoter.EnsureDataPresentOpen();
    SelectMail(ref sqlvoter);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Marks the SelectHome columns plus the alternate, cell and business phones, and the full
  /// mailing address with carrier route and delivery point.
  /// </summary>
  public bool SelectMail(ref TrlCore_SqlTable_Voter sqlvoter) {
    sqlvoter.EnsureSelected(sqlvoter.Title);
    sqlvoter.EnsureSelected(sqlvoter.Suffix);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
    sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
    sqlvoter.EnsureSelected(sqlvoter.NickName);
    sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
    sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
    sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
    sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
    sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.MailCarrierRoute);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.MailDeliveryPoint);
    return true;
  }

  public bool SelectMailtoAddress(ref TrlCore_SqlTable_Voter sqlvoter,bool flgValue) {
    sqlvoter.EnsureDataPresentOpen();
    SelectMailtoAddress(ref sqlvoter);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled) return false;
    this.sqlvtr = sqlvoter;
    return true;
  }

  /// <summary>
  /// Marks both the home and the mailing address, which covers the fields CreateMailtoAddress
  /// reads.
  /// </summary>
  public bool SelectMailtoAddress(ref TrlCore_SqlTable_Voter sqlvoter) {
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
    return true;
  }

  /// <summary>
  /// Has no overload here with the EnsureDataPresent wrapper, so the columns are only marked.
  /// </summary>
  public bool SelectPhone(ref TrlCore_SqlTable_Voter sqlvoter) {
    sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
    sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
    sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
    sqlvoter.EnsureSelected(sqlvoter.PhoneCellExt);
    sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
    sqlvoter.EnsureSelected(sqlvoter.PhoneBusExt);
    return true;
  }

  public void WhileTrue_Close() {
    Textwriter.Close();
  }

  /// <summary>
  /// Opens consolewrite.txt under Documents\Trail Blazer, overwriting any earlier content. On
  /// failure it only shows a message and leaves Textwriter holding its previous writer.
  /// </summary>
  public void WhileTrue_Open() {
    var strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Trail Blazer";
    if (!Directory.Exists(strPath)) Directory.CreateDirectory(strPath);
    var fInfo = new FileInfo(strPath + @"\consolewrite.txt");
    try {
      Textwriter = fInfo.CreateText();
    }
    catch (Exception) {
      MessageBox.Show("File Error - Retry");
    }
  }

  public void WhileTrue_Write(string strLine) {
    Write_Line(strLine);
  }

  /// <summary>
  /// Wrap and Wrap_Text append the trailing comma for a middle field, and the Last variants omit
  /// it. For example, Wrap_Text("abc") gives "abc", with quotes and a trailing comma, and
  /// Wrap_LastText gives "abc" with quotes only.
  /// </summary>
  public string Wrap(string strWork) {
    return strWork + ",";
  }

  public string Wrap_Last(string strWork) {
    return strWork;
  }

  public string Wrap_LastText(string strWork) {
    return "\"" + strWork + "\"";
  }

  public string Wrap_Text(string strWork) {
    return "\"" + strWork + "\",";
  }

  /// <summary>
  /// Writes a tab-delimited header and then one Write_Row line per tuple, returning the number of
  /// rows written. The header ends with a trailing tab, matching the data lines. The progress form
  /// is closed in finally even if a row fails.
  /// </summary>
  public int Write_ArrayList() {
    string s1;
    DataRow drow;
    int i1 = 0;
    s1 = "";
    s1 += "Title\t";
    s1 += "FirstName\t";
    s1 += "LastName\t";
    s1 += "Suffix\t";
    s1 += "Street\t";
    s1 += "Street2\t";
    s1 += "Street3\t";
    s1 += "City\t";
    s1 += "State\t";
    s1 += "ZipCode\t";
    s1 += "E-Mail\t";
    s1 += "HomePhone\t";
    s1 += "AltPhone\t";
    s1 += "CellPhone\t";
    s1 += "WorkPhone\t";

    Textwriter.WriteLine(s1);
    ProgressOpen(ArraylistVoters.Count);
    FrmProgress.SetText("Creating export file...");
    try {
      for (int i = 0; i < ArraylistVoters.Count; i++) {
        ExtCore_Application.DoEvents(context);
        var tuple = (ExtCore_Tuple)ArraylistVoters[i];
        drow = (DataRow)tuple.Object1;
        var firstName = (string)tuple.Object2;
        // Reloads the tuple's row into sqlvtr, because Write_Row reads its fields from sqlvtr
        // rather than from drow.
        sqlvtr.GetData(drow);
        Write_Row(firstName);
        i1++;
        ProgressStep();
      }
    }
    finally {
      ProgressClose();
    }
    return i1;
  }

  /// <summary>
  /// Exports the columns GetDisplayColumns returns, in their order, and walks the grid's dataview,
  /// so row order and any row filter come from that view. Each cell is read from the underlying row
  /// by the column's DataPropertyName. Every header and value is followed by the delimiter, so with
  /// two columns and "," each line ends in a comma.
  /// </summary>
  public void Write_DataGridUnit(ExtDesk_DataGridUnit datagridunit, string strDelimiter) {
    DataGridViewColumn datagridviewcolumn;
    var s1 = "";
    string s2;

    var columnslist = new ExtCore_ArrayList(context);
    DataGridViewColumn[] columns = datagridunit.GetDisplayColumns(false);

    var dataview = datagridunit.dataview;
    DataRowView drowview;
    DataRow drow;

    for (int i = 0; i < columns.Length; i++) {
      datagridviewcolumn = columns[i];
      s1 = s1 + ExtCore_String.GetLiteralDouble(context, datagridviewcolumn.HeaderText) + strDelimiter;
      // Logs the growing header string once per column.
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - " + s1);
    }
    Textwriter.WriteLine(s1);

    for (int i = 0; i < dataview.Count; i++) {
      drowview = dataview[i];
      drow = drowview.Row;
      s1 = "";

      for (int j = 0; j < columns.Length; j++) {
        datagridviewcolumn = columns[j];
        s2 = FindStringfromObject(drow[datagridviewcolumn.DataPropertyName]);
        s1 = s1 + ExtCore_String.GetLiteralDouble(context, s2) + strDelimiter;
      }
      Textwriter.WriteLine(s1);
    }
    return;
  }

  /// <summary>
  /// Header cells use GetDisplayName without GetLiteralDouble, while data cells go through it. All
  /// columns of dtable are written, and every field ends with the delimiter.
  /// </summary>
  public void Write_DataTable2(ExtCore_SqlTable sqltable,string strDelimiter) {
    ExtCore_DataTable dataTable = sqltable.dtable;
    var s1 = "";
    string s2;
    foreach (DataColumn column in dataTable.Columns) {
      s1 = s1 + sqltable.GetDisplayName(column.ColumnName) + strDelimiter;
    }
    Textwriter.WriteLine(s1);

    foreach (DataRow row in dataTable.Rows) {
      // A deleted DataRow throws DeletedRowInaccessibleException when its values are read, so such
      // rows must be skipped.
      if (row.RowState == DataRowState.Deleted) continue;
      s1 = "";
      foreach (DataColumn column in dataTable.Columns) {
        s2 = FindStringfromObject(row[column]);
        s1 = s1 + ExtCore_String.GetLiteralDouble(context, s2) + strDelimiter;
      }
      Textwriter.WriteLine(s1);
    }
  }

  /// <summary>
  /// Writes the two fixed header lines from Write_Row2, then one Write_Row3 line per non-deleted
  /// row. The bound is ActiveRowCount, re-read on every pass, while rows are indexed in
  /// dtable.Rows. Setting Row and calling GetData(i) loads the row that Write_Row3 reads.
  /// </summary>
  public void Write_DataTable4() {
    Write_Row2();
    ProgressOpen(sqlvtr.dtable.ActiveRowCount);
    int i = 0;
    while (i < sqlvtr.dtable.ActiveRowCount) {
      ExtCore_Application.DoEvents(context);
      var drow = sqlvtr.dtable.Rows[i];
      if (drow.RowState == DataRowState.Deleted) { i++; continue; }
      sqlvtr.Row = i; 
      sqlvtr.GetData(i);
      Write_Row3();
      ProgressStep();
      i++;
    }
    ProgressClose();
  }

  public void Write_Line(string strLine) {
    Textwriter.WriteLine(strLine);
  }

  /// <summary>
  /// Writes one tab-delimited line in the same 15-column order as the Write_ArrayList header. The
  /// first name comes from the tuple rather than the FirstName column, and each value passes
  /// through GetLiteralDouble.
  /// </summary>
  void Write_Row(string strFirstName) {
    var s1 = "";

    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.Title.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, strFirstName) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.LastName.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.Suffix.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.Street.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.Street2.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.Street3.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.City.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.State.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.ZipCode.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.EmailAddress.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.PhoneHome.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.PhoneAlt.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.PhoneCell.Text) + "\t";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.PhoneBus.Text) + "\t";

    Textwriter.WriteLine(s1);
  }

  /// <summary>
  /// Writes two fixed comma-separated header lines. The first places group labels above the columns
  /// of the second. Write_Row3 fills only the first seven columns of each data line, up to Vote At.
  /// </summary>
  void Write_Row2() {
    var s1 = ",,,,,,,CANDIDATE PREFERENCE,,,,,,,,WILL VOTE?,,,,PARTY AFFILIATION,,,,,,,OTHER,,";
    Textwriter.WriteLine(s1);
    s1 = "First Name,Last Name,Street,City,Home Phone,Age,Vote At,Pat Morrow : Committed,Pat Morrow :  Leaning Toward,Republican : Committed,Republican : Leaning Toward,Lee Carver :  Committed,Lee Carver : Leaning Toward,Uncommitted,,YES,MAYBE,NO,,DFL,Republican,Independence,Libertarian,Green,Other,,WANTS ABSENTEE INFORMATION,CALL FROM PAT WOULD HELP,MAIL INFORMATION WOULD HELP";
    Textwriter.WriteLine(s1);
  }

  /// <summary>
  /// Writes first name, last name, street, city, home phone, age and User010, with no trailing
  /// comma. Age subtracts birth year from the current year only: a person born in December 1980
  /// shows 44 throughout 2024.
  /// </summary>
  void Write_Row3() {
    int intAge;
    DateTime birthday;

    var nowDate = DateTime.Now;
    int intYear1 = nowDate.Year;
    birthday = sqlvtr.BirthDate.Data;
    intAge = intYear1 - birthday.Year;

    string s1 = "";

    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.FirstName.Text) + ",";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.LastName.Text) + ",";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.Street.Text) + ",";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.sqladdressHome.City.Text) + ",";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.PhoneHome.Text) + ",";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, intAge.ToString()) + ",";
    s1 = s1 + ExtCore_String.GetLiteralDouble(context, sqlvtr.User010.Text);

    Textwriter.WriteLine(s1);
  }

  /// <summary>
  /// Writes a comma-delimited header of three householded-name columns, every column caption of
  /// dtable and, optionally, six Mailto columns. Each tuple then produces a matching line, and the
  /// method returns the number of data lines. With FlgMailtoAddress set, every tuple must carry an
  /// address block in Object3, or reading Street1 fails. Every line ends with a trailing comma.
  /// </summary>
  public int Write_VoterList_Arraylist_CommaDelimted(bool FlgMailtoAddress) {
    int count = 0;
    var comma = ",";
    var dataTable = sqlvtr.dtable;
    var ss = "";
    var str = "";
    ExtCore_DescObj descobj;      
    string info;
    object obj;
    ExtCore_DescBool descbool;
    ExtCore_DescDateTime descdatetime;
    ExtCore_DescDecimal descdecimal;
    ExtCore_DescImage descimage;
    ExtCore_DescInteger descinteger;
    ExtCore_DescLong desclong;
    ExtCore_DescString descstring;
    TrlCore_Tuple_AddressBlock addressblock = null;

    ss = "HouseholdedFirstNames" + comma;
    ss = ss + "HouseholdedNickNames" + comma;
    ss = ss + "HouseholdedFullNames" + comma;
     
    foreach (DataColumn column in dataTable.Columns) {
      ss = ss + column.Caption + comma;
    }
    if (FlgMailtoAddress) {
      ss = ss + "MailtoStreet1" + comma;
      ss = ss + "MailtoStreet2" + comma;
      ss = ss + "MailtoStreet3" + comma;
      ss = ss + "MailtoCity" + comma;
      ss = ss + "MailtoState" + comma;
      ss = ss + "MailtoZip" + comma;
    }
    Textwriter.WriteLine(ss);
    ss = "";

    ExtCore_Console.WriteLine(context, " ProgressOpen (" + ArraylistVoters.Count.ToString() + ")");
    ProgressOpen(ArraylistVoters.Count);
    FrmProgress.SetText("Creating export file...");
    try {
      for (int i = 0; i < ArraylistVoters.Count; i++) {
        ExtCore_Application.DoEvents(context);
        var tuple = (ExtCore_Tuple)ArraylistVoters[i];
        var drow = (DataRow)tuple.Object1;
        var firstName = (string)tuple.Object2;
        var nickName = (string)tuple.Object4;
        var householdName = (string)tuple.Object5;
        if (FlgMailtoAddress) addressblock = (TrlCore_Tuple_AddressBlock)tuple.Object3;
        // Reloads the tuple's row so the descriptor objects found below hold this record's values.
        sqlvtr.GetData(drow);
        ss = ss + ExtCore_String.GetLiteralDouble(context, firstName) + comma;
        ss = ss + ExtCore_String.GetLiteralDouble(context, nickName) + comma;
        // A tuple without a household name is written with the literal text Error in that column.
        if (householdName == null) ss = ss + ExtCore_String.GetLiteralDouble(context, "Error") + comma;
        else ss = ss + ExtCore_String.GetLiteralDouble(context, householdName) + comma;

        foreach (DataColumn column in dataTable.Columns) {
          if (column.ColumnName == null) ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - columnname = null");
          else ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - columnname = " + column.ColumnName);
          // A null display name means the column has no descriptor. Its raw value is then written,
          // with null and DBNull becoming "".
          info = sqlvtr.GetDisplayName(column.ColumnName);
          if (info == null) {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - not found");
            obj = sqlvtr.drow[column.ColumnName];
            if (obj == null) str = "";
            else if (obj is DBNull) str = "";
            else if (obj is string) str = (string)obj;
            else str = obj.ToString();
          }
          else {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - found");
            // Descriptor found: the value is formatted by its type. Booleans, decimals, integers
            // and longs use ToString, and strings use Text. Dates use MM/dd/yyyy, so 5 March 2020
            // becomes 03/05/2020.
            descobj = sqlvtr.FindColumnByDisplayName(info);
            if (descobj is ExtCore_DescBool) {
              descbool = (ExtCore_DescBool)descobj;
              str = descbool.Data.ToString();
            }
            else if (descobj is ExtCore_DescDateTime) {
              descdatetime = (ExtCore_DescDateTime)descobj;
              str = descdatetime.Data.ToString("MM/dd/yyyy");
              // The date is formatted first, then cleared, so a date flagged as null is written as
              // an empty field.
              if (descdatetime.NullValue) str = "";
            }
            else if (descobj is ExtCore_DescDecimal) {
              descdecimal = (ExtCore_DescDecimal)descobj;
              str = descdecimal.Data.ToString();
            }
            else if (descobj is ExtCore_DescImage) {
              descimage = (ExtCore_DescImage)descobj;
              str = "Image not convertable to string";
            }
            else if (descobj is ExtCore_DescInteger) {
              descinteger = (ExtCore_DescInteger)descobj;
              str = descinteger.Data.ToString();
            }
            else if (descobj is ExtCore_DescLong) {
              desclong = (ExtCore_DescLong)descobj;
              str = desclong.Data.ToString();
            }
            else if (descobj is ExtCore_DescString) {
              descstring = (ExtCore_DescString)descobj;
              str = descstring.Text.ToString();
            }
            else {
              str = "";
              // Any other descriptor type aborts the export. The finally block below still closes
              // the progress form.
              throw new ExtCore_Exception(" descobj type not found");
            }
          }
          ss = ss + ExtCore_String.GetLiteralDouble(context, str) + comma;
        }
        if (FlgMailtoAddress) {
          ss = ss + ExtCore_String.GetLiteralDouble(context, addressblock.Street1) + comma;
          ss = ss + ExtCore_String.GetLiteralDouble(context, addressblock.Street2) + comma;
          ss = ss + ExtCore_String.GetLiteralDouble(context, addressblock.Street3) + comma;
          ss = ss + ExtCore_String.GetLiteralDouble(context, addressblock.City) + comma;
          ss = ss + ExtCore_String.GetLiteralDouble(context, addressblock.State) + comma;
          ss = ss + ExtCore_String.GetLiteralDouble(context, addressblock.ZipCode) + comma;
        }
        Textwriter.WriteLine(ss);
        ss = "";
        count++;
        ProgressStep();
      }
    }
    finally {
      ProgressClose();
    }
    return count;
  }

  /// <summary>
  /// Comma-delimited variant. The header of raw column names is written only when boolId is true;
  /// otherwise the first line is empty. Values go through GetLiteralDouble, and every field ends
  /// with a comma.
  /// </summary>
  public void WriteDataTable3(ExtCore_DataTable datatable, bool boolId) {
    string value;
    string s1 = "";
    if (boolId) {
      foreach (DataColumn column in datatable.Columns) {
        s1 = s1 + column.ColumnName + ",";
      }
    }
    Textwriter.WriteLine(s1);
    foreach (DataRow row in datatable.Rows) {
      s1 = "";
      foreach (DataColumn column in datatable.Columns) {
        value = FindStringfromObject(row[column]);
        s1 = s1 + ExtCore_String.GetLiteralDouble(context, value) + ",";
      }
      Textwriter.WriteLine(s1);
    }
  }

  /// <summary>
  /// Tab-delimited variant, used by Launch3. It always writes a header of raw column names, and
  /// every row, including deleted ones, is visited.
  /// </summary>
  public void WriteDataTable3(ExtCore_DataTable datatable) {

    string s1 = "";
    string value;

    foreach (DataColumn column in datatable.Columns) {
      s1 = s1 + column.ColumnName + "\t";
    }
    Textwriter.WriteLine(s1);
    foreach (DataRow row in datatable.Rows) {
      s1 = "";
      foreach (DataColumn column in datatable.Columns) {
        value = FindStringfromObject(row[column]);
        s1 = s1 + ExtCore_String.GetLiteralDouble(context, value) + "\t";
      }
      Textwriter.WriteLine(s1);
    }
  }
}
