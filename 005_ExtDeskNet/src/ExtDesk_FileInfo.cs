/*
 * Extension methods on FileInfo that open files for reading. They turn open failures into an error
 * message box plus a DialogResult.Abort result, so callers test the returned DialogResult instead
 * of catching exceptions. Excel import runs GetTextReaderFromExcel, then GetDataTableFromExcel,
 * then Open, and Syncfusion XlsIO then reads the first worksheet into a DataTable whose first row
 * supplies column names. Text access goes through OpenText, which GetLineCount consumes and
 * disposes. OpenTextForImport picks ISO-8859-1 through ExtDesk_StreamReader when the context's
 * Developer flag is set. Returned streams and readers belong to the caller.
 */
using System;
using System.Data;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;

using ExtCore;

using Syncfusion.XlsIO;

namespace ExtDeskNet
{
	/// <summary>
	/// ==============
	/// via the static class extension mechanism, adds static members to regular .NET System.IO class.
	/// ==============
	/// </summary>
	public static class ExtDesk_FileInfo
	{
		/// <summary>
		/// GetDataTableFromExcel
		/// </summary>
		public static (DialogResult, DataTable) GetDataTableFromExcel
		(
			this FileInfo fileinfo,
			Control controlOwner
		)
		{
			(DialogResult result, FileStream stream)
			=
			fileinfo.Open(controlOwner);

			// On Abort, Open has already shown the failure to the user, so the result passes
			// through with no table.
			if (result != DialogResult.OK)
			{
				return (result, null);
			}

			DataTable dotnetdatatable = null;
			Stream excelStream = stream;

			// The finally closes the file stream even if XlsIO throws. Such exceptions are not
			// caught here and reach the caller.
			try
			{
				using (ExcelEngine excelEngine = new ExcelEngine())
				{
					IApplication application = excelEngine.Excel;

					application.DefaultVersion = ExcelVersion.Excel2013;

					IWorkbook workbook = application.Workbooks.Open(excelStream);
					// Only the first worksheet is read; any other sheets are ignored.
					IWorksheet worksheet = workbook.Worksheets[0];

					// UsedRange limits the export to populated cells. ColumnNames turns the first
					// row into DataTable column names instead of a data row.
					dotnetdatatable = worksheet.ExportDataTable
					(
						worksheet.UsedRange,
						ExcelExportDataTableOptions.ColumnNames
					);
				}
			}
			finally
			{
				excelStream.Close();
			}

			return (DialogResult.OK, dotnetdatatable);
		}

		/// <summary>
		/// Not an extension method: it builds a FileInfo from a path, confirms the file exists, and
		/// reports failures by message box.
		/// </summary>
		public static (DialogResult, FileInfo) GetInstance
		(
			Control controlOwner,
			string strPath
		)
		{
			FileInfo myfileinfo = null;

			try
			{
				// Constructing a FileInfo does not require the file to exist, so existence is
				// tested separately below.
				myfileinfo = new FileInfo(strPath);
			}
			catch (SecurityException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Security exception to file ""{strPath}"""
				);

				return (DialogResult.Abort, null);
			}
			catch (UnauthorizedAccessException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unauthorized access exception to file ""{strPath}"""
				);

				return (DialogResult.Abort, null);
			}
			catch (Exception e)
			{
				// This catch-all handles other constructor failures, such as the ArgumentException
				// an empty path raises, and shows the exception text to the user.
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unexpected error accessing file ""{strPath}"" -- error = {e.Message}"
				);

				return (DialogResult.Abort, null);
			}

			if (!myfileinfo.Exists)
			{
				ExtDesk_MessageBox.DisplayError
				(
					$@"File {strPath} not found"
				);

				return (DialogResult.Abort, null);
			}

