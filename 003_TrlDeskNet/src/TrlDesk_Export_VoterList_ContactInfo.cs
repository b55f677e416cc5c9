/*
 * Writes the voter rows currently shown in the grid to a comma-separated file with 20 contact
 * columns. The caller must set context and sqlvoter before calling Launch, because the constructor
 * sets neither. Launch rejects an empty table, asks for a path and ensures the needed columns are
 * loaded. It then opens the file and calls WriteGrid. WriteGrid writes a header of column display
 * names followed by one ExportText line for each view row.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_Export_VoterList_ContactInfo
		{
		public TrlCore_Context context { get; set; }

		public TextWriter	Writer				;

		public TrlCore_SqlTable_Voter	sqlvoter	;

		/// <summary>
		/// Leaves context, sqlvoter and Writer unset. They have to be assigned before Launch is
		/// called.
		/// </summary>
		public TrlDesk_Export_VoterList_ContactInfo()
			{}//TrlDesk_Export_VoterList_ContactInfo

		public void Launch ()
			{
			(int err, string path)tpl;
			string	path;

			// Stops early with a message when the voter table has no rows, so no empty file is
			// created.
			if (sqlvoter.dtable.Rows.Count == 0)
				{
				MessageBox.Show("No "+context.@global.VoterTitlePlural+" selected to export");
				return;
				}

			// The start folder is read through ExtCore_User.GetRegistry, with the current
			// directory passed as the default. The suggested file name is the voter title followed
			// by ".csv".
			var saveFileDialog		=new SaveFileDialog()
				{
				InitialDirectory = ExtCore_User.GetRegistry(context, 43488, Directory.GetCurrentDirectory()),
				FileName		= context.@global.VoterTitle+".csv"
				};

			DialogResult result;
			FileInfo	FileInfo;

			ExtDesk_FileDialogFilter dialog = new ExtDesk_FileDialogFilter();

			dialog.AddFilterItem("CSV (comma delimited) files (*.csv)"	, "*.csv*"	, ".csv"	);
			dialog.SetFilterIndex(				);
			dialog.AddFilterItem("All files (*.*)"		, "*.*"		, null		);


			saveFileDialog	.SetDialogFilter(dialog);

			result	=saveFileDialog.ShowDialog();

			if (result != DialogResult.OK)
				return;

			// A nonzero err from GetValidatedPath means the path is not used, and the export ends.
			tpl			=saveFileDialog.GetValidatedPath();
			path		=tpl.path;

			if (tpl.err != 0)
				return;



			// Makes sure all 20 columns that WriteGrid and WriteRow read are loaded. A cancel here
			// ends the export before the file is opened.
			sqlvoter	.EnsureDataPresentOpen();
			sqlvoter	.EnsureSelected(sqlvoter.ContactId			);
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
			sqlvoter	.EnsureSelected(sqlvoter.PhoneHome);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneHomeExt);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneCell);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneCellExt);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneBus);
			sqlvoter	.EnsureSelected(sqlvoter.PhoneBusExt);
			sqlvoter	.EnsureSelected(sqlvoter.EmailAddress		);
			sqlvoter	.EnsureSelected(sqlvoter.EmailNote		);
			sqlvoter	.EnsureSelected(sqlvoter.EmailListFlag		);
			sqlvoter	.EnsureDataPresentClose();
			if (sqlvoter.EnsureDataPresentCancelled)
				return;



			FileInfo	=new FileInfo(path);

			try	{
				Writer	=FileInfo.CreateText();
				}
			catch (Exception)
				{
				MessageBox.Show("File Error - Retry");
				return;
				}

			WriteGrid();
			Writer.Close();

			MessageBox.Show(sqlvoter.GridControl.dataview.Count.ToString()+" records exported to file \""+path+"\".");

			return;
			}//Launch



		/// <summary>
		/// The header uses each column's DisplayName in the same order as WriteRow, with no
		/// trailing comma.
		/// </summary>
		public void WriteGrid ()
			{
			string	rs="";
			rs	=rs+ sqlvoter.ContactId						.DisplayName+",";
			rs	=rs+ sqlvoter.LastName						.DisplayName+",";
			rs	=rs+ sqlvoter.FirstName						.DisplayName+",";
			rs	=rs+ sqlvoter.MiddleName					.DisplayName+",";
			rs	=rs+ sqlvoter.Suffix						.DisplayName+",";
			rs	=rs+ sqlvoter.sqladdressHome.Street			.DisplayName+",";
			rs	=rs+ sqlvoter.sqladdressHome.Street2		.DisplayName+",";
			rs	=rs+ sqlvoter.sqladdressHome.Street3		.DisplayName+",";
			rs	=rs+ sqlvoter.sqladdressHome.City			.DisplayName+",";
			rs	=rs+ sqlvoter.sqladdressHome.State			.DisplayName+",";
			rs	=rs+ sqlvoter.sqladdressHome.ZipCode		.DisplayName+",";
			rs	=rs+ sqlvoter.PhoneHome						.DisplayName+",";
			rs	=rs+ sqlvoter.PhoneHomeExt					.DisplayName+",";
			rs	=rs+ sqlvoter.PhoneCell						.DisplayName+",";
			rs	=rs+ sqlvoter.PhoneCellExt					.DisplayName+",";
			rs	=rs+ sqlvoter.PhoneBus						.DisplayName+",";
			rs	=rs+ sqlvoter.PhoneBusExt					.DisplayName+",";
			rs	=rs+ sqlvoter.EmailAddress					.DisplayName+",";
			rs	=rs+ sqlvoter.EmailNote						.DisplayName+",";
			rs	=rs+ sqlvoter.EmailListFlag					.DisplayName;
			Writer.WriteLine(rs);

			// Rows are walked through the view, so the file follows the grid's current filtering
			// and order.
			for (int loop2 = 0; loop2 < sqlvoter.ViewRowCount; loop2 ++)
				{
				// Lets the application process pending events between rows while a long export
				// runs.
				ExtCore_Application.DoEvents(context);
				sqlvoter.GetDataThruView(loop2);
				WriteRow();
				}
			}
		


		/// <summary>
		/// Writes the current view row's 20 ExportText values, joined by commas in header order.
		/// </summary>
		void WriteRow ()
			{
			string	rs="";
			rs	=rs+ sqlvoter.ContactId					.ExportText+",";
			rs	=rs+ sqlvoter.LastName					.ExportText+",";
			rs	=rs+ sqlvoter.FirstName					.ExportText+",";
			rs	=rs+ sqlvoter.MiddleName				.ExportText+",";
			rs	=rs+ sqlvoter.Suffix					.ExportText+",";
			rs	=rs+ sqlvoter.sqladdressHome.Street		.ExportText+",";
			rs	=rs+ sqlvoter.sqladdressHome.Street2	.ExportText+",";
			rs	=rs+ sqlvoter.sqladdressHome.Street3	.ExportText+",";
			rs	=rs+ sqlvoter.sqladdressHome.City		.ExportText+",";
			rs	=rs+ sqlvoter.sqladdressHome.State		.ExportText+",";
			rs	=rs+ sqlvoter.sqladdressHome.ZipCode	.ExportText+",";
			rs	=rs+ sqlvoter.PhoneHome					.ExportText+",";
			rs	=rs+ sqlvoter.PhoneHomeExt				.ExportText+",";
			rs	=rs+ sqlvoter.PhoneCell					.ExportText+",";
			rs	=rs+ sqlvoter.PhoneCellExt				.ExportText+",";
			rs	=rs+ sqlvoter.PhoneBus					.ExportText+",";
			rs	=rs+ sqlvoter.PhoneBusExt				.ExportText+",";
			rs	=rs+ sqlvoter.EmailAddress				.ExportText+",";
			rs	=rs+ sqlvoter.EmailNote					.ExportText+",";
			rs	=rs+ sqlvoter.EmailListFlag				.ExportText;
			Writer.WriteLine(rs);
			}
		
		}//TrlDesk_Export_VoterList_ContactInfo

	}
