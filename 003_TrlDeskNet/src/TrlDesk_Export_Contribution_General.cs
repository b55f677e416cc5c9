/*
 * Exports the contribution rows currently in view to a comma-separated text file, pairing each
 * contribution with its contributor's name, home address, phone, employer and occupation. Launch
 * asks for a path and makes sure the needed voter and contribution columns are loaded. It then
 * opens the file and hands off to WriteGrid, which writes a header line and calls WriteRow once
 * per view row under a progress window that can cancel. The caller must assign sqlcontribution
 * before Launch; sqlvoter is taken from it, and writer is shared by WriteGrid and WriteRow while
 * the file is open.
 */
using System;
using System.IO;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Export_Contribution_General
{
public TrlCore_Context context { get; set; }
/// <summary>
/// Open only inside Launch's try block; WriteGrid and WriteRow write through it and Launch closes
/// it.
/// </summary>
public TextWriter writer;
/// <summary>
/// Not set by the constructor, yet Launch dereferences it, so it must be assigned before Launch is
/// called.
/// </summary>
public TrlCore_SqlTable_Contribution sqlcontribution;
public TrlCore_SqlTable_Voter sqlvoter;
public TrlDesk_Export_Contribution_General(TrlCore_Context context)
{
this.context = context;
}
public void Launch()
{
	SaveFileDialog sfdialog = new SaveFileDialog();
	sfdialog.RestoreDirectory = true;
	sfdialog.InitialDirectory = "C:\\Work";

	ExtDesk_FileDialogFilter fdfilter = new ExtDesk_FileDialogFilter();
	fdfilter.AddFilterItem("csv files (*.csv)", "*.csv*", ".csv");
	fdfilter.SetFilterIndex();
	fdfilter.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
	fdfilter.AddFilterItem("All files (*.*)", "*.*", null);
	sfdialog.SetDialogFilter(fdfilter);

	DialogResult dr;
	dr = sfdialog.ShowDialog();
	// Cancelling the dialog ends the export before any data is loaded or any file is touched.
	if (dr != DialogResult.OK) return;
	(int intError, string strPath) = sfdialog.GetValidatedPath();
	// A nonzero error from GetValidatedPath also ends the export with no message.
	if (intError != 0) return;

	// WriteRow reads the voter fields right after sqlcontribution.GetDataThruView with no separate
	// voter read, so the voter columns are selected on the contribution table here.
	sqlvoter = sqlcontribution.sqlvoter;
	// The columns WriteRow reads are requested between Open and Close; the cancelled flag is
	// checked only after Close.
	sqlcontribution.EnsureDataPresentOpen();
	sqlcontribution.EnsureSelected(sqlvoter.LastName);
	sqlcontribution.EnsureSelected(sqlvoter.FirstName);
	sqlcontribution.EnsureSelected(sqlvoter.MiddleName);
	sqlcontribution.EnsureSelected(sqlvoter.PhoneHome);
	sqlcontribution.EnsureSelected(sqlvoter.sqladdressHome.Street);
	sqlcontribution.EnsureSelected(sqlvoter.sqladdressHome.Street2);
	sqlcontribution.EnsureSelected(sqlvoter.sqladdressHome.City);
	sqlcontribution.EnsureSelected(sqlvoter.sqladdressHome.State);
	sqlcontribution.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);

	sqlcontribution.EnsureSelected(sqlcontribution.ContributionDate);
	sqlcontribution.EnsureSelected(sqlcontribution.DepositDate);
	sqlcontribution.EnsureSelected(sqlcontribution.CheckNumber);
	sqlcontribution.EnsureSelected(sqlcontribution.Amount);
	sqlcontribution.EnsureSelected(sqlcontribution.ElectionId);
	sqlcontribution.EnsureSelected(sqlcontribution.MemoText);
	sqlcontribution.EnsureSelected(sqlvoter.Employer);
	sqlcontribution.EnsureSelected(sqlvoter.Occupation);
	sqlcontribution.EnsureDataPresentClose();
	// A cancelled load returns before the file is created.
	if (sqlcontribution.EnsureDataPresentCancelled) return;

	System.IO.FileInfo file;
	file = new System.IO.FileInfo(strPath);
	bool bolCancel;
	// The inner finally closes the writer even if WriteGrid throws, and the outer catch then
	// reports any failure, whether while creating or while writing, as an unable-to-create
	// message.
	try {
		writer = file.CreateText();
		try { bolCancel = WriteGrid(); }
		finally { writer.Close(); }
	}
	catch(Exception ex) { MessageBox.Show("Unable to create file \"" + strPath + "\"."); return; }

	// A cancelled export leaves a partial file on disk and shows no message.
	if (bolCancel == false) MessageBox.Show("Export file \"" + strPath + "\" created.");
}
/// <summary>
/// Writes a header line and then one line per view row; returns true if the user cancelled from the
/// progress window, whose step count is ViewRowCount.
/// </summary>
public bool WriteGrid()
{
	string  strLine;
	bool    bolCancel = false;

	strLine = "";
	// Header names are padded to 16 characters inside their quotes. The last one ends with a space
	// instead of a comma, giving 17 fields to match the 17 values WriteRow emits.
	strLine += "\"LastName        \",";
	strLine += "\"FirstName       \",";
	strLine += "\"MiddleName      \",";
	strLine += "\"HomePhone       \",";
	strLine += "\"Street          \",";
	strLine += "\"Street2         \",";
	strLine += "\"City            \",";
	strLine += "\"State           \",";
	strLine += "\"ZipCode         \",";
	strLine += "\"ContributionDate\",";
	strLine += "\"DepositDate     \",";
	strLine += "\"CheckNumber     \",";
	strLine += "\"Amount          \",";
	strLine += "\"ElectionID      \",";
	strLine += "\"Memo            \",";
	strLine += "\"Employer        \",";
	strLine += "\"Occupation      \" ";
	writer.WriteLine(strLine);

	ExtDesk_Compact_Progress progress 
		= new ExtDesk_Compact_Progress(context, null, sqlcontribution.ViewRowCount);
	progress.Launch();
	try { 
		for (int intViewRowIndex = 0; intViewRowIndex < sqlcontribution.ViewRowCount; intViewRowIndex++) {
			// Cancel is polled before each row, so rows already written stay in the file.
			if (progress.Cancel == true) { bolCancel = true; break; }
			sqlcontribution.GetDataThruView(intViewRowIndex);
			progress.Step();
			// The text uses the zero-based index, so while the first row is processed it reads 0
			// of N.
			progress.SetText("Exporting contributions, " 
				+ intViewRowIndex.ToString() + " of "
				+ sqlcontribution.ViewRowCount.ToString() + " records processed.");

			WriteRow();
		}
	}
	finally { progress.Close(); }
	return bolCancel;
}
/// <summary>
/// Builds one line from the current view row, passing each value through GetLiteralDouble; the
/// election is written as the name that context.global returns for ElectionId.
/// </summary>
private void WriteRow()
{
	string		strRow = "";
	bool        bolDeposited = sqlcontribution.Deposited.Data;
	int         intElectionId = sqlcontribution.ElectionId.Data;
	string      strElectionName = context.global.GetElectionName(intElectionId);

	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.LastName.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.FirstName.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.MiddleName.Text, 1) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneHome.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street.Text) + ",";         
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street2.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.City.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.State.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.ZipCode.Text) + ",";
	// Dates are formatted as two-digit month, two-digit day and four-digit year separated by
	// slashes.
	strRow += ExtCore_String.GetLiteralDouble(context, sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy")) + ",";
	// The deposit date is written only when Deposited is true. The comma after it is appended
	// either way, so the later columns keep their positions.
	if (bolDeposited) strRow += ExtCore_String.GetLiteralDouble(context, sqlcontribution.DepositDate.Data.ToString("MM/dd/yyyy"));
	strRow += ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlcontribution.CheckNumber.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlcontribution.Amount.Data.ToString()) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, strElectionName) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlcontribution.MemoText.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.Employer.Text) + ",";
	strRow += ExtCore_String.GetLiteralDouble(context, sqlvoter.Occupation.Text);
	writer.WriteLine(strRow);
}
}

}
