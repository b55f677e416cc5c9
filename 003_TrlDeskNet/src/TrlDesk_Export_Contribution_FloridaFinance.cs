using System;
using System.IO;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
namespace TrlDeskNet;

public class TrlDesk_Export_Contribution_FloridaFinance
{
	public	TrlCore_Context					context{get;set;}
	public	TextWriter						writer;
	/// <summary>
	/// Must be assigned by the caller before Launch. The constructor builds only sqlvoter, and
	/// WriteGrid reads this table's current view.
	/// </summary>
	public	TrlCore_SqlTable_Contribution	sqlcontribution;
	public	TrlCore_SqlTable_Voter			sqlvoter;
	//-----------------------------------------------------------------------------------------------------
	public	TrlDesk_Export_Contribution_FloridaFinance(TrlCore_Context context)
	{
		this.context	= context;
		// The voter table is set up once and reused for every row. The outer join to the home
		// address means a contact with no address still reads, with empty address fields.
		sqlvoter		= new TrlCore_SqlTable_Voter(context);
		sqlvoter.JoinOuter_HomeAddress();
		sqlvoter.SelectColumn(sqlvoter.LastName);
		sqlvoter.SelectColumn(sqlvoter.FirstName);
		sqlvoter.SelectColumn(sqlvoter.MiddleName);
		sqlvoter.SelectColumn(sqlvoter.Suffix);
		sqlvoter.SelectColumn(sqlvoter.PhoneHome);
		sqlvoter.SelectColumn(sqlvoter.Employer);
		sqlvoter.SelectColumn(sqlvoter.Occupation);
		sqlvoter.SelectColumn(sqlvoter.ContributorTypeId);
		sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
		sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
		sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
		sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
		sqlvoter.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
		sqlvoter.CreateDataTable();
	}
	//-------------------------------------------------------------------------
	public void Launch()
	{
		string				outputFileName;
		bool				boolCancelled;
		int					intRowsCreated;
		SaveFileDialog		dlg			= new SaveFileDialog();
		dlg.RestoreDirectory			= true ;
		dlg.InitialDirectory			= "C:\\Work";
		DialogResult		result;
		FileInfo			fle;
		ExtDesk_FileDialogFilter		filter;
		filter	= new ExtDesk_FileDialogFilter();
		filter.AddFilterItem("csv files (*.csv)", "*.csv*", ".csv");
		filter.SetFilterIndex();
		filter.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
		filter.AddFilterItem("All files (*.*)", "*.*", null);
		dlg.SetDialogFilter(filter);

		result		= dlg.ShowDialog();
		if (result != DialogResult.OK)
			return;
		(int valret, string filepath2)  = dlg.GetValidatedPath();
		int valret1	= valret;
		outputFileName	= filepath2;
		if (valret1 != 0)
			return;
		fle				= new FileInfo(outputFileName);
		try
		{
			// CreateText overwrites any existing file at this path. Any failure to create it is
			// reported, and nothing is exported.
			writer		= fle.CreateText();
		}
		catch (Exception )
		{
			MessageBox.Show("Unable to create file \""+outputFileName+"\".");
			return;
		}
		// The file already exists at this point, so a cancel still leaves a partial file on disk.
		// The message below says so.
		boolCancelled	= WriteGrid(out intRowsCreated);
		writer.Close();
		if (boolCancelled)
			MessageBox.Show("Export file \""+outputFileName+"\" created, but it is incomplete because operation was cancelled.");
		else
			MessageBox.Show("Export file \""+outputFileName+"\" created, "+intRowsCreated+" records written.");
	}
	//-----------------------------------------------------------------------------------------------------
	public bool WriteGrid(out int intRowsCreated)
	{
		ExtDesk_Compact_Progress		frm;
		bool			boolCancelled	=false;
		intRowsCreated							=0;
		// These columns are required by WriteRow whether or not the grid shows them. They are
		// ensured between Open and Close so the data is loaded once with all of them.
		sqlcontribution.EnsureDataPresentOpen();
		sqlcontribution.EnsureSelected(sqlcontribution.ContactId);
		sqlcontribution.EnsureSelected(sqlcontribution.ContributionDate);
		sqlcontribution.EnsureSelected(sqlcontribution.ContributionId);
		sqlcontribution.EnsureSelected(sqlcontribution.Deposited);
		sqlcontribution.EnsureSelected(sqlcontribution.DepositDate);
		sqlcontribution.EnsureSelected(sqlcontribution.Amount);
		sqlcontribution.EnsureSelected(sqlcontribution.NonMonetaryDescription);
		sqlcontribution.EnsureSelected(sqlcontribution.PaymentMethodId);
		sqlcontribution.EnsureDataPresentClose();
		// A cancel during the data load returns before the loop, so Launch reports an incomplete
		// file.
		if (sqlcontribution.EnsureDataPresentCancelled)
			return true;
		frm								= new ExtDesk_Compact_Progress(context,null,sqlcontribution.ViewRowCount);
		frm.Launch();
		frm.SetText("Exporting contribution records...");
		try
		{
			int			i;
			string		msgstr;
			for (i=0;i< sqlcontribution.ViewRowCount;i++)
			{
				// Cancel is checked before each row. Rows already written stay in the file.
				if (frm.Cancel)
				{
					boolCancelled	=true;
					break;
				}
				sqlcontribution.GetDataThruView(i);
				// The contributor is re-read for every row using the row's ContactId. All sqlvoter
				// fields used by WriteRow therefore describe the current contribution.
				sqlvoter.SqlRead(null,sqlcontribution.ContactId.Data);
				WriteRow();
				intRowsCreated	=intRowsCreated +1;
				msgstr			="Exporting contribution records, "+intRowsCreated+" of "+sqlcontribution.ViewRowCount+" written.";
				frm.Step(msgstr);
				// Pumps messages so the progress form can repaint and register a Cancel click
				// during the loop.
				System.Windows.Forms.Application.DoEvents();
			}
		}
		finally
		{
			// Closes the progress form even if a row throws.
			frm.Close();
		}
		return boolCancelled;
	}
	//-----------------------------------------------------------------------------------------------------
	private		void		WriteRow()
//	1	C	none; but 'C' indicates that this is a contribution record
//	2	Contribution ID	6 digits; zero-filled	No Repeats 
//	Sequential numbering is preferred, but not verified by DivElec.
//	3	Contribution Date	8 digits; formatted as 
//	MMDDYYYYF
//	4	Last, First, Middle, Suffix	Up to 120 characters	Comma delimited. These are four separate values when contributor is an individual. These are the name of the organization or committee when the value on field 10 is: 
//	B, C, P, S.
	//	5	Address Line 1	Up to 30 characters	“Number & Street & Apartment number”
//	6	Address Line 2	Up to 30 characters	May be blank
//	7	City	Up to 30 characters	
//	8	State Postal Abbreviation	Exactly 2 characters	Valid list TBD
//	9	ZIP Code (5 or 9-digit format)	5 or 9 digits; zero-filled	
//	10	Contributor Type	Exactly 1 character	I (Individual), C (Cash - used when the amount is $50 or less), B (Business, including financial institution), P (Political Committee, Continuing Political Committee, or Political Party as defined by Chapter 106, F.S.), S (Cash - used when the amount is > $50), or O (Other).
//	11	Occupation	Up to 20 characters	May be blank but must be blank when field 10 is not 
//	I.
//	12	Payment Method	Exactly 3 characters	DUE = Dues, INK = In-Kind, CHE = Check, CAS = Check, or OTH = Other
//	13	In-kind Description	Up to 22	May be blank
//	When field 12 is not “INK”, this field is ignored.
//	14	Name of Print File	Exactly 3 characters	Only alphabetic characters are valid.
//	15	Contribution Amount	$9999999.99 includes zero 
//	filling	Expressed as ddddddd.cc. The decimal point is not included in the amount.

