/*
 * Drives the window for one LA disclosure report file. It shows a report summary and instructions,
 * validates the file by running an external checker, and starts external programs to print or
 * upload it. It also saves the checker's message text when a report with no id yet is applied. The
 * file path comes from the LAdata card given to the constructor. The check looks for a .msg file
 * beside that path, loads it into ctlmsgNotes through ActionOpenMsg and scans it for result words.
 * ActionApply records the report id that Update_After later uses to decide whether to insert a
 * message row.
 */
using System.IO;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System;

namespace TrlDeskNet
{
	/// <summary>
	/// Card window tied to a TrlDesk_Card_Disclosure_LA instance, whose strShortPath, FormTypeName
	/// and RtrnCode drive every file action and label here.
	/// </summary>
	public class TrlDesk_Card_Disclosure_LA_Reports : TrlDesk_Form_Card
	{
		public string OutFileMSG;
		public string OutputFolder;

		/// <summary>
		/// Created only in PrepareControls_SetupLabels; both check methods write to it, so that
		/// method must have run before a check.
		/// </summary>
		public ExtDesk_Label ListValidator;
		public ExtDesk_Layout layout;
		private ExtDesk_LinkLabel ctlLinkLabel;
		public ExtDesk_LinkLabel ctlLinkFolder;
		public ExtDesk_Label ctlFileName;
		public ExtDesk_RichTextBox ctlmsgNotes;

		/// <summary>
		/// Report id captured in ActionApply before saving; zero here is the condition for
		/// inserting a message row afterwards.
		/// </summary>
		private int intTempID;
		private TrlDesk_Card_Disclosure_LA LAdata;
		private TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		private TrlCore_SqlTable_FecMessage sqlFecMessage;
		/// <summary>
		/// Filled only by OutputHander.
		/// </summary>
		System.Text.StringBuilder sbOutput = new System.Text.StringBuilder();

	    /// <summary>
	    /// The SQL table wrappers, window settings, menu and button flags and LAdata are all
	    /// assigned before TakeControl hands the card to frm.
	    /// </summary>
	    public TrlDesk_Card_Disclosure_LA_Reports(TrlCore_Context context,
		TrlDesk_Card_Disclosure_LA LAdata, ExtDesk_Form frm)
					: base(context)
		{
			sqldisclosurereport = new TrlCore_SqlTable_FEC_Disclosure_Report(context, true);
			sqlFecMessage = new TrlCore_SqlTable_FecMessage(context, true);
			WindowId = 52005;
			WindowPreferenceVersion = 1;

			ShowMenuBar = true;
			ShowMenuFile = true;
			ShowMenuEdit = false;
			ShowMenuView = false;
			ShowApplyButton = false;
			ShowCancelButton = true;
			this.LAdata = LAdata;
			TakeControl(frm, null, 0);
		}


		///////////////////////////////////////////////////////
		/// General Routines
		///////////////////////////////////////////////////////

		public override void ActionApply()
		{
			// The id is read before StandardApply runs, so it reflects the record as it was before
			// the save.
			intTempID = sqldisclosurereport.DisclosureReportId.Data;
			StandardApply();
        }

        /// <summary>
        /// Runs from Update_After with the caller's connection, so the insert uses that same
        /// connection.
        /// </summary>
        public void ActionApply_SaveMsgFile(ExtCore_SqlConn    sqlconn)
        {
			// Only when the id captured in ActionApply was zero is a message row written;
			// otherwise nothing is inserted.
			if (intTempID == 0)
			{
				sqlFecMessage.SqlInitialize();
				// RecordID is read here, after the apply, to link the message row to the report.
				// The notes text goes in the first message field and the other four are set to
				// empty strings.
				sqlFecMessage.FecMsg_RptId.Data = sqldisclosurereport.RecordID;
				sqlFecMessage.FecMsg_1.Text = ctlmsgNotes.Text;
				sqlFecMessage.FecMsg_2.Text = "";
				sqlFecMessage.FecMsg_3.Text = "";
				sqlFecMessage.FecMsg_4.Text = "";
				sqlFecMessage.FecMsg_5.Text = "";
				sqlFecMessage.SqlInsert(sqlconn);
			}
		}
		/// <summary>
		/// Both flags are set before ReturnToParentForm so the close happens as a cancel.
		/// </summary>
		public override void ActionCancel()
		{
			Cancel = true;
			CloseInProgress = true;
			ReturnToParentForm();
		}