			return (DialogResult.OK, myfileinfo);
		}

		/// <summary>
		/// GetLineCount
		/// </summary>
		public static (DialogResult, int) GetLineCount
		(
			this FileInfo fileinfo,
			Control controlOwner
		)
		{
			int cnt = 0;
			(DialogResult result, StreamReader reader)
			=
			fileinfo.OpenText(controlOwner: controlOwner);
			
			// A failed open also returns a count of 0, so a 0 does not mean an empty file unless
			// the result is OK.
			if (result != DialogResult.OK)
			{
				return (result, 0);
			}

			// The using block disposes the reader that OpenText returned, which closes the file
			// once counting ends.
			using (reader)
			{
				while (true)
				{
					// ReadLine returns null only at the end of the stream, so a last line without
					// a newline still counts. Both "a\nb" and "a\nb\n" give 2, and an empty file
					// gives 0.
					if (reader.ReadLine() == null)
					{
						break;
					}
					cnt++;
				}
			}

			return (DialogResult.OK, cnt);
		}

		public static (DialogResult, ExtCore_DataTableTextReader, int rows) GetTextReaderFromExcel
		(
			this FileInfo fileinfo,
			ExtCore_Context context,
			Control controlOwner
		)
		{
			(DialogResult result, DataTable datatable)
			=
			fileinfo.GetDataTableFromExcel(controlOwner: controlOwner);

			if (result != DialogResult.OK)
			{
				return (result, null, 0);
			}

			// The reader is set to emit the header row, so the row count adds one to the
			// DataTable's data rows: 10 data rows report 11.
			return
			(
				DialogResult.OK,
				new ExtCore_DataTableTextReader
					(
						context,
						datatable
					)
				{
					IncludeHeaderInResultSet = true
				},
				datatable.Rows.Count + 1
			);
		}

		public static (DialogResult, FileStream) Open
		(
			this FileInfo fileinfo,
			Control controlOwner
		)
		{
			try
			{
				// FileMode.Open fails when the file is absent instead of creating it, and
				// FileAccess.Read opens the file read-only. The caller must close the returned
				// FileStream.
				return
				(
					DialogResult.OK,
					fileinfo.Open
					(
						FileMode.Open,
						FileAccess.Read
					)
				);
			}
			catch (DirectoryNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					$@"File ""{fileinfo.FullName}"" not found -- likely issue with directory name"
				);

				return (DialogResult.Abort, null);
			}
			catch (FileNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					$@"File ""{fileinfo.FullName}"" not found"
				);

				return (DialogResult.Abort, null);
			}
			catch (SecurityException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Security exception during open of file ""{fileinfo.FullName}"""
				);

				return (DialogResult.Abort, null);
			}
			catch (UnauthorizedAccessException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unauthorized access exception during open of file ""{fileinfo.FullName}"""
				);

				return (DialogResult.Abort, null);
			}
			catch (Exception e)
			{
				// The general handler must stay last, because C# rejects a specific catch placed
				// after a catch of Exception.
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unexpected error opening text file ""{fileinfo.FullName}"" -- error = {e.Message}"
				);

				return (DialogResult.Abort, null);
			}
		}

		/// <summary>
		/// OpenText
		/// </summary>
		public static (DialogResult, StreamReader) OpenText
		(
			this FileInfo fileinfo,
			Control controlOwner
		)
		{
			try
			{
				// FileInfo.OpenText decodes as UTF-8, and the caller owns and must dispose the
				// reader.
				return (DialogResult.OK, fileinfo.OpenText());
			}
			catch (DirectoryNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					$@"File ""{fileinfo.FullName}"" not found -- likely issue with directory name"
				);

				return (DialogResult.Abort, null);
			}
			catch (FileNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					$@"File ""{fileinfo.FullName}"" not found"
				);

				return (DialogResult.Abort, null);
			}
			catch (SecurityException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Security exception during open of file ""{fileinfo.FullName}"""
				);

				return (DialogResult.Abort, null);
			}
			catch (UnauthorizedAccessException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unauthorized access exception during open of file ""{fileinfo.FullName}"""
				);

				return (DialogResult.Abort, null);
			}
			catch (Exception e)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unexpected error opening text file ""{fileinfo.FullName}"" -- error = {e.Message}"
				);

				return (DialogResult.Abort, null);
			}
		}

		/// <summary>
		/// OpenTextForImport
		/// </summary>
		public static (DialogResult, StreamReader) OpenTextForImport
		(
			this FileInfo fileinfo,
			ExtCore_Context context,
			Control controlOwner
		)
		{
			// With the Developer flag set, the file is decoded as ISO-8859-1; otherwise it is
			// decoded as UTF-8 through OpenText. Either path returns Abort and a null reader on
			// failure.
			if (context.global.Developer)
			{
				return ExtDesk_StreamReader.GetInstance
				(
					controlOwner: controlOwner,
					strPath: fileinfo.FullName,
					encoding: Encoding.GetEncoding(name: "iso-8859-1")
				);
			}
			else
			{
				return fileinfo.OpenText(controlOwner: controlOwner);
			}
		}
	}
}