	{
		TrlDesk_Card_Disclosure_Line		discline	=new TrlDesk_Card_Disclosure_Line(context);
		// With an empty delimiter the fields abut, so each field's width sets the column positions
		// in the fixed-width line.
		discline.strColumnDelimitor	="";        
		// Individual contacts use the layout with the name split into
		// parts. Every other type puts FirstName into a single 70-character name field.
		switch (sqlvoter.ContributorTypeId.Data)
		{
		case TrlCore_Enum_ContributorType.Individual:
			WriteRow_Ind(ref discline);
			break;
		default:
			WriteRow_Other(ref discline);
			break;
		}
		writer.WriteLine(discline);
	}

	public void WriteRow_Ind(ref TrlDesk_Card_Disclosure_Line	discline)
	{
		discline.AppendString_FixedLengthRight(1,"C",1);
		// The format pads the id to at least six digits, so 42 becomes "000042".
		discline.AppendString_FixedLengthRight(2,
			sqlcontribution.ContributionId.Data.ToString("000000"),6);
		discline.AppendString_FixedLengthRight(3,
			sqlcontribution.ContributionDate.Data.ToString("MMddyyyy"),8);
		discline.AppendString_FixedLengthRight(4,
			sqlvoter.LastName.Text,30);
		discline.AppendString_FixedLengthRight(5,
			sqlvoter.Suffix.Text,10);
		discline.AppendString_FixedLengthRight(6,
			sqlvoter.FirstName.Text,20);
		discline.AppendString_FixedLengthRight(7,
			sqlvoter.MiddleName.Text,10);
		discline.AppendString_FixedLengthRight(8,
			sqlvoter.sqladdressHome.Street.Text,30);
		discline.AppendString_FixedLengthRight(9,
			sqlvoter.sqladdressHome.Street2.Text,30);
		discline.AppendString_FixedLengthRight(10,
			sqlvoter.sqladdressHome.City.Text,30);
		discline.AppendString_FixedLengthRight(11,
			sqlvoter.sqladdressHome.State.Text,2);
		discline.AppendString_ZeroFillRight(12,
			sqlvoter.sqladdressHome.ZipCode.Text,9);
		// This switch is reached only for the individual type that WriteRow routes here, so
		// only "I" can be produced. The other cases are never hit from WriteRow.
		switch (sqlvoter.ContributorTypeId.Data)
		{
		case TrlCore_Enum_ContributorType.Individual:
			discline.AppendString_FixedLengthRight(13,"I",1);
			break;
		case TrlCore_Enum_ContributorType.Corporation:
			discline.AppendString_FixedLengthRight(13,"C",1);
			break;
		case TrlCore_Enum_ContributorType.PAC://"P", //Political Committee, Continuing Political Committee, or Political Party as defined by Chapter 106, F.S.)
			discline.AppendString_FixedLengthRight(13,"P",1);
			break;
		case TrlCore_Enum_ContributorType.Party:
		case TrlCore_Enum_ContributorType.Candidate:
			discline.AppendString_FixedLengthRight(13,"B",1);
			break;
		default:
			discline.AppendString_FixedLengthRight(13,"O",1);
			break;
		}

		discline.AppendString_FixedLengthRight(14,
			sqlvoter.Occupation.Text,20);
		// The mapping is 1 to CAS and 2, 3, 11, 13 or 14 to CHE. In-kind gives INK, and any other
		// id falls through to DUE.
		switch(sqlcontribution.PaymentMethodId.Data)
		{
		case (int)TrlCore_Enum_PaymentMethod.NonMonetary:
			discline.AppendString_FixedLengthRight(15,"INK",3);
			break;
		case 1:
			discline.AppendString_FixedLengthRight(15,"CAS",3);
			break;
		case 2:
		case 3:
		case 11:
		case 13:
		case 14:
			discline.AppendString_FixedLengthRight(15,"CHE",3);
			break;
		default:
			discline.AppendString_FixedLengthRight(15,"DUE",3);
			break;
		}
		// The description is written only for in-kind contributions. Otherwise 22 blanks keep the
		// following fields in position.
		if (sqlcontribution.PaymentMethodId.Data==(int)TrlCore_Enum_PaymentMethod.NonMonetary)
			discline.AppendString_FixedLengthRight(16,
				sqlcontribution.NonMonetaryDescription.Text,22);
		else
			discline.AppendString_FixedLengthRight(16,
				"",22);
		// The three-character print-file field is written blank but still occupies its width.
		discline.AppendString_FixedLengthRight(17,
			"",3);
		// The amount is written zero-filled in the "FL" format. The field numbers here continue
		// from the longer name layout, so they differ from WriteRow_Other.
		discline.AppendDollarsCents_Zerofill(18,
			sqlcontribution.Amount.Data,"FL");
	}

