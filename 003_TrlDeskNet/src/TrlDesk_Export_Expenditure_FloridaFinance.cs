/*
 * Writes the expenditures in view to a fixed-width text file, one record per line with no
 * delimiters and no header. Launch picks the path and creates the file. It then runs WriteGrid and
 * closes the file afterwards. WriteGrid loads the needed expenditure, payee and invoice columns,
 * then calls WriteRow for each view row under a cancellable progress window. WriteRow chooses one
 * of two layouts by the payee's entity type and builds the line in a disclosure-line object. The
 * caller must assign sqlexpenditure before Launch; payee and invoice values are read through its
 * sqlpayeeMemo and sqlinvoice members.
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
public class TrlDesk_Export_Expenditure_FloridaFinance
{
public TrlCore_Context context { get; set; }
public TextWriter writer;
public TrlCore_SqlTable_Expenditure sqlexpenditure;
public TrlCore_SqlTable_Payee sqlpayee;
public TrlDesk_Export_Expenditure_FloridaFinance(TrlCore_Context context)
{
this.context = context;
sqlpayee = new TrlCore_SqlTable_Payee(context);
}
public void Launch()
{
	SaveFileDialog sfdialog = new SaveFileDialog();
	sfdialog.RestoreDirectory = true;
	sfdialog.InitialDirectory = "C:\\Work";
	ExtDesk_FileDialogFilter fdfilter = new ExtDesk_FileDialogFilter();
	// The .prn entry is added first in the filter list.
	fdfilter.AddFilterItem("prn files (*.prn)", "*.prn*", ".prn");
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

	// A cancel at either the data load or the progress window returns true, and the file exists by
	// then either way.
	bool bolCancel = WriteGrid(out int intRowsCreated);
	writer.Close();
	if (bolCancel == true) MessageBox.Show("Export file \"" + strPath + "\" created, but it is incomplete because operation was cancelled.");
	else MessageBox.Show("Export file \"" + strPath + "\" created, " + intRowsCreated.ToString() + " records written.");
}
public bool WriteGrid(out int intRowsCreated)
{
	bool bolCancel = false;
	intRowsCreated = 0;

	// Payee name and address and the invoice description are loaded as columns of the expenditure
	// table, so no separate payee read happens per row.
	sqlexpenditure.EnsureDataPresentOpen();
	sqlexpenditure.EnsureSelected(sqlexpenditure.PayeeId);
	sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureDate);
	sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureId);
	sqlexpenditure.EnsureSelected(sqlexpenditure.Amount);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.LastName);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.FirstName);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.CompanyName);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.Street);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.Street2);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.City);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.State);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.ZipCode);
	sqlexpenditure.EnsureSelected(sqlexpenditure.sqlinvoice.Description);
	sqlexpenditure.EnsureDataPresentClose();
	// Returning true here makes Launch report an incomplete file that holds no records.
	if (sqlexpenditure.EnsureDataPresentCancelled == true) return true;

	ExtDesk_Compact_Progress progress 
		= new ExtDesk_Compact_Progress(context, null, sqlexpenditure.ViewRowCount);
	progress.Launch();
	progress.SetText("Exporting contribution records...");
	try { 
		for (int intViewRowIndex = 0; intViewRowIndex < sqlexpenditure.ViewRowCount; intViewRowIndex++) {
			if (progress.Cancel == true) { bolCancel = true; break; }
			// Moves the expenditure table, and with it the payee and invoice columns, to this view
			// row before WriteRow reads them.
			sqlexpenditure.GetDataThruView(intViewRowIndex);

			WriteRow();
			intRowsCreated += 1;
			string progresstext = "Exporting contribution records, " 
				+ intRowsCreated.ToString() + " of "
				+ sqlexpenditure.ViewRowCount.ToString() + " written.";
			progress.Step(progresstext);
			// Lets the progress window process input so a Cancel click is seen at the top of the
			// next iteration.
			System.Windows.Forms.Application.DoEvents();
		}
	}
	finally { progress.Close(); }
	return bolCancel;
}
private void WriteRow()
{
	// A new line object per row, so no field carries over from the previous record.
	TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
	// With an empty delimiter the fields are joined directly, so each field's position depends
	// only on the widths before it.
	discline.strColumnDelimitor = "";
	// CAN and IND get the split-name layout; every other code, including an empty one, gets the
	// company layout.
	switch(sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text)
	{
	case "CAN":
	case "IND":  
		WriteRow_IND(ref discline);
		break;
	default:
		WriteRow_Other(ref discline);
		break;
	}
	writer.WriteLine(discline.ToString());
}

/// <summary>
/// The name area is last name 30, blank 10, first name 20 and blank 10, which totals 70. That
/// equals the company-name width in WriteRow_Other, so street starts after 1+6+8+70 = 85 characters
/// in both layouts.
/// </summary>
public void WriteRow_IND(ref TrlDesk_Card_Disclosure_Line discline)
{
discline.AppendString_FixedLengthRight(1, "E", 1);
// The ID is zero-padded to six digits, so 42 becomes 000042; the date that follows is eight digits
// with no separators.
discline.AppendString_FixedLengthRight(2, sqlexpenditure.ExpenditureId.Data.ToString("000000"), 6);
discline.AppendString_FixedLengthRight(3, sqlexpenditure.ExpenditureDate.Data.ToString("MMddyyyy"), 8);
discline.AppendString_FixedLengthRight(4, sqlexpenditure.sqlpayeeMemo.LastName.Text, 30);
discline.AppendString_FixedLengthRight(5, "", 10);
discline.AppendString_FixedLengthRight(6, sqlexpenditure.sqlpayeeMemo.FirstName.Text, 20);
discline.AppendString_FixedLengthRight(7, "", 10);
discline.AppendString_FixedLengthRight(8, sqlexpenditure.sqlpayeeMemo.Street.Text, 30);
discline.AppendString_FixedLengthRight(9, sqlexpenditure.sqlpayeeMemo.Street2.Text, 30);
discline.AppendString_FixedLengthRight(10,sqlexpenditure.sqlpayeeMemo.City.Text, 30);
discline.AppendString_FixedLengthRight(11, sqlexpenditure.sqlpayeeMemo.State.Text, 2);
// ZIP is the only text field appended with the zero-fill call, at width 9.
discline.AppendString_ZeroFillRight(12, sqlexpenditure.sqlpayeeMemo.ZipCode.Text, 9);
discline.AppendString_FixedLengthRight(13, "MON", 3);
discline.AppendString_FixedLengthRight(14, sqlexpenditure.sqlinvoice.Description.Text, 40);
discline.AppendString_FixedLengthRight(15, "", 3);         
// The first argument numbers the fields in order: the amount is field 16 here and 13 in
// WriteRow_Other, because this layout's name area spans four fields instead of one.
discline.AppendDollarsCents_Zerofill(16, sqlexpenditure.Amount.Data, "FL");
discline.AppendString_FixedLengthRight(17, "", 3);
}

/// <summary>
/// Used for every entity code other than CAN and IND; the company name fills the whole 70-character
/// name area as one field.
/// </summary>
public void WriteRow_Other(ref TrlDesk_Card_Disclosure_Line discline)
{
discline.AppendString_FixedLengthRight(1, "E", 1);
discline.AppendString_FixedLengthRight(2, sqlexpenditure.ExpenditureId.Data.ToString("000000"), 6);
discline.AppendString_FixedLengthRight(3, sqlexpenditure.ExpenditureDate.Data.ToString("MMddyyyy"), 8);
discline.AppendString_FixedLengthRight(4, sqlexpenditure.sqlpayeeMemo.CompanyName.Text, 70);
discline.AppendString_FixedLengthRight(5, sqlexpenditure.sqlpayeeMemo.Street.Text, 30);
discline.AppendString_FixedLengthRight(6, sqlexpenditure.sqlpayeeMemo.Street2.Text, 30);
discline.AppendString_FixedLengthRight(7,sqlexpenditure.sqlpayeeMemo.City.Text, 30);
discline.AppendString_FixedLengthRight(8, sqlexpenditure.sqlpayeeMemo.State.Text, 2);
discline.AppendString_ZeroFillRight(9, sqlexpenditure.sqlpayeeMemo.ZipCode.Text, 9);
discline.AppendString_FixedLengthRight(10, "MON", 3);
discline.AppendString_FixedLengthRight(11, sqlexpenditure.sqlinvoice.Description.Text, 40);
discline.AppendString_FixedLengthRight(12, "", 3);         
discline.AppendDollarsCents_Zerofill(13, sqlexpenditure.Amount.Data, "FL");
discline.AppendString_FixedLengthRight(14, "", 3);
}
}

}
