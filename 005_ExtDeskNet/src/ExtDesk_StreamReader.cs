/*
 * Static helpers that create StreamReader instances from a path. Like the FileInfo helpers, they
 * report open failures with an error message box and a result of Abort with a null reader, instead
 * of throwing. The two GetInstance overloads differ only in whether an encoding is given. The
 * GetInstanceForImport overloads choose ISO-8859-1 when the context's Developer flag is set and
 * otherwise fall back to a default-encoding open. GetLineCount reads a reader to its end and
 * disposes it.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
	/// <summary>
	/// ==============
	/// via the static class extension mechanism, adds static members to regular .NET System.IO class.
	/// ==============
	/// </summary>
	public static class ExtDesk_StreamReader
	{
		public static (DialogResult, StreamReader) GetInstance
		(
			Control controlOwner,
			string strPath
		)
		{
			try
			{
				// Without an explicit encoding, StreamReader defaults to UTF-8 and detects a byte
				// order mark.
				return (DialogResult.OK, new StreamReader(strPath));
			}
			catch (FileNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"File ""{strPath}"" not found"
				);
				return (DialogResult.Abort, null);
			}
			catch (DirectoryNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Directory for file ""{strPath}"" is invalid"
				);
				return (DialogResult.Abort, null);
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
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unexpected error accessing file ""{strPath}"" -- error = {e.Message}"
				);
				return (DialogResult.Abort, null);
			}
		}

		public static (DialogResult, StreamReader) GetInstance
		(
			Control controlOwner,
			string strPath,
			Encoding encoding
		)
		{
			try
			{
				// The given encoding applies unless a byte order mark at the start of the file
				// indicates another one.
				return (DialogResult.OK, new StreamReader(strPath, encoding));
			}
			catch (FileNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"File ""{strPath}"" not found"
				);
				return (DialogResult.Abort, null);
			}
			catch (DirectoryNotFoundException)
			{
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Directory for file ""{strPath}"" is invalid"
				);
				return (DialogResult.Abort, null);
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
				ExtDesk_MessageBox.DisplayError
				(
					controlOwner,
					$@"Unexpected error accessing file ""{strPath}"" -- error = {e.Message}"
				);
				return (DialogResult.Abort, null);
			}
		}

		public static (DialogResult, StreamReader) GetInstanceForImport
		(
			ExtCore_Context context,
			Control controlOwner,
			FileInfo finfo
		)
		{
			// In the FileInfo overload, the non-developer path goes through
			// ExtDesk_FileInfo.OpenText, which also reads UTF-8 but words its error messages
			// differently.
			if (context.global.Developer)
			{
				return GetInstance
				(
					controlOwner: controlOwner,
					strPath: finfo.FullName,
					encoding: Encoding.GetEncoding(name: "iso-8859-1")
				);
			}
			else
			{
				return ExtDesk_FileInfo.OpenText
				(
					fileinfo: finfo,
					controlOwner: controlOwner
				);
			}
		}

		public static (DialogResult, StreamReader) GetInstanceForImport
		(
			ExtCore_Context context,
			Control controlOwner,
			string strPath
		)
		{
			// Makes the same encoding choice as the FileInfo overload, but the fallback calls
			// GetInstance on the raw path.
			if (context.global.Developer)
			{
				return GetInstance
				(
					controlOwner: controlOwner,
					strPath: strPath,
					encoding: Encoding.GetEncoding(name: "iso-8859-1")
				);
			}
			else
			{
				return GetInstance
				(
					controlOwner: controlOwner,
					strPath: strPath
				);
			}
		}

		/// <summary>
		/// GetLineCount
		/// </summary>
		public static (DialogResult, int) GetLineCount
		(
			this StreamReader reader,
			Control controlOwner
		)
		{
			// Counting starts at the reader's current position. The reader is disposed at the end,
			// so it cannot be used afterwards. The result is always OK, and controlOwner is not
			// used.
			int cnt = 0;

			using (reader)
			{
				while (true)
				{
					// A final line without a newline is still counted, because only end of stream
					// makes ReadLine return null.
					if
					(
						reader
						.ReadLine() == null
					)
					{
						break;
					}
					cnt++;
				}
			}

			return (DialogResult.OK, cnt);
		}
	}
}
