/*
 * Deploys a web services site for a database passed in by the TrlDesk_Panel_ProcessAllDatabases
 * base, in a folder named from the lower-cased database name beneath the global web services root.
 * The Formquestions dialog's checkboxes pick the steps: saving the chosen DLL version to the
 * metadatabase record, writing .aspx and .asmx stub pages, copying that version's files into bin,
 * writing AppSettings.config, deploying the IIS application and creating an NLog rules file, while
 * web.config is copied from the version folder on every call. The version is saved first because
 * the bin and web.config steps read it back from sqlmetadatabase. Finally the record's web-enabled
 * flag is set when still false.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using System.IO;
using System.Text;
using System.Threading;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_CreateIISApplications : TrlDesk_Panel_ProcessAllDatabases
	{
		/// <summary>
		/// Must be assigned before processing; its checkboxes decide which steps
		/// ActionProcess_Detail runs.
		/// </summary>
		public TrlDesk_Compact_CreateIISApplicationQuestions Formquestions;
		/// <summary>
		/// Both flags live on the panel instance, so once the user answers the bin-folder question
		/// the answer holds for later calls on this panel.
		/// </summary>
		bool SkipSandboxVM;
		bool AskedSkipAlready;

		public TrlDesk_Compact_CreateIISApplications(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51907;
			WindowPreferenceVersion = 1;
		}

		protected override void ActionProcess_Detail(ExtCore_SqlDatabase sqldatabase)
		{
			string saveSolutionPath;
			ExtCore_SqlConn sqlconn = null;

			// Lower-cased and trimmed so, for example, " Client01 " becomes "client01", which
			// names both the site folder and the IIS application.
			string strDB = sqldatabase.DatabaseNameProperty.ToLower();
			strDB = strDB.Trim();

			// Plain concatenation: the root path must end with a separator for the name to become
			// a subfolder.
			saveSolutionPath = context.@global.WebServicesRootPath + strDB;

			if (Formquestions.ctlPrescribeCurrentDll.Checked == true)
			{
				// The new version is saved inside an audit transaction that shares sqlconn by ref
				// and is committed straight after the update.
				sqlmetadatabase.BeginAuditTran(ref sqlconn, 8435, sqlmetadatabase.DatabaseId.Data, "Update Prescribed Web DLL Version: " + sqlmetadatabase.DatabaseName.Text);
				sqlmetadatabase.WebPrescribedDLLVersion.Text = Formquestions.ctlDeployPrescribedWebDLLVersion.Text;
				sqlmetadatabase.SqlUpdate(sqlconn, sqlmetadatabase.DatabaseId.Data);
				sqlmetadatabase.CommitAuditTran(ref sqlconn);
				sqlmetadatabase.SetData();
			}

			if (!Directory.Exists(saveSolutionPath)) Directory.CreateDirectory(saveSolutionPath);
			if (!Directory.Exists(saveSolutionPath + "\\bin")) Directory.CreateDirectory(saveSolutionPath + "\\bin");
			if (!Directory.Exists(saveSolutionPath + "\\mobi")) Directory.CreateDirectory(saveSolutionPath + "\\mobi");
			if (!Directory.Exists(saveSolutionPath + "\\soap")) Directory.CreateDirectory(saveSolutionPath + "\\soap");
			// CreateDirectory also builds missing parents, so app_themes is created along with
			// default.
			if (!Directory.Exists(saveSolutionPath + "\\app_themes\\default")) Directory.CreateDirectory(saveSolutionPath + "\\app_themes\\default");

			if (Formquestions.ctlDeployApplicationFiles.Checked)
			{
				WriteAspxFiles(saveSolutionPath);
				WriteAsmxFiles(saveSolutionPath);
			}

			if (Formquestions.ctlPrescribeRefreshDll.Checked)
			{
				WriteAssignedClientDllToBin(saveSolutionPath);
			}

			WriteWebConfig(saveSolutionPath, strDB);

			if (Formquestions.ctlDeployAppSettingsConfig.Checked)
			{
				WriteAppSettings(saveSolutionPath, strDB);
			}

			if (Formquestions.ctlDeployIISApplication.Checked)
			{
				context.@global.IISApplication.Deploy(strDB, saveSolutionPath);
			}

			if (Formquestions.ctlUpdateNLogRulesConfig.Checked)
			{
				createNlogRules(context, strDB, saveSolutionPath);
			}

			// The flag is only written when still false, so a database already enabled gets no
			// second audit record.
			if (!sqlmetadatabase.WebServicesEnabled.Data)
			{
				sqlmetadatabase.BeginAuditTran(ref sqlconn, 8435, sqlmetadatabase.DatabaseId.Data, "Set Web-Enabled Flag: " + sqlmetadatabase.DatabaseName.Text);
				sqlmetadatabase.WebServicesEnabled.Data = true;
				sqlmetadatabase.SqlUpdate(sqlconn, sqlmetadatabase.DatabaseId.Data);
				sqlmetadatabase.CommitAuditTran(ref sqlconn);
			}

			sqlmetadatabase.SetData();
		}

		private void createNlogRules(ExtCore_Context extCoreContext, string strDatabaseName, string strPath)
		{
			string nlogFilePath = strPath + "\\NlogRules.config";
			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				// An existing rules file is left untouched; only a missing one is created.
				if (!File.Exists(nlogFilePath))
				{
					var settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.IndentChars = "    ";
					settings.CloseOutput = true;
					settings.OmitXmlDeclaration = true;
					// Writes nlog with an empty rules child and no XML declaration, indented by
					// four spaces; the using block closes the file before the checks that follow.
					using (var writer = XmlWriter.Create(nlogFilePath, settings))
					{
						writer.WriteStartElement("nlog");
						writer.WriteStartElement("rules");
						writer.WriteEndElement();
						writer.WriteEndElement();
						writer.Flush();
					}

					//timeout
					Thread.Sleep(1000);
					int waitTime = 0;
					while (!File.Exists(nlogFilePath))
					{
						waitTime += 1;
						if (waitTime >= 5)
						{
							break;
						}
					}

					// If the file is still absent the user is told and the method returns;
					// processing of the database carries on.
					if (!File.Exists(nlogFilePath))
					{
						string strMessageErr = "Something went wrong making nlog file " + nlogFilePath + " for database " + strDatabaseName + ".";
						MessageBox.Show(strMessageErr);
						return;
					}

				}
			}
			catch (Exception exceptOps)
			{
				// Any exception, such as an unwritable folder, is shown in a message box and
				// swallowed, so the caller continues.
				MessageBox.Show("createNlogRules Exception: " + exceptOps.Message);
			}
		}

		public override DialogResult ActionProcess_Validate()
		{
			return DialogResult.OK;
		}

		protected override void PrepareControls_Title()
		{
			Text = "Create IIS Applications ";
		}

		protected override void PrepareControls_TopSection(
		  ExtDesk_Panel panel,
		  ExtDesk_Layout layout)
		{
		}

		public void WriteAsmxFiles(string strPath)
		{
			// Only one web service page is written: soap\sendmail.asmx.
			WriteAsmxFiles_Details(strPath + "\\soap", "_TY012771", "sendmail");
		}

		public void WriteAsmxFiles_Details(string strPath, string strClass, string strFileName)
		{
			if (!Directory.Exists(strPath)) Directory.CreateDirectory(strPath);
			string strFilePath = strPath + "\\" + strFileName + ".asmx";

			WriteAsmxFiles_Details(strFilePath, strClass);
		}

		public void WriteAsmxFiles_Details(string strFilePath, string strClass)
		{
			System.IO.FileInfo fi = null;
			StreamWriter stream = null;

			try
			{
				fi = new
				System.IO.FileInfo(strFilePath);

				// CreateText overwrites an existing file; the header comment and the WebService
				// directive are written with no line break between them.
				stream = fi.CreateText();
				string strLine;
				strLine = "<%@ WebService Language=\"c#\" Codebehind=\"web.alrolor.dll\" Class=\"Ext." + strClass + "\" %>";

				stream.Write("<!-- This code was auto-generated by Trail Blazer: " + ExtCore_Debug.GetSourceLoc("WriteAsmxFiles_Details", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_CreateIISApplications.CS", 338) + "  -->");
				stream.Write(strLine);
			}
			catch (Exception)
			{
				// A failure shows the path and returns; the finally block still flushes and closes
				// any stream that was opened.
				MessageBox.Show("Error attempting to create file \"" + strFilePath + "\".");
				return;
			}
			finally
			{
				if (stream != null)
				{
					stream.Flush();
					stream.Close();
				}
			}
		}

		public void WriteAspxFiles(string strPath)
		{
			// Twenty-two pages go in the site root and one more in mobi; IsStatic true adds
			// ClientIDMode="static" to the page directive.
			WriteAspxFiles_Details(strPath + "", "_TY013331", false, "Checkout");
			WriteAspxFiles_Details(strPath + "", "_TY012868", true, "Default");
			WriteAspxFiles_Details(strPath + "", "_TY012578", true, "Donations");
			WriteAspxFiles_Details(strPath + "", "_TY015274", true, "EditEmail");
			WriteAspxFiles_Details(strPath + "", "_TY014757", true, "EventComplete");
			WriteAspxFiles_Details(strPath + "", "_TY014766", true, "EventCompleteRegister");
			WriteAspxFiles_Details(strPath + "", "_TY014813", true, "EventCompleteThankyou");
			WriteAspxFiles_Details(strPath + "", "_TY014787", true, "EventDirectory");
			WriteAspxFiles_Details(strPath + "", "_TY013507", false, "EViewer");
			WriteAspxFiles_Details(strPath + "", "_TY012756", false, "Forward");
			WriteAspxFiles_Details(strPath + "", "_TY013327", false, "Logon");
			WriteAspxFiles_Details(strPath + "", "_TY013328", false, "ShoppingCart");
			WriteAspxFiles_Details(strPath + "", "_TY013208", false, "SignupEmail");
			WriteAspxFiles_Details(strPath + "", "_TY010351", false, "SignupGroups");
			WriteAspxFiles_Details(strPath + "", "_TY013823", false, "SignupNoGroups");
			WriteAspxFiles_Details(strPath + "", "_TY008317", false, "SignupShort");
			WriteAspxFiles_Details(strPath + "", "_TY013005", false, "Signup_Post");
			WriteAspxFiles_Details(strPath + "", "_TY015368", false, "SubscriptionConfirm");
			WriteAspxFiles_Details(strPath + "", "_TY014256", false, "SubscriptionStatus");
			WriteAspxFiles_Details(strPath + "", "_TY012943", false, "ThankYou");
			WriteAspxFiles_Details(strPath + "", "_TY006243", false, "Unsubscribe");
			WriteAspxFiles_Details(strPath + "", "TrlWebS_Page_Manage", false, "Manage");

			WriteAspxFiles_Details(strPath + "\\mobi", "_TY014292", true, "default");
		}

		public void WriteAspxFiles_Details(string strPath, string strClass, bool IsStatic, string strFileName)
		{
			// The folder is created first so CreateText below has somewhere to write.
			if (!Directory.Exists(strPath)) Directory.CreateDirectory(strPath);
			string strFilePath = strPath + "\\" + strFileName + ".aspx";

			WriteAspxFiles_Details(strFilePath, strClass, IsStatic);
		}

		public void WriteAspxFiles_Details(string strFilePath, string strClass, bool IsStatic)
		{
			System.IO.FileInfo fi = null;
			StreamWriter stream = null;

			try
			{
				fi = new
				System.IO.FileInfo(strFilePath);

				stream = fi.CreateText();
				string strLine;

				if (IsStatic)
					strLine = "<%@ Page language=\"c#\" ClientIDMode=\"static\" Codebehind=\"web.alrolor\" AutoEventWireup=\"false\" Inherits=\"Ext." + strClass + "\" Async=\"true\" %>";
				else
					strLine = "<%@ Page language=\"c#\" Codebehind=\"web.alrolor\" AutoEventWireup=\"false\" Inherits=\"Ext." + strClass + "\" Async=\"true\" %>";

				// Unlike the .asmx writer, the header here ends with a newline so the directive
				// starts on its own line.
				stream.Write("<!-- This code was auto-generated by Trail Blazer: " + ExtCore_Debug.GetSourceLoc("WriteAspxFiles_Details", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_CreateIISApplications.CS", 456) + "  -->\n");
				stream.Write(strLine);
			}
			catch (Exception)
			{
				MessageBox.Show("Error attempting to create file \"" + strFilePath + "\".");
				return;
			}
			finally
			{
				if (stream != null)
				{
					stream.Flush();
					stream.Close();
				}
			}
		}

		public void WriteAssignedClientDllToBin(string strPath)
		{
			string strDestDLL;
			string dLLVersionsRootFolder = "E:\\inetpub\\TrailBlazerDLL";
			strDestDLL = strPath + "\\bin";

			DirectoryInfo diDLL;
			DirectoryInfo directoryDest = new DirectoryInfo(strDestDLL);

			FileInfo fileSourceDLLs;
			FileInfo fileDestDLLs;

			DialogResult rc;

			// If bin is missing nothing is copied; the error shows unless the user chose to skip,
			// and the skip question is asked at most once per panel instance.
			if (directoryDest.Exists == false)
			{
				if (SkipSandboxVM == false)
				{
					ExtCore_Util.DisplayError(context, "Directory \"" + strDestDLL + "\" not found.  You are probably on a VM that is NOT the IIS VM.");

					if (AskedSkipAlready == false)
					{
						rc = MessageBox.Show("Do you wish to skip this, VM question, moving forward?", "Help", MessageBoxButtons.YesNo);

						if (rc == DialogResult.Yes)
						{
							SkipSandboxVM = true;
						}

						AskedSkipAlready = true;
					}
				}
			}
			else
			{
				// Source is the Version.<release> folder for the prescribed version, the same
				// naming the questions dialog lists; a missing folder throws out of this method.
				string strSourceDLL = dLLVersionsRootFolder + "\\Version." + sqlmetadatabase.WebPrescribedDLLVersion.Text;
				diDLL = new System.IO.DirectoryInfo(strSourceDLL);
				if (diDLL.Exists == false)
					throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_CreateIISApplications.CS", "WriteAssignedClientDllToBin", 548);

				FileInfo[] rgFiles = diDLL.GetFiles();
				StringBuilder strbError = new StringBuilder();
				for (int i = 0; i < rgFiles.Length; i++)
				{
					fileSourceDLLs = rgFiles[i];
					strDestDLL = strPath + "\\bin\\" + fileSourceDLLs.Name;

					// ApplicationInsights.config is copied to the site root as well, and then also
					// into bin like any other file.
					if(fileSourceDLLs.Name == "ApplicationInsights.config")
					{
						fileSourceDLLs.CopyTo(strPath + "\\" + fileSourceDLLs.Name, true);
					}

					if (System.IO.File.Exists(strDestDLL))
					{
						fileDestDLLs = new FileInfo(strDestDLL);

						if (fileDestDLLs.Name != "www.alrolor.dll")
						{
							if (fileDestDLLs.LastWriteTime == fileSourceDLLs.LastWriteTime)
								continue;
						}
					}
					// A failed copy only records the file name, so the loop goes on; for example,
					// if two of five files are locked, both names appear in one error message
					// after the loop.
					try
					{
						fileSourceDLLs.CopyTo(strDestDLL, true);
					}
					catch
					{
						strbError.AppendLine(fileSourceDLLs.Name);
					}
				}

				if(strbError.Length != 0)
				{
					string msgProblemsWithIISCpoy = "Error copying DLL deployment files for database " + sqlmetadatabase.database.DatabaseName + ".  Unable to copy the following files: " + strbError.ToString();
					ExtCore_Util.DisplayError(context, msgProblemsWithIISCpoy);
				}
			}
		}

        public DialogResult WriteAppSettings(string strPath, string strDatabaseName)
		{
			string strFilePath;

			FileInfo fi = null;
			StreamWriter stream = null;
			string strGlobalInbox = "mssql.example";

			// Beginning of file contents
			StringBuilder strbLine = new StringBuilder(10000);
			strbLine.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
			strbLine.AppendLine("<!-- This code was auto-generated by Trail Blazer: " + ExtCore_Debug.GetSourceLoc("WriteAppSettings", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_CreateIISApplications.CS", 616) + "  -->");
			strbLine.AppendLine("<appSettings>");
			// The database key carries the name passed in, which ActionProcess_Detail supplies
			// lower-cased and trimmed.
			strbLine.AppendLine("<add key=\"database\" value=\"" + strDatabaseName + "\" />");
			strbLine.AppendLine("    <add key=\"Range1\" value=\"3\" />");
			strbLine.AppendLine("    <add key=\"Range2\" value=\"30\" />");
			strbLine.AppendLine("    <add key=\"Range3\" value=\"6000\" />");
			strbLine.AppendLine("    <add key=\"FatalRange1\" value=\"9\" />");
			strbLine.AppendLine("    <add key=\"FatalRange2\" value=\"12\" />");
			strbLine.AppendLine("    <add key=\"FatalRange3\" value=\"27\" />");
			strbLine.AppendLine("    <add key=\"ErrorRange1\" value=\"6\" />");
			strbLine.AppendLine("    <add key=\"ErrorRange2\" value=\"8\" />");
			strbLine.AppendLine("    <add key=\"ErrorRange3\" value=\"18\" />");
			strbLine.AppendLine("    <add key=\"WarningRange1\" value=\"3\" />");
			strbLine.AppendLine("    <add key=\"WarningRange2\" value=\"4\" />");
			strbLine.AppendLine("    <add key=\"WarningRange3\" value=\"9\" />");
			strbLine.AppendLine("    <add key=\"TB_PreAuthorization_Donation_Connection\" value=\"user id=TB_Donation_SP_User;data source=" + strGlobalInbox + ";initial catalog=ElmahErrorLogging;password=YOUR_PASSWORD\" />");
			strbLine.AppendLine("</appSettings>");

			// The file goes in the site root beside web.config and is overwritten by CreateText.
			strFilePath = strPath + "\\AppSettings.config";

			try
			{
				fi = new FileInfo(strFilePath);

				stream = fi.CreateText();
				stream.Write(strbLine.ToString());
			}
			catch (Exception)
			{
				MessageBox.Show("Error attempting to create file \"" + strFilePath + "\".");
				// Abort on a write failure, OK otherwise; the stream is still closed in finally.
				return DialogResult.Abort;
			}
			finally
			{
				if (stream != null)
				{
					stream.Flush();
					stream.Close();
				}
			}
			return DialogResult.OK;
		}

		public DialogResult WriteWebConfig(string strPath, string strDatabaseName)
		{
			string redoWwwroot;
			string strSrc, strDest;

			// Source is the published web.config inside the prescribed version's folder under the
			// DLL root.
			redoWwwroot = "E:\\inetpub\\TrailBlazerDLL\\Version." + sqlmetadatabase.WebPrescribedDLLVersion.Text + "\\" + "_PublishedWebsites\\TrlWebServices";

			strSrc = redoWwwroot + "\\web.config";
			strDest = strPath + "\\web.config";

			// The old file is deleted first because File.Copy without an overwrite flag throws
			// when the destination exists.
			try
			{
				if (File.Exists(strDest))
					File.Delete(strDest);
			}
			catch (Exception exDel)
			{
				MessageBox.Show(this, "Error attempting to delete file \"" + strDest + "\" before replacing it with a new version.  Error = " + exDel.Message);
				return DialogResult.Abort;
			}

			try
			{
				File.Copy(strSrc, strDest);
			}
			catch (Exception exCopy)
			{
				// Either failure shows the error text and returns Abort before anything further is
				// tried.
				MessageBox.Show(this, "Unable to create file \"" + strDest + "\".  Error = " + exCopy.Message);
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}
	}
}