		/// <summary>
		/// Validates the report file and reports the numeric result in a message box. If the check
		/// throws, the exception text goes to ctlmsgNotes and the method returns without a box.
		/// </summary>
		public void ActionCheckLAFile()
		{
			string TempOut = "0";
			string ins = LAdata.strShortPath;
			// The .msg path is derived by a case-sensitive replace of every ".pdp", so "rpt.pdp"
			// gives "rpt.msg". A path without ".pdp" makes outs equal ins.
			string outs = LAdata.strShortPath.Replace(".pdp", ".msg");

			// Starts at -1 so that any value not set by a check counts as a failure below.
			int intReturn = -1;

			try
			{
				try
				{
					intReturn = CheckLAFilewithEXE(ins, outs);
				}
				catch (AccessViolationException e)
				{
					ctlmsgNotes.Text = "EXE FAILED - VALIDATE did not run\n\n" + e + "\n\nStack Trace:\n" + e.StackTrace;
					return;
				}
				catch (Exception e)
				{
					ctlmsgNotes.Text = "EXE FAILED - VALIDATE did not run\n\n" + e + "\n\nStack Trace:\n" + e.StackTrace;
					return;
				}
			}
			catch (Exception)
			{
				try
				{
					intReturn = TrlDesk_DLL_LACHECK.LACheck(ins, outs, TempOut);
				}
				catch (Exception e)
				{
					ctlmsgNotes.Text = "DLL FAILED - VALIDATE did not run\n\n" + e + "\n\nStack Trace:\n" + e.StackTrace;
				}
			}

			// Only 0 shows as passed. A warnings result of 4 is shown as "failed validation code:
			// 4", and 99 or 12 likewise.
			if (intReturn == 0)
				MessageBox.Show("passed validation");
			else
				MessageBox.Show("failed validation code: " + intReturn);
		}

