/*
 * Writes the contributions in view to a comma-separated file in a fixed column layout, one line
 * per contribution and no header. The constructor prepares its own voter table with the home
 * address outer-joined. For each contribution row, WriteGrid loads the matching voter by ContactId
 * and WriteRow combines the two records. The caller must assign sqlcontribution before Launch.
 * Launch opens the file, closes it after WriteGrid returns, and then reports either the number of
 * rows written or that the file is incomplete.
 */
using System;
using System.IO;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Export_Contribution_MinnFinance2002
{
public TrlCore_Context context { get; set; }
public TextWriter writer;
public TrlCore_SqlTable_Contribution sqlcontribution;
public TrlCore_SqlTable_Voter sqlvoter;
public TrlDesk_Export_Contribution_MinnFinance2002(TrlCore_Context context)
{
this.context = context;
// This voter table is separate from sqlcontribution. Its columns are fixed here and
// CreateDataTable runs once, before any SqlRead in WriteGrid.
sqlvoter = new TrlCore_SqlTable_Voter(context);
// An outer join, so a voter without a home address is still read.
sqlvoter.JoinOuter_HomeAddress();
sqlvoter.SelectColumn(sqlvoter.LastName);
sqlvoter.SelectColumn(sqlvoter.FirstName);
sqlvoter.SelectColumn(sqlvoter.MiddleName);
sqlvoter.SelectColumn(sqlvoter.PhoneHome);
sqlvoter.SelectColumn(sqlvoter.Employer);
sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
sqlvoter.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
sqlvoter.CreateDataTable();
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
	if (dr != DialogResult.OK) return;
	(int intError, string strPath) = sfdialog.GetValidatedPath();
	if (intError != 0) return;

	System.IO.FileInfo file;
	file = new System.IO.FileInfo(strPath);
	// Only file creation is inside the try; exceptions from WriteGrid are not caught here.
	try { writer = file.CreateText();   }
	catch(Exception ex) { MessageBox.Show("Unable to create file \"" + strPath + "\"."); return; }

	bool bolCancel = WriteGrid(out int intRowsCreated);
	writer.Close();
	// True covers both a cancelled data load and a cancel from the progress window; in either case
	// the file already exists.
	if (bolCancel == true) MessageBox.Show("Export file \"" + strPath + "\" created, but it is incomplete because operation was cancelled.");
	else MessageBox.Show("Export file \"" + strPath + "\" created, " + intRowsCreated.ToString() + " records written.");
}
/// <summary>
/// Returns true on cancel; intRowsCreated counts lines actually written, which can be fewer than
/// ViewRowCount after a cancel.
/// </summary>
public bool WriteGrid(out int intRowsCreated)
{
	bool bolCancel = false;
	intRowsCreated = 0;

	// Only contribution columns are loaded here; the voter fields come from the per-row sqlvoter
	// read.
	sqlcontribution.EnsureDataPresentOpen();
	sqlcontribution.EnsureSelected(sqlcontribution.ContactId);
	sqlcontribution.EnsureSelected(sqlcontribution.ContributionDate);
	sqlcontribution.EnsureSelected(sqlcontribution.Deposited);
	sqlcontribution.EnsureSelected(sqlcontribution.DepositDate);
	sqlcontribution.EnsureSelected(sqlcontribution.Amount);
	sqlcontribution.EnsureDataPresentClose();
	// Returning true makes Launch report an incomplete file, which holds no lines at this point.
	if (sqlcontribution.EnsureDataPresentCancelled == true) return true;

	ExtDesk_Compact_Progress progress 
		= new ExtDesk_Compact_Progress(context, null, sqlcontribution.ViewRowCount);
	progress.Launch();
	progress.SetText("Exporting contribution records...");
	try { 
		for (int intViewRowIndex = 0; intViewRowIndex < sqlcontribution.ViewRowCount; intViewRowIndex++) {
			if (progress.Cancel == true) { bolCancel = true; break; }
			sqlcontribution.GetDataThruView(intViewRowIndex);
			// Reads the voter for this contribution's ContactId into sqlvoter, so WriteRow sees
			// that contributor's name and address.
			sqlvoter.SqlRead(null, sqlcontribution.ContactId.Data);

			WriteRow();
			intRowsCreated += 1;
			string progresstext = "Exporting contribution records, " 
				+ intRowsCreated.ToString() + " of "
				+ sqlcontribution.ViewRowCount.ToString() + " written.";
			// The count is taken after the increment, so the first row reads 1 of N.
			progress.Step(progresstext);
			// DoEvents lets the progress window process input, so a Cancel click can be seen by
			// the check at the top of the loop.
			System.Windows.Forms.Application.DoEvents();
		}
	}
	finally { progress.Close(); }
	return bolCancel;
}
private void WriteRow()
{
	string strLine = "";
	// Each text field goes through GetLiteralDouble with its own numeric argument, from 60 for the
	// last name down to 1 for the middle name.
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.LastName.Text, 60) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.FirstName.Text, 40) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.MiddleName.Text, 1) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneHome.Text, 13) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street.Text, 40) + ",";         
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street2.Text, 40) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.City.Text, 40) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.State.Text, 2) + ",";
	strLine += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.ZipCode.Text, 10) + ",";
	// Two constant 0 columns follow the ZIP code, unquoted.
	strLine += 0.ToString() + ",";
	strLine += 0.ToString() + ",";
	// The dates and the amount are written directly, not through GetLiteralDouble like the text
	// fields.
	strLine += (sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy")) + ",";
	// An undeposited contribution gets an empty deposit-date column; the comma is still appended.
	if (sqlcontribution.Deposited.Data) strLine += (sqlcontribution.DepositDate.Data.ToString("MM/dd/yyyy"));
	strLine += ",";
	strLine += (sqlcontribution.Amount.Data.ToString()) + ",";
	// A fixed FALSE and an empty quoted string fill the next two columns.
	strLine += "FALSE,";
	strLine += "\"\",";
	// An empty employer gives FALSE and an empty quoted string; otherwise it gives TRUE and the
	// employer text, so the line always ends with two columns.
	if (sqlvoter.Employer.Text == "") strLine += ("FALSE,\"\"");
	else strLine += ("TRUE," + ExtCore_String.GetLiteralDouble(context, sqlvoter.Employer.Text, 80));
	writer.WriteLine(strLine);
}
}
}
