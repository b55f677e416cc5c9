/*
 * A desktop card panel for watching free disk space. PrepareControls lays out a low-space
 * threshold in MB, read-only fields for the free space found on the last check, a countdown box, a
 * check interval in seconds and a Run button. CheckDriveSpace writes the available, total free and
 * total size in bytes of every ready drive to the context console. SendEmailAlert builds and sends
 * an HTML mail that reports a free-space figure in MB, and logs any failure instead of throwing
 * it. A second, abstract process panel with its own window id follows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Threading;
namespace TrlDeskNet
{
	//==================================================================================================================
	public class TrlDesk_Card_CorpUtil_DriveSpaceAvail : TrlDesk_Panel_Card
	{
		//------------------------------------------------------------------------------------------------------------------
		//External Controls
		//------------------------------------------------------------------------------------------------------------------
		private ExtDesk_NumericUpDown	ctlAlertThreshold;
		/// <summary>
		/// Seconds between checks. PrepareControls limits it to 3 through 999999 and starts it at
		/// 900.
		/// </summary>
		private ExtDesk_NumericUpDown	ctlCheckInterval;
		/// <summary>
		/// Both free-space boxes are disabled in PrepareControls, so they show values and take no
		/// input.
		/// </summary>
		private ExtDesk_TextBox			ctlFreeSpaceBytes;
		private ExtDesk_TextBox			ctlFreeSpaceMBytes;
        private ExtDesk_TextBox			ctlNextCheckCoundown;
		//------------------------------------------------------------------------------------------------------------------
		//Constructor
		//------------------------------------------------------------------------------------------------------------------
		public TrlDesk_Card_CorpUtil_DriveSpaceAvail(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{	
			
			// This id differs from the 51993 set by the second class below, so the two panels get
			// separate window ids.
			base.WindowId					    = 51992;
			base.WindowPreferenceVersion		= 1;

		}
		//====================================================================================================
		public void CheckDriveSpace()
		{
			// GetDrives also returns drives that hold no media or are otherwise unavailable.
			DriveInfo[] allDrives = DriveInfo.GetDrives();
			foreach (DriveInfo d in allDrives)
			{

				// Reading the size properties of a drive that is not ready throws IOException, so
				// the check has to come before the three reads below.
				if (d.IsReady == true)
				{
					// AvailableFreeSpace takes the current user's disk quota into account, so it
					// can be lower than TotalFreeSpace on the next line.
					ExtCore_Console.WriteLine(context, "  Available space to current user:{0, 15} bytes", d.AvailableFreeSpace.ToString());

					ExtCore_Console.WriteLine(context, "  Total available space:          {0, 15} bytes", d.TotalFreeSpace.ToString());

					ExtCore_Console.WriteLine(context, "  Total size of drive:            {0, 15} bytes ", d.TotalSize.ToString());


				}
			}
		}


		//------------------------------------------------------------------------------------------------------------------
        public void CountdownToNextCheck()
        {
            
        }

		//====================================================================================================
		public static void Launch(object sender, EventArgs eventargs)
		{
			var context = (TrlCore_Context)sender.GetContext();
		}
		//------------------------------------------------------------------------------------------------------------------
		public void OnClickRun(Object sender, EventArgs evArgs)
		{

		}
		//------------------------------------------------------------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{


			base.Text							    = "Check Drive Space";
			// Alert threshold in megabytes, limited to 10 through 999999 and starting at 250.
			ctlAlertThreshold					    = layout.CreateNumericUpDown("Threshold (MB)", 75, true);
            ctlAlertThreshold.Minimum               = 10;
            ctlAlertThreshold.Maximum               = 999999;
            ctlAlertThreshold.Value                 = 250;  // 250 MB
            
            // Each OpenGroup in this method is closed by CloseGroup before the next group opens.
            layout.OpenGroup("On Last Check");
            ctlFreeSpaceBytes					    = layout.CreateTextBox("Free space (bytes)", 75, 75, true);
			ctlFreeSpaceBytes.Enabled			    = false;
			ctlFreeSpaceMBytes					    = layout.CreateTextBox("Free space (MB)", 75, 75, true);
			ctlFreeSpaceMBytes.Enabled			    = false;
            layout.CloseGroup();

            layout.OpenGroup("Timer Setting");
            ctlNextCheckCoundown					= layout.CreateTextBox("Ticks - next check", 75, 75, true);
            ctlCheckInterval                        = layout.CreateNumericUpDown("Interval (seconds)", 75);
            ctlCheckInterval.Minimum                = 3;
            ctlCheckInterval.Maximum                = 999999;
            ctlCheckInterval.Value                  = 900;  // 900 seconds = 15 minutes
            layout.CloseGroup();
            // The button is the only control here that gets an event handler, and it is wired to
            // OnClickRun.
            layout.CreateButton("Run", new EventHandler(OnClickRun));
			
        }
	    //==================================================================================================================
        public void SendEmailAlert(long TotalNumOfFreeBytes)
        {
            // MailAddress throws FormatException on a malformed address, and sending can fail as
            // well. The try block sends both failures to the catch below, so a failed alert never
            // propagates to the caller.
            try
            {
                System.Net.Mail.MailAddress FromEmail = new System.Net.Mail.MailAddress("alerts@vendor.example");
                System.Net.Mail.MailAddress ToEmail = new System.Net.Mail.MailAddress("admin@mail.example");
                ExtCore_MailMessage mm = new ExtCore_MailMessage(context, FromEmail, ToEmail);
                
                mm.IsBodyHtml = true;

                // The number is written unchanged and labelled MB, so a caller passing 200 gets a
                // subject ending in "200 MB" whatever unit the value really is.
                mm.Subject = "Space on SRV1 Drive C is low: " + TotalNumOfFreeBytes.ToString() + " MB";
                mm.Body = "Current Space = " + TotalNumOfFreeBytes.ToString() + " MB free";

                mm.Send();
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, which puts
                // the full cause in the console log.
                ExtCore_Console.WriteLine(this.context, "SendMail error " + ex.ToString());
            }
        }
	}

	//==================================================================================================================
	public abstract class TrlDesk_Card_CorpUtil_DriveSpaceAvail2 : TrlDesk_Panel_Process
		{
		//==================================================================================================================
		public TrlDesk_Card_CorpUtil_DriveSpaceAvail2(TrlCore_Context context, Object objCreator) : base (context, objCreator)
		{
			// Same pattern as the card above, but this class derives from the process panel and
			// sets window id 51993.
			base.WindowId					= 51993;
			base.WindowPreferenceVersion    = 1;
		}
		//------------------------------------------------------------------------------------------------------------------
	}
	//==================================================================================================================

}
