/*
 * Builds a per-voter contribution summary and can also write the voter grid to a tab-separated
 * text file. The constructor stores the voter table and then runs Setup at once. Setup walks every
 * active voter row, and for each one GetData loads that voter's contributions, sums their amounts
 * and adds one row through GetDataTableForExport. The finished table then goes to Export.Launch3.
 * GetData and GetDataTableForExport share Drow2, RunningTotal and sqlcontribution2, so the
 * row-filling method only works right after GetData has set them for the same voter. Launch,
 * WriteGrid and WriteRow form a separate path that writes the grid rows of sqlvoter to a file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	/// <summary>
	/// The fields are shared state between the methods below. Several of them are read or written
	/// by no method shown here.
	/// </summary>
	public class TrlDesk_Export_VoterList_Choose : ExtDesk_Form
		{
		public decimal Bigtotal;

		public decimal RunningTotal;

		public ExtCore_DataSet Dset;

		public ExtCore_DataSet Dset2;

		public ExtCore_DataTable Dtable;

		public ExtCore_DataTable Dtable2;

		public ExtDesk_Label ListItemizedContribution;

		public ExtDesk_Label ListRunningTotal;

		public int Cnt_contributions;

		public int Cnt_contributions2;

		public int Counter;

		public int Temp_Id;

		public int Temp_Id2;

		public DataRow Drow;

		public DataRow Drow2;

		public ExtDesk_Label ctlAmount;

		public TextWriter Writer;

		public string ctlCommitteeName;

		public string ListBeginningDate;

		public string ListElection;

		public string ListEmployeerName;

		public string ListEndDate;

		public string ListOccupation;

		public string StrPaymentType;

		TrlDesk_Export_Utilities Export;

		public new TrlCore_Context context { get {return (TrlCore_Context)base.context;} }

		ExtDesk_Button BtnExport { get; set; }

		public TrlCore_SqlTable_Committee sqlcommittee;

		public TrlCore_SqlTable_Contribution sqlcontribution2;

		public TrlCore_SqlTable_Deposit sqldeposit;

		public TrlCore_SqlTable_Voter sqlvoter;

		public TrlCore_SqlTable_Voter sqlvoter2;

		/// <summary>
		/// The voter table passed in is stored in sqlvoter, not in the sqlvoter2 field. It must be
		/// assigned before Setup runs, because Setup loops over it. Export and sqlcontribution2 are
		/// also created first, since Setup and GetData use them.
		/// </summary>
		public TrlDesk_Export_VoterList_Choose(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter2) : base(context)
			{
			Dset			=new ExtCore_DataSet(context);
			Dset2			=new ExtCore_DataSet(context);
			Export			=new TrlDesk_Export_Utilities(context);
			this.sqlvoter	=sqlvoter2;
			sqlcontribution2	=new TrlCore_SqlTable_Contribution(context);

			Setup();
			}//TrlDesk_Export_VoterList_Choose

		/// <summary>
		/// Defines the 21 columns of the summary table. GetDataTableForExport assigns to these
		/// columns by name, so a renamed column here must be renamed there too.
		/// </summary>
		public void CreateDataTableForExport ()
			{
			Dtable2.CreateColumn("VoterFirstName",				typeof(string));
			Dtable2.CreateColumn("VoterLastName",				typeof(string));
			Dtable2.CreateColumn("Address",						typeof(string));
			Dtable2.CreateColumn("Address2",					typeof(string));
			Dtable2.CreateColumn("City",						typeof(string));
			Dtable2.CreateColumn("State",						typeof(string));
			Dtable2.CreateColumn("Zip",							typeof(string));
			Dtable2.CreateColumn("County",						typeof(string));
			Dtable2.CreateColumn("CD",							typeof(string));
			Dtable2.CreateColumn("LD",							typeof(string));
			Dtable2.CreateColumn("HomePhone",					typeof(string));
			Dtable2.CreateColumn("AltHomePhone",				typeof(string));
			Dtable2.CreateColumn("WorkPhone",					typeof(string));
			Dtable2.CreateColumn("FaxWorkPhone",				typeof(string));
			Dtable2.CreateColumn("CellPhone",					typeof(string));
			Dtable2.CreateColumn("E-mail",						typeof(string));
			Dtable2.CreateColumn("AltE-mail",					typeof(string));
			Dtable2.CreateColumn("Employer",					typeof(string));
			Dtable2.CreateColumn("Occupation",					typeof(string));
			Dtable2.CreateColumn("NumberofContributions",		typeof(decimal));
			Dtable2.CreateColumn("TotalContributionToCampaign",	typeof(decimal));
			}//CreateDataTableForExport

		/// <summary>
		/// Works on the voter row currently loaded into sqlvoter. The totals are reset to zero here
		/// so that each voter's sum starts fresh.
		/// </summary>
		public void GetData ()
			{
			//Add Data to DataSet...
			Cnt_contributions	=0;
			RunningTotal		=0;
			Counter				=0;
			Bigtotal			=0;

			sqlcontribution2.SqlClear();
			// Filters contributions to the current voter's ContactId. Any filter left from the
			// previous voter was removed by SqlClear just above.
			sqlcontribution2.strWhere = "CL010595="+sqlvoter.ContactId.Data.ToString();

			// Adds a CommitteeId "<=" 1 relation to the contact filter.
			sqlcontribution2.strWhere	=ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontribution2.strWhere, sqlcontribution2.CommitteeId, "<=", 1);

			sqlcontribution2.SqlLoad();
			try
				{
				// With no matching rows the loop is skipped, and the voter still gets a row with
				// count 0 and total 0.
				if (sqlcontribution2.dtable.Rows.Count > 0)
					{
					for (int loop = 0; loop < sqlcontribution2.dtable.Rows.Count; loop++)
						{
						sqlcontribution2.GetData(loop);

						// Sums the Amount of every loaded contribution. For example, amounts 25
						// and 50 give a RunningTotal of 75.
						RunningTotal	=RunningTotal+sqlcontribution2.Amount.Data;
						}//for loop... foreach row in contributions2

					// Compares against the last contribution loaded by the loop, not every
					// contribution.
					if (sqlvoter.ContactId.Data!=sqlcontribution2.ContactId.Data)
						MessageBox.Show("something is wrong with the contribution");
					}//if >0

				// A new row must be created before GetDataTableForExport fills Drow2. An exception
				// anywhere in this try leaves the current voter without a row and shows nothing to
				// the user.
				Drow2	=Dtable2.NewRow();
				Dtable2.Rows.Add(GetDataTableForExport());
				}
			catch (Exception)
				{
				}
			}

		/// <summary>
		/// Copies the fields of the voter currently loaded in sqlvoter into Drow2 and returns that
		/// same row. The caller then adds it to Dtable2.
		/// </summary>
		public DataRow GetDataTableForExport()
			{
			Drow2["VoterFirstName"]						=sqlvoter.FirstName							.Text;
			Drow2["VoterLastName"]						=sqlvoter.LastName							.Text;
			Drow2["Address"]							=sqlvoter.sqladdressHome.Street				.Text;
			Drow2["Address2"]							=sqlvoter.sqladdressHome.Street2.Text;
			Drow2["City"]								=sqlvoter.sqladdressHome.City				.Text;
			Drow2["State"]								=sqlvoter.sqladdressHome.State				.Text;
			Drow2["Zip"]								=sqlvoter.sqladdressHome.ZipCode			.Text;
			Drow2["County"]								=sqlvoter.sqladdressHome.County				.Text;
			Drow2["CD"]									=sqlvoter.sqladdressHome.CD					.Text;
			Drow2["LD"]									=sqlvoter.sqladdressHome.LD					.Text;
			Drow2["HomePhone"]							=sqlvoter.PhoneHome							.Text;
			Drow2["AltHomePhone"]						=sqlvoter.PhoneAlt							.Text;
			Drow2["WorkPhone"]							=sqlvoter.PhoneBus							.Text;
			Drow2["FaxWorkPhone"]						=sqlvoter.PhoneBusFax						.Text;
			Drow2["CellPhone"]							=sqlvoter.PhoneCell							.Text;
			Drow2["E-mail"]								=sqlvoter.EmailAddress						.Text;
			Drow2["AltE-mail"]							=sqlvoter.AltEmailAddress					.Text;
			Drow2["Employer"]							=sqlvoter.Employer							.Text;
			Drow2["Occupation"]							=sqlvoter.Occupation						.Text;
			// The count is the number of contribution rows loaded by GetData for this voter. The
			// total is the RunningTotal that GetData summed from those same rows.
			Drow2["NumberofContributions"]				=sqlcontribution2.dtable					.Rows.Count;
			Drow2["TotalContributionToCampaign"]		=RunningTotal;

			//pass back result
			return Drow2;
		}

		/// <summary>
		/// Asks for a target file and makes sure the needed voter columns are loaded. It then
		/// writes the grid through WriteGrid and reports how many records it wrote.
		/// </summary>
		public void Launch ()
			{
			(int err, string path)tpl;
			string	path;

			var saveFileDialog		=new SaveFileDialog()
				{
				RestoreDirectory = true,
				InitialDirectory = @"C:\Work"
				};

			DialogResult result;
			FileInfo	FileInfo;

			ExtDesk_FileDialogFilter dialog = new ExtDesk_FileDialogFilter();

			dialog.AddFilterItem("text files (*.txt)"		, "*.txt*"	, ".txt"	);
			dialog.SetFilterIndex(				);
			dialog.AddFilterItem("All files (*.*)"		, "*.*"		, null		);


			saveFileDialog	.SetDialogFilter(dialog);

			result	=saveFileDialog.ShowDialog();

			// A cancelled dialog or a nonzero error from GetValidatedPath ends the export before
			// any file is touched.
			if (result != DialogResult.OK)
				return;

			tpl			=saveFileDialog.GetValidatedPath();
			path		=tpl.path;

			if (tpl.err != 0)
				return;



			// The Open/EnsureSelected/Close sequence marks the columns that WriteRow reads. If the
			// user cancels it, no file is created.
			sqlvoter	.EnsureDataPresentOpen();
			sqlvoter	.EnsureSelected(sqlvoter.Title				);
			sqlvoter	.EnsureSelected(sqlvoter.FirstName			);
			sqlvoter	.EnsureSelected(sqlvoter.MiddleName			);
			sqlvoter	.EnsureSelected(sqlvoter.LastName			);
			sqlvoter	.EnsureSelected(sqlvoter.Suffix				);
			sqlvoter	.EnsureSelected(sqlvoter.sqladdressHome.Street);
			sqlvoter	.EnsureSelected(sqlvoter.sqladdressHome.Street2);
			sqlvoter	.EnsureSelected(sqlvoter.sqladdressHome.Street3);
			sqlvoter	.EnsureSelected(sqlvoter.sqladdressHome.City);
			sqlvoter	.EnsureSelected(sqlvoter.sqladdressHome.State);
			sqlvoter	.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
			sqlvoter	.EnsureSelected(sqlvoter.EmailAddress		);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneHome);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneAlt);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneCell);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneBus);
			sqlvoter	.EnsureDataPresentClose();
			if (sqlvoter.EnsureDataPresentCancelled)
				return;



			FileInfo	=new FileInfo(path);

			try	{
				// CreateText overwrites an existing file. If creating it fails, the user sees a
				// message and nothing is written.
				Writer	=FileInfo.CreateText();
				}
			catch (Exception)
				{
				MessageBox.Show("File Error - Retry");
				return;
				}

			WriteGrid();
			Writer.Close();

			// The reported count is taken from the grid's data view.
			MessageBox.Show(sqlvoter.GridControl.dataview.Count.ToString()+" records exported to file \""+path+"\".");

			return;
			}//Launch

		/// <summary>
		/// Runs from the constructor. The summary table has to be created and given its columns
		/// before the loop adds rows to it.
		/// </summary>
		public void Setup ()
			{
			sqldeposit		=new TrlCore_SqlTable_Deposit(context);
			sqldeposit.SqlLoad();

			Dtable2			= new ExtCore_DataTable(context,"ExportDetail");
			Dset2.Tables.Add(Dtable2);
			CreateDataTableForExport();

			MessageBox.Show("This could take a while");
			// The progress bar gets one step per active voter row, matching the loop bound below.
			ProgressOpen(sqlvoter.dtable.ActiveRowCount);

			for (int loop = 0; loop < sqlvoter.dtable.ActiveRowCount; loop ++)
				{
				sqlvoter.GetData(loop);
				ProgressStep();
				// sqlvoter.GetData(loop) must load the voter first, because GetData reads the
				// current voter's ContactId and fields.
				GetData();
			}
			ProgressClose();

			// Hands the fully built table to the export helper after every voter has been
			// processed.
			Export.Launch3(Dtable2);
			}

		/// <summary>
		/// Writes one header line, then one line for each row in the grid's data view, in view
		/// order.
		/// </summary>
		public void WriteGrid ()
			{
			DataRow		drow;
			string		s="";

			// Each header name is followed by a tab, so the line ends with a trailing tab.
			// WriteRow follows the same pattern so that columns line up.
			s	=s+"Title\t";
			s	=s+"FirstName\t";
			s	=s+"MiddleName\t";
			s	=s+"LastName\t";
			s	=s+"Suffix\t";
			s	=s+"Street\t";
			s	=s+"Street2\t";
			s	=s+"Street3\t";
			s	=s+"City\t";
			s	=s+"State\t";
			s	=s+"ZipCode\t";
			s	=s+"E-Mail\t";
			s	=s+"HomePhone\t";
			s	=s+"AltPhone\t";
			s	=s+"CellPhone\t";
			s	=s+"WorkPhone\t";

			Writer.WriteLine(s);

			// Filter is called with an empty string when the grid has no data view yet, before the
			// loop reads that view.
			if (sqlvoter.GridControl.dataview == null)
				sqlvoter.GridControl.Filter("");

			foreach(DataRowView drowView in sqlvoter.GridControl.dataview)
				{
				drow	=drowView.Row;
				// Loads the fields of the view's row into sqlvoter so that WriteRow can read them
				// as current values.
				sqlvoter.GetData(drow);
				WriteRow();
				}
			}//WriteGrid


		/// <summary>
		/// Writes the 16 fields of the current voter in the header's order, each followed by a tab.
		/// A change to this order must be matched in WriteGrid's header.
		/// </summary>
		void WriteRow ()
			{
			string s ="";

			s	=s+ sqlvoter.Title					.Text	+"\t";
			s	=s+ sqlvoter.FirstName				.Text	+"\t";
			s	=s+ sqlvoter.MiddleName				.Text	+"\t";
			s	=s+ sqlvoter.LastName				.Text	+"\t";
			s	=s+ sqlvoter.Suffix					.Text	+"\t";
			s	=s+ sqlvoter.sqladdressHome.Street	.Text	+"\t";
			s	=s+ sqlvoter.sqladdressHome.Street2	.Text	+"\t";
			s	=s+ sqlvoter.sqladdressHome.Street3	.Text	+"\t";
			s	=s+ sqlvoter.sqladdressHome.City	.Text	+"\t";
			s	=s+ sqlvoter.sqladdressHome.State	.Text	+"\t";
			s	=s+ sqlvoter.sqladdressHome.ZipCode	.Text	+"\t";
			s	=s+ sqlvoter.EmailAddress			.Text	+"\t";
			s	=s+ sqlvoter.PhoneHome				.Text	+"\t";
			s	=s+ sqlvoter.PhoneAlt				.Text	+"\t";
			s	=s+ sqlvoter.PhoneCell				.Text	+"\t";
			s	=s+ sqlvoter.PhoneBus				.Text	+"\t";
			Writer.WriteLine(s);
			}
}


	}