		/// <summary>
		/// Asks for confirmation with Cancel as the default button; on OK it only returns to the
		/// parent form, and nothing is removed in this method.
		/// </summary>
		public override void ActionDelete()
		{
			DialogResult result;
			result = MessageBox.Show("Record will be deleted.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Cancel) { return; }

			ReturnToParentForm();
		}

		/// <summary>
		/// Clears the notes box, then loads the whole file at str into it as plain text and returns
		/// that text. A missing file makes the FileStream constructor throw, which callers catch.
		/// </summary>
		public string ActionOpenMsg(string str)
		{
			ctlmsgNotes.Text = "";
			Stream MyStream = new FileStream(str, FileMode.Open);
			ctlmsgNotes.LoadFile(MyStream, RichTextBoxStreamType.PlainText);
			System.Threading.Thread.Sleep(300);
			MyStream.Close();

			string strOut = ctlmsgNotes.Text;
			return strOut;
		}

		/// <summary>
		/// Tries LAprn.exe in the LA_LEADERS folder under the startup path first, then a fixed
		/// drive path. If both fail, it shows a message with the last file name and arguments
		/// tried.
		/// </summary>
		public void ActionPrintLAFile()
		{
			System.Diagnostics.Process PRNprocess = new System.Diagnostics.Process();
			PRNprocess.EnableRaisingEvents = false;
			try
			{
				PRNprocess.StartInfo.FileName = (context.global.Win32.GetShortPathName(context.global.Application.StartupPath + "\\LA_LEADERS\\LAprn.exe"));
				PRNprocess.StartInfo.Arguments = LAdata.strShortPath;
				PRNprocess.Start();
			}
			catch (Exception)
			{
				MessageBox.Show("Working on Print from Leaders install");

				try
				{
					PRNprocess.StartInfo.FileName = ("C:\\Leaders\\Exes\\LAprn.exe");
					PRNprocess.StartInfo.Arguments = LAdata.strShortPath;
					PRNprocess.Start();
				}
				catch (Exception)
				{
					MessageBox.Show("Error Starting LA Print, call Trail Blazer Support\n" + PRNprocess.StartInfo.FileName + "\n" + PRNprocess.StartInfo.Arguments);
				}
			}
		}

		public override void ActionUpdate()
		{
			StandardUpdate();
		}

		/// <summary>
		/// Runs LAcheck.exe on strPathIn and then maps the .msg text to 0, 4, 12 or 99. 99 means
		/// the checker could not run or produced no output file.
		/// </summary>
		public int CheckLAFilewithEXE(string strPathIn, string strPathOut)
		{
			string strReader = "";
			int out_code1 = 0;

			System.Diagnostics.Process processLoadLA;
			string LACheckEXE;

			string strOut = "";
			// Set to Failed first so that every early return of 99 leaves the label showing a
			// failure.
			ListValidator.Text = "Failed";

			if (!File.Exists(strPathIn))
			{
				MessageBox.Show("Error Loading file:\n" + "pdp=" + strPathIn + "\n" +
							" Can not create\n" + "msg=" + strPathOut);
				return 99;
			}
			// Pauses 500 ms before launching the checker.
			System.Threading.Thread.Sleep(500);

			processLoadLA = new System.Diagnostics.Process();
			processLoadLA.EnableRaisingEvents = false;

			try
			{
				LACheckEXE = context.global.Win32.GetShortPathName(context.global.Application.StartupPath + "\\LA_LEADERS\\LAcheck.exe");
				processLoadLA.StartInfo.FileName = (LACheckEXE);
				// Redirecting output requires UseShellExecute false. Only the input path is
				// passed; strPathOut is where the method looks for the result afterwards.
				processLoadLA.StartInfo.RedirectStandardOutput = true;
				processLoadLA.StartInfo.UseShellExecute = false;

				processLoadLA.StartInfo.Arguments = strPathIn;
				processLoadLA.Start();

				// Standard output is read to the end before WaitForExit, and this text is what
				// gets saved to the fallback file below.
				strReader = processLoadLA.StandardOutput.ReadToEnd();

				processLoadLA.WaitForExit();
			}
			catch (System.ComponentModel.Win32Exception e)
			{
				// A Win32Exception, such as when the executable cannot be started, shows its
				// NativeErrorCode in the notes.
				MessageBox.Show("failed in the catch win32exception");
				ctlmsgNotes.Text = "LACHECK.EXE FAILED - VALIDATE did not run - \n" +
						"Win32Exception: " + e.NativeErrorCode;
				return 99;
			}
			catch (Exception e)
			{
				ctlmsgNotes.Text = "LACHECK.EXE FAILED - VALIDATE did not run - \n" +
						"Exception: " + e;
				return 99;
			}

			// See if we have a file, if not show an error

			System.Threading.Thread.Sleep(400);
			// Waits 400 ms before this check. With no .msg file, the captured console text is
			// written to strPathOut plus "_" unless that file already exists, and the method
			// returns 99.
			if (!(File.Exists(strPathOut)))
			{
				MessageBox.Show("Error File not found:\n" + "msg=" + strPathOut);
				ctlmsgNotes.Text = "VALIDATE did not save file - " + strPathOut;
				if (!(File.Exists(strPathOut + "_")))
				{
					FileInfo fiOut = new FileInfo(strPathOut + "_");
					TextWriter swOut = fiOut.CreateText();
					swOut.WriteLine(strReader);
					swOut.Close();
				}
				return 99;
			}

			try
			{
				strOut = ActionOpenMsg(strPathOut);
			}
			catch (Exception)
			{
				MessageBox.Show("Error Loading file:\n" + "msg=" + strPathOut);
				ctlmsgNotes.Text = "Can not read file : " + strPathOut;
			}

			// The original-case text is kept for display, and the lowercased copy is used only for
			// matching.
			strReader = strOut;
			strOut = strOut.ToLower();
			
			// Later checks override earlier ones, so "failed" beats "warning", which beats
			// "passed". For example, "Passed with 2 warnings" gives 4. Text containing none of the
			// words keeps 0.
			if (strOut.IndexOf("passed") != -1)      out_code1 = 0;
			if (strOut.IndexOf("warning") != -1)     out_code1 = 4;
			if (strOut.IndexOf("warnings") != -1)    out_code1 = 4;
			if (strOut.IndexOf("failed") != -1)      out_code1 = 12;

			ctlmsgNotes.Text = strReader;


			switch (out_code1)
			{
			   case 0:  ListValidator.Text = "Passed";				  break;
			   case 4:  ListValidator.Text = "Passed with Warning(s)";break;
			   case 12: ListValidator.Text = "Failed";				  break;
			   default: ListValidator.Text = "Failed"; ctlmsgNotes.Text = "ERROR CODE NOT FOUND\n\n" + strReader; break;
			}

			return out_code1;
		}

		/// <summary>
		/// Same steps as CheckLAFilewithEXE, except that standard output is never read.
		/// </summary>
		public int CheckLAFilewithEXE_Vista(string strPathIn, string strPathOut)
		{
			string strReader = "";
			int out_code1 = 0;

			System.Diagnostics.Process processLoadLA;
			string LACheckEXE;

			string strOut = "";
			ListValidator.Text = "Failed";

			if (!File.Exists(strPathIn))
			{
				MessageBox.Show("Error Loading file:\n" + "pdp=" + strPathIn + "\n" +
							" Can not create\n" + "msg=" + strPathOut);
				return 99;
			}
			System.Threading.Thread.Sleep(500);

			processLoadLA = new System.Diagnostics.Process();
					 processLoadLA.EnableRaisingEvents = false;

			try
			{
				LACheckEXE = context.global.Win32.GetShortPathName(context.global.Application.StartupPath + "\\LA_LEADERS\\LAcheck.exe");
				processLoadLA.StartInfo.FileName = (LACheckEXE);
				processLoadLA.StartInfo.RedirectStandardOutput = true;
				processLoadLA.StartInfo.UseShellExecute = false;

				processLoadLA.StartInfo.Arguments = strPathIn;
				processLoadLA.Start();

				// Since output is not read here, strReader stays empty, and a fallback "_" file
				// gets only a blank line.
				processLoadLA.WaitForExit();
			}
			catch (System.ComponentModel.Win32Exception e)
			{
				MessageBox.Show("failed in the catch win32exception");
				ctlmsgNotes.Text = "LACHECK.EXE FAILED - VALIDATE did not run - \n" +
						"Win32Exception: " + e.NativeErrorCode;
				return 99;
			}
			catch (Exception e)
			{
				ctlmsgNotes.Text = "LACHECK.EXE FAILED - VALIDATE did not run - \n" +
						"Exception: " + e;
				return 99;
			}

			// See if we have a file, if not show an error

			System.Threading.Thread.Sleep(400);
			if (!(File.Exists(strPathOut)))
			{
				MessageBox.Show("Error File not found:\n" + "msg=" + strPathOut);
				ctlmsgNotes.Text = "VALIDATE did not save file - " + strPathOut;
				if (!(File.Exists(strPathOut + "_")))
				{
					FileInfo fiOut = new FileInfo(strPathOut + "_");
					TextWriter swOut = fiOut.CreateText();
					swOut.WriteLine(strReader);
					swOut.Close();
				}
				return 99;
			}

			try
			{
				strOut = ActionOpenMsg(strPathOut);
			}
			catch (Exception)
			{
				MessageBox.Show("Error Loading file:\n" + "msg=" + strPathOut);
				ctlmsgNotes.Text = "Can not read file : " + strPathOut;
			}

			strReader = strOut;
			strOut = strOut.ToLower();

			if (strOut.IndexOf("passed") != -1) out_code1 = 0;
			if (strOut.IndexOf("warning") != -1) out_code1 = 4;
			if (strOut.IndexOf("warnings") != -1) out_code1 = 4;
			if (strOut.IndexOf("failed") != -1) out_code1 = 12;

			ctlmsgNotes.Text = strReader;


			switch (out_code1)
			{
				case 0: ListValidator.Text = "Passed"; break;
				case 4: ListValidator.Text = "Passed with Warning(s)"; break;
				case 12: ListValidator.Text = "Failed"; break;
				default: ListValidator.Text = "Failed"; ctlmsgNotes.Text = "ERROR CODE NOT FOUND\n\n" + strReader; break;
			}

			return out_code1;
		}

		///////////////////////////////////////////////////////
		/// Event Routines
		///////////////////////////////////////////////////////
		public void OnClick_CheckReport(Object sender, EventArgs eventargs)
		{
			ActionCheckLAFile();
		}

		/// <summary>
		/// Treats the link text as a file path and opens its directory in Explorer. With the
		/// initial text "empty", DirectoryName resolves against the process's current directory.
		/// </summary>
		public void OnClick_OpenFolder(Object sender, EventArgs evArgs)
		{
			FileInfo fi = new FileInfo(ctlLinkFolder.Text);
			System.Diagnostics.Process.Start("explorer.exe", fi.DirectoryName);
		}

		private void OnClick_OpenLADisclosureWebsite(Object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
		{
			string strURL = "https://eap.ethics.la.gov/LeadersPDP/";
			// Process.Start with an address uses the shell to open it in the default handler.
			System.Diagnostics.Process.Start(strURL);
		}
		private void OnClick_OpenVideo(Object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
		{
			string strURL = "https://youtu.be/9i4ZU39_lNY";
			System.Diagnostics.Process.Start(strURL);
		}

	    public void OnClick_PrintReport(Object sender, EventArgs eventargs)
	    {
			ActionPrintLAFile();
		}

        /// <summary>
        /// Starts LAload.exe from LA_LEADERS under the startup path, and after a failure tries the
        /// fixed drive path with the same argument.
        /// </summary>
        public void OnClick_SendReport(Object sender, EventArgs evArgs)
		{
			System.Diagnostics.Process processLoadLA = new System.Diagnostics.Process();
		        processLoadLA.EnableRaisingEvents = false;

			try
			{
				processLoadLA.StartInfo.FileName = context.global.Win32.GetShortPathName(context.global.Application.StartupPath + "\\LA_LEADERS\\LAload.exe");
				processLoadLA.StartInfo.Arguments = LAdata.strShortPath;
				processLoadLA.Start();
			}
			catch (Exception)
			{
				MessageBox.Show("Working on Load from Leaders install");
 				processLoadLA.StartInfo.FileName = ("C:\\Leaders\\Exes\\LAload.exe");
				processLoadLA.StartInfo.Arguments = LAdata.strShortPath;
				processLoadLA.Start();
			}
		}
		/// <summary>
		/// Appends each non-empty output line to sbOutput with no separator, so successive lines
		/// run together.
		/// </summary>
		public void OutputHander(object sender, System.Diagnostics.DataReceivedEventArgs DataReceivedEventArgs)
		{
			// Collect the command output.
			if (!String.IsNullOrEmpty(DataReceivedEventArgs.Data))
			{
				sbOutput.Append(DataReceivedEventArgs.Data);
			}
		}

		// Notice that in Card classes such as this one the PrepareControls is NOT an event handler (unlike some other
		// classes...) and should not have parameters!  This routine assumes we are already a Card / TakeControl has
		// been called / and that CreateStandardControls has been called...to just add..

		public override void PrepareControls()
		{
			// Standard controls are prepared first, and this card's group is added after them.
			StandardPrepareControls();

			Text = "Lousiana Disclosure Report(s)";

			string instructions;
			instructions =
			"The Lousiana Ethics Administration has changed the method for validating and printing your campaign " +
			"finance report.  You will need to:\n\n\n" +
			"1)  Log on to the campaign finance site using the link above.\n\n" +
			"2)  Select the file to validate using the information above.\n\n" +
			"3)  Validate\n\n" +
			"     a)  If validation passes, then Preview Report.\n\n" +
			"           *** It's important to preview the report as additional validation is done then.***\n\n\n" +
			"     b)  If validation does not pass, correct errors and resubmit.\n\n" +
			"4) Once all errors cleared you may then select the option to E-File Report.";

			//**LAYOUT
			layout = OpenLayout();
			// Offsets the layout origin by 8 in both directions before the column opens.
			layout.x += 8;
			layout.y += 8;
			//**LAYOUT
			layout.OpenColumn();
			
			layout.OpenGroup("Report Summary");
			layout.CreateLabel("                  Report Type: ", 130, false);
			layout.CreateLabel(LAdata.FormTypeName, true);
			layout.CreateLabel("Upload Folder Location: ", 130, false);
			// The link text starts as "empty" and is used as a file path by OnClick_OpenFolder.
			ctlLinkFolder = layout.CreateLinkLabel("empty", 500);
			ctlLinkFolder.RegisterLinkClicked(OnClick_OpenFolder);
			layout.NewLine();
			layout.CreateLabel("       Filename to upload: ", 130, false);
			ctlFileName = layout.CreateLabel("(filename here)", true);
			ctlLinkLabel = layout.CreateLinkLabel("Click here for LA Ethics Upload Site", 350);
			ctlLinkLabel.RegisterLinkClicked(OnClick_OpenLADisclosureWebsite);
			// The field is reused for the second link; each handler is registered before
			// reassignment, so both links keep their own handler.
			ctlLinkLabel = layout.CreateLinkLabel("Click here for instructional video", 350);
			ctlLinkLabel.RegisterLinkClicked(OnClick_OpenVideo);
			layout.NewLine();
			layout.NewLine();
			// A 750 by 250 rich text box that first holds the instructions and later receives
			// checker and error text.
			ctlmsgNotes = layout.CreateRichTextBox(750, 250, false);
			ctlmsgNotes.Text = instructions;

			layout.CloseGroup();
			layout.CloseColumn();
		}
		//*******************************************
		//**    StandardPrepareControls Set Labels
		//*******************************************
		public void PrepareControls_SetupLabels()
		{
			// Adds to the layout built in PrepareControls, so that must have run first. The date
			// label uses the current local date as MM/dd/yyyy.
			layout.CreateLabel("Created Date: ", false);
			layout.CreateLabel(System.DateTime.Now.ToString("MM/dd/yyyy"), true);

			layout.CreateLabel("Report Type: ", false);
			layout.CreateLabel(LAdata.FormTypeName, true);

			layout.CreateLabel("Validator: ", false);
			// Created with null text, then set from LAdata.RtrnCode.
			ListValidator = layout.CreateLabel((string)null, false);

			// RtrnCode 0 shows Passed; any other value shows Failed.
			switch (LAdata.RtrnCode)
			{
				case 0: ListValidator.Text = "Passed"; break;
				default: ListValidator.Text = "Failed"; break;
			}
		}

		/// <summary>
		/// Returns 0 for every id; no lookup happens here.
		/// </summary>
		public override int Read(int intId)
		{
			int intFoundId = 0;
			return intFoundId;
		}

		/// <summary>
		/// Hands the caller's connection to ActionApply_SaveMsgFile.
		/// </summary>
		public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
		{
			ActionApply_SaveMsgFile(sqlconn);
		}
	}
}