	public void WriteRow_Other(ref TrlDesk_Card_Disclosure_Line	discline)
	{
		discline.AppendString_FixedLengthRight(1,"C",1);
		discline.AppendString_FixedLengthRight(2,
			sqlcontribution.ContributionId.Data.ToString("000000"),6);
		discline.AppendString_FixedLengthRight(3,
			sqlcontribution.ContributionDate.Data.ToString("MMddyyyy"),8);
		// Non-individual contributors keep their whole name in FirstName. That name fills one
		// 70-character field, not the four separate name parts.
		discline.AppendString_FixedLengthRight(4,
			sqlvoter.FirstName.Text,70);
		discline.AppendString_FixedLengthRight(5,
			sqlvoter.sqladdressHome.Street.Text,30);
		discline.AppendString_FixedLengthRight(6,
			sqlvoter.sqladdressHome.Street2.Text,30);
		discline.AppendString_FixedLengthRight(7,
			sqlvoter.sqladdressHome.City.Text,30);
		discline.AppendString_FixedLengthRight(8,
			sqlvoter.sqladdressHome.State.Text,2);
		discline.AppendString_ZeroFillRight(9,
			sqlvoter.sqladdressHome.ZipCode.Text,9);
		switch (sqlvoter.ContributorTypeId.Data)
		{
			case TrlCore_Enum_ContributorType.Individual:
				discline.AppendString_FixedLengthRight(10,"I",1);
				break;
			case TrlCore_Enum_ContributorType.Corporation:
				discline.AppendString_FixedLengthRight(10,"C",1);
				break;
			case TrlCore_Enum_ContributorType.PAC://"P", //Political Committee, Continuing Political Committee, or Political Party as defined by Chapter 106, F.S.)
				discline.AppendString_FixedLengthRight(10,"P",1);
				break;
			case TrlCore_Enum_ContributorType.Party:
			case TrlCore_Enum_ContributorType.Candidate:
				discline.AppendString_FixedLengthRight(10,"B",1);
				break;
			default:
				discline.AppendString_FixedLengthRight(10,"O",1);
				break;
		}

		// Occupation is written for every contributor type in this layout.
		discline.AppendString_FixedLengthRight(11,
			sqlvoter.Occupation.Text,20);
		switch(sqlcontribution.PaymentMethodId.Data)
		{
			case (int)TrlCore_Enum_PaymentMethod.NonMonetary:
				discline.AppendString_FixedLengthRight(12,"INK",3);
				break;
			case 1:
				discline.AppendString_FixedLengthRight(12,"CAS",3);
				break;
			case 2:
			case 3:
			case 11:
			case 13:
			case 14:
				discline.AppendString_FixedLengthRight(12,"CHE",3);
				break;
			default:
				discline.AppendString_FixedLengthRight(12,"DUE",3);
				break;
		}
		// This follows the same rule as the individual layout: the description is written only for
		// in-kind contributions, and otherwise blanks keep the line width.
		if (sqlcontribution.PaymentMethodId.Data==(int)TrlCore_Enum_PaymentMethod.NonMonetary)
			discline.AppendString_FixedLengthRight(13,
				sqlcontribution.NonMonetaryDescription.Text,22);
		else
			discline.AppendString_FixedLengthRight(13,
				"",22);
		discline.AppendString_FixedLengthRight(14,
			"",3);
		discline.AppendDollarsCents_Zerofill(15,
			sqlcontribution.Amount.Data,"FL");
	}
}
